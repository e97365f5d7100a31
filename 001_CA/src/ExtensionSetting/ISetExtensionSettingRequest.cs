using System;
using ClientEngine.DataStructure;

namespace CA
{
    /// <summary>
    /// Verdict on a reply from the phone system. The Extension Setting request queue uses OK, NG
    /// and Mismatch (the reply belongs to another invoke id); the network server acquisition
    /// steps use CSTA_OK, CSTA_NG and CSTA_WAIT (more replies of the step still to come).
    /// </summary>
    public enum ResultType
    {
        OK,
        NG,
        Mismatch,
        CSTA_OK,
        CSTA_NG,
        CSTA_WAIT
    }
}

namespace CA.ExtensionSetting
{
    /// <summary>
    /// State of the Extension Setting request queue (SetExtensionSettingRequest).
    /// </summary>
    public enum State
    {
        Idle,
        Start,
        WaitingResponse,
        InProgress,
        Fail,
        End
    }

    /// <summary>
    /// Forward/DND setting of one extension, as sent by SetFwdDnd.
    /// </summary>
    public class FwdDndInfo
    {
        public string strExt = string.Empty;
        public CDataStrucMain.IntFwdDNDType intType;
        public string intDialNumber = string.Empty;
        public bool intFwdStatus = false;
        public CDataStrucMain.ExtFwdDNDType extType;
        public string extDialNumber = string.Empty;
        public bool extFwdStatus = false;
    }

    /// <summary>
    /// One queued setting request of the Extension Setting screen. Execute sends it and keeps the
    /// invoke id; PBXReply matches a reply against that id.
    /// </summary>
    public abstract class ISetExtensionSettingRequest
    {
        protected int _asscId = 0;
        protected int _invokeId = 0;

        public ISetExtensionSettingRequest(int asscId)
        {
            _asscId = asscId;
        }

        public int InvokeId
        {
            get { return _invokeId; }
        }

        /// <summary>
        /// Sends the request; false when it could not be sent.
        /// </summary>
        public abstract bool Execute();

        /// <summary>
        /// A reply for another invoke id is a Mismatch; for this one, OK when the request
        /// completed and NG otherwise.
        /// </summary>
        public virtual ResultType PBXReply(int asscId, int invokeId, CDataStrucMain.RequestCommonResult reqResult)
        {
            if (invokeId != _invokeId)
            {
                return ResultType.Mismatch;
            }
            return (reqResult == CDataStrucMain.RequestCommonResult.RequestComplete) ? ResultType.OK : ResultType.NG;
        }
    }
}
