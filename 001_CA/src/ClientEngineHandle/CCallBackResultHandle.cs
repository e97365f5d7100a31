/*
 * Connects the client engine's reply and event callbacks to the main window's handlers. The
 * constructor first has the engine set up its own callback layer. It then registers one lambda per
 * reply or event. Each lambda reads the matching m_Del* field of the main window only when the
 * engine fires it, and passes that handler and the engine's argument to Post. Post drops the call
 * when no handler is set or the window has no live handle; otherwise it queues the call on the UI
 * thread with BeginInvoke, so the engine's thread never waits for the handler. The main window
 * reference is the only shared state, and exactly one registration runs its handler directly on
 * the engine's thread.
 */
using System;
using System.Windows.Forms;
using ClientEngine.Controller;
using CA.Main;

namespace CA.ClientEngineHandle
{
    /// <summary>
    /// Registers a handler for every reply and event of the client engine. The engine calls them on
    /// its own threads; each is handed to the main window's matching m_Del* handler on the UI thread
    /// with BeginInvoke, since the handlers do not marshal themselves.
    /// </summary>
    public class CCallBackResultHandle
    {
        /// <summary>
        /// The window that owns every m_Del* handler and whose message queue Post uses. It is set
        /// once in the constructor and read by every registered lambda each time that lambda fires.
        /// </summary>
        private readonly CMain m_Main;

