using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Components.CCustomCheckBox
{
    /// <summary>
    /// Check box painted by hand, the sibling of CRadioButton: its border, tick and disabled look
    /// follow the dark colours set here instead of the system style.
    /// </summary>
    public class CCheckBox : CheckBox
    {
        #region Declaration

        Color _borderColor = Color.FromArgb(110, 110, 110);
        Color _onFocusColor = Color.FromArgb(120, 120, 120);
        Color _cDisableTextColor = Color.FromArgb(195, 195, 195);
        Color _cDisableColor = Color.FromArgb(195, 195, 195);
        Color _cDisableBackColor = Color.FromArgb(128, 128, 128);
        Color _checkColor = Color.FromArgb(220, 220, 220);

        bool _isFocus = false;
        /// <summary>
        /// Colour actually used for the box on the current paint; OnPaint recomputes it each time
        /// from BorderColor, OnFocusColor or DisableColor.
        /// </summary>
        protected Color BorderPenColor = Color.FromArgb(110, 110, 110);

        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor

        public CCheckBox()
        {
            InitializeComponent();
            // UserPaint makes the control call OnPaint, which then draws the box and tick over
            // what base painting produced.
            SetStyle(ControlStyles.UserPaint, true);
            BackColor = Color.FromArgb(0, 0, 0);
            ForeColor = Color.FromArgb(220, 220, 220);
            UseVisualStyleBackColor = true;
        }
        #endregion

        #region Method

        /// <summary>
        /// Only the mouse sets this; setting it repaints so the box switches between BorderColor
        /// and OnFocusColor.
        /// </summary>
        protected bool IsFocus
        {
            get { return _isFocus; }
            set { _isFocus = value; Invalidate(); }

        }

        [Category("Appearance"), Description("Gets or sets the color of the border.")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        [Category("Appearance"), Description("Gets or sets the color of the tick.")]
        public Color CheckColor
        {
            get { return _checkColor; }
            set { _checkColor = value; Invalidate(); }
        }

        [Category("Appearance"), Description("Gets or sets the color of check box and border when they are on focus.")]
        public Color OnFocusColor
        {
            get { return _onFocusColor; }
            set { _onFocusColor = value; Invalidate(); }
        }

        [Category("Appearance"), Description("Gets or sets the color of check box and border when they are in .")]
        public Color DisableTextColor
        {
            get { return _cDisableTextColor; }
            set { _cDisableTextColor = value; Invalidate(); }
        }

        [Category("Appearance"), Description("Gets or sets the color of check box and border when they are in .")]
        public Color DisableColor
        {
            get { return _cDisableColor; }
            set { _cDisableColor = value; Invalidate(); }
        }

        [Category("Appearance"), Description("Gets or sets the color of check box and border when they are in .")]
        public Color CDisableBackColor
        {
            get { return _cDisableBackColor; }
            set { _cDisableBackColor = value; Invalidate(); }
        }
        #endregion

        #region Event Procedure

        /// <summary>
        /// On Draw the control
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Base painting runs first so the custom disabled background, text and box are drawn
            // on top of it.
            base.OnPaint(pe);
            BorderPenColor = BorderColor;
            Graphics graphic = pe.Graphics;
            
            if (Enabled)
            {
                if (IsFocus)
                { BorderPenColor = OnFocusColor; }
            }
            else
            {
                BorderPenColor = DisableColor;
                // When disabled the whole face is refilled and the text redrawn in
                // DisableTextColor, covering the text base painting drew.
                graphic.FillRectangle(new SolidBrush(CDisableBackColor), new System.Drawing.Rectangle(0, 0, this.Width - 1, this.Height - 1));
                TextFormatFlags flags = TextFormatFlags.TextBoxControl | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak
                                        | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.PreserveGraphicsTranslateTransform;
                // Text starts at x = 15 so it clears the 13 pixel box drawn at x = 0.
                TextRenderer.DrawText(graphic, this.Text, this.Font, new Rectangle(15, 0, this.Width-16, this.Height-1),DisableTextColor,flags);
            }
            DrawCheckBox(graphic, BorderPenColor);
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            // Hover, not enter, sets focus, so the highlight appears only after the system hover
            // delay.
            IsFocus = true;
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            base.OnMouseLeave(eventargs);
            IsFocus = false;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.Invalidate();
        }

        #endregion

        #region Procedure

        private void DrawCheckBox(Graphics graphic, Color borderColor)
        {
            graphic.SmoothingMode = SmoothingMode.AntiAlias;

            // Centres the 13 pixel box vertically; for a height of 24 it starts at 24 / 2 - 7 =
            // 5.
            int YPosAlighn = (this.Height) / 2 - 7;
            //Fill Checkbox color
            if (Enabled)
            {
                // Only when enabled, so the grey disabled fill stays visible inside the box.
                graphic.FillRectangle(new SolidBrush(this.BackColor), 0, YPosAlighn, 13, 13);
            }
            //Draw Border Checkbox
            graphic.DrawRectangle(new Pen(borderColor, 1f), 0, YPosAlighn, 13, 13);

            if (Checked)
            {
                // A tick from the left middle down to the bottom third and up to the top right.
                using (Pen tick = new Pen(Enabled ? CheckColor : DisableColor, 2f))
                {
                    graphic.DrawLines(tick, new Point[] { new Point(3, YPosAlighn + 6), new Point(5, YPosAlighn + 9), new Point(10, YPosAlighn + 3) });
                }
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
        #endregion
    }
}
