using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Components.CPasswordTextBox
{
    public class CPasswordTextBox : TextBox
    {
        #region Members
        /// <summary>
        /// 붙여넣기 메시지
        /// </summary>
        private const int WM_PASTE = 0x0302;

        /// <summary>
        /// 배경
        /// </summary>
        private Color _cBackColor = Color.FromArgb(000, 000, 000);

        /// <summary>
        /// 포그라운드 컬러
        /// </summary>
        private Color _cForeColor = Color.FromArgb(255, 255, 255);

        /// <summary>
        /// 호버시
        /// </summary>
        private Color _cHoverColor = Color.FromArgb(120, 120, 120);

        /// <summary>
        /// 경계
        /// </summary>
        private Color _cBorderColor = Color.FromArgb(110, 110, 110);

        private BorderStyle _borderStyle = BorderStyle.FixedSingle;

        private System.ComponentModel.IContainer components;
        #endregion

        #region 색상 속성

        /// <summary>
        /// 배경 색
        /// </summary>
        public Color CBackColor
        {
            get
            {
                return this._cBackColor;
            }
            set
            {
                this._cBackColor = value;
                // The colour is copied to BackColor, since the box draws its background from that
                // property.
                this.BackColor = this._cBackColor;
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
                return this._cForeColor;
            }
            set
            {
                this._cForeColor = value;
                this.ForeColor = this._cForeColor;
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
                return this._cHoverColor;
            }
            set
            {
                this._cHoverColor = value;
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
                return this._cBorderColor;
            }
            set
            {
                this._cBorderColor = value;
                this.Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// 마우스가 올라갔을 때
        /// </summary>
        bool isHover = false;

        /// <summary>
        /// 경계선 브러쉬
        /// </summary>
        Brush BorderBrush = new SolidBrush(Color.FromArgb(110, 110, 110));

        /// <summary>
        /// Hover 풀면 false, Hover면 true
        /// </summary>
        public bool CGetHover
        {
            get
            {
                return this.isHover;
            }
            set
            {
                this.isHover = value;
                this.Invalidate();
            }
        }

        public CPasswordTextBox()
        {
            InitializeComponent();
            this.BorderStyle = BorderStyle.FixedSingle;
            // An empty strip replaces the built-in edit menu, so right-click offers no copy, cut
            // or paste entries.
            this.ContextMenuStrip = new ContextMenuStrip();
        }

        /// <summary>
        /// CPasswordTextBox를 새로운 인스턴스로 초기화.
        /// </summary>
        public CPasswordTextBox(System.ComponentModel.IContainer container)
        {
            // container must not be null. This overload sets the colours and border before
            // InitializeComponent, while the parameterless one leaves BackColor and ForeColor at
            // the TextBox defaults until CBackColor or CForeColor is set.
            container.Add(this);

            this.BackColor = this._cBackColor;
            this.ForeColor = this._cForeColor;
            this.BorderStyle = this._borderStyle;

            InitializeComponent();

            this.ContextMenuStrip = new ContextMenuStrip();
        }

        /// <summary>
        /// 붙여넣기 메시지 처리 및 경계 그리기
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE)
            {
                m.Result = IntPtr.Zero;
                return;
            }

            // The base handling of message 15 draws the box first, then the border is painted over
            // it in the hover or normal colour. The return stops the message from reaching
            // base.WndProc a second time.
            if (m.Msg == 15)
            {
                base.WndProc(ref m);

                if (isHover == true)
                {
                    // A new brush is built on each paint, so a colour changed through CHoverColor
                    // or CBorderColor is used at once.
                    BorderBrush = new SolidBrush(this._cHoverColor);
                }
                else
                {
                    BorderBrush = new SolidBrush(this._cBorderColor);
                }

                Drawing();

                return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// 마우스가 올라갔을 때
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The field is set directly rather than through CGetHover, so no repaint is requested.
            // The hover border appears on the next repaint.
            this.isHover = true;
        }

        /// <summary>
        /// 마우스가 벗어났을 때
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.isHover = false;
        }

        /// <summary>
        /// 컨트롤의 경계 그리기
        /// </summary>
        private void Drawing()
        {
            using (Graphics g = this.CreateGraphics())
            {
                // Width and Height are reduced by one because DrawRectangle covers one pixel past the
                // given size.
                Rectangle rec = new Rectangle(this.ClientRectangle.X,
                    this.ClientRectangle.Y, this.Width - 1, this.Height - 1);

                g.DrawRectangle(new Pen(BorderBrush, 1), rec);
            }
        }

        /// <summary>
        /// 제어문자 막기
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CPasswordTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only control characters other than Backspace are marked handled. Printable characters
            // reach the box, up to the 16-character MaxLength set in InitializeComponent.
            if (Char.IsControl(e.KeyChar) && e.KeyChar != '\b')
            {
                if (e.KeyChar != 'V')
                {
                    if (Char.IsControl(e.KeyChar))
                    {
                        if (e.KeyChar != 'C')
                        {
                            if (Char.IsControl(e.KeyChar))
                            {
                                if (e.KeyChar != 'X')
                                {
                                    e.Handled = true;
                                }
                            }
                        }
                    }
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
            this.SuspendLayout();
            // 
            // CPasswordTextBox
            // 
            this.MaxLength = 16;
            this.PasswordChar = '●';
            this.UseSystemPasswordChar = true;
            this.KeyPress += new KeyPressEventHandler(CPasswordTextBox_KeyPress);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
