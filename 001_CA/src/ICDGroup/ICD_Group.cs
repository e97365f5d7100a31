using CA.Function_Key;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using Components.CForm;
using LanguageController;
using Microsoft.Win32;

namespace CA.ICDGroup
{
    /// <summary>
    /// Call-centre (ICD) group window: the ICD groups this CA may use (CDataBuffer.
    /// lstICDGroupEnabledList, else the agent's own groups) with the own extension's agent state
    /// in each (listAgentStatus),
    /// login/logout per group or for all, wrap-up, group call and the switch to the compact
    /// window. The state changes only when the phone system confirms: the replies of the own
    /// requests go through setupICDGroupStatus(bool) in request order, the agent events of the
    /// own extension through setupICDGroupStatus(bool, group). Every change is reported through
    /// updateIcdDisplayStatus so the main screen's ICD link follows.
    /// </summary>
    internal partial class ICD_Group : CABaseForm
    {
        /// <summary>
        /// Switch to the compact window, with the dial number of the selected group.
        /// </summary>
        public delegate void CallCompactMode_Event(string strICDGroupDialNumber);

        private const string REGKEY = @"SOFTWARE\Lorvolin\ICDGROUP\";

        #region Shared state
        /// <summary>
        /// Agent state of the own extension per group (from the login acquisition and the agent
        /// events).
        /// </summary>
        public static List<CDataStrucICDGroup.AgentLoginStatusInfo> listAgentStatus = null;
        /// <summary>
        /// Extension whose agent state the last login/logout (request or event) concerns; the
        /// window follows only the own extension.
        /// </summary>
        public static string strUpdateICDNumber = string.Empty;
        /// <summary>
        /// True while an "all logout" runs; logout replies that fail are then recorded by their
        /// sequence number in listNonChangeIndexSeq.
        /// </summary>
        public static bool boAllLogoutIsTriggered = false;
        public static List<int> listNonChangeIndexSeq = null;
        /// <summary>
        /// Number of logout replies received (counts in arrival order).
        /// </summary>
        public static int IndexSeqNo = 0;

        /// <summary>
        /// Groups of the own login/logout requests not yet answered, oldest first.
        /// </summary>
        private static Queue<string> m_PendingGroups = new Queue<string>();
        private static readonly object m_Locker = new object();
        #endregion

        public event EventHandler<EventArgs<CEnum.ICDGroupLoginState>> updateIcdDisplayStatus;

        private CallCompactMode_Event m_CallCompactMode = null;
        private CFunctionKey m_FunctionKey = null;
        private bool m_bOutgoingCallStatus = false;

        public ICD_Group()
        {
            InitializeComponent();
            InitLanguage();
            InitializeForm();
            LoadPosition();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            LanguageControllerMain lang = LanguageControllerMain.GetInstance;
            this.CTitleText = lang.GetText("ICD Group");
            this.Text = this.CTitleText;
            colGroup.HeaderText = lang.GetText("ICD Group");
            colStatus.HeaderText = lang.GetText("Status");
            btnLogin.Text = CConstant.GetInstance.btn_Log_in;
            btnLogout.Text = CConstant.GetInstance.btn_Log_out;
            btnAllLogin.Text = lang.GetText("All Login");
            btnAllLogout.Text = lang.GetText("All Logout");
            btnGroupCall.Text = lang.GetText("Group Call");
            btnCompact.Text = lang.GetText("Compact");
            chkOutgoingCall.Text = lang.GetText("Call as ICD group");
            UpdateWrapUpButton();
        }

        #region Registration
        public void Register_CallCompactMode(CallCompactMode_Event callCompactMode)
        {
            m_CallCompactMode = callCompactMode;
        }

        public void Register_FunctionKey(CFunctionKey functionKey)
        {
            m_FunctionKey = functionKey;
        }
        #endregion

