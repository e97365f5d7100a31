/*
 * Loads one contact into the edit form, fills the voice mail and group combo boxes, loads the
 * contact picture and ring tone, and saves the form back to the contact list or the My List
 * buffer. ReadContactInfo positions CWrapManager on a record and reads columns by each text box's
 * control name, then calls LoadSummary and LoadSoundImage to set up the summary tab.
 * LoadSoundImage checks the image file and falls back to a themed placeholder, or to a loader
 * image plus a background worker when the file cannot be opened. Save paths send the row through
 * UpdateContactInfo, set AddNewID for new entries, and the My List path also raises
 * ContactChanged. m_intKeys set to -1 marks a new contact in the save methods.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using AxWMPLib;
using System.ComponentModel;
using System.Data;
using System.IO;
using GlobalData;
using CA.CallControl;
using CA.Properties;
using CA.Main;
using CA.Common;
using CA.DataBase;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using System.Linq;
using Components.CForm;
using Components.CCustomCheckBox;
using Components.CCustomButton;
using Components.CCustomTextBox;
using Components.CCustomTabControl;
using Components.CCustomGroupBox;
using Components.CImageComboBox;
using Components.CCustomItems;
using Components.CDialog;


namespace CA.Contact_List
{    
    public partial class CContactList : CABaseForm
    {
        /// <summary>
        /// Handler that receives the invalid image message when it cannot be shown yet because the
        /// parent page is not on screen.
        /// </summary>
        public delegate void ShowInvalidImageErrorOnFormShownDel(string errorMsg);

        /// <summary>
        /// Asked by LoadSoundImage, when the form was opened from a parent page, to decide whether
        /// an image error can be shown at once.
        /// </summary>
        public delegate bool GetIsParentPageShownDel();

        /// <summary>
        /// Raised by SaveMyListToDatabase with a one-row copy of the saved My List row and whether
        /// it was added or changed.
        /// </summary>
        internal static event EventHandler<EventArgs<DataRowAction, DataTable>> ContactChanged;

        /// <summary>
        /// Fills Voice_Mail from the voice mail group list in the personal, common and My List
        /// modes, and hides the field and its label in option mode. intKeys of -1 (a new contact)
        /// also sets the default voice mail from the options.
        /// </summary>
        private void InitVoiceMailCombo(int intKeys)
        {
            // Cleared first so that calling this again does not add the group list twice.
            Voice_Mail.Items.Clear();
            switch (currMode)
            {
                case ContactListMode.PersonalContact:
                case ContactListMode.CommonContact:
                case ContactListMode.MyList:
                    {
                        VoiceMailController voiceMailController = new VoiceMailController();
                        List<string> intVMContent = voiceMailController.GetMailsGroupListFormatted();
                        this.Voice_Mail.Items.AddRange(intVMContent.ToArray());
                        break;
                    }
                case ContactListMode.OptionContact:
                    {
                        this.lbl_CVoiceMail.Visible = false;
                        this.Voice_Mail.Visible = false;
                        break;
                    }
            }

            // Only a new contact gets the option default; an existing one gets its value later in
            // ReadContactInfo.
            if (intKeys == -1)
            {
                this.Voice_Mail.Text = clsContactListOperation.m_singleton.GetVMFromOption();
            }
        }

        /// <summary>
        /// Fills cb_ContactListGroup from the buffered group table for the current mode, in
        /// Sequence order. Only personal and My List modes have groups; an empty table disables the
        /// combo instead. Errors are logged and leave the combo as far as it was filled.
        /// </summary>
        private void InitCombox()
        {
            //Init the Contact_Group combox: Business, private
            //Actually is ContactGroup

            try
            {
                switch (currMode)
                {
                    case ContactListMode.PersonalContact:
                        if (CDataBuffer.dtblContactGroupList.Rows.Count > 0)
                        {
                            // Sorting the DefaultView and looping over it keeps the item order
                            // equal to Sequence, which the selected index set in ReadContactInfo
                            // relies on.
                            CDataBuffer.dtblContactGroupList.DefaultView.Sort = "Sequence ASC ";
                            foreach (DataRowView drv in CDataBuffer.dtblContactGroupList.DefaultView)
                            {
                                String strGroup = drv["Group_Name"].ToString();
                                // The built-in groups (ID 1 business, ID 2 private) show the text
                                // from CConstant instead of the stored name; any other group shows
                                // its stored name.
                                if (strGroup.Equals(CEnum.Contact_Group.Business) && (int)drv["ID"] == 1)
                                {
                                    strGroup = CConstant.GetInstance.CB_BUSINESS;
                                }
                                else if (strGroup.Equals(CEnum.Contact_Group.Private) && (int)drv["ID"] == 2)
                                {
                                    strGroup = CConstant.GetInstance.CB_PRIVATE;
                                }
                                this.cb_ContactListGroup.Items.Add(strGroup);
                            }
                        }
                        else
                        {
                            this.cb_ContactListGroup.Enabled = false;
                        }
                        break;
                    case ContactListMode.MyList:
                        // My List groups are listed by their stored names with no renaming.
                        if (CDataBuffer.dtblMyListContactGroup.Rows.Count > 0)
                        {
                            CDataBuffer.dtblMyListContactGroup.DefaultView.Sort = "Sequence ASC ";
                            foreach (DataRowView drv in CDataBuffer.dtblMyListContactGroup.DefaultView)
                            {
                                this.cb_ContactListGroup.Items.Add(drv["Group_Name"].ToString());
                            }
                        }
                        else
                        {
                            this.cb_ContactListGroup.Enabled = false;
                        }
                        break;
                    case ContactListMode.CommonContact:
                        break;
                    case ContactListMode.OptionContact:
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CContactList - InitCombox] - " + ex.Message);
            }
        }

        /// <summary>
        /// Moves CWrapManager to record _Key of table dtblName and copies its columns into the
        /// form, then sets up the summary tab, image, ring and group selection. If Find fails
        /// nothing changes. Any exception, such as a DBNull in a column cast to int, is logged and
        /// stops the rest of the method.
        /// </summary>
        public void ReadContactInfo(CEnum.DBTBL_INTEGER dtblName, int _Key)
        {
            try
            {
                // Index into m_strLabel; each summary label that is filled takes the next name, so
                // the order labels are visited must match the order of m_strLabel.
                int CountKeys = 0;
                if (CWrapManager.Find(_Key, dtblName) == false)
                {
                    return;
                }

                // Only controls one level inside a GroupBox, Panel or TableLayoutPanel on each tab
                // page are read; other text boxes are not filled here.
                foreach (TabPage eachTP in this.tc_ContactList.TabPages)
                {
                    foreach (Control eachCtrl in eachTP.Controls)
                    {
                        if (eachCtrl is GroupBox || eachCtrl is Panel || eachCtrl is TableLayoutPanel)
                        {
                            foreach (Control eachSubCtrl in eachCtrl.Controls)
                            {
                                if (eachSubCtrl is CTextBox)
                                {
                                    String strInfo = "";

                                    // Phone numbers keep only digits, '#', '*', 'P' and '-'; for
                                    // example "+1 (555) 12" becomes "155512".
                                    if (eachSubCtrl == Phone_Home || eachSubCtrl == Phone_Mobile || eachSubCtrl == Phone_Office || eachSubCtrl == Phone_Scrty || eachSubCtrl == FAX)
                                    {
                                        // The control's Name is used as the column name, so each
                                        // of these text boxes must be named like its column.
                                        strInfo = CWrapManager.Get(eachSubCtrl.Name).ToString();
                                        //replace char not involved in "#0-9P-*"
                                        eachSubCtrl.Text = Regex.Replace(strInfo, @"[^0-9#*P-]", "");
                                    }
                                    else if (eachSubCtrl == Sensor_No || eachSubCtrl == Door_No)
                                    {
                                        // Door and sensor numbers keep digits only, so "D-12"
                                        // becomes "12".
                                        strInfo = CWrapManager.Get(eachSubCtrl.Name).ToString();
                                        //replace not number with nothing
                                        eachSubCtrl.Text = Regex.Replace(strInfo, @"\D", "");
                                    }
                                    else if (eachSubCtrl == Memo || eachSubCtrl == Address)
                                    {
                                        // Stored text uses "\n" line breaks; they are turned into
                                        // "\r\n" so the multi-line text box shows the lines.
                                        strInfo = CWrapManager.Get(eachSubCtrl.Name).ToString();
                                        eachSubCtrl.Text = strInfo.Replace("\n", "\r\n");
                                    }
                                    else if (eachSubCtrl.Name != "PBX_NAME")
                                    {
                                        eachSubCtrl.Text = CWrapManager.Get(eachSubCtrl.Name).ToString();
                                    }
                                }
                                else if (eachSubCtrl is ComboBox)
                                {
                                    if (eachSubCtrl == Voice_Mail)
                                    {
                                        string strVoiceMail = string.Empty;
                                        // Voice mail is read only for office contacts
                                        // (Contact_Type 0); door and sensor contacts get an empty
                                        // Voice_Mail.
                                        if ("0" == CWrapManager.Get("Contact_Type").ToString()) // only for office
                                        {
                                            strVoiceMail = CWrapManager.Get(eachSubCtrl.Name).ToString();

                                            bool voiceMailLockFlag;
                                            // A failed parse leaves the flag false, which is
                                            // treated as not keyed in by hand.
                                            bool.TryParse(CWrapManager.Get("IsManualKeyInVM").ToString(), out voiceMailLockFlag);
                                            if (false == voiceMailLockFlag)
                                            {
                                                // When the value was not keyed in by hand,
                                                // IsVMFromPBX is tried first and may change
                                                // strVoiceMail through ref; if it returns false the
                                                // option default is used.
                                                if (false == clsContactListOperation.m_singleton.IsVMFromPBX(ref strVoiceMail))
                                                {
                                                    strVoiceMail = clsContactListOperation.m_singleton.GetVMFromOption();
                                                }
                                            }
                                        }
                                        //get VM from PBX first, if not found, get VM from option

                                        eachSubCtrl.Text = strVoiceMail;
                                    }

                                }

                                // Checked apart from the CTextBox and ComboBox cases, so a Panel
                                // nested in a container also gets its labels filled.
                                if (eachSubCtrl is Panel)
                                {
                                    foreach (Control eachPanelCtrl in eachSubCtrl.Controls)
                                    {
                                        if (eachPanelCtrl is Label)
                                        {
                                            // A label whose name does not contain "label" keeps 0
                                            // and matches no case below.
                                            int iNumber = 0;
                                            if (eachPanelCtrl.Name.Contains("label"))
                                            {
                                                // The number is the rest of the name after "label";
                                                // a name with other characters there throws a
                                                // FormatException, which ends the whole method in
                                                // the catch.
                                                iNumber = Convert.ToInt32(eachPanelCtrl.Name.Replace("label", ""));
                                            }

                                            // Labels 19 to 22 take the next m_strLabel column;
                                            // labels 20 to 22 are filtered to phone characters
                                            // like the phone text boxes.
                                            if (iNumber < 23 && iNumber > 18)
                                            {
                                                if (iNumber > 19 && iNumber < 23)
                                                {
                                                    String strInfo = CWrapManager.Get(m_strLabel[CountKeys++]).ToString();
                                                    eachPanelCtrl.Text = Regex.Replace(strInfo, @"[^0-9#*P-]", "");
                                                }
                                                else
                                                {
                                                    eachPanelCtrl.Text = CWrapManager.Get(m_strLabel[CountKeys++]).ToString();
                                                }
                                            }
                                            else if (iNumber < 32 && iNumber > 22 && iNumber != 26)
                                            {
                                                eachPanelCtrl.Text = CWrapManager.Get(m_strLabel[CountKeys++]).ToString();
                                            }
                                            else if (iNumber == 18)
                                            {
                                                eachPanelCtrl.Text = CWrapManager.Get(m_strLabel[CountKeys++]).ToString();

                                            }
                                            else if (iNumber == 2)
                                            {
                                                eachPanelCtrl.Text = CWrapManager.Get("Phone_Scrty").ToString();

                                            }
                                            else if (iNumber == 32)
                                            {
                                                eachPanelCtrl.Text = CWrapManager.Get("Email_To_SMS").ToString();
                                            }
                                        }

                                    }
                                }
                            }
                        }

                    }
                }

                // Address and memo are copied after the loop so that the text boxes already hold
                // the record's values.
                if (!Address.Text.Equals(""))
                {
                    this.label26.Text = Address.Text;
                }
                else
                {
                    this.label26.Text = "";
                }

                if (!Memo.Text.Equals(""))
                {
                    this.txtbox32.Text = Memo.Text.Replace("\n", "\r\n");
                }
                else
                {
                    this.txtbox32.Text = "";
                }

                #region Show Group type on Combo and Radio Button

                // Direct casts; a DBNull group or type throws and is logged by the catch.
                int intContactGroup = (int)CWrapManager.Get("Contact_Group");
                int intContactType = (int)CWrapManager.Get("Contact_Type");

                // LoadSummary sets the type combo and enables fields by contact type;
                // LoadSoundImage uses Image_URL and Ring_URL as the loop left them and also fills
                // the summary picture (bIsload true).
                LoadSummary(intContactType);
                LoadSoundImage(Image_URL.Text, Ring_URL.Text, true);

                switch (currMode)
                {
                    case ContactListMode.MyList:

                        int pBxAssocId = (int)CWrapManager.Get("PBXAssocId");
                        UpdatePBXName(pBxAssocId, intContactType);
                        // _ascId keeps the PBX association of the loaded My List contact.
                        _ascId = pBxAssocId;

                        // A group of -1 means no group, so the combo selection is left as it is.
                        if (intContactGroup != -1)
                        {
                            cb_ContactListGroup.SelectedIndex = ContactGroupIndex(currMode, intContactGroup, false);
                        }

                        // A contact whose association is 0 or above the own server's ID cannot
                        // have its type or office number edited.
                        if ((pBxAssocId > CDataBuffer.OwnServerAscId) || (pBxAssocId == 0))
                        {
                            cb_contactType.Enabled = false;
                            Phone_Office.ReadOnly = true;
                        }
                        break;
                    case ContactListMode.PersonalContact:
                        // Personal contacts always show the own server's PBX name.
                        UpdatePBXName(CDataBuffer.OwnServerAscId, intContactType);
                        if (intContactGroup != -1)
                        {
                            cb_ContactListGroup.SelectedIndex = ContactGroupIndex(currMode, intContactGroup, false);
                        }
                        break;
                }

                #endregion
            }

            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CContactList-ReadContactInfo]" + ex.Message);
            }
        }

        /// <summary>
        /// Shortens multi-line text for display. At three or more lines only the first three are
        /// kept: the end index is the three line lengths plus 4 for two "\r\n" breaks; for
        /// "ab","cd","ef","gh" that is 2+2+2+4=10, keeping "ab\r\ncd\r\nef". When the first two
        /// lines are long, the text after the first line is cut to 20 or 40 characters. The result
        /// is always passed through TruncateString at 65 characters, which resets m_Truncate, so
        /// the flag set here is replaced by that last call.
        /// </summary>
        private String SpecialHandle(TextBox txtbox)
        {
            String strHandle = txtbox.Text;
            try
            {
                if (txtbox.Lines.Length >= 3)
                {
                    int end = txtbox.Lines[0].Length + txtbox.Lines[1].Length + txtbox.Lines[2].Length + 4;//"\r\n".Length
                    strHandle = txtbox.Text.Remove(end, txtbox.Text.Length - end);
                    m_Truncate = true;
                }

                if (txtbox.Lines.Length >= 2)
                {
                    // A first line over 25 and a second over 22 characters keep the first line
                    // plus three more characters, then up to 20 characters of the rest.
                    if (txtbox.Lines[0].Length > 25 && txtbox.Lines[1].Length > 22)
                    {
                        String strRem1 = txtbox.Text.Remove(txtbox.Lines[0].Length + 3, (strHandle.Length) - (txtbox.Lines[0].Length + 3));
                        String strRem2 = txtbox.Text.Remove(0, txtbox.Lines[0].Length + 3);
                        strHandle = TruncateString(strRem2, 20, txtbox.Text.Length);
                        strHandle = strRem1 + strHandle;
                        m_Truncate = true;
                    }

                    // A short first line with a second line over 44 characters allows 40
                    // characters of the rest instead.
                    if (txtbox.Lines[0].Length < 25 && txtbox.Lines[1].Length > 44)
                    {
                        String strRem1 = txtbox.Text.Remove(txtbox.Lines[0].Length + 3, (strHandle.Length) - (txtbox.Lines[0].Length + 3));
                        String strRem2 = txtbox.Text.Remove(0, txtbox.Lines[0].Length + 3);
                        strHandle = TruncateString(strRem2, 40, txtbox.Text.Length);
                        strHandle = strRem1 + strHandle;
                        m_Truncate = true;
                    }
                }

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CContactList - SpecialHandle] - " + ex.Message);
            }

            // Runs even after an exception so the result never exceeds 65 characters plus "...".
            strHandle = TruncateString(strHandle, 65, txtbox.Text.Length);

            return strHandle;
        }

        /// <summary>
        /// Fills the form from call history record m_historyID: the history phone number goes to
        /// the door, sensor or office field by contact type, and the type combo is set to match. -1
        /// or a record that is not found skips that part.
        /// </summary>
        public void ReadHistoryInfo(int m_historyID)
        {
            try
            {
                if (m_historyID != -1 && CWrapManager.Find(m_historyID, CEnum.DBTBL_INTEGER.db_history) == true)
                {
                    // A DBNull contact type leaves both the number fields and the type combo
                    // untouched.
                    if (CWrapManager.Get("Contact_Type") != DBNull.Value)
                    {
                        switch ((int)CWrapManager.Get("Contact_Type"))
                        {
                            case 1://door
                                this.Door_No.Text = CWrapManager.Get("Phone_No").ToString();
                                cb_contactType.SelectedIndex = 1;
                                break;
                            case 2://sensor
                                this.Sensor_No.Text = CWrapManager.Get("Phone_No").ToString();
                                cb_contactType.SelectedIndex = 2;
                                break;
                            // Any type other than 1 or 2 is treated as office.
                            default://office
                                this.Phone_Office.Text = CWrapManager.Get("Phone_No").ToString();
                                cb_contactType.SelectedIndex = 0;
                                break;
                        }
                    }
                }
                // Name is read even when the history part was skipped, so it comes from whatever
                // record CWrapManager is on.
                String strContactName = CWrapManager.Get("Name").ToString();

                int nStrByteLen = GetByteLength(strContactName);
                // Characters are removed from the end one at a time until GetByteLength reports 32
                // or less.
                while (nStrByteLen > 32)
                {
                    strContactName = strContactName.Remove(strContactName.Length - 1);
                    nStrByteLen = GetByteLength(strContactName);
                }

                this.Contact_Name.Text = strContactName;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CContactList-ReadHistoryInfo]" + ex.Message);
            }
        }


        /// <summary>
        /// Cuts text to intlength characters by removing the character at intlength until the
        /// length fits, and appends "..." when anything was cut or when the text is shorter than
        /// actualLen (the length before earlier cuts). For "abcdefgh" with intlength 5 and
        /// actualLen -1 the result is "abcde...". An actualLen of -1 turns off the second check.
        /// m_Truncate tells whether this call cut anything.
        /// </summary>
        private String TruncateString(String text, int intlength, int actualLen)
        {
            int intCount = text.Length;

            m_Truncate = false;
            while (intCount > intlength)
            {
                m_Truncate = true;
                text = text.Remove(intlength, 1);
                intCount = text.Length;
            }

            // && binds before ||, so this reads m_Truncate || (actualLen != -1 && text.Length <
            // actualLen).
            if (m_Truncate || actualLen != -1 && text.Length < actualLen)
            {
                text += "...";
            }

            return text;
        }

        /// <summary>
        /// Sets up the summary for contact type 0 (office), 1 (door) or 2 (sensor): selects the
        /// matching type, enables only that type's input fields, and hides the summary labels that
        /// do not apply. Without networking the PBX name and location fields are hidden for every
        /// type.
        /// </summary>
        private void LoadSummary(int intContactType)
        {
            if (!CA.Main.CDataBuffer.boIsUseNetwork)
            {
                this.PBX_NAME.Visible = false;
                this.lbl_Location.Visible = false;
                this.lbl_PBXName.Visible = false;
                this.lbl_PBXLocation.Visible = false;
            }
            switch (intContactType)
            {
                // Office enables all phone fields and disables door and sensor.
                case 0://office
                    cb_contactType.SelectedIndex = 0;
                    Phone_Home.Enabled = true;
                    Phone_Mobile.Enabled = true;
                    Phone_Office.Enabled = true;
                    Phone_Scrty.Enabled = true;
                    gb_Phone.Enabled = true;
                    Door_No.Enabled = false;
                    Sensor_No.Enabled = false;
                    lbl_PSecretary.Enabled = true;
                    label3.Hide();
                    label4.Hide();
                    break;
                case 1://door
                    // The door number is shown on label20 with digits only.
                    String strDoor = CWrapManager.Get("Door_No").ToString();
                    label20.Text = Regex.Replace(strDoor, @"\D", "");
                    cb_contactType.SelectedIndex = 1;
                    Door_No.Enabled = true;
                    Sensor_No.Enabled = false;
                    Phone_Home.Enabled = false;
                    Phone_Mobile.Enabled = false;
                    Phone_Office.Enabled = false;
                    Phone_Scrty.Enabled = false;
                    // Door and sensor contacts cannot use email, SMS or voice mail, so those
                    // fields are disabled and their summary labels hidden.
                    Email.Enabled = false;
                    Email_To_SMS.Enabled = false;
                    Voice_Mail.Enabled = false;
                    label2.Hide();
                    label4.Hide();
                    lbl_PNoOffice.Hide();
                    lbl_PNoMobile.Hide();
                    lbl_PNoHome.Hide();
                    lbl_PSecretary.Hide();
                    label21.Hide();
                    label22.Hide();
                    lbl_Email.Hide();
                    lbl_EmailToSMS.Hide();
                    label19.Hide();
                    label32.Hide();
                    break;
                case 2://sensor
                    String strSensor = CWrapManager.Get("Sensor_No").ToString();
                    label20.Text = Regex.Replace(strSensor, @"\D", "");
                    label20.Text = CWrapManager.Get("Sensor_No").ToString();
                    cb_contactType.SelectedIndex = 2;
                    Sensor_No.Enabled = true;
                    Door_No.Enabled = false;
                    Phone_Home.Enabled = false;
                    Phone_Mobile.Enabled = false;
                    Phone_Office.Enabled = false;
                    Phone_Scrty.Enabled = false;
                    Email.Enabled = false;
                    Email_To_SMS.Enabled = false;
                    Voice_Mail.Enabled = false;
                    label2.Hide();
                    label3.Hide();
                    lbl_PNoOffice.Hide();
                    lbl_PNoMobile.Hide();
                    lbl_PNoHome.Hide();
                    lbl_PSecretary.Hide();
                    label21.Hide();
                    label22.Hide();
                    lbl_Email.Hide();
                    lbl_EmailToSMS.Hide();
                    label19.Hide();
                    label32.Hide();
                    break;
            }
        }

        /// <summary>
        /// Loads the contact picture into the popup picture and, when bIsload is true, into the
        /// summary picture too, then sets the ring tone. A missing file shows a themed placeholder
        /// and the invalid image message; an image that fails to open shows a loader image and
        /// starts LoadImage_BackGroudWorker to retry in the background. TempbIsload keeps bIsload
        /// for that worker.
        /// </summary>
        private void LoadSoundImage(String strImage, String strRing, bool bIsload)
        {
            bool isPictureBoxImageLoadError = false;

            TempbIsload = bIsload;

            // An empty or null path leaves both pictures as they are.
            if ((strImage != null) && (!strImage.Equals(""))) //Error handling
            {
                try
                {
                    FileInfo finfo = new FileInfo(strImage);

                    if (finfo.Exists)
                    {
                        // The bitmap is stored in Tag, and HandleFitToWindow is then called on the
                        // picture box.
                        Bitmap bitmap = new Bitmap(strImage);
                        Chkbox_Image.Checked = true;

                        pic_PopupImage.Tag = bitmap;
                        CClsCallControl.GetCallControlInstance().HandleFitToWindow(pic_PopupImage);

                        if (bIsload)
                        {
                            pic_SummaryImage.Tag = bitmap;
                            CClsCallControl.GetCallControlInstance().HandleFitToWindow(pic_SummaryImage);
                        }
                    }
                    else
                    {
                        // Missing file: the placeholder follows the theme, white on the black
                        // theme and black otherwise.
                        if (CData.ThemeSetting == CData.Theme.Black)
                        {
                            pic_PopupImage.Image = Resources.Contact_user_white;
                        }
                        else
                        {
                            pic_PopupImage.Image = Resources.Contact_user_Black;
                        }

                        #region Patch 
                        // The message cannot be shown before a window is on screen. From a parent
                        // page the delegate decides whether to forward it or show it now;
                        // otherwise it is kept in mImageInvalidErrorMsg until this form is shown.
                        if (mIsOpenFromParentPage)
                        {
                            if (!GetIsParentPageShown())
                            {
                                ShowInvalidImageErrorOnFormShown(CConstant.GetInstance.MBX_IMAGEFILENOTVALID);
                            }
                            else
                            {
                                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_IMAGEFILENOTVALID);
                            }
                        }
                        else
                        {
                            if (!mIsFormShown)
                            {
                                mImageInvalidErrorMsg = CConstant.GetInstance.MBX_IMAGEFILENOTVALID;
                            }
                            else
                            {
                                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_IMAGEFILENOTVALID);
                            }
                        }
                        #endregion Patch                            

                        if (bIsload)
                        {
                            if (CData.ThemeSetting == CData.Theme.Black)
                            {
                                pic_SummaryImage.Image = Resources.Contact_user_white;
                            }
                            else
                            {
                                pic_SummaryImage.Image = Resources.Contact_user_Black;
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Any exception while opening the file sets the flag that makes the second
                    // block below start the background load.
                    isPictureBoxImageLoadError = true;
                    //when load image error, pic_PopupImage.Image = Resources.Contact_user_Black;
                    if (CData.ThemeSetting == CData.Theme.Black)
                    {
                        pic_PopupImage.Image = Resources.Contact_user_white;
                        if (bIsload)
                        {
                            pic_SummaryImage.Image = Resources.Contact_user_white;
                        }
                    }
                    else
                    {
                        pic_PopupImage.Image = Resources.Contact_user_Black;
                        if (bIsload)
                        {
                            pic_SummaryImage.Image = Resources.Contact_user_Black;
                        }
                    }

                    LoggerIF.CErrorLog.writeError("[CContactList-LoadSoundImage]" + ex.Message);
                }
                finally
                {
                    // After a load with no exception, an empty summary picture gets the themed
                    // placeholder, and the popup picture is reset to it as well.
                    if (!isPictureBoxImageLoadError)
                    {
                        //when pic_SummaryImage.Image is null, pic_SummaryImage.Image = Resources.Contact_user_Black;
                        if (pic_SummaryImage.Image == null)
                        {
                            if (CData.ThemeSetting == CData.Theme.Black)
                            {
                                pic_PopupImage.Image = Resources.Contact_user_white;
                                if (bIsload)
                                {
                                    pic_SummaryImage.Image = Resources.Contact_user_white;
                                }
                            }
                            else
                            {
                                pic_PopupImage.Image = Resources.Contact_user_Black;
                                if (bIsload)
                                {
                                    pic_SummaryImage.Image = Resources.Contact_user_Black;
                                }
                            }
                        }
                    }
                }

                try
                {
                    // The path is saved in m_strImagePath for the worker, and the loader image
                    // stays until it finishes.
                    if (isPictureBoxImageLoadError)
                    {
                        //Show Loader image
                        Chkbox_Image.Checked = true;
                        m_strImagePath = strImage;
                        if (CData.ThemeSetting == CData.Theme.Black)
                        {
                            pic_PopupImage.Image = Resources.loader_white;
                            if (bIsload)
                            {
                                pic_SummaryImage.Image = Resources.loader_white;
                            }
                        }
                        else
                        {
                            pic_PopupImage.Image = Resources.loader_Black;
                            if (bIsload)
                            {
                                pic_SummaryImage.Image = Resources.loader_Black;
                            }
                        }

                        //Start background worker to load the image

                        LoadImage_BackGroudWorker.RunWorkerAsync();
                    }
                }
                catch (Exception ex)
                {
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_IMAGEFILENOTVALID);
                    if (CData.ThemeSetting == CData.Theme.Black)
                    {
                        pic_PopupImage.Image = Resources.Contact_user_white;
                        if (bIsload)
                        {
                            pic_SummaryImage.Image = Resources.Contact_user_white;
                        }
                    }
                    else
                    {
                        pic_PopupImage.Image = Resources.Contact_user_Black;
                        if (bIsload)
                        {
                            pic_SummaryImage.Image = Resources.Contact_user_Black;
                        }
                    }

                    LoggerIF.CErrorLog.writeError("[CContactList-LoadSoundImage]" + ex.Message);
                }
            }

            // A non-empty ring path checks the ring checkbox and copies the path to Ring_URL.
            if ((strRing != null) && !strRing.Equals(""))
            {
                ChkBox_Ring.Checked = true;
                Ring_URL.Text = strRing;
            }
        }

        /// <summary>
        /// On leaving Image_URL, checks its extension and previews the picture, or switches to the
        /// popup tab and shows the invalid image message. Option mode and an empty path do nothing.
        /// </summary>
        private void TextBox_Leave(object sender, EventArgs e)
        {
            //when textbox is changed.
            if (currMode == ContactListMode.OptionContact)
            {
                return;
            }

            // No check is made when focus moved to OK, Cancel or Browse, so those buttons can act
            // without the message appearing first.
            if ((sender == Image_URL) && (Image_URL.Text != "")
                && (!but_OK.Focused) && (!but_Cancel.Focused) && (!btn_BrowseImage.Focused))
            {
                String str = Image_URL.Text.ToLower();
                CTextBox textbox = (CTextBox)sender;

                switch (textbox.Name)
                {
                    case "Image_URL":
                        // The extension test is a lower-case substring match, so "photo.PNG"
                        // passes and so does any path that merely contains ".png".
                        if (str.Contains(".bmp") || str.Contains(".jpg") || str.Contains(".gif") || str.Contains(".png"))
                        {
                            // bIsload false updates only the popup picture and leaves the summary
                            // picture unchanged.
                            LoadSoundImage(Image_URL.Text, null, false);
                        }
                        else
                        {
                            tc_ContactList.SelectedTab = tp_Popup;
                            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_IMAGEFILENOTVALID);
                        }
                        break;
                    case "Ring_URL":
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a one-row table with the contact list schema, fills it through UpdateContactInfo
        /// and passes it to CWrapManager.ContactList: key -1 adds a contact, any other key updates
        /// contact m_intKeys. Exceptions are logged and return false.
        /// </summary>
        private bool SaveToDatabase()
        {
            bool boIsSaved = false;

            try
            {
                DataTable tabContact = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_contactlist, false);
                DataRow rowContact = tabContact.NewRow();

                rowContact = UpdateContactInfo(rowContact);

                tabContact.Rows.Add(rowContact);

                if (m_intKeys == -1)
                {
                    boIsSaved = CWrapManager.ContactList(tabContact, -1, false, false);
                    // The new contact is the last row of the contact table; the main screen finds it by AddNewID.
                    DataTable contacts = CDB_SETTING.CA_DTBL.DTBL_CONTACT;
                    // Only after a successful add with rows present is AddNewID set, from the
                    // ContactID of the last row.
                    if (boIsSaved && contacts.Rows.Count > 0)
                        AddNewID = (int)contacts.Rows[contacts.Rows.Count - 1]["ContactID"];
                }
                else
                {
                    boIsSaved = CWrapManager.ContactList(tabContact, m_intKeys, false, false);
                }

                rowContact = null;
                // The temporary table is disposed; the saved data is only in what ContactList
                // wrote.
                tabContact.Dispose();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CContactList-SaveToDatabase]" + ex.Message);
            }

            return boIsSaved;
        }

        /// <summary>
        /// Saves a My List contact: adds a new row to CDataBuffer.dtblMyList when m_intKeys is -1,
        /// or finds the row by primary key and updates it, then writes the table with
        /// CCmdManager.UpdateTable. Returns that result, or false after a logged exception.
        /// </summary>
        private bool SaveMyListToDatabase()
        {
            bool boIsSaved = false;

            try
            {
                DataRow _row = null;
                if (m_intKeys == -1) //for Add a new mylist contact   
                {
                    _row = CDataBuffer.dtblMyList.NewRow();
                    _row = UpdateContactInfo(_row);

                    CDataBuffer.dtblMyList.Rows.Add(_row);

                    // The new row's ID is read after it is added to the table and kept in
                    // AddNewID.
                    AddNewID = (int)_row["ID"];
                }
                else //for editing                    
                {
                    _row = CDataBuffer.dtblMyList.Rows.Find(m_intKeys);
                    _row = UpdateContactInfo(_row);

                }
                
                // Subscribers get a copy: Clone gives the schema only, and ImportRow copies the
                // row with its RowState, which picks Add or Change. A row that is neither Added
                // nor Modified raises no event.
                if (ContactChanged!= null)
                {
                    DataTable _table= CDataBuffer.dtblMyList.Clone();
                    _table.ImportRow(_row);
                    if (_row.RowState == DataRowState.Added)
                    {
                        ContactChanged(ContactType.MyListInfo, new EventArgs<DataRowAction, DataTable>(DataRowAction.Add, _table));
                    }
                    else if (_row.RowState == DataRowState.Modified)
                    {
                        ContactChanged(ContactType.MyListInfo, new EventArgs<DataRowAction, DataTable>(DataRowAction.Change, _table));
                    }

                    _table = null;
                }

                // The event above is raised before this write, so subscribers are told of the
                // change even if the database update then fails.
                boIsSaved = CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);
                
                _row = null;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CContactList-SaveMyListToDatabase]" + ex.Message);
            }

            return boIsSaved;
        }
    }
}
