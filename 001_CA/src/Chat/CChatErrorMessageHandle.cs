/*
 * Shows a message box for a chat error kind, taking each kind's text from the CConstant singleton
 * and displaying it through the CMessageBox instance.
 */
namespace CA.Chat
{
    using Components.CDialog;

    internal class CChatErrorMessageHandle
    {
        /// <summary>
        /// Each handled kind maps to exactly one message; an ErrorMessageType value not listed in
        /// the switch falls through with no dialog shown, so a new kind needs its own case here.
        /// </summary>
        public static void DisplayChatErrorMessage(ErrorMessageType err)
        {
            switch (err)
            {
                case ErrorMessageType.ChatWithOwnExtension:
                    CMessageBox.GetInstances().showMsg(Main.CConstant.GetInstance.MBX_CHAT_UNABLEESTABLISHCHATWITHOWN);
                    break;

                case ErrorMessageType.OwnExist4ChatSession:
                    CMessageBox.GetInstances().showMsg(Main.CConstant.GetInstance.MBX_CHAT_OWNREACH4CHATSESSION);
                    break;

                case ErrorMessageType.PartyExist4ChatSession:
                    CMessageBox.GetInstances().showMsg(Main.CConstant.GetInstance.MBX_CHAT_PARTYREACH4CHATSESSION);
                    break;

                case ErrorMessageType.PartyLogout:
                    CMessageBox.GetInstances().showMsg(Main.CConstant.GetInstance.MBX_CHAT_PARTYLOGOFF);
                    break;

                case ErrorMessageType.FailToConnectParty:
                    CMessageBox.GetInstances().showMsg(Main.CConstant.GetInstance.MBX_CHAT_FAILESTABLISHCHAT);
                    break;

                case ErrorMessageType.PartyNotLogon:
                    CMessageBox.GetInstances().showMsg(Main.CConstant.GetInstance.MBX_CHAT_PARTYNOTLOGIN);
                    break;

                // Unknown has its own generic text rather than acting as a default for unmatched
                // values.
                case ErrorMessageType.Unknown:
                    CMessageBox.GetInstances().showMsg(Main.CConstant.GetInstance.MBX_CHAT_UNKNOWERROR);
                    break;
            }
        }
    }
}
