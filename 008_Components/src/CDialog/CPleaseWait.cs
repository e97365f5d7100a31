/*
 * Shows a modal, themed message dialog and keeps one shared instance of it in a static field.
 * GetInstances closes and disposes any previous instance before it builds a new one. showMsg fills
 * in the text, title and icon, then shows the form modally. CloseInstances ends the current dialog
 * from outside. When the form closes, its icon bitmaps are released, so each instance can be shown
 * only once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanguageController;
using GlobalData;
using Components.Properties;
using Components.CForm;
using Components.CPanelLine;

namespace Components.CDialog
{
    public class CPleaseWait : CABaseForm
    {
        /// <summary>
        /// Shared by GetInstances, CloseInstances and the visibility check in showMsg; it holds the
        /// most recently created dialog or null.
        /// </summary>
        private static CPleaseWait MsgBox = null;
        private Bitmap WarningIcon;
        private Bitmap ErrorIcon;
        private Bitmap InfoIcon;
        private Bitmap QuestionIcon;
        private string DEFAULT_TITLE = LanguageControllerMain.GetInstance.GetText("Communication Assistant");

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox picIcon;
        private Label lblMessage;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private CustomPanelLine customPanelLine1;

        /// <summary>
        /// Each call replaces the shared instance, so a reference returned by an earlier call
        /// points to a closed and disposed form afterwards. For example, calling it twice leaves
        /// the first result unusable.
        /// </summary>
        public static CPleaseWait GetInstances()
        {
            if (MsgBox == null)
            {
                MsgBox = new CPleaseWait();
            }
            else
            {
                if (!MsgBox.IsDisposed)
                {
                    MsgBox.Close();
                    MsgBox.Dispose();
                }
                // Cleared even when the old form was already disposed elsewhere, so a stale
                // reference is never reused.
                MsgBox = null;
                MsgBox = new CPleaseWait();
            }
            return MsgBox;
        }

        public static void CloseInstances()
        {
            if (MsgBox != null)
            {
                if (!MsgBox.IsDisposed)
                {
                    // Ensures a window handle exists so Close takes the normal closing path and
                    // raises FormClosing, which releases the icons, before Dispose runs.
                    MsgBox.CheckHandle();
                    MsgBox.Close();
                    MsgBox.Dispose();
                }
                MsgBox = null;
            }
        }

        public CPleaseWait()
        {
            InitializeComponent();
            InitLanguage();
            InitIcon();
        }

        public void CheckHandle()
        {
            // Creates the handle on demand for a form that was built but never shown.
            if (this.Handle == IntPtr.Zero)
            {
                this.CreateHandle();
            }
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
        }

        private void InitIcon()
        {
            // Only the White theme selects the white icon set; every other theme value falls back
            // to the black set.
            if (CData.ThemeSetting == CData.Theme.White)
            {
                WarningIcon = Resources.Component_MsgBox_warning_white;
                ErrorIcon = Resources.Component_MsgBox_Cancel_white;
                InfoIcon = Resources.Component_MsgBox_information_white;
                QuestionIcon = Resources.Component_MsgBox_Question_white;
            }
            else
            {
                WarningIcon = Resources.Component_MsgBox_warning_Black;
                ErrorIcon = Resources.Component_MsgBox_Cancel_Black;
                InfoIcon = Resources.Component_MsgBox_information_Black;
                QuestionIcon = Resources.Component_MsgBox_Question_Black;
            }
        }

        /// <summary>
        /// Write-only; an enum value outside the four named cases shows the warning icon.
        /// </summary>
        public iconType DialogIcon
        {
            set
            {
                switch (value)
                {
                    case iconType.Error:
                        picIcon.BackgroundImage = ErrorIcon;
                        break;
                    case iconType.Information:
                        picIcon.BackgroundImage = InfoIcon;
                        break;
                    case iconType.Question:
                        picIcon.BackgroundImage = QuestionIcon;
                        break;
                    case iconType.Warning:
                        picIcon.BackgroundImage = WarningIcon;
                        break;
                    default:
                        picIcon.BackgroundImage = WarningIcon;
                        break;
                }
            }
        }

        public enum iconType
        {
            Information,
            Warning,
            Error,
            Question
        }

        /// <summary>
        /// Blocks until the dialog closes and returns its DialogResult. The form has no control
        /// box, so closing normally comes from CloseInstances.
        /// </summary>
        public DialogResult showMsg(string strMessage, string strTitle, iconType dialogIcon)
        {
            // Text and title are assigned before the visibility check, so an already visible
            // shared dialog still picks up the new message even when Ignore is returned.
            lblMessage.Text = strMessage;
            this.Text = strTitle;
            CTitleText = strTitle;

            // Returns Ignore instead of calling ShowDialog again on a form that is already shown;
            // the check looks at the shared instance, not necessarily this one.
            if (MsgBox != null && MsgBox.Visible) return DialogResult.Ignore;

            switch (dialogIcon)
            {
                case iconType.Error:
                    picIcon.BackgroundImage = ErrorIcon;
                    break;
                case iconType.Information:
                    picIcon.BackgroundImage = InfoIcon;
                    break;
                case iconType.Question:
                    picIcon.BackgroundImage = QuestionIcon;
                    break;
                case iconType.Warning:
                    picIcon.BackgroundImage = WarningIcon;
                    break;
                default:
                    picIcon.BackgroundImage = WarningIcon;
                    break;
            }
            return ShowDialog();
        }

        private void btnTwo_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CPleaseWait_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Disposes the displayed image and all four icons, then nulls picIcon. After closing,
        /// showMsg or DialogIcon on this instance would have no picture box to use, so a new
        /// instance must come from GetInstances.
        /// </summary>
        private void CPleaseWait_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (picIcon != null)
            {
                if (picIcon.BackgroundImage != null)
                {
                    picIcon.BackgroundImage.Dispose();
                    picIcon.BackgroundImage = null;
                }
                picIcon = null;
            }
            if (WarningIcon != null)
            {
                WarningIcon.Dispose();
                WarningIcon = null;
            }
            if (ErrorIcon != null)
            {
                ErrorIcon.Dispose();
                ErrorIcon = null;
            }
            if (InfoIcon != null)
            {
                InfoIcon.Dispose();
                InfoIcon = null;
            }
            if (QuestionIcon != null)
            {
                QuestionIcon.Dispose();
                QuestionIcon = null;
            }
        }

        private void CPleaseWait_Load(object sender, EventArgs e)
        {
            picIcon.BackColor = CData.ThemeSetting == CData.Theme.White
                                    ? Color.FromArgb(255, 255, 255)
                                    : Color.FromArgb(0, 0, 0);
        }

        /// <summary>
        /// Releases designer-owned components, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tableLayoutPanel3 stacks three rows: icon and message on top, a 1-pixel separator line,
        /// then the centred tableLayoutPanel2, which has no controls of its own here. The title bar
        /// is shown, there is no control box, and the form stays on top, centred on its parent.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CPleaseWait));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.picIcon = new PictureBox();
            this.lblMessage = new Label();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.customPanelLine1 = new CustomPanelLine();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.picIcon)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            this.ControlBox = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.picIcon, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMessage, 2, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Font = new Font(CABaseForm.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new Size(384, 78);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // picIcon
            // 
            this.picIcon.BackColor = Color.Transparent;
            this.picIcon.BackgroundImage = Resources.Component_MsgBox_Cancel_Black;
            this.picIcon.BackgroundImageLayout = ImageLayout.Zoom;
            this.picIcon.Dock = DockStyle.Fill;
            this.picIcon.Font = new Font(CABaseForm.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.picIcon.Location = new Point(20, 16);
            this.picIcon.Margin = new Padding(0);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(48, 52);
            this.picIcon.TabIndex = 0;
            this.picIcon.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.Font = new Font(CABaseForm.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new Point(71, 16);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(290, 52);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "Message";
            this.lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            this.lblMessage.UseMnemonic = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.BackColor = Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Font = new Font(CABaseForm.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel2.Location = new Point(3, 88);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.tableLayoutPanel2.Size = new Size(384, 31);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.BackColor = Color.Transparent;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.customPanelLine1, 0, 1);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Font = new Font(CABaseForm.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel3.Location = new Point(1, 36);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.Size = new Size(390, 92);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // customPanelLine1
            // 
            this.customPanelLine1.BackColor = Color.FromArgb(160, 160, 160);
            this.customPanelLine1.BackColorPanel = Color.FromArgb(160, 160, 160);
            this.customPanelLine1.Dock = DockStyle.Fill;
            this.customPanelLine1.Font = new Font(CABaseForm.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.customPanelLine1.Location = new Point(0, 84);
            this.customPanelLine1.Margin = new Padding(0);
            this.customPanelLine1.Name = "customPanelLine1";
            this.customPanelLine1.Size = new Size(390, 1);
            this.customPanelLine1.TabIndex = 2;
            // 
            // CPleaseWait
            // 
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackgroundImage = Resources.img_392x100;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(392, 129);
            this.Controls.Add(this.tableLayoutPanel3);
            this.CShowHideTitleBar = true;
            this.Font = new Font(CABaseForm.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CPleaseWait";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Title";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.CPleaseWait_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.CPleaseWait_FormClosed);
            this.Controls.SetChildIndex(this.tableLayoutPanel3, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.picIcon)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
