/*
 * Shows a localized message dialog of fixed size. The constructor builds the label, translates the
 * form's texts and picks where the dialog opens. The Message setter fills the text, and AddButtons
 * adds OK, Yes/No or Yes/No/Cancel buttons below the label and binds them to Enter and Esc.
 * Buttons are placed from the label's bounds, not from its text, so Message and AddButtons can be
 * called in either order.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace VMA
{
    public class CMsgDlg : Form
    {
        #region Constant Value
        const int TOP_Y = 85;
        /// <summary>
        /// This is the gap between adjacent buttons; each button pair sits at this distance from
        /// the dialog's center line or from its neighbour.
        /// </summary>
        const int MARGIN_X = 10;
        #endregion

        #region Data Members
        protected Button m_BtnOK;
        protected Button m_BtnYes;
        protected Button m_BtnNo;
        protected Button m_BtnCancel;
        private System.ComponentModel.IContainer components = null;
        protected Label lblMessage;
        #endregion

        #region Constructor and Destructor
        public CMsgDlg()
        {
            InitializeComponent();

            CLanguageHelper.InitializeLanguage(this);

            // NTV400008 - 0625
            // check if the current focused window is VMA
            // if yes, then the message box will appear in the center of VMA
            // if no, then the message box will appear in the center of screen
            foreach (Form frm in Application.OpenForms)
            {
                // The dialog centers on its parent when a process named VMA exists and either that
                // process's main window is in the foreground or the active form is a COption. The
                // test does not use frm, so the loop repeats the same check once per open form.
                // With no open forms, or when no check passes, the dialog centers on the screen.
                System.Diagnostics.Process[] processlist = System.Diagnostics.Process.GetProcessesByName("VMA");
                // user32 exists only on Windows; elsewhere only the active-form test decides.
                if ((processlist.Length != 0) && ((Environment.OSVersion.Platform == PlatformID.Win32NT && CMsgDlg.GetForegroundWindow() == processlist[0].MainWindowHandle.ToInt32()) || (Form.ActiveForm != null) && Form.ActiveForm.GetType() == typeof(COption)))
                {
                    this.StartPosition = FormStartPosition.CenterParent; // the message box will appear in the center of VMA
                    return;
                }
            }
            this.StartPosition = FormStartPosition.CenterScreen; // the message box will appear in the center of screen
        }
        /// <summary>
        /// The foreground window handle comes back as an Int32, which is why it is compared against
        /// MainWindowHandle.ToInt32().
        /// </summary>
        [DllImport("user32.dll")]
        static extern Int32 GetForegroundWindow();               // get current foreground app

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Properties
        public string Message
        {
            set
            {
                // Replaces the two-character sequence backslash plus n with a real line break, so
                // texts stored with escaped breaks show as several lines.
                lblMessage.Text = value.Replace("\\n", Environment.NewLine);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// 修改 MessageBox 中的按鈕配置及位置
        /// </summary>
        /// <param name="argButtons">要加入的按銕</param>
        public void AddButtons(MessageBoxButtons argButtons)
        {
            this.SuspendLayout();

            // With the designer layout, the label at Y=10 with height 72 puts the buttons at Y=87,
            // five pixels below the label.
            int iBtnY = lblMessage.Location.Y + lblMessage.Height + 5;
            switch(argButtons)
            {
                case MessageBoxButtons.OK:
                    m_BtnOK = new Button();
                    m_BtnOK.Text = CLanguageHelper.GetText("btnOK");
                    m_BtnOK.DialogResult = DialogResult.OK;
                    CLayoutManager.SetWidth(m_BtnOK);
                    // The button is centered on the outer form width, borders included. It serves
                    // as both AcceptButton and CancelButton, so Enter and Esc both return OK.
                    m_BtnOK.Location = new System.Drawing.Point((this.Width - m_BtnOK.Width) / 2, iBtnY);
                    AcceptButton = m_BtnOK;
                    CancelButton = m_BtnOK;
                    this.Controls.Add(m_BtnOK);
                    break;
                case MessageBoxButtons.YesNo:
                    m_BtnYes = new Button();
                    m_BtnYes.Text = CLanguageHelper.GetText("btnYes");
                    m_BtnYes.DialogResult = DialogResult.Yes;
                    m_BtnNo = new Button();
                    m_BtnNo.Text = CLanguageHelper.GetText("btnNo");
                    m_BtnNo.DialogResult = DialogResult.No;
                    CLayoutManager.SetWidth(m_BtnYes, m_BtnNo);
                    // The Yes button ends MARGIN_X left of center and the No button starts
                    // MARGIN_X right of Yes, leaving a 20-pixel gap that straddles the center
                    // line.
                    m_BtnYes.Location = new System.Drawing.Point(this.Width / 2 - CMsgDlg.MARGIN_X - m_BtnYes.Width, iBtnY);
                    m_BtnNo.Location = new System.Drawing.Point(m_BtnYes.Right + CMsgDlg.MARGIN_X, iBtnY);
                    AcceptButton = m_BtnYes;
                    CancelButton = m_BtnNo;
                    this.Controls.Add(m_BtnYes);
                    this.Controls.Add(m_BtnNo);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    m_BtnYes = new Button();
                    m_BtnYes.Text = CLanguageHelper.GetText("btnYes");
                    m_BtnYes.DialogResult = DialogResult.Yes;
                    m_BtnNo = new Button();
                    m_BtnNo.Text = CLanguageHelper.GetText("btnNo");
                    m_BtnNo.DialogResult = DialogResult.No;
                    m_BtnCancel = new Button();
                    m_BtnCancel.Text = CLanguageHelper.GetText("btnCancel");
                    m_BtnCancel.DialogResult = DialogResult.Cancel;
                    CLayoutManager.SetWidth(m_BtnYes, m_BtnNo, m_BtnCancel);
                    // No is centered first, and Yes and Cancel are placed MARGIN_X to its left and
                    // right. Esc maps to Cancel.
                    m_BtnNo.Location = new System.Drawing.Point((this.Width - m_BtnNo.Width) / 2, iBtnY);
                    m_BtnYes.Location = new System.Drawing.Point(m_BtnNo.Left - CMsgDlg.MARGIN_X - m_BtnYes.Width, iBtnY);
                    m_BtnCancel.Location = new System.Drawing.Point(m_BtnNo.Right + CMsgDlg.MARGIN_X, iBtnY);
                    AcceptButton = m_BtnYes;
                    CancelButton = m_BtnCancel;
                    this.Controls.Add(m_BtnYes);
                    this.Controls.Add(m_BtnNo);
                    this.Controls.Add(m_BtnCancel);
                    break;
            }

            // Layout is resumed without an immediate pass, and PerformLayout then applies it once
            // for all the added buttons.
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(65, 10);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(275, 72);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "Unknown error.";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CMsgDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::VMA.Properties.Resources.error;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(364, 120);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMsgDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Voice Mail Assistant";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
