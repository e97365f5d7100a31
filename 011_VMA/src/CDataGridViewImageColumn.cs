/*
 * Header cell that draws a fixed image on top of the normal header rendering. Paint lets the base
 * class draw background, border and text first, then draws the image 2 pixels in from the cell's
 * top-left corner. GetValue returns null for every row index.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace VMA
{
    public class CDataGridViewImageColumn : DataGridViewColumnHeaderCell
    {
        private Image m_Image;

        public CDataGridViewImageColumn(Image image)
        {
            m_Image = image;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, Object value, Object formattedValue, String errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            // Drawn after base.Paint so the image sits on top of the header background; DrawImage
            // with only a position draws the image at its own size, without scaling it to the
            // cell.
            graphics.DrawImage(m_Image, cellBounds.X + 2, cellBounds.Y + 2);
        }

        protected override object GetValue(int rowIndex)
        {
            return null;
        }
    }
}
