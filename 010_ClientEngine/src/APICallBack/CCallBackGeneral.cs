/*
 * Routes what the telephony library sends back to the client engine. Generic request results are
 * dispatched by the request kind registered under their id to the call-control, PBX-control, list,
 * ICD-group or server-information handler. Call status changes are copied into the engine's own
 * event structures and raised through the static delegates on CClientEngineClientIF. The id
 * register in CRequestIdController is the shared state: RequestResult reads the kind from it, and
 * the methods of this class, the error event and the link-loss clean-up remove ids from it. The
 * five handler objects are supplied once through the constructor and are only read after that.
 */
using System.Collections.Generic;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using KXCstaAPI;
using LoggerIF;

namespace ClientEngine.APICallBack
{
    /// <summary>
    /// Answers that are not tied to one request kind: the generic results (acknowledgement,
    /// failure, end of request) that are handed to the handler of the request they answer, the
    /// call status changes split by kind, information events and the clean-up after a lost link.
    /// </summary>
    class CCallBackGeneral
    {
        /// <summary>
        /// Target for results of call operations such as dialling, answering, hold, transfer,
        /// conference, park, recording and GetCallInfo.
        /// </summary>
        private CCallBackCallControl m_CBCallControl;
        /// <summary>
        /// Target for login, logout, monitoring, settings and system-information results, and for
        /// GenerateRLREEvent, which is passed straight through to it.
        /// </summary>
        private CCallBackPBXControl m_CBPBXControl;
        /// <summary>
        /// Target for the list and member reads; RequestResult always hands these handlers null in
        /// place of the abstract result.
        /// </summary>
        private CCallBackGetListMember m_CBGetListMember;
        /// <summary>
        /// Target for ICD group login, logout, monitoring, report reset and wrap-up results.
        /// </summary>
        private CCallBackICDGroup m_CBICDGroup;
        /// <summary>
        /// Target for CAServer and system-data results; several of its setter handlers take only
        /// the id and the common result.
        /// </summary>
        private CCallBackServerInfor m_CBServerInfor;

        /// <summary>
        /// The references are stored without checks, so a null handler causes no failure here. It
        /// fails only when the first answer of its kind reaches RequestResult, as a
        /// NullReferenceException raised from inside the switch.
        /// </summary>
        public CCallBackGeneral(CCallBackCallControl callControl, CCallBackPBXControl pbxControl, CCallBackGetListMember getListMember, CCallBackICDGroup icdGroup, CCallBackServerInfor serverInfor)
        {
            m_CBCallControl = callControl;
            m_CBPBXControl = pbxControl;
            m_CBGetListMember = getListMember;
            m_CBICDGroup = icdGroup;
            m_CBServerInfor = serverInfor;
        }

