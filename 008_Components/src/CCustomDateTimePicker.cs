/*
 * Draws a minutes-and-seconds picker over the native DateTimePicker: after each WM_PAINT it paints
 * its own background, border, two spin buttons and a highlighted minute or second field onto the
 * control. Left presses on the spin buttons are caught in WndProc and replayed to OnMouseDown,
 * which adds or subtracts one minute or one second depending on the field last clicked
 * (clickedMin). The button rectangles rect and botRect and the field rectangles minuteRect and
 * secondRect are rebuilt by each drawing pass and read by the mouse handlers, so hit testing uses
 * the layout of the last paint. Hover and press colours are held in UpButtonBrush and
 * DownButtonBrush and reach the screen through Drawing. A static extension, ShowCalendar, sends
 * synthetic mouse messages to a picker's window when a click lands near its right edge, between
 * calls to an EventSuppressor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Components
{
    /// <summary>
    /// All painting goes through CreateGraphics outside OnPaint, so what is drawn here stays only
    /// until the next native WM_PAINT, which this class then paints over again.
    /// </summary>
    public class CDateTimePicker : System.Windows.Forms.DateTimePicker
    {
        /// <summary>
        /// Default palette: black background, white text and buttons, light blue for the pressed
        /// button and selected field, light gray for hover and border.
        /// </summary>
        private Color _isBackColor = Color.FromArgb(0, 0, 0);
        private Color _foreColor = Color.FromArgb(255, 255, 255);
        private Color _pressedColor = Color.FromArgb(100, 180, 240);
        private Color _normalColor = Color.FromArgb(255, 255, 255);
        private Color _hoverColor = Color.FromArgb(220, 220, 220);
        private Color _borderColor = Color.FromArgb(200, 200, 200);

        /// <summary>
        /// ArrowBrush is built once in the constructor from the starting background colour, so
        /// later CBackColor changes do not recolour the arrow triangles.
        /// </summary>
        private Brush BorderBrush;
        private Brush ArrowBrush;
        /// <summary>
        /// Current fills of the up and down buttons, switched among _normalColor, _hoverColor and
        /// _pressedColor by the mouse handlers and read by Drawing.
        /// </summary>
        private Color UpButtonBrush;
        private Color DownButtonBrush;
        /// <summary>
        /// rect is the up button and botRect the down button, in client coordinates after each
        /// Drawing call; OnMouseMove moves them to screen coordinates until its own Drawing call
        /// rebuilds them.
        /// </summary>
        public Rectangle rect;
        public Rectangle botRect;
        private Rectangle border;
        /// <summary>
        /// True while the spin buttons change minutes; it starts on minutes.
        /// </summary>
        private bool clickedMin = true;
        public Rectangle minuteRect;
        public Rectangle secondRect;
        /// <summary>
        /// Record which button the cursor was over so OnMouseMove can repaint it in the normal
        /// colour after the cursor moves away.
        /// </summary>
        private bool enterUpBtn;
        private bool enterDownBtn;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Also sets the base BackColor; the WM_PAINT handler fills the client area with this
        /// colour.
        /// </summary>
        public Color CBackColor
        {
            set
            {
                _isBackColor = value;
                this.BackColor = _isBackColor;
                this.Invalidate();
            }
            get { return _isBackColor; }
        }
        public Color CForeColor
        {
            set
            {
                _foreColor = value;
                this.ForeColor = _foreColor;
                this.Invalidate();
            }
            get { return _foreColor; }
        }
        /// <summary>
        /// The button fills take these colours only when a mouse handler copies them into
        /// UpButtonBrush or DownButtonBrush, so a change shows after the next mouse event;
        /// _pressedColor is also read directly by DrawingSelected on every paint.
        /// </summary>
        public Color CNormalColor
        {
            set
            {
                _normalColor = value;
                this.Invalidate();
            }
            get { return _normalColor; }
        }
        public Color CPressedColor
        {
            set
            {
                _pressedColor = value;
                this.Invalidate();
            }
            get { return _pressedColor; }
        }
        public Color CHoverColor
        {
            set
            {
                _hoverColor = value;
                this.Invalidate();
            }
            get { return _hoverColor; }
        }
        public Color CBorderColor
        {
            set
            {
                // _borderColor is read directly in the WM_PAINT handler, so the Invalidate below
                // shows the new border.
                _borderColor = value;
                this.Invalidate();
            }
            get { return _borderColor; }
        }

        public CDateTimePicker()
        {
            this.InitializeComponent();
            BorderBrush = new SolidBrush(_borderColor);
            ArrowBrush = new SolidBrush(_isBackColor);
            UpButtonBrush = _normalColor;
            DownButtonBrush = _normalColor;
            // ShowUpDown is switched on here and off again below; the final state keeps the native
            // dropdown button.
            this.ShowUpDown = true;
            this.Format = DateTimePickerFormat.Custom;
            // The mm:ss format gives Text the two-digit minute field whose width DrawingSelected
            // measures.
            this.CustomFormat = "mm:ss";
            this.Size = new Size(70, 20);
            this.ShowUpDown = false;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Before the native control sees a left press or double-click, presses on the spin buttons
        /// are diverted; after a WM_PAINT has been handled natively, the custom look is painted
        /// over it.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_LBUTTONDOWN = 0x201;
            const int WM_LBUTTONDBLCLK = 0x203;
            if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONDBLCLK)
            {
                // Presses on the drawn spin buttons are kept from the native dropdown button below them.
                int lp = unchecked((int)(long)m.LParam);
                // LParam packs client x in its low 16 bits and y in its high 16 bits; casting each
                // half to short keeps negative coordinates negative. Example: lp 0x000A0032 gives
                // x 50, y 10.
                Point p = new Point(unchecked((short)(lp & 0xFFFF)), unchecked((short)(lp >> 16)));
                // Before the first paint rect and botRect are empty, so no press is diverted.
                if (rect.Contains(p) || botRect.Contains(p))
                {
                    // Focus is taken here because the message never reaches the native control;
                    // the press is replayed with a click count of 2 for a double-click.
                    this.Focus();
                    OnMouseDown(new MouseEventArgs(MouseButtons.Left, m.Msg == WM_LBUTTONDBLCLK ? 2 : 1, p.X, p.Y, 0));
                    return;
                }
            }
            // The base call runs first so native drawing is finished before the custom drawing
            // covers it.
            base.WndProc(ref m);
            int msg = m.Msg;
            const int WM_PAINT = 0xF;
            if (msg == WM_PAINT)
            {
                Graphics g = this.CreateGraphics();
                g.FillRectangle(new SolidBrush(_isBackColor), ClientRectangle);
                // The border is one pixel narrower and shorter than the client area because
                // DrawRectangle draws its right and bottom edges at Width and Height.
                border = new Rectangle();
                border.X = ClientRectangle.X;
                border.Y = ClientRectangle.Y;
                border.Width = ClientRectangle.Width - 1;
                border.Height = ClientRectangle.Height - 1;
                g.DrawRectangle(new Pen(_borderColor), border);
                // Buttons first, then the field highlight, which redraws Text last so the digits
                // sit on top of the highlight boxes.
                Drawing(true, true);
                DrawingSelected(clickedMin, !clickedMin);
                g.Dispose();
            }
        }

        /// <summary>
        /// Draws Text from the left edge, 3 pixels down, in _foreColor; DrawingSelected calls it
        /// after filling the highlight boxes.
        /// </summary>
        private void DrawingText()
        {
            Graphics g = this.CreateGraphics();
            g.DrawString(this.Text, this.Font, new SolidBrush(_foreColor), new PointF(ClientRectangle.X, ClientRectangle.Y + 3));
            g.Dispose();
        }

        private void DrawingSelected(bool minSelected, bool secSelected)
        {
            // An unselected field is filled with the background colour, which erases an earlier
            // highlight.
            Color minSelBrush = minSelected ? _pressedColor : _isBackColor;
            Color secSelBrush = secSelected ? _pressedColor : _isBackColor;
            Graphics g = this.CreateGraphics();
            SizeF textSize;
            textSize = new SizeF();
            // Both boxes are sized from the width of the first two characters, so Text needs at
            // least two characters, as mm:ss gives. Example: if they measure 17 pixels, minuteRect
            // is at x 2, width 14, and secondRect at x 18, width 13.
            textSize = g.MeasureString(this.Text.Substring(0, 2), this.Font);
            minuteRect = new Rectangle();
            minuteRect.X = ClientRectangle.X + 2;
            minuteRect.Y = ClientRectangle.Y + 3;
            minuteRect.Width = (int)textSize.Width - 3;
            minuteRect.Height = this.Font.Height;
            secondRect = new Rectangle();
            secondRect.X = ClientRectangle.X + minuteRect.Width + 4;
            secondRect.Y = ClientRectangle.Y + 3;
            secondRect.Width = (int)textSize.Width - 4;
            secondRect.Height = this.Font.Height;
            g.FillRectangle(new SolidBrush(minSelBrush), minuteRect);
            g.FillRectangle(new SolidBrush(secSelBrush), secondRect);
            DrawingText();

            g.Dispose();
        }
        private void Drawing(bool drawUpBtn, bool drawDownBtn)
        {
            Graphics g = this.CreateGraphics();
            // Both rectangles are rebuilt from the current client size before drawing, so hit
            // tests use the latest layout. For a 70 by 20 client area, rect is (52, 2, 16, 7) and
            // botRect is (52, 11, 16, 7).
            rect = new Rectangle(this.ClientRectangle.Width - 18, this.ClientRectangle.Y + 2, 16, (this.ClientRectangle.Height / 2) - 3);
            botRect = new Rectangle(this.ClientRectangle.Width - 18, (this.ClientRectangle.Height / 2) + 1, 16, (this.ClientRectangle.Height / 2) - 3);

            if (drawUpBtn)
            {
                // The up arrow's base runs near the bottom of rect at a quarter and three quarters
                // of its width, with the tip a quarter down from the top.
                Point upP1 = new Point(rect.X + rect.Width / 4, rect.Y + rect.Height - 2);
                Point upP2 = new Point(rect.X + (3 * (rect.Width / 4)), rect.Y + rect.Height - 2);
                Point upP3 = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 4);

                DrawingUpDownButton(upP1, upP2, upP3, rect, new SolidBrush(UpButtonBrush));
            }

            if (drawDownBtn)
            {
                // The down arrow mirrors it, base a quarter down and tip three quarters down; the
                // x offsets use rect.Width, which equals botRect.Width.
                Point downP1 = new Point(botRect.X + rect.Width / 4, botRect.Y + botRect.Height / 4);
                Point downP2 = new Point(botRect.X + (3 * (rect.Width / 4)), botRect.Y + botRect.Height / 4);
                Point downP3 = new Point(botRect.X + botRect.Width / 2, botRect.Y + 3 * botRect.Height / 4);

                DrawingUpDownButton(downP1, downP2, downP3, botRect, new SolidBrush(DownButtonBrush));
            }
            g.Dispose();
        }
        private void DrawingUpDownButton(Point x, Point y, Point z, Rectangle rec, Brush br)
        {
            Graphics g = this.CreateGraphics();
            // The background is filled before the triangle so the arrow stays visible; smoothing
            // is set after the fill and so applies to the triangle only.
            g.FillRectangle(br, rec);
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.FillPolygon(ArrowBrush, new Point[] { x, y, z });
            g.Dispose();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                // A press on a field changes the spin target; a press anywhere else, including on
                // a button, keeps the previous target.
                if (minuteRect.Contains(e.Location))  // Location는 커서의 좌표를 의미
                {
                    clickedMin = true;
                }
                else if (secondRect.Contains(e.Location))
                {
                    clickedMin = false;
                }

                // Changes go through DateTime arithmetic, so minutes carry into hours and seconds
                // into minutes: from 59:59 with seconds selected, up shows 00:00.
                if (rect.Contains(e.Location))
                {
                    if (clickedMin)
                    {
                        Value = Value.AddMinutes(1.0);
                    }
                    else
                    {
                        Value = Value.AddSeconds(1.0);
                    }
                    // The pressed colour stays on the button until a mouse move or leave resets
                    // it.
                    UpButtonBrush = _pressedColor;
                    Drawing(true, false);
                }
                else if (botRect.Contains(e.Location))
                {
                    if (clickedMin)
                    {
                        Value = Value.AddMinutes(-1.0);
                    }
                    else
                    {
                        Value = Value.AddSeconds(-1.0);
                    }
                    DownButtonBrush = _pressedColor;
                    Drawing(false, true);
                }
                // This highlight follows the press point, not clickedMin, so a press on a button
                // paints both fields in the background colour until the next WM_PAINT redraws them
                // from clickedMin.
                DrawingSelected(minuteRect.Contains(e.Location), secondRect.Contains(e.Location));
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The rectangles are moved to screen coordinates to compare with Cursor.Position; the
            // Drawing call below rebuilds them in client coordinates, which WndProc and
            // OnMouseDown need.
            rect.Location = PointToScreen(rect.Location);
            botRect.Location = PointToScreen(botRect.Location);
            // Entering a button gives it the hover colour, gives the other the normal colour, and
            // marks it entered.
            if (rect.Contains(Cursor.Position))
            {
                UpButtonBrush = _hoverColor;
                DownButtonBrush = _normalColor;
                enterUpBtn = true;
            }
            if (botRect.Contains(Cursor.Position))
            {
                UpButtonBrush = _normalColor;
                DownButtonBrush = _hoverColor;
                enterDownBtn = true;
            }
            // When the cursor is over neither button but one still shows another colour, both are
            // reset, the entered ones are repainted and each entered flag is set to false.
            if (!rect.Contains(Cursor.Position) && !botRect.Contains(Cursor.Position))
            {
                if (UpButtonBrush != _normalColor || DownButtonBrush != _normalColor)
                {
                    UpButtonBrush = _normalColor;
                    DownButtonBrush = _normalColor;
                    Drawing(enterUpBtn, enterDownBtn);
                    enterUpBtn = enterUpBtn ? !enterUpBtn : enterUpBtn;
                    enterDownBtn = enterDownBtn ? !enterDownBtn : enterDownBtn;
                }
            }
            // Repaints the buttons still marked entered; both are marked only after the cursor
            // moves from one button to the other, and both flags are cleared after this repaint.
            Drawing(enterUpBtn, enterDownBtn);
            if (enterUpBtn && enterDownBtn)
            {
                enterUpBtn = enterDownBtn = false;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // A button whose colour is not normal was hovered or pressed; only those buttons are
            // reset and repainted.
            bool upBtnEnter = UpButtonBrush != _normalColor;
            bool downBtnEnter = DownButtonBrush != _normalColor;
            if (upBtnEnter | downBtnEnter)
            {
                UpButtonBrush = _normalColor;
                DownButtonBrush = _normalColor;
                Drawing(upBtnEnter, downBtnEnter);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Component Designer
        //It can be modified using the Component Designer.
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
    /*
     * When Click windows form datetimepicker, CCustomDateTimePicker popup appear
     * This extention handles popup events
     */
    public static class DateTimePickerExtensions
    {
        #region Private Constants
        // Constant for the left mouse button down
        private const int WM_LBUTTONDOWN = 0x201;
        // Constant for the left mouse button up
        private const int WM_LBUTTONUP = 0x202;
        // Constants for the right mouse button changes
        private const int WM_RBUTTONDOWN = 0x204;
        /// <summary>
        /// The right-button messages are sent alongside the left ones, so the window gets press,
        /// release and double-click of both buttons at one point.
        /// </summary>
        private const int WM_RBUTTONUP = 0x205;
        // Constants for double click
        private const int WM_LBUTTONDBLCLK = 0x203;
        private const int WM_RBUTTONDBLCLK = 0x206;
        #endregion
        #region Interop
        /// <summary>
        /// Sends the specified message to a window.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "SendMessage")]
        static extern int SendMessage(IntPtr hWnd, uint uMsg, int wParam, int lParam);
        #endregion
        #region Static Methods
        /// <summary>
        /// Show the calendar upon sending a mouse event
        /// </summary>
        /// <param name="picker">The parent control</param>
        /// <param name="clickEvent">The mouse event args</param>
        public static void ShowCalendar(this CDateTimePicker picker, MouseEventArgs clickEvent)
        {
            #region Test Parameters
            // A null picker returns without sending anything.
            if (picker != null)
            #endregion
            {
                // Create an instance of the EventSuppressor class
                EventSuppressor eventSuppressor = new EventSuppressor(picker);
                // Suppress the MouseUp/MouseDown events on the underlying DateTimePicker control
                eventSuppressor.Suppress();

                // [STEP 1] Create Lparam. Lparam contains the x- and y-coordinates of the cursor relative to the client area.
                int xPosLparamValue = picker.Width - 10;
                // The synthetic point sits 10 pixels in from the right edge at half the height.
                int yPosLparamValue = picker.Height / 2;
                // x goes in the low word and y in the high word: for a 70 by 20 picker, 60 + 10 *
                // 65536 = 655420. These messages reach CDateTimePicker.WndProc, which diverts them
                // to OnMouseDown when the point falls in rect or botRect.
                int convertedWord = xPosLparamValue + (yPosLparamValue * 65536);

                // [STEP 2] Check whether click area equals combobox drop down button
                //https://learn.microsoft.com/en-us/windows/win32/inputdev/wm-mousemove
                if (clickEvent.X > picker.Width - 18)
                {
                    // WM_LBUTTONDOWN: The client area of the window is under the mouse pointer when the left mouse button changes.
                    //https://learn.microsoft.com/en-us/windows/win32/inputdev/wm-lbuttondown
                    SendMessage(picker.Handle, WM_LBUTTONDOWN, 1, convertedWord);
                    // WM_LBUTTONUP: The client area of the window is under the mouse pointer when the left mouse button has been released.
                    //https://learn.microsoft.com/en-us/windows/win32/inputdev/wm-lbuttonup
                    SendMessage(picker.Handle, WM_LBUTTONUP, 1, convertedWord);
                    // WM_RBUTTONDOWN: The client area of the window is under the mouse pointer when the right mouse button changes.
                    //https://learn.microsoft.com/en-us/windows/win32/inputdev/wm-rbuttondown
                    SendMessage(picker.Handle, WM_RBUTTONDOWN, 1, convertedWord);
                    // WM_RBUTTONUP: The client area of the window is under the mouse pointer when the right mouse button has been released.
                    //https://learn.microsoft.com/en-us/windows/win32/inputdev/wm-rbuttonup
                    SendMessage(picker.Handle, WM_RBUTTONUP, 1, convertedWord);
                    // WM_LBUTTONDBLCLK: The client area of the window is under the mouse pointer when the left mouse button is double-clicked.
                    //https://learn.microsoft.com/en-us/windows/win32/inputdev/wm-lbuttondblclk
                    SendMessage(picker.Handle, WM_LBUTTONDBLCLK, 1, convertedWord);
                    // WM_RBUTTONDBLCLK: The client area of the window is under the mouse pointer when the right mouse button is double-clicked.
                    //https://learn.microsoft.com/en-us/windows/win32/inputdev/wm-rbuttondblclk
                    SendMessage(picker.Handle, WM_RBUTTONDBLCLK, 1, convertedWord);
                }
                // Resume the event suppressor so the MouseUp/MouseDown events are raised and handled normally
                eventSuppressor.Resume();
            }
        }
        #endregion
    }
}
