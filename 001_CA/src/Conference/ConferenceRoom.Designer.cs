namespace CA.Conference
{
    partial class ConferenceRoom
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
            this.components = new System.ComponentModel.Container();
            this.tblMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnEndConference = new Components.CCustomButton.CustomButton();
            this.tblLPParticipant = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lblShowNo = new System.Windows.Forms.Label();
            this.tmrRinging = new System.Windows.Forms.Timer(this.components);
            this.tblMainLayout.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblMainLayout
            // 
            this.tblMainLayout.ColumnCount = 1;
            this.tblMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMainLayout.Controls.Add(this.pnlTop, 0, 0);
            this.tblMainLayout.Controls.Add(this.tblLPParticipant, 0, 1);
            this.tblMainLayout.Controls.Add(this.pnlBottom, 0, 2);
            this.tblMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMainLayout.Location = new System.Drawing.Point(0, 0);
            this.tblMainLayout.Margin = new System.Windows.Forms.Padding(0);
            this.tblMainLayout.Name = "tblMainLayout";
            this.tblMainLayout.RowCount = 3;
            this.tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblMainLayout.Size = new System.Drawing.Size(485, 614);
            this.tblMainLayout.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblGroupName);
            this.pnlTop.Controls.Add(this.lblStatus);
            this.pnlTop.Controls.Add(this.btnEndConference);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(485, 56);
            this.pnlTop.TabIndex = 0;
            // 
            // lblGroupName
            // 
            this.lblGroupName.AutoEllipsis = true;
            this.lblGroupName.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupName.Location = new System.Drawing.Point(6, 6);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(320, 20);
            this.lblGroupName.TabIndex = 0;
            this.lblGroupName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoEllipsis = true;
            this.lblStatus.Location = new System.Drawing.Point(6, 30);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(320, 20);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnEndConference
            // 
            this.btnEndConference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEndConference.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnEndConference.CBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnEndConference.CBackColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.btnEndConference.CBackColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.btnEndConference.CBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(110)))), ((int)(((byte)(110)))));
            this.btnEndConference.CBorderVisible = true;
            this.btnEndConference.CForceColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEndConference.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEndConference.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEndConference.Location = new System.Drawing.Point(346, 14);
            this.btnEndConference.Name = "btnEndConference";
            this.btnEndConference.Size = new System.Drawing.Size(131, 25);
            this.btnEndConference.TabIndex = 2;
            this.btnEndConference.Text = "&End Conference";
            this.btnEndConference.UseVisualStyleBackColor = false;
            this.btnEndConference.Click += new System.EventHandler(this.btnEndConference_Click);
            // 
            // tblLPParticipant
            // 
            this.tblLPParticipant.AutoScroll = true;
            this.tblLPParticipant.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblLPParticipant.ColumnCount = 1;
            this.tblLPParticipant.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLPParticipant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLPParticipant.Location = new System.Drawing.Point(0, 56);
            this.tblLPParticipant.Margin = new System.Windows.Forms.Padding(0);
            this.tblLPParticipant.Name = "tblLPParticipant";
            this.tblLPParticipant.Size = new System.Drawing.Size(485, 536);
            this.tblLPParticipant.TabIndex = 1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lblShowNo);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 592);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(485, 22);
            this.pnlBottom.TabIndex = 2;
            // 
            // lblShowNo
            // 
            this.lblShowNo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblShowNo.Location = new System.Drawing.Point(0, 0);
            this.lblShowNo.Name = "lblShowNo";
            this.lblShowNo.Size = new System.Drawing.Size(80, 22);
            this.lblShowNo.TabIndex = 0;
            this.lblShowNo.Text = "0/31";
            this.lblShowNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tmrRinging
            // 
            this.tmrRinging.Interval = 1000;
            this.tmrRinging.Tick += new System.EventHandler(this.tmrRinging_Tick);
            // 
            // ConferenceRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(485, 614);
            this.Controls.Add(this.tblMainLayout);
            this.CShowHideTitleBar = true;
            this.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(485, 614);
            this.Name = "ConferenceRoom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conference Room";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConferenceRoom_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConferenceRoom_FormClosed);
            this.Load += new System.EventHandler(this.ConferenceRoom_Load);
            this.Controls.SetChildIndex(this.tblMainLayout, 0);
            this.tblMainLayout.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblMainLayout;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblGroupName;
        private System.Windows.Forms.Label lblStatus;
        private Components.CCustomButton.CustomButton btnEndConference;
        private System.Windows.Forms.TableLayoutPanel tblLPParticipant;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Label lblShowNo;
        private System.Windows.Forms.Timer tmrRinging;
    }
}
