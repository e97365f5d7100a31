/*
 * Connects this form to the client engine's replies and events, then handles the first group of
 * replies. SetupClientEngine stores a delegate to one handler of this form in each m_Del field, so
 * it has to run before any of those fields is invoked; an unassigned field stays null. The
 * handlers below route each reply onward. Answer and dial replies go to the CRM side when one is
 * attached. Login and clear-connection replies pass network-acquisition, reconnection and
 * conference checks before reaching login validation or call control. Login-state replies drive
 * the chat buttons and progress bars, and the server-version reply decides whether PBX information
 * acquisition goes on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;

using CA.CallControl;
using CA.Chat;


#region Request API
namespace CA.Main
{
    public partial class CMain
    {
        /// <summary>
        /// Assigns every m_Del field once, mostly to the handler with the matching name. A few
        /// pairs differ and must be kept together when renaming: the COS setting, centralized VM
        /// and PBX number fields point at Response_GetSystemDataInfo handlers, and
        /// m_DelGenericServerVersion points at Response_GetGenericServerVersion. The m_DelCallSatus
        /// fields point at the CallStatus..._Event handlers.
        /// </summary>
        private void SetupClientEngine()
        {
            CA.ClientEngineHandle.CCallBackResultHandle callBackResultHandle = new CA.ClientEngineHandle.CCallBackResultHandle(this);

            // Reply handlers for requests this client sends; each delegate refers to a Response_
            // method of this partial class, some of which appear further down in this file.
            m_DelAnswerCall = Response_AnswerCall;
            m_DelCALogin = Response_CALogin;
            m_DelClearConnection = Response_ClearConnection;
            m_DelDialDigit = Response_DialDigit;
            m_DelGetCALoginState = Response_GetCALoginState;
            m_DelGetSystemID = Response_GetSystemID;
            m_DelGetSystemInformation = Response_GetSystemInformation;
            m_DelGetTimeService = Response_GetTimeService;
            m_DelMakeCall = Response_MakeCall;
            m_DelStartCAMonitor = Response_StartCAMonitor;
            m_DelStartMonitor = Response_StartMonitor;
            m_DelStopMonitor = Response_StopMonitor;
            m_DelCALogout = Response_CALogout;
            m_DelCallWaiting = Response_CallWaiting;
            m_DelDNDOverride = Response_DNDOverride;
            m_DelCallBack = Response_CallBack;
            m_DelGetFeatureList = Response_GetFeatureList;
            m_DelGetTrunkGroupList = Response_GetTrunkGroupList;
            m_DelGetTrunkGroupMember = Response_GetTrunkGroupMember;
            m_DelGetExtensionGroupList = Response_GetExtensionGroupList;
            m_DelGetExtensionGroupMember = Response_GetExtensionGroupMember;
            m_DelGetIncomingGroupList = Response_GetIncomingGroupList;
            m_DelGetIncomingGroupMember = Response_GetIncomingGroupMember;
            m_DelGetVMGroupList = Response_GetVMGroupList;
            m_DelGetVMGroupMember = Response_GetVMGroupMember;
            m_DelGetDoorphoneList = Response_GetDoorphoneList;
            m_DelGetExternalSensorList = Response_GetExternalSensorList;
            m_DelGetSVMList = Response_GetSVMList;
            m_DelGetAbsentMessage = Response_GetAbsentMessage;
            m_DelGetAllAbsentMessage = Response_GetAllAbsentMessage;
            m_DelGetFwdDnd = Response_GetFwdDnd;
            m_DelGetAllFwdDnd = Response_GetAllFwdDnd;
            m_DelGetSystemSpeedDial = Response_GetSystemSpeedDial;
            m_DelSetCAIPAddress = Response_SetCAIPAddress;
            m_DelGetBroadcastGroupList = Response_GetBroadcastGroupList;
            m_DelGetBroadcastGroupMember = Response_GetBroadcastGroupMember;
            m_DelGetMessageWaiting = Response_GetMessageWaiting;
            m_DelGetICDGroupLoginLogoutState = Response_GetICDGroupLoginLogoutState;
            m_DelGetSupervisorReport = Response_GetSupervisorReport;
            m_DelGetExtDevData = Response_GetExtDevData;
            m_DelGetParkDevice = Response_GetParkDevice;
            m_DelLeaveMessageWaiting = Response_LeaveMessageWaiting;
            m_DelChangeLoginPassword = Response_ChangeLoginPassword;
            m_DelSetAbsentMessage = Response_SetAbsentMessage;
            m_DelSetFwdDnd = Response_SetFwdDnd;
            m_DelSetSystemSpeedDial = Response_SetSystemSpeedDial;
            m_DelCallPickup = Response_CallPickup;
            m_DelGetCallInfo = Response_GetCallInfo;
            m_DelPrepareTransfer = Response_PrepareTransfer;
            m_DelTransferCall = Response_TransferCall;
            m_DelHoldCall = Response_HoldCall;
            m_DelPrepareConference = Response_PrepareConference;
            m_DelConferenceCall = Response_ConferenceCall;
            m_DelParkCall = Response_ParkCall;
            m_DelTransferToVM = Response_TransferToVM;
            m_DelTwoWayRec = Response_TwoWayRec;
            m_DelSendDTMF = Response_SendDTMF;
            m_DelSendFlash = Response_SendFlash;
            m_DelSplitCall = Response_SplitCall;
            m_DelRetrieveCall = Response_RetrieveCall;
            m_DelParkRetrieve = Response_ParkRetrieve;
            m_DelDoorOpen = Response_DoorOpen;
            m_DelTollChange = Response_TollChange;
            m_DelSetTimeService = Response_SetTimeService;
            m_DelGetCAIPAddress = Response_GetCAIPAddress;
            m_DelDeleteMessageWaiting = Response_DeleteMessageWaiting;
            m_DelRedirectCall = Response_RedirectCall;
            m_DelListenIn = Response_ListenIn;
            m_DelBusyOverride = Response_BusyOverride;
            m_DelTakeOver = Response_TakeOver;
            m_DelGetAgentLoginStatus = Response_GetAgentLoginStatus;
            m_DelICDGroupLogin = Response_ICDGroupLogin;
            m_DelICDGroupLogout = Response_ICDGroupLogout;
            m_DelGetCAEnabledICDGroupList = Response_GetCAEnabledICDGroupList;
            m_DelStartMonitorICDGroup = Response_StartMonitorICDGroup;
            m_DelStopMonitorICDGroup = Response_StopMonitorICDGroup;
            m_DelResetReportICDGroup = Response_ResetReportICDGroup;

            //Event
            m_DelCallSatusConferencedEvent = CallStatusConferenced_Event;
            // Each call-status field is bound to the handler for the same call state, from
            // Conferenced through Unconferenced, so a state change is dispatched by which delegate
            // the engine side invokes.
            m_DelCallSatusConnectionClearedEvent = CallStatusConnectionCleared_Event;
            m_DelCallSatusDeliveredEvent = CallStatusDelivered_Event;
            m_DelCallSatusDivertedEvent = CallStatusDiverted_Event;
            m_DelCallSatusEstablishedEvent = CallStatusEstablished_Event;
            m_DelCallSatusFailedEvent = CallStatusFailed_Event;
            m_DelCallSatusHeldEvent = CallStatusHeld_Event;
            m_DelCallSatusOriginatedEvent = CallStatusOriginated_Event;
            m_DelCallSatusRetrievedEvent = CallStatusRetrieved_Event;
            m_DelCallSatusServiceInitiatedEvent = CallStatusServiceInitiated_Event;
            m_DelCallSatusTransferredEvent = CallStatusTransferred_Event;
            m_DelCallSatusUnconferencedEvent = CallStatusUnconferenced_Event;
            // Logout, system data, line status, alarm, ring, agent and ICD-group events; these
            // handlers use the _Event suffix, while later event handlers use the Event_ prefix.
            m_DelCALogoutEvent = CALogoutEvent_Event;
            m_DelSystemDataChangedEvent = SystemDataChangedEvent_Event;
            m_DelDeviceLineStatusEvent = DeviceLineStatusEvent_Event;
            m_DelMessageWaitingEvent = MessageWaitingEvent_Event;
            m_DelLocalAlarmEvent = LocalAlarmEvent_Event;
            m_DelRingStatusEvent = RingStatusEvent_Event;
            m_DelAgentLoginStatusEvent = AgentLoginStatusEvent_Event;
            m_DelICDGroupMonitorEvent = ICDGroupMonitorEvent_Event;
            m_DelICDGroupReportEvent = ICDGroupReportEvent_Event;
            m_DelAllAgentLoginStatusEvent = AllAgentLoginStatusEvent_Event;
            m_DelLANDisconnectedEvent = LANDisconnectedEvent_Event;
            m_DelCALoginStateEvent = CALoginStateEvent_Event;

            // Paging group and external pager list replies.
            m_DelGetPagingGroup = Response_GetPagingGroup;
            m_DelGetExternalPager = Response_GetExternalPager;

            // Wrap-up set and cancel replies share the same pattern of one delegate per request.
            m_DelSetWrapUp = Response_SetWrapUp;
            m_DelCancelWrapUp = Response_CancelWrapUp;

            // GetCAServerCommonContact
            m_DelGetCAServerComContactList = Response_GetCAServerComContactList;
            // SetCAServerCommonContact
            m_DelSetCAServerComContactList = Response_SetCAServerComContactList;
            // GetCAServerFunctionSetting
            m_DelGetCAServerFunctionList = Response_GetCAServerFunctionList;
            // SetCAServerFunctionSetting
            m_DelSetCAServerFunctionList = Response_SetCAServerFunctionList;
            // GetCAServerInfo - RevisionList
            m_DelGetCAServerDataRevision = Response_GetCAServerDataRevision;
            // GetCAServerInfo - SystemErrorInfo
            m_DelGetCAServerSystemAlarm = Response_GetCAServerSystemAlarm;
            // GetCAServerVoicemailInfo
            m_DelGetCAServerVMInfo = Response_GetCAServerVMInfo;
            // GetCAServerDialModification
            m_DelGetCAServerDialModification = Response_GetCAServerDialModification;
            // SetCAServerWebLogonSecurity
            m_DelSetCAServerWebLogonSecurity = Response_SetCAServerWebLogonSecurity;
            // CAServerVerifyLogin
            m_DelCAServerVerifyLogin = Response_CAServerVerifyLogin;
            // SetCAServerUserProfile
            m_DelSetCAServerUserProfile = Response_SetCAServerUserProfile;
            // GetCAServerUserProfile
            m_DelGetCAServerUserProfile = Response_GetCAServerUserProfile;
            // GetCAServerNetworkDepartment
            m_DelGetCAServerNetworkDepartment = Response_GetCAServerNetworkDepartment;
            // GetCAServerScheduleList
            m_DelGetCAServerScheduleList = Response_GetCAServerScheduleList;
            // SetCAServerScheduleList
            m_DelSetCAServerScheduleList = Response_SetCAServerScheduleList;
            // GetSystemDataInfo - WakeUp
            m_DelGetSystemDataInfoWakeUp = Response_GetSystemDataInfoWakeUp;
            // GetSystemDataInfo - CallLockLog
            m_DelGetSystemDataInfoCallLockLog = Response_GetSystemDataInfoCallLockLog;
            // GetSystemDataInfo - RemoteLock
            m_DelGetSystemDataInfoRemoteLock = Response_GetSystemDataInfoRemoteLock;
            // SetSystemDataInfo - WakeUp
            m_DelSetSystemDataInfoWakeUp = Response_SetSystemDataInfoWakeUp;
            // SetSystemDataInfo - RemoteLock
            m_DelSetSystemDataInfoRemoteLock = Response_SetSystemDataInfoRemoteLock;
            // SetSystemDataInfo - Password Clear
            m_DelSetSystemDataPasswordClear = Response_SetSystemDataPasswordClear;
            // GetCAServerMissedCall
            m_DelGetCAServerMissedCall = Response_GetCAServerMissedCall;
            // GetCAServerOtherCAServersInfo
            m_DelGetCAServerOtherCAServersInfo = Response_GetCAServerOtherCAServersInfo;

            // Event
            m_DelCAServerContactAvailabilityEvent = Event_CAServerContactAvailabilityEvent;
            // Server data changes and callback notifications arrive as events rather than as
            // replies to a request.
            m_DelCAServerDataChangedEvent = Event_CAServerDataChangedEvent;
            m_DelCallBackNotificationEvent = Event_CallBackNotificationEvent;
            // SetCAServerFunctionName
            m_DelSetCAServerFunctionName = Response_SetCAServerFunctionName;
            // GetCAServerFunctionName
            m_DelGetCAServerFunctionName = Response_GetCAServerFunctionName;
            // GetAllTenantCommonSpeedDial
            m_DelGetAllTenantSystemSpeedDial = Response_GetAllTenantSystemSpeedDial;
            // GetAllTenantWakeUpList
            m_DelGetAllWakeUpList = Response_GetAllWakeUpList;
            // GetAllTenantCallLockLog
            m_DelGetAllCallLockLog = Response_GetAllCallLockLog;
            // GetAllTenantRemoteLockCode
            m_DelGetAllRemoteLock = Response_GetAllRemoteLock;
            // GetAllTenantSpeedDialRevision
            m_DelGetAllTenantSpeedDialRevision = Response_GetAllTenantSpeedDialRevision;

            // COS data from the system and the COS manager setting from the CA server use separate
            // handlers.
            m_DelGetSystemDataInfoCOS = Response_GetSystemDataInfoCOS;
            m_DelGetCAServerCOSManagerSetting = Response_GetCAServerCOSManagerSetting;

            // Event AbsentMessage
            m_DelAbsentMessageEvent = Event_AbsentMessageEvent;
            // ResponseEvent ButtonPress
            m_DelButtonPress = Response_ButtonPress;
            // ResponseEvent CallBackInvoke
            m_DelCallBackInvoke = Response_CallBackInvoke;
            // CallBackMessage event
            m_DelCallBackMessageEvent = Event_CallBackMessageEvent;
            // CallInformation event
            m_DelCallInformationEvent = Event_CallInformationEvent;

            // LDAP information has a read reply and a write reply.
            m_DelGetCAServerLdapInfo = Response_GetCAServerLdapInfo;
            m_DelSetCAServerLdapInfoList = Response_SetCAServerLdapInfoList;

            // Device call status and button press events; the button press also has a reply
            // handler, m_DelButtonPress, assigned above.
            m_DelDeviceCallStatusEvent = Event_DeviceCallStatusEvent;
            m_DelButtonPressEvent = Event_ButtonPressEvent;

            m_DelGetScheduleListEvent = Event_GetScheduleListEvent;

            // API errors reported by the engine reach the form through this single event handler.
            m_DelAPIErrorEvent = Event_APIErrorEvent;

            // Service status events: back in service, out of service and per-device service
            // status.
            m_DelBackInServiceEvent = Event_BackInServiceEvent;
            m_DelOutOfServiceEvent = Event_OutOfServiceEvent;
            m_DelDeviceServiceStatusEvent = Event_DeviceServiceStatusEvent;

            m_DelSpeedDialChangeEvent = Event_SpeedDialChangeEvent;

            // A CA server restart is delivered as its own event, separate from the PBX connect and
            // disconnect events below.
            m_DelCAServerRestartEvent = Event_CAServerRestartEvent;

            m_DelPBXConnectedEvent = Event_PBXConnectedEvent;
            m_DelPBXDisconnectedEvent = Event_PBXDisconnectedEvent;

            // Event
            m_DelServiceCompletionFailureEvent = Event_ServiceCompletionFailureEvent;
            // Start Monitoring Conference Group
            m_DelStartConfGroupMonitor = Response_StartConfGroupMonitor;
            // Stop Monitoring Conference Group
            m_DelStopConfGroupMonitor = Response_StopConfGroupMonitor;
            // Get Conference Group Call Mode
            m_DelGetConfGroupCallMode = Response_GetConfGroupCallMode;
            // Conference Group Status Event
            m_DelConfGroupStatusEvent = ConfGroupStatusEvent_Event;
            // Get Conference Group List
            m_DelGetConfGroupList = Response_GetConfGroupList;
            // Get Conference Group Member List
            m_DelGetConfGroupMemberList = Response_GetConfGroupMemberList;
            // Set Conference Group Function List
            m_DelSetConfGroupFunctionList = Response_SetConfGroupFunctionList;
            // Set Conference Group Flow Status
            m_DelSetConfGroupFlowStatus = Response_SetConfGroupFlowStatus;
            // Conference Group Flow Status
            m_DelConfGroupFlowStatusEvent = ConfGroupFlowStatusEvent_Event;
            // Get Conference Group Attendee List
            m_DelGetConfGroupAttendeeList = Response_GetConfGroupAttendeeList;

            // The field and handler names differ here: the COS setting list reply is handled by
            // Response_GetSystemDataInfoCOSSetting.
            m_DelGetCOSSettingList = Response_GetSystemDataInfoCOSSetting;

            // Centralized VM list replies go to Response_GetSystemDataInfoCentralizedVM despite
            // the shorter field name.
            m_DelGetCentralizedVMList = Response_GetSystemDataInfoCentralizedVM;

            // PBX number replies go to Response_GetSystemDataInfoPbxNumber.
            m_DelGetPbxNumber = Response_GetSystemDataInfoPbxNumber;

            m_DelGetGenericNetworkServerID = Response_GetGenericNetworkServerID;
            // The field name has no Get, but it is bound to Response_GetGenericServerVersion
            // below, which gates PBX acquisition on the server's major version.
            m_DelGenericServerVersion = Response_GetGenericServerVersion;
            m_DelGetCAServerLicenseInfo = Response_GetCAServerLicenseInfo;
            m_DelGetSystemDataInfoSxdpMaster = Response_GetSystemDataInfoSxdpMaster;
            m_DelGetAllSxdpMasterExtension = Response_GetAllSxdpMasterExtension;

            m_DelGetUMGroupList = Response_GetUMGroupList;
            m_DelGetUMGroupMember = Response_GetUMGroupMember;

            // Device location and network interface device list replies, plus the location status
            // event.
            m_DelGetDeviceLocation = Response_GetDeviceLocation;
            m_DelGetNetworkInterfaceDeviceList = Response_GetNetworkInterfaceDeviceList;
            m_DelLocationStatusEvent = Event_LocationStatusEvent;

            // Exchange schedule keyword lists are read and written through a pair of handlers.
            m_DelGetExchangeScheduleKeywordList = Response_GetExchangeScheduleKeywordList;
            m_DelSetExchangeScheduleKeywordList = Response_SetExchangeScheduleKeywordList;

            // Chat data sending has both a result handler and an event handler, bound here as the
            // last assignments.
            m_DelSendChatDataReqResult = SendChatDataReq_Result;
            m_DelSendChatDataReqEvent = SendChatDataReq_Event;

        }
        #region ClientEngine Response API

        #region AnswerCall
        /// <summary>
        /// Reports the answer result in two places: first to the CRM bridge when one is attached,
        /// then to the shared call-control instance.
        /// </summary>
        public void Response_AnswerCall(ClientEngine.DataStructure.CDataStructCallControl.AnswerCall result)
        {
            if (m_CATspCRM != null)
            {
                // The CRM side receives the call ID only when the request completed; on any other
                // result it receives an empty string, as for a make-call reply.
                m_CATspCRM.MakeCallResult(result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete
                    ? result.CallID : string.Empty);
            }

            // Runs on every result and whether or not a CRM bridge exists, so call control always
            // sees the reply after the CRM side does.
            CClsCallControl.GetCallControlInstance().AnswerCallResult(result);
        }
        #endregion

        #region CALogin
        /// <summary>
        /// The same reply may belong to a network server's data acquisition, to a reconnection, or
        /// to the user's own login. The checks run in that order, and only a reply that gets past
        /// the first two is logged and validated.
        /// </summary>
        public void Response_CALogin(ClientEngine.DataStructure.CDataStrucPBXControl.CALogin result)
        {
            // When the network acquisition code accepts this reply it returns true and nothing
            // below runs.
            if (CA.Login.CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CA.Login.CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.CAServerLogin, result.reqResult, result)) return; // a network server's step
            // During a LAN or network reconnection, replies with ascId above 1 end here. For
            // example ascId 2 during reconnection returns, while ascId 1 still goes on to logging
            // and validation.
            if ((bIsLANReconnectionStarted || CDataBuffer.NetworkReconnection) && result.ascId > 1)
            {
                // Reconnection through LAN disconnect
                return;
            }
            
            #region error message popup
            // Every login result that reaches this point is written to the error log, successful
            // or not.
            LoggerIF.CErrorLog.writeError("[Response_CALogin] - " + result.enumLoginResult.ToString());

            // Only when LoginValidation accepts the result is the menu panel hidden; on any other
            // result the panel stays as it is.
            if (CALogin.LoginValidation(result))    //if login OK
            {
                panelMenu.Hide();
            }
            #endregion  //error message popup.
        }
        #endregion

        #region ClearConnection
        /// <summary>
        /// Filters out clear-connection replies that the form itself caused before passing the rest
        /// to call control.
        /// </summary>
        public void Response_ClearConnection(ClientEngine.DataStructure.CDataStructCallControl.ClearConnection result)
        {
            // A true return means the request ID belongs to the conference-call data, which made
            // this request while building a conference call, so the reply ends here.
            if (CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveClearConnectionReqID(result.RequestID))
            {
                // Request Clear Connection for Make Conference Call
                return;
            }
            else if (result.RequestID != iReqID && result.RequestID != (int)CA.CallControl.CCallControl.pClearListenIn.First)
            {
                // Reached only when the ID matches neither iReqID nor the first pClearListenIn
                // value; a reply matching either of those is dropped without further handling.
                CA.CallControl.CClsCallControl.GetCallControlInstance().ClearConnectionResult(result);
            }
        }
        #endregion

        #region DialDigit
        /// <summary>
        /// Ignores the reply's content. The CRM side, when attached, is always told an empty call
        /// ID, the same value Response_AnswerCall sends when an answer does not complete.
        /// </summary>
        public void Response_DialDigit(ClientEngine.DataStructure.CDataStructCallControl.DialDigits result)
        {
            string strCallID = string.Empty;
            if (m_CATspCRM != null)
            {
                m_CATspCRM.MakeCallResult(strCallID);
            }
        }
        #endregion

        #region GetCALoginState
        /// <summary>
        /// One reply type serves three callers: joining a conference room, chat and presence
        /// updates, and the absent-status refresh with its progress bar.
        /// m_IsRequestCALoginStateFromConf selects the conference path first. Otherwise
        /// CDataBuffer.boUpdateAbsent chooses between the chat path and the progress-bar path, and
        /// afterwards boAcquisitionPBXInfo feeds the result to the PBX acquisition progress.
        /// </summary>
        public void Response_GetCALoginState(ClientEngine.DataStructure.CDataStrucPBXControl.GetCALoginState result)
        {
            if (m_IsRequestCALoginStateFromConf)
            {
                // Timed-out replies are dropped on the conference path; every other result,
                // including failures, goes to JoinConferenceRoom_LoginStateResult.
                if (result.reqResult != ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.TIMEOUT)
                {
                    JoinConferenceRoom_LoginStateResult(result);
                }
            }
            else
            {
                // With no absent update pending, a LinkResult updates the login-state list and the
                // chat controls, and a RequestFail is handled only for the chat-specific request.
                if (CDataBuffer.boUpdateAbsent != true)
                {
                    if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        // oriAPICall tells which request produced the reply: GetCALoginState
                        // refreshes the login-state list, while GetF03SpecificCALoginState goes to
                        // the chat login-state check instead.
                        if (result.oriAPICall == ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCALoginState)
                        {
                            myCA.LoginState(result.listCALoginState, result.ascId);

                            // Looks up a call of type Busy. The chat button state changes only for
                            // that call, and only when it is still in the active-call table.
                            string strCallID = CClsCallControl.FindSpecificCallType("Busy");
                            if (!String.IsNullOrEmpty(strCallID))
                            {
                                DataRow searchActiveCalls = CClsCallControl.dtblActiveCall.Rows.Find(strCallID);
                                if (searchActiveCalls != null)
                                {
                                    string activeCallExtension = searchActiveCalls["dcCallExtension"].ToString();

                                    // Only the first entry of listCALoginState is compared with
                                    // the busy call's extension; entries after it do not affect
                                    // the chat button.
                                    if (activeCallExtension.Equals(result.listCALoginState[0].solbetorExtNumber.ToString()))
                                    {
                                        // Any CA type other than logout enables Start Chat on both
                                        // the call's control and the console. Logout disables it
                                        // on both. For example, if busy extension 101 reports
                                        // logout, the button is greyed on both.
                                        if (result.listCALoginState[0].solbetorCaType.ToString() != "logout")
                                        {
                                            (htActiveCalls[strCallID] as CA.CallControl.CCallControl).UpdateStartChatButton(true);
                                            if (myConsole != null)
                                            {
                                                myConsole.UpdateStartChat(strCallID, true);
                                            }
                                        }
                                        else
                                        {
                                            (htActiveCalls[strCallID] as CA.CallControl.CCallControl).UpdateStartChatButton(false);
                                            if (myConsole != null)
                                            {
                                                myConsole.UpdateStartChat(strCallID, false);
                                            }
                                        }
                                    }
                                }
                            }
                            
                        }
                        else if (result.oriAPICall == ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetF03SpecificCALoginState)
                        {
                            myCA.Chat_GetLoginState(result.listCALoginState, result.ascId);
                        }
                    }
                    else if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.RequestFail)
                    {
                        // A failed chat-specific request shows the cannot-connect chat error and
                        // clears the pending Outlook chat extension; failures of other requests
                        // are not handled on this path.
                        if (result.oriAPICall == ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetF03SpecificCALoginState)
                        {
                            CA.Chat.CChatErrorMessageHandle.DisplayChatErrorMessage(CA.Chat.ErrorMessageType.FailToConnectParty);
                            CScreen.strOutlookChatExt = String.Empty;
                        }
                    }
                }
                else if (CDataBuffer.boUpdateAbsent == true)
                {
                    // Absent-update path: a successful GetCALoginState reply resets
                    // CounterLoginState, marks the progress bar as succeeded and refreshes the
                    // list. A failure marks the progress bar as failed.
                    if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        if (result.oriAPICall == ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCALoginState)
                        {
                            CDataBuffer.CounterLoginState = 0;
                            myCA.UpdateProgressBar(true);
                            myCA.LoginState(result.listCALoginState, result.ascId);
                        }
                    }
                    else if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.RequestFail)
                    {
                        if (result.oriAPICall == ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCALoginState)
                        {
                            myCA.UpdateProgressBar(false);
                        }
                    }
                }

                // Runs after whichever path was taken while PBX information is being acquired;
                // this reply counts as the GetSystemInformation step, and a false return ends
                // acquisition as failed.
                if (boAcquisitionPBXInfo)
                {
                    bool result_acquired = false;

                    result_acquired = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult, null);

                    if (!result_acquired)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
        }
        #endregion

        #region GetGenericServerVersion
        /// <summary>
        /// Checks the CA server version during PBX information acquisition and either requests the
        /// extension's device data as the next step or ends acquisition as failed.
        /// </summary>
        public void Response_GetGenericServerVersion(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerVersion result)
        {
            Version caServerVersion;
            try
            {
                // The version is checked only for a LinkResult while acquisition is running. A
                // LinkResult outside acquisition does nothing, and results other than LinkResult
                // or RequestFail are ignored.
                if (result.reqResult.Equals(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult))
                {
                    if (boAcquisitionPBXInfo)
                    {
                        LoggerIF.CVersionLog.writeInfo(string.Format("CA Server Version: {0}", result.CAServerVersion));
                        // System.Version throws on a null or malformed string, including a bare
                        // major number such as "4"; the catch below then logs and fails
                        // acquisition. Only major versions above 3 pass, so 4.0 passes and 3.9
                        // fails.
                        caServerVersion = new Version(result.CAServerVersion);
                        if (caServerVersion.Major > 3)
                        {
                            // A false return from the device-data request for CDataBuffer.strExt
                            // ends acquisition as failed; on true this handler does nothing
                            // further.
                            if (!ClientEngine.Controller.CClientEngineClientIF.GetExtDevData(CDataBuffer.strExt))
                            {
                                LoggerIF.CErrorLog.writeError("[CMain:Response_GetGenericServerVersion - API GetExtDevData request Fail] ");
                                CAProgressingBar_acquiredFail();
                            }
                        }
                        else
                        {
                            LoggerIF.CErrorLog.writeError(string.Format("[CMain:Response_GetGenericServerVersion - CA Server version Not support: {0}]", result.CAServerVersion));
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }
                else if (result.reqResult.Equals(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.RequestFail))
                {
                    LoggerIF.CErrorLog.writeError("[CMain:Response_GetGenericServerVersion - API request Fail] ");
                    CAProgressingBar_acquiredFail();
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from version parsing or from the device-data request, is
                // logged and ends acquisition through the same failure call as a RequestFail.
                LoggerIF.CErrorLog.writeError(string.Format("[CMain:Response_GetGenericServerVersion - {0}", ex.Message));
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion

        #endregion
    }
}
#endregion
