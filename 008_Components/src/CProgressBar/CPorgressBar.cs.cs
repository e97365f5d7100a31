using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Components.CProgressBar
{
    /// <summary>
    /// 자연스러운 동작되고 속도가 즉각반응 하지 않는 컨트롤
    /// </summary>
    public class CProgressBar : ProgressBar
    {
        #region Members
        /// <summary>
        /// 배경바
        /// </summary>
        private Color _borderColor = Color.FromArgb(110, 110, 110);

        /// <summary>
        /// 배경 색
        /// </summary>
        private Color _backColor = Color.FromArgb(000, 000, 000);

        /// <summary>
        /// 전경바 색
        /// </summary>
        private Color _foreColor = Color.FromArgb(255, 255, 255);

        /// <summary>
        /// 상태바 색
        /// </summary>
        private Color _statusColor = Color.FromArgb(050, 150, 250);

        /// <summary>
        /// 상태바 폭
        /// </summary>
        private float _statusWidth = 1f;
        /// <summary>
        /// 진행도
        /// </summary>
        private int _value;

        private System.ComponentModel.IContainer components;
        #endregion;

        #region 색상 속성

        /// <summary>
        /// 전경 색
        /// </summary>
        public Color PB_ForceColor
        {
            get
            {
                return this._foreColor;
            }
            set
            {
                // Each colour setter repaints so the new colour shows at once.
                this._foreColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 경계 색
        /// </summary>
        public Color PB_BorderColor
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

        /// <summary>
        /// 현황 바
        /// </summary>
        public Color PB_Step
        {
            get
            {
                return this._statusColor;
            }
            set
            {
                this._statusColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 배경 색
        /// </summary>
        public Color PB_BackColor
        {
            get
            {
                return this._backColor;
            }
            set
            {
                this._backColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// This hides the base ProgressBar.Value, which stays unchanged. Painting reads only
        /// _value, and every set repaints.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                this.Invalidate();
            }
        }

        #endregion

        public CProgressBar()
        {
            InitializeComponent();
            // Without UserPaint the system draws the bar and this OnPaint is not used. Double
            // buffering cuts flicker on the repaints each Value change requests.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.DoubleBuffered = true;
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint(pe);

            Graphics graphics = pe.Graphics;

            // The fill stops one pixel short on the right and bottom, where the border drawn next
            // sits.
            graphics.FillRectangle(new SolidBrush(this.PB_BackColor), 0, 0, this.Width - 1, this.Height - 1);
            graphics.DrawRectangle(new Pen(this.PB_BorderColor),
                this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);

            // Value is read as a percentage of the inner width, whatever the base Minimum and
            // Maximum are. With a client width of 202 and Value 50, the fill is (200 × 50) / 100 =
            // 100 pixels. Value is not clamped here.
            _statusWidth = (float)(((double)(this.ClientRectangle.Width - 2) * _value) / 100);

            // The bar starts inside the one-pixel border and is two pixels shorter than the client
            // height.
            graphics.FillRectangle(new SolidBrush(this.PB_Step), this.ClientRectangle.X + 1, this.ClientRectangle.Y + 1, _statusWidth, this.ClientRectangle.Height - 2);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
            pevent.Graphics.Clear(Color.FromArgb(240, 240, 240));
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
    }
}
