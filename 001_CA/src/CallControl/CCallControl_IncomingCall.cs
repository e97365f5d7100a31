using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CA.Main;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using LoggerIF;

namespace CA.CallControl
{
    /// <summary>
    /// The window of a call ringing at this extension: who calls, for whom, on which line, with
    /// the buttons to answer it, refuse it, chat with the caller or open the door (door phones).
    /// CMain makes one per ringing call and keeps it in htIncomingCalls; it closes when the
    /// call leaves the incoming table.
    /// </summary>
    public partial class CCallControl_IncomingCall : CBaseCallControl
    {
        public delegate void DelSetDoorButton(string strCallID);

        #region Fields
        /// <summary>The ringing call.</summary>
        public string CallID = string.Empty;
        /// <summary>Caller's number, call type, name and the call's conference group (0: none).</summary>
        public string strCallingNum = string.Empty;
        public string strCallType = "Phone";
        public string strCallerName = string.Empty;
        public int m_ConfGroupID = 0;
        /// <summary>Main window the incoming window belongs to.</summary>
        public IntPtr parentHWnd = IntPtr.Zero;
        /// <summary>The window was shown (it is shown again when the main window comes back).</summary>
        public bool BShown = false;
        private string m_strEventCause;
        private object m_FunctionKey;
        private DelSetDoorButton m_DelSetDoorButton = null;

        /// <summary>The address-book look-up found the caller's name: (call id, name).</summary>
        public event EventHandler<EventArgs<string, string>> outlookNameObtain;
        /// <summary>State of ringing calls for the mail-client add-in (all incoming windows).</summary>
        public static event EventHandler<EventArgs<CallControlInfo>> CallStatusChanged;
        #endregion

        public CCallControl_IncomingCall(string strCallID, string strEventCause, object functionKey)
        {
            InitializeComponent();
            this.CallID = strCallID;
            this.m_strEventCause = strEventCause;
            this.m_FunctionKey = functionKey;
            UpdateIncomingCallInfo();
            SetupCallControlView();
        }

        /// <summary>The window shows without taking the focus.</summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        #region Public interface
        /// <summary>Reads the ringing call's row again and shows caller, call-for, direct-in and line.</summary>
        public void UpdateIncomingCallInfo()
        {
            try
            {
                DataRow dr = CClsCallControl.dtblIncomingCall.Rows.Find(this.CallID);
                if (dr == null)
                    return;
                this.strCallingNum = dr["dcCallExtension"].ToString();
                this.strCallType = string.IsNullOrEmpty(dr["dcCallType"].ToString()) ? "Phone" : dr["dcCallType"].ToString();
                int.TryParse(dr["dcConfGroupNo"].ToString(), out this.m_ConfGroupID);

                string strName = CClsCallControl.GetCallerName(this.strCallingNum, this.strCallType, null);
                if (string.IsNullOrEmpty(strName))
                {
                    strName = !string.IsNullOrEmpty(dr["dcOutLookName"].ToString()) ? dr["dcOutLookName"].ToString() : dr["dcOutsideCallerName"].ToString();
                }
                this.strCallerName = strName ?? string.Empty;

                this.lblCallStatus.Text = CConstant.GetInstance.LB_RINGING;
                this.lblContactName.Text = this.strCallerName;
                this.lblCallExtension.Text = this.strCallingNum;
                this.lblCallFor.Text = (m_ConfGroupID != 0) ? dr["dcConfGroupName"].ToString() : dr["dcCallfor"].ToString();
                this.lblDirectIn.Text = dr["dcDDIName"].ToString();
                this.lblCOLine.Text = dr["dcCallTrunkUsed"].ToString() == "External" ? CClsCallControl.GetCOLineInfo(dr["dcAssociatedDevice"].ToString(), true) : string.Empty;
                this.callFor.Visible = this.lblCallFor.Visible = !string.IsNullOrEmpty(this.lblCallFor.Text);
                this.directIn.Visible = this.lblDirectIn.Visible = !string.IsNullOrEmpty(this.lblDirectIn.Text);
                this.outsideLine.Visible = this.lblCOLine.Visible = !string.IsNullOrEmpty(this.lblCOLine.Text);
                this.CTitleText = this.strCallerName.Length > 0 ? this.strCallerName : this.strCallingNum;
                this.tsArrOpenDoor.Visible = (this.strCallType == "Doorphone");
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CCallControl_IncomingCall - UpdateIncomingCallInfo] " + ex.Message);
            }
        }

