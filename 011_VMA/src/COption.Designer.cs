namespace VMA
{
    partial class COption
    {
        /// <summary>
        /// COption を再初期化します
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(COption));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Logon and Security");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Incomplete Call Handling");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Notification Schedule");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Notification Parameters", new System.Windows.Forms.TreeNode[] {
            treeNode3});
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Auto Forwarding");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("E-mail Options");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Personal Custom Service");
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlLogonSecurity = new System.Windows.Forms.Panel();
            this.lblLogon = new System.Windows.Forms.Label();
            this.grpLogoutTimer = new System.Windows.Forms.GroupBox();
            this.cmbLogoutTimer = new System.Windows.Forms.ComboBox();
            this.grpPassword = new System.Windows.Forms.GroupBox();
            this.chkAutoLogin = new System.Windows.Forms.CheckBox();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.btnChangePassword = new System.Windows.Forms.Button();
            this.lblVerifyPassword = new System.Windows.Forms.Label();
            this.txtVerifyPassword = new System.Windows.Forms.TextBox();
            this.txtMbxNo = new System.Windows.Forms.TextBox();
            this.lblMbxNo = new System.Windows.Forms.Label();
            this.tabIncompleteCallHandling = new System.Windows.Forms.TabControl();
            this.tabNoAnswer = new System.Windows.Forms.TabPage();
            this.lblRangeA = new System.Windows.Forms.Label();
            this.txtServiceNoA = new System.Windows.Forms.TextBox();
            this.lblServiceNoA = new System.Windows.Forms.Label();
            this.chkTransferCustomA = new System.Windows.Forms.CheckBox();
            this.chkReturnTopA = new System.Windows.Forms.CheckBox();
            this.chkTransferOperatorA = new System.Windows.Forms.CheckBox();
            this.chkNotifyOwnerA = new System.Windows.Forms.CheckBox();
            this.chkPageOwnerA = new System.Windows.Forms.CheckBox();
            this.chkTransferExtA = new System.Windows.Forms.CheckBox();
            this.chkLeaveMessageA = new System.Windows.Forms.CheckBox();
            this.tabBusy = new System.Windows.Forms.TabPage();
            this.lblRangeB = new System.Windows.Forms.Label();
            this.txtServiceNoB = new System.Windows.Forms.TextBox();
            this.lblServiceNoB = new System.Windows.Forms.Label();
            this.chkTransferCustomB = new System.Windows.Forms.CheckBox();
            this.chkReturnTopB = new System.Windows.Forms.CheckBox();
            this.chkTransferOperatorB = new System.Windows.Forms.CheckBox();
            this.chkNotifyOwnerB = new System.Windows.Forms.CheckBox();
            this.chkPageOwnerB = new System.Windows.Forms.CheckBox();
            this.chkTransferExtB = new System.Windows.Forms.CheckBox();
            this.chkLeaveMessageB = new System.Windows.Forms.CheckBox();
            this.pnlNotificationParameters = new System.Windows.Forms.Panel();
            this.lblNotificationParameters = new System.Windows.Forms.Label();
            this.grpDeviceNotification = new System.Windows.Forms.GroupBox();
            this.rdNo = new System.Windows.Forms.RadioButton();
            this.rdYes = new System.Windows.Forms.RadioButton();
            this.pnlNotification = new System.Windows.Forms.Panel();
            this.grpCallbackMode = new System.Windows.Forms.GroupBox();
            this.cmbCallbackMode = new System.Windows.Forms.ComboBox();
            this.grpTimer = new System.Windows.Forms.GroupBox();
            this.lblInterval3 = new System.Windows.Forms.Label();
            this.lblInterval2 = new System.Windows.Forms.Label();
            this.txtInterval3 = new System.Windows.Forms.TextBox();
            this.txtInterval2 = new System.Windows.Forms.TextBox();
            this.txtInterval1 = new System.Windows.Forms.TextBox();
            this.txtStartDelay = new System.Windows.Forms.TextBox();
            this.lblInterval1 = new System.Windows.Forms.Label();
            this.lblStartDelay = new System.Windows.Forms.Label();
            this.grpWaitingLamp = new System.Windows.Forms.GroupBox();
            this.rdDisable = new System.Windows.Forms.RadioButton();
            this.rdEnable = new System.Windows.Forms.RadioButton();
            this.tabDevice = new System.Windows.Forms.TabControl();
            this.tabDevice1 = new System.Windows.Forms.TabPage();
            this.pnlDevice = new System.Windows.Forms.Panel();
            this.pnlContinuous = new System.Windows.Forms.Panel();
            this.grpDeviceType = new System.Windows.Forms.GroupBox();
            this.cmbDeviceType = new System.Windows.Forms.ComboBox();
            this.grpNotificationType = new System.Windows.Forms.GroupBox();
            this.cmbNotificationType = new System.Windows.Forms.ComboBox();
            this.lblNoAnswerDelay = new System.Windows.Forms.Label();
            this.lblBusyDelay = new System.Windows.Forms.Label();
            this.txtNoAnswerDelay = new System.Windows.Forms.TextBox();
            this.txtBusyDelay = new System.Windows.Forms.TextBox();
            this.txtRetries = new System.Windows.Forms.TextBox();
            this.txtDialNo = new System.Windows.Forms.TextBox();
            this.lblRetries = new System.Windows.Forms.Label();
            this.lblDialNumber = new System.Windows.Forms.Label();
            this.tabSchedule = new System.Windows.Forms.TabControl();
            this.tabScheduleSun = new System.Windows.Forms.TabPage();
            this.pnlSchedule = new System.Windows.Forms.Panel();
            this.rdNone = new System.Windows.Forms.RadioButton();
            this.rdBoth = new System.Windows.Forms.RadioButton();
            this.rdOne = new System.Windows.Forms.RadioButton();
            this.pnlTimeFrame = new System.Windows.Forms.Panel();
            this.dtEnd1 = new VMA.CTimeUpDown();
            this.dtStart1 = new VMA.CTimeUpDown();
            this.pnlBoth = new System.Windows.Forms.Panel();
            this.dtEnd2 = new VMA.CTimeUpDown();
            this.dtStart2 = new VMA.CTimeUpDown();
            this.lblEnd2 = new System.Windows.Forms.Label();
            this.lblStart2 = new System.Windows.Forms.Label();
            this.lblTimeFrame2 = new System.Windows.Forms.Label();
            this.lblEnd1 = new System.Windows.Forms.Label();
            this.lblStart1 = new System.Windows.Forms.Label();
            this.lblTimeFrame1 = new System.Windows.Forms.Label();
            this.tfNotification = new VMA.CTimeFrame();
            this.tabScheduleMon = new System.Windows.Forms.TabPage();
            this.tabScheduleTue = new System.Windows.Forms.TabPage();
            this.tabScheduleWed = new System.Windows.Forms.TabPage();
            this.tabScheduleThu = new System.Windows.Forms.TabPage();
            this.tabScheduleFri = new System.Windows.Forms.TabPage();
            this.tabScheduleSat = new System.Windows.Forms.TabPage();
            this.grpUseMode = new System.Windows.Forms.GroupBox();
            this.rdScheduled = new System.Windows.Forms.RadioButton();
            this.rdNotUse = new System.Windows.Forms.RadioButton();
            this.rdContinuously = new System.Windows.Forms.RadioButton();
            this.tabDevice2 = new System.Windows.Forms.TabPage();
            this.tabDevice3 = new System.Windows.Forms.TabPage();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlAutoForwarding = new System.Windows.Forms.Panel();
            this.lblAutoForwarding = new System.Windows.Forms.Label();
            this.grpActive = new System.Windows.Forms.GroupBox();
            this.rdActiveNo = new System.Windows.Forms.RadioButton();
            this.rdActiveYes = new System.Windows.Forms.RadioButton();
            this.pnlIsActive = new System.Windows.Forms.Panel();
            this.grpForwardingMode = new System.Windows.Forms.GroupBox();
            this.rdCopy = new System.Windows.Forms.RadioButton();
            this.rdMove = new System.Windows.Forms.RadioButton();
            this.grpDelayTime = new System.Windows.Forms.GroupBox();
            this.tudDelay = new VMA.CTimeUpDown();
            this.lblDelayTime = new System.Windows.Forms.Label();
            this.grpMbxNo = new System.Windows.Forms.GroupBox();
            this.txtAFMbxNo = new System.Windows.Forms.TextBox();
            this.pnlEmailOptions = new System.Windows.Forms.Panel();
            this.lblEmailOptions = new System.Windows.Forms.Label();
            this.pnlEmailEnable = new System.Windows.Forms.Panel();
            this.grpAttachVoice = new System.Windows.Forms.GroupBox();
            this.rdVoiceDisable = new System.Windows.Forms.RadioButton();
            this.rdVoiceEnable = new System.Windows.Forms.RadioButton();
            this.grpEmailAdd = new System.Windows.Forms.GroupBox();
            this.lblEmailAdd = new System.Windows.Forms.Label();
            this.txtEmailAdd = new System.Windows.Forms.TextBox();
            this.grpUsername = new System.Windows.Forms.GroupBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.grpEmailSchedule = new System.Windows.Forms.GroupBox();
            this.tabEmailSchedule = new System.Windows.Forms.TabControl();
            this.tabEmailSun = new System.Windows.Forms.TabPage();
            this.pnlEmailSchedule = new System.Windows.Forms.Panel();
            this.tfEmail = new VMA.CTimeFrame();
            this.pnlScheduled = new System.Windows.Forms.Panel();
            this.dtEnd = new VMA.CTimeUpDown();
            this.dtStart = new VMA.CTimeUpDown();
            this.chkReversal = new System.Windows.Forms.CheckBox();
            this.lblEnd = new System.Windows.Forms.Label();
            this.lblStart = new System.Windows.Forms.Label();
            this.lblTimeFrame = new System.Windows.Forms.Label();
            this.chkDelete = new System.Windows.Forms.CheckBox();
            this.rdEmailScheduled = new System.Windows.Forms.RadioButton();
            this.rdEmailAllDay = new System.Windows.Forms.RadioButton();
            this.rdEmailNotUse = new System.Windows.Forms.RadioButton();
            this.tabEmailMon = new System.Windows.Forms.TabPage();
            this.tabEmailTue = new System.Windows.Forms.TabPage();
            this.tabEmailWed = new System.Windows.Forms.TabPage();
            this.tabEmailThu = new System.Windows.Forms.TabPage();
            this.tabEmailFri = new System.Windows.Forms.TabPage();
            this.tabEmailSat = new System.Windows.Forms.TabPage();
            this.grpSendEmail = new System.Windows.Forms.GroupBox();
            this.rdEmailDisable = new System.Windows.Forms.RadioButton();
            this.rdEmailEnable = new System.Windows.Forms.RadioButton();
            this.cmbNoInput = new System.Windows.Forms.ComboBox();
            this.grpKeyAssignment = new System.Windows.Forms.GroupBox();
            this.lblNotes = new System.Windows.Forms.Label();
            this.lblInfoIcon = new System.Windows.Forms.Label();
            this.tblKeyAssignment = new System.Windows.Forms.TableLayoutPanel();
            this.cmbValKey7 = new System.Windows.Forms.ComboBox();
            this.cmbValKey8 = new System.Windows.Forms.ComboBox();
            this.cmbValKey9 = new System.Windows.Forms.ComboBox();
            this.cmbValKey0 = new System.Windows.Forms.ComboBox();
            this.cmbValKey5 = new System.Windows.Forms.ComboBox();
            this.cmbValKey6 = new System.Windows.Forms.ComboBox();
            this.cmbOpKey0 = new System.Windows.Forms.ComboBox();
            this.lblKey = new System.Windows.Forms.Label();
            this.lblOperation = new System.Windows.Forms.Label();
            this.lblValue = new System.Windows.Forms.Label();
            this.lblKey3 = new System.Windows.Forms.Label();
            this.lblKey4 = new System.Windows.Forms.Label();
            this.lblKey5 = new System.Windows.Forms.Label();
            this.lblKey6 = new System.Windows.Forms.Label();
            this.lblKey7 = new System.Windows.Forms.Label();
            this.lblKey8 = new System.Windows.Forms.Label();
            this.lblKey9 = new System.Windows.Forms.Label();
            this.lblKey0 = new System.Windows.Forms.Label();
            this.cmbOpKey3 = new System.Windows.Forms.ComboBox();
            this.cmbOpKey4 = new System.Windows.Forms.ComboBox();
            this.cmbOpKey5 = new System.Windows.Forms.ComboBox();
            this.cmbOpKey6 = new System.Windows.Forms.ComboBox();
            this.cmbOpKey7 = new System.Windows.Forms.ComboBox();
            this.cmbOpKey8 = new System.Windows.Forms.ComboBox();
            this.cmbOpKey9 = new System.Windows.Forms.ComboBox();
            this.cmbValKey3 = new System.Windows.Forms.ComboBox();
            this.cmbValKey4 = new System.Windows.Forms.ComboBox();
            this.grpOutsideNumbers = new System.Windows.Forms.GroupBox();
            this.txtOutNo4 = new System.Windows.Forms.TextBox();
            this.lblOutNo4 = new System.Windows.Forms.Label();
            this.txtOutNo3 = new System.Windows.Forms.TextBox();
            this.lblOutNo3 = new System.Windows.Forms.Label();
            this.txtOutNo2 = new System.Windows.Forms.TextBox();
            this.lblOutNo2 = new System.Windows.Forms.Label();
            this.txtOutNo1 = new System.Windows.Forms.TextBox();
            this.lblOutNo1 = new System.Windows.Forms.Label();
            this.pnlPersonalCustomService = new System.Windows.Forms.Panel();
            this.grpNoInput = new System.Windows.Forms.GroupBox();
            this.lblPersonalCustomService = new System.Windows.Forms.Label();
            this.pnlNotificationSchedule = new System.Windows.Forms.Panel();
            this.pnlIncompleteCallHandling = new System.Windows.Forms.Panel();
            this.lblIncompleteCallHandling = new System.Windows.Forms.Label();
            this.tvOptions = new System.Windows.Forms.TreeView();
            this.pnlLogonSecurity.SuspendLayout();
            this.grpLogoutTimer.SuspendLayout();
            this.grpPassword.SuspendLayout();
            this.tabIncompleteCallHandling.SuspendLayout();
            this.tabNoAnswer.SuspendLayout();
            this.tabBusy.SuspendLayout();
            this.pnlNotificationParameters.SuspendLayout();
            this.grpDeviceNotification.SuspendLayout();
            this.pnlNotification.SuspendLayout();
            this.grpCallbackMode.SuspendLayout();
            this.grpTimer.SuspendLayout();
            this.grpWaitingLamp.SuspendLayout();
            this.tabDevice.SuspendLayout();
            this.tabDevice1.SuspendLayout();
            this.pnlDevice.SuspendLayout();
            this.pnlContinuous.SuspendLayout();
            this.grpDeviceType.SuspendLayout();
            this.grpNotificationType.SuspendLayout();
            this.tabSchedule.SuspendLayout();
            this.tabScheduleSun.SuspendLayout();
            this.pnlSchedule.SuspendLayout();
            this.pnlTimeFrame.SuspendLayout();
            this.pnlBoth.SuspendLayout();
            this.grpUseMode.SuspendLayout();
            this.pnlAutoForwarding.SuspendLayout();
            this.grpActive.SuspendLayout();
            this.pnlIsActive.SuspendLayout();
            this.grpForwardingMode.SuspendLayout();
            this.grpDelayTime.SuspendLayout();
            this.grpMbxNo.SuspendLayout();
            this.pnlEmailOptions.SuspendLayout();
            this.pnlEmailEnable.SuspendLayout();
            this.grpAttachVoice.SuspendLayout();
            this.grpEmailAdd.SuspendLayout();
            this.grpUsername.SuspendLayout();
            this.grpEmailSchedule.SuspendLayout();
            this.tabEmailSchedule.SuspendLayout();
            this.tabEmailSun.SuspendLayout();
            this.pnlEmailSchedule.SuspendLayout();
            this.pnlScheduled.SuspendLayout();
            this.grpSendEmail.SuspendLayout();
            this.grpKeyAssignment.SuspendLayout();
            this.tblKeyAssignment.SuspendLayout();
            this.grpOutsideNumbers.SuspendLayout();
            this.pnlPersonalCustomService.SuspendLayout();
            this.grpNoInput.SuspendLayout();
            this.pnlNotificationSchedule.SuspendLayout();
            this.pnlIncompleteCallHandling.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(178, RTRY_CNT);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(159, 19);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Mailbox Parameters";
            // 
            // pnlLogonSecurity
            // 
            this.pnlLogonSecurity.Controls.Add(this.lblLogon);
            this.pnlLogonSecurity.Controls.Add(this.grpLogoutTimer);
            this.pnlLogonSecurity.Controls.Add(this.grpPassword);
            this.pnlLogonSecurity.Controls.Add(this.txtMbxNo);
            this.pnlLogonSecurity.Controls.Add(this.lblMbxNo);
            this.pnlLogonSecurity.Location = new System.Drawing.Point(178, 35);
            this.pnlLogonSecurity.Name = "pnlLogonSecurity";
            this.pnlLogonSecurity.Size = new System.Drawing.Size(460, 520);
            this.pnlLogonSecurity.TabIndex = 2;
            // 
            // lblLogon
            // 
            this.lblLogon.Location = new System.Drawing.Point(3, 271);
            this.lblLogon.Name = "lblLogon";
            this.lblLogon.Size = new System.Drawing.Size(439, 100);
            this.lblLogon.TabIndex = 16;
            this.lblLogon.Text = resources.GetString("lblLogon.Text");
            // 
            // grpLogoutTimer
            // 
            this.grpLogoutTimer.Controls.Add(this.cmbLogoutTimer);
            this.grpLogoutTimer.Location = new System.Drawing.Point(3, 215);
            this.grpLogoutTimer.Name = "grpLogoutTimer";
            this.grpLogoutTimer.Size = new System.Drawing.Size(271, EMAIL_ADR);
            this.grpLogoutTimer.TabIndex = NOANS_DLY;
            this.grpLogoutTimer.TabStop = false;
            this.grpLogoutTimer.Text = "Automatically Logout by Timer for Phone Assistant";
            // 
            // cmbLogoutTimer
            // 
            this.cmbLogoutTimer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogoutTimer.FormattingEnabled = true;
            this.cmbLogoutTimer.Items.AddRange(new object[] {
            "30 seconds",
            "1 min",
            "3 min",
            "5 min",
            "10 min",
            "30 min",
            "Limitless"});
            this.cmbLogoutTimer.Location = new System.Drawing.Point(8, 19);
            this.cmbLogoutTimer.Name = "cmbLogoutTimer";
            this.cmbLogoutTimer.Size = new System.Drawing.Size(107, 22);
            this.cmbLogoutTimer.TabIndex = 0;
            // 
            // grpPassword
            // 
            this.grpPassword.Controls.Add(this.chkAutoLogin);
            this.grpPassword.Controls.Add(this.txtNewPassword);
            this.grpPassword.Controls.Add(this.lblNewPassword);
            this.grpPassword.Controls.Add(this.btnChangePassword);
            this.grpPassword.Controls.Add(this.lblVerifyPassword);
            this.grpPassword.Controls.Add(this.txtVerifyPassword);
            this.grpPassword.Location = new System.Drawing.Point(3, AFWD_DLY);
            this.grpPassword.Name = "grpPassword";
            this.grpPassword.Size = new System.Drawing.Size(271, 163);
            this.grpPassword.TabIndex = BUSY_DLY;
            this.grpPassword.TabStop = false;
            this.grpPassword.Text = "Password Setting";
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.AutoSize = true;
            this.chkAutoLogin.Location = new System.Drawing.Point(8, 139);
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.Size = new System.Drawing.Size(115, 18);
            this.chkAutoLogin.TabIndex = RTRY_CNT;
            this.chkAutoLogin.Text = "Automatically login";
            this.chkAutoLogin.UseVisualStyleBackColor = true;
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Location = new System.Drawing.Point(8, 36);
            this.txtNewPassword.MaxLength = 16;
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.ShortcutsEnabled = false;
            this.txtNewPassword.Size = new System.Drawing.Size(107, 20);
            this.txtNewPassword.TabIndex = 9;
            this.txtNewPassword.UseSystemPasswordChar = true;
            this.txtNewPassword.Enter += new System.EventHandler(this.txtPassword_Enter);
            this.txtNewPassword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtNumberBox_MouseDown);
            this.txtNewPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumberBox_KeyPress);
            this.txtNewPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumberBox_KeyDown);
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.AutoSize = true;
            this.lblNewPassword.Location = new System.Drawing.Point(6, 19);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new System.Drawing.Size(162, BUSY_DLY);
            this.lblNewPassword.TabIndex = 8;
            this.lblNewPassword.Text = "New Password (Up to 16 digits)";
            // 
            // btnChangePassword
            // 
            this.btnChangePassword.AutoSize = true;
            this.btnChangePassword.Location = new System.Drawing.Point(8, 108);
            this.btnChangePassword.Name = "btnChangePassword";
            this.btnChangePassword.Size = new System.Drawing.Size(107, 25);
            this.btnChangePassword.TabIndex = PHN_NUM;
            this.btnChangePassword.Text = "Change Password";
            this.btnChangePassword.UseVisualStyleBackColor = true;
            this.btnChangePassword.Click += new System.EventHandler(this.btnChangePassword_Click);
            // 
            // lblVerifyPassword
            // 
            this.lblVerifyPassword.AutoSize = true;
            this.lblVerifyPassword.Location = new System.Drawing.Point(6, 64);
            this.lblVerifyPassword.Name = "lblVerifyPassword";
            this.lblVerifyPassword.Size = new System.Drawing.Size(169, BUSY_DLY);
            this.lblVerifyPassword.TabIndex = 10;
            this.lblVerifyPassword.Text = "Verify Password (Up to 16 digits)";
            // 
            // txtVerifyPassword
            // 
            this.txtVerifyPassword.Location = new System.Drawing.Point(8, 81);
            this.txtVerifyPassword.MaxLength = 16;
            this.txtVerifyPassword.Name = "txtVerifyPassword";
            this.txtVerifyPassword.ShortcutsEnabled = false;
            this.txtVerifyPassword.Size = new System.Drawing.Size(107, 20);
            this.txtVerifyPassword.TabIndex = 11;
            this.txtVerifyPassword.UseSystemPasswordChar = true;
            this.txtVerifyPassword.Enter += new System.EventHandler(this.txtPassword_Enter);
            this.txtVerifyPassword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtNumberBox_MouseDown);
            this.txtVerifyPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumberBox_KeyPress);
            this.txtVerifyPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumberBox_KeyDown);
            // 
            // txtMbxNo
            // 
            this.txtMbxNo.Location = new System.Drawing.Point(6, 20);
            this.txtMbxNo.Name = "txtMbxNo";
            this.txtMbxNo.ReadOnly = true;
            this.txtMbxNo.Size = new System.Drawing.Size(112, 20);
            this.txtMbxNo.TabIndex = 1;
            this.txtMbxNo.TabStop = false;
            // 
            // lblMbxNo
            // 
            this.lblMbxNo.AutoSize = true;
            this.lblMbxNo.Location = new System.Drawing.Point(3, 3);
            this.lblMbxNo.Name = "lblMbxNo";
            this.lblMbxNo.Size = new System.Drawing.Size(83, BUSY_DLY);
            this.lblMbxNo.TabIndex = 0;
            this.lblMbxNo.Text = "Mailbox Number";
            // 
            // tabIncompleteCallHandling
            // 
            this.tabIncompleteCallHandling.Controls.Add(this.tabNoAnswer);
            this.tabIncompleteCallHandling.Controls.Add(this.tabBusy);
            this.tabIncompleteCallHandling.Location = new System.Drawing.Point(3, 3);
            this.tabIncompleteCallHandling.Name = "tabIncompleteCallHandling";
            this.tabIncompleteCallHandling.SelectedIndex = 0;
            this.tabIncompleteCallHandling.Size = new System.Drawing.Size(455, 252);
            this.tabIncompleteCallHandling.TabIndex = BUSY_DLY;
            // 
            // tabNoAnswer
            // 
            this.tabNoAnswer.Controls.Add(this.lblRangeA);
            this.tabNoAnswer.Controls.Add(this.txtServiceNoA);
            this.tabNoAnswer.Controls.Add(this.lblServiceNoA);
            this.tabNoAnswer.Controls.Add(this.chkTransferCustomA);
            this.tabNoAnswer.Controls.Add(this.chkReturnTopA);
            this.tabNoAnswer.Controls.Add(this.chkTransferOperatorA);
            this.tabNoAnswer.Controls.Add(this.chkNotifyOwnerA);
            this.tabNoAnswer.Controls.Add(this.chkPageOwnerA);
            this.tabNoAnswer.Controls.Add(this.chkTransferExtA);
            this.tabNoAnswer.Controls.Add(this.chkLeaveMessageA);
            this.tabNoAnswer.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabNoAnswer.Name = "tabNoAnswer";
            this.tabNoAnswer.Padding = new System.Windows.Forms.Padding(3);
            this.tabNoAnswer.Size = new System.Drawing.Size(447, 225);
            this.tabNoAnswer.TabIndex = 0;
            this.tabNoAnswer.Text = "for No Answer";
            this.tabNoAnswer.UseVisualStyleBackColor = true;
            // 
            // lblRangeA
            // 
            this.lblRangeA.AutoSize = true;
            this.lblRangeA.Location = new System.Drawing.Point(200, 195);
            this.lblRangeA.Name = "lblRangeA";
            this.lblRangeA.Size = new System.Drawing.Size(77, BUSY_DLY);
            this.lblRangeA.TabIndex = 9;
            this.lblRangeA.Text = "(range: 1-100)";
            // 
            // txtServiceNoA
            // 
            this.txtServiceNoA.Location = new System.Drawing.Point(160, 192);
            this.txtServiceNoA.MaxLength = 3;
            this.txtServiceNoA.Name = "txtServiceNoA";
            this.txtServiceNoA.Size = new System.Drawing.Size(32, 20);
            this.txtServiceNoA.TabIndex = 8;
            this.txtServiceNoA.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtServiceNo_MouseDown);
            this.txtServiceNoA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtServiceNo_KeyPress);
            this.txtServiceNoA.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtServiceNo_KeyDown);
            // 
            // lblServiceNoA
            // 
            this.lblServiceNoA.AutoSize = true;
            this.lblServiceNoA.Location = new System.Drawing.Point(25, 195);
            this.lblServiceNoA.Name = "lblServiceNoA";
            this.lblServiceNoA.Size = new System.Drawing.Size(123, BUSY_DLY);
            this.lblServiceNoA.TabIndex = 7;
            this.lblServiceNoA.Text = "Custom Service Number";
            // 
            // chkTransferCustomA
            // 
            this.chkTransferCustomA.AutoSize = true;
            this.chkTransferCustomA.Location = new System.Drawing.Point(6, 173);
            this.chkTransferCustomA.Name = "chkTransferCustomA";
            this.chkTransferCustomA.Size = new System.Drawing.Size(233, 18);
            this.chkTransferCustomA.TabIndex = 6;
            this.chkTransferCustomA.Text = "Transfer to specified custom service menu";
            this.chkTransferCustomA.UseVisualStyleBackColor = true;
            this.chkTransferCustomA.CheckedChanged += new System.EventHandler(this.chkTransferCustomA_CheckedChanged);
            // 
            // chkReturnTopA
            // 
            this.chkReturnTopA.AutoSize = true;
            this.chkReturnTopA.Location = new System.Drawing.Point(6, 146);
            this.chkReturnTopA.Name = "chkReturnTopA";
            this.chkReturnTopA.Size = new System.Drawing.Size(117, 18);
            this.chkReturnTopA.TabIndex = 5;
            this.chkReturnTopA.Text = "Return to top menu";
            this.chkReturnTopA.UseVisualStyleBackColor = true;
            // 
            // chkTransferOperatorA
            // 
            this.chkTransferOperatorA.AutoSize = true;
            this.chkTransferOperatorA.Location = new System.Drawing.Point(6, 120);
            this.chkTransferOperatorA.Name = "chkTransferOperatorA";
            this.chkTransferOperatorA.Size = new System.Drawing.Size(124, 18);
            this.chkTransferOperatorA.TabIndex = 4;
            this.chkTransferOperatorA.Text = "Transfer to operator";
            this.chkTransferOperatorA.UseVisualStyleBackColor = true;
            // 
            // chkNotifyOwnerA
            // 
            this.chkNotifyOwnerA.AutoSize = true;
            this.chkNotifyOwnerA.Location = new System.Drawing.Point(6, 93);
            this.chkNotifyOwnerA.Name = "chkNotifyOwnerA";
            this.chkNotifyOwnerA.Size = new System.Drawing.Size(209, 18);
            this.chkNotifyOwnerA.TabIndex = 3;
            this.chkNotifyOwnerA.Text = "Notify the mailbox owner via a beeper";
            this.chkNotifyOwnerA.UseVisualStyleBackColor = true;
            // 
            // chkPageOwnerA
            // 
            this.chkPageOwnerA.AutoSize = true;
            this.chkPageOwnerA.Location = new System.Drawing.Point(6, 66);
            this.chkPageOwnerA.Name = "chkPageOwnerA";
            this.chkPageOwnerA.Size = new System.Drawing.Size(236, 18);
            this.chkPageOwnerA.TabIndex = 2;
            this.chkPageOwnerA.Text = "Page the mailbox owner by intercom paging";
            this.chkPageOwnerA.UseVisualStyleBackColor = true;
            // 
            // chkTransferExtA
            // 
            this.chkTransferExtA.AutoSize = true;
            this.chkTransferExtA.Location = new System.Drawing.Point(6, 39);
            this.chkTransferExtA.Name = "chkTransferExtA";
            this.chkTransferExtA.Size = new System.Drawing.Size(184, 18);
            this.chkTransferExtA.TabIndex = 1;
            this.chkTransferExtA.Text = "Transfer to a covering extension";
            this.chkTransferExtA.UseVisualStyleBackColor = true;
            // 
            // chkLeaveMessageA
            // 
            this.chkLeaveMessageA.AutoSize = true;
            this.chkLeaveMessageA.Location = new System.Drawing.Point(6, PHN_NUM);
            this.chkLeaveMessageA.Name = "chkLeaveMessageA";
            this.chkLeaveMessageA.Size = new System.Drawing.Size(112, 18);
            this.chkLeaveMessageA.TabIndex = 0;
            this.chkLeaveMessageA.Text = "Leave a message";
            this.chkLeaveMessageA.UseVisualStyleBackColor = true;
            // 
            // tabBusy
            // 
            this.tabBusy.Controls.Add(this.lblRangeB);
            this.tabBusy.Controls.Add(this.txtServiceNoB);
            this.tabBusy.Controls.Add(this.lblServiceNoB);
            this.tabBusy.Controls.Add(this.chkTransferCustomB);
            this.tabBusy.Controls.Add(this.chkReturnTopB);
            this.tabBusy.Controls.Add(this.chkTransferOperatorB);
            this.tabBusy.Controls.Add(this.chkNotifyOwnerB);
            this.tabBusy.Controls.Add(this.chkPageOwnerB);
            this.tabBusy.Controls.Add(this.chkTransferExtB);
            this.tabBusy.Controls.Add(this.chkLeaveMessageB);
            this.tabBusy.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabBusy.Name = "tabBusy";
            this.tabBusy.Padding = new System.Windows.Forms.Padding(3);
            this.tabBusy.Size = new System.Drawing.Size(447, 225);
            this.tabBusy.TabIndex = 1;
            this.tabBusy.Text = "for Busy";
            this.tabBusy.UseVisualStyleBackColor = true;
            // 
            // lblRangeB
            // 
            this.lblRangeB.AutoSize = true;
            this.lblRangeB.Location = new System.Drawing.Point(200, 195);
            this.lblRangeB.Name = "lblRangeB";
            this.lblRangeB.Size = new System.Drawing.Size(77, BUSY_DLY);
            this.lblRangeB.TabIndex = 19;
            this.lblRangeB.Text = "(range: 1-100)";
            // 
            // txtServiceNoB
            // 
            this.txtServiceNoB.Location = new System.Drawing.Point(160, 192);
            this.txtServiceNoB.MaxLength = 3;
            this.txtServiceNoB.Name = "txtServiceNoB";
            this.txtServiceNoB.Size = new System.Drawing.Size(32, 20);
            this.txtServiceNoB.TabIndex = 18;
            this.txtServiceNoB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtServiceNo_MouseDown);
            this.txtServiceNoB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtServiceNo_KeyPress);
            this.txtServiceNoB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtServiceNo_KeyDown);
            // 
            // lblServiceNoB
            // 
            this.lblServiceNoB.AutoSize = true;
            this.lblServiceNoB.Location = new System.Drawing.Point(25, 195);
            this.lblServiceNoB.Name = "lblServiceNoB";
            this.lblServiceNoB.Size = new System.Drawing.Size(123, BUSY_DLY);
            this.lblServiceNoB.TabIndex = 17;
            this.lblServiceNoB.Text = "Custom Service Number";
            // 
            // chkTransferCustomB
            // 
            this.chkTransferCustomB.AutoSize = true;
            this.chkTransferCustomB.Location = new System.Drawing.Point(6, 173);
            this.chkTransferCustomB.Name = "chkTransferCustomB";
            this.chkTransferCustomB.Size = new System.Drawing.Size(233, 18);
            this.chkTransferCustomB.TabIndex = 16;
            this.chkTransferCustomB.Text = "Transfer to specified custom service menu";
            this.chkTransferCustomB.UseVisualStyleBackColor = true;
            this.chkTransferCustomB.CheckedChanged += new System.EventHandler(this.chkTransferCustomB_CheckedChanged);
            // 
            // chkReturnTopB
            // 
            this.chkReturnTopB.AutoSize = true;
            this.chkReturnTopB.Location = new System.Drawing.Point(6, 146);
            this.chkReturnTopB.Name = "chkReturnTopB";
            this.chkReturnTopB.Size = new System.Drawing.Size(117, 18);
            this.chkReturnTopB.TabIndex = NOANS_DLY;
            this.chkReturnTopB.Text = "Return to top menu";
            this.chkReturnTopB.UseVisualStyleBackColor = true;
            // 
            // chkTransferOperatorB
            // 
            this.chkTransferOperatorB.AutoSize = true;
            this.chkTransferOperatorB.Location = new System.Drawing.Point(6, 120);
            this.chkTransferOperatorB.Name = "chkTransferOperatorB";
            this.chkTransferOperatorB.Size = new System.Drawing.Size(124, 18);
            this.chkTransferOperatorB.TabIndex = BUSY_DLY;
            this.chkTransferOperatorB.Text = "Transfer to operator";
            this.chkTransferOperatorB.UseVisualStyleBackColor = true;
            // 
            // chkNotifyOwnerB
            // 
            this.chkNotifyOwnerB.AutoSize = true;
            this.chkNotifyOwnerB.Location = new System.Drawing.Point(6, 93);
            this.chkNotifyOwnerB.Name = "chkNotifyOwnerB";
            this.chkNotifyOwnerB.Size = new System.Drawing.Size(209, 18);
            this.chkNotifyOwnerB.TabIndex = RTRY_CNT;
            this.chkNotifyOwnerB.Text = "Notify the mailbox owner via a beeper";
            this.chkNotifyOwnerB.UseVisualStyleBackColor = true;
            // 
            // chkPageOwnerB
            // 
            this.chkPageOwnerB.AutoSize = true;
            this.chkPageOwnerB.Location = new System.Drawing.Point(6, 66);
            this.chkPageOwnerB.Name = "chkPageOwnerB";
            this.chkPageOwnerB.Size = new System.Drawing.Size(236, 18);
            this.chkPageOwnerB.TabIndex = PHN_NUM;
            this.chkPageOwnerB.Text = "Page the mailbox owner by intercom paging";
            this.chkPageOwnerB.UseVisualStyleBackColor = true;
            // 
            // chkTransferExtB
            // 
            this.chkTransferExtB.AutoSize = true;
            this.chkTransferExtB.Location = new System.Drawing.Point(6, 39);
            this.chkTransferExtB.Name = "chkTransferExtB";
            this.chkTransferExtB.Size = new System.Drawing.Size(184, 18);
            this.chkTransferExtB.TabIndex = 11;
            this.chkTransferExtB.Text = "Transfer to a covering extension";
            this.chkTransferExtB.UseVisualStyleBackColor = true;
            // 
            // chkLeaveMessageB
            // 
            this.chkLeaveMessageB.AutoSize = true;
            this.chkLeaveMessageB.Location = new System.Drawing.Point(6, PHN_NUM);
            this.chkLeaveMessageB.Name = "chkLeaveMessageB";
            this.chkLeaveMessageB.Size = new System.Drawing.Size(112, 18);
            this.chkLeaveMessageB.TabIndex = 10;
            this.chkLeaveMessageB.Text = "Leave a message";
            this.chkLeaveMessageB.UseVisualStyleBackColor = true;
            // 
            // pnlNotificationParameters
            // 
            this.pnlNotificationParameters.Controls.Add(this.lblNotificationParameters);
            this.pnlNotificationParameters.Controls.Add(this.grpDeviceNotification);
            this.pnlNotificationParameters.Controls.Add(this.pnlNotification);
            this.pnlNotificationParameters.Controls.Add(this.grpWaitingLamp);
            this.pnlNotificationParameters.Location = new System.Drawing.Point(178, 35);
            this.pnlNotificationParameters.Name = "pnlNotificationParameters";
            this.pnlNotificationParameters.Size = new System.Drawing.Size(488, 520);
            this.pnlNotificationParameters.TabIndex = 4;
            // 
            // lblNotificationParameters
            // 
            this.lblNotificationParameters.AutoSize = true;
            this.lblNotificationParameters.Location = new System.Drawing.Point(3, 383);
            this.lblNotificationParameters.Name = "lblNotificationParameters";
            this.lblNotificationParameters.Size = new System.Drawing.Size(446, 28);
            this.lblNotificationParameters.TabIndex = 10;
            this.lblNotificationParameters.Text = "The Message Waiting Notification feature lets you know you have received new messa" +
                "ges\r\nin your mailbox.";
            // 
            // grpDeviceNotification
            // 
            this.grpDeviceNotification.Controls.Add(this.rdNo);
            this.grpDeviceNotification.Controls.Add(this.rdYes);
            this.grpDeviceNotification.Location = new System.Drawing.Point(3, 53);
            this.grpDeviceNotification.Name = "grpDeviceNotification";
            this.grpDeviceNotification.Size = new System.Drawing.Size(479, AFWD_DLY);
            this.grpDeviceNotification.TabIndex = 2;
            this.grpDeviceNotification.TabStop = false;
            this.grpDeviceNotification.Text = "Device Notification for Unreceived Message";
            // 
            // rdNo
            // 
            this.rdNo.AutoSize = true;
            this.rdNo.Checked = true;
            this.rdNo.Location = new System.Drawing.Point(135, 18);
            this.rdNo.Name = "rdNo";
            this.rdNo.Size = new System.Drawing.Size(38, 18);
            this.rdNo.TabIndex = 1;
            this.rdNo.TabStop = true;
            this.rdNo.Text = "No";
            this.rdNo.UseVisualStyleBackColor = true;
            // 
            // rdYes
            // 
            this.rdYes.AutoSize = true;
            this.rdYes.Location = new System.Drawing.Point(9, 19);
            this.rdYes.Name = "rdYes";
            this.rdYes.Size = new System.Drawing.Size(AFWD_MBX, 18);
            this.rdYes.TabIndex = 0;
            this.rdYes.Text = "Yes";
            this.rdYes.UseVisualStyleBackColor = true;
            // 
            // pnlNotification
            // 
            this.pnlNotification.Controls.Add(this.grpCallbackMode);
            this.pnlNotification.Controls.Add(this.grpTimer);
            this.pnlNotification.Location = new System.Drawing.Point(0, 100);
            this.pnlNotification.Name = "pnlNotification";
            this.pnlNotification.Size = new System.Drawing.Size(488, 278);
            this.pnlNotification.TabIndex = 3;
            // 
            // grpCallbackMode
            // 
            this.grpCallbackMode.Controls.Add(this.cmbCallbackMode);
            this.grpCallbackMode.Location = new System.Drawing.Point(3, 5);
            this.grpCallbackMode.Name = "grpCallbackMode";
            this.grpCallbackMode.Size = new System.Drawing.Size(479, WIDTH_24H);
            this.grpCallbackMode.TabIndex = 4;
            this.grpCallbackMode.TabStop = false;
            this.grpCallbackMode.Text = "Beeper Callback Number Entry Mode";
            // 
            // cmbCallbackMode
            // 
            this.cmbCallbackMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCallbackMode.FormattingEnabled = true;
            this.cmbCallbackMode.Items.AddRange(new object[] {
            "Caller select",
            "Without",
            "Before",
            "After",
            "Disable"});
            this.cmbCallbackMode.Location = new System.Drawing.Point(9, 19);
            this.cmbCallbackMode.Name = "cmbCallbackMode";
            this.cmbCallbackMode.Size = new System.Drawing.Size(300, 22);
            this.cmbCallbackMode.TabIndex = 6;
            // 
            // grpTimer
            // 
            this.grpTimer.Controls.Add(this.lblInterval3);
            this.grpTimer.Controls.Add(this.lblInterval2);
            this.grpTimer.Controls.Add(this.txtInterval3);
            this.grpTimer.Controls.Add(this.txtInterval2);
            this.grpTimer.Controls.Add(this.txtInterval1);
            this.grpTimer.Controls.Add(this.txtStartDelay);
            this.grpTimer.Controls.Add(this.lblInterval1);
            this.grpTimer.Controls.Add(this.lblStartDelay);
            this.grpTimer.Location = new System.Drawing.Point(3, 63);
            this.grpTimer.Name = "grpTimer";
            this.grpTimer.Size = new System.Drawing.Size(479, 208);
            this.grpTimer.TabIndex = 5;
            this.grpTimer.TabStop = false;
            this.grpTimer.Text = "Device Notification Timer";
            // 
            // lblInterval3
            // 
            this.lblInterval3.AutoSize = true;
            this.lblInterval3.Location = new System.Drawing.Point(6, 160);
            this.lblInterval3.Name = "lblInterval3";
            this.lblInterval3.Size = new System.Drawing.Size(332, BUSY_DLY);
            this.lblInterval3.TabIndex = 33;
            this.lblInterval3.Text = "Device Interval Time between Device 3 and Next Device [0-120 min]";
            // 
            // lblInterval2
            // 
            this.lblInterval2.AutoSize = true;
            this.lblInterval2.Location = new System.Drawing.Point(6, 114);
            this.lblInterval2.Name = "lblInterval2";
            this.lblInterval2.Size = new System.Drawing.Size(332, BUSY_DLY);
            this.lblInterval2.TabIndex = 32;
            this.lblInterval2.Text = "Device Interval Time between Device 2 and Next Device [0-120 min]";
            // 
            // txtInterval3
            // 
            this.txtInterval3.Location = new System.Drawing.Point(9, 177);
            this.txtInterval3.MaxLength = 3;
            this.txtInterval3.Name = "txtInterval3";
            this.txtInterval3.Size = new System.Drawing.Size(120, 20);
            this.txtInterval3.TabIndex = 31;
            this.txtInterval3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtInterval_MouseDown);
            this.txtInterval3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInterval_KeyPress);
            this.txtInterval3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInterval_KeyDown);
            // 
            // txtInterval2
            // 
            this.txtInterval2.Location = new System.Drawing.Point(9, 131);
            this.txtInterval2.MaxLength = 3;
            this.txtInterval2.Name = "txtInterval2";
            this.txtInterval2.Size = new System.Drawing.Size(120, 20);
            this.txtInterval2.TabIndex = 30;
            this.txtInterval2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtInterval_MouseDown);
            this.txtInterval2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInterval_KeyPress);
            this.txtInterval2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInterval_KeyDown);
            // 
            // txtInterval1
            // 
            this.txtInterval1.Location = new System.Drawing.Point(9, 85);
            this.txtInterval1.MaxLength = 3;
            this.txtInterval1.Name = "txtInterval1";
            this.txtInterval1.Size = new System.Drawing.Size(120, 20);
            this.txtInterval1.TabIndex = 29;
            this.txtInterval1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtInterval_MouseDown);
            this.txtInterval1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInterval_KeyPress);
            this.txtInterval1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInterval_KeyDown);
            // 
            // txtStartDelay
            // 
            this.txtStartDelay.Location = new System.Drawing.Point(9, 39);
            this.txtStartDelay.MaxLength = 3;
            this.txtStartDelay.Name = "txtStartDelay";
            this.txtStartDelay.Size = new System.Drawing.Size(120, 20);
            this.txtStartDelay.TabIndex = 28;
            this.txtStartDelay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtInterval_MouseDown);
            this.txtStartDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInterval_KeyPress);
            this.txtStartDelay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInterval_KeyDown);
            // 
            // lblInterval1
            // 
            this.lblInterval1.AutoSize = true;
            this.lblInterval1.Location = new System.Drawing.Point(6, 68);
            this.lblInterval1.Name = "lblInterval1";
            this.lblInterval1.Size = new System.Drawing.Size(332, BUSY_DLY);
            this.lblInterval1.TabIndex = 27;
            this.lblInterval1.Text = "Device Interval Time between Device 1 and Next Device [0-120 min]";
            // 
            // lblStartDelay
            // 
            this.lblStartDelay.AutoSize = true;
            this.lblStartDelay.Location = new System.Drawing.Point(6, 22);
            this.lblStartDelay.Name = "lblStartDelay";
            this.lblStartDelay.Size = new System.Drawing.Size(177, BUSY_DLY);
            this.lblStartDelay.TabIndex = 26;
            this.lblStartDelay.Text = "Device Start Delay Time [0-120 min]";
            // 
            // grpWaitingLamp
            // 
            this.grpWaitingLamp.Controls.Add(this.rdDisable);
            this.grpWaitingLamp.Controls.Add(this.rdEnable);
            this.grpWaitingLamp.Location = new System.Drawing.Point(3, 3);
            this.grpWaitingLamp.Name = "grpWaitingLamp";
            this.grpWaitingLamp.Size = new System.Drawing.Size(479, 44);
            this.grpWaitingLamp.TabIndex = 1;
            this.grpWaitingLamp.TabStop = false;
            this.grpWaitingLamp.Text = "Message Waiting Lamp";
            // 
            // rdDisable
            // 
            this.rdDisable.AutoSize = true;
            this.rdDisable.Checked = true;
            this.rdDisable.Location = new System.Drawing.Point(135, 19);
            this.rdDisable.Name = "rdDisable";
            this.rdDisable.Size = new System.Drawing.Size(60, 18);
            this.rdDisable.TabIndex = 1;
            this.rdDisable.TabStop = true;
            this.rdDisable.Text = "Disable";
            this.rdDisable.UseVisualStyleBackColor = true;
            // 
            // rdEnable
            // 
            this.rdEnable.AutoSize = true;
            this.rdEnable.Location = new System.Drawing.Point(9, 19);
            this.rdEnable.Name = "rdEnable";
            this.rdEnable.Size = new System.Drawing.Size(PCS_OUT, 18);
            this.rdEnable.TabIndex = 0;
            this.rdEnable.Text = "Enable";
            this.rdEnable.UseVisualStyleBackColor = true;
            // 
            // tabDevice
            // 
            this.tabDevice.Controls.Add(this.tabDevice1);
            this.tabDevice.Controls.Add(this.tabDevice2);
            this.tabDevice.Controls.Add(this.tabDevice3);
            this.tabDevice.Location = new System.Drawing.Point(3, 3);
            this.tabDevice.Name = "tabDevice";
            this.tabDevice.SelectedIndex = 0;
            this.tabDevice.Size = new System.Drawing.Size(455, 514);
            this.tabDevice.TabIndex = 0;
            this.tabDevice.SelectedIndexChanged += new System.EventHandler(this.tabNotificationSchedule_SelectedIndexChanged);
            // 
            // tabDevice1
            // 
            this.tabDevice1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabDevice1.Controls.Add(this.pnlDevice);
            this.tabDevice1.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabDevice1.Name = "tabDevice1";
            this.tabDevice1.Padding = new System.Windows.Forms.Padding(3);
            this.tabDevice1.Size = new System.Drawing.Size(447, 487);
            this.tabDevice1.TabIndex = 0;
            this.tabDevice1.Text = "Device No. 1";
            this.tabDevice1.UseVisualStyleBackColor = true;
            // 
            // pnlDevice
            // 
            this.pnlDevice.Controls.Add(this.pnlContinuous);
            this.pnlDevice.Controls.Add(this.tabSchedule);
            this.pnlDevice.Controls.Add(this.grpUseMode);
            this.pnlDevice.Location = new System.Drawing.Point(0, 0);
            this.pnlDevice.Name = "pnlDevice";
            this.pnlDevice.Size = new System.Drawing.Size(446, 487);
            this.pnlDevice.TabIndex = 0;
            // 
            // pnlContinuous
            // 
            this.pnlContinuous.Controls.Add(this.grpDeviceType);
            this.pnlContinuous.Controls.Add(this.grpNotificationType);
            this.pnlContinuous.Controls.Add(this.lblNoAnswerDelay);
            this.pnlContinuous.Controls.Add(this.lblBusyDelay);
            this.pnlContinuous.Controls.Add(this.txtNoAnswerDelay);
            this.pnlContinuous.Controls.Add(this.txtBusyDelay);
            this.pnlContinuous.Controls.Add(this.txtRetries);
            this.pnlContinuous.Controls.Add(this.txtDialNo);
            this.pnlContinuous.Controls.Add(this.lblRetries);
            this.pnlContinuous.Controls.Add(this.lblDialNumber);
            this.pnlContinuous.Location = new System.Drawing.Point(0, EMAIL_ADR);
            this.pnlContinuous.Name = "pnlContinuous";
            this.pnlContinuous.Size = new System.Drawing.Size(446, 169);
            this.pnlContinuous.TabIndex = 18;
            // 
            // grpDeviceType
            // 
            this.grpDeviceType.Controls.Add(this.cmbDeviceType);
            this.grpDeviceType.Location = new System.Drawing.Point(276, 3);
            this.grpDeviceType.Name = "grpDeviceType";
            this.grpDeviceType.Size = new System.Drawing.Size(166, EMAIL_ADR);
            this.grpDeviceType.TabIndex = 3;
            this.grpDeviceType.TabStop = false;
            this.grpDeviceType.Text = "Type of Device";
            // 
            // cmbDeviceType
            // 
            this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceType.FormattingEnabled = true;
            this.cmbDeviceType.Items.AddRange(new object[] {
            "Telephone",
            "Beeper"});
            this.cmbDeviceType.Location = new System.Drawing.Point(7, 19);
            this.cmbDeviceType.Name = "cmbDeviceType";
            this.cmbDeviceType.Size = new System.Drawing.Size(154, 22);
            this.cmbDeviceType.TabIndex = 17;
            // 
            // grpNotificationType
            // 
            this.grpNotificationType.Controls.Add(this.cmbNotificationType);
            this.grpNotificationType.Location = new System.Drawing.Point(3, 3);
            this.grpNotificationType.Name = "grpNotificationType";
            this.grpNotificationType.Size = new System.Drawing.Size(267, EMAIL_ADR);
            this.grpNotificationType.TabIndex = 2;
            this.grpNotificationType.TabStop = false;
            this.grpNotificationType.Text = "Notification Type";
            // 
            // cmbNotificationType
            // 
            this.cmbNotificationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNotificationType.FormattingEnabled = true;
            this.cmbNotificationType.Items.AddRange(new object[] {
            "All Messages",
            "Only Urgent Messages"});
            this.cmbNotificationType.Location = new System.Drawing.Point(9, 19);
            this.cmbNotificationType.Name = "cmbNotificationType";
            this.cmbNotificationType.Size = new System.Drawing.Size(250, 22);
            this.cmbNotificationType.TabIndex = 16;
            // 
            // lblNoAnswerDelay
            // 
            this.lblNoAnswerDelay.AutoSize = true;
            this.lblNoAnswerDelay.Location = new System.Drawing.Point(9, 142);
            this.lblNoAnswerDelay.Name = "lblNoAnswerDelay";
            this.lblNoAnswerDelay.Size = new System.Drawing.Size(118, BUSY_DLY);
            this.lblNoAnswerDelay.TabIndex = 25;
            this.lblNoAnswerDelay.Text = "No Answer Delay Time";
            // 
            // lblBusyDelay
            // 
            this.lblBusyDelay.AutoSize = true;
            this.lblBusyDelay.Location = new System.Drawing.Point(9, 116);
            this.lblBusyDelay.Name = "lblBusyDelay";
            this.lblBusyDelay.Size = new System.Drawing.Size(87, BUSY_DLY);
            this.lblBusyDelay.TabIndex = 24;
            this.lblBusyDelay.Text = "Busy Delay Time";
            // 
            // txtNoAnswerDelay
            // 
            this.txtNoAnswerDelay.Location = new System.Drawing.Point(296, 139);
            this.txtNoAnswerDelay.MaxLength = 3;
            this.txtNoAnswerDelay.Name = "txtNoAnswerDelay";
            this.txtNoAnswerDelay.Size = new System.Drawing.Size(143, 20);
            this.txtNoAnswerDelay.TabIndex = MAX_TIME_HOUR;
            this.txtNoAnswerDelay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtNoAnswerDelay_MouseDown);
            this.txtNoAnswerDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNoAnswerDelay_KeyPress);
            this.txtNoAnswerDelay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNoAnswerDelay_KeyDown);
            // 
            // txtBusyDelay
            // 
            this.txtBusyDelay.Location = new System.Drawing.Point(296, 113);
            this.txtBusyDelay.MaxLength = 3;
            this.txtBusyDelay.Name = "txtBusyDelay";
            this.txtBusyDelay.Size = new System.Drawing.Size(143, 20);
            this.txtBusyDelay.TabIndex = 22;
            this.txtBusyDelay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtBusyDelay_MouseDown);
            this.txtBusyDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBusyDelay_KeyPress);
            this.txtBusyDelay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBusyDelay_KeyDown);
            // 
            // txtRetries
            // 
            this.txtRetries.Location = new System.Drawing.Point(296, 88);
            this.txtRetries.MaxLength = 1;
            this.txtRetries.Name = "txtRetries";
            this.txtRetries.Size = new System.Drawing.Size(143, 20);
            this.txtRetries.TabIndex = 21;
            this.txtRetries.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtRetries_MouseDown);
            this.txtRetries.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRetries_KeyPress);
            this.txtRetries.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRetries_KeyDown);
            // 
            // txtDialNo
            // 
            this.txtDialNo.Location = new System.Drawing.Point(296, 62);
            this.txtDialNo.MaxLength = 32;
            this.txtDialNo.Name = "txtDialNo";
            this.txtDialNo.Size = new System.Drawing.Size(143, 20);
            this.txtDialNo.TabIndex = 20;
            this.txtDialNo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtPhoneNo_MouseDown);
            this.txtDialNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPhoneNo_KeyPress);
            this.txtDialNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPhoneNo_KeyDown);
            // 
            // lblRetries
            // 
            this.lblRetries.AutoSize = true;
            this.lblRetries.Location = new System.Drawing.Point(9, 90);
            this.lblRetries.Name = "lblRetries";
            this.lblRetries.Size = new System.Drawing.Size(73, BUSY_DLY);
            this.lblRetries.TabIndex = 19;
            this.lblRetries.Text = "No. of Retries";
            // 
            // lblDialNumber
            // 
            this.lblDialNumber.AutoSize = true;
            this.lblDialNumber.Location = new System.Drawing.Point(8, 65);
            this.lblDialNumber.Name = "lblDialNumber";
            this.lblDialNumber.Size = new System.Drawing.Size(206, BUSY_DLY);
            this.lblDialNumber.TabIndex = 18;
            this.lblDialNumber.Text = "Dial Number (Up to 32 chars / [0-9*#T,;X])";
            // 
            // tabSchedule
            // 
            this.tabSchedule.Controls.Add(this.tabScheduleSun);
            this.tabSchedule.Controls.Add(this.tabScheduleMon);
            this.tabSchedule.Controls.Add(this.tabScheduleTue);
            this.tabSchedule.Controls.Add(this.tabScheduleWed);
            this.tabSchedule.Controls.Add(this.tabScheduleThu);
            this.tabSchedule.Controls.Add(this.tabScheduleFri);
            this.tabSchedule.Controls.Add(this.tabScheduleSat);
            this.tabSchedule.Location = new System.Drawing.Point(3, 222);
            this.tabSchedule.Name = "tabSchedule";
            this.tabSchedule.SelectedIndex = 0;
            this.tabSchedule.Size = new System.Drawing.Size(439, 206);
            this.tabSchedule.TabIndex = 24;
            this.tabSchedule.SelectedIndexChanged += new System.EventHandler(this.tabSchedule_SelectedIndexChanged);
            // 
            // tabScheduleSun
            // 
            this.tabScheduleSun.Controls.Add(this.pnlSchedule);
            this.tabScheduleSun.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabScheduleSun.Name = "tabScheduleSun";
            this.tabScheduleSun.Padding = new System.Windows.Forms.Padding(3);
            this.tabScheduleSun.Size = new System.Drawing.Size(431, 179);
            this.tabScheduleSun.TabIndex = 0;
            this.tabScheduleSun.Text = "Sunday";
            this.tabScheduleSun.UseVisualStyleBackColor = true;
            // 
            // pnlSchedule
            // 
            this.pnlSchedule.Controls.Add(this.rdNone);
            this.pnlSchedule.Controls.Add(this.rdBoth);
            this.pnlSchedule.Controls.Add(this.rdOne);
            this.pnlSchedule.Controls.Add(this.pnlTimeFrame);
            this.pnlSchedule.Location = new System.Drawing.Point(0, 0);
            this.pnlSchedule.Name = "pnlSchedule";
            this.pnlSchedule.Size = new System.Drawing.Size(431, 179);
            this.pnlSchedule.TabIndex = 0;
            // 
            // rdNone
            // 
            this.rdNone.AutoSize = true;
            this.rdNone.Location = new System.Drawing.Point(3, 6);
            this.rdNone.Name = "rdNone";
            this.rdNone.Size = new System.Drawing.Size(EMAIL_ADR, 18);
            this.rdNone.TabIndex = 29;
            this.rdNone.Text = "None";
            this.rdNone.UseVisualStyleBackColor = true;
            this.rdNone.CheckedChanged += new System.EventHandler(this.rdTimeFrame_CheckedChanged);
            // 
            // rdBoth
            // 
            this.rdBoth.AutoSize = true;
            this.rdBoth.Checked = true;
            this.rdBoth.Location = new System.Drawing.Point(269, 6);
            this.rdBoth.Name = "rdBoth";
            this.rdBoth.Size = new System.Drawing.Size(144, 18);
            this.rdBoth.TabIndex = 17;
            this.rdBoth.TabStop = true;
            this.rdBoth.Text = "Both Time Frame 1 and 2";
            this.rdBoth.UseVisualStyleBackColor = true;
            this.rdBoth.CheckedChanged += new System.EventHandler(this.rdTimeFrame_CheckedChanged);
            // 
            // rdOne
            // 
            this.rdOne.AutoSize = true;
            this.rdOne.Location = new System.Drawing.Point(110, 6);
            this.rdOne.Name = "rdOne";
            this.rdOne.Size = new System.Drawing.Size(114, 18);
            this.rdOne.TabIndex = 16;
            this.rdOne.Text = "Only Time Frame 1";
            this.rdOne.UseVisualStyleBackColor = true;
            this.rdOne.CheckedChanged += new System.EventHandler(this.rdTimeFrame_CheckedChanged);
            // 
            // pnlTimeFrame
            // 
            this.pnlTimeFrame.Controls.Add(this.dtEnd1);
            this.pnlTimeFrame.Controls.Add(this.dtStart1);
            this.pnlTimeFrame.Controls.Add(this.pnlBoth);
            this.pnlTimeFrame.Controls.Add(this.lblEnd1);
            this.pnlTimeFrame.Controls.Add(this.lblStart1);
            this.pnlTimeFrame.Controls.Add(this.lblTimeFrame1);
            this.pnlTimeFrame.Controls.Add(this.tfNotification);
            this.pnlTimeFrame.Location = new System.Drawing.Point(0, 25);
            this.pnlTimeFrame.Name = "pnlTimeFrame";
            this.pnlTimeFrame.Size = new System.Drawing.Size(431, 154);
            this.pnlTimeFrame.TabIndex = 30;
            // 
            // dtEnd1
            // 
            this.dtEnd1.CustomFormat = "HH:MM";
            this.dtEnd1.Hour = 0;
            this.dtEnd1.Location = new System.Drawing.Point(349, 4);
            this.dtEnd1.Minute = 0;
            this.dtEnd1.Name = "dtEnd1";
            this.dtEnd1.Size = new System.Drawing.Size(WIDTH_12H, 22);
            this.dtEnd1.TabIndex = 34;
            this.dtEnd1.ValueChanged += new System.EventHandler(this.dtNotification_ValueChanged);
            // 
            // dtStart1
            // 
            this.dtStart1.CustomFormat = "HH:MM";
            this.dtStart1.Hour = 0;
            this.dtStart1.Location = new System.Drawing.Point(190, 4);
            this.dtStart1.Minute = 0;
            this.dtStart1.Name = "dtStart1";
            this.dtStart1.Size = new System.Drawing.Size(WIDTH_12H, 22);
            this.dtStart1.TabIndex = 33;
            this.dtStart1.ValueChanged += new System.EventHandler(this.dtNotification_ValueChanged);
            // 
            // pnlBoth
            // 
            this.pnlBoth.Controls.Add(this.dtEnd2);
            this.pnlBoth.Controls.Add(this.dtStart2);
            this.pnlBoth.Controls.Add(this.lblEnd2);
            this.pnlBoth.Controls.Add(this.lblStart2);
            this.pnlBoth.Controls.Add(this.lblTimeFrame2);
            this.pnlBoth.Location = new System.Drawing.Point(1, 28);
            this.pnlBoth.Name = "pnlBoth";
            this.pnlBoth.Size = new System.Drawing.Size(428, 32);
            this.pnlBoth.TabIndex = 35;
            // 
            // dtEnd2
            // 
            this.dtEnd2.CustomFormat = "HH:MM";
            this.dtEnd2.Hour = 0;
            this.dtEnd2.Location = new System.Drawing.Point(348, 3);
            this.dtEnd2.Minute = 0;
            this.dtEnd2.Name = "dtEnd2";
            this.dtEnd2.Size = new System.Drawing.Size(WIDTH_12H, 22);
            this.dtEnd2.TabIndex = 27;
            this.dtEnd2.ValueChanged += new System.EventHandler(this.dtNotification_ValueChanged);
            // 
            // dtStart2
            // 
            this.dtStart2.CustomFormat = "HH:MM";
            this.dtStart2.Hour = 0;
            this.dtStart2.Location = new System.Drawing.Point(189, 4);
            this.dtStart2.Minute = 0;
            this.dtStart2.Name = "dtStart2";
            this.dtStart2.Size = new System.Drawing.Size(WIDTH_12H, 22);
            this.dtStart2.TabIndex = 26;
            this.dtStart2.ValueChanged += new System.EventHandler(this.dtNotification_ValueChanged);
            // 
            // lblEnd2
            // 
            this.lblEnd2.AutoSize = true;
            this.lblEnd2.Location = new System.Drawing.Point(290, 7);
            this.lblEnd2.Name = "lblEnd2";
            this.lblEnd2.Size = new System.Drawing.Size(40, BUSY_DLY);
            this.lblEnd2.TabIndex = BUSY_DLY;
            this.lblEnd2.Text = "End at:";
            // 
            // lblStart2
            // 
            this.lblStart2.AutoSize = true;
            this.lblStart2.Location = new System.Drawing.Point(115, 8);
            this.lblStart2.Name = "lblStart2";
            this.lblStart2.Size = new System.Drawing.Size(AFWD_MBX, BUSY_DLY);
            this.lblStart2.TabIndex = RTRY_CNT;
            this.lblStart2.Text = "Start at:";
            // 
            // lblTimeFrame2
            // 
            this.lblTimeFrame2.AutoSize = true;
            this.lblTimeFrame2.Location = new System.Drawing.Point(1, 7);
            this.lblTimeFrame2.Name = "lblTimeFrame2";
            this.lblTimeFrame2.Size = new System.Drawing.Size(71, BUSY_DLY);
            this.lblTimeFrame2.TabIndex = PHN_NUM;
            this.lblTimeFrame2.Text = "Time Frame 2";
            // 
            // lblEnd1
            // 
            this.lblEnd1.AutoSize = true;
            this.lblEnd1.Location = new System.Drawing.Point(291, 8);
            this.lblEnd1.Name = "lblEnd1";
            this.lblEnd1.Size = new System.Drawing.Size(40, BUSY_DLY);
            this.lblEnd1.TabIndex = 31;
            this.lblEnd1.Text = "End at:";
            // 
            // lblStart1
            // 
            this.lblStart1.AutoSize = true;
            this.lblStart1.Location = new System.Drawing.Point(116, 8);
            this.lblStart1.Name = "lblStart1";
            this.lblStart1.Size = new System.Drawing.Size(AFWD_MBX, BUSY_DLY);
            this.lblStart1.TabIndex = 30;
            this.lblStart1.Text = "Start at:";
            // 
            // lblTimeFrame1
            // 
            this.lblTimeFrame1.AutoSize = true;
            this.lblTimeFrame1.Location = new System.Drawing.Point(2, 8);
            this.lblTimeFrame1.Name = "lblTimeFrame1";
            this.lblTimeFrame1.Size = new System.Drawing.Size(71, BUSY_DLY);
            this.lblTimeFrame1.TabIndex = 29;
            this.lblTimeFrame1.Text = "Time Frame 1";
            // 
            // tfNotification
            // 
            this.tfNotification.End1 = null;
            this.tfNotification.End2 = null;
            this.tfNotification.IsBoth = false;
            this.tfNotification.IsReversal = false;
            this.tfNotification.Location = new System.Drawing.Point(2, 62);
            this.tfNotification.MinimumSize = new System.Drawing.Size(427, 90);
            this.tfNotification.Name = "tfNotification";
            this.tfNotification.Size = new System.Drawing.Size(427, 90);
            this.tfNotification.Start1 = null;
            this.tfNotification.Start2 = null;
            this.tfNotification.TabIndex = 32;
            this.tfNotification.TabStop = false;
            // 
            // tabScheduleMon
            // 
            this.tabScheduleMon.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabScheduleMon.Name = "tabScheduleMon";
            this.tabScheduleMon.Padding = new System.Windows.Forms.Padding(3);
            this.tabScheduleMon.Size = new System.Drawing.Size(431, 179);
            this.tabScheduleMon.TabIndex = 7;
            this.tabScheduleMon.Text = "Monday";
            this.tabScheduleMon.UseVisualStyleBackColor = true;
            // 
            // tabScheduleTue
            // 
            this.tabScheduleTue.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabScheduleTue.Name = "tabScheduleTue";
            this.tabScheduleTue.Padding = new System.Windows.Forms.Padding(3);
            this.tabScheduleTue.Size = new System.Drawing.Size(431, 179);
            this.tabScheduleTue.TabIndex = 8;
            this.tabScheduleTue.Text = "Tuesday";
            this.tabScheduleTue.UseVisualStyleBackColor = true;
            // 
            // tabScheduleWed
            // 
            this.tabScheduleWed.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabScheduleWed.Name = "tabScheduleWed";
            this.tabScheduleWed.Padding = new System.Windows.Forms.Padding(3);
            this.tabScheduleWed.Size = new System.Drawing.Size(431, 179);
            this.tabScheduleWed.TabIndex = 9;
            this.tabScheduleWed.Text = " Wednesday";
            this.tabScheduleWed.UseVisualStyleBackColor = true;
            // 
            // tabScheduleThu
            // 
            this.tabScheduleThu.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabScheduleThu.Name = "tabScheduleThu";
            this.tabScheduleThu.Padding = new System.Windows.Forms.Padding(3);
            this.tabScheduleThu.Size = new System.Drawing.Size(431, 179);
            this.tabScheduleThu.TabIndex = 10;
            this.tabScheduleThu.Text = "Thursday";
            this.tabScheduleThu.UseVisualStyleBackColor = true;
            // 
            // tabScheduleFri
            // 
            this.tabScheduleFri.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabScheduleFri.Name = "tabScheduleFri";
            this.tabScheduleFri.Padding = new System.Windows.Forms.Padding(3);
            this.tabScheduleFri.Size = new System.Drawing.Size(431, 179);
            this.tabScheduleFri.TabIndex = 11;
            this.tabScheduleFri.Text = "Friday";
            this.tabScheduleFri.UseVisualStyleBackColor = true;
            // 
            // tabScheduleSat
            // 
            this.tabScheduleSat.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabScheduleSat.Name = "tabScheduleSat";
            this.tabScheduleSat.Padding = new System.Windows.Forms.Padding(3);
            this.tabScheduleSat.Size = new System.Drawing.Size(431, 179);
            this.tabScheduleSat.TabIndex = PHN_NUM;
            this.tabScheduleSat.Text = "Saturday";
            this.tabScheduleSat.UseVisualStyleBackColor = true;
            // 
            // grpUseMode
            // 
            this.grpUseMode.Controls.Add(this.rdScheduled);
            this.grpUseMode.Controls.Add(this.rdNotUse);
            this.grpUseMode.Controls.Add(this.rdContinuously);
            this.grpUseMode.Location = new System.Drawing.Point(3, 3);
            this.grpUseMode.Name = "grpUseMode";
            this.grpUseMode.Size = new System.Drawing.Size(439, 44);
            this.grpUseMode.TabIndex = 1;
            this.grpUseMode.TabStop = false;
            this.grpUseMode.Text = "Use Mode";
            // 
            // rdScheduled
            // 
            this.rdScheduled.AutoSize = true;
            this.rdScheduled.Location = new System.Drawing.Point(297, 19);
            this.rdScheduled.Name = "rdScheduled";
            this.rdScheduled.Size = new System.Drawing.Size(76, 18);
            this.rdScheduled.TabIndex = 2;
            this.rdScheduled.Text = "Scheduled";
            this.rdScheduled.UseVisualStyleBackColor = true;
            this.rdScheduled.CheckedChanged += new System.EventHandler(this.rdUseMode_CheckedChanged);
            // 
            // rdNotUse
            // 
            this.rdNotUse.AutoSize = true;
            this.rdNotUse.Checked = true;
            this.rdNotUse.Location = new System.Drawing.Point(9, 19);
            this.rdNotUse.Name = "rdNotUse";
            this.rdNotUse.Size = new System.Drawing.Size(63, 18);
            this.rdNotUse.TabIndex = 0;
            this.rdNotUse.TabStop = true;
            this.rdNotUse.Text = "Not Use";
            this.rdNotUse.UseVisualStyleBackColor = true;
            this.rdNotUse.CheckedChanged += new System.EventHandler(this.rdUseMode_CheckedChanged);
            // 
            // rdContinuously
            // 
            this.rdContinuously.AutoSize = true;
            this.rdContinuously.Location = new System.Drawing.Point(141, 19);
            this.rdContinuously.Name = "rdContinuously";
            this.rdContinuously.Size = new System.Drawing.Size(87, 18);
            this.rdContinuously.TabIndex = 1;
            this.rdContinuously.Text = "Continuously";
            this.rdContinuously.UseVisualStyleBackColor = true;
            this.rdContinuously.CheckedChanged += new System.EventHandler(this.rdUseMode_CheckedChanged);
            // 
            // tabDevice2
            // 
            this.tabDevice2.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabDevice2.Name = "tabDevice2";
            this.tabDevice2.Padding = new System.Windows.Forms.Padding(3);
            this.tabDevice2.Size = new System.Drawing.Size(447, 487);
            this.tabDevice2.TabIndex = 1;
            this.tabDevice2.Text = "Device No. 2";
            this.tabDevice2.UseVisualStyleBackColor = true;
            // 
            // tabDevice3
            // 
            this.tabDevice3.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabDevice3.Name = "tabDevice3";
            this.tabDevice3.Padding = new System.Windows.Forms.Padding(3);
            this.tabDevice3.Size = new System.Drawing.Size(447, 487);
            this.tabDevice3.TabIndex = 2;
            this.tabDevice3.Text = "Device No. 3";
            this.tabDevice3.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(478, 626);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(559, 626);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlAutoForwarding
            // 
            this.pnlAutoForwarding.Controls.Add(this.lblAutoForwarding);
            this.pnlAutoForwarding.Controls.Add(this.grpActive);
            this.pnlAutoForwarding.Controls.Add(this.pnlIsActive);
            this.pnlAutoForwarding.Location = new System.Drawing.Point(178, 35);
            this.pnlAutoForwarding.Name = "pnlAutoForwarding";
            this.pnlAutoForwarding.Size = new System.Drawing.Size(460, 520);
            this.pnlAutoForwarding.TabIndex = 6;
            // 
            // lblAutoForwarding
            // 
            this.lblAutoForwarding.AutoSize = true;
            this.lblAutoForwarding.Location = new System.Drawing.Point(3, 217);
            this.lblAutoForwarding.Name = "lblAutoForwarding";
            this.lblAutoForwarding.Size = new System.Drawing.Size(439, 28);
            this.lblAutoForwarding.TabIndex = PHN_NUM;
            this.lblAutoForwarding.Text = "You can move or copy unplayed messages from one mailbox to another after a specif" +
                "ied \r\nperiod of time has passed.";
            // 
            // grpActive
            // 
            this.grpActive.Controls.Add(this.rdActiveNo);
            this.grpActive.Controls.Add(this.rdActiveYes);
            this.grpActive.Location = new System.Drawing.Point(3, 3);
            this.grpActive.Name = "grpActive";
            this.grpActive.Size = new System.Drawing.Size(240, 44);
            this.grpActive.TabIndex = 0;
            this.grpActive.TabStop = false;
            this.grpActive.Text = "Active";
            // 
            // rdActiveNo
            // 
            this.rdActiveNo.AutoSize = true;
            this.rdActiveNo.Location = new System.Drawing.Point(135, 19);
            this.rdActiveNo.Name = "rdActiveNo";
            this.rdActiveNo.Size = new System.Drawing.Size(38, 18);
            this.rdActiveNo.TabIndex = 1;
            this.rdActiveNo.Text = "No";
            this.rdActiveNo.UseVisualStyleBackColor = true;
            this.rdActiveNo.CheckedChanged += new System.EventHandler(this.rdActive_CheckedChanged);
            // 
            // rdActiveYes
            // 
            this.rdActiveYes.AutoSize = true;
            this.rdActiveYes.Checked = true;
            this.rdActiveYes.Location = new System.Drawing.Point(9, 19);
            this.rdActiveYes.Name = "rdActiveYes";
            this.rdActiveYes.Size = new System.Drawing.Size(AFWD_MBX, 18);
            this.rdActiveYes.TabIndex = 0;
            this.rdActiveYes.TabStop = true;
            this.rdActiveYes.Text = "Yes";
            this.rdActiveYes.UseVisualStyleBackColor = true;
            this.rdActiveYes.CheckedChanged += new System.EventHandler(this.rdActive_CheckedChanged);
            // 
            // pnlIsActive
            // 
            this.pnlIsActive.Controls.Add(this.grpForwardingMode);
            this.pnlIsActive.Controls.Add(this.grpDelayTime);
            this.pnlIsActive.Controls.Add(this.grpMbxNo);
            this.pnlIsActive.Location = new System.Drawing.Point(0, EMAIL_ADR);
            this.pnlIsActive.Name = "pnlIsActive";
            this.pnlIsActive.Size = new System.Drawing.Size(244, 158);
            this.pnlIsActive.TabIndex = 1;
            // 
            // grpForwardingMode
            // 
            this.grpForwardingMode.Controls.Add(this.rdCopy);
            this.grpForwardingMode.Controls.Add(this.rdMove);
            this.grpForwardingMode.Location = new System.Drawing.Point(3, 112);
            this.grpForwardingMode.Name = "grpForwardingMode";
            this.grpForwardingMode.Size = new System.Drawing.Size(240, 44);
            this.grpForwardingMode.TabIndex = 3;
            this.grpForwardingMode.TabStop = false;
            this.grpForwardingMode.Text = "Forwarding Mode";
            // 
            // rdCopy
            // 
            this.rdCopy.AutoSize = true;
            this.rdCopy.Location = new System.Drawing.Point(136, 19);
            this.rdCopy.Name = "rdCopy";
            this.rdCopy.Size = new System.Drawing.Size(EMAIL_ADR, 18);
            this.rdCopy.TabIndex = 1;
            this.rdCopy.Text = "Copy";
            this.rdCopy.UseVisualStyleBackColor = true;
            // 
            // rdMove
            // 
            this.rdMove.AutoSize = true;
            this.rdMove.Checked = true;
            this.rdMove.Location = new System.Drawing.Point(9, 19);
            this.rdMove.Name = "rdMove";
            this.rdMove.Size = new System.Drawing.Size(51, 18);
            this.rdMove.TabIndex = 0;
            this.rdMove.TabStop = true;
            this.rdMove.Text = "Move";
            this.rdMove.UseVisualStyleBackColor = true;
            // 
            // grpDelayTime
            // 
            this.grpDelayTime.Controls.Add(this.tudDelay);
            this.grpDelayTime.Controls.Add(this.lblDelayTime);
            this.grpDelayTime.Location = new System.Drawing.Point(3, PCS_OUT);
            this.grpDelayTime.Name = "grpDelayTime";
            this.grpDelayTime.Size = new System.Drawing.Size(240, USER_NAME);
            this.grpDelayTime.TabIndex = 2;
            this.grpDelayTime.TabStop = false;
            this.grpDelayTime.Text = "Delay Time";
            // 
            // tudDelay
            // 
            this.tudDelay.CustomFormat = "Default";
            this.tudDelay.Hour = 0;
            this.tudDelay.Location = new System.Drawing.Point(9, 19);
            this.tudDelay.Minute = 0;
            this.tudDelay.Name = "tudDelay";
            this.tudDelay.Size = new System.Drawing.Size(KEY_ARG, 22);
            this.tudDelay.TabIndex = 0;
            // 
            // lblDelayTime
            // 
            this.lblDelayTime.AutoSize = true;
            this.lblDelayTime.Location = new System.Drawing.Point(71, MAX_TIME_HOUR);
            this.lblDelayTime.Name = "lblDelayTime";
            this.lblDelayTime.Size = new System.Drawing.Size(121, BUSY_DLY);
            this.lblDelayTime.TabIndex = 10;
            this.lblDelayTime.Text = "(HH:MM / [00:05-99:59])";
            // 
            // grpMbxNo
            // 
            this.grpMbxNo.Controls.Add(this.txtAFMbxNo);
            this.grpMbxNo.Location = new System.Drawing.Point(3, 3);
            this.grpMbxNo.Name = "grpMbxNo";
            this.grpMbxNo.Size = new System.Drawing.Size(240, 48);
            this.grpMbxNo.TabIndex = 1;
            this.grpMbxNo.TabStop = false;
            this.grpMbxNo.Text = "Mailbox Number";
            // 
            // txtAFMbxNo
            // 
            this.txtAFMbxNo.Location = new System.Drawing.Point(9, 19);
            this.txtAFMbxNo.MaxLength = 8;
            this.txtAFMbxNo.Name = "txtAFMbxNo";
            this.txtAFMbxNo.Size = new System.Drawing.Size(220, 20);
            this.txtAFMbxNo.TabIndex = 0;
            this.txtAFMbxNo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtNumberBox_MouseDown);
            this.txtAFMbxNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumberBox_KeyPress);
            this.txtAFMbxNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumberBox_KeyDown);
            // 
            // pnlEmailOptions
            // 
            this.pnlEmailOptions.Controls.Add(this.lblEmailOptions);
            this.pnlEmailOptions.Controls.Add(this.pnlEmailEnable);
            this.pnlEmailOptions.Controls.Add(this.grpSendEmail);
            this.pnlEmailOptions.Location = new System.Drawing.Point(178, 35);
            this.pnlEmailOptions.Name = "pnlEmailOptions";
            this.pnlEmailOptions.Size = new System.Drawing.Size(460, 539);
            this.pnlEmailOptions.TabIndex = 7;
            // 
            // lblEmailOptions
            // 
            this.lblEmailOptions.Location = new System.Drawing.Point(3, 502);
            this.lblEmailOptions.Name = "lblEmailOptions";
            this.lblEmailOptions.Size = new System.Drawing.Size(432, 30);
            this.lblEmailOptions.TabIndex = RTRY_CNT;
            this.lblEmailOptions.Text = "When you receive new messages in your mailbox, you can receive notification by ema" +
                "il.";
            // 
            // pnlEmailEnable
            // 
            this.pnlEmailEnable.Controls.Add(this.grpAttachVoice);
            this.pnlEmailEnable.Controls.Add(this.grpEmailAdd);
            this.pnlEmailEnable.Controls.Add(this.grpUsername);
            this.pnlEmailEnable.Controls.Add(this.grpEmailSchedule);
            this.pnlEmailEnable.Location = new System.Drawing.Point(0, EMAIL_ADR);
            this.pnlEmailEnable.Name = "pnlEmailEnable";
            this.pnlEmailEnable.Size = new System.Drawing.Size(468, 449);
            this.pnlEmailEnable.TabIndex = 2;
            // 
            // grpAttachVoice
            // 
            this.grpAttachVoice.Controls.Add(this.rdVoiceDisable);
            this.grpAttachVoice.Controls.Add(this.rdVoiceEnable);
            this.grpAttachVoice.Location = new System.Drawing.Point(3, 141);
            this.grpAttachVoice.Name = "grpAttachVoice";
            this.grpAttachVoice.Size = new System.Drawing.Size(454, 44);
            this.grpAttachVoice.TabIndex = 3;
            this.grpAttachVoice.TabStop = false;
            this.grpAttachVoice.Text = "Attach Voice File";
            // 
            // rdVoiceDisable
            // 
            this.rdVoiceDisable.AutoSize = true;
            this.rdVoiceDisable.Location = new System.Drawing.Point(136, 19);
            this.rdVoiceDisable.Name = "rdVoiceDisable";
            this.rdVoiceDisable.Size = new System.Drawing.Size(60, 18);
            this.rdVoiceDisable.TabIndex = 1;
            this.rdVoiceDisable.Text = "Disable";
            this.rdVoiceDisable.UseVisualStyleBackColor = true;
            // 
            // rdVoiceEnable
            // 
            this.rdVoiceEnable.AutoSize = true;
            this.rdVoiceEnable.Checked = true;
            this.rdVoiceEnable.Location = new System.Drawing.Point(9, 19);
            this.rdVoiceEnable.Name = "rdVoiceEnable";
            this.rdVoiceEnable.Size = new System.Drawing.Size(PCS_OUT, 18);
            this.rdVoiceEnable.TabIndex = 0;
            this.rdVoiceEnable.TabStop = true;
            this.rdVoiceEnable.Text = "Enable";
            this.rdVoiceEnable.UseVisualStyleBackColor = true;
            // 
            // grpEmailAdd
            // 
            this.grpEmailAdd.Controls.Add(this.lblEmailAdd);
            this.grpEmailAdd.Controls.Add(this.txtEmailAdd);
            this.grpEmailAdd.Location = new System.Drawing.Point(3, 72);
            this.grpEmailAdd.Name = "grpEmailAdd";
            this.grpEmailAdd.Size = new System.Drawing.Size(454, 63);
            this.grpEmailAdd.TabIndex = 2;
            this.grpEmailAdd.TabStop = false;
            this.grpEmailAdd.Text = "E-mail Address";
            // 
            // lblEmailAdd
            // 
            this.lblEmailAdd.AutoSize = true;
            this.lblEmailAdd.Location = new System.Drawing.Point(6, 16);
            this.lblEmailAdd.Name = "lblEmailAdd";
            this.lblEmailAdd.Size = new System.Drawing.Size(144, BUSY_DLY);
            this.lblEmailAdd.TabIndex = 11;
            this.lblEmailAdd.Text = "[Up to 128 ASCII characters]";
            // 
            // txtEmailAdd
            // 
            this.txtEmailAdd.Location = new System.Drawing.Point(9, 34);
            this.txtEmailAdd.MaxLength = 128;
            this.txtEmailAdd.Name = "txtEmailAdd";
            this.txtEmailAdd.Size = new System.Drawing.Size(327, 20);
            this.txtEmailAdd.TabIndex = PHN_NUM;
            this.txtEmailAdd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtAscii_MouseDown);
            this.txtEmailAdd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAscii_KeyPress);
            this.txtEmailAdd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAscii_KeyDown);
            // 
            // grpUsername
            // 
            this.grpUsername.Controls.Add(this.lblUsername);
            this.grpUsername.Controls.Add(this.txtUsername);
            this.grpUsername.Location = new System.Drawing.Point(3, 3);
            this.grpUsername.Name = "grpUsername";
            this.grpUsername.Size = new System.Drawing.Size(454, 63);
            this.grpUsername.TabIndex = 1;
            this.grpUsername.TabStop = false;
            this.grpUsername.Text = "Username";
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(6, 16);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(138, BUSY_DLY);
            this.lblUsername.TabIndex = 9;
            this.lblUsername.Text = "[Up to 64 ASCII characters]";
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(9, 34);
            this.txtUsername.MaxLength = 64;
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(327, 20);
            this.txtUsername.TabIndex = 10;
            this.txtUsername.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtAscii_MouseDown);
            this.txtUsername.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAscii_KeyPress);
            this.txtUsername.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAscii_KeyDown);
            // 
            // grpEmailSchedule
            // 
            this.grpEmailSchedule.Controls.Add(this.tabEmailSchedule);
            this.grpEmailSchedule.Location = new System.Drawing.Point(3, 191);
            this.grpEmailSchedule.Name = "grpEmailSchedule";
            this.grpEmailSchedule.Size = new System.Drawing.Size(455, 258);
            this.grpEmailSchedule.TabIndex = 4;
            this.grpEmailSchedule.TabStop = false;
            this.grpEmailSchedule.Text = "E-mail Schedule";
            // 
            // tabEmailSchedule
            // 
            this.tabEmailSchedule.Controls.Add(this.tabEmailSun);
            this.tabEmailSchedule.Controls.Add(this.tabEmailMon);
            this.tabEmailSchedule.Controls.Add(this.tabEmailTue);
            this.tabEmailSchedule.Controls.Add(this.tabEmailWed);
            this.tabEmailSchedule.Controls.Add(this.tabEmailThu);
            this.tabEmailSchedule.Controls.Add(this.tabEmailFri);
            this.tabEmailSchedule.Controls.Add(this.tabEmailSat);
            this.tabEmailSchedule.Location = new System.Drawing.Point(9, 19);
            this.tabEmailSchedule.Name = "tabEmailSchedule";
            this.tabEmailSchedule.SelectedIndex = 0;
            this.tabEmailSchedule.Size = new System.Drawing.Size(440, 236);
            this.tabEmailSchedule.TabIndex = 16;
            this.tabEmailSchedule.SelectedIndexChanged += new System.EventHandler(this.tabEmailSchedule_SelectedIndexChanged);
            // 
            // tabEmailSun
            // 
            this.tabEmailSun.Controls.Add(this.pnlEmailSchedule);
            this.tabEmailSun.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabEmailSun.Name = "tabEmailSun";
            this.tabEmailSun.Padding = new System.Windows.Forms.Padding(3);
            this.tabEmailSun.Size = new System.Drawing.Size(432, 209);
            this.tabEmailSun.TabIndex = 0;
            this.tabEmailSun.Text = "Sunday";
            this.tabEmailSun.UseVisualStyleBackColor = true;
            // 
            // pnlEmailSchedule
            // 
            this.pnlEmailSchedule.Controls.Add(this.tfEmail);
            this.pnlEmailSchedule.Controls.Add(this.pnlScheduled);
            this.pnlEmailSchedule.Controls.Add(this.chkDelete);
            this.pnlEmailSchedule.Controls.Add(this.rdEmailScheduled);
            this.pnlEmailSchedule.Controls.Add(this.rdEmailAllDay);
            this.pnlEmailSchedule.Controls.Add(this.rdEmailNotUse);
            this.pnlEmailSchedule.Location = new System.Drawing.Point(0, 0);
            this.pnlEmailSchedule.Name = "pnlEmailSchedule";
            this.pnlEmailSchedule.Size = new System.Drawing.Size(432, 204);
            this.pnlEmailSchedule.TabIndex = RTRY_CNT;
            // 
            // tfEmail
            // 
            this.tfEmail.End1 = null;
            this.tfEmail.End2 = null;
            this.tfEmail.IsBoth = false;
            this.tfEmail.IsReversal = false;
            this.tfEmail.Location = new System.Drawing.Point(1, 110);
            this.tfEmail.MaximumSize = new System.Drawing.Size(428, 81);
            this.tfEmail.MinimumSize = new System.Drawing.Size(428, 81);
            this.tfEmail.Name = "tfEmail";
            this.tfEmail.Size = new System.Drawing.Size(428, 81);
            this.tfEmail.Start1 = null;
            this.tfEmail.Start2 = null;
            this.tfEmail.TabIndex = 24;
            this.tfEmail.TabStop = false;
            this.tfEmail.Paint += new System.Windows.Forms.PaintEventHandler(this.tf_Paint);
            // 
            // pnlScheduled
            // 
            this.pnlScheduled.Controls.Add(this.dtEnd);
            this.pnlScheduled.Controls.Add(this.dtStart);
            this.pnlScheduled.Controls.Add(this.chkReversal);
            this.pnlScheduled.Controls.Add(this.lblEnd);
            this.pnlScheduled.Controls.Add(this.lblStart);
            this.pnlScheduled.Controls.Add(this.lblTimeFrame);
            this.pnlScheduled.Location = new System.Drawing.Point(0, USER_NAME);
            this.pnlScheduled.Name = "pnlScheduled";
            this.pnlScheduled.Size = new System.Drawing.Size(432, 55);
            this.pnlScheduled.TabIndex = MAX_TIME_HOUR;
            // 
            // dtEnd
            // 
            this.dtEnd.CustomFormat = "HH:MM";
            this.dtEnd.Hour = 0;
            this.dtEnd.Location = new System.Drawing.Point(347, 5);
            this.dtEnd.Minute = 0;
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.Size = new System.Drawing.Size(WIDTH_12H, 22);
            this.dtEnd.TabIndex = 25;
            this.dtEnd.ValueChanged += new System.EventHandler(this.dtEmail_ValueChanged);
            // 
            // dtStart
            // 
            this.dtStart.CustomFormat = "HH:MM";
            this.dtStart.Hour = 0;
            this.dtStart.Location = new System.Drawing.Point(182, 4);
            this.dtStart.Minute = 0;
            this.dtStart.Name = "dtStart";
            this.dtStart.Size = new System.Drawing.Size(WIDTH_12H, 22);
            this.dtStart.TabIndex = 24;
            this.dtStart.ValueChanged += new System.EventHandler(this.dtEmail_ValueChanged);
            // 
            // chkReversal
            // 
            this.chkReversal.AutoSize = true;
            this.chkReversal.Location = new System.Drawing.Point(6, 29);
            this.chkReversal.Name = "chkReversal";
            this.chkReversal.Size = new System.Drawing.Size(69, 18);
            this.chkReversal.TabIndex = 26;
            this.chkReversal.Text = "Reversal";
            this.chkReversal.UseVisualStyleBackColor = true;
            this.chkReversal.CheckedChanged += new System.EventHandler(this.chkReversal_CheckedChanged);
            // 
            // lblEnd
            // 
            this.lblEnd.AutoSize = true;
            this.lblEnd.Location = new System.Drawing.Point(287, 8);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(40, BUSY_DLY);
            this.lblEnd.TabIndex = 16;
            this.lblEnd.Text = "End at:";
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(123, 8);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(AFWD_MBX, BUSY_DLY);
            this.lblStart.TabIndex = NOANS_DLY;
            this.lblStart.Text = "Start at:";
            // 
            // lblTimeFrame
            // 
            this.lblTimeFrame.AutoSize = true;
            this.lblTimeFrame.Location = new System.Drawing.Point(3, 8);
            this.lblTimeFrame.Name = "lblTimeFrame";
            this.lblTimeFrame.Size = new System.Drawing.Size(62, BUSY_DLY);
            this.lblTimeFrame.TabIndex = BUSY_DLY;
            this.lblTimeFrame.Text = "Time Frame";
            // 
            // chkDelete
            // 
            this.chkDelete.AutoSize = true;
            this.chkDelete.Location = new System.Drawing.Point(6, 25);
            this.chkDelete.Name = "chkDelete";
            this.chkDelete.Size = new System.Drawing.Size(112, 18);
            this.chkDelete.TabIndex = 22;
            this.chkDelete.Text = "Delete After Send";
            this.chkDelete.UseVisualStyleBackColor = true;
            // 
            // rdEmailScheduled
            // 
            this.rdEmailScheduled.AutoSize = true;
            this.rdEmailScheduled.Location = new System.Drawing.Point(327, 3);
            this.rdEmailScheduled.Name = "rdEmailScheduled";
            this.rdEmailScheduled.Size = new System.Drawing.Size(76, 18);
            this.rdEmailScheduled.TabIndex = 21;
            this.rdEmailScheduled.TabStop = true;
            this.rdEmailScheduled.Text = "Scheduled";
            this.rdEmailScheduled.UseVisualStyleBackColor = true;
            this.rdEmailScheduled.CheckedChanged += new System.EventHandler(this.rdEmailUseMode_CheckedChanged);
            // 
            // rdEmailAllDay
            // 
            this.rdEmailAllDay.AutoSize = true;
            this.rdEmailAllDay.Location = new System.Drawing.Point(168, 3);
            this.rdEmailAllDay.Name = "rdEmailAllDay";
            this.rdEmailAllDay.Size = new System.Drawing.Size(59, 18);
            this.rdEmailAllDay.TabIndex = 20;
            this.rdEmailAllDay.TabStop = true;
            this.rdEmailAllDay.Text = "All Day";
            this.rdEmailAllDay.UseVisualStyleBackColor = true;
            this.rdEmailAllDay.CheckedChanged += new System.EventHandler(this.rdEmailUseMode_CheckedChanged);
            // 
            // rdEmailNotUse
            // 
            this.rdEmailNotUse.AutoSize = true;
            this.rdEmailNotUse.Checked = true;
            this.rdEmailNotUse.Location = new System.Drawing.Point(7, 3);
            this.rdEmailNotUse.Name = "rdEmailNotUse";
            this.rdEmailNotUse.Size = new System.Drawing.Size(63, 18);
            this.rdEmailNotUse.TabIndex = 19;
            this.rdEmailNotUse.TabStop = true;
            this.rdEmailNotUse.Text = "Not Use";
            this.rdEmailNotUse.UseVisualStyleBackColor = true;
            this.rdEmailNotUse.CheckedChanged += new System.EventHandler(this.rdEmailUseMode_CheckedChanged);
            // 
            // tabEmailMon
            // 
            this.tabEmailMon.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabEmailMon.Name = "tabEmailMon";
            this.tabEmailMon.Padding = new System.Windows.Forms.Padding(3);
            this.tabEmailMon.Size = new System.Drawing.Size(432, 209);
            this.tabEmailMon.TabIndex = 1;
            this.tabEmailMon.Text = "Monday";
            this.tabEmailMon.UseVisualStyleBackColor = true;
            // 
            // tabEmailTue
            // 
            this.tabEmailTue.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabEmailTue.Name = "tabEmailTue";
            this.tabEmailTue.Padding = new System.Windows.Forms.Padding(3);
            this.tabEmailTue.Size = new System.Drawing.Size(432, 209);
            this.tabEmailTue.TabIndex = 2;
            this.tabEmailTue.Text = "Tuesday";
            this.tabEmailTue.UseVisualStyleBackColor = true;
            // 
            // tabEmailWed
            // 
            this.tabEmailWed.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabEmailWed.Name = "tabEmailWed";
            this.tabEmailWed.Padding = new System.Windows.Forms.Padding(3);
            this.tabEmailWed.Size = new System.Drawing.Size(432, 209);
            this.tabEmailWed.TabIndex = 3;
            this.tabEmailWed.Text = " Wednesday";
            this.tabEmailWed.UseVisualStyleBackColor = true;
            // 
            // tabEmailThu
            // 
            this.tabEmailThu.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabEmailThu.Name = "tabEmailThu";
            this.tabEmailThu.Padding = new System.Windows.Forms.Padding(3);
            this.tabEmailThu.Size = new System.Drawing.Size(432, 209);
            this.tabEmailThu.TabIndex = 4;
            this.tabEmailThu.Text = "Thursday";
            this.tabEmailThu.UseVisualStyleBackColor = true;
            // 
            // tabEmailFri
            // 
            this.tabEmailFri.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabEmailFri.Name = "tabEmailFri";
            this.tabEmailFri.Padding = new System.Windows.Forms.Padding(3);
            this.tabEmailFri.Size = new System.Drawing.Size(432, 209);
            this.tabEmailFri.TabIndex = 5;
            this.tabEmailFri.Text = "Friday";
            this.tabEmailFri.UseVisualStyleBackColor = true;
            // 
            // tabEmailSat
            // 
            this.tabEmailSat.Location = new System.Drawing.Point(4, MAX_TIME_HOUR);
            this.tabEmailSat.Name = "tabEmailSat";
            this.tabEmailSat.Padding = new System.Windows.Forms.Padding(3);
            this.tabEmailSat.Size = new System.Drawing.Size(432, 209);
            this.tabEmailSat.TabIndex = 6;
            this.tabEmailSat.Text = "Saturday";
            this.tabEmailSat.UseVisualStyleBackColor = true;
            // 
            // grpSendEmail
            // 
            this.grpSendEmail.Controls.Add(this.rdEmailDisable);
            this.grpSendEmail.Controls.Add(this.rdEmailEnable);
            this.grpSendEmail.Location = new System.Drawing.Point(3, 3);
            this.grpSendEmail.Name = "grpSendEmail";
            this.grpSendEmail.Size = new System.Drawing.Size(454, 44);
            this.grpSendEmail.TabIndex = 1;
            this.grpSendEmail.TabStop = false;
            this.grpSendEmail.Text = "Send E-mail with New Messages";
            // 
            // rdEmailDisable
            // 
            this.rdEmailDisable.AutoSize = true;
            this.rdEmailDisable.Location = new System.Drawing.Point(135, 19);
            this.rdEmailDisable.Name = "rdEmailDisable";
            this.rdEmailDisable.Size = new System.Drawing.Size(60, 18);
            this.rdEmailDisable.TabIndex = 1;
            this.rdEmailDisable.Text = "Disable";
            this.rdEmailDisable.UseVisualStyleBackColor = true;
            this.rdEmailDisable.CheckedChanged += new System.EventHandler(this.rdEmail_CheckedChanged);
            // 
            // rdEmailEnable
            // 
            this.rdEmailEnable.AutoSize = true;
            this.rdEmailEnable.Checked = true;
            this.rdEmailEnable.Location = new System.Drawing.Point(9, 19);
            this.rdEmailEnable.Name = "rdEmailEnable";
            this.rdEmailEnable.Size = new System.Drawing.Size(PCS_OUT, 18);
            this.rdEmailEnable.TabIndex = 0;
            this.rdEmailEnable.TabStop = true;
            this.rdEmailEnable.Text = "Enable";
            this.rdEmailEnable.UseVisualStyleBackColor = true;
            this.rdEmailEnable.CheckedChanged += new System.EventHandler(this.rdEmail_CheckedChanged);
            // 
            // cmbNoInput
            // 
            this.cmbNoInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNoInput.FormattingEnabled = true;
            this.cmbNoInput.Items.AddRange(new object[] {
            "Recording",
            "Disconnect (All Day)",
            "Disconnect (Only After Hours)"});
            this.cmbNoInput.Location = new System.Drawing.Point(10, 21);
            this.cmbNoInput.Name = "cmbNoInput";
            this.cmbNoInput.Size = new System.Drawing.Size(330, 22);
            this.cmbNoInput.TabIndex = 0;
            // 
            // grpKeyAssignment
            // 
            this.grpKeyAssignment.Controls.Add(this.lblNotes);
            this.grpKeyAssignment.Controls.Add(this.lblInfoIcon);
            this.grpKeyAssignment.Controls.Add(this.tblKeyAssignment);
            this.grpKeyAssignment.Location = new System.Drawing.Point(3, 3);
            this.grpKeyAssignment.Name = "grpKeyAssignment";
            this.grpKeyAssignment.Size = new System.Drawing.Size(478, 322);
            this.grpKeyAssignment.TabIndex = 1;
            this.grpKeyAssignment.TabStop = false;
            this.grpKeyAssignment.Text = "Key Assignment";
            // 
            // lblNotes
            // 
            this.lblNotes.Location = new System.Drawing.Point(47, 232);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(415, 85);
            this.lblNotes.TabIndex = 0;
            this.lblNotes.Text = resources.GetString("lblNotes.Text");
            // 
            // lblInfoIcon
            // 
            this.lblInfoIcon.Image = ((System.Drawing.Image)(resources.GetObject("lblInfoIcon.Image")));
            this.lblInfoIcon.Location = new System.Drawing.Point(6, 232);
            this.lblInfoIcon.Name = "lblInfoIcon";
            this.lblInfoIcon.Size = new System.Drawing.Size(35, 39);
            this.lblInfoIcon.TabIndex = 21;
            // 
            // tblKeyAssignment
            // 
            this.tblKeyAssignment.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tblKeyAssignment.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblKeyAssignment.ColumnCount = 3;
            this.tblKeyAssignment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tblKeyAssignment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblKeyAssignment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tblKeyAssignment.Controls.Add(this.cmbValKey7, 2, 5);
            this.tblKeyAssignment.Controls.Add(this.cmbValKey8, 2, 6);
            this.tblKeyAssignment.Controls.Add(this.cmbValKey9, 2, 7);
            this.tblKeyAssignment.Controls.Add(this.cmbValKey0, 2, 8);
            this.tblKeyAssignment.Controls.Add(this.cmbValKey5, 2, 3);
            this.tblKeyAssignment.Controls.Add(this.cmbValKey6, 2, 4);
            this.tblKeyAssignment.Controls.Add(this.cmbOpKey0, 1, 8);
            this.tblKeyAssignment.Controls.Add(this.lblKey, 0, 0);
            this.tblKeyAssignment.Controls.Add(this.lblOperation, 1, 0);
            this.tblKeyAssignment.Controls.Add(this.lblValue, 2, 0);
            this.tblKeyAssignment.Controls.Add(this.lblKey3, 0, 1);
            this.tblKeyAssignment.Controls.Add(this.lblKey4, 0, 2);
            this.tblKeyAssignment.Controls.Add(this.lblKey5, 0, 3);
            this.tblKeyAssignment.Controls.Add(this.lblKey6, 0, 4);
            this.tblKeyAssignment.Controls.Add(this.lblKey7, 0, 5);
            this.tblKeyAssignment.Controls.Add(this.lblKey8, 0, 6);
            this.tblKeyAssignment.Controls.Add(this.lblKey9, 0, 7);
            this.tblKeyAssignment.Controls.Add(this.lblKey0, 0, 8);
            this.tblKeyAssignment.Controls.Add(this.cmbOpKey3, 1, 1);
            this.tblKeyAssignment.Controls.Add(this.cmbOpKey4, 1, 2);
            this.tblKeyAssignment.Controls.Add(this.cmbOpKey5, 1, 3);
            this.tblKeyAssignment.Controls.Add(this.cmbOpKey6, 1, 4);
            this.tblKeyAssignment.Controls.Add(this.cmbOpKey7, 1, 5);
            this.tblKeyAssignment.Controls.Add(this.cmbOpKey8, 1, 6);
            this.tblKeyAssignment.Controls.Add(this.cmbOpKey9, 1, 7);
            this.tblKeyAssignment.Controls.Add(this.cmbValKey3, 2, 1);
            this.tblKeyAssignment.Controls.Add(this.cmbValKey4, 2, 2);
            this.tblKeyAssignment.Location = new System.Drawing.Point(19, MAX_TIME_HOUR);
            this.tblKeyAssignment.Name = "tblKeyAssignment";
            this.tblKeyAssignment.RowCount = 11;
            this.tblKeyAssignment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblKeyAssignment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblKeyAssignment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblKeyAssignment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblKeyAssignment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblKeyAssignment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblKeyAssignment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblKeyAssignment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblKeyAssignment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblKeyAssignment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblKeyAssignment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblKeyAssignment.Size = new System.Drawing.Size(454, 208);
            this.tblKeyAssignment.TabIndex = 0;
            // 
            // cmbValKey7
            // 
            this.cmbValKey7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbValKey7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbValKey7.FormattingEnabled = true;
            this.cmbValKey7.Items.AddRange(new object[] {
            "Outside number #1",
            "Outside number #2",
            "Outside number #3",
            "Outside number #4"});
            this.cmbValKey7.Location = new System.Drawing.Point(377, 116);
            this.cmbValKey7.Margin = new System.Windows.Forms.Padding(0);
            this.cmbValKey7.Name = "cmbValKey7";
            this.cmbValKey7.Size = new System.Drawing.Size(76, 22);
            this.cmbValKey7.TabIndex = 10;
            this.cmbValKey7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmbServiceNo_MouseDown);
            this.cmbValKey7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbServiceNo_KeyPress);
            this.cmbValKey7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbServiceNo_KeyDown);
            // 
            // cmbValKey8
            // 
            this.cmbValKey8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbValKey8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbValKey8.FormattingEnabled = true;
            this.cmbValKey8.Items.AddRange(new object[] {
            "Outside number #1",
            "Outside number #2",
            "Outside number #3",
            "Outside number #4"});
            this.cmbValKey8.Location = new System.Drawing.Point(377, 139);
            this.cmbValKey8.Margin = new System.Windows.Forms.Padding(0);
            this.cmbValKey8.Name = "cmbValKey8";
            this.cmbValKey8.Size = new System.Drawing.Size(76, 22);
            this.cmbValKey8.TabIndex = PHN_NUM;
            this.cmbValKey8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmbServiceNo_MouseDown);
            this.cmbValKey8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbServiceNo_KeyPress);
            this.cmbValKey8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbServiceNo_KeyDown);
            // 
            // cmbValKey9
            // 
            this.cmbValKey9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbValKey9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbValKey9.FormattingEnabled = true;
            this.cmbValKey9.Items.AddRange(new object[] {
            "Outside number #1",
            "Outside number #2",
            "Outside number #3",
            "Outside number #4"});
            this.cmbValKey9.Location = new System.Drawing.Point(377, 162);
            this.cmbValKey9.Margin = new System.Windows.Forms.Padding(0);
            this.cmbValKey9.Name = "cmbValKey9";
            this.cmbValKey9.Size = new System.Drawing.Size(76, 22);
            this.cmbValKey9.TabIndex = BUSY_DLY;
            this.cmbValKey9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmbServiceNo_MouseDown);
            this.cmbValKey9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbServiceNo_KeyPress);
            this.cmbValKey9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbServiceNo_KeyDown);
            // 
            // cmbValKey0
            // 
            this.cmbValKey0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbValKey0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbValKey0.FormattingEnabled = true;
            this.cmbValKey0.Items.AddRange(new object[] {
            "Outside number #1",
            "Outside number #2",
            "Outside number #3",
            "Outside number #4"});
            this.cmbValKey0.Location = new System.Drawing.Point(377, 185);
            this.cmbValKey0.Margin = new System.Windows.Forms.Padding(0);
            this.cmbValKey0.Name = "cmbValKey0";
            this.cmbValKey0.Size = new System.Drawing.Size(76, 22);
            this.cmbValKey0.TabIndex = 16;
            this.cmbValKey0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmbServiceNo_MouseDown);
            this.cmbValKey0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbServiceNo_KeyPress);
            this.cmbValKey0.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbServiceNo_KeyDown);
            // 
            // cmbValKey5
            // 
            this.cmbValKey5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbValKey5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbValKey5.FormattingEnabled = true;
            this.cmbValKey5.Items.AddRange(new object[] {
            "Outside number #1",
            "Outside number #2",
            "Outside number #3",
            "Outside number #4"});
            this.cmbValKey5.Location = new System.Drawing.Point(377, WIDTH_12H);
            this.cmbValKey5.Margin = new System.Windows.Forms.Padding(0);
            this.cmbValKey5.Name = "cmbValKey5";
            this.cmbValKey5.Size = new System.Drawing.Size(76, 22);
            this.cmbValKey5.TabIndex = 6;
            this.cmbValKey5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmbServiceNo_MouseDown);
            this.cmbValKey5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbServiceNo_KeyPress);
            this.cmbValKey5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbServiceNo_KeyDown);
            // 
            // cmbValKey6
            // 
            this.cmbValKey6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbValKey6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbValKey6.FormattingEnabled = true;
            this.cmbValKey6.Items.AddRange(new object[] {
            "Outside number #1",
            "Outside number #2",
            "Outside number #3",
            "Outside number #4"});
            this.cmbValKey6.Location = new System.Drawing.Point(377, 93);
            this.cmbValKey6.Margin = new System.Windows.Forms.Padding(0);
            this.cmbValKey6.Name = "cmbValKey6";
            this.cmbValKey6.Size = new System.Drawing.Size(76, 22);
            this.cmbValKey6.TabIndex = 8;
            this.cmbValKey6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmbServiceNo_MouseDown);
            this.cmbValKey6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbServiceNo_KeyPress);
            this.cmbValKey6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbServiceNo_KeyDown);
            // 
            // cmbOpKey0
            // 
            this.cmbOpKey0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbOpKey0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOpKey0.FormattingEnabled = true;
            this.cmbOpKey0.Items.AddRange(new object[] {
            "None",
            "Transfer to specified mailbox",
            "Transfer to specified extension",
            "Transfer to Voice Mail Service",
            "Transfer to Automated Attendant Service",
            "Transfer to specified Custom Service menu (1-100)",
            "Transfer to operator",
            "Transfer to outside(specified number)",
            "Page the party",
            "Repeat greeting"});
            this.cmbOpKey0.Location = new System.Drawing.Point(37, 185);
            this.cmbOpKey0.Margin = new System.Windows.Forms.Padding(0);
            this.cmbOpKey0.MaxDropDownItems = 10;
            this.cmbOpKey0.Name = "cmbOpKey0";
            this.cmbOpKey0.Size = new System.Drawing.Size(339, 22);
            this.cmbOpKey0.TabIndex = NOANS_DLY;
            this.cmbOpKey0.SelectedIndexChanged += new System.EventHandler(this.cmbOpKey_SelectedIndexChanged);
            // 
            // lblKey
            // 
            this.lblKey.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblKey.AutoEllipsis = true;
            this.lblKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKey.Location = new System.Drawing.Point(4, 5);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(28, RTRY_CNT);
            this.lblKey.TabIndex = 0;
            this.lblKey.Text = "Key";
            // 
            // lblOperation
            // 
            this.lblOperation.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblOperation.AutoSize = true;
            this.lblOperation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOperation.Location = new System.Drawing.Point(148, 5);
            this.lblOperation.Name = "lblOperation";
            this.lblOperation.Size = new System.Drawing.Size(117, RTRY_CNT);
            this.lblOperation.TabIndex = 0;
            this.lblOperation.Text = "Assigned Operation";
            // 
            // lblValue
            // 
            this.lblValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblValue.AutoSize = true;
            this.lblValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValue.Location = new System.Drawing.Point(395, 5);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(39, RTRY_CNT);
            this.lblValue.TabIndex = 0;
            this.lblValue.Text = "Value";
            // 
            // lblKey3
            // 
            this.lblKey3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblKey3.AutoSize = true;
            this.lblKey3.Location = new System.Drawing.Point(PHN_NUM, 28);
            this.lblKey3.Name = "lblKey3";
            this.lblKey3.Size = new System.Drawing.Size(RTRY_CNT, BUSY_DLY);
            this.lblKey3.TabIndex = 0;
            this.lblKey3.Text = "3";
            // 
            // lblKey4
            // 
            this.lblKey4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblKey4.AutoSize = true;
            this.lblKey4.Location = new System.Drawing.Point(PHN_NUM, 51);
            this.lblKey4.Name = "lblKey4";
            this.lblKey4.Size = new System.Drawing.Size(RTRY_CNT, BUSY_DLY);
            this.lblKey4.TabIndex = 0;
            this.lblKey4.Text = "4";
            // 
            // lblKey5
            // 
            this.lblKey5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblKey5.AutoSize = true;
            this.lblKey5.Location = new System.Drawing.Point(PHN_NUM, 74);
            this.lblKey5.Name = "lblKey5";
            this.lblKey5.Size = new System.Drawing.Size(RTRY_CNT, BUSY_DLY);
            this.lblKey5.TabIndex = 0;
            this.lblKey5.Text = "5";
            // 
            // lblKey6
            // 
            this.lblKey6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblKey6.AutoSize = true;
            this.lblKey6.Location = new System.Drawing.Point(PHN_NUM, 97);
            this.lblKey6.Name = "lblKey6";
            this.lblKey6.Size = new System.Drawing.Size(RTRY_CNT, BUSY_DLY);
            this.lblKey6.TabIndex = 0;
            this.lblKey6.Text = "6";
            // 
            // lblKey7
            // 
            this.lblKey7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblKey7.AutoSize = true;
            this.lblKey7.Location = new System.Drawing.Point(PHN_NUM, 120);
            this.lblKey7.Name = "lblKey7";
            this.lblKey7.Size = new System.Drawing.Size(RTRY_CNT, BUSY_DLY);
            this.lblKey7.TabIndex = 0;
            this.lblKey7.Text = "7";
            // 
            // lblKey8
            // 
            this.lblKey8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblKey8.AutoSize = true;
            this.lblKey8.Location = new System.Drawing.Point(PHN_NUM, 143);
            this.lblKey8.Name = "lblKey8";
            this.lblKey8.Size = new System.Drawing.Size(RTRY_CNT, BUSY_DLY);
            this.lblKey8.TabIndex = 0;
            this.lblKey8.Text = "8";
            // 
            // lblKey9
            // 
            this.lblKey9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblKey9.AutoSize = true;
            this.lblKey9.Location = new System.Drawing.Point(PHN_NUM, 166);
            this.lblKey9.Name = "lblKey9";
            this.lblKey9.Size = new System.Drawing.Size(RTRY_CNT, BUSY_DLY);
            this.lblKey9.TabIndex = 0;
            this.lblKey9.Text = "9";
            // 
            // lblKey0
            // 
            this.lblKey0.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblKey0.AutoSize = true;
            this.lblKey0.Location = new System.Drawing.Point(PHN_NUM, 189);
            this.lblKey0.Name = "lblKey0";
            this.lblKey0.Size = new System.Drawing.Size(RTRY_CNT, BUSY_DLY);
            this.lblKey0.TabIndex = 0;
            this.lblKey0.Text = "0";
            // 
            // cmbOpKey3
            // 
            this.cmbOpKey3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbOpKey3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOpKey3.FormattingEnabled = true;
            this.cmbOpKey3.Items.AddRange(new object[] {
            "None",
            "Transfer to specified mailbox",
            "Transfer to specified extension",
            "Transfer to Voice Mail Service",
            "Transfer to Automated Attendant Service",
            "Transfer to specified Custom Service menu (1-100)",
            "Transfer to operator",
            "Transfer to outside(specified number)",
            "Page the party",
            "Repeat greeting"});
            this.cmbOpKey3.Location = new System.Drawing.Point(37, 24);
            this.cmbOpKey3.Margin = new System.Windows.Forms.Padding(0);
            this.cmbOpKey3.MaxDropDownItems = 10;
            this.cmbOpKey3.Name = "cmbOpKey3";
            this.cmbOpKey3.Size = new System.Drawing.Size(339, 22);
            this.cmbOpKey3.TabIndex = 1;
            this.cmbOpKey3.SelectedIndexChanged += new System.EventHandler(this.cmbOpKey_SelectedIndexChanged);
            // 
            // cmbOpKey4
            // 
            this.cmbOpKey4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbOpKey4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOpKey4.FormattingEnabled = true;
            this.cmbOpKey4.Items.AddRange(new object[] {
            "None",
            "Transfer to specified mailbox",
            "Transfer to specified extension",
            "Transfer to Voice Mail Service",
            "Transfer to Automated Attendant Service",
            "Transfer to specified Custom Service menu (1-100)",
            "Transfer to operator",
            "Transfer to outside(specified number)",
            "Page the party",
            "Repeat greeting"});
            this.cmbOpKey4.Location = new System.Drawing.Point(37, 47);
            this.cmbOpKey4.Margin = new System.Windows.Forms.Padding(0);
            this.cmbOpKey4.MaxDropDownItems = 10;
            this.cmbOpKey4.Name = "cmbOpKey4";
            this.cmbOpKey4.Size = new System.Drawing.Size(339, 22);
            this.cmbOpKey4.TabIndex = 3;
            this.cmbOpKey4.SelectedIndexChanged += new System.EventHandler(this.cmbOpKey_SelectedIndexChanged);
            // 
            // cmbOpKey5
            // 
            this.cmbOpKey5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbOpKey5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOpKey5.FormattingEnabled = true;
            this.cmbOpKey5.Items.AddRange(new object[] {
            "None",
            "Transfer to specified mailbox",
            "Transfer to specified extension",
            "Transfer to Voice Mail Service",
            "Transfer to Automated Attendant Service",
            "Transfer to specified Custom Service menu (1-100)",
            "Transfer to operator",
            "Transfer to outside(specified number)",
            "Page the party",
            "Repeat greeting"});
            this.cmbOpKey5.Location = new System.Drawing.Point(37, WIDTH_12H);
            this.cmbOpKey5.Margin = new System.Windows.Forms.Padding(0);
            this.cmbOpKey5.MaxDropDownItems = 10;
            this.cmbOpKey5.Name = "cmbOpKey5";
            this.cmbOpKey5.Size = new System.Drawing.Size(339, 22);
            this.cmbOpKey5.TabIndex = 5;
            this.cmbOpKey5.SelectedIndexChanged += new System.EventHandler(this.cmbOpKey_SelectedIndexChanged);
            // 
            // cmbOpKey6
            // 
            this.cmbOpKey6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbOpKey6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOpKey6.FormattingEnabled = true;
            this.cmbOpKey6.Items.AddRange(new object[] {
            "None",
            "Transfer to specified mailbox",
            "Transfer to specified extension",
            "Transfer to Voice Mail Service",
            "Transfer to Automated Attendant Service",
            "Transfer to specified Custom Service menu (1-100)",
            "Transfer to operator",
            "Transfer to outside(specified number)",
            "Page the party",
            "Repeat greeting"});
            this.cmbOpKey6.Location = new System.Drawing.Point(37, 93);
            this.cmbOpKey6.Margin = new System.Windows.Forms.Padding(0);
            this.cmbOpKey6.MaxDropDownItems = 10;
            this.cmbOpKey6.Name = "cmbOpKey6";
            this.cmbOpKey6.Size = new System.Drawing.Size(339, 22);
            this.cmbOpKey6.TabIndex = 7;
            this.cmbOpKey6.SelectedIndexChanged += new System.EventHandler(this.cmbOpKey_SelectedIndexChanged);
            // 
            // cmbOpKey7
            // 
            this.cmbOpKey7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbOpKey7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOpKey7.FormattingEnabled = true;
            this.cmbOpKey7.Items.AddRange(new object[] {
            "None",
            "Transfer to specified mailbox",
            "Transfer to specified extension",
            "Transfer to Voice Mail Service",
            "Transfer to Automated Attendant Service",
            "Transfer to specified Custom Service menu (1-100)",
            "Transfer to operator",
            "Transfer to outside(specified number)",
            "Page the party",
            "Repeat greeting"});
            this.cmbOpKey7.Location = new System.Drawing.Point(37, 116);
            this.cmbOpKey7.Margin = new System.Windows.Forms.Padding(0);
            this.cmbOpKey7.MaxDropDownItems = 10;
            this.cmbOpKey7.Name = "cmbOpKey7";
            this.cmbOpKey7.Size = new System.Drawing.Size(339, 22);
            this.cmbOpKey7.TabIndex = 9;
            this.cmbOpKey7.SelectedIndexChanged += new System.EventHandler(this.cmbOpKey_SelectedIndexChanged);
            // 
            // cmbOpKey8
            // 
            this.cmbOpKey8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbOpKey8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOpKey8.FormattingEnabled = true;
            this.cmbOpKey8.Items.AddRange(new object[] {
            "None",
            "Transfer to specified mailbox",
            "Transfer to specified extension",
            "Transfer to Voice Mail Service",
            "Transfer to Automated Attendant Service",
            "Transfer to specified Custom Service menu (1-100)",
            "Transfer to operator",
            "Transfer to outside(specified number)",
            "Page the party",
            "Repeat greeting"});
            this.cmbOpKey8.Location = new System.Drawing.Point(37, 139);
            this.cmbOpKey8.Margin = new System.Windows.Forms.Padding(0);
            this.cmbOpKey8.MaxDropDownItems = 10;
            this.cmbOpKey8.Name = "cmbOpKey8";
            this.cmbOpKey8.Size = new System.Drawing.Size(339, 22);
            this.cmbOpKey8.TabIndex = 11;
            this.cmbOpKey8.SelectedIndexChanged += new System.EventHandler(this.cmbOpKey_SelectedIndexChanged);
            // 
            // cmbOpKey9
            // 
            this.cmbOpKey9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbOpKey9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOpKey9.FormattingEnabled = true;
            this.cmbOpKey9.Items.AddRange(new object[] {
            "None",
            "Transfer to specified mailbox",
            "Transfer to specified extension",
            "Transfer to Voice Mail Service",
            "Transfer to Automated Attendant Service",
            "Transfer to specified Custom Service menu (1-100)",
            "Transfer to operator",
            "Transfer to outside(specified number)",
            "Page the party",
            "Repeat greeting"});
            this.cmbOpKey9.Location = new System.Drawing.Point(37, 162);
            this.cmbOpKey9.Margin = new System.Windows.Forms.Padding(0);
            this.cmbOpKey9.MaxDropDownItems = 10;
            this.cmbOpKey9.Name = "cmbOpKey9";
            this.cmbOpKey9.Size = new System.Drawing.Size(339, 22);
            this.cmbOpKey9.TabIndex = RTRY_CNT;
            this.cmbOpKey9.SelectedIndexChanged += new System.EventHandler(this.cmbOpKey_SelectedIndexChanged);
            // 
            // cmbValKey3
            // 
            this.cmbValKey3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbValKey3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbValKey3.FormattingEnabled = true;
            this.cmbValKey3.Items.AddRange(new object[] {
            "Outside number #1",
            "Outside number #2",
            "Outside number #3",
            "Outside number #4"});
            this.cmbValKey3.Location = new System.Drawing.Point(377, 24);
            this.cmbValKey3.Margin = new System.Windows.Forms.Padding(0);
            this.cmbValKey3.Name = "cmbValKey3";
            this.cmbValKey3.Size = new System.Drawing.Size(76, 22);
            this.cmbValKey3.TabIndex = 2;
            this.cmbValKey3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmbServiceNo_MouseDown);
            this.cmbValKey3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbServiceNo_KeyPress);
            this.cmbValKey3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbServiceNo_KeyDown);
            // 
            // cmbValKey4
            // 
            this.cmbValKey4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbValKey4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbValKey4.FormattingEnabled = true;
            this.cmbValKey4.Items.AddRange(new object[] {
            "Outside number #1",
            "Outside number #2",
            "Outside number #3",
            "Outside number #4"});
            this.cmbValKey4.Location = new System.Drawing.Point(377, 47);
            this.cmbValKey4.Margin = new System.Windows.Forms.Padding(0);
            this.cmbValKey4.Name = "cmbValKey4";
            this.cmbValKey4.Size = new System.Drawing.Size(76, 22);
            this.cmbValKey4.TabIndex = 4;
            this.cmbValKey4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmbServiceNo_MouseDown);
            this.cmbValKey4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbServiceNo_KeyPress);
            this.cmbValKey4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbServiceNo_KeyDown);
            // 
            // grpOutsideNumbers
            // 
            this.grpOutsideNumbers.Controls.Add(this.txtOutNo4);
            this.grpOutsideNumbers.Controls.Add(this.lblOutNo4);
            this.grpOutsideNumbers.Controls.Add(this.txtOutNo3);
            this.grpOutsideNumbers.Controls.Add(this.lblOutNo3);
            this.grpOutsideNumbers.Controls.Add(this.txtOutNo2);
            this.grpOutsideNumbers.Controls.Add(this.lblOutNo2);
            this.grpOutsideNumbers.Controls.Add(this.txtOutNo1);
            this.grpOutsideNumbers.Controls.Add(this.lblOutNo1);
            this.grpOutsideNumbers.Location = new System.Drawing.Point(3, 328);
            this.grpOutsideNumbers.Name = "grpOutsideNumbers";
            this.grpOutsideNumbers.Size = new System.Drawing.Size(478, 122);
            this.grpOutsideNumbers.TabIndex = 17;
            this.grpOutsideNumbers.TabStop = false;
            this.grpOutsideNumbers.Text = "Outside Numbers";
            // 
            // txtOutNo4
            // 
            this.txtOutNo4.Location = new System.Drawing.Point(282, 94);
            this.txtOutNo4.MaxLength = 32;
            this.txtOutNo4.Name = "txtOutNo4";
            this.txtOutNo4.Size = new System.Drawing.Size(182, 20);
            this.txtOutNo4.TabIndex = 7;
            this.txtOutNo4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtPhoneNo_MouseDown);
            this.txtOutNo4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPhoneNo_KeyPress);
            this.txtOutNo4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPhoneNo_KeyDown);
            // 
            // lblOutNo4
            // 
            this.lblOutNo4.AutoSize = true;
            this.lblOutNo4.Location = new System.Drawing.Point(7, 97);
            this.lblOutNo4.Name = "lblOutNo4";
            this.lblOutNo4.Size = new System.Drawing.Size(234, BUSY_DLY);
            this.lblOutNo4.TabIndex = 6;
            this.lblOutNo4.Text = "Outside Number #4 (Up to 32 chars / [0-9*#T,;])";
            // 
            // txtOutNo3
            // 
            this.txtOutNo3.Location = new System.Drawing.Point(282, 68);
            this.txtOutNo3.MaxLength = 32;
            this.txtOutNo3.Name = "txtOutNo3";
            this.txtOutNo3.Size = new System.Drawing.Size(182, 20);
            this.txtOutNo3.TabIndex = 5;
            this.txtOutNo3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtPhoneNo_MouseDown);
            this.txtOutNo3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPhoneNo_KeyPress);
            this.txtOutNo3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPhoneNo_KeyDown);
            // 
            // lblOutNo3
            // 
            this.lblOutNo3.AutoSize = true;
            this.lblOutNo3.Location = new System.Drawing.Point(7, 71);
            this.lblOutNo3.Name = "lblOutNo3";
            this.lblOutNo3.Size = new System.Drawing.Size(234, BUSY_DLY);
            this.lblOutNo3.TabIndex = 4;
            this.lblOutNo3.Text = "Outside Number #3 (Up to 32 chars / [0-9*#T,;])";
            // 
            // txtOutNo2
            // 
            this.txtOutNo2.Location = new System.Drawing.Point(282, 43);
            this.txtOutNo2.MaxLength = 32;
            this.txtOutNo2.Name = "txtOutNo2";
            this.txtOutNo2.Size = new System.Drawing.Size(182, 20);
            this.txtOutNo2.TabIndex = 3;
            this.txtOutNo2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtPhoneNo_MouseDown);
            this.txtOutNo2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPhoneNo_KeyPress);
            this.txtOutNo2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPhoneNo_KeyDown);
            // 
            // lblOutNo2
            // 
            this.lblOutNo2.AutoSize = true;
            this.lblOutNo2.Location = new System.Drawing.Point(7, AFWD_MBX);
            this.lblOutNo2.Name = "lblOutNo2";
            this.lblOutNo2.Size = new System.Drawing.Size(234, BUSY_DLY);
            this.lblOutNo2.TabIndex = 2;
            this.lblOutNo2.Text = "Outside Number #2 (Up to 32 chars / [0-9*#T,;])";
            // 
            // txtOutNo1
            // 
            this.txtOutNo1.Location = new System.Drawing.Point(282, 16);
            this.txtOutNo1.MaxLength = 32;
            this.txtOutNo1.Name = "txtOutNo1";
            this.txtOutNo1.Size = new System.Drawing.Size(182, 20);
            this.txtOutNo1.TabIndex = 1;
            this.txtOutNo1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtPhoneNo_MouseDown);
            this.txtOutNo1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPhoneNo_KeyPress);
            this.txtOutNo1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPhoneNo_KeyDown);
            // 
            // lblOutNo1
            // 
            this.lblOutNo1.AutoSize = true;
            this.lblOutNo1.Location = new System.Drawing.Point(7, 19);
            this.lblOutNo1.Name = "lblOutNo1";
            this.lblOutNo1.Size = new System.Drawing.Size(234, BUSY_DLY);
            this.lblOutNo1.TabIndex = 0;
            this.lblOutNo1.Text = "Outside Number #1 (Up to 32 chars / [0-9*#T,;])";
            // 
            // pnlPersonalCustomService
            // 
            this.pnlPersonalCustomService.Controls.Add(this.grpKeyAssignment);
            this.pnlPersonalCustomService.Controls.Add(this.grpNoInput);
            this.pnlPersonalCustomService.Controls.Add(this.grpOutsideNumbers);
            this.pnlPersonalCustomService.Controls.Add(this.lblPersonalCustomService);
            this.pnlPersonalCustomService.Location = new System.Drawing.Point(178, 35);
            this.pnlPersonalCustomService.Name = "pnlPersonalCustomService";
            this.pnlPersonalCustomService.Size = new System.Drawing.Size(488, 574);
            this.pnlPersonalCustomService.TabIndex = 8;
            // 
            // grpNoInput
            // 
            this.grpNoInput.Controls.Add(this.cmbNoInput);
            this.grpNoInput.Location = new System.Drawing.Point(3, 454);
            this.grpNoInput.Name = "grpNoInput";
            this.grpNoInput.Size = new System.Drawing.Size(478, WIDTH_24H);
            this.grpNoInput.TabIndex = 18;
            this.grpNoInput.TabStop = false;
            this.grpNoInput.Text = "No DTMF Input Operation";
            // 
            // lblPersonalCustomService
            // 
            this.lblPersonalCustomService.Location = new System.Drawing.Point(3, 516);
            this.lblPersonalCustomService.Name = "lblPersonalCustomService";
            this.lblPersonalCustomService.Size = new System.Drawing.Size(457, 48);
            this.lblPersonalCustomService.TabIndex = 19;
            this.lblPersonalCustomService.Text = "A Personal Custom Service is a set of options you can present to your callers, al" +
                "lowing them \r\nto press buttons on their telephones in order to access certain fe" +
                "atures.";
            // 
            // pnlNotificationSchedule
            // 
            this.pnlNotificationSchedule.Controls.Add(this.tabDevice);
            this.pnlNotificationSchedule.Location = new System.Drawing.Point(178, 35);
            this.pnlNotificationSchedule.Name = "pnlNotificationSchedule";
            this.pnlNotificationSchedule.Size = new System.Drawing.Size(460, 520);
            this.pnlNotificationSchedule.TabIndex = 5;
            // 
            // pnlIncompleteCallHandling
            // 
            this.pnlIncompleteCallHandling.Controls.Add(this.lblIncompleteCallHandling);
            this.pnlIncompleteCallHandling.Controls.Add(this.tabIncompleteCallHandling);
            this.pnlIncompleteCallHandling.Location = new System.Drawing.Point(178, 35);
            this.pnlIncompleteCallHandling.Name = "pnlIncompleteCallHandling";
            this.pnlIncompleteCallHandling.Size = new System.Drawing.Size(460, 520);
            this.pnlIncompleteCallHandling.TabIndex = 3;
            // 
            // lblIncompleteCallHandling
            // 
            this.lblIncompleteCallHandling.Location = new System.Drawing.Point(3, 263);
            this.lblIncompleteCallHandling.Name = "lblIncompleteCallHandling";
            this.lblIncompleteCallHandling.Size = new System.Drawing.Size(442, 120);
            this.lblIncompleteCallHandling.TabIndex = NOANS_DLY;
            this.lblIncompleteCallHandling.Text = resources.GetString("lblIncompleteCallHandling.Text");
            // 
            // tvOptions
            // 
            this.tvOptions.HideSelection = false;
            this.tvOptions.Location = new System.Drawing.Point(10, PHN_NUM);
            this.tvOptions.Name = "tvOptions";
            treeNode1.Name = "Logon_and_Security";
            treeNode1.Text = "Logon and Security";
            treeNode2.Name = "Incomplete_Call_Handling";
            treeNode2.Text = "Incomplete Call Handling";
            treeNode3.Name = "Notification_Schedule";
            treeNode3.Text = "Notification Schedule";
            treeNode4.Name = "Notification_Parameters";
            treeNode4.Text = "Notification Parameters";
            treeNode5.Name = "Auto_Forwarding";
            treeNode5.Text = "Auto Forwarding";
            treeNode6.Name = "E-mail_Options";
            treeNode6.Text = "E-mail Options";
            treeNode7.Name = "Personal_Custom_Service";
            treeNode7.Text = "Personal Custom Service";
            this.tvOptions.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7});
            this.tvOptions.Size = new System.Drawing.Size(160, 538);
            this.tvOptions.TabIndex = 1;
            this.tvOptions.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvOptions_AfterSelect);
            // 
            // COption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(671, 656);
            this.Controls.Add(this.pnlPersonalCustomService);
            this.Controls.Add(this.pnlLogonSecurity);
            this.Controls.Add(this.pnlEmailOptions);
            this.Controls.Add(this.pnlIncompleteCallHandling);
            this.Controls.Add(this.tvOptions);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pnlNotificationParameters);
            this.Controls.Add(this.pnlNotificationSchedule);
            this.Controls.Add(this.pnlAutoForwarding);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "COption";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Voice Mail Assistant";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Option_FormClosing);
            this.Load += new System.EventHandler(this.Option_Load);
            this.pnlLogonSecurity.ResumeLayout(false);
            this.pnlLogonSecurity.PerformLayout();
            this.grpLogoutTimer.ResumeLayout(false);
            this.grpPassword.ResumeLayout(false);
            this.grpPassword.PerformLayout();
            this.tabIncompleteCallHandling.ResumeLayout(false);
            this.tabNoAnswer.ResumeLayout(false);
            this.tabNoAnswer.PerformLayout();
            this.tabBusy.ResumeLayout(false);
            this.tabBusy.PerformLayout();
            this.pnlNotificationParameters.ResumeLayout(false);
            this.pnlNotificationParameters.PerformLayout();
            this.grpDeviceNotification.ResumeLayout(false);
            this.grpDeviceNotification.PerformLayout();
            this.pnlNotification.ResumeLayout(false);
            this.grpCallbackMode.ResumeLayout(false);
            this.grpTimer.ResumeLayout(false);
            this.grpTimer.PerformLayout();
            this.grpWaitingLamp.ResumeLayout(false);
            this.grpWaitingLamp.PerformLayout();
            this.tabDevice.ResumeLayout(false);
            this.tabDevice1.ResumeLayout(false);
            this.pnlDevice.ResumeLayout(false);
            this.pnlContinuous.ResumeLayout(false);
            this.pnlContinuous.PerformLayout();
            this.grpDeviceType.ResumeLayout(false);
            this.grpNotificationType.ResumeLayout(false);
            this.tabSchedule.ResumeLayout(false);
            this.tabScheduleSun.ResumeLayout(false);
            this.pnlSchedule.ResumeLayout(false);
            this.pnlSchedule.PerformLayout();
            this.pnlTimeFrame.ResumeLayout(false);
            this.pnlTimeFrame.PerformLayout();
            this.pnlBoth.ResumeLayout(false);
            this.pnlBoth.PerformLayout();
            this.grpUseMode.ResumeLayout(false);
            this.grpUseMode.PerformLayout();
            this.pnlAutoForwarding.ResumeLayout(false);
            this.pnlAutoForwarding.PerformLayout();
            this.grpActive.ResumeLayout(false);
            this.grpActive.PerformLayout();
            this.pnlIsActive.ResumeLayout(false);
            this.grpForwardingMode.ResumeLayout(false);
            this.grpForwardingMode.PerformLayout();
            this.grpDelayTime.ResumeLayout(false);
            this.grpDelayTime.PerformLayout();
            this.grpMbxNo.ResumeLayout(false);
            this.grpMbxNo.PerformLayout();
            this.pnlEmailOptions.ResumeLayout(false);
            this.pnlEmailEnable.ResumeLayout(false);
            this.grpAttachVoice.ResumeLayout(false);
            this.grpAttachVoice.PerformLayout();
            this.grpEmailAdd.ResumeLayout(false);
            this.grpEmailAdd.PerformLayout();
            this.grpUsername.ResumeLayout(false);
            this.grpUsername.PerformLayout();
            this.grpEmailSchedule.ResumeLayout(false);
            this.tabEmailSchedule.ResumeLayout(false);
            this.tabEmailSun.ResumeLayout(false);
            this.pnlEmailSchedule.ResumeLayout(false);
            this.pnlEmailSchedule.PerformLayout();
            this.pnlScheduled.ResumeLayout(false);
            this.pnlScheduled.PerformLayout();
            this.grpSendEmail.ResumeLayout(false);
            this.grpSendEmail.PerformLayout();
            this.grpKeyAssignment.ResumeLayout(false);
            this.tblKeyAssignment.ResumeLayout(false);
            this.tblKeyAssignment.PerformLayout();
            this.grpOutsideNumbers.ResumeLayout(false);
            this.grpOutsideNumbers.PerformLayout();
            this.pnlPersonalCustomService.ResumeLayout(false);
            this.grpNoInput.ResumeLayout(false);
            this.pnlNotificationSchedule.ResumeLayout(false);
            this.pnlIncompleteCallHandling.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
