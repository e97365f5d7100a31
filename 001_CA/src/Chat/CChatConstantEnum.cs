/*
 * Shared chat constants: the protocol version, a cap of four concurrent chat sessions, and enums
 * for how a chat closes and which kind of text message is sent.
 */
namespace CA.Chat
{
    using CA;
    using System.Collections;

    internal class CChatConstantEnum
    {
        public static Hashtable m_HTChatSessionForm = null;
        public const string CHAT_VERSION = "1.0";
        public const int intMaxChatSession = 4;

        public enum ChatExitMode
        {
            NormalClose = 0,
            CAApplicationClose = 1
        }

        public enum ChatSendTextMessageType
        {
            ConnectionRequest = 0,
            ConectionOk = 1,
            Text = 2,
            Logout = 3,
            ExistMaxChatSession = 4,
            UnknownError = 5
        }
    }
}
