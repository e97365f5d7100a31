namespace CA.ICDGroup
{
    partial class ICD_Group_Compact
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.lblGroup = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnLoginLogout = new Components.CCustomButton.CustomButton();
            this.btnFull = new Components.CCustomButton.CustomButton();
            this.SuspendLayout();
            // 
            // lblGroup
            // 
            this.lblGroup.Location = new System.Drawing.Point(8, 44);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(100, 22);
            this.lblGroup.TabIndex = 0;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(110, 44);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(100, 22);
            this.lblStatus.TabIndex = 1;
            // 
            // btnLoginLogout
            // 
            this.btnLoginLogout.Location = new System.Drawing.Point(8, 72);
            this.btnLoginLogout.Name = "btnLoginLogout";
            this.btnLoginLogout.Size = new System.Drawing.Size(100, 26);
            this.btnLoginLogout.TabIndex = 2;
            this.btnLoginLogout.Click += new System.EventHandler(this.btnLoginLogout_Click);
            // 
            // btnFull
            // 
            this.btnFull.Location = new System.Drawing.Point(116, 72);
            this.btnFull.Name = "btnFull";
            this.btnFull.Size = new System.Drawing.Size(100, 26);
            this.btnFull.TabIndex = 3;
            this.btnFull.Click += new System.EventHandler(this.btnFull_Click);
            // 
            // ICD_Group_Compact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(224, 106);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnLoginLogout);
            this.Controls.Add(this.btnFull);
            this.Font = new System.Drawing.Font(Components.CForm.CABaseForm.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ICD_Group_Compact";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ICD Group";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ICD_Group_Compact_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.Label lblStatus;
        private Components.CCustomButton.CustomButton btnLoginLogout;
        private Components.CCustomButton.CustomButton btnFull;
    }
}
