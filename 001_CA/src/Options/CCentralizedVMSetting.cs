using System;
using System.Windows.Forms;

using CA.Main;
using Components.CForm;
using GlobalData;
using LanguageController;

namespace CA.Options
{
    /// <summary>
    /// Dialog opened by the Edit button of the options' voice-mail page: the voice mail number
    /// typed in by hand (own voice mail) that the voice-mail access list offers beside the PBX
    /// groups (CData.bIsOwnVM / CData.strVMExt, read by VoiceMailController). OK keeps the
    /// values and closes with DialogResult.OK so the options reload the list.
    /// </summary>
    public partial class CCentralizedVMSetting : CABaseForm
    {
        public CCentralizedVMSetting()
        {
            InitializeComponent();
            InitForm();
        }

        /// <summary>
        /// Shows the current values again (the dialog is reused).
        /// </summary>
        public void InitForm()
        {
            InitLanguage();
            chkOwnVM.Checked = CData.bIsOwnVM;
            txtVMNumber.Text = CData.strVMExt ?? string.Empty;
            txtVMNumber.Enabled = chkOwnVM.Checked;
            this.DialogResult = DialogResult.None;
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            LanguageControllerMain lang = LanguageControllerMain.GetInstance;
            this.CTitleText = lang.GetText("Voice Mail Setting");
            chkOwnVM.Text = lang.GetText("Use this voice mail number");
            btnOK.Text = lang.GetText("OK");
            btnCancel.Text = lang.GetText("Cancel");
        }

        private void chkOwnVM_CheckedChanged(object sender, EventArgs e)
        {
            txtVMNumber.Enabled = chkOwnVM.Checked;
        }

        private void txtVMNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Dial characters only.
            e.Handled = !(char.IsDigit(e.KeyChar) || "*#P-".IndexOf(e.KeyChar) >= 0 || e.KeyChar == '\b');
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CData.bIsOwnVM = chkOwnVM.Checked && txtVMNumber.Text.Trim().Length > 0;
            CData.strVMExt = CData.bIsOwnVM ? txtVMNumber.Text.Trim() : string.Empty;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
