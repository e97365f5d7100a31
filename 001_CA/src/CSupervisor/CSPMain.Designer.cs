namespace CA.CSupervisor
{
    partial class CSPMain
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
            this.cboGroup = new System.Windows.Forms.ComboBox();
            this.btnReport = new Components.CCustomButton.CustomButton();
            this.btnReset = new Components.CCustomButton.CustomButton();
            this.lblLoginCaption = new System.Windows.Forms.Label();
            this.lblLogin = new System.Windows.Forms.Label();
            this.lblNotReadyCaption = new System.Windows.Forms.Label();
            this.lblNotReady = new System.Windows.Forms.Label();
            this.lblTalkingCaption = new System.Windows.Forms.Label();
            this.lblTalking = new System.Windows.Forms.Label();
            this.lblLogoutCaption = new System.Windows.Forms.Label();
            this.lblLogout = new System.Windows.Forms.Label();
            this.lblWaitingCaption = new System.Windows.Forms.Label();
            this.lblWaiting = new System.Windows.Forms.Label();
            this.lblLongestCaption = new System.Windows.Forms.Label();
            this.lblLongest = new System.Windows.Forms.Label();
            this.lblTotalCaption = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblLostCaption = new System.Windows.Forms.Label();
            this.lblLost = new System.Windows.Forms.Label();
            this.lblAverageCaption = new System.Windows.Forms.Label();
            this.lblAverage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblGroup
            // 
            this.lblGroup.Location = new System.Drawing.Point(8, 44);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(100, 22);
            this.lblGroup.TabIndex = 0;
            // 
            // cboGroup
            // 
            this.cboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGroup.Location = new System.Drawing.Point(110, 42);
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.Size = new System.Drawing.Size(150, 21);
            this.cboGroup.TabIndex = 1;
            this.cboGroup.SelectedIndexChanged += new System.EventHandler(this.cboGroup_SelectedIndexChanged);
            // 
            // lblLoginCaption
            // 
            this.lblLoginCaption.Location = new System.Drawing.Point(8, 76);
            this.lblLoginCaption.Name = "lblLoginCaption";
            this.lblLoginCaption.Size = new System.Drawing.Size(180, 20);
            this.lblLoginCaption.TabIndex = 2;
            // 
            // lblLogin
            // 
            this.lblLogin.Location = new System.Drawing.Point(190, 76);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(70, 20);
            this.lblLogin.TabIndex = 3;
            this.lblLogin.Text = "-";
            this.lblLogin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNotReadyCaption
            // 
            this.lblNotReadyCaption.Location = new System.Drawing.Point(8, 100);
            this.lblNotReadyCaption.Name = "lblNotReadyCaption";
            this.lblNotReadyCaption.Size = new System.Drawing.Size(180, 20);
            this.lblNotReadyCaption.TabIndex = 4;
            // 
            // lblNotReady
            // 
            this.lblNotReady.Location = new System.Drawing.Point(190, 100);
            this.lblNotReady.Name = "lblNotReady";
            this.lblNotReady.Size = new System.Drawing.Size(70, 20);
            this.lblNotReady.TabIndex = 5;
            this.lblNotReady.Text = "-";
            this.lblNotReady.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTalkingCaption
            // 
            this.lblTalkingCaption.Location = new System.Drawing.Point(8, 124);
            this.lblTalkingCaption.Name = "lblTalkingCaption";
            this.lblTalkingCaption.Size = new System.Drawing.Size(180, 20);
            this.lblTalkingCaption.TabIndex = 6;
            // 
            // lblTalking
            // 
            this.lblTalking.Location = new System.Drawing.Point(190, 124);
            this.lblTalking.Name = "lblTalking";
            this.lblTalking.Size = new System.Drawing.Size(70, 20);
            this.lblTalking.TabIndex = 7;
            this.lblTalking.Text = "-";
            this.lblTalking.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLogoutCaption
            // 
            this.lblLogoutCaption.Location = new System.Drawing.Point(8, 148);
            this.lblLogoutCaption.Name = "lblLogoutCaption";
            this.lblLogoutCaption.Size = new System.Drawing.Size(180, 20);
            this.lblLogoutCaption.TabIndex = 8;
            // 
            // lblLogout
            // 
            this.lblLogout.Location = new System.Drawing.Point(190, 148);
            this.lblLogout.Name = "lblLogout";
            this.lblLogout.Size = new System.Drawing.Size(70, 20);
            this.lblLogout.TabIndex = 9;
            this.lblLogout.Text = "-";
            this.lblLogout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWaitingCaption
            // 
            this.lblWaitingCaption.Location = new System.Drawing.Point(8, 172);
            this.lblWaitingCaption.Name = "lblWaitingCaption";
            this.lblWaitingCaption.Size = new System.Drawing.Size(180, 20);
            this.lblWaitingCaption.TabIndex = 10;
            // 
            // lblWaiting
            // 
            this.lblWaiting.Location = new System.Drawing.Point(190, 172);
            this.lblWaiting.Name = "lblWaiting";
            this.lblWaiting.Size = new System.Drawing.Size(70, 20);
            this.lblWaiting.TabIndex = 11;
            this.lblWaiting.Text = "-";
            this.lblWaiting.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLongestCaption
            // 
            this.lblLongestCaption.Location = new System.Drawing.Point(8, 196);
            this.lblLongestCaption.Name = "lblLongestCaption";
            this.lblLongestCaption.Size = new System.Drawing.Size(180, 20);
            this.lblLongestCaption.TabIndex = 12;
            // 
            // lblLongest
            // 
            this.lblLongest.Location = new System.Drawing.Point(190, 196);
            this.lblLongest.Name = "lblLongest";
            this.lblLongest.Size = new System.Drawing.Size(70, 20);
            this.lblLongest.TabIndex = 13;
            this.lblLongest.Text = "-";
            this.lblLongest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalCaption
            // 
            this.lblTotalCaption.Location = new System.Drawing.Point(8, 220);
            this.lblTotalCaption.Name = "lblTotalCaption";
            this.lblTotalCaption.Size = new System.Drawing.Size(180, 20);
            this.lblTotalCaption.TabIndex = 14;
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(190, 220);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(70, 20);
            this.lblTotal.TabIndex = 15;
            this.lblTotal.Text = "-";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLostCaption
            // 
            this.lblLostCaption.Location = new System.Drawing.Point(8, 244);
            this.lblLostCaption.Name = "lblLostCaption";
            this.lblLostCaption.Size = new System.Drawing.Size(180, 20);
            this.lblLostCaption.TabIndex = 16;
            // 
            // lblLost
            // 
            this.lblLost.Location = new System.Drawing.Point(190, 244);
            this.lblLost.Name = "lblLost";
            this.lblLost.Size = new System.Drawing.Size(70, 20);
            this.lblLost.TabIndex = 17;
            this.lblLost.Text = "-";
            this.lblLost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAverageCaption
            // 
            this.lblAverageCaption.Location = new System.Drawing.Point(8, 268);
            this.lblAverageCaption.Name = "lblAverageCaption";
            this.lblAverageCaption.Size = new System.Drawing.Size(180, 20);
            this.lblAverageCaption.TabIndex = 18;
            // 
            // lblAverage
            // 
            this.lblAverage.Location = new System.Drawing.Point(190, 268);
            this.lblAverage.Name = "lblAverage";
            this.lblAverage.Size = new System.Drawing.Size(70, 20);
            this.lblAverage.TabIndex = 19;
            this.lblAverage.Text = "-";
            this.lblAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnReport
            // 
            this.btnReport.Location = new System.Drawing.Point(140, 296);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(120, 26);
            this.btnReport.TabIndex = 20;
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(14, 296);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(120, 26);
            this.btnReset.TabIndex = 21;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // CSPMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 332);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.cboGroup);
            this.Controls.Add(this.lblLoginCaption);
            this.Controls.Add(this.lblLogin);
            this.Controls.Add(this.lblNotReadyCaption);
            this.Controls.Add(this.lblNotReady);
            this.Controls.Add(this.lblTalkingCaption);
            this.Controls.Add(this.lblTalking);
            this.Controls.Add(this.lblLogoutCaption);
            this.Controls.Add(this.lblLogout);
            this.Controls.Add(this.lblWaitingCaption);
            this.Controls.Add(this.lblWaiting);
            this.Controls.Add(this.lblLongestCaption);
            this.Controls.Add(this.lblLongest);
            this.Controls.Add(this.lblTotalCaption);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.lblLostCaption);
            this.Controls.Add(this.lblLost);
            this.Controls.Add(this.lblAverageCaption);
            this.Controls.Add(this.lblAverage);
            this.Controls.Add(this.btnReport);
            this.Controls.Add(this.btnReset);
            this.Font = new System.Drawing.Font(Components.CForm.CABaseForm.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CSPMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Supervisor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CSPMain_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.ComboBox cboGroup;
        private Components.CCustomButton.CustomButton btnReport;
        private Components.CCustomButton.CustomButton btnReset;
        private System.Windows.Forms.Label lblLoginCaption;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.Label lblNotReadyCaption;
        private System.Windows.Forms.Label lblNotReady;
        private System.Windows.Forms.Label lblTalkingCaption;
        private System.Windows.Forms.Label lblTalking;
        private System.Windows.Forms.Label lblLogoutCaption;
        private System.Windows.Forms.Label lblLogout;
        private System.Windows.Forms.Label lblWaitingCaption;
        private System.Windows.Forms.Label lblWaiting;
        private System.Windows.Forms.Label lblLongestCaption;
        private System.Windows.Forms.Label lblLongest;
        private System.Windows.Forms.Label lblTotalCaption;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblLostCaption;
        private System.Windows.Forms.Label lblLost;
        private System.Windows.Forms.Label lblAverageCaption;
        private System.Windows.Forms.Label lblAverage;
    }
}
