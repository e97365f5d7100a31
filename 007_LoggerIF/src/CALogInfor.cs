#region Using Directives
using System;
#endregion

namespace LoggerIF
{
    /// <summary>
    /// Support for Create the Log file
    /// Provides the log folder, log file names, maximum file sizes
    /// and maximum numbers of backup files.
    /// </summary>
    public class CALogInfor
    {
        /// <summary>
        /// Retrieve the information log folder
        /// Get folder location from the application data folder
        /// </summary>
        public static string LogFolder
        {
            // If the path lookup throws, an empty string is returned, and Configure then rejects
            // it.
            get
            {
                string LogFolderApp = string.Empty;

                try
                {

                    // The trailing backslash matters because BackupLogFile joins folder and name
                    // with no separator.
                    LogFolderApp = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Lorvolin\\Communication Assistant\\Log\\";
                }
                catch (System.Exception e)
                {
                    System.Console.WriteLine("[CALogInfor][LogFolder] Exception: " + e.Message);
                }
                return LogFolderApp;
            }
        }

        /// <summary>
        /// Uses 1024 × 1000 = 1,024,000 bytes rather than 1,048,576 bytes.
        /// </summary>
        public const int MAX_FILE_SIZE_1MB = 1024 * 1000;
        public const int MAX_FILE_SIZE_4MB = 1024 * 1000 * 4;
        public const string ClientEngineLog = "ClientEngineLog";
        public const string VersionLog = "Version";
        public const string CErrorLog = "Errorlog";
        public const string CDebugLog = "Tracelog";
        /// <summary>
        /// These are total file counts, including the current log, so 2 keeps one backup.
        /// </summary>
        public const int MAX_FILE_NUM_2 = 2;
        public const int MAX_FILE_NUM_4 = 4;
    }
}
