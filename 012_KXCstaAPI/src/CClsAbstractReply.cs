/*
 * Defines the reply types that carry Get results back, each deriving from CClsAbstractReply, and
 * the entry types that fill their lists. Most replies hold one List field that is created empty
 * with the object, so a reply with no entries added reads as Count 0 rather than null unless the
 * public field is reassigned. Several per-extension replies also serve as list entries in a
 * matching list reply, so one change to them affects both replies. Nested objects such as FwdDnd,
 * PhoneProperty, DialMod and timeInfo are also created with their reply. Enumeration values are
 * stored as typed CDataStrucMain enums in some classes and as plain int in others.
 */
using System.Collections.Generic;

namespace KXCstaAPI
{
    /// <summary>
    /// Base of the linked replies: the list data that answers a Get request, handed to
    /// LINKEDREPLYCALLBACK with its ReplyType. Every reply class is plain data (public fields and
    /// a parameterless constructor) so the adapter can build it from what the phone system sends.
    /// </summary>
    public abstract class CClsAbstractReply
    {
    }

    #region Groups and devices
    /// <summary>
    /// The features arrive as entries added to the list that the constructor creates, so readers
    /// never have to create the list themselves.
    /// </summary>
    public class GetFeatureListResult : CClsAbstractReply
    {
        public List<FeatureList> listFeatureList = new List<FeatureList>();
    }

    /// <summary>
    /// A fresh entry has featureDigits null, featureNo 0 and flg false, so an entry whose fields
    /// were never assigned looks like a real feature number 0.
    /// </summary>
    public class FeatureList
    {
        public string featureDigits;
        public int featureNo;
        public bool flg;
    }

    public class GetTrunkGroupListResult : CClsAbstractReply
    {
        public List<TrunkGroupList> listTrunkGroupList = new List<TrunkGroupList>();
    }

    /// <summary>
    /// trunkGroupNo has the same name and type as TrunkGroupMember.trunkGroupNo, which lets a
    /// caller join members to their group by comparing the two ints. tenantNo places the group
    /// under a tenant.
    /// </summary>
    public class TrunkGroupList
    {
        public int tenantNo;
        public string trunkGroupName;
        public int trunkGroupNo;
    }

    public class GetTrunkGroupMemberResult : CClsAbstractReply
    {
        public List<TrunkGroupMember> listTrunkGroupMember = new List<TrunkGroupMember>();
    }

    /// <summary>
    /// deviceNumber is an int here, while ExtensionGroupMember and PagingGroup hold deviceNumber as
    /// a string, so copying between these types needs a conversion.
    /// </summary>
    public class TrunkGroupMember
    {
        public int coNo;
        public int deviceNumber;
        public string memberName;
        public int trunkGroupNo;
    }

    public class GetExtensionGroupListResult : CClsAbstractReply
    {
        public List<ExtensionGroupList> listExtensionGroupList = new List<ExtensionGroupList>();
    }

    /// <summary>
    /// extGroupNo matches ExtensionGroupMember.extGroupNo in name and type and is the only field
    /// that links a group to its members.
    /// </summary>
    public class ExtensionGroupList
    {
        public string extGroupName;
        public int extGroupNo;
        public int tenantNo;
    }

    public class GetExtensionGroupMemberResult : CClsAbstractReply
    {
        /// <summary>
        /// The field is named listExtensionGroupMemberList, unlike the listXxxMember pattern of the
        /// other member replies, so code that reads it must use this exact name.
        /// </summary>
        public List<ExtensionGroupMember> listExtensionGroupMemberList = new List<ExtensionGroupMember>();
    }

    /// <summary>
    /// deviceNo is the phone system's device id of the extension, deviceNumber its dialling number.
    /// </summary>
    public class ExtensionGroupMember
    {
        public int deviceNo;
        public string deviceNumber;
        public int extGroupNo;
        public string memberName;
        public int numberOfBch;
        public int psNo;
    }

