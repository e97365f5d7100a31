/*
 * Defines the answer shapes for list and lookup requests, grouped into devices and groups, station
 * settings, system data and conference groups. Most follow one pattern: a plain entry class
 * holding one record, plus a Get… class deriving from CDataStrucMain.CommonReturn that wraps a
 * List of those entries. That list is created empty, so a new answer can be filled with Add
 * without a null check. A few answers hold single values instead, and some use other answer types
 * as their entries, so those entries carry their own result fields. No type has behaviour, and
 * fields left unset keep their defaults.
 */
namespace ClientEngine.DataStructure
{
    using System.Collections.Generic;

    /// <summary>
    /// Answers to the list requests (groups, devices, station settings, system data, conference
    /// groups), copied field for field from the library's replies. Every answer carries the
    /// request's result, id and server (CommonReturn).
    /// </summary>
    public class CDataStructGetListMember
    {
        #region Groups and devices
        /// <summary>
        /// FeatureList is one entry of GetFeatureList and, like the other plain entry classes here,
        /// has no result fields of its own.
        /// </summary>
        public class FeatureList
        {
            public string featureDigits;
            public int featureNo;
            public bool flg;
        }

        public class GetFeatureList : CDataStrucMain.CommonReturn
        {
            public List<FeatureList> listFeatureList = new List<FeatureList>();
        }

        public class TrunkGroupList
        {
            public int tenantNo;
            public string trunkGroupName;
            public int trunkGroupNo;
        }

        public class GetTrunkGroupList : CDataStrucMain.CommonReturn
        {
            public List<TrunkGroupList> listTrunkGroupList = new List<TrunkGroupList>();
        }

        /// <summary>
        /// Here deviceNumber and coNo are integers, whereas ExtensionGroupMember keeps deviceNumber
        /// as a string and NetworkInterfaceDevice keeps coNo as a string, so values from these
        /// types cannot be compared without a conversion.
        /// </summary>
        public class TrunkGroupMember
        {
            public int coNo;
            public int deviceNumber;
            public string memberName;
            public int trunkGroupNo;
        }

        public class GetTrunkGroupMember : CDataStrucMain.CommonReturn
        {
            public List<TrunkGroupMember> listTrunkGroupMember = new List<TrunkGroupMember>();
        }

        public class ExtensionGroupList
        {
            public string extGroupName;
            public int extGroupNo;
            public int tenantNo;
        }

        public class GetExtensionGroupList : CDataStrucMain.CommonReturn
        {
            public List<ExtensionGroupList> listExtensionGroupList = new List<ExtensionGroupList>();
        }

        public class ExtensionGroupMember
        {
            public int deviceNo;
            public string deviceNumber;
            public int extGroupNo;
            public string memberName;
            public int numberOfBch;
            public int psNo;
        }

        public class GetExtensionGroupMember : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// The field name ends in MemberList while the sibling answers end in Member; code that
            /// fills or reads it must use this exact name.
            /// </summary>
            public List<ExtensionGroupMember> listExtensionGroupMemberList = new List<ExtensionGroupMember>();
        }

        public class IncomingGroupList
        {
            public int acdMode;
            public string extNumber;
            public int groupDeviceNumber;
            public int groupType;
            public string incomingGroupName;
            public int incomingGroupNo;
        }

        public class GetIncomingGroupList : CDataStrucMain.CommonReturn
        {
            public List<IncomingGroupList> listIncomingGroupList = new List<IncomingGroupList>();
        }

        /// <summary>
        /// IncomingGroupMember carries the same integer groupDeviceNumber field that
        /// IncomingGroupList entries have, alongside an extension number.
        /// </summary>
        public class IncomingGroupMember
        {
            public string extNumber;
            public int groupDeviceNumber;
        }

        public class GetIncomingGroupMember : CDataStrucMain.CommonReturn
        {
            public List<IncomingGroupMember> listIncomingGroupMember = new List<IncomingGroupMember>();
        }

        public class VMGroupList
        {
            public string dialingNumber;
            public string memberName;
            public int vmType;
        }

        public class GetVMGroupList : CDataStrucMain.CommonReturn
        {
            public List<VMGroupList> listVMGroupList = new List<VMGroupList>();
        }

