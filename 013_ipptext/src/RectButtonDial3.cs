using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;


namespace ipptext
{
    /// <summary>
    /// Summary description for RectButtonDial3.
    /// </summary>
    public class RectButtonDial3 : ipptext.IBaseControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public RectButtonDial3()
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
            this.components = new System.ComponentModel.Container();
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
            // The array is static, so every instance shares these two pictures. Only the normal
            // picture is loaded with true. The region below reads mControlWidth and
            // mControlHeight, so both loads must come before it.
            LoadBitmap("ipptext.ipptimg", "but_dial3u.png", ref mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE], true );
            LoadBitmap("ipptext.ipptimg", "but_dial3d.png", ref mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE], false );

            // Set the region to be displayed
	        System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();

	        // Create a rectangular region based on control size, no transparency required
			p.AddRectangle( new Rectangle( 0,0, mControlWidth, mControlHeight ) );
			// The region covers the whole control rectangle, so no colour key is cut out of the
			// button shape.
			Region = new Region(p);
        }
		/// <summary>
		/// Called whenever the control is to draw itself in the unfocused state.
		/// </summary>
		/// <param name="eArgs">Contains drawing information.</param>
		public override bool OnDrawUnfocused( PaintEventArgs eArgs )
		{
			TextureBrush brush = null;

            // The brush texture is the part of the picture under the client rectangle, tiled from
            // the control's origin, so filling any sub-rectangle shows the matching pixels. With a
            // clip rectangle at (10,5) of size 8x8, picture pixels 10..17 across and 5..12 down
            // are drawn.
            brush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE], this.ClientRectangle);
			// Intersecting keeps drawing inside both the existing clip and the invalidated area,
			// so a partial repaint only redraws the damaged pixels.
			eArgs.Graphics.SetClip(eArgs.ClipRectangle, System.Drawing.Drawing2D.CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(brush, eArgs.ClipRectangle);
			// The brush is created and released on every paint rather than kept between paints.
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

            // Same drawing as the unfocused state, but with the pressed picture. Both pictures are
            // read through the same client rectangle, so they line up pixel for pixel.
            brush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE], this.ClientRectangle);
            eArgs.Graphics.SetClip(eArgs.ClipRectangle, System.Drawing.Drawing2D.CombineMode.Intersect);
            eArgs.Graphics.FillRectangle(brush, eArgs.ClipRectangle);
            brush.Dispose();

            return true;
		}
		#endregion
    }
}
