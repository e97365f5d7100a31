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
    /// This class for Acquisizion of Get Incoming Group Member.
    /// </summary>
    public class GetIncomingGroupMember : IBaseAcqAPICall
    {
        /// <summary>
        /// Counts successful replies and is compared with the number of incoming groups to detect
        /// when every group has answered.
        /// </summary>
        private int iReturnCount = 0;

        /// <summary>
        /// This method for making CSTA API Call to Client Engine.
        /// </summary>
        /// <remarks>
        /// Specific Parameter: None
        /// </remarks>
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetIncomingGroupMember");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetIncomingGroupMember called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iReturnOption;

            // With no incoming groups there is nothing to request, so the step is skipped.
            if (GlobalData.CAcqInfo.IncomingGroupDictionary != null
                && GlobalData.CAcqInfo.IncomingGroupDictionary.Count > 0)
            {
                bool boStatus = false;
                if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary == null)
                {
                    // The member dictionary is created only when null; existing entries are kept.
                    GlobalData.CAcqInfo.IncomingGroupMemberDictionary = new Dictionary<string, List<string>>();
                }
                foreach (CDataStructGetListMember.IncomingGroupList IncomingGrp in GlobalData.CAcqInfo.IncomingGroupDictionary.Values)
                {
                    // One request is sent per group, so one reply is expected per group.
                    boStatus = CClientEngineClientIF.GetIncomingGroupMember(IncomingGrp.groupDeviceNumber);  //Call CSTA service
                    if (!boStatus)
                    {
                        // A failed request stops the loop, and that failure becomes the step
                        // result.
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
            CAcqInfoFrmPBX.AcqAPIReqCase iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCase.CSTA_OK;

            if (rtnResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                // Only ok replies are counted; with 3 groups the third ok reply moves the sequence
                // on.
                iReturnCount++;
            }

            // The group dictionary must still be non-null here, since the reply only follows
            // requests made for its groups.
            if (iReturnCount == GlobalData.CAcqInfo.IncomingGroupDictionary.Count)
            {
                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
            }

            // A Client Engine error overrides the count check and fails the step even if the count
            // has just been reached.
            if (rtnResult == CDataStrucMain.RequestCommonResult.RequestFail)
            {
                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCase.CSTA_NG;
            }

            return iReturnOption;
        }
    }
}
