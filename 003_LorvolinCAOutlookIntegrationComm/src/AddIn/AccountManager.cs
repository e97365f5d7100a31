namespace Lorvolin.CA.OutlookIntegrationCommon.AddIn
{
    using System;
    using System.Reflection;
    using Lorvolin.CA.OutlookIntegrationCommon.Connection;
    using Lorvolin.CA.OutlookIntegrationCommon.Controller;
    using Lorvolin.CA.OutlookIntegrationCommon.Interface;
    using Lorvolin.CA.OutlookIntegrationCommon.Login;
    using Lorvolin.CA.OutlookIntegrationDataContracts;
    using CAOITapiHelper;
    using System.Threading;

    /// <summary>
    /// This class is used to manage the login and logout
    /// </summary>
    public class AccountManager : IAccountManager
    {
        /// <summary>
        /// object for connecting to telephony service
        /// </summary>
        private static CAOITapiHelper tapi;
        /// <summary>
        /// controller object
        /// </summary>
        private Controller controller;
        /// <summary>
        /// Thread for connecting to telephony service
        /// </summary>
        private Thread InitTelephonyThread;
        /// <summary>
        /// user data object
        /// </summary>
        private UserData userData;

        /// <summary>
        /// Event triggered for update login status
        /// </summary>
        public event LoginStatusChangeEventHandler LoginStatusChanged;

        /// <summary>
        /// Event triggered for update license type
        /// </summary>
        public event LicenseTypeChangeEventHandler LicenseTypeChanged;
                
        /// <summary>
        /// Gets a value indicating whether logged in to server
        /// </summary>
        public bool IsLoggedIn
        {
            // Being logged in is inferred only from held user data: a login response sets it,
            // while logout, any connection state other than Connected, and Deinitialize all clear
            // it.
            get { return this.userData != null; }
        }

        /// <summary>
        /// Gets the current type of license
        /// </summary>
        public LicenseType LicenseType
        {
            // With no logged-in user this falls back to OutlookLicense, so callers always get a
            // license type even before login or after disconnect.
            get
            {
                if (this.userData != null)
                {
                    return this.userData.License;
                }

                return LicenseType.OutlookLicense;
            }
        }

        /// <summary>
        /// Gets user data for logged in user
        /// </summary>
        public UserData UserData
        {
            get { return this.userData; }
        }

        /// <summary>
        /// initialize a new instance of AccountManager class
        /// </summary>
        /// <param name="controller">controller object</param>
        public AccountManager(Controller controller)
        {
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());

            this.controller = controller;

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// Initializes AccountManager object
        /// </summary>
        public void Initialize()
        {
            // A new helper instance is assigned to the static field on every Initialize call, so
            // all AccountManager instances share whichever was created last.
            tapi = new CAOITapiHelper();
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());

            // Each handler added here is removed in Deinitialize; calling Initialize twice without
            // Deinitialize would subscribe twice and handle every notification twice.
            DataConnectorManager.Instance.LoginConnector.NotifyConnectionStateChangedEvent += this.LoginConnector_NotifyConnectionStateChangedEvent;
            DataConnectorManager.Instance.LoginConnector.NotifyLoginResponse += this.LoginConnector_NotifyLoginResponse;
            DataConnectorManager.Instance.LoginConnector.NotifyLogoutResponse += this.LoginConnector_NotifyLogoutResponse;

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// Cleans up references
        /// </summary>
        public void Deinitialize()
        {
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());

            DataConnectorManager.Instance.LoginConnector.NotifyConnectionStateChangedEvent -= this.LoginConnector_NotifyConnectionStateChangedEvent;
            DataConnectorManager.Instance.LoginConnector.NotifyLoginResponse -= this.LoginConnector_NotifyLoginResponse;
            DataConnectorManager.Instance.LoginConnector.NotifyLogoutResponse -= this.LoginConnector_NotifyLogoutResponse;

            // Dropping user data here makes IsLoggedIn false and LicenseType fall back to
            // OutlookLicense, but no LoginStatusChanged event is raised.
            this.userData = null;

            if (this.controller != null)
            {
                this.controller = null;
            }

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// Triggers LoginStatusChanged event
        /// </summary>
        /// <param name="loginStatus">login status</param>
        private void OnLoginStatusChanged(string loginStatus)
        {
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());
            // Exceptions thrown by subscribers are logged and swallowed, so a failing handler
            // never reaches the connector that raised the notification.
            if (this.LoginStatusChanged != null)
            {
                try
                {
                    this.LoginStatusChanged.Invoke(loginStatus);
                }
                catch (Exception ex)
                {
                    Lorvolin.LoggerIF.ErrorLog.Instance.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                }
            }

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// Triggers LicenseTypeChanged event
        /// </summary>
        /// <param name="licenseType">current license type</param>
        private void OnLicenseTypeChanged(LicenseType licenseType)
        {
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());
            // Same contract as OnLoginStatusChanged: handler exceptions are logged, not rethrown.
            if (this.LicenseTypeChanged != null)
            {
                try
                {
                    this.LicenseTypeChanged.Invoke(licenseType);
                }
                catch (Exception ex)
                {
                    Lorvolin.LoggerIF.ErrorLog.Instance.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                }
            }

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// Method to init telephony service
        /// </summary>
        private void TelephonyServiceStart()
        {
            bool completed = false;
            try
            {
                // Polls every 10 ms with no timeout until the telephony helper reports its
                // initialization complete; the login request must wait for that, and if it never
                // completes this thread spins forever and login is never sent.
                while (!completed)
                {
                    Thread.Sleep(10);
                    completed = CAOITapiHelper.GetTapiInitComp();
                }

                // Login runs only after the telephony API is ready, so the login response handler
                // can assume telephony is available.
                DataConnectorManager.Instance.LoginConnector.Login();
            }
            catch (Exception ex)
            {
                Lorvolin.LoggerIF.ErrorLog.Instance.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
            }
        }

        /// <summary>
        /// Called for handling connection state event notification
        /// </summary>
        /// <param name="state">the current state of connection to the telephony service</param>
        private void LoginConnector_NotifyConnectionStateChangedEvent(ConnectionState state)
        {
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());

            // Each Connected notification starts a new thread and overwrites the field; nothing
            // joins or stops an earlier thread, so repeated reconnects can leave several pollers
            // each issuing a login.
            if (state == ConnectionState.Connected)
            {
                // login
                try
                {
                    //Create a thread and invoke TelephonyServiceStart method
                    this.InitTelephonyThread = new Thread(() => { TelephonyServiceStart(); });
                    //Set the thread to Single-Threaded Apartment, to access COM dependent methods of telephony API    
                    this.InitTelephonyThread.SetApartmentState(ApartmentState.STA);
                    // A background thread does not keep the host process alive, so a still-polling
                    // thread will not block shutdown.
                    this.InitTelephonyThread.IsBackground = true;
                    this.InitTelephonyThread.Start();
                }
                catch (Exception ex)
                {
                    Lorvolin.LoggerIF.ErrorLog.Instance.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                }
            }
            else
            {
                // Any state other than Connected counts as logged out, but unlike the logout
                // response no LoginStatusChanged event is raised.
                this.userData = null;
            }

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// Receives the response for the login request and processes the loginresponse and gets user informations
        /// </summary>
        /// <param name="userData">user data</param>
        private void LoginConnector_NotifyLoginResponse(UserData userData)
        {
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());
            // A null response is stored as is, clearing the login state without raising any event;
            // events fire only for a non-null user.
            this.userData = userData;

            if (this.userData != null)
            {
                try
                {
                    // Status is raised before the license change, so status subscribers run while
                    // LicenseType already reflects the new user.
                    this.OnLoginStatusChanged("Log In");
                    this.OnLicenseTypeChanged(userData.License);
                }
                catch (Exception ex)
                {
                    Lorvolin.LoggerIF.ErrorLog.Instance.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                }
            }

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// handle logout response form server
        /// </summary>
        private void LoginConnector_NotifyLogoutResponse()
        {
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());

            // User data is cleared before subscribers run, so handlers see IsLoggedIn as false.
            this.userData = null;

            try
            {
                this.OnLoginStatusChanged("Log Out");
            }
            catch (Exception ex)
            {
                Lorvolin.LoggerIF.ErrorLog.Instance.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
            }

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
        }
    }
}
