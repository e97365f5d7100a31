using System;
using System.Text;
using System.Windows.Forms;
using CA.Main;
using LanguageController;

namespace CA.Chat
{
    /// <summary>
    /// One chat window per party, kept by CCAChatController: the conversation (the kept history
    /// first), the party's typing notice, the message box and Send, Call and E-mail (the
    /// conversation sent through the mailer). Each line of the conversation reads "name: text".
    /// </summary>
    internal partial class CCAChatFm : Components.CForm.CABaseForm
    {
        private CCAChatController m_Owner;
        private string m_strPartyExtension;
        private string m_strPartyName;
        private bool m_bIsOwnServer;
        private string m_strServerIPAddress;
        private bool m_bTypingSent = false;
        private CChatConstantEnum.ChatExitMode m_ExitMode = CChatConstantEnum.ChatExitMode.NormalClose;

        public CCAChatFm(CCAChatController owner, string partyExtension, string partyName, bool bIsOwnServer, string serverIPAddress)
        {
            InitializeComponent();
            m_Owner = owner;
            m_strPartyExtension = partyExtension;
            m_strPartyName = string.IsNullOrEmpty(partyName) ? partyExtension : partyName;
            m_bIsOwnServer = bIsOwnServer;
            m_strServerIPAddress = serverIPAddress;
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = GetText("Chat") + " - " + m_strPartyName + " (" + m_strPartyExtension + ")";
            this.CTitleText = this.Text;
            btnSend.Text = GetText("Send");
            btnCall.Text = GetText("Call");
            btnEmail.Text = GetText("E-mail");
        }

        private static string GetText(string strEnglish)
        {
            return LanguageControllerMain.GetInstance.GetText(strEnglish, LanguageDataManager.AvailableCategory.Chat);
        }

        #region Properties
        public string PartyExtension
        {
            get { return m_strPartyExtension; }
        }

        public bool IsOwnServer
        {
            get { return m_bIsOwnServer; }
        }

        public string ServerIPAddress
        {
            get { return m_strServerIPAddress; }
        }

        /// <summary>
        /// The whole conversation, kept history included.
        /// </summary>
        public string ChatContent
        {
            get { return rtbChatHistory.Text; }
        }

        public string TypingNotice
        {
            get { return lblTyping.Text; }
        }

        public bool IsSendEnabled
        {
            get { return btnSend.Enabled; }
        }
        #endregion

        #region Shown by the controller
        public void SetHistory(string history)
        {
            if (!string.IsNullOrEmpty(history))
            {
                rtbChatHistory.Text = history;
                if (!history.EndsWith("\n"))
                {
                    rtbChatHistory.AppendText("\n");
                }
            }
        }

        private void AppendLine(string line)
        {
            rtbChatHistory.AppendText(line + "\n");
            rtbChatHistory.SelectionStart = rtbChatHistory.TextLength;
            rtbChatHistory.ScrollToCaret();
        }

        public void AddIncomingMessage(string message)
        {
            lblTyping.Text = string.Empty;
            AppendLine(m_strPartyName + ": " + message);
        }

        public void ShowTyping(bool bTyping)
        {
            lblTyping.Text = bTyping ? m_strPartyName + " " + GetText("is typing a message.") : string.Empty;
        }

        public void ShowDeliveryFailure(string message)
        {
            AppendLine(GetText("The message could not be delivered:") + " " + message);
        }

        /// <summary>
        /// Both the phone system (CA logout) and the party's chat engine (its session closing)
        /// report a logout: it is shown once.
        /// </summary>
        public void ShowPartyLogout()
        {
            if (!btnSend.Enabled)
            {
                return;
            }
            lblTyping.Text = string.Empty;
            AppendLine(m_strPartyName + " " + GetText("has logged out."));
            EnableSend(false);
        }

        public void EnableSend(bool bEnable)
        {
            btnSend.Enabled = bEnable;
        }

        /// <summary>
        /// Closes the window; CAApplicationClose keeps the engine session for the engine's own
        /// shutdown to end.
        /// </summary>
        public void CloseChat(CChatConstantEnum.ChatExitMode exitMode)
        {
            m_ExitMode = exitMode;
            this.Close();
        }
        #endregion

        #region User actions
        /// <summary>
        /// Sends the typed text; it shows in the conversation under the own extension's name.
        /// </summary>
        public void SendTypedMessage()
        {
            string message = txtMessage.Text.TrimEnd('\r', '\n');
            if (message.Trim().Length == 0 || !btnSend.Enabled)
            {
                return;
            }

            TALVINIX.Shared.ChatEngine.ChatController.ChatControllerErrorCode result = m_Owner.SendMessage(this, message);
            if (result == TALVINIX.Shared.ChatEngine.ChatController.ChatControllerErrorCode.Suceed)
            {
                AppendLine(CDataBuffer.strExt + ": " + message);
                m_bTypingSent = false;
                txtMessage.Text = string.Empty;
            }
            else
            {
                ShowDeliveryFailure(message);
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            SendTypedMessage();
        }

        private void txtMessage_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter sends; Shift+Enter starts a new line.
            if (e.KeyCode == Keys.Enter && !e.Shift)
            {
                e.SuppressKeyPress = true;
                SendTypedMessage();
            }
        }

        /// <summary>
        /// The party is told once when typing starts and once when the box is emptied.
        /// </summary>
        private void txtMessage_TextChanged(object sender, EventArgs e)
        {
            bool bTyping = txtMessage.Text.Length > 0;
            if (bTyping != m_bTypingSent)
            {
                m_bTypingSent = bTyping;
                m_Owner.SendTypingInfo(this, bTyping);
            }
        }

        private void btnCall_Click(object sender, EventArgs e)
        {
            m_Owner.CallParty(this);
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            StringBuilder subject = new StringBuilder();
            subject.Append(GetText("Chat"));
            subject.Append(" - ");
            subject.Append(m_strPartyName);
            CA.Common.MailerInterface.GetInstance.StartChatEmailClient(subject.ToString(), rtbChatHistory.Text);
        }

        private void CCAChatFm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_Owner.ChatFormClosed(this, m_ExitMode);
        }
        #endregion
    }
}
