/*
 * Runs the main window through login, logout and activation. ExecuteCA opens either the
 * first-setting screen or the login, and logs in by itself when the saved settings ask for it.
 * CALogin_loginSuccess builds the panels for the logged-in mode and starts data acquisition.
 * CALogin_logoutFlag writes the window layout and list settings back to the database before
 * returning to the login screen, while CALogin_disLogin tears down chat and the network link and
 * then either closes the application or shows the login again. CMain_Activated reshows the
 * floating call windows and re-activates open dialogs over their owners; all of these handlers
 * share the form's flags and the static CDataBuffer state, so the mode set at login decides what
 * later handlers do.
 */
using CA.CallControl;
using System.Collections;
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Components.CCustomItems;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Data;
using System.Web;
using System.Configuration;
using ClientEngine.Controller;

namespace CA.Main
{
    public partial class CMain
    {
        #region "Event handler"

        /// <summary>
        /// Handles the login screen's logout signal. The window position is captured first so the
        /// sizes written below are current. Settings are saved only while the user database
        /// connection is open and acquisition had succeeded; otherwise the method goes straight to
        /// the login display and the stored settings stay as they were.
        /// </summary>
        private void CALogin_logoutFlag(object sender, EventArgs e)
        {
            GetWindowPosition();
            // A LAN reconnection still in progress ends here: the extension-call label colours are
            // reset, both disconnected flags are cleared and the normal window icon is put back.
            if (bIsLANReconnectionStarted)
            {
                if (myCA != null)
                {
                    myCA.restExtCallsLabelColor();
                }

                LoggerIF.CDebugLog.writeInfo("[Main] Reconnection completed. Connection to server is restored.");
                bIsLANReconnectionStarted = false;
                GlobalData.CData.bIsDisconnected = false;
                this.Icon = CA.Properties.Resources.CALogoNewV5;
            }

            if (CA.DataBase.CWrapManager.IsConnectionOn(CA.DataBase.CDB_SETTING.USER_SQCONN) && bIsAcqSuccess)
            {
                DataTable dtblChange = CDataBuffer.dtblAppInfo;
                // Each settings grid that is still open (not null and not disposed) is told to
                // update its settings before the tables are written, so a screen that is closed or
                // was never opened is skipped.
                if (myCA.m_ExtensionSettingIF != null)
                {
                    if (myCA.m_ExtensionSettingIF.m_ExtSettingScreen != null && !myCA.m_ExtensionSettingIF.m_ExtSettingScreen.IsDisposed)
                    {
                        myCA.m_ExtensionSettingIF.m_ExtSettingScreen.GridViewSettingUpdate();
                    }
                }
                if (myCA.m_OutsideLineIF != null)
                {
                    if (myCA.m_OutsideLineIF.m_OutsideLineGroupScreen != null && !myCA.m_OutsideLineIF.m_OutsideLineGroupScreen.IsDisposed)
                    {
                        myCA.m_OutsideLineIF.m_OutsideLineGroupScreen.GridViewSettingUpdate();
                    }
                }

                if (bIsAcqSuccess)
                {
                    // Height comes from iLastHeight and width from GetCurrentContactWidth; both
                    // reach the database with the ApplicationInfo call just below.
                    dtblChange.Rows[0]["Y_Height"] = iLastHeight;
                    dtblChange.Rows[0]["X_Width"] = GetCurrentContactWidth();
                }
                DataBase.CWrapManager.ApplicationInfo(dtblChange);
                ReconTimer20s.Stop();
                
                // LeftMode is written as 0 when the display mode is LeftWindow and as 1 for any
                // other mode; WindowState is 1 for a maximized window and 0 for a normal or
                // minimized one.
                int value = 0;
                if (bIsAcqSuccess)
                {
                    if (m_CACurrDisplayMode == CEnum.CAMainUI.LeftWindow)
                    {
                        value = 0;
                        LoggerIF.CDebugLog.writeInfo("[Main-Exit] CA Left Button Mode: " + value.ToString());
                        dtblChange.Rows[0]["LeftMode"] = value;
                    }
                    else
                    {
                        value = 1;
                        LoggerIF.CDebugLog.writeInfo("[Main-Exit] CA Left Button Mode: " + value.ToString());
                        dtblChange.Rows[0]["LeftMode"] = value;;
                    }

                    if (this.WindowState == FormWindowState.Maximized)
                    {
                        dtblChange.Rows[0]["WindowState"] = 1;
                    }
                    else
                    {
                        dtblChange.Rows[0]["WindowState"] = 0;
                    }
                }                
                // This second ApplicationInfo call stores the LeftMode and WindowState values that
                // were set after the first call.
                DataBase.CWrapManager.ApplicationInfo(dtblChange);

                // From here the login-info row is filled. CA_Mode is 0 in normal mode and 1
                // otherwise, and is written only after a successful acquisition.
                dtblChange = CDataBuffer.dtblLoginInfo;
                if (myCA.bIsNormalMode)
                {
                    value = 0;
                }
                else
                {
                    value = 1;
                }

                if (bIsAcqSuccess)
                {
                    dtblChange.Rows[0]["CA_Mode"] = value;
                }

                // Button_Mode is 0 for large mode and 1 otherwise, and unlike CA_Mode it is
                // written without checking the acquisition flag.
                if (myCA.bIsLargeMode)
                {
                    value = 0;
                }
                else
                {
                    value = 1;
                }
                dtblChange.Rows[0]["Button_Mode"] = value;

                // myConsole exists only after a console or console-trial login, so in other modes
                // the row keeps whatever Park_Mode it already held.
                if (myConsole != null)
                {
                    dtblChange.Rows[0]["Park_Mode"] = myConsole.SaveCallParkMode();
                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] Call Park Window Mode: " + myConsole.SaveCallParkMode());
                }
                // Missed-call count, sort order, sort column and last location go into the same
                // row, followed by a visible flag and a width for each contact-list column looked
                // up by its name; all of it is sent in the single LoginInfo call.
                dtblChange.Rows[0]["MissedCall"] = myCA.MissCallCount;
                dtblChange.Rows[0]["CASorting"] = myCA.m_sortOrder;
                dtblChange.Rows[0]["CASortColumn"] = myCA.SortColumn;
                this.SaveLastLocation(dtblChange.Rows[0]);
                dtblChange.Rows[0]["ContactColVisible"] = myCA.GetContactListColVisible("Contact");
                dtblChange.Rows[0]["ContactColWidth"] = myCA.GetContactListColWidth("Contact");
                dtblChange.Rows[0]["PhoneOfficeColVisible"] = myCA.GetContactListColVisible("PhoneOffice");
                dtblChange.Rows[0]["PhoneOfficeColWidth"] = myCA.GetContactListColWidth("PhoneOffice");
                dtblChange.Rows[0]["LocationColVisible"] = myCA.GetContactListColVisible("Location");
                dtblChange.Rows[0]["LocationColWidth"] = myCA.GetContactListColWidth("Location");
                dtblChange.Rows[0]["PhoneMobileColVisible"] = myCA.GetContactListColVisible("PhoneMobile");
                dtblChange.Rows[0]["PhoneMobileColWidth"] = myCA.GetContactListColWidth("PhoneMobile");
                dtblChange.Rows[0]["PhoneHomeColVisible"] = myCA.GetContactListColVisible("PhoneHome");
                dtblChange.Rows[0]["PhoneHomeColWidth"] = myCA.GetContactListColWidth("PhoneHome");
                dtblChange.Rows[0]["PhoneSecretaryColVisible"] = myCA.GetContactListColVisible("PhoneSecretary");
                dtblChange.Rows[0]["PhoneSecretaryColWidth"] = myCA.GetContactListColWidth("PhoneSecretary");
                dtblChange.Rows[0]["EmailColVisible"] = myCA.GetContactListColVisible("Email");
                dtblChange.Rows[0]["EmailColWidth"] = myCA.GetContactListColWidth("Email");
                dtblChange.Rows[0]["EmailToSMSColVisible"] = myCA.GetContactListColVisible("EmailToSMS");
                dtblChange.Rows[0]["EmailToSMSColWidth"] = myCA.GetContactListColWidth("EmailToSMS");
                DataBase.CWrapManager.LoginInfo(dtblChange);                
                dtblChange.Dispose();
            }

