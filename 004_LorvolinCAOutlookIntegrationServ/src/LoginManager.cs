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

        public LoginManager(CommunicationManager manager)
        {
            communicationManager = manager;
        }

        #region ILogin Members

        /// <summary>
        /// The sign-in result values are not stored; only the waiter is released.
        /// </summary>
        public void SignInResult(bool signInSuccessful, UmaSetting userSetting, CallControlDisplayType callControlSetting)
        {
            SetEvent(MethodInfo.GetCurrentMethod());
        }

        public void SignInToCCResult(bool signInSuccessful)
        {
            SetEvent(MethodInfo.GetCurrentMethod());
        }

        /// <summary>
        /// Always returns true once the wait ends; the outcome reported through SignInResult does
        /// not reach the caller.
        /// </summary>
        public bool SignIn(string loginName, string password, System.Diagnostics.Process process, bool isExsistMachine)
        {
            MethodBase mBase = (MethodBase)MethodInfo.GetCurrentMethod();
            CreateWaitHandle(mBase);
            if (GeneralLogin != null)
            {
                GeneralLogin();
            }
            WaitOneEvent(mBase);
            return true;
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
            SetEvent(MethodInfo.GetCurrentMethod());
        }

        /// <summary>
        /// Returns true whatever the result passed to ChangePasswordResult.
        /// </summary>
        public bool ChangePassword(string loginName, string newPassword, string oldPassword)
        {
            MethodBase mBase = (MethodBase)MethodInfo.GetCurrentMethod();
            CreateWaitHandle(mBase);
            if (GeneralLogin != null)
            {
                GeneralLogin();
            }
            WaitOneEvent(mBase);
            return true;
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
