/*
 * Keeps per-call windows and console rows in step with the call tables kept by CClsCallControl.
 * The first UpdateCallControlInfo overload reads a call's row from the active call table, works
 * out whether its window should show from the row, voice mail and conference state, then creates,
 * updates, places and shows the window in htActiveCalls or closes it once the row is gone. The
 * second overload does the same for ringing calls in htIncomingCalls from the incoming call table,
 * and in console mode feeds the console through rows built by convertDataRow. New windows cascade
 * from the last call window named by CDataBuffer.strLastCallID, or open at the last saved
 * position, which SaveLastLocation records and later writes into a settings row. The remaining
 * handlers pass console clicks, name lookups and tray events to the matching window or to the main
 * form.
 */
using MultipleWindowPrompt;
using System;
using System.Drawing;
using ClientEngine;
using Microsoft.Win32;
using CA.DataAccess;
using Components.CForm;
using CA.CallControl;
using System.Collections.Generic;
using LdapCommunicationsHelper;
using CA.DataBase;
using LoggerIF;
using CA.CRM;

namespace CA.Main
{
    public partial class CMain : CABaseForm
    {
        /// <summary>
        /// Create and update Call Control window / Conf Call Control window
        /// </summary>
        /// <param name="strCallID"></param>
        /// <param name="bGetConnected"></param>
        public void UpdateCallControlInfo(string strCallID, bool bGetConnected, 
            bool b2WayRec)
        {
            // Stays at (0,0) unless this call is the one waiting for its first placement further
            // down.
            System.Drawing.Point pLocation = new System.Drawing.Point();
            try
            {
                // Rows.Find looks up the table's primary key; a null result means the call has
                // left the active table, and the else branch then closes and removes its window.
                System.Data.DataRow prItem = CClsCallControl.dtblActiveCall.Rows.Find(strCallID);
                if (prItem != null)
                {
                    // DCG-3024
                    if (!prItem[1].ToString().Equals("OffHook"))
                    {

                        // DCG-1839
                        string strShowWindow = prItem["dcIsShow"].ToString();
                        // For a call that IsFromVM matches while bIsCalltoVM is set, a non-empty
                        // show flag is forced to "false" and written back to the row, so later
                        // updates of the same row stay hidden as well; an empty flag is left as it
                        // is and also keeps the window hidden.
                        if (CClsCallControl.GetCallControlInstance().IsFromVM(prItem["dcCallExtension"].ToString()) && CDataBuffer.bIsCalltoVM.Equals(true))
                        {
                            // must not show call control window
                            if (!string.IsNullOrEmpty(strShowWindow))
                            {
                                strShowWindow = "false";
                                prItem["dcIsShow"] = strShowWindow;
                            }
                        }

                        //4950 SIC
                        //DCG-15928 Call control display issue
                        if (!string.IsNullOrEmpty(prItem["dcConfGroupNo"].ToString()))
                        {
                            // A non-zero conference group is only looked at while the conference
                            // is STOPPED; in that case the local flag is worked out again here and
                            // can override the value read from the row, while the row itself is
                            // not changed.
                            if (!prItem["dcConfGroupNo"].ToString().Equals("0"))
                            {
                                if (CDataBuffer.m_ConferenceData.ConferenceStatus == CA.DataAccess.clsConferenceData.CONFSTATUS.STOPPED)
                                {                                     
                                    // DCG-15928 Call control display issue
                                    if (!CDataBuffer.m_ConferenceData.IsShowConfFailed &&
                                        (prItem[1].ToString().Equals("NotValid") || prItem[1].ToString().Equals("COBusy") || !CDataBuffer.m_ConferenceData.IsConfCallSucceed))// DCG-16312
                                    {
                                        // Hidden when no failure display is pending and either the
                                        // state in column 1 is NotValid or COBusy, or the
                                        // conference call did not succeed; in every other stopped
                                        // case the window is shown.
                                        strShowWindow = "False";
                                    }
                                    else
                                    {
                                        strShowWindow = "True";
                                    }
                                }
                            }
                            else
                            {                                                              
                                //2016-06-29 conf call cannot be merged
                                if (CDataBuffer.m_ConferenceData.IsConfCallEndUnexpected)
                                {
                                    // Group "0": the window is hidden only if the conference ended
                                    // unexpectedly, otherwise the row's flag stands.
                                    strShowWindow = "False";
                                }
                            }
                        }



                        // bool.Parse ignores case, so both "False" and "false" work, but any other
                        // non-empty text throws FormatException; the outer catch then skips the
                        // rest of this update, including UpdateRetrieveButton.
                        if (!string.IsNullOrEmpty(strShowWindow) && bool.Parse(strShowWindow))
                        {
                            // A window is created once per call ID and never while a transfer is
                            // in progress; setting strShow marks the new call for its one-time
                            // placement below.
                            if (!htActiveCalls.ContainsKey(strCallID) && !CDataBuffer.bTrasferOnGoing)//2018-10-19 DCG-22465 forbid insert pending recovery call when transfering
                            {
                                CCallControl myWin = new CCallControl(strCallID, this);
                                // The contact type is passed to the window class through a static
                                // field and then cleared, so it applies only to this one new
                                // window.
                                CCallControl.strCAContactType = GlobalData.CData.strContactType.ToString();
                                GlobalData.CData.strContactType = string.Empty;
                                // Outlook or inbound names found by the window are sent to the
                                // console row through outlookNameObtain.
                                myWin.outlookNameObtain += new System.EventHandler<Components.CCustomItems.EventArgs<string, string>>(outlookNameObtain);
                                htActiveCalls.Add(strCallID, myWin);
                                strShow = strCallID;

                                if (myConsole != null)
                                {
                                    // The console row is added from a fresh Find of the same key,
                                    // which returns the same row as prItem.
                                    myConsole.AddNewCallRow(CClsCallControl.dtblActiveCall.Rows.Find(strCallID));
                                }
                            }

                            // During a transfer a call that came up then has no entry in
                            // htActiveCalls, so the cast below would give null; this guard keeps
                            // the update from running at all in that case.
                            if (!CDataBuffer.bTrasferOnGoing)//2018-10-19 DCG-22465 forbid insert pending recovery call when transfering
                            {
                                ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlWin(prItem, true, b2WayRec);
                                if (myConsole != null)
                                {
                                    myConsole.UpdateCallRow(CClsCallControl.dtblActiveCall.Rows.Find(strCallID));
                                    UpdateConsoleCallerName(prItem);
                                    // The conference initiator on the console is refreshed only
                                    // while the call state is Conferenced.
                                    if (prItem["dcCallState"].Equals(CEnum.CallStatus.Conferenced.ToString()))
                                    {
                                        myConsole.UpdateConfInitiator(strCallID, GlobalData.CData.strInitiator);
                                    }
                                }
                            }

                            // The split call button is refreshed only for talking calls that are
                            // neither doorphone nor sensor calls.
                            if (prItem["dcCallState"].ToString().Equals(CEnum.CallStatus.Talking.ToString())
                                && !prItem["dcCallType"].ToString().Equals("Doorphone")
                                && !prItem["dcCallType"].ToString().Equals("Sensor"))
                            {
                                UpdateSplitCallButton();
                            }

                            // Only the call just created matches strShow; clearing strShow
                            // afterwards means each window is placed once and then keeps wherever
                            // it is moved.
                            if (strShow != null && strShow == strCallID)
                            {
                                // With bGetConnected true, GetWindowPosition skips the cascade and
                                // returns the last saved call window position.
                                pLocation = GetWindowPosition(bGetConnected);
                                // DCG-11640
                                if (myCA.m_FunctionKey != null)
                                {
                                    System.Drawing.Size sizeFrmWindowSize = (htActiveCalls[strCallID] as CCallControl).Size;
                                    // The function key adjustment gets a fixed height of 668
                                    // instead of the form's real height; the width is kept from
                                    // the form.
                                    sizeFrmWindowSize.Height = 668;
                                    myCA.m_FunctionKey.AdjustPositionForFunctionKey(ref pLocation, sizeFrmWindowSize);
                                }
                                (htActiveCalls[strCallID] as CCallControl).Location = pLocation;
                                strShow = null;
                                CDataBuffer.strLastCallID = strCallID;
                            }

                            // In console mode the call appears only as a console row, never as a
                            // call control window. While a transfer is going on no window is shown
                            // either: none was created for a call that came up during it.
                            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                                || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                            {
                                //must not show call control window in console mode 
                            }
                            else if (!CDataBuffer.bTrasferOnGoing)
                            {
                                //DCG-1839
                                if (CClsCallControl.GetCallControlInstance().IsFromVM(prItem["dcCallExtension"].ToString()) && CDataBuffer.bIsCalltoVM.Equals(true))
                                {
                                    (htActiveCalls[strCallID] as CCallControl).CheckHandle();
                                    (htActiveCalls[strCallID] as CCallControl).Close();
                                }
                                else
                                {
                                    //DCG-1849
                                    try
                                    {
                                        (htActiveCalls[strCallID] as CCallControl).ShowActiveTopmost();
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure to show is only logged; the location is still
                                        // saved below.
                                        CErrorLog.writeError("[CMain-UpdateCallControlInfo]" + ex.Message);
                                    }
                                    Console.WriteLine("CC show=" + DateTime.Now);

                                    // The saved point becomes ptCallLastPos, which
                                    // GetWindowPosition falls back to and which the settings row
                                    // receives on exit.
                                    SaveLastLocation((htActiveCalls[strCallID] as CCallControl).Location.X,
                                        (htActiveCalls[strCallID] as CCallControl).Location.Y, CEnum.WindowType.Call);
                                }
                            }

                            // strLastCallID always ends up naming this call, so the next new
                            // window cascades from it even when this call was not newly placed.
                            if (CDataBuffer.strLastCallID != strCallID)
                            {
                                CDataBuffer.strLastCallID = strCallID;
                            }
                        }

                        // A pending call-waiting ID is handled by whichever call's update comes
                        // next and is then cleared; its value is not compared with strCallID, and
                        // a RequestFail response is produced only when this row is NotValid.
                        if (!string.IsNullOrEmpty(CDataBuffer.strCWaitCallID))//1300-759APR
                        {
                            if (prItem["dcCallState"].ToString().Equals(CEnum.CallStatus.NotValid.ToString()))//Not valid (because active id is NULL)
                            {
                                ClientEngine.DataStructure.CDataStructCallControl.CallWaiting cw_res =
                                    new ClientEngine.DataStructure.CDataStructCallControl.CallWaiting();
                                cw_res.reqResult = ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.RequestFail;
                                Response_CallWaiting(cw_res);
                            }
                            CDataBuffer.strCWaitCallID = String.Empty;
                        }
                    }
                }
                else
                {
                    // DCG-22374 Conference UI failed to close after last party left the conference.
                    if (htActiveCalls.ContainsKey(strCallID))
                    {
                        (htActiveCalls[strCallID] as CCallControl).CheckHandle();
                        (htActiveCalls[strCallID] as CCallControl).Close();
                        (htActiveCalls[strCallID] as CCallControl).Dispose();
                        // The window is closed and disposed before its entry is removed; with a
                        // console open, its row and any console voice mail transfer window for the
                        // call are closed too.
                        htActiveCalls.Remove(strCallID);
                        if (myConsole != null)
                        {
                            myConsole.RemoveCallRow(strCallID);
                            CClsCallControl.GetCallControlInstance().CloseConsoleVMTransferWin(strCallID);
                        }
                    }
                }

                // Runs after every update that does not throw, whether the call was added, changed
                // or removed.
                UpdateRetrieveButton();
            }
            catch (Exception ex)
            {
                // Any exception in the method ends up here, so one bad row leaves the windows as
                // they were and never reaches the caller.
                CErrorLog.writeError("[CMain-UpdateCallControlInfo]" + ex.ToString());
            }
        }

