using System;
using System.Net.Sockets;
using System.Windows.Forms;

using Wrapper;
using VMA;

namespace VMA
{
    public class CWinMsg
    {
        public const string LOGIN = "VMA_Login";

        private static IntPtr m_Handle;

        /// <summary>
        /// Posts the message and returns at once, without waiting for the target window to process
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll",
            EntryPoint = "SendNotifyMessage",
            CharSet = System.Runtime.InteropServices.CharSet.Auto,
            SetLastError = true)]
        public static extern bool
               SendNotifyMessage(
                IntPtr hWnd,   // handle to destination window
               uint Msg,       // message
               IntPtr wParam,  // first message parameter
               IntPtr lParam   // second message parameter
               );

        /// <summary>
        /// RegisterWindowMessage API Declaration
        /// </summary>
        /// <param name="lpString">message name</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("user32.dll", 
            EntryPoint = "RegisterWindowMessage",
            CharSet = System.Runtime.InteropServices.CharSet.Auto,
            SetLastError = true)]
        public static extern uint RegisterWindowMessage(
            string lpString);

        /// <summary>
        /// The handle comes in as an int and is widened to IntPtr. A zero handle turns
        /// notifications into no-ops.
        /// </summary>
        public static void SetHandle(int hWnd)
        {
            m_Handle = (IntPtr)hWnd;
        }


        /// <summary>
        /// Send an notify message.
        /// </summary>
        /// <param name="message">the name of message</param>
        /// <param name="lParam">the parameter of message</param>
        public static void SendNotifyMessage(string message, IntPtr lParam)
        {
            // user32 exists only on Windows; elsewhere there is no window to notify.
            if (m_Handle != IntPtr.Zero && Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Registering by name gives the same message id in every process that uses the
                // same string, so the receiver must register the same name.
                SendNotifyMessage(m_Handle,
                RegisterWindowMessage(message),
                IntPtr.Zero, lParam);
            }
        }
    }
}
