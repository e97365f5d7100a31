using System;
using System.Windows.Forms;

namespace Components.CToolStrip
{
    public partial class CustomToolStrip : System.Windows.Forms.ToolStrip
    {
        internal const uint WM_MOUSEACTIVATE = 0x0021;
        internal const uint MA_ACTIVATE = 1;
        internal const uint MA_ACTIVATEANDEAT = 2;
        internal const uint MA_NOACTIVATE = 3;
        internal const uint MA_NOACTIVATEANDEAT = 4;
        private MenuStripExRenderer myRenderer;
        private CustomMenuStripColorTable myColorTable;
        private bool clickThrough = false;
        private System.ComponentModel.IContainer components = null;


        public System.Drawing.Color TS_BackColor
        {
            get
            {
                return myRenderer.TSBackColor;
            }
            set
            {
                myRenderer.TSBackColor = value;
                Invalidate();
            }
        }
        public System.Drawing.Color TS_ForeColor
        {
            get { return myRenderer.TSForeColor; }
            set {
                myRenderer.TSForeColor = value;
                Invalidate();
            }
        }
        public System.Drawing.Color TS_BorderColor
        {
            get { return myColorTable.ColorBorder; }
            set { myColorTable.ColorBorder = value;
                Invalidate();
            }
        }
        public System.Drawing.Color TS_ColorDisable
        {
            get { return myRenderer.ColorDisable; }
            set { myRenderer.ColorDisable = value;
                Invalidate();
            }
        }
        public System.Drawing.Color TS_SelectedColor
        {
            get { return myColorTable.ColorSelect; }
            set { myColorTable.ColorSelect = value;
                Invalidate();
            }
        }
        public System.Drawing.Color TS_PressColor
        {
            get { return myColorTable.ColorPress; }
            set { myColorTable.ColorPress = value;
                Invalidate();
            }
        }

        public CustomToolStrip()
        {
            InitializeComponent();
            RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            myColorTable = new CustomMenuStripColorTable();
            myRenderer = new MenuStripExRenderer(myColorTable);
            this.Renderer = myRenderer;
            this.GripStyle = ToolStripGripStyle.Hidden;
        }

        public bool ClickThrough
        {
            get { return clickThrough; }
            set { clickThrough = value; }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_MOUSEACTIVATE)
                if (clickThrough && m.Result == (IntPtr)MA_ACTIVATEANDEAT)
                    m.Result = (IntPtr)MA_ACTIVATE;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

    }
}
