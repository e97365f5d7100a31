/*
 * Lets only one instance of the program run, then starts the wrapper API and the login flow. A
 * named mutex decides whether this process is the first one. Under Mono, a lock on a temp file
 * does the same job. A second instance brings an existing VMA window forward on Windows and
 * returns. The first instance reads settings and optional arguments, starts the wrapper, and
 * registers a notification callback. It then logs in automatically or shows the login form, and
 * runs the message loop unless CVMA.m_bExit is set.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Wrapper;
namespace VMA
{
    static class CProgram
    {
        /// <summary>
        /// Value passed to ShowWindow so that a minimised window of the running instance is
        /// restored to its normal size.
        /// </summary>
        private const int SW_RESTORE = 9;
        /// <summary>
        /// Language loaded when the tag given in args[2] fails to load.
        /// </summary>
        private const string ENG_LANG_TAG = "English-US";
        [DllImport("user32.dll")]
        private static extern int SetForegroundWindow(int hWnd);
        [DllImport("user32.dll")]
        private static extern IntPtr ShowWindow(IntPtr hWnd, int nCmdShow);
        /// <summary>
        /// Static, so the delegate handed to VMAPI_SetNotificationMsg stays referenced for the rest
        /// of the process.
        /// </summary>
        public static CWrapperClass.SetNotificationDelegate m_dNotify;
        
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {


            bool bCreateNew = true;
            // bCreateNew comes back true only when this call created the mutex, so the first
            // process owns it.
            Mutex Singletone = new Mutex(true, "VMA_SINGLETON", out bCreateNew);
            // Mono keeps named mutexes inside the process: there a lock on a file of the same name
            // stands for it between processes.
            FileStream singleLock = null;
            if (bCreateNew && Type.GetType("Mono.Runtime") != null)
            {
                try
                {
                    singleLock = new FileStream(Path.Combine(Path.GetTempPath(), "VMA_SINGLETON"), FileMode.OpenOrCreate);
                    // Locks the first byte of the file. Another process already holding that lock
                    // makes this call throw IOException, which marks this process as a second
                    // instance.
                    singleLock.Lock(0, 1);
                }
                catch (IOException)
                {
                    bCreateNew = false;
                }
            }
            if (!bCreateNew)
            {
                // The window of the first process found by name is raised and restored.
                Process[] curProcess = Process.GetProcessesByName("VMA");
                // user32 exists only on Windows.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    SetForegroundWindow(curProcess[0].MainWindowHandle.ToInt32());
                    ShowWindow(curProcess[0].MainWindowHandle, SW_RESTORE);
                }
                return;
            }
            // Settings are read from the arguments before tracing, language and the wrapper start.
            CCommon.GetInstance.InitializeSetting(args);

            CTracer.InitializeTrace();
            API_errInfo errChannel = new API_errInfo();         //wrapper의 error structure
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            
            // Arguments are read by position: the language tag is at index 2, a window-message
            // number at index 3 and a code-page code at index 4.
            if (args.Length >= 3)
            {
                if (LanguageController.Load(args[2]) != ELCResponseCode.Succeed)
                {
                    LanguageController.Load(ENG_LANG_TAG);
                    CErrorHandler.Instance.ShowGUIMsg("G000004");
                }
                if (args.Length >= 4)
                {
                    // Parameter Change menu-language, channel save Window Message Number
                    try
                    {
                        // A value that is not an integer ends Main before the wrapper is started.
                        CWinMsg.SetHandle(int.Parse(args[3]));
                    }
                    catch
                    {
                        return;
                    }
                    
                    if (args.Length >= 5)
                    {
                        // The codes are compared case-insensitively, so "1e" also selects 1251.
                        // Any unlisted code falls through to 1252.
                        if (args[4].Equals("07", StringComparison.OrdinalIgnoreCase) ||
                            args[4].Equals("1F", StringComparison.OrdinalIgnoreCase))   //추가 : pl
                        {
                            CCommon.GetInstance.SetConversionCodePage(1250); //Eastern Europe
                        }
                        else if (args[4].Equals("0B", StringComparison.OrdinalIgnoreCase) || args[4].Equals("1E", StringComparison.OrdinalIgnoreCase)) //cr, ru
                        {
                            CCommon.GetInstance.SetConversionCodePage(1251); //Cyrillic
                        }
                        else if (args[4].Equals("12", StringComparison.OrdinalIgnoreCase)) //gk
                        {
                            CCommon.GetInstance.SetConversionCodePage(1253); //Greek 
                        }
                        else
                        {
                            CCommon.GetInstance.SetConversionCodePage(1252); //Western Europe & Latin America
                        }
                    }
                }
            }
            else
            {
                LanguageController.Load();
            }

            CWrapperClass.initialize(0);
            // A return of 0 means the API started. Otherwise errChannel carries the error that is
            // shown instead.
            int ret = CWrapperClass.VMAPI_Start(ref errChannel);
            if (ret == 0)
            {
                //Delegate 추가
                CNotify notify = new CNotify();
                m_dNotify = notify.Notify;
                ret = CWrapperClass.VMAPI_SetNotificationMsg( m_dNotify );
                CLogin login = new CLogin();

                if (CCommon.GetInstance.GetLoginMode() == CDefine.loginMode.Automatic)  //자동 로그인
                {
                    bool bSomeAgent = false;
                    // Login sets bSomeAgent. The warning about it is shown only after the main
                    // window has been created.
                    ret = login.Login(ref bSomeAgent);
                    //		0:success, 
                    //		-1: internal error
                    //		-2: agent password wrong or agent ID duplicated
                    //		-3: agent PW Expired
                    //		-4: VMA_PU_SERVER_LOGIN_RETRY
                    //		-5: signal id,passwd expired
                    //		-6: signal tenant in active(automatic login only)
                    //		-7: systemState locked(login fail)
                    if (ret == 0)
                    {
                        login.Close();
                        CVMA main = new CVMA();
                        if (bSomeAgent)
                        {
                            CErrorHandler.Instance.ShowGUIMsg("W000001");
                        }
                        if (!CVMA.m_bExit)
                        {
                            main.Show();
                        }

                    }
                    else if (login.IsDisposed)
                    {
                        // A disposed login form leaves nothing on screen, so the message loop is
                        // skipped.
                        CVMA.m_bExit = true;
                    }
                    else
                    {
                        login.Show();
                    }
                }
                else //수동 로그인
                {
                    login.Show();
                }
                if (!CVMA.m_bExit)
                {
                    // Runs with no main form, so closing a form does not end the loop. Only
                    // Application.Exit or ExitThread does.
                    Application.Run();
                }
                
            }
            else
            {
                CErrorHandler.Instance.ShowAPIMsg(errChannel);

             }
            // Called after a failed start too, and before tracing is ended.
            CWrapperClass.VMAPI_End();
            CTracer.EndTrace();
            // Keeps the mutex and the file lock reachable until Main returns, so the instance
            // guard is not collected early.
            GC.KeepAlive(Singletone);
            GC.KeepAlive(singleLock);
        }

    }
}