        /// <summary>Shows the call-for text again (conference group name or forwarding party).</summary>
        public void UpdateCallFor()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new CA.Main.GenericEventHandler(UpdateCallFor));
                return;
            }
            UpdateIncomingCallInfo();
        }

        /// <summary>Shows the window on top without taking the focus.</summary>
        public void ShowInactiveTopmost()
        {
            this.TopMost = true;
            this.Show();
            this.BShown = true;
        }

        public void Register_SetDoorButtonDelegate(DelSetDoorButton del)
        {
            this.m_DelSetDoorButton = del;
        }

        /// <summary>A door phone rings: the main window's door button is set for this call.</summary>
        public void EnableDoorPhone()
        {
            if (this.strCallType == "Doorphone" && m_DelSetDoorButton != null)
            {
                m_DelSetDoorButton(this.CallID);
            }
        }

        /// <summary>Chat is offered for an internal caller; the phone system is asked whether it is logged in to a CA.</summary>
        public void StartChatCondition()
        {
            DataRow dr = CClsCallControl.dtblIncomingCall.Rows.Find(this.CallID);
            bool bInternal = dr != null && dr["dcCallTrunkUsed"].ToString() == "Internal";
            if (bInternal && this.strCallType == "Phone" && !CDataBuffer.IsChatDisable && CClsCallControl.GetCallControlInstance().IsFromExt(this.strCallingNum))
            {
                CClsCallControl.GetCallControlInstance().CheckCAStatusList(this.strCallingNum, CDataStrucServerInfor.serverType.ownServer);
                this.tsArrStartChat.Visible = true;
            }
            else
            {
                this.tsArrStartChat.Visible = false;
            }
        }

        /// <summary>Toolbar with texts (list view) or icons only (icon view), as the options say.</summary>
        public void SetupCallControlView()
        {
            int iViewType = 0;
            if (CDataBuffer.dtblOption != null && CDataBuffer.dtblOption.Rows.Count > 0
                && CDataBuffer.dtblOption.Columns.Contains("CC_DiplayMode") && CDataBuffer.dtblOption.Rows[0]["CC_DiplayMode"] != DBNull.Value)
            {
                iViewType = Convert.ToInt32(CDataBuffer.dtblOption.Rows[0]["CC_DiplayMode"]);
            }
            ToolStripItemDisplayStyle style = ((CEnum.CAContactLstDisp)iViewType == CEnum.CAContactLstDisp.OP_ICON_VIEW)
                ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
            foreach (ToolStripItem item in this.tsArrIncoming.Items)
            {
                item.DisplayStyle = style;
            }
        }

        /// <summary>Tells the mail-client add-in that the call rings (or is gone: bIdle).</summary>
        public void InvokeCallStatusChangedEvent(bool bIdle)
        {
            try
            {
                CallControlInfo info = new CallControlInfo();
                info.CallId = this.CallID;
                info.CallerNumber = this.strCallingNum;
                info.CallStatus = bIdle ? "Idle" : "Ringing";
                info.CallControlButton = new Dictionary<CallControlButtonType, ItemProperty>();
                if (CallStatusChanged != null)
                {
                    CallStatusChanged(this, new EventArgs<CallControlInfo>(info));
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CCallControl_IncomingCall - InvokeCallStatusChangedEvent] " + ex.Message);
            }
        }

        /// <summary>A voice-mail number (group or port).</summary>
        public static bool IsVMExist(string strNumber)
        {
            return CClsCallControl.GetCallControlInstance().IsFromVM(strNumber) || CClsCallControl.GetCallControlInstance().IsFromVMG(strNumber);
        }

        /// <summary>Plays the ring sound of a ringing call: the sound file of the caller's contact.</summary>
        public static void PlaySoundFile(string strCallID)
        {
            try
            {
                DataRow dr = CClsCallControl.dtblIncomingCall.Rows.Find(strCallID);
                if (dr == null)
                    return;
                DataRow drContact = CClsCallControl.GetContactRow(dr["dcCallExtension"].ToString(), dr["dcCallType"].ToString());
                if (drContact == null || !drContact.Table.Columns.Contains("Ring_URL"))
                    return;
                string strRing = drContact["Ring_URL"].ToString();
                drContact.CancelEdit();
                CWindowsMediaPlayer.GetPlayerInstance().PlayMedia(strCallID, strRing);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CCallControl_IncomingCall - PlaySoundFile] " + ex.Message);
            }
        }

        /// <summary>
        /// The buttons of the window (and the console's button for the call, which answers it).
        /// </summary>
        public void tsArrCallFunction_Click(object sender, EventArgs e)
        {
            try
            {
                string strName = (sender is ToolStripItem) ? ((ToolStripItem)sender).Name : "tsArrAnswer";
                switch (strName)
                {
                    case "tsArrHangUp":
                        CDebugLog.writeInfo("[CCallControl_IncomingCall] Hang up ringing call " + this.CallID);
                        CClsCallControl.GetCallControlInstance().HangUp(this.CallID);
                        break;
                    case "tsArrStartChat":
                        CClsCallControl.GetCallControlInstance().startchat(this.strCallingNum);
                        break;
                    case "tsArrOpenDoor":
                        ClientEngine.Controller.CClientEngineClientIF.DoorOpen(CDataBuffer.strExt, this.CallID);
                        break;
                    default:
                        CDebugLog.writeInfo("[CCallControl_IncomingCall] Answer call " + this.CallID);
                        CWindowsMediaPlayer.GetPlayerInstance().StopPlayMedia(this.CallID, true);
                        // A talking call is held first, as the Function Keys' Answer does.
                        if (!CCallControl.HoldTalkingCallBeforeAnswer(this.CallID))
                        {
                            CCallControl.AnswerCall(CDataBuffer.strExt, this.CallID);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CCallControl_IncomingCall - tsArrCallFunction_Click] " + ex.Message);
            }
        }
        #endregion

        private void CCallControl_IncomingCall_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
                this.BShown = true;
        }

        private void CCallControl_IncomingCall_FormClosed(object sender, FormClosedEventArgs e)
        {
            CWindowsMediaPlayer.GetPlayerInstance().StopPlayMedia(this.CallID);
            CMain.SaveLastLocation(this.Location.X, this.Location.Y, CEnum.WindowType.Call);
        }

        /// <summary>The address book gave a name for the caller.</summary>
        internal void SetOutlookName(string strName)
        {
            if (string.IsNullOrEmpty(strName))
                return;
            this.strCallerName = strName;
            this.lblContactName.Text = strName;
            if (outlookNameObtain != null)
            {
                outlookNameObtain(this, new EventArgs<string, string>(this.CallID, strName));
            }
        }
    }
}
