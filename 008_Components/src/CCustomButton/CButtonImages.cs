/*
 * Gives a flat Windows Forms button three looks (normal, hover and pressed), each made of a
 * background image, a back color and a flat border color. It switches among them by overriding
 * mouse, focus and enabled events instead of painting itself. Mouse move and mouse up apply the
 * hover look, mouse down applies the pressed look, and mouse leave or lost focus return the normal
 * look. A click sets isClick, which makes mouse leave keep the hover look until focus is lost and
 * the flag is cleared. Disabling swaps in the disabled back and border colors, and enabling
 * restores the normal ones.
 */
namespace Components.CCustomButton
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <include file='' path='docs/doc[@for="DownloadAssembler.CCustomButton"]/*'/>
    public class CButtonImages : System.Windows.Forms.Button
    {
        /// <include file='' path='docs/doc[@for="CCustomButton.CImage"]/*'/>
        public Image CImgButton
        {
            get
            {
                return _cImgButton;
            }
            set
            {
                _cImgButton = value;
                // Assigning BackgroundImage here shows the normal image at once, and the Stretch
                // layout set in the constructor scales it to the button's bounds.
                this.BackgroundImage = _cImgButton;
                this.Invalidate();
            }
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.CImageButtonHover"]/*'/>
        public Image CImgButtonHover
        {
            get
            {
                return _cImgButtonHover;
            }
            set
            {
                // Unlike CImgButton, this setter does not touch BackgroundImage. The image shows
                // only when OnMouseMove, OnMouseUp or OnMouseLeave next copies it there, and a
                // null value leaves the button with no background image in those states.
                _cImgButtonHover = value;
                this.Invalidate();
            }
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.CImgaeButtonPress"]/*'/>
        public Image CImgButtonPress
        {
            get
            {
                return _cImgButtonPress;
            }
            set
            {
                // The pressed image is read only by OnMouseDown, so a new value shows from the
                // next press.
                _cImgButtonPress = value;
                this.Invalidate();
            }
        }

        private Image _cImgButton;

        private Image _cImgButtonHover;

        private Image _cImgButtonPress;

        // Background Color

        private Color _cBackColor = Color.FromArgb(0, 0, 0);

        /// <include file='' path='docs/doc[@for="CCustomButton.CBackColor"]/*'/>
        public Color ButtonBackColor
        {
            get
            {
                return _cBackColor;
            }
            set
            {
                _cBackColor = value;
                // Copying to BackColor applies the normal color immediately, whatever the current
                // mouse state, until the next mouse event overrides it.
                this.BackColor = _cBackColor;
                this.Invalidate();
            }
        }

        /// <summary>
        /// FromArgb with three arguments gives alpha 255, so every default color here is opaque.
        /// </summary>
        private Color _cBackColorHover = Color.FromArgb(120, 120, 120);

        /// <include file='' path='docs/doc[@for="CCustomButton.CBackColorHover"]/*'/>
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

        private Color _cBackColorPress = Color.FromArgb(225, 225, 225);

        /// <include file='' path='docs/doc[@for="CCustomButton.CBackColorPress"]/*'/>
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

        // Border Color
        private Color _cBorderColor = Color.FromArgb(0, 0, 0);

        /// <include file='' path='docs/doc[@for="CCustomButton.CBorderColor"]/*'/>
        public Color ButtonBorderColor
        {
            get
            {
                return _cBorderColor;
            }

            set
            {
                // Border colors are only stored here. FlatAppearance.BorderColor receives this
                // value when OnEnabledChanged, OnMouseLeave or OnLostFocus next restores the
                // normal look.
                _cBorderColor = value;
                this.Invalidate();
            }
        }

        private Color _cBorderColorHover = Color.FromArgb(120, 120, 120);

        /// <include file='' path='docs/doc[@for="CCustomButton.CBorderColorHover"]/*'/>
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

        /// <summary>
        /// Hover and press border colors share the same default, so by default a press changes only
        /// the image and the back color.
        /// </summary>
        private Color _cBorderColorPress = Color.FromArgb(120, 120, 120);

        /// <include file='' path='docs/doc[@for="CCustomButton.CBorderColorPress"]/*'/>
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

        // Disable Color
        private Color _cDisableBackColor = Color.FromArgb(128, 128, 128);

        /// <include file='' path='docs/doc[@for="CCustomButton.CDisableBackColor"]/*'/>
        public Color CDisableBackColor
        {
            get
            {
                return _cDisableBackColor;
            }

            set
            {
                // Both disabled colors are applied only in OnEnabledChanged when Enabled turns
                // false. Changing them while the button is already disabled shows nothing until
                // Enabled is toggled again.
                _cDisableBackColor = value;
                this.Invalidate();
            }
        }

        private Color _cDisableBorderColor = Color.FromArgb(110, 110, 110);

        /// <include file='' path='docs/doc[@for="CCustomButton.CDisableBorderColor"]/*'/>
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

        /// <summary>
        /// True from a click until focus is lost. While it is set, moving the pointer off the
        /// button keeps the hover look.
        /// </summary>
        private bool isClick;

        /// <include file='' path='docs/doc[@for="CCustomButton.CButtonImages"]/*'/>
        public CButtonImages()
        {
            InitializeComponent();
            // Double buffering smooths the repaints requested on every mouse move.
            // FlatAppearance.BorderColor only affects a Flat-style button, and zero padding with
            // Stretch lets the background image fill the button.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.FlatStyle = FlatStyle.Flat;
            this.Padding = new Padding(0);
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.OnEnabledChanged"]/*'/>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);

            if (this.Enabled == false)
            {
                // Only colors change here. BackgroundImage keeps whatever the last mouse event or
                // the CImgButton setter left, so a button disabled while hovered keeps the hover
                // image.
                this.BackColor = this.CDisableBackColor;
                this.FlatAppearance.BorderColor = _cDisableBorderColor;
                return;
            }

            // Re-enabling always returns the normal colors, even with the pointer over the button;
            // hover colors come back on the next mouse move.
            this.BackColor = _cBackColor;
            this.FlatAppearance.BorderColor = _cBorderColor;
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.OnMouseMove"]/*'/>
        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);
            // Runs for every pointer movement, including while the button is held down, so moving
            // during a press replaces the pressed look with the hover look.
            this.BackgroundImage = CImgButtonHover;
            this.FlatAppearance.BorderColor = _cBorderColorHover;
            this.BackColor = _cBackColorHover;
            this.Invalidate();
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.OnMouseLeave"]/*'/>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // A clicked button that still has focus keeps the hover look after the pointer leaves;
            // any other button returns to the normal look.
            if (isClick) 
            {
                this.BackgroundImage = CImgButtonHover;
                this.FlatAppearance.BorderColor = _cBorderColorHover;
                this.BackColor = _cBackColorHover;
            }
            else
            {
                this.BackgroundImage = CImgButton;
                this.FlatAppearance.BorderColor = _cBorderColor;
                this.BackColor = _cBackColor;
            }           
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.OnClick"]/*'/>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Keyboard activation also raises Click, so it sets the flag as well; only OnLostFocus
            // clears it.
            isClick = true;
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.OnDown"]/*'/>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            // The mouse button is not checked, so a right or middle press also shows the pressed
            // look.
            this.BackgroundImage = CImgButtonPress;
            this.FlatAppearance.BorderColor = _cBorderColorPress;
            this.BackColor = _cBackColorPress;
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.OnMouseUp"]/*'/>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);            
            // Releasing always applies the hover look, wherever the pointer is.
            this.BackgroundImage = CImgButtonHover;
            this.FlatAppearance.BorderColor = _cBorderColorHover;
            this.BackColor = _cBackColorHover;
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.OnLostFocus"]/*'/>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Forces the normal look even if the pointer is still over the button, and clears
            // isClick so the next mouse leave also shows the normal look.
            isClick = false;
            this.BackgroundImage = this.CImgButton;
            this.FlatAppearance.BorderColor = this._cBorderColor;
            this.BackColor = this._cBackColor;
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.ShowFocusCues"]/*'/>
        protected override bool ShowFocusCues
        {
            get
            {
                // Returning false keeps Button from drawing its dotted focus rectangle.
                return false;
            }
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.Disponse"]/*'/>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose ();
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
        }
	}
}
