/*
 * Results and events of the CA-server requests, held as plain classes that nearly all derive from
 * CDataStrucMain.CommonReturn. List and nested-object fields are created up front, so they can be
 * filled or read without null checks; DialMod.dialModTable is the one list that is not. The only
 * logic is the common-contact table. InitDataTable builds a DataTable with phoneOffice as its
 * primary key, and AddRecord then writes each ServerCommContact into it, updating the row that
 * already has that office phone or adding a new one. Many values come with a separate bool named
 * with a bl prefix, and no code here links the two.
 */
namespace ClientEngine.DataStructure
{
    using System.Collections.Generic;
    using System.Data;
    using KXCstaAPI;

    /// <summary>
    /// Results and events of the CA-server requests (profiles, functions, schedules, missed
    /// calls, contacts, LDAP, other servers), copied field for field from the library's data.
    /// </summary>
    public class CDataStrucServerInfor
    {
        /// <summary>
        /// The ascId of the own server and the first network server; the other network servers
        /// follow in order. The own server is 1, as the CA-server list numbers it (first, from 1),
        /// and 0 is "no server" (001 stores own contacts with PBXAssocId 1, network ones above 1).
        /// </summary>
        public static class serverType
        {
            public const int ownServer = 1;
            public const int networkServer = 2;
        }

        /// <summary>
        /// Which part of a user profile GetCAServerUserProfile asks for.
        /// </summary>
        public enum extAreaType
        {
            /// <summary>
            /// CA_PROFILE_ALL is first and so is the value of an extAreaType that was never
            /// assigned.
            /// </summary>
            CA_PROFILE_ALL,
            EXTAREA_INMAIN,
            presence,
            UserProfileWithMsExchangeKeyword
        }

        /// <summary>
        /// Kind of contact a presence window or a missed call points at.
        /// </summary>
        public enum ContactType
        {
            /// <summary>
            /// Unkonwn is the default, so PresenceWindow.contactType and
            /// MemoAdditionalData.CallType read Unkonwn until they are set.
            /// </summary>
            Unkonwn,
            CA,
            Outlook,
            LdapInformation,
            Enum,
            DOORPHONE,
            EXTERNALSENSOR,
            VOICEMAIL
        }

        /// <summary>
        /// Link state of a CA server.
        /// </summary>
        public enum NetworkStatus
        {
            /// <summary>
            /// Unconnected is the default, so a new OtherCAServersInfo reports Status Unconnected
            /// until it is set.
            /// </summary>
            Unconnected,
            Connected,
            LOGGED_IN,
            DISCONNECTED,
            Offline
        }

        /// <summary>
        /// Kind of user data a CA-server data change concerns.
        /// </summary>
        public enum CAServerDataChanged_UserDataType
        {
            /// <summary>
            /// UserProfile is the default, so a new CAServerDataChangedEvent reports UserProfile
            /// until userDataType is assigned.
            /// </summary>
            UserProfile,
            CommonContact,
            ICallLog,
            MassageInfo,
            OtherSoftwareSettings
        }

        #region Common contacts
        /// <summary>
        /// The CA server's common contacts as a table keyed by phoneOffice.
        /// </summary>
        public class GetCAServerComContactList : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// Null until InitDataTable runs. AddRecord uses it directly, so calling AddRecord
            /// first throws a NullReferenceException.
            /// </summary>
            public DataTable dtTable;

