/*
 * Handles a group of the main call screen's operations: dialling and answering through the
 * call-control classes, refreshing the dial box from the shared dial-history table, and restarting
 * the auto-idle timer. It also runs the global copy-and-call hotkey, which pulls text from the
 * foreground window through the clipboard and passes it to AutoTransferOrConfByOffhook. Contact
 * dialling picks the first usable number from the selected contact row. The voice-mail path either
 * launches an external helper program with command-line arguments or dials the voice-mail group.
 * The rest builds the forwarding and do-not-disturb status labels and switches between the full
 * and compact ICD group windows, each of which gets a callback that opens the other; most shared
 * state lives in static CDataBuffer and GlobalData.CData fields and in this form's fields.
 */
using GlobalData.DataStructure;
using CA.Functionlist;
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;

using ClientEngine.DataStructure;
using CA.CallControl;
using GlobalData;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;
using Components.CDialog;
using Components.CForm;
using Components.CCustomItems;


using Microsoft.Win32;
using GlobalData.DataStructure;

namespace CA.Main
{
    /// <summary>
    /// Class defintion for CScreen
    /// </summary>
    internal partial class CScreen : CPanelForm
    {
        /// <summary>
        /// Returns at once while CDataBuffer.bIsContactNameAutoUpdate is set, leaving the stored
        /// flag, the popup and the menu items untouched. Otherwise it records boflag in
        /// m_bAddContactListFromPBX, passes it to the contact-list popup's own tool strip, and then
        /// sets the three PBX-copy menu items.
        /// </summary>
        public void UpdateOperationToolStrip(bool boflag)
        {

            if (CDataBuffer.bIsContactNameAutoUpdate)
            {
                return;
            }
            m_bAddContactListFromPBX = boflag;
            cContactListPopup.UpdateOperationToolStrip(boflag);

            // Copying contacts from the PBX is enabled only off the network tab, with LAN
            // connected (in server mode the copy comes through the CA server).
            if (!bIsNetworkTab && bIsLANConnected)
            {
                copyContactListFromPBToolStripMenuItem.Enabled = boflag;
                copyContactListFromPBXExtensionListToolStripMenuItem.Enabled = boflag;
                addContactListFromPBXToolStripMenuItem.Enabled = boflag;
            }
            else
            {
                // Outside the allowed state the three items are forced off whatever boflag says,
                // so passing true while on the network tab or with the LAN down still leaves them
                // disabled.
                copyContactListFromPBToolStripMenuItem.Enabled = false;
                copyContactListFromPBXExtensionListToolStripMenuItem.Enabled = false;
                addContactListFromPBXToolStripMenuItem.Enabled = false;
            }

        }
        #region "private methods"

        /// <summary>
        /// Dials through the call-control singleton's follow-me make-call, then reloads the dial
        /// box so it shows whatever the call path has put into CDataBuffer.dtblDialHistory.
        /// </summary>
        private void MakeCall(string strPhoneNum)
        {
            CClsCallControl.GetCallControlInstance().CClsCallControl_MakeCallWithFollowMe(strPhoneNum);
            UpdateDialledHistory();
        }

        /// <summary>
        /// Same pattern as MakeCall, but it goes through CCallControl.AnswerOrDialCall and passes
        /// bMakeCall on unchanged before refreshing the dial history.
        /// </summary>
        private void AnswerOrMakeCall(string strPhoneNum, bool bMakeCall)
        {
            CCallControl.AnswerOrDialCall(strPhoneNum, bMakeCall);
            UpdateDialledHistory();
        }

        /// <summary>
        /// Rebuilds the dial box items from scratch. It clears them, copies column 1 of every
        /// history row, in table order, into an array, and adds the array in one AddRange call. An
        /// empty table leaves the box with no items.
        /// </summary>
        private void UpdateDialledHistory()
        {
            ((ComboBox)this.cbDialBox).Items.Clear();

            int dtblSize = CDataBuffer.dtblDialHistory.Rows.Count;
            object[] ArrNo = new object[dtblSize];

            int iCnt = 0;

            for (iCnt = 0; iCnt < dtblSize; iCnt++)
            {
                // The column is read by position, so the history table must keep the number as its
                // second column.
                ArrNo[iCnt] = CDataBuffer.dtblDialHistory.Rows[iCnt][1].ToString();
            }

            ((ComboBox)this.cbDialBox).Items.AddRange(ArrNo);
        }

        /// <summary>
        /// Converts the two idle options to milliseconds as (minutes * 60 + seconds) * 1000. For
        /// example, 2 minutes and 30 seconds gives (2 * 60 + 30) * 1000 = 150000 ms. Both cells are
        /// unboxed as int, so a DBNull or a value of another type throws InvalidCastException. A
        /// total of zero makes the Windows Forms Timer.Interval setter throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void UpdateIdleTimerInterval()
        {
            int interval = 0;
            interval += (int)CDataBuffer.dtblOption.Rows[0]["Auto_Idle_Minute"];
            interval *= 60;
            interval += (int)CDataBuffer.dtblOption.Rows[0]["Auto_Idle_Second"];
            interval *= 1000;
            IdleTimer.Interval = interval;
        }

