/*
 * Cascades windows: the next position is 50 pixels right of and below the current one, unless the
 * window would then pass the right or bottom edge of an area covering 95% of the primary screen's
 * width and height. In that case the position jumps to the top edge at one of four X offsets,
 * taken in turn. All state is static and p_NextPoint is overwritten by each call, so the returned
 * Point reflects only the latest call.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MultipleWindowPrompt
{
    internal class CGetNextWindowLocation
    {
        private static Rectangle re_Screen = Screen.PrimaryScreen.Bounds;
        private static Rectangle re_BufScreen = new Rectangle();

        private static Point p_CenterPoint = new Point(re_Screen.Width / 2, re_Screen.Height / 2);
        private static Point p_NextPoint = new Point();

        private static int m_FormStartPosition = 0;

        public static Point CGetNextLocation(Point p_CurrLocation, Size s_WindSize)
        {
            // On a 1920x1080 screen this gives 1824x1026; integer division truncates the 5%.
            re_BufScreen.Width = re_Screen.Width - re_Screen.Width * 5 / 100;
            re_BufScreen.Height = re_Screen.Height - re_Screen.Height * 5 / 100;

            GetNextWindLocation(p_CurrLocation, s_WindSize);

            return p_NextPoint;
        }

        private static void GetDefaultLocation(Size s_WindSize)
        {

            // Centers the window on the primary screen.
            p_NextPoint.X = p_CenterPoint.X - (s_WindSize.Width / 2);
            p_NextPoint.Y = p_CenterPoint.Y - (s_WindSize.Height / 2);
        }

        private static void GetNextWindLocation(Point p_CurrPoint, Size s_CurrWindSize)
        {
            p_NextPoint.Y = p_CurrPoint.Y + 50;
            p_NextPoint.X = p_CurrPoint.X + 50;

            IsOutOfBound(s_CurrWindSize);
        }

        private static void IsOutOfBound(Size s_WindSize)
        {
            Point p_NextPos = new Point();

            p_NextPos.X = p_NextPoint.X + s_WindSize.Width;
            p_NextPos.Y = p_NextPoint.Y + s_WindSize.Height;

            // Only the far edges are tested; e.g. from (900,800) with size 400x300 the next point
            // is (950,850) and the bottom reaches 1150 > 1026, so the position resets.
            if ((p_NextPos.X > re_BufScreen.Width) || (p_NextPos.Y > re_BufScreen.Height))
            {
                SetFormPosition(GetCurrentFormNumber());
            }
        }

        private static void SetFormPosition(int position)
        {
            switch (position)
            {
                case 0:
                    p_NextPoint.X = 0;
                    p_NextPoint.Y = 0;
                    break;

                case 1:
                    p_NextPoint.X = 50;
                    p_NextPoint.Y = 0;
                    break;

                case 2:
                    p_NextPoint.X = 100;
                    p_NextPoint.Y = 0;
                    break;

                case 3:
                    p_NextPoint.X = 150;
                    p_NextPoint.Y = 0;
                    break;
            }
        }

        private static int GetCurrentFormNumber()
        {
            int iCurrFormNumber = 0;
            iCurrFormNumber = m_FormStartPosition;

            // Cycles 0,1,2,3,0..., so successive resets land at X 0, 50, 100, 150 and back.
            if (m_FormStartPosition == 3)
            {
                m_FormStartPosition = 0;
            }
            else
            {
                m_FormStartPosition ++;
            }
            return iCurrFormNumber;
        }
    }
}
