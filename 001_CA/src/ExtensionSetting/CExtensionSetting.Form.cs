using CA.Function_Key;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CDialog;
using Components.CForm;
using LanguageController;
using Microsoft.Win32;

namespace CA.ExtensionSetting
{
    /// <summary>
    /// Extension Setting screen (console mode): a combo of the PBX's extension groups, a grid of
    /// the selected group's members with their forward/DND, absent message, message waiting,
    /// display lock, dial lock and wake-up state, and the controls that set forward/DND and
    /// wake-up for the selected extensions. The settings go out one at a time through
    /// SetExtensionSettingData; CExtensionSettingIF passes the replies back and this screen
    /// shows the progress, and an error when a reply fails or the matching reply does not come.
    /// Closing the window only hides it, so CExtensionSettingIF can show it again.
    /// </summary>
    internal partial class CExtensionSetting : CABaseForm
    {
        private const string REGKEY = @"SOFTWARE\Lorvolin\EXTENSIONSETTING\";
        private const int MISMATCH_TIMEOUT_MS = 10000;

        /// <summary>
        /// Raised when the user picks another group; CExtensionSettingIF loads its members.
        /// </summary>
        public event EventHandler m_EHComboBoxValueChange;

        /// <summary>
        /// Queue of the setting requests of this screen.
        /// </summary>
        public SetExtensionSettingRequest SetExtensionSettingData = new SetExtensionSettingRequest();

        private CFunctionKey m_FunctionKey = null;
        private UpdateProgress m_ProgressBar = null;
        private List<string> m_lstSelectedExt = new List<string>();
        private int m_iFirstDisplayedRow = 0;
        private bool m_bUpdatingCombo = false;

        public CExtensionSetting(CFunctionKey functionKey)
        {
            m_FunctionKey = functionKey;
            InitializeComponent();
            // The kinds in the order of both forward types' values, so an index is the type.
            cboIntFwdType.Items.AddRange(FwdTypeTexts());
            cboExtFwdType.Items.AddRange(FwdTypeTexts());
            cboIntFwdType.SelectedIndex = 0;
            cboExtFwdType.SelectedIndex = 0;
            cboWakeUpSchedule.SelectedIndex = 0;
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            LanguageControllerMain lang = LanguageControllerMain.GetInstance;
            this.CTitleText = lang.GetText("Extension Setting");
            this.Text = this.CTitleText;
            lblGroup.Text = lang.GetText("Extension Group");
            colExt.HeaderText = lang.GetText("Extension");
            colName.HeaderText = lang.GetText("Name");
            colIntFwd.HeaderText = lang.GetText("FWD/DND (Intercom)");
            colExtFwd.HeaderText = lang.GetText("FWD/DND (Outside)");
            colAbsent.HeaderText = lang.GetText("Absent Message");
            colMW.HeaderText = lang.GetText("Message Waiting");
            colDisplayLock.HeaderText = lang.GetText("Display Lock");
            colDialLock.HeaderText = lang.GetText("Dial Lock");
            colWakeUp.HeaderText = lang.GetText("Wake-up Call");
            lblIntFwd.Text = lang.GetText("Intercom");
            lblExtFwd.Text = lang.GetText("Outside");
            btnSetFwdDnd.Text = lang.GetText("Set FWD/DND");
            chkWakeUp.Text = lang.GetText("Wake-up Call");
            btnSetWakeUp.Text = lang.GetText("Set Wake-up");
            UpdateExtensionLockButton();
        }

