/*
 * Static helpers that copy translated text from LanguageController onto Windows Forms controls,
 * grid headers, tree nodes, combo boxes, menus and tooltips, looked up by control name. Most
 * lookups use the Control category, while messages, tooltips and message-list data use their own
 * categories. InitializeLanguage, Translate and SetToolTip walk the control tree recursively.
 * Every setter skips a result that is blank after Trim, so a control keeps its designer text when
 * a key is missing. Until LanguageController has loaded a language, every lookup returns a single
 * space, so nothing changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Wrapper;
using VMA.Properties;

namespace VMA
{
    public class CLanguageHelper
    {
        /// <summary>
        /// Retrieverd value of combobox value item
        /// </summary>
        public const string KEY_OPE = "cmbOpKey";
        public const string KEY_ARG = "cmbValKey";
        public const string LBL_MSG = "lblMessage";

        /// <summary>
        /// Key for StatusImage data
        /// </summary>
        public const string STATUS = "status";

        /// <summary>
        /// Key for FlagImage data
        /// </summary>
        public const string COMMENT = "comment"; 
        public const string MODE = "mode"; 
        public const string XFER = "mode20";
        public const string MBX = "mbx";
        public const string MBX_DEL = "mbxDel";
        public const string NON_SUB = "nonSub";
        public const string LOGON_AND_SECURITY = "Logon_and_Security";
        public const string INCOMPLETE_CALL_HANDLING = "Incomplete_Call_Handling";
        public const string NOTIFICATION_PARAMETERS = "Notification_Parameters";
        public const string NOTIFICATION_SCHEDULE = "Notification_Schedule";
        public const string AUTO_FORWARDING = "Auto_Forwarding";
        public const string EMAIL_OPTIONS = "E-mail_Options";
        public const string PERSONAL_CUSTOM_SERVICE = "Personal_Custom_Service";
        public const string BTN_OK     = "btnOK";
        public const string BTN_YES    = "btnYes";
        public const string BTN_NO     = "btnNo";
        public const string BTN_CANCEL = "btnCancel";
        public const string MINUTES    = "minutes";

        // Separator for value and description
        public const char SEPARATOR = '|';
        /// <summary>
        /// Joins the fallback label and the code in GetMessage.
        /// </summary>
        public const char NEWLINE = '\n';

        /// <summary>
        /// Category names in the language data; LanguageController.Retrieve looks a key up inside
        /// one of these.
        /// </summary>
        private const string CONTROL = "Control";
        private const string MESSAGE = "Message";
        private const string TOOLTIP = "ToolTip";
        private const string MSGLIST = "MsgList";
        /// <summary>
        /// Created on first use by ToolTipInstance and shared by every control that gets a tooltip
        /// here.
        /// </summary>
        private static ToolTip m_ToolTip;

        /// <summary>
        /// Private constructor: the class is used only through its static members.
        /// </summary>
        private CLanguageHelper()
        {
        }

        public static void InitializeLanguage(Control ctrl)
        {
            string text;

            // Controls accepted by HasText take their Text from the Control category, keyed by
            // their Name.
            if (HasText(ctrl))
            {
                text = LanguageController.Retrieve(CONTROL, ctrl.Name);
                if (text.Trim() != string.Empty)
                {
                    ctrl.Text = text;
                }
            }
            else if (ctrl.GetType() == typeof(DataGridView) || ctrl.GetType() == typeof(CDataGridView))
            {
                // Only an exact DataGridView or CDataGridView matches, not other subclasses.
                // Headers are looked up by the column Name without its first character, so a
                // column named xStatus uses the key Status; a column Name must have at least one
                // character for Substring(1).
                for (int i = 0; i < ((DataGridView)ctrl).Columns.Count; i++)
                {
                    text = LanguageController.Retrieve(CONTROL, ((DataGridView)ctrl).Columns[i].Name.Substring(1));
                    if (text.Trim() != string.Empty)
                    {
                        ((DataGridView)ctrl).Columns[i].HeaderText = text;
                    }
                }
            }
            else if (ctrl.GetType() == typeof(TreeView))
            {
                // Only the top two levels of nodes are translated; deeper nodes keep their text.
                foreach (TreeNode node in ((TreeView)ctrl).Nodes)
                {
                    text = LanguageController.Retrieve(CONTROL, node.Name);
                    if (text.Trim() != string.Empty)
                    {
                        node.Text = text;
                    }

                    if (node.Nodes != null)
                    {
                        foreach (TreeNode subNode in node.Nodes)
                        {
                            text = LanguageController.Retrieve(CONTROL, subNode.Name);
                            if (text.Trim() != string.Empty)
                            {
                                subNode.Text = text;
                            }

                        }
                    }
                }
            }
            else if (ctrl.GetType() == typeof(ComboBox))
            {
                // Combo boxes whose names contain cmbOpKey or cmbValKey share one item list per
                // key, and other combo boxes use their own Name. The text holds all items joined
                // by SEPARATOR, so "A|B" replaces the existing items with two items, A and B.
                if (ctrl.Name.Contains(KEY_OPE))
                {
                    text = GetText(KEY_OPE);
                }
                else if (ctrl.Name.Contains(KEY_ARG))
                {
                    text = GetText(KEY_ARG);
                }
                else
                {
                    text = LanguageController.Retrieve(CONTROL, ctrl.Name);
                }

                if (text.Trim() != string.Empty)
                {
                    ((ComboBox)ctrl).Items.Clear();
                    ((ComboBox)ctrl).Items.AddRange(text.Split(SEPARATOR));
                }
            }

            // Recursion runs for every control, including those handled above, so controls inside
            // containers are translated too.
            if (ctrl.HasChildren)
            {
                foreach (Control childCtrl in ctrl.Controls)
                {
                    InitializeLanguage(childCtrl);
                }
            }
        }

        /// <summary>
        /// Only top-level menu items are translated; submenus are not visited.
        /// </summary>
        public static void InitializeLanguage(ContextMenu menu)
        {
            {
                for (int i = 0; i < menu.MenuItems.Count; i++)
                {
                    string text = LanguageController.Retrieve(CONTROL, menu.MenuItems[i].Name);
                    if (text.Trim() != string.Empty)
                    {
                        menu.MenuItems[i].Text = text;
                    }
                }
            }
        }

        public static void InitializeLanguage(ContextMenuStrip menu)
        {
            {
                for (int i = 0; i < menu.Items.Count; i++)
                {
                    string text = LanguageController.Retrieve(CONTROL, menu.Items[i].Name);
                    if (text.Trim() != string.Empty)
                    {
                        menu.Items[i].Text = text;
                    }
                }
            }
        }

        // Translate Text.
        public static void Translate(Control ctrl, string oldText, string newText)
        {
            // Plain substring replacement, applied only to HasText types and then repeated on
            // every child control.
            if (HasText(ctrl) && ctrl.Text.Contains(oldText))
            {
                ctrl.Text = ctrl.Text.Replace(oldText, newText);
            }

            if (ctrl.HasChildren)
            {
                foreach (Control childCtrl in ctrl.Controls)
                {
                    Translate(childCtrl, oldText, newText);
                }
            }
        }

        // Get text from LanguageController.
        public static string GetText(string key)
        {
            return LanguageController.Retrieve(CONTROL, key);
        }

        // Get text of control from LanguageController.
        public static string GetText(Control ctrl)
        {
            return LanguageController.Retrieve(CONTROL, ctrl.Name);
        }

        // Check if control has Text property.
        private static bool HasText(Control ctrl)
        {
            // Forms and CMsgDlg subclasses match through their direct base type. Every other type
            // needs an exact match, so a class derived from Label or Button does not count as
            // having text.
            return ctrl.GetType().BaseType == typeof(System.Windows.Forms.Form) ||
                ctrl.GetType().BaseType == typeof(CMsgDlg) ||
                ctrl.GetType() == typeof(Label) ||
                ctrl.GetType() == typeof(CheckBox) ||
                ctrl.GetType() == typeof(Button) ||
                ctrl.GetType() == typeof(RadioButton) ||
                ctrl.GetType() == typeof(GroupBox) ||
                ctrl.GetType() == typeof(TabPage) ||
                ctrl.GetType() == typeof(MenuItem) ||
                ctrl.GetType() == typeof(ToolStripMenuItem) ||
                ctrl.GetType() == typeof(LinkLabel);
        }

        // Get Message from LanguageController.
        public static string GetMessage(string code)
        {
            // When no message exists for the code, the result is the lblMessage label text, a
            // newline, and then the code itself, so the code is still shown.
            string message = LanguageController.Retrieve(MESSAGE, code);
            if (message.Trim() == string.Empty)
            {
                message = GetText(LBL_MSG) + NEWLINE + code;
            }
            return message;
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static ToolTip ToolTipInstance
        {
            get
            {
                {
                    if (m_ToolTip == null)
                    {
                        m_ToolTip = new ToolTip();
                    }
                    return m_ToolTip;
                }
            }
        }

        // Set tooltip for control.
        public static void SetToolTip(Control ctrl)
        {
            // Containers are only descended into. A control with children never gets a tooltip
            // itself; only childless Buttons and LinkLabels do.
            if (ctrl.HasChildren)
            {
                foreach (Control childCtrl in ctrl.Controls)
                {
                    SetToolTip(childCtrl);
                }
            }
            else if (HasToolTip(ctrl))
            {
                string tipText = LanguageController.Retrieve(TOOLTIP, ctrl.Name);
                if (tipText.Trim() != string.Empty)
                {
                    ToolTipInstance.SetToolTip(ctrl, tipText);
                }
            }
        }
        public static void SetToolTip(CDataGridViewImageCell cell)
        {
            // The key is STATUS followed by the image number, so ImageValue 3 looks up status3 in
            // the ToolTip category.
            string tipText = LanguageController.Retrieve(TOOLTIP, STATUS + cell.ImageValue);
            if (tipText.Trim() != string.Empty)
            {
                cell.ToolTipText = tipText;
            }
        }
        // Check if control has ToolTip property.
        private static bool HasToolTip(Control ctrl)
        {
            return ctrl.GetType() == typeof(Button) ||
                ctrl.GetType() == typeof(LinkLabel);
        }

        /// <summary>
        /// Reads from the MsgList category, which no other helper here uses.
        /// </summary>
        public static string GetColumnData(string key)
        {
            return LanguageController.Retrieve(MSGLIST, key);
        }
    }
}
