using System;
using System.Collections.Generic;
using CA.Main;
using ClientEngine.DataStructure;
using LoggerIF;
using ClientEngine.Controller;

namespace CA.Login.AcqStruc
{
    /// <summary>
    /// This class for Acquisizion of Voice Mail Group List.
    /// </summary>
    public class GetVMGroupList : IBaseAcqAPICall
    {
        /// <summary>
        /// This method for making CSTA API Call to Client Engine.
        /// </summary>
        /// <remarks>
        /// Specific Parameter: None
        /// </remarks>
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetVMGroupList");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetVMGroupList called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iReturnOption;

            // This list is always fetched from the PBX; its replies fill the voicemail group
            // buffer used by the member step.
            bool boStatus = CClientEngineClientIF.GetVMGroupList();  //Call CSTA service
            iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boStatus);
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
