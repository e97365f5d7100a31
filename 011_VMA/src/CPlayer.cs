/*
 * Drives playback of the parent CVMA's current message through the CWrapperClass VMAPI calls and
 * keeps the position bar, the time labels and the button states in step with it. Playback position
 * is not read back from the player while playing; it is estimated as m_iPlayed (milliseconds
 * covered before m_StartTime) plus elapsed wall time times m_iSpeedValue. A System.Timers.Timer
 * recomputes this every 100 ms on a worker thread, and UpdatePosition marshals to the UI thread
 * through Invoke. SetParent must run before any handler, because nearly every method reads vma.
 * The remaining handlers swap button images and clip the buttons to ellipses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Wrapper;

namespace VMA
{
    /// <summary>
    /// PlayerControl
    /// </summary>
    public partial class CPlayer : UserControl
    {
        #region Constant
        /// <summary>
        /// Dead margin in pixels at each end of a CTrackBar: clicks inside it snap to the end
        /// value, and the width between the two margins maps linearly onto the value range.
        /// </summary>
        private const int RECT_XOFFSET = 8;

        /// <summary>
        /// Also serves as the seconds-to-milliseconds factor in GetTimeInMilliSec and
        /// GetTimeInString, so changing it changes time conversion as well as the bar step.
        /// </summary>
        private const int POSITION_CHANGEVALUE = 1000; // 1000ms(1sec)
        /// <summary>
        /// Speed bar runs 0..4 in steps of 1, giving five positions.
        /// </summary>
        private const int SPEED_CHANGEVALUE = 1;
        private const int SPEED_MIN = 0;
        private const int SPEED_MAX = 4;

        /// <summary>
        /// Position 2 falls into the default branch of TrkSpeedChanged, which is 1.0x.
        /// </summary>
        private const int DEFAULT_SPEEDPOS = 2;

        /// <summary>
        /// Codes sent to VMAPI_SetPlaySpeed; they are not the bar positions, since position 3 sends
        /// 4 and position 4 sends 6.
        /// </summary>
        private const int SPEED_L0 = 0;
        private const int SPEED_L1 = 1;
        private const int SPEED_L2 = 2;
        private const int SPEED_L4 = 4;
        private const int SPEED_L6 = 6;

        /// <summary>
        /// Multipliers applied to elapsed wall time in UpdatePosition, paired with the SPEED_L
        /// codes by suffix.
        /// </summary>
        private const double SPEEDVALUE_L0 = 0.5;
        private const double SPEEDVALUE_L1 = 0.7;
        private const double SPEEDVALUE_L2 = 1.0;
        private const double SPEEDVALUE_L4 = 1.5;
        private const double SPEEDVALUE_L6 = 2.0;

        /// <summary>
        /// Timer tick in milliseconds, so the position estimate is refreshed about ten times a
        /// second.
        /// </summary>
        private const int TIMER_INTERVAL = 100;

        /// <summary>
        /// Rewind and forward only shift the local estimate by 4000 ms; the wrapper calls take no
        /// amount.
        /// </summary>
        private const int REWIND_VALUE = 4000;
        private const int FORWARD_VALUE = 4000;

        /// <summary>
        /// The negative inflate shrinks each button rectangle by 4 px per side for its ellipse
        /// region, and the offset insets the dotted focus rectangle by the same amount.
        /// </summary>
        private const int FOCUSRECT_VALUE = -4;
        private const int FOCUSRECT_OFFSET = 4;
        #endregion

        #region Callback Function & Delegate
        /// <summary>
        /// Static, so every new CPlayer replaces it and the delegate last handed to its CNotify is
        /// the one stored here.
        /// </summary>
        private static CDefine.PlayEndNotification m_dPlayEnd;

        /// <summary>
        /// Used with Invoke to re-run a parameterless method on the UI thread.
        /// </summary>
        private delegate void UpdateControls();
        private delegate void UpdateBtnFocus();
        #endregion

        #region Variable
        /// <summary>
        /// Null until SetParent is called.
        /// </summary>
        private CVMA vma;

        private CNotify cnotify = new CNotify();

        /// <summary>
        /// Reused for every wrapper call; passed by ref and shown by CErrorHandler when a call
        /// returns non-zero.
        /// </summary>
        private Wrapper.API_errInfo m_ErrInfo = new API_errInfo();

        /// <summary>
        /// Set when the position bar is moved by scroll or mouse-down and consumed by
        /// TrkPositionChanged, so a release without a move does not restart play.
        /// </summary>
        private bool m_bIsChanged;
        /// <summary>
        /// Set by the speed bar's ValueChanged and consumed by TrkSpeedChanged.
        /// </summary>
        private bool m_bIsValueChanged;
        /// <summary>
        /// Raised by PlayEndNotify for the span of Stop; while true, Play, PlayNew, PauseClick,
        /// RewindClick and ForwardClick skip their state changes. Stop and the STOPPED branch of
        /// UpdatePlayerButtons clear it.
        /// </summary>
        private bool m_bIsPlayEnd;

        /// <summary>
        /// Starts at 1.0 to match the default speed position.
        /// </summary>
        private double m_iSpeedValue = SPEEDVALUE_L2;

        /// <summary>
        /// Duration of the current message in ms; also the position bar's Maximum via
        /// UpdateDuration.
        /// </summary>
        private uint m_iDuration;
        /// <summary>
        /// Estimated position in ms; also the start point Play sends to the player.
        /// </summary>
        private uint m_iCurPosition;
        /// <summary>
        /// Offset in ms from which the clock counts; an int so rewind can subtract from it.
        /// </summary>
        private int m_iPlayed;

        /// <summary>
        /// Raises Elapsed on a thread-pool thread, which is why the update helpers check
        /// InvokeRequired.
        /// </summary>
        private System.Timers.Timer m_Timer;

        /// <summary>
        /// Wall-clock moment the estimate measures from; set by StartTimer only when the timer was
        /// stopped, by a near-start rewind and by a speed change while running.
        /// </summary>
        private DateTime m_StartTime;
        #endregion

        #region Constructor
        public CPlayer()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            // Must run first so the trackbars and panels exist before they are configured below.
            InitializeComponent();

            #region Initialize Timer

            // Created but not started; StartTimer starts it when playback begins.
            m_Timer = new System.Timers.Timer();
            m_Timer.Interval = TIMER_INTERVAL;
            m_Timer.Elapsed += new System.Timers.ElapsedEventHandler(TimerElapsed);
            #endregion

            #region Initialize TrackBar

            trkPosition.Minimum = 0;
            // m_iDuration is still 0 here, so the bar has an empty range until UpdateDuration sets
            // the real length.
            trkPosition.Maximum = (int)m_iDuration;
            trkPosition.Value = 0;
            trkPosition.LargeChange = POSITION_CHANGEVALUE;
            trkPosition.SmallChange = POSITION_CHANGEVALUE;

            trkSpeed.Minimum = SPEED_MIN;
            trkSpeed.Maximum = SPEED_MAX;
            trkSpeed.Value = DEFAULT_SPEEDPOS;
            trkSpeed.LargeChange = SPEED_CHANGEVALUE;
            trkSpeed.SmallChange = SPEED_CHANGEVALUE;

            #endregion

            #region Set Color

            pnlPosition.BackColor = Color.FromArgb(97, 95, 112);
            pnlSpeed.BackColor = Color.FromArgb(97, 95, 112);

            #endregion

            #region Language
            CLanguageHelper.SetToolTip(this);
            #endregion

            #region Set Events
            // The delegate is kept in the field before being handed to cnotify.
            m_dPlayEnd = new CDefine.PlayEndNotification(PlayEndNotify);
            cnotify.SetPlayEnd(m_dPlayEnd);
            #endregion

            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }
        #endregion

        #region InitializeControl
        /// <summary>
        /// Recomputes heights after CLayoutManager adjusts lblPlaySpeed's height. With top 46 and
        /// height 14 the speed panel becomes 61, the control 62+61+5=128, and each 51 px button
        /// gets top (61-51)/2=5.
        /// </summary>
        public void InitializeControl()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            SuspendLayout();

            Control[] lbls = { lblPlaySpeed };
            CLayoutManager.SetHeight(lbls);

            pnlSpeed.Height = lblPlaySpeed.Top + lblPlaySpeed.Height + 1;
            pnlPlayer.Height = pnlSpeed.Height;
            Height = pnlSpeed.Top + pnlSpeed.Height + 5;

            btnPlay.Top = (pnlPlayer.Height - btnPlay.Height) / 2;
            // Play and Pause share one location and are swapped by visibility, so all buttons
            // follow btnPlay's top.
            btnPause.Top = btnPlay.Top;
            btnStop.Top = btnPlay.Top;
            btnRewind.Top = btnPlay.Top;
            btnForward.Top = btnPlay.Top;

            ResumeLayout(false);
            PerformLayout();
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }
        #endregion

        #region PlayEndNotify
        /// <summary>
        /// Raised through the delegate given to CNotify. The flag is set before Stop so anything
        /// reached during Stop skips its state changes; Stop clears it again. Stop's UI updates go
        /// through Invoke-guarded helpers.
        /// </summary>
        public void PlayEndNotify()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            m_bIsPlayEnd = true;
            Stop();
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }
        #endregion

        #region UpdatePlayerButtons
        /// <summary>
        /// 재생 버튼의 상태를 업데이트 합니다.
        /// </summary>
        public void UpdatePlayerButtons()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            // For STOPPED or DISABLED the duration is reloaded from the current message (0 when
            // there is none) and the position reset to 0 before the buttons are set.
            if (vma.CurrentStatus == CDefine.msgStatus.STOPPED ||
                vma.CurrentStatus == CDefine.msgStatus.DISABLED)
            {
                if (vma.CurPlayMsg != null)
                {
                    m_iDuration = GetTimeInMilliSec(vma.GetCurMsgDuration());
                }
                else
                {
                    m_iDuration = 0;
                }
                m_iCurPosition = 0;
                UpdatePosition();
                UpdateDuration();
            }

            // trkSpeed stays enabled in every branch; only the position bar and the buttons
            // change.
            switch (vma.CurrentStatus)
            {
                case CDefine.msgStatus.STOPPED:
                    m_bIsPlayEnd = false;
                    btnPlay.Visible = true;
                    btnPause.Visible = false;
                    // With a zero duration there is nothing to play or seek, so Play and the
                    // position bar are disabled.
                    if (m_iDuration == 0)
                    {
                        btnPlay.Enabled = false;
                        trkPosition.Enabled = false;
                    }
                    else
                    {
                        btnPlay.Enabled = true;
                        trkPosition.Enabled = true;
                    }
                    btnStop.Enabled = false;
                    btnRewind.Enabled = false;
                    btnForward.Enabled = false;
                    trkSpeed.Enabled = true;
                    vma.CurPlayMsg.Status = CDefine.msgStatus.STOPPED;
                    break;
                // Pause replaces Play at the same location while running.
                case CDefine.msgStatus.RUNNING:
                    btnPause.Visible = true;
                    btnPlay.Visible = false;
                    btnStop.Enabled = true;
                    btnRewind.Enabled = true;
                    btnForward.Enabled = true;
                    trkPosition.Enabled = true;
                    trkSpeed.Enabled = true;
                    vma.CurPlayMsg.Status = CDefine.msgStatus.RUNNING;
                    vma.ChangePlayedMessageStatus();
                    break;
                // Rewind and forward are disabled while paused, and focus moves to Play so the
                // next key press resumes.
                case CDefine.msgStatus.PAUSED:
                    btnPlay.Visible = true;
                    btnPlay.Focus();
                    btnPause.Visible = false;
                    btnPlay.Enabled = true;
                    btnStop.Enabled = true;
                    btnRewind.Enabled = false;
                    btnForward.Enabled = false;
                    trkPosition.Enabled = true;
                    trkSpeed.Enabled = true;
                    vma.CurPlayMsg.Status = CDefine.msgStatus.PAUSED;
                    break;
                // Covers DISABLED and any other status: everything except the speed bar is turned
                // off.
                default:
                    btnPlay.Visible = true;
                    btnPause.Visible = false;
                    btnPlay.Enabled = false;
                    btnStop.Enabled = false;
                    btnRewind.Enabled = false;
                    btnForward.Enabled = false;
                    trkPosition.Enabled = false;
                    trkSpeed.Enabled = true;
                    break;
            }
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }
        #endregion

        #region SetParent
        /// <summary>
        /// Must be called before any other member that touches vma.
        /// </summary>
        public void SetParent(CVMA par)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            vma = par;
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }
        #endregion

        #region ActivateKeys
        /// <summary>
        /// 단축키를 활성화 합니다.
        /// </summary>
        /// <param name="iFunc">단축키타입 (1: Stop, 2: Rewind, 3: Fast Forward, 4: Speed Up, 5: Speed Down)</param>
        public void ActivateKeys(int iFunc)
        {
            // Each case checks the matching button's Enabled state, so shortcuts obey the same
            // state rules as clicks; unknown values do nothing.
            switch (iFunc)
            {
                case 1:
                    if (btnStop.Enabled)
                    {
                        StopClick(null, null);
                    }
                    break;
                case 2:
                    if (btnRewind.Enabled)
                    {
                        RewindClick(null, null);
                    }
                    break;
                case 3:
                    if (btnForward.Enabled)
                    {
                        ForwardClick(null, null);
                    }
                    break;
                case 4:
                    // TrkSpeedChanged acts only if the ValueChanged handler has set
                    // m_bIsValueChanged, so the Value change must come first.
                    if (trkSpeed.Value < SPEED_MAX)
                    {
                        trkSpeed.Value += SPEED_CHANGEVALUE;
                        TrkSpeedChanged();
                    }
                    break;
                case 5:
                    if (trkSpeed.Value > SPEED_MIN)
                    {
                        trkSpeed.Value -= SPEED_CHANGEVALUE;
                        TrkSpeedChanged();
                    }
                    break;
            }
        }
        #endregion

        #region UpdateDuration
        /// <summary>
        /// The label text comes from the parent's duration string, while the bar Maximum uses
        /// m_iDuration, so callers set m_iDuration first.
        /// </summary>
        private void UpdateDuration()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            lblDuration.Text = "/  " + CCommon.ConcatTimeLength(vma.GetCurMsgDuration());
            trkPosition.Maximum = (int)m_iDuration;
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }
        #endregion

        #region UpdatePosition
        /// <summary>
        /// Skipped entirely while paused so the label and bar hold the paused position.
        /// </summary>
        private void UpdatePosition()
        {
            if (vma.CurrentStatus != CDefine.msgStatus.PAUSED)
            {
                // Timer ticks arrive off the UI thread; Invoke re-runs this method on the UI
                // thread and the worker call returns.
                if (this.InvokeRequired)
                {
                    Invoke(new UpdateControls(UpdatePosition));
                    return;
                }

                if (vma.CurrentStatus == CDefine.msgStatus.STOPPED)
                {
                    m_iCurPosition = 0;
                }
                else
                {
                    // Example: m_iPlayed 3000, 2000 ms elapsed at 1.5x gives 3000+3000 = 6000 ms,
                    // then clamped to the duration.
                    TimeSpan tsCalc = DateTime.Now - m_StartTime;
                    m_iCurPosition = (uint)(tsCalc.TotalMilliseconds * m_iSpeedValue) + (uint)m_iPlayed;
                    if (m_iCurPosition > m_iDuration)
                    {
                        m_iCurPosition = m_iDuration;
                    }
                }
                lblPosition.Text = GetTimeInString(m_iCurPosition);
                trkPosition.Value = (int)m_iCurPosition;
            }
        }
        #endregion

        #region UpdateMain
        /// <summary>
        /// Asks the parent to refresh its buttons, always on the UI thread.
        /// </summary>
        private void UpdateMain()
        {
            if (this.InvokeRequired)
            {
                Invoke(new UpdateControls(UpdateMain));
                return;
            }
            vma.UpdateButtons(true);
        }
        #endregion

        #region FocusControls
        /// <summary>
        /// Invoke wrapper that makes the parent reselect the playing message on the UI thread.
        /// </summary>
        private void FocusControls()
        {
            if (this.InvokeRequired)
            {
                Invoke(new UpdateControls(FocusControls));
                return;
            }
            vma.FocusPlayMessage();
        }

        /// <summary>
        /// Invoke wrapper that puts focus on the Play button on the UI thread.
        /// </summary>
        private void FocusButton()
        {
            if (this.InvokeRequired)
            {
                Invoke(new UpdateBtnFocus(FocusButton));
                return;
            }
            btnPlay.Focus();
        }
        #endregion

        #region Time Conversion
        /// <summary>
        /// 문자열 형식의 시간을 밀리초로 변환시킵니다.
        /// </summary>
        /// <param name="sTime">문자열 형식의 시간</param>
        private uint GetTimeInMilliSec(string sTime)
        {
            // Expects minutes before the first colon, two second digits after it, one separator
            // and three millisecond digits. Example: "02:05.250" gives iColon 2, sMin "02", sSec
            // "05", smSec "250", so (2*60+5)*1000+250 = 125250. A string without a colon or one
            // that is too short makes Substring throw, and non-digits make Parse throw.
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            int iColon = sTime.IndexOf(":");

            string sMin = sTime.Substring(0, iColon);
            string sSec = sTime.Substring((iColon + 1), 2);
            string smSec = sTime.Substring((iColon + 4), 3);
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
            return (uint)((Int32.Parse(sMin)) * 60 + Int32.Parse(sSec)) * POSITION_CHANGEVALUE + (uint)(Int32.Parse(smSec));
        }

        /// <summary>
        /// 밀리초 형식의 시간을 문자열로 변환시킵니다.
        /// </summary>
        /// <param name="iTime">밀리초 형식의 시간</param>
        private string GetTimeInString(uint iTime)
        {
            // Truncates to whole seconds; DivRem returns minutes and leaves the remaining seconds
            // in iSecond. Example: 125250 gives 125 s, then 2 min 5 s, "02:05".
            int iSecond = (int)(iTime / POSITION_CHANGEVALUE);
            int iMinute = Math.DivRem(iSecond, 60, out iSecond);
            // Only the full duration is rounded to the nearest second, and any duration of 1..499
            // ms shows 00:01 instead of 00:00.
            if (iTime == m_iDuration)
            {
                iSecond = iTime % POSITION_CHANGEVALUE < 500 ? iSecond : ++iSecond;
                if (iTime > 0 && iTime < 500)
                {
                    iSecond = 1;
                }
            }

            // Carries a rounded-up 60 into the minutes. Example: a 59600 ms duration rounds to 60
            // s and shows "01:00". D2 is a minimum width, so 100 minutes or more show three
            // digits.
            if (iSecond >= 60)
            {
                iMinute++;
                iSecond = 0;
            }
            return String.Format("{0:D2}:{1:D2}", iMinute, iSecond);
        }
        #endregion

        /// <summary>
        /// Clears only the offset; m_StartTime and the displayed position are untouched.
        /// </summary>
        public void ResetPlayedTime()
        {
            m_iPlayed = 0;
        }

        #region Play Control

        /// <summary>
        /// 메시지 및 오버레이 재생을 수행합니다.
        /// </summary>
        private void Play()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            // Resumes at m_iCurPosition, the pause point or a seek target; the first argument is 1
            // for a child message. m_iPlayed is not reset here, so callers must already have it
            // equal to that start point, as PauseClick and the seek handlers do.
            int iRcnt = CWrapperClass.VMAPI_PlayMsg((vma.CurPlayMsg.IsChild ? 1 : 0), vma.CurPlayMsg.MsgID, m_iCurPosition, ref m_ErrInfo);
            if (iRcnt == 0)
            {
                if (!m_bIsPlayEnd)
                {
                    // The parent's timer is paused while this one runs; Stop and PauseClick resume
                    // it.
                    vma.PauseTimer();
                    StartTimer();

                    vma.CurrentStatus = CDefine.msgStatus.RUNNING;
                    UpdateMain();
                }
            }
            else
            {
                // On failure the error is shown and the status and timer are left unchanged.
                CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + CCommon.GetErrorCode(m_ErrInfo));
                return;
            }
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }


        /// <summary>
        /// 새로운 메시지를 재생을 시작합니다.
        /// </summary>
        private void PlayNew()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            // Full restart: timer off, counters zeroed, status STOPPED.
            StopTimer();

            vma.CurrentStatus = CDefine.msgStatus.STOPPED;
            m_iPlayed = 0;
            m_iCurPosition = 0;
            // With STOPPED set, this zeroes the label and bar before the new Maximum is applied,
            // so the bar value is 0 whatever the new duration is.
            UpdatePosition();
            m_iDuration = GetTimeInMilliSec(vma.GetCurMsgDuration());
            UpdateDuration();

            vma.CurPlayMsg.Status = CDefine.msgStatus.STOPPED;
            vma.SavePlayedMsg();

            // Always starts from 0, unlike Play.
            int iRcnt = CWrapperClass.VMAPI_PlayMsg((vma.CurPlayMsg.IsChild ? 1 : 0), vma.CurPlayMsg.MsgID, 0, ref m_ErrInfo);
            if (iRcnt == 0)
            {
                if (!m_bIsPlayEnd)
                {
                    vma.PauseTimer();
                    StartTimer();

                    vma.CurrentStatus = CDefine.msgStatus.RUNNING;
                    UpdateMain();
                }
            }
            else
            {
                CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + CCommon.GetErrorCode(m_ErrInfo));
                return;
            }
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }


        /// <summary>
        /// Local reset only; it calls no wrapper. StopClick stops the player before calling it,
        /// while PlayEndNotify calls it after the player has ended.
        /// </summary>
        private void Stop()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            StopTimer();
            vma.ResumeTimer();

            // Status is set to STOPPED before UpdatePosition, which skips paused states, so
            // stopping from pause still zeroes the display.
            vma.CurrentStatus = CDefine.msgStatus.STOPPED;
            m_iCurPosition = 0;
            m_iPlayed = 0;
            UpdatePosition();
            UpdateMain();
            FocusControls();
            m_bIsPlayEnd = false;
            FocusButton();
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }
        #endregion

        #region EventHandler
        private void PlayClick(object sender, EventArgs e)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            Cursor = Cursors.WaitCursor;
            // Resuming from pause reselects the playing message, while a fresh start records the
            // message as played; either way Play starts at m_iCurPosition.
            if (vma.CurrentStatus == CDefine.msgStatus.PAUSED)
            {
                vma.FocusPlayMessage();
            }
            else
            {
                vma.SavePlayedMsg();
            }

            Play();
            // Play returns normally on failure too, so the cursor is always restored.
            Cursor = Cursors.Default;
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Resumes only when the selected message is the one that is paused; a paused session with
        /// a different selection, or a stopped one, starts over from 0. Any other status saves and
        /// plays from the current estimate.
        /// </summary>
        public void PlayNewClick(object sender, EventArgs e)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            Cursor = Cursors.WaitCursor;
            if (vma.CurrentStatus == CDefine.msgStatus.PAUSED)
            {
                if (vma.CurPlayMsg.Selected && vma.CurPlayMsg.Status == CDefine.msgStatus.PAUSED)
                {
                    Play();
                }
                else
                {
                    PlayNew();
                }
            }
            else
            {
                if (vma.CurrentStatus == CDefine.msgStatus.STOPPED)
                {
                    PlayNew();
                }
                else
                {
                    vma.SavePlayedMsg();
                    Play();
                }
            }
            Cursor = Cursors.Default;
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        public void PauseClick(object sender, EventArgs e)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            uint pause_pos = 0;
            Cursor = Cursors.WaitCursor;
            // The player reports where it paused in pause_pos.
            int iRcnt = CWrapperClass.VMAPI_StopPauseMsg(ref pause_pos, ref m_ErrInfo);
            if (iRcnt == 0)
            {
                if (!m_bIsPlayEnd)
                {
                    vma.ResumeTimer();
                    StopTimer();

                    vma.FocusPlayMessage();

                    // Both counters take the reported position, so the estimate re-syncs to the
                    // player's value.
                    m_iPlayed = (int)pause_pos;
                    m_iCurPosition = pause_pos;
                    vma.CurrentStatus = CDefine.msgStatus.PAUSED;
                    UpdateMain();
                }
            }
            else
            {
                Cursor = Cursors.Default;
                CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + CCommon.GetErrorCode(m_ErrInfo));
                return;
            }
            Cursor = Cursors.Default;
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        private void StopClick(object sender, EventArgs e)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            Cursor = Cursors.WaitCursor;
            // The wrapper writes a position into m_iCurPosition, but Stop overwrites it with 0.
            int iRcnt = CWrapperClass.VMAPI_StopPauseMsg(ref m_iCurPosition, ref m_ErrInfo);
            if (iRcnt == 0)
            {
                Stop();
            }
            else
            {
                Cursor = Cursors.Default;
                CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + CCommon.GetErrorCode(m_ErrInfo));
                return;
            }
            Cursor = Cursors.Default;
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        private void RewindClick(object sender, EventArgs e)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            Cursor = Cursors.WaitCursor;
            // Rewind is enabled only while running, so the estimate is recomputed from the clock.
            int iRcnt = CWrapperClass.VMAPI_RewindMsg(ref m_ErrInfo);
            if (iRcnt == 0)
            {
                if (!m_bIsPlayEnd)
                {
                    // Example: at 10000 ms with m_iPlayed 6000, subtracting 4000 gives m_iPlayed
                    // 2000 and an estimate of 6000 ms.
                    if (m_iCurPosition >= REWIND_VALUE)
                    {
                        m_iPlayed -= REWIND_VALUE;
                        UpdatePosition();
                    }
                    else
                    {
                        // Within 4000 ms of the start the estimate restarts from 0; the label
                        // changes on the next tick.
                        m_iCurPosition = 0;
                        m_iPlayed = 0;
                        m_StartTime = DateTime.Now;
                    }
                }
            }
            else
            {
                Cursor = Cursors.Default;
                CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + CCommon.GetErrorCode(m_ErrInfo));
                return;
            }
            Cursor = Cursors.Default;
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        private void ForwardClick(object sender, EventArgs e)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            Cursor = Cursors.WaitCursor;
            int iRcnt = CWrapperClass.VMAPI_FastForwardMsg(ref m_ErrInfo);
            if (iRcnt == 0)
            {
                if (!m_bIsPlayEnd)
                {
                    // UpdatePosition clamps the result, so with 2000 ms left the position pins at
                    // the duration.
                    m_iPlayed += FORWARD_VALUE;
                    UpdatePosition();
                }
            }
            else
            {
                Cursor = Cursors.Default;
                CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + CCommon.GetErrorCode(m_ErrInfo));
                return;
            }
            Cursor = Cursors.Default;
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }
        #endregion

        #region Position TrackBar
        private void TrkPositionScroll(object sender, EventArgs e)
        {
            // The timer is stopped so ticks do not overwrite the value being dragged.
            StopTimer();

            // The bar is the source here, so only the counters and label follow it.
            m_iPlayed = trkPosition.Value;
            m_iCurPosition = (uint)m_iPlayed;
            lblPosition.Text = GetTimeInString(m_iCurPosition);
            m_bIsChanged = true;
        }

        private void TrkPositionMouseDown(object sender, MouseEventArgs e)
        {
            StopTimer();

            // Jumps straight to the clicked point. Example: width 335 and X 171 give
            // 60000*(171-8)/(335-16) = 30658 ms for a 60000 ms duration; X of 8 or less gives 0, X
            // of 327 or more the full duration.
            if (e.X <= RECT_XOFFSET)
            {
                m_iPlayed = 0;
            }
            else if (e.X >= trkPosition.Bounds.Width - RECT_XOFFSET)
            {
                m_iPlayed = (int)m_iDuration;
            }
            else
            {
                m_iPlayed = (int)(m_iDuration * (e.X - RECT_XOFFSET) / (trkPosition.Bounds.Width - (RECT_XOFFSET * 2)));
            }

            m_iCurPosition = (uint)m_iPlayed;
            trkPosition.Value = (int)m_iCurPosition;
            lblPosition.Text = GetTimeInString(m_iCurPosition);
            m_bIsChanged = true;
        }

        private void TrkPositionMouseUp(object sender, MouseEventArgs e)
        {
            TrkPositionChanged();
        }

        private void TrkPositionKeyUp(object sender, KeyEventArgs e)
        {
            TrkPositionChanged();
        }

        /// <summary>
        /// Acts only after a real move; the flag is cleared whether or not play restarts.
        /// </summary>
        private void TrkPositionChanged()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            if (m_bIsChanged)
            {
                // Releasing the bar while stopped or playing plays from the chosen position; while
                // paused, Play resumes from it later. StartTimer here records the clock first; the
                // StartTimer inside Play then does nothing because the timer is already enabled.
                if (vma.CurrentStatus != CDefine.msgStatus.PAUSED)
                {
                    StartTimer();
                    vma.FocusPlayMessage();
                    vma.SavePlayedMsg();
                    Play();
                }
                m_bIsChanged = false;
            }
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }
        #endregion

        #region Speed TrackBar
        private void TrkSpeedMouseDown(object sender, MouseEventArgs e)
        {
            // Maps a click onto the five positions with (SPEED_MAX+1)*(X-8)/(width-16). Example:
            // width 138 and X 70 give 5*62/122 = 2 (1.0x). The largest X in the middle branch,
            // 129, gives 605/122 = 4, so the result stays within 0..4.
            if (e.X <= RECT_XOFFSET)
            {
                trkSpeed.Value = SPEED_L0;
            }
            else if (e.X >= trkSpeed.Bounds.Width - RECT_XOFFSET)
            {
                trkSpeed.Value = SPEED_MAX;
            }
            else
            {
                trkSpeed.Value = (SPEED_MAX + 1)
                    * (e.X - RECT_XOFFSET) / (trkSpeed.Bounds.Width - (RECT_XOFFSET * 2));
            }
        }

        private void TrkSpeedMouseUp(object sender, MouseEventArgs e)
        {
            TrkSpeedChanged();
        }

        private void TrkSpeedKeyUp(object sender, KeyEventArgs e)
        {
            TrkSpeedChanged();
        }

        /// <summary>
        /// Applies the bar position on release or key-up, only if the value changed.
        /// </summary>
        private void TrkSpeedChanged()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            if (m_bIsValueChanged)
            {
                // Folds time elapsed at the old speed into m_iPlayed and restarts the clock, so
                // the new multiplier applies only from now. Example: 10 s at 1.0x gives 10000;
                // after switching to 2.0x, 5 s later the estimate is 20000.
                if (vma.CurrentStatus == CDefine.msgStatus.RUNNING)
                {
                    UpdatePosition();
                    m_iPlayed = (int)m_iCurPosition;
                    m_StartTime = DateTime.Now;
                }

                int iSpeedValue = 0;
                // Positions 0, 1, 3 and 4 are explicit; 2 and any other value fall back to 1.0x.
                switch (trkSpeed.Value)
                {
                    case 0:
                        iSpeedValue = SPEED_L0;
                        m_iSpeedValue = SPEEDVALUE_L0;
                        break;
                    case 1:
                        iSpeedValue = SPEED_L1;
                        m_iSpeedValue = SPEEDVALUE_L1;
                        break;
                    case 3:
                        iSpeedValue = SPEED_L4;
                        m_iSpeedValue = SPEEDVALUE_L4;
                        break;
                    case 4:
                        iSpeedValue = SPEED_L6;
                        m_iSpeedValue = SPEEDVALUE_L6;
                        break;
                    default:
                        iSpeedValue = SPEED_L2;
                        m_iSpeedValue = SPEEDVALUE_L2;
                        break;
                }

                // A failure is shown, and the local multiplier keeps the new value either way.
                int iRcnt = CWrapperClass.VMAPI_SetPlaySpeed(iSpeedValue, ref m_ErrInfo);
                if (iRcnt != 0)
                {
                    CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                    CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + CCommon.GetErrorCode(m_ErrInfo));
                }
                m_bIsValueChanged = false;
            }
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        private void TrkSpeedValueChanged(object sender, EventArgs e)
        {
            m_bIsValueChanged = true;
        }
        #endregion

        #region Timer
        /// <summary>
        /// Public so the parent can halt the position updates.
        /// </summary>
        public void StopTimer()
        {
            if (m_Timer.Enabled)
            {
                m_Timer.Stop();
            }
        }

        /// <summary>
        /// m_StartTime is recorded only when the timer actually starts, so a second call while
        /// running keeps the existing clock.
        /// </summary>
        private void StartTimer()
        {
            if (!m_Timer.Enabled)
            {
                m_Timer.Start();
                m_StartTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread; UpdatePosition marshals itself.
        /// </summary>
        private void TimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            UpdatePosition();
        }
        #endregion

        #region Graphics
        /// <summary>
        /// Draws a dotted rectangle on pnlPlayer when a button gains focus and paints over it in
        /// white when focus leaves.
        /// </summary>
        private void Enter(object sender, EventArgs e)
        {
            DrawFocusRect((Button)sender, true);
        }

        private void Leave(object sender, EventArgs e)
        {
            DrawFocusRect((Button)sender, false);
        }

        private void MouseEnter(object sender, EventArgs e)
        {
            // Buttons are matched by their Name string, so renaming a button in the designer
            // silently drops it from these switches. btnPause has no disabled image.
            switch (((Button)sender).Name)
            {
                case "btnPlay":
                    btnPlay.BackgroundImage = btnPlay.Enabled ? Properties.Resources.play_over : Properties.Resources.play_dis;
                    break;
                case "btnPause":
                    btnPause.BackgroundImage = Properties.Resources.pause_over;
                    break;
                case "btnStop":
                    btnStop.BackgroundImage = btnStop.Enabled ? Properties.Resources.stop_over : Properties.Resources.stop_dis;
                    break;
                case "btnRewind":
                    btnRewind.BackgroundImage = btnRewind.Enabled ? Properties.Resources.rewind_over : Properties.Resources.rewind_dis;
                    break;
                case "btnForward":
                    btnForward.BackgroundImage = btnForward.Enabled ? Properties.Resources.forward_over : Properties.Resources.forward_dis;
                    break;
            }
        }

        private void MouseDown(object sender, MouseEventArgs e)
        {
            // Shows the pressed image, or the disabled image when the button is off.
            switch (((Button)sender).Name)
            {
                case "btnPlay":
                    btnPlay.BackgroundImage = btnPlay.Enabled ? Properties.Resources.play_press : Properties.Resources.play_dis;
                    break;
                case "btnPause":
                    btnPause.BackgroundImage = Properties.Resources.pause_press;
                    break;
                case "btnStop":
                    btnStop.BackgroundImage = btnStop.Enabled ? Properties.Resources.stop_press : Properties.Resources.stop_dis;
                    break;
                case "btnRewind":
                    btnRewind.BackgroundImage = btnRewind.Enabled ? Properties.Resources.rewind_press : Properties.Resources.rewind_dis;
                    break;
                case "btnForward":
                    btnForward.BackgroundImage = btnForward.Enabled ? Properties.Resources.forward_press : Properties.Resources.forward_dis;
                    break;
            }
        }

        /// <summary>
        /// Wired to MouseLeave and MouseUp on every button and to EnabledChanged on all but
        /// btnPause; restores the normal or disabled image.
        /// </summary>
        private void ChangeImageEvent(object sender, EventArgs e)
        {
            ChangeEnabledImage(((Button)sender).Name);
        }

        private void ChangeEnabledImage(string name)
        {
            switch (name)
            {
                case "btnPlay":
                    btnPlay.BackgroundImage = btnPlay.Enabled ? Properties.Resources.play : Properties.Resources.play_dis;
                    break;
                case "btnPause":
                    btnPause.BackgroundImage = Properties.Resources.pause;
                    break;
                case "btnStop":
                    btnStop.BackgroundImage = btnStop.Enabled ? Properties.Resources.stop : Properties.Resources.stop_dis;
                    break;
                case "btnRewind":
                    btnRewind.BackgroundImage = btnRewind.Enabled ? Properties.Resources.rewind : Properties.Resources.rewind_dis;
                    break;
                case "btnForward":
                    btnForward.BackgroundImage = btnForward.Enabled ? Properties.Resources.forward : Properties.Resources.forward_dis;
                    break;
            }
        }

        /// <summary>
        /// Clips the button to an ellipse on each paint. Example: a 51x51 button becomes a 43x43
        /// ellipse at (4,4).
        /// </summary>
        private void Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Drawing2D.GraphicsPath rPath = new System.Drawing.Drawing2D.GraphicsPath();
            Rectangle tmp = ((Button)sender).ClientRectangle;
            tmp.Inflate(FOCUSRECT_VALUE, FOCUSRECT_VALUE);
            rPath.AddEllipse(tmp);
            ((Button)sender).Region = new Region(rPath);
        }

        /// <summary>
        /// Draws with pnlPlayer's graphics, since button locations are relative to that panel, so a
        /// repaint of the panel erases it. Example: btnStop at (47,5) gives the rectangle
        /// (51,9,43,43).
        /// </summary>
        private void DrawFocusRect(Button btn, bool isFocused)
        {
            Graphics grp = pnlPlayer.CreateGraphics();
            Pen p = new Pen(isFocused ? SystemColors.ControlDark : Color.White, 1.0f);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            Rectangle rect;
            Point pt = btn.Location;
            rect = new Rectangle((pt.X + FOCUSRECT_OFFSET), (btn.Location.Y + FOCUSRECT_OFFSET), (btn.Size.Width - (FOCUSRECT_OFFSET * 2)), (btn.Size.Height - (FOCUSRECT_OFFSET * 2)));
            grp.DrawRectangle(p, rect);
        }
        #endregion
    }
}
