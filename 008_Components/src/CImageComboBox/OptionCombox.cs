/*
 * Combo box that limits typed text to digits and the characters #, *, P and -, up to 64
 * characters. InitializeComponent sets the limit and hooks two handlers: KeyDown raises a flag,
 * and TextChanged strips other characters when that flag is set or the control has focus, then
 * moves the caret back by the number removed.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Components.CImageComboBox
{
    public class OptionCombox : CDividerCombox
    {
        #region 变量
        private bool bIsKeyDown;
        private System.ComponentModel.IContainer components;
        #endregion
        #region 窗体加载
        public OptionCombox()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Adding the control to the container lets the container dispose it together with its
        /// other components.
        /// </summary>
        public OptionCombox(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }
        #endregion
        #region 事件
        /// <summary>
        /// 文本框改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OptionCombox_TextChanged(object sender, EventArgs e)
        {
            if (bIsKeyDown || this.Focused)
            {
                // Filtering is skipped while the whole text is selected.
                if (this.Text.Length != this.SelectionLength)
                { //去除数字、#、*、P、-以外的字符
                    string str = this.Text;
                    int pos = this.SelectionStart;
                    int lenofcode = str.Length;
                    this.Text = Regex.Replace(str, @"[^0-9#*P-]", "");
                    if (lenofcode != this.Text.Length)
                    {
                        // Moves the caret back by the count removed: typing 'a' after '12' gives
                        // '12a' with the caret at 3, and the filter leaves '12' with the caret at
                        // 2.
                        pos -= lenofcode - this.Text.Length;
                    }
                    // Keeps the position from going negative when more characters were removed
                    // than stood before the caret.
                    if (pos >= 0)
                    {
                        this.SelectionStart = pos;
                    }
                    // The key flag is cleared only after a filtering pass.
                    this.bIsKeyDown = false;
                }
            }
        }
        /// <summary>
        /// 按键按下时，记录按键状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OptionCombox_KeyDown(object sender, KeyEventArgs e)
        {
            this.bIsKeyDown = true;
        }
        #endregion
        #region 释放
        /// <summary>
        /// 释放窗体资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region 窗体动态成生方法
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.MaxLength = 64;
            this.KeyDown += OptionCombox_KeyDown;
            this.TextChanged += OptionCombox_TextChanged;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
