/*
 * Wraps the user32 window calls that CMain and EnumWindows make. Each wrapper tries the native
 * entry first and falls back to a managed equivalent only when that call throws
 * DllNotFoundException or EntryPointNotFoundException. The window fallbacks reach a Form through
 * Control.FromHandle, so they act only on this process's own controls; for any other handle they
 * return false, 0 or IntPtr.Zero. The RegisterWindowMessage fallback numbers names from a static
 * table, so a name keeps the same number for the life of the process.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace CA.Main
{
    /// <summary>
    /// The user32 calls CMain makes. Where user32 is not there (Mono on Linux), each call goes on
    /// with the managed equivalent: window messages are numbered by a name table like
    /// RegisterWindowMessage numbers them, and the window calls act on the program's own forms.
    /// </summary>
    public partial class CMain
    {
        /// <summary>
        /// The SetWindowPos fallback maps these two insert-after codes to Form.TopMost; any other
        /// value leaves TopMost as it is.
        /// </summary>
        private const int HWND_TOPMOST = -1;
        private const int HWND_NOTOPMOST = -2;
        private const uint SWP_NOACTIVATE = 0x0010;
        private const int SW_SHOWNOACTIVATE = 4;
        /// <summary>The window class of the common dialogs (message boxes, file dialogs).</summary>
        private const string COMMOMDLG_CLSNAME = "#32770";

        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int NativeRegisterWindowMessage(string lpString);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool NativeShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        private static extern bool NativeSetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll", EntryPoint = "GetParent", SetLastError = true)]
        private static extern IntPtr NativeGetParent(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetAncestor", SetLastError = true)]
        private static extern IntPtr NativeGetAncestor(IntPtr hwnd, uint gaFlags);

        [DllImport("user32.dll", EntryPoint = "GetClassName", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int NativeGetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        /// <summary>
        /// Used only by the fallback. It is static, so a single table serves every caller on every
        /// thread, which is why it is read and written under a lock.
        /// </summary>
        private static readonly Dictionary<string, int> m_RegisteredMessages = new Dictionary<string, int>();

        /// <summary>A message number shared by name (0xC000..0xFFFF, as the system gives them).</summary>
        internal static int RegisterWindowMessage(string name)
        {
            try
            {
                return NativeRegisterWindowMessage(name);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                lock (m_RegisteredMessages)
                {
                    int id;
                    if (!m_RegisteredMessages.TryGetValue(name, out id))
                    {
                        // Numbers go up from 0xC000 in the order names first arrive: the first
                        // name gets 0xC000 and the third 0xC002. A repeated name gets back its
                        // first number, so two callers asking for it agree.
                        id = 0xC000 + m_RegisteredMessages.Count;
                        m_RegisteredMessages.Add(name, id);
                    }
                    return id;
                }
            }
        }

        internal static bool ShowWindow(IntPtr hWnd, int nCmdShow)
        {
            try
            {
                return NativeShowWindow(hWnd, nCmdShow);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // Only a Form of this process can be found by its handle; any other window returns
                // false.
                Form form = Control.FromHandle(hWnd) as Form;
                if (form == null || form.IsDisposed)
                {
                    return false;
                }
                // The form is shown whatever nCmdShow asks. The return says whether it was visible
                // before, so a hidden form returns false even though it is now shown.
                bool wasVisible = form.Visible;
                form.Visible = true;
                return wasVisible;
            }
        }

        internal static bool SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags)
        {
            try
            {
                return NativeSetWindowPos(hWnd, hWndInsertAfter, X, Y, cx, cy, uFlags);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                Form form = Control.FromHandle(new IntPtr(hWnd)) as Form;
                if (form == null || form.IsDisposed)
                {
                    return false;
                }
                // Only the two topmost codes change TopMost; a real window handle here is not used
                // for ordering.
                if (hWndInsertAfter == HWND_TOPMOST || hWndInsertAfter == HWND_NOTOPMOST)
                {
                    form.TopMost = hWndInsertAfter == HWND_TOPMOST;
                }
                // uFlags is not read, so the bounds are always set. Example: SetWindowPos(h,
                // HWND_TOPMOST, 10, 20, 300, 200, SWP_NOACTIVATE) makes the form topmost and moves
                // it to 10,20 at 300 by 200.
                form.SetBounds(X, Y, cx, cy);
                return true;
            }
        }

        internal static IntPtr GetParent(IntPtr hWnd)
        {
            try
            {
                return NativeGetParent(hWnd);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                Form form = Control.FromHandle(hWnd) as Form;
                if (form == null)
                {
                    return IntPtr.Zero;
                }
                // The owner counts before the parent; a form with neither returns IntPtr.Zero.
                Control owner = (Control)form.Owner ?? form.Parent;
                return owner == null ? IntPtr.Zero : owner.Handle;
            }
        }

        internal static IntPtr GetAncestor(IntPtr hwnd, uint gaFlags)
        {
            try
            {
                return NativeGetAncestor(hwnd, gaFlags);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // gaFlags is not read. The answer is the top-level Form holding the control, or
                // IntPtr.Zero when the handle is no control or its top is not a Form.
                Control control = Control.FromHandle(hwnd);
                Form top = control == null ? null : control.TopLevelControl as Form;
                return top == null ? IntPtr.Zero : top.Handle;
            }
        }

        internal static int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount)
        {
            try
            {
                return NativeGetClassName(hWnd, lpClassName, nMaxCount);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // The builder is emptied first, so a miss returns 0 with no text left over from
                // the caller's earlier use.
                lpClassName.Length = 0;
                Control control = Control.FromHandle(hWnd);
                if (control == null)
                {
                    return 0;
                }
                string name = control is CommonDialog ? COMMOMDLG_CLSNAME : control.GetType().FullName;
                // The name is cut to nMaxCount - 1 characters, leaving room for the terminator as
                // the native call does: with nMaxCount 256, a 300-character name keeps 255.
                lpClassName.Append(name.Length > nMaxCount - 1 ? name.Substring(0, nMaxCount - 1) : name);
                return lpClassName.Length;
            }
        }
    }

    /// <summary>One top-level window found by EnumWindows.</summary>
    public class EnumWindowsItem
    {
        public IntPtr Handle { get; private set; }
        public string ClassName { get; private set; }
        public bool Visible { get; private set; }

        public EnumWindowsItem(IntPtr handle, string className, bool visible)
        {
            Handle = handle;
            // A null class name becomes empty, so callers can compare ClassName without a null
            // check.
            ClassName = className ?? string.Empty;
            Visible = visible;
        }
    }

    /// <summary>
    /// The top-level windows on the screen (user32 EnumWindows), or, where user32 is not there,
    /// the program's own open forms.
    /// </summary>
    public class EnumWindows
    {
        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "EnumWindows")]
        private static extern bool NativeEnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "IsWindowVisible")]
        private static extern bool NativeIsWindowVisible(IntPtr hWnd);

        private readonly List<EnumWindowsItem> m_Items = new List<EnumWindowsItem>();

        public List<EnumWindowsItem> Items
        {
            get { return m_Items; }
        }

        public void GetWindows()
        {
            // The list is cleared first, so each call gives a fresh snapshot rather than adding to
            // the last one.
            m_Items.Clear();
            try
            {
                NativeEnumWindows(delegate (IntPtr hWnd, IntPtr lParam)
                {
                    StringBuilder cls = new StringBuilder(256);
                    // The whole 256-character capacity is passed as the maximum. Longer class
                    // names come back cut.
                    CMain.GetClassName(hWnd, cls, cls.Capacity);
                    m_Items.Add(new EnumWindowsItem(hWnd, cls.ToString(), NativeIsWindowVisible(hWnd)));
                    // Returning true keeps the enumeration going through to the last window.
                    return true;
                }, IntPtr.Zero);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                foreach (Form form in Application.OpenForms)
                {
                    // Reading Handle would create a handle for a form that has none yet, so such
                    // forms and disposed ones are left out.
                    if (!form.IsDisposed && form.IsHandleCreated)
                    {
                        m_Items.Add(new EnumWindowsItem(form.Handle, form.GetType().FullName, form.Visible));
                    }
                }
            }
        }
    }
}
