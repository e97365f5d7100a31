/*
 * Serves as the main form's handling of connection loss, timers, supervisor layout, login-time
 * acquisition failure, window title, closing, and switching between normal and compact display. A
 * reconnection timer tick calls DisconnectedDisplay. That method tears down call-control windows,
 * memo reminders, the function key bar and conference UI, and disables dial-related menus. The
 * normal and compact mode handlers share iLastHeight, bIsChangeMode, m_PreWindowState and
 * m_CACurrDisplayMode. Compact mode stores the user's client height and maximized state, and
 * normal mode later restores them. Most handlers catch exceptions and log them to CErrorLog
 * instead of rethrowing.
 */
using CA.Function_Key;
using CA.History;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

using CA.Login;
using CA.Logout;
using CA.Main;
using CA.CallControl;
using CA.TextMemo;
using CA.DataBase;
using CA.Contact;
using CA.Conference;


using LoggerIF;
using Components.CDialog;
using Components.CForm;
using Components.CCustomItems;

namespace CA.Main
{
    /// <summary>
    /// Communication Assistant Main screen
    /// </summary>
    public partial class CMain : CABaseForm
    {
        /// <summary>
        /// Maps a status text to its localized supervisor-menu wording. It finds the row whose
        /// FN_OTH_TXT equals str, takes that row's FN_EN_TXT, and compares it with the English
        /// constant for slot seq (1 to 6). On a match it returns the matching localized constant;
        /// otherwise str comes back unchanged. For example, with seq 3 and FN_EN_TXT equal to
        /// FL_EN_WILLRETURNSOON, the result is FL_WILLRETURNSOON. A null or empty str, an empty or
        /// null table, or a seq outside 1 to 6 returns the input as is.
        /// </summary>
        public static string GetTranslatedFunction(string str, int seq)
        {
            try
            {
                if (!String.IsNullOrEmpty(str))
                {
                    if (CDataBuffer.dtblDefTransFunctList != null && CDataBuffer.dtblDefTransFunctList.Rows.Count > 0)
                    {
                        if (seq > 0 && seq < 7)
                        {
                            string cnvert = "";
                            // Builds a DataTable.Select filter. Each single quote is doubled so
                            // the text stays one string literal: it's becomes it''s.
                            String sqlparams = "FN_OTH_TXT = '";
                            sqlparams += str.Replace("'", "''");
                            sqlparams += "'";
                            DataRow[] oRowTransFunct = CDataBuffer.dtblDefTransFunctList.Select(sqlparams);
                            if (oRowTransFunct != null && oRowTransFunct.Length > 0)
                            {
                                // Only the first matching row is used. With no match, cnvert keeps
                                // its initial value and the comparisons below decide on that.
                                cnvert = oRowTransFunct[0]["FN_EN_TXT"].ToString();
                            }

                            //Update the wordings for supervisor Menu
                            switch (seq)
                            {
                                case 1:
                                    if (cnvert.Equals(CConstant.GetInstance.FL_EN_AVAILABLE))
                                    {
                                        str = CConstant.GetInstance.FL_AVAILABLE;
                                    }
                                    break;
                                case 2:
                                    if (cnvert.Equals(CConstant.GetInstance.FL_EN_URGENT_ONLY))
                                    {
                                        str = CConstant.GetInstance.FL_URGENT_ONLY;
                                    }
                                    break;
                                case 3:
                                    if (cnvert.Equals(CConstant.GetInstance.FL_EN_WILLRETURNSOON))
                                    {
                                        str = CConstant.GetInstance.FL_WILLRETURNSOON;
                                    }
                                    break;
                                case 4:
                                    if (cnvert.Equals(CConstant.GetInstance.FL_EN_INAMEETING))
                                    {
                                        str = CConstant.GetInstance.FL_INAMEETING;
                                    }
                                    break;
                                case 5:
                                    if (cnvert.Equals(CConstant.GetInstance.FL_EN_NOTATMYDESK))
                                    {
                                        str = CConstant.GetInstance.FL_NOTATMYDESK;
                                    }
                                    break;
                                case 6:
                                    if (cnvert.Equals(CConstant.GetInstance.FL_EN_GONEHOME))
                                    {
                                        str = CConstant.GetInstance.FL_GONEHOME;
                                    }
                                    break;
                            }
                        }
                    }

                }
            }
            catch (System.Exception e)
            {
                // On an exception the error is logged and str is returned, still holding the
                // caller's value because replacement is the last step.
                CErrorLog.writeError("[CMain - GetTranslatedFunction] " + e.Message);
            }
            return str;
        }