        //added start [dcg-2017-0043] VSO#1477 :  Broadcast- Broadcast call display is different compared to normally answered call.
        private bool BroadcastCheck(string strCallID)
        {
            // Linear scan of the broadcast table comparing the BC_CALLID column as text; returns
            // false when the table is null or empty, and stops at the first match.
            bool flag = false;

            if (CClsCallControl.dtblBroadCast != null && CClsCallControl.dtblBroadCast.Rows.Count > 0)
            {
                for (int i = 0; i < CClsCallControl.dtblBroadCast.Rows.Count; i++)
                {
                    if (CClsCallControl.dtblBroadCast.Rows[i][CEnum.DTBL_CALLCOL.BC_CALLID].ToString() == strCallID)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            return flag;
        }
        //added end 

        public void UpdateCallControlInfo(string strConnectionCallID, string strEventCause)
        {
            // As in the other overload, this stays at (0,0) unless the new window is being placed.
            System.Drawing.Point pLocation = new System.Drawing.Point();

            #region Create and Update Incoming Call Window
            try
            {
                // The incoming window is created on the first event for this connection ID; later
                // events for the same ID reuse it.
                if (!htIncomingCalls.ContainsKey(strConnectionCallID))
                {
                    CCallControl_IncomingCall myWin = new CCallControl_IncomingCall(
                        strConnectionCallID, strEventCause, myCA.m_FunctionKey);
                    // The main form's handle is given to the incoming window as its parent handle.
                    myWin.parentHWnd = this.Handle;
                    myWin.ShowInTaskbar = true;

                    //4950 SIC
                    if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
                    {
                        bool bILink = false;
                        // TryParse leaves bILink false when the iLink value is not a boolean
                        // string, which turns the CRM notice off.
                        bool.TryParse(CWrapManager.Get("iLink").ToString(),out bILink);
                        // The third-party CRM is told about the call only when it is set up, iLink
                        // is on, a calling number is known, and the call is not a break-in,
                        // doorphone, sensor or conference group call.
                        if (thirdPartyCRM != null && bILink && !string.IsNullOrEmpty(myWin.strCallingNum)
                            && !strEventCause.Equals(ClientEngine.DataStructure.CDataStrucCallStatusEvent.EventCause.break_in.ToString())
                            && !myWin.strCallType.Equals(CEnum.CALLTYPE.Doorphone.ToString())
                            && !myWin.strCallType.Equals(CEnum.CALLTYPE.Sensor.ToString())
                            && myWin.m_ConfGroupID == 0)
                        {
                            // Handle call event
                            thirdPartyCRM.NotifyIncomingCall(myWin.strCallingNum, myWin.strCallerName);
                        }
                    }

                    // The window calls back SetDoorphoneButton with its call ID, which updates the
                    // doorphone button and records the ID.
                    myWin.Register_SetDoorButtonDelegate(SetDoorphoneButton);
                    htIncomingCalls.Add(strConnectionCallID, myWin);

                    // DCG-7439 TAM-1093 Remote Headset-HS03D : Fail to disable doorphone button and monitoring button
                    myWin.outlookNameObtain += new System.EventHandler<Components.CCustomItems.EventArgs<string, string>>(outlookNameObtain);
                    myWin.EnableDoorPhone();
                    // Marks this connection for its one-time placement in the non-console branch.
                    strShow = strConnectionCallID;
                }

                // A missing row closes the window; because a missing entry is created at the top,
                // this can close a window made during this same call.
                System.Data.DataRow prItem = CClsCallControl.dtblIncomingCall.Rows.Find(strConnectionCallID);
                if (prItem != null)
                {
                    if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                    {
                        // In console mode a main window hidden in the tray comes back only when
                        // call popups are on both in iCallPopup and in CallCtrlPopUpEnable.
                        if (newNotifyIcon.Visible && GlobalData.CData.iCallPopup != 0
                            && CDataBuffer.CallCtrlPopUpEnable)
                        {
                            this.Visible = true;
                            newNotifyIcon.Visible = false;
                        }
                        // The tray icon redraw timer is stopped once the icon has been hidden.
                        if (timerRedrawNotIcon != null && timerRedrawNotIcon.Enabled
                            && !newNotifyIcon.Visible)
                        {
                            CDebugLog.writeInfo("[CMain] UpdateCallControlInfo : newNotifyIcon = " + newNotifyIcon.Visible.ToString());
                            CDebugLog.writeInfo("[CMain] UpdateCallControlInfo : timerRedrawNotIcon.Stop");
                            this.timerRedrawNotIcon.Stop();
                        }
                        if (CDataBuffer.CallCtrlPopUpEnable)
                        {
                            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                            {
                                // A minimized main window is restored only when iCallPopup is
                                // non-zero.
                                if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized && GlobalData.CData.iCallPopup != 0)
                                    RestoreWindowState();
                            }
                            else if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                            {
                                RestoreWindowState(); //1300-827
                            }
                        }

                        if (myConsole != null)
                        {
                            // A console row is added for group "0" and for non-zero groups other
                            // than the conference initiator's group; calls in the initiator's
                            // group and rows with an empty group get no row, and a non-numeric
                            // group makes Convert.ToInt32 throw into the catch.
                            if ((!string.IsNullOrEmpty(prItem["dcConfGroupNo"].ToString()) && prItem["dcConfGroupNo"].ToString().Equals("0")) ||
                                (!string.IsNullOrEmpty(prItem["dcConfGroupNo"].ToString())
                                && !prItem["dcConfGroupNo"].ToString().Equals("0")
                                && (CDataBuffer.m_ConferenceData.InitiatorGroupNo != Convert.ToInt32(prItem["dcConfGroupNo"].ToString()))
                            ))//7236 //7060
                            {
                                //7236 incoming during Conf in progress,  the conf caller won't display on Console until conf is Disconnected.
                                System.Data.DataRow prItemTemp = null;

                                //duplicate record issue
                                prItemTemp = convertDataRow(prItem);
                                // Each console call gets its own row from convertDataRow, built
                                // from the active table's NewRow and never added to that table;
                                // CancelEdit is called on each one after use.
                                myConsole.AddNewCallRow(prItemTemp, strEventCause);
                                prItemTemp.CancelEdit();
                                prItemTemp = convertDataRow(prItem);
                                myConsole.UpdateCallRow(prItemTemp, strEventCause);
                                prItemTemp.CancelEdit();
                                prItemTemp = convertDataRow(prItem);
                                UpdateConsoleCallerName(prItemTemp);
                                prItemTemp.CancelEdit();
                            }
                        }
                    }
                    else
                    {
                        // Outside console mode a popup needs both CallCtrlPopUpEnable and
                        // Call_PopUp equal to 1 in the first option row; that column must hold an
                        // int, or the cast throws.
                        if (CDataBuffer.CallCtrlPopUpEnable
                            && (int)CDataBuffer.dtblOption.Rows[0]["Call_PopUp"] == 1)
                        {
                            if (strShow != null && strShow == strConnectionCallID)
                            {
                                // Break-ins and a lone ringing call open at the last saved call
                                // position; with two or more ringing calls, the new one is placed
                                // by CGetNextLocation, starting from the last window's location
                                // and size.
                                if (strEventCause.Equals(ClientEngine.DataStructure.CDataStrucCallStatusEvent.EventCause.break_in.ToString()))
                                {
                                    pLocation = GetWindowPosition(true);
                                }
                                else if (htIncomingCalls.Count.Equals(1))
                                {
                                    pLocation = GetWindowPosition(true);
                                }
                                else
                                {
                                    pLocation = GetWindowPosition(false);
                                }

                                // DCG-11640
                                if (myCA.m_FunctionKey != null)
                                {
                                    System.Drawing.Size sizeFrmWindowSize = (htIncomingCalls[strConnectionCallID] as CCallControl_IncomingCall).Size;
                                    // Same fixed 668 height as for active call windows.
                                    sizeFrmWindowSize.Height = 668;
                                    myCA.m_FunctionKey.AdjustPositionForFunctionKey(ref pLocation, sizeFrmWindowSize);
                                }
                                (htIncomingCalls[strConnectionCallID] as CCallControl_IncomingCall).Location = pLocation;
                                strShow = null;
                                CDataBuffer.strLastCallID = strConnectionCallID;
                            }

                            // Form.ActiveForm is null when no form of this application has focus;
                            // the window is then shown without taking focus, while calls in the
                            // initiator's conference group are hidden.
                            if (ActiveForm == null)
                            {
                                if (!string.IsNullOrEmpty(prItem["dcConfGroupNo"].ToString())
                                                    && !prItem["dcConfGroupNo"].ToString().Equals("0")
                                && (CDataBuffer.m_ConferenceData.InitiatorGroupNo == Convert.ToInt32(prItem["dcConfGroupNo"].ToString()))
                                    )
                                {
                                    (htIncomingCalls[strConnectionCallID] as CCallControl_IncomingCall).Hide();
                                }
                                else
                                {
                                    (htIncomingCalls[strConnectionCallID] as CCallControl_IncomingCall).ShowInactiveTopmost();
                                }

                            }
                            else
                            {
                                //7230
                                if (!string.IsNullOrEmpty(prItem["dcConfGroupNo"].ToString())
                                    && !prItem["dcConfGroupNo"].ToString().Equals("0")
                                    && (CDataBuffer.m_ConferenceData.InitiatorGroupNo == Convert.ToInt32(prItem["dcConfGroupNo"].ToString()))
                                    )
                                {
                                    (htIncomingCalls[strConnectionCallID] as CCallControl_IncomingCall).Hide();
                                }
                                else
                                {
                                    (htIncomingCalls[strConnectionCallID] as CCallControl_IncomingCall).TopMost = true;
                                    (htIncomingCalls[strConnectionCallID] as CCallControl_IncomingCall).Show();
                                    (htIncomingCalls[strConnectionCallID] as CCallControl_IncomingCall).Focus();
                                }
                                

                            }
                            // The saved point is also stored when the window was hidden, because
                            // its location was set either way.
                            SaveLastLocation((htIncomingCalls[strConnectionCallID] as CCallControl_IncomingCall).Location.X,
                                (htIncomingCalls[strConnectionCallID] as CCallControl_IncomingCall).Location.Y, CEnum.WindowType.Call);
                        }
                        else
                        {
                            // With popups off, the window is hidden, but strLastCallID still moves
                            // to this call so the cascade follows it.
                            CDataBuffer.strLastCallID = strConnectionCallID;

                            //7230
                            (htIncomingCalls[strConnectionCallID] as CCallControl_IncomingCall).Hide();
                        }
                    }

                    // VSO#3084  StartChatCondition no need to rely on parameter bShow
                    if (htIncomingCalls.ContainsKey(strConnectionCallID))
                    {
                        (htIncomingCalls[strConnectionCallID] as CCallControl_IncomingCall).StartChatCondition();
                    }
                }
                else
                {
                    (htIncomingCalls[strConnectionCallID] as CCallControl_IncomingCall).Close();
                    (htIncomingCalls[strConnectionCallID] as CCallControl_IncomingCall).Dispose();
                    // Close and Dispose run before removal, and the console row is dropped as
                    // well.
                    htIncomingCalls.Remove(strConnectionCallID);

                    if (myConsole != null)
                    {
                        myConsole.RemoveCallRow(strConnectionCallID);
                    }
                }
            }

            catch (Exception ex)
            {
                // The logged text is the full exception followed by the call ID message, whatever
                // the exception was.
                string strMessage = "An incoming call with ID = " + strConnectionCallID + " already exists";
                CErrorLog.writeError("[CMain-UpdateCallControlInfo] " + ex.ToString() + strMessage);
            }
            #endregion
        }


        /// <summary>
        /// Value1 and Value2 go straight to the console's UpdateCallName; without a console the
        /// name is dropped.
        /// </summary>
        private void outlookNameObtain(object sender, Components.CCustomItems.EventArgs<string, string> e)
        {
            // outlook or ibound
            if (myConsole != null)
            {
                myConsole.UpdateCallName(e.Value1, e.Value2);
            }
        }




        /// <summary>
        /// method to convert dr_ArrCall to prItem, a datarow for previous CALL_RESULT (Hold, Ah Perm, Ah Temp)
        /// </summary>
        /// <param name="dr_ArrCall"></param>
        /// <returns></returns>
        private System.Data.DataRow convertDataRow(System.Data.DataRow dr_ArrCall)
        {
            //create a new datarow
            System.Data.DataRow dr_newCall = CClsCallControl.dtblActiveCall.NewRow();

            //fill up not null
            dr_newCall["dcIsShow"] = "";
            // These nine columns get empty strings instead of copied values, so the new row has no
            // nulls in them.
            dr_newCall["dcCallDirection"] = "";
            dr_newCall["dcCallMemo"] = "";
            dr_newCall["dcConfOwnerName"] = "";
            dr_newCall["dcExtraInfo"] = "";
            dr_newCall["dcRingEndTime"] = "";
            dr_newCall["dcTransfer"] = "";
            dr_newCall["dcTransferDest"] = "";
            dr_newCall["dcFTrunkGroup"] = "";

            //fill up
            dr_newCall["dcAssociatedDevice"] = dr_ArrCall["dcAssociatedDevice"];
            // The copies below index the source row by name, so a source row missing any of these
            // columns throws ArgumentException.
            dr_newCall["dcCallDetail"] = dr_ArrCall["dcCallDetail"];
            dr_newCall["dcCallEndTime"] = dr_ArrCall["dcCallEndTime"];
            dr_newCall["dcCallExtension"] = dr_ArrCall["dcCallExtension"];
            dr_newCall["dcCallfor"] = dr_ArrCall["dcCallfor"];
            dr_newCall["dcCallStartTime"] = dr_ArrCall["dcCallStartTime"];
            dr_newCall["dcCallTrunkUsed"] = dr_ArrCall["dcCallTrunkUsed"];
            dr_newCall["dcCallType"] = dr_ArrCall["dcCallType"];
            dr_newCall["dcConfMark"] = dr_ArrCall["dcConfMark"];
            dr_newCall["dcDDIName"] = dr_ArrCall["dcDDIName"];
            dr_newCall["dcHistoryStartTime"] = dr_ArrCall["dcHistoryStartTime"];
            dr_newCall["id"] = dr_ArrCall["id"];
            dr_newCall["dcOutLookFlag"] = dr_ArrCall["dcOutLookFlag"];
            dr_newCall["dcLastRedirectDev"] = dr_ArrCall["dcLastRedirectDev"];
            dr_newCall["dcOutsideCallerName"] = dr_ArrCall["dcOutsideCallerName"];
            dr_newCall["dcOutLookName"] = dr_ArrCall["dcOutLookName"];
            dr_newCall["dcPrevCallState"] = dr_ArrCall["dcPrevCallState"];
            dr_newCall["dcTrunkGroupNo"] = dr_ArrCall["dcTrunkGroupNo"];
            dr_newCall["dcConsultedDeviceName"] = dr_ArrCall["dcConsultedDeviceName"];
            // The state is always set to Incoming_Ringing, whatever state the source row held.
            dr_newCall["dcCallState"] = "Incoming_Ringing";
            dr_newCall["dcConfGroupNo"] = dr_ArrCall["dcConfGroupNo"];
            dr_newCall["dcConfGroupName"] = dr_ArrCall["dcConfGroupName"];
            // The row is returned detached; nothing here adds it to dtblActiveCall.
            return dr_newCall;
        }

        /// <summary>
        /// Records the doorphone call ID only when myCA exists, together with the button update.
        /// </summary>
        public void SetDoorphoneButton(string strCallID)
        {
            if (myCA != null)
            {
                myCA.SetDoorphoneButton();
                CDataBuffer.strDoorphoneCallID = strCallID;
            }
        }

        /// <summary>
        /// The main window's own position: while the window is in the Normal state its location is
        /// taken as the restore position that logout and exit save (X_Location, Y_Location).
        /// </summary>
        public Point GetWindowPosition()
        {
            // Minimized or maximized states return the cached fields, so the last Normal position
            // is what is saved.
            if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
            {
                m_windowTopLoc = this.Location.Y;
                m_windowLeftLoc = this.Location.X;
            }
            return new Point(m_windowLeftLoc, m_windowTopLoc);
        }

        /// <summary>
        /// Cascades a new call window from the window named by strLastCallID, looking in the
        /// incoming, then the active, then the callback table; bGetConnected true, a null ID or no
        /// match returns ptCallLastPos instead.
        /// </summary>
        public Point GetWindowPosition(bool bGetConnected)
        {
            Point ptLocation = new Point();
            Point ptNextPosi = new Point();
            Size sizeWindowSize = new Size();
            sizeWindowSize.Width = 260; sizeWindowSize.Height = 632;
            try
            {
                int iLastCallID = 0;
                // The callback table is keyed by int, so the ID is parsed here; a non-numeric ID
                // gives 0.
                int.TryParse(CDataBuffer.strLastCallID, out iLastCallID);
                if (CDataBuffer.strLastCallID != null)
                {
                    if (htIncomingCalls.ContainsKey(CDataBuffer.strLastCallID)
                        && !bGetConnected)
                    {
                        ptLocation = (htIncomingCalls[CDataBuffer.strLastCallID] as CCallControl_IncomingCall).Location;
                        sizeWindowSize = (htIncomingCalls[CDataBuffer.strLastCallID] as CCallControl_IncomingCall).Size;
                        ptNextPosi = CGetNextWindowLocation.CGetNextLocation(ptLocation, sizeWindowSize);
                    }
                    else if (htActiveCalls.ContainsKey(CDataBuffer.strLastCallID)
                        && !bGetConnected)
                    {
                        (htActiveCalls[CDataBuffer.strLastCallID] as CCallControl).Focus();
                        // The last active window is focused before its location is read.
                        ptLocation = (htActiveCalls[CDataBuffer.strLastCallID] as CCallControl).Location;
                        sizeWindowSize = (htActiveCalls[CDataBuffer.strLastCallID] as CCallControl).Size;
                        ptNextPosi = CGetNextWindowLocation.CGetNextLocation(ptLocation, sizeWindowSize);

                    }
                    else if (CDataBuffer.strLastCallID != string.Empty && htCallBack.ContainsKey(iLastCallID)
                        && !bGetConnected)
                    {
                        (htCallBack[iLastCallID] as CCallControl_CallBack).Focus();
                        ptLocation = (htCallBack[iLastCallID] as CCallControl_CallBack).Location;
                        sizeWindowSize = (htCallBack[iLastCallID] as CCallControl_CallBack).Size;
                        ptNextPosi = CGetNextWindowLocation.CGetNextLocation(ptLocation, sizeWindowSize);
                    }
                    else
                    {
                        // No window to cascade from, so the last saved call window position is
                        // used.
                        ptNextPosi = CDataBuffer.ptCallLastPos;
                    }
                }
                else
                {
                    ptNextPosi = CDataBuffer.ptCallLastPos;
                }
            }
            catch (Exception ex)
            {
                // After an exception the point computed so far is returned, which may still be
                // (0,0).
                CErrorLog.writeError("[CMain-GetWindowPosition(boo)]" + ex.Message.ToString());
            }
            return ptNextPosi;
        }

        /// <summary>
        /// Places text memo reminder windows: it cascades from the last reminder unless that
        /// reminder is for the same calling number, otherwise uses ptTMRLastPos, and copies the
        /// result into P_BuffLocation.
        /// </summary>
        public Point GetWindowPosition(string strCallingNum)
        {
            Point ptLocation = new Point();
            Point ptNextPosi = new Point();
            Size sizeWindowSize = new Size();
            sizeWindowSize.Width = 400; sizeWindowSize.Height = 200;
            try
            {
                if (CDataBuffer.strLastTMRCallerID != null)
                {
                    if (htTxtMemoReminder.ContainsKey(CDataBuffer.strLastTMRCallerID)
                        && !CDataBuffer.strLastTMRCallerID.Equals(strCallingNum))
                    {
                        // Example: with the last reminder for another number open, the new one
                        // goes wherever CGetNextLocation puts it next to that window's location
                        // and size.
                        ptLocation = (htTxtMemoReminder[CDataBuffer.strLastTMRCallerID] as CA.TextMemo.CTextMemoReminder).Location;
                        sizeWindowSize = (htTxtMemoReminder[CDataBuffer.strLastTMRCallerID] as CA.TextMemo.CTextMemoReminder).Size;
                        ptNextPosi = CGetNextWindowLocation.CGetNextLocation(ptLocation, sizeWindowSize);
                    }
                    else
                    {
                        ptNextPosi = CDataBuffer.ptTMRLastPos;
                    }
                }
                else
                {
                    ptNextPosi = CDataBuffer.ptTMRLastPos;
                }

                CDataBuffer.P_BuffLocation = ptNextPosi;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain-GetWindowPosition(str)]" + ex.Message.ToString());
            }

            return ptNextPosi;
        }

