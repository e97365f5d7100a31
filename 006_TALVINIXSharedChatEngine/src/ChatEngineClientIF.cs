/*
 * Keeps one registered delegate and forwards chat sends to it. Until a delegate is registered
 * every send returns false, and registering again replaces the earlier one.
 */
namespace TALVINIX.Shared.ChatEngine
{
    class ChatEngineClientIF
    {
        public delegate bool WapperSendChatDataReq(string srcExtNumber, string dstExtNumber, int kind, int len, byte[] data);
        public static WapperSendChatDataReq m_SendChatDataReq = null;

        public static void RegistSendChatDataReq(WapperSendChatDataReq funcPointer)
        {
            m_SendChatDataReq = funcPointer;
        }

        public static bool SendChatDataReq(string srcExtNumber, string dstExtNumber, int kind, int len, byte[] data)
        {
            if (m_SendChatDataReq == null) return false;

            return m_SendChatDataReq(srcExtNumber, dstExtNumber, kind, len, data);
        }
    }
}
