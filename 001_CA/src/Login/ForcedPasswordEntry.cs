/*
 * Runs as a dialog that takes a new password twice, checks that the two entries match and that the
 * password passes the complexity rules, then sends it as a password change with an empty old
 * password. After the dialog closes, the caller reads Logout and getPassword. Every path except a
 * successful send leaves Logout true, so the caller should test Logout and not rely on
 * DialogResult alone.
 */
using System;
using System.Windows.Forms;
using CA.Main;
using ClientEngine.Controller;
using Components.CForm;
using LoggerIF;

namespace CA.Login
{
    /// <summary>
    /// Shown at login when the extension has no password yet: the user sets one (sent to the PBX
    /// as a password change) or logs out.
    /// </summary>
    public partial class ForcedPasswordEntry : CABaseForm
    {
        /// <summary>
        /// Starts as true, so closing the window any way other than a successful OK counts as a
        /// logout.
        /// </summary>
        private bool m_bLogout = true;
        private string m_strPassword = string.Empty;

        public ForcedPasswordEntry()
        {
            InitializeComponent();
            InitLanguage();
        }

        public override void InitLanguage()
        {
            Text = "Communication Assistant";
            lblInfo.Text = "Set a password for your extension.";
            lblNew.Text = "New password";
            lblVerify.Text = "Verify password";
            btnOK.Text = "OK";
            btnLogout.Text = "Logout";
        }

        /// <summary>True when the user chose to log out (or closed the dialog).</summary>
        public bool Logout
        {
            get { return m_bLogout; }
        }

        public string getPassword()
        {
            return m_strPassword;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtNew.Text != txtVerify.Text)
            {
                lblError.Text = "The passwords do not match.";
                return;
            }
            if (!ComplexityPassword.GetInstance.PasswordComplexityChecking(txtNew.Text))
            {
                // The message uses the complexity class's own length limits, so it changes when
                // they change.
                lblError.Text = "Use " + ComplexityPassword.MIN_LENGTH + " to " + ComplexityPassword.MAX_LENGTH + " letters or digits, not one repeated and not in a row.";
                return;
            }
            // This shared value is set before the send, so it holds the new password even if the
            // send fails.
            CDataBuffer.strNewPwd = txtNew.Text;
            // The change is sent for the extension in CDataBuffer.strExt. A false result keeps the
            // dialog open and shows an error.
            if (!CClientEngineClientIF.ChangeLoginPassword(CDataBuffer.strExt, string.Empty, txtNew.Text))
            {
                CErrorLog.writeError("[ForcedPasswordEntry] the password change could not be sent");
                lblError.Text = "The password could not be set.";
                return;
            }
            // The result fields change only here, just before the dialog closes with OK.
            m_strPassword = txtNew.Text;
            m_bLogout = false;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnLogout_Click(object sender, EventArgs e)
        {
            m_bLogout = true;
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
