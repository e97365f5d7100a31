/*
 * Shows one or two daily time frames as labels on a 24-hour bar and keeps them in step with
 * CTimeUpDown editors assigned through the Start and End properties. Positions are linear: hours /
 * 24 × the panel's client width. Dragging a label edge (MouseDown on an edge, MouseMove resizing,
 * MouseUp) turns the new pixel edge back into a time and writes it to the editor. CheckLimit
 * clamps editor values, and DrawTimeFrame repositions labels from them. The editors must be
 * assigned before SetDefaultTime, CheckLimit or scheduled drawing, which dereference them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VMA
{
    /// <summary>
    /// CTimeFrame 설정 및 관리  class CTimeFrame : System.Windows.Forms.UserControl
    /// </summary>
    public class CTimeFrame : System.Windows.Forms.UserControl
    {
        #region Constant
        private const int START_HOUR = 2;
        private const int START_MINUTE = 0;

        private const int END_HOUR = 11;
        private const int END_MINUTE = 0;

        /// <summary>
        /// SetDefaultTime places frame 1 at 02:00–11:00 and frame 2 at 13:00–22:00.
        /// </summary>
        private const int START1_HOUR = 2;
        private const int START1_MINUTE = 0;

        private const int END1_HOUR = 11;
        private const int END1_MINUTE = 0;

        private const int START2_HOUR = 13;
        private const int START2_MINUTE = 0;

        private const int END2_HOUR = 22;
        private const int END2_MINUTE = 0;

        /// <summary>
        /// Minutes per hour, used to split fractional hours into hour and minute.
        /// </summary>
        private const int HOUR_TO_MINUTE = 60;

        /// <summary>
        /// Hours spanned by the bar; 24 is also accepted as an end time meaning end of day.
        /// </summary>
        private const int MAXIMUM_HOUR = 24;

        /// <summary>
        /// End of day as minutes: 24 * 60 + 0 = 1440, the editor value GetTime maps to 24.
        /// </summary>
        private const int MAX_TIME_HOUR = 24;
        private const int MAX_TIME_MINUTE = 0;
        #endregion Constant

        /// <summary>
        /// Selected by DrawTimeFrame(UseMode): NotUse hides every label, AllDay shows one
        /// full-width label, Scheduled shows the frames.
        /// </summary>
        public enum UseMode { NotUse, AllDay, Scheduled };
        private UseMode m_UseMode;

        /// <summary>
        /// Which edge of a label is being dragged; set in MouseDown and read in MouseUp and
        /// MouseMove.
        /// </summary>
        private enum Edge { Left, Right };
        private Edge m_Edge;

        private System.Drawing.Color m_ColorBackground;
        private System.Drawing.Color m_ColorTimeFrame1;
        private System.Drawing.Color m_ColorTimeFrame2;

        private CTimeUpDown m_Start1;
        private CTimeUpDown m_End1;
        private CTimeUpDown m_Start2;
        private CTimeUpDown m_End2;
        /// <summary>
        /// True when a second frame is shown, bounded and checked.
        /// </summary>
        private bool m_bIsBoth;
        /// <summary>
        /// In reversal mode the panel, not frame 1's label, carries frame 1's colour, so the time
        /// outside frame 1 stands out.
        /// </summary>
        private bool m_bIsReversal;
        /// <summary>
        /// Set only when a press lands on a label edge; MouseMove resizes only while it is true.
        /// </summary>
        private bool m_bIsMouseDown;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlTimeFrame;
        private System.Windows.Forms.Label lblScale;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Panel pnlFrame;
        private System.Windows.Forms.Label lblTimeFrame1;
        private System.Windows.Forms.Label lblTimeFrame2;
        private System.Windows.Forms.Label lblTimeFrame;

        public CTimeFrame()
        {
            InitializeComponent();
            
            // Editors start unset and are supplied through the Start1–End2 properties.
            m_Start1 = null;
            m_End1 = null;
            m_Start2 = null;
            m_End2 = null;
            m_bIsBoth = false;
            m_bIsReversal = false;       

            m_ColorBackground = Color.White;
            m_ColorTimeFrame1 = Color.LightBlue;
            m_ColorTimeFrame2 = Color.Wheat;

            m_bIsMouseDown = false;
        }

        /// <summary>
        /// default time가 되도록 timeframe을 조정해 준다. 
        /// </summary>
        public void SetDefaultTime()
        {
            // Frame 2 is reset only when both frames are in use, and its editors must then be
            // assigned.
            if (m_bIsBoth)  // timeframe이 두개 일때...
            {
                SetTime(m_End2, END2_HOUR, 0);
                SetTime(m_Start2, START2_HOUR, 0);

                SetTime(m_End1, END1_HOUR, 0);
                SetTime(m_Start1, START1_HOUR, 0);

            }
            else
            {
                SetTime(m_End1, END1_HOUR, 0);
                SetTime(m_Start1, START1_HOUR, 0);
            }
        }

        #region Properties
        /// <summary>
        /// Plain setters: assigning an editor does not redraw; call DrawTimeFrame afterwards.
        /// </summary>
        public CTimeUpDown Start1
        {
            get
            {
                return m_Start1;
            }
            set
            {
                this.m_Start1 = value;
            }
        }
        public CTimeUpDown End1
        {
            get
            {
                return m_End1;
            }
            set
            {
                this.m_End1 = value;
            }
        }
        public CTimeUpDown Start2
        {
            get
            {
                return m_Start2;
            }
            set
            {
                this.m_Start2 = value;
            }
        }
        public CTimeUpDown End2
        {
            get
            {
                return m_End2;
            }
            set
            {
                this.m_End2 = value;
            }
        }
        /// <summary>
        /// Turning this on resets all four editors to the defaults, overwriting their values, so
        /// Start2 and End2 must already be assigned.
        /// </summary>
        public bool IsBoth
        {
            get
            {
                return m_bIsBoth;
            }
            set
            {
                m_bIsBoth = value;

                // The label is renamed "Time Frame 1" even when the second frame is turned off.
                lblTimeFrame1.Text = "Time Frame 1";
                lblTimeFrame2.Visible = value;

                if (m_bIsBoth)
                {
                    SetDefaultTime(); // 디폴트 시간으로 세팅해줌.
                }


            }
        }
        /// <summary>
        /// Switches the colours of frame 1's label and the panel, and places lblTimeFrame in the
        /// wider gap beside frame 1.
        /// </summary>
        public bool IsReversal
        {
            get
            {
                return m_bIsReversal;
            }
            set
            {
                m_bIsReversal = value;

                lblTimeFrame.Visible = value;

                if (m_bIsReversal)
                {
                    lblTimeFrame1.Text = "";
                    lblTimeFrame1.BackColor = m_ColorBackground;
                    pnlFrame.BackColor = m_ColorTimeFrame1;
                    DrawReversalLabel();
                }
                else
                {
                    lblTimeFrame1.Text = "Time Frame";
                    lblTimeFrame1.BackColor = m_ColorTimeFrame1;
                    pnlFrame.BackColor = m_ColorBackground;
                }
            }
        }
        #endregion Properties

        #region public Methods
        /// <summary>
        /// 시간 설정 
        /// </summary>
        public void SetTime(CTimeUpDown dateTimePicker, int hour, int minute)
        {
            dateTimePicker.SetValue(hour, minute);

        }

        /// <summary>
        /// Splits fractional hours into hour and minute. Example: 10.999 gives hour 10 and
        /// round(0.999 * 60) = 60 minutes, which the carry below turns into 11:00.
        /// </summary>
        private void SetTime(CTimeUpDown dateTimePicker, double val)
        {
            int hourTo = Convert.ToInt32(Math.Floor(val));
            int minuteTo = Convert.ToInt32(Math.Round((val - Math.Floor(val)) * HOUR_TO_MINUTE));

            if (minuteTo == HOUR_TO_MINUTE)
            {
                minuteTo = 0;
                hourTo++;
            }

            // An exact 24 is pinned to 24:00.
            if (val == MAXIMUM_HOUR)
            {
                hourTo = MAXIMUM_HOUR;
                minuteTo = 0;
            }

            SetTime(dateTimePicker, hourTo, minuteTo);

        }

        /// <summary>
        /// Returns fractional hours, e.g. 13:30 gives 13.5. For an end editor whose Value(true) is
        /// 1440, it returns 24.
        /// </summary>
        private double GetTime(CTimeUpDown dateTimePicker)
        {
            if (dateTimePicker == m_End1 || dateTimePicker == m_End2)
            {
                if (dateTimePicker.Value(true) == MAX_TIME_HOUR * HOUR_TO_MINUTE + MAX_TIME_MINUTE)
                {
                    return MAXIMUM_HOUR;
                }
            }

            // Cast to double so the minutes stay a fraction of an hour instead of truncating to 0.
            return dateTimePicker.Hour + (dateTimePicker.Minute / (double)HOUR_TO_MINUTE);
        }

        /// <summary>
        /// Out of Range 값이 되지 않도록...
        /// 1) Start1을 변경하는 경우...<br />
        /// Start1이 End1보다 크거나 같으면 Start1 = End1 - 1 분
        /// 2) End1을 변경하는 경우...<br />
        /// End1 이 Start1 보다 작거나 같으면 End1 = Start1 + 1 분
        /// </summary>
        /// <param name="dateTimePicker"></param>
        public void CheckLimit(CTimeUpDown dateTimePicker)
        {
            int hour;
            int minute;

            // End1 is read with Value(true) when only one frame is in use and Value(false) when
            // both are; Value(true) is the form GetTime uses to recognise 24:00.
            bool bDisableEnd2Check = true;

            if (m_bIsBoth)
            {
                bDisableEnd2Check = false;
            }

            // m_bIsBoth ( 두개의 timeframe을 모두 설정하는 것 인지?) 기본적으로 false이다.
            if (dateTimePicker == m_Start1)
            {
                // Paired AddMinutes calls give the hour and minute of End1 minus one minute; with
                // End1 at 11:00, Start1 becomes 10:59.
                if (m_Start1.Value(false) >= m_End1.Value(bDisableEnd2Check))
                {
                    hour = m_End1.AddMinutes(-1, (false));
                    minute = m_End1.AddMinutes(-1, true);
                    SetTime(m_Start1, hour, minute);
                }

            }
            else if (dateTimePicker == m_End1)
            {
                // End1 becomes Start1 plus one minute, e.g. Start1 02:00 gives 02:01.
                if (m_End1.Value(bDisableEnd2Check) <= m_Start1.Value(false))
                {
                    hour = m_Start1.AddMinutes(1, false);
                    minute = m_Start1.AddMinutes(1, true);
                    SetTime(m_End1, hour, minute);

                }

                // With two frames, End1 is also capped at Start2, so the frames may touch but not
                // overlap.
                if (m_bIsBoth)
                {
                    if (m_End1.Value(bDisableEnd2Check) > m_Start2.Value(false))
                    {
                        hour = m_Start2.Hour;
                        minute = m_Start2.Minute;
                        SetTime(m_End1, hour, minute);
                    }
                }


            }
            else if (dateTimePicker == m_Start2)
            {
                // Start2 is first pulled up to End1. The End2 check then runs, so if both apply,
                // the one-minute-before-End2 value is what remains.
                if (m_Start2.Value(false) < m_End1.Value(bDisableEnd2Check))
                {
                    hour = m_End1.Hour;
                    minute = m_End1.Minute;
                    SetTime(m_Start2, hour, minute);
                }
                if (m_Start2.Value(false) >= m_End2.Value(true))
                {
                    hour = m_End2.AddMinutes(-1, (false));
                    minute = m_End2.AddMinutes(-1, true);
                    SetTime(m_Start2, hour, minute);
                }

            }
            else if ( dateTimePicker == m_End2)
            {
                // End2 is bounded only by Start2; nothing caps it beyond the editor's own range.
                if (m_End2.Value(true) <= m_Start2.Value(false))
                {
                    hour = m_Start2.AddMinutes(1, false);
                    minute = m_Start2.AddMinutes(1, true);
                    SetTime(m_End2, hour, minute);
                }

            }

        }

        /// <summary>
        /// TimeFrame을 모드에 따라서 Panel을 조정하다. 
        /// </summary>
        /// <param name="mode">TimeFrame Mode</param>
        public void DrawTimeFrame(UseMode mode)
        {
            // Stored for OnEnabledChanged, which decides panel colour from it.
            m_UseMode = mode;

            switch (mode)
            {
                case UseMode.NotUse:
                    {
                        lblTimeFrame1.Visible = false;
                        lblTimeFrame2.Visible = false;
                        lblTimeFrame.Visible = false;

                        pnlFrame.BackColor = m_ColorBackground;

                    }
                    break;
                case UseMode.AllDay:
                    {
                        lblTimeFrame1.Visible = false;
                        lblTimeFrame2.Visible = false;

                        // One-pixel inset on each side, so the label spans the panel width minus
                        // 2.
                        lblTimeFrame.Left = 1;
                        lblTimeFrame.Width = pnlFrame.ClientRectangle.Width - 2;
                        lblTimeFrame.Text = "All Day";
                        lblTimeFrame.Visible = true;

                        pnlFrame.BackColor = m_ColorBackground;
                    }
                    break;
                case UseMode.Scheduled:
                    {
                        lblTimeFrame1.Visible = true;
                        lblTimeFrame2.Visible = m_bIsBoth;
                        lblTimeFrame.Visible = m_bIsReversal;

                        // Repositions frame 1 from the editors, so m_Start1 and m_End1 must be
                        // set.
                        DrawTimeFrame(m_Start1);

                        if (m_bIsReversal)
                        {
                            DrawReversalLabel();
                            lblTimeFrame.Text = "Time Frame";

                            lblTimeFrame1.Text = "";
                            lblTimeFrame1.BackColor = m_ColorBackground;
                            pnlFrame.BackColor = m_ColorTimeFrame1;
                        }
                        else
                        {
                            lblTimeFrame.Text = "Time Frame";

                            // Text depends on whether Start2 is assigned, not on IsBoth.
                            lblTimeFrame1.Text = (m_Start2 == null) ? "Time Frame" : "Time Frame 1";

                            lblTimeFrame1.BackColor = m_ColorTimeFrame1;

                            // Frame 2 is positioned only outside reversal mode and only when both
                            // frames are used.
                            if (m_bIsBoth)
                            {
                                DrawTimeFrame(m_Start2);
                                lblTimeFrame2.Text = "Time Frame 2";
                            }
                            pnlFrame.BackColor = m_ColorBackground;
                        }
                    }
                    break;
                default:
                    break;
            }
            // Repaint so the panel border and colours match the new mode.
            this.Invalidate();
        }

        /// <summary>
        /// sender에 따라서 해당 Time Frame의 위치를 재설정하여 다시 그려준다. 
        /// </summary>
        /// <param name="sender">timeframe을 다시 그려줄 object</param>
        public void DrawTimeFrame(object sender)
        {
            // The sender picks the frame to redraw; any other object changes nothing.
            if (sender == m_Start1 || sender == m_End1)
            {
                double dFrom = GetTime(m_Start1);
                double dTo = GetTime(m_End1);

                // Example with client width 397 and 02:00–11:00: Left = (int)(2 / 24 * 397) = 33,
                // Width = (int)(9 / 24 * 397) = 148. The 2-pixel minimum keeps a zero-length frame
                // visible.
                lblTimeFrame1.Left = (int)(dFrom / MAXIMUM_HOUR * pnlFrame.ClientRectangle.Width);
                lblTimeFrame1.Width = Math.Max(2, (int)((dTo - dFrom) / MAXIMUM_HOUR * pnlFrame.ClientRectangle.Width));
                lblTimeFrame1.Visible = true;

                if (this.IsReversal)
                {
                    DrawReversalLabel();
                }
            }
            else if (sender == m_Start2 || sender == m_End2)
            {

                double dFrom = GetTime(m_Start2);
                double dTo = GetTime(m_End2);

                // Same mapping; 13:00–22:00 gives Left 215 and Width 148.
                lblTimeFrame2.Left = (int)(dFrom / MAXIMUM_HOUR * pnlFrame.ClientRectangle.Width);
                lblTimeFrame2.Width = Math.Max(2, (int)((dTo - dFrom) / MAXIMUM_HOUR * pnlFrame.ClientRectangle.Width));
                lblTimeFrame2.Visible = true;

            }
        }

        /// <summary>
        /// lblTimeFrame  설정 
        /// </summary>
        private void DrawReversalLabel()
        {
            // Puts the label in the wider gap, the left one on a tie. Example: panel 397 wide,
            // frame Left 33 and Right 181: the right gap is 216 > 33, so Left = 182 and Width =
            // 397 - 181 - 2 = 214.
            if (pnlFrame.Width - lblTimeFrame1.Right > lblTimeFrame1.Left)
            {
                lblTimeFrame.Left = lblTimeFrame1.Right + 1;

                lblTimeFrame.Width = pnlFrame.Width - lblTimeFrame1.Right - 2;

            }
            else
            {
                lblTimeFrame.Left = 1;
                lblTimeFrame.Width = lblTimeFrame1.Left - 2;
            }
        }

        #endregion public Methods
        
        /// <summary>
        /// OnEnabledChanged 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // When enabled, frame colours return and the panel takes frame 1's colour only in
            // scheduled reversal mode; when disabled, every surface goes to the background colour.
            if (this.Enabled)
            {
                lblTimeFrame1.BackColor = (m_bIsReversal) ? m_ColorBackground : m_ColorTimeFrame1 ;
                lblTimeFrame2.BackColor = m_ColorTimeFrame2;
                pnlFrame.BackColor = (m_bIsReversal && m_UseMode == UseMode.Scheduled) ? m_ColorTimeFrame1 : m_ColorBackground;
            }
            else
            {
                lblTimeFrame1.BackColor = m_ColorBackground;
                lblTimeFrame2.BackColor = m_ColorBackground;
                pnlFrame.BackColor = m_ColorBackground;
            }

            base.OnEnabledChanged(e);
        }
        /// <summary>
        /// Draws a one-pixel border on the panel and both frame labels, black when enabled and the
        /// inactive-border colour when disabled.
        /// </summary>
        private void Control_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Control c = (Control)sender;

            ControlPaint.DrawBorder(e.Graphics, c.DisplayRectangle, (c.Enabled ? Color.Black : SystemColors.InactiveBorder), ButtonBorderStyle.Solid);
        }

        private void timeFrame_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Label lbl = (Label)sender;

            // A drag starts only on the label's leftmost column (x < 1) or its last two columns (x
            // > Width - 3); with width 148 that is x = 146 or 147.
            if ((e.X > lbl.Width - 3) || (e.X < 1))
            {
                m_bIsMouseDown = true;
                m_Edge = (e.X < 1) ? Edge.Left : Edge.Right;

                lbl.Cursor = Cursors.VSplit;
            }
        }

        /// <summary>
        /// Turns the dragged edge's pixel position back into hours. Example: Right 181 on width 397
        /// is 181 / 397 * 24 ≈ 10.942, which SetTime rounds to 10:57. Undragged edges keep their
        /// editor values.
        /// </summary>
        private void timeFrame_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_bIsMouseDown)
            {
                m_bIsMouseDown = false;

                Label lbl = (Label)sender;

                lbl.Cursor = Cursors.Default;

                if (sender == lblTimeFrame1)
                {
                    switch (m_Edge)
                    {
                        case Edge.Left:
                                if (m_Start1 != null)
                                {
                                    // Left is an int, so the width is cast to double to get a
                                    // fractional result.
                                    SetTime(m_Start1, (lblTimeFrame1.Left / (double)pnlFrame.ClientRectangle.Width) * MAXIMUM_HOUR);
                                }
                            break;
                        case Edge.Right:
                                if (m_End1 != null)
                                {
                                    SetTime(m_End1, ((double)lblTimeFrame1.Right / (double)pnlFrame.ClientRectangle.Width) * MAXIMUM_HOUR);
                                }
                            break;
                    }
                }
                else if (sender == lblTimeFrame2)
                {
                    switch (m_Edge)
                    {
                        case Edge.Left:
                                if (m_Start2 != null)
                                {
                                    SetTime(m_Start2, (lblTimeFrame2.Left / (double)pnlFrame.ClientRectangle.Width) * MAXIMUM_HOUR);
                                }
                            break;
                        case Edge.Right:
                                if (m_End2 != null)
                                {
                                    SetTime(m_End2, (lblTimeFrame2.Right / (double)pnlFrame.ClientRectangle.Width) * MAXIMUM_HOUR);
                                }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// While dragging, a label is confined to its neighbours: frame 1 between 0 and frame 2's
        /// Left (or the panel width), frame 2 between frame 1's Right and the panel width.
        /// </summary>
        private void timeFrame_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bIsMouseDown)
            {
                int prevRight;
                int nextLeft;
                Label lbl = (Label)sender;

                if (sender == lblTimeFrame1)
                {
                    prevRight = 0;
                    nextLeft = (m_bIsBoth) ? lblTimeFrame2.Left : pnlFrame.ClientRectangle.Width;

                }
                else
                {
                    prevRight = lblTimeFrame1.Right;
                    nextLeft = pnlFrame.ClientRectangle.Width;
                }

                if (m_Edge == Edge.Left)
                {
                    // e.X is relative to the label. The left edge moves to Left + e.X, not past
                    // prevRight, with the right edge fixed. It moves only while more than 2 pixels
                    // would remain.
                    if (lbl.Width - e.X > 2)
                    {
                        int left = lbl.Left + e.X;
                        int right = lbl.Right;

                        lbl.Left = Math.Max(prevRight, left);
                        lbl.Width = right - lbl.Left;
                    }
                }
                else
                {
                    // The new width is the pointer x, capped so the right edge stops at nextLeft;
                    // the e.X > 2 test keeps at least 3 pixels.
                    if (e.X > 2)
                    {
                        lbl.Width = Math.Min(nextLeft - lbl.Left, e.X);
                    }
                }

                // Keeps the reversal label in the wider gap as the frame is resized.
                if (m_bIsReversal)
                {
                    DrawReversalLabel();
                }
            }
            else
            {
                // Without a drag, the cursor shows the split shape over the same edge zones that
                // MouseDown accepts.
                Label lbl = (Label)sender;
                lbl.Cursor = ((e.X > lbl.Width - 3) || (e.X < 1)) ? Cursors.VSplit : Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Lays out a 397-pixel-wide frame panel under static scale and hour labels. The two frame
        /// labels are anchored top and bottom and wired to the mouse and border-paint handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTimeFrame = new System.Windows.Forms.Panel();
            this.lblScale = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.pnlFrame = new System.Windows.Forms.Panel();
            this.lblTimeFrame = new System.Windows.Forms.Label();
            this.lblTimeFrame1 = new System.Windows.Forms.Label();
            this.lblTimeFrame2 = new System.Windows.Forms.Label();
            this.pnlTimeFrame.SuspendLayout();
            this.pnlFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTimeFrame
            // 
            this.pnlTimeFrame.BackColor = System.Drawing.Color.Transparent;
            this.pnlTimeFrame.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlTimeFrame.Controls.Add(this.lblScale);
            this.pnlTimeFrame.Controls.Add(this.lblTime);
            this.pnlTimeFrame.Controls.Add(this.pnlFrame);
            this.pnlTimeFrame.Location = new System.Drawing.Point(0, 0);
            this.pnlTimeFrame.MinimumSize = new System.Drawing.Size(432, 72);
            this.pnlTimeFrame.Name = "pnlTimeFrame";
            this.pnlTimeFrame.Size = new System.Drawing.Size(432, 72);
            this.pnlTimeFrame.TabIndex = 26;
            // 
            // lblScale
            // 
            this.lblScale.AutoSize = true;
            this.lblScale.BackColor = System.Drawing.Color.Transparent;
            this.lblScale.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScale.Location = new System.Drawing.Point(13, 12);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(405, 14);
            this.lblScale.TabIndex = 2;
            this.lblScale.Text = "|     l     |     l     |    l     |     l     |     l    |     l     |     l     |    l     |     l     |     l    |     l     |     l     |";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.Location = new System.Drawing.Point(1, 1);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(430, 14);
            this.lblTime.TabIndex = 1;
            this.lblTime.Text = "00:00  02:00  04:00  06:00  08:00  10:00  12:00  14:00  16:00  18:00  20:00  22:00  24:00";
            // 
            // pnlFrame
            // 
            this.pnlFrame.Controls.Add(this.lblTimeFrame);
            this.pnlFrame.Controls.Add(this.lblTimeFrame1);
            this.pnlFrame.Controls.Add(this.lblTimeFrame2);
            this.pnlFrame.Location = new System.Drawing.Point(16, 26);
            this.pnlFrame.Name = "pnlFrame";
            this.pnlFrame.Size = new System.Drawing.Size(397, 43);
            this.pnlFrame.TabIndex = 0;
            this.pnlFrame.Paint += new System.Windows.Forms.PaintEventHandler(this.Control_Paint);
            // 
            // lblTimeFrame
            // 
            this.lblTimeFrame.Location = new System.Drawing.Point(144, 1);
            this.lblTimeFrame.Name = "lblTimeFrame";
            this.lblTimeFrame.Size = new System.Drawing.Size(106, 41);
            this.lblTimeFrame.TabIndex = 2;
            this.lblTimeFrame.Text = "Time Frame";
            this.lblTimeFrame.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTimeFrame.Visible = false;
            // 
            // lblTimeFrame1
            // 
            this.lblTimeFrame1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.lblTimeFrame1.BackColor = System.Drawing.Color.LightBlue;
            this.lblTimeFrame1.Location = new System.Drawing.Point(17, 0);
            this.lblTimeFrame1.Name = "lblTimeFrame1";
            this.lblTimeFrame1.Size = new System.Drawing.Size(103, 43);
            this.lblTimeFrame1.TabIndex = 0;
            this.lblTimeFrame1.Text = "Time Frame 1";
            this.lblTimeFrame1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTimeFrame1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.timeFrame_MouseDown);
            this.lblTimeFrame1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.timeFrame_MouseMove);
            this.lblTimeFrame1.Paint += new System.Windows.Forms.PaintEventHandler(this.Control_Paint);
            this.lblTimeFrame1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.timeFrame_MouseUp);
            // 
            // lblTimeFrame2
            // 
            this.lblTimeFrame2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.lblTimeFrame2.BackColor = System.Drawing.Color.Wheat;
            this.lblTimeFrame2.Location = new System.Drawing.Point(275, 0);
            this.lblTimeFrame2.Name = "lblTimeFrame2";
            this.lblTimeFrame2.Size = new System.Drawing.Size(106, 43);
            this.lblTimeFrame2.TabIndex = 1;
            this.lblTimeFrame2.Text = "Time Frame 2";
            this.lblTimeFrame2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTimeFrame2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.timeFrame_MouseDown);
            this.lblTimeFrame2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.timeFrame_MouseMove);
            this.lblTimeFrame2.Paint += new System.Windows.Forms.PaintEventHandler(this.Control_Paint);
            this.lblTimeFrame2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.timeFrame_MouseUp);
            // 
            // CTimeFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTimeFrame);
            this.Name = "CTimeFrame";
            this.Size = new System.Drawing.Size(432, 72);
            this.pnlTimeFrame.ResumeLayout(false);
            this.pnlTimeFrame.PerformLayout();
            this.pnlFrame.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
