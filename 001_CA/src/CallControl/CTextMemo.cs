using System;
using System.Data;
using System.Windows.Forms;
using CA.CallControl;
using CA.DataBase;
using CA.Main;
using Components.CForm;

namespace CA.TextMemo
{
    /// <summary>
    /// A memo written for a call. While the call lasts the memo is kept on the call's row and
    /// goes into the call history with it; once the call's history row exists (inthistory) the
    /// memo is written to that row.
    /// </summary>
    public partial class CTextMemo : CABaseForm
    {
        /// <summary>The other party's number and the call.</summary>
        public string strCallExt;
        public string strCallID;
        /// <summary>ID of the call's history row; -1 until the call is written to history.</summary>
        public int inthistory = -1;
        /// <summary>The memo belongs to a message waiting left at strCallExt.</summary>
        private bool m_bLeaveMsgWaiting;

        public CTextMemo(string strExtNum, string strCallID, bool bLeaveMsgWaiting)
        {
            InitializeComponent();
            this.strCallExt = strExtNum ?? string.Empty;
            this.strCallID = strCallID ?? string.Empty;
            this.m_bLeaveMsgWaiting = bLeaveMsgWaiting;
            this.lblExtension.Text = CConstant.GetInstance.LB_PHONE + " " + this.strCallExt;

            DataRow dr = string.IsNullOrEmpty(this.strCallID) ? null : CClsCallControl.dtblActiveCall.Rows.Find(this.strCallID);
            if (dr != null)
            {
                this.txtMemo.Text = dr["dcCallMemo"].ToString();
            }
        }

        /// <summary>Keeps the memo on the call, or on its history row once the call is over.</summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string strMemo = this.txtMemo.Text;
            DataRow dr = string.IsNullOrEmpty(this.strCallID) ? null : CClsCallControl.dtblActiveCall.Rows.Find(this.strCallID);
            if (dr != null)
            {
                dr["dcCallMemo"] = strMemo;
                dr.AcceptChanges();
            }
            else if (this.inthistory != -1 && CWrapManager.Find(this.inthistory, CEnum.DBTBL_INTEGER.db_history))
            {
                CWrapManager.Set("Memo", strMemo);
                CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_history);
            }
            LoggerIF.CDebugLog.writeInfo("[CTextMemo] Memo saved for " + this.strCallExt + (m_bLeaveMsgWaiting ? " (message waiting)" : string.Empty));
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>Only one memo window is open at a time; its place is the next memo's place.</summary>
        private void CTextMemo_FormClosed(object sender, FormClosedEventArgs e)
        {
            CMain.SaveLastLocation(this.Location.X, this.Location.Y, CEnum.WindowType.MemoReminder);
            if (ReferenceEquals(CCallControl.frmTextMemo, this))
            {
                CCallControl.frmTextMemo = null;
            }
        }
    }
}
