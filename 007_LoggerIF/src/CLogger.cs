/*
 * Writes text lines to a log file at folder\name.txt and rolls it into numbered copies (.1, .2, …)
 * once it grows past a size limit. The constructor or Configure stores the settings and opens the
 * file through CreateFilePtr. CreateFilePtr appends to an existing file that is under the limit,
 * and otherwise calls BackupLogFile to shift the copies and start an empty file. Write(message,
 * priority) adds a timestamp and priority, filters by the level set through Level, rotates
 * oversized files and passes the line to Write(message), which reopens a closed writer. Each file
 * operation first runs a free-space check that also rewrites m_Configured.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

#endregion

namespace LoggerIF
{
    /// <summary>
    /// CLogger provides basic logging at file or debug consoles windows.
    /// </summary>

    public class CLogger
    {      

    #region Public Implementation

        /// <summary>
        /// GetFreeDiskSpace in this class queries DriveInfo rather than calling this import.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);

        /// <summary>
        /// CLogger Constructor, setting default fields.
        /// </summary>
        public CLogger() { }

        /// <summary>
        /// Constructor with parameter.
        /// </summary>
        public CLogger(bool in_enabled, string in_LogFolder,string in_LogFileName,
                       long in_fileSize, int in_noFile, bool unauthorized)
        {
            // Level 3 matches INFO in PriorityLevel, so all four named priorities pass the filter
            // until Level is called.
            m_Level = 3; // Default logging to info.
            // A count of zero would make Configure reject every setting, so it is raised to 1.
            // With one file, BackupLogFile keeps no numbered copy.
            if (in_noFile < 1)
            {
                in_noFile = 1; // Let's config to minimum one file.
            }
            // unauthorized is a by-value constructor argument, so the access-denied result stays
            // invisible to the caller. WriteHeader goes through Write, which retries opening the
            // file if Configure failed.
            Configure(in_enabled, in_LogFolder, in_LogFileName, in_fileSize, in_noFile, ref unauthorized);
            WriteHeader();
        }

        /// <summary>
        /// Configure the Logger.
        /// </summary>
        public bool Configure(bool in_enabled, string in_LogFolder, string in_LogFileName, 
                              long in_fileSize, int in_noFile, ref bool unauthorized)
        {
            // Starting from false means a rejected argument or a caught exception reports the
            // logger as unconfigured.
            m_Configured = false;
            //Init other params.
            try
            {
                // Settings are stored only when folder and name are non-empty and size and count
                // are non-zero. Otherwise the earlier settings and open writer are kept and false
                // is returned. A null folder or name throws in Equals and is caught below.
                if ((!in_LogFolder.Equals("")) && (!in_LogFileName.Equals(""))
                    && (!in_fileSize.Equals(0)) && (!in_noFile.Equals(0)))
                {
                    m_Enabled = in_enabled;
                    m_LogFolder = in_LogFolder;
                    m_LogFileName = in_LogFileName;
                    m_fileSize = in_fileSize;
                    // m_noFile counts the live file plus its numbered copies. With folder C:\Logs
                    // and name Tracelog, the path becomes C:\Logs\Tracelog.txt.
                    m_noFile = in_noFile;

                    //create the file path once.
                    m_location = m_LogFolder + "\\" + m_LogFileName + ".txt";

                    // Create the log file pointer
                    if (CreateFilePtr(ref unauthorized))
                    {
                        // CreateFilePtr's disk check may already have set this flag. Here it is
                        // confirmed only when a writer was obtained.
                        m_Configured = true;
                    }
                    else
                    {
                        m_Configured = false;
                    }
                }

            }
            catch (Exception e)
            {
                System.Console.WriteLine("[CLogger][Configure] Exception: " + e.Message);
            }
            return m_Configured;
        }

        /// <summary>
        /// Create the file pointer to begin writting.
        /// </summary>
        private bool CreateFilePtr(ref bool unauthorizedFlag)
        {
            bool flag = false;
            unauthorizedFlag = false;
            try
            {
                // The open writer is closed first so its handle is released before the file is
                // reopened or copied during rotation.
                DisposeFilePtr(); //Close any current file.
                // The parent of the full file path is the log folder; it is created when missing
                // so the later open or new StreamWriter can succeed.
                DirectoryInfo di = Directory.GetParent(m_location);
                if (!di.Exists)
                {
                    // Create directory if not existing.
                    di.Create();
                }
                // With less than 100 bytes free nothing is opened, and false is returned while the
                // unauthorized flag stays false.
                if (GetFreeDiskSpace(m_LogFolder))
                {
                    // A missing file, or one at or above the limit, goes to BackupLogFile.
                    // Example: with a limit of 1,024,000 bytes, a file of exactly 1,024,000 bytes
                    // is rotated rather than appended.
                    if (File.Exists(m_location) && (FileLength(m_location) < m_fileSize))
                    {
                        // open the current log file;
                        StreamWriter sw = File.AppendText(m_location);
                        if (sw != null)
                        {
                            // The synchronized wrapper serializes WriteLine and Flush calls made
                            // from several threads on this writer.
                            m_FilePtr = TextWriter.Synchronized(sw);
                        }

                        if (m_FilePtr != null)
                        {
                            flag = true;
                        }
                    }
                    else
                    {
                        flag = BackupLogFile();
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Access denial is reported through the ref flag so callers can tell it apart from
                // other I/O failures.
                flag = false;
                unauthorizedFlag = true;
            }
            catch (IOException)
            {
                unauthorizedFlag = false;
                m_Configured = false;
                flag = false;
            }
            catch (Exception)
            {
                unauthorizedFlag = false;
                m_Configured = false;
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Get length of FILE in bytes
        /// </summary>
        private Int64 FileLength(string strLogFilePath)
        {
            // A missing file or any error yields 0, so a file that cannot be inspected counts as
            // empty and passes the size checks.
            try
            {
                if (File.Exists(strLogFilePath))
                {
                    FileInfo info = new FileInfo(strLogFilePath);
                    return info.Length;
                }
                else
                    return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

       /// <summary>
       /// Finds the drive root of the folder and reads its available free space. Each call also
       /// overwrites m_Configured and the static m_NotEnoughDisk. A passing check sets m_Configured
       /// to true even when no writer is open.
       /// </summary>
       private bool GetFreeDiskSpace(string dir)
        {
            ulong FreeBytesAvailable;
            ulong TotalNumberOfBytes;
            ulong TotalNumberOfFreeBytes;
            bool success = true;//set to true meaning , it is success

            try
            {
                // kernel32's GetDiskFreeSpaceEx is missing outside Windows; the managed drive query gives the free bytes.
                TotalNumberOfFreeBytes = (ulong)new DriveInfo(Path.GetPathRoot(Path.GetFullPath(dir))).AvailableFreeSpace;
                {

                    if (TotalNumberOfFreeBytes < 100)
                    {
                        m_Configured = false;
                        m_NotEnoughDisk = true;
                        success = false;//set to false meaning , it is fail
                    }
                    else
                    {
                        m_Configured = true;
                        m_NotEnoughDisk = false;
                        success = true;//set to true meaning , it is success
                    }
                }
            }
            catch (System.Exception)
            {
                // A query that throws, such as for a null folder or one whose drive cannot be
                // read, counts as no space.
                m_Configured = false;
                return false;//set to false meaning , it is fail
            }
            return success;//return the pass fail flag
        }

        /// <summary>
        /// Compute the accumulated clock value for the given duration.
        /// </summary>
        public double Clock(double duration)
        {
            // Only the seconds field of the current time (0–59) is used. Trace: at second 10 with
            // duration 5 and m_OldDuration 0, the result is 15 and 5 is stored. A call at second
            // 12 with duration 5 gives 17 + 5 = 22 and stores 10.
            double start = System.DateTime.Now.Second;
            double retVal = start + duration;

            if (retVal < 60)
            {
                m_CurrTime = retVal + m_OldDuration;
            }
            else if (retVal >= 60)
            {
                // Once start plus duration reaches 60, only the stored duration modulo 60 is
                // added.
                m_CurrTime = retVal + (m_OldDuration % 60);
            }
            m_OldDuration = m_CurrTime - start;
            return m_CurrTime;
        }

        /// <summary>
        /// Set the Log level (FATAL/ERROR/WARNING/INFO).
        /// </summary>
        public void Level(int in_level)
        {
            // A message passes when its priority number is at most this value. For example, level
            // 1 keeps FATAL (0) and ERROR (1) and drops WARNING and INFO.
            m_Level = in_level;
        }

        /// <summary>
        /// Get priority level.
        /// </summary>
        public int PriorityLevel(string priority)
        {
            // Matching is exact and case-sensitive against the strings defined in Priority.
            switch (priority)
            {
                case "FATAL":
                    m_PriorityLevel = 0; //Critical error.
                    break;
                case "ERROR":
                    m_PriorityLevel = 1;
                    break;
                case "WARNING":
                    m_PriorityLevel = 2;
                    break;
                case "INFO":
                    m_PriorityLevel = 3;
                    break;
                // An unknown string leaves m_PriorityLevel as it was, so it reuses the number from
                // the previous call (0 on a new instance).
                default:
                    // No logging message
                    break;
            }
            return m_PriorityLevel;

        }

        /// <summary>
        /// Directly Write the message.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool Write(String message)
        {
            bool flag = false;
            bool unauthorized = false;
            try
            {
                if (GetFreeDiskSpace(m_LogFolder))
                {
                    FileInfo fInfo = new FileInfo(m_location);
                    // A read-only log file makes the call return false without touching the
                    // writer.
                    if (File.Exists(m_location) && (fInfo.IsReadOnly))
                    {
                        return flag;
                    }
                    // A writer closed by Dispose, a failed configuration or a failed rotation is
                    // reopened here, and a new header is written before the message.
                    if (m_FilePtr == null)
                    {
                        // try to create file pointer config again if it fail.
                        m_Configured = CreateFilePtr(ref unauthorized);
                        if ((m_Configured) && (m_Enabled) && (m_FilePtr != null))
                        {
                            // The writer is open by now, so WriteHeader's nested calls to Write
                            // take the else branch instead of recursing further.
                            WriteHeader();
                            m_FilePtr.WriteLine(message);
                            // Flushing after each line keeps the file current even if the process
                            // ends without Dispose.
                            m_FilePtr.Flush();
                            flag = true;
                        }
                    }
                    else if ((m_Configured) && (m_Enabled) && (m_FilePtr != null))
                    {
                        m_FilePtr.WriteLine(message);
                        m_FilePtr.Flush();
                        flag = true;
                    }
                }
            }
            catch (Exception)
            {
                // The next passing disk check sets m_Configured back to true, so a later write can
                // proceed.
                m_Configured = false;
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Write the message with priority.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="priority"></param>
        /// <returns></returns>
        public bool Write(String message, String priority)
        {
            try
            {
                // m_location stays empty until Configure accepts its arguments, so an unconfigured
                // logger returns false here.
                if ((!m_location.Equals(@"\")) && (m_location != null) && (!m_location.Equals("")))
                {
                    // Check if maximum file size is oversized
                    String Datestring = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                    // The file length is read from disk on each prioritized write and compared
                    // with the limit in bytes.
                    if (FileLength(m_location) <= m_fileSize)
                    {
                        if (PriorityLevel(priority) <= m_Level)
                        {
                            // The line is a bracketed timestamp with milliseconds, then the
                            // bracketed priority, a space and the message.
                            return (Write("[" + Datestring + "][" + priority + "] " + message));
                        }
                    }
                    else
                    {
                        // Rotation happens before the level filter, so a message that is filtered
                        // out can still trigger rotation.
                        m_Configured = BackupLogFile();
                        if ((m_Configured) && (PriorityLevel(priority) <= m_Level))
                        {
                            return (Write("[" + Datestring + "][" + priority + "] " + message));
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            // Reached when the message was filtered out or rotation failed.
            return false;
        }

        /// <summary>
        /// Create file index.
        /// </summary>
        public bool BackupLogFile()
        {
            bool flag = false;

            try
            {
                if (GetFreeDiskSpace(m_LogFolder))
                {
                    // The writer is closed so the live file can be copied and recreated.
                    DisposeFilePtr();

                    // This base is built from m_location, so the backup names match the .1 copy
                    // written below whether or not m_LogFolder ends in a backslash.
                    string fileNameBase = m_location + ".";

                    //Copy the last backup file to the next index.
                    for (int index = (m_noFile - 2); index > 0; index--)
                    {
                        // Copies shift from the highest index down so each one moves before it is
                        // overwritten. With m_noFile 4, .2 goes to .3 and then .1 to .2, keeping
                        // three numbered copies. With m_noFile 2 the loop does not run.
                        string file1 = fileNameBase + index;
                        string file2 = fileNameBase + (index + 1);
                        if (File.Exists(file1))
                        {
                            File.Copy(file1, file2, true);
                        }
                    }

                    //Copy the current file log to the file.1
                    if (File.Exists(m_location))
                    {
                        // With a single file allowed, the old contents are not copied anywhere.
                        if (m_noFile > 1)
                        {
                            File.Copy(m_location, m_location + @".1", true);
                        }
                        //Clean the current file for the next logging message.
                        File.Delete(fileNameBase);
                    }

                    // The StreamWriter constructor creates or truncates the file, so the live log
                    // restarts empty after its contents went to .1.
                    StreamWriter sw = new StreamWriter(m_location);
                    if (sw != null)
                    {
                        m_FilePtr = TextWriter.Synchronized(sw);
                        flag = true;
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("[CLogger][BackupLogFile] Exception: " + e.Message);
            }
            return flag;
        }

        /// <summary>
        /// Write the header of the log file.
        /// </summary>
        public bool WriteHeader()
        {
            // Each banner line is written only if the previous one succeeded. The banner goes
            // through the plain Write, so it has no timestamp and skips the level filter and size
            // rotation.
            bool flag = false;
            try
            {
                flag = Write(@"=============================================================================================================");
                if (flag)
                {
                    flag = Write(@"Communication Assistant Log Created at " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                if (flag)
                {
                    flag = Write(@"=============================================================================================================");
                }
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Dispose the current file pointer.
        /// </summary>
        private void DisposeFilePtr()
        {
            try
            {
                if (m_FilePtr != null)
                {
                    // Setting the field to null signals Write to reopen the file on its next call.
                    m_FilePtr.Close();
                    m_FilePtr.Dispose();
                    m_FilePtr = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Dispose the appLogger.
        /// </summary>
        public void Dispose()
        {
            // The settings stay in place, so a later Write reopens the same file through
            // CreateFilePtr.
            DisposeFilePtr();
            m_Configured = false;
        }

        //..HiPerfTimer class..
        internal class HiPerfTimer
        {
            /// <summary>
            /// Raw performance-counter ticks recorded by Start and Stop.
            /// </summary>
            long startTime, stopTime;
            long freq;

            [DllImport("Kernel32.dll")]
            private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

            [DllImport("Kernel32.dll")]
            private static extern bool QueryPerformanceFrequency(out long lpFrequency);

            //..Constructor..
            public HiPerfTimer()
            {
                startTime = 0;
                stopTime = 0;

                // freq is the counter's ticks per second and is the divisor in Duration.
                QueryPerformanceFrequency(out freq);
            }

            //..Methods..
            public void Start()
            {
                // let the timer get going
                Thread.Sleep(0);

                // Sleep(0) yields the rest of the time slice before the start tick is sampled.
                QueryPerformanceCounter(out startTime);
            }

            public void Stop()
            {
                QueryPerformanceCounter(out stopTime);
            }

            public double Duration
            {
                get
                {
                    // Example: 3,000,000 ticks at 10,000,000 per second is 0.3 seconds. Before
                    // Start and Stop are called, both ticks are 0 and the result is 0.
                    return (double)(stopTime - startTime) / (double)freq;
                }
            }

        }

    #endregion
    #region private 

        //..Member Variables..
        private bool m_Enabled = true;

        /// <summary>
        /// These statics are shared by every CLogger instance.
        /// </summary>
        public static String LogError;
        public static String LogWarning;
        public static bool m_loggerMessage;
        public static bool m_MessagePriority;
        /// <summary>
        /// Set by every disk check of any instance, so it reflects the most recent check by any
        /// logger.
        /// </summary>
        public static bool m_NotEnoughDisk;
        /// <summary>
        /// With the parameterless constructor this stays null, the disk check fails and nothing is
        /// written until Configure succeeds.
        /// </summary>
        private String m_LogFolder;
        private String m_LogFileName = string.Empty;
        private bool m_Configured = false;
        /// <summary>
        /// Null means no open file; Write uses this to decide whether to reopen.
        /// </summary>
        private TextWriter m_FilePtr = null;
        private string m_location = string.Empty; //m_LogFolder+m_LogFileName.
        /// <summary>
        /// m_CurrTime and m_OldDuration carry state between calls to Clock.
        /// </summary>
        private double m_CurrTime;
        private double m_OldDuration;
        private Int64 m_fileSize;
        private int m_noFile;
        private int m_PriorityLevel;
        /// <summary>
        /// Stays 0 with the parameterless constructor, so only FATAL passes the filter there.
        /// </summary>
        private int m_Level;

        /// <summary>
        /// Enable or disable the logger.
        /// </summary>
        [CategoryAttribute("Behavior"), DescriptionAttribute("Determine the m_Enabled of the logger.")]
        public bool Enabled
        {
            get { return m_Enabled; }
            // Disabling keeps the file open, but Write then returns false without writing.
            set { m_Enabled = value; }
        }

    #endregion
    }
}
