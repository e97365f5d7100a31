/*
 * Draws an image next to the text in a grid text cell. The cell's own image takes precedence; when
 * it has none and sits in a CDataGridViewTextAndImageColumn, the column's image is used. Paint
 * lets the base draw the text, measures the cell value in a bold 9-point font, and places the
 * image after that width, or 5 pixels in from the left edge when the cell is centre-aligned.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Components.CForm;

namespace Components.CCustomItems
{
    /// <summary>
    /// To draw image and text in the same cell in datagridview
    /// </summary>
    public class TextAndImageCell : DataGridViewTextBoxCell
    {

        private Image imageValue;
        private Size imageSize;
        private string imagePath;

        public override object Clone()
        {
            // The clone receives the image, its size and the path, so copies of the cell made by
            // the grid keep them.
            TextAndImageCell c = base.Clone() as TextAndImageCell;
            c.imageValue = this.imageValue;
            c.imageSize = this.imageSize;
            c.imagePath = this.imagePath;
            return c;
        }

        /// <summary>
        /// This reads and writes the cell's own Style rather than its inherited style, so the
        /// MiddleCenter check in Paint only matches alignment set on this cell.
        /// </summary>
        public DataGridViewContentAlignment StyleAlignment
        {
            get
            {
                return this.Style.Alignment;
            }
            set
            {
                this.Style.Alignment = value;
            }
        }
        public Image Image
        {
            get
            {
                // A cell that is not yet in a column, or that sits in a plain column, returns only
                // its own image.
                if (this.OwningColumn == null || this.OwningTextAndImageColumn == null)
                {
                    return this.imageValue;
                }
                else
                {
                    if (this.imageValue != null)
                    {
                        return this.imageValue;
                    }
                    return this.OwningTextAndImageColumn.Image;
                }
            }
            set
            {
                // Setting null clears the cell's image but leaves the last size in place.
                if (this.imageValue != value)
                {
                    this.imageValue = value;
                    if (value != null)
                    {
                        this.imageSize = value.Size;
                    }
                    {
                        // The inherited padding is copied into the cell's own style unchanged, so
                        // from then on this cell's padding no longer follows later padding changes
                        // on the column or grid.
                        Padding inheritedPadding = this.InheritedStyle.Padding;
                        this.Style.Padding = new Padding(inheritedPadding.Left, inheritedPadding.Top, inheritedPadding.Right, inheritedPadding.Bottom);
                    }
                }
            }
        }

        public string ImagePath
        {
            get
            {
                return imagePath;

            }
            set
            {
                imagePath = value;
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            if (this.Image != null)
            {
                // The container and the clip to the cell bounds keep the image inside the cell,
                // and EndContainer restores the earlier clip for the rest of the grid.
                GraphicsContainer container = graphics.BeginContainer();
                graphics.SetClip(cellBounds);
                // The measuring font comes from CABaseForm.FontType rather than the cell style, so
                // the image position depends on that setting, not on the font the text is drawn
                // in.
                Font font = new Font(CABaseForm.FontType, 9f, FontStyle.Bold);
                // A null value measures as empty text.
                SizeF imageSize = graphics.MeasureString((value ?? string.Empty).ToString(), font);
                font.Dispose();

                // Otherwise the image starts 10 pixels past the measured text width; for example,
                // text 40 pixels wide in a cell at x 100 puts the image at x 150.
                int X;
                // Centred cells put the image 5 pixels in from the cell's left edge.
                if (StyleAlignment == DataGridViewContentAlignment.MiddleCenter)
                { X = cellBounds.Location.X + 5; }
                else
                { X = cellBounds.Location.X + (int)imageSize.Width + 10; }
                // The image is drawn at its own size, 3 pixels below the cell top, and any part
                // beyond the cell is clipped.
                graphics.DrawImageUnscaled(this.Image, X, cellBounds.Location.Y + 3);
                graphics.EndContainer(container);
            }
        }

        private CDataGridViewTextAndImageColumn OwningTextAndImageColumn
        {
            get
            {
                return this.OwningColumn as CDataGridViewTextAndImageColumn;
            }
        }

    }



}
