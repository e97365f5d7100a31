using System;
using System.Net.Sockets;
using System.Windows.Forms;
using CA.DataBase;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CDialog;
using Components.CForm;
using LoggerIF;
using Microsoft.Win32;

namespace CA.Login
{
    /// <summary>
    /// The login screen (hosted in CMain's pnl_top). A login goes to the CA server first; when no
    /// CA server answers it goes to the PBX itself. The PBX's (or server's) answer comes back
    /// through CMain.Response_CALogin to LoginValidation. Through a CA server the licence mode is
    /// the server's user profile's; a direct PBX login is Basic-Express. A trial mode whose trial
    /// time is over is not granted: the login goes on as Basic-Express after the user is told.
    /// After a lost link the screen also runs the reconnection retries.
    /// </summary>
    public partial class CLogin : CABaseForm
    {
        #region Types and static state

        /// <summary>Which of the two saved servers the login goes to.</summary>
        public enum ACCESS_KIND
        {
            secondary = 0,
            primary = 1
        }

        public delegate void HidePanelMenuHandler();

        /// <summary>The licence mode of this login.</summary>
        public static CEnum.CAMode CAUserMode = CEnum.CAMode.none;
        /// <summary>Set while a network server's logout is to be followed by a new login.</summary>
        public static bool logoutNetwork = false;
        /// <summary>True while the login goes (or went) through the CA server.</summary>
        public static bool caServerAPILoginState = false;
        /// <summary>Whether the multi-server network is checked at login.</summary>
        public static bool useNetworkChck = false;

        private const string REG_CSTA = "Software\\Lorvolin\\KX-TDA CSTA";

        #endregion

        #region Events

        public event EventHandler closeEvent;
        public event EventHandler logoutEvent;
        public event EventHandler loginSuccess;
        public event EventHandler retFSetting;
        public event EventHandler retLogin;
        public event EventHandler logoutFlag;
        public event EventHandler autoLoginEvent;
        public event EventHandler changeSize;

        #endregion

        #region Instance state

        private string m_strExt = string.Empty;
        private string m_strPassword = string.Empty;
        private string m_strIP1 = string.Empty;
        private string m_strIP2 = string.Empty;
        private string m_strFQDN1 = string.Empty;
        private string m_strFQDN2 = string.Empty;
        private int m_iPort1 = 0;
        private int m_iPort2 = 0;
        private ACCESS_KIND m_LogintoFlg = ACCESS_KIND.primary;
        private int m_iConKind = 0;
        private int m_iRetryStatus = 0;
        /// <summary>True while the link to the server is lost (the reconnection is running).</summary>
        private bool m_bDisconnected = false;
        private bool m_bBasicMsg = false;
        private bool m_bWaitProfile = false;
        private int m_iReconnectTries = 0;
        private HidePanelMenuHandler m_HidePanelMenu = null;
        private readonly Timer m_ReconnectTimer = new Timer();

        /// <summary>The forced password entry shown when the saved password is empty.</summary>
        public ForcedPasswordEntry PasswordEntryDialog = null;

        #endregion

        public CLogin()
        {
            InitializeComponent();
            m_ReconnectTimer.Tick += new EventHandler(ReconnectTimer_Tick);
            InitLanguage();
        }

        public override void InitLanguage()
        {
            lblTitle.Text = "Communication Assistant";
            lblExtension.Text = "Extension";
            lblPassword.Text = "Password";
            lblServer.Text = "Server IP address";
            lblPort.Text = "Port";
            chkAutoLogin.Text = "Log in automatically";
            chkNetwork.Text = "Use network";
            btnLogin.Text = "Login";
            btnSetting.Text = "Settings";
            btnExit.Text = "Exit";
        }

        #region Values of the login

        public int PortNo
        {
            get { return m_LogintoFlg == ACCESS_KIND.primary ? m_iPort1 : m_iPort2; }
            set
            {
                if (m_LogintoFlg == ACCESS_KIND.primary) m_iPort1 = value; else m_iPort2 = value;
            }
        }

        public int PortNo_1st
        {
            get { return m_iPort1; }
            set { m_iPort1 = value; }
        }

        public int PortNo_2nd
        {
            get { return m_iPort2; }
            set { m_iPort2 = value; }
        }

