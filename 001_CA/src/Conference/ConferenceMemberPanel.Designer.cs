namespace CA.Conference
{
    partial class ConferenceMemberPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConferenceMemberPanel));
            this.pnlEmptySlot = new System.Windows.Forms.Panel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblEmptySlotMsg = new System.Windows.Forms.Label();
            this.pnlNewMember = new System.Windows.Forms.Panel();
            this.lblNewMemberExt = new System.Windows.Forms.Label();
            this.lblNewMemberName = new System.Windows.Forms.Label();
            this.lblJoinMsg = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.picBPhoneStatus2 = new System.Windows.Forms.PictureBox();
            this.pblNewMemberBtn = new System.Windows.Forms.Panel();
            this.btnNotAllowNewMember = new Components.CCustomButton.CustomButton();
            this.btnAllowNewMember = new Components.CCustomButton.CustomButton();
            this.pnlMember = new System.Windows.Forms.Panel();
            this.tblMemberSlot = new System.Windows.Forms.TableLayoutPanel();
            this.lblExtension = new System.Windows.Forms.Label();
            this.tblCallControl = new System.Windows.Forms.TableLayoutPanel();
            this.pnlCallControl = new System.Windows.Forms.Panel();
            this.pnlMemberControl = new System.Windows.Forms.Panel();
            this.tsMemberControl = new Components.CToolStrip.CustomToolStrip();
            this.tsbMute = new System.Windows.Forms.ToolStripButton();
            this.tsbHold = new System.Windows.Forms.ToolStripButton();
            this.tsbNormal = new System.Windows.Forms.ToolStripButton();
            this.btnClose = new Components.CCustomButton.CustomButton();
            this.picBPhoneStatus = new System.Windows.Forms.PictureBox();
            this.lblName = new System.Windows.Forms.Label();
            this.pnlNetworkInfo = new System.Windows.Forms.Panel();
            this.tblLayoutNetworkInfo = new System.Windows.Forms.TableLayoutPanel();
            this.lblDisplayCallFor = new System.Windows.Forms.Label();
            this.lblCallFor = new System.Windows.Forms.Label();
            this.lblOutsideLine = new System.Windows.Forms.Label();
            this.lblDisplayOutsideLine = new System.Windows.Forms.Label();
            this.lblDirectIn = new System.Windows.Forms.Label();
            this.lblDisplayDirectIn = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlEmptySlot.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.pnlNewMember.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBPhoneStatus2)).BeginInit();
            this.pblNewMemberBtn.SuspendLayout();
            this.pnlMember.SuspendLayout();
            this.tblMemberSlot.SuspendLayout();
            this.tblCallControl.SuspendLayout();
            this.pnlCallControl.SuspendLayout();
            this.pnlMemberControl.SuspendLayout();
            this.tsMemberControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBPhoneStatus)).BeginInit();
            this.pnlNetworkInfo.SuspendLayout();
            this.tblLayoutNetworkInfo.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlEmptySlot
            // 
            this.pnlEmptySlot.AllowDrop = true;
            this.pnlEmptySlot.AutoSize = true;
            this.pnlEmptySlot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlEmptySlot.BackColor = System.Drawing.Color.Transparent;
            this.pnlEmptySlot.Controls.Add(this.tableLayoutPanel);
            this.pnlEmptySlot.Location = new System.Drawing.Point(19, 68);
            this.pnlEmptySlot.Margin = new System.Windows.Forms.Padding(1);
            this.pnlEmptySlot.Name = "pnlEmptySlot";
            this.pnlEmptySlot.Size = new System.Drawing.Size(0, 0);
            this.pnlEmptySlot.TabIndex = 1;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AllowDrop = true;
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.14286F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.71429F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.14286F));
            this.tableLayoutPanel.Controls.Add(this.lblEmptySlotMsg, 1, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(0, 0);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // lblEmptySlotMsg
            // 
            this.lblEmptySlotMsg.AllowDrop = true;
            this.lblEmptySlotMsg.AutoSize = true;
            this.lblEmptySlotMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEmptySlotMsg.ForeColor = System.Drawing.Color.Blue;
            this.lblEmptySlotMsg.Location = new System.Drawing.Point(3, 0);
            this.lblEmptySlotMsg.Name = "lblEmptySlotMsg";
            this.lblEmptySlotMsg.Size = new System.Drawing.Size(1, 1);
            this.lblEmptySlotMsg.TabIndex = 0;
            this.lblEmptySlotMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlNewMember
            // 
            this.pnlNewMember.AutoSize = true;
            this.pnlNewMember.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlNewMember.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewMember.Controls.Add(this.lblNewMemberExt);
            this.pnlNewMember.Controls.Add(this.lblNewMemberName);
            this.pnlNewMember.Controls.Add(this.lblJoinMsg);
            this.pnlNewMember.Controls.Add(this.panel2);
            this.pnlNewMember.Controls.Add(this.pblNewMemberBtn);
            this.pnlNewMember.Location = new System.Drawing.Point(85, 67);
            this.pnlNewMember.Margin = new System.Windows.Forms.Padding(1);
            this.pnlNewMember.Name = "pnlNewMember";
            this.pnlNewMember.Size = new System.Drawing.Size(102, 39);
            this.pnlNewMember.TabIndex = 2;
            // 
            // lblNewMemberExt
            // 
            this.lblNewMemberExt.AutoSize = true;
            this.lblNewMemberExt.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNewMemberExt.Location = new System.Drawing.Point(35, 26);
            this.lblNewMemberExt.Name = "lblNewMemberExt";
            this.lblNewMemberExt.Size = new System.Drawing.Size(35, 13);
            this.lblNewMemberExt.TabIndex = 9;
            this.lblNewMemberExt.Text = "label1";
            this.lblNewMemberExt.UseMnemonic = false;
            // 
            // lblNewMemberName
            // 
            this.lblNewMemberName.AutoSize = true;
            this.lblNewMemberName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNewMemberName.Location = new System.Drawing.Point(35, 13);
            this.lblNewMemberName.Name = "lblNewMemberName";
            this.lblNewMemberName.Size = new System.Drawing.Size(35, 13);
            this.lblNewMemberName.TabIndex = 8;
            this.lblNewMemberName.Text = "label1";
            this.lblNewMemberName.UseMnemonic = false;
            // 
            // lblJoinMsg
            // 
            this.lblJoinMsg.AutoSize = true;
            this.lblJoinMsg.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblJoinMsg.Location = new System.Drawing.Point(35, 0);
            this.lblJoinMsg.Name = "lblJoinMsg";
            this.lblJoinMsg.Size = new System.Drawing.Size(35, 13);
            this.lblJoinMsg.TabIndex = 7;
            this.lblJoinMsg.Text = "label1";
            this.lblJoinMsg.UseMnemonic = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.picBPhoneStatus2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(35, 39);
            this.panel2.TabIndex = 6;
            // 
            // picBPhoneStatus2
            // 
            this.picBPhoneStatus2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBPhoneStatus2.Location = new System.Drawing.Point(0, 0);
            this.picBPhoneStatus2.Margin = new System.Windows.Forms.Padding(0);
            this.picBPhoneStatus2.Name = "picBPhoneStatus2";
            this.picBPhoneStatus2.Size = new System.Drawing.Size(35, 39);
            this.picBPhoneStatus2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBPhoneStatus2.TabIndex = 2;
            this.picBPhoneStatus2.TabStop = false;
            // 
            // pblNewMemberBtn
            // 
            this.pblNewMemberBtn.Controls.Add(this.btnNotAllowNewMember);
            this.pblNewMemberBtn.Controls.Add(this.btnAllowNewMember);
            this.pblNewMemberBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.pblNewMemberBtn.Location = new System.Drawing.Point(35, 0);
            this.pblNewMemberBtn.Name = "pblNewMemberBtn";
            this.pblNewMemberBtn.Size = new System.Drawing.Size(67, 39);
            this.pblNewMemberBtn.TabIndex = 0;
            // 
            // btnNotAllowNewMember
            // 
            this.btnNotAllowNewMember.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btnNotAllowNewMember.CBackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btnNotAllowNewMember.CBackColorHover = System.Drawing.Color.FromArgb(120, 120, 120);
            this.btnNotAllowNewMember.CBackColorPress = System.Drawing.Color.FromArgb(225, 225, 225);
            this.btnNotAllowNewMember.CBorderColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.btnNotAllowNewMember.CBorderColorHover = System.Drawing.Color.FromArgb(120, 120, 120);
            this.btnNotAllowNewMember.CBorderColorPress = System.Drawing.Color.FromArgb(120, 120, 120);
            this.btnNotAllowNewMember.CBorderVisible = false;
            this.btnNotAllowNewMember.CDisableBackColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnNotAllowNewMember.CDisableBorderColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.btnNotAllowNewMember.CDisableForeColor = System.Drawing.Color.FromArgb(195, 195, 195);
            this.btnNotAllowNewMember.CDisableVisible = true;
            this.btnNotAllowNewMember.CForceColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNotAllowNewMember.CPaddingText = 0;
            this.btnNotAllowNewMember.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.btnNotAllowNewMember.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNotAllowNewMember.Image = CA.Properties.Resources.close2_nobground;
            this.btnNotAllowNewMember.Location = new System.Drawing.Point(32, 0);
            this.btnNotAllowNewMember.Name = "btnNotAllowNewMember";
            this.btnNotAllowNewMember.Size = new System.Drawing.Size(30, 30);
            this.btnNotAllowNewMember.TabIndex = 1;
            this.btnNotAllowNewMember.UseVisualStyleBackColor = true;
            this.btnNotAllowNewMember.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnAllowNewMember
            // 
            this.btnAllowNewMember.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btnAllowNewMember.CBackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btnAllowNewMember.CBackColorHover = System.Drawing.Color.FromArgb(120, 120, 120);
            this.btnAllowNewMember.CBackColorPress = System.Drawing.Color.FromArgb(225, 225, 225);
            this.btnAllowNewMember.CBorderColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.btnAllowNewMember.CBorderColorHover = System.Drawing.Color.FromArgb(120, 120, 120);
            this.btnAllowNewMember.CBorderColorPress = System.Drawing.Color.FromArgb(120, 120, 120);
            this.btnAllowNewMember.CBorderVisible = false;
            this.btnAllowNewMember.CDisableBackColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnAllowNewMember.CDisableBorderColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.btnAllowNewMember.CDisableForeColor = System.Drawing.Color.FromArgb(195, 195, 195);
            this.btnAllowNewMember.CDisableVisible = true;
            this.btnAllowNewMember.CForceColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnAllowNewMember.CPaddingText = 0;
            this.btnAllowNewMember.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.btnAllowNewMember.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnAllowNewMember.Image = CA.Properties.Resources.yes_nobground;
            this.btnAllowNewMember.Location = new System.Drawing.Point(0, 0);
            this.btnAllowNewMember.Name = "btnAllowNewMember";
            this.btnAllowNewMember.Size = new System.Drawing.Size(30, 30);
            this.btnAllowNewMember.TabIndex = 0;
            this.btnAllowNewMember.UseVisualStyleBackColor = true;
            this.btnAllowNewMember.Click += new System.EventHandler(this.btnAllowNewMember_Click);
            // 
            // pnlMember
            // 
            this.pnlMember.AutoSize = true;
            this.pnlMember.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlMember.BackColor = System.Drawing.Color.Transparent;
            this.pnlMember.Controls.Add(this.tblMemberSlot);
            this.pnlMember.Location = new System.Drawing.Point(1, 1);
            this.pnlMember.Margin = new System.Windows.Forms.Padding(1);
            this.pnlMember.Name = "pnlMember";
            this.pnlMember.Size = new System.Drawing.Size(422, 60);
            this.pnlMember.TabIndex = 3;
            // 
            // tblMemberSlot
            // 
            this.tblMemberSlot.AutoSize = true;
            this.tblMemberSlot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblMemberSlot.ColumnCount = 4;
            this.tblMemberSlot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tblMemberSlot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tblMemberSlot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tblMemberSlot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblMemberSlot.Controls.Add(this.lblExtension, 1, 1);
            this.tblMemberSlot.Controls.Add(this.tblCallControl, 3, 0);
            this.tblMemberSlot.Controls.Add(this.picBPhoneStatus, 0, 0);
            this.tblMemberSlot.Controls.Add(this.lblName, 1, 0);
            this.tblMemberSlot.Controls.Add(this.pnlNetworkInfo, 2, 0);
            this.tblMemberSlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMemberSlot.Location = new System.Drawing.Point(0, 0);
            this.tblMemberSlot.Margin = new System.Windows.Forms.Padding(0);
            this.tblMemberSlot.Name = "tblMemberSlot";
            this.tblMemberSlot.RowCount = 3;
            this.tblMemberSlot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblMemberSlot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblMemberSlot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblMemberSlot.Size = new System.Drawing.Size(422, 60);
            this.tblMemberSlot.TabIndex = 0;
            // 
            // lblExtension
            // 
            this.lblExtension.AutoEllipsis = true;
            this.lblExtension.AutoSize = true;
            this.lblExtension.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExtension.Location = new System.Drawing.Point(38, 20);
            this.lblExtension.Name = "lblExtension";
            this.lblExtension.Size = new System.Drawing.Size(106, 20);
            this.lblExtension.TabIndex = 14;
            this.lblExtension.Text = "Phone";
            this.lblExtension.UseMnemonic = false;
            // 
            // tblCallControl
            // 
            this.tblCallControl.AutoSize = true;
            this.tblCallControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblCallControl.ColumnCount = 1;
            this.tblCallControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblCallControl.Controls.Add(this.pnlCallControl, 0, 0);
            this.tblCallControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.tblCallControl.Location = new System.Drawing.Point(317, 0);
            this.tblCallControl.Margin = new System.Windows.Forms.Padding(0);
            this.tblCallControl.Name = "tblCallControl";
            this.tblCallControl.RowCount = 1;
            this.tblMemberSlot.SetRowSpan(this.tblCallControl, 3);
            this.tblCallControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblCallControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tblCallControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tblCallControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tblCallControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tblCallControl.Size = new System.Drawing.Size(105, 60);
            this.tblCallControl.TabIndex = 11;
            // 
            // pnlCallControl
            // 
            this.pnlCallControl.Controls.Add(this.pnlMemberControl);
            this.pnlCallControl.Controls.Add(this.btnClose);
            this.pnlCallControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlCallControl.Location = new System.Drawing.Point(0, 1);
            this.pnlCallControl.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.pnlCallControl.Name = "pnlCallControl";
            this.pnlCallControl.Size = new System.Drawing.Size(105, 59);
            this.pnlCallControl.TabIndex = 0;
            // 
            // pnlMemberControl
            // 
            this.pnlMemberControl.Controls.Add(this.tsMemberControl);
            this.pnlMemberControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMemberControl.Location = new System.Drawing.Point(0, 35);
            this.pnlMemberControl.Name = "pnlMemberControl";
            this.pnlMemberControl.Size = new System.Drawing.Size(105, 24);
            this.pnlMemberControl.TabIndex = 2;
            // 
            // tsMemberControl
            // 
            this.tsMemberControl.ClickThrough = false;
            this.tsMemberControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsMemberControl.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMemberControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbMute,
            this.tsbHold,
            this.tsbNormal});
            this.tsMemberControl.Location = new System.Drawing.Point(0, 0);
            this.tsMemberControl.Name = "tsMemberControl";
            this.tsMemberControl.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsMemberControl.Size = new System.Drawing.Size(105, 24);
            this.tsMemberControl.TabIndex = 0;
            this.tsMemberControl.Text = "customToolStrip1";
            this.tsMemberControl.TS_BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tsMemberControl.TS_BorderColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.tsMemberControl.TS_ColorDisable = System.Drawing.Color.Gray;
            this.tsMemberControl.TS_ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tsMemberControl.TS_PressColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.tsMemberControl.TS_SelectedColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.tsMemberControl.Visible = false;
            // 
            // tsbMute
            // 
            this.tsbMute.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tsbMute.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMute.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tsbMute.Image = ((System.Drawing.Image)(resources.GetObject("tsbMute.Image")));
            this.tsbMute.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMute.Name = "tsbMute";
            this.tsbMute.Size = new System.Drawing.Size(23, 21);
            this.tsbMute.Text = "toolStripButton1";
            this.tsbMute.Click += new System.EventHandler(this.ToolStripButton_Click);
            // 
            // tsbHold
            // 
            this.tsbHold.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tsbHold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHold.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tsbHold.Image = ((System.Drawing.Image)(resources.GetObject("tsbHold.Image")));
            this.tsbHold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHold.Name = "tsbHold";
            this.tsbHold.Size = new System.Drawing.Size(23, 21);
            this.tsbHold.Text = "toolStripButton2";
            this.tsbHold.Click += new System.EventHandler(this.ToolStripButton_Click);
            // 
            // tsbNormal
            // 
            this.tsbNormal.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tsbNormal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNormal.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tsbNormal.Image = ((System.Drawing.Image)(resources.GetObject("tsbNormal.Image")));
            this.tsbNormal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNormal.Name = "tsbNormal";
            this.tsbNormal.Size = new System.Drawing.Size(23, 21);
            this.tsbNormal.Text = "toolStripButton3";
            this.tsbNormal.Click += new System.EventHandler(this.ToolStripButton_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btnClose.CBackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btnClose.CBackColorHover = System.Drawing.Color.FromArgb(120, 120, 120);
            this.btnClose.CBackColorPress = System.Drawing.Color.FromArgb(225, 225, 225);
            this.btnClose.CBorderColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.btnClose.CBorderColorHover = System.Drawing.Color.FromArgb(120, 120, 120);
            this.btnClose.CBorderColorPress = System.Drawing.Color.FromArgb(120, 120, 120);
            this.btnClose.CBorderVisible = false;
            this.btnClose.CDisableBackColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnClose.CDisableBorderColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.btnClose.CDisableForeColor = System.Drawing.Color.FromArgb(195, 195, 195);
            this.btnClose.CDisableVisible = false;
            this.btnClose.CForceColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClose.CPaddingText = 0;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClose.Image = CA.Properties.Resources.close2_nobground;
            this.btnClose.Location = new System.Drawing.Point(70, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(32, 32);
            this.btnClose.TabIndex = 0;
            this.btnClose.Tag = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // picBPhoneStatus
            // 
            this.picBPhoneStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBPhoneStatus.Location = new System.Drawing.Point(0, 0);
            this.picBPhoneStatus.Margin = new System.Windows.Forms.Padding(0);
            this.picBPhoneStatus.Name = "picBPhoneStatus";
            this.tblMemberSlot.SetRowSpan(this.picBPhoneStatus, 3);
            this.picBPhoneStatus.Size = new System.Drawing.Size(35, 60);
            this.picBPhoneStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBPhoneStatus.TabIndex = 1;
            this.picBPhoneStatus.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.AutoEllipsis = true;
            this.lblName.AutoSize = true;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Location = new System.Drawing.Point(38, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(106, 20);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblName.UseMnemonic = false;
            // 
            // pnlNetworkInfo
            // 
            this.pnlNetworkInfo.Controls.Add(this.tblLayoutNetworkInfo);
            this.pnlNetworkInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNetworkInfo.Location = new System.Drawing.Point(150, 3);
            this.pnlNetworkInfo.Name = "pnlNetworkInfo";
            this.tblMemberSlot.SetRowSpan(this.pnlNetworkInfo, 3);
            this.pnlNetworkInfo.Size = new System.Drawing.Size(163, 54);
            this.pnlNetworkInfo.TabIndex = 13;
            // 
            // tblLayoutNetworkInfo
            // 
            this.tblLayoutNetworkInfo.AutoSize = true;
            this.tblLayoutNetworkInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblLayoutNetworkInfo.ColumnCount = 2;
            this.tblLayoutNetworkInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayoutNetworkInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutNetworkInfo.Controls.Add(this.lblDisplayCallFor, 0, 2);
            this.tblLayoutNetworkInfo.Controls.Add(this.lblCallFor, 1, 2);
            this.tblLayoutNetworkInfo.Controls.Add(this.lblOutsideLine, 1, 1);
            this.tblLayoutNetworkInfo.Controls.Add(this.lblDisplayOutsideLine, 0, 1);
            this.tblLayoutNetworkInfo.Controls.Add(this.lblDirectIn, 1, 0);
            this.tblLayoutNetworkInfo.Controls.Add(this.lblDisplayDirectIn, 0, 0);
            this.tblLayoutNetworkInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutNetworkInfo.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutNetworkInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayoutNetworkInfo.Name = "tblLayoutNetworkInfo";
            this.tblLayoutNetworkInfo.RowCount = 4;
            this.tblLayoutNetworkInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutNetworkInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutNetworkInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutNetworkInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutNetworkInfo.Size = new System.Drawing.Size(163, 54);
            this.tblLayoutNetworkInfo.TabIndex = 13;
            this.tblLayoutNetworkInfo.Visible = false;
            // 
            // lblDisplayCallFor
            // 
            this.lblDisplayCallFor.AutoEllipsis = true;
            this.lblDisplayCallFor.AutoSize = true;
            this.lblDisplayCallFor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDisplayCallFor.Location = new System.Drawing.Point(3, 26);
            this.lblDisplayCallFor.Name = "lblDisplayCallFor";
            this.lblDisplayCallFor.Size = new System.Drawing.Size(69, 13);
            this.lblDisplayCallFor.TabIndex = 14;
            this.lblDisplayCallFor.Text = "Call For:";
            this.lblDisplayCallFor.Visible = false;
            // 
            // lblCallFor
            // 
            this.lblCallFor.AutoEllipsis = true;
            this.lblCallFor.AutoSize = true;
            this.lblCallFor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCallFor.Location = new System.Drawing.Point(78, 26);
            this.lblCallFor.Name = "lblCallFor";
            this.lblCallFor.Size = new System.Drawing.Size(82, 13);
            this.lblCallFor.TabIndex = 15;
            this.lblCallFor.Text = "CDC";
            this.lblCallFor.UseMnemonic = false;
            this.lblCallFor.Visible = false;
            // 
            // lblOutsideLine
            // 
            this.lblOutsideLine.AutoEllipsis = true;
            this.lblOutsideLine.AutoSize = true;
            this.lblOutsideLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOutsideLine.Location = new System.Drawing.Point(78, 13);
            this.lblOutsideLine.Name = "lblOutsideLine";
            this.lblOutsideLine.Size = new System.Drawing.Size(82, 13);
            this.lblOutsideLine.TabIndex = 14;
            this.lblOutsideLine.Text = "NTT(2)";
            this.lblOutsideLine.UseMnemonic = false;
            this.lblOutsideLine.Visible = false;
            // 
            // lblDisplayOutsideLine
            // 
            this.lblDisplayOutsideLine.AutoEllipsis = true;
            this.lblDisplayOutsideLine.AutoSize = true;
            this.lblDisplayOutsideLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDisplayOutsideLine.Location = new System.Drawing.Point(3, 13);
            this.lblDisplayOutsideLine.Name = "lblDisplayOutsideLine";
            this.lblDisplayOutsideLine.Size = new System.Drawing.Size(69, 13);
            this.lblDisplayOutsideLine.TabIndex = 13;
            this.lblDisplayOutsideLine.Text = "Outside Line:";
            this.lblDisplayOutsideLine.Visible = false;
            // 
            // lblDirectIn
            // 
            this.lblDirectIn.AutoEllipsis = true;
            this.lblDirectIn.AutoSize = true;
            this.lblDirectIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDirectIn.Location = new System.Drawing.Point(78, 0);
            this.lblDirectIn.Name = "lblDirectIn";
            this.lblDirectIn.Size = new System.Drawing.Size(82, 13);
            this.lblDirectIn.TabIndex = 13;
            this.lblDirectIn.Text = "TALVINIX";
            this.lblDirectIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDirectIn.UseMnemonic = false;
            this.lblDirectIn.Visible = false;
            // 
            // lblDisplayDirectIn
            // 
            this.lblDisplayDirectIn.AutoEllipsis = true;
            this.lblDisplayDirectIn.AutoSize = true;
            this.lblDisplayDirectIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDisplayDirectIn.Location = new System.Drawing.Point(3, 0);
            this.lblDisplayDirectIn.Name = "lblDisplayDirectIn";
            this.lblDisplayDirectIn.Size = new System.Drawing.Size(69, 13);
            this.lblDisplayDirectIn.TabIndex = 12;
            this.lblDisplayDirectIn.Text = "Direct In:";
            this.lblDisplayDirectIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDisplayDirectIn.Visible = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.pnlMember, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(424, 62);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // ConferenceMemberPanel
            // 
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.pnlNewMember);
            this.Controls.Add(this.pnlEmptySlot);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "ConferenceMemberPanel";
            this.Size = new System.Drawing.Size(424, 107);
            this.Tag = "MemberSlot";
            this.Load += new System.EventHandler(this.ConferenceMemberPanel_Load);
            this.pnlEmptySlot.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.pnlNewMember.ResumeLayout(false);
            this.pnlNewMember.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBPhoneStatus2)).EndInit();
            this.pblNewMemberBtn.ResumeLayout(false);
            this.pnlMember.ResumeLayout(false);
            this.pnlMember.PerformLayout();
            this.tblMemberSlot.ResumeLayout(false);
            this.tblMemberSlot.PerformLayout();
            this.tblCallControl.ResumeLayout(false);
            this.pnlCallControl.ResumeLayout(false);
            this.pnlMemberControl.ResumeLayout(false);
            this.pnlMemberControl.PerformLayout();
            this.tsMemberControl.ResumeLayout(false);
            this.tsMemberControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBPhoneStatus)).EndInit();
            this.pnlNetworkInfo.ResumeLayout(false);
            this.pnlNetworkInfo.PerformLayout();
            this.tblLayoutNetworkInfo.ResumeLayout(false);
            this.tblLayoutNetworkInfo.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel pnlEmptySlot;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel pnlNewMember;
        private System.Windows.Forms.Panel pblNewMemberBtn;
        public Components.CCustomButton.CustomButton btnNotAllowNewMember;
        public Components.CCustomButton.CustomButton btnAllowNewMember;
        private System.Windows.Forms.Panel pnlMember;
        private System.Windows.Forms.TableLayoutPanel tblMemberSlot;
        private System.Windows.Forms.TableLayoutPanel tblCallControl;
        private System.Windows.Forms.Panel pnlCallControl;
        public Components.CCustomButton.CustomButton btnClose;
        public System.Windows.Forms.PictureBox picBPhoneStatus;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblNewMemberExt;
        private System.Windows.Forms.Label lblNewMemberName;
        private System.Windows.Forms.Label lblJoinMsg;
        private System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.PictureBox picBPhoneStatus2;
        private System.Windows.Forms.Label lblEmptySlotMsg;
        private System.Windows.Forms.Label lblDisplayDirectIn;
        private System.Windows.Forms.Panel pnlNetworkInfo;
        private System.Windows.Forms.TableLayoutPanel tblLayoutNetworkInfo;
        private System.Windows.Forms.Label lblDisplayOutsideLine;
        private System.Windows.Forms.Label lblDisplayCallFor;
        private System.Windows.Forms.Label lblDirectIn;
        private System.Windows.Forms.Label lblOutsideLine;
        private System.Windows.Forms.Label lblCallFor;
        private System.Windows.Forms.Label lblExtension;
        private System.Windows.Forms.Panel pnlMemberControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Components.CToolStrip.CustomToolStrip tsMemberControl;
        private System.Windows.Forms.ToolStripButton tsbMute;
        private System.Windows.Forms.ToolStripButton tsbHold;
        private System.Windows.Forms.ToolStripButton tsbNormal;
    }
}
