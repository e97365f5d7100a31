/*
 * Handles several CScreen tasks: speed-dial calls, closing child windows when the connection is
 * rebuilt, building an automatic absent message when the idle timer fires, refreshing absent
 * messages in the background, dial box paste and search input, window message routing, and the
 * chat setup chain. A chat starts in OpenChatSession, which asks for the party's login state.
 * Chat_GetLoginState then asks for the party's IP address, and Chat_GetIPAddressReturn hands a
 * successful reply to GetIPAddressSuccess, which opens the session through m_ChatController. Two
 * shared values run through these steps: CDataBuffer.ChatCallBackExtensionList, which marks
 * call-back parties, and strOutlookChatExt, which many of the abort paths reset to empty.
 */
using ClientEngine.Controller;
using CA.Functionlist;
using CA.Function_Key;
using ClientEngine.DataStructure;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using AxWMPLib;
using CA;
using CA.CallControl;
using CA.Chat;
using CA.Common;
using CA.DataBase;
using CA.ExtensionSetting;
using CA.Ldap;
using CA.Main;
using CA.Outside_Line_Setting;
using Components.CCustomItems;
using Components.CDialog;
using LdapCommunicationsHelper;
using Microsoft.Win32;
namespace CA.Main
{
    internal partial class CScreen : Components.CForm.CPanelForm
    {
        /// <summary>
        /// Speed-dial handler; a null Value1 is ignored. The length of the number is compared with
        /// DM_Min_Digit from the first options row. For example, with DM_Min_Digit 5, "123456"
        /// (length 6) sets bIsCOLine to true and "1234" leaves it as it was, because this handler
        /// only ever sets it to true.
        /// </summary>
        void sd_SDMakeCall(object sender, Components.CCustomItems.EventArgs<string> e)
        {
            if (e.Value1 != null)
            {
                string strDialling = e.Value1.ToString();

                if (e.Value1.ToString().Length >= (int)CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"])
                {
                    //Depends on the length of speed dial number
                    GlobalData.CData.bIsCOLine = true;
                }
                // The number is passed unchanged, whichever branch was taken above.
                AutoTransferOrConfByOffhook(strDialling, true, false, false);
            }
        }

        


        /// <summary>
        /// Closes the History, options and new-contact forms, hides the three context menus, and
        /// closes the extension setting and outside-line group screens. Each form field is set to
        /// null after Close so that the next open builds a new instance. The IsDisposed checks stop
        /// Close from running on a form that is already gone.
        /// </summary>
        public void ReconnectionFlag()
        {
            if (this.History != null && !this.History.IsDisposed)
            {
                this.History.Close();
                this.History = null;
            }

            if (op != null && !op.IsDisposed)
            {
                op.bClose = false;
                op.CloseSubOptions();
                op.Close();
                op = null;
            }

            if (newContact != null && !newContact.IsDisposed)
            {
                newContact.Close();
                newContact = null;
            }

            if (ContactRightMenu.Visible)
            {
                ContactRightMenu.Hide(); 
            }
            if (MSWMenu.Visible)
            {
                MSWMenu.Hide(); 
            }
            if (ContactRightMenuOnSpace.Visible)
            {
                ContactRightMenuOnSpace.Hide(); 
            }

            if (m_ExtensionSettingIF != null)
            {
                // Only the screen is closed; m_ExtensionSettingIF itself is kept.
                if (m_ExtensionSettingIF.m_ExtSettingScreen != null && !m_ExtensionSettingIF.m_ExtSettingScreen.IsDisposed)
                {
                    m_ExtensionSettingIF.m_ExtSettingScreen.Close();
                }
            }

            if (m_OutsideLineIF != null)
            {
                if (m_OutsideLineIF.m_OutsideLineGroupScreen != null && !m_OutsideLineIF.m_OutsideLineGroupScreen.IsDisposed)
                {
                    m_OutsideLineIF.m_OutsideLineGroupScreen.Close(); 
                }
            }
            if (m_FunctionKey != null)
            {
                // The first call made while the function key bar exists only sets m_bIsHibernate.
                // Later calls take the full hibernation path below.
                if (m_bIsHibernate)
                {
                    LoggerIF.CDebugLog.writeInfo("[CScreen] - Hibernation: Function Key");
                    // The visibility is read before CloseFunctionKeyBar and written back to
                    // m_IsFunctionKeyOpen afterwards, so the flag holds the state from before
                    // closing. It is also saved as "TRUE" or "FALSE" in row 0 of dtblFunctionKey,
                    // and that table is written back through CWrapManager.
                    bool fk_visible = m_FunctionKey.Visible;
                    CFunctionKeyActions.LANDisconnectedEvent();
                    CloseFunctionKeyBar();
                    m_IsFunctionKeyOpen = fk_visible;
                    CDataBuffer.dtblFunctionKey.Rows[0]["Parameter"] = (fk_visible) ? "TRUE" : "FALSE";
                    CWrapManager.UpdateTable(CDataBuffer.dtblFunctionKey, CEnum.DBTBL_INTEGER.db_functionKey);
                }
                else
                {
                    m_bIsHibernate = true;
                }

            }
            // If the LDAP window is open, it is told the call ended by calling
            // OnEndMakeCall(true).
            if (CLdap.GetInstance().m_isLdapOpen)
            {
                CLdapInterface.OnEndMakeCall(true);
            }
        }

        /// <summary>
        /// Builds "&lt;day&gt; &lt;time&gt;" and sets it as the own extension's absent message, but
        /// only when dmFunctionList.Tag is an empty string. The timer is stopped and
        /// bIsAutoAbsentMsgSet is set whether or not a message was built, so the tick fires once
        /// until the timer is enabled again.
        /// </summary>
        private void IdleTimer_Tick(object sender, System.EventArgs e)
        {
            LoggerIF.CDebugLog.writeInfo("[Main] Idle Time Up. Auto Absent Msg set.");
            if (dmFunctionList.Tag.ToString() == String.Empty)
            {
                bool bIsEnglishDateFormat = false;

                // 12-hour English format is used only when SELECTED_LANG is 0 and PRE_LANG is
                // EN_UK or EN_US; every other setting gets 24-hour time.
                if ((int)CDataBuffer.dtblOption.Rows[0]["SELECTED_LANG"] == 0 && (CDataBuffer.dtblOption.Rows[0]["PRE_LANG"].ToString() == "EN_UK" || CDataBuffer.dtblOption.Rows[0]["PRE_LANG"].ToString() == "EN_US"))
                {
                    bIsEnglishDateFormat = true;
                }
                else
                {
                    bIsEnglishDateFormat = false;
                }

                string sAutoAbsentMessage = "";
                string strAmPm = "";
                string strHH = "";

                DateTime now = DateTime.Now;

                // DayOfWeek runs from 0 (Sunday) to 6 (Saturday), so every day matches exactly one
                // case.
                switch ((int)now.DayOfWeek)
                {
                    case 0: sAutoAbsentMessage += CConstant.GetInstance.DDD_SUN; break;
                    case 1: sAutoAbsentMessage += CConstant.GetInstance.DDD_MON; break;
                    case 2: sAutoAbsentMessage += CConstant.GetInstance.DDD_TUE; break;
                    case 3: sAutoAbsentMessage += CConstant.GetInstance.DDD_WED; break;
                    case 4: sAutoAbsentMessage += CConstant.GetInstance.DDD_THU; break;
                    case 5: sAutoAbsentMessage += CConstant.GetInstance.DDD_FRI; break;
                    case 6: sAutoAbsentMessage += CConstant.GetInstance.DDD_SAT; break;
                }

                if (bIsEnglishDateFormat)
                {
                    // Chooses the AM/PM suffix by hour: 0 gives AM, 1 to 11 give AM, 12 gives PM,
                    // and 13 to 23 give PM.
                    int iHH = now.Hour;  //change hour to 12 hour format

                    if (iHH == 0)
                    {
                        iHH += 12;
                        strAmPm = CConstant.GetInstance.DDD_AM;
                    }
                    else if (iHH == 12)  // 12 noon
                    {
                        strAmPm = CConstant.GetInstance.DDD_PM;
                    }
                    else if (iHH > 12)
                    {
                        strAmPm = CConstant.GetInstance.DDD_PM;
                        iHH = iHH - 12;
                    }
                    else   // before 12 noon
                    {
                        strAmPm = CConstant.GetInstance.DDD_AM;
                    }
                    strHH = Convert.ToString(iHH);
                    if (strHH.Length == 1)
                    {
                        strHH = "0" + strHH;
                    }
                }
                if (bIsEnglishDateFormat)
                {
                    // "hh" is the invariant 12-hour clock with a leading zero, so 15:07 gives
                    // "03:07" followed directly by the PM constant, with no space. The 24-hour
                    // branch below would give "15:07" instead.
                    sAutoAbsentMessage = sAutoAbsentMessage + " " + System.DateTime.Now.ToString("hh:mm", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                    sAutoAbsentMessage += strAmPm;
                }
                else
                {
                    sAutoAbsentMessage = sAutoAbsentMessage + " " + System.DateTime.Now.ToString("HH:mm", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                }
                // Messages shorter than 16 characters are padded. The space count is taken before
                // " -" is appended. For a 9-character message, 13 - 9 = 4 spaces, giving 9 + 2 + 4
                // + 1 = 16 characters. For lengths 13 to 15 the count is zero or negative, so the
                // loop adds nothing; a 14-character message becomes 17 characters ending in " -*".
                // Messages of 16 or more characters are left unchanged.
                if (sAutoAbsentMessage.Length < 16)
                {
                    int iSemiColonPosition = 13 - sAutoAbsentMessage.Length;
                    sAutoAbsentMessage += " -";
                    for (int iSpace = 0; iSpace < iSemiColonPosition; iSpace++)
                    {
                        sAutoAbsentMessage += " ";
                    }
                    sAutoAbsentMessage += "*";
                }

                // bCAsetAutoAbsentMsg records that this message was set by the idle timer rather
                // than by the user, and the absent-message icon index is reset to 0.
                Functionlist.FunctionExecution.SetAbsentMessage(CDataBuffer.strExt, sAutoAbsentMessage, CDataBuffer.UMPresenceNo);
                bCAsetAutoAbsentMsg = true;

                AbsentMessageIcon.currIcon = 0;

            }
            IdleTimer.Enabled = false;
            bIsAutoAbsentMsgSet = true;
        }

        /// <summary>
        /// Name      : UpdateAbsentMessage_DoWork
        /// Description  : For update absent message
        /// </summary>
        /// <param name="sender"> Object sender </param>
        /// <param name="e"> Object e </param>
        /// <remarks></remarks>
        private void UpdateAbsentMessage_DoWork(object sender, DoWorkEventArgs e)
        {

            // e.Argument must be a bool. Anything else throws on the cast, and the exception is
            // caught and logged below. Both branches set CounterLoginState to 123. Only the false
            // branch saves dtblContactList into TempBuffer. The true branch sends the request only
            // when m_dtblTemp exists. A false result from GetAllAbsentMessage calls
            // UpdateProgressBar(false).
            try
            {
                bool bHuntGroupUpdateAbsentMsg = (bool)e.Argument;
                if (!bHuntGroupUpdateAbsentMsg)
                {
                    CDataBuffer.CounterLoginState = 123;
                    CDataBuffer.TempBuffer = CDataBuffer.dtblContactList;
                    if (!CClientEngineClientIF.GetAllAbsentMessage(CDataStrucServerInfor.serverType.ownServer))
                    {
                        UpdateProgressBar(false);
                    }
                }
                else
                {
                    CDataBuffer.CounterLoginState = 123;
                    if (CScreen.m_dtblTemp != null)
                    {
                        if (!CClientEngineClientIF.GetAllAbsentMessage(CDataStrucServerInfor.serverType.ownServer))
                        {
                            UpdateProgressBar(false);
                        }  
                    }
                    
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-UpdateAbsentMessage_DoWork]" + ex.Message.ToString());
            }
            
        }

        /// <summary>
        /// Marks that the next TextChanged comes from a paste, so only pasted text is reformatted.
        /// </summary>
        private void cbDialBox_PasteActionReceived(object sender, EventArgs e)
        {
            bDialBoxPaste = true;
        }

        /// <summary>
        /// When iSearchDial is 1, the dial box acts as a search box, so entering it refreshes the
        /// search grid.
        /// </summary>
        private void cbDialBox_Enter(object sender, EventArgs e)
        {
            if (CDataBuffer.iSearchDial.Equals(1))
            {
                tbSearchBox_UpdateSearchGridViewMainMenu(sender, e);
            }
        }

        private void cbDialBox_TextChanged(object sender, EventArgs e)
        {
            string text = cbDialBox.Text;
            if (bDialBoxPaste == true)
            {
                // The flag is cleared before cbDialBox.Text is assigned. That assignment raises
                // TextChanged again, and the second pass must not reformat the text a second time.
                bDialBoxPaste = false;

                if (CDataBuffer.iSearchDial.Equals(0))
                {
                    int PrevSelectionLength = cbDialBox.SelectionStart,
                        PrevTextBoxLenght = text.Length;

                    // In dial mode (iSearchDial 0), pasted text is normalised, cut to 32
                    // characters, and stripped of every '+'.
                    string modifiedNumber = CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(cbDialBox.Text, string.Empty, false);

                    if (modifiedNumber.Length > 32)
                        modifiedNumber = modifiedNumber.Remove(32);

                    cbDialBox.Text = Regex.Replace(modifiedNumber, Regex.Escape("+"), "");

                    // Moves the caret left by the amount the text shrank. For example, a caret at
                    // 12 in a 12-character paste that becomes 9 characters ends at 9.
                    if (PrevTextBoxLenght != cbDialBox.Text.Length)
                        PrevSelectionLength -= (PrevTextBoxLenght - cbDialBox.Text.Length);

                    cbDialBox.SelectionStart = PrevSelectionLength;
                }
            }

            if (CDataBuffer.iSearchDial.Equals(1))
            {
                // In search mode the text is capped at 41 characters. The assignment re-enters
                // this handler, and on that pass the text is short enough to go straight to the
                // search.
                if (cbDialBox.Text.Length > 41)
                {
                    cbDialBox.Text = cbDialBox.Text.Remove(41);
                }
                tbSearchBox_TextChanged(sender, e);
            }
        }



        private void dgvContactList_KeyPress(object sender, KeyPressEventArgs e)  //to avoid (\t) txt something 
        {
            // Character 9 is Tab. Marking it handled keeps it out of the grid cell.
            if (e.KeyChar == (char)9)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// A WM_VMA message sets bIsCalltoVM and then calls the group returned by GetVMGroup.
        /// WM_AUTOIDLE cancels the idle state. WM_HOTKEY (0x0312) goes to ProcessHotkey. Message
        /// 123 returns early and never reaches the base form. Every other message, including WM_VMA
        /// and WM_AUTOIDLE after they are handled, still goes on to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_HOTKEY = 0x0312;
            if (m.Msg != 0 && m.Msg == (int)WM_VMA)
            {
                string strVg = CClsCallControl.GetCallControlInstance().GetVMGroup();
                CDataBuffer.bIsCalltoVM = true;
                MakeCall(strVg);
            }
            if (m.Msg == WM_AUTOIDLE)
            {
                CancelIdle();
            }

            switch (m.Msg)
            {
                case WM_HOTKEY:
                    ProcessHotkey(m);
                    break;
                case 123:
                    return;
            }
            base.WndProc(ref m);
        }

        public void ChatCallBackFilter(string loginExtension)
        {
            // A chat is opened only for extensions waiting in the call-back list, and always on
            // the own server.
            if (CDataBuffer.ChatCallBackExtensionList.Contains(loginExtension))
            {
                LoggerIF.CDebugLog.writeInfo("[CScreen][ChatCallBackFilter]Chat call back prompt for extension: " + loginExtension);
                OpenChatSession(loginExtension, true, CDataBuffer.OwnServerAscId);
            }
        }

        public void OpenChatSession(string chatPartyExtNumber, bool bIsChatCallBack, int iPBXAscID)
        {
            try
            {
                // Chatting with your own extension on your own server is refused with an error.
                if (iPBXAscID == CDataBuffer.OwnServerAscId && chatPartyExtNumber.Equals(CDataBuffer.strExt))
                {
                    CChatErrorMessageHandle.DisplayChatErrorMessage(ErrorMessageType.ChatWithOwnExtension);

                    if (strOutlookChatExt.Equals(chatPartyExtNumber))
                    {
                        strOutlookChatExt = string.Empty;
                    }
                    return;
                }

                string strPBXIP = CDataBuffer.strIP;
                bool bIsOwnServer = true;
                // A party on another server must be found by SelectOwnOrNetworkComContact. Its
                // server IP then replaces the own PBX IP. If no contact is found, a failure
                // message is shown and the chat is not started.
                if (iPBXAscID != CDataBuffer.OwnServerAscId)
                {
                    DataRow comContactRow = null;
                    comContactRow = SelectOwnOrNetworkComContact(chatPartyExtNumber, iPBXAscID);                       
                    if (comContactRow != null)
                    {
                        strPBXIP = DataAccess.clsNetworkOperationData.m_singleton.GetServerIPAddress(iPBXAscID);
                        bIsOwnServer = false;
                        comContactRow.CancelEdit();
                        comContactRow = null;
                    }
                    else
                    {
                        Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CHAT_FAILESTABLISHCHAT);

                        if (strOutlookChatExt.Equals(chatPartyExtNumber))
                        {
                            strOutlookChatExt = string.Empty;
                        }
                        return;
                    }
                }

                // If a session with this party already exists, the party is taken off the
                // call-back list and no new request is sent.
                if (m_ChatController.IsCurrentChatSession(chatPartyExtNumber, bIsOwnServer, strPBXIP))
                {
                    if (CDataBuffer.ChatCallBackExtensionList.Contains(chatPartyExtNumber))
                    {
                        CDataBuffer.ChatCallBackExtensionList.Remove(chatPartyExtNumber);
                    }

                    return;
                }

                // Starts the asynchronous chain, whose reply comes back in Chat_GetLoginState.
                CClientEngineClientIF.GetCALoginStateForBasicModeChat(chatPartyExtNumber,iPBXAscID);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("OpenChatSession: " + ex.Message);
                if (strOutlookChatExt.Equals(chatPartyExtNumber))
                {
                    strOutlookChatExt = string.Empty;
                }
            }
        }

        public void StartChatEngine()
        {
            // Creates the controller and wires its two delegates only once. RegisterCAIPAddress
            // runs on every call, even when the controller already exists.
            try
            {
                if (this.m_ChatController == null)
                    {
                        this.m_ChatController = new CCAChatController();
                        this.m_ChatController.Register_SetDialBoxNumberDelegate(new
                            CCAChatController.SetDialBoxNumber_Event(this.SetDialBoxNumber));

                        this.m_ChatController.Register_CheckConferencePortDelegate(new
                            CCAChatController.CheckConferencePort_Event(this.CheckConferencePortResult));
                    }

                    this.m_ChatController.RegisterCAIPAddress();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("StartChatEngine: " + ex.Message);
            }
        }

        public void DisposeChatController()
        {
            if (m_ChatController != null)
            {
                // The field is set to null so that a later StartChatEngine builds a new
                // controller.
                m_ChatController.Dispose();
                m_ChatController = null;
            }
        }

        public void GetIPAddressSuccess(CDataStrucPBXControl.GetCAIPAddress result)
        {
            
            // Does nothing when no controller exists. Another server's IP and port are used only
            // if the reply's ascId differs from the own one and a network login is active;
            // otherwise the own PBX IP and port stay in use.
            if (m_ChatController != null)
            {
                string strPBXIP = CDataBuffer.strIP;
                bool bIsOwnServer = true;
                int iPBXPort = CDataBuffer.intPBXPort;
                if (result.ascId != CDataBuffer.OwnServerAscId)
                {
                    if (DataAccess.clsNetworkOperationData.m_singleton.IsNetworkLogin)
                    {
                        strPBXIP = DataAccess.clsNetworkOperationData.m_singleton.GetServerIPAddress(result.ascId, ref iPBXPort);
                        bIsOwnServer = false;
                    }
                }

                // Call-back membership is read before the entry is removed, so the checks below
                // still know that this was a call-back.
                bool isChatCallBack = CDataBuffer.ChatCallBackExtensionList.Contains(result.targetCallNo);
                if (CDataBuffer.ChatCallBackExtensionList.Contains(result.targetCallNo))
                {
                    CDataBuffer.ChatCallBackExtensionList.Remove(result.targetCallNo);
                }
                string targetCallNo = result.targetCallNo;
                                
                // A call-back that arrives when the maximum number of sessions is open is answered
                // with a message (contact name, number and a login-now line) instead of a new
                // session.
                if (isChatCallBack && m_ChatController.IsMaxChatSessionReach())
                {
                    StringBuilder msg = new StringBuilder();
                    msg.Append(CContactName.GetInstance.GetContactNameInPriority(targetCallNo, CContactName.PriorityType.Chat, strPBXIP, iPBXPort));
                    msg.Append("\n");
                    msg.Append(targetCallNo);
                    msg.Append("\n");
                    msg.Append(CConstant.GetInstance.CHAT_MBX_LOGINNOW);
                    // The button the user picks is not read here. The box is closed and disposed
                    // as soon as showMsg returns.
                    CMessageBox box = new CMessageBox();
                    box.showMsg(msg.ToString(),
                                CMessageBox.buttontype.OKCancel,
                                CConstant.GetInstance.CHAT_LBL_CHATCALLBACK,
                                CMessageBox.iconType.Information);
                    box.Close();
                    box.Dispose(); box = null;

                    if (strOutlookChatExt.Equals(targetCallNo))
                    {
                        strOutlookChatExt = string.Empty;
                    }
                    return;
                }


                DataRow comContactRow = null;

                comContactRow = SelectOwnOrNetworkComContact(targetCallNo, result.ascId);
                if (comContactRow != null)
                {

                    Boolean IsChatEnable = false;
                    // If the value cannot be parsed, TryParse leaves IsChatEnable false, so the
                    // party counts as chat-disabled. A party with no contact row is not blocked by
                    // this check.
                    Boolean.TryParse(comContactRow["blChatAvailable"].ToString(), out IsChatEnable);

                    if (!IsChatEnable)
                    {

                        String msg;

                        msg = string.Empty;
                        msg += CConstant.GetInstance.ES_EXTENSION;
                        msg += targetCallNo;
                        msg += CConstant.GetInstance.CHAT_MBX_CHATDISABLECBCANCEL;

                        CMessageBox box = new CMessageBox();
                        box.showMsg(msg,
                                    CMessageBox.buttontype.OKCancel,
                                    CConstant.GetInstance.CHAT_LBL_CHATCALLBACK,
                                    CMessageBox.iconType.Information);
                        box.Close();
                        box.Dispose(); box = null;

                        if (strOutlookChatExt.Equals(targetCallNo))
                        {
                            strOutlookChatExt = string.Empty;
                        }
                        return;
                    }
                }
                
                // Opens the session with the party's own IP and port from the reply, plus the PBX
                // address worked out above.
                m_ChatController.OpenNewChatSession(result.targetCallNo, result.ipAddress, (int)result.port, bIsOwnServer, strPBXIP, iPBXPort);
 
            }
        }

        public void Chat_GetIPAddressReturn(CDataStrucPBXControl.GetCAIPAddress result)
        {
            // On failure, the error is shown only for parties not in the call-back list, so failed
            // call-backs give no error message. Their list entry is not removed here.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                GetIPAddressSuccess(result);
            }
            else
            {
                if (!CDataBuffer.ChatCallBackExtensionList.Contains(result.targetCallNo))
                {
                    CChatErrorMessageHandle.DisplayChatErrorMessage(ErrorMessageType.FailToConnectParty);
                }

                if (strOutlookChatExt.Equals(result.targetCallNo))
                {
                    strOutlookChatExt = string.Empty;
                }
            }
        }
        
        /// <summary>
        /// With an access code, the number is built as feature number 4, then the access code, then
        /// the number; for example, feature F, code "12" and number "345" give F + "12345". If
        /// SetupNewCall accepts it, the box is cleared. Otherwise the call goes through
        /// AutoTransferOrConfByOffhook on the own server, and the box shows the number without the
        /// prefix. The dialled history is updated in both cases.
        /// </summary>
        public void SetDialBoxNumber(string dialingNumber, bool bPBXAccessCode, string pbxAccessCode)
        {
            string dialNumber = string.Empty;
            if (bPBXAccessCode)
            {
                dialNumber = GlobalData.CGlobalDialModifier.GetInstance().GetFeatureNum(4) + pbxAccessCode;
            }
            dialNumber += dialingNumber;

            if (SetupNewCall(dialNumber))
            {
                cbDialBox.Text = string.Empty;
            }
            else
            {
                AutoTransferOrConfByOffhook(dialNumber, true, false, false, string.Empty, CDataBuffer.OwnServerAscId);
                cbDialBox.Text = dialingNumber;
            }

            UpdateDialledHistory();
        }
        #region Chat request

        public void Chat_GetLoginState(List<CDataStrucPBXControl.CALoginState> list, int serverType)
        {

            // A null or empty list returns at once, without an error and without clearing
            // strOutlookChatExt. For a logged-out party, the state is recorded with
            // SingleLoginState, an error is shown unless the party is a call-back, and the chat is
            // abandoned. Only the first entry of the list is ever used.
            if (list == null || list.Count < 1 || list[0].solbetorCaType == CDataStrucMain.ExtensionStatus.logout)
            {
                if (list == null || list.Count < 1)
                {
                    return;
                }

                if (list[0].solbetorCaType == CDataStrucMain.ExtensionStatus.logout)
                {
                    SingleLoginState(list[0].solbetorExtNumber, list[0].solbetorCaType, serverType);
                }

                if (!CDataBuffer.ChatCallBackExtensionList.Contains(list[0].solbetorExtNumber))
                {
                    CChatErrorMessageHandle.DisplayChatErrorMessage(ErrorMessageType.PartyNotLogon);
                }

                if (strOutlookChatExt.Equals(list[0].solbetorExtNumber))
                {
                    strOutlookChatExt = string.Empty;
                }
                return;
            }
            // A party that is logged in moves the chain on to the IP address request, whose reply
            // comes back in Chat_GetIPAddressReturn.
            CClientEngineClientIF.GetCAIPAddress(list[0].solbetorExtNumber,serverType);
        }

        public void Chat_PartyLoginLogoutCA(string strExtNum, int serverType, CDataStrucMain.ExtensionStatus extensionStatus)
        {
            // Finds the server the same way GetIPAddressSuccess does. Any status other than logout
            // re-enables the send button for that party; logout is passed to the controller's
            // PartyLoginLogoutCA.
            if (m_ChatController != null)
            {
                string strPBXIP = CDataBuffer.strIP;
                bool bIsOwnServer = true;
                if (serverType != CDataBuffer.OwnServerAscId)
                {  
                   if(DataAccess.clsNetworkOperationData.m_singleton.IsNetworkLogin)
                   {
                       strPBXIP = DataAccess.clsNetworkOperationData.m_singleton.GetServerIPAddress(serverType);              
                       bIsOwnServer = false;
                   }
                }

                if (extensionStatus != CDataStrucMain.ExtensionStatus.logout)
                {
                    m_ChatController.DisableOrEnableSendButton(strExtNum, bIsOwnServer, strPBXIP, true);
                }
                else
                {
                    m_ChatController.PartyLoginLogoutCA(strExtNum, bIsOwnServer, strPBXIP);
                }
            }
        }

        public void Chat_CloseAllOpeningChatSession()
        {
            // Check all the opening child form (Chat) and close it

            if (m_ChatController != null)
            {
                // Does nothing if the chat engine was never started.
                m_ChatController.CloseAllOpeningForm();
            }
        }


        #endregion

        #region Check conference port

        public void CheckConferencePortRequest(CDataStrucPBXControl.GetCAIPAddress result)
        {

            string strPBXIP = CDataBuffer.strIP;
            bool bIsOwnServer = true;
            // Here a remote server is any ascId greater than 1 while a network login is active,
            // rather than a comparison with OwnServerAscId.
            if (result.ascId > 1)
            {
                if (DataAccess.clsNetworkOperationData.m_singleton.IsNetworkLogin)
                {
                    strPBXIP = DataAccess.clsNetworkOperationData.m_singleton.GetServerIPAddress(result.ascId);
                    bIsOwnServer = false;
                }
            }

            // This assumes StartChatEngine has already created m_ChatController, because the field
            // is not checked for null here.
            m_ChatController.SendConferencePortRequest(result.targetCallNo, result.ipAddress, (int)result.port, bIsOwnServer, strPBXIP);

        }

        /// <summary>
        /// Called through the delegate registered in StartChatEngine. It passes the dialled number
        /// and conference port to OnConferencePortResult subscribers, and does nothing when there
        /// are none.
        /// </summary>
        public void CheckConferencePortResult(string dialingNumber, int confPort)
        {
            // Set the conference port value to the event rising.

            if (this.OnConferencePortResult != null)
            {
                this.OnConferencePortResult(this, new EventArgs<string, int>(dialingNumber, confPort));
            }
        }
        #endregion
    }
}
