using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CA.Contact_List;
using CA.Ldap;
using Components.CCustomItems;
using LanguageController;
using LdapCommunicationsHelper;

namespace CA.Main
{
    /// <summary>
    /// The one-look search (Dial menu "LDAP"): one search over the personal contacts and the
    /// directory (LDAP) entries, the directory being the first server of the LDAP server list
    /// (or the directory client's own). Call dials the chosen number (MakeCallEvent); Add, or a
    /// result dragged onto the contact list (AddContact), copies it into the contacts through the
    /// contact editor (UpdateToContactList afterwards); Directory opens the directory client
    /// itself, whose calls also go through MakeCallEvent.
    /// </summary>
    public class COneLookSearch : Components.CForm.CABaseForm
    {
        public event EventHandler<EventArgs<ContactListMode, int>> UpdateToContactList;
        public event EventHandler<EventArgs<string>> MakeCallEvent;

        private const string SOURCE_CONTACT = "Contacts";
        private const string SOURCE_DIRECTORY = "Directory";

        private System.ComponentModel.IContainer components = null;
        private TextBox txtSearch;
        private DataGridView dgvResult;
        private DataGridViewTextBoxColumn colSource;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colPhone;
        private DataGridViewTextBoxColumn colEmail;
        private FlowLayoutPanel pnlButtons;
        private Components.CCustomButton.CustomButton btnCall;
        private Components.CCustomButton.CustomButton btnAdd;
        private Components.CCustomButton.CustomButton btnDirectory;

        private List<LdapEntry> m_Directory;
        private string m_strDirectoryServer = string.Empty;

