/*
 * Drives the call controls of the main screen. One part turns the ICD operation menu items on or
 * off from the selected contact, the line status and the call state. Another part takes a number
 * from the dial box, through the off-hook button or the Enter key, and sends it down one of
 * several paths: predial onto a held call, consultation transfer, conference, hang up and call
 * again, or a plain call. IsDialDigitCase follows the same decisions without acting on them. Call
 * state, call mode, port type and the option table are static fields in CDataBuffer and
 * CClsCallControl, so every method here reads them as they are at the moment of the call.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ClientEngine.Controller;
using LoggerIF;
using ClientEngine.DataStructure;
using GlobalData;

namespace CA.Main
{
    internal partial class CScreen : Components.CForm.CPanelForm
    {
        /// <summary>
        /// Callers pass bDisableAll = true to turn off the login/logout and mobile/redirect pairs
        /// even when a contact is selected. The busy-line group of six items does not depend on
        /// this flag.
        /// </summary>
        internal void UpdateICDOperationButton(bool bDisableAll)
        {
            // Called from a non-UI thread, the method queues itself on the form's thread with
            // BeginInvoke and returns at once, so the menu changes happen later and
            // asynchronously.
            if (this.InvokeRequired)
            {
                BeginInvoke(new Delegate_UpdateICDOperationButton(UpdateICDOperationButton), new object[] { bDisableAll });
                return;
            }
            try
            {
                // With no contact selected, all twelve operation items are turned off and none of
                // the checks below run.
                if (this.currentContact == null)
                {
                    this.btnPhoneMobileToolStripMenuItem.Enabled = false;
                    this.redirectToolStripMenuItem.Enabled = false;
                    this.btnPhoneHomeToolStripMenuItem.Enabled = false;
                    this.loginToolStripMenuItem.Enabled = false;
                    this.btnVoiceMsgToolStripMenuItem.Enabled = false;
                    this.logoutToolStripMenuItem.Enabled = false;
                    this.btnSendEmailToolStripMenuItem.Enabled = false;
                    this.listenInToolStripMenuItem.Enabled = false;
                    this.btnWebAccessToolStripMenuItem.Enabled = false;
                    this.overrideToolStripMenuItem.Enabled = false;
                    this.btnChatToolStripMenuItem.Enabled = false;
                    this.takeOverToolStripMenuItem.Enabled = false;

                    return;
                }

                // This runs before the checks below that read m_bAutoTransfer.
                this.GetResultOfAutoTransfer();

                // The mobile/redirect pair can only be enabled when the contact's office line
                // reports AWAKE. Any other status turns both items off.
                if (GetContactStatus(this.currentContact["Phone_Office"].ToString()) == ClientEngine.DataStructure.CDataStrucMain.LineStatus.AWAKE)
                {
                    // The middle OR group is true whenever m_bAutoTransfer is false. When it is
                    // true, the group fails only for the "Conferenced" and "Ringing" states. For
                    // example, a "Ringing" state with auto-transfer on keeps the pair disabled,
                    // while "Talking" with auto-transfer on lets it through. No conference may be
                    // in progress, the ICD display box must be checked, the network tab must not
                    // be active and the LAN must be connected.
                    if ((CA.CallControl.CClsCallControl.GetCallControlInstance().IsOnGoingConference() == false) &&
                        ((CDataBuffer.strCallState != "Talking" &&
                        CDataBuffer.strCallState != "Conferenced" &&
                        CDataBuffer.strCallState != "Ringing")
                        || (CDataBuffer.strCallState == "Idle" || m_bAutoTransfer == false)
                        || (CDataBuffer.strCallState == "Talking" && m_bAutoTransfer == true))
                        && bDisableAll == false && chkbox_ICDDisplay.Checked && this.bIsNetworkTab == false && bIsLANConnected == true)
                    {
                        this.btnPhoneMobileToolStripMenuItem.Enabled = true;
                        this.redirectToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        this.btnPhoneMobileToolStripMenuItem.Enabled = false;
                        this.redirectToolStripMenuItem.Enabled = false;
                    }
                }
                else
                {
                    this.btnPhoneMobileToolStripMenuItem.Enabled = false;
                    this.redirectToolStripMenuItem.Enabled = false;
                }

                // The casts expect IsICDGroup to hold a bool and IsICDLogin an AgentLoginStatus. A
                // value of another type throws and ends up in the catch below. This pair is
                // enabled only while the contact is logged out of its ICD group.
                if ((bool)this.currentContact["IsICDGroup"] == true && (CDataStrucMain.AgentLoginStatus)this.currentContact["IsICDLogin"] == CDataStrucMain.AgentLoginStatus.Logout && bDisableAll == false && chkbox_ICDDisplay.Checked && bIsLANConnected == true)
                {
                    this.btnPhoneHomeToolStripMenuItem.Enabled = true;
                    this.loginToolStripMenuItem.Enabled = true;
                }
                else
                {
                    this.btnPhoneHomeToolStripMenuItem.Enabled = false;
                    this.loginToolStripMenuItem.Enabled = false;
                }

                // The opposite case: the logout pair is enabled only while the contact is logged
                // in to an ICD group.
                if ((bool)this.currentContact["IsICDGroup"] == true && (CDataStrucMain.AgentLoginStatus)this.currentContact["IsICDLogin"] == CDataStrucMain.AgentLoginStatus.Login && bDisableAll == false && chkbox_ICDDisplay.Checked && bIsLANConnected == true)
                {
                    this.btnVoiceMsgToolStripMenuItem.Enabled = true;
                    this.logoutToolStripMenuItem.Enabled = true;
                }
                else
                {
                    this.btnVoiceMsgToolStripMenuItem.Enabled = false;
                    this.logoutToolStripMenuItem.Enabled = false;
                }

                // The six items for a busy line need the contact's office line to be Busy and not
                // to be this client's own extension. This client must not be talking, conferenced
                // or ringing, and no conference may be in progress. BOSS and SECRETARY port types
                // never get these items.
                if (GetContactStatus(this.currentContact["Phone_Office"].ToString()) == CDataStrucMain.LineStatus.Busy && this.currentContact["Phone_Office"].ToString() != CDataBuffer.strExt &&
                    CDataBuffer.strCallState != "Talking" && CDataBuffer.strCallState != "Conferenced"
                    && CDataBuffer.strCallState != "Ringing" && chkbox_ICDDisplay.Checked && bIsNetworkTab == false
                    && bIsLANConnected == true && CA.CallControl.CClsCallControl.GetCallControlInstance().IsOnGoingConference() == false
                    && CDataBuffer.Port_Type != CDataStrucMain.PortType.BOSS && CDataBuffer.Port_Type != CDataStrucMain.PortType.SECRETARY)
                {
                    this.btnSendEmailToolStripMenuItem.Enabled = true;
                    this.listenInToolStripMenuItem.Enabled = true;
                    this.btnWebAccessToolStripMenuItem.Enabled = true;
                    this.overrideToolStripMenuItem.Enabled = true;
                    this.btnChatToolStripMenuItem.Enabled = true;
                    this.takeOverToolStripMenuItem.Enabled = true;
                }
                else
                {
                    this.btnSendEmailToolStripMenuItem.Enabled = false;
                    this.listenInToolStripMenuItem.Enabled = false;
                    this.btnWebAccessToolStripMenuItem.Enabled = false;
                    this.overrideToolStripMenuItem.Enabled = false;
                    this.btnChatToolStripMenuItem.Enabled = false;
                    this.takeOverToolStripMenuItem.Enabled = false;
                }

            }
            catch (Exception exception)
            {
                // Exceptions are logged and swallowed. Items already changed before the failure
                // keep their new state.
                CErrorLog.writeError("[CScreen-UpdateICDOperationButton]" + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Dialing from Dial Textbox
        /// </summary>
        /// <param name="sender">contain object, where the method called. must be that ListenInTextBox(cbDialBox)</param>
        /// <param name="e">contain states when KeyPress event fired.(no state: empty value)</param>
        internal void btnOffHook_Click(object sender, EventArgs e)
        {
            // Reaching the minimum digit count from the option table sets bIsCOLine. It is never
            // cleared here. With DM_Min_Digit = 4, "1234" sets the flag and "12" leaves it as it
            // was.
            if (cbDialBox.Text.Length >= (int)CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"])
            {
                CDataBuffer.bIsCOLine = true;
            }

            string strDialNum = string.Empty;
            // Accepts only the letter P, the digits, '#' and '*'. Because of the '*' quantifier,
            // an empty string also matches.
            string pattern = @"^[P0-9#*]*$";

            // In mode 0 any text is dialed. In mode 1 the text is dialed only if it matches the
            // pattern; otherwise the number stays empty and the box keeps its text. The call below
            // then passes bOffhook and bAnswerOrMakeCall as true, so an empty number answers a
            // waiting incoming call.
            if (CDataBuffer.iSearchDial.Equals(0) || (CDataBuffer.iSearchDial.Equals(1) && Regex.IsMatch(cbDialBox.Text, pattern)))
            {
                strDialNum = cbDialBox.Text;
                cbDialBox.Text = String.Empty;
            }

            //Y00WTE-9497: always pass true
            AutoTransferOrConfByOffhook(strDialNum, true, true, false);
        }

        /// <summary>
        /// Wrap function for call "ddd" method below
        /// </summary>
        /// <param name="strDialNum">Number need to normalize to Dialed Number</param>
        /// <param name="bOffhook">To check where it has been off-hook or not</param>
        /// <param name="bAnswerOrMakeCall">is answer or make call?</param>
        public void AutoTransferOrConfByOffhook(string strDialNum, bool bOffhook, bool bAnswerOrMakeCall, bool bAddNetworkPrefix, int pbxId)
        {
            // Same call with an empty access code and the caller's PBX id.
            AutoTransferOrConfByOffhook(strDialNum, bOffhook, bAnswerOrMakeCall, bAddNetworkPrefix, string.Empty, pbxId);
        }

        /// <summary>
        /// Wrap function for call "ddd" method below
        /// </summary>
        /// <param name="strDialNum">Number need to normalize to Dialed Number</param>
        /// <param name="bOffhook">To check where it has been off-hook or not</param>
        /// <param name="bAnswerOrMakeCall">is answer or make call?</param>
        public void AutoTransferOrConfByOffhook(string strDialNum, bool bOffhook, bool bAnswerOrMakeCall, bool bAddNetworkPrefix)
        {
            // Same call with an empty access code and this client's own server id as the PBX id.
            AutoTransferOrConfByOffhook(strDialNum, bOffhook, bAnswerOrMakeCall, bAddNetworkPrefix, string.Empty, CDataBuffer.OwnServerAscId);
        }

        /// <summary>
        /// The method want to sort all case when after press off-hook we sould  handle condition
        /// 1. Talking    button
        /// 2. Conferenced button
        /// 3. Ringing    button
        /// </summary>
        /// <param name="strDialNum">Number need to normalize to Dialed Number</param>
        /// <param name="bOffhook">To check where it has been off-hook or not</param>
        /// <param name="bAnswerOrMakeCall">is answer or make call?</param>
        public void AutoTransferOrConfByOffhook(string strDialNum, bool bOffhook, bool bAnswerOrMakeCall, bool bAddNetworkPrefix, string strAccessCode, int pbxId)
        {
            //In case of incoming call, offhook just need to answer the call and ignore rest of the operation.
            if ((bOffhook && bAnswerOrMakeCall && strDialNum.Equals(string.Empty)))
            {
                // With off-hook, the answer flag and an empty number, at least one waiting
                // incoming call is answered with AnswerOrMakeCall. SEC_WITHOUTLIST and NONE port
                // types return without answering. With no waiting call, the method falls through
                // and stops at the empty-number check.
                if (CA.CallControl.CClsCallControl.dtblIncomingCall.Rows.Count > 0)
                {
                    if (CDataBuffer.Port_Type == CDataStrucMain.PortType.SEC_WITHOUTLIST || CDataBuffer.Port_Type == CDataStrucMain.PortType.NONE)
                    {
                        // Return to avoid answer incoming call with empty call
                        return;
                    }
                    AnswerOrMakeCall(strDialNum, false);
                    return;
                }
            }

            // Only numbers that are not off-hook are passed through CDialModifier. Digits typed
            // into the dial box go out as typed.
            if (!bOffhook)
            {
                // On the my-list tab with PBX id 0, the modifier can also report an
                // Outlook-sourced number. If it does while a PbxNumber is configured, a message is
                // shown and nothing is dialed.
                if (this.bIsMyListTab && pbxId == 0)
                {
                    bool isOutlook = false;
                    strDialNum = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(strDialNum, strAccessCode, bAddNetworkPrefix, pbxId, ref isOutlook);

                    if (isOutlook == true && !String.IsNullOrEmpty(CDataBuffer.PbxNumber))
                    {
                        Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MXBMSG_CALLNG, Components.CDialog.CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, Components.CDialog.CMessageBox.iconType.Question);
                        return;
                    }
                }
                else
                {
                    strDialNum = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(strDialNum, strAccessCode, bAddNetworkPrefix, pbxId);
                }
            }

            // An empty number after normalization ends the method with no call made and no history
            // update.
            if (strDialNum.Equals(String.Empty))
            {
                return;
            }

            // The call of type "OffHook" is the target for predialed digits. BOSS and SECRETARY
            // ports fall back to the consultation call when there is none.
            string strHoldCallID = CA.CallControl.CClsCallControl.FindSpecificCallType("OffHook");

            if ((CDataBuffer.Port_Type == CDataStrucMain.PortType.BOSS || CDataBuffer.Port_Type == CDataStrucMain.PortType.SECRETARY) && string.IsNullOrEmpty(strHoldCallID))
            {
                strHoldCallID = CA.CallControl.CClsCallControl.FindConsultationCallID();
            }

            // While a conference is being set up or running and a hold is pending, the digits go
            // onto the off-hook call. None of the transfer or auto-transfer logic below runs, and
            // transferButton is left unchanged.
            if (!string.IsNullOrEmpty(strHoldCallID) && CA.CallControl.CClsCallControl.isExistHoldPending()
                && (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_INTIALCONFERENCE || CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_CONFERENCE))
            {
                CA.CallControl.CClsCallControl.GetCallControlInstance().PreDialDigits(strHoldCallID, strDialNum, true);
                // Add phone number to list used for checking to prevent dialing the same
                // number while the call is ringing.
                UpdateDialledHistory();
            }
            else
            {
                // In transfer mode, SetupNewCall gets the first chance. If it returns true,
                // nothing else happens, not even the history update or the transferButton reset.
                if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_TRANSFER)
                {
                    if (SetupNewCall(strDialNum) == true)
                    {
                        return;
                    }

                    // The digits go to the consultation call. The transfer is marked as ongoing,
                    // that call id is recorded as unscreened, and the call mode goes back to NONE.
                    // Without a consultation call nothing is dialed, but the code still continues
                    // to the transferButton reset.
                    string strNewCallID1 = CA.CallControl.CClsCallControl.FindConsultationCallID();

                    if (!string.IsNullOrEmpty(strNewCallID1))
                    {
                        CA.CallControl.CClsCallControl.GetCallControlInstance().PreDialDigits(strNewCallID1, strDialNum, true);
                        CDataBuffer.bTrasferOnGoing = true;
                        CDataBuffer.strUnscreenedCallID = strNewCallID1;
                        // Add phone number to list used for checking to prevent dialing the same
                        // number while the call is ringing.
                        UpdateDialledHistory();
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                    }
                }
                else
                {
                    // Auto-transfer comes from the P_Auto_Transfer option. BOSS and SECRETARY
                    // ports always get it, but only when the option is not DBNull. With DBNull and
                    // a BOSS port, it stays false.
                    bool bAutoTransfer = false;

                    if (CDataBuffer.dtblOption.Rows[0]["P_Auto_Transfer"] != System.DBNull.Value)
                    {
                        bAutoTransfer = (bool)CDataBuffer.dtblOption.Rows[0]["P_Auto_Transfer"];
                        bAutoTransfer = (CDataBuffer.Port_Type == CDataStrucMain.PortType.BOSS || CDataBuffer.Port_Type == CDataStrucMain.PortType.SECRETARY) ? true : bAutoTransfer;
                    }

                    string strConferenceCallID = CA.CallControl.CClsCallControl.FindSpecificCallType("Conferenced");
                    // While listening in on a conference, the conference call counts as the
                    // talking call. In every other case, the call in state "Talking" is used.
                    string strTalkingCallID = ((bool)CDataBuffer.pIsListenIn.First && !(strConferenceCallID.Equals(string.Empty)))
                        ? strConferenceCallID : CA.CallControl.CClsCallControl.FindSpecificCallType("Talking");

                    // The conference branch runs only when this client is not just listening in.
                    if (!string.IsNullOrEmpty(strConferenceCallID) && !(bool)CDataBuffer.pIsListenIn.First)
                    {
                        // With conference rows, something happens only when this client's
                        // extension started the conference. Otherwise the method goes straight to
                        // the final reset.
                        if (CA.CallControl.CClsCallControl.dtblConferenceCall != null && CA.CallControl.CClsCallControl.dtblConferenceCall.Rows.Count != 0)
                        {
                            string strOriginalConferenceCall = strConferenceCallID;
                            string initiator = CA.CallControl.CClsCallControl.dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_INITIATOR].ToString();

                            if (!string.IsNullOrEmpty(initiator))
                            {
                                if (initiator == CDataBuffer.strExt)
                                {
                                    // Without auto-transfer, the conference is hung up, the call
                                    // mode is reset, and the conference table and list are emptied
                                    // before the new number is dialed with follow-me.
                                    if (!bAutoTransfer)
                                    {
                                        CA.CallControl.CClsCallControl.GetCallControlInstance().HangUp(strConferenceCallID);
                                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;

                                        if (CA.CallControl.CClsCallControl.dtblConferenceCall != null && CA.CallControl.CClsCallControl.dtblConferenceCall.Rows.Count > 0)
                                        {
                                            CA.CallControl.CClsCallControl.dtblConferenceCall.Rows.Clear();
                                            CA.CallControl.CClsCallControl.GetCallControlInstance().listConferenceList.Clear();
                                        }

                                        CA.CallControl.CClsCallControl.GetCallControlInstance().CClsCallControl_MakeCallWithFollowMe(strDialNum);
                                    }
                                    else
                                    {
                                        // With auto-transfer, the existing conference call id is
                                        // stored as the primary id in the first row before the new
                                        // party is prepared. A failure is reported to the LDAP
                                        // layer as a failed call result.
                                        CA.CallControl.CClsCallControl.dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_PRIMARYID] = strOriginalConferenceCall;

                                        if (!CA.CallControl.CClsCallControl.GetCallControlInstance().PrepareConference(strConferenceCallID, strDialNum, true))
                                        {
                                            CA.Ldap.CLdap.GetInstance().MakeCallResult(string.Empty, false);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With a conference call but no conference rows, auto-transfer dials
                            // the new number while the conference stays up. Otherwise the
                            // conference is hung up first.
                            if (bAutoTransfer)
                            {
                                CA.CallControl.CClsCallControl.GetCallControlInstance().CClsCallControl_MakeCallWithFollowMe(strDialNum);
                            }
                            else if (!bAutoTransfer)
                            {
                                CA.CallControl.CClsCallControl.GetCallControlInstance().HangUp(strConferenceCallID);
                                CA.CallControl.CClsCallControl.GetCallControlInstance().CClsCallControl_MakeCallWithFollowMe(strDialNum);
                            }
                        }
                    }
                    else if (strTalkingCallID != "" && (bAutoTransfer || CDataBuffer.boDropTransfer))
                    {
                        //Confirm again this is transfer or UCD Drop Call operation
                        CDataBuffer.boDropTransfer = false;

                        // The boDropTransfer flag is cleared before this check, so it lasts for a
                        // single dial even when SetupNewCall takes over.
                        if (SetupNewCall(strDialNum) == true)
                        {
                            return;
                        }

                        // If the talking call is in the active-call table, its precondition check
                        // for PrepareTransfer decides the outcome. When that check returns false,
                        // or the call is not in the table, the transfer is prepared directly.
                        bool bConsult = false;

                        if (CMain.htActiveCalls.Contains(strTalkingCallID))
                        {
                            bConsult = ((CA.CallControl.CCallControl)CMain.htActiveCalls[strTalkingCallID]).CheckPreCondition(true, true,
                                CA.CallControl.CCallControl.SetPreCondition(CEnum.RQ_CALL.PrepareTransfer, strTalkingCallID, strDialNum, 0, string.Empty));
                        }
                        if (!bConsult)
                            CA.CallControl.CClsCallControl.GetCallControlInstance().PrepareTransferCall(strTalkingCallID, strDialNum);
                        // The transfer-ongoing flag and the unscreened call id are set whichever
                        // way the transfer was prepared.
                        CDataBuffer.bTrasferOnGoing = true;
                        CDataBuffer.strUnscreenedCallID = strTalkingCallID;
                        // Add phone number to list used for checking to prevent dialing the same
                        // number while the call is ringing.
                        UpdateDialledHistory();
                    }
                    else if (strTalkingCallID != "" && !bAutoTransfer)
                    {
                        // Without auto-transfer, a talking call is not transferred. Transfer mode
                        // is cleared, the current call is hung up, and then the new number is
                        // dialed.
                        if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_TRANSFER)
                        {
                            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                        }

                        CA.CallControl.CClsCallControl.GetCallControlInstance().HangUp(strTalkingCallID);
                        this.MakeCall(strDialNum);
                    }
                    else
                    {
                        // With no talking or conference call, a held off-hook call gets the
                        // digits. The transfer is marked as ongoing only when no transfer button
                        // was pressed or the manual one was.
                        if (!string.IsNullOrEmpty(strHoldCallID))
                        {
                            //To guarantee that we rightly use this button for Transfer operation and avoid problem when use transfer operation
                            if (CDataBuffer.transferButton == CData.TransferButton.None || CDataBuffer.transferButton == CData.TransferButton.ManualTransfer)
                            {
                                CDataBuffer.bTrasferOnGoing = true;
                            }
                            CA.CallControl.CClsCallControl.GetCallControlInstance().PreDialDigits(strHoldCallID, strDialNum, true);
                        }
                        else
                        {
                            // With no call of any kind, a plain new call is placed.
                            this.MakeCall(strDialNum);
                        }

                        string strICDDigits = "";

                        // Takes the digits of feature 54 from the feature list. If the number
                        // appears more than once, the last match wins.
                        foreach (CDataStructGetListMember.FeatureList iterfeatureList in CDataBuffer.lstFeatureList)
                        {
                            if (iterfeatureList.featureNo.Equals(54))
                            {
                                strICDDigits = iterfeatureList.featureDigits;
                            }
                        }

                        if (strICDDigits != "")
                        {
                            // A dialed number made of those digits followed by "1" or "0" is
                            // remembered. For example, with feature digits "*7", dialing "*71" or
                            // "*70" stores the number, while "*72" does not.
                            if (strDialNum == (strICDDigits + "1") || strDialNum == (strICDDigits + "0"))
                            {
                                strDialICDFeatDigits = strDialNum;
                            }
                        }
                    }
                }
                // Every path that gets this far, outside the conference predial branch, resets the
                // transfer button. Early returns skip this reset.
                CDataBuffer.transferButton = CData.TransferButton.None;
                // Add phone number to list used for checking to prevent dialing the same
                // number while the call is ringing.
                UpdateDialledHistory();
            }
        }

        /// <summary>
        /// Returns true only where AutoTransferOrConfByOffhook would predial onto a held off-hook
        /// call in its final branch. That means a non-empty number, not the conference predial
        /// case, no broadcast rows, not transfer mode, no conference or talking call, and an
        /// off-hook call present. In transfer mode it calls SetupNewCall, so that method's effects
        /// happen during this check.
        /// </summary>
        public bool IsDialDigitCase(string strDialNum, bool bAnswerOrMakeCall)
        {
            bool retVal = false;

            // An empty answer request while calls are waiting is never a digit case.
            if ((bAnswerOrMakeCall && strDialNum.Equals(string.Empty)))
            {
                if (CA.CallControl.CClsCallControl.dtblIncomingCall.Rows.Count > 0)
                    return retVal;
            }

            if (strDialNum.Equals(String.Empty))
            {
                return retVal;
            }

            #region condition2: Acting based on current call state
            // get the Id of the held call for the following swich-case process
            string strHoldCallID = CA.CallControl.CClsCallControl.FindSpecificCallType("OffHook");

            // When in the middle of a conference call, do not consider the states of the other
            // calls.  Pass the call through to the PreDial and associated processes.
            if (!string.IsNullOrEmpty(strHoldCallID) && CA.CallControl.CClsCallControl.isExistHoldPending()
                && (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_INTIALCONFERENCE || CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_CONFERENCE))
            {
                // The conference predial case is handled as predial, not as a digit case.
                return retVal;
            }
            else if (CA.CallControl.CClsCallControl.dtblBroadCast != null
                && CA.CallControl.CClsCallControl.dtblBroadCast.Rows.Count > 0)
            {
                // Any broadcast rows make the result false before the call state is looked at.
                return retVal;
            }
            else
            {

                if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_TRANSFER)
                {
                    // In transfer mode the result is always false, whatever SetupNewCall returns.
                    if (SetupNewCall(strDialNum) == true)
                    {
                        return retVal;
                    }
                }
                else
                {
                    bool bAutoTransfer = false;

                    // The option is read through CWrapManager here. The value cannot change the
                    // result, because both talking branches below return false.
                    if (CA.DataBase.CWrapManager.Get("P_Auto_Transfer") != DBNull.Value)
                        bAutoTransfer = (Boolean)CA.DataBase.CWrapManager.Get("P_Auto_Transfer");

                    string strTalkingCallID = CA.CallControl.CClsCallControl.FindSpecificCallType("Talking");
                    string strConferenceCallID = CA.CallControl.CClsCallControl.FindSpecificCallType("Conferenced");
                    if (!string.IsNullOrEmpty(strConferenceCallID) || (strTalkingCallID != "" && bAutoTransfer))
                    {
                        return retVal;
                    }
                    else if (strTalkingCallID != "" && !bAutoTransfer)
                    {
                        return retVal;
                    }
                    else
                    {
                        // Only a held off-hook call with no talking or conference call makes the
                        // result true.
                        if (!string.IsNullOrEmpty(strHoldCallID))
                        {
                            retVal = true;
                        }
                    }
                }

                return retVal;
            }
            #endregion condition2: Acting based on current call state
        }

        /// <summary>
        /// When Dial text box eventhandled by keypress event, we dialing
        /// </summary>
        /// <param name="sender">contain object, where the method called. must be that ListenInTextBox(cbDialBox)</param>
        /// <param name="e">contain states when KeyPress event fired.(no state: empty value)</param>
        private void cbDialBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same character set as the off-hook button: the letter P, the digits, '#' and '*'.
            string pattern = @"^[P0-9#*]*$";

            // Enter (character 13) dials or searches. Every other key only goes through the filter
            // below.
            if (e.KeyChar == (char)13)
            {
                if (cbDialBox.Text.Length >= (int)CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"])
                {
                    CDataBuffer.bIsCOLine = true;
                }

                // The search box text can also set bIsCOLine, so the flag is set if either box
                // reaches the minimum digit count.
                if (tbSearchBox.Text.Length >= (int)CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"])
                {
                    CDataBuffer.bIsCOLine = true;
                }

                string strDialNum = cbDialBox.Text;

                // Unlike the off-hook button, this passes bAnswerOrMakeCall as false. Pressing
                // Enter in an empty box therefore never answers an incoming call; it stops at the
                // empty-number check.
                if (CDataBuffer.iSearchDial.Equals(0) || (CDataBuffer.iSearchDial.Equals(1) && Regex.IsMatch(strDialNum, pattern)))
                {
                    cbDialBox.Text = String.Empty;

                    //Y00WTE-9497: always pass false
                    AutoTransferOrConfByOffhook(strDialNum, true, false, false);

                    e.Handled = true;
                    return;
                }

                // In search mode, Enter on text that is not a number selects the first contact row
                // and moves focus to the grid.
                if ((CDataBuffer.iSearchDial.Equals(1)) && (!Regex.IsMatch(strDialNum, pattern)))
                {
                    if (dgvContactList.Rows.Count > 0)
                    {
                        this.dgvContactList.Rows[0].Selected = true;
                        this.dgvContactList.Focus();
                    }

                    e.Handled = true;
                }
            }
            else if (Regex.IsMatch(e.KeyChar.ToString(), pattern) || (e.KeyChar == 8)
                || (char.IsControl(e.KeyChar) && !e.KeyChar.Equals('V') && !e.KeyChar.Equals('C') && !e.KeyChar.Equals('X'))
                || (!Regex.IsMatch(e.KeyChar.ToString(), pattern) && CDataBuffer.iSearchDial.Equals(1)))
            {
                // Accepts pattern characters, backspace (8) and control characters. In search mode
                // any character is accepted, so names can be typed.
                e.Handled = false;
            }
            else
            {
                // Rejects any other key in dial mode.
                e.Handled = true;
            }

            //Send DTMF to the remote terminal if there is a call in "RINGING" state.
            string strCallID = CA.CallControl.CClsCallControl.FindSpecificCallType(CDataBuffer.strCallState);

            // This runs after the filter for every key, including Enter and rejected keys. A tone
            // is sent only when the current call state is "Ringing" and a call in that state
            // exists.
            if (!strCallID.Equals(string.Empty) && CDataBuffer.strCallState == "Ringing")
            {
                int iPickUpGroup = 0;

                // DSP-469: Dial outside number with non-busy pickup group make unresponsive on LOG music on talk frame of CA Client
                DataRow row = CA.CallControl.CClsCallControl.dtblActiveCall.Rows.Find(strCallID);
                // The ringing call is looked up by key in the active-call table. If it is not
                // found, no tone is sent.
                if (row != null)
                {
                    string dcCallExtension = row["dcCallExtension"].ToString();

                    // A non-empty associated device other than "0" is used as a pickup group
                    // number, and the extension is sent empty. Otherwise the call's extension is
                    // used with group 0.
                    if (row["dcAssociatedDevice"].ToString() != "0" && row["dcAssociatedDevice"].ToString() != "")
                    {
                        dcCallExtension = "";
                        iPickUpGroup = int.Parse(row["dcAssociatedDevice"].ToString());
                    }

                    CClientEngineClientIF.SendDTMF(dcCallExtension, iPickUpGroup, strCallID, e.KeyChar.ToString());
                }
            }
        }

        /// <summary>
        /// Call when press on On-hook button and hang up or drop the call
        /// </summary>
        /// <param name="sender">contain object, where the method called. must be that btnOnHook</param>
        /// <param name="e">contain states when KeyPress event fired.(no state: empty value)</param>
        internal void btnOnHook_Click(object sender, EventArgs e)
        {
            // Whether the call is hung up or dropped is decided inside CClsCallControl.
            CA.CallControl.CClsCallControl.GetCallControlInstance().HangUpOrDropCall();
        }

        private void cContactListPopup_OpBtnClickEvent(object sender, Components.CCustomItems.EventArgs<int> e)
        {
            CDebugLog.writeInfo("[Main-Operation] Operation from contact popup");
            // The popup passes true as the second argument, while the one-argument overload below
            // passes false.
            ExecuteOperation(e.Value1, true);
        }

        /// <summary>
        /// Check the acction and executes this
        /// </summary>
        /// <param name="iIndex">Contain value to express that the acction is performed (iIndex = 1: Phone mobile , iIndex = 2: Phone home,
        ///                                                                    iIndex = 3: Voice message, iIndex = 4: Send email
        ///                                                                    iIndex = 5: Web access, iIndex = 6: Chat)</param>
        private void ExecuteOperation(int iIndex)
        {
            // The operation runs with false as the second argument, unlike the contact popup path,
            // which passes true.
            ExecuteOperation(iIndex, false);
        }
    }
}
