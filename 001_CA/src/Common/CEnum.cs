/*
 * Groups, under one partial class, the enumerations and string-constant holders used for database
 * and table numbers, table and column names, user modes, call and contact states, and menu
 * operation codes. The only logic here is LangComboBox.ToString. Each value matters through its
 * number. A member without an explicit value is one more than the member before it, so reordering
 * members or inserting one into an implicit run shifts every later number. All table and column
 * names are const except DBTBL_NAME.TBL_CONTACT, which is a static field read at run time.
 */
using System;

namespace CA.Main
{
    /// <summary>
    /// The enumerations shared by every screen of the Communication Assistant. Values that are
    /// stored in the databases or used as indexes keep the numbers their users rely on.
    /// </summary>
    public partial class CEnum
    {
        /// <summary>
        /// The two local databases.
        /// </summary>
        public enum DB_INTEGER
        {
            DB_APPINFO = 0,
            DB_USER = 1
        }

        /// <summary>
        /// Table numbers. The user-database tables carry their index in CCmdManager.SetupDBUser's
        /// table list (0..34); the application-database tables follow.
        /// </summary>
        public enum DBTBL_INTEGER
        {
            /// <summary>
            /// User-table numbers are explicit and contiguous, 0 through 34, so each one keeps its
            /// number even if members are reordered in the source.
            /// </summary>
            db_functionlist = 0,
            db_option = 1,
            db_loginInfo = 2,
            db_history = 3,
            db_speeddial = 4,
            db_dialhistory = 5,
            db_contactlist = 6,
            db_keymapping = 7,
            db_dialmodification = 8,
            db_gridviewsetting = 9,
            db_direct = 10,
            db_icdsp = 11,
            db_fwdinhistory = 12,
            db_fwdexhistory = 13,
            db_LDAP_Server_List = 14,
            db_LDAP_Name_List = 15,
            db_Contact_Group_List = 16,
            db_message = 17,
            db_functionKey = 18,
            db_absentMessageIcon = 19,
            db_absentMsgIconLink = 20,
            db_DefTransFunctList = 21,
            db_accountCodeHistory = 22,
            db_centralizedVM = 23,
            db_keymapping_v2 = 24,
            db_keymapping_v2Info = 25,
            db_conferencegroup = 26,
            db_conferencegroupmember = 27,
            db_usersettings = 28,
            db_myList = 29,
            db_myListTab = 30,
            db_NetworkServer = 31,
            db_myListContactGroup = 32,
            db_FollowMe = 33,
            db_MyUsingPhone = 34,

            // application database
            db_appInfo = 100,
            /// <summary>
            /// From here on no member has an explicit value, so each is one more than the one
            /// before it. db_trunkgroupmember is 101 after db_appInfo at 100, db_SpeedDial_Tenant1
            /// is 114, db_SpeedDial_Tenant8 is 121 and db_extensionHistory is 122. Inserting or
            /// removing a member in this run renumbers every member after it.
            /// </summary>
            db_trunkgroupmember,
            db_extgrouplist,
            db_extgroupmember,
            db_icdgrouplist,
            db_icdgroupmember,
            db_vmgrouplist,
            db_vmgroupmember,
            db_broadcastgrouplist,
            db_broadcastgroupmember,
            db_trunkgrouplist,
            db_featurelist,
            db_externalSensor,
            db_PagingGroup,
            db_SpeedDial_Tenant1,
            db_SpeedDial_Tenant2,
            db_SpeedDial_Tenant3,
            db_SpeedDial_Tenant4,
            db_SpeedDial_Tenant5,
            db_SpeedDial_Tenant6,
            db_SpeedDial_Tenant7,
            db_SpeedDial_Tenant8,
            db_extensionHistory,

            // in-memory server tables
            db_CommonContact = 200,
            /// <summary>
            /// db_CommonContact is pinned at 200 and the run continues as 201, 202 and 203 for
            /// db_ServerGroupList, db_ServerInfo and db_ServerVMList. The application range can
            /// grow only until it would reach 200.
            /// </summary>
            db_ServerGroupList,
            db_ServerInfo,
            db_ServerVMList
        }

        /// <summary>
        /// Formats of the PBX lists cached in the application database (index of
        /// CDB_SETTING.strAPISQLSelect).
        /// </summary>
        public enum DBTBL_FORMAT
        {
            /// <summary>
            /// Numbering starts at 1, not 0, and runs implicitly up to FeatureList at 12. From
            /// TrunkGroupMember (1) to BroadCastGroupMemebr (9), adding 100 gives the matching
            /// DBTBL_INTEGER member, as VMGroupList 6 and db_vmgrouplist 106. The match stops
            /// there: SpeedDial is 10 while db_trunkgrouplist is 110, and FeatureList is 12 while
            /// db_featurelist is 111.
            /// </summary>
            TrunkGroupMember = 1,
            ExtensionGroupList,
            ExtensionGroupMember,
            IncomingGroupList,
            IncomingGroupMember,
            VMGroupList,
            VMGroupMember,
            BroadCastGroupList,
            BroadCastGroupMemebr,
            SpeedDial,
            TrunkGroupList,
            FeatureList
        }

