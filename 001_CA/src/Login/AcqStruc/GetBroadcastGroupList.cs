using System;
using System.Collections.Generic;
using CA.Main;
using CA.DataBase;
using ClientEngine.Controller;
using LoggerIF;
using ClientEngine.DataStructure;
using CA.Login.AcqStruc;
using CA;

namespace CA.Login.AcqStruc
{
    /// <summary>
    /// This class for Acquisizion of Broadcast Group List.
    /// </summary>
    public class GetBroadcastGroupList : IBaseAcqAPICall
    {
        /// <summary>
        /// This method for making CSTA API Call to Client Engine.
        /// </summary>
        /// <remarks>
        /// No Specific Parameter.
        /// </remarks>
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetBroadcastGroupList");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetBroadcastGroupList called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iReturnOption;
            bool boStatus;

            // The broadcast list is reused from the cache only when no fresh fetch is required and
            // the table has rows.
            if (CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.BROADCAST_GROUP_LIST)
                || CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows.Count <= 0)
            {

                boStatus = CClientEngineClientIF.GetBroadcastGroupList();  //Call CSTA service
                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boStatus);
            }
            else
            {
                // A copy of the table is passed; the member step depends on this buffer.
                CDataBuffer.lstBroadcastGroupList = CAcqInfoFrmPBX.CopyToCDataBuffer(
                    CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Copy()
                    , CDataBuffer.lstBroadcastGroupList);
                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
                // A null result means the conversion failed, so the list is requested from the
                // PBX.
                if (CDataBuffer.lstBroadcastGroupList == null)//When CopyToCDataBuffer() return null.
                {
                    boStatus = CClientEngineClientIF.GetBroadcastGroupList();  //Call CSTA service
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
