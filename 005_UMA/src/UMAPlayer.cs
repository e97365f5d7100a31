/*
 * Implements a playback panel for voice messages: transport buttons, a position trackbar and
 * elapsed/total time labels. The parent CUMA object holds the shared player status and the current
 * message, so SetParent must run before any method that reads it. Play, pause, stop, rewind,
 * forward and callback requests go through CWrapperClass calls; a return value of 0 counts as
 * success, and otherwise the shared m_ErrInfo is shown through ErrorHandler. While a message
 * plays, the position is not read back from the wrapper. A 100 ms timer instead estimates it as
 * the time elapsed since m_StartTime times m_iSpeedValue, plus the offset in m_iPlayed, and
 * seeking, rewind, forward and pause work by changing that offset. A play-end callback registered
 * through UMANotify resets the panel to the stopped state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Timers;
using Wrapper;

namespace UMA
{
    public class UMAPlayer : UserControl
    {
        #region Const

        /// <summary>
        /// Parameterless delegate used to marshal FocusButton onto the UI thread through Invoke.
        /// </summary>
        private delegate void UpdateBtnFocus();
        /// <summary>
        /// Pixel margin at each end of the trackbar. Clicks within it snap to 0 or to the full
        /// duration, and the track width between the two margins is used for the linear mapping in
        /// TrkPositionMouseDown.
        /// </summary>
        private const int RECT_XOFFSET = 8;
        /// <summary>
        /// One second in milliseconds. It serves as the trackbar step and as the divisor when
        /// converting millisecond positions to mm:ss.
        /// </summary>
        private const int POSITION_CHANGEVALUE = 1000;
        /// <summary>
        /// Tick period in milliseconds for the position-estimating timer.
        /// </summary>
        private const int TIMER_INTERVAL = 100;
        /// <summary>
        /// Milliseconds subtracted from the played offset by one rewind step.
        /// </summary>
        private const int REWIND_VALUE = 4000;
        /// <summary>
        /// Milliseconds added to the played offset by one fast-forward step.
        /// </summary>
        private const int FORWARD_VALUE = 4000;
        /// <summary>
        /// Passed to Rectangle.Inflate, so each side of a button's client rectangle shrinks by 4 px
        /// before the ellipse clip is built.
        /// </summary>
        private const int FOCUSRECT_VALUE = -4;
        /// <summary>
        /// Inset in pixels of the dotted focus rectangle drawn around a button.
        /// </summary>
        private const int FOCUSRECT_OFFSET = 4;
        #endregion

        #region Attributes

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnPlay;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnRewind;
        private System.Windows.Forms.Button btnForward;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Button btnCallback;
        private System.Windows.Forms.Button btnTransferToMailbox;
        private System.Windows.Forms.Panel pnlPlayer;
        private System.Windows.Forms.Panel pnlPosition;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.Label lblPosition;
        private UMATrackBar trkPosition;

        /// <summary>
        /// Receives the play-end registration in the constructor; PlayEndNotify is the delegate
        /// handed to it.
        /// </summary>
        UMANotify cnotify = new UMANotify();
        /// <summary>
        /// Error record passed by ref to every wrapper call in this class and then handed to
        /// ErrorHandler and UMACommon.GetErrorCode on failure.
        /// </summary>
        private API_errInfo m_ErrInfo = new API_errInfo();
        private delegate void UpdateControls();
        /// <summary>
        /// Parent that owns CurrentStatus, CurPlayMsg, the duration string and its own timer. It
        /// stays null until SetParent, so almost every method here requires that call first.
        /// </summary>
        private CUMA uma = null;
        /// <summary>
        /// Static, so every UMAPlayer instance writes the same field, and the last one constructed
        /// holds the delegate.
        /// </summary>
        private static Define.PlayEndNotification m_dPlayEnd;
        /// <summary>
        /// Set only by PlayEndNotify. While true, Play, PlayNew, PauseClick, RewindClick and
        /// ForwardClick skip their state updates even on a successful API call, and Stop and the
        /// Stopped branch of UpdatePlayerButtons clear it again.
        /// </summary>
        private bool m_bIsPlayEnd = false;
        /// <summary>
        /// Total length of the current message in milliseconds, parsed from the parent's duration
        /// string. It is the trackbar maximum and the clamp limit for the position.
        /// </summary>
        private uint m_iDuration = 0;
        /// <summary>
        /// Position shown on the label and trackbar, in milliseconds. Play also uses it as the
        /// start offset.
        /// </summary>
        private uint m_iCurPosition = 0;
        /// <summary>
        /// Offset in milliseconds added to the elapsed timer time. It is signed because rewind
        /// subtracts from it.
        /// </summary>
        private int m_iPlayed = 0;                              // 플레이 된 시간
        private System.Timers.Timer m_Timer;
        /// <summary>
        /// Moment the timer last started. It is reset only when the timer starts from a stopped
        /// state, or when rewind reaches the start.
        /// </summary>
        private DateTime m_StartTime;
        /// <summary>
        /// Set when the user moves the trackbar by scroll or click. TrkPositionChanged consumes it
        /// on mouse or key release to restart playback at the new position.
        /// </summary>
        private bool m_bIsChanged = false;
        /// <summary>
        /// Multiplier applied to elapsed wall-clock time. Nothing in this class changes it from
        /// 1.0.
        /// </summary>
        private double m_iSpeedValue = 1.0;
        #endregion

        #region Properties

        /// <summary>
        /// Lets the parent enable or disable the callback button directly; UpdatePlayerButtons
        /// never touches this button.
        /// </summary>
        public bool CallbackButtonEnable
        {
            get
            {
                return btnCallback.Enabled;
            }
            set
            {
                btnCallback.Enabled = value;
            }
        }

        /// <summary>
        /// Direct access to the transfer button's enabled state. UpdatePlayerButtons overwrites it
        /// on every status change.
        /// </summary>
        public bool TransferToMailboxButtonEnable
        {
            get
            {
                return btnTransferToMailbox.Enabled;
            }
            set
            {
                btnTransferToMailbox.Enabled = value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Builds the controls, then configures the timer and the trackbar and registers for
        /// play-end notification. The timer is created here but not started; StartTimer starts it.
        /// </summary>
        public UMAPlayer()
        {
            Tracer.WriteLine(this.GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));

            InitializeComponent();

            // A System.Timers.Timer raises Elapsed on a thread-pool thread, which is why
            // UpdatePosition marshals itself onto the UI thread.
            m_Timer = new System.Timers.Timer();
            m_Timer.Interval = TIMER_INTERVAL;
            m_Timer.Elapsed += new ElapsedEventHandler(TimerElapsed);

            // m_iDuration is still 0 here, so the trackbar begins with a zero range until
            // UpdateDuration sets the real maximum. The value unit is milliseconds, and one
            // keyboard or page step is one second.
            trkPosition.Minimum = 0;
            trkPosition.Maximum = (int)m_iDuration;
            trkPosition.Value = 0;
            trkPosition.LargeChange = POSITION_CHANGEVALUE;
            trkPosition.SmallChange = POSITION_CHANGEVALUE;

            pnlPosition.BackColor = Color.FromArgb(97, 95, 112);

            LanguageHelper.SetToolTip(this);

            // The delegate is stored in the static field before it is handed to cnotify.
            m_dPlayEnd = new Define.PlayEndNotification(PlayEndNotify);
            cnotify.SetPlayEnd(m_dPlayEnd);

            Tracer.WriteLine(this.GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }
        #endregion

        #region Methods

        /// <summary>
        /// Play-end callback. It sets m_bIsPlayEnd before calling Stop, so any play, pause or seek
        /// handler still in progress sees the end flag. Stop then clears the flag after resetting
        /// the position and asking the parent to refresh its buttons.
        /// </summary>
        public void PlayEndNotify()
        {
            Tracer.WriteLine(this.GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));
            m_bIsPlayEnd = true;
            Stop();
            Tracer.WriteLine(this.GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }

        #region Public Methods

        #region UpdatePlayerButtons
        /// <summary>
        /// Makes the panel's buttons and trackbar match uma.CurrentStatus. On Stopped or Disabled
        /// it first reloads the duration and resets the position to 0. The Running and Paused
        /// branches dereference uma.CurPlayMsg without a null check, so a message must be selected
        /// in those states.
        /// </summary>
        public void UpdatePlayerButtons()
        {
            Tracer.WriteLine(this.GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));

            // For Stopped or Disabled, the duration is re-read from the parent's string, or set to
            // 0 when there is no current message. UpdatePosition runs before UpdateDuration, so
            // the position is already 0 when the new maximum is applied.
            if ((uma.CurrentStatus == Define.MessageStatus.Stopped) || (uma.CurrentStatus == Define.MessageStatus.Disabled) )
            {
                // Stop 상태가 되면 재생이 끝난 음성이기 때문에 전체 재생 시간을 구해서 update 한다.
                if (uma.CurPlayMsg != null)
                {
                    // 재생 가능한 음성인 경우
                    m_iDuration = GetTimeInMilliSec(uma.GetCurMsgDuration);
                }
                else
                {
                    // 전화로 자장, 답장 같은 경우 메시지를 수동으로 생성해서 넘겨주기 때문에 인덱스 정보는 -1 이다.
                    // 이 경우에는 0으로 되어 전체 재생 시간이 00:00으로 표시되기 때문에 0으로 변경 하도록 한다.
                    m_iDuration = 0;
                }
                m_iCurPosition = 0;
                UpdatePosition();
                UpdateDuration();
            }

            // 플레이어 상태에 따른 버튼 설정
            switch (uma.CurrentStatus)
            {
                // Stopped shows Play, not Pause. Play, seeking and transfer are allowed only when
                // a non-zero duration was parsed; Stop, rewind and forward are always off.
                case Define.MessageStatus.Stopped:
                    m_bIsPlayEnd = false;
                    btnPlay.Visible = true;
                    btnPause.Visible = false;
                    if (m_iDuration == 0)
                    {
                        // 재생시간이 "0" 일 때에는 plat이 곧 playpause 상태이기 때문에 
                        // play 상태에서는 비활성화하고 labelkey에서 활성화 시킨다.
                        btnPlay.Enabled = false;
                        trkPosition.Enabled = false;
                        btnTransferToMailbox.Enabled = false;
                    }
                    else
                    {
                        btnPlay.Enabled = true;
                        trkPosition.Enabled = true;
                        btnTransferToMailbox.Enabled = true;
                    }
                    btnStop.Enabled = false;
                    btnRewind.Enabled = false;
                    btnForward.Enabled = false;
                    // Copies the panel state onto the message object. PlayNewClick later reads
                    // that per-message status to decide between resuming and restarting.
                    if (uma.CurPlayMsg != null)
                        uma.CurPlayMsg.Status = Define.MessageStatus.Stopped;
                    break;
                // Running swaps in the Pause button at the same location and enables every control
                // that acts on a playing message.
                case Define.MessageStatus.Running:
                    btnPause.Visible = true;
                    btnPlay.Visible = false;
                    btnStop.Enabled = true;
                    btnRewind.Enabled = true;
                    btnForward.Enabled = true;
                    trkPosition.Enabled = true;
                    btnTransferToMailbox.Enabled = true;
                    uma.CurPlayMsg.Status = Define.MessageStatus.Running;
                    break;
                // Paused shows Play again and moves focus to it. Rewind and forward are disabled
                // because UpdatePosition ignores offset changes while paused.
                case Define.MessageStatus.Paused:
                    btnPlay.Visible = true;
                    btnPlay.Focus();
                    btnPause.Visible = false;
                    btnPlay.Enabled = true;
                    btnStop.Enabled = true;
                    btnRewind.Enabled = false;
                    btnForward.Enabled = false;
                    btnTransferToMailbox.Enabled = true;
                    trkPosition.Enabled = true;
                    uma.CurPlayMsg.Status = Define.MessageStatus.Paused;
                    break;
                // Any other status, including Disabled, turns off every transport control and the
                // trackbar.
                default:
                    btnPlay.Visible = true;
                    btnPause.Visible = false;
                    btnPlay.Enabled = false;
                    btnStop.Enabled = false;
                    btnRewind.Enabled = false;
                    btnForward.Enabled = false;
                    btnTransferToMailbox.Enabled = false;
                    trkPosition.Enabled = false;
                    break;
            }
            
            Tracer.WriteLine(this.GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }
        #endregion

        /// <summary>
        /// Re-applies localized tooltips after a language change, the same call the constructor
        /// makes.
        /// </summary>
        public void UpdateLanguage()
        {
            LanguageHelper.SetToolTip(this);
        }

        #region SetParent
        /// <summary>
        /// 부모 설정(CUMA.cs)
        /// </summary>
        /// <param name="CUMA par"></param>
        public void SetParent(CUMA par)
        {
            Tracer.WriteLine(this.GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));

            // Stores the reference only; nothing is read from the parent here.
            uma = par;

            Tracer.WriteLine(this.GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }
        #endregion

        #region ActivateKeys
        /// <summary>
        /// 누른 bottom 설정(CUMA.cs에서 호출)
        /// </summary>
        /// <param name="int iFunc"></param>
        public void ActivateKeys(int iFunc)
        {
            // Maps function codes 1 to 5 to Stop, Rewind, Forward, Callback and Transfer. Each
            // fires only when the matching button is enabled, so the key path follows the same
            // state rules as the mouse. Any other code is ignored.
            switch (iFunc)
            {
                case 1:
                    // Stop
                    if (btnStop.Enabled)
                        StopClick(null, null);
                    break;
                case 2:
                    // Rewind
                    if (btnRewind.Enabled)
                        RewindClick(null, null);
                    break;
                case 3:
                    // Forward
                    if (btnForward.Enabled)
                        ForwardClick(null, null);
                    break;
                case 4:
                    // CallBack
                    if (btnCallback.Enabled)
                        CallbackClick(null, null);
                    break;
                case 5:
                    // Transfer to Mailbox
                    if (btnTransferToMailbox.Enabled)
                        TransferToMailboxClick(null, null);
                    break;
                default:
                    break;
            }
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Standard designer dispose. The timer is not added to components, so it is not disposed
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. Play and Pause share the location (112,0) and size 61x61, and
        /// UpdatePlayerButtons shows one at a time. Every button is wired to the same Enter, Leave,
        /// mouse and Paint handlers, which branch on the button's Name. btnPause has no
        /// EnabledChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UMAPlayer));
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnRewind = new System.Windows.Forms.Button();
            this.btnForward = new System.Windows.Forms.Button();
            this.btnTransferToMailbox = new System.Windows.Forms.Button();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnCallback = new System.Windows.Forms.Button();
            this.lblPosition = new System.Windows.Forms.Label();
            this.lblDuration = new System.Windows.Forms.Label();
            this.pnlPlayer = new System.Windows.Forms.Panel();
            this.pnlPosition = new System.Windows.Forms.Panel();
            this.trkPosition = new UMATrackBar();
            this.pnlPlayer.SuspendLayout();
            this.pnlPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkPosition)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPlay
            // 
            this.btnPlay.BackgroundImage = global::UMA.Properties.Resources.play;
            this.btnPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPlay.Location = new System.Drawing.Point(112, 0);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(61, 61);
            this.btnPlay.TabIndex = 4;
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.MouseLeave += new System.EventHandler(this.ChangeImageEvent);
            this.btnPlay.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint);
            this.btnPlay.Click += new System.EventHandler(this.PlayClick);
            this.btnPlay.Leave += new System.EventHandler(this.Leave);
            this.btnPlay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            this.btnPlay.Enter += new System.EventHandler(this.Enter);
            this.btnPlay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChangeImageEvent);
            this.btnPlay.EnabledChanged += new System.EventHandler(this.ChangeImageEvent);
            this.btnPlay.MouseEnter += new System.EventHandler(this.MouseEnter);
            // 
            // btnStop
            // 
            this.btnStop.BackgroundImage = global::UMA.Properties.Resources.stop;
            this.btnStop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnStop.Location = new System.Drawing.Point(9, 8);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(46, 46);
            this.btnStop.TabIndex = 2;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.MouseLeave += new System.EventHandler(this.ChangeImageEvent);
            this.btnStop.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint);
            this.btnStop.Click += new System.EventHandler(this.StopClick);
            this.btnStop.Leave += new System.EventHandler(this.Leave);
            this.btnStop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            this.btnStop.Enter += new System.EventHandler(this.Enter);
            this.btnStop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChangeImageEvent);
            this.btnStop.EnabledChanged += new System.EventHandler(this.ChangeImageEvent);
            this.btnStop.MouseEnter += new System.EventHandler(this.MouseEnter);
            // 
            // btnRewind
            // 
            this.btnRewind.BackgroundImage = global::UMA.Properties.Resources.rewind;
            this.btnRewind.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRewind.Location = new System.Drawing.Point(61, 8);
            this.btnRewind.Name = "btnRewind";
            this.btnRewind.Size = new System.Drawing.Size(46, 46);
            this.btnRewind.TabIndex = 3;
            this.btnRewind.UseVisualStyleBackColor = true;
            this.btnRewind.MouseLeave += new System.EventHandler(this.ChangeImageEvent);
            this.btnRewind.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint);
            this.btnRewind.Click += new System.EventHandler(this.RewindClick);
            this.btnRewind.Leave += new System.EventHandler(this.Leave);
            this.btnRewind.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            this.btnRewind.Enter += new System.EventHandler(this.Enter);
            this.btnRewind.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChangeImageEvent);
            this.btnRewind.EnabledChanged += new System.EventHandler(this.ChangeImageEvent);
            this.btnRewind.MouseEnter += new System.EventHandler(this.MouseEnter);
            // 
            // btnForward
            // 
            this.btnForward.BackgroundImage = global::UMA.Properties.Resources.forward;
            this.btnForward.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnForward.Location = new System.Drawing.Point(176, 8);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(46, 46);
            this.btnForward.TabIndex = 5;
            this.btnForward.UseVisualStyleBackColor = true;
            this.btnForward.MouseLeave += new System.EventHandler(this.ChangeImageEvent);
            this.btnForward.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint);
            this.btnForward.Click += new System.EventHandler(this.ForwardClick);
            this.btnForward.Leave += new System.EventHandler(this.Leave);
            this.btnForward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            this.btnForward.Enter += new System.EventHandler(this.Enter);
            this.btnForward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChangeImageEvent);
            this.btnForward.EnabledChanged += new System.EventHandler(this.ChangeImageEvent);
            this.btnForward.MouseEnter += new System.EventHandler(this.MouseEnter);
            // 
            // btnTransferToMailbox
            // 
            this.btnTransferToMailbox.BackgroundImage = global::UMA.Properties.Resources.transfermailbox;
            this.btnTransferToMailbox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTransferToMailbox.Location = new System.Drawing.Point(280, 8);
            this.btnTransferToMailbox.Name = "btnTransferToMailbox";
            this.btnTransferToMailbox.Size = new System.Drawing.Size(46, 46);
            this.btnTransferToMailbox.TabIndex = 7;
            this.btnTransferToMailbox.UseVisualStyleBackColor = true;
            this.btnTransferToMailbox.MouseLeave += new System.EventHandler(this.ChangeImageEvent);
            this.btnTransferToMailbox.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint);
            this.btnTransferToMailbox.Click += new System.EventHandler(this.TransferToMailboxClick);
            this.btnTransferToMailbox.Leave += new System.EventHandler(this.Leave);
            this.btnTransferToMailbox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            this.btnTransferToMailbox.Enter += new System.EventHandler(this.Enter);
            this.btnTransferToMailbox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChangeImageEvent);
            this.btnTransferToMailbox.EnabledChanged += new System.EventHandler(this.ChangeImageEvent);
            this.btnTransferToMailbox.MouseEnter += new System.EventHandler(this.MouseEnter);
            // 
            // btnPause
            // 
            this.btnPause.BackgroundImage = global::UMA.Properties.Resources.pause;
            this.btnPause.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPause.Location = new System.Drawing.Point(112, 0);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(61, 61);
            this.btnPause.TabIndex = 4;
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.MouseLeave += new System.EventHandler(this.ChangeImageEvent);
            this.btnPause.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint);
            this.btnPause.Click += new System.EventHandler(this.PauseClick);
            this.btnPause.Leave += new System.EventHandler(this.Leave);
            this.btnPause.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            this.btnPause.Enter += new System.EventHandler(this.Enter);
            this.btnPause.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChangeImageEvent);
            this.btnPause.MouseEnter += new System.EventHandler(this.MouseEnter);
            // 
            // btnCallback
            // 
            this.btnCallback.BackgroundImage = global::UMA.Properties.Resources.callback;
            this.btnCallback.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCallback.Location = new System.Drawing.Point(228, 8);
            this.btnCallback.Name = "btnCallback";
            this.btnCallback.Size = new System.Drawing.Size(46, 46);
            this.btnCallback.TabIndex = 6;
            this.btnCallback.UseVisualStyleBackColor = true;
            this.btnCallback.MouseLeave += new System.EventHandler(this.ChangeImageEvent);
            this.btnCallback.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint);
            this.btnCallback.Click += new System.EventHandler(this.CallbackClick);
            this.btnCallback.Leave += new System.EventHandler(this.Leave);
            this.btnCallback.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            this.btnCallback.Enter += new System.EventHandler(this.Enter);
            this.btnCallback.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChangeImageEvent);
            this.btnCallback.EnabledChanged += new System.EventHandler(this.ChangeImageEvent);
            this.btnCallback.MouseEnter += new System.EventHandler(this.MouseEnter);
            // 
            // lblPosition
            // 
            this.lblPosition.BackColor = System.Drawing.Color.Transparent;
            this.lblPosition.ForeColor = System.Drawing.Color.White;
            this.lblPosition.Location = new System.Drawing.Point(102, 35);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(62, 14);
            this.lblPosition.TabIndex = 1;
            this.lblPosition.Text = "00:00";
            this.lblPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDuration
            // 
            this.lblDuration.BackColor = System.Drawing.Color.Transparent;
            this.lblDuration.ForeColor = System.Drawing.Color.White;
            this.lblDuration.Location = new System.Drawing.Point(163, 35);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(62, 14);
            this.lblDuration.TabIndex = 2;
            this.lblDuration.Text = "/  00:00";
            this.lblDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlPlayer
            // 
            this.pnlPlayer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlPlayer.BackgroundImage")));
            this.pnlPlayer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlPlayer.Controls.Add(this.btnCallback);
            this.pnlPlayer.Controls.Add(this.btnTransferToMailbox);
            this.pnlPlayer.Controls.Add(this.btnForward);
            this.pnlPlayer.Controls.Add(this.btnStop);
            this.pnlPlayer.Controls.Add(this.btnRewind);
            this.pnlPlayer.Controls.Add(this.btnPlay);
            this.pnlPlayer.Controls.Add(this.btnPause);
            this.pnlPlayer.Location = new System.Drawing.Point(5, 60);
            this.pnlPlayer.Name = "pnlPlayer";
            this.pnlPlayer.Size = new System.Drawing.Size(336, 66);
            this.pnlPlayer.TabIndex = 99;
            this.pnlPlayer.TabStop = false;
            // 
            // pnlPosition
            // 
            this.pnlPosition.Controls.Add(this.lblDuration);
            this.pnlPosition.Controls.Add(this.lblPosition);
            this.pnlPosition.Controls.Add(this.trkPosition);
            this.pnlPosition.Location = new System.Drawing.Point(5, 5);
            this.pnlPosition.Name = "pnlPosition";
            this.pnlPosition.Size = new System.Drawing.Size(337, 52);
            this.pnlPosition.TabIndex = 99;
            this.pnlPosition.TabStop = false;
            // 
            // trkPosition
            // 
            this.trkPosition.Location = new System.Drawing.Point(0, 3);
            this.trkPosition.Name = "trkPosition";
            this.trkPosition.Size = new System.Drawing.Size(334, 30);
            this.trkPosition.TabIndex = 1;
            this.trkPosition.BackColor = System.Drawing.SystemColors.Window;
			this.trkPosition.LargeChange = POSITION_CHANGEVALUE;
            this.trkPosition.SmallChange = POSITION_CHANGEVALUE;
            this.trkPosition.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trkPosition.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TrkPositionMouseDown);
            this.trkPosition.Scroll += new System.EventHandler(this.TrkPositionScroll);
            this.trkPosition.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TrkPositionKeyUp);
            this.trkPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TrkPositionMouseUp);
            // 
            // CPlayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::UMA.Properties.Resources.img_lcd;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pnlPosition);
            this.Controls.Add(this.pnlPlayer);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CPlayer";
            this.Size = new System.Drawing.Size(347, 129);
            this.pnlPlayer.ResumeLayout(false);
            this.pnlPosition.ResumeLayout(false);
            this.pnlPosition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkPosition)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        /// <summary>
        /// Updates the "/  mm:ss" label from the parent's duration string and makes m_iDuration the
        /// trackbar maximum. Callers must set m_iDuration first.
        /// </summary>
        private void UpdateDuration()
        {
            Tracer.WriteLine(this.GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));

            lblDuration.Text = "/  " + UMACommon.ConcatTimeLength(uma.GetCurMsgDuration);
            trkPosition.Maximum = (int)m_iDuration;

            Tracer.WriteLine(this.GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }

        #region UpdatePosition

        /// <summary>
        /// Recomputes and shows the current position. It is called from timer ticks, so it first
        /// marshals to the UI thread. While paused it does nothing, which keeps the position
        /// returned by PauseClick on screen.
        /// </summary>
        private void UpdatePosition()
        {
            if(uma.CurrentStatus != Define.MessageStatus.Paused)
            {
                // Invoke blocks until the UI thread has run the update, so a tick does not return
                // before the display has changed.
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateControls(UpdatePosition));
                }
                else
                {
                    try
                    {
                        // When stopped, the position is forced to 0 rather than estimated.
                        if (uma.CurrentStatus == Define.MessageStatus.Stopped)
                        {
                            m_iCurPosition = 0;
                        }
                        else
                        {
                            // The estimate is elapsed time times speed, plus the offset. For
                            // example, after pausing at 10000 ms and resuming, 2500 ms of elapsed
                            // time at speed 1.0 gives 12500.
                            TimeSpan tm = DateTime.Now - m_StartTime;
                            m_iCurPosition = (uint)(tm.TotalMilliseconds * m_iSpeedValue) + (uint)m_iPlayed;

                            // 계산식의 오차값에 의해 duration 보다 값이 커지는 경우가 발생하여 Check
                            if (m_iCurPosition > m_iDuration)
                            {
                                // Caps the estimate at the duration, so the trackbar value never
                                // exceeds its maximum.
                                m_iCurPosition = m_iDuration;
                            }
                        }

                        lblPosition.Text = GetTimeInString(m_iCurPosition);
                        trkPosition.Value = (int)m_iCurPosition;
                    }
                    catch (Exception e)
                    {
                        // Any exception is only traced, so a failed tick leaves the display
                        // unchanged and the next tick tries again.
                        Tracer.WriteLine(this.GetType(), string.Format("{0}:FAILED:ErrorCode:::{1}", System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message));
                    }
                }
            }
        }

        #endregion

        #region UpdateMain

        /// <summary>
        /// Asks the parent to refresh its buttons, marshalled to the UI thread when called from
        /// another thread.
        /// </summary>
        private void UpdateMain()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateControls(UpdateMain));
            }
            else
            {
                uma.UpdateButtons();
            }
        }
        #endregion

        #region FocusButton
        /// <summary>
        /// Moves focus to Play from any thread; Stop uses it after returning to the stopped state.
        /// </summary>
        private void FocusButton()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateBtnFocus(FocusButton));
            }
            else
            {
                btnPlay.Focus();
            }
        }
        #endregion

        #region GetTime
        /// <summary>
        /// Parses the parent's duration string into milliseconds. Minutes are everything before the
        /// first ':', seconds are the two characters after it, and milliseconds are the three
        /// characters starting one past the seconds. For example, "2:05.300" gives
        /// ((2*60)+5)*1000+300 = 125300.
        /// </summary>
        private uint GetTimeInMilliSec(string sTime)
        {
            Tracer.WriteLine(this.GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));
            // If there is no ':', IndexOf returns -1 and Substring throws; a string too short for
            // the fixed offsets throws as well.
            int index = sTime.IndexOf(":");
            string sMin = sTime.Substring(0, index);
            string sSec = sTime.Substring(index + 1, 2);
            string sMSec = sTime.Substring(index + 4, 3);
            uint duration = 0;

            int min = 0;
            int sec = 0;
            int msec = 0;

            // If any part fails to parse, the method returns 0, and UpdatePlayerButtons then
            // treats the message as having no playable length.
            bool ret = int.TryParse(sMin, out min) && int.TryParse(sSec, out sec) && int.TryParse(sMSec, out msec);
            if (ret)
            {
                duration = (uint)(((min * 60) + sec) * POSITION_CHANGEVALUE) + (uint)msec;
            }

            Tracer.WriteLine(this.GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));

            return duration;
        }

        /// <summary>
        /// Formats milliseconds as mm:ss, truncating to whole seconds. For example, 125300 gives
        /// "02:05". Only when the value equals the current duration is the last second rounded, so
        /// the final time matches the total time shown.
        /// </summary>
        private String GetTimeInString(uint iTime)
        {
            int iSec = (int)(iTime / POSITION_CHANGEVALUE);
            // Splits total seconds into minutes and remaining seconds; 125 seconds becomes 2
            // minutes and 5 seconds.
            int iMin = Math.DivRem(iSec, 60, out iSec);

            // POSITION_CHANGEVALUE 의 1/2 이하의 시간의 경우 relay에서 발생되는 time이 있는경우 입력된 시간보다 1초 더 길어지는 경우가 발생하여 check.
            if (iTime == m_iDuration)
            {
                // At the full duration, a remainder under 500 ms keeps the second and 500 ms or
                // more rounds it up. For example, 125600 shows "02:06".
                if (iTime % POSITION_CHANGEVALUE < POSITION_CHANGEVALUE / 2)
                {
                    iSec = iSec;
                }
                else
                {
                    iSec = iSec + 1;
                }

                // Duration 이 "0" 인 경우 처리
                // (0 < duration < 500) 영역이면 00:01로 표시.
                if (iTime > 0 && iTime < POSITION_CHANGEVALUE / 2)
                {
                    // A non-zero duration under half a second would round to "00:00", so it is
                    // shown as "00:01". A duration of exactly 0 still shows "00:00".
                    iSec = 1;
                }
            }
            // Carries a rounded-up 60 seconds into the minutes. For example, 59700 at full
            // duration becomes "01:00".
            if (iSec >= 60)
            {
                iMin++;
                iSec = 0;
            }
            string sTime = string.Format("{0:D2}:{1:D2}", iMin, iSec);

            return sTime;
        }

        #endregion

        /// <summary>
        /// Clears the played offset so that the next estimate starts from elapsed time alone.
        /// </summary>
        public void ResetPlayedTime()
        {
            m_iPlayed = 0;
        }

        #region Play
        /// <summary>
        /// Resumes or seeks the current message from m_iCurPosition. On success it pauses the
        /// parent's timer, starts this panel's timer and marks the status Running, unless play end
        /// has already been signalled.
        /// </summary>
        private void Play()
        {
            Tracer.WriteLine(this.GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));

            // The start offset is the current position. PauseClick and the trackbar handlers set
            // it, and m_iPlayed holds the same value, so the estimate continues from there.
            int result = CWrapperClass.VMAPI_PlayMsg((int)uma.CurPlayMsg.MsgType, uma.CurPlayMsg.MsgId, m_iCurPosition, ref m_ErrInfo);

            if (result == 0)
            {
                // StartTime을 계산 시 변경시간을 고려해서 Calculate하여 setting
                if (!m_bIsPlayEnd)
                {
                    // StartTimer resets m_StartTime only if the timer was stopped. When
                    // TrkPositionChanged has just started it, this call leaves the start time
                    // alone.
                    uma.PauseTimer();
                    StartTimer();
                    uma.CurrentStatus = Define.MessageStatus.Running;
                    UpdateMain();
                }
            }
            else
            {
                ErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                Tracer.WriteLine(this.GetType(), string.Format("{0}:FAILED:ErrorCode:{1}", System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                                UMACommon.GetErrorCode(m_ErrInfo)));
            } // API 에러 Handling

            Tracer.WriteLine(this.GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }
        #endregion

        #region PlayNew
        /// <summary>
        /// Starts the current message from the beginning. It stops the timer, sets the status to
        /// Stopped and zeroes the offset and position, then reloads the duration from the parent
        /// before calling the wrapper with offset 0.
        /// </summary>
        private void PlayNew()
        {
            Tracer.WriteLine(this.GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));

            // The timer is stopped first so that the next StartTimer resets m_StartTime to the new
            // play's start.
            StopTimer();
            uma.CurrentStatus = Define.MessageStatus.Stopped;

            //플레이 된 시간 초기화
            m_iPlayed = 0;

            // 상황별 position 을 적용하기 위해서는 이것을 입력해야 한다.
            m_iCurPosition = 0;
            // Runs while the status is Stopped, so the label and trackbar show 0 before the new
            // maximum is applied.
            UpdatePosition();

            // PlayNew 의 경우 새로운 msg 를 재생하기 때문에, 위의 플레이 된 시간을 초기화 시키는 경우에는
            // CurMsg 에 선택된 msg 의 재생시간을 다시 구하여 인터페이스에 반영한다.
            m_iDuration = GetTimeInMilliSec(uma.GetCurMsgDuration);
            UpdateDuration();

            // Play 후 Running 상태로 넘어간다.
            uma.CurPlayMsg.Status = Define.MessageStatus.Stopped;

            // On success this follows the same steps as Play; on failure the status stays Stopped
            // and the error is shown.
            int result = CWrapperClass.VMAPI_PlayMsg((int)uma.CurPlayMsg.MsgType, uma.CurPlayMsg.MsgId, 0, ref m_ErrInfo);

            if (result == 0)
            {
                // StartTime을 계산 시 변경시간을 고려해서 Calculate하여 setting
                if (!m_bIsPlayEnd)
                {
                    uma.PauseTimer();
                    StartTimer();
                    uma.CurrentStatus = Define.MessageStatus.Running;
                    UpdateMain();
                }
            }
            else
            {
                ErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                Tracer.WriteLine(this.GetType(), string.Format("{0}:FAILED:ErrorCode:{1}", System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                                UMACommon.GetErrorCode(m_ErrInfo)));
            } // API 에러 Handling

            Tracer.WriteLine(this.GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }
        #endregion

        #region Stop
        /// <summary>
        /// Returns the panel to the stopped state: it stops this timer, resumes the parent's timer,
        /// sets the status to Stopped and zeroes both position fields. It then refreshes the
        /// display and the parent's buttons, clears the play-end flag and focuses Play. Both
        /// StopClick and PlayEndNotify use it.
        /// </summary>
        private void Stop()
        {
            Tracer.WriteLine(this.GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));

            StopTimer();
            uma.ResumeTimer();
            uma.CurrentStatus = Define.MessageStatus.Stopped;
            m_iCurPosition = 0;
            m_iPlayed = 0;
            UpdatePosition();

            UpdateMain();

            // Cleared after the refresh, so handlers that run during this Stop still see that play
            // has ended.
            m_bIsPlayEnd = false;

            //Play 버튼으로 focus 이동
            FocusButton();

            Tracer.WriteLine(this.GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }
        #endregion

        #region GUI Event Methods

        /// <summary>
        /// Play button handler. It resumes from the current position with a wait cursor shown.
        /// </summary>
        private void PlayClick(object sender, EventArgs e)
        {
            Tracer.WriteLine(GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));
            this.Cursor = Cursors.WaitCursor;

            Play();

            this.Cursor = Cursors.Default;
            Tracer.WriteLine(GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }

        /// <summary>
        /// Entry point for starting playback from the parent. When the panel is paused and the
        /// message itself is also paused, it resumes. When the panel is paused but the message is
        /// not, it restarts from zero. Stopped always restarts, and any other status resumes.
        /// </summary>
        internal void PlayNewClick(object sender, EventArgs e)
        {
            Tracer.WriteLine(GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));
            this.Cursor = Cursors.WaitCursor;

            if (uma.CurrentStatus == Define.MessageStatus.Paused)
            {
                if (uma.CurPlayMsg.Status == Define.MessageStatus.Paused)
                {
                    // 이전에 RunToPause 플래그가 set된 메시지인 경우에는 Pause상태부터 다시시작
                    Play();
                }
                else
                    PlayNew();
            }
            else if (uma.CurrentStatus == Define.MessageStatus.Stopped)
            {
                // Play New 동작
                PlayNew();
            }
            else
            {
                Play();
            }

            this.Cursor = Cursors.Default;
            Tracer.WriteLine(GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }

        /// <summary>
        /// Pauses through VMAPI_StopPauseMsg, which reports the position in milliseconds. That
        /// position becomes both the played offset and the current position, so the next Play
        /// resumes there.
        /// </summary>
        internal void PauseClick(object sender, EventArgs e)
        {
            Tracer.WriteLine(GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));
            uint iPosition = 0;
            this.Cursor = Cursors.WaitCursor;

            // The same wrapper call that StopClick uses; the two handlers differ only in how they
            // treat the returned position.
            int result = CWrapperClass.VMAPI_StopPauseMsg(ref iPosition, ref m_ErrInfo);

            if (result == 0)
            {
                if (!m_bIsPlayEnd)
                {
                    // Control of the parent's timer is handed back before this panel's timer
                    // stops, the reverse of the order Play uses.
                    uma.ResumeTimer();
                    StopTimer();
                    m_iPlayed = (int)iPosition;
                    m_iCurPosition = iPosition;
                    uma.CurrentStatus = Define.MessageStatus.Paused;

                    UpdateMain();
                }
            }
            else
            {
                this.Cursor = Cursors.Default;
                ErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                Tracer.WriteLine(this.GetType(), string.Format("{0}:FAILED:ErrorCode:{1}", System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                                    UMACommon.GetErrorCode(m_ErrInfo)));
                return;
            }

            this.Cursor = Cursors.Default;
            Tracer.WriteLine(GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }

        /// <summary>
        /// Stops playback through the wrapper and then resets everything through Stop. The position
        /// written into m_iCurPosition by the call is immediately overwritten with 0.
        /// </summary>
        private void StopClick(object sender, EventArgs e)
        {
            Tracer.WriteLine(GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));
            this.Cursor = Cursors.WaitCursor;

            int result = CWrapperClass.VMAPI_StopPauseMsg(ref m_iCurPosition, ref m_ErrInfo);

            if (result == 0)
            {
                Stop();
            }
            else
            {
                this.Cursor = Cursors.Default;
                ErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                Tracer.WriteLine(this.GetType(), string.Format("{0}:FAILED:ErrorCode:{1}", System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                                    UMACommon.GetErrorCode(m_ErrInfo)));
                return;
            }

            this.Cursor = Cursors.Default;
            Tracer.WriteLine(GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }

        /// <summary>
        /// Asks the wrapper to rewind, then moves the local estimate back by REWIND_VALUE. Near the
        /// start, the estimate is pinned to zero instead.
        /// </summary>
        private void RewindClick(object sender, EventArgs e)
        {
            Tracer.WriteLine(GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));
            this.Cursor = Cursors.WaitCursor;

            int result = CWrapperClass.VMAPI_RewindMsg(ref m_ErrInfo);

            if (result == 0)
            {
                if (!m_bIsPlayEnd)
                {
                    // When the position is at least 4000 ms, subtracting 4000 from the offset
                    // moves the estimate back 4000 ms. For example, a position of 9000 becomes
                    // 5000 on the refresh.
                    if (m_iCurPosition >= REWIND_VALUE)
                    {
                        m_iPlayed -= REWIND_VALUE;
                        UpdatePosition();
                    }
                    else
                    {
                        // Below 4000 ms the estimate restarts at 0 from now. The label catches up
                        // on the next timer tick, since no refresh is made here.
                        m_iCurPosition = 0;
                        m_iPlayed = 0;
                        m_StartTime = DateTime.Now;
                    }
                }
            }
            else
            {
                this.Cursor = Cursors.Default;
                ErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                Tracer.WriteLine(this.GetType(), string.Format("{0}:FAILED:ErrorCode:{1}", System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                                    UMACommon.GetErrorCode(m_ErrInfo)));
                return;
            }

            this.Cursor = Cursors.Default;
            Tracer.WriteLine(GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }

        /// <summary>
        /// Asks the wrapper to fast-forward, then adds FORWARD_VALUE to the offset. The clamp in
        /// UpdatePosition keeps the shown position at or below the duration.
        /// </summary>
        private void ForwardClick(object sender, EventArgs e)
        {
            Tracer.WriteLine(GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));
            this.Cursor = Cursors.WaitCursor;

            int result = CWrapperClass.VMAPI_FastForwardMsg(ref m_ErrInfo);

            if (result == 0)
            {
                if (!m_bIsPlayEnd)
                {
                    m_iPlayed += FORWARD_VALUE;
                    UpdatePosition();
                }
            }
            else
            {
                this.Cursor = Cursors.Default;
                ErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                Tracer.WriteLine(this.GetType(), string.Format("{0}:FAILED:ErrorCode:{1}", System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                                    UMACommon.GetErrorCode(m_ErrInfo)));
                return;
            }

            this.Cursor = Cursors.Default;
            Tracer.WriteLine(GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }

        /// <summary>
        /// Asks the wrapper whether a callback is possible for the current message. A result of 1
        /// runs CheckCallBack under a wait dialog with message id "I304001". Any other result shows
        /// GUI message "G000011", and a failed check call shows the API error.
        /// </summary>
        private void CallbackClick(object sender, EventArgs e)
        {
            Tracer.WriteLine(GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));
            this.Cursor = Cursors.WaitCursor;

            // 콜백 상태를 얻어온다.
            uint iCallBack = 0;

            int result = CWrapperClass.VMAPI_ChkCallBackAvailable(uma.CurPlayMsg.MsgId, ref iCallBack, ref m_ErrInfo);
            if (result == 0)
            {
                if (iCallBack == 1)
                {
                    // ShowWaitDialog gets CheckCallBack as its condition. When it returns false,
                    // the error record filled by that call is shown.
                    if (!ErrorHandler.Instance.ShowWaitDialog(new Define.CheckCondition(CheckCallBack), 0, "I304001"))
                    {
                        ErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                        Tracer.WriteLine(this.GetType(), string.Format("{0}:FAILED:ErrorCode:{1}", System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                                            UMACommon.GetErrorCode(m_ErrInfo)));
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                else
                {
                    ErrorHandler.Instance.ShowGUIMsg("G000011");
                    Tracer.WriteLine(this.GetType(), string.Format("{0}:FAILED:ErrorCode:G000011", System.Reflection.MethodBase.GetCurrentMethod().Name));
                    this.Cursor = Cursors.Default;
                    return;
                }
            }
            else
            {
                ErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                Tracer.WriteLine(this.GetType(), string.Format("{0}:FAILED:ErrorCode:{1}", System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                                    UMACommon.GetErrorCode(m_ErrInfo)));
                this.Cursor = Cursors.Default;
                return;
            }

            this.Cursor = Cursors.Default;
            Tracer.WriteLine(GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }

        /// <summary>
        /// Requests a callback for the current message, treating a wrapper result of 0 as success.
        /// </summary>
        private bool CheckCallBack()
        {
            return  CWrapperClass.VMAPI_CallBack(uma.CurPlayMsg.MsgId, ref m_ErrInfo) 
                        == 0 ? true : false;
        }

        /// <summary>
        /// Opens the transfer dialog modally for the current message and disposes it once it
        /// closes.
        /// </summary>
        private void TransferToMailboxClick(object sender, EventArgs e)
        {
            Tracer.WriteLine(GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));
            this.Cursor = Cursors.WaitCursor;

            TransferMailbox dlgTransferMailbox = new TransferMailbox(uma.CurPlayMsg.MsgId);
            dlgTransferMailbox.ShowDialog();
            dlgTransferMailbox.Dispose();
            // The session ended while the dialog was open (CUMA.AppInactive).
            if (CUMA.IsExit)
            {
                CUMA.CloseWindows();
            }

            this.Cursor = Cursors.Default;
            Tracer.WriteLine(GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }
        #endregion

        #region Timer
        /// <summary>
        /// Stops the tick only if it is running, so it is safe to call in any state; PlayNew, Stop
        /// and the trackbar handlers all call it.
        /// </summary>
        public void StopTimer()
        {
            if (m_Timer.Enabled)
            {
                m_Timer.Stop();
            }
        }

        /// <summary>
        /// Starts the tick and records the start time only when the timer is stopped, so repeated
        /// calls neither restart the timer nor move m_StartTime.
        /// </summary>
        private void StartTimer()
        {
            // Timer 중복 호출되지 않도록 확인
            if (!m_Timer.Enabled)
            {
                m_Timer.Start();
                m_StartTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Each tick refreshes the estimated position; UpdatePosition handles the thread switch.
        /// </summary>
        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            UpdatePosition();
        }
        #endregion

        #region Event

        /// <summary>
        /// Draws a dark dotted rectangle when a button gains focus.
        /// </summary>
        private void Enter(object sender, EventArgs e)
        {
            DrawFocusRect((Button)sender, true);
        }

        /// <summary>
        /// Draws over the same rectangle in white when a button loses focus.
        /// </summary>
        private void Leave(object sender, EventArgs e)
        {
            DrawFocusRect((Button)sender, false);
        }

        /// <summary>
        /// Swaps in the hover image of the button under the pointer, or its disabled image when it
        /// is off. Names must match the designer Name values. Pause always uses its hover image
        /// because it has no disabled variant.
        /// </summary>
        private void MouseEnter(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            switch (btn.Name)
            {
                case "btnPlay":
                    btnPlay.BackgroundImage = btnPlay.Enabled == true ? UMA.Properties.Resources.play_over : UMA.Properties.Resources.play_dis;
                    break;
                case "btnPause":
                    btnPause.BackgroundImage = UMA.Properties.Resources.pause_over;
                    break;
                case "btnStop":
                    btnStop.BackgroundImage = btnStop.Enabled == true ? UMA.Properties.Resources.stop_over : UMA.Properties.Resources.stop_dis;
                    break;
                case "btnRewind":
                    btnRewind.BackgroundImage = btnRewind.Enabled == true ? UMA.Properties.Resources.rewind_over : UMA.Properties.Resources.rewind_dis;
                    break;
                case "btnForward":
                    btnForward.BackgroundImage = btnForward.Enabled == true ? UMA.Properties.Resources.forward_over : UMA.Properties.Resources.forward_dis;
                    break;
                case "btnTransferToMailbox":
                    btnTransferToMailbox.BackgroundImage = btnTransferToMailbox.Enabled == true ? UMA.Properties.Resources.transfermailbox_over : UMA.Properties.Resources.transfermailbox_dis;
                    break;
                case "btnCallback":
                    btnCallback.BackgroundImage = btnCallback.Enabled == true ? UMA.Properties.Resources.callback_over : UMA.Properties.Resources.callback_dis;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows the pressed image on mouse down, following the same name and enabled rules as the
        /// hover images.
        /// </summary>
        private void MouseDown(object sender, MouseEventArgs e)
        {
            Button btn = (Button)sender;
            switch (btn.Name)
            {
                case "btnPlay":
                    btnPlay.BackgroundImage = btnPlay.Enabled == true ? UMA.Properties.Resources.play_press : UMA.Properties.Resources.play_dis;
                    break;
                case "btnPause":
                    btnPause.BackgroundImage = UMA.Properties.Resources.pause_press;
                    break;
                case "btnStop":
                    btnStop.BackgroundImage = btnStop.Enabled == true ? UMA.Properties.Resources.stop_press : UMA.Properties.Resources.stop_dis;
                    break;
                case "btnRewind":
                    btnRewind.BackgroundImage = btnRewind.Enabled == true ? UMA.Properties.Resources.rewind_press : UMA.Properties.Resources.rewind_dis;
                    break;
                case "btnForward":
                    btnForward.BackgroundImage = btnForward.Enabled == true ? UMA.Properties.Resources.forward_press : UMA.Properties.Resources.forward_dis;
                    break;
                case "btnTransferToMailbox":
                    btnTransferToMailbox.BackgroundImage = btnTransferToMailbox.Enabled == true ? UMA.Properties.Resources.transfermailbox_press : UMA.Properties.Resources.transfermailbox_dis;
                    break;
                case "btnCallback":
                    btnCallback.BackgroundImage = btnCallback.Enabled == true ? UMA.Properties.Resources.callback_press : UMA.Properties.Resources.callback_dis;
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Shared handler for MouseLeave, MouseUp and EnabledChanged. It restores the normal image
        /// for the button's current enabled state.
        /// </summary>
        private void ChangeImageEvent(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            ChangeEnabledImage(btn.Name);
        }

        /// <summary>
        /// Selects the plain or disabled image by button name; unknown names leave all images
        /// unchanged.
        /// </summary>
        private void ChangeEnabledImage(string name)
        {
            switch (name)
            {
                case "btnPlay":
                    btnPlay.BackgroundImage = btnPlay.Enabled == true ? UMA.Properties.Resources.play : UMA.Properties.Resources.play_dis;
                    break;  
                case "btnPause":
                    btnPause.BackgroundImage = UMA.Properties.Resources.pause;
                    break;
                case "btnStop":
                    btnStop.BackgroundImage = btnStop.Enabled == true ? UMA.Properties.Resources.stop : UMA.Properties.Resources.stop_dis;
                    break;
                case "btnRewind":
                    btnRewind.BackgroundImage = btnRewind.Enabled == true ? UMA.Properties.Resources.rewind : UMA.Properties.Resources.rewind_dis;
                    break;
                case "btnForward":
                    btnForward.BackgroundImage = btnForward.Enabled == true ? UMA.Properties.Resources.forward : UMA.Properties.Resources.forward_dis;
                    break;
                case "btnTransferToMailbox":
                    btnTransferToMailbox.BackgroundImage = btnTransferToMailbox.Enabled == true ? UMA.Properties.Resources.transfermailbox : UMA.Properties.Resources.transfermailbox_dis;
                    break;
                case "btnCallback":
                    btnCallback.BackgroundImage = btnCallback.Enabled == true ? UMA.Properties.Resources.callback : UMA.Properties.Resources.callback_dis;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clips each button to an ellipse inside its client area. A 61x61 button becomes a 53x53
        /// ellipse starting at (4,4), so the square corners are not drawn.
        /// </summary>
        private void Paint(object sender, PaintEventArgs e)
        {
            GraphicsPath path = new GraphicsPath();
            Rectangle rect = ((Button)sender).ClientRectangle;
            rect.Inflate(FOCUSRECT_VALUE, FOCUSRECT_VALUE);
            path.AddEllipse(rect);
            ((Button)sender).Region = new Region(path);
        }

        /// <summary>
        /// Draws directly onto pnlPlayer outside its paint cycle, so a repaint of the panel erases
        /// the rectangle.
        /// </summary>
        private void DrawFocusRect(Button btn, bool isFocused)
        {
            Graphics g = pnlPlayer.CreateGraphics();
            Pen p = new Pen(isFocused ? SystemColors.ControlDark : Color.White, 1);
            p.DashStyle = DashStyle.Dot;
            // Inset by 4 px on every side. For a 46x46 button at (9,8), the rectangle is at
            // (13,12) with size 38x38.
            Rectangle rect = new Rectangle(btn.Location.X + FOCUSRECT_OFFSET, btn.Location.Y + FOCUSRECT_OFFSET,
                btn.Size.Width - (FOCUSRECT_OFFSET * 2), btn.Size.Height - (FOCUSRECT_OFFSET * 2));
            g.DrawRectangle(p, rect);
        }

        /// <summary>
        /// While the thumb is dragged, the timer stops and the trackbar value becomes the new
        /// position and offset. Playback restarts when the mouse or key is released.
        /// </summary>
        private void TrkPositionScroll(object sender, EventArgs e)
        {
            StopTimer();
            m_iPlayed = trkPosition.Value;
            m_iCurPosition = (uint)m_iPlayed;
            lblPosition.Text = GetTimeInString(m_iCurPosition);
            m_bIsChanged = true;
        }

        /// <summary>
        /// Converts a click's x coordinate to a position, replacing the trackbar's own paging step.
        /// Within 8 px of either end it snaps to 0 or to the full duration. Otherwise it maps
        /// linearly across the remaining width; for example, with width 334, duration 60000 and x
        /// 167, the result is 60000*159/318 = 30000.
        /// </summary>
        private void TrkPositionMouseDown(object sender, MouseEventArgs e)
        {
            StopTimer();
            if(e.X <= RECT_XOFFSET)
            {
                m_iPlayed = 0;
            }
            else if ((e.X >= trkPosition.Bounds.Width - RECT_XOFFSET))
            {
                m_iPlayed = (int)m_iDuration;
            }
            else
            {
                m_iPlayed = (int)((m_iDuration * (e.X - RECT_XOFFSET)) / (trkPosition.Bounds.Width - (RECT_XOFFSET * 2)));
            }
            m_iCurPosition = (uint)m_iPlayed;
            trkPosition.Value = (int)m_iCurPosition;
            lblPosition.Text = GetTimeInString(m_iCurPosition);
            m_bIsChanged = true;
        }

        /// <summary>
        /// Mouse release ends a click or drag, so any position change is applied.
        /// </summary>
        private void TrkPositionMouseUp(Object sender, MouseEventArgs e)
        {
            TrkPositionChanged();
        }

        /// <summary>
        /// Key release ends a keyboard change to the trackbar, so any position change is applied.
        /// </summary>
        private void TrkPositionKeyUp(object sender, KeyEventArgs e)
        {
            TrkPositionChanged();
        }

        /// <summary>
        /// Applies a pending trackbar change once. StartTimer runs before Play, so m_StartTime is
        /// set at the moment of the seek and Play's own StartTimer call does nothing.
        /// </summary>
        private void TrkPositionChanged()
        {
            Tracer.WriteLine(GetType(), string.Format("{0}:START", System.Reflection.MethodBase.GetCurrentMethod().Name));

            if (m_bIsChanged)
            {
                // Playback restarts from the chosen position unless paused. When paused the flag
                // is just cleared.
                if (uma.CurrentStatus != Define.MessageStatus.Paused)
                {
                    StartTimer();
                    Play();
                }
                m_bIsChanged = false;
            }

            Tracer.WriteLine(GetType(), string.Format("{0}:END", System.Reflection.MethodBase.GetCurrentMethod().Name));
        }

        #endregion
    }
}
