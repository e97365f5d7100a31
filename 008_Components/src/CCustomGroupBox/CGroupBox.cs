/*
 * Draws a group box whose header text and frame use colours chosen by the caller instead of the
 * standard rendering. OnPaint picks the text and border colours for the current Enabled state and
 * stores them in the two protected pen-colour fields. It adds right-to-left flags when RightToLeft
 * is Yes, then passes the whole control rectangle to DrawCustomGroupBox. That method measures and
 * draws the header, then draws the frame as separate lines that leave a gap around the text, or as
 * one rectangle when Text is empty. Every colour setter calls Invalidate, so a change appears on
 * the next paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Components.CCustomGroupBox
{
    public class CGroupBox : GroupBox
    {
        #region Declaration
        
        /// <summary>
        /// Backing fields for the public colour properties; these defaults are what the box shows
        /// until a designer or caller sets other colours.
        /// </summary>
        Color _borderColor = Color.FromArgb(110, 110, 110);
        Color _textColor = Color.FromArgb(220, 220, 220);
        Color _cDisableTextColor = Color.FromArgb(195, 195, 195);
        Color _cDisableBorderColor = Color.FromArgb(110, 110, 110);
        /// <summary>
        /// Colours the drawing code actually uses; OnPaint overwrites both on every paint from the
        /// enabled or disabled properties, so a value written here directly lasts only until the
        /// next paint.
        /// </summary>
        protected Color BorderPenColor = Color.FromArgb(110, 110, 110);
        protected Color TextPenColor = Color.FromArgb(220, 220, 220);
        /// <summary>
        /// Sets the visibility of the border
        /// </summary>
        [Category("Appearance"), Description("Gets or sets the visible of the border.")]
        public bool BorderVisible { get; set; } = true;

        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the Custom Group Box.
        /// </summary>
        public CGroupBox()
        {
            InitializeComponent();
            // Double buffering paints into an off-screen buffer first, so the separately drawn
            // frame lines do not flicker when the box is redrawn.
            DoubleBuffered = true;
        }

        #endregion

        #region Method

        /// <summary>
        /// Gets or sets the color of the border.
        /// </summary>
        [Category("Appearance"), Description("Gets or sets the color of the border.")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate();}
        }
        /// <summary>
        /// Gets or sets the color of the text.
        /// </summary>
        [Category("Appearance"), Description("Gets or sets the color of the text.")]
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; Invalidate(); }
        }
        /// <summary>
        /// Gets or sets the color of check box and border when they are in .
        /// </summary>
        [Category("Appearance"), Description("Gets or sets the color of check box and border when they are in .")]
        public Color CDisableTextColor
        {
            get { return _cDisableTextColor; }
            set { _cDisableTextColor = value; Invalidate(); }
        }
        /// <summary>
        /// Gets or sets the color of check box and border when they are in .
        /// </summary>
        [Category("Appearance"), Description("Gets or sets the color of check box and border when they are in .")]
        public Color CDisableBorderColor
        {
            get { return _cDisableBorderColor; }
            set { _cDisableBorderColor = value; Invalidate(); }
        }

        /// <summary>
        /// ForeColor is hidden from the designer, from serialization and from code completion;
        /// reading it returns the base value, but any assignment throws, so text colour has to go
        /// through TextColor or CDisableTextColor.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set { throw new Exception("The ForeColor property is not implemented."); }
        }
        #endregion

        #region Event Procedure

        protected override void OnPaint(PaintEventArgs e)
        {
            // base.OnPaint is not called, so the visible frame and caption come from
            // DrawCustomGroupBox below.
            this.RaisePaintEvent(this, e);
            // TextBoxControl and WordBreak measure and draw the header like text box text with
            // wrapping, and the two Preserve flags keep the clip and translation already set on
            // the Graphics.
            TextFormatFlags flags = TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak
                        | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.PreserveGraphicsTranslateTransform;
            // Start from the enabled colours; the disabled branch below replaces both when Enabled
            // is false.
            TextPenColor = TextColor;
            BorderPenColor = BorderColor;
            
            //If RightText (Header alignment on the right)
            if (RightToLeft == RightToLeft.Yes)
                flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;

            if (!Enabled)
            {
                TextPenColor = CDisableTextColor;
                BorderPenColor = CDisableBorderColor;
            }
            
            // The whole control area is passed rather than the client or display rectangle, so the
            // frame sits on the outer edge of the control.
            DrawCustomGroupBox(e.Graphics, new Rectangle(0, 0, Width, Height), Text, Font, flags);
        }

        #endregion

        #region Procedure

        /// <summary>
        /// The header sits in a box 8 pixels in from the left edge, or 8 pixels in from the right
        /// edge when the Right flag is set. For example, with bounds 200 wide and text measuring 60
        /// by 15, the text box spans x 8 to 68 normally and x 132 to 192 when right-aligned.
        /// </summary>
        private void DrawCustomGroupBox(Graphics g, Rectangle bounds, string groupBoxText, Font font, TextFormatFlags flags)
        {
            Rectangle expanded = bounds;
            // Measuring within the width less the 8-pixel indent makes long text wrap before it
            // reaches the right side; the measured size then replaces the rectangle's width and
            // height.
            expanded.Width -= 8;
            Size size = TextRenderer.MeasureText(g, groupBoxText, font, new Size(expanded.Width, expanded.Height), flags);
            expanded.Width = size.Width;
            expanded.Height = size.Height;
            //If RightText (Header alignment on the right)
            if ((flags & TextFormatFlags.Right) == TextFormatFlags.Right)
                expanded.X = bounds.Right - expanded.Width - 8;
            else
                expanded.X += 8;
            TextRenderer.DrawText(g, groupBoxText, font, expanded, TextPenColor, flags);

            // Widening the text box by 2 pixels on each side keeps the frame lines off the text,
            // so a box at 8 to 68 becomes 6 to 70. Zero width is skipped, so empty text leaves no
            // gap.
            if (expanded.Width > 0) expanded.Inflate(2, 0);

            if (BorderVisible)
            {
                using (Pen p = new Pen(BorderPenColor, 1))
                {
                    // The top edge of the frame runs through the middle of the font height; a
                    // 16-pixel font gives halfHeight 8, and the top lines are drawn at y 7.
                    int halfHeight = bounds.Top + (font.Height / 2);

                    if (!string.IsNullOrEmpty(Text))
                    {
                        g.DrawLine(p, bounds.Left, halfHeight - (1), bounds.Left, bounds.Height - 2); //Left Line
                        g.DrawLine(p, bounds.Left, bounds.Height - 2, bounds.Width - 2, bounds.Height - 2); //Bottom Line
                        // The top line's left part stops 3 pixels before the widened text box;
                        // with the box at 6 to 70 it ends at x 3.
                        g.DrawLine(p, bounds.Left, halfHeight - (1), expanded.X - 3, halfHeight - 1); //Left Line To Text

                        // If the widened text reaches past the right frame line, only a 2-pixel
                        // stub is drawn at the top right so the line does not cross back over the
                        // text; otherwise the line starts 2 pixels after the text.
                        if ((expanded.X + expanded.Width + 2) > bounds.Width - 2)
                        {
                            //If the text is too long
                            g.DrawLine(p, bounds.Width - 4, halfHeight - (1), bounds.Width - 2, halfHeight - 1);
                        }
                        else
                        {
                            //If text is right
                            g.DrawLine(p, expanded.X + expanded.Width + 2, halfHeight - (1), bounds.Width - 2, halfHeight - 1); //Text To Right Line
                        }
                        g.DrawLine(p, bounds.Width - 2, bounds.Height - 2, bounds.Width - 2, halfHeight - (1)); //Right Line
                    }
                    else
                    {
                        //No text
                        g.DrawRectangle(p, new Rectangle(0, halfHeight - 1, bounds.Width - 2, bounds.Height - 2 - halfHeight + 1));
                    }
                }
            }
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