    public class GetIncomingGroupListResult : CClsAbstractReply
    {
        public List<IncomingGroupList> listIncomingGroupList = new List<IncomingGroupList>();
    }

    /// <summary>
    /// acdMode and groupType are plain ints with no enum type attached, so whatever values are
    /// assigned pass through unchecked. groupDeviceNumber is the int that IncomingGroupMember
    /// repeats.
    /// </summary>
    public class IncomingGroupList
    {
        public int acdMode;
        public string extNumber;
        public int groupDeviceNumber;
        public int groupType;
        public string incomingGroupName;
        public int incomingGroupNo;
    }

    public class GetIncomingGroupMemberResult : CClsAbstractReply
    {
        public List<IncomingGroupMember> listIncomingGroupMember = new List<IncomingGroupMember>();
    }

    /// <summary>
    /// The member refers to its group only through groupDeviceNumber; it carries no group number or
    /// name.
    /// </summary>
    public class IncomingGroupMember
    {
        public string extNumber;
        public int groupDeviceNumber;
    }

    public class GetVMGroupListResult : CClsAbstractReply
    {
        public List<VMGroupList> listVMGroupList = new List<VMGroupList>();
    }

    /// <summary>
    /// vmType is a plain int with no enum behind it here, and diallingNumber uses the double-l
    /// spelling.
    /// </summary>
    public class VMGroupList
    {
        public string diallingNumber;
        public string memberName;
        public int vmType;
    }

    public class GetVMGroupMemberResult : CClsAbstractReply
    {
        public List<VMGroupMember> listVMGroupMember = new List<VMGroupMember>();
    }

    /// <summary>
    /// This member has no numeric group id, unlike the trunk and extension members. Its only group
    /// field is the string grpDiallingNumber, and dialingNumber uses a single l while
    /// grpDiallingNumber uses two.
    /// </summary>
    public class VMGroupMember
    {
        public string dialingNumber;
        public string grpDiallingNumber;
    }

    public class GetUMGroupListResult : CClsAbstractReply
    {
        /// <summary>
        /// The field name uses a lowercase m (listUmGroupList), unlike the type name UMGroup.
        /// </summary>
        public List<UMGroup> listUmGroupList = new List<UMGroup>();
    }

    public class UMGroup
    {
        public string diallingNumber;
        public string memberName;
    }

    public class GetUMGroupMemberResult : CClsAbstractReply
    {
        public List<UMGroupMember> listUMGroupMember = new List<UMGroupMember>();
    }

    /// <summary>
    /// This type has the same two fields as VMGroupMember but is a separate class, so the two lists
    /// cannot hold each other's entries.
    /// </summary>
    public class UMGroupMember
    {
        public string dialingNumber;
        public string grpDiallingNumber;
    }

    public class GetBroadcastGroupListResult : CClsAbstractReply
    {
        public List<BroadcastGroupList> listBroadcastGroupList = new List<BroadcastGroupList>();
    }

    /// <summary>
    /// broadcastGroupNo corresponds to BroadcastGroupMember.groupNo, which has a shorter name but
    /// the same int type.
    /// </summary>
    public class BroadcastGroupList
    {
        public string broadcastGroupName;
        public int broadcastGroupNo;
    }

    public class GetBroadcastGroupMemberResult : CClsAbstractReply
    {
        public List<BroadcastGroupMember> listBroadcastGroupMember = new List<BroadcastGroupMember>();
    }

    public class BroadcastGroupMember
    {
        public string dialingNumber;
        public int groupNo;
    }

    public class GetDoorphoneListResult : CClsAbstractReply
    {
        public List<DoorphoneList> listDoorphoneList = new List<DoorphoneList>();
    }

    /// <summary>
    /// doorPhoneNo is a string while deviceNumber is an int, so the two numbers cannot be compared
    /// directly.
    /// </summary>
    public class DoorphoneList
    {
        public int deviceNumber;
        public string doorPhoneNo;
        public string memberName;
    }

