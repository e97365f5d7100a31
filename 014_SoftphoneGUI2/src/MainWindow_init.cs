using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using software_ippt;
using Telephony.Telephony;
using WindowUtility;

namespace SoftphoneGUI2
{
    /// <summary>
    /// Construction, state and the window-to-engine side of the main window.
    ///
    /// The engine process and this window talk through WM_COPYDATA, with the kind in wParam, a
    /// small value in dwData and any data in lpData/cbData.
    /// Window to engine (to the window titled ENGINE_WINDOW_NAME, no data block):
    ///   0  first contact, dwData = this window's handle; repeated every second until answered
    ///   1  key press, dwData = key code (FKEY, or 0xC00 + n for flexible key n)
    ///   31 keep-alive, every second once the engine is ready
    /// Engine to window: the kinds WndProc decodes (0 answer, 2 LED, 3 LCD, 4 LCD2, 10 key label,
    /// 20 language file, 30 window state, 31 keep-alive, 32 ready and log mode, 33 error,
    /// 34 key-block timeout, 35 DSS hide, 36/37 TLS on/off).
    /// LCD frames (kind 3) are either commands, ESC (0x1B) and two letters (see the LCD_ strings),
    /// or text: row, column, navigation state, data count, line count, offset, line number,
    /// cursor, then the characters.
    /// </summary>
    public partial class MainWindow : Window
    {
        private const int WM_COPYDATA = 0x004A;
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;
        private const int SC_TASKLIST = 0xF130;

        private const string ENGINE_WINDOW_NAME = "SoftphoneEngine";
        private const int TYPE_INIT_EVENT = 0;
        private const int TYPE_KEY_EVENT = 1;
        private const int TYPE_KEEPALIVE_EVENT = 31;
        private const int TYPE_ERROR_EVENT = 33;
        private const int TYPE_KEYBLOCKTIMEOUT_EVENT = 34;
        private const int TYPE_TLS_NOTIFICATION_EVENT = 36;
        private const int TYPE_NOTLS_NOTOFICATION_EVENT = 37;
        private const int PROCCOM_WIND_ACTIVATE = 2;
        private const int KEEPALIVE_LIMIT = 10;

        private const string LCD_CLEAR_SCREEN = "\u001bCS";
        private const string LCD_CLEAR_LINE = "\u001bCL";          // + line (1-based)
        private const string LCD_PARTIAL_CLEARNESS = "\u001bCP";   // + 2 reserved + column, row, length (1-based)
        private const string LCD_KEY_UPDATEL = "\u001bKL";         // + 1 reserved + dialled digits
        private const string LCD_KEY_UPDATER = "\u001bKR";         // backspace
        private const string LCD_BLINK_TAG = "\u001bBLK";
        private const string LCD_BLINK_BEGIN = LCD_BLINK_TAG + "B";      // + column, row, length (1-based)
        private const string LCD_BLINK_STOP = LCD_BLINK_TAG + "S";
        private const string LCD_BLINK_LINE = LCD_BLINK_TAG + "L";       // + row (1-based)
        private const string LCD_BLINK_STOPLINE = LCD_BLINK_TAG + "E";   // + row (1-based)
        private const string LCD_NAV_END = "\u001bNE";
        private const string LCD_DTM_START = "\u001bDS";
        private const string LCD_DTM_PAUSE = "\u001bDP";
        private const string LCD_DTM_RESTART = "\u001bDR";
        private const string LCD_DTM_STOP = "\u001bDE";
        private const int LCD_BLINK_WAIT = 50;          // ms given a cancelled blink worker
        private const int GENERIC_BUFFER_SIZE_2 = 32;   // dialled digits kept
        private const int PBX_EVENT_RINGER_OFF = 10;    // length of the ringer-off notice

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        private static App mAppObj;
        private static string mExePass;
        private static IntPtr mHwnd;
        private static CLangController mLangController;
        private static DssWindow mDssWinObj;
        private static LcdDisplay mLcdMatrix;
        private static CLcdCapture mLcdCapture;
        private static CNavState mLcdNavigation;
        private static BackgroundWorker backgBlink;

        private static ButtonSub MessageObj, ConfObj, IntercomObj, FwdDndObj, AutoansObj, AutodialObj, RecordObj, SpPhoneObj;
        private static ButtonSub[] FlexibleObj = new ButtonSub[48];

