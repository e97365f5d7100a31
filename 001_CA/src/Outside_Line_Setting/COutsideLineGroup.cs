using CA.Function_Key;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CA.Main;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using GroupItem = CA.ExtensionSetting.CExtensionSetting.GroupItem;
using Components.CForm;
using LanguageController;
using Microsoft.Win32;

namespace CA.Outside_Line_Setting
{
    /// <summary>
    /// Outside Line (trunk) group screen: a combo of the trunk groups and a grid of the selected
    /// group's lines with their line state (idle, busy, hold...) and service state, redrawn when
    /// the phone system reports a change. A double click on a line hands its number to the main
    /// window's dial box. Closing the window only hides it, so COutsideLineGroupIF can show it
    /// again.
    /// </summary>
    internal partial class COutsideLineGroup : CABaseForm
    {
        private const string REGKEY = @"SOFTWARE\Lorvolin\OUTSIDELINEGROUP\";

        /// <summary>
        /// Callback that puts a line's number into the main window's dial box.
        /// </summary>
        public delegate void SetOutSideLineGroupNo_Event(string dialingNumber);

        /// <summary>
        /// Raised with the group number when the user picks another group.
        /// </summary>
        public event EventHandler<EventArgs<int>> m_OutsideLineComboBoxValueChange;

        /// <summary>
        /// False while a group's lines are loading: another group cannot be picked meanwhile.
        /// </summary>
        public bool bCanProceed = false;

        private CFunctionKey m_FunctionKey = null;
        private SetOutSideLineGroupNo_Event m_SetOutSideLineGroupNo = null;
        private bool m_bUpdatingCombo = false;

        public COutsideLineGroup(CFunctionKey functionKey)
        {
            m_FunctionKey = functionKey;
            InitializeComponent();
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            LanguageControllerMain lang = LanguageControllerMain.GetInstance;
            this.CTitleText = lang.GetText("Outside Line");
            this.Text = this.CTitleText;
            lblGroup.Text = lang.GetText("Outside Line Group");
            colCONo.HeaderText = lang.GetText("CO No.");
            colName.HeaderText = lang.GetText("Name");
            colLineStatus.HeaderText = lang.GetText("Line Status");
            colService.HeaderText = lang.GetText("Service");
            if (dgvOutsideLine.Rows.Count > 0)
            {
                UpdateDataGridView();
            }
        }

        public void Register_SetOutSideLineGroupNoDelegate(SetOutSideLineGroupNo_Event setGroupNo)
        {
            m_SetOutSideLineGroupNo = setGroupNo;
        }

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
                if (Screen.GetWorkingArea(new Point(x, y)).Contains(x, y))
                {
                    this.StartPosition = FormStartPosition.Manual;
                    this.Location = new Point(x, y);
                }
                this.Size = new Size(Math.Max(w, this.MinimumSize.Width), Math.Max(h, this.MinimumSize.Height));
                foreach (DataGridViewColumn column in dgvOutsideLine.Columns)
                {
                    column.Width = Math.Max(Convert.ToInt32(rKey.GetValue("Col_" + column.Name, column.Width)), column.MinimumWidth);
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
            foreach (DataGridViewColumn column in dgvOutsideLine.Columns)
            {
                rKey.SetValue("Col_" + column.Name, column.Width);
            }
            rKey.Close();
        }

        /// <summary>
        /// Fills the group combo from the group list and selects LastSelectedGroup.
        /// </summary>
        public void UpdateComboBoxValue()
        {
            m_bUpdatingCombo = true;
            try
            {
                cboOutsideLineGroup.Items.Clear();
                int iSelect = -1;
                foreach (CDataStructGetListMember.TrunkGroupList group in COutsideLineGroupDataManager.GetInstance.OutsideLineGroupList)
                {
                    int index = cboOutsideLineGroup.Items.Add(new GroupItem(group.trunkGroupNo, group.trunkGroupName));
                    if (group.trunkGroupNo == COutsideLineGroupDataManager.GetInstance.LastSelectedGroup)
                    {
                        iSelect = index;
                    }
                }
                cboOutsideLineGroup.SelectedIndex = iSelect;
            }
            finally
            {
                m_bUpdatingCombo = false;
            }
        }

        /// <summary>
        /// Redraws the grid from the selected group's table, keeping the selected line.
        /// </summary>
        public void UpdateDataGridView()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(UpdateDataGridView));
                return;
            }
            LanguageControllerMain lang = LanguageControllerMain.GetInstance;
            object selectedDevice = dgvOutsideLine.CurrentRow != null ? dgvOutsideLine.CurrentRow.Tag : null;
            dgvOutsideLine.Rows.Clear();
            DataTable dtbl = COutsideLineGroupDataManager.GetInstance.DtOutsideLineGroupMember;
            if (dtbl == null)
            {
                return;
            }
            foreach (DataRow row in dtbl.Rows)
            {
                bool bInService = (bool)row[COutsideLineGroupDataManager.COL_INSERVICE];
                int index = dgvOutsideLine.Rows.Add(row[COutsideLineGroupDataManager.COL_CONO],
                                                    row[COutsideLineGroupDataManager.COL_NAME],
                                                    lang.GetText(Enum.ToObject(typeof(CDataStrucMain.LineStatus), row[COutsideLineGroupDataManager.COL_LINESTATUS]).ToString()),
                                                    lang.GetText(bInService ? "In Service" : "Out of Service"));
                dgvOutsideLine.Rows[index].Tag = row[COutsideLineGroupDataManager.COL_DEVICE];
                if (!bInService)
                {
                    dgvOutsideLine.Rows[index].DefaultCellStyle.ForeColor = Color.Gray;
                }
                if (selectedDevice != null && selectedDevice.Equals(row[COutsideLineGroupDataManager.COL_DEVICE]))
                {
                    dgvOutsideLine.CurrentCell = dgvOutsideLine.Rows[index].Cells[0];
                }
            }
        }

        private void cboOutsideLineGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            GroupItem item = cboOutsideLineGroup.SelectedItem as GroupItem;
            if (m_bUpdatingCombo || item == null || item.GroupNo == COutsideLineGroupDataManager.GetInstance.LastSelectedGroup)
            {
                return;
            }
            if (!bCanProceed)
            {
                // A load is still running: the combo goes back to the group being loaded.
                UpdateComboBoxValue();
                return;
            }
            bCanProceed = false;
            COutsideLineGroupDataManager.GetInstance.LastSelectedGroup = item.GroupNo;
            if (m_OutsideLineComboBoxValueChange != null)
            {
                m_OutsideLineComboBoxValueChange(this, new EventArgs<int>(item.GroupNo));
            }
        }

        private void dgvOutsideLine_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || m_SetOutSideLineGroupNo == null)
            {
                return;
            }
            m_SetOutSideLineGroupNo(Convert.ToString(dgvOutsideLine.Rows[e.RowIndex].Cells[colCONo.Index].Value));
        }

        private void COutsideLineGroup_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && !CMain.bIsShuttingDown)
            {
                e.Cancel = true;
                this.Hide();
            }
            GridViewSettingUpdate();
        }
    }
}
