namespace CA.CallControl
{
    partial class CSendDTMF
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
            this.txtDigits = new System.Windows.Forms.TextBox();
            this.btnKey1 = new System.Windows.Forms.Button();
            this.btnKey2 = new System.Windows.Forms.Button();
            this.btnKey3 = new System.Windows.Forms.Button();
            this.btnKey4 = new System.Windows.Forms.Button();
            this.btnKey5 = new System.Windows.Forms.Button();
            this.btnKey6 = new System.Windows.Forms.Button();
            this.btnKey7 = new System.Windows.Forms.Button();
            this.btnKey8 = new System.Windows.Forms.Button();
            this.btnKey9 = new System.Windows.Forms.Button();
            this.btnKeyStar = new System.Windows.Forms.Button();
            this.btnKey0 = new System.Windows.Forms.Button();
            this.btnKeySharp = new System.Windows.Forms.Button();
            this.btnSend = new Components.CCustomButton.CustomButton();
            this.btnClose = new Components.CCustomButton.CustomButton();
            this.SuspendLayout();
            // 
            // txtDigits
            // 
            this.txtDigits.Location = new System.Drawing.Point(12, 45);
            this.txtDigits.MaxLength = 32;
            this.txtDigits.Name = "txtDigits";
            this.txtDigits.Size = new System.Drawing.Size(156, 20);
            this.txtDigits.TabIndex = 0;
            // 
            // btnKey1
            // 
            this.btnKey1.Location = new System.Drawing.Point(12, 72);
            this.btnKey1.Name = "btnKey1";
            this.btnKey1.Size = new System.Drawing.Size(48, 26);
            this.btnKey1.TabIndex = 1;
            this.btnKey1.Text = "1";
            this.btnKey1.UseVisualStyleBackColor = true;
            this.btnKey1.Click += new System.EventHandler(this.Key_Click);
            // 
            // btnKey2
            // 
            this.btnKey2.Location = new System.Drawing.Point(66, 72);
            this.btnKey2.Name = "btnKey2";
            this.btnKey2.Size = new System.Drawing.Size(48, 26);
            this.btnKey2.TabIndex = 2;
            this.btnKey2.Text = "2";
            this.btnKey2.UseVisualStyleBackColor = true;
            this.btnKey2.Click += new System.EventHandler(this.Key_Click);
            // 
            // btnKey3
            // 
            this.btnKey3.Location = new System.Drawing.Point(120, 72);
            this.btnKey3.Name = "btnKey3";
            this.btnKey3.Size = new System.Drawing.Size(48, 26);
            this.btnKey3.TabIndex = 3;
            this.btnKey3.Text = "3";
            this.btnKey3.UseVisualStyleBackColor = true;
            this.btnKey3.Click += new System.EventHandler(this.Key_Click);
            // 
            // btnKey4
            // 
            this.btnKey4.Location = new System.Drawing.Point(12, 102);
            this.btnKey4.Name = "btnKey4";
            this.btnKey4.Size = new System.Drawing.Size(48, 26);
            this.btnKey4.TabIndex = 4;
            this.btnKey4.Text = "4";
            this.btnKey4.UseVisualStyleBackColor = true;
            this.btnKey4.Click += new System.EventHandler(this.Key_Click);
            // 
            // btnKey5
            // 
            this.btnKey5.Location = new System.Drawing.Point(66, 102);
            this.btnKey5.Name = "btnKey5";
            this.btnKey5.Size = new System.Drawing.Size(48, 26);
            this.btnKey5.TabIndex = 5;
            this.btnKey5.Text = "5";
            this.btnKey5.UseVisualStyleBackColor = true;
            this.btnKey5.Click += new System.EventHandler(this.Key_Click);
            // 
            // btnKey6
            // 
            this.btnKey6.Location = new System.Drawing.Point(120, 102);
            this.btnKey6.Name = "btnKey6";
            this.btnKey6.Size = new System.Drawing.Size(48, 26);
            this.btnKey6.TabIndex = 6;
            this.btnKey6.Text = "6";
            this.btnKey6.UseVisualStyleBackColor = true;
            this.btnKey6.Click += new System.EventHandler(this.Key_Click);
            // 
            // btnKey7
            // 
            this.btnKey7.Location = new System.Drawing.Point(12, 132);
            this.btnKey7.Name = "btnKey7";
            this.btnKey7.Size = new System.Drawing.Size(48, 26);
            this.btnKey7.TabIndex = 7;
            this.btnKey7.Text = "7";
            this.btnKey7.UseVisualStyleBackColor = true;
            this.btnKey7.Click += new System.EventHandler(this.Key_Click);
            // 
            // btnKey8
            // 
            this.btnKey8.Location = new System.Drawing.Point(66, 132);
            this.btnKey8.Name = "btnKey8";
            this.btnKey8.Size = new System.Drawing.Size(48, 26);
            this.btnKey8.TabIndex = 8;
            this.btnKey8.Text = "8";
            this.btnKey8.UseVisualStyleBackColor = true;
            this.btnKey8.Click += new System.EventHandler(this.Key_Click);
            // 
            // btnKey9
            // 
            this.btnKey9.Location = new System.Drawing.Point(120, 132);
            this.btnKey9.Name = "btnKey9";
            this.btnKey9.Size = new System.Drawing.Size(48, 26);
            this.btnKey9.TabIndex = 9;
            this.btnKey9.Text = "9";
            this.btnKey9.UseVisualStyleBackColor = true;
            this.btnKey9.Click += new System.EventHandler(this.Key_Click);
            // 
            // btnKeyStar
            // 
            this.btnKeyStar.Location = new System.Drawing.Point(12, 162);
            this.btnKeyStar.Name = "btnKeyStar";
            this.btnKeyStar.Size = new System.Drawing.Size(48, 26);
            this.btnKeyStar.TabIndex = 10;
            this.btnKeyStar.Text = "*";
            this.btnKeyStar.UseVisualStyleBackColor = true;
            this.btnKeyStar.Click += new System.EventHandler(this.Key_Click);
            // 
            // btnKey0
            // 
            this.btnKey0.Location = new System.Drawing.Point(66, 162);
            this.btnKey0.Name = "btnKey0";
            this.btnKey0.Size = new System.Drawing.Size(48, 26);
            this.btnKey0.TabIndex = 11;
            this.btnKey0.Text = "0";
            this.btnKey0.UseVisualStyleBackColor = true;
            this.btnKey0.Click += new System.EventHandler(this.Key_Click);
            // 
            // btnKeySharp
            // 
            this.btnKeySharp.Location = new System.Drawing.Point(120, 162);
            this.btnKeySharp.Name = "btnKeySharp";
            this.btnKeySharp.Size = new System.Drawing.Size(48, 26);
            this.btnKeySharp.TabIndex = 12;
            this.btnKeySharp.Text = "#";
            this.btnKeySharp.UseVisualStyleBackColor = true;
            this.btnKeySharp.Click += new System.EventHandler(this.Key_Click);
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(12, 196);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 13;
            this.btnSend.Text = "Send";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(93, 196);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CSendDTMF
            // 
            this.AcceptButton = this.btnSend;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(182, 230);
            this.Controls.Add(this.txtDigits);
            this.Controls.Add(this.btnKey1);
            this.Controls.Add(this.btnKey2);
            this.Controls.Add(this.btnKey3);
            this.Controls.Add(this.btnKey4);
            this.Controls.Add(this.btnKey5);
            this.Controls.Add(this.btnKey6);
            this.Controls.Add(this.btnKey7);
            this.Controls.Add(this.btnKey8);
            this.Controls.Add(this.btnKey9);
            this.Controls.Add(this.btnKeyStar);
            this.Controls.Add(this.btnKey0);
            this.Controls.Add(this.btnKeySharp);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnClose);
            this.CShowHideTitleBar = true;
            this.CTitleText = "Send Tone (DTMF)";
            this.Name = "CSendDTMF";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Send Tone (DTMF)";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtDigits;
        private System.Windows.Forms.Button btnKey1;
        private System.Windows.Forms.Button btnKey2;
        private System.Windows.Forms.Button btnKey3;
        private System.Windows.Forms.Button btnKey4;
        private System.Windows.Forms.Button btnKey5;
        private System.Windows.Forms.Button btnKey6;
        private System.Windows.Forms.Button btnKey7;
        private System.Windows.Forms.Button btnKey8;
        private System.Windows.Forms.Button btnKey9;
        private System.Windows.Forms.Button btnKeyStar;
        private System.Windows.Forms.Button btnKey0;
        private System.Windows.Forms.Button btnKeySharp;
        private Components.CCustomButton.CustomButton btnSend;
        private Components.CCustomButton.CustomButton btnClose;
    }
}
