/*
 * Handles CSTA call-status events for the main form: failed, held, delivered, originated,
 * retrieved and service-initiated. For held, delivered, originated, retrieved and
 * service-initiated events, the public *_Event method does bookkeeping on the conference sequence
 * in CDataBuffer.m_ConferenceData, then wraps the event in a CallEvent and pushes it onto
 * m_CallEventQueue. OnCallStatusFailed_Event and the On*_Event handlers for held, delivered,
 * originated and retrieved do the processing. That processing updates shared CDataBuffer state
 * such as strCallState, bTrasferOnGoing and strLastCHold, marks rows of
 * CClsCallControl.dtblActiveCall, and passes the event to the call-control singleton. It also
 * refreshes talking windows, console rows and the dial box, with UpdateTalkingWindow as the shared
 * helper that enables or disables a talking window's buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AxWMPLib;

using CA.CallControl;
using CA.TextMemo;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components;
using CA.DataAccess;
using System.Net.NetworkInformation;
using System.Resources;
using WMPLib;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using Microsoft.VisualBasic.Devices;
using LoggerIF;

namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        #region Call Event Processing

        #region CallStatus event handlers
        /// <summary>
        /// Handles a failed call event. Conference handling and the LDAP check run first. After
        /// that, Busy, COBusy and NotValid statuses can end the method early. Every event that gets
        /// through reaches the common tail, which reports the failure to call control, refreshes
        /// the call window and clears the dial box. Example: a NotValid event while dtblActiveCall
        /// is empty logs the ROT line and returns without calling CallStatusFailedResult.
        /// </summary>
        public void OnCallStatusFailed_Event(CDataStrucCallStatusEvent.FailedEvent result)
        {
            GlobalData.CData.strContactType = string.Empty;
            CDebugLog.writeInfo("[Start] CallStatusFailed_Event (" + result.callStatus.ToString() + ") called.");
            // Transfer refresh

            CDataBuffer.bTrasferOnGoing = false;

            // Stays false in this method and is passed as the second argument to
            // UpdateCallControlInfo in the common tail.
            bool isConfFailHandled = false;
            try
            {



            #region Conference error handling - call fail event

            // Runs before any of the early returns below, so conference handling sees every failed
            // event, including those filtered out later.
            Conference_FailedEvent(result);

            #endregion

            // Set before any filtering, so strCallState holds the failed status even when a branch
            // below returns early.
            CDataBuffer.strCallState = result.callStatus.ToString();

            #region LDAP failed: take action when LDAP call fails
            //Check if this failed event is from LDAP call or not
            //If it is LDAP call, response -1 to LDAP
            if (result.callingDeive.Equals(CDataBuffer.strExt))
            {
                // The calling device is this client's own extension, so the LDAP dialer is told
                // the call failed (false) and the dial box regains focus. Processing still
                // continues into the status checks below.
                CDebugLog.writeInfo("[CallStatusFailed_Event] - LDAP Failed call!");
                CA.Ldap.CLdap.GetInstance().MakeCallResult(result.failedConnectCallID, false);
                ResetDialBoxFocus();
            }
            #endregion


            #region Processing Busy cases
            // A Busy event for a call whose active-call row is already in COBusy state is dropped.
            // Any other Busy event falls through to the common tail.
            if (result.callStatus.ToString() == CEnum.CSTA_Status.Busy.ToString())
            {
                // Processing NORTEL conference with two connected calls
                // assume one connected call is a conference call
                // make second call and then different extension is busy response.
                DataRow drSelect = CClsCallControl.dtblActiveCall.Rows.Find(result.failedConnectCallID.ToString());
                if (drSelect != null && drSelect["dcCallState"].ToString() == CEnum.CSTA_Status.COBusy.ToString())
                {
                    return;
                }
            }

            // If it is NORTHERN case, it get "Busy" event for invoking platform 
            if (result.callStatus.ToString() == CEnum.CSTA_Status.COBusy.ToString())
            {
                // A COBusy event for a call whose row exists and is in any state other than
                // Ringing or OffHook is absorbed here. Only the listen-in flag may change before
                // the method returns.
                DataRow drSelect = CClsCallControl.dtblActiveCall.Rows.Find(result.failedConnectCallID.ToString());
                if (drSelect != null &&
                    drSelect["dcCallState"].ToString() != CEnum.CSTA_Status.Ringing.ToString() &&
                    drSelect["dcCallState"].ToString() != CEnum.CSTA_Status.OffHook.ToString())
                {
                    // to set the flag for listen in status
                    string listenInDevice;
                    // An empty monitoring device leaves pIsListenIn unchanged.
                    listenInDevice = CClsCallControl.GetMonitoringDevice();
                    if (!string.IsNullOrEmpty(listenInDevice))
                    {
                        // The first listen-in flag is cleared only for a Conferenced row whose
                        // called device or failing device number matches the monitoring device.
                        if (drSelect["dcCallState"].ToString() == CEnum.CSTA_Status.Conferenced.ToString() &&
                            (result.calledDevice == listenInDevice || result.failedConnectDevNo.ToString() == listenInDevice))
                        {
                            CDataBuffer.pIsListenIn.First = false;
                        }
                    }

                    // Discards any pending edits on the row before returning, so no call-control
                    // result is issued for this event.
                    drSelect.CancelEdit();
                    drSelect = null;
                    return;
                }

                // when receive contested event, no need to re-make the call
                // because the beow connection has be made eailer
                if (result.callingDeive == CDataBuffer.strExt)
                {
                    // For a call from this extension, COBusy is ignored when the local connection
                    // is on hold or when the call is the one stored in ignoreListenInID. Otherwise
                    // it goes on to the common tail.
                    if (result.localConnectionInfo == CDataStrucMain.LocalConnectionState.Hold ||
                        (!string.IsNullOrEmpty(ignoreListenInID) && ignoreListenInID.Equals(result.failedConnectCallID)))
                    {
                        return;
                    }
                }
                else
                {
                    //When receive the Contested event but the callingDevice is not myself, we just return it and wait for the Failed (NotValid) event.
                    return;
                }
            }
            else if (result.callStatus.ToString() == CEnum.CSTA_Status.NotValid.ToString())
            {
                #region Processing NotValid cases
                // Filter until there are one call left during conference when one of the third party cleared the call
                // before the result unclear conference would receive previous handling even there are only two number left in the conference talking
                // wouldn't check all the case after processing the result
                    if (CClsCallControl.dtblActiveCall.Rows.Count > 0)
                {
                    // Looks up the failed leg. If no row is found, none of the inner branches run
                    // and the event falls through to the common tail.
                    DataRow drCallCompleted = CClsCallControl.dtblActiveCall.Rows.Find(result.failedConnectCallID);
                    if (drCallCompleted != null)
                    {
                        // OffHook and Ringing rows, and any row on a NorthernNT port, take no
                        // action here and fall through to the common tail.
                        if ((drCallCompleted["dcCallState"].ToString() == CEnum.CSTA_Status.OffHook.ToString() || drCallCompleted["dcCallState"].ToString() == CEnum.CSTA_Status.Ringing.ToString())
                            || CDataBuffer.Port_Type == CDataStrucMain.PortType.NorthernNT)
                        {   // the condition in this if is a work around to resovle a NORTEL failed event problem 
                            //-------------- don't remove -----------
                            // do nothing here
                        }
                        else if ((drCallCompleted["dcCallState"].ToString() == CEnum.CSTA_Status.Conferenced.ToString())
                                || (drCallCompleted["dcCallState"].ToString() == CEnum.CSTA_Status.Hold.ToString() &&
                                 drCallCompleted["dcExtraInfo"].ToString() == CEnum.HoldType.Consultation.ToString()))
                        {
                            // to set the flag for listen in status
                            string listenInDevice;
                            listenInDevice = CClsCallControl.GetMonitoringDevice();
                            if (!string.IsNullOrEmpty(listenInDevice))
                            {
                                if (drCallCompleted["dcCallState"].ToString() == CEnum.CSTA_Status.Conferenced.ToString() &&
                                    (result.calledDevice == listenInDevice || result.failedConnectDevNo.ToString() == listenInDevice))
                                {
                                    CDataBuffer.pIsListenIn.First = false;
                                }
                            }



                            //----------------------------------------------------------------------
                            // handling error : there are only one call left after the clear connection
                            // should clear the connection 
                            List<ConferenceList> listNeedClear = null;
                            // Collects conference entries whose diallingNo equals the failing
                            // device.
                            listNeedClear = CClsCallControl.GetCallControlInstance().listConferenceList.FindAll(delegate(ConferenceList conferenceList) { return conferenceList.diallingNo == result.faillingDevice; });

                            if (listNeedClear.Count > 0)
                            {
                                // Builds a synthetic cleared event from the failed event's call
                                // ID, dialled number and failing device, so the party is removed
                                // through the normal connection-cleared path.
                                CDataStrucCallStatusEvent.ConnectionClearedEvent connectionCleared = new CDataStrucCallStatusEvent.ConnectionClearedEvent();
                                connectionCleared.dropCallID = result.failedConnectCallID;
                                // The device number is set to 0 rather than taken from the failed
                                // event.
                                connectionCleared.dropDeviceNo = 0;
                                connectionCleared.dropDiallingNumber = result.failedConnectDiallingNumber;
                                connectionCleared.callStatus = CDataStrucCallStatusEvent.CallStatus.Idle;
                                connectionCleared.localConnectionInfo = CDataStrucMain.LocalConnectionState.ConnectionClear;
                                connectionCleared.releasingDevice = result.faillingDevice;

                                // Returns right after the cleared handler, so the failure is not
                                // also reported through CallStatusFailedResult. With no matching
                                // conference entry, the event instead falls through to the common
                                // tail.
                                CallStatusConnectionCleared_Event(connectionCleared);
                                return;
                            }
                        }

                        else
                        {
                            // Any other row state, for example Talking or a non-consultation Hold,
                            // ends processing here with only a log line.
                            CDebugLog.writeInfo("[Start] CallStatusFailed_Event-ROT called.");
                            return;
                        }
                    }
                }
                else
                {
                    // With no active calls at all, a NotValid event is logged and dropped.
                    CDebugLog.writeInfo("[Start] CallStatusFailed_Event-ROT called.");
                    return;
                }
                #endregion
            }

            #endregion
            CDebugLog.writeInfo("[Start] CallStatusFailed_Event-NotValid called.");
            // Common tail. It is reached by Busy and COBusy events that were not filtered out, by
            // NotValid events that fall through, and by every other failed status.
            CA.CallControl.CClsCallControl.GetCallControlInstance().CallStatusFailedResult(result);
            UpdateCallControlInfo(result.failedConnectCallID, isConfFailHandled);

            CDebugLog.writeInfo("[End] CallStatusFailed_Event (" + result.callStatus.ToString() + ") called.");

            // clear the dialled number if it is not from LDAP contacts
            if (myCA != null)
            {
                // myCA can be null, so the dial box is cleared only when it exists.
                myCA.ClearDialBox();
            }

            }
            catch (Exception ex)
            {
                // Any exception inside the handler ends it here. State already changed before the
                // throw, such as strCallState, is kept.
                CErrorLog.writeError("[CMain] - CallStatusFailed_Event" + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Conference-management handling for a failed event. It flags the conference as ended
        /// unexpectedly, stops the sequence-check timer and, when the cause is
        /// InvalidCallingDeviceID, clears the failed connection at this extension.
        /// </summary>
        private void ProcessConfCallOnFailedEvent(CDataStrucCallStatusEvent.FailedEvent result)
        {
            // Added for success/fail check problem
            // the sequence of success and failed event is not granteed by server
            // can't find exactly the success event for clearconnection,
            // so can only clean the flag for conference confirmation
            if (IsStartConfCallEventFromConfManagement())
            {
                // OnCallStatusServiceInitiated_Event resets this flag to false when the next
                // service-initiated event arrives.
                CDataBuffer.m_ConferenceData.IsConfCallEndUnexpected = true;
                CDataBuffer.m_ConferenceData.IsConfCallEndUnexpectedID = result.failedConnectCallID;
            }
            //In Conference Mgmt. if Conference sequence has started and user receives Failed event, stop sequence check timer
            StopConfSequenceCheckOnFail();

            if (IsStartConfCallEventFromConfManagement())
            {
                CDataStrucCallStatusEvent.EventCause eventCause = result.eventCause;

                // Other causes leave the connection alone; only InvalidCallingDeviceID triggers a
                // ClearConnection.
                if (eventCause != CDataStrucCallStatusEvent.EventCause.InvalidCallingDeviceID)
                {
                    return;
                }

                int reqID = 0;
                // Clears the trimmed failed call ID at the trimmed own extension, with device 0.
                // The out reqID is recorded through AddClearConnectionReqID only when
                // ClearConnection returns true.
                if (CClientEngineClientIF.ClearConnection(CDataBuffer.strExt.Trim(), 0, result.failedConnectCallID.Trim(), out reqID))
                {
                    CDataBuffer.m_ConferenceData.ConferenceCallData.AddClearConnectionReqID(reqID);
                }
            }
        }

        /// <summary>
        /// Queues the held event instead of processing it; OnCallStatusHeld_Event holds the
        /// processing.
        /// </summary>
        public void CallStatusHeld_Event(CDataStrucCallStatusEvent.HeldEvent result)
        {
            CallEvent callevent = new CallEvent(CallEvent.CSTAType.CallStatusEvent, ClientEngine.DataStructure.CDataStrucCallStatusEvent.CallStatusEvent.Held, result);
            m_CallEventQueue.Push(callevent);
        }

        /// <summary>
        /// Processes a held event. If the held connection belongs to this extension, call control
        /// and the call window are updated, and a normal hold is recorded as the last held call. If
        /// another party on one of the calls holds, the active-call row is flagged as held and its
        /// talking-window buttons are disabled.
        /// </summary>
        public void OnCallStatusHeld_Event(CDataStrucCallStatusEvent.HeldEvent result)
        {
            CDebugLog.writeInfo("[Start] CallStatusHeld_Event called.");
            CDebugLog.writeInfo("[Held] HeldID: " + result.heldConnectionCallID);
            CDebugLog.writeInfo("[Held] HeldNo: " + result.heldConnectionDiallingNumber);
            CDebugLog.writeInfo("[Held] HeldDevice: " + result.heldConnectionDeviceNumber);
            CDebugLog.writeInfo("[Held] HeldType: " + result.holdType.ToString());
            CDebugLog.writeInfo("[Held] localConnectionInfo: " + result.localConnectionInfo.ToString());
           # region HoldCaseSTHoldOnetToOneMM
            // A hold this client started for a transfer or conference is rewritten as NormalHold.
            // It is therefore also stored in strLastCHold and can pop up the main screen below.
            // Other hold types keep the value the server sent.
            CEnum.UTHoldType utHold = CA.CallControl.CClsCallControl.GetCallControlInstance().GetUTHoldType(result.heldConnectionCallID);
            result.enumHoldType = (utHold == CEnum.UTHoldType.TransferHoldByCA || utHold == CEnum.UTHoldType.ConferenceHoldByCA) ?
                        CDataStrucCallStatusEvent.HoldType.NormalHold : result.enumHoldType;
           #endregion

            // Own-extension branch: the held connection's dialling number is this client's
            // extension.
            if (result.heldConnectionDiallingNumber.Equals(CDataBuffer.strExt))
            {
                CDataBuffer.strCallState = CEnum.CSTA_Status.Hold.ToString();
                CA.CallControl.CClsCallControl.GetCallControlInstance().CallStatusHeldResult(result);
                UpdateCallControlInfo(result.heldConnectionCallID, false);
                if (result.enumHoldType.Equals(CDataStrucCallStatusEvent.HoldType.NormalHold))
                {
                    // OnCallStatusRetrieved_Event clears strLastCHold again when the same call is
                    // retrieved.
                    CDataBuffer.strLastCHold = result.heldConnectionCallID;
                    if (CDataBuffer.CallCtrlPopUpEnable)
                    {
                        // With pop-ups enabled, the main screen is brought up and the dial box is
                        // focused.
                        MainScreen_Event(null, new EventArgs());
                        myCA.SetFocusToDialBox();
                    }
                }
            }
            else
            {
                // Other-party branch: the row is found by call ID, and if there is no row nothing
                // is updated.
                DataRow drHeld = CA.CallControl.CClsCallControl.dtblActiveCall.Rows.Find(result.heldConnectionCallID);
                if (drHeld != null)
                {
                    // dcIsHeld is stored as the string form of true; OnCallStatusRetrieved_Event
                    // writes Boolean.FalseString back.
                    drHeld["dcIsHeld"] = Boolean.TrueString;
                    drHeld.AcceptChanges();
                    if (htActiveCalls.Contains(result.heldConnectionCallID))
                    {
                        // bFlag false disables the talking window's call-control buttons while the
                        // call is held.
                        UpdateTalkingWindow(result.heldConnectionCallID, drHeld["dcCallState"].ToString(), false, false);   
                        if (myConsole != null)
                        {
                            myConsole.UpdateCallRow(drHeld);
                        }
                    }
                    // Unlike the own-extension branch, this pop-up needs myConsole to exist and
                    // does not focus the dial box.
                    if (myConsole != null && result.enumHoldType.Equals(CDataStrucCallStatusEvent.HoldType.NormalHold) && CDataBuffer.CallCtrlPopUpEnable)
                    {
                        MainScreen_Event(null, new EventArgs());
                    }
                }
            }
            CDebugLog.writeInfo("[End] CallStatusHeld_Event called.");
        }

        /// <summary>
        /// Enables (bFlag true) or disables the buttons of the talking window stored in
        /// htActiveCalls for strCallID, but only when strCallStatus is the Talking status text. For
        /// a voice-mail call (bIsVM), only SendDTMF is toggled. Otherwise the full button set is
        /// toggled, WriteMemo is kept enabled and the voice-mail buttons are gated by
        /// CheckUTSupport. Both cases end with InvokeCallStatusChangedEvent.
        /// </summary>
        public void UpdateTalkingWindow(string strCallID, string strCallStatus, bool bFlag, bool bIsVM)
        {
            try{
                // Calls in any other state leave the method without touching the window.
                if (strCallStatus == CEnum.CSTA_Status.Talking.ToString().ToString())
                {
                    ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.SendDTMF, bFlag);
                    // Voice-mail calls skip the remaining buttons and the auto recording.
                    if (!bIsVM)
                    {
                        ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.SendEFA, bFlag);

                        // Auto recording to voice mail starts only when the buttons are being
                        // enabled.
                        if (bFlag)
                            ((CCallControl)htActiveCalls[strCallID]).AutoRecordVM();

                        ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.RecToVM, CClsCallControl.CheckUTSupport(bFlag));
                        ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.TransferToVM, CClsCallControl.CheckUTSupport(bFlag));
                        ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.ManualPark, bFlag);
                        ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.AutoPark, bFlag);
                        ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.MakeConference, bFlag);
                        ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.HoldCall, bFlag);
                        ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.TransferCall, bFlag);
                        ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.WriteMemo, true); // Fix defect 728: Unable to write memo during a call.
                        ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.CompactMode, bFlag);
                    }

                    // call the notification event (Public., Caller Name etc)
                    ((CCallControl)htActiveCalls[strCallID]).InvokeCallStatusChangedEvent();
                }
            }
            catch (Exception ex)
            {
                // If no window is stored for strCallID, the cast yields null and the first button
                // call throws NullReferenceException, which is logged here.
                CErrorLog.writeError("[CMain-UpdateTalkingWindow]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Pre-queue step for a delivered event. It closes any pending conference sequence entry
        /// for the call, stamps the history start time for conference or broadcast calls, then
        /// queues the event.
        /// </summary>
        public void CallStatusDelivered_Event(CDataStrucCallStatusEvent.DeliveredEvent result)
        {
            CDebugLog.writeInfo("[CMain][CallStatusDelivered_Event]");
            // Added for success/fail check problem
            // the sequence of success and failed event is not granteed by server
            // cant find exactly the success event for previous consult transfer,
            // so can only clean the flag for conference confirmation
            // but if still there is another sequence behind, will conf timeout
            clsConferenceCallData.SequenceInfo sequenceInfo = new clsConferenceCallData.SequenceInfo();
            // When RemoveSequenceInfo reports a removed entry and a conference has started, the
            // sequence check stops as successful.
            if (CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveSequenceInfo(result.connectionCallID, ref sequenceInfo))
            {
                if (CDataBuffer.m_ConferenceData.IsConfCallStart)
                {
                    //should not mix the newer request event with the older one
                    StopConfSequenceCheckOnSuccess();
                }
            }

            // KLocwork fix ****
            if ((result.confGroupNo != 0 || result.broadcastGroupNo != 0) &&
                (result.confGroupNo <= 8 && result.broadcastGroupNo <= 8))
            {
                // Reached when at least one group number is non-zero and neither is above 8.
                // Example: confGroupNo 3 with broadcastGroupNo 0 passes, while 9 with 0, or 0 with
                // 0, is skipped.
                DataRow drCurrent = CA.CallControl.CClsCallControl.dtblActiveCall.Rows.Find(result.connectionCallID);
                if (drCurrent != null)
                {
                    drCurrent["dcHistoryStartTime"] = DateTime.Now.ToString();
                    drCurrent.AcceptChanges();
                    drCurrent = null;
                }
            }

            // OnCallStatusDelivered_Event holds the processing for this queued event.
            CallEvent callevent = new CallEvent(CallEvent.CSTAType.CallStatusEvent, ClientEngine.DataStructure.CDataStrucCallStatusEvent.CallStatusEvent.Delivered, result);
            m_CallEventQueue.Push(callevent);
        }

        /// <summary>
        /// Processes a delivered event. Events whose calling device is the system ID only update
        /// the transfer flag and strCallState. Otherwise, a true result from
        /// CallStatusDeliveredResult takes the dtblIncomingCall path (held-call refresh, web
        /// pop-up, memo reminder). A false result takes the dtblActiveCall path (dial box reset,
        /// web pop-up for non-external trunks, LDAP success). In console mode, only the false path
        /// restores the window from the system tray.
        /// </summary>
        public void OnCallStatusDelivered_Event(CDataStrucCallStatusEvent.DeliveredEvent result)
        {
            CDebugLog.writeInfo("[Start] CallStatusDelivered_Event called.");
            try
            {
                // Transfer refresh

                if (CDataBuffer.bTrasferOnGoing && CDataBuffer.strUnscreenedCallID.Equals(result.connectionCallID))
                {
                    // The transfer state is cleared only when the delivered call is the one stored
                    // in strUnscreenedCallID.
                    CDataBuffer.bTrasferOnGoing = false;
                    CDataBuffer.strUnscreenedCallID = string.Empty;
                }

                CDataBuffer.strCallState = result.callStatus.ToString();

                DataRow drInCall = null;
                string CallExt = "";
                string CallGrpName = "";
                string CallType = "Phone";
                Point windowPos = new Point();
                // Stays true unless the dtblActiveCall path below sets it false. Its value then
                // decides whether the console is restored from the tray.
                bool bCheckPopSecond = true;

                // the condition has to put here, because all internal case, will also have delivered event
                if (result.callingDeviceNumber.ToString() != CDataBuffer.SystemID)
                {
                    // The boolean result selects the dtblIncomingCall path (true) or the
                    // dtblActiveCall path (false).
                    if (CA.CallControl.CClsCallControl.GetCallControlInstance().CallStatusDeliveredResult(result))
                    {
                        // When CheckHeldCallStatus returns true, the call currently in Talking
                        // state gets its buttons re-enabled and its console row refreshed.
                        if (CA.CallControl.CClsCallControl.GetCallControlInstance().CheckHeldCallStatus(result.connectionCallID))
                        {
                            UpdateCallControlInfo(result.connectionCallID, false);

                            DataRow drActive = null;
                            String sTalkingID = CClsCallControl.FindSpecificCallType("Talking");
                            if (!String.IsNullOrEmpty(sTalkingID))
                            {
                                UpdateTalkingWindow(sTalkingID, CEnum.CSTA_Status.Talking.ToString(), true, false);

                                    // Update specific console call row
                                if (myConsole != null)
                                {
                                drActive = CA.CallControl.CClsCallControl.dtblActiveCall.Rows.Find(sTalkingID);
                                        myConsole.UpdateCallRow(drActive);
                                    drActive = null;
                                }
                            }
                        }
                        // Refreshes the call window again, this time passing the event cause name.
                        UpdateCallControlInfo(result.connectionCallID, result.eventCause.ToString());

                        // Only calls found in dtblIncomingCall get the web pop-up and the memo
                        // reminder.
                        drInCall = CClsCallControl.dtblIncomingCall.Rows.Find(result.connectionCallID);
                        if (drInCall != null)
                        {
                            CallExt = drInCall["dcCallExtension"].ToString();
                            CallType = drInCall["dcCallType"].ToString();

                            CA.CallControl.CClsCallControl.GetCallControlInstance().OpenWebPopUp(CallExt, CallType, result.connectionCallID);

                            DataRow dr = CClsCallControl.GetLatestMemo(CallExt);
                            // A reminder is created only for a non-empty latest memo, and at most
                            // one per extension, keyed by CallExt in htTxtMemoReminder.
                            if (dr != null && !string.IsNullOrEmpty(dr["Memo"].ToString()) && !htTxtMemoReminder.ContainsKey(CallExt))
                            {
                                txtMemoReminder = new CTextMemoReminder(dr);
                                htTxtMemoReminder.Add(CallExt, txtMemoReminder);

                                // If the text memo form for the same extension is already open,
                                // the reminder is kept but hidden.
                                if (CCallControl.frmTextMemo != null && !CCallControl.frmTextMemo.IsDisposed && CCallControl.frmTextMemo.strCallExt.Equals(CallExt))
                                {
                                    ((CTextMemoReminder)htTxtMemoReminder[CallExt]).Hide();
                                }
                                else
                                {
                                    // The position comes from GetWindowPosition for the extension
                                    // and is then adjusted for the function-key bar when one
                                    // exists.
                                    windowPos = GetWindowPosition(CallExt);
                                    //CA 660911: TextMemo position reset to previous position based on CallEXt-Position storage. So resetting it if there is change in Settings
                                    if (myCA.m_FunctionKey != null)
                                    {
                                        Size sz = ((CTextMemoReminder)htTxtMemoReminder[CallExt]).Size;
                                        // change window height to 668 because there is toolbar added onto Contact/Action/CTI/Memo screens.
                                        sz.Height = 668;
                                        myCA.m_FunctionKey.AdjustPositionForFunctionKey(ref windowPos, sz);

                                    }
                                    ((CTextMemoReminder)htTxtMemoReminder[CallExt]).Location = windowPos;
                                    ((CTextMemoReminder)htTxtMemoReminder[CallExt]).Show();
                                    // strLastTMRCallerID holds the extension whose reminder was
                                    // shown last.
                                    CDataBuffer.strLastTMRCallerID = CallExt;
                                }
                            }
                        }
                        bCheckPopSecond = true;
                    }
                    else
                    {
                        // dtblActiveCall path: the dial box is reset and the ICD group check is
                        // set before the call window is refreshed.
                        ResetDialBoxFocus();

                        myCA.ICDGroup_CallChecked(true);
                        UpdateCallControlInfo(result.connectionCallID, false);

                        drInCall = CClsCallControl.dtblActiveCall.Rows.Find(result.connectionCallID);
                        if (drInCall != null)
                        {
                            CallExt = drInCall["dcCallExtension"].ToString();
                            CallType = drInCall["dcCallType"].ToString();
                            CallGrpName = drInCall["dcCallTrunkUsed"].ToString();
                            // OnCallStatusOriginated_Event opens the pop-up only for External
                            // trunks, whereas this path opens it only for non-external ones.
                            if (CallGrpName != "External")
                            {
                                // To service the integion of CDC solution with CA Custom Screen.
                                CA.CallControl.CClsCallControl.GetCallControlInstance().OpenWebPopUp(CallExt, CallType, result.connectionCallID);
                            }


                            #region LDAP external calls: > If Call Mode is not set to CRM Service...
                            //...that means, we need to handle this 'Delivered' event locally for LDAP external calls.
                            CDebugLog.writeInfo("[CallStatusDelivered_Event] - LDAP Connected call!");
                            // Reports success (true) to the LDAP dialer for every row found on
                            // this path.
                            CA.Ldap.CLdap.GetInstance().MakeCallResult(result.connectionCallID, true);
                            #endregion
                        }
                        // false lets the console-mode check below restore the window from the
                        // tray.
                        bCheckPopSecond = false;
                    }

                    // KLocwork fix ****
                    if ((result.confGroupNo != 0 || result.broadcastGroupNo != 0) &&
                        (result.confGroupNo <= 8 && result.broadcastGroupNo <= 8))
                    {
                        // Uses the same group-number range as the pre-queue step: at least one
                        // non-zero, both at most 8.
                        Conference_DeliveredEvent(result);
                    }

                    myCA.UpdateOperationToolStrip(false);
                }

                // A restore needs console or trial console mode, the dtblActiveCall path, a
                // visible tray icon and pop-ups enabled.
                if ((CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                    && !bCheckPopSecond
                   )
                {
                    //To bring back CA from systray, if its hidden
                    if (newNotifyIcon.Visible && CDataBuffer.CallCtrlPopUpEnable)
                    {
                        restoreFromSysTray();
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CallStatusDelivered_Event] - " + ex.Message.ToString());
            }
            CDebugLog.writeInfo("[End] CallStatusDelivered_Event called.");
        }

        /// <summary>
        /// Pre-queue step for an originated event. It re-registers the call's conference sequence
        /// entry at the Originated stage, stamps the history start time for group calls, and queues
        /// the event.
        /// </summary>
        public void CallStatusOriginated_Event(CDataStrucCallStatusEvent.OriginatedEvent result)
        {
            CDebugLog.writeInfo("[CMain][CallStatusOriginated_Event]");
            // Added for success/fail check problem
            // the sequence of success and failed event is not granteed by server
            // cant find exactly the success event for previous consult transfer,
            // so can only clean the flag for conference confirmation
            // but if still there is another sequence behind, will conf timeout
            clsConferenceCallData.SequenceInfo sequenceInfo = new clsConferenceCallData.SequenceInfo();
            // When an entry is removed and a conference is running, the check restarts and a new
            // Originated entry is added for the same call ID. If no conference has started, the
            // removed entry is not replaced.
            if (CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveSequenceInfo(result.originConCallID, ref sequenceInfo))
            {
                if (CDataBuffer.m_ConferenceData.IsConfCallStart)
                {
                    ResetConfSequenceCheck();
                    CDataBuffer.m_ConferenceData.ConferenceCallData.AddSequenceInfo(ClientEngine.DataStructure.CDataStrucCallStatusEvent.CallStatusEvent.Originated, result.originConCallID);
                }
            }

            // KLocwork fix ****
            if ((result.confGroupNo != 0 || result.broadcastGroupNo != 0) &&
                (result.confGroupNo <= 8 && result.broadcastGroupNo <= 8))
            {
                DataRow drCurrent = CA.CallControl.CClsCallControl.dtblActiveCall.Rows.Find(result.originConCallID);
                if (drCurrent != null)
                {
                    drCurrent["dcHistoryStartTime"] = DateTime.Now.ToString();
                    drCurrent.AcceptChanges();
                    drCurrent = null;
                }
            }

            CallEvent callevent = new CallEvent(CallEvent.CSTAType.CallStatusEvent, ClientEngine.DataStructure.CDataStrucCallStatusEvent.CallStatusEvent.Originated, result);
            m_CallEventQueue.Push(callevent);
        }

        /// <summary>
        /// Processes an originated event. With a hold pending during a transfer, the new call
        /// completes the transfer of the consultation-held call and nothing else is done. Otherwise
        /// the event goes to conference and call-control handling, the web pop-up opens for
        /// external trunks, and a matching callback reminder is closed.
        /// </summary>
        public void OnCallStatusOriginated_Event(CDataStrucCallStatusEvent.OriginatedEvent result)
        {
            DataRow drCurrent = null;
            //Getting hold Pending status to attempt the Trasfer again. 
           if (CClsCallControl.isExistHoldPending() && CDataBuffer.bTrasferOnGoing)
            {               
                    string sCallID;
                    // Only the first row whose dcExtraInfo is Consultation is used; the break
                    // stops after one transfer request.
                    foreach (DataRow drActive in CClsCallControl.dtblActiveCall.Rows)
                    {
                        // CA  6.0.0.9 exception thrown if held from the consultation call..
                        if (drActive["dcExtraInfo"].ToString() == CEnum.HoldType.Consultation.ToString())
                        {
                            sCallID = drActive["id"].ToString();
                            // Requests a transfer between the consultation-held call and the newly
                            // originated call, both at this extension.
                            ClientEngine.Controller.CClientEngineClientIF.TransferCall(CDataBuffer.strExt, sCallID, CDataBuffer.strExt, result.originConCallID);
                            break;
                        }
                    }

                    // clear the dialled number if it is not from LDAP contacts
                    if (myCA != null)
                    {
                        myCA.ClearDialBox();
                    }
            }
            else
            {
                drCurrent = null;
                CDebugLog.writeInfo("[Start] CallStatusOriginated_Event called.");

                // KLocwork fix ****
                if ((result.confGroupNo != 0 || result.broadcastGroupNo != 0) &&
                    (result.confGroupNo <= 8 && result.broadcastGroupNo <= 8))
                {
                    Conference_OriginatedEvent(result);
                }

                CDataBuffer.strCallState = result.callStatus.ToString();
                CA.CallControl.CClsCallControl.GetCallControlInstance().CallStatusOriginatedResult(result);
                UpdateCallControlInfo(result.originConCallID, false);
                drCurrent = CA.CallControl.CClsCallControl.dtblActiveCall.Rows.Find(result.originConCallID);
                if (drCurrent != null)
                {
                    string CallExt = drCurrent["dcCallExtension"].ToString();
                    String CallType = drCurrent["dcCallType"].ToString();
                    String CallGrpName = drCurrent["dcCallTrunkUsed"].ToString();
                    // Only External trunk calls open the web pop-up here.
                    if (CallGrpName == "External")
                    {


                        // To service the integion of CDC solution with CA Custom Screen.
                        CA.CallControl.CClsCallControl.GetCallControlInstance().OpenWebPopUp(CallExt, CallType, result.originConCallID);


                    }

                    // Callback reminders are checked only when the originated call has a row in
                    // dtblActiveCall.
                    if (htCallBack.Count > 0)
                    {
                        // An iCallBackID of -1 means no callback is selected. A selected callback
                        // that is still present is closed, removed and reset to -1, and the method
                        // returns without clearing the dial box or logging its end.
                        if (CDataBuffer.iCallBackID != -1 && htCallBack.Contains(CDataBuffer.iCallBackID))
                        {
                            CA.CallControl.CWindowsMediaPlayer.GetPlayerInstance().CloseCallBackBalloon(CA.CallControl.CWindowsMediaPlayer.QueueType.CALLBACK);
                            ((CCallControl_CallBack)htCallBack[CDataBuffer.iCallBackID]).Close();
                            htCallBack.Remove(CDataBuffer.iCallBackID);
                            CDataBuffer.iCallBackID = -1;
                            return;
                        }
                        else
                        {
                            // Without a selected callback, each reminder's number is compared with
                            // the called devices.
                            foreach (CCallControl_CallBack frmCCallBack in htCallBack.Values)
                            {
                                // The first reminder whose number matches the called device or a
                                // non-zero associated called device is closed.
                                if (frmCCallBack.StrCallBackNumber.Equals(result.calledDevice.ToString()) || (result.associatedCalledDevice.ToString() != "0" && frmCCallBack.StrCallBackNumber.Equals(result.associatedCalledDevice.ToString())))
                                {
                                    CA.CallControl.CWindowsMediaPlayer.GetPlayerInstance().CloseCallBackBalloon(CA.CallControl.CWindowsMediaPlayer.QueueType.CALLBACK);
                                    int id = frmCCallBack.ID;
                                    ((CCallControl_CallBack)frmCCallBack).Close();
                                    ((CCallControl_CallBack)frmCCallBack).Dispose();
                                    // The ID is read before Close and Dispose, and the break ends
                                    // the loop right after the collection changes.
                                    htCallBack.Remove(id);
                                    break;
                                }
                            }
                        }
                    }
                }
                // Reached in the callback-matching case and whenever no callback reminders exist.
                if (myCA != null)
                {
                    myCA.ClearDialBox();
                }
                CDebugLog.writeInfo("[End] CallStatusOriginated_Event called.");
            }
        }

        /// <summary>
        /// Stops the conference sequence check as soon as a retrieved event arrives, before the
        /// event is queued for OnCallStatusRetrieved_Event.
        /// </summary>
        public void CallStatusRetrieved_Event(CDataStrucCallStatusEvent.RetrievedEvent result)
        {
            StopConfSequenceCheckOnRetrieveEvent();
            CallEvent callevent = new CallEvent(CallEvent.CSTAType.CallStatusEvent, ClientEngine.DataStructure.CDataStrucCallStatusEvent.CallStatusEvent.Retrieved, result);
            m_CallEventQueue.Push(callevent);
        }

        /// <summary>
        /// Processes a retrieved event. If another device retrieved its own side of a known call,
        /// the row's held flag is cleared and its talking window re-enabled. Otherwise call control
        /// is told through UnHoldCallEvent, ShoreTel ports may turn the other held calls into
        /// normal holds, and strLastCHold is cleared if it named this call.
        /// </summary>
        public void OnCallStatusRetrieved_Event(CDataStrucCallStatusEvent.RetrievedEvent result)
        {
            CDebugLog.writeInfo("[Start] CallStatusRetrieved_Event called.");

            // The filtered number is used by IsFromVM to decide whether the talking window is
            // treated as a voice-mail call.
            string sVMNumber = CA.CallControl.CClsCallControl.GetCallControlInstance().FilterVMCallerID(result.retrievingDevice);
            // The Find runs first in the condition below, so drHoldO holds the row or null in both
            // branches, even when a later test fails.
            DataRow drHoldO = null;
            //If this unhold event is not for own extension, update the hold icon on TalkingMM window
            if ((drHoldO = CA.CallControl.CClsCallControl.dtblActiveCall.Rows.Find(result.retrieveConCallID)) != null && !result.retrievingDevice.Equals(CDataBuffer.strExt) &&
                 result.retrievingDevice.Equals(result.retrieveConDiallingNumber))
            {
                CDebugLog.writeInfo("RetrievedEvent of non-own extension (" + result.retrievingDevice + ") received.");
                drHoldO["dcIsHeld"] = Boolean.FalseString;
                drHoldO.AcceptChanges();

                if (htActiveCalls.Contains(result.retrieveConCallID))
                {
                    // bFlag true re-enables the buttons, and the voice-mail test limits them to
                    // DTMF for a voice-mail call.
                    UpdateTalkingWindow(result.retrieveConCallID, drHoldO["dcCallState"].ToString(), true, CA.CallControl.CClsCallControl.GetCallControlInstance().IsFromVM(sVMNumber));

                    if (myConsole != null)
                    {
                        myConsole.UpdateCallRow(drHoldO);
                    }
                }
            }
            else
            {
                CDataBuffer.strCallState = result.callStatus.ToString();
                // Triangular issue for ShoreTel , the below is update all hold call to NormalHold
                //CMs would associate the ConsultHold call to the last hold action which CA has correlated.
                if (CDataBuffer.Port_Type == CDataStrucMain.PortType.ShortTel_UCP || CDataBuffer.Port_Type == CDataStrucMain.PortType.ShortTel_USB)
                {
                    // Needs the retrieved call's own row; without it, no other held call is
                    // changed.
                    if (drHoldO != null)
                    {
                        // The unboxing cast requires dcUTHoldType to hold a UTHoldType value.
                        CEnum.UTHoldType emUTHoldType = (CEnum.UTHoldType)drHoldO["dcUTHoldType"];
                        switch (emUTHoldType)
                        {
                            case CEnum.UTHoldType.NormalHoldByCA:
                                // Only NormalHoldByCA is propagated: every other row in Hold state
                                // gets the same UT hold type and dcExtraInfo Normal. Example:
                                // retrieved call A is NormalHoldByCA and call B is in Hold as a
                                // consultation, so B becomes NormalHoldByCA with extra info
                                // Normal.
                                foreach (DataRow drActiveElse in CClsCallControl.dtblActiveCall.Rows)
                                {
                                    if (drActiveElse["dcCallState"].ToString() == "Hold" && (String)drActiveElse["id"] != result.retrieveConCallID)
                                    {
                                        SetUTHoldType((String)drActiveElse["id"], emUTHoldType);
                                        drActiveElse["dcExtraInfo"] = CEnum.HoldType.Normal.ToString();
                                        drActiveElse.AcceptChanges();
                                    }
                                }
                                break;
                        }
                    }
                }
                CA.CallControl.CClsCallControl.GetCallControlInstance().UnHoldCallEvent(result);

                // Uses the three-argument overload, with the call ID converted to text.
                UpdateCallControlInfo(result.retrieveConCallID.ToString(), false, true);

                // Matches the value that OnCallStatusHeld_Event stored for a normal hold.
                if (result.retrieveConCallID == CDataBuffer.strLastCHold)
                {
                    CDataBuffer.strLastCHold = String.Empty;
                }

                CDebugLog.writeInfo("[End] CallStatusRetrieved_Event called.");
            }

        }

        /// <summary>
        /// Pre-queue step for a service-initiated event. It restarts the sequence check if a
        /// conference is running, clears the unexpected-end flag, records a ServiceInitiated
        /// sequence entry and queues the event.
        /// </summary>
        public void CallStatusServiceInitiated_Event(CDataStrucCallStatusEvent.ServiceInitiatedEvent result)
        {
            CDebugLog.writeInfo("[CMain][CallStatusServiceInitiated_Event]");
            // Added for success/fail check problem
            // the sequence of success and failed event is not granteed by server
            // cant find exactly the success event for consult transfer,
            // so can only clean the flag for conference confirmation
            // but if still there is another sequence behind, will conf timeout
            if (CDataBuffer.m_ConferenceData.IsConfCallStart)
            {
                ResetConfSequenceCheck();
            }

            // Clears the flag that ProcessConfCallOnFailedEvent sets.
            if (CDataBuffer.m_ConferenceData.IsConfCallEndUnexpected)
                CDataBuffer.m_ConferenceData.IsConfCallEndUnexpected = false;

            // The entry is added whether or not a conference has started. The pre-queue steps for
            // Delivered or Originated remove it when they carry the same call ID.
            CDataBuffer.m_ConferenceData.ConferenceCallData.AddSequenceInfo(ClientEngine.DataStructure.CDataStrucCallStatusEvent.CallStatusEvent.ServiceInitiated, result.initiatedConnectCallID);

            CallEvent callevent = new CallEvent(CallEvent.CSTAType.CallStatusEvent, ClientEngine.DataStructure.CDataStrucCallStatusEvent.CallStatusEvent.ServiceInitiated, result);
            m_CallEventQueue.Push(callevent);
        }
        #endregion

        #endregion

    }


}
