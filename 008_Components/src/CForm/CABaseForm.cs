using System;
using System.Drawing;
using System.Windows.Forms;

using GlobalData;
using Components.CPanelLine;

namespace Components.CForm
{
    /// <summary>
    /// Base of the program's windows: a borderless form that draws its own 35-pixel title bar
    /// (title, minimize and close buttons; drag it to move the window), with optional 1-pixel
    /// lines along the top and left of the client area. Every instance is listed in
    /// FormCollector.lstCABaseForm until it is disposed, so a language change reaches it through
    /// InitLanguage. Derived designers place their content below the title bar (y = 36) and
    /// move docked content in front of it with Controls.SetChildIndex(control, 0).
    /// </summary>
    public class CABaseForm : Form
    {
        /// <summary>
        /// Font family of every designer in the program; the main window replaces it with the
        /// user's font before it builds the other windows.
        /// </summary>
        public static string FontType = "Microsoft Sans Serif";

        private const int TITLE_BAR_HEIGHT = 35;
        private const int RESIZE_BORDER = 5;
        private const int WM_NCHITTEST = 0x84;
        private const int HTLEFT = 10, HTRIGHT = 11, HTTOP = 12, HTTOPLEFT = 13, HTTOPRIGHT = 14, HTBOTTOM = 15, HTBOTTOMLEFT = 16, HTBOTTOMRIGHT = 17;
        private const int WS_EX_COMPOSITED = 0x02000000;

        private Panel pnlTitleBar;
        private Label lblTitle;
        private Button btnMinimize;
        private Button btnClose;
        private CustomPanelLine pnlTop;
        private CustomPanelLine pnlLeft;
        private bool m_bResizeAble = false;
        private bool m_bReduceFlicker = false;
        private bool m_bMoving = false;
        private Point m_MoveStart;

        public CABaseForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            InitializeTitleBar();
            lock (FormCollector.GetInstance)
            {
                FormCollector.lstCABaseForm.Add(this);
            }
        }

        /// <summary>
        /// Sets the texts of the window in the current language; derived windows call the base
        /// first.
        /// </summary>
        public virtual void InitLanguage()
        {
        }

        /// <summary>
        /// Text shown in the window's own title bar.
        /// </summary>
        public string CTitleText
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        /// <summary>
        /// Shows the window's own title bar.
        /// </summary>
        public bool CShowHideTitleBar
        {
            get { return pnlTitleBar.Visible; }
            set { pnlTitleBar.Visible = value; }
        }

        /// <summary>
        /// Shows the line along the top of the client area.
        /// </summary>
        public bool CShowHidePanelTop
        {
            get { return pnlTop.Visible; }
            set { pnlTop.Visible = value; }
        }

        /// <summary>
        /// Shows the line along the left of the client area.
        /// </summary>
        public bool CShowHidePanelLeft
        {
            get { return pnlLeft.Visible; }
            set { pnlLeft.Visible = value; }
        }

        /// <summary>
        /// Lets the user resize the borderless window by its edges.
        /// </summary>
        public bool ResizeAble
        {
            get { return m_bResizeAble; }
            set { m_bResizeAble = value; }
        }