            /// <summary>
            /// Columns are added with fixed names and types, and AddRecord writes to them by name,
            /// so renaming a column here needs the same change there.
            /// </summary>
            public void InitDataTable()
            {
                // A fresh table is built on every call, so calling InitDataTable again drops every
                // contact added so far.
                dtTable = new DataTable("CommonContact");
                dtTable.Columns.Add("contactID", typeof(int));
                dtTable.Columns.Add("contactName", typeof(string));
                dtTable.Columns.Add("phoneOffice", typeof(string));
                dtTable.Columns.Add("phoneHome", typeof(string));
                dtTable.Columns.Add("phoneMobile", typeof(string));
                dtTable.Columns.Add("phoneSecretary", typeof(string));
                dtTable.Columns.Add("emailAddress", typeof(string));
                dtTable.Columns.Add("emailToSMS", typeof(string));
                // An int column, although the contact supplies vmNo as text; AddRecord converts
                // it.
                dtTable.Columns.Add("vmNo", typeof(int));
                dtTable.Columns.Add("blvmNo", typeof(bool));
                dtTable.Columns.Add("nwkDepartmentNo", typeof(int));
                dtTable.Columns.Add("blnwkDepartmentNo", typeof(bool));
                dtTable.Columns.Add("firstName", typeof(string));
                dtTable.Columns.Add("lastName", typeof(string));
                dtTable.Columns.Add("url1st", typeof(string));
                dtTable.Columns.Add("url2nd", typeof(string));
                dtTable.Columns.Add("url3rd", typeof(string));
                dtTable.Columns.Add("imageFileName", typeof(string));
                dtTable.Columns.Add("ringFileName", typeof(string));
                dtTable.Columns.Add("blcontactName", typeof(bool));
                dtTable.Columns.Add("blfirstName", typeof(bool));
                dtTable.Columns.Add("bllastName", typeof(bool));
                dtTable.Columns.Add("blphoneHome", typeof(bool));
                dtTable.Columns.Add("blphoneMobile", typeof(bool));
                dtTable.Columns.Add("blphoneSecretary", typeof(bool));
                dtTable.Columns.Add("blemailAddress", typeof(bool));
                dtTable.Columns.Add("blurl1st", typeof(bool));
                dtTable.Columns.Add("blurl2nd", typeof(bool));
                dtTable.Columns.Add("blurl3rd", typeof(bool));
                dtTable.Columns.Add("blimageFileName", typeof(bool));
                dtTable.Columns.Add("blringFileName", typeof(bool));
                dtTable.Columns.Add("blPOfficeAvailable", typeof(bool));
                dtTable.Columns.Add("blPHomeAvailable", typeof(bool));
                dtTable.Columns.Add("blPMobileAvailable", typeof(bool));
                dtTable.Columns.Add("blPSecretaryAvailable", typeof(bool));
                dtTable.Columns.Add("blChatAvailable", typeof(bool));
                // Making phoneOffice the primary key makes that column unique and non-null and
                // lets Rows.Find look up a row by it. AddRecord relies on this for its
                // replace-or-add step.
                dtTable.PrimaryKey = new DataColumn[] { dtTable.Columns["phoneOffice"] };
            }

            /// <summary>
            /// Adds one contact; a second contact with the same office phone replaces the first.
            /// </summary>
            public void AddRecord(ServerCommContact contact)
            {
                // A null office phone is looked up, and stored, as the empty string, because a key
                // column cannot hold null. All contacts without an office phone therefore share
                // one row, and each overwrites the last. For example, contacts with phoneOffice
                // "201", "201" and null give two rows, and the "201" row holds the second
                // contact's data. A null contact throws here, on the first field access.
                DataRow row = dtTable.Rows.Find(contact.phoneOffice ?? string.Empty) ?? dtTable.NewRow();
                row["contactID"] = contact.contactID;
                row["contactName"] = contact.contactName;
                row["phoneOffice"] = contact.phoneOffice ?? string.Empty;
                row["phoneHome"] = contact.phoneHome;
                row["phoneMobile"] = contact.phoneMobile;
                row["phoneSecretary"] = contact.phoneSecretary;
                row["emailAddress"] = contact.emailAddress;
                row["emailToSMS"] = contact.emailToSMS;
                int vmNo;
                // A vmNo that is not a whole number, or is null, becomes 0: "123" gives 123, while
                // "12a" or null gives 0. A 0 in the table therefore cannot tell a missing number
                // from a real 0.
                row["vmNo"] = int.TryParse(contact.vmNo, out vmNo) ? vmNo : 0;
                row["blvmNo"] = contact.blvmNo;
                row["nwkDepartmentNo"] = contact.nwkDepartmentNo;
                row["blnwkDepartmentNo"] = contact.blnwkDepartmentNo;
                row["firstName"] = contact.firstName;
                row["lastName"] = contact.lastName;
                row["url1st"] = contact.url1st;
                row["url2nd"] = contact.url2nd;
                row["url3rd"] = contact.url3rd;
                row["imageFileName"] = contact.imageFileName;
                row["ringFileName"] = contact.ringFileName;
                row["blcontactName"] = contact.blcontactName;
                row["blfirstName"] = contact.blfirstName;
                row["bllastName"] = contact.bllastName;
                row["blphoneHome"] = contact.blphoneHome;
                row["blphoneMobile"] = contact.blphoneMobile;
                row["blphoneSecretary"] = contact.blphoneSecretary;
                row["blemailAddress"] = contact.blemailAddress;
                row["blurl1st"] = contact.blurl1st;
                row["blurl2nd"] = contact.blurl2nd;
                row["blurl3rd"] = contact.blurl3rd;
                row["blimageFileName"] = contact.blimageFileName;
                row["blringFileName"] = contact.blringFileName;
                row["blPOfficeAvailable"] = contact.blPOfficeAvailable;
                row["blPHomeAvailable"] = contact.blPHomeAvailable;
                row["blPMobileAvailable"] = contact.blPMobileAvailable;
                row["blPSecretaryAvailable"] = contact.blPSecretaryAvailable;
                row["blChatAvailable"] = contact.blChatAvailable;
                // A row from NewRow is Detached and is added only here, after every column
                // including the key is set, so the key check sees the real phoneOffice. A row
                // found by Rows.Find is already in the table and has been updated in place.
                if (row.RowState == DataRowState.Detached)
                    dtTable.Rows.Add(row);
            }
        }