        /// <summary>
        /// Only Call and MemoReminder window types are stored; any other type is ignored.
        /// </summary>
        public static void SaveLastLocation(int iLocX, int iLocY, CEnum.WindowType winType)
        {
            if (winType == CEnum.WindowType.Call)
            {
                CDataBuffer.ptCallLastPos.X = iLocX;
                CDataBuffer.ptCallLastPos.Y = iLocY;
            }
            else if (winType == CEnum.WindowType.MemoReminder)
            {
                CDataBuffer.ptTMRLastPos.X = iLocX;
                CDataBuffer.ptTMRLastPos.Y = iLocY;
            }
        }

        /// <summary>
        /// Copies both saved positions into the caller's row under the CC and TMR location columns;
        /// a missing column is logged and the remaining values are skipped.
        /// </summary>
        private void SaveLastLocation(System.Data.DataRow drTemp)
        {
            try
            {
                CDebugLog.writeInfo("[Main-Exit] Last call window locX: " + CDataBuffer.ptCallLastPos.X.ToString());
                drTemp["CC_X_Location"] = CDataBuffer.ptCallLastPos.X;
                CDebugLog.writeInfo("[Main-Exit] Last call window locY: " + CDataBuffer.ptCallLastPos.Y.ToString());
                drTemp["CC_Y_Location"] = CDataBuffer.ptCallLastPos.Y;

                CDebugLog.writeInfo("[Main-Exit] Last TMR window locX: " + CDataBuffer.ptTMRLastPos.X.ToString());
                drTemp["TMR_X_Location"] = CDataBuffer.ptTMRLastPos.X;
                CDebugLog.writeInfo("[Main-Exit] Last TMR window locY: " + CDataBuffer.ptTMRLastPos.Y.ToString());
                drTemp["TMR_Y_Location"] = CDataBuffer.ptTMRLastPos.Y;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain-SaveLastLocation]" + ex.Message.ToString());
            }
        }

