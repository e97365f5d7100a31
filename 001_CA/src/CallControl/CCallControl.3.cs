/*
 * Handles the call-control window's user actions. A toolbar dispatcher turns button clicks into
 * hold, retrieve, transfer, park, record and other requests against the CClsCallControl singleton
 * and CClientEngineClientIF, and shared static routines answer or dial. Most actions read shared
 * state in CDataBuffer (own extension, port and PBX type, call mode) and the active and incoming
 * call tables. Several store a call ID back into CDataBuffer (strAnswerCallID, strRetrieveCallID,
 * strPrevCallID) so a later event can finish a two-step operation. Answering goes through
 * HoldTalkingCallBeforeAnswer first, and closing the window tears down conference monitoring and
 * publishes an empty toolbar.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CA.DataAccess;
using CA.Main;

using ClientEngine.Controller;
using Components.CDialog;

using System.Runtime.InteropServices;
using ClientEngine.DataStructure;

namespace CA.CallControl
{
    public partial class CCallControl : CBaseCallControl
    {
        /// <summary>
        /// Shared by every CCallControl instance; CallFunction_Click opens a new memo only while
        /// this is null, so at most one memo form is started from these windows at a time.
        /// </summary>
        public static CA.TextMemo.CTextMemo frmTextMemo;
        /// <summary>
        /// Receives the request ID from HoldCall's out parameter; being static, each hold request
        /// overwrites the value left by the previous one.
        /// </summary>
        public static int iGenericReqID;

        /// <summary>
        /// Toggles VM recording by reading the current state from tsRecordVM's text. Starting needs
        /// bStopOnly false and the "record" caption; stopping needs bStopOnly true and the "stop"
        /// caption. Any other combination, such as bStopOnly false while already recording, changes
        /// nothing.
        /// </summary>
        public void StartOrStopVMRecording(bool bStopOnly)
        {
            //If the "Auto VM" option is checked, only the function "stop VM recording" is controllable.
            if (tsRecordVM.Text == CConstant.GetInstance.TS_RECORDVM && !bStopOnly)
            {
                // Start branch: both recording buttons switch to the stop caption and icon, the VM
                // group is fetched, and the two-way recording flag is set.
                LoggerIF.CDebugLog.writeInfo("[CCallControl] Record to VM");

                tsRecordVM.Text = CConstant.GetInstance.TS_STOPRECORDVM;
                // The icon variant follows the theme: white icons for the Black theme, black icons
                // otherwise. The same choice is made for every icon swap in this method.
                tsRecordVM.Image = (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.Black) ? Properties.Resources.CC_StopRecording_white : Properties.Resources.CC_StopRecording_Black;
                // tsRecordVM and tsb_recordVM are two controls for the same action, so both must
                // be kept in step; the state test above only reads tsRecordVM.
                tsb_recordVM.Text = CConstant.GetInstance.TS_STOPRECORDVM;
                tsb_recordVM.Image = (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.Black) ? Properties.Resources.CC_StopRecording_white : Properties.Resources.CC_StopRecording_Black;

                // The VM group is read fresh at each start rather than cached, so a changed group
                // setting applies to the next recording.
                VMGroupNumber = CClsCallControl.GetCallControlInstance().GetVMGroup();
                CDataBuffer.b2WayRec = true;

                // Passes the updated toolbar items to the call-status event so listeners can
                // mirror the new caption and icon.
                InvokeCallStatusChangedEvent(tsOpCallControl.Items);
            }
            else if (tsRecordVM.Text == CConstant.GetInstance.TS_STOPRECORDVM & bStopOnly)
            {
                // Stop branch: restores the record caption and icon on both controls and clears
                // the two-way recording flag before raising the same status event.
                LoggerIF.CDebugLog.writeInfo("[CCallControl] Stop recording");

                tsRecordVM.Text = CConstant.GetInstance.TS_RECORDVM;
                tsRecordVM.Image = (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.Black) ? Properties.Resources.CC_StartRecording_white : Properties.Resources.CC_StartRecording_Black;
                tsb_recordVM.Text = CConstant.GetInstance.TS_RECORDVM;
                tsb_recordVM.Image = (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.Black) ? Properties.Resources.CC_StartRecording_white : Properties.Resources.CC_StartRecording_Black;
                CDataBuffer.b2WayRec = false;

                InvokeCallStatusChangedEvent(tsOpCallControl.Items);
            }
        }



        /// <summary>
        /// This is used for 'called' party to bring along the CallControl window on top of the other windows. It is different
        /// from the TopMost property.
        /// </summary>
        public void ShowActiveTopmost()
        {
            // Does nothing while the pop-up option is off, so incoming calls then leave the window
            // where it is.
            if (CDataBuffer.CallCtrlPopUpEnable == true)
            {
                // Setting TopMost, showing and activating brings the window in front of other
                // applications. TopMost is cleared again at the end so the window does not stay
                // pinned above everything.
                this.TopMost = true;
                this.Show();
                this.Activate();

                if (this.CanFocus)
                    this.Focus();

                this.TopMost = false;
            }
        }

        /// <summary>
        /// Shared routine to answer the incoming call or to dial the given number.
        /// </summary>
        public static void AnswerOrDialCall(string strDialNum, bool bMakeCall)
        {
            // Any exception is logged and swallowed; the finally block resets the Outlook target
            // call on every exit, including the early returns.
            try
            {
                string strCallID = string.Empty;
                int iRet = 0;

                // With no incoming rows the call ID stays empty, so the method can only dial, and
                // only when bMakeCall is true.
                if (CClsCallControl.dtblIncomingCall.Rows.Count > 0)
                {
                    LoggerIF.CDebugLog.writeInfo(String.Format("[Answer/Dial] (Contact Window Outlook) CallToBeAnswered = {0}", CA.Main.CDataBuffer.OutlookCallToBeAnswered));

                    // With no Outlook target, the first incoming row is answered: column 0 of row
                    // 0 is taken as its call ID.
                    if (String.IsNullOrEmpty(CA.Main.CDataBuffer.OutlookCallToBeAnswered))
                    {
                        strCallID = CClsCallControl.dtblIncomingCall.Rows[0][0].ToString();
                    }
                    else
                    {
                        // Outlook names a specific extension to answer. Single quotes are doubled
                        // because the value is embedded in a DataTable filter string, where a lone
                        // quote would end the literal.
                        DataRow[] incomingCallDataRow = CClsCallControl.dtblIncomingCall.Select(
                            String.Format("{0} = '{1}'", "dcCallExtension", CA.Main.CDataBuffer.OutlookCallToBeAnswered.Replace("'", "''")));

                        // Only the first matching row is used; a DBNull id leaves strCallID empty.
                        if ((incomingCallDataRow.Length != 0) && (DBNull.Value != incomingCallDataRow[0]["id"]))
                        {
                            strCallID = incomingCallDataRow[0]["id"].ToString();

                            LoggerIF.CDebugLog.writeInfo(String.Format(
                                    "[Answer/Dial] incomingCallDataRow.GetUpperBound(0) = {0}, CallID = {1}",
                                    incomingCallDataRow.GetUpperBound(0),
                                    strCallID
                                    ));
                        }

                        incomingCallDataRow = null;

                        // An Outlook request that matches no incoming call ends here without
                        // dialling, even if bMakeCall is true.
                        if (String.IsNullOrEmpty(strCallID))
                        {
                            //just return because Outlook PhoneCall Answer only work with an incoming call.
                            return;
                        }
                    }

                    // When a talking call is put on hold first, the answer is deferred to the
                    // hold-completion handler, so nothing more is done here.
                    if (HoldTalkingCallBeforeAnswer(strCallID))
                    {
                        return;
                    }
                }

                // An empty call ID means dialling and a non-empty one means answering. For
                // example, dialling "1234" with no incoming call calls
                // MakeCallWithFollowMe("1234").
                if (strCallID.Equals(string.Empty))
                {
                    //make call
                    if (bMakeCall)
                    {
                        CClsCallControl.GetCallControlInstance().CClsCallControl_MakeCallWithFollowMe(strDialNum);
                    }
                }
                else
                {
                    // answer call
                    LoggerIF.CDebugLog.writeInfo("[Answer/Dial] AnswerCall with CallID=" + strCallID);

                    // The call is answered on the agent's own extension CDataBuffer.strExt, not on
                    // the number passed in.
                    iRet = CClsCallControl.GetCallControlInstance().AnswerCall(CDataBuffer.strExt, strCallID);
                }
            }
            catch (Exception xe)
            {
                // Only the message is logged, so the stack trace is not recorded.
                LoggerIF.CErrorLog.writeError("[CCallControl - AnswerOrDialCall]" + xe.Message);
            }
            finally
            {
                //UpdateHistory: #CABugFix20101005 - Reset CDataBuffer.OutlookPhoneCallToBeAnswered to ensure 
                //               that it will answer the next proper call. 
                //NOTE: iret = 0 doesn't mean that the call has been answered. Some time the call could have gone, but 
                //      iret informs that the answered is successful. Hence resetting the CDataBuffer.OutlookPhoneCallToBeAnswered is appropriate.
                CDataBuffer.OutlookCallToBeAnswered = string.Empty;
            }
        }

        /// <summary>
        /// Puts the talking call on hold before strCallID is answered: the answer then follows the
        /// hold (CMain's ServiceInitiated event). True when the answer was deferred so.
        /// </summary>
        public static bool HoldTalkingCallBeforeAnswer(string strCallID)
        {
            // The Avaya_CIDOnly and Avaya_JTAPI port types never defer: for them this returns
            // false and the caller answers at once.
            if ((CDataBuffer.Port_Type != CDataStrucMain.PortType.Avaya_CIDOnly) &&
                (CDataBuffer.Port_Type != CDataStrucMain.PortType.Avaya_JTAPI))
            {
                //to ask true/false, and also improve the answer call processiong time
                string call = CClsCallControl.FindSpecificCallType("Talking");
                // Deferral needs a talking call and no held call. When a call is already held,
                // false is returned and the new call is answered directly.
                string holdcall = CClsCallControl.FindSpecificCallType("Hold");

                if (!String.IsNullOrEmpty(call) && String.IsNullOrEmpty(holdcall))
                {
                    LoggerIF.CDebugLog.writeInfo("[Answer/Dial] Hold Talk CallID=" + call + " before AnswerCall=" + strCallID);
                    CClientEngineClientIF.HoldCall(CDataBuffer.strExt, call, out iGenericReqID);
                    // The deferred call ID is kept so the answer can be issued once the
                    // hold completes; true tells the caller not to call AnswerCall now.
                    CDataBuffer.strAnswerCallID = strCallID;
                    return true;

                }

            }
            // False covers every case where no hold request was sent.
            return false;
        }

        /// <summary>
        /// Static pass-through to the singleton, for callers that hold no CCallControl instance.
        /// </summary>
        public static int AnswerCall(string strCalledNum, string strCallID)
        {
            return CClsCallControl.GetCallControlInstance().AnswerCall(strCalledNum, strCallID);
        }

        /// <summary>
        /// Uses this window's own CallID as the call being transferred; strDialNum is the transfer
        /// target.
        /// </summary>
        public void PrepareTransferCall(string strDialNum)
        {
            CClsCallControl.GetCallControlInstance().PrepareTransferCall(this.CallID, strDialNum);
        }

        /// <summary>
        /// Starts two-way recording for this window's call when the VM_Auto option is on. The
        /// DBNull check must come before the bool cast, which would throw on a null cell.
        /// </summary>
        public void AutoRecordVM()
        {
            //If the "Auto VM" option is checked, only the function "stop VM recording" is controllable.
            try
            {
                //Don't start 2 way recording if there is a pending Hold event.
                if (CDataBuffer.dtblOption.Rows[0]["VM_Auto"] != DBNull.Value && (bool)CDataBuffer.dtblOption.Rows[0]["VM_Auto"] && !CClsCallControl.isExistHoldPending())
                {
                    // Uses this window's CallID and its VM group number, unlike
                    // StartOrStopVMRecording, which only changes the UI state.
                    CClientEngineClientIF.TwoWayRec(CDataBuffer.strExt, this.CallID, GetVMGroupNumber);
                }
            }
            catch (Exception e)
            {
                // A failure here, such as an empty option table making Rows[0] throw, is only
                // logged, and the call continues unrecorded.
                LoggerIF.CErrorLog.writeError("[CCallControl - AutoRecordVM]" + e.Message);
            }
        }

        /// <summary>
        /// Returns the first row matching the filter after sorting by dataColumnName, or null when
        /// none match. For example, a filter matching rows with values 7 and 3 in that column,
        /// sorted ascending by default, returns the row with 3.
        /// </summary>
        public static DataRow FindCurrentRecord(string expression, DataTable table, string dataColumnName)
        {
            DataRow[] foundRows;

            // Use the Select method to find all rows matching the filter.  Use the dataColumnName column to sort the results.
            foundRows = table.Select(expression, dataColumnName);

            // An empty result yields null rather than an exception, so callers must null-check.
            if (foundRows.Length <= 0)
                return null;
            else
                return foundRows[0];
        }

        /// <summary>
        /// Dispatches every call-control button click by the clicked item's Name. Each case accepts
        /// two names, one ts-prefixed and one tsb_-prefixed, for the two controls that offer the
        /// same action.
        /// </summary>
        internal void CallFunction_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strCallID = CallID;
                // A device ID of 0 means no associated device; only the DTMF case changes it.
                int iDeviceID = 0;
                String CallerCallState = "";
                // change FindRow() to Find(), improve performance
                DataRow currCallDataRow = CClsCallControl.dtblActiveCall.Rows.Find(strCallID);
                if (currCallDataRow != null)
                {
                    strExtNum = currCallDataRow["dcCallExtension"].ToString();
                    CallerCallState = currCallDataRow["dcCallState"].ToString();

                }
                // A sender that is not a ToolStripButton throws here; the outer catch logs it, and
                // no action is taken.
                ToolStripButton clickedButton = (ToolStripButton)sender;

                switch (clickedButton.Name)
                {
                    #region Write Memo
                    case "tsWriteMemo":
                    case "tsb_writeMemo":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Write memo");
                        // Skipped while a memo form from any window is still open, because
                        // frmTextMemo is static.
                        if (frmTextMemo == null)
                            CallWriteMemo(strExtNum, strCallID, false);
                        break;
                    #endregion

                    #region Set Call Back
                    case "tsSetCallBack":
                    case "tsb_SetCallBack":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Set call back");
                        CClsCallControl.SetCallBack(strCallID);
                        break;
                    #endregion

                    #region Call By Override
                    case "tsCallByOverride":
                    case "tsb_callbyOverride":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Call by override");
                        CClsCallControl.CallByOverriden(strCallID);
                        break;
                    #endregion

                    #region Wait and send call waiting tone
                    case "tsWaitSendCallWaiting":
                    case "tsb_callwaiting":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Wait and send call waiting tone");
                        CClsCallControl.CallWaitingTone(strCallID);
                        break;
                    #endregion

                    #region Hold Call
                    case "tsHoldCall":
                    case "tsb_holdCall":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Put the call on hold");
                        // HoldCall is sent directly only when CheckPreCondition returns false. The
                        // transfer, park and record cases use the same guard.
                        if (!this.CheckPreCondition(true, true, SetPreCondition(CEnum.RQ_CALL.HoldCall, strCallID, String.Empty, 0, String.Empty)))
                        {
                            CClientEngineClientIF.HoldCall(CDataBuffer.strExt, strCallID, out iGenericReqID);
                        }
                        break;
                    #endregion

                    #region Conference
                    case "tsMakeConference":
                    case "tsb_makeConference":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Make conference");

                        // flip back to INTIAL_CONFERENCE, if the consultation call still unanswered
                        if (CDataBuffer.iCallMode != CEnum.CallMode.CALLMODE_PRECONFERENCE &&
                            CDataBuffer.iCallMode != CEnum.CallMode.CALLMODE_CONFERENCE)
                            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_INTIALCONFERENCE;

                        // The conference task runs after the call mode is set, so it sees
                        // INTIALCONFERENCE unless a conference was already in progress.
                        CClsCallControl.GetCallControlInstance().CallControlConferenceTask(strCallID);
                        break;
                    #endregion

                    #region Retrieve
                    case "tsRetrieveCall":
                    case "tsb_retrieveCall":
                        {
                            LoggerIF.CDebugLog.writeInfo("[CCallControl] Retrieve the call");

                            // Retrieve depends on whether this call is a consultation hold, and
                            // then on the port type and call mode. The goal is to leave no other
                            // active call competing with the one being retrieved.
                            if (CClsCallControl.IsConsultationHold(strCallID))
                            {
                                if (CDataBuffer.Port_Type == CDataStrucMain.PortType.Avaya ||
                                    CDataBuffer.Port_Type == CDataStrucMain.PortType.VIRTUAL ||
                                    CDataBuffer.Port_Type == CDataStrucMain.PortType.COMTAPI ||
                                    CDataBuffer.Port_Type == CDataStrucMain.PortType.Yealink ||
                                    CDataBuffer.Port_Type == CDataStrucMain.PortType.ma_Avaya)
                                {
                                    // In transfer mode or with no mode, these port types retrieve
                                    // with the phone's Retrieve button rather than a RetrieveCall
                                    // request.
                                    if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_TRANSFER || CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_NONE)
                                        CClientEngineClientIF.ButtonPress(CDataBuffer.strExt, (int)CDataStrucMain.Buttons.Button_Retrieve);
                                    else if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_INTIALCONFERENCE ||
                                        CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_PRECONFERENCE ||
                                        CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_CONFERENCE)
                                    {
                                        // An empty conference list means nobody was added to a
                                        // conference yet, so this falls back to a plain button
                                        // retrieve.
                                        if (CClsCallControl.GetCallControlInstance().listConferenceList.Count == 0)
                                        {
                                            CClientEngineClientIF.ButtonPress(CDataBuffer.strExt, (int)CDataStrucMain.Buttons.Button_Retrieve);
                                        }
                                        else if ((CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("OffHook")).Equals("") &&
                                                 (CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("Talking")).Equals("") &&
                                                 (CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("Busy")).Equals("") &&
                                                 (CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("NotValid")).Equals("") &&
                                                 (CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("DND")).Equals(""))
                                        {
                                            //no hold call available
                                            if (CDataBuffer.strCallState == "Idle")
                                            {
                                                ClientEngine.Controller.CClientEngineClientIF.RetrieveCall(CDataBuffer.strExt, strCallID);
                                            }
                                            else
                                            {
                                                ClientEngine.Controller.CClientEngineClientIF.ButtonPress(CDataBuffer.strExt, (int)ClientEngine.DataStructure.CDataStrucMain.Buttons.Button_SoftButton0);
                                            }
                                        }
                                        else
                                        {
                                            // Drops the competing call and remembers the held call
                                            // in strPrevCallID, so a later event can retrieve it
                                            // once the line is free.
                                            CClsCallControl.GetCallControlInstance().HangUp(CDataBuffer.HangUpCallerID);
                                            CDataBuffer.strPrevCallID = strCallID;
                                        }
                                    }
                                }
                                else if (CDataBuffer.Port_Type == CDataStrucMain.PortType.Avaya_CIDOnly ||
                                    CDataBuffer.Port_Type == CDataStrucMain.PortType.Avaya_JTAPI)
                                {
                                    // If there is any not in hold call, drop 
                                    if (String.IsNullOrEmpty(CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("Ringing")) &&
                                        String.IsNullOrEmpty(CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("Talking")) &&
                                        String.IsNullOrEmpty(CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("Busy")) &&
                                        String.IsNullOrEmpty(CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("COBusy")) &&
                                        String.IsNullOrEmpty(CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("NotValid")) &&
                                        String.IsNullOrEmpty(CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("DND")))
                                    {
                                        ClientEngine.Controller.CClientEngineClientIF.RetrieveCall(CDataBuffer.strExt, strCallID);
                                    }
                                    else
                                    {
                                        CClsCallControl.GetCallControlInstance().HangUp(CDataBuffer.HangUpCallerID);
                                        CDataBuffer.strPrevCallID = strCallID;
                                    }
                                }
                                else
                                {
                                    // Other port types scan the active calls for the first one not
                                    // on hold. strOtherState keeps the last state read, so it is
                                    // "Hold" when every row is held.
                                    string strOtherCallID = String.Empty;
                                    string strOtherState = "Idle";
                                    foreach (DataRow dtrw in CClsCallControl.dtblActiveCall.Rows)
                                    {
                                        strOtherState = dtrw["dcCallState"].ToString();
                                        if (!strOtherState.Equals("Hold"))
                                        {
                                            strOtherCallID = dtrw["id"].ToString();
                                            break;
                                        }
                                    }
                                    //Fix: unable to retrieve a call when there is a wrap-up after dropping the 1st call. 
                                    //Fix: unable to transfer the managed-call back to the agent if conference cannot be setup.
                                    if (!string.IsNullOrEmpty(strOtherCallID) && CDataBuffer.Port_Type != CDataStrucMain.PortType.ComSerial)
                                        CClientEngineClientIF.ClearConnection(CDataBuffer.strExt, 0, strOtherCallID);

                                    //Make sure Serial also can finish the conference task
                                    else if (!string.IsNullOrEmpty(strOtherCallID) && CDataBuffer.Port_Type == CDataStrucMain.PortType.ComSerial)
                                    {
                                        // On ComSerial an off-hook other call does not block
                                        // retrieval; any other state of that call is cleared
                                        // first.
                                        if (strOtherState == "OffHook")
                                            ClientEngine.Controller.CClientEngineClientIF.RetrieveCall(CDataBuffer.strExt, strCallID);
                                        else
                                            CClientEngineClientIF.ClearConnection(CDataBuffer.strExt, 0, strOtherCallID);
                                    }
                                    else
                                        ClientEngine.Controller.CClientEngineClientIF.RetrieveCall(CDataBuffer.strExt, strCallID);
                                }
                            }
                            else if (CDataBuffer.Port_Type == CDataStrucMain.PortType.Avaya_CIDOnly ||
                                     CDataBuffer.Port_Type == CDataStrucMain.PortType.Avaya_JTAPI)
                            {
                                // For these port types a non-consultation hold is simply
                                // retrieved, with no check for a talking call.
                                ClientEngine.Controller.CClientEngineClientIF.RetrieveCall(CDataBuffer.strExt, strCallID);
                            }
                            else
                            {
                                //#CABugFix - 20091106_1 - Unable to hold a call
                                string talkingCallId = CClsCallControl.FindSpecificCallType("Talking");
                                // Any talking call is put on hold first. strRetrieveCallID keeps
                                // the target so the retrieve can be issued when the hold
                                // completes.
                                if (!String.IsNullOrEmpty(talkingCallId))
                                {
                                    CClientEngineClientIF.HoldCall(CDataBuffer.strExt, talkingCallId);
                                    if (!String.IsNullOrEmpty(strCallID))
                                    {
                                        CDataBuffer.strRetrieveCallID = strCallID;
                                    }
                                }
                                //#CABugFix - 20091106_1
                                //case 1: call C on hold, retrieve with A. It will hangup call C
                                else
                                {
                                    // With nothing talking, an off-hook call is cleared first
                                    // (except on ComSerial) and the target is kept in
                                    // strPrevCallID. Otherwise the target is retrieved at once.
                                    if (CDataBuffer.Port_Type != CDataStrucMain.PortType.ComSerial &&
                                        !(CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("OffHook")).Equals(""))
                                    {
                                        CClientEngineClientIF.ClearConnection(CDataBuffer.strExt, 0, CDataBuffer.HangUpCallerID);
                                        CDataBuffer.strPrevCallID = strCallID;
                                    }
                                    else
                                        ClientEngine.Controller.CClientEngineClientIF.RetrieveCall(CDataBuffer.strExt, strCallID);
                                }
                            }
                        }
                        break;
                    #endregion

                    #region Leave Message Waiting
                    case "tsLeaveMessageWaiting":
                    case "tsb_leaveMessageWaiting":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Leave message waiting");
                        // The call ID is stored only when the request reports success, so a
                        // failure leaves the previous value in place.
                        if (CClientEngineClientIF.LeaveMessageWaiting(CDataBuffer.strExt, strCallID))
                        {
                            CDataBuffer.strMessagewaiting = strCallID;
                        }
                        break;
                    #endregion

                    #region Send DTMF
                    case "tsSendDTMF":
                    case "tsb_SendDTMF":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Send DTMF");
                        if (currCallDataRow != null)
                        {
                            // A call with an associated device sends DTMF by device ID with an
                            // empty extension. int.Parse throws on a non-numeric value, and the
                            // outer catch logs it.
                            if (currCallDataRow["dcAssociatedDevice"].ToString() != "0" && currCallDataRow["dcAssociatedDevice"].ToString() != "")
                            {
                                strExtNum = "";
                                iDeviceID = int.Parse(currCallDataRow["dcAssociatedDevice"].ToString());
                            }

                        }
                        // SendDTMF gets either the extension with device 0, or an empty extension
                        // with the parsed device ID.
                        CClsCallControl.GetCallControlInstance().SendDTMF(strCallID, strExtNum, iDeviceID, parentForm);
                        break;
                    #endregion

                    #region Transfer Call
                    case "tsTransferCall":
                    case "tsb_transferCall":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Transfer the call");
                        // change to Transfer Selection State(ready to be connected in the next step on Phone book selection)
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_TRANSFER;

                        // Use available easily Transfer Button mode if no other setting specified.
                        // Use Classic Transfer Button if specified by user.
                        if (CDataBuffer.transferButton != GlobalData.CData.TransferButton.Classic_Button && CDataBuffer.transferButton != GlobalData.CData.TransferButton.Dialog_Button)
                            CDataBuffer.transferButton = GlobalData.CData.TransferButton.EasilyButton;

                        // Call TransferCall if Transfer already on hold
                        if (CClsCallControl.isExistHoldPending())
                        {
                            CClsCallControl.GetCallControlInstance().TransferCall();
                        }
                        else
                        {
                            // Call Prepare PrepareTransferCall for Transfer 
                            if (!this.CheckPreCondition(true, true, SetPreCondition(CEnum.RQ_CALL.PrepareTransfer, strCallID, String.Empty, 0, String.Empty)))
                            {
                                // An empty target number prepares the transfer; the number is
                                // chosen afterwards.
                                CClsCallControl.GetCallControlInstance().PrepareTransferCall(strCallID, String.Empty);
                            }
                        }
                        break;
                    #endregion

                    #region Park Call Auto
                    case "tsParkCallAuto":
                    case "tsb_autoParkCall":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Park the call (Auto)");
                        int iParkDevice = 0;
                        // The park device number depends only on the PBX type: OAISvr, NEServer,
                        // Aastra800S and AvayaExplicitPark share one value, and every other type
                        // uses the second.
                        switch (CDataBuffer.PBX_Type)
                        {
                            case CDataStrucMain.PBXType.OAISvr:
                            case CDataStrucMain.PBXType.NEServer:
                            case CDataStrucMain.PBXType.Aastra800S:
                            case CDataStrucMain.PBXType.AvayaExplicitPark:
                                iParkDevice = 27394047;
                                break;
                            default:
                                iParkDevice = 27328767;
                                break;
                        }
                        // The chosen device number also goes into the precondition, so a deferred
                        // park targets the same device.
                        if (!this.CheckPreCondition(true, true, SetPreCondition(CEnum.RQ_CALL.ParkCall, strCallID, String.Empty, iParkDevice, String.Empty)))
                        {
                            // The park request is sent from the agent's extension.
                            CClientEngineClientIF.ParkCall(CDataBuffer.strExt, strCallID, iParkDevice);	//set Ext number for porting to API version
                        }
                        break;
                    #endregion

                    #region Park Call Manual
                    case "tsParkCallManual":
                    case "tsb_manualParkCall":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Park the call (Manual)");

                        // parentForm is passed so the manual-park dialog is owned by the call
                        // window's parent.
                        CClsCallControl.GetCallControlInstance().ParkCallManual(strCallID, parentForm);
                        break;
                    #endregion

                    #region Transfer to VM
                    case "tsTransferVM":
                    case "tsb_transferVM":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Transfer to VM");
                        CClsCallControl.GetCallControlInstance().VMTransfer(strCallID);
                        break;
                    #endregion

                    #region Record Call
                    case "tsRecordVM":
                    case "tsb_recordVM":
                        {
                            // Update Conference Data to screen before record the call. Recording start inside call back of CONFERENCE_DCM_downloading_done reqeust
                            bool bConfDCMDownLoading = false;
                            // Only a call that is being listened in goes through the conference
                            // precondition; a true result means recording starts later from that
                            // download's callback.
                            if (CClsCallControl.IsBeingListenedIn())
                            {
                                bConfDCMDownLoading = this.CheckPreCondition(false, true, SetPreCondition(CEnum.RQ_CALL.TwoWayRec, strCallID, this.GetVMGroupNumber, 0, String.Empty));
                            }
                            // In any case, neither conference DCM Downloading, Jump to basic record procedure.
                            if (!bConfDCMDownLoading && !CClientEngineClientIF.TwoWayRec(CDataBuffer.strExt, strCallID, this.GetVMGroupNumber))
                            {
                                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed,
                                    CMessageBox.buttontype.OKOnly,
                                    CConstant.GetInstance.CA_APPNAME,
                                    CMessageBox.iconType.Error);
                            }
                            break;
                        }
                    #endregion

                    #region Send Flash
                    case "tsSendFlash":
                    case "tsb_sendFlash":
                        // Flash is sent only on an external trunk; on any other trunk the click
                        // does nothing and nothing is logged.
                        if (strTrunkUsed == "External")
                        {
                            LoggerIF.CDebugLog.writeInfo("[CCallControl] Send Flash");
                            CClientEngineClientIF.SendFlash(CDataBuffer.strExt, strCallID);
                        }
                        break;
                    #endregion

                    #region Split Call
                    case "tsSplitCall":
                    case "tsb_splitCall":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Split the call");
                        CClsCallControl.GetCallControlInstance().SplitCall(strCallID);
                        break;
                    #endregion

                    #region Listen In
                    case "tsListenIn":
                    case "tsb_listenIn":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Listen in call");
                        CClsCallControl.GetCallControlInstance().ListenIn(strCallID);
                        break;
                    #endregion

                    #region Busy Override
                    case "tsOverride":
                    case "tsb_conferenceOverride":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Overriden the call");
                        CClsCallControl.GetCallControlInstance().BusyOverride(strCallID);
                        break;
                    #endregion

                    #region Take Over
                    case "tsTakeOver":
                    case "tsb_takeOver":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Take Over call");
                        // Take-over needs the extension read from the call's row, or the earlier
                        // value when the row was missing.
                        CClsCallControl.GetCallControlInstance().TakeOver(strCallID, strExtNum);
                        break;
                    #endregion

                    #region Start Chat
                    case "tsStartChat":
                    case "tsb_startChat":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Start Chat");
                        // Chat targets the call's extension, not the call ID.
                        CClsCallControl.GetCallControlInstance().startchat(strExtNum);
                        break;
                    #endregion

                    #region Hang Up
                    case "tsHangUp":
                    case "tsb_hangup":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Hang up");
                        // Unlike the other cases, no call ID is passed; the singleton decides
                        // which call to hang up or drop.
                        CClsCallControl.GetCallControlInstance().HangUpOrDropCall();
                        break;
                    #endregion

                    #region Open Door
                    case "tsOpenDoor":
                    case "tsb_openDoor":
                        LoggerIF.CDebugLog.writeInfo("[CCallControl] Open Door");
                        // The door-open request is sent for this call from the agent's extension.
                        CClientEngineClientIF.DoorOpen(CDataBuffer.strExt, strCallID);
                        break;
                    #endregion
                }
            }
            catch (Exception xe)
            {
                // Every failure in the dispatcher ends here, so a failed action only shows in the
                // error log.
                LoggerIF.CErrorLog.writeError("[CCallControl-CallFunction]" + xe.Message.ToString());
            }
        }

        #region Initialization/Closing

        /// <summary>
        /// When bCloseCallControl is set, this close is cancelled, but the cleanup below still runs
        /// and the flag is reset to false. The next close attempt therefore goes through.
        /// </summary>
        private void CCallControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disable closing when CallControl Window is ready to close
            //  (Revert it when form close event is successfully executed)
            if (CDataBuffer.bCloseCallControl)
            {
                e.Cancel = true;
            }

            // Conference-group monitoring is released only when this window joined a group
            // (nonzero ID) and the MPR4_1 feature is supported.
            if (m_ConfGroupID != 0 && m_IsSupportMPR4_1)
            {
                if (CDataBuffer.m_ConferenceData.ConferenceMonitorData.RemoveMonitor(
                    clsConferenceGroupMonitorData.MonitorFrom.CallControlWindow, this.CallID))
                {
                    // no other Call control window and contact window monitoring, unmonitor
                    CClientEngineClientIF.StopConfGroupMonitor(CDataBuffer.strExt);
                }
                // Cleared whether or not monitoring stopped, so a later conference starts from a
                // failed state.
                CDataBuffer.m_ConferenceData.IsConfCallSucceed = false;
            }
            // Revert the value of cancel(to enable closing) when form closing event is successfully executed
            CDataBuffer.bCloseCallControl = false;
            // tsic refers to the toolbar's own collection, so Clear empties this window's toolbar.
            // Listeners then receive the empty list and drop the buttons they mirrored.
            ToolStripItemCollection tsic = tsOpCallControl.Items;
            tsic.Clear();
            InvokeCallStatusChangedEvent(tsic);
            tsic = null;
        }

        private void CCallControl_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cleanup runs before the position is saved; the saved X and Y are read from the form
            // after GarbageCollect returns.
            GarbageCollect();

            // The position is saved under the Call window type, so the next call window can reopen
            // at the same place.
            CA.Main.CMain.SaveLastLocation(Location.X, Location.Y, CEnum.WindowType.Call);
        }

        #endregion
        
        /// <summary>
        /// The call information in the Call Control owned by the child thread was used in CClientEngineClientIF.CreateHandle(this) in order to create a handle for the child thread.
        /// The problem is when the call control is closed (form.close()), it no longer owns the handle and will dispose the object which downloads the call record form the server (the downloadclstObjSync within CClientEngineClientIF class). 
        /// It tries to create the handle when the downloadmanager is grabbing a call record from the server. The program crashed at this point.
        /// To solve this problem, the Call Control will recreate the handle if its handle has been destroyed before using.
        /// </summary>
        public void CheckHandle()
        {
            // A zero handle means no window handle exists; CreateHandle then builds a new one for
            // this form.
            if (base.Handle == (IntPtr)0)
            {
                CreateHandle();
            }
        }
    }
}
