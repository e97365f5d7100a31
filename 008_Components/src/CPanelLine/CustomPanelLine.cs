using System.Drawing;
using System.Windows.Forms;

namespace Components.CPanelLine
{
    /// <summary>
    /// A panel used as a thin separator. Set its colour through BackColorPanel so the stored value
    /// and BackColor stay in step.
    /// </summary>
    public class CustomPanelLine : Panel
    {
        #region Members
        /// <summary>
        /// 배경색
        /// </summary>
        private Color _backColor = Color.FromArgb(160, 160, 160);

        private System.ComponentModel.IContainer components;
        #endregion

        #region 색상 속성

        public Color BackColorPanel
        {
            get
            {
                return this._backColor;
            }
            set
            {
                this._backColor = value;
                // BackColor is the only thing drawn, so this colour is the line colour.
                this.BackColor = this._backColor;
                this.Invalidate();
            }
        }
        #endregion

        public CustomPanelLine()
        {
            InitializeComponent();
            this.BackColor = this._backColor;
            this.Margin = new Padding(0);
            // The line is just the panel background one pixel high. Zero margin keeps layout from
            // adding space around it.
            this.Height = 1;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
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
