/*
 * Modal dialog that shows progress while a caller-supplied delegate processes lists of messages.
 * The constructor registers UpdateProgressBar as the wrapper's progress callback and shows the
 * first "message n of total" label; ShowProgressBar then starts a timer and opens the dialog, and
 * the first tick runs the delegate and closes the dialog with OK or Cancel from its result. The
 * Cancel button and the window's close command set m_bClose, which GetCancelFlag exposes and the
 * FormClosing handler acts on by calling VMAPI_SetAPIParam with CANCEL_FLAG.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using VMA.Properties;

namespace VMA
{
	/// <summary>
	/// Progress dialog shown while a list of messages is processed.
	/// </summary>
	public class CProgressBar : CMsgDlg
	{
        #region member variables
        /// <summary>
        /// WM_SYSCOMMAND with SC_CLOSE (set in the constructor) is the Win32 close command from the
        /// title bar or Alt+F4.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x112;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Timer m_Timer;

        private IntPtr SC_CLOSE;
		/// <summary>
		/// Set by the Cancel button or the close command, and cleared again when FormClosing
		/// handles it.
		/// </summary>
		private bool m_bClose = false;
		private int m_iTotalMsg = 0;
		private int m_iCurMsg = 0;
		/// <summary>
		/// Held in a field so the delegate object stays referenced for as long as the dialog lives
		/// after it is handed to the wrapper.
		/// </summary>
		private Wrapper.CWrapperClass.SetCallBackProgressDelegate m_dProgress = null;
		private ArrayList m_aMsg;
		private ArrayList m_aFileName;
		private ArrayList m_aIsChild;
		private CDefine.CheckProgress m_del;
        private CVMA.ProgressIndex m_ProgressIndex = null;
        #endregion

        #region initialize function
		/// <summary>
		/// components owns m_Timer, so disposing it also disposes the timer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.m_Timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(40, 10);
			this.lblMessage.Size = new System.Drawing.Size(280, 30);
			this.lblMessage.Text = "";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// progressBar1
			// 
			this.progressBar1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.progressBar1.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.progressBar1.Location = new System.Drawing.Point(40, 50);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(290, 10);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBar1.TabIndex = 2;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(145, 85);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnProgress_Click);
			// 
			// m_Timer
			// 
			this.m_Timer.Tick += new System.EventHandler(this.TimerTick);
			// 
			// CProgressBar
			// 
			this.AcceptButton = this.btnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackgroundImage = Resources.empty;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(364, 120);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.progressBar1);
			this.KeyPreview = true;
			this.Name = "CProgressBar";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Controls.SetChildIndex(this.progressBar1, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.lblMessage, 0);
			this.ResumeLayout(false);
		}

		public CProgressBar(Form vma, ArrayList argAlMsg, ArrayList argAlFileName, ArrayList argAlIsChild )
		{
			CTracer.WriteLine( this.GetType( ), MethodBase.GetCurrentMethod(  ).Name + ":START" );

			InitializeComponent();
			// Cancel only runs btnProgress_Click, which marks the cancel before it closes the
			// dialog (as Cancel): Mono closes a dialog as soon as a button sets its DialogResult,
			// before the Click handler runs, and the cancel would not reach the API.
			btnCancel.DialogResult = DialogResult.None;

            // Initialize Language
            CLanguageHelper.InitializeLanguage(this);

            // Layout for the message
            CLayoutManager.SetWidth(btnCancel);
            CLayoutManager.SetCenter(this, btnCancel);

            SC_CLOSE = (IntPtr)0xF060;
			
			m_iTotalMsg = argAlMsg.Count;
            // vma must be a CVMA, or the cast throws; its progress index supplies the label
            // numbers when m_bExportMsg is set.
            m_ProgressIndex = ((CVMA)vma).m_ProgressIndex;
            UpdateProgressLabel();
			
			m_dProgress = new Wrapper.CWrapperClass.SetCallBackProgressDelegate( UpdateProgressBar );
			Wrapper.CWrapperClass.VMAPI_SetCallbackProcessMsg( m_dProgress );

			this.FormClosing += new FormClosingEventHandler(CProgressBar_FormClosing);
			
			// Centers the dialog over vma: with vma at Left 100 and Width 800 and a 380-wide
			// dialog, Left is 100 + 400 - 190 = 310.
			this.Location = new Point( vma.Left + vma.Width / 2 - this.Width / 2, vma.Top + vma.Height / 2 - this.Height / 2 );

			m_aMsg = argAlMsg;
			m_aFileName = argAlFileName;
			m_aIsChild = argAlIsChild;
			CTracer.WriteLine( this.GetType( ), MethodBase.GetCurrentMethod(  ).Name + ":END" );
		}
        #endregion

        #region functions
        public bool ShowProgressBar(CDefine.CheckProgress del)
		{
			CTracer.WriteLine( this.GetType( ), MethodBase.GetCurrentMethod(  ).Name + ":START" );
						
			m_del = del;
			// The work is deferred to the timer's first tick so that it starts only once
			// ShowDialog's modal loop is running.
			m_Timer.Start();

			CTracer.WriteLine( this.GetType( ), MethodBase.GetCurrentMethod(  ).Name + ":END" );

			// True only when the delegate returned true; a cancel or a false result gives false.
			return ( this.ShowDialog(  ) == DialogResult.OK );
		}

		#region Event handler
		private void CProgressBar_FormClosing(object sender, FormClosingEventArgs e)
		{
			CTracer.WriteLine( this.GetType( ), MethodBase.GetCurrentMethod(  ).Name + ":START" );

            int iBoard = (int)Cst.VMAPI_PARAM.CANCEL_FLAG;
            int iFlag = 0;	// 0 --> OFF; 
			Wrapper.API_errInfo errInfo = new Wrapper.API_errInfo();

			// Only a close started by Cancel or the close command calls VMAPI_SetAPIParam; a close
			// from TimerTick after the work has finished skips it.
			if(m_bClose)
			{
				m_bClose = false;
                if (Wrapper.CWrapperClass.VMAPI_SetAPIParam(iBoard, iFlag, ref errInfo) != 0)
                {
                    CErrorHandler.Instance.ShowAPIMsg(errInfo);
					CTracer.WriteLine( this.GetType( ), MethodBase.GetCurrentMethod(  ).Name + ":FAILED:ErrorCode:" + CCommon.GetErrorCode(errInfo));
					return;
				}
			}

			CTracer.WriteLine( this.GetType( ), MethodBase.GetCurrentMethod(  ).Name + ":END" );
		}

		private void btnProgress_Click(object sender, EventArgs e)
		{
			CTracer.WriteLine( this.GetType( ), MethodBase.GetCurrentMethod(  ).Name + ":START" );
			m_bClose = true;
			this.Close();
			CTracer.WriteLine( this.GetType( ), MethodBase.GetCurrentMethod(  ).Name + ":END" );
		}
		#endregion
				
		protected override void WndProc(ref Message m)
		{
			if(m.Msg == WM_SYSCOMMAND && m.WParam == SC_CLOSE)
			{
				m_bClose = true;
			}
			base.WndProc (ref m);
		}

		public void UpdateProgressBar( int lparam, int iValue)
		{
			CTracer.WriteLine( this.GetType( ), MethodBase.GetCurrentMethod(  ).Name + ":START" );

			if (progressBar1.InvokeRequired)
			{
				// Calls from another thread are re-run on the progress bar's thread through Invoke
				// with the same arguments.
				progressBar1.Invoke( new Action<int, int>( UpdateProgressBar ), lparam, iValue );
			} 
			else 
			{
				// iValue has to lie between the bar's Minimum and Maximum, which are left at their
				// defaults.
				progressBar1.Value = iValue;

				if(iValue == progressBar1.Maximum)
				{
					// Reaching the maximum advances the label: with three messages the constructor
					// shows 1 of 3, and successive maxima show 2 of 3 and then 3 of 3; a further
					// maximum changes nothing, since m_iCurMsg is then 3.
					UpdateProgressLabel();
				}

				// Pumps pending window messages so the dialog repaints and can take a Cancel click
				// while progress is being reported.
				Application.DoEvents();
			}
			CTracer.WriteLine( this.GetType( ), MethodBase.GetCurrentMethod(  ).Name + ":END" );
		}

		private void UpdateProgressLabel()
		{
			CTracer.WriteLine( this.GetType( ), MethodBase.GetCurrentMethod(  ).Name + ":START" );

			if (lblMessage.InvokeRequired)
			{
				lblMessage.Invoke( new MethodInvoker( UpdateProgressLabel ) );
			} 
			else 
			{
				if( m_iCurMsg < m_iTotalMsg )
				{
					StringBuilder msg = new StringBuilder(CLanguageHelper.GetMessage("IA00001"));
                    // With m_bExportMsg the numbers come from the shared progress index, but
                    // m_iCurMsg still counts the updates and still limits them to m_iTotalMsg.
                    if (m_ProgressIndex.m_bExportMsg)
                    {
                        msg.Replace("PARAM" + 0.ToString(), (m_ProgressIndex.m_iCurrentMsg + 1).ToString());
                        msg.Replace("PARAM" + 1.ToString(), m_ProgressIndex.m_iTotalMsg.ToString());
                    }
                    else
                    {
                        msg.Replace("PARAM" + 0.ToString(), (m_iCurMsg + 1).ToString());
                        msg.Replace("PARAM" + 1.ToString(), m_iTotalMsg.ToString());
                    }
					lblMessage.Text = msg.ToString();
					m_iCurMsg++;
				}
			}

			CTracer.WriteLine( this.GetType( ), MethodBase.GetCurrentMethod(  ).Name + ":END" );
		}

		public bool GetCancelFlag()
		{
			return m_bClose;
		}

		private void TimerTick(object sender, EventArgs e)
		{
			// Stopped first so the delegate runs exactly once.
			m_Timer.Stop();

            DialogResult = m_del(m_aMsg, m_aFileName, m_aIsChild) ? DialogResult.OK : DialogResult.Cancel;
			this.Close();
		}        
        #endregion
    }
}
