/*
 * Serves presence queries from the add-in by asking the assistant through events and blocking
 * until the answer arrives, and pushes presence changes back to the add-in. GetPresenceStatusList
 * and GetPresenceStatus each create a wait handle for themselves, raise their event, wait, then
 * return the field that the matching Response method stored before calling SetEvent. Updates from
 * the assistant go straight out through the CommunicationManager callback channel when it is open.
 */
using System;
using System.Collections.Generic;
using Lorvolin.CA.OutlookIntegrationServiceContracts;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using System.Reflection;

namespace Lorvolin.CA.OutlookIntegrationServiceConnection
{
    public class PresenceManager : ManagerBase, IPresence
    {
        #region Delegate Varaibles
        public event SetPresenceStatusEventHandler OnSetPresenceStatus;
        public event GetPresenceStatusListEventHandler OnGetPresenceStatusList;
        public event GetPresenceStatusEventHandler OnGetPresenceStatus;
        #endregion

        #region Variables
        /// <summary>
        /// Last values stored by the Response methods; they are not cleared before a new wait, so a
        /// request returns whatever was stored most recently, or null before any response.
        /// </summary>
        List<PresenceStatus> presenceStatusList;
        PresenceStatus presenceStatus;
        private CommunicationManager communicationManager;
        #endregion

        #region Constructor
        public PresenceManager(CommunicationManager manager)
        {
            communicationManager = manager;
        }
        #endregion

        #region Methods 
        /// <summary>
        /// The wait handle is created before the event is raised, so it is already in place if a
        /// handler answers synchronously during the raise.
        /// </summary>
        public System.Collections.Generic.List<Lorvolin.CA.OutlookIntegrationDataContracts.PresenceStatus> GetPresenceStatusList()
        {
            MethodBase mBase = (MethodBase)MethodInfo.GetCurrentMethod();
            CreateWaitHandle(mBase);
            if (OnGetPresenceStatusList != null)
            {
                OnGetPresenceStatusList();
            }
            WaitOneEvent(mBase);
            return presenceStatusList;
        }

        public Lorvolin.CA.OutlookIntegrationDataContracts.PresenceStatus GetPresenceStatus(string extensionNumber)
        {
            MethodBase mBase = (MethodBase)MethodInfo.GetCurrentMethod();
            CreateWaitHandle(mBase);
            if (OnGetPresenceStatus != null)
            {
                OnGetPresenceStatus(extensionNumber);
            }
            WaitOneEvent(mBase);
            return presenceStatus;
        }
        #endregion

        #region Helper
        /// <summary>
        /// Only the status is handed to OnSetPresenceStatus; extensionNumber is accepted for the
        /// contract but not passed on, and nothing waits for a reply.
        /// </summary>
        public void SetPresenceStatus(string extensionNumber, Lorvolin.CA.OutlookIntegrationDataContracts.PresenceStatus presenceStatus)
        {
            if (OnSetPresenceStatus != null)
            {
              OnSetPresenceStatus(presenceStatus);
            }
        }

        /// <summary>
        /// The list is stored before SetEvent, so the caller waiting in GetPresenceStatusList reads
        /// this list once it is released.
        /// </summary>
        public void GetPresenceStatusListResponse(List<Lorvolin.CA.OutlookIntegrationDataContracts.PresenceStatus> presenceStatusList)
        {
            this.presenceStatusList = presenceStatusList;
            SetEvent(MethodInfo.GetCurrentMethod());
        }

        public void GetPresenceStatusResponse(Lorvolin.CA.OutlookIntegrationDataContracts.PresenceStatus presenceStatus)
        {
            this.presenceStatus = presenceStatus;
            SetEvent(MethodInfo.GetCurrentMethod());
        }

        /// <summary>
        /// Both update events send the assistant's data to the add-in without storing it in
        /// presenceStatusList or presenceStatus.
        /// </summary>
        public void PresenceStatusListUpdatedEvent(List<Lorvolin.CA.OutlookIntegrationDataContracts.PresenceStatus> presenceStatusList)
        {
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.PresenceStatusListUpdatedEvent(presenceStatusList);
            }
        }

        public void PresenceStatusUpdatedEvent(Lorvolin.CA.OutlookIntegrationDataContracts.PresenceStatus presenceStatus)
        {
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.PresenceStatusUpdatedEvent(presenceStatus);
            }
        }
        #endregion
    }
}
