/*
 * Grid of top-level CDataGridViewRow items, each of which can show a ChildRow directly below it
 * while expanded. Every re-sort follows one path. CopyToArray gathers the non-child rows into
 * m_ListToSort, CComparer sorts them, and AddAllToList clears Rows, renumbers Index and re-adds
 * each row with the child of any expanded row. The sort column and order are shared by
 * InitializeList, InsertToList and header clicks. The mouse overrides delay narrowing a selection
 * until release, so several selected rows can be dragged together.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace VMA
{
    public class CDataGridView : DataGridView
    {
        #region member

        /// <summary>
        /// Working list of top-level rows only: a clone in InitializeList, or rebuilt from Rows by
        /// CopyToArray, then sorted and replayed into Rows.
        /// </summary>
        private ArrayList m_ListToSort = null;
        private SortOrder m_SortOrder = SortOrder.None;
        /// <summary>
        /// Stays 0 until InitializeList or a header click sets it; InsertToList sorts by whatever
        /// it holds.
        /// </summary>
        private int m_iSortedColumn;

        /// <summary>
        /// Armed by a left press on a cell; OnMouseMove uses it once to start a drag, and OnMouseUp
        /// clears it.
        /// </summary>
        private bool m_bIsMouseDown = false;
        /// <summary>
        /// True while Control or Shift is held, as of the last key event; it makes presses fall
        /// through to the base selection logic.
        /// </summary>
        private bool m_bIsCtrlShift = false;
        /// <summary>
        /// Set when a plain left press lands on an already selected row, so the selection narrows
        /// to that row on release instead of on press.
        /// </summary>
        private bool m_bIsMouseClicked = false;
        private bool m_bIsDragDropEnable;

        #endregion
        #region property

        public bool EnableDragDrop
        {
            get
            {
                return m_bIsDragDropEnable;
            }

            set
            {
                m_bIsDragDropEnable = value;
            }
        }

        #endregion
        #region constructor

        public CDataGridView()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            EditMode = DataGridViewEditMode.EditProgrammatically;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            AllowUserToResizeRows = false;
            AllowUserToResizeColumns = true;
            AllowUserToOrderColumns = true;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;

            StandardTab = true;
            MultiSelect = true;

            m_ListToSort = new ArrayList();

            m_bIsMouseDown = false;
            m_bIsCtrlShift = false;
            m_bIsMouseClicked = false;
            m_bIsDragDropEnable = true;

            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        #endregion
        #region method

        public void Expand(CDataGridViewRow row)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            // Places the child right after its parent; Collapse relies on this by removing the row
            // at index + 1.
            Rows.Insert(row.PhysicalIndex + 1, row.ChildRow);
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        public void Collapse(int index)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            Rows.RemoveAt(index + 1);
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Cloning keeps the caller's ArrayList in its order; ArrayList.Clone is shallow, so the
        /// row objects themselves are shared.
        /// </summary>
        public void InitializeList(int col, SortOrder order, ArrayList list)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            m_SortOrder = order;
            m_iSortedColumn = col;

            // copy list to m_ListToSort
            m_ListToSort = (ArrayList)list.Clone();

            // sort
            m_ListToSort.Sort(new CComparer(m_iSortedColumn, m_SortOrder));

            // refresh grid
            AddAllToList();

            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// The list is rebuilt from the grid so that its current rows are kept, then sorted by the
        /// stored column and order. Child rows are skipped here and come back through Expand for
        /// expanded parents.
        /// </summary>
        public void InsertToList(CDataGridViewRow row)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // copy files to m_ListToSort
            CopyToArray();

            // insert item
            m_ListToSort.Add(row);

            // sort
            m_ListToSort.Sort(new CComparer(m_iSortedColumn, m_SortOrder));

            // refresh list
            AddAllToList();

            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Indexes are shifted before removal, e.g. removing Index 2 from rows 0..4 turns 3 and 4
        /// into 2 and 3. The child is collapsed first, so it leaves with its parent.
        /// </summary>
        public void RemoveInList(CDataGridViewRow row)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // rearrange index
            RearrangeIndex(row.Index);

            if(row.IsExpanded)
                Collapse(row.PhysicalIndex);

            // remove from list
            Rows.Remove(row);

            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Checks every row in Rows, child rows included, and decrements any Index greater than the
        /// removed one.
        /// </summary>
        private void RearrangeIndex(int index)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // rearrange index
            foreach (CDataGridViewRow item in Rows)
            {
                if (item.Index > index)
                    item.Index--;
            }

            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        private void CopyToArray()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // clear list
            m_ListToSort.Clear();

            // copy to list m_ListToSort
            foreach (CDataGridViewRow row in Rows)
            {
                // copy not child
                if (row.IsChild == false)
                    m_ListToSort.Add(row);
            }

            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        private void AddAllToList()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // The grid is rebuilt from scratch, so Index runs 0, 1, 2… over the top-level rows in
            // sorted order, and child rows are not counted.
            Rows.Clear();

            // refresh grid
            int i = 0;
            foreach (CDataGridViewRow row in m_ListToSort)
            {
                row.Index = i;
                Rows.Add(row);

                if (row.IsExpanded)
                    Expand(row);

                i++;
            }

            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        #endregion
        #region event

        /// <summary>
        /// A right click returns before the glyphs are touched. Any other click clears every
        /// column's glyph, even on an empty grid.
        /// </summary>
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            if (e.Button == MouseButtons.Right)
            {
                CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
                return;
            }            

            // remove arrow sort
            foreach (DataGridViewColumn item in Columns)
            {
                item.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
       
            // ignore if grid empty
            if (Rows.Count == 0)
            {
                CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
                return;
            }

            // copy files to m_ListToSort
            CopyToArray(); 

            // order
            if (m_iSortedColumn == e.ColumnIndex)
                m_SortOrder = (m_SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending);
            else
                m_SortOrder = SortOrder.Descending;

            // set m_iSortedColumn
            m_iSortedColumn = e.ColumnIndex;

            // sort
             m_ListToSort.Sort(new CComparer(e.ColumnIndex, m_SortOrder));

            // set arrow sort
            if ((e.ColumnIndex != 0) && (e.ColumnIndex != 1))
                Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = m_SortOrder;

            // refresh grid
            AddAllToList();

            // Base is called after the redraw, so ColumnHeaderMouseClick handlers see the grid
            // already sorted.
            base.OnColumnHeaderMouseClick(e);

            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }
        /// <summary>
        /// The second press of a double click returns without calling base, so the base never sees
        /// it.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // ignore if double clicked
            if (e.Clicks == 2)
                return;

            // execute base
            DataGridView.HitTestInfo hit = HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.Cell)
            {
                switch (e.Button)
                {
                    case MouseButtons.Left:

                        // enable draging
                        m_bIsMouseDown = ((SelectedRows.Count == 1)
                                                   && ((CDataGridViewRow)Rows[hit.RowIndex]).IsChild)
                                                   ? false : true;

                        // unselect rows
                        if ((Rows[hit.RowIndex].Selected == false)
                            || ((hit.ColumnIndex == 2)
                            && ((CDataGridViewRow)Rows[hit.RowIndex]).IsTree && (e.X < (hit.ColumnX + 15))) || m_bIsCtrlShift)
                            break;

                        // set mouse clicked
                        m_bIsMouseClicked = true;
                        // Returning without base keeps the existing multi-selection intact for a
                        // drag; OnMouseUp narrows it if no drag happened.
                        return;
                    case MouseButtons.Right:
                        // A right press on an unselected row selects only that row; on a selected
                        // row it keeps the current selection.
                        if (Rows[hit.RowIndex].Selected)
                            break;

                        ClearSelection();
                        Rows[hit.RowIndex].Selected = true;

                        break;
                }
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // enable drag drop
            if (m_bIsMouseDown && m_bIsDragDropEnable)
            {
                // Passes the whole SelectedRows collection as the drag data, which CTabControl
                // checks for. Clearing the flag afterwards means each press starts at most one
                // drag.
                DoDragDrop(SelectedRows, DragDropEffects.Move);
                m_bIsMouseDown = false;
            }
                

            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // execute base
            DataGridView.HitTestInfo hit = HitTest(e.X, e.Y);

            // reset mouse down
            m_bIsMouseDown = false;

            // Narrows the selection only for a deferred left press released over a row; RowIndex
            // -1 means no row was hit.
            if (m_bIsCtrlShift == false
                        && e.Button == MouseButtons.Left
                        && hit.RowIndex != -1 && m_bIsMouseClicked)
            {
                ClearSelection();
                Rows[hit.RowIndex].Selected = true;

                // reset mouse clicked
                m_bIsMouseClicked = false;
            }
          

            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving the grid drops a pending narrow, so a later release does not clear the
            // selection.
            m_bIsMouseClicked = false;
            base.OnMouseLeave(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Set from each key event. Any key release clears it, even while the other modifier is
            // still held.
            m_bIsCtrlShift = e.Control || e.Shift;
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            m_bIsCtrlShift = false;
            base.OnKeyUp(e);
        }


        #endregion
    }
}
