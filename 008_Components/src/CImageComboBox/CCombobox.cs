/*
 * A ComboBox that paints its own flat look. After the base control handles a paint message, it
 * fills the face, draws an 18-pixel drop button with a triangle arrow, a one-pixel border and the
 * selected item's text. Separate color sets serve the default, focus-or-hover and disabled states.
 * Mouse, focus and drop-down overrides set three flags, and the paint handler reads them after
 * drawing to pick the arrow, drop-button and border colors, so those choices show on the following
 * paint. While disabled, it also answers the static-color message with a cached GDI brush that is
 * freed on disposal.
 */
#region using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace Components.CImageComboBox
{
    public class CCombobox : ComboBox
    {
        /// <summary>
        /// Bounds of the drop button, rebuilt in client coordinates by every DrawArrow call and
        /// moved to screen coordinates by OnMouseMove.
        /// </summary>
        protected Rectangle rect;
        /// <summary>
        /// The three colors below are what the next DrawArrow call uses, swapped between default
        /// and focus colors by the paint handler, the color setters and OnMouseMove.
        /// </summary>
        protected Color ArrowBrush;
        protected Color BorderBrush;
        protected Color DropButtonBrush;
        /// <summary>
        /// Set by mouse enter, cleared by mouse leave and by drop-down close; with iMouseFocus it
        /// selects the focus border color.
        /// </summary>
        private bool isHover;
        private bool iMouseFocus;
        /// <summary>
        /// True while the cursor was last seen over the drop button; when false, the paint handler
        /// restores the default arrow and drop-button colors.
        /// </summary>
        private bool iMoveMouse;
        private const int WM_MOUSEFIRST = 0x0200;
        private const int WM_MOUSELEAVE = 0x02A3;
        private const int WM_MOUSEHOVER = 0x02A1;
        private const int WM_CHANGEUISTATE = 0x127;
        private const int WM_MOUSEACTIVATE = 0x0021;
        private const int WM_MOUSELAST = 0x020D;
        

        #region User Declarations

        private Color _backColor = Color.FromArgb(0, 0, 0);
        private Color _foreColor = Color.FromArgb(255, 255, 255);
        private Color _arrowColor = Color.FromArgb(255, 255, 255);
        private Color _arrowFocusColor = Color.FromArgb(255, 255, 255);
        private Color _borderColor = Color.FromArgb(110, 110, 110);
        private Color _borderFocusColor = Color.FromArgb(110, 110, 110);
        private Color _dropButtonColor = Color.FromArgb(0, 0, 0);
        private Color _dropButtonFocusColor = Color.FromArgb(0, 0, 0);
        // Default Disable Color
        private Color _cDisableBackColor = Color.FromArgb(128, 128, 128);
        private Color _cDisableTextColor = Color.FromArgb(195, 195, 195);
        private Color _cDisableBorderColor = Color.FromArgb(110, 110, 110);
        private Color _cDisableArrowColor = Color.FromArgb(195, 195, 195);
        private Color _cDisableDropButtonColor = Color.FromArgb(128, 128, 128);

        #endregion

        #region User Auto generated code

        /// <summary>
        /// ColorTranslator.ToWin32 supplies the integer color these GDI calls take.
        /// </summary>
        [DllImport("gdi32.dll")]
        internal static extern IntPtr CreateSolidBrush(int color);

        [DllImport("gdi32.dll")]
        internal static extern int SetBkColor(IntPtr hdc, int color);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Native brush handed back for the static-color message; owned by this control and deleted
        /// either when the disabled color changes or in Dispose.
        /// </summary>
        private IntPtr _disableBrush = IntPtr.Zero;
        private Color _disableBrushColor;

        #endregion

        #region public Get variable move mouse or hover

        public bool GetMoveMouse
        {
            set => iMoveMouse = value;
            get => iMoveMouse;
        }

        public bool GetHover
        {
            set => isHover = value;
            get => isHover;
        }

        /// <summary>
        /// Returns rect as it stands, which is in screen coordinates after any mouse move and in
        /// client coordinates right after a paint.
        /// </summary>
        public Rectangle GetRectangle => rect;

        #endregion

        public CCombobox()
        {
            // Fixed owner drawing routes every list item through OnDrawItem.
            DrawMode = DrawMode.OwnerDrawFixed;
            // Start the current drawing colors at the defaults so the first paint has values.
            ArrowBrush = _arrowColor;
            BorderBrush = _borderColor;
            DropButtonBrush = _dropButtonColor;
            BackColor = _backColor;
            ForeColor = _foreColor;
        }

        [Category("Appearance")]
        [Description("Gets or sets the color of the back color.")]
        public Color CBackColor
        {
            get => _backColor;
            set
            {
                _backColor = value;
                // Pushing the color into BackColor matters because the enabled paint path fills
                // with BackColor, not with this field.
                BackColor = _backColor;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description("Gets or sets the color of the fore color.")]
        public Color CForeColor
        {
            get => _foreColor;
            set
            {
                _foreColor = value;
                ForeColor = _foreColor;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description("Gets or sets the color of the arrow default.")]
        public Color ArrowColor
        {
            get => _arrowColor;
            set
            {
                _arrowColor = value;
                // Updating ArrowBrush too lets the change show at once; the focus variant below
                // only stores its color for the paint handler to pick up.
                ArrowBrush = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description("Gets or sets the color of the arrow when focus and hover.")]
        public Color ArrowFocusColor
        {
            get => _arrowFocusColor;
            set
            {
                _arrowFocusColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description("Gets or sets the color of the boder when default.")]
        public Color CBorderColor
        {
            get => _borderColor;
            set
            {
                _borderColor = value;
                BorderBrush = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description("Gets or sets the color of the border when focus and hover.")]
        public Color BorderFocusColor
        {
            get => _borderFocusColor;
            set
            {
                _borderFocusColor = value;
                BorderBrush = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description("Gets or sets the color of the back ground arrow when default.")]
        public Color DropButtonColor
        {
            get => _dropButtonColor;
            set
            {
                _dropButtonColor = value;
                DropButtonBrush = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description(
            "Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color DropButtoFocusnColor
        {
            get => _dropButtonFocusColor;
            set
            {
                _dropButtonFocusColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description("Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color CDisableBackColor
        {
            // The disabled colors are read only by the paint and static-color branches that run
            // while Enabled is false.
            get => _cDisableBackColor;
            set
            {
                _cDisableBackColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description("Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color CDisableTextColor
        {
            get => _cDisableTextColor;
            set
            {
                _cDisableTextColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description(
            "Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color CDisableBorderColor
        {
            get => _cDisableBorderColor;
            set
            {
                _cDisableBorderColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description(
            "Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color CDisableArrowColor
        {
            get => _cDisableArrowColor;
            set
            {
                _cDisableArrowColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description(
            "Gets or sets the color of the back ground arrow when focus and hover.")]
        public Color CDisableDropButtonColor
        {
            get => _cDisableDropButtonColor;
            set
            {
                _cDisableDropButtonColor = value;
                Invalidate();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // The disabled paint path overwrites BorderBrush, so it is reset here when the control
            // is enabled again; on disabling, the paint handler sets it.
            if (Enabled)
                BorderBrush = _borderColor;
            Invalidate();
        }
        
        /// <summary>
        /// Hover, UI-state, activate and the last mouse message get a result of 1 and never reach
        /// the base handler, so the default processing for them does not run. Every other message
        /// goes to the base class first and is then painted over.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_MOUSEHOVER
                || m.Msg == WM_CHANGEUISTATE
                || m.Msg == WM_MOUSEACTIVATE
                || m.Msg == WM_MOUSELAST)
            {
                m.Result = new IntPtr(1);
            }
            else
            {
                // The base control paints first, and the code below draws over its result, so a
                // change to drawing order here shows over or under the native look.
                base.WndProc(ref m);
                switch (m.Msg)
                {
                    // The paint message (WM_PAINT), handled after the base paint so the custom
                    // drawing ends up on top.
                    case 0xF:
                        // A fresh Graphics from CreateGraphics covers the whole control, not only
                        // the invalid region, and is disposed at the end of this case.
                        Graphics g = CreateGraphics();

                        if (Enabled)
                        {
                        
                        // set background
                        g.FillRectangle(
                            new SolidBrush(BackColor),
                            new Rectangle(1, 1, Width - 1, Height - 1));

                        // Draw arrow
                        DrawArrow(ArrowBrush, DropButtonBrush);

                        // draw editbox
                        if (SelectedItem != null)
                            TextRenderer.DrawText(g, GetItemText(SelectedItem),
                                Font, new Rectangle(3, 0, Width - 1, Height - 1),
                                ForeColor, TextFormatFlags.VerticalCenter);

                        // These color swaps run after DrawArrow, so they only affect the next
                        // paint. The drop-down focus colors survive only while iMoveMouse is true,
                        // because the next check resets them otherwise.
                        if (DroppedDown)
                        {
                            ArrowBrush = _arrowFocusColor;
                            DropButtonBrush = _dropButtonFocusColor;
                        }

                        if (!iMoveMouse)
                        {
                            ArrowBrush = _arrowColor;
                            DropButtonBrush = _dropButtonColor;
                        }

                        // Focus or hover alone is enough to use the focus border color.
                        if (isHover || iMouseFocus)
                        {
                            BorderBrush = _borderFocusColor;
                        }
                        else
                        {
                            BorderBrush = _borderColor;
                        }

                        }
                        else
                        {
                            g.FillRectangle(
                                new SolidBrush(CDisableBackColor),
                                new Rectangle(1, 1, Width - 1, Height - 1));

                            // Unlike the enabled path, the border color is set before DrawArrow so
                            // the disabled border appears on this same paint.
                            BorderBrush = CDisableBorderColor;
                            DrawArrow(CDisableArrowColor,CDisableDropButtonColor);

                            // draw editbox
                            if (SelectedItem != null)
                                TextRenderer.DrawText(g, GetItemText(SelectedItem),
                                    Font, new Rectangle(3, 0, Width - 1, Height - 1),
                                    CDisableTextColor, TextFormatFlags.VerticalCenter);

                        }
                        g.Dispose();
                        break;

                    // custom background color when combo is disabled
                    case 0x138: // WM_CTLCOLORSTATIC
                        // Only while disabled: the HDC in WParam gets the disabled background
                        // color and the returned brush tells Windows what to fill with.
                        if (!Enabled)
                        {
                            SetBkColor(m.WParam,
                                ColorTranslator.ToWin32(CDisableBackColor));
                            // The brush is rebuilt only when none exists yet or CDisableBackColor
                            // changed since it was made; the old handle is deleted first so each
                            // change leaves one live brush.
                            if (_disableBrush == IntPtr.Zero || _disableBrushColor != CDisableBackColor)
                            {
                                if (_disableBrush != IntPtr.Zero)
                                    DeleteObject(_disableBrush);
                                _disableBrush = CreateSolidBrush(
                                    ColorTranslator.ToWin32(CDisableBackColor));
                                _disableBrushColor = CDisableBackColor;
                            }
                            m.Result = _disableBrush;
                        }
                        break;
                }
            }
        }


        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Background and focus rectangle come from the item state, then a selected item is
            // overfilled with BorderFocusColor.
            e.DrawBackground();
            e.DrawFocusRectangle();
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                e.Graphics.FillRectangle(
                    new SolidBrush(BorderFocusColor), e.Bounds);
            // Index is -1 when there is no item to draw, so text is only drawn for a real item,
            // placed at the top-left of its bounds.
            if (e.Index > -1)
                e.Graphics.DrawString(GetItemText(Items[e.Index]), e.Font,
                    new SolidBrush(e.ForeColor), e.Bounds.Left,
                    e.Bounds.Top);

            // The base call raises the DrawItem event after the custom drawing.
            base.OnDrawItem(e);
        }

        private void DrawArrow(Color arrowRush, Color dropButtonBrush)
        {
            Graphics g = this.CreateGraphics();
            //Button Arrow Rectangle
            rect = new Rectangle(Width - 18, 1, 18, Height - 1);
            g.FillRectangle(new SolidBrush(dropButtonBrush), rect);
            // Combobox Border
            g.DrawRectangle(new Pen(BorderBrush, 1),
                new Rectangle(ClientRectangle.X,
                    ClientRectangle.Y, Width - 1, Height - 1));

            using (var gp = new GraphicsPath())
            {
                // Integer division places a downward triangle 7 pixels wide. With Height 21:
                // (21-5)/2 = 8 and (21+2)/2 = 11, so the points are (W-13, 8), (W-6, 8) and (W-9,
                // 11).
                var point1 = new PointF(Width - 13, (Height - 5) / 2);
                var point2 = new PointF(Width - 6, (Height - 5) / 2);
                var point3 = new PointF(Width - 9, (Height + 2) / 2);
                gp.AddLine(point1, point2);
                gp.AddLine(point2, point3);

                // Fill Arrow 
                g.SmoothingMode = SmoothingMode.HighQuality;
                // FillPath closes the open two-line path back to its start to form the triangle.
                g.FillPath(new SolidBrush(arrowRush), gp);
            }
            g.Dispose();
        }

        // Custom when move mouse event
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Set point for location rectangle
            rect.Location = PointToScreen(rect.Location);
            // check rectangle contains cursor

            if (rect.Contains(Cursor.Position))
            {
                // Setting the focus colors directly and invalidating makes the hover color show at
                // once. The paint handler keeps them only while iMoveMouse stays true.
                DropButtonBrush = _dropButtonFocusColor;
                ArrowBrush = _arrowFocusColor;
                iMoveMouse = true;
                Invalidate();
            }
            else
            {
                iMoveMouse = false;
            }
        }
        // custom focus and hover event
        protected override void OnGotFocus(EventArgs e)
        {
            iMouseFocus = true;
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            iMouseFocus = false;
            base.OnLostFocus(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            isHover = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving the control clears both hover flags, so the next paint falls back to the
            // default border, arrow and drop-button colors.
            isHover = false;
            iMoveMouse = false;
            base.OnMouseLeave(e);
        }
        // custom when close combobox and return
        // default setting
        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            // Closing the list clears the hover flags, so the next paint returns the arrow, drop
            // button and border to their default colors.
            isHover = false;
            iMoveMouse = false;
        }

        protected override void Dispose(bool disposing)
        {
            // The native brush is freed whether or not disposing is true, and the handle is zeroed
            // so a second call does nothing.
            if (_disableBrush != IntPtr.Zero)
            {
                DeleteObject(_disableBrush);
                _disableBrush = IntPtr.Zero;
            }
            base.Dispose(disposing);
        }
        
    }
}