        /// <summary>
        /// Paints the window and its children in one pass (composited), which stops combo boxes
        /// from flickering. Takes effect when the window handle is created.
        /// </summary>
        public bool ComboxBoxReduceFlickerEnable
        {
            get { return m_bReduceFlicker; }
            set { m_bReduceFlicker = value; }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (m_bReduceFlicker)
                {
                    cp.ExStyle |= WS_EX_COMPOSITED;
                }
                return cp;
            }
        }

        private void InitializeTitleBar()
        {
            bool bWhite = CData.ThemeSetting == CData.Theme.White;
            Color backColor = bWhite ? Color.FromArgb(255, 255, 255) : Color.FromArgb(0, 0, 0);
            Color foreColor = bWhite ? Color.FromArgb(0, 0, 0) : Color.FromArgb(255, 255, 255);

            this.SuspendLayout();
            this.pnlTitleBar = new Panel();
            this.lblTitle = new Label();
            this.btnMinimize = new Button();
            this.btnClose = new Button();
            this.pnlTop = new CustomPanelLine();
            this.pnlLeft = new CustomPanelLine();

            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font(FontType, 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = foreColor;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new Padding(8, 0, 0, 0);
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            this.lblTitle.MouseDown += new MouseEventHandler(this.TitleBar_MouseDown);
            this.lblTitle.MouseMove += new MouseEventHandler(this.TitleBar_MouseMove);
            this.lblTitle.MouseUp += new MouseEventHandler(this.TitleBar_MouseUp);

            foreach (Button button in new Button[] { this.btnMinimize, this.btnClose })
            {
                button.Dock = DockStyle.Right;
                button.FlatStyle = FlatStyle.Flat;
                button.FlatAppearance.BorderSize = 0;
                button.ForeColor = foreColor;
                button.Size = new Size(TITLE_BAR_HEIGHT, TITLE_BAR_HEIGHT);
                button.TabStop = false;
            }
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.Text = "_";
            this.btnMinimize.Click += new EventHandler(this.btnMinimize_Click);
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "X";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            this.pnlTitleBar.BackColor = backColor;
            this.pnlTitleBar.Controls.Add(this.lblTitle);
            this.pnlTitleBar.Controls.Add(this.btnMinimize);
            this.pnlTitleBar.Controls.Add(this.btnClose);
            this.pnlTitleBar.Dock = DockStyle.Top;
            this.pnlTitleBar.Name = "pnlTitleBar";
            this.pnlTitleBar.Size = new Size(this.ClientSize.Width, TITLE_BAR_HEIGHT);
            this.pnlTitleBar.Visible = false;
            this.pnlTitleBar.MouseDown += new MouseEventHandler(this.TitleBar_MouseDown);
            this.pnlTitleBar.MouseMove += new MouseEventHandler(this.TitleBar_MouseMove);
            this.pnlTitleBar.MouseUp += new MouseEventHandler(this.TitleBar_MouseUp);

            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(this.ClientSize.Width, 1);
            this.pnlTop.Visible = false;
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new Size(1, this.ClientSize.Height);
            this.pnlLeft.Visible = false;

            // Docking runs from the last control to the first: title bar, then the top line,
            // then the left line.
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlTitleBar);
            this.ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            this.btnClose.Visible = this.ControlBox;
            this.btnMinimize.Visible = this.ControlBox && this.MinimizeBox;
            base.OnLoad(e);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void TitleBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_bMoving = true;
                m_MoveStart = Control.MousePosition;
            }
        }

        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bMoving)
            {
                Point now = Control.MousePosition;
                this.Location = new Point(this.Left + now.X - m_MoveStart.X, this.Top + now.Y - m_MoveStart.Y);
                m_MoveStart = now;
            }
        }

        private void TitleBar_MouseUp(object sender, MouseEventArgs e)
        {
            m_bMoving = false;
        }

        /// <summary>
        /// With ResizeAble, the edges of the borderless window answer as sizing borders.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_NCHITTEST && m_bResizeAble && this.WindowState == FormWindowState.Normal)
            {
                Point pt = PointToClient(new Point(unchecked((short)(long)m.LParam), unchecked((short)((long)m.LParam >> 16))));
                bool left = pt.X < RESIZE_BORDER, right = pt.X >= ClientSize.Width - RESIZE_BORDER;
                bool top = pt.Y < RESIZE_BORDER, bottom = pt.Y >= ClientSize.Height - RESIZE_BORDER;
                if (top && left) m.Result = (IntPtr)HTTOPLEFT;
                else if (top && right) m.Result = (IntPtr)HTTOPRIGHT;
                else if (bottom && left) m.Result = (IntPtr)HTBOTTOMLEFT;
                else if (bottom && right) m.Result = (IntPtr)HTBOTTOMRIGHT;
                else if (left) m.Result = (IntPtr)HTLEFT;
                else if (right) m.Result = (IntPtr)HTRIGHT;
                else if (top) m.Result = (IntPtr)HTTOP;
                else if (bottom) m.Result = (IntPtr)HTBOTTOM;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (FormCollector.GetInstance)
                {
                    FormCollector.lstCABaseForm.Remove(this);
                }
            }
            base.Dispose(disposing);
        }
    }
}
