/*
 * Edits one schedule-keyword mapping. The constructor fills the function list with a leading
 * "(None)" entry and then every function name, then loads the keyword and location number from the
 * given grid row. OK trims the keyword and writes it, the location and the function name back to
 * the public fields, then closes with DialogResult.OK. The caller reads those fields after the
 * dialog returns. Cancel leaves them as they were loaded.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CA.Main;
using Components.CDialog;
using Components.CForm;
using LanguageController;

namespace CA.Options
{
    /// <summary>
    /// Dialog of the schedule-keyword page: one keyword of the mail server's schedule and the
    /// function (presence) it switches to. The function is chosen from the function list; its
    /// position in the list is the location number (-1 when none is chosen). A null row opens
    /// the dialog for a new mapping.
    /// </summary>
    public partial class CKeywordMappingSetting : CABaseForm
    {
        /// <summary>
        /// Also the MaxLength of the keyword box, so a typed keyword never exceeds 64 characters.
        /// </summary>
        private const int MAXKEYWORDLENGTH = 64;

        public string StrScheduleKeyword = string.Empty;
        public int LocationNo = -1;
        public string StrFunctionName = string.Empty;

        public CKeywordMappingSetting(DataGridViewRow rowSelection)
        {
            InitializeComponent();
            InitLanguage();

            // The "(None)" entry at index 0 shifts every function down by one, so list index =
            // location number + 1 throughout this dialog.
            cboFunction.Items.Add(LanguageControllerMain.GetInstance.GetText("(None)"));
            if (CDataBuffer.dtblFunctionList != null)
            {
                foreach (DataRow row in CDataBuffer.dtblFunctionList.Rows)
                {
                    cboFunction.Items.Add(Convert.ToString(row["FN_Name"]));
                }
            }

            if (rowSelection != null)
            {
                StrScheduleKeyword = Convert.ToString(rowSelection.Cells["Schedule Keyword"].Value);
                int iLocation;
                // A blank or non-numeric cell gives -1, the same value as "no function".
                LocationNo = int.TryParse(Convert.ToString(rowSelection.Cells["locationNo"].Value), out iLocation) ? iLocation : -1;
                StrFunctionName = Convert.ToString(rowSelection.Cells["Function Name"].Value);
            }
            txtKeyword.Text = StrScheduleKeyword;
            // Example with four functions (five items): location 2 selects index 3. Location -1,
            // or location 4 (5 is not below 5), falls back to "(None)".
            cboFunction.SelectedIndex = (LocationNo >= 0 && LocationNo + 1 < cboFunction.Items.Count) ? LocationNo + 1 : 0;
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            LanguageControllerMain lang = LanguageControllerMain.GetInstance;
            this.CTitleText = lang.GetText("Schedule Keyword Mapping");
            lblKeyword.Text = lang.GetText("Schedule Keyword");
            lblFunction.Text = lang.GetText("Function");
            btnOK.Text = lang.GetText("OK");
            btnCancel.Text = lang.GetText("Cancel");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string strKeyword = txtKeyword.Text.Trim();
            // A keyword of only spaces counts as empty; the dialog stays open with the focus back
            // on the box.
            if (strKeyword.Length == 0)
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_ENTERASETTING, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                txtKeyword.Focus();
                return;
            }
            StrScheduleKeyword = strKeyword;
            // Index 0 ("(None)") gives -1 and an empty function name, matching how the constructor
            // reads -1.
            LocationNo = cboFunction.SelectedIndex - 1;
            StrFunctionName = LocationNo >= 0 ? cboFunction.SelectedItem.ToString() : string.Empty;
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
