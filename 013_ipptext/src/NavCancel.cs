using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ipptext
{
	/// <summary>
	/// Navigation cancel button.
	/// </summary>
	public class NavCancel : IBaseControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Each value is an index into mImages, so the array length must equal the number of
		/// values, two here.
		/// </summary>
		private enum EImageIndices
		{
			IMAGE_NORMAL_INACTIVE,
			IMAGE_DOWN_INACTIVE
		};
		/// <summary>
		/// Static, so every instance of this class draws from this one shared pair of images.
		/// </summary>
		private static Image [] mImages = new Image [2];
		#region Methods

		/// <summary>
		/// Constructor
		/// </summary>
		public NavCancel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			CustomInitialize();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			// 
			// NavCancel
			// 
			this.components = new System.ComponentModel.Container();

		}
		#endregion

		#region "Custom" regions of code

		/// <summary>
		/// Set up button look n feel.
		/// </summary>
		private void CustomInitialize()
		{
			LoadBitmap("ipptext.ipptimg", "navcancel_up.png", ref mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE], true);
			LoadBitmap("ipptext.ipptimg", "navcancel_down.png", ref mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE], false);

			// Non-rectangular shape, we use an image mask for sure shape.
			Image Img = null;
			// The mask is a separate image from the two drawn ones and is used only to build the
			// region.
			LoadBitmap("ipptext.ipptimg", "navcancel_mask.png", ref Img, true);
			// Magenta is passed to CreateRegion as the mask's key colour. The Bitmap here is a new
			// copy of Img.
			Region = CreateRegion(new Bitmap(Img), Color.Magenta);
			// Img must be non-null after LoadBitmap, since both the Bitmap copy and this Dispose
			// use it. It must not be used after this line.
			Img.Dispose();
		}

		// Always draw the image because we have a transparency.
		public override bool OnDrawUnfocused(PaintEventArgs eArgs)
		{
			TextureBrush TexB = default(TextureBrush);
			// The brush takes the image area under ClientRectangle, which starts at 0,0, so
			// control and image pixels line up for any clip area.
			TexB = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE],  ClientRectangle);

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
			TexB = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE], ClientRectangle);

			eArgs.Graphics.SetClip(eArgs.ClipRectangle, CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(TexB, eArgs.ClipRectangle);
			TexB.Dispose();

			return true;
		}

		#endregion // Custom regions
	}
}
