/*
 * Exposes one service object that implements the login, call, chat, contact, presence and setting
 * contracts, forwarding each operation to the matching sub-manager of a CommunicationManager
 * created in the constructor. The service behavior has a single instance serve every client, with
 * calls allowed to run concurrently, so that CommunicationManager and its ClientContext are shared
 * by all callers. Connect records the calling client's operation context, and Disconnect clears it
 * again. Every forwarding method checks both the CommunicationManager and its sub-manager for
 * null. If either is missing, the method does nothing or returns a fixed default.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using Lorvolin.CA.OutlookIntegrationServiceContracts;

namespace Lorvolin.CA.OutlookIntegrationServiceConnection
{
    /// <summary>
    /// Single means WCF uses one object of this class for every client session, and Multiple means
    /// operations are not serialized, so these methods may run on several threads at once.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class CAOIService : ICAOIService, ILogin, ICall, IChat, IContact, IPresence, ISetting
    {
        /// <summary>
        /// Only Initialize assigns this, through the private setter. Every operation below reaches
        /// LoginManager, CallManager, ContactManager, PresenceManager, SettingManager or
        /// ChatManager through it.
        /// </summary>
        public CommunicationManager CommunicationManager { get; private set; }
        
        public CAOIService()
        {
            // With InstanceContextMode.Single the host builds one object, so one
            // CommunicationManager is shared by every connected client.
            Initialize();
        }

        #region Private Methods
        /// <summary>
        /// Initialize CommunicationManager if this singleton instance is null.
        /// </summary>
        private void Initialize()
        {
            if (this.CommunicationManager == null)
            {
                this.CommunicationManager = new CommunicationManager();
            }
        }
        #endregion

        #region ICAOIService
        public void Connect()
        {
            if (CommunicationManager != null)
            {
                // OperationContext.Current is the context of the client making this call, and
                // storing it lets the manager reach that client later. A later Connect from
                // another client replaces it, because the property holds only one context.
                CommunicationManager.ClientContext = OperationContext.Current;
                if (CommunicationManager.LoginManager != null)
                {
                    // Runs after the context is stored, so ClientContext is already set when
                    // LoginManager.Connect runs.
                    CommunicationManager.LoginManager.Connect();
                }
            }
        }

        public void Disconnect()
        {

            if (CommunicationManager != null)
            {
                if (CommunicationManager.LoginManager != null)
                {
                    CommunicationManager.LoginManager.Disconnect();
                }
                // Cleared only after the login manager disconnects, so that step still runs with
                // the client context in place.
                CommunicationManager.ClientContext = null;
            }
        }
        #endregion
        #region ILogin

        public void Login()
        {
            // Like every forwarding method below, a missing manager or login manager makes the
            // call a silent no-op rather than a fault sent to the client.
            if (CommunicationManager != null && CommunicationManager.LoginManager != null)
            {
                CommunicationManager.LoginManager.Login();
            }
        }

        public void GetSystemStatusResponse()
        {
            if (CommunicationManager != null && CommunicationManager.LoginManager != null)
            {
                CommunicationManager.LoginManager.GetSystemStatusResponse();
            }
        }
        #endregion
        #region ICall

        public void MakeCall(int asscId, PhoneType phoneType, string outgoingNumber, string name)
        {
            if (CommunicationManager != null && CommunicationManager.CallManager != null)
            {
                CommunicationManager.CallManager.MakeCall(asscId, phoneType, outgoingNumber, name);
            }
        }

        public void AnswerCall(string callId)
        {
            if (CommunicationManager != null && CommunicationManager.CallManager != null)
            {
                CommunicationManager.CallManager.AnswerCall(callId);
            }
        }

        public void HangUpCall(string callId)
        {
            if (CommunicationManager != null && CommunicationManager.CallManager != null)
            {
                CommunicationManager.CallManager.HangUpCall(callId);
            }
        }

        public void ParkRetrieve()
        {
            if (CommunicationManager != null && CommunicationManager.CallManager != null)
            {
                CommunicationManager.CallManager.ParkRetrieve();
            }
        }

        public void RedirectCall(string callId)
        {
            if (CommunicationManager != null && CommunicationManager.CallManager != null)
            {
                CommunicationManager.CallManager.RedirectCall(callId);
            }
        }

        public void TransferCall(string callId, string transferToDestination)
        {
            if (CommunicationManager != null && CommunicationManager.CallManager != null)
            {
                CommunicationManager.CallManager.TransferCall(callId, transferToDestination);
            }
        }

        public void HoldCall(string callId)
        {
            if (CommunicationManager != null && CommunicationManager.CallManager != null)
            {
                CommunicationManager.CallManager.HoldCall(callId);
            }
        }

        public void ParkCall(string callId)
        {
            if (CommunicationManager != null && CommunicationManager.CallManager != null)
            {
                CommunicationManager.CallManager.ParkCall(callId);
            }
        }

        public void TransferToVM(string callId)
        {
            if (CommunicationManager != null && CommunicationManager.CallManager != null)
            {
                CommunicationManager.CallManager.TransferToVM(callId);
            }
        }

        public void WriteMemo(string callId)
        {
            if (CommunicationManager != null && CommunicationManager.CallManager != null)
            {
                CommunicationManager.CallManager.WriteMemo(callId);
            }
        }

        public void RetrieveCall(string callId)
        {
            if (CommunicationManager != null && CommunicationManager.CallManager != null)
            {
                CommunicationManager.CallManager.RetrieveCall(callId);
            }
        }

        public void RecordToVM(string callId)
        {
            if (CommunicationManager != null && CommunicationManager.CallManager != null)
            {
                CommunicationManager.CallManager.RecordToVM(callId);
            }
        }

        public void ShowCallHistoryWindow()
        {
            if (CommunicationManager != null && CommunicationManager.CallManager != null)
            {
                CommunicationManager.CallManager.ShowCallHistoryWindow();
            }
        }
        #endregion

        #region IContact

        /// <summary>
        /// The name lookup is one-way: ContactManager pushes the number to the client's callback
        /// channel, and the answer arrives later through GetOutlookContactNameResponse rather than
        /// as a return value.
        /// </summary>
        public void GetOutlookContactName(string callerNumber)
        {
            if (CommunicationManager != null && CommunicationManager.ContactManager != null)
            {
                CommunicationManager.ContactManager.GetOutlookContactName(callerNumber);
            }
        }

        public void GetOutlookContactNameList(List<string> callerNumberLists)
        {
            if (CommunicationManager != null && CommunicationManager.ContactManager != null)
            {
                CommunicationManager.ContactManager.GetOutlookContactNameList(callerNumberLists);
            }
        }

        /// <summary>
        /// Entry point for the client's answer to GetOutlookContactName. ContactManager raises it
        /// as an event to its subscribers.
        /// </summary>
        public void GetOutlookContactNameResponse(string callerNumber, string callerName)
        {
            if (CommunicationManager != null && CommunicationManager.ContactManager != null)
            {
                CommunicationManager.ContactManager.GetOutlookContactNameResponse(callerNumber, callerName);
            }
        }

        public void GetOutlookContactNameListResponse(Dictionary<string, string> contactDictionary)
        {
            if (CommunicationManager != null && CommunicationManager.ContactManager != null)
            {
                CommunicationManager.ContactManager.GetOutlookContactNameListResponse(contactDictionary);
            }
        }

        public List<ContactGroup> GetContactsData()
        {
            if (CommunicationManager != null && CommunicationManager.ContactManager != null)
            {
                // Blocks the calling thread while ContactManager raises its request event, then
                // waits up to 12 seconds for GetContactsDataResponse to deliver the data.
                return CommunicationManager.ContactManager.GetContactsData();
            }
            // Callers receive null here, not an empty list, when no contact manager exists.
            return null;
        }

        public Dictionary<ContextMenuPropertyType, ItemProperty> GetContactMenuProperty(Contact contact)
        {
            if (CommunicationManager != null && CommunicationManager.ContactManager != null)
            {
                // Blocks in the same way as GetContactsData, but waits for
                // GetContactMenuPropertyResponse.
                return CommunicationManager.ContactManager.GetContactMenuProperty(contact);
            }
            return null;
        }
        #endregion

        #region IPresence

        public List<PresenceStatus> GetPresenceStatusList()
        {
            if (CommunicationManager != null && CommunicationManager.PresenceManager != null)
            {
                return CommunicationManager.PresenceManager.GetPresenceStatusList();
            }
            // Callers see null rather than an empty list when no presence manager exists.
            return null;
        }

        public PresenceStatus GetPresenceStatus(string extensionNumber)
        {
            if (CommunicationManager != null && CommunicationManager.PresenceManager != null)
            {
                return CommunicationManager.PresenceManager.GetPresenceStatus(extensionNumber);
            }
            return null;
        }

        public void SetPresenceStatus(string extensionNumber, PresenceStatus presenceStatus)
        {
            if (CommunicationManager != null && CommunicationManager.PresenceManager != null)
            {
                CommunicationManager.PresenceManager.SetPresenceStatus(extensionNumber, presenceStatus);
            }
        }
        #endregion

        #region ISetting

        public string GetLanguageType()
        {
            if (CommunicationManager != null && CommunicationManager.SettingManager != null)
            {
                return CommunicationManager.SettingManager.GetLanguageType();
            }
            // These are the defaults when there is no setting manager: an empty string here and in
            // GetWebMCUrl, CallControlDisplayType.Default, a null UmaSetting and a panel width of
            // 0.
            return string.Empty;
        }

        public CallControlDisplayType GetCallControlDisplaySetting()
        {
            if (CommunicationManager != null && CommunicationManager.SettingManager != null)
            {
                return CommunicationManager.SettingManager.GetCallControlDisplaySetting();
            }
            return CallControlDisplayType.Default;
        }

        public UmaSetting GetUmaSetting()
        {
            if (CommunicationManager != null && CommunicationManager.SettingManager != null)
            {
                return CommunicationManager.SettingManager.GetUmaSetting();
            }
            return null;
        }

        public int GetPresencePanelWidth()
        {
            if (CommunicationManager != null && CommunicationManager.SettingManager != null)
            {
                return CommunicationManager.SettingManager.GetPresencePanelWidth();
            }
            return 0;
        }

        public string GetWebMCUrl()
        {
            if (CommunicationManager != null && CommunicationManager.SettingManager != null)
            {
                return CommunicationManager.SettingManager.GetWebMCUrl();
            }
            return string.Empty;
        }

        #endregion

        #region IChat

        public void StartChat(int asscId, ChatType chatType, string callerNumber)
        {
            if (CommunicationManager != null && CommunicationManager.ChatManager != null)
            {
                // Forwards to ChatManager, which only raises its OnStartChat event.
                CommunicationManager.ChatManager.StartChat(asscId, chatType, callerNumber);
            }
        }
        #endregion
    }
}
