/*
 * Defines one request class per PBX control API. Each class keeps its parameters in public fields
 * and implements IBaseReqInterface.MakeCSTACall by creating a new CClientEngPBXControl and calling
 * the method of the same name. Because of that, the m_FuncID and m_ERR fields of that class never
 * carry over from one request to the next. CClientEngPBXControl itself builds several of these
 * objects and passes them to CAPIReqController.RegisterAPIQueue. SReqGetCALoginState and
 * SReqStartCAMonitor register their function ID here and hand it on; the others leave registration
 * to the method they call.
 */
using ClientEngine.APIRequest2;
using ClientEngine.Controller;

namespace ClientEngine.APIRequestDataStrucDefine.PBXControl
{
    /// <summary>
    /// API: LogIn
    /// </summary>
    public class SReqLogIn : IBaseReqInterface
    {
        public string orgCallNumber;
        public string password;
        public ClientEngine.DataStructure.CDataStrucMain.AppTitle appTitle;
        public string ipAddress;
        public int port;
        /// <summary>
        /// Passes serverType.ownServer as the ascId argument and 0 as iConKind, after the five
        /// fields.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngPBXControl clientEngPBXControl = new CClientEngPBXControl();
            return clientEngPBXControl.LogIn(orgCallNumber, password,
                appTitle, ipAddress, port, ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer, 0);
        }
    }

    /// <summary>
    /// API: GetCALoginState
    /// </summary>
    public class SReqGetCALoginState : IBaseReqInterface
    {
        public string orgCallNumber;
        public int ascId;
        /// <summary>
        /// Registers an ID under GetCALoginState for ascId and passes it along with the number and
        /// ascId, so the called method receives a ready-made ID.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngPBXControl clientEngPBXControl = new CClientEngPBXControl();
            bool result = false;
            int functionID = CRequestIdController.RegisterFunctionID(
                ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCALoginState, ascId);
            if (clientEngPBXControl.GetCALoginState(orgCallNumber, ascId, functionID))
            {
                result = true;
            }

            return result;
        }
    }

    /// <summary>
    /// API: GetSystemID
    /// </summary>
    public class SReqGetSystemID : IBaseReqInterface
    {
        public int ascId;
        public bool MakeCSTACall()
        {
            CClientEngPBXControl clientEngPBXControl = new CClientEngPBXControl();
            return clientEngPBXControl.GetSystemID(ascId);
        }
    }

    /// <summary>
    /// API: GetSystemInformation
    /// </summary>
    public class SReqGetSystemInformation : IBaseReqInterface
    {
        /// <summary>
        /// Has no fields: GetSystemInformation takes no input and registers its ID without an
        /// ascId.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngPBXControl clientEngPBXControl = new CClientEngPBXControl();
            return clientEngPBXControl.GetSystemInformation();
        }
    }

    /// <summary>
    /// API: GetTimeService
    /// </summary>
    public class SReqGetTimeService : IBaseReqInterface
    {
        public int ascId;
        public int tenantNo;
        /// <summary>
        /// Forwards tenantNo and ascId in that order.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngPBXControl clientEngPBXControl = new CClientEngPBXControl();
            return clientEngPBXControl.GetTimeService(tenantNo, ascId);
        }
    }

    /// <summary>
    /// API: StartCAMonitor
    /// </summary>
    public class SReqStartCAMonitor : IBaseReqInterface
    {
        public string orgCallNumber;
        public int ascId;
        /// <summary>
        /// Registers under StartCAMonitor for ascId. When CClientEngPBXControl.StartCAMonitor
        /// queued this object, ascId was never set and is 0.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngPBXControl clientEngPBXControl = new CClientEngPBXControl();
            int functionID = CRequestIdController.RegisterFunctionID(
                ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.StartCAMonitor, ascId);
            return clientEngPBXControl.StartCAMonitor(orgCallNumber, ascId, functionID);
        }
    }

    /// <summary>
    /// API: StartMonitor
    /// </summary>
    public class SReqStartMonitor : IBaseReqInterface
    {
        public string orgCallNumber;
        /// <summary>
        /// Forwards the number only; StartMonitor registers its ID without an ascId.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngPBXControl clientEngPBXControl = new CClientEngPBXControl();
            return clientEngPBXControl.StartMonitor(orgCallNumber);
        }
    }

    /// <summary>
    /// API: CALogout
    /// </summary>
    public class SReqCALogout : IBaseReqInterface
    {
        public int ascId;
        /// <summary>
        /// Forwards ascId; on success the called method also clears the PBX monitor list for that
        /// ascId.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngPBXControl clientEngPBXControl = new CClientEngPBXControl();
            return clientEngPBXControl.CALogout(ascId);
        }
    }

    /// <summary>
    /// API: SetCAIPAddress
    /// </summary>
    public class SReqSetCAIPAddress : IBaseReqInterface
    {
        public string orgCallNumber;
        public string ipAddress;
        public int port;
        public bool MakeCSTACall()
        {
            CClientEngPBXControl clientEngPBXControl = new CClientEngPBXControl();
            // Forwards number, address and port; the ID is registered inside SetCAIPAddress
            // without an ascId.
            return clientEngPBXControl.SetCAIPAddress(orgCallNumber, ipAddress, port);
        }
    }

    /// <summary>
    /// API: GetSupervisorReport
    /// </summary>
    public class SReqGetSupervisorReport : IBaseReqInterface
    {
        public string icdGroupDialNumber;

        public bool MakeCSTACall()
        {
            CClientEngPBXControl clientEngPBXControl = new CClientEngPBXControl();
            return clientEngPBXControl.GetSupervisorReport(icdGroupDialNumber);
        }
    }

    /// <summary>
    /// API: ChangeLoginPassword
    /// </summary>
    public class SReqChangeLoginPassword : IBaseReqInterface
    {
        public string orgCallNumber;
        public string oldPassword;
        public string newPassword;

        /// <summary>
        /// The passwords are forwarded unchanged; ChangeLoginPassword masks both of them in its log
        /// line.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngPBXControl clientEngPBXControl = new CClientEngPBXControl();
            return clientEngPBXControl.ChangeLoginPassword(orgCallNumber, oldPassword, newPassword);
        }
    }
}
