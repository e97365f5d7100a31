/*
 * Renderer for CustomToolStripModify. It keeps the professional highlight painting, which uses the
 * color table it is given. It sets each button's back and fore colors from its own fields and
 * draws the strip border in its back color. Its setters do not repaint.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Components.CToolStrip
{
    /// <summary>
    /// ToolStripRenderer
    /// </summary>
    public class CustomToolStripModifyRenderer : ToolStripProfessionalRenderer
    {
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

        private System.Drawing.Color _colorDisable = System.Drawing.Color.Gray;
       
        public Color ColorDisable
        {
            get { return _colorDisable; }
            set { _colorDisable = value; }
        }
        public CustomToolStripModifyRenderer(ProfessionalColorTable professionalColorTable): base(professionalColorTable)
        {
        }
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // The base call paints the highlight first, then the item colors are assigned.
            base.OnRenderButtonBackground(e);
            // Only the background depends on whether the item is enabled; the fore color is the
            // same in both cases.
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
            // The base border is replaced by a 1-pixel rectangle in the back color.
            e.Graphics.DrawRectangle(new Pen(this._backColor,1), e.ConnectedArea);
        }
    }
}
