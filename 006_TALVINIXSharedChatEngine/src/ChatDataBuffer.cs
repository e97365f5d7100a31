/*
 * Static values Dispatcher reads to pick its send path and sender.
 */
namespace TALVINIX.Shared.ChatEngine
{
    class ChatDataBuffer
    {
        public static bool bIsTLSConnect = false;
        public static string mOwnExtensionNumber = string.Empty;
    }
}
