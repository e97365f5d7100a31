/*
 * Owns the service-side connection to one add-in client: it creates the login, call, presence,
 * setting, chat and contact managers and holds the callback channel they use to reach the client.
 * The channel comes from the OperationContext assigned to ClientContext. Until that is set, or
 * after it is set to null, IsCallBackChannelAvailable is false and every forward by the managers
 * is skipped.
 */
using System;
using System.ServiceModel;
using Lorvolin.CA.OutlookIntegrationServiceContracts;

namespace Lorvolin.CA.OutlookIntegrationServiceConnection
{
    public class CommunicationManager
    {
        #region Constants
        /// <summary>
        /// Minutes, not seconds: the ClientContext setter turns 2 into a two-minute
        /// OperationTimeout.
        /// </summary>
        const Int32 timeOut = 2;
        #endregion

        #region Variables
        CallManager callManager;
        PresenceManager presenceManager;
        LoginManager loginManager;
        SettingManager settingManager;
        ContactManager contactManager;
        ChatManager chatManager;
        OperationContext clientContext;
        #endregion

        #region Properties
        public LoginManager LoginManager
        {
            get { return loginManager; }
        }

        public CallManager CallManager
        {
            get { return callManager; }
        }

        public PresenceManager PresenceManager
        {
            get { return presenceManager; }
        }

        public SettingManager SettingManager
        {
            get { return settingManager; }
        }

        public ContactManager ContactManager
        {
            get { return contactManager; }
        }

        public ChatManager ChatManager
        {
            get { return chatManager; }
        }

        public OperationContext ClientContext
        {
            get
            {
                return clientContext;
            }

            set
            {
                clientContext = value;
                // Timeout and callback channel are both taken from the new context; assigning null
                // clears CallbackChannel so no manager keeps sending to the previous client.
                if (value != null)
                {
                    clientContext.Channel.OperationTimeout = TimeSpan.FromMinutes(timeOut);
                    CallbackChannel = clientContext.GetCallbackChannel<ICAOIServiceCallBacks>();
                }
                else
                {
                    CallbackChannel = null;
                }

            }
        }

        public ICAOIServiceCallBacks CallbackChannel
        {
            get;
            private set;
        }

        public bool IsCallBackChannelAvailable
        {
            get
            {
                // Only the Opened state counts; Created, Opening, Closing, Closed and Faulted
                // channels all report false.
                if ((CallbackChannel != null) && ((CallbackChannel as System.ServiceModel.ICommunicationObject).State == CommunicationState.Opened))
                {
                    return true;
                }
                return false;
            }
        }

        #endregion

        #region Constructor
        public CommunicationManager()
        {
            loginManager = new LoginManager(this);
            callManager = new CallManager(this);
            presenceManager = new PresenceManager(this);
            settingManager = new SettingManager(this);
            // ChatManager is built without a reference to this manager, unlike the other five.
            chatManager = new ChatManager();
            contactManager = new ContactManager(this);
        }
        #endregion
    }
}