        // Engine link: bit 0 of mProcNotify and mKeyBlock hold until the engine is ready (kind 32).
        private static uint mProcNotify = 1;
        private static bool mKeyBlock = true;
        private static bool mInitReceive;
        private static int mKeepAliveRCount;
        private static int mLogMode;
        private static bool mIsReadyToShutdown;
        private static bool mClose;
        private static bool mLangChange;
        private static int mLangPicNum;
        private static bool mActivate;
        private static bool mDeactivate;
        private static DispatcherTimer mIncomingKeyblockTimer;
        private static bool mIncomingKeyblock;
        private static long mIncomingKeyblockTimeout = 1000;

        // Call and display state.
        private static bool mHook;
        private static int mKeyAnswerMode;
        private static bool mPhoneRing;
        private static bool TopFlg;
        private static bool MenuFlg;
        private static bool mDialInputState;
        private static char[] mLcdDigits = new char[GENERIC_BUFFER_SIZE_2];
        private static byte mLcdCursor;
        private static int iPreviousValue = -1;

        // Expander: while expenderFlg is set the engine's list frames fill the five entries; after
        // it, mIncomingReturnCnt frames (the engine going back to its display) are not shown.
        private static bool expenderFlg;
        private static int expenderNo;
        private static bool mLcdReturnFlg;
        private static int mLcdReturnCnt;
        private static bool mLcdReturnCntStartFlg;
        private static int mIncomingReturnCnt;
        private static byte[] mLcdStack = new byte[256];
        private static int mLcdStackCnt;
        private static int mLcdDelDataCnt;
        private static string[] InLogData = new string[] { "", "", "", "", "" };
        private static int InLogDataCnt;
        private static string[] expenderdName;
        private static Button[] expanderButton;
        private static TextBlock[] expanderText;
        private static TextBlock[] expanderTextSub;
        private static Label[] expanderToolTip;
        private static DispatcherTimer mExpanderTimer;

        private bool mAltFlg;
        private bool mCtrlFlg;
        private bool mShiftFlg;
        private readonly DispatcherTimer mMainTimer = new DispatcherTimer();

        // PC keys that press a phone key when typed without modifiers.
        private static readonly Dictionary<Key, FKEY> mKeyMap = new Dictionary<Key, FKEY>
        {
            { Key.D0, FKEY.DIAL_0 }, { Key.D1, FKEY.DIAL_1 }, { Key.D2, FKEY.DIAL_2 }, { Key.D3, FKEY.DIAL_3 },
            { Key.D4, FKEY.DIAL_4 }, { Key.D5, FKEY.DIAL_5 }, { Key.D6, FKEY.DIAL_6 }, { Key.D7, FKEY.DIAL_7 },
            { Key.D8, FKEY.DIAL_8 }, { Key.D9, FKEY.DIAL_9 },
            { Key.NumPad0, FKEY.DIAL_0 }, { Key.NumPad1, FKEY.DIAL_1 }, { Key.NumPad2, FKEY.DIAL_2 }, { Key.NumPad3, FKEY.DIAL_3 },
            { Key.NumPad4, FKEY.DIAL_4 }, { Key.NumPad5, FKEY.DIAL_5 }, { Key.NumPad6, FKEY.DIAL_6 }, { Key.NumPad7, FKEY.DIAL_7 },
            { Key.NumPad8, FKEY.DIAL_8 }, { Key.NumPad9, FKEY.DIAL_9 }, { Key.Multiply, FKEY.ASTERISK },
            { Key.Up, FKEY.NAV_UP }, { Key.Down, FKEY.NAV_DOWN }, { Key.Return, FKEY.NAV_ENTER },
            { Key.Back, FKEY.NAV_CANCEL }, { Key.Escape, FKEY.NAV_CANCEL }
        };

        /// <summary>
        /// Optional argument: the language file.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            mAppObj = (App)Application.Current;
            mExePass = AppDomain.CurrentDomain.BaseDirectory;
            mLangController = new CLangController();
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length > 1)
                mLangController.Initialize(args[1]);

            mDssWinObj = new DssWindow();
            Button[] flexibleKeys = new Button[FlexibleObj.Length];
            for (int i = 0; i < FlexibleObj.Length; i++)
            {
                int code = 0xC00 + i;
                flexibleKeys[i] = mDssWinObj.GetKey(i / 12, i % 12);
                flexibleKeys[i].Click += (s, e) => SendKey(code);
                FlexibleObj[i] = new ButtonSub(flexibleKeys[i]);
            }
            MessageObj = new ButtonSub(MessageButton);
            ConfObj = new ButtonSub(ConfButton);
            IntercomObj = new ButtonSub(IntercomButton);
            FwdDndObj = new ButtonSub(FwdDndButton);
            AutoansObj = new ButtonSub(AutoansButton);
            AutodialObj = new ButtonSub(AutodialButton);
            RecordObj = new ButtonSub(RecordButton);
            SpPhoneObj = new ButtonSub(HookButton);

