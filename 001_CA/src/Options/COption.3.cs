/*
 * Holds part of the options dialog: it takes a private copy of the server user profile from the
 * shared buffer, reacts to the password-change reply, releases resources when the form closes, and
 * keeps the window on screen when it is shown. It also runs the voice mail access number combo
 * box, fills the key mapping grid, and writes the Exchange settings into the shared contact
 * structure. The copy in CAserverUserprofile is read by GetUserProfileValueToStruct and
 * SetupMsExchangeButtonBehavior, so parseCaServerUserProfile has to run before either of them. An
 * error message passed to ShowImageInvalidErrorMessage is held in a field and only shown from
 * OnShown.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;


using LoggerIF;

using Components.CForm;
using Components.CDataGridView;
using Components.CCustomButton;
using Components.CCustomTabControl;
using Components.CCustomTextBox;
using Components.CCustomCheckBox;
using Components.CDialog;
using Components.CImageComboBox;

using CA.Contact_List;

using CA.Main;


using Components.CCustomRadioButton;

using ClientEngine;
using ClientEngine.DataStructure;
using CA.DataAccess;
using CA.Common;
using GlobalData;
using GlobalData.DataStructure;
using AxWMPLib;

using Main = CA.Main.CMain;
using CONTACTLIST = CA.Contact_List.CContactList;
using CEnum = CA.Main.CEnum;
using Constant = CA.Main.CConstant;
namespace CA.Options
{
    public partial class COption: CABaseForm
    {
        #region Private Function

        /// <summary>
        /// ParseCaServerUserProfile
        /// </summary>
        private void parseCaServerUserProfile()
        {
            // Every call builds a new instance and drops any earlier copy. If an assignment below
            // throws, the fields already copied keep their values, the rest keep their defaults,
            // and the error is logged instead of thrown on.
            CAserverUserprofile = new CDataStrucServerInfor.GetCAServerUserProfile();
            try
            {
                // Each field is assigned one at a time from the shared buffer's profile. The
                // bl-prefixed fields come first, then the value fields, so a field added to the
                // profile must be added here by hand or it will not reach this copy.
                CAserverUserprofile.address = CDataBuffer.g_CaServerUserProfile.address;
                CAserverUserprofile.bladdress = CDataBuffer.g_CaServerUserProfile.bladdress;
                CAserverUserprofile.blcaMode = CDataBuffer.g_CaServerUserProfile.blcaMode;
                CAserverUserprofile.blcaStatus = CDataBuffer.g_CaServerUserProfile.blcaStatus;
                CAserverUserprofile.blchangeProfile = CDataBuffer.g_CaServerUserProfile.blchangeProfile;
                CAserverUserprofile.blchangeSpeedial = CDataBuffer.g_CaServerUserProfile.blchangeSpeedial;
                CAserverUserprofile.blcompanyName = CDataBuffer.g_CaServerUserProfile.blcompanyName;
                CAserverUserprofile.blcontactName = CDataBuffer.g_CaServerUserProfile.blcontactName;
                CAserverUserprofile.bldepartment = CDataBuffer.g_CaServerUserProfile.bldepartment;
                CAserverUserprofile.blemailAddress = CDataBuffer.g_CaServerUserProfile.blemailAddress;
                CAserverUserprofile.blEmailToSMS = CDataBuffer.g_CaServerUserProfile.blEmailToSMS;
                CAserverUserprofile.blextensionArea = CDataBuffer.g_CaServerUserProfile.blextensionArea;
                CAserverUserprofile.blfax = CDataBuffer.g_CaServerUserProfile.blfax;
                CAserverUserprofile.blfirstName = CDataBuffer.g_CaServerUserProfile.blfirstName;
                CAserverUserprofile.blimageFileName = CDataBuffer.g_CaServerUserProfile.blimageFileName;
                CAserverUserprofile.blimageFileUseFlag = CDataBuffer.g_CaServerUserProfile.blimageFileUseFlag;
                CAserverUserprofile.bllastName = CDataBuffer.g_CaServerUserProfile.bllastName;
                CAserverUserprofile.blmemo = CDataBuffer.g_CaServerUserProfile.blmemo;
                CAserverUserprofile.blnwkDepartmentNo = CDataBuffer.g_CaServerUserProfile.blnwkDepartmentNo;
                CAserverUserprofile.blphoneHome = CDataBuffer.g_CaServerUserProfile.blphoneHome;
                CAserverUserprofile.blphoneMobile = CDataBuffer.g_CaServerUserProfile.blphoneMobile;
                CAserverUserprofile.blphoneSecretary = CDataBuffer.g_CaServerUserProfile.blphoneSecretary;
                CAserverUserprofile.blpostalCode = CDataBuffer.g_CaServerUserProfile.blpostalCode;
                CAserverUserprofile.blringFileName = CDataBuffer.g_CaServerUserProfile.blringFileName;
                CAserverUserprofile.blringFileUseFlag = CDataBuffer.g_CaServerUserProfile.blringFileUseFlag;
                CAserverUserprofile.blsection = CDataBuffer.g_CaServerUserProfile.blsection;
                CAserverUserprofile.blurl1st = CDataBuffer.g_CaServerUserProfile.blurl1st;
                CAserverUserprofile.blurl2nd = CDataBuffer.g_CaServerUserProfile.blurl2nd;
                CAserverUserprofile.blurl3rd = CDataBuffer.g_CaServerUserProfile.blurl3rd;
                CAserverUserprofile.bluserAdministrator = CDataBuffer.g_CaServerUserProfile.bluserAdministrator;
                CAserverUserprofile.blvmNo = CDataBuffer.g_CaServerUserProfile.blvmNo;
                
                CAserverUserprofile.caMode = CDataBuffer.g_CaServerUserProfile.caMode;
                CAserverUserprofile.caStatus = CDataBuffer.g_CaServerUserProfile.caStatus;
                CAserverUserprofile.changeProfile = CDataBuffer.g_CaServerUserProfile.changeProfile;
                CAserverUserprofile.companyName = CDataBuffer.g_CaServerUserProfile.companyName;
                CAserverUserprofile.contactName = CDataBuffer.g_CaServerUserProfile.contactName;
                CAserverUserprofile.department = CDataBuffer.g_CaServerUserProfile.department;
                CAserverUserprofile.emailAddress = CDataBuffer.g_CaServerUserProfile.emailAddress;
                CAserverUserprofile.EmailToSMS = CDataBuffer.g_CaServerUserProfile.EmailToSMS;
                CAserverUserprofile.extensionArea = CDataBuffer.g_CaServerUserProfile.extensionArea;
                CAserverUserprofile.fax = CDataBuffer.g_CaServerUserProfile.fax;
                CAserverUserprofile.firstName = CDataBuffer.g_CaServerUserProfile.firstName;
                CAserverUserprofile.imageFileName = CDataBuffer.g_CaServerUserProfile.imageFileName;
                CAserverUserprofile.imageFileUseFlag = CDataBuffer.g_CaServerUserProfile.imageFileUseFlag;
                CAserverUserprofile.lastName = CDataBuffer.g_CaServerUserProfile.lastName;
                CAserverUserprofile.memo = CDataBuffer.g_CaServerUserProfile.memo;
                CAserverUserprofile.nwkDepartmentNo = CDataBuffer.g_CaServerUserProfile.nwkDepartmentNo;
                CAserverUserprofile.password = CDataBuffer.g_CaServerUserProfile.password;
                CAserverUserprofile.phoneHome = CDataBuffer.g_CaServerUserProfile.phoneHome;
                CAserverUserprofile.phoneMobile = CDataBuffer.g_CaServerUserProfile.phoneMobile;
                CAserverUserprofile.phoneOffice = CDataBuffer.g_CaServerUserProfile.phoneOffice;
                CAserverUserprofile.phoneSecretary = CDataBuffer.g_CaServerUserProfile.phoneSecretary;
                CAserverUserprofile.postalCode = CDataBuffer.g_CaServerUserProfile.postalCode;
                CAserverUserprofile.ringFileName = CDataBuffer.g_CaServerUserProfile.ringFileName;
                CAserverUserprofile.ringFileUseFlag = CDataBuffer.g_CaServerUserProfile.ringFileUseFlag;
                CAserverUserprofile.section = CDataBuffer.g_CaServerUserProfile.section;
                CAserverUserprofile.url1st = CDataBuffer.g_CaServerUserProfile.url1st;
                CAserverUserprofile.url2nd = CDataBuffer.g_CaServerUserProfile.url2nd;
                CAserverUserprofile.url3rd = CDataBuffer.g_CaServerUserProfile.url3rd;
                CAserverUserprofile.userAdministrator = CDataBuffer.g_CaServerUserProfile.userAdministrator;
                CAserverUserprofile.vmNo = CDataBuffer.g_CaServerUserProfile.vmNo;
                CAserverUserprofile.ascId = CDataBuffer.g_CaServerUserProfile.ascId;
                CAserverUserprofile.blUserEnableExchangeScheduleIntegration = CDataBuffer.g_CaServerUserProfile.blUserEnableExchangeScheduleIntegration;
                // The assignment sits inside the condition. It stores the flag and then tests the
                // stored value, so the account string is copied only when the flag is true. When
                // the flag is false, strExchangeUserAccount keeps the default it got from the
                // constructor.
                if (CAserverUserprofile.blExchangeUserAccount = CDataBuffer.g_CaServerUserProfile.blExchangeUserAccount)
                {
                    CAserverUserprofile.strExchangeUserAccount = CDataBuffer.g_CaServerUserProfile.strExchangeUserAccount;
                }
            }
            catch (Exception ex) { CErrorLog.writeError("[COptions - getCaServerUserProfile] " + ex.Message.ToString()); }
        }
        #endregion
        /// <summary>
        /// this method will be invoked if the result of changing password been received.
        /// </summary>
        /// <param name="result">
        /// -1: com error 0: server error, 1: success
        /// </param>
        public void Response_ChangePasswordResult(CDataStrucPBXControl.ChangeLoginPassword result)
        {
            // All three password boxes are cleared whenever a reply arrives, whatever the outcome,
            // so the user always has to type the passwords again.
            txtCurrentPassword.Text = "";
            txtNewPassword.Text = "";
            txtVerifyPassword.Text = "";
            // A message box appears only when reqResult equals 1. For any other value, this
            // handler only clears the fields.
            if ((int)result.reqResult == 1)
            {
                // Which message is shown depends on loginFailureType. PASSWORDCOMPLEXITY gets the
                // complexity message, and every other failure type gets the generic
                // password-failed message.
                if(result.loginFailureType == ClientEngine.DataStructure.CDataStrucPBXControl.ChangeLoginPasswordFailureType.PASSWORDCOMPLEXITY)
                    CMessageBox.GetInstances().showMsg(Constant.GetInstance.MBX_PASSWORDCOMPLEXITY, CMessageBox.buttontype.OKOnly, Constant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                 else
                    CMessageBox.GetInstances().showMsg(Constant.GetInstance.MBX_PASSWORDFAILED, CMessageBox.buttontype.OKOnly, Constant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
        }

        /// <summary>
        /// Runs once when the form closes: it detaches event handlers first, then disposes child
        /// objects and drops references, so callbacks stop reaching this form and the form does not
        /// hold on to resources.
        /// </summary>
        private void COption_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (CDataBuffer.g_lstOtherCAServersInfoList != null)
                {
                    // The handler is removed only when the list of other servers is non-null, so
                    // the network singleton stops calling UpdateNetworkServerStatus on this closed
                    // form.
                    clsNetworkOperationData.m_singleton.updateOptionNetworkServer -= UpdateNetworkServerStatus;
                }

                // In server mode the contact form is closed, disposed and set to null, in that
                // order. This form therefore owns myContact in that mode.
                if (CDataBuffer.boIsServerMode)
                {
                    this.myContact.Close();
                    this.myContact.Dispose();
                    this.myContact = null;

                }
                // Disposing the background image frees its graphics resources now instead of
                // waiting for finalization. Setting it to null then stops the closed form from
                // pointing at a disposed image.
                if (this.BackgroundImage != null)
                {
                    this.BackgroundImage.Dispose();
                    this.BackgroundImage = null;
                }



                // All three media player handlers are removed before Dispose, so no play-state or
                // error event can reach this form while the control is being torn down.
                if (this.axWindowsMediaPlayer1 != null)
                {
                    this.axWindowsMediaPlayer1.PlayStateChange -= Option_PlayStateChanged;
                    this.axWindowsMediaPlayer1.ErrorEvent -= Option_PlayStateError;
                    this.axWindowsMediaPlayer1.MediaError -= Option_MediaError;
                    this.axWindowsMediaPlayer1.Dispose();
                    this.axWindowsMediaPlayer1 = null;
                }
                // Both server lists are cleared and set to null. Any later code that reads them
                // must check for null.
                if (this.lstFilteredNetworkServer != null)
                {
                    this.lstFilteredNetworkServer.Clear();
                    this.lstFilteredNetworkServer = null;
                }
                if (this.lstNetworkServer != null)
                {
                    this.lstNetworkServer.Clear();
                    this.lstNetworkServer = null;
                }
            }
            catch (Exception ex)
            {
                // Any exception is written to the debug log. Cleanup steps after the one that
                // failed are skipped for this close.
                CDebugLog.writeError("[COption][COption_FormClosed] " + ex.Message);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Centred on the main window, kept within the screen as Windows keeps it (Mono's CenterParent does not:
            // beside a narrow main window the dialog began left of the screen).
            System.Drawing.Rectangle area = Screen.FromControl(this).WorkingArea;
            // Each axis is clamped as Max(areaStart, Min(pos, areaEnd - size)). Example: working
            // area 0..1920 and Width 600. Left = 1500 gives Min(1500, 1320) = 1320, Left = -100
            // gives Max(0, -100) = 0. A dialog wider than the area lines up with area.Left.
            Location = new System.Drawing.Point(Math.Max(area.Left, Math.Min(Left, area.Right - Width)), Math.Max(area.Top, Math.Min(Top, area.Bottom - Height)));

            // The flag is set only after base.OnShown and the repositioning, so
            // GetIsOptionPageShown returns false until the form has actually appeared.
            m_isOptionScreenShown = true;

            // A message stored through ShowImageInvalidErrorMessage before the form appears is
            // shown here, after positioning, so the message box opens over a visible dialog.
            if (m_imageInvalidErrorMsg != "")
            {
                CMessageBox.GetInstances().showMsg(m_imageInvalidErrorMsg);
            }
        }

        public bool GetIsOptionPageShown()
        {
            return m_isOptionScreenShown;
        }

        /// <summary>
        /// Only stores the text. It is displayed during OnShown, so a message stored after the form
        /// has already been shown is not displayed by this path.
        /// </summary>
        public void ShowImageInvalidErrorMessage(string errorMsg)
        {
            m_imageInvalidErrorMsg = errorMsg;
        }

        private void dgvDialModification_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // When the isTabKeySend flag is set, a mouse press in the grid sends one Tab keystroke
            // and clears the flag, so each time the flag is set produces at most one Tab.
            if (isTabKeySend == true)
            {
                SendKeys.Send("{TAB}");
                isTabKeySend = false;
            }
        }

        private void InitPBXModeVMCombobox()
        {
            // The formatted group list is appended to the combo box without clearing it first.
            // Callers that reload the list must clear the items before calling, as
            // BtnVM_Edit_Click does.
            List<string> lstVMGumList = _voiceMailController.GetMailsGroupListFormatted();
            cboVMAcessNum.Items.AddRange(lstVMGumList.ToArray());
        }


        private void BtnVM_Edit_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult Res = DialogResult.None;
                // The settings dialog is created again only when it has never been made or has
                // been disposed. Otherwise the existing instance is reinitialized with InitForm
                // before it is shown again.
                if (Fm_CentralizedVM == null || Fm_CentralizedVM.IsDisposed)
                {
                    Fm_CentralizedVM = new CCentralizedVMSetting();
                }
                else
                {
                    Fm_CentralizedVM.InitForm();
                }
                Res = Fm_CentralizedVM.ShowDialog();
                // The combo box is rebuilt only when the user confirms with OK. Cancelling leaves
                // the current items and selection as they were.
                if (Res == DialogResult.OK)
                {
                    // Reload Vm combo after edit
                    object dtCboSelectedItem = cboVMAcessNum.SelectedItem;
                    cboVMAcessNum.Items.Clear();
                    InitPBXModeVMCombobox();
                    // The previous selection is restored if the reloaded list still contains it.
                    // Example: if the selected group was deleted in the dialog, the first
                    // remaining item is selected instead, or nothing if the list is now empty.
                    if (cboVMAcessNum.Items.Contains(dtCboSelectedItem))
                    {
                        cboVMAcessNum.SelectedItem = dtCboSelectedItem;
                    }
                    else
                    {
                        // The index is reset to -1 first, so that an empty reloaded list ends with
                        // no selection at all.
                        cboVMAcessNum.SelectedIndex = -1;
                        // Select index the first one when config not yet
                        if (cboVMAcessNum.Items.Count > 0)
                        {
                            cboVMAcessNum.SelectedIndex = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[Coption - BtnVM_Edit_Click]" + ex.Message.ToString());
            }
        }

        private void cboVMAccessNum_TextChanged(object sender, EventArgs e)
        {
            // Filtering runs only while the combo box has focus, so text set from code while it is
            // unfocused is not rewritten.
            if (cboVMAcessNum.Focused)
            {
                // Text that exactly matches a list entry is left as it is. Only free-typed numbers
                // go through the filtering below.
                if (cboVMAcessNum.Items.IndexOf(cboVMAcessNum.Text) < 0)
                {
                    string vmNumberTemp = cboVMAcessNum.Text;
                    int selectionIndex = cboVMAcessNum.SelectionStart;
                    int previousLength = vmNumberTemp.Length;

                    // Everything except digits, '#', '*', 'P' and '-' is removed. Example: "12a#b"
                    // becomes "12#".
                    vmNumberTemp = Regex.Replace(vmNumberTemp, @"[^0-9#*P-]", "");
                    // Input longer than 64 characters is cut to 64. At exactly 64 the MaxLength of
                    // 64 blocks further typing. Below 64, MaxLength 0 removes the ComboBox limit
                    // again.
                    if (vmNumberTemp.Length > 64)
                    {
                        vmNumberTemp = vmNumberTemp.Remove(64);
                        cboVMAcessNum.MaxLength = 64;
                    }
                    else if (vmNumberTemp.Length.Equals(64))
                    {
                        cboVMAcessNum.MaxLength = 64;
                    }
                    else
                    {
                        cboVMAcessNum.MaxLength = 0;
                    }

                    cboVMAcessNum.Text = vmNumberTemp;

                    // The caret moves back by the number of characters removed. Example: typing
                    // 'a' into "123" at position 2 gives "12a3" with the caret at 3. After
                    // filtering, the text is "123" and the caret goes to 3 - 1 = 2, where the user
                    // was typing.
                    if (previousLength != cboVMAcessNum.Text.Length)
                    {
                        selectionIndex -= (previousLength - cboVMAcessNum.Text.Length);
                    }

                    // A negative position is never applied, because SelectionStart does not accept
                    // values below zero.
                    if (selectionIndex >= 0)
                    {
                        cboVMAcessNum.SelectionStart = selectionIndex;
                    }
                }
                // The radio buttons and check boxes are updated on every focused text change, both
                // for list matches and for filtered manual input.
                SetSelectionOnVMType(_voiceMailController.GetMailsGroupType(cboVMAcessNum.Text));
            }
        }
        private void LoadKeyMapping()
        {
            // nRecordNum counts every mapping in the collection, shown or not, so the ID in the
            // grid is the mapping's position in the full collection. Example: if the third mapping
            // has an unrecognised name, the rows get IDs 0, 1, 3.
            int nRecordNum, nID;
            clsKeyMappings Mapping = CData.KeyMappingData.GetKeyMappings();
            nRecordNum = 0;

            foreach (clsKeyMapping xx in Mapping)
            {
                string strKeyName;
                bool boShow;

                strKeyName = "";
                boShow = false;
                nID = nRecordNum;

                // The switch uses the trimmed key name, so surrounding spaces in stored names do
                // not stop a match. Each known name is given localized display text from the
                // constants.
                switch (xx.KeyName.Trim())
                {
                    case "Move to Dial Box":
                        strKeyName = Constant.GetInstance.DG_KEYMAKECALL;
                        boShow = true;
                        break;
                    case "Answer":
                        strKeyName = Constant.GetInstance.DG_KEYANSWER;
                        boShow = true;
                        break;
                    case "Release":
                        strKeyName = Constant.GetInstance.DG_KEYRELEASE;
                        boShow = true;
                        break;
                    // The unscreened transfer entry always gets its display name, but it is shown
                    // only in console or consoletrial mode.
                    case "Automatic Unscreened Transfer for Operator Console":
                        strKeyName = Constant.GetInstance.DG_KEYUNSCREENED;
                        if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console ||
                            CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                        {
                            boShow = true;
                        }
                        break;
                    case "Transfer":
                        strKeyName = Constant.GetInstance.DG_KEYTRANSFER;
                        boShow = true;
                        break;
                    case "Hold":
                        strKeyName = Constant.GetInstance.DG_KEYHOLD;
                        boShow = true;
                        break;
                    case "Conference":
                        strKeyName = Constant.GetInstance.DG_KEYCONFERENCE;
                        boShow = true;
                        break;
                    case "Auto Park":
                        strKeyName = Constant.GetInstance.DG_KEYAUTOPARK;
                        boShow = true;
                        break;
                    case "Manual Park":
                        strKeyName = Constant.GetInstance.DG_KEYMANUALPARK;
                        boShow = true;
                        break;
                    case "Park Retrieve":
                        strKeyName = Constant.GetInstance.DG_KEYPARKRETRIEVE;
                        boShow = true;
                        break;
                    case "Redirect":
                        strKeyName = Constant.GetInstance.DG_KEYREDIRECT;
                        boShow = true;
                        break;
                    case "Message":
                        strKeyName = Constant.GetInstance.DG_KEYMESSAGE;
                        boShow = true;
                        break;
                    case "Write Memo":
                        strKeyName = Constant.GetInstance.DG_KEYWRITEMEMO;
                        boShow = true;
                        break;
                    case "Group Page":
                        strKeyName = Constant.GetInstance.DG_KEYGROUPPAGE;
                        boShow = true;
                        break;
                    case "Redial":
                        strKeyName = Constant.GetInstance.DG_KEYREDIAL;
                        boShow = true;
                        break;
                    case "Pick Up":
                        strKeyName = Constant.GetInstance.DG_KEYPICKUP;
                        boShow = true;
                        break;
                    case "Speed Dial":
                        strKeyName = Constant.GetInstance.DG_KEYSPEED;
                        boShow = true;
                        break;
                    case "Transfer to Voice Mail":
                        strKeyName = Constant.GetInstance.DG_KEYVMTRANS;
                        boShow = true;
                        break;
                    case "Split":
                        strKeyName = Constant.GetInstance.DG_KEYSPLIT;
                        boShow = true;
                        break;
                    case "Forward/Do Not Disturb":
                        strKeyName = Constant.GetInstance.DG_KEYFWDDND;
                        boShow = true;
                        break;
                    case "Record to Voice Mail":
                        strKeyName = Constant.GetInstance.DG_KEY2WAYREC;
                        boShow = true;
                        break;
                    case "Send Flash (EFA)":
                        strKeyName = Constant.GetInstance.DG_KEYEFA;
                        boShow = true;
                        break;
                    case "Account":
                        strKeyName = Constant.GetInstance.DG_KEYACCOUNT;
                        boShow = true;
                        break;
                    case "Send Tone (DTMF)":
                        strKeyName = Constant.GetInstance.DG_KEYDTMFTONE;
                        boShow = true;
                        break;
                    case "Door":
                        strKeyName = Constant.GetInstance.DG_KEYDOOR;
                        boShow = true;
                        break;
                    case "Copy & Call <Global Key>":
                        strKeyName = Constant.GetInstance.DG_KEYCOPYCALL;
                        boShow = true;
                        break;
                    case "Set Call Back":
                        strKeyName = Constant.GetInstance.DG_KEYSETCALLBACK;
                        boShow = true;
                        break;
                    case "Call waiting tone":
                        strKeyName = Constant.GetInstance.DG_KEYCALLWAITTONE;
                        boShow = true;
                        break;
                    case "Listen in":
                        strKeyName = Constant.GetInstance.DG_KEYLISTENIN;
                        boShow = true;
                        break;
                    case "Override(Conference)":
                        strKeyName = Constant.GetInstance.DG_KEYOVERRIDE;
                        boShow = true;
                        break;
                    case "Take Over":
                        strKeyName = Constant.GetInstance.DG_KEYTAKEOVER;
                        boShow = true;
                        break;
                    case "Start Chat":
                        strKeyName = Constant.GetInstance.DG_KEYSTARTCHAT;
                        boShow = true;
                        break;
                    // The two focus-movement entries get both their name and their visibility only
                    // in console or consoletrial mode. In other modes they stay hidden.
                    case "Move Call focus(up)":
                        if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console ||
                            CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                        {
                            strKeyName = Constant.GetInstance.DG_MOVEFOCUSUP;
                            boShow = true;
                        }
                        break;
                    case "Move Call focus(down)":
                        if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console ||
                            CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                        {
                            strKeyName = Constant.GetInstance.DG_MOVEFOCUSDOWN;
                            boShow = true;
                        }
                        break;
                    case "Group Conference":
                        strKeyName = Constant.GetInstance.DG_ADDMEMBERTOCONF1;
                        boShow = true;
                        break;
                    // Unrecognised key names leave boShow false, so they get no row, though they
                    // still use up an ID.
                    default:
                        break;
                }
                if (boShow == true)
                {
                    // Each row holds the ID, the localized name, the trimmed assigned key and the
                    // trimmed key ID. Rows are appended without clearing the grid first.
                    dgvKeyMappings.Rows.Add(nID, strKeyName, xx.AssignKey.Trim(), xx.KeyID.Trim());
                }
                nRecordNum = nRecordNum + 1;
            }
        }

        private void rdoSelection_CheckedChanged(object sender, EventArgs e)
        {
            VoiceMailController.VoiceMailType vmType = GetVoiceMailType();
            // Nothing changes when the current access number has type Empty, so the radio buttons
            // keep the state that SetSelectionOnVMType gave them.
            if (vmType != VoiceMailController.VoiceMailType.Empty)
            {
                // When UM is checked, the UM group box is enabled. For a centralized voice mail
                // number, the VMA option is also turned off and unchecked. This matches the
                // CentralizeVM branch of SetSelectionOnVMType.
                if (rdoUM.Checked)
                {
                    rdoUM.Enabled = true;
                    gbUM.Enabled = true;
                    if (vmType == VoiceMailController.VoiceMailType.CentralizeVM)
                    {
                        chkUseVMA.Enabled = false;
                        chkUseVMA.Checked = false;
                    }
                }
                else
                {
                    // When the other radio is checked, the UM group box is disabled. For a
                    // centralized voice mail number, the VMA option becomes available again.
                    rdoTVM.Enabled = true;
                    gbUM.Enabled = false;
                    if (vmType == VoiceMailController.VoiceMailType.CentralizeVM)
                    {
                        chkUseVMA.Enabled = true;
                    }
                }
            }
        }

        private VoiceMailController.VoiceMailType GetVoiceMailType()
        {
            VoiceMailController.VoiceMailType vmType = VoiceMailController.VoiceMailType.Empty; 
            string strGroupNum = string.Empty;
            // The selected item's text is used when an item is selected, and the typed text when
            // none is. A selected item whose string is empty leaves strGroupNum empty, and the
            // lookup is done with that empty string.
            if (cboVMAcessNum.SelectedIndex != -1)
            {
                if (!String.IsNullOrEmpty(cboVMAcessNum.SelectedItem.ToString()))
                {
                    strGroupNum = cboVMAcessNum.SelectedItem.ToString();
                }
            }
            else
            {
                strGroupNum = cboVMAcessNum.Text;
            }
            vmType = _voiceMailController.GetMailsGroupType(strGroupNum);
            return vmType;
        }

        private void SetSelectionOnVMType (VoiceMailController.VoiceMailType Type)
        {
            // Maps the voice mail type to the enabled and checked state of the controls. Type
            // values not listed here leave every control unchanged.
            switch (Type)
            {
                // A plain voice mail group forces the TVM radio on and locks the UM radio and the
                // UM group box.
                case VoiceMailController.VoiceMailType.VMGroup:
                    rdoUM.Enabled = false;
                    rdoTVM.Enabled = true;
                    rdoTVM.Checked = true;
                    gbUM.Enabled = false;
                    chkAutoVMRecord.Enabled = true;
                    chkUseVMA.Enabled = true;
                    break;
                // A UM group forces the UM radio on, locks the TVM radio, and turns the VMA option
                // off and unchecks it.
                case VoiceMailController.VoiceMailType.UMGroup:
                    rdoTVM.Enabled = false;
                    rdoUM.Enabled = true;
                    rdoUM.Checked = true;
                    gbUM.Enabled = true;
                    chkAutoVMRecord.Enabled = true;
                    chkUseVMA.Enabled = false;
                    chkUseVMA.Checked = false;
                    break;
                // Manual input enables both radios. The UM group box is enabled only if UM is
                // already checked, and is otherwise left as it was.
                case VoiceMailController.VoiceMailType.ManualInput:
                    rdoTVM.Enabled = true;
                    rdoUM.Enabled = true;
                    chkAutoVMRecord.Enabled = true;
                    chkUseVMA.Enabled = true;
                    if (rdoUM.Checked)
                    {
                        gbUM.Enabled = true;
                    }                   
                    break;
                // A centralized number disables and unchecks automatic recording. The VMA option
                // depends on the radio: it is off and unchecked with UM, and enabled with TVM.
                case VoiceMailController.VoiceMailType.CentralizeVM:
                    rdoTVM.Enabled = true;
                    rdoUM.Enabled = true;
                    chkAutoVMRecord.Enabled = false;
                    chkAutoVMRecord.Checked = false;
                    if (rdoUM.Checked)
                    {
                        gbUM.Enabled = true;
                        chkUseVMA.Enabled = false;
                        chkUseVMA.Checked = false;
                    }
                    else
                    {
                        chkUseVMA.Enabled = true;
                    }
                    break;
                // An empty number disables both radios, the UM group box and automatic recording,
                // but leaves the VMA option enabled.
                case VoiceMailController.VoiceMailType.Empty:
                    chkAutoVMRecord.Enabled = false;
                    chkAutoVMRecord.Checked = false;
                    rdoTVM.Enabled = false;
                    rdoUM.Enabled = false;
                    gbUM.Enabled = false;
                    chkUseVMA.Enabled = true;
                    break;
            }
        }

        private void GetUserProfileValueToStruct()
        {
            // Outside tcaclient mode the Exchange values come from the dialog controls. In
            // tcaclient mode all three values come from the stored profile copy, and the controls
            // are ignored.
            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.tcaclient)
            {
                CDataBuffer.SetCommonContact.blUserEnableExchangeScheduleIntegration = chkEnableExchangeIntegration.Checked;
                // When the account box is editable, the account string is taken from its text. The
                // account flag is true only when that text is non-empty, so clearing the box also
                // clears the flag.
                if(txtUserAccount.Enabled == true)
                {
                    CDataBuffer.SetCommonContact.strExchangeUserAccount = txtUserAccount.Text;
                    if (string.IsNullOrEmpty(txtUserAccount.Text))
                    {
                        CDataBuffer.SetCommonContact.blExchangeUserAccount = false;
                    }
                    else
                    {
                        CDataBuffer.SetCommonContact.blExchangeUserAccount = true;
                    }
                }
                else
                {
                    // When the account box is locked, the values loaded into CAserverUserprofile
                    // are written back unchanged. parseCaServerUserProfile must have run before
                    // this point.
                    CDataBuffer.SetCommonContact.blExchangeUserAccount = CAserverUserprofile.blExchangeUserAccount;
                    CDataBuffer.SetCommonContact.strExchangeUserAccount = CAserverUserprofile.strExchangeUserAccount;
                }
            }
            else
            {
                CDataBuffer.SetCommonContact.blUserEnableExchangeScheduleIntegration = CAserverUserprofile.blUserEnableExchangeScheduleIntegration;
                CDataBuffer.SetCommonContact.blExchangeUserAccount = CAserverUserprofile.blExchangeUserAccount;
                CDataBuffer.SetCommonContact.strExchangeUserAccount = CAserverUserprofile.strExchangeUserAccount;
            }
        }

        private void chkEnableExchangeIntegration_CheckedChanged(object sender, EventArgs e)
        {
            SetupMsExchangeButtonBehavior(chkEnableExchangeIntegration.Checked);
        }

        private void SetupMsExchangeButtonBehavior(bool bIsChecked)
        {
            // With integration on, New is always enabled. The account box is editable only when
            // the profile allows blchangeProfile.
            if(bIsChecked)
            {
                btn_ExNew.Enabled = true;
                if(CAserverUserprofile.blchangeProfile)
                {
                    txtUserAccount.Enabled = true;
                }
                else
                {
                    txtUserAccount.Enabled = false;
                }
                // Edit, Delete and the move buttons need the grid to exist, have a RowCount above
                // 1 and have a selected row. Example: a grid with a RowCount of 1 keeps all four
                // buttons disabled.
                if (dgv_KeywordFunctionList != null &&
                    dgv_KeywordFunctionList.RowCount > 1 &&
                    dgv_KeywordFunctionList.SelectedRows.Count > 0)
                {
                    btn_ExEdit.Enabled = true;
                    btn_ExDelete.Enabled = true;
                    btn_ExMoveUp.Enabled = true;
                    btn_ExMoveDown.Enabled = true;
                }
                else
                {
                    btn_ExEdit.Enabled = false;
                    btn_ExDelete.Enabled = false;
                    btn_ExMoveUp.Enabled = false;
                    btn_ExMoveDown.Enabled = false;
                }
            }
            else
            {
                // With integration off, every Exchange button and the account box are disabled,
                // whatever the profile permissions are.
                btn_ExNew.Enabled = false;
                btn_ExEdit.Enabled = false;
                btn_ExDelete.Enabled = false;
                btn_ExMoveUp.Enabled = false;
                btn_ExMoveDown.Enabled = false;
                txtUserAccount.Enabled = false;
            }
        }
    }
}
