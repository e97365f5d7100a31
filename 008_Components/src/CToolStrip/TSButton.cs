/*
 * A toggle tool strip button that shows one of three images for its state. It shows ImageSelected
 * when checked, ImageNormal when unchecked and ImageDisable when disabled. OnPaint chooses the
 * image and also turns on CheckOnClick so that each click flips Checked. Setting any of the three
 * image properties calls Invalidate.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Components.CToolStrip
{
    public partial class TSButton : ToolStripButton
    {
        private System.ComponentModel.IContainer components = null;
        private Image imageNormal;
        public Image ImageNormal
        {
            get
            {
                return imageNormal;
            }
            set
            {
                imageNormal = value;
                Invalidate();
            }
        }
        private Image imageSelected;
        public Image ImageSelected
        {
            get
            {
                return imageSelected;
            }
            set
            {
                imageSelected = value;
                Invalidate();
            }
        }
        private Image imageDisable;
        public Image ImageDisable
        {
            get
            {
                return imageDisable;
            }
            set
            {
                imageDisable = value;
                Invalidate();
            }
        }
        public TSButton()
        {
            InitializeComponent();
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // CheckOnClick is set here, not in the constructor, so clicks toggle Checked only
            // after the first paint.
            this.CheckOnClick = true;
            // Enabled is checked first, so a disabled button shows ImageDisable even when it is
            // checked; an unset image leaves Image null.
            if (this.Enabled)
            {
                if (this.Checked)
                {
                    Image = imageSelected;
                }
                else
                {
                    Image = imageNormal;
                }
            }
            else
            {
                Image = imageDisable;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
