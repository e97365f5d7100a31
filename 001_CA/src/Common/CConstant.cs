using LanguageController;

namespace CA.Main
{
    /// <summary>
    /// The texts of the Communication Assistant in the current language. Each text is given in
    /// English and looked up in the loaded language file; ReloadConst builds the set again after
    /// the language changed. A few members are fixed identifiers and numbers.
    /// </summary>
    public partial class CConstant
    {
        private static CConstant m_Instance = null;
        private static readonly object m_Lock = new object();

        #region Win32 keyboard input (SendInput)

        public const int INPUT_KEYBOARD = 1;
        public const int KEYEVENTF_KEYUP = 0x0002;
        public const int VK_SHIFT = 0x10;
        public const int VK_CONTROL = 0x11;

        #endregion

        public static CConstant GetInstance
        {
            get
            {
                lock (m_Lock)
                {
                    if (m_Instance == null)
                    {
                        m_Instance = new CConstant();
                    }
                    return m_Instance;
                }
            }
        }

        /// <summary>
        /// Reads every text again from the language now loaded.
        /// </summary>
        public static void ReloadConst()
        {
            lock (m_Lock)
            {
                m_Instance = new CConstant();
            }
        }

        private static string T(string strEnglish)
        {
            return LanguageControllerMain.GetInstance.GetText(strEnglish);
        }

        #region Numbers

        public int ADD_ACTIVECALLS = 1;
        public int EDIT_ACTIVECALLS = 2;
        public int REMOVE_ACTIVECALLS = 3;
        /// <summary>Longest leading-digit string of a dial modification rule.</summary>
        public int MAXSIZE_LEADDIGITS = 10;
        /// <summary>Longest number a dial modification rule adds.</summary>
        public int MAXSIZE_ADDEDNUM = 20;

        #endregion

        /// <summary>
        /// The default absent-message function list, in pairs: name, absent-message mode
        /// (CONSTANT.AbsentMessageMode: Available sends none, each other preset its name).
        /// </summary>
        public object[] FN_Value = new object[]
        {
            T("Available"), 3,
            T("Urgent Only"), 0,
            T("Will Return Soon"), 0,
            T("In a Meeting"), 0,
            T("Not at My Desk"), 0,
            T("Gone Home"), 0
        };

        /// <summary>
        /// The dialog that shows the mode of the login (basic-mode limits, trial dates).
        /// </summary>
        public CA.Common.CLoginMessageDialog CLoginDialog = new CA.Common.CLoginMessageDialog();

        #region Texts

