using System.Collections.Generic;
using Lorvolin.CA.OutlookIntegrationServiceContracts;
using Lorvolin.CA.OutlookIntegrationDataContracts;

namespace Lorvolin.CA.OutlookIntegrationServiceConnection
{
    /// <summary>
    /// Forwards call events to the client; it does not derive from ManagerBase because nothing here
    /// waits for a reply.
    /// </summary>
    public class CallManager : ICall
    {
        #region Variables
        private CommunicationManager communicationManager;
        #endregion

        #region Constructor
        public CallManager(CommunicationManager manager)
        {
            communicationManager = manager;
        }
        #endregion

        #region ICall Members

        public void ArgumentHashTableResponse(string key, string name, Lorvolin.CA.OutlookIntegrationDataContracts.StateType state, System.Collections.Hashtable argumentHashTable, bool inCallingFlag)
        {
            if (communicationManager != null)
            {
                if (communicationManager.IsCallBackChannelAvailable)
                {
                    communicationManager.CallbackChannel.ArgumentHashTableResponse(key, name, state, argumentHashTable, inCallingFlag);
                }
            }
        }

        public void StartCallResult(string message, int errorCode)
        {
            if (communicationManager != null)
            {
                if (communicationManager.IsCallBackChannelAvailable)
                {
                    communicationManager.CallbackChannel.StartCallResult(message, errorCode);
                }
            }
        }

        /// <summary>
        /// Empty body: the request is accepted and ignored.
        /// </summary>
        public void GetWindowInfoByCurrentMCType(string key, uint mcType)
        {

        }

        /// <summary>
        /// A flag of 1 is sent as true; every other value is sent as false.
        /// </summary>
        public void HangUpCall(int flag, string key)
        {
            if (communicationManager != null)
            {
                if (communicationManager.IsCallBackChannelAvailable)
                {
                    communicationManager.CallbackChannel.HungUpCall(key, flag == 1);
                }
            }
        }

        /// <summary>
        /// Sent to the client as FuncStatus with the same function, error and message.
        /// </summary>
        public void FuncResponse(FunctionType function, int error, string message)
        {
            if (communicationManager != null)
            {
                if (communicationManager.IsCallBackChannelAvailable)
                {
                    communicationManager.CallbackChannel.FuncStatus(function, error, message);
                }
            }
        }

        public void GetAarParamFromCSTAResponse(string key, string aarParam, string aarMessage)
        {

        }

        public void SetCallFocus(string key)
        {
            if (communicationManager != null)
            {
                if (communicationManager.IsCallBackChannelAvailable)
                {
                    communicationManager.CallbackChannel.SetCallFocus(key);
                }
            }
        }

        public void UpdateCall(string key, int isVisible, int isFreeP_DNDP)
        {

        }

        public void MinimizeCall(string key)
        {
            if (communicationManager != null)
            {
                if (communicationManager.IsCallBackChannelAvailable)
                {
                    communicationManager.CallbackChannel.MinimizeCall(key);
                }
            }
        }

        public void GetRecordedFile(List<Lorvolin.CA.OutlookIntegrationDataContracts.VoiceMessage> recordList)
        {

        }

        /// <summary>
        /// Passes the extension number and password to the client only while the channel is open.
        /// </summary>
        public void GetLogInEnvironmentResponse(string extensionNumber, string password)
        {
            if (communicationManager != null)
            {
                if (communicationManager.IsCallBackChannelAvailable)
                {
                    communicationManager.CallbackChannel.GetLogInEnvironmentResponse(extensionNumber, password);
                }
            }
        }
        #endregion
    }
}
