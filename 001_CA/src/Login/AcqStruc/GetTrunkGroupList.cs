using System;
using System.Collections.Generic;
using CA.Main;
using CA.DataBase;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using LoggerIF;

namespace CA.Login.AcqStruc
{
    /// <summary>
    /// This class for Acquisizion of Trunk Group List.
    /// </summary>
    public class GetTrunkGroupList : IBaseAcqAPICall
    {
        /// <summary>
        /// This method for making CSTA API Call to Client Engine.
        /// </summary>
        /// <remarks>
        /// Specific Parameter: None
        /// </remarks>
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetTrunkGroupList");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetTrunkGroupList called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iReturnOption;
            bool boStatus;

            // The trunk group list is reused from the cache only when no fresh fetch is required
            // and the table is not empty.
            if (CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.TRUNK_GROUP_LIST)
                || CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows.Count <= 0)
            {
                boStatus = CClientEngineClientIF.GetTrunkGroupList();  //Call CSTA service
                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boStatus);
            }
            else
            {
                // A copy of the table is passed so the cached table stays unchanged by the
                // conversion.
                CDataBuffer.lstTrunkGroupList = CAcqInfoFrmPBX.CopyToCDataBuffer(
                    CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Copy()
                    , CDataBuffer.lstTrunkGroupList);
                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
                // A null result means the conversion failed, so the list is fetched from the PBX
                // instead.
                if (CDataBuffer.lstTrunkGroupList == null)//When CopyToCDataBuffer() return null.
                {
                    boStatus = CClientEngineClientIF.GetTrunkGroupList();  //Call CSTA service
                    iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boStatus);
                }
            }

            return iReturnOption;
        }

        /// <summary>
        /// This method for checking API Return value and Post API process.
        /// </summary>
        /// <remarks>
        /// <para>This method call after Client Engine send API back to Login Form.</para>
        /// </remarks>
        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
            CDataStrucMain.RequestCommonResult rtnResult, object rtnData
       )
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
