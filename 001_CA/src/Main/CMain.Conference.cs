/*
 * Manages the conference windows of the main form (management, room and setting). Each window is
 * created once, reused while open, and dropped from its field when closed, always under its own
 * lock. Conference data events are connected by RegisterConferenceEventHandler, which every Open
 * method calls first, and handlers that touch windows move to the UI thread before doing so. One
 * one-shot timer watches a conference set-up sequence: Start arms it, Reset rearms it while a
 * sequence runs, and Stop or expiry ends it, reporting to the management window when that window
 * started the call. The call event thread blocks in WaitForConferenceRoleCheck until a group reply
 * sets a shared wait handle. Join requests are queued per extension and handled oldest first while
 * the initiator's login state is looked up.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CA.Conference;
using CA.DataStructure;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using LoggerIF;

namespace CA.Main
{
    /// <summary>
    /// CMain's part of the conference: opening, closing and updating the conference windows
    /// (management, room and setting), the pending join requests, the conference sequence check
    /// and the conference data events.
    /// </summary>
    public partial class CMain : Components.CForm.CABaseForm
    {
        /// <summary>Seconds a conference step (hold, consult, conference) may take before the
        /// conference sequence counts as failed.</summary>
        private const int CONF_SEQUENCE_TIMEOUT = 10000;

        /// <summary>
        /// Makes RegisterConferenceEventHandler idempotent, so repeated calls never add or remove
        /// the handlers twice. It starts false, which matches the unregistered state.
        /// </summary>
        private bool m_IsConferenceEventRegistered = false;

        #region Events of the conference data
        /// <summary>
        /// Ties CMain to the conference data events and the collector; called with the other
        /// event registrations (true at start, false at close).
        /// </summary>
        internal void RegisterConferenceEventHandler(bool bRegister)
        {
            // A call that asks for the current state returns here. Every Open method calls this
            // with true, so without this check each opened window would add another copy of every
            // handler.
            if (bRegister == m_IsConferenceEventRegistered)
                return;

            m_IsConferenceEventRegistered = bRegister;

            if (bRegister)
            {
                // The collector list is created lazily and is kept after unregistration.
                // GarbageCollectorTimer_Elapsed returns early while the list is null.
                if (m_CollectorInfo == null)
                    m_CollectorInfo = new List<GarbageCollectorEventArgs.CollectType>();

                if (m_GarbageCollectorTimer == null)
                {
                    // The timer checks the collector list every 5000 ms (AutoReset). It exists
                    // only while registered: it is disposed and set to null on unregister, and the
                    // null check keeps it to a single instance.
                    m_GarbageCollectorTimer = new System.Timers.Timer(5000);
                    m_GarbageCollectorTimer.AutoReset = true;
                    m_GarbageCollectorTimer.Elapsed += GarbageCollectorTimer_Elapsed;
                    m_GarbageCollectorTimer.Start();
                }

                // One-shot: each Start or Reset lets the timer fire once, and that firing ends the
                // sequence through StopConfSequenceCheck(false).
                m_ConfStartSequenceTimer.AutoReset = false;
                // Interval is in milliseconds, so each sequence step gets 10,000 ms, which is 10
                // seconds, before it counts as failed.
                m_ConfStartSequenceTimer.Interval = CONF_SEQUENCE_TIMEOUT;
                m_ConfStartSequenceTimer.Elapsed += ConfStartSequenceTimer_Elapsed;

                CDataBuffer.m_CommonData.OnGarbageCollector += OnGarbageCollector;
                CDataBuffer.m_ConferenceData.OnConfRoomUI += OnConfRoomUI;
                CDataBuffer.m_ConferenceData.OnConfManagementWindowEvents += OnConfManagementWindowEvents;
                CDataBuffer.m_ConferenceData.OnConfSettingEvents += OnConfSettingEvents;
                CDataBuffer.m_ConferenceData.OnJoinRequest += OnConfJoinRequest;
                CDataBuffer.m_ConferenceData.OnCancelConfAck += OnCancelConfAck;
            }
            else
            {
                CDataBuffer.m_CommonData.OnGarbageCollector -= OnGarbageCollector;
                CDataBuffer.m_ConferenceData.OnConfRoomUI -= OnConfRoomUI;
                CDataBuffer.m_ConferenceData.OnConfManagementWindowEvents -= OnConfManagementWindowEvents;
                CDataBuffer.m_ConferenceData.OnConfSettingEvents -= OnConfSettingEvents;
                CDataBuffer.m_ConferenceData.OnJoinRequest -= OnConfJoinRequest;
                CDataBuffer.m_ConferenceData.OnCancelConfAck -= OnCancelConfAck;

                // The sequence timer is stopped before its handler is removed, so no timeout is
                // reported after unregistration. The timer object itself is kept for the next
                // registration.
                m_ConfStartSequenceTimer.Stop();
                m_ConfStartSequenceTimer.Elapsed -= ConfStartSequenceTimer_Elapsed;

                if (m_GarbageCollectorTimer != null)
                {
                    m_GarbageCollectorTimer.Stop();
                    m_GarbageCollectorTimer.Elapsed -= GarbageCollectorTimer_Elapsed;
                    m_GarbageCollectorTimer.Dispose();
                    m_GarbageCollectorTimer = null;
                }
            }
        }

        /// <summary>
        /// Collects the memory left by the closed conference windows noted in m_CollectorInfo.
        /// </summary>
        private void GarbageCollectorTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The field is read once into a local. The list itself then serves as the lock object.
            List<GarbageCollectorEventArgs.CollectType> list = m_CollectorInfo;
            if (list == null)
                return;

            bool bCollect = false;
            lock (list)
            {
                // A collection runs at most once per tick, however many entries were noted, and
                // only when at least one was. The lock is released before GC.Collect, so the list
                // is not held during the collection.
                if (list.Count > 0)
                {
                    list.Clear();
                    bCollect = true;
                }
            }

            if (bCollect)
            {
                // WaitForPendingFinalizers blocks this timer's thread-pool thread until the
                // finalizers of the collected objects have run.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        private void OnConfRoomUI(object sender, ConfRoomStruct1 e)
        {
            // Events can arrive on any thread. The handler re-posts itself to the UI thread with
            // the same arguments before it touches a window.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<ConfRoomStruct1>(OnConfRoomUI), sender, e);
                return;
            }

            switch (e.EventType)
            {
                // OPENCONFEDIT opens or brings forward the setting window. NORMALCLOSECONF ends a
                // running room under the room lock. Other event types are ignored.
                case ConfRoomStruct1.EVENTTYPE.OPENCONFEDIT:
                    OpenConferenceRoomEdit();
                    break;
                case ConfRoomStruct1.EVENTTYPE.NORMALCLOSECONF:
                    lock (m_lockConfRoom)
                    {
                        if (m_ConfRoom != null && !m_ConfRoom.IsDisposed)
                            m_ConfRoom.EndConference();
                    }
                    break;
            }
        }

        private void OnConfManagementWindowEvents(object sender, ConfManagementStruct2 e)
        {
            // The event's contents are not used: every management event simply refreshes the whole
            // window.
            UpdateConferenceManagementOperation(ConfManagementStruct3.EVENTTYPE.REFRESH, null);
        }

        private void OnConfSettingEvents(object sender, ConfSettingStruct e)
        {
            // This runs on the raising thread without marshalling. ADDMEMBER wraps the single user
            // in a one-element collection for the open setting window, and does nothing while that
            // window is closed.
            switch (e.EventType)
            {
                case ConfSettingStruct.EVENTTYPE.ADDMEMBER:
                    lock (m_lockConfRoomEdit)
                    {
                        if (m_ConfRoomEdit != null && !m_ConfRoomEdit.IsDisposed)
                        {
                            clsConferenceUsers users = new clsConferenceUsers();
                            users.Add(new clsConferenceUser(e.User));
                            m_ConfRoomEdit.AddMembersToConference(users);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Join button of a running room: the join starts with the initiator's login state.
        /// </summary>
        private void OnConfJoinRequest(object sender, EventArgs<int, clsConferenceUser> e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<EventArgs<int, clsConferenceUser>>(OnConfJoinRequest), sender, e);
                return;
            }

            // Value1 is passed as the room's group number and Value2 as the user, with that user's
            // ServerType as the third argument.
            JoinConferenceRoom_LoginStateRequest(e.Value1, e.Value2, e.Value2.ServerType);
        }
        #endregion

        #region Conference role check of the call event thread
        /// <summary>
        /// Called by the call event thread before it hands a call event of a conference group to
        /// the window: when this extension's role in the group is not known yet, the group is
        /// asked for (Response_GetConfGroupList checks whether this extension started it) and the
        /// thread waits until the check is done.
        /// </summary>
        internal void WaitForConferenceRoleCheck(int ConfGroupNo)
        {
            // Only group numbers from 1 to MaxGroup are checked; anything else returns at once
            // without waiting. For example, with MaxGroup 10, group 0 or group 11 is never waited
            // for.
            if (ConfGroupNo <= 0 || ConfGroupNo > CDataBuffer.m_ConferenceData.MaxGroup)
                return;

            // When this extension is already recorded as the initiator of the group, its role is
            // known and there is nothing to wait for.
            if (CDataBuffer.m_ConferenceData.InitiatorGroupNo == ConfGroupNo)
                return;

            // The group number and the checking flag are set before the request goes out, and
            // m_ConfCount is reset for the new check.
            CDataBuffer.m_ConferenceData.IsCheckingConfRoleGroupNo = ConfGroupNo;
            CDataBuffer.m_ConferenceData.IsCheckingConfRole = true;
            m_ConfCount = 0;

            // False also when a request for the group is already queued (a status change asked
            // for it): its reply does the check as well, so the wait is the same.
            CDataBuffer.m_RequestManagerData.AddConfGroupRequest(ConfGroupNo);

            CDebugLog.writeInfo("[CMain][WaitForConferenceRoleCheck] AutoResetConfIdentification WaitOne - Start");
            // The reply is handled on the UI thread, which sets the handle; the wait is bounded so
            // a lost reply cannot stop the call events for good.
            if (!m_AutoResetConfIdentification.WaitOne(10000))
            {
                // On a timeout only the flag is cleared and an error logged. The method returns
                // normally either way, so the caller cannot tell a timeout from a finished check.
                CDataBuffer.m_ConferenceData.IsCheckingConfRole = false;
                CErrorLog.writeError("[CMain][WaitForConferenceRoleCheck] - no group reply for " + ConfGroupNo.ToString());
            }
            CDebugLog.writeInfo("[CMain][WaitForConferenceRoleCheck] AutoResetConfIdentification WaitOne - Done");
        }
        #endregion

        #region Conference management window
        public void OpenConferenceManagement()
        {
            // The method can be called from any thread; it re-posts itself to the UI thread first.
            if (InvokeRequired)
            {
                BeginInvoke(new GenericEventHandler(OpenConferenceManagement));
                return;
            }

            // The conference events and the join service are needed from the first conference
            // window on (both calls do nothing when already done).
            RegisterConferenceEventHandler(true);
            StartConferenceAckService();

            // There is only ever one management window. A missing or disposed one is replaced; an
            // open one is restored from minimized and activated.
            lock (m_lockConferenceManagement)
            {
                if (m_ConfManagement == null || m_ConfManagement.IsDisposed)
                {
                    CDebugLog.writeInfo("[CMain][OpenConferenceManagement] - New");
                    m_ConfManagement = new ConferenceManagement();
                    // FormClosed clears the field, so the next Open creates a new window.
                    m_ConfManagement.FormClosed += ConfManagement_FormClosed;
                    m_ConfManagement.Show();
                }
                else
                {
                    if (m_ConfManagement.WindowState == FormWindowState.Minimized)
                        m_ConfManagement.WindowState = FormWindowState.Normal;
                    m_ConfManagement.Activate();
                }
            }
        }

        private void ConfManagement_FormClosed(object sender, FormClosedEventArgs e)
        {
            lock (m_lockConferenceManagement)
            {
                // The sender is compared with the current field, so an old window that finishes
                // closing cannot clear a newer window that replaced it.
                if (ReferenceEquals(sender, m_ConfManagement))
                    m_ConfManagement = null;
            }
        }

        public void CloseConferenceManagement(bool IsForce)
        {
            ConferenceManagement f;
            // The window is taken under the lock and used outside it, so the lock is not held
            // while the window closes and raises FormClosed.
            lock (m_lockConferenceManagement)
            {
                f = m_ConfManagement;
            }

            if (f == null || f.IsDisposed)
                return;

            // IsForce uses the window's ForceClose. Otherwise Close runs on the window's own
            // thread and is posted there when this is called from another thread.
            if (IsForce)
                f.ForceClose();
            else if (f.InvokeRequired)
                f.BeginInvoke(new GenericEventHandler(f.Close));
            else
                f.Close();
        }

        public void UpdateConferenceManagementOperation(ConfManagementStruct3.EVENTTYPE EventType, ConfManagementStruct3 Info)
        {
            ConferenceManagement f;
            lock (m_lockConferenceManagement)
            {
                f = m_ConfManagement;
            }

            // Does nothing when no management window is open, so refreshes and updates may be sent
            // at any time.
            if (f != null && !f.IsDisposed)
                f.UpdateConfManagementWindowOperation(EventType, Info);
        }

        private void ResetConfManagementJoinButtonState(int GroupNo)
        {
            ConferenceManagement f;
            lock (m_lockConferenceManagement)
            {
                f = m_ConfManagement;
            }

            if (f == null || f.IsDisposed)
                return;

            // The reset is posted to the window's thread when called from elsewhere; the group
            // number travels with it.
            if (f.InvokeRequired)
                f.BeginInvoke(new Action<int>(f.ResetConferenceRoomJoinButton), GroupNo);
            else
                f.ResetConferenceRoomJoinButton(GroupNo);
        }

        private void OnConfManagementWindowConfGroupResult(CDataStructGetListMember.GetConfGroupListResult result)
        {
            ConferenceManagement f;
            lock (m_lockConferenceManagement)
            {
                f = m_ConfManagement;
            }

            // Results that arrive while no management window is open are dropped. The two
            // forwarders below follow the same rule.
            if (f != null && !f.IsDisposed)
                f.OnConfGroupResult(result);
        }

        private void OnConfManagementWindowGroupFunctionListResult(bool bStatus)
        {
            ConferenceManagement f;
            lock (m_lockConferenceManagement)
            {
                f = m_ConfManagement;
            }

            if (f != null && !f.IsDisposed)
                f.OnConfGroupFunctionListResult(bStatus);
        }

        private void OnConfManagementWindowMakeCallResult(CDataStructCallControl.MakeCall result)
        {
            ConferenceManagement f;
            lock (m_lockConferenceManagement)
            {
                f = m_ConfManagement;
            }

            if (f != null && !f.IsDisposed)
                f.OnMakeCallResult(result);
        }

        /// <summary>
        /// True when the last make-call came from the management window's start (its result is
        /// then not the call window's).
        /// </summary>
        private bool IsMakeCallFromConfManagement()
        {
            ConferenceManagement f;
            lock (m_lockConferenceManagement)
            {
                f = m_ConfManagement;
            }

            if (f == null || f.IsDisposed)
                return false;

            // Read-and-clear: the flag answers once per make-call. A second query for the same
            // result returns false, so only the first caller treats the result as the management
            // window's.
            bool b = f.IsMakeCallFromConfManagement;
            f.IsMakeCallFromConfManagement = false;
            return b;
        }

        /// <summary>
        /// True while the management window waits for the call events of the conference it
        /// started.
        /// </summary>
        private bool IsStartConfCallEventFromConfManagement()
        {
            ConferenceManagement f;
            lock (m_lockConferenceManagement)
            {
                f = m_ConfManagement;
            }

            // Unlike the make-call flag, this one is only read and never cleared here.
            return f != null && !f.IsDisposed && f.IsStartConfCallEvent;
        }

        private void UpdateConfManagementConfGroupFlowStatus(CDataStrucPBXEvent.ConfGroupFlowStatusEvent result)
        {
            // Both overloads ignore their argument and refresh the whole management window.
            UpdateConferenceManagementOperation(ConfManagementStruct3.EVENTTYPE.REFRESH, null);
        }

        private void UpdateConfManagementConfGroupFlowStatus(CDataStructGetListMember.GetConfGroupAttendeeListResult result)
        {
            UpdateConferenceManagementOperation(ConfManagementStruct3.EVENTTYPE.REFRESH, null);
        }
        #endregion

        #region Conference sequence check (conference set up from a call window or from management)
        private void StartConfSequenceCheck()
        {
            lock (m_lockConfStartSequenceCheck)
            {
                // The flag is set and the timer restarted under one lock. Stop followed by Start
                // restarts the full 10,000 ms count even when the timer was already running.
                CDataBuffer.m_ConferenceData.IsConfCallStart = true;
                m_ConfStartSequenceTimer.Stop();
                m_ConfStartSequenceTimer.Start();
            }
        }

        private void ResetConfSequenceCheck()
        {
            lock (m_lockConfStartSequenceCheck)
            {
                // Rearms only while a sequence runs. Each step that progresses gets a fresh full
                // interval, so a whole sequence may last longer than 10 seconds as long as no
                // single step does.
                if (!CDataBuffer.m_ConferenceData.IsConfCallStart)
                    return;

                m_ConfStartSequenceTimer.Stop();
                m_ConfStartSequenceTimer.Start();
            }
        }

        private void StopConfSequenceCheck(bool bIsSucceed)
        {
            bool bWasStarted;
            lock (m_lockConfStartSequenceCheck)
            {
                // The flag is read and cleared under the lock. When several stops race (an event
                // and the timeout), only the first sees bWasStarted true and reports a result; the
                // rest only stop the timer.
                m_ConfStartSequenceTimer.Stop();
                bWasStarted = CDataBuffer.m_ConferenceData.IsConfCallStart;
                CDataBuffer.m_ConferenceData.IsConfCallStart = false;
            }

            // A result is reported only when the management window started this sequence and is
            // waiting for its call events. Other sequences end without any report.
            if (bWasStarted && IsStartConfCallEventFromConfManagement())
            {
                ConferenceManagement f;
                lock (m_lockConferenceManagement)
                {
                    f = m_ConfManagement;
                }
                if (f != null && !f.IsDisposed)
                    f.OnConfCallEventResult(bIsSucceed);
            }
        }

        private void StopConfSequenceCheckOnSuccess()
        {
            StopConfSequenceCheck(true);
        }

        private void StopConfSequenceCheckOnFail()
        {
            StopConfSequenceCheck(false);
        }

        private void StopConfSequenceCheckOnEstablishedEvent()
        {
            // Established counts as success and Retrieve as failure. Both act only while a
            // sequence runs, so these events outside a sequence change nothing.
            if (CDataBuffer.m_ConferenceData.IsConfCallStart)
                StopConfSequenceCheck(true);
        }

        private void StopConfSequenceCheckOnRetrieveEvent()
        {
            if (CDataBuffer.m_ConferenceData.IsConfCallStart)
                StopConfSequenceCheck(false);
        }

        private void ConfStartSequenceTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            CDebugLog.writeInfo("[CMain][ConfStartSequenceTimer_Elapsed] - conference sequence timed out");
            // Runs on a thread-pool thread. If an event already ended the sequence, this only
            // stops the timer again.
            StopConfSequenceCheck(false);
        }
        #endregion

        #region Conference room window
        public void OpenConferenceRoom(int GroupNo)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<int>(OpenConferenceRoom), GroupNo);
                return;
            }

            // Opening a room needs the same event registration and ack service as the management
            // window; both calls do nothing when already done.
            RegisterConferenceEventHandler(true);
            StartConferenceAckService();

            lock (m_lockConfRoom)
            {
                // There is only one room window. A new one is created for GroupNo; an existing one
                // keeps its own group, refreshes its members and comes forward, so GroupNo is
                // ignored in that case.
                if (m_ConfRoom == null || m_ConfRoom.IsDisposed)
                {
                    CDebugLog.writeInfo("[CMain][OpenConferenceRoom] - GroupNo: " + GroupNo.ToString());
                    m_ConfRoom = new ConferenceRoom(GroupNo);
                    // The join-reply handler added here is detached in ConfRoom_FormClosed, and
                    // only for the window that is still current.
                    m_ConfRoom.OnJoinRequestReplied += ConfRoom_OnJoinRequestReplied;
                    m_ConfRoom.FormClosed += ConfRoom_FormClosed;
                    m_ConfRoom.Show();
                }
                else
                {
                    m_ConfRoom.RefreshMembers();
                    if (m_ConfRoom.WindowState == FormWindowState.Minimized)
                        m_ConfRoom.WindowState = FormWindowState.Normal;
                    m_ConfRoom.Activate();
                }
            }

            // A management window still open is refreshed: the room of this extension is running.
            UpdateConferenceManagementOperation(ConfManagementStruct3.EVENTTYPE.REFRESH, null);
        }

        private void ConfRoom_FormClosed(object sender, FormClosedEventArgs e)
        {
            lock (m_lockConfRoom)
            {
                if (ReferenceEquals(sender, m_ConfRoom))
                {
                    m_ConfRoom.OnJoinRequestReplied -= ConfRoom_OnJoinRequestReplied;
                    m_ConfRoom = null;
                }
            }

            // This runs after the room lock is released, so the management window is refreshed
            // without holding it.
            UpdateConferenceManagementOperation(ConfManagementStruct3.EVENTTYPE.DELAYREFRESH, null);
        }

        public void CloseConferenceRoom(bool IsForce)
        {
            ConferenceRoom f;
            lock (m_lockConfRoom)
            {
                f = m_ConfRoom;
            }

            if (f == null || f.IsDisposed)
                return;

            if (IsForce)
                f.ForceClose();
            else if (f.InvokeRequired)
                f.BeginInvoke(new GenericEventHandler(f.Close));
            else
                f.Close();
        }

        /// <summary>
        /// The room's user allowed or refused a join request: the answer goes back to the member's
        /// CA; an allowed member is told how to dial into the room.
        /// </summary>
        private void ConfRoom_OnJoinRequestReplied(object sender, EventArgs<clsConferenceUser, bool> e)
        {
            // Without the ack controller no answer can be sent back, so the reply is dropped and
            // the member is left as it is.
            if (m_ConfAckController == null)
                return;

            clsConferenceUser user = e.Value1;
            // The member's selected extension addresses the reply. The group's ID and Name go with
            // both an allow and a refusal.
            string ext = user.GetSelectedExt(true);
            clsConferenceGroup group = CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroup();

            if (e.Value2)
            {
                // An allowed member receives the room's dial string, built from the group ID and
                // the currently selected setting.
                string makeCall = GetConferenceRoomDialString(group.ID, CDataBuffer.m_ConferenceData.ConferenceRoomData.GetSelectedConfSetting());
                if (!m_ConfAckController.ReplyJoinRequest(ext, true, makeCall, group.ID, group.Name))
                {
                    // The request is gone (withdrawn or timed out): the slot goes too.
                    CDataBuffer.m_ConferenceData.ConferenceRoomData.RemoveMemberFromCurrentConfGroup(user);
                    lock (m_lockConfRoom)
                    {
                        if (m_ConfRoom != null && !m_ConfRoom.IsDisposed)
                            m_ConfRoom.RefreshMembers();
                    }
                }
            }
            else
            {
                // A refusal is sent whatever it returns, and the member's slot is then freed and
                // the room redrawn, in that order.
                m_ConfAckController.ReplyJoinRequest(ext, false, string.Empty, group.ID, group.Name);
                CDataBuffer.m_ConferenceData.ConferenceRoomData.RemoveMemberFromCurrentConfGroup(user);
                lock (m_lockConfRoom)
                {
                    if (m_ConfRoom != null && !m_ConfRoom.IsDisposed)
                        m_ConfRoom.RefreshMembers();
                }
            }
        }

        /// <summary>
        /// The number a member dials to come into room GroupNo: the conference feature, the room
        /// number (two digits on the phone systems that need it) and the PIN with '#'.
        /// </summary>
        internal static string GetConferenceRoomDialString(int GroupNo, clsDBConferenceGroup Setting)
        {
            string groupNo;
            // On the listed phone systems the number is padded to two digits: group 5 becomes "05"
            // and group 123 stays "123". On others, group 5 stays "5".
            switch (CDataBuffer.PBX_Type)
            {
                case CDataStrucMain.PBXType.AvayaDefinity:
                case CDataStrucMain.PBXType.AvayaIPOffice:
                case CDataStrucMain.PBXType.LorvolinTDA:
                case CDataStrucMain.PBXType.LorvolinNS:
                    groupNo = $"{GroupNo:00}";
                    break;
                default:
                    groupNo = $"{GroupNo}";
                    break;
            }

            // A null setting gives an empty PIN, and the PIN is trimmed. For example, group 5 with
            // PIN 1234 on a padding system ends in "051234#" after the feature digits.
            string pin = Setting == null ? string.Empty : Setting.PIN.Trim();
            // '#' is always appended, even with no PIN. The final Trim only removes outer spaces,
            // for example ones carried by the feature number.
            return (CA.CallControl.CDialModifier.GetInstance().GetFeatureNum(CA.DataAccess.clsConferenceData.CONFERENCE_FEATURE_NO) + groupNo + pin + "#").Trim();
        }

        /// <summary>
        /// Joining the room of this extension is allowed by its setting (no room: not allowed).
        /// </summary>
        private bool IsAllowJoinConferenceRoom
        {
            get
            {
                lock (m_lockConfRoom)
                {
                    // With no room open, or a disposed one, joining is refused.
                    return m_ConfRoom != null && !m_ConfRoom.IsDisposed && m_ConfRoom.IsAllowJoin;
                }
            }
        }

        private void UpdateConferenceRoomMemberStatus(clsConferenceUser User)
        {
            lock (m_lockConfRoom)
            {
                if (m_ConfRoom != null && !m_ConfRoom.IsDisposed)
                    m_ConfRoom.UpdateMemberStatus(User);
            }
        }

        private void AddMembersToConferenceRoom(clsConferenceUser User)
        {
            // A member is added directly when a slot is free; only when adding fails is another
            // member replaced.
            if (!CDataBuffer.m_ConferenceData.ConferenceRoomData.AddMemberToCurrentConfGroup(User))
            {
                // The room is full: an inactive slot makes way, else the request is refused.
                if (!KickInactiveConferenceRoomMember(User))
                {
                    // The refusal carries group 0 and an empty name, since no room slot was given.
                    if (m_ConfAckController != null)
                        m_ConfAckController.ReplyJoinRequest(User.GetSelectedExt(true), false, string.Empty, 0, string.Empty);
                    return;
                }
            }

            lock (m_lockConfRoom)
            {
                if (m_ConfRoom != null && !m_ConfRoom.IsDisposed)
                {
                    // After an add or a replacement the room redraws and focuses the newcomer by
                    // its selected extension.
                    m_ConfRoom.RefreshMembers();
                    m_ConfRoom.FocusOnMember(User.GetSelectedExt(true));
                }
            }
        }

        private void FocusOnConferenceRoom(string Extension)
        {
            lock (m_lockConfRoom)
            {
                if (m_ConfRoom != null && !m_ConfRoom.IsDisposed)
                    m_ConfRoom.FocusOnMember(Extension);
            }
        }

        private void AddConferenceRoomRingingTimer(clsConferenceUser User)
        {
            lock (m_lockConfRoom)
            {
                if (m_ConfRoom != null && !m_ConfRoom.IsDisposed)
                    m_ConfRoom.AddRingingTimer(User);
            }
        }

        private void RemoveConferenceRoomRingingTimer(clsConferenceUser User)
        {
            lock (m_lockConfRoom)
            {
                if (m_ConfRoom != null && !m_ConfRoom.IsDisposed)
                    m_ConfRoom.RemoveRingingTimer(User);
            }
        }

        /// <summary>
        /// The room is full: the first member that is not on a call (idle, ended, failed or
        /// unavailable, and not asking to join) leaves its slot to User. False when every member
        /// is active.
        /// </summary>
        private bool KickInactiveConferenceRoomMember(clsConferenceUser User)
        {
            // Works on a copy of the current group. The index i found in the copy is used to
            // replace the member in the shared room data.
            clsConferenceGroup group = new clsConferenceGroup(CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroup());

            for (int i = 0; i < group.Members.Count; i++)
            {
                clsConferenceUser m = group.Members[i];
                // Members still asking to join keep their slot.
                if (m.RequestType == clsConferenceUser.REQUESTTYPE.JOIN && m.RequestOperation == clsConferenceUser.REQUEST_OPER.REQUESTING)
                    continue;

                // A member with a set call ID whose line has neither ended nor failed is on a call
                // and is kept.
                if (m.CheckInitialzedCallID() &&
                    m.ExtensionStatus != CDataStrucMain.LineStatus.LINE_CALLEND &&
                    m.ExtensionStatus != CDataStrucMain.LineStatus.LINE_ERROR)
                    continue;

                // Ringing and Busy members are kept even without a call ID. Everyone else can be
                // replaced, the first in list order going first.
                if (m.ExtensionStatus == CDataStrucMain.LineStatus.Ringing || m.ExtensionStatus == CDataStrucMain.LineStatus.Busy)
                    continue;

                CDebugLog.writeInfo("[CMain][KickInactiveConferenceRoomMember] - " + m.GetSelectedExt(true) + " -> " + User.GetSelectedExt(true));
                // The removed member's ringing timer is stopped before its slot goes to User.
                RemoveConferenceRoomRingingTimer(m);
                CDataBuffer.m_ConferenceData.ConferenceRoomData.ReplaceMemberFromCurrentConfGroup(i, User);

                lock (m_lockConfRoom)
                {
                    if (m_ConfRoom != null && !m_ConfRoom.IsDisposed)
                        m_ConfRoom.RefreshMembers();
                }
                return true;
            }

            return false;
        }

        private void OnConferenceRoomFailedEvent(clsConferenceUser User)
        {
            lock (m_lockConfRoom)
            {
                if (m_ConfRoom != null && !m_ConfRoom.IsDisposed)
                    m_ConfRoom.OnMemberFailed(User);
            }
        }

        private void UpdateConferenceRoomConfGroupFlowStatus(CDataStrucPBXEvent.ConfGroupFlowStatusEvent result)
        {
            // Flow events for any group other than the room's current group are ignored; a null
            // result also returns.
            if (result == null || result.groupNo != CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo)
                return;

            UpdateConferenceRoomMemberFlowStatus(result.callID, result.flowStatus);
        }

        private void UpdateConferenceRoomConfGroupFlowStatus(CDataStructGetListMember.GetConfGroupAttendeeListResult result)
        {
            if (result == null || result.ConfGroupAttendeeList == null)
                return;

            // Each attendee of the current group updates its member by call ID; attendees of other
            // groups are skipped.
            foreach (CDataStructGetListMember.ConfGroupAttendee attendee in result.ConfGroupAttendeeList)
            {
                if (attendee.GroupNo != CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo)
                    continue;

                UpdateConferenceRoomMemberFlowStatus(attendee.CallID, attendee.confFlowStatus);
            }
        }

        private void UpdateConferenceRoomMemberFlowStatus(string CallID, CDataStrucMain.ConfFlowStatus FlowStatus)
        {
            // Members are matched by call ID, so an empty or null ID can match nobody and returns
            // at once.
            if (string.IsNullOrEmpty(CallID))
                return;

            // When no member carried this call ID, nothing is redrawn and the unmute limit is not
            // rechecked.
            if (!CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberFlowStatus(clsConferenceUser.OPERATION.CALLID, CallID, FlowStatus))
                return;

            // A blank user holding only the call ID is filled in by the lookup and then passed to
            // the room window.
            clsConferenceUser user = new clsConferenceUser();
            user.SetCallID(CallID);
            if (CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroupMemberByCallID(user))
                UpdateConferenceRoomMemberStatus(user);

            // A flow change can change how many members talk unmuted, so the limit is checked
            // again after every one.
            CheckIsReachMaximumUnmute();
        }

        /// <summary>
        /// When as many members as the room allows talk unmuted, the others may not be unmuted.
        /// </summary>
        private void CheckIsReachMaximumUnmute()
        {
            // The flag is pushed to every member whether the limit is reached or not, so unmuting
            // becomes possible again once someone mutes.
            bool bReach = CDataBuffer.m_ConferenceData.ConferenceRoomData.IsReachMaximumUnmute;
            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberUnmuteStatus(bReach);

            lock (m_lockConfRoom)
            {
                if (m_ConfRoom != null && !m_ConfRoom.IsDisposed)
                    m_ConfRoom.RefreshMembers();
            }
        }

        /// <summary>
        /// A conference call changed (conferenced event) while its call window is open: the
        /// window shows the conference group's name and flow state.
        /// </summary>
        private void ConferenceWindowUpdate(System.Data.DataRow dtRow, CDataStrucCallStatusEvent.ConferencedEvent result)
        {
            // The row's "id" column is the key into htActiveCalls. Only calls that have an open
            // call window are updated.
            string callID = dtRow["id"].ToString();
            if (!htActiveCalls.ContainsKey(callID))
                return;

            CA.CallControl.CCallControl callWindow = htActiveCalls[callID] as CA.CallControl.CCallControl;
            if (callWindow == null)
                return;

            callWindow.UpdateCallFor();
            UpdateCallControlInfo(callID, false);

            if (myConsole != null)
            {
                // The console, when present, shows the initiator taken from
                // GlobalData.CData.strInitiator.
                myConsole.UpdateConfInitiator(callID, GlobalData.CData.strInitiator);
            }
        }
        #endregion

        #region Conference setting window
        public void OpenConferenceRoomEdit()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new GenericEventHandler(OpenConferenceRoomEdit));
                return;
            }

            // There is only one setting window; it is created, or restored and activated, as with
            // the management window.
            lock (m_lockConfRoomEdit)
            {
                if (m_ConfRoomEdit == null || m_ConfRoomEdit.IsDisposed)
                {
                    CDebugLog.writeInfo("[CMain][OpenConferenceRoomEdit] - New");
                    m_ConfRoomEdit = new ConferenceRoomEdit();
                    m_ConfRoomEdit.FormClosed += ConfRoomEdit_FormClosed;
                    m_ConfRoomEdit.Show();
                }
                else
                {
                    if (m_ConfRoomEdit.WindowState == FormWindowState.Minimized)
                        m_ConfRoomEdit.WindowState = FormWindowState.Normal;
                    m_ConfRoomEdit.Activate();
                }
            }
        }

        private void ConfRoomEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            lock (m_lockConfRoomEdit)
            {
                // The sender is compared with the current field, so a stale window cannot clear a
                // newer one.
                if (ReferenceEquals(sender, m_ConfRoomEdit))
                    m_ConfRoomEdit = null;
            }
        }

        public void CloseConferenceRoomEdit(bool IsForce)
        {
            ConferenceRoomEdit f;
            lock (m_lockConfRoomEdit)
            {
                f = m_ConfRoomEdit;
            }

            if (f == null || f.IsDisposed)
                return;

            // Closes the same way as the other windows: ForceClose when forced, otherwise Close on
            // the window's own thread.
            if (IsForce)
                f.ForceClose();
            else if (f.InvokeRequired)
                f.BeginInvoke(new GenericEventHandler(f.Close));
            else
                f.Close();
        }
        #endregion

        #region Pending join requests (member side)
        /// <summary>
        /// Notes a join request to the room GroupNo of Extension while its login state, address
        /// and port are looked up. One request per extension.
        /// </summary>
        private bool AddJoinInviteInfo(int GroupNo, int ServerType, string Extension, string PBXAccessCode)
        {
            lock (m_lockJoinInviteInfo)
            {
                // Blank and whitespace-only extensions are refused. The check, removal and insert
                // all run under one lock, so they happen together.
                if (string.IsNullOrEmpty(Extension) || string.IsNullOrEmpty(Extension.Trim()))
                    return false;

                // A request from the same extension (compared trimmed) is replaced and moves to
                // the end. For example, the queue [101, 102] with a new 101 becomes [102, 101].
                int i = m_JoinInviteInfo.FindIndex(e => e.Extension.Trim().Equals(Extension.Trim()));
                if (i != -1)
                    m_JoinInviteInfo.RemoveAt(i);

                m_JoinInviteInfo.Add(new JoinInviteInfo(GroupNo, ServerType, Extension.Trim(), PBXAccessCode));
                return true;
            }
        }

        /// <summary>
        /// Takes the oldest pending request into info. False when there is none.
        /// </summary>
        private bool RemoveTopJoinInviteInfo(JoinInviteInfo info)
        {
            lock (m_lockJoinInviteInfo)
            {
                // info is filled by Copy rather than returned, so the caller supplies the object.
                // A null info or an empty queue leaves it untouched and returns false.
                if (info == null || m_JoinInviteInfo.Count == 0)
                    return false;

                info.Copy(m_JoinInviteInfo[0]);
                m_JoinInviteInfo.RemoveAt(0);
                return true;
            }
        }

        /// <summary>
        /// The login state of the oldest pending request came back: a logged-in initiator keeps
        /// its request (its address is asked next) and info gets a copy; otherwise the request is
        /// taken out into info.
        /// </summary>
        private bool UpdateJoinInviteInfoForLoginState(bool IsLogin, JoinInviteInfo info)
        {
            lock (m_lockJoinInviteInfo)
            {
                if (info == null || m_JoinInviteInfo.Count == 0)
                    return false;

                // Only the oldest entry, at index 0, gets the login state, so login answers must
                // come back in the order the requests were asked.
                m_JoinInviteInfo[0].IsLogin = IsLogin;
                info.Copy(m_JoinInviteInfo[0]);
                // A logged-out initiator ends its request here. A logged-in one stays at the head
                // until RemoveTopJoinInviteInfo takes it out.
                if (!IsLogin)
                    m_JoinInviteInfo.RemoveAt(0);
                return true;
            }
        }
        #endregion
    }
}
