using System;
using System.Collections.Generic;

using CA.DataStructure;
using CA.Conference;
using Components.CCustomItems;

namespace CA.DataAccess
{
    /// <summary>
    /// All conference state of CA (CDataBuffer.m_ConferenceData): the room, setting, call,
    /// management and monitor data, the flags the call events read, the saved conference settings
    /// of the user database, and the events that tie the conference windows to CMain.
    /// </summary>
    public class clsConferenceData
    {
        /// <summary>State of the conference this extension started.</summary>
        public enum CONFSTATUS
        {
            STOPPED,
            STARTED
        }

        /// <summary>Ending a conference: the room asked the phone system to drop the calls
        /// (STARTING) and the clear came back (DONE).</summary>
        public enum SHUTDOWNSEQ
        {
            NONE,
            STARTING,
            DONE
        }

        /// <summary>Conference rooms (groups 1 to 8) of the phone system.</summary>
        public const int MAX_CONFERENCE_GROUP = 8;

        /// <summary>Conference feature number dialled to start or join a room.</summary>
        public const int CONFERENCE_FEATURE_NO = 74;

        private object m_lockFlags = new object();

        private clsConferenceRoomData m_ConferenceRoomData = new clsConferenceRoomData();
        private clsConferenceSettingData m_ConferenceSettingData = new clsConferenceSettingData();
        private clsConferenceCallData m_ConferenceCallData = new clsConferenceCallData();
        private clsConferenceManagementData m_ConferenceManagementData = new clsConferenceManagementData();
        private clsConferenceGroupMonitorData m_ConferenceMonitorData = new clsConferenceGroupMonitorData();

        private int m_InitiatorGroupNo = 0;
        private int m_RequestToJoinGroupNo = 0;
        private bool m_IsInitiatorMakeConfCall = false;
        private CONFSTATUS m_ConferenceStatus = CONFSTATUS.STOPPED;
        private SHUTDOWNSEQ m_ShutdownState = SHUTDOWNSEQ.NONE;

        #region Events
        /// <summary>Open / act on a conference window (CMain).</summary>
        public event EventHandler<ConfRoomStruct1> OnConfRoomUI = null;
        /// <summary>Conference windows opened or closed (management window and its room panels).</summary>
        public event EventHandler<ConfManagementStruct2> OnConfManagementWindowEvents = null;
        /// <summary>Room window events (the conference room).</summary>
        public event EventHandler<ConfRoomStruct2> OnConfRoomEvents = null;
        /// <summary>Setting window events (member added from the contact list).</summary>
        public event EventHandler<ConfSettingStruct> OnConfSettingEvents = null;
        /// <summary>Join the room Value1 whose initiator is Value2.</summary>
        public event EventHandler<EventArgs<int, clsConferenceUser>> OnJoinRequest = null;
        /// <summary>Cancel the pending join requests of one side.</summary>
        public event EventHandler<CancelConfAckEventArgs> OnCancelConfAck = null;
        /// <summary>The status of group Value changed.</summary>
        public event EventHandler<EventArgs<int>> OnConfGroupStatusChanged = null;
        #endregion

        #region Sub data
        public clsConferenceRoomData ConferenceRoomData { get { return m_ConferenceRoomData; } }
        public clsConferenceSettingData ConferenceSettingData { get { return m_ConferenceSettingData; } }
        public clsConferenceCallData ConferenceCallData { get { return m_ConferenceCallData; } }
        public clsConferenceManagementData ConferenceManagementData { get { return m_ConferenceManagementData; } }
        public clsConferenceGroupMonitorData ConferenceMonitorData { get { return m_ConferenceMonitorData; } }
        #endregion

        #region Flags
        public int MaxGroup { get { return MAX_CONFERENCE_GROUP; } }

        public bool IsConferenceManagementOpened { get; set; }
        public bool IsConfRoomUIOpened { get; set; }
        public bool IsConfRoomEditUIOpened { get; set; }

