/*
 * Holds, in one shared instance, every user-visible text of the application in the current
 * language, along with a few fixed identifiers, default numbers and Win32 keyboard constants. Each
 * text field is initialized by passing its English wording to T, which asks the language
 * controller for the translation, so every lookup happens while the instance is being constructed.
 * GetInstance creates that instance on first use under a lock, and ReloadConst replaces it under
 * the same lock after the language changes. Code that kept a reference to the old instance keeps
 * the old texts. Fields whose values are not passed through T read the same in every language.
 */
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
        /// <summary>
        /// The shared instance. It is null until the first GetInstance call, is replaced but never
        /// cleared by ReloadConst, and is only read or written while m_Lock is held.
        /// </summary>
        private static CConstant m_Instance = null;
        /// <summary>
        /// Guards m_Instance so that creation and replacement never overlap. The whole
        /// construction, including every text lookup, runs inside this lock, so other threads
        /// asking for the instance wait until it is complete.
        /// </summary>
        private static readonly object m_Lock = new object();

        #region Win32 keyboard input (SendInput)

        /// <summary>
        /// The value of the type field of a SendInput INPUT record that marks the record as
        /// keyboard input. As constants, these values are static and are not affected by
        /// ReloadConst.
        /// </summary>
        public const int INPUT_KEYBOARD = 1;
        /// <summary>
        /// The dwFlags bit that makes a keyboard input a key release; without it the record is a
        /// key press. For example, sending Ctrl+C takes four records: Ctrl down, C down, C up and
        /// Ctrl up, with this flag set on the last two.
        /// </summary>
        public const int KEYEVENTF_KEYUP = 0x0002;
        /// <summary>
        /// Virtual-key codes of the Shift and Control keys, used in the wVk field of a keyboard
        /// input.
        /// </summary>
        public const int VK_SHIFT = 0x10;
        public const int VK_CONTROL = 0x11;

        #endregion

        /// <summary>
        /// Creates the instance on first access and returns that same instance afterwards. The lock
        /// is taken on every access, not only the first, so a reader never receives an instance
        /// that ReloadConst is still building. The texts come from the language loaded at the
        /// moment of first access; a later language change appears only after ReloadConst.
        /// </summary>
        public static CConstant GetInstance
        {
            get
            {
                lock (m_Lock)
                {
                    // Only the first caller builds the instance. Callers that were waiting on the
                    // lock meanwhile find it already set and receive the same object.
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
            // Builds the new instance inside the lock, so GetInstance callers wait and then
            // receive the finished one. The old instance is left unchanged: any value a caller
            // wrote into its public fields is not carried over, and the new instance brings its
            // own CLoginDialog and default numbers.
            lock (m_Lock)
            {
                // If any text lookup throws during construction, the exception leaves this method
                // and m_Instance keeps the previous instance. GetInstance behaves the same way on
                // first use, leaving m_Instance null.
                m_Instance = new CConstant();
            }
        }

        /// <summary>
        /// Static so that field initializers can call it, since an initializer cannot use instance
        /// members. The English text is the key passed to GetText. Fields with the same wording,
        /// such as CL_RINGING, LB_RINGING and iconlbl_Ringing, therefore always receive the same
        /// translation, and changing a wording here changes the key that is looked up.
        /// </summary>
        private static string T(string strEnglish)
        {
            return LanguageControllerMain.GetInstance.GetText(strEnglish);
        }

        #region Numbers

        /// <summary>
        /// These are instance fields, not constants, so every new instance gets them again and
        /// ReloadConst restores these defaults. The values 1, 2 and 3 are distinct, so a single int
        /// can tell ADD, EDIT and REMOVE apart.
        /// </summary>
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

        /// <summary>
        /// A fixed identifier that is not passed through T, so it reads the same in every language.
        /// The same holds for EXTENSION_GROUP, EXTENSION_GROUP_MEMBER, FEATURE_LIST, PAGING_GROUP,
        /// SYSTEM_SPEED_DIAL, the TRUNK_GROUP and VM_GROUP fields, and the two file names.
        /// </summary>
        public string BROADCAST_GROUP_LIST = "BROADCAST_GROUP_LIST";
        /// <summary>
        /// Field initializers run in declaration order, each calling T once as the instance is
        /// built. The stored string does not follow a later language change until ReloadConst
        /// builds a new instance.
        /// </summary>
        public string BT_MEMOMESSAGE = T("Message");
        public string BU_BROWSE = T("Browse...");
        public string CALLPHONEHOME = T("Call Phone (Home)");
        public string CALLPHONEMOBILE = T("Call Phone (Mobile)");
        public string CALLPHONEOFFICE = T("Call Phone (Office)");
        public string CALLPHONESECRETARY = T("Call Phone (Secretary)");
        public string CA_APPNAME = T("Communication Assistant");
        public string CA_CLOSEWARNING = T("Do you want to exit the Communication Assistant?");
        public string CA_COMPACT = T("Compact");
        public string CA_CONTACTNAME = T("Contact Name");
        public string CA_DISCONNECT = T("Disconnected");
        public string CA_FULL = T("Full");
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
        public string CHAT_LBL_CHATCALLBACK = T("Chat call back");
        /// <summary>
        /// Starts with a space and has no subject, so a name goes in front of it. For example,
        /// "101" followed by this text gives "101 does not accept chats. The chat call back is
        /// cancelled.", provided the translation keeps the leading space.
        /// </summary>
        public string CHAT_MBX_CHATDISABLECBCANCEL = T(" does not accept chats. The chat call back is cancelled.");
        /// <summary>
        /// Starts with no space, unlike CHAT_MBX_CHATDISABLECBCANCEL, so any text put in front of
        /// it has to supply its own separator.
        /// </summary>
        public string CHAT_MBX_LOGINNOW = T("has logged in, but no more chat sessions can be opened now.");
        public string CL_COLUMN = T("Column");
        public string CL_DND = T("DND");
        public string CL_FORWARD = T("Forward");
        public string CL_ONTHEPHONE = T("On the phone");
        public string CL_RINGING = T("Ringing");
        public string CL_ROW = T("Row");
        public string CONF_ALLOWJOIN = T("Allow others to join");
        public string CONF_CGS_DELETE_GROUP = T("Delete the group");
        public string CONF_CGS_GROUP_BOX = T("Conference group");
        public string CONF_CGS_SAVE_GROUP = T("Save the group");
        public string CONF_CGS_TITLE = T("Conference Group Setting");
        public string CONF_CMP_EMPTYSLOT = T("Empty slot");
        /// <summary>
        /// Also starts with no space, so a name put in front of it needs its own separator before
        /// "wants to join".
        /// </summary>
        public string CONF_CMP_JOINMSG = T("wants to join. Allow?");
        public string CONF_CMP_NO = T("No");
        public string CONF_CMP_YES = T("Yes");
        /// <summary>
        /// Ends with a space, so CONF_CMW_CONTACTADMIN can follow it directly and the two read as
        /// one two-sentence message.
        /// </summary>
        public string CONF_CMW_ADMINSETTINGUPDATE = T("The conference settings of the PBX have been changed. ");
        public string CONF_CMW_CONTACTADMIN = T("Please contact your administrator.");
        public string CONF_CMW_EDITCONFSETTING = T("Edit Conference Setting");
        /// <summary>
        /// The 7 is fixed in the wording and therefore in the lookup key. A different limit needs a
        /// different text, and that text then has its own key.
        /// </summary>
        public string CONF_CMW_EXCEEDMEMBER = T("With sequential ringing a conference can have at most 7 members.");
        public string CONF_CMW_SERVERBUSY = T("The server is busy. Please try again later.");
        public string CONF_CRP_DISCONNECT = T("Disconnect");
        public string CONF_CRW_ADDNEWMEMBER = T("Add New Member");
        public string CONF_CRW_CONFPIN = T("PIN");
        public string CONF_CRW_SETTINGNAME = T("Setting name");
        public string CONF_DEFAULT_GROUP = T("Group");
        public string CONF_DEFAULT_PLEASEWAIT = T("Please wait...");
        public string CONF_DEFAULT_ROOM = T("Conference Room");
        public string CONF_MBX_ADDMEMBERGENERALERROR = T("The member could not be added to the conference.");
        public string CONF_MBX_CONFIRMCLOSEWITHOUTSAVE = T("Do you want to close without saving?");
        public string CONF_MBX_CONFIRMREMOVEMEMBER = T("Do you want to remove this member?");
        public string CONF_MBX_DELCONFIRM = T("Do you want to delete this conference setting?");
        public string CONF_MBX_EXCEEDMAXSAVEDGRP = T("No more conference settings can be saved.");
        public string CONF_MBX_FAILREQTOOTHERPARTY = T("The request to the other party failed.");
        public string CONF_MBX_NOTABLETOJOIN = T("You could not join the conference.");
        public string CONF_MBX_OWNEXTISNOTALLOW = T("Your own extension cannot be used here.");
        public string CONF_MBX_REPLACENEWMEMBERS = T("Do you want to replace the members with the new ones?");
        public string CONF_MBX_TRUNKBUSY = T("Outside line busy");
        public string CONF_MEMBERCONTROL_MUTE = T("Mute");
        public string CONF_MEMBERCONTROL_NORMAL = T("Normal");
        public string CRM_MBX_PATH_ACCESSDENIED = T("Access to the path is denied.");
        public string CRM_MBX_PATH_EMPTY = T("Please enter a path.");
        public string CRM_MBX_PATH_INVALID = T("The path is not valid.");
        public string DDD_AM = T("AM");
        public string DDD_FRI = T("Fri");
        public string DDD_MON = T("Mon");
        public string DDD_PM = T("PM");
        public string DDD_SAT = T("Sat");
        public string DDD_SUN = T("Sun");
        public string DDD_THU = T("Thu");
        public string DDD_TUE = T("Tue");
        public string DDD_WED = T("Wed");
        public string DG_ADDMEMBERTOCONF = T("Add member to conference");
        public string DG_ADDMEMBERTOCONF1 = T("Group Conference");
        public string DG_KEY2WAYREC = T("Record to Voice Mail");
        public string DG_KEYACCOUNT = T("Account");
        public string DG_KEYANSWER = T("Answer");
        public string DG_KEYAUTOPARK = T("Auto Park");
        public string DG_KEYCALLWAITTONE = T("Call waiting tone");
        public string DG_KEYCONFERENCE = T("Conference");
        public string DG_KEYCOPYCALL = T("Copy & Call <Global Key>");
        public string DG_KEYDOOR = T("Door");
        public string DG_KEYDTMFTONE = T("Send Tone (DTMF)");
        public string DG_KEYEFA = T("Send Flash (EFA)");
        public string DG_KEYFWDDND = T("Forward/Do Not Disturb");
        public string DG_KEYGROUPPAGE = T("Group Page");
        public string DG_KEYHOLD = T("Hold");
        public string DG_KEYLISTENIN = T("Listen in");
        public string DG_KEYMAKECALL = T("Move to Dial Box");
        public string DG_KEYMANUALPARK = T("Manual Park");
        public string DG_KEYMESSAGE = T("Message");
        public string DG_KEYOVERRIDE = T("Override(Conference)");
        public string DG_KEYPARKRETRIEVE = T("Park Retrieve");
        public string DG_KEYPICKUP = T("Pick Up");
        public string DG_KEYREDIAL = T("Redial");
        public string DG_KEYREDIRECT = T("Redirect");
        public string DG_KEYRELEASE = T("Release");
        public string DG_KEYSETCALLBACK = T("Set Call Back");
        public string DG_KEYSPEED = T("Speed Dial");
        public string DG_KEYSPLIT = T("Split");
        public string DG_KEYSTARTCHAT = T("Start Chat");
        public string DG_KEYTAKEOVER = T("Take Over");
        public string DG_KEYTRANSFER = T("Transfer");
        public string DG_KEYUNSCREENED = T("Automatic Unscreened Transfer for Operator Console");
        public string DG_KEYVMTRANS = T("Transfer to Voice Mail");
        public string DG_KEYWRITEMEMO = T("Write Memo");
        public string DG_MOVEFOCUSDOWN = T("Move Call focus(down)");
        public string DG_MOVEFOCUSUP = T("Move Call focus(up)");
        public string ES_ERROR_MSG = T("The PBX did not answer the extension setting request.");
        /// <summary>
        /// Ends with a space for the number that follows. For example, "Extension " plus "101"
        /// gives "Extension 101" when the translation keeps the space.
        /// </summary>
        public string ES_EXTENSION = T("Extension ");
        public string EXTENSION_GROUP = "EXTENSION_GROUP";
        public string EXTENSION_GROUP_MEMBER = "EXTENSION_GROUP_MEMBER";
        public string ErrMsg_APiFailureTitle = T("Request failed");
        public string ErrMsg_GroupPaging = T("Group paging is not possible while the phone is ringing.");
        public string ErrMsg_GroupPagingTitle = T("Group Paging");
        public string ErrMsg_InvalidPhoneType = T("The phone type is not valid.");
        public string ErrMsg_OperationFailed = T("The operation failed.");
        public string ErrMsg_TRSChange = T("The toll restriction could not be changed.");
        public string FEATURE_LIST = "FEATURE_LIST";
        /// <summary>
        /// File names are not translated, so they match the files on disk whatever language is
        /// loaded.
        /// </summary>
        public string FILE_CONFIGINI = "config.xml";
        public string FILE_VMACLIENTINI = "VMClient.ini";
        public string FLD_EDIT = T("Edit");
        public string FLD_MOVEUP = T("Move Up");
        public string FL_AVAILABLE = T("Available");
        /// <summary>
        /// The FL_EN_ fields hold the same wordings as FL_AVAILABLE through FL_WILLRETURNSOON, but
        /// untranslated. Names stored or compared through them stay the same in every language,
        /// while the FL_ fields without EN give the text to show.
        /// </summary>
        public string FL_EN_AVAILABLE = "Available";
        public string FL_EN_GONEHOME = "Gone Home";
        public string FL_EN_INAMEETING = "In a Meeting";
        public string FL_EN_NOTATMYDESK = "Not at My Desk";
        public string FL_EN_URGENT_ONLY = "Urgent Only";
        public string FL_EN_WILLRETURNSOON = "Will Return Soon";
        public string FL_GONEHOME = T("Gone Home");
        public string FL_INAMEETING = T("In a Meeting");
        public string FL_MODIFY = T("Modify");
        public string FL_NEWSETTING = T("New setting");
        public string FL_NOTATMYDESK = T("Not at My Desk");
        public string FL_OPTION = T("Option");
        public string FL_URGENT_ONLY = T("Urgent Only");
        public string FL_WILLRETURNSOON = T("Will Return Soon");
        public string FMCONTACTLISTGROUP_TITLE = T("Customize Contact List Groups");
        public string FMMYLISTGROUP_TITLE = T("Customize My List Tabs");
        public string FS_CLRFWDDND = T("Clear FWD/DND");
        public string FS_DND = T("DND");
        public string FS_DONOTDISTURB = T("Do Not Disturb");
        public string FS_EXTERNALCALLS = T("External calls");
        public string FS_FWDALL = T("FWD All Calls");
        public string FS_FWDBUSY = T("FWD Busy");
        public string FS_FWDBUSYNOANSWER = T("FWD Busy/No Answer");
        public string FS_FWDCALLDELAY = T("FWD after Delay");
        public string FS_FWDDND = T("FWD/DND");
        public string FS_FWDNOANSWER = T("FWD No Answer");
        public string FS_FWDPHONEHOME = T("FWD to Phone (Home)");
        public string FS_FWDPHONEMOBILE = T("FWD to Phone (Mobile)");
        public string FS_FWDPHONESECRETARY = T("FWD to Phone (Secretary)");
        public string FS_FWDVM = T("FWD to Voice Mail");
        public string FS_INTERNALCALLS = T("Internal calls");
        public string FS_NOFWDDND = T("No FWD/DND");
        /// <summary>
        /// The export and import filters pass the same English text, so they always share one
        /// translation.
        /// </summary>
        public string FT_CSVFILEEXPORT = T("CSV files");
        public string FT_CSVFILEIMPORT = T("CSV files");
        public string FT_SOUND = T("Sound files");
        public string GB_CONTACTLISTGROUP = T("Contact list group");
        public string ICD_INCOMING_GROUP = T("ICD Group");
        public string LBL_CONTACTLISTGROUP = T("Contact list group");
        public string LBL_DOOR = T("Door");
        public string LBL_DURATION = T("Duration");
        public string LBL_MOVEDOWN = T("Move Down");
        public string LBL_NEW = T("New");
        public string LBL_NONE = T("None");
        public string LBL_ONETOUCHDIAL = T("One-Touch Dial");
        public string LBL_ONPHONE = T("On the phone");
        public string LBL_PHONESECRETARY = T("Phone (Secretary)");
        public string LBL_SENSOR = T("Sensor");
        public string LBL_STARTTIME = T("Start Time");
        /// <summary>
        /// LB_1URL to LB_3URL have the same wordings as LB_T1URL to LB_T3URL, so each pair always
        /// translates alike.
        /// </summary>
        public string LB_1URL = T("1st URL");
        public string LB_2URL = T("2nd URL");
        public string LB_3URL = T("3rd URL");
        public string LB_ADDRESS = T("Address");
        public string LB_CALLFOR = T("Call for");
        public string LB_COMPANYNAME = T("Company Name");
        public string LB_CONTACTNAME = T("Contact Name");
        public string LB_CONTACTTYPE = T("Contact type");
        public string LB_DEPARTMENT = T("Department");
        public string LB_DIALINCORRECT = T("Incorrect number");
        public string LB_DIRECTIN = T("Direct In");
        public string LB_DONOTDISTURB = T("Do not disturb");
        public string LB_DOOR = T("Door");
        public string LB_DOORPHONEBUSY = T("Door phone busy");
        public string LB_EMAIL = T("E-mail");
        public string LB_EMAILTOSMS = T("E-mail to SMS");
        public string LB_FAX = T("Fax");
        public string LB_FIRSTNAME = T("First Name");
        public string LB_LANGFILES = T("Language files");
        public string LB_LASTNAME = T("Last Name");
        public string LB_LOCALALARMMSG = T("PBX local alarm:");
        public string LB_LOCATION = T("Location");
        public string LB_MEMO = T("Memo");
        public string LB_ONHOLD = T("On hold");
        public string LB_ONTHEPHONE = T("On the phone");
        public string LB_OUTSIDELINE = T("Outside Line");
        public string LB_PAGINGBUSY = T("Paging busy");
        public string LB_PAGINGINPROGRESS = T("Paging in progress");
        public string LB_PHONE = T("Phone");
        public string LB_PNHOME = T("Phone (Home)");
        public string LB_PNMOBILE = T("Phone (Mobile)");
        public string LB_PNOFFICE = T("Phone (Office)");
        public string LB_POSTCODE = T("Post Code");
        public string LB_RINGING = T("Ringing");
        public string LB_SECTION = T("Section");
        public string LB_SENSOR = T("Sensor");
        public string LB_T1URL = T("1st URL");
        public string LB_T2URL = T("2nd URL");
        public string LB_T3URL = T("3rd URL");
        public string LB_URL = T("URL");
        public string LB_VOICEMAIL = T("Voice Mail");
        public string MBX_CALDAPFAILACQUISITION = T("The LDAP server information could not be acquired from the CA server.");
        public string MBX_CANCEL = T("Cancel");
        public string MBX_CANNOTDELETETOPLIST = T("The first group cannot be deleted.");
        public string MBX_CG_CONFIRMATIONMSG = T("Do you want to delete this contact list group?");
        public string MBX_CHAT_FAILESTABLISHCHAT = T("The chat could not be started.");
        /// <summary>
        /// The 4 is fixed in the wording of this text and of MBX_CHAT_PARTYREACH4CHATSESSION, and
        /// therefore in both lookup keys.
        /// </summary>
        public string MBX_CHAT_OWNREACH4CHATSESSION = T("You already have 4 chat sessions open.");
        public string MBX_CHAT_PARTYLOGOFF = T("The other party has logged out.");
        public string MBX_CHAT_PARTYNOTLOGIN = T("The other party is not logged in.");
        public string MBX_CHAT_PARTYREACH4CHATSESSION = T("The other party already has 4 chat sessions open.");
        public string MBX_CHAT_UNABLEESTABLISHCHATWITHOWN = T("You cannot chat with your own extension.");
        public string MBX_CHAT_UNKNOWERROR = T("An unknown error occurred.");
        public string MBX_CLOSE = T("Close");
        public string MBX_CONCURRENCYERR = T("The data was changed at the same time by another process.");
        /// <summary>
        /// MBX_CONTACTDELETE1 and MBX_CONTACTDELETE2 wrap a contact name, and the spaces at the
        /// joins belong to these texts. For example, MBX_CONTACTDELETE1 + "Sales" +
        /// MBX_CONTACTDELETE2 gives "Do you want to delete Sales from the contact list?".
        /// </summary>
        public string MBX_CONTACTDELETE1 = T("Do you want to delete ");
        public string MBX_CONTACTDELETE2 = T(" from the contact list?");
        public string MBX_CONTACTDELETE3 = T("Do you want to delete the selected contacts");
        public string MBX_CONTACTDELETENOTICE = T("Common contacts cannot be deleted here; only the other selected contacts are deleted.");
        /// <summary>
        /// Begins with a space so it can follow a contact name directly.
        /// </summary>
        public string MBX_CONTACTDELETESUCCESS = T(" has been deleted.");
        public string MBX_CONTACTNAMEEMPTY = T("Please enter a contact name.");
        /// <summary>
        /// MBX_CONTACTREACHLIMIT1 and MBX_CONTACTREACHLIMIT2 wrap the limit number. With a limit of
        /// 500 they give "The contact list is full: it holds at most 500 contacts."
        /// </summary>
        public string MBX_CONTACTREACHLIMIT1 = T("The contact list is full: it holds at most ");
        public string MBX_CONTACTREACHLIMIT2 = T(" contacts.");
        public string MBX_CSVEXPORTFAIL = T("The contacts could not be saved to the file.");
        public string MBX_CSVEXPORTSUCCESS = T("The contacts have been saved to the file.");
        public string MBX_CSVIMPORTCONFIRMATION = T("The contacts of the file will be added to the contact list. Do you want to continue?");
        public string MBX_CSVIMPORTFAIL = T("The CSV file could not be read.");
        public string MBX_DELETE = T("Delete");
        public string MBX_DRAGINCONTACTEXCEEDLIMIT = T("The contacts cannot be added: the tab would hold more contacts than it may.");
        public string MBX_ENTERASETTING = T("Please enter a setting.");
        public string MBX_FAILHANGUPCALL = T("The call could not be released.");
        public string MBX_FAILMAKECALL = T("The call could not be made.");
        public string MBX_FAILTOLAUNCHVMA = T("The VM Assistant could not be started.");
        public string MBX_FEATURENOTAVAILABLE = T("This feature is not available.");
        public string MBX_HEADER = T("Supervisor");
        public string MBX_ILINKCONNFAIL = T("The connection to the CRM link failed.");
        public string MBX_ILINKCONNLOST = T("The connection to the CRM link was lost.");
        public string MBX_IMAGEFILEEMPTY = T("Please select an image file.");
        public string MBX_IMAGEFILENOTVALID = T("The image file is not valid.");
        public string MBX_INPUTVALIDATIONERROR = T("The value is not valid.");
        /// <summary>
        /// Same wording as MBX_MAXLENGTHREACHED, so both always show the same translation.
        /// </summary>
        public string MBX_INVALIDBYTE = T("The text is too long.");
        public string MBX_INVALIDFILEPATH = T("The file does not exist.");
        public string MBX_INVALIDPHONENUM = T("The phone number is invalid.");
        public string MBX_INVALIDRANGE = T("The value is out of range.");
        public string MBX_INVALIDWIDTH = T("The width is not valid.");
        public string MBX_MAXIMUMCONTACTGROUP = T("No more contact list groups can be added.");
        public string MBX_MAXIMUMMYLISTGROUP = T("No more My List tabs can be added.");
        public string MBX_MAXLENGTHREACHED = T("The text is too long.");
        public string MBX_MYLISTCONFIRMATIONMSG = T("Do you want to delete this My List tab and its contacts?");
        public string MBX_OK = T("OK");
        public string MBX_PASSWORDCHANGED = T("The password has been changed.");
        public string MBX_PASSWORDCOMPLEXITY = T("The password does not meet the complexity requirements.");
        public string MBX_PASSWORDFAILED = T("The password is incorrect.");
        public string MBX_PASSWORDMISMATCH = T("The passwords do not match.");
        public string MBX_PATHNOTSAVE = T("The path has not been saved.");
        public string MBX_PBXCONNECTED = T("Connected to the PBX.");
        public string MBX_PBXCOPYERR = T("The PBX extension list could not be copied.");
        public string MBX_PBXCPYCANTPROCEED = T("The file could not be read. Please try again.");
        public string MBX_PBXEXTENSIONDUPLICATE = T("All PBX extensions are already in the contact list.");
        public string MBX_PCSOUNDDEVICEERROR = T("No sound device is available on this PC.");
        public string MBX_SAVESETTINGS = T("Do you want to save the settings?");
        public string MBX_SD_ILLEGALREQ = T("The PBX refused the request.");
        public string MBX_SMSMAXLIMIT = T("The SMS addresses are longer than 256 characters.");
        public string MBX_SOUNDFILEEMPTY = T("Please select a sound file.");
        public string MBX_SOUNDFILENOTVALID = T("The sound file is not valid.");
        public string MBX_SUPERVISORDISABLE = T("The ICD group cannot be monitored. The Communication Assistant will log out.");
        public string MBX_UNABLEDELETEUSERPROFILE = T("The user profile could not be deleted.");
        public string MBX_UNABLELOADUSERPROFILE = T("The user profile could not be loaded.");
        public string MBX_UNABLESETUSERPROFILE = T("The user profile could not be saved.");
        public string MBX_VALIDATIONERROR = T("The language file is not valid");
        public string MBX_XMLIMPORTFAIL = T("The XML file could not be read.");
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
        public string MXBMSG_CALLNG = T("This number cannot be called.");
        public string MXBMSG_CONFLICTSERVER = T("The CA server conflicts with another server of the network.");
        public string MXBMSG_NoAvailableContactExport = T("There are no contacts to save.");
        public string OB_LEAVEVOICEMESSAGE = T("Leave voice message");
        public string OB_MORE = T("More");
        public string OLG_OUTSIDELINEGROUPONMENUSTRIP = T("Outside line group");
        public string PAGING_GROUP = "PAGING_GROUP";
        public string PB_CA_ACQ_FAIL = T("Data acquisition failed.");
        public string PP_LOGIN = T("Login");
        public string PP_LOGOUT = T("Logout");
        public string RCM_ACCESSWEB = T("Access Web");
        public string RCM_ADDNEWCONATCT = T("Add New Contact");
        public string RCM_ADDTOMYLIST = T("Add to My List");
        /// <summary>
        /// These have the same wordings as CALLPHONEHOME to CALLPHONESECRETARY, and the
        /// RCM_TRANSFER_TO_ fields below match the TRANSFER_TO_ fields, so each pair shares one
        /// translation.
        /// </summary>
        public string RCM_CALLPHONEHOME = T("Call Phone (Home)");
        public string RCM_CALLPHONEMOBILE = T("Call Phone (Mobile)");
        public string RCM_CALLPHONEOFFICE = T("Call Phone (Office)");
        public string RCM_CALLPHONESECRETARY = T("Call Phone (Secretary)");
        public string RCM_COPYFROMPBXEXTLIST = T("Copy from PBX extension list");
        public string RCM_DELETECONATCT = T("Delete Contact");
        public string RCM_PICKUPCALL = T("Pick Up Call");
        public string RCM_SAVECONTACTTOCSV = T("Save contact list to file");
        public string RCM_SENDEMAIL = T("Send E-mail");
        public string RCM_SENDSMS = T("Send SMS");
        public string RCM_STARTCHAT = T("Start Chat");
        public string RCM_TRANSFERCONTACTFROMCSV = T("Transfer contact list from file");
        public string RCM_TRANSFER_TO_PHONEHOME = T("Transfer to Phone (Home)");
        public string RCM_TRANSFER_TO_PHONEMOBILE = T("Transfer to Phone (Mobile)");
        public string RCM_TRANSFER_TO_PHONEOFFICE = T("Transfer to Phone (Office)");
        public string RCM_TRANSFER_TO_SECRETARY = T("Transfer to Phone (Secretary)");
        public string RCM_VIEWANDMODIFY = T("View and Modify");
        public string RCM_VIEWTHISCONTACT = T("View This Contact");
        public string ST_EXIT = T("Exit");
        public string ST_SHOW = T("Show");
        public string SYSTEM_SPEED_DIAL = "SYSTEM_SPEED_DIAL";
        public string TN_COMPANY = T("Company");
        public string TN_CONTACT = T("Contact");
        public string TN_GENERAL = T("General");
        public string TN_POPUP = T("Pop-up");
        public string TRANSFER_TO_PHONEHOME = T("Transfer to Phone (Home)");
        public string TRANSFER_TO_PHONEMOBILE = T("Transfer to Phone (Mobile)");
        public string TRANSFER_TO_PHONEOFFICE = T("Transfer to Phone (Office)");
        public string TRANSFER_TO_SECRETARY = T("Transfer to Phone (Secretary)");
        public string TRUNK_GROUP_LIST = "TRUNK_GROUP_LIST";
        public string TRUNK_GROUP_MEMBER = "TRUNK_GROUP_MEMBER";
        public string TS_RECORDVM = T("Record Voice Message");
        public string TS_STOPRECORDVM = T("Stop Recording");
        public string UM_WEBMCURL_INVALID = T("The web maintenance URL is not valid.");
        public string VM_GROUP_MEMBER = "VM_GROUP_MEMBER";
        /// <summary>
        /// "Log in" and "Login" are different keys, so btn_Log_in and btn_Login can translate
        /// differently. btn_Login and PP_LOGIN share "Login" and always match.
        /// </summary>
        public string btn_Log_in = T("Log in");
        public string btn_Log_out = T("Log out");
        public string btn_Login = T("Login");
        public string btn_Logout = T("Logout");
        public string chkbox_ICDGroup = T("ICD group");
        public string iconlbl_Fail = T("Fail");
        public string iconlbl_Idle = T("Idle");
        public string iconlbl_Ringing = T("Ringing");
        public string lbl_GroupSelection = T("Group");
        /// <summary>
        /// Each limitation line below begins with "- " in its English wording. The dash is part of
        /// the lookup key, so each translation carries its own bullet.
        /// </summary>
        public string txtBasicMode_Label1 = T("You are logged in in Basic mode.");
        public string txtBasicMode_Limitation1 = T("- Contact list operations are limited.");
        public string txtBasicMode_Limitation2 = T("- Call history is not available.");
        public string txtBasicMode_Limitation3 = T("- Presence information is not shown.");
        public string txtBasicMode_Limitation4 = T("- Conference and chat are not available.");
        public string txtConsoleTrial_label1 = T("You are using the Console trial mode.");
        /// <summary>
        /// Both texts end in ": " so a date can follow them directly.
        /// </summary>
        public string txtProTrial_ExpirationDate = T("Expiration date: ");
        public string txtProTrial_InstallationDate = T("Installation date: ");
        public string txtProTrial_label1 = T("You are using the Pro trial mode.");
        public string txtProTrial_label2 = T("The trial period is limited.");
        /// <summary>
        /// A new text is added as a field like this one. It is looked up the next time the instance
        /// is constructed, and it follows ReloadConst only when read through GetInstance rather
        /// than through a stored reference.
        /// </summary>
        public string txtWrapUpStatus_NotReady = T("Not Ready");

        #endregion
    }
}