        /// <summary>
        /// Start a Timer to Limit the Reconnection Message to Be shown once in 20 seconds
        /// </summary>
        /// <param name="TimerInteval"></param>
        private void BufferTimer20_Start(int TimerInteval)
        {
            // Each call attaches another Tick handler. The interval comes from the ReconInterval20
            // field.
            ReconTimer20s.Tick += new System.EventHandler(this.ReconnectionMsgDis);
            ReconTimer20s.Interval = ReconInterval20;
            ReconTimer20s.Start();
        }
        /// <summary>
        /// Runs on every reconnection-timer tick. While CALogin.getConnectionStatus() returns true,
        /// it switches the UI to the disconnected state. When that status returns false, it stops
        /// the timer.
        /// </summary>
        public void ReconnectionMsgDis(object myObject, System.EventArgs myEventArgs)
        {
            if (CALogin.getConnectionStatus())
            {
                if (!this.bDisable)//prevent that to call many times
                {
                    // bDisable is set before the UI work, so later ticks skip the block and
                    // DisconnectedDisplay runs only once while it stays true.
                    this.bDisable = true;
                    myCA.ShowDisconnected(true);
                    this.Icon = global::CA.Properties.Resources.CALogoNewV5;
                    this.DisconnectedDisplay(true);
                }
            }
            else
            {
                ReconTimer20s.Stop();
            }
        }

        /// <summary>
        /// Start a Timer to control the hold queue
        /// </summary>
        private void TimerHold_Start()
        {
            // bTimerHold1s acts as a one-shot flag. The first tick, about a second after start,
            // clears CDataBuffer.bIsHold and the flag. The next tick finds the flag false and
            // stops the timer.
            timerHold1s.Tick += new System.EventHandler(this.holdTimer_Tick);
            timerHold1s.Interval = 1000;
            timerHold1s.Start();
            this.bTimerHold1s = true;
        }

        private void holdTimer_Tick(object sender, EventArgs e)
        {
            if (this.bTimerHold1s)
            {
                Console.WriteLine("[CMain] holdTimer_Tick");
                CDataBuffer.bIsHold = false;
                this.bTimerHold1s = false;
            }
            else
            {
                timerHold1s.Stop();
            }
        }

        #region Public Methods

