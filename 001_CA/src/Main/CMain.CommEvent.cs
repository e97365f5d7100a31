/*
 * Handles CSTA call status events (connection cleared, diverted, established, failed) for the main
 * form. Each event updates three kinds of state: static flags in CDataBuffer (call mode, hold,
 * listen-in pair, conference data), the call tables in CClsCallControl (active, incoming and
 * conference calls), and this form's hashtables of call windows (htActiveCalls, htIncomingCalls,
 * htParkedCall). The handlers without the "On" prefix do a little immediate bookkeeping and push
 * the event onto m_CallEventQueue, tagged with its CSTA type and status. The "On" handlers do the
 * full processing. They first pass the event to the call control instance's matching ...Result
 * method, then refresh windows, buttons, the console and conference state from what that method
 * left in the tables. Exceptions in the "On" handlers are caught and logged, so state changed
 * before a throw stays changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Web.UI;
using CA.CallControl;
using CA.Common;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using CA.DataAccess;

namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        #region CSTA initialization Event

        /// <summary>
        /// Splits on who released the connection. If the releasing device is this extension
        /// (CDataBuffer.strExt), this extension's own leg is gone: its windows, popups, hold flags
        /// and conference data are torn down. If another party released, the call may drop from a
        /// conference back to a two-party call. Two early returns (the voice-mail recording leg and
        /// isAllReadyCall) exit inside the try block, so they also skip the hang-up retrieve, the
        /// text memo step and the closing "[End]" log line.
        /// </summary>
        public void OnCallStatusConnectionCleared_Event(CDataStrucCallStatusEvent.ConnectionClearedEvent result)
        {
            
            try
            {
                // Reset on every cleared event, before any branch, whichever call was dropped.
                ignoreListenInID = "";
                // This extension's leg of the call is gone: a later join of the same call (the same
                // call id) is cleared again by its hang-up.
                if (result.releasingDevice == CDataBuffer.strExt && result.dropCallID == CClientEngineClientIF.strRequestCallID)
                    CClientEngineClientIF.strRequestCallID = null;

                // The conference failure flags are reset only by the clear of the call id they
                // recorded. Example: IsShowConfFailedID is "C1" and "C2" is dropped, so the flag
                // stays set until "C1" clears.
                if (CDataBuffer.m_ConferenceData.IsShowConfFailed)
                {
                    if (CDataBuffer.m_ConferenceData.IsShowConfFailedID.Equals(result.dropCallID))
                    {
                        CDataBuffer.m_ConferenceData.IsShowConfFailed = false;
                        CDataBuffer.m_ConferenceData.IsShowConfFailedID = "";
                    }
                }
                if (CDataBuffer.m_ConferenceData.IsConfCallEndUnexpected)
                {
                    if (CDataBuffer.m_ConferenceData.IsConfCallEndUnexpectedID.Equals(result.dropCallID))
                    {
                        CDataBuffer.m_ConferenceData.IsConfCallEndUnexpected = false;
                        CDataBuffer.m_ConferenceData.IsConfCallEndUnexpectedID = "";
                    }
                }
                // Passed, negated, as the third argument to UpdateCallControlInfo when a
                // conference falls back to talking, so a listen-in hang-up refreshes with that
                // argument false.
                bool isListenInHangUp = false;
                // Either this extension is being listened in on, or the listen-in pair is active
                // (First true) with a monitoring device starting with "R". In both cases the
                // stored listen-in call id must equal the dropped call.
                if ((CClsCallControl.IsBeingListenedIn() || ((bool)CDataBuffer.pIsListenIn.First && ((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strMonitoringDevice.StartsWith("R"))) && ((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strCallId.Equals(result.dropCallID))
                {
                    // The stored follow-up request in pClearListenIn (First non-zero, Second
                    // holding its parameters) is dispatched only when another party ended the
                    // call. That means neither the releasing device nor the dropped dialling
                    // number is this extension.
                    if (result.releasingDevice != CDataBuffer.strExt && result.dropDiallingNumber != CDataBuffer.strExt && (int)CCallControl.pClearListenIn.First != 0)
                    {
                        // Blocks the calling thread for one second before the stored request is
                        // dispatched.
                        System.Threading.Thread.Sleep(1000);
                        myCA.DispatchSubsequentCallControlRequest((CEnum.RQ_CALL)((CCallControl.StCallControlReqAfterListenInParam)CCallControl.pClearListenIn.Second).iCallRequest,
                                                                  ((CCallControl.StCallControlReqAfterListenInParam)CCallControl.pClearListenIn.Second).strCallId,
                                                                  ((CCallControl.StCallControlReqAfterListenInParam)CCallControl.pClearListenIn.Second).strCallerId,
                                                                  ((CCallControl.StCallControlReqAfterListenInParam)CCallControl.pClearListenIn.Second).iParkDevice,
                                                                  ((CCallControl.StCallControlReqAfterListenInParam)CCallControl.pClearListenIn.Second).strVMTransferDest);
                    }
                    isListenInHangUp = true;

                    // Zeroed whether or not the request was dispatched. A stored request therefore
                    // runs at most once, and it is discarded when this extension itself released.
                    CCallControl.pClearListenIn.First = 0;                    

                }

                // Only in agent mode outside server mode does this extension's own release return
                // the login call state to "Idle".
                if (result.releasingDevice.ToString() == CDataBuffer.strExt && CDataBuffer.CurrentCAMode == CEnum.CAMode.agent && !CDataBuffer.boIsServerMode)
                {
                    if (CDataBuffer.strLoginCallState != "Idle")
                    {
                        CDataBuffer.strLoginCallState = "Idle";
                    }
                }

                // The dropped number is filtered first, and the voice-mail test and the conference
                // list match both use the filtered form.
                string diallingNumber = CClsCallControl.GetCallControlInstance().FilterVMCallerID(result.dropDiallingNumber);
                bool isFromVM = CClsCallControl.GetCallControlInstance().IsFromVM(diallingNumber);

                // This is the voice-mail device leaving a call whose own extension is not a
                // voice-mail number, such as the end of a two-way recording leg while the real
                // call goes on. Only the recording state is reset here, and the handler returns
                // early, so the rest of the call teardown does not run.
                if (isFromVM && result.dropDiallingNumber == result.releasingDevice)
                {
                    
                    DataRow row = CClsCallControl.dtblActiveCall.Rows.Find(result.dropCallID);
                    if (row != null)
                    {
                        if (!(CClsCallControl.GetCallControlInstance().IsFromVM(row["dcCallExtension"].ToString())))
                        {
                            if (CClsCallControl.GetCallControlInstance().listConferenceList.Count != 0)
                            {
                                // Only the first entry with this dialling number is removed. The
                                // break is needed because removing from the list inside the
                                // foreach would make the next enumeration step throw.
                                foreach (ConferenceList list in CClsCallControl.GetCallControlInstance().listConferenceList)
                                {
                                    if (list.diallingNo == diallingNumber)
                                    {
                                        CClsCallControl.GetCallControlInstance().listConferenceList.Remove(list);
                                        break;
                                    }
                                }
                            }

                            // When a call control window exists for the call, recording is
                            // switched off through it, and the conference list and call mode are
                            // reset as well.
                            if (htActiveCalls.Contains(result.dropCallID))
                            {
                                ((CCallControl)htActiveCalls[result.dropCallID]).StartOrStopVMRecording(true);

                                    CClsCallControl.GetCallControlInstance().listConferenceList.Clear();
                                    CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                            }
                            // The console row shows the two-way recording state for this call.
                            if (myConsole != null)
                            {
                                myConsole.UpdateTwoWayRecord(result.dropCallID, true);
                            }

                            // If this call started the two-way recording, PrepareConference is run
                            // for it and the stored id is cleared, so a later clear does not
                            // repeat this.
                            if (result.dropCallID == CDataBuffer.str2WayRecCallerID)
                            {
                                CClsCallControl.GetCallControlInstance().PrepareConference(CDataBuffer.str2WayRecCallerID, "", true);
                                CDataBuffer.str2WayRecCallerID = string.Empty;
                            }
                            // Cleared unconditionally here, even when the listen-in call id
                            // differs from the dropped call.
                            CDataBuffer.pIsListenIn.First = false;

                            return;
                        }
                    }

                }

                // Callback state is reset by every clear that gets past the voice-mail check,
                // including clears of calls that are not this extension's own.
                CDataBuffer.bIsCallBack = false;
                CDataBuffer.strCallBackNumber = "";

                // Forgets the last held call id once that call is dropped, so it is not used for a
                // later retrieve.
                if (result.dropCallID == CDataBuffer.strLastCHold)
                {
                    CDataBuffer.strLastCHold = String.Empty;
                }

                // A pending ICD group call check is switched off whenever any connection clears.
                if (myCA.getICDGroupCallStatus() == true)
                {
                    myCA.ICDGroup_CallChecked(false);
                }

                // Set only in the own-release branch, when the dropped call was a consultation
                // hold or a UT-phone held call. It lets the talking call be refreshed together
                // with the dropped one.
                string previousTakingCallID = null;

                // Own-release branch: the releasing device is this extension.
                if (result.releasingDevice.ToString() == CDataBuffer.strExt)
                {

                    LoggerIF.CDebugLog.writeInfo("[Start] CallStatusConnectionCleared_Event called.");
                    CDataBuffer.strCallState = result.callStatus.ToString();
                    CDataBuffer.bIsCalltoVM = false;

                    string strCallerExtension = "";
                    // The incoming table is searched first and the active table second. The second
                    // argument to CloseTextMemoReminder is false for an incoming row and true for
                    // an active row.
                    DataRow dr = CClsCallControl.dtblIncomingCall.Rows.Find(result.dropCallID);

                    if (dr != null)
                    {
                        strCallerExtension = dr["dcCallExtension"].ToString();
                        CClsCallControl.GetCallControlInstance().CloseTextMemoReminder(strCallerExtension, false);
                    }
                    else
                    {
                        DataRow dr2 = CClsCallControl.dtblActiveCall.Rows.Find(result.dropCallID);
                        if (dr2 != null)
                        {
                            strCallerExtension = dr2["dcCallExtension"].ToString();
                            CClsCallControl.GetCallControlInstance().CloseTextMemoReminder(strCallerExtension, true);
                            // Holds when the row's extra info is the Consultation hold type name,
                            // or, on UTPhone and UTPhoneH ports, when the row's state is "Hold".
                            // The current talking call then gets "Talking" as its previous state,
                            // committed with AcceptChanges.
                            if (dr2["dcExtraInfo"].ToString().Equals(CEnum.HoldType.Consultation.ToString()) || ((CDataBuffer.Port_Type == CDataStrucMain.PortType.UTPhone || CDataBuffer.Port_Type == CDataStrucMain.PortType.UTPhoneH) && dr2["dcCallState"].Equals("Hold")))
                            {
                                previousTakingCallID = CClsCallControl.FindSpecificCallType("Talking");
                                if (!string.IsNullOrEmpty(previousTakingCallID))
                                {
                                    DataRow dr3 = CClsCallControl.dtblActiveCall.Rows.Find(previousTakingCallID);
                                    dr3["dcPrevCallState"] = "Talking";
                                    dr3.AcceptChanges();
                                }
                            }
                        }
                    }

                    // bIsHoldingEnd records whether a hold was active when the leg cleared, and
                    // bIsHold is reset so the hold does not outlive the call.
                    if (CDataBuffer.bIsHold)
                    {
                        CDataBuffer.bIsHoldingEnd = true;
                        CDataBuffer.bIsHold = false;
                    }
                    else
                    {
                        CDataBuffer.bIsHoldingEnd = false;
                    }

                    // Stops any media playback tied to the dropped call.
                    CWindowsMediaPlayer.GetPlayerInstance().StopPlayMedia(result.dropCallID);
                    DataRow drow = CClsCallControl.dtblActiveCall.Rows.Find(result.dropCallID);
                    // Web popups are swept only while the dropped call still has an active row.
                    // Every popup whose call state reads "Idle" is closed, not just the dropped
                    // call's.
                    if (drow != null)
                    {
                        if (CClsCallControl.htWeb.Count > 0)
                        {
                            // Ids are gathered first and closed in a second loop, which keeps the
                            // enumeration of htWeb apart from the CloseWebPopUp calls.
                            List<string> lstCloseWindowsId = new List<string>();
                            foreach (DictionaryEntry d in CClsCallControl.htWeb)
                            {
                                string strState = CClsCallControl.GetCallControlInstance().FindSelectedCallState(d.Key.ToString());
                                if (strState.Equals("Idle"))
                                {
                                    lstCloseWindowsId.Add(d.Key.ToString());
                                }
                            }
                            foreach (string id in lstCloseWindowsId)
                            {
                                CClsCallControl.GetCallControlInstance().CloseWebPopUp(id);
                            }
                            lstCloseWindowsId.Clear();
                        }
                    }

                    // The call control instance updates the tables first. If it returns false, the
                    // call control info of the dropped call (and the talking call found above) is
                    // refreshed. If it returns true, the incoming call window for the dropped call
                    // is torn down instead.
                    var isSuccessResult = CClsCallControl.GetCallControlInstance().CallStatusConnectionClearedResult(result);

                    if (!isSuccessResult)
                    {
                        UpdateCallControlInfo(result.dropCallID, false);
                        if (!string.IsNullOrEmpty(previousTakingCallID))
                        {
                            UpdateCallControlInfo(previousTakingCallID, false);
                        }
                    }
                    else
                    {
                        if (htIncomingCalls.Count > 0)
                        {
                            // The window is closed, disposed, told of the status change and
                            // removed from htIncomingCalls, and its console row is removed too.
                            if (htIncomingCalls.ContainsKey(result.dropCallID))
                            {
                                ((CCallControl_IncomingCall)htIncomingCalls[result.dropCallID]).Close();
                                ((CCallControl_IncomingCall)htIncomingCalls[result.dropCallID]).Dispose();
                                ((CCallControl_IncomingCall)htIncomingCalls[result.dropCallID]).InvokeCallStatusChangedEvent(true);
                                htIncomingCalls.Remove(result.dropCallID);
                                if (myConsole != null)
                                {
                                    myConsole.RemoveCallRow(result.dropCallID);
                                }
                            }
                        }
                    }
                    
                    // Runs on every own release, whether the result above succeeded or not.
                    Conference_ConnectionClearedEvent(result);

                    // The doorphone button is unset only when the dropped call is the recorded
                    // doorphone call.
                    if (CDataBuffer.strDoorphoneCallID == result.dropCallID)
                    {
                        myCA.UnsetDoorphoneButton();
                    }

                    // Transfer mode ends with the own leg. The conference modes are handled by the
                    // block below.
                    if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_TRANSFER)
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;

                    // Closed by call id even when the call had no active row and the sweep above
                    // was skipped.
                    CClsCallControl.GetCallControlInstance().CloseWebPopUp(result.dropCallID);

                    // While conference rows remain and active calls exist, conference data is
                    // cleared by the first held call id whose clear succeeds. If there are no held
                    // rows, SearchForRow returns null and the dropped id is used. With no active
                    // calls left, the conference list, mode and table are all reset.
                    if (CClsCallControl.dtblConferenceCall.Rows.Count > 0)
                    {
                        if (CClsCallControl.dtblActiveCall.Rows.Count > 0)
                        {
                            DataRow[] drArr = CClsCallControl.SearchForRow(CEnum.DataTableType.ActiveCallData, "dcCallState", "Hold");
                            if (drArr != null)
                            {
                                foreach (DataRow dr3 in drArr)
                                {
                                    if (CClsCallControl.ClearConferenceData(dr3["id"].ToString()))
                                    {
                                        LoggerIF.CDebugLog.writeInfo("[CMain - CallStatusConnectionCleared_Event] Success clear conference data with using hold ID");
                                        // Stops at the first held call whose conference data was
                                        // cleared, so at most one clear succeeds.
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                if (CClsCallControl.ClearConferenceData(result.dropCallID))
                                {
                                    LoggerIF.CDebugLog.writeInfo("[CMain - CallStatusConnectionCleared_Event] Success clear conference data with using hold ID");
                                }
                            }
                        }
                        else
                        {
                            CClsCallControl.GetCallControlInstance().listConferenceList.Clear();
                            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                            CClsCallControl.dtblConferenceCall.Rows.Clear();
                        }
                    }
                    else
                    {
                        // With no conference rows, the list and mode are reset, and b2WayRec is
                        // reset only on this path.
                        CClsCallControl.GetCallControlInstance().listConferenceList.Clear();
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                        CDataBuffer.b2WayRec = false;
                    }

                    UpdateRetrieveButton();
                    UpdateSplitCallButton();
                    // The agents' row menu reads the own call state set above; their line events can come before this clear.
                    if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                    {
                        myCA.UpdateICDOperationButton(false);
                    }

                    // The operation tool strip is updated with true only when no active and no
                    // incoming call rows are left.
                    if (CClsCallControl.dtblActiveCall.Rows.Count == 0 && CClsCallControl.dtblIncomingCall.Rows.Count == 0)
                    {
                        myCA.UpdateOperationToolStrip(true);
                    }

                    UpdateLongDistanceCall(result.dropCallID);

                    // The listen-in pair is deactivated only if it belongs to the dropped call.
                    if ((bool)CDataBuffer.pIsListenIn.First)
                    {
                        if (((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strCallId.Equals(result.dropCallID))
                        {
                            CDataBuffer.pIsListenIn.First = false;
                        }
                    }
                }
                else
                {
                    // Another party released: the remaining call may go from conference back to
                    // talking.
                    bool isSucesssConferenceToTalking = false;
                    if (result.releasingDevice != CDataBuffer.strExt)
                    {
                        if (myConsole != null)
                        {
                            // The console's two-way record state is updated only while two-way
                            // recording is on and the call has a window in htActiveCalls.
                            if (CDataBuffer.b2WayRec == true && htActiveCalls.Contains(result.dropCallID))
                            {
                                myConsole.UpdateTwoWayRecord(result.dropCallID, true);
                            }
                        }

                        bool isAllReadyCall = false;
                        // The dialling number identifies the leaver when it is set. An empty
                        // string falls back to the dropped device number. Example:
                        // dropDiallingNumber "" and dropDeviceNo 201 pass "201".
                        if (result.dropDiallingNumber != "")
                        {
                            isSucesssConferenceToTalking = CClsCallControl.GetCallControlInstance().ConferenceToTalking(result.dropCallID, result.dropDiallingNumber, out isAllReadyCall);
                        }
                        else
                        {
                            isSucesssConferenceToTalking = CClsCallControl.GetCallControlInstance().ConferenceToTalking(result.dropCallID, result.dropDeviceNo.ToString(), out isAllReadyCall);
                        }

                        // When ConferenceToTalking reports the call as already handled, the
                        // handler returns at once, skipping the hang-up retrieve, the text memo
                        // step and the end log.
                        if (isAllReadyCall)
                        {
                            return;
                        }

                        if (isSucesssConferenceToTalking)
                        {
                            // A conference reduced to talking is refreshed with the second
                            // argument false and the third false only for a listen-in hang-up.
                            // Otherwise it is refreshed with true, and the console row is updated
                            // from the active row.
                            UpdateCallControlInfo(result.dropCallID, false, !isListenInHangUp);
                        }
                        else
                        {
                            UpdateCallControlInfo(result.dropCallID, true);

                            if (myConsole != null)
                            {
                                DataRow dr = CClsCallControl.dtblActiveCall.Rows.Find(result.dropCallID);
                                if (dr != null)
                                {
                                    myConsole.UpdateCallRow(dr);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_PRECONFERENCE
                            || CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_CONFERENCE
                            || CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_INTIALCONFERENCE)
                        {
                            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                            CClsCallControl.dtblConferenceCall.Rows.Clear();
                            CClsCallControl.GetCallControlInstance().listConferenceList.Clear();
                        }
                    }
                }

                // Runs in both branches. When the dropped call is the one marked by
                // HangUpCallerID, the previous call is retrieved on this extension after a 500 ms
                // pause, and the marker is cleared so this happens once.
                if (result.dropCallID == CDataBuffer.HangUpCallerID)
                {
                    System.Threading.Thread.Sleep(500);
                    CClientEngineClientIF.RetrieveCall(CDataBuffer.strExt, CDataBuffer.strPrevCallID);
                    CDataBuffer.HangUpCallerID = "";
                }

                // An open text memo form is raised and focused after every clear that reaches this
                // point.
                if (CCallControl.frmTextMemo != null)
                {
                    CCallControl.frmTextMemo.BringToFront();
                    CCallControl.frmTextMemo.Focus();
                    CCallControl.frmTextMemo.Show();
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. Changes made before the throw remain in
                // place.
                LoggerIF.CErrorLog.writeError("[CMain-CallStatusConnectionCleared_Event]" + ex.Message.ToString());
            }
            // Runs after both normal completion and a caught exception, but not after the early
            // returns.
            LoggerIF.CDebugLog.writeInfo("[End] CallStatusConnectionCleared_Event called.");
        }

        

        /// <summary>
        /// Only queues the event. The diversion itself is handled in OnCallStatusDiverted_Event.
        /// </summary>
        public void CallStatusDiverted_Event(CDataStrucCallStatusEvent.DivertedEvent result)
        {
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.CallStatus_Diverted, result));
        }

        /// <summary>
        /// All work is gated on a non-empty connectCallID. A diversion to a park device
        /// (parkedDevNo non-zero) shows the park dialog when the call is idle. Any other diversion
        /// tears down the incoming window and records the redirecting device in pRedirect.
        /// </summary>
        public void OnCallStatusDiverted_Event(CDataStrucCallStatusEvent.DivertedEvent result)
        {
            try
            {
                CWindowsMediaPlayer.GetPlayerInstance().StopPlayMedia(result.connectCallID);
                // The outside caller name from the active row is used as a fallback caller name
                // when a parked call is shown in the console.
                string cusName = string.Empty;
                // Taken from the event first. When that is null or empty, it falls back to the
                // incoming row's dcLastRedirectDev.
                string lastRedirDev = result.lastRedirectionDevice;

                if (result.connectCallID.ToString() != "")
                {
                    LoggerIF.CDebugLog.writeInfo("[Start] CallStatusDiverted_Event called.");
                    CDataBuffer.strCallState = result.callStatus.ToString();

                    DataRow dr = null;
                    // Only the active table is null-checked. The incoming table lookup below has
                    // no such check.
                    if (CClsCallControl.dtblActiveCall != null)
                    {
                        dr = CClsCallControl.dtblActiveCall.Rows.Find(result.connectCallID);

                        if (dr != null)
                        {
                            cusName = dr["dcOutsideCallerName"].ToString();
                        }
                    }

                    dr = CClsCallControl.dtblIncomingCall.Rows.Find(result.connectCallID);

                    if (dr != null && string.IsNullOrEmpty(lastRedirDev))
                    {
                        lastRedirDev = dr["dcLastRedirectDev"].ToString();
                    }

                    // When IsDISA returns the compared string for a non-pickup diversion,
                    // parkedDevNo is zeroed on the event itself. CallStatusDivertedResult then
                    // sees no park, and the park branch below is skipped.
                    if (result.eventCause != CDataStrucCallStatusEvent.EventCause.EC_CALL_PICKUP && result.parkedDevNo != 0)
                    {
                        if (CClsCallControl.GetCallControlInstance().IsDISA(result.parkedDevNo).Equals("15500"))  // 15500番号は非発信側番号のため
                        {
                            result.parkedDevNo = 0;
                        }
                    }

                    CClsCallControl.GetCallControlInstance().CallStatusDivertedResult(result);

                    // The call control info is refreshed unless the cause is NewCall or the status
                    // is Idle, and an overflow cause always refreshes. Example: NewCall with
                    // Ringing skips the refresh; EC_OVERFLOW with Idle refreshes.
                    if (!(result.eventCause == CDataStrucCallStatusEvent.EventCause.NewCall
                        || result.callStatus == CDataStrucCallStatusEvent.CallStatus.Idle)
                        || result.eventCause == CDataStrucCallStatusEvent.EventCause.EC_OVERFLOW)
                    {
                        UpdateCallControlInfo(result.connectCallID, false);
                    }

                    // Park branch: parkedDevNo is non-zero.
                    if (result.parkedDevNo.ToString() != "0")
                    {
                        // An off-hook call on this extension is cleared when a park happens,
                        // except on Ansible ports. The request id goes into the iReqID field.
                        string strParkCallId = CClsCallControl.FindSpecificCallType("OffHook");
                        if (!string.IsNullOrEmpty(strParkCallId) && CDataBuffer.Port_Type != CDataStrucMain.PortType.Ansible)
                        {
                            CClientEngineClientIF.ClearConnection(CDataBuffer.strExt, 0, strParkCallId, out iReqID);
                        }

                        // The park dialog appears only once the call state is Idle. It is keyed in
                        // htParkedCall by the table's count at the time it is added, so the first
                        // parked call gets key 0.
                        if (result.callStatus.ToString() == "Idle")
                        {
                            CClsCallControl.GetCallControlInstance().CloseWebPopUp(result.connectCallID);

                            CParkCall parkCall = new CParkCall(result.parkedDevNo);

                            htParkedCall.Add(htParkedCall.Count, parkCall);

                            # region Send out when in Console Mode
                            // In console modes the parked call is listed under the other party's
                            // number: the calling device's master extension when this extension
                            // was called, otherwise the called device's.
                            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                                || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                            {
                                string sxdpMasterNum = string.Empty;
                                if (result.calledDevice == CDataBuffer.strExt)
                                {
                                    sxdpMasterNum = CClsCallControl.GetSxdpMasterExtension(result.callingDevice);
                                }
                                else
                                {
                                    sxdpMasterNum = CClsCallControl.GetSxdpMasterExtension(result.calledDevice);
                                }

                                if (myConsole != null)
                                {
                                    string callerName = CClsCallControl.GetCallerName(sxdpMasterNum, "Phone", result.connectCallID);
                                    // When no name is found for the master number, the outside
                                    // caller name read from the active row is used.
                                    if (string.IsNullOrEmpty(callerName))
                                    {
                                        callerName = cusName;
                                    }

                                    myConsole.AddParkCall(CClsCallControl.GetParkAreaNum(result.parkedDevNo), callerName, sxdpMasterNum, result.connectCallID);
                                }
                            }
                            # endregion
                            // Records the call id against the park device number as a string.
                            CDataBuffer.AddParkCalledItem(result.connectCallID, result.parkedDevNo.ToString());
                            UpdateLongDistanceCall(result.connectCallID);
                            // ShowDialog is modal, so this handler does not return until the park
                            // dialog is closed. Only then is the dialog disposed.
                            parkCall.ShowDialog();
                            parkCall.Dispose();
                            parkCall = null;
                        }
                    }
                    else
                    {
                        // Non-park diversion: the ringing window for the call, its text memo
                        // reminder for the calling device, its console row and its web popup are
                        // removed.
                        if (htIncomingCalls.Count > 0)
                        {
                            if (htIncomingCalls.ContainsKey(result.connectCallID))
                            {
                                CClsCallControl.GetCallControlInstance().CloseTextMemoReminder(result.callingDevice, false);
                                ((CCallControl_IncomingCall)htIncomingCalls[result.connectCallID]).Close();
                                ((CCallControl_IncomingCall)htIncomingCalls[result.connectCallID]).Dispose();
                                ((CCallControl_IncomingCall)htIncomingCalls[result.connectCallID]).InvokeCallStatusChangedEvent(true);
                                htIncomingCalls.Remove(result.connectCallID);
                                if (myConsole != null)
                                {
                                    myConsole.RemoveCallRow(result.connectCallID);
                                }
                                CClsCallControl.GetCallControlInstance().CloseWebPopUp(result.connectCallID);
                                UpdateLongDistanceCall(result.connectCallID);
                            }
                        }
                        // Reset on every non-park diversion and set to (call id, last redirecting
                        // device) only when that device is known. The park branch leaves pRedirect
                        // unchanged.
                        pRedirect = null;
                        if (!string.IsNullOrEmpty(lastRedirDev))
                        {
                            pRedirect = new Pair();
                            pRedirect.First = result.connectCallID;
                            pRedirect.Second = lastRedirDev;
                        }
                    }
                    LoggerIF.CDebugLog.writeInfo("[End] CallStatusDiverted_Event called.");
                }
            }
            catch (Exception ex)
            {
                // The error is written through the debug log, with only the exception message.
                LoggerIF.CDebugLog.writeError("[CallStatusDiverted_Event]" + ex.Message.ToString());
            }

        }
        #endregion
        #region CSTA Established Event

        /// <summary>
        /// Runs before the event is queued. Both group numbers 0, or either above 8, means not a
        /// conference call, so the conference sequence check is stopped. Otherwise the ring end
        /// time is written to the active row. Example: confGroupNo 3 with broadcastGroupNo 0 takes
        /// the else branch; confGroupNo 9 stops the check.
        /// </summary>
        public void CallStatusEstablished_Event(CDataStrucCallStatusEvent.EstablishedEvent result)
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][CallStatusEstablished_Event]");

            if ((result.confGroupNo == 0 && result.broadcastGroupNo == 0) || (result.confGroupNo > 8 || result.broadcastGroupNo > 8))  // 20140628
            {
                StopConfSequenceCheckOnEstablishedEvent();
            }
            else
            {
                DataRow dr = CClsCallControl.dtblActiveCall.Rows.Find(result.establishConnectCallID);
                if (dr != null)
                {
                    string startTime = dr["dcHistoryStartTime"].ToString();
                    // The ring end time comes from GetRingTime, given the row's history start time
                    // and the current time converted to a string.
                    dr["dcRingEndTime"] = CClsCallControl.GetCallControlInstance().GetRingTime(startTime, GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now));
                    dr.AcceptChanges();
                    dr = null;
                }
            }
            // Queued after the ring time is stored, for OnCallStatusEstablished_Event-style
            // processing.
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.CallStatus_Established, result));
        }

        /// <summary>
        /// The LDAP make-call result is reported when this extension placed the call. Events whose
        /// calling device number equals SystemID skip the table, window and conference updates. The
        /// pending leave-voice-mail and record-voice-mail DTMF sequences run for every event.
        /// </summary>
        public void OnCallStatusEstablished_Event(CDataStrucCallStatusEvent.EstablishedEvent result)
        {
            LoggerIF.CDebugLog.writeInfo("[Start] CallStatusEstablished_Event called.");
            // Turned false only for an overflow whose extension passes the IsDISA check. When
            // false, no web popup is opened.
            bool b2WayCall = true; //ver.4.3 Fix #14202　[cb]2WayRecの設定時の対応BT63_改善策_18

            try
            {
                if (result.callingDevice.Equals(CDataBuffer.strExt))
                {
                    LoggerIF.CDebugLog.writeInfo("[CallStatusEstablished_Event - LDAP Established call!");
                    CA.Ldap.CLdap.GetInstance().MakeCallResult(result.establishConnectCallID, true);
                }

                // Events from the system's own device number skip the table, window and conference
                // updates below.
                if (result.callingDeviceNumber.ToString() != CDataBuffer.SystemID)
                {
                    CDataBuffer.strCallState = result.callStatus.ToString();

                    myCA.ICDGroupCheckStatus();

                    // Media stop, doorphone button, overflow popup and incoming window teardown
                    // happen only when CallStatusEstablishedResult returns true.
                    if (CClsCallControl.GetCallControlInstance().CallStatusEstablishedResult(result))
                    {
                        CWindowsMediaPlayer.GetPlayerInstance().StopPlayMedia(result.establishConnectCallID, true);

                        DataRow dr1 = CClsCallControl.dtblActiveCall.Rows.Find(result.establishConnectCallID);

                        if (dr1 != null)
                        {
                            string strExt = dr1["dcCallExtension"].ToString();
                            string strCallType = dr1["dcCallType"].ToString();

                            if (strCallType == "Doorphone")
                            {
                                myCA.SetDoorphoneButton();
                            }

                            if (result.eventCause == CDataStrucCallStatusEvent.EventCause.EC_OVERFLOW)
                            {
                                if (!string.IsNullOrEmpty(strExt))
                                {
                                    int n = 0;
                                    // A non-numeric extension leaves n at 0, and IsDISA is then
                                    // asked about 0.
                                    int.TryParse(strExt, out n);
                                    if (CClsCallControl.GetCallControlInstance().IsDISA(n).Equals("15500")) // 15500番号は非発信側番号のため
                                    {
                                        b2WayCall = false;
                                    }
                                }

                                if (b2WayCall)
                                {
                                    CClsCallControl.GetCallControlInstance().OpenWebPopUp(strExt, strCallType, result.establishConnectCallID);
                                }
                                
                            }
                        }

                        // The ringing window is closed, disposed and removed. Unlike the cleared
                        // path, no status-changed event is invoked and no console row is removed.
                        if (htIncomingCalls.Count > 0)
                        {
                            if (htIncomingCalls.Contains(result.establishConnectCallID))
                            {
                                ((CCallControl_IncomingCall)htIncomingCalls[result.establishConnectCallID]).Close();
                                ((CCallControl_IncomingCall)htIncomingCalls[result.establishConnectCallID]).Dispose();
                                if (htIncomingCalls.ContainsKey(result.establishConnectCallID))
                                {
                                    htIncomingCalls.Remove(result.establishConnectCallID);
                                }
                            }
                        }
                    }
                    // For group numbers in 1 to 8 the conference is marked as succeeded before the
                    // call control info is refreshed.
                    if ((result.confGroupNo != 0 || result.broadcastGroupNo != 0) && (result.confGroupNo <= 8 && result.broadcastGroupNo <= 8))  // 20140628
                    {
                        CDataBuffer.m_ConferenceData.IsConfCallSucceed = true;
                    }
                    // Runs for every non-system event, whether or not CallStatusEstablishedResult
                    // succeeded.
                    UpdateCallControlInfo(result.establishConnectCallID, true, true);
                    UpdateRetrieveButton();

                    // The conference step runs after the call control info and retrieve button are
                    // refreshed.
                    if ((result.confGroupNo != 0 || result.broadcastGroupNo != 0) && (result.confGroupNo <= 8 && result.broadcastGroupNo <= 8))  // 20140628
                    {
                        Conference_EstablishedEvent(result);
                    }
                }

                // The DTMF target is the associated device when the row has one other than "0" or
                // empty, with a blank dial number. Otherwise it is the row's extension with device
                // 0. Sends "#6" and then strLeaveVMExt. The flag is reset only when the row is
                // found, so it stays set for a later established event otherwise.
                if (CDataBuffer.bIsLeaveVM)
                {
                    DataRow drow = CClsCallControl.dtblActiveCall.Rows.Find(result.establishConnectCallID);
                    int assDev = 0;
                    if (drow != null)
                    {
                        string strDialledNum = drow["dcCallExtension"].ToString();
                        if (drow["dcAssociatedDevice"].ToString() != "0" && drow["dcAssociatedDevice"].ToString() != "")
                        {
                            strDialledNum = "";
                            int.TryParse(drow["dcAssociatedDevice"].ToString(), out assDev);
                        }
                        CClientEngineClientIF.SendDTMF(strDialledNum, assDev, result.establishConnectCallID, "#6");//留守録音停止
                        CClientEngineClientIF.SendDTMF(strDialledNum, assDev, result.establishConnectCallID, CDataBuffer.strLeaveVMExt);//番号入力
                        CDataBuffer.bIsLeaveVM = false;
                    }
                }

                // The password and "#" are sent only when a password is stored. The digits that
                // follow depend on the selected voice mail type. The flag is reset even when no
                // row was found.
                if (CDataBuffer.bIsRecordVM)
                {
                    DataRow drow = CClsCallControl.dtblActiveCall.Rows.Find(result.establishConnectCallID);
                    int assDev = 0;
                    if (drow != null)
                    {
                        string strDialledNum = drow["dcCallExtension"].ToString();
                        if (drow["dcAssociatedDevice"].ToString() != "0" && drow["dcAssociatedDevice"].ToString() != "")
                        {
                            strDialledNum = "";
                            int.TryParse(drow["dcAssociatedDevice"].ToString(), out assDev);
                        }

                        if (!string.IsNullOrEmpty(CDataBuffer.strVMPassword))
                        {
                            CClientEngineClientIF.SendDTMF(strDialledNum, assDev, result.establishConnectCallID, CDataBuffer.strVMPassword);
                            CClientEngineClientIF.SendDTMF(strDialledNum, assDev, result.establishConnectCallID, "#");
                        }

                        // A new controller is made on each event. If no option is selected, no
                        // type digits are sent.
                        VoiceMailController voiceMailController = new VoiceMailController();
                        VoiceMailGroup selectedVmOption;

                        if (voiceMailController.TryGetSelectedVmOption(out selectedVmOption))
                        {
                            switch (selectedVmOption.Type)
                            {
                                // UMGroup sends "4" then "1", VMGroup sends "3" then "1", and the
                                // other types send nothing.
                                case VoiceMailController.VoiceMailType.UMGroup:
                                    CClientEngineClientIF.SendDTMF(strDialledNum, assDev, result.establishConnectCallID, "4");
                                    CClientEngineClientIF.SendDTMF(strDialledNum, assDev, result.establishConnectCallID, "1");
                                    break;

                                case VoiceMailController.VoiceMailType.VMGroup:
                                    CClientEngineClientIF.SendDTMF(strDialledNum, assDev, result.establishConnectCallID, "3");
                                    CClientEngineClientIF.SendDTMF(strDialledNum, assDev, result.establishConnectCallID, "1");
                                    break;

                                case VoiceMailController.VoiceMailType.CentralizeVM:
                                    break;

                                case VoiceMailController.VoiceMailType.ManualInput:
                                    // Entered manually
                                    break;

                                case VoiceMailController.VoiceMailType.Empty:
                                default:
                                    // Doing nothing
                                    break;
                            }
                        }
                    }
                    CDataBuffer.bIsRecordVM = false;
                }

                // Runs at the end of every established event that does not throw, with false.
                myCA.UpdateOperationToolStrip(false);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain -CallStatusEstablished_Event called]" + ex.Message.ToString());
            }
            LoggerIF.CDebugLog.writeInfo("[End] CallStatusEstablished_Event called.");
        }

        #endregion
        #region CSTA CallStatus - Failed

        /// <summary>
        /// Runs before the event is queued. It handles the UT-phone delay list, the unexpected
        /// conference end and the conference call sequence. The event is queued at the end in every
        /// case.
        /// </summary>
        public void CallStatusFailed_Event(CDataStrucCallStatusEvent.FailedEvent result)
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][CallStatusFailed_Event]");
            #region UT-Phone功能自製化,依正常流程需等到Event Established或Failed後才可再進行下一個指令,   使用於8800全Client事件
            // Applies only on UTPhone and UTPhoneH ports when this extension is not the called
            // device.
            if (CDataBuffer.strExt != result.calledDevice && (CDataBuffer.Port_Type == CDataStrucMain.PortType.UTPhone || CDataBuffer.Port_Type == CDataStrucMain.PortType.UTPhoneH))
            {
                if (result.callStatus == CDataStrucCallStatusEvent.CallStatus.DataNotComp ||
                    result.callStatus == CDataStrucCallStatusEvent.CallStatus.Timeout || 
                    result.callStatus == CDataStrucCallStatusEvent.CallStatus.NoCall || 
                    result.callStatus == CDataStrucCallStatusEvent.CallStatus.DeviceBusy)
                {
                    // DataNotComp, Timeout and DeviceBusy always add the failed call to the delay
                    // list. NoCall adds it only while an OffHook or Ringing call exists. Example:
                    // NoCall with no such call adds nothing.
                    if (result.callStatus != CDataStrucCallStatusEvent.CallStatus.NoCall ||
                        !string.IsNullOrEmpty(CClsCallControl.FindSpecificCallType("OffHook")) ||
                        !string.IsNullOrEmpty(CClsCallControl.FindSpecificCallType("Ringing")))
                    {
                        CClsCallControl.GetCallControlInstance().UTPhoneDelayHandler.AddDelayItem(result.failedConnectCallID);
                    }
                }
            }
            #endregion

            #region Conference Call Ready event failed
            // After an unexpected conference end, the failed call is cleared on this extension
            // (both ids trimmed). The request id is recorded in the conference data only when
            // ClearConnection returns true.
            if (CDataBuffer.m_ConferenceData.IsConfCallEndUnexpected)
            {
                int reqID = 0;
                if (CClientEngineClientIF.ClearConnection(CDataBuffer.strExt.Trim(), 0, result.failedConnectCallID.Trim(), out reqID))
                {
                    CDataBuffer.m_ConferenceData.ConferenceCallData.AddClearConnectionReqID(reqID);
                }
            }
            #endregion

            clsConferenceCallData.SequenceInfo seqInfo = new clsConferenceCallData.SequenceInfo();
            // RemoveSequenceInfo returns true when a sequence entry for the failed call was
            // removed, and fills seqInfo from it. All the conference handling below needs that to
            // be true.
            if (CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveSequenceInfo(result.failedConnectCallID, ref seqInfo))
            {
                // A failed retrieve step of a conference started from conference management marks
                // the conference as started and processes the failure at once.
                if (seqInfo.EventType == CDataStrucCallStatusEvent.CallStatusEvent.CallStatus_RetrieveCallResult
                    && IsStartConfCallEventFromConfManagement())
                {
                    CDataBuffer.m_ConferenceData.IsConfCallStart = true;
                    ProcessConfCallOnFailedEvent(result);
                }
                
                if (CDataBuffer.m_ConferenceData.IsConfCallStart)
                {
                    // Once no sequence entries are left, the failure is processed. When the
                    // conference did not come from conference management, the failure is flagged
                    // for display under this call id. If entries remain, the sequence check is
                    // reset instead.
                    if (CDataBuffer.m_ConferenceData.ConferenceCallData.IsSequenceInfoEmpty())
                    {
                        if (!IsStartConfCallEventFromConfManagement())
                        {
                            // OnCallStatusConnectionCleared_Event resets this flag when the call
                            // with this id clears.
                            CDataBuffer.m_ConferenceData.IsShowConfFailed = true;
                            CDataBuffer.m_ConferenceData.IsShowConfFailedID = result.failedConnectCallID;
                        }
                        ProcessConfCallOnFailedEvent(result);
                    }
                    else
                    {
                        ResetConfSequenceCheck();
                    }
                }
            }

            // Queued whatever the branches above did.
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.CallStatus_Failed, result));
        }

        #endregion
    }
}
