/*
 * Draws a round button whose look depends on both its press state and its LedColor, choosing among
 * six embedded PNG images: three LED colors at rest and the same three pressed. The constructor
 * sets up the designer container, loads all six images into a static array shared by every
 * instance, and then cuts the window outline from a mask image. Each paint override picks an image
 * through a switch on LedColor, builds a TextureBrush from it, narrows the clip to the repaint
 * rectangle and fills that area.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace ipptext {
	/// <summary>
	/// Summary description for RoundButtonEx.
	/// </summary>
	public class RoundButtonEx : IBaseControl {

		#region Variables

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		//---------
		// Images
		//---------
		private enum EImageIndices {
			IMAGE_NORMAL_INACTIVE = 0,
			IMAGE_NORMAL_GREEN    = 1,
			IMAGE_NORMAL_RED      = 2,
			IMAGE_DOWN_INACTIVE   = 3,
			IMAGE_DOWN_GREEN      = 4,
			IMAGE_DOWN_RED        = 5
		}
		/// <summary>
		/// Resting images sit at indices 0 to 2 and pressed images at 3 to 5, each group in the
		/// order inactive, green, red, as EImageIndices defines.
		/// </summary>
		private static Image[] mImages = new Image[6];

		#endregion
		#region Construction and Destruction

		public RoundButtonEx() {
			InitializeComponent();
			CustomInitialize();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(disposing) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		#endregion Component Designer generated code

		private void CustomInitialize () {

			//
			// Bitmaps
			//
			LoadBitmap("ipptext.ipptimg", "round_up_inactive.png",	ref mImages[(int) EImageIndices.IMAGE_NORMAL_INACTIVE], true);
			LoadBitmap("ipptext.ipptimg", "round_up_green.png",		ref mImages[(int) EImageIndices.IMAGE_NORMAL_GREEN],    false);
			LoadBitmap("ipptext.ipptimg", "round_up_red.png",		ref mImages[(int) EImageIndices.IMAGE_NORMAL_RED],      false);
			LoadBitmap("ipptext.ipptimg", "round_down_inactive.png",ref mImages[(int) EImageIndices.IMAGE_DOWN_INACTIVE],   false);
			LoadBitmap("ipptext.ipptimg", "round_down_green.png",	ref mImages[(int) EImageIndices.IMAGE_DOWN_GREEN],      false);
			LoadBitmap("ipptext.ipptimg", "round_down_red.png",		ref mImages[(int) EImageIndices.IMAGE_DOWN_RED],        false);
			
			//
			// Region
			//
			Image maskImage = null;
			LoadBitmap("ipptext.ipptimg", "round_mask.png",	ref maskImage, true);
			// A Bitmap copy of the mask goes to CreateRegion with Magenta as its color argument,
			// so the mask image can be disposed just after.
			Region = CreateRegion(new Bitmap(maskImage), Color.Magenta);
            maskImage.Dispose();
		}
		#endregion Construction and Destruction


		#region Public Section

		public override bool OnDrawUnfocused(PaintEventArgs eArgs) {
			TextureBrush textureBrush = null;

			// LedColor picks one of the three resting images; any other value falls to the default
			// case and draws the inactive image, so a new LED color needs its own image slot and
			// case here to look different.
			switch (LedColor) {
				case ELedColors.LED_INACTIVE:
					textureBrush = new TextureBrush(mImages[(int) EImageIndices.IMAGE_NORMAL_INACTIVE], this.ClientRectangle);
					break;
				
				case ELedColors.LED_GREEN:
					textureBrush = new TextureBrush(mImages[(int) EImageIndices.IMAGE_NORMAL_GREEN], this.ClientRectangle);
					break;

				case ELedColors.LED_RED:
					textureBrush = new TextureBrush(mImages[(int) EImageIndices.IMAGE_NORMAL_RED], this.ClientRectangle);
					break;

				default:
					textureBrush = new TextureBrush(mImages[(int) EImageIndices.IMAGE_NORMAL_INACTIVE], this.ClientRectangle);
					break;
			}
			
			eArgs.Graphics.SetClip(eArgs.ClipRectangle, CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(textureBrush, eArgs.ClipRectangle);

			// A fresh brush is made and disposed on every paint, while the images it wraps stay in
			// the static array.
			textureBrush.Dispose();

			return true;
		}

		/// <summary>
		/// Returns false and draws nothing; this control has no focused image.
		/// </summary>
		public override bool OnDrawFocused(PaintEventArgs eArgs) {
			return false;
		}

		public override bool OnDrawPressed(PaintEventArgs eArgs) {
			TextureBrush textureBrush = null;

			// Same choice as the resting switch but from the pressed group, for example LED_GREEN
			// picks index 4 instead of 1.
			switch (LedColor) {
				case ELedColors.LED_INACTIVE:
					textureBrush = new TextureBrush(mImages[(int) EImageIndices.IMAGE_DOWN_INACTIVE], this.ClientRectangle);
					break;
				
				case ELedColors.LED_GREEN:
					textureBrush = new TextureBrush(mImages[(int) EImageIndices.IMAGE_DOWN_GREEN], this.ClientRectangle);
					break;

				case ELedColors.LED_RED:
					textureBrush = new TextureBrush(mImages[(int) EImageIndices.IMAGE_DOWN_RED], this.ClientRectangle);
					break;

				default:
					textureBrush = new TextureBrush(mImages[(int) EImageIndices.IMAGE_DOWN_INACTIVE], this.ClientRectangle);
					break;
			}
			
			eArgs.Graphics.SetClip(eArgs.ClipRectangle, CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(textureBrush, eArgs.ClipRectangle);

			textureBrush.Dispose();

			return true;
		}


		#endregion
	}
}
