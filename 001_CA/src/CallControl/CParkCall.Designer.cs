namespace CA.CallControl
{
    partial class CParkCall
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblParkArea = new System.Windows.Forms.Label();
            this.btnOK = new Components.CCustomButton.CustomButton();
            this.SuspendLayout();
            // 
            // lblParkArea
            // 
            this.lblParkArea.AutoSize = true;
            this.lblParkArea.Location = new System.Drawing.Point(12, 50);
            this.lblParkArea.Name = "lblParkArea";
            this.lblParkArea.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(133, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // CParkCall
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(220, 115);
            this.Controls.Add(this.lblParkArea);
            this.Controls.Add(this.btnOK);
            this.CShowHideTitleBar = true;
            this.CTitleText = "Park";
            this.Name = "CParkCall";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Park";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblParkArea;
        private Components.CCustomButton.CustomButton btnOK;
    }
}
