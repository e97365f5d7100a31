/*
 * Defines one request class per CA server information API. Each class keeps the call's parameters
 * in public fields and implements IBaseReqInterface.MakeCSTACall by creating a new
 * CClientEngServerInfor and forwarding those fields to the method of the same API name. Like the
 * PBX control requests passed to CAPIReqController.RegisterAPIQueue, each object must carry
 * everything its call needs before MakeCSTACall runs. A few classes register a function ID with
 * CRequestIdController first and pass it on; the rest pass no ID. Where the forwarded call returns
 * a number instead of a bool, only a positive value becomes true.
 */
using System.Collections.Generic;
using ClientEngine.APIRequest2;
using ClientEngine.Controller;
using ClientEngine.DataStructure;

namespace ClientEngine.APIRequestDataStrucDefine.CBaseServerInfor
{
    /// <summary>
    /// API: GetCAServerComContactList
    /// </summary>
    public class SReqGetCAServerComContactList : IBaseReqInterface
    {
        /// <summary>
        /// Passed both to the function ID registration and to GetCAServerComContactList.
        /// </summary>
        public int ascId;

        /// <summary>
        /// The ID is registered under GetCAServerComContactList before the call and handed over
        /// with ascId. The bool the call returns is passed back unchanged.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            bool result = false;
            int functionID = CRequestIdController.RegisterFunctionID(
                ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCAServerComContactList, ascId);
            if (clientEngServerInfor.GetCAServerComContactList(ascId, functionID))
            {
                result = true;
            }
            