        #region Agent state
        /// <summary>
        /// State of the own extension in the group (logged out when unknown).
        /// </summary>
        public static CDataStrucMain.AgentLoginStatus GetAgentStatus(string strGroup)
        {
            lock (m_Locker)
            {
                List<CDataStrucICDGroup.AgentLoginStatusInfo> list = listAgentStatus ?? CDataBuffer.lstAgentLoginStatus;
                if (list != null)
                {
                    CDataStrucICDGroup.AgentLoginStatusInfo info = list.Find(a => a.icdGroupDialNumber == strGroup);
                    if (info != null)
                    {
                        return info.status;
                    }
                }
            }
            return CDataStrucMain.AgentLoginStatus.Logout;
        }

        /// <summary>
        /// The groups of the window: the ICD groups enabled for this CA (read in supervisor mode),
        /// else the groups the own extension is an agent of (its agent states).
        /// </summary>
        private static List<string> Groups
        {
            get
            {
                if (CDataBuffer.lstICDGroupEnabledList != null && CDataBuffer.lstICDGroupEnabledList.Count > 0)
                {
                    return CDataBuffer.lstICDGroupEnabledList;
                }
                lock (m_Locker)
                {
                    List<CDataStrucICDGroup.AgentLoginStatusInfo> list = listAgentStatus ?? CDataBuffer.lstAgentLoginStatus;
                    return list == null ? new List<string>() : list.ConvertAll(a => a.icdGroupDialNumber);
                }
            }
        }

        private static bool IsLoggedIn(CDataStrucMain.AgentLoginStatus status)
        {
            return status != CDataStrucMain.AgentLoginStatus.Logout && status != CDataStrucMain.AgentLoginStatus.NotInit
                && status != CDataStrucMain.AgentLoginStatus.Invisible && status != CDataStrucMain.AgentLoginStatus.Error;
        }

        /// <summary>
        /// Records the own extension's login (true) or logout in the group; a change of another
        /// extension (strUpdateICDNumber set to it) is not recorded.
        /// </summary>
        public static void updateAgentList(string strICDGroupNumber, bool bLogin)
        {
            if (string.IsNullOrEmpty(strICDGroupNumber)
                || (!string.IsNullOrEmpty(strUpdateICDNumber) && strUpdateICDNumber != CDataBuffer.strExt))
            {
                return;
            }
            lock (m_Locker)
            {
                if (listAgentStatus == null)
                {
                    listAgentStatus = CDataBuffer.lstAgentLoginStatus ?? new List<CDataStrucICDGroup.AgentLoginStatusInfo>();
                    CDataBuffer.lstAgentLoginStatus = listAgentStatus;
                }
                CDataStrucICDGroup.AgentLoginStatusInfo info = listAgentStatus.Find(a => a.icdGroupDialNumber == strICDGroupNumber);
                if (info == null)
                {
                    info = new CDataStrucICDGroup.AgentLoginStatusInfo();
                    info.icdGroupDialNumber = strICDGroupNumber;
                    listAgentStatus.Add(info);
                }
                info.status = bLogin ? CDataStrucMain.AgentLoginStatus.Login : CDataStrucMain.AgentLoginStatus.Logout;
            }
        }

        /// <summary>
        /// AllLogin when the own extension is logged in to every group, AllLogout when to none.
        /// </summary>
        public CEnum.ICDGroupLoginState getAllLoginStatus()
        {
            int iLogin = 0;
            List<string> groups = Groups;
            foreach (string strGroup in groups)
            {
                if (IsLoggedIn(GetAgentStatus(strGroup)))
                {
                    iLogin++;
                }
            }
            if (groups.Count > 0 && iLogin == groups.Count)
            {
                return CEnum.ICDGroupLoginState.AllLogin;
            }
            return iLogin == 0 ? CEnum.ICDGroupLoginState.AllLogout : CEnum.ICDGroupLoginState.LogIn_Out;
        }

        /// <summary>
        /// The reply of the oldest own login/logout request succeeded: its group changes state.
        /// </summary>
        public void setupICDGroupStatus(bool bICDGroupStatus)
        {
            string strGroup = null;
            lock (m_Locker)
            {
                if (m_PendingGroups.Count > 0)
                {
                    strGroup = m_PendingGroups.Dequeue();
                }
            }
            if (strGroup != null)
            {
                string strSaved = strUpdateICDNumber;
                strUpdateICDNumber = CDataBuffer.strExt;
                updateAgentList(strGroup, bICDGroupStatus);
                strUpdateICDNumber = strSaved;
            }
            if (m_PendingGroups.Count == 0)
            {
                boAllLogoutIsTriggered = false;
            }
            UpdateICDGroupStatus();
        }

