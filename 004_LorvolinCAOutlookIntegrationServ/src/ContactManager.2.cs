/*
 * Forwards contact search results to the add-in: SearchResult passes the search id and the found
 * contacts through the callback channel, and drops them when no manager is set or the channel is
 * not open.
 */
using System.Collections.Generic;
using Lorvolin.CA.OutlookIntegrationServiceContracts;
using Lorvolin.CA.OutlookIntegrationDataContracts;

namespace Lorvolin.CA.OutlookIntegrationServiceConnection
{
    public partial class ContactManager : ManagerBase, IContact
    {
        #region IContact Members
        public void SearchResult(int searchID, List<Contact> contactList)
        {
            if (communicationManager != null)
            {
                if (communicationManager.IsCallBackChannelAvailable)
                {
                    communicationManager.CallbackChannel.SearchResult(searchID, contactList);
                }
            }
        }
        #endregion
    }
}
