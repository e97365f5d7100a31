using System;
using CA.Main;
using ClientEngine.DataStructure;
using LoggerIF;
using ClientEngine.Controller;

namespace CA.Login.AcqStruc
{
    /// <summary>
    /// This class for Acquisizion of Waiting Message.
    /// </summary>
    public class GetMessageWaiting : IBaseAcqAPICall
    {
        /// <summary>
        /// This method for making CSTA API Call to Client Engine.
        /// </summary>
        /// <remarks>
        /// Specific Parameter: None
        /// </remarks>
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetMessageWaiting");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetMessageWaiting called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iReturnOption;

            // The request is made only for this client's own extension.
            bool boStatus = CClientEngineClientIF.GetMessageWaiting(CDataBuffer.strExt);  //Call CSTA service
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