        public class SetCAServerComContactList : CDataStrucMain.CommonReturn
        {
        }
        #endregion

        #region Functions
        public class CAFunction
        {
            /// <summary>
            /// Most settings pair a value with a bl-prefixed bool of the same name, such as
            /// absentMessage with blabsentMessage. The two are separate fields, and nothing here
            /// sets one from the other. The bl...Available flags and blChatAvailable have no
            /// unprefixed partner; the same names appear as columns of the common-contact table.
            /// </summary>
            public string absentMessage;
            public int absentMsgType;
            public bool blabsentMessage;
            public bool blchangeForward;
            public bool blChatAvailable;
            public bool blfeatureNumber;
            public bool blfeatureNumberSet;
            public bool blforBothCalls;
            public bool blforwardDnExt;
            public bool blforwardDnInt;
            public bool blforwardingTypeExt;
            public bool blforwardingTypeInt;
            public bool blPHomeAvailable;
            public bool blPMobileAvailable;
            public bool blPOfficeAvailable;
            public bool blPSecretaryAvailable;
            public bool changeForward;
            /// <summary>
            /// featureNumber is a string flagged by blfeatureNumber, while featureNumberSet is
            /// itself a value with its own flag, blfeatureNumberSet.
            /// </summary>
            public string featureNumber;
            public bool featureNumberSet;
            public bool forBothCalls;
            public string forwardDnExt;
            public string forwardDnInt;
            /// <summary>
            /// Forwarding types are plain ints, one for the Ext variant and one for the Int
            /// variant, each beside its own forwardDn string and flag.
            /// </summary>
            public int forwardingTypeExt;
            public int forwardingTypeInt;
            public string functionName;
            public int locationNo;
            public bool blUMMode;
            public int umPresenceNo;
        }

        public class GetCAServerFunctionList : CDataStrucMain.CommonReturn
        {
            public List<CAFunction> serverFunctionList = new List<CAFunction>();
        }

        public class SetCAServerFunctionList : CDataStrucMain.CommonReturn
        {
        }

        public class ServerFunctionName
        {
            public string functionName;
            public int Location;
        }

        public class GetCAServerFunctionName : CDataStrucMain.CommonReturn
        {
            public List<ServerFunctionName> functionNameList = new List<ServerFunctionName>();
        }

        public class SetCAServerFunctionName : CDataStrucMain.CommonReturn
        {
        }
        #endregion

        #region Schedules
        public class ServerScheduleList
        {
            /// <summary>
            /// blendTime is the flag beside endTime. Both time objects are created with the entry,
            /// so their fields can be written directly.
            /// </summary>
            public bool blendTime;
            public CDataStrucMain.CATimeInfo endTime = new CDataStrucMain.CATimeInfo();
            public string functionName;
            public int scheduleNo;
            public CDataStrucMain.CATimeInfo startTime = new CDataStrucMain.CATimeInfo();
        }

