/*
 * Hosts CAOIService in a host form and splits its CommunicationManager among five controllers,
 * each subscribing to one manager when it is made. A request travels from a manager event on a
 * service thread to a controller handler, then through Post onto the thread that owns the host
 * form, where it raises a controller event or sends a response. Answers and pushes go the other
 * way through the Invoke* methods, which call the managers directly on the caller's thread. The
 * facade must be made on the UI thread before the main window joins the events. The posted
 * delegates read and write the static CDataBuffer tables and fields on that thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using CA.Main;
using Components.CCustomItems;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using Lorvolin.CA.OutlookIntegrationServiceConnection;
using Lorvolin.CA.OutlookIntegrationServiceHost;
using LoggerIF;

namespace CAOIServiceHost.CAOIFacade
{
    /// <summary>
    /// The CA's side of the mail-client add-in: hosts the service (004 CAOIService) through the
    /// hidden host form (002 CAOIServiceHost) and turns the service managers' requests into
    /// events of five controllers that the main window joins in ConnectOutlookEvents, and the
    /// CA's answers and changes (Invoke*) into the managers' responses and pushes. Requests
    /// arrive on service threads; every event is raised on the thread that made the facade (the
    /// UI thread), posted, so a request that waits for its answer never holds that thread.
    /// </summary>
    internal class OutlookAddinFacade
    {
        /// <summary>
        /// The service object, whose CommunicationManager every controller shares.
        /// </summary>
        private CAOIService m_Service;
        /// <summary>
        /// Both the service host and the Control through which every controller posts.
        /// </summary>
        private Lorvolin.CA.OutlookIntegrationServiceHost.CAOIServiceHost m_Host;

        public OutlookCallController CallController { get; private set; }
        public OutlookContactController ContactController { get; private set; }
        public OutlookPresenceController PresenceController { get; private set; }
        public OutlookLoginController LoginController { get; private set; }
        public OutlookSettingController SettingController { get; private set; }

        public CommunicationManager CommunicationManager
        {
            // The same manager instance that was handed to each controller.
            get { return m_Service.CommunicationManager; }
        }

        /// <summary>
        /// Opens the service endpoint; made on the UI thread.
        /// </summary>
        public OutlookAddinFacade()
        {
            m_Service = new CAOIService();
            // The host is built around the service made just above, so both exist before any
            // controller subscribes.
            m_Host = new Lorvolin.CA.OutlookIntegrationServiceHost.CAOIServiceHost(m_Service);
            // The hidden host form's handle carries the posted events to this thread.
            IntPtr handle = m_Host.Handle;
            CommunicationManager manager = m_Service.CommunicationManager;
            // Each controller takes the host as its Post owner and subscribes in its constructor,
            // so requests are posted from this point on.
            CallController = new OutlookCallController(m_Host, manager);
            ContactController = new OutlookContactController(m_Host, manager);
            PresenceController = new OutlookPresenceController(m_Host, manager);
            LoginController = new OutlookLoginController(m_Host, manager);
            SettingController = new OutlookSettingController(m_Host, manager);
            CDebugLog.writeInfo("[OutlookAddinFacade] Mail-client add-in service started.");
        }

        /// <summary>
        /// Unhooks the controllers from the managers and closes the endpoint.
        /// </summary>
        public void DeregisterController()
        {
            // Controllers are unhooked before the host shuts down, so no later manager event
            // reaches a controller whose owner is closing.
            CallController.Deregister();
            ContactController.Deregister();
            PresenceController.Deregister();
            LoginController.Deregister();
            SettingController.Deregister();
            m_Host.Shutdown();
            // Once the host is disposed, Post sees IsDisposed and drops further actions.
            m_Host.Dispose();
            CDebugLog.writeInfo("[OutlookAddinFacade] Mail-client add-in service stopped.");
        }

        /// <summary>
        /// Raises an event on the UI thread, without waiting for it.
        /// </summary>
        internal static void Post(Control owner, Action action)
        {
            // A disposed owner drops the action silently, and the caller is not told.
            if (owner.IsDisposed)
            {
                return;
            }
            // BeginInvoke returns at once, so the service thread goes on without waiting for the
            // handler.
            owner.BeginInvoke(new MethodInvoker(delegate
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    // A handler's exception is logged with its message and swallowed, so it does
                    // not reach the UI message loop.
                    CErrorLog.writeError("[OutlookAddinFacade] " + ex.Message);
                }
            }));
        }

        /// <summary>
        /// An image as PNG file bytes for the add-in; null for none.
        /// </summary>
        internal static byte[] ImageBytes(Image image)
        {
            if (image == null)
            {
                return null;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                // Encodes to PNG in memory and returns the stream's bytes; the stream is disposed
                // on leaving.
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }

    /// <summary>
    /// Calls from the add-in: make a call, the call-control buttons, park retrieve and the call
    /// history; and the CA's call-status changes pushed to it.
    /// </summary>
    internal class OutlookCallController
    {
        private readonly Control m_Owner;
        private readonly CallManager m_Manager;

        public event EventHandler<MakeCallEvtArgs> MakeCall;
        public event EventHandler<CallServiceEvtArgs> AnswerCall;
        public event EventHandler<CallServiceEvtArgs> HangUp;
        public event EventHandler<CallServiceEvtArgs> RedirectCall;
        public event EventHandler<CallServiceEvtArgs> TransferCall;
        public event EventHandler<CallServiceEvtArgs> HoldCall;
        public event EventHandler<CallServiceEvtArgs> ParkCall;
        public event EventHandler<CallServiceEvtArgs> RecordToVM;
        public event EventHandler<CallServiceEvtArgs> TransferToVM;
        public event EventHandler<CallServiceEvtArgs> WriteToMemo;
        public event EventHandler<CallServiceEvtArgs> RetrieveCall;
        public event EventHandler ParkRetrieve;
        public event EventHandler ShowCallHistory;

        /// <summary>
        /// Subscribes to thirteen manager events; Deregister removes exactly the same set.
        /// </summary>
        internal OutlookCallController(Control owner, CommunicationManager manager)
        {
            m_Owner = owner;
            m_Manager = manager.CallManager;
            m_Manager.OnMakeCall += Manager_OnMakeCall;
            m_Manager.OnAnswerCall += Manager_OnAnswerCall;
            m_Manager.OnHangUpCall += Manager_OnHangUpCall;
            m_Manager.OnRedirectCall += Manager_OnRedirectCall;
            m_Manager.OnTransferCall += Manager_OnTransferCall;
            m_Manager.OnHoldCall += Manager_OnHoldCall;
            m_Manager.OnParkCall += Manager_OnParkCall;
            m_Manager.OnRecordToVM += Manager_OnRecordToVM;
            m_Manager.OnTransferToVM += Manager_OnTransferToVM;
            m_Manager.OnWriteMemo += Manager_OnWriteMemo;
            m_Manager.OnRetrieveCall += Manager_OnRetrieveCall;
            m_Manager.OnParkRetrieve += Manager_OnParkRetrieve;
            m_Manager.OnShowCallHistoryWindow += Manager_OnShowCallHistoryWindow;
        }

        internal void Deregister()
        {
            m_Manager.OnMakeCall -= Manager_OnMakeCall;
            m_Manager.OnAnswerCall -= Manager_OnAnswerCall;
            m_Manager.OnHangUpCall -= Manager_OnHangUpCall;
            m_Manager.OnRedirectCall -= Manager_OnRedirectCall;
            m_Manager.OnTransferCall -= Manager_OnTransferCall;
            m_Manager.OnHoldCall -= Manager_OnHoldCall;
            m_Manager.OnParkCall -= Manager_OnParkCall;
            m_Manager.OnRecordToVM -= Manager_OnRecordToVM;
            m_Manager.OnTransferToVM -= Manager_OnTransferToVM;
            m_Manager.OnWriteMemo -= Manager_OnWriteMemo;
            m_Manager.OnRetrieveCall -= Manager_OnRetrieveCall;
            m_Manager.OnParkRetrieve -= Manager_OnParkRetrieve;
            m_Manager.OnShowCallHistoryWindow -= Manager_OnShowCallHistoryWindow;
        }

        private void Manager_OnMakeCall(int asscId, PhoneType phoneType, string outgoingNumber, string name)
        {
            MakeCallEvtArgs args = new MakeCallEvtArgs();
            args.asscId = asscId;
            args.phoneType = phoneType;
            // A null number or name becomes empty, so handlers need not check.
            args.outgoingNumber = outgoingNumber ?? string.Empty;
            args.name = name ?? string.Empty;
            OutlookAddinFacade.Post(m_Owner, delegate { if (MakeCall != null) MakeCall(this, args); });
        }

        /// <summary>
        /// One helper serves ten requests. The service name picks the event inside the posted
        /// delegate, so the event's handlers are read on the UI thread when it runs.
        /// </summary>
        private void RaiseCallService(string service, string callId, string destination)
        {
            CallServiceEvtArgs args = new CallServiceEvtArgs();
            args.service = service;
            // Null ids and destinations become empty; only TransferCall passes a destination.
            args.callId = callId ?? string.Empty;
            args.destination = destination ?? string.Empty;
            OutlookAddinFacade.Post(m_Owner, delegate
            {
                EventHandler<CallServiceEvtArgs> handler = null;
                // The names must match the literals passed by the Manager_On* handlers below; an
                // unknown name matches no case and nothing is raised.
                switch (service)
                {
                    case "AnswerCall": handler = AnswerCall; break;
                    case "HangUp": handler = HangUp; break;
                    case "RedirectCall": handler = RedirectCall; break;
                    case "TransferCall": handler = TransferCall; break;
                    case "HoldCall": handler = HoldCall; break;
                    case "ParkCall": handler = ParkCall; break;
                    case "RecordToVM": handler = RecordToVM; break;
                    case "TransferToVM": handler = TransferToVM; break;
                    case "WriteToMemo": handler = WriteToMemo; break;
                    case "RetrieveCall": handler = RetrieveCall; break;
                }
                if (handler != null) handler(this, args);
            });
        }

        private void Manager_OnAnswerCall(string callId) { RaiseCallService("AnswerCall", callId, null); }
        private void Manager_OnHangUpCall(string callId) { RaiseCallService("HangUp", callId, null); }
        private void Manager_OnRedirectCall(string callId) { RaiseCallService("RedirectCall", callId, null); }
        private void Manager_OnTransferCall(string callId, string destination) { RaiseCallService("TransferCall", callId, destination); }
        private void Manager_OnHoldCall(string callId) { RaiseCallService("HoldCall", callId, null); }
        private void Manager_OnParkCall(string callId) { RaiseCallService("ParkCall", callId, null); }
        private void Manager_OnRecordToVM(string callId) { RaiseCallService("RecordToVM", callId, null); }
        private void Manager_OnTransferToVM(string callId) { RaiseCallService("TransferToVM", callId, null); }
        private void Manager_OnWriteMemo(string callId) { RaiseCallService("WriteToMemo", callId, null); }
        private void Manager_OnRetrieveCall(string callId) { RaiseCallService("RetrieveCall", callId, null); }

        private void Manager_OnParkRetrieve()
        {
            // Carries no data; the handler decides which park to retrieve.
            OutlookAddinFacade.Post(m_Owner, delegate { if (ParkRetrieve != null) ParkRetrieve(this, EventArgs.Empty); });
        }

        private void Manager_OnShowCallHistoryWindow()
        {
            OutlookAddinFacade.Post(m_Owner, delegate { if (ShowCallHistory != null) ShowCallHistory(this, EventArgs.Empty); });
        }

        /// <summary>
        /// A call's state and buttons changed: pushed to the add-in.
        /// </summary>
        public void InvokeCallStatusChangedEvent(CallControlInfo callControlInfo)
        {
            // Not posted: the push runs on the caller's thread.
            m_Manager.CallStatusChangedEvent(callControlInfo);
        }
    }

    /// <summary>
    /// Contacts: name look-ups in the mail client's address book (the answers fill the CA's
    /// caller name and history), the CA's contacts for the add-in, contact menus and chat.
    /// </summary>
    internal class OutlookContactController
    {
        private readonly Control m_Owner;
        private readonly CommunicationManager m_CommManager;
        private readonly ContactManager m_Manager;

        public event EventHandler<EventArgs<int, ChatType, string>> StartChat;
        public event EventHandler<EventArgs<Contact>> GetContactMenuProperty;
        public event EventHandler<EventArgs<Dictionary<string, string>>> GetOutlookContactNameListResponse;

        internal OutlookContactController(Control owner, CommunicationManager manager)
        {
            m_Owner = owner;
            m_CommManager = manager;
            m_Manager = manager.ContactManager;
            // Four contact requests plus the chat manager's start-chat event; Deregister reaches
            // the chat manager again through m_CommManager.
            m_Manager.OnGetOutlookContactNameResponse += Manager_OnGetOutlookContactNameResponse;
            m_Manager.OnGetOutlookContactNameListResponse += Manager_OnGetOutlookContactNameListResponse;
            m_Manager.OnGetContactsData += Manager_OnGetContactsData;
            m_Manager.OnGetContactMenuProperty += Manager_OnGetContactMenuProperty;
            manager.ChatManager.OnStartChat += Manager_OnStartChat;
        }

        internal void Deregister()
        {
            m_Manager.OnGetOutlookContactNameResponse -= Manager_OnGetOutlookContactNameResponse;
            m_Manager.OnGetOutlookContactNameListResponse -= Manager_OnGetOutlookContactNameListResponse;
            m_Manager.OnGetContactsData -= Manager_OnGetContactsData;
            m_Manager.OnGetContactMenuProperty -= Manager_OnGetContactMenuProperty;
            m_CommManager.ChatManager.OnStartChat -= Manager_OnStartChat;
        }

        /// <summary>
        /// Asks the add-in for the address-book name of number; the answer is the CA's Outlook
        /// name (CDataBuffer.OutlookFindName) when number is the one the CA looks for.
        /// </summary>
        public void GetOutlookContactName(string number)
        {
            m_Manager.GetOutlookContactName(number);
        }

        public void GetOutlookContactNameList(List<string> numbers)
        {
            m_Manager.GetOutlookContactNameList(numbers);
        }

        private void Manager_OnGetOutlookContactNameResponse(string callerNumber, string callerName)
        {
            OutlookAddinFacade.Post(m_Owner, delegate
            {
                // The answer counts only for the number the CA is looking up in
                // CDataBuffer.OutlookFindNumber; an answer for any other number is dropped. The
                // name is stored before the flag is set.
                if (callerNumber != null && callerNumber.Equals(CDataBuffer.OutlookFindNumber))
                {
                    CDataBuffer.OutlookFindName = callerName ?? string.Empty;
                    CDataBuffer.OutlookResult = true;
                }
            });
        }

        private void Manager_OnGetOutlookContactNameListResponse(Dictionary<string, string> contactDictionary)
        {
            OutlookAddinFacade.Post(m_Owner, delegate
            {
                if (GetOutlookContactNameListResponse != null)
                    GetOutlookContactNameListResponse(this, new EventArgs<Dictionary<string, string>>(contactDictionary));
            });
        }

        /// <summary>
        /// The CA's personal contacts, as one group, answer the add-in's request.
        /// </summary>
        private void Manager_OnGetContactsData()
        {
            OutlookAddinFacade.Post(m_Owner, delegate
            {
                ContactGroup group = new ContactGroup();
                // The single group has id "0" and the name of the MyContacts member; its contacts
                // come from CDataBuffer.dtblContactList, read on the UI thread.
                group.Id = "0";
                group.Name = ContactType.MyContacts.ToString();
                group.Contacts = ToContacts(ContactType.MyContacts, CDataBuffer.dtblContactList);
                // The response is sent from the posted delegate, so it leaves from the UI thread.
                m_Manager.GetContactsDataResponse(new List<ContactGroup> { group });
            });
        }

        private void Manager_OnGetContactMenuProperty(Contact contact)
        {
            OutlookAddinFacade.Post(m_Owner, delegate
            {
                if (GetContactMenuProperty != null) GetContactMenuProperty(this, new EventArgs<Contact>(contact));
            });
        }

        private void Manager_OnStartChat(int asscId, ChatType chatType, string callerNumber)
        {
            OutlookAddinFacade.Post(m_Owner, delegate
            {
                if (StartChat != null) StartChat(this, new EventArgs<int, ChatType, string>(asscId, chatType, callerNumber));
            });
        }

        /// <summary>
        /// The CA's answer to a contact menu request.
        /// </summary>
        public void InvokeContactMenuPropertyEvent(string key, Dictionary<ContextMenuPropertyType, ItemProperty> contactMenuProperty)
        {
            m_Manager.GetContactMenuPropertyResponse(contactMenuProperty);
        }

        /// <summary>
        /// Contacts added, changed or deleted in the CA are pushed to the add-in.
        /// </summary>
        public void InvokeContactChangedEvent(ContactType type, DataRowAction action, DataTable changedRows)
        {
            List<Contact> contacts = ToContacts(type, changedRows);
            // Add and Delete map directly; every other action, Change included, is sent as an
            // update.
            switch (action)
            {
                case DataRowAction.Add:
                    m_Manager.ContactAddedEvent(contacts);
                    break;
                case DataRowAction.Delete:
                    m_Manager.ContactDeletedEvent(contacts);
                    break;
                default:
                    m_Manager.ContactUpdatedEvent(contacts);
                    break;
            }
        }

        /// <summary>
        /// Contact rows as the add-in's contacts; the columns a table lacks stay empty.
        /// </summary>
        private static List<Contact> ToContacts(ContactType type, DataTable table)
        {
            List<Contact> contacts = new List<Contact>();
            if (table == null)
            {
                return contacts;
            }
            foreach (DataRow row in table.Rows)
            {
                // A deleted row has no current values, so its Original version is read; reading
                // the Default version of a deleted row throws.
                DataRowVersion version = row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default;
                Contact contact = new Contact();
                contact.ContactType = type;
                contact.Id = Column(row, version, "ID");
                contact.Name = Column(row, version, "Contact_Name");
                contact.PhoneOffice = Column(row, version, "Phone_Office");
                contact.Email = Column(row, version, "Email");
                int asscId;
                // A missing or non-numeric PBXAssocId falls back to the CA's own server
                // association id.
                contact.AsscId = int.TryParse(Column(row, version, "PBXAssocId"), out asscId) ? asscId : CDataBuffer.OwnServerAscId;
                contacts.Add(contact);
            }
            return contacts;
        }

        private static string Column(DataRow row, DataRowVersion version, string column)
        {
            // A missing column, or a version the row lacks (such as Original on a newly added
            // row), yields an empty string.
            if (!row.Table.Columns.Contains(column) || !row.HasVersion(version))
            {
                return string.Empty;
            }
            return row[column, version].ToString();
        }
    }

    /// <summary>
    /// Presence: the add-in sets and reads the CA user's presence (the absent message / function
    /// list); the CA pushes its own and its contacts' presence changes.
    /// </summary>
    internal class OutlookPresenceController
    {
        private readonly Control m_Owner;
        private readonly PresenceManager m_Manager;
        private readonly ContactManager m_ContactManager;
        /// <summary>
        /// The last list built by InvokePresenceStatusListUpdatedEvent; the list response sends a
        /// copy of it.
        /// </summary>
        private List<PresenceStatus> m_PresenceStatusList = new List<PresenceStatus>();

        /// <summary>
        /// The add-in sets the presence status with this id.
        /// </summary>
        public event EventHandler<EventArgs<int>> SetPresenceStatus;
        /// <summary>
        /// The add-in asks the presence of an extension (the sender); the CA answers through
        /// InvokeGetPresenceStatusResponse.
        /// </summary>
        public event EventHandler GetPresenceStatus;

        internal OutlookPresenceController(Control owner, CommunicationManager manager)
        {
            m_Owner = owner;
            m_Manager = manager.PresenceManager;
            m_ContactManager = manager.ContactManager;
            m_Manager.OnSetPresenceStatus += Manager_OnSetPresenceStatus;
            m_Manager.OnGetPresenceStatus += Manager_OnGetPresenceStatus;
            m_Manager.OnGetPresenceStatusList += Manager_OnGetPresenceStatusList;
        }

        internal void Deregister()
        {
            m_Manager.OnSetPresenceStatus -= Manager_OnSetPresenceStatus;
            m_Manager.OnGetPresenceStatus -= Manager_OnGetPresenceStatus;
            m_Manager.OnGetPresenceStatusList -= Manager_OnGetPresenceStatusList;
        }

        private void Manager_OnSetPresenceStatus(PresenceStatus presenceStatus)
        {
            // A null status is ignored before anything is posted.
            if (presenceStatus == null)
            {
                return;
            }
            OutlookAddinFacade.Post(m_Owner, delegate
            {
                if (SetPresenceStatus != null) SetPresenceStatus(this, new EventArgs<int>(presenceStatus.Id));
            });
        }

        private void Manager_OnGetPresenceStatus(string extensionNumber)
        {
            OutlookAddinFacade.Post(m_Owner, delegate
            {
                // The extension number is passed as the sender, not in the arguments, so handlers
                // cast the sender to string.
                if (GetPresenceStatus != null) GetPresenceStatus(extensionNumber, EventArgs.Empty);
            });
        }

        /// <summary>
        /// The CA's presence statuses, read afresh, answer the add-in.
        /// </summary>
        private void Manager_OnGetPresenceStatusList()
        {
            OutlookAddinFacade.Post(m_Owner, delegate
            {
                // The list is rebuilt first, so the reply matches the current function list; the
                // add-in also receives the update push before the response.
                InvokePresenceStatusListUpdatedEvent();
                m_Manager.GetPresenceStatusListResponse(new List<PresenceStatus>(m_PresenceStatusList));
            });
        }

        /// <summary>
        /// The CA's presence statuses (its function list: sequence as the id, and name) are sent
        /// to the add-in again.
        /// </summary>
        public void InvokePresenceStatusListUpdatedEvent()
        {
            List<PresenceStatus> list = new List<PresenceStatus>();
            if (CDataBuffer.dtblFunctionList != null)
            {
                // An empty filter takes every row, sorted by Sequence; a row whose Sequence does
                // not parse as an int is skipped.
                foreach (DataRow row in CDataBuffer.dtblFunctionList.Select(string.Empty, "Sequence ASC"))
                {
                    int id;
                    if (int.TryParse(row["Sequence"].ToString(), out id))
                    {
                        PresenceStatus status = new PresenceStatus();
                        status.Id = id;
                        status.Text = row["FN_Name"].ToString();
                        list.Add(status);
                    }
                }
            }
            // The cache is replaced as a whole rather than edited.
            m_PresenceStatusList = list;
            m_Manager.PresenceStatusListUpdatedEvent(list);
        }

        /// <summary>
        /// The CA's answer to GetPresenceStatus.
        /// </summary>
        public void InvokeGetPresenceStatusResponse(string text, Image image)
        {
            PresenceStatus status = new PresenceStatus();
            status.Text = text;
            // A null image gives null bytes, which stands for no image.
            status.Image = OutlookAddinFacade.ImageBytes(image);
            m_Manager.GetPresenceStatusResponse(status);
        }

        public void InvokeOwnPresenceStatusUpdatedEvent(string text, Image image)
        {
            PresenceStatus status = new PresenceStatus();
            status.Text = text;
            status.Image = OutlookAddinFacade.ImageBytes(image);
            m_Manager.PresenceStatusUpdatedEvent(status);
        }

        /// <summary>
        /// Contacts' presence changes go to the add-in's presence panel.
        /// </summary>
        public void InvokePresenceStatusChangedEvent(List<PresenceServiceEvtArgs> changes)
        {
            List<ContactPresenceData> list = new List<ContactPresenceData>();
            foreach (PresenceServiceEvtArgs change in changes)
            {
                ContactPresenceData data = new ContactPresenceData();
                data.AsscId = change.pbxAssocId;
                data.PhoneOffice = change.extensionNumber;
                // A change without presence status sends only the association id and extension.
                if (change.presenceStatus != null)
                {
                    data.PresenceText = change.presenceStatus.AbsentMessage;
                    // Any line status other than Idle is reported as Busy, and any login status
                    // other than logout as Online.
                    data.PhoneStatus = change.presenceStatus.Phonestatus == ClientEngine.DataStructure.CDataStrucMain.LineStatus.Idle ? PhoneStatus.Idle : PhoneStatus.Busy;
                    data.PCStatus = change.presenceStatus.CALoginStatus == ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus.logout ? PCStatus.Offline : PCStatus.Online;
                }
                list.Add(data);
            }
            // Sent as one batch through the contact manager, not the presence manager.
            m_ContactManager.ContactPresenceDataListUpdatedEvent(list);
        }
    }

    /// <summary>
    /// The add-in's session: Connected is raised when an add-in connects; its login is answered
    /// with the CA's signed-in state.
    /// </summary>
    internal class OutlookLoginController
    {
        private readonly Control m_Owner;
        private readonly LoginManager m_Manager;

        public event EventHandler Connected;

        internal OutlookLoginController(Control owner, CommunicationManager manager)
        {
            m_Owner = owner;
            m_Manager = manager.LoginManager;
            m_Manager.OnConnect += Manager_OnConnect;
            m_Manager.OnLogin += Manager_OnLogin;
        }

        internal void Deregister()
        {
            m_Manager.OnConnect -= Manager_OnConnect;
            m_Manager.OnLogin -= Manager_OnLogin;
        }

        private void Manager_OnConnect()
        {
            OutlookAddinFacade.Post(m_Owner, delegate { if (Connected != null) Connected(this, EventArgs.Empty); });
        }

        /// <summary>
        /// The CA is logged in to its extension while the facade runs: the add-in is told it is
        /// signed in to call control.
        /// </summary>
        private void Manager_OnLogin()
        {
            // Not posted: the response goes out on the service thread that delivered the login and
            // reads no CA state.
            m_Manager.CallControlSignedInEvent();
        }
    }

    /// <summary>
    /// Settings the add-in reads: the CA's language and call-control display; a language change
    /// is pushed.
    /// </summary>
    internal class OutlookSettingController
    {
        private readonly Control m_Owner;
        private readonly SettingManager m_Manager;

        internal OutlookSettingController(Control owner, CommunicationManager manager)
        {
            m_Owner = owner;
            m_Manager = manager.SettingManager;
            m_Manager.OnGetLanguageType += Manager_OnGetLanguageType;
            m_Manager.OnGetCallControlDisplaySetting += Manager_OnGetCallControlDisplaySetting;
        }

        internal void Deregister()
        {
            m_Manager.OnGetLanguageType -= Manager_OnGetLanguageType;
            m_Manager.OnGetCallControlDisplaySetting -= Manager_OnGetCallControlDisplaySetting;
        }

        private static string LanguageType()
        {
            // PRE_LANG of the first option row; a missing table or an empty one gives an empty
            // string.
            if (CDataBuffer.dtblOption != null && CDataBuffer.dtblOption.Rows.Count > 0)
            {
                return CDataBuffer.dtblOption.Rows[0]["PRE_LANG"].ToString();
            }
            return string.Empty;
        }

        private void Manager_OnGetLanguageType()
        {
            OutlookAddinFacade.Post(m_Owner, delegate { m_Manager.GetLanguageTypeResponse(LanguageType()); });
        }

        private void Manager_OnGetCallControlDisplaySetting()
        {
            // Always answers Default, whatever the CA's settings are.
            OutlookAddinFacade.Post(m_Owner, delegate { m_Manager.GetCallControlDisplaySettingResponse(CallControlDisplayType.Default); });
        }

        public void InvokeLanguageUpdatedEvent()
        {
            // Reads the option table directly on the caller's thread, not posted.
            m_Manager.LanguageUpdatedEvent(LanguageType());
        }
    }
}
