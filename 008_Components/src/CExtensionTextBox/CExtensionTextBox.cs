/*
 * A combo box used as a short entry field of at most five characters, drawn with its own flat
 * colors. Typed keys go through OnKeyPress. Paste messages that reach the inner EDIT child are
 * caught by a DisallowPaste hook and sent to p_PasteActionReceived, which inserts only digits.
 * OnTextChanged reads the first character of Text to set m_Mode, and both the key filter and the
 * paste handler check that mode. Text that starts with a digit therefore accepts only digits, and
 * text that starts with the special character accepts only that character. WndProc draws the
 * border, drop button and arrow over the base painting, and returns a cached GDI brush for the
 * disabled background.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Permissions;

namespace Components.CExtensionTextBox
{
    public class CExtensionTextBox : ComboBox
    {
        /// <summary>
        /// The only non-digit character the key filter lets through; a text that starts with it
        /// puts the control into SecretMode.
        /// </summary>
        private char m_SpecialChar = '*';
        /// <summary>
        /// Set by OnTextChanged from the first character of Text: NormalMode after a leading digit,
        /// SecretMode after any other leading character, and Default while Text is empty.
        /// </summary>
        private enum ExtensionMode
        {
            NormalMode,
            SecretMode,
            Default
        }

        private ExtensionMode m_Mode;
        private System.ComponentModel.IContainer components = null;

        Brush BorderBrush = new SolidBrush(Color.FromArgb(110, 110, 110));
        private Color _cHoverColor = Color.FromArgb(120, 120, 120);
        private Color _backColor = Color.FromArgb(0, 0, 0);
        private Color _foreColor = Color.FromArgb(255, 255, 255);
        private Color _borderColor = Color.FromArgb(110, 110, 110);
        private Color _arrowColor = Color.FromArgb(255, 255, 255);
        private Color _cDisableBackColor = Color.FromArgb(128, 128, 128);
        private Color _cDisableTextColor = Color.FromArgb(195, 195, 195);
        private Color _cDisableBorderColor = Color.FromArgb(110, 110, 110);
        private Color _cDisableArrowColor = Color.FromArgb(195, 195, 195);
        private Color _cDisableDropButtonColor = Color.FromArgb(128, 128, 128);

        /// <summary>
        /// The setter also copies the value into BackColor, while the custom paint in WndProc fills
        /// with this field.
        /// </summary>
        public Color CBackColor
        {
            get { return this._backColor; }
            set
            {
                this._backColor = value;
                this.BackColor = this._backColor;
                Invalidate();
            }
        }
        /// <summary>
        /// Read only for the filled arrow triangle, and only while the control is enabled.
        /// </summary>
        public Color CArrowColor
        {
            get { return this._arrowColor; }
            set { this._arrowColor = value; Invalidate(); }
        }
        public Color CBorderColor
        {
            get { return this._borderColor; }
            set { this._borderColor = value; Invalidate(); }
        }
        /// <summary>
        /// Also copied into ForeColor; WndProc assigns ForeColor from this field again on every 0xF
        /// message it handles.
        /// </summary>
        public Color CForceColor
        {
            get { return this._foreColor; }
            set
            {
                this._foreColor = value;
                this.ForeColor = this._foreColor;
                Invalidate();
            }
        }
        public Color CHoverColor
        {
            get { return this._cHoverColor; }
            set
            {
                this._cHoverColor = value;
                Invalidate();
            }
        }      
        /// <summary>
        /// Set on mouse move and cleared on mouse leave; while true, the enabled paint draws the
        /// outer border in CHoverColor instead of CBorderColor.
        /// </summary>
        private bool isHover = false;
        public bool CGetHover
        {
            get { return isHover; }
            set { isHover = value; Invalidate(); }
        }

        /// <summary>
        /// The disabled colors below are read only by the disabled branch of WndProc;
        /// CDisableBackColor is also used for the WM_CTLCOLORSTATIC reply.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color CDisableBackColor
        {
            get { return this._cDisableBackColor; }
            set
            {
                this._cDisableBackColor = value;
                Invalidate();
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color CDisableTextColor
        {
            get { return this._cDisableTextColor; }
            set
            {
                this._cDisableTextColor = value;
                Invalidate();
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color CDisableBorderColor
        {
            get { return this._cDisableBorderColor; }
            set
            {
                this._cDisableBorderColor = value;
                Invalidate();
            }
        }
        
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color CDisableArrowColor
        {
            get { return this._cDisableArrowColor; }
            set
            {
                this._cDisableArrowColor = value;
                Invalidate();
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color CDisableDropButtonColor
        {
            get { return this._cDisableDropButtonColor; }
            set
            {
                this._cDisableDropButtonColor = value;
                Invalidate();
            }
        }

        #region About Disabling Paste
        /// <summary>
        /// Used to find the combo's child window of class EDIT, which is the window the paste hook
        /// listens on.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        /// <summary>
        /// Subclasses a native window through AssignHandle. WM_PASTE raises PasteActionReceived and
        /// is then swallowed with a zero result, so the window's default paste never runs; every
        /// other message goes to the default procedure.
        /// </summary>
        public class DisallowPaste : NativeWindow
        {
            private const int WM_PASTE = 770;

            public event EventHandler PasteActionReceived;

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == WM_PASTE)
                {
                    if (this.PasteActionReceived != null)
                        PasteActionReceived(this, new EventArgs());

                    m.Result = IntPtr.Zero;
                    return;
                }
                base.WndProc(ref m);
            }
        }

        #endregion About Disabling Paste

        #region About Replace Arrow Color
        private const int WM_HOVER = 673;
        private const int WM_CTLCOLORSTATIC = 312;

        [DllImport("gdi32.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr CreateSolidBrush(int color);

        [DllImport("gdi32.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern int SetBkColor(IntPtr hdc, int color);

        [DllImport("gdi32.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Brush handle returned for WM_CTLCOLORSTATIC while disabled; it is created lazily,
        /// replaced when CDisableBackColor no longer equals m_DisableBrushColor, and deleted in
        /// Dispose.
        /// </summary>
        private IntPtr m_DisableBrush = IntPtr.Zero;
        private Color m_DisableBrushColor;
        private DisallowPaste m_PasteWindow;
        #endregion About Replace Arrow Color

        #region 생성자
        public CExtensionTextBox()
        {
            InitializeComponent();
            this.BackColor = this._backColor;
            this.ForeColor = this._foreColor;

            // Default mode accepts both digits and the special character until the first character
            // arrives; MaxLength 5 also bounds FilterInvalidCharacter and the length check in the
            // paste handler.
            m_Mode = ExtensionMode.Default;
            this.ImeMode = ImeMode.Disable;
            this.MaxLength = 5;

            this.MaxDropDownItems = 10;            
            // Reading Handle creates the native combo first, so its EDIT child exists by the time
            // FindWindowEx looks for it. user32 exists only on Windows; elsewhere the combo keeps
            // its own paste and OnKeyPress still filters typed keys.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            IntPtr txtHandle = FindWindowEx(this.Handle, IntPtr.Zero, "EDIT", null);

            // The hook is kept in m_PasteWindow so that OnHandleCreated can attach it again later.
            DisallowPaste p = new DisallowPaste();
            p.PasteActionReceived += new EventHandler(p_PasteActionReceived);
            p.AssignHandle(txtHandle);
            m_PasteWindow = p;
        }

        /// <summary>
        /// Attaches the paste hook to the current EDIT child whenever the hook holds no handle and
        /// a child is found; where m_PasteWindow was never created, nothing happens.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (m_PasteWindow != null && m_PasteWindow.Handle == IntPtr.Zero)
            {
                IntPtr txtHandle = FindWindowEx(this.Handle, IntPtr.Zero, "EDIT", null);
                if (txtHandle != IntPtr.Zero)
                {
                    m_PasteWindow.AssignHandle(txtHandle);
                }
            }
        }
        #endregion 생성자

        #region WndProc
        /// <summary>
        /// The base procedure runs first, so the control's own drawing is finished before the
        /// custom face is drawn over it.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            switch (m.Msg)
            {
                // For message 0xF the client area is covered with flat fills, a one-pixel border
                // and a two-segment path that is filled as a small downward triangle.
                case 0xF:
                    this.ForeColor = this._foreColor;
                    Graphics g = this.CreateGraphics();
                    using (GraphicsPath p = new GraphicsPath())
                    {
                        // With Width 100 and Height 21 the points are (87, 8), (94, 8) and (91,
                        // 11); the divisions are integer, so odd results round down.
                        PointF target1 = new PointF(this.Width - 13, (this.Height - 5) / 2);
                        PointF target2 = new PointF(this.Width - 6, (this.Height - 5) / 2);
                        PointF target3 = new PointF(this.Width - 9, (this.Height + 2) / 2);

                        p.AddLine(target1, target2);
                        p.AddLine(target2, target3);

                        if (this.Enabled == true)
                        {
                            using (Pen pen = new Pen(this._borderColor, 1))
                            {
                                g.FillRectangle(new SolidBrush(this._backColor), new Rectangle(1, 1, this.Width - 1, this.Height - 1));
                                // The 18-pixel strip at the right edge is the drop-button area,
                                // filled with the back color while enabled and with
                                // CDisableDropButtonColor while disabled.
                                Rectangle nrect = new Rectangle(this.Width - 18, 1, 18, this.Height - 1);
                                g.FillRectangle(new SolidBrush(this._backColor), nrect);
                                // The border is drawn here and then drawn again below in either
                                // the hover color or the border color, so the later call decides
                                // what is seen.
                                g.DrawRectangle(pen, new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.Width - 1, this.Height - 1));
                                g.SmoothingMode = SmoothingMode.HighQuality;
                                g.FillPath(new SolidBrush(this._arrowColor), p);

                                if (isHover == true)
                                {
                                    g.DrawRectangle(new Pen(this._cHoverColor, 1), new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.Width - 1, this.Height - 1));
                                }
                                else
                                {
                                    g.DrawRectangle(pen, new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.Width - 1, this.Height - 1));
                                }
                            }
                        }
                        else
                        {
                            g.FillRectangle(new SolidBrush(this.CDisableBackColor), new Rectangle(1 , 1, this.Width - 1, this.Height - 1));
                            Rectangle nrect = new Rectangle(this.Width - 18, 1, 18, this.Height - 1);
                            g.FillRectangle(new SolidBrush(this.CDisableDropButtonColor), nrect);
                            g.DrawRectangle(new Pen(this.CDisableBorderColor), new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.Width - 1, this.Height - 1));
                            g.SmoothingMode = SmoothingMode.HighQuality;
                            g.FillPath(new SolidBrush(this.CDisableArrowColor), p);
                        }
                    }
                    g.Dispose();
                    break;
                // Acts only while disabled: the device context in WParam gets the disabled
                // background color, and the message result becomes the cached brush that paints
                // the field's background.
                case WM_CTLCOLORSTATIC:
                    if (this.Enabled == false)
                    {
                        SetBkColor(m.WParam, ColorTranslator.ToWin32(this.CDisableBackColor));
                        // Builds a brush only when none exists or the color has changed, deleting
                        // the old handle first so that only one brush is held at a time.
                        if (m_DisableBrush == IntPtr.Zero || m_DisableBrushColor != this.CDisableBackColor)
                        {
                            if (m_DisableBrush != IntPtr.Zero)
                            {
                                DeleteObject(m_DisableBrush);
                            }
                            m_DisableBrush = CreateSolidBrush(ColorTranslator.ToWin32(this.CDisableBackColor));
                            m_DisableBrushColor = this.CDisableBackColor;
                        }
                        m.Result = m_DisableBrush;
                    }
                    break;
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Only the flag is set here and Invalidate is not called, so the hover border appears at
        /// the next repaint; the CGetHover setter does invalidate.
        /// </summary>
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
        #endregion

        #region 붙여넣기방지
        /// <summary>
        /// Runs in place of the default paste. Only digits from the clipboard text are kept, and
        /// they are inserted at the caret only when the mode is not SecretMode and the combined
        /// length fits MaxLength. Example: Text "12", caret 2, clipboard "3a4" filters to "34", and
        /// 2 + 2 ≤ 5, so Text becomes "1234".
        /// </summary>
        private void p_PasteActionReceived(object sender, EventArgs e)
        {
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                int activeCarrotIndex = SelectionStart;
                int textLength = this.Text.Length;
                string clipboardText = Clipboard.GetText();
                clipboardText = FilterInvalidCharacter(clipboardText);

                // A null result means the clipboard text held no digits, and clipboard text longer
                // than MaxLength comes back empty, so in both cases no digits are added.
                if (clipboardText != null && m_Mode != ExtensionMode.SecretMode
                    && this.Text.Length + clipboardText.Length <= this.MaxLength)
                {
                    this.Text = this.Text.Insert(activeCarrotIndex, clipboardText);

                    // Moves the caret past the inserted digits: in the example, textLength 2 and a
                    // new length of 4 give 2 - (2 - 4) = 4.
                    if (textLength != this.Text.Length)
                    {
                        activeCarrotIndex -= (textLength - this.Text.Length);
                    }

                    SelectionStart = activeCarrotIndex;
                }
            }
        }
        #endregion 붙여넣기방지

        #region 문자입력 판단
        /// <summary>
        /// Accepts digits, the special character and control characters such as Backspace, and the
        /// mode then narrows this. SecretMode rejects digits and NormalMode rejects the special
        /// character, while Default allows both. Setting Handled before the base call keeps the key
        /// out of the text.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar) || e.KeyChar.Equals(m_SpecialChar) || Char.IsControl(e.KeyChar))
            {
                if (this.m_Mode == ExtensionMode.SecretMode && Char.IsDigit(e.KeyChar))
                {
                    e.Handled = true;
                }
                else if (this.m_Mode == ExtensionMode.NormalMode && e.KeyChar.Equals(m_SpecialChar))
                {
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }

            base.OnKeyPress(e);
        }


        /// <summary>
        /// Works out the mode again on every change, including changes made by the paste handler,
        /// so deleting the text back to empty returns the control to Default.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (this.Text.Length != 0)
            {
                ModeAssigning(this.Text[0]);
            }
            else
            {
                m_Mode = ExtensionMode.Default;
            }

            base.OnTextChanged(e);
        }


        private void ModeAssigning(char firstChar)
        {
            if (Char.IsDigit(firstChar))
            {
                m_Mode = ExtensionMode.NormalMode;
            }
            else
            {
                m_Mode = ExtensionMode.SecretMode;
            }
        }


        /// <summary>
        /// Returns an empty string when the raw text is longer than MaxLength. Otherwise it returns
        /// the digits 0-9 in their original order, or null when there are none; for example, "a1b2"
        /// gives "12".
        /// </summary>
        private string FilterInvalidCharacter(string text)
        {
            if (text.Length > this.MaxLength)
            {
                return "";
            }

            string finalString = null;
            string numberString = "0123456789";

            foreach (char ch in text)
            {
                if (numberString.Contains(ch.ToString()))
                {
                    finalString += ch.ToString();
                }
            }

            return finalString;
        }
        #endregion 문자입력 판단

        #region 초기화
        /// <summary>
        /// The brush is an unmanaged GDI handle, so it is deleted after the base disposal whether
        /// disposing is true or false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (m_DisableBrush != IntPtr.Zero)
            {
                DeleteObject(m_DisableBrush);
                m_DisableBrush = IntPtr.Zero;
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion 초기화
    }
}