        /// <summary>
        /// An agent event for the group: the own extension's change is recorded before the redraw.
        /// </summary>
        public void setupICDGroupStatus(bool bICDGroupStatus, string strICDGroupNumber)
        {
            updateAgentList(strICDGroupNumber, bICDGroupStatus);
            UpdateICDGroupStatus();
        }

        /// <summary>
        /// The reply of the oldest own request failed: its group keeps its state.
        /// </summary>
        public void setupICDGroupStatusNonChange(bool bICDGroupStatus)
        {
            lock (m_Locker)
            {
                if (m_PendingGroups.Count > 0)
                {
                    m_PendingGroups.Dequeue();
                }
                if (m_PendingGroups.Count == 0)
                {
                    boAllLogoutIsTriggered = false;
                }
            }
            UpdateICDGroupStatus();
        }

        /// <summary>
        /// Sends the login (true) or logout of the own extension for every group not yet in that
        /// state.
        /// </summary>
        public void setAllLogin(object sender, EventArgs e, bool bLogin)
        {
            boAllLogoutIsTriggered = !bLogin;
            if (!bLogin)
            {
                listNonChangeIndexSeq = new List<int>();
                IndexSeqNo = 0;
            }
            foreach (string strGroup in Groups)
            {
                if (IsLoggedIn(GetAgentStatus(strGroup)) != bLogin)
                {
                    SendLoginLogout(strGroup, bLogin);
                }
            }
        }

        private void SendLoginLogout(string strGroup, bool bLogin)
        {
            strUpdateICDNumber = CDataBuffer.strExt;
            bool bSent = bLogin ? CClientEngineClientIF.ICDGroupLogin(CDataBuffer.strExt, strGroup)
                                : CClientEngineClientIF.ICDGroupLogout(CDataBuffer.strExt, strGroup);
            if (bSent)
            {
                lock (m_Locker)
                {
                    m_PendingGroups.Enqueue(strGroup);
                }
            }
        }
        #endregion

