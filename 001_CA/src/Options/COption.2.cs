/*
 * Handles events on the options form: ring-sound selection and preview through the shared media
 * player, password change and input filtering, key assignment through a CKeyAssign dialog, input
 * filtering for the dial-modification grid and the "other" number box, enable-state toggles, and
 * embedding a contact list. The sound handlers share strSoundFileName, bIsMediaPlaying and
 * btn_Play, so btnPlaySounds_Click must store btn_Play before StopMediaFile can reset its image.
 * The grid handlers share rowIndex and columnIndex, which dgvDialModification_CellEnter records
 * and the cell TextChanged filter then reads. The key-assignment handlers all work on the
 * keyAssign field that btnKeyAssign_Click creates anew on each click.
 */
using CA.Common;
using CA.Login;
using CA.Main;
using ClientEngine;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CCustomButton;
using Components.CCustomCheckBox;
using Components.CCustomItems;
using Components.CCustomTextBox;
using Components.CDataGridView;
using Components.CDialog;
using Components.CForm;
using Components.CImageComboBox;
using GlobalData;
using GlobalData.DataStructure;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using WMPLib;

namespace CA.Options
{
    public partial class COption : CABaseForm
    {
        /// <summary>
        /// Shared by the four browse buttons and dispatched on the sender's Name. It makes sure a
        /// "sound" folder exists under the startup path. The dialog's start folder comes from the
        /// last-open helper, keyed on the box's current text and a per-ring enum value. On OK, the
        /// chosen file goes into the matching text box and enables its play button. Any exception
        /// is only logged and no message is shown.
        /// </summary>
        private void btnBrowseSounds_Click(object sender, EventArgs e)
        {
            try
            {
                CustomButton cbutton = (CustomButton)sender;
                string name = cbutton.Name;
                DirectoryInfo directoryInfo = new DirectoryInfo(CLanguageHandler.GetAppStartUpPath() + "\\sound");
                if (!directoryInfo.Exists)
                {
                    Directory.CreateDirectory(CLanguageHandler.GetAppStartUpPath() + "\\sound");
                }
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.RestoreDirectory = true;
                openFileDialog.AddExtension = true;
                // The first part of the filter is a localized label, and the pattern after the bar
                // limits the view to .wav, .mp3 and .wma files.
                openFileDialog.Filter = CConstant.GetInstance.FT_SOUND + " (*wav;*mp3;*wma)|*.wav;*.mp3;*.wma";
                // A button name that matches no case leaves InitialDirectory unset, so the dialog
                // opens in its default folder.
                switch (name)
                {
                    case "btnBrowseOutside":
                        openFileDialog.InitialDirectory = CLastFileOpenPathHelper.GetInstance.GetLastOpenRingFilePath(txtSoundsOutside.Text, CLastFileOpenPathHelper.eOpenFileBrowser.OptionBrowseRingOutsideFile);
                        break;
                    case "btnBrowseIntercom":
                        openFileDialog.InitialDirectory = CLastFileOpenPathHelper.GetInstance.GetLastOpenRingFilePath(txtSoundsIntercom.Text, CLastFileOpenPathHelper.eOpenFileBrowser.OptionBrowseRingIntercomFile);
                        break;
                    case "btnBrowseDoorphone":
                        openFileDialog.InitialDirectory = CLastFileOpenPathHelper.GetInstance.GetLastOpenRingFilePath(txtSoundsDoorphone.Text, CLastFileOpenPathHelper.eOpenFileBrowser.OptionBrowseRingDoorphoneFile);
                        break;
                    case "btnBrowseSensor":
                        openFileDialog.InitialDirectory = CLastFileOpenPathHelper.GetInstance.GetLastOpenRingFilePath(txtSoundsSensor.Text, CLastFileOpenPathHelper.eOpenFileBrowser.OptionBrowseRingSensorFile);
                        break;
                }
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Lower-casing makes the extension test case-insensitive, so "Ring.MP3"
                    // becomes "ring.mp3" and passes.
                    string text = openFileDialog.FileName.ToLower();
                    if (!text.EndsWith(".mp3") && !text.EndsWith(".wma") && !text.EndsWith(".wav"))
                    {
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SOUNDFILENOTVALID, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                    }
                    else
                    {
                        // The field keeps the original casing, not the lower-cased copy, and the
                        // play handler overwrites this same field.
                        strSoundFileName = openFileDialog.FileName;
                        switch (name)
                        {
                            case "btnBrowseOutside":
                                txtSoundsOutside.Text = strSoundFileName;
                                btnPlayOutside.Enabled = true;
                                break;
                            case "btnBrowseIntercom":
                                txtSoundsIntercom.Text = strSoundFileName;
                                btnPlayIntercom.Enabled = true;
                                break;
                            case "btnBrowseDoorphone":
                                txtSoundsDoorphone.Text = strSoundFileName;
                                btnPlayDoorphone.Enabled = true;
                                break;
                            case "btnBrowseSensor":
                                txtSoundsSensor.Text = strSoundFileName;
                                btnPlaySensor.Enabled = true;
                                break;
                            // Only reached if this handler is attached to a button with another
                            // name; it then clears all four paths instead of setting one.
                            default:
                                txtSoundsOutside.Text = "";
                                txtSoundsIntercom.Text = "";
                                txtSoundsDoorphone.Text = "";
                                txtSoundsSensor.Text = "";
                                break;
                        }
                        // Leaves the flag true, the same value StopMediaFile sets; only
                        // PlayMediaFile clears it.
                        bIsMediaPlaying = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged under the method tag with the message text only, without the
                // stack trace.
                LoggerIF.CErrorLog.writeError("[COption-btnBrowseSounds_Click]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Toggles preview of one ring sound. If the sound device failed to initialise, an error
        /// box is shown and nothing else happens. Otherwise the clicked button is stored in
        /// btn_Play for StopMediaFile, and the path is taken from the matching text box. Every
        /// sound control is locked except that play button, which then acts as the stop button. If
        /// the player is idle the file is played, otherwise playback is stopped.
        /// </summary>
        private void btnPlaySounds_Click(object sender, EventArgs e)
        {
            if (!initSoundDevSuccess)
            {
                CMessageBox.GetInstances().showMsg(
                    CConstant.GetInstance.MBX_PCSOUNDDEVICEERROR,
                    CMessageBox.buttontype.OKOnly,
                    CConstant.GetInstance.CA_APPNAME,
                    CMessageBox.iconType.Error
                );
                return;
            }
            else
            {
                CustomButton cbutton = (CustomButton)sender;
                string name = cbutton.Name;
                btn_Play = (CustomButton)sender;
                // An unmatched name leaves strSoundFileName at whatever value an earlier browse or
                // play set.
                switch (name)
                {
                    case "btnPlayOutside":
                        strSoundFileName = txtSoundsOutside.Text;
                        break;
                    case "btnPlayIntercom":
                        strSoundFileName = txtSoundsIntercom.Text;
                        break;
                    case "btnPlayDoorphone":
                        strSoundFileName = txtSoundsDoorphone.Text;
                        break;
                    case "btnPlaySensor":
                        strSoundFileName = txtSoundsSensor.Text;
                        break;
                }
                // An empty or deleted path fails File.Exists, so the invalid-path message is shown
                // and no control is locked.
                if (File.Exists(strSoundFileName))
                {
                    chkSoundsOutside.Enabled = false;
                    btnBrowseOutside.Enabled = false;
                    btnPlayOutside.Enabled = false;
                    chkSoundsIntercom.Enabled = false;
                    btnBrowseIntercom.Enabled = false;
                    btnPlayIntercom.Enabled = false;
                    chkSoundsDoorphone.Enabled = false;
                    btnBrowseDoorphone.Enabled = false;
                    btnPlayDoorphone.Enabled = false;
                    chkSoundsSensor.Enabled = false;
                    btnBrowseSensor.Enabled = false;
                    btnPlaySensor.Enabled = false;
                    // Re-enables just the clicked play button so the same button can stop the
                    // preview it started.
                    switch (name)
                    {
                        case "btnPlayOutside":
                            btnPlayOutside.Enabled = true;
                            break;
                        case "btnPlayIntercom":
                            btnPlayIntercom.Enabled = true;
                            break;
                        case "btnPlayDoorphone":
                            btnPlayDoorphone.Enabled = true;
                            break;
                        case "btnPlaySensor":
                            btnPlaySensor.Enabled = true;
                            break;
                    }
                    // The check uses the shared player's state, so a second click while any sound
                    // is playing stops it instead of starting another.
                    if (axWindowsMediaPlayer1.playState != WMPPlayState.wmppsPlaying)
                    {
                        if (PlayMediaFile(strSoundFileName))
                        {
                            // The icon switches to stop only when PlayMediaFile reports success.
                            cbutton.Image = global::CA.Properties.Resources.icon_stop;
                        }
                    }
                    else
                    {
                        // The icon is reset here as well as inside StopMediaFile, because
                        // StopMediaFile changes it only while the state is still "playing".
                        cbutton.Image = global::CA.Properties.Resources.icon_play;
                        StopMediaFile();
                    }
                }
                else
                {
                    CMessageBox.GetInstances().showMsg(
                        CConstant.GetInstance.MBX_INVALIDFILEPATH,
                        CMessageBox.buttontype.OKOnly,
                        CConstant.GetInstance.CA_APPNAME,
                        CMessageBox.iconType.Information
                    );
                    return;
                }
            }
        }

        /// <summary>
        /// Points the media player at the given path and starts playback. An empty path skips
        /// playback but still returns true. Any exception shows the sound-device error, logs the
        /// full exception and returns false, and the caller then keeps the play icon. The parameter
        /// hides the field of the same name.
        /// </summary>
        private bool PlayMediaFile(string strSoundFileName)
        {
            try
            {
                if (strSoundFileName != "")
                {
                    axWindowsMediaPlayer1.URL = strSoundFileName;
                    axWindowsMediaPlayer1.Ctlcontrols.play();
                    // Cleared while a file is playing; StopMediaFile sets it back to true.
                    bIsMediaPlaying = false;
                }
                return true;
            }
            catch (Exception ex)
            {
                CMessageBox.GetInstances().showMsg(
                    CConstant.GetInstance.MBX_PCSOUNDDEVICEERROR,
                    CMessageBox.buttontype.OKOnly,
                    CConstant.GetInstance.CA_APPNAME,
                    CMessageBox.iconType.Information
                );
                LoggerIF.CErrorLog.writeError("[COptions-PlayMediaFile] " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Stops playback only if the player reports "playing", then clears the URL so no file
        /// stays loaded, and resets btn_Play's icon. btn_Play must already have been set by
        /// btnPlaySounds_Click, so that handler has to run first. The flag reset and the
        /// re-enabling of controls always happen, even when nothing was playing.
        /// </summary>
        private void StopMediaFile()
        {
            try
            {
                if (axWindowsMediaPlayer1.playState == WMPPlayState.wmppsPlaying)
                {
                    axWindowsMediaPlayer1.Ctlcontrols.stop();
                    axWindowsMediaPlayer1.URL = "";
                    btn_Play.Image = global::CA.Properties.Resources.icon_play;
                }
                bIsMediaPlaying = true;
                EnableBackPlaySound();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[COptions-StopMediaFile] " + ex.ToString());
            }
        }

        /// <summary>
        /// Restores the sound controls after a preview. Each ring's checkbox is always re-enabled,
        /// its browse button only when the box is checked, and its play button only when it is also
        /// checked and has a path. For example, a checked Intercom row with an empty path gets its
        /// checkbox and browse button back, but play stays disabled.
        /// </summary>
        private void EnableBackPlaySound()
        {
            if (chkSoundsOutside.Checked)
            {
                chkSoundsOutside.Enabled = true;
                btnBrowseOutside.Enabled = true;
                if (txtSoundsOutside.Text != "")
                {
                    btnPlayOutside.Enabled = true;
                }
            }
            else
            {
                chkSoundsOutside.Enabled = true;
            }
            if (chkSoundsIntercom.Checked)
            {
                chkSoundsIntercom.Enabled = true;
                btnBrowseIntercom.Enabled = true;
                if (txtSoundsIntercom.Text != "")
                {
                    btnPlayIntercom.Enabled = true;
                }
            }
            else
            {
                chkSoundsIntercom.Enabled = true;
            }
            if (chkSoundsDoorphone.Checked)
            {
                chkSoundsDoorphone.Enabled = true;
                btnBrowseDoorphone.Enabled = true;
                if (txtSoundsDoorphone.Text != "")
                {
                    btnPlayDoorphone.Enabled = true;
                }
            }
            else
            {
                chkSoundsDoorphone.Enabled = true;
            }
            if (chkSoundsSensor.Checked)
            {
                chkSoundsSensor.Enabled = true;
                btnBrowseSensor.Enabled = true;
                if (txtSoundsSensor.Text != "")
                {
                    btnPlaySensor.Enabled = true;
                }
            }
            else
            {
                chkSoundsSensor.Enabled = true;
            }
        }

        /// <summary>
        /// New and verify passwords are compared case-sensitively (ignoreCase is false), so "Ab1"
        /// and "ab1" count as a mismatch. That clears both new fields and returns early. The next
        /// checks run in order, and the first failure picks the single message shown: ChangeUserPwd
        /// on current and verified text, then the complexity rule on the verified text, then the
        /// client-engine change for the current extension.
        /// </summary>
        private void btnChangePassword_Click(object sender, EventArgs e)
        {
            string text = null;
            string text2 = null;
            string text3 = null;
            text = txtCurrentPassword.Text;
            text2 = txtNewPassword.Text;
            text3 = txtVerifyPassword.Text;
            if (string.Compare(text2, text3, false) != 0)
            {
                CMessageBox.GetInstances().showMsg(
                    CConstant.GetInstance.MBX_PASSWORDMISMATCH,
                    CMessageBox.buttontype.OKOnly,
                    CConstant.GetInstance.CA_APPNAME,
                    CMessageBox.iconType.Information
                );
                txtNewPassword.Text = "";
                txtVerifyPassword.Text = "";
                txtNewPassword.Focus();
                return;
            }
            string text4 = null;
            if (!ChangeUserPwd(text, text3))
            {
                text4 = CConstant.GetInstance.MBX_PASSWORDFAILED;
            }
            else if (!ComplexityPassword.GetInstance.PasswordComplexityChecking(text3))
            {
                text4 = CConstant.GetInstance.MBX_PASSWORDCOMPLEXITY;
            }
            else
            {
                // The engine call receives the extension from CDataBuffer.strExt together with the
                // current and new passwords.
                if (!CClientEngineClientIF.ChangeLoginPassword(CDataBuffer.strExt, text, text2))
                {
                    text4 = CConstant.GetInstance.MBX_PASSWORDFAILED;
                }
                // Set on this branch whatever the engine call returned; UserPwdChanged later
                // writes this value to the database.
                CDataBuffer.strNewPwd = text2;
            }
            // A successful change shows no message here; the confirmation comes from
            // UserPwdChanged.
            if (!string.IsNullOrEmpty(text4))
            {
                CMessageBox.GetInstances().showMsg(
                    text4,
                    CMessageBox.buttontype.OKOnly,
                    CConstant.GetInstance.CA_APPNAME,
                    CMessageBox.iconType.Information
                );
            }
            // All three boxes are cleared on every path that gets past the mismatch check, whether
            // it succeeded or failed.
            txtCurrentPassword.Text = "";
            txtNewPassword.Text = "";
            txtVerifyPassword.Text = "";
        }

        /// <summary>
        /// Writes CDataBuffer.strNewPwd into the "L_Login_Password" field of the app-info record
        /// found by Find(1, ...), saves the table and shows the confirmation. If Find returns
        /// false, nothing is written and no message appears. It relies on btnChangePassword_Click
        /// having set strNewPwd first.
        /// </summary>
        public static void UserPwdChanged()
        {
            if (DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                DataBase.CWrapManager.Set("L_Login_Password", CDataBuffer.strNewPwd);
                DataBase.CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
                CMessageBox.GetInstances().showMsg(
                    CConstant.GetInstance.MBX_PASSWORDCHANGED,
                    CMessageBox.buttontype.OKOnly,
                    CConstant.GetInstance.CA_APPNAME,
                    CMessageBox.iconType.Information
                );
            }
        }

        /// <summary>
        /// Only filters the three password boxes. It lets through letters, digits, '#', '*' and
        /// backspace, and marks every other key as handled so it never reaches the box.
        /// char.IsLetter and char.IsNumber also accept non-ASCII characters, and the TextChanged
        /// regex then rejects those.
        /// </summary>
        private void txtPasswords_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (sender == txtCurrentPassword || sender == txtNewPassword || sender == txtVerifyPassword)
            {
                string strKeyStroke = "#*";
                if (char.IsNumber(e.KeyChar) || char.IsLetter(e.KeyChar)
                    || strKeyStroke.Contains(e.KeyChar.ToString())
                    || e.KeyChar.ToString().Equals("\b"))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        private void txtPasswords_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Second filter, which also catches pasted text. The text is kept only if every character
        /// is in the regex class and it is at most 16 characters long. Otherwise the whole box is
        /// emptied, so pasting 17 valid characters clears it. Inside the brackets the commas are
        /// literal, so a comma also matches. Setting Text to "" raises this event once more, and
        /// the empty string then passes.
        /// </summary>
        private void txtPasswords_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            string text = textBox.Text;
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^[A-Z,a-z,0-9,#,*]*$");
            if (regex.IsMatch(text) && text.Length <= 16)
            {
                textBox.Text = text;
            }
            else
            {
                textBox.Text = "";
            }
            // Moves the caret to the end, because assigning Text would otherwise leave it at the
            // start.
            textBox.SelectionStart = textBox.Text.Length;
        }

        /// <summary>
        /// Auto-minimise can be changed only while auto-login is checked; its own Checked value is
        /// left as it is.
        /// </summary>
        private void chkAutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAutoLogin.Checked)
            {
                chkAutoMinAfterLogin.Enabled = true;
            }
            else
            {
                chkAutoMinAfterLogin.Enabled = false;
            }
        }

        /// <summary>
        /// Opens a new modal CKeyAssign for the grid's selected rows and subscribes to its focus,
        /// delete and OK events. The instance is kept in keyAssign so those handlers can read
        /// strKeyMap, strKeyName and strKeyID and close it.
        /// </summary>
        private void btnKeyAssign_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selectedRows = dgvKeyMappings.SelectedRows;
            keyAssign = new CKeyAssign(selectedRows);
            keyAssign.AssignKeyFocus += keyAssign_AssignKeyFocus;
            keyAssign.setDeleteParam += keyAssign_setDeleteParam;
            keyAssign.setOkParam += keyAssign_setOkParam;
            keyAssign.ShowDialog();
        }

        /// <summary>
        /// Relays the dialog's bool value to this form's own AssignKeyFocus event.
        /// </summary>
        private void keyAssign_AssignKeyFocus(object sender, Components.CCustomItems.EventArgs<bool> e)
        {
            this.keyAssign_AssignKeyFocusEvent.Invoke(this, new Components.CCustomItems.EventArgs<bool>(e.Value1));
        }

        /// <summary>
        /// Closes the dialog and clears the key-map and key-ID cells (columns 2 and 3) of the first
        /// selected row, the same cells the OK handler fills.
        /// </summary>
        private void keyAssign_setDeleteParam(object sender, EventArgs e)
        {
            keyAssign.Close();
            dgvKeyMappings.SelectedRows[0].Cells[2].Value = "";
            dgvKeyMappings.SelectedRows[0].Cells[3].Value = "";
        }

        /// <summary>
        /// A grid row conflicts when its column-2 key equals the new strKeyMap but its column-1
        /// name differs from strKeyName. For example, assigning key X to "B" while row "A" already
        /// holds X. Every conflicting row is reported, because the scan does not stop at the first.
        /// With no conflict in the grid, the stored key mappings are checked next. The dialog is
        /// closed and the row updated only when both checks find nothing.
        /// </summary>
        private void keyAssign_setOkParam(object sender, EventArgs e)
        {
            bool flag = false;
            int i = 0;
            while (i < dgvKeyMappings.Rows.Count)
            {
                // A row already holding this key under the same name is the row being edited, so
                // it does not count as a conflict.
                if (dgvKeyMappings.Rows[i].Cells[2].Value.ToString() != keyAssign.strKeyMap || dgvKeyMappings.Rows[i].Cells[1].Value.ToString() == keyAssign.strKeyName)
                {
                    i++;
                }
                else
                {
                    keyAssign.CheckSameKeyMap(dgvKeyMappings.Rows[i].Cells[1].Value.ToString());
                    flag = true;
                    base.Validate();
                    i++;
                }
            }
            if (!flag)
            {
                clsKeyMapping clsKeyMapping = new clsKeyMapping();
                clsKeyMappings keyMappings = GlobalData.CData.KeyMappingData.GetKeyMappings();
                // GetByAssignKey fills clsKeyMapping when some stored mapping already uses this
                // key, and any such match blocks the assignment.
                if (keyMappings.GetByAssignKey(keyAssign.strKeyMap, clsKeyMapping))
                {
                    // Outside console and console-trial modes, a clash with one of these three
                    // console functions gets the console-specific message instead of the generic
                    // one.
                    if (CDataBuffer.CurrentCAMode != CEnum.CAMode.console && CDataBuffer.CurrentCAMode != CEnum.CAMode.consoletrial)
                    {
                        string text = clsKeyMapping.KeyName.Trim();
                        if (text == "Automatic Unscreened Transfer for Operator Console" || text == "Move Call focus(up)" || text == "Move Call focus(down)")
                        {
                            keyAssign.CheckSameKeyMapForConsole();
                            return;
                        }
                    }
                    keyAssign.CheckSameKeyMap(clsKeyMapping.KeyName.Trim());
                    return;
                }
            }
            // After any grid conflict the dialog stays open so another key can be picked.
            if (flag)
            {
                return;
            }
            keyAssign.Close();
            // Column 2 receives the key text and column 3 the key ID, the pair the delete handler
            // clears.
            dgvKeyMappings.SelectedRows[0].Cells[2].Value = keyAssign.strKeyMap;
            dgvKeyMappings.SelectedRows[0].Cells[3].Value = keyAssign.strKeyID;
        }

        /// <summary>
        /// The grid reuses its editing control, so the handler is removed before being added;
        /// otherwise each edit would attach another copy. The cast assumes the editor is a TextBox.
        /// </summary>
        private void dgvDialModification_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            TextBox textBox = (e.Control as TextBox);
            textBox.TextChanged -= DataGridViewSettingColumnCell_TextChanged;
            textBox.TextChanged += DataGridViewSettingColumnCell_TextChanged;
        }

        /// <summary>
        /// Filters the cell being edited, using the column recorded by CellEnter. For the
        /// lead-digits column it keeps only "1234567890+*#P" and truncates at MAXSIZE_LEADDIGITS.
        /// The next cell (columnIndex + 1) is made editable when text remains, and made read-only
        /// and emptied when it is blank. For the added-number column, '+' is not allowed and the
        /// limit is MAXSIZE_ADDEDNUM.
        /// </summary>
        private void DataGridViewSettingColumnCell_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            string text = textBox.Text;
            if (dgvDialModification.Columns[columnIndex].Name == "dcLeadDialtoRemove")
            {
                string text2 = "1234567890+*#P";
                int i = 0;
                // The index advances only when a character is kept, so after a removal the
                // character that moved into place is tested too; "1a2" becomes "12".
                while (i < text.Length)
                {
                    // The limit is tested against the kept characters, so invalid ones removed
                    // earlier do not count toward it.
                    if (i == CConstant.GetInstance.MAXSIZE_LEADDIGITS)
                    {
                        text = text.Substring(0, CConstant.GetInstance.MAXSIZE_LEADDIGITS);
                        break;
                    }
                    if (text2.Contains(text[i].ToString()))
                    {
                        i++;
                    }
                    else
                    {
                        text = text.Remove(i, 1);
                    }
                }
                DataGridViewRow dataGridViewRow = dgvDialModification.Rows[rowIndex];
                if (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.White)
                {
                    // Gives the row a gray selection highlight that depends on the theme.
                    dataGridViewRow.DefaultCellStyle.SelectionBackColor = Color.FromArgb(230, 230, 230);
                }
                else
                {
                    dataGridViewRow.DefaultCellStyle.SelectionBackColor = Color.FromArgb(195, 195, 195);
                }
                dataGridViewRow.DefaultCellStyle.SelectionForeColor = Color.FromArgb(10, 10, 10);
                try
                {
                    // The color pair set for the neighbouring cell is the same in both branches;
                    // only ReadOnly and the cleared value differ.
                    if (text != "")
                    {
                        dataGridViewRow.Cells[columnIndex + 1].ReadOnly = false;
                        if (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.White)
                        {
                            dataGridViewRow.Cells[columnIndex + 1].Style.BackColor = Color.FromArgb(255, 255, 255);
                            dataGridViewRow.Cells[columnIndex + 1].Style.ForeColor = Color.FromArgb(0, 0, 0);
                        }
                        else
                        {
                            dataGridViewRow.Cells[columnIndex + 1].Style.BackColor = Color.FromArgb(0, 0, 0);
                            dataGridViewRow.Cells[columnIndex + 1].Style.ForeColor = Color.FromArgb(255, 255, 255);
                        }
                    }
                    else if (text == "")
                    {
                        dataGridViewRow.Cells[columnIndex + 1].ReadOnly = true;
                        dataGridViewRow.Cells[columnIndex + 1].Value = "";
                        if (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.White)
                        {
                            dataGridViewRow.Cells[columnIndex + 1].Style.BackColor = Color.FromArgb(255, 255, 255);
                            dataGridViewRow.Cells[columnIndex + 1].Style.ForeColor = Color.FromArgb(0, 0, 0);
                        }
                        else
                        {
                            dataGridViewRow.Cells[columnIndex + 1].Style.BackColor = Color.FromArgb(0, 0, 0);
                            dataGridViewRow.Cells[columnIndex + 1].Style.ForeColor = Color.FromArgb(255, 255, 255);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LoggerIF.CErrorLog.writeError("[COptions-DataGridViewSettingColumnCell_TextChanged] " + ex.ToString());
                }
            }
            else if (dgvDialModification.Columns[columnIndex].Name == "dcAddedNum")
            {
                string text2 = "1234567890*#P";
                // Here the index steps back after each removal so the shifted character is checked
                // next; "1+2" becomes "12".
                for (int i = 0; i < text.Length; i++)
                {
                    if (i == CConstant.GetInstance.MAXSIZE_ADDEDNUM)
                    {
                        text = text.Substring(0, CConstant.GetInstance.MAXSIZE_ADDEDNUM);
                        break;
                    }
                    if (!text2.Contains(text[i].ToString()))
                    {
                        text = text.Remove(i, 1);
                        i--;
                    }
                }
            }
            // Writing the filtered text back raises TextChanged again, but the second pass finds
            // nothing to change.
            textBox.Text = text;
            textBox.SelectionStart = textBox.Text.Length;
        }

        private void dgvDialModification_Click(object sender, EventArgs e)
        {
            // Enters edit mode on click, with the cell's content selected.
            dgvDialModification.BeginEdit(true);
        }

        /// <summary>
        /// Records the cell position that the TextChanged filter later reads. An added-number cell
        /// that is read-only, because its lead digits are empty, gets the gray selection colors.
        /// </summary>
        private void dgvDialModification_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            rowIndex = e.RowIndex;
            columnIndex = e.ColumnIndex;
            DataGridViewRow dataGridViewRow = dgvDialModification.Rows[rowIndex];
            if (dgvDialModification.Columns[columnIndex].Name == "dcAddedNum" && dataGridViewRow.Cells[e.ColumnIndex].ReadOnly)
            {
                if (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.White)
                {
                    dataGridViewRow.DefaultCellStyle.SelectionBackColor = Color.FromArgb(230, 230, 230);
                }
                else
                {
                    dataGridViewRow.DefaultCellStyle.SelectionBackColor = Color.FromArgb(195, 195, 195);
                }
                dataGridViewRow.DefaultCellStyle.SelectionForeColor = Color.FromArgb(10, 10, 10);
            }
        }

        /// <summary>
        /// Uses the same rules as the added-number grid column: only "1234567890*#P", cut to
        /// MAXSIZE_ADDEDNUM, with the caret moved to the end after the rewrite.
        /// </summary>
        private void txtOther_TextChanged(object sender, EventArgs e)
        {
            string text = txtOther.Text;
            string text2 = "1234567890*#P";
            for (int i = 0; i < text.Length; i++)
            {
                if (i == CConstant.GetInstance.MAXSIZE_ADDEDNUM)
                {
                    text = text.Substring(0, CConstant.GetInstance.MAXSIZE_ADDEDNUM);
                    break;
                }
                if (!text2.Contains(text[i].ToString()))
                {
                    text = text.Remove(i, 1);
                    i--;
                }
            }
            txtOther.Text = text;
            txtOther.SelectionStart = txtOther.Text.Length;
        }

        /// <summary>
        /// The email address and title boxes are usable only while the PBX system alarm is checked.
        /// </summary>
        private void chkPBXSysAlarm_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPBXSysAlarm.Checked)
            {
                txtEmailAdd.Enabled = true;
                txtEmailTitle.Enabled = true;
                return;
            }
            txtEmailAdd.Enabled = false;
            txtEmailTitle.Enabled = false;
        }

        /// <summary>
        /// The macro format choice and the folder browse button follow the enable-macro checkbox.
        /// </summary>
        private void cbEnableMacro_CheckedChanged(object sender, EventArgs e)
        {
            cbMacroFormat.Enabled = cbEnableMacro.Checked;
            btnBrowseMacro.Enabled = cbEnableMacro.Checked;
        }

        /// <summary>
        /// tbMacroPath changes only when the user confirms a folder; cancelling keeps the old path.
        /// </summary>
        private void btnBrowseMacro_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.ShowNewFolderButton = true;
            folderBrowserDialog.Description = "Please select the folder to generate CA call status data.";
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                tbMacroPath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Embeds a contact list in option mode into pnlMyContact. It is given the shared media
        /// player and callbacks for the page-shown check and the invalid-image message. The
        /// "tp_General" tab is removed, and the list is then loaded with CAserverUserprofile.
        /// axWindowsMediaPlayer1 must already exist when this runs.
        /// </summary>
        private void initMyContact()
        {
            myContact = new Contact_List.CContactList(-1, Contact_List.ContactListMode.OptionContact, -1);
            myContact.WindowsMediaPlayer = axWindowsMediaPlayer1;
            myContact.IsOpenFromParentPage = true;
            myContact.GetIsParentPageShown = new Contact_List.CContactList.GetIsParentPageShownDel(GetIsOptionPageShown);
            myContact.ShowInvalidImageErrorOnFormShown = new Contact_List.CContactList.ShowInvalidImageErrorOnFormShownDel(ShowImageInvalidErrorMessage);
            myContact.contactList.Location = new Point(0, 0);
            myContact.contactList.TabPages.RemoveByKey("tp_General");
            pnlMyContact.Controls.Add(myContact.contactList);
            myContact.ResponseSetUserProfileEventReturn(CAserverUserprofile);
        }
    }
}
