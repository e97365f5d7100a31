namespace CA.CSupervisor
{
    partial class CRedirect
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
            this.lblOffice = new System.Windows.Forms.Label();
            this.rdoOffice = new Components.CCustomRadioButton.CRadioButton();
            this.lblMobile = new System.Windows.Forms.Label();
            this.rdoMobile = new Components.CCustomRadioButton.CRadioButton();
            this.lblHome = new System.Windows.Forms.Label();
            this.rdoHome = new Components.CCustomRadioButton.CRadioButton();
            this.btnOK = new Components.CCustomButton.CustomButton();
            this.btnCancel = new Components.CCustomButton.CustomButton();
            this.SuspendLayout();
            // 
            // lblOffice
            // 
            this.lblOffice.Location = new System.Drawing.Point(12, 48);
            this.lblOffice.Name = "lblOffice";
            this.lblOffice.Size = new System.Drawing.Size(80, 22);
            this.lblOffice.TabIndex = 0;
            // 
            // rdoOffice
            // 
            this.rdoOffice.Location = new System.Drawing.Point(96, 46);
            this.rdoOffice.Name = "rdoOffice";
            this.rdoOffice.Size = new System.Drawing.Size(180, 22);
            this.rdoOffice.TabIndex = 1;
            this.rdoOffice.UseVisualStyleBackColor = true;
            // 
            // lblMobile
            // 
            this.lblMobile.Location = new System.Drawing.Point(12, 76);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Size = new System.Drawing.Size(80, 22);
            this.lblMobile.TabIndex = 2;
            // 
            // rdoMobile
            // 
            this.rdoMobile.Location = new System.Drawing.Point(96, 74);
            this.rdoMobile.Name = "rdoMobile";
            this.rdoMobile.Size = new System.Drawing.Size(180, 22);
            this.rdoMobile.TabIndex = 3;
            this.rdoMobile.UseVisualStyleBackColor = true;
            // 
            // lblHome
            // 
            this.lblHome.Location = new System.Drawing.Point(12, 104);
            this.lblHome.Name = "lblHome";
            this.lblHome.Size = new System.Drawing.Size(80, 22);
            this.lblHome.TabIndex = 4;
            // 
            // rdoHome
            // 
            this.rdoHome.Location = new System.Drawing.Point(96, 102);
            this.rdoHome.Name = "rdoHome";
            this.rdoHome.Size = new System.Drawing.Size(180, 22);
            this.rdoHome.TabIndex = 5;
            this.rdoHome.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(106, 136);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 26);
            this.btnOK.TabIndex = 6;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(196, 136);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CRedirect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(288, 172);
            this.Controls.Add(this.lblOffice);
            this.Controls.Add(this.rdoOffice);
            this.Controls.Add(this.lblMobile);
            this.Controls.Add(this.rdoMobile);
            this.Controls.Add(this.lblHome);
            this.Controls.Add(this.rdoHome);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font(Components.CForm.CABaseForm.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CRedirect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Redirect";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblOffice;
        private Components.CCustomRadioButton.CRadioButton rdoOffice;
        private System.Windows.Forms.Label lblMobile;
        private Components.CCustomRadioButton.CRadioButton rdoMobile;
        private System.Windows.Forms.Label lblHome;
        private Components.CCustomRadioButton.CRadioButton rdoHome;
        private Components.CCustomButton.CustomButton btnOK;
        private Components.CCustomButton.CustomButton btnCancel;
    }
}
