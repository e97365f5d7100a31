namespace CA.CAConsole
{
    partial class CConsoleMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tsConsole = new System.Windows.Forms.ToolStrip();
            this.tsHoldCall = new System.Windows.Forms.ToolStripButton();
            this.tsRetrieveCall = new System.Windows.Forms.ToolStripButton();
            this.tsTransferCall = new System.Windows.Forms.ToolStripButton();
            this.tsSplitCall = new System.Windows.Forms.ToolStripButton();
            this.tsParkCallAuto = new System.Windows.Forms.ToolStripButton();
            this.tsRecordVM = new System.Windows.Forms.ToolStripButton();
            this.tsStartChat = new System.Windows.Forms.ToolStripButton();
            this.tsWriteMemo = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsParkWindow = new System.Windows.Forms.ToolStripButton();
            this.tsHideLeftWindow = new System.Windows.Forms.ToolStripButton();
            this.dgvCalls = new System.Windows.Forms.DataGridView();
            this.colCallID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCallFor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lvPark = new System.Windows.Forms.ListView();
            this.colParkArea = new System.Windows.Forms.ColumnHeader();
            this.colParkName = new System.Windows.Forms.ColumnHeader();
            this.colParkNumber = new System.Windows.Forms.ColumnHeader();
            this.tsConsole.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalls)).BeginInit();
            this.SuspendLayout();
            // 
            // tsConsole
            // 
            this.tsConsole.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsHoldCall,
            this.tsRetrieveCall,
            this.tsTransferCall,
            this.tsSplitCall,
            this.tsParkCallAuto,
            this.tsRecordVM,
            this.tsStartChat,
            this.tsWriteMemo,
            this.tsSeparator1,
            this.tsParkWindow,
            this.tsHideLeftWindow});
            this.tsConsole.Location = new System.Drawing.Point(0, 35);
            this.tsConsole.Name = "tsConsole";
            this.tsConsole.Size = new System.Drawing.Size(600, 25);
            this.tsConsole.TabIndex = 0;
            this.tsConsole.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsConsole_ItemClicked);
            // 
            // tsHoldCall
            // 
            this.tsHoldCall.Name = "tsHoldCall";
            this.tsHoldCall.Text = "Hold";
            // 
            // tsRetrieveCall
            // 
            this.tsRetrieveCall.Name = "tsRetrieveCall";
            this.tsRetrieveCall.Text = "Retrieve";
            // 
            // tsTransferCall
            // 
            this.tsTransferCall.Name = "tsTransferCall";
            this.tsTransferCall.Text = "Transfer";
            // 
            // tsSplitCall
            // 
            this.tsSplitCall.Name = "tsSplitCall";
            this.tsSplitCall.Text = "Split";
            // 
            // tsParkCallAuto
            // 
            this.tsParkCallAuto.Name = "tsParkCallAuto";
            this.tsParkCallAuto.Text = "Park";
            // 
            // tsRecordVM
            // 
            this.tsRecordVM.Name = "tsRecordVM";
            this.tsRecordVM.Text = "Record";
            // 
            // tsStartChat
            // 
            this.tsStartChat.Name = "tsStartChat";
            this.tsStartChat.Text = "Chat";
            // 
            // tsWriteMemo
            // 
            this.tsWriteMemo.Name = "tsWriteMemo";
            this.tsWriteMemo.Text = "Memo";
            // 
            // tsParkWindow
            // 
            this.tsParkWindow.CheckOnClick = true;
            this.tsParkWindow.Checked = true;
            this.tsParkWindow.Name = "tsParkWindow";
            this.tsParkWindow.Text = "Park window";
            // 
            // tsHideLeftWindow
            // 
            this.tsHideLeftWindow.Name = "tsHideLeftWindow";
            this.tsHideLeftWindow.Text = "Contacts";
            // 
            // dgvCalls
            // 
            this.dgvCalls.AllowDrop = false;
            this.dgvCalls.AllowUserToAddRows = false;
            this.dgvCalls.AllowUserToDeleteRows = false;
            this.dgvCalls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCalls.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCallID,
            this.colNumber,
            this.colName,
            this.colState,
            this.colCallFor,
            this.colStatus});
            this.dgvCalls.Location = new System.Drawing.Point(0, 62);
            this.dgvCalls.MultiSelect = false;
            this.dgvCalls.Name = "dgvCalls";
            this.dgvCalls.ReadOnly = true;
            this.dgvCalls.RowHeadersVisible = false;
            this.dgvCalls.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCalls.Size = new System.Drawing.Size(420, 300);
            this.dgvCalls.TabIndex = 1;
            this.dgvCalls.SelectionChanged += new System.EventHandler(this.dgvCalls_SelectionChanged);
            this.dgvCalls.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCalls_CellDoubleClick);
            this.dgvCalls.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvCalls_MouseDown);
            // 
            // colCallID
            // 
            this.colCallID.HeaderText = "ID";
            this.colCallID.Name = "colCallID";
            this.colCallID.Visible = false;
            // 
            // colNumber
            // 
            this.colNumber.HeaderText = "Number";
            this.colNumber.Name = "colNumber";
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            // 
            // colState
            // 
            this.colState.HeaderText = "State";
            this.colState.Name = "colState";
            // 
            // colCallFor
            // 
            this.colCallFor.HeaderText = "Call for";
            this.colCallFor.Name = "colCallFor";
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            // 
            // lvPark
            // 
            this.lvPark.AllowDrop = true;
            this.lvPark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvPark.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colParkArea,
            this.colParkName,
            this.colParkNumber});
            this.lvPark.FullRowSelect = true;
            this.lvPark.Location = new System.Drawing.Point(424, 62);
            this.lvPark.Name = "lvPark";
            this.lvPark.Size = new System.Drawing.Size(176, 300);
            this.lvPark.TabIndex = 2;
            this.lvPark.View = System.Windows.Forms.View.Details;
            this.lvPark.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvPark_DragEnter);
            this.lvPark.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvPark_DragDrop);
            // 
            // colParkArea
            // 
            this.colParkArea.Text = "Park";
            this.colParkArea.Width = 40;
            // 
            // colParkName
            // 
            this.colParkName.Text = "Name";
            this.colParkName.Width = 70;
            // 
            // colParkNumber
            // 
            this.colParkNumber.Text = "Number";
            this.colParkNumber.Width = 60;
            // 
            // CConsoleMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 364);
            this.Controls.Add(this.lvPark);
            this.Controls.Add(this.dgvCalls);
            this.Controls.Add(this.tsConsole);
            this.Name = "CConsoleMain";
            this.Text = "Console";
            this.tsConsole.ResumeLayout(false);
            this.tsConsole.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalls)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip tsConsole;
        private System.Windows.Forms.ToolStripButton tsHoldCall;
        private System.Windows.Forms.ToolStripButton tsRetrieveCall;
        private System.Windows.Forms.ToolStripButton tsTransferCall;
        private System.Windows.Forms.ToolStripButton tsSplitCall;
        private System.Windows.Forms.ToolStripButton tsParkCallAuto;
        private System.Windows.Forms.ToolStripButton tsRecordVM;
        private System.Windows.Forms.ToolStripButton tsStartChat;
        private System.Windows.Forms.ToolStripButton tsWriteMemo;
        private System.Windows.Forms.ToolStripSeparator tsSeparator1;
        private System.Windows.Forms.ToolStripButton tsParkWindow;
        private System.Windows.Forms.ToolStripButton tsHideLeftWindow;
        private System.Windows.Forms.DataGridView dgvCalls;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCallID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCallFor;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.ListView lvPark;
        private System.Windows.Forms.ColumnHeader colParkArea;
        private System.Windows.Forms.ColumnHeader colParkName;
        private System.Windows.Forms.ColumnHeader colParkNumber;
    }
}
