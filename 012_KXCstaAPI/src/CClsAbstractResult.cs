using System.Collections.Generic;

namespace KXCstaAPI
{
    /// <summary>
    /// Base of the results handed to RESULTCALLBACK with their ResultType. A plain
    /// acknowledgement (resultType_SetPacketPriority) may come without data.
    /// </summary>
    public abstract class CClsAbstractResult
    {
    }

    /// <summary>
    /// A request the phone system could not carry out (resultType_EventNotify). The library also
    /// sends it for a queued CA-server login it could not send.
    /// </summary>
    public class UniversalFailure : CClsAbstractResult
    {
        public int OperationErrorType;
    }

    /// <summary>
    /// Answer to CALogin and CAServerLogin (resultType_Login); loginResult carries ClientEngine's
    /// CDataStrucMain.CALoginError value.
    /// </summary>
    public class LoginResult : CClsAbstractResult
    {
        public int loginResult;
    }

    /// <summary>
    /// The call a call-control request concerned or set up, and the device that set it up
    /// (resultType_MakeCall, _PrepareTransfer, _PrepareConference, _ConferenceCall,
    /// _TransferToVM; also usable as the acknowledgement of any call-control request).
    /// </summary>
    public class CallIDResult : CClsAbstractResult
    {
        public string callID;
        public string deviceNumber;
    }

    public class SetMessageWaitingResult : CClsAbstractResult
    {
        public string targetCallNo;
    }

    public class GetCAIPAddressResult : CClsAbstractResult
    {
        public string targetCallNo;
        public string ipAddress;
        public int port;
    }

    public class GetCAEnabledICDGroupListResult : CClsAbstractResult
    {
        public List<string> enableICDGroupList = new List<string>();
    }

    /// <summary>
    /// Speed-dial revision of every tenant (resultType_GetAllTSDMulti).
    /// </summary>
    public class GetAllTSDMultiResult : CClsAbstractResult
    {
        public List<int> revision = new List<int>();
    }

    public class GetConfGroupCallModeResult : CClsAbstractResult
    {
        public int groupCallMode;
    }

    /// <summary>
    /// COS manager setting (resultType_SetCAServerCOSManagerSetting); failureType 0 is success.
    /// </summary>
    public class GetCOSResult : CClsAbstractResult
    {
        public int failureType;
        public bool cosEnabled;
        public int cosSettingID;
        public int asscID;
    }

    public class GetCAServerIDResult : CClsAbstractResult
    {
        public string uniqueCAServerID;
    }

    public class GetCAServerVersionResult : CClsAbstractResult
    {
        public string CAServerVersion;
    }
}
