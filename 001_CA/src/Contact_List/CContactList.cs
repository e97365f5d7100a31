/*
 * Implements a contact editing dialog for a new contact, an existing contact loaded by key, or a
 * new contact prefilled from directory name, phone and e-mail values, and localizes all of its
 * captions. Both constructors run InitializeComponent and then InitLanguage, which rebuilds the
 * strlabel caption table and calls InitFm to hand captions out by position while walking the tabs
 * and their controls; InitCombox runs after that, and tp_General is removed only later, for new
 * contacts. An existing contact is read from the contact list or the my-list table, depending on
 * the mode. A hidden Windows Media Player ActiveX control is created for sound playback except in
 * option-contact mode, where a caller can supply one through WindowsMediaPlayer.
 */
using ClientEngine;
using ClientEngine.DataStructure;
using Components.CForm;
using CA.Main;
using CA.Properties;
using Components;
using Components.CCustomButton;
using Components.CCustomCheckBox;
using Components.CCustomGroupBox;
using Components.CCustomTextBox;
using Components.CCustomTabControl;
using Components.CImageComboBox;
using Components.CPanelLine;
using LoggerIF;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Globalization;

namespace CA.Contact_List
{
    public partial class CContactList : CABaseForm
    {       
        public bool blMyContactCheckingOk;
        /// <summary>
        /// Hidden sound player; it stays null in option-contact mode until a caller assigns one
        /// through WindowsMediaPlayer, and it may also stay null if creating it fails, so each use
        /// here checks for null first.
        /// </summary>
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer;
        #region Public Variables       
        public ShowInvalidImageErrorOnFormShownDel ShowInvalidImageErrorOnFormShown;
        public GetIsParentPageShownDel GetIsParentPageShown;
        #endregion
        #region Public Properties
                        
