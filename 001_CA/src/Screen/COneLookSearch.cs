/*
 * Searches every table of the contact list data set for a typed key and lists the matches in a
 * grid bound to one result table. Each change of the text runs Search again, which empties the
 * table, fills it from the tables that have a name and an office phone column, then calls
 * SearchDirectory. The selected result can be called through MakeCallEvent, or dragged out as its
 * grid row; AddContact takes that row back when it is dropped on the contact list and opens the
 * new-contact dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Components.CCustomItems;
using Components.CForm;
using CA.Contact_List;
using LoggerIF;

namespace CA.Main
{
    /// <summary>
    /// One-look search: finds a name, number or e-mail address in every contact list the screen
    /// holds (own PBX, My List and the networked servers shown) at once. A result can be called,
    /// or dragged onto the contact list to be added there.
    /// </summary>
    public partial class COneLookSearch : CABaseForm
    {
        /// <summary>A contact was added from the search (list kind, My List tab or -1).</summary>
        public event EventHandler<EventArgs<ContactListMode, int>> UpdateToContactList;
        /// <summary>Call this number.</summary>
        public event EventHandler<EventArgs<string>> MakeCallEvent;

        private TextBox tbSearch;
        private DataGridView dgvResult;
        private Button btnCall;
        private Button btnClose;
        /// <summary>
        /// Source of the result grid; its rows are replaced on each search.
        /// </summary>
        private DataTable m_Result;

        public COneLookSearch()
        {
            InitializeComponent();
            // Column order matters: rows are added by position in this order.
            m_Result = new DataTable("SearchAll");
            m_Result.Columns.Add("Name", typeof(string));
            m_Result.Columns.Add("Phone", typeof(string));
            m_Result.Columns.Add("Email", typeof(string));
            m_Result.Columns.Add("Location", typeof(string));
            dgvResult.DataSource = m_Result;
        }

        /// <summary>True while the window is shown.</summary>
        public bool IsWindowOpen
        {
            // IsDisposed is tested first, so a closed window reports false.
            get { return !IsDisposed && Visible; }
        }

        private void Search()
        {
            // Cleared first, so an empty key leaves an empty list.
            m_Result.Rows.Clear();
            // The key is trimmed and lowered, e.g. " Kit " becomes "kit" and matches "Kitchen";
            // the phone is compared without lowering.
            string strKey = tbSearch.Text.Trim().ToLowerInvariant();
            if (strKey.Length == 0) return;
            foreach (DataTable dt in CDataBuffer.g_dsContactListInfo.Tables)
            {
                // Tables without a name or office phone column are skipped; Email and Location are
                // optional and read as empty when missing.
                if (!dt.Columns.Contains("DisplayName") || !dt.Columns.Contains("PhoneOffice")) continue;
                foreach (DataRow dr in dt.Rows)
                {
                    string strName = dr["DisplayName"].ToString();
                    string strPhone = dr["PhoneOffice"].ToString();
                    string strEmail = dt.Columns.Contains("Email") ? dr["Email"].ToString() : string.Empty;
                    if (strName.ToLowerInvariant().Contains(strKey) || strPhone.Contains(strKey) || strEmail.ToLowerInvariant().Contains(strKey))
                    {
                        // A row that matches in several fields is added once; the same contact
                        // held in two tables appears twice.
                        m_Result.Rows.Add(strName, strPhone, strEmail, dt.Columns.Contains("Location") ? dr["Location"].ToString() : string.Empty);
                    }
                }
            }
            // Runs after the local tables with the lowered key; the logged count is taken after
            // it.
            SearchDirectory(strKey);
            CDebugLog.writeInfo("[COneLookSearch] '" + strKey + "' found " + m_Result.Rows.Count);
        }

        private string SelectedPhone
        {
            get
            {
                if (dgvResult.CurrentRow == null) return null;
                DataRowView drv = dgvResult.CurrentRow.DataBoundItem as DataRowView;
                return drv == null ? null : drv["Phone"].ToString();
            }
        }

        private void CallSelected()
        {
            string strPhone = SelectedPhone;
            if (!string.IsNullOrEmpty(strPhone) && MakeCallEvent != null) MakeCallEvent(this, new EventArgs<string>(strPhone));
        }

        /// <summary>
        /// A result row dropped on the contact list becomes a new contact: of the open My List
        /// tab when one is given, else of the personal contacts.
        /// </summary>
        public void AddContact(DataGridViewRow dgvRow, int myListTabIndex)
        {
            // Only rows of this window's own grid are taken.
            if (dgvRow == null || dgvRow.DataGridView != dgvResult) return;
            DataRowView drv = dgvRow.DataBoundItem as DataRowView;
            if (drv == null) return;
            // A tab index of 0 or more adds to that My List tab; -1 adds a personal contact and is
            // passed on as it is.
            ContactListMode mode = myListTabIndex >= 0 ? ContactListMode.MyList : ContactListMode.PersonalContact;
            using (CContactList newContact = new CContactList(drv["Name"].ToString(), drv["Phone"].ToString(), drv["Email"].ToString(), mode, myListTabIndex))
            {
                if (newContact.ShowDialog(this) == DialogResult.OK && UpdateToContactList != null)
                {
                    // The event carries the tab index given, not the ID of the new contact.
                    UpdateToContactList(this, new EventArgs<ContactListMode, int>(mode, myListTabIndex));
                }
            }
        }

        private void dgvResult_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left press on a data row starts a drag; the header row and empty space give a
            // row index below 0.
            DataGridView.HitTestInfo hit = dgvResult.HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Left && hit.RowIndex >= 0)
            {
                // The drag data is the grid row itself, which AddContact checks against dgvResult.
                dgvResult.DoDragDrop(dgvResult.Rows[hit.RowIndex], DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Search is tied to TextChanged, so the result table is rebuilt on every typed character.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            this.btnCall = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.SuspendLayout();
            // 
            // tbSearch
            // 
            this.tbSearch.Location = new System.Drawing.Point(12, 12);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(360, 20);
            this.tbSearch.TextChanged += new System.EventHandler((s, e) => this.Search());
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.Location = new System.Drawing.Point(12, 40);
            this.dgvResult.MultiSelect = false;
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowHeadersVisible = false;
            this.dgvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.Size = new System.Drawing.Size(360, 240);
            this.dgvResult.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler((s, e) => this.CallSelected());
            this.dgvResult.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvResult_MouseDown);
            // 
            // btnCall
            // 
            this.btnCall.Location = new System.Drawing.Point(12, 288);
            this.btnCall.Name = "btnCall";
            this.btnCall.Size = new System.Drawing.Size(75, 23);
            this.btnCall.Text = "Call";
            this.btnCall.Click += new System.EventHandler((s, e) => this.CallSelected());
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(297, 288);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler((s, e) => this.Close());
            // 
            // COneLookSearch
            // 
            this.ClientSize = new System.Drawing.Size(384, 320);
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.dgvResult);
            this.Controls.Add(this.btnCall);
            this.Controls.Add(this.btnClose);
            this.Name = "COneLookSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Search";
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
