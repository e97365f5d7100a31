using System;
using System.Drawing;
using System.Windows.Forms;

namespace Components.CDataGridView
{
    /// <summary>
    /// DataGridView with themed colours: its cells take CBackColor, CForeColor,
    /// CSelectionBackColor and CSelectionForeColor where set, the grid draws a 1-pixel border in
    /// CBorderColor and the sort glyph of the sorted column in CSortIconColor. IsScrolling is true
    /// from the first Scroll event of a scroll until its EndScroll.
    /// </summary>
    public class CCustomDataGridView : DataGridView
    {
        private Color m_BackColor = Color.Empty;
        private Color m_BorderColor = Color.FromArgb(110, 110, 110);
        private Color m_ForeColor = Color.Empty;
        private Color m_SelectionBackColor = Color.Empty;
        private Color m_SelectionForeColor = Color.Empty;
        private Color m_SortIconColor = Color.FromArgb(200, 200, 200);
        private bool m_bIsScrolling = false;

        public CCustomDataGridView()
        {
            this.BorderStyle = BorderStyle.None;
            this.DoubleBuffered = true;
        }

        public Color CBackColor
        {
            get { return m_BackColor; }
            set
            {
                m_BackColor = value;
                if (!value.IsEmpty) this.BackgroundColor = value;
                Invalidate();
            }
        }

        public Color CBorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; Invalidate(); }
        }

        public Color CForeColor
        {
            get { return m_ForeColor; }
            set { m_ForeColor = value; Invalidate(); }
        }

        public Color CSelectionBackColor
        {
            get { return m_SelectionBackColor; }
            set { m_SelectionBackColor = value; Invalidate(); }
        }

        public Color CSelectionForeColor
        {
            get { return m_SelectionForeColor; }
            set { m_SelectionForeColor = value; Invalidate(); }
        }

        public Color CSortIconColor
        {
            get { return m_SortIconColor; }
            set { m_SortIconColor = value; Invalidate(); }
        }

        public bool IsScrolling
        {
            get { return m_bIsScrolling; }
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            m_bIsScrolling = e.Type != ScrollEventType.EndScroll;
            base.OnScroll(e);
        }

        /// <summary>
        /// A click leaves the grid where it was. Mono scrolls to the pressed cell, counting the widths of hidden
        /// columns, so a press on a column in view could throw the grid to its far end, where the released button
        /// fell on another column or on empty space.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            int value = HorizontalScrollBar.Value;
            base.OnMouseDown(e);
            if (HorizontalScrollBar.Value != value)
            {
                // Its resize handling scrolls the grid to the bar's value.
                HorizontalScrollBar.Value = value;
                OnResize(EventArgs.Empty);
            }
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.CellStyle != null)
            {
                if (!m_BackColor.IsEmpty) e.CellStyle.BackColor = m_BackColor;
                if (!m_ForeColor.IsEmpty) e.CellStyle.ForeColor = m_ForeColor;
                if (!m_SelectionBackColor.IsEmpty) e.CellStyle.SelectionBackColor = m_SelectionBackColor;
                if (!m_SelectionForeColor.IsEmpty) e.CellStyle.SelectionForeColor = m_SelectionForeColor;
            }
            base.OnCellFormatting(e);
        }

        /// <summary>
        /// The header of the sorted column gets a small triangle in CSortIconColor, pointing up
        /// for ascending and down for descending order.
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || e.RowIndex != -1 || e.ColumnIndex < 0 || SortedColumn == null || e.ColumnIndex != SortedColumn.Index || SortOrder == SortOrder.None)
            {
                return;
            }
            e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentBackground);
            int x = e.CellBounds.Right - 14, y = e.CellBounds.Top + e.CellBounds.Height / 2;
            Point[] glyph = SortOrder == SortOrder.Ascending
                ? new Point[] { new Point(x, y + 2), new Point(x + 8, y + 2), new Point(x + 4, y - 3) }
                : new Point[] { new Point(x, y - 2), new Point(x + 8, y - 2), new Point(x + 4, y + 3) };
            using (SolidBrush brush = new SolidBrush(m_SortIconColor))
            {
                e.Graphics.FillPolygon(brush, glyph);
            }
            e.Handled = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Mono hides the horizontal scroll bar here once the columns fit (after a column is
            // hidden or the grid widened) but keeps its offset, so the columns stay drawn shifted left.
            if (!HorizontalScrollBar.Visible && HorizontalScrollBar.Value != 0)
            {
                // Its resize handling scrolls the grid to the bar's value.
                HorizontalScrollBar.Value = 0;
                OnResize(EventArgs.Empty);
            }
            using (Pen pen = new Pen(m_BorderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
