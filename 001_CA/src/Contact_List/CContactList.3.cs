/*
 * Validates and saves a contact from this form and keeps its inputs consistent with the chosen
 * contact type and pop-up options. ButtonOK_Clicked resets the highlight colours, then checks the
 * contact name, the image and the ring tone in that order, stopping at the first failure, before
 * updateDatabase saves by currMode. UpdateContactInfo copies the form's fields into a DataRow,
 * blanking every field that does not belong to m_ContactType. ContactType_changed sets
 * m_ContactType and the enabled inputs, and Popup_CheckChanged does the same for the image and
 * ring controls. The validators share blMyContactCheckingOk, which each sets to false when it
 * fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Components.CCustomButton;
using Components.CCustomCheckBox;
using Components.CCustomTabControl;
using Components.CCustomTextBox;
using Components.CDialog;
using Components.CForm;
using Components.CImageComboBox;

using CA.DataAccess;
using CA.Main;
using System.Data;
using LoggerIF;
using System.IO;
using CA.Common;
using AxWMPLib;

namespace CA.Contact_List
{
    public partial class CContactList : CABaseForm
    {
        #region Others

        #region ' UpdateContactInfo '

        /// <summary>
        /// Writes the form's current values into the given row and returns that same row; a null
        /// row is returned untouched with nothing written. The type switch runs first, then the
        /// shared fields, then the mode-specific columns, so Ext_Flag for an executive can be
        /// overwritten by the mode switch below.
        /// </summary>
        private DataRow UpdateContactInfo(DataRow dr)
        {
            if (dr != null)
            {
                // The type is stored together with its fields, so the row never holds a type whose
                // fields came from another type.
                dr["Contact_Type"] = m_ContactType;
                switch (m_ContactType)
                {
                    case 0: // Executives
                        dr["Phone_Home"] = Phone_Home.Text;
                        dr["Phone_Mobile"] = Phone_Mobile.Text;
                        dr["Phone_Office"] = Phone_Office.Text;
                        dr["Phone_Scrty"] = Phone_Scrty.Text;
                        dr["Door_No"] = String.Empty;
                        dr["Sensor_No"] = String.Empty;
                        dr["Email"] = Email.Text;
                        dr["Email_To_SMS"] = Email_To_SMS.Text;
                        // IsVMFromPBX takes the text by ref and may rewrite it. The stored
                        // Voice_Mail, the IsManualKeyInVM flag (the negated result) and the
                        // IsCentralizedVM lookup all use the text after that call, so these three
                        // lines must stay in this order.
                        String vmText = Voice_Mail.Text;
                        dr["IsManualKeyInVM"] = !clsContactListOperation.m_singleton.IsVMFromPBX(ref vmText);
                        dr["Voice_Mail"] = vmText;
                        dr["IsCentralizedVM"] = clsContactListOperation.m_singleton.IsCentralizedVM(_ascId, vmText);
                        
                        break;

                    // A door row keeps only Door_No and forces Ext_Flag to 1. Every phone, email
                    // and voice-mail column is blanked, so a row switched from executive keeps no
                    // stale numbers, even though disabled text boxes may still show them.
                    case 1: // Doors
                        dr["Door_No"] = Door_No.Text;
                        dr["Sensor_No"] = String.Empty;
                        dr["Ext_Flag"] = 1;
                        dr["Phone_Mobile"]  = string.Empty;
                        dr["Phone_Office"] = string.Empty;
                        dr["Phone_Scrty"] = string.Empty;
                        dr["Phone_Home"] = string.Empty;
                        dr["Email"] = string.Empty;
                        dr["Email_To_SMS"] = string.Empty;
                        dr["IsManualKeyInVM"] = false;
                        dr["Voice_Mail"] = String.Empty;
                        dr["IsCentralizedVM"] = false;
                        break;

                    // Same as the door case, but only Sensor_No is kept.
                    case 2: // Sensors
                        dr["Sensor_No"] = Sensor_No.Text;
                        dr["Ext_Flag"] = 1;
                        dr["Door_No"] = String.Empty;
                        dr["Phone_Mobile"] = string.Empty;
                        dr["Phone_Office"] = string.Empty;
                        dr["Phone_Home"] = string.Empty;
                        dr["Phone_Scrty"] = string.Empty;
                        dr["Email"] = string.Empty;
                        dr["Email_To_SMS"] = string.Empty;
                        dr["IsManualKeyInVM"] = false;
                        dr["Voice_Mail"] = String.Empty;
                        dr["IsCentralizedVM"] = false;
                        break;
                }

                // The image path is stored only while its checkbox is ticked. Unticked, the column
                // is cleared even if the text box still holds text.
                if (Chkbox_Image.Checked)
                {
                    dr["Image_URL"] = Image_URL.Text;
                }
                else
                {
                    dr["Image_URL"] = String.Empty;
                }
                // The ring tone follows the same rule as the image: its path is saved only while
                // ChkBox_Ring is ticked.
                if (ChkBox_Ring.Checked)
                {
                    dr["Ring_URL"] = Ring_URL.Text;
                }
                else
                {
                    dr["Ring_URL"] = String.Empty;
                }

                dr["Contact_Name"] = Contact_Name.Text;
                dr["Company_Name"] = Company_Name.Text;
                dr["Department"] = Department.Text;
                dr["FAX"] = FAX.Text;
                dr["First_Name"] = First_Name.Text;
                dr["st_URL"] = st_URL.Text;
                dr["Last_Name"] = Last_Name.Text;
                dr["Memo"] = Memo.Text;
                dr["PostCode"] = PostCode.Text;
                dr["nd_URL"] = nd_URL.Text;
                dr["Section"] = Section.Text;
                dr["th_URL"] = th_URL.Text;
                dr["Address"] = Address.Text;
                // The group column comes from ContactGroupIndex and not from the raw combo index,
                // so the stored value depends on currMode as well as the selection.
                dr["Contact_Group"] = ContactGroupIndex(currMode, cb_ContactListGroup.SelectedIndex, true);
                // Only MyList and PersonalContact get extra columns. In any other mode the row
                // keeps whatever Tab_Group, PBXAssocId, ServerID and Ext_Flag it already had.
                switch (currMode)
                {
                    case ContactListMode.MyList:
                        dr["Tab_Group"] = myListTabIndex;
                        dr["BIsReqRequired"] = false;
                        dr["PBXAssocId"] = _ascId;
                        // For an executive on the own server, Ext_Flag is 0 when the office number
                        // is a key of ExtensionGroupMemberDictionary and 1 otherwise. For example,
                        // Phone_Office "2001" found in the dictionary gives 0. On other servers
                        // the executive's Ext_Flag is left as it was.
                        if (m_ContactType == (int)ContactTypeIcon.EXECUTIVE && _ascId == CDataBuffer.OwnServerAscId)
                            dr["Ext_Flag"] = GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(Phone_Office.Text) ? 0 : 1;
                        // ServerID is looked up from _ascId only when m_intKeys is -1. For any
                        // other value the row's existing ServerID is kept.
                        if (m_intKeys == -1)
                        {
                            dr["ServerID"] = clsNetworkOperationData.m_singleton.GetNetworkServerID(_ascId);
                        }
                        break;
                    case ContactListMode.PersonalContact:
                        // Same extension-membership test as in MyList, but with no check on the
                        // server.
                        if (m_ContactType == (int)ContactTypeIcon.EXECUTIVE)
                            dr["Ext_Flag"] = GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(Phone_Office.Text) ? 0 : 1;
                        break;
                }
            }

            return dr;
        }

        #endregion ' UpdateContactInfo '

        #region ' Button Click Event '

        /// <summary>
        /// Passes the text through IsChineseChar, writes the result back and puts the caret back
        /// where it was. For example, text of length 10 with the caret at 6 that loses 2 characters
        /// becomes length 8 with the caret at 4.
        /// </summary>
        private void ContactName_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                String Updatedvalue = ((CTextBox)sender).Text;

                int currentCursorPosition = ((CTextBox)sender).SelectionStart;
                // The length is taken before filtering so the difference can be measured after the
                // text is replaced.
                int beforeCursorPositionLen = Updatedvalue.Length;

                Updatedvalue = IsChineseChar(((CTextBox)sender).Text);

                ((CTextBox)sender).Text = Updatedvalue;
                // When the length changed, the caret moves left by the whole difference, whatever
                // position the removed characters had.
                if (!(beforeCursorPositionLen == ((CTextBox)sender).Text.Length))
                {
                    currentCursorPosition -= (beforeCursorPositionLen - ((CTextBox)sender).Text.Length);
                }
                ((CTextBox)sender).SelectionStart = currentCursorPosition;
            }
            catch (Exception ex)
            {
                // Any exception, including one from setting SelectionStart, is only logged. The
                // text keeps whatever state it reached.
                LoggerIF.CErrorLog.writeError("[CContactList - ContactName_TextChanged]" + ex.Message);
            }
        }

        private void ContactName_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// The combo's index is compared against the ContactTypeIcon values. An index matching none
        /// of them resets the label colours but leaves m_ContactType and all enabled states
        /// unchanged.
        /// </summary>
        private void ContactType_changed(object sender, EventArgs e)
        {
            int selectedIndex = ((ComboBox)sender).SelectedIndex;

            // These labels may have been coloured red by an earlier validation. They are reset on
            // every type change.
            lbl_OfficeNo.ForeColor = _controlForeColor;
            lbl_Door.ForeColor = _controlForeColor;
            lbl_Sensor.ForeColor = _controlForeColor;

            switch (selectedIndex)
            {
                case (int)ContactTypeIcon.EXECUTIVE: //Executives
                    m_ContactType = (int)ContactTypeIcon.EXECUTIVE;
                    // Only the inputs of the chosen type are enabled. Disabled boxes keep their
                    // text, but UpdateContactInfo writes blanks for them.
                    Door_No.Enabled = false;
                    Sensor_No.Enabled = false;
                    Phone_Home.Enabled = true;
                    Phone_Mobile.Enabled = true;
                    Phone_Office.Enabled = true;
                    Phone_Scrty.Enabled = true;
                    Email.Enabled = true;
                    Email_To_SMS.Enabled = true;
                    Voice_Mail.Enabled = true;
                    break;
                case (int)ContactTypeIcon.DOOR://Doors
                    m_ContactType = (int)ContactTypeIcon.DOOR;
                    Door_No.Enabled = true;
                    Sensor_No.Enabled = false;
                    Phone_Home.Enabled = false;
                    Phone_Mobile.Enabled = false;
                    Phone_Office.Enabled = false;
                    Phone_Scrty.Enabled = false;
                    Email.Enabled = false;
                    Email_To_SMS.Enabled = false;
                    Voice_Mail.Enabled = false;
                    break;
                case (int)ContactTypeIcon.SENSOR://Sensors
                    m_ContactType = (int)ContactTypeIcon.SENSOR;
                    Sensor_No.Enabled = true;
                    Door_No.Enabled = false;
                    Phone_Home.Enabled = false;
                    Phone_Mobile.Enabled = false;
                    Phone_Office.Enabled = false;
                    Phone_Scrty.Enabled = false;
                    Email.Enabled = false;
                    Email_To_SMS.Enabled = false;
                    Voice_Mail.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Shared by both checkboxes, so every change checks the image and ring controls again, not
        /// just the one that changed.
        /// </summary>
        private void Popup_CheckChanged(object sender, EventArgs e)
        {
            if (Chkbox_Image.Checked)
            {
                btn_BrowseImage.Enabled = true;
                Image_URL.Enabled = true;
            }
            else
            {
                // Unticking the image clears its path and puts the preview back to the default
                // contact picture.
                btn_BrowseImage.Enabled = false;
                Image_URL.Enabled = false;
                Image_URL.Text = String.Empty;

                // The default picture follows the theme: the white icon on the Black theme, the
                // black icon otherwise.
                if (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.Black)
                {
                    pic_PopupImage.Image = Properties.Resources.Contact_user_white;
                }
                else
                {
                    pic_PopupImage.Image = Properties.Resources.Contact_user_Black;
                }
                pic_PopupImage.SizeMode = PictureBoxSizeMode.StretchImage;
            }
            if (ChkBox_Ring.Checked)
            {
                btn_BrowseRing.Enabled = true;
                btn_RingPlay.Enabled = true;
                Ring_URL.Enabled = true;
                if (Ring_URL.Text == "")
                {
                    // Play stays disabled until a ring path is entered, even while its checkbox is
                    // ticked.
                    btn_RingPlay.Enabled = false;
                }
            }
            else
            {
                btn_BrowseRing.Enabled = false;
                btn_RingPlay.Enabled = false;
                Ring_URL.Enabled = false;
                Ring_URL.Text = String.Empty;
                // Unticking the ring also stops any playback that is running.
                CActIveWindowPlayStateStop();
            }
        }

        private void ButtonOK_Clicked(object sender, EventArgs e)
        {
            // Set to true up front; whichever check fails sets it back to false.
            blMyContactCheckingOk = true;


            // Clears the red highlights from an earlier failed attempt before the checks run
            // again.
            InitValidateFieldTextColor();
            // The && chain stops at the first failing check, so the user sees one warning at a
            // time. isEmailValid is not part of this chain.
            if (isContactNameValid()
                && isImageFileValid()
                && isRingFileValid())
            {
                #region ' Update database '
                updateDatabase();
                #endregion
            }
        }

        /// <summary>
        /// Saves in the way that matches currMode. OptionContact goes to the server profile,
        /// PersonalContact to SaveToDatabase and MyList to SaveMyListToDatabase. In OptionContact
        /// with SetCommonContact null, no branch matches, so nothing is saved and the form stays
        /// open.
        /// </summary>
        public void updateDatabase()
        {
            if (currMode == ContactListMode.OptionContact && CDataBuffer.SetCommonContact != null)
            {
                // Called with false before the server call. If it returns false, nothing is sent
                // and the form stays open.
                if(ParseToSetCAServerUserProfileContactList(false))
                {
                    if (!ClientEngine.Controller.CClientEngineClientIF.SetCAServerUserProfile(
                        CDataBuffer.strExt
                        , CDataBuffer.SetCommonContact))
                    {
                        // When the server call fails, an error box is shown, but the form still
                        // runs the second parse and closes below.
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_UNABLESETUSERPROFILE
                            , CMessageBox.buttontype.OKOnly
                            , CConstant.GetInstance.TN_CONTACT
                            , CMessageBox.iconType.Error);
                    }
                    else
                    {
                        // Update obvm
                        CDataBuffer.OptionVMIndex = CDataBuffer.SetCommonContact.vmNo;
                    }
                    // Runs with true after the server call whether or not that call succeeded, and
                    // then the form closes.
                    ParseToSetCAServerUserProfileContactList(true);
                    this.Close();//this form
                }
            }
            else if (currMode == ContactListMode.PersonalContact)
            {
                // The form closes even when the save fails. DialogResult is OK only on success, so
                // the caller can tell the two cases apart.
                if (SaveToDatabase()) DialogResult = DialogResult.OK;
                this.Close();
            }
            else if (currMode == ContactListMode.MyList)
            {
                if (SaveMyListToDatabase()) DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        public bool isContactNameValid()
        {
            // Only an exact empty string fails here. A name made only of spaces passes.
            if (Contact_Name.Text.Equals(""))
            {
                // Switches to the contact tab before focusing, so the field given focus is on the
                // page being shown.
                tc_ContactList.SelectedTab = tp_Contact;
                Contact_Name.Focus();

                lbl_CContactName.ForeColor = System.Drawing.Color.Red;
                lbl_OfficeNo.ForeColor = _controlForeColor;
                lbl_Door.ForeColor = _controlForeColor;
                lbl_Sensor.ForeColor = _controlForeColor;
                lbl_CEmail.ForeColor = _controlForeColor;

                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CONTACTNAMEEMPTY
                    , CMessageBox.buttontype.OKOnly
                    , CConstant.GetInstance.TN_CONTACT
                    , CMessageBox.iconType.Warning);
                blMyContactCheckingOk = false;
                return false;
            }
            return true;
        }

        public bool isEmailValid()
        {
            System.Text.RegularExpressions.Regex myRegex = new System.Text.RegularExpressions.Regex(@"^([a-zA-Z0-9_.-])+@(([a-zA-Z0-9-])+.)+([a-zA-Z0-9]{2,4})+$");
            // An empty email is accepted. Only non-empty text is tested.
            if (!string.IsNullOrEmpty(Email.Text))
            {
                if (!myRegex.IsMatch(Email.Text))
                {
                    tc_ContactList.SelectedTab = tp_Contact;
                    Email.Focus();
                    lbl_CEmail.ForeColor = System.Drawing.Color.Red;
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_INVALIDRANGE,
                        CMessageBox.buttontype.OKOnly,
                        CConstant.GetInstance.TN_CONTACT,
                        CMessageBox.iconType.Warning);
                    blMyContactCheckingOk = false;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// When the image box is ticked, an empty path fails with one message and an unusable path
        /// fails with another. When it is unticked, the path is cleared and the check passes.
        /// </summary>
        public bool isImageFileValid()
        {
            if (Chkbox_Image.Checked)
            {
                #region ' ContactImage Checkbox is ticked!'
                // The empty test runs before trimming, so "   " gets past it. It is then trimmed
                // to "" and fails isFilePathValid, which shows the invalid-file message instead.
                if (Image_URL.Text.Equals(""))
                {
                    Chkbox_Image.ForeColor = System.Drawing.Color.Red;
                    tc_ContactList.SelectedTab = tp_Popup;
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_IMAGEFILEEMPTY
                       , CMessageBox.buttontype.OKOnly
                       , CConstant.GetInstance.TN_CONTACT
                       , CMessageBox.iconType.Warning);
                    blMyContactCheckingOk = false;
                    but_OK.Focus();
                    return false;
                }
                // The trimmed text is written back, so the saved path has no surrounding spaces.
                Image_URL.Text = Image_URL.Text.Trim();
                string filePath = Image_URL.Text;
                if (!isFilePathValid(filePath, CEnum.FileType.imageFile))
                {
                    tc_ContactList.SelectedTab = tp_Popup;
                    // A rejected path is wiped from the box and the preview is reset, so the bad
                    // path is not saved by a later OK.
                    Image_URL.Text = "";
                    Chkbox_Image.ForeColor = System.Drawing.Color.Red;
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_IMAGEFILENOTVALID + "\n" + CConstant.GetInstance.MBX_PATHNOTSAVE
                        , CMessageBox.buttontype.OKOnly
                        , CConstant.GetInstance.TN_CONTACT
                        , CMessageBox.iconType.Warning);
                    if (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.Black)
                    {
                        pic_PopupImage.Image = Properties.Resources.Contact_user_white;
                    }
                    else
                    {
                        pic_PopupImage.Image = Properties.Resources.Contact_user_Black;
                    }
                    but_OK.Focus();
                    return false;
                }
                #endregion
            }
            else
            {
                // Clearing the unticked path keeps the text box in line with the empty Image_URL
                // that UpdateContactInfo writes.
                Image_URL.Text = "";
            }

            return true;
        }

        /// <summary>
        /// Mirrors isImageFileValid for the ring tone, except that a rejected path does not reset
        /// any preview.
        /// </summary>
        public bool isRingFileValid()
        {
            if (ChkBox_Ring.Checked)
            {
                #region ' RingTone Checkbox is ticked! '
                if (Ring_URL.Text.Equals(""))
                {
                    ChkBox_Ring.ForeColor = System.Drawing.Color.Red;
                    tc_ContactList.SelectedTab = tp_Popup;
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SOUNDFILEEMPTY
                        , CMessageBox.buttontype.OKOnly
                        , CConstant.GetInstance.TN_CONTACT
                        , CMessageBox.iconType.Warning);
                    blMyContactCheckingOk = false;
                    but_OK.Focus();
                    return false;
                }
                Ring_URL.Text = Ring_URL.Text.Trim();
                string filePath = Ring_URL.Text;
                if (!isFilePathValid(filePath, CEnum.FileType.ringFile))
                {
                    tc_ContactList.SelectedTab = tp_Popup;
                    Ring_URL.Text = "";
                    ChkBox_Ring.ForeColor = System.Drawing.Color.Red;
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SOUNDFILENOTVALID + "\n" + CConstant.GetInstance.MBX_PATHNOTSAVE
                        , CMessageBox.buttontype.OKOnly
                        , CConstant.GetInstance.TN_CONTACT
                        , CMessageBox.iconType.Warning);
                    but_OK.Focus();
                    return false;
                }
                #endregion
            }
            else
            {
                Ring_URL.Text = "";
            }

            return true;
        }

        /// <summary>
        /// Checks the extension first. It then tests that the target can be reached: a plain path
        /// through FileInfo.Exists, and http, https, ftp or file URLs through a WebRequest
        /// response. Any exception makes the result false. For example, "C:\pics\A.PNG" passes the
        /// extension test and then depends on the file existing.
        /// </summary>
        private bool isFilePathValid(string filePath, CEnum.FileType fileType)
        {
            bool isValidPath = false;

            String uriToLower = filePath;
            try
            {
                if (isCorrectFileFormat(filePath,fileType) == true) // check the correctness of file format
                {
                    if (!uriToLower.ToLower().Trim().StartsWith("http://")
                        && !uriToLower.ToLower().Trim().StartsWith("https://")
                        && !uriToLower.ToLower().Trim().StartsWith("ftp://")
                        && !uriToLower.ToLower().Trim().StartsWith("file://"))
                    {
                        // A relative path is resolved against the process's current directory. A
                        // malformed path makes FileInfo throw, and the outer catch turns that into
                        // false.
                        FileInfo info = new FileInfo(filePath);
                        if (info.Exists)
                        {
                            isValidPath = true;
                        }
                        else
                        {
                            isValidPath = false; //file not existed
                        }
                    }
                    else // eg. http://, ftp://, file:///
                    {
                        //http://...
                        if (uriToLower.ToLower().Trim().StartsWith("http://") || uriToLower.ToLower().Trim().StartsWith("https://"))
                        {
                            System.Net.WebRequest request = System.Net.WebRequest.Create(filePath);
                            try
                            {
                                // Reaching the resource is the only test made; the response is not
                                // checked further and is closed at once. A network request runs on the UI
                                // thread, so a slow server blocks the form until the request
                                // returns or times out.
                                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                                response.Close();
                                isValidPath = true;
                            }
                            catch (System.Net.WebException ex)
                            {
                                // A WebException, such as an error status or a host that cannot be
                                // reached, counts as an invalid path.
                                CDebugLog.writeInfo("[CContactList] FilePathIsInvalid : " + ex.StackTrace);
                                isValidPath = false;
                            }
                        }
                        //ftp://...
                        else if (uriToLower.ToLower().Trim().StartsWith("ftp://"))
                        {
                            System.Net.WebRequest request = System.Net.WebRequest.Create(filePath);
                            try
                            {
                                // The FTP and file branches have no other test: any response that
                                // arrives marks the path valid.
                                System.Net.FtpWebResponse response = (System.Net.FtpWebResponse)request.GetResponse();
                                isValidPath = true;
                            }
                            catch (System.Net.WebException ex)
                            {
                                CDebugLog.writeInfo("[CContactList] FilePathIsInvalid : " + ex.StackTrace);
                                isValidPath = false;
                            }
                        }
                        //file:///...
                        else if (uriToLower.ToLower().Trim().StartsWith("file://"))
                        {
                            System.Net.WebRequest request = System.Net.WebRequest.Create(filePath);
                            try
                            {
                                System.Net.FileWebResponse response = (System.Net.FileWebResponse)request.GetResponse();
                                isValidPath = true;
                            }
                            catch (System.Net.WebException ex)
                            {
                                CDebugLog.writeInfo("[CContactList] FilePathIsInvalid : " + ex.StackTrace);
                                isValidPath = false;
                            }
                        }
                    }
                }
                else
                {
                    isValidPath = false;
                }
            }
            catch (Exception ex)
            {
                // Also catches the failures of WebRequest.Create, such as a badly formed URI, so
                // this method never throws to the validators.
                CDebugLog.writeInfo("[CContactList] FilePathIsInvalid : " + ex.StackTrace);
                isValidPath = false;
            }

            return isValidPath;
        }

        /// <summary>
        /// Resets the three controls that the validators turn red, then the other input fields
        /// through InitAllInputFieldFontColor.
        /// </summary>
        public void InitValidateFieldTextColor()
        {
            lbl_CContactName.ForeColor = _controlForeColor;
            ChkBox_Ring.ForeColor = _controlForeColor;
            Chkbox_Image.ForeColor = _controlForeColor;

            InitAllInputFieldFontColor();
        }

        /// <summary>
        /// Matches only the end of the lowercased path. Images accept .bmp, .jpg, .gif and .png
        /// (".jpeg" is refused), and ring tones accept .mp3, .wma and .wav. A URL ending in a query
        /// such as "a.png?x=1" fails, and any other fileType returns false.
        /// </summary>
        private bool isCorrectFileFormat(string filePath, CEnum.FileType fileType)
        {
            bool isCorrectFileFormat = false;
            switch (fileType)//check of file format of file that will be used
            {
                case CEnum.FileType.imageFile://image
                    if (filePath.ToLower().EndsWith(".bmp") || filePath.ToLower().EndsWith(".jpg")
                       || filePath.ToLower().EndsWith(".gif") || filePath.ToLower().EndsWith(".png"))
                    {
                        isCorrectFileFormat = true;
                    }
                    else
                    {
                        isCorrectFileFormat = false;
                    }
                    break;
                case CEnum.FileType.ringFile://ring

                    if (filePath.ToLower().EndsWith(".mp3") || filePath.ToLower().EndsWith(".wma")
                       || filePath.ToLower().EndsWith(".wav"))
                    {
                        isCorrectFileFormat = true;
                    }
                    else
                    {
                        isCorrectFileFormat = false;
                    }
                    break;
            }
            return isCorrectFileFormat;
        }
        #endregion

        #endregion

    }
}
