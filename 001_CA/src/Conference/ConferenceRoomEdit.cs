/*
 * Edits a saved conference member group: it lists the stored groups in a combo, shows a fixed grid
 * of 31 member slots, and lets the user load, save, overwrite or delete a group. The working
 * member list lives in CDataBuffer.m_ConferenceData.ConferenceSettingData rather than in the form.
 * Handlers add or remove members there, then call UpdateConferenceUI to copy that list into the
 * slot panels and refresh the counter and button states. Picking a group replaces the working
 * members, asking first when edits are pending, and two flags let code-driven combo changes skip
 * that reload. Closing asks before discarding edits unless ForceClose has run, and then empties
 * the working list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CA.Main;
using CA.DataStructure;

using Components.CCustomButton;
using Components.CImageComboBox;
using Components.CDialog;
using Components.CCustomItems;
using Components.CCustomTextBox;
using Components.CPasswordTextBox;
using Components.CCustomCheckBox;
using Components.CCustomGroupBox;

namespace CA.Conference
{
    /// <summary>
    /// Window that edits one conference group at a time against the shared conference data buffer.
    /// </summary>
    public class ConferenceRoomEdit : Components.CForm.CABaseForm
    {
        /// <summary>
        /// Bound to AddMembersToConference by RegisterEventHandler(true) so that calls from other
        /// threads can be re-posted through BeginInvoke.
        /// </summary>
        private Delegate_AddMemberToConference m_DelAddMemberToConference;

        private Panel pnlBottom;
        private TableLayoutPanel tblLPParticipant;
        private Label lblShowNo;
        private TableLayoutPanel tblControlCentre;
        private CustomButton btnAddNewMember;
        private Label lblGroup;
        private CDividerCombox cbGroup;
        private CustomButton btnSave;
        private CustomButton btnDelete;
        private CGroupBox gbGroup;
        private TableLayoutPanel tblGroup;
        private Label lblConfName;
        private CTextBox txtName;
        private Label lblPIN;
        private CPasswordTextBox txtPIN;
        private CCheckBox cbAllowJoin;
        private TableLayoutPanel tblMainLayout;

        /// <summary>
        /// The disabled button whose tooltip the mouse-move handler last showed. It is kept so the
        /// tooltip is shown once per button, not on every mouse move.
        /// </summary>
        private CustomButton m_MousePointedButton = null;
        /// <summary>
        /// Kept in a field so FormClosing can close the add-member dialog if it is still open.
        /// </summary>
        private AddConferenceGroupMember m_AddConfGroupMember = null;

        /// <summary>
        /// Stored groups read by LoadDBGroups. Selecting, saving and deleting all look up a group
        /// here by exact, case-sensitive name.
        /// </summary>
        private List<clsDBConferenceGroup> m_DBGroups = new List<clsDBConferenceGroup>();

        /// <summary>
        /// When false, the next SelectedIndexChanged only sets it back to true and does not load a
        /// group. Code sets it to false just before it assigns cbGroup.Text itself.
        /// </summary>
        private bool m_IsUpdateFromComboBoxChanged = true; //See cbGroup_SelectedIndexChanged event handler.
        /// <summary>
        /// When false, one pass of cbGroup_SelectedIndexChanged leaves m_SelectedGroup unchanged
        /// and sets this back to true.
        /// </summary>
        private bool m_IsNeedSetSelectedGroup = true;
        /// <summary>
        /// Name of the group last loaded or saved, or empty for none. IsCurrentGroupChanged
        /// compares the fields against this group, and a declined switch restores the combo to it.
        /// </summary>
        private string m_SelectedGroup = string.Empty;

        /// <summary>
        /// Both fields shift on every Resize. Example: going Normal, then Maximized, then Minimized
        /// leaves previous = Maximized, which AddMembersToConference restores.
        /// </summary>
        private FormWindowState m_PreviousState = FormWindowState.Normal;
        private FormWindowState m_CurrentState = FormWindowState.Normal;

        private ToolTip m_ToolTip = null;

        /// <summary>
        /// Set by ForceClose. FormClosing then skips the unsaved-changes prompt and ignores any
        /// answer already pending.
        /// </summary>
        private bool m_IsLanDisconnected = false;
        /// <summary>
        /// True while FormClosing is running, and reset if the close is cancelled. ForceClose
        /// checks it so it does not call Close a second time.
        /// </summary>
        private bool m_IsClosing = false;
        /// <summary>
        /// The close-confirmation box, kept in a field so ForceClose can dismiss it while
        /// FormClosing is waiting on it.
        /// </summary>
        private CMessageBox m_MsgBox = null;

        private System.ComponentModel.IContainer components = null;

        public ConferenceRoomEdit()
        {
            // The open flag is raised and listeners are notified before any controls exist.
            CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened = true;
            CDataBuffer.m_ConferenceData.TriggerConfManagementWindowEvents(ConfManagementStruct2.EVENTTYPE.UICHANGED, null);
            InitializeComponent();

            if (m_ToolTip == null)
            {
                m_ToolTip = new ToolTip();
            }

            // Handle created to prevent refreshed group when opening the window
            IntPtr h = this.Handle;

            // Groups are loaded before the 31 slot panels are built. InitLanguage runs last so it
            // can localize those panels too.
            LoadDBGroups();
            InitMembersField();
            RegisterEventHandler(true);
            InitLanguage();

            LoggerIF.CDebugLog.writeInfo("[ConferenceRoomEdit][ConferenceRoomEdit] - FormLoad");

            gbGroup.BorderVisible = false;
            btnAddNewMember.CBorderVisible = false;
            btnDelete.CBorderVisible = false;
            btnSave.CBorderVisible = false;
        }

        /// <summary>
        /// Applies localized text and tooltips. It also localizes each slot panel, relying on
        /// InitMembersField having put only ConferenceMemberPanelEdit controls into
        /// tblLPParticipant.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();

            base.CTitleText = CConstant.GetInstance.CONF_CGS_TITLE;
            base.CShowHidePanelTop = false;
            base.CShowHidePanelLeft = false;

            tblMainLayout.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;

            lblPIN.Text = CConstant.GetInstance.CONF_CRW_CONFPIN;
            lblConfName.Text = CConstant.GetInstance.CONF_CRW_SETTINGNAME;

            lblGroup.Text = CConstant.GetInstance.lbl_GroupSelection + ":";

            gbGroup.Text = CConstant.GetInstance.CONF_CGS_GROUP_BOX;

            // The mouse-move handler reads these tooltip strings back with GetToolTip to show them
            // on disabled buttons.
            m_ToolTip.SetToolTip(btnSave, CConstant.GetInstance.CONF_CGS_SAVE_GROUP);
            m_ToolTip.SetToolTip(btnAddNewMember, CConstant.GetInstance.CONF_CRW_ADDNEWMEMBER);
            m_ToolTip.SetToolTip(btnDelete, CConstant.GetInstance.CONF_CGS_DELETE_GROUP);

            cbAllowJoin.Text = CConstant.GetInstance.CONF_ALLOWJOIN;

            foreach (Control cs in tblLPParticipant.Controls)
            {
                (cs as ConferenceMemberPanelEdit).InitLanguage();
            }
        }

        /// <summary>
        /// The true branch binds the marshaling delegate. FormClosed calls it with false, and that
        /// branch leaves the delegate as it is.
        /// </summary>
        private void RegisterEventHandler(bool bRegister)
        {
            if (bRegister)
            {
                m_DelAddMemberToConference = AddMembersToConference;
            }
            else
            {
            }
        }

        /// <summary>
        /// Replaces the designer's single 442 px row with 31 rows of 70 px. Each row gets a panel
        /// built with its row number, which UpdateConferenceUI uses as the member position.
        /// SetChildIndex keeps Controls order equal to row order.
        /// </summary>
        private void InitMembersField()
        {
            tblLPParticipant.Controls.Clear();
            tblLPParticipant.RowStyles.Clear(); //Need to Clear first!
            tblLPParticipant.RowCount = 31;

            for (int i = 0; i < 31; i++)
            {
                tblLPParticipant.RowStyles.Add(new RowStyle(SizeType.Absolute, 70));
                var ctrl = new ConferenceMemberPanelEdit(i);
                ctrl.OnCloseButtonClicked += ConferenceMemberPanel_OnCloseButtonClicked;
                ctrl.Dock = DockStyle.Fill;

                tblLPParticipant.Controls.Add(ctrl, 0, i);
                tblLPParticipant.Controls.SetChildIndex(ctrl, i);
            }
        }

        /// <summary>
        /// Item 0 is always the blank entry, meaning no group. Names that are empty after trimming
        /// are skipped, so Items.Count is 1 plus the number of named groups.
        /// </summary>
        private void LoadDBGroups()
        {
            cbGroup.Items.Clear();
            cbGroup.Items.Add("");

            CDataBuffer.m_ConferenceData.GetAllDBConferenceGroups(m_DBGroups);

            foreach (var g in m_DBGroups)
            {
                if (string.IsNullOrEmpty(g.Name.Trim()))
                {
                    continue;
                }

                cbGroup.Items.Add(g.Name);
            }

            // Makes the change event raised by the next assignment a no-op, so re-selecting
            // m_SelectedGroup does not reload members over the current edits.
            m_IsUpdateFromComboBoxChanged = false;
            cbGroup.Text = m_SelectedGroup;
        }

        /// <summary>
        /// Adds users to the working member list and refreshes the slots. Off the UI thread it
        /// re-posts itself with BeginInvoke and returns at once, without waiting.
        /// </summary>
        public void AddMembersToConference(clsConferenceUsers Users)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelAddMemberToConference, Users);
            }
            else
            {
                // Restores the window from minimized to the state it had before, as tracked by
                // ConferenceRoom_Resize.
                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.WindowState = m_PreviousState;
                }

                // Focus only, Do not bring UI to front forcefully
                if (!this.Focused)
                {
                    this.Focus();
                }

                foreach (clsConferenceUser user in Users)
                {
                    if (CDataBuffer.strExt.Trim().Equals(user.GetSelectedExt(false)))//the user extension is my self extension
                    {
                        continue;
                    }

                    if (CDataBuffer.m_ConferenceData.ConferenceSettingData.IsMemberExist(user))//check whether is exist in the conference member list
                    {
                        continue;
                    }

                    // Break, not continue: once 31 members exist, the remaining users are not
                    // examined. Example: 30 members and three new valid users; the first is added,
                    // the second hits this break, and the third is never checked.
                    if (CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() >= 31)//whether is exceed the Max _Member_Number
                    {
                        break;
                    }

                    if (string.IsNullOrEmpty(user.GetSelectedExt(false)))//Phone Ext is Empty
                    {
                        continue;
                    }

                    // For a network-server user with no access code, the first other server whose
                    // feature number is a strict prefix of the extension supplies the code.
                    // Example: feature "8" and extension "8123" give "8", but extension "8" alone
                    // does not match. The code is written onto the passed user object.
                    if (user.ServerType == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.networkServer && string.IsNullOrEmpty(user.PBXAccessCode))
                    {
                        if (CDataBuffer.g_lstOtherCAServersInfoList != null)
                        {
                            foreach(ClientEngine.DataStructure.CDataStrucServerInfor.OtherCAServersInfo other in CDataBuffer.g_lstOtherCAServersInfoList)
                            {
                                if (other.bCAServerFeatureNo && !string.IsNullOrEmpty(other.CAServerFeatureNo))
                                {
                                    if (user.GetSelectedExt(false).StartsWith(other.CAServerFeatureNo) && user.GetSelectedExt(false).Length > other.CAServerFeatureNo.Length)
                                    {
                                        user.PBXAccessCode = other.CAServerFeatureNo.Trim();
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    CDataBuffer.m_ConferenceData.ConferenceSettingData.AddMember(user);
                }

                UpdateConferenceUI();
            }
        }

        /// <summary>
        /// Reports true when the form differs from the stored group named m_SelectedGroup. It
        /// compares the exact name, the trimmed PIN, allow-join, the member count, and
        /// IsMemberDiffLocation. With no group selected, any member at all counts as a change.
        /// </summary>
        private bool IsCurrentGroupChanged()
        {
            clsDBConferenceGroup pGroup = new clsDBConferenceGroup();

            if (string.IsNullOrEmpty(m_SelectedGroup.Trim()))
            {
                if (CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() > 0)
                    return true;
                else
                    return false;
            }

            // If no stored name matches, the comparisons below run against a freshly constructed
            // group.
            foreach (clsDBConferenceGroup group in m_DBGroups)
            {
                if (group.Name.Equals(m_SelectedGroup))
                {
                    pGroup.Copy(group);
                    break;
                }
            }

            //Won't free the memory for this temp item
            CDataBuffer.m_ConferenceData.GetDBConferenceGroupMember(pGroup);

            if (!txtName.Text.Equals(pGroup.Name))
                return true;

            if (!txtPIN.Text.Trim().Equals(pGroup.PIN.Trim()))
                return true;

            if ((cbAllowJoin.Checked != pGroup.IsAllowJoin))
                return true;

            if ((CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() != pGroup.Members.Count))
                return true;

            if (CDataBuffer.m_ConferenceData.ConferenceSettingData.IsMemberDiffLocation(pGroup.Members))
                return true;

            return false;
        }

        /// <summary>
        /// Applies only when the blank combo entry is selected. It reports true if anything differs
        /// from the blank state: a non-blank name, any PIN text, allow-join unchecked (the default
        /// is checked), or any member.
        /// </summary>
        private bool IsCloseWithoutSave()
        {
            if (!string.IsNullOrEmpty(cbGroup.Text))
                return false;

            if (!string.IsNullOrEmpty(txtName.Text.Trim()))
                return true;

            if (txtPIN.Text.Length > 0)
                return true;

            if (!cbAllowJoin.Checked)
                return true;

            if (CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() != 0)//exist members
                return true;

            return false;
        }

        /// <summary>
        /// Saves the form as a group: the name as typed, the PIN trimmed, and a copy of the working
        /// members. A stored group with the same exact name is updated under its ID; otherwise a
        /// new group is added, subject to the limit below.
        /// </summary>
        private void OnSave(bool bSaveOnEndConference)
        {
            clsDBConferenceGroup group = new clsDBConferenceGroup();
            group.Name = txtName.Text;
            group.PIN = txtPIN.Text.Trim(); 
            group.Members.Copy(CDataBuffer.m_ConferenceData.ConferenceSettingData.GetMembers());
            group.IsAllowJoin = cbAllowJoin.Checked;

            bool bExist = false;
            foreach (clsDBConferenceGroup g in m_DBGroups)
            {
                if (string.IsNullOrEmpty(g.Name.Trim()))
                {
                    continue;
                }

                if (g.Name.Equals(group.Name))
                {
                    group.ID = g.ID;
                    bExist = true;
                    break;
                }
            }

            if (bExist)
            {
                CDataBuffer.m_ConferenceData.UpdateDBConferenceGroup(group);
            }
            else
            {
                // Items holds the blank entry plus one per named group, so 11 means 10 saved
                // groups. Overwriting an existing name skips this check.
                if (cbGroup.Items.Count >= 11)// Max memory cache total number No change, because of file size limitation
                {
                    //Show Dialog Box.
                    ShowMessageBox(CConstant.GetInstance.CONF_MBX_EXCEEDMAXSAVEDGRP, CMessageBox.buttontype.OKOnly, CMessageBox.iconType.Warning);
                    return;
                }

                CDataBuffer.m_ConferenceData.AddDBConferenceGroup(group);
            }

            // m_SelectedGroup is set before LoadDBGroups so the reload re-selects the saved name
            // without reloading its members.
            m_SelectedGroup = group.Name;
            LoadDBGroups();
            UpdateConferenceUI();
        }

        /// <summary>
        /// Shows a modal box centered on this form, with the message trimmed, and returns the
        /// button the user chose.
        /// </summary>
        private DialogResult ShowMessageBox(string Message, CMessageBox.buttontype buttonType, CMessageBox.iconType iconType)
        {
            CMessageBox MsgBox = new CMessageBox();

            if (!this.IsDisposed)
            {
                MsgBox.Owner = this;
            }

            MsgBox.StartPosition = FormStartPosition.CenterParent;
            return  MsgBox.showMsg(Message.Trim(), buttonType, "Communication Assistant", iconType);
        }

        /// <summary>
        /// Fills each slot from the working list by its index. GetMember's result says whether that
        /// position is occupied. Slots whose panel already holds an equal member are skipped, so
        /// only changed rows redraw.
        /// </summary>
        private void UpdateConferenceUI()
        {
            clsConferenceUsers users = CDataBuffer.m_ConferenceData.ConferenceSettingData.GetMembers();
            foreach (Control cs in tblLPParticipant.Controls)
            {
                var member = (ConferenceMemberPanelEdit)cs;
                var mem_user = new clsConferenceUser();
                var is_exist = users.GetMember(member.Index, mem_user);

                if (member.Member.IsEqual(mem_user))
                {
                    continue;
                }

                member.Member.Copy(mem_user);
                member.UpdateUI(is_exist);
            }

            // Example: 12 members shows "12/31".
            lblShowNo.Text = users.Count + "/" + 31;

            // Save needs at least one member and a non-blank name; txtName_TextChanged applies the
            // same rule while typing.
            btnSave.Enabled = (users.Count < 1 || string.IsNullOrEmpty(txtName.Text.Trim())) ? false : true;
            btnDelete.Enabled = string.IsNullOrEmpty(cbGroup.Text.Trim()) ? false : true; 

            // The old delete image is disposed before a new image is assigned for the current
            // theme.
            if (btnDelete.Image != null)
            {
                btnDelete.Image.Dispose();
                btnDelete.Image = null;
            }

            btnDelete.Image = GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.Black ? CA.Properties.Resources.delete_white : CA.Properties.Resources.delete_black_black;

            btnAddNewMember.Enabled = (users.Count >= 31) ? false : true;
        }

        /// <summary>
        /// Disposes the three button images and clears the references, checking each for null
        /// first.
        /// </summary>
        private void ReleaseAllResources()
        {
            if (btnAddNewMember != null && btnAddNewMember.Image != null)
            {
                btnAddNewMember.Image.Dispose();
                btnAddNewMember.Image = null;
            }

            if (btnDelete != null && btnDelete.Image != null)
            {
                btnDelete.Image.Dispose();
                btnDelete.Image = null;
            }

            if (btnSave != null && btnSave.Image != null)
            {
                btnSave.Image.Dispose();
                btnSave.Image = null;
            }
        }

        /// <summary>
        /// Marshals to the UI thread. It marks the LAN as disconnected and dismisses any pending
        /// close prompt; the FormClosing call waiting on that prompt then goes ahead without
        /// cancelling. Close is called only when no close is already under way.
        /// </summary>
        public void ForceClose()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GenericEventHandler(ForceClose));
            }
            else
            {
                m_IsLanDisconnected = true;
                if (m_MsgBox != null && !m_MsgBox.IsDisposed)
                {
                    m_MsgBox.Close();
                    m_MsgBox.Dispose();
                    m_MsgBox = null;
                }
                if (!m_IsClosing) this.Close();
            }
        }


        #region Events

        /// <summary>
        /// Only digits and backspace (character code 8) reach the PIN box; any other key press is
        /// swallowed.
        /// </summary>
        private void txtPIN_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar) || e.KeyChar == 8)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Loads the chosen group's fields and members into the form. If edits are pending and
        /// members exist, it asks first. Declining puts the combo back to m_SelectedGroup, with the
        /// flag set so that change is not treated as a new choice.
        /// </summary>
        private void cbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_IsUpdateFromComboBoxChanged)
            {
                m_IsUpdateFromComboBoxChanged = true;
            }
            else
            {
                // Re-selecting the current group does nothing.
                if (m_SelectedGroup.Equals(cbGroup.Text))
                    return;

                clsDBConferenceGroup pGroup = new clsDBConferenceGroup();

                if (!string.IsNullOrEmpty(cbGroup.Text.Trim()))
                {
                    foreach (clsDBConferenceGroup item in m_DBGroups)
                    {
                        if (item.Name.Equals(cbGroup.Text))
                        {
                            pGroup.Copy(item);
                            break;
                        }
                    }
                }

                //Need to handle the cancel action.
                if (IsCurrentGroupChanged() && CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() > 0)
                {
                    if (ShowMessageBox(CConstant.GetInstance.CONF_MBX_REPLACENEWMEMBERS, CMessageBox.buttontype.YesNo, CMessageBox.iconType.Question) == DialogResult.Yes)
                    {
                        CDataBuffer.m_ConferenceData.GetDBConferenceGroupMember(pGroup);

                        cbGroup.Text = txtName.Text = pGroup.Name;
                        txtPIN.Text = pGroup.PIN.Trim();
                        cbAllowJoin.Checked = pGroup.IsAllowJoin;

                        // The list is cleared and refilled through AddMembersToConference, which
                        // applies the same self, duplicate, 31-member and empty-extension filters.
                        CDataBuffer.m_ConferenceData.ConferenceSettingData.ClearMember();
                        AddMembersToConference(pGroup.Members);
                    }
                    else
                    {
                        m_IsUpdateFromComboBoxChanged = false;
                        cbGroup.Text = m_SelectedGroup;
                    }
                }
                else
                {
                    CDataBuffer.m_ConferenceData.GetDBConferenceGroupMember(pGroup);

                    cbGroup.Text = txtName.Text = pGroup.Name;
                    txtPIN.Text = pGroup.PIN.Trim();
                    cbAllowJoin.Checked = pGroup.IsAllowJoin;

                    CDataBuffer.m_ConferenceData.ConferenceSettingData.ClearMember();
                    AddMembersToConference(pGroup.Members);
                }
            }

            // Runs on every path, including a swallowed or reverted change, so m_SelectedGroup
            // always ends up equal to the combo text.
            if (!m_IsNeedSetSelectedGroup)
                m_IsNeedSetSelectedGroup = true;
            else
                m_SelectedGroup = cbGroup.Text;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            OnSave(false);
        }

        /// <summary>
        /// After the dialog closes with OK, the slots are refreshed from the working list. The
        /// using disposes the dialog, but the field keeps the reference, which FormClosing checks
        /// with IsDisposed.
        /// </summary>
        private void btnAddNewMember_Click(object sender, EventArgs e)
        {
            using (m_AddConfGroupMember = new AddConferenceGroupMember())
            {
                if (m_AddConfGroupMember.ShowDialog() == DialogResult.OK)
                {
                    UpdateConferenceUI();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then removes the stored group whose name matches the combo text;
        /// nID stays 0 when none matches. On success the fields return to the blank state that
        /// IsCloseWithoutSave compares against, and the selection is cleared before the combo
        /// reloads.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_DELCONFIRM, CMessageBox.buttontype.YesNo, "Communication Assistant", CMessageBox.iconType.Question) == DialogResult.Yes)
            {
                int nID = 0;
                foreach (clsDBConferenceGroup g in m_DBGroups)
                {
                    if (string.IsNullOrEmpty(g.Name.Trim()))
                    {
                        continue;
                    }

                    if (g.Name.Equals(cbGroup.Text))
                    {
                        nID = g.ID;
                        break;
                    }
                }
                if (CDataBuffer.m_ConferenceData.RemoveDBConferenceGroup(nID))
                {
                    txtName.Text = string.Empty;
                    txtPIN.Text = string.Empty;
                    cbAllowJoin.Checked = true;

                    CDataBuffer.m_ConferenceData.ConferenceSettingData.ClearMember();
                    m_SelectedGroup = string.Empty;
                    LoadDBGroups();
                    UpdateConferenceUI();
                }
            }
        }

        /// <summary>
        /// Shows and hides tooltips for disabled buttons from this panel's mouse moves. Buttons are
        /// told apart by their Tag strings. When all three buttons are enabled it returns early,
        /// leaving tooltips to m_ToolTip itself.
        /// </summary>
        private void tblControlCentre_MouseMove(object sender, MouseEventArgs e)
        {
            var ctrl = tblControlCentre.GetChildAtPoint(e.Location);
            if (ctrl == null || ctrl.IsDisposed)//m_MousePointedButton has value but out of range, need hide tool tip window.
            {
                if (m_MousePointedButton != null)
                {
                    m_ToolTip.Hide(m_MousePointedButton);
                    m_MousePointedButton = null;
                }
                return;
            }

            if (btnSave.Enabled && btnDelete.Enabled && btnAddNewMember.Enabled)
            {
                return;
            }

            if (ctrl != null && !ctrl.IsDisposed)
            {
                if (ctrl == btnSave || ctrl == btnDelete || ctrl == btnAddNewMember)
                {
                    if (!ctrl.Enabled)
                    {
                        bool bIsNew = false;
                        CustomButton pressedBtn = ctrl as CustomButton;
                        if (m_MousePointedButton == null)
                        {
                            m_MousePointedButton = pressedBtn;
                            bIsNew = true;
                        }
                        else
                        {
                            if (!m_MousePointedButton.Tag.ToString().Trim().Equals(pressedBtn.Tag.ToString().Trim()))
                            {
                                m_ToolTip.Hide(m_MousePointedButton);
                                m_MousePointedButton = pressedBtn;
                                bIsNew = true;
                            }
                        }

                        if (bIsNew)
                        {
                            string str = m_ToolTip.GetToolTip(m_MousePointedButton);
                            // Shown at the button's center for 3000 ms, once each time the pointer
                            // reaches a different disabled button.
                            m_ToolTip.Show(str, m_MousePointedButton, m_MousePointedButton.Width / 2, m_MousePointedButton.Height / 2, 3000);
                        }
                        return;
                    }
                    else
                    {
                        if (m_MousePointedButton != null)
                        {
                            m_ToolTip.Hide(m_MousePointedButton);
                            m_MousePointedButton = null;
                        }
                        else
                        {
                            m_ToolTip.Hide(ctrl);
                        }
                        return;
                    }
                }
                else
                {
                    if (m_MousePointedButton != null)
                    {
                        m_ToolTip.Hide(m_MousePointedButton);
                        m_MousePointedButton = null;
                    }
                    else
                    {
                        m_ToolTip.Hide(ctrl);
                    }
                    return; //To hide the tool tip window.
                }
            }
        }

        /// <summary>
        /// If the user does not confirm discarding changes, the close is cancelled and m_IsClosing
        /// is reset. A ForceClose during the prompt lets the close continue. On every close that
        /// goes ahead, panel handlers are removed, images are released and the working members are
        /// cleared, so the next editor starts empty.
        /// </summary>
        private void ConferenceRoom_FormClosing(object sender, FormClosingEventArgs e)
        {
            LoggerIF.CDebugLog.writeInfo("[ConferenceRoomEdit][ConferenceRoom_FormClosing] - Start");
            m_IsClosing = true;
            // using on the field disposes the add-member dialog even after it has been closed, and
            // also accepts null.
            using (m_AddConfGroupMember)
            {
                if (m_AddConfGroupMember != null && !m_AddConfGroupMember.IsDisposed)
                {
                    m_AddConfGroupMember.Close();
                }
            }

            if (!m_IsLanDisconnected)
            {
                //Check whether the group existed changed with their items
                if (IsCurrentGroupChanged() || IsCloseWithoutSave())
                {
                    if (m_MsgBox == null)
                        m_MsgBox = new CMessageBox();

                    if (!this.IsDisposed)
                    {
                        m_MsgBox.Owner = this;
                    }

                    m_MsgBox.StartPosition = FormStartPosition.CenterParent;

                    var mResult = m_MsgBox.showMsg(CA.Main.CConstant.GetInstance.CONF_MBX_CONFIRMCLOSEWITHOUTSAVE, CMessageBox.buttontype.YesNo, "Communication Assistant", CMessageBox.iconType.Question);


                    if (m_MsgBox != null && !m_MsgBox.IsDisposed)
                    {
                        m_MsgBox.Dispose();
                        m_MsgBox = null;
                    }

                    if (mResult != DialogResult.Yes && !m_IsLanDisconnected)
                    {
                        e.Cancel = true;
                        m_IsClosing = false;
                        return;
                    }
                }
            }

            foreach (Control cs in tblLPParticipant.Controls)
            {
                ConferenceMemberPanelEdit cmp = (cs as ConferenceMemberPanelEdit);

                cmp.OnCloseButtonClicked -= ConferenceMemberPanel_OnCloseButtonClicked;
                cmp.ReleaseAllResources();
            }

            ReleaseAllResources();
            CDataBuffer.m_ConferenceData.ConferenceSettingData.ClearMember();
            LoggerIF.CDebugLog.writeInfo("[ConferenceRoomEdit][ConferenceRoom_FormClosing] - End");

        }
        /// <summary>
        /// Clears the open flag, notifies listeners, and requests a ConferenceSetting
        /// garbage-collect pass.
        /// </summary>
        private void ConferenceRoom_FormClosed(object sender, FormClosedEventArgs e)
        {
            CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened = false;
            CDataBuffer.m_ConferenceData.TriggerConfManagementWindowEvents(ConfManagementStruct2.EVENTTYPE.UICHANGED, null);

            RegisterEventHandler(false);

            CDataBuffer.m_CommonData.TriggerOnGarbageCollector(GarbageCollectorEventArgs.CollectType.ConferenceSetting);

            LoggerIF.CDebugLog.writeInfo("[ConferenceRoomEdit][ConferenceRoom_FormClosed]");
        }

        /// <summary>
        /// Resize fires for every size change, so m_PreviousState holds the state from before the
        /// latest change.
        /// </summary>
        private void ConferenceRoom_Resize(object sender, EventArgs e)
        {
            m_PreviousState = m_CurrentState;
            m_CurrentState = this.WindowState;
        }


        /// <summary>
        /// The user is copied from the event before the prompt. It is removed only on Yes, but the
        /// slots refresh either way.
        /// </summary>
        private void ConferenceMemberPanel_OnCloseButtonClicked(object sender, EventArgs<int, clsConferenceUser> e)
        {
            clsConferenceUser user = new clsConferenceUser(e.Value2); //Make a new instance.

            if (ShowMessageBox(CConstant.GetInstance.CONF_MBX_CONFIRMREMOVEMEMBER, CMessageBox.buttontype.YesNo, CMessageBox.iconType.Question) == DialogResult.Yes)
            {
                CDataBuffer.m_ConferenceData.ConferenceSettingData.RemoveMember(user);
            }

            UpdateConferenceUI();
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (txtName.Text.Trim().Length != 0 && CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() != 0)
                btnSave.Enabled = true;
            else
                btnSave.Enabled = false;
        }

        /// <summary>
        /// The PIN can be edited only while allow-join is checked.
        /// </summary>
        private void cbAllowJoin_CheckedChanged(object sender, EventArgs e)
        {
            txtPIN.Enabled = cbAllowJoin.Checked;
        }


        /// <summary>
        /// Makes the form 35 px taller and moves every direct child down by 35 px. It also replaces
        /// the designer's add-member image with the image for the current theme.
        /// </summary>
        private void ConferenceRoomEdit_Load(object sender, EventArgs e)
        {
            btnSave.FlatAppearance.BorderSize  = 0;
            btnDelete.FlatAppearance.BorderSize = 0;
            btnAddNewMember.FlatAppearance.BorderSize = 0;
            this.Height += 35;
            foreach (Control cr in this.Controls)
            {
                cr.Top += 35;
            }

           if (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.Black)
           {
                btnSave.Image = CA.Properties.Resources.save_white;
                btnDelete.Image = CA.Properties.Resources.delete_white;
                btnAddNewMember.Image = CA.Properties.Resources.addnew_white;
            }
            else
            {
                btnSave.Image = CA.Properties.Resources.save_black_black;
                btnDelete.Image = CA.Properties.Resources.delete_black_black;
                btnAddNewMember.Image = CA.Properties.Resources.addnew_black_black;
            }

            this.ComboxBoxReduceFlickerEnable = true;
        }


        #endregion

        /// <summary>
        /// Disposes the designer's component container (which holds the PIN box), then the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: a controls row with the group box, a scrolling participant table,
        /// and a bottom counter label.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConferenceRoomEdit));
            this.pnlBottom = new Panel();
            this.lblShowNo = new Label();
            this.tblLPParticipant = new TableLayoutPanel();
            this.tblControlCentre = new TableLayoutPanel();
            this.gbGroup = new CGroupBox();
            this.tblGroup = new TableLayoutPanel();
            this.lblConfName = new Label();
            this.txtName = new CTextBox();
            this.lblPIN = new Label();
            this.txtPIN = new CPasswordTextBox(this.components);
            this.cbAllowJoin = new CCheckBox();
            this.lblGroup = new Label();
            this.cbGroup = new CDividerCombox();
            this.btnSave = new CustomButton();
            this.btnDelete = new CustomButton();
            this.btnAddNewMember = new CustomButton();
            this.tblMainLayout = new TableLayoutPanel();
            this.pnlBottom.SuspendLayout();
            this.tblControlCentre.SuspendLayout();
            this.gbGroup.SuspendLayout();
            this.tblGroup.SuspendLayout();
            this.tblMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoSize = true;
            this.pnlBottom.Controls.Add(this.lblShowNo);
            this.pnlBottom.Dock = DockStyle.Fill;
            this.pnlBottom.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.pnlBottom.Location = new Point(2, 555);
            this.pnlBottom.Margin = new Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(479, 20);
            this.pnlBottom.TabIndex = 1;
            // 
            // lblShowNo
            // 
            this.lblShowNo.Dock = DockStyle.Fill;
            this.lblShowNo.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.lblShowNo.Location = new Point(0, 0);
            this.lblShowNo.Margin = new Padding(0);
            this.lblShowNo.Name = "lblShowNo";
            this.lblShowNo.Size = new Size(479, 20);
            this.lblShowNo.TabIndex = 2;
            this.lblShowNo.Text = "0/31";
            this.lblShowNo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tblLPParticipant
            // 
            this.tblLPParticipant.AutoScroll = true;
            this.tblLPParticipant.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tblLPParticipant.BackColor = Color.Transparent;
            this.tblLPParticipant.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tblLPParticipant.ColumnCount = 1;
            this.tblLPParticipant.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblLPParticipant.Dock = DockStyle.Fill;
            this.tblLPParticipant.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.tblLPParticipant.Location = new Point(2, 116);
            this.tblLPParticipant.Margin = new Padding(0, 0, 0, 3);
            this.tblLPParticipant.Name = "tblLPParticipant";
            this.tblLPParticipant.RowCount = 1;
            this.tblLPParticipant.RowStyles.Add(new RowStyle(SizeType.Absolute, 442F));
            this.tblLPParticipant.Size = new Size(479, 434);
            this.tblLPParticipant.TabIndex = 0;
            // 
            // tblControlCentre
            // 
            this.tblControlCentre.AutoSize = true;
            this.tblControlCentre.BackColor = Color.White;
            this.tblControlCentre.ColumnCount = 7;
            this.tblControlCentre.ColumnStyles.Add(new ColumnStyle());
            this.tblControlCentre.ColumnStyles.Add(new ColumnStyle());
            this.tblControlCentre.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tblControlCentre.ColumnStyles.Add(new ColumnStyle());
            this.tblControlCentre.ColumnStyles.Add(new ColumnStyle());
            this.tblControlCentre.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblControlCentre.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 14F));
            this.tblControlCentre.Controls.Add(this.gbGroup, 0, 2);
            this.tblControlCentre.Controls.Add(this.lblGroup, 0, 0);
            this.tblControlCentre.Controls.Add(this.cbGroup, 1, 0);
            this.tblControlCentre.Controls.Add(this.btnSave, 3, 0);
            this.tblControlCentre.Controls.Add(this.btnDelete, 4, 0);
            this.tblControlCentre.Controls.Add(this.btnAddNewMember, 5, 2);
            this.tblControlCentre.Dock = DockStyle.Fill;
            this.tblControlCentre.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.tblControlCentre.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            this.tblControlCentre.Location = new Point(2, 2);
            this.tblControlCentre.Margin = new Padding(0);
            this.tblControlCentre.Name = "tblControlCentre";
            this.tblControlCentre.RowCount = 4;
            this.tblControlCentre.RowStyles.Add(new RowStyle());
            this.tblControlCentre.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblControlCentre.RowStyles.Add(new RowStyle());
            this.tblControlCentre.RowStyles.Add(new RowStyle(SizeType.Absolute, 2F));
            this.tblControlCentre.Size = new Size(479, 112);
            this.tblControlCentre.TabIndex = 0;
            this.tblControlCentre.MouseMove += new MouseEventHandler(this.tblControlCentre_MouseMove);
            // 
            // gbGroup
            // 
            this.gbGroup.AutoSize = true;
            this.gbGroup.BorderColor = Color.FromArgb(110, 110, 110);
            this.gbGroup.BorderVisible = true;
            this.gbGroup.CDisableBorderColor = Color.FromArgb(110, 110, 110);
            this.gbGroup.CDisableTextColor = Color.FromArgb(195, 195, 195);
            this.tblControlCentre.SetColumnSpan(this.gbGroup, 5);
            this.gbGroup.Controls.Add(this.tblGroup);
            this.gbGroup.Dock = DockStyle.Fill;
            this.gbGroup.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.gbGroup.Location = new Point(3, 36);
            this.gbGroup.Name = "gbGroup";
            this.gbGroup.Size = new Size(382, 73);
            this.gbGroup.TabIndex = 10;
            this.gbGroup.TabStop = false;
            this.gbGroup.Text = "Conference Group Setting";
            this.gbGroup.TextColor = Color.FromArgb(220, 220, 220);
            // 
            // tblGroup
            // 
            this.tblGroup.AutoSize = true;
            this.tblGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tblGroup.BackColor = Color.Transparent;
            this.tblGroup.ColumnCount = 3;
            this.tblGroup.ColumnStyles.Add(new ColumnStyle());
            this.tblGroup.ColumnStyles.Add(new ColumnStyle());
            this.tblGroup.ColumnStyles.Add(new ColumnStyle());
            this.tblGroup.Controls.Add(this.lblConfName, 0, 0);
            this.tblGroup.Controls.Add(this.txtName, 1, 0);
            this.tblGroup.Controls.Add(this.lblPIN, 0, 1);
            this.tblGroup.Controls.Add(this.txtPIN, 1, 1);
            this.tblGroup.Controls.Add(this.cbAllowJoin, 2, 1);
            this.tblGroup.Dock = DockStyle.Top;
            this.tblGroup.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.tblGroup.Location = new Point(3, 16);
            this.tblGroup.Name = "tblGroup";
            this.tblGroup.Padding = new Padding(0, 0, 0, 2);
            this.tblGroup.RowCount = 2;
            this.tblGroup.RowStyles.Add(new RowStyle());
            this.tblGroup.RowStyles.Add(new RowStyle());
            this.tblGroup.Size = new Size(376, 54);
            this.tblGroup.TabIndex = 0;
            // 
            // lblConfName
            // 
            this.lblConfName.AutoSize = true;
            this.lblConfName.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.lblConfName.Location = new Point(1, 7);
            this.lblConfName.Margin = new Padding(1, 7, 3, 3);
            this.lblConfName.Name = "lblConfName";
            this.lblConfName.Size = new Size(37, 14);
            this.lblConfName.TabIndex = 0;
            this.lblConfName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.BackColor = Color.FromArgb(0, 0, 0);
            this.txtName.BorderStyle = BorderStyle.FixedSingle;
            this.txtName.CBackColor = Color.FromArgb(0, 0, 0);
            this.txtName.CBorderColor = Color.FromArgb(110, 110, 110);
            this.txtName.CDisableBackColor = Color.FromArgb(128, 128, 128);
            this.txtName.CDisableBorderColor = Color.FromArgb(110, 110, 110);
            this.txtName.CDisableTextColor = Color.FromArgb(195, 195, 195);
            this.txtName.CForceColor = Color.FromArgb(255, 255, 255);
            this.txtName.CGetHover = false;
            this.txtName.CHoverColor = Color.FromArgb(120, 120, 120);
            this.tblGroup.SetColumnSpan(this.txtName, 2);
            this.txtName.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.txtName.ForeColor = Color.FromArgb(255, 255, 255);
            this.txtName.Location = new Point(42, 5);
            this.txtName.Margin = new Padding(1, 5, 3, 3);
            this.txtName.MaxLength = 32;
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(277, 20);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
            // 
            // lblPIN
            // 
            this.lblPIN.AutoSize = true;
            this.lblPIN.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.lblPIN.Location = new Point(1, 31);
            this.lblPIN.Margin = new Padding(1, 3, 0, 0);
            this.lblPIN.Name = "lblPIN";
            this.lblPIN.Size = new Size(25, 14);
            this.lblPIN.TabIndex = 4;
            this.lblPIN.Text = "PIN:";
            // 
            // txtPIN
            // 
            this.txtPIN.BackColor = Color.FromArgb(0, 0, 0);
            this.txtPIN.BorderStyle = BorderStyle.FixedSingle;
            this.txtPIN.CBackColor = Color.FromArgb(0, 0, 0);
            this.txtPIN.CBorderColor = Color.FromArgb(110, 110, 110);
            this.txtPIN.CForeColor = Color.FromArgb(255, 255, 255);
            this.txtPIN.CGetHover = false;
            this.txtPIN.CHoverColor = Color.FromArgb(120, 120, 120);
            this.txtPIN.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.txtPIN.ForeColor = Color.FromArgb(255, 255, 255);
            this.txtPIN.Location = new Point(42, 29);
            this.txtPIN.Margin = new Padding(1, 1, 0, 0);
            this.txtPIN.MaxLength = 8;
            this.txtPIN.Name = "txtPIN";
            this.txtPIN.PasswordChar = '*';
            this.txtPIN.Size = new Size(89, 20);
            this.txtPIN.TabIndex = 1;
            this.txtPIN.UseSystemPasswordChar = true;
            this.txtPIN.KeyPress += new KeyPressEventHandler(this.txtPIN_KeyPress);
            // 
            // cbAllowJoin
            // 
            this.cbAllowJoin.AutoSize = true;
            this.cbAllowJoin.BackColor = Color.FromArgb(0, 0, 0);
            this.cbAllowJoin.BorderColor = Color.FromArgb(110, 110, 110);
            this.cbAllowJoin.CDisableBackColor = Color.FromArgb(128, 128, 128);
            this.cbAllowJoin.CheckColor = Color.FromArgb(110, 110, 110);
            this.cbAllowJoin.Checked = true;
            this.cbAllowJoin.CheckState = CheckState.Checked;
            this.cbAllowJoin.DisableColor = Color.FromArgb(195, 195, 195);
            this.cbAllowJoin.DisableTextColor = Color.FromArgb(195, 195, 195);
            this.cbAllowJoin.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.cbAllowJoin.ForeColor = Color.FromArgb(220, 220, 220);
            this.cbAllowJoin.Location = new Point(134, 31);
            this.cbAllowJoin.Name = "cbAllowJoin";
            this.cbAllowJoin.OnFocusColor = Color.FromArgb(120, 120, 120);
            this.cbAllowJoin.Size = new Size(76, 18);
            this.cbAllowJoin.TabIndex = 2;
            this.cbAllowJoin.Text = "Allow Join";
            this.cbAllowJoin.UseVisualStyleBackColor = true;
            this.cbAllowJoin.CheckedChanged += new EventHandler(this.cbAllowJoin_CheckedChanged);
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.lblGroup.Location = new Point(1, 7);
            this.lblGroup.Margin = new Padding(1, 7, 3, 3);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new Size(40, 14);
            this.lblGroup.TabIndex = 0;
            this.lblGroup.Text = "Group:";
            // 
            // cbGroup
            // 
            this.cbGroup.ArrowColor = Color.FromArgb(255, 255, 255);
            this.cbGroup.ArrowFocusColor = Color.FromArgb(255, 255, 255);
            this.cbGroup.BackColor = Color.FromArgb(0, 0, 0);
            this.cbGroup.BorderFocusColor = Color.FromArgb(110, 110, 110);
            this.cbGroup.CBackColor = Color.FromArgb(0, 0, 0);
            this.cbGroup.CBorderColor = Color.FromArgb(110, 110, 110);
            this.cbGroup.CDisableArrowColor = Color.FromArgb(195, 195, 195);
            this.cbGroup.CDisableBackColor = Color.FromArgb(128, 128, 128);
            this.cbGroup.CDisableBorderColor = Color.FromArgb(110, 110, 110);
            this.cbGroup.CDisableDropButtonColor = Color.FromArgb(128, 128, 128);
            this.cbGroup.CDisableTextColor = Color.FromArgb(195, 195, 195);
            this.cbGroup.CForeColor = Color.FromArgb(255, 255, 255);
            this.cbGroup.Dock = DockStyle.Left;
            this.cbGroup.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbGroup.DropButtoFocusnColor = Color.FromArgb(0, 0, 0);
            this.cbGroup.DropButtonColor = Color.FromArgb(0, 0, 0);
            this.cbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbGroup.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.cbGroup.ForeColor = Color.FromArgb(255, 255, 255);
            this.cbGroup.FormattingEnabled = true;
            this.cbGroup.GetHover = false;
            this.cbGroup.GetMoveMouse = false;
            this.cbGroup.LineWidth = 1;
            this.cbGroup.Location = new Point(45, 5);
            this.cbGroup.Margin = new Padding(1, 5, 3, 3);
            this.cbGroup.MaxDropDownItems = 10;
            this.cbGroup.MaxLength = 20;
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new Size(257, 21);
            this.cbGroup.TabIndex = 0;
            this.cbGroup.SelectedIndexChanged += new EventHandler(this.cbGroup_SelectedIndexChanged);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.FromArgb(0, 0, 0);
            this.btnSave.CBackColor = Color.FromArgb(0, 0, 0);
            this.btnSave.CBackColorHover = Color.FromArgb(120, 120, 120);
            this.btnSave.CBackColorPress = Color.FromArgb(225, 225, 225);
            this.btnSave.CBorderColor = Color.FromArgb(110, 110, 110);
            this.btnSave.CBorderColorHover = Color.FromArgb(120, 120, 120);
            this.btnSave.CBorderColorPress = Color.FromArgb(120, 120, 120);
            this.btnSave.CBorderVisible = false;
            this.btnSave.CDisableBackColor = Color.FromArgb(128, 128, 128);
            this.btnSave.CDisableBorderColor = Color.FromArgb(110, 110, 110);
            this.btnSave.CDisableForeColor = Color.FromArgb(195, 195, 195);
            this.btnSave.CDisableVisible = false;
            this.btnSave.CForceColor = Color.FromArgb(255, 255, 255);
            this.btnSave.CPaddingText = 0;
            this.btnSave.Enabled = false;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.btnSave.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSave.Location = new Point(325, 3);
            this.btnSave.Margin = new Padding(0, 3, 3, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(30, 30);
            this.btnSave.TabIndex = 3;
            this.btnSave.Tag = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = Color.FromArgb(0, 0, 0);
            this.btnDelete.CBackColor = Color.FromArgb(0, 0, 0);
            this.btnDelete.CBackColorHover = Color.FromArgb(120, 120, 120);
            this.btnDelete.CBackColorPress = Color.FromArgb(225, 225, 225);
            this.btnDelete.CBorderColor = Color.FromArgb(110, 110, 110);
            this.btnDelete.CBorderColorHover = Color.FromArgb(120, 120, 120);
            this.btnDelete.CBorderColorPress = Color.FromArgb(120, 120, 120);
            this.btnDelete.CBorderVisible = false;
            this.btnDelete.CDisableBackColor = Color.FromArgb(128, 128, 128);
            this.btnDelete.CDisableBorderColor = Color.FromArgb(110, 110, 110);
            this.btnDelete.CDisableForeColor = Color.FromArgb(195, 195, 195);
            this.btnDelete.CDisableVisible = false;
            this.btnDelete.CForceColor = Color.FromArgb(255, 255, 255);
            this.btnDelete.CPaddingText = 0;
            this.btnDelete.Enabled = false;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.btnDelete.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnDelete.Location = new Point(358, 3);
            this.btnDelete.Margin = new Padding(0, 3, 0, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(30, 30);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Tag = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnAddNewMember
            // 
            this.btnAddNewMember.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAddNewMember.BackColor = Color.FromArgb(0, 0, 0);
            this.btnAddNewMember.CBackColor = Color.FromArgb(0, 0, 0);
            this.btnAddNewMember.CBackColorHover = Color.FromArgb(120, 120, 120);
            this.btnAddNewMember.CBackColorPress = Color.FromArgb(225, 225, 225);
            this.btnAddNewMember.CBorderColor = Color.FromArgb(110, 110, 110);
            this.btnAddNewMember.CBorderColorHover = Color.FromArgb(120, 120, 120);
            this.btnAddNewMember.CBorderColorPress = Color.FromArgb(120, 120, 120);
            this.btnAddNewMember.CBorderVisible = false;
            this.btnAddNewMember.CDisableBackColor = Color.FromArgb(128, 128, 128);
            this.btnAddNewMember.CDisableBorderColor = Color.FromArgb(110, 110, 110);
            this.btnAddNewMember.CDisableForeColor = Color.FromArgb(195, 195, 195);
            this.btnAddNewMember.CDisableVisible = true;
            this.btnAddNewMember.CForceColor = Color.FromArgb(255, 255, 255);
            this.btnAddNewMember.CPaddingText = 0;
            this.btnAddNewMember.FlatAppearance.BorderSize = 0;
            this.btnAddNewMember.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.btnAddNewMember.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnAddNewMember.Image = CA.Properties.Resources.ca_newSetting;
            this.btnAddNewMember.Location = new Point(435, 80);
            this.btnAddNewMember.Margin = new Padding(0);
            this.btnAddNewMember.Name = "btnAddNewMember";
            this.btnAddNewMember.Size = new Size(30, 30);
            this.btnAddNewMember.TabIndex = 5;
            this.btnAddNewMember.Tag = "AddNewMember";
            this.btnAddNewMember.UseVisualStyleBackColor = true;
            this.btnAddNewMember.Click += new EventHandler(this.btnAddNewMember_Click);
            // 
            // tblMainLayout
            // 
            this.tblMainLayout.AutoSize = true;
            this.tblMainLayout.CellBorderStyle = TableLayoutPanelCellBorderStyle.Inset;
            this.tblMainLayout.ColumnCount = 1;
            this.tblMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblMainLayout.Controls.Add(this.pnlBottom, 0, 2);
            this.tblMainLayout.Controls.Add(this.tblControlCentre, 0, 0);
            this.tblMainLayout.Controls.Add(this.tblLPParticipant, 0, 1);
            this.tblMainLayout.Dock = DockStyle.Fill;
            this.tblMainLayout.Font = new Font(CDataBuffer.FontType, 8.25F);
            this.tblMainLayout.Location = new Point(1, 36);
            this.tblMainLayout.Margin = new Padding(0);
            this.tblMainLayout.Name = "tblMainLayout";
            this.tblMainLayout.RowCount = 2;
            this.tblMainLayout.RowStyles.Add(new RowStyle());
            this.tblMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tblMainLayout.Size = new Size(483, 577);
            this.tblMainLayout.TabIndex = 1;
            // 
            // ConferenceRoomEdit
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(235, 235, 235);
            this.ClientSize = new Size(485, 614);
            this.Controls.Add(this.tblMainLayout);
            this.CShowHideTitleBar = true;
            this.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(485, 614);
            this.Name = "ConferenceRoomEdit";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Conference Setting";
            this.FormClosing += new FormClosingEventHandler(this.ConferenceRoom_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.ConferenceRoom_FormClosed);
            this.Load += new EventHandler(this.ConferenceRoomEdit_Load);
            this.Resize += new EventHandler(this.ConferenceRoom_Resize);
            this.Controls.SetChildIndex(this.tblMainLayout, 0);
            this.pnlBottom.ResumeLayout(false);
            this.tblControlCentre.ResumeLayout(false);
            this.tblControlCentre.PerformLayout();
            this.gbGroup.ResumeLayout(false);
            this.gbGroup.PerformLayout();
            this.tblGroup.ResumeLayout(false);
            this.tblGroup.PerformLayout();
            this.tblMainLayout.ResumeLayout(false);
            this.tblMainLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Matches AddMembersToConference so that method can be passed to BeginInvoke.
        /// </summary>
        private delegate void Delegate_AddMemberToConference(clsConferenceUsers Users);
    }
}
