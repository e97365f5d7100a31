/*
 * Keeps the program's shared state as public static fields of one static partial class, so screens
 * and handlers read and write the same values without passing them to each other. No logic runs
 * here except two properties that forward to CData. Many list and table fields start null and stay
 * null until other code assigns them, while a few start as empty collections. Callers must check
 * for null or empty on each field according to how it starts. The nested structs group a few
 * strings that travel together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Web.UI;
using CA.DataBase;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using GlobalData;
using LoggerIF;

namespace CA.Main
{
    /// <summary>
    /// The program-wide data of the Communication Assistant: the login, the PBX and CA-server
    /// lists acquired at login, the tables of the local databases and the state the screens hand
    /// to each other. Each area may add members in its own partial piece.
    /// </summary>
    public static partial class CDataBuffer
    {
        #region Nested types

        /// <summary>
        /// The parameters of a listen-in in progress (pIsListenIn.Second).
        /// </summary>
        public struct StIsListenInParam
        {
            /// <summary>
            /// Stored boxed in pIsListenIn.Second. A struct is a value type, so changing a field
            /// means unboxing a copy, editing it and assigning the copy back to Second; editing the
            /// unboxed copy alone changes nothing in the Pair.
            /// </summary>
            public string strCallId;
            public string strMonitoringDevice;
        }

        /// <summary>
        /// The contact chosen from the mail client (name and number).
        /// </summary>
        public struct StOutlookInfo
        {
            /// <summary>
            /// Both strings start null, not empty, because outlookInfo is built with new
            /// StOutlookInfo(), which leaves string fields at their default.
            /// </summary>
            public string strName;
            public string strNumber;
        }

        /// <summary>
        /// Login data held only until the login completes.
        /// </summary>
        public struct StTempLoginData
        {
            /// <summary>
            /// Temp_loginData is created with the default constructor, so temp_password is null
            /// until assigned.
            /// </summary>
            public string temp_password;
        }

        /// <summary>
        /// User modes seen from the CA monitor start.
        /// </summary>
        public static class CA_MODE
        {
            /// <summary>
            /// A typed alias of CEnum.CAMode.administrator, for comparing with CurrentCAMode.
            /// </summary>
            public const CEnum.CAMode ADMINISTRATOR = CEnum.CAMode.administrator;
        }

        #endregion

        #region Login and connection

        public static string FontType = "Tahoma";
        public static string strExt = string.Empty;
        public static string strIP = string.Empty;
        /// <summary>
        /// Together with the empty strIP and strExt above, zero here is the starting value before
        /// any login data is assigned.
        /// </summary>
        public static int intPBXPort = 0;
        public static string strNewPwd = string.Empty;
        public static string strSubKey = string.Empty;
        /// <summary>
        /// A static field of struct type, so assigning Temp_loginData.temp_password updates the
        /// stored value in place, with no copy to write back.
        /// </summary>
        public static StTempLoginData Temp_loginData = new StTempLoginData();
        public static bool bIsTLSConnect = false;
        public static bool bForceLogout = false;
        public static bool NetworkReconnection = false;
        /// <summary>
        /// ReconnectionInterval and ReconnectionRetry are plain integers with no unit or limit
        /// enforced here. Code that reads them decides how 30 and 99 are applied.
        /// </summary>
        public static int ReconnectionInterval = 30;
        public static int ReconnectionRetry = 99;
        public static int iDebugLevel = 0;
        public static int UpdateLanguageWaitTimeMS = 0;
        /// <summary>
        /// The chat and conference-ack ports default to consecutive numbers, 42525 and 42526. Each
        /// is a separate field, so changing one does not move the other.
        /// </summary>
        public static int iChatPort = 42525;
        public static int iConfAckPort = 42526;

        /// <summary>
        /// Starts at none, so a test such as CurrentCAMode == CA_MODE.ADMINISTRATOR is false until
        /// a mode is assigned.
        /// </summary>
        public static CEnum.CAMode CurrentCAMode = CEnum.CAMode.none;
        public static bool boIsServerMode = false;
        public static bool boIsUseNetwork = false;
        public static bool boIsNetworkAcq = false;
        public static bool IsNewMPR4_1 = false;
        public static bool IsEnhancedFeatureAvailable = false;

        #endregion

        #region PBX information

        /// <summary>
        /// Port_Type and PBX_Type have no initialiser, so each holds its type's default value until
        /// assigned.
        /// </summary>
        public static CDataStrucMain.PortType Port_Type;
        public static CDataStrucMain.PBXType PBX_Type;
        public static string SystemID = string.Empty;
        public static string Software_Version = string.Empty;
        public static string CTI_Version = string.Empty;
        public static int Region_Code = 0;
        public static CDataStrucMain.CATimeInfo Timer_Info = new CDataStrucMain.CATimeInfo();
        public static string TimeServiceMode = string.Empty;
        public static string PbxNumber = string.Empty;
        public static string pbxAccessCode = string.Empty;
        public static int OwnExtCOSNo = 0;
        /// <summary>
        /// Revision and SpeedDialRevision start null, so reading Length or an element before they
        /// are assigned throws.
        /// </summary>
        public static string[] Revision = null;
        public static string[] SpeedDialRevision = null;

        public static bool IsExtSettingFeatureExist = false;
        public static bool IsICDGroupFeatureExist = false;
        public static bool IsChatDisable = false;
        /// <summary>
        /// The only feature flag in this group that starts true. The others start false.
        /// </summary>
        public static bool IsConfGroupCOSSettingEnabled = true;
        public static bool IsUseExtSetting = false;
        public static bool boIsSpeedDialRestrict = false;

        #endregion

        #region CA server information

        /// <summary>
        /// Set from CDataStrucServerInfor.serverType.ownServer during static initialisation.
        /// Initialisers run in textual order within one part of a partial class, but the order
        /// across parts is not defined, so none should depend on a field declared in another part.
        /// </summary>
        public static int OwnServerAscId = CDataStrucServerInfor.serverType.ownServer;
        public static string OwnServerId = string.Empty;
        public static string OwnServerName = string.Empty;
        /// <summary>
        /// g_CaServerUserProfile and SetCommonContact share one type but are separate fields; both
        /// start null and assigning one leaves the other unchanged.
        /// </summary>
        public static CDataStrucServerInfor.GetCAServerUserProfile g_CaServerUserProfile = null;
        public static CDataStrucServerInfor.GetCAServerUserProfile SetCommonContact = null;
        public static CDataStrucServerInfor.DialMod g_ServerDialModification = null;
        public static DataTable g_dtServerComContactList = null;
        public static DataTable g_dtTempServerComContactList = null;
        public static List<CDataStrucServerInfor.CAFunction> g_lstCAServerFunctionList = null;
        public static List<CDataStrucServerInfor.ServerFunctionName> g_lstCAServerFunctionNameList = null;
        public static List<CDataStrucServerInfor.LdapInfo> g_lstCAServerLDAPInfor = null;
        public static List<CDataStrucServerInfor.ServerMissedCall> g_lstCAServerMissedCallList = null;
        public static List<CDataStrucServerInfor.OtherCAServersInfo> g_lstOtherCAServersInfoList = null;
        public static List<CDataStrucServerInfor.ServerDepartment> lstServerDepartment = null;
        public static List<CDataStrucServerInfor.ServerDepartment> lstTempServerDepartment = null;
        /// <summary>
        /// Starts as an empty list, unlike most lists in this region, so items can be added without
        /// a null check.
        /// </summary>
        public static List<CDataStrucServerInfor.ServerVMInfo> lstServerVMInforList = new List<CDataStrucServerInfor.ServerVMInfo>();
        public static string strCAContactListGroup = string.Empty;
        public static int lastNwkDeptNo = 0;
        public static int OptionVMIndex = 0;
        public static int UMPresenceNo = 0;

        #endregion

        #region PBX lists

        /// <summary>
        /// Every list in this region that starts null stays null until assigned. Callers should
        /// test for null before Count or foreach.
        /// </summary>
        public static List<CDataStructGetListMember.TrunkGroupList> lstTrunkGroupList = null;
        public static List<CDataStructGetListMember.TrunkGroupMember> lstGetTrunkGroupMember = null;
        public static List<CDataStructGetListMember.ExtensionGroupList> lstGetExtensionGroupList = null;
        public static List<CDataStructGetListMember.VMGroupList> lstVMGroupList = null;
        public static List<CDataStructGetListMember.VMGroupMember> lstVMGroupMember = null;
        public static List<CDataStructGetListMember.UMGroupList> lstUMGroupList = null;
        /// <summary>
        /// Starts empty rather than null, like lstSystemSpeedDial and g_lstAllTenantSpeedDial
        /// below.
        /// </summary>
        public static List<CDataStructGetListMember.UMGroupMember> lstUMGroupMember = new List<CDataStructGetListMember.UMGroupMember>();
        public static List<CDataStructGetListMember.BroadcastGroupList> lstBroadcastGroupList = null;
        public static List<CDataStructGetListMember.BroadcastGroupMember> lstBroadcastGroupMember = null;
        public static List<CDataStructGetListMember.FeatureList> lstFeatureList = null;
        public static List<CDataStructGetListMember.DoorphoneList> lstDoorphoneList = null;
        public static List<CDataStructGetListMember.ExternalSensorList> lstExternalSensorList = null;
        public static List<CDataStructGetListMember.SVMList> lstSVMList = null;
        public static List<CDataStructGetListMember.PagingGroup> lstPagingGroup = null;
        public static List<CDataStructGetListMember.ExternalPager> lstExternalPager = null;
        public static List<CDataStructGetListMember.ParkDevice> lstParkDevice = null;
        public static List<CDataStructGetListMember.MessageWaiting> lstMessageWaiting = null;
        public static List<CDataStructGetListMember.COSSettingList> lstGetCOSSettingList = null;
        public static List<CDataStructGetListMember.CentralizedVMList> lstGetCentralizedVMList = null;
        public static List<CDataStructGetListMember.SystemSpeedDial> lstSystemSpeedDial = new List<CDataStructGetListMember.SystemSpeedDial>();
        /// <summary>
        /// One field per tenant, numbered 1 to 8, each starting null. Code that walks all tenants
        /// has to name each field, since there is no array to loop over.
        /// </summary>
        public static List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant1 = null;
        public static List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant2 = null;
        public static List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant3 = null;
        public static List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant4 = null;
        public static List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant5 = null;
        public static List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant6 = null;
        public static List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant7 = null;
        public static List<CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant8 = null;
        /// <summary>
        /// Starts as an empty list, not null, and has no initialiser link to the eight tenant
        /// fields above.
        /// </summary>
        public static List<CDataStructGetListMember.SystemSpeedDial> g_lstAllTenantSpeedDial = new List<CDataStructGetListMember.SystemSpeedDial>();
        public static List<CDataStrucICDGroup.AgentLoginStatusInfo> lstAgentLoginStatus = null;
        /// <summary>
        /// An empty list of strings, so Contains and Add work from the start.
        /// </summary>
        public static List<string> lstICDGroupEnabledList = new List<string>();

        #endregion

        #region Local database tables

        /// <summary>
        /// Every DataTable here starts null. Reading Rows or Columns before a table is assigned
        /// throws.
        /// </summary>
        public static DataTable dtblAppInfo = null;
        public static DataTable dtblOption = null;
        public static DataTable dtblLoginInfo = null;
        public static DataTable dtblContactList = null;
        public static DataTable dtblContactListBuffer = null;
        public static DataTable dtblContactSchema = null;
        public static DataTable dtblContactGroupList = null;
        public static DataTable dtblDialHistory = null;
        public static DataTable dtblFunctionList = null;
        public static DataTable dtblFunctionKey = null;
        public static DataTable dtblLdapServerList = null;
        public static DataTable dtblMyList = null;
        public static DataTable dtblMYListTab = null;
        public static DataTable dtblMyListContactGroup = null;
        public static DataTable dtblServer = null;
        public static DataTable dtblAbsentMsgIconLink = null;
        public static DataTable dtblDefTransFunctList = null;
        public static DataTable dtblParkedCall = null;
        public static DataTable TempBuffer = null;
        public static DataTable currentAMLinkList = null;
        public static DataTable currentFunctList = null;
        /// <summary>
        /// A plain counter starting at 0, shared by any code that reads or changes
        /// currentFunctList.
        /// </summary>
        public static int currentFunctionSeq = 0;

        /// <summary>
        /// The contact grid's tables ("Main", "MYList", "Network").
        /// </summary>
        public static DataSet g_dsContactListInfo = new DataSet("ContactListInfo");
        public static DataRow ownExtCommonContactDr = null;
        /// <summary>
        /// Both indexers start null and must be assigned before use. The type arguments are the
        /// same for the two.
        /// </summary>
        public static DataTableIndexer<DataRow, int, string> ContactListTableIndexer = null;
        public static DataTableIndexer<DataRow, int, string> MyListPhoneOfficeIndex = null;

        #endregion

        #region Screen and call state

        /// <summary>
        /// AllAgentStatus and CurrentStatus are separate fields that both start at Ready. Setting
        /// one does not change the other.
        /// </summary>
        public static CEnum.ICDStatus AllAgentStatus = CEnum.ICDStatus.Ready;
        public static CEnum.ICDStatus CurrentStatus = CEnum.ICDStatus.Ready;
        public static string strICDExt = string.Empty;
        public static bool boICDGroupCompact = false;
        public static CEnum.CallMode iCallMode = CEnum.CallMode.CALLMODE_NONE;
        /// <summary>
        /// Holds a CEnum.CallMode like iCallMode and starts at CALLMODE_NONE.
        /// </summary>
        public static CEnum.CallMode IsTakeOver = CEnum.CallMode.CALLMODE_NONE;
        public static CEnum.DocumentType DocumentType = CEnum.DocumentType.CSV;
        public static CEnum.FollowMeType FollowMeType = CEnum.FollowMeType.Office;
        public static string strFollowMePhoneNumber = string.Empty;
        public static CEnum.CommonContactDisplayMode eComContactDispMode = CEnum.CommonContactDisplayMode.None;
        /// <summary>
        /// A double starting at 0, with no unit enforced here. The three flags below start false.
        /// </summary>
        public static double ContactNameAutoUpdateInterval = 0;
        public static bool bIsContactNameAutoUpdate = false;
        public static bool bIsContNameAutoUpdateSettingChanged = false;
        public static bool bIsAutoUpdateRetreiveContactName = false;

        /// <summary>
        /// Call state kept as text, with both fields starting at "Idle". Comparisons with == on
        /// strings are ordinal and case-sensitive, so "idle" would not match.
        /// </summary>
        public static string strCallState = "Idle";
        public static string strLoginCallState = "Idle";
        /// <summary>
        /// No initialiser, so it holds the default of CDataStrucMain.LineStatus until assigned.
        /// </summary>
        public static CDataStrucMain.LineStatus strCallStatus;
        public static string HangUpCallerID = string.Empty;
        public static string ClearedCallID = string.Empty;
        public static string strLastCallID = string.Empty;
        public static string strPrevCallID = string.Empty;
        public static string strRetrieveCallID = string.Empty;
        public static string strAnswerCallID = string.Empty;
        public static string strCWaitCallID = string.Empty;
        public static string strLastCHold = string.Empty;
        public static string strUnscreenedCallID = string.Empty;
        public static string strDoorphoneCallID = string.Empty;
        public static string strVMTransfer = string.Empty;
        public static string str2WayRecCallerID = string.Empty;
        /// <summary>
        /// Starts null, as does strLastTMRCallerID, while the other call-related strings start
        /// empty. string.IsNullOrEmpty covers both starting states.
        /// </summary>
        public static string strMessagewaiting = null;
        public static string strLastDialedNum = string.Empty;
        public static string strDialRemain = string.Empty;
        public static string strLastTMRCallerID = null;
        public static string strCallBackNumber = string.Empty;
        public static string strLeaveVMExt = string.Empty;
        public static string strVMPassword = string.Empty;
        /// <summary>Account code put in front of the next number dialled.</summary>
        public static string strAccountCode = string.Empty;
        public static string SelectedPickupContact = string.Empty;
        public static int SelectedPickupAsscID = 0;
        /// <summary>
        /// Starts at -1, as does iExportCounter, so a value of 0 or more only appears after
        /// assignment.
        /// </summary>
        public static int iCallBackID = -1;
        public static int iCCMode = 0;
        public static int iCMain_Height = 0;
        public static int iSearchDial = 0;
        public static int iMessageLog = 20;
        public static int iExportCounter = -1;
        /// <summary>
        /// CounterAbsent and CounterLoginState both start at -123 rather than zero. Code checking
        /// for an unchanged counter must compare with that value.
        /// </summary>
        public static int CounterAbsent = -123;
        public static int CounterLoginState = -123;
        public static List<string> ChatCallBackExtensionList = new List<string>();
        public static List<string> listAmStr = new List<string>();
        /// <summary>
        /// The three points start at (0, 0). Point is a struct, so each field holds its own value
        /// and copies made from it are independent.
        /// </summary>
        public static Point P_BuffLocation = new Point(0, 0);
        public static Point ptCallLastPos = new Point(0, 0);
        public static Point ptTMRLastPos = new Point(0, 0);
        /// <summary>
        /// Both arrays have 20 slots, so valid indexes are 0 to 19 and index 20 throws. The bool
        /// slots start false and the Color slots start as the default Color, which equals
        /// Color.Empty.
        /// </summary>
        public static bool[] absentForeColor_Available = new bool[20];
        public static Color[] absentForeColor_Load = new Color[20];

        /// <summary>
        /// First: a listen-in is in progress; Second: its StIsListenInParam.
        /// </summary>
        public static Pair pIsListenIn = new Pair(false, new StIsListenInParam());
        public static StOutlookInfo outlookInfo = new StOutlookInfo();
        /// <summary>
        /// These Outlook fields start empty or false and are set independently of the outlookInfo
        /// struct above.
        /// </summary>
        public static string OutlookCallToBeAnswered = string.Empty;
        public static string OutlookFindName = string.Empty;
        public static string OutlookFindNumber = string.Empty;
        public static bool OutlookResult = false;

        public static bool CallCtrlPopUpEnable = true;
        public static bool bCloseCallControl = false;
        public static bool bIsCOLine = false;
        public static bool bIsCallBack = false;
        public static bool bIsCalltoVM = false;
        public static bool bIsExporting = false;
        public static bool bIsHold = false;
        public static bool bIsHoldingEnd = false;
        public static bool bIsIdleAbsentMessageClear = false;
        public static bool bIsLeaveVM = false;
        public static bool bIsMacroChanged = false;
        public static bool bIsPickUpCall = false;
        public static bool bIsRecordVM = false;
        public static bool bIsVMChange = false;
        public static bool bIsVMTranfer = false;
        public static bool bTrasferOnGoing = false;
        public static bool bUpdateDevInfo = false;
        public static bool boBasicPBXModeFirstState = false;
        public static bool boContactListPopUp = false;
        public static bool boDropTransfer = false;
        public static bool boUpdateAbMsgIcon = false;
        public static bool boUpdateAbsent = false;
        public static bool boUpdateContactList = false;

        /// <summary>
        /// Two-way recording flag. The call windows read it as CData.b2WayRec, so both names are
        /// one value.
        /// </summary>
        public static bool b2WayRec
        {
            // No backing field here, so the value lives in CData and starts as whatever CData
            // holds. Writes through either name are seen through both.
            get { return CData.b2WayRec; }
            set { CData.b2WayRec = value; }
        }

        /// <summary>
        /// The transfer-button behaviour. The call window sets it as CData.transferButton, so
        /// both names are one value.
        /// </summary>
        public static CData.TransferButton transferButton
        {
            // Like b2WayRec, this only forwards to CData.transferButton, so the two names can
            // never disagree.
            get { return CData.transferButton; }
            set { CData.transferButton = value; }
        }

        #endregion

        #region Shared data objects

        /// <summary>
        /// Each object is created once during static initialisation of the class. Every reader gets
        /// the same instance, so changes made through one caller are seen by all.
        /// </summary>
        public static CA.DataStructure.clsCommonData m_CommonData = new CA.DataStructure.clsCommonData();
        public static CA.DataAccess.clsConferenceData m_ConferenceData = new CA.DataAccess.clsConferenceData();
        public static CA.DataAccess.clsRequestManagerData m_RequestManagerData = new CA.DataAccess.clsRequestManagerData();

        #endregion
    }
}