        /// <summary>
        /// Hands a generic result to the handler of the request it answers, found by the
        /// request id. A failure reaches list handlers without a reply, so they end the request
        /// with an empty list.
        /// </summary>
        public void RequestResult(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            // The kind has to be read while the id is still registered. The default branch and the
            // handlers of this class release the id only after this lookup and the dispatch.
            CDataStrucMain.APIFunctonList function = CRequestIdController.GetFunctionName(reqID);
            // The log line carries the kind name, the id in brackets and the common result, for
            // example "MakeCall[12] " followed by the reqResult name, so a result can be matched
            // to its request in the log.
            CEngineLog.writeInfo("[CCallBackGeneral][RequestResult] " + function.ToString() + "[" + reqID + "] " + reqResult.ToString());

            // Each request kind maps to exactly one handler call. A kind that has no case here
            // falls to the default branch, which releases the id but sends nothing to the client,
            // so the client never gets an answer for that request.
            switch (function)
            {
                // Call-control kinds pass the library's abstract result on unchanged together with
                // the id and the common result.
                case CDataStrucMain.APIFunctonList.DialDigit:
                    m_CBCallControl.DialDigits_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.AnswerCall:
                    m_CBCallControl.AnswerCall_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.ClearConnection:
                    m_CBCallControl.ClearConnection_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.MakeCall:
                    m_CBCallControl.MakeCall_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.HoldCall:
                    m_CBCallControl.HoldCall_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.RetrieveCall:
                    m_CBCallControl.RetrieveCall_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.PrepareTransfer:
                    m_CBCallControl.PrepareTransfer_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.TransferCall:
                    m_CBCallControl.TransferCall_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.PrepareConference:
                    m_CBCallControl.PrepareConference_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.ConferenceCall:
                    m_CBCallControl.ConferenceCall_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.SplitCall:
                    m_CBCallControl.SplitCall_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.TransferToVM:
                    m_CBCallControl.TransferToVM_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.SendDTMF:
                    m_CBCallControl.SendDTMF_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.SendFlash:
                    m_CBCallControl.SendFlash_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.CallWaiting:
                    m_CBCallControl.CallWaiting_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.DNDOverride:
                    m_CBCallControl.DNDOverride_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.CallBack:
                    m_CBCallControl.CallBack_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.CallBackInvoke:
                    m_CBCallControl.CallBackInvoke_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.LeaveMessageWaiting:
                    m_CBCallControl.LeaveMessageWaiting_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.DeleteMessageWaiting:
                    m_CBCallControl.DeleteMessageWaiting_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.CallPickup:
                    m_CBCallControl.CallPickup_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.ParkCall:
                    m_CBCallControl.ParkCall_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.ParkRetrieve:
                    m_CBCallControl.ParkRetrieve_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.DoorOpen:
                    m_CBCallControl.DoorOpen_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.TollChange:
                    m_CBCallControl.TollChange_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.RedirectCall:
                    m_CBCallControl.RedirectCall_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.ListenIn:
                    m_CBCallControl.ListenIn_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.BusyOverride:
                    m_CBCallControl.BusyOverride_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.TakeOver:
                    m_CBCallControl.TakeOver_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.TwoWayRec:
                    m_CBCallControl.TwoWayRec_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.ButtonPress:
                    m_CBCallControl.ButtonPress_CallBack(reqID, reqResult, absResult);
                    break;
                // GetCallInfo is the only call-control kind handed null instead of absResult, so
                // its handler gets only the id and the common result from this path.
                case CDataStrucMain.APIFunctonList.GetCallInfo:
                    m_CBCallControl.GetCallInfo_CallBack(reqID, reqResult, null);
                    break;
                // Each PBX-control kind that changes or starts something gets absResult. The read
                // kinds further down get null.
                case CDataStrucMain.APIFunctonList.CALogin:
                    m_CBPBXControl.LogIn_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.CALogout:
                    m_CBPBXControl.CALogout_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.StartCAMonitor:
                    m_CBPBXControl.StartCAMonitor_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.StartMonitor:
                    m_CBPBXControl.StartMonitor_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.StopMonitor:
                    m_CBPBXControl.StopMonitor_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.SetCAIPAddress:
                    m_CBPBXControl.SetCAIPAddress_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.GetCAIPAddress:
                    m_CBPBXControl.GetCAIPAddress_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.SendChatDataReq:
                    m_CBPBXControl.SendChatDataReq_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.ChangeLoginPassword:
                    m_CBPBXControl.ChangeLoginPassword_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.SetTimeService:
                    m_CBPBXControl.SetTimeService_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.GetSupervisorReport:
                    m_CBPBXControl.GetSupervisorReport_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.GetAllTenantSpeedDialRevision:
                    m_CBPBXControl.GetAllTenantSpeedDialRevision_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.SetAbsentMessage:
                    m_CBPBXControl.SetAbsentMessage_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.SetFwdDnd:
                    m_CBPBXControl.SetFwdDnd_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.SetSystemSpeedDial:
                    m_CBPBXControl.SetSystemSpeedDial_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.GetConfGroupCallMode:
                    m_CBPBXControl.GetConfGroupCallMode_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.StartConfGroupMonitor:
                    m_CBPBXControl.StartConfGroupMonitor_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.StopConfGroupMonitor:
                    m_CBPBXControl.StopConfGroupMonitor_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.SetConfGroupFunctionList:
                    m_CBPBXControl.SetConfGroupFunctionList_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.SetConfGroupFlowStatus:
                    m_CBPBXControl.SetConfGroupFlowStatus_CallBack(reqID, reqResult, absResult);
                    break;
                // Two request kinds share one handler. The kind itself is not passed on, so the
                // handler has only the id to tell them apart.
                case CDataStrucMain.APIFunctonList.GetCALoginState:
                case CDataStrucMain.APIFunctonList.GetCALoginStateForBasicModeChat:
                    m_CBPBXControl.GetCALoginState_CallBack(reqID, reqResult, null);
                    break;
                // From here to GetDeviceLocation, the system reads all receive null for the
                // abstract result.
                case CDataStrucMain.APIFunctonList.GetSystemID:
                    m_CBPBXControl.GetSystemID_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetSystemInformation:
                    m_CBPBXControl.GetSystemInformation_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetTimeService:
                    m_CBPBXControl.GetTimeService_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetSystemDataInfoCOS:
                    m_CBPBXControl.GetSystemDataInfoCOS_CallBack(reqID, reqResult, null);
                    break;
                // The kind name GetAllSxdpMasterExtension pairs with the handler name
                // GetAllSxdpMaster_CallBack. A rename on either side has to keep this pairing.
                case CDataStrucMain.APIFunctonList.GetAllSxdpMasterExtension:
                    m_CBPBXControl.GetAllSxdpMaster_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetSystemDataInfoSxdpMaster:
                    m_CBPBXControl.GetSystemDataSxdpMaster_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetDeviceLocation:
                    m_CBPBXControl.GetDeviceLocation_CallBack(reqID, reqResult, null);
                    break;
                // Every ICD group kind except GetAgentLoginStatus passes absResult through.
                case CDataStrucMain.APIFunctonList.ICDGroupLogin:
                    m_CBICDGroup.ICDGroupLogin_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.ICDGroupLogout:
                    m_CBICDGroup.ICDGroupLogout_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.GetCAEnabledICDGroupList:
                    m_CBICDGroup.GetCAEnabledICDGroupList_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.StartMonitorICDGroup:
                    m_CBICDGroup.StartMonitorICDGroup_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.StopMonitorICDGroup:
                    m_CBICDGroup.StopMonitorICDGroup_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.ResetReportICDGroup:
                    m_CBICDGroup.ResetReportICDGroup_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.SetWrapUp:
                    m_CBICDGroup.SetWrapUp_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.CancelWrapUp:
                    m_CBICDGroup.CancelWrapUp_CallBack(reqID, reqResult, absResult);
                    break;
                // The agent login status read is the only ICD group kind handed null.
                case CDataStrucMain.APIFunctonList.GetAgentLoginStatus:
                    m_CBICDGroup.GetAgentLoginStatus_CallBack(reqID, reqResult, null);
                    break;
                // From here on, every list-member kind is handed null whatever reqResult is. These
                // handlers build their answer from the id and the common result alone.
                case CDataStrucMain.APIFunctonList.GetFeatureList:
                    m_CBGetListMember.GetFeatureList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetTrunkGroupList:
                    m_CBGetListMember.GetTrunkGroupList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetTrunkGroupMember:
                    m_CBGetListMember.GetTrunkGroupMember_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetExtensionGroupList:
                    m_CBGetListMember.GetExtensionGroupList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetExtensionGroupMember:
                    m_CBGetListMember.GetExtensionGroupMember_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetIncomingGroupList:
                    m_CBGetListMember.GetIncomingGroupList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetIncomingGroupMember:
                    m_CBGetListMember.GetIncomingGroupMember_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetVMGroupList:
                    m_CBGetListMember.GetVMGroupList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetVMGroupMember:
                    m_CBGetListMember.GetVMGroupMember_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetUMGroupList:
                    m_CBGetListMember.GetUMGroupList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetUMGroupMember:
                    m_CBGetListMember.GetUMGroupMember_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetBroadcastGroupList:
                    m_CBGetListMember.GetBroadcastGroupList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetBroadcastGroupMember:
                    m_CBGetListMember.GetBroadcastGroupMember_CallBack(reqID, reqResult, null);
                    break;
                // The kind and handler names differ here: GetDoorphoneGroupList goes to
                // GetDoorphoneList_CallBack.
                case CDataStrucMain.APIFunctonList.GetDoorphoneGroupList:
                    m_CBGetListMember.GetDoorphoneList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetExternalSensorList:
                    m_CBGetListMember.GetExternalSensorList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetSVMList:
                    m_CBGetListMember.GetSVMList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetParkDevice:
                    m_CBGetListMember.GetParkDevice_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetPagingGroup:
                    m_CBGetListMember.GetPagingGroup_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetExternalPager:
                    m_CBGetListMember.GetExternalPager_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetNetworkInterfaceDeviceList:
                    m_CBGetListMember.GetNetworkInterfaceDeviceList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetAbsentMessage:
                    m_CBGetListMember.GetAbsentMessage_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetFwdDnd:
                    m_CBGetListMember.GetFwdDnd_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetMessageWaiting:
                    m_CBGetListMember.GetMessageWaiting_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetICDGroupLoginLogoutState:
                    m_CBGetListMember.GetICDGroupLoginLogoutState_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetExtDevData:
                    m_CBGetListMember.GetExtDevData_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetAllAbsentMessage:
                    m_CBGetListMember.GetAllAbsentMessage_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetAllFwdDnd:
                    m_CBGetListMember.GetAllFwdDnd_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetAllWakeup:
                    m_CBGetListMember.GetAllWakeup_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetAllCallLockLog:
                    m_CBGetListMember.GetAllCallLockLog_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetAllRemoteLock:
                    m_CBGetListMember.GetAllRemoteLock_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetConfGroupList:
                    m_CBGetListMember.GetConfGroupList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetConfGroupMemberList:
                    m_CBGetListMember.GetConfGroupMemberList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetConfGroupAttendeeList:
                    m_CBGetListMember.GetConfGroupAttendeeList_CallBack(reqID, reqResult, null);
                    break;
                // These three GetSystemDataInfo kinds go to list-member handlers named after their
                // content. GetSystemDataInfoCOS above goes to PBX control instead.
                case CDataStrucMain.APIFunctonList.GetSystemDataInfoCOSSetting:
                    m_CBGetListMember.GetCOSSettingList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetSystemDataInfoCentralizedVM:
                    m_CBGetListMember.GetCentralizedVMList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetSystemDataInfoPbxNumber:
                    m_CBGetListMember.GetPbxNumber_CallBack(reqID, reqResult, null);
                    break;
                // The single-tenant and the all-tenant speed-dial reads share
                // GetSystemSpeedDial_Process, the only target in this switch with that suffix.
                // Neither kind is passed on, so the handler sees only the id.
                case CDataStrucMain.APIFunctonList.GetSystemSpeedDial:
                case CDataStrucMain.APIFunctonList.GetAllTenantSystemSpeedDial:
                    m_CBGetListMember.GetSystemSpeedDial_Process(reqID, reqResult, null);
                    break;
                // These server-information setters take only the id and the common result, so
                // absResult is dropped for them.
                case CDataStrucMain.APIFunctonList.SetCAServerFunctionList:
                    m_CBServerInfor.SetCAServerFunctionList_CallBack(reqID, reqResult);
                    break;
                case CDataStrucMain.APIFunctonList.SetExchangeScheduleKeywordResult:
                    m_CBServerInfor.SetExchangeScheduleKeywordList_CallBack(reqID, reqResult);
                    break;
                case CDataStrucMain.APIFunctonList.SetCAServerWebLogonSecurity:
                    m_CBServerInfor.SetCAServerWebLogonSecurity_CallBack(reqID, reqResult);
                    break;
                case CDataStrucMain.APIFunctonList.SetCAServerUserProfile:
                    m_CBServerInfor.SetCAServerUserProfile_CallBack(reqID, reqResult);
                    break;
                // The wake-up and remote-lock setters are the only system-data setters here that
                // receive absResult.
                case CDataStrucMain.APIFunctonList.SetSystemDataInfoWakeUp:
                    m_CBServerInfor.SetSystemDataInfoWakeUp_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.SetSystemDataInfoRemoteLock:
                    m_CBServerInfor.SetSystemDataInfoRemoteLock_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.SetCAServerFunctionName:
                    m_CBServerInfor.SetCAServerFunctionName_CallBack(reqID, reqResult);
                    break;
                case CDataStrucMain.APIFunctonList.SetCAServerScheduleList:
                    m_CBServerInfor.SetCAServerScheduleList_CallBack(reqID, reqResult);
                    break;
                case CDataStrucMain.APIFunctonList.SetCAServerLdapInfoList:
                    m_CBServerInfor.SetCAServerLdapInfoList_CallBack(reqID, reqResult);
                    break;
                case CDataStrucMain.APIFunctonList.CAServerVerifyLogin:
                    m_CBServerInfor.CAServerVerifyLogin_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.GetNetworkServerID:
                    m_CBServerInfor.GetNetworkServerID_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.GetCAServerVersion:
                    m_CBServerInfor.GetCAServerVersion_CallBack(reqID, reqResult, absResult);
                    break;
                // A single clear and a list clear share one handler, which receives absResult but
                // not the kind.
                case CDataStrucMain.APIFunctonList.SetSystemDataPasswordClear:
                case CDataStrucMain.APIFunctonList.SetSystemDataPasswordClearList:
                    m_CBServerInfor.SetSystemDataPasswordClear_CallBack(reqID, reqResult, absResult);
                    break;
                // A read kind and a set kind share one handler. As with the other shared cases,
                // only the id distinguishes them.
                case CDataStrucMain.APIFunctonList.GetCOSManagerSetting:
                case CDataStrucMain.APIFunctonList.CAServerCOSManagerSetting:
                    m_CBServerInfor.CAServerCOSManagerSetting_CallBack(reqID, reqResult, absResult);
                    break;
                // This handler, and the user-profile and schedule-keyword ones, are called under
                // names without the _CallBack suffix, but in the same way and with null.
                case CDataStrucMain.APIFunctonList.GetCAServerComContactList:
                    m_CBServerInfor.GetCAServerComContactList(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetCAServerUserProfile:
                    m_CBServerInfor.GetCAServerUserProfile(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetCAServerNetworkDepartment:
                    m_CBServerInfor.GetCAServerNetworkDepartment_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetCAServerVMInfo:
                    m_CBServerInfor.GetCAServerVMInfo_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetCAServerFunctionList:
                    m_CBServerInfor.GetCAServerFunctionList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetCAServerScheduleList:
                    m_CBServerInfor.GetCAServerScheduleList_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetSystemDataInfoWakeUp:
                    m_CBServerInfor.GetSystemDataInfoWakeUp_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetSystemDataInfoCallLockLog:
                    m_CBServerInfor.GetSystemDataInfoCallLockLog_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetSystemDataInfoRemoteLock:
                    m_CBServerInfor.GetSystemDataInfoRemoteLock_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetCAServerMissedCall:
                    m_CBServerInfor.GetCAServerMissedCall_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetCAServerOtherCAServersInfo:
                    m_CBServerInfor.GetCAServerOtherCAServersInfo_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetCAServerFunctionName:
                    m_CBServerInfor.GetCAServerFunctionName_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetCAServerDialModification:
                    m_CBServerInfor.GetCAServerDialModification_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetCAServerLdapInfo:
                    m_CBServerInfor.GetCAServerLdapInfo_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetCAServerLicenseInfo:
                    m_CBServerInfor.GetCAServerLicenseInfo_CallBack(reqID, reqResult, null);
                    break;
                case CDataStrucMain.APIFunctonList.GetExchangeScheduleKeywordResult:
                    m_CBServerInfor.GetExchangeScheduleKeywordResult(reqID, reqResult, null);
                    break;
                // The last two kinds are answered by private methods of this class rather than by
                // one of the five handler objects.
                case CDataStrucMain.APIFunctonList.GetCAServerDataRevision:
                    GetCAServerDataRevision_CallBack(reqID, reqResult, absResult);
                    break;
                case CDataStrucMain.APIFunctonList.GetCAServerSystemAlarm:
                    GetCAServerSystemAlarm_CallBack(reqID, reqResult, absResult);
                    break;
                default:
                    // An answer to an id that is no longer registered, or to a request that has no
                    // answer of its own, only releases the id.
                    CEngineLog.writeInfo("[CCallBackGeneral][RequestResult] no handler for " + function.ToString() + "[" + reqID + "]");
                    CRequestIdController.RemoveFunctionID(reqID);
                    break;
            }
        }

        /// <summary>
        /// Builds an empty data-revision result and lets SetCommonReturn fill its common fields
        /// from reqResult and absResult, passing this method's name as text. It then releases the
        /// id and raises the client delegate. Nothing besides SetCommonReturn reads absResult here.
        /// </summary>
        private void GetCAServerDataRevision_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucServerInfor.GetCAServerDataRevision resultInfo = new CDataStrucServerInfor.GetCAServerDataRevision();
            // The result object is created fresh on every call, so one answer never carries fields
            // over from an earlier one.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetCAServerDataRevision_CallBack", reqID, reqResult, absResult);

            // The id is released before the client delegate runs. Any client code inside the
            // delegate therefore already sees the request as finished.
            CRequestIdController.RemoveFunctionID(reqID);

            // The delegate runs on the thread that delivered the library's result, and this method
            // returns only after it has finished.
            CClientEngineClientIF.m_GetCAServerDataRevisionReturn(resultInfo);
        }

        /// <summary>
        /// Mirrors GetCAServerDataRevision_CallBack step for step, with the system-alarm result
        /// type and delegate. It uses the same order: fill, release the id, then raise.
        /// </summary>
        private void GetCAServerSystemAlarm_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucServerInfor.GetCAServerSystemAlarm resultInfo = new CDataStrucServerInfor.GetCAServerSystemAlarm();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetCAServerSystemAlarm_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_GetCAServerSystemAlarmReturn(resultInfo);
        }

