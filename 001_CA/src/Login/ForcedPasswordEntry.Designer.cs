namespace CA.Login
{
    partial class ForcedPasswordEntry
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

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblNew = new System.Windows.Forms.Label();
            this.txtNew = new System.Windows.Forms.TextBox();
            this.lblVerify = new System.Windows.Forms.Label();
            this.txtVerify = new System.Windows.Forms.TextBox();
            this.lblError = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnLogout = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 12);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(276, 20);
            this.lblInfo.TabIndex = 0;
            // 
            // lblNew
            // 
            this.lblNew.Location = new System.Drawing.Point(12, 40);
            this.lblNew.Name = "lblNew";
            this.lblNew.Size = new System.Drawing.Size(276, 16);
            this.lblNew.TabIndex = 1;
            // 
            // txtNew
            // 
            this.txtNew.PasswordChar = '*';
            this.txtNew.Location = new System.Drawing.Point(12, 58);
            this.txtNew.Name = "txtNew";
            this.txtNew.Size = new System.Drawing.Size(276, 20);
            this.txtNew.TabIndex = 2;
            // 
            // lblVerify
            // 
            this.lblVerify.Location = new System.Drawing.Point(12, 86);
            this.lblVerify.Name = "lblVerify";
            this.lblVerify.Size = new System.Drawing.Size(276, 16);
            this.lblVerify.TabIndex = 3;
            // 
            // txtVerify
            // 
            this.txtVerify.PasswordChar = '*';
            this.txtVerify.Location = new System.Drawing.Point(12, 104);
            this.txtVerify.Name = "txtVerify";
            this.txtVerify.Size = new System.Drawing.Size(276, 20);
            this.txtVerify.TabIndex = 4;
            // 
            // lblError
            // 
            this.lblError.ForeColor = System.Drawing.Color.Firebrick;
            this.lblError.Location = new System.Drawing.Point(12, 130);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(276, 32);
            this.lblError.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(112, 168);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 26);
            this.btnOK.TabIndex = 6;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnLogout
            // 
            this.btnLogout.Location = new System.Drawing.Point(203, 168);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new System.Drawing.Size(85, 26);
            this.btnLogout.TabIndex = 7;
            this.btnLogout.UseVisualStyleBackColor = true;
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            // 
            // ForcedPasswordEntry
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 206);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblNew);
            this.Controls.Add(this.txtNew);
            this.Controls.Add(this.lblVerify);
            this.Controls.Add(this.txtVerify);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnLogout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ForcedPasswordEntry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblNew;
        private System.Windows.Forms.TextBox txtNew;
        private System.Windows.Forms.Label lblVerify;
        private System.Windows.Forms.TextBox txtVerify;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnLogout;
    }
}
