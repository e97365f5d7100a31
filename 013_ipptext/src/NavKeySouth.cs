using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;


namespace ipptext
{
	/// <summary>
	/// Summary description for NavKeySouth.
	/// </summary>
	public class NavKeySouth : ipptext.IBaseControl
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NavKeySouth()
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
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
        }

		#endregion

		#region Drawing

		//---------------------------------------------------------------------
		// Enumerations
		//---------------------------------------------------------------------
		private enum EImageIndices
		{
			IMAGE_NORMAL_INACTIVE,
			IMAGE_DOWN_INACTIVE
		}

		//---------------------------------------------------------------------
		// Members
		//---------------------------------------------------------------------
		static private Image[] mImages = new Image[2];	

		//---------------------------------------------------------------------
		// Operations
		//---------------------------------------------------------------------
        private void CustomInitialize()
		{
            // Shared static pictures. The up picture sets the extents first.
            LoadBitmap("ipptext.ipptimg", "navsouth_up.png", ref mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE], true );
            LoadBitmap("ipptext.ipptimg", "navsouth_down.png", ref mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE], false );

            // Load mask and create region relative to sizing

            Image maskImage = null;
            // The mask is a local that starts at null, so it is loaded on every construction, and
            // its true flag sets the final extents. The resource must exist, since a null mask
            // makes the Bitmap constructor below throw.
            LoadBitmap("ipptext.ipptimg", "navsouth_mask.png", ref maskImage, true );

			// Magenta pixels of the mask are cut out of the control's shape. The copy gives
			// CreateRegion a Bitmap to read pixels from.
			this.Region = IBaseControl.CreateRegion( new Bitmap(maskImage), Color.Magenta );
            // The region is built from rectangles and keeps no reference to the mask, so the mask
            // can be released here.
            maskImage.Dispose();

		}
		/// <summary>
		/// Called whenever the control is to draw itself in the unfocused state.
		/// </summary>
		/// <param name="eArgs">Contains drawing information.</param>
        public override bool OnDrawUnfocused( PaintEventArgs eArgs )
        {
            TextureBrush brush = null;

            // The texture is the client-sized top-left part of the picture, tiled from the
            // control's origin, so the fill shows matching pixels while the region keeps keyed-out
            // parts undrawn.
            brush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE], this.ClientRectangle);
            
            eArgs.Graphics.SetClip(eArgs.ClipRectangle, System.Drawing.Drawing2D.CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(brush, eArgs.ClipRectangle);
			brush.Dispose();

            return true;
        }

      	/// <summary>
		/// Called whenever the control is to draw itself in the focused state.
		/// </summary>
		/// <param name="eArgs">Contains drawing information.</param>
		public override bool OnDrawFocused(PaintEventArgs eArgs )
		{
			return false;
		}

		/// <summary>
		/// Called whenever the control is to draw itself in the pressed state.
		/// </summary>
		/// <param name="eArgs">Contains drawing information.</param>
		public override bool OnDrawPressed(PaintEventArgs eArgs )
		{
            TextureBrush brush = null;

            // Pressed picture drawn the same way, aligned with the unfocused one.
            brush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE], this.ClientRectangle);
			
            eArgs.Graphics.SetClip(eArgs.ClipRectangle, System.Drawing.Drawing2D.CombineMode.Intersect);
            eArgs.Graphics.FillRectangle(brush, eArgs.ClipRectangle);
            brush.Dispose();

            return true;
		}

		#endregion
    }
}
