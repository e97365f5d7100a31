using System;
using System.Windows.Forms;

namespace UMA
{
    /// <summary>
    /// This class is a utility for language-related processing.
    /// </summary>
    public sealed class LanguageHelper
    {
        public const string LangTagLblMsg = "lblMessage";
        public const string LangTagBtnOk = "btnOK";
        public const string LangTagBtnYes = "btnYes";
        public const string LangTagBtnNo = "btnNo";
        public const string LangTagBtnCancel = "btnCancel";
        public const string LangTagMinutes = "minutes";


        public const char CharSeparator = '|';
        public const char CharNewline = '\n';

        private const string CONTROL = "Control";
        private const string MESSAGE = "Message";
        private const string TOOLTIP = "ToolTip";
        private static ToolTip m_ToolTip;

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        private LanguageHelper()
        {
        }
        #endregion

        /// <summary>
        /// Read the text in the language file and initialize each text box, group box, label, title of form, message in dialog.
        /// 
        /// </summary>
        /// <param name="ctrl">Form that is loaded and all the children control in the form</param>
        public static void InitializeLanguage(Control ctrl)
        {
            // Text comes from the Control section, keyed by the control's Name. An empty or blank
            // entry keeps the designer text.
            if (HasText(ctrl))
            {
                string text = LanguageController.Retrieve(CONTROL, ctrl.Name);
                if (!string.IsNullOrEmpty(text.Trim()))
                {
                    ctrl.Text = text;
                }
            }

            // Children are visited whether or not the parent matched, so controls inside panels
            // are reached.
            if (ctrl.HasChildren)
            {
                foreach (Control childCtrl in ctrl.Controls)
                {
                    InitializeLanguage(childCtrl);
                }
            }
        }

        /// <summary>
        /// Search the control collection including its child controls or child controls of them,
        /// if text control is found, change the text value in new text.
        /// </summary>
        /// <param name="ctrl"></param>
        public static void Translate(Control ctrl, string oldText, string newText)
        {
            if (HasText(ctrl))
            {
                // Replace changes every occurrence and matches case-sensitively.
                if (ctrl.Text.Contains(oldText))
                {
                    ctrl.Text = ctrl.Text.Replace(oldText, newText);
                }
            }

            if (ctrl.HasChildren)
            {
                foreach (Control childCtrl in ctrl.Controls)
                {
                    Translate(childCtrl, oldText, newText);
                }
            }
        }

        public static string GetText(string key)
        {
            return LanguageController.Retrieve(CONTROL, key);
        }

        /// <summary>
        /// Check whether the control shows a text that is read from the language file.
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        private static bool HasText(Control ctrl)
        {
            // Forms and message dialogs match only as direct subclasses, and labels, buttons and
            // group boxes only by exact type. A class derived one level further is left
            // untranslated.
            return ctrl.GetType().BaseType == typeof(Form)
                || ctrl.GetType().BaseType == typeof(MessageDialog)
                || ctrl.GetType() == typeof(Label)
                || ctrl.GetType() == typeof(Button)
                || ctrl.GetType() == typeof(GroupBox);
        }

        #region Methods for Message

        /// <summary>
        /// Get the message that is corresponded with code in the
        /// language file.
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetMessage(string code)
        {
            string msg = LanguageController.Retrieve(MESSAGE, code);

            if (string.IsNullOrEmpty(msg.Trim()))
            {
                // With no entry, the text is the lblMessage text, a newline, then the code, e.g.
                // the label text followed by G000005 on the next line.
                msg = GetText(LangTagLblMsg) + CharNewline + code;
            }
            return msg;

        }
        #endregion


        /// <summary>
        /// Created on first use; every tooltip set by this class shares this one instance.
        /// </summary>
        public static ToolTip ToolTipInstance
        {
            get
            {
                if (m_ToolTip == null)
                {
                    m_ToolTip = new ToolTip();
                }
                return m_ToolTip;
            }
        }

        /// <summary>
        /// Set tool tip for all contained controls safely.
        /// </summary>
        /// <param name="ctrl"></param>
        public static void SetToolTip(Control ctrl)
        {
            if (ctrl == null) return;

            // Set tool tip recursively
            if (ctrl.HasChildren)
            {
                foreach (Control childCtrl in ctrl.Controls)
                {
                    SetToolTip(childCtrl);
                }
            }
            else
            {
                // Only button and link label are avaiable for tool tip
                if (HasToolTip(ctrl))
                {
                    string toolTip = LanguageController.Retrieve(TOOLTIP, ctrl.Name);

                    // A blank entry leaves any existing tooltip in place.
                    if (!string.IsNullOrEmpty(toolTip.Trim()))
                    {
                        ToolTipInstance.SetToolTip(ctrl, toolTip);
                    }
                }
            }
        }

        private static bool HasToolTip(Control ctrl)
        {
            return ctrl.GetType() == typeof(Button)
                || ctrl.GetType() == typeof(LinkLabel);
        }
    }

}
