/*
 * Shows one conference room's state from the shared conference management data, and turns a click
 * on its button into OnConferenceRoomButtonClicked. A start passes the chosen setting name and a
 * join passes an empty one. RefreshInfo is the one place that redraws the labels, the status
 * picture and the enabled state. It is reached from InitLanguage, SetDBGroups,
 * ResetJoinClickedState, the setting combo and the two CDataBuffer.m_ConferenceData events
 * subscribed by RegisterEventHandler. m_Status, captured by the last refresh, decides what
 * btnRoom_Click does, so a click acts on the state last shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CA.DataStructure;
using CA.Main;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using GlobalData;
using LoggerIF;

namespace CA.Conference
{
    /// <summary>
    /// One conference room (group) of the phone system in the management window: its name, state
    /// and initiator, the saved setting to start it with, and the Start (idle room) or Join (room
    /// in conference) button. The room's data is read from
    /// CDataBuffer.m_ConferenceData.ConferenceManagementData.
    /// </summary>
    public partial class ConferenceRoomPanel : UserControl
    {
        /// <summary>
        /// Lets RefreshInfo post itself back onto the UI thread with BeginInvoke.
        /// </summary>
        private delegate void Delegate_RefreshInfo();

        /// <summary>Value1: the room number; Value2: the name of the chosen setting (empty for a join).</summary>
        public event EventHandler<EventArgs<int, string>> OnConferenceRoomButtonClicked = null;

        /// <summary>
        /// Fixed at construction; used both to look the room up and to filter status events meant
        /// for other rooms.
        /// </summary>
        private readonly int m_GroupNo = 0;
        /// <summary>
        /// Once set by a Join click, it keeps Join disabled in RefreshInfo until the owner calls
        /// ResetJoinClickedState.
        /// </summary>
        private bool m_IsJoinButtonClicked = false;
        /// <summary>
        /// Tracks whether the handlers are attached, so RegisterEventHandler never adds or removes
        /// them twice.
        /// </summary>
        private bool m_IsRegistered = false;
        /// <summary>
        /// Status seen by the last RefreshInfo; GS_NIL when the room was not found in the
        /// management data.
        /// </summary>
        private CDataStrucMain.ConfGroupStatus m_Status = CDataStrucMain.ConfGroupStatus.GS_NIL;
        private ToolTip m_ToolTip = new ToolTip();

        public ConferenceRoomPanel(int GroupNo)
        {
            // Must be set before InitLanguage, because InitLanguage ends in RefreshInfo, which
            // looks the room up by this number.
            m_GroupNo = GroupNo;
            InitializeComponent();
            InitLanguage();
        }

        public void InitLanguage()
        {
            m_ToolTip.SetToolTip(cbSetting, CConstant.GetInstance.CONF_CMW_EDITCONFSETTING);
            // Refreshing here also re-applies the language-dependent label and button texts.
            RefreshInfo();
        }

        public int GroupNo
        {
            get { return m_GroupNo; }
        }

        /// <summary>True from a click on Join until ResetJoinClickedState.</summary>
        public bool IsJoinButtonClicked
        {
            get { return m_IsJoinButtonClicked; }
        }

        /// <summary>Progress text shown under the button ("Please wait" while starting or joining).</summary>
        public string StatusMessage
        {
            get { return lblStatusMessage.Text; }
            set { lblStatusMessage.Text = value == null ? string.Empty : value; }
        }

        public void RegisterEventHandler(bool bRegister)
        {
            // Repeated calls with the same value do nothing, so two calls with true still give one
            // refresh per event.
            if (bRegister == m_IsRegistered)
                return;

            m_IsRegistered = bRegister;
            if (bRegister)
            {
                CDataBuffer.m_ConferenceData.OnConfGroupStatusChanged += OnConfGroupStatusChanged;
                CDataBuffer.m_ConferenceData.OnConfManagementWindowEvents += OnConfManagementWindowEvents;
            }
            else
            {
                CDataBuffer.m_ConferenceData.OnConfGroupStatusChanged -= OnConfGroupStatusChanged;
                CDataBuffer.m_ConferenceData.OnConfManagementWindowEvents -= OnConfManagementWindowEvents;
            }
        }

        /// <summary>
        /// Lists the saved settings; the chosen one is kept when it is still there.
        /// </summary>
        public void SetDBGroups(List<clsDBConferenceGroup> Groups)
        {
            // The current choice is kept by its text because Items.Clear drops the selection.
            string selected = cbSetting.SelectedItem == null ? string.Empty : cbSetting.SelectedItem.ToString();

            cbSetting.Items.Clear();
            if (Groups != null)
            {
                foreach (clsDBConferenceGroup g in Groups)
                {
                    // Names blank after trimming are not listed, but a listed name is added
                    // untrimmed.
                    if (string.IsNullOrEmpty(g.Name.Trim()))
                        continue;

                    cbSetting.Items.Add(g.Name);
                }
            }

            // Example: a previous choice found at index 2 gives 2; if it is gone and the list has
            // items, 0 is used; an empty list gives -1, which clears the selection and keeps Start
            // disabled.
            int i = cbSetting.Items.IndexOf(selected);
            if (i == -1 && cbSetting.Items.Count > 0)
                i = 0;
            cbSetting.SelectedIndex = i;

            RefreshInfo();
        }

        public void ResetJoinClickedState()
        {
            m_IsJoinButtonClicked = false;
            RefreshInfo();
        }

        /// <summary>
        /// Shows the room as the management data has it and enables its button: Start for an idle
        /// room with a setting chosen, Join for a room in conference started by another extension;
        /// nothing while a room window, the setting window or a start is in progress.
        /// </summary>
        public void RefreshInfo()
        {
            // Events can still arrive after the panel is disposed; touching its controls then
            // would fail.
            if (this.IsDisposed)
                return;

            // Conference data events may fire on other threads; BeginInvoke queues the refresh on
            // the UI thread without blocking the caller.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Delegate_RefreshInfo(RefreshInfo));
                return;
            }

            clsConferenceGroup group = new clsConferenceGroup();
            // An unknown room falls to GS_NIL, so the default branch below disables everything.
            bool bKnown = CDataBuffer.m_ConferenceData.ConferenceManagementData.GetGroupByID(m_GroupNo, group);
            m_Status = bKnown ? group.Status : CDataStrucMain.ConfGroupStatus.GS_NIL;

            string name = bKnown ? group.Name.Trim() : string.Empty;
            // Example: room 3 with a blank name shows CONF_DEFAULT_ROOM followed by " 3".
            if (string.IsNullOrEmpty(name))
                name = CConstant.GetInstance.CONF_DEFAULT_ROOM + " " + m_GroupNo.ToString();
            lblRoomName.Text = name;

            bool bIsWhite = CData.ThemeSetting == CData.Theme.White;
            // The old image is disposed before a new one is assigned; in the default branch the
            // picture stays empty.
            if (picStatus.Image != null)
            {
                picStatus.Image.Dispose();
                picStatus.Image = null;
            }

            // Any open room window, open setting window or start in progress disables the buttons
            // of every panel, not only this room's.
            bool bBusy = CDataBuffer.m_ConferenceData.IsConfRoomUIOpened ||
                         CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened ||
                         CDataBuffer.m_ConferenceData.ConferenceManagementData.IsStartingConference;

            switch (m_Status)
            {
                case CDataStrucMain.ConfGroupStatus.Conference:
                    lblRoomStatus.Text = CConstant.GetInstance.CONF_CMW_STATUSCONFERENCE;
                    lblInitiator.Text = group.Initiator.OfficePhone.Trim();
                    picStatus.Image = bIsWhite ? Properties.Resources.left_03_white : Properties.Resources.left_03_Black;
                    btnRoom.Text = CConstant.GetInstance.CONF_CMW_JOIN;
                    cbSetting.Enabled = false;
                    // Join also stays disabled when the room's initiator is this extension
                    // (compared trimmed), so a user cannot join their own conference.
                    btnRoom.Enabled = !bBusy && !m_IsJoinButtonClicked &&
                                      !group.Initiator.OfficePhone.Trim().Equals(CDataBuffer.strExt.Trim());
                    break;
                case CDataStrucMain.ConfGroupStatus.Idle:
                    lblRoomStatus.Text = CConstant.GetInstance.CONF_CMW_STATUSIDLE;
                    lblInitiator.Text = string.Empty;
                    picStatus.Image = bIsWhite ? Properties.Resources.left_02_white : Properties.Resources.left_02_Black;
                    btnRoom.Text = CConstant.GetInstance.CONF_CMW_START;
                    cbSetting.Enabled = !bBusy;
                    // Start needs a chosen setting, because btnRoom_Click passes its text on.
                    btnRoom.Enabled = !bBusy && cbSetting.SelectedItem != null;
                    break;
                // Any other status shows no state text and allows neither start nor join.
                default:
                    lblRoomStatus.Text = string.Empty;
                    lblInitiator.Text = string.Empty;
                    btnRoom.Text = CConstant.GetInstance.CONF_CMW_START;
                    cbSetting.Enabled = false;
                    btnRoom.Enabled = false;
                    break;
            }
        }

        public void ReleaseAllResources()
        {
            // The image is freed, and the tooltip is replaced by a fresh empty one, so m_ToolTip
            // is never null for a later InitLanguage.
            if (picStatus != null && picStatus.Image != null)
            {
                picStatus.Image.Dispose();
                picStatus.Image = null;
            }

            if (m_ToolTip != null)
            {
                m_ToolTip.RemoveAll();
                m_ToolTip.Dispose();
                m_ToolTip = new ToolTip();
            }
        }

        private void OnConfGroupStatusChanged(object sender, EventArgs<int> e)
        {
            // Status changes of other rooms are ignored.
            if (e.Value1 == m_GroupNo)
                RefreshInfo();
        }

        private void OnConfManagementWindowEvents(object sender, ConfManagementStruct2 e)
        {
            // Window events can change the busy flags that affect every room, so each one triggers
            // a refresh.
            RefreshInfo();
        }

        private void cbSetting_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps Start's enabled state in step with whether a setting is chosen.
            RefreshInfo();
        }

        private void btnRoom_Click(object sender, EventArgs e)
        {
            // Acts on the status from the last refresh; for GS_NIL nothing happens.
            switch (m_Status)
            {
                case CDataStrucMain.ConfGroupStatus.Idle:
                    if (cbSetting.SelectedItem == null)
                        return;

                    CDebugLog.writeInfo("[ConferenceRoomPanel][btnRoom_Click] - Start room " + m_GroupNo.ToString());
                    OnConferenceRoomButtonClicked?.Invoke(this, new EventArgs<int, string>(m_GroupNo, cbSetting.SelectedItem.ToString()));
                    break;
                case CDataStrucMain.ConfGroupStatus.Conference:
                    CDebugLog.writeInfo("[ConferenceRoomPanel][btnRoom_Click] - Join room " + m_GroupNo.ToString());
                    // Set before the event is raised, so Join stays disabled even if a refresh
                    // runs inside a handler.
                    m_IsJoinButtonClicked = true;
                    btnRoom.Enabled = false;
                    OnConferenceRoomButtonClicked?.Invoke(this, new EventArgs<int, string>(m_GroupNo, string.Empty));
                    break;
            }
        }
    }
}