        public COneLookSearch()
        {
            InitializeComponent();
            m_strDirectoryServer = DirectoryServer();
            m_Directory = LdapCommunicationsHelper.Ldap.ReadDirectory(m_strDirectoryServer);
            InitLanguage();
            Search(string.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            this.colSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCall = new Components.CCustomButton.CustomButton();
            this.btnAdd = new Components.CCustomButton.CustomButton();
            this.btnDirectory = new Components.CCustomButton.CustomButton();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.Location = new System.Drawing.Point(8, 40);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(424, 20);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSource,
            this.colName,
            this.colPhone,
            this.colEmail});
            this.dgvResult.Location = new System.Drawing.Point(8, 66);
            this.dgvResult.MultiSelect = false;
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowHeadersVisible = false;
            this.dgvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.Size = new System.Drawing.Size(424, 220);
            this.dgvResult.TabIndex = 1;
            this.dgvResult.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResult_CellDoubleClick);
            this.dgvResult.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dgvResult_MouseMove);
            // 
            // colSource
            // 
            this.colSource.HeaderText = "Source";
            this.colSource.Name = "colSource";
            this.colSource.Width = 70;
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.Width = 140;
            // 
            // colPhone
            // 
            this.colPhone.HeaderText = "Phone";
            this.colPhone.Name = "colPhone";
            this.colPhone.Width = 90;
            // 
            // colEmail
            // 
            this.colEmail.HeaderText = "E-mail";
            this.colEmail.Name = "colEmail";
            this.colEmail.Width = 120;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlButtons.Controls.Add(this.btnCall);
            this.pnlButtons.Controls.Add(this.btnAdd);
            this.pnlButtons.Controls.Add(this.btnDirectory);
            this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtons.Location = new System.Drawing.Point(8, 290);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(424, 32);
            this.pnlButtons.TabIndex = 2;
            // 
            // btnCall
            // 
            this.btnCall.Name = "btnCall";
            this.btnCall.Size = new System.Drawing.Size(90, 26);
            this.btnCall.TabIndex = 0;
            this.btnCall.Text = "Call";
            this.btnCall.Click += new System.EventHandler(this.btnCall_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 26);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add to contacts";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDirectory
            // 
            this.btnDirectory.Name = "btnDirectory";
            this.btnDirectory.Size = new System.Drawing.Size(90, 26);
            this.btnDirectory.TabIndex = 2;
            this.btnDirectory.Text = "Directory";
            this.btnDirectory.Click += new System.EventHandler(this.btnDirectory_Click);
            // 
            // COneLookSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 328);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.dgvResult);
            this.Controls.Add(this.pnlButtons);
            this.Name = "COneLookSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Search";
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = LanguageControllerMain.GetInstance.GetText("Search");
            this.CTitleText = this.Text;
            btnCall.Text = LanguageControllerMain.GetInstance.GetText("Call");
            btnAdd.Text = LanguageControllerMain.GetInstance.GetText("Add to contacts");
            btnDirectory.Text = LanguageControllerMain.GetInstance.GetText("Directory");
        }

        /// <summary>
        /// The first named server of the LDAP server list; empty for the directory client's own.
        /// </summary>
        private static string DirectoryServer()
        {
            if (CDataBuffer.dtblLdapServerList != null)
            {
                foreach (DataRow dr in CDataBuffer.dtblLdapServerList.Rows)
                {
                    if (!string.IsNullOrEmpty(dr["Server_Name"].ToString()))
                    {
                        return dr["Server_Name"].ToString();
                    }
                }
            }
            return string.Empty;
        }

        public int ResultCount
        {
            get { return dgvResult.Rows.Count; }
        }

        /// <summary>
        /// Shown and not closed.
        /// </summary>
        public bool IsWindowOpen
        {
            get { return !IsDisposed && Visible; }
        }

        /// <summary>
        /// Personal contacts and directory entries whose name, phone or e-mail contains text.
        /// </summary>
        public void Search(string text)
        {
            if (txtSearch.Text != text)
            {
                txtSearch.Text = text;
            }
            text = (text ?? string.Empty).Trim();
            dgvResult.Rows.Clear();
            if (CDataBuffer.dtblContactList != null)
            {
                foreach (DataRow dr in CDataBuffer.dtblContactList.Rows)
                {
                    if (dr.RowState == DataRowState.Deleted) continue;
                    string name = dr["Contact_Name"].ToString();
                    string phone = dr["Phone_Office"].ToString();
                    string email = dr["Email"].ToString();
                    if (Matches(text, name, phone, email))
                    {
                        AddResult(SOURCE_CONTACT, name, phone, email);
                    }
                }
            }
            foreach (LdapEntry entry in LdapCommunicationsHelper.Ldap.Search(m_Directory, text))
            {
                AddResult(SOURCE_DIRECTORY, entry.Name, entry.Phone, entry.Email);
            }
        }

        private void AddResult(string source, string name, string phone, string email)
        {
            int index = dgvResult.Rows.Add(LanguageControllerMain.GetInstance.GetText(source), name, phone, email);
            dgvResult.Rows[index].Tag = source;
        }

        private static bool Matches(string text, string name, string phone, string email)
        {
            return text.Length == 0
                || name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0
                || phone.Contains(text)
                || email.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            Search(txtSearch.Text);
        }

        /// <summary>
        /// Dials the index-th result's number.
        /// </summary>
        public void CallResult(int index)
        {
            string phone = dgvResult.Rows[index].Cells[colPhone.Index].Value as string;
            if (!string.IsNullOrEmpty(phone) && MakeCallEvent != null)
            {
                MakeCallEvent(this, new EventArgs<string>(phone));
            }
        }

        private void btnCall_Click(object sender, EventArgs e)
        {
            if (dgvResult.SelectedRows.Count > 0)
            {
                CallResult(dgvResult.SelectedRows[0].Index);
            }
        }

        private void dgvResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                CallResult(e.RowIndex);
            }
        }

        /// <summary>
        /// A result row dragged onto the contact list is added there (AddContact).
        /// </summary>
        private void dgvResult_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvResult.SelectedRows.Count > 0)
            {
                dgvResult.DoDragDrop(dgvResult.SelectedRows[0], DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// A result is opened in the contact editor as a new contact: of the personal contacts, or
        /// of the My List tab myListTabIndex (0 and up); the contact list follows once it is saved.
        /// </summary>
        public void AddContact(DataGridViewRow row, int myListTabIndex)
        {
            if (row == null || row.DataGridView != dgvResult)
            {
                return;
            }
            ContactListMode mode = myListTabIndex >= 0 ? ContactListMode.MyList : ContactListMode.PersonalContact;
            using (CContactList editor = new CContactList(row.Cells[colName.Index].Value as string, row.Cells[colPhone.Index].Value as string,
                row.Cells[colEmail.Index].Value as string, mode, myListTabIndex))
            {
                if (editor.ShowDialog(this) == DialogResult.OK && UpdateToContactList != null)
                {
                    UpdateToContactList(this, new EventArgs<ContactListMode, int>(mode, myListTabIndex));
                }
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (dgvResult.SelectedRows.Count > 0)
            {
                AddContact(dgvResult.SelectedRows[0], -1);
            }
        }

        /// <summary>
        /// Opens the directory client; a number chosen there is dialled like one chosen here.
        /// </summary>
        private void btnDirectory_Click(object sender, EventArgs e)
        {
            CLdap.GetInstance().OpenLdapClient(m_strDirectoryServer, LanguageControllerMain.GetInstance.GetText(SOURCE_DIRECTORY),
                delegate (string phone)
                {
                    if (MakeCallEvent != null)
                    {
                        MakeCallEvent(this, new EventArgs<string>(phone));
                    }
                });
        }
    }
}
