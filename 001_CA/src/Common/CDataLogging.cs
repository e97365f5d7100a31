namespace GlobalData.Logging
{
    /// <summary>
    /// Logging levels of the client, as stored in config.xml (DebugLevel).
    /// </summary>
    public class CDataLogging
    {
        public enum enDataLogLevel
        {
            LOG_OFF = 0,
            LOG_ON = 1,
            LOG_CSTA = 2
        }
    }
}
