/*
 * Checks and saves the first-run connection settings, then tells the host through events instead
 * of closing itself. The constructor builds the controls, fills them from the app-info record,
 * loads the language list and sets the fixed captions. Every database read first calls Find on the
 * app-info table, so a missing record just leaves the fields at their defaults. Saving checks the
 * address and port, writes every value and the First_Login flag with one UpdateTable call, then
 * writes the marker file. A failure to write the marker is only logged, and saveSuccess is still
 * raised.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using CA.DataBase;
using CA.Main;
using Components.CForm;
using LoggerIF;

namespace CA.Login
{
    /// <summary>
    /// The first-run settings screen (hosted in CMain's pnl_top, shown while the first-run mark
    /// $FLGIN$ is missing): the display language and the server (IP address, port) and extension
    /// the login screen starts with. Saving writes them to the application database, sets the mark
    /// and hands over to the login screen (saveSuccess).
    /// </summary>
    public partial class CLoginSetting : CABaseForm
    {
        /// <summary>
        /// Name of the marker file created in CDB_SETTING.m_defaultPath after a save.
        /// </summary>
        public const string FIRST_LOGIN_MARK = "$FLGIN$";
        /// <summary>
        /// Only the languages in this array can be shown or saved.
        /// </summary>
        private static readonly string[] m_Languages = { "EN_UK" };

        /// <summary>
        /// The host handles both events: closeEvent for Exit, and saveSuccess once the settings are
        /// stored.
        /// </summary>
        public event EventHandler closeEvent;
        public event EventHandler saveSuccess;

        public CLoginSetting()
        {
            InitializeComponent();
            InitComponent();
            InitDefaultLanguage();
            InitLanguage();
        }

        /// <summary>Fills the fields from the saved settings (or the defaults of a new database).</summary>
        public void InitComponent()
        {
            lblError.Text = string.Empty;
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                txtServer.Text = CWrapManager.Get("L_Login_IP").ToString();
                txtPort.Text = CWrapManager.Get("L_Login_Port").ToString();
                txtExtension.Text = CWrapManager.Get("L_Login_Ext").ToString();
            }
        }

        /// <summary>The language list, the saved language selected.</summary>
        public void InitDefaultLanguage()
        {
            cboLanguage.Items.Clear();
            cboLanguage.Items.AddRange(m_Languages);
            string saved = CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo) ? CWrapManager.Get("Language").ToString() : string.Empty;
            // A saved language that is not in m_Languages makes IndexOf return -1, so the first
            // entry is selected.
            int index = Array.IndexOf(m_Languages, saved);
            cboLanguage.SelectedIndex = index >= 0 ? index : 0;
        }

        public override void InitLanguage()
        {
            lblTitle.Text = "Communication Assistant - Settings";
            lblLanguage.Text = "Language";
            lblServer.Text = "Server IP address";
            lblPort.Text = "Port";
            lblExtension.Text = "Extension";
            btnSave.Text = "Save";
            btnExit.Text = "Exit";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            IPAddress address;
            int port;
            string ip = txtServer.Text.Trim();
            // TryParse accepts IPv4 or IPv6 text. The trimmed string is stored, not the parsed
            // address.
            if (!IPAddress.TryParse(ip, out address))
            {
                lblError.Text = "Enter the server's IP address.";
                return;
            }
            // Text such as "0", "70000" or "abc" stops here, and nothing is written to the
            // database.
            if (!int.TryParse(txtPort.Text.Trim(), out port) || port <= 0 || port > 65535)
            {
                lblError.Text = "Enter a port number from 1 to 65535.";
                return;
            }
            // If Find reports no record, nothing is written and neither event is raised.
            if (!CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                lblError.Text = "The settings database can't be read.";
                CErrorLog.writeError("[CLoginSetting] no appInfo record");
                return;
            }
            // A null selection falls back to the first language.
            CWrapManager.Set("Language", cboLanguage.SelectedItem == null ? m_Languages[0] : cboLanguage.SelectedItem.ToString());
            CWrapManager.Set("L_Login_IP", ip);
            CWrapManager.Set("L_Login_Port", port);
            CWrapManager.Set("L_Login_Ext", txtExtension.Text.Trim());
            CWrapManager.Set("First_Login", 1);
            CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);

            try
            {
                // The database is updated before this write, so a failure here leaves the settings
                // saved and only logs the error.
                File.WriteAllText(Path.Combine(CDB_SETTING.m_defaultPath, FIRST_LOGIN_MARK), DateTime.Now.ToString("s"));
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CLoginSetting] first-run mark: " + ex.Message);
            }
            CDebugLog.writeInfo("[CLoginSetting] first-run settings saved: " + ip + ":" + port);
            if (saveSuccess != null)
            {
                saveSuccess(this, EventArgs.Empty);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            if (closeEvent != null)
            {
                closeEvent(this, EventArgs.Empty);
            }
        }
    }
}
