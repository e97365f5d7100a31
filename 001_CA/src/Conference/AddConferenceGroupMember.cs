using System;
using System.Windows.Forms;

using CA.DataStructure;
using CA.Main;
using Components.CDialog;
using LoggerIF;

namespace CA.Conference
{
    /// <summary>
    /// Adds a member that is not in the contact list to the conference setting being edited: a
    /// name and the number to dial. The member goes into
    /// CDataBuffer.m_ConferenceData.ConferenceSettingData; the dialog closes with OK.
    /// </summary>
    public partial class AddConferenceGroupMember : Form
    {
        public AddConferenceGroupMember()
        {
            InitializeComponent();
            InitLanguage();
        }

        public void InitLanguage()
        {
            this.Text = CConstant.GetInstance.CONF_CRW_ADDNEWMEMBER;
            lblName.Text = CConstant.GetInstance.CONF_AGM_NAME;
            lblNumber.Text = CConstant.GetInstance.CONF_AGM_NUMBER;
        }

        private void txtNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Dial digits only: 0-9, '*', '#' and Backspace.
            if (char.IsDigit(e.KeyChar) || e.KeyChar == '*' || e.KeyChar == '#' || e.KeyChar == 8)
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void txtNumber_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = txtNumber.Text.Trim().Length > 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            clsConferenceUser user = new clsConferenceUser();
            user.ExternalPhone = txtNumber.Text.Trim();
            user.ExtensionFlag = clsUser.EXTFLAG.OTHER;
            user.SetSelectedExt(clsUser.SELECTED_EXTERNAL);
            user.DisplayName = txtName.Text.Trim().Length > 0 ? txtName.Text.Trim() : user.ExternalPhone;
            user.ServerIP = CDataBuffer.strIP;

            // The own extension, a number already in the setting and a full setting are refused.
            if (CDataBuffer.strExt.Trim().Equals(user.GetSelectedExt(true)) ||
                CDataBuffer.m_ConferenceData.ConferenceSettingData.IsMemberExist(user) ||
                CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() >= 31)
            {
                CDebugLog.writeInfo("[AddConferenceGroupMember][btnOK_Click] - refused: " + user.GetSelectedExt(true));
                CMessageBox box = new CMessageBox();
                box.Owner = this;
                box.StartPosition = FormStartPosition.CenterParent;
                box.showMsg(CConstant.GetInstance.CONF_MBX_ADDMEMBERGENERALERROR, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Warning);
                box.Dispose();
                return;
            }

            CDataBuffer.m_ConferenceData.ConferenceSettingData.AddMember(user);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