        /// <summary>
        /// Splits a call status change into its kind and raises that kind's delegate.
        /// </summary>
        public void CallStatusChangedEventHandle(CClsAbstractEvent clsAbsEvent)
        {
            // The type tests run in order and the first match wins. If one event type derived from
            // a type tested later, its events would go to the earlier branch. A null event fails
            // every is test and ends in the final else.
            if (clsAbsEvent is ServiceInitiatedEvent)
            {
                // The cast cannot fail, because the is test just above has matched the same type.
                ServiceInitiatedEvent result = (ServiceInitiatedEvent)clsAbsEvent;
                CDataStrucCallStatusEvent.ServiceInitiatedEvent resultInfo = new CDataStrucCallStatusEvent.ServiceInitiatedEvent();
                // The shared status, cause, local connection state and ascId are copied first,
                // then the fields that only this kind has.
                SetCallStatusCommon(resultInfo, result);
                resultInfo.initiatedConnectCallID = result.initiatedConnectCallID;
                resultInfo.initiatedDevice = result.initiatedDevice;
                // Only the ServiceInitiated, Originated, Delivered and Established branches copy
                // the conference group and broadcast group numbers. The later kinds leave those
                // fields out of what they copy.
                resultInfo.confGroupNo = result.confGroupNo;
                resultInfo.broadcastGroupNo = result.broadcastGroupNo;
                // These log lines use the tag APIResponse rather than CCallBackGeneral. They print
                // callStatus and eventCause after the enum cast, so a value with no named member
                // shows as its number.
                CEngineLog.writeInfo("[APIResponse][CallStatusChangedEventHandle] ServiceInitiatedEvent callStatus: " + resultInfo.callStatus.ToString() + " eventCause: " + resultInfo.eventCause.ToString());
                // The client delegate runs synchronously on the thread that raised the library
                // event.
                CClientEngineClientIF.m_CallStatusServiceInitiatedEvent(resultInfo);
            }
            else if (clsAbsEvent is OriginatedEvent)
            {
                // An originated change carries the origin connection call id, both ends of the
                // call and the feature number.
                OriginatedEvent result = (OriginatedEvent)clsAbsEvent;
                CDataStrucCallStatusEvent.OriginatedEvent resultInfo = new CDataStrucCallStatusEvent.OriginatedEvent();
                SetCallStatusCommon(resultInfo, result);
                resultInfo.originConCallID = result.originConCallID;
                resultInfo.callingDevice = result.callingDevice;
                resultInfo.calledDevice = result.calledDevice;
                resultInfo.associatedCalledDevice = result.associatedCalledDevice;
                resultInfo.featureNumber = result.featureNumber;
                resultInfo.confGroupNo = result.confGroupNo;
                resultInfo.broadcastGroupNo = result.broadcastGroupNo;
                CEngineLog.writeInfo("[APIResponse][CallStatusChangedEventHandle] OriginatedEvent callStatus: " + resultInfo.callStatus.ToString() + " eventCause: " + resultInfo.eventCause.ToString());
                CClientEngineClientIF.m_CallStatusOriginatedEvent(resultInfo);
            }
            else if (clsAbsEvent is DeliveredEvent)
            {
                // A delivered change describes the alerting side. It carries the calling device
                // with its number, the last redirection device and the network calling name.
                DeliveredEvent result = (DeliveredEvent)clsAbsEvent;
                CDataStrucCallStatusEvent.DeliveredEvent resultInfo = new CDataStrucCallStatusEvent.DeliveredEvent();
                SetCallStatusCommon(resultInfo, result);
                // Every field is copied one by one into a new engine structure, so client code
                // never holds the library's own event object.
                resultInfo.connectionCallID = result.connectionCallID;
                resultInfo.alertingDevice = result.alertingDevice;
                resultInfo.callingDevice = result.callingDevice;
                resultInfo.callingDeviceNumber = result.callingDeviceNumber;
                resultInfo.calledDevice = result.calledDevice;
                resultInfo.lastRedirectionDevice = result.lastRedirectionDevice;
                resultInfo.associatedCallingDevice = result.associatedCallingDevice;
                resultInfo.associatedCalledDevice = result.associatedCalledDevice;
                resultInfo.networkCallingName = result.networkCallingName;
                resultInfo.featureNumber = result.featureNumber;
                resultInfo.confGroupNo = result.confGroupNo;
                resultInfo.broadcastGroupNo = result.broadcastGroupNo;
                CEngineLog.writeInfo("[APIResponse][CallStatusChangedEventHandle] DeliveredEvent callStatus: " + resultInfo.callStatus.ToString() + " eventCause: " + resultInfo.eventCause.ToString());
                CClientEngineClientIF.m_CallStatusDeliveredEvent(resultInfo);
            }
            else if (clsAbsEvent is EstablishedEvent)
            {
                // An established change has the widest copy. It includes the answering device,
                // both ends with their numbers, and the network calling and called device, number
                // and name.
                EstablishedEvent result = (EstablishedEvent)clsAbsEvent;
                CDataStrucCallStatusEvent.EstablishedEvent resultInfo = new CDataStrucCallStatusEvent.EstablishedEvent();
                SetCallStatusCommon(resultInfo, result);
                resultInfo.establishConnectCallID = result.establishConnectCallID;
                resultInfo.establishConnectDeviceNo = result.establishConnectDeviceNo;
                resultInfo.answeringDevice = result.answeringDevice;
                resultInfo.callingDevice = result.callingDevice;
                resultInfo.callingDeviceNumber = result.callingDeviceNumber;
                resultInfo.calledDevice = result.calledDevice;
                resultInfo.calledDeviceNumber = result.calledDeviceNumber;
                resultInfo.associatedCallingDevice = result.associatedCallingDevice;
                resultInfo.associatedCalledDevice = result.associatedCalledDevice;
                resultInfo.lastRedirectionDevice = result.lastRedirectionDevice;
                resultInfo.networkCallingDevice = result.networkCallingDevice;
                resultInfo.networkCallingNumber = result.networkCallingNumber;
                resultInfo.networkCallingName = result.networkCallingName;
                resultInfo.networkCalledDevice = result.networkCalledDevice;
                resultInfo.networkCalledNumber = result.networkCalledNumber;
                resultInfo.networkCalledName = result.networkCalledName;
                resultInfo.featureNumber = result.featureNumber;
                resultInfo.confGroupNo = result.confGroupNo;
                resultInfo.broadcastGroupNo = result.broadcastGroupNo;
                CEngineLog.writeInfo("[APIResponse][CallStatusChangedEventHandle] EstablishedEvent callStatus: " + resultInfo.callStatus.ToString() + " eventCause: " + resultInfo.eventCause.ToString());
                CClientEngineClientIF.m_CallStatusEstablishedEvent(resultInfo);
            }
            else if (clsAbsEvent is FailedEvent)
            {
                // A failed change carries the failed connection's call id, device number and
                // dialling number. Unlike the four kinds above, it has no group numbers.
                FailedEvent result = (FailedEvent)clsAbsEvent;
                CDataStrucCallStatusEvent.FailedEvent resultInfo = new CDataStrucCallStatusEvent.FailedEvent();
                SetCallStatusCommon(resultInfo, result);
                resultInfo.failedConnectCallID = result.failedConnectCallID;
                resultInfo.failedConnectDevNo = result.failedConnectDevNo;
                resultInfo.failedConnectDiallingNumber = result.failedConnectDiallingNumber;
                resultInfo.faillingDevice = result.faillingDevice;
                resultInfo.callingDeive = result.callingDeive;
                resultInfo.calledDevice = result.calledDevice;
                resultInfo.calledDeviceNumber = result.calledDeviceNumber;
                resultInfo.associatedCalledDevice = result.associatedCalledDevice;
                resultInfo.featureNumber = result.featureNumber;
                CEngineLog.writeInfo("[APIResponse][CallStatusChangedEventHandle] FailedEvent callStatus: " + resultInfo.callStatus.ToString() + " eventCause: " + resultInfo.eventCause.ToString());
                CClientEngineClientIF.m_CallStatusFailedEvent(resultInfo);
            }
            else if (clsAbsEvent is HeldEvent)
            {
                // A held change carries the held connection's call id, device number and dialling
                // number, plus the hold type in two forms.
                HeldEvent result = (HeldEvent)clsAbsEvent;
                CDataStrucCallStatusEvent.HeldEvent resultInfo = new CDataStrucCallStatusEvent.HeldEvent();
                SetCallStatusCommon(resultInfo, result);
                resultInfo.heldConnectionCallID = result.heldConnectionCallID;
                resultInfo.heldConnectionDeviceNumber = result.heldConnectionDeviceNumber;
                resultInfo.heldConnectionDiallingNumber = result.heldConnectionDiallingNumber;
                // The library's hold type is cast by its numeric value into the engine's HoldType
                // enum, while holdType is copied as it is, so the client gets both forms.
                resultInfo.enumHoldType = (CDataStrucCallStatusEvent.HoldType)result.enumHoldType;
                resultInfo.holdType = result.holdType;
                CEngineLog.writeInfo("[APIResponse][CallStatusChangedEventHandle] HeldEvent callStatus: " + resultInfo.callStatus.ToString() + " eventCause: " + resultInfo.eventCause.ToString());
                CClientEngineClientIF.m_CallStatusHeldEvent(resultInfo);
            }
            else if (clsAbsEvent is RetrievedEvent)
            {
                // A retrieved change copies only the retrieved connection's call id, its dialling
                // number and the retrieving device.
                RetrievedEvent result = (RetrievedEvent)clsAbsEvent;
                CDataStrucCallStatusEvent.RetrievedEvent resultInfo = new CDataStrucCallStatusEvent.RetrievedEvent();
                SetCallStatusCommon(resultInfo, result);
                resultInfo.retrieveConCallID = result.retrieveConCallID;
                resultInfo.retrieveConDiallingNumber = result.retrieveConDiallingNumber;
                resultInfo.retrievingDevice = result.retrievingDevice;
                CEngineLog.writeInfo("[APIResponse][CallStatusChangedEventHandle] RetrievedEvent callStatus: " + resultInfo.callStatus.ToString() + " eventCause: " + resultInfo.eventCause.ToString());
                CClientEngineClientIF.m_CallStatusRetrievedEvent(resultInfo);
            }
            else if (clsAbsEvent is ConnectionClearedEvent)
            {
                // A cleared connection carries the dropped call id with its device and dialling
                // numbers, and the releasing device.
                ConnectionClearedEvent result = (ConnectionClearedEvent)clsAbsEvent;
                CDataStrucCallStatusEvent.ConnectionClearedEvent resultInfo = new CDataStrucCallStatusEvent.ConnectionClearedEvent();
                SetCallStatusCommon(resultInfo, result);
                resultInfo.dropCallID = result.dropCallID;
                resultInfo.dropDeviceNo = result.dropDeviceNo;
                resultInfo.dropDeviceNumber = result.dropDeviceNumber;
                resultInfo.dropDiallingNumber = result.dropDiallingNumber;
                resultInfo.releasingDevice = result.releasingDevice;
                // The extra call id from kmeAdditionalPrivateDataCallId is passed on beside
                // dropCallID. The two are kept as separate fields.
                resultInfo.kmeAdditionalPrivateDataCallId = result.kmeAdditionalPrivateDataCallId;
                CEngineLog.writeInfo("[APIResponse][CallStatusChangedEventHandle] ConnectionClearedEvent callStatus: " + resultInfo.callStatus.ToString() + " eventCause: " + resultInfo.eventCause.ToString());
                CClientEngineClientIF.m_CallStatusConnectionClearedEvent(resultInfo);
            }
            else if (clsAbsEvent is DivertedEvent)
            {
                // A diverted change carries the diverting device, the new destination, both ends,
                // the last redirection device and the parked device number.
                DivertedEvent result = (DivertedEvent)clsAbsEvent;
                CDataStrucCallStatusEvent.DivertedEvent resultInfo = new CDataStrucCallStatusEvent.DivertedEvent();
                SetCallStatusCommon(resultInfo, result);
                resultInfo.connectCallID = result.connectCallID;
                resultInfo.connectDeviceNo = result.connectDeviceNo;
                resultInfo.divertingDevice = result.divertingDevice;
                resultInfo.newDestination = result.newDestination;
                resultInfo.callingDevice = result.callingDevice;
                resultInfo.calledDevice = result.calledDevice;
                resultInfo.lastRedirectionDevice = result.lastRedirectionDevice;
                resultInfo.parkedDevNo = result.parkedDevNo;
                CEngineLog.writeInfo("[APIResponse][CallStatusChangedEventHandle] DivertedEvent callStatus: " + resultInfo.callStatus.ToString() + " eventCause: " + resultInfo.eventCause.ToString());
                CClientEngineClientIF.m_CallStatusDivertedEvent(resultInfo);
            }
            else if (clsAbsEvent is TransferredEvent)
            {
                // A transferred change carries the two old call ids, the transferring and target
                // devices, and the new call ids.
                TransferredEvent result = (TransferredEvent)clsAbsEvent;
                CDataStrucCallStatusEvent.TransferredEvent resultInfo = new CDataStrucCallStatusEvent.TransferredEvent();
                SetCallStatusCommon(resultInfo, result);
                resultInfo.primaryOldCallID = result.primaryOldCallID;
                resultInfo.secondaryOldCallID = result.secondaryOldCallID;
                resultInfo.transferingDevice = result.transferingDevice;
                resultInfo.transferToDevice = result.transferToDevice;
                resultInfo.transferringDeviceNumber = result.transferringDeviceNumber;
                // The two new call ids are copied into the transferConnections object that
                // resultInfo already holds, instead of sharing the library's own object.
                resultInfo.transferConnections.newConnectCallID1 = result.transferConnections.newConnectCallID1;
                resultInfo.transferConnections.newConnectCallID2 = result.transferConnections.newConnectCallID2;
                CEngineLog.writeInfo("[APIResponse][CallStatusChangedEventHandle] TransferredEvent callStatus: " + resultInfo.callStatus.ToString() + " eventCause: " + resultInfo.eventCause.ToString());
                CClientEngineClientIF.m_CallStatusTransferredEvent(resultInfo);
            }
            else if (clsAbsEvent is ConferencedEvent)
            {
                // A conferenced change carries the two old call ids, the conference call id, the
                // conferencing device and three slots of connection data.
                ConferencedEvent result = (ConferencedEvent)clsAbsEvent;
                CDataStrucCallStatusEvent.ConferencedEvent resultInfo = new CDataStrucCallStatusEvent.ConferencedEvent();
                SetCallStatusCommon(resultInfo, result);
                resultInfo.primaryOldCallID = result.primaryOldCallID;
                resultInfo.secondaryOldCallID = result.secondaryOldCallID;
                resultInfo.ConferenceCallID = result.ConferenceCallID;
                resultInfo.conferencingDevice = result.conferencingDevice;
                // All three slots of dialling number, device number and NID device number are
                // always copied, whatever the number of parties actually in the conference.
                resultInfo.conferenceConnections.newConnectionDiallingNo1 = result.conferenceConnections.newConnectionDiallingNo1;
                resultInfo.conferenceConnections.newConnectionDiallingNo2 = result.conferenceConnections.newConnectionDiallingNo2;
                resultInfo.conferenceConnections.newConnectionDiallingNo3 = result.conferenceConnections.newConnectionDiallingNo3;
                resultInfo.conferenceConnections.newConnectionDeviceNo1 = result.conferenceConnections.newConnectionDeviceNo1;
                resultInfo.conferenceConnections.newConnectionDeviceNo2 = result.conferenceConnections.newConnectionDeviceNo2;
                resultInfo.conferenceConnections.newConnectionDeviceNo3 = result.conferenceConnections.newConnectionDeviceNo3;
                resultInfo.conferenceConnections.associatedNIDDeviceDeviceNo1 = result.conferenceConnections.associatedNIDDeviceDeviceNo1;
                resultInfo.conferenceConnections.associatedNIDDeviceDeviceNo2 = result.conferenceConnections.associatedNIDDeviceDeviceNo2;
                resultInfo.conferenceConnections.associatedNIDDeviceDeviceNo3 = result.conferenceConnections.associatedNIDDeviceDeviceNo3;
                CEngineLog.writeInfo("[APIResponse][CallStatusChangedEventHandle] ConferencedEvent callStatus: " + resultInfo.callStatus.ToString() + " eventCause: " + resultInfo.eventCause.ToString());
                CClientEngineClientIF.m_CallSatusConferencedEvent(resultInfo);
            }
            else if (clsAbsEvent is UnconferencedEvent)
            {
                // An unconferenced change copies only the primary and secondary call ids beyond
                // the shared fields.
                UnconferencedEvent result = (UnconferencedEvent)clsAbsEvent;
                CDataStrucCallStatusEvent.UnconferencedEvent resultInfo = new CDataStrucCallStatusEvent.UnconferencedEvent();
                SetCallStatusCommon(resultInfo, result);
                resultInfo.primaryCallID = result.primaryCallID;
                resultInfo.secondaryCallID = result.secondaryCallID;
                CEngineLog.writeInfo("[APIResponse][CallStatusChangedEventHandle] UnconferencedEvent callStatus: " + resultInfo.callStatus.ToString() + " eventCause: " + resultInfo.eventCause.ToString());
                CClientEngineClientIF.m_CallStatusUnconferencedEvent(resultInfo);
            }
            else
            {
                // An unmatched or null event is only logged; no client delegate is raised for it.
                CEngineLog.writeInfo("[CCallBackGeneral][CallStatusChangedEventHandle] unknown call status change");
            }
        }

