using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace UMA
{
    /// <summary>
    /// Notifies the launching window (start option 7) of UMA_Login, UMA_Show and UMA_Close, and takes the
    /// launcher's strings for the window where no window message carries them.
    /// </summary>
    public class WindowMessage
    {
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
        /// Send an notify message; only Windows has the user32 calls to reach another process's window.
        /// </summary>
        /// <param name="message">the name of message</param>
        /// <param name="lParam">the parameter of message</param>
        public static void SendNotifyMessage(string message, IntPtr lParam)
        {
            if (m_Handle != IntPtr.Zero && Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Registering by name gives the same message id in every process that uses the
                // same string, so the receiver must register the same name.
                SendNotifyMessage(m_Handle,
                RegisterWindowMessage(message),
                IntPtr.Zero, lParam);
            }
        }

        /// <summary>
        /// Beside the launcher's WM_COPYDATA, which only user32 carries from another process, each "key:value" string
        /// written as a line to the pipe "UMA_" and this process id is handed to the window's procedure as that
        /// WM_COPYDATA, on the window's thread, until the window is destroyed.
        /// </summary>
        /// <param name="window">the window the launcher sends to</param>
        public static void ReceiveCopyData(Control window)
        {
            NamedPipeServerStream pipe = new NamedPipeServerStream("UMA_" + Process.GetCurrentProcess().Id, PipeDirection.In);
            window.HandleDestroyed += delegate { pipe.Dispose(); };
            new Thread(delegate()
            {
                try
                {
                    for (; ; pipe.Disconnect())
                    {
                        pipe.WaitForConnection();
                        StreamReader reader = new StreamReader(pipe, System.Text.Encoding.Default);
                        for (string text = reader.ReadLine(); text != null; text = reader.ReadLine())
                        {
                            window.Invoke(new Action<Control, string>(CopyData), window, text);
                        }
                    }
                }
                catch (Exception)
                {
                    // The window and with it the pipe are gone (Mono's disposed pipe throws a NullReferenceException
                    // from a waiting WaitForConnection, an IOException from a read).
                }
            }) { IsBackground = true }.Start();
        }

        private static void CopyData(Control window, string text)
        {
            IntPtr cds = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Wrapper.CopyDataStruct)));
            Marshal.StructureToPtr(new Wrapper.CopyDataStruct { cbData = text.Length + 1, lpData = text }, cds, false);
            Message m = Message.Create(window.Handle, 0x004A, IntPtr.Zero, cds);
            window.WindowTarget.OnMessage(ref m);
            Marshal.DestroyStructure(cds, typeof(Wrapper.CopyDataStruct));
            Marshal.FreeHGlobal(cds);
        }
    }
}
