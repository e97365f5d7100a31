using System;
using System.Windows.Forms;

namespace Components
{
    /// <summary>
    /// Menu item that reports Escape through the EscapeButton_Press event.
    /// </summary>
    public class CCustomizeToolStripMenuItem : System.Windows.Forms.ToolStripMenuItem
    {
        public CCustomizeToolStripMenuItem()
        {
            InitializeComponent();
        }
        public CCustomizeToolStripMenuItem(System.ComponentModel.IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            InitializeComponent();
        }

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

        [System.ComponentModel.Category("CCustomizeToolStripMenuItem")]
        public event EventHandler EscapeButton_Press;
        /// <summary>
        /// Escape is consumed here. Returning true stops the base handling, so the item's default
        /// Escape behaviour does not run. Handlers receive a null sender, so they cannot tell which
        /// item raised the event. Other keys reach the base class unchanged.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message m, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                if (EscapeButton_Press != null) EscapeButton_Press(null, new EventArgs());
                return true;
            }

            return base.ProcessCmdKey(ref m, keyData);
        }

        //NOTE: The following procedure is required by the Component Designer
        //It can be modified using the Component Designer.
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
