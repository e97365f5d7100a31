using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CA.Main;
using ClientEngine.DataStructure;
using Components.CCustomItems;

namespace CA.CallControl
{
    /// <summary>
    /// The window of one call (talking, ringing out, held, in a conference ...). CMain makes one
    /// per call id and keeps it in htActiveCalls.
    /// </summary>
    public partial class CCallControl : CBaseCallControl
    {
        #region Nested types
        /// <summary>Shape of the window: the compact toolbar or the full one.</summary>
        public enum CallControlMode
        {
            Compact,
            Expand
        }

        /// <summary>Call ids of a call whose id changed (transfer, conference), for the mail-client add-in.</summary>
        public class CallIDConnection
        {
            public string newCallId;
            public string primaryCallId;
            public string secondaryCallId;
            public string callStatus;
        }

        /// <summary>
        /// A call request that waits until a listen-in on the call is cleared; it is sent again
        /// from the clearing's result.
        /// </summary>
        public class StCallControlReqAfterListenInParam
        {
            public int iCallRequest;
            public string strCallId;
            public string strCallerId;
            public int iParkDevice;
            public string strVMTransferDest;
        }

        public delegate void DelUpdateStartChatButton(bool bLogin);
        public delegate void DelUpdateConfGroupFlowStatus(CDataStrucMain.ConfFlowStatus flowStatus);
        #endregion

        #region Fields
        /// <summary>Call id of this window.</summary>
        public string CallID = string.Empty;
        /// <summary>Call state shown (Ringing, Talking, Hold ...); set through CallOption.</summary>
        private string status = string.Empty;
        /// <summary>The other party's number, call type, trunk (Internal/External) and direction (IN/OUT).</summary>
        public string strCallingNum = string.Empty;
        public string strCallType = string.Empty;
        public string strTrunkUsed = string.Empty;
        public string strCallDirect = string.Empty;
        /// <summary>Extension of the call's row when a button was last clicked.</summary>
        public string strExtNum = string.Empty;
        /// <summary>Kind of contact the call was dialled from, given by CMain to each new window.</summary>
        public static string strCAContactType = string.Empty;
        /// <summary>Feature number of the call (5: through a CO port / DISA).</summary>
        public int featureNo = 0;
        /// <summary>True for a call with a voice mail; VMCallInfo holds the voice-mail number.</summary>
        public bool IsVMCall = false;
        public string VMCallInfo = string.Empty;
        /// <summary>Voice-mail group a two-way recording goes to.</summary>
        public string VMGroupNumber = string.Empty;
        /// <summary>Conference group of the call (0: none) and its flow state.</summary>
        public int m_ConfGroupID = 0;
        public CDataStrucMain.ConfFlowStatus m_FlowStatus = CDataStrucMain.ConfFlowStatus.NORMAL_CFSTUS;
        /// <summary>The phone system monitors conference groups (MPR 4.1 or later).</summary>
        public bool m_IsSupportMPR4_1 = false;
        /// <summary>The main window, owner of the dialogs this window opens.</summary>
        public Form parentForm = null;
        /// <summary>The transfer button is pressed: a move of the mouse starts a drag of it.</summary>
        private bool bIsMouseMove = false;
        /// <summary>A Release key press was handled; the compact button ignores the next click.</summary>
        private bool m_bIsSpacePress = false;
        /// <summary>Background of the toolbars, by theme.</summary>
        private Color _cOpCallControl = Color.White;

        // Buttons offered as "connected" buttons (full view of a talking call) to the mail-client add-in.
        private bool holdCall = false;
        private bool parkAuto = false;
        private bool transferCall = false;
        private bool transferToVM = false;
        private bool twoWayRec = false;
        private bool writeMemo = false;

        public DelUpdateStartChatButton m_DelUpdateStartChatButton;
        public DelUpdateConfGroupFlowStatus m_DelUpdateConfGroupFlowStatus;

        /// <summary>The address-book look-up found the caller's name: (call id, name).</summary>
        public event EventHandler<EventArgs<string, string>> outlookNameObtain;
        #endregion

        #region Construction
        public CCallControl(string callId, CMain main)
        {
            InitializeComponent();
            this.CallID = callId;
            this.parentForm = main;
            this.lblCallID.Text = callId;
            this.m_DelUpdateStartChatButton = new DelUpdateStartChatButton(UpdateStartChatButton);
            this.m_DelUpdateConfGroupFlowStatus = new DelUpdateConfGroupFlowStatus(UpdateConfGroupFlowStatus);
            this.m_IsSupportMPR4_1 = CDataBuffer.IsNewMPR4_1;
            this._cOpCallControl = (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.Black) ? Color.FromArgb(37, 37, 37) : Color.White;

            DataRow dr = CClsCallControl.dtblActiveCall.Rows.Find(callId);
            if (dr != null)
            {
                int.TryParse(dr["dcConfGroupNo"].ToString(), out m_ConfGroupID);
            }
            InitLanguage();
        }

        /// <summary>Texts of the window in the current language.</summary>
        public override void InitLanguage()
        {
            base.InitLanguage();
            this.lblCallDuration.Text = CConstant.GetInstance.LBL_DURATION;
            this.callFor.Text = CConstant.GetInstance.LB_CALLFOR;
            this.directIn.Text = CConstant.GetInstance.LB_DIRECTIN;
            this.outsideLine.Text = CConstant.GetInstance.LB_OUTSIDELINE;
            this.tsRecordVM.Text = CConstant.GetInstance.TS_RECORDVM;
            this.tsb_recordVM.Text = CConstant.GetInstance.TS_RECORDVM;
        }
        #endregion

        #region Properties
        /// <summary>Duration shown while the call lasts (hh:mm:ss).</summary>
        public string TotalCallDuration
        {
            get { return this.duration.Text; }
            set { this.duration.Text = value; }
        }

        public bool HoldCall
        {
            get { return holdCall; }
            set { holdCall = value; }
        }

        public bool ParkAuto
        {
            get { return parkAuto; }
            set { parkAuto = value; }
        }

        public bool TransferCall
        {
            get { return transferCall; }
            set { transferCall = value; }
        }

        public bool TransferToVM
        {
            get { return transferToVM; }
            set { transferToVM = value; }
        }

        public bool TwoWayRec
        {
            get { return twoWayRec; }
            set { twoWayRec = value; }
        }

        public bool WriteMemo
        {
            get { return writeMemo; }
            set { writeMemo = value; }
        }
        #endregion

        /// <summary>No "connected" buttons are offered (compact view, held or not talking).</summary>
        public void ClearConnectedButton()
        {
            holdCall = false;
            parkAuto = false;
            transferCall = false;
            transferToVM = false;
            twoWayRec = false;
            writeMemo = false;
        }
    }
}
