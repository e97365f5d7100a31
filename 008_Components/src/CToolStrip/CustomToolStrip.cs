/*
 * Supplies the renderer and color table that CustomToolStrip installs to paint its buttons and
 * border. MenuStripExRenderer lets the professional base renderer paint hover and pressed
 * highlights from the color table. It then sets each item's back and fore colors from its own
 * fields, depending on whether the item is enabled. It also draws the strip border in its back
 * color. CustomMenuStripColorTable answers each selected or pressed gradient query with one flat
 * color and both border queries with one border color. The setters here do not repaint;
 * CustomToolStrip's TS_ properties call Invalidate after changing them.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Components.CToolStrip
{

    /// <summary>
    /// ToolStripRenderer
    /// </summary>
    public class MenuStripExRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// The default back color is white, and the same color is used for the pen that draws the
        /// strip border.
        /// </summary>
        private System.Drawing.Color _backColor = Color.FromArgb(255, 255, 255);
        public Color TSBackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }
        private System.Drawing.Color _foreColor = Color.FromArgb(0, 0, 0);
        public Color TSForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }

        /// <summary>
        /// This is the back color given to disabled items.
        /// </summary>
        private System.Drawing.Color _colorDisable = System.Drawing.Color.Gray;
       
        public Color ColorDisable
        {
            get { return _colorDisable; }
            set { _colorDisable = value; }
        }
        /// <summary>
        /// The table passed in goes to the base renderer, which reads the highlight and border
        /// colors from it.
        /// </summary>
        public MenuStripExRenderer(ProfessionalColorTable professionalColorTable): base(professionalColorTable)
        {
        }
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // The base call paints the highlight from the color table before the item colors are
            // set below.
            base.OnRenderButtonBackground(e);
            // Both branches set the same fore color, so only the background depends on whether the
            // item is enabled.
            if (!e.Item.Enabled)
            {
                e.Item.BackColor = this._colorDisable;
                e.Item.ForeColor = this._foreColor;
            }
            else
            {
                e.Item.BackColor = this._backColor;
                e.Item.ForeColor = this._foreColor;
            }
        }
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // This replaces the base border with a 1-pixel rectangle in the back color, drawn over
            // the connected area.
            e.Graphics.DrawRectangle(new Pen(this._backColor,1), e.ConnectedArea);
        }
    }
    /// <summary>
    /// ToolStrip 디자인을 위한 ProfessionalColorTable
    /// </summary>
    public class CustomMenuStripColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// The selected, press and border colors all default to RGB 220,220,220, so hover, press
        /// and border look alike until one is set.
        /// </summary>
        private System.Drawing.Color _colorSelected = System.Drawing.Color.FromArgb(220, 220, 220);
        public System.Drawing.Color ColorSelect
        {
            get
            {
                return _colorSelected;
            }
            set
            {
                _colorSelected = value;
            }
        }
        private System.Drawing.Color _colorPress = System.Drawing.Color.FromArgb(220, 220, 220);
        public System.Drawing.Color ColorPress
        {
            get
            {
                return _colorPress;
            }
            set
            {
                _colorPress = value;
            }
        }
        private System.Drawing.Color _colorBorder = System.Drawing.Color.FromArgb(220, 220, 220);
        public System.Drawing.Color ColorBorder
        {
            get
            {
                return _colorBorder;
            }
            set
            {
                _colorBorder = value;
            }
        }

        /// <summary>
        /// All three selected-gradient stops return one color, so the hover highlight is a flat
        /// fill.
        /// </summary>
        public override System.Drawing.Color ButtonSelectedGradientEnd
        {
            get { return _colorSelected; }
        }
        public override System.Drawing.Color ButtonSelectedGradientMiddle
        {
            get { return _colorSelected; }
        }
        public override System.Drawing.Color ButtonSelectedGradientBegin
        {
            get { return _colorSelected; }
        }
        /// <summary>
        /// In the same way, the pressed highlight is a flat fill in the press color.
        /// </summary>
        public override System.Drawing.Color ButtonPressedGradientBegin
        {
            get { return _colorPress; }
        }
        public override System.Drawing.Color ButtonPressedGradientMiddle
        {
            get { return _colorPress; }
        }
        public override System.Drawing.Color ButtonPressedGradientEnd
        {
            get { return _colorPress; }
        }

        /// <summary>
        /// Hover and pressed buttons share one border color.
        /// </summary>
        public override System.Drawing.Color ButtonSelectedBorder
        {
            get { return _colorBorder; }
        }
        public override System.Drawing.Color ButtonPressedBorder
        {
            get { return _colorBorder; }
        }
    }
}
