/*
 * Shows localized message dialogs for API errors and coded GUI messages, and a modal wait dialog.
 * Both ShowAPIMsg overloads and ShowGUIMsg only pick an icon and hand the code to DisplayMessage,
 * which looks up the text, fills in the values, shows the dialog modally and returns its result.
 * The static MessageDlg is shared by every call: each new message replaces and disposes the
 * previous dialog. Once the dialog closes, CUMA.IsExit is checked, so a session that ended during
 * the message closes the windows.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Wrapper;

namespace UMA
{
    /// <summary>
    /// Singleton that shows localized message dialogs. Only the most recent MessageDialog is kept in
    /// MessageDlg.
    /// </summary>
    public class ErrorHandler
    {
        #region Attribute
        /// <summary>
        /// These prefixes are compared with the first character of the message code in ShowGUIMsg.
        /// </summary>
        private const string GUI_ERROR = "G";
        private const string GUI_WARNING = "W";
        private const string GUI_INFORMATION = "I";
        /// <summary>
        /// Has the same signature as DisplayMessage, so Invoke can run DisplayMessage again on the
        /// thread that owns MessageDlg.
        /// </summary>
        private delegate DialogResult SetMsgDlg(MessageBoxIcon icon, String code, MessageBoxButtons buttons, params String[] values);
        private static ErrorHandler m_Instance = null;
        public static MessageDialog MessageDlg = null;
        #endregion

        #region Property
        public static ErrorHandler Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new ErrorHandler();
                }
                return m_Instance;
            }
        }
        #endregion
        #region Constructor
        private ErrorHandler()
        {
        }
        #endregion
        #region Methods
        public void ShowAPIMsg(API_errSetInfo errInfo)
        {
            switch (errInfo.kind)
            {
                // Kind 87 is shown with a warning icon. Every other kind is shown as an error.
                case 87:
                    {
                        DisplayMessage(MessageBoxIcon.Warning, UMACommon.GetErrorCode(errInfo), MessageBoxButtons.OK);
                        break;
                    }
                default:
                    {
                        DisplayMessage(MessageBoxIcon.Error, UMACommon.GetErrorCode(errInfo), MessageBoxButtons.OK);
                        break;
                    }
            }
        }

        public void ShowAPIMsg(API_errInfo errInfo)
        {
            switch (errInfo.kind)
            {
                case 87:
                    {
                        DisplayMessage(MessageBoxIcon.Warning, UMACommon.GetErrorCode(errInfo), MessageBoxButtons.OK);
                        break;
                    }
                default:
                    {
                        DisplayMessage(MessageBoxIcon.Error, UMACommon.GetErrorCode(errInfo), MessageBoxButtons.OK);
                        break;
                    }
            }
        }

        public void ShowGUIMsg(String code, params String[] values)
        {
            this.ShowGUIMsg(code, MessageBoxButtons.OK, values);
        }
        /// <summary>
        /// The first letter of the code picks the icon: "G" error, "W" warning, "I" information.
        /// Any other prefix falls back to an error icon and the values are not substituted.
        /// </summary>
        public DialogResult ShowGUIMsg(String code, MessageBoxButtons buttons, params String[] values)
        {
            // An empty code makes Substring throw, and a null code throws as well, so callers must
            // pass a code of at least one character.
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
            // When the current dialog belongs to another thread, the whole call runs again on that
            // thread. The caller blocks until that dialog closes and then gets its DialogResult.
            if (MessageDlg != null && MessageDlg.InvokeRequired)
            {
                return (DialogResult)MessageDlg.Invoke(new SetMsgDlg(DisplayMessage), icon, code, buttons, values);
            }
            else
            {
                // The previous dialog is disposed before it is replaced, so only one MessageDialog
                // is alive at a time.
                if (MessageDlg != null)
                    MessageDlg.Dispose();
                MessageDlg = new MessageDialog();
                switch (icon)
                {
                    case MessageBoxIcon.Error:
                        MessageDlg.BackgroundImage = Properties.Resources.error;
                        break;
                    case MessageBoxIcon.Information:
                        MessageDlg.BackgroundImage = Properties.Resources.info;
                        break;
                    case MessageBoxIcon.Warning:
                        MessageDlg.BackgroundImage = Properties.Resources.warning;
                        break;
                }

                MessageDlg.AddButtons(buttons);
                StringBuilder strMsg = new StringBuilder(LanguageHelper.GetMessage(code));

                if (values != null)
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        // The placeholder for each value is Define.MsgDlgParam followed by its
                        // index. For example, values {"A","B"} put A in place of the marker with 0
                        // and B in place of the marker with 1, at every occurrence.
                        strMsg = strMsg.Replace(Define.MsgDlgParam + i, values[i]);
                    }
                }
                MessageDlg.Message = strMsg.ToString();
                // Blocks until the user closes the dialog, and only then is the exit flag checked.
                DialogResult result = MessageDlg.ShowDialog();
                // The session ended while the message was open (CUMA.AppInactive).
                if (CUMA.IsExit)
                {
                    CUMA.CloseWindows();
                }
                return result;
            }
        }

        public Boolean ShowWaitDialog(Define.CheckCondition checkCondition, int duration, String code)
        {
            // With a positive duration, the condition is tested once first, and if it already
            // holds, no dialog is shown. With a duration of zero or less, the dialog is always
            // shown.
            if (duration > 0 && checkCondition() == true)
                return true;
            WaitDialog waitDlg = new WaitDialog(checkCondition, duration);

            waitDlg.BackgroundImage = Properties.Resources.info;
            waitDlg.Message = LanguageHelper.GetMessage(code);
            // The result is true only when the wait dialog ends with OK. The dialog is disposed
            // straight after, because it is not kept anywhere.
            Boolean blRet = waitDlg.ShowDialog() == DialogResult.OK;
            waitDlg.Dispose();
            return blRet;
        }
        #endregion

    }
}
