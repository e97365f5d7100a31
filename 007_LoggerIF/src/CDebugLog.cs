/*
 * Writes level-tagged trace messages to a shared CLogger named Tracelog, but only while the public
 * static flag bIsDebugLogOn is true. CErrorLog forwards every one of its messages here, so turning
 * the flag on also copies error-log entries into the trace log.
 */
namespace LoggerIF
{
    public class CDebugLog
    {
        /// <summary>
        /// Starts false, so nothing reaches the trace log until a caller sets it. Every write
        /// method reads it on each call.
        /// </summary>
        public static bool bIsDebugLogOn = false;
        static readonly CLogger m_log = new CLogger(true, CALogInfor.LogFolder, "Tracelog", 4096000, 4, true);

        public static void writeInfo(string strMsg)
        {
            if (bIsDebugLogOn)
            {
                m_log.Write(strMsg, "INFO");
                return;
            }
        }

        public static void writeError(string strMsg)
        {
            if (bIsDebugLogOn)
            {
                m_log.Write(strMsg, "ERROR");
                return;
            }
        }

        public static void writeWarn(string strMsg)
        {
            if (bIsDebugLogOn)
            {
                m_log.Write(strMsg, "WARNING");
                return;
            }
        }

        public static void writeFatal(string strMsg)
        {
            if (bIsDebugLogOn)
            {
                m_log.Write(strMsg, "FATAL");
                return;
            }
        }
    }
}
