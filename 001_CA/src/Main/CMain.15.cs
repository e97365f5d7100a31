/*
 * Applies call-status and PBX events to the main form. Several public *_Event methods only push
 * the event onto m_CallEventQueue, while their On* counterparts apply it; the other handlers act
 * as soon as they are called. The handlers keep the static CDataBuffer in step with the call
 * control panel, the supervisor window and the CRM links. CDataBuffer holds the own extension,
 * port type, call mode and pending hold actions, and the panel is mostly updated through
 * UpdateCallControlInfo and the CClsCallControl singleton. A logout or lost LAN link from the own
 * server leads either to a fresh login through the PBX interface or to closing the application, or
 * to reloading the stored login values, dropping CRM links and starting a reconnection timer.
 * System-data, agent-login and line-status events trigger new data requests through
 * CClientEngineClientIF, several of them only for the own server and only while
 * boAcquisitionPBXInfo is false.
 */
using CA.Function_Key;
using CA.CallControl;
using CA.DataStructure;
using CA.ICDGroup;
using CA.Login;
using CA.Outside_Line_Setting;
using Components.CDialog;
using Components.CForm;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using LoggerIF;
using System;
using System.Data;
using System.Threading;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace CA.Main
{
    public partial class CMain : CABaseForm
    {
        /// <summary>
        /// Applies a service-initiated event for a new call leg. Conference routing is checked
        /// first. Then exactly one of three branches runs: a pending hold action, a pending
        /// voicemail transfer, or the normal path for a newly made call.
        /// </summary>
        public void OnCallStatusServiceInitiated_Event(CDataStrucCallStatusEvent.ServiceInitiatedEvent result)
        {
            CDebugLog.writeInfo("[Start] CallStatusInitiated_Event called.");

            // Routing needs either group number to be non-zero and both to be at most 8. For
            // example, confGroupNo=3 with broadcastGroupNo=0 is routed, but confGroupNo=9 is not.
            // This step does not return, so the hold, voicemail and normal branches below still
            // run for the same event.
            if (result.confGroupNo != 0 || result.broadcastGroupNo != 0)
            {
                if (result.confGroupNo <= 8 &&
                    result.broadcastGroupNo <= 8)
                {
                    Conference_ServiceInitiatedEvent(result);
                }
            }

            // With a hold pending on a port that is not specialized, the call just initiated is
            // cleared at once. At most one queued follow-up then runs: answering takes precedence
            // over retrieving, and retrieving over pickup.
            if (CDataBuffer.bIsHold && CDataBuffer.Port_Type != CDataStrucMain.PortType.SPECIALIZED)
            {
                CClientEngineClientIF.ClearConnection(CDataBuffer.strExt, 0, result.initiatedConnectCallID);
                CDebugLog.writeInfo("[CMain-CallStatusServiceInitiated_Event] End initiated call after hold");

                if (!string.IsNullOrEmpty(CDataBuffer.strAnswerCallID))
                {
                    CDebugLog.writeInfo("[CallStatusServiceInitiated_Event] AnswerCall with CallID=" + CDataBuffer.strAnswerCallID + " after HoldCall");
                    int answerCallReturnVal = CCallControl.AnswerCall(CDataBuffer.strExt, CDataBuffer.strAnswerCallID);
                    // The stored answer ID is emptied after use, so a later initiated event does
                    // not answer the same call again.
                    CDataBuffer.strAnswerCallID = string.Empty;
                }
                else if (!string.IsNullOrEmpty(CDataBuffer.strRetrieveCallID))
                {
                    // Pauses the calling thread for 200 ms before the retrieve request. The answer
                    // path above has no such pause.
                    Thread.Sleep(200);
                    CDebugLog.writeInfo("[CallStatusServiceInitiated_Event] RetrieveCall with CallID=" + CDataBuffer.strRetrieveCallID + " after HoldCall");
                    CClientEngineClientIF.RetrieveCall(CDataBuffer.strExt, CDataBuffer.strRetrieveCallID);
                    // Emptied after the request for the same reason as the answer ID.
                    CDataBuffer.strRetrieveCallID = string.Empty;
                }
                else if (CDataBuffer.bIsPickUpCall && !string.IsNullOrEmpty(CDataBuffer.SelectedPickupContact))
                {
                    // Pickup runs only when the pickup flag is set and a contact was chosen. Call
                    // info is requested for that contact and its association ID, then the contact
                    // is cleared; bIsPickUpCall itself is left unchanged here.
                    CClientEngineClientIF.GetCallInfo(CDataBuffer.SelectedPickupContact, CDataBuffer.SelectedPickupAsscID);
                    CDataBuffer.SelectedPickupContact = string.Empty;
                }
            }
            else if (CDataBuffer.bIsVMTranfer)
            {
                // The initiated call is cleared unless the port is specialized. The
                // voicemail-transfer flag and number are reset whatever the port type, so the next
                // initiated event takes the normal path.
                if (CDataBuffer.Port_Type != CDataStrucMain.PortType.SPECIALIZED)
                {
                    CClientEngineClientIF.ClearConnection(CDataBuffer.strExt, 0, result.initiatedConnectCallID);
                }
                CDebugLog.writeInfo("[CMain-CallStatusServiceInitiated_Event] End initiated call after VM Transfer");
                CDataBuffer.bIsVMTranfer = false;
                CDataBuffer.strVMTransfer = string.Empty;
            }
            else
            {
                // Normal path: if a CRM link exists, it receives the call ID the new call
                // produced.
                if (m_CATspCRM != null) //CRM
                {
                    m_CATspCRM.MakeCallResult(result.initiatedConnectCallID);
                }
                // The call status is kept in CDataBuffer as a string, as the current call state.
                CDataBuffer.strCallState = result.callStatus.ToString();

                string CallID = result.initiatedConnectCallID.ToString();
                //update Call control Panel information
                CClsCallControl.GetCallControlInstance().CallStatusServiceInitiated_Result(result);
                // The panel handles the event result first. The row for this call ID is then
                // refreshed through the three-argument overload with both flags false.
                UpdateCallControlInfo(CallID, false);

                // Digits left over from a dial request are sent into the new call as pre-dial
                // digits, except on modular-line and Ethernet-line ports. The remainder is cleared
                // either way, so it is used at most once. For example, a remainder "123" on a
                // modular-line port is dropped without being dialed.
                if (!string.IsNullOrEmpty(CDataBuffer.strDialRemain))
                {
                    if (CDataBuffer.Port_Type != CDataStrucMain.PortType.MODULAR_LINE &&
                        CDataBuffer.Port_Type != CDataStrucMain.PortType.ETHERNET_LINE)
                    {
                        CClsCallControl.GetCallControlInstance().PreDialDigits(CallID, CDataBuffer.strDialRemain, false);
                    }
                    CDataBuffer.strDialRemain = string.Empty;
                }

                CDebugLog.writeInfo("[End] CallStatusInitiated_Event called.");
            }
        }

        /// <summary>
        /// Does no transfer work itself. It wraps the event in a CallEvent tagged
        /// CallStatusEvent/Transferred and pushes it onto m_CallEventQueue, the same pattern the
        /// unconferenced and ring-status entry points use.
        /// </summary>
        public void CallStatusTransferred_Event(CDataStrucCallStatusEvent.TransferredEvent result)
        {
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.Transferred, result));
        }

        /// <summary>
        /// Sorts a transfer by comparing the event's devices with CDataBuffer.strExt. Case one:
        /// this extension transferred the call to another device. Case two: this extension is the
        /// target. Case three, neither, is handled as consulting. The first test also requires the
        /// target to differ, so an event naming this extension as both devices falls into case two.
        /// Exceptions are logged, and the end log line is still written.
        /// </summary>
        public void OnCallStatusTransferred_Event(CDataStrucCallStatusEvent.TransferredEvent result)
        {
            try
            {
                CDebugLog.writeInfo("[Start] CallStatusTransferred_Event called.");

                CDataBuffer.strCallState = result.callStatus.ToString();

                //update Call control panel and call control setting
                CClsCallControl.GetCallControlInstance().CallStatusTransferredResult(result);

                //transferring
                if (result.transferingDevice == CDataBuffer.strExt && result.transferToDevice != CDataBuffer.strExt)
                {
                    // Transferring side: both old call IDs, primary and secondary, are refreshed
                    // and their web pop-ups closed.
                    UpdateCallControlInfo(result.primaryOldCallID.ToString(), false);
                    CClsCallControl.GetCallControlInstance().CloseWebPopUp(result.primaryOldCallID.ToString());

                    //update second call status
                    UpdateCallControlInfo(result.secondaryOldCallID.ToString(), false);
                    CClsCallControl.GetCallControlInstance().CloseWebPopUp(result.secondaryOldCallID.ToString());
                    //call interval == 0
                    if (CClsCallControl.dtblActiveCall.Rows.Count == 0 && CClsCallControl.dtblIncomingCall.Rows.Count == 0)
                    {
                        // When neither the active-call table nor the incoming-call table has any
                        // row left, the operation tool strip is updated with true; otherwise it is
                        // left as is.
                        myCA.UpdateOperationToolStrip(true);
                    }
                }
                //transferred
                else if (result.transferToDevice == CDataBuffer.strExt)
                {
                    // Rows.Find searches the incoming-call table's primary key for the first new
                    // connection ID. A hit means the transferred call is still listed as incoming.
                    DataRow drData = CClsCallControl.dtblIncomingCall.Rows.Find(result.transferConnections.newConnectCallID1);
                    if (drData == null)
                    {
                        // Not listed as incoming: the old call row is refreshed and its pop-up
                        // closed. The close is skipped only when the transferring device number is
                        // non-zero and IsDISA returns the compared value.
                        UpdateCallControlInfo(result.primaryOldCallID.ToString(), false);

                        if (result.transferringDeviceNumber.ToString() != "0")
                        {
                            if (CClsCallControl.GetCallControlInstance().IsDISA(result.transferringDeviceNumber) == "15500")
                            {
                                ;
                            }
                            else
                            {
                                CClsCallControl.GetCallControlInstance().CloseWebPopUp(result.primaryOldCallID.ToString());
                            }
                        }
                        else
                        {
                            CClsCallControl.GetCallControlInstance().CloseWebPopUp(result.primaryOldCallID.ToString());
                        }

                        // The new call is refreshed with the third argument true, as in the
                        // consulting branch.
                        UpdateCallControlInfo(result.transferConnections.newConnectCallID1.ToString(), false, true);
                    }
                    else
                    {
                        //move one level from preconnect to active 
                        UpdateCallControlInfo(result.primaryOldCallID.ToString(), "");
                        // Listed as incoming: both the old and the new call are refreshed through
                        // the string overload with an empty value. Media playing for the old call
                        // ID is stopped and its pop-up closed.
                        CWindowsMediaPlayer.GetPlayerInstance().StopPlayMedia(result.primaryOldCallID.ToString());

                        CClsCallControl.GetCallControlInstance().CloseWebPopUp(result.primaryOldCallID.ToString());

                        UpdateCallControlInfo(result.transferConnections.newConnectCallID1.ToString(), "");

                        // Extension and call type come from the incoming row found above, so the
                        // pop-up reopened under the new call ID shows the same caller data as
                        // before the ID changed.
                        string strCalledID = drData[CTableControl.dtblIncomingCallColList.dcCallExtension.ToString()].ToString();
                        string strCallType = drData[CTableControl.dtblIncomingCallColList.dcCallType.ToString()].ToString();
                        CClsCallControl.GetCallControlInstance().OpenWebPopUp(strCalledID, strCallType, result.transferConnections.newConnectCallID1.ToString());
                    }
                }
                //Consulting
                else
                {
                    // Consulting: the old primary call and the second new connection are both
                    // refreshed with the third argument true.
                    UpdateCallControlInfo(result.primaryOldCallID.ToString(), false, true);
                    UpdateCallControlInfo(result.transferConnections.newConnectCallID2.ToString(), false, true);
                }

                // Whichever case ran, a Null call status in the event resets the call mode to
                // none.
                if (result.callStatus == CDataStrucCallStatusEvent.CallStatus.Null)
                {
                    CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                }
            }
            catch (Exception excpt)
            {
                CErrorLog.writeError("[CMain-CallStatusTransferred_Event]" + excpt.Message.ToString());
            }

            CDebugLog.writeInfo("[End] CallStatusTransferred_Event called.");
        }

        public void CallStatusUnconferenced_Event(CDataStrucCallStatusEvent.UnconferencedEvent result)
        {
            // Queued like the transfer event, tagged Unconferenced.
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.Unconferenced, result));
        }

        /// <summary>
        /// The call control panel handles the event first, then both call IDs are refreshed. The
        /// call mode becomes pre-conference whatever it was before.
        /// </summary>
        public void OnCallStatusUnconferenced_Event(CDataStrucCallStatusEvent.UnconferencedEvent result)
        {
            CDebugLog.writeInfo("[Start] CallStatusUnconferenced_Event called.");

            CClsCallControl.GetCallControlInstance().UnconferencedEvent(result);

            UpdateCallControlInfo(result.primaryCallID.ToString(), false);
            UpdateCallControlInfo(result.secondaryCallID.ToString(), false);

            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_PRECONFERENCE;

            CDebugLog.writeInfo("[End] CallStatusUnconferenced_Event called.");
        }

        /// <summary>
        /// An ascId above OwnServerAscId counts as a network server and is only logged. For the own
        /// server, the acquisition state is set and the progress bar closed before one of two
        /// outcomes runs: a new login or closing the application.
        /// </summary>
        public void CALogoutEvent_Event(CDataStrucPBXControl.CALogoutEvent result)
        {
            /*
             * 3.4.7.3.2: CA Main Screen receives the logout event
             * */
            if (result.ascId > CDataBuffer.OwnServerAscId)
            {
                CDebugLog.writeInfo("[CALogoutEvent_Event] Network Server logout Event");
            }
            else
            {
                CDebugLog.writeInfo("[CALogoutEvent_Event] Own Server logout Event");

                ClientEngine.Controller.CClientEngineClientIF.IsAcquisitionState = true;
                CDebugLog.writeInfo("[CALogoutEvent_Event] CClientEngineClientIF.IsAcquisitionState = true");
                this.myCA.CloseProgressBar();

                // When logged in through the server API and abortType is 0, the client logs in
                // again through the PBX interface with the stored address, extension, port and
                // password, passing false as the last argument.
                if (CALogin.getCAServerAPILoginState() && (result.abortType == 0))
                {
                    CDebugLog.writeInfo("[CMain - CALogoutEvent_Event] Login to server mode return abort, login to PBX interface");
                    //Reconnect to PBX interface
                    int iConnKind = CALogin.getConKind();
                    // The registry value is split on ':'. Only a value with exactly three parts
                    // whose middle part is "2" sets the connection kind to 0. For example, "a:2:b"
                    // sets it, while "a:1:b" or "a:2" leave it unchanged.
                    string strResForCsta = CA.Login.CLogin.GetRegistryKey("Software\\Lorvolin\\KX-TDA CSTA", "CSTA_CONRET");
                    string[] splitLines = strResForCsta.Split(':');
                    int count = splitLines.Length;
                    if (count == 3)
                    {
                        String flag = splitLines[1];
                        if ("2" == flag)
                        {
                            CALogin.setConKind(0);
                        }
                    }

                    CALogin.CertificationOfLogin(CALogin.getCAIPAddress(), CALogin.getCAExtNumber(), CALogin.PortNo, CALogin.getCAUserPassword(), false);
                }//Login by PBX
                else
                {
                    // abortType 1 shows an error message box before closing. Any other abort type
                    // closes without a message.
                    if (result.abortType == 1)
                    {
                        CDebugLog.writeInfo("[CMain][CALogoutEvent_Event] Receive p-type abort(1), prompt error message and close");
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.PB_CA_ACQ_FAIL, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                    }

                    CDebugLog.writeInfo("[CMain - CALogoutEvent_Event] Logout Event Received");

                    // If the application is already closed, the method returns, so CAClose is not
                    // run a second time.
                    if (bIsCAClosed)
                    {
                        return;
                    }

                    // The forced-logout flag is set before CAClose(true) runs.
                    CDataBuffer.bForceLogout = true;
                    CAClose(true);
                }
            }
        }

        public void SystemDataChangedEvent_Event(CDataStrucPBXEvent.SystemDataChangedEvent result)
        {
            // While PBX data is being acquired, every change notice is ignored. Otherwise the
            // handler dispatches by changedType, then by device or system data kind. Many kinds
            // are listed with no action.
            if (boAcquisitionPBXInfo)
            {
                //do not send request to get data
            }
            else
            {
                switch (result.changedType)
                {
                    case CDataStrucMain.SystemDataChangedType.Device:
                        //Device data changed (ex. FWD / DND )
                        switch (result.deviceData)
                        {
                            case CDataStrucMain.DeviceDatatype.AbsentMessage:
                                CDebugLog.writeInfo("[SystemDataChangedEvent_Event] AbsentMessage");

                                // The chat call-back filter is applied only for the own server. In
                                // server mode the method then returns, so the absent message is
                                // not fetched. Otherwise it is fetched for the number from the
                                // server named by ascId.
                                if (result.ascId == CDataStrucServerInfor.serverType.ownServer)
                                {
                                    myCA.ChatCallBackFilter(result.dialingNumber);
                                }

                                if (CDataBuffer.boIsServerMode)
                                {
                                    return;
                                }
                                CClientEngineClientIF.GetAbsentMessage(result.dialingNumber, result.ascId);
                                break;
                            case CDataStrucMain.DeviceDatatype.HotKey:
                                break;
                            case CDataStrucMain.DeviceDatatype.CallLockLog:
                                // CallLockLog, RemoteLock and WakeUp share one guard: data is
                                // fetched only when the extension-setting feature exists and the
                                // event comes from the own server.
                                if (CDataBuffer.IsExtSettingFeatureExist)
                                {
                                    if (result.ascId == CDataStrucServerInfor.serverType.ownServer)
                                    {
                                        CClientEngineClientIF.GetSystemDataInfoCallLockLog(result.dialingNumber);
                                    }
                                }
                                break;
                            case CDataStrucMain.DeviceDatatype.DoorPhoneLock:
                                break;
                            case CDataStrucMain.DeviceDatatype.ExternalCallForwarding:
                                break;
                            case CDataStrucMain.DeviceDatatype.DoNotDisturb:
                                break;
                            case CDataStrucMain.DeviceDatatype.ForwardDND:
                                CDebugLog.writeInfo("[SystemDataChangedEvent_Event] ForwardDND");
                                // Forward/DND data is fetched for any server, with no feature
                                // check.
                                CClientEngineClientIF.GetFwdDnd(result.dialingNumber, result.ascId);
                                break;
                            case CDataStrucMain.DeviceDatatype.InternalCallForwarding:
                                break;
                            case CDataStrucMain.DeviceDatatype.RemoteLock:
                                if (CDataBuffer.IsExtSettingFeatureExist)
                                {
                                    if (result.ascId == CDataStrucServerInfor.serverType.ownServer)
                                    {
                                        CClientEngineClientIF.GetSystemDataInfoRemoteLock(result.dialingNumber);
                                    }
                                }
                                break;
                            case CDataStrucMain.DeviceDatatype.SXDPMaster:
                                // Own server only. The master-to-slave mapping is updated with an
                                // empty first argument and the changed number before the master
                                // data is fetched again.
                                if (result.ascId == CDataStrucServerInfor.serverType.ownServer)
                                {
                                    CClsCallControl.UpdateMasterExtToSlaveExt(string.Empty, result.dialingNumber);
                                    CClientEngineClientIF.GetSystemDataInfoSxdpMaster(result.dialingNumber);
                                    CDebugLog.writeInfo(String.Format("[SystemDataChangedEvent_Event] - {0}", result.dialingNumber));
                                }
                                break;
                            case CDataStrucMain.DeviceDatatype.WakeUp:
                                if (CDataBuffer.IsExtSettingFeatureExist)
                                {
                                    if (result.ascId == CDataStrucServerInfor.serverType.ownServer)
                                    {
                                        CClientEngineClientIF.GetSystemDataInfoWakeUp(result.dialingNumber);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    case CDataStrucMain.SystemDataChangedType.DeviceGroup:
                        //Device group changed (PRG => CLOCK etc...)
                        break;
                    case CDataStrucMain.SystemDataChangedType.System:
                        switch (result.systemData)
                        {
                            case CDataStrucMain.SystemDataType.AbsentMessage:
                                break;
                            case CDataStrucMain.SystemDataType.AccountCartCode:
                                break;
                            case CDataStrucMain.SystemDataType.Clock:
                                // A clock change runs the time-service validation again.
                                CFunctionKeyActions.SetTimeService_Validation();
                                break;
                            case CDataStrucMain.SystemDataType.DateMode:
                                break;
                            case CDataStrucMain.SystemDataType.DevGrp:
                                break;
                            case CDataStrucMain.SystemDataType.SystemInformation:
                                break;
                            case CDataStrucMain.SystemDataType.ExtGrp:
                                break;
                            case CDataStrucMain.SystemDataType.PersonalizedBackground:
                                break;
                            case CDataStrucMain.SystemDataType.PhoneBookList:
                                break;
                            case CDataStrucMain.SystemDataType.PLGrp:
                                break;
                            case CDataStrucMain.SystemDataType.UserLevel:
                                break;
                            case CDataStrucMain.SystemDataType.TANT:
                                break;
                            case CDataStrucMain.SystemDataType.Limitation:
                                break;
                            case CDataStrucMain.SystemDataType.TrunkGroup:
                                // The trunk group list is fetched again only in console or
                                // console-trial mode and only for the own server.
                                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console ||
                                    CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                                {
                                    if (result.ascId == CDataStrucServerInfor.serverType.ownServer)
                                    {
                                        CClientEngineClientIF.GetTrunkGroupList();
                                    }
                                }
                                break;
                            case CDataStrucMain.SystemDataType.TrunkGroupMember:
                                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console ||
                                    CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                                {
                                    if (result.ascId == CDataStrucServerInfor.serverType.ownServer)
                                    {
                                        // Members are fetched for the group last selected in the
                                        // outside-line data manager, not for a group named in the
                                        // event.
                                        COutsideLineGroupDataManager COutsideLine = COutsideLineGroupDataManager.GetInstance;
                                        CClientEngineClientIF.GetTrunkGroupMember(COutsideLine.LastSelectedGroup);
                                    }
                                }
                                break;
                            case CDataStrucMain.SystemDataType.ControlChannel:
                                break;
                        }
                        break;
                }
            }
        }

        public void DeviceLineStatusEvent_Event(CDataStrucPBXEvent.DeviceLineStatusEvent result)
        {
            CDebugLog.writeInfo("[CMain]-DeviceLineStatusEvent_Received");

            try
            {
                // An event from a network server whose first entry has a non-zero device ID but a
                // null extension number is dropped, together with all its other entries. An empty
                // list passes this test.
                if (result.lineStatusAscId == CDataStrucServerInfor.serverType.networkServer 
                    && result.listLineStatusEvent.Count > 0 
                    && result.listLineStatusEvent[0].deviceID != 0
                    && result.listLineStatusEvent[0].extNumber == null ) {
                    return;
                }

                // Segments other than Line and OriginalSegment go to the extension status view.
                // The else-if tests the exact opposite, so one branch runs for each event.
                if (result.lineStatusSegment != CDataStrucMain.SegmentType.Line && result.lineStatusSegment != CDataStrucMain.SegmentType.OriginalSegment)
                {
                    //Device Line Status Event do not have parameters such as Link kind, AccountCode...etc
                    //parameters will be filled by CMain-ManageLineStatusInfo
                    myCA.phoneStatus(result.listLineStatusEvent, result.lineStatusAscId);

                    // Supervisor counters are recounted from the main screen's table after the
                    // status is applied. The conference management view is then refreshed with
                    // null data.
                    if (mySupervisor != null)
                    {
                        mySupervisor.ContactStatusCounter(myCA.SupervisorCounterTable);
                    }
                    UpdateConferenceManagementOperation(ConfManagementStruct3.EVENTTYPE.REFRESH, null);
                }
                else if (result.lineStatusSegment == CDataStrucMain.SegmentType.Line || result.lineStatusSegment == CDataStrucMain.SegmentType.OriginalSegment)
                {
                    //Device Line Status Event do not have parameters such as Link kind, AccountCode...etc
                    //parameters will be filled by CMain-ManageLineStatusInfo
                    myCA.OutsideLineStatus(result.listLineStatusEvent, false);
                    CDebugLog.writeInfo("[CMain] [DeviceLineStatusEvent]");
                }                
            }
            catch (Exception excpt)
            {
                // Errors are logged and not rethrown.
                CErrorLog.writeError("[CMain-DeviceLineStatusEvent_Event]" + excpt.Message.ToString());
            }
        }
        public void MessageWaitingEvent_Event(CDataStrucPBXEvent.MessageWaitingEvent result)
        {
            // Only events for the own extension count. The calling thread waits one second before
            // the message-waiting state is requested.
            if (result.targetCallNo == CDataBuffer.strExt)
            {
                Thread.Sleep(1000);
                CClientEngineClientIF.GetMessageWaiting(CDataBuffer.strExt);
            }
        }
        public void LocalAlarmEvent_Event(CDataStrucPBXEvent.LocalAlarmEvent result)
        {
            // Mail is sent only when the first option row's PBX_Chkbox is non-null and true. The
            // DBNull test comes first because casting DBNull to Boolean throws. Reading Rows[0]
            // assumes dtblOption has at least one row.
            if (CDataBuffer.dtblOption.Rows[0]["PBX_Chkbox"] != System.DBNull.Value && (Boolean)CDataBuffer.dtblOption.Rows[0]["PBX_Chkbox"])
            {
                string strMailID = CDataBuffer.dtblOption.Rows[0]["PBX_Email"].ToString();
                string strMailTitle = CDataBuffer.dtblOption.Rows[0]["PBX_MailTitle"].ToString();
                CA.Common.MailerInterface.GetInstance.SendEmail(strMailID, strMailTitle, CConstant.GetInstance.LB_LOCALALARMMSG + " " + result.message);
            }
            // The alarm text goes to the error log whether or not it was mailed.
            CErrorLog.writeError("[PBX Local Alarm] " + result.message);
        }

        public void RingStatusEvent_Event(CDataStrucPBXEvent.RingStatusEvent result)
        {
            // Queued with no event kind, only the RingStatusEvent type tag.
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.RingStatusEvent, null, result));
        }

        public void OnRingStatusEvent_Event(CDataStrucPBXEvent.RingStatusEvent result)
        {
            // A null or empty call ID is ignored. Otherwise the ID is stored as the call being
            // played before the sound file starts.
            if (result.callID != "" && result.callID != null)
            {
                CWindowsMediaPlayer.strPlayCallID = result.callID;
                CCallControl_IncomingCall.PlaySoundFile(result.callID);
            }
        }

        public void AgentLoginStatusEvent_Event(CDataStrucPBXEvent.AgentLoginStatusEvent result)
        {
            // The event's extension is stored first. Login and logout statuses run the ICD group
            // validation; any other status skips it but still reaches the checks below.
            ICD_Group.strUpdateICDNumber = result.extensionNo;
            if (result.status == CDataStrucMain.AgentLoginStatus.Logout)
            {
                CDebugLog.writeInfo(string.Format("Logout event of ICD Group is returned for Extension :{0} and ICD Group :{1}", result.extensionNo, result.icdGroupDialNumber));

                //Logout ICD Group
                this.myCA.ICDGroupLoginLogoutValidation(false, result.icdGroupDialNumber);
            }
            else if (result.status == CDataStrucMain.AgentLoginStatus.Login)
            {
                CDebugLog.writeInfo(string.Format("Login event of ICD Group is returned for Extension :{0} and ICD Group :{1}", result.extensionNo, result.icdGroupDialNumber));
                //Login ICD Group
                this.myCA.ICDGroupLoginLogoutValidation(true, result.icdGroupDialNumber);
            }

            if (result != null)
            {
                //This Group is monitored as ICD Group by Supervisor
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor && result.icdGroupDialNumber == CDataBuffer.strICDExt)
                {
                    // Reached only in supervisor mode when the event's group is the monitored ICD
                    // extension; counters are then recounted. In every other case, the wrap-up and
                    // logout validation below runs instead, with the status and true.
                    myCA.ICDGroupLoginStatus(result);

                    if (mySupervisor != null)
                    {
                        mySupervisor.ContactStatusCounter(myCA.SupervisorCounterTable);
                    }
                }
                else
                {
                    //Own server ICD agent, who is not monitored as a supervisor, logout event received from server validation
                    myCA.ICDWrapUpLogoutValidation(result.icdGroupDialNumber, result.extensionNo, result.status, true);
                }
            }
        }

        public void AllAgentLoginStatusEvent_Event(CDataStrucPBXEvent.AllAgentLoginStatusEvent result)
        {
            CDebugLog.writeInfo("[CScreen] - AllAgentLoginStatusEvent_Event- Received");
            try
            {
                // The supervisor view is updated only in supervisor mode with a non-null,
                // non-empty agent table. The group status check below runs in any mode other than
                // none, unless PBX data is being acquired.
                if (result.htAgentState != null && (result.htAgentState.Count > 0 && CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor))
                {
                    myCA.ICDGroupExtStatus(result);
                    if (mySupervisor != null)
                    {
                        mySupervisor.ContactStatusCounter(myCA.SupervisorCounterTable);
                    }
                }
                if (result.htAgentState.Count > 0 && CDataBuffer.CurrentCAMode != CEnum.CAMode.none)
                {
                    if (!boAcquisitionPBXInfo)
                    {
                        //To check the belong to Own server ICD extension
                        CDebugLog.writeInfo("[CMain - AllAgentLoginStatusEvent_Event] - ICD Group Check Status");
                        myCA.ICDGroupCheckStatus(result);
                    }
                }
                CDebugLog.writeInfo("[CScreen] - AllAgentLoginStatusEvent_Event- End");
            }
            catch (Exception excpt)
            {
                CErrorLog.writeError("[CScreen] - AllAgentLoginStatusEvent_Event " + excpt.Message.ToString());
            }
        }

        public void ICDGroupMonitorEvent_Event(CDataStrucPBXEvent.ICDGroupMonitorEvent result)
        {
            // Forwarded only when the supervisor window exists; otherwise the event is dropped.
            if (mySupervisor != null)
            {
                mySupervisor.UpdateGroupCallMonitor(result);
            }
        }

        public void Response_GetAgentLoginStatus(CDataStrucICDGroup.GetAgentLoginStatus result)
        {
            // The agent list is cached only on LinkResult; any other result keeps the previous
            // list.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CDataBuffer.lstAgentLoginStatus = result.listAgentLoginStatus;
            }
            // During acquisition, the result is reported to the progress bar as the
            // GetSystemInformation step. A false return takes the acquisition-failure path.
            if (boAcquisitionPBXInfo)
            {
                Boolean boIsSucceed = false;

                boIsSucceed = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult, null);

                if (!boIsSucceed)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        public void ICDGroupReportEvent_Event(CDataStrucPBXEvent.ICDGroupReportEvent result)
        {
            if (mySupervisor != null)
            {
                mySupervisor.UpdateGroupCallReport(result);
            }
        }

        public void LANDisconnectedEvent_Event(CDataStrucPBXEvent.LANDisconnectedEvent result)
        {
            LoggerIF.CDebugLog.writeInfo("[Main] LANDisconnectedEvent_Event - Received for ServerType = " + result.ascId.ToString());

            // Computed before bIsMainServerLanDisconnected is set below, so it is true only while
            // that flag is still false.
            bool bIsFirstDisconnection = bIsMainServerLanDisconnected ? false : true;

            // A network server's loss is handed to the main screen, and the main-server flags stay
            // untouched.
            if (result.ascId != CDataBuffer.OwnServerAscId)
            {
                myCA.NetworkServer_LanDisconnectedEvent(result.ascId, (!bIsMainServerLanDisconnected));
            }
            else
            {
                /* temp change to avoid server lan disconnected event -- Start */
                if (bByPassLANDisconnEvent)
                {
                    // While bByPassLANDisconnEvent is set, own-server events end here.
                    return;
                }

                if (bIsCAServerRestart)
                {
                    // During a server restart the bypass flag is set, but this event still
                    // continues. Only later events are skipped.
                    bByPassLANDisconnEvent = true;
                }

                // No disconnect handling runs while the first-setting or login form is showing, or
                // after the application has closed.
                if ((CAFirstSetting != null) && CAFirstSetting.Visible)
                {
                    return;
                }

                if ((this.CALogin != null) && this.CALogin.Visible)
                {
                    return;
                }

                if (bIsCAClosed)
                {
                    return;
                }
                /* temp change to avoid server lan disconnected event -- End */

                bIsLANReconnectionStarted = true;
                // Both flags are set before the cleanup, so later events see the main server as
                // already disconnected.
                bIsMainServerLanDisconnected = true;

                //Lost connection process
                ClientEngine.Controller.CClientEngineClientIF.IsAcquisitionState = true;
                LoggerIF.CDebugLog.writeInfo("[LANDisconnectedEvent_Event] CClientEngineClientIF.IsAcquisitionState = true, with ServerType=" + result.ascId.ToString());

                bIsload = false;

                try
                {
                    // The progress dialog is closed and disposed only if it is not already
                    // disposed. The reference is cleared in every case.
                    if (CScreen.ProgressBarDialog != null)
                    {
                        if (!CScreen.ProgressBarDialog.IsDisposed)
                        {
                            CScreen.ProgressBarDialog.Close();
                            CScreen.ProgressBarDialog.Dispose();
                        }
                    }
                    CScreen.ProgressBarDialog = null;

                    // During acquisition, the connection and reconnection flags are cleared,
                    // network servers are disconnected, and the acquisition is failed.
                    if (boAcquisitionPBXInfo)
                    {
                        this.BIsLanConnected = false;
                        bIsLANReconnectionStarted = false;
                        CDataBuffer.NetworkReconnection = false;
                        DisconnectNetworkServer(true);
                        CALogin.setConnectionStatus(true);
                        CAProgressingBar_acquiredFail();
                    }
                    else
                    {
                        // Reconnection starts only when the main screen or the tray icon is
                        // visible and the progress bar exists but is hidden. Otherwise only the
                        // network-server disconnect below runs.
                        if (myCA != null && (myCA.Visible || (newNotifyIcon != null ? newNotifyIcon.Visible : false)))
                        {
                            if (CAProgressingBar != null && !CAProgressingBar.Visible)
                            {
                                // The saved login extension, IP and FQDN values are read after
                                // Find(1, db_appInfo) and copied into CALogin, so the reconnection
                                // uses the stored login data.
                                CA.DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo);
                                string strExtNo = CA.DataBase.CWrapManager.Get("L_Login_Ext").ToString();            //AppParam
                                string strIPAddress_1st = CA.DataBase.CWrapManager.Get("L_Login_IP").ToString();             //AppParam
                                string strIPAddress_2nd = CA.DataBase.CWrapManager.Get("L_Login_IP_2nd").ToString();         //AppParam
                                string strFQDNAddress_1st = CA.DataBase.CWrapManager.Get("L_Login_FQDN").ToString();       //AppParam
                                string strFQDNAddress_2nd = CA.DataBase.CWrapManager.Get("L_Login_FQDN_2nd").ToString();   //AppParam

                                CALogin.setCAExtNumber(strExtNo);
                                CALogin.setCAIPAddress_1st(strIPAddress_1st);
                                CALogin.setCAIPAddress_2nd(strIPAddress_2nd);
                                CALogin.setCAFQDNAddress_1st(strFQDNAddress_1st);
                                CALogin.setCAFQDNAddress_2nd(strFQDNAddress_2nd);

                                //CRM
                                if (m_CATspCRM != null)
                                {
                                    // The CRM, Outlook and third-party links are each released and
                                    // set to null, so they are not reused after reconnecting.
                                    m_CATspCRM.Dispose();
                                    m_CATspCRM = null;
                                }

                                //Outlook
                                if (outlookAddin != null)
                                {
                                    DisconnectOutlookEvents();
                                    outlookAddin = null;
                                    CDebugLog.writeInfo("[CMain - LANDisconnectedEvent] Outlook CRM is disconnected.");
                                }

                                //Third Party
                                if (thirdPartyCRM != null)
                                {
                                    thirdPartyCRM.Dispose();
                                    thirdPartyCRM = null;
                                }

                                //Remove Third Party encapsulated delegate functions
                                if (m_DelThirdPartyCRM_Dispose != null)
                                {
                                    // Removing a newly built delegate works because delegates
                                    // compare by target and method, so it matches the one
                                    // subscribed earlier.
                                    m_DelThirdPartyCRM_Dispose -= new Delegate_ThirdPartyCRM_Dispose(ThirdPartyCRM_Dispose);
                                }
                                if (m_DelThirdPartyCRM_MakeCall != null)
                                {
                                    m_DelThirdPartyCRM_MakeCall -= new Delegate_ThirdPartyCRM_MakeCall(ThirdPartyCRM_MakeCall);
                                }

                                //Clear ChatCallBackExtensionList
                                CDataBuffer.ChatCallBackExtensionList.Clear();

                                CALogin.setConnectionStatus(true);
                                // The screen and the supervisor window show the lost link at once, as for a lost PBX.
                                myCA.ShowDisconnected(true);
                                if (mySupervisor != null) mySupervisor.LANDisconnectedEvent();

                                CDebugLog.writeInfo("[LANDisconnectedEvent_Event] Start Reconnection Timer");
                                // The reconnection timer starts with ReconInterval20. CALogin's
                                // first-event handling runs only on the first disconnect.
                                BufferTimer20_Start(ReconInterval20);
                                if (bIsFirstDisconnection)
                                {
                                    CALogin.ReconnectionFirstEvent();
                                }
                            }
                        }

                        // Network servers are disconnected on every path that skips acquisition,
                        // including when the screen is hidden.
                        DisconnectNetworkServer(true);
                    }

                }
                catch (Exception excpt)
                {
                    // Errors during cleanup are logged, and any steps after the failing call are
                    // skipped.
                    CErrorLog.writeError("[CMain-LANDisconnectedEvent_Event]" + excpt.Message.ToString());
                }
            }
        }

        public void CALoginStateEvent_Event(CDataStrucPBXEvent.CALoginStateEvent result)
        {
            // The login-state change is passed, in order, to the single-login check, chat and
            // conference handling.
            myCA.SingleLoginState(result.extensionNo, result.caType, result.ascId);
            myCA.Chat_PartyLoginLogoutCA(result.extensionNo, result.ascId, result.caType);
            ConfPartyLoginLogoutCA(result.extensionNo, result.ascId);
        }

        public static void UpdateLongDistanceCall(string strCallID)
        {
            // Removes the call ID from htLongDistanceCall if present, logging the phone number
            // stored as its value and the remaining count. An unknown ID changes nothing.
            if (htLongDistanceCall.Count > 0 && htLongDistanceCall.ContainsKey(strCallID))
            {
                CDebugLog.writeInfo(string.Format("====[REMOVE] LongDistance callID={0}, phoneNumber={1}====", strCallID, htLongDistanceCall[strCallID]));
                htLongDistanceCall.Remove(strCallID);
                CDebugLog.writeInfo(string.Format("====[REMAINING] LongDistance count=({0})====", htLongDistanceCall.Count.ToString()));
            }
        }

        public void UpdateCallControlInfo(string strCallID, bool bGetConnected)
        {
            // Two-argument form; it passes false as the third argument.
            UpdateCallControlInfo(strCallID, bGetConnected, false);
        }
    }
}
