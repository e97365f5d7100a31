namespace CA.Conference
{
    partial class ConferenceMemberPanelEdit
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
            this.pnlEmptySlot = new System.Windows.Forms.Panel();
            this.lblEmptySlotMsg = new System.Windows.Forms.Label();
            this.pnlMember = new System.Windows.Forms.Panel();
            this.tblMemberSlot = new System.Windows.Forms.TableLayoutPanel();
            this.picContact = new System.Windows.Forms.PictureBox();
            this.lblName = new System.Windows.Forms.Label();
            this.cbPhone = new System.Windows.Forms.ComboBox();
            this.btnClose = new Components.CCustomButton.CustomButton();
            this.pnlEmptySlot.SuspendLayout();
            this.pnlMember.SuspendLayout();
            this.tblMemberSlot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picContact)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlEmptySlot
            // 
            this.pnlEmptySlot.Controls.Add(this.lblEmptySlotMsg);
            this.pnlEmptySlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEmptySlot.Location = new System.Drawing.Point(0, 0);
            this.pnlEmptySlot.Margin = new System.Windows.Forms.Padding(1);
            this.pnlEmptySlot.Name = "pnlEmptySlot";
            this.pnlEmptySlot.Size = new System.Drawing.Size(440, 68);
            this.pnlEmptySlot.TabIndex = 0;
            // 
            // lblEmptySlotMsg
            // 
            this.lblEmptySlotMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEmptySlotMsg.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmptySlotMsg.Location = new System.Drawing.Point(0, 0);
            this.lblEmptySlotMsg.Name = "lblEmptySlotMsg";
            this.lblEmptySlotMsg.Size = new System.Drawing.Size(440, 68);
            this.lblEmptySlotMsg.TabIndex = 0;
            this.lblEmptySlotMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlMember
            // 
            this.pnlMember.Controls.Add(this.tblMemberSlot);
            this.pnlMember.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMember.Location = new System.Drawing.Point(0, 0);
            this.pnlMember.Margin = new System.Windows.Forms.Padding(1);
            this.pnlMember.Name = "pnlMember";
            this.pnlMember.Size = new System.Drawing.Size(440, 68);
            this.pnlMember.TabIndex = 1;
            this.pnlMember.Visible = false;
            // 
            // tblMemberSlot
            // 
            this.tblMemberSlot.ColumnCount = 4;
            this.tblMemberSlot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblMemberSlot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMemberSlot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tblMemberSlot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblMemberSlot.Controls.Add(this.picContact, 0, 0);
            this.tblMemberSlot.Controls.Add(this.lblName, 1, 0);
            this.tblMemberSlot.Controls.Add(this.cbPhone, 2, 0);
            this.tblMemberSlot.Controls.Add(this.btnClose, 3, 0);
            this.tblMemberSlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMemberSlot.Location = new System.Drawing.Point(0, 0);
            this.tblMemberSlot.Margin = new System.Windows.Forms.Padding(0);
            this.tblMemberSlot.Name = "tblMemberSlot";
            this.tblMemberSlot.RowCount = 1;
            this.tblMemberSlot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMemberSlot.Size = new System.Drawing.Size(440, 68);
            this.tblMemberSlot.TabIndex = 0;
            // 
            // picContact
            // 
            this.picContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picContact.Location = new System.Drawing.Point(3, 3);
            this.picContact.Name = "picContact";
            this.picContact.Size = new System.Drawing.Size(30, 62);
            this.picContact.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picContact.TabIndex = 0;
            this.picContact.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.AutoEllipsis = true;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(39, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(176, 68);
            this.lblName.TabIndex = 1;
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbPhone
            // 
            this.cbPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPhone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPhone.FormattingEnabled = true;
            this.cbPhone.Location = new System.Drawing.Point(221, 23);
            this.cbPhone.Name = "cbPhone";
            this.cbPhone.Size = new System.Drawing.Size(144, 21);
            this.cbPhone.TabIndex = 2;
            this.cbPhone.SelectionChangeCommitted += new System.EventHandler(this.cbPhone_SelectionChangeCommitted);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.CBorderVisible = false;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(407, 20);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(28, 28);
            this.btnClose.TabIndex = 3;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ConferenceMemberPanelEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMember);
            this.Controls.Add(this.pnlEmptySlot);
            this.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ConferenceMemberPanelEdit";
            this.Size = new System.Drawing.Size(440, 68);
            this.Load += new System.EventHandler(this.ConferenceMemberPanelEdit_Load);
            this.pnlEmptySlot.ResumeLayout(false);
            this.pnlMember.ResumeLayout(false);
            this.tblMemberSlot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picContact)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlEmptySlot;
        private System.Windows.Forms.Label lblEmptySlotMsg;
        private System.Windows.Forms.Panel pnlMember;
        private System.Windows.Forms.TableLayoutPanel tblMemberSlot;
        private System.Windows.Forms.PictureBox picContact;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ComboBox cbPhone;
        private Components.CCustomButton.CustomButton btnClose;
    }
}
