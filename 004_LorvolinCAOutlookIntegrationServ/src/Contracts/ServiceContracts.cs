/*
 * Declares the WCF contracts and the address shared by the add-in and the assistant's service.
 * ICAOIService gathers six request-reply contracts, so every call from the add-in waits for the
 * service's reply. All callback operations are one-way, so the service never waits for the
 * add-in's handlers. The callback contract is tied to ICAOIService, so only a duplex channel on
 * that contract receives pushes. CAOIServiceAddress gives both sides the same TCP address and
 * binding settings, which must match for the channel to open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using Lorvolin.CA.OutlookIntegrationDataContracts;

namespace Lorvolin.CA.OutlookIntegrationServiceContracts
{
    /// <summary>
    /// The service the add-in connects to: Connect keeps its callback channel for the pushes of
    /// ICAOIServiceCallBacks.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(ICAOIServiceCallBacks))]
    public interface ICAOIService : ILogin, ICall, IChat, IContact, IPresence, ISetting
    {
        /// <summary>
        /// Pushes can reach a client only after this call, so it must come first on each new
        /// channel.
        /// </summary>
        [OperationContract]
        void Connect();

        /// <summary>
        /// Request-reply like the other operations here, so against an unreachable or faulted
        /// service it throws instead of returning.
        /// </summary>
        [OperationContract]
        void Disconnect();
    }

    [ServiceContract]
    public interface ILogin
    {
        [OperationContract]
        void Login();

        [OperationContract]
        void GetSystemStatusResponse();
    }

    [ServiceContract]
    public interface ICall
    {
        [OperationContract]
        void MakeCall(int asscId, PhoneType phoneType, string outgoingNumber, string name);

        [OperationContract]
        void AnswerCall(string callId);

        [OperationContract]
        void HangUpCall(string callId);

        [OperationContract]
        void ParkRetrieve();

        [OperationContract]
        void RedirectCall(string callId);

        [OperationContract]
        void TransferCall(string callId, string transferToDestination);

        [OperationContract]
        void HoldCall(string callId);

        [OperationContract]
        void ParkCall(string callId);

        [OperationContract]
        void TransferToVM(string callId);

        [OperationContract]
        void WriteMemo(string callId);

        [OperationContract]
        void RetrieveCall(string callId);

        [OperationContract]
        void RecordToVM(string callId);

        [OperationContract]
        void ShowCallHistoryWindow();
    }

    [ServiceContract]
    public interface IChat
    {
        [OperationContract]
        void StartChat(int asscId, ChatType chatType, string callerNumber);
    }

    [ServiceContract]
    public interface IContact
    {
        [OperationContract]
        void GetOutlookContactName(string callerNumber);

        [OperationContract]
        void GetOutlookContactNameList(List<string> callerNumberLists);

        /// <summary>
        /// These service operations carry data from the add-in to the service. The callbacks of the
        /// same C# names travel the other way, under their Request wire names.
        /// </summary>
        [OperationContract]
        void GetOutlookContactNameResponse(string callerNumber, string callerName);

        [OperationContract]
        void GetOutlookContactNameListResponse(Dictionary<string, string> contactDictionary);

        [OperationContract]
        List<ContactGroup> GetContactsData();

        /// <summary>
        /// The keys are enum values, so each property type appears at most once in the result.
        /// </summary>
        [OperationContract]
        Dictionary<ContextMenuPropertyType, ItemProperty> GetContactMenuProperty(Contact contact);
    }

    [ServiceContract]
    public interface IPresence
    {
        [OperationContract]
        List<PresenceStatus> GetPresenceStatusList();

        [OperationContract]
        PresenceStatus GetPresenceStatus(string extensionNumber);

        [OperationContract]
        void SetPresenceStatus(string extensionNumber, PresenceStatus presenceStatus);
    }

    [ServiceContract]
    public interface ISetting
    {
        [OperationContract]
        string GetLanguageType();

        [OperationContract]
        CallControlDisplayType GetCallControlDisplaySetting();

        [OperationContract]
        UmaSetting GetUmaSetting();

        [OperationContract]
        int GetPresencePanelWidth();

        [OperationContract]
        string GetWebMCUrl();
    }

    /// <summary>
    /// Pushes from the assistant to the add-in. The two name requests share their names with
    /// service operations, so they go on the wire under names of their own.
    /// </summary>
    public interface ICAOIServiceCallBacks
    {
        /// <summary>
        /// One-way: the service's call returns once the message is sent, and an exception in the
        /// add-in's handler does not reach the service.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ArgumentHashTableResponse(string key, string name, StateType state, Hashtable argumentHashTable, bool inCallingFlag);

        [OperationContract(IsOneWay = true)]
        void StartCallResult(string message, int errorCode);

        [OperationContract(IsOneWay = true)]
        void HungUpCall(string key, bool hungUp);

        [OperationContract(IsOneWay = true)]
        void FuncStatus(FunctionType function, int error, string message);

        [OperationContract(IsOneWay = true)]
        void SetCallFocus(string key);

        [OperationContract(IsOneWay = true)]
        void MinimizeCall(string key);

        [OperationContract(IsOneWay = true)]
        void GetLogInEnvironmentResponse(string extensionNumber, string password);

        [OperationContract(IsOneWay = true)]
        void CallStatusChangedEvent(CallControlInfo callControlInfo);

        /// <summary>
        /// Only the wire operation name changes. Both sides must use this same contract for the
        /// message to be dispatched to this method.
        /// </summary>
        [OperationContract(IsOneWay = true, Name = "GetOutlookContactNameRequest")]
        void GetOutlookContactName(string callerNumber);

        [OperationContract(IsOneWay = true, Name = "GetOutlookContactNameListRequest")]
        void GetOutlookContactNameList(List<string> callerNumberLists);

        [OperationContract(IsOneWay = true)]
        void ContactGroupUpdatedEvent(ContactGroup updatedContactGroup);

        [OperationContract(IsOneWay = true)]
        void ContactGroupDeletedEvent(ContactGroup deletedContactGroup);

        [OperationContract(IsOneWay = true)]
        void ContactGroupAddedEvent(ContactGroup addedContactGroup);

        [OperationContract(IsOneWay = true)]
        void ContactListGroupUpdatedEvent(ContactListGroup updatedContactListGroup);

        [OperationContract(IsOneWay = true)]
        void ContactListGroupDeletedEvent(ContactListGroup deletedContactListGroup);

        [OperationContract(IsOneWay = true)]
        void ContactListGroupAddedEvent(ContactListGroup addedContactListGroup);

        [OperationContract(IsOneWay = true)]
        void ContactUpdatedEvent(List<Contact> updatedContact);

        [OperationContract(IsOneWay = true)]
        void ContactDeletedEvent(List<Contact> deletedContact);

        [OperationContract(IsOneWay = true)]
        void ContactAddedEvent(List<Contact> addedContact);

        [OperationContract(IsOneWay = true)]
        void ContactPresenceDataListUpdatedEvent(List<ContactPresenceData> contactPresenceDataList);

        [OperationContract(IsOneWay = true)]
        void SearchResult(int searchID, List<Contact> contactList);

        /// <summary>
        /// Has no parameters, so the receiver learns only that sign-in happened.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void CallControlSignedInEvent();

        [OperationContract(IsOneWay = true)]
        void PresenceStatusListUpdatedEvent(List<PresenceStatus> presenceStatusList);

        [OperationContract(IsOneWay = true)]
        void PresenceStatusUpdatedEvent(PresenceStatus presenceStatus);

        [OperationContract(IsOneWay = true)]
        void LanguageUpdatedEvent(string languageType);
    }

    /// <summary>
    /// The loopback NetTcp endpoint that both sides use beside the named pipe (which Mono cannot
    /// serve). Its port is the setting "CAOIServiceTcpPort" in the program's .config appSettings,
    /// 8765 when unset.
    /// </summary>
    public static class CAOIServiceAddress
    {
        /// <summary>
        /// Read once, when the class is first used. A non-numeric setting makes int.Parse throw,
        /// which surfaces as a TypeInitializationException on every use of the class. As a public
        /// field, a value assigned later changes the address that Tcp returns.
        /// </summary>
        public static int TcpPort = int.Parse(ConfigurationManager.AppSettings["CAOIServiceTcpPort"] ?? "8765");

        public static string Tcp
        {
            get { return "net.tcp://127.0.0.1:" + TcpPort + "/CAOIServiceConnection"; }
        }

        public static NetTcpBinding CreateTcpBinding()
        {
            // No transport or message security. Both ends build their binding here, so their
            // security modes agree, which the channel needs in order to open.
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
            // The three limits are raised to Int32.MaxValue so that large contact or presence
            // lists stay within the quotas instead of faulting the channel.
            binding.MaxBufferPoolSize = Int32.MaxValue;
            binding.MaxBufferSize = Int32.MaxValue;
            binding.MaxReceivedMessageSize = Int32.MaxValue;
            // A new binding on every call, so one caller's changes do not affect another's.
            return binding;
        }
    }
}
