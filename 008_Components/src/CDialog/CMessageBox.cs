/*
 * Builds and shows the program's modal message dialog. GetInstances hands out a fresh box and
 * keeps the last one in a static field shared by every caller. The constructor creates the
 * controls and stores the icon set for the current theme. showMsg fills the title, message, icon
 * and buttons into that one instance, then blocks in ShowDialog. The Load handler finishes the
 * theme colouring and puts focus on the first button. A box is meant to be filled and shown once
 * per showMsg call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanguageController;
using GlobalData;
using Components.Properties;
using Components.CForm;
using Components.CPanelLine;
using Components.CCustomButton;

namespace Components.CDialog
{
    /// <summary>
    /// The program's message box: a modal CABaseForm dialog with the CPleaseWait layout, an icon,
    /// the message and one to three buttons. showMsg returns the DialogResult of the button
    /// pressed (OK, Cancel, Yes or No); closing the box otherwise gives Cancel.
    /// </summary>
    public class CMessageBox : CABaseForm
    {
        /// <summary>
        /// Last box handed out by GetInstances. It is replaced on every call, so it only tracks the
        /// newest one.
        /// </summary>
        private static CMessageBox MsgBox = null;
        private Bitmap WarningIcon;
        private Bitmap ErrorIcon;
        private Bitmap InfoIcon;
        private Bitmap QuestionIcon;
        /// <summary>
        /// Looked up once per instance, when the field initializer runs, so it follows the language
        /// active at construction.
        /// </summary>
        private string DEFAULT_TITLE = LanguageControllerMain.GetInstance.GetText("Communication Assistant");

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox picIcon;
        private Label lblMessage;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private CustomPanelLine customPanelLine1;
        private CustomButton btnOne;
        private CustomButton btnTwo;
        private CustomButton btnThree;

        public enum buttontype
        {
            OKOnly,
            OKCancel,
            YesNo,
            YesNoCancel
        }

        public enum iconType
        {
            Information,
            Warning,
            Error,
            Question,
            NoIcon
        }

        /// <summary>
        /// Returns a new message box. The one handed out before is disposed unless it is still
        /// on screen.
        /// </summary>
        public static CMessageBox GetInstances()
        {
            // A visible box is still inside someone's ShowDialog, so it is left alone. A hidden
            // one is disposed to release its window and controls before the field is overwritten.
            if (MsgBox != null && !MsgBox.IsDisposed && !MsgBox.Visible)
            {
                MsgBox.Dispose();
            }
            MsgBox = new CMessageBox();
            return MsgBox;
        }

        public CMessageBox()
        {
            // Must run first: InitIcon and the later showMsg calls work on the controls created
            // here.
            InitializeComponent();
            InitLanguage();
            InitIcon();
        }

        /// <summary>
        /// The theme is read only here, at construction.
        /// </summary>
        private void InitIcon()
        {
            // Any theme other than White gets the Black icon set.
            if (CData.ThemeSetting == CData.Theme.White)
            {
                WarningIcon = Resources.Component_MsgBox_warning_white;
                ErrorIcon = Resources.Component_MsgBox_Cancel_white;
                InfoIcon = Resources.Component_MsgBox_information_white;
                QuestionIcon = Resources.Component_MsgBox_Question_white;
            }
            else
            {
                WarningIcon = Resources.Component_MsgBox_warning_Black;
                ErrorIcon = Resources.Component_MsgBox_Cancel_Black;
                InfoIcon = Resources.Component_MsgBox_information_Black;
                QuestionIcon = Resources.Component_MsgBox_Question_Black;
            }
        }

        public DialogResult showMsg(string strMessage)
        {
            // Uses the OK button only, the localized default title and the Information icon.
            return showMsg(strMessage, buttontype.OKOnly, DEFAULT_TITLE, iconType.Information);
        }

        public DialogResult showMsg(string strMessage, buttontype buttonType)
        {
            return showMsg(strMessage, buttonType, DEFAULT_TITLE, iconType.Information);
        }

        /// <summary>
        /// Writes into the same controls every call and hides the buttons the chosen type does not
        /// use. A box reused with a smaller set therefore shows no leftover button. The result is
        /// whatever DialogResult the pressed button carries.
        /// </summary>
        public DialogResult showMsg(string strMessage, buttontype buttonType, string strTitle, iconType dialogIcon)
        {
            lblMessage.Text = strMessage;
            this.Text = strTitle;
            CTitleText = strTitle;

            switch (dialogIcon)
            {
                case iconType.Error:
                    picIcon.BackgroundImage = ErrorIcon;
                    break;
                case iconType.Question:
                    picIcon.BackgroundImage = QuestionIcon;
                    break;
                case iconType.Warning:
                    picIcon.BackgroundImage = WarningIcon;
                    break;
                case iconType.NoIcon:
                    picIcon.BackgroundImage = null;
                    picIcon.Visible = false;
                    break;
                // Information and any value outside the enum both get the information icon.
                default:
                    picIcon.BackgroundImage = InfoIcon;
                    break;
            }

            switch (buttonType)
            {
                case buttontype.OKCancel:
                    // SetButton order matters here. For YesNoCancel, btnOne is Yes, btnTwo is No
                    // and btnThree is Cancel, so CancelButton ends on btnThree and Escape gives
                    // Cancel.
                    SetButton(btnOne, "OK", DialogResult.OK);
                    SetButton(btnTwo, "Cancel", DialogResult.Cancel);
                    btnThree.Visible = false;
                    break;
                case buttontype.YesNo:
                    SetButton(btnOne, "Yes", DialogResult.Yes);
                    SetButton(btnTwo, "No", DialogResult.No);
                    btnThree.Visible = false;
                    break;
                case buttontype.YesNoCancel:
                    SetButton(btnOne, "Yes", DialogResult.Yes);
                    SetButton(btnTwo, "No", DialogResult.No);
                    SetButton(btnThree, "Cancel", DialogResult.Cancel);
                    break;
                default:
                    SetButton(btnOne, "OK", DialogResult.OK);
                    btnTwo.Visible = false;
                    btnThree.Visible = false;
                    break;
            }
            // Enter always answers the first button, which is OK or Yes.
            this.AcceptButton = btnOne;

            // Blocks until a button sets DialogResult or the box is closed.
            return ShowDialog();
        }

        private void SetButton(CustomButton button, string strText, DialogResult result)
        {
            // The English text is the lookup key for the localized caption.
            button.Text = LanguageControllerMain.GetInstance.GetText(strText);
            button.DialogResult = result;
            button.Visible = true;
            // The buttons are set first to last: Escape answers the last one (Cancel, No or OK).
            this.CancelButton = button;
        }

        private void CMessageBox_Load(object sender, EventArgs e)
        {
            // Fills the icon area with the theme's base colour behind the zoomed icon image.
            picIcon.BackColor = CData.ThemeSetting == CData.Theme.White
                                    ? Color.FromArgb(255, 255, 255)
                                    : Color.FromArgb(0, 0, 0);
            // Focus goes to the first button, so Space and Enter act on OK or Yes.
            btnOne.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the shared look to each button. The tab indexes 0, 1 and 2 follow the
        /// left-to-right order of the buttons in their row.
        /// </summary>
        private void InitButton(CustomButton button, string strName, int iTabIndex)
        {
            button.AutoSize = true;
            button.Font = new Font(CABaseForm.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            button.Margin = new Padding(5, 3, 5, 3);
            button.MinimumSize = new Size(80, 25);
            button.Name = strName;
            button.TabIndex = iTabIndex;
        }

        /// <summary>
        /// Lays out three stacked rows in tableLayoutPanel3: the message area, a 1-pixel separator
        /// line and the button row. The message area is a 4×4 grid with fixed 20-pixel side
        /// columns, an auto-sized icon column and a message column that takes the rest. The button
        /// row has a 50% column on each side of its three auto-sized button columns, which keeps
        /// whichever buttons are visible centred. The form auto-sizes, so long messages widen the
        /// box up to the label's 600-pixel maximum.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.picIcon = new PictureBox();
            this.lblMessage = new Label();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.customPanelLine1 = new CustomPanelLine();
            this.btnOne = new CustomButton();
            this.btnTwo = new CustomButton();
            this.btnThree = new CustomButton();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.picIcon)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            this.ControlBox = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.picIcon, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMessage, 2, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Font = new Font(CABaseForm.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new Size(384, 78);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // picIcon
            // 
            this.picIcon.BackColor = Color.Transparent;
            this.picIcon.BackgroundImageLayout = ImageLayout.Zoom;
            this.picIcon.Dock = DockStyle.Fill;
            this.picIcon.Location = new Point(20, 16);
            this.picIcon.Margin = new Padding(0);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(48, 52);
            this.picIcon.TabIndex = 0;
            this.picIcon.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.Font = new Font(CABaseForm.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new Point(71, 16);
            this.lblMessage.MaximumSize = new Size(600, 0);
            this.lblMessage.MinimumSize = new Size(290, 52);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(290, 52);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "Message";
            this.lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            this.lblMessage.UseMnemonic = false;
            // 
            // btnOne, btnTwo, btnThree
            // 
            InitButton(this.btnOne, "btnOne", 0);
            InitButton(this.btnTwo, "btnTwo", 1);
            InitButton(this.btnThree, "btnThree", 2);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.BackColor = Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.btnOne, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnTwo, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnThree, 3, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Font = new Font(CABaseForm.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel2.Location = new Point(3, 88);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(384, 31);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.BackColor = Color.Transparent;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.customPanelLine1, 0, 1);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Font = new Font(CABaseForm.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel3.Location = new Point(1, 36);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.Size = new Size(390, 92);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // customPanelLine1
            // 
            this.customPanelLine1.BackColor = Color.FromArgb(160, 160, 160);
            this.customPanelLine1.BackColorPanel = Color.FromArgb(160, 160, 160);
            this.customPanelLine1.Dock = DockStyle.Fill;
            this.customPanelLine1.Location = new Point(0, 84);
            this.customPanelLine1.Margin = new Padding(0);
            this.customPanelLine1.Name = "customPanelLine1";
            this.customPanelLine1.Size = new Size(390, 1);
            this.customPanelLine1.TabIndex = 2;
            // 
            // CMessageBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackgroundImage = Resources.img_392x100;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(392, 129);
            this.Controls.Add(this.tableLayoutPanel3);
            this.CShowHideTitleBar = true;
            this.Font = new Font(CABaseForm.FontType, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Title";
            this.TopMost = true;
            this.Load += new EventHandler(this.CMessageBox_Load);
            this.Controls.SetChildIndex(this.tableLayoutPanel3, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.picIcon)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
