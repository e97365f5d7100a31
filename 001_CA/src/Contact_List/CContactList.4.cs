using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ClientEngine.DataStructure;
using Components.CCustomTabControl;
using Components.CCustomTextBox;
using Components.CDialog;
using Components.CForm;
using CA.CallControl;
using CA.DataAccess;
using CA.Main;
using GlobalData;

namespace CA.Contact_List
{
    public partial class CContactList : CABaseForm
    {
        #region Public members

        /// <summary>
        /// ID of the contact the last add created; the main screen finds the new row by it.
        /// </summary>
        public static int AddNewID = -1;

        /// <summary>
        /// The editor's tab control; the options page shows it in its own panel.
        /// </summary>
        public CTabControl contactList
        {
            get { return tc_ContactList; }
        }

        /// <summary>
        /// Set when the editor is hosted by another page (options), which then shows the image error message.
        /// </summary>
        public bool IsOpenFromParentPage
        {
            get { return mIsOpenFromParentPage; }
            set { mIsOpenFromParentPage = value; }
        }

        #endregion

        #region Byte length checks

        /// <summary>
        /// Byte length of the text in the system code page, line breaks not counted (as CClsCallControl counts
        /// names for the history).
        /// </summary>
        private static int GetByteLength(string text)
        {
            int byteLength = 0;
            try
            {
                if (!string.IsNullOrEmpty(text))
                {
                    text = text.Replace("\n", "").Replace("\r", "");
                    byteLength = System.Text.Encoding.Default.GetBytes(text).Length;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CContactList - GetByteLength]" + ex.Message);
            }
            return byteLength;
        }

        /// <summary>
        /// Keeps the contact name within its 32 bytes: a double-byte (Chinese) character counts twice, so the
        /// characters that would pass the limit are dropped.
        /// </summary>
        private string IsChineseChar(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            while (GetByteLength(text) > 32)
            {
                text = text.Substring(0, text.Length - 1);
            }
            return text;
        }

        /// <summary>
        /// True when the text fits in the given number of bytes.
        /// </summary>
        public static bool IsSingleFieldByteValid(string text, int maxBytes)
        {
            return GetByteLength(text) <= maxBytes;
        }

        /// <summary>
        /// Input fields and the captions marked red when a check fails.
        /// </summary>
        private Dictionary<Control, Control> InputFieldCaptions()
        {
            return new Dictionary<Control, Control>
            {
                { Contact_Name, lbl_CContactName }, { First_Name, lbl_FirstName }, { Last_Name, lbl_LastName },
                { Email, lbl_CEmail }, { Email_To_SMS, lbl_CEmailToSMS },
                { Phone_Office, lbl_OfficeNo }, { Phone_Mobile, lbl_CPhoneMobile }, { Phone_Home, lbl_CPhoneHome },
                { Phone_Scrty, lbl_CSecretary }, { Door_No, lbl_Door }, { Sensor_No, lbl_Sensor },
                { Company_Name, lbl_CCompanyName }, { Department, lbl_CDepartment }, { Section, lbl_CSection },
                { Address, lbl_CAddress }, { PostCode, lbl_CPostCode }, { FAX, lbl_CFAX },
                { Memo, lbl_Memo }, { Image_URL, Chkbox_Image }, { Ring_URL, ChkBox_Ring },
                { st_URL, lbl_T1URL }, { nd_URL, lbl_T2URL }, { th_URL, lbl_T3URL }
            };
        }

