using System;
using System.Data;
using System.Drawing;
using ClientEngine.DataStructure;
using Components.CCustomItems;

namespace CA.Main
{
    /// <summary>
    /// Delegates with which the main screen moves work from the event threads to its own thread
    /// (BeginInvoke / Invoke), one per marshalled method.
    /// </summary>
    internal delegate void UpdatePopUpScreenEventHandler(string strExt, DataRow dr);
    internal delegate void updateICDGroupDisplayDelegate(object sender, EventArgs<CEnum.ICDGroupLoginState> e);
    internal delegate void SetupContactStatusGenericEventHandler(string strExt, int pbxAssocId, CEnum.PresenceStatus presenceStatus);
    internal delegate void Delegate_UpdateICDOperationButton(bool bDisableAll);
    internal delegate void NetworkEventHandler(object sender, EventArgs<int> e);
    internal delegate void AbsentMessgeIconUpdateEventHandler(Image image, string absentMessage);
    internal delegate void Delegate_AbsentMessage(string strExtNum, string strAbsentMsg, int ascId, int umPresenceNo);
    internal delegate void ShowOpenFileDialog(CEnum.DocumentType documentType);
    internal delegate void Delegate_UpdateICDGroupStatus(CDataStrucPBXEvent.AllAgentLoginStatusEvent result);

    /// <summary>Contact menu actions by their ExecuteOperation number (CEnum.ToolStripItem).</summary>
    internal static class CConstInfo
    {
        internal enum CONTEXTMENU
        {
            PICKUP = CEnum.ToolStripItem.PickCallUp,
            CHAT = CEnum.ToolStripItem.Chat,
            ADDTOCONFERENCE = CEnum.ToolStripItem.AddMemberToConference
        }
    }
}
