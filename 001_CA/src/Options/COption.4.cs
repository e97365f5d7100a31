/*
 * Builds the options dialog, fills every page from the stored settings and writes them back. The
 * constructor creates one tree node per page panel and loads all pages into v_temp. It then copies
 * v_temp into v_localSetting as the baseline and opens the page shown last. GetFormValueToStruct
 * rereads the controls into v_temp, and IsScreenValueChanged compares that with the baseline field
 * by field. Save writes the option and app-info rows, the changed dial modification and shortcut
 * rows, the network server marks and the registry values, then pushes runtime values into
 * CDataBuffer and CData. Grid contents take part in the comparison as flattened strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CA.Common;
using CA.Contact_List;
using CA.DataAccess;
using CA.DataBase;
using CA.Main;
using ClientEngine.DataStructure;
using Components.CCustomButton;
using Components.CCustomItems;
using Components.CDialog;
using Components.CForm;
using GlobalData;
using GlobalData.DataStructure;
using LanguageController;
using LoggerIF;
using Microsoft.Win32;

namespace CA.Options
{
    /// <summary>
    /// Constructor, state and the save side of the options dialog: the form values are read into
    /// v_temp (GetFormValueToStruct), compared with the values it opened with (v_localSetting),
    /// checked (IsValid) and written to the option/app-info tables, the dial modification table,
    /// the shortcut tables and the registry (Save).
    /// </summary>
    public partial class COption : CABaseForm
    {
        #region Types
        /// <summary>
        /// Result of IsValid; each error has its own message in CheckAndSave.
        /// </summary>
        private enum ErrorType
        {
            /// <summary>
            /// noError is the only value meaning success; each other value selects one message and,
            /// through nodeSelection, one page.
            /// </summary>
            noError,
            OptionError,
            myContactError,
            MacroError_Empty,
            MacroError_Invalid,
            MacroError_AccessDenied,
            UM_WebmcURLInvalid,
            Invalid_Byte,
            OutlookPresenceWidth_Invalid
        }

        /// <summary>
        /// The values of every page as one set. v_localSetting holds the values the dialog
        /// opened with; v_temp the values on the form (and the page shown last).
        /// </summary>
        public class OptionSetting
        {
            /// <summary>
            /// The initial values are the defaults; LoadFormValues passes the same defaults to
            /// ToInt and ToBool, so a missing column leaves them unchanged.
            /// </summary>
            public int iSelectedLang = 0;
            public string strPreLang = "";
            public string strAddLang = "";
            public int iMinApp = 0;
            public int iCallPopUp = 0;
            public int iIconDisplay = 0;
            public bool bAutoTransfer = true;
            public bool bUnscreenedTransfer = false;
            public bool bICDHistory = false;
            public bool bCallCtrlPopUp = true;
            public int iSearchFormat = 1;
            public int iCCDisplayMode = 0;
            public bool bContactNameAutoUpdate = false;
            public bool bRemoveFirstDigit = true;
            public bool biLink = false;
            /// <summary>
            /// Unassigned, so these start as false, the same default LoadFormValues uses for the
            /// sound check boxes.
            /// </summary>
            public bool bSoundOutside, bSoundIntercom, bSoundDoorphone, bSoundSensor;
            public string strSoundOutside = "", strSoundIntercom = "", strSoundDoorphone = "", strSoundSensor = "";
            public string strVM = "";
            public bool bVMAuto = false;
            public bool bVMAUse = true;
            public bool bIsUMSelected = false;
            public string strUMIPAddress = "", strUMMailbox = "", strUMPwd = "", strUMWebmcURL = "";
            public int iUMTimerIndex = 0;
            public int iDMMinDigit = 7;
            public bool bDMRemoveZero = true;
            public string strDMOthers = "";
            /// <summary>
            /// strDialModification, strKeyMapping and strNetworkServer hold a grid flattened to
            /// text. They exist only so that two settings can be compared with != in
            /// IsScreenValueChanged and Save.
            /// </summary>
            public string strDialModification = "";
            public bool bPBXAlarm = false;
            public string strPBXEmail = "", strPBXMailTitle = "";
            public bool bAutoLogin = false;
            public bool bAutoMin = false;
            public string strKeyMapping = "";
            public string strNetworkServer = "";
            public bool bMacroEnable = false;
            public int iMacroFormat = 0;
            public string strMacroPath = "";
            public int iOutlookPresenceWidth = 300;
            public bool bWhiteTheme = false;
            /// <summary>
            /// Index into m_Pages, stored as Option_Sheet; ShowPage and nodeSelection keep it
            /// current.
            /// </summary>
            public int iLastPrevPage = 0;

            /// <summary>
            /// MemberwiseClone gives a fully independent copy here, because every field is a value
            /// type or an immutable string.
            /// </summary>
            public OptionSetting Copy()
            {
                return (OptionSetting)this.MemberwiseClone();
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Raised while the key-assign box gets (true) or loses (false) the focus, so the main
        /// screen releases its global hot key meanwhile.
        /// </summary>
        public event EventHandler<EventArgs<bool>> keyAssign_AssignKeyFocusEvent;
        /// <summary>
        /// Raised when the dialog closes so the main screen registers the global key again.
        /// </summary>
        public event EventHandler saveGlobalKey;
        /// <summary>
        /// Raised after the user changed the language and every open window was translated.
        /// </summary>
        public static event EventHandler LanguageUpdated;

        /// <summary>
        /// While true, closing the window asks whether to save changes.
        /// </summary>
        public bool bClose = true;
        /// <summary>
        /// Set when the program shuts down while the dialog is open: it then closes without asking.
        /// </summary>
        public bool bIsShutDown = false;
        /// <summary>
        /// Baseline for change detection: set once at the end of the constructor to a copy of
        /// v_temp. IsScreenValueChanged and Save compare against it.
        /// </summary>
        public OptionSetting v_localSetting = new OptionSetting();
        /// <summary>
        /// Working copy: GetFormValueToStruct rewrites it from the controls, and page changes write
        /// iLastPrevPage into it.
        /// </summary>
        private OptionSetting v_temp = new OptionSetting();

        private const string MACRO_REGKEY = @"SOFTWARE\Lorvolin\MACROSETTING\";
        private const string THEME_REGKEY = @"SOFTWARE\Lorvolin\THEMESETTING\";

        private bool bIsMediaPlaying = true;
        private bool initSoundDevSuccess = true;
        private bool isTabKeySend = false;
        private bool m_isOptionScreenShown = false;
        /// <summary>
        /// Cleared by LANDisconnectedEvent; ChangeUserPwd then returns false for every request.
        /// </summary>
        private bool m_bLANConnected = true;
        /// <summary>
        /// Set the first time page 8 (My Contact) is shown and never cleared in this file.
        /// IsUserProfileValueChanged counts My Contact as changed only after that.
        /// </summary>
        private bool m_bMyContactPageShown = false;
        private string m_imageInvalidErrorMsg = "";
        private string strSoundFileName = "";
        private int rowIndex = 0;
        private int columnIndex = 0;
        private CustomButton btn_Play = null;
        private CKeyAssign keyAssign = null;
        private CMessageBox mbOptions = null;
        private CContactList myContact = null;
        private CCentralizedVMSetting Fm_CentralizedVM = null;
        private CDataStrucServerInfor.GetCAServerUserProfile CAserverUserprofile = null;
        private VoiceMailController _voiceMailController = null;
        /// <summary>
        /// Copy of the global server list, rebuilt by LoadNetworkServer.
        /// </summary>
        private List<CDataStrucServerInfor.OtherCAServersInfo> lstNetworkServer = null;
        /// <summary>
        /// Same list without the own server. Its order matches the rows of dgvNetworkServer and the
        /// characters of strNetworkServer, and Save relies on that match.
        /// </summary>
        private List<CDataStrucServerInfor.OtherCAServersInfo> lstFilteredNetworkServer = null;
        /// <summary>
        /// The table the dial modification grid was loaded from; Save writes grid rows back into it
        /// by position.
        /// </summary>
        private DataTable m_dtblDialModification = null;
        /// <summary>
        /// m_PageNodes and m_Pages are parallel arrays: node i carries Tag i and shows panel i.
        /// </summary>
        private TreeNode[] m_PageNodes = null;
        private Panel[] m_Pages = null;
        #endregion

        public COption()
        {
            InitializeComponent();
            // This order defines the page indexes used by ShowPage, nodeSelection, the stored
            // Option_Sheet and the pageNames array in InitLanguage. All of these must change
            // together (for example 8 = My Contact, 10 = Network Server, 11 = schedule keywords).
            m_Pages = new Panel[] { pnlDisplay, pnlReference, pnlSounds, pnlVoiceMail, pnlLogonAndSecurity, pnlKeyMapping,
                                    pnlDailModification, pnlPBXSystemAlarm, pnlMyContact, pnlMacro, pnlNetworkServer,
                                    pnlMsExchange, pnlOutlookIntegration, pnlAbout };
            m_PageNodes = new TreeNode[m_Pages.Length];
            for (int i = 0; i < m_Pages.Length; i++)
            {
                // The Tag holds the page index, so tvOptions_AfterSelect can map a clicked node to
                // its panel without searching.
                m_PageNodes[i] = new TreeNode();
                m_PageNodes[i].Tag = i;
                tvOptions.Nodes.Add(m_PageNodes[i]);
            }

            _voiceMailController = new VoiceMailController();
            parseCaServerUserProfile();
            // Must follow the node loop, because InitLanguage sets the text of every entry in
            // m_PageNodes.
            InitLanguage();
            LoadUserSettings();

            // Pages the current mode does not have are taken out of the list.
            if (!CDataBuffer.boIsServerMode)
            {
                // Only the tree nodes are removed; the panels stay in m_Pages. ShowPage sends a
                // request for a removed page to page 0.
                tvOptions.Nodes.Remove(m_PageNodes[8]);
                tvOptions.Nodes.Remove(m_PageNodes[10]);
                tvOptions.Nodes.Remove(m_PageNodes[11]);
            }
            else
            {
                initMyContact();
            }

            // LoadFormValues ends with GetFormValueToStruct while the shortcut and network server
            // grids are still empty. Their flattened text is therefore put into v_temp again after
            // they are filled, before the baseline copy.
            LoadFormValues();
            LoadKeyMapping();
            v_temp.strKeyMapping = GetKeyMappingText();
            LoadNetworkServer();
            v_temp.strNetworkServer = GetNetworkServerText();
            // From here on any difference between v_temp and v_localSetting counts as a user
            // change.
            v_localSetting = v_temp.Copy();
            if (CDataBuffer.g_lstOtherCAServersInfoList != null)
            {
                // Subscribed only when a server list exists; the handler copes with calls from
                // other threads and after the form is disposed.
                clsNetworkOperationData.m_singleton.updateOptionNetworkServer += UpdateNetworkServerStatus;
            }

            this.axWindowsMediaPlayer1.PlayStateChange += Option_PlayStateChanged;
            this.axWindowsMediaPlayer1.ErrorEvent += Option_PlayStateError;
            this.axWindowsMediaPlayer1.MediaError += Option_MediaError;

            // The dialog opens on the page shown last time.
            ShowPage(v_temp.iLastPrevPage);
        }

        #region Language
        public override void InitLanguage()
        {
            base.InitLanguage();
            LanguageControllerMain lang = LanguageControllerMain.GetInstance;
            this.CTitleText = lang.GetText("Options");
            this.Text = this.CTitleText;
            // Same order as m_Pages: entry i names page i. The list must stay as long as
            // m_PageNodes or the loop below fails.
            string[] pageNames = { "Display", "Preference", "Sounds", "Voice Mail", "Logon and Security", "Key Mapping",
                                   "Dial Modification", "PBX System Alarm", "My Contact", "Macro", "Network Server",
                                   "Schedule Keyword Mapping", "Outlook Integration", "About" };
            for (int i = 0; i < m_PageNodes.Length; i++)
            {
                m_PageNodes[i].Text = lang.GetText(pageNames[i]);
            }
            // Walks the whole control tree, not just the direct children, so controls inside page
            // panels and group boxes are translated too.
            foreach (Control ctrl in GetAllControls(this))
            {
                // The designer keeps each control's English text in its Tag.
                string strEnglish = ctrl.Tag as string;
                if (!string.IsNullOrEmpty(strEnglish))
                {
                    ctrl.Text = lang.GetText(strEnglish);
                }
            }
            // Grid column headers are not controls and have no Tag, so they are translated one by
            // one.
            dgvKeyMappings.Columns[1].HeaderText = lang.GetText("Function");
            dgvKeyMappings.Columns[2].HeaderText = lang.GetText("Assigned Key");
            dgvDialModification.Columns["dcLeadDialtoRemove"].HeaderText = lang.GetText("Leading Digits to Remove");
            dgvDialModification.Columns["dcAddedNum"].HeaderText = lang.GetText("Number to Add");
            dgvNetworkServer.Columns[0].HeaderText = lang.GetText("Server Name");
            dgvNetworkServer.Columns[1].HeaderText = lang.GetText("IP Address");
            dgvNetworkServer.Columns[2].HeaderText = lang.GetText("Status");
            dgvNetworkServer.Columns[3].HeaderText = lang.GetText("Connect");
        }

        /// <summary>
        /// Depth-first, parent before its children, building a fresh list on each call.
        /// </summary>
        private static List<Control> GetAllControls(Control parent)
        {
            List<Control> all = new List<Control>();
            foreach (Control c in parent.Controls)
            {
                all.Add(c);
                all.AddRange(GetAllControls(c));
            }
            return all;
        }
        #endregion

        #region Pages
        private void tvOptions_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The Tag check skips nodes that carry no page index.
            if (e.Node != null && e.Node.Tag is int)
            {
                ShowPage((int)e.Node.Tag);
            }
        }

        private void ShowPage(int iPage)
        {
            // Falls back to page 0 for an out-of-range index (for example a stored Option_Sheet
            // from a larger page list) and for pages whose node was removed in client mode.
            if (iPage < 0 || iPage >= m_Pages.Length || !tvOptions.Nodes.Contains(m_PageNodes[iPage]))
            {
                iPage = 0;
            }
            // All panels are hidden first, so exactly one page is visible afterwards.
            setPnlVisibleToFalse();
            m_Pages[iPage].Visible = true;
            m_Pages[iPage].BringToFront();
            v_temp.iLastPrevPage = iPage;
            // OR-assignment, so once the My Contact page has been shown the flag stays set.
            m_bMyContactPageShown |= (iPage == 8);
            // Setting SelectedNode to another node raises AfterSelect, which calls ShowPage again
            // with the same index. That call finds the node already selected and stops here, so
            // the guard ends the recursion.
            if (tvOptions.SelectedNode != m_PageNodes[iPage])
            {
                tvOptions.SelectedNode = m_PageNodes[iPage];
            }
        }

        /// <summary>
        /// Selects the tree entry of the page that holds an error.
        /// </summary>
        private void nodeSelection(CEnum.CAOptions option)
        {
            // OP_DISPLAY and any option not listed here go to page 0. Assigning SelectedNode
            // raises AfterSelect, and that call to ShowPage actually shows the panel.
            int iPage = 0;
            switch (option)
            {
                case CEnum.CAOptions.OP_DISPLAY: iPage = 0; break;
                case CEnum.CAOptions.OP_SOUNDS: iPage = 2; break;
                case CEnum.CAOptions.OP_VOICEMAIL: iPage = 3; break;
                case CEnum.CAOptions.OP_MYCONTACT: iPage = 8; break;
                case CEnum.CAOptions.OP_MACRO: iPage = 9; break;
                case CEnum.CAOptions.OP_MSEXCHANGE: iPage = 11; break;
                case CEnum.CAOptions.OP_OUTLOOKINTEGRATION: iPage = 12; break;
            }
            v_temp.iLastPrevPage = iPage;
            tvOptions.SelectedNode = m_PageNodes[iPage];
        }
        #endregion

        #region Load
        /// <summary>
        /// Fills every page from the option and app-info tables, the dial modification table,
        /// the registry and the server profile.
        /// </summary>
        private void LoadFormValues()
        {
            // s is the same object as v_temp, not a copy, so every assignment goes straight into
            // the working set.
            OptionSetting s = v_temp;
            // Values are read only when Find succeeds; otherwise v_temp keeps the defaults of
            // OptionSetting.
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                s.iSelectedLang = ToInt(CWrapManager.Get("SELECTED_LANG"), 0);
                s.strPreLang = ToStr(CWrapManager.Get("PRE_LANG"));
                s.strAddLang = ToStr(CWrapManager.Get("ADD_LANG"));
                s.iMinApp = ToInt(CWrapManager.Get("Min_App"), 0);
                s.iCallPopUp = ToInt(CWrapManager.Get("Call_PopUp"), 0);
                s.iIconDisplay = ToInt(CWrapManager.Get("IconDisplay"), 0);
                s.bAutoTransfer = ToBool(CWrapManager.Get("P_Auto_Transfer"), true);
                s.bUnscreenedTransfer = ToBool(CWrapManager.Get("P_Unscreened_Transfer"), false);
                s.bICDHistory = ToBool(CWrapManager.Get("P_ICD_History"), false);
                s.bCallCtrlPopUp = ToBool(CWrapManager.Get("CallCtrl_PopUp"), true);
                s.iSearchFormat = ToInt(CWrapManager.Get("Option_SearchDial"), 1);
                s.iCCDisplayMode = ToInt(CWrapManager.Get("CC_DiplayMode"), 0);
                s.bContactNameAutoUpdate = ToBool(CWrapManager.Get("ContactNameAutoUpdate"), false);
                s.bRemoveFirstDigit = ToBool(CWrapManager.Get("RemoveFirstDigit"), true);
                s.biLink = ToBool(CWrapManager.Get("iLink"), false);
                s.bSoundOutside = ToBool(CWrapManager.Get("S_Outside_Chkbox"), false);
                s.strSoundOutside = ToStr(CWrapManager.Get("S_Outside"));
                s.bSoundIntercom = ToBool(CWrapManager.Get("S_Intercom_ChkBox"), false);
                s.strSoundIntercom = ToStr(CWrapManager.Get("S_intercom"));
                s.bSoundDoorphone = ToBool(CWrapManager.Get("S_Doorphone_Chkbox"), false);
                s.strSoundDoorphone = ToStr(CWrapManager.Get("S_Doorphone"));
                s.bSoundSensor = ToBool(CWrapManager.Get("S_Sensor_ChkBox"), false);
                s.strSoundSensor = ToStr(CWrapManager.Get("S_Sensor"));
                s.strVM = ToStr(CWrapManager.Get("VM"));
                s.bVMAuto = ToBool(CWrapManager.Get("VM_Auto"), false);
                s.bVMAUse = ToBool(CWrapManager.Get("VMA_Use"), true);
                s.bIsUMSelected = ToBool(CWrapManager.Get("IsUMSelected"), false);
                s.strUMIPAddress = ToStr(CWrapManager.Get("UM_IPAddress"));
                s.strUMMailbox = ToStr(CWrapManager.Get("UM_Mailbox"));
                s.strUMPwd = ToStr(CWrapManager.Get("UM_Pwd"));
                s.iUMTimerIndex = ToInt(CWrapManager.Get("UM_TimerIndex"), 0);
                s.strUMWebmcURL = ToStr(CWrapManager.Get("UM_WebmcURL"));
                s.iDMMinDigit = ToInt(CWrapManager.Get("DM_Min_Digit"), 7);
                s.bDMRemoveZero = ToBool(CWrapManager.Get("DM_Remove_Zero"), true);
                s.strDMOthers = ToStr(CWrapManager.Get("DM_Others"));
                s.bPBXAlarm = ToBool(CWrapManager.Get("PBX_Chkbox"), false);
                s.strPBXEmail = ToStr(CWrapManager.Get("PBX_Email"));
                s.strPBXMailTitle = ToStr(CWrapManager.Get("PBX_MailTitle"));
                s.bAutoMin = ToBool(CWrapManager.Get("AutoMin"), false);
                s.iOutlookPresenceWidth = ToInt(CWrapManager.Get("Outlook_PresenceWidth"), 300);
                s.iLastPrevPage = ToInt(CWrapManager.Get("Option_Sheet"), 0);
            }
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                // Auto_Login is stored as an integer, and only the value 1 turns auto-login on.
                s.bAutoLogin = ToInt(CWrapManager.Get("Auto_Login"), 0) == 1;
            }

            // The registry value wins; the running theme in CData.ThemeSetting is used only when
            // the key does not exist.
            RegistryKey rKey = Registry.CurrentUser.OpenSubKey(THEME_REGKEY);
            if (rKey != null)
            {
                s.bWhiteTheme = ToInt(rKey.GetValue("THEMESETTING"), 0) == 1;
                rKey.Close();
            }
            else
            {
                s.bWhiteTheme = CData.ThemeSetting == CData.Theme.White;
            }
            // With no macro key, the macro fields keep their defaults: disabled, format 0, empty
            // path.
            rKey = Registry.CurrentUser.OpenSubKey(MACRO_REGKEY);
            if (rKey != null)
            {
                s.bMacroEnable = ToInt(rKey.GetValue("ENABLE"), 0) == 1;
                s.iMacroFormat = ToInt(rKey.GetValue("FORMAT"), 0);
                s.strMacroPath = ToStr(rKey.GetValue("PATH"));
                rKey.Close();
            }

            // Display
            cboPreLanguage.Items.Clear();
            // No language file in the language folder gives no list.
            object[] languages = CLanguageHandler.GetAvailableLanguage();
            // When there is no list the combo stays empty, and the selection fallback below also
            // finds nothing to select.
            if (languages != null)
            {
                cboPreLanguage.Items.AddRange(languages);
            }
            cboPreLanguage.DisplayMember = "DESC";
            // The last item whose ID matches wins. With no match, SelectedIndex stays -1 and is
            // handled just below.
            for (int i = 0; i < cboPreLanguage.Items.Count; i++)
            {
                CEnum.LangComboBox item = cboPreLanguage.Items[i] as CEnum.LangComboBox;
                if (item != null && item.ID == s.strPreLang)
                {
                    cboPreLanguage.SelectedIndex = i;
                }
            }
            if (cboPreLanguage.SelectedIndex < 0 && cboPreLanguage.Items.Count > 0)
            {
                cboPreLanguage.SelectedIndex = 0;
            }
            rdoAddLanguage.Checked = s.iSelectedLang == 1;
            rdoPreLanguage.Checked = s.iSelectedLang != 1;
            // The handlers are called directly because assigning Checked its current value raises
            // no CheckedChanged. The dependent controls must still be enabled or disabled to match
            // the loaded values. The same applies to the later direct handler calls.
            rdoPreLanguage_CheckedChanged(rdoPreLanguage, EventArgs.Empty);
            txtAddLanguage.Text = s.strAddLang;
            optWhite.Checked = s.bWhiteTheme;
            optBlack.Checked = !s.bWhiteTheme;
            chkMinApp.Checked = s.iMinApp == 1;
            // Stored indexes are clamped into the list here and for the other combos; the minimum
            // digit count is also clamped, because NumericUpDown throws outside Minimum..Maximum.
            // Example: a stored 5 with three items selects index 2, and a negative value selects
            // index 0.
            cboIconDisplay.SelectedIndex = Math.Min(Math.Max(s.iIconDisplay, 0), cboIconDisplay.Items.Count - 1);

            // Preference
            rdoCallPopUpFront.Checked = s.iCallPopUp == 1;
            rdoCallPopUpMin.Checked = s.iCallPopUp != 1;
            rdoCallCtrlPopUpEnable.Checked = s.bCallCtrlPopUp;
            rdoCallCtrlPopUpDisable.Checked = !s.bCallCtrlPopUp;
            rdoCallCtrlPopUpDisable_CheckedChanged(rdoCallCtrlPopUpDisable, EventArgs.Empty);
            chkAutoTransfer.Checked = s.bAutoTransfer;
            chkUnscreenedTransfer.Checked = s.bUnscreenedTransfer;
            chkICDHistory.Checked = s.bICDHistory;
            cboSearchDial.SelectedIndex = Math.Min(Math.Max(s.iSearchFormat, 0), cboSearchDial.Items.Count - 1);
            cboCallControlDisplay.SelectedIndex = Math.Min(Math.Max(s.iCCDisplayMode, 0), cboCallControlDisplay.Items.Count - 1);
            chkContactNameAutoUpdate.Checked = s.bContactNameAutoUpdate;
            chkRemoveFirstDigit.Checked = s.bRemoveFirstDigit;
            chkILink.Checked = s.biLink;

            // Sounds
            txtSoundsOutside.Text = s.strSoundOutside;
            txtSoundsIntercom.Text = s.strSoundIntercom;
            txtSoundsDoorphone.Text = s.strSoundDoorphone;
            txtSoundsSensor.Text = s.strSoundSensor;
            chkSoundsOutside.Checked = s.bSoundOutside;
            chkSoundsIntercom.Checked = s.bSoundIntercom;
            chkSoundsDoorphone.Checked = s.bSoundDoorphone;
            chkSoundsSensor.Checked = s.bSoundSensor;
            chkSounds_CheckedChanged(chkSoundsOutside, EventArgs.Empty);
            chkSounds_CheckedChanged(chkSoundsIntercom, EventArgs.Empty);
            chkSounds_CheckedChanged(chkSoundsDoorphone, EventArgs.Empty);
            chkSounds_CheckedChanged(chkSoundsSensor, EventArgs.Empty);

            // Voice mail
            cboVMAcessNum.Items.Clear();
            InitPBXModeVMCombobox();
            // A stored number that matches no list entry is shown as free text in the combo
            // instead.
            SetVMComboSelectedItem(s.strVM);
            if (cboVMAcessNum.SelectedIndex < 0)
            {
                cboVMAcessNum.Text = s.strVM;
            }
            rdoUM.Checked = s.bIsUMSelected;
            rdoTVM.Checked = !s.bIsUMSelected;
            chkAutoVMRecord.Checked = s.bVMAuto;
            chkUseVMA.Checked = s.bVMAUse;
            cipIPAddress.Text = s.strUMIPAddress;
            txtMailbox.Text = s.strUMMailbox;
            txtUMPassword.Text = s.strUMPwd;
            txtWebMCURL.Text = s.strUMWebmcURL;
            cboUMTimer.SelectedIndex = Math.Min(Math.Max(s.iUMTimerIndex, 0), cboUMTimer.Items.Count - 1);
            SetSelectionOnVMType(GetVoiceMailType());

            // Logon and security
            chkAutoLogin.Checked = s.bAutoLogin;
            chkAutoMinAfterLogin.Checked = s.bAutoMin;
            chkAutoLogin_CheckedChanged(chkAutoLogin, EventArgs.Empty);

            // Dial modification
            nudMinDigit.Value = Math.Min(Math.Max(s.iDMMinDigit, (int)nudMinDigit.Minimum), (int)nudMinDigit.Maximum);
            chkRemoveZero.Checked = s.bDMRemoveZero;
            txtOther.Text = s.strDMOthers;
            // Fills the grid and remembers the source table for Save.
            LoadDialModification();
            // Flattened right after loading; GetFormValueToStruct recomputes it the same way at
            // the end.
            s.strDialModification = GetDialModificationText();

            // PBX system alarm
            chkPBXSysAlarm.Checked = s.bPBXAlarm;
            txtEmailAdd.Text = s.strPBXEmail;
            txtEmailTitle.Text = s.strPBXMailTitle;
            chkPBXSysAlarm_CheckedChanged(chkPBXSysAlarm, EventArgs.Empty);

            // Macro
            cbEnableMacro.Checked = s.bMacroEnable;
            cbMacroFormat.SelectedIndex = Math.Min(Math.Max(s.iMacroFormat, 0), cbMacroFormat.Items.Count - 1);
            tbMacroPath.Text = s.strMacroPath;
            cbEnableMacro_CheckedChanged(cbEnableMacro, EventArgs.Empty);

            // Schedule keyword mapping (server profile)
            if (CAserverUserprofile != null)
            {
                // Only when a server profile exists; otherwise the schedule controls keep their
                // designer state.
                chkEnableExchangeIntegration.Checked = CAserverUserprofile.blUserEnableExchangeScheduleIntegration;
                txtUserAccount.Text = CAserverUserprofile.strExchangeUserAccount ?? "";
                SetupMsExchangeButtonBehavior(chkEnableExchangeIntegration.Checked);
            }
            // Bound directly to the shared keyword table, so changes made through
            // MsExchangeKeywordFunctionList show here. Columns must be hidden again after every
            // rebind.
            dgv_KeywordFunctionList.DataSource = MsExchangeKeywordFunctionList.dtblExchangeScheduleList;
            HideKeywordColumns();

            // Outlook integration
            txtPresenceWidth.Text = s.iOutlookPresenceWidth.ToString();

            // About
            lblAboutVersion.Text = "Version " + Application.ProductVersion;

            // Rereads the controls so v_temp holds what is actually shown (clamped indexes,
            // free-text voice mail number, normalized values). This lets the baseline taken later
            // compare like with like.
            GetFormValueToStruct();
        }

        private void LoadDialModification()
        {
            DataTable dtbl = CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY;
            dgvDialModification.Rows.Clear();
            // Kept even when null, so Save can tell there is no table to write back to.
            m_dtblDialModification = dtbl;
            if (dtbl == null)
            {
                return;
            }
            foreach (DataRow row in dtbl.Rows)
            {
                // Deleted rows are skipped, so grid row i is the i-th non-deleted table row; Save
                // writes back in that same order.
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                // The first column is a 1-based running number computed from the current row
                // count.
                int index = dgvDialModification.Rows.Add(dgvDialModification.Rows.Count + 1, ToStr(row["LeadNo_Remove"]), ToStr(row["No_Added"]));
                // The number to add is only editable while leading digits are set.
                dgvDialModification.Rows[index].Cells["dcAddedNum"].ReadOnly = string.IsNullOrEmpty(ToStr(row["LeadNo_Remove"]));
            }
        }

        /// <summary>
        /// One "remove|add;" entry per grid row. Example: rows ("0","81") and (empty, empty) give
        /// "0|81;|;". The text is used only for comparison.
        /// </summary>
        private string GetDialModificationText()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (DataGridViewRow row in dgvDialModification.Rows)
            {
                sb.Append(Convert.ToString(row.Cells["dcLeadDialtoRemove"].Value)).Append('|')
                  .Append(Convert.ToString(row.Cells["dcAddedNum"].Value)).Append(';');
            }
            return sb.ToString();
        }

        private string GetKeyMappingText()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (DataGridViewRow row in dgvKeyMappings.Rows)
            {
                // Only column 0 (the ID) and column 3 (the key ID) go into the text. Example: IDs
                // 1 and 2 with key IDs "A" and empty give "1=A;2=;". Save calls SaveKeyMapping
                // only when this text differs from the baseline.
                sb.Append(Convert.ToString(row.Cells[0].Value)).Append('=').Append(Convert.ToString(row.Cells[3].Value)).Append(';');
            }
            return sb.ToString();
        }

        private void HideKeywordColumns()
        {
            foreach (string strColumn in new string[] { "ID", "priority", "blscheduleKeyword", "bllocationNo", "locationNo", "Dummy" })
            {
                // Contains is checked first because the bound table decides which columns exist.
                if (dgv_KeywordFunctionList.Columns.Contains(strColumn))
                {
                    dgv_KeywordFunctionList.Columns[strColumn].Visible = false;
                }
            }
        }

        private void LoadNetworkServer()
        {
            // Copies the list itself, so later additions or removals in the global list do not
            // change this page until the next reload.
            lstNetworkServer = CDataBuffer.g_lstOtherCAServersInfoList == null
                ? new List<CDataStrucServerInfor.OtherCAServersInfo>()
                : new List<CDataStrucServerInfor.OtherCAServersInfo>(CDataBuffer.g_lstOtherCAServersInfoList);
            // The own server is left out; grid row i then shows lstFilteredNetworkServer[i].
            lstFilteredNetworkServer = lstNetworkServer.FindAll(s => s.AscId != CDataBuffer.OwnServerAscId);
            // Clearing and re-adding the rows replaces any ticks shown before with each server's
            // bIsChkboxChecked.
            dgvNetworkServer.Rows.Clear();
            foreach (CDataStrucServerInfor.OtherCAServersInfo server in lstFilteredNetworkServer)
            {
                // Columns in order: name, IP address, status text, and the Connect check box.
                dgvNetworkServer.Rows.Add(server.CAServerName, server.CAServerIPAddress, server.Status.ToString(), server.bIsChkboxChecked);
            }
        }

        /// <summary>
        /// The Connect marks of the network server page, one character (1 or 0) a server.
        /// </summary>
        private string GetNetworkServerText()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (DataGridViewRow row in dgvNetworkServer.Rows)
            {
                // true.Equals treats null and any non-bool cell value as unchecked. Example: rows
                // checked, unchecked, checked give "101".
                sb.Append(true.Equals(row.Cells["dcServerConnect"].Value) ? '1' : '0');
            }
            return sb.ToString();
        }

        /// <summary>
        /// Another CA server connected or disconnected: the network server page is refreshed.
        /// </summary>
        private void UpdateNetworkServerStatus(object sender, EventArgs e)
        {
            // The event can arrive after the dialog has closed; a disposed form is ignored.
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                // Asynchronous hop onto the UI thread; the handler runs again there, where
                // InvokeRequired is false.
                this.BeginInvoke(new EventHandler(UpdateNetworkServerStatus), sender, e);
                return;
            }
            LoadNetworkServer();
        }
        #endregion

        #region Save
        /// <summary>
        /// Reads every page into v_temp.
        /// </summary>
        private void GetFormValueToStruct()
        {
            OptionSetting s = v_temp;
            s.iSelectedLang = rdoAddLanguage.Checked ? 1 : 0;
            CEnum.LangComboBox lang = cboPreLanguage.SelectedItem as CEnum.LangComboBox;
            // With nothing selected the previously loaded ID is kept rather than cleared.
            s.strPreLang = lang != null ? lang.ID : s.strPreLang;
            s.strAddLang = txtAddLanguage.Text;
            s.bWhiteTheme = optWhite.Checked;
            s.iMinApp = chkMinApp.Checked ? 1 : 0;
            // A SelectedIndex of -1 is stored as 0 here and for the other combos below.
            s.iIconDisplay = cboIconDisplay.SelectedIndex < 0 ? 0 : cboIconDisplay.SelectedIndex;
            s.iCallPopUp = rdoCallPopUpFront.Checked ? 1 : 0;
            s.bCallCtrlPopUp = rdoCallCtrlPopUpEnable.Checked;
            s.bAutoTransfer = chkAutoTransfer.Checked;
            s.bUnscreenedTransfer = chkUnscreenedTransfer.Checked;
            s.bICDHistory = chkICDHistory.Checked;
            s.iSearchFormat = cboSearchDial.SelectedIndex < 0 ? 0 : cboSearchDial.SelectedIndex;
            s.iCCDisplayMode = cboCallControlDisplay.SelectedIndex < 0 ? 0 : cboCallControlDisplay.SelectedIndex;
            s.bContactNameAutoUpdate = chkContactNameAutoUpdate.Checked;
            s.bRemoveFirstDigit = chkRemoveFirstDigit.Checked;
            s.biLink = chkILink.Checked;
            s.bSoundOutside = chkSoundsOutside.Checked;
            s.strSoundOutside = txtSoundsOutside.Text;
            s.bSoundIntercom = chkSoundsIntercom.Checked;
            s.strSoundIntercom = txtSoundsIntercom.Text;
            s.bSoundDoorphone = chkSoundsDoorphone.Checked;
            s.strSoundDoorphone = txtSoundsDoorphone.Text;
            s.bSoundSensor = chkSoundsSensor.Checked;
            s.strSoundSensor = txtSoundsSensor.Text;
            // A list entry reads "number : name"; only the number is stored.
            string strVM = cboVMAcessNum.SelectedIndex > -1 ? cboVMAcessNum.SelectedItem.ToString() : cboVMAcessNum.Text;
            // Example: "500 : Main" stores "500". Text without " :", or text starting with it
            // (index 0), is stored whole.
            int iColon = strVM.IndexOf(" :");
            s.strVM = iColon > 0 ? strVM.Substring(0, iColon) : strVM;
            s.bVMAuto = chkAutoVMRecord.Checked;
            s.bVMAUse = chkUseVMA.Checked;
            s.bIsUMSelected = rdoUM.Checked;
            s.strUMIPAddress = cipIPAddress.Text;
            s.strUMMailbox = txtMailbox.Text;
            s.strUMPwd = txtUMPassword.Text;
            s.strUMWebmcURL = txtWebMCURL.Text;
            s.iUMTimerIndex = cboUMTimer.SelectedIndex < 0 ? 0 : cboUMTimer.SelectedIndex;
            s.bAutoLogin = chkAutoLogin.Checked;
            s.bAutoMin = chkAutoMinAfterLogin.Checked;
            s.iDMMinDigit = (int)nudMinDigit.Value;
            s.bDMRemoveZero = chkRemoveZero.Checked;
            s.strDMOthers = txtOther.Text;
            s.strDialModification = GetDialModificationText();
            s.bPBXAlarm = chkPBXSysAlarm.Checked;
            s.strPBXEmail = txtEmailAdd.Text;
            s.strPBXMailTitle = txtEmailTitle.Text;
            s.strKeyMapping = GetKeyMappingText();
            s.strNetworkServer = GetNetworkServerText();
            s.bMacroEnable = cbEnableMacro.Checked;
            s.iMacroFormat = cbMacroFormat.SelectedIndex < 0 ? 0 : cbMacroFormat.SelectedIndex;
            s.strMacroPath = tbMacroPath.Text;
            int iWidth;
            // Non-numeric text keeps the previous width; no range is checked here.
            s.iOutlookPresenceWidth = int.TryParse(txtPresenceWidth.Text, out iWidth) ? iWidth : s.iOutlookPresenceWidth;
        }

        /// <summary>
        /// True when a value stored by Save differs from the one the dialog opened with.
        /// </summary>
        private bool IsScreenValueChanged()
        {
            // iLastPrevPage is not compared, so switching pages alone never counts as a change.
            OptionSetting a = v_temp, b = v_localSetting;
            return a.iSelectedLang != b.iSelectedLang || a.strPreLang != b.strPreLang || a.strAddLang != b.strAddLang
                || a.iMinApp != b.iMinApp || a.iIconDisplay != b.iIconDisplay || a.iCallPopUp != b.iCallPopUp
                || a.bCallCtrlPopUp != b.bCallCtrlPopUp || a.bAutoTransfer != b.bAutoTransfer
                || a.bUnscreenedTransfer != b.bUnscreenedTransfer || a.bICDHistory != b.bICDHistory
                || a.iSearchFormat != b.iSearchFormat || a.iCCDisplayMode != b.iCCDisplayMode
                || a.bContactNameAutoUpdate != b.bContactNameAutoUpdate || a.bRemoveFirstDigit != b.bRemoveFirstDigit
                || a.biLink != b.biLink
                || a.bSoundOutside != b.bSoundOutside || a.strSoundOutside != b.strSoundOutside
                || a.bSoundIntercom != b.bSoundIntercom || a.strSoundIntercom != b.strSoundIntercom
                || a.bSoundDoorphone != b.bSoundDoorphone || a.strSoundDoorphone != b.strSoundDoorphone
                || a.bSoundSensor != b.bSoundSensor || a.strSoundSensor != b.strSoundSensor
                || a.strVM != b.strVM || a.bVMAuto != b.bVMAuto || a.bVMAUse != b.bVMAUse
                || a.bIsUMSelected != b.bIsUMSelected || a.strUMIPAddress != b.strUMIPAddress
                || a.strUMMailbox != b.strUMMailbox || a.strUMPwd != b.strUMPwd || a.strUMWebmcURL != b.strUMWebmcURL
                || a.iUMTimerIndex != b.iUMTimerIndex
                || a.bAutoLogin != b.bAutoLogin || a.bAutoMin != b.bAutoMin
                || a.iDMMinDigit != b.iDMMinDigit || a.bDMRemoveZero != b.bDMRemoveZero || a.strDMOthers != b.strDMOthers
                || a.strDialModification != b.strDialModification
                || a.bPBXAlarm != b.bPBXAlarm || a.strPBXEmail != b.strPBXEmail || a.strPBXMailTitle != b.strPBXMailTitle
                || a.strKeyMapping != b.strKeyMapping || a.strNetworkServer != b.strNetworkServer
                || a.bMacroEnable != b.bMacroEnable || a.iMacroFormat != b.iMacroFormat || a.strMacroPath != b.strMacroPath
                || a.iOutlookPresenceWidth != b.iOutlookPresenceWidth
                || a.bWhiteTheme != b.bWhiteTheme;
        }

        /// <summary>
        /// True when the My Contact page or the schedule account changed the server profile.
        /// </summary>
        private bool IsUserProfileValueChanged()
        {
            // Client mode or a missing profile never reports a profile change.
            if (!CDataBuffer.boIsServerMode || CAserverUserprofile == null)
            {
                return false;
            }
            // The My Contact page can only have changed the profile when the profile may be
            // changed and the page was opened.
            bool bChanged = myContact != null && CAserverUserprofile.blchangeProfile && m_bMyContactPageShown;
            // The schedule integration fields are compared only outside tcaclient mode, and the
            // account text only while its box is enabled. A null account in the profile compares
            // as an empty string.
            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.tcaclient)
            {
                bChanged |= chkEnableExchangeIntegration.Checked != CAserverUserprofile.blUserEnableExchangeScheduleIntegration;
                bChanged |= txtUserAccount.Enabled && txtUserAccount.Text != (CAserverUserprofile.strExchangeUserAccount ?? "");
            }
            return bChanged;
        }

        private bool IsScheduleKeywordChanged()
        {
            // Always false outside server mode; otherwise the keyword list decides.
            return CDataBuffer.boIsServerMode && MsExchangeKeywordFunctionList.GetInstance().BIsKeyMappingChanged();
        }

        /// <summary>
        /// Writes v_temp to the option and app-info tables, the dial modification table, the
        /// shortcut tables and the registry, and applies what the running program reads from
        /// memory (language, search format, voice mail, macro).
        /// </summary>
        private void Save()
        {
            // Reads the controls first, so everything below works on current values.
            GetFormValueToStruct();
            OptionSetting s = v_temp;
            // The additional-language path counts only while that option is chosen. Example:
            // editing the path while the built-in language stays selected saves the path but is no
            // language change.
            bool bLanguageChanged = s.iSelectedLang != v_localSetting.iSelectedLang || s.strPreLang != v_localSetting.strPreLang
                                    || (s.iSelectedLang == 1 && s.strAddLang != v_localSetting.strAddLang);

            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                // Every value of the row is set, changed or not, and the table is then updated
                // once.
                CWrapManager.Set("SELECTED_LANG", s.iSelectedLang);
                CWrapManager.Set("PRE_LANG", s.strPreLang);
                CWrapManager.Set("ADD_LANG", s.strAddLang);
                CWrapManager.Set("Min_App", s.iMinApp);
                CWrapManager.Set("Call_PopUp", s.iCallPopUp);
                CWrapManager.Set("IconDisplay", s.iIconDisplay);
                CWrapManager.Set("P_Auto_Transfer", s.bAutoTransfer);
                CWrapManager.Set("P_Unscreened_Transfer", s.bUnscreenedTransfer);
                CWrapManager.Set("P_ICD_History", s.bICDHistory);
                CWrapManager.Set("CallCtrl_PopUp", s.bCallCtrlPopUp);
                CWrapManager.Set("Option_SearchDial", s.iSearchFormat);
                CWrapManager.Set("CC_DiplayMode", s.iCCDisplayMode);
                CWrapManager.Set("ContactNameAutoUpdate", s.bContactNameAutoUpdate);
                CWrapManager.Set("RemoveFirstDigit", s.bRemoveFirstDigit);
                CWrapManager.Set("iLink", s.biLink);
                CWrapManager.Set("S_Outside_Chkbox", s.bSoundOutside);
                CWrapManager.Set("S_Outside", s.strSoundOutside);
                CWrapManager.Set("S_Intercom_ChkBox", s.bSoundIntercom);
                CWrapManager.Set("S_intercom", s.strSoundIntercom);
                CWrapManager.Set("S_Doorphone_Chkbox", s.bSoundDoorphone);
                CWrapManager.Set("S_Doorphone", s.strSoundDoorphone);
                CWrapManager.Set("S_Sensor_ChkBox", s.bSoundSensor);
                CWrapManager.Set("S_Sensor", s.strSoundSensor);
                CWrapManager.Set("VM", s.strVM);
                CWrapManager.Set("VM_Auto", s.bVMAuto);
                CWrapManager.Set("VMA_Use", s.bVMAUse);
                CWrapManager.Set("IsUMSelected", s.bIsUMSelected);
                CWrapManager.Set("UM_IPAddress", s.strUMIPAddress);
                CWrapManager.Set("UM_Mailbox", s.strUMMailbox);
                CWrapManager.Set("UM_Pwd", s.strUMPwd);
                CWrapManager.Set("UM_TimerIndex", s.iUMTimerIndex);
                CWrapManager.Set("UM_WebmcURL", s.strUMWebmcURL);
                CWrapManager.Set("DM_Min_Digit", s.iDMMinDigit);
                CWrapManager.Set("DM_Remove_Zero", s.bDMRemoveZero);
                CWrapManager.Set("DM_Others", s.strDMOthers);
                CWrapManager.Set("PBX_Chkbox", s.bPBXAlarm);
                CWrapManager.Set("PBX_Email", s.strPBXEmail);
                CWrapManager.Set("PBX_MailTitle", s.strPBXMailTitle);
                CWrapManager.Set("AutoMin", s.bAutoMin);
                CWrapManager.Set("Outlook_PresenceWidth", s.iOutlookPresenceWidth);
                CWrapManager.Set("Option_Sheet", s.iLastPrevPage);
                CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_option);
            }

            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                CWrapManager.Set("Auto_Login", s.bAutoLogin ? 1 : 0);
                if (bLanguageChanged)
                {
                    // The language the program starts with is read from the app-info row.
                    CWrapManager.Set("Language", s.strPreLang);
                    // The path is cleared when a built-in language is chosen.
                    CWrapManager.Set("AddLanguage_Path", s.iSelectedLang == 1 ? s.strAddLang : "");
                }
                CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
            }

            // Written back only when the flattened grid text changed. The i-th non-deleted table
            // row receives grid row i; table rows beyond the grid's row count are left unchanged.
            if (s.strDialModification != v_localSetting.strDialModification && m_dtblDialModification != null)
            {
                int i = 0;
                foreach (DataRow row in m_dtblDialModification.Rows)
                {
                    if (row.RowState == DataRowState.Deleted || i >= dgvDialModification.Rows.Count)
                    {
                        continue;
                    }
                    row["LeadNo_Remove"] = Convert.ToString(dgvDialModification.Rows[i].Cells["dcLeadDialtoRemove"].Value);
                    row["No_Added"] = Convert.ToString(dgvDialModification.Rows[i].Cells["dcAddedNum"].Value);
                    i++;
                }
                CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_dialmodification);
            }

            if (s.strKeyMapping != v_localSetting.strKeyMapping)
            {
                // Only when the ID/key-ID text differs from the baseline (see GetKeyMappingText).
                SaveKeyMapping();
            }

            // The servers to connect: kept with the server list (saved at logout), used from the next login on.
            for (int i = 0; s.strNetworkServer != v_localSetting.strNetworkServer && i < s.strNetworkServer.Length; i++)
            {
                // The loop condition lets it run only when the marks changed. Mark i belongs to
                // lstFilteredNetworkServer[i]; for example "10" calls ServerBooleanUpdate(first
                // server, true) and then (second server, false).
                clsNetworkOperationData.m_singleton.ServerBooleanUpdate(lstFilteredNetworkServer[i].AscId, s.strNetworkServer[i] == '1');
            }

            // CreateSubKey opens the key or creates it, so the macro values are written on every
            // save.
            RegistryKey rKey = Registry.CurrentUser.CreateSubKey(MACRO_REGKEY);
            if (rKey != null)
            {
                rKey.SetValue("ENABLE", s.bMacroEnable ? 1 : 0);
                rKey.SetValue("FORMAT", s.iMacroFormat);
                rKey.SetValue("PATH", s.strMacroPath);
                rKey.Close();
            }
            // The theme is kept by every save, OK's and Cancel -> Yes's alike.
            rKey = Registry.CurrentUser.CreateSubKey(THEME_REGKEY);
            // A null key skips the write silently.
            if (rKey != null)
            {
                rKey.SetValue("THEMESETTING", s.bWhiteTheme ? 1 : 0);
                // Closed, so the value is written now (Mono writes an open key out only on a timer).
                rKey.Close();
            }
            // These flags are set when a value changed and are not cleared by this code.
            if (s.bMacroEnable != v_localSetting.bMacroEnable || s.iMacroFormat != v_localSetting.iMacroFormat || s.strMacroPath != v_localSetting.strMacroPath)
            {
                CDataBuffer.bIsMacroChanged = true;
            }
            if (s.strVM != v_localSetting.strVM)
            {
                CDataBuffer.bIsVMChange = true;
            }
            if (s.bContactNameAutoUpdate != v_localSetting.bContactNameAutoUpdate)
            {
                CDataBuffer.bIsContNameAutoUpdateSettingChanged = true;
            }
            // Applied to the running program on every save, whether changed or not.
            CDataBuffer.iSearchDial = s.iSearchFormat;
            CDataBuffer.CallCtrlPopUpEnable = s.bCallCtrlPopUp;
            CData.ThemeSetting = s.bWhiteTheme ? CData.Theme.White : CData.Theme.Black;

            if (bLanguageChanged)
            {
                // Loads the chosen language, reloads the constants and translates every open
                // window, then tells the add-in.
                if (s.iSelectedLang == 1)
                {
                    // An additional language is loaded from its path; the constants are reloaded
                    // so messages use the new text, and open forms are retranslated. A built-in
                    // language goes through CLanguageHandler instead.
                    LanguageControllerMain.GetInstance.InitAddLanguage(s.strAddLang);
                    CConstant.ReloadConst();
                    FormCollector.GetInstance.UpdateLanguage();
                }
                else
                {
                    CLanguageHandler.InitLanguage(s.strPreLang);
                }
                // Raised only on a language change, after the translation is done.
                if (LanguageUpdated != null)
                {
                    LanguageUpdated(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Copies the keys of the shortcut grid into the shortcut data (row ID = position in the
        /// full list) and stores the changed ones.
        /// </summary>
        private void SaveKeyMapping()
        {
            // Rows whose ID falls outside the shortcut list are skipped.
            clsKeyMappings mappings = CData.KeyMappingData.GetKeyMappings();
            foreach (DataGridViewRow row in dgvKeyMappings.Rows)
            {
                int nID = Convert.ToInt32(row.Cells[0].Value);
                if (nID < 0 || nID >= mappings.Count)
                {
                    continue;
                }
                clsKeyMapping m = mappings[nID];
                string strAssign = Convert.ToString(row.Cells[2].Value);
                string strKeyID = Convert.ToString(row.Cells[3].Value);
                // The comparison is trimmed, so a difference only in spaces does not mark a row as
                // changed. Changed rows take the untrimmed grid text.
                if (m.AssignKey.Trim() != strAssign.Trim() || m.KeyID.Trim() != strKeyID.Trim())
                {
                    m.AssignKey = strAssign;
                    m.KeyID = strKeyID;
                    m.IsChanged = true;
                }
            }
            // Called once after the loop, so all changed rows are stored together.
            CCmdManager.UpdateKeyMapping();
        }

        /// <summary>
        /// Loads the shortcuts of the user database into CData.KeyMappingData (v1 first, because
        /// the v2 load checks against it). Called after the user database is opened.
        /// </summary>
        public static void LoadKeyMappingData()
        {
            // Load runs twice: first with v1 alone, then with both tables.
            DataTable dtV1 = CCmdManager.GetKeyMapping(false);
            CData.KeyMappingData.Load(dtV1, null);
            DataTable dtV2 = CCmdManager.GetKeyMapping(true);
            CData.KeyMappingData.Load(dtV1, dtV2);
        }
        #endregion

        #region Password
        /// <summary>
        /// Checks the password change before it is sent: the current password must be the one
        /// the user logged in with and the new one must not be empty.
        /// </summary>
        private bool ChangeUserPwd(string strCurrentPwd, string strNewPwd)
        {
            // Returns false for an empty password, a dropped connection or a missing app-info row.
            // Otherwise the result is true only for an exact, case-sensitive match with the stored
            // login password.
            if (string.IsNullOrEmpty(strCurrentPwd) || string.IsNullOrEmpty(strNewPwd))
            {
                return false;
            }
            if (!m_bLANConnected)
            {
                return false;
            }
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                string strLoginPwd = ToStr(CWrapManager.Get("L_Login_Password"));
                return string.Equals(strLoginPwd, strCurrentPwd, StringComparison.Ordinal);
            }
            return false;
        }
        #endregion

        #region Called by the main screen
        /// <summary>
        /// The connection to the phone system dropped: what needs it is disabled.
        /// </summary>
        public void LANDisconnectedEvent()
        {
            // The flag also makes later password checks fail until the dialog is opened again.
            m_bLANConnected = false;
            btnChangePassword.Enabled = false;
            BtnVM_Edit.Enabled = false;
            if (myContact != null)
            {
                pnlMyContact.Enabled = false;
            }
        }

        /// <summary>
        /// Closes the dialogs opened from the options before the options close.
        /// </summary>
        public void CloseSubOptions()
        {
            // IsDisposed is checked because the fields still hold the last dialog after it has
            // closed.
            if (keyAssign != null && !keyAssign.IsDisposed)
            {
                keyAssign.Close();
            }
            if (Fm_CentralizedVM != null && !Fm_CentralizedVM.IsDisposed)
            {
                Fm_CentralizedVM.Close();
            }
        }
        #endregion

        #region Handlers of the designer
        private void btnKeyAssign_Enter(object sender, EventArgs e)
        {
            // Makes sure a row is selected before assigning a key, defaulting to the first row.
            if (dgvKeyMappings.SelectedRows.Count == 0 && dgvKeyMappings.Rows.Count > 0)
            {
                dgvKeyMappings.Rows[0].Selected = true;
            }
        }

        private void dgvKeyMappings_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row (index -1) are ignored.
            if (e.RowIndex >= 0)
            {
                btnKeyAssign_Click(sender, e);
            }
        }

        private void btnMsExchange_Click(object sender, EventArgs e)
        {
            // One handler serves the five buttons; any other sender counts as New. Every operation
            // except New needs a selected row and is dropped without one.
            CEnum.ButtonClickType type = CEnum.ButtonClickType.New;
            if (sender == btn_ExEdit) type = CEnum.ButtonClickType.Edit;
            else if (sender == btn_ExDelete) type = CEnum.ButtonClickType.Delete;
            else if (sender == btn_ExMoveUp) type = CEnum.ButtonClickType.MoveUp;
            else if (sender == btn_ExMoveDown) type = CEnum.ButtonClickType.MoveDown;
            DataGridViewRow row = dgv_KeywordFunctionList.SelectedRows.Count > 0 ? dgv_KeywordFunctionList.SelectedRows[0] : null;
            if (type != CEnum.ButtonClickType.New && row == null)
            {
                return;
            }
            if (MsExchangeKeywordFunctionList.GetInstance().Operation_Click(type, row))
            {
                // Setting DataSource to null first forces a rebind to the same table. Rebinding
                // shows all columns again, so they are hidden once more.
                dgv_KeywordFunctionList.DataSource = null;
                dgv_KeywordFunctionList.DataSource = MsExchangeKeywordFunctionList.dtblExchangeScheduleList;
                HideKeywordColumns();
            }
            // Runs after every click, whether or not the operation succeeded, so the button states
            // follow the current selection.
            SetupMsExchangeButtonBehavior(chkEnableExchangeIntegration.Checked);
        }

        private void dgv_KeywordFunctionList_SelectionChanged(object sender, EventArgs e)
        {
            SetupMsExchangeButtonBehavior(chkEnableExchangeIntegration.Checked);
        }

        private void COption_Activated(object sender, EventArgs e)
        {
            // Re-arms the save prompt each time the window becomes active.
            bClose = true;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Booleans map to 1 or 0, and other values go through int.TryParse. Example: "12" gives
        /// 12, while "abc" and "True" give the default.
        /// </summary>
        private static int ToInt(object value, int iDefault)
        {
            int iValue;
            if (value == null || value == DBNull.Value)
            {
                return iDefault;
            }
            if (value is bool)
            {
                return (bool)value ? 1 : 0;
            }
            return int.TryParse(value.ToString(), out iValue) ? iValue : iDefault;
        }

        /// <summary>
        /// Accepts bools, "True"/"false" text or numbers. Example: "0" gives false and "2" gives
        /// true. Text that is neither gives the default, through ToInt's fallback of 1 or 0.
        /// </summary>
        private static bool ToBool(object value, bool bDefault)
        {
            if (value == null || value == DBNull.Value)
            {
                return bDefault;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            bool bValue;
            if (bool.TryParse(value.ToString(), out bValue))
            {
                return bValue;
            }
            return ToInt(value, bDefault ? 1 : 0) != 0;
        }

        private static string ToStr(object value)
        {
            // null and DBNull both become the empty string.
            return (value == null || value == DBNull.Value) ? "" : value.ToString();
        }
        #endregion
    }
}