        /// <summary>
        /// Every input field must fit its length in bytes (double-byte characters count twice). The first field
        /// that does not is kept for SetInvalidFieldFocus, its caption turns red and a warning is shown.
        /// </summary>
        public bool IsAllInputFieldByteValid()
        {
            m_strTempInvalidControl = string.Empty;
            foreach (KeyValuePair<Control, Control> field in InputFieldCaptions())
            {
                CTextBox textBox = field.Key as CTextBox;
                if (textBox != null && textBox.Enabled && !IsSingleFieldByteValid(textBox.Text, textBox.MaxLength))
                {
                    m_strTempInvalidControl = textBox.Name;
                    field.Value.ForeColor = Color.Red;
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_INVALIDRANGE
                        , CMessageBox.buttontype.OKOnly
                        , CConstant.GetInstance.TN_CONTACT
                        , CMessageBox.iconType.Warning);
                    blMyContactCheckingOk = false;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Brings up the page of the field IsAllInputFieldByteValid refused and puts the cursor in it.
        /// </summary>
        public void SetInvalidFieldFocus()
        {
            if (string.IsNullOrEmpty(m_strTempInvalidControl))
            {
                return;
            }
            Control[] found = tc_ContactList.Controls.Find(m_strTempInvalidControl, true);
            if (found.Length > 0)
            {
                FocusField(found[0]);
            }
        }

        /// <summary>
        /// Puts the cursor in a field named by the caller: "ContactName", "ImageFile" or "RingFile".
        /// </summary>
        public void setFocus(string field)
        {
            switch (field)
            {
                case "ContactName":
                    FocusField(Contact_Name);
                    break;
                case "ImageFile":
                    FocusField(Image_URL);
                    break;
                case "RingFile":
                    FocusField(Ring_URL);
                    break;
            }
        }

        private void FocusField(Control field)
        {
            Control parent = field.Parent;
            while (parent != null && !(parent is TabPage))
            {
                parent = parent.Parent;
            }
            if (parent != null && tc_ContactList.TabPages.Contains((TabPage)parent))
            {
                tc_ContactList.SelectedTab = (TabPage)parent;
            }
            field.Focus();
        }

        /// <summary>
        /// Gives every caption the normal colour again after a failed check.
        /// </summary>
        private void InitAllInputFieldFontColor()
        {
            foreach (Control caption in InputFieldCaptions().Values)
            {
                caption.ForeColor = _controlForeColor;
            }
        }

        #endregion

        #region Groups and PBX name

        /// <summary>
        /// Converts between the position in the group combo (groups in Sequence order) and the group ID: with
        /// bToID the index is turned into the ID, otherwise the ID into the index. -1 when there is none.
        /// </summary>
        private int ContactGroupIndex(ContactListMode mode, int value, bool bToID)
        {
            DataTable groups = null;
            switch (mode)
            {
                case ContactListMode.PersonalContact:
                    groups = CDataBuffer.dtblContactGroupList;
                    break;
                case ContactListMode.MyList:
                    groups = CDataBuffer.dtblMyListContactGroup;
                    break;
            }
            if (groups == null)
            {
                return -1;
            }

            DataView view = new DataView(groups, "", "Sequence ASC", DataViewRowState.CurrentRows);
            if (bToID)
            {
                return (value >= 0 && value < view.Count) ? (int)view[value]["ID"] : -1;
            }
            for (int i = 0; i < view.Count; i++)
            {
                if ((int)view[i]["ID"] == value)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Shows the name of the PBX the contact belongs to. Doors and sensors are always on the own PBX.
        /// </summary>
        private void UpdatePBXName(int ascId, int contactType)
        {
            int pbxAscId = (contactType == (int)ContactTypeIcon.EXECUTIVE) ? ascId : CDataBuffer.OwnServerAscId;
            string pbxName = clsNetworkOperationData.m_singleton.GetPBXName(pbxAscId);
            PBX_NAME.Text = pbxName;
            lbl_PBXLocation.Text = pbxName;
        }

        #endregion

        #region Server user profile

        /// <summary>
        /// Fills the editor from a user profile of the CA server. In option mode it is the user's own profile,
        /// kept in CDataBuffer.SetCommonContact for the save and editable only when the server allows it; a
        /// server common contact is only shown; a My List contact takes the values the server publishes.
        /// </summary>
        public void ResponseSetUserProfileEventReturn(CDataStrucServerInfor.GetCAServerUserProfile profile)
        {
            if (profile == null)
            {
                return;
            }
            bool bAll = (currMode == ContactListMode.OptionContact);
            if (bAll)
            {
                CDataBuffer.SetCommonContact = profile;
            }

            SetProfileField(Contact_Name, profile.contactName, bAll || profile.blcontactName);
            SetProfileField(First_Name, profile.firstName, bAll || profile.blfirstName);
            SetProfileField(Last_Name, profile.lastName, bAll || profile.bllastName);
            SetProfileField(Email, profile.emailAddress, bAll || profile.blemailAddress);
            SetProfileField(Email_To_SMS, profile.EmailToSMS, bAll || profile.blEmailToSMS);
            SetProfileField(Phone_Office, profile.phoneOffice, true);
            SetProfileField(Phone_Mobile, profile.phoneMobile, bAll || profile.blphoneMobile);
            SetProfileField(Phone_Home, profile.phoneHome, bAll || profile.blphoneHome);
            SetProfileField(Phone_Scrty, profile.phoneSecretary, bAll || profile.blphoneSecretary);
            SetProfileField(Company_Name, profile.companyName, bAll || profile.blcompanyName);
            SetProfileField(Department, profile.department, bAll || profile.bldepartment);
            SetProfileField(Section, profile.section, bAll || profile.blsection);
            SetProfileField(Address, profile.address, bAll || profile.bladdress);
            SetProfileField(PostCode, profile.postalCode, bAll || profile.blpostalCode);
            SetProfileField(FAX, profile.fax, bAll || profile.blfax);
            SetProfileField(Memo, profile.memo, bAll || profile.blmemo);
            SetProfileField(st_URL, profile.url1st, bAll || profile.blurl1st);
            SetProfileField(nd_URL, profile.url2nd, bAll || profile.blurl2nd);
            SetProfileField(th_URL, profile.url3rd, bAll || profile.blurl3rd);

            // Checking a box before its path is set, since unchecking clears the path.
            if (bAll || profile.blimageFileName)
            {
                Chkbox_Image.Checked = profile.imageFileUseFlag || !string.IsNullOrEmpty(profile.imageFileName);
                Image_URL.Text = profile.imageFileName ?? string.Empty;
            }
            if (bAll || profile.blringFileName)
            {
                ChkBox_Ring.Checked = profile.ringFileUseFlag || !string.IsNullOrEmpty(profile.ringFileName);
                Ring_URL.Text = profile.ringFileName ?? string.Empty;
            }
            if (Chkbox_Image.Checked && Image_URL.Text.Length > 0)
            {
                LoadSoundImage(Image_URL.Text, null, false);
            }

            switch (currMode)
            {
                case ContactListMode.OptionContact:
                    SetInputEnabled(profile.blchangeProfile);
                    break;
                case ContactListMode.CommonContact:
                    // A server common contact is kept by the server: shown, not saved from here.
                    SetInputEnabled(false);
                    but_OK.Visible = false;
                    UpdatePBXName(CDataBuffer.OwnServerAscId, (int)ContactTypeIcon.EXECUTIVE);
                    break;
            }
        }

        private void SetProfileField(Control field, string value, bool bAvailable)
        {
            if (bAvailable)
            {
                field.Text = value ?? string.Empty;
            }
        }

        private void SetInputEnabled(bool bEnabled)
        {
            pnl_Contact.Enabled = bEnabled;
            gb_Phone.Enabled = bEnabled;
            gb_Company.Enabled = bEnabled;
            groupBox1.Enabled = bEnabled;
            pnl_URL.Enabled = bEnabled;
        }

        /// <summary>
        /// With bIsSent false, copies the edited fields into the profile to be sent (CDataBuffer.SetCommonContact)
        /// and tells whether any of them differs from the profile the program keeps for the server
        /// (CDataBuffer.g_CaServerUserProfile), that is whether there is something to send. With bIsSent true,
        /// after the send, the sent values become the kept profile.
        /// </summary>
        public bool ParseToSetCAServerUserProfileContactList(bool bIsSent)
        {
            CDataStrucServerInfor.GetCAServerUserProfile profile = CDataBuffer.SetCommonContact;
            CDataStrucServerInfor.GetCAServerUserProfile kept = CDataBuffer.g_CaServerUserProfile;
            if (profile == null || kept == null)
            {
                return false;
            }

            if (bIsSent)
            {
                CopyProfileFields(profile, kept);
                return true;
            }

            profile.contactName = Contact_Name.Text;
            profile.firstName = First_Name.Text;
            profile.lastName = Last_Name.Text;
            profile.emailAddress = Email.Text;
            profile.EmailToSMS = Email_To_SMS.Text;
            profile.phoneMobile = Phone_Mobile.Text;
            profile.phoneHome = Phone_Home.Text;
            profile.phoneSecretary = Phone_Scrty.Text;
            profile.companyName = Company_Name.Text;
            profile.department = Department.Text;
            profile.section = Section.Text;
            profile.address = Address.Text;
            profile.postalCode = PostCode.Text;
            profile.fax = FAX.Text;
            profile.memo = Memo.Text;
            profile.url1st = st_URL.Text;
            profile.url2nd = nd_URL.Text;
            profile.url3rd = th_URL.Text;
            profile.imageFileUseFlag = Chkbox_Image.Checked;
            profile.imageFileName = Image_URL.Text;
            profile.ringFileUseFlag = ChkBox_Ring.Checked;
            profile.ringFileName = Ring_URL.Text;

            return !SameProfileFields(profile, kept);
        }

        /// <summary>
        /// The profile values the editor shows.
        /// </summary>
        private static void CopyProfileFields(CDataStrucServerInfor.GetCAServerUserProfile from, CDataStrucServerInfor.GetCAServerUserProfile to)
        {
            to.contactName = from.contactName;
            to.firstName = from.firstName;
            to.lastName = from.lastName;
            to.emailAddress = from.emailAddress;
            to.EmailToSMS = from.EmailToSMS;
            to.phoneMobile = from.phoneMobile;
            to.phoneHome = from.phoneHome;
            to.phoneSecretary = from.phoneSecretary;
            to.companyName = from.companyName;
            to.department = from.department;
            to.section = from.section;
            to.address = from.address;
            to.postalCode = from.postalCode;
            to.fax = from.fax;
            to.memo = from.memo;
            to.url1st = from.url1st;
            to.url2nd = from.url2nd;
            to.url3rd = from.url3rd;
            to.imageFileUseFlag = from.imageFileUseFlag;
            to.imageFileName = from.imageFileName;
            to.ringFileUseFlag = from.ringFileUseFlag;
            to.ringFileName = from.ringFileName;
        }

        private static bool SameProfileFields(CDataStrucServerInfor.GetCAServerUserProfile a, CDataStrucServerInfor.GetCAServerUserProfile b)
        {
            return (a.contactName ?? "") == (b.contactName ?? "") && (a.firstName ?? "") == (b.firstName ?? "")
                && (a.lastName ?? "") == (b.lastName ?? "") && (a.emailAddress ?? "") == (b.emailAddress ?? "")
                && (a.EmailToSMS ?? "") == (b.EmailToSMS ?? "") && (a.phoneMobile ?? "") == (b.phoneMobile ?? "")
                && (a.phoneHome ?? "") == (b.phoneHome ?? "") && (a.phoneSecretary ?? "") == (b.phoneSecretary ?? "")
                && (a.companyName ?? "") == (b.companyName ?? "") && (a.department ?? "") == (b.department ?? "")
                && (a.section ?? "") == (b.section ?? "") && (a.address ?? "") == (b.address ?? "")
                && (a.postalCode ?? "") == (b.postalCode ?? "") && (a.fax ?? "") == (b.fax ?? "")
                && (a.memo ?? "") == (b.memo ?? "") && (a.url1st ?? "") == (b.url1st ?? "")
                && (a.url2nd ?? "") == (b.url2nd ?? "") && (a.url3rd ?? "") == (b.url3rd ?? "")
                && a.imageFileUseFlag == b.imageFileUseFlag && (a.imageFileName ?? "") == (b.imageFileName ?? "")
                && a.ringFileUseFlag == b.ringFileUseFlag && (a.ringFileName ?? "") == (b.ringFileName ?? "");
        }

        #endregion

        #region Form and popup page events

        private void CContactList_Shown(object sender, EventArgs e)
        {
            mIsFormShown = true;
            IsShown = true;
            // An image error found while the form was still hidden is shown now.
            if (!string.IsNullOrEmpty(mImageInvalidErrorMsg))
            {
                string msg = mImageInvalidErrorMsg;
                mImageInvalidErrorMsg = "";
                CMessageBox.GetInstances().showMsg(msg);
            }
        }

        private void CContactList_FormClosing(object sender, FormClosingEventArgs e)
        {
            CActIveWindowPlayStateStop();
        }

        private void ButtonCancel_Clicked(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_BrowseImage_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Image (*.bmp;*.jpg;*.gif;*.png)|*.bmp;*.jpg;*.gif;*.png";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    Image_URL.Text = dlg.FileName;
                    LoadSoundImage(Image_URL.Text, null, false);
                }
            }
        }

        private void btn_BrowseRing_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Sound (*.wav;*.mp3;*.wma)|*.wav;*.mp3;*.wma";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    CActIveWindowPlayStateStop();
                    Ring_URL.Text = dlg.FileName;
                }
            }
        }

