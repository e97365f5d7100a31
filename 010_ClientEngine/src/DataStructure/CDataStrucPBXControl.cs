/*
 * Result and event types for login, monitoring, PBX system data and station settings. Every
 * request result derives from CDataStrucMain.CommonReturn, while CALogoutEvent and CALoginState
 * stand alone as an event and a list element. Lists and nested time objects are created along with
 * their owner, so they are never null unless a caller replaces them.
 */
namespace ClientEngine.DataStructure
{
    using System.Collections.Generic;

    /// <summary>
    /// Answers to the login, monitor, PBX data and station-setting requests, and the logout event.
    /// </summary>
    public class CDataStrucPBXControl
    {
        #region Login and monitor
        /// <summary>
        /// Why a password change was refused.
        /// </summary>
        public enum ChangeLoginPasswordFailureType
        {
            /// <summary>
            /// NONE is first and therefore the default, so a ChangeLoginPassword result reports no
            /// failure type unless one is set.
            /// </summary>
            NONE,
            OLDPASSWORDERROR,
            PASSWORDCOMPLEXITY
        }

        public class CALogin : CDataStrucMain.CommonReturn
        {
            public CDataStrucMain.CALoginError enumLoginResult;
        }

        public class CALogout : CDataStrucMain.CommonReturn
        {
        }

        /// <summary>
        /// The phone system ended the login (abortType 0 lost, 1 safe logout).
        /// </summary>
        public class CALogoutEvent
        {
            /// <summary>
            /// abortType is a plain int with no enum behind it; ascId has the same name and int
            /// type as in the call status events.
            /// </summary>
            public int abortType;
            public int ascId;
        }

        public class ChangeLoginPassword : CDataStrucMain.CommonReturn
        {
            public ChangeLoginPasswordFailureType loginFailureType;
        }

        /// <summary>
        /// CA login state of one extension.
        /// </summary>
        public class CALoginState
        {
            /// <summary>
            /// Each extension appears under two numbers, each with its own ExtensionStatus, and the
            /// two pairs are filled independently.
            /// </summary>
            public string kmeExtNumber;
            public CDataStrucMain.ExtensionStatus kmeCaType;
            public string solbetorExtNumber;
            public CDataStrucMain.ExtensionStatus solbetorCaType;
        }

        public class GetCALoginState : CDataStrucMain.CommonReturn
        {
            public CDataStrucMain.APIFunctonList oriAPICall;
            public List<CALoginState> listCALoginState = new List<CALoginState>();
        }

        public class StartCAMonitor : CDataStrucMain.CommonReturn
        {
        }

        public class StartMonitor : CDataStrucMain.CommonReturn
        {
        }

        public class StopMonitor : CDataStrucMain.CommonReturn
        {
        }

        public class SetCAIPAddress : CDataStrucMain.CommonReturn
        {
        }

        public class GetCAIPAddress : CDataStrucMain.CommonReturn
        {
            public string targetCallNo;
            public string ipAddress;
            public int port;
        }

        public class SendChatDataReqResult : CDataStrucMain.CommonReturn
        {
        }

        #endregion

        #region PBX data
        public class GetSystemID : CDataStrucMain.CommonReturn
        {
            public string systemID;
        }

        public class GetSystemInformation : CDataStrucMain.CommonReturn
        {
            public CDataStrucMain.PBXType pbxType;
            /// <summary>
            /// Revision values come as a list of ints created with the object, so an answer without
            /// revisions gives an empty list rather than null.
            /// </summary>
            public List<int> revision = new List<int>();
            public string softwareVersion;
            public string ctiVersion;
            public int regionCode;
            /// <summary>
            /// Created with the result, so its fields can be filled without allocating it first.
            /// </summary>
            public CDataStrucMain.CATimeInfo timeInfor = new CDataStrucMain.CATimeInfo();
        }

        public class GetTimeService : CDataStrucMain.CommonReturn
        {
            public int tenantNo;
            public CDataStrucMain.TimeServiceMode mode;
        }

        public class SetTimeService : CDataStrucMain.CommonReturn
        {
        }

        public class GetSupervisorReport : CDataStrucMain.CommonReturn
        {
        }

        public class GetAllTenantSpeedDialRevisionResult : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// As in GetSystemInformation, the revision list exists from construction and is empty
            /// until filled.
            /// </summary>
            public List<int> revision = new List<int>();
        }

        public class GetSystemDataInfoCOSResult : CDataStrucMain.CommonReturn
        {
            public int iCOSLevel;
        }

        public class GetSystemDataInfoSxdpMaster : CDataStrucMain.CommonReturn
        {
            public string ExtNumber;
            public string SxdpMasterExtNumber;
        }

        public class GetDeviceLocation : CDataStrucMain.CommonReturn
        {
            public string extensionNo;
            public int locationID;
        }

        public class GetConfGroupCallModeResult : CDataStrucMain.CommonReturn
        {
            public CDataStrucMain.GroupCallMode GroupMode;
        }

        #endregion

        #region Station settings
        public class SetAbsentMessage : CDataStrucMain.CommonReturn
        {
            public string ExtensionNumber;
            public string AbsentMessage;
            public CDataStrucMain.RequestType requestType;
        }

        public class SetFwdDnd : CDataStrucMain.CommonReturn
        {
            public CDataStrucMain.RequestType requestType;
        }

        public class SetSystemSpeedDial : CDataStrucMain.CommonReturn
        {
        }
        #endregion
    }
}
