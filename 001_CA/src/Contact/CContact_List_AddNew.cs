/*
 * Shows a small dialog where the user types a group name, starting from the name passed in. Typing
 * keeps OK enabled only while the trimmed text is not empty. OK stores the trimmed name in
 * strGroupName and closes with DialogResult.OK. Cancel closes with DialogResult.Cancel and leaves
 * strGroupName empty.
 */
using CA.Main;
using Components.CCustomButton;
using Components.CCustomTextBox;
using Components.CForm;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CA.Contact
{
    /// <summary>
    /// Asks for the name of a new group, or a new name for an existing one (the current name is given to the
    /// constructor). OK is enabled only while the name is not blank; the name is then in strGroupName.
    /// </summary>
    public class CContact_List_AddNew : CABaseForm
    {
        /// <summary>
        /// The name entered, without leading and trailing blanks; set when the dialog closes with OK.
        /// </summary>
        public string strGroupName = string.Empty;

        public CContact_List_AddNew(string groupName)
        {
            InitializeComponent();
            // InitLanguage runs after InitializeComponent so its captions replace the designer's
            // placeholder texts, such as the form Text "CContact_List_AddNew".
            InitLanguage();
            ShowInTaskbar = false;
            txt_GroupName.Text = groupName ?? string.Empty;
            txt_GroupName.SelectAll();
            // A name of only blanks, such as "  ", trims to length 0 and leaves OK disabled from
            // the start.
            btn_OK.Enabled = txt_GroupName.Text.Trim().Length > 0;
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CustomizeGroupCtrl.m_singleton.Text;
            CTitleText = this.Text;
            lbl_GroupName.Text = CConstant.GetInstance.LBL_CONTACTLISTGROUP;
            btn_OK.Text = CConstant.GetInstance.MBX_OK;
            btn_Cancel.Text = CConstant.GetInstance.MBX_CANCEL;
        }

        private void txt_GroupName_TextChanged(object sender, EventArgs e)
        {
            btn_OK.Enabled = txt_GroupName.Text.Trim().Length > 0;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // For example, "  Sales " is stored as "Sales". This is the only place strGroupName is
            // set.
            strGroupName = txt_GroupName.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer components = null;
        private Label lbl_GroupName;
        private CTextBox txt_GroupName;
        private CustomButton btn_OK;
        private CustomButton btn_Cancel;

        /// <summary>
        /// The text box takes at most 128 characters. AcceptButton and CancelButton tie Enter and
        /// Esc to OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_GroupName = new Label();
            this.txt_GroupName = new CTextBox();
            this.btn_OK = new CustomButton();
            this.btn_Cancel = new CustomButton();
            this.SuspendLayout();
            //
            // lbl_GroupName
            //
            this.lbl_GroupName.AutoSize = true;
            this.lbl_GroupName.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_GroupName.ForeColor = Color.FromArgb(255, 255, 255);
            this.lbl_GroupName.Location = new Point(12, 48);
            this.lbl_GroupName.Name = "lbl_GroupName";
            this.lbl_GroupName.Size = new Size(67, 13);
            this.lbl_GroupName.TabIndex = 0;
            this.lbl_GroupName.Text = "Group name";
            //
            // txt_GroupName
            //
            this.txt_GroupName.BackColor = Color.FromArgb(60, 60, 60);
            this.txt_GroupName.BorderStyle = BorderStyle.FixedSingle;
            this.txt_GroupName.CBackColor = Color.FromArgb(60, 60, 60);
            this.txt_GroupName.CBorderColor = Color.FromArgb(110, 110, 110);
            this.txt_GroupName.CForceColor = Color.FromArgb(255, 255, 255);
            this.txt_GroupName.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txt_GroupName.ForeColor = Color.FromArgb(255, 255, 255);
            this.txt_GroupName.Location = new Point(12, 66);
            this.txt_GroupName.MaxLength = 128;
            this.txt_GroupName.Name = "txt_GroupName";
            this.txt_GroupName.Size = new Size(296, 20);
            this.txt_GroupName.TabIndex = 1;
            this.txt_GroupName.TextChanged += new EventHandler(this.txt_GroupName_TextChanged);
            //
            // btn_OK
            //
            this.btn_OK.BackColor = Color.FromArgb(0, 0, 0);
            this.btn_OK.CBackColor = Color.FromArgb(0, 0, 0);
            this.btn_OK.CBackColorHover = Color.FromArgb(120, 120, 120);
            this.btn_OK.CBackColorPress = Color.FromArgb(225, 225, 225);
            this.btn_OK.CBorderColor = Color.FromArgb(110, 110, 110);
            this.btn_OK.CBorderColorHover = Color.FromArgb(120, 120, 120);
            this.btn_OK.CBorderColorPress = Color.FromArgb(120, 120, 120);
            this.btn_OK.CBorderVisible = true;
            this.btn_OK.CDisableBackColor = Color.FromArgb(128, 128, 128);
            this.btn_OK.CDisableBorderColor = Color.FromArgb(110, 110, 110);
            this.btn_OK.CDisableForeColor = Color.FromArgb(195, 195, 195);
            this.btn_OK.CForceColor = Color.FromArgb(255, 255, 255);
            this.btn_OK.FlatStyle = FlatStyle.Flat;
            this.btn_OK.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_OK.ForeColor = Color.FromArgb(255, 255, 255);
            this.btn_OK.Location = new Point(152, 100);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(75, 25);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = false;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            //
            // btn_Cancel
            //
            this.btn_Cancel.BackColor = Color.FromArgb(0, 0, 0);
            this.btn_Cancel.CBackColor = Color.FromArgb(0, 0, 0);
            this.btn_Cancel.CBackColorHover = Color.FromArgb(120, 120, 120);
            this.btn_Cancel.CBackColorPress = Color.FromArgb(225, 225, 225);
            this.btn_Cancel.CBorderColor = Color.FromArgb(110, 110, 110);
            this.btn_Cancel.CBorderColorHover = Color.FromArgb(120, 120, 120);
            this.btn_Cancel.CBorderColorPress = Color.FromArgb(120, 120, 120);
            this.btn_Cancel.CBorderVisible = true;
            this.btn_Cancel.CDisableBackColor = Color.FromArgb(128, 128, 128);
            this.btn_Cancel.CDisableBorderColor = Color.FromArgb(110, 110, 110);
            this.btn_Cancel.CDisableForeColor = Color.FromArgb(195, 195, 195);
            this.btn_Cancel.CForceColor = Color.FromArgb(255, 255, 255);
            this.btn_Cancel.FlatStyle = FlatStyle.Flat;
            this.btn_Cancel.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_Cancel.ForeColor = Color.FromArgb(255, 255, 255);
            this.btn_Cancel.Location = new Point(233, 100);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(75, 25);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            //
            // CContact_List_AddNew
            //
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 0, 0);
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new Size(320, 137);
            this.Controls.Add(this.lbl_GroupName);
            this.Controls.Add(this.txt_GroupName);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.CShowHideTitleBar = true;
            this.Font = new Font(CDataBuffer.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CContact_List_AddNew";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "CContact_List_AddNew";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