        // Do the behaviors when does disconnection.
        public void DisconnectedDisplay(bool bFlag)
        {
            // Takes the UI into the disconnected state in a fixed order. First it closes the
            // call-control window and notifies the console. Then it clears call logs, reminders
            // and the text memo, handles the function key bar when bFlag is set, informs the
            // screen and supervisor, disables menus and closes conference UI. Any exception stops
            // the remaining steps and is only logged.
            CDebugLog.writeInfo("[CMain][DisconnectedDisplay]");
            try
            {
                CClsCallControl.GetCallControlInstance().CloseCallControlWin(true);

                if (myConsole != null)
                {
                    if (!myConsole.IsDisposed)
                    {
                        this.myConsole.LANDisconnected();
                    }
                }

                //Clear After Log Out
                CClsCallControl.GetCallControlInstance().DeleteCallLogFile(true);
                CClsCallControl.GetCallControlInstance().CloseCallLogMessages();

                //CleanUp the Text Memo Reminder Array when LAN Disconnection
                if (htTxtMemoReminder != null && htTxtMemoReminder.Count > 0)
                {
                    CTextMemoReminder htCTMR = null;
                    // Each reminder window is closed before the table is cleared, and the last
                    // reminder caller ID is reset. All of this runs only when the table has
                    // entries.
                    foreach (DictionaryEntry final in htTxtMemoReminder)
                    {
                        htCTMR = ((CTextMemoReminder)final.Value);
                        if (htCTMR != null) htCTMR.Close();
                    }
                    htTxtMemoReminder.Clear();
                    CDataBuffer.strLastTMRCallerID = null;
                }

                //close  text memo form
                if (CCallControl.frmTextMemo != null)
                {
                    // A form already disposed is not closed again. The reference is nulled in both
                    // cases so a later memo opens a new form.
                    if (!CCallControl.frmTextMemo.IsDisposed)
                    {
                        CCallControl.frmTextMemo.Close();
                        CCallControl.frmTextMemo.Dispose();
                    }
                    CCallControl.frmTextMemo = null;
                }

                //Only close the current open Function Key Win
                if (bFlag)
                {
                    if (myCA.m_FunctionKey != null)
                    {
                        // Visibility is read before CloseFunctionKeyBar, so the saved state
                        // reflects whether the bar was open before the disconnect. It is then
                        // written back to m_IsFunctionKeyOpen and persisted as "TRUE" or "FALSE"
                        // in row 0 of the function key table.
                        bool bShow = myCA.m_FunctionKey.Visible;
                        CFunctionKeyActions.LANDisconnectedEvent();
                        myCA.CloseFunctionKeyBar();
                        myCA.m_IsFunctionKeyOpen = bShow;

                        CDataBuffer.dtblFunctionKey.Rows[0]["Parameter"] = bShow ? "TRUE" : "FALSE";
                        CWrapManager.UpdateTable(CDataBuffer.dtblFunctionKey, CEnum.DBTBL_INTEGER.db_functionKey);

                        ((CScreen)this.myCA).m_bIsHibernate = false;
                    }
                }
                // The screen is told about the disconnect for both values of bFlag. The supervisor
                // window is notified only when bFlag is true.
                myCA.LANDisconnectedEvent(bFlag);

                if (bFlag)
                {
                    if (mySupervisor != null) mySupervisor.LANDisconnectedEvent();
                }

                // Menu items are addressed by their item names; these four stay disabled until
                // other code re-enables them.
                myCA.SetEnableForToolStripMenuItem("dialToolStripMenuItem", false);
                myCA.SetEnableForToolStripMenuItem("functionKeysToolStripMenuItem", false);
                myCA.SetEnableForToolStripMenuItem("extensionSettingToolStripMenuItem", false);
                myCA.SetEnableForToolStripMenuItem("outsideLineToolStripMenuItem", false);

                CloseAllConferenceUI();

                //For Pickup Parking Feature
                CDataBuffer.bIsPickUpCall = false;
                // Pickup-parking state is reset so no pickup carries over the disconnect.
                CDataBuffer.SelectedPickupContact = string.Empty;
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[CMain][DisconnectedDisplay] Exception: " + e.Message);
            }
        }

        #endregion

        // for supervisor mode only
        public void CHidePanelMenu()
        {
            // The panel and the three menu items are hidden on every call. Only the sizing change
            // below depends on the main screen being hidden.
            panelMenu.Visible = false;
            myCA.SetVisibleForToolStripMenuItem("goToToolStripMenuItem", false);
            myCA.SetVisibleForToolStripMenuItem("historyToolStripMenuItem", false);
            myCA.SetVisibleForToolStripMenuItem("dialToolStripMenuItem", false);

            // Supervisor layout: the menu panel is hidden, and the form shrinks to fit its content
            // with no border and no manual resizing.
            // Not at a re-login after a lost link, while the main screen still shows: with the panel's
            // minimum at 0 it would shrink to its title strip, and the main screen's Show would loop
            // on that window under Mono.
            if (!myCA.Visible)
            {
                this.AutoSize = true;
                this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                this.FormBorderStyle = FormBorderStyle.None;
                ResizeAble = false;
            }
        }

        #region ACQ

