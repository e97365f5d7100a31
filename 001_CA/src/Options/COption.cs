/*
 * Handles the options dialog's OK, Cancel and close logic. It reads the control values into a
 * working struct and validates them. When the user cancels with changes, it asks whether to save,
 * then stores the settings and, in server mode, the user profile and schedule keyword mapping.
 * Both btnOptions_Click and Form_Closing go through CheckAndSave, which returns 1 to let the form
 * close and 0 to keep it open. The shared bClose field tells Form_Closing whether it still has to
 * run that check. IsValid tests fields in a fixed order and stops at the first failure, showing
 * the panel that holds the bad field and returning an ErrorType that CheckAndSave turns into a
 * message; the remaining handlers enable or disable controls and route media player events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClientEngine;
using CA.Common;
using System.IO;
using Components.CDialog;
using Components.CForm;
using Components.CIPTextBox;
using CA.Main;
using CA.Contact_List;
using CA.DataBase;
using LoggerIF;
using WMPLib; //13 Jul 2020 - PC-4544 : Added as per product development's suggestion for media files in caption

namespace CA.Options
{
    public partial class COption : CABaseForm
    {
        /// <summary>
        /// Selects the first entry whose text starts with the given value followed by " :". Because
        /// the separator is part of the prefix, "5" matches "5 : ..." but not "50 : ...". If no
        /// entry matches, the current selection is left unchanged.
        /// </summary>
        private void SetVMComboSelectedItem(string strVMG)
        {
            for (int i = 0; i < cboVMAcessNum.Items.Count; i++)
            {
                string item = cboVMAcessNum.Items[i].ToString();
                if (item.StartsWith(string.Format("{0} :", strVMG)))
                {
                    cboVMAcessNum.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// bClose is cleared first so that the FormClosing handler, raised by Close() below, does
        /// not run CheckAndSave a second time. The sender is cast to CustomButton, so wiring any
        /// other control type to this handler throws InvalidCastException.
        /// </summary>
        private void btnOptions_Click(object sender, EventArgs e)
        {
            bClose = false;
            Components.CCustomButton.CustomButton cButton = (Components.CCustomButton.CustomButton)sender;
            if (!bIsMediaPlaying)
            {
                this.StopMediaFile();
            }
            switch (cButton.Name)
            {
                // OK validates and saves without asking. If CheckAndSave returns 0, bClose is set
                // back to true so that a later close from the title bar still runs the check.
                case "btnOptionsOK":
                    if (CheckAndSave(false, sender, e) == 1)
                    {
                        this.Close();
                    }
                    else
                    {
                        bClose = true;
                    }
                    break;
                // Passing true makes CheckAndSave ask Yes/No/Cancel when something changed. If it
                // returns 0, the form stays open and bClose has already been set inside
                // CheckAndSave.
                case "btnOptionsCancel":
                    if (CheckAndSave(true, sender, e) == 1) //if cancel button pressed, force check inputfield.
                    {
                        this.Close();
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns 1 when the form may close and 0 when it must stay open. If none of the screen,
        /// user profile or schedule keyword values changed, it returns 1 without validating or
        /// saving. If BtnCancelClicked is false, changed values are validated and saved directly.
        /// If it is true, the user picks Yes (validate and save), No (discard) or Cancel (stay
        /// open). Every failure path that returns 0 also sets bClose to true.
        /// </summary>
        private int CheckAndSave(bool BtnCancelClicked, object sender, EventArgs e)
        {
            //Release update - R6.0530.01.01 for CR "Login from Another PC" [Start]
            CDataBuffer.bIsVMChange = false;
            //Release update - R6.0530.01.01 for CR "Login from Another PC" [End]
            bool passvalidation = true;
            // Starts at 1 so that the path where nothing changed lets the form close.
            int strReturn = 1;
            try
            {
                // The form's current values are gathered before any validation or change
                // comparison below runs.
                GetFormValueToStruct();
                if (!BtnCancelClicked)
                {
                    // The additional language file is checked only on OK. A 0 here skips all
                    // change detection and saving, but the last-page write at the end still runs.
                    strReturn = AdditionalLanguageValidation();
                    if (strReturn == 0)
                    {
                        passvalidation = false;
                    }
                }
                if (passvalidation)
                {
                    bool bScreenChanged = IsScreenValueChanged();
                    bool bUserProfileChanged = IsUserProfileValueChanged();
                    bool bScheduleKeywordChanged = IsScheduleKeywordChanged();
                    // The non-short-circuit | evaluates all three comparisons every time. Their
                    // results are reused below to decide what to save or roll back.
                    if (bScreenChanged | bUserProfileChanged | bScheduleKeywordChanged)
                    {
                        if (BtnCancelClicked)
                        {
                            switch (CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SAVESETTINGS, CMessageBox.buttontype.YesNoCancel, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Question))
                            {
                                case DialogResult.Yes:
                                    // Yes runs the same validation and save sequence as the OK
                                    // path further down.
                                    ErrorType valType = IsValid();
                                    if (valType == ErrorType.noError)
                                    {
                                        // In server mode, the profile goes to the database only
                                        // when it changed, and the keyword mapping is saved only
                                        // when it changed. Save() runs in every mode once
                                        // validation passes.
                                        if (CDataBuffer.boIsServerMode)
                                        {
                                            if (bUserProfileChanged)
                                            {
                                                GetUserProfileValueToStruct();
                                                UpdateDatabase();
                                            }
                                            if (bScheduleKeywordChanged)
                                            {
                                                MsExchangeKeywordFunctionList.GetInstance().SaveMsExchangeKeyMapping();
                                            }
                                        }
                                        Save();
                                        strReturn = 1;
                                    }
                                    else if (valType == ErrorType.OptionError)
                                    {
                                        // Each failing ErrorType shows one message and returns 0
                                        // with bClose set. The form stays open and a later close
                                        // runs the whole check again.
                                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_ENTERASETTING, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                                        strReturn = 0;
                                        bClose = true;
                                    }
                                    else if (valType == ErrorType.MacroError_Empty)
                                    {
                                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CRM_MBX_PATH_EMPTY, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                                        strReturn = 0;
                                        bClose = true;
                                    }
                                    else if (valType == ErrorType.MacroError_Invalid)
                                    {
                                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CRM_MBX_PATH_INVALID, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                                        strReturn = 0;
                                        bClose = true;
                                    }
                                    else if (valType == ErrorType.MacroError_AccessDenied)
                                    {
                                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CRM_MBX_PATH_ACCESSDENIED, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                                        strReturn = 0;
                                        bClose = true;
                                    }
                                    else if (valType == ErrorType.UM_WebmcURLInvalid)
                                    {
                                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.UM_WEBMCURL_INVALID, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                                        strReturn = 0;
                                        bClose = true;
                                    }
                                    else if (valType == ErrorType.Invalid_Byte)
                                    {
                                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_INVALIDBYTE, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                                        strReturn = 0;
                                        bClose = true;
                                    }
                                    else if (valType == ErrorType.OutlookPresenceWidth_Invalid)
                                    {
                                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_INVALIDWIDTH, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                                        strReturn = 0;
                                        bClose = true;
                                    }
                                    else
                                    {
                                        // Other values, such as myContactError, show no message
                                        // box here, because IsValid has already shown the relevant
                                        // panel and moved focus.
                                        strReturn = 0;
                                        bClose = true;
                                    }
                                    break;

                                // No discards the edits. The VM number in the shared profile is
                                // restored from CAserverUserprofile only when an access number is
                                // selected, and the keyword table is rolled back only when it
                                // changed. Returning 1 then closes the form without saving.
                                case DialogResult.No:
                                    if (CDataBuffer.boIsServerMode)
                                    {
                                        if (cboVMAcessNum.SelectedIndex > -1)
                                        {
                                            CDataBuffer.g_CaServerUserProfile.vmNo = CAserverUserprofile.vmNo;
                                        }
                                        if (bScheduleKeywordChanged)
                                        {
                                            MsExchangeKeywordFunctionList.GetInstance().rollBackDataTable();
                                        }
                                    }
                                    //Release update - R6.0530.01.01 for CR "Login from Another PC" [Start]
                                    CDataBuffer.bIsVMChange = false;
                                    //Release update - R6.0530.01.01 for CR "Login from Another PC" [End]

                                    CDataBuffer.bIsMacroChanged = false;

                                    strReturn = 1;
                                    break;
                                // Cancel on the prompt keeps the options form open, so the user
                                // can go on editing.
                                case DialogResult.Cancel:
                                    strReturn = 0;
                                    bClose = true;
                                    //Release update - R6.0530.01.01 for CR "Login from Another PC" [Start]
                                    CDataBuffer.bIsVMChange = false;
                                    //Release update - R6.0530.01.01 for CR "Login from Another PC" [End]
                                    break;
                            }
                        }
                        else
                        {
                            // OK path with changes: validation runs straight away, without the
                            // Yes/No/Cancel prompt.
                            ErrorType valType = IsValid();
                            if (valType == ErrorType.noError)
                            {
                                if (CDataBuffer.boIsServerMode)
                                {
                                    if (bUserProfileChanged)
                                    {
                                        GetUserProfileValueToStruct();
                                        UpdateDatabase();
                                    }
                                    if (bScheduleKeywordChanged)
                                    {
                                        MsExchangeKeywordFunctionList.GetInstance().SaveMsExchangeKeyMapping();
                                    }
                                }
                                Save();
                                strReturn = 1;
                            }
                            else if (valType == ErrorType.OptionError)
                            {
                                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_ENTERASETTING, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                                strReturn = 0;
                                bClose = true;
                            }
                            else if (valType == ErrorType.MacroError_Empty)
                            {
                                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CRM_MBX_PATH_EMPTY, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                                strReturn = 0;
                                bClose = true;
                            }
                            else if (valType == ErrorType.MacroError_Invalid)
                            {
                                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CRM_MBX_PATH_INVALID, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                                strReturn = 0;
                                bClose = true;
                            }
                            else if (valType == ErrorType.MacroError_AccessDenied)
                            {
                                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CRM_MBX_PATH_ACCESSDENIED, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                                strReturn = 0;
                                bClose = true;
                            }
                            else if (valType == ErrorType.UM_WebmcURLInvalid)
                            {
                                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.UM_WEBMCURL_INVALID, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                                strReturn = 0;
                                bClose = true;
                            }
                            else if (valType == ErrorType.Invalid_Byte)
                            {
                                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_INVALIDBYTE, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                                strReturn = 0;
                                bClose = true;
                            }
                            else if (valType == ErrorType.OutlookPresenceWidth_Invalid)
                            {
                                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_INVALIDWIDTH, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                                strReturn = 0;
                                bClose = true;
                            }
                            else
                            {
                                // Any ErrorType without its own branch keeps the form open
                                // silently, relying on the panel and focus that IsValid already
                                // set.
                                strReturn = 0;
                                bClose = true;
                            }
                        }
                    }
                }
                // Whatever the outcome, including failed validation, v_temp.iLastPrevPage is
                // stored as Option_Sheet in the option table. Find positions the table, Set
                // assigns the value and UpdateTable writes it. An exception earlier in the try
                // block skips this write.
                CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option);
                CWrapManager.Set("Option_Sheet", v_temp.iLastPrevPage);
                CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_option);
            }
            catch (Exception ex)
            {
                // Exceptions are only logged. strReturn keeps its last value, so an exception
                // before any failure branch returns 1 and the form is allowed to close.
                LoggerIF.CErrorLog.writeError("[COptions-CheckAndSave]" + ex.Message.ToString());
            }
            
            return strReturn;
        }

        /// <summary>
        /// Persists My Contact profile data through the myContact page object. It is called only
        /// after GetUserProfileValueToStruct in server mode.
        /// </summary>
        private void UpdateDatabase()
        {
            myContact.updateDatabase();
        }

        /// <summary>
        /// Applies only when the additional language option is selected and a path is entered. The
        /// file must exist, and CLanguageHandler.ValidateXML must return null. An empty path passes
        /// here and is reported by IsValid instead. On failure it marks the field, shows the
        /// Display panel and a message, and returns 0; otherwise it returns 1. Clearing epOptions
        /// first removes error icons left from an earlier attempt.
        /// </summary>
        private int AdditionalLanguageValidation()
        {
            string strMessage = null;
            epOptions.Clear();
            if (rdoAddLanguage.Checked && txtAddLanguage.Text.Length > 0 && !File.Exists(txtAddLanguage.Text))
            {
                strMessage = CConstant.GetInstance.MBX_INVALIDFILEPATH;
            }
            else if (rdoAddLanguage.Checked && txtAddLanguage.Text.Length > 0)
            {
                Exception exValidationError = CLanguageHandler.ValidateXML(txtAddLanguage.Text);
                if (exValidationError != null)
                {
                    // The user sees the generic validation text followed by the validator's own
                    // exception message.
                    strMessage = CConstant.GetInstance.MBX_VALIDATIONERROR + " : " + exValidationError.Message;
                }
            }

            if (strMessage != null)
            {
                SetError(pnlDisplay, txtAddLanguage, strMessage);
                CMessageBox.GetInstances().showMsg(strMessage, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                return 0;
            }
            else
                return 1;
        }

        /// <summary>
        /// Returns the first failure found, or noError. In server mode it checks, in order: My
        /// Contact name, image file and ring file (only while blchangeProfile is set), then My
        /// Contact byte lengths, then the MS-Exchange user account when the mode is not standalone.
        /// After that it checks the language path, the four sound paths, the macro folder, the
        /// voice mail section and the Outlook presence width. Each failure shows its panel through
        /// SetError and, in most cases, selects the matching tree node.
        /// </summary>
        private ErrorType IsValid()
        {
            var valType = ErrorType.noError;
            TextBox tb = null;
            epOptions.Clear();
            
            if (CDataBuffer.boIsServerMode)
            {
                // Field text colours are reset before the checks, so only a field that fails this
                // time is highlighted.
                myContact.InitValidateFieldTextColor();
                if (CAserverUserprofile.blchangeProfile && !myContact.isContactNameValid())
                {
                    SetError(pnlMyContact, null, null);
                    nodeSelection(CEnum.CAOptions.OP_MYCONTACT);
                    myContact.setFocus("ContactName");
                    valType = ErrorType.myContactError;
                    return valType;
                }
                else if (CAserverUserprofile.blchangeProfile && !myContact.isImageFileValid())
                {
                    SetError(pnlMyContact, null, null);
                    nodeSelection(CEnum.CAOptions.OP_MYCONTACT);
                    myContact.setFocus("ImageFile");
                    valType = ErrorType.myContactError;
                    btnOptionsOK.Focus();
                    return valType;
                }
                else if (CAserverUserprofile.blchangeProfile && !myContact.isRingFileValid())
                {
                    SetError(pnlMyContact, null, null);
                    nodeSelection(CEnum.CAOptions.OP_MYCONTACT);
                    myContact.setFocus("RingFile");
                    valType = ErrorType.myContactError;
                    btnOptionsOK.Focus();
                    return valType;
                }
                else if (!myContact.IsAllInputFieldByteValid())
                {
                    SetError(pnlMyContact, null, null);
                    nodeSelection(CEnum.CAOptions.OP_MYCONTACT);
                    myContact.SetInvalidFieldFocus();
                    valType = ErrorType.myContactError;
                    return valType;
                }
                else if ((int)CDataBuffer.CurrentCAMode != (int)CEnum.CAMode.CA_STANDALONE) //MS-Exchange
                {
                    if (this.txtUserAccount.Enabled)
                    {
                        // The user account text is limited to 512 by
                        // CContactList.IsSingleFieldByteValid. A failure returns Invalid_Byte,
                        // which CheckAndSave maps to MBX_INVALIDBYTE.
                        if (!CContactList.IsSingleFieldByteValid(this.txtUserAccount.Text, 512))
                        {
                            tb = txtUserAccount;
                            SetError(pnlMsExchange, tb, CConstant.GetInstance.MBX_INVALIDRANGE);
                            nodeSelection(CEnum.CAOptions.OP_MSEXCHANGE);
                            valType = ErrorType.Invalid_Byte;
                            return valType; ;
                        }
                    }
                }
            }

            // For language and each sound option, a checked option with an empty path is an
            // OptionError. A filled but non-existent sound file is not checked here.
            if (rdoAddLanguage.Checked && txtAddLanguage.Text.Length == 0)
            {
                tb = txtAddLanguage;
                SetError(pnlDisplay, tb, CConstant.GetInstance.MBX_ENTERASETTING);
                nodeSelection(CEnum.CAOptions.OP_DISPLAY);
                valType = ErrorType.OptionError;
                return valType;
            }
            else if (chkSoundsOutside.Checked && txtSoundsOutside.Text.Length == 0)
            {
                tb = txtSoundsOutside;
                SetError(pnlSounds, tb, CConstant.GetInstance.MBX_ENTERASETTING);
                nodeSelection(CEnum.CAOptions.OP_SOUNDS);
                valType = ErrorType.OptionError;
                return valType;
            }
            else if (chkSoundsIntercom.Checked && txtSoundsIntercom.Text.Length == 0)
            {
                tb = txtSoundsIntercom;
                SetError(pnlSounds, tb, CConstant.GetInstance.MBX_ENTERASETTING);
                nodeSelection(CEnum.CAOptions.OP_SOUNDS);
                valType = ErrorType.OptionError;
                return valType;
            }
            else if (chkSoundsDoorphone.Checked && txtSoundsDoorphone.Text.Length == 0)
            {
                tb = txtSoundsDoorphone;
                SetError(pnlSounds, tb, CConstant.GetInstance.MBX_ENTERASETTING);
                nodeSelection(CEnum.CAOptions.OP_SOUNDS);
                valType = ErrorType.OptionError;
                return valType;
            }
            else if (chkSoundsSensor.Checked && txtSoundsSensor.Text.Length == 0)
            {
                tb = txtSoundsSensor;
                SetError(pnlSounds, tb, CConstant.GetInstance.MBX_ENTERASETTING);
                valType = ErrorType.OptionError;
                return valType;
            }
            //R7.0(2014/10/27) Macro error check [START]
            else if(cbEnableMacro.Checked && tbMacroPath.Text == string.Empty)
            {
                tb = tbMacroPath;
                SetError(pnlMacro, tb, CConstant.GetInstance.CRM_MBX_PATH_EMPTY);
                nodeSelection(CEnum.CAOptions.OP_MACRO);
                valType = ErrorType.MacroError_Empty;
                return valType;
            }
            else
            {
                // Directory.Exists alone does not prove the folder is writable. A probe file is
                // therefore created and deleted, so a folder without write permission raises
                // UnauthorizedAccessException and is reported as access denied.
                if (cbEnableMacro.Checked)
                {
                    try
                    {
                        if (!Directory.Exists(tbMacroPath.Text))
                        {
                            tb = tbMacroPath;
                            SetError(pnlMacro, tb, CConstant.GetInstance.CRM_MBX_PATH_INVALID);
                            nodeSelection(CEnum.CAOptions.OP_MACRO);
                            valType = ErrorType.MacroError_Invalid;
                            return valType;
                        }
                        else
                        {
                            // The path is built by plain concatenation with a backslash. A
                            // trailing backslash in the text box gives a double separator, which
                            // Windows accepts.
                            string strTempFile = tbMacroPath.Text + @"\" + @"_CaCallStatusTest.dat";
                            using (FileStream fileStream = new FileStream(strTempFile,FileMode.Create))
                            {
                                fileStream.Close();
                            }
                            File.Delete(strTempFile);
                            string fileTemp = string.Format(@"{0}\CaCallStatus.dat", tbMacroPath.Text);
                            FileInfo fileInfoTemp = new FileInfo(fileTemp);
                            // An existing read-only CaCallStatus.dat is treated like a write
                            // denial. The throw sends it to the UnauthorizedAccessException
                            // handler below.
                            if (fileInfoTemp.Exists && fileInfoTemp.IsReadOnly)
                            {
                                fileInfoTemp = null;
                                throw new UnauthorizedAccessException();
                            }
                            fileInfoTemp = null;
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        tb = tbMacroPath;
                        SetError(pnlMacro, tb, CConstant.GetInstance.CRM_MBX_PATH_ACCESSDENIED);
                        nodeSelection(CEnum.CAOptions.OP_MACRO);
                        valType = ErrorType.MacroError_AccessDenied;
                        return valType;
                    }
                    catch (Exception)
                    {
                        tb = tbMacroPath;
                        SetError(pnlMacro, tb, CConstant.GetInstance.CRM_MBX_PATH_INVALID);
                        nodeSelection(CEnum.CAOptions.OP_MACRO);
                        valType = ErrorType.MacroError_Invalid;
                        return valType;
                    }
                }
            }
            //R7.0(2014/10/27) Macro error check [END]
            //Web-MC [START]
            if (gbUM.Enabled)
            {
                if (!cipIPAddress.CheckValidIPTextBoxValue())
                {
                    CIPTextBox cip = cipIPAddress;
                    SetError(pnlVoiceMail, cip, CConstant.GetInstance.MBX_ENTERASETTING);
                    nodeSelection(CEnum.CAOptions.OP_VOICEMAIL);
                    valType = ErrorType.OptionError;
                    return valType;
                }
                if (string.IsNullOrEmpty(txtMailbox.Text))
                {
                    tb = txtMailbox;
                    SetError(pnlVoiceMail, tb, CConstant.GetInstance.MBX_ENTERASETTING);
                    nodeSelection(CEnum.CAOptions.OP_VOICEMAIL);
                    valType = ErrorType.OptionError;
                    return valType;
                }
                if (string.IsNullOrEmpty(txtWebMCURL.Text))
                {
                    tb = txtWebMCURL;
                    SetError(pnlVoiceMail, tb, CConstant.GetInstance.MBX_ENTERASETTING);
                    nodeSelection(CEnum.CAOptions.OP_VOICEMAIL);
                    valType = ErrorType.OptionError;
                    return valType;
                }
            }
            //Web-MC [END]
            //R7.0(2014/10/27) Show Presence in outlook [START]
            int intPresenceWidth;
            // TryParse leaves 0 on failure, so text that is not a number fails the lower bound.
            // The accepted range is 150 to 1500 inclusive. For example, "149", "1501", "abc" and
            // "" are rejected, while "150" and "1500" pass.
            Int32.TryParse(txtPresenceWidth.Text, out intPresenceWidth);
            if (!(!string.IsNullOrEmpty(txtPresenceWidth.Text) && intPresenceWidth >= 150) || intPresenceWidth > 1500)
            {
                tb = txtPresenceWidth;
                SetError(pnlOutlookIntegration, tb, CConstant.GetInstance.MBX_INVALIDWIDTH);
                nodeSelection(CEnum.CAOptions.OP_OUTLOOKINTEGRATION);
                valType = ErrorType.OutlookPresenceWidth_Invalid;
                return valType;
            }
            //R7.0(2014/10/27) Show Presence in outlook [END]

            return valType;
        }

        /// <summary>
        /// Hides every options panel, then shows and raises the one holding the error. The error
        /// icon is set only when a control is given. My Contact failures pass null, so they show
        /// just the panel and rely on the page's own field colouring and focus.
        /// </summary>
        private void SetError(System.Windows.Forms.Panel pnlTemp, Control tbTemp, string ErrorDescription)
        {
            setPnlVisibleToFalse();
            pnlTemp.Visible = true;
            pnlTemp.BringToFront();
            if (tbTemp != null)
            {
                epOptions.SetIconAlignment(tbTemp, ErrorIconAlignment.MiddleLeft);
                epOptions.SetError(tbTemp, ErrorDescription);
            }
        }

        /// <summary>
        /// On shutdown or forced logout, bClose is cleared so the save prompt is skipped, and
        /// CMain.bIsShuttingDown is raised. Otherwise, a close with bClose still set (title bar, or
        /// after a failed OK) runs CheckAndSave with Cancel behaviour and cancels the close when it
        /// returns 0.
        /// </summary>
        private void Form_Closing(object sender, FormClosingEventArgs e)
        {
            if (bIsShutDown || CDataBuffer.bForceLogout)
            {
                bClose = false;
                CMain.bIsShuttingDown = true;
            }
            if (!bIsMediaPlaying)
            {
                this.StopMediaFile();
            }
            if (bClose)
            {
                // Commits any cell still being edited in the dial modification grid, so that its
                // value takes part in the change check and save that follow.
                this.dgvDialModification.EndEdit(DataGridViewDataErrorContexts.Commit);
                if (CheckAndSave(true, sender, e) == 0) //if 0, some error msg box show.
                {
                    e.Cancel = true;
                }
            }

            //R6-6.29-E01 [START]
            if (saveGlobalKey != null)
            {
                // Global key macro is in edit mode and could still have data rather than ON_EnterKeyDown in CGlobalKeyMapping
                saveGlobalKey(this, new EventArgs());
            }
            //R6-6.29-E01 [END]
        }

        /// <summary>
        /// Every options panel is hidden here before SetError shows one. A panel added to the form
        /// but not listed here would stay visible when SetError switches panels.
        /// </summary>
        private void setPnlVisibleToFalse()
        {
            pnlDisplay.Visible = false;
            pnlReference.Visible = false;
            pnlKeyMapping.Visible = false;
            pnlSounds.Visible = false;
            pnlVoiceMail.Visible = false;
            pnlDailModification.Visible = false;
            pnlPBXSystemAlarm.Visible = false;
            pnlLogonAndSecurity.Visible = false;
            pnlAbout.Visible = false;
            pnlMyContact.Visible = false;

            //R7.0(2014/10/27) Macro UI [START]
            pnlMacro.Visible = false;
            //R7.0(2014/10/27) Macro UI [END]
            //2013/02/27 InstantMassage [START]
            pnlNetworkServer.Visible = false;
            //2013/02/27 InstantMassage [END]

            //Release update - R6.0530.01.02 for CR MS-Exchange [Start]
            pnlMsExchange.Visible = false;
            //Release update - R6.0530.01.02 for CR MS-Exchange [End]

            //R7.0(2014/10/27) Show Presence in outlook [START]
            pnlOutlookIntegration.Visible = false;
            //R7.0(2014/10/27) Show Presence in outlook [END]
        }

        /// <summary>
        /// The only setting applied here is hiding the conference settings group box.
        /// </summary>
        private void LoadUserSettings()
        {
            gBConferenceSetting.Visible = false;
        }

        /// <summary>
        /// Keeps the two language sources mutually exclusive. The predefined list is usable only
        /// with its radio button checked, and the browse button only otherwise.
        /// </summary>
        private void rdoPreLanguage_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (rdoPreLanguage.Checked)
            {
                cboPreLanguage.Enabled = true;
                btnBrowseLanguage.Enabled = false;
            }
            else
            {
                cboPreLanguage.Enabled = false;
                btnBrowseLanguage.Enabled = true;
            }
        }

        /// <summary>
        /// Opens in the last folder used for language files and accepts only names ending in
        /// ".lang" or ".LANG". Because EndsWith is case-sensitive, a mixed-case ending such as
        /// ".Lang" is rejected. An accepted path is remembered for the next browse and copied into
        /// the text box, and AdditionalLanguageValidation checks its content later.
        /// </summary>
        private void btnBrowseLanguage_Click(object sender, EventArgs e)
        {
            OpenFileDialog f = new OpenFileDialog();
            f.RestoreDirectory = true;
            f.AddExtension = true;
            f.Filter = CConstant.GetInstance.LB_LANGFILES + " (*.lang)|*.lang|All files (*.*)|*.*";
            f.InitialDirectory = CLastFileOpenPathHelper.GetInstance.GetLastOpenFilePath(CLastFileOpenPathHelper.eOpenFileBrowser.OptionBrowseLanguageFile);

            if (f.ShowDialog(this) == DialogResult.OK)
            {
                if (!f.FileName.EndsWith(".lang") && !f.FileName.EndsWith(".LANG"))
                {
                    // A separate message box instance is used here and is closed and disposed
                    // right after it returns.
                    mbOptions = new CMessageBox();
                    mbOptions.showMsg(CConstant.GetInstance.MBX_VALIDATIONERROR, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                    mbOptions.Close();
                    mbOptions.Dispose();
                    mbOptions = null;
                }
                else
                {
                    CLastFileOpenPathHelper.GetInstance.UpdateLastOpenFilePath(CLastFileOpenPathHelper.eOpenFileBrowser.OptionBrowseLanguageFile, f.FileName);
                    txtAddLanguage.Text = f.FileName;
                }
            }
        }

        /// <summary>
        /// Disabling call pop-ups greys out the whole pop-up group box; enabling them makes it
        /// usable again.
        /// </summary>
        private void rdoCallCtrlPopUpDisable_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            gbCallPopUp.Enabled = !rdoCallCtrlPopUpDisable.Checked;
        }

        /// <summary>
        /// When v_temp.iLastPrevPage is 8 and myContact exists, the event is passed to myContact.
        /// Otherwise, when playback ends, the play button icon is reset and EnableBackPlaySound
        /// re-enables the sound controls.
        /// </summary>
        private void Option_PlayStateChanged(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
        {
            if (v_temp.iLastPrevPage == 8 && myContact != null)
            {
                myContact.SoundPlayStateChange(sender, e);
            }
            else
            {
                if (axWindowsMediaPlayer1.playState == WMPLib.WMPPlayState.wmppsMediaEnded)
                {
                    btn_Play.Image = global::CA.Properties.Resources.icon_play;
                    EnableBackPlaySound();
                }
            }
        }

        /// <summary>
        /// Follows the same routing as the play-state handler. Outside the forwarded case it resets
        /// the play icon, reports a PC sound device error and re-enables the sound controls.
        /// </summary>
        private void Option_PlayStateError(object sender, EventArgs e)
        {
            if (v_temp.iLastPrevPage == 8 && myContact != null)
            {
                myContact.SoundPlay_ErrorEvent(sender, e);
            }
            else
            {
                btn_Play.Image = global::CA.Properties.Resources.icon_play;
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PCSOUNDDEVICEERROR, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                EnableBackPlaySound();
            }
        }

        /// <summary>
        /// Media errors are only forwarded to myContact. In every other case they are ignored here.
        /// </summary>
        public void Option_MediaError(object sender, AxWMPLib._WMPOCXEvents_MediaErrorEvent e)
        {
            if (v_temp.iLastPrevPage == 8 && myContact != null)
            {
                myContact.SoundPlayMediaError(sender, e);
            }
        }

        /// <summary>
        /// A single handler serves all four sound check boxes, dispatching on the sender's Name.
        /// Checking a box enables its browse button, and enables its play button only if a file
        /// path is already entered. For example, checking chkSoundsOutside with an empty path
        /// enables Browse but not Play. Unchecking a box disables both buttons.
        /// </summary>
        private void chkSounds_CheckedChanged(object sender, EventArgs e)
        {
            Components.CCustomCheckBox.CCheckBox cSound = (Components.CCustomCheckBox.CCheckBox)sender;
            switch (cSound.Name)
            {
                case "chkSoundsOutside":
                    if (cSound.Checked)
                    {
                        btnBrowseOutside.Enabled = true;
                        if (txtSoundsOutside.Text != "")
                            btnPlayOutside.Enabled = true;
                    }
                    else
                    {
                        btnBrowseOutside.Enabled = false;
                        btnPlayOutside.Enabled = false;
                    }
                    break;
                case "chkSoundsIntercom":
                    if (cSound.Checked)
                    {
                        btnBrowseIntercom.Enabled = true;
                        if (txtSoundsIntercom.Text != "")
                            btnPlayIntercom.Enabled = true;
                    }
                    else
                    {
                        btnBrowseIntercom.Enabled = false;
                        btnPlayIntercom.Enabled = false;
                    }
                    break;
                case "chkSoundsDoorphone":
                    if (cSound.Checked)
                    {
                        btnBrowseDoorphone.Enabled = true;
                        if (txtSoundsDoorphone.Text != "")
                            btnPlayDoorphone.Enabled = true;
                    }
                    else
                    {
                        btnBrowseDoorphone.Enabled = false;
                        btnPlayDoorphone.Enabled = false;
                    }
                    break;
                case "chkSoundsSensor":
                    if (cSound.Checked)
                    {
                        btnBrowseSensor.Enabled = true;
                        if (txtSoundsSensor.Text != "")
                            btnPlaySensor.Enabled = true;
                    }
                    else
                    {
                        btnBrowseSensor.Enabled = false;
                        btnPlaySensor.Enabled = false;
                    }
                    break;
            }
        }
    }
}
