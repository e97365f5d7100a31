/*
 * Draws a button entirely in user paint, with separate colour sets for normal, hover, pressed and
 * disabled looks. Mouse and focus overrides move MouseState between NONE, HOVER and DOWN, and each
 * change invalidates. OnPaint then picks the colours for the current state and draws the face, the
 * images, the optional border and the centred text. BackgroundImage and Image go through the same
 * helpers. An image larger than the control in either direction is cropped to a window chosen by
 * ImageAlign; otherwise it is scaled to fit inside a 2-pixel margin and placed by ImageAlign. A
 * greyed version is drawn while the button is disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Components.CCustomTabControl
{
  public class SubTabControl : System.Windows.Forms.Button
  {
    /// <summary>
    /// The visual state that decides which colour set ColorForBackground and ColorForBorder return.
    /// </summary>
    protected enum MouseStates
    {
      NONE = 0,
      HOVER = 1,
      DOWN = 2
    }

    private Color _cBackColor = Color.FromArgb(0, 0, 0);
    private Color _cBackColorHover = Color.FromArgb(120, 120, 120);
    private Color _cBackColorPress = Color.FromArgb(225, 225, 225);
    private Color _cForeColor = Color.FromArgb(255, 255, 255);

    private Color _cBorderColor = Color.FromArgb(110, 110, 110);
    private Color _cBorderColorHover = Color.FromArgb(120, 120, 120);
    private Color _cBorderColorPress = Color.FromArgb(120, 120, 120);

    private Color _cDisableBackColor = Color.FromArgb(128, 128, 128);
    private Color _cDisableForeColor = Color.FromArgb(195, 195, 195);
    private Color _cDisableBorderColor = Color.FromArgb(110, 110, 110);

    /// <summary>
    /// These colours are chosen at the start of each OnPaint and carry nothing from one paint to
    /// the next.
    /// </summary>
    private Color _drawBackColor;
    private Color _drawBorderColor;
    private Color _drawTextColor;

    private bool _borderVisible = true;
    private bool _disableVisible = true;
    private MouseStates _mouseState;

    /// <summary>
    /// This is added to the text rectangle's width, which moves the horizontally centred text right
    /// by half that amount. Example: Width 100 and CPaddingText 10 give a rectangle 109 wide,
    /// centred at 54.5 instead of 49.5.
    /// </summary>
    public int CPaddingText { get; set; }
    /// <summary>
    /// Every assignment invalidates, even when the state is unchanged, so each mouse or focus
    /// override triggers a repaint.
    /// </summary>
    protected MouseStates MouseState
    {
      get { return this._mouseState; }
      set { this._mouseState = value; Invalidate(); }
    }
    /// <summary>
    /// When false, a disabled button keeps its state colours. Images are still greyed, because the
    /// image helpers check Enabled directly.
    /// </summary>
    public bool CDisableVisible
    {
      get { return this._disableVisible; }
      set { _disableVisible = value; this.Invalidate(); }
    }
    public bool CBorderVisible
    {
      get { return this._borderVisible; }
      set { _borderVisible = value; this.Invalidate(); }
    }

    #region Drawing
    /// <summary>
    /// The value is also copied to Control.BackColor, so the base property matches the painted
    /// face.
    /// </summary>
    public Color CBackColor
    {
      get { return _cBackColor; }
      set { _cBackColor = value; BackColor = _cBackColor; Invalidate(); }
    }
    public Color CBackColorHover
    {
      get { return _cBackColorHover; }
      set { _cBackColorHover = value; Invalidate(); }
    }
    public Color CBackColorPress
    {
      get { return _cBackColorPress; }
      set { _cBackColorPress = value; Invalidate(); }
    }

    /// <summary>
    /// Text colour for enabled painting; it is also copied to Control.ForeColor.
    /// </summary>
    public Color CForceColor
    {
      get { return _cForeColor; }
      set { _cForeColor = value; ForeColor = _cForeColor; Invalidate(); }
    }

    public Color CBorderColor
    {
      get { return _cBorderColor; }
      set { _cBorderColor = value; Invalidate(); }
    }
    public Color CBorderColorHover
    {
      get { return _cBorderColorHover; }
      set { _cBorderColorHover = value; Invalidate(); }
    }
    public Color CBorderColorPress
    {
      get { return _cBorderColorPress; }
      set { _cBorderColorPress = value; Invalidate(); }
    }

    public Color CDisableBackColor
    {
      get { return _cDisableBackColor; }
      set { _cDisableBackColor = value; Invalidate(); }
    }
    public Color CDisableForeColor
    {
      get { return _cDisableForeColor; }
      set { _cDisableForeColor = value; Invalidate(); }
    }
    public Color CDisableBorderColor
    {
      get { return _cDisableBorderColor; }
      set { _cDisableBorderColor = value; Invalidate(); }
    }
    #endregion Drawing

    #region Constructor

    /// <summary>
    /// InitializeComponent creates the components container that Dispose releases. UserPaint makes
    /// OnPaint responsible for drawing the control.
    /// </summary>
    public SubTabControl()
    {
      InitializeComponent();

      SetStyle(ControlStyles.UserPaint, true);
      FlatStyle = FlatStyle.Standard;

      this.AllowDrop = true;
    }
    #endregion Constructor

    #region Event 
    protected override void OnPaint(PaintEventArgs pe)
    {
      // The base paint runs first, and everything below draws over it.
      base.OnPaint(pe);

      // Disabled colours apply only when CDisableVisible is set. Otherwise a disabled button is
      // painted in the colours of its mouse state.
      if (!this.Enabled && CDisableVisible)
      {
        _drawBackColor = CDisableBackColor;
        _drawBorderColor = CDisableBorderColor;
        _drawTextColor = CDisableForeColor;
      }
      else
      {
        _drawBackColor = ColorForBackground(MouseState);
        _drawBorderColor = ColorForBorder(MouseState);
        _drawTextColor = CForceColor;
      }

      Graphics grfx = pe.Graphics;

      grfx.FillRectangle(new SolidBrush(_drawBackColor),
                     new Rectangle(0, 0, this.Width, Height));

      // Right-edge separator line, drawn even when CBorderVisible is false.
      grfx.DrawLine(new Pen(_drawBorderColor), this.Width - 1, 0, this.Width - 1, this.Height);


      // The text size is used only by the MiddleCenter, ImageBeforeText placement in
      // DrawImageWhenImageSmallerThanWidth.
      Size stringSize = TextRenderer.MeasureText(grfx, this.Text, this.Font, new Size(this.Width, this.Height));

      #region BackgroundImage
      if (this.BackgroundImage != null)
      {
        // Being larger in either dimension selects cropping. A background image exactly the
        // control's size goes through the scaling path and is then drawn again over the whole
        // client area by DrawImageWhenImageEqualWidth.
        if (this.BackgroundImage.Width > this.Width || this.BackgroundImage.Height > this.Height)
        {
          DrawImageWhenImageLargerThanWidth(grfx, this.BackgroundImage);
        }
        else
        {
          DrawImageWhenImageSmallerThanWidth(grfx, this.BackgroundImage, stringSize);
        }
        if (this.BackgroundImage.Size == this.Size)
        {
          DrawImageWhenImageEqualWidth(grfx, this.BackgroundImage);
        }
      }
      #endregion BackgroundImage

      #region Image

      if (this.Image != null)
      {
        Image imageSource = this.Image;
        if (imageSource.Width > this.Width || imageSource.Height > this.Height)
        {
          DrawImageWhenImageLargerThanWidth(grfx, imageSource);
        }
        else
        {
          DrawImageWhenImageSmallerThanWidth(grfx, imageSource, stringSize);
        }
      }
      #endregion Image
      // The border is drawn after the images, so they cannot cover it.
      if (CBorderVisible)
        grfx.DrawRectangle(new Pen(_drawBorderColor), new Rectangle(0, 0, this.Width - 1, this.Height - 1));
      Rectangle TextRect = new Rectangle(0, 0, this.Width - 1 + CPaddingText, this.Height - 1);

      TextRenderer.DrawText(grfx, this.Text, this.Font, TextRect, _drawTextColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
    }

    /// <summary>
    /// base.OnMouseEnter is called, so handlers on the MouseEnter event are raised as usual by this
    /// override.
    /// </summary>
    protected override void OnMouseEnter(EventArgs e)
    {
      base.OnMouseEnter(e);
      MouseState = MouseStates.HOVER;
    }

    /// <summary>
    /// Keyboard focus shows the hover colours, the same as the pointer does.
    /// </summary>
    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);
      MouseState = MouseStates.HOVER;
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);
      MouseState = MouseStates.NONE;
    }

    protected override void OnMouseDown(MouseEventArgs mevent)
    {
      base.OnMouseDown(mevent);
      // Only the left button shows the pressed colours.
      if (mevent.Button == MouseButtons.Left)
      {
        MouseState = MouseStates.DOWN;
      }
    }

    protected override void OnMouseUp(MouseEventArgs mevent)
    {
      base.OnMouseUp(mevent);
      // ClientRectangle and mevent.Location are both in client coordinates, so the two agree
      // wherever the button sits in its parent.
      if (this.ClientRectangle.Contains(mevent.Location))
      {
        MouseState = MouseStates.HOVER;
      }
      else MouseState = MouseStates.NONE;
    }

    /// <summary>
    /// Losing focus and leaving the control both return the button to its normal colours.
    /// </summary>
    protected override void OnLostFocus(EventArgs e)
    {
      base.OnLostFocus(e);
      MouseState = MouseStates.NONE;
    }

    protected override void OnLeave(EventArgs e)
    {
      base.OnLeave(e);
      MouseState = MouseStates.NONE;
    }
    #endregion Event

    #region Image

    /// <summary>
    /// Scales the image down to at most the control size minus 4 pixels, then places it by
    /// ImageAlign. heightDescOneSite is half the leftover height, but at least 2. Example: Height
    /// 30 and a 16-pixel image give 7, so TopLeft draws at (2, 7).
    /// </summary>
    private void DrawImageWhenImageSmallerThanWidth(Graphics g, Image imageSource, Size size)
    {
      int imageWidth = Math.Min(imageSource.Width, this.Width - 4);
      int imageHeight = Math.Min(imageSource.Height, this.Height - 4);

      int widthDescOneSite = 2;
      int heightDescOneSite = Math.Max(4, this.Height - imageSource.Height) / 2;

      Bitmap bm = new Bitmap(imageSource, imageWidth, imageHeight);


      int X = 0, Y = 0;

      switch (ImageAlign)
      {
        case ContentAlignment.TopLeft:
          X = widthDescOneSite;
          Y = heightDescOneSite;
          break;
        case ContentAlignment.TopCenter:
          X = (this.Width - bm.Width) / 2;
          Y = heightDescOneSite;
          break;
        case ContentAlignment.TopRight:
          X = this.Width - bm.Width - 3;
          Y = heightDescOneSite;
          break;
        case ContentAlignment.MiddleLeft:
          X = heightDescOneSite;
          Y = (this.Height) / 2 - (bm.Height) / 2;
          break;
        case ContentAlignment.MiddleCenter:
          {
            // Centres the image in the space left of the text. Example: Width 120, text 60 wide
            // and an image 16 wide give 60/4 - 8 = 7, so X is 7. Neither X nor Y goes below 2.
            if (TextImageRelation == TextImageRelation.ImageBeforeText)
            {
              int x = Convert.ToInt32((this.Width - size.Width) / 4.0 - imageSource.Width / 2.0);
              X = Math.Max(2, x);
              Y = Math.Max(2, this.Height / 2 - bm.Height / 2);
            }
            else
            {
              // Centres using the source image size, not the scaled bitmap.
              X = Math.Max(2, this.Width / 2 - imageSource.Width / 2);
              Y = Math.Max(2, this.Height / 2 - imageSource.Height / 2);
            }
          }
          break;
        case ContentAlignment.MiddleRight:
          X = this.Width - bm.Width - widthDescOneSite - 1;
          Y = (this.Height) / 2 - (bm.Height) / 2;
          break;
        case ContentAlignment.BottomLeft:
          X = widthDescOneSite;
          Y = this.Height - heightDescOneSite - 1 - bm.Height;
          break;
        case ContentAlignment.BottomCenter:
          X = this.Width / 2 - bm.Width / 2;
          Y = this.Height - (heightDescOneSite / 2 + 1) - bm.Height;
          break;
        case ContentAlignment.BottomRight:
          X = this.Width - bm.Width - widthDescOneSite - 1;
          Y = this.Height - heightDescOneSite - 1 - bm.Height;
          break;
      }
      // Disabled drawing greys the bitmap against CDisableBackColor, whatever CDisableVisible is
      // set to.
      if (this.Enabled)
        g.DrawImage(bm, X, Y);
      else
        ControlPaint.DrawImageDisabled(g, bm, X, Y, CDisableBackColor);
      // The scaled copy is created on each paint and released here.
      bm.Dispose();
    }

    /// <summary>
    /// Copies the image and shows the part inside a (Width-2) by (Height-2) window chosen by
    /// ImageAlign, drawn at (1,1). Example: MiddleCenter with a 200x100 image on an 80x30 control
    /// puts the window at (60, 35) with size 78x28. Offsets go negative when only one dimension
    /// exceeds the control.
    /// </summary>
    private void DrawImageWhenImageLargerThanWidth(Graphics g, Image imageSource)
    {
      Bitmap bm = new Bitmap(imageSource);
      int x, y;

      Rectangle section = new Rectangle(0, 0, this.Width - 2, this.Height - 2);
      switch (ImageAlign)
      {
        case ContentAlignment.TopLeft:
          section = new Rectangle(0, 0, this.Width - 2, this.Height - 2);
          break;
        case ContentAlignment.TopCenter:
          x = imageSource.Width / 2 - this.Width / 2;
          y = 0;
          section = new Rectangle(x, y, this.Width - 2, this.Height - 2);
          break;
        case ContentAlignment.TopRight:
          y = 0;
          x = imageSource.Width - this.Width - 1;
          section = new Rectangle(x, y, this.Width - 2, this.Height - 2);
          break;
        case ContentAlignment.MiddleLeft:
          x = 0;
          y = imageSource.Height / 2 - this.Height / 2;
          section = new Rectangle(x, y, this.Width - 2, this.Height - 2);
          break;
        case ContentAlignment.MiddleCenter:
          x = imageSource.Width / 2 - this.Width / 2;
          y = imageSource.Height / 2 - this.Height / 2;
          section = new Rectangle(x, y, this.Width - 2, this.Height - 2);
          break;
        case ContentAlignment.MiddleRight:
          x = imageSource.Width - this.Width - 1;
          y = imageSource.Height / 2 - this.Height / 2;
          section = new Rectangle(x, y, this.Width - 2, this.Height - 2);
          break;
        case ContentAlignment.BottomLeft:
          x = 0;
          y = imageSource.Height - this.Height - 1;
          section = new Rectangle(x, y, this.Width - 2, this.Height - 2);
          break;
        case ContentAlignment.BottomCenter:
          x = imageSource.Width / 2 - this.Width / 2;
          y = imageSource.Height - this.Height - 1;
          section = new Rectangle(x, y, this.Width - 2, this.Height - 2);
          break;
        case ContentAlignment.BottomRight:
          x = imageSource.Width - this.Width - 1;
          y = imageSource.Height - this.Height - 1;
          section = new Rectangle(x, y, this.Width - 2, this.Height - 2);
          break;
      }
      Bitmap cropBm = CropImage(bm, section);
      if (this.Enabled)
        g.DrawImage(cropBm, 1, 1);
      else
        ControlPaint.DrawImageDisabled(g, cropBm, 1, 1, CDisableBackColor);
      // CropImage can return the same bitmap, so bm is disposed separately only when a new bitmap
      // was made.
      if (cropBm != bm) bm.Dispose();
      cropBm.Dispose();
    }

    /// <summary>
    /// Returns the source unchanged when the window is empty, which happens when the control is 2
    /// pixels or less in a dimension. Otherwise the result is one pixel smaller than the window
    /// each way. For a 78x28 window, a 77x27 bitmap receives the window's top-left part at (0,0).
    /// </summary>
    private Bitmap CropImage(Bitmap source, Rectangle section)
    {
      if (section.Width <= 0 || section.Height <= 0) return source;
      Bitmap bmp = new Bitmap(section.Width - 1, section.Height - 1);
      using (Graphics g = Graphics.FromImage(bmp))
      {
        g.DrawImage(source, 0, 0, section, GraphicsUnit.Pixel);
        return bmp;
      }
    }

    /// <summary>
    /// NONE and any unlisted value fall back to the normal colour. ColorForBorder maps states the
    /// same way.
    /// </summary>
    protected Color ColorForBackground(MouseStates state)
    {
      switch (state)
      {
        case MouseStates.HOVER:
          return CBackColorHover;

        case MouseStates.DOWN:
          return CBackColorPress;

        case MouseStates.NONE:
        default:
          return CBackColor;
      }
    }

    protected Color ColorForBorder(MouseStates state)
    {
      switch (state)
      {
        case MouseStates.HOVER:
          return CBorderColorHover;

        case MouseStates.DOWN:
          return CBorderColorPress;

        case MouseStates.NONE:
        default:
          return CBorderColor;
      }
    }

    /// <summary>
    /// When enabled, the image is stretched to the client rectangle; when disabled, it is greyed at
    /// the origin against CDisableBackColor.
    /// </summary>
    private void DrawImageWhenImageEqualWidth(Graphics g, Image imageSource)
    {
      if (this.Enabled)
        g.DrawImage(imageSource, this.ClientRectangle);
      else
        ControlPaint.DrawImageDisabled(g, imageSource, 0, 0, CDisableBackColor);
    }
    #endregion Image

    protected override void Dispose(bool disposing)
    {
      // Releases the container made by InitializeComponent before the base Button is disposed.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
    #endregion Component Designer generated code
  }
}
