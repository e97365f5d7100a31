using System.Windows.Forms;
namespace CA.Contact
{
    partial class CContactListPopup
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CContactListPopup));
            this.lblName = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.MoreMenu = new CA.Main.ContextMenuStripEx(this.components);
            this.pickToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.addMemberToConferenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAndModifyContactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteContactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AddtoMyListMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewContactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyContactListFromPBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xExtensionListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveContactToCSVFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendSMSMoreToolStripMenuItem = new Components.CCustomItems.ToolStripMenuItemWithEllipsis(this.components);
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pbStatus = new System.Windows.Forms.PictureBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.lblSection = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTalkingDuration = new System.Windows.Forms.Label();
            this.lblTalkingNo = new System.Windows.Forms.Label();
            this.lblTalkingName = new System.Windows.Forms.Label();
            this.customPanelLine1 = new Components.CPanelLine.CustomPanelLine();
            this.customPanelLine2 = new Components.CPanelLine.CustomPanelLine();
            this.customToolStrip2 = new Components.CToolStrip.CustomToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.imgContactStatus = new System.Windows.Forms.ImageList(this.components);
            this.blinkDurationTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.imgContactStatusWhite = new System.Windows.Forms.ImageList(this.components);
            this.imgContactStatusBlack = new System.Windows.Forms.ImageList(this.components);
            this.MoreMenu.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatus)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.customToolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoEllipsis = true;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(3, 22);
            this.lblName.MaximumSize = new System.Drawing.Size(292, 21);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(292, 21);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            this.lblName.UseMnemonic = false;
            // 
            // lblPhone
            // 
            this.lblPhone.AutoEllipsis = true;
            this.lblPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPhone.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPhone.Location = new System.Drawing.Point(3, 46);
            this.lblPhone.MaximumSize = new System.Drawing.Size(292, 21);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(292, 21);
            this.lblPhone.TabIndex = 1;
            this.lblPhone.Text = "PhoneOffice";
            // 
            // MoreMenu
            // 
            this.MoreMenu.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F);
            this.MoreMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pickToolStripMenuItem,
            this.toolStripSeparator4,
            this.addMemberToConferenceToolStripMenuItem,
            this.viewAndModifyContactToolStripMenuItem,
            this.deleteContactToolStripMenuItem,
            this.toolStripSeparator1,
            this.AddtoMyListMenuItem,
            this.addNewContactToolStripMenuItem,
            this.copyContactListFromPBToolStripMenuItem,
            this.xExtensionListToolStripMenuItem,
            this.saveContactToCSVFileToolStripMenuItem,
            this.sendSMSMoreToolStripMenuItem});
            this.MoreMenu.MaximumSize = new System.Drawing.Size(809, 0);
            this.MoreMenu.Name = "MoreMenu";
            this.MoreMenu.Size = new System.Drawing.Size(258, 236);
            this.MoreMenu.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.MoreMenu_Closed);
            this.MoreMenu.Opening += new System.ComponentModel.CancelEventHandler(this.MoreMenu_Opening);
            this.MoreMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStripMenuItem_Click);
            // 
            // pickToolStripMenuItem
            // 
            this.pickToolStripMenuItem.Enabled = false;
            this.pickToolStripMenuItem.Name = "pickToolStripMenuItem";
            this.pickToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.pickToolStripMenuItem.Text = "Pick up the incoming call";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(254, 6);
            // 
            // addMemberToConferenceToolStripMenuItem
            // 
            this.addMemberToConferenceToolStripMenuItem.Name = "addMemberToConferenceToolStripMenuItem";
            this.addMemberToConferenceToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.addMemberToConferenceToolStripMenuItem.Text = "&Add Member to Conference";
            // 
            // viewAndModifyContactToolStripMenuItem
            // 
            this.viewAndModifyContactToolStripMenuItem.Name = "viewAndModifyContactToolStripMenuItem";
            this.viewAndModifyContactToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.viewAndModifyContactToolStripMenuItem.Text = "View and modify contact";
            // 
            // deleteContactToolStripMenuItem
            // 
            this.deleteContactToolStripMenuItem.Name = "deleteContactToolStripMenuItem";
            this.deleteContactToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.deleteContactToolStripMenuItem.Text = "Delete this contact";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(254, 6);
            // 
            // AddtoMyListMenuItem
            // 
            this.AddtoMyListMenuItem.Name = "AddtoMyListMenuItem";
            this.AddtoMyListMenuItem.Size = new System.Drawing.Size(257, 22);
            this.AddtoMyListMenuItem.Text = "Add to My List";
            this.AddtoMyListMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.AddtoMyListMenuItem_DropDownItemClicked);
            // 
            // addNewContactToolStripMenuItem
            // 
            this.addNewContactToolStripMenuItem.Name = "addNewContactToolStripMenuItem";
            this.addNewContactToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.addNewContactToolStripMenuItem.Text = "Add new contact";
            // 
            // copyContactListFromPBToolStripMenuItem
            // 
            this.copyContactListFromPBToolStripMenuItem.Name = "copyContactListFromPBToolStripMenuItem";
            this.copyContactListFromPBToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.copyContactListFromPBToolStripMenuItem.Text = "Add contact list from PBX extension list";
            // 
            // xExtensionListToolStripMenuItem
            // 
            this.xExtensionListToolStripMenuItem.Name = "xExtensionListToolStripMenuItem";
            this.xExtensionListToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.xExtensionListToolStripMenuItem.Text = "Copy contact list from CSV file";
            this.xExtensionListToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.exportImportContactListToolStripMenuItem_DropDownItemClicked);
            // 
            // saveContactToCSVFileToolStripMenuItem
            // 
            this.saveContactToCSVFileToolStripMenuItem.Name = "saveContactToCSVFileToolStripMenuItem";
            this.saveContactToCSVFileToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.saveContactToCSVFileToolStripMenuItem.Text = "Save contact list to CSV file";
            this.saveContactToCSVFileToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.exportImportContactListToolStripMenuItem_DropDownItemClicked);
            // 
            // sendSMSMoreToolStripMenuItem
            // 
            this.sendSMSMoreToolStripMenuItem.Name = "sendSMSMoreToolStripMenuItem";
            this.sendSMSMoreToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.sendSMSMoreToolStripMenuItem.Text = "Send SMS:";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 315F));
            this.tableLayoutPanel2.Controls.Add(this.lblPhone, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.lblName, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.customPanelLine1, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.customPanelLine2, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.customToolStrip2, 0, 9);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(1, 36);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 11;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 81.81818F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.18182F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(315, 198);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.pbStatus, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblStatus, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblCompany, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblDepartment, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblSection, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 2, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 71);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(309, 82);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pbStatus
            // 
            this.pbStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbStatus.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbStatus.Location = new System.Drawing.Point(1, 46);
            this.pbStatus.Margin = new System.Windows.Forms.Padding(1);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new System.Drawing.Size(65, 26);
            this.pbStatus.TabIndex = 4;
            this.pbStatus.TabStop = false;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.AutoEllipsis = true;
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(70, 52);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(98, 13);
            this.lblStatus.TabIndex = 6;
            this.lblStatus.Text = "Status";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStatus.UseMnemonic = false;
            // 
            // lblCompany
            // 
            this.lblCompany.AutoEllipsis = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lblCompany, 3);
            this.lblCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompany.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompany.Location = new System.Drawing.Point(3, 0);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(303, 12);
            this.lblCompany.TabIndex = 2;
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCompany.UseMnemonic = false;
            // 
            // lblDepartment
            // 
            this.lblDepartment.AutoEllipsis = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lblDepartment, 3);
            this.lblDepartment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDepartment.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDepartment.Location = new System.Drawing.Point(3, 12);
            this.lblDepartment.Name = "lblDepartment";
            this.lblDepartment.Size = new System.Drawing.Size(303, 12);
            this.lblDepartment.TabIndex = 3;
            this.lblDepartment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDepartment.UseMnemonic = false;
            // 
            // lblSection
            // 
            this.lblSection.AutoEllipsis = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lblSection, 3);
            this.lblSection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSection.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSection.Location = new System.Drawing.Point(3, 24);
            this.lblSection.Name = "lblSection";
            this.lblSection.Size = new System.Drawing.Size(303, 12);
            this.lblSection.TabIndex = 5;
            this.lblSection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSection.UseMnemonic = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.lblTalkingDuration, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblTalkingNo, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblTalkingName, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel3.Location = new System.Drawing.Point(171, 36);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel3, 3);
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(138, 46);
            this.tableLayoutPanel3.TabIndex = 7;
            this.tableLayoutPanel3.Visible = false;
            // 
            // lblTalkingDuration
            // 
            this.lblTalkingDuration.AutoSize = true;
            this.lblTalkingDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTalkingDuration.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTalkingDuration.Location = new System.Drawing.Point(3, 30);
            this.lblTalkingDuration.Name = "lblTalkingDuration";
            this.lblTalkingDuration.Size = new System.Drawing.Size(132, 16);
            this.lblTalkingDuration.TabIndex = 2;
            this.lblTalkingDuration.Text = "Duration :";
            this.lblTalkingDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTalkingNo
            // 
            this.lblTalkingNo.AutoEllipsis = true;
            this.lblTalkingNo.AutoSize = true;
            this.lblTalkingNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTalkingNo.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTalkingNo.Location = new System.Drawing.Point(3, 15);
            this.lblTalkingNo.Name = "lblTalkingNo";
            this.lblTalkingNo.Size = new System.Drawing.Size(132, 15);
            this.lblTalkingNo.TabIndex = 1;
            this.lblTalkingNo.Text = "Talking Phone No";
            this.lblTalkingNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTalkingName
            // 
            this.lblTalkingName.AutoEllipsis = true;
            this.lblTalkingName.AutoSize = true;
            this.lblTalkingName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTalkingName.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTalkingName.Location = new System.Drawing.Point(3, 0);
            this.lblTalkingName.Name = "lblTalkingName";
            this.lblTalkingName.Size = new System.Drawing.Size(132, 15);
            this.lblTalkingName.TabIndex = 0;
            this.lblTalkingName.Text = "Talking Name";
            this.lblTalkingName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTalkingName.UseMnemonic = false;
            // 
            // customPanelLine1
            // 
            this.customPanelLine1.AutoSize = true;
            this.customPanelLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.customPanelLine1.BackColorPanel = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.customPanelLine1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customPanelLine1.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customPanelLine1.Location = new System.Drawing.Point(0, 67);
            this.customPanelLine1.Margin = new System.Windows.Forms.Padding(0);
            this.customPanelLine1.Name = "customPanelLine1";
            this.customPanelLine1.Size = new System.Drawing.Size(315, 1);
            this.customPanelLine1.TabIndex = 8;
            // 
            // customPanelLine2
            // 
            this.customPanelLine2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.customPanelLine2.BackColorPanel = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.customPanelLine2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customPanelLine2.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customPanelLine2.Location = new System.Drawing.Point(0, 156);
            this.customPanelLine2.Margin = new System.Windows.Forms.Padding(0);
            this.customPanelLine2.Name = "customPanelLine2";
            this.customPanelLine2.Size = new System.Drawing.Size(315, 1);
            this.customPanelLine2.TabIndex = 9;
            // 
            // customToolStrip2
            // 
            this.customToolStrip2.ClickThrough = false;
            this.customToolStrip2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customToolStrip2.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customToolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.customToolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton9,
            this.toolStripButton4,
            this.toolStripButton5,
            this.toolStripButton6,
            this.toolStripButton7,
            this.toolStripButton10,
            this.toolStripButton8});
            this.customToolStrip2.Location = new System.Drawing.Point(0, 160);
            this.customToolStrip2.Name = "customToolStrip2";
            this.customToolStrip2.Size = new System.Drawing.Size(315, 34);
            this.customToolStrip2.TabIndex = 11;
            this.customToolStrip2.Text = "customToolStrip2";
            this.customToolStrip2.TS_BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.customToolStrip2.TS_BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.customToolStrip2.TS_ColorDisable = System.Drawing.Color.Gray;
            this.customToolStrip2.TS_ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.customToolStrip2.TS_PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.customToolStrip2.TS_SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.AutoSize = false;
            this.toolStripButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(34, 34);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton_Click);
            this.toolStripButton1.EnabledChanged += new System.EventHandler(this.toolStripButton1_EnabledChanged);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.AutoSize = false;
            this.toolStripButton2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(34, 34);
            this.toolStripButton2.Text = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton_Click);
            this.toolStripButton2.EnabledChanged += new System.EventHandler(this.toolStripButton1_EnabledChanged);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.AutoSize = false;
            this.toolStripButton3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(34, 34);
            this.toolStripButton3.Text = "toolStripButton3";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton_Click);
            this.toolStripButton3.EnabledChanged += new System.EventHandler(this.toolStripButton1_EnabledChanged);
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.AutoSize = false;
            this.toolStripButton9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.toolStripButton9.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton9.Image")));
            this.toolStripButton9.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton9.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton9.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.toolStripButton9.Name = "toolStripButton9";
            this.toolStripButton9.Size = new System.Drawing.Size(34, 34);
            this.toolStripButton9.Text = "toolStripButton4";
            this.toolStripButton9.Click += new System.EventHandler(this.toolStripButton_Click);
            this.toolStripButton9.EnabledChanged += new System.EventHandler(this.toolStripButton1_EnabledChanged);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.AutoSize = false;
            this.toolStripButton4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(34, 34);
            this.toolStripButton4.Text = "toolStripButton4";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton_Click);
            this.toolStripButton4.EnabledChanged += new System.EventHandler(this.toolStripButton1_EnabledChanged);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.AutoSize = false;
            this.toolStripButton5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(34, 34);
            this.toolStripButton5.Text = "toolStripButton5";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton_Click);
            this.toolStripButton5.EnabledChanged += new System.EventHandler(this.toolStripButton1_EnabledChanged);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.AutoSize = false;
            this.toolStripButton6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(34, 34);
            this.toolStripButton6.Text = "toolStripButton6";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton_Click);
            this.toolStripButton6.EnabledChanged += new System.EventHandler(this.toolStripButton1_EnabledChanged);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.AutoSize = false;
            this.toolStripButton7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.toolStripButton7.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton7.Image")));
            this.toolStripButton7.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(34, 34);
            this.toolStripButton7.Text = "toolStripButton7";
            this.toolStripButton7.Click += new System.EventHandler(this.toolStripButton_Click);
            this.toolStripButton7.EnabledChanged += new System.EventHandler(this.toolStripButton1_EnabledChanged);
            // 
            // toolStripButton10
            // 
            this.toolStripButton10.AutoSize = false;
            this.toolStripButton10.AutoToolTip = false;
            this.toolStripButton10.BackColor = System.Drawing.Color.Gray;
            this.toolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton10.Enabled = false;
            this.toolStripButton10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.toolStripButton10.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton10.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton10.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.toolStripButton10.Name = "toolStripButton10";
            this.toolStripButton10.Size = new System.Drawing.Size(34, 34);
            this.toolStripButton10.Text = "toolStripButton8";
            this.toolStripButton10.Visible = false;
            this.toolStripButton10.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.AutoSize = false;
            this.toolStripButton8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.toolStripButton8.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton8.Image")));
            this.toolStripButton8.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton8.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Size = new System.Drawing.Size(34, 34);
            this.toolStripButton8.Text = "toolStripButton8";
            this.toolStripButton8.Click += new System.EventHandler(this.toolStripButton_Click);
            this.toolStripButton8.EnabledChanged += new System.EventHandler(this.toolStripButton1_EnabledChanged);
            // 
            // imgContactStatus
            // 
            this.imgContactStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgContactStatus.ImageStream")));
            this.imgContactStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imgContactStatus.Images.SetKeyName(0, "02..PNG");
            this.imgContactStatus.Images.SetKeyName(1, "06.PNG");
            this.imgContactStatus.Images.SetKeyName(2, "03.PNG");
            this.imgContactStatus.Images.SetKeyName(3, "05.PNG");
            this.imgContactStatus.Images.SetKeyName(4, "01.PNG");
            this.imgContactStatus.Images.SetKeyName(5, "04.PNG");
            this.imgContactStatus.Images.SetKeyName(6, "05.PNG");
            this.imgContactStatus.Images.SetKeyName(7, "18.PNG");
            this.imgContactStatus.Images.SetKeyName(8, "06.PNG");
            this.imgContactStatus.Images.SetKeyName(9, "17.PNG");
            this.imgContactStatus.Images.SetKeyName(10, "04.PNG");
            this.imgContactStatus.Images.SetKeyName(11, "16.PNG");
            this.imgContactStatus.Images.SetKeyName(12, "08.PNG");
            this.imgContactStatus.Images.SetKeyName(13, "12.PNG");
            this.imgContactStatus.Images.SetKeyName(14, "09.PNG");
            this.imgContactStatus.Images.SetKeyName(15, "11.PNG");
            this.imgContactStatus.Images.SetKeyName(16, "07.PNG");
            this.imgContactStatus.Images.SetKeyName(17, "10.PNG");
            this.imgContactStatus.Images.SetKeyName(18, "10.PNG");
            this.imgContactStatus.Images.SetKeyName(19, "imgSp_WrapUpBig.png");
            this.imgContactStatus.Images.SetKeyName(20, "ico_disconnectedServer.png");
            // 
            // blinkDurationTimer
            // 
            this.blinkDurationTimer.Interval = 500;
            this.blinkDurationTimer.Tick += new System.EventHandler(this.blinkDurationTimer_Tick);
            // 
            // imgContactStatusWhite
            // 
            this.imgContactStatusWhite.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgContactStatusWhite.ImageStream")));
            this.imgContactStatusWhite.TransparentColor = System.Drawing.Color.Transparent;
            this.imgContactStatusWhite.Images.SetKeyName(0, "ContactStatus_0_white.png");
            this.imgContactStatusWhite.Images.SetKeyName(1, "06.PNG");
            this.imgContactStatusWhite.Images.SetKeyName(2, "ContactStatus_2_white.png");
            this.imgContactStatusWhite.Images.SetKeyName(3, "05.PNG");
            this.imgContactStatusWhite.Images.SetKeyName(4, "ContactStatus_4_white.png");
            this.imgContactStatusWhite.Images.SetKeyName(5, "04.PNG");
            this.imgContactStatusWhite.Images.SetKeyName(6, "ContactStatus_6_white.png");
            this.imgContactStatusWhite.Images.SetKeyName(7, "18.PNG");
            this.imgContactStatusWhite.Images.SetKeyName(8, "ContactStatus_8_white.png");
            this.imgContactStatusWhite.Images.SetKeyName(9, "17.PNG");
            this.imgContactStatusWhite.Images.SetKeyName(10, "ContactStatus_10_white.png");
            this.imgContactStatusWhite.Images.SetKeyName(11, "16.PNG");
            this.imgContactStatusWhite.Images.SetKeyName(12, "ContactStatus_12_white.png");
            this.imgContactStatusWhite.Images.SetKeyName(13, "12.PNG");
            this.imgContactStatusWhite.Images.SetKeyName(14, "ContactStatus_14_white.png");
            this.imgContactStatusWhite.Images.SetKeyName(15, "11.PNG");
            this.imgContactStatusWhite.Images.SetKeyName(16, "ContactStatus_16_white.png");
            this.imgContactStatusWhite.Images.SetKeyName(17, "10.PNG");
            this.imgContactStatusWhite.Images.SetKeyName(18, "ContactStatus_18_white.png");
            this.imgContactStatusWhite.Images.SetKeyName(19, "icon_wrapup(32)_white.PNG");
            this.imgContactStatusWhite.Images.SetKeyName(20, "ContactStatus_18_white.png");
            // 
            // imgContactStatusBlack
            // 
            this.imgContactStatusBlack.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgContactStatusBlack.ImageStream")));
            this.imgContactStatusBlack.TransparentColor = System.Drawing.Color.Transparent;
            this.imgContactStatusBlack.Images.SetKeyName(0, "ContactStatus_0_black.png");
            this.imgContactStatusBlack.Images.SetKeyName(1, "06.PNG");
            this.imgContactStatusBlack.Images.SetKeyName(2, "ContactStatus_2_black.png");
            this.imgContactStatusBlack.Images.SetKeyName(3, "05.PNG");
            this.imgContactStatusBlack.Images.SetKeyName(4, "ContactStatus_4_black.png");
            this.imgContactStatusBlack.Images.SetKeyName(5, "04.PNG");
            this.imgContactStatusBlack.Images.SetKeyName(6, "ContactStatus_6_black.png");
            this.imgContactStatusBlack.Images.SetKeyName(7, "18.PNG");
            this.imgContactStatusBlack.Images.SetKeyName(8, "ContactStatus_8_black.png");
            this.imgContactStatusBlack.Images.SetKeyName(9, "17.PNG");
            this.imgContactStatusBlack.Images.SetKeyName(10, "ContactStatus_10_black.png");
            this.imgContactStatusBlack.Images.SetKeyName(11, "16.PNG");
            this.imgContactStatusBlack.Images.SetKeyName(12, "ContactStatus_12_black.png");
            this.imgContactStatusBlack.Images.SetKeyName(13, "12.PNG");
            this.imgContactStatusBlack.Images.SetKeyName(14, "ContactStatus_14_black.png");
            this.imgContactStatusBlack.Images.SetKeyName(15, "11.PNG");
            this.imgContactStatusBlack.Images.SetKeyName(16, "ContactStatus_16_black.png");
            this.imgContactStatusBlack.Images.SetKeyName(17, "10.PNG");
            this.imgContactStatusBlack.Images.SetKeyName(18, "ContactStatus_18_black.png");
            this.imgContactStatusBlack.Images.SetKeyName(19, "icon_wrapup(32)_Black.PNG");
            this.imgContactStatusBlack.Images.SetKeyName(20, "ContactStatus_18_black.png");
            // 
            // CContactListPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::CA.Properties.Resources.img_212x385;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(317, 235);
            this.Controls.Add(this.tableLayoutPanel2);
            this.CShowHideTitleBar = true;
            this.Font = new System.Drawing.Font(CA.Main.CDataBuffer.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CContactListPopup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Deactivate += new System.EventHandler(this.CContactListPopup_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CContactListPopup_FormClosing);
            this.Load += new System.EventHandler(this.CContactListPopup_Load);
            this.VisibleChanged += new System.EventHandler(this.CContactListPopup_VisibleChanged);
            this.Controls.SetChildIndex(this.tableLayoutPanel2, 0);
            this.MoreMenu.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatus)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.customToolStrip2.ResumeLayout(false);
            this.customToolStrip2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private global::System.Windows.Forms.Label lblName;
        private global::System.Windows.Forms.Label lblPhone;
        private CA.Main.ContextMenuStripEx MoreMenu;
        private global::System.Windows.Forms.ToolStripMenuItem pickToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private global::System.Windows.Forms.ToolStripMenuItem viewAndModifyContactToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem addNewContactToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem deleteContactToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem copyContactListFromPBToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem xExtensionListToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem saveContactToCSVFileToolStripMenuItem;
        private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private ImageList imgContactStatus;
        private System.Windows.Forms.Timer blinkDurationTimer;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblStatus;
        private Label lblCompany;
        private Label lblDepartment;
        private Label lblSection;
        private TableLayoutPanel tableLayoutPanel3;
        private Label lblTalkingDuration;
        private Label lblTalkingNo;
        private Label lblTalkingName;
        private PictureBox pbStatus;
        private ToolStripSeparator toolStripSeparator1;
        private ToolTip toolTip1;
        private ToolTip toolTip2;
        private Components.CCustomItems.ToolStripMenuItemWithEllipsis sendSMSMoreToolStripMenuItem;
        private ToolStripMenuItem addMemberToConferenceToolStripMenuItem;
        private ToolStripMenuItem AddtoMyListMenuItem;
        private ImageList imgContactStatusWhite;
        private ImageList imgContactStatusBlack;
        private Components.CPanelLine.CustomPanelLine customPanelLine1;
        private Components.CPanelLine.CustomPanelLine customPanelLine2;
        private Components.CToolStrip.CustomToolStrip customToolStrip2;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton9;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private ToolStripButton toolStripButton10;
        private ToolStripButton toolStripButton8;
    }
}
