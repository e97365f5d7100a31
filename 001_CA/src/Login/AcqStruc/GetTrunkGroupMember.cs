using System;
using System.Collections.Generic;
using CA.Main;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using CA.DataBase;
using LoggerIF;

namespace CA.Login.AcqStruc
{
    /// <summary>
    /// This class for Acquisizion of Get Trunk Group Member.
    /// </summary>
    public class GetTrunkGroupMember : IBaseAcqAPICall
    {
        /// <summary>
        /// This method for making CSTA API Call to Client Engine.
        /// </summary>
        /// <remarks>
        /// Specific Parameter: None
        /// </remarks>
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetTrunkGroupMember");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetTrunkGroupMember called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iReturnOption;
            bool boStatus;

            // Cached members are reused only when both the member table and the group list are
            // current and not empty.
            if (CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.TRUNK_GROUP_MEMBER)
                || CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows.Count <= 0
                || CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.TRUNK_GROUP_LIST)
                || CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows.Count <= 0)
            {
                // The buffer is reset before the request so that members from the reply are not
                // added onto stale entries.
                CDataBuffer.lstGetTrunkGroupMember = new List<CDataStructGetListMember.TrunkGroupMember>();
                // -1 is passed as the group argument in place of a single group number.
                boStatus = CClientEngineClientIF.GetTrunkGroupMember(-1);  //Call CSTA service
                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boStatus);
            }
            else
            {
                CDataBuffer.lstGetTrunkGroupMember = CAcqInfoFrmPBX.CopyToCDataBuffer(
                    CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Copy()
                    , CDataBuffer.lstGetTrunkGroupMember);
                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
                if (CDataBuffer.lstGetTrunkGroupMember == null)//When CopyToCDataBuffer() return null.
                {
                    // The conversion returned null, so a fresh list replaces it before the PBX
                    // request, since the buffer would otherwise stay null.
                    CDataBuffer.lstGetTrunkGroupMember = new List<CDataStructGetListMember.TrunkGroupMember>();
                    boStatus = CClientEngineClientIF.GetTrunkGroupMember(-1);  //Call CSTA service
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
