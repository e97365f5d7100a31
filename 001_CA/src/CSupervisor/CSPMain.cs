using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CForm;
using LanguageController;

namespace CA.CSupervisor
{
    /// <summary>
    /// Supervisor window (supervisor mode): for the chosen ICD group, how many agents of the
    /// contact list are logged in, in wrap-up (not ready), talking or logged out, and the
    /// group's monitor (waiting calls, longest wait) and report (calls, lost calls, average
    /// answer time) as the phone system reports them. It opens with the first agent counts and
    /// asks the phone system for the report of the chosen group.
    /// </summary>
    public partial class CSPMain : CABaseForm
    {
        private readonly Dictionary<string, CDataStrucPBXEvent.ICDGroupMonitorEvent> m_Monitor = new Dictionary<string, CDataStrucPBXEvent.ICDGroupMonitorEvent>();
        private readonly Dictionary<string, CDataStrucPBXEvent.ICDGroupReportEvent> m_Report = new Dictionary<string, CDataStrucPBXEvent.ICDGroupReportEvent>();
        private DataTable m_dtblLastCounter = null;
        private bool m_bLANConnected = true;

        public CSPMain()
        {
            InitializeComponent();
            InitLanguage();
            // A new window (a supervisor login) supervises no group yet: its first pick starts the monitor.
            CDataBuffer.strICDExt = string.Empty;
            LoadGroups();
        }

        /// <summary>
        /// The supervised groups: the CA-enabled ICD groups, known once the login's acquisition
        /// has read them (the window is made at the login, before it).
        /// </summary>
        private void LoadGroups()
        {
            if (cboGroup.Items.Count > 0)
            {
                return;
            }
            foreach (string strGroup in CDataBuffer.lstICDGroupEnabledList ?? new List<string>())
            {
                cboGroup.Items.Add(strGroup);
            }
            if (cboGroup.Items.Count > 0)
            {
                cboGroup.SelectedIndex = 0;
            }
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            LanguageControllerMain lang = LanguageControllerMain.GetInstance;
            this.CTitleText = lang.GetText("Supervisor");
            this.Text = this.CTitleText;
            lblGroup.Text = lang.GetText("ICD Group");
            lblLoginCaption.Text = lang.GetText("Logged in");
            lblNotReadyCaption.Text = lang.GetText("Wrap-up");
            lblTalkingCaption.Text = lang.GetText("Talking");
            lblLogoutCaption.Text = lang.GetText("Logged out");
            lblWaitingCaption.Text = lang.GetText("Waiting calls");
            lblLongestCaption.Text = lang.GetText("Longest wait (s)");
            lblTotalCaption.Text = lang.GetText("Total calls");
            lblLostCaption.Text = lang.GetText("Lost calls");
            lblAverageCaption.Text = lang.GetText("Average answer time (s)");
            btnReport.Text = lang.GetText("Refresh Report");
            btnReset.Text = lang.GetText("Reset Report");
        }

        private string SelectedGroup
        {
            get { return cboGroup.SelectedItem as string; }
        }