        /// <summary>
        /// The setter only stores the value in _backColorPannel and does not repaint or recolor any
        /// control.
        /// </summary>
        public Color CBackColorPannelBottom
        {
            get { return _backColorPannel; }
            set
            {
                _backColorPannel = value;
            }
        }
        private Color _lblTitleGroupBox = Color.Empty;
        /// <summary>
        /// Pushes one caption color to the seven group boxes listed below; a group box left out of
        /// this list keeps its own text color.
        /// </summary>
        public Color TitleGroupBoxColor
        {
            get { return _lblTitleGroupBox; }
            set
            {
                _lblTitleGroupBox = value;
                gb_SPopup.TextColor = value;
                gb_SCompany.TextColor = value;
                gb_SContact.TextColor = value;
                gb_Company.TextColor = value;
                gb_URL.TextColor = value;
                groupBox1.TextColor = value;
                gb_Phone.TextColor = value;
            }
        }
        /// <summary>
        /// Reads only from Chkbox_Image but writes to both the image and ring check boxes, so the
        /// two agree only while they are set through this property.
        /// </summary>
        public Color CDisableCheckBoxTextColor
        {
            get
            {
                return Chkbox_Image.DisableTextColor;
            }

            set
            {
                Chkbox_Image.DisableTextColor = value;
                ChkBox_Ring.DisableTextColor = value;
            }
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Key of the contact being edited; -1 means a new contact, for which the constructors
        /// remove tp_General and load nothing.
        /// </summary>
        public int m_intKeys = -1;
        private int m_ContactType = -1;
        private string m_strImagePath = string.Empty;
        private Image m_Image = null;
        private bool m_Truncate = false;
        private bool TempbIsload = false;
        private bool IsShown = false;
        private ToolTip TTContactGroup = new ToolTip();
        private bool mIsOpenFromParentPage = false;
        private bool mIsFormShown = false;
        private string mImageInvalidErrorMsg = "";
        #endregion
        #region Private Properties
        private Color _backColorPannel = Control.DefaultBackColor;
        private Color _controlForeColor = Color.White;
        #endregion
        private int _ascId = 1;

        /// <summary>
        /// Names of text boxes in a fixed order; InitLanguage replaces this array with an identical
        /// list on every call.
        /// </summary>
        private string[] m_strLabel = new string[] { "th_URL", "nd_URL", "st_URL", 
        "FAX","Company_Name","PostCode","Department","Section","Phone_Mobile","Phone_Office","Phone_Home",
        "Contact_Name", "Email" };

        /// <summary>
        /// Caption table consumed by position in InitFm. Entries 0-2 fill the contact type combo,
        /// and from 3 on each tab, group box and captioned control takes the next entry in Controls
        /// enumeration order. Reaching tp_Contact jumps the counter to 24, so that tab gets
        /// strlabel[24] and the next caption consumed gets strlabel[25]. Adding, removing or
        /// reordering a designer control shifts every later caption, so this table and the one in
        /// InitLanguage must change with it.
        /// </summary>
        string[] strlabel = new string[] { 
            
            CConstant.GetInstance.LB_PHONE, CConstant.GetInstance.LB_DOOR, CConstant.GetInstance.LB_SENSOR,        //0
                        
        CConstant.GetInstance.TN_GENERAL, CConstant.GetInstance.LB_URL, CConstant.GetInstance.LB_1URL,              //3
                                                                                                                
        CConstant.GetInstance.LB_2URL, CConstant.GetInstance.LB_3URL, CConstant.GetInstance.TN_COMPANY,             //6

        CConstant.GetInstance.LB_DEPARTMENT, CConstant.GetInstance.LB_FAX, CConstant.GetInstance.LB_POSTCODE,               //9
            
        CConstant.GetInstance.LB_SECTION, CConstant.GetInstance.LB_ADDRESS, CConstant.GetInstance.LB_COMPANYNAME,           //12

        CConstant.GetInstance.TN_CONTACT, CConstant.GetInstance.LB_EMAIL, CConstant.GetInstance.LB_PNMOBILE,        //15
        
        CConstant.GetInstance.LB_CONTACTNAME, CConstant.GetInstance.LB_PNOFFICE, CConstant.GetInstance.LB_EMAILTOSMS,        //18
        
        CConstant.GetInstance.LB_PNHOME,CConstant.GetInstance.LBL_PHONESECRETARY,CConstant.GetInstance.LB_LOCATION,         //21
        
        CConstant.GetInstance.TN_CONTACT,CConstant.GetInstance.LB_VOICEMAIL,CConstant.GetInstance.LB_EMAILTOSMS,                 //24

        CConstant.GetInstance.LB_EMAIL,CConstant.GetInstance.LB_LOCATION,CConstant.GetInstance.LBL_CONTACTLISTGROUP,         //27

        CConstant.GetInstance.LB_LASTNAME,CConstant.GetInstance.LB_FIRSTNAME,CConstant.GetInstance.LB_CONTACTNAME,          //30

        CConstant.GetInstance.LB_PHONE,CConstant.GetInstance.LBL_PHONESECRETARY,CConstant.GetInstance.LB_CONTACTTYPE,     //33

        CConstant.GetInstance.LBL_SENSOR,CConstant.GetInstance.LBL_DOOR,                                            //36

        CConstant.GetInstance.LB_PNHOME,CConstant.GetInstance.LB_PNMOBILE,CConstant.GetInstance.LB_PNOFFICE,       //38

        CConstant.GetInstance.TN_COMPANY,CConstant.GetInstance.TN_COMPANY,CConstant.GetInstance.LB_FAX,             //41
          
        CConstant.GetInstance.LB_POSTCODE,CConstant.GetInstance.LB_ADDRESS,CConstant.GetInstance.LB_SECTION,        //44
            
        CConstant.GetInstance.LB_DEPARTMENT,CConstant.GetInstance.LB_COMPANYNAME,CConstant.GetInstance.TN_POPUP,     //47

        "",CConstant.GetInstance.LB_MEMO,"",CConstant.GetInstance.BU_BROWSE,CConstant.GetInstance.CB_RING,          //50

        CConstant.GetInstance.BU_BROWSE,CConstant.GetInstance.CB_IMAGE,                                           //55

        CConstant.GetInstance.LB_URL,CConstant.GetInstance.LB_T3URL,CConstant.GetInstance.LB_T2URL,                //57

        CConstant.GetInstance.LB_T1URL 
        };
        private string m_strTempInvalidControl = string.Empty;
        #region Lync Contact List Integration

        /// <summary>
        /// Both constructors overwrite this; it chooses the table that an existing contact is read
        /// from.
        /// </summary>
        private ContactListMode currMode = ContactListMode.PersonalContact;
        private int myListTabIndex = 1;

        /// <summary>
        /// Builds the dialog for a contact key, where -1 means a new contact, and for a mode and a
        /// my-list tab index.
        /// </summary>
        public CContactList(int intKeys, ContactListMode _mode, int _myListTabIndex)
        {
            InitializeComponent();
            // The black theme uses the white silhouette image for both the summary and popup
            // pictures; every other theme uses the black one.
            if (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.Black)
            {
                this.pic_SummaryImage.Image = CA.Properties.Resources.Contact_user_white;
                this.pic_PopupImage.Image = CA.Properties.Resources.Contact_user_white;
            }
            else
            {
                this.pic_SummaryImage.Image = CA.Properties.Resources.Contact_user_Black;
                this.pic_PopupImage.Image = CA.Properties.Resources.Contact_user_Black;
            }
            // In WinForms, reading Handle creates the window handle if it does not exist yet; this
            // mode creates no media player, so sound controls must rely on one supplied through
            // WindowsMediaPlayer.
            if (_mode == ContactListMode.OptionContact)
            {                
                if (this.Handle == IntPtr.Zero) this.CreateHandle();
            }
            else
            {
                this.InitialAXHostWindowPlayer();
            }
            m_intKeys = intKeys;
            currMode = _mode;
            myListTabIndex = _myListTabIndex;
            // InitLanguage runs while every designer tab is still present, so InitFm's running
            // caption index sees the full tab set; tp_General is removed only further down.
            InitLanguage();
            InitCombox();

            // The four listed PBX types allow a three-character door number; InitFm already
            // applies the same limit, and this repeats it after InitLanguage.
            switch (CDataBuffer.PBX_Type)
            {
                case CDataStrucMain.PBXType.ntvstSV3000_1536:
                case CDataStrucMain.PBXType.ntvstSV7000_1536:
                case CDataStrucMain.PBXType.ntvstSV9500_1536:
                case CDataStrucMain.PBXType.ntvstSV7000SAT_1536:
                    this.Door_No.MaxLength = 3;
                    break;                
                default:
                    break;
            }
            
            this.ShowInTaskbar = false;
            
            if(this.axWindowsMediaPlayer != null)
            {
                this.axWindowsMediaPlayer.Hide();
            }
            // A new contact has no general summary page, and the first contact list group is
            // preselected when the combo has any items.
            if (m_intKeys == -1)
            {
                this.tc_ContactList.TabPages.Remove(this.tp_General);
                if (this.cb_ContactListGroup.Items.Count > 0)
                {
                    this.cb_ContactListGroup.SelectedIndex = 0;
                }

            }
            else
            {
                // Only PersonalContact and MyList load data; any other mode with a valid key shows
                // empty fields.
                switch (currMode)
                {
                    case ContactListMode.PersonalContact:
                        ReadContactInfo(CEnum.DBTBL_INTEGER.db_contactlist, intKeys);
                        break;
                    case ContactListMode.MyList:
                        ReadContactInfo(CEnum.DBTBL_INTEGER.db_myList, intKeys);
                        break;

                }
                this.Contact_Name.Focus();
            }
            // Called with the key even when it is -1, so the voice mail combo is prepared for new
            // contacts as well.
            InitVoiceMailCombo(intKeys);
            // Without network use, the PBX name and location fields and their labels are hidden.
            if (!CDataBuffer.boIsUseNetwork)
            {
                PBX_NAME.Visible = false;
                lbl_Location.Visible = false;
                lbl_PBXName.Visible = false;
                lbl_PBXLocation.Visible = false;
            }
            gb_Phone.BorderVisible = false;
            gb_Company.BorderVisible = false;
            gb_SPopup.BorderVisible = false;
            gb_SCompany.BorderVisible = false;
            gb_SContact.BorderVisible = false;
            gb_URL.BorderVisible = false;
            this.groupBox1.BorderVisible = false;
            // The title bar text and the window text set in InitLanguage use the same TN_CONTACT
            // string.
            this.CTitleText = CConstant.GetInstance.TN_CONTACT;
            this.Height = this.Height + 35;
        }

        /// <summary>
        /// Lets a caller hand in a shared player, which is useful in option-contact mode, where
        /// none is created; the player is hidden at once because it is used only for sound.
        /// </summary>
        public AxWMPLib.AxWindowsMediaPlayer WindowsMediaPlayer
        {
            set
            {
                this.axWindowsMediaPlayer = value;
                if(this.axWindowsMediaPlayer != null)
                {
                    this.axWindowsMediaPlayer.Hide();
                }
            }
        }

        /// <summary>
        /// Builds the Media Player ActiveX control at run time instead of in the designer. It is
        /// placed as a 10x10 control at (2, 546), its OCX state is loaded from this form's
        /// resources, and it is wired to the error and play-state handlers before being added to
        /// Controls. Any exception, such as a missing sound device or an unregistered control, is
        /// logged and swallowed, so the form still opens.
        /// </summary>
        private void InitialAXHostWindowPlayer()
        {
            try
            {
                // The resource manager is keyed to CContactList so that the saved OcxState blob
                // for this form can be found.
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CContactList));
                this.axWindowsMediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
                ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).BeginInit();
                this.axWindowsMediaPlayer.Enabled = true;
                this.axWindowsMediaPlayer.Location = new System.Drawing.Point(2, 546);
                this.axWindowsMediaPlayer.Name = "axWindowsMediaPlayer";
                this.axWindowsMediaPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer.OcxState")));
                this.axWindowsMediaPlayer.Size = new System.Drawing.Size(10, 10);
                this.axWindowsMediaPlayer.TabIndex = 3;
                // All three handlers are attached before EndInit, so errors raised while the
                // control initializes are already routed to this form.
                this.axWindowsMediaPlayer.ErrorEvent += new EventHandler(SoundPlay_ErrorEvent);
                this.axWindowsMediaPlayer.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(SoundPlayStateChange);
                this.axWindowsMediaPlayer.MediaError += new AxWMPLib._WMPOCXEvents_MediaErrorEventHandler(SoundPlayMediaError);
                this.Controls.Add(this.axWindowsMediaPlayer);
                ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).EndInit();
            }
            catch(Exception ex)
            {
                CErrorLog.writeError("[CContactList - InitialWindowPlayer] - PC Sound Device Error " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Builds a new-contact dialog prefilled from directory values. Unlike the key-based
        /// constructor, it always creates its own media player and skips the theme image setup.
        /// </summary>
        public CContactList(string ldapName, string ldapPhoneNumber, string ldapEmailAddress,
            ContactListMode _mode, int _myListTabIndex)
        {
            InitializeComponent();
            this.InitLanguage();
            this.InitialAXHostWindowPlayer();
            currMode = _mode;
            myListTabIndex = _myListTabIndex;
            this.InitCombox();
            
            this.ShowInTaskbar = false;
            // Forced to -1 so the rest of the form treats this as a new contact.
            this.m_intKeys = -1;

            if (this.axWindowsMediaPlayer != null)
            {
                this.axWindowsMediaPlayer.Hide();
            }
            // Removed after InitLanguage for the same reason as in the key-based constructor:
            // caption assignment must see every tab.
            this.tc_ContactList.TabPages.Remove(this.tp_General);
            if (this.cb_ContactListGroup.Items.Count > 0)
            {
                this.cb_ContactListGroup.SelectedIndex = 0;
            }
            if (!string.IsNullOrEmpty(ldapName))
            {
                ldapName = ldapName.Trim();
                string fullname = ldapName;
                // Drops one trailing character at a time until GetByteLength reports 32 or less,
                // the same limit InitFm puts on Contact_Name.
                while (GetByteLength(fullname) > 32)
                {
                    fullname = fullname.Substring(0, fullname.Length - 1);
                }                
                // Contact_Name takes the result of IsChineseChar applied to the shortened name.
                this.Contact_Name.Text = IsChineseChar(fullname);
                int firstSepIndex = -1;
                // Only SpaceSeparator characters split the name, so a tab or line break does not,
                // while a no-break space does.
                for (int i = 0; i < ldapName.Length; i++)
                {
                    if (Char.IsWhiteSpace(ldapName[i]) && Char.GetUnicodeCategory(ldapName[i]) == UnicodeCategory.SpaceSeparator)
                    {
                        firstSepIndex = i;
                        break;
                    }
                }
                // With no separator, the whole trimmed name becomes the first name, cut to the
                // 20-character limit that InitFm sets on First_Name.
                if (firstSepIndex == -1)
                {
                    if (ldapName.Length > 20)
                    {
                        this.First_Name.Text = ldapName.Substring(0, 20);
                    }
                    else
                    {
                        this.First_Name.Text = ldapName;
                    }
                    
                }
                else
                {
                    // Splits at the first separator. For example, "Alpha Beta Gamma" gives
                    // First_Name "Alpha" and Last_Name "Beta Gamma", and each part is trimmed and
                    // cut to 20 characters.
                    string First_Name_Temp = ldapName.Substring(0, firstSepIndex).Trim();
                    string Last_Name_Temp = ldapName.Substring(firstSepIndex + 1).Trim();
                    if (First_Name_Temp.Length > 20)
                    {
                        this.First_Name.Text = First_Name_Temp.Substring(0, 20);
                    }
                    else
                    {
                        this.First_Name.Text = First_Name_Temp;
                    }
                    if (Last_Name_Temp.Length > 20)
                    {
                        this.Last_Name.Text = Last_Name_Temp.Substring(0, 20);
                    }
                    else
                    {
                        this.Last_Name.Text = Last_Name_Temp;
                    }
                }                
            }
            if (!string.IsNullOrEmpty(ldapPhoneNumber))
            {
                // Keeps only digits, '#', '*', an uppercase 'P' and '-'; for example, "+1 (555)
                // 010-2000" becomes "1555010-2000", and a lowercase 'p' is removed.
                this.Phone_Office.Text = Regex.Replace(ldapPhoneNumber, @"[^0-9#*P-]", "");
            }
            if (!string.IsNullOrEmpty(ldapEmailAddress))
            {
                // E-mail addresses longer than 256 characters keep only their first 256.
                if (ldapEmailAddress.Length > 256)
                {
                    this.Email.Text = ldapEmailAddress.Substring(0, 256);
                }
                else
                {
                    this.Email.Text = ldapEmailAddress;
                }
            }
            if (!CDataBuffer.boIsUseNetwork)
            {
                PBX_NAME.Visible = false;
                lbl_Location.Visible = false;
                lbl_PBXName.Visible = false;
                lbl_PBXLocation.Visible = false;
            }
        }
        /// <summary>
        /// Fills the contact type combo and assigns captions and length limits by walking tabs and
        /// controls in order with one running index into strlabel. If the index runs past the
        /// table, the exception is logged, later controls keep their designer text, and the lines
        /// after the catch still run.
        /// </summary>
        private void InitFm()
        {
            int showNum = 3;
            //Reset for contact type on the constructor
            this.cb_contactType.Items.Clear();
            try
            {
                // Entries 0 to 2 become the contact type choices, so index 0 later selects the
                // first of them.
                for (int x = 0; x <= 2; x++)
                {
                    this.cb_contactType.Items.Add(strlabel[x]);
                }

                foreach (TabPage Package in this.tc_ContactList.TabPages)
                {

                    // The contact tab restarts captions at entry 24 whatever tab came before it,
                    // so tabs after it continue from 25 onward.
                    if (Package.Name == "tp_Contact")
                    {
                        showNum = 24;
                    }

                    Package.Text = strlabel[showNum];
                    showNum++;

                    // Text boxes placed directly on the popup tab accept up to 256 characters.
                    if (Package.Name.Equals("tp_Popup"))
                    {
                        foreach (Control pSonic in Package.Controls)
                        {
                            if (pSonic is CTextBox)
                            {
                                (pSonic as CTextBox).MaxLength = 256;
                            }
                        }
                    }

                    // Runs for every top-level control on the tab; a GroupBox first takes the next
                    // entry as its own caption before its children are visited.
                    foreach (Control Mowse in Package.Controls)
                    {
                        if (Mowse is GroupBox)
                        {
                            Mowse.Text = strlabel[showNum];
                            showNum++;
                        }

                        // Phone group text boxes get 64 characters, except door and sensor
                        // numbers, which get 3 on the four listed PBX types and 2 on all others.
                        if (Mowse.Name.Equals("gb_Phone"))
                        {
                            foreach (Control thermalbaker in Mowse.Controls)
                            {
                                if (thermalbaker is CTextBox)
                                {
                                    (thermalbaker as CTextBox).MaxLength = 64;
                                    if (thermalbaker == Door_No || thermalbaker == Sensor_No)
                                    {
                                        switch (CDataBuffer.PBX_Type)
                                        {
                                            case CDataStrucMain.PBXType.ntvstSV3000_1536:
                                            case CDataStrucMain.PBXType.ntvstSV7000_1536:
                                            case CDataStrucMain.PBXType.ntvstSV9500_1536:
                                            case CDataStrucMain.PBXType.ntvstSV7000SAT_1536:
                                                (thermalbaker as CTextBox).MaxLength = 3;
                                                break;                                             
                                            default:
                                                (thermalbaker as CTextBox).MaxLength = 2;
                                                break;
                                        }
                                    }
                                }
                            }                            
                        }

                        // Labels, custom buttons and custom check boxes take the next caption, as
                        // does every child of a Panel, whatever its type; a TableLayoutPanel also
                        // counts as a Panel here.
                        foreach (Control DF in Mowse.Controls)
                        {
                            if (DF is System.Windows.Forms.Label || DF is CustomButton  || DF is CCheckBox)
                            {
                                // The name test is case-sensitive, so a control named with "lbl_"
                                // is captioned, while one whose name contains "label" or
                                // "tblLayout" is skipped and does not use up an entry.
                                if (!DF.Name.Contains("label") && !DF.Name.Contains("tblLayout"))
                                {
                                    DF.Text = strlabel[showNum];
                                    showNum++;
                                }
                                  
                            }
                            else if (DF is Panel)
                            {                               

                                foreach (Control DA in DF.Controls)
                                {
                                    if (!DA.Name.Contains("label") && !DA.Name.Contains("tblLayout"))
                                    {
                                        DA.Text = strlabel[showNum];
                                        showNum++;
                                    }
                                    
                                }
                            }
                        }
                    }
                }                

            }
            catch (Exception fe)
            {
                CErrorLog.writeError("[CContactList - InitFm] - " + fe.Message);
            }           

            // Door, sensor and the image and ring browse, play and path controls all start
            // disabled, whether or not caption assignment failed.
            this.Door_No.Enabled = this.btn_BrowseImage.Enabled = this.btn_BrowseRing.Enabled = this.btn_RingPlay.Enabled = this.Ring_URL.Enabled = this.Sensor_No.Enabled
                  = this.Image_URL.Enabled = false;

            // Selects the first contact type, entry 0 of strlabel.
            this.cb_contactType.SelectedIndex = 0;
            // These limits apply after the walk, so they override the 64 that the phone group loop
            // may have set; the name limits of 20 and 32 match the truncation done in the
            // directory constructor.
            this.FAX.MaxLength = 64;
            this.Section.MaxLength = 64;
            this.Address.MaxLength = 128;
            this.PostCode.MaxLength = 16;
            this.Last_Name.MaxLength = 20;
            this.First_Name.MaxLength = 20;
            this.Department.MaxLength = 64;
            this.Contact_Name.MaxLength = 32;
            this.Company_Name.MaxLength = 64;

        }

        #endregion
        /// <summary>
        /// Initializes the language.
        /// </summary>
        public override void InitLanguage()
        {
            // The base class is localized first, and the dialog buttons and title are then set
            // from the current CConstant strings.
            base.InitLanguage();
            this.but_OK.Text = CConstant.GetInstance.MBX_OK;
            this.but_Cancel.Text = CConstant.GetInstance.MBX_CANCEL;
            this.Text = CConstant.GetInstance.TN_CONTACT;
            lbl_Memo.Text = CConstant.GetInstance.LB_MEMO;

            // Both arrays are rebuilt on each call so that captions follow the strings CConstant
            // holds at that moment, not the values captured when the field initializers ran.
            string[] tempString1 = new string[] { "th_URL", "nd_URL", "st_URL", "FAX", "Company_Name", "PostCode", 
        "Department", "Section", "Phone_Mobile", "Phone_Office", "Phone_Home","Contact_Name", "Email" };

            string[] tempString2 = new string[] { 
            
            CConstant.GetInstance.LB_PHONE, CConstant.GetInstance.LB_DOOR, CConstant.GetInstance.LB_SENSOR,        //0
                        
        CConstant.GetInstance.TN_GENERAL, CConstant.GetInstance.LB_URL, CConstant.GetInstance.LB_1URL,              //3
                                                                                                                
        CConstant.GetInstance.LB_2URL, CConstant.GetInstance.LB_3URL, CConstant.GetInstance.TN_COMPANY,             //6

        CConstant.GetInstance.LB_DEPARTMENT, CConstant.GetInstance.LB_FAX, CConstant.GetInstance.LB_POSTCODE,               //9
            
        CConstant.GetInstance.LB_SECTION, CConstant.GetInstance.LB_ADDRESS, CConstant.GetInstance.LB_COMPANYNAME,           //12

        CConstant.GetInstance.TN_CONTACT, CConstant.GetInstance.LB_EMAIL, CConstant.GetInstance.LB_PNMOBILE,        //15
        
        CConstant.GetInstance.LB_CONTACTNAME, CConstant.GetInstance.LB_PNOFFICE, CConstant.GetInstance.LB_EMAILTOSMS,        //18
        
        CConstant.GetInstance.LB_PNHOME,CConstant.GetInstance.LBL_PHONESECRETARY,CConstant.GetInstance.LB_LOCATION,         //21
        
        CConstant.GetInstance.TN_CONTACT,CConstant.GetInstance.LB_VOICEMAIL,CConstant.GetInstance.LB_EMAILTOSMS,                 //24

        CConstant.GetInstance.LB_EMAIL,CConstant.GetInstance.LB_LOCATION,CConstant.GetInstance.LBL_CONTACTLISTGROUP,         //27

        CConstant.GetInstance.LB_LASTNAME,CConstant.GetInstance.LB_FIRSTNAME,CConstant.GetInstance.LB_CONTACTNAME,          //30

        CConstant.GetInstance.LB_PHONE,CConstant.GetInstance.LBL_PHONESECRETARY,CConstant.GetInstance.LB_CONTACTTYPE,     //33

        CConstant.GetInstance.LBL_SENSOR,CConstant.GetInstance.LBL_DOOR,                                            //36

        CConstant.GetInstance.LB_PNHOME,CConstant.GetInstance.LB_PNMOBILE,CConstant.GetInstance.LB_PNOFFICE,       //38

        CConstant.GetInstance.TN_COMPANY,CConstant.GetInstance.TN_COMPANY,CConstant.GetInstance.LB_FAX,             //41
          
        CConstant.GetInstance.LB_POSTCODE,CConstant.GetInstance.LB_ADDRESS,CConstant.GetInstance.LB_SECTION,        //44
            
        CConstant.GetInstance.LB_DEPARTMENT,CConstant.GetInstance.LB_COMPANYNAME,CConstant.GetInstance.TN_POPUP,     //47

        "",CConstant.GetInstance.LB_MEMO,"",CConstant.GetInstance.BU_BROWSE,CConstant.GetInstance.CB_RING,          //50

        CConstant.GetInstance.BU_BROWSE,CConstant.GetInstance.CB_IMAGE,                                           //55

        CConstant.GetInstance.LB_URL,CConstant.GetInstance.LB_T3URL,CConstant.GetInstance.LB_T2URL,                //57

        CConstant.GetInstance.LB_T1URL 
        };
            // strlabel must be replaced before InitFm runs, because InitFm reads captions only
            // from this field.
            m_strLabel = tempString1;
            strlabel = tempString2;
            this.InitFm();
            // Matches the first URL label to the company name label's width after the captions
            // have been changed.
            lbl_stURL.Width = lbl_CompanyName.Width;
        }
    }
}