        /// <summary>
        /// main must not be null. The lambdas dereference m_Main on every callback, so a null
        /// window would not fail here; it would throw on the engine's thread at the first reply or
        /// event.
        /// </summary>
        public CCallBackResultHandle(CMain main)
        {
            // Assigned before any registration because the engine may fire a callback as soon as
            // it is registered, and every lambda reads this field.
            m_Main = main;

            // The engine's own handlers of the phone system's replies and events are set up first;
            // they feed the delegates registered below.
            CClientEngineClientIF.initCallBack();

            // Each lambda reads m_Main.m_DelX when the engine fires, not when the lambda is
            // registered. A handler that the window assigns or replaces after this constructor is
            // therefore still used, and one that is still null at that moment is skipped by Post
            // instead of failing.
            CClientEngineClientIF.AnswerCall_Result(r => Post(m_Main.m_DelAnswerCall, r));
            // The lambdas capture this instance, because they use the m_Main field and the
            // instance method Post. Whatever holds them therefore also keeps this object and the
            // main window reachable.
            CClientEngineClientIF.CALogin_Result(r => Post(m_Main.m_DelCALogin, r));
            CClientEngineClientIF.ClearConnection_Result(r => Post(m_Main.m_DelClearConnection, r));
            CClientEngineClientIF.DialDigits_Result(r => Post(m_Main.m_DelDialDigit, r));
            CClientEngineClientIF.GetCALoginState_Result(r => Post(m_Main.m_DelGetCALoginState, r));
            CClientEngineClientIF.GetSystemID_Result(r => Post(m_Main.m_DelGetSystemID, r));
            CClientEngineClientIF.GetSystemInformation_Result(r => Post(m_Main.m_DelGetSystemInformation, r));
            CClientEngineClientIF.GetTimeService_Result(r => Post(m_Main.m_DelGetTimeService, r));
            CClientEngineClientIF.MakeCall_Result(r => Post(m_Main.m_DelMakeCall, r));
            CClientEngineClientIF.StartCAMonitor_Result(r => Post(m_Main.m_DelStartCAMonitor, r));
            CClientEngineClientIF.StartMonitor_Result(r => Post(m_Main.m_DelStartMonitor, r));
            CClientEngineClientIF.StopMonitor_Result(r => Post(m_Main.m_DelStopMonitor, r));
            CClientEngineClientIF.CALogout_Result(r => Post(m_Main.m_DelCALogout, r));
            CClientEngineClientIF.CallWaiting_Result(r => Post(m_Main.m_DelCallWaiting, r));
            CClientEngineClientIF.DNDOverride_Result(r => Post(m_Main.m_DelDNDOverride, r));
            CClientEngineClientIF.CallBack_Result(r => Post(m_Main.m_DelCallBack, r));
            CClientEngineClientIF.GetFeatureList_Result(r => Post(m_Main.m_DelGetFeatureList, r));
            CClientEngineClientIF.GetTrunkGroupList_Result(r => Post(m_Main.m_DelGetTrunkGroupList, r));
            CClientEngineClientIF.GetTrunkGroupMember_Result(r => Post(m_Main.m_DelGetTrunkGroupMember, r));
            CClientEngineClientIF.GetExtensionGroupList_Result(r => Post(m_Main.m_DelGetExtensionGroupList, r));
            CClientEngineClientIF.GetExtensionGroupMember_Result(r => Post(m_Main.m_DelGetExtensionGroupMember, r));
            CClientEngineClientIF.GetIncomingGroupList_Result(r => Post(m_Main.m_DelGetIncomingGroupList, r));
            CClientEngineClientIF.GetIncomingGroupMember_Result(r => Post(m_Main.m_DelGetIncomingGroupMember, r));
            CClientEngineClientIF.GetVMGroupList_Result(r => Post(m_Main.m_DelGetVMGroupList, r));
            CClientEngineClientIF.GetVMGroupMember_Result(r => Post(m_Main.m_DelGetVMGroupMember, r));
            CClientEngineClientIF.GetDoorphoneList_Result(r => Post(m_Main.m_DelGetDoorphoneList, r));
            CClientEngineClientIF.GetExternalSensorList_Result(r => Post(m_Main.m_DelGetExternalSensorList, r));
            CClientEngineClientIF.GetSVMList_Result(r => Post(m_Main.m_DelGetSVMList, r));
            CClientEngineClientIF.GetAbsentMessage_Result(r => Post(m_Main.m_DelGetAbsentMessage, r));
            CClientEngineClientIF.GetAllAbsentMessage_Result(r => Post(m_Main.m_DelGetAllAbsentMessage, r));
            CClientEngineClientIF.GetFwdDnd_Result(r => Post(m_Main.m_DelGetFwdDnd, r));
            CClientEngineClientIF.GetAllFwdDnd_Result(r => Post(m_Main.m_DelGetAllFwdDnd, r));
            CClientEngineClientIF.GetSystemSpeedDial_Result(r => Post(m_Main.m_DelGetSystemSpeedDial, r));
            CClientEngineClientIF.SetCAIPAddress_Result(r => Post(m_Main.m_DelSetCAIPAddress, r));
            CClientEngineClientIF.GetBroadcastGroupList_Result(r => Post(m_Main.m_DelGetBroadcastGroupList, r));
            CClientEngineClientIF.GetBroadcastGroupMember_Result(r => Post(m_Main.m_DelGetBroadcastGroupMember, r));
            CClientEngineClientIF.GetMessageWaiting_Result(r => Post(m_Main.m_DelGetMessageWaiting, r));
            CClientEngineClientIF.GetICDGroupLoginLogoutState_Result(r => Post(m_Main.m_DelGetICDGroupLoginLogoutState, r));
            CClientEngineClientIF.GetSupervisorReport_Result(r => Post(m_Main.m_DelGetSupervisorReport, r));
            CClientEngineClientIF.GetExtDevData_Result(r => Post(m_Main.m_DelGetExtDevData, r));
            CClientEngineClientIF.GetParkDevice_Result(r => Post(m_Main.m_DelGetParkDevice, r));
            CClientEngineClientIF.LeaveMessageWaiting_Result(r => Post(m_Main.m_DelLeaveMessageWaiting, r));
            CClientEngineClientIF.ChangeLoginPassword_Result(r => Post(m_Main.m_DelChangeLoginPassword, r));
            CClientEngineClientIF.SetAbsentMessage_Result(r => Post(m_Main.m_DelSetAbsentMessage, r));
            CClientEngineClientIF.SetFwdDnd_Result(r => Post(m_Main.m_DelSetFwdDnd, r));
            CClientEngineClientIF.SetSystemSpeedDial_Result(r => Post(m_Main.m_DelSetSystemSpeedDial, r));
            CClientEngineClientIF.CallPickup_Result(r => Post(m_Main.m_DelCallPickup, r));
            CClientEngineClientIF.GetCallInfo_Result(r => Post(m_Main.m_DelGetCallInfo, r));
            CClientEngineClientIF.PrepareTransfer_Result(r => Post(m_Main.m_DelPrepareTransfer, r));
            CClientEngineClientIF.TransferCall_Result(r => Post(m_Main.m_DelTransferCall, r));
            CClientEngineClientIF.HoldCall_Result(r => Post(m_Main.m_DelHoldCall, r));
            CClientEngineClientIF.PrepareConference_Result(r => Post(m_Main.m_DelPrepareConference, r));
            CClientEngineClientIF.ConferenceCall_Result(r => Post(m_Main.m_DelConferenceCall, r));
            CClientEngineClientIF.ParkCall_Result(r => Post(m_Main.m_DelParkCall, r));
            CClientEngineClientIF.TransferToVM_Result(r => Post(m_Main.m_DelTransferToVM, r));
            CClientEngineClientIF.TwoWayRec_Result(r => Post(m_Main.m_DelTwoWayRec, r));
            CClientEngineClientIF.SendDTMF_Result(r => Post(m_Main.m_DelSendDTMF, r));
            CClientEngineClientIF.SendFlash_Result(r => Post(m_Main.m_DelSendFlash, r));
            CClientEngineClientIF.SplitCall_Result(r => Post(m_Main.m_DelSplitCall, r));
            CClientEngineClientIF.RetrieveCall_Result(r => Post(m_Main.m_DelRetrieveCall, r));
            CClientEngineClientIF.ParkRetrieve_Result(r => Post(m_Main.m_DelParkRetrieve, r));
            CClientEngineClientIF.DoorOpen_Result(r => Post(m_Main.m_DelDoorOpen, r));
            CClientEngineClientIF.TollChange_Result(r => Post(m_Main.m_DelTollChange, r));
            CClientEngineClientIF.SetTimeService_Result(r => Post(m_Main.m_DelSetTimeService, r));
            CClientEngineClientIF.GetCAIPAddress_Result(r => Post(m_Main.m_DelGetCAIPAddress, r));
            CClientEngineClientIF.DeleteMessageWaiting_Result(r => Post(m_Main.m_DelDeleteMessageWaiting, r));
            CClientEngineClientIF.RedirectCall_Result(r => Post(m_Main.m_DelRedirectCall, r));
            CClientEngineClientIF.ListenIn_Result(r => Post(m_Main.m_DelListenIn, r));
            CClientEngineClientIF.BusyOverride_Result(r => Post(m_Main.m_DelBusyOverride, r));
            CClientEngineClientIF.TakeOver_Result(r => Post(m_Main.m_DelTakeOver, r));
            CClientEngineClientIF.GetAgentLoginStatus_Result(r => Post(m_Main.m_DelGetAgentLoginStatus, r));
            CClientEngineClientIF.ICDGroupLogin_Result(r => Post(m_Main.m_DelICDGroupLogin, r));
            CClientEngineClientIF.ICDGroupLogout_Result(r => Post(m_Main.m_DelICDGroupLogout, r));
            CClientEngineClientIF.GetCAEnabledICDGroupList_Result(r => Post(m_Main.m_DelGetCAEnabledICDGroupList, r));
            CClientEngineClientIF.StartMonitorICDGroup_Result(r => Post(m_Main.m_DelStartMonitorICDGroup, r));
            CClientEngineClientIF.StopMonitorICDGroup_Result(r => Post(m_Main.m_DelStopMonitorICDGroup, r));
            CClientEngineClientIF.ResetReportICDGroup_Result(r => Post(m_Main.m_DelResetReportICDGroup, r));
            // Call status events go through Post like the replies. BeginInvoke queues each post on
            // the window's message queue, so posts made one after another from the same thread are
            // handled in that order on the UI thread.
            CClientEngineClientIF.CallStatusConferencedEvent(r => Post(m_Main.m_DelCallSatusConferencedEvent, r));
            CClientEngineClientIF.CallStatusConnectionClearedEvent(r => Post(m_Main.m_DelCallSatusConnectionClearedEvent, r));
            CClientEngineClientIF.CallStatusDeliveredEvent(r => Post(m_Main.m_DelCallSatusDeliveredEvent, r));
            CClientEngineClientIF.CallStatusDivertedEvent(r => Post(m_Main.m_DelCallSatusDivertedEvent, r));
            CClientEngineClientIF.CallStatusEstablishedEvent(r => Post(m_Main.m_DelCallSatusEstablishedEvent, r));
            CClientEngineClientIF.CallStatusFailedEvent(r => Post(m_Main.m_DelCallSatusFailedEvent, r));
            CClientEngineClientIF.CallStatusHeldEvent(r => Post(m_Main.m_DelCallSatusHeldEvent, r));
            CClientEngineClientIF.CallStatusOriginatedEvent(r => Post(m_Main.m_DelCallSatusOriginatedEvent, r));
            CClientEngineClientIF.CallStatusRetrievedEvent(r => Post(m_Main.m_DelCallSatusRetrievedEvent, r));
            CClientEngineClientIF.CallStatusServiceInitiatedEvent(r => Post(m_Main.m_DelCallSatusServiceInitiatedEvent, r));
            CClientEngineClientIF.CallStatusTransferredEvent(r => Post(m_Main.m_DelCallSatusTransferredEvent, r));
            CClientEngineClientIF.CallStatusUnconferencedEvent(r => Post(m_Main.m_DelCallSatusUnconferencedEvent, r));
            // From here most registrations carry unsolicited events rather than replies. The ones
            // registered as AgentLoginStatusEvent_Result through LANDisconnectedEvent_Result keep
            // the _Result suffix, but they still go to m_Del*Event handlers.
            CClientEngineClientIF.CALogoutEvent_Event(r => Post(m_Main.m_DelCALogoutEvent, r));
            CClientEngineClientIF.SystemDataChangedEvent_Event(r => Post(m_Main.m_DelSystemDataChangedEvent, r));
            CClientEngineClientIF.DeviceLineStatusEvent_Event(r => Post(m_Main.m_DelDeviceLineStatusEvent, r));
            CClientEngineClientIF.MessageWaitingEvent_Event(r => Post(m_Main.m_DelMessageWaitingEvent, r));
            CClientEngineClientIF.LocalAlarmEvent_Event(r => Post(m_Main.m_DelLocalAlarmEvent, r));
            CClientEngineClientIF.RingStatusEvent_Event(r => Post(m_Main.m_DelRingStatusEvent, r));
            CClientEngineClientIF.AgentLoginStatusEvent_Result(r => Post(m_Main.m_DelAgentLoginStatusEvent, r));
            CClientEngineClientIF.ICDGroupMonitorEvent_Result(r => Post(m_Main.m_DelICDGroupMonitorEvent, r));
            CClientEngineClientIF.ICDGroupReportEvent_Result(r => Post(m_Main.m_DelICDGroupReportEvent, r));
            CClientEngineClientIF.AllAgentLoginStatusEvent_Result(r => Post(m_Main.m_DelAllAgentLoginStatusEvent, r));
            CClientEngineClientIF.LANDisconnectedEvent_Result(r => Post(m_Main.m_DelLANDisconnectedEvent, r));
            CClientEngineClientIF.CALoginStateEvent_Event(r => Post(m_Main.m_DelCALoginStateEvent, r));
            CClientEngineClientIF.GetPagingGroup_Result(r => Post(m_Main.m_DelGetPagingGroup, r));
            CClientEngineClientIF.GetExternalPager_Result(r => Post(m_Main.m_DelGetExternalPager, r));
            CClientEngineClientIF.SetWrapUp_Result(r => Post(m_Main.m_DelSetWrapUp, r));
            CClientEngineClientIF.CancelWrapUp_Result(r => Post(m_Main.m_DelCancelWrapUp, r));
            CClientEngineClientIF.GetCAServerComContactList_Result(r => Post(m_Main.m_DelGetCAServerComContactList, r));
            CClientEngineClientIF.SetCAServerComContactList_Result(r => Post(m_Main.m_DelSetCAServerComContactList, r));
            CClientEngineClientIF.GetCAServerFunctionList_Result(r => Post(m_Main.m_DelGetCAServerFunctionList, r));
            CClientEngineClientIF.SetCAServerFunctionList_Result(r => Post(m_Main.m_DelSetCAServerFunctionList, r));
            CClientEngineClientIF.GetCAServerDataRevision_Result(r => Post(m_Main.m_DelGetCAServerDataRevision, r));
            CClientEngineClientIF.GetCAServerSystemAlarm_Result(r => Post(m_Main.m_DelGetCAServerSystemAlarm, r));
            CClientEngineClientIF.GetCAServerVMInfo_Result(r => Post(m_Main.m_DelGetCAServerVMInfo, r));
            CClientEngineClientIF.GetCAServerDialModification_Result(r => Post(m_Main.m_DelGetCAServerDialModification, r));
            CClientEngineClientIF.SetCAServerWebLogonSecurity_Result(r => Post(m_Main.m_DelSetCAServerWebLogonSecurity, r));
            CClientEngineClientIF.CAServerVerifyLogin_Result(r => Post(m_Main.m_DelCAServerVerifyLogin, r));
            CClientEngineClientIF.SetCAServerUserProfile_Result(r => Post(m_Main.m_DelSetCAServerUserProfile, r));
            CClientEngineClientIF.GetCAServerUserProfile_Result(r => Post(m_Main.m_DelGetCAServerUserProfile, r));
            CClientEngineClientIF.GetCAServerNetworkDepartment_Result(r => Post(m_Main.m_DelGetCAServerNetworkDepartment, r));
            CClientEngineClientIF.GetCAServerScheduleList_Result(r => Post(m_Main.m_DelGetCAServerScheduleList, r));
            CClientEngineClientIF.SetCAServerScheduleList_Result(r => Post(m_Main.m_DelSetCAServerScheduleList, r));
            CClientEngineClientIF.GetSystemDataInfoWakeUp_Result(r => Post(m_Main.m_DelGetSystemDataInfoWakeUp, r));
            CClientEngineClientIF.GetSystemDataInfoCallLockLog_Result(r => Post(m_Main.m_DelGetSystemDataInfoCallLockLog, r));
            CClientEngineClientIF.GetSystemDataInfoRemoteLock_Result(r => Post(m_Main.m_DelGetSystemDataInfoRemoteLock, r));
            CClientEngineClientIF.SetSystemDataInfoWakeUp_Result(r => Post(m_Main.m_DelSetSystemDataInfoWakeUp, r));
            CClientEngineClientIF.SetSystemDataInfoRemoteLock_Result(r => Post(m_Main.m_DelSetSystemDataInfoRemoteLock, r));
            CClientEngineClientIF.SetSystemDataPasswordClear_Result(r => Post(m_Main.m_DelSetSystemDataPasswordClear, r));
            CClientEngineClientIF.GetCAServerMissedCall_Result(r => Post(m_Main.m_DelGetCAServerMissedCall, r));
            CClientEngineClientIF.GetCAServerOtherCAServersInfo_Result(r => Post(m_Main.m_DelGetCAServerOtherCAServersInfo, r));
            CClientEngineClientIF.CAServerContactAvailabilityEvent_Event(r => Post(m_Main.m_DelCAServerContactAvailabilityEvent, r));
            CClientEngineClientIF.CAServerDataChangedEvent_Event(r => Post(m_Main.m_DelCAServerDataChangedEvent, r));
            CClientEngineClientIF.CallBackNotificationEvent_Event(r => Post(m_Main.m_DelCallBackNotificationEvent, r));
            CClientEngineClientIF.SetCAServerFunctionName_Result(r => Post(m_Main.m_DelSetCAServerFunctionName, r));
            CClientEngineClientIF.GetCAServerFunctionName_Result(r => Post(m_Main.m_DelGetCAServerFunctionName, r));
            CClientEngineClientIF.GetAllTenantSystemSpeedDial_Result(r => Post(m_Main.m_DelGetAllTenantSystemSpeedDial, r));
            // Here the handler name differs from the engine callback name, as it also does for
            // DialDigits, CAServerCOSManagerSetting, GetAllTenantSystemSpeedDialRevision,
            // GetGenericServerVersion and GetAllSxdpMaster. To find the handler for a callback,
            // use the name written in the lambda.
            CClientEngineClientIF.GetAllWakeup_Result(r => Post(m_Main.m_DelGetAllWakeUpList, r));
            CClientEngineClientIF.GetAllCallLockLog_Result(r => Post(m_Main.m_DelGetAllCallLockLog, r));
            CClientEngineClientIF.GetAllRemoteLock_Result(r => Post(m_Main.m_DelGetAllRemoteLock, r));
            CClientEngineClientIF.GetAllTenantSystemSpeedDialRevision_Result(r => Post(m_Main.m_DelGetAllTenantSpeedDialRevision, r));
            CClientEngineClientIF.GetSystemDataInfoCOS_Result(r => Post(m_Main.m_DelGetSystemDataInfoCOS, r));
            CClientEngineClientIF.CAServerCOSManagerSetting_Result(r => Post(m_Main.m_DelGetCAServerCOSManagerSetting, r));
            CClientEngineClientIF.AbsentMessageEvent_Event(r => Post(m_Main.m_DelAbsentMessageEvent, r));
            CClientEngineClientIF.ButtonPress_Result(r => Post(m_Main.m_DelButtonPress, r));
            CClientEngineClientIF.CallBackInvoke_Result(r => Post(m_Main.m_DelCallBackInvoke, r));
            CClientEngineClientIF.CallBackMessageEvent_Event(r => Post(m_Main.m_DelCallBackMessageEvent, r));
            CClientEngineClientIF.CallInformationEvent_Event(r => Post(m_Main.m_DelCallInformationEvent, r));
            CClientEngineClientIF.GetCAServerLdapInfo_Result(r => Post(m_Main.m_DelGetCAServerLdapInfo, r));
            CClientEngineClientIF.SetCAServerLdapInfoList_Result(r => Post(m_Main.m_DelSetCAServerLdapInfoList, r));
            CClientEngineClientIF.DeviceCallStatusEvent_Event(r => Post(m_Main.m_DelDeviceCallStatusEvent, r));
            CClientEngineClientIF.ButtonPressEvent_Event(r => Post(m_Main.m_DelButtonPressEvent, r));
            // The engine passes no argument for this callback. Post therefore receives an empty
            // argument array, and BeginInvoke calls the handler with no parameters. The speed dial
            // change event below works the same way.
            CClientEngineClientIF.GetScheduleListEvent_Event(() => Post(m_Main.m_DelGetScheduleListEvent));
            CClientEngineClientIF.APIErrorEvent_Event(r => Post(m_Main.m_DelAPIErrorEvent));
            CClientEngineClientIF.BackInServiceEvent_Event(r => Post(m_Main.m_DelBackInServiceEvent, r));
            CClientEngineClientIF.OutOfServiceEvent_Event(r => Post(m_Main.m_DelOutOfServiceEvent, r));
            CClientEngineClientIF.DeviceServiceStatusEvent_Event(r => Post(m_Main.m_DelDeviceServiceStatusEvent, r));
            CClientEngineClientIF.SpeedDialChangeEvent_Event(() => Post(m_Main.m_DelSpeedDialChangeEvent));
            CClientEngineClientIF.CAServerRestartEvent_Event(r => Post(m_Main.m_DelCAServerRestartEvent, r));
            CClientEngineClientIF.PBXConnectedEvent_Event(r => Post(m_Main.m_DelPBXConnectedEvent, r));
            CClientEngineClientIF.PBXDisconnectedEvent_Event(r => Post(m_Main.m_DelPBXDisconnectedEvent, r));
            CClientEngineClientIF.ServiceCompletionFailureEvent_Event(r => Post(m_Main.m_DelServiceCompletionFailureEvent, r));
            // The conference group monitoring replies and status events are all posted. Only the
            // member-list reply further down is handled differently.
            CClientEngineClientIF.StartConfGroupMonitor_Result(r => Post(m_Main.m_DelStartConfGroupMonitor, r));
            CClientEngineClientIF.StopConfGroupMonitor_Result(r => Post(m_Main.m_DelStopConfGroupMonitor, r));
            CClientEngineClientIF.GetConfGroupCallMode_Result(r => Post(m_Main.m_DelGetConfGroupCallMode, r));
            CClientEngineClientIF.ConfGroupStatusEvent_Event(r => Post(m_Main.m_DelConfGroupStatusEvent, r));
            CClientEngineClientIF.GetConfGroupList_Result(r => Post(m_Main.m_DelGetConfGroupList, r));
            // Not posted: the group-list handler waits on the UI thread for this reply (CMain.12
            // CheckConfGroupListVerification), so it runs on the engine's thread.
            CClientEngineClientIF.GetConfGroupMemberList_Result(r => { if (m_Main.m_DelGetConfGroupMemberList != null) m_Main.m_DelGetConfGroupMemberList(r); });
            CClientEngineClientIF.SetConfGroupFunctionList_Result(r => Post(m_Main.m_DelSetConfGroupFunctionList, r));
            CClientEngineClientIF.SetConfGroupFlowStatus_Result(r => Post(m_Main.m_DelSetConfGroupFlowStatus, r));
            CClientEngineClientIF.ConfGroupFlowStatusEvent_Event(r => Post(m_Main.m_DelConfGroupFlowStatusEvent, r));
            CClientEngineClientIF.GetConfGroupAttendeeList_Result(r => Post(m_Main.m_DelGetConfGroupAttendeeList, r));
            CClientEngineClientIF.GetCOSSettingList_Result(r => Post(m_Main.m_DelGetCOSSettingList, r));
            CClientEngineClientIF.GetCentralizedVMList_Result(r => Post(m_Main.m_DelGetCentralizedVMList, r));
            CClientEngineClientIF.GetPbxNumber_Result(r => Post(m_Main.m_DelGetPbxNumber, r));
            CClientEngineClientIF.GetGenericNetworkServerID_Result(r => Post(m_Main.m_DelGetGenericNetworkServerID, r));
            CClientEngineClientIF.GetGenericServerVersion_Result(r => Post(m_Main.m_DelGenericServerVersion, r));
            CClientEngineClientIF.GetCAServerLicenseInfo_Result(r => Post(m_Main.m_DelGetCAServerLicenseInfo, r));
            CClientEngineClientIF.GetSystemDataInfoSxdpMaster_Result(r => Post(m_Main.m_DelGetSystemDataInfoSxdpMaster, r));
            CClientEngineClientIF.GetAllSxdpMaster_Result(r => Post(m_Main.m_DelGetAllSxdpMasterExtension, r));
            CClientEngineClientIF.GetUMGroupList_Result(r => Post(m_Main.m_DelGetUMGroupList, r));
            CClientEngineClientIF.GetUMGroupMember_Result(r => Post(m_Main.m_DelGetUMGroupMember, r));
            CClientEngineClientIF.GetDeviceLocation_Result(r => Post(m_Main.m_DelGetDeviceLocation, r));
            CClientEngineClientIF.GetNetworkInterfaceDeviceList_Result(r => Post(m_Main.m_DelGetNetworkInterfaceDeviceList, r));
            CClientEngineClientIF.LocationStatusEvent_Event(r => Post(m_Main.m_DelLocationStatusEvent, r));
            CClientEngineClientIF.GetExchangeScheduleKeywordList_Result(r => Post(m_Main.m_DelGetExchangeScheduleKeywordList, r));
            CClientEngineClientIF.SetExchangeScheduleKeywordList_Result(r => Post(m_Main.m_DelSetExchangeScheduleKeywordList, r));
            CClientEngineClientIF.SendChatDataReqResult_Result(r => Post(m_Main.m_DelSendChatDataReqResult, r));
            // The constructor registers nothing after this line. A reply or event that has no
            // registration above reaches no handler of the main window through this class.
            CClientEngineClientIF.SendChatDataReqEvent_Event(r => Post(m_Main.m_DelSendChatDataReqEvent, r));
        }

