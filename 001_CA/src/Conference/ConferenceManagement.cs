/*
 * Shows one panel per conference room and drives both starting and joining a conference from them.
 * Starting a conference is a chain of asynchronous steps: request the group, send the member
 * dialing list, dial the conference feature string, then wait for the make-call result and the
 * call event. Each step's callback acts only while the matching flag set by SetCurrentProcedure is
 * on. Callbacks that arrive off the UI thread are re-posted to it with BeginInvoke, and any
 * failing step resets every flag through the Reset case. Closing the form unhooks the panels,
 * cancels a pending list update and stops the group monitor.
 */
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using CA.CallControl;
using CA.DataAccess;
using CA.DataStructure;
using CA.Main;
using Components.CCustomButton;
using Components.CDialog;
using Components.CForm;
using LoggerIF;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace CA.Conference
{
    /// <summary>
    /// Every control in tableLayoutPanel is expected to be a ConferenceRoomPanel, because most
    /// loops cast with "as" and use the result without a null check. Only GetAllRooms adds controls
    /// there.
    /// </summary>
    public class ConferenceManagement : CABaseForm
    {
        /// <summary>
        /// These delegate types let each public result handler re-post itself to the UI thread
        /// through BeginInvoke with the same arguments.
        /// </summary>
        private delegate void Delegate_UpdateConfManagementWindowOperation(ConfManagementStruct3.EVENTTYPE EventType, ConfManagementStruct3 Info);
        private delegate void Delegate_ConfGroupFunctionListResult(bool bStatus);
        private delegate void Delegate_GetConfGroupResult(CDataStructGetListMember.GetConfGroupListResult result);
        private delegate void Delegate_ConfMakeCallResult(CDataStructCallControl.MakeCall result);
        private delegate void Delegate_ConfCallEventResult(bool IsSucceed);

        /// <summary>
        /// The constructor assigns this field, while RegisterEventHandler(true) assigns the other
        /// four. Each must be set before its handler can be called from another thread, because
        /// that handler passes the field to BeginInvoke.
        /// </summary>
        private Delegate_UpdateConfManagementWindowOperation m_DelUpdateConfManagementWindowOperation;
        private Delegate_ConfGroupFunctionListResult m_DelConfGroupFunctionListResult;
        private Delegate_GetConfGroupResult m_DelGetConfGroupResult;
        private Delegate_ConfMakeCallResult m_DelConfMakeCallResult;
        private Delegate_ConfCallEventResult m_DelConfCallEventResult;

        /// <summary>
        /// The start chain runs GetConfGroup, SetConfInfo, MakeCall, then ConfCallEventResult.
        /// JoinRequest and ResetJoinRequest track a separate join attempt. SetCurrentProcedure has
        /// no case for Reset, so Reset runs its default branch, which clears everything.
        /// </summary>
        private enum StartConfProcedure
        {
            Reset,
            GetConfGroup,
            SetConfInfo,
            MakeCall,
            JoinRequest,
            ResetJoinRequest,
            ConfCallEventResult
        }

        /// <summary>
        /// Each gate flag stays on from its own step until the next step or a Reset. Each of
        /// SetConfInfo, MakeCall and ConfCallEventResult clears the flag of the step before it.
        /// </summary>
        private bool m_StartConfGetConfGroup = false;
        private bool m_StartConfSetConfInfo = false;
        private bool m_StartConfMakeCall = false;
        private bool m_StartConfCallEvent = false;
        /// <summary>
        /// Set to true in OnMakeCallResult whenever the MakeCall step is active, whatever the
        /// result. In this class only the public setter turns it off again.
        /// </summary>
        private bool m_IsMakeCallFromConfManagement = false;
        /// <summary>
        /// While true, UpdateConferenceSettingButton will not re-enable the edit button.
        /// </summary>
        private bool m_IsSendingJoinRequest = false;
        /// <summary>
        /// The group number of the room clicked to start a conference. It is used for the status
        /// messages and the dial string, and it is zeroed by Reset.
        /// </summary>
        private int m_SelectedConfGroupNo = 0;
        /// <summary>
        /// The setting name comes from the clicked panel. OnConfGroupResult resolves it to an entry
        /// in m_DBGroups and copies that entry into m_SelectedConfSetting. The name is cleared at
        /// the SetConfInfo step, and the copied setting is cleared by Reset.
        /// </summary>
        private string m_SelectedConfSettingName = String.Empty;
        private clsDBConferenceGroup m_SelectedConfSetting = new clsDBConferenceGroup();
        /// <summary>
        /// Filled by LoadDBGroups and handed to every room panel.
        /// </summary>
        private List<clsDBConferenceGroup> m_DBGroups = new List<clsDBConferenceGroup>();
        /// <summary>
        /// Set only by ForceClose, so that FormClosed skips StopConfGroupMonitor.
        /// </summary>
        private bool m_IsLanDisconnected = false;
        /// <summary>
        /// Held while GetAllRooms, UpdateConferenceRoomGroupSettings, IsSendingJoinRequest and
        /// ResetConferenceRoomJoinButton walk or rebuild the panel collection.
        /// </summary>
        private object m_LockControl = new object();

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private TableLayoutPanel tblMainBone;
        private Panel pnlSetting;
        private CustomButton btnEditSetting;

        /// <summary>
        /// GetAllRooms must run before LoadDBGroups, because LoadDBGroups pushes the DB groups into
        /// panels that must already exist. The opened flag is set first, before any panel is built.
        /// </summary>
        public ConferenceManagement()
        {
            CDataBuffer.m_ConferenceData.IsConferenceManagementOpened = true;

            InitializeComponent();
            this.InitLanguage();
            GetAllRooms();
            m_DelUpdateConfManagementWindowOperation = UpdateConfManagementWindowOperation;
            LoadDBGroups();
            // False only enables the edit button, unless a room UI is open. It does not reload the
            // groups that were just loaded on the line above.
            UpdateConferenceSettingButton(false);
            this.RegisterEventHandler(true);
            CDebugLog.writeInfo("[ConferenceManagement][ConferenceManagement] - FormLoad");

            this.CShowHidePanelTop = true;
            this.CShowHidePanelLeft = true;
        }

        /// <summary>
        /// Also re-translates each room panel, so a language change reaches the panels as well as
        /// the form's own texts.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();

            this.CTitleText = CConstant.GetInstance.DG_KEYCONFERENCE;
            btnEditSetting.Text = CConstant.GetInstance.CONF_CMW_EDITCONFSETTING;

            foreach (Control ctrl in tableLayoutPanel.Controls)
            {
                if (ctrl is ConferenceRoomPanel)
                {
                    (ctrl as ConferenceRoomPanel).InitLanguage();
                }
            }
        }

        /// <summary>
        /// Only the true branch does anything. It binds the handler delegates that the result
        /// methods use for BeginInvoke.
        /// </summary>
        private void RegisterEventHandler(bool bRegister)
        {
            if (bRegister)
            {
                m_DelConfGroupFunctionListResult = OnConfGroupFunctionListResult;
                m_DelGetConfGroupResult = OnConfGroupResult;
                m_DelConfMakeCallResult = OnMakeCallResult;
                m_DelConfCallEventResult = OnConfCallEventResult;
            }
            else
            {
            }
        }

        /// <summary>
        /// Reads all conference groups from the data buffer into m_DBGroups, then gives the
        /// refreshed list to every panel.
        /// </summary>
        private void LoadDBGroups()
        {
            CDataBuffer.m_ConferenceData.GetAllDBConferenceGroups(m_DBGroups);
            UpdateConferenceRoomGroupSettings();
        }

        /// <summary>
        /// Rebuilds the room list as one single-column row per group, numbering the panels 1 to
        /// MaxGroup. The row percentage uses integer division, so MaxGroup 3 gives 100 / 3 = 33 and
        /// three rows of 33 percent.
        /// </summary>
        private void GetAllRooms()
        {
            lock (this.m_LockControl)
            {
                tableLayoutPanel.Controls.Clear();
                tableLayoutPanel.RowCount = CDataBuffer.m_ConferenceData.MaxGroup;

                float h = (100 / CDataBuffer.m_ConferenceData.MaxGroup);
                for (int i = 0; i < CDataBuffer.m_ConferenceData.MaxGroup; i++)
                {
                    ConferenceRoomPanel ConfRoomPanel = new ConferenceRoomPanel(i + 1);
                    ConfRoomPanel.OnConferenceRoomButtonClicked += OnConferenceRoomButtonClicked;
                    ConfRoomPanel.RegisterEventHandler(true);
                    ConfRoomPanel.BorderStyle = BorderStyle.None;
                    ConfRoomPanel.Dock = DockStyle.Fill;
                    ConfRoomPanel.RefreshInfo();
                    tableLayoutPanel.Controls.Add(ConfRoomPanel, 0, i);
                    RowStyle rs = new RowStyle(SizeType.Percent, h);
                    tableLayoutPanel.RowStyles.Add(rs);
                }
            }
        }

        /// <summary>
        /// The cast assumes every control is a room panel, which holds because only GetAllRooms
        /// adds controls.
        /// </summary>
        private void UpdateConferenceRoomGroupSettings()
        {
            lock (this.m_LockControl)
            {
                foreach (Control ctrl in tableLayoutPanel.Controls)
                {
                    ConferenceRoomPanel ConfRoomPanel = ctrl as ConferenceRoomPanel;
                    ConfRoomPanel.SetDBGroups(m_DBGroups);
                }
            }
        }

        /// <summary>
        /// While the room UI or the room edit UI is open, the button stays disabled and nothing is
        /// reloaded. Otherwise the button is enabled unless a join is pending, and the groups are
        /// reloaded only when IsLoadSetting is true.
        /// </summary>
        private void UpdateConferenceSettingButton(bool IsLoadSetting)
        {
            if (CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened || CDataBuffer.m_ConferenceData.IsConfRoomUIOpened)
            {
                btnEditSetting.Enabled = false;
            }
            else
            {
                if (!m_IsSendingJoinRequest)
                {
                    btnEditSetting.Enabled = true;
                }
                if (IsLoadSetting)
                {
                    LoadDBGroups();
                }
            }
        }

        /// <summary>
        /// Returns true if any panel other than GroupNo has its join button clicked. Panels are
        /// numbered from 1, so passing -1 excludes none of them and asks whether any join is
        /// pending at all.
        /// </summary>
        private bool IsSendingJoinRequest(int GroupNo)
        {
            lock (this.m_LockControl)
            {
                foreach (Control ctrl in tableLayoutPanel.Controls)
                {
                    ConferenceRoomPanel ConfRoomPanel = ctrl as ConferenceRoomPanel;
                    if (ConfRoomPanel.IsJoinButtonClicked == true &&
                        ConfRoomPanel.GroupNo != GroupNo)
                    {
                        CDebugLog.writeInfo("[ConferenceManagement][IsSendingJoinRequest] - Other join request exist");
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// e.Value1 is the room's group number and e.Value2 is the setting name passed on to the
        /// start chain. A group number unknown to the data buffer is ignored, as is any status
        /// other than Idle or Conference.
        /// </summary>
        private void OnConferenceRoomButtonClicked(object sender, Components.CCustomItems.EventArgs<int, string> e)
        {
            clsConferenceGroup ActiveGroup = new clsConferenceGroup();
            if (!CDataBuffer.m_ConferenceData.ConferenceManagementData.GetGroupByID(e.Value1, ActiveGroup))
            {
                return;
            }

            switch (ActiveGroup.Status)
            {
                case CDataStrucMain.ConfGroupStatus.Idle:
                    {
                        CDebugLog.writeInfo("[ConferenceManagement][OnConferenceRoomButtonClicked] - Start Conference");
                        // A pending join request on any room blocks starting a new conference.
                        if (IsSendingJoinRequest(-1))
                        {
                            return;
                        }
                        // The GetConfGroup flag must be on before the request is queued, or
                        // OnConfGroupResult would drop the reply. The arguments must be in the
                        // order name, then group number, to match the casts in
                        // SetCurrentProcedure.
                        SetCurrentProcedure(StartConfProcedure.GetConfGroup, e.Value2, e.Value1);
                        CDataBuffer.m_RequestManagerData.AddConfGroupRequest(e.Value1);
                    }
                    break;
                case CDataStrucMain.ConfGroupStatus.Conference:
                    {
                        CDebugLog.writeInfo("[ConferenceManagement][OnConferenceRoomButtonClicked] - Join Conference");
                        // A join is sent only when no active call is in the group, no incoming
                        // call is in it, and no other room has a join pending. The group match
                        // compares the trimmed dcConfGroupNo text with the number as a string, for
                        // example "4" against 4.
                        bool bIsProcess = false;
                        if (CClsCallControl.dtblActiveCall != null)
                        {
                            foreach (DataRow row in CClsCallControl.dtblActiveCall.Rows)
                            {
                                if (row["dcConfGroupNo"].ToString().Trim().Equals(e.Value1.ToString()))
                                {
                                    CDebugLog.writeInfo("[ConferenceManagement][OnConferenceRoomButtonClicked] - Join Conference - ActiveCall exist");
                                    bIsProcess = true;
                                    break;
                                }
                            }
                        }
                        if (!bIsProcess)
                        {
                            if (CClsCallControl.dtblIncomingCall != null)
                            {
                                foreach (DataRow row in CClsCallControl.dtblIncomingCall.Rows)
                                {
                                    if (row["dcConfGroupNo"].ToString().Trim().Equals(e.Value1.ToString()))
                                    {
                                        CDebugLog.writeInfo("[ConferenceManagement][OnConferenceRoomButtonClicked] - Join Conference - IncomingCall exist");
                                        bIsProcess = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (!bIsProcess)
                        {
                            bIsProcess = IsSendingJoinRequest(e.Value1);
                        }
                        if (!bIsProcess)
                        {
                            SetCurrentProcedure(StartConfProcedure.JoinRequest);
                            CDataBuffer.m_ConferenceData.TriggerOnJoinRequest(e.Value1, ActiveGroup.Initiator);
                        }
                        else
                        {
                            // When any of these checks hits, the join is not sent and the room's
                            // clicked state is cleared instead.
                            ResetConferenceRoomJoinButton(e.Value1);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Panels are unhooked and released first, so no click can restart the chain while the form
        /// closes.
        /// </summary>
        private void ConferenceManagement_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (Control ctrl in tableLayoutPanel.Controls)
            {
                ConferenceRoomPanel ConfRoomPanel = ctrl as ConferenceRoomPanel;
                ConfRoomPanel.OnConferenceRoomButtonClicked -= OnConferenceRoomButtonClicked;
                ConfRoomPanel.ReleaseAllResources();
                ConfRoomPanel.RegisterEventHandler(false);
            }

            CDataBuffer.m_ConferenceData.ConferenceManagementData.IsStartingConference = false;

            // If the member list was sent and its result has not yet arrived, the server-side
            // update is cancelled. This 50 ms pause runs on the UI thread.
            if (m_StartConfSetConfInfo)
            {
                CClientEngineClientIF.CancelSetConfGroupFunctionList();
                Thread.Sleep(50);
            }
            CDataBuffer.m_ConferenceData.TriggerOnCancelConfAck(clsConferenceCommToken.RequestorType.Member);
            CDataBuffer.m_ConferenceData.ResetRequestToJoin();

            CDebugLog.writeInfo("[ConferenceManagement][ConferenceManagement] - FormClosing");
        }

        /// <summary>
        /// The server monitor is stopped only if RemoveMonitor returns true for this window's
        /// registration and the form was not closed through ForceClose.
        /// </summary>
        private void ConferenceManagement_FormClosed(object sender, FormClosedEventArgs e)
        {
            CDataBuffer.m_ConferenceData.IsConferenceManagementOpened = false;

            CDataBuffer.m_ConferenceData.ConferenceManagementData.ClearAllGroups();
            if (CDataBuffer.m_ConferenceData.ConferenceMonitorData.RemoveMonitor(clsConferenceGroupMonitorData.MonitorFrom.ConferenceManagement, ""))
            {
                if (!m_IsLanDisconnected)
                {
                    CClientEngineClientIF.StopConfGroupMonitor(CDataBuffer.strExt);
                }
            }
            CDataBuffer.m_CommonData.TriggerOnGarbageCollector(GarbageCollectorEventArgs.CollectType.ConferenceManagement);
            CDebugLog.writeInfo("[ConferenceManagement][ConferenceManagement] - FormClosed");
        }

        /// <summary>
        /// Runs on the UI thread, re-posting itself if needed. It refreshes every panel, and when
        /// Info is given, it sets the status text of the panel whose group matches Info.GroupNo. If
        /// no STARTREQ or STARTRSP touched a matching panel, bIsAllIdle stays true and the edit
        /// button and DB groups are updated at the end.
        /// </summary>
        public void UpdateConfManagementWindowOperation(ConfManagementStruct3.EVENTTYPE EventType, ConfManagementStruct3 Info)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelUpdateConfManagementWindowOperation, EventType, Info);
            }
            else
            {
                CDebugLog.writeInfo("[ConferenceManagement][UpdateConfManagementWindowOperation]");

                // A DELAYREFRESH event blocks the UI thread before the refresh: 800 ms in server
                // mode, 100 ms otherwise.
                if (EventType == ConfManagementStruct3.EVENTTYPE.DELAYREFRESH)
                {
                    if (CDataBuffer.boIsServerMode)
                        Thread.Sleep(800);
                    else
                        Thread.Sleep(100);
                }

                // An accepted join request marks a join as pending before the panels are scanned,
                // even if no panel matches the group.
                if (EventType == ConfManagementStruct3.EVENTTYPE.JOINREQ && Info != null &&
                    Info.Token.Result == clsConferenceCommToken.ResultType.OK)
                {
                    SetCurrentProcedure(StartConfProcedure.JoinRequest);
                }

                bool bIsAllIdle = true;
                foreach (Control ctrl in tableLayoutPanel.Controls)
                {
                    // An exception from one panel is logged, and the loop goes on with the next
                    // panel.
                    try
                    {
                        ConferenceRoomPanel ConfRoomPanel = ctrl as ConferenceRoomPanel;
                        ConfRoomPanel.RefreshInfo();

                        if (Info == null)
                        {
                            continue;
                        }

                        if (ConfRoomPanel.GroupNo == Info.GroupNo)
                        {
                            switch (EventType)
                            {
                                case ConfManagementStruct3.EVENTTYPE.JOINREQ:
                                    if (Info.Token.Result == clsConferenceCommToken.ResultType.OK)
                                    {
                                        ConfRoomPanel.StatusMessage = CConstant.GetInstance.CONF_DEFAULT_PLEASEWAIT;
                                    }
                                    else
                                    {
                                        ConfRoomPanel.StatusMessage = string.Empty;
                                        SetCurrentProcedure(StartConfProcedure.ResetJoinRequest);
                                    }
                                    break;
                                case ConfManagementStruct3.EVENTTYPE.JOINRSP:
                                    ConfRoomPanel.StatusMessage = string.Empty;
                                    SetCurrentProcedure(StartConfProcedure.ResetJoinRequest);
                                    // A successful join response closes this window.
                                    if (Info.Token.Result == clsConferenceCommToken.ResultType.OK)
                                    {
                                        this.Close();
                                    }
                                    break;
                                case ConfManagementStruct3.EVENTTYPE.STARTREQ:
                                    ConfRoomPanel.StatusMessage = CConstant.GetInstance.CONF_DEFAULT_PLEASEWAIT;
                                    bIsAllIdle = false;
                                    break;
                                case ConfManagementStruct3.EVENTTYPE.STARTRSP:
                                    ConfRoomPanel.StatusMessage = string.Empty;
                                    bIsAllIdle = false;
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CErrorLog.writeError($"[ConferenceManagement][UpdateConfManagementWindowOperation] - {ex.Message}");
                    }
                }

                if (bIsAllIdle)
                {
                    UpdateConferenceSettingButton(true);
                }
            }
        }

        /// <summary>
        /// Only raises the event that opens the conference room editor. The window itself does
        /// nothing else here.
        /// </summary>
        private void btnEditSetting_Click(object sender, EventArgs e)
        {
            CDataBuffer.m_ConferenceData.TriggerConfRoomUI(ConfRoomStruct1.EVENTTYPE.OPENCONFEDIT);
        }

        /// <summary>
        /// Acts only during the GetConfGroup step. A RequestComplete reply is ignored, and the step
        /// keeps waiting. Any reply other than LinkResult with a non-empty list resets the chain
        /// and shows the server-busy message. Only the first group in the list is used.
        /// </summary>
        public void OnConfGroupResult(CDataStructGetListMember.GetConfGroupListResult result)
        {
            if (InvokeRequired)
            {
                BeginInvoke(m_DelGetConfGroupResult, result);
            }
            else
            {
                if (!m_StartConfGetConfGroup)
                {
                    return;
                }

                if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
                {
                    return;
                }

                if (result.reqResult != CDataStrucMain.RequestCommonResult.LinkResult ||
                    result.ConfGroupList == null ||
                    result.ConfGroupList.Count == 0)
                {
                    SetCurrentProcedure(StartConfProcedure.Reset);
                    ShowMessageBox(CConstant.GetInstance.CONF_CMW_SERVERBUSY, CMessageBox.buttontype.OKOnly, CMessageBox.iconType.Information);
                    return;
                }

                // The first DB group whose trimmed name equals the trimmed selected name is
                // copied. The member list is then loaded into that copy.
                foreach (clsDBConferenceGroup DbGroup in m_DBGroups)
                {
                    if (DbGroup.Name.Trim().Equals(m_SelectedConfSettingName.Trim()))
                    {
                        m_SelectedConfSetting.Copy(DbGroup);
                        break;
                    }
                }

                CDataBuffer.m_ConferenceData.GetDBConferenceGroupMember(m_SelectedConfSetting);

                // In sequential-ringing mode at most 7 members are allowed. With 8 members, the
                // chain resets and the exceed-member message is shown.
                if (result.ConfGroupList[0].GroupMode == CDataStrucMain.GroupCallMode.SequentialRinging &&
                    m_SelectedConfSetting.Members.Count > 7)
                {
                    SetCurrentProcedure(StartConfProcedure.Reset);
                    ShowMessageBox(CConstant.GetInstance.CONF_CMW_EXCEEDMEMBER, CMessageBox.buttontype.OKOnly, CMessageBox.iconType.Information);
                    return;
                }

                // The list holds one entry for the group itself with LocationNo -1, then one entry
                // per member with LocationNo 0 to n-1. For example, 3 members give 4 entries with
                // LocationNo -1, 0, 1 and 2.
                SetCurrentProcedure(StartConfProcedure.SetConfInfo);
                List<CDataStrucMain.ConfGroupFunction> ConfGroupFunctionList = new List<CDataStrucMain.ConfGroupFunction>();
                CDataStrucMain.ConfGroupFunction params_ = new CDataStrucMain.ConfGroupFunction();
                params_.GroupType = CDataStrucMain.ConfGroupType.Conference;
                params_.LocationNo = -1;
                params_.GroupNo = result.ConfGroupList[0].GroupNo;
                ConfGroupFunctionList.Add(params_);
                for (int Index = 0; Index < m_SelectedConfSetting.Members.Count; Index++)
                {
                    params_ = new CDataStrucMain.ConfGroupFunction();
                    params_.GroupType = CDataStrucMain.ConfGroupType.Conference;
                    params_.LocationNo = Index;
                    params_.GroupNo = result.ConfGroupList[0].GroupNo;

                    // A member with a non-empty PBX access code gets feature number 4 placed
                    // before their selected extension.
                    if (string.IsNullOrEmpty(m_SelectedConfSetting.Members[Index].PBXAccessCode.Trim()))
                        params_.DialingNumber = m_SelectedConfSetting.Members[Index].GetSelectedExt(false);
                    else
                        params_.DialingNumber = $"{CDialModifier.GetInstance().GetFeatureNum(4)}{m_SelectedConfSetting.Members[Index].GetSelectedExt(false)}";

                    ConfGroupFunctionList.Add(params_);
                }

                // A send that fails at once is handled like a failed result. The SetConfInfo flag
                // is already on at this point, so that handler does not ignore the call.
                if (!CClientEngineClientIF.SetConfGroupFunctionList(CDataBuffer.strExt, ConfGroupFunctionList))
                {
                    OnConfGroupFunctionListResult(false);
                    return;
                }
            }
        }

        /// <summary>
        /// The owner is set only while this form is not disposed. The dialog is then closed and
        /// disposed once showMsg returns.
        /// </summary>
        private void ShowMessageBox(string Msg, CMessageBox.buttontype buttonType, CMessageBox.iconType iconType)
        {
            CMessageBox messageBoxDialog = new CMessageBox();
            if (!this.IsDisposed)
            {
                messageBoxDialog.Owner = this;
            }
            messageBoxDialog.StartPosition = FormStartPosition.CenterParent;
            messageBoxDialog.showMsg(Msg, buttonType, CConstant.GetInstance.CA_APPNAME, iconType);
            messageBoxDialog.Close();
            messageBoxDialog.Dispose();
            messageBoxDialog = null;
        }

        /// <summary>
        /// Advances or resets the start chain and the join state. GetConfGroup expects infos[0] to
        /// be a string and infos[1] an int, and other types throw InvalidCastException at the cast.
        /// </summary>
        private void SetCurrentProcedure(StartConfProcedure CurrentProcedure, params object[] infos)
        {
            switch (CurrentProcedure)
            {
                // Marks the conference as starting, disables the edit button and shows the wait
                // text on the selected room through a STARTREQ update.
                case StartConfProcedure.GetConfGroup:
                    m_StartConfGetConfGroup = true;
                    m_SelectedConfSettingName = (string)infos[0];
                    m_SelectedConfGroupNo = (int)infos[1];
                    CDataBuffer.m_ConferenceData.ConferenceManagementData.IsStartingConference = true;
                    btnEditSetting.Enabled = false;
                    ConfManagementStruct3 NewInfo = new ConfManagementStruct3();
                    NewInfo.Token = null;
                    NewInfo.GroupNo = m_SelectedConfGroupNo;
                    UpdateConfManagementWindowOperation(ConfManagementStruct3.EVENTTYPE.STARTREQ, NewInfo);
                    break;
                case StartConfProcedure.SetConfInfo:
                    m_StartConfSetConfInfo = true;
                    m_StartConfGetConfGroup = false;
                    m_SelectedConfSettingName = String.Empty;
                    break;
                case StartConfProcedure.MakeCall:
                    m_StartConfMakeCall = true;
                    m_StartConfSetConfInfo = false;
                    break;
                case StartConfProcedure.JoinRequest:
                    btnEditSetting.Enabled = false;
                    m_IsSendingJoinRequest = true;
                    break;
                // Re-enables the edit button only if the room edit UI is closed. This check does
                // not look at the room UI.
                case StartConfProcedure.ResetJoinRequest:
                    m_IsSendingJoinRequest = false;
                    if (!CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened)
                        btnEditSetting.Enabled = true;
                    break;
                case StartConfProcedure.ConfCallEventResult:
                    m_StartConfCallEvent = true;
                    m_StartConfMakeCall = false;
                    break;
                // Info is built before the fields are cleared, so it still carries the selected
                // group number. A start in progress gets a STARTRSP update that clears that room's
                // wait text; otherwise the rooms get a plain REFRESH. The edit button is then
                // enabled in every case.
                default:
                    ConfManagementStruct3 Info = new ConfManagementStruct3();
                    Info.Token = null;
                    Info.GroupNo = m_SelectedConfGroupNo;
                    if (CDataBuffer.m_ConferenceData.ConferenceManagementData.IsStartingConference)
                    {
                        CDataBuffer.m_ConferenceData.ConferenceManagementData.IsStartingConference = false;
                        UpdateConfManagementWindowOperation(ConfManagementStruct3.EVENTTYPE.STARTRSP, Info);
                    }
                    else
                    {
                        UpdateConfManagementWindowOperation(ConfManagementStruct3.EVENTTYPE.REFRESH, null);
                    }
                    m_StartConfGetConfGroup = false;
                    m_StartConfSetConfInfo = false;
                    m_StartConfMakeCall = false;
                    m_StartConfCallEvent = false;
                    m_SelectedConfGroupNo = 0;
                    m_SelectedConfSettingName = String.Empty;
                    m_SelectedConfSetting.Clear();
                    btnEditSetting.Enabled = true;
                    m_IsSendingJoinRequest = false;
                    break;
            }
        }

        /// <summary>
        /// Acts only during the SetConfInfo step. On success it moves to MakeCall and dials feature
        /// number 74, then the group number, then either the PIN and "#" or "*#". On failure it
        /// resets the chain and shows the admin message.
        /// </summary>
        public void OnConfGroupFunctionListResult(bool bStatus)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelConfGroupFunctionListResult, bStatus);
            }
            else
            {
                if (!m_StartConfSetConfInfo)
                {
                    return;
                }

                if (bStatus)
                {
                    SetCurrentProcedure(StartConfProcedure.MakeCall);
                    String FullDialString = String.Empty;
                    String GroupNo = String.Empty;
                    // The PBX types listed pad the group number to two digits, so group 5 becomes
                    // "05". Every other type uses "5".
                    switch (CDataBuffer.PBX_Type)
                    {
                        case CDataStrucMain.PBXType.AvayaDefinity:
                        case CDataStrucMain.PBXType.AvayaIPOffice:
                        case CDataStrucMain.PBXType.LorvolinTDA:
                        case CDataStrucMain.PBXType.LorvolinNS:
                            GroupNo = $"{m_SelectedConfGroupNo:00}";
                            break;
                        default:
                            GroupNo = $"{m_SelectedConfGroupNo}";
                            break;
                    }
                    // With joining allowed, group 5, PIN "1234" and a non-padding PBX type, the
                    // string is feature number 74 followed by "51234#".
                    if (m_SelectedConfSetting.IsAllowJoin)
                    {
                        FullDialString = CDialModifier.GetInstance().GetFeatureNum(74) + GroupNo + m_SelectedConfSetting.PIN.Trim() + "#";
                    }
                    else
                    {
                        FullDialString = CDialModifier.GetInstance().GetFeatureNum(74) + GroupNo + "*#";
                    }

                    CDataBuffer.m_ConferenceData.CheckInitiatorMakeConfCall(FullDialString.Trim());
                    CDataBuffer.MakeCall(CDataBuffer.strExt, FullDialString.Trim());
                }
                else
                {
                    SetCurrentProcedure(StartConfProcedure.Reset);
                    String ErrMsg = CConstant.GetInstance.CONF_CMW_ADMINSETTINGUPDATE + CConstant.GetInstance.CONF_CMW_CONTACTADMIN;
                    ShowMessageBox(ErrMsg, CMessageBox.buttontype.OKOnly, CMessageBox.iconType.Information);
                }
            }
        }

        /// <summary>
        /// Acts only during the MakeCall step.
        /// </summary>
        public void OnMakeCallResult(CDataStructCallControl.MakeCall result)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelConfMakeCallResult, result);
            }
            else
            {
                if (!m_StartConfMakeCall)
                {
                    return;
                }

                m_IsMakeCallFromConfManagement = true;
                // Only a completed request moves the chain on to waiting for the call event. Every
                // other value resets the chain and shows the server-busy message.
                if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
                {
                    // The selected setting is handed to the conference room data before the chain
                    // advances to waiting for the call event.
                    CDataBuffer.m_ConferenceData.ConferenceRoomData.SetSelectedConfSetting(m_SelectedConfSetting);
                    SetCurrentProcedure(StartConfProcedure.ConfCallEventResult);
                }
                else
                {
                    SetCurrentProcedure(StartConfProcedure.Reset);
                    String ErrMsg = CConstant.GetInstance.CONF_CMW_SERVERBUSY;
                    ShowMessageBox(ErrMsg, CMessageBox.buttontype.OKOnly, CMessageBox.iconType.Information);
                }
            }
        }

        /// <summary>
        /// Lets other code read and clear the flag that OnMakeCallResult sets.
        /// </summary>
        public bool IsMakeCallFromConfManagement
        {
            get { return m_IsMakeCallFromConfManagement; }
            set { m_IsMakeCallFromConfManagement = value; }
        }

        /// <summary>
        /// Clears the clicked state of the first panel with this group number. It then always ends
        /// the pending join state, even if no panel matched.
        /// </summary>
        public void ResetConferenceRoomJoinButton(int GroupNo)
        {
            lock (this.m_LockControl)
            {
                foreach (Control ctrl in tableLayoutPanel.Controls)
                {
                    ConferenceRoomPanel ConfRoomPanel = ctrl as ConferenceRoomPanel;
                    if (ConfRoomPanel.GroupNo == GroupNo)
                    {
                        ConfRoomPanel.ResetJoinClickedState();
                        break;
                    }
                }
            }
            SetCurrentProcedure(StartConfProcedure.ResetJoinRequest);
        }

        /// <summary>
        /// The LAN flag is set before Close, so FormClosed sees it and does not call
        /// StopConfGroupMonitor.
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
                Close();
            }
        }

        /// <summary>
        /// Acts only while waiting for the call event. A failure resets the chain and shows the
        /// server-busy message. A success leaves the flag on, and IsStartConfCallEvent reports that
        /// flag.
        /// </summary>
        public void OnConfCallEventResult(bool bIsSucceed)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelConfCallEventResult, bIsSucceed);
            }
            else
            {
                if (!m_StartConfCallEvent)
                {
                    return;
                }

                if (!bIsSucceed)
                {
                    SetCurrentProcedure(StartConfProcedure.Reset);
                    String ErrMsg = CConstant.GetInstance.CONF_CMW_SERVERBUSY;
                    ShowMessageBox(ErrMsg, CMessageBox.buttontype.OKOnly, CMessageBox.iconType.Information);
                }
            }
        }

        public bool IsStartConfCallEvent
        {
            get { return m_StartConfCallEvent; }
        }

        /// <summary>
        /// The form grows 35 pixels taller, and every top-level control moves down by the same 35
        /// pixels. The exact type check refreshes only panels that are exactly ConferenceRoomPanel.
        /// </summary>
        private void ConferenceManagement_Load(object sender, EventArgs e)
        {
            this.Height = this.Height + 35;


            foreach (Control i in this.Controls)
            {
                i.Top = i.Top + 35; 
            }

            foreach (Control ctrl in tableLayoutPanel.Controls)
            {
                if (ctrl.GetType() == typeof(ConferenceRoomPanel))
                {
                    ((ConferenceRoomPanel)ctrl).RefreshInfo();
                }
            }

        }

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// form dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConferenceManagement));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tblMainBone = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSetting = new System.Windows.Forms.Panel();
            this.btnEditSetting = new Components.CCustomButton.CustomButton();
            this.tblMainBone.SuspendLayout();
            this.pnlSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Font = new System.Drawing.Font(CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 37);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Size = new System.Drawing.Size(443, 471);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // tblMainBone
            // 
            this.tblMainBone.ColumnCount = 1;
            this.tblMainBone.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMainBone.Controls.Add(this.tableLayoutPanel, 0, 1);
            this.tblMainBone.Controls.Add(this.pnlSetting, 0, 0);
            this.tblMainBone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMainBone.Font = new System.Drawing.Font(CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tblMainBone.Location = new System.Drawing.Point(1, 36);
            this.tblMainBone.Name = "tblMainBone";
            this.tblMainBone.RowCount = 2;
            this.tblMainBone.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMainBone.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMainBone.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblMainBone.Size = new System.Drawing.Size(443, 508);
            this.tblMainBone.TabIndex = 1;
            // 
            // pnlSetting
            // 
            this.pnlSetting.AutoSize = true;
            this.pnlSetting.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSetting.Controls.Add(this.btnEditSetting);
            this.pnlSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSetting.Font = new System.Drawing.Font(CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlSetting.Location = new System.Drawing.Point(3, 3);
            this.pnlSetting.Name = "pnlSetting";
            this.pnlSetting.Size = new System.Drawing.Size(437, 31);
            this.pnlSetting.TabIndex = 1;
            // 
            // btnEditSetting
            // 
            this.btnEditSetting.AutoSize = true;
            this.btnEditSetting.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEditSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnEditSetting.CBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnEditSetting.CBackColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.btnEditSetting.CBackColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.btnEditSetting.CBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(110)))), ((int)(((byte)(110)))));
            this.btnEditSetting.CBorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.btnEditSetting.CBorderColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.btnEditSetting.CBorderVisible = true;
            this.btnEditSetting.CDisableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnEditSetting.CDisableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(110)))), ((int)(((byte)(110)))));
            this.btnEditSetting.CDisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.btnEditSetting.CForceColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEditSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditSetting.Font = new System.Drawing.Font(CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditSetting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEditSetting.Location = new System.Drawing.Point(3, 3);
            this.btnEditSetting.Name = "btnEditSetting";
            this.btnEditSetting.Size = new System.Drawing.Size(131, 25);
            this.btnEditSetting.TabIndex = 0;
            this.btnEditSetting.Text = "&Edit Conference Setting";
            this.btnEditSetting.UseVisualStyleBackColor = true;
            this.btnEditSetting.Click += new System.EventHandler(this.btnEditSetting_Click);
            // 
            // ConferenceManagement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(445, 545);
            this.Controls.Add(this.tblMainBone);
            this.CShowHideTitleBar = true;
            this.Font = new System.Drawing.Font(CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(445, 545);
            this.Name = "ConferenceManagement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conference";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConferenceManagement_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConferenceManagement_FormClosed);
            this.Load += new System.EventHandler(this.ConferenceManagement_Load);
            this.Controls.SetChildIndex(this.tblMainBone, 0);
            this.tblMainBone.ResumeLayout(false);
            this.tblMainBone.PerformLayout();
            this.pnlSetting.ResumeLayout(false);
            this.pnlSetting.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
