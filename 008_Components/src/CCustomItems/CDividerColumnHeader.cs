/*
 * Paints a column header cell split by a diagonal line, with Text1 and Text2 drawn in the two
 * halves. Paint lets the base draw the cell with a single space as its text, then draws the
 * divider and both strings according to Divider_Direction. It then measures both strings against
 * half the cell and raises WidthNotEnoughEvent or HeightNotEnoughEvent with a needed size when
 * either string is too large, so a handler can resize the column or header row.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security;

namespace Components.CCustomItems
{
    public class CDividerColumnHeader : DataGridViewColumnHeaderCell
    {
        #region Event&Data

        private string text1 = "text1";
        private string text2 = "text2";

        /// <summary>
        /// Both events carry a float size: for width, the sum of the two text widths; for height,
        /// the sum of the two text heights plus 4.
        /// </summary>
        public event EventHandler<EventArgs<float>> WidthNotEnoughEvent;
        public event EventHandler<EventArgs<float>> HeightNotEnoughEvent;

        /// <summary>
        /// Fields start at zero, so an unset direction is TopLeft2BottomRight.
        /// </summary>
        private DividerDirection dividerDirection;

        #endregion

        #region Enumeration

        public enum DividerDirection
        {
            TopLeft2BottomRight = 0, //Right slash
            BottomLeft2TopRight = 1  //Left slash
        }
        #endregion

        #region Constructor

        public CDividerColumnHeader() : base()
        { 
        
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the DividerDirection value. The default is TopLeft2BottomRight.
        /// </summary>
        public DividerDirection Divider_Direction
        {
            get { return dividerDirection; }
            set { dividerDirection = value; }
        }
        public string Text1
        {
            get { return text1;}
            set { text1 = value; }
        }
        public string Text2
        {
            get { return text2; }
            set { text2 = value; }
        }
        
        #endregion

        #region Method
        private bool ThemeIsWhite
        {
            get
            {
                if (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.White)
                { return true; }
                else
                { return false; }
            }
        }
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // A single space is passed as the formatted value, so the base paints background and
            // borders without the cell's own caption, which would overlap the two texts.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, " ", errorText, cellStyle, advancedBorderStyle, paintParts);

            Point point1 = new Point();
            Point point2 = new Point();
                Point point3 = new Point();
                Point point4 = new Point();
            switch (dividerDirection)
            {
                case DividerDirection.TopLeft2BottomRight:
                    // The divider runs from the top-left corner to 2 pixels above the bottom-right
                    // corner; Text1 starts at the left edge halfway down, below the line, and
                    // Text2 at the top halfway across, above it.
                    point1 = new Point(cellBounds.Left, cellBounds.Top);
                    point2 = new Point(cellBounds.Right, cellBounds.Bottom - 2);
                    // Point3 and point4 add a half of the cell's height or width to
                    // Top or Left, so these lie inside the cell.
                    point3 = new Point(cellBounds.Left + 2, cellBounds.Top + (cellBounds.Bottom - cellBounds.Top) / 2);
                    point4 = new Point(cellBounds.Left + (cellBounds.Right - cellBounds.Left) / 2, cellBounds.Top + 2);
                    break;
                case DividerDirection.BottomLeft2TopRight:
                    // The divider runs from 2 pixels above the bottom-left corner to the top-right
                    // corner; Text1 starts in the top-left corner and Text2 starts at the cell
                    // centre.
                    point1 = new Point(cellBounds.Left, cellBounds.Bottom - 2);
                    point2 = new Point(cellBounds.Right, cellBounds.Top);
                    point3 = new Point(cellBounds.Left + 2, cellBounds.Top + 2);
                    point4 = new Point(cellBounds.Left + (cellBounds.Right - cellBounds.Left) / 2, cellBounds.Top + (cellBounds.Bottom - cellBounds.Top) / 2);
                    break;
            }
            // The divider is always silver and both texts always white, whatever colours the cell
            // style holds.
            graphics.DrawLine(new Pen(Brushes.Silver), point1, point2);
            graphics.DrawString(Text1, cellStyle.Font, Brushes.White, point3);
            graphics.DrawString(Text2, cellStyle.Font, Brushes.White, point4);


            //measures size while wanting to draw the string
            if (graphics.MeasureString(Text1, cellStyle.Font).Width > cellBounds.Width / 2 - 4 || graphics.MeasureString(Text2, cellStyle.Font).Width > cellBounds.Width / 2 - 4)
            {
                    // Each text is allowed half the cell width less 4 pixels. For example, a
                    // 120-pixel cell allows 56; texts 70 and 40 wide exceed that, so the event
                    // reports 110, the width both need side by side.
                    float width = graphics.MeasureString(Text1, cellStyle.Font).Width;
                    float position = width + graphics.MeasureString(Text2, cellStyle.Font).Width;
                
                // The check runs on every paint, so the event fires again on each repaint until
                // the cell is large enough.
                if (WidthNotEnoughEvent != null)
                {
                    WidthNotEnoughEvent(this, new EventArgs<float>(position));
                }
            }
            // Each text is allowed half the cell height less 2 pixels. For example, a 30-pixel
            // header allows 13; texts 15 high exceed that, so the event reports 15 + 15 + 4 = 34.
            if (graphics.MeasureString(Text1, cellStyle.Font).Height > cellBounds.Height / 2 - 2 || graphics.MeasureString(Text2, cellStyle.Font).Height > cellBounds.Height / 2 - 2)
            {
                float height = graphics.MeasureString(Text1, cellStyle.Font).Height;
                float position = height + graphics.MeasureString(Text2, cellStyle.Font).Height + 4;

                if (HeightNotEnoughEvent != null)
                {
                    HeightNotEnoughEvent(this, new EventArgs<float>(position));
                }
            }
            }
        #endregion
    }

}
