/*
 * Relays a chat start request, with its association id, chat type and caller number, to whatever
 * handlers subscribe to OnStartChat; with no subscriber the call does nothing.
 */
using System.ServiceModel;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using Lorvolin.CA.OutlookIntegrationServiceContracts;

namespace Lorvolin.CA.OutlookIntegrationServiceConnection
{
    public partial class ChatManager : ManagerBase, IChat
    {
        public event Lorvolin.CA.OutlookIntegrationDataContracts.StartChatEventHandler OnStartChat;
        
        #region IChat

        public void StartChat(int asscId, ChatType chatType, string callerNumber)
        {
            if (OnStartChat != null)
            {
                OnStartChat(asscId, chatType, callerNumber); 
            }
        }
        #endregion
    }
}
