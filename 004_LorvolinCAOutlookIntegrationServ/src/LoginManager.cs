using System.Reflection;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using Lorvolin.CA.OutlookIntegrationServiceContracts;

namespace Lorvolin.CA.OutlookIntegrationServiceConnection
{
    /// <summary>
    /// Sign-in and password requests raise GeneralLogin and block until the result method signals
    /// the matching wait handle.
    /// </summary>
    public class LoginManager : ManagerBase, ILogin
    {
        public GeneralLoginEventHandler GeneralLogin { get; set; }
        public event GeneralLoginEventHandler OnConnect;
        public event GeneralLoginEventHandler OnDisconnect;
        public event GeneralLoginEventHandler OnLogin;
        private CommunicationManager communicationManager;
        private bool signInSucceeded;
        private bool changePasswordSucceeded;

        public LoginManager(CommunicationManager manager)
        {
            communicationManager = manager;
        }

        #region ILogin Members

        /// <summary>
        /// Only the sign-in outcome is stored for the waiter; the settings are not stored.
        /// </summary>
        public void SignInResult(bool signInSuccessful, UmaSetting userSetting, CallControlDisplayType callControlSetting)
        {
            signInSucceeded = signInSuccessful;
            SetEvent(MethodInfo.GetCurrentMethod());
        }

        public void SignInToCCResult(bool signInSuccessful)
        {
            SetEvent(MethodInfo.GetCurrentMethod());
        }

        /// <summary>
        /// Returns the outcome reported through SignInResult, or false if the wait ends without one.
        /// </summary>
        public bool SignIn(string loginName, string password, System.Diagnostics.Process process, bool isExsistMachine)
        {
            MethodBase mBase = (MethodBase)MethodInfo.GetCurrentMethod();
            signInSucceeded = false;
            CreateWaitHandle(mBase);
            if (GeneralLogin != null)
            {
                GeneralLogin();
            }
            WaitOneEvent(mBase);
            return signInSucceeded;
        }

        public void CallControlSignedInEvent()
        {
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.CallControlSignedInEvent();
            }
        }

        /// <summary>
        /// Creates a wait handle and raises the event but never waits, so the call returns at once.
        /// </summary>
        public void SignOut()
        {
            MethodBase mBase = (MethodBase)MethodInfo.GetCurrentMethod();
            CreateWaitHandle(mBase);
            if (GeneralLogin != null)
            {
                GeneralLogin();
            }
        }

        public void ChangePasswordResult(bool result)
        {
            changePasswordSucceeded = result;
            SetEvent(MethodInfo.GetCurrentMethod());
        }

        /// <summary>
        /// Returns the result passed to ChangePasswordResult, or false if the wait ends without one.
        /// </summary>
        public bool ChangePassword(string loginName, string newPassword, string oldPassword)
        {
            MethodBase mBase = (MethodBase)MethodInfo.GetCurrentMethod();
            changePasswordSucceeded = false;
            CreateWaitHandle(mBase);
            if (GeneralLogin != null)
            {
                GeneralLogin();
            }
            WaitOneEvent(mBase);
            return changePasswordSucceeded;
        }

        #endregion

        #region Add-in session
        /// <summary>
        /// Raised after the service has stored the add-in's callback channel.
        /// </summary>
        public void Connect()
        {
            if (OnConnect != null)
            {
                OnConnect();
            }
        }

        public void Disconnect()
        {
            if (OnDisconnect != null)
            {
                OnDisconnect();
            }
        }

        /// <summary>
        /// The add-in asks for the login state; the assistant answers with CallControlSignedInEvent
        /// while it is signed in.
        /// </summary>
        public void Login()
        {
            if (OnLogin != null)
            {
                OnLogin();
            }
        }

        public void GetSystemStatusResponse()
        {
            SetEvent(MethodInfo.GetCurrentMethod());
        }
        #endregion
    }
}
