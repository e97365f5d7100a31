using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CA.CallControl
{
    internal partial class CClsCallControl
    {
        /// <summary>
        /// Shows the bitmap held in the picture box's Tag scaled to fit the box with its proportions kept and
        /// centred; the original bitmap stays in Tag so the box can be fitted again after a resize.
        /// </summary>
        public void HandleFitToWindow(PictureBox pictureBox)
        {
            Image source = pictureBox.Tag as Image;
            if (source == null || pictureBox.Width <= 0 || pictureBox.Height <= 0)
            {
                return;
            }

            double scale = Math.Min((double)pictureBox.Width / source.Width, (double)pictureBox.Height / source.Height);
            int width = Math.Max(1, (int)(source.Width * scale));
            int height = Math.Max(1, (int)(source.Height * scale));

            Bitmap fitted = new Bitmap(pictureBox.Width, pictureBox.Height);
            using (Graphics g = Graphics.FromImage(fitted))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(source, (pictureBox.Width - width) / 2, (pictureBox.Height - height) / 2, width, height);
            }

            pictureBox.SizeMode = PictureBoxSizeMode.Normal;
            pictureBox.Image = fitted;
        }
    }
}