        /// <summary>
        /// VMGroupMember and UMGroupMember have the same two string fields, dialingNumber and
        /// grpDialingNumber, but they are separate types, so a list of one cannot be assigned to a
        /// field expecting the other.
        /// </summary>
        public class VMGroupMember
        {
            public string dialingNumber;
            public string grpDialingNumber;
        }

        public class GetVMGroupMember : CDataStrucMain.CommonReturn
        {
            public List<VMGroupMember> listVMGroupMember = new List<VMGroupMember>();
        }

        public class UMGroupList
        {
            public string dialingNumber;
            public string memberName;
        }

        public class GetUMGroupList : CDataStrucMain.CommonReturn
        {
            public List<UMGroupList> listUMGroupList = new List<UMGroupList>();
        }

        public class UMGroupMember
        {
            public string dialingNumber;
            public string grpDialingNumber;
        }

        public class GetUMGroupMember : CDataStrucMain.CommonReturn
        {
            public List<UMGroupMember> listUMGroupMember = new List<UMGroupMember>();
        }

        public class BroadcastGroupList
        {
            public string broadcastGroupName;
            public int broadcastGroupNo;
        }

        public class GetBroadcastGroupList : CDataStrucMain.CommonReturn
        {
            public List<BroadcastGroupList> listBroadcastGroupList = new List<BroadcastGroupList>();
        }

        public class BroadcastGroupMember
        {
            public string dialingNumber;
            public int groupNo;
        }

        public class GetBroadcastGroupMember : CDataStrucMain.CommonReturn
        {
            public List<BroadcastGroupMember> listBroadcastGroupMember = new List<BroadcastGroupMember>();
        }

        public class DoorphoneList
        {
            public int deviceNumber;
            public string doorPhoneNo;
            public string memberName;
        }

        public class GetDoorphoneList : CDataStrucMain.CommonReturn
        {
            public List<DoorphoneList> listDoorphoneList = new List<DoorphoneList>();
        }

        public class ExternalSensorList
        {
            public int deviceNumber;
            public string memberName;
            public string sensorNo;
        }

        public class GetExternalSensorList : CDataStrucMain.CommonReturn
        {
            public List<ExternalSensorList> listExternalSensorList = new List<ExternalSensorList>();
        }

        public class SVMList
        {
            public string dialingNumber;
            public string memberName;
        }

        public class GetSVMList : CDataStrucMain.CommonReturn
        {
            public List<SVMList> listSVMList = new List<SVMList>();
        }

        public class PagingGroup
        {
            public string deviceNumber;
            public int status;
        }

        public class GetPagingGroup : CDataStrucMain.CommonReturn
        {
            public List<PagingGroup> listPagingGroup = new List<PagingGroup>();
        }

        public class ExternalPager
        {
            public string deviceNumber;
            public string extensionNo;
            public int status;
        }

