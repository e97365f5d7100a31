/*
 * Draws a one-pixel border over a borderless list box, in CHoverColor after the mouse has moved
 * over it and in CBorderColor otherwise. The border is painted from WndProc after the base handles
 * message 0x000F, onto a Graphics from CreateGraphics, so it goes on top of whatever the base
 * drew. The other listed messages and several mouse handlers call Invalidate to bring that repaint
 * about. isHover is the state they share: OnMouseMove sets it and OnMouseLeave clears it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Components.CCustomListBox
{
    /// <summary>
    /// Ovewrridden listbox control with active item display
    /// </summary>
    public class CCustomListBox : ListBox
    {
        #region Declaration
        /// <summary>
        /// Backing fields for the colour properties; the CBackColor and CForceColor setters also
        /// copy their value into the standard BackColor and ForeColor.
        /// </summary>
        private Color _cBackColor = Color.FromArgb(000, 00, 00);
        private Color _cForeColor = Color.FromArgb(255, 255, 255);
        
        private Color _cBorderColor = Color.FromArgb(110, 110, 110);
        private Color _cHoverColor = Color.FromArgb(120, 120, 120);
        /// <summary>
        /// The brush the border is drawn with; WndProc disposes and replaces it on each pass, so it
        /// only holds the colour chosen for the latest paint.
        /// </summary>
        private Brush BorderBrush = new SolidBrush(Color.FromArgb(110, 110, 110));

        public Color CBackColor
        {
            get
            {
                return _cBackColor;
            }
            set
            {
                _cBackColor = value;
                BackColor = _cBackColor;
                Invalidate(); 
            }
        }
        /// <summary>
        /// The value is also written to ForeColor, and Drawing writes it again after each border,
        /// so a ForeColor set directly is replaced on the next paint.
        /// </summary>
        public Color CForceColor
        {
            get
            {
                return _cForeColor;
            }
            set
            {
                _cForeColor = value;
                ForeColor = _cForeColor;
                Invalidate();
            }
        }
        
        public Color CHoverColor
        {
            get
            {
                return _cHoverColor;
            }
            set
            {
                _cHoverColor = value;
                Invalidate();
            }
        }
        public Color CBorderColor
        {
            get
            {
                return _cBorderColor;
            }
            set
            {
                _cBorderColor = value;
                Invalidate();
            }
        }
        
        /// <summary>
        /// Becomes true after the mouse moves over the list and false after it leaves; hovering
        /// alone does not set it.
        /// </summary>
        bool isHover = false;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the Custom ListBox
        /// </summary>
        public CCustomListBox()
        {
            InitializeComponent();
            // The native border is turned off, so the only border shown is the one Drawing paints.
            this.BorderStyle = BorderStyle.None;
            DoubleBuffered = true;
        }

        #endregion

        #region Procedure
    
        protected override void WndProc(ref Message m)
        { 
            // The base handles each message first, so the border drawn below lands on top of
            // whatever the base painted.
            base.WndProc(ref m);

            switch (m.Msg)
            {
                case 0x000F:
                    //if hover mouse over listView
                    this.BorderBrush.Dispose();
                    if (isHover)
                    {
                        //set border to light
                        this.BorderBrush = new SolidBrush(_cHoverColor);
                    }
                    else
                    {
                        //Set Border to dark
                        this.BorderBrush = new SolidBrush(CBorderColor);

                    }
                    Drawing();
                    break;
                
                //someway these are capture to wndProc
                case 0x0021:
                // These message codes only request a repaint, which later runs the border branch
                // above, so the border is restored after the changes they signal.
                case 0x100:
                case 0x114:
                case 0x115:
                case 0x020A:
                case 0x030A:
                case 0x030e:
                    this.Invalidate();
                    break;
            }

        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            this.Invalidate();
            
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            isHover = false;
            this.Invalidate();
        }
           
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.Invalidate();
            DoubleBuffered = true;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            this.Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Any movement marks the list as hovered, but no repaint is requested here; the hover
            // colour appears at the next repaint, for example from OnMouseHover or a click.
            isHover = true;
            DoubleBuffered = true;
        }

        /// <summary>
        /// Drawing the Border
        /// </summary>
        private void Drawing()
        {
            Graphics g;
            g = CreateGraphics();
            // Width and height less one keep the one-pixel rectangle inside the control; a 100 by
            // 50 list gets a border from 0,0 to 99,49.
            Rectangle rect = new Rectangle(ClientRectangle.X, ClientRectangle.Y, Width - 1, Height - 1);
            
            
            using (Pen pen = new Pen(BorderBrush, 1))
                g.DrawRectangle(pen, rect);
            g.Dispose();
            // ForeColor is set back to the CForceColor value after every border draw.
            this.ForeColor = _cForeColor;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
