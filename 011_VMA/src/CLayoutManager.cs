/*
 * Sizes and places WinForms controls from their measured text, so that localized labels and
 * buttons fit. SetWidth and SetHeight give a group one common size: the largest of the first
 * control's current size and each control's text size. FlowLayout, GridLayout and SetCenter
 * arrange controls left to right with MARGIN pixels between them, and GridLayout calls SetWidth
 * once per column.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace VMA
{
    class CLayoutManager
    {
        /// <summary>
        /// Returns the measured text width plus horizontal padding. Only a control whose exact type
        /// is Button, not a subclass, gets 8 extra pixels.
        /// </summary>
        static private int CalculateWidth(Control ctrl)
        {            
            if(ctrl.GetType() == typeof(Button))
            {
                Size size = TextRenderer.MeasureText(ctrl.Text, ctrl.Font);
                return size.Width + ctrl.Padding.Horizontal + 8;
            }
            else
            {
                return TextRenderer.MeasureText(ctrl.Text, ctrl.Font).Width + ctrl.Padding.Horizontal;
            }
        }
        
        /// <summary>
        /// When the text is wider than the client area, words are added one at a time, and each
        /// word that overflows starts a new line. Example: a 13-pixel line height wrapped to two
        /// lines, with no padding, gives 13 × 2 + 4 = 30.
        /// </summary>
        static private int CalculateHeight(Control ctrl)
        {
            Size size = TextRenderer.MeasureText(ctrl.Text, ctrl.Font);
            int lineCount = 1;
            if(size.Width > ctrl.ClientRectangle.Width)
            {
                String[] words = ctrl.Text.Split(' ');
                StringBuilder builder = new StringBuilder(words[0]);
                for (int i = 1; i< words.Length;i++)
                {
                    builder.Append(" " + words[i]);
                    if(TextRenderer.MeasureText(builder.ToString(), ctrl.Font).Width > ctrl.ClientRectangle.Width)
                    {
                        builder.Remove(0, builder.Length);
                        builder.Append(words[i]);
                        lineCount++;
                    }
                }
            }
            return size.Height * lineCount + ctrl.Padding.Vertical + 4;
        }

        /// <summary>
        /// Needs at least one control. Widths never shrink below the first control's current width,
        /// and they are capped by its MaximumSize.Width when that is nonzero.
        /// </summary>
        static public void SetWidth(params Control[] controls)
        {
            int max = controls[0].Width;
            foreach (Control ctrl in controls)
            {
                max = Math.Max(max, CalculateWidth(ctrl));
            }
            if (controls[0].MaximumSize.Width > 0)
            {
                if(max >controls[0].MaximumSize.Width)
                {
                    max = controls[0].MaximumSize.Width;
                }
            }
            foreach (Control ctrl in controls)
            {
                ctrl.Width = max;
            }
        }

        static public void SetHeight(params Control[] controls)
        {
            int max = controls[0].Height;
            foreach (Control ctrl in controls)
            {
                max = Math.Max(max, CalculateHeight(ctrl));
            }
            if (controls[0].MaximumSize.Height > 0)
            {
                if (max > controls[0].MaximumSize.Height)
                {
                    max = controls[0].MaximumSize.Height;
                }
            }
            foreach (Control ctrl in controls)
            {
                ctrl.Height = max;
            }
        }

        /// <summary>
        /// Centres the row, with MARGIN between neighbours, in the container's Width. Example:
        /// width 317 and two 75-pixel buttons make a 155-pixel row starting at (317 - 155) / 2 =
        /// 81, with the second button at 161.
        /// </summary>
        static public void SetCenter(Control container, params Control[] controls)
        {
            int pos = controls[0].Width;
            if (controls.Length > 1)
            {
                for (int i = 1; i < controls.Length; i++)
                {
                    pos += MARGIN + controls[i].Width;
                }
            }
            pos = (container.Width - pos) / 2;
            foreach (Control ctrl in controls)
            {
                ctrl.Left = pos;
                pos += MARGIN + ctrl.Width;
            }
        }

        static public void FlowLayout(params Control[] controls)
        {
            int pos = controls[0].Left;
            foreach (Control ctrl in controls)
            {
                ctrl.Left = pos;
                SetWidth(ctrl);
                pos += ctrl.Width + MARGIN;
            }
        }

        /// <summary>
        /// The first index is the row and the second the column. Every control in a column gets the
        /// column's Left and the widest width found there, and the next column starts MARGIN pixels
        /// to its right.
        /// </summary>
        static public void GridLayout(Control[,] controls)
        {
            Control[] tmp = new Control[controls.GetLength(0)];
            int pos = controls[0, 0].Left;
            for (int j = 0; j < controls.GetLength(1); j++)
            {
                for (int i = 0; i < controls.GetLength(0); i++)
                {
                    tmp[i] = controls[i, j];
                    controls[i, j].Left = pos;
                }
                SetWidth(tmp);
                pos += tmp[0].Width + MARGIN;
            }
        }

        public const int MARGIN = 5;
        public const int PADDING_BUTTON = 8;
        public const int PADDING_LABEL = 4;

    }
}
