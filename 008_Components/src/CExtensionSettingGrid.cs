using Components.CDataGridView;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Components
{
    /// <summary>
    /// Grid that records a drag threshold box, centred on the point of each cell mouse down, and
    /// clears it on mouse up.
    /// </summary>
    public class CExtensionSettingGrid : CCustomDataGridView
    {
        private Rectangle dragBoxFromMouseDown;
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseDown(e);

            // Drap & Drop을 시작하기 위해 이동해야 하는 픽셀 수만큼 상자를 만든다.
            Size dragSize = SystemInformation.DragSize;

            // Create a rectangle using the DragSize, with the mouse position being
            // at the center of the rectangle.
            dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
        }

        protected override void OnCellMouseUp(DataGridViewCellMouseEventArgs e)
        {
            // Reset the drag rectangle when the mouse button is raised.
            dragBoxFromMouseDown = Rectangle.Empty;
            base.OnCellMouseUp(e);
        }
        protected override void OnCellMouseMove(DataGridViewCellMouseEventArgs e)
        {
            // A move is swallowed only for rows above 0 when no button is held, when no box
            // exists, or while the cursor is inside the box. Header and row 0 moves, and drags
            // beyond the box, always reach the base class.
            if (e.RowIndex == -1 || e.Button == MouseButtons.None || dragBoxFromMouseDown == Rectangle.Empty || dragBoxFromMouseDown.Contains(e.Location))
            {
                if (e.RowIndex > 0)
                {
                    return;
                }
            }
            base.OnCellMouseMove(e);
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            // Horizontal scrolling repaints the whole grid while any rows are selected.
            if (SelectedRows != null && SelectedRows.Count > 0 && e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                Invalidate();
            }
        }
    }
}