        /// <summary>
        /// Table names. The contact table depends on the mode (CCmdManager.GetSystemMode sets
        /// cadb_contactbasic or cadb_contactNbasic).
        /// </summary>
        public static class DBTBL_NAME
        {
            public const string TBL_CONTACT_BASIC = "cadb_contactbasic";
            public const string TBL_CONTACT_NONBASIC = "cadb_contactNbasic";
            /// <summary>
            /// Unlike the two constants above, this is a mutable static field that starts as the
            /// non-basic table name. Code that reads it before any reassignment gets
            /// cadb_contactNbasic, and because it is not const, every reader sees the current value
            /// rather than a value fixed when that reader was compiled.
            /// </summary>
            public static string TBL_CONTACT = TBL_CONTACT_NONBASIC;
        }

        /// <summary>
        /// Column names of cadb_history.
        /// </summary>
        public static class DB_HISTORY
        {
            /// <summary>
            /// Each constant's string equals its identifier. Renaming an identifier without
            /// changing its string leaves the column name unchanged.
            /// </summary>
            public const string Type = "Type";
            public const string Start_Time = "Start_Time";
            public const string End_Time = "End_Time";
            public const string Phone_No = "Phone_No";
            public const string Name = "Name";
            public const string Duration = "Duration";
            public const string Ring = "Ring";
            public const string Call_Con = "Call_Con";
            public const string Call_for = "Call_for";
            public const string Memo = "Memo";
            public const string NetworkCall = "NetworkCall";
            public const string Contact_Type = "Contact_Type";
            public const string Trunk_Group = "Trunk_Group";
        }

        /// <summary>
        /// Column names of the conference (CF_) and broadcast (BC_) call tables.
        /// </summary>
        public static class DTBL_CALLCOL
        {
            /// <summary>
            /// The CF_ and BC_ prefixes keep the conference and broadcast names distinct from each
            /// other. As in the other name holders, each string equals its identifier.
            /// </summary>
            public const string CF_CONFID = "CF_CONFID";
            public const string CF_CONFCOUNT = "CF_CONFCOUNT";
            public const string CF_CONFDEVICE = "CF_CONFDEVICE";
            public const string CF_CONFORIGINCALLNO = "CF_CONFORIGINCALLNO";
            public const string CF_INITIATOR = "CF_INITIATOR";
            public const string CF_PRIMARYID = "CF_PRIMARYID";
            public const string CF_SECONDARYID = "CF_SECONDARYID";
            public const string CF_PRICALLNO = "CF_PRICALLNO";
            public const string CF_SECALLNO = "CF_SECALLNO";
            public const string BC_CALLID = "BC_CALLID";
            public const string BC_CALLDEVICENO = "BC_CALLDEVICENO";
            public const string BC_CALLEDNO = "BC_CALLEDNO";
            public const string BC_CALLEDNAME = "BC_CALLEDNAME";
            public const string BC_CALLSTATUS = "BC_CALLSTATUS";
        }

        /// <summary>
        /// The user modes of the client (licence and role).
        /// </summary>
        public enum CAMode
        {
            /// <summary>
            /// Only none is explicit and the rest count up from it, so stand_alone is 17,
            /// CA_STANDALONE is 18 and Local is 19. Inserting a member anywhere in this list shifts
            /// all the members that follow it.
            /// </summary>
            none = 0,
            basic,
            pro,
            protrial,
            console,
            consoletrial,
            supervisor,
            agent,
            user,
            administrator,
            trial,
            normal,
            standard,
            corporate,
            sohoreseller,
            ldap,
            tcaclient,
            stand_alone,
            CA_STANDALONE,
            Local
        }

        public enum CA_MODE
        {
            /// <summary>
            /// StandAlone takes the value of CAMode.stand_alone, which is 17, and not
            /// CAMode.CA_STANDALONE, which is 18. Casting CA_MODE.StandAlone to CAMode therefore
            /// gives stand_alone, and StandAlone follows stand_alone if CAMode is reordered.
            /// </summary>
            StandAlone = CAMode.stand_alone
        }