        #region Window
        /// <summary>
        /// Fills the grid with the groups and the own extension's state in each.
        /// </summary>
        public void InitializeForm()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(InitializeForm));
                return;
            }
            string strSelected = SelectedGroup;
            dgvICDGroup.Rows.Clear();
            foreach (string strGroup in Groups)
            {
                CDataStrucMain.AgentLoginStatus status = GetAgentStatus(strGroup);
                string strStatus = IsLoggedIn(status) ? CConstant.GetInstance.btn_Log_in : CConstant.GetInstance.btn_Log_out;
                int index = dgvICDGroup.Rows.Add(strGroup, strStatus);
                dgvICDGroup.Rows[index].Tag = status;
                if (status == CDataStrucMain.AgentLoginStatus.NotReady)
                {
                    dgvICDGroup.Rows[index].Cells[colStatus.Index].ToolTipText = LanguageControllerMain.GetInstance.GetText("Wrap-up");
                }
                if (strGroup == strSelected)
                {
                    dgvICDGroup.CurrentCell = dgvICDGroup.Rows[index].Cells[0];
                }
            }
            chkOutgoingCall.Checked = m_bOutgoingCallStatus;
            UpdateWrapUpButton();
        }

        /// <summary>
        /// Redraws the states and tells the main screen the overall state.
        /// </summary>
        public void UpdateICDGroupStatus()
        {
            InitializeForm();
            if (updateIcdDisplayStatus != null)
            {
                updateIcdDisplayStatus(this, new EventArgs<CEnum.ICDGroupLoginState>(getAllLoginStatus()));
            }
        }

        private string SelectedGroup
        {
            get
            {
                return dgvICDGroup.CurrentRow != null ? Convert.ToString(dgvICDGroup.CurrentRow.Cells[colGroup.Index].Value) : null;
            }
        }

        public void setOutgoingCallStatus(bool bCallStatus)
        {
            m_bOutgoingCallStatus = bCallStatus;
            chkOutgoingCall.Checked = bCallStatus;
        }

        public bool getOutgoingCallStatus()
        {
            return m_bOutgoingCallStatus;
        }

        private void UpdateWrapUpButton()
        {
            string strGroup = SelectedGroup;
            // The agent's own wrap-up (CDataBuffer.CurrentStatus) follows the phone system's all-agents events.
            bool bWrapUp = strGroup != null && (GetAgentStatus(strGroup) == CDataStrucMain.AgentLoginStatus.NotReady
                || CDataBuffer.CurrentStatus == CEnum.ICDStatus.Not__Ready || CDataBuffer.CurrentStatus == CEnum.ICDStatus.Wrap_Up);
            btnWrapUp.Text = LanguageControllerMain.GetInstance.GetText(bWrapUp ? "Cancel Wrap-up" : "Wrap-up");
            btnWrapUp.Tag = bWrapUp;
            btnWrapUp.Enabled = strGroup != null && IsLoggedIn(GetAgentStatus(strGroup));
        }

        /// <summary>
        /// Stores the window position (at logout or exit).
        /// </summary>
        public void SavePosition()
        {
            RegistryKey rKey = Registry.CurrentUser.CreateSubKey(REGKEY);
            if (rKey != null)
            {
                Rectangle rc = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
                rKey.SetValue("X", rc.X);
                rKey.SetValue("Y", rc.Y);
                rKey.Close();
            }
        }

        private void LoadPosition()
        {
            RegistryKey rKey = Registry.CurrentUser.OpenSubKey(REGKEY);
            if (rKey != null)
            {
                Point pt = new Point(Convert.ToInt32(rKey.GetValue("X", this.Left)), Convert.ToInt32(rKey.GetValue("Y", this.Top)));
                rKey.Close();
                if (Screen.GetWorkingArea(pt).Contains(pt))
                {
                    this.StartPosition = FormStartPosition.Manual;
                    this.Location = pt;
                }
            }
        }
        #endregion

        #region Handlers
        private void btnLogin_Click(object sender, EventArgs e)
        {
            string strGroup = SelectedGroup;
            if (strGroup != null && !IsLoggedIn(GetAgentStatus(strGroup)))
            {
                SendLoginLogout(strGroup, true);
            }
        }

        private void btnLogout_Click(object sender, EventArgs e)
        {
            string strGroup = SelectedGroup;
            if (strGroup != null && IsLoggedIn(GetAgentStatus(strGroup)))
            {
                SendLoginLogout(strGroup, false);
            }
        }

        private void btnAllLogin_Click(object sender, EventArgs e)
        {
            setAllLogin(sender, e, true);
        }

        private void btnAllLogout_Click(object sender, EventArgs e)
        {
            setAllLogin(sender, e, false);
        }

        private void btnWrapUp_Click(object sender, EventArgs e)
        {
            string strGroup = SelectedGroup;
            if (strGroup == null)
            {
                return;
            }
            bool bCancel = btnWrapUp.Tag is bool && (bool)btnWrapUp.Tag;
            if (bCancel)
            {
                CClientEngineClientIF.CancelWrapUp(CDataBuffer.strExt, strGroup);
            }
            else
            {
                CClientEngineClientIF.SetWrapUp(CDataBuffer.strExt, strGroup);
            }
        }

        private void btnGroupCall_Click(object sender, EventArgs e)
        {
            string strGroup = SelectedGroup;
            if (!string.IsNullOrEmpty(strGroup))
            {
                CClientEngineClientIF.MakeCall(CDataBuffer.strExt, strGroup, string.Empty, string.Empty);
            }
        }

        private void btnCompact_Click(object sender, EventArgs e)
        {
            if (m_CallCompactMode != null)
            {
                m_CallCompactMode(SelectedGroup ?? string.Empty);
            }
        }

        private void chkOutgoingCall_CheckedChanged(object sender, EventArgs e)
        {
            m_bOutgoingCallStatus = chkOutgoingCall.Checked;
        }

        private void dgvICDGroup_SelectionChanged(object sender, EventArgs e)
        {
            UpdateWrapUpButton();
        }

        private void ICD_Group_FormClosing(object sender, FormClosingEventArgs e)
        {
            SavePosition();
        }
        #endregion
    }
}