        /// <summary>
        /// WParam carries the id of the hotkey that fired. It is compared as text, and only "100"
        /// is acted on; that is the same id ProcessHotKeyData unregisters. Any other id falls
        /// through with no effect.
        /// </summary>
        private void ProcessHotkey(Message m)
        {
            IntPtr id = m.WParam;
            string Tmp = id.ToString();
            switch (Tmp)
            {
                case "100":
                    // Get data from clipboard 
                    if (this.bIsLANConnected)
                    {
                        //get active windows
                        IntPtr hWnd = GetForegroundWindow();

                        uint procID;
                        uint curThreadID;
                        uint appThreadID;

                        // GetWindowThreadProcessId returns the foreground window's thread id and
                        // writes out its process id. Attaching this thread's input to that thread
                        // lets GetFocus return the focused control of the other application's
                        // window rather than only controls of this thread.
                        appThreadID = GetWindowThreadProcessId(hWnd, out procID);
                        curThreadID = GetCurrentThreadId();

                        if (appThreadID != curThreadID)
                        {
                            AttachThreadInput(appThreadID, curThreadID, true);
                        }

                        // The focused control is read while the input is still attached, before
                        // either branch below detaches it.
                        IntPtr ipActiveFocus = GetFocus();
                        Process ChildProclist = System.Diagnostics.Process.GetProcessById((int)procID);
                        // The clipboard text is captured before any copy is triggered, so the wait
                        // loop further down can tell when new text arrives. Any exception while
                        // reading counts as empty text.
                        string strClipTxt = "";

                        // get text in clipboard
                        try
                        {
                            strClipTxt = Clipboard.GetText().ToString();
                        }
                        catch (Exception)
                        {
                            strClipTxt = "";
                        }

                        // send to active windows
                        if (!ChildProclist.ProcessName.Contains("Communication Assistant"))
                        {
                            // For a foreground process whose name lacks the checked text, the copy
                            // message is followed by detaching, returning focus to that window,
                            // and ProcessHotKeyData injecting synthetic key presses. For the
                            // matching process, only WM_COPY is sent.
                            SendMessage(ipActiveFocus, WM_COPY, IntPtr.Zero, IntPtr.Zero);

                            if (appThreadID != curThreadID)
                            {
                                // Each branch repeats the thread-id check, so every attach made
                                // above is undone before the clipboard wait begins.
                                AttachThreadInput(appThreadID, curThreadID, false);
                            }

                            SetFocus(hWnd);
                            ProcessHotKeyData();
                        }
                        else
                        {
                            SendMessage(ipActiveFocus, WM_COPY, IntPtr.Zero, IntPtr.Zero);

                            if (appThreadID != curThreadID)
                            {
                                AttachThreadInput(appThreadID, curThreadID, false);
                            }
                        }

                        try
                        {
                            int j = 0;
                            bool contin = false;

                            //Waiting for data copy in clipboard
                            for (j = 0; j < 200; j++)
                            {
                                // Polls up to 200 times at 10 ms, roughly 2 seconds at most.
                                // DoEvents runs between checks so the form keeps handling messages
                                // while it waits.
                                Thread.Sleep(10);
                                contin = Clipboard.ContainsText();

                                if (contin) { break; }

                                Application.DoEvents();
                            }

                            // If no text ever appeared, the copy is dropped and only a debug line
                            // is written.
                            if (contin)
                            {
                                int i = 0;
                                String strCopied = "";

                                LoggerIF.CDebugLog.writeInfo("[CScreen-ProcessHotKey] Entered processHotKey");

                                //Waiting for data copied to new text
                                for (i = 0; i < 100; i++)
                                {
                                    // Second wait: up to 100 polls of 10 ms, about 1 second,
                                    // stopping as soon as the clipboard differs from the text
                                    // captured earlier. If it never changes, strCopied still holds
                                    // the last read, which is the old text, and that is what gets
                                    // dialled.
                                    Thread.Sleep(10);
                                    strCopied = Clipboard.GetText().ToString();
                                    if (strCopied != strClipTxt)
                                    {
                                        break;
                                    }

                                    Application.DoEvents();
                                }

                                // j and i are logged as retry counts. An i of 100 shows that the
                                // clipboard text never changed during the second wait.
                                LoggerIF.CDebugLog.writeInfo("[CScreen-ProcessHotKey] strCopied(After)=" + strCopied + ",jRetry:" + j.ToString() + ",iRetry:" + i.ToString());

                                // The copied text takes the same route as UpdateDialBox, with all
                                // three flags false, and focus then comes back to this form.
                                AutoTransferOrConfByOffhook(strCopied, false, false, false);
                                this.Focus();
                            }
                            else
                            {
                                LoggerIF.CDebugLog.writeInfo("[CScreen-ProcessHotKey] ContainsText Failed");
                            }
                        }
                        catch (Exception e)
                        {
                            LoggerIF.CErrorLog.writeError("[CScreen-ProcessHotKey] Case 100: " + e.ToString());
                        }

                        ChildProclist.Dispose();

                        // ProcessHotKeyData sets this flag when it has unregistered hotkey 100.
                        // Here the hotkey is registered again through SetGlobalHotKey once the
                        // copy is finished, and the flag is cleared so this happens once for each
                        // unregister.
                        if (bIsUnregisteredHotKey)
                        {
                            bIsUnregisteredHotKey = false;
                            SetGlobalHotKey();
                        }
                    }
                    else
                    {
                        // With the LAN disconnected, the hotkey only writes a log line.
                        LoggerIF.CDebugLog.writeInfo("LANDisconnectedEvent received. Global key trigger disabled.");
                    }
                    break;
            }
        }

