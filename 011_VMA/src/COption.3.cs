/*
 * Validates input and marks errors on an options dialog that switches between setting panels
 * through a tree view. Key-press, Ctrl+V and right-click handlers check typed or clipboard text
 * against rules in CCommon and block or discard text that fails, so the text boxes and combo boxes
 * hold only digits, dial numbers, ASCII or numbers within a range. SetError reads m_ErrInfo to
 * pick a tree page and a label/input pair, and ShowError selects that page, marks the label red
 * with ERR_SIGN and remembers both controls in m_ErrorLabel and m_ErrorInput. SetErrorFocus and
 * ClearError later act on those remembered controls, so they only do something after ShowError has
 * run.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;

using System.Xml.Serialization;

using Wrapper;

namespace VMA
{
    public partial class COption : Form
    {
        #region Input Check

        // カスタムサービス番号入力イベント
        private void cmbServiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // m_CmbKeyArg and m_CmbKeyOpe are used as parallel arrays: the sender's position in
            // the first picks the operation combo box in the second. A sender that is not in
            // m_CmbKeyArg gets no filtering at all.
            int index = Array.IndexOf(m_CmbKeyArg, sender);
            if (index != -1)
            {
                // When operation index 5 is selected, the value is treated as a number that must
                // stay within 1 to 100. For any other operation, only single digits are checked.
                if (m_CmbKeyOpe[index].SelectedIndex == 5)
                {
                    // Control characters such as Backspace skip the range check. Without this,
                    // deleting the last digit would be blocked, because an empty result fails the
                    // range test.
                    if (!char.IsControl(e.KeyChar))
                    {
                        // The range is checked on the text that CCommon.GetText builds from the
                        // box and the new character, not on the character alone. For example,
                        // typing "0" after "10" gives "100", which passes, but a further "0" gives
                        // "1000", which is rejected.
                        string newtext = CCommon.GetText((ComboBox)sender, e.KeyChar.ToString());
                        e.Handled = !CCommon.IsNumberInRange(newtext, 1, 100);
                    }
                }
                else
                {
                    e.Handled = !CCommon.IsNumber(e.KeyChar);
                }
            }
        }

        // カスタムサービス番号入力イベント
        private void cmbServiceNo_KeyDown(object sender, KeyEventArgs e)
        {
            int index = Array.IndexOf(m_CmbKeyArg, sender);
            if (index != -1)
            {
                // Only Ctrl+V with text on the clipboard is checked here. Every other key is left
                // to the KeyPress handler.
                if (e.Control && (e.KeyCode == Keys.V) && Clipboard.ContainsText())
                {
                    if (m_CmbKeyOpe[index].SelectedIndex == 5)
                    {
                        string newtext = CCommon.GetText((ComboBox)sender, Clipboard.GetText());
                        // SuppressKeyPress cancels the whole paste. A clipboard value that would
                        // push the text past 100 is not partly inserted.
                        e.SuppressKeyPress = !CCommon.IsNumberInRange(newtext, 1, 100);
                    }
                    else
                    {
                        e.SuppressKeyPress = !CCommon.IsDigitInput(Clipboard.GetText());
                    }
                }
            }
        }

        // 内線番号入力イベント
        private void txtPhoneNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only txtDialNo is checked with the special-number rule. Every other box that shares
            // this handler uses the plain dial-number rule.
            bool isSpecialNumber = (sender == txtDialNo);
            e.Handled = !CCommon.IsDialNumber(e.KeyChar, isSpecialNumber);
        }

        // 内線番号入力イベント
        private void txtPhoneNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.V) && Clipboard.ContainsText())
            {
                bool isSpecialNumber = (sender == txtDialNo);
                e.SuppressKeyPress = !CCommon.IsDialNumber(Clipboard.GetText(), isSpecialNumber);
            }
        }

        // ASCII文字列入力イベント
        private void txtAscii_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !CCommon.IsAscii(e.KeyChar);
        }

        // ASCII文字列入力イベント
        private void txtAscii_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.V) && Clipboard.ContainsText())
            {
                e.SuppressKeyPress = !CCommon.IsAscii(Clipboard.GetText());
            }
        }

        // 半角数字入力イベント
        private void txtNumberBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a right click is handled. It runs before the context menu can paste, so
            // clearing clipboard text that fails the check leaves that menu nothing to paste. Note
            // that this empties the system clipboard, not just this form's view of it.
            if (e.Button == MouseButtons.Right)
            {
                if (Clipboard.ContainsText() && !CCommon.IsDigitInput(Clipboard.GetText()))
                {
                    Clipboard.Clear();
                }
            }
        }

        // リトライ回数
        private void txtRetries_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The upper bound comes from m_StructMVPI.byMaxNtfRtry, converted to short, and
                // the lower bound is 0. The check uses the text that would result from inserting
                // the clipboard text into the box.
                if (Clipboard.ContainsText() && !CCommon.IsNumberInRange(CCommon.GetText((TextBox)sender, Clipboard.GetText()), 0, Convert.ToInt16(m_StructMVPI.byMaxNtfRtry)))
                {
                    Clipboard.Clear();
                }
            }
        }

        // 不在通知可能時間
        private void txtNoAnswerDelay_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Same pattern as the retry box, with the bound taken from byMaxNtfNoAnsDly.
                if (Clipboard.ContainsText() && !CCommon.IsNumberInRange(CCommon.GetText((TextBox)sender, Clipboard.GetText()), 0, Convert.ToInt16(m_StructMVPI.byMaxNtfNoAnsDly)))
                {
                    Clipboard.Clear();
                }
            }
        }

        // 話中通知可能時間
        private void txtBusyDelay_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Same pattern as the retry box, with the bound taken from byMaxNtfBusyDly.
                if (Clipboard.ContainsText() && !CCommon.IsNumberInRange(CCommon.GetText((TextBox)sender, Clipboard.GetText()), 0, Convert.ToInt16(m_StructMVPI.byMaxNtfBusyDly)))
                {
                    Clipboard.Clear();
                }
            }
        }

        // 通知開始時間・通知間隔時間
        private void txtInterval_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The limit of 0 to 120 is fixed here, not read from m_StructMVPI.
                if (Clipboard.ContainsText() && !CCommon.IsNumberInRange(CCommon.GetText((TextBox)sender, Clipboard.GetText()), 0, 120))
                {
                    Clipboard.Clear();
                }
            }
        }

        // カスタムサービス番号
        private void txtServiceNo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Uses the same 1 to 100 range as a combo box whose operation index is 5.
                if (Clipboard.ContainsText() && !CCommon.IsNumberInRange(CCommon.GetText((TextBox)sender, Clipboard.GetText()), 1, 100))
                {
                    Clipboard.Clear();
                }
            }
        }

        // カスタムサービス番号
        private void cmbServiceNo_MouseDown(object sender, MouseEventArgs e)
        {
            int index = Array.IndexOf(m_CmbKeyArg, sender);
            if (index != -1)
            {
                // The right-click rule depends on the operation currently selected, matching
                // cmbServiceNo_KeyPress and cmbServiceNo_KeyDown. Changing the operation after
                // copying can therefore change whether the clipboard is kept.
                if (m_CmbKeyOpe[index].SelectedIndex == 5)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        if (Clipboard.ContainsText() && !CCommon.IsNumberInRange(CCommon.GetText((ComboBox)sender, Clipboard.GetText()), 1, 100))
                        {
                            Clipboard.Clear();
                        }
                    }
                }
                else
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        if (Clipboard.ContainsText() && !CCommon.IsDigitInput(Clipboard.GetText()))
                        {
                            Clipboard.Clear();
                        }
                    }
                }
            }
        }


        // 内線番号
        private void txtPhoneNo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Uses the same txtDialNo rule as the key handlers, so typing, Ctrl+V and
                // context-menu paste all accept the same numbers.
                bool isSpecialNumber = (sender == txtDialNo);
                if (Clipboard.ContainsText() && !CCommon.IsDialNumber(Clipboard.GetText(), isSpecialNumber))
                {
                    Clipboard.Clear();
                }
            }
        }

        // ASCII文字列入力
        private void txtAscii_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (Clipboard.ContainsText() && !CCommon.IsAscii(Clipboard.GetText()))
                {
                    Clipboard.Clear();
                }
            }
        }

        // 時間枠設定
        private void tf_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every paint of the CTimeFrame sender. Its "All Day" and "Time Frame"
            // captions are passed to CLanguageHelper.Translate with the texts of rdEmailAllDay and
            // lblTimeFrame.
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            CLanguageHelper.Translate((CTimeFrame)sender, "All Day",    CLanguageHelper.GetText(rdEmailAllDay));
            CLanguageHelper.Translate((CTimeFrame)sender, "Time Frame", CLanguageHelper.GetText(lblTimeFrame));
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }
        #endregion Input Check

        #region Events

        #region tab control

        // メインメニューの項目をクリックしたとき
        private void tvOptions_AfterSelect(object sender, TreeViewEventArgs e)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            // The title follows the selected node's display text, while the panel to show is
            // chosen by the node's Name.
            lblTitle.Text = e.Node.Text;
            // Hiding every panel first means at most one panel is visible afterwards. A node whose
            // Name matches no case leaves all panels hidden.
            HidePanels();
            switch (e.Node.Name)
            {
                case "Logon_and_Security":
                    pnlLogonSecurity.Visible = true;
                    break;
                case "Incomplete_Call_Handling":
                    pnlIncompleteCallHandling.Visible = true;
                    break;
                case "Notification_Parameters":
                    pnlNotificationParameters.Visible = true;
                    break;
                case "Notification_Schedule":
                    pnlNotificationSchedule.Visible = true;
                    break;
                case "Auto_Forwarding":
                    pnlAutoForwarding.Visible = true;
                    break;
                case "E-mail_Options":
                    pnlEmailOptions.Visible = true;
                    break;
                case "Personal_Custom_Service":
                    pnlPersonalCustomService.Visible = true;
                    break;
            }
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        // テキストボックスの値を全選択状態にする
        private void txtPassword_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        #endregion tab control
        #endregion Events

        #region Private Methods

        // 不完全着信通知の通知開始時間・通知間隔時間の時間変更確認イベント起動フラグ
        private void EnableDateTimeValueChangedEvent(bool enable)
        {
            // Unsubscribing with a new delegate works because delegates built from the same method
            // on the same instance compare equal. Calling this with true twice without a false in
            // between attaches the handler twice, so it would then run twice for each change;
            // calls should be paired.
            if (enable)
            {
                dtStart1.ValueChanged += new EventHandler(dtNotification_ValueChanged);
                dtEnd1.ValueChanged   += new EventHandler(dtNotification_ValueChanged);
                dtStart2.ValueChanged += new EventHandler(dtNotification_ValueChanged);
                dtEnd2.ValueChanged   += new EventHandler(dtNotification_ValueChanged);
            }
            else
            {
                dtStart1.ValueChanged -= new EventHandler(dtNotification_ValueChanged);
                dtEnd1.ValueChanged   -= new EventHandler(dtNotification_ValueChanged);
                dtStart2.ValueChanged -= new EventHandler(dtNotification_ValueChanged);
                dtEnd2.ValueChanged   -= new EventHandler(dtNotification_ValueChanged);
            }
        }

        // パスワードエラー表示
        private void SetError()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            // memLoc picks the settings area, and for several areas mainLoc picks the item within
            // it. A memLoc or mainLoc that matches no case shows nothing and leaves the previously
            // remembered error controls unchanged.
            switch (m_ErrInfo.memLoc)
            {
                // カスタムサービス 不在転送先番号
                case (short)MEML_DEF.MEML_SVC_NOA_NO:
                    // The inner tab is switched before ShowError so the marked text box is on the
                    // visible tab.
                    tabIncompleteCallHandling.SelectedTab = tabNoAnswer;
                    ShowError("Incomplete_Call_Handling", lblServiceNoA, txtServiceNoA);
                    break;
                // カスタムサービス 話中転送先番号
                case (short)MEML_DEF.MEML_SVC_NOB_NO:
                    tabIncompleteCallHandling.SelectedTab = tabBusy;
                    ShowError("Incomplete_Call_Handling", lblServiceNoB, txtServiceNoB);
                    break;
                // 不完全通知
                case (short)MEML_DEF.MEML_NTF_TIME:
                    // Here mainLoc 0 is the start delay and 1 to 3 are the three interval boxes.
                    switch (m_ErrInfo.mainLoc)
                    {
                        case 0:
                            ShowError("Notification_Parameters", lblStartDelay, txtStartDelay);
                            break;
                        case 1:
                            ShowError("Notification_Parameters", lblInterval1, txtInterval1);
                            break;
                        case 2:
                            ShowError("Notification_Parameters", lblInterval2, txtInterval2);
                            break;
                        case 3:
                            ShowError("Notification_Parameters", lblInterval3, txtInterval3);
                            break;
                    }
                    break;
                // 自動転送
                case (short)MEML_DEF.MEML_AF_MBXNO:
                    ShowError("Auto_Forwarding", grpMbxNo, txtAFMbxNo);
                    break;
                case (short)MEML_DEF.MEML_AF_DLY:
                    ShowError("Auto_Forwarding", lblDelayTime, tudDelay);
                    break;

                // E-mailセッティング
                case (short)MEML_DEF.MEML_EMAIL_UN:
                    ShowError("E-mail_Options", lblUsername, txtUsername);
                    break;
                case (short)MEML_DEF.MEML_EMAIL_ADD:
                    ShowError("E-mail_Options", lblEmailAdd, txtEmailAdd);
                    break;

                // 通知機能
                case (short)MEML_DEF.MEML_UM_NO:
                    // For the notification-schedule errors, mainLoc is used directly as the
                    // tabDevice page index. The same txtDialNo, txtRetries, txtBusyDelay or
                    // txtNoAnswerDelay controls are then marked on that page.
                    tabDevice.SelectedIndex = (int)m_ErrInfo.mainLoc;
                    ShowError("Notification_Schedule", lblDialNumber, txtDialNo);
                    break;
                case (short)MEML_DEF.MEML_UM_CNT:
                    tabDevice.SelectedIndex = (int)m_ErrInfo.mainLoc;
                    ShowError("Notification_Schedule", lblRetries, txtRetries);
                    break;
                case (short)MEML_DEF.MEML_UM_BSY_DLY:
                    tabDevice.SelectedIndex = (int)m_ErrInfo.mainLoc;
                    ShowError("Notification_Schedule", lblBusyDelay, txtBusyDelay);
                    break;
                case (short)MEML_DEF.MEML_UM_NOA_DLY:
                    tabDevice.SelectedIndex = (int)m_ErrInfo.mainLoc;
                    ShowError("Notification_Schedule", lblNoAnswerDelay, txtNoAnswerDelay);
                    break;

                // 個人カスタムサービス
                case (short)MEML_DEF.MEML_CUST_KEY:
                    // mainLoc 0 to 7 map in order to keys 3 through 9 and then key 0.
                    switch (m_ErrInfo.mainLoc)
                    {
                        case 0:
                            ShowError("Personal_Custom_Service", lblKey3, cmbValKey3);
                            break;
                        case 1:
                            ShowError("Personal_Custom_Service", lblKey4, cmbValKey4);
                            break;
                        case 2:
                            ShowError("Personal_Custom_Service", lblKey5, cmbValKey5);
                            break;
                        case 3:
                            ShowError("Personal_Custom_Service", lblKey6, cmbValKey6);
                            break;
                        case 4:
                            ShowError("Personal_Custom_Service", lblKey7, cmbValKey7);
                            break;
                        case 5:
                            ShowError("Personal_Custom_Service", lblKey8, cmbValKey8);
                            break;
                        case 6:
                            ShowError("Personal_Custom_Service", lblKey9, cmbValKey9);
                            break;
                        case 7:
                            ShowError("Personal_Custom_Service", lblKey0, cmbValKey0);
                            break;
                    }
                    break;
                case (short)MEML_DEF.MEML_CUST_OUTNO:
                    switch (m_ErrInfo.mainLoc)
                    {
                        // mainLoc 0 to 3 map to the four outgoing-number boxes.
                        case 0:
                            ShowError("Personal_Custom_Service", lblOutNo1, txtOutNo1);
                            break;
                        case 1:
                            ShowError("Personal_Custom_Service", lblOutNo2, txtOutNo2);
                            break;
                        case 2:
                            ShowError("Personal_Custom_Service", lblOutNo3, txtOutNo3);
                            break;
                        case 3:
                            ShowError("Personal_Custom_Service", lblOutNo4, txtOutNo4);
                            break;
                    }
                    break;
            }
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        // 「*」印を入れたコントロールに移動
        // page       : タブページ名称
        // label      : エラーページ名称
        // input      : エラー項目
        private void ShowError(string page, Control label, Control input)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            // Find searches the whole tree by node Name and [0] takes the first match. A page name
            // with no node throws here. Setting SelectedNode raises tvOptions_AfterSelect, which
            // shows the matching panel.
            tvOptions.SelectedNode = tvOptions.Nodes.Find(page, true)[0];
            m_ErrorLabel = label;
            // Red ForeColor marks the label as already flagged, so ERR_SIGN is appended only once
            // even if the same label is reported again.
            if (label.ForeColor != Color.Red)
            {
                label.Text          += ERR_SIGN;
                label.ForeColor      = Color.Red;
            }
            // The input is only remembered here, and SetErrorFocus gives it focus later.
            // m_ErrorLabel and m_ErrorInput keep only the most recent error.
            m_ErrorInput = input;
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        // エラーフォーカス指定
        private void SetErrorFocus()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            if (m_ErrorInput != null)
            {
                // The exact-type comparison means a subclass of TextBox or ComboBox is not
                // pre-selected, though it still receives focus below.
                if (m_ErrorInput.GetType() == typeof(TextBox))
                {
                    ((TextBox)m_ErrorInput).SelectAll();
                }
                else if (m_ErrorInput.GetType() == typeof(ComboBox))
                {
                    ((ComboBox)m_ErrorInput).SelectAll();
                }
                m_ErrorInput.Focus();
            }
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        // 変更したコントロールから*外す処理
        private void ClearError()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            if (m_ErrorLabel != null)
            {
                // The red colour check keeps a second call from cutting two more characters off a
                // label that is no longer flagged. m_ErrorLabel is not set back to null.
                if (m_ErrorLabel.ForeColor == Color.Red)
                {
                    // Removing the last two characters undoes what ShowError appended. This only
                    // gives back the original text while ERR_SIGN is exactly two characters long.
                    m_ErrorLabel.Text = m_ErrorLabel.Text.Substring(0, m_ErrorLabel.Text.Length - 2);
                    // Only a GroupBox on OS version 5.1 gets the fixed colour. Every other
                    // control, and a GroupBox on other versions, goes back to
                    // SystemColors.ControlText.
                    if ((m_ErrorLabel.GetType() == typeof(GroupBox)) && (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 1))
                    {
                        // グループボックスはラベルでは無いので、これでしか色が渡せない[strColor.J-12H]
                        m_ErrorLabel.ForeColor = Color.FromArgb(0, WIDTH_12H, 213);
                    }
                    else
                    {
                        m_ErrorLabel.ForeColor = SystemColors.ControlText;
                    }
                }
            }
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Flags both password labels together, with no red colour check, so each call appends
        /// another ERR_SIGN.
        /// </summary>
        private void SetPasswordError()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            lblNewPassword.Text     += ERR_SIGN;
            lblVerifyPassword.Text  += ERR_SIGN;
            lblNewPassword.ForeColor    = Color.Red;
            lblVerifyPassword.ForeColor = Color.Red;
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Only lblNewPassword's colour decides whether both labels are reset. The text is reloaded
        /// from CLanguageHelper instead of being trimmed, which also removes several appended
        /// ERR_SIGN marks.
        /// </summary>
        private void ClearPasswordError()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            if (lblNewPassword.ForeColor == Color.Red)
            {
                lblNewPassword.Text         = CLanguageHelper.GetText(lblNewPassword);
                lblVerifyPassword.Text      = CLanguageHelper.GetText(lblVerifyPassword);
                lblNewPassword.ForeColor    = SystemColors.ControlText;
                lblVerifyPassword.ForeColor = SystemColors.ControlText;
            }
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Releases the components container only when called from Dispose and not from a
        /// finalizer, then lets Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Private Methods
    }
}
