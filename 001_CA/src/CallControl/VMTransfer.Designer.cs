namespace CA.CallControl
{
    partial class VMTransfer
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
            this.lblVMGroup = new System.Windows.Forms.Label();
            this.txtVMGroup = new System.Windows.Forms.TextBox();
            this.lblMailBox = new System.Windows.Forms.Label();
            this.txtMailBox = new System.Windows.Forms.TextBox();
            this.btnTransfer = new Components.CCustomButton.CustomButton();
            this.btnCancel = new Components.CCustomButton.CustomButton();
            this.SuspendLayout();
            // 
            // lblVMGroup
            // 
            this.lblVMGroup.AutoSize = true;
            this.lblVMGroup.Location = new System.Drawing.Point(12, 50);
            this.lblVMGroup.Name = "lblVMGroup";
            this.lblVMGroup.Size = new System.Drawing.Size(56, 13);
            this.lblVMGroup.TabIndex = 0;
            this.lblVMGroup.Text = "Voice Mail";
            // 
            // txtVMGroup
            // 
            this.txtVMGroup.Location = new System.Drawing.Point(100, 47);
            this.txtVMGroup.MaxLength = 32;
            this.txtVMGroup.Name = "txtVMGroup";
            this.txtVMGroup.Size = new System.Drawing.Size(130, 20);
            this.txtVMGroup.TabIndex = 1;
            // 
            // lblMailBox
            // 
            this.lblMailBox.AutoSize = true;
            this.lblMailBox.Location = new System.Drawing.Point(12, 78);
            this.lblMailBox.Name = "lblMailBox";
            this.lblMailBox.Size = new System.Drawing.Size(47, 13);
            this.lblMailBox.TabIndex = 2;
            this.lblMailBox.Text = "Mailbox";
            // 
            // txtMailBox
            // 
            this.txtMailBox.Location = new System.Drawing.Point(100, 75);
            this.txtMailBox.MaxLength = 32;
            this.txtMailBox.Name = "txtMailBox";
            this.txtMailBox.Size = new System.Drawing.Size(130, 20);
            this.txtMailBox.TabIndex = 3;
            // 
            // btnTransfer
            // 
            this.btnTransfer.Location = new System.Drawing.Point(74, 110);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Size = new System.Drawing.Size(75, 23);
            this.btnTransfer.TabIndex = 4;
            this.btnTransfer.Text = "Transfer";
            this.btnTransfer.Click += new System.EventHandler(this.btnTransfer_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(155, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // VMTransfer
            // 
            this.AcceptButton = this.btnTransfer;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(250, 145);
            this.Controls.Add(this.lblVMGroup);
            this.Controls.Add(this.txtVMGroup);
            this.Controls.Add(this.lblMailBox);
            this.Controls.Add(this.txtMailBox);
            this.Controls.Add(this.btnTransfer);
            this.Controls.Add(this.btnCancel);
            this.CShowHideTitleBar = true;
            this.CTitleText = "Transfer to Voice Mail";
            this.Name = "VMTransfer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transfer to Voice Mail";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblVMGroup;
        private System.Windows.Forms.TextBox txtVMGroup;
        private System.Windows.Forms.Label lblMailBox;
        private System.Windows.Forms.TextBox txtMailBox;
        private Components.CCustomButton.CustomButton btnTransfer;
        private Components.CCustomButton.CustomButton btnCancel;
    }
}
