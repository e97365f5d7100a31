/*
 * Carries a message, its title, and the button and icon types for a message box.
 */
namespace CA.CRM
{
    public class ErrorMessage
    {
        public string strMessage = string.Empty;
        public string strTitle = string.Empty;
        public Components.CDialog.CMessageBox.buttontype iButtonType;
        public Components.CDialog.CMessageBox.iconType dialogIcon;
    }
}
