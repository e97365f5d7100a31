/*
 * Partial MainWindow code: it fills the main window's tooltips and the DataContext of a 4-by-12
 * grid of buttons on the mDssWinObj window from the language table, and provides byte, char and
 * unmanaged-memory copy, compare and fill helpers. It also holds a static window-message hook that
 * handles WM_COPYDATA. The hook reads the COPYDATASTRUCT into managed buffers and passes the
 * payload to a ProcEvent handler picked by the wParam code, or updates key-block, log, keep-alive
 * and TLS-indicator state directly. Two keyboard handlers share the mAltFlg/mCtrlFlg/mShiftFlg
 * fields: the preview handler sets them and the key-down handler clears them after running its
 * key-handler chain.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Security.Cryptography;

namespace SoftphoneGUI2
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Every lookup reads the "main_gui" section of mLangController, so it must be loaded
        /// before this runs; calling it again re-reads every string.
        /// </summary>
        private void SetToolTip()
        {
            // The digit, star and sharp keys read odd keys from A1 to A24, skipping A21 between
            // the star key (A19) and the zero key (A22).
            Dial1Button.ToolTip = mLangController.GetItem("main_gui", "A1");
            Dial2Button.ToolTip = mLangController.GetItem("main_gui", "A3");
            Dial3Button.ToolTip = mLangController.GetItem("main_gui", "A5");
            Dial4Button.ToolTip = mLangController.GetItem("main_gui", "A7");
            Dial5Button.ToolTip = mLangController.GetItem("main_gui", "A9");
            Dial6Button.ToolTip = mLangController.GetItem("main_gui", "A11");
            Dial7Button.ToolTip = mLangController.GetItem("main_gui", "A13");
            Dial8Button.ToolTip = mLangController.GetItem("main_gui", "A15");
            Dial9Button.ToolTip = mLangController.GetItem("main_gui", "A17");
            AsteriskButton.ToolTip = mLangController.GetItem("main_gui", "A19");
            Dial0Button.ToolTip = mLangController.GetItem("main_gui", "A22");
            SharpButton.ToolTip = mLangController.GetItem("main_gui", "A24");

            // The function, softkey and window-control buttons take keys A29 to A92, with
            // irregular gaps, so a new button needs its own key checked against the language
            // table.
            HoldButton.ToolTip = mLangController.GetItem("main_gui", "A29");
            FlashRecallButton.ToolTip = mLangController.GetItem("main_gui", "A31");
            TransferButton.ToolTip = mLangController.GetItem("main_gui", "A33");
            RedialButton.ToolTip = mLangController.GetItem("main_gui", "A35");
            MessageButton.ToolTip = mLangController.GetItem("main_gui", "A37");
            AutodialButton.ToolTip = mLangController.GetItem("main_gui", "A41");
            AutoansButton.ToolTip = mLangController.GetItem("main_gui", "A42");
            IntercomButton.ToolTip = mLangController.GetItem("main_gui", "A44");
            PauseButton.ToolTip = mLangController.GetItem("main_gui", "A46");
            FwdDndButton.ToolTip = mLangController.GetItem("main_gui", "A48");
            ConfButton.ToolTip = mLangController.GetItem("main_gui", "A51");
            OptionButton.ToolTip = mLangController.GetItem("main_gui", "A53");
            DialPasteButton.ToolTip = mLangController.GetItem("main_gui", "A55");
            RecordButton.ToolTip = mLangController.GetItem("main_gui", "A57");
            VolumeUpButton.ToolTip = mLangController.GetItem("main_gui", "A59");
            VolumeDownButton.ToolTip = mLangController.GetItem("main_gui", "A61");
            HookButton.ToolTip = mLangController.GetItem("main_gui", "A71");
            SoftKey1.ToolTip = mLangController.GetItem("main_gui", "A73");
            SoftKey2.ToolTip = mLangController.GetItem("main_gui", "A75");
            SoftKey3.ToolTip = mLangController.GetItem("main_gui", "A77");
            SoftKey4.ToolTip = mLangController.GetItem("main_gui", "A79");
            CloseButton.ToolTip = mLangController.GetItem("main_gui", "A81");
            MinimizeButton.ToolTip = mLangController.GetItem("main_gui", "A82");
            LayoutButton.ToolTip = mLangController.GetItem("main_gui", "A92");

            // Each of the 48 buttons (rows 0 to 3, columns 0 to 11, names ending in "_1") gets its
            // own CLangDataModel instance built from the same two items, N3 and N4, so bindings on
            // one button do not share an object with another.
            mDssWinObj.Button0_0_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button0_1_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button0_2_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button0_3_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button0_4_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button0_5_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button0_6_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button0_7_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button0_8_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button0_9_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button0_10_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button0_11_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));

            // Row 1 repeats row 0's pattern exactly; only the row digit in the button name
            // changes.
            mDssWinObj.Button1_0_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button1_1_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button1_2_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button1_3_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button1_4_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button1_5_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button1_6_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button1_7_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button1_8_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button1_9_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button1_10_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button1_11_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));

            // Row 2 follows the same pattern with the same N3/N4 pair.
            mDssWinObj.Button2_0_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button2_1_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button2_2_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button2_3_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button2_4_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button2_5_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button2_6_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button2_7_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button2_8_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button2_9_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button2_10_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button2_11_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));

            // Row 3 is the last row filled here; a button missing from these four blocks keeps
            // whatever DataContext it inherits.
            mDssWinObj.Button3_0_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button3_1_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button3_2_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button3_3_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button3_4_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button3_5_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button3_6_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button3_7_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button3_8_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button3_9_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button3_10_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
            mDssWinObj.Button3_11_1.DataContext = new CLangDataModel<string, string>(mLangController.GetItem("main_gui", "N3"), mLangController.GetItem("main_gui", "N4"));
        }

        /// <summary>
        /// size counts ints, not bytes, so dst must hold at least size * 4 bytes or the write
        /// throws IndexOutOfRangeException. Bytes come out in machine order: on a little-endian
        /// machine src[0] = 0x01020304 gives dst[0..3] = 04 03 02 01.
        /// </summary>
        public static void CopyMemory(byte[] dst, int[] src, int size)
        {
            for (int i = 0; i < size; ++i)
            {
                // GetBytes always returns four bytes for an int, so buf[0] to buf[3] are always
                // present.
                byte[] buf = BitConverter.GetBytes((int)src[i]);
                dst[i * 4] = buf[0];
                dst[i * 4 + 1] = buf[1];
                dst[i * 4 + 2] = buf[2];
                dst[i * 4 + 3] = buf[3];
            }
        }
        /// <summary>
        /// size is in bytes. The whole source is read into a managed buffer before anything is
        /// written, so overlapping source and destination ranges still receive the original source
        /// bytes.
        /// </summary>
        public static void CopyMemory(IntPtr dst, IntPtr src, int size)
        {
            byte[] buf = new byte[size];
            Marshal.Copy(src, buf, 0, size);
            Marshal.Copy(buf, 0, dst, size);
        }

        /// <summary>
        /// len is a count of chars (two bytes each), not bytes. Nothing is bounds-checked through
        /// the pointers, so both regions must hold at least len chars.
        /// </summary>
        unsafe public static void CopyMemory(char* dst, char* src, int len)
        {
            for (int i = 0; i < len; i++)
            {
                dst[i] = src[i];
            }
        }

        /// <summary>
        /// Returns true when the first len bytes are equal, and also when len is zero or negative
        /// because the loop never runs.
        /// </summary>
        public static bool MemComp(byte[] dst, byte[] src, int len)
        {
            try
            {
                for (int i = 0; i < len; i++)
                {
                    if (dst[i] != src[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                // A null array or a len past the end of either array lands here and is reported as
                // "not equal", not thrown.
                return false;
            }
        }

        /// <summary>
        /// Copies forward, one element at a time. If dst and src are the same array and dstIdx &gt;
        /// srcIdx with overlapping ranges, elements written earlier are read again later. Indexes
        /// are checked only by the array's own bounds check.
        /// </summary>
        public static void CopyMemory(ref char[] dst, int dstIdx, ref char[] src, int srcIdx, int len)
        {
            for (int i = 0; i < len; ++i)
            {
                dst[dstIdx + i] = src[srcIdx + i];
            }
        }

        /// <summary>
        /// The byte version has the same forward-copy and bounds rules as the char version above.
        /// </summary>
        public static void CopyMemory(ref byte[] dst, int dstIdx, ref byte[] src, int srcIdx, int len)
        {
            for (int i = 0; i < len; ++i)
            {
                dst[dstIdx + i] = src[srcIdx + i];
            }
        }

        /// <summary>
        /// Copies src[0..len) to the front of dst, dropping every 0x20 (space) byte, and returns
        /// how many bytes were written. Example: 41 20 42 with len 3 gives dst = 41 42 and returns
        /// 2. Bytes of dst past the returned count are left as they were.
        /// </summary>
        public static int CopyMemorySpaceCut(ref byte[] dst, ref byte[] src, int len)
        {
            // cnt and j always advance together, so the return value is also the next free index
            // in dst.
            int cnt = 0;
            int i = 0, j = 0;
            for (; i < len; ++i)
            {
                if (0x20 != src[i])
                {
                    dst[j] = src[i];
                    j++;
                    cnt++;
                }
            }
            return cnt;
        }

        /// <summary>
        /// Sets pt[idx] to pt[idx + len - 1] to data; a len of zero or less changes nothing.
        /// </summary>
        public static void memset(ref char[] pt, int idx, int len, char data)
        {
            for (int i = 0; i < len; ++i)
            {
                pt[idx + i] = data;
            }
        }

        public static void memset(ref byte[] pt, int idx, int len, byte data)
        {
            for (int i = 0; i < len; ++i)
            {
                pt[idx + i] = data;
            }
        }

        /// <summary>
        /// Static hook with the HwndSourceHook signature, so it reaches window state only through
        /// static members.
        /// </summary>
        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // A system-menu close or Alt+F4 sets handled and returns, so the window is not closed
            // by this path.
            if (msg == WM_SYSCOMMAND && wParam.ToInt32() == SC_CLOSE)
            {
                handled = true;
                return IntPtr.Zero;
            }
            else if (msg == WM_COPYDATA)
            {
                int tmp = (wParam.ToInt32() & 0xfff0); //WinAPIの命令で戻り値が下位４ビットに入るので。

                switch (tmp)
                {
                    case 0xF010:
                        {
                            handled = true;
                            break;
                        }
                    case 0xF120:
                        {
                            handled = true;
                            break;
                        }
                    case SC_TASKLIST:
                        {
                            handled = true;
                            break;
                        }
                }
                // From here wParam is compared whole as an event code chosen by the sender. The
                // branches are tested in order, so if a TYPE_ constant equals an earlier literal,
                // the earlier branch wins.
                if (wParam == (IntPtr)2)
                {
                    COPYDATASTRUCT st = new COPYDATASTRUCT();
                    st = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
                    if (st.cbData > 0)
                    {
                        // Rounds the int buffer up so BlockCopy never overruns it. Example: cbData
                        // = 6 gives buflen 2. Only rx[0] is used; with cbData below 4 its upper
                        // bytes stay zero.
                        int buflen = st.cbData / 4 + 1;
                        byte[] data = new byte[st.cbData];
                        Marshal.Copy(st.lpData, data, 0, st.cbData);
                        int[] rx = new int[buflen];
                        Buffer.BlockCopy(data, 0, rx, 0, st.cbData);
                        // dwData carries the first argument and the first four payload bytes carry
                        // the second.
                        ProcEventLedState((int)st.dwData, rx[0]);
                    }
                }
                else if (wParam == (IntPtr)3)
                {
                    COPYDATASTRUCT st = new COPYDATASTRUCT();
                    st = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
                    if (st.cbData > 0)
                    {
                        byte[] rx = new byte[st.cbData];
                        Marshal.Copy(st.lpData, rx, 0, st.cbData);
                        // The raw payload bytes go through unchanged; their layout is left to
                        // ProcEventLcdState.
                        ProcEventLcdState(rx);
                    }
                }
                else if (wParam == (IntPtr)4)
                {
                    COPYDATASTRUCT st = new COPYDATASTRUCT();
                    st = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
                    if (st.cbData > 0)
                    {
                        byte[] rx = new byte[st.cbData];
                        Marshal.Copy(st.lpData, rx, 0, st.cbData);
                        // Like event 3, but dwData is passed along as a second argument.
                        ProcEventLcd2State(rx, (int)st.dwData);
                    }
                }
                else if (wParam == (IntPtr)10)
                {
                    COPYDATASTRUCT st = new COPYDATASTRUCT();
                    st = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
                    // Unlike the other branches this accepts a zero-length payload, which decodes
                    // to an empty string, so ProcEventFlaxState runs even with no text.
                    if (st.cbData >= 0)
                    {
                        int par = (int)st.dwData;
                        byte[] rx = new byte[st.cbData];
                        Marshal.Copy(st.lpData, rx, 0, st.cbData);
                        // Decodes the payload as UTF-16 little-endian, two bytes per character.
                        string str = System.Text.Encoding.Unicode.GetString(rx);
                        ProcEventFlaxState(str, par);
                    }
                }
                else if (wParam == (IntPtr)20)
                {
                    COPYDATASTRUCT st = new COPYDATASTRUCT();
                    st = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
                    if (st.cbData > 0)
                    {
                        // The byte count is halved to a char count, dropping any odd trailing
                        // byte. Example: cbData = 11 copies 5 chars (10 bytes).
                        char[] rx = new char[st.cbData / 2];
                        Marshal.Copy(st.lpData, rx, 0, st.cbData / 2);
                        ProcEventLangState(rx, (int)st.dwData);
                    }
                }
                else if (wParam == (IntPtr)30)
                {
                    COPYDATASTRUCT st = new COPYDATASTRUCT();
                    st = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
                    // No payload is read here; only a non-negative dwData is passed on.
                    if (((int)st.dwData >= 0))
                    {
                        ProcEventWindState((int)st.dwData);
                    }
                }
                else if (wParam == (IntPtr)TYPE_ERROR_EVENT)
                {
                    COPYDATASTRUCT st = new COPYDATASTRUCT();
                    st = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
                    // The error code comes only from dwData, and there is no cbData check, so an
                    // empty payload is fine.
                    ProcEventError((int)st.dwData);
                }
                else if (wParam == (IntPtr)32)
                {
                    // Clears bit 0 of mProcNotify and lifts the key block whatever dwData holds.
                    mProcNotify &= 0xfffffffe;
                    mKeyBlock = false;
                    COPYDATASTRUCT st = new COPYDATASTRUCT();
                    st = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
                    // Only a positive dwData turns logging on. Zero or a negative value leaves
                    // mLogMode as it was, and it is never reset to off here.
                    if (((int)st.dwData > 0))
                    {
                        mLogMode = 1;
                        mAppObj.SetLogMode(mLogMode);
                    }
                }
                else if (wParam == (IntPtr)TYPE_KEYBLOCKTIMEOUT_EVENT)
                {
                    COPYDATASTRUCT st = new COPYDATASTRUCT();
                    st = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
                    // A zero or negative value is ignored, so the previously stored timeout stays
                    // in effect.
                    if (((int)st.dwData > 0))
                    {
                        mIncomingKeyblockTimeout = (long)st.dwData;
                    }
                }
                else if (wParam == (IntPtr)35)
                {
                    // The list view is hidden only if the window is hidden at this moment, but
                    // BefViewFlg is cleared either way, so a later event 35 does nothing until the
                    // flag is set again.
                    if (mDssWinObj.BefViewFlg)
                    {
                        if (mDssWinObj.Visibility == Visibility.Hidden)
                        {
                            mDssWinObj.ListViewVisible(false);
                        }
                        mDssWinObj.BefViewFlg = false;
                    }
                }
                else if (wParam == (IntPtr)0)
                {
                    // Records that the sender has delivered its first event code 0; nothing else
                    // is read from the message.
                    mInitReceive = true;
                }
                else if (wParam == (IntPtr)31)
                {
                    // Resets the keep-alive count each time event 31 arrives.
                    mKeepAliveRCount = 0;
                }
                else if (wParam == (IntPtr)TYPE_TLS_NOTIFICATION_EVENT)
                {
                    // The two TLS events only show or hide the indicator through mAppObj; the
                    // payload is not read.
                    mAppObj.SetTlsModeIndicator(Visibility.Visible);

                }
                else if (wParam == (IntPtr)TYPE_NOTLS_NOTOFICATION_EVENT)
                {
                    mAppObj.SetTlsModeIndicator(Visibility.Hidden);
                }
            }

            // Every path except the SC_CLOSE case ends here, so the message is reported as
            // unhandled and WPF keeps processing it.
            handled = false;
            return IntPtr.Zero;
        }

        /// <summary>
        /// Records the modifier held during the key press. Only one flag is set per event, in the
        /// order Alt, then Control, then Shift: Ctrl+Shift sets only mCtrlFlg. The flags stay set
        /// until KeyDownPressEvent clears them.
        /// </summary>
        private void KeyDownPressEventPreview(object sender, KeyEventArgs e)
        {
            ModifierKeys modifiers = Keyboard.Modifiers;

            if ((modifiers & ModifierKeys.Alt) != 0)
            {
                mAltFlg = true;
            }
            else if ((modifiers & ModifierKeys.Control) != 0)
            {
                mCtrlFlg = true;
            }
            else if ((modifiers & ModifierKeys.Shift) != 0)
            {
                mShiftFlg = true;
            }
        }

        private void KeyDownPressEvent(object sender, KeyEventArgs e)
        {
            // Escape is offered to TerminatProc first. When that returns true, this handler exits
            // at once and skips the flag reset and e.Handled below.
            if (Key.Escape == e.Key)
            {
                if (TerminatProc())
                {
                    return;
                }
            }

            // Every key except S is dropped while ExpanderChack(true) returns false. That early
            // return also leaves the modifier flags set and the event unhandled.
            if ((Key.S != e.Key) && !ExpanderChack(true))
            {
                logging("ExpanderChack:block!!");
                return;
            }

            Key key = e.Key;
            // WPF reports keys pressed with Alt as Key.System and puts the real key in SystemKey,
            // so the handlers below see the actual key.
            if (e.Key == Key.System)
                key = e.SystemKey;

            // Handlers are tried in a chain: Events_CommonKeyDown2 runs only if
            // Events_CommonKeyDown returns false, and Events_CommonKeyPress only if both return
            // false.
            if (Events_CommonKeyDown(sender, key) == false)
               
                if(Events_CommonKeyDown2(key) == false)
                Events_CommonKeyPress(sender, key);

            // Clears the modifier flags for the next press and marks the event handled so it does
            // not go on to other handlers.
            mShiftFlg = false;
            mAltFlg = false;
            mCtrlFlg = false;
            e.Handled = true;
        }
    }
}
