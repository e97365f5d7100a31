/*
 * Shows the call history table, filtered by call type and sorted newest first, and lets the user
 * call a number, add it to the contacts or to the speed dial. The constructor fills the view list,
 * shows the window and then calls ShowModeSelectionChanged, which the combo box handler also calls
 * when the user picks another view. SelectedNumber reads the number from the current row, and the
 * Call button, the double click, Add to contacts and Add to speed dial all start from it. Calls
 * are not placed here; they are handed out through AutoCallFunction, and the speed dial window's
 * calls go the same way.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Components.CCustomItems;
using Components.CForm;
using CA.Contact_List;
using CA.DataBase;
using CA.Function_Key;
using CA.Main;
using LoggerIF;

namespace CA.History
{
    /// <summary>
    /// The call history window: all calls, incoming missed, incoming received, outgoing
    /// unanswered and outgoing answered calls from the history table (which also holds the missed
    /// calls the CA server reported). A double click or Call dials the number again; a number can
    /// be added to the contacts.
    /// </summary>
    public class CHistory : CABaseForm
    {
        /// <summary>The main screen should show this many missed calls (0 once they were seen).</summary>
        public static event EventHandler<EventArgs<int>> UpdateMainScreen;
        /// <summary>Dial this number.</summary>
        public event EventHandler<EventArgs<string>> AutoCallFunction;
        /// <summary>A contact was added from the history (list kind, new contact ID).</summary>
        public event EventHandler<EventArgs<ContactListMode, int>> UpdateToContactList;

        /// <summary>Type values of the history rows, in the order of the views 1..4.</summary>
        private static readonly int[] ViewTypes = { -1, 0, 1, 2, 3 };
        /// <summary>The columns a view shows, with their widths (the start time in full).</summary>
        private static readonly string[] ShownColumns = { CEnum.DB_HISTORY.Start_Time, CEnum.DB_HISTORY.Phone_No, CEnum.DB_HISTORY.Name, CEnum.DB_HISTORY.Duration };
        /// <summary>
        /// Same index order as ShownColumns and the header texts built in ShowModeSelectionChanged;
        /// all three must change together.
        /// </summary>
        private static readonly int[] ShownWidths = { 140, 95, 125, 85 };
        /// <summary>
        /// The index of a name is the view index, which also indexes ViewTypes, so both arrays must
        /// stay the same length and order.
        /// </summary>
        private static readonly string[] ViewNames = { "All calls", "Incoming missed calls", "Incoming received calls", "Outgoing unanswered calls", "Outgoing answered calls" };

        private CFunctionKey m_FunctionKey;
        /// <summary>
        /// Index of the view shown; the combo box handler compares against it so that setting
        /// SelectedIndex from code does not load the view twice.
        /// </summary>
        private int m_iMode;
        private ComboBox cbMode;
        private DataGridView dgvHistory;
        private Button btnCall;
        private Button btnAddContact;
        private Button btnSpeedDial;
        private Button btnClose;

        /// <summary>
        /// The steps run in order: the items must be in the combo box before
        /// ShowModeSelectionChanged sets its SelectedIndex, or that index would be out of range.
        /// </summary>
        public CHistory(int iMode, CFunctionKey functionKey)
        {
            m_FunctionKey = functionKey;
            InitializeComponent();
            cbMode.Items.AddRange(ViewNames);
            // Shown first: the grid makes its columns again when it comes on the screen, so the
            // view hides its columns after that.
            Show();
            ShowModeSelectionChanged(iMode);
            UpdateSpeedDialMenuBtn();
        }

        /// <summary>Shows view 0..4 (all, missed, received, outgoing unanswered, outgoing answered).</summary>
        public void ShowModeSelectionChanged(int iMode)
        {
            // An index out of range falls back to view 0 (all calls), e.g. 7 becomes 0.
            if (iMode < 0 || iMode >= ViewTypes.Length) iMode = 0;
            // Stored before SelectedIndex is set, so the SelectedIndexChanged event this raises
            // finds the index equal and does not call back in.
            m_iMode = iMode;
            if (cbMode.SelectedIndex != iMode) cbMode.SelectedIndex = iMode;
            DataTable dt = CDB_SETTING.CA_DTBL.DTBL_HISTORY;
            if (dt == null)
            {
                // With no history table the grid is emptied and the missed-call badge is left as
                // it is.
                dgvHistory.DataSource = null;
                return;
            }
            DataView dv = new DataView(dt);
            // An empty filter keeps every row; e.g. view 2 gives the filter on the Type column
            // equal to 1.
            dv.RowFilter = ViewTypes[iMode] < 0 ? string.Empty : CEnum.DB_HISTORY.Type + " = " + ViewTypes[iMode];
            dv.Sort = CEnum.DB_HISTORY.Start_Time + " DESC";
            dgvHistory.DataSource = dv;
            string[] shownTexts = { CConstant.GetInstance.LBL_STARTTIME, CConstant.GetInstance.CB_PN, CConstant.GetInstance.CA_CONTACTNAME, CConstant.GetInstance.LBL_DURATION };
            // The grid builds its columns from the view; those not in ShownColumns are hidden, and
            // each shown one takes the header text and width at its index there.
            foreach (DataGridViewColumn col in dgvHistory.Columns)
            {
                int iShown = Array.IndexOf(ShownColumns, col.Name);
                col.Visible = iShown >= 0;
                if (!col.Visible) continue;
                col.HeaderText = shownTexts[iShown];
                col.Width = ShownWidths[iShown];
            }
            // Looking at the missed calls clears the badge of the main screen.
            if (ViewTypes[iMode] == 0 && UpdateMainScreen != null) UpdateMainScreen(this, new EventArgs<int>(0));
        }

        /// <summary>The speed dial button follows the speed dial restriction of the PBX.</summary>
        public void UpdateSpeedDialMenuBtn()
        {
            // The button only reflects the flag at the moment this runs; the constructor calls it
            // once.
            btnSpeedDial.Enabled = !CDataBuffer.boIsSpeedDialRestrict;
        }

        private string SelectedNumber
        {
            get
            {
                // Null with no current row; callers treat null or empty as nothing selected.
                if (dgvHistory.CurrentRow == null) return null;
                DataRowView drv = dgvHistory.CurrentRow.DataBoundItem as DataRowView;
                return drv == null ? null : drv[CEnum.DB_HISTORY.Phone_No].ToString();
            }
        }

        private void CallSelected()
        {
            string strNumber = SelectedNumber;
            // With no number or no subscriber nothing is dialled and nothing is logged.
            if (string.IsNullOrEmpty(strNumber) || AutoCallFunction == null) return;
            CDebugLog.writeInfo("[CHistory] Call " + strNumber);
            AutoCallFunction(this, new EventArgs<string>(strNumber));
        }

        private void cbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbMode.SelectedIndex != m_iMode) ShowModeSelectionChanged(cbMode.SelectedIndex);
        }

        private void dgvHistory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, so a double click there does not dial.
            if (e.RowIndex >= 0) CallSelected();
        }

        private void btnCall_Click(object sender, EventArgs e)
        {
            CallSelected();
        }

        private void btnAddContact_Click(object sender, EventArgs e)
        {
            string strNumber = SelectedNumber;
            if (string.IsNullOrEmpty(strNumber)) return;
            // CurrentRow is set here, since SelectedNumber has just returned a number from it.
            DataRowView drv = dgvHistory.CurrentRow.DataBoundItem as DataRowView;
            // Starts a personal contact with the row's name and number and an empty e-mail
            // address.
            using (CContactList newContact = new CContactList(drv[CEnum.DB_HISTORY.Name].ToString(), strNumber, string.Empty, ContactListMode.PersonalContact, -1))
            {
                if (newContact.ShowDialog(this) == DialogResult.OK && UpdateToContactList != null)
                {
                    // The new contact's ID is read from CContactList.AddNewID after the dialog has
                    // closed with OK.
                    UpdateToContactList(this, new EventArgs<ContactListMode, int>(ContactListMode.PersonalContact, CContactList.AddNewID));
                }
            }
        }

        private void btnSpeedDial_Click(object sender, EventArgs e)
        {
            using (CA.SpeedDial.CSpeedDial sd = new CA.SpeedDial.CSpeedDial(m_FunctionKey))
            {
                // Calls made from the speed dial window are passed on through this window's own
                // AutoCallFunction, checked at the time of the call.
                sd.SDMakeCall += (s, a) => { if (AutoCallFunction != null) AutoCallFunction(this, a); };
                // Passes the current row's number, or null when no row is selected.
                sd.AddPersonalSpeedDial(SelectedNumber);
                sd.ShowDialog(this);
            }
        }

        /// <summary>
        /// The grid has no columns of its own; they come from the data view set in
        /// ShowModeSelectionChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbMode = new System.Windows.Forms.ComboBox();
            this.dgvHistory = new System.Windows.Forms.DataGridView();
            this.btnCall = new System.Windows.Forms.Button();
            this.btnAddContact = new System.Windows.Forms.Button();
            this.btnSpeedDial = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // cbMode
            // 
            this.cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMode.Location = new System.Drawing.Point(12, 12);
            this.cbMode.Name = "cbMode";
            this.cbMode.Size = new System.Drawing.Size(220, 21);
            this.cbMode.SelectedIndexChanged += new System.EventHandler(this.cbMode_SelectedIndexChanged);
            // 
            // dgvHistory
            // 
            this.dgvHistory.AllowUserToAddRows = false;
            this.dgvHistory.AllowUserToDeleteRows = false;
            this.dgvHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvHistory.Location = new System.Drawing.Point(12, 40);
            this.dgvHistory.MultiSelect = false;
            this.dgvHistory.Name = "dgvHistory";
            this.dgvHistory.ReadOnly = true;
            this.dgvHistory.RowHeadersVisible = false;
            this.dgvHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHistory.Size = new System.Drawing.Size(460, 280);
            this.dgvHistory.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvHistory_CellDoubleClick);
            // 
            // btnCall
            // 
            this.btnCall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCall.Location = new System.Drawing.Point(12, 328);
            this.btnCall.Name = "btnCall";
            this.btnCall.Size = new System.Drawing.Size(90, 23);
            this.btnCall.Text = "Call";
            this.btnCall.Click += new System.EventHandler(this.btnCall_Click);
            // 
            // btnAddContact
            // 
            this.btnAddContact.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddContact.Location = new System.Drawing.Point(108, 328);
            this.btnAddContact.Name = "btnAddContact";
            this.btnAddContact.Size = new System.Drawing.Size(110, 23);
            this.btnAddContact.Text = "Add to contacts";
            this.btnAddContact.Click += new System.EventHandler(this.btnAddContact_Click);
            // 
            // btnSpeedDial
            // 
            this.btnSpeedDial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSpeedDial.Location = new System.Drawing.Point(224, 328);
            this.btnSpeedDial.Name = "btnSpeedDial";
            this.btnSpeedDial.Size = new System.Drawing.Size(110, 23);
            this.btnSpeedDial.Text = "Add to speed dial";
            this.btnSpeedDial.Click += new System.EventHandler(this.btnSpeedDial_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(397, 328);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler((s, e) => this.Close());
            // 
            // CHistory
            // 
            this.ClientSize = new System.Drawing.Size(484, 361);
            this.Controls.Add(this.cbMode);
            this.Controls.Add(this.dgvHistory);
            this.Controls.Add(this.btnCall);
            this.Controls.Add(this.btnAddContact);
            this.Controls.Add(this.btnSpeedDial);
            this.Controls.Add(this.btnClose);
            this.Name = "CHistory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "History";
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
