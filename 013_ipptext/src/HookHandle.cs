using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;


namespace ipptext
{
	/// <summary>
	/// Summary description for HookHandle.
	/// </summary>
	public class HookHandle : ipptext.IBaseControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public HookHandle()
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
			IMAGE_ONHOOK,
			IMAGE_OFFHOOK_UP,
			IMAGE_OFFHOOK_DOWN
		}

		//---------------------------------------------------------------------
		// Members
		//---------------------------------------------------------------------
		static private Image[]	mImages  = new Image[3];
		/// <summary>
		/// Index 0 is the on-hook shape and index 1 the off-hook shape. Both are built once and
		/// shared by every instance.
		/// </summary>
		static private Region[]	mRegions = new Region[2];	// only 2 since the down regions are the same as the up ones
        /// <summary>
        /// Starting mPrevIsOn opposite to mIsOn sends the first paint down the region-changed path,
        /// so it clips to the whole shape.
        /// </summary>
        private bool            mPrevIsOn = false;
        private bool            mIsOn = true;

		//---------------------------------------------------------------------
		// Operations
		//---------------------------------------------------------------------
		private void CustomInitialize()
		{
            LoadBitmap("ipptext.ipptimg", "handle_onhook.png", ref mImages[(int)EImageIndices.IMAGE_ONHOOK], true );
            LoadBitmap("ipptext.ipptimg", "handle_offhook_up.png", ref mImages[(int)EImageIndices.IMAGE_OFFHOOK_UP], false );
            LoadBitmap("ipptext.ipptimg", "handle_offhook_down.png", ref mImages[(int)EImageIndices.IMAGE_OFFHOOK_DOWN], false );

            // Regions are built only while the shared slot is empty, since scanning every pixel
            // with GetPixel is slow.
            if(mRegions[0] == null)
            {
                mRegions[0] = IBaseControl.CreateRegion( new Bitmap(mImages[(int)EImageIndices.IMAGE_ONHOOK]), Color.Magenta );
            }
            if( mRegions[1] == null)
            {
                mRegions[1] = IBaseControl.CreateRegion( new Bitmap(mImages[(int)EImageIndices.IMAGE_OFFHOOK_UP]), Color.Magenta );
            }

            // Each control gets its own clone, leaving the shared static region untouched.
            Region = (Region)mRegions[0].Clone();
		}
		
		public bool IsOnHook
		{
			get	{ return mIsOn; }
			set
			{
				// Assigning the current value does nothing. A change repaints at once through
				// Invalidate and Update.
				if(mIsOn != value)
				{
					mIsOn = value;

					Invalidate();
					Update();
				}
			}
		}

		/// <summary>
		/// Called whenever the control is to draw itself in the unfocused state.
		/// </summary>
		/// <param name="eArgs">Contains drawing information.</param>
		public override bool OnDrawUnfocused( PaintEventArgs eArgs )
		{
            TextureBrush brush = null;
            bool         regionChanged = false;

            if(mIsOn == true)
            {
                brush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_ONHOOK], this.ClientRectangle);
                // The region is swapped only when the state differs from the one last painted.
                if(mPrevIsOn != true)
                {
                    Region = (Region)mRegions[0].Clone();
                    mPrevIsOn = true;
                    regionChanged = true;
                }
            }
            else
            {
                brush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_OFFHOOK_UP], this.ClientRectangle);
                Region = (Region)mRegions[1].Clone();
                if(mPrevIsOn != false)
                {
                    Region = (Region)mRegions[1].Clone();
                    mPrevIsOn = false;
                    regionChanged = true;
                }
            }

            // After a shape change, the invalidated rectangle belongs to the old shape, so the
            // clip is replaced by the whole new region. Otherwise it is narrowed to the
            // invalidated area.
            if(regionChanged == true)
            {
                eArgs.Graphics.SetClip(Region, System.Drawing.Drawing2D.CombineMode.Replace);
            }
            else
            {
                eArgs.Graphics.SetClip(eArgs.ClipRectangle, System.Drawing.Drawing2D.CombineMode.Intersect);
            }

			// The whole client rectangle is filled, and the clip limits which pixels reach the
			// screen.
			eArgs.Graphics.FillRectangle(brush, this.ClientRectangle);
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
            bool         regionChanged = false;

            // The handle uses a different graphic when pressed (only for the off hook state)
            if(mIsOn == true)
            {
                // On hook there is no separate pressed picture, so the on-hook picture is drawn
                // here as well.
                brush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_ONHOOK], this.ClientRectangle);
                if(mPrevIsOn != true)
                {
                    Region = (Region)mRegions[0].Clone();
                    mPrevIsOn = true;
                    regionChanged = true;
                }
            }
            else
            {
                // Off hook uses the down picture with the up region, since the two share a shape.
                brush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_OFFHOOK_DOWN], this.ClientRectangle);
                if(mPrevIsOn != false)
                {
                    Region = (Region)mRegions[1].Clone();
                    mPrevIsOn = false;
                    regionChanged = true;
                }
            }

            if(regionChanged == true)
            {
                eArgs.Graphics.SetClip(Region, System.Drawing.Drawing2D.CombineMode.Replace);
            }
            else
            {
                eArgs.Graphics.SetClip(eArgs.ClipRectangle, System.Drawing.Drawing2D.CombineMode.Intersect);
            }
			
			eArgs.Graphics.FillRectangle(brush, this.ClientRectangle);
			brush.Dispose();

            return true;
		}


        protected override void OnMouseUp(MouseEventArgs eArgs)
        {
            // Flips the field directly, which skips the IsOnHook setter's Invalidate and Update.
            // The pressed and focused state is read before base.OnMouseUp runs.
            if(IsFocused && IsPressed)
            {
                mIsOn = !mIsOn;
            }
            base.OnMouseUp (eArgs);
        }
        #endregion
    }
}
