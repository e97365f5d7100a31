namespace CA.Conference
{
    partial class ConferenceRoomPanel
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblRoom = new System.Windows.Forms.TableLayoutPanel();
            this.picStatus = new System.Windows.Forms.PictureBox();
            this.lblRoomName = new System.Windows.Forms.Label();
            this.lblRoomStatus = new System.Windows.Forms.Label();
            this.lblInitiator = new System.Windows.Forms.Label();
            this.cbSetting = new System.Windows.Forms.ComboBox();
            this.btnRoom = new Components.CCustomButton.CustomButton();
            this.lblStatusMessage = new System.Windows.Forms.Label();
            this.tblRoom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // tblRoom
            // 
            this.tblRoom.ColumnCount = 3;
            this.tblRoom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblRoom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblRoom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tblRoom.Controls.Add(this.picStatus, 0, 0);
            this.tblRoom.Controls.Add(this.lblRoomName, 1, 0);
            this.tblRoom.Controls.Add(this.lblRoomStatus, 1, 1);
            this.tblRoom.Controls.Add(this.lblInitiator, 1, 2);
            this.tblRoom.Controls.Add(this.cbSetting, 2, 0);
            this.tblRoom.Controls.Add(this.btnRoom, 2, 1);
            this.tblRoom.Controls.Add(this.lblStatusMessage, 2, 2);
            this.tblRoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblRoom.Location = new System.Drawing.Point(0, 0);
            this.tblRoom.Margin = new System.Windows.Forms.Padding(0);
            this.tblRoom.Name = "tblRoom";
            this.tblRoom.RowCount = 3;
            this.tblRoom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tblRoom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tblRoom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tblRoom.Size = new System.Drawing.Size(443, 58);
            this.tblRoom.TabIndex = 0;
            // 
            // picStatus
            // 
            this.picStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picStatus.Location = new System.Drawing.Point(3, 3);
            this.picStatus.Name = "picStatus";
            this.tblRoom.SetRowSpan(this.picStatus, 3);
            this.picStatus.Size = new System.Drawing.Size(30, 52);
            this.picStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picStatus.TabIndex = 0;
            this.picStatus.TabStop = false;
            // 
            // lblRoomName
            // 
            this.lblRoomName.AutoEllipsis = true;
            this.lblRoomName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRoomName.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRoomName.Location = new System.Drawing.Point(39, 0);
            this.lblRoomName.Name = "lblRoomName";
            this.lblRoomName.Size = new System.Drawing.Size(251, 19);
            this.lblRoomName.TabIndex = 1;
            this.lblRoomName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRoomStatus
            // 
            this.lblRoomStatus.AutoEllipsis = true;
            this.lblRoomStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRoomStatus.Location = new System.Drawing.Point(39, 19);
            this.lblRoomStatus.Name = "lblRoomStatus";
            this.lblRoomStatus.Size = new System.Drawing.Size(251, 19);
            this.lblRoomStatus.TabIndex = 2;
            this.lblRoomStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInitiator
            // 
            this.lblInitiator.AutoEllipsis = true;
            this.lblInitiator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInitiator.Location = new System.Drawing.Point(39, 38);
            this.lblInitiator.Name = "lblInitiator";
            this.lblInitiator.Size = new System.Drawing.Size(251, 20);
            this.lblInitiator.TabIndex = 3;
            this.lblInitiator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbSetting
            // 
            this.cbSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSetting.FormattingEnabled = true;
            this.cbSetting.Location = new System.Drawing.Point(296, 0);
            this.cbSetting.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cbSetting.MaxDropDownItems = 10;
            this.cbSetting.Name = "cbSetting";
            this.cbSetting.Size = new System.Drawing.Size(144, 21);
            this.cbSetting.TabIndex = 4;
            this.cbSetting.SelectedIndexChanged += new System.EventHandler(this.cbSetting_SelectedIndexChanged);
            // 
            // btnRoom
            // 
            this.btnRoom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnRoom.CBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnRoom.CBackColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.btnRoom.CBackColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.btnRoom.CBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(110)))), ((int)(((byte)(110)))));
            this.btnRoom.CBorderVisible = true;
            this.btnRoom.CDisableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnRoom.CDisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.btnRoom.CForceColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnRoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRoom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnRoom.Location = new System.Drawing.Point(296, 20);
            this.btnRoom.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.btnRoom.Name = "btnRoom";
            this.btnRoom.Size = new System.Drawing.Size(144, 17);
            this.btnRoom.TabIndex = 5;
            this.btnRoom.UseVisualStyleBackColor = false;
            this.btnRoom.Click += new System.EventHandler(this.btnRoom_Click);
            // 
            // lblStatusMessage
            // 
            this.lblStatusMessage.AutoEllipsis = true;
            this.lblStatusMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatusMessage.Location = new System.Drawing.Point(296, 38);
            this.lblStatusMessage.Name = "lblStatusMessage";
            this.lblStatusMessage.Size = new System.Drawing.Size(144, 20);
            this.lblStatusMessage.TabIndex = 6;
            this.lblStatusMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ConferenceRoomPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblRoom);
            this.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ConferenceRoomPanel";
            this.Size = new System.Drawing.Size(443, 58);
            this.tblRoom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblRoom;
        private System.Windows.Forms.PictureBox picStatus;
        private System.Windows.Forms.Label lblRoomName;
        private System.Windows.Forms.Label lblRoomStatus;
        private System.Windows.Forms.Label lblInitiator;
        private System.Windows.Forms.ComboBox cbSetting;
        private Components.CCustomButton.CustomButton btnRoom;
        private System.Windows.Forms.Label lblStatusMessage;
    }
}
