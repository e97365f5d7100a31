/*
 * Relays call traffic in both directions between the add-in and the assistant. Results and state
 * changes from the assistant go to the add-in through the CommunicationManager's callback channel.
 * They are dropped without error when no manager was given or the channel is not open. Requests
 * from the add-in arrive as plain method calls and are raised as events, so whoever subscribes
 * carries them out; with no subscriber a request is ignored. The manager passed to the constructor
 * is the only shared state, and nothing reaches the add-in until that manager's client context has
 * been set.
 */
using System;
using System.Collections.Generic;
using Lorvolin.CA.OutlookIntegrationServiceContracts;
using Lorvolin.CA.OutlookIntegrationDataContracts;

namespace Lorvolin.CA.OutlookIntegrationServiceConnection
{
    public class CallManager : ICall
    {
        #region Variables
        /// <summary>
        /// Source of the callback channel; it is read on every forward, so a channel set or cleared
        /// later on the manager takes effect at once without any change here.
        /// </summary>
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
            // Both checks are needed: a null manager has no channel, and a channel that is not in
            // the Opened state is skipped, so the response is discarded rather than sent.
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

        public void GetWindowInfoByCurrentMCType(string key, uint mcType)
        {

        }

        /// <summary>
        /// Forwards a hang-up to the add-in, unlike the HangUpCall(string) overload below, which
        /// raises OnHangUpCall for a request coming from the add-in.
        /// </summary>
        public void HangUpCall(int flag, string key)
        {
            if (communicationManager != null)
            {
                if (communicationManager.IsCallBackChannelAvailable)
                {
                    // The integer flag becomes a bool by equality with 1: flag 1 sends true, while
                    // 0, 2 or -1 all send false; the key also moves to the first argument of
                    // HungUpCall.
                    communicationManager.CallbackChannel.HungUpCall(key, flag == 1);
                }
            }
        }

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

        #region Requests from the add-in
        /// <summary>
        /// Each request of the add-in is raised to the assistant, which carries it out.
        /// </summary>
        public event Action<int, PhoneType, string, string> OnMakeCall;
        public event Action<string> OnAnswerCall;
        public event Action<string> OnHangUpCall;
        public event Action<string> OnRedirectCall;
        public event Action<string> OnHoldCall;
        public event Action<string> OnParkCall;
        public event Action<string> OnTransferToVM;
        public event Action<string> OnWriteMemo;
        public event Action<string> OnRetrieveCall;
        public event Action<string> OnRecordToVM;
        public event Action<string, string> OnTransferCall;
        public event Action OnParkRetrieve;
        public event Action OnShowCallHistoryWindow;

        /// <summary>
        /// Copies the arguments unchanged into OnMakeCall; this method returns nothing to the
        /// add-in, whatever the handler does.
        /// </summary>
        public void MakeCall(int asscId, PhoneType phoneType, string outgoingNumber, string name)
        {
            // The null test skips raising when no handler is attached, which would otherwise throw
            // a NullReferenceException; the request is then silently lost.
            if (OnMakeCall != null)
            {
                OnMakeCall(asscId, phoneType, outgoingNumber, name);
            }
        }

        public void AnswerCall(string callId)
        {
            if (OnAnswerCall != null)
            {
                OnAnswerCall(callId);
            }
        }

        /// <summary>
        /// Same name as the forwarding HangUpCall(int, string) above, but this overload carries a
        /// request from the add-in; the two differ only by parameter list.
        /// </summary>
        public void HangUpCall(string callId)
        {
            if (OnHangUpCall != null)
            {
                OnHangUpCall(callId);
            }
        }

        public void RedirectCall(string callId)
        {
            if (OnRedirectCall != null)
            {
                OnRedirectCall(callId);
            }
        }

        public void HoldCall(string callId)
        {
            if (OnHoldCall != null)
            {
                OnHoldCall(callId);
            }
        }

        public void ParkCall(string callId)
        {
            if (OnParkCall != null)
            {
                OnParkCall(callId);
            }
        }

        public void TransferToVM(string callId)
        {
            if (OnTransferToVM != null)
            {
                OnTransferToVM(callId);
            }
        }

        public void WriteMemo(string callId)
        {
            if (OnWriteMemo != null)
            {
                OnWriteMemo(callId);
            }
        }

        public void RetrieveCall(string callId)
        {
            if (OnRetrieveCall != null)
            {
                OnRetrieveCall(callId);
            }
        }

        public void RecordToVM(string callId)
        {
            if (OnRecordToVM != null)
            {
                OnRecordToVM(callId);
            }
        }

        /// <summary>
        /// The only request with a second argument: the destination is passed on as given, with no
        /// check for null or empty.
        /// </summary>
        public void TransferCall(string callId, string transferToDestination)
        {
            if (OnTransferCall != null)
            {
                OnTransferCall(callId, transferToDestination);
            }
        }

        /// <summary>
        /// ParkRetrieve and ShowCallHistoryWindow carry no call id, so their handlers receive
        /// nothing that names a call.
        /// </summary>
        public void ParkRetrieve()
        {
            if (OnParkRetrieve != null)
            {
                OnParkRetrieve();
            }
        }

        public void ShowCallHistoryWindow()
        {
            if (OnShowCallHistoryWindow != null)
            {
                OnShowCallHistoryWindow();
            }
        }

        /// <summary>
        /// Sends a call's state and buttons to the add-in.
        /// </summary>
        public void CallStatusChangedEvent(CallControlInfo callControlInfo)
        {
            // Single combined test with the same effect as the nested checks above: && stops
            // before reading IsCallBackChannelAvailable when the manager is null.
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.CallStatusChangedEvent(callControlInfo);
            }
        }
        #endregion
    }
}
