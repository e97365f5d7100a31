using System.Windows.Forms;

namespace CA.Common
{
    /// <summary>
    /// Shows the mode message after login: a headline, the details (basic-mode limits or the
    /// trial dates), and OK / Cancel. Cancel means the user does not continue and the program
    /// closes.
    /// </summary>
    public class CLoginMessageDialog
    {
        public DialogResult showMsg(string strLine1, string strLine2)
        {
            return showMsg(strLine1, strLine2, false);
        }

        /// <param name="bTrial">true for a trial-mode message (title shows the trial)</param>
        public DialogResult showMsg(string strLine1, string strLine2, bool bTrial)
        {
            using (CLoginMessageForm form = new CLoginMessageForm(strLine1, strLine2, bTrial))
            {
                return form.ShowDialog();
            }
        }
    }

    public partial class CLoginMessageForm : Form
    {
        public CLoginMessageForm(string strLine1, string strLine2, bool bTrial)
        {
            InitializeComponent();
            this.Text = CA.Main.CConstant.GetInstance.CA_APPNAME;
            lblLine1.Text = strLine1;
            lblLine2.Text = strLine2;
            btnOK.Text = CA.Main.CConstant.GetInstance.MBX_OK;
            btnCancel.Text = CA.Main.CConstant.GetInstance.MBX_CANCEL;
            if (bTrial)
            {
                lblLine1.Font = new System.Drawing.Font(lblLine1.Font, System.Drawing.FontStyle.Bold);
            }
        }
    }
}
