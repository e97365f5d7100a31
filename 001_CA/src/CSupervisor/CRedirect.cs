/*
 * Modal dialog built from three phone numbers: each number becomes the text of one radio button,
 * and the supervisor picks one. On OK the chosen number goes to
 * CClientEngineClientIF.RedirectCall. The dialog closes with DialogResult.OK only when that call
 * returns true; otherwise it shows an error box and stays open.
 */
using System;
using System.Windows.Forms;

using CA.Main;
using ClientEngine.Controller;
using Components.CDialog;
using Components.CForm;
using LanguageController;

namespace CA.CSupervisor
{
    /// <summary>
    /// Supervisor's redirect dialog: redirects the calls of the supervised ICD group
    /// (CDataBuffer.strICDExt) to one of the numbers of the chosen agent (office, mobile or
    /// home; a missing number cannot be chosen).
    /// </summary>
    public partial class CRedirect : CABaseForm
    {
        public CRedirect(string strOffice, string strMobile, string strHome)
        {
            InitializeComponent();
            InitLanguage();
            SetNumber(rdoOffice, strOffice);
            SetNumber(rdoMobile, strMobile);
            SetNumber(rdoHome, strHome);
            // The array order (office, mobile, home) decides which button is preselected. For
            // example, with strOffice null and strMobile "2001", office is disabled and mobile is
            // checked.
            foreach (RadioButton rdo in new RadioButton[] { rdoOffice, rdoMobile, rdoHome })
            {
                if (rdo.Enabled)
                {
                    rdo.Checked = true;
                    break;
                }
            }
            // When all three numbers are empty, no button is checked and OK stays disabled.
            btnOK.Enabled = rdoOffice.Enabled || rdoMobile.Enabled || rdoHome.Enabled;
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            LanguageControllerMain lang = LanguageControllerMain.GetInstance;
            this.CTitleText = lang.GetText("Redirect");
            this.Text = this.CTitleText;
            lblOffice.Text = lang.GetText("Office");
            lblMobile.Text = lang.GetText("Mobile");
            lblHome.Text = lang.GetText("Home");
            btnOK.Text = lang.GetText("OK");
            btnCancel.Text = lang.GetText("Cancel");
        }

        private static void SetNumber(RadioButton rdo, string strNumber)
        {
            // A null number becomes empty text, so SelectedNumber never returns null.
            rdo.Text = strNumber ?? string.Empty;
            rdo.Enabled = !string.IsNullOrEmpty(strNumber);
        }

        /// <summary>
        /// The number chosen in the dialog.
        /// </summary>
        public string SelectedNumber
        {
            get
            {
                if (rdoOffice.Checked) return rdoOffice.Text;
                if (rdoMobile.Checked) return rdoMobile.Text;
                if (rdoHome.Checked) return rdoHome.Text;
                // This is reached only when no button is checked, and btnOK_Click then does
                // nothing.
                return string.Empty;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string strNumber = SelectedNumber;
            if (string.IsNullOrEmpty(strNumber))
            {
                return;
            }
            // A failed redirect keeps the dialog open, so the user can choose another number or
            // cancel.
            if (!CClientEngineClientIF.RedirectCall(CDataBuffer.strICDExt, strNumber, false, string.Empty))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                return;
            }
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
