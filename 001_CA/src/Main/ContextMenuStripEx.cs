/*
 * Subclasses ContextMenuStrip so that both constructors swap the inherited font for one in the
 * CDataBuffer.FontType family, keeping the default size and style.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CA.Main
{
    public class ContextMenuStripEx : ContextMenuStrip
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public ContextMenuStripEx() : base()
        {
            // Font objects can't be changed in place, so a new one is built from the current size
            // and style before the property is replaced.
            this.Font = new Font(
                                  CDataBuffer.FontType,
                                  this.Font.Size,
                                  this.Font.Style
                                );
        }
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="container">Components container</param>
        public ContextMenuStripEx(IContainer container) : base(container)
        {
            // Same font swap, made after the base constructor has added the strip to the
            // container.
            this.Font = new Font(
                                  CDataBuffer.FontType,
                                  this.Font.Size,
                                  this.Font.Style
                                );
        }
    }
}
