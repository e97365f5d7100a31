using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace CA.Main
{
    /// <summary>
    /// The display zoom of the primary screen (CAP-25AD: layout on a 125% zoomed screen): the
    /// physical screen height over the height the program sees, e.g. 1.25 at 125%. Where gdi32
    /// is not there (Mono on Linux) the screen is not zoomed for the program, so the factor is 1.
    /// </summary>
    public class GetScaling
    {
        private const int VERTRES = 10;
        private const int DESKTOPVERTRES = 117;

        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        public float getScalingFactor()
        {
            try
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    IntPtr desktop = g.GetHdc();
                    try
                    {
                        int logicalScreenHeight = GetDeviceCaps(desktop, VERTRES);
                        int physicalScreenHeight = GetDeviceCaps(desktop, DESKTOPVERTRES);
                        if (logicalScreenHeight <= 0 || physicalScreenHeight <= 0)
                        {
                            return 1.0f;
                        }
                        return (float)physicalScreenHeight / (float)logicalScreenHeight;
                    }
                    finally
                    {
                        g.ReleaseHdc(desktop);
                    }
                }
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return 1.0f;
            }
        }
    }
}