        public string getCAUserPassword() { return m_strPassword; }
        public void setCAUserPassword(string strPassword) { m_strPassword = strPassword ?? string.Empty; }
        public string getCAExtNumber() { return m_strExt; }
        public void setCAExtNumber(string strExt) { m_strExt = strExt ?? string.Empty; }
        public string getCAIPAddress() { return m_LogintoFlg == ACCESS_KIND.primary ? m_strIP1 : m_strIP2; }
        public string getCAIPAddress_1st() { return m_strIP1; }
        public string getCAIPAddress_2nd() { return m_strIP2; }
        public void setCAIPAddress_1st(string strIP) { m_strIP1 = strIP ?? string.Empty; }
        public void setCAIPAddress_2nd(string strIP) { m_strIP2 = strIP ?? string.Empty; }
        public string getCAFQDNAddress_1st() { return m_strFQDN1; }
        public string getCAFQDNAddress_2nd() { return m_strFQDN2; }
        public void setCAFQDNAddress_1st(string strFQDN) { m_strFQDN1 = strFQDN ?? string.Empty; }
        public void setCAFQDNAddress_2nd(string strFQDN) { m_strFQDN2 = strFQDN ?? string.Empty; }
        public int getAutoLoginStatus() { return chkAutoLogin.Checked ? 1 : 0; }
        public ACCESS_KIND getLogintoFlg() { return m_LogintoFlg; }
        public void setLogintoFlg(ACCESS_KIND kind) { m_LogintoFlg = kind; }
        public int getConKind() { return m_iConKind; }
        public void setConKind(int iConKind) { m_iConKind = iConKind; }
        public void setRetryStatus(int iRetry) { m_iRetryStatus = iRetry; }
        public bool getConnectionStatus() { return m_bDisconnected; }
        public void setConnectionStatus(bool bDisconnected) { m_bDisconnected = bDisconnected; }
        public bool getCAServerAPILoginState() { return caServerAPILoginState; }

        /// <summary>True when the Basic-Express message is to be shown after this login.</summary>
        public bool getBasicMsgStatus() { return m_bBasicMsg; }

        public void setDownGradeStatus(bool bDownGrade, CEnum.CAMode mode)
        {
            m_bBasicMsg = bDownGrade;
            CDebugLog.writeInfo("[Login] Downgrade message " + (bDownGrade ? "set" : "shown") + ", mode " + mode);
        }

        public void Register_HidePanelMenu(HidePanelMenuHandler handler)
        {
            m_HidePanelMenu = handler;
        }

        public static string GetCAErrorTitle()
        {
            return "Communication Assistant - Error";
        }

        /// <summary>A value under HKCU, or "" when it is not there.</summary>
        public static string GetRegistryKey(string strPath, string strName)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(strPath))
                {
                    object value = key == null ? null : key.GetValue(strName);
                    return value == null ? string.Empty : value.ToString();
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CLogin] GetRegistryKey " + strName + ": " + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>The connection kind of the CSTA link (1: TLS) as the CSTA settings keep it.</summary>
        public static int GetRegConKind()
        {
            int kind;
            return int.TryParse(GetRegistryKey(REG_CSTA, "CSTA_CONKIND"), out kind) ? kind : 0;
        }

        #endregion

        #region Screen

        /// <summary>The screen as it opens: the saved login, nothing pending, focus on the password.</summary>
        public void ShowDefault()
        {
            m_ReconnectTimer.Stop();
            InitializePrevParam();
            lblMessage.Text = string.Empty;
            Enabled = true;
            btnLogin.Enabled = true;
            if (changeSize != null)
            {
                changeSize(this, EventArgs.Empty);
            }
            BringToFront();
            if (txtExtension.Text.Length == 0) txtExtension.Focus(); else txtPassword.Focus();
        }

        /// <summary>Fills the screen and the login values from the saved login (appInfo).</summary>
        public void InitializePrevParam()
        {
            if (!CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                return;
            }
            m_strExt = CWrapManager.Get("L_Login_Ext").ToString();
            m_strIP1 = CWrapManager.Get("L_Login_IP").ToString();
            m_strIP2 = CWrapManager.Get("L_Login_IP_2nd").ToString();
            m_strFQDN1 = CWrapManager.Get("L_Login_FQDN").ToString();
            m_strFQDN2 = CWrapManager.Get("L_Login_FQDN_2nd").ToString();
            int.TryParse(CWrapManager.Get("L_Login_Port").ToString(), out m_iPort1);
            int.TryParse(CWrapManager.Get("L_Login_Port_2nd").ToString(), out m_iPort2);
            int auto;
            int.TryParse(CWrapManager.Get("Auto_Login").ToString(), out auto);

            txtExtension.Text = m_strExt;
            txtServer.Text = m_strIP1;
            txtPort.Text = m_iPort1 > 0 ? m_iPort1.ToString() : string.Empty;
            txtPassword.Text = string.Empty;
            chkAutoLogin.Checked = auto == 1;
            chkNetwork.Checked = useNetworkChck = true.Equals(CWrapManager.Get("Network_ChkBox"));
            m_LogintoFlg = ACCESS_KIND.primary;
        }

