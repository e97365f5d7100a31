/*
 * Forwards every chat engine log message to the debug info log, ignoring its level.
 */
namespace CA.Chat
{
    using TALVINIX.Shared.ChatEngine;

    internal class CChatLogging : ILogging
    {
        public void Logging(global::TALVINIX.Shared.ChatEngine.LogLevel inLevel, string inLogMessage)
        {
            LoggerIF.CDebugLog.writeInfo(inLogMessage);
        }
    }
}
