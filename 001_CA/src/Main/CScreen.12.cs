/*
 * Builds and refreshes the "Main" contact master table behind the contact grid, and reacts to PBX
 * and server responses for the main form. InitContactMasterTable clears "Main" and refills it with
 * personal contacts, then common contacts, then my-list contacts. It then rebuilds the lookup
 * index over association id and office number and rebinds the grid, so the DataSourceChanged
 * handler reapplies the column layout. Speed dial entries join the same table through
 * SetupSpeedDialToMasterTable. Respond_OptionMyContact stores the server profile, shows the
 * options dialog modally, and afterwards applies whatever the dialog flagged as changed in the
 * static CDataBuffer. Shared state lives in CDataBuffer and in singletons, and bIsUpdateRowState
 * is false while a full rebuild runs.
 */
using CA.Common;
using CA.DataBase;
using Components;
using Components.CCustomItems;
using ClientEngine;
using ClientEngine.DataStructure;
using Components.CContactList;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;
using Components.CForm;
using LoggerIF;

namespace CA.Main
{
    internal partial class CScreen : Components.CForm.CPanelForm
    {
        private void EnabledListViewPanel(bool enabled)
        {
        }

        /// <summary>
        /// Reselects a row after the contact view changes. The row returned for index 0, if there
        /// is one, becomes the only selected row, and its Contact cell becomes the current cell, so
        /// the grid's cursor follows the new view. Exceptions are logged and not rethrown.
        /// </summary>
        private void dgvContactList_ContactListViewChanged(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow foundRow = dgvContactList.SearchVisibleDGVRow(0);
                if (foundRow != null)
                {
                    // Refocus on new found row
                    dgvContactList.ClearSelection();
                    foundRow.Selected = true;
                    // Setting CurrentCell also moves the current row and scrolls to it.
                    // DataGridView throws if the Contact column is hidden, and the catch below
                    // logs that case.
                    dgvContactList.CurrentCell = foundRow.Cells["Contact"];
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen][dgvContactList_ContactListViewChanged] " + ex.Message);
            }
        }

        /// <summary>
        /// Process for system speed dial response from PBX
        /// </summary>
        /// <param name="result">System speed dial data from PBX</param>
        public void Response_SystemSpeedDial(CDataStrucPBXControl.SetSystemSpeedDial result)
        {
            // The speed dial object is created on the first response and reused after that.
            // SDMakeCall is therefore subscribed once, since subscription only happens on
            // creation.
            if (sd == null)
            {
                sd = new CA.SpeedDial.CSpeedDial(m_FunctionKey);
                sd.SDMakeCall += new EventHandler<EventArgs<string>>(sd_SDMakeCall);
            }

            if (sd != null)
            {
                // Only RequestComplete counts as success. Every other result code is reported to
                // the speed dial object as false.
                if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
                {
                    sd.PBXRequestReturn(true);
                }
                else
                {
                    sd.PBXRequestReturn(false);
                }
            }
        }

