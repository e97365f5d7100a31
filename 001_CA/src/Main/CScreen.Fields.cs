/*
 * Holds the main screen's shared state: the events it raises, references to the child windows and
 * outside processes it opens, flags and indexes for selection, mouse, modifier keys and display
 * mode, and wrappers around Windows API entry points. Each wrapper checks bIsWin32 before calling
 * into native code. Elsewhere it returns a neutral result (false, 0 or IntPtr.Zero), so the rest
 * of CScreen can call it without its own platform check. The computed properties read
 * dgvContactList or CData on every access and cache nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using Components.CForm;
using GlobalData;
using CA.Chat;
using CA.Contact;
using CA.ExtensionSetting;
using CA.Function_Key;
using CA.Functionlist;
using CA.Outside_Line_Setting;
using CA.SpeedDial;
using Lorvolin.CA.OutlookIntegrationDataContracts;

namespace CA.Main
{
    /// <summary>
    /// Fields, events and Windows API declarations of the main screen.
    /// </summary>
    internal partial class CScreen : CPanelForm
    {
        #region Events
        /// <summary>Raised with the new window height when the screen goes to normal mode.</summary>
        public event EventHandler<EventArgs<int>> NormalModeEvent;
        /// <summary>Raised with the height to shrink by when the screen goes to compact mode.</summary>
        public event EventHandler<EventArgs<int>> CompactModeEvent;
        /// <summary>Minimize option, auto minimize flag and auto login flag.</summary>
        public event EventHandler<EventArgs<int, bool, int>> SetAutoMinimizeEvent;
        public event EventHandler CAActivate;
        public event EventHandler<EventArgs<string>> OnFocusEventMain;
        public event EventHandler<EventArgs<string, int>> OnConferencePortResult;
        public event EventHandler<EventArgs<int>> m_HideLeftWindowEvent;
        public event EventHandler m_GetMainWindowState;
        public event EventHandler UpdateSupervisor;
        /// <summary>Answer to the mail add-in's contact menu request: contact key and item properties.</summary>
        public static event EventHandler<EventArgs<string, Dictionary<ContextMenuPropertyType, ItemProperty>>> GetContactMenuPropertyResponse;
        #endregion

        #region Windows opened by the screen
        /// <summary>
        /// Static, so every CScreen instance shares this one dialog reference, and the two fields
        /// below are shared the same way.
        /// </summary>
        internal static UpdateProgress ProgressBarDialog = null;
        internal static string strOutlookChatExt = string.Empty;
        internal static DataTable m_dtblTemp = null;

        /// <summary>
        /// Each child window reference starts null, so code that reads one has to allow for null.
        /// </summary>
        internal CA.SpeedDial.CSpeedDial sd = null;
        internal CFunctionKey m_FunctionKey = null;
        internal CA.History.CHistory History = null;
        internal CA.ICDGroup.ICD_Group ICDGroup = null;
        internal CA.ICDGroup.ICD_Group_Compact ICDGroupCompact = null;
        internal CContactListPopup cContactListPopup = null;
        internal CExtensionSettingIF m_ExtensionSettingIF = null;
        internal COutsideLineGroupIF m_OutsideLineIF = null;
        private CCAChatController m_ChatController = null;
        private CA.Contact_List.CContactList newContact = null;
        private CA.Options.COption op = null;
        private CA.Functionlist.FwdDNDPopup newSetting = null;
        private CScheduleDisplay cScheduleDisplay = null;
        private FunctionPresetManager functionPresetManager = null;
        private FunctionPresetOption functionPresetOption = null;
        private FunctionPresetPopup functionPresetPopup = null;
        private MSWManager newMSWManager = null;
        private COneLookSearch OneLookSearchDlg = null;
        private CContactListGroup Fm_ContactGroupCustomize = null;
        private CA.CSupervisor.CRedirect Fm_DirectDialog = null;
        /// <summary>
        /// Handles of outside processes, null until a process is assigned.
        /// </summary>
        private Process procVMA = null;
        private Process appCCView = null;

        /// <summary>The door phone buttons live on the function key bar.</summary>
        private CFunctionKey FuncKey_Dialog
        {
            // Returns the m_FunctionKey instance itself rather than a separate object, so it is
            // null whenever m_FunctionKey is.
            get { return m_FunctionKey; }
        }
        #endregion

        #region State
        /// <summary>
        /// Both start as real objects, not null, so their members can be read before any forward or
        /// DND data has been stored in them.
        /// </summary>
        private FwdDNDInfo tempFwdDND = new FwdDNDInfo();
        private FwdDNDInfo currentFwdDNDInfo = new FwdDNDInfo();
        private DataRow _currentContact = null;
        private DataRow CurrentContactPopupData = null;
        private string strCurrentPopUp = string.Empty;
        /// <summary>
        /// Both start at -1, which lies outside any valid row or item index, until a value is
        /// assigned.
        /// </summary>
        private int iCurrentSelectedPopup = -1;
        private int iSelectedID = -1;
        private int iSelectedContactGroup = 0;
        private int m_ContactGroup = 0;
        private bool bIsLANConnected = false;
        private bool bLargeMode = true;
        internal bool bNormalMode = true;
        private bool HideLeftWindow = false;
        private bool bIsAcq = false;
        private bool bBlinking = false;
        private bool bCAsetAutoAbsentMsg = false;
        private bool bClear = false;
        private bool bDialBoxPaste = false;
        private bool bExtLinkClicked = false;
        private bool bIntLinkClicked = false;
        private bool bIndgvContactList = false;
        private bool bIsAutoAbsentMsgSet = false;
        private bool bIsAutoIdleDisabled = true;
        private bool bIsFromICDGroupScreen = false;
        private bool bIsMouseScroll = false;
        private bool bIsUnregisteredHotKey = false;
        private bool bIsUpdateRowState = true;
        private bool bIsWindowsVistaOrWindows7 = false;
        private bool bSearchInCompactMode = false;
        private bool bSearching = false;
        private bool bSetTooltip = false;
        private bool isAddOrModifyContact = false;
        private bool isImportMode = false;
        private bool isOpRespondFinish = true;
        /// <summary>
        /// One flag per modifier key, all false at start.
        /// </summary>
        private bool key_Alt = false;
        private bool key_Ctrl = false;
        private bool key_Shift = false;
        private bool key_Windows = false;
        private bool m_bAddContactListFromPBX = false;
        private bool m_bAutoTransfer = false;
        private bool m_bIsFirstSetUp = true;
        internal bool m_bIsHibernate = false;
        private bool m_bIsListView = false;
        private bool m_ContactRightMenuOnSpace = false;
        internal bool m_IsFunctionKeyOpen = false;
        /// <summary>
        /// Both heights start at 0 and are added to or compared against window heights carried by
        /// the mode events.
        /// </summary>
        private int heightAddedForCompact = 0;
        private int heightAddedForNormalMode = 0;
        private int i_MyListId = -1;
        private int mTotalSelectCells = 0;
        /// <summary>
        /// Row indexes start at -1, before any grid row is touched.
        /// </summary>
        private int mouseDownRowIndex = -1;
        private int mouseUpRowIndex = -1;
        private int selectedRow = -1;
        private int m_SearchCount = 0;
        private int m_LastSelectedRowForScroll = 0;
        /// <summary>
        /// Point.Empty is (0, 0).
        /// </summary>
        private Point FirstMouseposition = Point.Empty;
        private string strDialICDFeatDigits = string.Empty;
        private CEnum.COMCONTACT_FUN m_CommonContactFunc = CEnum.COMCONTACT_FUN.Null;
        private CEnum.ICDGroupLoginState m_LoginLogoutState = CEnum.ICDGroupLoginState.AllLogout;
        internal CEnum.NetworkLogoutType NetworkLogoutType = CEnum.NetworkLogoutType.None;
        private List<int> lst_TempArray = null;
        private DataTable m_contact = null;
        private DataTable dtblAddHistoryForCAServer = null;
        private ToolStripItem m_refFunctionKeyToolStripItem = null;
        private Color _controlForeColor = SystemColors.ControlText;

        /// <summary>Separates the fields of an LDAP contact dragged onto the list.</summary>
        private const string LDAP_DRAG_AND_DROP_DELIMITER = "<LDAP>";
        /// <summary>Separates the call id in a call dragged onto the list.</summary>
        private const string CALLID_DRAG_AND_DROP_DELIMITER = "<CALLID>";
        /// <summary>Registry place of the ACD report program.</summary>
        private const string ccViewRegPath = @"SOFTWARE\CCView";
        /// <summary>
        /// Value name under ccViewRegPath; together the two constants identify a single registry
        /// entry.
        /// </summary>
        private const string ccViewRegKey = "InstallPath";

        /// <summary>Set by CMain while the PBX data is being acquired.</summary>
        internal bool IsAcq
        {
            // Plain pass-through with no check or notification on set.
            get { return bIsAcq; }
            set { bIsAcq = value; }
        }

        private bool ThemeSettingIsWhite
        {
            // Recomputed on every read, so a theme change in CData is seen at once; true only for
            // the White theme.
            get { return CData.ThemeSetting == CData.Theme.White; }
        }

        /// <summary>Name of the column the contact list is sorted by, saved as CASortColumn.</summary>
        internal string SortColumn
        {
            // Falls back to "Contact" when no column is sorted, so the saved value is never null;
            // after sorting by a column named Phone it returns "Phone".
            get { return dgvContactList.SortedColumn != null ? dgvContactList.SortedColumn.Name : "Contact"; }
        }

        /// <summary>Sort order of the contact list (SortOrder as int), saved as CASorting.</summary>
        internal int m_sortOrder
        {
            // DataGridView's SortOrder casts to 0 for None, 1 for Ascending and 2 for Descending.
            get { return (int)dgvContactList.SortOrder; }
        }
        #endregion

        #region Windows API
        /// <summary>
        /// Message ids start at 0. RegisterWindowMessage returns 0 off Windows, so they stay 0
        /// there.
        /// </summary>
        private uint WM_VMA = 0;
        private uint WM_AUTOIDLE = 0;
        /// <summary>
        /// While this handle is IntPtr.Zero, the SendMessage wrapper sends nothing and returns
        /// IntPtr.Zero.
        /// </summary>
        private IntPtr CAVMAHandle = IntPtr.Zero;
        /// <summary>
        /// Same number as the standard Windows WM_COPY message.
        /// </summary>
        private const int WM_COPY = 0x0301;

        /// <summary>The user32 and idle-tracker entry points exist only on Windows.</summary>
        private static readonly bool bIsWin32 = Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>
        /// Sequential layout keeps the field order and sizes of the native keyboard input structure
        /// that SendInput reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct KEYBDINPUT
        {
            public ushort wVk;
            public ushort wScan;
            public uint dwFlags;
            public uint time;
            public IntPtr dwExtraInfo;
        }

        /// <summary>
        /// The native INPUT holds a union whose largest member is the mouse input, which is 8 bytes
        /// longer than the keyboard input; padding1 and padding2 supply those 8 bytes so the
        /// managed size matches the native size that SendInput expects in cbSize.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct INPUT
        {
            public uint type;
            public KEYBDINPUT ki;
            public int padding1;
            public int padding2;
        }

        /// <summary>
        /// SetLastError lets a caller read Marshal.GetLastWin32Error after a false return, for
        /// example when another program already owns the hot key.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterHotKey", SetLastError = true)]
        private static extern bool RegisterHotKeyNative(IntPtr hWnd, int id, uint fsModifiers, uint vk);
        [DllImport("user32.dll", EntryPoint = "UnregisterHotKey", SetLastError = true)]
        private static extern bool UnregisterHotKeyNative(IntPtr hWnd, int id);
        /// <summary>
        /// The ref parameter passes a single INPUT, so callers pass an nInputs of 1.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendInput", SetLastError = true)]
        private static extern uint SendInputNative(uint nInputs, ref INPUT pInputs, int cbSize);
        [DllImport("user32.dll", EntryPoint = "AttachThreadInput")]
        private static extern bool AttachThreadInputNative(uint idAttach, uint idAttachTo, bool fAttach);
        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        private static extern IntPtr GetForegroundWindowNative();
        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
        private static extern uint GetWindowThreadProcessIdNative(IntPtr hWnd, out uint lpdwProcessId);
        [DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId")]
        private static extern uint GetCurrentThreadIdNative();
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocusNative();
        [DllImport("user32.dll", EntryPoint = "SetFocus")]
        private static extern IntPtr SetFocusNative(IntPtr hWnd);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessageNative(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// CharSet.Auto picks the Unicode entry point on NT, so the string is marshalled as UTF-16.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto)]
        private static extern uint RegisterWindowMessageNative(string lpString);
        /// <summary>Idle tracker hook: posts WM_PHONE_ASSISTANT_TO_IDLE_TRACKER on user input.</summary>
        [DllImport("IdleTracker.dll", EntryPoint = "InstallHook")]
        private static extern bool InstallHookNative(IntPtr hWnd, bool bIdle);

        /// <summary>
        /// The &amp;&amp; short-circuits, so off Windows the native call never runs and the result
        /// is false. The modifier enum and the Keys value are cast to uint unchanged.
        /// </summary>
        internal static bool RegisterHotKey(IntPtr hWnd, int id, CEnum.KeyModifiers fsModifiers, Keys vk)
        {
            return bIsWin32 && RegisterHotKeyNative(hWnd, id, (uint)fsModifiers, (uint)vk);
        }

        public static bool UnregisterHotKey(IntPtr hWnd, int id)
        {
            return bIsWin32 && UnregisterHotKeyNative(hWnd, id);
        }

        /// <summary>
        /// Off Windows the result is 0, the same count SendInput reports when it inserts no events.
        /// </summary>
        private static uint SendInput(uint nInputs, ref INPUT pInputs, int cbSize)
        {
            return bIsWin32 ? SendInputNative(nInputs, ref pInputs, cbSize) : 0;
        }

        private static bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach)
        {
            return bIsWin32 && AttachThreadInputNative(idAttach, idAttachTo, fAttach);
        }

        private static IntPtr GetForegroundWindow()
        {
            return bIsWin32 ? GetForegroundWindowNative() : IntPtr.Zero;
        }

        /// <summary>
        /// The out parameter must be assigned on every path. Off Windows it gets the current
        /// process id and the thread id returned is 0.
        /// </summary>
        private static uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId)
        {
            if (bIsWin32) return GetWindowThreadProcessIdNative(hWnd, out lpdwProcessId);
            lpdwProcessId = (uint)Process.GetCurrentProcess().Id;
            return 0;
        }

        /// <summary>
        /// 0 off Windows, which matches no real thread, so AttachThreadInput calls that use it do
        /// nothing.
        /// </summary>
        private static uint GetCurrentThreadId()
        {
            return bIsWin32 ? GetCurrentThreadIdNative() : 0;
        }

        private static IntPtr GetFocus()
        {
            return bIsWin32 ? GetFocusNative() : IntPtr.Zero;
        }

        private static IntPtr SetFocus(IntPtr hWnd)
        {
            return bIsWin32 ? SetFocusNative(hWnd) : IntPtr.Zero;
        }

        /// <summary>
        /// Also skips a zero handle, so an unset CAVMAHandle sends nothing. Msg is narrowed to int
        /// for the native signature. Registered ids lie between 0xC000 and 0xFFFF, and WM_COPY is
        /// 0x0301, so both keep their value.
        /// </summary>
        private static IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            return (bIsWin32 && hWnd != IntPtr.Zero) ? SendMessageNative(hWnd, (int)Msg, wParam, lParam) : IntPtr.Zero;
        }

        /// <summary>
        /// On Windows the same string yields the same id in every process, so both sides can agree
        /// on a message number; the result is 0 on failure or off Windows.
        /// </summary>
        private static uint RegisterWindowMessage(string lpString)
        {
            return bIsWin32 ? RegisterWindowMessageNative(lpString) : 0;
        }

        /// <summary>
        /// Returns false off Windows without loading IdleTracker.dll.
        /// </summary>
        private static bool InstallHook(IntPtr hWnd, bool bIdle)
        {
            return bIsWin32 && InstallHookNative(hWnd, bIdle);
        }
        #endregion
    }
}
