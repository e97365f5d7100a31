/*
 * Emulates a 24-by-6 character LCD as a fixed-size user control. Callers write characters and
 * strings into mMatrixGrid through SetCharacter, SetLineString and SetString, clear cells, and
 * mark cells or whole rows as blinking. Each change sets per-cell, per-row and control-wide dirty
 * flags. OnPaint copies only dirty or blinking cells from a charset bitmap into an off-screen
 * buffer, then draws that buffer to the screen. A timer flips the blink phase every 500 ms and
 * forces a repaint, and turning the backlight off remaps the glyph background colour and redraws
 * every cell.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Imaging;

namespace ipptext
{
	public class LcdMatrix : System.Windows.Forms.UserControl
	{
		private enum EColorNames
		{
			LCD_BGINACTIVE,
			LCD_BGACTIVE,
			LCD_FG
		}
		/// <summary>
		/// A glyph is 11x15 pixels but cells sit 10x14 apart, so neighbouring glyphs overlap by one
		/// pixel; 24 columns fill 23*10+11 = 241 pixels and 6 rows fill 5*14+15 = 85, matching the
		/// control size.
		/// </summary>
		private const int mNodeWidth = 11;
		private const int mNodeHeight = 15;
		private const int mCellXOffset = 10;
		private const int mCellYOffset = 14;
		private const int mScreenXLimit = 24;
		private const int mScreenYLimit = 6;
		/// <summary>
		/// The charset image holds 32 glyphs per row, starting at the space character.
		/// </summary>
		private const int mMapXLimit = 32;
		private const int mMapYLimit = 8;
		private const int mBlinkInterval = 500;
		
		private System.ComponentModel.IContainer components;
		
		private Color[] mColorList;
		private Image mCharset;
		private ColorMap[] mColorMap;
		private ImageAttributes mImageAttr;
		
		private Rectangle mRectBlank;
		private Rectangle mRectBlock;
		
		private Bitmap mLcdBuffer;
		private Graphics mLcdGraphics;
		private SolidBrush mLcdBrush;
		
		/// <summary>
		/// Gates all redrawing in OnPaint; when false, OnPaint only copies the existing buffer to
		/// the screen.
		/// </summary>
		private bool mControlIsDirty = true;
		private bool mIsActivated = true;
		
		public char[,] mMatrixGrid;
		
		private bool[,] mMatrixIsDirty;
		private bool[] mMatrixRowIsDirty;
		
		/// <summary>
		/// A cell counts as non-empty once SetCharacter has written to it, even if it wrote a
		/// space; the clear methods skip empty cells and rows.
		/// </summary>
		private bool[,] mMatrixIsEmpty;
		private bool[] mMatrixRowIsEmpty;
		
		private Timer mTimerBlink;
		private bool[,] mMatrixIsBlink;
		private bool[] mMatrixRowIsBlink;
		/// <summary>
		/// Set for rows blinking as a whole via SetLineBlink; in the hidden phase their blank cells
		/// are left untouched instead of showing glyph 255.
		/// </summary>
		private bool[] mMatrixRowBlinkLine;
		/// <summary>
		/// Number of rows put into whole-line blinking, used by StopLineBlink to decide when the
		/// timer may stop.
		/// </summary>
		private int mMatrixRowBlinkCount;
		/// <summary>
		/// Blink phase: true means blinking cells are currently hidden.
		/// </summary>
		private bool mBlinkActive;
		
		
		public LcdMatrix()
		{
			InitializeComponent();
			CustomInitialize();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
				CustomCleanup();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Reporting the arrow keys as input keys lets them reach the control's key events instead
		/// of moving focus.
		/// </summary>
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			switch (keyData) {
			case Keys.Up:
			case Keys.Down:
			case Keys.Left:
			case Keys.Right:
				return true;
			}
			return false;
		}
		
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.Color.PaleGreen;
			this.Name = "LcdMatrix";
			this.Size = new System.Drawing.Size(241, 85);
		}
		
		private void CustomInitialize()
		{
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			
			// Fixed width and height keep auto-scaling from resizing the control away from the
			// buffer size set below.
			SetStyle(ControlStyles.FixedHeight, true);
			SetStyle(ControlStyles.FixedWidth, true);
			
			mColorList = new Color[3];
			mColorList[(int)EColorNames.LCD_BGINACTIVE] = Color.FromKnownColor(KnownColor.DarkSeaGreen);
			mColorList[(int)EColorNames.LCD_BGACTIVE] = Color.FromKnownColor(KnownColor.PaleGreen);
			mColorList[(int)EColorNames.LCD_FG] = Color.FromArgb(36, 57, 36);
			
			// When the backlight is off, OnPaint draws glyphs through this remap so pixels in the
			// active background colour come out in the inactive one.
			mColorMap = new ColorMap[1];
			mColorMap[0] = new ColorMap();
			mColorMap[0].OldColor = mColorList[(int)EColorNames.LCD_BGACTIVE];
			mColorMap[0].NewColor = mColorList[(int)EColorNames.LCD_BGINACTIVE];
			
			LoadBitmap("ipptext.ipptimg", "lcd_charset_ansi.png", ref mCharset);
			mImageAttr = new ImageAttributes();
			mImageAttr.SetRemapTable(mColorMap);
			
			// The buffer is sized from DisplayRectangle, so InitializeComponent must have set the
			// size first.
			mLcdBuffer = new Bitmap(DisplayRectangle.Width, DisplayRectangle.Height);
			mLcdGraphics = Graphics.FromImage(mLcdBuffer);
			mLcdBrush = new SolidBrush(mColorList[(int)EColorNames.LCD_BGACTIVE]);
			
			mRectBlank = RequestCharsetOffset(' ');
			// Code 255 gives offset 223, so its glyph sits at x = (223 % 32) * 10 = 310, y = (223
			// / 32) * 14 = 84.
			mRectBlock = RequestCharsetOffset(Convert.ToChar(255));
			
			mMatrixGrid = new char[mScreenXLimit, mScreenYLimit];
			mMatrixIsDirty = new bool[mScreenXLimit, mScreenYLimit];
			mMatrixRowIsDirty = new bool[mScreenYLimit];
			
			mMatrixIsEmpty = new bool[mScreenXLimit, mScreenYLimit];
			mMatrixRowIsEmpty = new bool[mScreenYLimit];
			
			mMatrixIsBlink = new bool[mScreenXLimit, mScreenYLimit];
			mMatrixRowIsBlink = new bool[mScreenYLimit];
			mMatrixRowBlinkLine = new bool[mScreenYLimit];
			
			// Every cell starts as a dirty, empty space so the first paint draws the whole screen.
			for (int iy = 0; iy < mScreenYLimit; iy++) {
				mMatrixRowIsDirty[iy] = true;
				mMatrixRowIsEmpty[iy] = true;
				mMatrixRowIsBlink[iy] = false;
				mMatrixRowBlinkLine[iy] = false;
				for (int ix = 0; ix < mScreenXLimit; ix++) {
					mMatrixGrid[ix, iy] = ' ';
					mMatrixIsDirty[ix, iy] = true;
					mMatrixIsEmpty[ix, iy] = true;
					mMatrixIsBlink[ix, iy] = false;
				}
			}
			
			// The timer stays stopped until SetBlink enables it.
			mTimerBlink = new Timer();
			mTimerBlink.Interval = mBlinkInterval;
			mTimerBlink.Tick += new EventHandler(DelegatePerformBlink);
			mTimerBlink.Stop();
		}
		
		private void CustomCleanup()
		{
			mTimerBlink.Stop();
			mCharset.Dispose();
			mImageAttr.Dispose();
			mLcdBrush.Dispose();
			mLcdGraphics.Dispose();
			mLcdBuffer.Dispose();
		}
		
		/// <summary>
		/// Loads the named image from the resource set only when inout_image is still null; returns
		/// whether an image is there afterwards.
		/// </summary>
		public bool LoadBitmap(string in_resourceBase, string in_resourceName, ref Image inout_image)
		{
			ResourceManager res = new ResourceManager(in_resourceBase, this.GetType().Assembly);
			if (inout_image == null) {
				inout_image = (Image)res.GetObject(in_resourceName);
			}
			if (inout_image == null) {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Maps a character to its glyph rectangle in the charset; codes at or below space draw as
		/// space. For 'A' (65): offset 33, x = (33 % 32) * 10 = 10, y = (33 / 32) * 14 = 14.
		/// </summary>
		private Rectangle RequestCharsetOffset(char in_char)
		{
			int x = 0;
			int y = 0;
			
			if (in_char <= ' ') {
				in_char = ' ';
			}
			
			int offset = in_char - mMapXLimit;
			x = (offset % mMapXLimit) * mCellXOffset;
			y = (offset / mMapXLimit) * mCellYOffset;
			return new Rectangle(x, y, mNodeWidth, mNodeHeight);
		}
		
		protected override void OnPaint(PaintEventArgs eArgs)
		{
			base.OnPaint(eArgs);
			
			Rectangle rS = Rectangle.Empty;
			Rectangle rD = Rectangle.Empty;
			
			// Only dirty cells are redrawn, but cells flagged as blinking in a blinking row are
			// redrawn on every pass so each phase flip shows.
			if (mControlIsDirty) {
				mControlIsDirty = false;
				for (int iy = 0; iy < mScreenYLimit; iy++) {
					if (mMatrixRowIsDirty[iy] || mMatrixRowIsBlink[iy]) {
						mMatrixRowIsDirty[iy] = false;
						for (int ix = 0; ix < mScreenXLimit; ix++) {
							if (mMatrixIsDirty[ix, iy] || mMatrixIsBlink[ix, iy]) {
								mMatrixIsDirty[ix, iy] = false;
								rS = RequestCharsetOffset(mMatrixGrid[ix, iy]);
								rD = new Rectangle(ix * mCellXOffset, iy * mCellYOffset, rS.Width, rS.Height);
								// Backlight off ignores blinking and draws every glyph through the
								// colour remap.
								if (mIsActivated == false) {
									mLcdGraphics.DrawImage(mCharset, rD, rS.X, rS.Y, rS.Width, rS.Height, GraphicsUnit.Pixel, mImageAttr);
								} else if (mBlinkActive == false || mMatrixIsBlink[ix, iy] == false) {
									mLcdGraphics.DrawImage(mCharset, rD, rS, GraphicsUnit.Pixel);
								} else if (mMatrixGrid[ix, iy] != ' ') {
									mLcdGraphics.DrawImage(mCharset, rD, mRectBlank, GraphicsUnit.Pixel);
								} else if (mMatrixGrid[ix, iy] == ' ' && mMatrixRowBlinkLine[iy] == false) {
									mLcdGraphics.DrawImage(mCharset, rD, mRectBlock, GraphicsUnit.Pixel);
								}
							}
						}
					}
				}
			}
			
			// The buffer is always copied to the screen, even when nothing was redrawn into it.
			eArgs.Graphics.SetClip(eArgs.ClipRectangle, System.Drawing.Drawing2D.CombineMode.Replace);
			eArgs.Graphics.DrawImage(mLcdBuffer, 0, 0);
		}
		
		private void DelegatePerformBlink(Object sender, EventArgs e)
		{
			// Each tick flips the phase and paints at once, so blinking cells alternate every 500
			// ms.
			mBlinkActive = !mBlinkActive;
			mControlIsDirty = true;
			Invalidate();
			Update();
		}
		
		/// <summary>
		/// A change of state repaints every cell, since each glyph must be redrawn with or without
		/// the colour remap; setting the same state does nothing.
		/// </summary>
		public void EnableBacklight(bool status)
		{
			bool oldStatus = mIsActivated;
			mIsActivated = status;
			if (oldStatus != mIsActivated) {
				mControlIsDirty = true;
				for (int iy = 0; iy < mScreenYLimit; iy++) {
					mMatrixRowIsDirty[iy] = true;
					for (int ix = 0; ix < mScreenXLimit; ix++) {
						mMatrixIsDirty[ix, iy] = true;
					}
				}
				Invalidate();
				Update();
			}
		}
		
		/// <summary>
		/// Clears each row without painting, then paints once if any row had content.
		/// </summary>
		public void ClearMatrix()
		{
			bool status = false;
			int count = 0;
			for (int iy = 0; iy < mScreenYLimit; iy++) {
				status = ClearMatrixLine(iy, false);
				if (status == true) {
					count++;
				}
			}
			if (count > 0) {
				Invalidate();
				Update();
			}
		}
		
		/// <summary>
		/// Returns false for an invalid row or one already marked empty; otherwise blanks the row's
		/// written cells and returns true.
		/// </summary>
		public bool ClearMatrixLine(int row, bool triggerUpdate)
		{
			if (row < 0 || row >= mScreenYLimit)
				return false;
			if (mMatrixRowIsEmpty[row] == true)
				return false;
			mMatrixRowIsEmpty[row] = true;
			for (int ix = 0; ix < mScreenXLimit; ix++) {
				if (mMatrixIsEmpty[ix, row] == false) {
					mMatrixGrid[ix, row] = ' ';
					mMatrixIsEmpty[ix, row] = true;
					mMatrixIsDirty[ix, row] = true;
					mMatrixRowIsDirty[row] = true;
					mControlIsDirty = true;
				}
			}
			if (triggerUpdate) {
				Invalidate();
				Update();
			}
			return true;
		}
		
		/// <summary>
		/// Returns false without marking anything when the position is off-screen or the cell
		/// already holds in_char, so rewriting unchanged text causes no repaint.
		/// </summary>
		public bool SetCharacter(char in_char, int ix, int iy, bool triggerUpdate)
		{
			if (ix < 0 || ix >= mScreenXLimit)
				return false;
			if (iy < 0 || iy >= mScreenYLimit)
				return false;
			if (mMatrixGrid[ix, iy] == in_char)
				return false;
			if (mMatrixIsEmpty[ix, iy] == true) {
				mMatrixIsEmpty[ix, iy] = false;
				mMatrixRowIsEmpty[iy] = false;
			}
			mMatrixGrid[ix, iy] = in_char;
			mMatrixIsDirty[ix, iy] = true;
			mMatrixRowIsDirty[iy] = true;
			mControlIsDirty = true;
			if (triggerUpdate) {
				Invalidate();
				Update();
			}
			return true;
		}
		
		/// <summary>
		/// Writes message from column ix on one row, stopping at the right edge without wrapping;
		/// returns true if any cell changed.
		/// </summary>
		public bool SetLineString(string message, int ix, int iy, bool triggerUpdate)
		{
			if (ix < 0 || ix >= mScreenXLimit)
				return false;
			if (iy < 0 || iy >= mScreenYLimit)
				return false;
			int mindex = 0;
			bool status = false;
			bool statusT = false;
			int statusCount = 0;
			for (int mx = ix; mx < mScreenXLimit && mindex < message.Length; mindex++, mx++) {
				status = SetCharacter(message[mindex], mx, iy, false);
				if (status == true)
					statusCount++;
			}
			if (triggerUpdate) {
				if (statusT == true || statusCount > 0) {
					Invalidate();
					Update();
				}
			}
			if (statusT == true || statusCount > 0)
				return true;
			return false;
		}
		
		/// <summary>
		/// Wraps onto following rows at column 0. cx is the remaining span measured from column 0
		/// of the current row and si the start of the next part of message. For ix = 20 and 10
		/// characters: cx = 30, the first row takes 4 characters (si = 4, cx = 6), the next takes
		/// the other 6 at columns 0-5 and cx becomes 0. Rows past the bottom are rejected by
		/// SetLineString.
		/// </summary>
		public void SetString(string message, int ix, int iy)
		{
			int cy = iy;
			int cx = ix + message.Length;
			int si = 0;
			bool status = false;
			int statusCount = 0;
			while (cx != 0) {
				if (cy != iy) {
					ix = 0;
				}
				status = SetLineString(message.Substring(si), ix, cy, false);
				if (status == true)
					statusCount++;
				si += mScreenXLimit - ix;
				cy++;
				if (cx < mScreenXLimit) {
					cx = 0;
				} else {
					cx -= mScreenXLimit;
				}
			}
			if (statusCount > 0) {
				Invalidate();
				Update();
			}
		}
		
		/// <summary>
		/// Marks up to ilen cells from column ix as blinking, clipped at the right edge, starts the
		/// timer and resets the phase to visible. Cell dirty flags are not needed, since OnPaint
		/// redraws every blinking cell of a blinking row.
		/// </summary>
		public void SetBlink(int ix, int iy, int ilen)
		{
			if (ix < 0 || ix >= mScreenXLimit)
				return;
			if (iy < 0 || iy >= mScreenYLimit)
				return;
			int to = ix + ilen;
			if (to > mScreenXLimit)
				to = mScreenXLimit;
			for (int mx = ix; mx < to; mx++) {
				mMatrixIsBlink[mx, iy] = true;
				mMatrixRowIsDirty[iy] = true;
				mControlIsDirty = true;
			}
			mMatrixRowIsBlink[iy] = true;
			if (mTimerBlink.Enabled == false)
				mTimerBlink.Enabled = true;
			mBlinkActive = false;
		}
		
		/// <summary>
		/// Counts the row only if its row blink flag is not yet set, so repeated calls on the same
		/// row do not raise mMatrixRowBlinkCount again.
		/// </summary>
		public void SetLineBlink(int iy)
		{
			if (iy < 0 || iy >= mScreenYLimit)
				return;
			if (mMatrixRowIsBlink[iy] == false)
				mMatrixRowBlinkCount++;
			mMatrixRowBlinkLine[iy] = true;
			SetBlink(0, iy, mScreenXLimit);
		}
		
		/// <summary>
		/// Stops blinking on one row and marks all its cells for redraw.
		/// </summary>
		public void StopLineBlink(int iy)
		{
			if (iy < 0 || iy >= mScreenYLimit)
				return;
			for (int mx = 0; mx < mScreenXLimit; mx++) {
				mMatrixIsBlink[mx, iy] = false;
				mMatrixIsDirty[mx, iy] = true;
				mMatrixRowIsDirty[iy] = true;
				mControlIsDirty = true;
			}
			// Only rows started with SetLineBlink drop their row blink flag and count here; a row
			// made to blink only by SetBlink keeps its flag and so keeps the timer running below.
			if (mMatrixRowBlinkLine[iy] == true) {
				mMatrixRowBlinkCount--;
				mMatrixRowIsBlink[iy] = false;
			}
			mMatrixRowBlinkLine[iy] = false;
			// When no whole-line blinks remain, the timer stops unless some row still blinks, and
			// if the cells were hidden a repaint brings them back.
			if (mMatrixRowBlinkCount <= 0) {
				mMatrixRowBlinkCount = 0;
				bool stillBusy = false;
				for (int my = 0; my < mScreenYLimit; my++) {
					if (mMatrixRowIsBlink[my] == true) {
						stillBusy = true;
					}
				}
				if (stillBusy == false)
					mTimerBlink.Enabled = false;
				if (mBlinkActive == true) {
					mControlIsDirty = true;
					Invalidate();
					Update();
				}
				mBlinkActive = false;
			}
		}
		
		/// <summary>
		/// Clears every blink flag, stops the timer and always repaints.
		/// </summary>
		public void StopBlink()
		{
			for (int iy = 0; iy < mScreenYLimit; iy++) {
				for (int ix = 0; ix < mScreenXLimit; ix++) {
					if (mMatrixIsBlink[ix, iy] == true) {
						mMatrixIsBlink[ix, iy] = false;
						mMatrixRowIsBlink[iy] = false;
						mMatrixRowBlinkLine[iy] = false;
						mMatrixIsDirty[ix, iy] = true;
						mMatrixRowIsDirty[iy] = true;
						mControlIsDirty = true;
					}
				}
			}
			if (mTimerBlink.Enabled == true)
				mTimerBlink.Enabled = false;
			mBlinkActive = false;
			mMatrixRowBlinkCount = 0;
			Invalidate();
			Update();
		}
		
		/// <summary>
		/// Blanks ilen cells from (ix, iy), continuing from column 0 of following rows and stopping
		/// after the bottom row; returns false if the start is off-screen or the start row is
		/// marked empty. For ix = 20, ilen = 10: the first pass clears columns 20-23 with nextlen =
		/// 6, the second clears columns 0-5 of the next row and sets nextlen to 0.
		/// </summary>
		public bool PartialClearness(int ix, int iy, int ilen)
		{
			if (ix < 0 || ix >= mScreenXLimit)
				return false;
			if (iy < 0 || iy >= mScreenYLimit)
				return false;
			if (mMatrixRowIsEmpty[iy] == true)
				return false;
			int my = iy;
			int nextlen = ilen;
			int to = ix + ilen;
			int limit = mScreenXLimit - ix;
			if (ilen > limit) {
				to = mScreenXLimit;
				nextlen = ilen - limit;
			}
			while (nextlen != 0 && my < mScreenYLimit) {
				if (my != iy) {
					ix = 0;
				}
				// nextlen is zeroed on the last row to clear: when the range ends before the right
				// edge, or when the first row is filled exactly to the edge.
				if (to != mScreenXLimit || nextlen == ilen) {
					nextlen = 0;
				}
				for (int mx = ix; mx < to; mx++) {
					if (mMatrixIsEmpty[mx, my] == false) {
						mMatrixGrid[mx, my] = ' ';
						mMatrixIsEmpty[mx, my] = true;
						mMatrixIsDirty[mx, my] = true;
						mMatrixRowIsDirty[my] = true;
						mControlIsDirty = true;
					}
				}
				my++;
				if (nextlen < mScreenXLimit) {
					to = nextlen;
				} else {
					nextlen -= mScreenXLimit;
					to = mScreenXLimit;
				}
			}
			// Repaints if any change is pending, including changes left from earlier calls made
			// without an update.
			if (mControlIsDirty) {
				Invalidate();
				Update();
			}
			return true;
		}
	}
}
