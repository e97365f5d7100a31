namespace CA.Options
{
    partial class CCentralizedVMSetting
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
            this.chkOwnVM = new Components.CCustomCheckBox.CCheckBox();
            this.txtVMNumber = new System.Windows.Forms.TextBox();
            this.btnOK = new Components.CCustomButton.CustomButton();
            this.btnCancel = new Components.CCustomButton.CustomButton();
            this.SuspendLayout();
            // 
            // chkOwnVM
            // 
            this.chkOwnVM.Location = new System.Drawing.Point(12, 48);
            this.chkOwnVM.Name = "chkOwnVM";
            this.chkOwnVM.Size = new System.Drawing.Size(300, 22);
            this.chkOwnVM.TabIndex = 0;
            this.chkOwnVM.Text = "Use this voice mail number";
            this.chkOwnVM.UseVisualStyleBackColor = true;
            this.chkOwnVM.CheckedChanged += new System.EventHandler(this.chkOwnVM_CheckedChanged);
            // 
            // txtVMNumber
            // 
            this.txtVMNumber.Location = new System.Drawing.Point(30, 76);
            this.txtVMNumber.MaxLength = 64;
            this.txtVMNumber.Name = "txtVMNumber";
            this.txtVMNumber.Size = new System.Drawing.Size(200, 20);
            this.txtVMNumber.TabIndex = 1;
            this.txtVMNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVMNumber_KeyPress);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(142, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 26);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(232, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CCentralizedVMSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 148);
            this.Controls.Add(this.chkOwnVM);
            this.Controls.Add(this.txtVMNumber);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font(Components.CForm.CABaseForm.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CCentralizedVMSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Voice Mail Setting";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Components.CCustomCheckBox.CCheckBox chkOwnVM;
        private System.Windows.Forms.TextBox txtVMNumber;
        private Components.CCustomButton.CustomButton btnOK;
        private Components.CCustomButton.CustomButton btnCancel;
    }
}
