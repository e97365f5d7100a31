using System.Windows.Forms;

namespace Components.CIPTextBox
{
    /// <summary>
    /// One of the four number fields of CIPTextBox.
    /// </summary>
    public class CIPSubTextBox : TextBox
    {
    }
}