        /// <summary>Group number of the room this extension started (0: none).</summary>
        public int InitiatorGroupNo
        {
            get { lock (m_lockFlags) { return m_InitiatorGroupNo; } }
            set { lock (m_lockFlags) { m_InitiatorGroupNo = value; } }
        }

        public CONFSTATUS ConferenceStatus
        {
            get { lock (m_lockFlags) { return m_ConferenceStatus; } }
            set { lock (m_lockFlags) { m_ConferenceStatus = value; } }
        }

        public SHUTDOWNSEQ ShutdownState
        {
            get { lock (m_lockFlags) { return m_ShutdownState; } }
            set { lock (m_lockFlags) { m_ShutdownState = value; } }
        }

        /// <summary>A call event of a conference call is waiting for the group's role check.</summary>
        public bool IsCheckingConfRole { get; set; }
        public int IsCheckingConfRoleGroupNo { get; set; }
        public bool IsCheckingConfMemberPosition { get; set; }

        /// <summary>A conference call set up from a call window (hold, dial, conference) is in progress.</summary>
        public bool IsConfCallStart { get; set; }
        public bool IsConfCallSucceed { get; set; }
        public bool IsConfCallEndUnexpected { get; set; }
        public string IsConfCallEndUnexpectedID { get; set; } = string.Empty;
        public bool IsShowConfFailed { get; set; }
        public string IsShowConfFailedID { get; set; } = string.Empty;

        /// <summary>The last dialled number was the conference feature.</summary>
        public bool IsInitiatorMakeConfCall
        {
            get { lock (m_lockFlags) { return m_IsInitiatorMakeConfCall; } }
        }

        /// <summary>Group of the room whose join request is waiting for its answer (0: none).</summary>
        public int RequestToJoinGroupNo
        {
            get { lock (m_lockFlags) { return m_RequestToJoinGroupNo; } }
        }

