namespace CA.CallControl
{
    partial class CManualPark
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
            this.cbParkArea = new System.Windows.Forms.ComboBox();
            this.btnPark = new Components.CCustomButton.CustomButton();
            this.btnCancel = new Components.CCustomButton.CustomButton();
            this.SuspendLayout();
            // 
            // lblParkArea
            // 
            this.lblParkArea.AutoSize = true;
            this.lblParkArea.Location = new System.Drawing.Point(12, 50);
            this.lblParkArea.Name = "lblParkArea";
            this.lblParkArea.Size = new System.Drawing.Size(56, 13);
            this.lblParkArea.TabIndex = 0;
            this.lblParkArea.Text = "Park Area";
            // 
            // cbParkArea
            // 
            this.cbParkArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParkArea.Location = new System.Drawing.Point(90, 47);
            this.cbParkArea.Name = "cbParkArea";
            this.cbParkArea.Size = new System.Drawing.Size(120, 21);
            this.cbParkArea.TabIndex = 1;
            // 
            // btnPark
            // 
            this.btnPark.Location = new System.Drawing.Point(54, 84);
            this.btnPark.Name = "btnPark";
            this.btnPark.Size = new System.Drawing.Size(75, 23);
            this.btnPark.TabIndex = 2;
            this.btnPark.Text = "Park";
            this.btnPark.Click += new System.EventHandler(this.btnPark_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(135, 84);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CManualPark
            // 
            this.AcceptButton = this.btnPark;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(230, 120);
            this.Controls.Add(this.lblParkArea);
            this.Controls.Add(this.cbParkArea);
            this.Controls.Add(this.btnPark);
            this.Controls.Add(this.btnCancel);
            this.CShowHideTitleBar = true;
            this.CTitleText = "Park (Manual)";
            this.Name = "CManualPark";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Park (Manual)";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblParkArea;
        private System.Windows.Forms.ComboBox cbParkArea;
        private Components.CCustomButton.CustomButton btnPark;
        private Components.CCustomButton.CustomButton btnCancel;
    }
}
