using System;
using CA.Main;
using ClientEngine.DataStructure;
using LoggerIF;
using ClientEngine.Controller;

namespace CA.Login.AcqStruc
{
    /// <summary>
    /// This class for Acquisizion of Start CA Monitor.
    /// </summary>
    public class StartCAMonitor : IBaseAcqAPICall
    {
        /// <summary>
        /// This method for making CSTA API Call to Client Engine.
        /// </summary>
        /// <remarks>
        /// Specific Parameter: None
        /// <para>During CSTA API call, Acquisizion again to manage CA Call event.</para>
        /// </remarks>
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving StartCAMonitor");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]StartCAMonitor called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iReturnOption;

            //User/None mode, or Admin mode while this client is in server mode
			if ((CDataBuffer.CurrentCAMode != CDataBuffer.CA_MODE.ADMINISTRATOR)
                || ((CDataBuffer.CurrentCAMode == CDataBuffer.CA_MODE.ADMINISTRATOR) && CDataBuffer.boIsServerMode)
            )
            {
                // Monitoring starts on this client's own extension.
                bool boStatus = CClientEngineClientIF.StartCAMonitor(CDataBuffer.strExt);  //Call CSTA service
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