        /// <summary>Saves what the screen shows as the last login (the password only when asked).</summary>
        public void saveLoginDisplayInfo(bool bSavePassword)
        {
            if (!CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                return;
            }
            CWrapManager.Set("L_Login_Ext", m_strExt);
            CWrapManager.Set("L_Login_IP", m_strIP1);
            CWrapManager.Set("L_Login_Port", m_iPort1);
            if (bSavePassword)
            {
                CWrapManager.Set("L_Login_Password", m_strPassword);
            }
            CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
        }

        /// <summary>After a failed acquisition the mode of that login no longer holds.</summary>
        public void ResetCurrentCAMode()
        {
            CAUserMode = CEnum.CAMode.none;
            m_bBasicMsg = false;
            m_bWaitProfile = false;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            int port;
            if (!int.TryParse(txtPort.Text.Trim(), out port) || port <= 0 || port > 65535)
            {
                ShowError("Enter a port number from 1 to 65535.");
                return;
            }
            m_strIP1 = txtServer.Text.Trim();
            m_iPort1 = port;
            m_LogintoFlg = ACCESS_KIND.primary;
            useNetworkChck = chkNetwork.Checked;
            CClientEngineClientIF.SetExtraTimeOut(false);
            clickedLogin(m_strIP1, txtExtension.Text.Trim(), port, txtPassword.Text);
        }

        private void btnSetting_Click(object sender, EventArgs e)
        {
            if (retFSetting != null)
            {
                retFSetting(this, EventArgs.Empty);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            if (closeEvent != null)
            {
                closeEvent(this, EventArgs.Empty);
            }
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && btnLogin.Enabled)
            {
                btnLogin.PerformClick();
            }
        }

        /// <summary>A refused login: the screen is usable again and says why.</summary>
        private void ShowError(string strMessage)
        {
            CErrorLog.writeError("[Login] " + strMessage);
            lblMessage.Text = strMessage;
            Enabled = true;
            btnLogin.Enabled = true;
            Show();
            BringToFront();
            CMessageBox.GetInstances().showMsg(strMessage, CMessageBox.buttontype.OKOnly, GetCAErrorTitle(), CMessageBox.iconType.Error);
        }

        #endregion

        #region Login

        /// <summary>A login with these values (from the screen, the auto login or a reconnection).</summary>
        public void clickedLogin(string strIP, string strExt, int iPort, string strPassword)
        {
            m_strExt = strExt ?? string.Empty;
            m_strPassword = strPassword ?? string.Empty;
            PortNo = iPort;
            if (m_LogintoFlg == ACCESS_KIND.primary) m_strIP1 = strIP ?? string.Empty; else m_strIP2 = strIP ?? string.Empty;

            if (m_strExt.Length == 0 || string.IsNullOrEmpty(strIP))
            {
                ShowError("Enter the extension number and the server's IP address.");
                return;
            }
            m_bBasicMsg = false;
            btnLogin.Enabled = false;
            lblMessage.Text = "Connecting";
            CDebugLog.writeInfo("[Login] Login of " + m_strExt + " to " + strIP + ":" + iPort);
            CertificationOfLogin(strIP, m_strExt, iPort, m_strPassword, true);
        }

        /// <summary>
        /// Sends the login: to the CA server (bServer) or to the PBX. A CA server that can't be
        /// reached is followed by the PBX login.
        /// </summary>
        public void CertificationOfLogin(string strIP, string strExt, int iPort, string strPassword, bool bServer)
        {
            caServerAPILoginState = bServer;
            bool bSent;
            if (bServer)
            {
                bSent = CClientEngineClientIF.CAServerLogin(strExt, strPassword, CDataStrucMain.AppTitle.CA, strIP, iPort, Application.ProductVersion, m_iConKind);
            }
            else
            {
                bSent = CClientEngineClientIF.CALogin(strExt, strPassword, CDataStrucMain.AppTitle.CA, strIP, iPort, m_iConKind);
            }
            if (!bSent)
            {
                if (bServer)
                {
                    CertificationOfLogin(strIP, strExt, iPort, strPassword, false);
                }
                else
                {
                    LoginRefused("Cannot connect to " + strIP + ":" + iPort + ".");
                }
            }
        }