        /// <summary>
        /// Injects a fixed series of seven keyboard events with SendInput and logs each result.
        /// First come key-ups for Control, Shift and key code 0x43 after a 250 ms pause, so the
        /// later press starts with those keys released. Then come Control down, 0x43 down, a 100 ms
        /// pause, 0x43 up and Control up.
        /// </summary>
        private void ProcessHotKeyData()
        {
            clsKeyMapping mappingKey = new clsKeyMapping();

            // Only when the copy-and-call global key mapping is exactly "C, Control" is hotkey 100
            // unregistered before the keys are sent, with bIsUnregisteredHotKey set so
            // ProcessHotkey registers it again afterwards. With any other mapping the hotkey stays
            // registered.
            if ((GlobalData.CData.KeyMappingData.GetKeyMappingByKeyName("Copy & Call <Global Key>", mappingKey)) && (mappingKey.KeyID.ToString().Equals("C, Control")))
            {
                UnregisterHotKey(Handle, 100);
                bIsUnregisteredHotKey = true;
            }

            // One INPUT value is reused for every event, and type, key and flags are reassigned
            // before each SendInput, so no earlier setting carries into the next event.
            INPUT input = new INPUT();
            Thread.Sleep(250);

            input.type = CConstant.INPUT_KEYBOARD;
            input.ki.wVk = CConstant.VK_CONTROL;
            input.ki.dwFlags = CConstant.KEYEVENTF_KEYUP;
            LoggerIF.CDebugLog.writeInfo("[CScreen-ProcessHoKey] ResSendInput0=" + SendInput(1, ref input, 28));

            input.type = CConstant.INPUT_KEYBOARD;
            input.ki.wVk = CConstant.VK_SHIFT;
            input.ki.dwFlags = CConstant.KEYEVENTF_KEYUP;
            LoggerIF.CDebugLog.writeInfo("[CScreen-ProcessHoKey] ResSendInput1=" + SendInput(1, ref input, 28));

            input.type = CConstant.INPUT_KEYBOARD;
            input.ki.wVk = 0x43;
            input.ki.dwFlags = CConstant.KEYEVENTF_KEYUP;
            LoggerIF.CDebugLog.writeInfo("[CScreen-ProcessHoKey] ResSendInput2=" + SendInput(1, ref input, 28));

            input.type = CConstant.INPUT_KEYBOARD;
            input.ki.wVk = CConstant.VK_CONTROL;
            input.ki.dwFlags = 0;
            LoggerIF.CDebugLog.writeInfo("[CScreen-ProcessHoKey] ResSendInput3=" + SendInput(1, ref input, 28));

            input.type = CConstant.INPUT_KEYBOARD;
            input.ki.wVk = 0x43;
            input.ki.dwFlags = 0;
            LoggerIF.CDebugLog.writeInfo("[CScreen-ProcessHoKey] ResSendInput4=" + SendInput(1, ref input, 28));

            Thread.Sleep(100);

            input.type = CConstant.INPUT_KEYBOARD;
            input.ki.wVk = 0x43;
            input.ki.dwFlags = CConstant.KEYEVENTF_KEYUP;
            LoggerIF.CDebugLog.writeInfo("[CScreen-ProcessHoKey] ResSendInput5=" + SendInput(1, ref input, 28));

            input.type = CConstant.INPUT_KEYBOARD;
            input.ki.wVk = CConstant.VK_CONTROL;
            input.ki.dwFlags = CConstant.KEYEVENTF_KEYUP;
            LoggerIF.CDebugLog.writeInfo("[CScreen-ProcessHoKey] ResSendInput6=" + SendInput(1, ref input, 28));
        }
        #endregion

        /// <summary>
        /// It will be call when you have any keypad action
        /// </summary>
        internal void CancelIdle()
        {
            try
            {
                // Clears an automatically set absent message at most once per setting. It requires
                // the function-list display text to be exactly 16 characters ending in '*' and the
                // cleared flag to be unset. Setting the flag before SetAbsentMessage means later
                // key presses do not send the empty message for the own extension again.
                if (!CDataBuffer.bIsIdleAbsentMessageClear && dmFunctionList.Text.Length == 16 && dmFunctionList.Text[15] == '*')
                {
                    CDataBuffer.bIsIdleAbsentMessageClear = true;
                    CA.Functionlist.FunctionExecution.SetAbsentMessage(CDataBuffer.strExt, "", CDataBuffer.UMPresenceNo);
                    bIsAutoAbsentMsgSet = false;
                }
                if (!bIsAutoIdleDisabled)
                {
                    // Turning the timer off and on again restarts its countdown from the full
                    // interval, so each keypad action postpones the idle timeout. When auto-idle
                    // is disabled, the timer is left as it is.
                    this.IdleTimer.Enabled = false;
                    this.IdleTimer.Enabled = true;
                }
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-CancelIdle] Cancel Idle." + e.Message);
            }
        }

        /// <summary>
        /// Returns true, after showing an error box, when the number must not be dialled: if it
        /// equals the extension in any active-call row, it returns at the first match with the
        /// make-call failure message; if it equals the user's own extension, it shows the
        /// invalid-number message. Otherwise it returns false. The checks are exact string
        /// comparisons, so "101" and " 101" count as different.
        /// </summary>
        public static bool SetupNewCall(String strDialedNum)
        {
            bool bIsExtInFocus = false;
            string currentExt;

            int activeCallCount = CClsCallControl.dtblActiveCall.Rows.Count;
            for (int index = 0; index < activeCallCount; index++)
            {
                currentExt = CClsCallControl.dtblActiveCall.Rows[index]["dcCallExtension"].ToString();
                if (strDialedNum == currentExt)
                {
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FAILMAKECALL,
    CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME,
    CMessageBox.iconType.Error);

                    return true;
                }
            }

