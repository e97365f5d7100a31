namespace CA.CallControl
{
    partial class CCallControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.gbCallerInfo = new System.Windows.Forms.GroupBox();
            this.pnlCallerInfoContent = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pbCallStatus = new System.Windows.Forms.PictureBox();
            this.lblCallStatus = new System.Windows.Forms.Label();
            this.lblContactName = new System.Windows.Forms.Label();
            this.lblCallExtension = new System.Windows.Forms.Label();
            this.callFor = new System.Windows.Forms.Label();
            this.lblCallFor = new System.Windows.Forms.Label();
            this.directIn = new System.Windows.Forms.Label();
            this.lblDirectIn = new System.Windows.Forms.Label();
            this.outsideLine = new System.Windows.Forms.Label();
            this.lblCOLine = new System.Windows.Forms.Label();
            this.lblCallDuration = new System.Windows.Forms.Label();
            this.duration = new System.Windows.Forms.Label();
            this.lblCallID = new System.Windows.Forms.Label();
            this.btnCompact = new Components.CCustomButton.CustomButton();
            this.tsOpCallControl = new Components.CToolStrip.CustomToolStrip();
            this.tsSmallIcon = new Components.CToolStrip.CustomToolStrip();
            this.tsHangUp = new System.Windows.Forms.ToolStripButton();
            this.tsRetrieveCall = new System.Windows.Forms.ToolStripButton();
            this.tsHoldCall = new System.Windows.Forms.ToolStripButton();
            this.tsTransferCall = new System.Windows.Forms.ToolStripButton();
            this.tsMakeConference = new System.Windows.Forms.ToolStripButton();
            this.tsParkCallAuto = new System.Windows.Forms.ToolStripButton();
            this.tsParkCallManual = new System.Windows.Forms.ToolStripButton();
            this.tsTransferVM = new System.Windows.Forms.ToolStripButton();
            this.tsRecordVM = new System.Windows.Forms.ToolStripButton();
            this.tsSendDTMF = new System.Windows.Forms.ToolStripButton();
            this.tsSendFlash = new System.Windows.Forms.ToolStripButton();
            this.tsSplitCall = new System.Windows.Forms.ToolStripButton();
            this.tsWriteMemo = new System.Windows.Forms.ToolStripButton();
            this.tsSetCallBack = new System.Windows.Forms.ToolStripButton();
            this.tsWaitSendCallWaiting = new System.Windows.Forms.ToolStripButton();
            this.tsLeaveMessageWaiting = new System.Windows.Forms.ToolStripButton();
            this.tsCallByOverride = new System.Windows.Forms.ToolStripButton();
            this.tsListenIn = new System.Windows.Forms.ToolStripButton();
            this.tsOverride = new System.Windows.Forms.ToolStripButton();
            this.tsTakeOver = new System.Windows.Forms.ToolStripButton();
            this.tsStartChat = new System.Windows.Forms.ToolStripButton();
            this.tsOpenDoor = new System.Windows.Forms.ToolStripButton();
            this.tsb_hangup = new System.Windows.Forms.ToolStripButton();
            this.tsb_retrieveCall = new System.Windows.Forms.ToolStripButton();
            this.tsb_holdCall = new System.Windows.Forms.ToolStripButton();
            this.tsb_transferCall = new System.Windows.Forms.ToolStripButton();
            this.tsb_makeConference = new System.Windows.Forms.ToolStripButton();
            this.tsb_autoParkCall = new System.Windows.Forms.ToolStripButton();
            this.tsb_manualParkCall = new System.Windows.Forms.ToolStripButton();
            this.tsb_transferVM = new System.Windows.Forms.ToolStripButton();
            this.tsb_recordVM = new System.Windows.Forms.ToolStripButton();
            this.tsb_SendDTMF = new System.Windows.Forms.ToolStripButton();
            this.tsb_sendFlash = new System.Windows.Forms.ToolStripButton();
            this.tsb_splitCall = new System.Windows.Forms.ToolStripButton();
            this.tsb_writeMemo = new System.Windows.Forms.ToolStripButton();
            this.tsb_SetCallBack = new System.Windows.Forms.ToolStripButton();
            this.tsb_callwaiting = new System.Windows.Forms.ToolStripButton();
            this.tsb_leaveMessageWaiting = new System.Windows.Forms.ToolStripButton();
            this.tsb_callbyOverride = new System.Windows.Forms.ToolStripButton();
            this.tsb_listenIn = new System.Windows.Forms.ToolStripButton();
            this.tsb_conferenceOverride = new System.Windows.Forms.ToolStripButton();
            this.tsb_takeOver = new System.Windows.Forms.ToolStripButton();
            this.tsb_startChat = new System.Windows.Forms.ToolStripButton();
            this.tsb_openDoor = new System.Windows.Forms.ToolStripButton();
            this.timerCallDuration = new System.Windows.Forms.Timer(this.components);
            this.timerBlinking = new System.Windows.Forms.Timer(this.components);
            this.timerGetOutlook = new System.Windows.Forms.Timer(this.components);
            this.toolTipCallControl = new System.Windows.Forms.ToolTip(this.components);
            this.ttips_button = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.gbCallerInfo.SuspendLayout();
            this.pnlCallerInfoContent.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCallStatus)).BeginInit();
            this.tsOpCallControl.SuspendLayout();
            this.tsSmallIcon.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tableLayoutPanel3);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 35);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(300, 365);
            this.pnlMain.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.gbCallerInfo, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnCompact, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.tsOpCallControl, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.tsSmallIcon, 0, 3);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(300, 365);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // gbCallerInfo
            // 
            this.gbCallerInfo.AutoSize = true;
            this.gbCallerInfo.Controls.Add(this.pnlCallerInfoContent);
            this.gbCallerInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCallerInfo.Location = new System.Drawing.Point(3, 3);
            this.gbCallerInfo.Name = "gbCallerInfo";
            this.gbCallerInfo.Size = new System.Drawing.Size(294, 160);
            this.gbCallerInfo.TabIndex = 0;
            this.gbCallerInfo.TabStop = false;
            // 
            // pnlCallerInfoContent
            // 
            this.pnlCallerInfoContent.AutoSize = true;
            this.pnlCallerInfoContent.Controls.Add(this.tableLayoutPanel2);
            this.pnlCallerInfoContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCallerInfoContent.Location = new System.Drawing.Point(3, 16);
            this.pnlCallerInfoContent.Name = "pnlCallerInfoContent";
            this.pnlCallerInfoContent.Size = new System.Drawing.Size(288, 141);
            this.pnlCallerInfoContent.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.pbCallStatus, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblCallStatus, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblContactName, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblCallExtension, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.callFor, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.lblCallFor, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.directIn, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.lblDirectIn, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.outsideLine, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.lblCOLine, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.lblCallDuration, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.duration, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.lblCallID, 0, 7);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 8;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.SetColumnSpan(this.lblContactName, 2);
            this.tableLayoutPanel2.SetColumnSpan(this.lblCallExtension, 2);
            this.tableLayoutPanel2.SetColumnSpan(this.lblCallID, 2);
            this.tableLayoutPanel2.Size = new System.Drawing.Size(288, 141);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // pbCallStatus
            // 
            this.pbCallStatus.Location = new System.Drawing.Point(3, 3);
            this.pbCallStatus.Name = "pbCallStatus";
            this.pbCallStatus.Size = new System.Drawing.Size(24, 24);
            this.pbCallStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCallStatus.TabIndex = 0;
            this.pbCallStatus.TabStop = false;
            // 
            // lblCallStatus
            // 
            this.lblCallStatus.AutoSize = true;
            this.lblCallStatus.Name = "lblCallStatus";
            this.lblCallStatus.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblCallStatus.TabIndex = 1;
            // 
            // lblContactName
            // 
            this.lblContactName.AutoSize = true;
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblContactName.TabIndex = 2;
            // 
            // lblCallExtension
            // 
            this.lblCallExtension.AutoSize = true;
            this.lblCallExtension.Name = "lblCallExtension";
            this.lblCallExtension.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblCallExtension.TabIndex = 3;
            // 
            // callFor
            // 
            this.callFor.AutoSize = true;
            this.callFor.Name = "callFor";
            this.callFor.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.callFor.TabIndex = 4;
            // 
            // lblCallFor
            // 
            this.lblCallFor.AutoSize = true;
            this.lblCallFor.Name = "lblCallFor";
            this.lblCallFor.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblCallFor.TabIndex = 5;
            // 
            // directIn
            // 
            this.directIn.AutoSize = true;
            this.directIn.Name = "directIn";
            this.directIn.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.directIn.TabIndex = 6;
            // 
            // lblDirectIn
            // 
            this.lblDirectIn.AutoSize = true;
            this.lblDirectIn.Name = "lblDirectIn";
            this.lblDirectIn.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblDirectIn.TabIndex = 7;
            // 
            // outsideLine
            // 
            this.outsideLine.AutoSize = true;
            this.outsideLine.Name = "outsideLine";
            this.outsideLine.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.outsideLine.TabIndex = 8;
            // 
            // lblCOLine
            // 
            this.lblCOLine.AutoSize = true;
            this.lblCOLine.Name = "lblCOLine";
            this.lblCOLine.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblCOLine.TabIndex = 9;
            // 
            // lblCallDuration
            // 
            this.lblCallDuration.AutoSize = true;
            this.lblCallDuration.Name = "lblCallDuration";
            this.lblCallDuration.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblCallDuration.TabIndex = 10;
            // 
            // duration
            // 
            this.duration.AutoSize = true;
            this.duration.Name = "duration";
            this.duration.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.duration.TabIndex = 11;
            this.duration.Text = "00:00:00";
            // 
            // lblCallID
            // 
            this.lblCallID.AutoSize = true;
            this.lblCallID.Name = "lblCallID";
            this.lblCallID.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblCallID.TabIndex = 12;
            this.lblCallID.Visible = false;
            // 
            // btnCompact
            // 
            this.btnCompact.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCompact.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCompact.FlatAppearance.BorderSize = 0;
            this.btnCompact.Name = "btnCompact";
            this.btnCompact.Size = new System.Drawing.Size(24, 24);
            this.btnCompact.TabIndex = 1;
            this.btnCompact.UseVisualStyleBackColor = true;
            this.btnCompact.Visible = false;
            this.btnCompact.Click += new System.EventHandler(this.btnCompact_Click);
            // 
            // tsOpCallControl
            // 
            this.tsOpCallControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsOpCallControl.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsOpCallControl.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsOpCallControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsHangUp,
            this.tsRetrieveCall,
            this.tsHoldCall,
            this.tsTransferCall,
            this.tsMakeConference,
            this.tsParkCallAuto,
            this.tsParkCallManual,
            this.tsTransferVM,
            this.tsRecordVM,
            this.tsSendDTMF,
            this.tsSendFlash,
            this.tsSplitCall,
            this.tsWriteMemo,
            this.tsSetCallBack,
            this.tsWaitSendCallWaiting,
            this.tsLeaveMessageWaiting,
            this.tsCallByOverride,
            this.tsListenIn,
            this.tsOverride,
            this.tsTakeOver,
            this.tsStartChat,
            this.tsOpenDoor});
            this.tsOpCallControl.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tsOpCallControl.Name = "tsOpCallControl";
            this.tsOpCallControl.Size = new System.Drawing.Size(294, 150);
            this.tsOpCallControl.TabIndex = 2;
            // 
            // tsSmallIcon
            // 
            this.tsSmallIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsSmallIcon.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsSmallIcon.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsSmallIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_hangup,
            this.tsb_retrieveCall,
            this.tsb_holdCall,
            this.tsb_transferCall,
            this.tsb_makeConference,
            this.tsb_autoParkCall,
            this.tsb_manualParkCall,
            this.tsb_transferVM,
            this.tsb_recordVM,
            this.tsb_SendDTMF,
            this.tsb_sendFlash,
            this.tsb_splitCall,
            this.tsb_writeMemo,
            this.tsb_SetCallBack,
            this.tsb_callwaiting,
            this.tsb_leaveMessageWaiting,
            this.tsb_callbyOverride,
            this.tsb_listenIn,
            this.tsb_conferenceOverride,
            this.tsb_takeOver,
            this.tsb_startChat,
            this.tsb_openDoor});
            this.tsSmallIcon.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.tsSmallIcon.Name = "tsSmallIcon";
            this.tsSmallIcon.Size = new System.Drawing.Size(294, 60);
            this.tsSmallIcon.TabIndex = 3;
            this.tsSmallIcon.Visible = false;
            // 
            // tsHangUp
            // 
            this.tsHangUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsHangUp.Name = "tsHangUp";
            this.tsHangUp.Text = "Hang Up";
            this.tsHangUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsHangUp.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsRetrieveCall
            // 
            this.tsRetrieveCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsRetrieveCall.Name = "tsRetrieveCall";
            this.tsRetrieveCall.Text = "Retrieve";
            this.tsRetrieveCall.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsRetrieveCall.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsHoldCall
            // 
            this.tsHoldCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsHoldCall.Name = "tsHoldCall";
            this.tsHoldCall.Text = "Hold";
            this.tsHoldCall.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsHoldCall.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsTransferCall
            // 
            this.tsTransferCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsTransferCall.Name = "tsTransferCall";
            this.tsTransferCall.Text = "Transfer";
            this.tsTransferCall.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsTransferCall.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsTransferCall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tsTransferCall_MouseDown);
            this.tsTransferCall.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tsTransferCall_MouseMove);
            this.tsTransferCall.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tsTransferCall_MouseUp);
            // 
            // tsMakeConference
            // 
            this.tsMakeConference.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsMakeConference.Name = "tsMakeConference";
            this.tsMakeConference.Text = "Conference";
            this.tsMakeConference.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsMakeConference.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsParkCallAuto
            // 
            this.tsParkCallAuto.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsParkCallAuto.Name = "tsParkCallAuto";
            this.tsParkCallAuto.Text = "Park (Auto)";
            this.tsParkCallAuto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsParkCallAuto.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsParkCallManual
            // 
            this.tsParkCallManual.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsParkCallManual.Name = "tsParkCallManual";
            this.tsParkCallManual.Text = "Park (Manual)";
            this.tsParkCallManual.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsParkCallManual.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsTransferVM
            // 
            this.tsTransferVM.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsTransferVM.Name = "tsTransferVM";
            this.tsTransferVM.Text = "Transfer to Voice Mail";
            this.tsTransferVM.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsTransferVM.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsRecordVM
            // 
            this.tsRecordVM.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsRecordVM.Name = "tsRecordVM";
            this.tsRecordVM.Text = "Record to Voice Mail";
            this.tsRecordVM.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsRecordVM.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsSendDTMF
            // 
            this.tsSendDTMF.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsSendDTMF.Name = "tsSendDTMF";
            this.tsSendDTMF.Text = "Send Tone (DTMF)";
            this.tsSendDTMF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsSendDTMF.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsSendFlash
            // 
            this.tsSendFlash.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsSendFlash.Name = "tsSendFlash";
            this.tsSendFlash.Text = "Send Flash (EFA)";
            this.tsSendFlash.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsSendFlash.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsSplitCall
            // 
            this.tsSplitCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsSplitCall.Name = "tsSplitCall";
            this.tsSplitCall.Text = "Split";
            this.tsSplitCall.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsSplitCall.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsWriteMemo
            // 
            this.tsWriteMemo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsWriteMemo.Name = "tsWriteMemo";
            this.tsWriteMemo.Text = "Write Memo";
            this.tsWriteMemo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsWriteMemo.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsSetCallBack
            // 
            this.tsSetCallBack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsSetCallBack.Name = "tsSetCallBack";
            this.tsSetCallBack.Text = "Set Call Back";
            this.tsSetCallBack.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsSetCallBack.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsWaitSendCallWaiting
            // 
            this.tsWaitSendCallWaiting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsWaitSendCallWaiting.Name = "tsWaitSendCallWaiting";
            this.tsWaitSendCallWaiting.Text = "Call Waiting Tone";
            this.tsWaitSendCallWaiting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsWaitSendCallWaiting.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsLeaveMessageWaiting
            // 
            this.tsLeaveMessageWaiting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsLeaveMessageWaiting.Name = "tsLeaveMessageWaiting";
            this.tsLeaveMessageWaiting.Text = "Leave Message Waiting";
            this.tsLeaveMessageWaiting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsLeaveMessageWaiting.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsCallByOverride
            // 
            this.tsCallByOverride.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsCallByOverride.Name = "tsCallByOverride";
            this.tsCallByOverride.Text = "Call by Override";
            this.tsCallByOverride.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsCallByOverride.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsListenIn
            // 
            this.tsListenIn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsListenIn.Name = "tsListenIn";
            this.tsListenIn.Text = "Listen In";
            this.tsListenIn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsListenIn.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsOverride
            // 
            this.tsOverride.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsOverride.Name = "tsOverride";
            this.tsOverride.Text = "Override (Conference)";
            this.tsOverride.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsOverride.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsTakeOver
            // 
            this.tsTakeOver.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsTakeOver.Name = "tsTakeOver";
            this.tsTakeOver.Text = "Take Over";
            this.tsTakeOver.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsTakeOver.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsStartChat
            // 
            this.tsStartChat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsStartChat.Name = "tsStartChat";
            this.tsStartChat.Text = "Start Chat";
            this.tsStartChat.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsStartChat.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsOpenDoor
            // 
            this.tsOpenDoor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsOpenDoor.Name = "tsOpenDoor";
            this.tsOpenDoor.Text = "Open Door";
            this.tsOpenDoor.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsOpenDoor.Click += new System.EventHandler(this.CallFunction_Click);
            // 
            // tsb_hangup
            // 
            this.tsb_hangup.AutoToolTip = false;
            this.tsb_hangup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_hangup.Name = "tsb_hangup";
            this.tsb_hangup.Text = "Hang Up";
            this.tsb_hangup.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_hangup.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_retrieveCall
            // 
            this.tsb_retrieveCall.AutoToolTip = false;
            this.tsb_retrieveCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_retrieveCall.Name = "tsb_retrieveCall";
            this.tsb_retrieveCall.Text = "Retrieve";
            this.tsb_retrieveCall.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_retrieveCall.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_holdCall
            // 
            this.tsb_holdCall.AutoToolTip = false;
            this.tsb_holdCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_holdCall.Name = "tsb_holdCall";
            this.tsb_holdCall.Text = "Hold";
            this.tsb_holdCall.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_holdCall.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_transferCall
            // 
            this.tsb_transferCall.AutoToolTip = false;
            this.tsb_transferCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_transferCall.Name = "tsb_transferCall";
            this.tsb_transferCall.Text = "Transfer";
            this.tsb_transferCall.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_transferCall.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_makeConference
            // 
            this.tsb_makeConference.AutoToolTip = false;
            this.tsb_makeConference.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_makeConference.Name = "tsb_makeConference";
            this.tsb_makeConference.Text = "Conference";
            this.tsb_makeConference.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_makeConference.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_autoParkCall
            // 
            this.tsb_autoParkCall.AutoToolTip = false;
            this.tsb_autoParkCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_autoParkCall.Name = "tsb_autoParkCall";
            this.tsb_autoParkCall.Text = "Park (Auto)";
            this.tsb_autoParkCall.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_autoParkCall.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_manualParkCall
            // 
            this.tsb_manualParkCall.AutoToolTip = false;
            this.tsb_manualParkCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_manualParkCall.Name = "tsb_manualParkCall";
            this.tsb_manualParkCall.Text = "Park (Manual)";
            this.tsb_manualParkCall.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_manualParkCall.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_transferVM
            // 
            this.tsb_transferVM.AutoToolTip = false;
            this.tsb_transferVM.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_transferVM.Name = "tsb_transferVM";
            this.tsb_transferVM.Text = "Transfer to Voice Mail";
            this.tsb_transferVM.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_transferVM.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_recordVM
            // 
            this.tsb_recordVM.AutoToolTip = false;
            this.tsb_recordVM.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_recordVM.Name = "tsb_recordVM";
            this.tsb_recordVM.Text = "Record to Voice Mail";
            this.tsb_recordVM.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_recordVM.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_SendDTMF
            // 
            this.tsb_SendDTMF.AutoToolTip = false;
            this.tsb_SendDTMF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_SendDTMF.Name = "tsb_SendDTMF";
            this.tsb_SendDTMF.Text = "Send Tone (DTMF)";
            this.tsb_SendDTMF.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_SendDTMF.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_sendFlash
            // 
            this.tsb_sendFlash.AutoToolTip = false;
            this.tsb_sendFlash.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_sendFlash.Name = "tsb_sendFlash";
            this.tsb_sendFlash.Text = "Send Flash (EFA)";
            this.tsb_sendFlash.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_sendFlash.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_splitCall
            // 
            this.tsb_splitCall.AutoToolTip = false;
            this.tsb_splitCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_splitCall.Name = "tsb_splitCall";
            this.tsb_splitCall.Text = "Split";
            this.tsb_splitCall.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_splitCall.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_writeMemo
            // 
            this.tsb_writeMemo.AutoToolTip = false;
            this.tsb_writeMemo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_writeMemo.Name = "tsb_writeMemo";
            this.tsb_writeMemo.Text = "Write Memo";
            this.tsb_writeMemo.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_writeMemo.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_SetCallBack
            // 
            this.tsb_SetCallBack.AutoToolTip = false;
            this.tsb_SetCallBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_SetCallBack.Name = "tsb_SetCallBack";
            this.tsb_SetCallBack.Text = "Set Call Back";
            this.tsb_SetCallBack.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_SetCallBack.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_callwaiting
            // 
            this.tsb_callwaiting.AutoToolTip = false;
            this.tsb_callwaiting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_callwaiting.Name = "tsb_callwaiting";
            this.tsb_callwaiting.Text = "Call Waiting Tone";
            this.tsb_callwaiting.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_callwaiting.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_leaveMessageWaiting
            // 
            this.tsb_leaveMessageWaiting.AutoToolTip = false;
            this.tsb_leaveMessageWaiting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_leaveMessageWaiting.Name = "tsb_leaveMessageWaiting";
            this.tsb_leaveMessageWaiting.Text = "Leave Message Waiting";
            this.tsb_leaveMessageWaiting.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_leaveMessageWaiting.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_callbyOverride
            // 
            this.tsb_callbyOverride.AutoToolTip = false;
            this.tsb_callbyOverride.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_callbyOverride.Name = "tsb_callbyOverride";
            this.tsb_callbyOverride.Text = "Call by Override";
            this.tsb_callbyOverride.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_callbyOverride.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_listenIn
            // 
            this.tsb_listenIn.AutoToolTip = false;
            this.tsb_listenIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_listenIn.Name = "tsb_listenIn";
            this.tsb_listenIn.Text = "Listen In";
            this.tsb_listenIn.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_listenIn.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_conferenceOverride
            // 
            this.tsb_conferenceOverride.AutoToolTip = false;
            this.tsb_conferenceOverride.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_conferenceOverride.Name = "tsb_conferenceOverride";
            this.tsb_conferenceOverride.Text = "Override (Conference)";
            this.tsb_conferenceOverride.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_conferenceOverride.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_takeOver
            // 
            this.tsb_takeOver.AutoToolTip = false;
            this.tsb_takeOver.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_takeOver.Name = "tsb_takeOver";
            this.tsb_takeOver.Text = "Take Over";
            this.tsb_takeOver.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_takeOver.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_startChat
            // 
            this.tsb_startChat.AutoToolTip = false;
            this.tsb_startChat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_startChat.Name = "tsb_startChat";
            this.tsb_startChat.Text = "Start Chat";
            this.tsb_startChat.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_startChat.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // tsb_openDoor
            // 
            this.tsb_openDoor.AutoToolTip = false;
            this.tsb_openDoor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_openDoor.Name = "tsb_openDoor";
            this.tsb_openDoor.Text = "Open Door";
            this.tsb_openDoor.Click += new System.EventHandler(this.CallFunction_Click);
            this.tsb_openDoor.MouseEnter += new System.EventHandler(this.CallItem_MouseEnter);
            // 
            // timerCallDuration
            // 
            this.timerCallDuration.Interval = 1000;
            this.timerCallDuration.Tick += new System.EventHandler(this.timerCallDuration_tick);
            // 
            // timerBlinking
            // 
            this.timerBlinking.Interval = 500;
            this.timerBlinking.Tick += new System.EventHandler(this.timerBlinking_tick);
            // 
            // timerGetOutlook
            // 
            this.timerGetOutlook.Interval = 1000;
            this.timerGetOutlook.Tick += new System.EventHandler(this.timerGetOutlook_Tick);
            // 
            // CCallControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 400);
            this.Controls.Add(this.pnlMain);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.CShowHideTitleBar = true;
            this.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "CCallControl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Call";
            this.Activated += new System.EventHandler(this.CCallControl_Activated);
            this.Deactivate += new System.EventHandler(this.CCallControl_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CCallControl_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CCallControl_FormClosed);
            this.Load += new System.EventHandler(this.CCallControl_Load);
            this.LocationChanged += new System.EventHandler(this.CCallControl_LocationChanged);
            this.GotFocus += new System.EventHandler(this.CCallControl_GotFocus);
            this.pnlMain.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.gbCallerInfo.ResumeLayout(false);
            this.gbCallerInfo.PerformLayout();
            this.pnlCallerInfoContent.ResumeLayout(false);
            this.pnlCallerInfoContent.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCallStatus)).EndInit();
            this.tsOpCallControl.ResumeLayout(false);
            this.tsOpCallControl.PerformLayout();
            this.tsSmallIcon.ResumeLayout(false);
            this.tsSmallIcon.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.GroupBox gbCallerInfo;
        private System.Windows.Forms.Panel pnlCallerInfoContent;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.PictureBox pbCallStatus;
        private System.Windows.Forms.Label lblCallStatus;
        private System.Windows.Forms.Label lblContactName;
        private System.Windows.Forms.Label lblCallExtension;
        private System.Windows.Forms.Label callFor;
        private System.Windows.Forms.Label lblCallFor;
        private System.Windows.Forms.Label directIn;
        private System.Windows.Forms.Label lblDirectIn;
        private System.Windows.Forms.Label outsideLine;
        private System.Windows.Forms.Label lblCOLine;
        private System.Windows.Forms.Label lblCallDuration;
        private System.Windows.Forms.Label duration;
        private System.Windows.Forms.Label lblCallID;
        private Components.CCustomButton.CustomButton btnCompact;
        private Components.CToolStrip.CustomToolStrip tsOpCallControl;
        private Components.CToolStrip.CustomToolStrip tsSmallIcon;
        private System.Windows.Forms.ToolStripButton tsHangUp;
        private System.Windows.Forms.ToolStripButton tsRetrieveCall;
        private System.Windows.Forms.ToolStripButton tsHoldCall;
        private System.Windows.Forms.ToolStripButton tsTransferCall;
        private System.Windows.Forms.ToolStripButton tsMakeConference;
        private System.Windows.Forms.ToolStripButton tsParkCallAuto;
        private System.Windows.Forms.ToolStripButton tsParkCallManual;
        private System.Windows.Forms.ToolStripButton tsTransferVM;
        private System.Windows.Forms.ToolStripButton tsRecordVM;
        private System.Windows.Forms.ToolStripButton tsSendDTMF;
        private System.Windows.Forms.ToolStripButton tsSendFlash;
        private System.Windows.Forms.ToolStripButton tsSplitCall;
        private System.Windows.Forms.ToolStripButton tsWriteMemo;
        private System.Windows.Forms.ToolStripButton tsSetCallBack;
        private System.Windows.Forms.ToolStripButton tsWaitSendCallWaiting;
        private System.Windows.Forms.ToolStripButton tsLeaveMessageWaiting;
        private System.Windows.Forms.ToolStripButton tsCallByOverride;
        private System.Windows.Forms.ToolStripButton tsListenIn;
        private System.Windows.Forms.ToolStripButton tsOverride;
        private System.Windows.Forms.ToolStripButton tsTakeOver;
        private System.Windows.Forms.ToolStripButton tsStartChat;
        private System.Windows.Forms.ToolStripButton tsOpenDoor;
        private System.Windows.Forms.ToolStripButton tsb_hangup;
        private System.Windows.Forms.ToolStripButton tsb_retrieveCall;
        private System.Windows.Forms.ToolStripButton tsb_holdCall;
        private System.Windows.Forms.ToolStripButton tsb_transferCall;
        private System.Windows.Forms.ToolStripButton tsb_makeConference;
        private System.Windows.Forms.ToolStripButton tsb_autoParkCall;
        private System.Windows.Forms.ToolStripButton tsb_manualParkCall;
        private System.Windows.Forms.ToolStripButton tsb_transferVM;
        private System.Windows.Forms.ToolStripButton tsb_recordVM;
        private System.Windows.Forms.ToolStripButton tsb_SendDTMF;
        private System.Windows.Forms.ToolStripButton tsb_sendFlash;
        private System.Windows.Forms.ToolStripButton tsb_splitCall;
        private System.Windows.Forms.ToolStripButton tsb_writeMemo;
        private System.Windows.Forms.ToolStripButton tsb_SetCallBack;
        private System.Windows.Forms.ToolStripButton tsb_callwaiting;
        private System.Windows.Forms.ToolStripButton tsb_leaveMessageWaiting;
        private System.Windows.Forms.ToolStripButton tsb_callbyOverride;
        private System.Windows.Forms.ToolStripButton tsb_listenIn;
        private System.Windows.Forms.ToolStripButton tsb_conferenceOverride;
        private System.Windows.Forms.ToolStripButton tsb_takeOver;
        private System.Windows.Forms.ToolStripButton tsb_startChat;
        private System.Windows.Forms.ToolStripButton tsb_openDoor;
        private System.Windows.Forms.Timer timerCallDuration;
        private System.Windows.Forms.Timer timerBlinking;
        private System.Windows.Forms.Timer timerGetOutlook;
        private System.Windows.Forms.ToolTip toolTipCallControl;
        private System.Windows.Forms.ToolTip ttips_button;
    }
}
