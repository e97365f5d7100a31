/*
 * Track bar that passes every window message to the base control except the mouse wheel, so the
 * wheel never moves the thumb; it also reports a default maximum size of 335 by 30.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VMA
{
    /// <summary>
    /// Track bar that ignores the mouse wheel.
    /// </summary>
    public class CTrackBar : System.Windows.Forms.TrackBar
    {
        private const int WM_MOUSEWHEEL = 0x020A; // 522

        //*********************
        // Constructor
        //*********************
        #region Constructor

        public CTrackBar()
        {
            
        }
        #endregion

        protected override Size DefaultMaximumSize
        {
            get
            {
                // Caps growth at 335 pixels wide and 30 high unless MaximumSize is set explicitly.
                return new Size(335, 30);
            }
        }

        //*******************
        // Override Methods 
        //*******************
        #region Override Methods
        protected override void WndProc(ref Message m)
        {
            int wm = m.Msg;

            // Wheel messages are dropped here and never reach the base handler.
            if (wm != WM_MOUSEWHEEL)
            {
                base.WndProc(ref m);
            }
        }
        #endregion

    }
}
