using System;
using System.Diagnostics;
using CA.Main;

namespace CA.Softphone
{
    /// <summary>
    /// The link from CA to the softphone window (part 014, running as its own process beside its
    /// engine). The softphone talks to CA through the registered window message
    /// uCAWM_SOFTPHONECOMM, with the command in WParam; in reply to WP_ASK_STATUS it sends its
    /// window handle in LParam (CMain.WndProc keeps it in softphoneWndId). When CA exits with the
    /// softphone option on, the softphone process is closed with it.
    /// </summary>
    public static class CSoftphoneHandler
    {
        /// <summary>Commands the softphone sends in WParam of uCAWM_SOFTPHONECOMM.</summary>
        public enum CommWithWP
        {
            WP_ASK_STATUS = 1
        }

        /// <summary>How long the softphone is given to close its window before it is ended.</summary>
        private const int CLOSE_WAIT_MS = 5000;

        /// <summary>The window message shared by CA and the softphone.</summary>
        public static readonly int uCAWM_SOFTPHONECOMM = CMain.RegisterWindowMessage("WM_CA_SOFTPHONECOMM");

        /// <summary>The softphone process, while CA has one running.</summary>
        public static Process proc = null;

        /// <summary>The softphone's window handle, as it reported it (IntPtr.Zero until then).</summary>
        public static IntPtr softphoneWndId = IntPtr.Zero;

        /// <summary>
        /// Asks the softphone to close its window and waits for it; a softphone that does not
        /// close in time is ended.
        /// </summary>
        public static void CloseSoftphone()
        {
            if (proc == null || proc.HasExited)
            {
                return;
            }
            try
            {
                if (!proc.CloseMainWindow() || !proc.WaitForExit(CLOSE_WAIT_MS))
                {
                    proc.Kill();
                    proc.WaitForExit(CLOSE_WAIT_MS);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSoftphoneHandler-CloseSoftphone] " + ex.Message);
            }
            softphoneWndId = IntPtr.Zero;
        }
    }
}
