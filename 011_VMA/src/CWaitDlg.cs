/*
 * Modal wait dialog. A one-second timer, started in the constructor, checks the caller's condition
 * and closes the dialog with OK once it holds, or with Abort after the given number of seconds.
 * The user cannot close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VMA
{
    public class CWaitDlg : CMsgDlg
    {
        private int m_iDuration;
        private DateTime m_StartTime;
        private CDefine.CheckCondition m_dCheckCondition;
        private System.Windows.Forms.Timer tmrWait;
        private System.ComponentModel.IContainer components;

        private const int WM_CLOSE = 0x0010;
        public CWaitDlg(CDefine.CheckCondition checkCondition, int duration)
        {
            InitializeComponent();
            CLanguageHelper.InitializeLanguage(this);
            m_dCheckCondition = checkCondition;
            m_iDuration = duration;

            m_StartTime = DateTime.Now;
            tmrWait.Start();
        }

        #region METOHD
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Dropping WM_CLOSE blocks the system close command, such as Alt+F4.
            if (m.Msg == CWaitDlg.WM_CLOSE) //close message
                return;

            base.WndProc(ref m); 
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrWait = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tmrWait
            // 
            this.tmrWait.Interval = 1000;
            this.tmrWait.Tick += new System.EventHandler(this.tmrWait_Tick);
            // 
            // CWaitDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(364, 120);
            this.ControlBox = false;
            this.Name = "CWaitDlg";
            this.ResumeLayout(false);
        }
        #endregion
        #region EVENT HANDLER
        private void tmrWait_Tick(object sender, EventArgs e)
        {
            if (m_dCheckCondition())
            {
                tmrWait.Stop();
                // Setting DialogResult is what ends ShowDialog, since WndProc drops the WM_CLOSE
                // that Close sends.
                DialogResult = DialogResult.OK;
                this.Close();
            }
            else if(DateTime.Now.Subtract(m_StartTime) >= TimeSpan.FromSeconds(m_iDuration))
            {

                // With duration 0 the first tick ends the wait: OK if the condition holds,
                // otherwise Abort.
                tmrWait.Stop();
                DialogResult = DialogResult.Abort;
                this.Close();
            }
        }
        #endregion
    }
}
