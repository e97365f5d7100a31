/*
 * Holds the main form's shared static call state, the two small structs that carry conference and
 * call-event data, and the delegate types that match each client-engine result or event payload.
 * It also picks a window size from the screen width, disposes the form, and builds the form's
 * layout. The hashtables and flags are public static, so every CMain instance and any other class
 * see and change the same values. Disposal logs out through the client engine before any controls
 * are released. The layout puts the ICD panel and the top panel side by side below a menu panel,
 * and adds a tray menu with Show and Exit items.
 */
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Windows.Forms;
using static ClientEngine.DataStructure.CDataStrucPBXEvent;
using static ClientEngine.DataStructure.CDataStrucPBXEvent.MessageWaitingEvent;

namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        #region "*** Private Variable ***"
        /// <summary>
        /// Private static and set to zero here, so any later assignment is shared by every CMain
        /// instance.
        /// </summary>
        private static int WM_CARESTORE = 0;
        #endregion

        #region "Declare Variable"
        /// <summary>
        /// The static event starts with no handlers. Raising it while it is still null would throw,
        /// so raise it only after a null check. Being internal, only code in this assembly can
        /// subscribe.
        /// </summary>
        internal static event EventHandler UpdateSpeedDial = null;
        #region "*** Variable ***"
        /// <summary>
        /// Starts false. It is static, so one value is shared across the process rather than kept
        /// per form.
        /// </summary>
        public static Boolean bIsload = false;
        /// <summary>
        /// Holds 15000. It is private static and is not readonly, so any change here affects all
        /// instances.
        /// </summary>
        private static int ReconInterval20 = 15000;
        /// <summary>
        /// The non-generic Hashtable stores keys and values as object, so readers must cast each
        /// entry they take out. Hashtable allows many readers but only one writer at a time, so
        /// writes from different threads need outside locking.
        /// </summary>
        static public Hashtable htIncomingCalls = new Hashtable();
        static public Hashtable htActiveCalls = new Hashtable();
        static public Hashtable htCallBack = new Hashtable();
        /// <summary>
        /// Starts null. A Pair holds two untyped objects in First and Second, so check for null
        /// before reading them and cast each part.
        /// </summary>
        static public Pair pRedirect = null;

        /// <summary>
        /// Another public static object-keyed table. Like the call tables above, its entries need
        /// casting on read.
        /// </summary>
        static public Hashtable htTxtMemoReminder = new Hashtable();
        static public Hashtable htParkedCall = new Hashtable();

        static public Hashtable htLongDistanceCall = new Hashtable();
        /// <summary>
        /// A static counter starting at zero. An int increment is not atomic, so updates from more
        /// than one thread can be lost.
        /// </summary>
        static public int m_speedDialCounter = 0;
        /// <summary>
        /// Both of these flags start false. Their value lasts for the life of the process unless
        /// code resets them.
        /// </summary>
        static public Boolean bIsBackFirstSetting = false;
        private static Boolean bIsAcqSuccess = false;
        static public Boolean bIsCAServerRestart = false;

        /// <summary>
        /// Starts false. As a public static field, any class can set it, and the value stays set
        /// until something clears it.
        /// </summary>
        static public Boolean bByPassLANDisconnEvent = false;

        /// <summary>
        /// Eleven toolbar item names. The array is public and not readonly, so callers can replace
        /// single elements or the whole array. Lookups against it are ordinary case-sensitive
        /// string comparisons unless the caller chooses otherwise.
        /// </summary>
        public static string[] supportedButtons = new string[] {
            "tsHangUp",
            "tsAnswerCall",
            "tsRedirectCall",
            "tsTransferCall",
            "tsHoldCall",
            "tsParkCallAuto",
            "tsRecordVM",
            "tsStopRecording",
            "tsTransferVM",
            "tsWriteMemo",
            "tsRetrieveCall"
        };

        #region "*** CD1600-0859: Shutting down CA when CAS or CAM process restarted by monitoring tool ***"
        /// <summary>
        /// true:  going to exit CA
        /// false: do not exit CA
        /// </summary>
        public static bool bIsShuttingDown = false;
        /// <summary>
        /// true:  LAN disconnected state
        /// false: LAN restored state
        /// </summary>
        public static Boolean bIsMainServerLanDisconnected = false;
        #endregion

        #endregion

        #region "struct"

        /// <summary>
        /// Call join message struct
        /// </summary>
        public struct ConfIPInfo
        {
            /// <summary>
            /// The IP-address lookup result that goes with the invite and the extension below.
            /// </summary>
            public CDataStrucPBXControl.GetCAIPAddress result;
            public DataStructure.JoinInviteInfo info;
            public string extensionNo;

            /// <summary>
            /// Sets all three fields. Older C# struct constructors must assign every field before
            /// they return, so none of these can be dropped.
            /// </summary>
            public ConfIPInfo(string ExtensionNo, DataStructure.JoinInviteInfo Info, CDataStrucPBXControl.GetCAIPAddress Result)
            {
                extensionNo = ExtensionNo;
                info = Info;
                result = Result;
            }
        }

        /// <summary>
        /// arrange internal call event
        /// </summary>
        public struct CallEvent
        {
            /// <summary>
            /// The values run from 0 to 4. default(CSTAType), and so the CstaType of a default
            /// CallEvent, is DeviceCallStatusEvent because its value is 0.
            /// </summary>
            public enum CSTAType
            {
                DeviceCallStatusEvent = 0,
                CallStatusEvent = 1,
                ConfGroupFlowEvent = 2,
                Response_GetCallInfo = 3,
                RingStatusEvent = 4,
            }

            /// <summary>
            /// Picks how EventType and Event should be read. A receiver must cast those two object
            /// fields to the types that match this kind.
            /// </summary>
            public CSTAType CstaType;
            /// <summary>
            /// Typed as object, so enum or struct values stored here are boxed and must be unboxed
            /// to their exact type.
            /// </summary>
            public object EventType;
            public object Event;

            /// <summary>
            /// Assigns all three fields, in the same order as the parameters.
            /// </summary>
            public CallEvent(CSTAType cstaType, object eventType, object eventObj)
            {
                CstaType = cstaType;
                EventType = eventType;
                Event = eventObj;
            }
        }

        #endregion 
        #region "Delegate"
        /// <summary>
        /// Each delegate below takes the single result or event structure of one engine operation
        /// and returns void, so a handler method must match that structure type exactly.
        /// </summary>
        public delegate void Delegate_APIErrorEvent();
        public delegate void Delegate_AbsentMessageEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.AbsentMessageEvent result);
        public delegate void Delegate_AgentLoginStatusEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.AgentLoginStatusEvent result);
        public delegate void Delegate_AllAgentLoginStatusEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.AllAgentLoginStatusEvent result);
        public delegate void Delegate_AnswerCall(ClientEngine.DataStructure.CDataStructCallControl.AnswerCall result);
        public delegate void Delegate_BackInServiceEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.BackInServiceEvent result);
        public delegate void Delegate_BusyOverride(ClientEngine.DataStructure.CDataStructCallControl.BusyOverride result);

        public delegate void Delegate_ButtonPress(ClientEngine.DataStructure.CDataStructCallControl.ButtonPress result);
        public delegate void Delegate_ButtonPressEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.ButtonPressEvent result);
        public delegate void Delegate_CALogin(ClientEngine.DataStructure.CDataStrucPBXControl.CALogin result);
        public delegate void Delegate_CALoginStateEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.CALoginStateEvent result);
        public delegate void Delegate_CALogout(ClientEngine.DataStructure.CDataStrucPBXControl.CALogout result);
        public delegate void Delegate_CALougoutEvent(ClientEngine.DataStructure.CDataStrucPBXControl.CALogoutEvent result);
        public delegate void Delegate_CAServerContactAvailabilityEvent(ClientEngine.DataStructure.CDataStrucServerInfor.CAServerContactAvailabilityEvent result);
        public delegate void Delegate_CAServerDataChangedEvent(ClientEngine.DataStructure.CDataStrucServerInfor.CAServerDataChangedEvent result);
        public delegate void Delegate_CAServerRestartEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.CAServerRestartEvent result);
        public delegate void Delegate_CAServerVerifyLogin(CDataStrucServerInfor.CAServerVerifyLogin result);
        /// <summary>
        /// Unlike its neighbours, this delegate takes a bare dial string instead of an engine
        /// result structure.
        /// </summary>
        public delegate void Delegate_CATSPMakeCall(string dialNumber);
        public delegate void Delegate_CallBack(ClientEngine.DataStructure.CDataStructCallControl.CallBack result);
        public delegate void Delegate_CallBackInvoke(ClientEngine.DataStructure.CDataStructCallControl.CallBackInvoke result);
        public delegate void Delegate_CallBackMessageEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.CallBackMessageEvent result);
        public delegate void Delegate_CallBackNotificationEvent(ClientEngine.DataStructure.CDataStrucServerInfor.CallBackNotificationEvent result);
        public delegate void Delegate_CallInformationEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.CallInformationEvent result);
        public delegate void Delegate_CallPickup(ClientEngine.DataStructure.CDataStructCallControl.CallPickup result);
        public delegate void Delegate_CallWaiting(ClientEngine.DataStructure.CDataStructCallControl.CallWaiting result);
        public delegate void Delegate_CancelWrapUp(ClientEngine.DataStructure.CDataStrucICDGroup.CancelWrapUp result);
        public delegate void Delegate_ChangeLoginPassword(ClientEngine.DataStructure.CDataStrucPBXControl.ChangeLoginPassword result);
        public delegate void Delegate_ClearConnection(ClientEngine.DataStructure.CDataStructCallControl.ClearConnection result);
        /// <summary>
        /// These three have no access modifier, so they are private to CMain. Each takes one flag
        /// that chooses a forced close.
        /// </summary>
        delegate void Delegate_CloseConferenceManagement(Boolean IsForceClose);
        delegate void Delegate_CloseConferenceRoom(Boolean IsForceClose);
        delegate void Delegate_CloseConferenceRoomEdit(Boolean IsForceClose);
        public delegate void Delegate_ConfGroupFlowStatusEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.ConfGroupFlowStatusEvent result);
        public delegate void Delegate_ConfGroupStatusEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.ConfGroupStatusEvent result);
        public delegate void Delegate_ConferenceCall(ClientEngine.DataStructure.CDataStructCallControl.ConferenceCall result);
        public delegate void Delegate_ConferencedEvent(ClientEngine.DataStructure.CDataStrucCallStatusEvent.ConferencedEvent result);
        public delegate void Delegate_ConnectionClearedEvent(ClientEngine.DataStructure.CDataStrucCallStatusEvent.ConnectionClearedEvent result);
        public delegate void Delegate_DNDOverride(ClientEngine.DataStructure.CDataStructCallControl.DNDOverride result);
        public delegate void Delegate_DeleteMessageWaiting(ClientEngine.DataStructure.CDataStructCallControl.DeleteMessageWaiting result);
        public delegate void Delegate_DeliveredEvent(ClientEngine.DataStructure.CDataStrucCallStatusEvent.DeliveredEvent result);
        public delegate void Delegate_DeviceCallStatusEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.DeviceCallStatusEventResult result);
        public delegate void Delegate_DeviceLineStatusEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.DeviceLineStatusEvent result);
        public delegate void Delegate_DeviceServiceStatusEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.DeviceServiceStatusEvent result);
        public delegate void Delegate_DialDigit(ClientEngine.DataStructure.CDataStructCallControl.DialDigits result);
        public delegate void Delegate_DivertedEvent(ClientEngine.DataStructure.CDataStrucCallStatusEvent.DivertedEvent result);
        public delegate void Delegate_DoorOpen(ClientEngine.DataStructure.CDataStructCallControl.DoorOpen result);
        public delegate void Delegate_EstablishedEvent(ClientEngine.DataStructure.CDataStrucCallStatusEvent.EstablishedEvent result);
        public delegate void Delegate_FailedEvent(ClientEngine.DataStructure.CDataStrucCallStatusEvent.FailedEvent result);


        public delegate void Delegate_GetAbsentMessage(ClientEngine.DataStructure.CDataStructGetListMember.GetAbsentMessage result);
        public delegate void Delegate_GetAgentLoginStatus(ClientEngine.DataStructure.CDataStrucICDGroup.GetAgentLoginStatus result);
        public delegate void Delegate_GetAllAbsentMessage(ClientEngine.DataStructure.CDataStructGetListMember.GetAllAbsentMessage result);
        public delegate void Delegate_GetAllCallLockLog(ClientEngine.DataStructure.CDataStructGetListMember.GetAllCallLockLogResult result);
        public delegate void Delegate_GetAllFwdDnd(ClientEngine.DataStructure.CDataStructGetListMember.GetAllFwdDnd result);
        public delegate void Delegate_GetAllRemoteLock(ClientEngine.DataStructure.CDataStructGetListMember.GetAllRemoteLockResult result);
        public delegate void Delegate_GetAllSxdpMasterExtension(ClientEngine.DataStructure.CDataStructGetListMember.GetAllSxdpMaster result);
        public delegate void Delegate_GetAllTenantSpeedDialRevision(ClientEngine.DataStructure.CDataStrucPBXControl.GetAllTenantSpeedDialRevisionResult result);
        /// <summary>
        /// Takes a generic list of speed-dial entries rather than one wrapper result object.
        /// </summary>
        public delegate void Delegate_GetAllTenantSystemSpeedDial(List<ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial> result);
        public delegate void Delegate_GetAllWakeUpList(ClientEngine.DataStructure.CDataStructGetListMember.GetAllWakeUpListResult result);
        public delegate void Delegate_GetBroadcastGroupList(CDataStructGetListMember.GetBroadcastGroupList result);
        public delegate void Delegate_GetBroadcastGroupMember(CDataStructGetListMember.GetBroadcastGroupMember result);
        public delegate void Delegate_GetCAEnabledICDGroupList(CDataStrucICDGroup.GetCAEnabledICDGroupList result);
        public delegate void Delegate_GetCAIPAddress(CDataStrucPBXControl.GetCAIPAddress result);
        public delegate void Delegate_GetCALoginState(CDataStrucPBXControl.GetCALoginState result);
        public delegate void Delegate_GetCAServerCOSManagerSetting(CDataStrucServerInfor.CAServerCOSManagerSetting result);
        public delegate void Delegate_GetCAServerComContactList(CDataStrucServerInfor.GetCAServerComContactList result);
        public delegate void Delegate_GetCAServerDataRevision(CDataStrucServerInfor.GetCAServerDataRevision result);
        public delegate void Delegate_GetCAServerDialModification(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerDialModification result);
        public delegate void Delegate_GetCAServerFunctionList(CDataStrucServerInfor.GetCAServerFunctionList result);
        public delegate void Delegate_GetCAServerFunctionName(CDataStrucServerInfor.GetCAServerFunctionName result);
        public delegate void Delegate_GetCAServerLdapInfoListResult(ClientEngine.DataStructure.CDataStrucServerInfor.LdapInfoListResult result);
        public delegate void Delegate_GetCAServerLicenseInfo(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerLicenseInfo result);
        public delegate void Delegate_GetCAServerMissedCall(CDataStrucServerInfor.GetCAServerMissedCall result);
        public delegate void Delegate_GetCAServerNetworkDepartment(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerNetworkDepartment result);
        public delegate void Delegate_GetCAServerOtherCAServersInfo(CDataStrucServerInfor.GetCAServerOtherCAServersInfo result);
        public delegate void Delegate_GetCAServerScheduleList(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerScheduleList result);
        public delegate void Delegate_GetCAServerSystemAlarm(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerSystemAlarm result);
        public delegate void Delegate_GetCAServerUserProfile(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerUserProfile result);
        public delegate void Delegate_GetCAServerVMInfo(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerVMInfo result);
        public delegate void Delegate_GetCOSSettingList(CDataStructGetListMember.GetCOSSettingListResult result);
        public delegate void Delegate_GetCallInfo(CDataStructCallControl.GetCallInfo result);
        public delegate void Delegate_GetCentralizedVMList(ClientEngine.DataStructure.CDataStructGetListMember.GetCentralizedVMListResult result);
        public delegate void Delegate_GetConfGroupAttendeeList(CDataStructGetListMember.GetConfGroupAttendeeListResult result);
        public delegate void Delegate_GetConfGroupCallMode(CDataStrucPBXControl.GetConfGroupCallModeResult result);
        public delegate void Delegate_GetConfGroupList(CDataStructGetListMember.GetConfGroupListResult result);
        public delegate void Delegate_GetConfGroupMemberList(CDataStructGetListMember.GetConfGroupMemberListResult result);
        public delegate void Delegate_GetDeviceLocation(ClientEngine.DataStructure.CDataStrucPBXControl.GetDeviceLocation result);
        public delegate void Delegate_GetDoorphoneList(CDataStructGetListMember.GetDoorphoneList result);
        public delegate void Delegate_GetExchangeScheduleKeyword(ClientEngine.DataStructure.CDataStrucServerInfor.GetExchangeScheduleKeywordList result);
        public delegate void Delegate_GetExtDevData(ClientEngine.DataStructure.CDataStructGetListMember.GetExtDevData result);
        public delegate void Delegate_GetExtensionGroupList(CDataStructGetListMember.GetExtensionGroupList result);
        public delegate void Delegate_GetExtensionGroupMember(CDataStructGetListMember.GetExtensionGroupMember result);
        public delegate void Delegate_GetExternalPager(ClientEngine.DataStructure.CDataStructGetListMember.GetExternalPager result);
        public delegate void Delegate_GetExternalSensorList(ClientEngine.DataStructure.CDataStructGetListMember.GetExternalSensorList result);
        public delegate void Delegate_GetFeatureList(CDataStructGetListMember.GetFeatureList result);
        public delegate void Delegate_GetFwdDnd(CDataStructGetListMember.GetFwdDnd result);
        public delegate void Delegate_GetGenericNetworkServerID(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerIDResult result);
        public delegate void Delegate_GetGenericServerVersion(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerVersion result);
        public delegate void Delegate_GetICDGroupLoginLogoutState(ClientEngine.DataStructure.CDataStructGetListMember.GetICDGroupLoginLogoutState result);
        public delegate void Delegate_GetIncomingGroupList(CDataStructGetListMember.GetIncomingGroupList result);
        public delegate void Delegate_GetIncomingGroupMember(CDataStructGetListMember.GetIncomingGroupMember result);
        public delegate void Delegate_GetMessageWaiting(ClientEngine.DataStructure.CDataStructGetListMember.GetMessageWaiting result);
        public delegate void Delegate_GetNetworkInterfaceDeviceList(ClientEngine.DataStructure.CDataStructGetListMember.GetNetworkInterfaceDeviceList result);
        public delegate void Delegate_GetPagingGroup(CDataStructGetListMember.GetPagingGroup result);
        public delegate void Delegate_GetParkDevice(CDataStructGetListMember.GetParkDevice result);
        public delegate void Delegate_GetPbxNumber(ClientEngine.DataStructure.CDataStructGetListMember.GetPbxNumberResult result);
        public delegate void Delegate_GetSVMList(CDataStructGetListMember.GetSVMList result);
        /// <summary>
        /// The only delegate in this group with no parameter, so the handler gets no payload.
        /// </summary>
        public delegate void Delegate_GetScheduleListEvent();
        public delegate void Delegate_GetSupervisorReport(CDataStrucPBXControl.GetSupervisorReport result);
        public delegate void Delegate_GetSystemDataInfoCOS(CDataStrucPBXControl.GetSystemDataInfoCOSResult result);
        public delegate void Delegate_GetSystemDataInfoCallLockLog(CDataStrucServerInfor.GetSystemDataInfoCallLockLog result);
        public delegate void Delegate_GetSystemDataInfoRemoteLock(CDataStrucServerInfor.GetSystemDataInfoRemoteLock result);
        public delegate void Delegate_GetSystemDataInfoSxdpMaster(CDataStrucPBXControl.GetSystemDataInfoSxdpMaster result);
        public delegate void Delegate_GetSystemDataInfoWakeUp(ClientEngine.DataStructure.CDataStrucServerInfor.GetSystemDataInfoWakeUp result);
        public delegate void Delegate_GetSystemID(CDataStrucPBXControl.GetSystemID result);
        public delegate void Delegate_GetSystemInformation(CDataStrucPBXControl.GetSystemInformation result);
        public delegate void Delegate_GetSystemSpeedDial(ClientEngine.DataStructure.CDataStructGetListMember.GetSystemSpeedDial result);
        public delegate void Delegate_GetTimeService(CDataStrucPBXControl.GetTimeService result);
        public delegate void Delegate_GetTrunkGroupList(CDataStructGetListMember.GetTrunkGroupList result);
        public delegate void Delegate_GetTrunkGroupMember(CDataStructGetListMember.GetTrunkGroupMember result);
        public delegate void Delegate_GetUMGroupList(CDataStructGetListMember.GetUMGroupList result);
        public delegate void Delegate_GetUMGroupMember(CDataStructGetListMember.GetUMGroupMember result);
        public delegate void Delegate_GetVMGroupList(CDataStructGetListMember.GetVMGroupList result);
        public delegate void Delegate_GetVMGroupMember(CDataStructGetListMember.GetVMGroupMember result);
        public delegate void Delegate_HeldEvent(ClientEngine.DataStructure.CDataStrucCallStatusEvent.HeldEvent result);
        public delegate void Delegate_HoldCall(CDataStructCallControl.HoldCall result);
        public delegate void Delegate_ICDGroupLogin(CDataStrucICDGroup.ICDGroupLogin result);
        public delegate void Delegate_ICDGroupLogout(CDataStrucICDGroup.ICDGroupLogout result);
        public delegate void Delegate_ICDGroupMonitorEvent(CDataStrucPBXEvent.ICDGroupMonitorEvent result);
        public delegate void Delegate_ICDGroupReportEvent(CDataStrucPBXEvent.ICDGroupReportEvent result);
        public delegate void Delegate_LANDisconnectedEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.LANDisconnectedEvent result);
        public delegate void Delegate_LeaveMessageWaiting(CDataStructCallControl.LeaveMessageWaiting result);
        public delegate void Delegate_ListenIn(CDataStructCallControl.ListenIn result);
        public delegate void Delegate_LocalAlarmEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.LocalAlarmEvent result);
        public delegate void Delegate_LocationStatusEvent(CDataStrucPBXEvent.LocationStatusEvent result);
        public delegate void Delegate_MakeCall(CDataStructCallControl.MakeCall result);
        public delegate void Delegate_MessageWaitingEvent(CDataStrucPBXEvent.MessageWaitingEvent result);
        /// <summary>
        /// Private, and takes the CallEvent struct by value, so the handler works on a copy of the
        /// struct.
        /// </summary>
        delegate void Delegate_NotifyCallEventToUI(CallEvent info);
        /// <summary>
        /// Private, and takes the group number as a plain int.
        /// </summary>
        delegate void Delegate_OpenConferenceRoom(int GroupNo);
        public delegate void Delegate_OriginatedEvent(CDataStrucCallStatusEvent.OriginatedEvent result);
        public delegate void Delegate_OutOfServiceEvent(CDataStrucPBXEvent.OutOfServiceEvent result);
        public delegate void Delegate_PBXConnectedEvent(CDataStrucPBXEvent.CAServerPBXConnectEvent result);
        public delegate void Delegate_PBXDisconnectedEvent(CDataStrucPBXEvent.CAServerPBXConnectEvent result);
        public delegate void Delegate_ParkCall(CDataStructCallControl.ParkCall result);
        public delegate void Delegate_ParkRetrieve(CDataStructCallControl.ParkRetrieve result);
        public delegate void Delegate_PrepareConference(CDataStructCallControl.PrepareConference result);
        #endregion
        #endregion

        /// <summary>
        /// Scales the primary screen width by the GetScaling factor, then picks one of three width
        /// bands. Only the Width of the two reference sizes is compared. Their heights play no
        /// part. Convert.ToInt32 rounds halves to even, so 1366 × 1.25 = 1707.5 becomes 1708. For
        /// example, a 1024-wide screen with a factor of 1.25 gives 1280, which falls in the middle
        /// band and returns 325×486 when the left window is hidden, or 665×486 when it is not.
        /// </summary>
        private System.Drawing.Size ChangeSizeByResolution(Boolean LeftWindowIsHide)
        {
            System.Drawing.Size cSizeResolution = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Size;

            // CAP-25AD: Fix the layout issue of 125% zoom-in screen
            GetScaling scaling = new GetScaling();
            float resolution = scaling.getScalingFactor() * cSizeResolution.Width;
            cSizeResolution.Width = Convert.ToInt32(resolution);

            System.Drawing.Size cSize1024 = new System.Drawing.Size(1024, m_HeightOfWindow);
            System.Drawing.Size cSize1280 = new System.Drawing.Size(1280, 1024);
            System.Drawing.Size cSize;

            if (LeftWindowIsHide)
            {
                // A width of 1024 or less, after scaling, gives the smallest size.
                if ((cSizeResolution.Width <= cSize1024.Width))
                {
                    cSize = new System.Drawing.Size(261, 390);
                }
                else if ((cSizeResolution.Width > cSize1024.Width) && !(cSizeResolution.Width > cSize1280.Width))
                {
                    // This band runs from 1025 to 1280 inclusive. A scaled width of exactly 1280
                    // still lands here.
                    cSize = new System.Drawing.Size(325, 486);
                }
                else if ((cSizeResolution.Width > cSize1280.Width))
                {
                    // Any scaled width above 1280 gets the largest size.
                    cSize = new System.Drawing.Size(493, 736);
                }
                else
                {
                    cSize = default(System.Drawing.Size);
                }
            }
            else
            {
                // The same three bands apply when the left window is shown. Each height matches
                // the hidden case, but the width is roughly doubled so both panes fit.
                if ((cSizeResolution.Width <= cSize1024.Width))
                {
                    cSize = new System.Drawing.Size(534, 390);
                }
                else if ((cSizeResolution.Width > cSize1024.Width) && !(cSizeResolution.Width > cSize1280.Width))
                {
                    cSize = new System.Drawing.Size(665, 486);
                }
                else if ((cSizeResolution.Width > cSize1280.Width))
                {
                    cSize = new System.Drawing.Size(1008, 736);
                }
                else
                {
                    cSize = default(System.Drawing.Size);
                }
            }
            return cSize;
        }

        /// <summary>
        /// Logs out through the client engine first, passing false. This happens whether or not
        /// disposing is true. It then closes the function key bar if myCA exists. Designer
        /// components are released only on the disposing path, and base disposal always runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CClientEngineClientIF.CALogout(false);
            if (myCA != null)
            {
                myCA.CloseFunctionKeyBar();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the panels, the table and the tray menu, and suspends layout while they are set
        /// up. The table has two columns: pnl_ICD in column 0 and pnl_top in column 1, which has a
        /// minimum width of m_ProDefaultWidth. The SetChildIndex calls leave the table at index 0
        /// and panelMenu behind it. Docked controls are laid out from the highest index down, so
        /// the top-docked menu takes its strip first and the fill-docked table gets the rest. Fonts
        /// use CDataBuffer.FontType. Form events are wired to their handlers before layout resumes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMain));
            this.pnl_top = new System.Windows.Forms.Panel();
            this.SysTrayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.restoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnl_ICD = new System.Windows.Forms.Panel();
            this.panelMenu = new System.Windows.Forms.Panel();
            this.tblpMain = new System.Windows.Forms.TableLayoutPanel();
            this.SysTrayMenu.SuspendLayout();
            this.tblpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_top
            // 
            this.pnl_top.AutoSize = true;
            this.pnl_top.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnl_top.BackColor = System.Drawing.Color.Transparent;
            this.pnl_top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_top.Font = new System.Drawing.Font(CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnl_top.Location = new System.Drawing.Point(515, 0);
            this.pnl_top.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_top.MinimumSize = new System.Drawing.Size(m_ProDefaultWidth, 685);
            this.pnl_top.Name = "pnl_top";
            this.pnl_top.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnl_top.Size = new System.Drawing.Size(491, 696);
            this.pnl_top.TabIndex = 0;
            // 
            // SysTrayMenu
            // 
            this.SysTrayMenu.BackColor = System.Drawing.Color.Snow;
            this.SysTrayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restoreToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.SysTrayMenu.Name = "SysTrayMenu";
            this.SysTrayMenu.Size = new System.Drawing.Size(110, 48);
            // 
            // restoreToolStripMenuItem
            // 
            this.restoreToolStripMenuItem.BackColor = System.Drawing.Color.Snow;
            this.restoreToolStripMenuItem.Font = new System.Drawing.Font(CDataBuffer.FontType, 9F, System.Drawing.FontStyle.Bold);
            this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
            this.restoreToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.restoreToolStripMenuItem.Text = "Show";
            this.restoreToolStripMenuItem.Click += new System.EventHandler(this.restoreToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // pnl_ICD
            // 
            this.pnl_ICD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_ICD.Font = new System.Drawing.Font(CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnl_ICD.Location = new System.Drawing.Point(0, 0);
            this.pnl_ICD.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_ICD.Name = "pnl_ICD";
            this.pnl_ICD.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnl_ICD.Size = new System.Drawing.Size(515, 696);
            this.pnl_ICD.TabIndex = 1;
            // 
            // panelMenu
            // 
            this.panelMenu.AutoSize = true;
            this.panelMenu.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMenu.Font = new System.Drawing.Font(CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelMenu.Location = new System.Drawing.Point(1, 36);
            this.panelMenu.Margin = new System.Windows.Forms.Padding(0);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(1006, 0);
            this.panelMenu.TabIndex = 2;
            // 
            // tblpMain
            // 
            this.tblpMain.AutoSize = true;
            this.tblpMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblpMain.ColumnCount = 2;
            this.tblpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpMain.Controls.Add(this.pnl_ICD, 0, 0);
            this.tblpMain.Controls.Add(this.pnl_top, 1, 0);
            this.tblpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblpMain.Font = new System.Drawing.Font(CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tblpMain.Location = new System.Drawing.Point(1, 36);
            this.tblpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblpMain.Name = "tblpMain";
            this.tblpMain.RowCount = 1;
            this.tblpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblpMain.Size = new System.Drawing.Size(1006, 696);
            this.tblpMain.TabIndex = 3;
            // 
            // CMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1008, 733);
            this.Controls.Add(this.tblpMain);
            this.Controls.Add(this.panelMenu);
            this.CShowHideTitleBar = true;
            this.Font = new System.Drawing.Font(CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CMain";
            this.ResizeAble = false;
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Communication Assistant";
            this.Activated += new System.EventHandler(this.CMain_Activated);
            this.Deactivate += new System.EventHandler(this.CMain_Deactivate_1);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CMain_FormClosed);
            this.Load += new System.EventHandler(this.CMain_Load);
            this.Shown += new System.EventHandler(this.CMain_Shown);
            this.LocationChanged += new System.EventHandler(this.CMain_LocationChanged);
            this.Resize += new System.EventHandler(this.CMain_Resize);
            this.Controls.SetChildIndex(this.panelMenu, 0);
            this.Controls.SetChildIndex(this.tblpMain, 0);
            this.SysTrayMenu.ResumeLayout(false);
            this.tblpMain.ResumeLayout(false);
            this.tblpMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
