using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CA.DataStructure;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using Components.CForm;
using LoggerIF;

namespace CA.Conference
{
    /// <summary>
    /// The room of the conference this extension started: one ConferenceMemberPanel slot per
    /// member of the current group (CDataBuffer.m_ConferenceData.ConferenceRoomData), with the
    /// member's call state, hold / mute / normal, disconnect, and the answer to join requests.
    /// CMain opens it on the first call of the conference and keeps it up to date.
    /// </summary>
    public partial class ConferenceRoom : CABaseForm
    {
        /// <summary>Member slots of a room (the most a conference-mode room holds).</summary>
        public const int MAX_MEMBER = 31;

        /// <summary>Seconds an allowed member may take to call in before it counts as unavailable.</summary>
        private const int RINGING_TIMEOUT = 30;

        private delegate void Delegate_Refresh();

        /// <summary>Value1: the member that asked to join; Value2: allowed.</summary>
        public event EventHandler<EventArgs<clsConferenceUser, bool>> OnJoinRequestReplied = null;

        private readonly int m_GroupNo = 0;
        private readonly Dictionary<string, DateTime> m_RingingMembers = new Dictionary<string, DateTime>();
        private readonly object m_lockRinging = new object();
        private bool m_IsForceClose = false;

        public ConferenceRoom(int GroupNo)
        {
            m_GroupNo = GroupNo;

            CDataBuffer.m_ConferenceData.IsConfRoomUIOpened = true;
            CDataBuffer.m_ConferenceData.TriggerConfManagementWindowEvents(ConfManagementStruct2.EVENTTYPE.UICHANGED, null);

            InitializeComponent();

            // Handle created so updates from the call event thread can be marshalled at once.
            IntPtr h = this.Handle;

            InitMembersField();
            RegisterEventHandler(true);
            InitLanguage();
            UpdateGroupInfo();
            RefreshMembers();
            tmrRinging.Start();

            CDebugLog.writeInfo("[ConferenceRoom][ConferenceRoom] - GroupNo: " + GroupNo.ToString());
        }

        public override void InitLanguage()
        {
            base.InitLanguage();

            this.CTitleText = CConstant.GetInstance.DG_KEYCONFERENCE;
            btnEndConference.Text = CConstant.GetInstance.CONF_CRW_ENDCONFERENCE;

            foreach (Control ctrl in tblLPParticipant.Controls)
            {
                (ctrl as ConferenceMemberPanel).InitLanguage();
            }
        }

        public int GroupNo
        {
            get { return m_GroupNo; }
        }

        /// <summary>
        /// Joining this room is allowed by the setting it was started with.
        /// </summary>
        public bool IsAllowJoin
        {
            get { return CDataBuffer.m_ConferenceData.ConferenceRoomData.GetSelectedConfSetting().IsAllowJoin; }
        }

        private void RegisterEventHandler(bool bRegister)
        {
            if (bRegister)
            {
                CDataBuffer.m_ConferenceData.OnConfRoomEvents += OnConfRoomEvents;
            }
            else
            {
                CDataBuffer.m_ConferenceData.OnConfRoomEvents -= OnConfRoomEvents;
            }
        }

        private void InitMembersField()
        {
            tblLPParticipant.Controls.Clear();
            tblLPParticipant.RowStyles.Clear();
            tblLPParticipant.RowCount = MAX_MEMBER;

            for (int i = 0; i < MAX_MEMBER; i++)
            {
                tblLPParticipant.RowStyles.Add(new RowStyle(SizeType.Absolute, 70));
                ConferenceMemberPanel ctrl = new ConferenceMemberPanel(i);
                ctrl.OnCloseButtonClicked += ConferenceMemberPanel_OnCloseButtonClicked;
                ctrl.OnAllowMemberJoinButtonClicked += ConferenceMemberPanel_OnAllowMemberJoinButtonClicked;
                ctrl.OnToolstripButtonClicked += ConferenceMemberPanel_OnToolstripButtonClicked;
                ctrl.Dock = DockStyle.Fill;

                tblLPParticipant.Controls.Add(ctrl, 0, i);
                tblLPParticipant.Controls.SetChildIndex(ctrl, i);
            }
        }

