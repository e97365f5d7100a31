/*
 * Provides a tool strip button that paints itself. It fills its area with the current state color,
 * draws an optional 22×22 image at the left, and draws the text to the right of the image,
 * centered vertically. ColorNormal holds the color painted now, and the mouse handlers swap it.
 * Entering sets it to the hover color, pressing sets it to the press color, and releasing or
 * leaving restores ColorDefault. The setters of the four color properties call Invalidate so that
 * a change shows on the next paint.
 */
using System;
using System.Windows.Forms;

namespace Components.CToolStrip
{
    public partial class CustomToolStripButton : ToolStripButton
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// colorNormal starts equal to colorDefault, so the first paint uses the resting color.
        /// </summary>
        private System.Drawing.Color colorNormal = System.Drawing.Color.FromArgb(35, 35, 35);
        private System.Drawing.Color colorHover = System.Drawing.Color.FromArgb(128, 128, 128);
        private System.Drawing.Color colorPress = System.Drawing.Color.FromArgb(225, 225, 225);
        private System.Drawing.Color colorDefault = System.Drawing.Color.FromArgb(35, 35, 35);
        public System.Drawing.Color ColorNormal{
            get{
                return colorNormal;}
            set{
                colorNormal = value;
                Invalidate();}}
        public System.Drawing.Color ColorHover
        {
            get
            {
                return colorHover;
            }
            set
            {
                colorHover = value;
                Invalidate();
            }
        }
        public System.Drawing.Color ColorPress
        {
            get
            {
                return colorPress;
            }
            set
            {
                colorPress = value;
                Invalidate();
            }
        }
        public System.Drawing.Color ColorDefault
        {
            get
            {
                return colorDefault;
            }
            set
            {
                colorDefault = value;
                Invalidate();
            }
        }

        public CustomToolStripButton()
        {
            InitializeComponent();
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // Filling the whole clip rectangle covers whatever the base call drew there.
            pe.Graphics.FillRectangle(new System.Drawing.SolidBrush(ColorNormal), pe.ClipRectangle);
            if (this.Image != null)
                pe.Graphics.DrawImage(this.Image, 2, (pe.ClipRectangle.Height-22) / 2, 22, 22);
            // The text starts 26 pixels in, past the 2-pixel margin, the 22-pixel image and a
            // 2-pixel gap; this offset is kept even when no image is set.
            System.Drawing.Rectangle textRect = new System.Drawing.Rectangle(pe.ClipRectangle.X+26
                , pe.ClipRectangle.Y, pe.ClipRectangle.Width-26, pe.ClipRectangle.Height);
            using(System.Drawing.StringFormat sf = new System.Drawing.StringFormat())
            {
                sf.Alignment = System.Drawing.StringAlignment.Near;
                sf.LineAlignment = System.Drawing.StringAlignment.Center;
                pe.Graphics.DrawString(Text, Font, new System.Drawing.SolidBrush(ForeColor), textRect, sf);
            }            
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // The assignment goes through the property so that the hover color triggers a repaint.
            ColorNormal=ColorHover;
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // This assigns the field directly, so unlike the other handlers it does not call
            // Invalidate itself.
            colorNormal = colorPress;
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Both releasing the button and leaving it restore the resting color.
            ColorNormal = ColorDefault;
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ColorNormal = ColorDefault;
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