        /// <summary>
        /// Fills the fields every status change shares. The enum casts keep the numeric value, so
        /// the library and engine enums must use matching numbers. A C# enum cast does no range
        /// check, so a library value with no engine member is passed on as an unnamed number.
        /// </summary>
        private static void SetCallStatusCommon(CDataStrucCallStatusEvent.CallStatusEventBase resultInfo, CallStatusChangedEvent result)
        {
            resultInfo.callStatus = (CDataStrucCallStatusEvent.CallStatus)result.callStatus;
            resultInfo.eventCause = (CDataStrucCallStatusEvent.EventCause)result.eventCause;
            resultInfo.localConnectionInfo = (CDataStrucMain.LocalConnectionState)result.localConnectionInfo;
            // The library names the field asscID and the engine names it ascId; the value is
            // copied unchanged.
            resultInfo.ascId = result.asscID;
        }

        /// <summary>
        /// The library could not complete a request: the client is told its id, and the id is
        /// released.
        /// </summary>
        public void APIErrorInfoEvent(CClsAbstractEvent clsAbsEvent)
        {
            // The result object is created before the null test, so the client delegate fires even
            // for a null event, carrying the default reqID of the new object.
            CDataStrucPBXEvent.APIError resultInfo = new CDataStrucPBXEvent.APIError();
            if (clsAbsEvent != null)
            {
                // The event must be an InfoEvent; any other type throws InvalidCastException at
                // this cast, before the id is released or the client is told.
                resultInfo.reqID = ((InfoEvent)clsAbsEvent).reqID;
                CEngineLog.writeInfo("[CCallBackGeneral][APIErrorInfoEvent] reqID: " + resultInfo.reqID.ToString());
                // Releasing the id here means a late result for the same id later reaches the
                // default branch of RequestResult.
                CRequestIdController.RemoveFunctionID(resultInfo.reqID);
            }

            // The null-conditional call makes this a no-op when no client has subscribed. The id
            // has been released either way.
            CClientEngineClientIF.m_APIErrorEvent?.Invoke(resultInfo);
        }

