/*
 * Handles PBX events and request responses for the main form, turning each one into updates of the
 * shared CDataBuffer state, the myCA views, call-control rows or acquisition progress. Most
 * handlers branch on boAcquisitionPBXInfo. While initial PBX information is being acquired,
 * results go to CAProgressingBar or the acquisition helpers, and a false verification ends
 * acquisition through CAProgressingBar_acquiredFail; otherwise the same events refresh live data.
 * Conference handlers work through a request queue in CDataBuffer.m_RequestManagerData, and each
 * list response removes its request and starts the next one. During a conference role check, the
 * group-list handler blocks its thread on m_AutoResetConfPosIdentification until the member-list
 * handler signals it, then signals m_AutoResetConfIdentification so the call event can continue.
 */
using System;
using LoggerIF;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using Components.CDialog;
using Components.CCustomItems;
using CA.DataStructure;
using System.Data;
using CA.Login;
using CA.DataBase;
using CA.Conference;
using System.Threading;
using GlobalData;

namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        #region " Event Case 0 "

        /// <summary>
        /// Reports a failed API call to whichever acquisition is running. The PBX check and the
        /// network check are independent, so when both acquisitions are in progress, both are
        /// failed.
        /// </summary>
        public void Event_APIErrorEvent()
        {
            CErrorLog.writeError("[CMain - Event_APIErrorEvent] API Fail");
            if (boAcquisitionPBXInfo)
            {
                CAProgressingBar_acquiredFail();
            }
            if (CDataBuffer.boIsNetworkAcq == true)
            {
                CErrorLog.writeError("[CMain - Event_APIErrorEvent]  Network API Fail");
                // Network acquisition is failed through the CAcqInfoFrmNetwork singleton,
                // separately from the PBX progress bar above.
                CAcqInfoFrmNetwork.GetInstance.AcquisitionFail();
            }
        }

        #endregion

        #region " Event Case 1"

        /// <summary>
        /// Reacts to a device going out of service. Outside lines (device ID type 2) are marked out
        /// of service in the view, and if the event concerns this client's own extension, its
        /// device data is refreshed.
        /// </summary>
        public void Event_OutOfServiceEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.OutOfServiceEvent result)
        {
            // Only device ID type 2 gets the outside-line update here; events for other types skip
            // it but can still reach the own-extension check below.
            if (result.deviceIDType.Equals(2))
            {
                myCA.OutsideLineOutServiceStatus(result.deviceNumber);
            }

            // dialingNumber is compared with the logged-in extension CDataBuffer.strExt by plain
            // string equality, so any difference in spacing or format counts as a different
            // device.
            if (result.dialingNumber == CDataBuffer.strExt)
            {
                // While PBX acquisition is running, no request is issued; the change is only
                // recorded in bUpdateDevInfo instead of calling GetExtDevData.
                if (boAcquisitionPBXInfo == true)
                {
                    CDataBuffer.bUpdateDevInfo = true;
                }
                else
                {
                    // Outside acquisition, the own extension's device data is requested again;
                    // nothing is returned to this handler.
                    ClientEngine.Controller.CClientEngineClientIF.GetExtDevData(CDataBuffer.strExt);
                }
            }
        }

        /// <summary>
        /// Same pattern as Event_OutOfServiceEvent, but the status field chooses the direction. For
        /// an outside line, outOfService and inService map to the two view updates, and any other
        /// status value changes nothing.
        /// </summary>
        public void Event_DeviceServiceStatusEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.DeviceServiceStatusEvent result)
        {
            if (result.deviceIDType.Equals(2))
            {
                if (result.status.Equals((int)LineServiceStatus.outOfService))
                {
                    myCA.OutsideLineOutServiceStatus(result.deviceNumber);
                }
                else if (result.status.Equals((int)LineServiceStatus.inService))
                {
                    myCA.OutsideLineInServiceStatus(result.deviceNumber);
                }
            }

            // The own-extension refresh follows the same rule as in Event_OutOfServiceEvent: set
            // the flag during acquisition, otherwise request device data.
            if (result.dialingNumber == CDataBuffer.strExt)
            {
                if (boAcquisitionPBXInfo == true)
                {
                    CDataBuffer.bUpdateDevInfo = true;
                }
                else
                {
                    ClientEngine.Controller.CClientEngineClientIF.GetExtDevData(CDataBuffer.strExt);
                }
            }
        }

        /// <summary>
        /// Mirror of Event_OutOfServiceEvent for a device coming back into service. Outside lines
        /// are marked in service, and the own extension is flagged or refreshed in the same way.
        /// </summary>
        public void Event_BackInServiceEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.BackInServiceEvent result)
        {
            if (result.deviceIDType.Equals(2))//Outside Line's event
            {
                myCA.OutsideLineInServiceStatus(result.deviceNumber);
            }

            if (result.dialingNumber == CDataBuffer.strExt)
            {
                if (boAcquisitionPBXInfo == true)
                {
                    CDataBuffer.bUpdateDevInfo = true;
                }
                else
                {
                    ClientEngine.Controller.CClientEngineClientIF.GetExtDevData(CDataBuffer.strExt);
                }
            }
        }

        /// <summary>
        /// Speed dial entries changed on the PBX. During acquisition, the acquisition helper
        /// re-initialises its speed dial step; otherwise the cached system speed dial list is
        /// emptied and requested again.
        /// </summary>
        public void Event_SpeedDialChangeEvent()
        {
            if (boAcquisitionPBXInfo == true)
            {
                // When m_AcqHelper is null during acquisition, the change is dropped; nothing is
                // queued for later.
                if (CAcqInfoFrmPBX.m_AcqHelper != null)
                    CAcqInfoFrmPBX.m_AcqHelper.ReInitialiseSpeedDial();
            }
            else
            {
                // The counter reset to -1 and the Clear both happen before the request, so the
                // list is empty and the counter restarted when GetSystemSpeedDial is issued with
                // arguments 0 and 50.
                m_speedDialCounter = -1;

                CDataBuffer.lstSystemSpeedDial.Clear();
                ClientEngine.Controller.CClientEngineClientIF.GetSystemSpeedDial(0, 50);
            }
        }
        #endregion

        #region " Event Case 2 "

        /// <summary>
        /// A CA server restarted. bIsCAServerRestart is set, and boIsNetworkAcq is cleared, which
        /// also stops Event_APIErrorEvent from failing network acquisition afterwards.
        /// </summary>
        public void Event_CAServerRestartEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.CAServerRestartEvent result)
        {
            bIsCAServerRestart = true;
            CDebugLog.writeInfo("[Main] Event_CAServerRestartEvent");
            CDataBuffer.boIsNetworkAcq = false;
            // A restart of another server is handled as that server's LAN disconnecting. A restart
            // of the own server only sets bRecoverFromSuspend.
            if (result.ascId != CDataBuffer.OwnServerAscId)
            {
                myCA.NetworkServer_LanDisconnectedEvent(result.ascId, true);
            }
            else
                bRecoverFromSuspend = true;
        }

        #endregion

        #region " Event Case 3 "

        /// <summary>
        /// Handles a CA server losing its PBX link. The event is ignored entirely while PBX
        /// information is being acquired.
        /// </summary>
        public void Event_PBXDisconnectedEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.CAServerPBXConnectEvent result)
        {
            if (!(boAcquisitionPBXInfo))
            {
                // For another server, the client logs out of that server (second argument false)
                // and then handles it as a LAN-disconnected network server.
                if (result.ascId != CDataBuffer.OwnServerAscId)
                {
                    ClientEngine.Controller.CClientEngineClientIF.CALogout(result.ascId, false);
                    myCA.NetworkServer_LanDisconnectedEvent(result.ascId, true);
                }
                else// - myserver lan disconnected
                {
                    // Own server: CData.bIsDisconnected is set, monitoring is stopped and the
                    // disconnected state is shown outside the try block, so these steps happen
                    // even if the window teardown below throws.
                    CData.bIsDisconnected = true;

                    ClientEngine.Controller.CClientEngineClientIF.StopMonitor();
                    myCA.ShowDisconnected(true);
                    // Teardown errors are only logged. A failure in DisconnectNetworkServer skips
                    // DisconnectedDisplay but does not propagate out of the event handler.
                    try
                    {
                        bIsload = false;
                        DisconnectNetworkServer(false);//close call window and other window

                        DisconnectedDisplay(true);
                    }
                    catch (Exception ex)
                    {
                        CErrorLog.writeInfo("[CMain - Event_PBXDisconnectedEvent" + ex.ToString());
                    }
                }
            }
            else
            {
                
            }
        }

        /// <summary>
        /// Handles the own server's PBX link coming back, only when not acquiring. Open
        /// extension-setting and outside-line-group screens are closed, the user is told, and login
        /// validation runs with a synthetic PBXConnected result to go back to the login screen.
        /// </summary>
        public void Event_PBXConnectedEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.CAServerPBXConnectEvent result)
        {
            try
            {
                CDebugLog.writeInfo("[CMain][Event_PBXConnectedEvent]" + result.ascId.ToString());
                if (boAcquisitionPBXInfo == false)
                {
                    if (result.ascId == CDataStrucServerInfor.serverType.ownServer)
                    {
                        CData.bIsDisconnected = false;
                        // Each screen is closed only if its interface object exists and the form
                        // is not disposed, since closing a disposed form throws.
                        if (myCA.m_ExtensionSettingIF != null)
                        {
                            myCA.m_ExtensionSettingIF.CloseProgressBar();
                            if (myCA.m_ExtensionSettingIF.m_ExtSettingScreen != null && !myCA.m_ExtensionSettingIF.m_ExtSettingScreen.IsDisposed)
                            {
                                myCA.m_ExtensionSettingIF.m_ExtSettingScreen.Close();
                            }
                        }

                        if (myCA.m_OutsideLineIF != null)
                        {
                            if (myCA.m_OutsideLineIF.m_OutsideLineGroupScreen != null && !myCA.m_OutsideLineIF.m_OutsideLineGroupScreen.IsDisposed)
                            {
                                myCA.m_OutsideLineIF.m_OutsideLineGroupScreen.Close();
                            }
                        }

                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PBXCONNECTED, CMessageBox.buttontype.OKOnly, "Communication Assistant", CMessageBox.iconType.Information);
                        CDebugLog.writeInfo("[CMain][Event_PBXConnectedEvent] Call LoginValidation Back to login screen");
                        // The connection status is set to true and bIsload cleared before
                        // LoginValidation runs with the synthetic result.
                        CALogin.setConnectionStatus(true);
                        bIsload = false;

                        // No server login response exists at this point, so a CALogin object is
                        // built with ascId set to the own server and enumLoginResult set to
                        // PBXConnected, then handed to LoginValidation as the result to act on.
                        CDataStrucPBXControl.CALogin except = new ClientEngine.DataStructure.CDataStrucPBXControl.CALogin();
                        except.ascId = CDataStrucServerInfor.serverType.ownServer;
                        except.enumLoginResult = ClientEngine.DataStructure.CDataStrucMain.CALoginError.PBXConnected;
                        CALogin.LoginValidation(except);
                    }
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                // Any exception in the steps above is logged with its message only, and the
                // handler returns without retrying.
                CErrorLog.writeError("[CMain][Event_PBXConnectedEvent]" + ex.Message);
            }
        }

        #endregion

        #region " Event Case 4 "

        public void Response_CallBackInvoke(CDataStructCallControl.CallBackInvoke result)
        {
        }

        public void Response_ButtonPress(CDataStructCallControl.ButtonPress result)
        {
        }

        #endregion

        #region " Event Case 5 "

        public void Event_CallBackMessageEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.CallBackMessageEvent result)
        {
        }
        #endregion

        #region " Event Case 6 "
        /// <summary>
        /// Absent message update for an extension. The main view gets the message after
        /// FilterPercentage, while the extension-setting update below gets the unfiltered
        /// result.AbsentMessage.
        /// </summary>
        public void Event_AbsentMessageEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.AbsentMessageEvent result)
        {
            String am = CA.Functionlist.AbsentMessageIcon.GetInstance.FilterPercentage(result.AbsentMessage);
            myCA.AbsentMessage(result.ExtensionNumber, am, result.ascId, result.UMPresenceNo);

            // Extension settings and the chat call-back filter are updated only for extensions on
            // the own server. Messages from other servers reach only the main view and the
            // function keys.
            if (result.ascId == CDataBuffer.OwnServerAscId)
            {
                myCA.ExtSettingUpdateAbsentMessageInfor(result.ExtensionNumber, result.AbsentMessage, result.UMPresenceNo);
                myCA.ChatCallBackFilter(result.ExtensionNumber);
            }

            // Function keys are refreshed for this extension whenever m_FunctionKey exists,
            // whichever server sent the event.
            if (myCA.m_FunctionKey != null)
            {
                myCA.m_FunctionKey.UpdateExtensionDataInfo(result.ExtensionNumber);
            }
        }

        #endregion

        #region " Event Case 10 "
        /// <summary>
        /// Rewrites an incoming call's caller details when a call-information event with feature
        /// number 7 arrives. Events with any other feature number are ignored.
        /// </summary>
        public void Event_CallInformationEvent(ClientEngine.DataStructure.CDataStrucPBXEvent.CallInformationEvent result)
        {
            if (result.featureNumber == 7)
            {
                // dtblIncomingCall is searched with Rows.Find on connectionCallID, so its primary
                // key must be the call ID. A call not found in the table is ignored.
                DataRow dr0 = CA.CallControl.CClsCallControl.dtblIncomingCall.Rows.Find(result.connectionCallID);
                if (dr0 != null)
                {
                    // Order matters: the call-for text is computed from the row's current
                    // dcCallExtension before that column is overwritten with
                    // originatorCallingNumber. If the current extension is this client's own
                    // extension, call-for is left empty. For example, a row holding 201 gets
                    // call-for derived from 201 and then shows originatorCallingNumber.
                    string ECSECS = CA.CallControl.CClsCallControl.GetCallForInfo(dr0["dcCallExtension"].ToString(), result.connectionCallID, "IN");
                    dr0["dcCallfor"] = dr0["dcCallExtension"].ToString().Equals(CDataBuffer.strExt) ? string.Empty : ECSECS;
                    dr0["dcOutsideCallerName"] = result.originatorCallingName;
                    dr0["dcCallExtension"] = result.originatorCallingNumber;

                    // If an incoming-call window is open for this call ID, it reloads from the
                    // updated row and raises its status-changed event with false.
                    if (htIncomingCalls.ContainsKey(result.connectionCallID))
                    {
                        ((CA.CallControl.CCallControl_IncomingCall)htIncomingCalls[result.connectionCallID]).UpdateIncomingCallInfo();
                        ((CA.CallControl.CCallControl_IncomingCall)htIncomingCalls[result.connectionCallID]).InvokeCallStatusChangedEvent(false);
                    }
                    UpdateCallControlInfo(result.connectionCallID, string.Empty);
                    CMain_IncomingCallNotificationEvent(null, new EventArgs<string>(result.originatorCallingNumber));

                    // AcceptChanges runs last, so the row is marked unchanged only after the
                    // window, call control and notification have been updated.
                    dr0.AcceptChanges();
                }
            }
        }

        #endregion

        #region " Event Case 26 "
        /// <summary>
        /// Wake-up list response, acted on only in console or console trial mode. A LinkResult from
        /// the own server updates extension settings, and TIMEOUT fails the extension-setting
        /// acquisition. Any other result, or a LinkResult from another server, is ignored.
        /// </summary>
        public void Response_GetAllWakeUpList(CDataStructGetListMember.GetAllWakeUpListResult result)
        {
            if (CA.Login.CLogin.CAUserMode == CEnum.CAMode.console || CA.Login.CLogin.CAUserMode == CEnum.CAMode.consoletrial)
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    if (result.ascId == CDataStrucServerInfor.serverType.ownServer)
                    {
                        myCA.ExtSettingUpdateWakeUpStatus(result.WakeUpList);
                    }
                }
                else if (result.reqResult == CDataStrucMain.RequestCommonResult.TIMEOUT)
                {
                    myCA.AcquisitionFailForExtSetting();
                }
            }
        }
        #endregion

        #region " Event Case 28 "
        /// <summary>
        /// Same rules as Response_GetAllWakeUpList, applied to the call log lock list, which feeds
        /// the display lock settings.
        /// </summary>
        public void Response_GetAllCallLockLog(CDataStructGetListMember.GetAllCallLockLogResult result)
        {
            if (CA.Login.CLogin.CAUserMode == CEnum.CAMode.console || CA.Login.CLogin.CAUserMode == CEnum.CAMode.consoletrial)
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    if (result.ascId == CDataStrucServerInfor.serverType.ownServer)
                    {
                        myCA.ExtSettingUpdateDisplayLock(result.CallLogLockList);
                    }
                }
                else if (result.reqResult == CDataStrucMain.RequestCommonResult.TIMEOUT)
                {
                    myCA.AcquisitionFailForExtSetting();
                }
            }
        }
        #endregion

        #region " Event Case 30 "
        /// <summary>
        /// Same rules as Response_GetAllWakeUpList, applied to the remote lock list, which feeds
        /// the dial lock settings.
        /// </summary>
        public void Response_GetAllRemoteLock(CDataStructGetListMember.GetAllRemoteLockResult result)
        {
            if (CA.Login.CLogin.CAUserMode == CEnum.CAMode.console || CA.Login.CLogin.CAUserMode == CEnum.CAMode.consoletrial)
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    if (result.ascId == CDataStrucServerInfor.serverType.ownServer)
                    {
                        myCA.ExtSettingUpdateDialLock(result.RemoteLockList);
                    }
                }
                else if (result.reqResult == CDataStrucMain.RequestCommonResult.TIMEOUT)
                {
                    myCA.AcquisitionFailForExtSetting();
                }
            }
        }
        #endregion

        #region " Event Case 38 "
        /// <summary>
        /// Speed dial revision response, handled only during PBX acquisition; outside acquisition
        /// it is ignored.
        /// </summary>
        public void Response_GetAllTenantSpeedDialRevision(CDataStrucPBXControl.GetAllTenantSpeedDialRevisionResult result)
        {
            if (boAcquisitionPBXInfo == true)
            {
                bool result_verify;

                // On any result except TIMEOUT, the received revisions are kept both as the string
                // in latestRevSpeedDial and split on commas into TempSpeedDialRevision; for
                // example, "4,7,1" gives three entries.
                if (result.reqResult != CDataStrucMain.RequestCommonResult.TIMEOUT)
                {
                    latestRevSpeedDial = CAcqInfoFrmPBX.GetRevisionsStr(result.revision);
                    CAcqInfoFrmPBX.TempSpeedDialRevision = CAcqInfoFrmPBX.GetRevisionsStr(result.revision).Split(',');

                    // Previously stored revisions are read from the "SpeedDialRevision" value of
                    // the appInfo table. An empty stored string sets CDataBuffer.SpeedDialRevision
                    // to null. If the table row is not found, the field keeps its old value.
                    if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo) == true)
                    {
                        string strTemp = CWrapManager.Get("SpeedDialRevision").ToString();

                        if ((strTemp != null) && (!"".Equals(strTemp)))
                        {
                            CDataBuffer.SpeedDialRevision = new string[70];
                            CDataBuffer.SpeedDialRevision = strTemp.Split(',');
                        }
                        else
                        {
                            CDataBuffer.SpeedDialRevision = null;
                        }
                    }
                }

                // The acquisition step is reported even on TIMEOUT. AcquisitionResultHandle
                // decides from reqResult whether the step passed, and false ends acquisition.
                result_verify = false;
                result_verify = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetAlltenantSpeedDialRevision, result.reqResult, null);

                if (result_verify == false)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }
        #endregion

        #region " Event Case 40 "

        /// <summary>
        /// Class-of-service response for the own extension. A LinkResult stores iCOSLevel in
        /// OwnExtCOSNo whether or not acquisition is running.
        /// </summary>
        public void Response_GetSystemDataInfoCOS(CDataStrucPBXControl.GetSystemDataInfoCOSResult result)
        {
            try
            {

                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    CDataBuffer.OwnExtCOSNo = result.iCOSLevel;
                }
                // During acquisition, the GetCOSNo step is reported to the progress bar, and a
                // failed check ends acquisition.
                if (boAcquisitionPBXInfo == true)
                {
                    bool result_verify = false;
                    result_verify = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetCOSNo, result.reqResult, null);

                    if (result_verify == false)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception also fails acquisition, even when boAcquisitionPBXInfo is false.
                CErrorLog.writeError("[CMain-Response_GetSystemDataInfoCOS]" + ex.Message);
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion

        #region " Event Case 46 "
        /// <summary>
        /// CA server COS manager setting response. In console or console trial mode, a result equal
        /// to the enum's default value sets IsExtSettingFeatureExist from cosEnabled; other results
        /// leave it unchanged.
        /// </summary>
        public void Response_GetCAServerCOSManagerSetting(ClientEngine.DataStructure.CDataStrucServerInfor.CAServerCOSManagerSetting result)
        {
            try
            {
                if (CA.Login.CLogin.CAUserMode == CEnum.CAMode.console || CA.Login.CLogin.CAUserMode == CEnum.CAMode.consoletrial)
                {
                    if (result.reqResult == default(CDataStrucMain.RequestCommonResult))
                    {
                        CDataBuffer.IsExtSettingFeatureExist = result.cosEnabled;
                    }
                }
                // During acquisition, the whole result object goes to the CAcqInfoFrmServer
                // singleton, and a false return ends acquisition.
                if (boAcquisitionPBXInfo)
                {
                    bool result_verify = false;
                    result_verify = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerCOSManagerSetting, result.reqResult, result);

                    if (result_verify == false)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain-Response_GetCAServerCOSManagerSetting]" + ex.Message);
                CAProgressingBar_acquiredFail();
            }
        }
        #endregion

        #region " Event Case 48 "
        /// <summary>
        /// Conference group status change. The cached status is updated, and a group-list request
        /// for that group is queued so its details arrive through Response_GetConfGroupList.
        /// </summary>
        public void ConfGroupStatusEvent_Event(ClientEngine.DataStructure.CDataStrucPBXEvent.ConfGroupStatusEvent result)
        {
            CDataBuffer.m_ConferenceData.ConferenceManagementData.UpdateGroupStatusByID(result.GroupNo, result.Status);
            CDataBuffer.m_RequestManagerData.AddConfGroupRequest(result.GroupNo);

            // For a group that became Idle, outstanding member requests are cancelled without
            // waiting for replies.
            if (result.Status.Equals(CDataStrucMain.ConfGroupStatus.Idle))
            {
                m_ConfAckController.CancelMemberRequestWithoutReply(result.GroupNo);
            }
        }
        #endregion

        #region " Event Case 50 "
        /// <summary>
        /// Conference group monitor start response. TIMEOUT clears the monitor state, and any other
        /// result marks the PBX as monitoring.
        /// </summary>
        public void Response_StartConfGroupMonitor(PBXEventArgs result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.TIMEOUT)
            {
                CDataBuffer.m_ConferenceData.ConferenceMonitorData.ClearMonitor();
            }
            else
            {
                CDataBuffer.m_ConferenceData.ConferenceMonitorData.IsPBXMonitoring = true;

                if (CDataBuffer.m_ConferenceData.ConferenceMonitorData.IsConfereneManagementMonitoring())
                {
                    // Trigger first time populate
                    CDataBuffer.m_RequestManagerData.AddConfGroupRequest(-1);
                }
            }
        }
        #endregion

        #region " Event Case 51 "
        public void Response_StopConfGroupMonitor(PBXEventArgs result)
        {
        }
        #endregion

        #region " Event Case 52 "
        public void Response_GetConfGroupCallMode(CDataStrucPBXControl.GetConfGroupCallModeResult result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.TIMEOUT)
            {
            }
        }
        #endregion

        #region " Event Case 53 "
        /// <summary>
        /// Conference group list response. The request queue is advanced first. On success, the
        /// management window and buffers are updated. On failure, either the role-check wait is
        /// released or the group being checked is queued again.
        /// </summary>
        public void Response_GetConfGroupList(CDataStructGetListMember.GetConfGroupListResult result)
        {
            // Any result other than the enum default counts as a finished request. It is removed
            // from the queue, and the next queued request is sent before this result is processed,
            // so requests added further down go after those already queued.
            if (result.reqResult != default(CDataStrucMain.RequestCommonResult))
            {
                CDataBuffer.m_RequestManagerData.RemoveConfGroupRequest();
                CDataBuffer.m_RequestManagerData.ProcessNextConfGroupRequest();
            }

            if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult &&
                result.ConfGroupList != null)
            {
                // Conference Management - Update Group List
                OnConfManagementWindowConfGroupResult(result);

                // During a role check, CheckConfGroupListVerification may block this thread. It
                // returns false when the list must not be populated, because a retry was queued or
                // the main server LAN went down.
                if (!CheckConfGroupListVerification(result))
                    return;

                PopulateConfGroupList(result);

                // Show Conference Management only if more than 1 conference + monitoring
                if (result.ConfGroupList.Count > 1 &&
                    CDataBuffer.m_ConferenceData.ConferenceMonitorData.IsConfereneManagementMonitoring())
                {
                    // The management window opens only for two or more groups while conference
                    // management monitoring is on. A single-group result, the shape the role check
                    // expects, never opens it.
                    OpenConferenceManagement();
                }
            }

            if (result.reqResult == CDataStrucMain.RequestCommonResult.TIMEOUT ||
                result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
            {
                // If the main server LAN is down during a role check, the waiting call event is
                // released instead of retrying.
                if (bIsMainServerLanDisconnected && CDataBuffer.m_ConferenceData.IsCheckingConfRole)
                {
                    ResetWaitHandleForConfIdentification();
                    return;
                }

                // Retrieve conf group info if mode call event
                if (CDataBuffer.m_ConferenceData.IsCheckingConfRole &&
                    !CDataBuffer.m_ConferenceData.ConferenceMonitorData.IsMonitorStarted)
                {
                    // Otherwise, a pending role check with no monitor started requests its group
                    // again. With monitoring started, nothing is queued here.
                    CDataBuffer.m_RequestManagerData.AddConfGroupRequest(CDataBuffer.m_ConferenceData.IsCheckingConfRoleGroupNo);
                }
            }
        }

        /// <summary>
        /// Ends the conference role check. IsCheckingConfRole is cleared before
        /// m_AutoResetConfIdentification is signalled, so the released thread already sees the
        /// check as finished.
        /// </summary>
        private void ResetWaitHandleForConfIdentification()
        {
            // This thread will continue
            // To let the call event to continue by - the call window 
            //         or inform all popup windows
            LoggerIF.CDebugLog.writeInfo("[CMain][ResetWaitHandleForConfIdentification] AutoResetConfIdentification Set - Start");
            CDataBuffer.m_ConferenceData.IsCheckingConfRole = false;
            m_AutoResetConfIdentification.Set();
            LoggerIF.CDebugLog.writeInfo("[CMain][ResetWaitHandleForConfIdentification] AutoResetConfIdentification Set - Done");
        }

        /// <summary>
        /// Counterpart for the member-position check. IsCheckingConfMemberPosition is cleared, then
        /// m_AutoResetConfPosIdentification is signalled; CheckConfGroupListVerification waits on
        /// that handle.
        /// </summary>
        private void ResetWaitHandleForConfPosIdentification()
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][ResetWaitHandleForConfPosIdentification] AutoResetConfPosIdentification Set - Start");
            CDataBuffer.m_ConferenceData.IsCheckingConfMemberPosition = false;
            m_AutoResetConfPosIdentification.Set();
            LoggerIF.CDebugLog.writeInfo("[CMain][ResetWaitHandleForConfPosIdentification] AutoResetConfPosIdentification Set - Done");
        }

        /// <summary>
        /// Decides whether a group-list result may be populated. Outside a role check it returns
        /// true at once. During a check, results that are not exactly one group, or not the checked
        /// group, pass through. An Idle group is retried, then the initiator test runs and the role
        /// check is ended.
        /// </summary>
        private bool CheckConfGroupListVerification(CDataStructGetListMember.GetConfGroupListResult result)
        {
            // Only handle event while CheckingConfRole
            if (CDataBuffer.m_ConferenceData.IsCheckingConfRole)
            {
                // This is to check for that particular group
                if (result.ConfGroupList.Count != 1)
                    return true;

                // Not the same group with current checking group
                if (result.ConfGroupList[0].GroupNo != CDataBuffer.m_ConferenceData.IsCheckingConfRoleGroupNo)
                    return true;

                // Retry if empty
                if (result.ConfGroupList[0].Status == CDataStrucMain.ConfGroupStatus.Idle)
                {
                    // m_ConfCount counts retries across calls. Idle replies take it through 1 to
                    // 5, and each one sleeps one second on this thread, queues the group again and
                    // returns false. A sixth Idle reply makes it 6, skips the retry, and the reset
                    // below sets it back to 0.
                    m_ConfCount += 1;
                    if (m_ConfCount <= 5)
                    {
                        // Wait for one second before trying again
                        System.Threading.Thread.Sleep(1000);

                        // Retrieve conf group info (ie. Re-try)
                        CDataBuffer.m_RequestManagerData.AddConfGroupRequest(result.ConfGroupList[0].GroupNo);
                        return false;
                    }
                }

                m_ConfCount = 0;

                // Check if originator is this extension
                string dialingNumber = result.ConfGroupList[0].DialingNumber.Trim();
                // If this extension dialled the group, it is the initiator. The group number and
                // mode are recorded, and the member list is requested to find this extension's
                // position.
                if (dialingNumber.Trim().Equals(CDataBuffer.strExt.Trim()))
                {
                    CDataBuffer.m_ConferenceData.InitiatorGroupNo = result.ConfGroupList[0].GroupNo;
                    CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMode = result.ConfGroupList[0].GroupMode;

                    // IsCheckingConfMemberPosition is set before the member request is queued so
                    // that Response_GetConfGroupMemberList handles the reply.
                    CDataBuffer.m_ConferenceData.IsCheckingConfMemberPosition = true;

                    // Retrieve member list for position
                    CDataBuffer.m_RequestManagerData.AddConfGroupMemberRequest(result.ConfGroupList[0].GroupNo);

                    // This thread will continue when Response_GetConfGroupMemberList resule back has been resolved
                    LoggerIF.CDebugLog.writeInfo("[CMain][OnCallEventThread] AutoResetConfPosIdentification WaitOne - Start");
                    // Blocks until Response_GetConfGroupMemberList signals, on success or failure.
                    // That response must therefore be delivered on a different thread, or this
                    // wait never ends.
                    m_AutoResetConfPosIdentification.WaitOne();
                    LoggerIF.CDebugLog.writeInfo("[CMain][OnCallEventThread] AutoResetConfPosIdentification WaitOne - Done");

                    // If the main server LAN went down while waiting, the role check is released
                    // and population is skipped.
                    if (bIsMainServerLanDisconnected)
                    {
                        ResetWaitHandleForConfIdentification();
                        return false;
                    }
                }

                // Non-initiators, and initiators whose position check completed, end the role
                // check here, and the list is then populated.
                ResetWaitHandleForConfIdentification();
            }

            return true;
        }

        /// <summary>
        /// For each group in the result, updates the conference room (only for the initiator's
        /// group), the management buffer, and every active or incoming call row in that group. It
        /// then raises a status-changed event for the group.
        /// </summary>
        private void PopulateConfGroupList(CDataStructGetListMember.GetConfGroupListResult result)
        {
            foreach (CDataStructGetListMember.ConfGroup confGroup in result.ConfGroupList)
            {
                // Blank names, including names of spaces only, become CONF_DEFAULT_GROUP plus the
                // number; for example, group 3 named "  " becomes that text followed by " 3".
                string groupName = string.Empty;

                // Default if group name is empty
                if (string.IsNullOrEmpty(confGroup.GroupName.Trim()))
                    groupName = CConstant.GetInstance.CONF_DEFAULT_GROUP + " " + confGroup.GroupNo.ToString();
                else
                    groupName = confGroup.GroupName;

                // Conference Room - Update Group List
                if (CDataBuffer.m_ConferenceData.InitiatorGroupNo != 0)
                {
                    // The conference room is updated only when an initiator group is known
                    // (non-zero), and only for that group.
                    LoggerIF.CDebugLog.writeInfo("[CMain][PopulateConfGroupList] - InitiatorGroupNo != 0, GroupNo: " + confGroup.GroupNo.ToString());
                    if (CDataBuffer.m_ConferenceData.InitiatorGroupNo == confGroup.GroupNo)
                    {
                        LoggerIF.CDebugLog.writeInfo("[CMain][PopulateConfGroupList] - IsInitiatorGroupNo");
                        // If the room window is not open, a new group object is built and stored.
                        // If it is open, the current group is edited in place and the room is told
                        // through a GETCONFGROUP event.
                        if (!CDataBuffer.m_ConferenceData.IsConfRoomUIOpened)
                        {
                            LoggerIF.CDebugLog.writeInfo("[CMain][PopulateConfGroupList] - !IsConfRoomUIOpened");
                            CA.DataStructure.clsConferenceGroup itemConfGroup = new CA.DataStructure.clsConferenceGroup();
                            itemConfGroup.ID = confGroup.GroupNo;
                            itemConfGroup.Name = groupName;
                            itemConfGroup.Status = confGroup.Status;
                            itemConfGroup.GroupMode = confGroup.GroupMode;

                            // Get origin group
                            if (confGroup.Originator == 1)
                            {
                                // When Originator is 1, the dialling number becomes the
                                // initiator's office phone with an outgoing call flow. Other
                                // values leave the initiator unchanged.
                                itemConfGroup.Initiator.OfficePhone = confGroup.DialingNumber.Trim();
                                itemConfGroup.Initiator.CallFlowType = CA.DataStructure.clsConferenceUser.CALLFLOWTYPE.OUTGOING;
                            }

                            // New
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupInfo(itemConfGroup);
                        }
                        else
                        {
                            LoggerIF.CDebugLog.writeInfo("[CMain][PopulateConfGroupList] - IsConfRoomUIOpened");
                            CA.DataStructure.clsConferenceGroup itemConfGroup = CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroup();
                            itemConfGroup.ID = confGroup.GroupNo;
                            itemConfGroup.Name = groupName;
                            itemConfGroup.Status = confGroup.Status;
                            itemConfGroup.GroupMode = confGroup.GroupMode;

                            // Get origin group
                            if (confGroup.Originator == 1)
                            {
                                itemConfGroup.Initiator.OfficePhone = confGroup.DialingNumber.Trim();
                                itemConfGroup.Initiator.CallFlowType = CA.DataStructure.clsConferenceUser.CALLFLOWTYPE.OUTGOING;
                            }

                            // Update
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupInfo(itemConfGroup);

                            // Trigger Event (on conference room form) - Get service
                            CDataBuffer.m_ConferenceData.TriggerOnConfRoomEvents(CA.DataStructure.ConfRoomStruct2.EVENTTYPE.GETCONFGROUP, null);
                        }
                    }
                    else
                    {
                        LoggerIF.CDebugLog.writeInfo("[CMain][PopulateConfGroupList] - !IsInitiatorGroupNo");
                    }
                }

                // Update to local buffer
                CA.DataStructure.clsConferenceGroup itemConference = new DataStructure.clsConferenceGroup();
                // GetGroupByID is used to fill itemConference when the group exists, and the
                // updated copy is written back. Otherwise the same object gets the ID and is added
                // as a new group.
                if (CDataBuffer.m_ConferenceData.ConferenceManagementData.GetGroupByID(confGroup.GroupNo, itemConference))
                {
                    itemConference.Name = groupName;
                    itemConference.Status = confGroup.Status;
                    itemConference.GroupMode = confGroup.GroupMode;

                    // Get origin group
                    if (confGroup.Originator == 1)
                    {
                        itemConference.Initiator.OfficePhone = confGroup.DialingNumber.Trim();
                        itemConference.Initiator.CallFlowType = CA.DataStructure.clsConferenceUser.CALLFLOWTYPE.OUTGOING;
                    }

                    CDataBuffer.m_ConferenceData.ConferenceManagementData.UpdateGroupByID(confGroup.GroupNo, itemConference);
                }
                else
                {
                    itemConference.ID = confGroup.GroupNo;
                    itemConference.Name = groupName;
                    itemConference.Status = confGroup.Status;
                    itemConference.GroupMode = confGroup.GroupMode;

                    // Get origin group
                    if (confGroup.Originator == 1)
                    {
                        itemConference.Initiator.OfficePhone = confGroup.DialingNumber.Trim();
                        itemConference.Initiator.CallFlowType = CA.DataStructure.clsConferenceUser.CALLFLOWTYPE.OUTGOING;
                    }

                    CDataBuffer.m_ConferenceData.ConferenceManagementData.AddGroup(itemConference);
                }

                // Update call control data table to update callfor for conference group event
                // Active Call Control
                if (CA.CallControl.CClsCallControl.dtblActiveCall != null)
                {
                    // Rows are matched by comparing the trimmed dcConfGroupNo text with the group
                    // number as a string, so " 12 " matches group 12 once trimmed.
                    foreach (DataRow dr0 in CA.CallControl.CClsCallControl.dtblActiveCall.Rows)
                    {
                        if (dr0["dcConfGroupNo"].ToString().Trim().Equals(confGroup.GroupNo.ToString()))
                        {
                            dr0["dcConfGroupName"] = groupName.Trim();
                            // AcceptChanges follows the name change at once, so the row is
                            // unchanged before the call window and console read it.
                            dr0.AcceptChanges();

                            // Call CCallControl to update the UI
                            string callID = dr0["id"].ToString();
                            // The active call window is looked up by the row's id. Calls without
                            // an open window are updated only in the table and the console.
                            if (htActiveCalls.ContainsKey(callID))
                            {
                                ((CA.CallControl.CCallControl)htActiveCalls[callID]).UpdateCallFor();
                            }

                            // Call main console
                            if (myConsole != null)
                            {
                                myConsole.UpdateCallFor(callID, groupName.Trim());
                            }
                        }
                    }
                }

                // Incoming call control
                if (CA.CallControl.CClsCallControl.dtblIncomingCall != null)
                {
                    // Incoming-call rows get the same name update, window refresh and console
                    // update as active calls.
                    foreach (DataRow dr0 in CA.CallControl.CClsCallControl.dtblIncomingCall.Rows)
                    {
                        if (dr0["dcConfGroupNo"].ToString().Trim().Equals(confGroup.GroupNo.ToString()))
                        {
                            dr0["dcConfGroupName"] = groupName.Trim();
                            dr0.AcceptChanges();

                            // Call CCallControl to update the UI
                            string callID = dr0["id"].ToString();
                            if (htIncomingCalls.ContainsKey(callID))
                            {
                                ((CA.CallControl.CCallControl_IncomingCall)htIncomingCalls[callID]).UpdateCallFor();
                            }

                            // Call main console
                            if (myConsole != null)
                            {
                                myConsole.UpdateCallFor(callID, groupName.Trim());
                            }
                        }
                    }
                }

                // Tell conference room member for status change to menu enable or disabled
                CDataBuffer.m_ConferenceData.TriggerConfGroupStatusChanged(confGroup.GroupNo);
            }
        }

        #endregion

        #region " Event Case 54 "
        /// <summary>
        /// Conference member list response. The queue advances as for group lists. A member list
        /// received during a position check replaces the current group's members, skipping this
        /// extension and duplicates, and then releases CheckConfGroupListVerification.
        /// </summary>
        public void Response_GetConfGroupMemberList(CDataStructGetListMember.GetConfGroupMemberListResult result)
        {
            if (result.reqResult != default(CDataStrucMain.RequestCommonResult))
            {
                CDataBuffer.m_RequestManagerData.RemoveConfGroupMemberRequest();
                CDataBuffer.m_RequestManagerData.ProcessNextConfGroupMemberRequest();
            }

            if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult &&
                result.ConfGroupMemberList != null)
            {
                // Only handle event while CheckingConfMemberPosition
                if (CDataBuffer.m_ConferenceData.IsCheckingConfMemberPosition)
                {
                    // Clear confgroupmember data
                    CDataBuffer.m_ConferenceData.ConferenceRoomData.ClearCurrentConfGroupMember();

                    // This extension is skipped by matching the trimmed dialing number with
                    // strExt. Every other member starts as Idle and is added only if no existing
                    // member has the extension that GetSelectedExt(false) returns.
                    foreach (CDataStructGetListMember.ConfGroupMemberList confMember in result.ConfGroupMemberList)
                    {
                        // Ignore own extension
                        if (confMember.DialingNumber.Trim().Equals(CDataBuffer.strExt))
                            continue;

                        // Initialize data for the conference member
                        CA.DataStructure.clsConferenceUser itemConferenceUser = new CA.DataStructure.clsConferenceUser();
                        itemConferenceUser.OfficePhone = confMember.DialingNumber;
                        itemConferenceUser.ExtensionStatus = CDataStrucMain.LineStatus.Idle;

                        // Verify the member doesn't exist currently
                        if (!CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExist(itemConferenceUser.GetSelectedExt(false)))
                        {
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.AddMemberToCurrentConfGroup(itemConferenceUser);
                        }
                    }

                    // The waiting thread is released only after all members are added, so it sees
                    // the complete list.
                    ResetWaitHandleForConfPosIdentification();
                }

                LoggerIF.CDebugLog.writeInfo("[CMain][Response_GetConfGroupMemberList] - IsCheckingConfMemberPosition Done");
            }

            // A timeout, a request failure, or a success with no list also releases a pending
            // position check, so the thread blocked in CheckConfGroupListVerification does not
            // wait forever.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.TIMEOUT ||
                result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail ||
                result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult && result.ConfGroupMemberList == null)
            {
                if (CDataBuffer.m_ConferenceData.IsCheckingConfMemberPosition)
                {
                    // This thread will continue
                    ResetWaitHandleForConfPosIdentification();
                }
            }
        }
        #endregion
    }
}
