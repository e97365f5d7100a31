/*
 * Defines a text column whose cells are TextAndImageCell instances and which holds one image for
 * cells that have none of their own. Setting the image reserves its width as left padding in the
 * column's default cell style. Clone carries the image and its size over to the copy.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Components.CCustomItems
{
    /// <summary>
    /// To draw imag in datagridview
    /// </summary>
    public class CDataGridViewTextAndImageColumn : DataGridViewTextBoxColumn
    {
        private Image imageValue;
        private Size imageSize;

        public CDataGridViewTextAndImageColumn()
        {
            this.CellTemplate = new TextAndImageCell();
        }
        public override object Clone()
        {
            CDataGridViewTextAndImageColumn c = base.Clone() as CDataGridViewTextAndImageColumn;
            // The image fields are private to this class, so they are copied onto the clone here.
            c.imageValue = this.imageValue;
            c.imageSize = this.imageSize;
            return c;
        }
        public Image Image
        {
            get { return this.imageValue; }
            set
            {
                if (this.Image != value)
                {
                    this.imageValue = value;
                    // The image width becomes the left padding while the inherited top, right and
                    // bottom padding are kept; for example, a 16 by 16 image gives a left padding
                    // of 16.
                    this.imageSize = value.Size;
                    if (this.InheritedStyle != null)
                    {
                        Padding inheritedPadding = this.InheritedStyle.Padding;
                        this.DefaultCellStyle.Padding = new Padding(imageSize.Width, inheritedPadding.Top, inheritedPadding.Right, inheritedPadding.Bottom);
                    }
                }
            }
        }
        private TextAndImageCell TextAndImageCellTemplate
        {
            get { return this.CellTemplate as TextAndImageCell; }
        }
        internal Size ImageSize
        {
            get { return this.imageSize; }
        }

    }

}
