namespace Components.CCustomTabControl
{
    partial class CCustomTabControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SpecialFunctionButton = new Components.CCustomButton.CustomButton();
            this.ToFirstTabScrollButton = new ArrowTabControl();
            this.ToPreviousButton = new ArrowTabControl();
            this.ToNextButton = new ArrowTabControl();
            this.ToLastTabScrollButton = new ArrowTabControl();
            this.pnlBorderScroll = new Components.CPanelLine.CustomPanelLine();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.SpecialFunctionButton, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.ToFirstTabScrollButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ToPreviousButton, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ToNextButton, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ToLastTabScrollButton, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlBorderScroll, 4, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(315, 32);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(69, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(204, 32);
            this.panel1.TabIndex = 4;
            // 
            // SpecialFunctionButton
            // 
            this.SpecialFunctionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SpecialFunctionButton.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.SpecialFunctionButton.CBackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.SpecialFunctionButton.CBackColorHover = System.Drawing.Color.FromArgb(120, 120, 120);
            this.SpecialFunctionButton.CBackColorPress = System.Drawing.Color.FromArgb(225, 225, 225);
            this.SpecialFunctionButton.CBorderColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.SpecialFunctionButton.CBorderColorHover = System.Drawing.Color.FromArgb(120, 120, 120);
            this.SpecialFunctionButton.CBorderColorPress = System.Drawing.Color.FromArgb(120, 120, 120);
            this.SpecialFunctionButton.CBorderVisible = false;
            this.SpecialFunctionButton.CDisableBackColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.SpecialFunctionButton.CDisableBorderColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.SpecialFunctionButton.CDisableForeColor = System.Drawing.Color.FromArgb(195, 195, 195);
            this.SpecialFunctionButton.CDisableVisible = true;
            this.SpecialFunctionButton.CForceColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.SpecialFunctionButton.CPaddingText = 0;
            this.SpecialFunctionButton.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.SpecialFunctionButton.Location = new System.Drawing.Point(278, 0);
            this.SpecialFunctionButton.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.SpecialFunctionButton.Name = "SpecialFunctionButton";
            this.SpecialFunctionButton.Size = new System.Drawing.Size(32, 32);
            this.SpecialFunctionButton.TabIndex = 5;
            this.SpecialFunctionButton.Text = " ";
            this.SpecialFunctionButton.UseVisualStyleBackColor = true;
            this.SpecialFunctionButton.Click += new System.EventHandler(this.FunctionButton_Click);
            // 
            // ToFirstTabScrollButton
            // 
            this.ToFirstTabScrollButton.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.ToFirstTabScrollButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ToFirstTabScrollButton.ButtonBackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.ToFirstTabScrollButton.ButtonBackColorHover = System.Drawing.Color.FromArgb(120, 120, 120);
            this.ToFirstTabScrollButton.ButtonBackColorPress = System.Drawing.Color.FromArgb(225, 225, 225);
            this.ToFirstTabScrollButton.ButtonBorderColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.ToFirstTabScrollButton.ButtonBorderColorHover = System.Drawing.Color.FromArgb(120, 120, 120);
            this.ToFirstTabScrollButton.ButtonBorderColorPress = System.Drawing.Color.FromArgb(120, 120, 120);
            this.ToFirstTabScrollButton.CDisableBackColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.ToFirstTabScrollButton.CDisableBorderColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.ToFirstTabScrollButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToFirstTabScrollButton.FlatAppearance.BorderSize = 0;
            this.ToFirstTabScrollButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToFirstTabScrollButton.Location = new System.Drawing.Point(0, 0);
            this.ToFirstTabScrollButton.Margin = new System.Windows.Forms.Padding(0);
            this.ToFirstTabScrollButton.MaximumSize = new System.Drawing.Size(17, 0);
            this.ToFirstTabScrollButton.MinimumSize = new System.Drawing.Size(17, 0);
            this.ToFirstTabScrollButton.Name = "ToFirstTabScrollButton";
            this.ToFirstTabScrollButton.Size = new System.Drawing.Size(17, 32);
            this.ToFirstTabScrollButton.TabIndex = 6;
            this.ToFirstTabScrollButton.Text = " ";
            this.ToFirstTabScrollButton.UseVisualStyleBackColor = true;
            this.ToFirstTabScrollButton.DragEnter += new System.Windows.Forms.DragEventHandler(this.ToFirstTabScrollButton_DragEnter);
            this.ToFirstTabScrollButton.DragOver += new System.Windows.Forms.DragEventHandler(this.ToFirstTabScrollButton_DragOver);
            this.ToFirstTabScrollButton.DragLeave += new System.EventHandler(this.ToFirstTabScrollButton_DragLeave);
            this.ToFirstTabScrollButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToFirstTabScrollButton_MouseDown);
            this.ToFirstTabScrollButton.MouseLeave += new System.EventHandler(this.ToFirstTabScrollButton_MouseLeave);
            this.ToFirstTabScrollButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ToFirstTabScrollButton_MouseMove);
            this.ToFirstTabScrollButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ToFirstTabScrollButton_MouseUp);
            // 
            // ToPreviousButton
            // 
            this.ToPreviousButton.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.ToPreviousButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ToPreviousButton.ButtonBackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.ToPreviousButton.ButtonBackColorHover = System.Drawing.Color.FromArgb(120, 120, 120);
            this.ToPreviousButton.ButtonBackColorPress = System.Drawing.Color.FromArgb(225, 225, 225);
            this.ToPreviousButton.ButtonBorderColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.ToPreviousButton.ButtonBorderColorHover = System.Drawing.Color.FromArgb(120, 120, 120);
            this.ToPreviousButton.ButtonBorderColorPress = System.Drawing.Color.FromArgb(120, 120, 120);
            this.ToPreviousButton.CDisableBackColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.ToPreviousButton.CDisableBorderColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.ToPreviousButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToPreviousButton.FlatAppearance.BorderSize = 0;
            this.ToPreviousButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToPreviousButton.Location = new System.Drawing.Point(17, 0);
            this.ToPreviousButton.Margin = new System.Windows.Forms.Padding(0);
            this.ToPreviousButton.MaximumSize = new System.Drawing.Size(17, 0);
            this.ToPreviousButton.MinimumSize = new System.Drawing.Size(17, 0);
            this.ToPreviousButton.Name = "ToPreviousButton";
            this.ToPreviousButton.Size = new System.Drawing.Size(17, 32);
            this.ToPreviousButton.TabIndex = 7;
            this.ToPreviousButton.Text = " ";
            this.ToPreviousButton.UseVisualStyleBackColor = true;
            this.ToPreviousButton.DragEnter += new System.Windows.Forms.DragEventHandler(this.ToPreviousButton_DragEnter);
            this.ToPreviousButton.DragOver += new System.Windows.Forms.DragEventHandler(this.ToPreviousButton_DragOver);
            this.ToPreviousButton.DragLeave += new System.EventHandler(this.ToPreviousButton_DragLeave);
            this.ToPreviousButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToPreviousButton_MouseDown);
            this.ToPreviousButton.MouseLeave += new System.EventHandler(this.ToPreviousButton_MouseLeave);
            this.ToPreviousButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ToPreviousButton_MouseMove);
            this.ToPreviousButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ToPreviousButton_MouseUp);
            // 
            // ToNextButton
            // 
            this.ToNextButton.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.ToNextButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ToNextButton.ButtonBackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.ToNextButton.ButtonBackColorHover = System.Drawing.Color.FromArgb(120, 120, 120);
            this.ToNextButton.ButtonBackColorPress = System.Drawing.Color.FromArgb(225, 225, 225);
            this.ToNextButton.ButtonBorderColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.ToNextButton.ButtonBorderColorHover = System.Drawing.Color.FromArgb(120, 120, 120);
            this.ToNextButton.ButtonBorderColorPress = System.Drawing.Color.FromArgb(120, 120, 120);
            this.ToNextButton.CDisableBackColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.ToNextButton.CDisableBorderColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.ToNextButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToNextButton.FlatAppearance.BorderSize = 0;
            this.ToNextButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToNextButton.Location = new System.Drawing.Point(34, 0);
            this.ToNextButton.Margin = new System.Windows.Forms.Padding(0);
            this.ToNextButton.MaximumSize = new System.Drawing.Size(17, 0);
            this.ToNextButton.MinimumSize = new System.Drawing.Size(17, 0);
            this.ToNextButton.Name = "ToNextButton";
            this.ToNextButton.Size = new System.Drawing.Size(17, 32);
            this.ToNextButton.TabIndex = 8;
            this.ToNextButton.Text = " ";
            this.ToNextButton.UseVisualStyleBackColor = true;
            this.ToNextButton.DragEnter += new System.Windows.Forms.DragEventHandler(this.ToNextButton_DragEnter);
            this.ToNextButton.DragOver += new System.Windows.Forms.DragEventHandler(this.ToNextButton_DragOver);
            this.ToNextButton.DragLeave += new System.EventHandler(this.ToNextButton_DragLeave);
            this.ToNextButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToNextButton_MouseDown);
            this.ToNextButton.MouseLeave += new System.EventHandler(this.ToNextButton_MouseLeave);
            this.ToNextButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ToNextButton_MouseMove);
            this.ToNextButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ToNextButton_MouseUp);
            // 
            // ToLastTabScrollButton
            // 
            this.ToLastTabScrollButton.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.ToLastTabScrollButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ToLastTabScrollButton.ButtonBackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.ToLastTabScrollButton.ButtonBackColorHover = System.Drawing.Color.FromArgb(120, 120, 120);
            this.ToLastTabScrollButton.ButtonBackColorPress = System.Drawing.Color.FromArgb(225, 225, 225);
            this.ToLastTabScrollButton.ButtonBorderColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.ToLastTabScrollButton.ButtonBorderColorHover = System.Drawing.Color.FromArgb(120, 120, 120);
            this.ToLastTabScrollButton.ButtonBorderColorPress = System.Drawing.Color.FromArgb(120, 120, 120);
            this.ToLastTabScrollButton.CDisableBackColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.ToLastTabScrollButton.CDisableBorderColor = System.Drawing.Color.FromArgb(110, 110, 110);
            this.ToLastTabScrollButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToLastTabScrollButton.FlatAppearance.BorderSize = 0;
            this.ToLastTabScrollButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToLastTabScrollButton.Location = new System.Drawing.Point(51, 0);
            this.ToLastTabScrollButton.Margin = new System.Windows.Forms.Padding(0);
            this.ToLastTabScrollButton.MaximumSize = new System.Drawing.Size(17, 0);
            this.ToLastTabScrollButton.MinimumSize = new System.Drawing.Size(17, 0);
            this.ToLastTabScrollButton.Name = "ToLastTabScrollButton";
            this.ToLastTabScrollButton.Size = new System.Drawing.Size(17, 32);
            this.ToLastTabScrollButton.TabIndex = 9;
            this.ToLastTabScrollButton.Text = " ";
            this.ToLastTabScrollButton.UseVisualStyleBackColor = true;
            this.ToLastTabScrollButton.DragEnter += new System.Windows.Forms.DragEventHandler(this.ToLastTabScrollButton_DragEnter);
            this.ToLastTabScrollButton.DragOver += new System.Windows.Forms.DragEventHandler(this.ToLastTabScrollButton_DragOver);
            this.ToLastTabScrollButton.DragLeave += new System.EventHandler(this.ToLastTabScrollButton_DragLeave);
            this.ToLastTabScrollButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToLastTabScrollButton_MouseDown);
            this.ToLastTabScrollButton.MouseLeave += new System.EventHandler(this.ToLastTabScrollButton_MouseLeave);
            this.ToLastTabScrollButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ToLastTabScrollButton_MouseMove);
            this.ToLastTabScrollButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ToLastTabScrollButton_MouseUp);
            // 
            // pnlBorderScroll
            // 
            this.pnlBorderScroll.BackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.pnlBorderScroll.BackColorPanel = System.Drawing.Color.FromArgb(160, 160, 160);
            this.pnlBorderScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBorderScroll.Location = new System.Drawing.Point(68, 0);
            this.pnlBorderScroll.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBorderScroll.MaximumSize = new System.Drawing.Size(1, 0);
            this.pnlBorderScroll.Name = "pnlBorderScroll";
            this.pnlBorderScroll.Size = new System.Drawing.Size(1, 32);
            this.pnlBorderScroll.TabIndex = 10;
            // 
            // CCustomTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CCustomTabControl";
            this.Size = new System.Drawing.Size(315, 32);
            this.Load += new System.EventHandler(this.CTabControl_Load);
            this.Resize += new System.EventHandler(this.CTabControl_Resize);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        public Components.CCustomButton.CustomButton SpecialFunctionButton;
        private ArrowTabControl ToFirstTabScrollButton;
        private ArrowTabControl ToPreviousButton;
        private ArrowTabControl ToNextButton;
        private ArrowTabControl ToLastTabScrollButton;
        private Components.CPanelLine.CustomPanelLine pnlBorderScroll;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
