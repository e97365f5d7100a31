/*
 * A text box with a custom border drawn over the standard content, plus its own read-only and
 * disabled looks. Mouse move and leave set a hover flag. When message 0xF arrives, the base
 * handling runs first and then one of three looks is chosen. An editable, enabled box gets its
 * normal background and a border in the hover or border color. An editable, disabled box is filled
 * and its text drawn by hand in the disabled colors. A read-only box, enabled or not, gets
 * CDisableBorderColor as its background plus the hover or normal border. Drawing is the shared
 * step that outlines the box with the current BorderBrush.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Components.CCustomTextBox
{
    public partial class CTextBox : TextBox
    {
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
        public Color CBackColor { get { return _cBackColor; } set { _cBackColor = value; this.BackColor = _cBackColor; this.Invalidate(); } }
        
        private Color _cForeColor = Color.FromArgb(255, 255, 255);
        public Color CForceColor { get { return _cForeColor; } set { _cForeColor = value; this.ForeColor = _cForeColor; this.Invalidate(); } }
        private Color _cHoverColor = Color.FromArgb(120, 120, 120);
        public Color CHoverColor { get { return _cHoverColor; } set { _cHoverColor = value; this.Invalidate(); } }
        private Color _cBorderColor = Color.FromArgb(110, 110, 110);
        private Brush BorderBrush = new SolidBrush(Color.FromArgb(110, 110, 110));
        public Color CBorderColor { get { return _cBorderColor; } set { _cBorderColor = value; this.Invalidate(); } }
        private bool isHover;
        private Color _cDisableTextColor = Color.FromArgb(195, 195, 195);
        /// <summary>
        /// Used in the message handler as the background of a read-only box, not as a border color.
        /// </summary>
        private Color _cDisableBorderColor = SystemColors.GrayText;
        private Color _cDisableBackColor = Color.FromArgb(128, 128, 128);
        /// <summary>
        /// Setting the flag through this property invalidates at once. The mouse handlers only
        /// change the flag, so their change shows at the next redraw.
        /// </summary>
        public bool CGetHover
        {
            get
            {
                return isHover;
            }
            set
            {
                isHover = value;
                this.Invalidate();
            }
        }
        public CTextBox()
        {
            InitializeComponent();
            this.BorderStyle = BorderStyle.FixedSingle;
            BackColor = _cBackColor;
            ForeColor = _cForeColor;
        }
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0xF:
                    {
                        base.WndProc(ref m);
                        // ReadOnly is tested before Enabled, so a box that is both read-only and
                        // disabled takes the read-only look.
                        if (this.ReadOnly == false)
                        {
                            // Undoes the read-only branch's BackColor once the box is editable.
                            this.BackColor = _cBackColor;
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
                                // For a disabled, editable box, the surface is filled and the text
                                // drawn in CDisableTextColor. The border on this path uses
                                // CBorderColor; CDisableBorderColor is not read here.
                                Graphics g = this.CreateGraphics();
                                using (SolidBrush fillBrush = new SolidBrush(this.CDisableBackColor))
                                using (Pen borderPen = new Pen(CBorderColor))
                                {
                                    g.FillRectangle(fillBrush, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                                    g.DrawRectangle(borderPen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                                }
                                // Multiline text wraps at word breaks within the box; single-line
                                // text is vertically centered.
                                if (this.Multiline == true)
                                {
                                    TextRenderer.DrawText(g, this.Text, this.Font, new Rectangle(0, 0, this.Width - 1, this.Height - 1), CDisableTextColor, TextFormatFlags.WordBreak);

                                }
                                else
                                {
                                    TextRenderer.DrawText(g, this.Text, this.Font, new Rectangle(0, 0, this.Width - 1, this.Height - 1), CDisableTextColor, TextFormatFlags.VerticalCenter);
                                }
                                g.Dispose();
                            }
                        }
                        else
                        {
                            // The previous brush is disposed before a new one of the current hover
                            // or border color takes its place.
                            BorderBrush.Dispose();
                            if (isHover == true)
                            {
                                BorderBrush = new SolidBrush(_cHoverColor);
                            }
                            else
                            {
                                BorderBrush = new SolidBrush(_cBorderColor);
                            }
                            // In the read-only look, the background takes CDisableBorderColor
                            // (SystemColors.GrayText by default). ForeColor is restored before the
                            // border is drawn.
                            this.BackColor = this.CDisableBorderColor;
                            this.ForeColor = _cForeColor;
                            Drawing();
                        }

                        break;
                    }
                default:
                    {
                        base.WndProc(ref m);
                        break;
                    }

            }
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
            Graphics g = this.CreateGraphics();
            // Width - 1 and Height - 1 keep the 1-pixel outline inside the control. For a 120 by
            // 24 box, it runs from (0,0) to (119,23).
            Rectangle dr = new Rectangle(ClientRectangle.X, ClientRectangle.Y, Width - 1, Height - 1);
            using (Pen borderPen = new Pen(BorderBrush, 1f))
            {
                g.DrawRectangle(borderPen, dr);
            }
            g.Dispose();
            // ForeColor is reapplied from the stored color after each redraw that outlines the
            // box.
            ForeColor = _cForeColor;
        }
    }
}
