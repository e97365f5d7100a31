/*
 * Runs the mailbox session in its main window: the constructor reads the mailbox settings, waits
 * for the connection and starts the keep-login, then loads the message grid. RefreshMessageList
 * builds grid rows from the server records, with comment rows linked under transferred messages.
 * UpdateButtons ties the grid selection to the player through m_CurPlayMsg and m_CurrentStatus.
 * The commands (delete, save, e-mail, call back, drag to a tab) act on SelectedMessages and report
 * through the shared m_ErrInfo. Closing the window, the idle timer and server disconnection
 * notices all end in FormClosing, which logs out and sets m_bExit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Wrapper;

namespace VMA
{
    /// <summary>
    /// Main window after login: the messages of the mailbox in folder tabs (all, new, saved), with
    /// comment rows under transferred messages, and the player. It marks played messages as read,
    /// deletes them, saves them as WAV files, sends them by e-mail, calls back, shows the transfer
    /// route and opens the options. It logs out when closed, after the idle time, or when the
    /// server ends the session.
    /// </summary>
    public class CVMA : Form, IMessageFilter
    {
        #region Constants
        /// <summary>
        /// Row length that means the row has no voice part: PlayMessage does not start it and
        /// ExportSelected writes no voice file for it.
        /// </summary>
        private const string NO_LENGTH = "00:00:000";
        /// <summary>
        /// File name prefix of a voice file; COMMENT_MESSAGE is the prefix of a comment file.
        /// </summary>
        private const string VOICE_MESSAGE = "rcvm";
        private const string COMMENT_MESSAGE = "cmt";
        private const string WAV_EXTENSION = ".wav";
        /// <summary>
        /// Resource key prefix of the type images; CreateRow appends the reception kind to it.
        /// </summary>
        private const string TYPE = "type";
        /// <summary>
        /// Idle time before logout, in seconds, for each entry of the logout timer setting; 0 is
        /// no limit.
        /// </summary>
        private static readonly int[] LOGOUT_SECONDS = { 30, 60, 180, 300, 600, 1800, 0 };
        #endregion

        #region Members
        /// <summary>
        /// Set once the program is ending: a failed start, logout, idle time or disconnection.
        /// </summary>
        public static bool m_bExit;

        /// <summary>
        /// Message numbers the progress dialog shows while messages are saved.
        /// </summary>
        public class ProgressIndex
        {
            /// <summary>
            /// Tells the progress dialog whether it counts messages (save) or files (e-mail).
            /// </summary>
            public bool m_bExportMsg;
            /// <summary>
            /// Set by ExportMessages before each file to the count the dialog shows once that file
            /// is done.
            /// </summary>
            public int m_iCurrentMsg;
            /// <summary>
            /// Number of selected rows, not of files; a message with a comment gives two files but
            /// counts once.
            /// </summary>
            public int m_iTotalMsg;
        }
        public ProgressIndex m_ProgressIndex = new ProgressIndex();

        /// <summary>
        /// Source of the type and status images, the header images and the window icon, looked up
        /// by key.
        /// </summary>
        private static readonly ComponentResourceManager m_Resources = new ComponentResourceManager(typeof(CVMA));

        /// <summary>
        /// Filled by ReadMailboxSettings at startup, together with m_StructMVPI.
        /// </summary>
        private MBTI m_StructMBTI;
        private MVPI m_StructMVPI;
        private string m_strOptionPage;
        /// <summary>
        /// May be a comment row; ChangePlayedMessageStatus and SelectedMessages map a comment row
        /// to its parent.
        /// </summary>
        private CDataGridViewRow m_CurPlayMsg;
        /// <summary>
        /// DISABLED while no row is current, STOPPED once one is; UpdateButtons switches between
        /// the two, and SetIdleTimer reads the value.
        /// </summary>
        private CDefine.msgStatus m_CurrentStatus = CDefine.msgStatus.DISABLED;
        /// <summary>
        /// Shared by every API call in this class, so ShowAPIMsg always reports the latest failure;
        /// calls that must not overwrite an earlier error use a local API_errInfo instead.
        /// </summary>
        private API_errInfo m_ErrInfo = new API_errInfo();
        /// <summary>
        /// True only when the server grants callback permission; IsCallBackEnabled reads it.
        /// </summary>
        private bool m_bIsCallback;
        /// <summary>
        /// Set while the grid is refilled, so that SelectionChanged does not update the buttons
        /// halfway through.
        /// </summary>
        private bool m_bLoading;
        /// <summary>
        /// Holds the message for CheckCallBack, because the wait dialog's condition delegate takes
        /// no arguments.
        /// </summary>
        private MKYI m_CallBackMsg;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, which is why AppInactive
        /// marshals itself to the UI thread.
        /// </summary>
        private System.Timers.Timer m_IdleTimer = new System.Timers.Timer();
        /// <summary>
        /// Remembers whether an idle limit is configured, so that ResumeTimer restarts the timer
        /// only in that case.
        /// </summary>
        private bool m_bUseIdleTimer;
        #endregion

        #region Properties
        /// <summary>
        /// Mailbox settings as read from the server; the options dialog writes them back.
        /// </summary>
        public MBTI StructMBTI
        {
            get { return m_StructMBTI; }
            set { m_StructMBTI = value; }
        }

        /// <summary>
        /// Limits of the mailbox settings.
        /// </summary>
        public MVPI StructMVPI
        {
            get { return m_StructMVPI; }
        }

        /// <summary>
        /// Tree node name of the options page to show; the options dialog keeps its last page here.
        /// </summary>
        public string OptionPage
        {
            get { return m_strOptionPage; }
            set { m_strOptionPage = value; }
        }

        /// <summary>
        /// Row of the message that plays, is paused or is chosen to play.
        /// </summary>
        public CDataGridViewRow CurPlayMsg
        {
            get { return m_CurPlayMsg; }
        }

        /// <summary>
        /// Play state shared with the player; the public setter lets code outside this class change
        /// it.
        /// </summary>
        public CDefine.msgStatus CurrentStatus
        {
            get { return m_CurrentStatus; }
            set { m_CurrentStatus = value; }
        }
        #endregion

        #region Constructor
        public CVMA()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            InitializeComponent();
            CLanguageHelper.InitializeLanguage(this);
            CLanguageHelper.InitializeLanguage(cmnuAction);
            CLanguageHelper.SetToolTip(this);
            // The player gets its host before InitializeControl runs.
            cPlayer.SetParent(this);
            cPlayer.InitializeControl();
            m_IdleTimer.Elapsed += AppInactive;

            // Short-circuit order: each step runs only if the previous one succeeded, and each
            // failing step logs out and reports its own error before returning false.
            if (ReadMailboxSettings() && Connect() && StartKeepLogin())
            {
                CNotify notify = new CNotify();
                notify.SetDisConNotify(new CDefine.DisconnectNotification(DisConNotify));
                // Authority is read before the list is loaded, because the UpdateButtons call at
                // the end of RefreshMessageList uses it to enable Call Back.
                GetCallBackAuthority();
                RefreshMessageList();
                SetIdleTimer();
                // Input anywhere in the program restarts the idle time.
                Application.AddMessageFilter(this);
            }
            else
            {
                // Ends the message loop without showing the window; m_bExit marks the program as
                // ending.
                m_bExit = true;
                Application.ExitThread();
            }
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }
        #endregion

        #region Login session
        /// <summary>
        /// The parameter read runs only if the settings read succeeded; on failure the logout uses
        /// a separate error record, so the message shown is the one from the failed read.
        /// </summary>
        private bool ReadMailboxSettings()
        {
            if (CWrapperClass.VMAPI_ReadMBXSetting(out m_StructMBTI, ref m_ErrInfo) != 0 ||
                CWrapperClass.VMAPI_ReadMBXParam(out m_StructMVPI, ref m_ErrInfo) != 0)
            {
                API_errInfo err = new API_errInfo();
                CWrapperClass.VMAPI_Logout(ref err);
                CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + CTracer.FAILED + CCommon.GetErrorCode(m_ErrInfo));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Waits until the server has connected the mailbox's extension, at most the call
        /// connection time of VMA.ini.
        /// </summary>
        private bool Connect()
        {
            // CheckConnection is polled under the wait dialog for at most the call timer; on
            // failure the session is logged out and G000006 is shown.
            if (CErrorHandler.Instance.ShowWaitDialog(new CDefine.CheckCondition(CheckConnection), CCommon.GetInstance.GetCallTimer(), "I000001"))
            {
                return true;
            }
            CWrapperClass.VMAPI_Logout(ref m_ErrInfo);
            CErrorHandler.Instance.ShowGUIMsg("G000006");
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + CTracer.FAILED + "G000006");
            return false;
        }

        private bool CheckConnection()
        {
            // Polls the static connection flag of CNotify.
            return CNotify.m_bConnected;
        }

        /// <summary>
        /// Same failure handling as ReadMailboxSettings: logout into a separate error record, then
        /// the keep-login error is shown.
        /// </summary>
        private bool StartKeepLogin()
        {
            if (CWrapperClass.VMAPI_KeepLogin(ref m_ErrInfo) != 0)
            {
                API_errInfo err = new API_errInfo();
                CWrapperClass.VMAPI_Logout(ref err);
                CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + CTracer.FAILED + CCommon.GetErrorCode(m_ErrInfo));
                return false;
            }
            return true;
        }

        private void GetCallBackAuthority()
        {
            uint iPermission = 0;
            if (CWrapperClass.VMAPI_GetAuthorityInfo(ref iPermission, ref m_ErrInfo) == 0)
            {
                // Only a value of exactly 1 grants callback; a failed query shows the error,
                // leaves m_bIsCallback false and lets startup continue.
                m_bIsCallback = (iPermission == 1);
            }
            else
            {
                CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
            }
        }

        /// <summary>
        /// The server ended the session: lparam 1 is a LAN disconnection (G000009), 2 a server
        /// reset (G000008).
        /// </summary>
        private void DisConNotify(int lparam)
        {
            if (InvokeRequired)
            {
                // Notifications can arrive on another thread; BeginInvoke replays the call on the
                // UI thread without blocking the sender.
                BeginInvoke(new CDefine.DisconnectNotification(DisConNotify), lparam);
                return;
            }
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":" + lparam);
            // Both timers stop first so no idle logout or player tick runs while the message box
            // is open; the flag makes an open options dialog close without asking and makes
            // mnuOption_Click close this window afterwards.
            m_IdleTimer.Enabled = false;
            cPlayer.StopTimer();
            COption.m_bIdleTimeOut = true;
            if (lparam == 1)
            {
                CErrorHandler.Instance.ShowGUIMsg("G000009");
            }
            else if (lparam == 2)
            {
                CErrorHandler.Instance.ShowGUIMsg("G000008");
            }
            // Any other lparam value shows no message but still closes; Close leads to
            // FormClosing, which logs out.
            Close();
        }

        public bool PreFilterMessage(ref Message m)
        {
            // Ranges the code treats as mouse input (client and non-client) and as keyboard input;
            // any other message leaves the idle time alone.
            bool bIsMouseMsg = (m.Msg >= 0x0200 && m.Msg <= 0x020D) || (m.Msg >= 0x00A0 && m.Msg <= 0x00AD);
            bool bIsKeyMsg = (m.Msg >= 0x0100 && m.Msg <= 0x0109);
            if ((bIsMouseMsg || bIsKeyMsg) && m_IdleTimer.Enabled)
            {
                // Stop then Start restarts the full interval; a disabled timer (no limit, paused
                // or expired) is not started by input.
                m_IdleTimer.Stop();
                m_IdleTimer.Start();
            }
            // Returning false lets every message go on to its control as usual.
            return false;
        }

        /// <summary>
        /// Starts the idle time of the logout timer setting; the options dialog calls this after a
        /// change.
        /// </summary>
        public void SetIdleTimer()
        {
            // Disabling first keeps the old interval from firing while it is changed. Example:
            // setting 3 gives 300 s, an Interval of 300000 ms; an index outside the table counts
            // as 0, no limit.
            m_IdleTimer.Enabled = false;
            int index = CCommon.GetInstance.GetLogoutTimer();
            int seconds = (index >= 0 && index < LOGOUT_SECONDS.Length) ? LOGOUT_SECONDS[index] : 0;
            m_bUseIdleTimer = (seconds > 0);
            if (m_bUseIdleTimer)
            {
                m_IdleTimer.Interval = seconds * 1000;
                // Fires once; only input through PreFilterMessage or ResumeTimer starts it again.
                m_IdleTimer.AutoReset = false;
                // No idle time runs while a message plays.
                m_IdleTimer.Enabled = (m_CurrentStatus != CDefine.msgStatus.RUNNING);
            }
        }

        public void PauseTimer()
        {
            m_IdleTimer.Enabled = false;
        }

        public void ResumeTimer()
        {
            // Counterpart to PauseTimer: re-enables the timer only when a limit is configured.
            m_IdleTimer.Enabled = m_bUseIdleTimer;
        }

        private void AppInactive(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // Elapsed runs on a thread-pool thread, so the rest of the method runs on the UI
                // thread.
                BeginInvoke(new EventHandler(AppInactive), sender, e);
                return;
            }
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name);
            // An options dialog that is open closes without asking to save.
            COption.m_bIdleTimeOut = true;
            if (Enabled)
            {
                Close();
            }
            else
            {
                // Mono ignores the close of a window a dialog disables: the dialog closes, and the
                // window once it has (mnuOption_Click).
                foreach (Form open in new ArrayList(Application.OpenForms))
                {
                    if (open.Owner == this)
                    {
                        open.Close();
                    }
                }
            }
        }

        private void CVMA_FormClosing(object sender, FormClosingEventArgs e)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            // Timer and message filter go first so that no input or timeout acts during shutdown;
            // playback is stopped before the logout.
            m_IdleTimer.Enabled = false;
            Application.RemoveMessageFilter(this);
            StopPlaying();
            cPlayer.StopTimer();
            CWrapperClass.VMAPI_Logout(ref m_ErrInfo);
            m_bExit = true;
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        private void CVMA_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the UI thread's message loop once the window is gone.
            Application.ExitThread();
        }
        #endregion

        #region Message list
        /// <summary>
        /// Reads the messages of the selected folder tab (GetMessageID takes the tab index: 0 all,
        /// 1 new, 2 saved) and shows them newest first.
        /// </summary>
        private void RefreshMessageList()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            // Any playback stops before its row is replaced.
            StopPlaying();
            ArrayList keys = new ArrayList();
            ArrayList rows = new ArrayList();
            if (CWrapperClass.VMAPI_GetMessageID(tabMsg.SelectedIndex, keys, ref m_ErrInfo) != 0)
            {
                CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                // An API failure returns before the grid is touched, so the previous rows stay.
                return;
            }
            foreach (MKYI key in keys)
            {
                ArrayList records = new ArrayList();
                // One message key can yield several records, and each record becomes one row.
                if (CWrapperClass.VMAPI_GetMsgListData(0, key, records, ref m_ErrInfo) != 0)
                {
                    CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                    return;
                }
                foreach (PSMFI psmfi in records)
                {
                    rows.Add(CreateRow(psmfi));
                }
            }

            // The grid is reparented to the selected tab page; m_bLoading suppresses
            // SelectionChanged while rows are swapped and the first row is selected.
            m_bLoading = true;
            // One grid serves every tab page.
            if (!tabMsg.SelectedTab.Controls.Contains(dgvMsgList))
            {
                tabMsg.SelectedTab.Controls.Add(dgvMsgList);
            }
            dgvMsgList.InitializeList(CDefine.COL_RECVDATE, SortOrder.Descending, rows);
            if (dgvMsgList.Rows.Count > 0)
            {
                // With rows sorted by received date descending, row 0 is the newest message.
                dgvMsgList.CurrentCell = dgvMsgList.Rows[0].Cells[CDefine.COL_CALLERNAME];
            }
            m_bLoading = false;
            // Cleared before UpdateButtons so that it does not set the status of a row that is no
            // longer in the grid; UpdateButtons then adopts the current row.
            m_CurPlayMsg = null;
            UpdateButtons(true);
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        private CDataGridViewRow CreateRow(PSMFI psmfi)
        {
            CDataGridViewRow row = new CDataGridViewRow();
            row.CreateCells(dgvMsgList);
            row.MsgID = psmfi.mkyiMsg;
            row.Mode = psmfi.byMsgType;
            row.Tag = psmfi;
            // Only the high nibble of the type picks the mode key: a type of 0x35 gives (0x35 &
            // 0xF0) = 0x30 and the key MODE + "30"; IsTrans holds when that key equals XFER.
            string mode = CLanguageHelper.MODE + (psmfi.byMsgType & 0xF0).ToString("X2");
            row.IsTrans = (mode == CLanguageHelper.XFER);

            // Stays 0 except for a transferred message with a recorded comment; kinds other than
            // the three cases get no length here.
            uint comment = 0;
            switch (psmfi.byRcvmKind)
            {
                case CDefine.MID_RCV:
                    row.Length = CCommon.GetTime(Data.dwMsgRecTm(psmfi.psmsgi.rcvmi));
                    break;
                case CDefine.MID_TRS:
                    row.Length = CCommon.GetTime(Data.dwMsgRecTm(psmfi.psmsgi.trsmi));
                    comment = Data.dwCmtRecTm(psmfi.psmsgi.trsmi);
                    break;
                case CDefine.MID_BCST:
                    row.Length = CCommon.GetTime(Data.dwMsgRecTm(psmfi.psmsgi.bcsti));
                    break;
            }

            // With no caller name, the row shows the MBX label plus the sender mailbox in hex, or
            // the non-subscriber label when no mailbox hex is available.
            string name = CCommon.GetString(psmfi.byClName).Trim();
            if (name.Length == 0)
            {
                string mbx = CCommon.GetHex(SenderMailbox(psmfi));
                name = (mbx.Length > 0) ? CLanguageHelper.GetColumnData(CLanguageHelper.MBX) + mbx : CLanguageHelper.GetColumnData(CLanguageHelper.NON_SUB);
            }
            ((CDataGridViewImageCell)row.Cells[CDefine.COL_TYPE]).ImageValue = psmfi.byRcvmKind;
            row.Cells[CDefine.COL_TYPE].Value = GetImage(TYPE + psmfi.byRcvmKind);
            row.Cells[CDefine.COL_CALLERNAME].Value = name;
            row.Cells[CDefine.COL_CALLERID].Value = CCommon.GetHex(psmfi.byClIdNo);
            // Received time from the six date and time bytes of the message key; the kept-until
            // date uses only four bytes, up to the hour.
            row.Cells[CDefine.COL_RECVDATE].Value = CCommon.GetDateTime(new byte[] { psmfi.mkyiMsg.byYY, psmfi.mkyiMsg.byMM, psmfi.mkyiMsg.byDD, psmfi.mkyiMsg.byHh, psmfi.mkyiMsg.byMm, psmfi.mkyiMsg.bySec }).ToString();
            row.Cells[CDefine.COL_LENGTH].Value = CCommon.ConcatTimeLength(row.Length);
            row.Cells[CDefine.COL_RETDATE].Value = CCommon.GetDateTime(new byte[] { psmfi.byRetnYY, psmfi.byRetnMM, psmfi.byRetnDD, psmfi.byRetnHh }).ToString();
            row.Cells[CDefine.COL_MODE].Value = CLanguageHelper.GetColumnData(mode);

            // A transferred message with a comment gets the comment as a child row.
            if (comment > 0)
            {
                CDataGridViewRow child = new CDataGridViewRow();
                child.CreateCells(dgvMsgList);
                child.IsChild = true;
                child.ParentRow = row;
                child.Length = CCommon.GetTime(comment);
                for (int i = 0; i < child.Cells.Count; i++)
                {
                    // The columns up to the status column hold images, so they get a blank image;
                    // the text columns get an empty string.
                    child.Cells[i].Value = (i <= CDefine.COL_STATUS) ? (object)Properties.Resources.empty : string.Empty;
                }
                child.Cells[CDefine.COL_CALLERNAME].Value = CLanguageHelper.GetColumnData(CLanguageHelper.COMMENT);
                child.Cells[CDefine.COL_LENGTH].Value = CCommon.ConcatTimeLength(child.Length);
                // Parent and child point at each other through ChildRow and ParentRow.
                row.IsTree = true;
                row.ChildRow = child;
            }
            // Runs after IsTree and IsTrans are set, since the status image depends on both.
            SetStatus(row, psmfi);
            return row;
        }

        /// <summary>
        /// Mailbox that left the message, where the record names one (bytes 4-7 of a received or
        /// broadcast message, the first sender of a transferred one, bytes 0-3 of a receipt).
        /// </summary>
        private static byte[] SenderMailbox(PSMFI psmfi)
        {
            switch (psmfi.byRcvmKind)
            {
                case CDefine.MID_TRS:
                    return Data.bySndMbx(psmfi.psmsgi.trsmi)[0];
                case CDefine.MID_RCPT:
                    return Data.bySndMbx(Data.SndInfo(psmfi.psmsgi.rcpti));
                default:
                    return Data.bySndMbx(psmfi.psmsgi.rcvmi);
            }
        }

        /// <summary>
        /// Status image: read (5), transferred (7) or transferred with a comment (9); one more when
        /// the message is not read yet.
        /// </summary>
        private void SetStatus(CDataGridViewRow row, PSMFI psmfi)
        {
            // Picks the read image for the row's shape; a byRcvStat of 0 (not read) moves to the
            // next image, which IsUnread matches against the three UNREAD constants.
            int status = row.IsTree ? CDefine.STATUS_READ_TRANS_COMMENT : row.IsTrans ? CDefine.STATUS_READ_TRANS : CDefine.STATUS_READ;
            if (psmfi.byRcvStat == 0)
            {
                status++;
            }
            CDataGridViewImageCell cell = (CDataGridViewImageCell)row.Cells[CDefine.COL_STATUS];
            cell.ImageValue = status;
            cell.Value = GetImage(CLanguageHelper.STATUS + status);
            CLanguageHelper.SetToolTip(cell);
        }

        private static bool IsUnread(CDataGridViewRow row)
        {
            int status = ((CDataGridViewImageCell)row.Cells[CDefine.COL_STATUS]).ImageValue;
            return status == CDefine.STATUS_UNREAD || status == CDefine.STATUS_UNREAD_TRANS || status == CDefine.STATUS_UNREAD_TRANS_COMMENT;
        }

        private static Image GetImage(string key)
        {
            return (Image)m_Resources.GetObject(key);
        }

        /// <summary>
        /// The selected messages; a selected comment row stands for its message.
        /// </summary>
        private List<CDataGridViewRow> SelectedMessages()
        {
            List<CDataGridViewRow> rows = new List<CDataGridViewRow>();
            foreach (DataGridViewRow selected in dgvMsgList.SelectedRows)
            {
                CDataGridViewRow row = (CDataGridViewRow)selected;
                // A comment row stands for its parent, and Contains drops the duplicate when both
                // are selected.
                row = row.IsChild ? row.ParentRow : row;
                if (!rows.Contains(row))
                {
                    rows.Add(row);
                }
            }
            return rows;
        }

        private void dgvMsgList_SelectionChanged(object sender, EventArgs e)
        {
            if (!m_bLoading)
            {
                // Player buttons are refreshed only while nothing plays or is paused.
                UpdateButtons(m_CurrentStatus == CDefine.msgStatus.STOPPED || m_CurrentStatus == CDefine.msgStatus.DISABLED);
            }
        }

        private void dgvMsgList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header; the mode column is handled by CellClick as a link.
            if (e.RowIndex >= 0 && e.ColumnIndex != CDefine.COL_MODE)
            {
                PlayMessage();
            }
        }

        /// <summary>
        /// The mode of a transferred message is a link to its transfer route.
        /// </summary>
        private void dgvMsgList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != CDefine.COL_MODE)
            {
                return;
            }
            CDataGridViewRow row = (CDataGridViewRow)dgvMsgList.Rows[e.RowIndex];
            if (row.IsTrans)
            {
                ShowTransferInfo(row);
            }
        }

        private void ShowTransferInfo(CDataGridViewRow row)
        {
            MELI meli;
            // The mailbox addresses are read before the route dialog opens; on failure no dialog
            // is shown.
            if (CWrapperClass.VMAPI_ReadMBXAddr(out meli, ref m_ErrInfo) != 0)
            {
                CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                return;
            }
            CTransferInfo transferInfo = new CTransferInfo();
            transferInfo.SetTransferInfo(((PSMFI)row.Tag).psmsgi.trsmi, meli);
            transferInfo.ShowDialog(this);
            transferInfo.Dispose();
        }

        private void tabMsg_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshMessageList();
        }

        /// <summary>
        /// Rows dropped on the new tab become unread, on the saved tab read (ChangeMsgStatus takes
        /// 0 unread, 1 read).
        /// </summary>
        private void tabMsg_DragDrop(object sender, DragEventArgs e)
        {
            // CurrentTP is the page the rows were dropped on; index 0 (all) gives -1 and is
            // ignored, new gives 0 (unread), saved gives 1 (read).
            int pattern = tabMsg.TabPages.IndexOf(tabMsg.CurrentTP) - 1;
            if (pattern < 0)
            {
                return;
            }
            foreach (CDataGridViewRow row in SelectedMessages())
            {
                PSMFI psmfi = (PSMFI)row.Tag;
                // The first failure stops the loop; messages already changed stay changed, and the
                // list is reloaded in either case.
                if (CWrapperClass.VMAPI_ChangeMsgStatus(row.MsgID, pattern, ref psmfi, ref m_ErrInfo) != 0)
                {
                    CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                    break;
                }
            }
            RefreshMessageList();
        }
        #endregion

        #region Player host
        /// <summary>
        /// Length of the selected message ("m:ss:mmm"); the player shows it while stopped.
        /// </summary>
        public string GetCurMsgDuration()
        {
            // With no current row, or one that is not a CDataGridViewRow, the length is NO_LENGTH.
            CDataGridViewRow row = dgvMsgList.CurrentRow as CDataGridViewRow;
            return (row == null) ? NO_LENGTH : row.Length;
        }

        /// <summary>
        /// The selected message becomes the one to play.
        /// </summary>
        public void SavePlayedMsg()
        {
            CDataGridViewRow row = dgvMsgList.CurrentRow as CDataGridViewRow;
            if (row != null)
            {
                // Without a current row the previous choice is kept.
                m_CurPlayMsg = row;
            }
        }

        /// <summary>
        /// Selects the row of the message that plays.
        /// </summary>
        public void FocusPlayMessage()
        {
            // A row removed from the grid no longer has this DataGridView, so a deleted or
            // reloaded message is not selected.
            if (m_CurPlayMsg != null && m_CurPlayMsg.DataGridView == dgvMsgList)
            {
                dgvMsgList.ClearSelection();
                dgvMsgList.CurrentCell = m_CurPlayMsg.Cells[CDefine.COL_CALLERNAME];
                m_CurPlayMsg.Selected = true;
            }
        }

        /// <summary>
        /// Marks the message that started playing as read.
        /// </summary>
        public void ChangePlayedMessageStatus()
        {
            // m_CurPlayMsg must not be null here; a comment row marks its parent message.
            CDataGridViewRow row = m_CurPlayMsg.IsChild ? m_CurPlayMsg.ParentRow : m_CurPlayMsg;
            if (!IsUnread(row))
            {
                return;
            }
            PSMFI psmfi = (PSMFI)row.Tag;
            // Status 1 is read; the record the server returns replaces the row's Tag so the image
            // updates without a reload.
            if (CWrapperClass.VMAPI_ChangeMsgStatus(row.MsgID, 1, ref psmfi, ref m_ErrInfo) != 0)
            {
                CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + CTracer.FAILED + CCommon.GetErrorCode(m_ErrInfo));
                return;
            }
            row.Tag = psmfi;
            SetStatus(row, psmfi);
        }

        /// <summary>
        /// Enables the buttons for the selection and the play state; with bUpdatePlayer the
        /// player's buttons too. While stopped, the selected message is the one to play.
        /// </summary>
        public void UpdateButtons(bool bUpdatePlayer)
        {
            if (m_CurrentStatus == CDefine.msgStatus.STOPPED || m_CurrentStatus == CDefine.msgStatus.DISABLED)
            {
                if (m_CurPlayMsg != null)
                {
                    // The row that played before is reset to STOPPED, and the current row becomes
                    // the one to play.
                    m_CurPlayMsg.Status = CDefine.msgStatus.STOPPED;
                }
                m_CurPlayMsg = dgvMsgList.CurrentRow as CDataGridViewRow;
                m_CurrentStatus = (m_CurPlayMsg == null) ? CDefine.msgStatus.DISABLED : CDefine.msgStatus.STOPPED;
            }
            if (bUpdatePlayer)
            {
                cPlayer.UpdatePlayerButtons();
            }
            List<CDataGridViewRow> rows = SelectedMessages();
            // Delete, e-mail, save and call back stay off only while RUNNING; a paused message
            // still allows them. Call back needs exactly one selected message.
            bool bNotPlaying = (m_CurrentStatus != CDefine.msgStatus.RUNNING);
            btnDelete.Enabled = bNotPlaying && rows.Count > 0;
            btnEmail.Enabled = bNotPlaying && rows.Count > 0;
            mnuSave.Enabled = btnEmail.Enabled;
            btnCallBack.Enabled = bNotPlaying && rows.Count == 1 && IsCallBackEnabled((PSMFI)rows[0].Tag);
            dgvMsgList.Invalidate();
        }

        private void PlayMessage()
        {
            // Toggles playback: running pauses; otherwise a new play starts only when a row is
            // chosen and the current row has a voice length.
            if (m_CurrentStatus == CDefine.msgStatus.RUNNING)
            {
                cPlayer.PauseClick(null, null);
            }
            else if (m_CurPlayMsg != null && GetCurMsgDuration() != NO_LENGTH)
            {
                cPlayer.PlayNewClick(null, null);
            }
        }

        private void StopPlaying()
        {
            // Same key code as Alt+S: stops a message that is running or paused; otherwise it does
            // nothing.
            if (m_CurrentStatus == CDefine.msgStatus.RUNNING || m_CurrentStatus == CDefine.msgStatus.PAUSED)
            {
                cPlayer.ActivateKeys(1);
            }
        }

        /// <summary>
        /// Alt+P plays or pauses, Alt+S stops, Alt+B goes back, Alt+F forward, Alt+U and Alt+D
        /// change the speed.
        /// </summary>
        private void CVMA_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Alt by itself; Alt combined with Shift or Ctrl is ignored.
            if (e.Modifiers != Keys.Alt)
            {
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.P:
                    PlayMessage();
                    break;
                case Keys.S:
                    cPlayer.ActivateKeys(1);
                    break;
                case Keys.B:
                    cPlayer.ActivateKeys(2);
                    break;
                case Keys.F:
                    cPlayer.ActivateKeys(3);
                    break;
                case Keys.U:
                    cPlayer.ActivateKeys(4);
                    break;
                case Keys.D:
                    cPlayer.ActivateKeys(5);
                    break;
                default:
                    return;
            }
            // Handled keys are kept from reaching the focused control; unhandled ones returned
            // above without this.
            e.SuppressKeyPress = true;
        }
        #endregion

        #region Commands
        /// <summary>
        /// As UMA decides it: a receipt can be called back only for reception kind 0; without
        /// callback authority a received message only when a subscriber left it.
        /// </summary>
        private bool IsCallBackEnabled(PSMFI psmfi)
        {
            if (psmfi.byRcvmKind == CDefine.MID_RCPT)
            {
                // A receipt depends only on its receipt kind, with or without callback authority.
                return Data.byRcptKind(psmfi.psmsgi.rcpti) == 0;
            }
            if (!m_bIsCallback && psmfi.byRcvmKind == CDefine.MID_RCV)
            {
                // Without authority, a received message whose byte 4 is 0xFF cannot be called
                // back; every other kind is allowed.
                return psmfi.psmsgi.rcvmi.bRCVMI[4] != 0xFF;
            }
            return true;
        }

        private void btnCallBack_Click(object sender, EventArgs e)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            uint iCallBack = 0;
            // Call Back is enabled only with exactly one selected message, so index 0 is that
            // message.
            m_CallBackMsg = SelectedMessages()[0].MsgID;
            // Three outcomes before the call: an API error, a refusal (G000011), or the wait
            // dialog that runs CheckCallBack.
            if (CWrapperClass.VMAPI_ChkCallBackAvailable(m_CallBackMsg, ref iCallBack, ref m_ErrInfo) != 0)
            {
                CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
            }
            else if (iCallBack != 1)
            {
                CErrorHandler.Instance.ShowGUIMsg("G000011");
            }
            else if (!CErrorHandler.Instance.ShowWaitDialog(new CDefine.CheckCondition(CheckCallBack), 0, "I304001"))
            {
                CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
            }
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        private bool CheckCallBack()
        {
            return CWrapperClass.VMAPI_CallBack(m_CallBackMsg, ref m_ErrInfo) == 0;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (CErrorHandler.Instance.ShowGUIMsg("W000002", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            StopPlaying();
            foreach (CDataGridViewRow row in SelectedMessages())
            {
                // Messages are deleted one at a time and each row leaves the grid only after its
                // delete succeeds; the first failure stops the loop and leaves the rest.
                if (CWrapperClass.VMAPI_DeleteMsg(row.MsgID, ref m_ErrInfo) != 0)
                {
                    CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                    break;
                }
                dgvMsgList.RemoveInList(row);
            }
            UpdateButtons(true);
        }

        /// <summary>
        /// Deletes every message of the mailbox once the manager password is given.
        /// </summary>
        private void mnuDeleteAll_Click(object sender, EventArgs e)
        {
            CDeleteAllDlg dlg = new CDeleteAllDlg();
            if (dlg.ShowDialog(this) == DialogResult.Yes)
            {
                StopPlaying();
                // The mailbox address is sent in hex together with the digits typed; the list is
                // reloaded whether or not the delete succeeded.
                if (CWrapperClass.VMAPI_DeleteAllMsg(dlg.Password, CCommon.GetHex(m_StructMBTI.byMbxAdr), ref m_ErrInfo) != 0)
                {
                    CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                }
                RefreshMessageList();
            }
            // Disposed whether or not the user confirmed.
            dlg.Dispose();
        }

        /// <summary>
        /// Saves the selected messages as WAV files in a folder the user picks, starting from the
        /// save folder of VMClient.ini (or My Documents), which then keeps the choice.
        /// </summary>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            folderBrowser.SelectedPath = CCommon.GetInstance.GetSavePath();
            if (folderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen folder is stored before the export runs, so it is kept even when the
                // export is cancelled.
                CCommon.GetInstance.SetSavePath(folderBrowser.SelectedPath);
                ExportSelected(folderBrowser.SelectedPath, true);
            }
            folderBrowser.Dispose();
        }

        /// <summary>
        /// Sends the selected messages as WAV attachments through the mail client.
        /// </summary>
        private void btnEmail_Click(object sender, EventArgs e)
        {
            // Files go to the temp folder under their message names; nothing is mailed when the
            // export fails or is cancelled.
            ArrayList files = ExportSelected(Path.GetTempPath(), false);
            if (files != null)
            {
                CMapiMail mail = new CMapiMail();
                mail.Files.AddRange(files);
                mail.ShowDialog();
            }
        }

        /// <summary>
        /// Writes the selected messages, and their comments, into the folder under the progress
        /// dialog; returns the files, or null when cancelled or failed. With bExportMsg the dialog
        /// counts messages, else files.
        /// </summary>
        private ArrayList ExportSelected(string folder, bool bExportMsg)
        {
            // Three parallel lists, one entry per file: a message with voice and comment adds two
            // entries with the same MsgID, the second flagged as a comment.
            ArrayList msgs = new ArrayList();
            ArrayList names = new ArrayList();
            ArrayList isChild = new ArrayList();
            List<CDataGridViewRow> rows = SelectedMessages();
            foreach (CDataGridViewRow row in rows)
            {
                if (row.Length != NO_LENGTH)
                {
                    msgs.Add(row.MsgID);
                    names.Add(Path.Combine(folder, GetFileName(row.MsgID, VOICE_MESSAGE)));
                    isChild.Add(false);
                }
                if (row.IsTree)
                {
                    msgs.Add(row.MsgID);
                    names.Add(Path.Combine(folder, GetFileName(row.MsgID, COMMENT_MESSAGE)));
                    isChild.Add(true);
                }
            }
            m_ProgressIndex.m_bExportMsg = bExportMsg;
            m_ProgressIndex.m_iCurrentMsg = 0;
            // Counts selected rows even when a row adds no file.
            m_ProgressIndex.m_iTotalMsg = rows.Count;
            CProgressBar progressBar = new CProgressBar(this, msgs, names, isChild);
            bool bDone = progressBar.ShowProgressBar(new CDefine.CheckProgress(ExportMessages));
            progressBar.Dispose();
            // Returns every planned path on success, including comment files.
            return bDone ? names : null;
        }

        /// <summary>
        /// File name of a message as the voice-mail programs name them:
        /// rcvm&lt;mailbox&gt;_&lt;kind&gt;&lt;no&gt;YYMMDDhhmmss (cmt... for a comment).
        /// </summary>
        private static string GetFileName(MKYI id, string prefix)
        {
            // The mailbox number takes four decimal digits, kind and number four hex digits each,
            // then six two-digit time fields: mailbox 12, kind 1, number 42 gives
            // rcvm0012_0001002A, then twelve time digits and .wav.
            return string.Format("{0}{1:D4}_{2:X4}{3:X4}{4:D2}{5:D2}{6:D2}{7:D2}{8:D2}{9:D2}{10}", prefix, id.wMbxNo, id.wMsgKind, id.wNo,
                id.byYY, id.byMM, id.byDD, id.byHh, id.byMm, id.bySec, WAV_EXTENSION);
        }

        /// <summary>
        /// The batch the progress dialog runs. Before each file the dialog's message number is set
        /// to what it shows once that file is done.
        /// </summary>
        private bool ExportMessages(ArrayList argAlMsg, ArrayList argAlFileName, ArrayList argAlIsChild)
        {
            // iMsg counts the finished messages; entries with the same MsgID are next to each
            // other, because ExportSelected adds them in pairs.
            int iMsg = 0;
            for (int i = 0; i < argAlMsg.Count; i++)
            {
                if (i > 0 && !argAlMsg[i].Equals(argAlMsg[i - 1]))
                {
                    iMsg++;
                }
                bool bLastFile = (i + 1 == argAlMsg.Count) || !argAlMsg[i + 1].Equals(argAlMsg[i]);
                // Example: voice and comment of A, then voice of B. Entry 0 is not A's last file
                // and shows 0; entry 1 is A's last and shows 1; entry 2 raises iMsg to 1, is B's
                // last, and shows 2.
                m_ProgressIndex.m_iCurrentMsg = bLastFile ? iMsg + 1 : iMsg;
                if (CWrapperClass.VMAPI_ExportMsg((MKYI)argAlMsg[i], (bool)argAlIsChild[i] ? 1 : 0, (string)argAlFileName[i], ref m_ErrInfo) != 0)
                {
                    // A cancel from the dialog stops the batch without an error message but still
                    // returns false.
                    if (m_ErrInfo.errorCode != DefineConstant.APIERR_FILECANCEL)
                    {
                        CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                    }
                    CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + CTracer.FAILED + CCommon.GetErrorCode(m_ErrInfo));
                    return false;
                }
            }
            return true;
        }

        private void btnAction_Click(object sender, EventArgs e)
        {
            // Opens the menu directly below the button.
            cmnuAction.Show(btnAction, new Point(0, btnAction.Height));
        }

        /// <summary>
        /// Opens the options on the page the menu item is named after.
        /// </summary>
        private void mnuOption_Click(object sender, EventArgs e)
        {
            // The option menu items are named after the page keys of CLanguageHelper, and the
            // options dialog reads this field.
            m_strOptionPage = ((ToolStripItem)sender).Name;
            COption option = new COption();
            option.ShowDialog(this);
            option.Dispose();
            // The session ended while the dialog was open.
            if (COption.m_bIdleTimeOut)
            {
                Close();
            }
        }

        private void ChangeEnabledImage(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // The Tag holds the image base name CreateButton stored; _norm and _dis pick the
            // enabled or disabled image.
            button.BackgroundImage = (Image)Properties.Resources.ResourceManager.GetObject(button.Tag + (button.Enabled ? "_norm" : "_dis"));
        }

        /// <summary>
        /// Asks for the manager password before every message is deleted (W000004, Yes/No).
        /// </summary>
        private class CDeleteAllDlg : CMsgDlg
        {
            private TextBox txtManagerPassword = new TextBox();

            public CDeleteAllDlg()
            {
                BackgroundImage = Properties.Resources.warning;
                Message = CLanguageHelper.GetMessage("W000004");
                AddButtons(MessageBoxButtons.YesNo);
                lblMessage.Height = 46;
                txtManagerPassword.Name = "txtManagerPassword";
                txtManagerPassword.UseSystemPasswordChar = true;
                // At most 16 characters, and KeyPress rejects every key that CCommon.IsNumber does
                // not accept.
                txtManagerPassword.MaxLength = 16;
                txtManagerPassword.SetBounds(lblMessage.Left, lblMessage.Bottom + 2, 150, 20);
                txtManagerPassword.KeyPress += delegate (object sender, KeyPressEventArgs e) { e.Handled = !CCommon.IsNumber(e.KeyChar); };
                Controls.Add(txtManagerPassword);
                // Focus starts in the password box.
                ActiveControl = txtManagerPassword;
            }

            public string Password
            {
                get { return txtManagerPassword.Text; }
            }
        }
        #endregion

        #region Designer
        private IContainer components = null;
        private Panel pnlTop;
        private CPlayer cPlayer;
        private Button btnCallBack;
        private Button btnDelete;
        private Button btnEmail;
        private Button btnAction;
        private ContextMenuStrip cmnuAction;
        private ToolStripMenuItem mnuSave;
        private ToolStripMenuItem mnuDeleteAll;
        private CTabControl tabMsg;
        private TabPage tabAll;
        private TabPage tabNew;
        private TabPage tabSaved;
        private CDataGridView dgvMsgList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every button sits at y 36 in a 68 by 56 box; the callers space them 72 pixels apart.
        /// </summary>
        private Button CreateButton(string name, string text, string image, int left, EventHandler click)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Tag = image;
            button.BackgroundImage = (Image)Properties.Resources.ResourceManager.GetObject(image + "_norm");
            button.BackgroundImageLayout = ImageLayout.Stretch;
            button.SetBounds(left, 36, 68, 56);
            button.TextAlign = ContentAlignment.BottomCenter;
            button.Click += click;
            button.EnabledChanged += new EventHandler(ChangeEnabledImage);
            pnlTop.Controls.Add(button);
            return button;
        }

        private ToolStripMenuItem CreateMenuItem(string name, string text, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text, null, click);
            item.Name = name;
            cmnuAction.Items.Add(item);
            return item;
        }

        private DataGridViewColumn CreateColumn(DataGridViewColumn column, string name, string text, int weight)
        {
            column.Name = name;
            column.HeaderText = text;
            column.FillWeight = weight;
            // CDataGridView sorts the rows itself, keeping comment rows under their messages.
            column.SortMode = DataGridViewColumnSortMode.Programmatic;
            dgvMsgList.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// Columns are reached only through the CDefine.COL_* indexes, so the order they are added
        /// here is what those indexes must match; the two image columns get their header images
        /// after they exist.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            pnlTop = new Panel();
            cPlayer = new CPlayer();
            cmnuAction = new ContextMenuStrip(components);
            tabMsg = new CTabControl();
            tabAll = new TabPage();
            tabNew = new TabPage();
            tabSaved = new TabPage();
            dgvMsgList = new CDataGridView();
            ((ISupportInitialize)dgvMsgList).BeginInit();
            SuspendLayout();

            pnlTop.Dock = DockStyle.Top;
            pnlTop.Height = 136;
            pnlTop.Name = "pnlTop";
            pnlTop.BackgroundImage = Properties.Resources.PlayerButtonPanel;
            pnlTop.BackgroundImageLayout = ImageLayout.Stretch;
            cPlayer.Location = new Point(4, 4);
            cPlayer.Name = "cPlayer";
            pnlTop.Controls.Add(cPlayer);
            btnCallBack = CreateButton("btnCallBack", "Call Back", "bttn_callback", 362, new EventHandler(btnCallBack_Click));
            btnDelete = CreateButton("btnDelete", "Delete", "bttn_delete", 434, new EventHandler(btnDelete_Click));
            btnEmail = CreateButton("btnEmail", "E-mail", "bttn_email", 506, new EventHandler(btnEmail_Click));
            btnAction = CreateButton("btnAction", "Action", "bttn_action", 578, new EventHandler(btnAction_Click));

            mnuSave = CreateMenuItem("mnuSave", "Save as WAV File...", new EventHandler(mnuSave_Click));
            mnuDeleteAll = CreateMenuItem("mnuDeleteAll", "Delete All Messages...", new EventHandler(mnuDeleteAll_Click));
            cmnuAction.Items.Add(new ToolStripSeparator());
            CreateMenuItem(CLanguageHelper.LOGON_AND_SECURITY, "Logon and Security", new EventHandler(mnuOption_Click));
            CreateMenuItem(CLanguageHelper.INCOMPLETE_CALL_HANDLING, "Incomplete Call Handling", new EventHandler(mnuOption_Click));
            CreateMenuItem(CLanguageHelper.NOTIFICATION_SCHEDULE, "Notification Schedule", new EventHandler(mnuOption_Click));
            CreateMenuItem(CLanguageHelper.NOTIFICATION_PARAMETERS, "Notification Parameters", new EventHandler(mnuOption_Click));
            CreateMenuItem(CLanguageHelper.AUTO_FORWARDING, "Auto Forwarding", new EventHandler(mnuOption_Click));
            CreateMenuItem(CLanguageHelper.EMAIL_OPTIONS, "E-mail Options", new EventHandler(mnuOption_Click));
            CreateMenuItem(CLanguageHelper.PERSONAL_CUSTOM_SERVICE, "Personal Custom Service", new EventHandler(mnuOption_Click));

            CreateColumn(new DataGridViewImageColumn(), "cType", "", 6).CellTemplate = new CDataGridViewImageCell();
            CreateColumn(new DataGridViewImageColumn(), "cStatus", "", 6).CellTemplate = new CDataGridViewImageCell();
            CreateColumn(new CDataGridViewTreeColumn(), "cCallerName", "Caller Name", 22);
            CreateColumn(new DataGridViewTextBoxColumn(), "cCallerID", "Phone Number", 16);
            CreateColumn(new DataGridViewTextBoxColumn(), "cRecvDate", "Received", 18);
            CreateColumn(new DataGridViewTextBoxColumn(), "cLength", "Length", 8);
            CreateColumn(new DataGridViewTextBoxColumn(), "cRetDate", "Kept Until", 14);
            CreateColumn(new CDataGridViewTBLinkColumn(), "cMode", "Mode", 10);
            dgvMsgList.Columns[CDefine.COL_TYPE].HeaderCell = new CDataGridViewImageColumn(GetImage("hdrType"));
            dgvMsgList.Columns[CDefine.COL_STATUS].HeaderCell = new CDataGridViewImageColumn(GetImage("hdrStatus"));
            dgvMsgList.BackgroundColor = SystemColors.Window;
            dgvMsgList.Dock = DockStyle.Fill;
            dgvMsgList.Name = "dgvMsgList";
            dgvMsgList.ReadOnly = true;
            dgvMsgList.SelectionChanged += new EventHandler(dgvMsgList_SelectionChanged);
            dgvMsgList.CellDoubleClick += new DataGridViewCellEventHandler(dgvMsgList_CellDoubleClick);
            dgvMsgList.CellClick += new DataGridViewCellEventHandler(dgvMsgList_CellClick);

            tabAll.Name = "tabAll";
            tabAll.Text = "All Messages";
            tabNew.Name = "tabNew";
            tabNew.Text = "New Messages";
            tabSaved.Name = "tabSaved";
            tabSaved.Text = "Saved Messages";
            tabAll.Controls.Add(dgvMsgList);
            tabMsg.Controls.Add(tabAll);
            tabMsg.Controls.Add(tabNew);
            tabMsg.Controls.Add(tabSaved);
            tabMsg.Dock = DockStyle.Fill;
            tabMsg.Name = "tabMsg";
            tabMsg.SelectedIndexChanged += new EventHandler(tabMsg_SelectedIndexChanged);
            tabMsg.DragDrop += new DragEventHandler(tabMsg_DragDrop);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(656, 420);
            Controls.Add(tabMsg);
            Controls.Add(pnlTop);
            Icon = (Icon)m_Resources.GetObject("$this.Icon");
            KeyPreview = true;
            MinimumSize = new Size(672, 320);
            Name = "CVMA";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Voice Mail Assistant";
            FormClosing += new FormClosingEventHandler(CVMA_FormClosing);
            FormClosed += new FormClosedEventHandler(CVMA_FormClosed);
            KeyDown += new KeyEventHandler(CVMA_KeyDown);
            ((ISupportInitialize)dgvMsgList).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
