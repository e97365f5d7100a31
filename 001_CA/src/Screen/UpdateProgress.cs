using System;
using System.Drawing;
using System.Windows.Forms;
using Components.CForm;

namespace CA.Main
{
    /// <summary>
    /// Progress window of the main screen: contact import and export (with a Cancel button when
    /// created for an export) and the wait for the LDAP server data.
    /// </summary>
    public class UpdateProgress : CABaseForm
    {
        private Label lblMessage;
        private ProgressBar pbProgress;
        private Button btnCancel;
        private bool m_bCancelable;

        /// <summary>Raised when the user cancels the export.</summary>
        public event EventHandler CancelExport;

        public UpdateProgress(bool bCancelable)
        {
            m_bCancelable = bCancelable;
            InitializeComponent();
        }

        public ProgressBar ProgressBar
        {
            get { return pbProgress; }
        }

        /// <summary>Resets the bar; bExport shows the export text and the Cancel button.</summary>
        public void InitFm(bool bExport)
        {
            pbProgress.Value = 0;
            btnCancel.Visible = m_bCancelable && bExport;
            lblMessage.Text = bExport ? "Exporting..." : "Importing...";
        }

        /// <summary>One more step of the bar, wrapping at its end.</summary>
        public void UpdateProgressBarStep()
        {
            if (pbProgress.Value + pbProgress.Step > pbProgress.Maximum) pbProgress.Value = pbProgress.Minimum;
            pbProgress.PerformStep();
        }

        public void UpdateLabel(string strText)
        {
            lblMessage.Text = strText;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (CancelExport != null) CancelExport(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(296, 20);
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(12, 38);
            this.pbProgress.Maximum = 200;
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(296, 18);
            this.pbProgress.Step = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(233, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // UpdateProgress
            // 
            this.ClientSize = new System.Drawing.Size(320, 96);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "UpdateProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Communication Assistant";
            this.ResumeLayout(false);
        }
    }
}