        /// <summary>
        /// Hands one reply or event to the main window. Nothing is posted before the window's handle
        /// exists or after it is gone, nor when no handler is set.
        /// </summary>
        private void Post(Delegate handler, params object[] args)
        {
            // All three checks are needed. A null handler means the window has none for this
            // reply. IsDisposed and IsHandleCreated stop BeginInvoke from being called on a window
            // that is closed or has no handle yet, which would throw. A reply that arrives before
            // the handle exists is dropped, not queued for later.
            if (handler == null || m_Main.IsDisposed || !m_Main.IsHandleCreated)
            {
                // Returning here loses the reply or event for good, and nothing records that it
                // was dropped.
                return;
            }
            // The try wraps only the call to BeginInvoke. If that call throws
            // InvalidOperationException, the reply is dropped and a log line records the name of
            // the method the handler delegate points to.
            try
            {
                // BeginInvoke returns at once with the call queued. The handler runs later on the
                // UI thread with args spread as its parameters, so any exception it throws
                // surfaces there, not in this method. Only InvalidOperationException is caught, so
                // any other exception from BeginInvoke itself reaches the engine's thread.
                m_Main.BeginInvoke(handler, args);
            }
            catch (InvalidOperationException ex)
            {
                // The window handle was destroyed between the check and the call (closing).
                LoggerIF.CErrorLog.writeError("[CCallBackResultHandle] " + handler.Method.Name + ": " + ex.Message);
            }
        }
    }
}