        /// <summary>
        /// The answer to the login (through CMain.Response_CALogin). True when the login is
        /// accepted; the licence mode is then settled and loginSuccess follows.
        /// </summary>
        public bool LoginValidation(CDataStrucPBXControl.CALogin result)
        {
            switch (result.enumLoginResult)
            {
                case CDataStrucMain.CALoginError.PBXConnected:
                    bool bReconnected = m_bDisconnected;
                    m_bDisconnected = false;
                    m_ReconnectTimer.Stop();
                    CDataBuffer.boIsServerMode = caServerAPILoginState;
                    // The other CA servers of the network are used when the login screen asked for them.
                    CDataBuffer.boIsUseNetwork = useNetworkChck;
                    CDataBuffer.strExt = m_strExt;
                    CDebugLog.writeInfo("[Login] Connected" + (caServerAPILoginState ? " through the CA server" : " to the PBX"));
                    if (bReconnected && logoutFlag != null)
                    {
                        // The lost link is back: CMain ends its reconnection state (CALogin_logoutFlag).
                        logoutFlag(this, EventArgs.Empty);
                    }
                    if (caServerAPILoginState)
                    {
                        // The licence mode is the CA server's: its user profile answers next
                        // (LoginProfileResult).
                        m_bWaitProfile = true;
                        if (!CClientEngineClientIF.GetCAServerUserProfile(m_strExt, CDataStrucServerInfor.extAreaType.EXTAREA_INMAIN))
                        {
                            m_bWaitProfile = false;
                            SetMode(CEnum.CAMode.basic);
                        }
                    }
                    else
                    {
                        SetMode(CEnum.CAMode.basic);
                    }
                    return true;

                case CDataStrucMain.CALoginError.ConnectionError:
                    if (caServerAPILoginState)
                    {
                        CDebugLog.writeInfo("[Login] No CA server answered: login to the PBX");
                        CertificationOfLogin(getCAIPAddress(), m_strExt, PortNo, m_strPassword, false);
                        return false;
                    }
                    LoginRefused("Cannot connect to " + getCAIPAddress() + ":" + PortNo + ".");
                    return false;

                case CDataStrucMain.CALoginError.PasswordError:
                    LoginRefused("The password is wrong.");
                    return false;

                default:
                    LoginRefused("The extension number is wrong.");
                    return false;
            }
        }

        /// <summary>
        /// The own user profile asked for by LoginValidation: its licence mode becomes this
        /// login's. False when no login is waiting for it (CMain then handles the profile).
        /// </summary>
        public bool LoginProfileResult(CDataStrucServerInfor.GetCAServerUserProfile result)
        {
            if (!m_bWaitProfile || result.phoneOffice != m_strExt && !string.IsNullOrEmpty(result.phoneOffice))
            {
                return false;
            }
            m_bWaitProfile = false;
            CEnum.CAMode mode = CEnum.CAMode.basic;
            if (result.reqResult != CDataStrucMain.RequestCommonResult.RequestFail)
            {
                // The own profile (voice-mail slot, speed-dial rights...) is read from here on.
                CDataBuffer.g_CaServerUserProfile = result;
            }
            if (result.reqResult != CDataStrucMain.RequestCommonResult.RequestFail && result.blcaMode)
            {
                switch (result.caMode)
                {
                    case 1: mode = CEnum.CAMode.pro; break;
                    case 2: mode = CEnum.CAMode.protrial; break;
                    case 3: mode = CEnum.CAMode.supervisor; break;
                    case 4: mode = CEnum.CAMode.console; break;
                    case 5: mode = CEnum.CAMode.consoletrial; break;
                    default: mode = CEnum.CAMode.basic; break;
                }
            }
            SetMode(mode);
            return true;
        }

