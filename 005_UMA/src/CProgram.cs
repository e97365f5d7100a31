/*
 * Main is the process entry point. It loads settings and tracing, then reads seven positional
 * command-line arguments. A named mutex limits the program to one instance; a second launch brings
 * the running window forward and exits. The first instance loads the language file (falling back
 * to English), starts the wrapper API, registers a notification callback, and constructs CUMA. It
 * then runs a formless message loop unless CUMA has already flagged exit, and ends the API and
 * tracing last.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using UMA.Properties;
using Wrapper;
using System.Diagnostics;

namespace UMA
{
    /// <summary>
    /// UM Playback Control プロセス制御クラス
    /// </summary>
    internal static class CProgram
    {
        /// <summary>
        /// 最小化したウィンドウを元に戻す
        /// </summary>
        private const int SW_RESTORE = 0x09;               // Restores the window.

        /// <summary>
        /// 英語米国の言語を示す文字列
        /// </summary>
        private const string ENG_LANG_TAG = "EnglishUS";

        /// <summary>
        /// Marker passed in the third argument to mean an empty value, since a blank positional
        /// argument cannot be given reliably.
        /// </summary>
        private const string EmptyPassword = "<empty>";
        
        /// <summary>
        /// Held in a static field so the delegate handed to VMAPI_SetNotificationMsg stays
        /// reachable for as long as the registration lasts.
        /// </summary>
        static CWrapperClass.SetNotificationDelegate m_dNotify;

        /// <summary>
        /// アプリケーションのメインのエントリポイント
        /// </summary>
        /// <param name="args">起動オプション</param>
        [STAThread]
        private static void Main(string[] args)
        {
            string sUser = string.Empty;
            string sPass = string.Empty;
            string sReceptPass = string.Empty;
            int iReceptPass = -1;
            string sWMsg = string.Empty;
            string sLngFileName = string.Empty;
            int iShowMode = -1;

            // Settings and tracing start outside the try, so a failure here is not caught by the
            // handler below.
            UMACommon.GetInstance.InitializeSetting();     // 設定ファイルから設定情報を取得
            Tracer.InitializeTrace();               // トレース初期化


            try
            {
                // With no arguments, the English resources are loaded only to show message
                // G000013, and Main then returns.
                if (args.Length == 0)
                {
                    LanguageController.Load(ENG_LANG_TAG);
                    ErrorHandler.Instance.ShowGUIMsg("G000013");
                }
                else
                {
                    // Options are read by position: 0 IP address, 1 mailbox, 2 password or marker,
                    // 3 idle seconds, 4 title, 5 language file, 6 window to notify.
                    int iPassword = 0;
                    int iWMsg = 0;

                    // Arguments are read by index, so fewer than seven throws
                    // IndexOutOfRangeException, which the catch below only traces.
                    sUser = args[0];
                    sPass = args[1];
                    if (args[2] != EmptyPassword)
                    {
                        sReceptPass = args[2];
                    }
                    // A non-numeric fourth argument leaves iReceptPass at -1.
                    if (int.TryParse(args[3], out iPassword))
                    {
                        iReceptPass = iPassword;
                    }
                    
                    sWMsg = args[4];
                    sLngFileName = args[5];
                    // A non-numeric seventh argument falls back to 0.
                    if (int.TryParse(args[6], out iWMsg))
                    {
                        iShowMode = iWMsg;
                    }
                    else
                    {
                        iShowMode = 0;
                    }

                    bool aIsNewInstance;
                    // The mutex is created already owned; aIsNewInstance is false when another
                    // process holds the name.
                    Mutex aMutex = new System.Threading.Mutex(true, "UMA_SINGLETON", out aIsNewInstance);

                    if (!aIsNewInstance)
                    {
                        // すでに他のインスタンスが起動しているので終了する
                        Process[] processes = Process.GetProcessesByName("UMA");
                        // Brings the first process named UMA to the front and restores it if
                        // minimized; this launch then falls through to the end of Main.
                        UnsafeNativeMethods.SetForegroundWindow(processes[0].MainWindowHandle.ToInt32());
                        UnsafeNativeMethods.ShowWindow(processes[0].MainWindowHandle, SW_RESTORE);
                    }
                    else
                    {

                        API_errInfo aErrInfo = new API_errInfo();

                        // 通常の処理
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);

                        // 多言語リソースを読み込む
                        string sLanguage = sLngFileName;

                        // 外部設定ファイル（起動オプションで指定されているファイル）の読み込みを試みる
                        if (LanguageController.Load(sLanguage) != ELCResponseCode.Succeed)
                        {
                        // 外部設定ファイルの読み込みに失敗した場合は、組み込みリソースから読み込む
                        LanguageController.Load(ENG_LANG_TAG);

                        // エラーログ記録
                        ErrorHandler.Instance.ShowGUIMsg("G000004");          // L000004
                        }

                        // ウインドウメッセージを送信するウインドウを設定する。
                        WindowMessage.SetHandle(iShowMode);

                        // API初期化
                        CWrapperClass.initialize(0);
                        // aErrInfo is filled by the API on failure and shown by ShowAPIMsg below.
                        int aResult = CWrapperClass.VMAPI_Start(ref aErrInfo);

                        // API開始が成功しているか
                        if (aResult == 0)
                        {
                            Tracer.WriteLine(typeof(CUMA), "API_Start");
                            // Setup notification
                            UMANotify aNotify = new UMANotify();
                            m_dNotify = new CWrapperClass.SetNotificationDelegate(aNotify.Notify);
                            aResult = CWrapperClass.VMAPI_SetNotificationMsg(m_dNotify);

                            // CUMA is constructed for its side effects; the reference is not kept
                            // here.
                            new CUMA(sUser, sPass, sReceptPass, sWMsg, iReceptPass);

                            // Application.Run with no form runs the message loop until
                            // Application.Exit or ExitThread is called elsewhere.
                            if (!CUMA.IsExit)
                            {
                                // ログインダイアログから呼ばれていない場合にのみAppRunする。
                                Application.Run();
                            }
                        }
                        else
                        {
                            ErrorHandler.Instance.ShowAPIMsg(aErrInfo);
                        }

                        // Runs after the message loop returns and also after a failed start, so
                        // the API is ended in both cases.
                        CWrapperClass.VMAPI_End();
                        Tracer.EndTrace();
                        // Keeps the mutex reachable until here, so the garbage collector cannot
                        // reclaim it and free the name while the application is still running.
                        GC.KeepAlive(aMutex);
                    }
                }
            }
            catch (Exception ex)
            {
                // 通常処理に影響が無い為、これ以上の処理を行わない
                // 且つ、発生する事は考えにくいので、以降、このメソッドでのcatchは行わない
                Tracer.WriteLine(typeof(CProgram),
                                              System.Reflection.MethodBase.GetCurrentMethod().Name + " " +
                                              ex.StackTrace + ":FAILED:" + "ErrorCode:");
                
            }
        }

    }
}
