/*
 * Replaces the stock spin buttons of a NumericUpDown with two buttons painted by hand over the
 * control. It paints a border and the buttons after each paint message, changes their colors on
 * hover and press, and sends clicks inside the painted rectangles to UpButton and DownButton.
 * Typing passes only digits and control characters. OnTextBoxTextChanged runs CheckRegExp on texts
 * of two or more characters, and OnTextChanged puts back the previous text when a value is too
 * large or too long. Flags set just before a Text assignment in code tell the change handlers that
 * follow to skip filtering, zero-padding or base handling once.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Components.CNumericUpDownBox
{
    public class CNumericUpDown : NumericUpDown
    {
        /// <summary>
        /// Border color
        /// </summary>
        private Brush BorderBrush;

        /// <summary>
        /// Arrow color
        /// </summary>
        private Brush ArrowBrush;

        /// <summary>
        /// UpDown Button color
        /// </summary>
        private Color UpButtonBrush;
        /// <summary>
        /// Colors, not brushes, used to fill the up and down button rectangles; the mouse handlers
        /// switch them among _normalColor, _hoverColor and _pressedColor, and Drawing reads them.
        /// </summary>
        private Color DownButtonBrush;

        /// <summary>
        /// Up btn Drawing Rectangle
        /// </summary>
        public Rectangle rect;

        /// <summary>
        /// Down btn Drawing Rectangle
        /// </summary>
        public Rectangle botRect;
        /// <summary>
        /// Rebuilt on every paint as the client area less one pixel in width and height, so the
        /// right and bottom edges drawn by DrawRectangle stay inside the control.
        /// </summary>
        private Rectangle border;

        /// <summary>
        /// 배경
        /// </summary>
        private Color _isBackColor = Color.FromArgb(000, 000, 000);

        /// <summary>
        /// 포그라운드 컬러
        /// </summary>
        private Color _foreColor = Color.FromArgb(255, 255, 255);

        /// <summary>
        /// 보조색(클릭시)
        /// </summary>
        private Color _pressedColor = Color.FromArgb(100, 180, 240);

        /// <summary>
        /// 정상
        /// </summary>
        private Color _normalColor = Color.FromArgb(255, 255, 255);

        /// <summary>
        /// 호버시
        /// </summary>
        private Color _hoverColor = Color.FromArgb(220, 220, 220);

        /// <summary>
        /// 경계
        /// </summary>
        private Color _borderColor = Color.FromArgb(200, 200, 200);

        /// <summary>
        /// 화살표
        /// </summary>
        private Color _arrowColor = Color.FromArgb(000, 000, 000);

        /// <summary>
        /// Up btn이 올라갔을 때
        /// </summary>
        private bool enterUpBtn;

        /// <summary>
        /// Down btn이 내려갔을 때
        /// </summary>
        private bool enterDownBtn;

        /// <summary>
        /// Text 초기값
        /// </summary>
        private const int m_iInitPosition = 00;

        /// <summary>
        /// 0~9를 표현하기 위해 Double Digit으로 표시 
        /// </summary>
        private bool m_IsDoubleDigit;
        /// <summary>
        /// Armed by UpButton and DownButton in double-digit mode; OnTextBoxTextChanged uses it up
        /// on the next text of exactly one character by putting "0" in front of it. A two-character
        /// result leaves it armed.
        /// </summary>
        private bool m_IsSkipTextChanged;

        /// <summary>
        /// Init일 때 발생되는 About_To_Leave 이벤트에 대해 OnTextBoxTextChange 함수 제어 플래그
        /// </summary>
        private bool m_IsValidation;
        /// <summary>
        /// While true, OnTextBoxTextChanged runs CheckRegExp; it is cleared just before Text
        /// assignments made in code, and OnTextChanged, OnLeave and SetInitValue set it back to
        /// true at their end.
        /// </summary>
        private bool m_IsRegCheck = true;
        /// <summary>
        /// Last text that OnTextChanged accepted; it is put back when a new text is over Maximum,
        /// too long, or has nothing left after filtering.
        /// </summary>
        private string m_strPrevValue = string.Empty;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 정규표현식
        /// </summary>
        public static string REGEXP_INTEGER = "^[0-9]*$";
        /// <summary>
        /// Pattern that CheckRegExp tests the whole text against; while it is null or empty,
        /// CheckRegExp keeps the text as it is.
        /// </summary>
        public string RegExpStr = string.Empty;

        #region 색상 속성

        /// <summary>
        /// 화살표 색
        /// </summary>
        public Color ArrowColor
        {
            get
            {
                return this._arrowColor;
            }
            set
            {
                this._arrowColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 배경 색
        /// </summary>
        public Color CBackColor
        {
            get
            {
                return this._isBackColor;
            }
            set
            {
                this._isBackColor = value;
                // Also sets BackColor, so the text area matches the background that WndProc fills.
                this.BackColor = this._isBackColor;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 전경 색
        /// </summary>
        public Color CForeColor
        {
            get
            {
                return this._foreColor;
            }
            set
            {
                this._foreColor = value;
                this.ForeColor = this._foreColor;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 버튼 기본 색
        /// </summary>
        public Color CNormalColor
        {
            get
            {
                return this._normalColor;
            }
            set
            {
                // Both current button colors are reset at once, so a hover or pressed look showing
                // now is dropped.
                this.UpButtonBrush = value;
                this.DownButtonBrush = value;
                this._normalColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 보조색
        /// </summary>
        public Color CPressedColor
        {
            get
            {
                return this._pressedColor;
            }
            set
            {
                this._pressedColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 호버 색
        /// </summary>
        public Color CHoverColor
        {
            get
            {
                return this._hoverColor;
            }
            set
            {
                this._hoverColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 경계 색
        /// </summary>
        public Color CBorderColor
        {
            get
            {
                return this._borderColor;
            }
            set
            {
                this._borderColor = value;
                this.Invalidate();
            }
        }
        #endregion

        public CNumericUpDown()
        {
            InitializeComponent();

            this.m_IsDoubleDigit = false;
            this.m_IsSkipTextChanged = false;
            this.m_IsValidation = false;

            this.BorderBrush = new SolidBrush(this._borderColor);
            this.ArrowBrush = new SolidBrush(this._isBackColor);
            this.UpButtonBrush = this._normalColor;
            this.DownButtonBrush = this._normalColor;

            this.BorderStyle = BorderStyle.FixedSingle;
            // Hides the base control's first child; the rectangles drawn by Drawing and tested in
            // OnMouseDown take the place of the spin buttons.
            this.Controls[0].Visible = false;

            this.BackColor = this._isBackColor;
            this.ForeColor = this._foreColor;
        }

        /// <summary>
        /// 크기에 따른 border 및 버튼 사이즈 유지
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // The base paints first, so the background, border and buttons below are drawn over
            // its output.
            base.WndProc(ref m);

            switch (m.Msg)
            {
                case 0xf://15
                    {
                        Graphics g = this.CreateGraphics();
                        // On each paint message (0xF) the whole client area is filled again, then
                        // the border and both buttons are drawn on top.
                        g.FillRectangle(new SolidBrush(this._isBackColor), this.ClientRectangle);//전체 영역을 배경색으로

                        border = new Rectangle()//경계선
                        {
                            X = this.ClientRectangle.X,
                            Y = this.ClientRectangle.Y,
                            Width = this.ClientRectangle.Width - 1,
                            Height = this.ClientRectangle.Height - 1
                        };

                        g.DrawRectangle(new Pen(this._borderColor), border);

                        // Besides painting, Drawing recomputes rect and botRect, which the mouse
                        // handlers use for hit testing.
                        Drawing(true, true);
                        g.Dispose();
                    }
                    break;
            }
        }

        /// <summary>
        /// 클릭
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                // Drawing last set rect and botRect in client coordinates, the same space as
                // e.Location.
                if (rect.Contains(e.Location))
                {
                    // Only the pressed button is redrawn in the pressed color before the value
                    // changes.
                    this.UpButtonBrush = this._pressedColor;
                    Drawing(true, false);
                    UpButton();
                }
                else if (botRect.Contains(e.Location))
                {
                    this.DownButtonBrush = this._pressedColor;
                    Drawing(false, true);
                    DownButton();
                }
            }
        }

        /// <summary>
        ///  마우스가 위에 올라갔을 때
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Cursor.Position is in screen coordinates, so the rectangles are moved to match; the
            // Drawing call below rebuilds both in client coordinates again.
            rect.Location = PointToScreen(rect.Location);//버튼 영역을 스크린 상의 좌표로 변환해줌
            botRect.Location = PointToScreen(botRect.Location);

            // Both tests run without else, so the two flags can each become true.
            if (rect.Contains(Cursor.Position))
            {
                this.UpButtonBrush = this._hoverColor;
                this.DownButtonBrush = this._normalColor;
                this.enterUpBtn = true;
            }
            if (botRect.Contains(Cursor.Position))
            {
                this.UpButtonBrush = this._normalColor;
                this.DownButtonBrush = this._hoverColor;
                this.enterDownBtn = true;
            }

            // Only buttons entered since the last reset are redrawn. Example: the cursor enters
            // the up button, so only it is painted in the hover color; it then moves to the down
            // button, both flags are true, both buttons are repainted (up in the normal color),
            // and the flags are cleared together.
            Drawing(this.enterUpBtn, this.enterDownBtn);

            if (enterUpBtn && enterDownBtn)
            {
                enterUpBtn = enterDownBtn = false;
            }
        }

        /// <summary>
        /// 마우스가 벗어났을 때
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            this.UpButtonBrush = this._normalColor;
            this.DownButtonBrush = this._normalColor;

            // Leaving the control puts both buttons back to the normal color.
            Drawing(true, true);
        }

        /// <summary>
        /// Control Drawing
        /// </summary>
        private void Drawing(bool drawUpBtn, bool drawDownBtn)
        {
            Graphics g = this.CreateGraphics();

            // Each button is 16 px wide and sits 2 px from the right edge. Example: a 100x24
            // client area gives rect = (82, 2, 16, 9) and botRect = (82, 13, 16, 9).
            rect = new Rectangle(
                (this.ClientRectangle.Width - 18),
                this.ClientRectangle.Y + 2,
                16,
                this.ClientRectangle.Height / 2 - 3);

            botRect = new Rectangle(
                this.ClientRectangle.Width - 18,
                this.ClientRectangle.Height / 2 + 1,
                16,
                this.ClientRectangle.Height / 2 - 3);    // 삼각형으로 그릴 3개의 점

            if (drawUpBtn)
            {
                // Up arrow: its base lies 3 px above the bottom of the rectangle and its tip near
                // the top quarter; for rect (82, 2, 16, 9) the points are (86, 8), (94, 8) and
                // (90, 3).
                Point p1 = new Point(rect.X + (rect.Width / 4), rect.Y + rect.Height - 3);
                Point p2 = new Point(rect.X + 3 * (rect.Width / 4), rect.Y + rect.Height - 3);
                Point p3 = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 4 - 1);

                DrawingUpDownButton(p1, p2, p3, this.rect, new SolidBrush(this.UpButtonBrush));
            }

            if (drawDownBtn)
            {
                // Down arrow: its base is at a quarter of the height and its tip at three
                // quarters; for botRect (82, 13, 16, 9) the points are (86, 15), (94, 15) and (90,
                // 19).
                Point p4 = new Point(this.botRect.X + rect.Width / 4, this.botRect.Y + botRect.Height / 4);
                Point p5 = new Point(this.botRect.X + 3 * (rect.Width / 4), this.botRect.Y + botRect.Height / 4);
                Point p6 = new Point(this.botRect.X + botRect.Width / 2, this.botRect.Y + 3 * (botRect.Height) / 4);

                DrawingUpDownButton(p4, p5, p6, this.botRect, new SolidBrush(this.DownButtonBrush));
            }

            g.Dispose();
        }
        /// <summary>
        /// Fills the button rectangle with br, then draws the triangle x, y, z in ArrowColor with
        /// antialiasing, on a Graphics of its own that it disposes.
        /// </summary>
        private void DrawingUpDownButton(Point x, Point y, Point z, Rectangle rec, Brush br)
        {
            Graphics g = this.CreateGraphics();

            g.FillRectangle(br, rec);

            g.SmoothingMode = SmoothingMode.HighQuality;
            g.FillPolygon(new SolidBrush(this.ArrowColor), new[] { x, y, z });

            g.Dispose();
        }

        /// <summary>
        /// set:DoubleDigit 표현 방식
        /// 숫자 길이가 2자리 미만이면 강제로 앞에 0을 붙임
        /// </summary>
        public bool IsDoubleDigit
        {
            // Write-only; UpButton, DownButton, OnTextBoxTextChanged, OnLeave and SetInitValue
            // read the field.
            set { m_IsDoubleDigit = value; }
        }

        /// <summary>
        /// set,get: Text
        /// </summary>
        public override string Text
        {
            set { base.Text = value; }
            get { return base.Text; }
        }

        /// <summary>
        /// NumericUpDown의 위쪽버튼 실행 함수
        /// 숫자가 하나 증가한다
        /// </summary>
        public override void UpButton()
        {
            // Turns filtering back on, and in double-digit mode arms the one-shot padding, so a
            // step that gives "9" ends as "09"; SelectAll then lets the next digit typed replace
            // the whole value.
            this.m_IsRegCheck = true;
            if (m_IsDoubleDigit)
            {
                m_IsSkipTextChanged = true;
            }
            base.UpButton();
            SelectAll();
        }

        /// <summary>
        /// NumericUpDown의 아래쪽버튼 실행 함수
        /// 숫자가 하나 감소
        /// </summary>
        public override void DownButton()
        {
            this.m_IsRegCheck = true;
            if (m_IsDoubleDigit)
            {
                m_IsSkipTextChanged = true;
            }
            base.DownButton();
            SelectAll();
        }

        /// <summary>
        /// 마우스로 textbox 위를 클릭했을 때 발생되는 이벤트
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            // Every click selects the whole text, so typing replaces the value instead of adding
            // to it.
            SelectAll();
            base.OnClick(e);
        }

        /// <summary>
        /// 키보드가 눌릴 때 발생되는 이벤트
        /// 숫자만 입력되도록 함
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Only digits and control characters such as Backspace get through; any other key is
            // marked handled and the box ignores it.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// textbox의 텍스트가 변경됐을 때 발생되는 이벤트
        /// 정규식 검사는 두글자 이상의 값을 가질때만 실행된다
        /// </summary>
        protected override void OnTextBoxTextChanged(Object source, EventArgs e)
        {
            // Filtering runs only on texts of two or more characters while m_IsRegCheck is true.
            if (m_IsRegCheck && Text.Length >= 2)
            {
                if (m_IsDoubleDigit)
                {
                    this.UserEdit = false;
                }
                CheckRegExp();
            }

            // A one-shot flag set by OnLeave and SetInitValue; the change it marks skips both the
            // padding and the base handler.
            if (m_IsValidation)
            {
                m_IsValidation = false;
                return;
            }

            // Example: in double-digit mode a step from 8 gives "9"; the flag is cleared,
            // filtering is turned off, and Text becomes "09", which enters this method again and
            // reaches the base handler.
            if (m_IsSkipTextChanged && Text.Length == 1)
            {
                m_IsSkipTextChanged = false;
                m_IsRegCheck = false;
                Text = Text.Insert(0, "0");
            }
            else
            {
                base.OnTextBoxTextChanged(source, e);
            }
        }

        /// <summary>
        /// 텍스트 길이 체크
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(EventArgs e)
        {
            decimal res;

            // Example: with Maximum 100, Maximum.ToString() is "100"; "150" is put back because it
            // is too large, and "0100" because it has more than 3 characters.
            if (decimal.TryParse(this.Text, out res))
            {
                if (res > this.Maximum || Text.Length > this.Maximum.ToString().Length)
                {
                    m_IsRegCheck = false;
                    // This assignment raises OnTextChanged again, nested, with the previous text.
                    this.Text = m_strPrevValue;

                    SelectAll();
                }
            }

            // Runs even after a revert, so it stores the text that was put back.
            m_strPrevValue = this.Text;
            base.OnTextChanged(e);

            // Raised after the base handler on every text change; after a revert the nested call
            // raises it too, so subscribers may see it twice for one edit.
            if (NumericTextChanged != null)
            {
                NumericTextChanged(this, new EventArgs());
            }

            this.m_IsRegCheck = true;
        }

        /// <summary>
        /// Keeps only the characters that match REGEXP_INTEGER, and only when the whole text fails
        /// RegExpStr, stopping once as many digits have been gathered as Maximum has. Example:
        /// Maximum 59 and text "6a5" give "6", then "65", which is above 59, so the last digit is
        /// dropped and "6" is kept.
        /// </summary>
        public void CheckRegExp()
        {
            if (Text != null && Text != "")
            {
                string newtext = "";

                if (RegExpStr != null && !string.Empty.Equals(RegExpStr))
                {
                    if (!Regex.IsMatch(this.Text, RegExpStr))
                    {
                        char[] chracterArray = this.Text.ToCharArray();

                        //숫자만 input box에 입력 될 수 있도록 함.
                        for (int i = 0; i < chracterArray.Length; i++)
                        {
                            if (Regex.IsMatch(chracterArray[i].ToString(), REGEXP_INTEGER))
                            {
                                newtext += chracterArray[i].ToString();
                                if (newtext.Length >= Maximum.ToString().Length)
                                {
                                    decimal selectedValue;
                                    bool isDecimal = decimal.TryParse(newtext, out selectedValue);

                                    if (isDecimal == false)
                                    {
                                        break;
                                    }
                                    else if (selectedValue > Maximum && newtext.Length > 1)
                                    {
                                        newtext = newtext.Remove(newtext.Length - 1);
                                        break;
                                    }
                                    else if (selectedValue < Minimum && newtext.Length > 1)
                                    {
                                        // Once the digit limit is reached, a value below Minimum
                                        // makes the previous text the result.
                                        newtext = m_strPrevValue;
                                        break;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        chracterArray = null;
                    }
                    else
                    {
                        newtext = this.Text;
                    }
                }
                else
                {
                    newtext = this.Text;
                }

                if (newtext != null && !"".Equals(newtext))
                {
                    decimal selectedValue;
                    bool isDecimal = decimal.TryParse(this.Text, out selectedValue);

                    if (isDecimal == true && selectedValue > Maximum)
                    {
                        this.Text = m_strPrevValue;
                        SelectAll();
                    }

                    // A filtered text that is not empty becomes the new Text; this raises the
                    // text-changed handlers again.
                    this.Text = newtext;
                }
                else
                {
                    // Nothing was left after filtering, so the previous accepted text is put back
                    // and selected.
                    this.Text = m_strPrevValue;
                    SelectAll();
                }
            }
        }

        /// <summary>
        /// 포커스를 잃었을때 발생되는 이벤트
        /// 아무것도 입력되지 않았으면 minimum 값으로 초기화 시킨다
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            // A single digit gets a leading zero when focus leaves; m_IsValidation keeps that
            // change from being padded or sent to the base handler.
            if (m_IsDoubleDigit && Text.Length == 1)
            {
                m_IsValidation = true;
                m_IsRegCheck = false;
                Text = Text.Insert(0, "0");
            }

            // An empty box is set to Minimum, formatted "00" in double-digit mode (Minimum 0 gives
            // "00") and plain otherwise ("0").
            if (Text.Equals(string.Empty))
            {
                if (m_IsDoubleDigit)
                {
                    m_IsSkipTextChanged = true;
                    m_IsRegCheck = false;
                    Text = Minimum.ToString("00");
                }
                else
                {
                    m_IsRegCheck = false;
                    Text = Minimum.ToString();
                }
            }
            // Filtering is turned back on before the base leave handling runs.
            this.m_IsRegCheck = true;
            base.OnLeave(e);
        }

        /// <summary>
        /// 텍스트 박스 내용 전체 선택 - 지우기 편리하게..
        /// </summary>
        public void SelectAll()
        {
            // Selects from 0 to the end of the text in the edit box.
            int textLength = this.Text.Length;
            Select(0, textLength);
        }

        /// <summary>
        /// 초기값 셋팅 함수
        /// </summary>
        public void SetInitValue(decimal iInitValue)
        {
            // 초기화 할 값이 현재 text 와 다를때만 초기화
            if (!this.Text.Equals(iInitValue.ToString("00")))
            {
                // The current text is compared in "00" format, and Text is set in that format
                // whatever the digit mode; for example, 7 gives "07" and 123 gives "123".
                if (m_IsDoubleDigit) { this.m_IsValidation = true; }
                m_IsRegCheck = false;

                Text = iInitValue.ToString("00");
            }

            this.m_IsRegCheck = true;
        }

        /// <summary>
        /// textbox의 텍스트가 변경되었을 때 발생되는 이벤트
        /// textbox의 텍스트가 변경될 때 이벤트를 발생 시키기 위해 delegate 형식인 event를 선언
        /// </summary>
        public event EventHandler NumericTextChanged;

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
    }
}