    public class GetExternalSensorListResult : CClsAbstractReply
    {
        public List<ExternalSensorList> listExternalSensorList = new List<ExternalSensorList>();
    }

    /// <summary>
    /// This entry has the same shape as DoorphoneList, with sensorNo in place of doorPhoneNo.
    /// sensorNo is also a string.
    /// </summary>
    public class ExternalSensorList
    {
        public int deviceNumber;
        public string memberName;
        public string sensorNo;
    }

    public class GetSVMListResult : CClsAbstractReply
    {
        public List<SVMList> listSVMList = new List<SVMList>();
    }

    /// <summary>
    /// SVMList has the same fields as UMGroup but is a separate type.
    /// </summary>
    public class SVMList
    {
        public string diallingNumber;
        public string memberName;
    }

    public class GetPagingGroupResult : CClsAbstractReply
    {
        public List<PagingGroup> listPagingGroup = new List<PagingGroup>();
    }

    /// <summary>
    /// status is a plain int with no enum attached, and deviceNumber is a string here, not the int
    /// used in the trunk and door phone entries.
    /// </summary>
    public class PagingGroup
    {
        public string deviceNumber;
        public int status;
    }

    public class GetExternalPagerResult : CClsAbstractReply
    {
        public List<ExternalPager> listExternalPager = new List<ExternalPager>();
    }

    /// <summary>
    /// ExternalPager adds extensionNo beside deviceNumber, and both are strings. status is a plain
    /// int like the one in PagingGroup.
    /// </summary>
    public class ExternalPager
    {
        public string deviceNumber;
        public string extensionNo;
        public int status;
    }

    public class GetParkDeviceResult : CClsAbstractReply
    {
        public List<ParkDevice> listParkDevice = new List<ParkDevice>();
    }

    /// <summary>
    /// A park entry carries only two ints, with no name or dialling number.
    /// </summary>
    public class ParkDevice
    {
        public int areaNumber;
        public int parkDevID;
    }

    public class GetNetworkInterfaceDeviceListResult : CClsAbstractReply
    {
        public List<NetworkInterfaceDevice> listNetworkInterfaceDevice = new List<NetworkInterfaceDevice>();
    }

    /// <summary>
    /// locationID has the same name and type as GetDeviceLocationResult.locationID.
    /// </summary>
    public class NetworkInterfaceDevice
    {
        public int deviceNumber;
        public int locationID;
        public int status;
    }

    public class GetICDGroupLoginLogoutStateResult : CClsAbstractReply
    {
        public List<ICDGroupLoginLogoutState> listICDGroupLoginLogoutState = new List<ICDGroupLoginLogoutState>();
    }

    /// <summary>
    /// loginState is a plain int. AgentLoginStatus documents its own status values, and nothing
    /// here ties loginState to them.
    /// </summary>
    public class ICDGroupLoginLogoutState
    {
        public string extNumber;
        public int loginState;
    }

    public class GetSystemSpeedDialResult : CClsAbstractReply
    {
        public List<SystemSpeedDial> listSystemSpeedDial = new List<SystemSpeedDial>();
    }

    /// <summary>
    /// serialNumber is the int position of the entry, and registeredDigits is the string that the
    /// entry stores.
    /// </summary>
    public class SystemSpeedDial
    {
        public string registeredDigits;
        public int serialNumber;
        public string speedDialName;
    }
    #endregion

    #region Station settings
    /// <summary>
    /// This class is both a reply on its own and the element type of
    /// GetAbsentMessageListResult.AbsentMsgList, so a field added here appears in both.
    /// umPresenceNo is a plain int.
    /// </summary>
    public class GetAbsentMessageResult : CClsAbstractReply
    {
        public string absentMessage;
        public string extNumber;
        public int umPresenceNo;
    }

    public class GetAbsentMessageListResult : CClsAbstractReply
    {
        public List<GetAbsentMessageResult> AbsentMsgList = new List<GetAbsentMessageResult>();
    }

