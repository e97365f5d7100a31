/*
 * A text box that accepts only the digits 0 to 9 and draws its own border and disabled look.
 * OnKeyPress filters typed characters. Pastes are caught in WndProc, reduced to the digits that
 * still fit under MaxLength, and inserted with Paste. Mouse move and leave set a hover flag, which
 * the handler for message 0xF reads after the base handling. When enabled, the box is outlined in
 * the hover or border color; when disabled, the whole surface is repainted in the disabled colors.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Components.CCustomTextBox
{
    public partial class CIntegerTextBox : TextBox
    {
        /// <summary>
        /// Default black background; the constructor copies it into BackColor, and CBackColor
        /// writes both.
        /// </summary>
        private Color _cBackColor = Color.FromArgb(0, 0, 0);
        [Category("Appearance")]
        [Description("Gets or sets the color of check box and border when they are in .")]
        public Color CDisableTextColor { get { return _cDisableTextColor; } set { _cDisableTextColor = value; this.Invalidate(); } }
        [Category("Appearance")]
        [Description("Gets or sets the color of check box and border when they are in .")]
        public Color CDisableBorderColor { get { return _cDisableBorderColor; } set { _cDisableBorderColor = value; this.Invalidate(); } }
        [Category("Appearance")]
        [Description("Gets or sets the color of check box and border when they are in .")]
        public Color CDisableBackColor { get { return _cDisableBackColor; } set { _cDisableBackColor = value; this.Invalidate(); } }
        public Color CBackColor
        {
            get { return _cBackColor; }
            set { _cBackColor = value; this.BackColor = _cBackColor; this.Invalidate(); }
        }
        private Color _cForeColor = Color.FromArgb(255, 255, 255);
        public Color CForceColor
        {
            get { return _cForeColor; }
            set { _cForeColor = value; this.ForeColor = _cForeColor; this.Invalidate(); }
        }
        private Color _cHoverColor = Color.FromArgb(120, 120, 120);
        /// <summary>
        /// Read only while drawing the border, so a new value shows at the next redraw while the
        /// hover flag is set.
        /// </summary>
        public Color CHoverColor
        {
            get { return _cHoverColor; }
            set { _cHoverColor = value; this.Invalidate(); }
        }
        private Color _cBorderColor = Color.FromArgb(110, 110, 110);
        /// <summary>
        /// Replaced with a brush of the current color each time message 0xF is handled while
        /// enabled, then read by Drawing.
        /// </summary>
        private Brush BorderBrush = new SolidBrush(Color.FromArgb(110, 110, 110));
        public Color CBorderColor
        {
            get { return _cBorderColor; }
            set { _cBorderColor = value; this.Invalidate(); }
        }
        private bool isHover;
        private Color _cDisableTextColor = Color.FromArgb(195, 195, 195);
        private Color _cDisableBorderColor = Color.FromArgb(110, 110, 110);
        private Color _cDisableBackColor = Color.FromArgb(128, 128, 128);
        private const int WM_PASTE = 0x0302;
        private const int WM_HOVER = 0x2A1;
        /// <summary>
        /// Setting the flag through this property invalidates at once. The mouse handlers only
        /// change the flag, so their change shows at the next redraw.
        /// </summary>
        public bool CGetHover
        {
            get { return isHover; }
            set { isHover = value; this.Invalidate(); }
        }
        public CIntegerTextBox()
        {
            InitializeComponent();
            this.BorderStyle = BorderStyle.FixedSingle;
            BackColor = _cBackColor;
            ForeColor = _cForeColor;
        }
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The paste message is handled entirely here: Result is set to 0 and the method
            // returns without calling the base, so the built-in paste never inserts the raw
            // clipboard text.
            if (m.Msg == WM_PASTE)
            {
                if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
                {
                    string paste = Clipboard.GetText();
                    paste = FilterInvalidCharacter(paste);
                    // A null result means no digit was found or no room was left, and then nothing
                    // is inserted.
                    if (paste != null)
                        Paste(paste);
                }
                m.Result = new IntPtr(0);
                return;
            }

            if (m.Msg == 0xF)
            {
                // The base handling runs first so the standard content is in place before the
                // border is drawn over it.
                base.WndProc(ref m);
                if (this.Enabled == true)
                {
                    if (isHover == true)
                    {
                        BorderBrush = new SolidBrush(_cHoverColor);
                    }
                    else
                    {
                        BorderBrush = new SolidBrush(_cBorderColor);
                    }
                    Drawing();
                }
                else
                {
                    // When disabled, the whole surface is cleared to the disabled background, and
                    // the border and text are redrawn by hand, with the text vertically centered
                    // in the disabled text color.
                    using (Graphics g = this.CreateGraphics())
                    using (Pen p = new Pen(CDisableBorderColor))
                    {
                        g.Clear(_cDisableBackColor);
                        g.DrawRectangle(p, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                        TextRenderer.DrawText(g, this.Text, this.Font, new Rectangle(0, 0, this.Width - 1, this.Height - 1), CDisableTextColor, TextFormatFlags.VerticalCenter);
                    }
                }
            }
            
            else
            {
                base.WndProc(ref m);
            }
        }
       protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.Invalidate();
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control characters such as backspace pass through. Any other non-digit is marked
            // handled so it never reaches the text.
            if (!Char.IsControl(e.KeyChar) && (!Char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            isHover = true;
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            isHover = false;
        }
        private void Drawing()
        {
            // Width and height are reduced by 1 so the 1-pixel pen stays inside the control. For a
            // 100 by 20 box, the outline runs from (0,0) to (99,19).
            Rectangle dr = new Rectangle(ClientRectangle.X, ClientRectangle.Y, Width - 1, Height - 1);
            using (Graphics g = this.CreateGraphics())
            using (Pen p = new Pen(BorderBrush, 1f))
            {
                g.DrawRectangle(p, dr);
            }
            // ForeColor is reapplied from the stored color after each enabled redraw.
            ForeColor = _cForeColor;
        }
        string FilterInvalidCharacter(string text)
        {
            string result = null;
            string validChars = "0123456789";
            // The selected text will be replaced by the paste, so it doesn't count toward
            // MaxLength. Example: Text "12" with nothing selected, MaxLength 4 and clipboard
            // "a3b45x6" gives a starting length of 2. The digits 3 and 4 are kept, the length
            // reaches 4, and the loop stops at 5, returning "34".
            int length = this.Text.Length - this.SelectionLength;
            foreach (Char c in text)
            {
                if (validChars.Contains(c.ToString()))
                {
                    if (length >= this.MaxLength)
                        break;
                    result += c.ToString();
                    length++;
                }
            }
            return result;
        }
    }
}
