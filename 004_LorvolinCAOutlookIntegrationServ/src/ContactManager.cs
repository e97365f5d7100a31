/*
 * Handles contact requests in two directions. GetContactsData and GetContactMenuProperty raise
 * events to subscribers, then block on a ManagerBase wait handle. They wake when the matching
 * Response method stores the result in a field and signals, or when 12 seconds pass. Name lookups
 * and contact change notifications are pushed to the connected client through the
 * CommunicationManager's callback channel when it is available. The client's name answers come
 * back through the NameResponse methods and are raised as events.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Reflection;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using Lorvolin.CA.OutlookIntegrationServiceContracts;

namespace Lorvolin.CA.OutlookIntegrationServiceConnection
{
    public partial class ContactManager : ManagerBase, IContact
    {
        public event Lorvolin.CA.OutlookIntegrationDataContracts.GetOutlookContactNameResponseEventHandler OnGetOutlookContactNameResponse;
        public event Lorvolin.CA.OutlookIntegrationDataContracts.GetOutlookContactNameListResponseEventHandler OnGetOutlookContactNameListResponse;
        public event Lorvolin.CA.OutlookIntegrationDataContracts.GetContactsDataEventHandler OnGetContactsData;
        public event Lorvolin.CA.OutlookIntegrationDataContracts.GetContactMenuPropertyEventHandler OnGetContactMenuProperty;

        /// <summary>
        /// Holds the latest GetContactsDataResponse payload until GetContactsData returns it. It is
        /// not cleared between calls, so a wait that times out returns the previous payload, or
        /// null if none arrived yet.
        /// </summary>
        private List<Lorvolin.CA.OutlookIntegrationDataContracts.ContactGroup> contactsData;
        /// <summary>
        /// Plays the same role as contactsData, for GetContactMenuPropertyResponse and
        /// GetContactMenuProperty.
        /// </summary>
        private Dictionary<ContextMenuPropertyType, ItemProperty> contactMenuProperty;
        /// <summary>
        /// Supplies the callback channel and its availability flag. When it is null, every push
        /// method here does nothing.
        /// </summary>
        private CommunicationManager communicationManager;

        public ContactManager(CommunicationManager manager)
        {
            communicationManager = manager;
        }

        #region ICAOIService
        
        public List<Lorvolin.CA.OutlookIntegrationDataContracts.ContactGroup> GetContactsData()
        {
            MethodBase mb = MethodInfo.GetCurrentMethod();
            // Created before the event is raised, so a handler that calls GetContactsDataResponse
            // synchronously already finds the handle. The auto-reset handle stays signaled until
            // the wait below consumes it.
            CreateWaitHandle(mb);
            if (OnGetContactsData != null)
            {
                OnGetContactsData();
            }
            // Waits at most 12000 ms and ignores whether a signal came. With no subscriber nobody
            // responds, so the call returns after the full timeout with whatever contactsData
            // held.
            WaitOneEvent(mb);
            return this.contactsData;
        }

        public Dictionary<ContextMenuPropertyType, ItemProperty> GetContactMenuProperty(Contact contact)
        {
            MethodBase mb = MethodInfo.GetCurrentMethod();
            CreateWaitHandle(mb);
            if (OnGetContactMenuProperty != null)
            {
                // The answer is expected through GetContactMenuPropertyResponse, whose name maps
                // to the same wait handle key as this method.
                OnGetContactMenuProperty(contact);
            }
            WaitOneEvent(mb);
            return this.contactMenuProperty;
        }

        public void GetOutlookContactNameList(List<string> callerNumberLists)
        {
            // Sent only while the callback channel is available. Otherwise the request is dropped,
            // and no list response follows from this call.
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.GetOutlookContactNameList(callerNumberLists);
            }
        }


        /// <summary>
        /// Carries the client's answer to GetOutlookContactNameList. It is raised as an event and
        /// does not touch the wait handles.
        /// </summary>
        public void GetOutlookContactNameListResponse(Dictionary<string, string> contactDictionary)
        {
            if (OnGetOutlookContactNameListResponse != null)
            {
                OnGetOutlookContactNameListResponse(contactDictionary);
            }
        }


        public void GetOutlookContactName(string callerNumber)
        {
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.GetOutlookContactName(callerNumber);
            }
        }


        public void GetOutlookContactNameResponse(string callerNumber, string callerName)
        {
            if (OnGetOutlookContactNameResponse != null)
            {
                OnGetOutlookContactNameResponse(callerNumber, callerName);
            }
        }
        #endregion

        #region IContact
        public void GetContactsDataResponse(List<Lorvolin.CA.OutlookIntegrationDataContracts.ContactGroup> contactsData)
        {
            // Stored before signaling, so the waiting GetContactsData thread reads the new value
            // once it wakes.
            this.contactsData = contactsData;
            // The current method name already ends with Response, so it resolves to the same key
            // CreateWaitHandle used for GetContactsData. If that handle was never created, the
            // signal is skipped.
            SetEvent(MethodInfo.GetCurrentMethod());
        }

        public void GetContactMenuPropertyResponse(Dictionary<ContextMenuPropertyType, ItemProperty> contactMenuProperty)
        {
            this.contactMenuProperty = contactMenuProperty;
            SetEvent(MethodInfo.GetCurrentMethod());
        }

        /// <summary>
        /// This and the following Event methods forward change notifications to the client
        /// unchanged, and drop them when no callback channel is available.
        /// </summary>
        public void ContactGroupUpdatedEvent(ContactGroup updatedContactGroup)
        {
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.ContactGroupUpdatedEvent(updatedContactGroup);
            }

        }

        public void ContactGroupDeletedEvent(ContactGroup deletedContactGroup)
        {
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.ContactGroupDeletedEvent(deletedContactGroup);
            }
        }

        public void ContactGroupAddedEvent(ContactGroup addedContactGroup)
        {
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.ContactGroupAddedEvent(addedContactGroup);
            }
        }

        public void ContactListGroupUpdatedEvent(ContactListGroup updatedContactListGroup)
        {
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.ContactListGroupUpdatedEvent(updatedContactListGroup);
            }
        }

        public void ContactListGroupDeletedEvent(ContactListGroup deletedContactListGroup)
        {
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.ContactListGroupDeletedEvent(deletedContactListGroup);
            }
        }

        public void ContactListGroupAddedEvent(ContactListGroup addedContactListGroup)
        {
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.ContactListGroupAddedEvent(addedContactListGroup);
            }
        }

        public void ContactUpdatedEvent(List<Contact> updatedContact)
        {
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.ContactUpdatedEvent(updatedContact);
            }
        }

        public void ContactDeletedEvent(List<Contact> deletedContact)
        {
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.ContactDeletedEvent(deletedContact);
            }
        }

        public void ContactAddedEvent(List<Contact> addedContact)
        {
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.ContactAddedEvent(addedContact);
            }
        }

        public void ContactPresenceDataListUpdatedEvent(List<ContactPresenceData> contactPresenceDataList)
        {
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.ContactPresenceDataListUpdatedEvent(contactPresenceDataList);
            }
        }
        #endregion
    }
}
