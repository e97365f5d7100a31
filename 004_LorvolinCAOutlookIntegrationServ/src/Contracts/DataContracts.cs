using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lorvolin.CA.OutlookIntegrationDataContracts
{
    /// <summary>
    /// Kind of number the add-in asks the assistant to dial.
    /// </summary>
    public enum PhoneType
    {
        Extension,
        External
    }

    public enum ChatType
    {
        Single,
        Group
    }

    /// <summary>
    /// Entries of a contact's context menu whose text and state the assistant decides.
    /// </summary>
    public enum ContextMenuPropertyType
    {
        Call,
        Chat
    }

    public enum CallControlDisplayType
    {
        Default
    }

    public enum FunctionType
    {
        None
    }

    public enum StateType
    {
        None
    }

    /// <summary>
    /// Source of a changed contact. MyListInfo is the same list as MYLIST.
    /// </summary>
    public enum ContactType
    {
        Extension,
        MYLIST,
        MyListInfo = MYLIST,
        MyContacts,
        LocalAddressBook
    }

    public enum CallControlButtonType
    {
        HangUp,
        HoldCall,
        ParkAuto,
        TwoWayRecordStart,
        TwoWayRecordStop,
        Retrieve,
        TransferCall,
        TransferVM,
        WMemo
    }

    public enum PhoneStatus
    {
        Idle,
        Busy
    }

    public enum PCStatus
    {
        Offline,
        Online
    }

    /// <summary>
    /// Text and state of one menu entry or call-control button.
    /// </summary>
    [DataContract]
    public class ItemProperty
    {
        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public bool Visible { get; set; }
    }

    [DataContract]
    public class Contact
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string PhoneOffice { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public int AsscId { get; set; }

        [DataMember]
        public ContactType ContactType { get; set; }
    }

    [DataContract]
    public class ContactGroup
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public List<Contact> Contacts { get; set; }
    }

    [DataContract]
    public class ContactListGroup
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }

    /// <summary>
    /// One contact's presence, as the add-in's presence panel shows it.
    /// </summary>
    [DataContract]
    public class ContactPresenceData
    {
        [DataMember]
        public int AsscId { get; set; }

        [DataMember]
        public string PhoneOffice { get; set; }

        [DataMember]
        public string PresenceText { get; set; }

        [DataMember]
        public PhoneStatus PhoneStatus { get; set; }

        [DataMember]
        public PCStatus PCStatus { get; set; }
    }

    /// <summary>
    /// One presence status: its id in the assistant, its text and its icon (image file bytes).
    /// </summary>
    [DataContract]
    public class PresenceStatus
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public byte[] Image { get; set; }
    }

    /// <summary>
    /// Voice-mail playback setting: on the phone, or else on the PC.
    /// </summary>
    [DataContract]
    public class UmaSetting
    {
        [DataMember]
        public bool PlaybackWithPhone { get; set; }
    }

    [DataContract]
    public class VoiceMessage
    {
    }

    /// <summary>
    /// A call's state and its call-control buttons, sent to the add-in on every change.
    /// </summary>
    [DataContract]
    public class CallControlInfo
    {
        [DataMember]
        public string CallId { get; set; }

        [DataMember]
        public string PrimaryCallId { get; set; }

        [DataMember]
        public string SecondaryCallId { get; set; }

        [DataMember]
        public string CallStatus { get; set; }

        [DataMember]
        public string CallerNumber { get; set; }

        [DataMember]
        public Dictionary<CallControlButtonType, ItemProperty> CallControlButton { get; set; }
    }

    public delegate void StartChatEventHandler(int asscId, ChatType chatType, string callerNumber);
    public delegate void GetOutlookContactNameResponseEventHandler(string callerNumber, string callerName);
    public delegate void GetOutlookContactNameListResponseEventHandler(Dictionary<string, string> contactDictionary);
    public delegate void GetContactsDataEventHandler();
    public delegate void GetContactMenuPropertyEventHandler(Contact contact);
    public delegate void SetPresenceStatusEventHandler(PresenceStatus presenceStatus);
    public delegate void GetPresenceStatusListEventHandler();
    public delegate void GetPresenceStatusEventHandler(string extensionNumber);
    public delegate void GetLanguageTypeEventHandler();
    public delegate void GetCallControlDisplaySettingEventHandler();
    public delegate void GetUmaSettingEventHandler();
    public delegate void GetPresencePanelWidthEventHandler();
    public delegate void GetWebMCUrlEventHandler();
    public delegate void GeneralLoginEventHandler();
}