        #region Window size and columns
        /// <summary>
        /// Puts the window where it was last time.
        /// </summary>
        public void LoadFormSizeAndLocation()
        {
            RegistryKey rKey = Registry.CurrentUser.OpenSubKey(REGKEY);
            if (rKey == null)
            {
                return;
            }
            try
            {
                int x = Convert.ToInt32(rKey.GetValue("X", this.Left));
                int y = Convert.ToInt32(rKey.GetValue("Y", this.Top));
                int w = Convert.ToInt32(rKey.GetValue("Width", this.Width));
                int h = Convert.ToInt32(rKey.GetValue("Height", this.Height));
                Rectangle rcScreen = Screen.GetWorkingArea(new Point(x, y));
                if (rcScreen.Contains(x, y))
                {
                    this.StartPosition = FormStartPosition.Manual;
                    this.Location = new Point(x, y);
                }
                this.Size = new Size(Math.Max(w, this.MinimumSize.Width), Math.Max(h, this.MinimumSize.Height));
                foreach (DataGridViewColumn column in dgvExtSetting.Columns)
                {
                    int iWidth = Convert.ToInt32(rKey.GetValue("Col_" + column.Name, column.Width));
                    column.Width = Math.Max(iWidth, column.MinimumWidth);
                }
            }
            finally
            {
                rKey.Close();
            }
        }

        /// <summary>
        /// Stores the window position and the column widths (at logout or exit).
        /// </summary>
        public void GridViewSettingUpdate()
        {
            RegistryKey rKey = Registry.CurrentUser.CreateSubKey(REGKEY);
            if (rKey == null)
            {
                return;
            }
            Rectangle rc = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
            rKey.SetValue("X", rc.X);
            rKey.SetValue("Y", rc.Y);
            rKey.SetValue("Width", rc.Width);
            rKey.SetValue("Height", rc.Height);
            foreach (DataGridViewColumn column in dgvExtSetting.Columns)
            {
                rKey.SetValue("Col_" + column.Name, column.Width);
            }
            rKey.Close();
        }
        #endregion

        #region Data to screen
        /// <summary>
        /// Fills the group combo from the group list and selects LastSelectedGroup.
        /// </summary>
        public void UpdateComboBoxValue()
        {
            m_bUpdatingCombo = true;
            try
            {
                cboExtGroup.Items.Clear();
                int iSelect = -1;
                foreach (CDataStructGetListMember.ExtensionGroupList group in CExtensionSettingDataManager.GetInstance.ExtensionGroupList)
                {
                    int index = cboExtGroup.Items.Add(new GroupItem(group.extGroupNo, group.extGroupName));
                    if (group.extGroupNo == CExtensionSettingDataManager.GetInstance.LastSelectedGroup)
                    {
                        iSelect = index;
                    }
                }
                cboExtGroup.SelectedIndex = iSelect;
            }
            finally
            {
                m_bUpdatingCombo = false;
            }
        }