        /// <summary>
        /// Receive message Option-Contact and start Option Form
        /// </summary>
        /// <param name="result">Option contact result</param>
        public void Respond_OptionMyContact(CDataStrucServerInfor.GetCAServerUserProfile result)
        {
            // A null result keeps the profile already stored in CDataBuffer, and the dialog may
            // still open.
            if (result != null)
            {
                CDataBuffer.g_CaServerUserProfile = result;
            }

            // The flag is set before the dialog opens, so later responses do not open a second
            // options dialog. Nothing in this method resets it.
            if (!isOpRespondFinish)
            {
                op = new CA.Options.COption();
                isOpRespondFinish = true;

                // The handlers are attached before ShowDialog because they have to fire while the
                // modal dialog is running.
                op.keyAssign_AssignKeyFocusEvent += new EventHandler<EventArgs<bool>>(op_keyAssign_AssignKeyFocusEvent);
                op.saveGlobalKey += new EventHandler(options_saveGlobalKey);

                // The dialog is told about a lost LAN connection before it is shown, so it opens
                // in its disconnected state.
                if (!bIsLANConnected)
                {
                    op.LANDisconnectedEvent();
                }

                // ShowDialog blocks until the user closes the options. Every step below applies
                // settings that the dialog changed in CDataBuffer.
                op.ShowDialog(this);

                // A voice mail change is applied only when the profile's vmNo is above 0. With
                // vmNo 0 the flag stays set, so the update is tried again the next time the dialog
                // closes.
                if (CDataBuffer.bIsVMChange)
                {
                    if (CDataBuffer.g_CaServerUserProfile.vmNo > 0)
                    {
                        UpdateVMAClientIPAddr();
                        CDataBuffer.bIsVMChange = false;
                    }
                }

                // The flag is cleared before the call log is refreshed, so one macro change
                // triggers one refresh.
                if (CDataBuffer.bIsMacroChanged)
                {
                    CDataBuffer.bIsMacroChanged = false;
                    CA.CallControl.CClsCallControl.GetCallControlInstance().UpdateCallLog();
                }

                m_bIsFirstSetUp = false;
                // The search format has to be read from op before op is disposed below.
                // setupSearchNDial runs only when the chosen format differs from
                // CDataBuffer.iSearchDial.
                if ((op.v_localSetting).iSearchFormat != CDataBuffer.iSearchDial)
                {
                    setupSearchNDial();
                }

                op.Dispose();
                op = null;
                LoggerIF.CDebugLog.writeInfo("[MAIN] Close option screen");
                // Re-reads Min_App, AutoMin and Auto_Login from the first rows of the option and
                // app info tables. The unboxing casts require these cells to hold int, bool and
                // int values.
                SetAutoMinimizeEvent(this, new EventArgs<int, bool, int>((int)CDataBuffer.dtblOption.Rows[0]["Min_App"], (bool)CDataBuffer.dtblOption.Rows[0]["AutoMin"], (int)CDataBuffer.dtblAppInfo.Rows[0]["Auto_Login"]));
                // The icon and the operation buttons are refreshed only while the LAN is up.
                if (bIsLANConnected)
                {
                    UpdateMSWIcon();
                    UpdateOperationButton();
                }

                int nCallControlDisplayMode = 0;
                DataRow drTempOption = CDataBuffer.dtblOption.Rows[0];
                if (drTempOption != null)
                {
                    // The column name CC_DiplayMode is used as it stands. The display mode is
                    // applied, and CallControlDisplayModeChange is called, only when the stored
                    // mode differs from the current one, so an unchanged mode causes no redraw.
                    nCallControlDisplayMode = (int)drTempOption["CC_DiplayMode"];
                    if (nCallControlDisplayMode != (int)CA.CallControl.CClsCallControl.GetCallControlInstance().CallControlDisplay)
                    {
                        CA.CallControl.CClsCallControl.GetCallControlInstance().CallControlDisplay = (CEnum.CAContactLstDisp)nCallControlDisplayMode;
                        this.CallControlDisplayModeChange();
                    }
                }

                drTempOption = null;

                // For the contact name auto update, option record 1 is looked up. The timer is set
                // only when that record exists and its value is not DBNull. The change flag is
                // cleared in every case.
                if (CDataBuffer.bIsContNameAutoUpdateSettingChanged)
                {
                    if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
                    {
                        if (CWrapManager.Get("ContactNameAutoUpdate") != DBNull.Value)
                        {
                            this.SetContactNameAutoUpdateTimerTimer((bool)CWrapManager.Get("ContactNameAutoUpdate"));
                        }

                    }
                    CDataBuffer.bIsContNameAutoUpdateSettingChanged = false;
                }
            }
        }

        /// <summary>
        /// Copies a server profile into a contact row. Each field is copied only when its bl flag
        /// is set and otherwise becomes an empty string. The exceptions are contactName, which
        /// keeps its old value when the flag is clear, and vmNo, which falls back to 1. The row's
        /// changes are then accepted.
        /// </summary>
        private void AssignCommonContactInfo(DataRow dr,
            CDataStrucServerInfor.GetCAServerUserProfile ComContactList, int ascId)
        {
            if (ComContactList.blcontactName)
                dr["contactName"] = ComContactList.contactName;

            if (ComContactList.blemailAddress)
                dr["emailAddress"] = ComContactList.emailAddress;
            else
                dr["emailAddress"] = string.Empty;

            // The first and last name flags are stored in the row next to the names themselves.
            dr["blfirstName"] = ComContactList.blfirstName;
            if (ComContactList.blfirstName)
                dr["firstName"] = ComContactList.firstName;
            else
                dr["firstName"] = string.Empty;

            dr["bllastName"] = ComContactList.bllastName;
            if (ComContactList.bllastName)
                dr["lastName"] = ComContactList.lastName;
            else
                dr["lastName"] = string.Empty;

            if (ComContactList.blphoneHome)
                dr["phoneHome"] = ComContactList.phoneHome;
            else
                dr["phoneHome"] = string.Empty;

            if (ComContactList.blphoneMobile)
                dr["phoneMobile"] = ComContactList.phoneMobile;
            else
                dr["phoneMobile"] = string.Empty;

            if (ComContactList.blphoneSecretary)
                dr["phoneSecretary"] = ComContactList.phoneSecretary;
            else
                dr["phoneSecretary"] = string.Empty;

            if (ComContactList.blurl1st)
                dr["url1st"] = ComContactList.url1st;
            else
                dr["url1st"] = string.Empty;

            if (ComContactList.blurl2nd)
                dr["url2nd"] = ComContactList.url2nd;
            else
                dr["url2nd"] = string.Empty;

            if (ComContactList.blurl3rd)
                dr["url3rd"] = ComContactList.url3rd;
            else
                dr["url3rd"] = string.Empty;

            if (ComContactList.blimageFileName)
                dr["imageFileName"] = ComContactList.imageFileName;
            else
                dr["imageFileName"] = string.Empty;

            if (ComContactList.blringFileName)
                dr["ringFileName"] = ComContactList.ringFileName;
            else
                dr["ringFileName"] = string.Empty;

            if (ComContactList.blEmailToSMS)
                dr["emailToSMS"] = ComContactList.EmailToSMS;
            else
                dr["emailToSMS"] = string.Empty;

            // DisplayName is recomputed only for rows that belong to another server. It is
            // computed after the name fields above, so it uses the new names.
            if (ascId != CDataBuffer.OwnServerAscId)
                dr["DisplayName"] = GetDisplayName(dr, CEnum.CAContactType.Common);

            // A vmNo of 1 is the default. SetupCommonContactToMasterTable subtracts 1 from vmNo,
            // so this default maps to voice mail index 0.
            if (ComContactList.blvmNo)
                dr["vmNo"] = ComContactList.vmNo;
            else
                dr["vmNo"] = 1;

            // AcceptChanges marks the row Unchanged, so these edits are not treated as pending
            // changes afterwards.
            dr.AcceptChanges();
        }

