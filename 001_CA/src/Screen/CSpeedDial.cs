/*
 * Shows two speed dial lists in one window and turns the selected entry into a dial request. The
 * system list is filled from CDataBuffer.lstSystemSpeedDial, and each item carries its entry in
 * Tag. Saving an edit sends it to the PBX and keeps the entry, name and digits pending until
 * PBXRequestReturn reports the outcome; only on success are they written into the shared entry.
 * The personal list is a DataTable bound to the grid and kept in step with the user database by an
 * adapter, which saves and then refills after every add or delete. Dial reads the number from
 * whichever tab is shown and raises SDMakeCall.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using Components.CForm;
using CA.DataBase;
using CA.Function_Key;
using CA.Main;
using LoggerIF;

namespace CA.SpeedDial
{
    /// <summary>
    /// Speed dial window: the system speed dials of the PBX (editable, saved on the PBX) and the
    /// user's personal speed dials (saved in the user database). Dial calls the selected entry.
    /// </summary>
    public class CSpeedDial : CABaseForm
    {
        /// <summary>Dial this number.</summary>
        public event EventHandler<EventArgs<string>> SDMakeCall;

        private CFunctionKey m_FunctionKey;
        private TabControl tabKind;
        private TabPage tpSystem;
        private TabPage tpPersonal;
        private ListView lvSystem;
        private DataGridView dgvPersonal;
        private TextBox tbName;
        private TextBox tbNumber;
        private Button btnDial;
        private Button btnSave;
        private Button btnAdd;
        private Button btnDelete;
        private Label lblName;
        private Label lblNumber;
        /// <summary>
        /// The entry whose change awaits the PBX's answer. It is non-null only between a sent Save
        /// and PBXRequestReturn, which ignores answers while it is null.
        /// </summary>
        private CDataStructGetListMember.SystemSpeedDial m_PendingEntry;
        /// <summary>
        /// Name and digits sent with that request; they are copied into the entry only on success.
        /// </summary>
        private string m_PendingName;
        private string m_PendingDigits;
        // The personal speed dials: the user database's cadb_SpeedDial (SDName, Phone_No, SpeedDial); the
        // table of that name in memory (DTBL_SPEEDDIAL) is the application database's system speed dial.
        private DataTable m_Personal = new DataTable();
        /// <summary>
        /// Reads and writes cadb_SpeedDial. The command builder made in the constructor gives it
        /// the insert, update and delete commands that Update needs.
        /// </summary>
        private System.Data.SQLite.SQLiteDataAdapter m_PersonalAdapter;

        public CSpeedDial(CFunctionKey functionKey)
        {
            m_FunctionKey = functionKey;
            InitializeComponent();
            LoadSystemSpeedDial();
            // Selects every column of cadb_SpeedDial over the user database connection.
            m_PersonalAdapter = new System.Data.SQLite.SQLiteDataAdapter(CDB_SETTING.QUERY_SELECTALL.STR_SELECTALL + "cadb_SpeedDial", CDB_SETTING.USER_SQCONN);
            // The builder attaches itself to the adapter, so the object need not be kept. Without
            // it, Update would have no commands for changed rows.
            new System.Data.SQLite.SQLiteCommandBuilder(m_PersonalAdapter);
            m_PersonalAdapter.Fill(m_Personal);
            dgvPersonal.DataSource = m_Personal;
        }

        /// <summary>Writes the personal speed dials to the user database and reads them back.</summary>
        private void SavePersonalSpeedDial()
        {
            // Writes the added and deleted rows, then clears and refills so the grid shows exactly
            // what the database now holds.
            m_PersonalAdapter.Update(m_Personal);
            // Cleared first so the table holds only what the refill reads.
            m_Personal.Clear();
            m_PersonalAdapter.Fill(m_Personal);
        }

        /// <summary>
        /// Rebuilds the system list from CDataBuffer.lstSystemSpeedDial, and a null list leaves it
        /// empty. Each item keeps its entry in Tag, which selection, Dial and Save read back.
        /// </summary>
        private void LoadSystemSpeedDial()
        {
            lvSystem.Items.Clear();
            if (CDataBuffer.lstSystemSpeedDial == null) return;
            foreach (CDataStructGetListMember.SystemSpeedDial entry in CDataBuffer.lstSystemSpeedDial)
            {
                ListViewItem item = new ListViewItem(entry.serialNumber.ToString());
                item.SubItems.Add(entry.speedDialName);
                item.SubItems.Add(entry.registeredDigits);
                item.Tag = entry;
                lvSystem.Items.Add(item);
            }
        }

        /// <summary>Puts a number into the personal speed dial list.</summary>
        internal void AddPersonalSpeedDial(string strNumber)
        {
            // An empty number changes nothing, not even the tab.
            if (string.IsNullOrEmpty(strNumber)) return;
            tabKind.SelectedTab = tpPersonal;
            // Before the window exists the tab's change is not told, so Personal's buttons are shown here.
            tabKind_SelectedIndexChanged(tabKind, EventArgs.Empty);
            // The name starts as the number, and the user can change it before pressing Add.
            tbName.Text = strNumber;
            tbNumber.Text = strNumber;
        }

        /// <summary>
        /// The number of the selected entry on the shown tab, or null when nothing is selected.
        /// System entries give their digits from the item's Tag; personal rows give Phone_No from
        /// the grid's current row.
        /// </summary>
        private string SelectedNumber
        {
            get
            {
                if (tabKind.SelectedTab == tpSystem)
                {
                    return lvSystem.SelectedItems.Count == 0 ? null : ((CDataStructGetListMember.SystemSpeedDial)lvSystem.SelectedItems[0].Tag).registeredDigits;
                }
                if (dgvPersonal.CurrentRow == null) return null;
                DataRowView drv = dgvPersonal.CurrentRow.DataBoundItem as DataRowView;
                return drv == null ? null : drv["Phone_No"].ToString();
            }
        }

        private void Dial()
        {
            string strNumber = SelectedNumber;
            // Nothing is dialed without a number or without a listener on SDMakeCall.
            if (string.IsNullOrEmpty(strNumber) || SDMakeCall == null) return;
            CDebugLog.writeInfo("[CSpeedDial] Dial " + strNumber);
            SDMakeCall(this, new EventArgs<string>(strNumber));
        }

        private void lvSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when an item is deselected. An empty selection is skipped, so
            // the boxes keep their text.
            if (lvSystem.SelectedItems.Count == 0) return;
            CDataStructGetListMember.SystemSpeedDial entry = (CDataStructGetListMember.SystemSpeedDial)lvSystem.SelectedItems[0].Tag;
            tbName.Text = entry.speedDialName;
            tbNumber.Text = entry.registeredDigits;
        }

        /// <summary>Sends the edited system speed dial to the PBX; the answer comes to PBXRequestReturn.</summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only an entry of the system tab can be saved; Save is visible on that tab only.
            if (tabKind.SelectedTab != tpSystem || lvSystem.SelectedItems.Count == 0) return;
            m_PendingEntry = (CDataStructGetListMember.SystemSpeedDial)lvSystem.SelectedItems[0].Tag;
            m_PendingName = tbName.Text.Trim();
            m_PendingDigits = tbNumber.Text.Trim();
            CDataStrucMain.CharacterType charType = CDataStrucMain.CharacterType.Ascii;
            // Any character above 127 makes the whole name Unicode; a name of plain ASCII letters
            // stays Ascii.
            foreach (char c in m_PendingName) if (c > 127) { charType = CDataStrucMain.CharacterType.Unicode; break; }
            // Disabled until PBXRequestReturn, so a second request cannot overwrite the pending
            // fields.
            btnSave.Enabled = false;
            // A false return is answered at once as a failure, which re-enables the button and
            // shows the error message.
            if (!CClientEngineClientIF.SetSystemSpeedDial(CDataBuffer.strExt, m_PendingEntry.serialNumber, m_PendingDigits, charType, m_PendingName))
            {
                PBXRequestReturn(false);
            }
        }

        /// <summary>Result of the system speed dial change.</summary>
        public void PBXRequestReturn(bool bSuccess)
        {
            // Re-enabled first, even for an answer that arrives with no pending entry.
            btnSave.Enabled = true;
            if (m_PendingEntry == null) return;
            if (bSuccess)
            {
                // The entry is the object held in CDataBuffer.lstSystemSpeedDial, so the shared
                // list is updated before the view is rebuilt from it.
                m_PendingEntry.speedDialName = m_PendingName;
                m_PendingEntry.registeredDigits = m_PendingDigits;
                LoadSystemSpeedDial();
            }
            else
            {
                Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, Components.CDialog.CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, Components.CDialog.CMessageBox.iconType.Error);
            }
            m_PendingEntry = null;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            DataTable dt = m_Personal;
            // A number is required; a blank name falls back to the number.
            if (tbNumber.Text.Trim().Length == 0) return;
            DataRow dr = dt.NewRow();
            // ID is one above the highest ID, or 1 for an empty table; for example, IDs 1, 2 and 5
            // give 6.
            dr["ID"] = dt.Rows.Count == 0 ? 1 : Convert.ToInt32(dt.Compute("MAX(ID)", string.Empty)) + 1;
            dr["SDName"] = tbName.Text.Trim().Length > 0 ? tbName.Text.Trim() : tbNumber.Text.Trim();
            dr["Phone_No"] = tbNumber.Text.Trim();
            int iLast = 0;
            // SpeedDial is stored as text and gets one above the highest value; for example, 1, 2
            // and 4 give "5".
            foreach (DataRow row in dt.Rows) iLast = Math.Max(iLast, Convert.ToInt32(row["SpeedDial"]));
            dr["SpeedDial"] = (iLast + 1).ToString();
            dt.Rows.Add(dr);
            SavePersonalSpeedDial();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (tabKind.SelectedTab != tpPersonal || dgvPersonal.CurrentRow == null) return;
            DataRowView drv = dgvPersonal.CurrentRow.DataBoundItem as DataRowView;
            if (drv == null) return;
            // Delete only marks the row, so Update removes it from the database.
            drv.Row.Delete();
            SavePersonalSpeedDial();
        }

        /// <summary>
        /// The System tab shows Save, and the Personal tab shows Add and Delete instead; Add sits
        /// where Save does.
        /// </summary>
        private void tabKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool bSystem = tabKind.SelectedTab == tpSystem;
            btnSave.Visible = bSystem;
            btnAdd.Visible = btnDelete.Visible = !bSystem;
        }

        /// <summary>
        /// Double-clicking a row of either list dials it like the Dial button. After each binding,
        /// the personal grid hides ID and STATUS and renames its columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabKind = new System.Windows.Forms.TabControl();
            this.tpSystem = new System.Windows.Forms.TabPage();
            this.tpPersonal = new System.Windows.Forms.TabPage();
            this.lvSystem = new System.Windows.Forms.ListView();
            this.dgvPersonal = new System.Windows.Forms.DataGridView();
            this.lblName = new System.Windows.Forms.Label();
            this.lblNumber = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.tbNumber = new System.Windows.Forms.TextBox();
            this.btnDial = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPersonal)).BeginInit();
            this.SuspendLayout();
            // 
            // tabKind
            // 
            this.tabKind.Controls.Add(this.tpSystem);
            this.tabKind.Controls.Add(this.tpPersonal);
            this.tabKind.Location = new System.Drawing.Point(12, 12);
            this.tabKind.Name = "tabKind";
            this.tabKind.Size = new System.Drawing.Size(400, 260);
            this.tabKind.SelectedIndexChanged += new System.EventHandler(this.tabKind_SelectedIndexChanged);
            // 
            // tpSystem
            // 
            this.tpSystem.Controls.Add(this.lvSystem);
            this.tpSystem.Name = "tpSystem";
            this.tpSystem.Text = "System";
            // 
            // tpPersonal
            // 
            this.tpPersonal.Controls.Add(this.dgvPersonal);
            this.tpPersonal.Name = "tpPersonal";
            this.tpPersonal.Text = "Personal";
            // 
            // lvSystem
            // 
            this.lvSystem.Columns.Add("No.", 50);
            this.lvSystem.Columns.Add("Name", 160);
            this.lvSystem.Columns.Add("Number", 160);
            this.lvSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSystem.FullRowSelect = true;
            this.lvSystem.MultiSelect = false;
            this.lvSystem.Name = "lvSystem";
            this.lvSystem.View = System.Windows.Forms.View.Details;
            this.lvSystem.SelectedIndexChanged += new System.EventHandler(this.lvSystem_SelectedIndexChanged);
            this.lvSystem.DoubleClick += new System.EventHandler((s, e) => this.Dial());
            // 
            // dgvPersonal
            // 
            this.dgvPersonal.AllowUserToAddRows = false;
            this.dgvPersonal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPersonal.Name = "dgvPersonal";
            this.dgvPersonal.ReadOnly = true;
            this.dgvPersonal.RowHeadersVisible = false;
            this.dgvPersonal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPersonal.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler((s, e) => this.Dial());
            this.dgvPersonal.DataBindingComplete += (s, e) =>
            {
                this.dgvPersonal.Columns["ID"].Visible = this.dgvPersonal.Columns["STATUS"].Visible = false;
                // Headed as the system list's columns.
                this.dgvPersonal.Columns["SDName"].HeaderText = "Name";
                this.dgvPersonal.Columns["Phone_No"].HeaderText = "Number";
                this.dgvPersonal.Columns["SpeedDial"].HeaderText = "No.";
            };
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(12, 282);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(60, 20);
            this.lblName.Text = "Name";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(78, 280);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(200, 20);
            // 
            // lblNumber
            // 
            this.lblNumber.Location = new System.Drawing.Point(12, 308);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(60, 20);
            this.lblNumber.Text = "Number";
            // 
            // tbNumber
            // 
            this.tbNumber.Location = new System.Drawing.Point(78, 306);
            this.tbNumber.MaxLength = 32;
            this.tbNumber.Name = "tbNumber";
            this.tbNumber.Size = new System.Drawing.Size(200, 20);
            // 
            // btnDial
            // 
            this.btnDial.Location = new System.Drawing.Point(12, 338);
            this.btnDial.Name = "btnDial";
            this.btnDial.Size = new System.Drawing.Size(75, 23);
            this.btnDial.Text = "Dial";
            this.btnDial.Click += new System.EventHandler((s, e) => this.Dial());
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(93, 338);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(93, 338);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.Text = "Add";
            this.btnAdd.Visible = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(174, 338);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // CSpeedDial
            // 
            this.ClientSize = new System.Drawing.Size(424, 372);
            this.Controls.Add(this.tabKind);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lblNumber);
            this.Controls.Add(this.tbNumber);
            this.Controls.Add(this.btnDial);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Name = "CSpeedDial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Speed Dial";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPersonal)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