            // The title goes back to the fixed application name before the login screen is shown
            // again.
            CTitleText = "Communication Assistant";
            this.Text = "Communication Assistant";

            // go back to login
            DisconnectedDisplay(false);

            // The dial, history and go-to menus have their drop-downs hidden while the login
            // screen is up; CALogin_loginSuccess makes these items visible again for modes other
            // than supervisor.
            myCA.SetHideDropDownForToolStripMenuItem("dialToolStripMenuItem");
            myCA.SetHideDropDownForToolStripMenuItem("historyToolStripMenuItem");
            myCA.SetHideDropDownForToolStripMenuItem("goToToolStripMenuItem");

            myCA.ReconnectionFlag();

        }

        /// <summary>
        /// Decides what appears at start-up. When the marker file under the default data path is
        /// missing, the first-setting screen is created and shown. Otherwise the stored user mode
        /// is loaded and the login either runs by itself with the saved values or the login screen
        /// is shown. If record 1 of the app-info table is not found, nothing is shown at all.
        /// </summary>
        private void ExecuteCA()
        {
            string strCurPath = DataBase.CDB_SETTING.m_defaultPath + "\\$FLGIN$";
            if (!System.IO.File.Exists(strCurPath))
            {
                CreateFirstSettingInstance();
                CAFirstSetting.Show();
                CAFirstSetting.BringToFront();
            }
            else
            {
                // Find selects record 1 of the app-info table; every Get below reads its fields
                // from that record.
                if (CA.DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
                {
                    // Stored codes 1 and 2 both map to pro, and 4 and 5 both map to console; a
                    // value outside 0–5 leaves CurrentCAMode unchanged. For example, a stored 2
                    // gives pro, and that mode is copied into CLogin.CAUserMode.
                    switch ((int)(CA.DataBase.CWrapManager.Get("UserMode")))
                    {
                        case 0: CDataBuffer.CurrentCAMode = CEnum.CAMode.basic; break;
                        case 1: CDataBuffer.CurrentCAMode = CEnum.CAMode.pro; break;
                        case 2: CDataBuffer.CurrentCAMode = CEnum.CAMode.pro; break;
                        case 3: CDataBuffer.CurrentCAMode = CEnum.CAMode.supervisor; break;
                        case 4: CDataBuffer.CurrentCAMode = CEnum.CAMode.console; break;
                        case 5: CDataBuffer.CurrentCAMode = CEnum.CAMode.console; break;
                    }
                    CA.Login.CLogin.CAUserMode = CDataBuffer.CurrentCAMode;

                    if ((int)(CA.DataBase.CWrapManager.Get("Auto_Login")) == 1)
                    {
                        // The login screen's saved values and size, as when it shows: its check box is what the login
                        // saves as Auto_Login again, and the window is not left at the layout's 1008-px width.
                        CALogin.ShowDefault();
                        // Automatic login runs without the extra timeout; CALogin_loginSuccess
                        // switches it back on once the login has succeeded.
                        CClientEngineClientIF.SetExtraTimeOut(false);
                        string user = (string)(CA.DataBase.CWrapManager.Get("L_Login_Ext"));
                        string pswd = (string)(CA.DataBase.CWrapManager.Get("L_Login_Password"));
                        CALogin.setRetryStatus(1);
                        // The ports are parsed with TryParse, so a stored value that is not a
                        // number becomes 0. myLoginPort is reused for the second port, and
                        // TryParse overwrites it either way, so the first port's value never leaks
                        // into the second.
                        int myLoginPort = 0;
                        CALogin.setCAIPAddress_1st(CA.DataBase.CWrapManager.Get("L_Login_IP").ToString());
                        CALogin.setCAFQDNAddress_1st(CA.DataBase.CWrapManager.Get("L_Login_FQDN").ToString());
                        int.TryParse(CA.DataBase.CWrapManager.Get("L_Login_Port").ToString(), out myLoginPort);
                        CALogin.PortNo_1st = myLoginPort;

                        CALogin.setCAIPAddress_2nd(CA.DataBase.CWrapManager.Get("L_Login_IP_2nd").ToString());
                        CALogin.setCAFQDNAddress_2nd(CA.DataBase.CWrapManager.Get("L_Login_FQDN_2nd").ToString());
                        int.TryParse(CA.DataBase.CWrapManager.Get("L_Login_Port_2nd").ToString(), out myLoginPort);
                        CALogin.PortNo_2nd = myLoginPort;

                        // The login uses whatever address and port the login screen reports
                        // through getCAIPAddress and PortNo once both the first and second server
                        // entries have been set.
                        CALogin.clickedLogin(CALogin.getCAIPAddress(), user, CALogin.PortNo, pswd);

                        // During an automatic login the progress bar is shown disabled;
                        // CALogin_loginSuccess shows it again with Enabled set to true.
                        CAProgressingBar.Enabled = false;
                        bIsMainServerLanDisconnected = false;
                        CAProgressingBar.InitAcqFrm();
                        CAProgressingBar.Show();
                        CAProgressingBar.BringToFront();
                    }
                    else
                    {
                        // Without automatic login the user sees the login screen filled with its
                        // saved defaults.
                        CALogin.Show();
                        CALogin.ShowDefault();
                    }
                }
            }
        }


        /// <summary>
        /// Passes the counter table to the supervisor panel. The handler is attached only when that
        /// panel is created in CALogin_loginSuccess, and the null check covers the case where it
        /// was later disposed.
        /// </summary>
        private void myCA_UpdateSupervisor(object sender, EventArgs e)
        {
            if (mySupervisor != null)
            {
                mySupervisor.ContactStatusCounter(myCA.SupervisorCounterTable);
            }
        }

        #region "Activated"
        /// <summary>
        /// Runs when the main window is activated. It restores the function-key and search windows
        /// after a minimize and reshows open dialogs. It then either redisplays the floating call
        /// windows or, in console modes, closes the media-player balloon and shows the call-back
        /// windows.
        /// </summary>
        private void CMain_Activated(object sender, EventArgs e)
        {
            // The three call tables are copied into SortedLists, so every loop below walks a
            // snapshot in key order taken by Comparer.Default.
            SortedList aL = new SortedList(htActiveCalls, Comparer.Default);
            SortedList bL = new SortedList(htCallBack, Comparer.Default);
            SortedList iL = new SortedList(htIncomingCalls, Comparer.Default);
            
            // When restored from minimized, an open function-key window moves the main window to a
            // corrected position, and an open search-all dialog restarts its search.
            if (WindowState == FormWindowState.Minimized)
            {
                if (myCA.m_FunctionKey != null && myCA.m_FunctionKey.Visible)
                {
                    myCA.m_FunctionKey.AdjustPositionForFunctionKey(ref ptLastPosition, ptLastSize);
                    this.Location = ptLastPosition;
                }
                if(myCA.SearchAllDlg != null && myCA.SearchAllDlg.IsWindowOpen)
                {
                    myCA.StartSearchAll();
                }
            }

            DispAllChildWindows();

            // Only a visible, non-minimized window outside the console modes redisplays call
            // windows here. Each active call is raised without taking focus or is hidden,
            // depending on CallCtrlPopUpEnable. After that the main form is brought to the front.
            if (Visible && WindowState != FormWindowState.Minimized && CDataBuffer.CurrentCAMode != CEnum.CAMode.console && CDataBuffer.CurrentCAMode != CEnum.CAMode.consoletrial)
            {
                foreach (DictionaryEntry de in aL)
                {
                    CCallControl myCall = (CCallControl)de.Value;
                    if (CDataBuffer.CallCtrlPopUpEnable)
                    {
                        // Setting HWND_TOPMOST and then HWND_NOTOPMOST, with the call's own
                        // position and size and SWP_NOACTIVATE, lifts the call window above other
                        // windows and then clears its always-on-top state. It does this without
                        // moving the window or giving it focus.
                        ShowWindow(myCall.Handle, SW_SHOWNOACTIVATE);
                        SetWindowPos((int)myCall.Handle.ToInt32(), HWND_TOPMOST, myCall.Left, myCall.Top, myCall.Width, myCall.Height, SWP_NOACTIVATE);
       			        SetWindowPos((int) myCall.Handle.ToInt32(), HWND_NOTOPMOST, myCall.Left, myCall.Top, myCall.Width, myCall.Height, SWP_NOACTIVATE);
                    }
                    else
                        myCall.Hide();
                }

                foreach (DictionaryEntry de in iL)
                {
                    CCallControl_IncomingCall aCall = (CCallControl_IncomingCall)de.Value;
                    // Disposed incoming-call windows are skipped, and a window is reshown only
                    // when its BShown flag is set. This keeps calls that were never displayed
                    // hidden.
                    if (aCall.IsDisposed)
                        continue;
                    if (CDataBuffer.CallCtrlPopUpEnable)
                    {
                        if (aCall.BShown)
                            aCall.Show();
                    }
                    else
                        aCall.Hide();
                }
                this.BringToFront();
            }
            else
            {
                // In console modes, an open media-player balloon is closed first. When iCallPopup
                // is 0, only the call-back windows are shown and the method returns, so active
                // calls are not brought forward.
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                {
                    if (CWindowsMediaPlayer.GetPlayerInstance().IsBalloonVisible())
                        CWindowsMediaPlayer.GetPlayerInstance().Close_BalloonHandler();
                    if (GlobalData.CData.iCallPopup == 0)
                    {
                        foreach (DictionaryEntry de in bL)
                        {
                            CCallControl_CallBack bCall = (CCallControl_CallBack)de.Value;
                            bCall.Show();
                        }
                        return;
                    }
                }
                // In every other case active calls are brought forward only when call pop-ups are
                // enabled; with pop-ups off, nothing is changed.
                if (CDataBuffer.CallCtrlPopUpEnable)
                {
                    foreach (DictionaryEntry de in aL)
                    {
                        CCallControl myCall = (CCallControl)de.Value;
                        myCall.BringToFront();
                    }
                }
            }
        }

        /// <summary>
        /// Finds the owner of any open common dialog and passes it to EnumAllOpeningWindows. That
        /// lets the owner and its dialogs be re-activated in the right order. Any exception is
        /// logged and swallowed, so activation handling goes on.
        /// </summary>
        private void DispAllChildWindows()
        {
            try
            {
                IntPtr hMe = GetCommonDlgParentHandle();
                EnumAllOpeningWindows(hMe, false);
                

            }
            catch (Exception exp)
            {
                LoggerIF.CErrorLog.writeInfo("[CMain - DispAllChildWindows : " + exp.Message + ":" + exp.StackTrace);
            }
            finally { }

        }
        /// <summary>
        /// Walks Application.OpenForms and activates or raises the visible, non-disposed forms.
        /// result is an owner handle to match, where zero matches nothing. bIsReiterate marks the
        /// inner pass started for a modal form; it raises its match with BringToFront instead of
        /// activating it and never recurses again, so the recursion is at most one level deep.
        /// </summary>
        private void EnumAllOpeningWindows(IntPtr result, bool bIsReiterate)
        {
            try
            {
                FormCollection foc = Application.OpenForms;
                if (foc != null)
                {
                    if (foc.Count > 0)
                    {
                        LoggerIF.CDebugLog.writeInfo("[CMain - EnumAllOpeningWindows; formCollection.Count : " + foc.Count);
                        for (int i = 0; i < foc.Count; i++)
                        {
                            Form aForm = foc[i];
                            if (aForm != null)
                            {
                                if (!aForm.IsDisposed && aForm.Visible)
                                {
                                    // The branch order matters. On the first pass the main form is
                                    // activated before any other test. On the inner pass the main
                                    // form can match result only through the second branch, where
                                    // it is brought to front.
                                    if (aForm == this && !bIsReiterate)
                                        aForm.Activate();
                                    else if (result != IntPtr.Zero && aForm.Handle == result)
                                    {
                                        if (bIsReiterate)
                                        {
                                            aForm.BringToFront();
                                        }
                                        else
                                            aForm.Activate();
                                    }
                                    else
                                    {
                                        // For a modal form on the first pass, its owner is found
                                        // and raised in the inner pass, and then the modal form
                                        // itself is activated, so the dialog ends up above its
                                        // owner.
                                        if (aForm.Modal && !bIsReiterate)
                                        {
                                            EnumAllOpeningWindows(GetUserDefinedDlgParentHandle(aForm.Handle), true);
                                            aForm.Activate();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LoggerIF.CErrorLog.writeInfo("[CMain - EnumAllOpeningWindows : " + exp.Message + ":" + exp.StackTrace);
            }
            finally { }
        }
        /// <summary>
        /// Returns the owner of the given window, or zero. GetParent is tried first. Only when it
        /// returns zero and no error code was recorded does the method fall back to GetAncestor
        /// with 2u. A nonzero error code or an exception leaves the result zero.
        /// </summary>
        private IntPtr GetUserDefinedDlgParentHandle(IntPtr hwnd)
        {
            IntPtr hWndParent;

            hWndParent = System.IntPtr.Zero;
            try
            {

                //GetParent will get the parent of the specified window or owner of pop/top level window.
                //If the window is a top-level window with owner window, function returns the handle to the owner window.
                hWndParent = CMain.GetParent(hwnd);
                if (hWndParent == System.IntPtr.Zero)
                {
                    System.Int32 lErr = Marshal.GetLastWin32Error();
                    LoggerIF.CDebugLog.writeInfo("[CMain - GetUserDefinedDlgParentHandle;Marshal.GetLastWin32Error() : " + lErr);
                    if (lErr == 0)
                    {

                        hWndParent = CMain.GetAncestor(hwnd, 2u);

                        if (hWndParent == System.IntPtr.Zero)
                        {
                            lErr = Marshal.GetLastWin32Error();
                            LoggerIF.CErrorLog.writeInfo("[CMain - GetUserDefinedDlgParentHandle;Marshal.GetLastWin32Error() : " + lErr);
                        }
                        else
                        {
                            StringBuilder clsName = new StringBuilder(256);
                            CMain.GetClassName(hWndParent, clsName, clsName.Capacity);
                        }
                    }
                }
                else
                {
                    StringBuilder clsName = new StringBuilder(256);
                    CMain.GetClassName(hWndParent, clsName, clsName.Capacity);
                }

            }
            catch (Exception exp)
            {
                hWndParent = System.IntPtr.Zero;
                LoggerIF.CErrorLog.writeInfo("[CMain - GetUserDefinedDlgParentHandle : " + exp.Message + ":" + exp.StackTrace);
            }
            finally { }

            return hWndParent;
        }
        /// <summary>
        /// Searches the top-level windows for the first visible one whose class name equals
        /// COMMOMDLG_CLSNAME and that has a nonzero parent. It returns that parent, or zero when
        /// there is no such window or an exception is thrown.
        /// </summary>
        private IntPtr GetCommonDlgParentHandle()
        {
            IntPtr hWndParent;

            hWndParent = System.IntPtr.Zero;
            try
            {
                EnumWindows enumwin = new EnumWindows();
                //Enumerates all top-level windows on the screen by passing the address of an application-defined callback function to the EnumWindows function.
                //Call EnumWindows from user32.dll wrapper to Retrieve current list of windows :Search all open all open windows for CommonDlg
                enumwin.GetWindows();
                LoggerIF.CDebugLog.writeInfo("[GetCommonDlgParentHandle] EnumWindows.Items.Count : " + enumwin.Items.Count);
                foreach (EnumWindowsItem item in enumwin.Items)
                {
                    if (item.Visible)
                    {
                        //Serch through all open windows until we hit the Dialog Class name which is typically used for Common Dialogs.
                        //Button label text can be Confirm or CConfirm etc. so we can not rely on ButtonLable text.
                        if (item.ClassName.Equals(COMMOMDLG_CLSNAME))
                        {
                            //If the window is a top-level window with owner window, function returns the handle to the owner window.
                            hWndParent = CMain.GetParent(item.Handle);
                            if (hWndParent == System.IntPtr.Zero)
                            {
                                System.Int32 lErr = Marshal.GetLastWin32Error();
                                LoggerIF.CDebugLog.writeInfo("[CMain - GetCommonDlgParentHandle;Marshal.GetLastWin32Error() : " + lErr);

                            }
                            else
                            {
                                StringBuilder clsName = new StringBuilder(256);
                                CMain.GetClassName(hWndParent, clsName, clsName.Capacity);
                                LoggerIF.CDebugLog.writeInfo("[GetCommonDlgParentHandle] result of GetParent = " + hWndParent);
                               
                                // The search stops at the first dialog that has an owner, so when
                                // several such dialogs are open, only the first one in enumeration
                                // order counts.
                                break;
                            }

                        }
                    }
                }

            }
            catch (Exception exp)
            {
                hWndParent = System.IntPtr.Zero;
                LoggerIF.CErrorLog.writeInfo("[CMain - GetCommonDlgParentHandle : " + exp.Message + ":" + exp.StackTrace);
            }
            finally { }
            return hWndParent;
        }
        

        #endregion

        #region "Login"

        /// <summary>
        /// Returns from the login screen to the first-setting screen. A disposed or released
        /// instance is created again, while a live one has its components and languages
        /// reinitialised. The flag records that the first-setting screen was reached from the
        /// login.
        /// </summary>
        private void CALogin_prevScreen(object sender, EventArgs e)
        {
            //initialize first if has been destroyed
            if (CAFirstSetting == null || CAFirstSetting.IsDisposed)
            {
                CreateFirstSettingInstance();
            }
            else
            {
                CAFirstSetting.InitComponent();
                CAFirstSetting.InitDefaultLanguage();
                CAFirstSetting.InitLanguage();
            }

            bIsBackFirstSetting = true;


            CAFirstSetting.Show();
            CAFirstSetting.BringToFront();
            CALogin.Hide();
        }

        /// <summary>
        /// Handles a disconnect from the login side. The tab and group index is saved before the
        /// chat sessions close and the chat controller is disposed. The conference acknowledgement
        /// service stops and device-info updates are turned off. The network link is then dropped,
        /// and the form becomes borderless and fixed-size.
        /// </summary>
        private void CALogin_disLogin(object sender, EventArgs e)
        {
            bIsLANReconnectionStarted = false;

            if (myCA != null)
            {
                myCA.UpdateTabNGroupIndex();

                myCA.Chat_CloseAllOpeningChatSession();
                myCA.DisposeChatController();
            }

            StopConferenceAckService();
            CDataBuffer.bUpdateDevInfo = false;
            this.MinimumSize = fixedSize;

            // In supervisor and console modes, the current width of pnl_top is kept in
            // iClientWidth and the left panel (pnl_ICD) is hidden.
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor
                || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
            {
                iClientWidth = pnl_top.Size.Width;
                this.pnl_ICD.Visible = false;
            }

            DisconnectNetworkServer(true);

            base.FormBorderStyle = FormBorderStyle.None;

            this.ResizeAble = false;
             
            // With bRestart set, the application closes through CAClose(false). Otherwise the
            // title is reset and the login screen is shown again.
            if (bRestart == true)
            {
                CAClose(false);
            }
            else
            {
                CTitleText = CConstant.GetInstance.CA_APPNAME;
                this.Text = CConstant.GetInstance.CA_APPNAME;
                CTitleText = CConstant.GetInstance.CA_APPNAME;

                CAProgressingBar.updateLabel("Connecting");

                CALogin.Enabled = true;
                // A MaximumSize of 0 by 0 means no upper limit in WinForms. It is applied both
                // before and after the login display and resize settings, and the final sizes are
                // logged.
                this.MaximumSize = new System.Drawing.Size(0, 0);
                DisplayLoginScreen();

                SetupDisplayResizeEnable(false);
                HideDropDownMenu();

               this.MaximumSize = new System.Drawing.Size(0, 0);
                LoggerIF.CDebugLog.writeInfo("[CALogin_disLogin] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + base.Size);
            }

        }

        #endregion

        #region "First Setting"

        /// <summary>
        /// Runs once the first-setting screen has saved. Languages are loaded and the login screen
        /// is shown. The first-setting form then has its handlers removed, is closed, disposed and
        /// taken out of pnl_top. Setting it to null makes CALogin_prevScreen build a new instance
        /// if the user goes back.
        /// </summary>
        private void CAFirstSetting_saveSuccess(object sender, EventArgs e)
        {
            CAFirstSetting.Hide();
            string user = CA.DataBase.CWrapManager.Get("L_Login_Ext").ToString();
            string host = CA.DataBase.CWrapManager.Get("L_Login_IP").ToString();
            CA.Common.CLanguageHandler.InitLanguage();

            CALogin.Show();
            CALogin.ShowDefault();

            CAFirstSetting.closeEvent -= new EventHandler(CA_closeEvent);
            CAFirstSetting.saveSuccess -= new EventHandler(CAFirstSetting_saveSuccess);
            CAFirstSetting.Close();
            CAFirstSetting.Dispose();
            pnl_top.Controls.Remove(CAFirstSetting);
            CAFirstSetting = null;
        }

        /// <summary>
        /// Sets up the session after a successful login. It resets the cached server data and
        /// acquisition flags and builds or drops the supervisor and console panels for the mode. It
        /// stores the login values and maps trial modes to full modes, then shows any downgrade or
        /// trial message. Finally it starts acquisition, either by requesting the server version
        /// (server mode) or the extension's device data.
        /// </summary>
        private void CALogin_loginSuccess(object sender, EventArgs e)
        {
            // The own extension location is reset to -1 and the server lists are cleared, so a new
            // login never starts with data from the previous session.
            ownExtLocationID = -1;
           
            ClearDataforServer();

            CClientEngineClientIF.SetExtraTimeOut(true);
            CA.Login.CLogin.logoutNetwork = false;
            CA.Login.CLogin.caServerAPILoginState = false;
            CClientEngineClientIF.IsAcquisitionState = true;
            LoggerIF.CDebugLog.writeInfo("[CALogin_loginSuccess] CClientEngineClientIF.IsAcquisitionState = true");


            if (CA.Login.CLogin.CAUserMode == CEnum.CAMode.supervisor)
            {
                // The supervisor panel and its UpdateSupervisor handler are created together only
                // when no panel exists, so logging in again as supervisor does not attach the
                // handler twice.
                if (mySupervisor == null)
                {
                    mySupervisor = new CSupervisor.CSPMain();
                    myCA.UpdateSupervisor += new EventHandler(myCA_UpdateSupervisor);
                }
            }
            else
            {
                // Another mode's login shows the menus a supervisor's login hid (CHidePanelMenu).
                myCA.SetVisibleForToolStripMenuItem("goToToolStripMenuItem", true);
                myCA.SetVisibleForToolStripMenuItem("historyToolStripMenuItem", true);
                myCA.SetVisibleForToolStripMenuItem("dialToolStripMenuItem", true);
                // For any other mode an existing supervisor panel is disposed and released.
                if (mySupervisor != null)
                {
                    mySupervisor.Dispose();
                    mySupervisor = null;
                }
            }

            if (CA.Login.CLogin.CAUserMode == CEnum.CAMode.console || CA.Login.CLogin.CAUserMode == CEnum.CAMode.consoletrial)
            {
                // The console is created once, with its event wiring, and reused on later console
                // logins; myConsoleShadow refers to the same instance.
                if (myConsole == null)
                {
                    myConsole = new CA.CAConsole.CConsoleMain();
                    myConsoleShadow = myConsole;
                    myConsole.buttonClicked_Event += new EventHandler<EventArgs<string, string>>(myConsole_buttonClicked_Event);
                    myConsole.RemoveCallRowEvent += new CA.CAConsole.CConsoleMain.RemoveRowCallEventType(myCA.Console_RemoveCallRow);
                    myConsole.m_HideLeftWindowEvent += new EventHandler(myCA.btnHideLeftWindow_Click);
                    myConsole.m_BringMainWindowToFront += new EventHandler(GetWindowState_Event);
                    myConsole.CParkDock_DropParkEvent += new EventHandler<EventArgs<string, int>>(myConsole_DropPark_Event);
                    myConsole.DoDragDropEvent += new EventHandler<EventArgs<string>>(myConsole_DoDragDrop_Event);
                    myConsole.OnFocusEvent += new EventHandler<EventArgs<string>>(myCA.OnFocusEvent);
                    // The console is the main window's left window (pnl_ICD), which the screen's
                    // left-window button shows and hides.
                    myConsole.TopLevel = false;
                    myConsole.Dock = DockStyle.Fill;
                    pnl_ICD.Controls.Add(myConsole);
                    myConsole.Show();
                }

            }
            else
            {
                // A login in a non-console mode disposes the console, so CALogin_logoutFlag then
                // skips saving Park_Mode.
                if (myConsole != null)
                {
                    myConsole.Dispose();
                    myConsole = null;
                }
            }

            CA.Login.TrialValidation.copyData();
            CDataBuffer.strSubKey = CA.Login.ComplexityPassword.GetInstance.Read(CA.Login.ComplexityPassword.GetInstance.strKeyName);

            LoggerIF.CDebugLog.writeInfo("[Login] Login Successful");

            // The password entered on the login screen is written into record 1 of the app-info
            // table. This is the same record ExecuteCA reads for an automatic login.
            string password = CALogin.getCAUserPassword();
            string number = CALogin.getCAExtNumber();
            string host = CALogin.getCAIPAddress();

            

            DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo);
            DataBase.CWrapManager.Set("L_Login_Password", password);
            DataBase.CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);

            CDataBuffer.strExt = number;
            CDataBuffer.strIP = host;
            CDataBuffer.CurrentCAMode = CA.Login.CLogin.CAUserMode;
            CDataBuffer.intPBXPort = CALogin.PortNo;

            // The trial's last-run date is saved when the trial file does not exist or when the
            // trial has not expired. Trial modes are then mapped to full modes in CurrentCAMode
            // only. For example, consoletrial becomes console in CurrentCAMode while
            // CLogin.CAUserMode stays consoletrial, which is why the message branches below test
            // CAUserMode.
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.protrial || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
            {
                if (!CA.Login.TrialValidation.fileExistenceValidation())
                {
                    CA.Login.TrialValidation.saveLastRunDate();
                }
                else
                {
                    if (!CA.Login.TrialValidation.getExpired())
                    {
                        CA.Login.TrialValidation.saveLastRunDate();
                    }
                }
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                {
                    CDataBuffer.CurrentCAMode = CEnum.CAMode.console;
                }
                else
                {
                    CDataBuffer.CurrentCAMode = CEnum.CAMode.pro;
                }
            }
            
            myCA.ShowDisconnected(false);
            

            ReconTimer20s.Stop();
            bIsMainServerLanDisconnected = false;
            CAProgressingBar.InitAcqFrm();
            CAProgressingBar.Enabled = true;
            CAProgressingBar.Show();
            CAProgressingBar.BringToFront();

            // Only one message is shown. The downgrade message takes priority over the trial
            // notices, and Cancel on any of them closes the application through CAClose(true) and
            // returns before acquisition starts.
            if (CALogin.getBasicMsgStatus())
            {
                LoggerIF.CDebugLog.writeInfo("[Login] Show Downgraded Message.");

                string strLine1 = CConstant.GetInstance.txtBasicMode_Label1;
                string strLine2 = CConstant.GetInstance.txtBasicMode_Limitation1 + "\r\n"
                                        + CConstant.GetInstance.txtBasicMode_Limitation2 + "\r\n"
                                        + CConstant.GetInstance.txtBasicMode_Limitation3 + "\r\n"
                                        + CConstant.GetInstance.txtBasicMode_Limitation4 + "\r\n";
                CALogin.setDownGradeStatus(false, CDataBuffer.CurrentCAMode);

                DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo);

                DialogResult rslt = CConstant.GetInstance.CLoginDialog.showMsg(strLine1, strLine2);

                if (rslt == DialogResult.Cancel)
                {
                    CAClose(true);
                    return;
                }
            }
            else if (CA.Login.CLogin.CAUserMode == CEnum.CAMode.protrial)
            {
                LoggerIF.CDebugLog.writeInfo("[Login] Show Pro-Trial Message");
                string strLine1 = CConstant.GetInstance.txtProTrial_label1;
                string strLine2 = CConstant.GetInstance.txtProTrial_label2 + "\r\n" + CConstant.GetInstance.txtProTrial_InstallationDate + CA.Login.TrialValidation.strFirstRun + "\r\n"
                                        + CConstant.GetInstance.txtProTrial_ExpirationDate + CA.Login.TrialValidation.strExpired + "\r\n";

                DialogResult rslt = CConstant.GetInstance.CLoginDialog.showMsg(strLine1, strLine2, true);

                if (rslt == DialogResult.Cancel)
                {
                    CAClose(true);
                    return;
                }
            }
            else if (CA.Login.CLogin.CAUserMode == CEnum.CAMode.consoletrial)
            {
                LoggerIF.CDebugLog.writeInfo("[Login] Show Console-Trial Message");

                string strLine1 = CConstant.GetInstance.txtConsoleTrial_label1;
                string strLine2 = CConstant.GetInstance.txtProTrial_label2 + "\r\n" + CConstant.GetInstance.txtProTrial_InstallationDate + CA.Login.TrialValidation.strFirstRun + "\r\n"
                                        + CConstant.GetInstance.txtProTrial_ExpirationDate + CA.Login.TrialValidation.strExpired + "\r\n";

                DialogResult rslt = CConstant.GetInstance.CLoginDialog.showMsg(strLine1, strLine2, true);

                if (rslt == DialogResult.Cancel)
                {
                    CAClose(true);
                    return;
                }
            }

            // Basic mode enables the absent-message icon view with true. Outside server mode, it
            // also marks the first PBX state and requests call information for the logged-in
            // extension.
            if (CA.Login.CLogin.CAUserMode == CEnum.CAMode.basic)
            {
                myCA.DisabledAbsentMsgIconView(true);
                //first state check : non-server mode only
                if (!CDataBuffer.boIsServerMode)
                {
                    CDataBuffer.boBasicPBXModeFirstState = true;
                    CClientEngineClientIF.GetCallInfo(CDataBuffer.strExt);
                }
            }
            else
            {
                myCA.DisabledAbsentMsgIconView(false);
            }

            // The rest runs only when no logout has been requested. A main window narrower than
            // pnl_top is widened through CALogin_changeSize, and a failure there is only logged.
            if (!CA.Logout.CLogout.getCALogout())
            {
                try
                {
                    if (this.Size.Width < pnl_top.Size.Width)
                    {
                        LoggerIF.CDebugLog.writeInfo("[CMain:CALogin_loginSuccess - CALogin.Size.Width : " + CALogin.Size.Width + "; this.pnl_top.Size.Width :" + pnl_top.Size.Width);
                        CALogin_changeSize(this, new EventArgs());
                    }
                }
                catch (Exception ex)
                {
                    LoggerIF.CErrorLog.writeError("[CMain:CALogin_loginSuccess - CALogin_changeSize] : " + ex.Message);
                }

                boAcquisitionPBXInfo = true;

                // Server mode asks for the generic server version, while other modes ask for the
                // extension's device data. A request that returns false leads to
                // CAProgressingBar_acquiredFail.
                if (CDataBuffer.boIsServerMode)
                {
                    if (!CClientEngineClientIF.GetGenericServerVersion())
                    {
                        LoggerIF.CErrorLog.writeError("[CMain:CALogin_loginSuccess - API request CSTA_NG] ");
                        CAProgressingBar_acquiredFail();
                    }
                }
                else
                {
                    if (!CClientEngineClientIF.GetExtDevData(CDataBuffer.strExt))
                    {
                        LoggerIF.CErrorLog.writeError("[CMain:CALogin_loginSuccess - API request CSTA_NG] ");
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// Releases the cached server contact list and the list of other servers' information by
        /// setting both to null. CALogin_loginSuccess calls it at the start of every login, and any
        /// exception is only logged.
        /// </summary>
        public void ClearDataforServer()
        {
            try
            {
                if (CDataBuffer.g_dtServerComContactList != null)
                {
                    CDataBuffer.g_dtServerComContactList = null;
                }

                if (CDataBuffer.g_lstOtherCAServersInfoList != null)
                {
                    CDataBuffer.g_lstOtherCAServersInfoList = null;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[Main] ClearDataforServer " + ex.Message);
            }
        }
   }       

        #endregion
   
}
