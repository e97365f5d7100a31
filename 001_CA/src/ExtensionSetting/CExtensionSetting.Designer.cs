namespace CA.ExtensionSetting
{
    partial class CExtensionSetting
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
            this.lblGroup = new System.Windows.Forms.Label();
            this.cboExtGroup = new System.Windows.Forms.ComboBox();
            this.dgvExtSetting = new Components.CExtensionSettingGrid();
            this.lblIntFwd = new System.Windows.Forms.Label();
            this.cboIntFwdType = new System.Windows.Forms.ComboBox();
            this.txtIntFwdNo = new System.Windows.Forms.TextBox();
            this.lblExtFwd = new System.Windows.Forms.Label();
            this.cboExtFwdType = new System.Windows.Forms.ComboBox();
            this.txtExtFwdNo = new System.Windows.Forms.TextBox();
            this.btnSetFwdDnd = new Components.CCustomButton.CustomButton();
            this.chkWakeUp = new Components.CCustomCheckBox.CCheckBox();
            this.nudHour = new System.Windows.Forms.NumericUpDown();
            this.nudMinute = new System.Windows.Forms.NumericUpDown();
            this.cboWakeUpSchedule = new System.Windows.Forms.ComboBox();
            this.btnSetWakeUp = new Components.CCustomButton.CustomButton();
            this.btnDialLock = new Components.CCustomButton.CustomButton();
            this.colExt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIntFwd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExtFwd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAbsent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMW = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisplayLock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDialLock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWakeUp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tmrMismatch = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvExtSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinute)).BeginInit();
            this.SuspendLayout();
            // 
            // lblGroup
            // 
            this.lblGroup.Location = new System.Drawing.Point(8, 44);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(110, 22);
            this.lblGroup.TabIndex = 0;
            // 
            // cboExtGroup
            // 
            this.cboExtGroup.Location = new System.Drawing.Point(120, 42);
            this.cboExtGroup.Name = "cboExtGroup";
            this.cboExtGroup.Size = new System.Drawing.Size(260, 22);
            this.cboExtGroup.TabIndex = 1;
            this.cboExtGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExtGroup.SelectedIndexChanged += new System.EventHandler(this.cboExtGroup_SelectedIndexChanged);
            // 
            // dgvExtSetting
            // 
            this.dgvExtSetting.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colExt,
            this.colName,
            this.colIntFwd,
            this.colExtFwd,
            this.colAbsent,
            this.colMW,
            this.colDisplayLock,
            this.colDialLock,
            this.colWakeUp});
            this.dgvExtSetting.Location = new System.Drawing.Point(8, 72);
            this.dgvExtSetting.Name = "dgvExtSetting";
            this.dgvExtSetting.Size = new System.Drawing.Size(864, 330);
            this.dgvExtSetting.TabIndex = 2;
            this.dgvExtSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvExtSetting.AllowUserToAddRows = false;
            this.dgvExtSetting.AllowUserToDeleteRows = false;
            this.dgvExtSetting.AllowUserToResizeRows = false;
            this.dgvExtSetting.ReadOnly = true;
            this.dgvExtSetting.RowHeadersVisible = false;
            this.dgvExtSetting.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExtSetting.SelectionChanged += new System.EventHandler(this.dgvExtSetting_SelectionChanged);
            // 
            // lblIntFwd
            // 
            this.lblIntFwd.Location = new System.Drawing.Point(8, 414);
            this.lblIntFwd.Name = "lblIntFwd";
            this.lblIntFwd.Size = new System.Drawing.Size(70, 22);
            this.lblIntFwd.TabIndex = 3;
            this.lblIntFwd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // cboIntFwdType
            // 
            this.cboIntFwdType.Location = new System.Drawing.Point(80, 412);
            this.cboIntFwdType.Name = "cboIntFwdType";
            this.cboIntFwdType.Size = new System.Drawing.Size(150, 22);
            this.cboIntFwdType.TabIndex = 4;
            this.cboIntFwdType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboIntFwdType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtIntFwdNo
            // 
            this.txtIntFwdNo.Location = new System.Drawing.Point(236, 412);
            this.txtIntFwdNo.Name = "txtIntFwdNo";
            this.txtIntFwdNo.Size = new System.Drawing.Size(110, 22);
            this.txtIntFwdNo.TabIndex = 5;
            this.txtIntFwdNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtIntFwdNo.MaxLength = 32;
            // 
            // lblExtFwd
            // 
            this.lblExtFwd.Location = new System.Drawing.Point(356, 414);
            this.lblExtFwd.Name = "lblExtFwd";
            this.lblExtFwd.Size = new System.Drawing.Size(70, 22);
            this.lblExtFwd.TabIndex = 6;
            this.lblExtFwd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // cboExtFwdType
            // 
            this.cboExtFwdType.Location = new System.Drawing.Point(428, 412);
            this.cboExtFwdType.Name = "cboExtFwdType";
            this.cboExtFwdType.Size = new System.Drawing.Size(150, 22);
            this.cboExtFwdType.TabIndex = 7;
            this.cboExtFwdType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboExtFwdType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtExtFwdNo
            // 
            this.txtExtFwdNo.Location = new System.Drawing.Point(584, 412);
            this.txtExtFwdNo.Name = "txtExtFwdNo";
            this.txtExtFwdNo.Size = new System.Drawing.Size(110, 22);
            this.txtExtFwdNo.TabIndex = 8;
            this.txtExtFwdNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtExtFwdNo.MaxLength = 32;
            // 
            // btnSetFwdDnd
            // 
            this.btnSetFwdDnd.Location = new System.Drawing.Point(704, 410);
            this.btnSetFwdDnd.Name = "btnSetFwdDnd";
            this.btnSetFwdDnd.Size = new System.Drawing.Size(120, 26);
            this.btnSetFwdDnd.TabIndex = 9;
            this.btnSetFwdDnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetFwdDnd.Click += new System.EventHandler(this.btnSetFwdDnd_Click);
            // 
            // chkWakeUp
            // 
            this.chkWakeUp.Location = new System.Drawing.Point(8, 446);
            this.chkWakeUp.Name = "chkWakeUp";
            this.chkWakeUp.Size = new System.Drawing.Size(140, 22);
            this.chkWakeUp.TabIndex = 10;
            this.chkWakeUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // nudHour
            // 
            this.nudHour.Location = new System.Drawing.Point(150, 446);
            this.nudHour.Name = "nudHour";
            this.nudHour.Size = new System.Drawing.Size(50, 22);
            this.nudHour.TabIndex = 11;
            this.nudHour.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nudHour.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            // 
            // nudMinute
            // 
            this.nudMinute.Location = new System.Drawing.Point(206, 446);
            this.nudMinute.Name = "nudMinute";
            this.nudMinute.Size = new System.Drawing.Size(50, 22);
            this.nudMinute.TabIndex = 12;
            this.nudMinute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nudMinute.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            // 
            // cboWakeUpSchedule
            // 
            this.cboWakeUpSchedule.Location = new System.Drawing.Point(262, 446);
            this.cboWakeUpSchedule.Name = "cboWakeUpSchedule";
            this.cboWakeUpSchedule.Size = new System.Drawing.Size(100, 22);
            this.cboWakeUpSchedule.TabIndex = 13;
            this.cboWakeUpSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboWakeUpSchedule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWakeUpSchedule.Items.AddRange(new object[] { "Once", "Daily" });
            // 
            // btnSetWakeUp
            // 
            this.btnSetWakeUp.Location = new System.Drawing.Point(368, 444);
            this.btnSetWakeUp.Name = "btnSetWakeUp";
            this.btnSetWakeUp.Size = new System.Drawing.Size(120, 26);
            this.btnSetWakeUp.TabIndex = 14;
            this.btnSetWakeUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetWakeUp.Click += new System.EventHandler(this.btnSetWakeUp_Click);
            // 
            // btnDialLock
            // 
            this.btnDialLock.Location = new System.Drawing.Point(752, 444);
            this.btnDialLock.Name = "btnDialLock";
            this.btnDialLock.Size = new System.Drawing.Size(120, 26);
            this.btnDialLock.TabIndex = 15;
            this.btnDialLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDialLock.Click += new System.EventHandler(this.btnDialLock_Click);
            // 
            // colExt
            // 
            this.colExt.HeaderText = "Ext";
            this.colExt.Name = "colExt";
            this.colExt.ReadOnly = true;
            this.colExt.Width = 70;
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 120;
            // 
            // colIntFwd
            // 
            this.colIntFwd.HeaderText = "IntFwd";
            this.colIntFwd.Name = "colIntFwd";
            this.colIntFwd.ReadOnly = true;
            this.colIntFwd.Width = 130;
            // 
            // colExtFwd
            // 
            this.colExtFwd.HeaderText = "ExtFwd";
            this.colExtFwd.Name = "colExtFwd";
            this.colExtFwd.ReadOnly = true;
            this.colExtFwd.Width = 130;
            // 
            // colAbsent
            // 
            this.colAbsent.HeaderText = "Absent";
            this.colAbsent.Name = "colAbsent";
            this.colAbsent.ReadOnly = true;
            this.colAbsent.Width = 130;
            // 
            // colMW
            // 
            this.colMW.HeaderText = "MW";
            this.colMW.Name = "colMW";
            this.colMW.ReadOnly = true;
            this.colMW.Width = 70;
            // 
            // colDisplayLock
            // 
            this.colDisplayLock.HeaderText = "DisplayLock";
            this.colDisplayLock.Name = "colDisplayLock";
            this.colDisplayLock.ReadOnly = true;
            this.colDisplayLock.Width = 70;
            // 
            // colDialLock
            // 
            this.colDialLock.HeaderText = "DialLock";
            this.colDialLock.Name = "colDialLock";
            this.colDialLock.ReadOnly = true;
            this.colDialLock.Width = 70;
            // 
            // colWakeUp
            // 
            this.colWakeUp.HeaderText = "WakeUp";
            this.colWakeUp.Name = "colWakeUp";
            this.colWakeUp.ReadOnly = true;
            this.colWakeUp.Width = 70;
            // 
            // tmrMismatch
            // 
            this.tmrMismatch.Tick += new System.EventHandler(this.tmrMismatch_Tick);
            // 
            // CExtensionSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(880, 480);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.cboExtGroup);
            this.Controls.Add(this.dgvExtSetting);
            this.Controls.Add(this.lblIntFwd);
            this.Controls.Add(this.cboIntFwdType);
            this.Controls.Add(this.txtIntFwdNo);
            this.Controls.Add(this.lblExtFwd);
            this.Controls.Add(this.cboExtFwdType);
            this.Controls.Add(this.txtExtFwdNo);
            this.Controls.Add(this.btnSetFwdDnd);
            this.Controls.Add(this.chkWakeUp);
            this.Controls.Add(this.nudHour);
            this.Controls.Add(this.nudMinute);
            this.Controls.Add(this.cboWakeUpSchedule);
            this.Controls.Add(this.btnSetWakeUp);
            this.Controls.Add(this.btnDialLock);
            this.Font = new System.Drawing.Font(Components.CForm.CABaseForm.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(600, 300);
            this.Name = "CExtensionSetting";
            this.ResizeAble = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Extension Setting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CExtensionSetting_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvExtSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinute)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.ComboBox cboExtGroup;
        private Components.CExtensionSettingGrid dgvExtSetting;
        private System.Windows.Forms.Label lblIntFwd;
        private System.Windows.Forms.ComboBox cboIntFwdType;
        private System.Windows.Forms.TextBox txtIntFwdNo;
        private System.Windows.Forms.Label lblExtFwd;
        private System.Windows.Forms.ComboBox cboExtFwdType;
        private System.Windows.Forms.TextBox txtExtFwdNo;
        private Components.CCustomButton.CustomButton btnSetFwdDnd;
        private Components.CCustomCheckBox.CCheckBox chkWakeUp;
        private System.Windows.Forms.NumericUpDown nudHour;
        private System.Windows.Forms.NumericUpDown nudMinute;
        private System.Windows.Forms.ComboBox cboWakeUpSchedule;
        private Components.CCustomButton.CustomButton btnSetWakeUp;
        private Components.CCustomButton.CustomButton btnDialLock;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIntFwd;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExtFwd;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAbsent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMW;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisplayLock;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDialLock;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWakeUp;
        private System.Windows.Forms.Timer tmrMismatch;
    }
}
