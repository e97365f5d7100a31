/*
 * Keeps the main form's call buttons, window behaviour, menu texts and server-side function list
 * in step with the shared call and data buffers. UpdateRetrieveButton and UpdateSplitCallButton
 * read the static active-call table and FindSpecificCallType lookups, then push one computed flag
 * per call to its control in htActiveCalls and, when one exists, to myConsole. WndProc reacts to
 * restore, power, end-session, system-command and softphone messages around the base handler, and
 * the resume-from-suspend path starts a logout. SaveFunctionListToServer turns a function
 * DataTable into CAFunction objects, sends them and rolls the buffers back on failure.
 * LeftWindowMode shows or hides pnl_ICD and moves and resizes the form to match.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        /// <summary>
        /// Recomputes the Retrieve button for every held call. On MiVO voice ports several
        /// conflicting situations each force false, and only the final else gives true. On other
        /// ports a consultation hold gives true, and any other hold gives false while another call
        /// is in a blocking state. Each result goes to the call's own control and to myConsole.
        /// </summary>
        public void UpdateRetrieveButton()
        {
            // Any exception ends the loop for all remaining rows and is only logged, so one bad
            // row can leave later held calls with stale buttons.
            try
            {
                if (CA.CallControl.CClsCallControl.dtblActiveCall.Rows.Count > 0)
                {
                    foreach (DataRow dr in CA.CallControl.CClsCallControl.dtblActiveCall.Rows)
                    {
                        // Only rows whose state text is exactly "Hold" are processed; talking,
                        // ringing and other rows are skipped.
                        if (dr["dcCallState"].ToString().Equals("Hold"))
                        {
                            // The row's id is the key into htActiveCalls. If the table has no
                            // entry for it, the button update below throws and the outer catch
                            // ends the loop.
                            string strCallIndex = dr["id"].ToString();
                            string cID = string.Empty;
                            if ((CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.MiVO_Voice) ||
                                (CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.MiVO_Voice_CA))
                            {
                                // Every explicit branch below sets false; true is reached only
                                // when none of the four blocking conditions matches.
                                bool blnHoldCase = false;
                                // Hold Consultation & busy
                                if (dr["dcExtraInfo"].ToString().Equals(CEnum.HoldType.Consultation.ToString()) &&
                                    CA.CallControl.CClsCallControl.GetCallControlInstance().listConferenceList.Count == 0 &&
                                    !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.Talking.ToString())))
                                {
                                    // A consultation hold is blocked while another call is talking
                                    // and no conference is set up.
                                    blnHoldCase = false;
                                }

                                // Hold conference when no ringing call.
                                else if (CA.CallControl.CClsCallControl.GetCallControlInstance().listConferenceList.Count > 0 &&
                                    !String.IsNullOrEmpty(cID = CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.Ringing.ToString())))
                                {
                                    // With a conference in progress, a ringing call blocks
                                    // retrieving any held call, whatever its hold type.
                                    blnHoldCase = false;
                                }

                                // Hold Call. 
                                else if (((CEnum.UTHoldType)dr["dcUTHoldType"]).Equals(CEnum.UTHoldType.NormalHoldByCA) &&
                                    (!(String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.Ringing.ToString())) &&
                                        String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.Conferenced.ToString())) &&
                                        String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.Busy.ToString())) &&
                                        String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.COBusy.ToString())) &&
                                        String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.DND.ToString()))) ||
                                        !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.NotValid.ToString()))))
                                {
                                    // The test is true when any call is ringing, conferenced,
                                    // busy, CO busy or DND, or when a NotValid call exists.
                                    // Example: a call held normally by the CA while another call
                                    // rings gives false.
                                    blnHoldCase = false;
                                }
                                // If another call is active outside a conference, not allow retrieve.
                                else if (((CEnum.UTHoldType)dr["dcUTHoldType"]).Equals(CEnum.UTHoldType.Unknown) &&
                                    CA.CallControl.CClsCallControl.GetCallControlInstance().listConferenceList.Count == 0 &&
                                    (!(String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.Ringing.ToString())) &&
                                            String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.Busy.ToString())) &&
                                            String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.COBusy.ToString())) &&
                                            String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.DND.ToString())) &&
                                            String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.Talking.ToString()))) ||
                                            !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.NotValid.ToString()))))
                                {
                                    // For an unknown hold type with no conference, a talking call
                                    // also blocks, unlike the normal-hold case above. Conferenced
                                    // is not part of this test because the next branch covers it.
                                    blnHoldCase = false;
                                }
                                else if ((CEnum.UTHoldType)dr["dcUTHoldType"] == CEnum.UTHoldType.Unknown && !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.Conferenced.ToString())))
                                {
                                    // Unknown hold type while any call is conferenced: still
                                    // blocked, even though the no-conference test above did not
                                    // match.
                                    blnHoldCase = false;
                                }
                                else
                                {
                                    // Example: a normally held call with no other ringing,
                                    // conferenced, busy, CO busy, DND or NotValid call arrives
                                    // here and gets true.
                                    blnHoldCase = true;
                                }
                                ((CA.CallControl.CCallControl)htActiveCalls[strCallIndex]).UpdateCallControlButton(CEnum.CallButton.Retrieve, blnHoldCase);
                                ((CA.CallControl.CCallControl)htActiveCalls[strCallIndex]).InvokeCallStatusChangedEvent();
                                // myConsole may be null, so the console is only updated when it
                                // exists; the call control is always updated.
                                if (myConsole != null)
                                {
                                    myConsole.UpdateHoldCall(strCallIndex, blnHoldCase);
                                }
                            }
                            else
                            {
                                // On other port types a consultation hold is always retrievable,
                                // with no check of the other calls.
                                if (dr["dcExtraInfo"].ToString().Equals(CEnum.HoldType.Consultation.ToString()))
                                {
                                    ((CA.CallControl.CCallControl)htActiveCalls[strCallIndex]).UpdateCallControlButton(CEnum.CallButton.Retrieve, true);
                                    if (myConsole != null)
                                    {
                                        myConsole.UpdateHoldCall(strCallIndex, true);
                                    }
                                }
                                else
                                {
                                    // Same blocking test as the MiVO normal-hold case: any
                                    // ringing, conferenced, busy, CO busy or DND call, or any
                                    // NotValid call, gives false. The && chain stops at the first
                                    // status that is found.
                                    if (!(String.IsNullOrEmpty(cID = CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.Ringing.ToString())) &&
                                            String.IsNullOrEmpty(cID = CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.Conferenced.ToString())) &&
                                            String.IsNullOrEmpty(cID = CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.Busy.ToString())) &&
                                            String.IsNullOrEmpty(cID = CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.COBusy.ToString())) &&
                                            String.IsNullOrEmpty(cID = CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.DND.ToString()))) ||
                                            !String.IsNullOrEmpty(cID = CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.NotValid.ToString())))
                                    {
                                        ((CA.CallControl.CCallControl)htActiveCalls[strCallIndex]).UpdateCallControlButton(CEnum.CallButton.Retrieve, false);
                                        if (myConsole != null)
                                        {
                                            myConsole.UpdateHoldCall(strCallIndex, false);
                                        }
                                    }
                                    else
                                    {
                                        ((CA.CallControl.CCallControl)htActiveCalls[strCallIndex]).UpdateCallControlButton(CEnum.CallButton.Retrieve, true);
                                        if (myConsole != null)
                                        {
                                            myConsole.UpdateHoldCall(strCallIndex, true);
                                        }
                                    }
                                }
                                ((CA.CallControl.CCallControl)htActiveCalls[strCallIndex]).InvokeCallStatusChangedEvent();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so callers cannot tell whether any
                // buttons were updated.
                LoggerIF.CErrorLog.writeError("[CScreen - UpdateRetrieveButton] " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sets the split and transfer state for the talking call. Without a pending hold, only
        /// SplitCall is turned off on the talking call's control and console. With a pending hold,
        /// only myConsole is updated: off during a conference, otherwise on.
        /// </summary>
        public void UpdateSplitCallButton()
        {
            string cID = "";
            // The two branches depend on whether a hold is pending; the talking call is then
            // looked up separately in each branch.
            if (!CA.CallControl.CClsCallControl.isExistHoldPending())
            {
                // FindSpecificCallType returns an empty string when no talking call exists, and
                // then nothing changes.
                if (!(cID = CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.Talking.ToString())).Equals(""))
                {
                    // Guards the cast below, so a talking call without a control in htActiveCalls
                    // is skipped.
                    if (htActiveCalls.ContainsKey(cID))
                    {
                        ((CA.CallControl.CCallControl)htActiveCalls[cID]).UpdateCallControlButton(CEnum.CallButton.SplitCall, false);
                        ((CA.CallControl.CCallControl)htActiveCalls[cID]).InvokeCallStatusChangedEvent();
                        if (myConsole != null)
                        {
                            myConsole.UpdateSplitCall(cID, false);
                        }
                    }
                }
            }
            else
            {
                if (!(cID = CA.CallControl.CClsCallControl.FindSpecificCallType(CEnum.Status.Talking.ToString())).Equals(""))
                {
                    // During a conference, split and transfer are both turned off on the console
                    // even though a hold is pending.
                    if (CA.CallControl.CClsCallControl.GetCallControlInstance().listConferenceList.Count > 0)
                    {
                        if (myConsole != null)
                        {
                            myConsole.UpdateSplitCall(cID, false);
                            myConsole.UpdateTransferCall(cID, false);
                        }
                    }
                    else
                    {
                        if (myConsole != null)
                        {
                            // Split is enabled only when the talking call's extension is not
                            // recognised as a VM number by IsFromVM. Transfer is enabled in either
                            // case.
                            if (!CA.CallControl.CClsCallControl.GetCallControlInstance().IsFromVM(((CA.CallControl.CCallControl)htActiveCalls[cID]).strExtNum))
                            {
                                myConsole.UpdateSplitCall(cID, true);
                            }
                            myConsole.UpdateTransferCall(cID, true);
                        }
                    }
                }
            }
        }


        #region MUTATOR

        /// <summary>
        /// Pre-handles some messages before base.WndProc and post-handles others after it. The
        /// order matters: WM_SYSCOMMAND is checked after the base call so that WindowState already
        /// reflects the command. Any exception is logged and swallowed, so one failing branch never
        /// reaches the caller.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                // WM_CARESTORE is a message specific to this application; it brings the form back
                // out of the system tray.
                if (m.Msg == WM_CARESTORE)
                {
                    restoreFromSysTray();
                    LoggerIF.CDebugLog.writeInfo("[Main - WM_CARESTORE] CA is restored.");
                }

                // Only suspend and resume-from-suspend are handled; other power events are passed
                // on to the base handler unchanged.
                if (m.Msg == WM_POWERBROADCAST)
                {
                    if (m.WParam == (IntPtr)PBT_APMSUSPEND)
                    {
                        LoggerIF.CDebugLog.writeInfo("[Main - PBT_APMSUSPEND] PC is suspended.");
                    }
                    else if (m.WParam == (IntPtr)PBT_APMRESUMESUSPEND)
                    {
                        LoggerIF.CDebugLog.writeInfo("[Main - PBT_APMRESUMESUSPEND] PC Resume from suspend.");

                        // A resume triggers a logout only when no LAN reconnection has started;
                        // otherwise the other reconnection is left to proceed.
                        if (!bIsLANReconnectionStarted)
                        {
                            LoggerIF.CDebugLog.writeInfo("[Main - PBT_APMRESUMESUSPEND] CALogout is called.");
                            // Set before the logout call, so the flag is already true while
                            // CALogoutNonDispose runs.
                            bRecoverFromSuspend = true;
                            CA.Logout.CLogout.CALogoutNonDispose();
                        }
                        else
                        {
                            LoggerIF.CDebugLog.writeInfo("[Main - PBT_APMRESUMESUSPEND] Dummy Reconnection not started. Another Reconnection is in progress.");
                        }
                    }
                }

                if (m.Msg == WM_QUERYENDSESSION)
                {
                    // Set before base.WndProc so the shutdown flag is visible during the default
                    // handling of the end-session query.
                    bIsShuttingDown = true;
                }

                // Runs the default processing; the system-command and softphone checks below see
                // the state it leaves behind.
                base.WndProc(ref m);

                // After a system command such as maximize, a non-normal window clears
                // m_bSaveClientSize. Minimize returns early, leaving the flag as it was.
                if (m.Msg == WM_SYSCOMMAND)
                {
                    // Minimize is pressed, so it is not modifying window size
                    if (m.WParam == (IntPtr)SC_MINIMIZE)
                        return;

                    // window is not in normal state, so its client size is not saved
                    if (this.WindowState != FormWindowState.Normal)
                        m_bSaveClientSize = false;
                }

                // uCAWM_SOFTPHONECOMM holds the message id used to talk to the softphone. WParam
                // carries the command and LParam its argument.
                if (CA.Softphone.CSoftphoneHandler.uCAWM_SOFTPHONECOMM.Equals(m.Msg))
                {
                    int iCommand = (int)m.WParam;
                    switch (iCommand)
                    {
                        case (int)CA.Softphone.CSoftphoneHandler.CommWithWP.WP_ASK_STATUS:
                            // For WP_ASK_STATUS, LParam is stored as the softphone's window
                            // handle; all other commands are ignored.
                            CA.Softphone.CSoftphoneHandler.softphoneWndId = m.LParam;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain WndProc] " + ex.Message);
            }
        }


        #endregion
        #region EXTENDED FUNCTION
        /// <summary>
        /// Calls the base labelling first, then sets each menu item's text by name from CConstant,
        /// so a language change refreshes the whole menu strip.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();
            // Services
            myCA.SetTextForToolStripMenuItem("dialToolStripMenuItem", CConstant.GetInstance.MB_DIAL);
            myCA.SetTextForToolStripMenuItem("speedDialToolStripMenuItem", CConstant.GetInstance.MB_SPEEDDIAL);
            myCA.SetTextForToolStripMenuItem("lDAPLinkToolStripMenuItem", CConstant.GetInstance.MB_LDAPLINK);
            myCA.SetTextForToolStripMenuItem("copyDialToolStripMenuItem", CConstant.GetInstance.MB_CALLCLIPBOARD);

            // History
            myCA.SetTextForToolStripMenuItem("historyToolStripMenuItem", CConstant.GetInstance.MB_HISTORY);
            myCA.SetTextForToolStripMenuItem("allCallsToolStripMenuItem", CConstant.GetInstance.MB_ALLCALL);
            myCA.SetTextForToolStripMenuItem("incomingMissedCallsToolStripMenuItem", CConstant.GetInstance.MB_INCOMINGMISSEDCALL);
            myCA.SetTextForToolStripMenuItem("incomingReceivedCallsToolStripMenuItem", CConstant.GetInstance.MB_INCOMINGRECEIVEDCALL);
            myCA.SetTextForToolStripMenuItem("outgoingAnsweredCallsToolStripMenuItem", CConstant.GetInstance.MB_OUTGOINGANSWEREDCALL);
            myCA.SetTextForToolStripMenuItem("outgoingUnansweredCallsToolStripMenuItem", CConstant.GetInstance.MB_OUTGOINGUNANSWEREDCALL);

            // GoTo
            myCA.SetTextForToolStripMenuItem("goToToolStripMenuItem", CConstant.GetInstance.MB_GOTO);

            // Options
            myCA.SetTextForToolStripMenuItem("tsmOptions", CConstant.GetInstance.MB_OPTION);
            myCA.SetTextForToolStripMenuItem("functionKeysToolStripMenuItem", CConstant.GetInstance.MB_FUNCTIONKEYS);

            // The outside-line menu item is shown only in console or console-trial mode. In every
            // other mode its text is blanked and it is hidden.
            if ((CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
            {
                myCA.SetTextForToolStripMenuItem("outsideLineToolStripMenuItem", CConstant.GetInstance.OLG_OUTSIDELINEGROUPONMENUSTRIP);
                myCA.SetVisibleForToolStripMenuItem("outsideLineToolStripMenuItem", true);
            }
            else
            {
                myCA.SetTextForToolStripMenuItem("outsideLineToolStripMenuItem", "");
                myCA.SetVisibleForToolStripMenuItem("outsideLineToolStripMenuItem", false);
            }

            // The extension-setting menu follows IsExtSettingFeatureExist rather than a fixed
            // text.
            UpdateExtSettingToolStripMenu(CDataBuffer.IsExtSettingFeatureExist);

            // The tray menu items are fields set directly; the other items are looked up by name
            // through myCA.
            restoreToolStripMenuItem.Text = CConstant.GetInstance.ST_SHOW;
            exitToolStripMenuItem.Text = CConstant.GetInstance.ST_EXIT;

            myCA.SetTextForToolStripMenuItem("conferenceToolStripMenuItem", CConstant.GetInstance.MB_CONFERENCE);
        }

        /// <summary>
        /// Builds one CAFunction per row, stores the table in CDataBuffer.dtblFunctionList and
        /// sends the whole list to the server. If boSetActiveFunction is set, the active function's
        /// name is sent first. A failed list save restores the previous table and rolls back the MS
        /// Exchange keyword data. Exceptions from the row casts are not caught here.
        /// </summary>
        public static void SaveFunctionListToServer(DataTable dtblFunctList, bool boSetActiveFunction)
        {
            // List
            System.Collections.Generic.List<ClientEngine.DataStructure.CDataStrucServerInfor.CAFunction> listFunction = new System.Collections.Generic.List<ClientEngine.DataStructure.CDataStrucServerInfor.CAFunction>();
            // Each row column is unboxed directly, so int and bool columns must hold exactly those
            // types. A DBNull or other type throws InvalidCastException out of this method.
            foreach (DataRow dr in dtblFunctList.Rows)
            {
                ClientEngine.DataStructure.CDataStrucServerInfor.CAFunction function = new ClientEngine.DataStructure.CDataStrucServerInfor.CAFunction();
                function.functionName = dr["FN_Name"].ToString();
                function.absentMsgType = (int)dr["AM_Mode"];
                function.absentMessage = dr["AM_Message"].ToString();
                function.changeForward = (bool)dr["FD_Mode"];
                function.forwardingTypeExt = (int)dr["External_Mode"];
                function.forwardDnExt = dr["External_Number"].ToString();
                function.forwardingTypeInt = (int)dr["Internal_Mode"];
                function.forwardDnInt = dr["Internal_Number"].ToString();
                function.featureNumberSet = (bool)dr["FN_Mode"];
                function.featureNumber = dr["FN_Number"].ToString();
                function.locationNo = (int)dr["Sequence"];
                function.blPHomeAvailable = (bool)dr["ChkBox_P_Home"];
                function.blPMobileAvailable = (bool)dr["ChkBox_P_Mobile"];
                function.blPOfficeAvailable = (bool)dr["ChkBox_P_Office"];
                function.blPSecretaryAvailable = (bool)dr["ChkBox_P_Sctry"];
                function.blChatAvailable = (bool)dr["ChkBox_P_Chat"];

                // -1 means no external forwarding: the flag is cleared, the number emptied and the
                // type replaced by ExtFwdDNDType.None.
                if (function.forwardingTypeExt == (int)-1)
                {
                    function.blforwardingTypeExt = false;
                    function.forwardDnExt = "";
                    function.forwardingTypeExt = (int)ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.None;

                }
                else
                {
                    // An int's ToString is never empty, so for any value other than -1 this sets
                    // the flag to true.
                    function.blforwardingTypeExt = String.IsNullOrEmpty(function.forwardingTypeExt.ToString()) ? false : true;
                }

                // The internal side follows the same -1 rule as the external side, using
                // IntFwdDNDType.None.
                if (function.forwardingTypeInt == (int)-1)
                {
                    function.blforwardingTypeInt = false;
                    function.forwardDnInt = "";
                    function.forwardingTypeInt = (int)ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.None;
                }
                else
                {
                    function.blforwardingTypeInt = String.IsNullOrEmpty(function.forwardingTypeInt.ToString()) ? false : true;
                }

                //Checking the changed function is hunt call or personal call
                ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType Exttype = (ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType)(int)dr["External_Mode"];
                ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType Inttype = (ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType)(int)dr["Internal_Mode"];

                // forBothCalls is true only when changeForward is set, the external and internal
                // types form one of the six matching pairs, and the row's two forwarding numbers
                // are equal. Example: FD_Mode true, FwdBusy on both sides and both numbers "200"
                // gives true; an internal number of "201" gives false.
                if ((function.changeForward && ((Exttype == ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.FwdExternalAll && Inttype == ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.FwdAll) ||
                    (Exttype == ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.ToBusyAndNoAnswer && Inttype == ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.ToBusyAndNoAnswer) ||
                    (Exttype == ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.FwdNoAns && Inttype == ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.FwdNoAns) ||
                    (Exttype == ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.FwdBusy && Inttype == ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.FwdBusy) ||
                    (Exttype == ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.DNDExternalAll && Inttype == ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.DNDAll) ||
                    (Exttype == ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.None && Inttype == ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.None)) &&
                    dr["Internal_Number"].ToString() == dr["External_Number"].ToString()))
                {
                    function.forBothCalls = true;
                }
                else
                {
                    function.forBothCalls = false;
                }

                // These availability flags are true only when the text is non-empty. Note that
                // forwardDnExt and forwardDnInt may already have been emptied by the -1 rule.
                function.blabsentMessage = String.IsNullOrEmpty(function.absentMessage) ? false : true ;
                function.blfeatureNumber = String.IsNullOrEmpty(function.featureNumber) ? false : true ;
                function.blforwardDnExt = String.IsNullOrEmpty(function.forwardDnExt) ? false : true ;
                function.blforwardDnInt = String.IsNullOrEmpty(function.forwardDnInt) ? false : true ;
                // These three flags are always true, whatever the row holds.
                function.blchangeForward = true;
                function.blfeatureNumberSet = true;
                function.blforBothCalls = true;
                // "Call user if message is awaiting" action
                bool umMode = false;
                // TryParse leaves false when UM_Mode is not "True"/"False" text, including DBNull,
                // which becomes "".
                bool.TryParse(dr["UM_Mode"].ToString(),out umMode);
                function.blUMMode = umMode;
                int umNumber = 0;
                // An unparsable UM_Number becomes 0.
                int.TryParse(dr["UM_Number"].ToString(),out umNumber);
                function.umPresenceNo = umNumber;
                listFunction.Add(function);
            }

            // The buffer now refers to the caller's table itself, before the server call. On
            // failure it is replaced below by a copy of currentFunctList.
            CDataBuffer.dtblFunctionList = dtblFunctList;

            // Save to server
            if (boSetActiveFunction)
            {
                // The filter becomes Active = 'True', because bool.ToString gives "True".
                String strQuery = "Active = '";
                strQuery += true.ToString();
                strQuery += "'";
                System.Data.DataRow[] drActive = CDataBuffer.dtblFunctionList.Select(strQuery);
                if (drActive != null && drActive.Length > 0)
                {
                    // Only the first active row is sent. If several rows are marked active, the
                    // others are ignored.
                    String strActiveFuncton = drActive[0]["FN_Name"].ToString();
                    int iSetIndex = (int)drActive[0]["Sequence"];
                    // The active name is sent before the list, and its result is not checked, so
                    // it is sent even if the list save below fails.
                    ClientEngine.Controller.CClientEngineClientIF.SetCAServerFunctionName(CDataBuffer.strExt, strActiveFuncton, iSetIndex); 
                }
            }
            // For an empty table the server receives one placeholder entry with locationNo -1
            // instead of an empty list.
            if (dtblFunctList == null || (dtblFunctList != null && dtblFunctList.Rows.Count == 0))// It is possible to remove function button. just remove function button not remove frm client
            {
                ClientEngine.DataStructure.CDataStrucServerInfor.CAFunction fn = new ClientEngine.DataStructure.CDataStrucServerInfor.CAFunction();
                fn.locationNo = -1;
                listFunction.Add(fn);
            }
            bool boResult = ClientEngine.Controller.CClientEngineClientIF.SetCAServerFunctionList(CDataBuffer.strExt, listFunction);
            // On failure both the function buffer and the Exchange keyword list are reverted, so
            // the UI data matches the previously saved state.
            if (!boResult)
            {
                CDataBuffer.dtblFunctionList = CDataBuffer.currentFunctList.Copy();

                //Support MS Exchange
                CA.Common.MsExchangeKeywordFunctionList.GetInstance().rollBackDataTable();
            }
        }

        /// <summary>
        /// Applies the profile's speed-dial permission. blchangeSpeedial false sets the restriction
        /// flag and disables the speed-dial menu; true clears both. History is refreshed in either
        /// case.
        /// </summary>
        private void UpdateSpeedDialRestriction(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerUserProfile userProfile)
        {
            if (userProfile.blchangeSpeedial == false)
            {
                LoggerIF.CDebugLog.writeInfo("[CMain UpdateSpeedDialRestriction] - Speed dial restriction");
                CDataBuffer.boIsSpeedDialRestrict = true;
                myCA.SetEnableForToolStripMenuItem("speedDialToolStripMenuItem", false);
            }
            else
            {
                CDataBuffer.boIsSpeedDialRestrict = false;
                myCA.SetEnableForToolStripMenuItem("speedDialToolStripMenuItem", true);
            }

            // Runs on both branches, so history views always pick up the restriction flag just
            // set.
            myCA.UpdateHistorySpeedDialRestriction();
        }


        #region EVENT HANDLER
        /// <summary>
        /// Refreshes the function list first, then the preset manager, then the contacts' absent
        /// messages, and finally re-runs the presence-list handler with null arguments.
        /// </summary>
        public void UpdateFunctionList_Event(object sender, Components.CCustomItems.EventArgs<System.Collections.Generic.List<string>, bool> e)
        {
            myCA.updateFunctionList();
            myCA.UpdateFunctionPresetManager();
            myCA.UpdateContactAbsentMsg(e.Value1, e.Value2);

            PresenceController_PresenceStatusListUpdated(null, null);
        }

        public void UpdateActiveAbsentMsgIcon_Event(object sender, EventArgs e)
        {
            // Passes null to UpdateActiveAbsentMsgIcon.
            myCA.UpdateActiveAbsentMsgIcon(null);
        }

        public void UpdateContactAbsentMsg_Event(object sender, Components.CCustomItems.EventArgs<System.Collections.Generic.List<string>, bool> e)
        {
            myCA.UpdateContactAbsentMsg(e.Value1, e.Value2);
        }
        #endregion

        #region Softphone Implementation

        /// <summary>
        /// Entry point for a dial request from the softphone. It does nothing while myCA is null,
        /// and a null number is replaced by an empty string before dialling.
        /// </summary>
        public void CATSP_MakeCallRequestDelegate(string m_DialNumber)
        {
            if (myCA != null)
            {
                if (m_DialNumber == null)
                {
                    m_DialNumber = string.Empty;
                }

                // The number is passed with fixed flags (true, true, false) to the off-hook auto
                // transfer or conference path.
                myCA.AutoTransferOrConfByOffhook(m_DialNumber, true, true, false);
            }
        }

        #endregion
        /// <summary>
        /// Returns the check as the lowercase strings "true" or "false", not bool.ToString's "True"
        /// or "False".
        /// </summary>
        public string IsDialDigitCase(string strDialNumber)
        {
            bool b = myCA.IsDialDigitCase(strDialNumber, true);
            string result = "false";
            if (b == true)
            {
                result = "true";
            }
            return result;
        }
        // Support Virtual Main calling number
        public string IsVMCase(string strCallerNum)
        {
            // Same string convention as IsDialDigitCase: lowercase "true" only when IsFromVM
            // accepts the caller number.
            bool b = CA.CallControl.CClsCallControl.GetCallControlInstance().IsFromVM(strCallerNum);
            string result = "false";
            if (b == true)
            {
                result = "true";
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Handles the server's common-profile reply. LinkResult refreshes the department cache and
        /// pushes the profile to several views; APINotSupport sends nulls to the older handlers;
        /// RequestFail decrements iExportCounter. Other results are ignored.
        /// </summary>
        public void Response_GetCommonContactProfile(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerUserProfile result)
        {
            try
            {
                switch (result.reqResult)
                {
                    case ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult:
                        // The cache refresh has its own try so that a failure here still lets the
                        // view updates below run.
                        try
                        {
                            // Update own network number contact common profile cash
                            if (result.ascId == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer && CDataBuffer.g_dtServerComContactList != null)
                            {
                                // Rows.Find looks up by primary key, so g_dtServerComContactList
                                // must have its key on the office number.
                                System.Data.DataRow row = CDataBuffer.g_dtServerComContactList.Rows.Find(result.phoneOffice);

                                if (row != null)
                                {
                                    // A non-numeric nwkDepartmentNo sets lastNwkDeptNo to 0,
                                    // because TryParse writes 0 on failure.
                                    int.TryParse(row["nwkDepartmentNo"].ToString(), out CDataBuffer.lastNwkDeptNo);
                                    // Discards any pending edit on the cached row after reading
                                    // it.
                                    row.CancelEdit();
                                }
                            }
                            else if (result.ascId > CDataBuffer.OwnServerAscId)// Update network network number common profile contact cash
                            {
                                // Replies from an ascId above the own server's id are looked up in
                                // the network contact cache through CScreen.
                                System.Data.DataRow row = CScreen.SelectOwnOrNetworkComContact(result.phoneOffice, result.ascId);

                                if (row != null)
                                {
                                    int.TryParse(row["nwkDepartmentNo"].ToString(), out CDataBuffer.lastNwkDeptNo);
                                    row.CancelEdit();
                                }
                                
                            }
                        }
                        catch (Exception ex)
                        {
                            LoggerIF.CErrorLog.writeError("[CMain - Response_GetCommonContactProfile ] " + ex.Message.ToString());
                        }
                        // The own extension's availability menu is refreshed only for replies
                        // about CDataBuffer.strExt.
                        if (result.phoneOffice == CDataBuffer.strExt)
                        {
                            myCA.Respond_OptionMyContact(result);
                            if (CDataBuffer.ownExtCommonContactDr != null)
                            {
                                // bool.Parse throws on text other than "True"/"False", which skips
                                // every later update in this case via the outer catch. The third
                                // argument is read from the blPSecretaryAvailable column.
                                bool personalHomeAvailable = bool.Parse(CDataBuffer.ownExtCommonContactDr["blPHomeAvailable"].ToString());  // Receive voice
                                bool personalMobileAvailable = bool.Parse(CDataBuffer.ownExtCommonContactDr["blPMobileAvailable"].ToString());  // Receive email
                                bool personalOfficeAvailable = bool.Parse(CDataBuffer.ownExtCommonContactDr["blPSecretaryAvailable"].ToString()); // Divert
                                myCA.UpdateFwdDndMenuBasedOnContactAvailability(personalHomeAvailable, personalMobileAvailable, personalOfficeAvailable);
                            }
                        }

                        // The same result goes on to the contact info, the request-specific
                        // responder, the talking display and the contact popup, in that order.
                        myCA.UpdateCommonContactInfo(result.phoneOffice, result);
                        myCA.Response_CommonContactInfo(result.reqId, result);
                        myCA.UpdateTalkingInfo(result);
                        myCA.cContactListPopup.respond(result, null);

                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.APINotSupport:
                        // call old function, that is network extension contact common profile information function will not called
                        myCA.Response_CommonContactInfo(result.reqId, null);
                        myCA.Respond_OptionMyContact(null);
                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.RequestFail:
                        // A failed request reduces the export counter by one.
                        CDataBuffer.iExportCounter--;
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain- Response_GetCommonContactProfile]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Position and size are recorded only while the window is in Normal state, so minimised or
        /// maximised coordinates never overwrite them.
        /// </summary>
        private void CMain_LocationChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                m_windowTopLoc = this.Location.Y;
                m_windowLeftLoc = this.Location.X;
            }
            if (this.WindowState == FormWindowState.Normal)
            {
                ptLastPosition.X = this.Location.X;
                ptLastPosition.Y = this.Location.Y;
                ptLastSize = this.Size;
            }

        }

        /// <summary>
        /// Toggles the left panel. If m_bIsHideLeftWindow is true, which LeftWindowMode sets when
        /// it shows pnl_ICD, the form returns to normal mode and focus goes to myCA; otherwise the
        /// left panel is shown. bIsChangeMode marks the switch and is cleared near the end of
        /// LeftWindowMode.
        /// </summary>
        private void HideLeftWindowChanged_Event(object sender, Components.CCustomItems.EventArgs<int> e)
        {
            bIsChangeMode = true;
            if (myCA.m_bIsHideLeftWindow)
            {
                LeftWindowMode(CEnum.CAMainUI.normal, e.Value1);
                this.myCA.Focus();
            }
            else
            {
                LeftWindowMode(CEnum.CAMainUI.LeftWindow, e.Value1);
            }

        }

        /// <summary>
        /// A minimized window is restored. Otherwise TopMost is turned on and then off around Show
        /// and Focus, which brings the form to the front without leaving it always on top.
        /// </summary>
        private void GetWindowState_Event(object sender, EventArgs e)
        {

            if (this.WindowState == FormWindowState.Minimized)
            {
                RestoreWindowState();
            }
            else
            {
                this.TopMost = true;
                this.Show();
                this.Focus();
                this.TopMost = false;
            }
        }


        #region LEFT ICD MODE

        /// <summary>
        /// Switches between normal and left-panel layout. The form is hidden during the change and
        /// shown and activated afterwards. Normal mode hides pnl_ICD and narrows the form; left
        /// mode shows the panel, moves the form left by the panel width and restores the stored
        /// height.
        /// </summary>
        private void LeftWindowMode(CEnum.CAMainUI nextUIMode, int height)
        {
            try
            {
                if (this.Visible)
                    this.Visible = false;
                if (nextUIMode == CEnum.CAMainUI.normal)
                {
                    this.AutoSize = false;
                    this.AutoSizeMode = AutoSizeMode.GrowOnly;
                    this.FormBorderStyle = FormBorderStyle.None;
                    this.ResizeAble = true;

                    pnl_ICD.Visible = false; // hide left window
                    myCA.LoadMode(CEnum.CAMainUI.normal);


                    // When the form is moved, hiding the panel shifts it right by the panel width,
                    // so the remaining content stays where it was on screen.
                    if (m_bMoveWindow)
                    {
                        m_windowLeftLoc += pnl_ICD.Width;
                        this.Location = new Point(m_windowLeftLoc, m_windowTopLoc);
                    }
                    int iHeight = (int)CDataBuffer.dtblAppInfo.Rows[0]["Y_Height"];
                    myCA.m_bIsHideLeftWindow = false;

                    Size m_NewWindowSize = this.Size;

                    // Set Min Window Size to default - navigation button + top mostly, for smooth effect
                    m_NewWindowSize = new Size(0, 0);
                    m_NewWindowSize.Width = MainMinimumWidth;
                    this.MinimumSize = m_NewWindowSize;

                    m_NewWindowSize = this.Size;
                    // The width drops by the difference between the two minimum widths and is
                    // clamped to MainMinimumWidth. Example: with MinimumWidth 600 and
                    // MainMinimumWidth 350, a width of 700 becomes 450, and a width of 500 gives
                    // 250, which is clamped to 350.
                    m_NewWindowSize.Width -= (MinimumWidth - MainMinimumWidth);
                    if (m_NewWindowSize.Width < MainMinimumWidth)
                    {
                        m_NewWindowSize.Width = MainMinimumWidth;
                    }
                    this.Size = m_NewWindowSize;
                }
                else
                {
                    this.AutoSize = false;
                    this.AutoSizeMode = AutoSizeMode.GrowOnly;
                    this.FormBorderStyle = FormBorderStyle.None;
                    this.ResizeAble = true;

                    // Moves left to make room for the panel, but not past the screen's left edge
                    // at 0.
                    m_windowLeftLoc -= pnl_ICD.Width;
                    if (m_windowLeftLoc < 0)
                    {
                        m_windowLeftLoc = 0;
                    }
                    this.Location = new Point(m_windowLeftLoc, m_windowTopLoc);

                    // -1 means no height has been loaded yet; it is then read once from the app
                    // info table's Y_Height.
                    if(iLastHeight == -1)
                    {
                        iLastHeight = (int)CDataBuffer.dtblAppInfo.Rows[0]["Y_Height"];
                        // A stored height of 0 on a primary screen no taller than
                        // m_HeightOfWindow, in console, console-trial or supervisor mode, falls
                        // back to a fixed 710.
                        if (iLastHeight == 0 && SystemInformation.PrimaryMonitorSize.Height <= m_HeightOfWindow && 
                            ((CA.Login.CLogin.CAUserMode == CEnum.CAMode.console || CA.Login.CLogin.CAUserMode == CEnum.CAMode.consoletrial) || CA.Login.CLogin.CAUserMode == CEnum.CAMode.supervisor))
                        {
                            iLastHeight = 710;
                        }
                    }

                    pnl_ICD.Visible = true;                     // show left window
                    this.ClientSize = new Size(LastWidthCalculation(CEnum.CAMainUI.LeftWindow), iLastHeight);
                    // The minimum size comes from ChangeSizeByResolution with its width replaced.
                    // If MinimumWidth is 0, the minimum width is the sum of pnl_ICD's and
                    // pnl_top's own minimum widths.
                    Size m_NewWindowSize = ChangeSizeByResolution(false);
                    if (MinimumWidth == 0)
                        m_NewWindowSize.Width = pnl_ICD.MinimumSize.Width + pnl_top.MinimumSize.Width;
                    else
                        m_NewWindowSize.Width = MinimumWidth;
                    this.MinimumSize = m_NewWindowSize;

                    myCA.m_bIsHideLeftWindow = true;

                    // Only the left-panel branch records the display mode here.
                    m_CACurrDisplayMode = CEnum.CAMainUI.LeftWindow;
                }
                this.Visible = true;
                this.Activate();
                if (myConsole != null)
                {
                    // Keeps the console's copy of the panel flag equal to myCA's.
                    myConsole.m_bIsHideLeftWindow = myCA.m_bIsHideLeftWindow;
                }

                if (myCA.m_bIsHideLeftWindow)
                {
                    // With the panel shown in normal mode, the height is raised to at least
                    // fixedSizeForConsole.Height.
                    if (this.Height < fixedSizeForConsole.Height && myCA.bNormalMode == true)// Min Height for Normal Mode
                    {
                        this.Height = fixedSizeForConsole.Height;
                    }
                }
                bIsChangeMode = false;
                LoggerIF.CDebugLog.writeInfo("[LeftWindowMode] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + this.Size);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain - LeftWindowMode] " + ex.Message.ToString());
            }
        }

        #region resolution Helper
        /// <summary>
        /// true enables maximize, removes the border and allows resizing. false turns off maximize
        /// and resizing but leaves FormBorderStyle as it was.
        /// </summary>
        private void SetupDisplayResizeEnable(bool bAbleResize)
        {
            if (bAbleResize)
            {
                this.MaximizeBox = true;
                this.FormBorderStyle = FormBorderStyle.None;
                this.ResizeAble = true;// it is checked in LanguageLabelingForWindow too

            }
            else
            {
                this.MaximizeBox = false;

                this.ResizeAble = false;
            }
        }
        #endregion

        #endregion
    }
}