        public bool IsRequestingToJoin
        {
            get { lock (m_lockFlags) { return m_RequestToJoinGroupNo != 0; } }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Notes whether the number about to be dialled is the conference feature (a room start or
        /// join), so that the end of that call refreshes the management window.
        /// </summary>
        public void CheckInitiatorMakeConfCall(string DialNumber)
        {
            bool b = false;
            if (!string.IsNullOrEmpty(DialNumber))
            {
                string feature = string.Empty;
                try
                {
                    feature = CA.CallControl.CDialModifier.GetInstance().GetFeatureNum(CONFERENCE_FEATURE_NO);
                }
                catch (Exception ex)
                {
                    LoggerIF.CErrorLog.writeError("[clsConferenceData][CheckInitiatorMakeConfCall] - " + ex.Message);
                }

                if (!string.IsNullOrEmpty(feature) && DialNumber.Trim().StartsWith(feature.Trim()) && DialNumber.Trim().Length > feature.Trim().Length)
                    b = true;
            }

            lock (m_lockFlags)
            {
                m_IsInitiatorMakeConfCall = b;
            }
        }

        public void ResetInitiatorMakeConfCall()
        {
            lock (m_lockFlags)
            {
                m_IsInitiatorMakeConfCall = false;
            }
        }

        public void SetRequestToJoin(int GroupNo)
        {
            lock (m_lockFlags)
            {
                m_RequestToJoinGroupNo = GroupNo;
            }
        }

        public void ResetRequestToJoin()
        {
            lock (m_lockFlags)
            {
                m_RequestToJoinGroupNo = 0;
            }
        }

        /// <summary>
        /// The connection to the phone system was lost: the conference of this extension is over.
        /// </summary>
        public void LANDisconnected()
        {
            lock (m_lockFlags)
            {
                m_InitiatorGroupNo = 0;
                m_RequestToJoinGroupNo = 0;
                m_IsInitiatorMakeConfCall = false;
                m_ConferenceStatus = CONFSTATUS.STOPPED;
                m_ShutdownState = SHUTDOWNSEQ.NONE;
            }

            IsCheckingConfRole = false;
            IsCheckingConfRoleGroupNo = 0;
            IsCheckingConfMemberPosition = false;
            IsConfCallStart = false;
            IsConfCallSucceed = false;
            IsConfCallEndUnexpected = false;
            IsConfCallEndUnexpectedID = string.Empty;
            IsShowConfFailed = false;
            IsShowConfFailedID = string.Empty;

            m_ConferenceManagementData.ClearAllGroups();
            m_ConferenceManagementData.IsStartingConference = false;
            m_ConferenceRoomData.ClearCurrentConfGroupMember();
        }
        #endregion

        #region Saved conference settings (user database)
        /// <summary>
        /// The saved settings of this extension (without their members).
        /// </summary>
        public bool GetAllDBConferenceGroups(List<clsDBConferenceGroup> Groups)
        {
            if (Groups == null)
                return false;

            return CA.DataBase.CCmdManager.GetAllConferenceGroup(Groups);
        }

        /// <summary>
        /// Loads the members of Group (by its ID) into Group.Members.
        /// </summary>
        public bool GetDBConferenceGroupMember(clsDBConferenceGroup Group)
        {
            if (Group == null)
                return false;

            Group.Members.Clear();
            if (Group.ID == 0)
                return false;

            return CA.DataBase.CCmdManager.GetConferenceGroupMember(Group);
        }

        public bool AddDBConferenceGroup(clsDBConferenceGroup Group)
        {
            if (Group == null)
                return false;

            return CA.DataBase.CCmdManager.AddConferenceGroup(Group);
        }

        public bool UpdateDBConferenceGroup(clsDBConferenceGroup Group)
        {
            if (Group == null)
                return false;

            return CA.DataBase.CCmdManager.UpdateConferenceGroup(Group);
        }

        public bool RemoveDBConferenceGroup(int ID)
        {
            if (ID == 0)
                return false;

            return CA.DataBase.CCmdManager.DeleteConferenceGroup(ID);
        }
        #endregion

        #region Triggers
        public void TriggerConfRoomUI(ConfRoomStruct1.EVENTTYPE EventType)
        {
            OnConfRoomUI?.Invoke(this, new ConfRoomStruct1 { EventType = EventType });
        }

        public void TriggerConfManagementWindowEvents(ConfManagementStruct2.EVENTTYPE EventType, ConfManagementStruct2 Info)
        {
            ConfManagementStruct2 e = Info ?? new ConfManagementStruct2();
            e.EventType = EventType;
            OnConfManagementWindowEvents?.Invoke(this, e);
        }

        public void TriggerOnConfRoomEvents(ConfRoomStruct2.EVENTTYPE EventType, ConfRoomStruct2 Info)
        {
            ConfRoomStruct2 e = Info ?? new ConfRoomStruct2();
            e.EventType = EventType;
            OnConfRoomEvents?.Invoke(this, e);
        }

        public void TriggerOnConfSettingEvents(ConfSettingStruct.EVENTTYPE EventType, ConfSettingStruct Info)
        {
            ConfSettingStruct e = Info ?? new ConfSettingStruct();
            e.EventType = EventType;
            OnConfSettingEvents?.Invoke(this, e);
        }

        public void TriggerOnJoinRequest(int GroupNo, clsConferenceUser Initiator)
        {
            OnJoinRequest?.Invoke(this, new EventArgs<int, clsConferenceUser>(GroupNo, new clsConferenceUser(Initiator)));
        }

        public void TriggerOnCancelConfAck(clsConferenceCommToken.RequestorType Requestor)
        {
            OnCancelConfAck?.Invoke(this, new CancelConfAckEventArgs(Requestor));
        }

        public void TriggerConfGroupStatusChanged(int GroupNo)
        {
            OnConfGroupStatusChanged?.Invoke(this, new EventArgs<int>(GroupNo));
        }
        #endregion
    }
}
