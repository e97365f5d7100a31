/*
 * Writes every message unconditionally to a CLogger named Errorlog. It then passes the same
 * message at the same level to CDebugLog, which adds it to the trace log only when bIsDebugLogOn
 * is set.
 */
namespace LoggerIF
{
    public class CErrorLog
    {
        static readonly CLogger m_log = new CLogger(true, CALogInfor.LogFolder, "Errorlog", 4096000, 4, true);

        public static void writeInfo(string strMsg)
        {
            m_log.Write(strMsg, "INFO");
            CDebugLog.writeInfo(strMsg);
        }

        public static void writeError(string strMsg)
        {
            m_log.Write(strMsg, "ERROR");
            CDebugLog.writeError(strMsg);
        }

        public static void writeWarn(string strMsg)
        {
            m_log.Write(strMsg, "WARNING");
            CDebugLog.writeWarn(strMsg);
        }

        public static void writeFatal(string strMsg)
        {
            m_log.Write(strMsg, "FATAL");
            CDebugLog.writeFatal(strMsg);
        }
    }
}
