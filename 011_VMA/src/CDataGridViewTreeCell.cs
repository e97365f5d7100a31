/*
 * Paints a tree-style cell in a DataGridView. The column installs this cell as its template. On
 * each paint the cell reads flags from its owning row: a parent row gets its text indented and a
 * plus or minus glyph, a child row gets a dotted connector, and any other row is drawn plainly. A
 * left click inside a parent row's left indent toggles that row between expanded and collapsed.
 * Clicks elsewhere on that row go to the base handler.
 */
using System.Drawing;
using System.Windows.Forms;
using VMA.Properties;

namespace VMA
{
    /// <summary>
    /// treeview가 추가된 DataGriViewColumn
    /// </summary>
    public class CDataGridViewTreeColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// logsearch view's column
        /// </summary>
        public CDataGridViewTreeColumn()
        {
            // Every cell the column creates is cloned from this template, so all cells in the
            // column get the tree painting and click handling.
            this.CellTemplate = new CDataGridViewTreeCell();
        }
    }

    /// <summary>
    /// treeview가 추가된 DataGridViewCell
    /// </summary>
    public class CDataGridViewTreeCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// With IMAGE_SPACE this sets the parent-row indent: 9 + 4 + 2 = 15 pixels of left padding.
        /// </summary>
        private const int IMAGE_PLUSMINUS_SIZE = 9;
        private const int IMAGE_SPACE = 4;
        /// <summary>
        /// Left padding of child rows, and the x offset where the horizontal connector line ends.
        /// </summary>
        private const int COMM_LINE_LENGTH = 20;

        /// <summary>
        /// tree view가 추가된 cell
        /// </summary>
        public CDataGridViewTreeCell()
        {
        }

        /// <summary>
        /// Paint function
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The owning row is expected to be a CDataGridViewRow, whose IsTree, IsExpanded and
            // IsChild flags pick the branch below.
            CDataGridViewRow r = (this.OwningRow as CDataGridViewRow);

            if (r.IsTree)
            {
                // tree가 있으면 document 부분을 indent 삽입해줌.
                this.Style.Padding = new Padding(IMAGE_PLUSMINUS_SIZE + IMAGE_SPACE + 2, 0, 0, 0);
                // Padding is set before base.Paint so the text starts right of the glyph, and the
                // glyph is drawn afterwards so it sits on top of the painted background.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

                if (r.IsExpanded)
                {
                    // Glyph is vertically centred: in a 20-pixel-high cell, y = Y + 10 - 4 = Y + 6
                    // (9 / 2 is 4 in integer division).
                    graphics.DrawImage(Resources.MinusOnly, new Rectangle(cellBounds.X + IMAGE_SPACE, cellBounds.Y + cellBounds.Height / 2 - IMAGE_PLUSMINUS_SIZE / 2, IMAGE_PLUSMINUS_SIZE, IMAGE_PLUSMINUS_SIZE));

                }
                else
                {
                    graphics.DrawImage(Resources.PlusOnly, new Rectangle(cellBounds.X + IMAGE_SPACE, cellBounds.Y + cellBounds.Height / 2 - IMAGE_PLUSMINUS_SIZE / 2, IMAGE_PLUSMINUS_SIZE, IMAGE_PLUSMINUS_SIZE));
                }
            }
            else if (r.IsChild)
            {
                this.Style.Padding = new Padding(COMM_LINE_LENGTH, 0, 0, 0);
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

                // dotted line 그리고..
                Pen p = new Pen(SystemBrushes.ControlDark, 1.0f);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

                // Runs at mid-height from X + 8, the centre of the parent glyph column (4 + 9 /
                // 2), to X + 20.
                graphics.DrawLine(p, cellBounds.X + IMAGE_SPACE + IMAGE_PLUSMINUS_SIZE / 2, cellBounds.Top + cellBounds.Height / 2, cellBounds.X + COMM_LINE_LENGTH, cellBounds.Top + cellBounds.Height / 2);
                // Vertical part from the cell top down to mid-height at the same x, forming an L
                // that meets the glyph column above.
                graphics.DrawLine(p, cellBounds.X + IMAGE_SPACE + IMAGE_PLUSMINUS_SIZE / 2, cellBounds.Top, cellBounds.X + IMAGE_SPACE + IMAGE_PLUSMINUS_SIZE / 2, cellBounds.Top + cellBounds.Height / 2);

            }
            else
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
        }

        /// <summary>
        /// OnMouseDown
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            CDataGridViewRow row = (this.OwningRow as CDataGridViewRow);

            if (row.IsTree)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // e.Location is relative to the cell and InheritedStyle.Padding.Left is the
                    // 15-pixel indent set in Paint, so only clicks on the glyph strip toggle.
                    // Non-tree rows and other buttons never reach base.OnMouseDown.
                    if (((e.Location.X) > (this.InheritedStyle.Padding.Left)))
                    {
                        base.OnMouseDown(e);
                    }
                    else
                    {
                        if (row.IsExpanded)
                        {
                            row.Collapse();
                        }
                        else 
                        {
                            row.Expand();
                        }
                    }
                }
            }
        }
    }
}