        /// <summary>
        /// Handles a failed information acquisition at login. boAcquisitionPBXInfo is cleared
        /// first, so repeated calls for the same acquisition do nothing but log. The mode is reset,
        /// and the login display is saved with false. Then the flow takes one of two paths: a full
        /// logout, or, when the acquisition was stopped on request, a return to the login screen.
        /// </summary>
        internal void CAProgressingBar_acquiredFail()
        {
            if (boAcquisitionPBXInfo)
            {
                boAcquisitionPBXInfo = false;

                CDebugLog.writeInfo("[ACQ] Acquisition Fail");

                CALogin.ResetCurrentCAMode();
                CALogin.saveLoginDisplayInfo(false);
                // The mode is read after ResetCurrentCAMode, so this tests the reset mode. In
                // supervisor and console modes the fixed minimum size comes back and the pnl_ICD
                // panel is hidden.
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor || CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                {
                    this.MinimumSize = fixedSize;
                    pnl_ICD.Visible = false;
                }

                // The login screen sets its shrink-to-fit size when it shows (CALogin_changeSize, with the main
                // screen hidden); set here, while a re-login's main screen still shows, it would leave that
                // screen at height 0 and its next Show would loop under Mono.
                this.FormBorderStyle = FormBorderStyle.None;
                ResizeAble = false;
                
                // Without a stop request the regular logout runs. With one, the flag is cleared so
                // the next acquisition starts clean, the logout runs, and the login screen is
                // re-enabled and reset.
                if (!CAcqInfoFrmPBX.boStopAcqPBXInfo)
                {
                    CallLogoutNonDispose();
                }
                else
                {
                    CAcqInfoFrmPBX.boStopAcqPBXInfo = false;
                    CLogout.CALogoutNonDispose();
                    CALogin.Enabled = true;
                    this.CALogin.InitializePrevParam();

                    // The login size is applied before Show, so the screen appears at its own
                    // size.
                    this.CALogin_changeSize(this, new EventArgs());

                    this.CALogin.Show();
                    this.CALogin.ShowDefault();
                }
            }
            // This size log is written on every call, whether or not the failure branch ran.
            CDebugLog.writeInfo("[CAProgressingBar_acquiredFail] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + this.Size);
        }

        #endregion

        #region title

        /// <summary>
        /// call when progress completed
        /// </summary>
        private void setCATitle()
        {
            #region non-localize

            // Title text depends on the current mode. The console and consoletrial modes share one
            // title, and any mode not listed gets the generic name.
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.basic)
            {
                this.Text = "Communication Assistant Basic-Express";

            }
            else if (CDataBuffer.CurrentCAMode == CEnum.CAMode.pro)
            {
                this.Text = "Communication Assistant Pro";
            }
            else if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
            {
                this.Text = "Communication Assistant Supervisor";
            }
            else if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
            {
                this.Text = "Communication Assistant Operator Console";
            }
            else
            {
                this.Text = "Communication Assistant";
            }

            // CTitleText receives the same string as Text for each mode, so both titles stay in
            // step.
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.basic)
            {
                this.CTitleText = "Communication Assistant Basic-Express";

            }
            else if (CDataBuffer.CurrentCAMode == CEnum.CAMode.pro)
            {
                this.CTitleText = "Communication Assistant Pro";
            }
            else if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
            {
                this.CTitleText = "Communication Assistant Supervisor";
            }
            else if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
            {
                this.CTitleText = "Communication Assistant Operator Console";
            }
            else
            {
                this.CTitleText = "Communication Assistant";
            }

            #endregion
        }

        #endregion

        #region Close



        private void CAClose( bool bForce)
        {
            // In protrial mode the last run date is saved, but only when
            // TrialValidation.firstFileExist() reports true.
            if (CLogin.CAUserMode == CEnum.CAMode.protrial)
            {
                if (TrialValidation.firstFileExist())
                    TrialValidation.saveLastRunDate();
            }

            // bCloseByForce must be set before Close, because CMain_FormClosing reads it to skip
            // the confirmation.
            bCloseByForce = bForce;
            this.Close();
        }

        #endregion

        #region Events

        #region Form Events

