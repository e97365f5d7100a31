/*
 * Wraps three user32 window calls so the same callers run on Windows and on Mono. The platform is
 * checked once, when the class is first used. The native exports are entered only on Win32NT;
 * elsewhere the two setters report false and the foreground query falls back to this process's
 * active form.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace UMA
{
    /// <summary>
    /// user32 window calls. Mono has no user32: there another process's window can't be reached, and the
    /// foreground window is this process's active form.
    /// </summary>
    internal static class UnsafeNativeMethods
    {
        private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool NativeSetForegroundWindow(int hWnd);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool NativeShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        private static extern int NativeGetForegroundWindow();

        public static bool SetForegroundWindow(int hWnd)
        {
            // && short-circuits, so off Windows the import is never called and false comes back.
            return IsWindows && NativeSetForegroundWindow(hWnd);
        }

        public static bool ShowWindow(IntPtr hWnd, int nCmdShow)
        {
            return IsWindows && NativeShowWindow(hWnd, nCmdShow);
        }

        public static int GetForegroundWindow()
        {
            if (IsWindows)
            {
                return NativeGetForegroundWindow();
            }
            // 0 stands for no window when no form of this process is active.
            return Form.ActiveForm == null ? 0 : Form.ActiveForm.Handle.ToInt32();
        }
    }
}