        /// <summary>
        /// Settles the licence mode and ends the login. A trial whose time is over (or whose
        /// dates were turned back) is not granted: the login goes on as Basic-Express and the
        /// Basic-Express message tells the user.
        /// </summary>
        private void SetMode(CEnum.CAMode mode)
        {
            if ((mode == CEnum.CAMode.protrial || mode == CEnum.CAMode.consoletrial)
                && TrialValidation.fileExistenceValidation() && TrialValidation.getExpired())
            {
                CDebugLog.writeInfo("[Login] The trial ended on " + TrialValidation.strExpired + ": Basic-Express");
                mode = CEnum.CAMode.basic;
                m_bBasicMsg = true;
            }
            CAUserMode = mode;
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                int userMode = 0;
                switch (mode)
                {
                    case CEnum.CAMode.pro: userMode = 1; break;
                    case CEnum.CAMode.protrial: userMode = 2; break;
                    case CEnum.CAMode.supervisor: userMode = 3; break;
                    case CEnum.CAMode.console: userMode = 4; break;
                    case CEnum.CAMode.consoletrial: userMode = 5; break;
                }
                CWrapManager.Set("UserMode", userMode);
                CWrapManager.Set("Network_ChkBox", useNetworkChck);
                // The user database's load (CCmdManager.GetSystemMode) takes the mode of this login's record: mode and extension.
                CWrapManager.Set("L_Login_Ext", m_strExt);
                CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
            }
            CDebugLog.writeInfo("[Login] Mode " + mode);
            if (mode == CEnum.CAMode.supervisor && m_HidePanelMenu != null)
            {
                m_HidePanelMenu();
            }
            lblMessage.Text = string.Empty;
            btnLogin.Enabled = true;
            Hide();
            if (loginSuccess != null)
            {
                loginSuccess(this, EventArgs.Empty);
            }
        }

        private void LoginRefused(string strMessage)
        {
            caServerAPILoginState = false;
            if (m_bDisconnected)
            {
                // A refused reconnection: the retries go on.
                CErrorLog.writeError("[Login] Reconnection refused: " + strMessage);
                m_ReconnectTimer.Start();
                return;
            }
            ShowError(strMessage);
        }

        /// <summary>The options' password change: the login keeps the new password.</summary>
        public void Response_ChangeLoginPassword(CDataStrucPBXControl.ChangeLoginPassword result)
        {
            if (result.reqResult != CDataStrucMain.RequestCommonResult.RequestFail && !string.IsNullOrEmpty(CDataBuffer.strNewPwd))
            {
                m_strPassword = CDataBuffer.strNewPwd;
            }
        }

        /// <summary>The supervisor's monitor was taken away: the session ends and the login screen shows.</summary>
        public void DisplayLoginAfterForceLogout()
        {
            CA.Logout.CLogout.CALogoutNonDispose();
            if (logoutFlag != null)
            {
                logoutFlag(this, EventArgs.Empty);
            }
            if (retLogin != null)
            {
                retLogin(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Reconnection

        /// <summary>
        /// The link was lost: every ReconnectionInterval seconds the server's port is tried; when
        /// it answers, the saved login runs again (autoLoginEvent). After ReconnectionRetry tries
        /// the session ends at the login screen (logoutFlag, retLogin).
        /// </summary>
        public void ReconnectionFirstEvent()
        {
            m_bDisconnected = true;
            m_iReconnectTries = 0;
            m_ReconnectTimer.Interval = Math.Max(1, CDataBuffer.ReconnectionInterval) * 1000;
            m_ReconnectTimer.Start();
            CDebugLog.writeInfo("[Login] Reconnection started: every " + CDataBuffer.ReconnectionInterval + " s, " + CDataBuffer.ReconnectionRetry + " tries");
        }

        private void ReconnectTimer_Tick(object sender, EventArgs e)
        {
            if (!m_bDisconnected)
            {
                m_ReconnectTimer.Stop();
                return;
            }
            m_iReconnectTries++;
            if (IsServerReachable(getCAIPAddress(), PortNo))
            {
                m_ReconnectTimer.Stop();
                CDebugLog.writeInfo("[Login] Server answers again: logging in");
                if (autoLoginEvent != null)
                {
                    autoLoginEvent(this, EventArgs.Empty);
                }
                return;
            }
            if (m_iReconnectTries >= CDataBuffer.ReconnectionRetry)
            {
                m_ReconnectTimer.Stop();
                m_bDisconnected = false;
                CDebugLog.writeInfo("[Login] Reconnection given up after " + m_iReconnectTries + " tries");
                if (logoutFlag != null)
                {
                    logoutFlag(this, EventArgs.Empty);
                }
                if (retLogin != null)
                {
                    retLogin(this, EventArgs.Empty);
                }
            }
        }

        private static bool IsServerReachable(string strIP, int iPort)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    IAsyncResult connect = client.BeginConnect(strIP, iPort, null, null);
                    bool ok = connect.AsyncWaitHandle.WaitOne(2000) && client.Connected;
                    if (ok)
                    {
                        client.EndConnect(connect);
                    }
                    return ok;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_ReconnectTimer.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
