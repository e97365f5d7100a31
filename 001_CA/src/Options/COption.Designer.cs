namespace CA.Options
{
    partial class COption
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
            this.pnlDisplay = new System.Windows.Forms.Panel();
            this.pnlReference = new System.Windows.Forms.Panel();
            this.pnlSounds = new System.Windows.Forms.Panel();
            this.pnlVoiceMail = new System.Windows.Forms.Panel();
            this.pnlLogonAndSecurity = new System.Windows.Forms.Panel();
            this.pnlKeyMapping = new System.Windows.Forms.Panel();
            this.pnlDailModification = new System.Windows.Forms.Panel();
            this.pnlPBXSystemAlarm = new System.Windows.Forms.Panel();
            this.pnlMyContact = new System.Windows.Forms.Panel();
            this.pnlMacro = new System.Windows.Forms.Panel();
            this.pnlNetworkServer = new System.Windows.Forms.Panel();
            this.pnlMsExchange = new System.Windows.Forms.Panel();
            this.pnlOutlookIntegration = new System.Windows.Forms.Panel();
            this.pnlAbout = new System.Windows.Forms.Panel();
            this.tvOptions = new System.Windows.Forms.TreeView();
            this.btnOptionsOK = new Components.CCustomButton.CustomButton();
            this.btnOptionsCancel = new Components.CCustomButton.CustomButton();
            this.gbLanguage = new System.Windows.Forms.GroupBox();
            this.rdoPreLanguage = new Components.CCustomRadioButton.CRadioButton();
            this.cboPreLanguage = new System.Windows.Forms.ComboBox();
            this.rdoAddLanguage = new Components.CCustomRadioButton.CRadioButton();
            this.txtAddLanguage = new System.Windows.Forms.TextBox();
            this.btnBrowseLanguage = new Components.CCustomButton.CustomButton();
            this.gbTheme = new System.Windows.Forms.GroupBox();
            this.optBlack = new Components.CCustomRadioButton.CRadioButton();
            this.optWhite = new Components.CCustomRadioButton.CRadioButton();
            this.chkMinApp = new Components.CCustomCheckBox.CCheckBox();
            this.lblIconDisplay = new System.Windows.Forms.Label();
            this.cboIconDisplay = new System.Windows.Forms.ComboBox();
            this.gbCallPopUp = new System.Windows.Forms.GroupBox();
            this.rdoCallPopUpFront = new Components.CCustomRadioButton.CRadioButton();
            this.rdoCallPopUpMin = new Components.CCustomRadioButton.CRadioButton();
            this.gbCallCtrlPopUp = new System.Windows.Forms.GroupBox();
            this.rdoCallCtrlPopUpEnable = new Components.CCustomRadioButton.CRadioButton();
            this.rdoCallCtrlPopUpDisable = new Components.CCustomRadioButton.CRadioButton();
            this.chkAutoTransfer = new Components.CCustomCheckBox.CCheckBox();
            this.chkUnscreenedTransfer = new Components.CCustomCheckBox.CCheckBox();
            this.chkICDHistory = new Components.CCustomCheckBox.CCheckBox();
            this.chkContactNameAutoUpdate = new Components.CCustomCheckBox.CCheckBox();
            this.chkRemoveFirstDigit = new Components.CCustomCheckBox.CCheckBox();
            this.chkILink = new Components.CCustomCheckBox.CCheckBox();
            this.lblSearchDial = new System.Windows.Forms.Label();
            this.cboSearchDial = new System.Windows.Forms.ComboBox();
            this.lblCallControlDisplay = new System.Windows.Forms.Label();
            this.cboCallControlDisplay = new System.Windows.Forms.ComboBox();
            this.gBConferenceSetting = new System.Windows.Forms.GroupBox();
            this.chkSoundsOutside = new Components.CCustomCheckBox.CCheckBox();
            this.txtSoundsOutside = new System.Windows.Forms.TextBox();
            this.btnBrowseOutside = new Components.CCustomButton.CustomButton();
            this.btnPlayOutside = new Components.CCustomButton.CustomButton();
            this.chkSoundsIntercom = new Components.CCustomCheckBox.CCheckBox();
            this.txtSoundsIntercom = new System.Windows.Forms.TextBox();
            this.btnBrowseIntercom = new Components.CCustomButton.CustomButton();
            this.btnPlayIntercom = new Components.CCustomButton.CustomButton();
            this.chkSoundsDoorphone = new Components.CCustomCheckBox.CCheckBox();
            this.txtSoundsDoorphone = new System.Windows.Forms.TextBox();
            this.btnBrowseDoorphone = new Components.CCustomButton.CustomButton();
            this.btnPlayDoorphone = new Components.CCustomButton.CustomButton();
            this.chkSoundsSensor = new Components.CCustomCheckBox.CCheckBox();
            this.txtSoundsSensor = new System.Windows.Forms.TextBox();
            this.btnBrowseSensor = new Components.CCustomButton.CustomButton();
            this.btnPlaySensor = new Components.CCustomButton.CustomButton();
            this.lblVMAccess = new System.Windows.Forms.Label();
            this.cboVMAcessNum = new System.Windows.Forms.ComboBox();
            this.BtnVM_Edit = new Components.CCustomButton.CustomButton();
            this.rdoTVM = new Components.CCustomRadioButton.CRadioButton();
            this.rdoUM = new Components.CCustomRadioButton.CRadioButton();
            this.chkAutoVMRecord = new Components.CCustomCheckBox.CCheckBox();
            this.chkUseVMA = new Components.CCustomCheckBox.CCheckBox();
            this.gbUM = new System.Windows.Forms.GroupBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.cipIPAddress = new Components.CIPTextBox.CIPTextBox();
            this.lblMailbox = new System.Windows.Forms.Label();
            this.txtMailbox = new System.Windows.Forms.TextBox();
            this.lblUMPassword = new System.Windows.Forms.Label();
            this.txtUMPassword = new System.Windows.Forms.TextBox();
            this.lblUMTimer = new System.Windows.Forms.Label();
            this.cboUMTimer = new System.Windows.Forms.ComboBox();
            this.lblWebMCURL = new System.Windows.Forms.Label();
            this.txtWebMCURL = new System.Windows.Forms.TextBox();
            this.gbPassword = new System.Windows.Forms.GroupBox();
            this.lblCurrentPassword = new System.Windows.Forms.Label();
            this.txtCurrentPassword = new System.Windows.Forms.TextBox();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.lblVerifyPassword = new System.Windows.Forms.Label();
            this.txtVerifyPassword = new System.Windows.Forms.TextBox();
            this.btnChangePassword = new Components.CCustomButton.CustomButton();
            this.chkAutoLogin = new Components.CCustomCheckBox.CCheckBox();
            this.chkAutoMinAfterLogin = new Components.CCustomCheckBox.CCheckBox();
            this.dgvKeyMappings = new System.Windows.Forms.DataGridView();
            this.btnKeyAssign = new Components.CCustomButton.CustomButton();
            this.dgvDialModification = new System.Windows.Forms.DataGridView();
            this.lblMinDigit = new System.Windows.Forms.Label();
            this.nudMinDigit = new System.Windows.Forms.NumericUpDown();
            this.chkRemoveZero = new Components.CCustomCheckBox.CCheckBox();
            this.lblOther = new System.Windows.Forms.Label();
            this.txtOther = new System.Windows.Forms.TextBox();
            this.chkPBXSysAlarm = new Components.CCustomCheckBox.CCheckBox();
            this.lblEmailAdd = new System.Windows.Forms.Label();
            this.txtEmailAdd = new System.Windows.Forms.TextBox();
            this.lblEmailTitle = new System.Windows.Forms.Label();
            this.txtEmailTitle = new System.Windows.Forms.TextBox();
            this.cbEnableMacro = new Components.CCustomCheckBox.CCheckBox();
            this.lblMacroFormat = new System.Windows.Forms.Label();
            this.cbMacroFormat = new System.Windows.Forms.ComboBox();
            this.lblMacroPath = new System.Windows.Forms.Label();
            this.tbMacroPath = new System.Windows.Forms.TextBox();
            this.btnBrowseMacro = new Components.CCustomButton.CustomButton();
            this.dgvNetworkServer = new System.Windows.Forms.DataGridView();
            this.chkEnableExchangeIntegration = new Components.CCustomCheckBox.CCheckBox();
            this.lblUserAccount = new System.Windows.Forms.Label();
            this.txtUserAccount = new System.Windows.Forms.TextBox();
            this.dgv_KeywordFunctionList = new System.Windows.Forms.DataGridView();
            this.btn_ExNew = new Components.CCustomButton.CustomButton();
            this.btn_ExEdit = new Components.CCustomButton.CustomButton();
            this.btn_ExDelete = new Components.CCustomButton.CustomButton();
            this.btn_ExMoveUp = new Components.CCustomButton.CustomButton();
            this.btn_ExMoveDown = new Components.CCustomButton.CustomButton();
            this.lblPresenceWidth = new System.Windows.Forms.Label();
            this.txtPresenceWidth = new System.Windows.Forms.TextBox();
            this.lblAboutName = new System.Windows.Forms.Label();
            this.lblAboutVersion = new System.Windows.Forms.Label();
            this.epOptions = new System.Windows.Forms.ErrorProvider(this.components);
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            this.dcKeyID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dcKeyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dcAssignKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dcKeyCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dcNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dcLeadDialtoRemove = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dcAddedNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dcServerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dcServerIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dcServerStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dcServerConnect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pnlDisplay.SuspendLayout();
            this.pnlReference.SuspendLayout();
            this.pnlSounds.SuspendLayout();
            this.pnlVoiceMail.SuspendLayout();
            this.pnlLogonAndSecurity.SuspendLayout();
            this.pnlKeyMapping.SuspendLayout();
            this.pnlDailModification.SuspendLayout();
            this.pnlPBXSystemAlarm.SuspendLayout();
            this.pnlMyContact.SuspendLayout();
            this.pnlMacro.SuspendLayout();
            this.pnlNetworkServer.SuspendLayout();
            this.pnlMsExchange.SuspendLayout();
            this.pnlOutlookIntegration.SuspendLayout();
            this.pnlAbout.SuspendLayout();
            this.gbLanguage.SuspendLayout();
            this.gbTheme.SuspendLayout();
            this.gbCallPopUp.SuspendLayout();
            this.gbCallCtrlPopUp.SuspendLayout();
            this.gBConferenceSetting.SuspendLayout();
            this.gbUM.SuspendLayout();
            this.gbPassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvKeyMappings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDialModification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNetworkServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_KeywordFunctionList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinDigit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDisplay
            // 
            this.pnlDisplay.Controls.Add(this.gbLanguage);
            this.pnlDisplay.Controls.Add(this.gbTheme);
            this.pnlDisplay.Controls.Add(this.chkMinApp);
            this.pnlDisplay.Controls.Add(this.lblIconDisplay);
            this.pnlDisplay.Controls.Add(this.cboIconDisplay);
            this.pnlDisplay.Location = new System.Drawing.Point(186, 44);
            this.pnlDisplay.Name = "pnlDisplay";
            this.pnlDisplay.Size = new System.Drawing.Size(446, 372);
            this.pnlDisplay.TabIndex = 0;
            this.pnlDisplay.Visible = false;
            // 
            // pnlReference
            // 
            this.pnlReference.Controls.Add(this.gbCallPopUp);
            this.pnlReference.Controls.Add(this.gbCallCtrlPopUp);
            this.pnlReference.Controls.Add(this.chkAutoTransfer);
            this.pnlReference.Controls.Add(this.chkUnscreenedTransfer);
            this.pnlReference.Controls.Add(this.chkICDHistory);
            this.pnlReference.Controls.Add(this.chkContactNameAutoUpdate);
            this.pnlReference.Controls.Add(this.chkRemoveFirstDigit);
            this.pnlReference.Controls.Add(this.chkILink);
            this.pnlReference.Controls.Add(this.lblSearchDial);
            this.pnlReference.Controls.Add(this.cboSearchDial);
            this.pnlReference.Controls.Add(this.lblCallControlDisplay);
            this.pnlReference.Controls.Add(this.cboCallControlDisplay);
            this.pnlReference.Controls.Add(this.gBConferenceSetting);
            this.pnlReference.Location = new System.Drawing.Point(186, 44);
            this.pnlReference.Name = "pnlReference";
            this.pnlReference.Size = new System.Drawing.Size(446, 372);
            this.pnlReference.TabIndex = 1;
            this.pnlReference.Visible = false;
            // 
            // pnlSounds
            // 
            this.pnlSounds.Controls.Add(this.chkSoundsOutside);
            this.pnlSounds.Controls.Add(this.txtSoundsOutside);
            this.pnlSounds.Controls.Add(this.btnBrowseOutside);
            this.pnlSounds.Controls.Add(this.btnPlayOutside);
            this.pnlSounds.Controls.Add(this.chkSoundsIntercom);
            this.pnlSounds.Controls.Add(this.txtSoundsIntercom);
            this.pnlSounds.Controls.Add(this.btnBrowseIntercom);
            this.pnlSounds.Controls.Add(this.btnPlayIntercom);
            this.pnlSounds.Controls.Add(this.chkSoundsDoorphone);
            this.pnlSounds.Controls.Add(this.txtSoundsDoorphone);
            this.pnlSounds.Controls.Add(this.btnBrowseDoorphone);
            this.pnlSounds.Controls.Add(this.btnPlayDoorphone);
            this.pnlSounds.Controls.Add(this.chkSoundsSensor);
            this.pnlSounds.Controls.Add(this.txtSoundsSensor);
            this.pnlSounds.Controls.Add(this.btnBrowseSensor);
            this.pnlSounds.Controls.Add(this.btnPlaySensor);
            this.pnlSounds.Location = new System.Drawing.Point(186, 44);
            this.pnlSounds.Name = "pnlSounds";
            this.pnlSounds.Size = new System.Drawing.Size(446, 372);
            this.pnlSounds.TabIndex = 2;
            this.pnlSounds.Visible = false;
            // 
            // pnlVoiceMail
            // 
            this.pnlVoiceMail.Controls.Add(this.lblVMAccess);
            this.pnlVoiceMail.Controls.Add(this.cboVMAcessNum);
            this.pnlVoiceMail.Controls.Add(this.BtnVM_Edit);
            this.pnlVoiceMail.Controls.Add(this.rdoTVM);
            this.pnlVoiceMail.Controls.Add(this.rdoUM);
            this.pnlVoiceMail.Controls.Add(this.chkAutoVMRecord);
            this.pnlVoiceMail.Controls.Add(this.chkUseVMA);
            this.pnlVoiceMail.Controls.Add(this.gbUM);
            this.pnlVoiceMail.Location = new System.Drawing.Point(186, 44);
            this.pnlVoiceMail.Name = "pnlVoiceMail";
            this.pnlVoiceMail.Size = new System.Drawing.Size(446, 372);
            this.pnlVoiceMail.TabIndex = 3;
            this.pnlVoiceMail.Visible = false;
            // 
            // pnlLogonAndSecurity
            // 
            this.pnlLogonAndSecurity.Controls.Add(this.gbPassword);
            this.pnlLogonAndSecurity.Controls.Add(this.chkAutoLogin);
            this.pnlLogonAndSecurity.Controls.Add(this.chkAutoMinAfterLogin);
            this.pnlLogonAndSecurity.Location = new System.Drawing.Point(186, 44);
            this.pnlLogonAndSecurity.Name = "pnlLogonAndSecurity";
            this.pnlLogonAndSecurity.Size = new System.Drawing.Size(446, 372);
            this.pnlLogonAndSecurity.TabIndex = 4;
            this.pnlLogonAndSecurity.Visible = false;
            // 
            // pnlKeyMapping
            // 
            this.pnlKeyMapping.Controls.Add(this.dgvKeyMappings);
            this.pnlKeyMapping.Controls.Add(this.btnKeyAssign);
            this.pnlKeyMapping.Location = new System.Drawing.Point(186, 44);
            this.pnlKeyMapping.Name = "pnlKeyMapping";
            this.pnlKeyMapping.Size = new System.Drawing.Size(446, 372);
            this.pnlKeyMapping.TabIndex = 5;
            this.pnlKeyMapping.Visible = false;
            // 
            // pnlDailModification
            // 
            this.pnlDailModification.Controls.Add(this.dgvDialModification);
            this.pnlDailModification.Controls.Add(this.lblMinDigit);
            this.pnlDailModification.Controls.Add(this.nudMinDigit);
            this.pnlDailModification.Controls.Add(this.chkRemoveZero);
            this.pnlDailModification.Controls.Add(this.lblOther);
            this.pnlDailModification.Controls.Add(this.txtOther);
            this.pnlDailModification.Location = new System.Drawing.Point(186, 44);
            this.pnlDailModification.Name = "pnlDailModification";
            this.pnlDailModification.Size = new System.Drawing.Size(446, 372);
            this.pnlDailModification.TabIndex = 6;
            this.pnlDailModification.Visible = false;
            // 
            // pnlPBXSystemAlarm
            // 
            this.pnlPBXSystemAlarm.Controls.Add(this.chkPBXSysAlarm);
            this.pnlPBXSystemAlarm.Controls.Add(this.lblEmailAdd);
            this.pnlPBXSystemAlarm.Controls.Add(this.txtEmailAdd);
            this.pnlPBXSystemAlarm.Controls.Add(this.lblEmailTitle);
            this.pnlPBXSystemAlarm.Controls.Add(this.txtEmailTitle);
            this.pnlPBXSystemAlarm.Location = new System.Drawing.Point(186, 44);
            this.pnlPBXSystemAlarm.Name = "pnlPBXSystemAlarm";
            this.pnlPBXSystemAlarm.Size = new System.Drawing.Size(446, 372);
            this.pnlPBXSystemAlarm.TabIndex = 7;
            this.pnlPBXSystemAlarm.Visible = false;
            // 
            // pnlMyContact
            // 
            this.pnlMyContact.Location = new System.Drawing.Point(186, 44);
            this.pnlMyContact.Name = "pnlMyContact";
            this.pnlMyContact.Size = new System.Drawing.Size(446, 372);
            this.pnlMyContact.TabIndex = 8;
            this.pnlMyContact.Visible = false;
            // 
            // pnlMacro
            // 
            this.pnlMacro.Controls.Add(this.cbEnableMacro);
            this.pnlMacro.Controls.Add(this.lblMacroFormat);
            this.pnlMacro.Controls.Add(this.cbMacroFormat);
            this.pnlMacro.Controls.Add(this.lblMacroPath);
            this.pnlMacro.Controls.Add(this.tbMacroPath);
            this.pnlMacro.Controls.Add(this.btnBrowseMacro);
            this.pnlMacro.Location = new System.Drawing.Point(186, 44);
            this.pnlMacro.Name = "pnlMacro";
            this.pnlMacro.Size = new System.Drawing.Size(446, 372);
            this.pnlMacro.TabIndex = 9;
            this.pnlMacro.Visible = false;
            // 
            // pnlNetworkServer
            // 
            this.pnlNetworkServer.Controls.Add(this.dgvNetworkServer);
            this.pnlNetworkServer.Location = new System.Drawing.Point(186, 44);
            this.pnlNetworkServer.Name = "pnlNetworkServer";
            this.pnlNetworkServer.Size = new System.Drawing.Size(446, 372);
            this.pnlNetworkServer.TabIndex = 10;
            this.pnlNetworkServer.Visible = false;
            // 
            // pnlMsExchange
            // 
            this.pnlMsExchange.Controls.Add(this.chkEnableExchangeIntegration);
            this.pnlMsExchange.Controls.Add(this.lblUserAccount);
            this.pnlMsExchange.Controls.Add(this.txtUserAccount);
            this.pnlMsExchange.Controls.Add(this.dgv_KeywordFunctionList);
            this.pnlMsExchange.Controls.Add(this.btn_ExNew);
            this.pnlMsExchange.Controls.Add(this.btn_ExEdit);
            this.pnlMsExchange.Controls.Add(this.btn_ExDelete);
            this.pnlMsExchange.Controls.Add(this.btn_ExMoveUp);
            this.pnlMsExchange.Controls.Add(this.btn_ExMoveDown);
            this.pnlMsExchange.Location = new System.Drawing.Point(186, 44);
            this.pnlMsExchange.Name = "pnlMsExchange";
            this.pnlMsExchange.Size = new System.Drawing.Size(446, 372);
            this.pnlMsExchange.TabIndex = 11;
            this.pnlMsExchange.Visible = false;
            // 
            // pnlOutlookIntegration
            // 
            this.pnlOutlookIntegration.Controls.Add(this.lblPresenceWidth);
            this.pnlOutlookIntegration.Controls.Add(this.txtPresenceWidth);
            this.pnlOutlookIntegration.Location = new System.Drawing.Point(186, 44);
            this.pnlOutlookIntegration.Name = "pnlOutlookIntegration";
            this.pnlOutlookIntegration.Size = new System.Drawing.Size(446, 372);
            this.pnlOutlookIntegration.TabIndex = 12;
            this.pnlOutlookIntegration.Visible = false;
            // 
            // pnlAbout
            // 
            this.pnlAbout.Controls.Add(this.lblAboutName);
            this.pnlAbout.Controls.Add(this.lblAboutVersion);
            this.pnlAbout.Location = new System.Drawing.Point(186, 44);
            this.pnlAbout.Name = "pnlAbout";
            this.pnlAbout.Size = new System.Drawing.Size(446, 372);
            this.pnlAbout.TabIndex = 13;
            this.pnlAbout.Visible = false;
            // 
            // tvOptions
            // 
            this.tvOptions.Location = new System.Drawing.Point(8, 44);
            this.tvOptions.Name = "tvOptions";
            this.tvOptions.Size = new System.Drawing.Size(170, 372);
            this.tvOptions.TabIndex = 14;
            this.tvOptions.HideSelection = false;
            this.tvOptions.FullRowSelect = true;
            this.tvOptions.ShowLines = false;
            this.tvOptions.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvOptions_AfterSelect);
            // 
            // btnOptionsOK
            // 
            this.btnOptionsOK.Location = new System.Drawing.Point(446, 424);
            this.btnOptionsOK.Name = "btnOptionsOK";
            this.btnOptionsOK.Size = new System.Drawing.Size(90, 26);
            this.btnOptionsOK.TabIndex = 15;
            this.btnOptionsOK.Tag = "OK";
            this.btnOptionsOK.Text = "OK";
            this.btnOptionsOK.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // btnOptionsCancel
            // 
            this.btnOptionsCancel.Location = new System.Drawing.Point(542, 424);
            this.btnOptionsCancel.Name = "btnOptionsCancel";
            this.btnOptionsCancel.Size = new System.Drawing.Size(90, 26);
            this.btnOptionsCancel.TabIndex = 16;
            this.btnOptionsCancel.Tag = "Cancel";
            this.btnOptionsCancel.Text = "Cancel";
            this.btnOptionsCancel.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // gbLanguage
            // 
            this.gbLanguage.Controls.Add(this.rdoPreLanguage);
            this.gbLanguage.Controls.Add(this.cboPreLanguage);
            this.gbLanguage.Controls.Add(this.rdoAddLanguage);
            this.gbLanguage.Controls.Add(this.txtAddLanguage);
            this.gbLanguage.Controls.Add(this.btnBrowseLanguage);
            this.gbLanguage.Location = new System.Drawing.Point(4, 4);
            this.gbLanguage.Name = "gbLanguage";
            this.gbLanguage.Size = new System.Drawing.Size(436, 118);
            this.gbLanguage.TabIndex = 17;
            this.gbLanguage.Tag = "Language";
            this.gbLanguage.Text = "Language";
            // 
            // rdoPreLanguage
            // 
            this.rdoPreLanguage.Location = new System.Drawing.Point(12, 22);
            this.rdoPreLanguage.Name = "rdoPreLanguage";
            this.rdoPreLanguage.Size = new System.Drawing.Size(180, 22);
            this.rdoPreLanguage.TabIndex = 18;
            this.rdoPreLanguage.Tag = "Available language";
            this.rdoPreLanguage.Text = "Available language";
            this.rdoPreLanguage.UseVisualStyleBackColor = true;
            this.rdoPreLanguage.CheckedChanged += new System.EventHandler(this.rdoPreLanguage_CheckedChanged);
            // 
            // cboPreLanguage
            // 
            this.cboPreLanguage.Location = new System.Drawing.Point(200, 22);
            this.cboPreLanguage.Name = "cboPreLanguage";
            this.cboPreLanguage.Size = new System.Drawing.Size(220, 22);
            this.cboPreLanguage.TabIndex = 19;
            this.cboPreLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // rdoAddLanguage
            // 
            this.rdoAddLanguage.Location = new System.Drawing.Point(12, 54);
            this.rdoAddLanguage.Name = "rdoAddLanguage";
            this.rdoAddLanguage.Size = new System.Drawing.Size(180, 22);
            this.rdoAddLanguage.TabIndex = 20;
            this.rdoAddLanguage.Tag = "Additional language";
            this.rdoAddLanguage.Text = "Additional language";
            this.rdoAddLanguage.UseVisualStyleBackColor = true;
            this.rdoAddLanguage.CheckedChanged += new System.EventHandler(this.rdoPreLanguage_CheckedChanged);
            // 
            // txtAddLanguage
            // 
            this.txtAddLanguage.Location = new System.Drawing.Point(30, 82);
            this.txtAddLanguage.Name = "txtAddLanguage";
            this.txtAddLanguage.Size = new System.Drawing.Size(290, 22);
            this.txtAddLanguage.TabIndex = 21;
            this.txtAddLanguage.ReadOnly = true;
            // 
            // btnBrowseLanguage
            // 
            this.btnBrowseLanguage.Location = new System.Drawing.Point(330, 80);
            this.btnBrowseLanguage.Name = "btnBrowseLanguage";
            this.btnBrowseLanguage.Size = new System.Drawing.Size(90, 26);
            this.btnBrowseLanguage.TabIndex = 22;
            this.btnBrowseLanguage.Tag = "Browse...";
            this.btnBrowseLanguage.Text = "Browse...";
            this.btnBrowseLanguage.Click += new System.EventHandler(this.btnBrowseLanguage_Click);
            // 
            // gbTheme
            // 
            this.gbTheme.Controls.Add(this.optBlack);
            this.gbTheme.Controls.Add(this.optWhite);
            this.gbTheme.Location = new System.Drawing.Point(4, 128);
            this.gbTheme.Name = "gbTheme";
            this.gbTheme.Size = new System.Drawing.Size(436, 56);
            this.gbTheme.TabIndex = 23;
            this.gbTheme.Tag = "Theme";
            this.gbTheme.Text = "Theme";
            // 
            // optBlack
            // 
            this.optBlack.Location = new System.Drawing.Point(12, 22);
            this.optBlack.Name = "optBlack";
            this.optBlack.Size = new System.Drawing.Size(150, 22);
            this.optBlack.TabIndex = 24;
            this.optBlack.Tag = "Black";
            this.optBlack.Text = "Black";
            this.optBlack.UseVisualStyleBackColor = true;
            // 
            // optWhite
            // 
            this.optWhite.Location = new System.Drawing.Point(200, 22);
            this.optWhite.Name = "optWhite";
            this.optWhite.Size = new System.Drawing.Size(150, 22);
            this.optWhite.TabIndex = 25;
            this.optWhite.Tag = "White";
            this.optWhite.Text = "White";
            this.optWhite.UseVisualStyleBackColor = true;
            // 
            // chkMinApp
            // 
            this.chkMinApp.Location = new System.Drawing.Point(12, 196);
            this.chkMinApp.Name = "chkMinApp";
            this.chkMinApp.Size = new System.Drawing.Size(400, 22);
            this.chkMinApp.TabIndex = 26;
            this.chkMinApp.Tag = "Minimize to the task tray when closing";
            this.chkMinApp.Text = "Minimize to the task tray when closing";
            this.chkMinApp.UseVisualStyleBackColor = true;
            // 
            // lblIconDisplay
            // 
            this.lblIconDisplay.Location = new System.Drawing.Point(12, 230);
            this.lblIconDisplay.Name = "lblIconDisplay";
            this.lblIconDisplay.Size = new System.Drawing.Size(180, 22);
            this.lblIconDisplay.TabIndex = 27;
            this.lblIconDisplay.Tag = "Button display";
            this.lblIconDisplay.Text = "Button display";
            // 
            // cboIconDisplay
            // 
            this.cboIconDisplay.Location = new System.Drawing.Point(200, 228);
            this.cboIconDisplay.Name = "cboIconDisplay";
            this.cboIconDisplay.Size = new System.Drawing.Size(220, 22);
            this.cboIconDisplay.TabIndex = 28;
            this.cboIconDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIconDisplay.Items.AddRange(new object[] { "Icon and Text", "Icon", "Text" });
            // 
            // gbCallPopUp
            // 
            this.gbCallPopUp.Controls.Add(this.rdoCallPopUpFront);
            this.gbCallPopUp.Controls.Add(this.rdoCallPopUpMin);
            this.gbCallPopUp.Location = new System.Drawing.Point(4, 4);
            this.gbCallPopUp.Name = "gbCallPopUp";
            this.gbCallPopUp.Size = new System.Drawing.Size(436, 56);
            this.gbCallPopUp.TabIndex = 29;
            this.gbCallPopUp.Tag = "Incoming call window";
            this.gbCallPopUp.Text = "Incoming call window";
            // 
            // rdoCallPopUpFront
            // 
            this.rdoCallPopUpFront.Location = new System.Drawing.Point(12, 22);
            this.rdoCallPopUpFront.Name = "rdoCallPopUpFront";
            this.rdoCallPopUpFront.Size = new System.Drawing.Size(200, 22);
            this.rdoCallPopUpFront.TabIndex = 30;
            this.rdoCallPopUpFront.Tag = "Bring to front";
            this.rdoCallPopUpFront.Text = "Bring to front";
            this.rdoCallPopUpFront.UseVisualStyleBackColor = true;
            // 
            // rdoCallPopUpMin
            // 
            this.rdoCallPopUpMin.Location = new System.Drawing.Point(220, 22);
            this.rdoCallPopUpMin.Name = "rdoCallPopUpMin";
            this.rdoCallPopUpMin.Size = new System.Drawing.Size(200, 22);
            this.rdoCallPopUpMin.TabIndex = 31;
            this.rdoCallPopUpMin.Tag = "Keep minimized";
            this.rdoCallPopUpMin.Text = "Keep minimized";
            this.rdoCallPopUpMin.UseVisualStyleBackColor = true;
            // 
            // gbCallCtrlPopUp
            // 
            this.gbCallCtrlPopUp.Controls.Add(this.rdoCallCtrlPopUpEnable);
            this.gbCallCtrlPopUp.Controls.Add(this.rdoCallCtrlPopUpDisable);
            this.gbCallCtrlPopUp.Location = new System.Drawing.Point(4, 64);
            this.gbCallCtrlPopUp.Name = "gbCallCtrlPopUp";
            this.gbCallCtrlPopUp.Size = new System.Drawing.Size(436, 56);
            this.gbCallCtrlPopUp.TabIndex = 32;
            this.gbCallCtrlPopUp.Tag = "Call window";
            this.gbCallCtrlPopUp.Text = "Call window";
            // 
            // rdoCallCtrlPopUpEnable
            // 
            this.rdoCallCtrlPopUpEnable.Location = new System.Drawing.Point(12, 22);
            this.rdoCallCtrlPopUpEnable.Name = "rdoCallCtrlPopUpEnable";
            this.rdoCallCtrlPopUpEnable.Size = new System.Drawing.Size(200, 22);
            this.rdoCallCtrlPopUpEnable.TabIndex = 33;
            this.rdoCallCtrlPopUpEnable.Tag = "Pop up";
            this.rdoCallCtrlPopUpEnable.Text = "Pop up";
            this.rdoCallCtrlPopUpEnable.UseVisualStyleBackColor = true;
            // 
            // rdoCallCtrlPopUpDisable
            // 
            this.rdoCallCtrlPopUpDisable.Location = new System.Drawing.Point(220, 22);
            this.rdoCallCtrlPopUpDisable.Name = "rdoCallCtrlPopUpDisable";
            this.rdoCallCtrlPopUpDisable.Size = new System.Drawing.Size(200, 22);
            this.rdoCallCtrlPopUpDisable.TabIndex = 34;
            this.rdoCallCtrlPopUpDisable.Tag = "Do not pop up";
            this.rdoCallCtrlPopUpDisable.Text = "Do not pop up";
            this.rdoCallCtrlPopUpDisable.UseVisualStyleBackColor = true;
            this.rdoCallCtrlPopUpDisable.CheckedChanged += new System.EventHandler(this.rdoCallCtrlPopUpDisable_CheckedChanged);
            // 
            // chkAutoTransfer
            // 
            this.chkAutoTransfer.Location = new System.Drawing.Point(12, 128);
            this.chkAutoTransfer.Name = "chkAutoTransfer";
            this.chkAutoTransfer.Size = new System.Drawing.Size(420, 22);
            this.chkAutoTransfer.TabIndex = 35;
            this.chkAutoTransfer.Tag = "Automatic transfer";
            this.chkAutoTransfer.Text = "Automatic transfer";
            this.chkAutoTransfer.UseVisualStyleBackColor = true;
            // 
            // chkUnscreenedTransfer
            // 
            this.chkUnscreenedTransfer.Location = new System.Drawing.Point(12, 152);
            this.chkUnscreenedTransfer.Name = "chkUnscreenedTransfer";
            this.chkUnscreenedTransfer.Size = new System.Drawing.Size(420, 22);
            this.chkUnscreenedTransfer.TabIndex = 36;
            this.chkUnscreenedTransfer.Tag = "Unscreened transfer";
            this.chkUnscreenedTransfer.Text = "Unscreened transfer";
            this.chkUnscreenedTransfer.UseVisualStyleBackColor = true;
            // 
            // chkICDHistory
            // 
            this.chkICDHistory.Location = new System.Drawing.Point(12, 176);
            this.chkICDHistory.Name = "chkICDHistory";
            this.chkICDHistory.Size = new System.Drawing.Size(420, 22);
            this.chkICDHistory.TabIndex = 37;
            this.chkICDHistory.Tag = "Keep ICD group call history";
            this.chkICDHistory.Text = "Keep ICD group call history";
            this.chkICDHistory.UseVisualStyleBackColor = true;
            // 
            // chkContactNameAutoUpdate
            // 
            this.chkContactNameAutoUpdate.Location = new System.Drawing.Point(12, 200);
            this.chkContactNameAutoUpdate.Name = "chkContactNameAutoUpdate";
            this.chkContactNameAutoUpdate.Size = new System.Drawing.Size(420, 22);
            this.chkContactNameAutoUpdate.TabIndex = 38;
            this.chkContactNameAutoUpdate.Tag = "Update contact names automatically";
            this.chkContactNameAutoUpdate.Text = "Update contact names automatically";
            this.chkContactNameAutoUpdate.UseVisualStyleBackColor = true;
            // 
            // chkRemoveFirstDigit
            // 
            this.chkRemoveFirstDigit.Location = new System.Drawing.Point(12, 224);
            this.chkRemoveFirstDigit.Name = "chkRemoveFirstDigit";
            this.chkRemoveFirstDigit.Size = new System.Drawing.Size(420, 22);
            this.chkRemoveFirstDigit.TabIndex = 39;
            this.chkRemoveFirstDigit.Tag = "Remove the first digit of outside numbers";
            this.chkRemoveFirstDigit.Text = "Remove the first digit of outside numbers";
            this.chkRemoveFirstDigit.UseVisualStyleBackColor = true;
            // 
            // chkILink
            // 
            this.chkILink.Location = new System.Drawing.Point(12, 248);
            this.chkILink.Name = "chkILink";
            this.chkILink.Size = new System.Drawing.Size(420, 22);
            this.chkILink.TabIndex = 40;
            this.chkILink.Tag = "i-Link";
            this.chkILink.Text = "i-Link";
            this.chkILink.UseVisualStyleBackColor = true;
            // 
            // lblSearchDial
            // 
            this.lblSearchDial.Location = new System.Drawing.Point(12, 280);
            this.lblSearchDial.Name = "lblSearchDial";
            this.lblSearchDial.Size = new System.Drawing.Size(180, 22);
            this.lblSearchDial.TabIndex = 41;
            this.lblSearchDial.Tag = "Search box";
            this.lblSearchDial.Text = "Search box";
            // 
            // cboSearchDial
            // 
            this.cboSearchDial.Location = new System.Drawing.Point(200, 278);
            this.cboSearchDial.Name = "cboSearchDial";
            this.cboSearchDial.Size = new System.Drawing.Size(220, 22);
            this.cboSearchDial.TabIndex = 42;
            this.cboSearchDial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSearchDial.Items.AddRange(new object[] { "Search and Dial separate", "Search and Dial in one box" });
            // 
            // lblCallControlDisplay
            // 
            this.lblCallControlDisplay.Location = new System.Drawing.Point(12, 310);
            this.lblCallControlDisplay.Name = "lblCallControlDisplay";
            this.lblCallControlDisplay.Size = new System.Drawing.Size(180, 22);
            this.lblCallControlDisplay.TabIndex = 43;
            this.lblCallControlDisplay.Tag = "Call window display";
            this.lblCallControlDisplay.Text = "Call window display";
            // 
            // cboCallControlDisplay
            // 
            this.cboCallControlDisplay.Location = new System.Drawing.Point(200, 308);
            this.cboCallControlDisplay.Name = "cboCallControlDisplay";
            this.cboCallControlDisplay.Size = new System.Drawing.Size(220, 22);
            this.cboCallControlDisplay.TabIndex = 44;
            this.cboCallControlDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCallControlDisplay.Items.AddRange(new object[] { "Window", "List" });
            // 
            // gBConferenceSetting
            // 
            this.gBConferenceSetting.Location = new System.Drawing.Point(4, 336);
            this.gBConferenceSetting.Name = "gBConferenceSetting";
            this.gBConferenceSetting.Size = new System.Drawing.Size(436, 30);
            this.gBConferenceSetting.TabIndex = 45;
            this.gBConferenceSetting.Tag = "Conference";
            this.gBConferenceSetting.Text = "Conference";
            // 
            // chkSoundsOutside
            // 
            this.chkSoundsOutside.Location = new System.Drawing.Point(12, 8);
            this.chkSoundsOutside.Name = "chkSoundsOutside";
            this.chkSoundsOutside.Size = new System.Drawing.Size(420, 22);
            this.chkSoundsOutside.TabIndex = 46;
            this.chkSoundsOutside.Tag = "Outside call";
            this.chkSoundsOutside.Text = "Outside call";
            this.chkSoundsOutside.UseVisualStyleBackColor = true;
            this.chkSoundsOutside.CheckedChanged += new System.EventHandler(this.chkSounds_CheckedChanged);
            // 
            // txtSoundsOutside
            // 
            this.txtSoundsOutside.Location = new System.Drawing.Point(30, 34);
            this.txtSoundsOutside.Name = "txtSoundsOutside";
            this.txtSoundsOutside.Size = new System.Drawing.Size(250, 22);
            this.txtSoundsOutside.TabIndex = 47;
            this.txtSoundsOutside.ReadOnly = true;
            // 
            // btnBrowseOutside
            // 
            this.btnBrowseOutside.Location = new System.Drawing.Point(288, 32);
            this.btnBrowseOutside.Name = "btnBrowseOutside";
            this.btnBrowseOutside.Size = new System.Drawing.Size(80, 26);
            this.btnBrowseOutside.TabIndex = 48;
            this.btnBrowseOutside.Tag = "Browse...";
            this.btnBrowseOutside.Text = "Browse...";
            this.btnBrowseOutside.Click += new System.EventHandler(this.btnBrowseSounds_Click);
            // 
            // btnPlayOutside
            // 
            this.btnPlayOutside.Location = new System.Drawing.Point(374, 32);
            this.btnPlayOutside.Name = "btnPlayOutside";
            this.btnPlayOutside.Size = new System.Drawing.Size(40, 26);
            this.btnPlayOutside.TabIndex = 49;
            this.btnPlayOutside.Image = global::CA.Properties.Resources.icon_play;
            this.btnPlayOutside.Click += new System.EventHandler(this.btnPlaySounds_Click);
            // 
            // chkSoundsIntercom
            // 
            this.chkSoundsIntercom.Location = new System.Drawing.Point(12, 72);
            this.chkSoundsIntercom.Name = "chkSoundsIntercom";
            this.chkSoundsIntercom.Size = new System.Drawing.Size(420, 22);
            this.chkSoundsIntercom.TabIndex = 50;
            this.chkSoundsIntercom.Tag = "Intercom call";
            this.chkSoundsIntercom.Text = "Intercom call";
            this.chkSoundsIntercom.UseVisualStyleBackColor = true;
            this.chkSoundsIntercom.CheckedChanged += new System.EventHandler(this.chkSounds_CheckedChanged);
            // 
            // txtSoundsIntercom
            // 
            this.txtSoundsIntercom.Location = new System.Drawing.Point(30, 98);
            this.txtSoundsIntercom.Name = "txtSoundsIntercom";
            this.txtSoundsIntercom.Size = new System.Drawing.Size(250, 22);
            this.txtSoundsIntercom.TabIndex = 51;
            this.txtSoundsIntercom.ReadOnly = true;
            // 
            // btnBrowseIntercom
            // 
            this.btnBrowseIntercom.Location = new System.Drawing.Point(288, 96);
            this.btnBrowseIntercom.Name = "btnBrowseIntercom";
            this.btnBrowseIntercom.Size = new System.Drawing.Size(80, 26);
            this.btnBrowseIntercom.TabIndex = 52;
            this.btnBrowseIntercom.Tag = "Browse...";
            this.btnBrowseIntercom.Text = "Browse...";
            this.btnBrowseIntercom.Click += new System.EventHandler(this.btnBrowseSounds_Click);
            // 
            // btnPlayIntercom
            // 
            this.btnPlayIntercom.Location = new System.Drawing.Point(374, 96);
            this.btnPlayIntercom.Name = "btnPlayIntercom";
            this.btnPlayIntercom.Size = new System.Drawing.Size(40, 26);
            this.btnPlayIntercom.TabIndex = 53;
            this.btnPlayIntercom.Image = global::CA.Properties.Resources.icon_play;
            this.btnPlayIntercom.Click += new System.EventHandler(this.btnPlaySounds_Click);
            // 
            // chkSoundsDoorphone
            // 
            this.chkSoundsDoorphone.Location = new System.Drawing.Point(12, 136);
            this.chkSoundsDoorphone.Name = "chkSoundsDoorphone";
            this.chkSoundsDoorphone.Size = new System.Drawing.Size(420, 22);
            this.chkSoundsDoorphone.TabIndex = 54;
            this.chkSoundsDoorphone.Tag = "Doorphone call";
            this.chkSoundsDoorphone.Text = "Doorphone call";
            this.chkSoundsDoorphone.UseVisualStyleBackColor = true;
            this.chkSoundsDoorphone.CheckedChanged += new System.EventHandler(this.chkSounds_CheckedChanged);
            // 
            // txtSoundsDoorphone
            // 
            this.txtSoundsDoorphone.Location = new System.Drawing.Point(30, 162);
            this.txtSoundsDoorphone.Name = "txtSoundsDoorphone";
            this.txtSoundsDoorphone.Size = new System.Drawing.Size(250, 22);
            this.txtSoundsDoorphone.TabIndex = 55;
            this.txtSoundsDoorphone.ReadOnly = true;
            // 
            // btnBrowseDoorphone
            // 
            this.btnBrowseDoorphone.Location = new System.Drawing.Point(288, 160);
            this.btnBrowseDoorphone.Name = "btnBrowseDoorphone";
            this.btnBrowseDoorphone.Size = new System.Drawing.Size(80, 26);
            this.btnBrowseDoorphone.TabIndex = 56;
            this.btnBrowseDoorphone.Tag = "Browse...";
            this.btnBrowseDoorphone.Text = "Browse...";
            this.btnBrowseDoorphone.Click += new System.EventHandler(this.btnBrowseSounds_Click);
            // 
            // btnPlayDoorphone
            // 
            this.btnPlayDoorphone.Location = new System.Drawing.Point(374, 160);
            this.btnPlayDoorphone.Name = "btnPlayDoorphone";
            this.btnPlayDoorphone.Size = new System.Drawing.Size(40, 26);
            this.btnPlayDoorphone.TabIndex = 57;
            this.btnPlayDoorphone.Image = global::CA.Properties.Resources.icon_play;
            this.btnPlayDoorphone.Click += new System.EventHandler(this.btnPlaySounds_Click);
            // 
            // chkSoundsSensor
            // 
            this.chkSoundsSensor.Location = new System.Drawing.Point(12, 200);
            this.chkSoundsSensor.Name = "chkSoundsSensor";
            this.chkSoundsSensor.Size = new System.Drawing.Size(420, 22);
            this.chkSoundsSensor.TabIndex = 58;
            this.chkSoundsSensor.Tag = "Sensor";
            this.chkSoundsSensor.Text = "Sensor";
            this.chkSoundsSensor.UseVisualStyleBackColor = true;
            this.chkSoundsSensor.CheckedChanged += new System.EventHandler(this.chkSounds_CheckedChanged);
            // 
            // txtSoundsSensor
            // 
            this.txtSoundsSensor.Location = new System.Drawing.Point(30, 226);
            this.txtSoundsSensor.Name = "txtSoundsSensor";
            this.txtSoundsSensor.Size = new System.Drawing.Size(250, 22);
            this.txtSoundsSensor.TabIndex = 59;
            this.txtSoundsSensor.ReadOnly = true;
            // 
            // btnBrowseSensor
            // 
            this.btnBrowseSensor.Location = new System.Drawing.Point(288, 224);
            this.btnBrowseSensor.Name = "btnBrowseSensor";
            this.btnBrowseSensor.Size = new System.Drawing.Size(80, 26);
            this.btnBrowseSensor.TabIndex = 60;
            this.btnBrowseSensor.Tag = "Browse...";
            this.btnBrowseSensor.Text = "Browse...";
            this.btnBrowseSensor.Click += new System.EventHandler(this.btnBrowseSounds_Click);
            // 
            // btnPlaySensor
            // 
            this.btnPlaySensor.Location = new System.Drawing.Point(374, 224);
            this.btnPlaySensor.Name = "btnPlaySensor";
            this.btnPlaySensor.Size = new System.Drawing.Size(40, 26);
            this.btnPlaySensor.TabIndex = 61;
            this.btnPlaySensor.Image = global::CA.Properties.Resources.icon_play;
            this.btnPlaySensor.Click += new System.EventHandler(this.btnPlaySounds_Click);
            // 
            // lblVMAccess
            // 
            this.lblVMAccess.Location = new System.Drawing.Point(12, 10);
            this.lblVMAccess.Name = "lblVMAccess";
            this.lblVMAccess.Size = new System.Drawing.Size(180, 22);
            this.lblVMAccess.TabIndex = 62;
            this.lblVMAccess.Tag = "Voice mail access number";
            this.lblVMAccess.Text = "Voice mail access number";
            // 
            // cboVMAcessNum
            // 
            this.cboVMAcessNum.Location = new System.Drawing.Point(12, 34);
            this.cboVMAcessNum.Name = "cboVMAcessNum";
            this.cboVMAcessNum.Size = new System.Drawing.Size(320, 22);
            this.cboVMAcessNum.TabIndex = 63;
            this.cboVMAcessNum.TextChanged += new System.EventHandler(this.cboVMAccessNum_TextChanged);
            // 
            // BtnVM_Edit
            // 
            this.BtnVM_Edit.Location = new System.Drawing.Point(340, 32);
            this.BtnVM_Edit.Name = "BtnVM_Edit";
            this.BtnVM_Edit.Size = new System.Drawing.Size(90, 26);
            this.BtnVM_Edit.TabIndex = 64;
            this.BtnVM_Edit.Tag = "Edit...";
            this.BtnVM_Edit.Text = "Edit...";
            this.BtnVM_Edit.Click += new System.EventHandler(this.BtnVM_Edit_Click);
            // 
            // rdoTVM
            // 
            this.rdoTVM.Location = new System.Drawing.Point(12, 66);
            this.rdoTVM.Name = "rdoTVM";
            this.rdoTVM.Size = new System.Drawing.Size(200, 22);
            this.rdoTVM.TabIndex = 65;
            this.rdoTVM.Tag = "Voice mail";
            this.rdoTVM.Text = "Voice mail";
            this.rdoTVM.UseVisualStyleBackColor = true;
            this.rdoTVM.CheckedChanged += new System.EventHandler(this.rdoSelection_CheckedChanged);
            // 
            // rdoUM
            // 
            this.rdoUM.Location = new System.Drawing.Point(220, 66);
            this.rdoUM.Name = "rdoUM";
            this.rdoUM.Size = new System.Drawing.Size(200, 22);
            this.rdoUM.TabIndex = 66;
            this.rdoUM.Tag = "Unified messaging";
            this.rdoUM.Text = "Unified messaging";
            this.rdoUM.UseVisualStyleBackColor = true;
            this.rdoUM.CheckedChanged += new System.EventHandler(this.rdoSelection_CheckedChanged);
            // 
            // chkAutoVMRecord
            // 
            this.chkAutoVMRecord.Location = new System.Drawing.Point(12, 94);
            this.chkAutoVMRecord.Name = "chkAutoVMRecord";
            this.chkAutoVMRecord.Size = new System.Drawing.Size(420, 22);
            this.chkAutoVMRecord.TabIndex = 67;
            this.chkAutoVMRecord.Tag = "Record calls to voice mail automatically";
            this.chkAutoVMRecord.Text = "Record calls to voice mail automatically";
            this.chkAutoVMRecord.UseVisualStyleBackColor = true;
            // 
            // chkUseVMA
            // 
            this.chkUseVMA.Location = new System.Drawing.Point(12, 118);
            this.chkUseVMA.Name = "chkUseVMA";
            this.chkUseVMA.Size = new System.Drawing.Size(420, 22);
            this.chkUseVMA.TabIndex = 68;
            this.chkUseVMA.Tag = "Use the Voice Mail Assistant";
            this.chkUseVMA.Text = "Use the Voice Mail Assistant";
            this.chkUseVMA.UseVisualStyleBackColor = true;
            // 
            // gbUM
            // 
            this.gbUM.Controls.Add(this.lblIPAddress);
            this.gbUM.Controls.Add(this.cipIPAddress);
            this.gbUM.Controls.Add(this.lblMailbox);
            this.gbUM.Controls.Add(this.txtMailbox);
            this.gbUM.Controls.Add(this.lblUMPassword);
            this.gbUM.Controls.Add(this.txtUMPassword);
            this.gbUM.Controls.Add(this.lblUMTimer);
            this.gbUM.Controls.Add(this.cboUMTimer);
            this.gbUM.Controls.Add(this.lblWebMCURL);
            this.gbUM.Controls.Add(this.txtWebMCURL);
            this.gbUM.Location = new System.Drawing.Point(4, 146);
            this.gbUM.Name = "gbUM";
            this.gbUM.Size = new System.Drawing.Size(436, 190);
            this.gbUM.TabIndex = 69;
            this.gbUM.Tag = "Unified messaging";
            this.gbUM.Text = "Unified messaging";
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.Location = new System.Drawing.Point(12, 24);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(150, 22);
            this.lblIPAddress.TabIndex = 70;
            this.lblIPAddress.Tag = "Server IP address";
            this.lblIPAddress.Text = "Server IP address";
            // 
            // cipIPAddress
            // 
            this.cipIPAddress.Location = new System.Drawing.Point(170, 22);
            this.cipIPAddress.Name = "cipIPAddress";
            this.cipIPAddress.Size = new System.Drawing.Size(250, 22);
            this.cipIPAddress.TabIndex = 71;
            // 
            // lblMailbox
            // 
            this.lblMailbox.Location = new System.Drawing.Point(12, 56);
            this.lblMailbox.Name = "lblMailbox";
            this.lblMailbox.Size = new System.Drawing.Size(150, 22);
            this.lblMailbox.TabIndex = 72;
            this.lblMailbox.Tag = "Mailbox";
            this.lblMailbox.Text = "Mailbox";
            // 
            // txtMailbox
            // 
            this.txtMailbox.Location = new System.Drawing.Point(170, 54);
            this.txtMailbox.Name = "txtMailbox";
            this.txtMailbox.Size = new System.Drawing.Size(250, 22);
            this.txtMailbox.TabIndex = 73;
            // 
            // lblUMPassword
            // 
            this.lblUMPassword.Location = new System.Drawing.Point(12, 88);
            this.lblUMPassword.Name = "lblUMPassword";
            this.lblUMPassword.Size = new System.Drawing.Size(150, 22);
            this.lblUMPassword.TabIndex = 74;
            this.lblUMPassword.Tag = "Password";
            this.lblUMPassword.Text = "Password";
            // 
            // txtUMPassword
            // 
            this.txtUMPassword.Location = new System.Drawing.Point(170, 86);
            this.txtUMPassword.Name = "txtUMPassword";
            this.txtUMPassword.Size = new System.Drawing.Size(250, 22);
            this.txtUMPassword.TabIndex = 75;
            this.txtUMPassword.PasswordChar = '*';
            // 
            // lblUMTimer
            // 
            this.lblUMTimer.Location = new System.Drawing.Point(12, 120);
            this.lblUMTimer.Name = "lblUMTimer";
            this.lblUMTimer.Size = new System.Drawing.Size(150, 22);
            this.lblUMTimer.TabIndex = 76;
            this.lblUMTimer.Tag = "Check interval";
            this.lblUMTimer.Text = "Check interval";
            // 
            // cboUMTimer
            // 
            this.cboUMTimer.Location = new System.Drawing.Point(170, 118);
            this.cboUMTimer.Name = "cboUMTimer";
            this.cboUMTimer.Size = new System.Drawing.Size(250, 22);
            this.cboUMTimer.TabIndex = 77;
            this.cboUMTimer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUMTimer.Items.AddRange(new object[] { "1 min", "5 min", "10 min", "30 min" });
            // 
            // lblWebMCURL
            // 
            this.lblWebMCURL.Location = new System.Drawing.Point(12, 152);
            this.lblWebMCURL.Name = "lblWebMCURL";
            this.lblWebMCURL.Size = new System.Drawing.Size(150, 22);
            this.lblWebMCURL.TabIndex = 78;
            this.lblWebMCURL.Tag = "Web MC URL";
            this.lblWebMCURL.Text = "Web MC URL";
            // 
            // txtWebMCURL
            // 
            this.txtWebMCURL.Location = new System.Drawing.Point(170, 150);
            this.txtWebMCURL.Name = "txtWebMCURL";
            this.txtWebMCURL.Size = new System.Drawing.Size(250, 22);
            this.txtWebMCURL.TabIndex = 79;
            // 
            // gbPassword
            // 
            this.gbPassword.Controls.Add(this.lblCurrentPassword);
            this.gbPassword.Controls.Add(this.txtCurrentPassword);
            this.gbPassword.Controls.Add(this.lblNewPassword);
            this.gbPassword.Controls.Add(this.txtNewPassword);
            this.gbPassword.Controls.Add(this.lblVerifyPassword);
            this.gbPassword.Controls.Add(this.txtVerifyPassword);
            this.gbPassword.Controls.Add(this.btnChangePassword);
            this.gbPassword.Location = new System.Drawing.Point(4, 4);
            this.gbPassword.Name = "gbPassword";
            this.gbPassword.Size = new System.Drawing.Size(436, 150);
            this.gbPassword.TabIndex = 80;
            this.gbPassword.Tag = "Change password";
            this.gbPassword.Text = "Change password";
            // 
            // lblCurrentPassword
            // 
            this.lblCurrentPassword.Location = new System.Drawing.Point(12, 24);
            this.lblCurrentPassword.Name = "lblCurrentPassword";
            this.lblCurrentPassword.Size = new System.Drawing.Size(150, 22);
            this.lblCurrentPassword.TabIndex = 81;
            this.lblCurrentPassword.Tag = "Current password";
            this.lblCurrentPassword.Text = "Current password";
            // 
            // txtCurrentPassword
            // 
            this.txtCurrentPassword.Location = new System.Drawing.Point(170, 22);
            this.txtCurrentPassword.Name = "txtCurrentPassword";
            this.txtCurrentPassword.Size = new System.Drawing.Size(160, 22);
            this.txtCurrentPassword.TabIndex = 82;
            this.txtCurrentPassword.PasswordChar = '*';
            this.txtCurrentPassword.MaxLength = 16;
            this.txtCurrentPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPasswords_KeyPress);
            this.txtCurrentPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPasswords_KeyDown);
            this.txtCurrentPassword.TextChanged += new System.EventHandler(this.txtPasswords_TextChanged);
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.Location = new System.Drawing.Point(12, 54);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new System.Drawing.Size(150, 22);
            this.lblNewPassword.TabIndex = 83;
            this.lblNewPassword.Tag = "New password";
            this.lblNewPassword.Text = "New password";
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Location = new System.Drawing.Point(170, 52);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.Size = new System.Drawing.Size(160, 22);
            this.txtNewPassword.TabIndex = 84;
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.MaxLength = 16;
            this.txtNewPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPasswords_KeyPress);
            this.txtNewPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPasswords_KeyDown);
            this.txtNewPassword.TextChanged += new System.EventHandler(this.txtPasswords_TextChanged);
            // 
            // lblVerifyPassword
            // 
            this.lblVerifyPassword.Location = new System.Drawing.Point(12, 84);
            this.lblVerifyPassword.Name = "lblVerifyPassword";
            this.lblVerifyPassword.Size = new System.Drawing.Size(150, 22);
            this.lblVerifyPassword.TabIndex = 85;
            this.lblVerifyPassword.Tag = "Verify password";
            this.lblVerifyPassword.Text = "Verify password";
            // 
            // txtVerifyPassword
            // 
            this.txtVerifyPassword.Location = new System.Drawing.Point(170, 82);
            this.txtVerifyPassword.Name = "txtVerifyPassword";
            this.txtVerifyPassword.Size = new System.Drawing.Size(160, 22);
            this.txtVerifyPassword.TabIndex = 86;
            this.txtVerifyPassword.PasswordChar = '*';
            this.txtVerifyPassword.MaxLength = 16;
            this.txtVerifyPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPasswords_KeyPress);
            this.txtVerifyPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPasswords_KeyDown);
            this.txtVerifyPassword.TextChanged += new System.EventHandler(this.txtPasswords_TextChanged);
            // 
            // btnChangePassword
            // 
            this.btnChangePassword.Location = new System.Drawing.Point(170, 114);
            this.btnChangePassword.Name = "btnChangePassword";
            this.btnChangePassword.Size = new System.Drawing.Size(120, 26);
            this.btnChangePassword.TabIndex = 87;
            this.btnChangePassword.Tag = "Change";
            this.btnChangePassword.Text = "Change";
            this.btnChangePassword.Click += new System.EventHandler(this.btnChangePassword_Click);
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.Location = new System.Drawing.Point(12, 166);
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.Size = new System.Drawing.Size(420, 22);
            this.chkAutoLogin.TabIndex = 88;
            this.chkAutoLogin.Tag = "Log in automatically";
            this.chkAutoLogin.Text = "Log in automatically";
            this.chkAutoLogin.UseVisualStyleBackColor = true;
            this.chkAutoLogin.CheckedChanged += new System.EventHandler(this.chkAutoLogin_CheckedChanged);
            // 
            // chkAutoMinAfterLogin
            // 
            this.chkAutoMinAfterLogin.Location = new System.Drawing.Point(30, 190);
            this.chkAutoMinAfterLogin.Name = "chkAutoMinAfterLogin";
            this.chkAutoMinAfterLogin.Size = new System.Drawing.Size(400, 22);
            this.chkAutoMinAfterLogin.TabIndex = 89;
            this.chkAutoMinAfterLogin.Tag = "Minimize after automatic login";
            this.chkAutoMinAfterLogin.Text = "Minimize after automatic login";
            this.chkAutoMinAfterLogin.UseVisualStyleBackColor = true;
            // 
            // dgvKeyMappings
            // 
            this.dgvKeyMappings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dcKeyID,
            this.dcKeyName,
            this.dcAssignKey,
            this.dcKeyCode});
            this.dgvKeyMappings.Location = new System.Drawing.Point(4, 4);
            this.dgvKeyMappings.Name = "dgvKeyMappings";
            this.dgvKeyMappings.Size = new System.Drawing.Size(436, 326);
            this.dgvKeyMappings.TabIndex = 90;
            this.dgvKeyMappings.AllowUserToAddRows = false;
            this.dgvKeyMappings.AllowUserToDeleteRows = false;
            this.dgvKeyMappings.AllowUserToResizeRows = false;
            this.dgvKeyMappings.ReadOnly = true;
            this.dgvKeyMappings.MultiSelect = false;
            this.dgvKeyMappings.RowHeadersVisible = false;
            this.dgvKeyMappings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvKeyMappings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvKeyMappings.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvKeyMappings_CellDoubleClick);
            // 
            // btnKeyAssign
            // 
            this.btnKeyAssign.Location = new System.Drawing.Point(320, 338);
            this.btnKeyAssign.Name = "btnKeyAssign";
            this.btnKeyAssign.Size = new System.Drawing.Size(120, 26);
            this.btnKeyAssign.TabIndex = 91;
            this.btnKeyAssign.Tag = "Assign...";
            this.btnKeyAssign.Text = "Assign...";
            this.btnKeyAssign.Click += new System.EventHandler(this.btnKeyAssign_Click);
            this.btnKeyAssign.Enter += new System.EventHandler(this.btnKeyAssign_Enter);
            // 
            // dgvDialModification
            // 
            this.dgvDialModification.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dcNo,
            this.dcLeadDialtoRemove,
            this.dcAddedNum});
            this.dgvDialModification.Location = new System.Drawing.Point(4, 4);
            this.dgvDialModification.Name = "dgvDialModification";
            this.dgvDialModification.Size = new System.Drawing.Size(436, 250);
            this.dgvDialModification.TabIndex = 92;
            this.dgvDialModification.AllowUserToAddRows = false;
            this.dgvDialModification.AllowUserToDeleteRows = false;
            this.dgvDialModification.AllowUserToResizeRows = false;
            this.dgvDialModification.RowHeadersVisible = false;
            this.dgvDialModification.MultiSelect = false;
            this.dgvDialModification.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDialModification.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvDialModification_EditingControlShowing);
            this.dgvDialModification.Click += new System.EventHandler(this.dgvDialModification_Click);
            this.dgvDialModification.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDialModification_CellEnter);
            this.dgvDialModification.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDialModification_CellMouseDown);
            // 
            // lblMinDigit
            // 
            this.lblMinDigit.Location = new System.Drawing.Point(12, 266);
            this.lblMinDigit.Name = "lblMinDigit";
            this.lblMinDigit.Size = new System.Drawing.Size(250, 22);
            this.lblMinDigit.TabIndex = 93;
            this.lblMinDigit.Tag = "Minimum digits of an outside number";
            this.lblMinDigit.Text = "Minimum digits of an outside number";
            // 
            // nudMinDigit
            // 
            this.nudMinDigit.Location = new System.Drawing.Point(270, 264);
            this.nudMinDigit.Name = "nudMinDigit";
            this.nudMinDigit.Size = new System.Drawing.Size(60, 22);
            this.nudMinDigit.TabIndex = 94;
            this.nudMinDigit.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMinDigit.Maximum = new decimal(new int[] { 32, 0, 0, 0 });
            this.nudMinDigit.Value = new decimal(new int[] { 7, 0, 0, 0 });
            // 
            // chkRemoveZero
            // 
            this.chkRemoveZero.Location = new System.Drawing.Point(12, 294);
            this.chkRemoveZero.Name = "chkRemoveZero";
            this.chkRemoveZero.Size = new System.Drawing.Size(420, 22);
            this.chkRemoveZero.TabIndex = 95;
            this.chkRemoveZero.Tag = "Remove the leading zero";
            this.chkRemoveZero.Text = "Remove the leading zero";
            this.chkRemoveZero.UseVisualStyleBackColor = true;
            // 
            // lblOther
            // 
            this.lblOther.Location = new System.Drawing.Point(12, 324);
            this.lblOther.Name = "lblOther";
            this.lblOther.Size = new System.Drawing.Size(250, 22);
            this.lblOther.TabIndex = 96;
            this.lblOther.Tag = "Number to add to other numbers";
            this.lblOther.Text = "Number to add to other numbers";
            // 
            // txtOther
            // 
            this.txtOther.Location = new System.Drawing.Point(270, 322);
            this.txtOther.Name = "txtOther";
            this.txtOther.Size = new System.Drawing.Size(160, 22);
            this.txtOther.TabIndex = 97;
            this.txtOther.TextChanged += new System.EventHandler(this.txtOther_TextChanged);
            // 
            // chkPBXSysAlarm
            // 
            this.chkPBXSysAlarm.Location = new System.Drawing.Point(12, 10);
            this.chkPBXSysAlarm.Name = "chkPBXSysAlarm";
            this.chkPBXSysAlarm.Size = new System.Drawing.Size(420, 22);
            this.chkPBXSysAlarm.TabIndex = 98;
            this.chkPBXSysAlarm.Tag = "Send PBX system alarms by e-mail";
            this.chkPBXSysAlarm.Text = "Send PBX system alarms by e-mail";
            this.chkPBXSysAlarm.UseVisualStyleBackColor = true;
            this.chkPBXSysAlarm.CheckedChanged += new System.EventHandler(this.chkPBXSysAlarm_CheckedChanged);
            // 
            // lblEmailAdd
            // 
            this.lblEmailAdd.Location = new System.Drawing.Point(30, 44);
            this.lblEmailAdd.Name = "lblEmailAdd";
            this.lblEmailAdd.Size = new System.Drawing.Size(140, 22);
            this.lblEmailAdd.TabIndex = 99;
            this.lblEmailAdd.Tag = "E-mail address";
            this.lblEmailAdd.Text = "E-mail address";
            // 
            // txtEmailAdd
            // 
            this.txtEmailAdd.Location = new System.Drawing.Point(170, 42);
            this.txtEmailAdd.Name = "txtEmailAdd";
            this.txtEmailAdd.Size = new System.Drawing.Size(260, 22);
            this.txtEmailAdd.TabIndex = 100;
            // 
            // lblEmailTitle
            // 
            this.lblEmailTitle.Location = new System.Drawing.Point(30, 76);
            this.lblEmailTitle.Name = "lblEmailTitle";
            this.lblEmailTitle.Size = new System.Drawing.Size(140, 22);
            this.lblEmailTitle.TabIndex = 101;
            this.lblEmailTitle.Tag = "Mail title";
            this.lblEmailTitle.Text = "Mail title";
            // 
            // txtEmailTitle
            // 
            this.txtEmailTitle.Location = new System.Drawing.Point(170, 74);
            this.txtEmailTitle.Name = "txtEmailTitle";
            this.txtEmailTitle.Size = new System.Drawing.Size(260, 22);
            this.txtEmailTitle.TabIndex = 102;
            // 
            // cbEnableMacro
            // 
            this.cbEnableMacro.Location = new System.Drawing.Point(12, 10);
            this.cbEnableMacro.Name = "cbEnableMacro";
            this.cbEnableMacro.Size = new System.Drawing.Size(420, 22);
            this.cbEnableMacro.TabIndex = 103;
            this.cbEnableMacro.Tag = "Write the call status for macros";
            this.cbEnableMacro.Text = "Write the call status for macros";
            this.cbEnableMacro.UseVisualStyleBackColor = true;
            this.cbEnableMacro.CheckedChanged += new System.EventHandler(this.cbEnableMacro_CheckedChanged);
            // 
            // lblMacroFormat
            // 
            this.lblMacroFormat.Location = new System.Drawing.Point(30, 44);
            this.lblMacroFormat.Name = "lblMacroFormat";
            this.lblMacroFormat.Size = new System.Drawing.Size(140, 22);
            this.lblMacroFormat.TabIndex = 104;
            this.lblMacroFormat.Tag = "Format";
            this.lblMacroFormat.Text = "Format";
            // 
            // cbMacroFormat
            // 
            this.cbMacroFormat.Location = new System.Drawing.Point(170, 42);
            this.cbMacroFormat.Name = "cbMacroFormat";
            this.cbMacroFormat.Size = new System.Drawing.Size(120, 22);
            this.cbMacroFormat.TabIndex = 105;
            this.cbMacroFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMacroFormat.Items.AddRange(new object[] { "CSV", "XML" });
            // 
            // lblMacroPath
            // 
            this.lblMacroPath.Location = new System.Drawing.Point(30, 76);
            this.lblMacroPath.Name = "lblMacroPath";
            this.lblMacroPath.Size = new System.Drawing.Size(140, 22);
            this.lblMacroPath.TabIndex = 106;
            this.lblMacroPath.Tag = "Folder";
            this.lblMacroPath.Text = "Folder";
            // 
            // tbMacroPath
            // 
            this.tbMacroPath.Location = new System.Drawing.Point(30, 100);
            this.tbMacroPath.Name = "tbMacroPath";
            this.tbMacroPath.Size = new System.Drawing.Size(310, 22);
            this.tbMacroPath.TabIndex = 107;
            // 
            // btnBrowseMacro
            // 
            this.btnBrowseMacro.Location = new System.Drawing.Point(348, 98);
            this.btnBrowseMacro.Name = "btnBrowseMacro";
            this.btnBrowseMacro.Size = new System.Drawing.Size(90, 26);
            this.btnBrowseMacro.TabIndex = 108;
            this.btnBrowseMacro.Tag = "Browse...";
            this.btnBrowseMacro.Text = "Browse...";
            this.btnBrowseMacro.Click += new System.EventHandler(this.btnBrowseMacro_Click);
            // 
            // dgvNetworkServer
            // 
            this.dgvNetworkServer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dcServerName,
            this.dcServerIP,
            this.dcServerStatus,
            this.dcServerConnect});
            this.dgvNetworkServer.Location = new System.Drawing.Point(4, 4);
            this.dgvNetworkServer.Name = "dgvNetworkServer";
            this.dgvNetworkServer.Size = new System.Drawing.Size(436, 360);
            this.dgvNetworkServer.TabIndex = 109;
            this.dgvNetworkServer.AllowUserToAddRows = false;
            this.dgvNetworkServer.AllowUserToDeleteRows = false;
            this.dgvNetworkServer.ReadOnly = false;
            this.dgvNetworkServer.RowHeadersVisible = false;
            this.dgvNetworkServer.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            // 
            // chkEnableExchangeIntegration
            // 
            this.chkEnableExchangeIntegration.Location = new System.Drawing.Point(12, 8);
            this.chkEnableExchangeIntegration.Name = "chkEnableExchangeIntegration";
            this.chkEnableExchangeIntegration.Size = new System.Drawing.Size(420, 22);
            this.chkEnableExchangeIntegration.TabIndex = 110;
            this.chkEnableExchangeIntegration.Tag = "Use the schedule of the mail server";
            this.chkEnableExchangeIntegration.Text = "Use the schedule of the mail server";
            this.chkEnableExchangeIntegration.UseVisualStyleBackColor = true;
            this.chkEnableExchangeIntegration.CheckedChanged += new System.EventHandler(this.chkEnableExchangeIntegration_CheckedChanged);
            // 
            // lblUserAccount
            // 
            this.lblUserAccount.Location = new System.Drawing.Point(12, 40);
            this.lblUserAccount.Name = "lblUserAccount";
            this.lblUserAccount.Size = new System.Drawing.Size(140, 22);
            this.lblUserAccount.TabIndex = 111;
            this.lblUserAccount.Tag = "User account";
            this.lblUserAccount.Text = "User account";
            // 
            // txtUserAccount
            // 
            this.txtUserAccount.Location = new System.Drawing.Point(160, 38);
            this.txtUserAccount.Name = "txtUserAccount";
            this.txtUserAccount.Size = new System.Drawing.Size(270, 22);
            this.txtUserAccount.TabIndex = 112;
            // 
            // dgv_KeywordFunctionList
            // 
            this.dgv_KeywordFunctionList.Location = new System.Drawing.Point(4, 70);
            this.dgv_KeywordFunctionList.Name = "dgv_KeywordFunctionList";
            this.dgv_KeywordFunctionList.Size = new System.Drawing.Size(436, 256);
            this.dgv_KeywordFunctionList.TabIndex = 113;
            this.dgv_KeywordFunctionList.AllowUserToAddRows = false;
            this.dgv_KeywordFunctionList.AllowUserToDeleteRows = false;
            this.dgv_KeywordFunctionList.ReadOnly = true;
            this.dgv_KeywordFunctionList.RowHeadersVisible = false;
            this.dgv_KeywordFunctionList.MultiSelect = false;
            this.dgv_KeywordFunctionList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_KeywordFunctionList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_KeywordFunctionList.SelectionChanged += new System.EventHandler(this.dgv_KeywordFunctionList_SelectionChanged);
            // 
            // btn_ExNew
            // 
            this.btn_ExNew.Location = new System.Drawing.Point(4, 336);
            this.btn_ExNew.Name = "btn_ExNew";
            this.btn_ExNew.Size = new System.Drawing.Size(84, 26);
            this.btn_ExNew.TabIndex = 114;
            this.btn_ExNew.Tag = "New...";
            this.btn_ExNew.Text = "New...";
            this.btn_ExNew.Click += new System.EventHandler(this.btnMsExchange_Click);
            // 
            // btn_ExEdit
            // 
            this.btn_ExEdit.Location = new System.Drawing.Point(92, 336);
            this.btn_ExEdit.Name = "btn_ExEdit";
            this.btn_ExEdit.Size = new System.Drawing.Size(84, 26);
            this.btn_ExEdit.TabIndex = 115;
            this.btn_ExEdit.Tag = "Edit...";
            this.btn_ExEdit.Text = "Edit...";
            this.btn_ExEdit.Click += new System.EventHandler(this.btnMsExchange_Click);
            // 
            // btn_ExDelete
            // 
            this.btn_ExDelete.Location = new System.Drawing.Point(180, 336);
            this.btn_ExDelete.Name = "btn_ExDelete";
            this.btn_ExDelete.Size = new System.Drawing.Size(84, 26);
            this.btn_ExDelete.TabIndex = 116;
            this.btn_ExDelete.Tag = "Delete";
            this.btn_ExDelete.Text = "Delete";
            this.btn_ExDelete.Click += new System.EventHandler(this.btnMsExchange_Click);
            // 
            // btn_ExMoveUp
            // 
            this.btn_ExMoveUp.Location = new System.Drawing.Point(268, 336);
            this.btn_ExMoveUp.Name = "btn_ExMoveUp";
            this.btn_ExMoveUp.Size = new System.Drawing.Size(84, 26);
            this.btn_ExMoveUp.TabIndex = 117;
            this.btn_ExMoveUp.Tag = "Up";
            this.btn_ExMoveUp.Text = "Up";
            this.btn_ExMoveUp.Click += new System.EventHandler(this.btnMsExchange_Click);
            // 
            // btn_ExMoveDown
            // 
            this.btn_ExMoveDown.Location = new System.Drawing.Point(356, 336);
            this.btn_ExMoveDown.Name = "btn_ExMoveDown";
            this.btn_ExMoveDown.Size = new System.Drawing.Size(84, 26);
            this.btn_ExMoveDown.TabIndex = 118;
            this.btn_ExMoveDown.Tag = "Down";
            this.btn_ExMoveDown.Text = "Down";
            this.btn_ExMoveDown.Click += new System.EventHandler(this.btnMsExchange_Click);
            // 
            // lblPresenceWidth
            // 
            this.lblPresenceWidth.Location = new System.Drawing.Point(12, 12);
            this.lblPresenceWidth.Name = "lblPresenceWidth";
            this.lblPresenceWidth.Size = new System.Drawing.Size(250, 22);
            this.lblPresenceWidth.TabIndex = 119;
            this.lblPresenceWidth.Tag = "Width of the presence panel (150 - 1500)";
            this.lblPresenceWidth.Text = "Width of the presence panel (150 - 1500)";
            // 
            // txtPresenceWidth
            // 
            this.txtPresenceWidth.Location = new System.Drawing.Point(270, 10);
            this.txtPresenceWidth.Name = "txtPresenceWidth";
            this.txtPresenceWidth.Size = new System.Drawing.Size(80, 22);
            this.txtPresenceWidth.TabIndex = 120;
            this.txtPresenceWidth.MaxLength = 4;
            // 
            // lblAboutName
            // 
            this.lblAboutName.Location = new System.Drawing.Point(12, 12);
            this.lblAboutName.Name = "lblAboutName";
            this.lblAboutName.Size = new System.Drawing.Size(420, 22);
            this.lblAboutName.TabIndex = 121;
            this.lblAboutName.Tag = "Communication Assistant";
            this.lblAboutName.Text = "Communication Assistant";
            // 
            // lblAboutVersion
            // 
            this.lblAboutVersion.Location = new System.Drawing.Point(12, 40);
            this.lblAboutVersion.Name = "lblAboutVersion";
            this.lblAboutVersion.Size = new System.Drawing.Size(420, 22);
            this.lblAboutVersion.TabIndex = 122;
            // 
            // dcKeyID
            // 
            this.dcKeyID.HeaderText = "ID";
            this.dcKeyID.Name = "dcKeyID";
            this.dcKeyID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dcKeyID.Visible = false;
            this.dcKeyID.ReadOnly = true;
            // 
            // dcKeyName
            // 
            this.dcKeyName.HeaderText = "Function";
            this.dcKeyName.Name = "dcKeyName";
            this.dcKeyName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dcKeyName.ReadOnly = true;
            // 
            // dcAssignKey
            // 
            this.dcAssignKey.HeaderText = "Assigned Key";
            this.dcAssignKey.Name = "dcAssignKey";
            this.dcAssignKey.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dcAssignKey.ReadOnly = true;
            // 
            // dcKeyCode
            // 
            this.dcKeyCode.HeaderText = "KeyID";
            this.dcKeyCode.Name = "dcKeyCode";
            this.dcKeyCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dcKeyCode.Visible = false;
            this.dcKeyCode.ReadOnly = true;
            // 
            // dcNo
            // 
            this.dcNo.HeaderText = "No.";
            this.dcNo.Name = "dcNo";
            this.dcNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dcNo.ReadOnly = true;
            // 
            // dcLeadDialtoRemove
            // 
            this.dcLeadDialtoRemove.HeaderText = "Leading Digits to Remove";
            this.dcLeadDialtoRemove.Name = "dcLeadDialtoRemove";
            this.dcLeadDialtoRemove.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dcAddedNum
            // 
            this.dcAddedNum.HeaderText = "Number to Add";
            this.dcAddedNum.Name = "dcAddedNum";
            this.dcAddedNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dcServerName
            // 
            this.dcServerName.HeaderText = "Server Name";
            this.dcServerName.Name = "dcServerName";
            this.dcServerName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dcServerName.ReadOnly = true;
            // 
            // dcServerIP
            // 
            this.dcServerIP.HeaderText = "IP Address";
            this.dcServerIP.Name = "dcServerIP";
            this.dcServerIP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dcServerIP.ReadOnly = true;
            // 
            // dcServerStatus
            // 
            this.dcServerStatus.HeaderText = "Status";
            this.dcServerStatus.Name = "dcServerStatus";
            this.dcServerStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dcServerStatus.ReadOnly = true;
            // 
            // dcServerConnect
            // 
            this.dcServerConnect.HeaderText = "Connect";
            this.dcServerConnect.Name = "dcServerConnect";
            this.dcServerConnect.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dcNo.FillWeight = 20F;
            // 
            // epOptions
            // 
            this.epOptions.ContainerControl = this;
            // 
            // axWindowsMediaPlayer1
            // 
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            // 
            // COption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 460);
            this.Controls.Add(this.pnlDisplay);
            this.Controls.Add(this.pnlReference);
            this.Controls.Add(this.pnlSounds);
            this.Controls.Add(this.pnlVoiceMail);
            this.Controls.Add(this.pnlLogonAndSecurity);
            this.Controls.Add(this.pnlKeyMapping);
            this.Controls.Add(this.pnlDailModification);
            this.Controls.Add(this.pnlPBXSystemAlarm);
            this.Controls.Add(this.pnlMyContact);
            this.Controls.Add(this.pnlMacro);
            this.Controls.Add(this.pnlNetworkServer);
            this.Controls.Add(this.pnlMsExchange);
            this.Controls.Add(this.pnlOutlookIntegration);
            this.Controls.Add(this.pnlAbout);
            this.Controls.Add(this.tvOptions);
            this.Controls.Add(this.btnOptionsOK);
            this.Controls.Add(this.btnOptionsCancel);
            this.Font = new System.Drawing.Font(Components.CForm.CABaseForm.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "COption";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.CTitleText = "Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.COption_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvKeyMappings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDialModification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNetworkServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_KeywordFunctionList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinDigit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epOptions)).EndInit();
            this.pnlDisplay.ResumeLayout(false);
            this.pnlDisplay.PerformLayout();
            this.pnlReference.ResumeLayout(false);
            this.pnlReference.PerformLayout();
            this.pnlSounds.ResumeLayout(false);
            this.pnlSounds.PerformLayout();
            this.pnlVoiceMail.ResumeLayout(false);
            this.pnlVoiceMail.PerformLayout();
            this.pnlLogonAndSecurity.ResumeLayout(false);
            this.pnlLogonAndSecurity.PerformLayout();
            this.pnlKeyMapping.ResumeLayout(false);
            this.pnlKeyMapping.PerformLayout();
            this.pnlDailModification.ResumeLayout(false);
            this.pnlDailModification.PerformLayout();
            this.pnlPBXSystemAlarm.ResumeLayout(false);
            this.pnlPBXSystemAlarm.PerformLayout();
            this.pnlMyContact.ResumeLayout(false);
            this.pnlMyContact.PerformLayout();
            this.pnlMacro.ResumeLayout(false);
            this.pnlMacro.PerformLayout();
            this.pnlNetworkServer.ResumeLayout(false);
            this.pnlNetworkServer.PerformLayout();
            this.pnlMsExchange.ResumeLayout(false);
            this.pnlMsExchange.PerformLayout();
            this.pnlOutlookIntegration.ResumeLayout(false);
            this.pnlOutlookIntegration.PerformLayout();
            this.pnlAbout.ResumeLayout(false);
            this.pnlAbout.PerformLayout();
            this.gbLanguage.ResumeLayout(false);
            this.gbLanguage.PerformLayout();
            this.gbTheme.ResumeLayout(false);
            this.gbTheme.PerformLayout();
            this.gbCallPopUp.ResumeLayout(false);
            this.gbCallPopUp.PerformLayout();
            this.gbCallCtrlPopUp.ResumeLayout(false);
            this.gbCallCtrlPopUp.PerformLayout();
            this.gBConferenceSetting.ResumeLayout(false);
            this.gBConferenceSetting.PerformLayout();
            this.gbUM.ResumeLayout(false);
            this.gbUM.PerformLayout();
            this.gbPassword.ResumeLayout(false);
            this.gbPassword.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlDisplay;
        private System.Windows.Forms.Panel pnlReference;
        private System.Windows.Forms.Panel pnlSounds;
        private System.Windows.Forms.Panel pnlVoiceMail;
        private System.Windows.Forms.Panel pnlLogonAndSecurity;
        private System.Windows.Forms.Panel pnlKeyMapping;
        private System.Windows.Forms.Panel pnlDailModification;
        private System.Windows.Forms.Panel pnlPBXSystemAlarm;
        private System.Windows.Forms.Panel pnlMyContact;
        private System.Windows.Forms.Panel pnlMacro;
        private System.Windows.Forms.Panel pnlNetworkServer;
        private System.Windows.Forms.Panel pnlMsExchange;
        private System.Windows.Forms.Panel pnlOutlookIntegration;
        private System.Windows.Forms.Panel pnlAbout;
        private System.Windows.Forms.TreeView tvOptions;
        private Components.CCustomButton.CustomButton btnOptionsOK;
        private Components.CCustomButton.CustomButton btnOptionsCancel;
        private System.Windows.Forms.GroupBox gbLanguage;
        private Components.CCustomRadioButton.CRadioButton rdoPreLanguage;
        private System.Windows.Forms.ComboBox cboPreLanguage;
        private Components.CCustomRadioButton.CRadioButton rdoAddLanguage;
        private System.Windows.Forms.TextBox txtAddLanguage;
        private Components.CCustomButton.CustomButton btnBrowseLanguage;
        private System.Windows.Forms.GroupBox gbTheme;
        private Components.CCustomRadioButton.CRadioButton optBlack;
        private Components.CCustomRadioButton.CRadioButton optWhite;
        private Components.CCustomCheckBox.CCheckBox chkMinApp;
        private System.Windows.Forms.Label lblIconDisplay;
        private System.Windows.Forms.ComboBox cboIconDisplay;
        private System.Windows.Forms.GroupBox gbCallPopUp;
        private Components.CCustomRadioButton.CRadioButton rdoCallPopUpFront;
        private Components.CCustomRadioButton.CRadioButton rdoCallPopUpMin;
        private System.Windows.Forms.GroupBox gbCallCtrlPopUp;
        private Components.CCustomRadioButton.CRadioButton rdoCallCtrlPopUpEnable;
        private Components.CCustomRadioButton.CRadioButton rdoCallCtrlPopUpDisable;
        private Components.CCustomCheckBox.CCheckBox chkAutoTransfer;
        private Components.CCustomCheckBox.CCheckBox chkUnscreenedTransfer;
        private Components.CCustomCheckBox.CCheckBox chkICDHistory;
        private Components.CCustomCheckBox.CCheckBox chkContactNameAutoUpdate;
        private Components.CCustomCheckBox.CCheckBox chkRemoveFirstDigit;
        private Components.CCustomCheckBox.CCheckBox chkILink;
        private System.Windows.Forms.Label lblSearchDial;
        private System.Windows.Forms.ComboBox cboSearchDial;
        private System.Windows.Forms.Label lblCallControlDisplay;
        private System.Windows.Forms.ComboBox cboCallControlDisplay;
        private System.Windows.Forms.GroupBox gBConferenceSetting;
        private Components.CCustomCheckBox.CCheckBox chkSoundsOutside;
        private System.Windows.Forms.TextBox txtSoundsOutside;
        private Components.CCustomButton.CustomButton btnBrowseOutside;
        private Components.CCustomButton.CustomButton btnPlayOutside;
        private Components.CCustomCheckBox.CCheckBox chkSoundsIntercom;
        private System.Windows.Forms.TextBox txtSoundsIntercom;
        private Components.CCustomButton.CustomButton btnBrowseIntercom;
        private Components.CCustomButton.CustomButton btnPlayIntercom;
        private Components.CCustomCheckBox.CCheckBox chkSoundsDoorphone;
        private System.Windows.Forms.TextBox txtSoundsDoorphone;
        private Components.CCustomButton.CustomButton btnBrowseDoorphone;
        private Components.CCustomButton.CustomButton btnPlayDoorphone;
        private Components.CCustomCheckBox.CCheckBox chkSoundsSensor;
        private System.Windows.Forms.TextBox txtSoundsSensor;
        private Components.CCustomButton.CustomButton btnBrowseSensor;
        private Components.CCustomButton.CustomButton btnPlaySensor;
        private System.Windows.Forms.Label lblVMAccess;
        private System.Windows.Forms.ComboBox cboVMAcessNum;
        private Components.CCustomButton.CustomButton BtnVM_Edit;
        private Components.CCustomRadioButton.CRadioButton rdoTVM;
        private Components.CCustomRadioButton.CRadioButton rdoUM;
        private Components.CCustomCheckBox.CCheckBox chkAutoVMRecord;
        private Components.CCustomCheckBox.CCheckBox chkUseVMA;
        private System.Windows.Forms.GroupBox gbUM;
        private System.Windows.Forms.Label lblIPAddress;
        private Components.CIPTextBox.CIPTextBox cipIPAddress;
        private System.Windows.Forms.Label lblMailbox;
        private System.Windows.Forms.TextBox txtMailbox;
        private System.Windows.Forms.Label lblUMPassword;
        private System.Windows.Forms.TextBox txtUMPassword;
        private System.Windows.Forms.Label lblUMTimer;
        private System.Windows.Forms.ComboBox cboUMTimer;
        private System.Windows.Forms.Label lblWebMCURL;
        private System.Windows.Forms.TextBox txtWebMCURL;
        private System.Windows.Forms.GroupBox gbPassword;
        private System.Windows.Forms.Label lblCurrentPassword;
        private System.Windows.Forms.TextBox txtCurrentPassword;
        private System.Windows.Forms.Label lblNewPassword;
        private System.Windows.Forms.TextBox txtNewPassword;
        private System.Windows.Forms.Label lblVerifyPassword;
        private System.Windows.Forms.TextBox txtVerifyPassword;
        private Components.CCustomButton.CustomButton btnChangePassword;
        private Components.CCustomCheckBox.CCheckBox chkAutoLogin;
        private Components.CCustomCheckBox.CCheckBox chkAutoMinAfterLogin;
        private System.Windows.Forms.DataGridView dgvKeyMappings;
        private Components.CCustomButton.CustomButton btnKeyAssign;
        private System.Windows.Forms.DataGridView dgvDialModification;
        private System.Windows.Forms.Label lblMinDigit;
        private System.Windows.Forms.NumericUpDown nudMinDigit;
        private Components.CCustomCheckBox.CCheckBox chkRemoveZero;
        private System.Windows.Forms.Label lblOther;
        private System.Windows.Forms.TextBox txtOther;
        private Components.CCustomCheckBox.CCheckBox chkPBXSysAlarm;
        private System.Windows.Forms.Label lblEmailAdd;
        private System.Windows.Forms.TextBox txtEmailAdd;
        private System.Windows.Forms.Label lblEmailTitle;
        private System.Windows.Forms.TextBox txtEmailTitle;
        private Components.CCustomCheckBox.CCheckBox cbEnableMacro;
        private System.Windows.Forms.Label lblMacroFormat;
        private System.Windows.Forms.ComboBox cbMacroFormat;
        private System.Windows.Forms.Label lblMacroPath;
        private System.Windows.Forms.TextBox tbMacroPath;
        private Components.CCustomButton.CustomButton btnBrowseMacro;
        private System.Windows.Forms.DataGridView dgvNetworkServer;
        private Components.CCustomCheckBox.CCheckBox chkEnableExchangeIntegration;
        private System.Windows.Forms.Label lblUserAccount;
        private System.Windows.Forms.TextBox txtUserAccount;
        private System.Windows.Forms.DataGridView dgv_KeywordFunctionList;
        private Components.CCustomButton.CustomButton btn_ExNew;
        private Components.CCustomButton.CustomButton btn_ExEdit;
        private Components.CCustomButton.CustomButton btn_ExDelete;
        private Components.CCustomButton.CustomButton btn_ExMoveUp;
        private Components.CCustomButton.CustomButton btn_ExMoveDown;
        private System.Windows.Forms.Label lblPresenceWidth;
        private System.Windows.Forms.TextBox txtPresenceWidth;
        private System.Windows.Forms.Label lblAboutName;
        private System.Windows.Forms.Label lblAboutVersion;
        private System.Windows.Forms.ErrorProvider epOptions;
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dcKeyID;
        private System.Windows.Forms.DataGridViewTextBoxColumn dcKeyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dcAssignKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn dcKeyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn dcNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dcLeadDialtoRemove;
        private System.Windows.Forms.DataGridViewTextBoxColumn dcAddedNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn dcServerName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dcServerIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn dcServerStatus;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dcServerConnect;
    }
}
