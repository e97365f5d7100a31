/*
 * Draws a Windows Forms button entirely in OnPaint from a three-value mouse state. It picks back
 * and border colors for normal, hover or pressed, and uses the disabled colors when the button is
 * disabled and CDisableVisible is on. Mouse, focus and leave overrides only assign MouseState,
 * whose setter invalidates, so every visual change goes through a repaint. Each paint fills the
 * back color, draws BackgroundImage and then Image (cropped when larger than the button, otherwise
 * resized and placed by ImageAlign), then the optional one-pixel border, and finally the text,
 * either centered or placed to the right of Image. Bitmaps built during a paint are disposed
 * before it ends.
 */
namespace Components.CCustomButton
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <include file='' path='docs/doc[@for="DownloadAssembler.CCustomButton"]/*'/>
    public class CustomButton : System.Windows.Forms.Button
    {

        // Padding
        /// <include file='' path='docs/doc[@for="CCustomButton.CPaddingText"]/*'/>
        public int CPaddingText
        {
            // Extra width added to the text rectangle in OnPaint, so centered text shifts right by
            // half this value, or left if it is negative. It is not used when Image is set.
            get;
            set;
        }

        /// <summary>
        /// The three _draw fields are filled at the start of each OnPaint and only read during that
        /// paint.
        /// </summary>
        private Color _drawBackColor;

        private Color _drawBorderColor;

        private Color _drawTextColor;

        /// <include file='' path='docs/doc[@for="CCustomButton.MouseStates"]/*'/>
        protected enum MouseStates
        {
            /// <summary>
            /// NONE is the normal look, HOVER covers both pointer-over and keyboard focus, and DOWN
            /// is a left-button press.
            /// </summary>
            NONE,
            HOVER,
            DOWN
        }

        private MouseStates _mouseState;

        protected MouseStates MouseState 
        { 
            get 
            { 
                return this._mouseState;
            }
            set
            {
                // Every assignment repaints, even with an unchanged value, so the event overrides
                // need no Invalidate of their own.
                this._mouseState = value;
                this.Invalidate();
            } 
        }

        // Disable
        private bool _disableVisible = true;

        /// <include file='' path='docs/doc[@for="CCustomButton.CDisableVisible"]/*'/>
        public bool CDisableVisible
        {
            get
            {
                return _disableVisible;
            }

            set
            {
                // When false, a disabled button is painted with its state colors and CForceColor.
                // Images still go through DrawImageDisabled, because those helpers test Enabled
                // alone.
                _disableVisible = value;
                this.Invalidate();
            }
        }

        // Border 
        private bool _borderVisible = true;

        /// <include file='' path='docs/doc[@for="CCustomButton.CBorderVisible"]/*'/>
        public bool CBorderVisible
        {
            get
            {
                return _borderVisible;
            }

            set
            {
                // When false, no border line is drawn and the back color fill reaches the edge.
                _borderVisible = value;
                this.Invalidate();
            }
        }

        // Background Color
        private Color _cBackColor = Color.FromArgb(0, 0, 0);

        /// <include file='' path='docs/doc[@for="CCustomButton.CBackColor"]/*'/>
        public Color CBackColor
        {
            get
            {
                return _cBackColor;
            }

            set
            {
                _cBackColor = value;
                // BackColor is kept equal, but OnPaint fills with the color chosen from
                // MouseState, not from BackColor.
                this.BackColor = _cBackColor;
                this.Invalidate();
            }
        }

        private Color _cBackColorHover = Color.FromArgb(120, 120, 120);

        /// <include file='' path='docs/doc[@for="CCustomButton.CBackColorHover"]/*'/>
        public Color CBackColorHover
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
        public Color CBackColorPress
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

        // Font Color
        private Color _cForeColor = Color.FromArgb(255, 255, 255);

        /// <include file='' path='docs/doc[@for="CCustomButton.CFontColor"]/*'/>
        public Color CForceColor
        {
            get
            {
                return _cForeColor;
            }

            set
            {
                _cForeColor = value;
                // ForeColor is kept equal, but OnPaint takes the text color from CForceColor
                // directly.
                this.ForeColor = _cForeColor;
                this.Invalidate();
            }
        }

        // Border Color
        private Color _cBorderColor = Color.FromArgb(110, 110, 110);

        /// <include file='' path='docs/doc[@for="CCustomButton.CBorderColor"]/*'/>
        public Color CBorderColor
        {
            get
            {
                return _cBorderColor;
            }

            set
            {
                // The default (110, 110, 110) equals the disabled border default, so by default
                // disabling changes only the back and text colors.
                _cBorderColor = value;
                this.Invalidate();
            }
        }

        private Color _cBorderColorHover = Color.FromArgb(120, 120, 120);

        /// <include file='' path='docs/doc[@for="CCustomButton.CBorderColorHover"]/*'/>
        public Color CBorderColorHover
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

        private Color _cBorderColorPress = Color.FromArgb(120, 120, 120);

        /// <include file='' path='docs/doc[@for="CCustomButton.CBorderColorPress"]/*'/>
        public Color CBorderColorPress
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
                _cDisableBackColor = value;
                this.Invalidate();
            }
        }

        private Color _cDisableForeColor = Color.FromArgb(195, 195, 195);

        /// <include file='' path='docs/doc[@for="CCustomButton.CDisableForeColor"]/*'/>
        public Color CDisableForeColor
        {
            get
            {
                return _cDisableForeColor;
            }

            set
            {
                _cDisableForeColor = value;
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

        /// <include file='' path='docs/doc[@for="CCustomButton.CCustomButton"]/*'/>
        public CustomButton()
        {
            InitializeComponent();
            // UserPaint makes the control paint itself, so the OnPaint override below produces the
            // whole look.
            SetStyle(ControlStyles.UserPaint, true);
            FlatStyle = FlatStyle.Standard;
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.OnPaint"]/*'/>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Runs first, so anything it draws is covered by the full-size FillRectangle below.
            base.OnPaint(pe);

            /* Choose Color */
            if (this.Enabled == false && this.CDisableVisible == true)
            {
                // MouseState may still be HOVER or DOWN here, but it is ignored while the disabled
                // colors are in use.
                this._drawBackColor = this.CDisableBackColor;
                this._drawBorderColor = this.CDisableBorderColor;
                this._drawTextColor = this.CDisableForeColor;
            }
            else
            {
                // NONE, HOVER and DOWN map to the normal, hover and press colors.
                _drawBackColor = ColorForBackground(MouseState);
                _drawBorderColor = ColorForBorder(MouseState);
                _drawTextColor = CForceColor;
            }

            Graphics g = pe.Graphics;

            /* Rectangle Base */
            g.FillRectangle(new SolidBrush(_drawBackColor), new Rectangle(0, 0, Width, Height));
            // The text size is measured within the button's bounds and used only by the
            // smaller-image path, which uses it to place an image before the text.
            Size szText = TextRenderer.MeasureText(g, Text, Font, new Size(Width, Height));

            /* Background Image Draw */
            if (this.BackgroundImage != null)
            {
                /* Image size is same, larger then button size */
                if (this.BackgroundImage.Width > this.Width || this.BackgroundImage.Height > this.Height)
                {
                    // Either dimension exceeding the button sends the image down the crop path, so
                    // an image wider but shorter than the button is cropped, not resized.
                    DrawImageWhenImageLargerThanWidth(g, BackgroundImage);
                }
                /* Image size is smaller then button size */
                else
                {
                    DrawImageWhenImageSmallerThanWidth(g, BackgroundImage, szText);
                }
                
                /* Background Image and button size are same */
                if (this.BackgroundImage.Size == this.Size)
                {
                    // An image exactly the button's size is not larger, so the smaller-image path
                    // has already drawn it. It is then drawn again here, stretched over the whole
                    // client area on top.
                    DrawImageWhenImageEqualWidth(g, this.BackgroundImage);
                }
            }

            if (Image != null)
            {
                // Same size test as BackgroundImage but with no equal-size case. It is drawn after
                // the background, so it lies on top.
                Image image = Image;
                /* Image size is same, larger then button size */
                if (image.Width > this.Width || image.Height > this.Height)
                {
                    DrawImageWhenImageLargerThanWidth(g, image);
                }
                /* Image size is smaller then button size */
                else 
                {
                    DrawImageWhenImageSmallerThanWidth(g, image, szText);
                }
            }

            if (CBorderVisible)
            {
                // Width - 1 and Height - 1 keep the one-pixel pen inside the control: a 100x40
                // button gets border lines on columns 0 and 99 and rows 0 and 39.
                g.DrawRectangle(new Pen(_drawBorderColor), new Rectangle(0, 0, Width - 1, Height - 1));
            }

            // Example: Width 100 and CPaddingText 20 give a rectangle 119 wide centered at 59.5
            // instead of 49.5, moving centered text about 10 pixels right.
            Rectangle r = new Rectangle(0, 0, Width - 1 + this.CPaddingText, Height - 1);
            if (this.Image != null)
            {
                int fontHeight = (int)pe.Graphics.MeasureString(this.Text, this.Font).Height;
                // With Image set, text is left-aligned past the image. A 16-pixel-wide image, a
                // 30-pixel-high client area and a 13-pixel font height give (24, 8). The position
                // depends on Image.Width, not on ImageAlign.
                Point textCenterLoc = new Point(this.ClientRectangle.X + this.Image.Width + 8,
                this.ClientRectangle.X + (this.ClientRectangle.Height - fontHeight) / 2);
                TextRenderer.DrawText(g, Text, Font, textCenterLoc, _drawTextColor);
            }
            else
            {
                // Without Image, text is centered both ways in r.
                TextRenderer.DrawText(g, Text, Font, r, this._drawTextColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.OnMouseEnter"]/*'/>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            MouseState = MouseStates.HOVER;
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.OnGotFocus"]/*'/>
        protected override void OnGotFocus(EventArgs e)
        { 
            base.OnGotFocus(e);
            // Keyboard focus shows the hover colors, so a focused button looks hovered without the
            // pointer over it.
            MouseState = MouseStates.HOVER;
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.OnMouseLeave"]/*'/>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            MouseState = MouseStates.NONE;
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.OnMouseDown"]/*'/>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);

            // Only the left button gives the pressed look; other buttons leave MouseState as it
            // was.
            if (mevent.Button == MouseButtons.Left)
            {
                MouseState = MouseStates.DOWN;
            }
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.OnMouseUp"]/*'/>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);

            // Releasing inside returns to HOVER and releasing outside to NONE, so a press dragged
            // off the button ends in the normal look.
            if (ClientRectangle.Contains(mevent.Location))
            {
                MouseState = MouseStates.HOVER;
            }
            else
            {
                MouseState = MouseStates.NONE;
            }
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.OnLostFocus"]/*'/>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            MouseState = MouseStates.NONE;
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.OnDeactivate"]/*'/>
        protected override void OnLeave(EventArgs e)
        {         
            base.OnLeave(e);
            // Focus moving to another control resets the state the same way OnLostFocus does.
            MouseState = MouseStates.NONE;
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.DrawImageWhenWidthSmaller"]/*'/>
        private void DrawImageWhenImageSmallerThanWidth(Graphics g, Image imageSource, Size size)
        {
            // The image is capped at the button size minus 4, leaving 2 pixels on each side.
            // startY is half the vertical free space but at least 2: a 100x40 button with a 24x24
            // image gives max(4, 16) / 2 = 8.
            int imageWidth = Math.Min(imageSource.Width, this.Width - 4);
            int imageHeight = Math.Min(imageSource.Height, this.Height - 4);
            int startX = 2;
            int startY = Math.Max(4, this.Height - imageSource.Height) / 2;

            /* 버튼 Padding 값으로 이미지 사이즈 재조정 */
            Bitmap targetImage = new Bitmap(imageSource, imageWidth, imageHeight);

            /* Set Image Location */
            int targetX = 0;
            int targetY = 0;

            // With that example, TopLeft lands at (2, 8), TopCenter at (38, 8) and TopRight at
            // (73, 8). Each of the nine ContentAlignment values has a case.
            switch (this.ImageAlign)
            {
                case ContentAlignment.TopLeft:
                    targetX = startX;
                    targetY = startY;
                    break;
                case ContentAlignment.TopCenter:
                    targetX = (this.Width - targetImage.Width) / 2;
                    targetY = startY;
                    break;
                case ContentAlignment.TopRight:
                    targetX = this.Width - targetImage.Width - 3;
                    targetY = startY;
                    break;
                case ContentAlignment.MiddleLeft:
                    // MiddleLeft takes its X from startY, not startX, so the example puts it at
                    // (8, 8).
                    targetX = startY;
                    targetY = (this.Height / 2) - (targetImage.Height / 2);
                    break;
                case ContentAlignment.MiddleCenter:
                    if (this.TextImageRelation == TextImageRelation.ImageBeforeText)
                    {
                        // (버튼의사이즈 - 텍스트의 사이즈) / 원하는 미지수분의 수치 - 이미지의 width / 2
                        // 단, 조건에 의해 이미지가 조정될 수 있으면 X최소값을 정할수 없다.
                        // 따라서, Image와 Border와의 X최소값은 2로 지정
                        int tempX = Convert.ToInt32(((this.Width - size.Width) / 4d) - (imageSource.Width / 2d));
                        targetX = Math.Max(2, tempX);
                        targetY = Math.Max(2, (this.Height / 2) - (targetImage.Height / 2));
                    }                     
                    else 
                    {
                        // Centers using the unresized image size, clamped to at least 2 from the
                        // top and left edges.
                        targetX = Math.Max(2, (this.Width / 2) - (imageSource.Width / 2)); 
                        targetY = Math.Max(2, (this.Height / 2) - (imageSource.Height / 2));
                    }
                    
                    break;
                case ContentAlignment.MiddleRight:
                    targetX = this.Width - targetImage.Width - startX - 1;
                    targetY = (this.Height / 2) - (targetImage.Height / 2);
                    break;
                case ContentAlignment.BottomLeft:
                    targetX = startX;
                    // Bottom placements count up from Height: with the example, BottomLeft gives
                    // 40 - 8 - 1 - 24 = 7 and BottomCenter gives 40 - 5 - 24 = 11.
                    targetY = this.Height - startY - 1 - targetImage.Height;
                    break;
                case ContentAlignment.BottomCenter:
                    targetX = (this.Width / 2) - (targetImage.Width / 2);
                    targetY = this.Height - ((startY / 2) + 1) - targetImage.Height;
                    break;
                case ContentAlignment.BottomRight:
                    targetX = this.Width - targetImage.Width - startX - 1;
                    targetY = this.Height - startY - 1 - targetImage.Height;
                    break;
            }

            /* Draw Image */
            if (this.Enabled == true)
            {
                g.DrawImage(targetImage, targetX, targetY);
            }
            else
            {
                // A grayed copy is drawn over CDisableBackColor whenever the button is disabled,
                // whatever CDisableVisible says.
                ControlPaint.DrawImageDisabled(g, targetImage, targetX, targetY, this.CDisableBackColor);
            }

            // A new resized bitmap is built on every paint and released here.
            targetImage.Dispose();
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.DrawImageWhenWidthLarger"]/*'/>
        private void DrawImageWhenImageLargerThanWidth(Graphics g, Image imageSource)
        {
            // CropImage reads from this bitmap copy of the source, which is disposed at the end.
            Bitmap sourceImage = new Bitmap(imageSource);

            /* Bitmap 이미지의 (test.x, text.Y, width, height)에서 Target(0, 0, this.widith, this.Height)로 Cropped */
            Rectangle rectangle = new Rectangle(0, 0, this.Width - 2, this.Height - 2);

            // Each case picks the crop origin from ImageAlign. The crop is always Width - 2 by
            // Height - 2, so drawn at (1, 1) it fits inside the border: a 200x100 image in a
            // 100x40 button with MiddleCenter gives origin (50, 30) and a 98x38 crop.
            int x, y;

            switch (this.ImageAlign)
            {
                case ContentAlignment.TopLeft:
                    rectangle = new Rectangle(0, 0, this.Width - 2, this.Height - 2);
                    break;
                case ContentAlignment.TopCenter:
                    x = (imageSource.Width / 2) - (this.Width / 2);
                    y = 0;
                    rectangle = new Rectangle(x, y, this.Width - 2, this.Height - 2);
                    break;
                case ContentAlignment.TopRight:
                    y = 0;
                    // Right and bottom origins subtract one more pixel: with the example, x = 200
                    // - 100 - 1 = 99.
                    x = imageSource.Width - this.Width - 1;
                    rectangle = new Rectangle(x, y, this.Width - 2, this.Height - 2);
                    break;
                case ContentAlignment.MiddleLeft:
                    x = 0;
                    // When only the other dimension exceeds the button, this offset goes negative;
                    // a 200x20 image in a 40-high button gives y = -10, and crop rows outside the
                    // source receive no image pixels.
                    y = (imageSource.Height / 2) - (this.Height / 2);
                    rectangle = new Rectangle(x, y, this.Width - 2, this.Height - 2);
                    break;
                case ContentAlignment.MiddleCenter:
                    x = (imageSource.Width / 2) - (this.Width / 2);
                    y = (imageSource.Height / 2) - (this.Height / 2);
                    rectangle = new Rectangle(x, y, this.Width - 2, this.Height - 2);
                    break;
                case ContentAlignment.MiddleRight:
                    x = imageSource.Width - this.Width - 1;
                    y = (imageSource.Height / 2) - (this.Height / 2);
                    rectangle = new Rectangle(x, y, this.Width - 2, this.Height - 2);
                    break;
                case ContentAlignment.BottomLeft:
                    x = 0;
                    y = imageSource.Height - this.Height - 1;
                    rectangle = new Rectangle(x, y, this.Width - 2, this.Height - 2);
                    break;
                case ContentAlignment.BottomCenter:
                    x = imageSource.Width / 2 - this.Width / 2;
                    y = imageSource.Height - this.Height - 1;
                    rectangle = new Rectangle(x, y, this.Width - 2, this.Height - 2);
                    break;
                case ContentAlignment.BottomRight:
                    x = imageSource.Width - this.Width - 1;
                    y = imageSource.Height - this.Height - 1;
                    rectangle = new Rectangle(x, y, this.Width - 2, this.Height - 2);
                    break;
            }

            Bitmap targetImage = CropImage(sourceImage, rectangle);

            /* Draw Image */
            if (this.Enabled == true)
            {
                // Drawn at (1, 1) so the border drawn later in OnPaint frames it.
                g.DrawImage(targetImage, 1, 1);
            }
            else
            {
                ControlPaint.DrawImageDisabled(g, targetImage, 1, 1, this.CDisableBackColor);
            }

            targetImage.Dispose();
            sourceImage.Dispose();
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.CropImage"]/*'/>
        private Bitmap CropImage(Bitmap source, Rectangle section)
        {
            // A button 2 pixels or less in either dimension gives an empty section, and the source
            // bitmap itself is then returned instead of a new one.
            if (section.Width <= 0 || section.Height <= 0)
            {
                return source;
            }

            // The new bitmap belongs to the caller, which disposes it; only the Graphics is
            // disposed here.
            var bitmap = new Bitmap(section.Width, section.Height);
            using (var g = Graphics.FromImage(bitmap))
            {
                // Copies the section's pixels to the new bitmap's origin at one-to-one pixel
                // scale.
                g.DrawImage(source, 0, 0, section, GraphicsUnit.Pixel);
                return bitmap;
            }
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.ColorForBackground"]/*'/>
        protected Color ColorForBackground(MouseStates state)
        {
            // NONE and any value outside the enum fall back to the normal color.
            switch (state)
            {
                case MouseStates.HOVER:
                    return CBackColorHover;
                case MouseStates.DOWN:
                    return CBackColorPress;
                case MouseStates.NONE:
                default:
                    return CBackColor;
            }
        }

        /// <include file='' path='docs/doc[@for="CCustomButton.ColorForBorder"]/*'/>
        protected Color ColorForBorder(MouseStates state)
        {
            switch (state)
            {
                case MouseStates.HOVER:
                    return CBorderColorHover;
                case MouseStates.DOWN:
                    return CBorderColorPress;
                case MouseStates.NONE:
                default:
                    return this.CBorderColor;
            }
        }

        private void DrawImageWhenImageEqualWidth(Graphics g, Image imageSource)
        {
            if (this.Enabled == true)
            {
                // Enabled draws the image stretched over the client area; disabled draws it grayed
                // at the origin over CDisableBackColor.
                g.DrawImage(imageSource, this.ClientRectangle);
            }
            else
            {
                ControlPaint.DrawImageDisabled(g, imageSource, 0, 0, this.CDisableBackColor);
            }
        }
	
        /// <include file='' path='docs/doc[@for="CCustomButton.Disponse"]/*'/>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal.
            if (disposing && components != null)
            {
                components.Dispose();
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
