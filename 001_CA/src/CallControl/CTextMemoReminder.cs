using System;
using System.Data;
using System.Windows.Forms;
using CA.Main;
using Components.CForm;

namespace CA.TextMemo
{
    /// <summary>
    /// Shows, when a caller rings, the memo of the last call with that caller (a history row).
    /// </summary>
    public partial class CTextMemoReminder : CABaseForm
    {
        /// <summary>The caller's number, the key of the reminder in CMain.htTxtMemoReminder.</summary>
        public string strCallExt;

        public CTextMemoReminder(DataRow drHistory)
        {
            InitializeComponent();
            this.strCallExt = drHistory["Phone_No"].ToString();
            string strName = drHistory["Name"].ToString();
            this.lblCaller.Text = string.IsNullOrEmpty(strName) ? this.strCallExt : strName + " (" + this.strCallExt + ")";
            this.lblDate.Text = drHistory["Start_Time"].ToString();
            this.txtMemo.Text = drHistory["Memo"].ToString();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>The reminder is forgotten with its window; its place is the next one's.</summary>
        private void CTextMemoReminder_FormClosed(object sender, FormClosedEventArgs e)
        {
            CMain.SaveLastLocation(this.Location.X, this.Location.Y, CEnum.WindowType.MemoReminder);
            if (CMain.htTxtMemoReminder.ContainsKey(this.strCallExt) && ReferenceEquals(CMain.htTxtMemoReminder[this.strCallExt], this))
            {
                CMain.htTxtMemoReminder.Remove(this.strCallExt);
            }
        }
    }
}