        /// <summary>
        /// Pages of the options dialog.
        /// </summary>
        public enum CAOptions
        {
            /// <summary>
            /// Pages count from 0 at OP_DISPLAY to 12 at OP_ABOUT in declaration order, so the
            /// order of members sets each page's number.
            /// </summary>
            OP_DISPLAY = 0,
            OP_SOUNDS,
            OP_VOICEMAIL,
            OP_LOGON,
            OP_KEYMAPPING,
            OP_DIALMODIFICATION,
            OP_MACRO,
            OP_PBXALARM,
            OP_MYCONTACT,
            OP_MSEXCHANGE,
            OP_NETWORK,
            OP_OUTLOOKINTEGRATION,
            OP_ABOUT
        }

        /// <summary>
        /// An entry of the language combo box: the language id (file name) and its description.
        /// </summary>
        public class LangComboBox
        {
            /// <summary>
            /// ID holds the value kept for lookup and DESC the text for display. ToString returns
            /// DESC, which is the text a combo box shows for an object item when no display member
            /// is set.
            /// </summary>
            public string ID;
            public string DESC;

            public override string ToString()
            {
                return DESC;
            }
        }

        public enum AgentState { Ready, NotReady, WorkingAfterCall, Busy }

        public enum ButtonClickType { New, Edit, Delete, MoveUp, MoveDown }

        /// <summary>
        /// Column ordinals of the phone numbers in a contact row (ContactID first).
        /// </summary>
        public enum CAContact
        {
            /// <summary>
            /// The four ordinals are consecutive. Subtracting 8 gives the CAContactAvailability
            /// member of the same name: Phone_Home 10 minus 8 is 2, which is Home.
            /// </summary>
            Phone_Office = 8,
            Phone_Mobile = 9,
            Phone_Home = 10,
            Phone_Secretary = 11
        }

        /// <summary>
        /// Office to Secretary are 0 to 3 in the same order as the CAContact ordinals. Chat, at 4,
        /// has no CAContact counterpart.
        /// </summary>
        public enum CAContactAvailability { Office, Mobile, Home, Secretary, Chat }

        public enum CAContactLstDisp { OP_LIST_VIEW = 0, OP_ICON_VIEW = 1 }

        public enum CAContactOperation { New, Modify, Delete, Setup }

        public enum CAContactType { Personal = 0, Common, SpeedDial, MYList, Network, Department }

        public enum CAFeature { Doorphone = 0 }

        public enum CAFeatureType { EnahancedVX1 = 0 }

        /// <summary>
        /// Normal, Doorphone and Sensor are 0, 1 and 2, the same numbers as the members of the same
        /// name in ContactType.
        /// </summary>
        public enum CALLTYPE { Normal, Doorphone, Sensor }

        public enum CAMainUI { initial, normal, compact, LeftWindow }

        /// <summary>
        /// Contact menu operations; the numbers are those of CScreen.ExecuteOperation.
        /// </summary>
        public enum CAMenuItemOperation
        {
            /// <summary>
            /// Each value equals the ToolStripItem member for the same action, for example
            /// CL_LEAVEVM 10 and Vm 10, or CL_EMAILTOSMS 19 and Sms 19. The gaps at 3 to 9, 15, 17
            /// and 18 belong to ToolStripItem actions that have no entry here.
            /// </summary>
            CL_PHONEOFFICE = 0,
            CL_PHONEMOBILE = 1,
            CL_PHONEHOME = 2,
            CL_LEAVEVM = 10,
            CL_SENDEMAIL = 11,
            CL_ACCESSWEB = 12,
            CL_STARTCHAT = 13,
            CL_PHONESECRETARY = 14,
            CL_DOORPHONE = 16,
            CL_EMAILTOSMS = 19
        }

        public enum CAOperationButtonOperation { CL_COMMUNICATION_BTN, CL_CONTACTLISTOP, CL_DISABLEALL_RCM }

        public enum CAPhoneType { Phone = 0, DoorPhone = 1 }

        public enum CCTableType { Main, MYList, Network }

        public enum COMCONTACT_FUN { Null, Modify, Delete }

        /// <summary>
        /// OffHook and Hold sit inside this list, so numbers differ from Status for the same name.
        /// Ringing is 3 here and 2 in Status, Talking is 4 against 3, and DND is 9 against 7.
        /// Converting between the two by number changes the meaning.
        /// </summary>
        public enum CSTA_Status { NotValid, Idle, OffHook, Ringing, Talking, Hold, Busy, COBusy, Conferenced, DND }

        public enum Status { NotValid, Idle, Ringing, Talking, Busy, COBusy, Conferenced, DND }

        /// <summary>
        /// CallStatus agrees with Status from NotValid to Talking (0 to 3), but its Conferenced is
        /// 4 where Status has 6.
        /// </summary>
        public enum CallStatus { NotValid, Idle, Ringing, Talking, Conferenced }

