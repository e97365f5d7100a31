using System;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace UMA
{
    /// <summary>
    /// For compatibility issue with Windows XP
    /// These constant values can be raised or lowered to make buttons and labels appear a little larger or smaller 
    /// </summary>
    class CLayoutManager
    {
        public const int MARGIN = 5;
        public const int PADDING_BUTTON = 8;
        public const int PADDING_LABEL = 4;

        /// <summary>
        /// Width needed to show the text on one line, plus the control's own padding.
        /// </summary>
        private static int CalculateWidth(Control ctrl)
        {
            // Exact type match, so a class derived from Button gets no PADDING_BUTTON.
            if (ctrl.GetType() == typeof(Button))
            {
                //Use MeasureText to get the width of the string.
                Size textSize = TextRenderer.MeasureText(ctrl.Text, ctrl.Font);
                return textSize.Width + ctrl.Padding.Horizontal + PADDING_BUTTON;
            }
            return TextRenderer.MeasureText(ctrl.Text, ctrl.Font).Width + ctrl.Padding.Horizontal;
        }

        private static int CalculateHeight(Control ctrl)
        {
            Size textSize = TextRenderer.MeasureText(ctrl.Text, ctrl.Font);
            
            //Calculate actual lines
            int numberOfLine = 1;
            // Simulates word wrap at spaces to count lines; a single word wider than the control
            // still counts as one line.
            if (textSize.Width > ctrl.ClientRectangle.Width)
            {
                string[] words = ctrl.Text.Split(' ');
                StringBuilder sb = new StringBuilder(words[0]);
                for (int i = 1; i < words.Length; ++i)
                {
                    sb.Append(" " + words[i]);
                    if (TextRenderer.MeasureText(sb.ToString(), ctrl.Font).Width > ctrl.ClientRectangle.Width)
                    {
                        sb.Remove(0, sb.Length);
                        sb.Append(words[i]);
                        ++numberOfLine;
                    }
                }
            }
            // e.g. text 14 high that wraps to 3 lines with zero padding gives 14*3+0+4 = 46.
            return textSize.Height * numberOfLine + ctrl.Padding.Vertical + PADDING_LABEL;
        }

        /// <summary>
        /// Set the width of controls to the maximum width of them
        /// Parameters: checking controls
        /// </summary>
        public static void SetWidth(params Control[] controls)
        {
            // Starting from the first control's current width means the result never shrinks it;
            // an empty array throws.
            int maxWidth = controls[0].Width;
            foreach (Control ctrl in controls)
            {
                maxWidth = Math.Max(maxWidth, CalculateWidth(ctrl));
            }

            // Set the maximum width to all controls
            if (controls[0].MaximumSize.Width > 0)
            {
                // A MaximumSize width of 0 means no cap, and only the first control's limit
                // applies to all of them.
                if (maxWidth > controls[0].MaximumSize.Width)
                {
                    maxWidth = controls[0].MaximumSize.Width;
                }
            }
            foreach (Control ctrl in controls)
            {
                ctrl.Width = maxWidth;
            }
        }

        /// <summary>
        /// Set the height of controls to the maximum height of them
        /// </summary>
        public static void SetHeight(params Control[] controls)
        {
            // Same rules as SetWidth: never below the first control's height, capped only by its
            // MaximumSize height.
            int maxHeight = controls[0].Height;
            foreach (Control ctrl in controls)
            {
                maxHeight = Math.Max(maxHeight, CalculateHeight(ctrl));
            }

            // Set the maximum height to all controls
            if (controls[0].MaximumSize.Height > 0)
            {
                if (maxHeight > controls[0].MaximumSize.Height)
                {
                    maxHeight = controls[0].MaximumSize.Height;
                }
            }
            foreach (Control ctrl in controls)
            {
                ctrl.Height = maxHeight;
            }
        }

        /// <summary>
        /// Center distribution of the horizontal controls
        /// </summary>
        public static void SetCenter(Control container, params Control[] controls)
        {
            int totalWidth = controls[0].Width;
            if (controls.Length > 1)
            {
                for (int i = 1; i < controls.Length; ++i)
                {
                    totalWidth += MARGIN + controls[i].Width;
                }
            }
            // e.g. a container 300 wide with two buttons 75 wide: total 75+5+75 = 155, lefts 72
            // and 152. A total wider than the container gives a negative left.
            int left = (container.Width - totalWidth) / 2;
            foreach (Control ctrl in controls)
            {
                ctrl.Left = left;
                left += MARGIN + ctrl.Width;
            }
        }

        /// <summary>
        /// Layout horizontal sequence controls
        /// </summary>
        public static void FlowLayout(params Control[] controls)
        {
            // Every control follows from the first one's Left; each is widened to fit its text but
            // never narrowed.
            int left = controls[0].Left;
            foreach (Control ctrl in controls)
            {
                ctrl.Left = left;
                SetWidth(ctrl);
                left += ctrl.Width + MARGIN;
            }
        }

        /// <summary>
        /// Indexed [row, column]. Each column is set to its widest member, and columns start at
        /// controls[0,0].Left, 5 apart.
        /// </summary>
        public static void GridLayout(Control[,] controls)
        {
            Control[] col = new Control[controls.GetLength(0)];
            int left = controls[0, 0].Left;
            for (int c = 0; c < controls.GetLength(1); ++c)
            {
                for (int r = 0; r < controls.GetLength(0); ++r)
                {
                    // col is reused for every column; each pass overwrites all rows.
                    col[r] = controls[r, c];
                    controls[r, c].Left = left;
                }
                SetWidth(col);
                left += col[0].Width + MARGIN;
            }
        }
    }
}