        public string BROADCAST_GROUP_LIST = "BROADCAST_GROUP_LIST";
        public string BT_MEMOMESSAGE = T("Memomessage");
        public string BU_BROWSE = T("Browse...");
        public string CALLPHONEHOME = T("Call Phone (Home)");
        public string CALLPHONEMOBILE = T("Call Phone (Mobile)");
        public string CALLPHONEOFFICE = T("Call Phone (Office)");
        public string CALLPHONESECRETARY = T("Call Phone (Secretary)");
        public string CA_APPNAME = T("Communication Assistant");
        public string CA_CLOSEWARNING = T("Do you want to exit the Communication Assistant?");
        public string CA_CONTACTNAME = T("Contact Name");
        public string CA_DISCONNECT = T("Disconnected");
        public string CA_HDREMAIL = T("E-mail");
        public string CA_HDREMAILTOSMS = T("E-mail to SMS");
        public string CA_HDRLOCATION = T("Location");
        public string CA_HDRPHONEHOME = T("Phone (Home)");
        public string CA_HDRPHONEMOBILE = T("Phone (Mobile)");
        public string CA_HDRPHONEOFFICE = T("Phone (Office)");
        public string CA_HDRPHONESECRETARY = T("Phone (Secretary)");
        public string CA_MESSAGEWAITING = T("Message waiting");
        public string CA_MISSEDCALLS = T("Missed calls");
        public string CA_NOCONNECTION = T("No connection");
        public string CA_PBXDISCONNECT = T("The connection to the PBX was lost.");
        public string CA_VOICEMESSAGE = T("Voice message");
        public string CB_ALL = T("All");
        public string CB_BUSINESS = T("Business");
        public string CB_CUSTOMIZE = T("Customize");
        public string CB_IMAGE = T("Image");
        public string CB_PN = T("Phone No.");
        public string CB_PRIVATE = T("Private");
        public string CB_RING = T("Ring");
        public string CHAT_LBL_CHATCALLBACK = T("Chatcallback");
        public string CHAT_MBX_CHATDISABLECBCANCEL = T("Chatdisablecbcancel");
        public string CHAT_MBX_LOGINNOW = T("Loginnow");
        public string CL_COLUMN = T("Column");
        public string CL_DND = T("DND");
        public string CL_FORWARD = T("Forward");
        public string CL_ONTHEPHONE = T("On the phone");
        public string CL_RINGING = T("Ringing");
        public string CL_ROW = T("Row");
        public string CONF_ALLOWJOIN = T("Allowjoin");
        public string CONF_CGS_DELETE_GROUP = T("Delete group");
        public string CONF_CGS_GROUP_BOX = T("Group box");
        public string CONF_CGS_SAVE_GROUP = T("Save group");
        public string CONF_CGS_TITLE = T("Title");
        public string CONF_CMP_EMPTYSLOT = T("Emptyslot");
        public string CONF_CMP_JOINMSG = T("Joinmsg");
        public string CONF_CMP_NO = T("No");
        public string CONF_CMP_YES = T("Yes");
        public string CONF_CMW_ADMINSETTINGUPDATE = T("Adminsettingupdate");
        public string CONF_CMW_CONTACTADMIN = T("Contactadmin");
        public string CONF_CMW_EDITCONFSETTING = T("Editconfsetting");
        public string CONF_CMW_EXCEEDMEMBER = T("Exceedmember");
        public string CONF_CMW_SERVERBUSY = T("Serverbusy");
        public string CONF_CRP_DISCONNECT = T("Disconnect");
        public string CONF_CRW_ADDNEWMEMBER = T("Addnewmember");
        public string CONF_CRW_CONFPIN = T("Confpin");
        public string CONF_CRW_SETTINGNAME = T("Settingname");
        public string CONF_DEFAULT_GROUP = T("Default group");
        public string CONF_DEFAULT_PLEASEWAIT = T("Default pleasewait");
        public string CONF_DEFAULT_ROOM = T("Default room");
        public string CONF_MBX_ADDMEMBERGENERALERROR = T("Addmembergeneralerror");
        public string CONF_MBX_CONFIRMCLOSEWITHOUTSAVE = T("Confirmclosewithoutsave");
        public string CONF_MBX_CONFIRMREMOVEMEMBER = T("Confirmremovemember");
        public string CONF_MBX_DELCONFIRM = T("Delconfirm");
        public string CONF_MBX_EXCEEDMAXSAVEDGRP = T("Exceedmaxsavedgrp");
        public string CONF_MBX_FAILREQTOOTHERPARTY = T("Failreqtootherparty");
        public string CONF_MBX_NOTABLETOJOIN = T("Notabletojoin");
        public string CONF_MBX_OWNEXTISNOTALLOW = T("Ownextisnotallow");
        public string CONF_MBX_REPLACENEWMEMBERS = T("Replacenewmembers");
        public string CONF_MBX_TRUNKBUSY = T("Trunkbusy");
        public string CONF_MEMBERCONTROL_MUTE = T("Membercontrol mute");
        public string CONF_MEMBERCONTROL_NORMAL = T("Membercontrol normal");
        public string CRM_MBX_PATH_ACCESSDENIED = T("Path accessdenied");
        public string CRM_MBX_PATH_EMPTY = T("Path empty");
        public string CRM_MBX_PATH_INVALID = T("Path invalid");
        public string DDD_AM = T("AM");
        public string DDD_FRI = T("Fri");
        public string DDD_MON = T("Mon");
        public string DDD_PM = T("PM");
        public string DDD_SAT = T("Sat");
        public string DDD_SUN = T("Sun");
        public string DDD_THU = T("Thu");
        public string DDD_TUE = T("Tue");
        public string DDD_WED = T("Wed");
        public string DG_ADDMEMBERTOCONF = T("Addmembertoconf");
        public string DG_ADDMEMBERTOCONF1 = T("Addmembertoconf1");
        public string DG_KEY2WAYREC = T("Key2wayrec");
        public string DG_KEYACCOUNT = T("Keyaccount");
        public string DG_KEYANSWER = T("Keyanswer");
        public string DG_KEYAUTOPARK = T("Keyautopark");
        public string DG_KEYCALLWAITTONE = T("Keycallwaittone");
        public string DG_KEYCONFERENCE = T("Keyconference");
        public string DG_KEYCOPYCALL = T("Keycopycall");
        public string DG_KEYDOOR = T("Keydoor");
        public string DG_KEYDTMFTONE = T("Keydtmftone");
        public string DG_KEYEFA = T("Keyefa");
        public string DG_KEYFWDDND = T("Keyfwddnd");
        public string DG_KEYGROUPPAGE = T("Keygrouppage");
        public string DG_KEYHOLD = T("Keyhold");
        public string DG_KEYLISTENIN = T("Keylistenin");
        public string DG_KEYMAKECALL = T("Keymakecall");
        public string DG_KEYMANUALPARK = T("Keymanualpark");
        public string DG_KEYMESSAGE = T("Keymessage");
        public string DG_KEYOVERRIDE = T("Keyoverride");
        public string DG_KEYPARKRETRIEVE = T("Keyparkretrieve");
        public string DG_KEYPICKUP = T("Keypickup");
        public string DG_KEYREDIAL = T("Keyredial");
        public string DG_KEYREDIRECT = T("Keyredirect");
        public string DG_KEYRELEASE = T("Keyrelease");
        public string DG_KEYSETCALLBACK = T("Keysetcallback");
        public string DG_KEYSPEED = T("Keyspeed");
        public string DG_KEYSPLIT = T("Keysplit");
        public string DG_KEYSTARTCHAT = T("Keystartchat");
        public string DG_KEYTAKEOVER = T("Keytakeover");
        public string DG_KEYTRANSFER = T("Keytransfer");
        public string DG_KEYUNSCREENED = T("Keyunscreened");
        public string DG_KEYVMTRANS = T("Keyvmtrans");
        public string DG_KEYWRITEMEMO = T("Keywritememo");
        public string DG_MOVEFOCUSDOWN = T("Movefocusdown");
        public string DG_MOVEFOCUSUP = T("Movefocusup");
        public string ES_ERROR_MSG = T("Error msg");
        public string ES_EXTENSION = T("Extension");
        public string EXTENSION_GROUP = "EXTENSION_GROUP";
        public string EXTENSION_GROUP_MEMBER = "EXTENSION_GROUP_MEMBER";
        public string ErrMsg_APiFailureTitle = T("Request failed");
        public string ErrMsg_GroupPaging = T("Group paging");
        public string ErrMsg_GroupPagingTitle = T("Group paging title");
        public string ErrMsg_InvalidPhoneType = T("Invalid phone type");
        public string ErrMsg_OperationFailed = T("The operation failed.");
        public string ErrMsg_TRSChange = T("Trschange");
        public string FEATURE_LIST = "FEATURE_LIST";
        public string FILE_CONFIGINI = "config.xml";
        public string FILE_VMACLIENTINI = "VMClient.ini";
        public string FLD_EDIT = T("Edit");
        public string FLD_MOVEUP = T("Moveup");
        public string FL_AVAILABLE = T("Available");
        public string FL_EN_AVAILABLE = "Available";
        public string FL_EN_GONEHOME = "Gone Home";
        public string FL_EN_INAMEETING = "In a Meeting";
        public string FL_EN_NOTATMYDESK = "Not at My Desk";
        public string FL_EN_URGENT_ONLY = "Urgent Only";
        public string FL_EN_WILLRETURNSOON = "Will Return Soon";
        public string FL_GONEHOME = T("Gone Home");
        public string FL_INAMEETING = T("In a Meeting");
        public string FL_MODIFY = T("Modify");
        public string FL_NEWSETTING = T("Newsetting");
        public string FL_NOTATMYDESK = T("Not at My Desk");
        public string FL_OPTION = T("Option");
        public string FL_URGENT_ONLY = T("Urgent Only");
        public string FL_WILLRETURNSOON = T("Will Return Soon");
        public string FMCONTACTLISTGROUP_TITLE = T("Contactlistgroup title");
        public string FMMYLISTGROUP_TITLE = T("Mylistgroup title");
        public string FS_CLRFWDDND = T("Clear FWD/DND");
        public string FS_DND = T("DND");
        public string FS_DONOTDISTURB = T("Do Not Disturb");
        public string FS_EXTERNALCALLS = T("External calls");
        public string FS_FWDALL = T("FWD All Calls");
        public string FS_FWDBUSY = T("FWD Busy");
        public string FS_FWDBUSYNOANSWER = T("FWD Busy/No Answer");
        public string FS_FWDDND = T("FWD/DND");
        public string FS_FWDNOANSWER = T("FWD No Answer");
        public string FS_FWDPHONEHOME = T("FWD to Phone (Home)");
        public string FS_FWDPHONEMOBILE = T("FWD to Phone (Mobile)");
        public string FS_FWDPHONESECRETARY = T("FWD to Phone (Secretary)");
        public string FS_FWDVM = T("FWD to Voice Mail");
        public string FS_INTERNALCALLS = T("Internal calls");
        public string FS_NOFWDDND = T("No FWD/DND");
        public string FT_CSVFILEEXPORT = T("CSV files");
        public string FT_CSVFILEIMPORT = T("CSV files");
        public string FT_SOUND = T("Sound files");
        public string GB_CONTACTLISTGROUP = T("Contactlistgroup");
        public string ICD_INCOMING_GROUP = "ICD_INCOMING_GROUP";
        public string LBL_CONTACTLISTGROUP = T("Contactlistgroup");
        public string LBL_DOOR = T("Door");
        public string LBL_DURATION = T("Duration");
        public string LBL_MOVEDOWN = T("Movedown");
        public string LBL_NEW = T("New");
        public string LBL_ONPHONE = T("On the phone");
        public string LBL_PHONESECRETARY = T("Phone (Secretary)");
        public string LBL_SENSOR = T("Sensor");
        public string LB_1URL = T("1url");
        public string LB_2URL = T("2url");
        public string LB_3URL = T("3url");
        public string LB_ADDRESS = T("Address");
        public string LB_CALLFOR = T("Callfor");
        public string LB_COMPANYNAME = T("Company Name");
        public string LB_CONTACTNAME = T("Contact Name");
        public string LB_CONTACTTYPE = T("Contacttype");
        public string LB_DEPARTMENT = T("Department");
        public string LB_DIALINCORRECT = T("Dialincorrect");
        public string LB_DIRECTIN = T("Directin");
        public string LB_DONOTDISTURB = T("Do not disturb");
        public string LB_DOOR = T("Door");
        public string LB_DOORPHONEBUSY = T("Doorphonebusy");
        public string LB_EMAIL = T("E-mail");
        public string LB_EMAILTOSMS = T("E-mail to SMS");
        public string LB_FAX = T("Fax");
        public string LB_FIRSTNAME = T("First Name");
        public string LB_LANGFILES = T("Language files");
        public string LB_LASTNAME = T("Last Name");
        public string LB_LOCALALARMMSG = T("Localalarmmsg");
        public string LB_LOCATION = T("Location");
        public string LB_MEMO = T("Memo");
        public string LB_ONHOLD = T("On hold");
        public string LB_ONTHEPHONE = T("On the phone");
        public string LB_OUTSIDELINE = T("Outsideline");
        public string LB_PAGINGBUSY = T("Pagingbusy");
        public string LB_PAGINGINPROGRESS = T("Paginginprogress");
        public string LB_PHONE = T("Phone");
        public string LB_PNHOME = T("Phone (Home)");
        public string LB_PNMOBILE = T("Phone (Mobile)");
        public string LB_PNOFFICE = T("Phone (Office)");
        public string LB_POSTCODE = T("Post Code");
        public string LB_RINGING = T("Ringing");
        public string LB_SECTION = T("Section");
        public string LB_SENSOR = T("Sensor");
        public string LB_T1URL = T("T1url");
        public string LB_T2URL = T("T2url");
        public string LB_T3URL = T("T3url");
        public string LB_URL = T("URL");
        public string LB_VOICEMAIL = T("Voice Mail");
        public string MBX_CALDAPFAILACQUISITION = T("Caldapfailacquisition");
        public string MBX_CANCEL = T("Cancel");
        public string MBX_CANNOTDELETETOPLIST = T("Cannotdeletetoplist");
        public string MBX_CG_CONFIRMATIONMSG = T("Cg confirmationmsg");
        public string MBX_CHAT_FAILESTABLISHCHAT = T("Failestablishchat");
        public string MBX_CHAT_OWNREACH4CHATSESSION = T("Ownreach4chatsession");
        public string MBX_CHAT_PARTYLOGOFF = T("Partylogoff");
        public string MBX_CHAT_PARTYNOTLOGIN = T("Partynotlogin");
        public string MBX_CHAT_PARTYREACH4CHATSESSION = T("Partyreach4chatsession");
        public string MBX_CHAT_UNABLEESTABLISHCHATWITHOWN = T("Unableestablishchatwithown");
        public string MBX_CHAT_UNKNOWERROR = T("Unknowerror");
        public string MBX_CLOSE = T("Close");
        public string MBX_CONCURRENCYERR = T("Concurrencyerr");
        public string MBX_CONTACTDELETE1 = T("Contactdelete1");
        public string MBX_CONTACTDELETE2 = T("Contactdelete2");
        public string MBX_CONTACTDELETE3 = T("Contactdelete3");
        public string MBX_CONTACTDELETENOTICE = T("Contactdeletenotice");
        public string MBX_CONTACTDELETESUCCESS = T("Contactdeletesuccess");
        public string MBX_CONTACTNAMEEMPTY = T("Contactnameempty");
        public string MBX_CONTACTREACHLIMIT1 = T("Contactreachlimit1");
        public string MBX_CONTACTREACHLIMIT2 = T("Contactreachlimit2");
        public string MBX_CSVEXPORTFAIL = T("Csvexportfail");
        public string MBX_CSVEXPORTSUCCESS = T("Csvexportsuccess");
        public string MBX_CSVIMPORTCONFIRMATION = T("Csvimportconfirmation");
        public string MBX_CSVIMPORTFAIL = T("Csvimportfail");
        public string MBX_DELETE = T("Delete");
        public string MBX_DRAGINCONTACTEXCEEDLIMIT = T("Dragincontactexceedlimit");
        public string MBX_ENTERASETTING = T("Please enter a setting.");
        public string MBX_FAILHANGUPCALL = T("The call could not be released.");
        public string MBX_FAILMAKECALL = T("The call could not be made.");
        public string MBX_FAILTOLAUNCHVMA = T("Failtolaunchvma");
        public string MBX_FEATURENOTAVAILABLE = T("This feature is not available.");
        public string MBX_HEADER = T("Header");
        public string MBX_ILINKCONNFAIL = T("The connection to the CRM link failed.");
        public string MBX_ILINKCONNLOST = T("The connection to the CRM link was lost.");
        public string MBX_IMAGEFILEEMPTY = T("Imagefileempty");
        public string MBX_IMAGEFILENOTVALID = T("Imagefilenotvalid");
        public string MBX_INPUTVALIDATIONERROR = T("Inputvalidationerror");
        public string MBX_INVALIDBYTE = T("Invalidbyte");
        public string MBX_INVALIDFILEPATH = T("Invalidfilepath");
        public string MBX_INVALIDPHONENUM = T("The phone number is invalid.");
        public string MBX_INVALIDRANGE = T("Invalidrange");
        public string MBX_INVALIDWIDTH = T("Invalidwidth");
        public string MBX_MAXIMUMCONTACTGROUP = T("Maximumcontactgroup");
        public string MBX_MAXIMUMMYLISTGROUP = T("Maximummylistgroup");
        public string MBX_MAXLENGTHREACHED = T("Maxlengthreached");
        public string MBX_MYLISTCONFIRMATIONMSG = T("Mylistconfirmationmsg");
        public string MBX_OK = T("OK");
        public string MBX_PASSWORDCHANGED = T("The password has been changed.");
        public string MBX_PASSWORDCOMPLEXITY = T("The password does not meet the complexity requirements.");
        public string MBX_PASSWORDFAILED = T("The password is incorrect.");
        public string MBX_PASSWORDMISMATCH = T("The passwords do not match.");
        public string MBX_PATHNOTSAVE = T("Pathnotsave");
        public string MBX_PBXCONNECTED = T("Connected to the PBX.");
        public string MBX_PBXCOPYERR = T("Pbxcopyerr");
        public string MBX_PBXCPYCANTPROCEED = T("Pbxcpycantproceed");
        public string MBX_PBXEXTENSIONDUPLICATE = T("Pbxextensionduplicate");
        public string MBX_PCSOUNDDEVICEERROR = T("Pcsounddeviceerror");
        public string MBX_SAVESETTINGS = T("Do you want to save the settings?");
        public string MBX_SD_ILLEGALREQ = T("Sd illegalreq");
        public string MBX_SMSMAXLIMIT = T("Smsmaxlimit");
        public string MBX_SOUNDFILEEMPTY = T("Soundfileempty");
        public string MBX_SOUNDFILENOTVALID = T("Soundfilenotvalid");
        public string MBX_SUPERVISORDISABLE = T("Supervisordisable");
        public string MBX_UNABLEDELETEUSERPROFILE = T("Unabledeleteuserprofile");
        public string MBX_UNABLELOADUSERPROFILE = T("Unableloaduserprofile");
        public string MBX_UNABLESETUSERPROFILE = T("Unablesetuserprofile");
        public string MBX_VALIDATIONERROR = T("Validationerror");
        public string MBX_XMLIMPORTFAIL = T("Xmlimportfail");
        public string MB_ALLCALL = T("All Calls");
        public string MB_CALDAPACQUIRINGINFO = T("Acquiring LDAP information...");
        public string MB_CALLCLIPBOARD = T("Call Clipboard");
        public string MB_CONFERENCE = T("Conference");
        public string MB_DIAL = T("Dial");
        public string MB_FUNCTIONKEYS = T("Function Keys");
        public string MB_GOTO = T("Go to");
        public string MB_HISTORY = T("History");
        public string MB_INCOMINGMISSEDCALL = T("Incoming Missed Calls");
        public string MB_INCOMINGRECEIVEDCALL = T("Incoming Received Calls");
        public string MB_LDAPLINK = T("LDAP Link");
        public string MB_OPTION = T("Options");
        public string MB_OUTGOINGANSWEREDCALL = T("Outgoing Answered Calls");
        public string MB_OUTGOINGUNANSWEREDCALL = T("Outgoing Unanswered Calls");
        public string MB_SPEEDDIAL = T("Speed Dial");
        public string MXBMSG_CALLNG = T("Callng");
        public string MXBMSG_CONFLICTSERVER = T("Conflictserver");
        public string MXBMSG_NoAvailableContactExport = T("No available contact export");
        public string OB_LEAVEVOICEMESSAGE = T("Leavevoicemessage");
        public string OB_MORE = T("More");
        public string OLG_OUTSIDELINEGROUPONMENUSTRIP = T("Outsidelinegrouponmenustrip");
        public string PAGING_GROUP = "PAGING_GROUP";
        public string PB_CA_ACQ_FAIL = T("Data acquisition failed.");
        public string PP_LOGIN = T("Login");
        public string PP_LOGOUT = T("Logout");
        public string RCM_ACCESSWEB = T("Access Web");
        public string RCM_ADDNEWCONATCT = T("Add New Contact");
        public string RCM_ADDTOMYLIST = T("Add to My List");
        public string RCM_CALLPHONEHOME = T("Call Phone (Home)");
        public string RCM_CALLPHONEMOBILE = T("Call Phone (Mobile)");
        public string RCM_CALLPHONEOFFICE = T("Call Phone (Office)");
        public string RCM_CALLPHONESECRETARY = T("Call Phone (Secretary)");
        public string RCM_COPYFROMPBXEXTLIST = T("Copyfrompbxextlist");
        public string RCM_DELETECONATCT = T("Delete Contact");
        public string RCM_PICKUPCALL = T("Pick Up Call");
        public string RCM_SAVECONTACTTOCSV = T("Savecontacttocsv");
        public string RCM_SENDEMAIL = T("Send E-mail");
        public string RCM_SENDSMS = T("Send SMS");
        public string RCM_STARTCHAT = T("Start Chat");
        public string RCM_TRANSFERCONTACTFROMCSV = T("Transfercontactfromcsv");
        public string RCM_TRANSFER_TO_PHONEHOME = T("Transfer to phonehome");
        public string RCM_TRANSFER_TO_PHONEMOBILE = T("Transfer to phonemobile");
        public string RCM_TRANSFER_TO_PHONEOFFICE = T("Transfer to phoneoffice");
        public string RCM_TRANSFER_TO_SECRETARY = T("Transfer to secretary");
        public string RCM_VIEWANDMODIFY = T("View and Modify");
        public string RCM_VIEWTHISCONTACT = T("View This Contact");
        public string ST_EXIT = T("Exit");
        public string ST_SHOW = T("Show");
        public string SYSTEM_SPEED_DIAL = "SYSTEM_SPEED_DIAL";
        public string TN_COMPANY = T("Company");
        public string TN_CONTACT = T("Contact");
        public string TN_GENERAL = T("General");
        public string TN_POPUP = T("Pop-up");
        public string TRANSFER_TO_PHONEHOME = T("Transfer to phonehome");
        public string TRANSFER_TO_PHONEMOBILE = T("Transfer to phonemobile");
        public string TRANSFER_TO_PHONEOFFICE = T("Transfer to phoneoffice");
        public string TRANSFER_TO_SECRETARY = T("Transfer to secretary");
        public string TRUNK_GROUP_LIST = "TRUNK_GROUP_LIST";
        public string TRUNK_GROUP_MEMBER = "TRUNK_GROUP_MEMBER";
        public string TS_RECORDVM = T("Record Voice Message");
        public string TS_STOPRECORDVM = T("Stop Recording");
        public string UM_WEBMCURL_INVALID = T("Webmcurl invalid");
        public string VM_GROUP_MEMBER = "VM_GROUP_MEMBER";
        public string btn_Log_in = T("Log in");
        public string btn_Log_out = T("Log out");
        public string btn_Login = T("Login");
        public string btn_Logout = T("Logout");
        public string chkbox_ICDGroup = T("Icdgroup");
        public string iconlbl_Fail = T("Fail");
        public string iconlbl_Idle = T("Idle");
        public string iconlbl_Ringing = T("Ringing");
        public string lbl_GroupSelection = T("Group selection");
        public string txtBasicMode_Label1 = T("You are logged in in Basic mode.");
        public string txtBasicMode_Limitation1 = T("- Contact list operations are limited.");
        public string txtBasicMode_Limitation2 = T("- Call history is not available.");
        public string txtBasicMode_Limitation3 = T("- Presence information is not shown.");
        public string txtBasicMode_Limitation4 = T("- Conference and chat are not available.");
        public string txtConsoleTrial_label1 = T("You are using the Console trial mode.");
        public string txtProTrial_ExpirationDate = T("Expiration date: ");
        public string txtProTrial_InstallationDate = T("Installation date: ");
        public string txtProTrial_label1 = T("You are using the Pro trial mode.");
        public string txtProTrial_label2 = T("The trial period is limited.");
        public string txtWrapUpStatus_NotReady = T("Not Ready");

        #endregion
    }
}
