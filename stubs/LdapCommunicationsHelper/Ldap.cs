// Stand-in for the directory (LDAP) client of the CA, which the CA starts through the native library
// LdapCommunicationsWrapper.dll (StartLdapClient / EndLdapClient / OnEndMakeCall). Neither can be had here: this one
// keeps a directory of entries (name;phone;e-mail a line, from the file named in the communications block, or
// ldapdirectory.txt beside this library), searches it, and shows the client's search window; a double click on an
// entry asks the CA to call its number through the block's MakeCall callback, and the CA's answer (OnEndMakeCall)
// shows in the window's status line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LdapCommunicationsHelper
{
    /// <summary>The CA asks its host to call a number chosen in the directory.</summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    public delegate void LdapMakeCallCallback(string phoneNumber);

    /// <summary>What the CA hands the directory client when starting it.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct StCommunicationsBlock
    {
        /// <summary>Directory server name or, for this stand-in, the directory file; empty for the default.</summary>
        public string strServer;
        /// <summary>Window title language text.</summary>
        public string strTitle;
        public LdapMakeCallCallback pfnMakeCall;
    }

    /// <summary>One directory entry.</summary>
    public class LdapEntry
    {
        public string Name = string.Empty;
        public string Phone = string.Empty;
        public string Email = string.Empty;
    }

    /// <summary>The directory client: its entries, search, and its one search window.</summary>
    public static class Ldap
    {
        static LdapSearchForm m_Form;
        static StCommunicationsBlock m_Block;

        public static List<LdapEntry> ReadDirectory(string path)
        {
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ldapdirectory.txt");
            var entries = new List<LdapEntry>();
            if (!File.Exists(path))
                return entries;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                    continue;
                string[] f = line.Split(';');
                entries.Add(new LdapEntry { Name = f[0].Trim(), Phone = f.Length > 1 ? f[1].Trim() : "", Email = f.Length > 2 ? f[2].Trim() : "" });
            }
            return entries;
        }

        /// <summary>Entries whose name, phone or e-mail contains text (case-insensitive); all for an empty text.</summary>
        public static List<LdapEntry> Search(List<LdapEntry> entries, string text)
        {
            text = (text ?? "").Trim();
            return entries.FindAll(e => text.Length == 0
                || e.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0
                || e.Phone.Contains(text)
                || e.Email.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>Opens the search window (one at a time); 0 when shown.</summary>
        public static int StartLdapClient(StCommunicationsBlock block)
        {
            m_Block = block;
            if (m_Form == null || m_Form.IsDisposed)
                m_Form = new LdapSearchForm(ReadDirectory(block.strServer), string.IsNullOrEmpty(block.strTitle) ? "Directory" : block.strTitle);
            m_Form.Show();
            m_Form.Activate();
            return 0;
        }

        public static void EndLdapClient()
        {
            if (m_Form != null && !m_Form.IsDisposed)
                m_Form.Close();
            m_Form = null;
        }

        public static void OnEndMakeCall(bool isMakeCallSuccessful)
        {
            if (m_Form != null && !m_Form.IsDisposed)
                m_Form.ShowStatus(isMakeCallSuccessful ? "Calling." : "The call could not be made.");
        }

        /// <summary>The window's entry was chosen: the CA is asked to call it.</summary>
        internal static void MakeCall(string phone)
        {
            if (m_Block.pfnMakeCall != null)
                m_Block.pfnMakeCall(phone);
        }

        /// <summary>The shown window (for a caller that drives it, e.g. a test); null when closed.</summary>
        public static LdapSearchForm SearchWindow
        {
            get { return m_Form != null && !m_Form.IsDisposed ? m_Form : null; }
        }
    }

    /// <summary>The directory client's search window.</summary>
    public class LdapSearchForm : Form
    {
        readonly List<LdapEntry> m_Entries;
        readonly TextBox txtSearch = new TextBox { Dock = DockStyle.Top };
        readonly ListView lvResult = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        readonly Label lblStatus = new Label { Dock = DockStyle.Bottom, Height = 18 };

        public LdapSearchForm(List<LdapEntry> entries, string title)
        {
            m_Entries = entries;
            Text = title;
            ClientSize = new System.Drawing.Size(360, 260);
            lvResult.Columns.Add("Name", 140);
            lvResult.Columns.Add("Phone", 90);
            lvResult.Columns.Add("E-mail", 120);
            Controls.Add(lvResult);
            Controls.Add(txtSearch);
            Controls.Add(lblStatus);
            txtSearch.TextChanged += (s, e) => Find(txtSearch.Text);
            lvResult.DoubleClick += (s, e) => { if (lvResult.SelectedItems.Count > 0) CallEntry(lvResult.SelectedItems[0].Index); };
            Find(string.Empty);
        }

        public int ResultCount { get { return lvResult.Items.Count; } }
        public string Status { get { return lblStatus.Text; } }

        public void Find(string text)
        {
            if (txtSearch.Text != text)
                txtSearch.Text = text;
            lvResult.Items.Clear();
            foreach (LdapEntry e in Ldap.Search(m_Entries, text))
                lvResult.Items.Add(new ListViewItem(new[] { e.Name, e.Phone, e.Email }));
        }

        /// <summary>Calls the index-th shown entry.</summary>
        public void CallEntry(int index)
        {
            lblStatus.Text = string.Empty;
            Ldap.MakeCall(lvResult.Items[index].SubItems[1].Text);
        }

        internal void ShowStatus(string text)
        {
            lblStatus.Text = text;
        }
    }
}
