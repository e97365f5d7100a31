using System;
using System.Windows.Forms;

using CA.DataStructure;
using CA.Main;
using Components.CCustomItems;
using GlobalData;
using LoggerIF;

namespace CA.Conference
{
    /// <summary>
    /// One member slot of the conference setting window: the member's name, the number to dial
    /// (office, mobile, home or external, as the contact has them) and the remove button. Slot
    /// Index shows the member at the same index of
    /// CDataBuffer.m_ConferenceData.ConferenceSettingData.
    /// </summary>
    public partial class ConferenceMemberPanelEdit : UserControl
    {
        /// <summary>A number of the member in the phone list; Index is its clsUser index.</summary>
        private class PhoneItem
        {
            public int Index;
            public string Number;

            public override string ToString()
            {
                return Number;
            }
        }

        /// <summary>Value1: the slot index; Value2: the member to remove.</summary>
        public event EventHandler<EventArgs<int, clsConferenceUser>> OnCloseButtonClicked = null;

        private readonly int m_Index = -1;
        private clsConferenceUser m_User = new clsConferenceUser();
        private ToolTip m_ToolTip = new ToolTip();

        public ConferenceMemberPanelEdit(int Index)
        {
            m_Index = Index;
            InitializeComponent();
            InitLanguage();
        }

        public void InitLanguage()
        {
            if (m_ToolTip == null)
                return;

            lblEmptySlotMsg.Text = CConstant.GetInstance.CONF_CMP_EMPTYSLOT;
            m_ToolTip.SetToolTip(btnClose, CConstant.GetInstance.CONF_MBX_CONFIRMREMOVEMEMBER);
        }

        public int Index
        {
            get { return m_Index; }
        }

        /// <summary>
        /// The member shown; set it (or copy into it) and call UpdateUI.
        /// </summary>
        public clsConferenceUser Member
        {
            get { return m_User; }
            set { m_User = value; }
        }

        /// <summary>
        /// Shows the member, or the empty slot when IsExist is false.
        /// </summary>
        public void UpdateUI(bool IsExist)
        {
            try
            {
                if (!IsExist)
                {
                    pnlMember.Visible = false;
                    pnlEmptySlot.Visible = true;
                    return;
                }

                pnlEmptySlot.Visible = false;
                pnlMember.Visible = true;

                string name = m_User.DisplayName.Trim();
                if (string.IsNullOrEmpty(name))
                    name = m_User.GetSelectedExt(true);
                lblName.Text = name;
                if (m_ToolTip != null)
                    m_ToolTip.SetToolTip(lblName, name);

                cbPhone.Items.Clear();
                AddPhone(clsUser.SELECTED_OFFICE, m_User.OfficePhone);
                AddPhone(clsUser.SELECTED_MOBILE, m_User.MobilePhone);
                AddPhone(clsUser.SELECTED_HOME, m_User.HomePhone);
                AddPhone(clsUser.SELECTED_EXTERNAL, m_User.ExternalPhone);

                foreach (PhoneItem item in cbPhone.Items)
                {
                    if (item.Index == m_User.SelectedIndex)
                    {
                        cbPhone.SelectedItem = item;
                        break;
                    }
                }

                // Only a member with more than one number has a choice.
                cbPhone.Enabled = cbPhone.Items.Count > 1;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[ConferenceMemberPanelEdit][UpdateUI] - " + ex.Message);
            }
        }

        private void AddPhone(int Index, string Number)
        {
            if (string.IsNullOrEmpty(Number) || string.IsNullOrEmpty(Number.Trim()))
                return;

            cbPhone.Items.Add(new PhoneItem { Index = Index, Number = Number.Trim() });
        }

        public void ReleaseAllResources()
        {
            if (m_ToolTip != null)
            {
                m_ToolTip.RemoveAll();
                m_ToolTip.Dispose();
                m_ToolTip = null;
            }

            if (picContact != null && picContact.Image != null)
            {
                picContact.Image.Dispose();
                picContact.Image = null;
            }

            if (btnClose != null && btnClose.Image != null)
            {
                btnClose.Image.Dispose();
                btnClose.Image = null;
            }
        }

        /// <summary>
        /// Another number of the member is chosen: the setting's member dials it from now on.
        /// </summary>
        private void cbPhone_SelectionChangeCommitted(object sender, EventArgs e)
        {
            PhoneItem item = cbPhone.SelectedItem as PhoneItem;
            if (item == null || item.Index == m_User.SelectedIndex)
                return;

            if (CDataBuffer.m_ConferenceData.ConferenceSettingData.UpdateMemberExtension(m_Index, item.Index))
            {
                m_User.SetSelectedExt(item.Index);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            OnCloseButtonClicked?.Invoke(this, new EventArgs<int, clsConferenceUser>(m_Index, m_User));
        }

        private void ConferenceMemberPanelEdit_Load(object sender, EventArgs e)
        {
            if (CData.ThemeSetting == CData.Theme.White)
            {
                picContact.Image = Properties.Resources.contact_white;
                btnClose.Image = Properties.Resources.close_white;
            }
            else
            {
                picContact.Image = Properties.Resources.contact_Black;
                btnClose.Image = Properties.Resources.close_Black;
            }
        }
    }
}
