using System;
using System.Windows.Forms;

namespace CA.Main.SpeedDial
{
    /// <summary>
    /// The dial box of the main screen: a combo box of recently dialled numbers that tells its
    /// owner when text is pasted into it (the pasted number is then dialled as typed).
    /// </summary>
    public class DialComboBox : ComboBox
    {
        private const int WM_PASTE = 0x0302;

        /// <summary>Raised when text is pasted by the menu, Ctrl+V or Shift+Insert.</summary>
        public event EventHandler PasteActionReceived;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE) OnPasteActionReceived();
            base.WndProc(ref m);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Mono's combo box does not route the paste keys through WM_PASTE.
            if ((e.Control && e.KeyCode == Keys.V) || (e.Shift && e.KeyCode == Keys.Insert)) OnPasteActionReceived();
            base.OnKeyDown(e);
        }

        private void OnPasteActionReceived()
        {
            if (PasteActionReceived != null) PasteActionReceived(this, EventArgs.Empty);
        }
    }
}
