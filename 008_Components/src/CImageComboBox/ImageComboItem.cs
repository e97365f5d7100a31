/*
 * Data holder for one ImageCombo row: text, image index, bold flag, text colour and an arbitrary
 * Tag. The defaults are the values ImageCombo treats as none: ImageIndex -1 draws no image, and a
 * Transparent ForeColor falls back to the list colour. Mark set to true draws the text bold. Each
 * constructor sets the values it lists and leaves the rest at these defaults.
 */
using System.Drawing;

namespace Components.CImageComboBox
{
    public class ImageComboItem
    {
        private string text;
        private object tag;
        private int imageindex = -1;
        private Color forecolor = Color.FromKnownColor(KnownColor.Transparent);
        private bool mark = false;

        public ImageComboItem()
        {
        }

        public ImageComboItem(string Text)
        {
            this.text = Text;
        }

        public ImageComboItem(string Text, int ImageIndex)
        {
            this.text = Text;
            this.imageindex = ImageIndex;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark)
        {
            this.text = Text;
            this.imageindex = ImageIndex;
            this.mark = Mark;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark, Color ForeColor)
        {
            this.text = Text;
            this.imageindex = ImageIndex;
            this.mark = Mark;
            this.forecolor = ForeColor;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark, Color ForeColor, object Tag)
        {
            this.text = Text;
            this.imageindex = ImageIndex;
            this.mark = Mark;
            this.forecolor = ForeColor;
            this.tag = Tag;
        }

        public Color ForeColor
        {
            get { return this.forecolor; }
            set { this.forecolor = value; }
        }

        public int ImageIndex
        {
            get { return imageindex; }
            set { imageindex = value; }
        }

        public bool Mark
        {
            get { return this.mark; }
            set { this.mark = value; }
        }

        public object Tag
        {
            get { return this.tag; }
            set { this.tag = value; }
        }

        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        /// <summary>
        /// Returns the text, so ComboBox code that formats items through ToString shows the item's
        /// Text; a null Text gives null.
        /// </summary>
        public override string ToString()
        {
            return this.text as string;
        }
    }
}