            if (!bIsExtInFocus)
            {
                if (strDialedNum == CDataBuffer.strExt)
                {
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_INVALIDPHONENUM,
    CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME,
    CMessageBox.iconType.Error);

                    bIsExtInFocus = true;
                }
            }

            return bIsExtInFocus;
        }

        internal int MissCallCount
        {
            // Parses the missed-calls button's Tag text; a null Tag or non-numeric text throws.
            get { return int.Parse(btnMissedCalls.Tag.ToString()); }
        }

        internal int SelectedContactGroup
        {
            get { return int.Parse(iSelectedContactGroup.ToString()); }
        }

        /// <summary>
        /// Builds the forward/DND popup from the given info and shows it modally; the call blocks
        /// until the popup closes. It is then disposed, and the newSetting field is null again once
        /// this returns normally.
        /// </summary>
        private void FwdDNDPopup(FwdDNDInfo currentFwdDNDInfo)
        {
            LoggerIF.CDebugLog.writeInfo("[Main] Open Fwd/DND popup");
            newSetting = new CA.Functionlist.FwdDNDPopup(currentFwdDNDInfo);
            newSetting.m_IsSetFwdDndInScreen = true;
            newSetting.ShowDialog();
            LoggerIF.CDebugLog.writeInfo("[Main] Close Fwd/DND popup");

            if (newSetting != null)
            {
                newSetting.Dispose();
                newSetting = null;
            }
        }

        /// <summary>
        /// Dials the selected contact, and does nothing while the LAN is down. With no contact
        /// selected, the stored contact type is cleared and no call is made. For Common and Network
        /// contacts with an office number, it looks up a matching row dr, which CheckAvailability
        /// uses below. For MYList, the stored contact type is replaced by one derived from the PBX
        /// association id.
        /// </summary>
        private void ContactListOperation()
        {
            try
            {
                if (bIsLANConnected)
                {
                    string strTelNo = "";
                    DataRow dr = null;

                    if (currentContact == null)
                    {
                        GlobalData.CData.strContactType = string.Empty;
                        return;
                    }

                    string strOfficeNo = currentContact["Phone_Office"].ToString();

                    int lngPBXAssocID = (int)currentContact["PBXAssocId"];

                    if (!string.IsNullOrEmpty(strOfficeNo))
                    {

                        GlobalData.CData.strContactType = currentContact["ContactType"].ToString();


                        switch ((CEnum.CAContactType)currentContact["ContactType"])
                        {
                            case CEnum.CAContactType.Common:
                            case CEnum.CAContactType.Network:

                                dr = SelectOwnOrNetworkComContact(strOfficeNo, lngPBXAssocID);
                                break;
                            case CEnum.CAContactType.SpeedDial:


                                break;
                            case CEnum.CAContactType.Personal:


                                break;
                            case CEnum.CAContactType.MYList:
                                // The enum is cast to int before ToString, so the stored type is
                                // the number's text, not the enum member's name.
                                GlobalData.CData.strContactType = ((int)GetContactTypeByPBXAssocId(lngPBXAssocID.ToString())).ToString();
                                break;

                            default:

                                break;
                        }
                    }
                    // Numbers are tried in a fixed order: office, mobile, home, then secretary,
                    // each needing non-empty text and a passing CheckAvailability. Next comes the
                    // door phone when Contact_Type is 1 and Door_No is set. Failing all of these,
                    // the contact's URL is opened in the browser, and the empty strTelNo is still
                    // passed to AutoTransferOrConfByOffhook below.
                    if (!string.IsNullOrEmpty(strOfficeNo) && CheckAvailability(currentContact, dr, CEnum.CAContactAvailability.Office))
                    {
                        strTelNo = strOfficeNo;
                    }
                    else if (!string.IsNullOrEmpty(currentContact["Phone_Mobile"].ToString()) && CheckAvailability(currentContact, dr, CEnum.CAContactAvailability.Mobile))
                    {
                        strTelNo = currentContact["Phone_Mobile"].ToString();
                    }
                    else if (!string.IsNullOrEmpty(currentContact["Phone_Home"].ToString()) && CheckAvailability(currentContact, dr, CEnum.CAContactAvailability.Home))
                    {
                        strTelNo = currentContact["Phone_Home"].ToString();
                    }
                    else if (!string.IsNullOrEmpty(currentContact["Phone_Scrty"].ToString()) && CheckAvailability(currentContact, dr, CEnum.CAContactAvailability.Secretary))
                    {
                        strTelNo = currentContact["Phone_Scrty"].ToString();
                    }
                    else if ((int)currentContact["Contact_Type"] == 1 && !string.IsNullOrEmpty(currentContact["Door_No"].ToString()))
                    {
                        strTelNo = GetDoorphoneNo();
                    }
                    else
                    {
                        CClsCallControl.OpenDefaultBrowser(currentContact["th_URL"].ToString());
                    }

                    // Speed-dial contacts go out with the second flag true, and CData.bIsCOLine is
                    // set first when the number is at least DM_Min_Digit characters long. With a
                    // minimum of 4, "0123" sets it and "012" does not. Every other contact type
                    // passes its PBX association id instead.
                    if ((CEnum.CAContactType)currentContact["ContactType"] == CEnum.CAContactType.SpeedDial)
                    {
                        if (strTelNo.Length >= (int)CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"])
                        {
                            GlobalData.CData.bIsCOLine = true;
                        }
                        AutoTransferOrConfByOffhook(strTelNo, true, false, false);

                    }
                    else
                    {
                        AutoTransferOrConfByOffhook(strTelNo, false, false, true, lngPBXAssocID);
                    }

                    if (bSearching)
                    {
                        SearchText = string.Empty;
                    }

                    // Discards any pending edit on the looked-up row once the call has been handed
                    // off.
                    if (dr != null) dr.CancelEdit();
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen][ContactListOperation]" + ex.Message);
                Console.WriteLine("[CScreen][ContactListOperation]" + ex.Message);
            }

        }

        /// <summary>
        /// If VMA_Use is set (and not DBNull), launches VMA.exe from the "VM Assistant" folder
        /// under the startup path. Otherwise it replaces strNum with the voice-mail group number
        /// and dials it through MakeCall, so the value passed in is never used.
        /// </summary>
        private void CallVMOperation(string strNum)
        {
            LoggerIF.CDebugLog.writeInfo("[Main-Operation] Call VM");

            try
            {
                if (CDataBuffer.dtblOption.Rows[0]["VMA_Use"] != DBNull.Value && ((Boolean)CDataBuffer.dtblOption.Rows[0]["VMA_Use"]))
                {
                    // Before starting again, the registered message is sent to the handle kept
                    // from the previous successful launch. On the first call, both CAVMAHandle and
                    // WM_VMA hold whatever values they started with.
                    SendMessage(CAVMAHandle, WM_VMA, IntPtr.Zero, IntPtr.Zero);

                    string lang;
                    string strVmTool = Application.StartupPath + "\\VM Assistant\\VMA.exe";

                    if (System.IO.File.Exists(strVmTool))
                    {
                        if (procVMA == null)
                        {
                            procVMA = new Process();
                        }

                        // Chooses the language argument. When SELECTED_LANG is 0, the PRE_LANG
                        // code is mapped to a name, and unknown codes fall back to "English-US".
                        // Any other SELECTED_LANG value also gives "English-US".
                        if ((int)CDataBuffer.dtblOption.Rows[0]["SELECTED_LANG"] == 0)
                        {
                            switch (CDataBuffer.dtblOption.Rows[0]["PRE_LANG"].ToString())
                            {
                                case "EN_US":
                                    lang = "English-US";
                                    break;
                                case "ES":
                                    lang = "Espanol";
                                    break;
                                case "PT":
                                    lang = "Portuguese";
                                    break;
                                case "DE":
                                    lang = "German";
                                    break;
                                case "IT":
                                    lang = "Italian";
                                    break;
                                case "RU":
                                    lang = "Russian";
                                    break;
                                case "FR":
                                    lang = "French";
                                    break;
                                default:
                                    lang = "English-US";
                                    break;
                            }
                        }
                        else
                        {
                            lang = "English-US";
                        }


                        // The program is started by its path in the system's own form (a started
                        // program finds its libraries from its own folder).
                        ProcessStartInfo startInfo = new ProcessStartInfo(strVmTool.Replace('\\', System.IO.Path.DirectorySeparatorChar));

                        // The arguments are five space-separated values: VM address, own
                        // extension, language name, this form's window handle in decimal, and
                        // region code. In server mode the address comes from lstServerVMInforList
                        // at vmNo - 1, so vmNo 1 picks the first entry and vmNo 0 throws; it
                        // becomes the literal "..." when empty or when CData.strVMExt is set.
                        // Otherwise CDataBuffer.strIP is used.
                        if (CDataBuffer.boIsServerMode)
                        {
                            int index = CDataBuffer.g_CaServerUserProfile.vmNo - 1;
                            string strServerVMAddress = CDataBuffer.lstServerVMInforList[index].ipAddress.ToString();

                            if (string.IsNullOrEmpty(strServerVMAddress) || !string.IsNullOrEmpty(GlobalData.CData.strVMExt))
                            {
                                strServerVMAddress = "...";
                            }

                            startInfo.Arguments = strServerVMAddress + " " + CDataBuffer.strExt + " " + lang + " " + Handle.ToString() + " " + CDataBuffer.Region_Code;
                        }
                        else
                        {
                            startInfo.Arguments = CDataBuffer.strIP + " " + CDataBuffer.strExt + " " + lang + " " + Handle.ToString() + " " + CDataBuffer.Region_Code;
                        }

                        procVMA.StartInfo = startInfo;

                        if (!procVMA.Start())
                        {
                            LoggerIF.CErrorLog.writeError("[VMA] Failed to launch VMA app.");

                            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FAILTOLAUNCHVMA,
                            CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME,
                            CMessageBox.iconType.Error);
                        }
                        else
                        {
                            // After a successful start, the helper's main window handle and the id
                            // registered for "VMA_Login" are kept for the SendMessage at the start
                            // of the next call.
                            CAVMAHandle = procVMA.MainWindowHandle;
                            WM_VMA = RegisterWindowMessage("VMA_Login");
                        }
                    }
                    else
                    {
                        LoggerIF.CErrorLog.writeError("[VMA] VMA path does not exist.");

                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FAILTOLAUNCHVMA,
                         CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME,
                         CMessageBox.iconType.Error);
                    }
                }
                else
                {
                    strNum = CClsCallControl.GetCallControlInstance().GetVMGroup();
                    MakeCall(strNum);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CallVM]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Chooses the server VM address by the same rule as the server-mode launch, including the
        /// "..." replacement, and writes it into the helper's settings file through UpdateVMClient.
        /// </summary>
        public void UpdateVMAClientIPAddr()
        {
            int index = CDataBuffer.g_CaServerUserProfile.vmNo - 1;
            string strServerVMAddress = CDataBuffer.lstServerVMInforList[index].ipAddress.ToString();

            if (string.IsNullOrEmpty(strServerVMAddress) || !string.IsNullOrEmpty(GlobalData.CData.strVMExt))
            {
                strServerVMAddress = "...";
            }

            UpdateVMClient(strServerVMAddress);
        }

        /// <summary>
        /// Edits the helper's ini file under the per-user application-data folder, and does nothing
        /// if the file is absent. It reads the whole content, then rereads from the start to find
        /// the first line beginning "IP=" and the line right after it. Those two are rewritten as
        /// "IP=&lt;address&gt;;" and "MBX=&lt;own extension&gt;;", and the result is written back
        /// over the file. Any exception is only logged.
        /// </summary>
        private void UpdateVMClient(string strVMIPAddress)
        {
            try
            {
                string strAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                strAppDataFolder = strAppDataFolder + "\\Lorvolin\\VM Assistant\\" + CConstant.GetInstance.FILE_VMACLIENTINI;

                LoggerIF.CDebugLog.writeInfo("[VMA] VMClient.ini file path=" + strAppDataFolder);

                if (System.IO.File.Exists(strAppDataFolder))
                {
                    System.IO.StreamReader sr;
                    sr = new System.IO.StreamReader(strAppDataFolder);

                    String content = sr.ReadToEnd();
                    sr.BaseStream.Seek(0, SeekOrigin.Begin);

                    String firstchar = sr.ReadLine();

                    while (!firstchar.StartsWith("IP="))
                    {
                        firstchar = sr.ReadLine();
                    }

                    // The line after the IP line is taken as the mailbox line whatever its text
                    // is.
                    String secondchar = sr.ReadLine();

                    sr.Close();

                    // Regex.Replace uses the old line as a pattern and replaces every match in the
                    // whole content, not only the line that was found.
                    content = Regex.Replace(content, firstchar, "IP=" + strVMIPAddress + ";");
                    content = Regex.Replace(content, secondchar, "MBX=" + CDataBuffer.strExt + ";");

                    LoggerIF.CDebugLog.writeInfo("[VMA] VMClient.ini content:" + content);

                    System.IO.StreamWriter sw;
                    sw = new System.IO.StreamWriter(strAppDataFolder);

                    sw.Write(content);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[VMA-UpdateVMClient]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Passes on to the function-key dialog only if it exists; otherwise nothing happens.
        /// </summary>
        public void SetDoorphoneButton()
        {
            if (FuncKey_Dialog != null)
            {
                FuncKey_Dialog.SetDoorphoneButton();
            }
        }

        public void UnsetDoorphoneButton()
        {
            if (FuncKey_Dialog != null)
            {
                FuncKey_Dialog.UnsetDoorphoneButton();
            }
        }

        /// <summary>
        /// Fills the dial box with the number from CDataBuffer.outlookInfo after the dial modifier
        /// rewrites it; nothing is dialled here.
        /// </summary>
        public void InsertDialNumber()
        {
            cbDialBox.Text = CDialModifier.GetInstance().ModifyPhoneNumber(CDataBuffer.outlookInfo.strNumber, string.Empty, false);
        }

        /// <summary>
        /// Rebuilds the forward/DND status labels. Called from another thread, it queues itself on
        /// the UI thread with BeginInvoke and returns at once. While the LAN or PBX is
        /// disconnected, only lblExternalCalls changes, showing the LAN state first if both are
        /// down, and the other labels keep their earlier text.
        /// </summary>
        private void UpdateSelfFwdDND()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new GenericEventHandler(UpdateSelfFwdDND));
            }
            else
            {
                if (!bIsLANConnected || GlobalData.CData.bIsDisconnected)
                {
                    if (!bIsLANConnected)
                    {
                        lblExternalCalls.Text = CConstant.GetInstance.CA_NOCONNECTION;
                    }
                    else
                    {
                        lblExternalCalls.Text = CConstant.GetInstance.CA_PBXDISCONNECT;
                    }
                    return;
                }

                string internalFwdDNDDial = "";
                string externalFwdDNDDial = "";

                // For each forwarding type, a side's text is its caption plus a space and the
                // target number. DND and None use the caption alone, and a false status flag gives
                // the no-forward caption. A type not listed leaves the text empty.
                if (currentFwdDNDInfo.intFwdStatus)
                {

                    switch (currentFwdDNDInfo.intType)
                    {
                        case CDataStrucMain.IntFwdDNDType.FwdBusy:

                            internalFwdDNDDial = CConstant.GetInstance.FS_FWDBUSY;
                            internalFwdDNDDial += " " + currentFwdDNDInfo.intDialNumber;
                            break;
                        case CDataStrucMain.IntFwdDNDType.FwdAll:
                            internalFwdDNDDial = CConstant.GetInstance.FS_FWDALL;
                            internalFwdDNDDial += " " + currentFwdDNDInfo.intDialNumber;
                            break;
                        case CDataStrucMain.IntFwdDNDType.FwdNoAns:
                            internalFwdDNDDial = CConstant.GetInstance.FS_FWDNOANSWER;
                            internalFwdDNDDial += " " + currentFwdDNDInfo.intDialNumber;
                            break;
                        case CDataStrucMain.IntFwdDNDType.None:
                            internalFwdDNDDial = CConstant.GetInstance.FS_NOFWDDND;
                            break;
                        case CDataStrucMain.IntFwdDNDType.ToBusyAndNoAnswer:
                            internalFwdDNDDial = CConstant.GetInstance.FS_FWDBUSYNOANSWER;
                            internalFwdDNDDial += " " + currentFwdDNDInfo.intDialNumber;
                            break;
                        case CDataStrucMain.IntFwdDNDType.DNDAll:
                            internalFwdDNDDial = CConstant.GetInstance.FS_DONOTDISTURB;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    internalFwdDNDDial = CConstant.GetInstance.FS_NOFWDDND;
                }

                if (currentFwdDNDInfo.extFwdStatus)
                {

                    switch (currentFwdDNDInfo.extType)
                    {
                        case CDataStrucMain.ExtFwdDNDType.FwdBusy:

                            externalFwdDNDDial = CConstant.GetInstance.FS_FWDBUSY;
                            externalFwdDNDDial += " " + currentFwdDNDInfo.extDialNumber;
                            break;
                        case CDataStrucMain.ExtFwdDNDType.FwdExternalAll:

                            externalFwdDNDDial = CConstant.GetInstance.FS_FWDALL;
                            externalFwdDNDDial += " " + currentFwdDNDInfo.extDialNumber;

                            break;
                        case CDataStrucMain.ExtFwdDNDType.FwdNoAns:

                            externalFwdDNDDial = CConstant.GetInstance.FS_FWDNOANSWER;
                            externalFwdDNDDial += " " + currentFwdDNDInfo.extDialNumber;
                            break;
                        case CDataStrucMain.ExtFwdDNDType.None:
                            externalFwdDNDDial = CConstant.GetInstance.FS_NOFWDDND;
                            break;
                        case CDataStrucMain.ExtFwdDNDType.ToBusyAndNoAnswer:

                            externalFwdDNDDial = CConstant.GetInstance.FS_FWDBUSYNOANSWER;
                            externalFwdDNDDial += " " + currentFwdDNDInfo.extDialNumber;

                            break;
                        case CDataStrucMain.ExtFwdDNDType.DNDExternalAll:

                            externalFwdDNDDial = CConstant.GetInstance.FS_DONOTDISTURB;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    externalFwdDNDDial = CConstant.GetInstance.FS_NOFWDDND;
                }

                // Identical internal and external texts are shown as one combined line with the
                // internal-call labels hidden; both sides off, for example, show a single
                // no-forward line. Different texts show both rows with their own headings.
                if (internalFwdDNDDial == externalFwdDNDDial)
                {
                    lblInternalCalls.Visible = false;
                    lblInternalFwdDND.Visible = false;

                    lblExternalCalls.Text = CConstant.GetInstance.FS_FWDDND;
                    lblExternalFwdDND.Text = externalFwdDNDDial;
                }
                else
                {
                    lblInternalCalls.Visible = true;
                    lblInternalFwdDND.Visible = true;

                    lblExternalCalls.Text = CConstant.GetInstance.FS_EXTERNALCALLS;
                    lblInternalCalls.Text = CConstant.GetInstance.FS_INTERNALCALLS;

                    lblExternalFwdDND.Text = externalFwdDNDDial;
                    lblInternalFwdDND.Text = internalFwdDNDDial;
                }
            }
        }

        /// <summary>
        /// Sends the number along the same path the copy hotkey uses, with all three flags false.
        /// </summary>
        public void UpdateDialBox(string strCopyNumber)
        {
            AutoTransferOrConfByOffhook(strCopyNumber, false, false, false);
        }

        /// <summary>
        /// Hangs up or drops through the call-control singleton; this form keeps no call state of
        /// its own for it.
        /// </summary>
        public void TRSHangUpCall()
        {
            CClsCallControl.GetCallControlInstance().HangUpOrDropCall();
        }

        /// <summary>
        /// Answers by passing an empty number with the first two flags true, unlike the dialling
        /// helpers, which set only the first.
        /// </summary>
        private void AnswerCall()
        {
            AutoTransferOrConfByOffhook(string.Empty, true, true, false);
        }

        /// <summary>
        /// Dials an extension and passes its association id through to the shared
        /// transfer/conference routine.
        /// </summary>
        private void ExtensionCall(string strExtNum, int ascId)
        {
            AutoTransferOrConfByOffhook(strExtNum, true, false, false, ascId);
        }

        /// <summary>
        /// Refuses group paging while CDataBuffer.strCallState is exactly "Ringing", showing the
        /// paging error instead. A null call state would throw on Equals.
        /// </summary>
        private void GroupPageMakeCall(string strGroupPageNumber)
        {
            string telephoneStatus = CDataBuffer.strCallState;

            if (telephoneStatus.Equals("Ringing"))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_GroupPaging,
                    CMessageBox.buttontype.OKOnly, CConstant.GetInstance.ErrMsg_GroupPagingTitle,
                    CMessageBox.iconType.Error);
            }
            else
            {
                AutoTransferOrConfByOffhook(strGroupPageNumber, true, false, false);
            }
        }

        private void ICDGroupMakeCall(string strICDGroupExtNumber)
        {
            AutoTransferOrConfByOffhook(strICDGroupExtNumber, true, false, false);
        }

        /// <summary>
        /// Creates the compact window when it is missing or disposed, and on creation gives it
        /// SetICDFullScreenMode as its way back; an existing window only gets the function key
        /// registered again. The full window is hidden without a null check, so ICDGroup must
        /// already exist. The dial number is updated in both cases.
        /// </summary>
        private void SetICDCompactMode(string strICDGroupDialNumber)
        {
            if (ICDGroupCompact == null || ICDGroupCompact.IsDisposed)
            {
                ICDGroupCompact = new CA.ICDGroup.ICD_Group_Compact();

                ICDGroupCompact.Register_FunctionKey(m_FunctionKey);
                ICDGroupCompact.Register_CallFullScreenMode(SetICDFullScreenMode);

                ICDGroup.Hide();
                ICDGroupCompact.Show();
            }
            else
            {
                ICDGroupCompact.Register_FunctionKey(m_FunctionKey);

                ICDGroup.Hide();
                ICDGroupCompact.Show();
            }

            ICDGroupCompact.UpdateICDGroupDialNumber(strICDGroupDialNumber);
        }

        /// <summary>
        /// Mirror of SetICDCompactMode. The display-update handler is attached only when the full
        /// window is created, so reusing the window does not subscribe it twice. The compact window
        /// is hidden without a null check, so it must already exist.
        /// </summary>
        private void SetICDFullScreenMode()
        {
            if (ICDGroup == null || ICDGroup.IsDisposed)
            {
                ICDGroup = new CA.ICDGroup.ICD_Group();

                ICDGroup.Register_FunctionKey(m_FunctionKey);
                ICDGroup.updateIcdDisplayStatus += updateICDGroupDisplay;
                ICDGroup.Register_CallCompactMode(SetICDCompactMode);

                ICDGroupCompact.Hide();
                ICDGroup.Show();
            }
            else
            {
                ICDGroup.Register_FunctionKey(m_FunctionKey);

                ICDGroupCompact.Hide();
                ICDGroup.Show();
            }
        }

        /// <summary>
        /// With the ICD feature present, simulates a click on More &gt; ICD Group unless
        /// CDataBuffer.bIsHoldingEnd is set; in that case it only clears the flag, so one automatic
        /// display is skipped.
        /// </summary>
        public void AutoDisplayICDGroup()
        {
            if (CDataBuffer.IsICDGroupFeatureExist)
            {
                if (CDataBuffer.bIsHoldingEnd == false)
                {
                    // invoke 'More->ICD Group' click
                    ICDGroupMenuItemSelect(null, new ToolStripItemClickedEventArgs(More));
                    LoggerIF.CDebugLog.writeInfo("[CScreen] AutoDisplayICDG. bIsHoldingEnd: " + CDataBuffer.bIsHoldingEnd.ToString());
                }
                else
                {
                    CDataBuffer.bIsHoldingEnd = false;
                }
            }
        }

        /// <summary>
        /// Passes the park/retrieve result to the static function-key actions; this form keeps none
        /// of it.
        /// </summary>
        public void FunctionKeyParkRetrieveResult(bool bParkRetrieveSuccess)
        {
            CA.Function_Key.CFunctionKeyActions.ParkRetrieveResult(bParkRetrieveSuccess);

        }

        /// <summary>
        /// Does nothing until the full ICD window has been created.
        /// </summary>
        public void ICDGroupLoginLogoutValidation(bool bICDGroupStatus)
        {

            if (ICDGroup != null)
            {
                ICDGroup.setupICDGroupStatus(bICDGroupStatus);
            }
        }

        /// <summary>
        /// This overload also updates the static agent list even when no full window exists.
        /// Exceptions from either step are only logged.
        /// </summary>
        public void ICDGroupLoginLogoutValidation(bool bICDGroupStatus, string strICDGroupNumber)
        {

            try
            {
                if (ICDGroup != null)
                {
                    ICDGroup.setupICDGroupStatus(bICDGroupStatus, strICDGroupNumber);
                }
                CA.ICDGroup.ICD_Group.updateAgentList(strICDGroupNumber, bICDGroupStatus);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen] - ICDGroupLoginLogoutValidation " + ex.Message);
            }
        }

        /// <summary>
        /// Forwards the status to the full window only; the compact window is not told.
        /// </summary>
        public void ICDGroupLoginLogoutNonChange(bool bICDGroupStatus)
        {
            if (ICDGroup != null)
            {
                ICDGroup.setupICDGroupStatusNonChange(bICDGroupStatus);
            }
        }

        /// <summary>
        /// Refreshes each ICD window that has been created. Each one is checked separately, so
        /// either can be updated alone.
        /// </summary>
        public void ICDGroupStatusChanged()
        {
            if (ICDGroup != null)
            {
                ICDGroup.UpdateICDGroupStatus();
            }
            if (ICDGroupCompact != null)
            {
                ICDGroupCompact.UpdateICDGroupStatus();
            }
        }
    } // end class
} // end namespace 
