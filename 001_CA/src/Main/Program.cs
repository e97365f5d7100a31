using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace CA.Main
{
    /// <summary>
    /// The start of the Communication Assistant: one instance per user; a second start asks the
    /// running one to come back from the tray (the registered message CMain's WndProc handles) and
    /// ends.
    /// </summary>
    static class Program
    {
        private const string SINGLETON_NAME = "COMMUNICATIONASSISTANT_SINGLETON";
        private const string DEFAULT_FONT = "Microsoft Sans Serif";
        private static readonly IntPtr HWND_BROADCAST = new IntPtr(0xffff);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        [STAThread]
        static void Main()
        {
            bool bCreateNew;
            using (Mutex singleton = new Mutex(true, SINGLETON_NAME, out bCreateNew))
            {
                // Mono keeps named mutexes inside the process: there a lock on a file of the same
                // name stands for it between processes.
                FileStream singleLock = null;
                if (bCreateNew && Type.GetType("Mono.Runtime") != null)
                {
                    try
                    {
                        singleLock = new FileStream(Path.Combine(Path.GetTempPath(), SINGLETON_NAME), FileMode.OpenOrCreate);
                        singleLock.Lock(0, 1);
                    }
                    catch (IOException)
                    {
                        bCreateNew = false;
                    }
                }
                if (!bCreateNew)
                {
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    {
                        PostMessage(HWND_BROADCAST, CMain.RegisterWindowMessage("WM_COMMUNICATIONASSISTANT2RESTORE"), IntPtr.Zero, IntPtr.Zero);
                    }
                    return;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // CMain writes config.xml and the logs (Log, as LoggerIF names it) under this folder but does not create it.
                string appFolder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lorvolin"), "Communication Assistant");
                Directory.CreateDirectory(Path.Combine(appFolder, "Log"));

                CMain mainForm = new CMain(DEFAULT_FONT);
                // The constructor closes the form itself when the start-up fails.
                if (!mainForm.IsDisposed)
                {
                    Application.Run(mainForm);
                }
                GC.KeepAlive(singleLock);
            }
        }
    }
}
