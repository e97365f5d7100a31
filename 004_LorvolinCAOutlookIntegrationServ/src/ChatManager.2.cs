/*
 * Makes ChatManager, a ManagerBase, answer the IChat contract, whose SendMessage takes source and
 * target extensions, message text, a chat session id and a new-chat flag.
 */
using Lorvolin.CA.OutlookIntegrationServiceContracts;
using Lorvolin.CA.OutlookIntegrationDataContracts;

namespace Lorvolin.CA.OutlookIntegrationServiceConnection
{
    public partial class ChatManager : ManagerBase, IChat
    {
        #region IChat Members
        public void SendMessage(string sourceExtension, string targetExtension, string message, int chatSessionId, bool isNewChat)
        {
        }
        #endregion
    }
}
