/*
 * Draws a button with an optional image, a caption that can be cut to a trailing ellipsis when
 * AutoEllipsis is on, and, when IsDropDown is set, a small arrow; a press opens ContextMenuStrip
 * below the button. CalcArrowTextImageRect splits the client area into image, text and arrow
 * regions when size, image or drop-down state changes; OnPaint draws the image and arrow there,
 * while _textRect only bounds the ellipsis measurement. A left press, a Space release or a
 * mnemonic opens the menu through ShowContextMenuStrip, and the _isOpen flag set by the menu's
 * Closing handler makes a press on the button while the menu is open close it instead of reopening
 * it. With AutoEllipsis on, hovering shows the full caption as a tooltip.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Components
{
	public class CDropDownButton : CCustomButton.CustomButton
	{
        /// <summary>
        /// _Text is the full caption, _displayText the possibly shortened one that OnPaint draws,
        /// and _toolTipText the caption shown on hover.
        /// </summary>
        private string _Text = string.Empty;
        private string _displayText = string.Empty;
        private string _toolTipText = string.Empty;
        private Rectangle _arrowRect;
        private Rectangle _textRect;
        private Rectangle _imageRect;
        private Image _image;

        // CEllipsisButton + display tool tip
        private int _borderSize = SystemInformation.Border3DSize.Width * 2;
        private readonly string EllipsisString = "...";
        private ToolTip _toolTip;

        // arrow
        private float _arrowSizeRatio = 0.15F;
        private ContextMenuStrip _contextMenuStrip;
        /// <summary>
        /// True between a menu close caused by a press on this button and the handling of that
        /// press, which then skips reopening.
        /// </summary>
        private bool _isOpen;
        private bool _isDropDown;

        // 표시할 문자열 (버튼상에)
        public new string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                _Text = value;

                // _displayText is recomputed here and whenever CalcArrowTextImageRect recomputes
                // _textRect, so a resize shortens the caption again.
                if (AutoEllipsis) _displayText = EndEllipsis(_Text, _textRect.Size, GetTextFormatFlags());
                else _displayText = _Text;

                // With mnemonics on, the tooltip shows the caption with every & removed; with them
                // off, _toolTipText keeps its earlier value.
                if (UseMnemonic) _toolTipText = _Text.Replace("&", string.Empty);

                Invalidate();
            }
        }
        // Default -> false
        public bool IsDropDown
        {
            set
            {
                // The layout is recomputed only on a real change, since CalcArrowTextImageRect
                // measures text and invalidates.
                if (value != this._isDropDown)
                {
                    _isDropDown = value;
                    CalcArrowTextImageRect();
                }
            }
            get
            {
                return _isDropDown;
            }
        }
        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                // A null image is ignored, so an image once set cannot be cleared through this
                // property.
                if (value != null)
                {
                    _image = value;
                    CalcArrowTextImageRect();
                }
            }
        }
        public ContextMenuStrip ContextMenuStrip
        {
            get 
            { 
                return _contextMenuStrip; 
            }
            set 
            { 
                _contextMenuStrip = value;
            }
        }

        #region overrdie 함수
        /// <summary>그리기 메시지</summary>
        /// <param name="pevent">그리기 메시지에 대한 정보</param>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            // The base button paints first; image, arrow and caption are drawn on top.
            base.OnPaint(pevent);
            Graphics gp = pevent.Graphics;

            if (Image != null)      // 이미지
            {
                // A disabled button draws a grayed copy of the image at the same place.
                if (Enabled) gp.DrawImage(Image, _imageRect);
                else ControlPaint.DrawImageDisabled(gp, this.Image, _imageRect.X, _imageRect.Y, Color.Transparent);
            }
            Brush textBrush = SystemBrushes.ControlText;

            //글자색 결정
            Color textColor = SystemColors.ControlText;
            if (!Enabled)
            {
                textBrush = SystemBrushes.GrayText;
                textColor = SystemColors.GrayText;
            }
            // The arrow uses the control-text or gray-text brush chosen above.
            if (IsDropDown) PaintArrow(gp, _arrowRect, textBrush);
            if (!string.IsNullOrEmpty(_displayText))
            {
                // The caption area starts 30 pixels in from the left, apart from _textRect and
                // _imageRect, and every & is removed before drawing, so no mnemonic underline
                // appears.
                var itemRect = new Rectangle(this.ClientRectangle.X + 30, this.ClientRectangle.Y, this.ClientRectangle.Width - 30, this.ClientRectangle.Height);
                using (var format = new StringFormat())
                {
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    pevent.Graphics.DrawString(_displayText.Replace("&", "").ToString(), this.Font, new SolidBrush(this.CForceColor), itemRect, format);
                }
            }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            CalcArrowTextImageRect();
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (AutoEllipsis)
            {
                // A new ToolTip is created on each enter and disposed in OnMouseLeave.
                _toolTip = new ToolTip();
                _toolTip.SetToolTip(this, _toolTipText);
            }
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_toolTip != null) _toolTip.Dispose();
        }

        // MouseDown 이벤트는 마우스가 클릭할 때 이벤트이므로 OnClick 이벤트 이전에 호출되므로 Drop Down 버튼이 나타난 이후에 Drop Down 버튼을 숮기기 작업을 수행하기 위해서 확인.
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // A left press inside the button toggles the menu; any other press clears _isOpen so
            // the next press opens it.
            if (this.ClientRectangle.Contains(mevent.Location) && mevent.Button == MouseButtons.Left)
            {
                ShowContextMenuStrip();
            }
            else _isOpen = false;

            base.OnMouseDown(mevent);
        }
        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            Keys code = kevent.KeyCode;
            // A Space release acts like a left press; any other key release clears _isOpen.
            if (code == Keys.Space)
            {
                ShowContextMenuStrip();
            }
            else _isOpen = false;

            base.OnKeyUp(kevent);
        }
        protected override bool ProcessMnemonic(char charCode)
        {
            // IsMnemonic matches charCode against the &-marked character of the full caption; a
            // drop-down button then opens its menu, a plain one raises Click, and true marks the
            // key as handled.
            if (Enabled && Visible && Control.IsMnemonic(charCode, Text))
            {
                Focus();
                if (IsDropDown)
                {
                    ShowContextMenuStrip();
                }
                else OnClick(new EventArgs());

                return true;
            }
            return false;

        }
        #endregion

        /// <summary>Text 출력 방법 설정</summary>
        /// <returns>출력 방법</returns>
        private TextFormatFlags GetTextFormatFlags()
        {
            //가운데 정렬
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
            // NoPrefix shows & literally when mnemonics are off; HidePrefix hides the underline
            // while keyboard cues are hidden.
            if (!UseMnemonic) flags |= TextFormatFlags.NoPrefix;
            else
            {
                if (!ShowKeyboardCues) flags |= TextFormatFlags.HidePrefix;
            }
            return flags;
        }

        /// <summary>"..." 포함한 문자열을 구함</summary>
        /// <param name="text">문자열</param>
        /// <param name="textBound">제한된 크기</param>
        /// <param name="formatFlags">Text 출력 방법</param>
        /// <returns>"..." 포함한 문자열</returns>
        private string EndEllipsis(string text, Size textBound, TextFormatFlags formatFlags)
        {
            using (Graphics g = CreateGraphics())
            {
                Size realTextSize = TextRenderer.MeasureText(g, text, Font, textBound, formatFlags);
                //생략 없는 원문 표시 가능하면 처리끝
                if (realTextSize.Height < textBound.Height && realTextSize.Width < textBound.Width)
                {
                    return text;
                }

                //생략 출력 문자열이 결정되는 순간에 해당 문자열이 저장됨
                string resultText = string.Empty;

                int pos = 0;
                // Binary search for the longest prefix that fits with "..." appended: the step
                // halves each pass, rounding the kept part up, and pos grows only on a fit.
                // Example for 10 characters where 6 fit: steps 5, 3, 2, 1 test prefixes of 5
                // (fits), 8, 7 and 6 (fits), giving the first 6 characters plus "...".
                for (int offset = text.Length; offset > 1; )
                {
                    offset -= offset / 2;
                    int pos2 = pos + offset;

                    // A step that would run past the end is skipped; the step still shrinks on the
                    // next pass.
                    if (pos2 > text.Length)
                    {
                        continue;
                    }

                    string temp = text.Substring(0, pos2) + EllipsisString;
                    realTextSize = TextRenderer.MeasureText(g, temp, Font, textBound, formatFlags);
                    if (realTextSize.Height < textBound.Height && realTextSize.Width < textBound.Width)
                    {
                        pos += offset;
                        resultText = temp;
                    }
                }

                // When no tested prefix fits, the ellipsis alone is returned.
                if (pos == 0) return EllipsisString;
                return resultText;
            }
        }

        /// <summary>Drop Down 버튼의 삼각형 표시</summary>
        /// <param name="g">그리기에 필요한 정보</param>
        /// <param name="arrowRect">삼각형을 표시할 영역</param>
        /// <param name="brush">삼각형에 사용할 브러시</param>
        private void PaintArrow(Graphics g, Rectangle arrowRect, Brush brush)
        {
            // Width / 2 and Height / 2 are integer divisions; subtracting Height % 2 lifts the
            // centre one pixel for odd heights. The triangle is 5 pixels wide at its top edge and
            // points 3 pixels down.
            Point centerPoint = new Point(Convert.ToInt32(arrowRect.Left + arrowRect.Width / 2),
                                        Convert.ToInt32(arrowRect.Top + arrowRect.Height / 2));
            centerPoint.Y -= (arrowRect.Height % 2);

            Point[] points = new Point[]
		        {
			        new Point(centerPoint.X - 2, centerPoint.Y - 1),
			        new Point(centerPoint.X + 3, centerPoint.Y - 1),
			        new Point(centerPoint.X, centerPoint.Y + 2)
		        };
            g.FillPolygon(brush, points);
        }

        /// <summary>각 구역을 구함</summary>
        private void CalcArrowTextImageRect()
        {
            // Example with a 100 by 30 client area, drop-down on, _borderSize 4 and no image:
            // _arrowRect is (85, 4, 15, 26) and _textRect (0, 4, 85, 22). With the ratio 0 the
            // arrow has zero width at x 100 and the text spans the full width.
            Rectangle rect = ClientRectangle;

            if (IsDropDown) _arrowSizeRatio = 0.15F;        // 화살표의 크기 비율
            else _arrowSizeRatio = 0;

            // 화살표의 표시 영역
            //-------------------------------------
            // 텍스 표시 영역 + 화살표 표시 영역
            //  - 화살표 표시 영역이 텍스트 표시 영역의 오른쪽에 인접(혹은 겹침)
            //-------------------------------------
            _arrowRect = new Rectangle(Convert.ToInt32(rect.Width * (1 - _arrowSizeRatio)), _borderSize,
                                        Convert.ToInt32(rect.Width * _arrowSizeRatio), rect.Height - _borderSize);

            int imageWidth = 0;
            // 이미지가 있으면 
            if (Image != null)
            {
                // 이미지 영역 ( x position : _borderSize, y position : vertical center )
                _imageRect = new Rectangle(_borderSize, (this.ClientRectangle.Height - Image.Size.Height) / 2,
                                                Image.Width, Image.Height);
                imageWidth = Image.Width;
            }

            // 이미지 표시 공간(있으면) + _borderSize 
            _textRect = new Rectangle(imageWidth, _borderSize, _arrowRect.X - imageWidth, _arrowRect.Height - _borderSize);
            // Shortening is redone here so resizing or adding an image re-fits the caption.
            if (AutoEllipsis) _displayText = EndEllipsis(_Text, _textRect.Size, GetTextFormatFlags());
            Invalidate();
        }

        /// <summary>버튼상에 마우스 클릭시 콘텍스트 메뉴를 표시</summary>
        private void ShowContextMenuStrip()
        {
            // 메뉴가 열린 상태에서 Drop Down Button을 클릭하는 경우 Drop Down Menu close
            if (_isOpen) { _isOpen = false; return; }

            // Nothing opens without a menu or when IsDropDown is off. The Closing handler is
            // attached on each show and detaches itself when the menu closes.
            if (_contextMenuStrip != null && IsDropDown == true)
            {
                _contextMenuStrip.Closing += ContextMenuStrip_Closing;
                // The menu opens at the button's bottom-left corner and extends down and right.
                _contextMenuStrip.Show(this, new Point(0, this.Height), ToolStripDropDownDirection.BelowRight);
            }
        }
        /// <summary>콘텍스트 메뉴가 닫혔을때</summary>
        /// <param name="sender">닫히는 콘텍스트 메뉴</param>
        /// <param name="e">닫힘 이벤트 정보</param>
        private void ContextMenuStrip_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // After detaching, _isOpen is set true only when the cursor is over the button as the
            // menu closes, the case where the same press then reaches OnMouseDown and must not
            // reopen the menu.
            ContextMenuStrip cms = sender as ContextMenuStrip;
            if (cms != null)
            {
                cms.Closing -= ContextMenuStrip_Closing;
            }
            //Drop Down 버튼 좌표에 마우스가 없으면 false
            _isOpen = ClientRectangle.Contains(PointToClient(Cursor.Position));
        }
    }
}