        private void MainScreen_Event(object sender, System.EventArgs e)
        {
            try
            {

                // From the tray the form is made visible and the icon hidden before the redraw
                // timer is stopped.
                if (bMinimizetoSysTray)
                {
                    this.Visible = true;

                    newNotifyIcon.Visible = false;
                    if (timerRedrawNotIcon != null
                        && timerRedrawNotIcon.Enabled)
                    {
                        CDebugLog.writeInfo("[CMain] MainScreen_Event : newNotifyIcon = " + newNotifyIcon.Visible.ToString());
                        CDebugLog.writeInfo("[CMain] MainScreen_Event : timerRedrawNotIcon.Stop");
                        this.timerRedrawNotIcon.Stop();
                    }
                }

                if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                {
                    RestoreWindowState(); //1300-827
                }
                // TopMost is turned on and then off again, so the form comes in front of other
                // windows without staying above them.
                this.TopMost = true;
                this.Show();
                this.Activate();
                if (this.CanFocus)
                {
                    this.Focus();
                }
                this.TopMost = false;
                this.BringToFront();

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain - MainScreen_Event] " + ex.Message.ToString());
            }
        }

        private void UpdateMissCall_Event(object sender, System.EventArgs e)
        {
            // Passes 1 to UpdateMissedCall here and 0 from the contact list handler below.
            myCA.UpdateMissedCall(1);
        }

        private void UpdateContactListMissedCall_Event(object sender, Components.CCustomItems.EventArgs<int> e)
        {
            myCA.UpdateMissedCall(0);
        }

        /// <summary>
        /// Routes a console click by call ID: "Incoming" in Value2 goes to the ringing window, any
        /// other value to the active call window; IDs with no window are ignored.
        /// </summary>
        private void myConsole_buttonClicked_Event(object sender, Components.CCustomItems.EventArgs<string, string> e)
        {
            try
            {
                if (e.Value2.ToString() == "Incoming")
                {
                    if (htIncomingCalls.ContainsKey(e.Value1))
                    {
                        (htIncomingCalls[e.Value1] as CCallControl_IncomingCall).tsArrCallFunction_Click(sender, new System.EventArgs());
                    }
                }
                else
                {
                    if (htActiveCalls.ContainsKey(e.Value1))
                    {
                        (htActiveCalls[e.Value1] as CCallControl).CallFunction_Click(sender, new System.EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain][myConsole_buttonClicked_Event]" + ex.Message);//2016-02-03 notification bug fix 
            }
        }

    }

}
