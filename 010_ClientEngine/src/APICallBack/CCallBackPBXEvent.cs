/*
 * Each public handler receives one phone-system event as a CClsAbstractEvent and builds a new
 * engine record of the matching CDataStrucPBXEvent type. When the event is present, it copies the
 * fields across and writes one info log line. It then invokes the matching static delegate on
 * CClientEngineClientIF. The handlers share no state: every call allocates its own record, so
 * events can be handled in any order and each call stands alone. Library enums become
 * CDataStrucMain enums through numeric casts, segmented tables are handed whole to setter methods
 * on the record, and only LANDisconnectedEvent returns a value to its caller.
 */
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using KXCstaAPI;
using LoggerIF;

namespace ClientEngine.APICallBack
{
    /// <summary>
    /// Turns the phone system's unsolicited events into CDataStrucPBXEvent records and raises
    /// the client's delegates. A missing event body still raises the delegate, with a default
    /// record.
    /// </summary>
    class CCallBackPBXEvent
    {
        #region Line, device and system events
        /// <summary>
        /// A change of the system phone book (system speed dial) is also announced as a speed-dial change.
        /// </summary>
        public void SystemDataChangedEvent(CClsAbstractEvent clsAbsEvent)
        {
            // The record is created before the null check so the delegate below always receives an
            // object; with a null event it keeps whatever defaults its constructor gives.
            CDataStrucPBXEvent.SystemDataChangedEvent resultInfo = new CDataStrucPBXEvent.SystemDataChangedEvent();
            if (clsAbsEvent != null)
            {
                // The explicit cast throws InvalidCastException when the event is of another type,
                // and then no delegate is raised at all; every handler in this class works the
                // same way.
                SystemDataChangedEvent result = (SystemDataChangedEvent)clsAbsEvent;
                // Numeric enum casts keep the underlying value even when the engine enum has no
                // member for it, in which case ToString in the log prints the bare number.
                resultInfo.changedType = (CDataStrucMain.SystemDataChangedType)result.changedType;
                resultInfo.deviceData = (CDataStrucMain.DeviceDatatype)result.deviceData;
                resultInfo.deviceNumber = result.deviceNumber;
                resultInfo.dialingNumber = result.dialingNumber;
                resultInfo.systemData = (CDataStrucMain.SystemDataType)result.systemData;
                resultInfo.ascId = result.asscID;
                // The log reads the converted enums from resultInfo but the dialing number from
                // the raw event; deviceNumber and ascId are not logged.
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] changedType: " + resultInfo.changedType.ToString() + " deviceData: " + resultInfo.deviceData.ToString() + " systemData: " + resultInfo.systemData.ToString() + " dialingNumber: " + result.dialingNumber);
            }

            // The test reads resultInfo rather than the event, so a null event is judged on the
            // record's default values; both conditions must hold, a System change whose systemData
            // is PhoneBookList.
            if (resultInfo.changedType == CDataStrucMain.SystemDataChangedType.System && resultInfo.systemData == CDataStrucMain.SystemDataType.PhoneBookList)
            {
                // Raised first, so speed-dial listeners run before the general system-data
                // listeners; this delegate takes no argument and is invoked without a null check,
                // so it must be assigned before events arrive.
                CClientEngineClientIF.m_SpeedDialChangeEvent();
            }
            
            // Raised for every system-data change, including the phone-book case above, which
            // therefore reaches the client through two delegates.
            CClientEngineClientIF.m_SystemDataChangedEvent(resultInfo);
        }

