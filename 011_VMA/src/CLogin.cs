/*
 * Login window that validates the IP address, mailbox number and password, logs in through
 * CWrapperClass.VMAPI_Login, and saves the connection settings. The constructor lays the controls
 * out to fit the localized text and fills them from the saved settings, taking the saved password
 * in automatic mode. After a successful login through the button, this window closes and the main
 * CVMA window opens. m_bIsLogin decides what closing the window means: until a login succeeds,
 * FormClosed ends the application thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Wrapper;


namespace VMA
{
    public class CLogin : Form
    {
        #region MEMBERS
        const int LOGIN_MARGIN =20;
        /// <summary>
        /// Password passed to VMAPI_Login. btnLogin_Click copies it from the password box, while
        /// SetCtrlData preloads the saved one in automatic mode.
        /// </summary>
        private String m_strPass = "";
        private bool m_bIsLogin;
        private CVMA frm_VMA;

        #endregion

        #region CONSTRUCTORS/DESTRUCTOR
        public CLogin( )
        {

            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            //VarInitialization
            m_bIsLogin = false;

            InitializeComponent();
            CLanguageHelper.InitializeLanguage(this);
            InitializeControl();
            SetCtrlData();

            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
        }
        #endregion

        #region EVENT HANDLERS
        private void InitializeControl()
        {
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            SuspendLayout();
            Control[,] gridControls = new Control[3, 2];
            gridControls[0, 0] = lblIPAdd;
            gridControls[0, 1] = txtIPTxtBox;
            gridControls[1, 0] = lblMailboxNum;
            gridControls[1, 1] = txtMailboxNum;
            gridControls[2, 0] = lblPwd;
            gridControls[2, 1] = txtPwd;
            CLayoutManager.GridLayout(gridControls);

            // Keeps a right margin equal to the labels' left margin: a text box ending at 300 with
            // labels at 23 needs a client width of 323.
            int formWidth = this.txtIPTxtBox.Right + lblIPAdd.Left;
            if (formWidth>this.ClientRectangle.Width)
            {
                this.ClientSize = new Size(this.txtIPTxtBox.Right + lblIPAdd.Left, this.ClientSize.Height);
            }
            // The checkbox is centred alone. The two buttons then get one common width before they
            // are centred together, because SetCenter uses the widths already set.
            CLayoutManager.SetCenter(this, chkLogin);
            CLayoutManager.SetWidth(btnLogin, btnQuit);
            CLayoutManager.SetCenter(this, btnLogin, btnQuit);

            ResumeLayout(false);
            PerformLayout();
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
        }
        private void SetCtrlData()
        {
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            String strIP, strMailboxNum, strPass;

            CCommon.GetInstance.ReadSetting(out strIP,
                           out strMailboxNum,
                           out strPass);

            txtIPTxtBox.Text = strIP;
            txtMailboxNum.Text = strMailboxNum;
            // In automatic mode the saved password is kept for Login but is not shown in the
            // password box.
            if (CCommon.GetInstance.GetLoginMode() == CDefine.loginMode.Automatic)
            {
                m_strPass = strPass;
                chkLogin.Checked = true;
            }
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");

        }
        private void btnQuit_Click(object sender, EventArgs e)
        {
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            this.Close();

            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");

            // Because no login has succeeded, CLogin_FormClosed has already ended the thread
            // during Close, and this call ends it as well.
            Application.ExitThread();
        }
        private void btnLogin_Click(object sender, EventArgs e)
        {

            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            m_strPass = txtPwd.Text.Trim();

            bool bCapacityWarning = false;
            // m_bIsLogin is set before Close so that CLogin_FormClosed does not end the thread.
            // The main window is created only after this one closes, and it is shown only if
            // CVMA.m_bExit is not set once it is built.
            if (Login(ref bCapacityWarning)==0)
            {
                m_bIsLogin = true;
                this.Close();

                frm_VMA = new CVMA();
                if (bCapacityWarning)
                {
                    CErrorHandler.Instance.ShowGUIMsg("W000001");
                }

                if (!CVMA.m_bExit)
                {
                    frm_VMA.Show();
                }
                
            }
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");

        }

        /// <summary>
        /// Returns 0 on success. A validation failure, a refused login or a failed save returns
        /// nonzero. bCapacityWarning is written only after the server accepts the login.
        /// </summary>
        public int Login(ref bool bCapacityWarning)
       {
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            

            int ret = -1;

            API_LanInfo info = new API_LanInfo();
            // Fixed 20-character buffer for the address. Shorter text leaves the rest as '\0', and
            // text longer than 20 characters makes CopyTo throw.
            info.IpAddress = new char[LOGIN_MARGIN];

            txtIPTxtBox.Text.ToCharArray().CopyTo(info.IpAddress, 0);
            String strLogoutTimer; 
            String strDataPasswd;
            String strSaveFilePath;

            
            CCommon.GetInstance.ReadSetting(out strLogoutTimer,
                out strDataPasswd, out strSaveFilePath);
            

            // The port is fixed and is not read from the settings.
            info.PortNo = 20000;

            String strMbx = txtMailboxNum.Text.Trim();
            string isAuto = "0";
            if (chkLogin.Checked)
                isAuto = "1";
            StringBuilder oldDataPasswd = new StringBuilder();
            API_errInfo errInfo = new API_errInfo();
            Byte ungrpMsgCnt = 0, operMode = 0, capacityWarning = 0;

            ///checking common errors.
            if (!CCommon.IsValidIPAddress(txtIPTxtBox.Text))
            {
                // Checks run in order: address, then mailbox, then password. The first failure
                // shows its own code and returns -1 without contacting the server.
                CErrorHandler.Instance.ShowGUIMsg("G003001");

                CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:G003001");
                return ret;
            }
            if (!CCommon.IsValidMailboxNumber(txtMailboxNum.Text.Trim()))
            {
                CErrorHandler.Instance.ShowGUIMsg("G003002");

                CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:G003002");
                return ret;
            }
            if (!CCommon.IsValidPassword(txtPwd.Text.Trim()))
            {
                CErrorHandler.Instance.ShowGUIMsg("G003003");

                CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:G003003");
                return ret;
            }
            //End Checking common error

            ret = CWrapperClass.VMAPI_Login(info, strMbx, m_strPass,
                out ungrpMsgCnt, out capacityWarning, out operMode, ref errInfo);
            // A login is accepted only with result 0 and operating mode 33. With result 0 but
            // another mode, -1 is returned, so callers still see a failure.
            if (ret != 0 || operMode != 33)
            {
                CErrorHandler.Instance.ShowAPIMsg(errInfo);

                CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + CCommon.GetErrorCode(errInfo));

                // For error code 12294 the VMA_Login notification is sent and the window is
                // closed. Without a prior successful login, that close also ends the thread.
                if (errInfo.errorCode == 12294u)
                {
                    CWinMsg.SendNotifyMessage("VMA_Login", this.Handle);
                    this.Close();
                }
                return (ret != 0) ? ret : -1;
            }
            if (capacityWarning == 1)
            {
                bCapacityWarning = true;
            }
            else
            {
                bCapacityWarning = false;
            }


            ///saving the ip address and mailbox number and password in ini file
            if (m_strPass.Length == 0)
            {
                // An empty password is saved as the literal "NULL", so the stored field is never
                // empty.
                oldDataPasswd = oldDataPasswd.Append(CDefine.NULL);
            }
            else
            {
                oldDataPasswd = oldDataPasswd.Append(m_strPass);
            }
  
            // Saves the auto-login flag ("1" when checked, "0" otherwise), the address, the
            // mailbox and the password. The last two fields are written empty.
            if (CCommon.GetInstance.WriteSetting(isAuto, txtIPTxtBox.Text, strMbx, oldDataPasswd.ToString()
                , "", "") == -1)
            {
                // A failed save logs the session out again, and the login counts as failed.
                ret = CWrapperClass.VMAPI_Logout(ref errInfo);

                CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + CCommon.GetErrorCode(errInfo));
                return -1;
            }
            // Logged in: closing the form now (as the automatic login in CProgram does) must not
            // end the thread.
            m_bIsLogin = true;
            CWinMsg.SendNotifyMessage("VMA_Login", this.Handle);


            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");

            return ret;
        }
        private void NumberBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Rejects every typed character that CCommon.IsNumber refuses. The mailbox and
            // password boxes share these three handlers.
            e.Handled = !CCommon.IsNumber(e.KeyChar);
        }
        private void NumberBox_KeyDown(object sender, KeyEventArgs e)
        {
            // A Ctrl+V paste is suppressed when the clipboard text fails CCommon.IsDigitInput.
            if (e.Control && e.KeyCode == Keys.V)
                if (Clipboard.ContainsText())
                {
                    // if paste text doesn't contain digit.
                    e.SuppressKeyPress = !CCommon.IsDigitInput(Clipboard.GetText());
                }
        }
        private void NumberBox_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click clears clipboard text that fails CCommon.IsDigitInput, so the context
            // menu's Paste has nothing to insert. The clipboard contents are lost.
            if (e.Button == MouseButtons.Right
                && Clipboard.ContainsText()
                && !CCommon.IsDigitInput(Clipboard.GetText()))
            {
                Clipboard.Clear();
            }
        }
        private void CLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            // Closing without a successful login ends the application thread, whether by Quit,
            // Escape (the cancel button) or the window's close box.
            if (!m_bIsLogin)
            {

                CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
                Application.ExitThread();

            }
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");

        }
        #endregion

        #region DESIGNER
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblIPAdd;
        private System.Windows.Forms.Label lblMailboxNum;
        private System.Windows.Forms.Label lblPwd;
        private System.Windows.Forms.TextBox txtMailboxNum;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.CheckBox chkLogin;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnQuit;
        private CIPTextBox txtIPTxtBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CLogin));
            this.lblIPAdd = new System.Windows.Forms.Label();
            this.lblMailboxNum = new System.Windows.Forms.Label();
            this.lblPwd = new System.Windows.Forms.Label();
            this.txtMailboxNum = new System.Windows.Forms.TextBox();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.chkLogin = new System.Windows.Forms.CheckBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnQuit = new System.Windows.Forms.Button();
            this.txtIPTxtBox = new CIPTextBox();
            this.SuspendLayout();
            // 
            // lblIPAdd
            // 
            this.lblIPAdd.Location = new System.Drawing.Point(23, 32);
            this.lblIPAdd.Name = "lblIPAdd";
            this.lblIPAdd.Size = new System.Drawing.Size(95, 13);
            this.lblIPAdd.TabIndex = 0;
            this.lblIPAdd.Text = "IP Address of VM: ";
            // 
            // lblMailboxNum
            // 
            this.lblMailboxNum.Location = new System.Drawing.Point(23, 64);
            this.lblMailboxNum.Name = "lblMailboxNum";
            this.lblMailboxNum.Size = new System.Drawing.Size(89, 13);
            this.lblMailboxNum.TabIndex = 2;
            this.lblMailboxNum.Text = "Mailbox Number: ";
            // 
            // lblPwd
            // 
            this.lblPwd.Location = new System.Drawing.Point(23, 96);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(113, 13);
            this.lblPwd.TabIndex = 4;
            this.lblPwd.Text = "Password of Mailbox:  ";
            // 
            // txtMailboxNum
            // 
            this.txtMailboxNum.Location = new System.Drawing.Point(140, 61);
            this.txtMailboxNum.MaxLength = 8;
            this.txtMailboxNum.Name = "txtMailboxNum";
            this.txtMailboxNum.Size = new System.Drawing.Size(153, 20);
            this.txtMailboxNum.TabIndex = 3;
            this.txtMailboxNum.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NumberBox_MouseDown);
            this.txtMailboxNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumberBox_KeyPress);
            this.txtMailboxNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NumberBox_KeyDown);
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(140, 93);
            this.txtPwd.MaxLength = 16;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(153, 20);
            this.txtPwd.TabIndex = 5;
            this.txtPwd.UseSystemPasswordChar = true;
            this.txtPwd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NumberBox_MouseDown);
            this.txtPwd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumberBox_KeyPress);
            this.txtPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NumberBox_KeyDown);
            // 
            // chkLogin
            // 
            this.chkLogin.AutoSize = true;
            this.chkLogin.Location = new System.Drawing.Point(102, 125);
            this.chkLogin.Name = "chkLogin";
            this.chkLogin.Size = new System.Drawing.Size(113, 17);
            this.chkLogin.TabIndex = 6;
            this.chkLogin.Text = "Automatically login";
            this.chkLogin.UseVisualStyleBackColor = true;
            // 
            // btnLogin
            // 
            this.btnLogin.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnLogin.Location = new System.Drawing.Point(73, 156);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(75, 23);
            this.btnLogin.TabIndex = 7;
            this.btnLogin.Text = "Login";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnQuit.Location = new System.Drawing.Point(169, 156);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(75, 23);
            this.btnQuit.TabIndex = 8;
            this.btnQuit.Text = "Quit";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // txtIPTxtBox
            // 
            this.txtIPTxtBox.BackColor = System.Drawing.Color.Transparent;
            this.txtIPTxtBox.Location = new System.Drawing.Point(140, 28);
            this.txtIPTxtBox.Name = "txtIPTxtBox";
            this.txtIPTxtBox.Size = new System.Drawing.Size(155, 24);
            this.txtIPTxtBox.TabIndex = 1;
            // 
            // CLogin
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnQuit;
            this.ClientSize = new System.Drawing.Size(317, 199);
            this.Controls.Add(this.txtIPTxtBox);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.chkLogin);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.txtMailboxNum);
            this.Controls.Add(this.lblPwd);
            this.Controls.Add(this.lblMailboxNum);
            this.Controls.Add(this.lblIPAdd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Voice Mail Assistant";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CLogin_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
