/*
 * Draws a rectangular dial button from two images shared by all instances: the up image when
 * unfocused and the down image when pressed, while the focused state returns false without
 * drawing.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace ipptext
{
	public class RectButtonDial0 : IBaseControl
	{
		private enum EImageIndices
		{
			IMAGE_NORMAL_INACTIVE,
			IMAGE_DOWN_INACTIVE
		}
		
		private System.ComponentModel.Container components;
		
		/// <summary>
		/// Static, so both images are loaded into one array shared by every instance.
		/// </summary>
		private static Image[] mImages = new Image[2];
		
		public RectButtonDial0()
		{
			InitializeComponent();
			CustomInitialize();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		
		private void CustomInitialize()
		{
			LoadBitmap("ipptext.ipptimg", "but_dial0u.png", ref mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE], true);
			LoadBitmap("ipptext.ipptimg", "but_dial0d.png", ref mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE], false);
			
			System.Drawing.Drawing2D.GraphicsPath boundRgn = new System.Drawing.Drawing2D.GraphicsPath();
			// The clip region covers the full mControlWidth by mControlHeight rectangle.
			boundRgn.AddRectangle(new Rectangle(0, 0, mControlWidth, mControlHeight));
			this.Region = new Region(boundRgn);
		}

		public override bool OnDrawUnfocused(PaintEventArgs eArgs)
		{
			TextureBrush tBrush = null;
			// The brush takes the ClientRectangle portion of the image and fills only the
			// invalidated area; it is disposed after each paint.
			tBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE], ClientRectangle);
			eArgs.Graphics.SetClip(eArgs.ClipRectangle, System.Drawing.Drawing2D.CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(tBrush, eArgs.ClipRectangle);
			tBrush.Dispose();
			return true;
		}
		
		public override bool OnDrawFocused(PaintEventArgs eArgs)
		{
			return false;
		}
		
		public override bool OnDrawPressed(PaintEventArgs eArgs)
		{
			TextureBrush tBrush = null;
			tBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE], ClientRectangle);
			eArgs.Graphics.SetClip(eArgs.ClipRectangle, System.Drawing.Drawing2D.CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(tBrush, eArgs.ClipRectangle);
			tBrush.Dispose();
			return true;
		}
	}
}