        /// <summary>
        /// The flag and the two numbers are copied without any cast, so the record fields take the
        /// library values as they are.
        /// </summary>
        public void MessageWaitingEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.MessageWaitingEvent resultInfo = new CDataStrucPBXEvent.MessageWaitingEvent();
            if (clsAbsEvent != null)
            {
                MessageWaitingEvent result = (MessageWaitingEvent)clsAbsEvent;
                resultInfo.messageWaitingOnFlg = result.messageWaitingOnFlg;
                resultInfo.deviceForMessageCallNo = result.deviceForMessageCallNo;
                resultInfo.targetCallNo = result.targetCallNo;
                CEngineLog.writeInfo("[APIResponse][MessageWaitingEvent] " + "messageWaitingOnFlg: " + result.messageWaitingOnFlg.ToString() + " " + "deviceForMessageCallNo: " + result.deviceForMessageCallNo + " " + "targetCallNo: " + result.targetCallNo);
            }

            // Invoked whether or not the event was present; like every delegate call in this class
            // there is no null check, so it must be set before the event source starts delivering.
            CClientEngineClientIF.m_MessageWaitingEvent(resultInfo);
        }

        /// <summary>
        /// Only the devices whose line state changed since the last report of the segment are passed on.
        /// </summary>
        public void DeviceLineStatusEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.DeviceLineStatusEvent resultInfo = new CDataStrucPBXEvent.DeviceLineStatusEvent();
            if (clsAbsEvent != null)
            {
                DeviceLineStatusEvent result = (DeviceLineStatusEvent)clsAbsEvent;
                // Only the segment type and asscID are logged; the per-device lineInfo is not
                // written out.
                CEngineLog.writeInfo("[APIResponse][DeviceLineStatusEvent] segmentType: " + ((CDataStrucMain.SegmentType)result.segmentType).ToString() + " asscID: " + result.asscID.ToString());
                // The segment type, the raw lineInfo collection and asscID go to the record in one
                // call, so how segments are combined is decided inside SetLineStatusResult, not
                // here.
                resultInfo.SetLineStatusResult((CDataStrucMain.SegmentType)result.segmentType, result.lineInfo, result.asscID);
            }

            CClientEngineClientIF.m_DeviceLineStatusEvent(resultInfo);
        }

        /// <summary>
        /// Carries a single alarm text, which is copied and logged in full.
        /// </summary>
        public void LocalAlarmEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.LocalAlarmEvent resultInfo = new CDataStrucPBXEvent.LocalAlarmEvent();
            if (clsAbsEvent != null)
            {
                LocalAlarmEvent result = (LocalAlarmEvent)clsAbsEvent;
                resultInfo.message = result.message;
                CEngineLog.writeInfo("[APIResponse][LocalAlarmEvent] " + "message: " + result.message);
            }

            CClientEngineClientIF.m_LocalAlarmEvent(resultInfo);
        }

        public void RingStatusEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.RingStatusEvent resultInfo = new CDataStrucPBXEvent.RingStatusEvent();
            if (clsAbsEvent != null)
            {
                RingStatusEvent result = (RingStatusEvent)clsAbsEvent;
                resultInfo.callID = result.callID;
                resultInfo.devCallNo = result.devCallNo;
                // The library field ringMode is stored through the record's setRingMode member.
                resultInfo.setRingMode = result.ringMode;
                CEngineLog.writeInfo("[APIResponse][RingStatusEvent] " + "callID: " + result.callID + " " + "devCallNo: " + result.devCallNo + " " + "ringMode: " + result.ringMode.ToString());
            }

            CClientEngineClientIF.m_RingStatusEvent(resultInfo);
        }

        /// <summary>
        /// The button value, its label and the extension are copied directly; the button is logged
        /// through ToString.
        /// </summary>
        public void ButtonPressEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.ButtonPressEvent resultInfo = new CDataStrucPBXEvent.ButtonPressEvent();
            if (clsAbsEvent != null)
            {
                ButtonPressEvent result = (ButtonPressEvent)clsAbsEvent;
                resultInfo.button = result.button;
                resultInfo.buttonLabel = result.buttonLabel;
                resultInfo.extensionNo = result.extensionNo;
                CEngineLog.writeInfo("[APIResponse][ButtonPressEvent] " + "button: " + result.button.ToString() + " " + "buttonLabel: " + result.buttonLabel + " " + "extensionNo: " + result.extensionNo);
            }

            CClientEngineClientIF.m_ButtonPressEvent(resultInfo);
        }

        public void DeviceCallStatusEvent(CClsAbstractEvent clsAbsEvent)
        {
            // One result object wraps a list, so a library event carrying several device statuses
            // becomes a single delegate call.
            CDataStrucPBXEvent.DeviceCallStatusEventResult resultInfo = new CDataStrucPBXEvent.DeviceCallStatusEventResult();
            if (clsAbsEvent != null)
            {
                DeviceCallStatusChangeEvent result = (DeviceCallStatusChangeEvent)clsAbsEvent;
                // Entries are appended in the library list's order, so the engine list keeps that
                // order; an empty list still raises the delegate, with an empty
                // ListDeviceCallStatusEvent.
                foreach (DeviceCallStatus status in result.listDeviceCallStatus)
                {
                    // A fresh record per entry keeps entries from sharing state; four fields are
                    // cast numerically to engine enums while the numbers and park data are copied
                    // as they are.
                    CDataStrucPBXEvent.DeviceCallStatusEvent tmpStatus = new CDataStrucPBXEvent.DeviceCallStatusEvent();
                    tmpStatus.action = (CDataStrucMain.DeviceCallStatusAction)status.action;
                    tmpStatus.deviceIDType = (CDataStrucMain.DeviceIDType)status.deviceIDType;
                    tmpStatus.deviceNumber = status.deviceNumber;
                    tmpStatus.dialingNumber = status.dialingNumber;
                    tmpStatus.lineStatus = (CDataStrucMain.DeviceLineStatus)status.lineStatus;
                    tmpStatus.parkArea = status.parkArea;
                    tmpStatus.parkCallID = status.parkCallID;
                    tmpStatus.statusType = (CDataStrucMain.DeviceCallStatusType)status.statusType;
                    // One log line per entry, showing dialing number, action and park data;
                    // deviceNumber, lineStatus and statusType are not logged.
                    CEngineLog.writeInfo("[APIResponse][DeviceCallStatusEvent] dialingNumber: " + status.dialingNumber + " action: " + tmpStatus.action.ToString() + " parkArea: " + status.parkArea.ToString() + " parkCallID: " + status.parkCallID);
                    resultInfo.ListDeviceCallStatusEvent.Add(tmpStatus);
                }
            }

            CClientEngineClientIF.m_DeviceCallStatusEvent(resultInfo);
        }

        /// <summary>
        /// Shares the DeviceServiceEvent library type with OutOfServiceEvent; the two handlers
        /// differ only in record type, log tag and delegate, so the direction of the change is
        /// known only from which handler was called.
        /// </summary>
        public void BackInServiceEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.BackInServiceEvent resultInfo = new CDataStrucPBXEvent.BackInServiceEvent();
            if (clsAbsEvent != null)
            {
                DeviceServiceEvent result = (DeviceServiceEvent)clsAbsEvent;
                // deviceIDType is assigned directly here, without the enum cast used in
                // DeviceCallStatusEvent.
                resultInfo.deviceIDType = result.deviceIDType;
                resultInfo.deviceNumber = result.deviceNumber;
                resultInfo.dialingNumber = result.dialingNumber;
                CEngineLog.writeInfo("[APIResponse][BackInServiceEvent] " + "deviceIDType: " + result.deviceIDType.ToString() + " " + "deviceNumber: " + result.deviceNumber + " " + "dialingNumber: " + result.dialingNumber);
            }

            CClientEngineClientIF.m_BackInServiceEvent(resultInfo);
        }

        public void OutOfServiceEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.OutOfServiceEvent resultInfo = new CDataStrucPBXEvent.OutOfServiceEvent();
            if (clsAbsEvent != null)
            {
                DeviceServiceEvent result = (DeviceServiceEvent)clsAbsEvent;
                resultInfo.deviceIDType = result.deviceIDType;
                resultInfo.deviceNumber = result.deviceNumber;
                resultInfo.dialingNumber = result.dialingNumber;
                CEngineLog.writeInfo("[APIResponse][OutOfServiceEvent] " + "deviceIDType: " + result.deviceIDType.ToString() + " " + "deviceNumber: " + result.deviceNumber + " " + "dialingNumber: " + result.dialingNumber);
            }

            CClientEngineClientIF.m_OutOfServiceEvent(resultInfo);
        }

        /// <summary>
        /// Six fields are copied, including cabinet and sourceType, but the log shows only
        /// dialingNumber and status.
        /// </summary>
        public void DeviceServiceStatusEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.DeviceServiceStatusEvent resultInfo = new CDataStrucPBXEvent.DeviceServiceStatusEvent();
            if (clsAbsEvent != null)
            {
                DeviceServiceStatusEvent result = (DeviceServiceStatusEvent)clsAbsEvent;
                resultInfo.cabinet = result.cabinet;
                resultInfo.deviceIDType = result.deviceIDType;
                resultInfo.deviceNumber = result.deviceNumber;
                resultInfo.dialingNumber = result.dialingNumber;
                resultInfo.sourceType = result.sourceType;
                resultInfo.status = result.status;
                CEngineLog.writeInfo("[APIResponse][DeviceServiceStatusEvent] " + "dialingNumber: " + result.dialingNumber + " " + "status: " + result.status.ToString());
            }

            CClientEngineClientIF.m_DeviceServiceStatusEvent(resultInfo);
        }

        /// <summary>
        /// The connection call ID, the connection dialing number and the device dialing number are
        /// copied and all three are logged.
        /// </summary>
        public void ServiceCompletionFailureEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.ServiceCompletionFailureEvent resultInfo = new CDataStrucPBXEvent.ServiceCompletionFailureEvent();
            if (clsAbsEvent != null)
            {
                ServiceCompletionFailureEvent result = (ServiceCompletionFailureEvent)clsAbsEvent;
                resultInfo.connectionCallID = result.connectionCallID;
                resultInfo.connectionDialingNumber = result.connectionDialingNumber;
                resultInfo.deviceDialingNumber = result.deviceDialingNumber;
                CEngineLog.writeInfo("[APIResponse][ServiceCompletionFailureEvent] " + "connectionCallID: " + result.connectionCallID + " " + "connectionDialingNumber: " + result.connectionDialingNumber + " " + "deviceDialingNumber: " + result.deviceDialingNumber);
            }

            CClientEngineClientIF.m_ServiceCompletionFailureEvent(resultInfo);
        }

        /// <summary>
        /// The location ID and its status are copied without casts.
        /// </summary>
        public void LocationStatusEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.LocationStatusEvent resultInfo = new CDataStrucPBXEvent.LocationStatusEvent();
            if (clsAbsEvent != null)
            {
                LocationStatusEvent result = (LocationStatusEvent)clsAbsEvent;
                resultInfo.locationID = result.locationID;
                resultInfo.status = result.status;
                CEngineLog.writeInfo("[APIResponse][LocationStatusEvent] " + "locationID: " + result.locationID.ToString() + " " + "status: " + result.status.ToString());
            }

            CClientEngineClientIF.m_LocationStatusEvent(resultInfo);
        }
        #endregion

        #region Station events
        /// <summary>
        /// Besides the flag and the two numbers, asscID is carried over as ascId, as in the other
        /// handlers that keep the association ID.
        /// </summary>
        public void CallBackMessageEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.CallBackMessageEvent resultInfo = new CDataStrucPBXEvent.CallBackMessageEvent();
            if (clsAbsEvent != null)
            {
                CallBackMessageEvent result = (CallBackMessageEvent)clsAbsEvent;
                resultInfo.callBackSetFlg = result.callBackSetFlg;
                resultInfo.targetCallNo = result.targetCallNo;
                resultInfo.originatingCallNo = result.originatingCallNo;
                resultInfo.ascId = result.asscID;
                CEngineLog.writeInfo("[APIResponse][CallBackMessageEvent] " + "callBackSetFlg: " + result.callBackSetFlg.ToString() + " " + "targetCallNo: " + result.targetCallNo + " " + "originatingCallNo: " + result.originatingCallNo);
            }

            CClientEngineClientIF.m_CallBackMessageEvent(resultInfo);
        }

        public void AbsentMessageEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.AbsentMessageEvent resultInfo = new CDataStrucPBXEvent.AbsentMessageEvent();
            if (clsAbsEvent != null)
            {
                AbsentMessageEvent result = (AbsentMessageEvent)clsAbsEvent;
                // The library names extNumber and umPresenceNo are mapped onto ExtensionNumber and
                // UMPresenceNo on the record.
                resultInfo.ExtensionNumber = result.extNumber;
                resultInfo.AbsentMessage = result.absentMessage;
                resultInfo.UMPresenceNo = result.umPresenceNo;
                resultInfo.ascId = result.asscID;
                CEngineLog.writeInfo("[APIResponse][AbsentMessageEvent] " + "extNumber: " + result.extNumber + " " + "absentMessage: " + result.absentMessage + " " + "umPresenceNo: " + result.umPresenceNo.ToString());
            }

            CClientEngineClientIF.m_AbsentMessageEvent(resultInfo);
        }

        /// <summary>
        /// Eleven fields are copied one to one, keeping the library's Dialling spelling in the
        /// record's field names.
        /// </summary>
        public void CallInformationEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.CallInformationEvent resultInfo = new CDataStrucPBXEvent.CallInformationEvent();
            if (clsAbsEvent != null)
            {
                CallInformationEvent result = (CallInformationEvent)clsAbsEvent;
                resultInfo.connectionCallID = result.connectionCallID;
                resultInfo.connectionDiallingNumber = result.connectionDiallingNumber;
                resultInfo.connectionDeviceNumber = result.connectionDeviceNumber;
                resultInfo.deviceDiallingNumber = result.deviceDiallingNumber;
                resultInfo.deviceDeviceNumber = result.deviceDeviceNumber;
                resultInfo.callingDiallingNumber = result.callingDiallingNumber;
                resultInfo.callingDeviceNumber = result.callingDeviceNumber;
                resultInfo.originatorCallingDevice = result.originatorCallingDevice;
                resultInfo.originatorCallingNumber = result.originatorCallingNumber;
                resultInfo.originatorCallingName = result.originatorCallingName;
                resultInfo.featureNumber = result.featureNumber;
                resultInfo.ascId = result.asscID;
                // Only four of the eleven copied fields appear in the log: call ID, connection
                // dialing number, originator calling number and feature number.
                CEngineLog.writeInfo("[APIResponse][CallInformationEvent] " + "connectionCallID: " + result.connectionCallID + " " + "connectionDiallingNumber: " + result.connectionDiallingNumber + " " + "originatorCallingNumber: " + result.originatorCallingNumber + " " + "featureNumber: " + result.featureNumber.ToString());
            }

            CClientEngineClientIF.m_CallInformationEvent(resultInfo);
        }

        /// <summary>
        /// Chat data another CA relays through the phone system.
        /// </summary>
        public void SendChatDataReq_Event(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.SendChatDataReq resultInfo = new CDataStrucPBXEvent.SendChatDataReq();
            if (clsAbsEvent != null)
            {
                SendChatDataReqEvent result = (SendChatDataReqEvent)clsAbsEvent;
                resultInfo.srcExtNumber = result.srcExtNumber;
                resultInfo.dstExtNumber = result.dstExtNumber;
                resultInfo.kind = result.kind;
                // len and data are copied separately and never compared, so the record reports
                // whatever length the event carried; the log shows len but not the data itself.
                resultInfo.len = result.len;
                resultInfo.data = result.data;
                CEngineLog.writeInfo("[APIResponse][SendChatDataReq_Event] " + "srcExtNumber: " + result.srcExtNumber + " " + "dstExtNumber: " + result.dstExtNumber + " " + "kind: " + result.kind.ToString() + " " + "len: " + result.len.ToString());
            }

            CClientEngineClientIF.m_SendChatDataReqEvent(resultInfo);
        }
        #endregion

        #region ICD group events
        /// <summary>
        /// The delegates in this region carry a Return suffix but are raised the same way as the
        /// others, once per event.
        /// </summary>
        public void AgentLoginStatusEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.AgentLoginStatusEvent resultInfo = new CDataStrucPBXEvent.AgentLoginStatusEvent();
            if (clsAbsEvent != null)
            {
                AgentLoginStatusEvent result = (AgentLoginStatusEvent)clsAbsEvent;
                resultInfo.extensionNo = result.extensionNo;
                resultInfo.icdGroupDialNumber = result.icdGroupDialNumber;
                // The library field status is stored through the record's setStatus member.
                resultInfo.setStatus = result.status;
                CEngineLog.writeInfo("[APIResponse][AgentLoginStatusEvent] " + "extensionNo: " + result.extensionNo + " " + "icdGroupDialNumber: " + result.icdGroupDialNumber + " " + "status: " + result.status.ToString());
            }

            CClientEngineClientIF.m_AgentLoginStatusEventReturn(resultInfo);
        }

        public void AllAgentLoginStatusEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.AllAgentLoginStatusEvent resultInfo = new CDataStrucPBXEvent.AllAgentLoginStatusEvent();
            if (clsAbsEvent != null)
            {
                AllAgentLoginStatusEvent result = (AllAgentLoginStatusEvent)clsAbsEvent;
                CEngineLog.writeInfo("[APIResponse][AllAgentLoginStatusEvent] segmentType: " + ((CDataStrucMain.SegmentType)result.segmentType).ToString());
                // The whole agentState collection is passed along with its segment type; the log
                // records only the segment type.
                resultInfo.SetAgentState((CDataStrucMain.SegmentType)result.segmentType, result.agentState);
            }

            CClientEngineClientIF.m_AllAgentLoginStatusEventReturn(resultInfo);
        }

        public void ICDGroupMonitorEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.ICDGroupMonitorEvent resultInfo = new CDataStrucPBXEvent.ICDGroupMonitorEvent();
            if (clsAbsEvent != null)
            {
                ICDGroupMonitorEvent result = (ICDGroupMonitorEvent)clsAbsEvent;
                resultInfo.icdGroupDialNumber = result.icdGroupDialNumber;
                // The longest wait time and the waiting-call count are copied as given and both
                // logged.
                resultInfo.longestWaitTime = result.longestWaitTime;
                resultInfo.waitingCalls = result.waitingCalls;
                CEngineLog.writeInfo("[APIResponse][ICDGroupMonitorEvent] " + "icdGroupDialNumber: " + result.icdGroupDialNumber + " " + "longestWaitTime: " + result.longestWaitTime.ToString() + " " + "waitingCalls: " + result.waitingCalls.ToString());
            }

            CClientEngineClientIF.m_ICDGroupMonitorEventReturn(resultInfo);
        }

        public void ICDGroupReportEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.ICDGroupReportEvent resultInfo = new CDataStrucPBXEvent.ICDGroupReportEvent();
            if (clsAbsEvent != null)
            {
                ICDGroupReportEvent result = (ICDGroupReportEvent)clsAbsEvent;
                resultInfo.averageAnswerTime = result.averageAnswerTime;
                resultInfo.icdGroupDialNumber = result.icdGroupDialNumber;
                // The measurement start time is copied part by part, year through millisecond plus
                // mindiff and utc, nine fields in all, rather than as one value.
                resultInfo.measureStartTime.year = result.measureStartTime.year;
                resultInfo.measureStartTime.month = result.measureStartTime.month;
                resultInfo.measureStartTime.day = result.measureStartTime.day;
                resultInfo.measureStartTime.hour = result.measureStartTime.hour;
                resultInfo.measureStartTime.minute = result.measureStartTime.minute;
                resultInfo.measureStartTime.second = result.measureStartTime.second;
                resultInfo.measureStartTime.millisec = result.measureStartTime.millisec;
                resultInfo.measureStartTime.mindiff = result.measureStartTime.mindiff;
                resultInfo.measureStartTime.utc = result.measureStartTime.utc;
                // The three totals are copied without conversion and all appear in the log line
                // below.
                resultInfo.totalCall = result.totalCall;
                resultInfo.totalLostCalls = result.totalLostCalls;
                resultInfo.totalOverflow = result.totalOverflow;
                CEngineLog.writeInfo("[APIResponse][ICDGroupReportEvent] " + "icdGroupDialNumber: " + result.icdGroupDialNumber + " " + "averageAnswerTime: " + result.averageAnswerTime.ToString() + " " + "totalCall: " + result.totalCall.ToString() + " " + "totalLostCalls: " + result.totalLostCalls.ToString() + " " + "totalOverflow: " + result.totalOverflow.ToString());
            }

            CClientEngineClientIF.m_ICDGroupReportEventReturn(resultInfo);
        }
        #endregion

        #region Link and server events
        /// <summary>
        /// Returns the server whose link was lost, so its pending requests can be dropped.
        /// </summary>
        public int LANDisconnectedEvent(CClsAbstractEvent clsAbsEvent)
        {
            // With a null event the method still raises the delegate and returns the record's
            // default ascId.
            CDataStrucPBXEvent.LANDisconnectedEvent resultInfo = new CDataStrucPBXEvent.LANDisconnectedEvent();
            if (clsAbsEvent != null)
            {
                LANDisconnectedEvent result = (LANDisconnectedEvent)clsAbsEvent;
                // The abort reason is stored through the record's setAbortType member.
                resultInfo.setAbortType = result.abortType;
                resultInfo.ascId = result.asscID;
                CEngineLog.writeInfo("[APIResponse][LANDisconnectedEvent] " + "abortType: " + result.abortType.ToString() + " " + "asscID: " + result.asscID.ToString());
            }

            // The delegate runs before the return, so client handlers see the disconnect before
            // the caller acts on the returned ID.
            CClientEngineClientIF.m_LANDisconnectedEventReturn(resultInfo);
            return resultInfo.ascId;
        }

        public void CALoginStateEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.CALoginStateEvent resultInfo = new CDataStrucPBXEvent.CALoginStateEvent();
            if (clsAbsEvent != null)
            {
                CALoginStateEvent result = (CALoginStateEvent)clsAbsEvent;
                // caType is cast numerically to the engine's ExtensionStatus enum, and the log
                // prints the converted value.
                resultInfo.caType = (CDataStrucMain.ExtensionStatus)result.caType;
                resultInfo.extensionNo = result.extensionNo;
                resultInfo.ascId = result.asscID;
                CEngineLog.writeInfo("[APIResponse][CALoginStateEvent] extensionNo: " + result.extensionNo + " caType: " + resultInfo.caType.ToString() + " asscID: " + result.asscID.ToString());
            }

            CClientEngineClientIF.m_CALoginStateEvent(resultInfo);
        }

        public void PBXConnectedEvent(CClsAbstractEvent clsAbsEvent)
        {
            // PBXConnectedEvent and PBXDisconnectedEvent build the same CAServerPBXConnectEvent
            // record, so listeners tell them apart only by which delegate fires.
            CDataStrucPBXEvent.CAServerPBXConnectEvent resultInfo = new CDataStrucPBXEvent.CAServerPBXConnectEvent();
            if (clsAbsEvent != null)
            {
                // CAServerEvent is the library type shared by this handler, PBXDisconnectedEvent
                // and CAServerRestartEvent; only asscID is read from it.
                CAServerEvent result = (CAServerEvent)clsAbsEvent;
                resultInfo.ascId = result.asscID;
                CEngineLog.writeInfo("[APIResponse][PBXConnectedEvent] " + "asscID: " + result.asscID.ToString());
            }

            CClientEngineClientIF.m_PBXConnectedEvent(resultInfo);
        }

        public void PBXDisconnectedEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.CAServerPBXConnectEvent resultInfo = new CDataStrucPBXEvent.CAServerPBXConnectEvent();
            if (clsAbsEvent != null)
            {
                CAServerEvent result = (CAServerEvent)clsAbsEvent;
                resultInfo.ascId = result.asscID;
                CEngineLog.writeInfo("[APIResponse][PBXDisconnectedEvent] " + "asscID: " + result.asscID.ToString());
            }

            // Raised even for a null event, with the record's default ascId.
            CClientEngineClientIF.m_PBXDisconnectedEvent(resultInfo);
        }

        /// <summary>
        /// Like the two PBX handlers, only the association ID is copied and logged.
        /// </summary>
        public void CAServerRestartEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.CAServerRestartEvent resultInfo = new CDataStrucPBXEvent.CAServerRestartEvent();
            if (clsAbsEvent != null)
            {
                CAServerEvent result = (CAServerEvent)clsAbsEvent;
                resultInfo.ascId = result.asscID;
                CEngineLog.writeInfo("[APIResponse][CAServerRestartEvent] " + "asscID: " + result.asscID.ToString());
            }

            CClientEngineClientIF.m_CAServerRestartEvent(resultInfo);
        }
        #endregion

        #region Conference group events
        public void ConfGroupStatusEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.ConfGroupStatusEvent resultInfo = new CDataStrucPBXEvent.ConfGroupStatusEvent();
            if (clsAbsEvent != null)
            {
                ConfGroupStatusEvent result = (ConfGroupStatusEvent)clsAbsEvent;
                resultInfo.GroupNo = result.GroupNo;
                // Status is cast numerically to ConfGroupStatus, and the log prints the converted
                // value.
                resultInfo.Status = (CDataStrucMain.ConfGroupStatus)result.Status;
                CEngineLog.writeInfo("[APIResponse][ConfGroupStatusEvent] GroupNo: " + result.GroupNo.ToString() + " Status: " + resultInfo.Status.ToString());
            }

            CClientEngineClientIF.m_ConfGroupStatusEvent(resultInfo);
        }

        public void ConfGroupFlowStatusEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXEvent.ConfGroupFlowStatusEvent resultInfo = new CDataStrucPBXEvent.ConfGroupFlowStatusEvent();
            if (clsAbsEvent != null)
            {
                // The library type here is ConfGroupFlowEvent, while the engine record is
                // ConfGroupFlowStatusEvent.
                ConfGroupFlowEvent result = (ConfGroupFlowEvent)clsAbsEvent;
                resultInfo.groupNo = result.groupNo;
                resultInfo.deviceNumber = result.deviceNumber;
                resultInfo.callID = result.callID;
                // flowStatus is the only field cast to an engine enum; group number, device number
                // and call ID are copied as they are.
                resultInfo.flowStatus = (CDataStrucMain.ConfFlowStatus)result.flowStatus;
                CEngineLog.writeInfo("[APIResponse][ConfGroupFlowStatusEvent] groupNo: " + result.groupNo.ToString() + " deviceNumber: " + result.deviceNumber + " callID: " + result.callID + " flowStatus: " + resultInfo.flowStatus.ToString());
            }

            CClientEngineClientIF.m_ConfGroupFlowStatusEvent(resultInfo);
        }
        #endregion
    }
}
