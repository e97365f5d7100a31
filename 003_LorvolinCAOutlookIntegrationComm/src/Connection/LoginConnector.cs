/*
 * Connects the add-in to the assistant's service over a duplex WCF channel and turns each service
 * push into one of four events. Connect builds the factory and the channel. Disconnect and a
 * channel fault both end in Dropped, which clears Service and the factory, raises Disconnected,
 * and raises a logout notice only if a live channel existed. The callback methods hold no logic:
 * all but the sign-in event go through Push, which forwards the C# method name and the arguments
 * in parameter order. Service and factory are the only state, and these paths share them.
 */
namespace Lorvolin.CA.OutlookIntegrationCommon.Connection
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.ServiceModel;
    using Lorvolin.CA.OutlookIntegrationCommon.Login;
    using Lorvolin.CA.OutlookIntegrationDataContracts;
    using Lorvolin.CA.OutlookIntegrationServiceContracts;

    /// <summary>
    /// The add-in's duplex client of the assistant's service (loopback TCP, CAOIServiceAddress).
    /// The assistant's pushes arrive here: its sign-in becomes NotifyLoginResponse, and every push
    /// is handed to the add-in through NotifyPushEvent with its operation name and arguments.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class LoginConnector : ICAOIServiceCallBacks
    {
        /// <summary>
        /// Kept so Dropped can abort it. It is null before the first Connect and after every
        /// Dropped.
        /// </summary>
        private DuplexChannelFactory<ICAOIService> factory;

        /// <summary>
        /// Raised with Connected once the service accepts the registration, and with Disconnected
        /// by every Dropped. A failed Connect also raises Disconnected, so a listener can see
        /// Disconnected without an earlier Connected.
        /// </summary>
        public event ConnectionStateChangedEventHandler NotifyConnectionStateChangedEvent;

        /// <summary>
        /// Handlers run on a WCF thread, not the caller's, because the callback behaviour turns off
        /// the synchronization context.
        /// </summary>
        public event Action<UserData> NotifyLoginResponse;

        /// <summary>
        /// Raised only from Dropped, and only when a Service existed, so a failed Connect produces
        /// no logout.
        /// </summary>
        public event Action NotifyLogoutResponse;

        /// <summary>
        /// Receives the operation name and the argument array. With ConcurrencyMode.Multiple,
        /// several pushes can run handlers at the same time, so handlers must tolerate concurrent
        /// calls and marshal to the UI thread themselves.
        /// </summary>
        public event Action<string, object[]> NotifyPushEvent;

        /// <summary>
        /// The service channel, null while disconnected.
        /// </summary>
        public ICAOIService Service { get; private set; }

        /// <summary>
        /// Opens the channel and registers this client for the pushes. A failed or dropped
        /// connection is reported as Disconnected.
        /// </summary>
        public void Connect()
        {
            try
            {
                // InstanceContext(this) makes this object the target of the service's callbacks.
                // Each Connect creates a new factory.
                this.factory = new DuplexChannelFactory<ICAOIService>(new InstanceContext(this), CAOIServiceAddress.CreateTcpBinding(), new EndpointAddress(CAOIServiceAddress.Tcp));
                ICAOIService service = this.factory.CreateChannel();
                ((ICommunicationObject)service).Faulted += (sender, e) => this.Dropped();
                // Registers this client on the service side. If this throws, Service stays null,
                // and the catch reports Disconnected without a logout notice.
                service.Connect();
                // Assigned only after the service accepts the registration, so a non-null Service
                // means Connect completed.
                this.Service = service;
                this.OnConnectionStateChanged(ConnectionState.Connected);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so callers learn of the failure only
                // through the Disconnected state.
                Lorvolin.LoggerIF.ErrorLog.Instance.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                this.Dropped();
            }
        }

        public void Disconnect()
        {
            // Without a channel there is nothing to tell the service, but Dropped still runs so
            // that the state event fires.
            if (this.Service != null)
            {
                try
                {
                    // Lets the service drop this client's registration. A failure here is only
                    // logged, because the factory is aborted next anyway.
                    this.Service.Disconnect();
                }
                catch (Exception ex)
                {
                    Lorvolin.LoggerIF.ErrorLog.Instance.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                }
            }

            this.Dropped();
        }

        /// <summary>
        /// Asks the assistant for its login state; it answers with CallControlSignedInEvent.
        /// </summary>
        public void Login()
        {
            // Needs a completed Connect: while disconnected, Service is null and this line throws
            // NullReferenceException.
            this.Service.Login();
        }

        /// <summary>
        /// Abort, not Close: a duplex channel's Close waits for the service to close its side.
        /// </summary>
        private void Dropped()
        {
            // Read before Service is cleared, so the logout notice depends on whether a channel
            // was live.
            bool wasConnected = this.Service != null;
            // Cleared first, so handlers of the events below already see the disconnected state.
            this.Service = null;
            if (this.factory != null)
            {
                // Aborting the factory also tears down the channel it created.
                this.factory.Abort();
                this.factory = null;
            }

            if (wasConnected && this.NotifyLogoutResponse != null)
            {
                this.NotifyLogoutResponse();
            }

            // Raised on every call, even when nothing was connected.
            this.OnConnectionStateChanged(ConnectionState.Disconnected);
        }

        private void OnConnectionStateChanged(ConnectionState state)
        {
            if (this.NotifyConnectionStateChangedEvent != null)
            {
                this.NotifyConnectionStateChangedEvent(state);
            }
        }

        /// <summary>
        /// params packs the arguments in order. StartCallResult("busy", 3) arrives as
        /// ("StartCallResult", ["busy", 3]). A single List argument is not an object[], so it
        /// becomes a one-element array.
        /// </summary>
        private void Push(string name, params object[] args)
        {
            if (this.NotifyPushEvent != null)
            {
                this.NotifyPushEvent(name, args);
            }
        }

        #region ICAOIServiceCallBacks
        /// <summary>
        /// The push carries no user data, so NotifyLoginResponse always receives a new, default
        /// UserData.
        /// </summary>
        public void CallControlSignedInEvent()
        {
            if (this.NotifyLoginResponse != null)
            {
                this.NotifyLoginResponse(new UserData());
            }
        }

        /// <summary>
        /// The Hashtable is forwarded as the same object, unconverted, in the fourth position of
        /// args.
        /// </summary>
        public void ArgumentHashTableResponse(string key, string name, StateType state, Hashtable argumentHashTable, bool inCallingFlag)
        {
            this.Push("ArgumentHashTableResponse", key, name, state, argumentHashTable, inCallingFlag);
        }

        public void StartCallResult(string message, int errorCode)
        {
            this.Push("StartCallResult", message, errorCode);
        }

        public void HungUpCall(string key, bool hungUp)
        {
            this.Push("HungUpCall", key, hungUp);
        }

        public void FuncStatus(FunctionType function, int error, string message)
        {
            this.Push("FuncStatus", function, error, message);
        }

        public void SetCallFocus(string key)
        {
            this.Push("SetCallFocus", key);
        }

        public void MinimizeCall(string key)
        {
            this.Push("MinimizeCall", key);
        }

        public void GetLogInEnvironmentResponse(string extensionNumber, string password)
        {
            // Both values are passed to the push handlers exactly as received.
            this.Push("GetLogInEnvironmentResponse", extensionNumber, password);
        }

        public void CallStatusChangedEvent(CallControlInfo callControlInfo)
        {
            this.Push("CallStatusChangedEvent", callControlInfo);
        }

        /// <summary>
        /// Pushed under its C# name, not under its wire name GetOutlookContactNameRequest, so
        /// handlers match on "GetOutlookContactName".
        /// </summary>
        public void GetOutlookContactName(string callerNumber)
        {
            this.Push("GetOutlookContactName", callerNumber);
        }

        /// <summary>
        /// Also pushed under its C# name. The whole list arrives as args[0].
        /// </summary>
        public void GetOutlookContactNameList(List<string> callerNumberLists)
        {
            this.Push("GetOutlookContactNameList", callerNumberLists);
        }

        /// <summary>
        /// The group and list-group pushes forward a single object. The three contact pushes below
        /// forward a List&lt;Contact&gt;.
        /// </summary>
        public void ContactGroupUpdatedEvent(ContactGroup updatedContactGroup)
        {
            this.Push("ContactGroupUpdatedEvent", updatedContactGroup);
        }

        public void ContactGroupDeletedEvent(ContactGroup deletedContactGroup)
        {
            this.Push("ContactGroupDeletedEvent", deletedContactGroup);
        }

        public void ContactGroupAddedEvent(ContactGroup addedContactGroup)
        {
            this.Push("ContactGroupAddedEvent", addedContactGroup);
        }

        public void ContactListGroupUpdatedEvent(ContactListGroup updatedContactListGroup)
        {
            this.Push("ContactListGroupUpdatedEvent", updatedContactListGroup);
        }

        public void ContactListGroupDeletedEvent(ContactListGroup deletedContactListGroup)
        {
            this.Push("ContactListGroupDeletedEvent", deletedContactListGroup);
        }

        public void ContactListGroupAddedEvent(ContactListGroup addedContactListGroup)
        {
            this.Push("ContactListGroupAddedEvent", addedContactListGroup);
        }

        public void ContactUpdatedEvent(List<Contact> updatedContact)
        {
            this.Push("ContactUpdatedEvent", updatedContact);
        }

        public void ContactDeletedEvent(List<Contact> deletedContact)
        {
            this.Push("ContactDeletedEvent", deletedContact);
        }

        public void ContactAddedEvent(List<Contact> addedContact)
        {
            this.Push("ContactAddedEvent", addedContact);
        }

        public void ContactPresenceDataListUpdatedEvent(List<ContactPresenceData> contactPresenceDataList)
        {
            this.Push("ContactPresenceDataListUpdatedEvent", contactPresenceDataList);
        }

        /// <summary>
        /// args[0] is searchID and args[1] is the contact list.
        /// </summary>
        public void SearchResult(int searchID, List<Contact> contactList)
        {
            this.Push("SearchResult", searchID, contactList);
        }

        public void PresenceStatusListUpdatedEvent(List<PresenceStatus> presenceStatusList)
        {
            this.Push("PresenceStatusListUpdatedEvent", presenceStatusList);
        }

        public void PresenceStatusUpdatedEvent(PresenceStatus presenceStatus)
        {
            this.Push("PresenceStatusUpdatedEvent", presenceStatus);
        }

        public void LanguageUpdatedEvent(string languageType)
        {
            this.Push("LanguageUpdatedEvent", languageType);
        }
        #endregion
    }
}
