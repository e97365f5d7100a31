using System;
using System.Collections.Generic;
using CA.Main;
using ClientEngine.DataStructure;
using LoggerIF;
using ClientEngine.Controller;

namespace CA.Login.AcqStruc
{
    /// <summary>
    /// This class for Acquisizion of Broadcast Group Member.
    /// </summary>
    public class GetBroadcastGroupMember : IBaseAcqAPICall
    {
        /// <summary>
        /// This method for making CSTA API Call to Client Engine.
        /// </summary>
        /// <remarks>
        /// Specific Parameter: None
        /// </remarks>
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetBroadcastGroupMember");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetBroadcastGroupMember called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iReturnOption;

            bool boStatus = false;
            // The buffer is reset on every call so that replies do not add to old members.
            CDataBuffer.lstBroadcastGroupMember = new List<CDataStructGetListMember.BroadcastGroupMember>();
            // With no broadcast groups from the list step there is nothing to request, so the step
            // is skipped.
            if (CDataBuffer.lstBroadcastGroupList != null
                && CDataBuffer.lstBroadcastGroupList.Count > 0)
            {
                foreach (CDataStructGetListMember.BroadcastGroupList broadcastGrp in CDataBuffer.lstBroadcastGroupList)
                {
                    // One request is sent per broadcast group, using the group number.
                    boStatus = CClientEngineClientIF.GetBroadcastGroupMember(broadcastGrp.broadcastGroupNo);
                    if (!boStatus)
                    {
                        // A failed request stops the loop and becomes the step result.
                        break;
                    }
                }

                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boStatus);
            }
            else
            {
                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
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
