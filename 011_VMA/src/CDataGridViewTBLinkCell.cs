/*
 * Text cell that looks like a hyperlink when its row is flagged IsTrans: the text is drawn
 * underlined and blue, and other rows paint normally. The underline font exists only for one Paint
 * call and is disposed as soon as the base class has drawn the text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace VMA
{
    public class CDataGridViewTBLinkCell : DataGridViewTextBoxCell
    {
        public CDataGridViewTBLinkCell()
            : base()
        {
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, Object value, Object formattedValue, String errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The owning row must be a CDataGridViewRow. For any other row type the as-cast gives
            // null, and reading IsTrans throws.
            CDataGridViewRow row = this.OwningRow as CDataGridViewRow;

            Font linkFont = null;
            if (row.IsTrans)
            {
                linkFont = new Font(cellStyle.Font, FontStyle.Underline);
                // Changes the style object passed in for this paint. The font is created on each
                // call and disposed right after drawing.
                cellStyle.Font = linkFont;
                cellStyle.ForeColor = Color.Blue;
            }

            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            if (linkFont != null)
                linkFont.Dispose();
        }
    }
}