        /// <summary>
        /// Redraws the grid from the table of the selected group.
        /// </summary>
        public void UpdateDataGridView()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(UpdateDataGridView));
                return;
            }
            dgvExtSetting.Rows.Clear();
            DataTable dtbl = CExtensionSettingDataManager.GetInstance.CurrentGroupTable;
            if (dtbl != null)
            {
                foreach (DataRow row in dtbl.Rows)
                {
                    int index = dgvExtSetting.Rows.Add();
                    FillRow(dgvExtSetting.Rows[index], row);
                }
            }
            UpdateExtensionLockButton();
        }

        /// <summary>
        /// The texts of the grid depend on the language; they are written again.
        /// </summary>
        public void TranslateDataGridViewLanguage()
        {
            RememberCurrentSelectedRows(true, string.Empty);
            ShowPreviousSelectedRows(true);
        }

        private void FillRow(DataGridViewRow gridRow, DataRow row)
        {
            LanguageControllerMain lang = LanguageControllerMain.GetInstance;
            string strOn = lang.GetText("On");
            string strOff = lang.GetText("Off");
            gridRow.Cells[colExt.Index].Value = row[CExtensionSettingDataManager.COL_EXT];
            gridRow.Cells[colName.Index].Value = row[CExtensionSettingDataManager.COL_NAME];
            gridRow.Cells[colIntFwd.Index].Value = FwdText((bool)row[CExtensionSettingDataManager.COL_INTSTATUS], Convert.ToInt32(row[CExtensionSettingDataManager.COL_INTTYPE]), row[CExtensionSettingDataManager.COL_INTNO].ToString());
            gridRow.Cells[colExtFwd.Index].Value = FwdText((bool)row[CExtensionSettingDataManager.COL_EXTSTATUS], Convert.ToInt32(row[CExtensionSettingDataManager.COL_EXTTYPE]), row[CExtensionSettingDataManager.COL_EXTNO].ToString());
            gridRow.Cells[colAbsent.Index].Value = row[CExtensionSettingDataManager.COL_ABSENT];
            gridRow.Cells[colMW.Index].Value = (bool)row[CExtensionSettingDataManager.COL_MW] ? strOn : strOff;
            gridRow.Cells[colDisplayLock.Index].Value = (bool)row[CExtensionSettingDataManager.COL_DISPLAYLOCK] ? strOn : strOff;
            gridRow.Cells[colDialLock.Index].Value = (bool)row[CExtensionSettingDataManager.COL_DIALLOCK] ? strOn : strOff;
            gridRow.Cells[colWakeUp.Index].Value = (bool)row[CExtensionSettingDataManager.COL_WAKEUP]
                ? string.Format("{0}:{1}", row[CExtensionSettingDataManager.COL_WAKEUPHOUR], row[CExtensionSettingDataManager.COL_WAKEUPMINUTE])
                : strOff;
            gridRow.Tag = row;
        }

        /// <summary>
        /// The program's texts of the forward kinds (the main screen's), in the order of the values
        /// of IntFwdDNDType and ExtFwdDNDType (also the main screen's Advanced FWD/DND dialog's).
        /// </summary>
        internal static string[] FwdTypeTexts()
        {
            CConstant c = CConstant.GetInstance;
            return new string[] { c.FS_NOFWDDND, c.FS_FWDALL, c.FS_FWDBUSY, c.FS_FWDNOANSWER, c.FS_FWDBUSYNOANSWER, c.FS_DONOTDISTURB, c.FS_FWDCALLDELAY };
        }

        private static string FwdText(bool bStatus, int iType, string strNumber)
        {
            if (!bStatus || iType == 0)
            {
                return LanguageControllerMain.GetInstance.GetText("Off");
            }
            string[] texts = FwdTypeTexts();
            string strText = iType < texts.Length ? texts[iType] : string.Empty;
            return string.IsNullOrEmpty(strNumber) ? strText : strText + " " + strNumber;
        }

        /// <summary>
        /// Keeps the selected extensions and the scroll position before the data changes.
        /// </summary>
        public void RememberCurrentSelectedRows(bool bUpdateData, string strColumnName)
        {
            if (!bUpdateData)
            {
                return;
            }
            m_lstSelectedExt.Clear();
            foreach (DataGridViewRow row in dgvExtSetting.SelectedRows)
            {
                m_lstSelectedExt.Add(Convert.ToString(row.Cells[colExt.Index].Value));
            }
            m_iFirstDisplayedRow = dgvExtSetting.FirstDisplayedScrollingRowIndex;
        }

        /// <summary>
        /// Redraws the grid and selects the extensions kept by RememberCurrentSelectedRows.
        /// </summary>
        public void ShowPreviousSelectedRows(bool bUpdateData)
        {
            if (!bUpdateData)
            {
                return;
            }
            UpdateDataGridView();
            dgvExtSetting.ClearSelection();
            foreach (DataGridViewRow row in dgvExtSetting.Rows)
            {
                if (m_lstSelectedExt.Contains(Convert.ToString(row.Cells[colExt.Index].Value)))
                {
                    row.Selected = true;
                }
            }
            if (m_iFirstDisplayedRow >= 0 && m_iFirstDisplayedRow < dgvExtSetting.Rows.Count)
            {
                dgvExtSetting.FirstDisplayedScrollingRowIndex = m_iFirstDisplayedRow;
            }
            UpdateExtensionLockButton();
        }

        /// <summary>
        /// The dial lock button locks the selected extensions when one of them is unlocked and
        /// unlocks them otherwise.
        /// </summary>
        public void UpdateExtensionLockButton()
        {
            bool bAllLocked = dgvExtSetting.SelectedRows.Count > 0;
            foreach (DataGridViewRow row in dgvExtSetting.SelectedRows)
            {
                DataRow dataRow = row.Tag as DataRow;
                if (dataRow == null || !(bool)dataRow[CExtensionSettingDataManager.COL_DIALLOCK])
                {
                    bAllLocked = false;
                }
            }
            btnDialLock.Text = LanguageControllerMain.GetInstance.GetText(bAllLocked ? "Dial Unlock" : "Dial Lock");
            btnDialLock.Tag = !bAllLocked;
            bool bSelected = dgvExtSetting.SelectedRows.Count > 0;
            btnDialLock.Enabled = bSelected;
            btnSetFwdDnd.Enabled = bSelected;
            btnSetWakeUp.Enabled = bSelected;
        }
        #endregion

        #region Setting requests
        private List<string> GetSelectedExtensions()
        {
            List<string> lstExt = new List<string>();
            foreach (DataGridViewRow row in dgvExtSetting.SelectedRows)
            {
                lstExt.Add(Convert.ToString(row.Cells[colExt.Index].Value));
            }
            lstExt.Sort();
            return lstExt;
        }

        private void btnSetFwdDnd_Click(object sender, EventArgs e)
        {
            CDataStrucMain.IntFwdDNDType intType = (CDataStrucMain.IntFwdDNDType)cboIntFwdType.SelectedIndex;
            CDataStrucMain.ExtFwdDNDType extType = (CDataStrucMain.ExtFwdDNDType)cboExtFwdType.SelectedIndex;
            foreach (string strExt in GetSelectedExtensions())
            {
                FwdDndInfo info = new FwdDndInfo();
                info.strExt = strExt;
                info.intType = intType;
                info.intDialNumber = txtIntFwdNo.Text.Trim();
                info.intFwdStatus = intType != CDataStrucMain.IntFwdDNDType.None;
                info.extType = extType;
                info.extDialNumber = txtExtFwdNo.Text.Trim();
                info.extFwdStatus = extType != CDataStrucMain.ExtFwdDNDType.None;
                SetExtensionSettingData.RegisterRequest(new SetFwdDnd(CDataBuffer.OwnServerAscId, info));
            }
            StartRequests();
        }

        private void btnSetWakeUp_Click(object sender, EventArgs e)
        {
            foreach (string strExt in GetSelectedExtensions())
            {
                CDataStrucServerInfor.GetSystemDataInfoWakeUp info = new CDataStrucServerInfor.GetSystemDataInfoWakeUp();
                info.extNumber = strExt;
                info.bltime = chkWakeUp.Checked;
                info.hour = BoxValue(nudHour);
                info.minute = BoxValue(nudMinute);
                info.schedule = cboWakeUpSchedule.SelectedIndex;
                SetExtensionSettingData.RegisterRequest(new SetWakeUpCall(CDataBuffer.OwnServerAscId, info));
            }
            StartRequests();
        }

        /// <summary>
        /// The number a time box shows. Mono's NumericUpDown can keep a typed number as text only
        /// (once it has rewritten its text unchanged, it takes the next edit for its own), so the
        /// text is read, kept within the box's range.
        /// </summary>
        private static int BoxValue(NumericUpDown nud)
        {
            decimal dValue;
            return (int)(decimal.TryParse(nud.Text, out dValue) ? Math.Max(nud.Minimum, Math.Min(nud.Maximum, dValue)) : nud.Value);
        }

        private void btnDialLock_Click(object sender, EventArgs e)
        {
            bool bLock = btnDialLock.Tag is bool ? (bool)btnDialLock.Tag : true;
            foreach (string strExt in GetSelectedExtensions())
            {
                if (CClientEngineClientIF.SetSystemDataInfoRemoteLock(strExt, bLock) <= 0)
                {
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SD_ILLEGALREQ, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.ErrMsg_APiFailureTitle, CMessageBox.iconType.Error);
                    break;
                }
            }
        }

        /// <summary>
        /// Sends the first queued request and shows the progress until the queue is done.
        /// </summary>
        private void StartRequests()
        {
            if (SetExtensionSettingData.GetCurrentState != State.Start)
            {
                return;
            }
            if (SetExtensionSettingData.StartExecuteRequest() == State.Fail)
            {
                SetExtensionSettingData.ClearRequestList();
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SD_ILLEGALREQ, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.ErrMsg_APiFailureTitle, CMessageBox.iconType.Error);
                return;
            }
            StartMismatchTimer();
            if (m_ProgressBar == null || m_ProgressBar.IsDisposed)
            {
                m_ProgressBar = new UpdateProgress(false);
            }
            else
            {
                m_ProgressBar.InitFm(false);
            }
            // Replies arrive through the message loop while the progress is shown.
            if (SetExtensionSettingData.GetCurrentState == State.WaitingResponse)
            {
                m_ProgressBar.ShowDialog(this);
            }
        }

        public void UpdateProgressBarStep()
        {
            if (m_ProgressBar != null && !m_ProgressBar.IsDisposed)
            {
                m_ProgressBar.UpdateProgressBarStep();
            }
        }

        /// <summary>
        /// The queue ended (or failed): the progress closes and nothing more is waited for.
        /// </summary>
        public void EndProgressBar()
        {
            tmrMismatch.Stop();
            if (SetExtensionSettingData.GetCurrentState == State.Fail)
            {
                SetExtensionSettingData.ClearRequestList();
            }
            if (m_ProgressBar != null && !m_ProgressBar.IsDisposed)
            {
                m_ProgressBar.Close();
            }
            m_ProgressBar = null;
        }

        /// <summary>
        /// (Re)starts the wait for the reply of the request now outstanding.
        /// </summary>
        public void StartMismatchTimer()
        {
            tmrMismatch.Stop();
            tmrMismatch.Interval = MISMATCH_TIMEOUT_MS;
            tmrMismatch.Start();
        }

        private void tmrMismatch_Tick(object sender, EventArgs e)
        {
            tmrMismatch.Stop();
            State state = SetExtensionSettingData.GetCurrentState;
            if (state == State.WaitingResponse || state == State.InProgress)
            {
                // The reply of the outstanding request never came (only replies of other
                // requests did): the rest of the queue is dropped and the user told.
                SetExtensionSettingData.ClearRequestList();
                EndProgressBar();
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ES_ERROR_MSG, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.ErrMsg_APiFailureTitle, CMessageBox.iconType.Error);
            }
        }
        #endregion

        #region Handlers
        private void cboExtGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            GroupItem item = cboExtGroup.SelectedItem as GroupItem;
            if (m_bUpdatingCombo || item == null || item.GroupNo == CExtensionSettingDataManager.GetInstance.LastSelectedGroup)
            {
                return;
            }
            CExtensionSettingDataManager.GetInstance.LastSelectedGroup = item.GroupNo;
            if (m_EHComboBoxValueChange != null)
            {
                m_EHComboBoxValueChange(this, EventArgs.Empty);
            }
        }

        private void dgvExtSetting_SelectionChanged(object sender, EventArgs e)
        {
            UpdateExtensionLockButton();
        }

        private void CExtensionSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The user's close only hides the window; the program's own close (exit) ends it.
            if (e.CloseReason == CloseReason.UserClosing && !CMain.bIsShuttingDown)
            {
                e.Cancel = true;
                this.Hide();
            }
            GridViewSettingUpdate();
        }
        #endregion

        /// <summary>
        /// Item of a group combo (also the Outside Line screen's).
        /// </summary>
        internal class GroupItem
        {
            public int GroupNo;
            public string Name;

            public GroupItem(int iGroupNo, string strName)
            {
                GroupNo = iGroupNo;
                Name = strName;
            }

            public override string ToString()
            {
                return string.Format("{0} : {1}", GroupNo, Name);
            }
        }
    }
}
