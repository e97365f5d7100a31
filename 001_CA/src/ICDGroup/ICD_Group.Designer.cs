namespace CA.ICDGroup
{
    partial class ICD_Group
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
            this.dgvICDGroup = new Components.CDataGridView.CCustomDataGridView();
            this.colGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new CA.ICDGroup.CICDGridViewImageTextBox();
            this.chkOutgoingCall = new Components.CCustomCheckBox.CCheckBox();
            this.btnLogin = new Components.CCustomButton.CustomButton();
            this.btnLogout = new Components.CCustomButton.CustomButton();
            this.btnAllLogin = new Components.CCustomButton.CustomButton();
            this.btnAllLogout = new Components.CCustomButton.CustomButton();
            this.btnWrapUp = new Components.CCustomButton.CustomButton();
            this.btnGroupCall = new Components.CCustomButton.CustomButton();
            this.btnCompact = new Components.CCustomButton.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvICDGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvICDGroup
            // 
            this.dgvICDGroup.AllowUserToAddRows = false;
            this.dgvICDGroup.AllowUserToDeleteRows = false;
            this.dgvICDGroup.AllowUserToResizeRows = false;
            this.dgvICDGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvICDGroup.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvICDGroup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colGroup,
            this.colStatus});
            this.dgvICDGroup.Location = new System.Drawing.Point(8, 42);
            this.dgvICDGroup.MultiSelect = false;
            this.dgvICDGroup.Name = "dgvICDGroup";
            this.dgvICDGroup.ReadOnly = true;
            this.dgvICDGroup.RowHeadersVisible = false;
            this.dgvICDGroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvICDGroup.Size = new System.Drawing.Size(368, 200);
            this.dgvICDGroup.TabIndex = 0;
            this.dgvICDGroup.SelectionChanged += new System.EventHandler(this.dgvICDGroup_SelectionChanged);
            // 
            // colGroup
            // 
            this.colGroup.HeaderText = "ICD Group";
            this.colGroup.Name = "colGroup";
            this.colGroup.ReadOnly = true;
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            // 
            // chkOutgoingCall
            // 
            this.chkOutgoingCall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkOutgoingCall.Location = new System.Drawing.Point(8, 312);
            this.chkOutgoingCall.Name = "chkOutgoingCall";
            this.chkOutgoingCall.Size = new System.Drawing.Size(360, 22);
            this.chkOutgoingCall.TabIndex = 9;
            this.chkOutgoingCall.UseVisualStyleBackColor = true;
            this.chkOutgoingCall.CheckedChanged += new System.EventHandler(this.chkOutgoingCall_CheckedChanged);
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLogin.Location = new System.Drawing.Point(8, 248);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(86, 26);
            this.btnLogin.TabIndex = 1;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnLogout
            // 
            this.btnLogout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLogout.Location = new System.Drawing.Point(100, 248);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new System.Drawing.Size(86, 26);
            this.btnLogout.TabIndex = 2;
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            // 
            // btnAllLogin
            // 
            this.btnAllLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAllLogin.Location = new System.Drawing.Point(192, 248);
            this.btnAllLogin.Name = "btnAllLogin";
            this.btnAllLogin.Size = new System.Drawing.Size(86, 26);
            this.btnAllLogin.TabIndex = 3;
            this.btnAllLogin.Click += new System.EventHandler(this.btnAllLogin_Click);
            // 
            // btnAllLogout
            // 
            this.btnAllLogout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAllLogout.Location = new System.Drawing.Point(284, 248);
            this.btnAllLogout.Name = "btnAllLogout";
            this.btnAllLogout.Size = new System.Drawing.Size(86, 26);
            this.btnAllLogout.TabIndex = 4;
            this.btnAllLogout.Click += new System.EventHandler(this.btnAllLogout_Click);
            // 
            // btnWrapUp
            // 
            this.btnWrapUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnWrapUp.Location = new System.Drawing.Point(8, 280);
            this.btnWrapUp.Name = "btnWrapUp";
            this.btnWrapUp.Size = new System.Drawing.Size(86, 26);
            this.btnWrapUp.TabIndex = 5;
            this.btnWrapUp.Click += new System.EventHandler(this.btnWrapUp_Click);
            // 
            // btnGroupCall
            // 
            this.btnGroupCall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGroupCall.Location = new System.Drawing.Point(100, 280);
            this.btnGroupCall.Name = "btnGroupCall";
            this.btnGroupCall.Size = new System.Drawing.Size(86, 26);
            this.btnGroupCall.TabIndex = 6;
            this.btnGroupCall.Click += new System.EventHandler(this.btnGroupCall_Click);
            // 
            // btnCompact
            // 
            this.btnCompact.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCompact.Location = new System.Drawing.Point(284, 280);
            this.btnCompact.Name = "btnCompact";
            this.btnCompact.Size = new System.Drawing.Size(86, 26);
            this.btnCompact.TabIndex = 7;
            this.btnCompact.Click += new System.EventHandler(this.btnCompact_Click);
            // 
            // ICD_Group
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 342);
            this.Controls.Add(this.dgvICDGroup);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnLogout);
            this.Controls.Add(this.btnAllLogin);
            this.Controls.Add(this.btnAllLogout);
            this.Controls.Add(this.btnWrapUp);
            this.Controls.Add(this.btnGroupCall);
            this.Controls.Add(this.btnCompact);
            this.Controls.Add(this.chkOutgoingCall);
            this.Font = new System.Drawing.Font(Components.CForm.CABaseForm.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(384, 260);
            this.Name = "ICD_Group";
            this.ResizeAble = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ICD Group";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ICD_Group_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvICDGroup)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Components.CDataGridView.CCustomDataGridView dgvICDGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGroup;
        private CA.ICDGroup.CICDGridViewImageTextBox colStatus;
        private Components.CCustomCheckBox.CCheckBox chkOutgoingCall;
        private Components.CCustomButton.CustomButton btnLogin;
        private Components.CCustomButton.CustomButton btnLogout;
        private Components.CCustomButton.CustomButton btnAllLogin;
        private Components.CCustomButton.CustomButton btnAllLogout;
        private Components.CCustomButton.CustomButton btnWrapUp;
        private Components.CCustomButton.CustomButton btnGroupCall;
        private Components.CCustomButton.CustomButton btnCompact;
    }
}
