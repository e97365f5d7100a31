namespace CA.Outside_Line_Setting
{
    partial class COutsideLineGroup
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
            this.cboOutsideLineGroup = new System.Windows.Forms.ComboBox();
            this.dgvOutsideLine = new Components.CDataGridView.CCustomDataGridView();
            this.colCONo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLineStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colService = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOutsideLine)).BeginInit();
            this.SuspendLayout();
            // 
            // lblGroup
            // 
            this.lblGroup.Location = new System.Drawing.Point(8, 44);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(130, 22);
            this.lblGroup.TabIndex = 0;
            // 
            // cboOutsideLineGroup
            // 
            this.cboOutsideLineGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOutsideLineGroup.Location = new System.Drawing.Point(140, 42);
            this.cboOutsideLineGroup.Name = "cboOutsideLineGroup";
            this.cboOutsideLineGroup.Size = new System.Drawing.Size(240, 21);
            this.cboOutsideLineGroup.TabIndex = 1;
            this.cboOutsideLineGroup.SelectedIndexChanged += new System.EventHandler(this.cboOutsideLineGroup_SelectedIndexChanged);
            // 
            // dgvOutsideLine
            // 
            this.dgvOutsideLine.AllowUserToAddRows = false;
            this.dgvOutsideLine.AllowUserToDeleteRows = false;
            this.dgvOutsideLine.AllowUserToResizeRows = false;
            this.dgvOutsideLine.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvOutsideLine.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCONo,
            this.colName,
            this.colLineStatus,
            this.colService});
            this.dgvOutsideLine.Location = new System.Drawing.Point(8, 72);
            this.dgvOutsideLine.MultiSelect = false;
            this.dgvOutsideLine.Name = "dgvOutsideLine";
            this.dgvOutsideLine.ReadOnly = true;
            this.dgvOutsideLine.RowHeadersVisible = false;
            this.dgvOutsideLine.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOutsideLine.Size = new System.Drawing.Size(464, 320);
            this.dgvOutsideLine.TabIndex = 2;
            this.dgvOutsideLine.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOutsideLine_CellDoubleClick);
            // 
            // colCONo
            // 
            this.colCONo.HeaderText = "CO No.";
            this.colCONo.Name = "colCONo";
            this.colCONo.ReadOnly = true;
            this.colCONo.Width = 70;
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 150;
            // 
            // colLineStatus
            // 
            this.colLineStatus.HeaderText = "Line Status";
            this.colLineStatus.Name = "colLineStatus";
            this.colLineStatus.ReadOnly = true;
            this.colLineStatus.Width = 120;
            // 
            // colService
            // 
            this.colService.HeaderText = "Service";
            this.colService.Name = "colService";
            this.colService.ReadOnly = true;
            this.colService.Width = 110;
            // 
            // COutsideLineGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 400);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.cboOutsideLineGroup);
            this.Controls.Add(this.dgvOutsideLine);
            this.Font = new System.Drawing.Font(Components.CForm.CABaseForm.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(360, 240);
            this.Name = "COutsideLineGroup";
            this.ResizeAble = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Outside Line";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.COutsideLineGroup_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOutsideLine)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.ComboBox cboOutsideLineGroup;
        private Components.CDataGridView.CCustomDataGridView dgvOutsideLine;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCONo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLineStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colService;
    }
}
