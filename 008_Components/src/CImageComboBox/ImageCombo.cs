/*
 * Owner-drawn combo box that paints its own flat border, drop-down button and arrow, and draws
 * items with an optional image from its ImageList plus per-item colour and bold styling. Colour
 * properties store a value and invalidate; some also rebuild the matching brush at once, while the
 * others are read when WndProc handles WM_PAINT (0x0f). After the native paint, WndProc paints
 * over the client area, calls DrawArrow with the current brushes, and then picks the brushes for
 * the next paint from the hover, focus, drop-down and enabled flags. The mouse and focus overrides
 * keep those flags. Open-list rows are drawn by OnDrawItem and the closed box's selected item by
 * WndProc, and a cached native brush colours the disabled background until Dispose frees it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Components.CImageComboBox
{
    public class ImageCombo : ComboBox
    {
        #region 
        /// <summary>
        /// Starts as an empty list, so text offsets can read ImageSize.Width even when no images
        /// were added; the ImageList property may replace it.
        /// </summary>
        private System.Windows.Forms.ImageList imgs = new ImageList();
        /// <summary>
        /// Default black; both CBackColor and the BackColor override keep this field equal to
        /// base.BackColor.
        /// </summary>
        Color _backColor = Color.FromArgb(0, 0, 0);//获取或设置背景颜色
        /// <summary>
        /// 设置下拉箭头方位
        /// </summary>
        protected Rectangle rect;
        /// <summary>
        /// 设置箭头画笔
        /// </summary>
        protected Brush ArrowBrush;
        /// <summary>
        /// 设置 ImageCombo控件边线画笔
        /// </summary>
        protected Brush BorderBrush;
        /// <summary>
        /// 设置下拉按钮部分笔刷
        /// </summary>
        protected Brush DropButtonBrush;
        private bool isHover;//鼠标是否划过
        private bool iMouseFocus;//是否拥有焦点
        /// <summary>
        /// iMoveMouse is true only while the cursor was last seen over the drop-down button; at
        /// paint time a false value resets the arrow and button brushes to the default colours.
        /// </summary>
        private bool iMoveMouse;//鼠标移动事件

        #endregion

        #region 
        //获取或设置背景色
        [Category("Appearance")]
        [Description("Gets or sets the color of the back color.")]
        public Color CBackColor
        {
            get { return _backColor; }
            set
            {
                _backColor = value;
                // Assigning BackColor runs the override below, which writes _backColor again and
                // invalidates as well.
                this.BackColor = _backColor;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Hidden from the designer and not serialized, so CBackColor is the colour set at design
        /// time; assignments here still keep _backColor in step.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                this._backColor = value;
                this.Invalidate();
            }
        }


        Color _foreColor = Color.FromArgb(255, 255, 255);//获取或设置前景色
        [Category("Appearance")]
        [Description("Gets or sets the color of the fore color.")]
        public Color CForeColor
        {
            get { return _foreColor; }
            set
            {
                _foreColor = value;
                // ForeColor is not overridden, so setting ForeColor directly does not change the
                // value CForeColor returns.
                this.ForeColor = _foreColor;
                this.Invalidate();
            }
        }
        Color _arrowColor = Color.FromArgb(255, 255, 255);//获取或设置默认状态下箭头的颜色
        [Category("Appearance")]
        [Description("Gets or sets the color of the arrow default.")]
        public Color ArrowColor
        {
            get { return _arrowColor; }
            set
            {
                _arrowColor = value;
                // ArrowBrush is rebuilt at once, but the next WM_PAINT may replace it again
                // depending on hover and drop-down state.
                ArrowBrush = new SolidBrush(value);
                this.Invalidate();
            }
        }
        Color _arrowFocusColor = Color.FromArgb(255, 255, 255);//获取或设置焦点状态下箭头的颜色
        [Category("Appearance")]
        [Description("Gets or sets the color of the arrow when focus and hover.")]
        public Color ArrowFocusColor
        {
            get { return _arrowFocusColor; }
            set
            {
                // Only stored; OnMouseMove and WM_PAINT build the focus arrow brush from this
                // field when the cursor is over the button or the list is open.
                _arrowFocusColor = value;
                this.Invalidate();
            }
        }
        Color _borderColor = Color.FromArgb(110, 110, 110);//获取或设置默认状态下边框的颜色
        [Category("Appearance")]
        [Description("Gets or sets the color of the boder when default.")]
        public Color CBorderColor
        {
            get { return _borderColor; }
            set
            {
                // No brush is rebuilt here; WM_PAINT sets BorderBrush from this colour after
                // drawing when the control is neither hovered nor focused, so the colour shows
                // from the paint after the one this Invalidate triggers.
                _borderColor = value;
                this.Invalidate();
            }
        }
        Color _borderFocusColor = Color.FromArgb(110, 110, 110);//获取或设置焦点状态下边框的颜色
        [Category("Appearance")]
        [Description("Gets or sets the color of the border when focus and hover.")]
        public Color BorderFocusColor
        {
            get { return _borderFocusColor; }
            set
            {
                _borderFocusColor = value;
                // BorderBrush takes the focus colour at once even when the control is neither
                // focused nor hovered; the next WM_PAINT draws with it and then switches back to
                // _borderColor if neither flag is set.
                BorderBrush = new SolidBrush(value);
                this.Invalidate();
            }
        }
        Color _dropButtonColor = Color.FromArgb(0, 0, 0);//获取或设置默认状态下箭头背景的颜色
        [Category("Appearance")]
        [Description("Gets or sets the color of the back ground arrow when default.")]
        public Color DropButtonColor
        {
            get { return _dropButtonColor; }
            set
            {
                _dropButtonColor = value;
                // Rebuilds the default button brush at once; DropButtoFocusnColor only stores its
                // value, which is read when the cursor is over the button or the list is open.
                DropButtonBrush = new SolidBrush(value);
                this.Invalidate();
            }
        }
        Color _dropButtonFocusColor = Color.FromArgb(0, 0, 0);//获取或设置焦点状态下箭头背景的颜色
        [Category("Appearance")]
        [Description("Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color DropButtoFocusnColor
        {
            get { return _dropButtonFocusColor; }
            set
            {
                _dropButtonFocusColor = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// The disabled colours are read only in WM_PAINT and WM_CTLCOLORSTATIC while Enabled is
        /// false.
        /// </summary>
        Color _cDisableBackColor = Color.FromArgb(128, 128, 128);//未启用背景的颜色
        /// <summary>
        /// 未启用背景的颜色
        /// </summary>
        [Category("Appearance")]
        [Description("Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color CDisableBackColor
        {
            get { return _cDisableBackColor; }
            set
            {
                _cDisableBackColor = value;
                this.Invalidate();
            }
        }
        Color _cDisableTextColor = Color.FromArgb(195, 195, 195);//未启用文字的颜色
        /// <summary>
        /// 未启用文字的颜色
        /// </summary>
        [Category("Appearance")]
        [Description("Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color CDisableTextColor
        {
            get { return _cDisableTextColor; }
            set
            {
                _cDisableTextColor = value;
                this.Invalidate();
            }
        }
        Color _cDisableBorderColor = Color.FromArgb(110, 110, 110);//未启用边框的颜色
        /// <summary>
        /// 未启用边框的颜色
        /// </summary>
        [Category("Appearance")]
        [Description("Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color CDisableBorderColor
        {
            get { return _cDisableBorderColor; }
            set
            {
                _cDisableBorderColor = value;
                this.Invalidate();
            }
        }
        Color _cDisableArrowColor = Color.FromArgb(195, 195, 195);//未启用箭头的颜色
        /// <summary>
        /// 未启用箭头的颜色
        /// </summary>
        [Category("Appearance")]
        [Description("Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color CDisableArrowColor
        {
            get { return _cDisableArrowColor; }
            set
            {
                _cDisableArrowColor = value;
                this.Invalidate();
            }
        }
        Color _cDisableDropButtonColor = Color.FromArgb(128, 128, 128);//未启用下拉框背景的颜色
        /// <summary>
        /// 获取或设置停用下拉按钮的颜色
        /// </summary>
        [Category("Appearance")]
        [Description("Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color CDisableDropButtonColor
        {
            get { return _cDisableDropButtonColor; }
            set
            {
                _cDisableDropButtonColor = value;
                this.Invalidate();
            }
        }
        #endregion    
        #region MyRegion
        /// <summary>
        /// Native GDI calls used for WM_CTLCOLORSTATIC; colours are passed as Win32 COLORREF values
        /// made by ColorTranslator.ToWin32.
        /// </summary>
        [DllImport("gdi32.dll")]
        internal static extern IntPtr CreateSolidBrush(int color);
        [DllImport("gdi32.dll")]
        internal static extern int SetBkColor(IntPtr hdc, int color);
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
        /// <summary>
        /// Cached native brush handle owned by this control; disableBrushColor records the colour
        /// it was made with, so it is recreated only when CDisableBackColor changes.
        /// </summary>
        private IntPtr disableBrush = IntPtr.Zero;
        private Color disableBrushColor;
        protected override void Dispose(bool disposing)
        {
            // Frees the cached GDI brush before base disposal; resetting to IntPtr.Zero stops a
            // second Dispose call from deleting the handle again.
            if (disableBrush != IntPtr.Zero)
            {
                DeleteObject(disableBrush);
                disableBrush = IntPtr.Zero;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 
        //构造函数，设置为绘图模式OwnerdrawFixed
        public ImageCombo()
        {
            // OwnerDrawFixed makes the ComboBox raise OnDrawItem for each list row at a fixed
            // height instead of drawing rows natively.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            // Brushes start from the default colours so the first paint has something to draw
            // with; BackColor is set through the override, which also invalidates.
            ArrowBrush = new SolidBrush(_arrowColor);
            BorderBrush = new SolidBrush(_borderColor);
            DropButtonBrush = new SolidBrush(_dropButtonColor);
            this.BackColor = _backColor;
        }
        /// <summary>
        /// Must not be set to null: OnDrawItem reads ImageSize for every row, and WM_PAINT reads
        /// Images for a selected item that has an image.
        /// </summary>
        public ImageList ImageList
        {
            get
            {
                return imgs;
            }
            set
            {
                imgs = value;
            }
        }
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Background and focus rectangle come from the framework, so the row highlight follows
            // e.State and the text is drawn on top afterwards.
            e.DrawBackground();
            e.DrawFocusRectangle();

            // Index -1 means there is no item to draw, so the current Text is drawn instead. The
            // type test below is exact, so subclasses of ImageComboItem are drawn as plain items
            // through ToString.
            if (e.Index < 0)
                e.Graphics.DrawString(this.Text, e.Font, new SolidBrush(e.ForeColor), e.Bounds.Left + imgs.ImageSize.Width, e.Bounds.Top);
            else
                //绘制下拉下拉列表
                //若下拉列表数据项为一个imagecombobox类
                if (this.Items[e.Index].GetType() == typeof(ImageComboItem))
            {
                ImageComboItem it = (ImageComboItem)this.Items[e.Index];
                // A Transparent item colour, which is the item default, falls back to the row
                // colour in e.ForeColor.
                Color fColor = it.ForeColor != Color.FromKnownColor(KnownColor.Transparent) ? it.ForeColor : e.ForeColor;
                // Mark draws the item bold with a Font created for this draw.
                Font f = it.Mark ? new Font(e.Font, System.Drawing.FontStyle.Bold) : e.Font;

                // The text x is Left plus ImageSize.Width in both branches, so text lines up
                // whether or not an image is drawn; with 16x16 images and Left 0, the image sits
                // at 0 and the text at 16.
                if (it.ImageIndex != -1)
                {

                    // Draws through the ImageList property, so ImageIndex must be a valid index
                    // into its Images; -1 is the only value treated as no image.
                    ImageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, it.ImageIndex);
                    e.Graphics.DrawString(it.Text, f, new SolidBrush(fColor), e.Bounds.Left + imgs.ImageSize.Width, e.Bounds.Top);
                }
                else
                {
                    e.Graphics.DrawString(it.Text, f, new SolidBrush(fColor), e.Bounds.Left + imgs.ImageSize.Width, e.Bounds.Top);
                }
            }
            else
            {
                //下拉列表数据项非imagecombobox类 
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)

                {
                    // When selected, a plain item gets an extra fill in BorderFocusColor over the
                    // framework highlight; ImageComboItem rows keep the highlight from
                    // DrawBackground.
                    e.Graphics.FillRectangle(new SolidBrush(this.BorderFocusColor), e.Bounds);
                }
                e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, new SolidBrush(e.ForeColor), e.Bounds.Left + imgs.ImageSize.Width, e.Bounds.Top);
            }

            base.OnDrawItem(e);

        }
        /// <summary>
        /// Public read-write access to the internal hover flags; setting them changes the brushes
        /// chosen at the next WM_PAINT but does not invalidate.
        /// </summary>
        public bool GetMoveMouse
        {
            get { return this.iMoveMouse; }
            set { this.iMoveMouse = value; }
        }
        public bool GetHover
        {
            get { return this.isHover; }
            set { this.isHover = value; }
        }
        /// <summary>
        /// Holds the drop-down button rectangle in client coordinates after a paint, but
        /// OnMouseMove converts it to screen coordinates in place until DrawArrow recomputes it.
        /// </summary>
        public Rectangle GetRectangle
        {
            get { return this.rect; }
        }

        #endregion

        #region MyRegion
        const int WM_MOUSEFIRST = 0x0200,
WM_MOUSELEAVE = 0x02A3,
WM_MOUSEHOVER = 0x02A1,
WM_CHANGEUISTATE = 0x0127,
WM_MOUSEACTIVATE = 0x0021,
WM_MOUSELAST = 0x020A;
        #endregion

        #region 处理Windows消息
        /// <summary>
        /// The listed messages are answered with 1 and returned before base.WndProc. Neither the
        /// native combo box nor the Control event logic sees them. 0x020A is the mouse wheel, so
        /// scrolling over the box does not change the selection. Mouse moves and leaves pass, so
        /// OnMouseMove and OnMouseLeave set the hover colours.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //屏蔽windows消息
            if (m.Msg == WM_MOUSEHOVER || m.Msg == WM_CHANGEUISTATE ||
                  m.Msg == WM_MOUSEACTIVATE || m.Msg == WM_MOUSELAST)
            {
                m.Result = new IntPtr(1);
                return;
            }

            // The native combo box paints first; the WM_PAINT case then draws over the client area
            // with a Graphics from CreateGraphics, so the custom look covers the native one.
            base.WndProc(ref m);
            switch (m.Msg)
            {
                //消息帧为0f，为屏蔽窗体其他信息，强制重绘窗体
                case 0x0f:
                    Graphics g = this.CreateGraphics();
                    if (this.Enabled == true)
                    {
                        //以Rectt为区域，填充控件的外边框，把其他信息遮盖起来，留出圆边框的宽度
                        g.FillRectangle(new SolidBrush(BackColor), new Rectangle(1, 1, this.Width - 1, this.Height - 1));//利用背景色进行擦除
                        // DrawArrow uses the brushes chosen at the end of the previous paint, and
                        // the checks below pick the ones for the next paint. A state change
                        // therefore shows one repaint later, unless OnMouseMove already set the
                        // brushes and invalidated.
                        DrawArrow(ArrowBrush, DropButtonBrush);
                        // With the list open the focus colours are chosen, but the iMoveMouse test
                        // runs after this one, so they stay only while the cursor is over the
                        // button; with the list open and the cursor over the rows, the default
                        // arrow colours come back.
                        if (this.DroppedDown == true)
                        {
                            ArrowBrush = new SolidBrush(_arrowFocusColor);
                            DropButtonBrush = new SolidBrush(_dropButtonFocusColor);
                        }
                        if (this.iMoveMouse == false)
                        {
                            ArrowBrush = new SolidBrush(_arrowColor);
                            DropButtonBrush = new SolidBrush(_dropButtonColor);
                        }
                        // The border uses the focus colour while the mouse is inside the control
                        // or the control has keyboard focus.
                        if (isHover || iMouseFocus)
                        {
                            BorderBrush = new SolidBrush(_borderFocusColor);
                        }
                        else
                        {
                            BorderBrush = new SolidBrush(_borderColor);
                        }
                    }
                    else
                    {
                        // The disabled state sets all three brushes before drawing, so the
                        // disabled colours show on this same paint.
                        g.FillRectangle(new SolidBrush(CDisableBackColor), new Rectangle(1, 1, this.Width - 1, this.Height - 1));//利用背景色进行擦除
                        BorderBrush = new SolidBrush(CDisableBorderColor);
                        ArrowBrush = new SolidBrush(CDisableArrowColor);
                        DropButtonBrush = new SolidBrush(CDisableDropButtonColor);
                        DrawArrow(ArrowBrush, DropButtonBrush);
                    }
                    // Draws the closed box's selected item; with no SelectedItem, nothing is drawn
                    // over the blank fill.
                    if (this.SelectedItem != null)
                    {
                        // The text colour is ForeColor when enabled and CDisableTextColor
                        // otherwise; the item's own ForeColor is not used here.
                        Color fColor = this.Enabled ? this.ForeColor : CDisableTextColor;
                        if (this.SelectedItem.GetType() == typeof(ImageComboItem))
                        {
                            ImageComboItem it = (ImageComboItem)this.SelectedItem;
                            Font f = it.Mark ? new Font(this.Font, FontStyle.Bold) : this.Font;
                            int offset = 2;
                            if (it.ImageIndex != -1)
                            {
                                // Centres the image vertically but never above y=2: Height 24 with
                                // a 16-pixel image gives 12 - 8 = 4, and Height 18 gives 1, which
                                // is raised to 2.
                                int offsetY = (int)Math.Max(2.0, this.Height / 2.0 - ImageList.Images[it.ImageIndex].Height / 2.0);
                                g.DrawImage(ImageList.Images[it.ImageIndex], offset, offsetY);
                                // Text starts 2 pixels after the image: offset 2 plus a 16-pixel
                                // image plus 2 gives 20.
                                offset += ImageList.Images[it.ImageIndex].Width + 2;

                                TextRenderer.DrawText(g, it.Text, f, new Rectangle(offset, 0, this.Width - offset - 1, this.Height - 1), fColor, TextFormatFlags.VerticalCenter);

                            }
                            else
                            {
                                // With ImageIndex -1 the text starts at x=2 with no image gap,
                                // unlike list rows, which always indent by ImageSize.Width.
                                TextRenderer.DrawText(g, it.Text, f, new Rectangle(offset, 0, this.Width - offset - 1, this.Height - 1), fColor, TextFormatFlags.VerticalCenter);
                            }
                        }
                        else
                        {
                            // Other items go through GetItemText, so DisplayMember and formatting
                            // apply, and the text box spans the full width from x=0.
                            TextRenderer.DrawText(g, this.GetItemText(SelectedItem), this.Font, new Rectangle(0, 0, this.Width, this.Height), fColor, TextFormatFlags.VerticalCenter);
                        }
                    }
                    g.Dispose();
                    break;

                //消息帧为WM_CTLCOLORSTATIC，控件未启用时设置停用背景色
                case 0x0138://WM_CTLCOLORSTATIC
                    // While disabled, WParam is the control's HDC; setting its background colour
                    // and returning a brush handle makes the native control fill with
                    // CDisableBackColor. When enabled, the result from base.WndProc stands.
                    if (this.Enabled == false)
                    {
                        SetBkColor(m.WParam, System.Drawing.ColorTranslator.ToWin32(this.CDisableBackColor));
                        // The brush is created only when none exists yet or the disabled colour
                        // changed, and the old handle is deleted first, so at most one handle is
                        // held.
                        if (disableBrush == IntPtr.Zero || disableBrushColor != this.CDisableBackColor)
                        {
                            if (disableBrush != IntPtr.Zero)
                                DeleteObject(disableBrush);
                            disableBrush = CreateSolidBrush(System.Drawing.ColorTranslator.ToWin32(this.CDisableBackColor));
                            disableBrushColor = this.CDisableBackColor;
                        }
                        IntPtr result = disableBrush;
                        m.Result = result;
                    }
                    break;
            }
        }
        #endregion

        #region MyRegion
        private void DrawArrow(Brush arrowRush, Brush dropButtonBrush)
        {
            // The button strip is the rightmost 18 pixels from y=1 down; rect is stored so
            // OnMouseMove can hit-test it.
            Graphics myGraphics = this.CreateGraphics();
            //下拉箭头显示区域;
            rect = new Rectangle(this.Width - 18, 1, 18, this.Height - 1);
            myGraphics.FillRectangle(dropButtonBrush, rect);
            // The border uses the BorderBrush field rather than a parameter, so its colour is
            // whatever WndProc last chose.
            myGraphics.DrawRectangle(new Pen(BorderBrush, 1), new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.Width - 1, this.Height - 1));//利用画笔画出边框
            GraphicsPath gp = new GraphicsPath();
            // The points form a downward triangle; with integer division, Width 100 and Height 24
            // give (87,9), (94,9) and (91,13). FillPath closes the open two-line path into the
            // triangle.
            PointF firstPoint = new PointF(this.Width - 13, (this.Height - 5) / 2);//箭头起点
            PointF secondPoint = new PointF(this.Width - 6, (this.Height - 5) / 2);//箭头顶点
            PointF thirdPoint = new PointF(this.Width - 9, (this.Height + 2) / 2);//箭头结束点
            gp.AddLine(firstPoint, secondPoint);
            gp.AddLine(secondPoint, thirdPoint);
            myGraphics.SmoothingMode = SmoothingMode.HighQuality;//使绘图质量最高，即消除锯齿
            myGraphics.FillPath(arrowRush, gp);//进行最终实心填充，arrow为填充色的笔刷

            myGraphics.Dispose();
        }
        #endregion

        #region 
        //Mousemove事件
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // rect is overwritten with its screen position so it can be compared with
            // Cursor.Position, which is in screen coordinates; DrawArrow resets it to client
            // coordinates on the next paint.
            rect.Location = this.PointToScreen(rect.Location);
            if (rect.Contains(Cursor.Position))
            {
                // The brushes are switched here, and Invalidate triggers the paint that draws with
                // them, so the hover colour shows at once.
                DropButtonBrush = new SolidBrush(_dropButtonFocusColor);
                ArrowBrush = new SolidBrush(_arrowFocusColor);
                this.iMoveMouse = true;
                this.Invalidate();
            }
            else
            {
                // No Invalidate here; the next WM_PAINT sees iMoveMouse false and resets the arrow
                // and button brushes.
                this.iMoveMouse = false;
            }

        }
        //GotFocus事件
        protected override void OnGotFocus(EventArgs e)
        {
            // The focus and hover flags only feed the border choice in WM_PAINT; these handlers do
            // not invalidate.
            this.iMouseFocus = true;
            base.OnGotFocus(e);
        }

        // LostFocus事件
        protected override void OnLostFocus(EventArgs e)
        {
            this.iMouseFocus = false;
            base.OnLostFocus(e);
        }

        //MouseEnter事件
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.isHover = true;
        }

        //MouseLeave事件
        protected override void OnMouseLeave(EventArgs e)
        {
            // Clearing both flags lets the next paint return the border, arrow and button to their
            // default colours.
            this.isHover = false;
            this.iMoveMouse = false;
            base.OnMouseLeave(e);
        }

        //DropDownClosed事件
        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            // After the list closes, both flags are cleared, so the next paint uses the default
            // border and arrow colours until the mouse moves again.
            this.isHover = false;
            this.iMoveMouse = false;
        }
        #endregion
    }
}
