namespace Components.CContactList
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using LoggerIF;
    /// <summary>
    /// CCustomListView to draw images in subitems in virtual mode. 
    /// Also, it modify selection mode as Windows Explorer. 
    /// </summary>
    internal class CCustomListView : ListView
    {
        #region Members
        /// <summary>
        /// Win32 list-view message numbers, all offsets from LVM_FIRST (0x1000); 0x1000 + 54 is
        /// 0x1036 and 0x1000 + 76 is 0x104C.
        /// </summary>
        private const int LVM_SETEXTENDEDLISTVIEWSTYLE = 0x1000 + 54;
        private const int LVS_EX_SUBITEMIMAGES = 0x0002;
        private const int LVM_SETITEM = 0x1000 + 76;

        private const int LVIF_TEXT = 0x00000001;
        private const int LVIF_IMAGE = 0x00000002;
        private const int LVIF_PARAM = 0x00000004;
        private const int LVIF_STATE = 0x00000008;
        private const int LVIF_INDENT = 0x00000010;
        private const int LVIF_NORECOMPUTE = 0x00000800;

        private const int LVM_FIRST = 0x1000;
        /// <summary>
        /// LVM_SETITEMSTATE takes the item index in wParam; an index of -1 applies the state to
        /// every item, which SelectAllItems relies on.
        /// </summary>
        private const int LVM_SETITEMSTATE = LVM_FIRST + 43;
        private bool bStartAtEmptySpace = false;
        private int lastIndex = -1;
        private int startIndex = -1;
        /// <summary>
        /// Anchor for keyboard Shift selection, kept apart from startIndex, which serves the mouse
        /// path.
        /// </summary>
        private int m_startIndex = -1;
        /// <summary>
        /// Holds the result of the last ProceedSelection call and is reset to false at the start of
        /// each call.
        /// </summary>
        private bool m_proceedSelection = false;
        #endregion

        #region DLL
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// Second import of SendMessage that passes the LVITEM by reference, so the native control
        /// reads the struct directly.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessageLVI(IntPtr hWnd, int msg, int wParam, ref LVITEM lvi); 
        #endregion

        #region Struct
        /// <summary>
        /// Field order and sizes follow the native LVITEM layout; reordering or retyping a field
        /// shifts every later field the control reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct LVITEM
        {
            public int mask;
            public int iItem;
            public int iSubItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszText;
            public int cchTextMax;
            public int iImage;
            public int lParam;
            public int iIndent;
            public int iGroupId;
            public int cColumns;
            public IntPtr puColumns;
        } 
        #endregion
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public CCustomListView()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Only this constructor enables double buffering; the IContainer constructor leaves it
            // off.
            DoubleBuffered = true;
        }
        public CCustomListView(IContainer container)
        {
               // The container takes ownership, so the control is disposed along with it.
               container.Add(this);
                InitializeComponent();               
        }
        #endregion

        #region Overridden Methods
        /// <summary>
        /// OnDrawItem event. Draw an ItemText
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // Only LargeIcon is owner-drawn; every other view falls back to the default drawing.
            switch (View)
            {
                case View.LargeIcon:
                    OwnerDrawLargeIconContact(e);
                    break;
                default:
                    e.DrawDefault = true;
                    break;
            }
            base.OnDrawItem(e);
        }

        /// <summary>
        /// Set a Mask to show/hide status icon for user
        /// </summary>
        /// <param name="e"></param>
        private void OwnerDrawLargeIconContact(DrawListViewItemEventArgs e)
        {
            // Items of any other type get no drawing here, so they stay blank in LargeIcon view.
            if (e.Item != null)
            {
                if (e.Item is CCustomContactListViewItem)
                {
                    CCustomContactListViewItem item = (CCustomContactListViewItem)e.Item;

                    // Set default back color and image
                    e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                    // The icons are drawn over the white background, and the selection overlay
                    // goes on top of them.
                    DrawImage(e);

                    if (item.Selected == true)
                    {
                        // Set highlight color
                        Brush bgSelectedColor = new System.Drawing.SolidBrush(Color.FromArgb(100, SystemColors.Highlight));
                        e.Graphics.FillRectangle(bgSelectedColor, e.Bounds);
                        bgSelectedColor.Dispose();
                    }

                }//if (e.Item is CCustomContactListViewItem)
            }//if (e.Item != null)
        }

        /// <summary>
        /// Draw an image from ItemData
        /// </summary>
        /// <param name="e"></param>
        private void DrawImage(DrawListViewItemEventArgs e)
        {
            CCustomContactListViewItem cItem = (CCustomContactListViewItem)e.Item;
            if (cItem.IconCAStatus != null)
            {
                // Resized for text position
                int iResizedWidth = cItem.IconCAStatus.Width;
                if (cItem.IconAbsentMessage != null)
                    iResizedWidth += cItem.IconAbsentMessage.Width;

                // Calc a position to show an image
                int iPositionX = CalcPositionOfIconX(e.Bounds.X, e.Bounds.Width, iResizedWidth - 10);

                // Draw an image
                e.Graphics.DrawImage(cItem.IconCAStatus, iPositionX, e.Bounds.Y);

                if (cItem.IconAbsentMessage != null)
                    e.Graphics.DrawImage(cItem.IconAbsentMessage,
                        iPositionX + cItem.IconCAStatus.Width - 10,
                        e.Bounds.Y + 2);
            }
        }

        /// <summary>
        /// Calc a start position of icon x
        /// </summary>
        /// <param name="iBaundStartPositionX"></param>
        /// <param name="iBaundWidth"></param>
        /// <param name="iIconWidth"></param>
        /// <returns></returns>
        private int CalcPositionOfIconX(int iBaundStartPositionX, int iBaundWidth, int iIconWidth)
        {
            // Centers horizontally; integer division rounds down, and an icon wider than the
            // bounds gives a start left of it.
            return iBaundStartPositionX + (iBaundWidth - iIconWidth) / 2;
        }    

        /// <summary>
        /// Set a subitem image in virtual mode
        /// </summary>
        /// <param name="itemIndex"></param>
        /// <param name="subItemIndex"></param>
        /// <param name="imageIndex"></param>
        public void SetSubItemImage(int itemIndex, int subItemIndex, int imageIndex)
        {
            LVITEM lvi = new LVITEM();
            // The mask limits the update to the image, so the item's text and state are left
            // untouched.
            lvi.mask = LVIF_IMAGE;
            lvi.iItem = itemIndex;
            lvi.iSubItem = subItemIndex;
            lvi.iImage = imageIndex;
            // Reading Handle creates the window handle if it does not yet exist.
            SendMessageLVI(this.Handle, LVM_SETITEM, 0, ref lvi);
        }

        /// <summary>
        /// Call EnsureVisible() about the VirtualListSize
        /// </summary>
        public new int VirtualListSize
        {
            get
            {
                return base.VirtualListSize;
            }
            set
            {
                // Scrolls back to the first item whenever the size changes, so the scroll position
                // is lost on each resize.
                base.VirtualListSize = value;
                if (Items.Count > 0)
                {
                    EnsureVisible(0);
                }
            }
        }

        public void SelectAllItems()
        {
            // Index -1 targets all items; mask and value 2 is the selected state bit. The message
            // needs user32, which exists only on Windows; elsewhere the items are selected one by one.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                foreach (ListViewItem item in Items) item.Selected = true;
                return;
            }
            SetItemState(-1, 2, 2);
        }
        // Set the item state.
        /// <summary>
        /// Set the item state
        /// </summary>
        /// <param name="itemIndex"></param>
        /// <param name="mask"></param>
        /// <param name="value"></param>
        public void SetItemState(int itemIndex, int mask, int value)
        {
            LVITEM lvi = new LVITEM();
            lvi.stateMask = mask;
            lvi.state = value;
            SendMessageLVI(this.Handle, LVM_SETITEMSTATE, itemIndex, ref lvi);
        }

        /// <summary>
        /// [Modify] ListViewVirtualItemsSelectionRangeChanged event for Explorer style selection
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVirtualItemsSelectionRangeChanged(ListViewVirtualItemsSelectionRangeChangedEventArgs e)
        {
            // Handles only Shift selection; without Shift the range change passes straight to the
            // base class.
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                if (this.SelectedIndices.Count > 1)
                {
                    // Clears any multiple selection first so the range is rebuilt from the anchor
                    // alone.
                    this.SelectedIndices.Clear();
                }
                if (startIndex > -1 && lastIndex > -1)
                {
                    if (startIndex > lastIndex)
                    {
                        // Upward range: selects both ends, from lastIndex to startIndex inclusive.
                        for (int i = lastIndex; i < startIndex + 1; i++)
                        {
                            Items[i].Selected = true;
                        }
                    }
                    else
                    {
                        // Downward range: selects both ends, from startIndex to lastIndex inclusive.
                        for (int i = startIndex; i <= lastIndex; i++)
                        {
                            Items[i].Selected = true;
                        }
                    }
                }
            }
            base.OnVirtualItemsSelectionRangeChanged(e);
        }

        /// <summary>
        /// Modify event for Explorer style selection , but it is not perfect,
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Initialize all setting about selection
            if (startIndex == -1 && lastIndex == -1)
            {
                // On the first click with no anchor, the range starts at item 0.
                startIndex = 0;
            }
            // A plain click, including Ctrl+click, moves the anchor and drops the range end.
            if ((Control.ModifierKeys & Keys.Shift) == 0)
            {
                ListViewItem item = this.GetItemAt(e.X, e.Y);
                if (item != null)
                {
                    startIndex = item.Index;
                    lastIndex = -1;
                    bStartAtEmptySpace = false;
                }
                else
                {
                    // A click on empty space keeps the old anchor; OnMouseUp picks a new one from
                    // the selection.
                    bStartAtEmptySpace = true;
                }
            }
            // It is the point if you use CTRL + Shift selection
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                ListViewItem item = this.GetItemAt(e.X, e.Y);
                if (item != null)
                {
                    lastIndex = item.Index;
                    bStartAtEmptySpace = false;
                }
                else
                {
                    bStartAtEmptySpace = true;
                }
            }
            base.OnMouseDown(e);

        }

        /// <summary>
        /// Modify event for Explorer style selection, but it is not perfect,
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // 1) Set a start point if you click outside of the CCustomListView item.
            // 2) Remain a selected item if you click outside of the CCustomListView item.
            if (bStartAtEmptySpace == true && this.SelectedIndices.Count > 0)
            {
                // After a click in empty space, the lowest selected index becomes the new anchor.
                startIndex = this.SelectedIndices[0];
            }

            base.OnMouseUp(e);

        }

        /// <summary>
        /// [Modify] Reset start point if you use Arrow key after you clik x, y pos
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            try
            {
                // After an arrow key the lowest selected index becomes the mouse anchor, so a
                // later Shift click ranges from there.
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    if (this.SelectedIndices.Count > 0)
                    {
                        startIndex = this.SelectedIndices[0];
                    }
                }
            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError("[CCustomListView - OnKeyUp] " + ex.Message);
            }

            base.OnKeyUp(e);
        }

        /// <summary>
        /// Returns Row item count of the list
        /// </summary>
        /// <returns></returns>
        private int GetRowItemCount()
        {
            // The fallback of 4 is used when the list is empty or the measurement throws.
            int rowItemCount = 4; // Default value : 4

            try
            {
                if (Items.Count > 0)
                {
                    // Item 0's width stands for every item. A width of zero throws
                    // DivideByZeroException, which is logged, and the result stays 4.
                    rowItemCount = this.ClientSize.Width / Items[0].Bounds.Width;
                }

            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError("[CCustomListView - GetRowItemCount] " + ex.Message);
            }

            return rowItemCount;
        }

        /// <summary>
        /// To proceed a selection and check if a selection is overed
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool ProceedSelection(int index)
        {
            m_proceedSelection = false;

            try
            {
                int rowItemCount = GetRowItemCount();

                // With more items than one row holds, growing is allowed only while the item lies
                // left of the last column, read from the X position of the first row's last item.
                if (Items.Count > rowItemCount)
                {
                    int positionXOfItem = Items[rowItemCount - 1].Position.X;

                    if (Items[index].Position.X < positionXOfItem)
                    {
                        m_proceedSelection = true;
                    }
                }
                else
                {
                    m_proceedSelection = true;
                }
            }
            catch (System.Exception ex)
            {

                CErrorLog.writeError("[CCustomListView - ProceedSelection] " + ex.Message);
            }
            return m_proceedSelection;
        }

        /// <summary>
        /// To revert a selection and check if a selection is remained
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool RevertSelection(int index)
        {
            bool bRemainSelection = false;

            try
            {
                // Allowed only when the item is not in the leftmost column, that is, when its X is
                // above 0.
                if (Items[index].Position.X > 0)
                {
                    bRemainSelection = true;
                }
            }
            catch (System.Exception ex)
            {

                CErrorLog.writeError("[CCustomListView - RevertSelection] " + ex.Message);
            }
            return bRemainSelection;
        }

        /// <summary>
        /// To reset a selection when ctrl + shift pressed
        /// </summary>
        /// <param name="bIsRevert"></param>
        /// <param name="i_startIndex"></param>
        /// <returns></returns>
        private bool ClearSelection(bool bIsRevert, int i_startIndex)
        {
            bool bClearSelection = false;
            int indexTopItem = i_startIndex;

            // Calc a selection count
            int rowSelectionCount = SelectedIndices.Count / GetRowItemCount();

            if (bIsRevert == true)
            {
                // Both branches compute the same index; they differ only in whether the caller is
                // told to rebuild the selection.
                if (rowSelectionCount > 1)
                {
                    indexTopItem = i_startIndex - GetRowItemCount();
                }
                else
                {
                    indexTopItem = i_startIndex - GetRowItemCount();

                    bClearSelection = true;
                }
                // Deselecting items while enumerating SelectedIndices; any exception is not caught
                // here and reaches the catch in ProcessCmdKey.
                if (indexTopItem >= 0)
                {
                    foreach (int i in SelectedIndices)
                    {
                        if (i > indexTopItem)
                        {
                            Items[i].Selected = false;
                        }
                    }
                }

                // An index below 0 here makes Items[index] throw.
                ScrollBarChecking(false, indexTopItem); // up

            }
            else // DownKey
            {
                if (rowSelectionCount > 1)
                {
                    indexTopItem = i_startIndex + GetRowItemCount();
                }
                else
                {
                    indexTopItem = i_startIndex + GetRowItemCount();

                    bClearSelection = true;
                }

                foreach (int i in SelectedIndices)
                {
                    if (i < indexTopItem)
                    {
                        Items[i].Selected = false;
                    }
                }
                ScrollBarChecking(true, indexTopItem); // down

            }

            return bClearSelection;
        }

        /// <summary>
        /// To set a selection position when mouse clicked
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Only a single selection sets the keyboard anchor, so a range built by click keeps
            // the anchor it already has.
            if (SelectedIndices.Count == 1)
            {
                m_startIndex = SelectedIndices[0];
            }

            base.OnMouseClick(e);
        }

        /// <summary>
        /// To modify behaviors while pressing Shift + ~ keys
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                int rowItemCount = GetRowItemCount();

                // Swallows the bare Shift keypress so it does not reach the base handling.
                if (keyData == (Keys.Shift | Keys.ShiftKey))
                {
                    return true;
                }
                if (keyData == (Keys.A | Keys.Control))
                {
                    // Ctrl+A does not return here; it falls through, but it matches no case below
                    // and ends in base.ProcessCmdKey.
                    SelectAllItems();
                }

                if ((SelectedIndices.Count) > 0)
                {
                    // Assumes SelectedIndices is in ascending order, so [0] is the top and the
                    // last entry is the bottom.
                    int sIndex = SelectedIndices[0]; // Top item of selected items
                    int lIndex = SelectedIndices[SelectedIndices.Count - 1]; // Bottom item of selected items

                    if (SelectedIndices.Count == 1)
                    {
                        m_startIndex = SelectedIndices[0];
                    }

                    switch (keyData)
                    {
                        // Shift + Right
                        case (Keys.Right | Keys.Shift):
                            // When the anchor is right of the range start, Shift+Right shrinks the
                            // range from the left; otherwise it grows it on the right.
                            if (m_startIndex > sIndex)
                            {
                                if (ProceedSelection(sIndex))
                                {
                                    Items[sIndex].Selected = false;
                                }
                            }
                            else
                            {
                                if (ProceedSelection(lIndex))
                                {
                                    // Items[lIndex + 1] throws on the last item; the exception is
                                    // logged and the key falls through to the base.
                                    Items[lIndex + 1].Selected = true;
                                }
                            }

                            return true;

                        // Shift + Left
                        case (Keys.Left | Keys.Shift):
                            // The anchor at or past the bottom means the range lies left of the
                            // anchor, so Shift+Left grows it; otherwise it shrinks from the right.
                            if (m_startIndex >= lIndex)
                            {

                                if (RevertSelection(sIndex))
                                {
                                    Items[sIndex - 1].Selected = true;

                                }

                            }
                            else if (m_startIndex < lIndex)
                            {
                                if (RevertSelection(lIndex))
                                {
                                    Items[lIndex].Selected = false;
                                }
                            }

                            return true;

                        // Shift + Down
                        case (Keys.Down | Keys.Shift):

                            int tIndex = SelectedIndices[SelectedIndices.Count - 1];

                            // Above the anchor the range is moved from its top, and below it from
                            // its bottom.
                            if (tIndex <= m_startIndex)
                            {
                                tIndex = SelectedIndices[0];
                            }

                            // One row further down, for example 5 + 4 = 9.
                            int bIndex = tIndex + rowItemCount;

                            if (m_startIndex >= lIndex)
                            {
                                if (Items.Count > bIndex && ClearSelection(false, tIndex))
                                {
                                    for (int i = m_startIndex; i <= bIndex; i++)
                                    {
                                        Items[i].Selected = true;
                                    }

                                    ScrollBarChecking(true, -1); // down
                                }
                            }
                            else if (m_startIndex <= lIndex && Items.Count > bIndex)
                            {
                                for (int i = tIndex; i <= (tIndex + rowItemCount); i++)
                                {
                                    Items[i].Selected = true;
                                }

                                ScrollBarChecking(true, -1); //down
                            }

                            return true;

                        // Shift + Up
                        case (Keys.Up | Keys.Shift):

                            int bottomIndex = SelectedIndices[SelectedIndices.Count - 1];

                            if (bottomIndex <= m_startIndex)
                            {
                                bottomIndex = SelectedIndices[0];
                            }

                            // One row up; a negative value means the first row, and nothing
                            // happens.
                            int topIndex = bottomIndex - rowItemCount;

                            if (m_startIndex >= lIndex)
                            {
                                if (topIndex >= 0)
                                {
                                    for (int i = topIndex; i <= bottomIndex; i++)
                                    {
                                        Items[i].Selected = true;
                                    }

                                    ScrollBarChecking(false, -1); // up
                                }

                            }
                            else if (m_startIndex < lIndex)
                            {
                                if (topIndex >= 0)
                                {
                                    if (ClearSelection(true, bottomIndex))
                                    {
                                        for (int i = topIndex; i <= m_startIndex; i++)
                                        {
                                            Items[i].Selected = true;
                                        }

                                        ScrollBarChecking(false, -1); // up
                                    }

                                }
                            }

                            return true;


                    } // switch(keyData)
                }

            }
            catch (System.Exception ex)
            {
                // The log tag reads RevertSelection even though the method is ProcessCmdKey.
                CErrorLog.writeError("[CCustomListView - RevertSelection] " + ex.Message);
            }

            // Reached for keys not handled above, and after any exception.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// To check whether EnsureVisible() is need 
        /// </summary>
        /// <param name="bIsDown"></param>
        /// <param name="index"></param>
        private void ScrollBarChecking(bool bIsDown, int index)
        {
            // Index -1 means scroll to the selection edge in the direction of travel; any other
            // value is an explicit item.
            if (bIsDown == true && index == -1)
            {
                Items[SelectedIndices[SelectedIndices.Count - 1]].EnsureVisible();
            }
            else if (bIsDown == false && index == -1)
            {
                Items[SelectedIndices[0]].EnsureVisible();
            }
            else
            {
                Items[index].EnsureVisible();
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
