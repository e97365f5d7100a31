namespace CA.CallControl
{
    partial class CCallControl_CallBack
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
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblNumber = new System.Windows.Forms.Label();
            this.lblCOInfo = new System.Windows.Forms.Label();
            this.btnCall = new Components.CCustomButton.CustomButton();
            this.btnClose = new Components.CCustomButton.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pbImage
            // 
            this.pbImage.Location = new System.Drawing.Point(12, 45);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(48, 48);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImage.TabIndex = 0;
            this.pbImage.TabStop = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(70, 42);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "Call back";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(70, 60);
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 2;
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Location = new System.Drawing.Point(70, 78);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.TabIndex = 3;
            // 
            // lblCOInfo
            // 
            this.lblCOInfo.AutoSize = true;
            this.lblCOInfo.Location = new System.Drawing.Point(70, 60);
            this.lblCOInfo.Name = "lblCOInfo";
            this.lblCOInfo.TabIndex = 4;
            this.lblCOInfo.Visible = false;
            // 
            // btnCall
            // 
            this.btnCall.Location = new System.Drawing.Point(132, 104);
            this.btnCall.Name = "btnCall";
            this.btnCall.Size = new System.Drawing.Size(75, 23);
            this.btnCall.TabIndex = 5;
            this.btnCall.Text = "Call";
            this.btnCall.Click += new System.EventHandler(this.btnCall_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(213, 104);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CCallControl_CallBack
            // 
            this.ClientSize = new System.Drawing.Size(300, 140);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblNumber);
            this.Controls.Add(this.lblCOInfo);
            this.Controls.Add(this.btnCall);
            this.Controls.Add(this.btnClose);
            this.CShowHideTitleBar = true;
            this.CTitleText = "Call Back";
            this.MaximizeBox = false;
            this.Name = "CCallControl_CallBack";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Call Back";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CCallControl_CallBack_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbImage;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblNumber;
        private System.Windows.Forms.Label lblCOInfo;
        private Components.CCustomButton.CustomButton btnCall;
        private Components.CCustomButton.CustomButton btnClose;
    }
}
