using System.Windows.Forms;

namespace Components.CForm
{
    /// <summary>
    /// The frame of the main window at its default size (the client size CMain's designer
    /// sets), used to centre the first window position before any position is saved.
    /// </summary>
    public class CMainForm : Form
    {
        public CMainForm()
        {
            this.ClientSize = new System.Drawing.Size(1008, 733);
        }
    }
}
