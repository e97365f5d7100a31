#region Using Directives
#endregion

namespace LoggerIF
{
    /// <summary>
    ///  Creates constants for each message log errors
    /// </summary>
    public struct Priority
    {
        /// <summary>
        /// These strings must match the cases in CLogger.PriorityLevel exactly, or the level is not
        /// recognized.
        /// </summary>
        public const string Error = "ERROR";
        public const string Warning = "WARNING";
        public const string Fatal = "FATAL";
        public const string Information = "INFO";
    }
}
