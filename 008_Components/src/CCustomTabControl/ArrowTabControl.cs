/*
 * A flat button whose background and border colors follow the mouse: normal colors at rest, hover
 * colors while the pointer moves over it, press colors while a mouse button is held down, and
 * disabled colors when Enabled is false. The mouse, focus and enabled overrides apply each state
 * by writing BackColor and FlatAppearance.BorderColor directly; there is no custom painting. A
 * click sets a flag that keeps the hover colors after the pointer leaves. Losing focus clears that
 * flag and restores the normal colors, so the last clicked button stays highlighted until focus
 * moves elsewhere.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Components.CCustomTabControl
{
    public partial class ArrowTabControl : Button
    {
        //Color Attribute

        //cButtonBackColor
        private Color _cBackColor = Color.FromArgb(0, 0, 0);
        /// <summary>
        /// Only this color setter writes BackColor at once. The other color setters just store the
        /// value, which takes effect at the next mouse, focus or enabled event that reads it.
        /// </summary>
        public Color ButtonBackColor
        {
            get
            {
                return _cBackColor;
            }
            set
            {
                _cBackColor = value;
                this.BackColor = _cBackColor;
                this.Invalidate();
            }
        }
        //cButtonBackColorHover
        private Color _cBackColorHover = Color.FromArgb(120, 120, 120);
        public Color ButtonBackColorHover
        {
            get
            {
                return _cBackColorHover;
            }
            set
            {
                _cBackColorHover = value;
                this.Invalidate();
            }
        }
        //cButtonBackColorPress
        private Color _cBackColorPress = Color.FromArgb(225, 225, 225);
        public Color ButtonBackColorPress
        {
            get
            {
                return _cBackColorPress;
            }
            set
            {
                _cBackColorPress = value;
                this.Invalidate();
            }
        }
        //cButtonBorderColor
        private Color _cBorderColor = Color.FromArgb(0, 0, 0);
        public Color ButtonBorderColor
        {
            get
            {
                return _cBorderColor;
            }
            set
            {
                _cBorderColor = value;
                this.Invalidate();
            }
        }
        //cButtonBorderColorHover
        private Color _cBorderColorHover = Color.FromArgb(120, 120, 120);
        public Color ButtonBorderColorHover
        {
            get
            {
                return _cBorderColorHover;
            }
            set
            {
                _cBorderColorHover = value;
                this.Invalidate();
            }
        }
        //cButtonBorderColorPress
        private Color _cBorderColorPress = Color.FromArgb(120, 120, 120);
        public Color ButtonBorderColorPress
        {
            get
            {
                return _cBorderColorPress;
            }
            set
            {
                _cBorderColorPress = value;
                this.Invalidate();
            }
        }
        //cDisableBackColor
        private Color _cDisableBackColor = Color.FromArgb(128, 128, 128);
        /// <summary>
        /// Read only in OnEnabledChanged, so a new value shows after Enabled next changes.
        /// </summary>
        public Color CDisableBackColor
        {
            get
            {
                return _cDisableBackColor;
            }
            set
            {
                _cDisableBackColor = value;
                this.Invalidate();
            }
        }
        //cDisableBorderColor
        private Color _cDisableBorderColor = Color.FromArgb(110, 110, 110);
        public Color CDisableBorderColor
        {
            get
            {
                return _cDisableBorderColor;
            }
            set
            {
                _cDisableBorderColor = value;
                this.Invalidate();
            }
        }
        //isClick
        bool isClick;
        //Constructor
        public ArrowTabControl()
        {
            InitializeComponent();
            // Double buffering paints into an off-screen buffer first, which avoids flicker while
            // the colors change on mouse moves.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            base.FlatStyle = FlatStyle.Flat;
            this.Padding = new Padding(0);
            this.BackgroundImageLayout = ImageLayout.Center;
            // With BorderSize at 0, the border colors written by the handlers below only become
            // visible if a caller raises BorderSize.
            this.FlatAppearance.BorderSize = 0;
            this.Margin = new Padding(0);
            this.Text = " ";
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // A disabled button takes the disabled colors. Re-enabling restores the normal colors,
            // not the hover colors, even if this was the last clicked button.
            if (this.Enabled == false)
            {
                this.BackColor = CDisableBackColor;
                this.FlatAppearance.BorderColor = _cDisableBorderColor;
            }
            else
            {
                this.BackColor = _cBackColor;
                this.FlatAppearance.BorderColor = _cBorderColor;
            }

        }
        /// <summary>
        /// This runs on every pointer move over the control, so the hover colors are reapplied
        /// repeatedly.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);
            this.FlatAppearance.BorderColor = _cBorderColorHover;
            this.BackColor = _cBackColorHover;
            this.Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // isClick is true between a click and the next loss of focus. During that span the
            // button keeps its hover colors after the pointer leaves instead of returning to the
            // normal ones.
            if (isClick == false)
            {
                this.FlatAppearance.BorderColor = _cBorderColor;
                this.BackColor = _cBackColor;
            }
            else
            {
                this.FlatAppearance.BorderColor = _cBorderColorHover;
                this.BackColor = _cBackColorHover;
            }
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Click is raised after mouse up, so by the time the pointer leaves, this flag already
            // tells OnMouseLeave to keep the highlight.
            isClick = true;
        }
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            this.FlatAppearance.BorderColor = _cBorderColorPress;
            this.BackColor = _cBackColorPress;
        }
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            // Release returns to the hover colors while the pointer is still over the button.
            // OnMouseLeave later decides between hover and normal.
            this.FlatAppearance.BorderColor = _cBorderColorHover;
            this.BackColor = _cBackColorHover;
        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // This is the only place the click flag is cleared, which ends the highlight left by a
            // click.
            isClick = false;
            this.FlatAppearance.BorderColor = _cBorderColor;
            this.BackColor = _cBackColor;
        }
        /// <summary>
        /// Returning false stops the base button from drawing its dotted focus rectangle.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }
    }
}