    /// <summary>
    /// This class holds the external and internal Fwd/DND settings side by side. Each side has a
    /// dialling number, a bool status and a typed CDataStrucMain enum. The class is also the entry
    /// type of GetFwdDNDListResult and the FwdDnd member of GetExtDevDataResult. On a fresh
    /// instance both statuses are false and both enums hold their zero value.
    /// </summary>
    public class GetFwdDndResult : CClsAbstractReply
    {
        public string extFwdDiallingNo;
        public bool extFwdStatus;
        public CDataStrucMain.ExtFwdDNDType extType;
        public string intFwdDiallingNo;
        public bool intFwdStatus;
        public CDataStrucMain.IntFwdDNDType intType;
        public string extNumber;
    }

    public class GetFwdDNDListResult : CClsAbstractReply
    {
        public List<GetFwdDndResult> FwdDNDList = new List<GetFwdDndResult>();
    }

    /// <summary>
    /// Each MessageWaiting entry is only a dialling number.
    /// </summary>
    public class GetMessageWaitingResult : CClsAbstractReply
    {
        public List<MessageWaiting> listMessageWaiting = new List<MessageWaiting>();
    }

    public class MessageWaiting
    {
        public string diallingNumber;
    }

    /// <summary>
    /// This reply gathers one extension's data. FwdDnd and PhoneProperty are created with the
    /// reply, so on a fresh instance they hold null strings, false flags and zero numbers instead
    /// of being null. ExtensionGroup is a single string, not a list, while the associated incoming
    /// groups and message waiting entries are lists.
    /// </summary>
    public class GetExtDevDataResult : CClsAbstractReply
    {
        public string absentMessage;
        public string ExtensionGroup;
        public GetFwdDndResult FwdDnd = new GetFwdDndResult();
        public PhoneProperty PhoneProperty = new PhoneProperty();
        public List<AssocIncomGroup> listAssocIncomGroup = new List<AssocIncomGroup>();
        public List<MessageWaiting> listMessageWaiting = new List<MessageWaiting>();
    }

    /// <summary>
    /// All counts and codes default to 0 and spPhone to false until they are assigned. No field
    /// here is checked against a range.
    /// </summary>
    public class PhoneProperty
    {
        public int lcdColumns;
        public int lcdRows;
        public int numberOfCokeys;
        public int numberOfSoftKeys;
        public int phoneCode;
        public int portType;
        public bool spPhone;
    }

    /// <summary>
    /// Each entry is a single string whose field name repeats the class name in lower camel case.
    /// </summary>
    public class AssocIncomGroup
    {
        public string assocIncomGroup;
    }

    /// <summary>
    /// This class is also the entry type of GetWakeUpListResult.WakeUpList. hour and minute are
    /// unchecked ints, so a value such as hour 25 is stored as given. bltime and schedule sit
    /// beside them as a flag and a plain int.
    /// </summary>
    public class GetSystemDataInfoWakeUp : CClsAbstractReply
    {
        public string extNumber;
        public bool bltime;
        public int hour;
        public int minute;
        public int schedule;
    }

    public class GetWakeUpListResult : CClsAbstractReply
    {
        public List<GetSystemDataInfoWakeUp> WakeUpList = new List<GetSystemDataInfoWakeUp>();
    }

    /// <summary>
    /// iLock is 0 when the extension's call log is locked.
    /// </summary>
    public class GetSystemDataInfoCallLockLog : CClsAbstractReply
    {
        public int iLock;
        public string extNumber;
    }

    /// <summary>
    /// The entries are GetSystemDataInfoCallLockLog objects, which are also replies in their own
    /// right.
    /// </summary>
    public class GetCallLogLockListResult : CClsAbstractReply
    {
        public List<GetSystemDataInfoCallLockLog> CallLogLockList = new List<GetSystemDataInfoCallLockLog>();
    }

