using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ipptext
{
	/// <summary>
	/// Button with LED support.
	/// </summary>
	public class RectButtonSmallRight : IBaseControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Each value is an index into mImages, so the array length must equal the number of
		/// values, six here. The three up images come first, then the three down images in the same
		/// colour order.
		/// </summary>
		private enum EImageIndices
		{
			IMAGE_NORMAL_INACTIVE,
			IMAGE_NORMAL_GREEN,
			IMAGE_NORMAL_RED,
			IMAGE_DOWN_INACTIVE,
			IMAGE_DOWN_GREEN,
			IMAGE_DOWN_RED
		};
		/// <summary>
		/// Static, so every instance of this class shares these six images.
		/// </summary>
		private static Image [] mImages = new Image [6];

		#region Methods

		/// <summary>
		/// Constructor
		/// </summary>
		public RectButtonSmallRight()
		{
			InitializeComponent();
			CustomInitialize();
		}

		/// <summary>
		/// Free and clean up any resoures.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

				// mImages is static and shared by every instance, so it is not disposed here.
			}
			base.Dispose( disposing );
		}

		#endregion // Methods

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region "Custom" regions of code

		/// <summary>
		/// Set up button look n feel.
		/// </summary>
		private void CustomInitialize()
		{
			LoadBitmap("ipptext.ipptimg", "rect_right_up_inactive.png", ref mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE], true);
			LoadBitmap("ipptext.ipptimg", "rect_right_up_green.png", ref mImages[(int)EImageIndices.IMAGE_NORMAL_GREEN], false);
			LoadBitmap("ipptext.ipptimg", "rect_right_up_red.png", ref mImages[(int)EImageIndices.IMAGE_NORMAL_RED], false);

			LoadBitmap("ipptext.ipptimg", "rect_right_down_inactive.png", ref mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE], false);
			LoadBitmap("ipptext.ipptimg", "rect_right_down_green.png", ref mImages[(int)EImageIndices.IMAGE_DOWN_GREEN], false);
			LoadBitmap("ipptext.ipptimg", "rect_right_down_red.png", ref mImages[(int)EImageIndices.IMAGE_DOWN_RED], false);

			SetButtonShape();
		}

		/// <summary>
		/// Set button shape to a rectangle of the control size.
		/// </summary>
		private void SetButtonShape()
		{
			GraphicsPath Path1 = new GraphicsPath();
			// Built once from mControlWidth and mControlHeight at construction. Later size changes
			// do not reshape the region.
			Path1.AddRectangle(new Rectangle(0,0,mControlWidth,mControlHeight));
			Region = new Region(Path1);
		}

		// Always draw the image because we have a transparency.
		public override bool OnDrawUnfocused(PaintEventArgs eArgs)
		{
			TextureBrush TexB = default(TextureBrush);
			// Any LedColor value besides the three listed falls through to the inactive image.
			switch (LedColor)
			{
				case ELedColors.LED_INACTIVE:
					// The brush takes the image area under ClientRectangle, which starts at 0,0,
					// so control and image pixels line up for any clip area.
					TexB = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE],  ClientRectangle);
					break;
				case ELedColors.LED_GREEN:
					TexB = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_GREEN],  ClientRectangle);
					break;
				case ELedColors.LED_RED:
					TexB = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_RED],  ClientRectangle);
					break;
				default:
					TexB = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE],  ClientRectangle);
					break;
			}

			// Limits painting to the invalidated area, so a partial repaint redraws only that
			// part.
			eArgs.Graphics.SetClip(eArgs.ClipRectangle, CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(TexB, eArgs.ClipRectangle);
			TexB.Dispose();
			return true;
		}

		/// <summary>
		/// No focused image is loaded, so this handler paints nothing and returns false.
		/// </summary>
		public override bool OnDrawFocused(PaintEventArgs eArgs)
		{
			return false;
		}


		/// <summary>
		/// Show pressed image.
		/// </summary>
		/// <returns></returns>
		public override bool OnDrawPressed(PaintEventArgs eArgs)
		{			
			TextureBrush TexB = default(TextureBrush);
			// Same colour mapping as the unfocused case, using the down images.
			switch (LedColor)
			{
				case ELedColors.LED_INACTIVE:
					TexB = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE], ClientRectangle);
					break;
				case ELedColors.LED_GREEN:
					TexB = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_GREEN], ClientRectangle);
					break;
				case ELedColors.LED_RED:
					TexB = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_RED], ClientRectangle);
					break;
				default:
					TexB = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE], ClientRectangle);
					break;
			}

			eArgs.Graphics.SetClip(eArgs.ClipRectangle, CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(TexB, eArgs.ClipRectangle);
			TexB.Dispose();
			return true;
		}

		#endregion // Custom regions
	}
}
