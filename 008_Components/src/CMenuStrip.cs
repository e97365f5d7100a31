/*
 * A MenuStrip whose look comes from a MenuStripExRenderer built over a CustomMenuStripColorTable,
 * both created in the constructor. Its colour properties hold no values of their own and forward
 * straight to one of these two objects. Only ItemForeColor, ItemForeColor_Inactive and
 * HideArrowInToolStrip invalidate after a change; the other setters take effect at the next
 * repaint.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Components
{
    public class CMenuStrip : System.Windows.Forms.MenuStrip
    {
        /// <summary>
        /// Both are set in the constructor; every property below reads or writes through one of
        /// them.
        /// </summary>
        private MenuStripExRenderer myRenderer = null;
        private CustomMenuStripColorTable myColorTable = null;
        /// <summary>
        /// Forwards to the renderer's HideArrow and repaints so the change shows at once.
        /// </summary>
        public bool HideArrowInToolStrip 
        { 
            set 
            { 
                myRenderer.HideArrow = value; 
                this.Invalidate(); 
            }
            get 
            { 
                return myRenderer.HideArrow; 
            } 
        }

		#region Properties

		/// <summary>
		/// DefaultValue only tells the designer which value needs no serializing and is never
		/// applied here; the starting colour is whatever the renderer or colour table already
		/// holds.
		/// </summary>
		[System.ComponentModel.Category("ExtendedMenuStripEx")]
		[System.ComponentModel.Description("Specifies the fore color of sub menu items")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "0, 0, 0")]
		[System.ComponentModel.Browsable(true)]
		public Color SubItemForeColor
		{
			get { return myRenderer.SubItemForeColor; }
			set { myRenderer.SubItemForeColor = value; }
		}

		[System.ComponentModel.Category("ExtendedMenuStripEx")]
		[System.ComponentModel.Description("Specifies the background color of main menu items when selected")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "194, 224, 255")]
		[System.ComponentModel.Browsable(true)]
		public Color ItemBackColor_Hover
		{
			get { return myRenderer.ItemBackColor_Hover; }
			set { myRenderer.ItemBackColor_Hover = value; }
		}

		[System.ComponentModel.Category("ExtendedMenuStripEx")]
		[System.ComponentModel.Description("Specifies the border color around main menu item and its sub items")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "128, 128, 128")]
		[System.ComponentModel.Browsable(true)]
		public Color ItemDetailsBorderColor
		{
			// Border, separator and sub-item background colours live in the colour table, which
			// the renderer receives in its constructor, rather than in the renderer itself.
			get { return myColorTable.ItemDetailsBorderColor; }
			set { myColorTable.ItemDetailsBorderColor = value; }
		}

		[System.ComponentModel.Category("ExtendedMenuStripEx")]
		[System.ComponentModel.Description("Specifies the color of separator")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "189, 189, 189")]
		[System.ComponentModel.Browsable(true)]
		public Color SeparatorColor
		{
			get { return myColorTable.SeparatorColor; }
			set { myColorTable.SeparatorColor = value; }
		}

		[System.ComponentModel.Category("ExtendedMenuStripEx")]
		[System.ComponentModel.Description("Specifies the color of arrow showing next sub menu items")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "0, 0, 0")]
		[System.ComponentModel.Browsable(true)]
		public Color ArrowColor
		{
			get { return myRenderer.ArrowColor; }
			set { myRenderer.ArrowColor = value; }
		}

		[System.ComponentModel.Category("ExtendedMenuStripEx")]
		[System.ComponentModel.Description("Specifies the fore color of main menu items")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "0, 0, 0")]
		[System.ComponentModel.Browsable(true)]
		public Color ItemForeColor
		{
			get { return myRenderer.ItemForeColor; }
			set 
			{ 
				// Main-item text colours are repainted at once, since they show on the strip
				// itself.
				myRenderer.ItemForeColor = value;
                Invalidate();
            }
		}

		[System.ComponentModel.Category("ExtendedMenuStripEx")]
		[System.ComponentModel.Description("Specifies the background color of sub menu items")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "253, 253, 253")]
		[System.ComponentModel.Browsable(true)]
		public Color SubItemBackColor
		{
			get { return myColorTable.SubItemBackColor; }
			set { myColorTable.SubItemBackColor = value; }
		}

		[System.ComponentModel.Category("ExtendedMenuStripEx")]
		[System.ComponentModel.Description("Specifies the fore color of main menu items when being inactive")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "109, 109, 109")]
		[System.ComponentModel.Browsable(true)]
		public Color ItemForeColor_Inactive
		{
			get { return myRenderer.ItemForeColor_Inactive; }
			set 
			{ 
				myRenderer.ItemForeColor_Inactive = value;
                Invalidate();
            }
		}

        #endregion

        /// <summary>
        /// The colour table is built before the renderer because the renderer takes it as a
        /// constructor argument, and Renderer is assigned last so the strip draws with this
        /// renderer.
        /// </summary>
        public CMenuStrip()
        {
            // Set the rendering mode for the ToolStrip.
            this.RenderMode = ToolStripRenderMode.Professional;

            // Create the new ProfessionalColorTable for our Renderer
            myColorTable = new CustomMenuStripColorTable();

            // Create a new MenuStripExRenderer object and pass it the new ProfessionalColorTable
            myRenderer = new MenuStripExRenderer(myColorTable);

            // Set the Renderer property of the ToolStrip to this new object.
            this.Renderer = myRenderer;
        }

        /// <summary>
        /// The constructor never calls InitializeComponent, so components stays null and Dispose
        /// only passes on to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Component Designer
        private System.ComponentModel.IContainer components = null;

        //NOTE: The following procedure is required by the Component Designer
        //It can be modified using the Component Designer.
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
