/*
 * Shows a message label with a chosen set of buttons, taking the role of MessageBox with
 * translated texts. The constructor builds the form, applies the language, and picks the start
 * position by checking whether a UMA window is in the foreground. Callers then set Message and
 * call AddButtons, which creates the buttons, lays them out below the label and wires Enter and
 * Esc. Each button carries a DialogResult, so clicking it ends a modal ShowDialog with that
 * result.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;

namespace UMA
{
    /// <summary>
    /// MessageDialog
    /// </summary>
    public class MessageDialog : BaseForm
    {
        /// <summary>
        /// ボタンの配置に利用する定数
        /// </summary>
        private const int TOP_Y = 85;

        /// <summary>
        /// ボタン間の間隔
        /// </summary>
        private const int MARGIN_X = 10;

        /// <summary>
        /// デザイナ利用の為の変数
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// メッセージ表示領域
        /// </summary>
        protected System.Windows.Forms.Label lblMessage;

        /// <summary>
        /// OKボタン
        /// </summary>
        internal System.Windows.Forms.Button buttonOk;

        /// <summary>
        /// Yesボタン
        /// </summary>
        internal System.Windows.Forms.Button buttonYes;

        /// <summary>
        /// Noボタン
        /// </summary>
        internal System.Windows.Forms.Button buttonNo;

        /// <summary>
        /// Cancelボタン
        /// </summary>
        internal System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// (デザイナ用メソッド)
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is only assigned by designer code, so it can be null here and is checked
            // first.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// (デザイナ用メソッド)
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();

            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(65, 11);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(275, 78);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "Unknown error.";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // MessageDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = UMA.Properties.Resources.error;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(364, 129);
            this.Controls.Add(this.lblMessage);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Communication Assistant";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MessageDialog()
        {
            // Must come before LanguageHelper.InitializeLanguage, which works on the controls
            // created here.
            this.InitializeComponent();

            // ユーザインターフェース 言語設定取込み
            LanguageHelper.InitializeLanguage(this);

            // The test inside does not depend on the form being visited: it compares the
            // foreground window with the main window of the first process named UMA. With no open
            // forms the loop does not run and the dialog centers on the screen.
            foreach (Form  obj in Application.OpenForms)
            {
                // WindowHandle Formクラスから取得
                Form aForm = (Form)obj;
                // プロセスからウインドウハンドル取得
                Process[] aProcess = Process.GetProcessesByName(Define.ProcessName);

                if (aProcess.Length != 0)
                {
                    // UMAのプロセスでメッセージダイアログを作成する
                    if (UnsafeNativeMethods.GetForegroundWindow() == aProcess[0].MainWindowHandle.ToInt32())
                    {
                        // UMAのウインドウ中央に表示
                        this.StartPosition = FormStartPosition.CenterParent;
                        // Returning here skips the CenterScreen assignment below.
                        return;
                    }
                }
            }

            // UMA以外に表示
            this.StartPosition = FormStartPosition.CenterScreen;

        }

        /// <summary>
        /// "\\n" を Environment.NewLine に置換して表示する 
        /// </summary>
        public string Message
        {
            get { return this.lblMessage.Text; }
            set
            {
                // Null or empty input leaves the current text, initially "Unknown error.", in
                // place.
                if (!string.IsNullOrEmpty(value))
                {
                    // Replaces the two-character sequence backslash-n found in message texts, not
                    // a real newline character.
                    this.lblMessage.Text = value.Replace("\\n",
                        System.Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// ボタンの追加
        /// </summary>
        /// <param name="buttons">追加するボタンの情報</param>
        public void AddButtons(System.Windows.Forms.MessageBoxButtons buttons)
        {
            this.SuspendLayout();

            // With the designer values this is 11 + 78 + 5 = 94, just below the label.
            int labelBottomY = this.lblMessage.Location.Y + this.lblMessage.Height + 5;
            switch (buttons)
            {
                case System.Windows.Forms.MessageBoxButtons.OK:
                    //buttons = OK
                    this.buttonOk = new System.Windows.Forms.Button();
                    this.buttonOk.Text = LanguageHelper.GetText("btnOK");
                    this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
                    // Widths are set before placement, because every position below is computed
                    // from button widths.
                    CLayoutManager.SetWidth(this.buttonOk);
                    // Centers on the form's outer Width, which includes the border, rather than on
                    // ClientSize.
                    this.buttonOk.Location = new System.Drawing.Point(
                        (this.Width - this.buttonOk.Width) / 2, labelBottomY);
                    // OK serves as both accept and cancel button, so Enter and Esc both return
                    // DialogResult.OK.
                    this.AcceptButton = this.buttonOk;
                    this.CancelButton = this.buttonOk;
                    this.Controls.Add(this.buttonOk);
                    break;

                case System.Windows.Forms.MessageBoxButtons.YesNo:
                    //buttons = YesNo
                    this.buttonYes = new System.Windows.Forms.Button();
                    this.buttonYes.Text = LanguageHelper.GetText("btnYes");
                    this.buttonYes.DialogResult
                        = System.Windows.Forms.DialogResult.Yes;
                    this.buttonNo = new System.Windows.Forms.Button();
                    this.buttonNo.Text = LanguageHelper.GetText("btnNo");
                    this.buttonNo.DialogResult
                        = System.Windows.Forms.DialogResult.No;
                    // Sets widths across both buttons together, which the symmetric layout below
                    // relies on.
                    CLayoutManager.SetWidth(this.buttonYes, this.buttonNo);

                    // Yes ends MARGIN_X left of the form's middle and No starts MARGIN_X right of
                    // Yes, giving a 20-pixel gap centered on the form.
                    this.buttonYes.Location = new System.Drawing.Point(
                        this.Width / 2 - MARGIN_X - this.buttonYes.Width, labelBottomY);
                    this.buttonNo.Location = new System.Drawing.Point(
                        this.buttonYes.Right + MARGIN_X, labelBottomY);
                    this.AcceptButton = this.buttonYes;
                    this.CancelButton = this.buttonNo;
                    this.Controls.Add(this.buttonYes);
                    this.Controls.Add(this.buttonNo);
                    break;

                // Values of MessageBoxButtons not handled here, such as OKCancel, add no buttons
                // at all.
                case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
                    //buttons = YesNoCancel
                    this.buttonYes = new System.Windows.Forms.Button();
                    this.buttonYes.Text = LanguageHelper.GetText("btnYes");
                    this.buttonYes.DialogResult
                        = System.Windows.Forms.DialogResult.Yes;
                    this.buttonNo = new System.Windows.Forms.Button();
                    this.buttonNo.Text = LanguageHelper.GetText("btnNo");
                    this.buttonNo.DialogResult
                        = System.Windows.Forms.DialogResult.No;
                    this.buttonCancel = new System.Windows.Forms.Button();
                    this.buttonCancel.Text = LanguageHelper.GetText("btnCancel");
                    this.buttonCancel.DialogResult
                        = System.Windows.Forms.DialogResult.Cancel;
                    CLayoutManager.SetWidth(this.buttonYes, this.buttonNo, this.buttonCancel);

                    // No is centered first, and Yes and Cancel are then placed MARGIN_X to its
                    // left and right.
                    this.buttonNo.Location = new System.Drawing.Point(
                        (this.Width - this.buttonNo.Width) / 2, labelBottomY);
                    this.buttonYes.Location = new System.Drawing.Point(
                        this.buttonNo.Left - MARGIN_X - this.buttonYes.Width, labelBottomY);
                    this.buttonCancel.Location = new System.Drawing.Point(
                        this.buttonNo.Right + MARGIN_X, labelBottomY);
                    this.AcceptButton = this.buttonYes;
                    this.CancelButton = this.buttonCancel;
                    this.Controls.Add(this.buttonYes);
                    this.Controls.Add(this.buttonNo);
                    this.Controls.Add(this.buttonCancel);
                    break;
            }

            // Pairs with the SuspendLayout at the start so the new buttons are laid out once.
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        /// <summary>
        /// 言語が更新されたら本メソッドが呼ばれます。
        /// 言語を更新するにあたって、必要な処理があればここに実装してください。
        /// </summary>
        public override void UpdateLanguage()
        {
            // 言語が更新されたため、UIを画面に適用させる
            LanguageHelper.InitializeLanguage(this);
        }

    }
}
