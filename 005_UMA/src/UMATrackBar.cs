/*
 * A TrackBar that ignores mouse-wheel messages, so the slider moves only by other input, and that
 * reports a default maximum size of 335 by 30.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace UMA
{
    /// <summary>
    /// this class handles:
    /// User can not move the slider via the mouse wheel
    /// </summary>
    public class UMATrackBar : System.Windows.Forms.TrackBar
    {
        const int WM_MOUSEWHEEL = 0x020A;

        public UMATrackBar()
        {
        }

        protected override Size DefaultMaximumSize
        {
            get
            {
                return new Size(335, 30);
            }
        }
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                // The wheel message is dropped without calling the base procedure, so the slider
                // position does not change.
                case WM_MOUSEWHEEL:
                    break;
                default:
                    // All other messages keep the standard TrackBar behaviour.
                    base.WndProc(ref m);
                    break;
            }
        }
    }
}