    /// <summary>
    /// iLock is 0 when the extension is remotely locked.
    /// </summary>
    public class GetSystemDataInfoRemoteLock : CClsAbstractReply
    {
        public int iLock;
        public string extNumber;
    }

    /// <summary>
    /// The entries are GetSystemDataInfoRemoteLock objects, which have the same two fields as the
    /// call log lock entries but are a separate type.
    /// </summary>
    public class GetRemoteLockListResult : CClsAbstractReply
    {
        public List<GetSystemDataInfoRemoteLock> RemoteLockList = new List<GetSystemDataInfoRemoteLock>();
    }
    #endregion

    #region System data
    public class GetCOSSettingListResult : CClsAbstractReply
    {
        public List<COSSettingList> cosSettingList = new List<COSSettingList>();
    }

    /// <summary>
    /// This entry has one bool per setting for the class numbered cosNo. A fresh entry has every
    /// flag false, so a setting that was never assigned reads as disabled. CAICDGroupLogOutEnabled
    /// keeps its capitalised name.
    /// </summary>
    public class COSSettingList
    {
        public int cosNo;
        public bool busyOverrideEnabled;
        public bool managerEnabled;
        public bool broadCastingOperationEnabled;
        public bool callMonitorEnabled;
        public bool dndOverrideEnabled;
        public bool timeServiceSwitchEnabled;
        public bool remoteOperationEnabled;
        public bool chatEnabled;
        public bool CAICDGroupLogOutEnabled;
    }

    public class GetCentralizedVMListResult : CClsAbstractReply
    {
        public List<CentralizedVMList> centralizedVMList = new List<CentralizedVMList>();
    }

    /// <summary>
    /// device and vmName are both strings. The entry holds no location or numeric id.
    /// </summary>
    public class CentralizedVMList
    {
        public string device;
        public string vmName;
    }

    /// <summary>
    /// This reply holds one string and no list.
    /// </summary>
    public class GetPBXNumberResult : CClsAbstractReply
    {
        public string pbxNumber;
    }

    public class GetConfGroupListResult : CClsAbstractReply
    {
        public List<ConfGroupList> ConfGroupList = new List<ConfGroupList>();
    }

    /// <summary>
    /// Status and GroupMode carry ClientEngine's ConfGroupStatus and GroupCallMode values;
    /// Originator is 1 when the group was started by the requesting extension.
    /// </summary>
    public class ConfGroupList
    {
        public int GroupNo;
        public string GroupName;
        public int Status;
        public int Originator;
        public string DialingNumber;
        public int GroupMode;
    }

    public class GetConfGroupMemberListResult : CClsAbstractReply
    {
        public List<ConfGroupMemberList> ConfGroupMemberList = new List<ConfGroupMemberList>();
    }

    /// <summary>
    /// Location is an int, and GroupNo links the member to ConfGroupList.GroupNo by name and type.
    /// </summary>
    public class ConfGroupMemberList
    {
        public int GroupNo;
        public int Location;
        public string DialingNumber;
    }

    public class GetConfGroupAttendeeListResult : CClsAbstractReply
    {
        public List<ConfGroupAttendeeList> listConfGroupAttendeeList = new List<ConfGroupAttendeeList>();
    }

    /// <summary>
    /// memberType and groupFlowStatus carry ClientEngine's ConfAttendeeMemberType and
    /// ConfFlowStatus values.
    /// </summary>
    public class ConfGroupAttendeeList
    {
        public int GroupNo;
        public string DialingNumber;
        public int memberType;
        public bool blMember;
        public string CallID;
        public int groupFlowStatus;
    }
    #endregion

    #region CA server data
    public class GetCAServerCommContactListResult : CClsAbstractReply
    {
        public List<ServerCommContact> CommContact = new List<ServerCommContact>();
    }

    public class GetCAServerFunctionListResult : CClsAbstractReply
    {
        public List<CAFunction> functionList = new List<CAFunction>();
    }

