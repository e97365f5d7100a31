/*
 * Keeps a grid of calls keyed by a hidden ID column and a park list keyed by area, each mirrored
 * by a dictionary. m_CallMarks holds each call's flags, which are written into its Status column;
 * m_ParkAreas holds the list item of each occupied area in ascending area order. AddNewCallRow
 * must come before any Update* call for a call, because an update that finds no row or no marks
 * does nothing. Row and park changes arrive only as method calls from outside, and user actions
 * leave only as events, so the form itself changes no call. LANDisconnected resets both views and
 * both dictionaries together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using LanguageController;

namespace CA.CAConsole
{
    /// <summary>
    /// The operator console of console mode: every call of the extension in one list (number,
    /// name, state, the group called and its hold, split, transfer, chat, recording and
    /// conference marks), the call-control buttons for the selected call, and the park areas
    /// with the calls parked in them. A button works through the call's own window in the main
    /// window (buttonClicked_Event with the call id and "Incoming" for a ringing call, else
    /// "Active"); a call dragged onto the park window is parked there (CParkDock_DropParkEvent).
    /// </summary>
    internal partial class CConsoleMain : Components.CForm.CABaseForm
    {
        /// <summary>
        /// Raised by RemoveCallRow with the removed id after the row and marks are dropped, whether
        /// or not a row was found.
        /// </summary>
        public delegate void RemoveRowCallEventType(string callId);

        /// <summary>
        /// The sender is the clicked toolbar item, so a handler tells the buttons apart by it; the
        /// arguments carry the selected call id and "Incoming" or "Active".
        /// </summary>
        public event EventHandler<EventArgs<string, string>> buttonClicked_Event;
        public event RemoveRowCallEventType RemoveCallRowEvent;
        public event EventHandler m_HideLeftWindowEvent;
        public event EventHandler m_BringMainWindowToFront;
        /// <summary>
        /// Carries the dropped call id and the 0-based target area chosen in lvPark_DragDrop.
        /// </summary>
        public event EventHandler<EventArgs<string, int>> CParkDock_DropParkEvent;
        /// <summary>
        /// Raised on a left-button press on a data row, with that row's call id.
        /// </summary>
        public event EventHandler<EventArgs<string>> DoDragDropEvent;
        /// <summary>
        /// Raised with the selected call's id each time the grid selection lands on a row whose ID
        /// cell holds a string.
        /// </summary>
        public event EventHandler<EventArgs<string>> OnFocusEvent;

        /// <summary>
        /// The marks of one call shown in its Status column.
        /// </summary>
        private class ConsoleCallMarks
        {
            public bool bHold;
            public bool bSplit;
            public bool bTransfer;
            public bool bStartChat;
            public bool bTwoWayRecord;
            /// <summary>
            /// The conference texts start empty rather than null because UpdateMarks reads their
            /// Length, and an empty text means no mark.
            /// </summary>
            public string strConfFlowStatus = string.Empty;
            public string strConfInitiator = string.Empty;
        }

        /// <summary>
        /// One entry per grid row: it is added with the row in AddNewCallRow and dropped in
        /// RemoveCallRow and LANDisconnected, and UpdateMarks ignores a call missing from either.
        /// </summary>
        private readonly Dictionary<string, ConsoleCallMarks> m_CallMarks = new Dictionary<string, ConsoleCallMarks>();
        /// <summary>
        /// Sorted by area, so the order of the keys equals the order of the items in lvPark;
        /// AddParkCall relies on that to find an insert position.
        /// </summary>
        private readonly SortedDictionary<int, ListViewItem> m_ParkAreas = new SortedDictionary<int, ListViewItem>();

        /// <summary>
        /// Whether the main window's left part (the contacts) is hidden; the Contacts button shows
        /// it.
        /// </summary>
        public bool m_bIsHideLeftWindow
        {
            // The Contacts button has no CheckOnClick, so its checked state changes only through
            // this setter.
            get { return tsHideLeftWindow.Checked; }
            set { tsHideLeftWindow.Checked = value; }
        }

        public CConsoleMain()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it translates the button texts the designer
            // has just set.
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = LanguageControllerMain.GetInstance.GetText("Console");
            this.CTitleText = this.Text;
            // The text currently on each item is used as the lookup key, so the designer's texts
            // such as "Hold" are the keys.
            foreach (ToolStripItem item in tsConsole.Items)
            {
                if (!(item is ToolStripSeparator))
                {
                    item.Text = LanguageControllerMain.GetInstance.GetText(item.Text);
                }
            }
        }

        #region Calls
        private DataGridViewRow FindCallRow(string callId)
        {
            // Linear scan comparing the hidden ID cell; a null callId matches no row, so the
            // result is null.
            foreach (DataGridViewRow row in dgvCalls.Rows)
            {
                if (callId != null && callId.Equals(row.Cells[colCallID.Index].Value as string))
                {
                    return row;
                }
            }
            return null;
        }

        private static string Column(DataRow call, string column)
        {
            // Gives an empty string when the row is null, has no table, or its table lacks the
            // column, so callers never check for the column; a DBNull value also becomes empty
            // through ToString.
            return (call != null && call.Table != null && call.Table.Columns.Contains(column)) ? call[column].ToString() : string.Empty;
        }

        /// <summary>
        /// A call of the active-call table joins the list (an existing one is updated).
        /// </summary>
        public void AddNewCallRow(DataRow call)
        {
            AddNewCallRow(call, string.Empty);
        }

        public void AddNewCallRow(DataRow call, string strEventCause)
        {
            if (call == null)
            {
                return;
            }
            string callId = Column(call, "id");
            // Only an unknown id adds a row, so adding a known call again just refreshes it. The
            // new row holds the id and five empty cells for the six grid columns, and fresh marks
            // replace any left under that id.
            if (FindCallRow(callId) == null)
            {
                dgvCalls.Rows.Add(callId, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                m_CallMarks[callId] = new ConsoleCallMarks();
            }
            // Fills the row's visible cells from the same DataRow, for new and existing calls
            // alike.
            UpdateCallRow(call, strEventCause);
        }

        public void UpdateCallRow(DataRow call)
        {
            UpdateCallRow(call, string.Empty);
        }

        /// <summary>
        /// Number, name, state and group of the call from its active-call row.
        /// </summary>
        public void UpdateCallRow(DataRow call, string strEventCause)
        {
            if (call == null)
            {
                return;
            }
            DataGridViewRow row = FindCallRow(Column(call, "id"));
            if (row == null)
            {
                return;
            }
            // The number is always overwritten, even with an empty value.
            row.Cells[colNumber.Index].Value = Column(call, "dcCallExtension");
            // The mail-client name wins over the caller name from the phone system; when both are
            // empty the cell keeps its old value, so a name set through UpdateCallName survives.
            string name = Column(call, "dcOutLookName");
            if (string.IsNullOrEmpty(name))
            {
                name = Column(call, "dcOutsideCallerName");
            }
            if (!string.IsNullOrEmpty(name))
            {
                row.Cells[colName.Index].Value = name;
            }
            string state = StateText(Column(call, "dcCallState"));
            // For example, state "Hold" with cause "X" shows the hold text followed by " (X)";
            // with no cause only the translated state is shown.
            row.Cells[colState.Index].Value = string.IsNullOrEmpty(strEventCause) ? state : state + " (" + strEventCause + ")";
            string callFor = Column(call, "dcCallfor");
            // An empty group keeps the cell's previous value.
            if (!string.IsNullOrEmpty(callFor))
            {
                row.Cells[colCallFor.Index].Value = callFor;
            }
        }

        /// <summary>
        /// The call state in the texts the call window shows for it (CCallControl.UpdateGUI); a
        /// state it shows no text for (OffHook) stays as it is.
        /// </summary>
        private static string StateText(string state)
        {
            // Several raw states share one text: Ringing and Incoming_Ringing, Talking and
            // Conferenced, Busy and COBusy.
            switch (state)
            {
                case "Ringing":
                case "Incoming_Ringing": return CA.Main.CConstant.GetInstance.LB_RINGING;
                case "Talking":
                case "Conferenced": return CA.Main.CConstant.GetInstance.LB_ONTHEPHONE;
                case "Hold": return CA.Main.CConstant.GetInstance.LB_ONHOLD;
                case "DND": return CA.Main.CConstant.GetInstance.LB_DONOTDISTURB;
                case "Busy":
                case "COBusy": return CA.Main.CConstant.GetInstance.LBL_ONPHONE;
                case "NotValid": return CA.Main.CConstant.GetInstance.LB_DIALINCORRECT;
                // An unknown or empty state passes through unchanged.
                default: return state;
            }
        }

        public void RemoveCallRow(string callId)
        {
            DataGridViewRow row = FindCallRow(callId);
            if (row != null)
            {
                dgvCalls.Rows.Remove(row);
            }
            // Marks are dropped and the event raised even when no row was found.
            m_CallMarks.Remove(callId);
            if (RemoveCallRowEvent != null)
            {
                RemoveCallRowEvent(callId);
            }
        }

        public void UpdateCallName(string callId, string callerName)
        {
            DataGridViewRow row = FindCallRow(callId);
            if (row != null)
            {
                row.Cells[colName.Index].Value = callerName;
            }
        }

        public void UpdateCallFor(string callId, string callFor)
        {
            DataGridViewRow row = FindCallRow(callId);
            if (row != null)
            {
                row.Cells[colCallFor.Index].Value = callFor;
            }
        }

        private void UpdateMarks(string callId, Action<ConsoleCallMarks> change)
        {
            ConsoleCallMarks marks;
            DataGridViewRow row = FindCallRow(callId);
            // Both the row and its marks must exist; otherwise the change is not applied at all.
            if (row == null || !m_CallMarks.TryGetValue(callId, out marks))
            {
                return;
            }
            // The change is applied before the text is rebuilt, so the Status cell always lists
            // every current mark, not only the one just changed.
            change(marks);

            // Example: with bHold and bTwoWayRecord set and both conference texts empty, the cell
            // reads the translated "Hold" and "Record" joined by ", "; with nothing set it becomes
            // empty.
            List<string> text = new List<string>();
            if (marks.bHold) text.Add(LanguageControllerMain.GetInstance.GetText("Hold"));
            if (marks.bSplit) text.Add(LanguageControllerMain.GetInstance.GetText("Split"));
            if (marks.bTransfer) text.Add(LanguageControllerMain.GetInstance.GetText("Transfer"));
            if (marks.bStartChat) text.Add(LanguageControllerMain.GetInstance.GetText("Chat"));
            if (marks.bTwoWayRecord) text.Add(LanguageControllerMain.GetInstance.GetText("Record"));
            if (marks.strConfFlowStatus.Length > 0) text.Add(marks.strConfFlowStatus);
            if (marks.strConfInitiator.Length > 0) text.Add(marks.strConfInitiator);
            row.Cells[colStatus.Index].Value = string.Join(", ", text.ToArray());
        }

        public void UpdateHoldCall(string callId, bool bHold)
        {
            UpdateMarks(callId, delegate (ConsoleCallMarks m) { m.bHold = bHold; });
        }

        public void UpdateSplitCall(string callId, bool bSplit)
        {
            UpdateMarks(callId, delegate (ConsoleCallMarks m) { m.bSplit = bSplit; });
        }

        public void UpdateTransferCall(string callId, bool bTransfer)
        {
            UpdateMarks(callId, delegate (ConsoleCallMarks m) { m.bTransfer = bTransfer; });
        }

        public void UpdateStartChat(string callId, bool bStartChat)
        {
            UpdateMarks(callId, delegate (ConsoleCallMarks m) { m.bStartChat = bStartChat; });
        }

        public void UpdateTwoWayRecord(string callId, bool bRecord)
        {
            UpdateMarks(callId, delegate (ConsoleCallMarks m) { m.bTwoWayRecord = bRecord; });
        }

        public void UpdateConfGroupFlowStatus(string callId, CDataStrucMain.ConfFlowStatus flowStatus)
        {
            // The enum member's name is shown untranslated.
            UpdateMarks(callId, delegate (ConsoleCallMarks m) { m.strConfFlowStatus = flowStatus.ToString(); });
        }

        public void UpdateConfInitiator(string callId, string initiator)
        {
            // A null initiator clears the mark.
            UpdateMarks(callId, delegate (ConsoleCallMarks m) { m.strConfInitiator = initiator ?? string.Empty; });
        }

        /// <summary>
        /// The link to the phone system is gone: no call or park is known any more.
        /// </summary>
        public void LANDisconnected()
        {
            // No RemoveCallRowEvent is raised for the cleared calls.
            dgvCalls.Rows.Clear();
            m_CallMarks.Clear();
            lvPark.Items.Clear();
            m_ParkAreas.Clear();
        }

        private string SelectedCallId()
        {
            // MultiSelect is off, so at most one row is selected; the result is null when none is
            // selected or the ID cell holds no string.
            if (dgvCalls.SelectedRows.Count == 0)
            {
                return null;
            }
            return dgvCalls.SelectedRows[0].Cells[colCallID.Index].Value as string;
        }
        #endregion

        #region Park
        /// <summary>
        /// A call parked in area (0-based); the list shows areas from 1.
        /// </summary>
        public void AddParkCall(int area, string callerName, string number, string callId)
        {
            ListViewItem item;
            // An occupied area keeps its item and only gets new caller data; a new area gets an
            // item whose first cell is the area number plus one.
            if (!m_ParkAreas.TryGetValue(area, out item))
            {
                item = new ListViewItem(new string[] { (area + 1).ToString(), string.Empty, string.Empty });
                m_ParkAreas[area] = item;
                // Counts the keys below area in the sorted dictionary to get the insert position.
                // Example: with areas 0 and 3 listed, adding area 1 gives index 1, between them.
                int index = 0;
                foreach (int key in m_ParkAreas.Keys)
                {
                    if (key == area) break;
                    index++;
                }
                lvPark.Items.Insert(index, item);
            }
            item.SubItems[1].Text = callerName ?? string.Empty;
            item.SubItems[2].Text = number ?? string.Empty;
            // The parked call's id is kept in the item's tag.
            item.Tag = callId;
        }

        public void RemoveParkCall(int area)
        {
            ListViewItem item;
            // An area that is not listed is ignored.
            if (m_ParkAreas.TryGetValue(area, out item))
            {
                lvPark.Items.Remove(item);
                m_ParkAreas.Remove(area);
            }
        }

        /// <summary>
        /// The park window's mode kept in the database: 1 shown, 0 hidden.
        /// </summary>
        public int SaveCallParkMode()
        {
            return tsParkWindow.Checked ? 1 : 0;
        }

        private void lvPark_DragEnter(object sender, DragEventArgs e)
        {
            // Only drags that carry text are accepted, as a move; any other data shows the no-drop
            // cursor.
            e.Effect = e.Data.GetDataPresent(DataFormats.Text) ? DragDropEffects.Move : DragDropEffects.None;
        }

        /// <summary>
        /// A call dropped on a park area (or below the areas: the next one) is parked there.
        /// </summary>
        private void lvPark_DragDrop(object sender, DragEventArgs e)
        {
            string callId = e.Data.GetData(DataFormats.Text) as string;
            if (string.IsNullOrEmpty(callId))
            {
                return;
            }
            // The drop point arrives in screen coordinates and is converted to the list's client
            // coordinates before the hit test.
            ListViewItem target = lvPark.GetItemAt(lvPark.PointToClient(new System.Drawing.Point(e.X, e.Y)).X, lvPark.PointToClient(new System.Drawing.Point(e.X, e.Y)).Y);
            // With no item under the pointer, the first free area counting from 0 is chosen; for
            // example, with areas 0, 1 and 3 occupied it is 2.
            int area = 0;
            if (target != null)
            {
                // The first column holds the area plus one, as AddParkCall wrote it, so
                // subtracting one gives back the 0-based area.
                int.TryParse(target.Text, out area);
                area--;
            }
            else
            {
                while (m_ParkAreas.ContainsKey(area)) area++;
            }
            // The form only reports the target; the list changes when AddParkCall is later called
            // for the park.
            if (CParkDock_DropParkEvent != null)
            {
                CParkDock_DropParkEvent(this, new EventArgs<string, int>(callId, area));
            }
        }
        #endregion

        #region User actions
        private void tsConsole_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == tsParkWindow)
            {
                // CheckOnClick flips the state after this event.
                lvPark.Visible = !tsParkWindow.Checked;
                return;
            }
            if (e.ClickedItem == tsHideLeftWindow)
            {
                if (m_HideLeftWindowEvent != null) m_HideLeftWindowEvent(this, EventArgs.Empty);
                return;
            }

            // Every other button needs a selected call; without one, or without a listener, the
            // click is dropped.
            string callId = SelectedCallId();
            if (callId == null || buttonClicked_Event == null)
            {
                return;
            }
            DataGridViewRow row = FindCallRow(callId);
            string state = row == null ? string.Empty : (row.Cells[colState.Index].Value as string ?? string.Empty);
            // A state cell starting with the Ringing line status name selects the incoming window;
            // a cause appended in brackets does not change the prefix.
            string window = state.StartsWith(CDataStrucMain.LineStatus.Ringing.ToString()) ? "Incoming" : "Active";
            buttonClicked_Event(e.ClickedItem, new EventArgs<string, string>(callId, window));
        }

        private void dgvCalls_SelectionChanged(object sender, EventArgs e)
        {
            // A selection that leaves no row selected raises nothing.
            string callId = SelectedCallId();
            if (callId != null && OnFocusEvent != null)
            {
                OnFocusEvent(this, new EventArgs<string>(callId));
            }
        }

        private void dgvCalls_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Raised for a double-click on any cell of the grid.
            if (m_BringMainWindowToFront != null) m_BringMainWindowToFront(this, EventArgs.Empty);
        }

        /// <summary>
        /// Dragging a call starts from its row; the main window carries the drag.
        /// </summary>
        private void dgvCalls_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dgvCalls.HitTest(e.X, e.Y);
            // HitTest gives a negative row index for headers and empty space, so only a left press
            // on a data row starts a drag.
            if (e.Button == MouseButtons.Left && hit.RowIndex >= 0)
            {
                string callId = dgvCalls.Rows[hit.RowIndex].Cells[colCallID.Index].Value as string;
                if (!string.IsNullOrEmpty(callId) && DoDragDropEvent != null)
                {
                    DoDragDropEvent(this, new EventArgs<string>(callId));
                }
            }
        }
        #endregion
    }
}