        #region Setup Data To Main Contact List From Data
        /// <summary>
        /// Adds a row to "Main" for each system speed dial entry that has a name. The contactID is
        /// the serial number, zero-padded to a width that depends on the PBX type, and the tenant
        /// number is stored in SpeedDialType. Errors are logged.
        /// </summary>
        public void SetupSpeedDialToMasterTable(
            List<CDataStructGetListMember.SystemSpeedDial> dbSpeedDial)
        {
            try
            {
                if (dbSpeedDial != null)
                {
                    CA.Main.CDataBuffer.AddLocation("Main");
                    DataTable dtbCommon = CA.Main.CDataBuffer.g_dsContactListInfo.Tables["Main"];

                    // This is a reference comparison. Old rows are removed only when the list
                    // passed in is the same object as CDataBuffer.lstSystemSpeedDial. Any other
                    // list is appended without removing anything.
                    if (dbSpeedDial == CA.Main.CDataBuffer.lstSystemSpeedDial)
                    {
                        // Rows with SpeedDialType 0 are the rows created below from entries whose
                        // tenantNo is 0.
                        DataRow[] drResultRow = dtbCommon.Select("SpeedDialType=0");
                        if (drResultRow.Length > 0)
                        {
                            for (int index = 0; index < drResultRow.Length; index++)
                            {
                                // Delete only marks each row. AcceptChanges then removes the rows
                                // physically, and looping over the array returned by Select keeps
                                // the loop independent of the table.
                                drResultRow[index].Delete();
                            }

                            dtbCommon.AcceptChanges();
                        }
                    }

                    foreach (CDataStructGetListMember.SystemSpeedDial ssd in dbSpeedDial)
                    {
                        // Entries with a null or empty name are skipped and never get a row.
                        if (!string.IsNullOrEmpty(ssd.speedDialName))
                        {
                            DataRow drNewRow = dtbCommon.NewRow();
                            // The four listed PBX types get four-digit IDs, for example serial 7
                            // becomes "0007". All others get three digits, so serial 7 becomes
                            // "007". The format pads but never truncates, so serial 1234 stays
                            // "1234".
                            switch (CA.Main.CDataBuffer.PBX_Type)
                            {
                                case CDataStrucMain.PBXType.ALCATEL_URD4_TYPE:
                                case CDataStrucMain.PBXType.ALCATEL_URD8_TYPE:
                                case CDataStrucMain.PBXType.ALCATEL_URD16_TYPE:
                                case CDataStrucMain.PBXType.NEC_NEAX2400_IMX2:
                                    drNewRow["contactID"] = string.Format("{0:0000}", ssd.serialNumber);
                                    break;
                                default:
                                    drNewRow["contactID"] = string.Format("{0:000}", ssd.serialNumber);
                                    break;
                            }
                            drNewRow["PhoneOffice"] = ssd.registeredDigits;
                            // Live status starts out unknown or empty. ExtFlag 1 matters because
                            // the common and personal setups fetch live status only for rows whose
                            // Ext_Flag is 0.
                            drNewRow["ExtStatus"] = CDataStrucMain.LineStatus.Unknown;
                            drNewRow["CAStatus"] = CDataStrucMain.ExtensionStatus.ExtensionCommonUnknown;
                            drNewRow["ExtFlag"] = 1;
                            drNewRow["FwdDND"] = string.Empty;
                            drNewRow["Status"] = string.Empty;
                            drNewRow["ContactGroup"] = CEnum.CAContactType.SpeedDial.ToString();
                            drNewRow["ContactType"] = CEnum.CAContactType.SpeedDial;
                            drNewRow["DisplayName"] = ssd.speedDialName;
                            // The Contact cell wraps the display name in a CCSSortableItem, the
                            // same way as the other row kinds do.
                            drNewRow["Contact"] = new CCSSortableItem(drNewRow["DisplayName"]);
                            // The tenant number is stored as a string. The "SpeedDialType=0"
                            // filter above relies on this value.
                            drNewRow["SpeedDialType"] = ssd.tenantNo.ToString();
                            drNewRow["PhoneType"] = 0;
                            dtbCommon.Rows.Add(drNewRow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen][SetupSpeedDialToMasterTable] Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Applies the column layout each time the grid gets a new data source. A null source is
        /// skipped, because InitContactMasterTable sets the source to null before rebinding, and
        /// that assignment raises this event too.
        /// </summary>
        private void dgvContactList_DataSourceChanged(object sender, EventArgs e)
        {
            if (dgvContactList.DataSource == null)
                return;

            // Measures "WWWWWW" and "WWW" in the 9-point cell font, with W serving as a wide
            // character. Each width is rounded up and 1 is added, so a width of 27.3 becomes 29.
            Graphics g = dgvContactList.ContactGridView.CreateGraphics();

            Font stringFont = new Font(dgvContactList.Font.FontFamily,
                9.0f,
                FontStyle.Regular);

            double dLocationWidth = g.MeasureString("WWWWWW",
                stringFont).Width;

            double dExtWidth = g.MeasureString("WWW",
                stringFont).Width;

            int minLocationWidth = (int)Math.Ceiling(dLocationWidth) + 1;
            int minExtWidth = (int)Math.Ceiling(dExtWidth) + 1;

            // The Graphics object is needed only for measuring and is disposed right away.
            g.Dispose();
            g = null;

            // The icon and status columns get fixed widths and are frozen, not sortable and not
            // resizable, so they stay at the left when the grid scrolls horizontally.
            dgvContactList.Columns["AbsentMsgIcon"].Visible = false;
            dgvContactList.Columns["LoginLogoutList"].Visible = false;
            dgvContactList.Columns["AbsentMsgIcon"].Width = 30;
            dgvContactList.Columns["AbsentMsgIcon"].HeaderText = string.Empty;
            dgvContactList.Columns["AbsentMsgIcon"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvContactList.Columns["AbsentMsgIcon"].Frozen = true;
            dgvContactList.Columns["AbsentMsgIcon"].Resizable = DataGridViewTriState.False;

            dgvContactList.Columns["LoginLogoutList"].Width = 25;
            dgvContactList.Columns["LoginLogoutList"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvContactList.Columns["LoginLogoutList"].HeaderText = string.Empty;
            dgvContactList.Columns["LoginLogoutList"].Frozen = true;
            dgvContactList.Columns["LoginLogoutList"].Resizable = DataGridViewTriState.False;

            dgvContactList.Columns["Status"].Width = 60;
            dgvContactList.Columns["Status"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvContactList.Columns["Status"].HeaderText = string.Empty;
            dgvContactList.Columns["Status"].Frozen = true;
            dgvContactList.Columns["Status"].Resizable = DataGridViewTriState.False;

            dgvContactList.Columns["MessageName"].Width = 150;
            dgvContactList.Columns["MessageName"].HeaderText = CConstant.GetInstance.BT_MEMOMESSAGE;
            // The minimum width of the message column comes from CalculateText applied to the word
            // "Message".
            dgvContactList.Columns["MessageName"].MinimumWidth = CalculateText("Message");
            dgvContactList.Columns["MessageName"].Resizable = DataGridViewTriState.True;

            // These bookkeeping columns stay bound but hidden. Some of them are made visible again
            // further down, for example PhoneOffice, if the user's menu choice allows it.
            dgvContactList.Columns["ExtStatus"].Visible = false;
            dgvContactList.Columns["DisplayName"].Visible = false;
            dgvContactList.Columns["contactID"].Visible = false;
            dgvContactList.Columns["ExtFlag"].Visible = false;
            dgvContactList.Columns["Ext_Flag"].Visible = false;
            dgvContactList.Columns["AbsentMsg"].Visible = false;
            dgvContactList.Columns["FwdDND"].Visible = false;
            dgvContactList.Columns["CAStatus"].Visible = false;
            dgvContactList.Columns["PhoneOffice"].Visible = false;
            dgvContactList.Columns["ICDStatus"].Visible = false;
            dgvContactList.Columns["ContactGroup"].Visible = false;
            dgvContactList.Columns["ContactType"].Visible = false;
            dgvContactList.Columns["IsICDGroup"].Visible = false;
            dgvContactList.Columns["ICDGroupExt"].Visible = false;
            dgvContactList.Columns["SpeedDialType"].Visible = false;
            dgvContactList.Columns["PhoneType"].Visible = false;

            // Restores each column width saved in the first row of the login info table. A width
            // is applied only when the stored value is non-empty. The column's visibility then
            // follows the matching header menu item. If a width is empty, that column keeps the
            // visibility set earlier.
            if (CDataBuffer.dtblLoginInfo != null)
            {
                // DBNull.ToString() returns an empty string, so a null cell means no saved width.
                // A non-empty cell has to hold a boxed int for the cast to work.
                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["ContactColWidth"].ToString()))
                {
                    dgvContactList.Columns["Contact"].Width =
                        (int)CDataBuffer.dtblLoginInfo.Rows[0]["ContactColWidth"];
                    // Every restored column gets the three-W width as its minimum.
                    dgvContactList.Columns["Contact"].MinimumWidth = minExtWidth;
                    dgvContactList.Columns["Contact"].Resizable = DataGridViewTriState.True;
                }

                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["PhoneOfficeColWidth"].ToString()))
                {
                    dgvContactList.Columns["PhoneOffice"].Width =
                        (int)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneOfficeColWidth"];
                    dgvContactList.Columns["PhoneOffice"].MinimumWidth = minExtWidth;
                    // This visibility overrides the hidden state set earlier in this method, so it
                    // has to come after that step.
                    dgvContactList.Columns["PhoneOffice"].Visible =
                        HdrOfficeToolStripMenuItem.Checked;
                }

                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["LocationColWidth"].ToString()))
                {
                    dgvContactList.Columns["Location"].Width =
                        (int)CDataBuffer.dtblLoginInfo.Rows[0]["LocationColWidth"];
                    dgvContactList.Columns["Location"].MinimumWidth = minExtWidth;
                    dgvContactList.Columns["Location"].Visible = HdrPBXCodeToolStripMenuItem.Checked;
                }

                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["PhoneMobileColWidth"].ToString()))
                {
                    dgvContactList.Columns["PhoneMobile"].Width =
                        (int)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneMobileColWidth"];
                    dgvContactList.Columns["PhoneMobile"].MinimumWidth = minExtWidth;
                    dgvContactList.Columns["PhoneMobile"].Visible =
                        HdrMobileToolStripMenuItem.Checked;
                }

                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["PhoneHomeColWidth"].ToString()))
                {
                    dgvContactList.Columns["PhoneHome"].Width =
                        (int)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneHomeColWidth"];
                    dgvContactList.Columns["PhoneHome"].MinimumWidth = minExtWidth;
                    dgvContactList.Columns["PhoneHome"].Visible = HdrHomeToolStripMenuItem.Checked;
                }

                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["PhoneSecretaryColWidth"].ToString()))
                {
                    dgvContactList.Columns["PhoneSecretary"].Width =
                        (int)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneSecretaryColWidth"];
                    dgvContactList.Columns["PhoneSecretary"].MinimumWidth = minExtWidth;
                    dgvContactList.Columns["PhoneSecretary"].Visible =
                        HdrSecretaryToolStripMenuItem.Checked;
                }

                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["EmailColWidth"].ToString()))
                {
                    dgvContactList.Columns["Email"].Width =
                        (int)CDataBuffer.dtblLoginInfo.Rows[0]["EmailColWidth"];
                    dgvContactList.Columns["Email"].MinimumWidth = minExtWidth;
                    dgvContactList.Columns["Email"].Visible =
                        HdrEmailToolStripMenuItem.Checked;
                }

                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["EmailToSMSColWidth"].ToString()))
                {
                    dgvContactList.Columns["EmailToSMS"].Width =
                        (int)CDataBuffer.dtblLoginInfo.Rows[0]["EmailToSMSColWidth"];
                    dgvContactList.Columns["EmailToSMS"].MinimumWidth = minExtWidth;
                    dgvContactList.Columns["EmailToSMS"].Visible = HdrEmailToSMSToolStripMenuItem.Checked;
                }
            }

            // The door and sensor columns are always hidden, even though personal rows carry
            // values for them.
            dgvContactList.Columns["Door"].Visible = false;
            dgvContactList.Columns["Sensor"].Visible = false;

            // The Dummy column has a width of 0 and Fill mode, so it takes up the leftover space
            // to the right of the real columns (shown last: the designer adds it before the bound ones).
            // Message is shown before it, after the phone columns, as the first Contact width expects.
            dgvContactList.Columns["MessageName"].DisplayIndex = dgvContactList.Columns.Count - 1;
            dgvContactList.Columns["Dummy"].DisplayIndex = dgvContactList.Columns.Count - 1;
            dgvContactList.Columns["Dummy"].Width = dgvContactList.Columns["Dummy"].MinimumWidth; // narrowest width (Mono throws below it)
            dgvContactList.Columns["Dummy"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvContactList.Columns["Dummy"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvContactList.Columns["Dummy"].HeaderText = string.Empty;

            dgvContactList.Columns["PBXAssocId"].Visible = false;
            dgvContactList.Columns["TabGroupIndex"].Visible = false;
            dgvContactList.Columns["Tab_Group"].Visible = false;
            dgvContactList.Columns["ServerID"].Visible = false;

            // The visible headers take their text from the CConstant instance. The empty headers
            // belong to columns that stay hidden.
            dgvContactList.Columns["Contact"].HeaderText = CConstant.GetInstance.CA_CONTACTNAME;
            dgvContactList.Columns["PhoneOffice"].HeaderText = CConstant.GetInstance.CA_HDRPHONEOFFICE;
            dgvContactList.Columns["Location"].HeaderText = CConstant.GetInstance.CA_HDRLOCATION;
            dgvContactList.Columns["PhoneMobile"].HeaderText = CConstant.GetInstance.CA_HDRPHONEMOBILE;
            dgvContactList.Columns["PhoneHome"].HeaderText = CConstant.GetInstance.CA_HDRPHONEHOME;
            dgvContactList.Columns["PhoneSecretary"].HeaderText = CConstant.GetInstance.CA_HDRPHONESECRETARY;
            dgvContactList.Columns["Email"].HeaderText = CConstant.GetInstance.CA_HDREMAIL;
            dgvContactList.Columns["EmailToSMS"].HeaderText = CConstant.GetInstance.CA_HDREMAILTOSMS;
            dgvContactList.Columns["Dummy"].HeaderText = string.Empty;

            // The voice mail columns feed data only. They stay hidden and have no header text.
            dgvContactList.Columns["VoiceMail"].HeaderText = string.Empty;
            dgvContactList.Columns["VoiceMail"].Visible = false;

            dgvContactList.Columns["IsCentralizedVM"].HeaderText = string.Empty;
            dgvContactList.Columns["IsCentralizedVM"].Visible = false;

            dgvContactList.Columns["IsManualKeyInVM"].HeaderText = string.Empty;
            dgvContactList.Columns["IsManualKeyInVM"].Visible = false;
            
            // The 9-point font that was measured above is also the font the cells use, so the
            // minimum widths match the rendered text.
            // The grid keeps this font for its cells, so it is not disposed here (a disposed
            // font fails every cell paint under Mono's GDI+).
            dgvContactList.ContactGridView.DefaultCellStyle.Font = stringFont;
            stringFont = null;                   
        }

        /// <summary>
        /// Adds one "Main"-schema row to the named table for each common contact. Each row gets a
        /// display name, phone numbers, e-mail fields and the own server's location. Non-local
        /// modes add live status for real extensions, and voice mail data is looked up when the
        /// source row has it. Errors are logged and stop the remaining rows.
        /// </summary>
        public void SetupCommonContactToMasterTable(
            DataTable dtCommContact, string strTableName)
        {
            try
            {
                int iServerType = CDataStrucServerInfor.serverType.ownServer;

                if (dtCommContact != null && !string.IsNullOrEmpty(strTableName))
                {                    
                    CA.Main.CDataBuffer.AddLocation(strTableName);
                    DataTable dtbCommon = CA.Main.CDataBuffer.g_dsContactListInfo.Tables[strTableName];
                    // The location is resolved once, from the own server's id, and every row gets
                    // it, including rows added to the "Network" table.
                    string strLocation = CA.DataAccess.clsNetworkOperationData.m_singleton.GetPBXName(CDataBuffer.OwnServerAscId);

                    foreach (DataRow drComContact in dtCommContact.Rows)
                    {
                        DataRow drNewRow = dtbCommon.NewRow();
                        // DisplayName is set first because the Contact cell on the next line wraps
                        // it.
                        drNewRow["DisplayName"] =
                            GetDisplayName(drComContact, CEnum.CAContactType.Common);
                        drNewRow["Contact"] = new CCSSortableItem(drNewRow["DisplayName"]);
                        drNewRow["ContactGroup"] = drComContact["nwkDepartmentNo"];
                        drNewRow["PhoneOffice"] = drComContact["phoneOffice"];
                        // For common contacts the contact ID is the office number itself.
                        drNewRow["contactID"] = drComContact["phoneOffice"];
                        drNewRow["ExtFlag"] = drComContact["Ext_Flag"];
                        drNewRow["PhoneType"] = 0;
                        drNewRow["PhoneMobile"] = drComContact["phoneMobile"];
                        drNewRow["PhoneHome"] = drComContact["phoneHome"];
                        drNewRow["PhoneSecretary"] = drComContact["phoneSecretary"];
                        drNewRow["Email"] =
                            new CCSSortableItem(drComContact["emailAddress"]);
                        drNewRow["EmailToSMS"] =
                            new CCSSortableItem(drComContact["emailToSMS"]);
                        drNewRow["Location"] =
                            new CCSSortableItem(strLocation);

                        // Get Extension Status and DND/Forward Status from memory    
                        if (CDataBuffer.CurrentCAMode != (int)CDataStrucMain.CAMode.CALocalMode
                            && (int)drComContact["Ext_Flag"] == 0)
                        {
                            if (strTableName.Equals("Network"))
                            {
                                iServerType = CDataStrucServerInfor.serverType.networkServer;
                            }

                            // Each status lookup uses the office number. Rows that skip this block
                            // keep the column defaults.
                            drNewRow["ExtStatus"] = ContactStatusCtrl.m_singleton.GetPhoneStatus(drNewRow["PhoneOffice"].ToString());
                            drNewRow["FwdDND"] = ContactStatusCtrl.m_singleton.GetFwdDNDStatus(drNewRow["PhoneOffice"].ToString());
                            drNewRow["AbsentMsg"] = ContactStatusCtrl.m_singleton.GetAbsentMessage(drNewRow["PhoneOffice"].ToString());
                            drNewRow["CAStatus"] = ContactStatusCtrl.m_singleton.GetCALoginStatus(drNewRow["PhoneOffice"].ToString());
                            drNewRow["IsICDGroup"] = ICDGroupMemberUpdate(drNewRow["PhoneOffice"].ToString());
                            drNewRow["ICDStatus"] = ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(drNewRow["PhoneOffice"].ToString());
                            drNewRow["ICDGroupExt"] = GetICDGroupExtension(drNewRow["PhoneOffice"].ToString());
                        }
                        drNewRow["ContactType"] = CEnum.CAContactType.Common;
                        // Association id 1 is fixed. The index built in IndexContactMasterTable
                        // keys rows on this value and on PhoneOffice.
                        drNewRow["PBXAssocId"] = 1;
                        // vmNo is 1-based and vmIdx is 0-based. For example, vmNo 9 gives index 8
                        // and vmNo 10 gives index 9, and both are marked centralized. vmNo 11
                        // gives index 10, which is not centralized. The cast runs before the flag
                        // check, so vmNo has to hold an int even when blvmNo is false.
                        int vmIdx = (int)drComContact["vmNo"] - 1;
                        if ((bool)drComContact["blvmNo"])
                        {
                            CDataStrucServerInfor.ServerVMInfo tmpServerVMInfo = CA.Common.clsContactListOperation.m_singleton.GetNetworkServerVMInfo((int)drNewRow["PBXAssocId"], vmIdx);
                            // When no server voice mail info is found, VoiceMail and
                            // IsCentralizedVM keep their defaults.
                            if (tmpServerVMInfo != null)
                            {
                                drNewRow["VoiceMail"] = string.Format("{0} : {1}", tmpServerVMInfo.vmNumber, tmpServerVMInfo.vmName);
                                drNewRow["IsCentralizedVM"] = (vmIdx >= 8 && vmIdx < 10) ? true : false;
                            }
                        }
                        drNewRow["IsManualKeyInVM"] = false;
                        dtbCommon.Rows.Add(drNewRow);

                        drNewRow = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen][SetupCommonContactToMasterTable] Error: " + ex.Message);
            }
        }
        /// <summary>
        /// Adds a personal contact row to "Main" for each row of the personal table. The personal
        /// table's underscore column names are mapped onto the master schema. Voice mail flags,
        /// door and sensor numbers are copied as stored, and PhoneType comes from Contact_Type.
        /// Non-local modes fetch live status for extensions whose Ext_Flag is 0.
        /// </summary>
        public void SetupPersonalContactToMasterTable(DataTable dtPersonalContact)
        {
            try
            {
                if (dtPersonalContact != null)
                {
                    CDataBuffer.AddLocation("Main");
                    DataTable dtbCommon = CDataBuffer.g_dsContactListInfo.Tables["Main"];
                    string strLocation = CA.DataAccess.clsNetworkOperationData.m_singleton.GetPBXName(CDataBuffer.OwnServerAscId);
                    
                    foreach (DataRow drContact in dtPersonalContact.Rows)
                    {
                        DataRow drNewRow = dtbCommon.NewRow();
                        drNewRow["DisplayName"] =
                            GetDisplayName(drContact, CEnum.CAContactType.Personal);
                        drNewRow["Contact"] = new CCSSortableItem(drNewRow["DisplayName"]);
                        drNewRow["ContactGroup"] = drContact["Contact_Group"];
                        drNewRow["ContactType"] = CEnum.CAContactType.Personal;
                        drNewRow["contactID"] = drContact["ContactID"];
                        drNewRow["ExtFlag"] = drContact["Ext_Flag"];
                        drNewRow["PhoneOffice"] = drContact["Phone_Office"];
                        drNewRow["PhoneType"] = drContact["Contact_Type"];
                        drNewRow["PhoneMobile"] = drContact["Phone_Mobile"];
                        drNewRow["PhoneHome"] = drContact["Phone_Home"];
                        drNewRow["PhoneSecretary"] = drContact["Phone_Scrty"];
                        drNewRow["VoiceMail"] = drContact["Voice_Mail"];
                        drNewRow["IsCentralizedVM"] = drContact["IsCentralizedVM"];
                        drNewRow["IsManualKeyInVM"] = drContact["IsManualKeyInVM"];
                        drNewRow["Email"] =
                            new CCSSortableItem(drContact["Email"]);
                        drNewRow["EmailToSMS"] =
                            new CCSSortableItem(drContact["Email_To_SMS"]);
                        drNewRow["Door"] = drContact["Door_No"];
                        drNewRow["Sensor"] = drContact["Sensor_No"];
                        drNewRow["Location"] =
                            new CCSSortableItem(strLocation);

                        // Get Extension Status and DND/Forward Status from memory
                        if (CDataBuffer.CurrentCAMode != (int)CDataStrucMain.CAMode.CALocalMode
                            && (int)drContact["Ext_Flag"] == 0)
                        {
                            // The lookups read Phone_Office from the source row. This is the same
                            // value that was copied into PhoneOffice above.
                            drNewRow["ExtStatus"] = ContactStatusCtrl.m_singleton.GetPhoneStatus(drContact["Phone_Office"].ToString());
                            drNewRow["CAStatus"] = ContactStatusCtrl.m_singleton.GetCALoginStatus(drContact["Phone_Office"].ToString());
                            drNewRow["FwdDND"] = ContactStatusCtrl.m_singleton.GetFwdDNDStatus(drContact["Phone_Office"].ToString());
                            drNewRow["AbsentMsg"] = ContactStatusCtrl.m_singleton.GetAbsentMessage(drContact["Phone_Office"].ToString());
                            drNewRow["IsICDGroup"] = ICDGroupMemberUpdate(drContact["Phone_Office"].ToString());
                            drNewRow["ICDStatus"] = ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(drContact["Phone_Office"].ToString());
                            drNewRow["ICDGroupExt"] = GetICDGroupExtension(drNewRow["PhoneOffice"].ToString());
                        }
                        // Association id 1 is used here too, matching the common rows, so the
                        // index treats both kinds alike.
                        drNewRow["PBXAssocId"] = 1;
                        dtbCommon.Rows.Add(drNewRow);

                        drNewRow = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen][SetupPersonalContactToMasterTable] Error: " + ex.Message);
            }
        }

        /// <summary>
        /// The contact lookups (clsContactListOperation) and the status events find "Main" rows by
        /// association id and office number; the index is built again whenever its rows are.
        /// </summary>
        private static void IndexContactMasterTable()
        {
            // The previous indexer is released before it is replaced. The null-conditional call
            // covers the very first build, when no indexer exists yet.
            CDataBuffer.ContactListTableIndexer?.Release();
            // The key pairs are association id and office number. The index has to be rebuilt
            // after the rows of "Main" change, which is why InitContactMasterTable calls this
            // after all three setup steps.
            CDataBuffer.ContactListTableIndexer = new DataTableIndexer<DataRow, int, string>(CDataBuffer.g_dsContactListInfo.Tables["Main"], CSchema.PBXAssocId, CSchema.PhoneOffice);
        }

        public void InitContactMasterTable()
        {
            try
            {
                // Row state updates are switched off while the table is emptied and refilled, and
                // switched on again once the rebind is done.
                bIsUpdateRowState = false;
                if (CA.Main.CDataBuffer.g_dsContactListInfo.Tables["Main"] != null)
                {
                    // Rows.Clear removes the rows outright and leaves no Deleted rows behind.
                    CA.Main.CDataBuffer.g_dsContactListInfo.Tables["Main"].Rows.Clear();
                }
                // The fill order is personal contacts, then common contacts, then my-list
                // contacts.
                SetupPersonalContactToMasterTable(CDataBuffer.dtblContactList);
                SetupCommonContactToMasterTable(CDataBuffer.g_dtServerComContactList, "Main");
                SetupMyListContactToMasterTable();
                IndexContactMasterTable();
                // The grid is rebound only when it already shows "Main" or "MYList". Assigning
                // null first makes sure DataSourceChanged fires again, since assigning the same
                // table again would not raise it. Any other bound table is left unchanged.
                if (dgvContactList.DataSource != null)
                {
                    switch ((dgvContactList.DataSource as DataTable).TableName)
                    {
                        case "Main":
                            dgvContactList.DataSource = null;
                            dgvContactList.DataSource = CDataBuffer.g_dsContactListInfo.Tables["Main"];
                            break;
                        case "MYList":
                            dgvContactList.DataSource = null;
                            dgvContactList.DataSource = CDataBuffer.g_dsContactListInfo.Tables["MYList"];
                            break;
                        default:
                            break;
                    }

                }
                bIsUpdateRowState = true;
                // The supervisor count is refreshed after the rebuilt table has been bound.
                SupervisorCount();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen][InitContactMasterTable] Error: " + ex.Message);
            }
        }
        #endregion

        #region Clean Data from Memory

        /// <summary>
        /// Adds my-list rows again by calling SetupMyListContactToMasterTable. It then restores the
        /// sort order saved in the database and turns row state updates back on. Errors are logged.
        /// </summary>
        private void CleanMasterTableImportFromMyList()
        {
            try
            {
                SetupMyListContactToMasterTable();
                RestoreDataGridViewSortingFromDB();

                bIsUpdateRowState = true;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen][CleanMasterTableImportFromMyList]{0}", ex.Message.ToString()));
            }
        }
        /// <summary>
        /// Replaces the personal rows in "Main". Every row whose ContactType matches the personal
        /// contact value is removed, rows are rebuilt from CDataBuffer.dtblContactList, and the
        /// saved sort is restored.
        /// </summary>
        private void CleanMasterTableImportFromPersonalSpeedDial(bool bIsCpyPBX)
        {
            try
            {
                DataRow[] drResult = null;

                if (CA.Main.CDataBuffer.g_dsContactListInfo.Tables["Main"] != null)
                {
                    // The filter compares ContactType with the enum's integer value written as a
                    // quoted string.
                    drResult = CA.Main.CDataBuffer.g_dsContactListInfo.Tables["Main"].Select(string.Format("ContactType = '{0}'", (int)CDataStrucMain.ContactType.PersonalContact));
                    foreach (DataRow dr in drResult)
                    {
                        // Rows.Remove drops each row immediately. Looping over the array returned
                        // by Select keeps that safe while the table shrinks.
                        CA.Main.CDataBuffer.g_dsContactListInfo.Tables["Main"].Rows.Remove(dr);
                    }
                }
                SetupPersonalContactToMasterTable(CDataBuffer.dtblContactList);
                RestoreDataGridViewSortingFromDB();

                bIsUpdateRowState = true;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen][CleanMasterTableImportFromPersonal] Error: " + ex.Message);
            }
        }
        #endregion

        #region ICD Group Functions
        /// <summary>
        /// Returns the member extensions of the incoming group keyed by strExtNumber, joined by
        /// commas. For example, members "201" and "202" give "201,202". An unknown key, a null
        /// dictionary or an empty member list give an empty string.
        /// </summary>
        public string GetICDGroupExtension(string strExtNumber)
        {
            string strResult = string.Empty;

            if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null)
            {
                if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(strExtNumber))
                {
                    List<string> listMemExt = GlobalData.CAcqInfo.IncomingGroupMemberDictionary[strExtNumber];
                    foreach (string strExt in listMemExt)
                    {
                        strResult += strExt + ",";
                    }
                }
            }

            // The loop leaves a trailing comma, so it is cut off here. With no members the string
            // is empty and nothing is removed.
            if (strResult.EndsWith(","))
            {
                strResult = strResult.Remove(strResult.Length - 1);
            }

            return strResult;
        }
        #endregion
    }
}
