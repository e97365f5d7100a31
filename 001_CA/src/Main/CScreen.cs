/*
 * Builds and refreshes the main call screen after login, using the shared tables in CDataBuffer
 * (login info, options, dial history, function list) as its source. LoadModule runs once in a
 * fixed order: labels, status icons and missed calls first, then the dial box, the start function,
 * and the contact grid's column widths and visibility. The other methods keep the screen in step
 * with later events: voice-mail state, missed-call count, compact or normal layout, disconnection
 * and contact login status. bLargeMode holds the opposite of the applied button size after
 * LoadModule, and btnMissedCalls.Tag holds the missed-call count as a string.
 */
using GlobalData.DataStructure;
using CA.Functionlist;
using CA.CallControl;
using CA.Common;
using CA.DataBase;
using CA.Login;
using Components.CCustomItems;
using ClientEngine.DataStructure;
using LdapCommunicationsHelper;
using LoggerIF;
using GlobalData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using Components.CForm;
using System.Linq;
using System.Diagnostics;
using System.Timers;
using System.Windows.Forms;
using System.Collections.Concurrent;
using GlobalData.DataStructure;

namespace CA.Main
{
    partial class CScreen : CPanelForm
    {
        /// <summary>
        /// The method will load whole module for the CA application.
        /// </summary>
        internal void LoadModule(CEnum.CAMode CAMode)
        {
            // Everything runs inside one try block. An exception, such as a missing row 0 or a
            // DBNull cast, is logged, and every step after it is skipped.
            CDebugLog.writeInfo("[MAIN] Module setup started.");
            try
            {
                // The label shows the own extension followed by ": ".
                lblSelfExtension.Text = CDataBuffer.strExt;
                lblSelfExtension.Text += ": ";
                bIsLANConnected = CMain.bIsload;
                CData.bIsDisconnected = !bIsLANConnected;
                InitLanguage();
                UpdateSelfFwdDND();
                UpdateFollowMeHistory();
                ShowCompactButton();
                UpdateMSWIcon();
                UpdateImage();
                // The ACD button is set up in every mode except basic.
                if (!CAMode.Equals(CEnum.CAMode.basic))
                {
                    SetupACDButton();
                }
                // Passing 0 resets the count held in btnMissedCalls.Tag to zero and hides the
                // button, so the stored count below is added to a clean base.
                UpdateMissedCall(0);
                int iNumber = 0;
                // These casts expect an int in row 0. A DBNull value throws InvalidCastException,
                // which the outer catch logs.
                iNumber = (int)CDataBuffer.dtblLoginInfo.Rows[0]["MissedCall"];
                CDataBuffer.iCCMode = (int)CDataBuffer.dtblLoginInfo.Rows[0]["CC_Mode"];
                CDataBuffer.iSearchDial = (int)CDataBuffer.dtblOption.Rows[0]["Option_SearchDial"];
                CDataBuffer.ptCallLastPos.X = (int)CDataBuffer.dtblLoginInfo.Rows[0]["CC_X_Location"];
                CDataBuffer.ptCallLastPos.Y = (int)CDataBuffer.dtblLoginInfo.Rows[0]["CC_Y_Location"];

                CDataBuffer.ptTMRLastPos.X = (int)CDataBuffer.dtblLoginInfo.Rows[0]["TMR_X_Location"];
                CDataBuffer.ptTMRLastPos.Y = (int)CDataBuffer.dtblLoginInfo.Rows[0]["TMR_Y_Location"];
                //server mode will add missed call without search
                if (CDataBuffer.boIsServerMode && CAMode != CEnum.CAMode.basic)
                {
                    // The returned count is added to the stored one. For example, 3 stored plus 2
                    // returned gives 5.
                    iNumber += AddMissedCallItem();
                }

                scheduleToolStripMenuItem.Visible = false;
                if (iNumber > 0)
                {
                    UpdateMissedCall(iNumber);
                }
                string sLastPath = CLastFileOpenPathHelper.GetInstance.OpenFileDialogDefaultPath(CLastFileOpenPathHelper.eOpenFileBrowser.ImportExportBrowseXMLCSVFile);
                // The open and save dialogs both start in the last path used for XML/CSV import
                // and export.
                m_saveFileDialog.InitialDirectory = m_openFileDialog.InitialDirectory = sLastPath;
                CDebugLog.writeInfo(string.Format("[CScreen-LoadModule] XML/CSV initial path={0}", sLastPath));
                optionToolStripMenuItem.Text = CConstant.GetInstance.FL_OPTION;
                modifyToolStripMenuItem.Text = CConstant.GetInstance.FL_MODIFY;
                newSettingToolStripMenuItem.Text = CConstant.GetInstance.FL_NEWSETTING;

                // The copy-from-PB menu items are enabled only outside server mode. In server mode
                // they keep their designer state.
                if (!CDataBuffer.boIsServerMode)
                {
                    copyContactListFromPBToolStripMenuItem.Enabled = true;
                    copyContactListFromPBXExtensionListToolStripMenuItem.Enabled = true;
                }
                cbDialBox.Enabled = true;
                btnOnHook1.Enabled = true;
                SpeedDialRightMenu.Enabled = true;
                // DataTable.Copy gives currentAMLinkList its own rows, so edits to it do not
                // change dtblAbsentMsgIconLink.
                CDataBuffer.currentAMLinkList = CDataBuffer.dtblAbsentMsgIconLink.Copy();
                updateFunctionList();
                // Outside supervisor mode, the dial box gets the Phone_No of at most the first 10
                // dial-history rows. With 25 rows, rows 0 to 9 are added. Supervisor mode loads
                // its own view instead.
                if (CAMode != CEnum.CAMode.supervisor)
                {
                    int rowCnt = CDataBuffer.dtblDialHistory.Rows.Count;
                    if (rowCnt > 0)
                    {
                        if (rowCnt > 10)
                        {
                            rowCnt = 10;
                        }
                        for (int i = 0; i < rowCnt; i++)
                        {
                            cbDialBox.Items.Add(CDataBuffer.dtblDialHistory.Rows[i]["Phone_No"].ToString());
                        }
                    }
                    UpdateDialledHistory();
                }
                else LoadSupervisor();
                InitContactMasterTable();
                RestoreDataGridViewSortingFromDB();
                UpdateToolTips();
                UpdateDialledHistory();
                UpdateFollowMeHistory();
                UpdateMSWIcon();
                // Both follow-me labels are shown or hidden together, as IsVisibleFollowMe
                // decides.
                if (CDataBuffer.IsVisibleFollowMe())
                {
                    lblMyUsingPhone.Visible = true;
                    lblMyUsingPhoneNumber.Visible = true;
                }
                else
                {
                    lblMyUsingPhone.Visible = false;
                    lblMyUsingPhoneNumber.Visible = false;
                }
                // Button_Mode -1 chooses automatically. Small buttons are used only when the
                // primary monitor is exactly 768 pixels high in console, consoletrial or
                // supervisor mode. A value of 0 forces large buttons, and any other value forces
                // small ones.
                if ((int)CDataBuffer.dtblLoginInfo.Rows[0]["Button_Mode"] == -1)
                {
                    if (SystemInformation.PrimaryMonitorSize.Height == 768 && (CLogin.CAUserMode == CEnum.CAMode.console || CLogin.CAUserMode == CEnum.CAMode.consoletrial || CLogin.CAUserMode == CEnum.CAMode.supervisor))
                    {
                        bLargeMode = false;
                    }
                    else
                    {
                        bLargeMode = true;
                    }
                }
                else if ((int)CDataBuffer.dtblLoginInfo.Rows[0]["Button_Mode"] == 0)
                {
                    bLargeMode = true;
                }
                else
                {
                    bLargeMode = false;
                }

                // A DBNull Mute value counts as not muted. The setting goes to the shared media
                // player instance.
                if (CDataBuffer.dtblLoginInfo.Rows[0]["Mute"] != DBNull.Value && (bool)CDataBuffer.dtblLoginInfo.Rows[0]["Mute"])
                {
                    CA.CallControl.CWindowsMediaPlayer.GetPlayerInstance().MuteSound = true;
                }
                else
                {
                    CA.CallControl.CWindowsMediaPlayer.GetPlayerInstance().MuteSound = false;
                }
                // UpdateButtonMode applies the chosen size, and the next line inverts the field.
                // From then on, bLargeMode holds the opposite of the applied size, which
                // bIsLargeMode and LoadMode undo by negating it.
                UpdateButtonMode(bLargeMode);
                bLargeMode = !bLargeMode;
                SetGlobalHotKey();

                // Only the edit text is cleared; the dial-history items added above stay in the
                // drop-down list.
                tbSearchBox.Text = "";
                cbDialBox.Text = "";
                bool bIsSetupFromAbsentMessage = false;
                if (dmFunctionList.Text.Length == 16 && dmFunctionList.Text[15] == '*')
                {
                    FunctionExecution.SetAbsentMessage(CDataBuffer.strExt, "", CDataBuffer.UMPresenceNo);
                    bIsSetupFromAbsentMessage = true;
                }

                // ExecuteFunctionOption returns true only when it actually ran a configured start
                // function. If none ran and no clear was sent, the absent message held in
                // dmFunctionList.Tag is sent again.
                if (!ExecuteFunctionOption(CDataBuffer.dtblOption.Rows[0]["Clear_On_Start_Server_Funct_Name"].ToString(),
                    CDataBuffer.dtblOption.Rows[0]["Clear_On_Start_Funct_Name"].ToString(),
                    CDataBuffer.dtblOption.Rows[0]["Clear_On_Start"].ToString()) && !bIsSetupFromAbsentMessage)
                {
                    FunctionExecution.SetAbsentMessage(CDataBuffer.strExt, dmFunctionList.Tag.ToString(), CDataBuffer.UMPresenceNo);
                }
                // On Windows Vista or 7, AutoMin is forced to false and written back, but only
                // when the option-table lookup succeeds.
                if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option) && bIsWindowsVistaOrWindows7)
                {
                    CWrapManager.Set("AutoMin", false);
                    CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_option);
                }
                // The auto-minimize event gets Min_App, AutoMin and Auto_Login. It is raised only
                // when both the option and app-info lookups succeed, since it reads row 0 of both
                // tables.
                if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option) && CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
                {
                    SetAutoMinimizeEvent(this, new EventArgs<int, bool, int>((int)CDataBuffer.dtblOption.Rows[0]["Min_App"], (bool)CDataBuffer.dtblOption.Rows[0]["AutoMin"], (int)CDataBuffer.dtblAppInfo.Rows[0]["Auto_Login"]));
                }
                // The ICD display box starts checked only in supervisor mode.
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                {
                    chkbox_ICDDisplay.Checked = true;
                }
                else
                {
                    chkbox_ICDDisplay.Checked = false;
                }
                if (CDataBuffer.dtblLoginInfo.Rows[0]["ContactColWidth"] != DBNull.Value)
                {
                    // A stored Contact width wins; otherwise the column gets 204 pixels.
                    dgvContactList.Columns["Contact"].Width = (int)CDataBuffer.dtblLoginInfo.Rows[0]["ContactColWidth"];
                }
                else
                {
                    dgvContactList.Columns["Contact"].Width = 204;
                }
                if (CDataBuffer.dtblLoginInfo.Rows[0]["ContactColVisible"] != DBNull.Value)
                {
                    dgvContactList.Columns["Contact"].Visible = true;
                }

                // Text widths are measured in a 9-point font of the form's family. Six W's give
                // the default width of the phone-type columns, and three W's give every column's
                // minimum. Each is rounded up and given one extra pixel, so a measure of 30.2
                // becomes 32.
                Graphics g = dgvContactList.ContactGridView.CreateGraphics();
                Font f = new Font(this.Font.FontFamily, 9, FontStyle.Regular);
                double doubleWSize = g.MeasureString("WWWWWW", f).Width;
                double doubleW3Size = g.MeasureString("WWW", f).Width;
                int minSize = (int)Math.Ceiling(doubleW3Size) + 1;
                int phoneWSize = (int)Math.Ceiling(doubleWSize) + 1;
                // Both objects hold GDI resources, so they are released right after measuring.
                g.Dispose();
                g = null;
                f.Dispose();
                f = null;
                // The Contact and PhoneOffice widths are recomputed when the login state reports
                // UpdateFromOldCAversionBelow3 or when no Contact width is stored.
                if (ClsLoginState.GetInstance.UpdateFromOldCAversionBelow3 || CDataBuffer.dtblLoginInfo.Rows[0]["ContactColWidth"] == DBNull.Value)
                {
                    // The screen is not shown yet and its table not laid out: laid out first, the grid
                    // has the screen's width (else the designer's, which left the contact 39 pixels).
                    PerformLayout();
                    int totalGridWidth = dgvContactList.ContactGridView.Width;
                    int contactColWidth = 0;

                    // Contact gets the grid width minus the fixed columns and a 25-pixel margin,
                    // then minus the phone width. Supervisor mode also subtracts LoginLogoutList.
                    // For example, a grid of 500 with Status 40, AbsentMsgIcon 30 and phone 60
                    // gives 500 − 95 − 60 = 345.
                    if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
                    {
                        contactColWidth = totalGridWidth -
                            (dgvContactList.Columns["Status"].Width +
                            dgvContactList.Columns["AbsentMsgIcon"].Width + 25);
                    }
                    else
                    {
                        contactColWidth = totalGridWidth -
                            (dgvContactList.Columns["LoginLogoutList"].Width +
                            dgvContactList.Columns["Status"].Width +
                            dgvContactList.Columns["AbsentMsgIcon"].Width + 25);
                    }
                    contactColWidth -= phoneWSize;
                    // A grid too narrow to leave a positive width falls back to 135 pixels.
                    if (contactColWidth < 0)
                    {
                        contactColWidth = 135;
                    }
                    dgvContactList.Columns["Contact"].Width = contactColWidth;
                    dgvContactList.Columns["PhoneOffice"].Width = phoneWSize;
                }
                else
                {
                    // With stored widths in use, PhoneOffice takes its saved width, or the
                    // measured six-W width if none is saved.
                    if (CDataBuffer.dtblLoginInfo.Rows[0]["PhoneOfficeColWidth"] != DBNull.Value)
                    {
                        dgvContactList.Columns["PhoneOffice"].Width = (int)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneOfficeColWidth"];
                    }
                    else dgvContactList.Columns["PhoneOffice"].Width = phoneWSize;
                }
                // PhoneOffice is visible by default when nothing is stored. Location, mobile,
                // home, secretary, email and email-to-SMS default to hidden.
                if (CDataBuffer.dtblLoginInfo.Rows[0]["PhoneOfficeColVisible"] != DBNull.Value)
                {
                    dgvContactList.Columns["PhoneOffice"].Visible = (bool)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneOfficeColVisible"];
                }
                else dgvContactList.Columns["PhoneOffice"].Visible = true;
                dgvContactList.Columns["Contact"].MinimumWidth = minSize;
                dgvContactList.Columns["PhoneOffice"].MinimumWidth = minSize;

                // Each remaining optional column follows the same three steps: its saved width or
                // the six-W width, its saved visibility or hidden, and the three-W minimum width.
                if (CDataBuffer.dtblLoginInfo.Rows[0]["LocationColWidth"] != DBNull.Value)
                {
                    dgvContactList.Columns["Location"].Width = (int)CDataBuffer.dtblLoginInfo.Rows[0]["LocationColWidth"];
                }
                else dgvContactList.Columns["Location"].Width = phoneWSize;
                if (CDataBuffer.dtblLoginInfo.Rows[0]["LocationColVisible"] != DBNull.Value)
                {
                    dgvContactList.Columns["Location"].Visible = (bool)CDataBuffer.dtblLoginInfo.Rows[0]["LocationColVisible"];
                }
                else dgvContactList.Columns["Location"].Visible = false;
                dgvContactList.Columns["Location"].MinimumWidth = minSize;

                if (CDataBuffer.dtblLoginInfo.Rows[0]["PhoneMobileColWidth"] != DBNull.Value)
                {
                    dgvContactList.Columns["PhoneMobile"].Width = (int)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneMobileColWidth"];
                }
                else dgvContactList.Columns["PhoneMobile"].Width = phoneWSize;
                if (CDataBuffer.dtblLoginInfo.Rows[0]["PhoneMobileColVisible"] != DBNull.Value)
                {
                    dgvContactList.Columns["PhoneMobile"].Visible = (bool)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneMobileColVisible"];
                }
                else dgvContactList.Columns["PhoneMobile"].Visible = false;
                dgvContactList.Columns["PhoneMobile"].MinimumWidth = minSize;

                if (CDataBuffer.dtblLoginInfo.Rows[0]["PhoneHomeColWidth"] != DBNull.Value)
                {
                    dgvContactList.Columns["PhoneHome"].Width = (int)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneHomeColWidth"];
                }
                else dgvContactList.Columns["PhoneHome"].Width = phoneWSize;
                if (CDataBuffer.dtblLoginInfo.Rows[0]["PhoneHomeColVisible"] != DBNull.Value)
                {
                    dgvContactList.Columns["PhoneHome"].Visible = (bool)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneHomeColVisible"];
                }
                else dgvContactList.Columns["PhoneHome"].Visible = false;
                dgvContactList.Columns["PhoneHome"].MinimumWidth = minSize;

                if (CDataBuffer.dtblLoginInfo.Rows[0]["PhoneSecretaryColWidth"] != DBNull.Value)
                {
                    dgvContactList.Columns["PhoneSecretary"].Width = (int)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneSecretaryColWidth"];
                }
                else dgvContactList.Columns["PhoneSecretary"].Width = phoneWSize;
                if (CDataBuffer.dtblLoginInfo.Rows[0]["PhoneSecretaryColVisible"] != DBNull.Value)
                {
                    dgvContactList.Columns["PhoneSecretary"].Visible = (bool)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneSecretaryColVisible"];
                }
                else dgvContactList.Columns["PhoneSecretary"].Visible = false;
                dgvContactList.Columns["PhoneSecretary"].MinimumWidth = minSize;

                if (CDataBuffer.dtblLoginInfo.Rows[0]["EmailColWidth"] != DBNull.Value)
                {
                    dgvContactList.Columns["Email"].Width = (int)CDataBuffer.dtblLoginInfo.Rows[0]["EmailColWidth"];
                }
                else dgvContactList.Columns["Email"].Width = phoneWSize;
                if (CDataBuffer.dtblLoginInfo.Rows[0]["EmailColVisible"] != DBNull.Value)
                {
                    dgvContactList.Columns["Email"].Visible = (bool)CDataBuffer.dtblLoginInfo.Rows[0]["EmailColVisible"];
                }
                else dgvContactList.Columns["Email"].Visible = false;
                dgvContactList.Columns["Email"].MinimumWidth = minSize;

                if (CDataBuffer.dtblLoginInfo.Rows[0]["EmailToSMSColWidth"] != DBNull.Value)
                {
                    dgvContactList.Columns["EmailToSMS"].Width = (int)CDataBuffer.dtblLoginInfo.Rows[0]["EmailToSMSColWidth"];
                }
                else dgvContactList.Columns["EmailToSMS"].Width = phoneWSize;
                if (CDataBuffer.dtblLoginInfo.Rows[0]["EmailToSMSColVisible"] != DBNull.Value)
                {
                    dgvContactList.Columns["EmailToSMS"].Visible = (bool)CDataBuffer.dtblLoginInfo.Rows[0]["EmailToSMSColVisible"];
                }
                else dgvContactList.Columns["EmailToSMS"].Visible = false;
                dgvContactList.Columns["EmailToSMS"].MinimumWidth = minSize;

                // The header menu check marks copy the final visibility of each column, so they
                // must be set after every column above is configured.
                HdrOfficeToolStripMenuItem.Checked = dgvContactList.Columns["PhoneOffice"].Visible;
                HdrPBXCodeToolStripMenuItem.Checked = dgvContactList.Columns["Location"].Visible;
                HdrMobileToolStripMenuItem.Checked = dgvContactList.Columns["PhoneMobile"].Visible;
                HdrHomeToolStripMenuItem.Checked = dgvContactList.Columns["PhoneHome"].Visible;
                HdrSecretaryToolStripMenuItem.Checked = dgvContactList.Columns["PhoneSecretary"].Visible;
                HdrEmailToolStripMenuItem.Checked = dgvContactList.Columns["Email"].Visible;
                HdrEmailToSMSToolStripMenuItem.Checked = dgvContactList.Columns["EmailToSMS"].Visible;
                CDebugLog.writeInfo("[MAIN] Module setup completed.");
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not the stack trace.
                CErrorLog.writeError("[MAIN-LoadModule] " + ex.Message.ToString());
            }
        }


        /// <summary>
		/// This function will get outlook contact name list response.
		/// </summary>
		public void ContactController_GetOutlookContactNameListResponse(object sender, EventArgs<Dictionary<String, String>> e)
        {
            // Receives a map from phone number to Outlook contact name. It returns at once when
            // the event, the map or the history table is null.
            try
            {
                if (e == null || e.Value1 == null || CDB_SETTING.CA_DTBL.DTBL_HISTORY == null) return;

                // Only history rows still flagged SearchOutlook are looked at.
                DataRow[] drWithOutlook = CDB_SETTING.CA_DTBL.DTBL_HISTORY.Select("SearchOutlook = True");
                string outlookName;
                foreach (DataRow dr in drWithOutlook)
                {
                    // A row takes the name only when the map has a non-empty name under its
                    // Phone_No. The flag is then cleared so the row is not looked up again. Rows
                    // with no match keep the flag.
                    if (e.Value1.TryGetValue(dr["Phone_No"].ToString(), out outlookName) && !String.IsNullOrEmpty(outlookName))
                    {
                        dr["Name"] = outlookName;
                        dr["SearchOutlook"] = false;
                    }
                }
                // The changed history rows are saved through CWrapManager after the loop, in one
                // update.
                CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_history);

            } catch (Exception ex) { CErrorLog.writeError(string.Format("[CScreen-ContactController_GetOutlookContactNameListResponse] {0}", ex.Message)); }
        }

        public bool ExecuteFunctionOption(string fnServer, string fnPbx, string blFn)
        {
            // bStatus becomes true only in server mode when a server start function is set.
            bool bStatus = false;
            bool bIsFunctName = false;
            if (CDataBuffer.boIsServerMode)
            {
                if (!String.IsNullOrEmpty(fnServer))
                {
                    bStatus = true;
                }
            }
            // The start function runs when that holds or when blFn is "0". So outside server mode,
            // only blFn "0" lets it run; in server mode, a set fnServer is enough.
            if (bStatus || blFn == "0")
            {
                string fnName = "";
                // Server mode uses the server function, and other modes use the PBX one.
                if (CDataBuffer.boIsServerMode)
                    fnName = fnServer;
                else
                    fnName = fnPbx;
                if (!String.IsNullOrEmpty(fnName))
                {
                    DataTable dtblFunctionList = CDataBuffer.dtblFunctionList;
                    // fnName is put into the Select filter unquoted, so it must be a Sequence
                    // value the filter can parse. For example, "3" gives "Sequence = 3".
                    String strFilter = "Sequence = ";
                    strFilter += fnName;
                    strFilter = strFilter ?? "";
                    DataRow[] drMySelectedFunctions = dtblFunctionList.Select(strFilter);

                    // Only the first matching row runs. In server mode, its FN_Name and Sequence
                    // are also sent to the server for this extension.
                    if (drMySelectedFunctions.Length > 0)
                    {
                        DataRow drSelectedFunction = dtblFunctionList.Select(strFilter)[0];
                        FunctionExecution.ExecuteFunctionList(drSelectedFunction);
                        bIsFunctName = true;
                        if (CDataBuffer.boIsServerMode)
                        {
                            ClientEngine.Controller.CClientEngineClientIF.SetCAServerFunctionName(CDataBuffer.strExt, drSelectedFunction["FN_Name"].ToString(), (int)drSelectedFunction["Sequence"]);
                        }
                    }
                }
            }
            // True means a function row was found and executed. No match, an empty name, or a
            // skipped run all return false.
            return bIsFunctName;
        }
        public void SetGlobalHotKey()
        {
            // Builds the "Copy & Call" global hot key from its key mapping and registers it under
            // id 100. A missing mapping or empty key ID unregisters id 100 instead.
            try
            {
                bool ctr = false;
                bool shift = false;
                bool alt = false;
                bool win = false;
                Keys key;
                clsKeyMapping _KeyMapping = new clsKeyMapping();
                if (!CData.KeyMappingData.GetKeyMappingByKeyName("Copy & Call <Global Key>", _KeyMapping))
                {
                    UnregisterHotKey(this.Handle, 100);
                    return;
                }
                string shortcutKey = _KeyMapping.KeyID.Trim();
                if (shortcutKey == "")
                {
                    UnregisterHotKey(this.Handle, 100);
                    return;
                }
                // Each modifier word is removed from the string as its flag is set, leaving only
                // the key name and separators.
                if (shortcutKey.Contains("Control"))
                {
                    ctr = true;
                    shortcutKey = shortcutKey.Replace("Control", "");
                }
                if (shortcutKey.Contains("Alt"))
                {
                    alt = true;
                    shortcutKey = shortcutKey.Replace("Alt", "");
                }
                if (shortcutKey.Contains("Shift"))
                {
                    shift = true;
                    shortcutKey = shortcutKey.Replace("Shift", "");
                }

                // For example, "Control, Shift, F9" loses Control and Shift, then its commas, and
                // trims to "F9". Enum.Parse then gives Keys.F9.
                shortcutKey = shortcutKey.Replace(",", "");
                shortcutKey = shortcutKey.Trim();
                // An unknown key name makes Enum.Parse throw. The outer catch logs it, and no hot
                // key is registered.
                object o = Enum.Parse(typeof(Keys), shortcutKey);
                key = (Keys)o;
                try
                {
                    // The flags are kept in the key_* fields. win is never set in this method, so
                    // the Windows modifier stays off.
                    key_Alt = alt;
                    key_Ctrl = ctr;
                    key_Shift = shift;
                    key_Windows = win;
                    CEnum.KeyModifiers _keyModifier = CEnum.KeyModifiers.None;
                    if (key_Ctrl) _keyModifier |= CEnum.KeyModifiers.Control;
                    if (key_Alt) _keyModifier |= CEnum.KeyModifiers.Alt;
                    if (key_Shift) _keyModifier |= CEnum.KeyModifiers.Shift;
                    if (key_Windows) _keyModifier |= CEnum.KeyModifiers.Windows;
                    RegisterHotKey(this.Handle, 100, _keyModifier, key);
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[CScreen-SetGlobalHotkey]" + ex.Message.ToString());
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen-SetGlobalHotkey]" + ex.Message.ToString());
            }
        }

        internal void UpdateMSWIcon()
        {
            // When lstMessageWaiting is null, nothing on the screen changes.
            if (CDataBuffer.lstMessageWaiting != null)
            {
                // With waiting messages and a LAN connection, the list item is shown, the "new"
                // icon is used, and the button blinks.
                if (CDataBuffer.lstMessageWaiting.Count > 0 && bIsLANConnected)
                {
                    // Calling or recording voice mail is disabled while the follow-me behavior is
                    // enabled.
                    if (!CDataBuffer.IsEnableOfFollowMeBehavior())
                    {
                        recordMyVoiceMessageToolStripMenuItem.Enabled = true;
                        callVoiceMailToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        recordMyVoiceMessageToolStripMenuItem.Enabled = false;
                        callVoiceMailToolStripMenuItem.Enabled = false;
                    }
                    displayMessageWaitingListToolStripMenuItem.Visible = true;

                    // Without a voice-mail group, the call and record items are hidden even though
                    // messages are waiting.
                    if (CClsCallControl.GetCallControlInstance().GetVMGroup() == string.Empty)
                    {
                        callVoiceMailToolStripMenuItem.Visible = false;
                        recordMyVoiceMessageToolStripMenuItem.Visible = false;
                    }
                    else
                    {
                        callVoiceMailToolStripMenuItem.Visible = true;
                        recordMyVoiceMessageToolStripMenuItem.Visible = true;
                    }

                    btnMSW.BackgroundImage = ThemeSettingIsWhite ? Properties.Resources.ca_voicemail_new_white : Properties.Resources.ca_voicemail_new_black;
                    btnMSW.Visible = true;

                    CCustomToolTip.AttachToolTips(btnMSW, CConstant.GetInstance.CA_MESSAGEWAITING);
                    // The Enabled check keeps an already running blink timer from being started
                    // again.
                    if (!BlinkMSWTimer.Enabled)
                    {
                        BlinkMSWTimer.Start();
                    }
                }
                else if (CClsCallControl.GetCallControlInstance().GetVMGroup() != "" && bIsLANConnected)
                {
                    callVoiceMailToolStripMenuItem.Visible = true;
                    recordMyVoiceMessageToolStripMenuItem.Visible = true;
                    displayMessageWaitingListToolStripMenuItem.Visible = false;
                    if (!CDataBuffer.IsEnableOfFollowMeBehavior())
                    {
                        callVoiceMailToolStripMenuItem.Enabled = true;
                        recordMyVoiceMessageToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        callVoiceMailToolStripMenuItem.Enabled = false;
                        recordMyVoiceMessageToolStripMenuItem.Enabled = false;
                    }
                    btnMSW.BackgroundImage = ThemeSettingIsWhite ? Properties.Resources.voice_message_new : Properties.Resources.b_voice_message;
                    btnMSW.Visible = true;
                    CCustomToolTip.AttachToolTips(btnMSW, CConstant.GetInstance.CA_VOICEMESSAGE);
                    displayMessageWaitingListToolStripMenuItem.Visible = false;
                    if (BlinkMSWTimer.Enabled)
                    {
                        BlinkMSWTimer.Stop();
                    }
                }
                else
                {
                    btnMSW.Visible = false;
                    if (BlinkMSWTimer.Enabled)
                    {
                        BlinkMSWTimer.Stop();
                    }
                }
            }
        }


        internal void LoadMode(CEnum.CAMainUI CAMainUI)
        {
            // Compact mode shrinks the screen by the height passed to CompactModeEvent. That
            // height is the info panel plus the call-and-search panel, minus
            // heightAddedForCompact; for example, 120 + 80 − 20 gives 180.
            if (CAMainUI == CEnum.CAMainUI.compact)
            {
                CDebugLog.writeInfo("[MAIN] Change to compact mode.");
                int iHeightToSize = 0;
                iHeightToSize = (tblpInfoPanel.Height + tblpCallandSearch.Height) - heightAddedForCompact;
                bNormalMode = false;
                CompactModeEvent(this, new EventArgs<int>(iHeightToSize));
                // Compact mode hides the contact grid and the button table, disables the group
                // selector, and the mode button's tooltip offers full mode.
                dgvContactList.Visible = false;
                tblpChangeButton.Visible = false;
                cb_ContactListGroup.Enabled = false;
                CCustomToolTip.AttachToolTips(btnCAMode, CConstant.GetInstance.CA_FULL);
            }
            else
            {
                CDebugLog.writeInfo("[MAIN] Change to normal mode.");
                bNormalMode = true;
                // Normal mode passes the full screen table height and shows the grid again.
                NormalModeEvent(this, new EventArgs<int>(tblpCScreen.Height));
                dgvContactList.Visible = true;
                tblpChangeButton.Visible = true;
                // The field holds the opposite of the applied size, so it is negated here to
                // reapply the same button size.
                UpdateButtonMode(!bLargeMode);
                cb_ContactListGroup.Enabled = true;
                CCustomToolTip.AttachToolTips(btnCAMode, CConstant.GetInstance.CA_COMPACT);
            }
        }

        internal void UpdateMissedCall(int iNumber)
        {
            // btnMissedCalls.Tag holds the count as a string. A Tag that is not an integer makes
            // int.Parse throw.
            string MissedCall = "";
            int numberofcall = 0;
            numberofcall = int.Parse(btnMissedCalls.Tag.ToString());
            // A nonzero iNumber is added as a change and clamped at zero, while 0 resets the
            // count. For example, Tag "2" with −5 gives 0 and hides the button, and Tag "2" with 3
            // gives 5 and shows it.
            if (iNumber != 0)
            {
                numberofcall += iNumber;
                if (numberofcall < 0)
                {
                    numberofcall = 0;
                }
            }
            else
            {
                numberofcall = 0;
            }
            btnMissedCalls.Tag = numberofcall.ToString();
            if (numberofcall == 0)
            {
                btnMissedCalls.Visible = false;
                lblNumberMissCall.Visible = false;
            }
            else
            {
                MissedCall = "(";
                MissedCall += numberofcall.ToString();
                MissedCall += ")";
                btnMissedCalls.Visible = true;
                lblNumberMissCall.Visible = true;
                btnMissedCalls.Invalidate();
            }

            // The tooltip is the missed-calls text followed by the current count.
            MissedCall = CConstant.GetInstance.CA_MISSEDCALLS;
            MissedCall += numberofcall.ToString();
            CCustomToolTip.AttachToolTips(btnMissedCalls, MissedCall);
        }

        internal bool bIsNormalMode
        {
            get { return bNormalMode; }
            set { bNormalMode = value; }
        }
        internal bool bIsLargeMode
        {
            // Returns the inverse of bLargeMode, because LoadModule inverts the field right after
            // applying the button size.
            get { return !bLargeMode; }
        }

        public void restExtCallsLabelColor()
        {
            try
            {
                // Only the blue that ShowPBXDisconnected uses is reset. Any other color on the
                // label is left as it is.
                if (lblExternalCalls.ForeColor == Color.Blue) lblExternalCalls.ForeColor = _controlForeColor;
            }
            catch (Exception ex)
            {
                CErrorLog.writeInfo("[CScreen - restExtCallsLabelColor : " + ex.Message + ":" + ex.StackTrace);
            }
            finally { }
        }

        internal void ShowPBXDisconnected(bool bShow)
        {
            // While the PBX is disconnected, the external-calls label shows the disconnect text in
            // blue and the other call and forward labels are hidden.
            lblInternalCalls.Visible = !bShow;
            lblExternalFwdDND.Visible = !bShow;
            lblInternalFwdDND.Visible = !bShow;
            if (bShow)
            {
                lblExternalCalls.Text = CConstant.GetInstance.CA_PBXDISCONNECT;
                lblExternalCalls.ForeColor = Color.Blue;
            }
            else
            {
                // On reconnection, the FWD/DND caption and the normal color come back, and
                // UpdateSelfFwdDND refreshes the forward and DND state.
                lblExternalCalls.Text = CConstant.GetInstance.FS_FWDDND;
                lblExternalCalls.ForeColor = _controlForeColor;
                UpdateSelfFwdDND();

            }
        }

        internal void ShowDisconnected(bool bShow)
        {
            // This covers more controls than ShowPBXDisconnected and hides most of the status
            // area. Clearing it restores only the caption text, not the label color.
            if (bShow)
            {
                lblExternalCalls.ForeColor = _controlForeColor;
                lblExternalCalls.Text = CConstant.GetInstance.CA_NOCONNECTION;
            }
            else
            {
                lblExternalCalls.Text = CConstant.GetInstance.FS_FWDDND;
            }
            // Every listed control gets the same visibility, including btnMSW and btnMissedCalls,
            // without checking any count. It is UpdateMSWIcon and UpdateMissedCall that hide those
            // two again by count.
            lblInternalCalls.Visible = !bShow;
            lblExternalFwdDND.Visible = !bShow;
            lblInternalFwdDND.Visible = !bShow;
            btnMSW.Visible = !bShow;
            btnMissedCalls.Visible = !bShow;
            lblSelfExtension.Visible = !bShow;
            dmFunctionList.Visible = !bShow;
            lblICDGroup.Visible = !bShow;
            lnkICDGroup.Visible = !bShow;
            btnHideLeftWindow.Visible = !bShow;
            lblNumberMissCall.Visible = !bShow;
        }

        internal string currentAbsentMessage()
        {
            // Returns the absent-message value kept in dmFunctionList.Tag, the same value
            // LoadModule sends again at start. A null Tag would throw.
            return dmFunctionList.Tag.ToString();
        }

        public void SetFunctionKeyToolStripMenuItem(ToolStripItem fkToolStrip)
        {
            // A null item is ignored, so the earlier reference is kept.
            if (fkToolStrip != null)
            {
                m_refFunctionKeyToolStripItem = fkToolStrip;
            }
        }



        public void CloseFunctionKeyBar()
        {
            // Acts only on a bar that exists, is visible and is not disposed. A hidden bar stays
            // open and keeps its reference.
            if (m_FunctionKey != null)
            {
                if (m_FunctionKey.Visible && !m_FunctionKey.IsDisposed)
                {
                    m_FunctionKey.Close();
                    // Dispose is called only if Close left the form undisposed. The reference is
                    // then cleared either way.
                    if (!m_FunctionKey.IsDisposed)
                    {
                        m_FunctionKey.Dispose();
                    }
                    m_FunctionKey = null;
                    CDebugLog.writeInfo("[MAIN] Closing function key bar. ");
                }
            }
        }

        #region For Receiving Login State
        internal void SingleLoginState(string strExtNum, CDataStrucMain.ExtensionStatus extensionStatus, int ascId)
        {
            // Records a contact's login state and then refreshes its shown status.
            try
            {
                CDebugLog.writeInfo(string.Format("[CScreen-SingleLoginState]{0} {1}", strExtNum, extensionStatus.ToString()));
                // Own-server extensions are updated through the ContactStatusCtrl singleton. Other
                // servers' contacts are updated directly in the row that
                // SelectOwnOrNetworkComContact finds, and nothing is done when no row is found.
                if (ascId == CDataStrucServerInfor.serverType.ownServer)
                {
                    ContactStatusCtrl.m_singleton.SetCALoginStatus(strExtNum, extensionStatus);
                }
                else
                {
                    DataRow dr = SelectOwnOrNetworkComContact(strExtNum, ascId);
                    if (dr != null)
                    {
                        dr["CAStatus"] = extensionStatus;
                        // AcceptChanges commits the new CAStatus, so the row is not left with a
                        // pending change.
                        dr.AcceptChanges();
                    }
                }
                SetupContactStatus(strExtNum, ascId, CEnum.PresenceStatus.LoginLogout);

                // The condition holds in every mode except basic without server mode, so the
                // call-control status list is checked in all other cases.
                if (CDataBuffer.CurrentCAMode != CEnum.CAMode.basic ||
                    (CDataBuffer.CurrentCAMode == CEnum.CAMode.basic && CDataBuffer.boIsServerMode))
                {
                    CClsCallControl.GetCallControlInstance().CheckCAStatusList(strExtNum, ascId);
                }

            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen-SingleLoginState]{0}", ex.Message.ToString()));
            }
        }
        #endregion
    }
}
