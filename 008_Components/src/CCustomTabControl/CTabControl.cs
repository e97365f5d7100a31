/*
 * Draws a tab strip whose headers, header background and page frame use configurable colours
 * instead of the native look. Tab headers are painted through the owner-draw DrawItem event. After
 * each native WM_PAINT, WndProc paints an overlay of borders, separators and edge strips straight
 * onto the window. DrawItemEvent records the index that last drew as selected in
 * currentTabIndexSelected, and the overlay reads it, so the overlay follows the most recent header
 * paint. At run time with top alignment, page rectangles are resized through TCM_ADJUSTRECT and
 * background erasing is suppressed. The colour setters only store the value and invalidate, so a
 * change shows on the next paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using LoggerIF;

namespace Components.CCustomTabControl
{
  public class CTabControl : System.Windows.Forms.TabControl
  {
    /// <summary>
    /// Win32 tab-control and window message codes, compared against Message.Msg in WndProc.
    /// </summary>
    private const int TCM_ADJUSTRECT = 0x1328;

    private const int WM_ERASEBKGND = 20;
    protected const int WM_PAINT = 0xf;

    /// <summary>
    /// These fields hold the header colours (active and inactive), the page background and the
    /// border. They are read by both DrawItemEvent and the WM_PAINT overlay in WndProc.
    /// </summary>
    private Color extBackColor = System.Drawing.Color.FromArgb(195, 195, 195);
    private Color extForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
    private Color extBackColor_Inactive = System.Drawing.Color.FromArgb(100, 100, 100);
    private Color extForeColor_Inactive = System.Drawing.Color.FromArgb(255, 255, 255);
    private Color extTabPageBackColor = System.Drawing.Color.FromArgb(0, 0, 0);
    private Color extTabControlBorderColor = System.Drawing.Color.FromArgb(200, 200, 200);

    #region Properties

    #region header
    /// <summary>
    /// The attributes put the property in the designer's CTabControl category. The setter
    /// invalidates, so both the owner-drawn headers and the WndProc overlay repaint in the new
    /// colour.
    /// </summary>
    [Category("CTabControl")]
    [Description("Specifies the upper background color of TabControl")]
    [DefaultValue(typeof(Color), "255, 255, 255")]
    [Browsable(true)]
    public Color TabControlBackColor
    {
      get
      {
        return extBackColor;
      }
      set
      {
        extBackColor = value;
        this.Invalidate();
      }
    }
    [Category("CTabControl")]
    [Description("Specifies the fore color of TabControl")]
    [DefaultValue(typeof(Color), "0, 0, 0")]
    [Browsable(true)]
    public Color TabControlForeColor
    {
      get
      {
        return extForeColor;
      }
      set
      {
        extForeColor = value;
        this.Invalidate();
      }
    }
    /// <summary>
    /// Fills headers that are not drawn as selected, and the strips WndProc paints over their
    /// native edges.
    /// </summary>
    [Category("CTabControl")]
    [Description("Specifies the background color of TabControl when being inactive")]
    [DefaultValue(typeof(Color), "241, 241, 241")]
    [Browsable(true)]
    public Color InactiveTabControlBackColor
    {
      get
      {
        return extBackColor_Inactive;
      }
      set
      {
        extBackColor_Inactive = value;
        this.Invalidate();
      }
    }
    [Category("CTabControl")]
    [Description("Specifies the fore color of TabControl when being inactive")]
    [DefaultValue(typeof(Color), "0, 0, 0")]
    [Browsable(true)]
    public Color InactiveTabControlForeColor
    {
      get
      {
        return extForeColor_Inactive;
      }
      set
      {
        extForeColor_Inactive = value;
        this.Invalidate();
      }
    }
    #endregion header


    #region tabpage
    /// <summary>
    /// DrawItemEvent copies this value to every TabPage.BackColor, so the pages change colour once
    /// headers are redrawn. The overlay also uses it to fill the header area right of the last tab
    /// and the inner page frame.
    /// </summary>
    [Category("CTabControl")]
    [Description("Specifies the back color of TabPages in TabControl ")]
    [DefaultValue(typeof(Color), "165, 182, 190")]
    [Browsable(true)]
    public Color TabPageBackColor
    {
      get
      {
        return extTabPageBackColor;
      }
      set
      {
        extTabPageBackColor = value;
        this.Invalidate();
      }
    }
    #endregion tabpage

    #region border
    /// <summary>
    /// Outlines the header strip, separates the tabs and frames the page area in the WndProc
    /// overlay.
    /// </summary>
    [Category("CTabControl")]
    [Description("Specifies the border color of TabControl ")]
    [DefaultValue(typeof(Color), "216, 222, 228")]
    [Browsable(true)]
    public Color TabControlBorderColor
    {
      get
      {
        return extTabControlBorderColor;
      }
      set
      {
        extTabControlBorderColor = value;
        this.Invalidate();
      }
    }
    #endregion border

    #endregion Properties

    #region Constructor, Dispose
    /// <summary>
    /// OwnerDrawFixed makes the base control raise DrawItem for each header, and DrawItemEvent
    /// handles it. Double buffering is enabled through both the style flag and the property.
    /// </summary>
    public CTabControl()
    {
      this.DrawItem += new DrawItemEventHandler(this.DrawItemEvent);
      this.DrawMode = TabDrawMode.OwnerDrawFixed;
      this.Alignment = TabAlignment.Top;

      this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
      this.DoubleBuffered = true;
    }

    /// <summary>
    /// Does the same setup as the parameterless constructor and also registers with the given
    /// container, so the control is disposed with it. A null container throws on Add.
    /// </summary>
    public CTabControl(IContainer container)
    {
      this.DrawItem += new DrawItemEventHandler(this.DrawItemEvent);
      container.Add(this);
      this.DrawMode = TabDrawMode.OwnerDrawFixed;
      this.Alignment = TabAlignment.Top;

      this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
      this.DoubleBuffered = true;
    }

    protected override void Dispose(bool disposing)
    {
      // Removing a newly built delegate works because delegates compare equal by target and
      // method. This detaches the handler added in the constructor.
      this.DrawItem -= new DrawItemEventHandler(this.DrawItemEvent); 
      base.Dispose(disposing);
    }

    #endregion Constructor, Dispose

    /// <summary>
    /// The sequential layout of four ints mirrors the native RECT. That lets GetLParam read the
    /// rectangle TCM_ADJUSTRECT points to, and lets StructureToPtr write it back.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]

    private struct RECT
    {

      public int Left;

      public int Top;

      public int Right;

      public int Bottom;

    }

    #region event method

    protected override void WndProc(ref Message m)
    {
      try
      {
        // Returning 1 tells Windows the background was already erased, so it is not cleared before
        // painting. The base handler is skipped for this message.
        if ((int)this.Alignment == (int)TabAlignment.Top && m.Msg == WM_ERASEBKGND)
        {
          m.Result = (IntPtr)1;
          return;
        }
        // Skipped in design mode so the designer keeps the native page layout; at run time the
        // rectangle is rewritten from this control's client rectangle widened by Margin.
        if ((int)this.Alignment == (int)TabAlignment.Top && m.Msg == TCM_ADJUSTRECT && !this.DesignMode)
        {
          RECT rc = (RECT)m.GetLParam(typeof(RECT));
          rc.Top = this.ClientRectangle.Top - this.Margin.Top;
          rc.Left = this.ClientRectangle.Left - this.Margin.Left;
          rc.Right = this.ClientRectangle.Right + this.Margin.Right;
          rc.Bottom = this.ClientRectangle.Bottom + this.Margin.Bottom;
          // The rectangle is written back into the message's own buffer before base.WndProc, so
          // the native handler continues with the widened rectangle.
          Marshal.StructureToPtr(rc, m.LParam, true);
        }
        base.WndProc(ref m);
        if (m.Msg == WM_PAINT)
        {
          // This runs after base.WndProc so the lines land on top of what the native control drew.
          // The Graphics comes from the window handle, not from a paint event.
          using (Graphics g = Graphics.FromHwnd(this.Handle))
          {
            if (this.TabPages.Count > 0)
            {
              // The last tab's rectangle gives the header height and the x where the empty header
              // area starts. Example: headers 20 high ending at x=150 on a 400-wide control give
              // an outline 399 by 22 and a page-colour fill from x=150 that is 249 wide.
              Rectangle r = GetTabRect(this.TabPages.Count - 1);
              var tab_t = this.TabPages[this.TabPages.Count - 1];

              Rectangle r_main_bounder = new Rectangle();
              r_main_bounder.Location = new Point(0, 0);
              r_main_bounder.Size = new Size(this.Width - 1, r.Height + 2);
              g.DrawRectangle(new System.Drawing.Pen(new SolidBrush(extTabControlBorderColor)), r_main_bounder);

              Rectangle r_header_background = new Rectangle();
              r_header_background.Location = new Point(r.Right, 1);
              r_header_background.Size = new Size(this.Width - r.Right - 1, r.Height + 2);
              g.FillRectangle(new SolidBrush(extTabPageBackColor), r_header_background);

              // Each tab gets a border-colour separator on its right edge. For non-selected tabs,
              // the left two columns, the column next to the right edge and four rows starting one
              // row above the top are covered in the inactive colour.
              for (int i = 0; i <= this.TabCount - 1; i++)
              {
                Rectangle r_current = GetTabRect(i);
                if (i == currentTabIndexSelected)
                {
                  g.DrawLine(new System.Drawing.Pen(new SolidBrush(extTabControlBorderColor)), r_current.X + r_current.Width - 1, r_current.Y - 1, r_current.X + r_current.Width - 1, r_current.Height + 1);
                  // Only the first tab, when selected, gets a one-pixel column to its left in the
                  // active colour.
                  if (i == 0)
                    g.FillRectangle(new SolidBrush(extBackColor), r_current.X - 1, r_current.Y, 1, r_current.Height);
                }
                else
                {
                  g.DrawLine(new System.Drawing.Pen(new SolidBrush(extTabControlBorderColor)), r_current.X + r_current.Width - 1, r_current.Y - 1, r_current.X + r_current.Width - 1, r_current.Height + 1);

                  g.FillRectangle(new SolidBrush(extBackColor_Inactive), r_current.X, r_current.Y, 2, r_current.Height);
                  g.FillRectangle(new SolidBrush(extBackColor_Inactive), r_current.X + r_current.Width - 2, r_current.Y, 1, r_current.Height);
                  g.FillRectangle(new SolidBrush(extBackColor_Inactive), r_current.X, r_current.Y - 1, r_current.Width - 1, 4);
                }
              }
              // The page frame is built from the first tab's rectangle. With headers 20 high, a
              // border-colour line at y=22 and a page-colour line at y=23 separate headers from
              // page. The left, bottom and right edges each get an outer border-colour line with a
              // page-colour line just inside it.
              Rectangle r_current_inner_bounder = GetTabRect(0);

              g.DrawLine(new System.Drawing.Pen(new SolidBrush(extTabPageBackColor)), r_current_inner_bounder.X - 2, r_current_inner_bounder.Height + 3, r_current_inner_bounder.X + this.Width, r_current_inner_bounder.Height + 3);
              g.FillRectangle(new SolidBrush(extTabPageBackColor), r_current_inner_bounder.X - 1, r_current_inner_bounder.Height + 2, 2, this.Height - 1);
              g.FillRectangle(new SolidBrush(extTabPageBackColor), r_current_inner_bounder.X - 2, this.Height - 2, this.Width, 1);
              g.FillRectangle(new SolidBrush(extTabPageBackColor), this.Width - 2, r_current_inner_bounder.Height + 2, 1, this.Height - 1);

              g.DrawLine(new System.Drawing.Pen(new SolidBrush(extTabControlBorderColor)), r_current_inner_bounder.X - 2, r_current_inner_bounder.Height + 2, r_current_inner_bounder.X + this.Width, r_current_inner_bounder.Height + 2);
              g.FillRectangle(new SolidBrush(extTabControlBorderColor), r_current_inner_bounder.X - 2, r_current_inner_bounder.Height + 2, 1, this.Height - 1);
              g.FillRectangle(new SolidBrush(extTabControlBorderColor), r_current_inner_bounder.X - 2, this.Height - 1, this.Width, 1);
              g.FillRectangle(new SolidBrush(extTabControlBorderColor), this.Width - 1, r_current_inner_bounder.Height + 2, 1, this.Height - 1);
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Any exception during message handling is logged with this tag and not rethrown.
        CErrorLog.writeError("[CTabControl - WindProc] " + ex.Message.ToString());
      }
      
    }
    /// <summary>
    /// DrawItemEvent writes this when a header paints as selected, and the WM_PAINT overlay reads
    /// it. It starts at 0 before any header has been drawn.
    /// </summary>
    private int currentTabIndexSelected = 0;



    private void DrawItemEvent(object sender, DrawItemEventArgs e)
    {
      try
      {
        Graphics g = e.Graphics;

        Color foreColor;
        // Widening by 2 pixels lets each header fill reach over the gap to its neighbour.
        Rectangle r = GetTabRect(e.Index);
        r.Size = new Size(r.Width + 2, r.Height);
        TabPage t = this.TabPages[e.Index];
        // This is an exact equality test, so a state that carries other flags besides Selected
        // takes the inactive branch.
        if (e.State == DrawItemState.Selected)
        {
          currentTabIndexSelected = e.Index;
          using (SolidBrush sb = new SolidBrush(extBackColor))
          {
            foreColor = extForeColor;

            // Both inner branches fill the same rectangle, so the active colour is used whenever
            // this tab is the SelectedTab.
            if (SelectedTab.Equals(t))
            {
              if (SelectedTab.Equals(TabPages[0]))
                g.FillRectangle(sb, r);
              else
                g.FillRectangle(sb, r);
            }
            e.DrawFocusRectangle();
          }
        }
        else
        {
          using (SolidBrush sb = new SolidBrush(extBackColor_Inactive))
          {
            foreColor = extForeColor_Inactive;
            g.FillRectangle(sb, r);
            // On every inactive header draw, this also covers a 2-pixel column left of the first
            // tab, starting one row above it, in the inactive colour.
            Rectangle r_current = GetTabRect(0);
            g.FillRectangle(sb, r_current.X - 2, r_current.Y - 1, 2, r_current.Height + 1);
          }
        }


        using (StringFormat stringFlags = new StringFormat())
        {
          stringFlags.Alignment = StringAlignment.Center;
          stringFlags.LineAlignment = StringAlignment.Center;
          // The text is centred both ways inside the widened header rectangle.
          g.DrawString(t.Text, this.Font, new SolidBrush(foreColor), r, new StringFormat(stringFlags));
        }

        // Every page's BackColor is reset on every header draw; this is how TabPageBackColor
        // reaches the pages.
        foreach (TabPage tp in this.TabPages)
        {
          tp.BackColor = extTabPageBackColor;
        }
        
      }
      catch (Exception ex)
      {
        // Failures are logged with this tag and not rethrown out of the paint cycle.
        CErrorLog.writeError("[CTabControl - DrawItemEvent] " + ex.Message.ToString());
      }
     
    }


    #endregion event method
  }
}
