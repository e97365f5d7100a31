/*
 * Queues trace lines from any thread and writes them to a rotating log file on one background
 * thread, and only when the common log flag is on. InitializeTrace opens the file stream and
 * writer, creates the shared queue and starts OutputTrace. WriteLine timestamps each message and
 * appends it to the queue. OutputTrace writes and removes the oldest entry, or sleeps when the
 * queue is empty. EndTrace stops the thread and drops the fields, and every method swallows its
 * own exceptions, so a WriteLine before InitializeTrace or after EndTrace silently loses the
 * message.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections;

namespace VMA
{
	/// <summary>
	/// Summary description for CTracer.
	/// </summary>
	public class CTracer
	{
		/// <summary>
		/// Private so the class is never instantiated; all state and methods are static.
		/// </summary>
		private CTracer()
		{	
		}

		public const string FAILED     = ":FAILED:ErrorCode:";
		public const string START      = ":START";
		public const string CONT       = ":CONT";
		public const string END        = ":END";
        /// <summary>
        /// Separator placed between the type name and the method name in WriteLine.
        /// </summary>
        private const string DOT      = ".";

		//------------//
		// Data Field //
		//------------//
        private static CFileStreamWithBackup m_FileStream;
        /// <summary>
        /// Wraps m_FileStream; AutoFlush is set so each written line is pushed to the stream at
        /// once.
        /// </summary>
        private static StreamWriter m_StreamWriter;
        /// <summary>
        /// Queue shared by WriteLine callers, which append, and the trace thread, which removes
        /// from the front.
        /// </summary>
        private static ArrayList m_MessageList;
        private static Thread m_TraceThread;

		public static void InitializeTrace()
		{
			// check whether the trace info should output into the log file
			try
			{
				if (CCommon.GetInstance.GetLogFlag())
				{
					// The path is joined by plain concatenation, so the configured log path needs
					// its own trailing separator.
					string strFileName              = CCommon.GetInstance.GetLogPath() + @"VMGUI_Log1.txt";
					FileInfo theCurrentTraceLogFile = new FileInfo(strFileName);

					// An existing file is reopened with its current length passed along with the
					// size and count limits.
					if (theCurrentTraceLogFile.Exists)
					{
						m_FileStream =  new CFileStreamWithBackup(strFileName, CCommon.GetInstance.GetLogSize(), CCommon.GetInstance.GetLogNum(), theCurrentTraceLogFile.Length);
					}
					else
					{
						// The folder is created only on the new-file branch, since an existing
						// file proves it is there.
						if (!Directory.Exists(CCommon.GetInstance.GetLogPath()))
						{
							Directory.CreateDirectory(CCommon.GetInstance.GetLogPath());
						}

						m_FileStream = new CFileStreamWithBackup(strFileName, CCommon.GetInstance.GetLogSize(), CCommon.GetInstance.GetLogNum());
					}
					m_FileStream.CanSplitData = false;
				
					m_StreamWriter = new StreamWriter(m_FileStream);
					m_StreamWriter.AutoFlush = true;
				
					// Synchronized wrapper, because Add and RemoveAt run on different threads.
					m_MessageList = ArrayList.Synchronized(new ArrayList());
					m_TraceThread = new Thread(new ThreadStart(OutputTrace));
					// Lowest priority keeps log writing from competing with the calling threads.
					m_TraceThread.Priority =  ThreadPriority.Lowest;
					// A background thread, so it does not keep the program alive where Main ends
					// without EndTrace (a window handle that is no number).
					m_TraceThread.IsBackground = true;
					m_TraceThread.Start();
				}
			}
			catch
			{
			}
		}

        public static void OutputTrace()
        {
            while (true)
            {
                // Index 0 is always the oldest entry because WriteLine only appends, so lines
                // reach the file in queue order.
                if (m_MessageList.Count > 0)
                {
                    m_StreamWriter.WriteLine((string)m_MessageList[0]);
                    try
                    {
                        m_MessageList.RemoveAt(0);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // With an empty queue the thread polls once a second, so a new line can wait
                    // up to about a second before it is written.
                    Thread.Sleep(1000);
                }
            }
        }

        public static void EndTrace()
        {
            // check whether the trace info should output into the log file
            try
            {
                if (CCommon.GetInstance.GetLogFlag())
                {
                    // Entries still in the queue are not written; they are discarded with the
                    // list.
                    m_TraceThread.Abort();
                    m_FileStream    = null;
                    m_StreamWriter  = null;
                    m_MessageList   = null;
                }
            }
            catch
            {
            }
        }

		//------------------//
		// Member Functions //
		//------------------//

		public static void WriteLine(Type typeName, string methodName)
        {
            // check whether the trace info should output into the log file
            try
            {
                // With the flag off nothing is queued, matching InitializeTrace, which then
                // created no queue.
                if (CCommon.GetInstance.GetLogFlag())
                {
                    DateTime time    = DateTime.Now;
                    // Type converts to its full name; "WndProc" gives "VMA.CTrackBar.WndProc",
                    // while ".WndProc" is used as is, so no dot is doubled.
                    string message = typeName + (methodName.StartsWith(DOT) ? string.Empty : DOT) + methodName;
                    // Line layout: year.month.day, tab, hours:minutes:seconds:, milliseconds
                    // padded to three digits (7 becomes "007"), tab, message.
                    m_MessageList.Add(time.ToString("yyyy.MM.dd\tHH:mm:ss:") + time.Millisecond.ToString("000") + "\t" + message); 
                }
            }
            catch
            {
            }
        }	
    }
}