            mLcdCapture = new CLcdCapture();
            mLcdMatrix = new LcdDisplay(LcdPanel, flexibleKeys, mLcdCapture);
            mLcdNavigation = new CNavState();
            backgBlink = new BackgroundWorker();
            backgBlink.WorkerSupportsCancellation = true;
            backgBlink.DoWork += new DoWorkEventHandler(LcdBlink_DoWork);

            expanderButton = new Button[] { ExpButton0, ExpButton1, ExpButton2, ExpButton3, ExpButton4 };
            expanderText = new TextBlock[] { ExpText0, ExpText1, ExpText2, ExpText3, ExpText4 };
            expanderTextSub = new TextBlock[] { ExpTextSub0, ExpTextSub1, ExpTextSub2, ExpTextSub3, ExpTextSub4 };
            expanderToolTip = new Label[] { ExpToolTip0, ExpToolTip1, ExpToolTip2, ExpToolTip3, ExpToolTip4 };
            mExpanderTimer = new DispatcherTimer();
            mExpanderTimer.Interval = TimeSpan.FromSeconds(5);
            mExpanderTimer.Tick += (s, e) => EndExpanderTimer();

            SetToolTip();
            mMainTimer.Interval = TimeSpan.FromSeconds(1);
            mMainTimer.Tick += new EventHandler(MainTimerTick);
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            mHwnd = new WindowInteropHelper(this).Handle;
            HwndSource.FromHwnd(mHwnd).AddHook(new HwndSourceHook(WndProc));
            mMainTimer.Start();
        }

        /// <summary>
        /// Acts on the engine's notices that WndProc only records, and keeps the link alive.
        /// </summary>
        private void MainTimerTick(object sender, EventArgs e)
        {
            if (mClose || mLangChange)
            {
                Close();
                return;
            }
            if (mActivate)
            {
                mActivate = false;
                Activate();
            }
            if (mDeactivate)
            {
                mDeactivate = false;
                WindowState = WindowState.Minimized;
            }
            if (!mInitReceive)
            {
                SendToEngine(TYPE_INIT_EVENT, mHwnd);
                return;
            }
            if ((mProcNotify & 1) == 0)
            {
                SendToEngine(TYPE_KEEPALIVE_EVENT, IntPtr.Zero);
                if (++mKeepAliveRCount > KEEPALIVE_LIMIT)
                {
                    logging("[ERROR] engine keep-alive lost");
                    mClose = true;
                }
            }
        }

        private static void SendToEngine(int in_kind, IntPtr in_data)
        {
            IntPtr engine = FindWindow(null, ENGINE_WINDOW_NAME);
            if (engine == IntPtr.Zero)
                return;
            COPYDATASTRUCT st = new COPYDATASTRUCT();
            st.dwData = in_data;
            SendMessage(engine, WM_COPYDATA, (IntPtr)in_kind, ref st);
        }

        private static void SendKey(int in_key)
        {
            if (mKeyBlock || mIncomingKeyblock)
            {
                logging("key blocked: " + in_key);
                return;
            }
            SendToEngine(TYPE_KEY_EVENT, (IntPtr)in_key);
        }

        private static void logging(string in_text)
        {
            if (mAppObj != null)
                mAppObj.WriteLog(in_text);
        }

        private void PhoneKey_Click(object sender, RoutedEventArgs e)
        {
            object tag = ((FrameworkElement)sender).Tag;
            if (tag is FKEY)
                SendKey((int)(FKEY)tag);
        }

        private void DialPasteButton_Click(object sender, RoutedEventArgs e)
        {
            DialPaste();
        }

        /// <summary>
        /// Dials the digits, * and # of the text on the clipboard.
        /// </summary>
        private static void DialPaste()
        {
            foreach (char c in Clipboard.GetText())
            {
                if (c >= '0' && c <= '9')
                    SendKey((int)FKEY.DIAL_0 + (c - '0'));
                else if (c == '*')
                    SendKey((int)FKEY.ASTERISK);
                else if (c == '#')
                    SendKey((int)FKEY.SHARP);
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Shows the DSS sheet beside the window, or hides it.
        /// </summary>
        private void LayoutButton_Click(object sender, RoutedEventArgs e)
        {
            if (mDssWinObj.IsVisible)
            {
                mDssWinObj.Hide();
                return;
            }
            mDssWinObj.Left = Left + ActualWidth;
            mDssWinObj.Top = Top;
            mDssWinObj.ListViewVisible(true);
            mDssWinObj.BefViewFlg = true;
            mDssWinObj.Show();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            mIsReadyToShutdown = true;
            mMainTimer.Stop();
        }

        // Keys of the phone face: digits, numeric pad, navigation.
        private bool Events_CommonKeyDown(object sender, Key key)
        {
            FKEY code;
            if (mAltFlg || mCtrlFlg || mShiftFlg || !mKeyMap.TryGetValue(key, out code))
                return false;
            SendKey((int)code);
            return true;
        }

        // Combinations: Shift+3 is #, Shift+8 is *, Ctrl+V dials the clipboard.
        private bool Events_CommonKeyDown2(Key key)
        {
            if (mShiftFlg && key == Key.D3)
                SendKey((int)FKEY.SHARP);
            else if (mShiftFlg && key == Key.D8)
                SendKey((int)FKEY.ASTERISK);
            else if (mCtrlFlg && key == Key.V)
                DialPaste();
            else
                return false;
            return true;
        }

        // The rest: S is the speaker key, F1 to F4 the soft keys.
        private void Events_CommonKeyPress(object sender, Key key)
        {
            if (mAltFlg || mCtrlFlg)
                return;
            if (key == Key.S)
                SendKey((int)FKEY.SPEAKER);
            else if (key >= Key.F1 && key <= Key.F4)
                SendKey((int)FKEY.SOFT_1 + (key - Key.F1));
        }

        /// <summary>
        /// Escape closes an open expander; true when it did.
        /// </summary>
        private bool TerminatProc()
        {
            if (!LogExpander.IsExpanded)
                return false;
            mAppObj.ExpanderClose(true);
            return true;
        }

        /// <summary>
        /// False (keys blocked) while the expander collects its list.
        /// </summary>
        private static bool ExpanderChack(bool in_keyInput)
        {
            return !(in_keyInput && expenderFlg);
        }

        /// <summary>
        /// Opening the expander asks the engine for the incoming log (mode 4).
        /// </summary>
        private void LogExpander_Expanded(object sender, RoutedEventArgs e)
        {
            ExpanderButtonDel();
            for (int i = 0; i < InLogData.Length; i++)
                InLogData[i] = "";
            InLogDataCnt = 0;
            expenderNo = 4;
            mLcdReturnFlg = true;
            mLcdReturnCntStartFlg = true;
            mIncomingReturnCnt = 0;
            expenderFlg = true;
            mExpanderTimer.Start();
            SendKey((int)FKEY.LOG);
        }

        private void LogExpander_Collapsed(object sender, RoutedEventArgs e)
        {
            if (expenderFlg)
                EndExpanderTimer();
        }

        /// <summary>
        /// First call: the list is complete (or timed out); the next mLcdReturnCnt frames are the
        /// engine going back to its display. Second call: that is done.
        /// </summary>
        private static void EndExpanderTimer()
        {
            mExpanderTimer.Stop();
            if (expenderFlg)
            {
                expenderFlg = false;
                mIncomingReturnCnt = mLcdReturnCnt;
            }
            else
            {
                mLcdReturnFlg = false;
                mIncomingReturnCnt = 0;
            }
        }

        internal static void ExpanderButtonDel()
        {
            for (int i = 0; i < expanderButton.Length; i++)
            {
                expanderButton[i].Visibility = Visibility.Collapsed;
                expanderText[i].Text = "";
                expanderTextSub[i].Text = "";
                expanderToolTip[i].Visibility = Visibility.Collapsed;
                expanderToolTip[i].Content = null;
            }
        }

        /// <summary>
        /// Cuts text into in_len-character pieces, at least five (missing ones null).
        /// </summary>
        private static string[] DataDiv(string in_data, int in_len)
        {
            string[] result = new string[Math.Max(5, (in_data.Length + in_len - 1) / in_len)];
            for (int i = 0; i * in_len < in_data.Length; i++)
                result[i] = in_data.Substring(i * in_len, Math.Min(in_len, in_data.Length - i * in_len));
            return result;
        }

        private static void IncomingKeyblockTimerTick(object sender, EventArgs e)
        {
            mIncomingKeyblockTimer.IsEnabled = false;
            mIncomingKeyblock = false;
        }
    }
}
