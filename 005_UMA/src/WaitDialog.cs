/*
 * Shows a message without buttons or a control box and polls a caller-supplied condition once per
 * second. When the condition returns true the dialog ends with DialogResult.OK. Once the given
 * number of seconds has passed since construction without success, it ends with
 * DialogResult.Abort. The base MessageDialog constructor runs first; this class's
 * InitializeComponent then resizes the label and adds the timer.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace UMA
{
    /// <summary>
    /// WaitDialog
    /// </summary>
    public class WaitDialog : MessageDialog
    {

        /// <summary>
        /// タイマー制御クラスのインスタンス
        /// </summary>
        private System.Windows.Forms.Timer tmrWait;

        /// <summary>
        /// デザイナ利用の為の変数
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// タイマー実行時間
        /// </summary>
        private int m_iDuration;

        /// <summary>
        /// 実行開始時間
        /// </summary>
        private DateTime m_StartTime;

        /// <summary>
        /// イベント発行課イベントハンドラ
        /// </summary>
        private Define.CheckCondition m_dCheckCondition;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="checkCondition">チェック結果を返却する為の外部メソッド</param>
        /// <param name="duration">経過時間</param>
        public WaitDialog(Define.CheckCondition checkCondition, int duration)
        {
            this.InitializeComponent();

            // ユーザインターフェース 言語設定取込み
            LanguageHelper.InitializeLanguage(this);

            this.m_dCheckCondition = checkCondition;
            this.m_iDuration = duration;

            this.m_StartTime = DateTime.Now;
            // The timer starts in the constructor, so the time limit is counted from construction
            // rather than from when the dialog is shown.
            this.tmrWait.Start();
        }

        /// <summary>
        /// 画面処理
        /// </summary>
        /// <param name="m">Windowsメッセージ</param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Swallowing WM_CLOSE blocks Alt+F4 and system closes; the dialog instead ends through
            // the DialogResult set in tmrWait_Tick and CloseIfTimedOut.
            if (m.Msg == Define.WM_CLOSE)
            {
                //Alt + F4抑制
                Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// (デザイナ用メソッド)
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrWait = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(65, 11);
            this.lblMessage.Size = new System.Drawing.Size(275, 78);
            //
            // tmrWait
            //
            this.tmrWait.Interval = 1000;
            this.tmrWait.Tick += new System.EventHandler(this.tmrWait_Tick);
            //
            // WaitDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.ClientSize = new System.Drawing.Size(364, 129);
            this.ControlBox = false;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "WaitDialog";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 終了時のチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrWait_Tick(object sender, EventArgs e)
        {
            try
            {
                // The condition is first checked one Interval (1000 ms) after the timer starts.
                if (this.m_dCheckCondition())
                {
                    // 指定した条件になれば正常終了させて閉じる
                    this.tmrWait.Stop();
                    // DialogResult is set before Close; with ShowDialog a non-None result ends the
                    // modal loop without relying on WM_CLOSE.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
                else
                {
                    CloseIfTimedOut();
                }
            }
            catch (Exception ex)
            {
                // A throwing condition is traced and treated like a false result, so polling
                // continues until the time limit.
                Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name +
                    ":FAILED:" + "ErrorCode:" + "::" + ex.Message);
                CloseIfTimedOut();
            }
        }

        /// <summary>
        /// Ends the dialog as failed once its time is up.
        /// </summary>
        private void CloseIfTimedOut()
        {
            // With a duration of 0, the first tick that does not succeed closes the dialog with
            // Abort.
            if (DateTime.Now.Subtract(this.m_StartTime)
                >= TimeSpan.FromSeconds(this.m_iDuration))
            {
                // 規定の時間が経過したら処理失敗と判断して処理終了, 閉じる
                this.tmrWait.Stop();
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                this.Close();
            }
        }

    }
}
