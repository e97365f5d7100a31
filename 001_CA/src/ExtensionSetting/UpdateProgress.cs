using System;
using System.Drawing;
using System.Windows.Forms;

using Components.CForm;
using LanguageController;

namespace CA.Main
{
    /// <summary>
    /// Modal "please wait" window with a progress bar, shown while a screen loads its lists from
    /// the phone system (Extension Setting, main screen refresh) or while contacts are exported
    /// (bExport: a Cancel button raises CancelExport). The caller advances the bar with
    /// UpdateProgressBarStep and closes the window when the load ends; the bar starts again at
    /// 0 after it is full.
    /// </summary>
    public class UpdateProgress : CABaseForm
    {
        private const int PROGRESS_MAX = 200;
        private const int PROGRESS_STEP = 10;

        /// <summary>
        /// Raised by the Cancel button of the export window.
        /// </summary>
        public event EventHandler CancelExport;

        private Label lblMessage;
        private ProgressBar pbProgress;
        private Components.CCustomButton.CustomButton btnCancel;

        public UpdateProgress(bool bExport)
        {
            InitializeComponent();
            InitFm(bExport);
        }

        /// <summary>
        /// The bar of the window (callers wrap it back to 0 themselves).
        /// </summary>
        public ProgressBar ProgressBar
        {
            get { return pbProgress; }
        }

        /// <summary>
        /// Resets the window for another load; bExport shows the Cancel button.
        /// </summary>
        public void InitFm(bool bExport)
        {
            pbProgress.Value = 0;
            btnCancel.Visible = bExport;
            btnCancel.Enabled = true;
            InitLanguage();
            lblMessage.Text = LanguageControllerMain.GetInstance.GetText(bExport ? "Exporting. Please wait..." : "Retrieving data. Please wait...");
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.CTitleText = LanguageControllerMain.GetInstance.GetText("Communication Assistant");
            btnCancel.Text = LanguageControllerMain.GetInstance.GetText("Cancel");
        }

        /// <summary>
        /// Replaces the message above the bar.
        /// </summary>
        public void UpdateLabel(string strMessage)
        {
            lblMessage.Text = strMessage;
        }

        /// <summary>
        /// Moves the bar one step; may be called from any thread.
        /// </summary>
        public void UpdateProgressBarStep()
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(UpdateProgressBarStep));
                return;
            }
            int iValue = pbProgress.Value + PROGRESS_STEP;
            pbProgress.Value = iValue > PROGRESS_MAX ? PROGRESS_MAX : iValue;
            if (pbProgress.Value == PROGRESS_MAX && !btnCancel.Visible)
            {
                pbProgress.Value = 0;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            btnCancel.Enabled = false;
            if (CancelExport != null)
            {
                CancelExport(this, EventArgs.Empty);
            }
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.pbProgress = new ProgressBar();
            this.btnCancel = new Components.CCustomButton.CustomButton();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(12, 46);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(316, 20);
            this.lblMessage.TabIndex = 0;
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new Point(12, 72);
            this.pbProgress.Maximum = PROGRESS_MAX;
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new Size(316, 18);
            this.pbProgress.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(248, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // UpdateProgress
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(340, 136);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font(CABaseForm.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Communication Assistant";
            this.ResumeLayout(false);
        }
    }
}
