using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace WindowUtility
{
    /// <summary>
    /// The 24x6 character display of the WPF window, one TextBlock per cell in a panel laid out as
    /// 24 columns by 6 rows. It does the jobs of ipptext.LcdMatrix under the window's names:
    /// SetText = SetString (wraps to column 0 of the next rows), Clear(row) = ClearMatrixLine,
    /// Clear(col, row, len) = PartialClearness (wraps), ClearAll = ClearMatrix, Blink(col, row, len)
    /// and Blink(row) = SetBlink and SetLineBlink, BlinkStop() and BlinkStop(row) = StopBlink and
    /// StopLineBlink; SetLable sets a flexible key's label as LineKeyTag.Label does.
    /// </summary>
    public class LcdDisplay
    {
        public const int COLUMNS = 24;
        public const int ROWS = 6;
        private const int BLINK_INTERVAL = 500;

        private readonly TextBlock[,] mCells = new TextBlock[COLUMNS, ROWS];
        private readonly char[,] mGrid = new char[COLUMNS, ROWS];
        private readonly bool[,] mReverse = new bool[COLUMNS, ROWS];
        private readonly bool[,] mBlink = new bool[COLUMNS, ROWS];
        private readonly bool[] mLineBlink = new bool[ROWS];
        private readonly ContentControl[] mLabels;
        private readonly CLcdCapture mCapture;
        private readonly DispatcherTimer mTimerBlink;
        private readonly Brush mForeground = new SolidColorBrush(Color.FromRgb(36, 57, 36));
        private readonly Brush mBackground = Brushes.PaleGreen;
        private bool mBlinkActive;

        public LcdDisplay(Panel in_panel, ContentControl[] in_labels, CLcdCapture in_capture)
        {
            mLabels = in_labels;
            mCapture = in_capture;
            in_panel.Background = mBackground;
            for (int iy = 0; iy < ROWS; iy++)
            {
                for (int ix = 0; ix < COLUMNS; ix++)
                {
                    TextBlock cell = new TextBlock();
                    cell.FontFamily = new FontFamily("Courier New");
                    in_panel.Children.Add(cell);
                    mCells[ix, iy] = cell;
                    mGrid[ix, iy] = ' ';
                    Draw(ix, iy);
                }
            }
            mTimerBlink = new DispatcherTimer();
            mTimerBlink.Interval = TimeSpan.FromMilliseconds(BLINK_INTERVAL);
            mTimerBlink.Tick += new EventHandler(PerformBlink);
        }

        public void SetText(string in_text, int in_col, int in_row)
        {
            if (in_col < 0 || in_col >= COLUMNS || in_row < 0 || in_row >= ROWS)
                return;
            for (int i = 0; i < in_text.Length; i++)
            {
                if (!Put(in_text[i], in_row * COLUMNS + in_col + i, false))
                    break;
            }
        }

        /// <summary>
        /// Text decoded as ASCII, with its raw bytes: bytes above 127 are shown from the display
        /// character set.
        /// </summary>
        public void SetText(string in_text, int in_col, int in_row, byte[] in_raw)
        {
            StringBuilder text = new StringBuilder(in_text);
            for (int i = 0; i < text.Length && i < in_raw.Length; i++)
            {
                if (in_raw[i] > 127)
                    text[i] = mCapture.SPCharToUnicode(in_raw[i])[0];
            }
            SetText(text.ToString(), in_col, in_row);
        }

        /// <summary>
        /// One character, reversed (light on dark) when in_reverse is set.
        /// </summary>
        public void SetText(byte in_char, int in_col, int in_row, bool in_reverse)
        {
            if (in_col < 0 || in_col >= COLUMNS || in_row < 0 || in_row >= ROWS)
                return;
            Put(mCapture.SPCharToUnicode(in_char)[0], in_row * COLUMNS + in_col, in_reverse);
        }

        public void Clear(int in_row, bool in_update)
        {
            if (in_row < 0 || in_row >= ROWS)
                return;
            Clear(0, in_row, COLUMNS, in_update);
        }

        public void Clear(int in_col, int in_row, int in_len, bool in_update)
        {
            if (in_col < 0 || in_col >= COLUMNS || in_row < 0 || in_row >= ROWS)
                return;
            for (int i = 0; i < in_len; i++)
            {
                if (!Put(' ', in_row * COLUMNS + in_col + i, false))
                    break;
            }
        }

        public void ClearAll()
        {
            for (int iy = 0; iy < ROWS; iy++)
                Clear(iy, false);
        }

        public void Blink(int in_col, int in_row, int in_len)
        {
            if (!mTimerBlink.Dispatcher.CheckAccess())
            {
                mTimerBlink.Dispatcher.BeginInvoke(new Action(() => Blink(in_col, in_row, in_len)));
                return;
            }
            if (in_col < 0 || in_col >= COLUMNS || in_row < 0 || in_row >= ROWS)
                return;
            // The blink length is clipped at the end of the row.
            for (int ix = in_col; ix < in_col + in_len && ix < COLUMNS; ix++)
                mBlink[ix, in_row] = true;
            // The phase restarts in the visible state.
            mBlinkActive = false;
            mTimerBlink.Start();
        }

        public void Blink(int in_row)
        {
            if (!mTimerBlink.Dispatcher.CheckAccess())
            {
                mTimerBlink.Dispatcher.BeginInvoke(new Action(() => Blink(in_row)));
                return;
            }
            if (in_row < 0 || in_row >= ROWS)
                return;
            mLineBlink[in_row] = true;
            Blink(0, in_row, COLUMNS);
        }

        public void BlinkStop()
        {
            if (!mTimerBlink.Dispatcher.CheckAccess())
            {
                mTimerBlink.Dispatcher.BeginInvoke(new Action(() => BlinkStop()));
                return;
            }
            for (int iy = 0; iy < ROWS; iy++)
                StopRow(iy);
            mTimerBlink.Stop();
            mBlinkActive = false;
        }

        public void BlinkStop(int in_row)
        {
            if (!mTimerBlink.Dispatcher.CheckAccess())
            {
                mTimerBlink.Dispatcher.BeginInvoke(new Action(() => BlinkStop(in_row)));
                return;
            }
            if (in_row < 0 || in_row >= ROWS)
                return;
            StopRow(in_row);
            // The timer stops only when no cell blinks any more.
            foreach (bool blink in mBlink)
            {
                if (blink)
                    return;
            }
            mTimerBlink.Stop();
            mBlinkActive = false;
        }

        /// <summary>
        /// Label of flexible key in_no of the key sheet (page 0, the only one). Labels longer than
        /// 8 characters show their first 7 and "...", with the whole text as tooltip; an empty
        /// label gives the key back its own tooltip.
        /// </summary>
        public void SetLable(int in_page, int in_no, string in_text)
        {
            if (in_page != 0 || in_no < 0 || in_no >= mLabels.Length)
                return;
            mLabels[in_no].Content = in_text.Length > 8 ? in_text.Substring(0, 7) + "..." : in_text;
            if (in_text.Length > 0)
                mLabels[in_no].ToolTip = in_text;
            else
                mLabels[in_no].ClearValue(FrameworkElement.ToolTipProperty);
        }

        private bool Put(char in_char, int in_pos, bool in_reverse)
        {
            if (in_pos >= COLUMNS * ROWS)
                return false;
            int ix = in_pos % COLUMNS;
            int iy = in_pos / COLUMNS;
            mGrid[ix, iy] = in_char == '\0' ? ' ' : in_char;
            mReverse[ix, iy] = in_reverse;
            Draw(ix, iy);
            return true;
        }

        private void StopRow(int in_row)
        {
            mLineBlink[in_row] = false;
            for (int ix = 0; ix < COLUMNS; ix++)
            {
                mBlink[ix, in_row] = false;
                Draw(ix, in_row);
            }
        }

        private void PerformBlink(object sender, EventArgs e)
        {
            mBlinkActive = !mBlinkActive;
            for (int iy = 0; iy < ROWS; iy++)
            {
                for (int ix = 0; ix < COLUMNS; ix++)
                {
                    if (mBlink[ix, iy])
                        Draw(ix, iy);
                }
            }
        }

        /// <summary>
        /// In the blink phase a blinking character is hidden and a blinking blank shows the cursor
        /// block (not in whole-line blinks), as in LcdMatrix.
        /// </summary>
        private void Draw(int ix, int iy)
        {
            char show = mGrid[ix, iy];
            if (mBlink[ix, iy] && mBlinkActive)
                show = (show != ' ' || mLineBlink[iy]) ? ' ' : CLcdCapture.BLOCK;
            mCells[ix, iy].Text = show.ToString();
            mCells[ix, iy].Foreground = mReverse[ix, iy] ? mBackground : mForeground;
            mCells[ix, iy].Background = mReverse[ix, iy] ? mForeground : null;
        }
    }
}