            return result;
        }
    }

    /// <summary>
    /// API: GetCAServerFunctionList
    /// </summary>
    public class SReqGetCAServerFunctionList : IBaseReqInterface
    {
        public int ascId;
        public string orgCallNumber;
        /// <summary>
        /// Forwards the number and ascId; no function ID is registered at this level.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.GetCAServerFunctionList(orgCallNumber, ascId);
        }
    }

    /// <summary>
    /// API: SetCAServerFunctionList
    /// </summary>
    public class SReqSetCAServerFunctionList : IBaseReqInterface
    {
        /// <summary>
        /// The object holds only a reference to this list, so later changes to the list are seen by
        /// the call.
        /// </summary>
        public List<DataStructure.CDataStrucServerInfor.CAFunction> lstUpdateFuncList;
        public string extNumber;
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.SetCAServerFunctionList(extNumber, lstUpdateFuncList);
        }
    }

    /// <summary>
    /// API: GetCAServerDataRevision
    /// </summary>
    public class SReqGetCAServerDataRevision : IBaseReqInterface
    {
        public int ascId;
        public string extension;
        public int type;
        /// <summary>
        /// Forwards extension, the plain int type and ascId in that order, with no function ID.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.GetCAServerDataRevision(extension, type, ascId);
        }
    }

    /// <summary>
    /// API: GetCAServerSystemAlarm
    /// </summary>
    public class SReqGetCAServerSystemAlarm : IBaseReqInterface
    {
        public int ascId;

        /// <summary>
        /// Only ascId is needed to request the system alarm data.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.GetCAServerSystemAlarm(ascId);
        }
    }

    /// <summary>
    /// API: GetCAServerVMInfo
    /// </summary>
    public class SReqGetCAServerVMInfo : IBaseReqInterface
    {
        public int ascId;

        /// <summary>
        /// Registers an ID under GetCAServerVMInfo for ascId and passes it on with ascId.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            int functionID = CRequestIdController.RegisterFunctionID(
                ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCAServerVMInfo, ascId);
            return clientEngServerInfor.GetCAServerVMInfo(ascId, functionID);
        }
    }

    /// <summary>
    /// API: GetCAServerDialModification
    /// </summary>
    public class SReqGetCAServerDialModification : IBaseReqInterface
    {
        public int ascId;

        /// <summary>
        /// Only ascId is forwarded; no function ID is registered here.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.GetCAServerDialModification(ascId);
        }
    }

    /// <summary>
    /// API: SetCAServerWebLogonSecurity
    /// </summary>
    public class SReqSetCAServerWebLogonSecurity : IBaseReqInterface
    {
        public string extensionNo;
        public string oldPassword;
        public string newPassword;
        /// <summary>
        /// Forwards the extension number with the old and new web logon passwords; no ascId or
        /// function ID is involved.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.SetCAServerWebLogonSecurity(extensionNo, oldPassword, newPassword);
        }
    }

    /// <summary>
    /// API: CAServerLogin
    /// </summary>
    public class SReqCAServerLogin : IBaseReqInterface
    {
        public string orgCallNumber;
        public string password;
        public ClientEngine.DataStructure.CDataStrucMain.AppTitle appTitle;
        public string ipAddress;
        public int port;
        public string versionNo;
        public int sessionID;
        public int ascId;

        /// <summary>
        /// The ID is registered under the CALogin entry, the same entry the PBX LogIn uses, and the
        /// last argument to CAServerLogin is fixed at 0. The other fields go through in declaration
        /// order, with the ID placed after ascId.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            bool result = false;
            int functionID = CRequestIdController.RegisterFunctionID(
                ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.CALogin, ascId);
            if (clientEngServerInfor.CAServerLogin(orgCallNumber, password,
                appTitle, ipAddress, port, versionNo, sessionID, ascId, functionID, 0))
            {
                result = true;
            }

            return result;
        }
    }

    /// <summary>
    /// API: CAServerVerifyLogin
    /// </summary>
    public class SReqCAServerVerifyLogin : IBaseReqInterface
    {
        public string orgCallNumber;
        public string ipAddress;
        /// <summary>
        /// Takes only the number and IP address; no ID and no ascId are involved.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.CAServerVerifyLogin(orgCallNumber, ipAddress);
        }
    }

    /// <summary>
    /// API: SetCAServerUserProfile
    /// </summary>
    public class SReqSetCAServerUserProfile : IBaseReqInterface
    {
        public string orgCallNumber;
        public DataStructure.CDataStrucServerInfor.GetCAServerUserProfile userProfile;
        /// <summary>
        /// Forwards the number and the profile value to write, with no ascId.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.SetCAServerUserProfile(orgCallNumber, userProfile);
        }
    }

    /// <summary>
    /// API: GetCAServerUserProfile
    /// </summary>
    public class SReqGetCAServerUserProfile : IBaseReqInterface
    {
        public string orgCallNumber;
        public DataStructure.CDataStrucServerInfor.extAreaType extAreaType;
        public int ascId;

        /// <summary>
        /// GetCAServerUserProfile returns a number here. Any value above 0 gives true, and 0 or a
        /// negative value gives false; for example 1 gives true and 0 gives false.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            bool result = false;
            if (clientEngServerInfor.GetCAServerUserProfile(
                orgCallNumber, extAreaType, ascId) > 0)
            {
                result = true;
            }

            return result;
        }
    }

    /// <summary>
    /// API: GetCAServerNetworkDepartment
    /// </summary>
    public class SReqGetCAServerNetworkDepartment : IBaseReqInterface
    {
        public int ascId;

        /// <summary>
        /// Same pattern as GetCAServerComContactList: the ID is registered under
        /// GetCAServerNetworkDepartment with ascId and passed on with ascId.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            bool result = false;
            int functionID = CRequestIdController.RegisterFunctionID(
                ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCAServerNetworkDepartment, ascId);
            if (clientEngServerInfor.GetCAServerNetworkDepartment(ascId, functionID))
            {
                result = true;
            }

            return result;
        }
    }

    /// <summary>
    /// API: GetCAServerScheduleList
    /// </summary>
    public class SReqGetCAServerScheduleList : IBaseReqInterface
    {
        public int ascId;

        public string extNumber;

        /// <summary>
        /// Forwards extNumber with ascId; no function ID is registered here.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.GetCAServerScheduleList(extNumber, ascId);
        }
    }

    /// <summary>
    /// API: GetSystemDataInfoWakeUp
    /// </summary>
    public class SReqGetSystemDataInfoWakeUp : IBaseReqInterface
    {
        public int ascId;
        public string devCallNumber;
        /// <summary>
        /// This and the next two GetSystemDataInfo requests forward devCallNumber and ascId and
        /// return the call's bool unchanged.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.GetSystemDataInfoWakeUp(devCallNumber, ascId);
        }
    }

    /// <summary>
    /// API: GetSystemDataInfoCallLockLog
    /// </summary>
    public class SReqGetSystemDataInfoCallLockLog : IBaseReqInterface
    {
        public int ascId;
        public string devCallNumber;

        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.GetSystemDataInfoCallLockLog(devCallNumber, ascId);
        }
    }

    /// <summary>
    /// API: GetSystemDataInfoRemoteLock
    /// </summary>
    public class SReqGetSystemDataInfoRemoteLock : IBaseReqInterface
    {
        public int ascId;
        public string devCallNumber;

        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.GetSystemDataInfoRemoteLock(devCallNumber, ascId);
        }
    }

    /// <summary>
    /// API: SetSystemDataInfoWakeUp
    /// </summary>
    public class SReqSetSystemDataInfoWakeUp : IBaseReqInterface
    {
        public CDataStrucServerInfor.GetSystemDataInfoWakeUp wakeUpInfo;
        public string devCallNumber;

        /// <summary>
        /// SetSystemDataInfoWakeUp returns a number: 0 or less becomes false and any positive value
        /// becomes true, e.g. -1 gives false and 2 gives true.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            if (clientEngServerInfor.SetSystemDataInfoWakeUp(devCallNumber, wakeUpInfo) <= 0)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// API: SetSystemDataInfoRemoteLock
    /// </summary>
    public class SReqSetSystemDataInfoRemoteLock : IBaseReqInterface
    {
        public bool bLock;
        public string devCallNumber;

        /// <summary>
        /// Uses the same mapping as the wake-up setter, so a result of 0 or less is reported as
        /// false; bLock is passed as given.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            if (clientEngServerInfor.SetSystemDataInfoRemoteLock(devCallNumber, bLock) <= 0)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// API: SetSystemDataPasswordClear
    /// </summary>
    public class SReqSetSystemDataPasswordClear : IBaseReqInterface
    {
        public string devCallNumber;
        /// <summary>
        /// Takes only the device number; no ascId is carried.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.SetSystemDataPasswordClear(devCallNumber);
        }
    }

    /// <summary>
    /// API: GetCAServerMissedCall
    /// </summary>
    public class SReqGetCAServerMissedCall : IBaseReqInterface
    {
        public string devCallNumber;
        public int ascId;

        /// <summary>
        /// Forwards devCallNumber and ascId.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.GetCAServerMissedCall(devCallNumber, ascId);
        }
    }

    /// <summary>
    /// API: GetCAServerOtherCAServersInfo
    /// </summary>
    public class SReqGetCAServerOtherCAServersInfo : IBaseReqInterface
    {
        public int ascId;

        /// <summary>
        /// Only ascId is needed.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.GetCAServerOtherCAServersInfo(ascId);
        }
    }

    /// <summary>
    /// API: SetCAServerFunctionName
    /// </summary>
    public class SReqSetCAServerFunctionName : IBaseReqInterface
    {
        public string extensionNo;
        public string functionName;
        public int iLocationNo;
        /// <summary>
        /// iLocationNo is forwarded as a plain int after the extension and the name.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.SetCAServerFunctionName(extensionNo, functionName, iLocationNo);
        }
    }

    /// <summary>
    /// API: GetCAServerFunctionName
    /// </summary>
    public class SReqGetCAServerFunctionName : IBaseReqInterface
    {
        public int ascId;
        public string extensionNo;

        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.GetCAServerFunctionName(extensionNo, ascId);
        }
    }

    /// <summary>
    /// API: SetCAServerScheduleList
    /// </summary>
    public class SetCAServerScheduleList : IBaseReqInterface
    {
        public List<CDataStrucServerInfor.ServerScheduleList> lstUpdatedScheduleList;
        public string extensionNo;
        public bool blendFunctionName;
        public string endFunctionName;

        /// <summary>
        /// Forwards the extension, the updated schedule list reference, then blendFunctionName and
        /// endFunctionName in that order.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.SetCAServerScheduleList(extensionNo, lstUpdatedScheduleList, blendFunctionName, endFunctionName);
        }
    }

    /// <summary>
    /// API: GetCAServerLdapInfo
    /// </summary>
    public class SReqGetCAServerLdapInfo : IBaseReqInterface
    {
        public int ascId;
        public string extensionNo;

        /// <summary>
        /// Forwards extensionNo and ascId.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.GetCAServerLdapInfo(extensionNo, ascId);
        }
    }

    /// <summary>
    /// API: SetCAServerLdapInfoList
    /// </summary>
    public class SReqSetCAServerLdapInfoList : IBaseReqInterface
    {
        public List<DataStructure.CDataStrucServerInfor.LdapInfo> lstLDAPInfo;
        public string extensionNo;
        /// <summary>
        /// Forwards the extension and the LDAP list reference; unlike the LDAP read above, no ascId
        /// is carried.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngServerInfor clientEngServerInfor = new CClientEngServerInfor();
            return clientEngServerInfor.SetCAServerLdapInfoList(extensionNo, lstLDAPInfo);
        }
    }
}
