/*
 * Writes INFO messages to a CLogger named ClientEngineLog, but only while bIsEngineLogOn is true,
 * and that flag starts false.
 */
namespace LoggerIF
{
    public class CEngineLog
    {
        public static bool bIsEngineLogOn = false;
        static readonly CLogger m_log = new CLogger(true, CALogInfor.LogFolder, "ClientEngineLog", 4096000, 4, true);

        public static void writeInfo(string strMsg)
        {
            if (bIsEngineLogOn)
            {
                m_log.Write(strMsg, "INFO");
                return;
            }
        }
    }
}