        /// <summary>
        /// Counts the agents of the contact table (rows of ICD group members) by their state and
        /// shows the window the first time.
        /// </summary>
        public void ContactStatusCounter(DataTable dtblContact)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<DataTable>(ContactStatusCounter), dtblContact);
                return;
            }
            m_dtblLastCounter = dtblContact;
            LoadGroups();
            if (!m_bLANConnected)
            {
                // The first count after the re-login of a dropped link: the window works again and
                // the chosen group is supervised anew on the new link, as at the first login.
                m_bLANConnected = btnReport.Enabled = btnReset.Enabled = cboGroup.Enabled = true;
                CDataBuffer.strICDExt = string.Empty;
                cboGroup_SelectedIndexChanged(cboGroup, EventArgs.Empty);
            }
            int iLogin = 0, iNotReady = 0, iTalking = 0, iLogout = 0;
            if (dtblContact != null && dtblContact.Columns.Contains("ICDStatus"))
            {
                foreach (DataRow row in dtblContact.Rows)
                {
                    if (row.RowState == DataRowState.Deleted || row["ICDStatus"] == DBNull.Value)
                    {
                        continue;
                    }
                    CDataStrucMain.AgentLoginStatus status;
                    if (row["ICDStatus"] is CDataStrucMain.AgentLoginStatus)
                    {
                        status = (CDataStrucMain.AgentLoginStatus)row["ICDStatus"];
                    }
                    else if (!Enum.TryParse(row["ICDStatus"].ToString(), true, out status))
                    {
                        continue;
                    }
                    switch (status)
                    {
                        // A logged-in agent whose line is busy is on a call: counted as talking.
                        case CDataStrucMain.AgentLoginStatus.Login: if (row["ExtStatus"] != DBNull.Value && (CDataStrucMain.LineStatus)row["ExtStatus"] == CDataStrucMain.LineStatus.Busy) iTalking++; else iLogin++; break;
                        case CDataStrucMain.AgentLoginStatus.NotReady: iNotReady++; break;
                        case CDataStrucMain.AgentLoginStatus.Talking: iTalking++; break;
                        case CDataStrucMain.AgentLoginStatus.Logout: iLogout++; break;
                    }
                }
            }
            lblLogin.Text = iLogin.ToString();
            lblNotReady.Text = iNotReady.ToString();
            lblTalking.Text = iTalking.ToString();
            lblLogout.Text = iLogout.ToString();
            if (!this.Visible && m_bLANConnected)
            {
                this.Show();
            }
        }

        public void UpdateGroupCallMonitor(CDataStrucPBXEvent.ICDGroupMonitorEvent result)
        {
            if (this.IsDisposed || result == null)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<CDataStrucPBXEvent.ICDGroupMonitorEvent>(UpdateGroupCallMonitor), result);
                return;
            }
            m_Monitor[result.icdGroupDialNumber ?? string.Empty] = result;
            ShowGroupValues();
        }

        public void UpdateGroupCallReport(CDataStrucPBXEvent.ICDGroupReportEvent result)
        {
            if (this.IsDisposed || result == null)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<CDataStrucPBXEvent.ICDGroupReportEvent>(UpdateGroupCallReport), result);
                return;
            }
            m_Report[result.icdGroupDialNumber ?? string.Empty] = result;
            ShowGroupValues();
        }

        /// <summary>
        /// The phone system accepted the report request; the report itself follows as a report
        /// event.
        /// </summary>
        public void UpdateSupervisorReport(CDataStrucPBXControl.GetSupervisorReport result)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<CDataStrucPBXControl.GetSupervisorReport>(UpdateSupervisorReport), result);
                return;
            }
            btnReport.Enabled = m_bLANConnected;
        }

        /// <summary>
        /// Monitoring of the groups stopped (logout): the window closes.
        /// </summary>
        public void ResponseStortMonitor(CDataStrucICDGroup.StopMonitorICDGroup result)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<CDataStrucICDGroup.StopMonitorICDGroup>(ResponseStortMonitor), result);
                return;
            }
            this.Hide();
        }

        /// <summary>
        /// The connection to the phone system dropped: nothing can be requested until the re-login's
        /// first count (ContactStatusCounter).
        /// </summary>
        public void LANDisconnectedEvent()
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(LANDisconnectedEvent));
                return;
            }
            m_bLANConnected = false;
            btnReport.Enabled = false;
            btnReset.Enabled = false;
            cboGroup.Enabled = false;
        }

        private void ShowGroupValues()
        {
            string strGroup = SelectedGroup ?? string.Empty;
            CDataStrucPBXEvent.ICDGroupMonitorEvent monitor;
            CDataStrucPBXEvent.ICDGroupReportEvent report;
            bool bMonitor = m_Monitor.TryGetValue(strGroup, out monitor);
            bool bReport = m_Report.TryGetValue(strGroup, out report);
            lblWaiting.Text = bMonitor ? monitor.waitingCalls.ToString() : "-";
            lblLongest.Text = bMonitor ? monitor.longestWaitTime.ToString() : "-";
            lblTotal.Text = bReport ? report.totalCall.ToString() : "-";
            lblLost.Text = bReport ? report.totalLostCalls.ToString() : "-";
            lblAverage.Text = bReport ? report.averageAnswerTime.ToString() : "-";
        }

        private void cboGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen group is the supervised one (CDataBuffer.strICDExt): the phone system
            // reports its calls and its agents' states.
            string strGroup = SelectedGroup;
            if (!string.IsNullOrEmpty(strGroup) && strGroup != CDataBuffer.strICDExt && m_bLANConnected)
            {
                CDataBuffer.strICDExt = strGroup;
                CClientEngineClientIF.StartMonitorICDGroup(strGroup);
                CClientEngineClientIF.GetICDGroupLoginLogoutState(strGroup);
            }
            ShowGroupValues();
            RequestReport();
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            RequestReport();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            string strGroup = SelectedGroup;
            if (!string.IsNullOrEmpty(strGroup) && m_bLANConnected)
            {
                btnReset.Enabled = !CClientEngineClientIF.ResetReportICDGroup(strGroup);
            }
        }

        /// <summary>
        /// The phone system answered the reset: the report, counted anew, is asked for.
        /// </summary>
        public void ResponseResetReport(CDataStrucICDGroup.ResetReportICDGroup result)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<CDataStrucICDGroup.ResetReportICDGroup>(ResponseResetReport), result);
                return;
            }
            btnReset.Enabled = m_bLANConnected;
            RequestReport();
        }

        private void RequestReport()
        {
            string strGroup = SelectedGroup;
            if (!string.IsNullOrEmpty(strGroup) && m_bLANConnected)
            {
                btnReport.Enabled = !CClientEngineClientIF.GetSupervisorReport(strGroup);
            }
        }

        private void CSPMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window belongs to the supervisor login: the user's close only hides it.
            if (e.CloseReason == CloseReason.UserClosing && !CMain.bIsShuttingDown)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
