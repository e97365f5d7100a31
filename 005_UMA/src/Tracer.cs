/*
 * Queues trace lines in a synchronized list and writes them to a log file from a low-priority
 * background thread, so callers do not wait on file writes. InitializeTrace, when the common
 * settings enable logging, opens a BackupableFileStream on UMGUI_Log.txt under the configured
 * folder, wraps it in an auto-flushing writer, creates the list and starts the thread. WriteLine
 * stamps each message with the local time and queues it; OutputTrace writes queued lines oldest
 * first and sleeps a second when none are waiting; EndTrace aborts the thread and drops the
 * references. InitializeTrace must run first, because WriteLine's empty catch swallows any error
 * and the message is lost.
 */
using System;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Collections;

namespace UMA
{

    /// <summary>
	/// トレース取得用のメソッドを提供するクラス 
	///		
	/// リソースWindowsタスクマネージャの遅延を防ぐため、
	/// この機能を用意してします。
    /// </summary>
    public sealed class Tracer
    {
		#region 定数定義
		/// <summary>
		/// 失敗タグ
		/// </summary>
		public const string TraceTagFailed = ":FAILED:ErrorCode:";

		/// <summary>
		/// 機能開始タグ
		/// </summary>
		public const string TraceTagStart = ":START";

		/// <summary>
		/// 機能継続タグ
		/// </summary>
		public const string TraceTagCont = ":CONT";

		/// <summary>
		/// 機能終了タグ
		/// </summary>
		public const string TraceTagEnd = ":END";

		/// <summary>
		/// 区切り文字
		/// </summary>
		private const string TraceTagDot = ".";
		#endregion

		#region 静的フィールド
		/// <summary>
		/// ファイルストリームオブジェクト
		/// </summary>
		private static BackupableFileStream

	m_FileStream;


		/// <summary>
		/// ストリームライターオブジェクト
		/// </summary>
		private static StreamWriter m_StreamWriter;


		/// <summary>
		/// メッセージを格納するリスト
		/// </summary>
		private static ArrayList m_MessageList;


		/// <summary>
		/// トレース出力スレッド
		/// </summary>
		private static Thread m_TraceThread;
		#endregion
        
        #region コンストラクタ
        /// <summary>
        /// UMAトレース出力クラスのインスタンスを作る.
        /// </summary>
        private Tracer()
        {
        }
        #endregion

		#region 静的メソッド

		/// <summary>
		/// トレース出力の初期化.
		/// </summary>
		/// <remarks>
		/// ・ファイルストリームオブジェクト、ストリームライターオブジェクトのインスタンスの作成.
		/// ・トレース出力Threadの作成および起動.
		/// </remarks>
		public static void InitializeTrace()
        {
            try
            {
				if (UMACommon.GetInstance.GetLogFlag)
				{
					string strLogPath = UMACommon.GetInstance.GetLogPath;
					// A path containing ":\" is treated as drive-qualified; any other path, e.g.
					// the default Log\, is placed under the application data folder. It must end
					// in a separator because the file name is appended directly.
					if (strLogPath.Contains(@":\"))
					{
						CreateFileStream(strLogPath);
					}
					else
					{
						strLogPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Lorvolin\" + @"Communication Assistant\" + @"UM Playback Control\" + strLogPath;
						CreateFileStream(strLogPath);
					}

					m_FileStream.CanSplitData = false;
					m_StreamWriter = new StreamWriter(m_FileStream);
					// AutoFlush sends each line to the stream as soon as it is written.
					m_StreamWriter.AutoFlush = true;

					// The wrapper is needed because WriteLine adds from caller threads while the
					// trace thread reads and removes.
					m_MessageList = ArrayList.Synchronized(new ArrayList());

					try
					{
						m_TraceThread = new Thread(new ThreadStart(OutputTrace));
						m_TraceThread.Name = "UMATrace";
						// Lowest priority keeps trace writing behind the application's own work.
						m_TraceThread.Priority = ThreadPriority.Lowest;
						m_TraceThread.Start();
					}
					catch (Exception objException)
					{
						WriteLine(objException.GetType(), MethodBase.GetCurrentMethod().Name + TraceTagFailed + ":" + ":" + objException.Message);
					}
				}
            }
            catch
            {
            }
        }

		/// <summary>
		/// トレース出力
		/// </summary>
		/// <remarks>
		/// ・格納されたメッセージを1つずつ出力する.
		/// </remarks>
		public static void OutputTrace()
		{
			while (true)
			{
				// The list is a synchronized wrapper shared with WriteLine; only the head is read and
				// removed here, and a failed removal is ignored.
				if (m_MessageList.Count > 0)
				{
					//トレース書き込み
					m_StreamWriter.WriteLine((string)m_MessageList[0]);
					try
					{
						m_MessageList.RemoveAt(0);
					}
					catch
					{ }

				}
				else
				{
					// 出力メッセージがないので1000ms スリープする.
					Thread.Sleep(1000);
				}
			}
		}

		/// <summary>
		/// トレース出力の終了
		/// </summary>
		public static void EndTrace()
        {
            try
            {
				if (UMACommon.GetInstance.GetLogFlag)
				{
					// The output loop never exits on its own, so Abort is its only way to stop.
					m_TraceThread.Abort();
					m_FileStream = null;
					m_StreamWriter = null;
					m_MessageList = null;
				}
            }
            catch
            {
            }
        }

		/// <summary>
		/// 処理途中経過のトレース出力（システム関連）
		/// </summary>
		/// <param name="typeName">クラス名</param>
		/// <param name="methodName">エントリする関数名</param>
		public static void WriteLine(Type typeName, string methodName)
        {
            try
            {
				if (string.IsNullOrEmpty(methodName))
				{
					return;
				}

				if (UMACommon.GetInstance.GetLogFlag)
				{
					DateTime JudgeTime = System.DateTime.Now;
					// A "." is inserted unless methodName already starts with one, e.g.
					// typeof(UMA.Tracer) and "Init" give "UMA.Tracer.Init".
					string tmpTypeName = typeName + (methodName.StartsWith(TraceTagDot) ? string.Empty : TraceTagDot) + methodName;
					// Line layout: date, tab, time with milliseconds padded to three digits, tab,
					// type and method name.
					m_MessageList.Add(JudgeTime.ToString("yyyy.MM.dd\tHH:mm:ss:") + JudgeTime.Millisecond.ToString("000") + "\t" + tmpTypeName);
				}
            }
            catch
            {
            }
        }
	
		/// <summary>
		/// フォルダにfileを作成の処理
		/// LOGFILE
		/// ファイルのサイズ
		/// </summary>
		/// <param name="folderPath">FolderPath</param>
		private static void CreateFileStream(string folderPath)
		{
			// The file name is appended to the folder path with no separator added.
			string strLogPath = folderPath + "UMGUI_Log.txt";
			FileInfo fi = new FileInfo(strLogPath);
			if (fi.Exists)
			{
				// An existing file's current length is passed to the stream along with the
				// configured size and count.
				m_FileStream = new BackupableFileStream(strLogPath, UMACommon.GetInstance.GetLogSize, UMACommon.GetInstance.GetLogNum, fi.Length);
			}
			else
			{
				// The folder is created only when the log file does not exist yet.
				if (!Directory.Exists(folderPath))
				{
					Directory.CreateDirectory(folderPath);
				}
				m_FileStream = new BackupableFileStream(strLogPath, UMACommon.GetInstance.GetLogSize, UMACommon.GetInstance.GetLogNum);
			}
		}
		#endregion
	}
}
