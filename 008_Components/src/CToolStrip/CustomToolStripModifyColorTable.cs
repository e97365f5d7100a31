/*
 * Color table used by CustomToolStripModifyRenderer. It answers the professional renderer's
 * questions about hover and pressed buttons with three settable colors. Every selected or pressed
 * gradient stop returns one color, so the highlights are flat fills, and both button borders share
 * one color. The setters only store the value; CustomToolStripModify's TS_ properties call
 * Invalidate after setting them.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Components.CToolStrip
{
    /// <summary>
    /// ToolStrip 디자인을 위한 ProfessionalColorTable
    /// </summary>
    public class CustomToolStripModifyColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// All three colors default to RGB 220,220,220, so hover, press and border look alike until
        /// changed.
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
        /// The begin, middle and end stops all return _colorSelected, which makes the hover fill
        /// flat.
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
        /// The pressed gradient is flat in the same way, using _colorPress.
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
        /// Selected and pressed buttons share _colorBorder.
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
