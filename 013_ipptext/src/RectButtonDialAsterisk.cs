using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ipptext
{
	/// <summary>
	/// Dial * button
	/// </summary>
	public class RectButtonDialAsterisk : IBaseControl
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
		public RectButtonDialAsterisk()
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
			LoadBitmap("ipptext.ipptimg", "but_dialasterisku.png", ref mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE], true);
			LoadBitmap("ipptext.ipptimg", "but_dialasteriskd.png", ref mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE], false);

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
			// The brush takes the image area under ClientRectangle, which starts at 0,0. Control
			// pixel (5, 3) therefore shows image pixel (5, 3) whatever the clip area is.
			TexB = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE],  ClientRectangle);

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
			TexB = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE], ClientRectangle);

			eArgs.Graphics.SetClip(eArgs.ClipRectangle, CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(TexB, eArgs.ClipRectangle);
			TexB.Dispose();
			return true;
		}

		#endregion // Custom regions
	}
}
