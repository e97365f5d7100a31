using System;
using System.Windows.Forms;

using CA.Main;
using Components.CCustomItems;
using Components.CDialog;
using Components.CForm;
using LanguageController;

namespace CA.Options
{
    /// <summary>
    /// Dialog of the options' key mapping page that reads one key combination for the selected
    /// function. OK hands the key to the options (setOkParam), which check it is free and then
    /// close this dialog or call CheckSameKeyMap; Delete clears the function's key
    /// (setDeleteParam). While the key box has the focus the main screen's global hot key is
    /// released (AssignKeyFocus true), so every combination reaches the box.
    /// </summary>
    public partial class CKeyAssign : CABaseForm
    {
        public event EventHandler<EventArgs<bool>> AssignKeyFocus;
        public event EventHandler setDeleteParam;
        public event EventHandler setOkParam;

        /// <summary>
        /// Function name of the selected row.
        /// </summary>
        public string strKeyName = string.Empty;
        /// <summary>
        /// The key as shown, for example "Ctrl + C".
        /// </summary>
        public string strKeyMap = string.Empty;
        /// <summary>
        /// The key as the program compares it (Keys.ToString(), for example "C, Control").
        /// </summary>
        public string strKeyID = string.Empty;

        public CKeyAssign(DataGridViewSelectedRowCollection selectedRows)
        {
            InitializeComponent();
            if (selectedRows != null && selectedRows.Count > 0)
            {
                strKeyName = Convert.ToString(selectedRows[0].Cells[1].Value);
                strKeyMap = Convert.ToString(selectedRows[0].Cells[2].Value);
                strKeyID = Convert.ToString(selectedRows[0].Cells[3].Value);
            }
            InitLanguage();
            txtKey.Text = strKeyMap;
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            LanguageControllerMain lang = LanguageControllerMain.GetInstance;
            this.CTitleText = lang.GetText("Key Assign");
            lblFunction.Text = lang.GetText("Function") + " : " + strKeyName;
            lblKey.Text = lang.GetText("Press the keys to assign");
            btnOK.Text = lang.GetText("OK");
            btnDelete.Text = lang.GetText("Delete");
            btnCancel.Text = lang.GetText("Cancel");
        }

        /// <summary>
        /// Text of a key combination: the modifiers then the key, for example "Ctrl + Shift + F5".
        /// Returns an empty string for a lone modifier or a key without Ctrl/Alt that is not a
        /// function key.
        /// </summary>
        public static string GetKeyText(Keys keyData)
        {
            Keys keyCode = keyData & Keys.KeyCode;
            if (keyCode == Keys.ControlKey || keyCode == Keys.ShiftKey || keyCode == Keys.Menu || keyCode == Keys.None)
            {
                return string.Empty;
            }
            bool bFunctionKey = keyCode >= Keys.F1 && keyCode <= Keys.F24;
            if (!bFunctionKey && (keyData & (Keys.Control | Keys.Alt)) == Keys.None)
            {
                return string.Empty;
            }
            string strText = string.Empty;
            if ((keyData & Keys.Control) == Keys.Control) strText += "Ctrl + ";
            if ((keyData & Keys.Alt) == Keys.Alt) strText += "Alt + ";
            if ((keyData & Keys.Shift) == Keys.Shift) strText += "Shift + ";
            return strText + keyCode.ToString();
        }

        private void txtKey_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
            e.Handled = true;
            string strText = GetKeyText(e.KeyData);
            if (strText.Length > 0)
            {
                strKeyMap = strText;
                strKeyID = e.KeyData.ToString();
                txtKey.Text = strKeyMap;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Tab, Enter and Alt combinations would otherwise be taken by the dialog itself.
            if (txtKey.Focused)
            {
                txtKey_KeyDown(txtKey, new KeyEventArgs(keyData));
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void txtKey_Enter(object sender, EventArgs e)
        {
            if (AssignKeyFocus != null)
            {
                AssignKeyFocus(this, new EventArgs<bool>(true));
            }
        }

        private void txtKey_Leave(object sender, EventArgs e)
        {
            if (AssignKeyFocus != null)
            {
                AssignKeyFocus(this, new EventArgs<bool>(false));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(strKeyMap))
            {
                return;
            }
            if (setOkParam != null)
            {
                setOkParam(this, EventArgs.Empty);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            strKeyMap = string.Empty;
            strKeyID = string.Empty;
            if (setDeleteParam != null)
            {
                setDeleteParam(this, EventArgs.Empty);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The key is already used by another function: tells the user which and keeps the
        /// dialog open for another key.
        /// </summary>
        public void CheckSameKeyMap(string strOtherKeyName)
        {
            CMessageBox.GetInstances().showMsg(string.Format(LanguageControllerMain.GetInstance.GetText("The key {0} is already assigned to \"{1}\"."), strKeyMap, strOtherKeyName),
                CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
            txtKey.Focus();
            txtKey.SelectAll();
        }

        /// <summary>
        /// The key belongs to a function of the operator console: it cannot be used in this mode.
        /// </summary>
        public void CheckSameKeyMapForConsole()
        {
            CMessageBox.GetInstances().showMsg(string.Format(LanguageControllerMain.GetInstance.GetText("The key {0} is reserved for the operator console."), strKeyMap),
                CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
            txtKey.Focus();
            txtKey.SelectAll();
        }

        private void CKeyAssign_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (txtKey.Focused && AssignKeyFocus != null)
            {
                AssignKeyFocus(this, new EventArgs<bool>(false));
            }
        }
    }
}
