/*
 * Shows a modal list of contact groups in a grid and lets the user add, rename, delete and reorder
 * them. Every change goes through the shared CustomizeGroupCtrl.m_singleton, and its dtblGroup
 * table is bound as the grid's data source. The constructor first has the controller fill that
 * table for the given Mode and then binds it, which fires the DataSourceChanged handler that sorts
 * rows by Sequence, hides the internal columns and relabels the two built-in groups. Each button
 * goes through btn_Click to one GridTask method, which reads the ID from the selected row and
 * calls the controller. Any successful call sets m_dlgResult to OK, and that flag decides on
 * closing whether UpdateContactGroup runs.
 */
using CA.Main;
using Components;
using Components.CCustomButton;
using Components.CCustomGroupBox;
using Components.CDataGridView;
using Components.CDialog;
using Components.CForm;
using Components.CPanelLine;
using LoggerIF;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CA.Contact
{
    /// <summary>
    /// Contact List Group Form
    /// </summary>
    public class CContactListGroup : CABaseForm
    {
        /// <summary>
        /// Add/rename dialog. Each GridTask method disposes it and sets it to null after use, so
        /// every New or Edit builds a fresh one.
        /// </summary>
        private CContact_List_AddNew _contactListAddNew;
        /// <summary>
        /// Stays None until a controller call reports success. Nothing here resets it afterwards,
        /// so one successful change is enough for FormClosing to call UpdateContactGroup.
        /// </summary>
        public DialogResult m_dlgResult = DialogResult.None;
        /// <summary>
        /// Picks the window size in the constructor. ContactListGroup also turns on relabelling of
        /// the built-in groups and protects the top row from deletion.
        /// </summary>
        private Mode currMode = Mode.ContactListGroup;

        private Color _groupBoxBorderColor = Control.DefaultBackColor;
        /// <summary>
        /// The getter returns the cached field, which starts as Control.DefaultBackColor even
        /// though the designer paints the box border grey. The setter also pushes the value to
        /// gb_ContactListGroup.
        /// </summary>
        public Color GroupBoxBorderColor
        {
            get { return _groupBoxBorderColor; }
            set
            {
                _groupBoxBorderColor = value;
                gb_ContactListGroup.BorderColor = value;
            }
        }

        /// <summary>
        /// Constructor of ContactList_Group
        /// </summary>
        public CContactListGroup(Mode mode)
        {
            // Must run first: it creates the grid and attaches dgvContactList_DataSourceChanged,
            // and that handler only fires because the data source is assigned afterwards.
            InitializeComponent();

            currMode = mode;

            // The controller fills dtblGroup for this mode. This has to happen before binding,
            // because the DataSourceChanged handler sorts the table and inspects its rows.
            CustomizeGroupCtrl.m_singleton.SetDataTable(mode);
            // The grid is not bound yet, so InitLanguage's relabelling loop finds no rows here.
            // The DataSourceChanged handler repeats that relabelling once rows exist.
            InitLanguage();

            ShowInTaskbar = false;
            dgv_ContactList.DataSource = CustomizeGroupCtrl.m_singleton.dtblGroup;

            // MyListTab gets a shorter window (height 330, grid 230) than the other mode (495,
            // grid 393). Both keep width 406.
            if (mode == Mode.MyListTab)
            {
                Size = new Size(406, 330);
                dgv_ContactList.Size = new Size(291, 230);
            }
            else
            {
                Size = new Size(406, 495);
                dgv_ContactList.Size = new Size(291, 393);
            }

            CTitleText = CustomizeGroupCtrl.m_singleton.Text;
            // Adds 15 pixels to whichever height was chosen, so 495 becomes 510.
            Height += 15;
        }

        /// <summary>
        /// Initialize Language Display
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();

            // Title and button captions come from localized constants, so calling this again
            // refreshes them.
            this.Text = CustomizeGroupCtrl.m_singleton.Text;
            btn_new.Text = CConstant.GetInstance.LBL_NEW;
            btn_Edit.Text = CConstant.GetInstance.FLD_EDIT;
            btn_Close.Text = CConstant.GetInstance.MBX_CLOSE;
            btn_Delete.Text = CConstant.GetInstance.MBX_DELETE;
            btn_MoveUp.Text = CConstant.GetInstance.FLD_MOVEUP;
            btn_MoveDown.Text = CConstant.GetInstance.LBL_MOVEDOWN;

            // In ContactListGroup mode, a row is given a localized caption only if its ID is 1 or
            // 2 and its name matches the stored built-in name. A user group with ID 5 named the
            // same is left untouched.
            if (currMode == Mode.ContactListGroup)
            {
                for (int i = 0; i < dgv_ContactList.Rows.Count; i++)
                {
                    if ((int)dgv_ContactList["ID", i].Value == 1 && dgv_ContactList["Group_Name", i].Value.ToString().Equals(CEnum.Contact_Group.Business))
                    {
                        dgv_ContactList["Group_Name", i].Value = CConstant.GetInstance.CB_BUSINESS;
                    }
                    else if ((int)dgv_ContactList["ID", i].Value == 2 && dgv_ContactList["Group_Name", i].Value.ToString().Equals(CEnum.Contact_Group.Private))
                    {
                        dgv_ContactList["Group_Name", i].Value = CConstant.GetInstance.CB_PRIVATE;
                    }
                }
            }

            this.gb_ContactListGroup.Text = CConstant.GetInstance.GB_CONTACTLISTGROUP;
        }

        /// <summary>
        /// init gird view
        /// </summary>
        private void dgvContactList_DataSourceChanged(object sender, EventArgs e)
        {
            // Group_Name fills the grid width and cannot be sorted by clicking, so the Sequence
            // sort set next is the only row order.
            dgv_ContactList.Columns["Group_Name"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv_ContactList.Columns["Group_Name"].SortMode = DataGridViewColumnSortMode.NotSortable;
            ((DataTable)dgv_ContactList.DataSource).DefaultView.Sort = "Sequence ASC ";
            // Sequence and ID are hidden but stay in the table. The GridTask methods read the ID
            // cell to identify groups.
            dgv_ContactList.Columns["Sequence"].Visible = false;
            dgv_ContactList.Columns["ID"].Visible = false;
            // The ContactListGroup column is not always present in the table, hence the Contains
            // check before hiding it.
            if (dgv_ContactList.Columns.Contains("ContactListGroup"))
            {
                dgv_ContactList.Columns["ContactListGroup"].Visible = false;
            }

            // Selects the first row when there is one, so Edit, Delete and the move buttons have a
            // row to act on. With an empty table those tasks do nothing.
            if (dgv_ContactList.Rows.Count > 0)
            {
                dgv_ContactList.CurrentCell = dgv_ContactList.Rows[0].Cells["Group_Name"];
            }

            // The same relabelling as InitLanguage, applied here because the bound rows now exist.
            if (currMode == Mode.ContactListGroup)
            {
                for (int i = 0; i < dgv_ContactList.Rows.Count; i++)
                {
                    if ((int)dgv_ContactList["ID", i].Value == 1 && dgv_ContactList["Group_Name", i].Value.ToString().Equals(CEnum.Contact_Group.Business))
                    {
                        dgv_ContactList["Group_Name", i].Value = CConstant.GetInstance.CB_BUSINESS;
                    }
                    else if ((int)dgv_ContactList["ID", i].Value == 2 && dgv_ContactList["Group_Name", i].Value.ToString().Equals(CEnum.Contact_Group.Private))
                    {
                        dgv_ContactList["Group_Name", i].Value = CConstant.GetInstance.CB_PRIVATE;
                    }
                }
            }
        }

        #region Form UI Events

        /// <summary>
        /// "New", "Edit", "Delete", "Move Up", "Move Down", "Close" button Clicked Event Handler
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            // Dispatches by comparing sender with each button field. A sender that matches none
            // does nothing.
            if (sender == btn_new)
            {
                // The limit is checked against the table's row count. With Limit 10 and 10 rows,
                // the message is shown and no dialog opens; 9 rows lets New proceed.
                if (CustomizeGroupCtrl.m_singleton.dtblGroup.Rows.Count >= CustomizeGroupCtrl.m_singleton.Limit)
                {
                    CMessageBox.GetInstances().showMsg(CustomizeGroupCtrl.m_singleton.MessageText, CMessageBox.buttontype.OKOnly, CustomizeGroupCtrl.m_singleton.Text, CMessageBox.iconType.Information);
                    return;
                }
                else
                {
                    GridTask_New();
                    if (dgv_ContactList.Rows.Count > 0)
                    {
                        // Moves the current cell to the last grid row after an add attempt,
                        // whether or not a group was added.
                        dgv_ContactList.CurrentCell = dgv_ContactList.Rows[dgv_ContactList.Rows.Count - 1].Cells["Group_Name"];
                    }
                }
            }
            else if (sender == btn_Edit)
            {
                GridTask_Edit();
            }
            else if (sender == btn_Delete)
            {
                GridTask_Delete();
            }
            else if (sender == btn_MoveDown)
            {
                GridTask_MoveDown();
            }
            else if (sender == btn_MoveUp)
            {
                GridTask_MoveUp();
            }
            else if (sender == btn_Close)
            {
                Close();
            }
        }

        /// <summary>
        /// 新規リストを追加する
        /// </summary>
        private void GridTask_New()
        {
            try
            {
                if (_contactListAddNew == null || _contactListAddNew.IsDisposed)
                {
                    _contactListAddNew = new CContact_List_AddNew(null);
                }

                _contactListAddNew.ShowDialog(this);
                // Only an OK result reaches the controller. m_dlgResult changes only if
                // AddNewContactGroup returns true for the dialog's strGroupName.
                if (_contactListAddNew.DialogResult == DialogResult.OK)
                {
                    if (CustomizeGroupCtrl.m_singleton.AddNewContactGroup(_contactListAddNew.strGroupName))
                    {
                        m_dlgResult = DialogResult.OK;
                    }
                }

                // Disposing and clearing the dialog here means the null/IsDisposed check builds a
                // new dialog on the next call.
                _contactListAddNew.Dispose();
                _contactListAddNew = null;
            }
            catch (Exception ex)
            {
                // Exceptions from the dialog or the controller are logged with a method tag and
                // swallowed, leaving the form open.
                CErrorLog.writeError(@"[CContactListGroup - GridTask_New]" + ex.Message);
            }
        }

        /// <summary>
        /// リスト名を変更する
        /// </summary>
        private void GridTask_Edit()
        {
            try
            {
                if (dgv_ContactList.SelectedRows.Count > 0)
                {
                    // Name and ID are read before the dialog opens. MultiSelect is off, so
                    // SelectedRows[0] is the only selection, and the ID rather than the row
                    // position identifies the group for EditContactGroup.
                    string strGroupName = (string)dgv_ContactList.SelectedRows[0].Cells["Group_Name"].Value;
                    int nID = (int)dgv_ContactList.SelectedRows[0].Cells["ID"].Value;

                    if (_contactListAddNew == null || _contactListAddNew.IsDisposed)
                    {
                        // The dialog is built with the current name, so the user edits the
                        // existing text.
                        _contactListAddNew = new CContact_List_AddNew(strGroupName);
                    }

                    _contactListAddNew.ShowDialog(this);
                    if (_contactListAddNew.DialogResult == DialogResult.OK)
                    {
                        if (CustomizeGroupCtrl.m_singleton.EditContactGroup(_contactListAddNew.strGroupName, nID))
                        {
                            m_dlgResult = DialogResult.OK;
                        }
                    }

                    _contactListAddNew.Dispose();
                    _contactListAddNew = null;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(@"[CContactListGroup - GridTask_Edit] " + ex.Message);
            }
        }

        /// <summary>
        /// リストを削除する
        /// </summary>
        private void GridTask_Delete()
        {
            try
            {
                // With no selected row, Delete does nothing.
                if (dgv_ContactList.SelectedRows.Count > 0)
                {
                    //The top list of the contact list groups cannot be deleted
                    if ((dgv_ContactList.SelectedRows[0].Index == 0) && (currMode == Mode.ContactListGroup))
                    {
                        // Only in ContactListGroup mode; in MyListTab the top row can be deleted.
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CANNOTDELETETOPLIST, CMessageBox.buttontype.OKOnly, CustomizeGroupCtrl.m_singleton.Text, CMessageBox.iconType.Information);
                        return;
                    }

                    // The index is taken before deleting so that the row which moves up into
                    // this slot becomes selected. For example, deleting index 2 of 5 selects
                    // the former index 3. Deleting index 4 of 5 leaves 4 rows, so selection
                    // falls back to row 0. (Both are read before the confirmation: under Mono the
                    // grid's selection can be gone when the modal box returns.)
                    int nIndex = dgv_ContactList.SelectedRows[0].Index;
                    int nID = (int)dgv_ContactList.SelectedRows[0].Cells["ID"].Value;
                    DialogResult resDialog = CMessageBox.GetInstances().showMsg(CustomizeGroupCtrl.m_singleton.ConfirmationText, CMessageBox.buttontype.YesNo, CustomizeGroupCtrl.m_singleton.Text, CMessageBox.iconType.Information);
                    if (resDialog == DialogResult.Yes)
                    {

                        // Deletes by ID. The selection fix below reads Rows.Count after this call,
                        // so it depends on the bound grid already showing the removal.
                        if (CustomizeGroupCtrl.m_singleton.DeleteContactGroup(nID))
                        {
                            m_dlgResult = DialogResult.OK;

                            if (dgv_ContactList.Rows.Count > nIndex)
                            {
                                dgv_ContactList.CurrentCell = dgv_ContactList.Rows[nIndex].Cells["Group_Name"];
                            }
                            else if (dgv_ContactList.Rows.Count > 0)
                            {
                                dgv_ContactList.CurrentCell = dgv_ContactList.Rows[0].Cells["Group_Name"];
                                dgv_ContactList.CurrentCell.Selected = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(@"[CContactListGroup - GridTask_Delete] " + ex.Message);
            }
        }

        /// <summary>
        /// リストの順番（シーケンス）を１つ下げる
        /// </summary>
        private void GridTask_MoveDown()
        {
            try
            {
                if (dgv_ContactList.SelectedRows.Count > 0)
                {
                    // IndexOf gives the row's display position, which follows the Sequence sort.
                    int nCurrIndex = dgv_ContactList.Rows.IndexOf(dgv_ContactList.SelectedRows[0]);
                    // The last row cannot move down.
                    if (nCurrIndex == (dgv_ContactList.Rows.Count - 1))
                    {
                        return;
                    }

                    // The IDs of the selected row and the row below go to MoveDownContactGroup,
                    // which performs the reorder. The grid selection is not moved here.
                    int nCurrID = (int)dgv_ContactList.Rows[nCurrIndex].Cells["ID"].Value;
                    int nNextID = (int)dgv_ContactList.Rows[nCurrIndex + 1].Cells["ID"].Value;

                    if (CustomizeGroupCtrl.m_singleton.MoveDownContactGroup(nCurrID, nNextID))
                    {
                        m_dlgResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(@"[CContactListGroup - GridTask_MoveDown] " + ex.Message);
            }
        }

        /// <summary>
        /// リストの順番（シーケンス）を１つ上げる
        /// </summary>
        private void GridTask_MoveUp()
        {
            try
            {
                if (dgv_ContactList.SelectedRows.Count > 0)
                {
                    int nCurrIndex = dgv_ContactList.Rows.IndexOf(dgv_ContactList.SelectedRows[0]);
                    // The first row cannot move up. At index 3, the IDs of rows 3 and 2 are passed
                    // to MoveUpContactGroup.
                    if (nCurrIndex == 0)
                    {
                        return;
                    }

                    int nCurrID = (int)dgv_ContactList.Rows[nCurrIndex].Cells["ID"].Value;
                    int nPreviousID = (int)dgv_ContactList.Rows[nCurrIndex - 1].Cells["ID"].Value;

                    if (CustomizeGroupCtrl.m_singleton.MoveUpContactGroup(nCurrID, nPreviousID))
                    {
                        m_dlgResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(@"[CContactListGroup - GridTask_MoveUp] " + ex.Message);
            }
        }

        /// <summary>
        /// Form closing Event Handler
        /// </summary>
        private void CContactList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Changes are committed once per close through UpdateContactGroup, and only if at
            // least one operation succeeded.
            if (m_dlgResult == DialogResult.OK)
                CustomizeGroupCtrl.m_singleton.UpdateContactGroup();
            // Unless the close comes from Application.Exit, the form disposes itself here, so the
            // instance cannot be shown again after closing.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
            {
                base.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// make sure all componnet in the form was dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose. The base call runs
            // in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer components = null;
        private TableLayoutPanel tblLayout_Outer;
        private CGroupBox gb_ContactListGroup;
        private TableLayoutPanel tblayout_Inner;
        private CustomButton btn_Close;
        private CCustomDataGridView dgv_ContactList;
        private CustomButton btn_new;
        private CustomButton btn_Edit;
        private CustomButton btn_Delete;
        private CustomButton btn_MoveUp;
        private CustomButton btn_MoveDown;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private CustomPanelLine customPanelLine1;

        /// <summary>
        /// Builds the layout. The outer 4x5 table holds the group box, a one-pixel separator and
        /// Close. The inner table puts the grid across six rows with the five action buttons in its
        /// right column. The constructor later overrides the grid and window sizes set here.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CContactListGroup));
            this.tblLayout_Outer = new TableLayoutPanel();
            this.gb_ContactListGroup = new CGroupBox();
            this.tblayout_Inner = new TableLayoutPanel();
            this.dgv_ContactList = new CCustomDataGridView();
            this.btn_new = new CustomButton();
            this.btn_Edit = new CustomButton();
            this.btn_Delete = new CustomButton();
            this.btn_MoveUp = new CustomButton();
            this.btn_MoveDown = new CustomButton();
            this.customPanelLine1 = new CustomPanelLine();
            this.btn_Close = new CustomButton();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.tblLayout_Outer.SuspendLayout();
            this.gb_ContactListGroup.SuspendLayout();
            this.tblayout_Inner.SuspendLayout();
            ((ISupportInitialize)(this.dgv_ContactList)).BeginInit();
            this.SuspendLayout();
            //
            // tblLayout_Outer
            //
            this.tblLayout_Outer.BackColor = Color.Gainsboro;
            this.tblLayout_Outer.ColumnCount = 4;
            this.tblLayout_Outer.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            this.tblLayout_Outer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblLayout_Outer.ColumnStyles.Add(new ColumnStyle());
            this.tblLayout_Outer.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            this.tblLayout_Outer.Controls.Add(this.gb_ContactListGroup, 1, 1);
            this.tblLayout_Outer.Controls.Add(this.customPanelLine1, 0, 2);
            this.tblLayout_Outer.Controls.Add(this.btn_Close, 2, 3);
            this.tblLayout_Outer.Dock = DockStyle.Fill;
            this.tblLayout_Outer.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tblLayout_Outer.Location = new Point(1, 36);
            this.tblLayout_Outer.Name = "tblLayout_Outer";
            this.tblLayout_Outer.RowCount = 5;
            this.tblLayout_Outer.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            this.tblLayout_Outer.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblLayout_Outer.RowStyles.Add(new RowStyle());
            this.tblLayout_Outer.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.tblLayout_Outer.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            this.tblLayout_Outer.Size = new Size(398, 426);
            this.tblLayout_Outer.TabIndex = 0;
            //
            // gb_ContactListGroup
            //
            this.gb_ContactListGroup.BorderColor = Color.FromArgb(110, 110, 110);
            this.gb_ContactListGroup.BorderVisible = true;
            this.gb_ContactListGroup.CDisableBorderColor = Color.FromArgb(110, 110, 110);
            this.gb_ContactListGroup.CDisableTextColor = Color.FromArgb(195, 195, 195);
            this.tblLayout_Outer.SetColumnSpan(this.gb_ContactListGroup, 2);
            this.gb_ContactListGroup.Controls.Add(this.tblayout_Inner);
            this.gb_ContactListGroup.Dock = DockStyle.Fill;
            this.gb_ContactListGroup.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gb_ContactListGroup.Location = new Point(8, 8);
            this.gb_ContactListGroup.Name = "gb_ContactListGroup";
            this.gb_ContactListGroup.Size = new Size(382, 378);
            this.gb_ContactListGroup.TabIndex = 0;
            this.gb_ContactListGroup.TabStop = false;
            this.gb_ContactListGroup.Text = "Contact List Groups:";
            this.gb_ContactListGroup.TextColor = Color.FromArgb(220, 220, 220);
            //
            // tblayout_Inner
            //
            this.tblayout_Inner.ColumnCount = 2;
            this.tblayout_Inner.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblayout_Inner.ColumnStyles.Add(new ColumnStyle());
            this.tblayout_Inner.Controls.Add(this.dgv_ContactList, 0, 0);
            this.tblayout_Inner.Controls.Add(this.btn_new, 1, 0);
            this.tblayout_Inner.Controls.Add(this.btn_Edit, 1, 1);
            this.tblayout_Inner.Controls.Add(this.btn_Delete, 1, 2);
            this.tblayout_Inner.Controls.Add(this.btn_MoveUp, 1, 3);
            this.tblayout_Inner.Controls.Add(this.btn_MoveDown, 1, 4);
            this.tblayout_Inner.Dock = DockStyle.Fill;
            this.tblayout_Inner.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tblayout_Inner.Location = new Point(3, 16);
            this.tblayout_Inner.Name = "tblayout_Inner";
            this.tblayout_Inner.RowCount = 6;
            this.tblayout_Inner.RowStyles.Add(new RowStyle());
            this.tblayout_Inner.RowStyles.Add(new RowStyle());
            this.tblayout_Inner.RowStyles.Add(new RowStyle());
            this.tblayout_Inner.RowStyles.Add(new RowStyle());
            this.tblayout_Inner.RowStyles.Add(new RowStyle());
            this.tblayout_Inner.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tblayout_Inner.Size = new Size(376, 359);
            this.tblayout_Inner.TabIndex = 0;
            //
            // dgv_ContactList
            //
            this.dgv_ContactList.AllowUserToAddRows = false;
            this.dgv_ContactList.AllowUserToDeleteRows = false;
            this.dgv_ContactList.AllowUserToOrderColumns = true;
            this.dgv_ContactList.AllowUserToResizeColumns = false;
            this.dgv_ContactList.AllowUserToResizeRows = false;
            this.dgv_ContactList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_ContactList.BackgroundColor = Color.FromArgb(0, 0, 0);
            this.dgv_ContactList.CBackColor = Color.FromArgb(0, 0, 0);
            this.dgv_ContactList.CBorderColor = Color.FromArgb(110, 110, 110);
            this.dgv_ContactList.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgv_ContactList.CForeColor = Color.FromArgb(255, 255, 255);
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = Color.FromArgb(0, 0, 0);
            headerCellStyle.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = Color.FromArgb(255, 255, 255);
            headerCellStyle.SelectionBackColor = Color.Transparent;
            headerCellStyle.SelectionForeColor = Color.FromArgb(255, 255, 255);
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgv_ContactList.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgv_ContactList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ContactList.ColumnHeadersVisible = false;
            this.dgv_ContactList.CSelectionBackColor = Color.FromArgb(195, 195, 195);
            this.dgv_ContactList.CSelectionForeColor = Color.FromArgb(0, 0, 0);
            this.dgv_ContactList.CSortIconColor = Color.FromArgb(200, 200, 200);
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = Color.FromArgb(0, 0, 0);
            defaultCellStyle.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = Color.FromArgb(255, 255, 255);
            defaultCellStyle.SelectionBackColor = Color.FromArgb(195, 195, 195);
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgv_ContactList.DefaultCellStyle = defaultCellStyle;
            this.dgv_ContactList.EnableHeadersVisualStyles = false;
            this.dgv_ContactList.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dgv_ContactList.GridColor = Color.White;
            this.dgv_ContactList.Location = new Point(3, 3);
            this.dgv_ContactList.MultiSelect = false;
            this.dgv_ContactList.Name = "dgv_ContactList";
            this.dgv_ContactList.ReadOnly = true;
            this.dgv_ContactList.RowHeadersVisible = false;
            rowsCellStyle.BackColor = Color.FromArgb(0, 0, 0);
            this.dgv_ContactList.RowsDefaultCellStyle = rowsCellStyle;
            this.tblayout_Inner.SetRowSpan(this.dgv_ContactList, 6);
            this.dgv_ContactList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_ContactList.Size = new Size(287, 393);
            this.dgv_ContactList.StandardTab = true;
            this.dgv_ContactList.TabIndex = 0;
            this.dgv_ContactList.DataSourceChanged += new EventHandler(this.dgvContactList_DataSourceChanged);
            //
            // btn_new
            //
            this.btn_new.AutoSize = true;
            this.btn_new.BackColor = Color.FromArgb(0, 0, 0);
            this.btn_new.CBackColor = Color.FromArgb(0, 0, 0);
            this.btn_new.CBackColorHover = Color.FromArgb(120, 120, 120);
            this.btn_new.CBackColorPress = Color.FromArgb(225, 225, 225);
            this.btn_new.CBorderColor = Color.FromArgb(110, 110, 110);
            this.btn_new.CBorderColorHover = Color.FromArgb(120, 120, 120);
            this.btn_new.CBorderColorPress = Color.FromArgb(120, 120, 120);
            this.btn_new.CBorderVisible = true;
            this.btn_new.CDisableBackColor = Color.FromArgb(128, 128, 128);
            this.btn_new.CDisableBorderColor = Color.FromArgb(110, 110, 110);
            this.btn_new.CDisableForeColor = Color.FromArgb(195, 195, 195);
            this.btn_new.CForceColor = Color.FromArgb(255, 255, 255);
            this.btn_new.Dock = DockStyle.Fill;
            this.btn_new.FlatStyle = FlatStyle.Flat;
            this.btn_new.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_new.ForeColor = Color.FromArgb(255, 255, 255);
            this.btn_new.Location = new Point(296, 3);
            this.btn_new.Name = "btn_new";
            this.btn_new.Size = new Size(77, 25);
            this.btn_new.TabIndex = 1;
            this.btn_new.Text = "New";
            this.btn_new.UseVisualStyleBackColor = true;
            this.btn_new.Click += new EventHandler(this.btn_Click);
            //
            // btn_Edit
            //
            this.btn_Edit.AutoSize = true;
            this.btn_Edit.BackColor = Color.FromArgb(0, 0, 0);
            this.btn_Edit.CBackColor = Color.FromArgb(0, 0, 0);
            this.btn_Edit.CBackColorHover = Color.FromArgb(120, 120, 120);
            this.btn_Edit.CBackColorPress = Color.FromArgb(225, 225, 225);
            this.btn_Edit.CBorderColor = Color.FromArgb(110, 110, 110);
            this.btn_Edit.CBorderColorHover = Color.FromArgb(120, 120, 120);
            this.btn_Edit.CBorderColorPress = Color.FromArgb(120, 120, 120);
            this.btn_Edit.CBorderVisible = true;
            this.btn_Edit.CDisableBackColor = Color.FromArgb(128, 128, 128);
            this.btn_Edit.CDisableBorderColor = Color.FromArgb(110, 110, 110);
            this.btn_Edit.CDisableForeColor = Color.FromArgb(195, 195, 195);
            this.btn_Edit.CForceColor = Color.FromArgb(255, 255, 255);
            this.btn_Edit.Dock = DockStyle.Fill;
            this.btn_Edit.FlatStyle = FlatStyle.Flat;
            this.btn_Edit.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_Edit.ForeColor = Color.FromArgb(255, 255, 255);
            this.btn_Edit.Location = new Point(296, 34);
            this.btn_Edit.Name = "btn_Edit";
            this.btn_Edit.Size = new Size(77, 25);
            this.btn_Edit.TabIndex = 2;
            this.btn_Edit.Text = "Edit";
            this.btn_Edit.UseVisualStyleBackColor = true;
            this.btn_Edit.Click += new EventHandler(this.btn_Click);
            //
            // btn_Delete
            //
            this.btn_Delete.AutoSize = true;
            this.btn_Delete.BackColor = Color.FromArgb(0, 0, 0);
            this.btn_Delete.CBackColor = Color.FromArgb(0, 0, 0);
            this.btn_Delete.CBackColorHover = Color.FromArgb(120, 120, 120);
            this.btn_Delete.CBackColorPress = Color.FromArgb(225, 225, 225);
            this.btn_Delete.CBorderColor = Color.FromArgb(110, 110, 110);
            this.btn_Delete.CBorderColorHover = Color.FromArgb(120, 120, 120);
            this.btn_Delete.CBorderColorPress = Color.FromArgb(120, 120, 120);
            this.btn_Delete.CBorderVisible = true;
            this.btn_Delete.CDisableBackColor = Color.FromArgb(128, 128, 128);
            this.btn_Delete.CDisableBorderColor = Color.FromArgb(110, 110, 110);
            this.btn_Delete.CDisableForeColor = Color.FromArgb(195, 195, 195);
            this.btn_Delete.CForceColor = Color.FromArgb(255, 255, 255);
            this.btn_Delete.Dock = DockStyle.Fill;
            this.btn_Delete.FlatStyle = FlatStyle.Flat;
            this.btn_Delete.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_Delete.ForeColor = Color.FromArgb(255, 255, 255);
            this.btn_Delete.Location = new Point(296, 65);
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.Size = new Size(77, 25);
            this.btn_Delete.TabIndex = 3;
            this.btn_Delete.Text = "Delete";
            this.btn_Delete.UseVisualStyleBackColor = true;
            this.btn_Delete.Click += new EventHandler(this.btn_Click);
            //
            // btn_MoveUp
            //
            this.btn_MoveUp.AutoSize = true;
            this.btn_MoveUp.BackColor = Color.FromArgb(0, 0, 0);
            this.btn_MoveUp.CBackColor = Color.FromArgb(0, 0, 0);
            this.btn_MoveUp.CBackColorHover = Color.FromArgb(120, 120, 120);
            this.btn_MoveUp.CBackColorPress = Color.FromArgb(225, 225, 225);
            this.btn_MoveUp.CBorderColor = Color.FromArgb(110, 110, 110);
            this.btn_MoveUp.CBorderColorHover = Color.FromArgb(120, 120, 120);
            this.btn_MoveUp.CBorderColorPress = Color.FromArgb(120, 120, 120);
            this.btn_MoveUp.CBorderVisible = true;
            this.btn_MoveUp.CDisableBackColor = Color.FromArgb(128, 128, 128);
            this.btn_MoveUp.CDisableBorderColor = Color.FromArgb(110, 110, 110);
            this.btn_MoveUp.CDisableForeColor = Color.FromArgb(195, 195, 195);
            this.btn_MoveUp.CForceColor = Color.FromArgb(255, 255, 255);
            this.btn_MoveUp.Dock = DockStyle.Fill;
            this.btn_MoveUp.FlatStyle = FlatStyle.Flat;
            this.btn_MoveUp.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_MoveUp.ForeColor = Color.FromArgb(255, 255, 255);
            this.btn_MoveUp.Location = new Point(296, 96);
            this.btn_MoveUp.Name = "btn_MoveUp";
            this.btn_MoveUp.Size = new Size(77, 25);
            this.btn_MoveUp.TabIndex = 4;
            this.btn_MoveUp.Text = "Move Up";
            this.btn_MoveUp.UseVisualStyleBackColor = true;
            this.btn_MoveUp.Click += new EventHandler(this.btn_Click);
            //
            // btn_MoveDown
            //
            this.btn_MoveDown.AutoSize = true;
            this.btn_MoveDown.BackColor = Color.FromArgb(0, 0, 0);
            this.btn_MoveDown.CBackColor = Color.FromArgb(0, 0, 0);
            this.btn_MoveDown.CBackColorHover = Color.FromArgb(120, 120, 120);
            this.btn_MoveDown.CBackColorPress = Color.FromArgb(225, 225, 225);
            this.btn_MoveDown.CBorderColor = Color.FromArgb(110, 110, 110);
            this.btn_MoveDown.CBorderColorHover = Color.FromArgb(120, 120, 120);
            this.btn_MoveDown.CBorderColorPress = Color.FromArgb(120, 120, 120);
            this.btn_MoveDown.CBorderVisible = true;
            this.btn_MoveDown.CDisableBackColor = Color.FromArgb(128, 128, 128);
            this.btn_MoveDown.CDisableBorderColor = Color.FromArgb(110, 110, 110);
            this.btn_MoveDown.CDisableForeColor = Color.FromArgb(195, 195, 195);
            this.btn_MoveDown.CForceColor = Color.FromArgb(255, 255, 255);
            this.btn_MoveDown.Dock = DockStyle.Top;
            this.btn_MoveDown.FlatStyle = FlatStyle.Flat;
            this.btn_MoveDown.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_MoveDown.ForeColor = Color.FromArgb(255, 255, 255);
            this.btn_MoveDown.Location = new Point(296, 127);
            this.btn_MoveDown.Name = "btn_MoveDown";
            this.btn_MoveDown.Size = new Size(77, 25);
            this.btn_MoveDown.TabIndex = 5;
            this.btn_MoveDown.Text = "Move Down";
            this.btn_MoveDown.UseVisualStyleBackColor = true;
            this.btn_MoveDown.Click += new EventHandler(this.btn_Click);
            //
            // customPanelLine1
            //
            this.customPanelLine1.BackColor = Color.FromArgb(160, 160, 160);
            this.customPanelLine1.BackColorPanel = Color.FromArgb(160, 160, 160);
            this.tblLayout_Outer.SetColumnSpan(this.customPanelLine1, 4);
            this.customPanelLine1.Dock = DockStyle.Fill;
            this.customPanelLine1.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.customPanelLine1.Location = new Point(0, 389);
            this.customPanelLine1.Margin = new Padding(0);
            this.customPanelLine1.Name = "customPanelLine1";
            this.customPanelLine1.Size = new Size(398, 1);
            this.customPanelLine1.TabIndex = 2;
            //
            // btn_Close
            //
            this.btn_Close.AutoSize = true;
            this.btn_Close.BackColor = Color.FromArgb(0, 0, 0);
            this.btn_Close.CBackColor = Color.FromArgb(0, 0, 0);
            this.btn_Close.CBackColorHover = Color.FromArgb(120, 120, 120);
            this.btn_Close.CBackColorPress = Color.FromArgb(225, 225, 225);
            this.btn_Close.CBorderColor = Color.FromArgb(110, 110, 110);
            this.btn_Close.CBorderColorHover = Color.FromArgb(120, 120, 120);
            this.btn_Close.CBorderColorPress = Color.FromArgb(120, 120, 120);
            this.btn_Close.CBorderVisible = true;
            this.btn_Close.CDisableBackColor = Color.FromArgb(128, 128, 128);
            this.btn_Close.CDisableBorderColor = Color.FromArgb(110, 110, 110);
            this.btn_Close.CDisableForeColor = Color.FromArgb(195, 195, 195);
            this.btn_Close.CForceColor = Color.FromArgb(255, 255, 255);
            this.btn_Close.FlatStyle = FlatStyle.Flat;
            this.btn_Close.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_Close.ForeColor = Color.FromArgb(255, 255, 255);
            this.btn_Close.Location = new Point(315, 393);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new Size(75, 25);
            this.btn_Close.TabIndex = 1;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new EventHandler(this.btn_Click);
            //
            // dataGridViewTextBoxColumn1
            //
            this.dataGridViewTextBoxColumn1.HeaderText = "ContactGroupName";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            //
            // dataGridViewTextBoxColumn2
            //
            this.dataGridViewTextBoxColumn2.HeaderText = "Sequence";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            //
            // CContactListGroup
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 463);
            this.Controls.Add(this.tblLayout_Outer);
            this.CShowHideTitleBar = true;
            this.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CContactListGroup";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "CContactListGroup";
            this.FormClosing += new FormClosingEventHandler(this.CContactList_FormClosing);
            this.Controls.SetChildIndex(this.tblLayout_Outer, 0);
            this.tblLayout_Outer.ResumeLayout(false);
            this.tblLayout_Outer.PerformLayout();
            this.gb_ContactListGroup.ResumeLayout(false);
            this.tblayout_Inner.ResumeLayout(false);
            this.tblayout_Inner.PerformLayout();
            ((ISupportInitialize)(this.dgv_ContactList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