        /// <summary>
        /// Unless the close is forced or the program is shutting down, the window is restored and
        /// shown, and the user is asked to confirm. A restart skips the question: result stays No,
        /// but the !bRestart test sends control to the close branch. A forced close or shutdown
        /// bypasses the whole block, so the function key state is not saved then.
        /// </summary>
        private void CMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!bCloseByForce && !bIsShuttingDown)
                {
                    // show main window
                    if (this.WindowState == FormWindowState.Minimized)
                    {
                        this.RestoreWindowState();
                    }
                    if (this.newNotifyIcon.Visible)
                    {
                        this.Show();
                    }

                    // get confirm
                    DialogResult result = DialogResult.No;

                    if (!bRestart)
                        result = CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CA_CLOSEWARNING, CMessageBox.buttontype.YesNo);

                    if (!bRestart && result != DialogResult.Yes)
                    {
                        // Any answer other than Yes cancels the close and leaves the window open.
                        e.Cancel = true;
                    }

                    else
                    //close
                    {
                        if (myCA != null)
                        {
                            // The function key open state is persisted to row 0 before the bar is
                            // closed. This matters because CloseFunctionKeyBar may change what
                            // m_IsFunctionKeyOpen would otherwise report.
                            if(CDataBuffer.dtblFunctionKey != null && CDataBuffer.dtblFunctionKey.Rows != null && CDataBuffer.dtblFunctionKey.Rows[0] != null)
                            {
                                CDebugLog.writeInfo("[CMain - Updating function key state]");
                                CDataBuffer.dtblFunctionKey.Rows[0]["Parameter"] = myCA.m_IsFunctionKeyOpen ? "TRUE" : "FALSE";
                                CWrapManager.UpdateTable(CDataBuffer.dtblFunctionKey, CEnum.DBTBL_INTEGER.db_functionKey);
                            }

                            myCA.CloseFunctionKeyBar();
                        }
                    }
                }
                CDebugLog.writeInfo("[CMain_FormClosing] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + this.Size);

            }
            catch (Exception ex)
            {
                CErrorLog.writeInfo("[CMain - CMain_FormClosing" + ex.ToString());
            }
        }

        #endregion

        #region Tray Events

        private void newNotifyIcon_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the tray icon brings the main window back through
            // restoreFromSysTray.
            restoreFromSysTray();
        }

        #endregion

        #region UI Mode Events

        private void CMain_Shown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Switches the window to normal mode. The preset client height is built from frame height
        /// plus menu panel height plus 387 (when iSearchDial is 1) or 406. Supervisor mode adds 35,
        /// and the mode's extra height is added too; the frame height is subtracted later. Example:
        /// frame 39, panel 30, iSearchDial 0, supervisor, extra 0 gives 39+30+406+35 = 510, less 39
        /// = 471. The final client height is the larger of that preset and the saved iLastHeight.
        /// </summary>
        void myCA_NormalModeEvent(object sender, EventArgs<int> e)
        {
            try
            {
                int intWindowHeight = 0;
                int iPresetHeight = 0;
                if(CDataBuffer.iSearchDial.Equals(1))
                {
                    iPresetHeight = this.Height - this.ClientSize.Height + this.panelMenu.Height + 387;
                }
                else
                {
                    iPresetHeight = this.Height - this.ClientSize.Height + this.panelMenu.Height + 406;
                }

                // bIsChangeMode marks the size changes that follow as mode-driven rather than a
                // user resize.
                bIsChangeMode = true;
                intWindowHeight = this.Height - this.ClientSize.Height + e.Value1 + panelMenu.Height;
                pnl_top.MinimumSize = new Size(ChangeSizeByResolution(true).Width, 0);

                if (CLogin.CAUserMode == CEnum.CAMode.supervisor)
                    iPresetHeight += 35;

                iPresetHeight += myCA.m_heightAddedForNormalMode;

                // A MainMinimumWidth of 0 means no set width, so the whole top panel size becomes
                // the minimum. Otherwise only the minimum width is replaced and its height is
                // kept.
                if (MainMinimumWidth == 0)
                {
                    this.MinimumSize = pnl_top.Size;
                }
                else
                {
                    Size updateMinSize = this.MinimumSize;
                    updateMinSize.Width = MainMinimumWidth;
                    this.MinimumSize = updateMinSize;
                }
                // The minimum size may have resized the window already (from the login screen's width) and taken the flag;
                // this height is not the user's either.
                bIsChangeMode = true;
                this.Height = ChangeSizeByResolution(true).Height;
                // A MaximumSize of (0, 0) removes the upper bound that compact mode set.
                this.MaximumSize = new Size(0, 0);
                iClientWidth = pnl_top.Width;
            
                // An iLastHeight of -1 means the stored height has not been read yet, so Y_Height
                // is loaded from the app info table. A stored 0 on a primary monitor no taller
                // than m_HeightOfWindow becomes 710 in console or supervisor modes.
                if (iLastHeight == -1)
                {
                    iLastHeight = (int)CDataBuffer.dtblAppInfo.Rows[0]["Y_Height"];

                    if (iLastHeight == 0 && SystemInformation.PrimaryMonitorSize.Height <= m_HeightOfWindow && (CLogin.CAUserMode == CEnum.CAMode.console || CLogin.CAUserMode == CEnum.CAMode.consoletrial || CLogin.CAUserMode == CEnum.CAMode.supervisor))
                        iLastHeight = 710;
                }

                // A height still at 0 falls back to the content height plus the menu panel.
                if (iLastHeight == 0)
                {
                    iLastHeight = e.Value1 + panelMenu.Height;
                }

                iPresetHeight -= this.Height - this.ClientSize.Height;
                // Example: iLastHeight 400 against a preset of 471 gives a client height of 471;
                // iLastHeight 600 gives 600.
                if (iLastHeight < iPresetHeight)
                {
                    this.ClientSize = new Size(LastWidthCalculation(CEnum.CAMainUI.normal), iPresetHeight);
                }
                else 
                {
                    this.ClientSize = new Size(LastWidthCalculation(CEnum.CAMainUI.normal), iLastHeight);
                }

                // The applied client height is stored so compact mode and later switches start
                // from it.
                iLastHeight = this.ClientSize.Height;
          
                SetupDisplayResizeEnable(true);

                // A window that compact mode un-maximized is maximized again. The remembered state
                // is then reset, and client size saving is turned off.
                if (m_PreWindowState == FormWindowState.Maximized)
                {
                    this.WindowState = FormWindowState.Maximized;
                    m_PreWindowState = FormWindowState.Normal;
                    m_bSaveClientSize = false;
                }

                m_CACurrDisplayMode = CEnum.CAMainUI.normal;
                CDebugLog.writeInfo("[myCA_NormalModeEvent] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + this.Size);
            }
            catch (Exception ex)
            {
                CErrorLog.writeInfo("[CMain - myCA_NormalModeEvent" + ex.ToString());
            }
        }

        /// <summary>
        /// Switches the window to compact mode. On entry from another mode, the current client
        /// height is stored in iLastHeight for normal mode to restore. This is skipped when that
        /// height has not been loaded (-1) or the window is maximized. Minimum and maximum are both
        /// set to compactSize, so the window cannot be resized. Example: frame 39, content 120,
        /// panel 30 gives a size of 189 high.
        /// </summary>
        void myCA_CompactModeEvent(object sender, EventArgs<int> e)
        {
            try
            {
                bIsChangeMode = true;

                if (!m_CACurrDisplayMode.Equals(CEnum.CAMainUI.compact))
                {
                    if (iLastHeight != -1 && !(this.WindowState == FormWindowState.Maximized))
                        iLastHeight = this.ClientSize.Height;
                }
                // Both branches set the same sizes. The first compact switch also logs compactSize
                // and clears bIsFirstCompact.
                if (bIsFirstCompact)
                {
                    int intWindowHeight = this.Height - this.ClientSize.Height + e.Value1 + panelMenu.Height;
                    pnl_top.MinimumSize = new Size(ChangeSizeByResolution(true).Width, e.Value1);
                    this.MinimumSize = new Size(ChangeSizeByResolution(true).Width, intWindowHeight);
                    compactSize = this.MinimumSize;
                    bIsFirstCompact = false;
                    CDebugLog.writeInfo("[Main] compactSize: " + compactSize.Width.ToString() + " " + compactSize.Height.ToString());
                }
                else
                {

                    pnl_top.MinimumSize = new Size(ChangeSizeByResolution(true).Width, e.Value1);
                    int intWindowHeight = this.Height - this.ClientSize.Height + e.Value1 + panelMenu.Height;
                    this.MinimumSize = new Size(ChangeSizeByResolution(true).Width, intWindowHeight);
                    compactSize = this.MinimumSize;
                }

                iClientWidth = pnl_top.Width;

                // The client area fits the compact content plus the menu panel exactly.
                this.ClientSize = new Size(LastWidthCalculation(CEnum.CAMainUI.compact), e.Value1 + panelMenu.Height);

                SetupDisplayResizeEnable(false);
                this.MaximumSize = compactSize;
                // A maximized window is brought to normal so the fixed compact size applies.
                // Maximized is remembered so normal mode can restore it.
                if (this.WindowState == FormWindowState.Maximized)
                {
                    this.WindowState = FormWindowState.Normal;
                    m_PreWindowState = FormWindowState.Maximized;
                }

                m_CACurrDisplayMode = CEnum.CAMainUI.compact;

                CDebugLog.writeInfo("[myCA_CompactModeEvent] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + this.Size);

            }
            catch (Exception ex)
            {
                CErrorLog.writeInfo("[CMain - myCA_CompactModeEvent" + ex.ToString());
            }
        }

        void myCA_SetAutoMinimizeEvent(object sender, EventArgs<int,bool,int> e)
        {
            // A Value1 of 1 sends minimizing to the system tray.
            if (e.Value1 == 1)
                bMinimizetoSysTray = true;
            else
                bMinimizetoSysTray = false;

            // Auto-minimize is on only when Value2 is true and Value3 is 1. Any other combination
            // turns it off.
            if (e.Value2 && e.Value3 == 1)
                bAutoMinimize = true;
            else
                bAutoMinimize = false;
        }

        #endregion

        #endregion
    }
}