        public class GetCAServerScheduleList : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// blendFunction goes with endFunctionName for the whole list, separate from the end
            /// times of the entries in ScheduleList.
            /// </summary>
            public bool blendFunction;
            public string endFunctionName;
            public List<ServerScheduleList> ScheduleList = new List<ServerScheduleList>();
        }

        public class SetCAServerScheduleList : CDataStrucMain.CommonReturn
        {
        }

        public class ScheduleKeyword
        {
            /// <summary>
            /// length is stored beside Keyword and is not computed from it here, so whoever fills
            /// the object keeps the two consistent.
            /// </summary>
            public int length;
            public string Keyword;
        }

        /// <summary>
        /// The set side wraps the keyword in a ScheduleKeyword that carries its length, while
        /// GetExchangeScheduleKeyword returns the keyword as a bare string.
        /// </summary>
        public class SetExchangeScheduleKeyword
        {
            public int priority;
            public bool blscheduleKeyword;
            public ScheduleKeyword scheduleKeyword = new ScheduleKeyword();
            public bool bllocationNo;
            public int locationNo;
        }

        public class SetExchangeScheduleKeywordResult : CDataStrucMain.CommonReturn
        {
        }

        public class GetExchangeScheduleKeyword
        {
            public int priority;
            public bool blscheduleKeyword;
            public string scheduleKeyword;
            public bool bllocationNo;
            public int locationNo;
        }

        public class GetExchangeScheduleKeywordList : CDataStrucMain.CommonReturn
        {
            public List<GetExchangeScheduleKeyword> getExchangeScheduleKeywordList = new List<GetExchangeScheduleKeyword>();
        }
        #endregion

        #region User profile
        public class PresenceWindow
        {
            /// <summary>
            /// blextension is the flag beside extensionNo; duration has no flag.
            /// </summary>
            public bool blextension;
            public int duration;
            public string extensionNo;
            public ContactType contactType;
        }

        public class ExtensionArea
        {
            /// <summary>
            /// length, type and version are plain ints. presenceWindow is created with the area, so
            /// a profile's extensionArea.presenceWindow is never null unless it is replaced.
            /// </summary>
            public int length;
            public int type;
            public int version;
            public PresenceWindow presenceWindow = new PresenceWindow();
        }

        public class GetCAServerUserProfile : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// Most fields come as a value plus a bl-prefixed bool of the same name. password and
            /// phoneOffice have no flag, while blchangeSpeedial and the two
            /// ...EnableExchangeScheduleIntegration flags have no value beside them.
            /// </summary>
            public string address;
            public bool bladdress;
            public bool blcaMode;
            public bool blcaStatus;
            public bool blchangeProfile;
            public bool blchangeSpeedial;
            public bool blcompanyName;
            public bool blcontactName;
            public bool bldepartment;
            public bool blemailAddress;
            public bool blfax;
            public bool blfirstName;
            public bool bllastName;
            public bool blmemo;
            public bool blnwkDepartmentNo;
            public bool blphoneHome;
            public bool blphoneMobile;
            public bool blphoneSecretary;
            public bool blpostalCode;
            public bool blsection;
            public bool blurl1st;
            public bool blurl2nd;
            public bool blurl3rd;
            public bool bluserAdministrator;
            public bool blvmNo;
            public int caMode;
            public int caStatus;
            public bool changeProfile;
            public string companyName;
            public string contactName;
            public string department;
            public string emailAddress;
            public string fax;
            public string firstName;
            public string lastName;
            public string memo;
            public int nwkDepartmentNo;
            public string password;
            public string phoneHome;
            public string phoneMobile;
            public string phoneOffice;
            public string phoneSecretary;
            public string postalCode;
            public string section;
            public string url1st;
            public string url2nd;
            public string url3rd;
            public bool userAdministrator;
            /// <summary>
            /// An int here, while ServerCommContact supplies vmNo as text that AddRecord parses.
            /// </summary>
            public int vmNo;
            public bool blimageFileUseFlag;
            public bool imageFileUseFlag;
            public bool blimageFileName;
            public string imageFileName;
            public bool blringFileUseFlag;
            public bool ringFileUseFlag;
            public bool blringFileName;
            public string ringFileName;
            public bool blextensionArea;
            /// <summary>
            /// Created with the profile, so extensionArea and its presenceWindow can be read or
            /// filled at once; blextensionArea is the separate flag for it.
            /// </summary>
            public ExtensionArea extensionArea = new ExtensionArea();
            public bool blEmailToSMS;
            public string EmailToSMS;
            public bool blServerEnableExchangeScheduleIntegration;
            public bool blUserEnableExchangeScheduleIntegration;
            public bool blExchangeUserAccount;
            public string strExchangeUserAccount;
        }

        public class SetCAServerUserProfile : CDataStrucMain.CommonReturn
        {
        }

        public class SetCAServerWebLogonSecurity : CDataStrucMain.CommonReturn
        {
        }

        public class CAServerVerifyLogin : CDataStrucMain.CommonReturn
        {
        }

        public class CAServerCOSManagerSetting : CDataStrucMain.CommonReturn
        {
            public bool cosEnabled;
            public int cosSettingID;
        }

        public class GetCAServerDataRevision : CDataStrucMain.CommonReturn
        {
        }

        public class GetCAServerSystemAlarm : CDataStrucMain.CommonReturn
        {
        }
        #endregion

        #region Voice mail, dial modification, departments, other servers, LDAP
        public class ServerVMInfo
        {
            public string ipAddress;
            public string vmNumber;
            public string vmName;
        }

        public class GetCAServerVMInfo : CDataStrucMain.CommonReturn
        {
            public List<ServerVMInfo> listServerVMInfo = new List<ServerVMInfo>();
        }

        public class DialModTable
        {
            public string addedNumber;
            public bool bladdedNumber;
            public bool blnumberToRemove;
            public int locationNo;
            public string numberToRemove;
        }

        public class DialMod
        {
            public bool blotherAddedNumber;
            /// <summary>
            /// Unlike the other lists in this file, dialModTable is not created with the object. It
            /// stays null until assigned, so iterating it on a fresh DialMod throws a
            /// NullReferenceException.
            /// </summary>
            public List<DialModTable> dialModTable;
            public int minimumDigits;
            public string otherAddedNumber;
            public bool remove0;
        }

        public class GetCAServerDialModification : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// dialMod is created with the result, but the dialModTable inside it is not.
            /// </summary>
            public DialMod dialMod = new DialMod();
        }

        public class ServerDepartment
        {
            public string departmentName;
            public int iLocation;
        }

        public class GetCAServerNetworkDepartment : CDataStrucMain.CommonReturn
        {
            public List<ServerDepartment> serverDepartmentList = new List<ServerDepartment>();
        }

        /// <summary>
        /// A CA server of the network; AscId numbers the servers from 1 in the order the own
        /// server lists them. ServerID to strContactListGroup are kept by the client.
        /// </summary>
        public class OtherCAServersInfo
        {
            /// <summary>
            /// bCAServerFeatureNo is the flag for CAServerFeatureNo, using a b prefix where the
            /// other classes use bl.
            /// </summary>
            public bool bCAServerFeatureNo;
            public string CAServerFeatureNo;
            public string CAServerIPAddress;
            public string CAServerLoginPassword;
            public string CAServerName;
            public int CAServerPortNo;
            public int AscId;
            public string ServerID;
            public NetworkStatus Status;
            public bool bIsChkboxChecked;
            public bool bIsEnhancedFeatureAvailable;
            public bool bIsShow;
            /// <summary>
            /// Starts as an empty string, not null, unlike the other string fields of this class,
            /// so it can be compared or concatenated on a new object.
            /// </summary>
            public string strContactListGroup = string.Empty;
        }

        public class GetCAServerOtherCAServersInfo : CDataStrucMain.CommonReturn
        {
            public List<OtherCAServersInfo> listOtherCAServers = new List<OtherCAServersInfo>();
        }

        public class LdapInfo
        {
            /// <summary>
            /// Each of the three additional fields has its own bl flag; ldapAddress, userName,
            /// password and locationNo have none.
            /// </summary>
            public string addField1;
            public string addField2;
            public string addField3;
            public bool bladdField1;
            public bool bladdField2;
            public bool bladdField3;
            public string ldapAddress;
            public int locationNo;
            public string password;
            public string userName;
        }

        public class LdapInfoListResult : CDataStrucMain.CommonReturn
        {
            public List<LdapInfo> ldapInfoList = new List<LdapInfo>();
        }

        public class SetCAServerLdapInfoList : CDataStrucMain.CommonReturn
        {
        }

        public class GetCAServerIDResult : CDataStrucMain.CommonReturn
        {
            public string uniqueCAServerID;
        }

        public class GetCAServerVersion : CDataStrucMain.CommonReturn
        {
            public string CAServerVersion;
        }

        public class GetCAServerLicenseInfo : CDataStrucMain.CommonReturn
        {
            public bool enhancedFeatureAvailable;
        }
        #endregion

        #region Missed calls
        public class MemoAdditionalData
        {
            /// <summary>
            /// blnetworkCallFlag stands on its own with no value beside it, while
            /// bltrunkGroupMember pairs with trunkGroupMember.
            /// </summary>
            public bool blnetworkCallFlag;
            public bool bltrunkGroupMember;
            public ContactType CallType;
            public int trunkGroupMember;
            public int callerDeviceNumber;
        }

        public class Memo
        {
            public int version;
            /// <summary>
            /// additionalData is created with the memo, so a missed call's memo.additionalData
            /// exists from the start.
            /// </summary>
            public MemoAdditionalData additionalData = new MemoAdditionalData();
        }

        public class ServerMissedCall
        {
            /// <summary>
            /// Six bl flags pair with callerName, callerNumber, callFor, connectionDuration, memo
            /// and ringingTime; callCondition, kind and the two connection times have none.
            /// </summary>
            public bool blcallerName;
            public bool blcallerNumber;
            public bool blcallFor;
            public bool blconnectionDuration;
            public bool blmemo;
            public bool blringingTime;
            public int callCondition;
            public string callerName;
            public string callerNumber;
            public string callFor;
            public int connectionDuration;
            /// <summary>
            /// Both connection times and the memo are created with the entry, so their fields can
            /// be written straight away.
            /// </summary>
            public CDataStrucMain.CATimeInfo connectionEnd = new CDataStrucMain.CATimeInfo();
            public CDataStrucMain.CATimeInfo connectionStart = new CDataStrucMain.CATimeInfo();
            public int kind;
            public Memo memo = new Memo();
            public int ringingTime;
        }

        public class GetCAServerMissedCall : CDataStrucMain.CommonReturn
        {
            public List<ServerMissedCall> listMissedCall = new List<ServerMissedCall>();
        }
        #endregion

        #region System data of an extension
        public class GetSystemDataInfoWakeUp : CDataStrucMain.CommonReturn
        {
            public string extNumber;
            /// <summary>
            /// bltime has no field named time beside it; the wake-up time is held as separate hour
            /// and minute ints, with schedule as a further int.
            /// </summary>
            public bool bltime;
            public int hour;
            public int minute;
            public int schedule;
        }

        public class SetSystemDataInfoWakeUp : CDataStrucMain.CommonReturn
        {
        }

        public class GetSystemDataInfoCallLockLog : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// The call-lock and remote-lock results have the same two fields, an extension number
            /// and a lock flag, but are separate types.
            /// </summary>
            public string extNumber;
            public bool bLock;
        }

        public class GetSystemDataInfoRemoteLock : CDataStrucMain.CommonReturn
        {
            public string extNumber;
            public bool bLock;
        }

        public class SetSystemDataInfoRemoteLock : CDataStrucMain.CommonReturn
        {
        }

        public class SetSystemDataPasswordClear : CDataStrucMain.CommonReturn
        {
        }
        #endregion

        #region Events
        public class CAServerDataChangedEvent
        {
            /// <summary>
            /// dataType is a raw int, while userDataType uses the CAServerDataChanged_UserDataType
            /// enum; the two are filled separately.
            /// </summary>
            public int dataType;
            public string diallingNumber;
            public string functionName;
            public CAServerDataChanged_UserDataType userDataType;
            /// <summary>
            /// Created with the event, so userProfile and its nested extensionArea and
            /// presenceWindow exist whatever userDataType says.
            /// </summary>
            public GetCAServerUserProfile userProfile = new GetCAServerUserProfile();
        }

        public class CAServerContactAvailabilityEvent
        {
            /// <summary>
            /// The five flags match the availability columns of the common-contact table. That
            /// table is keyed by phoneOffice, while this event names the contact by diallingNumber.
            /// </summary>
            public bool blChatAvailable;
            public bool blPHomeAvailable;
            public bool blPMobileAvailable;
            public bool blPOfficeAvailable;
            public bool blPSecretaryAvailable;
            public string diallingNumber;
            /// <summary>
            /// ascId follows the server numbering described on serverType.
            /// </summary>
            public int ascId;
        }

        public class CallBackNotificationEvent
        {
            /// <summary>
            /// The device is given both as the int deviceNumber and as the string dialingNumber,
            /// with deviceIDType as a separate int.
            /// </summary>
            public int deviceIDType;
            public int deviceNumber;
            public string dialingNumber;
            public int ID;
            public bool prompted;
        }
        #endregion
    }
}
