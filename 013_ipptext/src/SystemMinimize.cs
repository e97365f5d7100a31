/*
 * Draws a rectangular window-minimize button with three looks: resting, pointer-over and pressed,
 * each from its own embedded PNG image. The constructor creates the designer container, loads the
 * three images into a static array shared by every instance, and sets Region to a rectangle of
 * mControlWidth by mControlHeight. The base class chooses which OnDraw override to call; unlike
 * the other buttons, the focused override here paints the over image instead of returning false.
 * Every override fills only the repaint rectangle with a texture of its image and returns true.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace ipptext {
	/// <summary>
	/// Summary description for SystemMinimize.
	/// </summary>
	public class SystemMinimize : IBaseControl {

		#region Variables

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		//--------
		// Images
		//--------
		private enum EImageIndices {
			IMAGE_NORMAL_INACTIVE = 0,
			IMAGE_OVER_INACTIVE   = 1,
			IMAGE_DOWN_INACTIVE   = 2
		}
		/// <summary>
		/// Three static slots shared by all instances: resting at 0, over at 1 and pressed at 2.
		/// </summary>
		private static Image[] mImages = new Image[3];

		#endregion

		#region Construction and Destruction

		public SystemMinimize() {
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
			LoadBitmap("ipptext.ipptimg", "system_minimize_normal.png", ref mImages[(int) EImageIndices.IMAGE_NORMAL_INACTIVE], true);
			LoadBitmap("ipptext.ipptimg", "system_minimize_over.png", ref mImages[(int) EImageIndices.IMAGE_OVER_INACTIVE], false);
			LoadBitmap("ipptext.ipptimg", "system_minimize_down.png", ref mImages[(int) EImageIndices.IMAGE_DOWN_INACTIVE], false);
			
			//
			// Region
			//
			GraphicsPath path = new GraphicsPath();
			// For a 20 by 20 control the region is (0,0) to (20,20), so the whole client area
			// stays visible and clickable.
			path.AddRectangle(new Rectangle(0, 0, mControlWidth, mControlHeight));
			Region = new Region(path);
		}
		#endregion Construction and Destruction


		#region Public Section

		public override bool OnDrawUnfocused(PaintEventArgs eArgs) {
			TextureBrush textureBrush = null;

			textureBrush = new TextureBrush(mImages[(int) EImageIndices.IMAGE_NORMAL_INACTIVE], this.ClientRectangle);
			eArgs.Graphics.SetClip(eArgs.ClipRectangle, CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(textureBrush, eArgs.ClipRectangle);

			textureBrush.Dispose();

			return true;
		}

		/// <summary>
		/// Paints the over image, so this control shows a distinct look in the focused state.
		/// </summary>
		public override bool OnDrawFocused(PaintEventArgs eArgs) {
			TextureBrush textureBrush = null;

			textureBrush = new TextureBrush(mImages[(int) EImageIndices.IMAGE_OVER_INACTIVE], this.ClientRectangle);
			eArgs.Graphics.SetClip(eArgs.ClipRectangle, CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(textureBrush, eArgs.ClipRectangle);

			textureBrush.Dispose();

			return true;
		}

		public override bool OnDrawPressed(PaintEventArgs eArgs) {
			TextureBrush textureBrush = null;

			textureBrush = new TextureBrush(mImages[(int) EImageIndices.IMAGE_DOWN_INACTIVE], this.ClientRectangle);
			// Clipping to the repaint rectangle keeps the fill from drawing outside the area
			// Windows asked to refresh.
			eArgs.Graphics.SetClip(eArgs.ClipRectangle, CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(textureBrush, eArgs.ClipRectangle);

			textureBrush.Dispose();

			return true;
		}


		#endregion
	}
}
