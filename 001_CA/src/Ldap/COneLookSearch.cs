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
    /// (or the directory client's own). Call dials the chosen number (MakeCallEvent); Add copies a
    /// directory entry into the personal contacts through the contact editor (UpdateToContactList
    /// afterwards); Directory opens the directory client itself, whose calls also go through
    /// MakeCallEvent.
    /// </summary>
    internal class COneLookSearch : Components.CForm.CABaseForm
    {
        public event EventHandler<EventArgs<ContactListMode, int>> UpdateToContactList;
        public event EventHandler<EventArgs<string>> MakeCallEvent;

        private const string SOURCE_CONTACT = "Contacts";
        private const string SOURCE_DIRECTORY = "Directory";

        private System.ComponentModel.IContainer components = null;
        private TextBox txtSearch;
        private ListView lvResult;
        private ColumnHeader colSource;
        private ColumnHeader colName;
        private ColumnHeader colPhone;
        private ColumnHeader colEmail;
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
            this.lvResult = new System.Windows.Forms.ListView();
            this.colSource = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colPhone = new System.Windows.Forms.ColumnHeader();
            this.colEmail = new System.Windows.Forms.ColumnHeader();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCall = new Components.CCustomButton.CustomButton();
            this.btnAdd = new Components.CCustomButton.CustomButton();
            this.btnDirectory = new Components.CCustomButton.CustomButton();
            this.pnlButtons.SuspendLayout();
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
            // lvResult
            // 
            this.lvResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSource,
            this.colName,
            this.colPhone,
            this.colEmail});
            this.lvResult.FullRowSelect = true;
            this.lvResult.Location = new System.Drawing.Point(8, 66);
            this.lvResult.MultiSelect = false;
            this.lvResult.Name = "lvResult";
            this.lvResult.Size = new System.Drawing.Size(424, 220);
            this.lvResult.TabIndex = 1;
            this.lvResult.View = System.Windows.Forms.View.Details;
            this.lvResult.DoubleClick += new System.EventHandler(this.btnCall_Click);
            // 
            // colSource
            // 
            this.colSource.Text = "Source";
            this.colSource.Width = 70;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 140;
            // 
            // colPhone
            // 
            this.colPhone.Text = "Phone";
            this.colPhone.Width = 90;
            // 
            // colEmail
            // 
            this.colEmail.Text = "E-mail";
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
            this.Controls.Add(this.lvResult);
            this.Controls.Add(this.pnlButtons);
            this.Name = "COneLookSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Search";
            this.pnlButtons.ResumeLayout(false);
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
            get { return lvResult.Items.Count; }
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
            lvResult.BeginUpdate();
            lvResult.Items.Clear();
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
                        lvResult.Items.Add(new ListViewItem(new string[] { LanguageControllerMain.GetInstance.GetText(SOURCE_CONTACT), name, phone, email }) { Tag = SOURCE_CONTACT });
                    }
                }
            }
            foreach (LdapEntry entry in LdapCommunicationsHelper.Ldap.Search(m_Directory, text))
            {
                lvResult.Items.Add(new ListViewItem(new string[] { LanguageControllerMain.GetInstance.GetText(SOURCE_DIRECTORY), entry.Name, entry.Phone, entry.Email }) { Tag = SOURCE_DIRECTORY });
            }
            lvResult.EndUpdate();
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
            string phone = lvResult.Items[index].SubItems[colPhone.Index].Text;
            if (!string.IsNullOrEmpty(phone) && MakeCallEvent != null)
            {
                MakeCallEvent(this, new EventArgs<string>(phone));
            }
        }

        private void btnCall_Click(object sender, EventArgs e)
        {
            if (lvResult.SelectedItems.Count > 0)
            {
                CallResult(lvResult.SelectedItems[0].Index);
            }
        }

        /// <summary>
        /// A directory entry is opened in the contact editor as a new personal contact; the
        /// contact list follows once it is saved.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (lvResult.SelectedItems.Count == 0 || !SOURCE_DIRECTORY.Equals(lvResult.SelectedItems[0].Tag))
            {
                return;
            }
            ListViewItem item = lvResult.SelectedItems[0];
            using (CContactList editor = new CContactList(item.SubItems[colName.Index].Text, item.SubItems[colPhone.Index].Text,
                item.SubItems[colEmail.Index].Text, ContactListMode.PersonalContact, 0))
            {
                if (editor.ShowDialog(this) == DialogResult.OK && UpdateToContactList != null)
                {
                    UpdateToContactList(this, new EventArgs<ContactListMode, int>(ContactListMode.PersonalContact, 0));
                }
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
