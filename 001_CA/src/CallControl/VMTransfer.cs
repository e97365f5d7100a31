using System;
using System.Windows.Forms;
using CA.Main;
using ClientEngine.Controller;
using Components.CDialog;

namespace CA.CallControl
{
    /// <summary>
    /// Transfer a call to a voice-mail group, into the mailbox the user gives (empty: the
    /// caller chooses at the voice mail).
    /// </summary>
    public partial class VMTransfer : Components.CForm.CABaseForm
    {
        /// <summary>The call to transfer.</summary>
        public string strCallID;

        public VMTransfer(string strCallID)
        {
            InitializeComponent();
            this.strCallID = strCallID;
            this.txtVMGroup.Text = CClsCallControl.GetCallControlInstance().GetVMGroup();
        }

        /// <summary>Sends the transfer; on success the call is marked as going to voice mail.</summary>
        private void btnTransfer_Click(object sender, EventArgs e)
        {
            string strVMGroup = this.txtVMGroup.Text.Trim();
            string strMailBox = this.txtMailBox.Text.Trim();
            if (string.IsNullOrEmpty(strVMGroup))
            {
                return;
            }
            if (CClientEngineClientIF.TransferToVM(CDataBuffer.strExt, this.strCallID, strVMGroup, strMailBox))
            {
                CDataBuffer.bIsVMTranfer = true;
                CDataBuffer.strVMTransfer = this.strCallID;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly,
                    CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
