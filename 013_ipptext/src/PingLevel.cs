/*
 * Shows one of six images, picked by CurrentLevel, in a control of fixed size. The constructor
 * first sets the paint styles and then loads the images. Sizing the control to the first image
 * fixes mControlWidth and mControlHeight, and the region is built from those values. The image
 * array is static, so every instance draws from the same images, and each slot is fetched from
 * resources only while it is still null. OnPaint snaps the control back to the stored size on
 * every paint and then fills the clip area with the image for the current level.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace ipptext
{
	/// <summary>
	/// Summary description for PingLevel.
	/// </summary>
	public class PingLevel : System.Windows.Forms.Control
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PingLevel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            EnableCustomStyle();
            CustomInitialize();
		}

		#region Clean up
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
		#endregion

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
        /// <summary>
        /// These 32 by 32 defaults apply only until a LoadBitmap call with in_setExtents set to
        /// true replaces them with the image's size.
        /// </summary>
        protected int mControlWidth = 32;
        protected int mControlHeight = 32;
        /// <summary>
        /// Starts at LEVEL_0, the enum's default value, so it needs no explicit initialization.
        /// </summary>
        private ELevel mLevelState;
        /// <summary>
        /// Indexed by the ELevel value, so the enum order must match the load order in
        /// CustomInitialize.
        /// </summary>
        static private Image[] mImages = new Image[6];
        public enum ELevel
        {
            LEVEL_0,
            LEVEL_1,
            LEVEL_2,
            LEVEL_3,
            LEVEL_4,
            LEVEL_5
        }

		protected override void OnPaint(PaintEventArgs eArgs)
		{
            // Resetting the size here undoes any outside resize, and it also applies a later
            // SetExtents call.
            this.Width = mControlWidth;
            this.Height = mControlHeight;

            base.OnPaint(eArgs);

            TextureBrush brush = null;

            // The brush is anchored to ClientRectangle, so the image stays aligned to the
            // control's origin whatever part of the control the clip covers.
            brush = new TextureBrush(mImages[(int)mLevelState], this.ClientRectangle);
            eArgs.Graphics.SetClip(eArgs.ClipRectangle, System.Drawing.Drawing2D.CombineMode.Intersect);
            eArgs.Graphics.FillRectangle(brush, eArgs.ClipRectangle);
            brush.Dispose();
		}


        public ELevel CurrentLevel
        {
            get { return mLevelState; }
            set 
            {
                // Invalidate and Update run only on a real change; Update repaints at once instead
                // of waiting for the message loop.
                ELevel prevLevel = mLevelState;
                mLevelState = value;
                if(mLevelState != prevLevel)
                {
                    Invalidate();
                    Update();
                }
            }
        }

        private void EnableCustomStyle()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            // Image cursor only, no resize
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.FixedHeight, true);
            this.SetStyle(ControlStyles.FixedWidth, true);


        }

		/// <summary>
		/// Only stores the size: the next OnPaint applies it, and the region set in
		/// CustomInitialize keeps its old size.
		/// </summary>
		protected void SetExtents( int in_width, int in_height )
		{
			mControlWidth = in_width;
			mControlHeight = in_height;
		}

        private void CustomInitialize()
        {

                // Only the level-0 image sets the extents, so every level is drawn at that image's
                // size.
                LoadBitmap("ipptext.ipptimg", "ping_level0.png", ref mImages[(int)ELevel.LEVEL_0], true );
                LoadBitmap("ipptext.ipptimg", "ping_level1.png", ref mImages[(int)ELevel.LEVEL_1], false );
                LoadBitmap("ipptext.ipptimg", "ping_level2.png", ref mImages[(int)ELevel.LEVEL_2], false );
                LoadBitmap("ipptext.ipptimg", "ping_level3.png", ref mImages[(int)ELevel.LEVEL_3], false );
                LoadBitmap("ipptext.ipptimg", "ping_level4.png", ref mImages[(int)ELevel.LEVEL_4], false );
                LoadBitmap("ipptext.ipptimg", "ping_level5.png", ref mImages[(int)ELevel.LEVEL_5], false );


            // Set the region to be displayed
	        System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();

	        // Create a rectangular region based on control size, no transparency required
			p.AddRectangle( new Rectangle( 0,0, mControlWidth, mControlHeight ) );
			Region = new Region(p);

        }

        public static Region CreateRegion(Bitmap in_image, Color in_colorKey)
        {
            // The key is rebuilt from RGB alone with full alpha, so a pixel matches it only if it
            // is fully opaque with the same RGB.
            Color imageKey = Color.FromArgb(in_colorKey.R, in_colorKey.G, in_colorKey.B);

            Region    curRegion = new Region();

            curRegion.MakeEmpty();

            Rectangle rectLine = new Rectangle(0, 0, 0, 0);

            Color imageColor;

            bool    lineStart = false;

	        // Each row is scanned left to right, and each run of non-key pixels becomes a
	        // rectangle one pixel high. For a row K A A K A, where K is the key, this gives
	        // (1,y,2,1) and (4,y,1,1).
	        for (int yy = 0; yy < in_image.Height; yy++)
	        {
		        for (int xx = 0; xx < in_image.Width; xx++)
		        {
                    imageColor = in_image.GetPixel(xx, yy);

			        if (!lineStart)
			        {
				        if (imageColor != imageKey)
				        {
					        lineStart = true;

					        rectLine.X		= xx;
					        rectLine.Y		= yy;
					        rectLine.Height = 1;
				        }
			        }
			        else
			        {
				        if (imageColor == imageKey)
				        {
					        lineStart = false;

					        rectLine.Width = xx - rectLine.X;
					        curRegion.Union(rectLine);
				        }
			        }
		        }

		        // A run that reaches the right edge has no key pixel to end it, so it is closed
		        // here with width Width minus X.
		        if (lineStart)
		        {
			        lineStart = false;

			        rectLine.Width = in_image.Width - rectLine.X;
			        curRegion.Union(rectLine);
		        }

	        }

	        return curRegion;
        }
        public bool LoadBitmap(string in_resourceBase, string in_resourceName, ref Image inout_image, bool in_setExtents)
        {
            ResourceManager rm = new ResourceManager(in_resourceBase, this.GetType().Assembly);

            // An image already cached in the static array is reused, and the resource is not read
            // again.
            if(inout_image == null)
            {
                inout_image = (Image)rm.GetObject(in_resourceName);
            }

            // get bitmap
            if(inout_image == null)
            {
                // On a missing resource the method returns false and leaves the extents unchanged.
                return false;
            }

            if(in_setExtents == true)
            {
                mControlWidth = inout_image.Width;
                mControlHeight = inout_image.Height;
            }

            return (true);
        }

		/// <summary>
		/// Determines whether the specified key is a regular input key or a special 
		/// key that requires preprocessing.
		/// </summary>
		/// <returns>
		/// true if the specified key is a regular input key; otherwise, false.
		/// </returns>
		protected override bool IsInputKey(Keys keyData)
		{
            // Arrow keys count as input keys, so they reach this control's key events and are not
            // used to move focus.
            switch(keyData)
            {
                case Keys.Up:		return true;
                case Keys.Down:		return true;
                case Keys.Left:		return true;
                case Keys.Right:	return true;
                default:			return false;
              
            }
		}
		#endregion

    }
}