    public class GetCAServerFunctionNameResult : CClsAbstractReply
    {
        public List<ServerFunctionName> FunctionName = new List<ServerFunctionName>();
    }

    public class ServerFunctionName
    {
        /// <summary>
        /// This entry names its int field Location, while ServerDepartment names the same kind of
        /// int iLocation.
        /// </summary>
        public string functionName;
        public int Location;
    }

    public class GetCAServerVMInfoResult : CClsAbstractReply
    {
        public List<VMInfoList> listVMInfoList = new List<VMInfoList>();
    }

    /// <summary>
    /// ipAddress is kept as a string, and nothing here parses or checks it.
    /// </summary>
    public class VMInfoList
    {
        public string ipAddress;
        public string vmNumber;
        public string vmName;
    }

    /// <summary>
    /// DialMod is created with the reply, so its table list exists even before any rows are added.
    /// </summary>
    public class GetCAServerDialModResult : CClsAbstractReply
    {
        public StDialMod DialMod = new StDialMod();
    }

    /// <summary>
    /// Each optional string has a bool named after it beside it, such as blotherAddedNumber next to
    /// otherAddedNumber. minimumDigits and remove0 sit outside dialModTable, which holds the rows
    /// for each location.
    /// </summary>
    public class StDialMod
    {
        public bool blotherAddedNumber;
        public List<StDialModTable> dialModTable = new List<StDialModTable>();
        public int minimumDigits;
        public string otherAddedNumber;
        public bool remove0;
    }

    /// <summary>
    /// This row follows the same pairing: bladdedNumber with addedNumber and blnumberToRemove with
    /// numberToRemove, keyed by locationNo.
    /// </summary>
    public class StDialModTable
    {
        public string addedNumber;
        public bool bladdedNumber;
        public bool blnumberToRemove;
        public int locationNo;
        public string numberToRemove;
    }

    public class GetCAServerNwtDepartmentResult : CClsAbstractReply
    {
        public List<ServerDepartment> Department = new List<ServerDepartment>();
    }

    public class ServerDepartment
    {
        public string departmentName;
        public int iLocation;
    }

    /// <summary>
    /// blendFunction and endFunctionName are a flag and a string paired at the reply level, outside
    /// the ScheduleList entries.
    /// </summary>
    public class GetCAServerScheduleListResult : CClsAbstractReply
    {
        public bool blendFunction;
        public string endFunctionName;
        public List<ServerScheduleList> ScheduleList = new List<ServerScheduleList>();
    }

    public class GetCAServerMissedCallResult : CClsAbstractReply
    {
        public List<ServerMissedCall> MissedCall = new List<ServerMissedCall>();
    }

    public class GetCAServerOtherCAServersInfoResult : CClsAbstractReply
    {
        public List<OtherCAServersInfo> OtherCAServers = new List<OtherCAServersInfo>();
    }

    /// <summary>
    /// This entry gathers another server's name, address, int port and login password as plain
    /// fields. bCAServerFeatureNo is the flag paired with the CAServerFeatureNo string.
    /// </summary>
    public class OtherCAServersInfo
    {
        public bool bCAServerFeatureNo;
        public string CAServerFeatureNo;
        public string CAServerIPAddress;
        public string CAServerLoginPassword;
        public string CAServerName;
        public int CAServerPortNo;
    }

    public class LdapInfoListResult : CClsAbstractReply
    {
        public List<LdapInfo> ldapInfoList = new List<LdapInfo>();
    }

    /// <summary>
    /// This reply carries a single bool and no list, despite "List" in the class name, and a fresh
    /// instance reads false.
    /// </summary>
    public class GetCAServerLicenseInfoListResult : CClsAbstractReply
    {
        public bool enhancedFeatureAvailable;
    }

