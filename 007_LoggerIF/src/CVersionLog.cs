/*
 * Writes level-tagged messages unconditionally to its own CLogger named Version, with no on/off
 * flag and no forwarding to the other logs.
 */
using System;

namespace LoggerIF
{
    public class CVersionLog
    {
        /// <summary>
        /// Its size and count arguments are 1024000 and 2, smaller than the 4096000 and 4 that the
        /// other logs pass.
        /// </summary>
        static readonly CLogger m_log = new CLogger(true, CALogInfor.LogFolder, "Version", 1024000, 2, true);

        public static void writeInfo(string strMsg)
        {
            m_log.Write(strMsg, "INFO");
        }

        public static void writeError(string strMsg)
        {
            m_log.Write(strMsg, "ERROR");
        }

        public static void writeWarn(string strMsg)
        {
            m_log.Write(strMsg, "WARNING");
        }

        public static void writeFatal(string strMsg)
        {
            m_log.Write(strMsg, "FATAL");
        }
    }
}