        /// <summary>
        /// Shows the current group's name and state.
        /// </summary>
        private void UpdateGroupInfo()
        {
            clsConferenceGroup group = CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroup();
            string name = group.Name;
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(name.Trim()))
                name = CConstant.GetInstance.CONF_DEFAULT_GROUP + " " + m_GroupNo.ToString();

            lblGroupName.Text = name.Trim();
            lblStatus.Text = CDataBuffer.m_ConferenceData.ConferenceRoomData.GetSelectedConfSetting().Name.Trim();
        }

        /// <summary>
        /// Redraws every slot whose member changed; safe from any thread.
        /// </summary>
        public void RefreshMembers()
        {
            if (this.IsDisposed)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Delegate_Refresh(RefreshMembers));
                return;
            }

            int count = 0;
            foreach (Control cs in tblLPParticipant.Controls)
            {
                ConferenceMemberPanel member = (ConferenceMemberPanel)cs;
                clsConferenceUser user = new clsConferenceUser();
                bool isExist = CDataBuffer.m_ConferenceData.ConferenceRoomData.GetMemberFromCurrentConfGroup(member.Index, user);
                if (isExist)
                    count++;

                if (isExist && member.CurrentPanel != ConferenceMemberPanel.PANEL.EMPTYSLOT && member.Member.IsEqual(user))
                    continue;

                if (!isExist && member.CurrentPanel == ConferenceMemberPanel.PANEL.EMPTYSLOT)
                    continue;

                member.Member.Copy(isExist ? user : new clsConferenceUser());
                member.UpdateUI(isExist);
            }

            lblShowNo.Text = count.ToString() + "/" + MAX_MEMBER.ToString();
        }

        /// <summary>
        /// A member's call state changed.
        /// </summary>
        public void UpdateMemberStatus(clsConferenceUser User)
        {
            RefreshMembers();
        }

        /// <summary>
        /// A member's call failed (busy, no answer, unreachable).
        /// </summary>
        public void OnMemberFailed(clsConferenceUser User)
        {
            RemoveRingingTimer(User);
            RefreshMembers();
        }

        /// <summary>
        /// Scrolls the slot of Extension into view.
        /// </summary>
        public void FocusOnMember(string Extension)
        {
            if (this.IsDisposed || string.IsNullOrEmpty(Extension))
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string>(FocusOnMember), Extension);
                return;
            }

            // The member may just have changed (a join request, a call): its slot is redrawn first.
            RefreshMembers();

            foreach (Control cs in tblLPParticipant.Controls)
            {
                ConferenceMemberPanel member = (ConferenceMemberPanel)cs;
                if (member.CurrentPanel != ConferenceMemberPanel.PANEL.EMPTYSLOT &&
                    member.Member.GetSelectedExt(true).Equals(Extension.Trim()))
                {
                    tblLPParticipant.ScrollControlIntoView(member);
                    break;
                }
            }
        }

        /// <summary>
        /// An allowed member is expected to call in; if no call of it comes in time it is marked
        /// unavailable.
        /// </summary>
        public void AddRingingTimer(clsConferenceUser User)
        {
            if (User == null)
                return;

            lock (m_lockRinging)
            {
                m_RingingMembers[User.GetSelectedExt(true)] = DateTime.Now;
            }
            RefreshMembers();
        }

        public void RemoveRingingTimer(clsConferenceUser User)
        {
            if (User == null)
                return;

            lock (m_lockRinging)
            {
                m_RingingMembers.Remove(User.GetSelectedExt(true));
            }
        }

        /// <summary>
        /// Ends the conference: every member call of the room is cleared, then the window closes.
        /// </summary>
        public void EndConference()
        {
            if (this.IsDisposed)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Delegate_Refresh(EndConference));
                return;
            }

            ClearAllMemberCalls();
            this.Close();
        }

        public void ForceClose()
        {
            if (this.IsDisposed)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Delegate_Refresh(ForceClose));
                return;
            }

            m_IsForceClose = true;
            this.Close();
        }

        private void ClearAllMemberCalls()
        {
            if (CDataBuffer.m_ConferenceData.ConferenceStatus != DataAccess.clsConferenceData.CONFSTATUS.STARTED)
                return;

            CDataBuffer.m_ConferenceData.ShutdownState = DataAccess.clsConferenceData.SHUTDOWNSEQ.STARTING;

            clsConferenceGroup group = new clsConferenceGroup(CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroup());
            foreach (clsConferenceUser user in group.Members)
            {
                if (!user.CheckInitialzedCallID())
                    continue;

                ClearMemberCall(user);
            }
        }

        private void ClearMemberCall(clsConferenceUser User)
        {
            int reqID = 0;
            if (CClientEngineClientIF.ClearConnection(CDataBuffer.strExt.Trim(), 0, User.CallInfo.CallID.Trim(), out reqID))
            {
                CDataBuffer.m_ConferenceData.ConferenceCallData.AddClearConnectionReqID(reqID);
            }
        }

        #region Events
        private void OnConfRoomEvents(object sender, ConfRoomStruct2 e)
        {
            if (this.IsDisposed)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<ConfRoomStruct2>(OnConfRoomEvents), sender, e);
                return;
            }

            switch (e.EventType)
            {
                case ConfRoomStruct2.EVENTTYPE.GETCONFGROUP:
                    UpdateGroupInfo();
                    RefreshMembers();
                    break;
                case ConfRoomStruct2.EVENTTYPE.EXECUTETIMER:
                    CheckRingingMembers();
                    RefreshMembers();
                    // A member came on: the phone system's flow state (normal, hold, mute) of the
                    // room's calls is asked for, which enables the member controls.
                    CDataBuffer.m_RequestManagerData.AddConfGroupAttendeeRequest(m_GroupNo);
                    break;
            }
        }

        private void tmrRinging_Tick(object sender, EventArgs e)
        {
            CheckRingingMembers();
        }

        /// <summary>
        /// Members whose ringing time is over and who still have no call become unavailable.
        /// </summary>
        private void CheckRingingMembers()
        {
            List<string> expired = new List<string>();
            lock (m_lockRinging)
            {
                foreach (KeyValuePair<string, DateTime> kv in m_RingingMembers)
                {
                    if ((DateTime.Now - kv.Value).TotalSeconds >= RINGING_TIMEOUT)
                        expired.Add(kv.Key);
                }
                foreach (string ext in expired)
                    m_RingingMembers.Remove(ext);
            }

            if (expired.Count == 0)
                return;

            foreach (string ext in expired)
            {
                clsConferenceUser user = new clsConferenceUser();
                user.OfficePhone = ext;
                if (CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroupMemberByExtension(user) && !user.CheckInitialzedCallID())
                {
                    CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(clsConferenceUser.OPERATION.PRIORITYNO, user, CDataStrucMain.LineStatus.Unavailable);
                }
            }
            RefreshMembers();
        }

        /// <summary>
        /// Disconnect of a member on a call, or refusal of a join request.
        /// </summary>
        private void ConferenceMemberPanel_OnCloseButtonClicked(object sender, EventArgs<int, clsConferenceUser> e)
        {
            clsConferenceUser user = new clsConferenceUser(e.Value2);

            if (user.RequestType == clsConferenceUser.REQUESTTYPE.JOIN && user.RequestOperation == clsConferenceUser.REQUEST_OPER.REQUESTING)
            {
                CDebugLog.writeInfo("[ConferenceRoom][OnCloseButtonClicked] - Refuse join: " + user.GetSelectedExt(true));
                OnJoinRequestReplied?.Invoke(this, new EventArgs<clsConferenceUser, bool>(user, false));
                return;
            }

            if (user.CheckInitialzedCallID())
            {
                CDebugLog.writeInfo("[ConferenceRoom][OnCloseButtonClicked] - Disconnect: " + user.GetSelectedExt(true));
                ClearMemberCall(user);
            }
        }

        private void ConferenceMemberPanel_OnAllowMemberJoinButtonClicked(object sender, EventArgs<int, clsConferenceUser> e)
        {
            clsConferenceUser user = new clsConferenceUser(e.Value2);
            CDebugLog.writeInfo("[ConferenceRoom][OnAllowMemberJoinButtonClicked] - Allow join: " + user.GetSelectedExt(true));
            OnJoinRequestReplied?.Invoke(this, new EventArgs<clsConferenceUser, bool>(user, true));
        }

        /// <summary>
        /// Normal, hold or mute of a member's call in the conference; the phone system's flow
        /// event updates the slot.
        /// </summary>
        private void ConferenceMemberPanel_OnToolstripButtonClicked(object sender, EventArgs<string, ConferenceMemberPanel.MEMBERCONTROLTYPE> e)
        {
            if (string.IsNullOrEmpty(e.Value1))
                return;

            CDataStrucMain.ConfFlowStatus flow;
            switch (e.Value2)
            {
                case ConferenceMemberPanel.MEMBERCONTROLTYPE.HOLD:
                    flow = CDataStrucMain.ConfFlowStatus.HOLD_CFSTUS;
                    break;
                case ConferenceMemberPanel.MEMBERCONTROLTYPE.MUTE:
                    flow = CDataStrucMain.ConfFlowStatus.MUTE_CFSTUS;
                    break;
                default:
                    flow = CDataStrucMain.ConfFlowStatus.NORMAL_CFSTUS;
                    break;
            }

            CDebugLog.writeInfo("[ConferenceRoom][OnToolstripButtonClicked] - CallID: " + e.Value1 + ", " + flow.ToString());
            CClientEngineClientIF.SetConfGroupFlowStatus(m_GroupNo, e.Value1.Trim(), flow);
        }

        private void btnEndConference_Click(object sender, EventArgs e)
        {
            EndConference();
        }

        private void ConferenceRoom_Load(object sender, EventArgs e)
        {
            // Room for the form's own title bar, as in the other conference windows.
            this.Height += 35;
            foreach (Control cr in this.Controls)
            {
                cr.Top += 35;
            }
        }

        private void ConferenceRoom_FormClosing(object sender, FormClosingEventArgs e)
        {
            CDebugLog.writeInfo("[ConferenceRoom][ConferenceRoom_FormClosing]");
            tmrRinging.Stop();

            // Closing the room ends its conference, unless the connection is gone.
            if (!m_IsForceClose)
                ClearAllMemberCalls();

            // Join requests still waiting for this room are refused.
            CDataBuffer.m_ConferenceData.TriggerOnCancelConfAck(clsConferenceCommToken.RequestorType.Initiator);

            foreach (Control cs in tblLPParticipant.Controls)
            {
                ConferenceMemberPanel cmp = cs as ConferenceMemberPanel;
                cmp.OnCloseButtonClicked -= ConferenceMemberPanel_OnCloseButtonClicked;
                cmp.OnAllowMemberJoinButtonClicked -= ConferenceMemberPanel_OnAllowMemberJoinButtonClicked;
                cmp.OnToolstripButtonClicked -= ConferenceMemberPanel_OnToolstripButtonClicked;
                cmp.ReleaseAllResources();
            }
        }

        private void ConferenceRoom_FormClosed(object sender, FormClosedEventArgs e)
        {
            RegisterEventHandler(false);

            CDataBuffer.m_ConferenceData.IsConfRoomUIOpened = false;
            CDataBuffer.m_ConferenceData.InitiatorGroupNo = 0;
            CDataBuffer.m_ConferenceData.ConferenceStatus = DataAccess.clsConferenceData.CONFSTATUS.STOPPED;
            CDataBuffer.m_ConferenceData.ConferenceRoomData.ClearCurrentConfGroupMember();
            CDataBuffer.m_ConferenceData.ConferenceRoomData.ClearSelectedConfSetting();
            CDataBuffer.m_ConferenceData.TriggerConfManagementWindowEvents(ConfManagementStruct2.EVENTTYPE.UICHANGED, null);
            CDataBuffer.m_CommonData.TriggerOnGarbageCollector(GarbageCollectorEventArgs.CollectType.ConferenceRoom);

            CDebugLog.writeInfo("[ConferenceRoom][ConferenceRoom_FormClosed]");
        }
        #endregion
    }
}
