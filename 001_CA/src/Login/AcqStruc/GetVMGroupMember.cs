using System;
using System.Collections.Generic;
using CA.Main;
using ClientEngine.DataStructure;
using LoggerIF;
using ClientEngine.Controller;

namespace CA.Login.AcqStruc
{
    /// <summary>
    /// This class for Acquisizion of Voice Mail Group Member.
    /// </summary>
    public class GetVMGroupMember : IBaseAcqAPICall
    {
        /// <summary>
        /// This method for making CSTA API Call to Client Engine.
        /// </summary>
        /// <remarks>
        /// Specific Parameter: None
        /// </remarks>
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetVMGroupMember");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetVMGroupMember called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iReturnOption;

            bool boStatus = false;
            // The buffer is reset on every call so that replies fill an empty list.
            CDataBuffer.lstVMGroupMember = new List<CDataStructGetListMember.VMGroupMember>();
            // This step depends on the voicemail group list from the previous step; with no groups
            // it is skipped.
            if (CDataBuffer.lstVMGroupList != null
                && CDataBuffer.lstVMGroupList.Count > 0)
            {
                foreach (CDataStructGetListMember.VMGroupList vmGrp in CDataBuffer.lstVMGroupList)
                {
                    // One request is sent per voicemail group, using the group's dialing number.
                    boStatus = CClientEngineClientIF.GetVMGroupMember(vmGrp.dialingNumber);
                    if (!boStatus)
                    {
                        // A failed request stops further requests and becomes the step result.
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
