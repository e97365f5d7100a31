using System.Collections.Generic;

namespace KXCstaAPI
{
    /// <summary>
    /// Base of the unsolicited events handed to EVENTCALLBACK with their EventType. asscID names
    /// the server (1 the own one, the client engine's serverType.ownServer) where an event carries it.
    /// </summary>
    public abstract class CClsAbstractEvent
    {
    }

    #region Link and login
    /// <summary>
    /// eventType_LANDisconnectedEvent; abortType 0 is a lost link, 1 a safe logout. The library
    /// raises it with abortType 0 and the own server's asscID when the link to it drops.
    /// </summary>
    public class LANDisconnectedEvent : CClsAbstractEvent
    {
        public int abortType;
        public int asscID;
    }

    public class CALogoutEvent : CClsAbstractEvent
    {
        public int abortType;
        public int asscID;
    }

    /// <summary>
    /// caType carries ClientEngine's CDataStrucMain.ExtensionStatus value.
    /// </summary>
    public class CALoginStateEvent : CClsAbstractEvent
    {
        public int caType;
        public string extensionNo;
        public int asscID;
    }

    /// <summary>
    /// eventType_CARestartEvent, _PBXConnectedEvent and _PBXDisconnectedEvent.
    /// </summary>
    public class CAServerEvent : CClsAbstractEvent
    {
        public int asscID;
    }

    /// <summary>
    /// eventType_InfoEvent: the library could not complete the request reqID.
    /// </summary>
    public class InfoEvent : CClsAbstractEvent
    {
        public int reqID;
    }
    #endregion

    #region Devices and lines
    /// <summary>
    /// segmentType carries ClientEngine's CDataStrucMain.SegmentType; lineInfo packs four
    /// devices a byte, two bits each (0 dialling, 1 held, 2 ringing, 3 talking).
    /// </summary>
    public class DeviceLineStatusEvent : CClsAbstractEvent
    {
        public int segmentType;
        public byte[] lineInfo;
        public int asscID;
    }

    /// <summary>
    /// ringMode 0 is normal, 1 silent.
    /// </summary>
    public class RingStatusEvent : CClsAbstractEvent
    {
        public string callID;
        public string devCallNo;
        public int ringMode;
    }

    public class MessageWaitingEvent : CClsAbstractEvent
    {
        public bool messageWaitingOnFlg;
        public string deviceForMessageCallNo;
        public string targetCallNo;
    }

    public class ButtonPressEvent : CClsAbstractEvent
    {
        public int button;
        public string buttonLabel;
        public string extensionNo;
    }

    /// <summary>
    /// eventType_BackInServiceEvent and eventType_OutOfServiceEvent.
    /// </summary>
    public class DeviceServiceEvent : CClsAbstractEvent
    {
        public int deviceIDType;
        public int deviceNumber;
        public string dialingNumber;
    }

    public class DeviceServiceStatusEvent : CClsAbstractEvent
    {
        public int cabinet;
        public int deviceIDType;
        public int deviceNumber;
        public string dialingNumber;
        public int sourceType;
        public int status;
    }

    public class DeviceCallStatusChangeEvent : CClsAbstractEvent
    {
        public List<DeviceCallStatus> listDeviceCallStatus = new List<DeviceCallStatus>();
    }

    /// <summary>
    /// The enum fields carry ClientEngine's CDataStrucMain values of the same names.
    /// </summary>
    public class DeviceCallStatus
    {
        public int action;
        public int deviceIDType;
        public int deviceNumber;
        public string dialingNumber;
        public int lineStatus;
        public int parkArea;
        public string parkCallID;
        public int statusType;
    }

    public class LocationStatusEvent : CClsAbstractEvent
    {
        public int locationID;
        public int status;
    }
    #endregion

    #region System data
    /// <summary>
    /// changedType, deviceData and systemData carry ClientEngine's SystemDataChangedType,
    /// DeviceDatatype and SystemDataType values.
    /// </summary>
    public class SystemDataChangedEvent : CClsAbstractEvent
    {
        public int changedType;
        public int deviceData;
        public int deviceNumber;
        public string dialingNumber;
        public int systemData;
        public int asscID;
    }