        private void Ring_URL_TextChanged(object sender, EventArgs e)
        {
            btn_RingPlay.Enabled = ChkBox_Ring.Checked && Ring_URL.Text.Length > 0;
        }

        #endregion

        #region Ring preview

        /// <summary>
        /// Plays the ring file, or stops it when it is playing.
        /// </summary>
        private void btn_RingPlay_Click(object sender, EventArgs e)
        {
            if (axWindowsMediaPlayer == null)
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PCSOUNDDEVICEERROR, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                return;
            }
            if (axWindowsMediaPlayer.playState == WMPLib.WMPPlayState.wmppsPlaying)
            {
                CActIveWindowPlayStateStop();
                return;
            }
            string strRing = Ring_URL.Text.Trim();
            if (!isFilePathValid(strRing, CEnum.FileType.ringFile))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SOUNDFILENOTVALID, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.Warning);
                return;
            }
            try
            {
                axWindowsMediaPlayer.URL = strRing;
                axWindowsMediaPlayer.Ctlcontrols.play();
                btn_RingPlay.Image = Properties.Resources.icon_stop;
            }
            catch (Exception ex)
            {
                btn_RingPlay.Image = Properties.Resources.icon_play;
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PCSOUNDDEVICEERROR, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                LoggerIF.CErrorLog.writeError("[CContactList - btn_RingPlay_Click] " + ex.Message);
            }
        }

        /// <summary>
        /// Stops the ring preview if it is playing.
        /// </summary>
        private void CActIveWindowPlayStateStop()
        {
            try
            {
                if (axWindowsMediaPlayer != null && axWindowsMediaPlayer.playState == WMPLib.WMPPlayState.wmppsPlaying)
                {
                    axWindowsMediaPlayer.Ctlcontrols.stop();
                    axWindowsMediaPlayer.URL = "";
                }
                btn_RingPlay.Image = Properties.Resources.icon_play;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CContactList - CActIveWindowPlayStateStop] " + ex.Message);
            }
        }

        /// <summary>
        /// The play button shows stop while the ring plays and play again when it ends or stops.
        /// </summary>
        public void SoundPlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
        {
            switch ((WMPLib.WMPPlayState)e.newState)
            {
                case WMPLib.WMPPlayState.wmppsPlaying:
                    btn_RingPlay.Image = Properties.Resources.icon_stop;
                    break;
                case WMPLib.WMPPlayState.wmppsMediaEnded:
                case WMPLib.WMPPlayState.wmppsStopped:
                    btn_RingPlay.Image = Properties.Resources.icon_play;
                    break;
            }
        }

        /// <summary>
        /// The player could not use the sound device.
        /// </summary>
        public void SoundPlay_ErrorEvent(object sender, EventArgs e)
        {
            btn_RingPlay.Image = Properties.Resources.icon_play;
            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PCSOUNDDEVICEERROR, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
        }

        /// <summary>
        /// The player could not play the ring file.
        /// </summary>
        public void SoundPlayMediaError(object sender, AxWMPLib._WMPOCXEvents_MediaErrorEvent e)
        {
            btn_RingPlay.Image = Properties.Resources.icon_play;
            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SOUNDFILENOTVALID, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.Warning);
        }

        #endregion

        #region Image loaded in the background

        /// <summary>
        /// Loads the picture LoadSoundImage could not load directly (an address rather than a file).
        /// </summary>
        private void LoadImage_BackGroudWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string path = m_strImagePath;
            Uri uri;
            if (Uri.TryCreate(path, UriKind.Absolute, out uri) && !uri.IsFile)
            {
                using (System.Net.WebClient client = new System.Net.WebClient())
                using (MemoryStream ms = new MemoryStream(client.DownloadData(uri)))
                {
                    e.Result = new Bitmap(Image.FromStream(ms));
                }
            }
            else
            {
                e.Result = new Bitmap(uri != null ? uri.LocalPath : path);
            }
        }

        private void LoadImage_BackGroudWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            Bitmap bitmap = (e.Error == null) ? e.Result as Bitmap : null;
            if (bitmap != null)
            {
                pic_PopupImage.Tag = bitmap;
                CClsCallControl.GetCallControlInstance().HandleFitToWindow(pic_PopupImage);
                if (TempbIsload)
                {
                    pic_SummaryImage.Tag = bitmap;
                    CClsCallControl.GetCallControlInstance().HandleFitToWindow(pic_SummaryImage);
                }
                return;
            }

            LoggerIF.CErrorLog.writeError("[CContactList - LoadImage_BackGroudWorker] " + (e.Error != null ? e.Error.Message : "no image"));
            Image user = (CData.ThemeSetting == CData.Theme.Black) ? Properties.Resources.Contact_user_white : Properties.Resources.Contact_user_Black;
            pic_PopupImage.Image = user;
            if (TempbIsload)
            {
                pic_SummaryImage.Image = user;
            }
            if (mIsOpenFromParentPage && GetIsParentPageShown != null && !GetIsParentPageShown())
            {
                ShowInvalidImageErrorOnFormShown(CConstant.GetInstance.MBX_IMAGEFILENOTVALID);
            }
            else if (!mIsOpenFromParentPage && !mIsFormShown)
            {
                mImageInvalidErrorMsg = CConstant.GetInstance.MBX_IMAGEFILENOTVALID;
            }
            else
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_IMAGEFILENOTVALID);
            }
        }

        #endregion
    }
}