        /// <summary>
        /// Drops what was pending on a lost link: for the own server every waiting request but
        /// the speed-dial ones and the queued requests, for a network server its own requests.
        /// </summary>
        public void ClearAllAPIRequestConnect(int ascId)
        {
            // The ascId of the lost link is logged before anything is dropped.
            CEngineLog.writeInfo("[CCallBackGeneral][ClearAllAPIRequestConnect] ascId: " + ascId.ToString());
            // Only an exact match with ownServer takes the first path; every other value is
            // treated as a network server.
            if (ascId == CDataStrucServerInfor.serverType.ownServer)
            {
                // The queued requests are dropped first, then the waiting ids. The overload
                // without an argument works on the whole own-server register.
                CAPIReqController.GetInstance.ClearAPIQueue();
                CRequestIdController.ClearIdCollectorListLANDisconnected();
            }
            else
            {
                // For a network server the request queue is left untouched, and only the ids
                // belonging to that ascId are cleared.
                CRequestIdController.ClearIdCollectorListLANDisconnected(ascId);
            }
        }

        /// <summary>
        /// Forwards the server id and the flag unchanged to the PBX-control handler; this class
        /// adds no logging or state of its own.
        /// </summary>
        public void GenerateRLREEvent(int ascId, bool result)
        {
            m_CBPBXControl.GenerateRLREEvent(ascId, result);
        }
    }
}
