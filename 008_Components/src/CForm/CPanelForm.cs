/*
 * A form built on CABaseForm whose whole layout is set in InitializeComponent: a 284 by 664 client
 * area, the title bar turned on through CShowHideTitleBar, a font face from CABaseForm.FontType at
 * 8.25 points, and an icon loaded from the form's resources. Dispose releases the designer
 * container and then hands off to the base form.
 */
using System.Windows.Forms;

namespace Components.CForm
{
    public class CPanelForm : Components.CForm.CABaseForm
    {
        #region * Мемберы *

        /// <summary>
        /// Требуемая переменная конструктора.
        /// </summary>
        #endregion
        private System.ComponentModel.IContainer components = null;

        #region ** Конструктор **
        public CPanelForm()
        {
            InitializeComponent();
        }
        #endregion

        #region ** Деструктор **
        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CPanelForm));
            this.SuspendLayout();
            // 
            // CPanelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 664);
            this.CShowHideTitleBar = true;
            this.Font = new System.Drawing.Font(CABaseForm.FontType, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CPanelForm";
            this.Text = "CPanelForm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