        public class GetExternalPager : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// Despite its name, listPagingGroup here is a List of ExternalPager entries, not
            /// PagingGroup; ExternalPager adds extensionNo to the deviceNumber and status that
            /// PagingGroup also has.
            /// </summary>
            public List<ExternalPager> listPagingGroup = new List<ExternalPager>();
        }

        public class ParkDevice
        {
            /// <summary>
            /// ParkDevice pairs an areaNumber with parkDevID, both integers, and unlike most
            /// entries here has no name or dialling number.
            /// </summary>
            public int areaNumber;
            public int parkDevID;
        }

        public class GetParkDevice : CDataStrucMain.CommonReturn
        {
            public List<ParkDevice> listParkDevice = new List<ParkDevice>();
        }

        public class NetworkInterfaceDevice
        {
            public int deviceNumber;
            public int locationID;
            public string coNo;
            public int status;
        }

        public class GetNetworkInterfaceDeviceList : CDataStrucMain.CommonReturn
        {
            public List<NetworkInterfaceDevice> listNetworkInterfaceDevice = new List<NetworkInterfaceDevice>();
        }

        /// <summary>
        /// Each entry pairs an extension number with an integer loginState, one entry per record in
        /// the answer's list.
        /// </summary>
        public class ICDGroupLoginLogoutState
        {
            public string extNumber;
            public int loginState;
        }

        public class GetICDGroupLoginLogoutState : CDataStrucMain.CommonReturn
        {
            public List<ICDGroupLoginLogoutState> listICDGroupLoginLogoutState = new List<ICDGroupLoginLogoutState>();
        }

        public class SystemSpeedDial
        {
            public string registeredDigits;
            public int serialNumber;
            public string speedDialName;
            public int tenantNo;
        }

        /// <summary>
        /// GetSystemSpeedDial holds a tenantNo of its own besides the tenantNo in each
        /// SystemSpeedDial entry; nothing here requires the two values to agree.
        /// </summary>
        public class GetSystemSpeedDial : CDataStrucMain.CommonReturn
        {
            public int tenantNo;
            public List<SystemSpeedDial> listSystemSpeedDial = new List<SystemSpeedDial>();
        }

        #endregion

        #region Station settings
        /// <summary>
        /// GetAbsentMessage serves both as the answer for one extension and, through
        /// GetAllAbsentMessage, as an entry type, so every entry in that list also carries its own
        /// CommonReturn fields.
        /// </summary>
        public class GetAbsentMessage : CDataStrucMain.CommonReturn
        {
            public string absentMessage;
            public string extensionNumber;
            public int umPresenceNo;
        }

        public class GetAllAbsentMessage : CDataStrucMain.CommonReturn
        {
            public List<GetAbsentMessage> listAbsentMessage = new List<GetAbsentMessage>();
        }

        /// <summary>
        /// The int… and ext… fields form two parallel sets: a CDataStrucMain type, an on/off flag
        /// and a dialling number each, so one answer describes both sets for extensionNumber at
        /// once.
        /// </summary>
        public class GetFwdDnd : CDataStrucMain.CommonReturn
        {
            public string extensionNumber;
            public CDataStrucMain.IntFwdDNDType intType;
            public bool intFwdStatus;
            public string intFwdDiallingNo;
            public CDataStrucMain.ExtFwdDNDType extType;
            public bool extFwdStatus;
            public string extFwdDiallingNo;
        }

        public class GetAllFwdDnd : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// Each entry is a full GetFwdDnd record with its own extensionNumber and its own
            /// CommonReturn fields, nested inside the outer answer's result.
            /// </summary>
            public List<GetFwdDnd> listFwdDnd = new List<GetFwdDnd>();
        }

        public class MessageWaiting
        {
            public string diallingNumber;
        }

        /// <summary>
        /// ownExtNumber names the extension this answer concerns just once, while each
        /// MessageWaiting entry carries only a diallingNumber.
        /// </summary>
        public class GetMessageWaiting : CDataStrucMain.CommonReturn
        {
            public string ownExtNumber;
            public List<MessageWaiting> listMessageWaiting = new List<MessageWaiting>();
        }

        public class AssocIncomGroup
        {
            public string assocIncomGroup;
        }

        public class PhoneProperty
        {
            public int lcdColumns;
            public int lcdRows;
            public int numberOfCokeys;
            public int numberOfSoftKeys;
            public int phoneCode;
            public CDataStrucMain.PortType portType;
            public bool spPhone;
        }

        /// <summary>
        /// GetExtDevData gathers several station settings in one answer. FwdDnd and PhoneProperty
        /// are created together with the answer, so their fields can be set straight away. Because
        /// FwdDnd is a GetFwdDnd, it carries a second extensionNumber and a second set of
        /// CommonReturn fields nested inside this one.
        /// </summary>
        public class GetExtDevData : CDataStrucMain.CommonReturn
        {
            public string extensionNumber;
            public string AbsentMessage;
            public string ExtensionGroup;
            public GetFwdDnd FwdDnd = new GetFwdDnd();
            public PhoneProperty PhoneProperty = new PhoneProperty();
            public List<AssocIncomGroup> listAssocIncomGroup = new List<AssocIncomGroup>();
            public List<MessageWaiting> listMessageWaiting = new List<MessageWaiting>();
        }

        /// <summary>
        /// These three answers wrap entry types declared in CDataStrucServerInfor rather than in
        /// this class, and their list names break the list… prefix pattern used elsewhere.
        /// </summary>
        public class GetAllWakeUpListResult : CDataStrucMain.CommonReturn
        {
            public List<CDataStrucServerInfor.GetSystemDataInfoWakeUp> WakeUpList = new List<CDataStrucServerInfor.GetSystemDataInfoWakeUp>();
        }

        public class GetAllCallLockLogResult : CDataStrucMain.CommonReturn
        {
            public List<CDataStrucServerInfor.GetSystemDataInfoCallLockLog> CallLogLockList = new List<CDataStrucServerInfor.GetSystemDataInfoCallLockLog>();
        }

        public class GetAllRemoteLockResult : CDataStrucMain.CommonReturn
        {
            public List<CDataStrucServerInfor.GetSystemDataInfoRemoteLock> RemoteLockList = new List<CDataStrucServerInfor.GetSystemDataInfoRemoteLock>();
        }

        /// <summary>
        /// GetSxdpMaster is a plain entry pairing extensionNumber with sxdpMasterExtension and,
        /// unlike GetAbsentMessage and GetFwdDnd, does not derive from CommonReturn despite its Get
        /// prefix.
        /// </summary>
        public class GetSxdpMaster
        {
            public string extensionNumber;
            public string sxdpMasterExtension;
        }

        public class GetAllSxdpMaster : CDataStrucMain.CommonReturn
        {
            public List<GetSxdpMaster> listSxdpMaster = new List<GetSxdpMaster>();
        }

        #endregion

        #region System data
        /// <summary>
        /// COSSettingList holds one cosNo with a set of boolean enabled flags; every flag defaults
        /// to false, so an entry whose flags were never assigned reads as all disabled.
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

        public class GetCOSSettingListResult : CDataStrucMain.CommonReturn
        {
            public List<COSSettingList> cosSettingList = new List<COSSettingList>();
        }

        public class CentralizedVMList
        {
            public string device;
            public string vmName;
        }

        public class GetCentralizedVMListResult : CDataStrucMain.CommonReturn
        {
            public List<CentralizedVMList> centralizedVMList = new List<CentralizedVMList>();
        }

        /// <summary>
        /// GetPbxNumberResult returns a single string instead of a list, and it stays null if never
        /// assigned.
        /// </summary>
        public class GetPbxNumberResult : CDataStrucMain.CommonReturn
        {
            public string pbxNumber;
        }

        #endregion

        #region Conference groups
        /// <summary>
        /// ConfGroup, ConfGroupMemberList and ConfGroupAttendee all carry an integer GroupNo field,
        /// which is the only value the three entry types share apart from DialingNumber.
        /// </summary>
        public class ConfGroup
        {
            public int GroupNo;
            public string GroupName;
            public CDataStrucMain.ConfGroupStatus Status;
            public int Originator;
            public string DialingNumber;
            public CDataStrucMain.GroupCallMode GroupMode;
        }

        public class GetConfGroupListResult : CDataStrucMain.CommonReturn
        {
            public List<ConfGroup> ConfGroupList = new List<ConfGroup>();
        }

        public class ConfGroupMemberList
        {
            public int GroupNo;
            public int Location;
            public string DialingNumber;
        }

        public class GetConfGroupMemberListResult : CDataStrucMain.CommonReturn
        {
            public List<ConfGroupMemberList> ConfGroupMemberList = new List<ConfGroupMemberList>();
        }

        /// <summary>
        /// Besides GroupNo and DialingNumber, an attendee records CallID and two CDataStrucMain
        /// enums; bMember is a separate boolean held alongside memberType, and nothing here keeps
        /// the two consistent.
        /// </summary>
        public class ConfGroupAttendee
        {
            public int GroupNo;
            public string DialingNumber;
            public CDataStrucMain.ConfAttendeeMemberType memberType;
            public bool bMember;
            public string CallID;
            public CDataStrucMain.ConfFlowStatus confFlowStatus;
        }

        public class GetConfGroupAttendeeListResult : CDataStrucMain.CommonReturn
        {
            public List<ConfGroupAttendee> ConfGroupAttendeeList = new List<ConfGroupAttendee>();
        }
        #endregion
    }
}
