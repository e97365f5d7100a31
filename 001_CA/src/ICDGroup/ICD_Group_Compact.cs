using System;
using System.Drawing;
using System.Windows.Forms;

using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CForm;
using LanguageController;
using Microsoft.Win32;

namespace CA.ICDGroup
{
    /// <summary>
    /// Compact call-centre window: one ICD group (chosen in the full window) with the own
    /// extension's state in it and a single login/logout button; the Full button goes back to
    /// the full window. The state is the one ICD_Group keeps (ICD_Group.listAgentStatus).
    /// </summary>
    internal partial class ICD_Group_Compact : CABaseForm
    {
        /// <summary>
        /// Switch back to the full window.
        /// </summary>
        public delegate void CallFullScreenMode_Event();

        private const string REGKEY = @"SOFTWARE\Lorvolin\ICDGROUPCOMPACT\";

        private CallFullScreenMode_Event m_CallFullScreenMode = null;
        private CFunctionKey m_FunctionKey = null;
        private string m_strICDGroupDialNumber = string.Empty;

        public ICD_Group_Compact()
        {
            InitializeComponent();
            InitLanguage();
            LoadPosition();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            LanguageControllerMain lang = LanguageControllerMain.GetInstance;
            this.CTitleText = lang.GetText("ICD Group");
            this.Text = this.CTitleText;
            btnFull.Text = lang.GetText("Full");
            UpdateICDGroupStatus();
        }

        public void Register_FunctionKey(CFunctionKey functionKey)
        {
            m_FunctionKey = functionKey;
        }

        public void Register_CallFullScreenMode(CallFullScreenMode_Event callFullScreenMode)
        {
            m_CallFullScreenMode = callFullScreenMode;
        }

        /// <summary>
        /// Shows this group (the first enabled group when empty).
        /// </summary>
        public void UpdateICDGroupDialNumber(string strICDGroupDialNumber)
        {
            if (string.IsNullOrEmpty(strICDGroupDialNumber) && CDataBuffer.lstICDGroupEnabledList != null && CDataBuffer.lstICDGroupEnabledList.Count > 0)
            {
                strICDGroupDialNumber = CDataBuffer.lstICDGroupEnabledList[0];
            }
            m_strICDGroupDialNumber = strICDGroupDialNumber ?? string.Empty;
            UpdateICDGroupStatus();
        }

        /// <summary>
        /// Redraws the state of the group.
        /// </summary>
        public void UpdateICDGroupStatus()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(UpdateICDGroupStatus));
                return;
            }
            CDataStrucMain.AgentLoginStatus status = ICD_Group.GetAgentStatus(m_strICDGroupDialNumber);
            bool bLogin = status == CDataStrucMain.AgentLoginStatus.Login || status == CDataStrucMain.AgentLoginStatus.NotReady
                          || status == CDataStrucMain.AgentLoginStatus.Talking;
            lblGroup.Text = m_strICDGroupDialNumber;
            lblStatus.Text = bLogin ? CConstant.GetInstance.btn_Log_in : CConstant.GetInstance.btn_Log_out;
            btnLoginLogout.Text = bLogin ? CConstant.GetInstance.btn_Log_out : CConstant.GetInstance.btn_Log_in;
            btnLoginLogout.Tag = !bLogin;
            btnLoginLogout.Enabled = m_strICDGroupDialNumber.Length > 0;
        }

        public void SavePosition()
        {
            RegistryKey rKey = Registry.CurrentUser.CreateSubKey(REGKEY);
            if (rKey != null)
            {
                rKey.SetValue("X", this.Left);
                rKey.SetValue("Y", this.Top);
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

        private void btnLoginLogout_Click(object sender, EventArgs e)
        {
            bool bLogin = btnLoginLogout.Tag is bool && (bool)btnLoginLogout.Tag;
            ICD_Group.strUpdateICDNumber = CDataBuffer.strExt;
            if (bLogin)
            {
                CClientEngineClientIF.ICDGroupLogin(CDataBuffer.strExt, m_strICDGroupDialNumber);
            }
            else
            {
                CClientEngineClientIF.ICDGroupLogout(CDataBuffer.strExt, m_strICDGroupDialNumber);
            }
        }

        private void btnFull_Click(object sender, EventArgs e)
        {
            if (m_CallFullScreenMode != null)
            {
                m_CallFullScreenMode();
            }
        }

        private void ICD_Group_Compact_FormClosing(object sender, FormClosingEventArgs e)
        {
            SavePosition();
        }
    }
}
