namespace CA.CallControl
{
    partial class CCallControl_IncomingCall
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
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblCallStatus = new System.Windows.Forms.Label();
            this.lblContactName = new System.Windows.Forms.Label();
            this.lblCallExtension = new System.Windows.Forms.Label();
            this.callFor = new System.Windows.Forms.Label();
            this.lblCallFor = new System.Windows.Forms.Label();
            this.directIn = new System.Windows.Forms.Label();
            this.lblDirectIn = new System.Windows.Forms.Label();
            this.outsideLine = new System.Windows.Forms.Label();
            this.lblCOLine = new System.Windows.Forms.Label();
            this.tsArrIncoming = new Components.CToolStrip.CustomToolStrip();
            this.tsArrAnswer = new System.Windows.Forms.ToolStripButton();
            this.tsArrHangUp = new System.Windows.Forms.ToolStripButton();
            this.tsArrStartChat = new System.Windows.Forms.ToolStripButton();
            this.tsArrOpenDoor = new System.Windows.Forms.ToolStripButton();
            this.pnlMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tsArrIncoming.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tableLayoutPanel1);
            this.pnlMain.Controls.Add(this.tsArrIncoming);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(300, 190);
            this.pnlMain.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblCallStatus, 0, 0);
            this.tableLayoutPanel1.SetColumnSpan(this.lblCallStatus, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblContactName, 0, 1);
            this.tableLayoutPanel1.SetColumnSpan(this.lblContactName, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCallExtension, 0, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.lblCallExtension, 2);
            this.tableLayoutPanel1.Controls.Add(this.callFor, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCallFor, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.directIn, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblDirectIn, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.outsideLine, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblCOLine, 1, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblCallStatus
            // 
            this.lblCallStatus.AutoSize = true;
            this.lblCallStatus.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblCallStatus.Name = "lblCallStatus";
            this.lblCallStatus.TabIndex = 1;
            // 
            // lblContactName
            // 
            this.lblContactName.AutoSize = true;
            this.lblContactName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.TabIndex = 2;
            this.lblContactName.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 10F, System.Drawing.FontStyle.Bold);
            // 
            // lblCallExtension
            // 
            this.lblCallExtension.AutoSize = true;
            this.lblCallExtension.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblCallExtension.Name = "lblCallExtension";
            this.lblCallExtension.TabIndex = 3;
            // 
            // callFor
            // 
            this.callFor.AutoSize = true;
            this.callFor.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.callFor.Name = "callFor";
            this.callFor.TabIndex = 4;
            this.callFor.Text = "Call for";
            // 
            // lblCallFor
            // 
            this.lblCallFor.AutoSize = true;
            this.lblCallFor.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblCallFor.Name = "lblCallFor";
            this.lblCallFor.TabIndex = 5;
            // 
            // directIn
            // 
            this.directIn.AutoSize = true;
            this.directIn.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.directIn.Name = "directIn";
            this.directIn.TabIndex = 6;
            this.directIn.Text = "Direct In";
            // 
            // lblDirectIn
            // 
            this.lblDirectIn.AutoSize = true;
            this.lblDirectIn.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblDirectIn.Name = "lblDirectIn";
            this.lblDirectIn.TabIndex = 7;
            // 
            // outsideLine
            // 
            this.outsideLine.AutoSize = true;
            this.outsideLine.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.outsideLine.Name = "outsideLine";
            this.outsideLine.TabIndex = 8;
            this.outsideLine.Text = "Outside Line";
            // 
            // lblCOLine
            // 
            this.lblCOLine.AutoSize = true;
            this.lblCOLine.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblCOLine.Name = "lblCOLine";
            this.lblCOLine.TabIndex = 9;
            // 
            // tsArrIncoming
            // 
            this.tsArrIncoming.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsArrIncoming.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsArrIncoming.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsArrIncoming.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsArrAnswer,
            this.tsArrHangUp,
            this.tsArrStartChat,
            this.tsArrOpenDoor});
            this.tsArrIncoming.Name = "tsArrIncoming";
            this.tsArrIncoming.TabIndex = 1;
            // 
            // tsArrAnswer
            // 
            this.tsArrAnswer.Name = "tsArrAnswer";
            this.tsArrAnswer.Text = "Answer";
            this.tsArrAnswer.Click += new System.EventHandler(this.tsArrCallFunction_Click);
            // 
            // tsArrHangUp
            // 
            this.tsArrHangUp.Name = "tsArrHangUp";
            this.tsArrHangUp.Text = "Hang Up";
            this.tsArrHangUp.Click += new System.EventHandler(this.tsArrCallFunction_Click);
            // 
            // tsArrStartChat
            // 
            this.tsArrStartChat.Name = "tsArrStartChat";
            this.tsArrStartChat.Text = "Start Chat";
            this.tsArrStartChat.Click += new System.EventHandler(this.tsArrCallFunction_Click);
            this.tsArrStartChat.Visible = false;
            // 
            // tsArrOpenDoor
            // 
            this.tsArrOpenDoor.Name = "tsArrOpenDoor";
            this.tsArrOpenDoor.Text = "Open Door";
            this.tsArrOpenDoor.Click += new System.EventHandler(this.tsArrCallFunction_Click);
            this.tsArrOpenDoor.Visible = false;
            // 
            // CCallControl_IncomingCall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 225);
            this.Controls.Add(this.pnlMain);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.CShowHideTitleBar = true;
            this.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "CCallControl_IncomingCall";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Incoming Call";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CCallControl_IncomingCall_FormClosed);
            this.VisibleChanged += new System.EventHandler(this.CCallControl_IncomingCall_VisibleChanged);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tsArrIncoming.ResumeLayout(false);
            this.tsArrIncoming.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblCallStatus;
        private System.Windows.Forms.Label lblContactName;
        private System.Windows.Forms.Label lblCallExtension;
        private System.Windows.Forms.Label callFor;
        private System.Windows.Forms.Label lblCallFor;
        private System.Windows.Forms.Label directIn;
        private System.Windows.Forms.Label lblDirectIn;
        private System.Windows.Forms.Label outsideLine;
        private System.Windows.Forms.Label lblCOLine;
        private Components.CToolStrip.CustomToolStrip tsArrIncoming;
        private System.Windows.Forms.ToolStripButton tsArrAnswer;
        private System.Windows.Forms.ToolStripButton tsArrHangUp;
        private System.Windows.Forms.ToolStripButton tsArrStartChat;
        private System.Windows.Forms.ToolStripButton tsArrOpenDoor;
    }
}
