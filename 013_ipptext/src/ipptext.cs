using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace ipptext
{
	/// <summary>
	/// Base for the image buttons. Subclasses supply the three draw methods and set Region in their
	/// constructor. Hover, press and LED blink state live here, and every repaint goes through
	/// OnPaint below.
	/// </summary>
	public abstract class IBaseControl : System.Windows.Forms.Control
	{
		private System.ComponentModel.Container components;

		/// <summary>
		/// The order must match mInterval: each value's integer is used directly as an index into
		/// that array.
		/// </summary>
		public enum		EBlinkCategory			:int  { BLINK_30INT, BLINK_30SINT, BLINK_60INT,BLINK_60SINT,BLINK_120INT, BLINK_240INT}; 
		public enum		ELedColors				:int  { LED_INACTIVE, LED_GREEN, LED_RED };
		private bool	mIsFocused				= false;
		private bool	mIsPressed				= false;
		private		ELedColors		mLedState		= ELedColors.LED_INACTIVE;
		private		ELedColors		mLedTarget		= ELedColors.LED_INACTIVE;

		/// <summary>
		/// A Forms timer raises Tick on the UI thread, so the handler can change state and repaint
		/// directly.
		/// </summary>
		System.Windows.Forms.Timer	mBlinkTimer			= new System.Windows.Forms.Timer();
		/// <summary>
		/// Tick lengths in ms, one per EBlinkCategory. A plain blink toggles once per tick, so one
		/// on/off cycle takes two ticks: 1000 gives 30 cycles a minute, 500 gives 60, 250 gives 120
		/// and 125 gives 240. Indices 1 and 3 use the 8-tick pattern in DelegatePerformBlink: 250 x
		/// 8 = 2 s is 30 patterns a minute, and 125 x 8 = 1 s is 60.
		/// </summary>
		private int[]				mInterval			= new int[]{1000,250,500,125,250,125};

		private int mCurrentSpeed = 0;
		/// <summary>
		/// Static, so the one phase is shared by every instance. InitializeComponent resets it to 0
		/// whenever any control of this type is built. StartBlink never resets it, so a pattern can
		/// start mid-cycle.
		/// </summary>
		private static int counter = 0;
		private bool mIsBlinking = false;

		public bool IsFocused { get { return mIsFocused; } }
		public bool IsPressed { get { return mIsPressed; } }
		public bool IsBlinking { get { return mIsBlinking; } }

		/// <summary>
		/// Set the control extents (size)
		/// </summary>
		protected int mControlWidth						= 32;
		protected int mControlHeight					= 32;

		public ELedColors LedColor 
		{ 
			get { return mLedState; }
			// Stops any blink but does not repaint. The new colour shows on the next paint.
			set { mBlinkTimer.Stop(); mLedState = value; }
		}

        
        public IBaseControl()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

			// Initialize control styles
			EnableCustomStyle();

			// Perform custom initialization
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
			counter = 0;
			mCurrentSpeed = 0;
			this.components = new System.ComponentModel.Container();
		}
		#endregion
			
		/// <summary>
		/// UserPaint, AllPaintingInWmPaint and DoubleBuffer together have all drawing done in
		/// OnPaint into an off-screen buffer, which avoids flicker from a separate background
		/// erase.
		/// </summary>
		private void EnableCustomStyle()
		{
			// Set styles to allow for custom painting
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			// Fixed width and height keep automatic layout from resizing the control. OnPaint also
			// forces the size each time.
			this.SetStyle(ControlStyles.FixedHeight, true);
			this.SetStyle(ControlStyles.FixedWidth, true);
		}

		/// <summary>
		/// Only stores the size. It takes effect at the next OnPaint, and a Region already built
		/// from the old size is not changed.
		/// </summary>
		protected void SetExtents(int in_width, int in_height)
		{
			mControlWidth = in_width;
			mControlHeight = in_height;
		}
	
		private void CustomInitialize()
		{
			// Add delegate to perform the simple blinking of the control
			mBlinkTimer.Tick += new EventHandler(DelegatePerformBlink);
		}

		// Performs a Blink routine based on the target LED color [red | green] and speed [slow | normal | fast]
		public void StartBlink(ELedColors in_targetState, EBlinkCategory in_targetSpeed)
		{
			// If already blinking reset out current control state
			mBlinkTimer.Stop();

			// Remember the target color index
			mLedTarget = in_targetState;

			// Set the delay for fast or slow blink
			mBlinkTimer.Interval = mInterval[(int)in_targetSpeed];

			// Store the delay amound for later use
			mCurrentSpeed = (int)in_targetSpeed;

			// Force a blank Control
			if (mLedState != ELedColors.LED_INACTIVE)
			{
				// Starts from dark so the first tick lights the target colour.
				mLedState = ELedColors.LED_INACTIVE;
				// Update paints now instead of waiting for the next idle WM_PAINT, so the dark
				// frame is really shown before the timer runs.
				Invalidate();
				Update();
			}

			// Start the blinking...
			mBlinkTimer.Start();
			mIsBlinking = true;
		}

		public void StopBlink(ELedColors in_targetState)
		{
			// If already blinking stop it.
			mBlinkTimer.Stop();
			mIsBlinking = false;
			
			// Repaints only when the colour actually changes. Stopping on the colour already shown
			// costs no redraw.
			if (mLedState != in_targetState)
			{
				// Reset the control to the new state
				mLedState = in_targetState;
				Invalidate();
				Update();
			}
		}

		// Gathers control boundaries based on a color key image
		public static Region CreateRegion(Bitmap in_image, Color in_colorKey)
		{
			// Rebuilt from R, G and B so the key is a plain opaque value. Color equality also
			// compares the name, so the named Color.Magenta would never equal a pixel from
			// GetPixel. A pixel with the key's RGB but alpha below 255 still counts as visible.
			Color colorKey = Color.FromArgb(in_colorKey.R, in_colorKey.G, in_colorKey.B);
			Region result = new Region();
			// A new Region() covers everything, so it must be emptied first or the unions below
			// would change nothing.
			result.MakeEmpty();

			Rectangle theRect = new Rectangle(0, 0, 0, 0);
			Color previousColor;
			bool foundColor = false;

			// Each row is cut into runs of non-key pixels. Each run becomes a 1-pixel-high
			// rectangle unioned into the result. Example for a row of width 6, M M x x x M: the
			// run starts at x=2 and ends at x=5, giving width 3. An empty or all-key image gives
			// an empty region.
			for (int y = 0;y < in_image.Height;y++)
			{
				for (int x = 0;x < in_image.Width;x++)
				{
					previousColor = in_image.GetPixel(x, y);
					if (!foundColor)
					{
						if (previousColor != colorKey)
						{
							foundColor = true;
							theRect.X = x;
							theRect.Y = y;
							theRect.Height = 1;
						}
					}
					else if (previousColor == colorKey)
					{
						foundColor = false;
						theRect.Width = x - theRect.X;
						result.Union(theRect);
					}
				}

				// A run still open at the row end is closed at the image width, so it cannot carry
				// over into the next row.
				if (foundColor)
				{
					foundColor = false;
					theRect.Width = in_image.Width - theRect.X;
					result.Union(theRect);
				}
			}
			return result;
		}
		
		// Performs a load image operation based on assembly resources.
		public bool LoadBitmap(string in_resourceBase, string in_resourceName, ref Image inout_image, bool in_setExtents)
		{
			// Loads into the caller's slot only when it is null. The subclasses pass their static
			// arrays, so all instances share one copy of each image. Returns false when the
			// resource is missing, since GetObject then gives null. With in_setExtents the control
			// takes the image's size, and the last such call wins.
			ResourceManager resources = new ResourceManager(in_resourceBase, this.GetType().Assembly);

			// Load the bitmap only if necessary, each sub class has 
			// a set of static images which are shared between instances.
			if (inout_image == null)
				inout_image = (Image)resources.GetObject(in_resourceName); 

			// Did the load work?
			if (inout_image == null) 
				return false;

			// Size the control to the image extents if requested
			if (in_setExtents)
			{ 
				mControlWidth = inout_image.Width;
				mControlHeight = inout_image.Height;
			}
				
			// Return success...
			return true;
		}
		

		// Delegate function to blink the LED around 
		private void DelegatePerformBlink(object sender, System.EventArgs e)
		{
			// Indices 1 and 3 blink in an 8-tick pattern. The other speeds simply toggle between
			// target and dark on every tick.
			if (mCurrentSpeed == 1 | mCurrentSpeed == 3)
			{
				// Counter values 0 to 3 toggle and 4 to 7 force dark. Starting dark, counter 0, 1,
				// 2, 3 gives on, off, on, off, then four dark ticks: two flashes, then a pause.
				counter = (counter +1) % 8;
				if (counter < 4)
				{
					// Set the Target Color...
					if (mLedState != mLedTarget)
						mLedState = mLedTarget;
					else
						mLedState = ELedColors.LED_INACTIVE;
				}	
				else
				{
					// Forced off rather than toggled, so the pause is always dark whatever state
					// the flashes ended in.
					mLedState = ELedColors.LED_INACTIVE;
				}
				
				// Force a redraw
				Invalidate();
				Update();
			}
			else
			{
				// Set the Target Color...
				if (mLedState != mLedTarget)
					mLedState = mLedTarget;
				else
					mLedState = ELedColors.LED_INACTIVE;

				// Force a redraw
				Invalidate();
				Update();
			}
		}


		// Message...
		protected override void OnMouseDown(MouseEventArgs eArgs)
		{
			// Call Base OnMouseDown()
			base.OnMouseDown(eArgs);

			// Only press when the mouse is over the visible region
			if (mIsFocused)
			{
				// Take the focus for following key presses
				Focus();

				// Pressed state
				mIsPressed = true;

				// Get rid of flicker
				Invalidate();
				// Pressing only happens while the pointer is inside the shaped region, so a click
				// on a masked-out corner is not shown as a press.
				Update();

			}
		}


		// Message...
		protected override void OnMouseUp(MouseEventArgs eArgs)
		{
			// Call Base OnMouseUp()
			base.OnMouseUp(eArgs);

			// Release the pressed state
			if (mIsPressed)
			{
				// Released wherever the pointer is, even outside the region, so the pressed look
				// cannot stay stuck after a drag out.
				mIsPressed = false;

				Invalidate();
				Update();

			}
		}


		// Message...
		protected override void OnMouseMove(MouseEventArgs eArgs)
		{
			// Call Base OnMouseMove()
			base.OnMouseMove(eArgs);

			// Invalidate...
			bool refresh = false;

			// Convert mouse point to local space for region HitTest
			System.Drawing.Point result = this.PointToClient(System.Windows.Forms.Control.MousePosition);

			// Determine if the mouse has moved out of our viewable region...
			if (Region.IsVisible(result))
			{	
				// Reached only when the point lies inside the shaped Region, not merely inside the
				// bounding rectangle. This needs Region to be set, which every subclass does in
				// its constructor. The current MousePosition is used rather than the event's
				// coordinates.
				if (!mIsFocused)
				{
					// We are in the visible region
					mIsFocused = true;

					// refresh
					refresh = true;
				}
			}
			else
			{
				// No focus if the mouse is not trapped within the client region
				if (mIsFocused)
				{
					// We are outside the visible region
					mIsFocused = false;

					// refresh
					refresh = true;
				}
			}

			// refresh
			if (refresh)
			{
				Invalidate();
				Update();
			}
		}


		// Message...
		protected override void OnMouseLeave(EventArgs eArgs)
		{
			// Call Base OnMouseLeave()
			base.OnMouseLeave(eArgs);

			// Invalidate...
			if (mIsFocused)
			{	
				// We have left the visible region
				mIsFocused = false;

				// Clears the hover look when the pointer leaves the control window altogether.
				// This event fires even when no move lands outside the region first.
				Invalidate();
				Update();
			}
		}


		// Message...
		protected override void OnPaint(PaintEventArgs	eArgs)
		{
			// Set the width & height
			this.Width = mControlWidth;
			// The size is reapplied from the extents on every paint, so values from SetExtents or
			// LoadBitmap take hold here rather than at once.
			this.Height = mControlHeight;

			// Call the Base OnPaint() w/notification
			base.OnPaint(eArgs);
			

			// Are we on [in focus]?
			if (mIsFocused == false)
			{
				// Paint out UnFocused image
				OnDrawUnfocused(eArgs);
			}
			else
			{
				// Fallback chain: pressed, then hover, then normal. A subclass returns false from
				// a draw method when it has no image for that state, and the next one down is
				// used.
				bool drawn = false;

				// Focused state still can be pressed or unpressed
				if (mIsPressed)
					drawn = OnDrawPressed(eArgs);

				// Not Pressed or Pressed Drawing did nothing
				if (drawn == false)
					drawn = OnDrawFocused(eArgs);

				// Not Pressed/Pressed OR Focused drawn
				if (drawn == false)
					OnDrawUnfocused(eArgs);
			}
		}


		// Input Handler...
		protected override bool IsInputKey(Keys keyData)
		{
			// Look for the keypress
			switch (keyData)
			{
				// Arrow keys are reported as input keys so they reach this control's key events
				// instead of moving focus to another control.
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					return true;

				default:
					return false;
			}
		}


		// Methods that need to be defined in the derived classes

		// Called to draw out a unfocused state
		public abstract bool OnDrawUnfocused(PaintEventArgs eArgs);

		// Called to draw out a focused state
		public abstract bool OnDrawFocused(PaintEventArgs eArgs);
		
		// Called to draw out a pressed focused state
		public abstract bool OnDrawPressed(PaintEventArgs eArgs);

	}

	/// <summary>
	/// Round button shaped by a magenta-keyed mask, with up and down images. Hover shows the up
	/// image.
	/// </summary>
	public class RoundButton : IBaseControl
	{
		/// <summary>
		/// Static, so shared by every RoundButton and filled by the first instance built.
		/// </summary>
		private static Image[]	mImages = new Image[2];
		private System.ComponentModel.Container components;
		private enum  EImageIndices :int{ IMAGE_NORMAL_INACTIVE, IMAGE_DOWN_INACTIVE };
			
		public RoundButton()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

			// Perform any custom initialization...
			CustomInitialize();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
				// mImages is static and shared by every instance, so it is not disposed here.
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	
		private void CustomInitialize()
		{
			// * This MUST be performed by all classes...
			LoadBitmap("ipptext.ipptimg", "round_up.png",ref mImages[0],true);
			// false keeps the size taken from the up image. The down image is assumed to be the
			// same size.
			LoadBitmap("ipptext.ipptimg", "round_down.png",ref mImages[1],false);

			// Construct the mask image
			Image imgMask=null;
			// true again, so the mask's size is the one the control finally uses.
			LoadBitmap("ipptext.ipptimg", "round_mask.png",ref imgMask, true);

			// Build our Region denoted by the mask
			this.Region=CreateRegion(new Bitmap(imgMask),Color.Magenta);
			// The region holds only rectangles and keeps no link to the mask, so the mask can be
			// released once the region is built.
			imgMask.Dispose();
		}

		// Draws the up image
		public override bool OnDrawUnfocused(PaintEventArgs eArgs)
		{
			// Display the Image for the unfocused state
			TextureBrush backBrush = null;
			// The brush tiles the image from the control's top-left corner, so the image lines up
			// with the control whatever part is repainted.
			backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE],ClientRectangle);
			// Narrows drawing to the area Windows asked to repaint.
			eArgs.Graphics.SetClip(eArgs.ClipRectangle,System.Drawing.Drawing2D.CombineMode.Intersect);
			// Fills only the damaged rectangle. The clip set from Region keeps masked-out pixels
			// unpainted.
			eArgs.Graphics.FillRectangle(backBrush,eArgs.ClipRectangle);
			backBrush.Dispose();
			return true;
		}


		// No focused image, the up image is used instead
		public override bool OnDrawFocused(PaintEventArgs eArgs)
		{
			// Img up - no focused state
			return false;
		}


		// Draws the down image
		public override bool OnDrawPressed(PaintEventArgs eArgs)
		{
			// Display the Image for the pressed state
			TextureBrush backBrush = null;
			backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE],ClientRectangle);
			eArgs.Graphics.SetClip(eArgs.ClipRectangle,System.Drawing.Drawing2D.CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(backBrush,eArgs.ClipRectangle);
			backBrush.Dispose();
			return true;
		}

	} // RoundButton class


	/// <summary>
	/// East navigation key, shaped by its mask. Same structure and sizing order as RoundButton.
	/// </summary>
	public class NavKeyEast : IBaseControl
	{
		/// <summary>
		/// Shared by all NavKeyEast instances and released together on any Dispose.
		/// </summary>
		private static Image[]	mImages = new Image[2];
		private System.ComponentModel.Container components;
		private enum  EImageIndices :int{ IMAGE_NORMAL_INACTIVE, IMAGE_DOWN_INACTIVE };
			
		public NavKeyEast()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

			// Perform any custom initialization...
			CustomInitialize();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
				// mImages is static and shared by every instance, so it is not disposed here.
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	
		private void CustomInitialize()
		{
			// * This MUST be performed by all classes...
			LoadBitmap("ipptext.ipptimg", "naveast_up.png",ref mImages[0],true);
			LoadBitmap("ipptext.ipptimg", "naveast_down.png",ref mImages[1],false);

			// Construct the mask image
			Image imgMask=null;
			// Loaded last with true, so the mask decides the control size.
			LoadBitmap("ipptext.ipptimg", "naveast_mask.png",ref imgMask, true);

			// Build our Region denoted by the mask
			this.Region=CreateRegion(new Bitmap(imgMask),Color.Magenta);
			imgMask.Dispose();
		}

		// Draws the up image
		public override bool OnDrawUnfocused(PaintEventArgs eArgs)
		{
			// Display the Image for the unfocused state
			TextureBrush backBrush = null;
			backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE],ClientRectangle);
			eArgs.Graphics.SetClip(eArgs.ClipRectangle,System.Drawing.Drawing2D.CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(backBrush,eArgs.ClipRectangle);
			backBrush.Dispose();
			return true;
		}

			
		// No focused image, the up image is used instead
		public override bool OnDrawFocused(PaintEventArgs eArgs)
		{
			// Img up - no focused state
			return false;
		}

			
		// Draws the down image
		public override bool OnDrawPressed(PaintEventArgs eArgs)
		{
			// Display the Image for the pressed state
			TextureBrush backBrush = null;
			backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE],ClientRectangle);
			eArgs.Graphics.SetClip(eArgs.ClipRectangle,System.Drawing.Drawing2D.CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(backBrush,eArgs.ClipRectangle);
			backBrush.Dispose();
			return true;
		}

	} // NavKeyEast class

	/// <summary>
	/// Small round button. It adds OnClickEx so a click can be raised from code.
	/// </summary>
	public class RoundButtonMini : IBaseControl
	{
		private static Image[]	mImages = new Image[2];
		private System.ComponentModel.Container components;
		private enum  EImageIndices :int{ IMAGE_NORMAL_INACTIVE, IMAGE_DOWN_INACTIVE };
			
		public RoundButtonMini()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

			// Perform any custom initialization...
			CustomInitialize();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
				// mImages is static and shared by every instance, so it is not disposed here.
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Exposes the protected OnClick of the base class so that
		/// a click can be raised from outside the control.
		/// </summary>
		public void OnClickEx(System.EventArgs e)
		{
			base.OnClick(e);
		}


		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	
		private void CustomInitialize()
		{
			// * This MUST be performed by all classes...
			LoadBitmap("ipptext.ipptimg", "round_mini_up.png",ref mImages[0],true);
			LoadBitmap("ipptext.ipptimg", "round_mini_down.png",ref mImages[1],false);

			// Construct the mask image
			Image imgMask=null;
			// Loaded last with true, so the mask decides the control size.
			LoadBitmap("ipptext.ipptimg", "round_mini_mask.png",ref imgMask, true);

			// Build our Region denoted by the mask
			this.Region=CreateRegion(new Bitmap(imgMask),Color.Magenta);
			imgMask.Dispose();
		}

		// Draws the up image
		public override bool OnDrawUnfocused(PaintEventArgs eArgs)
		{
			// Display the Image for the unfocused state
			TextureBrush backBrush = null;
			backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE],ClientRectangle);
			eArgs.Graphics.SetClip(eArgs.ClipRectangle,System.Drawing.Drawing2D.CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(backBrush,eArgs.ClipRectangle);
			backBrush.Dispose();
			return true;
		}


		// No focused image, the up image is used instead
		public override bool OnDrawFocused(PaintEventArgs eArgs)
		{
			// Img up - no focused state
			return false;
		}


		// Draws the down image
		public override bool OnDrawPressed(PaintEventArgs eArgs)
		{
			// Display the Image for the pressed state
			TextureBrush backBrush = null;
			backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE],ClientRectangle);
			eArgs.Graphics.SetClip(eArgs.ClipRectangle,System.Drawing.Drawing2D.CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(backBrush,eArgs.ClipRectangle);
			backBrush.Dispose();
			return true;
		}

	} // RoundButtonMini class


	/// <summary>
	/// Thin rectangular button with no mask. Its Region is the full image rectangle.
	/// </summary>
	public class RectButtonThin : IBaseControl
	{
		// IBaseControl defs
		/* All Subclasses will define their Static Images */
		private static Image[]	mImages = new Image[2];
		private System.ComponentModel.Container components;
		private enum  EImageIndices :int{ IMAGE_NORMAL_INACTIVE, IMAGE_DOWN_INACTIVE };
		
		public RectButtonThin()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

			// Perform any custom initialization...
			CustomInitialize();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
				// mImages is static and shared by every instance, so it is not disposed here.
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	

		// Subclasses define their CustomInit()
		private void CustomInitialize()
		{
			// * This MUST be performed by all classes...
			LoadBitmap("ipptext.ipptimg", "rect_thin_up.png",ref mImages[0],true);
			LoadBitmap("ipptext.ipptimg", "rect_thin_down.png",ref mImages[1],false);

			// Square does not need a mask, use a plain rectangular region
			System.Drawing.Drawing2D.GraphicsPath	gPath = new System.Drawing.Drawing2D.GraphicsPath();
			// Uses the extents just taken from the up image, so it must come after that load.
			// Reordering would give the default 32 by 32 region.
			gPath.AddRectangle(new Rectangle(0,0,mControlWidth,mControlHeight));
			this.Region = new Region(gPath);
		}

        
		// IBaseControl override
		public override bool OnDrawUnfocused(PaintEventArgs eArgs)
		{
			// Display the Image for the unfocused state
            TextureBrush backBrush = null;
            backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE], ClientRectangle);
            eArgs.Graphics.SetClip(eArgs.ClipRectangle, System.Drawing.Drawing2D.CombineMode.Intersect);
            eArgs.Graphics.FillRectangle(backBrush, eArgs.ClipRectangle);
            backBrush.Dispose();
			return true;
		}


		// IBaseControl override
		public override bool OnDrawFocused(PaintEventArgs eArgs)
		{
			// Img up - no focused state
            return false;
		}


		// IBaseControl override
		public override bool OnDrawPressed(PaintEventArgs eArgs)
		{
			TextureBrush backBrush = null;
			backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE],ClientRectangle);
			eArgs.Graphics.SetClip(eArgs.ClipRectangle,System.Drawing.Drawing2D.CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(backBrush,eArgs.ClipRectangle);
			backBrush.Dispose();
			return true;
		}

	} // RectButtonThin class


	/// <summary>
	/// Rectangular button with up and down images and no mask.
	/// </summary>
	public class RectButtonDialHash : IBaseControl
	{
		// IBaseControl defs
		/* All Subclasses will define their Static Images */
		private static Image[]	mImages = new Image[2];
		private System.ComponentModel.Container components;
		private enum  EImageIndices :int{ IMAGE_NORMAL_INACTIVE, IMAGE_DOWN_INACTIVE };
		
		public RectButtonDialHash()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

			// Perform any custom initialization...
			CustomInitialize();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
				// mImages is static and shared by every instance, so it is not disposed here.
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	

		// Subclasses define their CustomInit()
		private void CustomInitialize()
		{
			// * This MUST be performed by all classes...
			LoadBitmap("ipptext.ipptimg", "but_dialhashu.png",ref mImages[0],true);
			LoadBitmap("ipptext.ipptimg", "but_dialhashd.png",ref mImages[1],false);

			// Square does not need a mask, use a plain rectangular region
			System.Drawing.Drawing2D.GraphicsPath	gPath = new System.Drawing.Drawing2D.GraphicsPath();
			// Depends on the extents set by the first LoadBitmap above.
			gPath.AddRectangle(new Rectangle(0,0,mControlWidth,mControlHeight));
			this.Region = new Region(gPath);
		}

        
		// IBaseControl override
		public override bool OnDrawUnfocused(PaintEventArgs eArgs)
		{
			// Display the Image for the unfocused state
            TextureBrush backBrush = null;
            backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE], ClientRectangle);
            eArgs.Graphics.SetClip(eArgs.ClipRectangle, System.Drawing.Drawing2D.CombineMode.Intersect);
            eArgs.Graphics.FillRectangle(backBrush, eArgs.ClipRectangle);
            backBrush.Dispose();
			return true;
		}


		// IBaseControl override
		public override bool OnDrawFocused(PaintEventArgs eArgs)
		{
			// Img up - no focused state
            return false;
		}


		// IBaseControl override
		public override bool OnDrawPressed(PaintEventArgs eArgs)
		{
			// Display the Image for the pressed state
            TextureBrush backBrush = null;
            backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE], ClientRectangle);
            eArgs.Graphics.SetClip(eArgs.ClipRectangle, System.Drawing.Drawing2D.CombineMode.Intersect);
            eArgs.Graphics.FillRectangle(backBrush, eArgs.ClipRectangle);
            backBrush.Dispose();
			return true;
		}

	} // RectButtonDialHash class

	/// <summary>
	/// Large rectangular button with up and down images and no mask.
	/// </summary>
	public class RectButton : IBaseControl
	{
		// IBaseControl defs
		/* All Subclasses will define their Static Images */
		private static Image[]	mImages = new Image[2];
		private System.ComponentModel.Container components;
		private enum  EImageIndices :int{ IMAGE_NORMAL_INACTIVE, IMAGE_DOWN_INACTIVE };
		
		public RectButton()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

			// Perform any custom initialization...
			CustomInitialize();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
				// mImages is static and shared by every instance, so it is not disposed here.
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	

		// Subclasses define their CustomInit()
		private void CustomInitialize()
		{
			// * This MUST be performed by all classes...
			LoadBitmap("ipptext.ipptimg", "rect_large_up.png",ref mImages[0],true);
			LoadBitmap("ipptext.ipptimg", "rect_large_down.png",ref mImages[1],false);

			// Square does not need a mask, use a plain rectangular region
			System.Drawing.Drawing2D.GraphicsPath	gPath = new System.Drawing.Drawing2D.GraphicsPath();
			// Depends on the extents set by the first LoadBitmap above.
			gPath.AddRectangle(new Rectangle(0,0,mControlWidth,mControlHeight));
			this.Region = new Region(gPath);
		}

        
		// IBaseControl override
		public override bool OnDrawUnfocused(PaintEventArgs eArgs)
		{
			// Display the Image for the unfocused state
            TextureBrush backBrush = null;
            backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE], ClientRectangle);
            eArgs.Graphics.SetClip(eArgs.ClipRectangle, System.Drawing.Drawing2D.CombineMode.Intersect);
            eArgs.Graphics.FillRectangle(backBrush, eArgs.ClipRectangle);
            backBrush.Dispose();
			return true;
		}


		// IBaseControl override
		public override bool OnDrawFocused(PaintEventArgs eArgs)
		{
			// Img up - no focused state
            return false;
		}


		// IBaseControl override
		public override bool OnDrawPressed(PaintEventArgs eArgs)
		{
			// Display the Image for the pressed state
            TextureBrush backBrush = null;
            backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE], ClientRectangle);
            eArgs.Graphics.SetClip(eArgs.ClipRectangle, System.Drawing.Drawing2D.CombineMode.Intersect);
            eArgs.Graphics.FillRectangle(backBrush, eArgs.ClipRectangle);
            backBrush.Dispose();
			return true;
		}

	} // RectButton class


	/// <summary>
	/// North navigation key, shaped by its mask. Same structure as NavKeyEast.
	/// </summary>
	public class NavKeyNorth : IBaseControl
	{
		private static Image[]	mImages = new Image[2];
		private System.ComponentModel.Container components;
		private enum  EImageIndices :int{ IMAGE_NORMAL_INACTIVE, IMAGE_DOWN_INACTIVE };
			
		public NavKeyNorth()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

			// Perform any custom initialization...
			CustomInitialize();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
				// mImages is static and shared by every instance, so it is not disposed here.
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	
		private void CustomInitialize()
		{
			// * This MUST be performed by all classes...
			LoadBitmap("ipptext.ipptimg", "navnorth_up.png",ref mImages[0],true);
			LoadBitmap("ipptext.ipptimg", "navnorth_down.png",ref mImages[1],false);

			// Construct the mask image
			Image imgMask=null;
			// Loaded last with true, so the mask decides the control size.
			LoadBitmap("ipptext.ipptimg", "navnorth_mask.png",ref imgMask, true);

			// Build our Region denoted by the mask
			this.Region=CreateRegion(new Bitmap(imgMask),Color.Magenta);
			imgMask.Dispose();
		}

		// Draws the up image
		public override bool OnDrawUnfocused(PaintEventArgs eArgs)
		{
			// Display the Image for the unfocused state
			TextureBrush backBrush = null;
			backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE],ClientRectangle);
			eArgs.Graphics.SetClip(eArgs.ClipRectangle,System.Drawing.Drawing2D.CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(backBrush,eArgs.ClipRectangle);
			backBrush.Dispose();
			return true;
		}
			
		// No focused image, the up image is used instead
		public override bool OnDrawFocused(PaintEventArgs eArgs)
		{
			// Img up - no focused state
			return false;
		}

			
		// Draws the down image
		public override bool OnDrawPressed(PaintEventArgs eArgs)
		{
			// Display the Image for the pressed state
			TextureBrush backBrush = null;
			backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE],ClientRectangle);
			eArgs.Graphics.SetClip(eArgs.ClipRectangle,System.Drawing.Drawing2D.CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(backBrush,eArgs.ClipRectangle);
			backBrush.Dispose();
			return true;
		}

	} // NavKeyNorth class


	/// <summary>
	/// Close button with normal, hover and down images. It is the only one here that draws a
	/// separate hover state.
	/// </summary>
	public class SystemClose : IBaseControl
	{
		/// <summary>
		/// Three slots, indexed by EImageIndices in the same order as the loads below.
		/// </summary>
		private static Image[]	mImages = new Image[3];
		private System.ComponentModel.Container components;
		private enum  EImageIndices :int{ IMAGE_NORMAL_INACTIVE, IMAGE_OVER_INACTIVE, IMAGE_DOWN_INACTIVE };
			
		public SystemClose()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

			// Perform any custom initialization...
			CustomInitialize();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
				// mImages is static and shared by every instance, so it is not disposed here.
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	
		private void CustomInitialize()
		{
			// * This MUST be performed by all classes...
			LoadBitmap("ipptext.ipptimg", "system_close_normal.png",ref mImages[0],true);
			LoadBitmap("ipptext.ipptimg", "system_close_over.png",ref mImages[1],false);
			LoadBitmap("ipptext.ipptimg", "system_close_down.png",ref mImages[2],false);

			// Square does not need a mask, use a plain rectangular region
			System.Drawing.Drawing2D.GraphicsPath	gPath = new System.Drawing.Drawing2D.GraphicsPath();
			// Depends on the extents set by the normal image load above.
			gPath.AddRectangle(new Rectangle(0,0,mControlWidth,mControlHeight));
			this.Region = new Region(gPath);
		}

		// Draws the normal image
		public override bool OnDrawUnfocused(PaintEventArgs eArgs)
		{
			// Display the Image for the unfocused state
			TextureBrush backBrush = null;
			backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE],ClientRectangle);
			eArgs.Graphics.SetClip(eArgs.ClipRectangle,System.Drawing.Drawing2D.CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(backBrush,eArgs.ClipRectangle);
			backBrush.Dispose();
			return true;
		}
			
			
		// Draws the over image
		public override bool OnDrawFocused(PaintEventArgs eArgs)
		{
			// Display the Image for the focused state
			TextureBrush backBrush = null;
			// Returning true here stops the fallback to the normal image while the pointer is over
			// the control.
			backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_OVER_INACTIVE],ClientRectangle);
			eArgs.Graphics.SetClip(eArgs.ClipRectangle,System.Drawing.Drawing2D.CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(backBrush,eArgs.ClipRectangle);
			backBrush.Dispose();
			return true;
		}


		// Draws the down image
		public override bool OnDrawPressed(PaintEventArgs eArgs)
		{
			// Display the Image for the pressed state
			TextureBrush backBrush = null;
			backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_DOWN_INACTIVE],ClientRectangle);
			eArgs.Graphics.SetClip(eArgs.ClipRectangle,System.Drawing.Drawing2D.CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(backBrush,eArgs.ClipRectangle);
			backBrush.Dispose();
			return true;
		}

	} // SystemClose class


	/// <summary>
	/// LED lamp. It ignores hover and press, and always draws the image for the current LedColor,
	/// including each blink frame.
	/// </summary>
	public class RectButtonLamp : IBaseControl
	{
		// IBaseControl defs
		/* All Subclasses will define their Static Images */
		private static Image[]	mImages = new Image[3];

		private System.ComponentModel.Container components;

		/// <summary>
		/// The switch below maps each ELedColors value explicitly, so this order does not need to
		/// match ELedColors.
		/// </summary>
		private enum  EImageIndices :int{ IMAGE_NORMAL_INACTIVE, IMAGE_NORMAL_GREEN, IMAGE_NORMAL_RED};
		
		public RectButtonLamp()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

			// Perform any custom initialization...
			CustomInitialize();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
				// mImages is static and shared by every instance, so it is not disposed here.
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	

		// Subclasses define their CustomInit()
		private void CustomInitialize()
		{
			// * This MUST be performed by all classes...
			LoadBitmap("ipptext.ipptimg", "lamp_inactive.png", ref mImages[0],true);
			LoadBitmap("ipptext.ipptimg", "lamp_green.png", ref mImages[1], false);
			LoadBitmap("ipptext.ipptimg", "lamp_red.png", ref mImages[2], false);

			// Construct the mask image
			Image imgMask=null;
			// Loaded last with true, so the mask decides the control size.
			LoadBitmap("ipptext.ipptimg", "lamp_mask.png",ref imgMask, true);

			// Build our Region denoted by the mask
			this.Region=CreateRegion(new Bitmap(imgMask), Color.Magenta);
			imgMask.Dispose();
		}

        
		// IBaseControl override
		public override bool OnDrawUnfocused(PaintEventArgs eArgs)
		{
			// Current Led color???
			TextureBrush backBrush = null;
			// Reads LedColor, which the blink timer changes between repaints. Each tick's
			// Invalidate and Update lands here.
			switch (LedColor)
			{
				// LED inactive
				case ELedColors.LED_INACTIVE:
					backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE], ClientRectangle);
					break;

				// Green color
				case ELedColors.LED_GREEN:
					backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_GREEN], ClientRectangle);
					break;

				// Red color
				case ELedColors.LED_RED:
					backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_RED], ClientRectangle);
					break;

				// Default as inactive....
				default:
					// Any value outside the three defined colours draws as inactive.
					backBrush = new TextureBrush(mImages[(int)EImageIndices.IMAGE_NORMAL_INACTIVE], ClientRectangle);
					break;
			}

			// Set Image
			eArgs.Graphics.SetClip(eArgs.ClipRectangle,System.Drawing.Drawing2D.CombineMode.Intersect);
			eArgs.Graphics.FillRectangle(backBrush,eArgs.ClipRectangle);
			backBrush.Dispose();
			return true;
		}


		// IBaseControl override
		public override bool OnDrawFocused(PaintEventArgs eArgs)
		{
			// No focused image
			return false;
		}


		// IBaseControl override
		public override bool OnDrawPressed(PaintEventArgs eArgs)
		{
			// No pressed image
			return false;
		}

	} // RectButtonLamp class
}
