/*
 * Shows coded messages in a custom dialog, choosing the icon from an API error kind or from the
 * first letter of a GUI code. Both paths end in DisplayMessage, which looks up the localized text
 * for the code, substitutes the PARAMn placeholders and shows a new CMsgDlg modally, returning the
 * pressed button. The handler is a single instance created on first use. The last dialog stays in
 * the shared static m_MsgDlg, which also routes calls from other threads. ShowWaitDialog shows a
 * CWaitDlg instead.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Wrapper;
namespace VMA
{
    public class CErrorHandler
    {
        #region Attribute
        private const string GUI_ERROR = "G";
        private const string GUI_WARNING = "W";
        private const string GUI_INFORMATION = "I";
        /// <summary>
        /// Codes of the password change on the options page.
        /// </summary>
        public const string E_PASSWORD_LENGTH = "G003004";
        public const string E_VERIFYPASSWORD = "G003005";
        public const string I_CHANGEPASSWORD_SUCCESS = "I003001";
        private delegate DialogResult SetMsgDlg(MessageBoxIcon icon, String code, MessageBoxButtons buttons, params String[] values);
        private static CErrorHandler m_Instance = null;
        /// <summary>
        /// Most recently shown dialog. DisplayMessage disposes it before creating the next one, and
        /// uses it to find the thread that owns the dialogs.
        /// </summary>
        public static CMsgDlg m_MsgDlg = null;
        #endregion

        #region Property
        public static CErrorHandler Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new CErrorHandler();
                }
                return m_Instance;
            }
        }
        #endregion
        #region Constructor
        private CErrorHandler()
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// Kind 87 gets a warning icon, and every other kind, 69 included, gets an error icon. The
        /// text comes from the code that CCommon.GetErrorCode builds from errInfo.
        /// </summary>
        public void ShowAPIMsg(API_errSetInfo errInfo)
        {
            switch (errInfo.kind)
            {
                case 69:
                    {
                        DisplayMessage(MessageBoxIcon.Error, CCommon.GetErrorCode(errInfo), MessageBoxButtons.OK);
                        break;
                    }
                case 87:
                    {
                        DisplayMessage(MessageBoxIcon.Warning, CCommon.GetErrorCode(errInfo), MessageBoxButtons.OK);
                        break;
                    }
                default:
                    {
                        DisplayMessage(MessageBoxIcon.Error, CCommon.GetErrorCode(errInfo), MessageBoxButtons.OK);
                        break;
                    }
            }
        }


        public void ShowAPIMsg(API_errInfo errInfo)
        {
            switch (errInfo.kind)
            {
                case 69:
                    {
                        DisplayMessage(MessageBoxIcon.Error, CCommon.GetErrorCode(errInfo), MessageBoxButtons.OK);
                        break;
                    }
                case 87:
                    {
                        DisplayMessage(MessageBoxIcon.Warning, CCommon.GetErrorCode(errInfo), MessageBoxButtons.OK);
                        break;
                    }
                default:
                    {
                        DisplayMessage(MessageBoxIcon.Error, CCommon.GetErrorCode(errInfo), MessageBoxButtons.OK);
                        break;
                    }
            }
        }

        public void ShowGUIMsg(String code, params String[] values)
        {
            this.ShowGUIMsg(code, MessageBoxButtons.OK, values);
        }
        /// <summary>
        /// The icon follows the code's first letter, so "W000001" shows as a warning, and a code
        /// starting with any other letter shows with the error icon. An empty code makes Substring
        /// throw. Returns the button the user pressed.
        /// </summary>
        public DialogResult ShowGUIMsg(String code, MessageBoxButtons buttons, params String[] values)
        {
            switch (code.Substring(0, 1))
            {
                case GUI_ERROR:
                    {
                        return DisplayMessage(MessageBoxIcon.Error, code, buttons, values);
                    }
                case GUI_WARNING:
                    {
                        return DisplayMessage(MessageBoxIcon.Warning, code, buttons, values);
                    }
                case GUI_INFORMATION:
                    {
                        return DisplayMessage(MessageBoxIcon.Information, code, buttons, values);
                    }
            }
            return DisplayMessage(MessageBoxIcon.Error, code, buttons);
        }

        private DialogResult DisplayMessage(MessageBoxIcon icon, String code, MessageBoxButtons buttons, params String[] values)
        {
            // A call from a thread other than the one that created the last dialog is re-run on
            // that thread through Invoke, and its result is passed back. With no earlier dialog
            // there is nothing to marshal to, so the dialog is built on the calling thread.
            if (m_MsgDlg != null && m_MsgDlg.InvokeRequired)
            {
                return (DialogResult)m_MsgDlg.Invoke(new SetMsgDlg(DisplayMessage), icon, code, buttons, values);
            }
            else
            {
                // Each message gets a new dialog, and the previous one is disposed first, so only
                // one is held at a time.
                if (m_MsgDlg != null)
                    m_MsgDlg.Dispose();
                m_MsgDlg = new CMsgDlg();
                switch (icon)
                {
                    case MessageBoxIcon.Error:
                        m_MsgDlg.BackgroundImage = Properties.Resources.error;
                        break;
                    case MessageBoxIcon.Information:
                        m_MsgDlg.BackgroundImage = Properties.Resources.info;
                        break;
                    case MessageBoxIcon.Warning:
                        m_MsgDlg.BackgroundImage = Properties.Resources.warning;
                        break;
                }

                m_MsgDlg.AddButtons(buttons);
                StringBuilder strMsg = new StringBuilder(CLanguageHelper.GetMessage(code));

                // Placeholders are numbered from zero: with values {"123"}, each "PARAM0" in the
                // text becomes "123".
                if (values != null)
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        strMsg = strMsg.Replace(CDefine.PARAM + i, values[i]);
                    }
                }
                m_MsgDlg.Message = strMsg.ToString();
               return  m_MsgDlg.ShowDialog();
            }
        }



        /// <summary>
        /// Returns true only when the condition holds before the dialog times out. With a positive
        /// duration, a condition that already holds returns at once and nothing is shown. Otherwise
        /// the dialog checks the condition once a second until it holds (OK) or duration seconds
        /// pass (Abort).
        /// </summary>
        public Boolean ShowWaitDialog(CDefine.CheckCondition checkCondition, int duration, String code)
        {
            if (duration > 0 && checkCondition() == true)
                return true;
            CWaitDlg waitDlg = new CWaitDlg(checkCondition, duration);

            waitDlg.BackgroundImage = Properties.Resources.info;
            waitDlg.Message = CLanguageHelper.GetMessage(code);
            Boolean blRet = waitDlg.ShowDialog() == DialogResult.OK;
            waitDlg.Dispose();
            return blRet;
        }
        #endregion

    }
}
