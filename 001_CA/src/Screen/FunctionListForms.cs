/*
 * Holds the small dialogs around the function list, each reading and writing the shared
 * CDataBuffer. FwdDNDPopup and FunctionPresetPopup map combo box indices straight onto the
 * forward/DND type values, so the order of FwdTypeTexts must follow those values. Function list
 * changes go into CDataBuffer.dtblFunctionList, are written with CWrapManager.UpdateTable and then
 * handed to AbsentMessageIcon; FunctionPresetManager also raises PresenceStatusListUpdated. The
 * schedule and message waiting windows only read their lists, except that deleting a message
 * waiting entry asks the client engine to delete it and then drops it from the local list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CForm;
using CA.DataBase;
using CA.Main;
using LoggerIF;

namespace CA.Functionlist
{
    /// <summary>
    /// Advanced forward / do-not-disturb setting: the internal and the external side each get a
    /// kind (off, forward all / busy / no answer / busy and no answer, do not disturb) and a
    /// destination; OK sends both to the PBX.
    /// </summary>
    public class FwdDNDPopup : CABaseForm
    {
        /// <summary>Opened from the main screen (the screen reads the result from the PBX's answer).</summary>
        public bool m_IsSetFwdDndInScreen = false;

        /// <summary>
        /// The setting being edited. A null argument becomes a new FwdDNDInfo, whose fields the
        /// constructor then reads.
        /// </summary>
        private FwdDNDInfo m_Info;
        private ComboBox cbInternal;
        private TextBox tbInternal;
        private ComboBox cbExternal;
        private TextBox tbExternal;
        private Button btnOK;
        private Button btnCancel;

        public FwdDNDPopup(FwdDNDInfo info)
        {
            m_Info = info ?? new FwdDNDInfo();
            InitializeComponent();
            // The kinds in the order of both FWD/DND types' values, as the screen's FWD/DND line names them.
            string[] kinds = CA.ExtensionSetting.CExtensionSetting.FwdTypeTexts();
            cbInternal.Items.AddRange(kinds);
            cbExternal.Items.AddRange(kinds);
            // A side whose forward status is off shows index 0, whatever type it holds. Otherwise
            // the type's value is the index, so type 2 selects the third kind.
            cbInternal.SelectedIndex = m_Info.intFwdStatus ? (int)m_Info.intType : 0;
            cbExternal.SelectedIndex = m_Info.extFwdStatus ? (int)m_Info.extType : 0;
            tbInternal.Text = m_Info.intDialNumber;
            tbExternal.Text = m_Info.extDialNumber;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The indices are cast back to the types, relying on the same order the constructor
            // used.
            CDataStrucMain.IntFwdDNDType intType = (CDataStrucMain.IntFwdDNDType)cbInternal.SelectedIndex;
            CDataStrucMain.ExtFwdDNDType extType = (CDataStrucMain.ExtFwdDNDType)cbExternal.SelectedIndex;
            // Every kind except off and do not disturb forwards calls, so it needs a destination.
            bool bIntNeedsNumber = intType != CDataStrucMain.IntFwdDNDType.None && intType != CDataStrucMain.IntFwdDNDType.DNDAll;
            bool bExtNeedsNumber = extType != CDataStrucMain.ExtFwdDNDType.None && extType != CDataStrucMain.ExtFwdDNDType.DNDExternalAll;
            // A missing destination keeps the dialog open and sends nothing.
            if ((bIntNeedsNumber && tbInternal.Text.Trim().Length == 0) || (bExtNeedsNumber && tbExternal.Text.Trim().Length == 0))
            {
                DialogResult = DialogResult.None;
                return;
            }
            // Destinations go only to the sides that need them; the other side gets an empty
            // string.
            FunctionExecution.SetForwardDND(intType, bIntNeedsNumber ? tbInternal.Text.Trim() : string.Empty, extType, bExtNeedsNumber ? tbExternal.Text.Trim() : string.Empty);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// AcceptButton is OK, so pressing Enter runs the same destination check.
        /// </summary>
        private void InitializeComponent()
        {
            Label lblInt = new Label();
            Label lblExt = new Label();
            this.cbInternal = new System.Windows.Forms.ComboBox();
            this.tbInternal = new System.Windows.Forms.TextBox();
            this.cbExternal = new System.Windows.Forms.ComboBox();
            this.tbExternal = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            lblInt.Location = new System.Drawing.Point(12, 12);
            lblInt.Size = new System.Drawing.Size(100, 20);
            lblInt.Text = "Internal calls";
            this.cbInternal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInternal.Location = new System.Drawing.Point(118, 10);
            this.cbInternal.Name = "cbInternal";
            this.cbInternal.Size = new System.Drawing.Size(150, 21);
            this.tbInternal.Location = new System.Drawing.Point(274, 10);
            this.tbInternal.MaxLength = 32;
            this.tbInternal.Name = "tbInternal";
            this.tbInternal.Size = new System.Drawing.Size(120, 20);
            lblExt.Location = new System.Drawing.Point(12, 40);
            lblExt.Size = new System.Drawing.Size(100, 20);
            lblExt.Text = "External calls";
            this.cbExternal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExternal.Location = new System.Drawing.Point(118, 38);
            this.cbExternal.Name = "cbExternal";
            this.cbExternal.Size = new System.Drawing.Size(150, 21);
            this.tbExternal.Location = new System.Drawing.Point(274, 38);
            this.tbExternal.MaxLength = 32;
            this.tbExternal.Name = "tbExternal";
            this.tbExternal.Size = new System.Drawing.Size(120, 20);
            this.btnOK.Location = new System.Drawing.Point(238, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(319, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(406, 104);
            this.Controls.AddRange(new Control[] { lblInt, this.cbInternal, this.tbInternal, lblExt, this.cbExternal, this.tbExternal, this.btnOK, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FwdDNDPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Forward / Do Not Disturb";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Function (preset) manager: lists the functions of the function list; a function can be
    /// run, renamed, given another absent message, or deleted. Changes are saved and announced.
    /// </summary>
    public class FunctionPresetManager : CABaseForm
    {
        /// <summary>The presence list (function names) changed.</summary>
        public static event EventHandler PresenceStatusListUpdated;

        private DataGridView dgvFunctions;
        private Button btnRun;
        private Button btnSave;
        private Button btnDelete;
        private Button btnClose;

        public FunctionPresetManager()
        {
            InitializeComponent();
            UpdateFunctionList();
        }

        /// <summary>Shows the function list again.</summary>
        public void UpdateFunctionList()
        {
            // A view sorted by Sequence over current rows, so rows marked deleted are hidden. A
            // null table leaves the grid empty.
            DataView dv = CDataBuffer.dtblFunctionList == null ? null : new DataView(CDataBuffer.dtblFunctionList, string.Empty, "Sequence", DataViewRowState.CurrentRows);
            dgvFunctions.DataSource = dv;
        }

        /// <summary>
        /// Shows the function's name, absent message, number and state under the program's texts;
        /// set once the columns are made (under Mono that is when the grid is shown).
        /// </summary>
        private void dgvFunctions_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Only these columns are shown, and each column's heading is taken from texts at the
            // same position.
            string[] shown = { "FN_Name", "AM_Message", "Sequence", "Active" };
            string[] texts = { "Name", "Absent Message", "No.", "Active" };
            foreach (DataGridViewColumn col in dgvFunctions.Columns)
            {
                int iShown = Array.IndexOf(shown, col.Name);
                col.Visible = iShown >= 0;
                // Only the name and the absent message may be edited in the grid.
                col.ReadOnly = col.Name != "FN_Name" && col.Name != "AM_Message";
                // texts[iShown] is read only for a shown column, so the index is never -1 there.
                if (col.Visible) col.HeaderText = LanguageController.LanguageControllerMain.GetInstance.GetText(texts[iShown]);
            }
        }

        /// <summary>
        /// The row behind the grid's current row, or null when there is none.
        /// </summary>
        private DataRow SelectedFunction
        {
            get
            {
                if (dgvFunctions.CurrentRow == null) return null;
                DataRowView drv = dgvFunctions.CurrentRow.DataBoundItem as DataRowView;
                return drv == null ? null : drv.Row;
            }
        }

        private void Save()
        {
            // Ends any open cell edit first, so a value still being typed reaches the table before
            // it is written.
            dgvFunctions.EndEdit();
            CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_functionlist);
            List<string> lstNames = new List<string>();
            foreach (DataRow dr in CDataBuffer.dtblFunctionList.Rows)
            {
                // Rows still marked deleted are skipped, because their fields cannot be read.
                if (dr.RowState != DataRowState.Deleted) lstNames.Add(dr["FN_Name"].ToString());
            }
            // The whole list of names is passed on, not only the changed ones.
            AbsentMessageIcon.GetInstance.UpdateFunctionList(lstNames, false);
            if (PresenceStatusListUpdated != null) PresenceStatusListUpdated(this, EventArgs.Empty);
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            DataRow dr = SelectedFunction;
            if (dr != null) FunctionExecution.ExecuteFunctionList(dr);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DataRow dr = SelectedFunction;
            if (dr == null) return;
            // Marked deleted; Save then writes the table and republishes the names.
            dr.Delete();
            Save();
        }

        /// <summary>
        /// Close has DialogResult Cancel and is the CancelButton, so both it and Escape shut the
        /// window without calling Save.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvFunctions = new System.Windows.Forms.DataGridView();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFunctions)).BeginInit();
            this.SuspendLayout();
            this.dgvFunctions.AllowUserToAddRows = false;
            this.dgvFunctions.Location = new System.Drawing.Point(12, 12);
            this.dgvFunctions.MultiSelect = false;
            this.dgvFunctions.Name = "dgvFunctions";
            this.dgvFunctions.RowHeadersVisible = false;
            this.dgvFunctions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFunctions.Size = new System.Drawing.Size(420, 240);
            this.dgvFunctions.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvFunctions_DataBindingComplete);
            this.btnRun.Location = new System.Drawing.Point(12, 260);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(75, 23);
            this.btnRun.Text = "Run";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            this.btnSave.Location = new System.Drawing.Point(93, 260);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler((s, e) => this.Save());
            this.btnDelete.Location = new System.Drawing.Point(174, 260);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(357, 260);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(444, 292);
            this.Controls.AddRange(new Control[] { this.dgvFunctions, this.btnRun, this.btnSave, this.btnDelete, this.btnClose });
            this.Name = "FunctionPresetManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Function List";
            ((System.ComponentModel.ISupportInitialize)(this.dgvFunctions)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Absent message option: automatic idle (the absent message set after some minutes without
    /// input) and its message, saved in the options.
    /// </summary>
    public class FunctionPresetOption : CABaseForm
    {
        private CheckBox chkAutoIdle;
        private NumericUpDown nudMinutes;
        private Button btnOK;
        private Button btnCancel;

        public FunctionPresetOption()
        {
            InitializeComponent();
            DataRow dr = CDataBuffer.dtblOption.Rows[0];
            // An Auto_Idle of 0 means on; a null value shows the box unchecked.
            chkAutoIdle.Checked = dr["Auto_Idle"] != DBNull.Value && (int)dr["Auto_Idle"] == 0;
            // The idle time is read only when the option table has an Auto_Idle_Time column.
            if (dr.Table.Columns.Contains("Auto_Idle_Time") && dr["Auto_Idle_Time"] != DBNull.Value)
            {
                // Clamped to the box's range of 1 to 999, because setting Value outside it throws;
                // a stored 0 shows as 1.
                nudMinutes.Value = Math.Max(nudMinutes.Minimum, Math.Min(nudMinutes.Maximum, Convert.ToDecimal(dr["Auto_Idle_Time"])));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DataRow dr = CDataBuffer.dtblOption.Rows[0];
            // Written in the same inverted form: checked stores 0, unchecked stores 1.
            dr["Auto_Idle"] = chkAutoIdle.Checked ? 0 : 1;
            // The minutes are written only if the column exists, matching how the constructor
            // reads them.
            if (dr.Table.Columns.Contains("Auto_Idle_Time")) dr["Auto_Idle_Time"] = (int)nudMinutes.Value;
            CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_option);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            Label lblMinutes = new Label();
            this.chkAutoIdle = new System.Windows.Forms.CheckBox();
            this.nudMinutes = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinutes)).BeginInit();
            this.SuspendLayout();
            this.chkAutoIdle.Location = new System.Drawing.Point(12, 12);
            this.chkAutoIdle.Name = "chkAutoIdle";
            this.chkAutoIdle.Size = new System.Drawing.Size(260, 20);
            this.chkAutoIdle.Text = "Set the absent message when idle";
            lblMinutes.Location = new System.Drawing.Point(12, 42);
            lblMinutes.Size = new System.Drawing.Size(120, 20);
            lblMinutes.Text = "Idle time (minutes)";
            this.nudMinutes.Location = new System.Drawing.Point(138, 40);
            this.nudMinutes.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudMinutes.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMinutes.Name = "nudMinutes";
            this.nudMinutes.Size = new System.Drawing.Size(60, 20);
            this.nudMinutes.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.btnOK.Location = new System.Drawing.Point(116, 74);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 74);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 106);
            this.Controls.AddRange(new Control[] { this.chkAutoIdle, lblMinutes, this.nudMinutes, this.btnOK, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FunctionPresetOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Absent Message Option";
            ((System.ComponentModel.ISupportInitialize)(this.nudMinutes)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// New function (preset): a name, the absent message it sends, and its forward / do-not-
    /// disturb setting. It is added to the function list with the next free sequence (1..20).
    /// </summary>
    public class FunctionPresetPopup : CABaseForm
    {
        private popupDialogType m_Type;
        private TextBox tbName;
        private TextBox tbMessage;
        private ComboBox cbMode;
        private ComboBox cbInternal;
        private TextBox tbInternal;
        private ComboBox cbExternal;
        private TextBox tbExternal;
        private Button btnOK;
        private Button btnCancel;

        public FunctionPresetPopup(popupDialogType type)
        {
            m_Type = type;
            InitializeComponent();
            cbMode.Items.AddRange(new object[] { "Function name", "Message", "No ring" });
            // A new function starts on Message. Other types select the mode at their own value,
            // capped at index 2 (No ring).
            cbMode.SelectedIndex = type == popupDialogType.NewFunctionListType ? 1 : Math.Min((int)type, 2);
            // The forward kinds as the Advanced FWD/DND dialog lists them, in the order of the types' values.
            string[] kinds = CA.ExtensionSetting.CExtensionSetting.FwdTypeTexts();
            cbInternal.Items.AddRange(kinds);
            cbExternal.Items.AddRange(kinds);
            cbInternal.SelectedIndex = 0;
            cbExternal.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DataTable dt = CDataBuffer.dtblFunctionList;
            string strName = tbName.Text.Trim();
            // With no table or a blank name, the dialog stays open and nothing is added.
            if (dt == null || strName.Length == 0) { DialogResult = DialogResult.None; return; }
            // Takes the lowest sequence from 1 to 20 that no row uses; with 1, 2 and 4 taken it
            // gives 3.
            int iSequence = 1;
            while (iSequence <= 20 && dt.Select("Sequence = " + iSequence).Length > 0) iSequence++;
            // When all 20 sequences are taken, the dialog stays open and nothing is added.
            if (iSequence > 20) { DialogResult = DialogResult.None; return; }
            DataRow dr = dt.NewRow();
            dr["FN_Name"] = strName;
            // AM_Mode stores the index of the chosen mode.
            dr["AM_Mode"] = cbMode.SelectedIndex;
            dr["AM_Message"] = tbMessage.Text;
            // With no forward kind on either side the preset leaves the forward as it is.
            dr["FD_Mode"] = cbInternal.SelectedIndex > 0 || cbExternal.SelectedIndex > 0;
            // The forward kinds are stored as their indices, which are the type values FwdDNDPopup
            // casts them to.
            dr["Internal_Mode"] = cbInternal.SelectedIndex;
            dr["Internal_Number"] = tbInternal.Text.Trim();
            dr["External_Mode"] = cbExternal.SelectedIndex;
            dr["External_Number"] = tbExternal.Text.Trim();
            dr["Sequence"] = iSequence;
            // A new function starts inactive.
            dr["Active"] = false;
            dt.Rows.Add(dr);
            CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_functionlist);
            // Only the new name is passed here, whereas the manager's Save passes every name.
            AbsentMessageIcon.GetInstance.UpdateFunctionList(new List<string> { strName }, false);
            CDebugLog.writeInfo("[FunctionPresetPopup] New function " + strName + " at " + iSequence);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            Label lblName = new Label();
            Label lblMessage = new Label();
            Label lblInt = new Label();
            Label lblExt = new Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.tbMessage = new System.Windows.Forms.TextBox();
            this.cbMode = new System.Windows.Forms.ComboBox();
            this.cbInternal = new System.Windows.Forms.ComboBox();
            this.tbInternal = new System.Windows.Forms.TextBox();
            this.cbExternal = new System.Windows.Forms.ComboBox();
            this.tbExternal = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            lblName.Location = new System.Drawing.Point(12, 12);
            lblName.Size = new System.Drawing.Size(90, 20);
            lblName.Text = "Name";
            this.tbName.Location = new System.Drawing.Point(108, 10);
            this.tbName.MaxLength = 16;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(200, 20);
            lblMessage.Location = new System.Drawing.Point(12, 40);
            lblMessage.Size = new System.Drawing.Size(90, 20);
            lblMessage.Text = "Absent message";
            this.cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMode.Location = new System.Drawing.Point(108, 38);
            this.cbMode.Name = "cbMode";
            this.cbMode.Size = new System.Drawing.Size(200, 21);
            this.tbMessage.Location = new System.Drawing.Point(108, 66);
            this.tbMessage.MaxLength = 16;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.Size = new System.Drawing.Size(200, 20);
            lblInt.Location = new System.Drawing.Point(12, 96);
            lblInt.Size = new System.Drawing.Size(90, 20);
            lblInt.Text = "Internal calls";
            this.cbInternal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInternal.Location = new System.Drawing.Point(108, 94);
            this.cbInternal.Name = "cbInternal";
            this.cbInternal.Size = new System.Drawing.Size(120, 21);
            this.tbInternal.Location = new System.Drawing.Point(234, 94);
            this.tbInternal.MaxLength = 32;
            this.tbInternal.Name = "tbInternal";
            this.tbInternal.Size = new System.Drawing.Size(74, 20);
            lblExt.Location = new System.Drawing.Point(12, 124);
            lblExt.Size = new System.Drawing.Size(90, 20);
            lblExt.Text = "External calls";
            this.cbExternal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExternal.Location = new System.Drawing.Point(108, 122);
            this.cbExternal.Name = "cbExternal";
            this.cbExternal.Size = new System.Drawing.Size(120, 21);
            this.tbExternal.Location = new System.Drawing.Point(234, 122);
            this.tbExternal.MaxLength = 32;
            this.tbExternal.Name = "tbExternal";
            this.tbExternal.Size = new System.Drawing.Size(74, 20);
            this.btnOK.Location = new System.Drawing.Point(152, 154);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(233, 154);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(320, 186);
            this.Controls.AddRange(new Control[] { lblName, this.tbName, lblMessage, this.cbMode, this.tbMessage, lblInt, this.cbInternal, this.tbInternal, lblExt, this.cbExternal, this.tbExternal, this.btnOK, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FunctionPresetPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Function";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Schedule display: the schedule entries (and their absent messages) the CA server holds for
    /// the user.
    /// </summary>
    public class CScheduleDisplay : CABaseForm
    {
        /// <summary>The schedule the CA server sent at login (kept by the server acquisition).</summary>
        public static List<CDataStrucServerInfor.ServerScheduleList> ScheduleList = null;

        private ListView lvSchedule;

        public CScheduleDisplay()
        {
            InitializeComponent();
            // With no schedule received, the list stays empty.
            if (ScheduleList == null) return;
            foreach (CDataStrucServerInfor.ServerScheduleList schedule in ScheduleList)
            {
                ListViewItem item = new ListViewItem(FormatTime(schedule.startTime));
                // The end time is shown only when blendTime is set; otherwise the cell is left
                // empty.
                item.SubItems.Add(schedule.blendTime ? FormatTime(schedule.endTime) : string.Empty);
                item.SubItems.Add(schedule.functionName);
                lvSchedule.Items.Add(item);
            }
        }

        private static string FormatTime(CDataStrucMain.CATimeInfo time)
        {
            // A null time gives an empty cell. Otherwise the fields are zero-padded, so a month of
            // 3 and a minute of 5 show as 03 and 05.
            return time == null ? string.Empty : string.Format("{0:0000}/{1:00}/{2:00} {3:00}:{4:00}", time.year, time.month, time.day, time.hour, time.minute);
        }

        private void InitializeComponent()
        {
            this.lvSchedule = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            this.lvSchedule.Columns.Add("Start", 120);
            this.lvSchedule.Columns.Add("End", 120);
            this.lvSchedule.Columns.Add("Function", 200);
            this.lvSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSchedule.FullRowSelect = true;
            this.lvSchedule.Name = "lvSchedule";
            this.lvSchedule.View = System.Windows.Forms.View.Details;
            this.ClientSize = new System.Drawing.Size(460, 260);
            this.Controls.Add(this.lvSchedule);
            this.Name = "CScheduleDisplay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Schedule";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Message waiting list: who left a message-waiting lamp on the own phone; an entry can be
    /// called back or deleted.
    /// </summary>
    public class MSWManager : CABaseForm
    {
        private ListView lvMessages;
        private Button btnCall;
        private Button btnDelete;

        public MSWManager()
        {
            InitializeComponent();
            LoadList();
        }

        private void LoadList()
        {
            lvMessages.Items.Clear();
            // A null list leaves the window empty.
            if (CDataBuffer.lstMessageWaiting == null) return;
            foreach (CDataStructGetListMember.MessageWaiting mw in CDataBuffer.lstMessageWaiting)
            {
                ListViewItem item = new ListViewItem(mw.diallingNumber);
                item.Tag = mw;
                lvMessages.Items.Add(item);
            }
        }

        private CDataStructGetListMember.MessageWaiting Selected
        {
            // The entry kept in the selected item's Tag, or null when nothing is selected.
            get { return lvMessages.SelectedItems.Count == 0 ? null : (CDataStructGetListMember.MessageWaiting)lvMessages.SelectedItems[0].Tag; }
        }

        private void btnCall_Click(object sender, EventArgs e)
        {
            CDataStructGetListMember.MessageWaiting mw = Selected;
            // Calls the number that left the message, from the user's own extension.
            if (mw != null) CDataBuffer.MakeCall(CDataBuffer.strExt, mw.diallingNumber);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            CDataStructGetListMember.MessageWaiting mw = Selected;
            if (mw == null) return;
            // The client engine is asked to delete the entry. It is then removed from the shared
            // list and the view is rebuilt from that list.
            CClientEngineClientIF.DeleteMessageWaiting(CDataBuffer.strExt, mw.diallingNumber);
            CDataBuffer.lstMessageWaiting.Remove(mw);
            LoadList();
        }

        private void InitializeComponent()
        {
            this.lvMessages = new System.Windows.Forms.ListView();
            this.btnCall = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lvMessages.Columns.Add("From", 200);
            this.lvMessages.FullRowSelect = true;
            this.lvMessages.Location = new System.Drawing.Point(12, 12);
            this.lvMessages.MultiSelect = false;
            this.lvMessages.Name = "lvMessages";
            this.lvMessages.Size = new System.Drawing.Size(260, 200);
            this.lvMessages.View = System.Windows.Forms.View.Details;
            this.btnCall.Location = new System.Drawing.Point(12, 220);
            this.btnCall.Name = "btnCall";
            this.btnCall.Size = new System.Drawing.Size(75, 23);
            this.btnCall.Text = "Call back";
            this.btnCall.Click += new System.EventHandler(this.btnCall_Click);
            this.btnDelete.Location = new System.Drawing.Point(93, 220);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.ClientSize = new System.Drawing.Size(284, 252);
            this.Controls.AddRange(new Control[] { this.lvMessages, this.btnCall, this.btnDelete });
            this.Name = "MSWManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Message Waiting";
            this.ResumeLayout(false);
        }
    }
}