        public enum CallButton
        {
            HoldCall,
            Retrieve,
            TransferCall,
            TransferToVM,
            MakeConference,
            AutoPark,
            ManualPark,
            SendDTMF,
            SendEFA,
            SplitCall,
            RecToVM,
            WriteMemo,
            CompactMode
        }

        /// <summary>
        /// CALLMODE_NONE is 0, so a default-initialized CallMode means no mode. The other modes
        /// follow as 1 to 5 in declaration order.
        /// </summary>
        public enum CallMode
        {
            CALLMODE_NONE = 0,
            CALLMODE_TRANSFER,
            CALLMODE_PRECONFERENCE,
            CALLMODE_INTIALCONFERENCE,
            CALLMODE_CONFERENCE,
            CALLMODE_TAKEOVER
        }

        public enum Call_Condition { NoAnswer, Transfer, Park, Pickup }

        public enum CallbackUIMode { EXT_Callback, EXT_Timeout, CO_Callback, CO_TimeOut }

        public enum CommonContactDisplayMode { None = 0, Bracket = 1 }

        /// <summary>
        /// NotComplete is 0, so the default value of a Complete field is NotComplete.
        /// </summary>
        public enum Complete { NotComplete = 0, Complete = 1 }

        public enum ContactGroup { Business, Private, Other }

        /// <summary>
        /// Business 0 and Private 1 match ContactGroup, but this enum has no counterpart for Other,
        /// which is 2 there.
        /// </summary>
        public enum Contact_Group { Business = 0, Private = 1 }

        public enum ContactListDifinationIndex { AllUsers = 0, SpeedDial = 1 }

        public enum ContactListOp { TOCSV, FRMCSV, TOXML, FRMXML }

        public enum ContactMenuStrip { RCM, RCMOnSpace, CommunicationMore }

        /// <summary>
        /// Contact_Type values of the contact table.
        /// </summary>
        public enum ContactType { Normal = 0, Doorphone = 1, Sensor = 2 }

        public enum DataTableType { ActiveCallData, IncomingCallData, ConferenceCallData, BroadCastData }

        public enum DocumentType { CSV, XML }

        public enum FileType { imageFile, ringFile }

        public enum FollowMeType { Office, Mobile, Home, Custom }

        public enum HoldType { Normal, Consultation }

        public enum ICDGroupLoginState { AllLogin, AllLogout, LogIn_Out }

        public enum ICDStatus { Ready, Not__Ready, Ringing, Talking, Wrap_Up }

        /// <summary>
        /// Hot-key modifier flags (the values of RegisterHotKey).
        /// </summary>
        [Flags]
        public enum KeyModifiers { None = 0, Alt = 1, Control = 2, Shift = 4, Windows = 8 }

        public enum NetworkLogoutType { None, Logout, Disconnect }

        public enum PresenceStatus { All, PhoneStatus, LoginLogout, AbsentMessage, ForwardDND }

        public enum RQ_CALL { HoldCall, ParkCall, PrepareTransfer, PrepareConference, TwoWayRec }

        public enum ToolBar_ButtonID { BTN_ALLCALLS = 0, BTN_MISSEDCALLS, BTN_INCOMINGRECEIVED, BTN_OUTGOINGUNANSWERED, BTN_OUTGOINGANSWERED }

        /// <summary>
        /// Contact menu items; the numbers are those of CScreen.ExecuteOperation.
        /// </summary>
        public enum ToolStripItem
        {
            /// <summary>
            /// Values run without a gap from 0 to 23. Because every value is explicit, reordering
            /// members keeps each action's number.
            /// </summary>
            Office = 0,
            Mobile = 1,
            Home = 2,
            PickCallUp = 3,
            ViewAndModify = 4,
            AddNewContact = 5,
            DeleteContact = 6,
            CopyContactFromPBXExt = 7,
            ImportFromCSV = 8,
            ExportToCSV = 9,
            Vm = 10,
            Email = 11,
            Web = 12,
            Chat = 13,
            Secretary = 14,
            ChatCallBack = 15,
            Doorphone = 16,
            OpenDoor = 17,
            DeleteMultipleContact = 18,
            Sms = 19,
            AddMemberToConference = 20,
            AddtoMyListMenuItem = 21,
            ExportToXML = 22,
            ImportFromXML = 23
        }

        /// <summary>
        /// Unknown is pinned at 0, so a default-initialized value reads as Unknown. The three hold
        /// kinds follow as 1, 2 and 3.
        /// </summary>
        public enum UTHoldType { Unknown = 0, NormalHoldByCA, TransferHoldByCA, ConferenceHoldByCA }

        public enum WindowType { Call, MemoReminder }
    }
}
