/*
 * Every BaseForm adds itself to the shared FormCollector.lstBaseForm list when constructed and
 * removes itself when closed, so the list tracks open forms for code that walks all of them, such
 * as language updates through UpdateLanguage.
 */
using System;
using System.Windows.Forms;

// 部品の説明
// このフォームはUMAで使われるフォームのすべての基本になるものです。

namespace UMA
{
    /// <summary>
    /// 全フォームの基底クラス
    /// </summary>
    public class BaseForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BaseForm()
        {
            // The Contains check keeps a form from being listed twice.
            if (!FormCollector.lstBaseForm.Contains(this))
            {
                FormCollector.lstBaseForm.Add(this);
            }
        }

        /// <summary>
        /// Formクローズ時に各フォームのリストから該当FormをRemoveします。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Close時にリストから自身を取り除く
            if (FormCollector.lstBaseForm.Contains(this))
            {
                // Removal comes after base.OnClosed, so Closed handlers still see this form in the
                // list.
                FormCollector.lstBaseForm.Remove(this);
            }
        }

        /// <summary>
        /// 各フォームにおいて、言語が更新された際に必要な処理を記述するためのメソッド。
        /// LanguageHelper.Change()で言語が更新された際、
        /// 各フォームの本メソッドが呼び出されます。<br />
        /// 勿論、各フォームで処理が書かれていなくても動作はしますが、
        /// このメソッドの動作は各フォームに任されています。
        /// </summary>
        public virtual void UpdateLanguage()
        {
            // do nothing.
        }  

        /// <summary>
        /// (デザイナ用メソッド)
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseForm
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "BaseForm";
            this.ResumeLayout(false);
        }
    }
}