    /// <summary>
    /// The Exchange schedule keywords of an extension (replyType_GetCAServerCombineSchedule).
    /// </summary>
    public class GetExchangeScheduleKeywordListResult : CClsAbstractReply
    {
        public List<SetExchangeScheduleKeyword> listScheduleKeyword = new List<SetExchangeScheduleKeyword>();
    }
    #endregion

    #region Calls, login state and PBX data
    public class GetCallInfoResult : CClsAbstractReply
    {
        /// <summary>
        /// Each CallInfo pairs a CallID string with the device's call number.
        /// </summary>
        public List<CallInfo> listCallInfo = new List<CallInfo>();
    }

    /// <summary>
    /// localCallState carries ClientEngine's CDataStrucMain.LocalConnectionState value.
    /// </summary>
    public class CallInfo
    {
        public string CallID;
        public string deviceCallNo;
        public int localCallState;
    }

    public class GetCALoginStateResult : CClsAbstractReply
    {
        public List<CALoginState> listCALoginState = new List<CALoginState>();
    }

    /// <summary>
    /// caType carries ClientEngine's CDataStrucMain.ExtensionStatus value.
    /// </summary>
    public class CALoginState
    {
        public string extNumber;
        public int caType;
    }

    /// <summary>
    /// systemID is a single string.
    /// </summary>
    public class GetSystemIDResult : CClsAbstractReply
    {
        public string systemID;
    }

    /// <summary>
    /// pbxType carries ClientEngine's CDataStrucMain.PBXType value.
    /// </summary>
    public class GetSystemInformationResult : CClsAbstractReply
    {
        public int pbxType;
        /// <summary>
        /// revision is a list of ints created empty. softwareVersion and ctiVersion are strings,
        /// and timeInfo is created with the reply, so it is not null on a fresh instance.
        /// </summary>
        public List<int> revision = new List<int>();
        public string softwareVersion;
        public string ctiVersion;
        public int regionCode;
        public TimeInfo timeInfo = new TimeInfo();
    }

    /// <summary>
    /// mode is typed as CDataStrucMain.TimeServiceMode rather than int, and on a fresh instance it
    /// holds that enum's zero value. tenantNo says which tenant the mode belongs to.
    /// </summary>
    public class GetTimeServiceResult : CClsAbstractReply
    {
        public int tenantNo;
        public CDataStrucMain.TimeServiceMode mode;
    }

    /// <summary>
    /// This reply holds a single int level, and nothing here ties it to the cosNo values of
    /// COSSettingList.
    /// </summary>
    public class GetSystemDataInfoCOSResult : CClsAbstractReply
    {
        public int iCOSLevel;
    }

    /// <summary>
    /// The entries are GetSystemDataSxdpMasterResult objects, which also serve as single replies.
    /// </summary>
    public class GetAllSxdpMasterResult : CClsAbstractReply
    {
        public List<GetSystemDataSxdpMasterResult> listSxdpMaster = new List<GetSystemDataSxdpMasterResult>();
    }

    /// <summary>
    /// The SXDP master extension of an extension.
    /// </summary>
    public class GetSystemDataSxdpMasterResult : CClsAbstractReply
    {
        public string extNumber;
        public string sxdpMasterExtNumber;
    }

    /// <summary>
    /// extensionNo is a string and locationID an int, with the same name and type as
    /// NetworkInterfaceDevice.locationID.
    /// </summary>
    public class GetDeviceLocationResult : CClsAbstractReply
    {
        public string extensionNo;
        public int locationID;
    }

    /// <summary>
    /// The ICD groups of an extension and its agent state in each (replyType_GetICDGroupStatus).
    /// </summary>
    public class GetAgentLoginStatusResult : CClsAbstractReply
    {
        public List<AgentLoginStatus> listAgentLoginStatus = new List<AgentLoginStatus>();
    }

    /// <summary>
    /// status 0 is logged in (ready), 1 not ready.
    /// </summary>
    public class AgentLoginStatus
    {
        public string icdGroupDialNumber;
        public int status;
    }
    #endregion
}