    public class LocalAlarmEvent : CClsAbstractEvent
    {
        public string message;
    }

    public class CallBackMessageEvent : CClsAbstractEvent
    {
        public bool callBackSetFlg;
        public string targetCallNo;
        public string originatingCallNo;
        public int asscID;
    }

    public class AbsentMessageEvent : CClsAbstractEvent
    {
        public string extNumber;
        public string absentMessage;
        public int umPresenceNo;
        public int asscID;
    }

    public class CallInformationEvent : CClsAbstractEvent
    {
        public string connectionCallID;
        public string connectionDiallingNumber;
        public int connectionDeviceNumber;
        public string deviceDiallingNumber;
        public int deviceDeviceNumber;
        public string callingDiallingNumber;
        public int callingDeviceNumber;
        public string originatorCallingDevice;
        public string originatorCallingNumber;
        public string originatorCallingName;
        public int featureNumber;
        public int asscID;
    }

    public class ServiceCompletionFailureEvent : CClsAbstractEvent
    {
        public string connectionCallID;
        public string connectionDialingNumber;
        public string deviceDialingNumber;
    }

    public class SendChatDataReqEvent : CClsAbstractEvent
    {
        public string srcExtNumber;
        public string dstExtNumber;
        public int kind;
        public int len;
        public byte[] data;
    }
    #endregion

    #region ICD groups
    /// <summary>
    /// status 0 is ready, 1 not ready.
    /// </summary>
    public class AgentLoginStatusEvent : CClsAbstractEvent
    {
        public string extensionNo;
        public string icdGroupDialNumber;
        public int status;
    }

    /// <summary>
    /// agentState packs four extensions a byte, two bits each (ClientEngine's AgentState).
    /// </summary>
    public class AllAgentLoginStatusEvent : CClsAbstractEvent
    {
        public int segmentType;
        public byte[] agentState;
    }

    public class ICDGroupMonitorEvent : CClsAbstractEvent
    {
        public string icdGroupDialNumber;
        public int longestWaitTime;
        public int waitingCalls;
    }

    public class ICDGroupReportEvent : CClsAbstractEvent
    {
        public int averageAnswerTime;
        public string icdGroupDialNumber;
        public TimeInfo measureStartTime = new TimeInfo();
        public int totalCall;
        public int totalLostCalls;
        public int totalOverflow;
    }
    #endregion

    #region Conference groups
    public class ConfGroupStatusEvent : CClsAbstractEvent
    {
        public int GroupNo;
        public int Status;
    }

    public class ConfGroupFlowEvent : CClsAbstractEvent
    {
        public int groupNo;
        public string deviceNumber;
        public string callID;
        public int flowStatus;
    }
    #endregion

    #region CA server
    public class CAServerDataChangedEvent : CClsAbstractEvent
    {
        public int dataType;
        public string diallingNumber;
        public CAFunction functionName = new CAFunction();
        public int userDataType;
        public GetCAServerUserProfileResult userProfile = new GetCAServerUserProfileResult();
        public int asscID;
    }

    public class CAServerContactAvailabilityEvent : CClsAbstractEvent
    {
        public bool blChatAvailable;
        public bool blPHomeAvailable;
        public bool blPMobileAvailable;
        public bool blPOfficeAvailable;
        public bool blPSecretaryAvailable;
        public string diallingNumber;
        public int asscID;
    }

    public class CallBackNotificationEvent : CClsAbstractEvent
    {
        public int deviceIDType;
        public int deviceNumber;
        public string dialingNumber;
        public int ID;
        public bool prompted;
    }

    /// <summary>
    /// eventType_ScheduleList: the schedule list of the CA server changed.
    /// </summary>
    public class ScheduleListEvent : CClsAbstractEvent
    {
        public int asscID;
    }
    #endregion
}
