/*
 * Lets a host switch between a grid of contacts and an owner-drawn tile view of the same rows,
 * while the grid alone holds the data, sort order and selection. Tiles are rebuilt from the grid's
 * visible rows whenever rows are bound, added, removed, shown, hidden or sorted, and each tile
 * stores its grid row index in Tag. Selection is copied between the two views under the
 * m_bSyncingSelection flag, so a copy made in one direction does not echo back. A CurrencyManager
 * on the bound source tracks the data row that changed or was added last, for ModifyRow. Pressing
 * on a row and then moving past the drag size starts a drag of the selected grid rows.
 */
namespace Components.CContactList
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using Components.CCustomItems;
    using Components.CDataGridView;
    using LoggerIF;

    /// <summary>
    /// The contact list of the main screen: a grid (FavoritesList view) and, in front of it in Icon
    /// view, a CCustomListView showing one tile per visible grid row with the status icons and
    /// name. The grid stays the model in both views: rows, columns, sorting and selection are the
    /// grid's, the tiles follow them, and a tile selection selects the grid rows. Mouse, key and
    /// drag events of either view are raised as this control's own, in its coordinates.
    /// </summary>
    public class CCAContactList : UserControl
    {
        public enum View
        {
            FavoritesList,
            Icon
        }

        public enum RowColIndex
        {
            Row,
            Col,
            RowIndex
        }

        /// <summary>
        /// Image for a tile: imageType 0 is the status icon, 1 the absent message icon.
        /// </summary>
        public delegate Image GetIconViewImageEventHandler(int imageType, int rowIndex);
        /// <summary>
        /// Status text for the tile of the given grid row; with no handler a tile gets an empty
        /// status.
        /// </summary>
        public delegate string GetStatusMessageEventHandler(int rowIndex);

        public event EventHandler ContactListViewChanged;
        public event GetIconViewImageEventHandler GetIconViewImage;
        public event GetStatusMessageEventHandler GetStatusMessage;
        public event ContactSelectionChangedEventHandler ContactSelectionChanged;
        public event MouseEventHandler ClickedOnEmptySpace;
        public event DataGridViewCellEventHandler CellMouseEnter;
        public event DataGridViewCellEventHandler CellMouseLeave;
        public event DataGridViewCellEventHandler CellValueChanged;
        public event EventHandler Sorted;
        public event EventHandler DataSourceChanged;
        public new event ScrollEventHandler Scroll;

        /// <summary>
        /// Name of the grid column whose value labels a tile; when the grid has no such column,
        /// column 0 is used instead.
        /// </summary>
        private const string CONTACT_COLUMN = "Contact";
        /// <summary>
        /// Icon area of a tile: the image list size and the height at which lvIcon_DrawItem starts
        /// the name text.
        /// </summary>
        private static readonly Size ICON_AREA = new Size(64, 32);

        private CCustomDataGridView dgvGrid;
        private CCustomListView lvIcon;
        private ToolTip m_ToolTip;
        private View m_View = View.FavoritesList;
        /// <summary>
        /// The DataRow behind the last ItemChanged or ItemAdded notice; cleared whenever the data
        /// source changes.
        /// </summary>
        private DataRow m_ModifyItem = null;
        private CurrencyManager m_BoundList = null;
        /// <summary>
        /// Drag-size rectangle around the last left press on a row; Empty when no drag may start.
        /// </summary>
        private Rectangle m_DragBox = Rectangle.Empty;
        /// <summary>
        /// True while code copies selection between the views, so the SelectionChanged or
        /// SelectedIndexChanged handler this raises returns at once.
        /// </summary>
        private bool m_bSyncingSelection = false;
        /// <summary>
        /// Grid row index of the tile under the mouse, or -1, so enter and leave are raised in
        /// pairs.
        /// </summary>
        private int m_iHoverRow = -1;

        /// <summary>
        /// Set by the owner while it replaces the data source; the tiles are not rebuilt meanwhile.
        /// </summary>
        public bool bIsDataSourceChanged = false;

        public CCAContactList()
        {
            this.dgvGrid = new CCustomDataGridView();
            this.lvIcon = new CCustomListView();
            this.m_ToolTip = new ToolTip();
            this.SuspendLayout();

            this.dgvGrid.AllowUserToAddRows = false;
            this.dgvGrid.Dock = DockStyle.Fill;
            this.dgvGrid.Name = "dgvGrid";
            // Contacts are changed through the contact editor only.
            this.dgvGrid.ReadOnly = true;
            this.dgvGrid.RowHeadersVisible = false;
            this.dgvGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvGrid.CellMouseEnter += (s, e) => { if (CellMouseEnter != null) CellMouseEnter(this, e); };
            this.dgvGrid.CellMouseLeave += (s, e) => { if (CellMouseLeave != null) CellMouseLeave(this, e); };
            this.dgvGrid.CellValueChanged += (s, e) => { if (CellValueChanged != null) CellValueChanged(this, e); };
            this.dgvGrid.Scroll += (s, e) => { if (Scroll != null) Scroll(this, e); };
            this.dgvGrid.Sorted += new EventHandler(this.dgvGrid_Sorted);
            this.dgvGrid.DataSourceChanged += new EventHandler(this.dgvGrid_DataSourceChanged);
            // Each of these grid changes rebuilds the tiles; RebuildIconView returns at once
            // outside Icon view.
            this.dgvGrid.DataBindingComplete += (s, e) => RebuildIconView();
            this.dgvGrid.RowsAdded += (s, e) => RebuildIconView();
            this.dgvGrid.RowsRemoved += (s, e) => RebuildIconView();
            this.dgvGrid.RowStateChanged += new DataGridViewRowStateChangedEventHandler(this.dgvGrid_RowStateChanged);
            this.dgvGrid.SelectionChanged += new EventHandler(this.dgvGrid_SelectionChanged);
            // Subscribed before the forwarding loop below, so ClickedOnEmptySpace is raised before
            // MouseDown.
            this.dgvGrid.MouseDown += new MouseEventHandler(this.View_MouseDown);
            this.dgvGrid.MouseMove += new MouseEventHandler(this.View_MouseMove);

            this.lvIcon.Dock = DockStyle.Fill;
            this.lvIcon.HideSelection = false;
            this.lvIcon.LargeImageList = new ImageList() { ImageSize = ICON_AREA };
            this.lvIcon.MultiSelect = true;
            this.lvIcon.Name = "lvIcon";
            this.lvIcon.OwnerDraw = true;
            this.lvIcon.View = System.Windows.Forms.View.LargeIcon;
            this.lvIcon.Visible = false;
            this.lvIcon.DrawItem += new DrawListViewItemEventHandler(this.lvIcon_DrawItem);
            this.lvIcon.SelectedIndexChanged += new EventHandler(this.lvIcon_SelectedIndexChanged);
            this.lvIcon.MouseDown += new MouseEventHandler(this.View_MouseDown);
            // Hover tracking is subscribed before the drag check and the forwarded MouseMove, so
            // it runs first.
            this.lvIcon.MouseMove += new MouseEventHandler(this.lvIcon_MouseMove);
            this.lvIcon.MouseMove += new MouseEventHandler(this.View_MouseMove);
            this.lvIcon.MouseLeave += (s, e) => SetHoverRow(-1);

            // Both views are docked to fill this control, so their event coordinates match this
            // control's.
            foreach (Control view in new Control[] { this.dgvGrid, this.lvIcon })
            {
                view.MouseDown += (s, e) => OnMouseDown(e);
                view.MouseUp += (s, e) => OnMouseUp(e);
                view.MouseMove += (s, e) => OnMouseMove(e);
                view.MouseClick += (s, e) => OnMouseClick(e);
                view.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
                view.KeyDown += (s, e) => OnKeyDown(e);
                view.KeyUp += (s, e) => OnKeyUp(e);
                view.KeyPress += (s, e) => OnKeyPress(e);
                view.GotFocus += (s, e) => OnGotFocus(e);
                view.DragEnter += (s, e) => OnDragEnter(e);
                view.DragOver += (s, e) => OnDragOver(e);
                view.DragDrop += (s, e) => OnDragDrop(e);
                view.DragLeave += (s, e) => OnDragLeave(e);
            }

            // The tile view is added first and starts hidden; the ContactView setter shows it and
            // brings it in front.
            this.Controls.Add(this.lvIcon);
            this.Controls.Add(this.dgvGrid);
            this.Name = "CCAContactList";
            this.ResumeLayout(false);
        }

        #region View

        /// <summary>
        /// The grid itself, for measuring and styling.
        /// </summary>
        public CCustomDataGridView ContactGridView
        {
            get { return dgvGrid; }
        }

        public View ContactView
        {
            get { return m_View; }
            set
            {
                // Setting the same view again does nothing and raises no ContactListViewChanged.
                if (m_View == value) return;
                m_View = value;
                if (m_View == View.Icon)
                {
                    // Tiles are rebuilt before being shown, since they are not kept current while
                    // hidden.
                    RebuildIconView();
                    lvIcon.Visible = true;
                    lvIcon.BringToFront();
                }
                else
                {
                    // Sends the pending CellMouseLeave for a hovered tile before the tiles are
                    // hidden.
                    SetHoverRow(-1);
                    lvIcon.Visible = false;
                }
                if (ContactListViewChanged != null) ContactListViewChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Size of one tile of the icon view.
        /// </summary>
        public Size GetListViewCellSize()
        {
            if (lvIcon.Items.Count > 0)
            {
                // All tiles share one size, so the first tile gives it.
                return lvIcon.GetItemRect(0).Size;
            }
            // With no tiles the size is estimated from the icon area plus two text lines; for
            // Font.Height 15 this is 80 by 32 + 30 + 8 = 70.
            return new Size(ICON_AREA.Width + 16, ICON_AREA.Height + Font.Height * 2 + 8);
        }

        /// <summary>
        /// Index of the grid row (Row, RowIndex) or column (Col) under a point of this control, in
        /// the current view; -1 when there is none. In Icon view a tile stands for the Contact
        /// column.
        /// </summary>
        public int GetRowColIndex(int x, int y, RowColIndex index)
        {
            if (m_View == View.Icon)
            {
                ListViewItem item = lvIcon.GetItemAt(x, y);
                if (item == null) return -1;
                if (index == RowColIndex.Col)
                {
                    // A tile has no columns, so Col gives the Contact column index, or 0 when the
                    // grid has none.
                    return dgvGrid.Columns.Contains(CONTACT_COLUMN) ? dgvGrid.Columns[CONTACT_COLUMN].Index : 0;
                }
                // Row and RowIndex both give the tile's Tag, the grid row index and not the tile's
                // position.
                return (int)item.Tag;
            }
            DataGridView.HitTestInfo hit = dgvGrid.HitTest(x, y);
            // On the column header or empty grid area, HitTest gives -1 for the row.
            return index == RowColIndex.Col ? hit.ColumnIndex : hit.RowIndex;
        }

        /// <summary>
        /// The first visible grid row at or after iStartIndex, or null.
        /// </summary>
        public DataGridViewRow SearchVisibleDGVRow(int iStartIndex)
        {
            // A negative start is clamped to 0, so -3 searches from row 0.
            for (int i = Math.Max(iStartIndex, 0); i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible) return dgvGrid.Rows[i];
            }
            return null;
        }

        /// <summary>
        /// Refreshes the tile of a grid row: its icons, status text and, when strName is not
        /// empty, its name.
        /// </summary>
        public void ResumeIconViewLayout(int rowIndex, string strName)
        {
            if (m_View != View.Icon) return;
            // Tiles are searched by Tag, since hidden rows leave gaps; only the first match is
            // refreshed.
            foreach (ListViewItem item in lvIcon.Items)
            {
                if ((int)item.Tag == rowIndex)
                {
                    FillTile((CCustomContactListViewItem)item, rowIndex);
                    // Applied after FillTile so that a given name replaces the one read from the
                    // grid cell.
                    if (!string.IsNullOrEmpty(strName)) ((CCustomContactListViewItem)item).ContactName = strName;
                    lvIcon.Invalidate(item.Bounds);
                    return;
                }
            }
        }

        public void SetToolTip(string strText)
        {
            m_ToolTip.SetToolTip(lvIcon, strText);
        }

        public void RemoveToolTip()
        {
            m_ToolTip.SetToolTip(lvIcon, null);
        }

        /// <summary>
        /// Tiles for the visible grid rows, in grid order; each tile's Tag is its row index.
        /// </summary>
        private void RebuildIconView()
        {
            // While the owner swaps the data source, the grid can be only partly bound, so tiles
            // are built later.
            if (m_View != View.Icon || bIsDataSourceChanged) return;
            try
            {
                // Setting item.Selected below would raise SelectedIndexChanged; the flag keeps
                // that from writing back to the grid.
                m_bSyncingSelection = true;
                lvIcon.BeginUpdate();
                lvIcon.Items.Clear();
                foreach (DataGridViewRow row in dgvGrid.Rows)
                {
                    // Hidden rows get no tile, so with rows 0 and 2 visible the tiles are tagged 0
                    // and 2.
                    if (!row.Visible) continue;
                    CCustomContactListViewItem item = new CCustomContactListViewItem();
                    item.Tag = row.Index;
                    FillTile(item, row.Index);
                    lvIcon.Items.Add(item);
                    item.Selected = row.Selected;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and dropped; the finally block still ends the update and
                // clears the flag.
                CErrorLog.writeError("[CCAContactList - RebuildIconView] " + ex.Message);
            }
            finally
            {
                lvIcon.EndUpdate();
                m_bSyncingSelection = false;
            }
        }

        private void FillTile(CCustomContactListViewItem item, int rowIndex)
        {
            DataGridViewRow row = dgvGrid.Rows[rowIndex];
            // The Contact cell, else the row's first cell, else null when the row has no cells; a
            // null value gives an empty name.
            object name = dgvGrid.Columns.Contains(CONTACT_COLUMN) ? row.Cells[CONTACT_COLUMN].Value : (row.Cells.Count > 0 ? row.Cells[0].Value : null);
            item.ContactName = name == null ? string.Empty : name.ToString();
            item.Text = item.ContactName;
            // GetIconViewImage is called twice per tile: imageType 0 for the status icon, 1 for
            // the absent-message icon.
            item.IconCAStatus = GetIconViewImage != null ? GetIconViewImage(0, rowIndex) : null;
            item.IconAbsentMessage = GetIconViewImage != null ? GetIconViewImage(1, rowIndex) : null;
            item.ContactStatus = GetStatusMessage != null ? GetStatusMessage(rowIndex) : string.Empty;
        }

        /// <summary>
        /// CCustomListView draws the background, icons and selection; the name goes below the icons.
        /// </summary>
        private void lvIcon_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            CCustomContactListViewItem item = e.Item as CCustomContactListViewItem;
            if (item == null) return;
            // Text fills the tile below the icon area; a 70 pixel tile gets 38 pixels, and a tile
            // shorter than the icon area gets a height of 0, not a negative one.
            Rectangle textBounds = new Rectangle(e.Bounds.X, e.Bounds.Y + ICON_AREA.Height, e.Bounds.Width, Math.Max(e.Bounds.Height - ICON_AREA.Height, 0));
            TextRenderer.DrawText(e.Graphics, item.ContactName, lvIcon.Font, textBounds, Color.Black,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
        }

        private void lvIcon_MouseMove(object sender, MouseEventArgs e)
        {
            ListViewItem item = lvIcon.GetItemAt(e.X, e.Y);
            // Empty space between tiles counts as leaving the current tile.
            SetHoverRow(item == null ? -1 : (int)item.Tag);
        }

        /// <summary>
        /// In Icon view, moving onto or off a tile raises CellMouseEnter / CellMouseLeave for the
        /// Contact cell of its row, as the grid does for its cells.
        /// </summary>
        private void SetHoverRow(int rowIndex)
        {
            // Staying on the same tile raises nothing.
            if (rowIndex == m_iHoverRow) return;
            int column = dgvGrid.Columns.Contains(CONTACT_COLUMN) ? dgvGrid.Columns[CONTACT_COLUMN].Index : 0;
            // Leave is raised for the old row before enter for the new one, the same order the
            // grid uses.
            if (m_iHoverRow >= 0 && CellMouseLeave != null) CellMouseLeave(this, new DataGridViewCellEventArgs(column, m_iHoverRow));
            m_iHoverRow = rowIndex;
            if (m_iHoverRow >= 0 && CellMouseEnter != null) CellMouseEnter(this, new DataGridViewCellEventArgs(column, m_iHoverRow));
        }

        #endregion

        #region Selection

        /// <summary>
        /// The selected row (the first, with several), else the grid's current row.
        /// </summary>
        public DataGridViewRow CurrentSelectedRow
        {
            // Falls back to the current row when nothing is selected; this can still be null.
            get { return dgvGrid.SelectedRows.Count > 0 ? dgvGrid.SelectedRows[0] : dgvGrid.CurrentRow; }
        }

        /// <summary>
        /// The grid row of the data item last changed or added in the data source; its Index is -1
        /// until then.
        /// </summary>
        public DataGridViewRow ModifyRow
        {
            // Found by its data row: Mono rebuilds the grid's rows on a list reset (as the table's AcceptChanges raises).
            get
            {
                // DataRow references are compared, so the match survives rows being recreated or
                // re-sorted.
                foreach (DataGridViewRow row in dgvGrid.Rows)
                    if (row.DataBoundItem is DataRowView && ((DataRowView)row.DataBoundItem).Row == m_ModifyItem) return row;
                // A new unattached row, whose Index is -1, stands for no match, so callers need no
                // null check.
                return new DataGridViewRow();
            }
        }

        private void lvIcon_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bSyncingSelection) return;
            m_bSyncingSelection = true;
            try
            {
                // Tiles write to their grid rows only, so selected hidden rows keep their
                // selection.
                foreach (ListViewItem item in lvIcon.Items)
                {
                    dgvGrid.Rows[(int)item.Tag].Selected = item.Selected;
                }
            }
            finally
            {
                m_bSyncingSelection = false;
            }
            // Raised once after all rows are set; the grid's own SelectionChanged events were cut
            // short by the flag.
            RaiseContactSelectionChanged();
        }

        private void dgvGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (m_bSyncingSelection) return;
            // Tiles exist only in Icon view; in list view the event is just forwarded.
            if (m_View == View.Icon)
            {
                m_bSyncingSelection = true;
                try
                {
                    foreach (ListViewItem item in lvIcon.Items)
                    {
                        item.Selected = dgvGrid.Rows[(int)item.Tag].Selected;
                    }
                }
                finally
                {
                    m_bSyncingSelection = false;
                }
            }
            RaiseContactSelectionChanged();
        }

        private void RaiseContactSelectionChanged()
        {
            if (ContactSelectionChanged != null)
            {
                // Carries the first selected row, or null when the selection is empty.
                ContactSelectionChanged(this, new EventArgs<DataGridViewRow>(dgvGrid.SelectedRows.Count > 0 ? dgvGrid.SelectedRows[0] : null));
            }
        }

        /// <summary>
        /// A press on no row or tile raises ClickedOnEmptySpace before MouseDown.
        /// </summary>
        private void View_MouseDown(object sender, MouseEventArgs e)
        {
            // A left press on a row arms a drag box of the system drag size centred on the press;
            // with a 4 by 4 size, a press at (100, 50) gives (98, 48, 4, 4). Any other press
            // disarms it.
            m_DragBox = e.Button == MouseButtons.Left && GetRowColIndex(e.X, e.Y, RowColIndex.Row) >= 0
                ? new Rectangle(e.X - SystemInformation.DragSize.Width / 2, e.Y - SystemInformation.DragSize.Height / 2, SystemInformation.DragSize.Width, SystemInformation.DragSize.Height) : Rectangle.Empty;
            if (GetRowColIndex(e.X, e.Y, RowColIndex.Row) < 0 && ClickedOnEmptySpace != null)
            {
                // A press on a grid column header has no row but is not empty space; in Icon view
                // the sender is lvIcon, so this check does not apply.
                if (sender == dgvGrid && dgvGrid.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.ColumnHeader) return;
                ClickedOnEmptySpace(this, e);
            }
        }

        /// <summary>
        /// A press on a row moved past the drag size drags the selected rows, as the ArrayList of
        /// grid rows the My List tabs take; the drag's feedback events are this control's.
        /// </summary>
        private void View_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || m_DragBox.IsEmpty || m_DragBox.Contains(e.X, e.Y)) return;
            // Disarmed before the drag so one press starts at most one drag; DoDragDrop does not
            // return until the drop ends.
            m_DragBox = Rectangle.Empty;
            // The selected rows are copied into an ArrayList at the moment the drag starts.
            DoDragDrop(new System.Collections.ArrayList(dgvGrid.SelectedRows), DragDropEffects.Copy);
        }

        private void dgvGrid_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Only a change of visibility alters which tiles exist; selection changes come through
            // SelectionChanged.
            if (e.StateChanged == DataGridViewElementStates.Visible) RebuildIconView();
        }

        #endregion

        #region Grid

        private void dgvGrid_Sorted(object sender, EventArgs e)
        {
            // Tiles follow grid order, so they are rebuilt before the Sorted event is forwarded.
            RebuildIconView();
            if (Sorted != null) Sorted(this, e);
        }

        private void dgvGrid_DataSourceChanged(object sender, EventArgs e)
        {
            // The old manager is unhooked first, so a previous source no longer updates
            // m_ModifyItem.
            if (m_BoundList != null) m_BoundList.ListChanged -= BoundList_ListChanged;
            m_BoundList = null;
            m_ModifyItem = null;
            if (dgvGrid.DataSource != null && BindingContext != null)
            {
                // Taken with the grid's own DataSource and DataMember, so it reports changes to
                // the same list the grid shows; with no BindingContext, no changes are tracked.
                m_BoundList = (CurrencyManager)BindingContext[dgvGrid.DataSource, dgvGrid.DataMember];
                m_BoundList.ListChanged += BoundList_ListChanged;
            }
            RebuildIconView();
            if (DataSourceChanged != null) DataSourceChanged(this, e);
        }

        private void BoundList_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only edits and additions are recorded; deletes, moves and resets keep the last
            // recorded row.
            if ((e.ListChangedType == ListChangedType.ItemChanged || e.ListChangedType == ListChangedType.ItemAdded)
                && e.NewIndex >= 0 && e.NewIndex < dgvGrid.Rows.Count)
            {
                // The bound list is read as DataRowView items, and the DataRow is kept so
                // ModifyRow can find it again by reference.
                m_ModifyItem = ((DataRowView)m_BoundList.List[e.NewIndex]).Row;
            }
        }

        /// <summary>
        /// Set on both views as well, since drops land on whichever view is in front and its drag
        /// events are forwarded as this control's.
        /// </summary>
        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set
            {
                base.AllowDrop = value;
                dgvGrid.AllowDrop = value;
                lvIcon.AllowDrop = value;
            }
        }

        /// <summary>
        /// Focuses the view in front.
        /// </summary>
        public new bool Focus()
        {
            // Hides the base Focus, because this control itself never holds focus for the views.
            return m_View == View.Icon ? lvIcon.Focus() : dgvGrid.Focus();
        }

        /// <summary>
        /// Pass-throughs to the grid; they describe grid rows even in Icon view, hidden rows
        /// included.
        /// </summary>
        public DataGridViewColumnCollection Columns { get { return dgvGrid.Columns; } }
        public DataGridViewRowCollection Rows { get { return dgvGrid.Rows; } }
        public int RowCount { get { return dgvGrid.RowCount; } }
        public DataGridViewSelectedRowCollection SelectedRows { get { return dgvGrid.SelectedRows; } }
        public DataGridViewSelectedCellCollection SelectedCells { get { return dgvGrid.SelectedCells; } }
        public DataGridViewColumn SortedColumn { get { return dgvGrid.SortedColumn; } }
        public SortOrder SortOrder { get { return dgvGrid.SortOrder; } }

        public DataGridViewCell CurrentCell
        {
            get { return dgvGrid.CurrentCell; }
            set { dgvGrid.CurrentCell = value; }
        }

        public object DataSource
        {
            get { return dgvGrid.DataSource; }
            set { dgvGrid.DataSource = value; }
        }

        public int FirstDisplayedScrollingRowIndex
        {
            get { return dgvGrid.FirstDisplayedScrollingRowIndex; }
            set { dgvGrid.FirstDisplayedScrollingRowIndex = value; }
        }

        public ScrollBars ScrollBars
        {
            get { return dgvGrid.ScrollBars; }
            set { dgvGrid.ScrollBars = value; }
        }

        public int ColumnHeadersHeight
        {
            get { return dgvGrid.ColumnHeadersHeight; }
            set { dgvGrid.ColumnHeadersHeight = value; }
        }

        public void ClearSelection()
        {
            dgvGrid.ClearSelection();
        }

        public void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction)
        {
            dgvGrid.Sort(dataGridViewColumn, direction);
        }

        public void InvalidateRow(int rowIndex)
        {
            dgvGrid.InvalidateRow(rowIndex);
        }

        public void InvalidateColumn(int columnIndex)
        {
            dgvGrid.InvalidateColumn(columnIndex);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooked so the currency manager no longer reaches this control through the
                // handler.
                if (m_BoundList != null) m_BoundList.ListChanged -= BoundList_ListChanged;
                m_ToolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
