/*
 * Receives every reply, result and unsolicited event that KXCstaAPILibrary reports and hands each
 * one to the handler object responsible for that kind of data. The constructor registers three
 * delegates with the library, then creates six handler objects and a general handler that is given
 * five of them. Linked replies, request results and events each have their own method, and each
 * method logs the type it received before choosing a handler. A static acquisition flag, set from
 * outside through a property, holds back four event types while it is true. The general handler is
 * kept in a static field so the static GenerateRLREEvent method can reach it without an instance.
 */
using KXCstaAPI;

namespace ClientEngine.Controller
{
    /// <summary>
    /// Turns library callbacks into handler calls: the type of each reply, result or event selects
    /// the handler object and method, and request ids and payload objects are passed on unchanged.
    /// </summary>
    class CClientEngineMain
    {
        /// <summary>
        /// Static, so one value is shared by all instances. It is written only through the
        /// IsAcquisitionState property and reset by the constructor. Event_CallBackEvent reads it:
        /// while it is true, LocalAlarm, CallStatusChanged, RingStatus and ButtonPress events are
        /// logged and dropped rather than forwarded.
        /// </summary>
        private static bool m_BIsAcquisitionState;
        //For indicate if the network is disconnected and ENGINE has start the recovery process is going.
        private static bool m_BIsNetworkAcquisitionState;

        /// <summary>
        /// Handles call-control results (make call, transfer, conference, listen-in and similar)
        /// and the call-info linked reply.
        /// </summary>
        APICallBack.CCallBackCallControl    m_CBCallControl;
        /// <summary>
        /// Handles login, system information, CA login state, system ID, time service and similar
        /// PBX-level replies and results, as well as the CA logout event.
        /// </summary>
        APICallBack.CCallBackPBXControl     m_CBPBXControl;
        /// <summary>
        /// Static so the static GenerateRLREEvent can use it. Each constructor call replaces it, so
        /// after several instances exist it refers to the handler built by the most recent one. It
        /// is null until the first instance is constructed.
        /// </summary>
        static APICallBack.CCallBackGeneral        m_CBGeneral;
        /// <summary>
        /// Receives most list-type linked replies: group lists and members, forward/DND, absent
        /// messages, speed dial, feature lists and the "GetAll..." bulk replies.
        /// </summary>
        APICallBack.CCallBackGetListMember  m_CBGetListMember;
        /// <summary>
        /// Receives most unsolicited events. Its LANDisconnectedEvent also returns an id that is
        /// then used to clear pending requests.
        /// </summary>
        APICallBack.CCallBackPBXEvent       m_CBPBXEvent;
        /// <summary>
        /// Used for two messages only: the ICD group status linked reply, which goes to its
        /// GetAgentLoginStatus_CallBack, and the CA-enabled ICD group list result.
        /// </summary>
        APICallBack.CCallBackICDGroup       m_CBICDGroup;
        /// <summary>
        /// Receives CA-server data: contact lists, function lists, VM info, schedules, LDAP,
        /// licence and version information, along with the server data change, contact availability
        /// and callback notification events.
        /// </summary>
        APICallBack.CCallBackServerInfor    m_CBServerInfor;

        // Call back function delegate
        private KXCstaAPILibrary.EVENTCALLBACK m_EventCallBackEvent;
        /// <summary>
        /// The three delegates stay in fields so they remain referenced by this object for as long
        /// as it exists after being passed to the library's Set...CallBack methods.
        /// </summary>
        private KXCstaAPILibrary.LINKEDREPLYCALLBACK m_LinkedReplyCallBackEvent;
        private KXCstaAPILibrary.RESULTCALLBACK m_ResultCallBackEvent;

        /// <summary>
        /// Registers the library callbacks first, then builds the handler objects, then resets both
        /// static flags. Because the flags and m_CBGeneral are static, constructing another
        /// instance resets the flags and replaces the general handler for all code that uses this
        /// class.
        /// </summary>
        public CClientEngineMain()
        {
            // Setup call back event
            SetupCallBackEvent();

            // A fresh set of handler objects is created per instance. The instance fields below
            // are what the three dispatch methods call into.
            m_CBCallControl = new APICallBack.CCallBackCallControl();
            m_CBPBXControl = new APICallBack.CCallBackPBXControl();
            m_CBGetListMember = new APICallBack.CCallBackGetListMember();
            m_CBICDGroup = new APICallBack.CCallBackICDGroup();
            m_CBPBXEvent = new APICallBack.CCallBackPBXEvent();
            m_CBServerInfor = new APICallBack.CCallBackServerInfor();

            // The general handler receives the call-control, PBX-control, list-member, ICD-group
            // and server-information handlers, but not m_CBPBXEvent. The general-purpose results
            // and events routed to it can therefore work with the same objects this class
            // dispatches to.
            m_CBGeneral = new APICallBack.CCallBackGeneral(m_CBCallControl, m_CBPBXControl, m_CBGetListMember, m_CBICDGroup, m_CBServerInfor);

            // Both flags start false, so after construction no event types are filtered until
            // IsAcquisitionState is set to true.
            m_BIsAcquisitionState = false;
            m_BIsNetworkAcquisitionState = false;
        }

        /// <summary>
        /// Binds the three private dispatch methods of this instance to the library's delegate
        /// types and registers them. From then on the library calls Event_CallBackEvent,
        /// LinkedReply_CallBackEvent and Result_CallBackEvent on this object. Another instance
        /// running this method registers its own delegates in turn.
        /// </summary>
        private void SetupCallBackEvent()
        {
            // prepare 3 callback event
            m_EventCallBackEvent = new KXCstaAPILibrary.EVENTCALLBACK(this.Event_CallBackEvent);
            m_LinkedReplyCallBackEvent = new KXCstaAPILibrary.LINKEDREPLYCALLBACK(this.LinkedReply_CallBackEvent);
            m_ResultCallBackEvent = new KXCstaAPILibrary.RESULTCALLBACK(this.Result_CallBackEvent);

            //Assoioate the corresponding callback event with the call back delegate
            KXCstaAPILibrary.SetEventCallBack(m_EventCallBackEvent);
            // Registration order does not matter here: each setter installs a separate kind of
            // callback.
            KXCstaAPILibrary.SetLinkedReplyCallBack(m_LinkedReplyCallBackEvent);
            KXCstaAPILibrary.SetResultCallBack(m_ResultCallBackEvent);
        }

        /// <summary>
        /// Write-only: outside code can switch event filtering on or off, but only this class reads
        /// the value, in Event_CallBackEvent.
        /// </summary>
        public static bool IsAcquisitionState
        {
            set { m_BIsAcquisitionState = value; }
        }

        /// <summary>
        /// Read-write access to the shared network acquisition flag. This class does not act on the
        /// value itself.
        /// </summary>
        public static bool IsNetworkAcquisitionState
        {
            get { return m_BIsNetworkAcquisitionState; }
            set { m_BIsNetworkAcquisitionState = value; }
        }

        /// <summary>
        /// Logs the reply type and request id to the console and the engine log, then dispatches on
        /// replyType. Every forwarded call passes RequestCommonResult.LinkResult as the status
        /// together with the unchanged id and reply object. For example,
        /// replyType_GetTrunkGroupList with id 42 becomes
        /// m_CBGetListMember.GetTrunkGroupList_CallBack(42, LinkResult, clsAbsReply). There is no
        /// default branch, so any reply type not listed is only logged.
        /// </summary>
        private void LinkedReply_CallBackEvent(int requestID, ReplyType replyType, CClsAbstractReply clsAbsReply)
        {
            // Console.Write adds no line break, so consecutive reply and result messages run
            // together on one console line; the engine log gets the same text.
            System.Console.Write("[CClientEngineMain]LinkedReply_CallBackEvent -> " + replyType.ToString() + "[" + requestID + "]");
            LoggerIF.CEngineLog.writeInfo("[CClientEngineMain]LinkedReply_CallBackEvent -> " + replyType.ToString() + "[" + requestID + "]" );

            // Each case forwards to exactly one handler method and then breaks. Adding a reply
            // type means adding a case here, otherwise that reply is silently dropped after
            // logging.
            switch (replyType)
            {
                // The call-info reply is the only linked reply routed to the call-control handler.
                case ReplyType.replyType_GetCallInfo:
                    m_CBCallControl.GetCallInfo_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                // The ICD group status reply is handled by the ICD group handler's
                // GetAgentLoginStatus_CallBack, not by a method named after the reply type.
                case ReplyType.replyType_GetICDGroupStatus:
                    m_CBICDGroup.GetAgentLoginStatus_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetSystemInformation:
                    m_CBPBXControl.GetSystemInformation_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetAbsentMessage:
                    m_CBGetListMember.GetAbsentMessage_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetForwardDN:
                    m_CBGetListMember.GetFwdDnd_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetMessageWaiting:
                    m_CBGetListMember.GetMessageWaiting_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetSystemSpeedDial:
                    // System speed dial goes to GetSystemSpeedDial_Process rather than a method
                    // with the _CallBack suffix, but it gets the same three arguments.
                    m_CBGetListMember.GetSystemSpeedDial_Process(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetCALoginState:
                    m_CBPBXControl.GetCALoginState_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetFeatureList:
                    m_CBGetListMember.GetFeatureList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetTrunkGroupList:
                    m_CBGetListMember.GetTrunkGroupList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetTrunkGroupMember:
                    m_CBGetListMember.GetTrunkGroupMember_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetExtensionGroupList:
                    m_CBGetListMember.GetExtensionGroupList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetExtensionGroupMember:
                    m_CBGetListMember.GetExtensionGroupMember_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetIncomingGroupList:
                    m_CBGetListMember.GetIncomingGroupList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetIncomingGroupMember:
                    m_CBGetListMember.GetIncomingGroupMember_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetVMGroupList:
                    m_CBGetListMember.GetVMGroupList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetVMGroupMember:
                    m_CBGetListMember.GetVMGroupMember_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetBroadcastGroupList:
                    m_CBGetListMember.GetBroadcastGroupList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetBroadcastGroupMember:
                    m_CBGetListMember.GetBroadcastGroupMember_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetDoorphoneList:
                    m_CBGetListMember.GetDoorphoneList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetExternalSensorList:
                    m_CBGetListMember.GetExternalSensorList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetSVMList:
                    m_CBGetListMember.GetSVMList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                // replyType_GetPackDevice is routed to GetParkDevice_CallBack on the list-member
                // handler.
                case ReplyType.replyType_GetPackDevice:
                    m_CBGetListMember.GetParkDevice_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetICDGroupLoginLogout:
                    m_CBGetListMember.GetICDGroupLoginLogoutState_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetExtDevData:
                    m_CBGetListMember.GetExtDevData_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                // System ID and time service replies go to the PBX-control handler, not to the
                // list-member handler.
                case ReplyType.replyType_GetSystemID:
                    m_CBPBXControl.GetSystemID_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetTimeService:
                    m_CBPBXControl.GetTimeService_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_getExternalPager:
                    m_CBGetListMember.GetExternalPager_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_getPagingGroup:
                    m_CBGetListMember.GetPagingGroup_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                // GetCAServerComContactList has no _CallBack suffix but takes the same arguments
                // as the other server-information callbacks.
                case ReplyType.replyType_GetCAServerComContactList:
                    m_CBServerInfor.GetCAServerComContactList(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetCAServerFunctionList:
                    m_CBServerInfor.GetCAServerFunctionList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetCAServerVMInfo:
                    m_CBServerInfor.GetCAServerVMInfo_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetCAServerDialModification:
                    m_CBServerInfor.GetCAServerDialModification_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                // As with the contact list, the user-profile reply is passed to a
                // server-information method without the _CallBack suffix.
                case ReplyType.replyType_GetCAServerUserProfile:
                    m_CBServerInfor.GetCAServerUserProfile(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetCAServerNetworkDepartment:
                    m_CBServerInfor.GetCAServerNetworkDepartment_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetCAServerScheduleList:
                    m_CBServerInfor.GetCAServerScheduleList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                // The three system-data-info replies (wake-up, call lock log, remote lock) go to
                // the server-information handler. Their "GetAll..." counterparts further down go
                // to the list-member handler.
                case ReplyType.replyType_GetSystemDataInfoWakeUp:
                    m_CBServerInfor.GetSystemDataInfoWakeUp_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetSystemDataInfoCallLockLog:
                    m_CBServerInfor.GetSystemDataInfoCallLockLog_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetSystemDataInfoRemoteLock:
                    m_CBServerInfor.GetSystemDataInfoRemoteLock_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetCAServerMissedCall:
                    m_CBServerInfor.GetCAServerMissedCall_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetCAServerOtherCAServersInfo:
                    m_CBServerInfor.GetCAServerOtherCAServersInfo_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetCAServerFunctionName:
                    m_CBServerInfor.GetCAServerFunctionName_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetCAServerLDAPInfo:
                    m_CBServerInfor.GetCAServerLdapInfo_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                // The bulk "GetAll..." replies all go to the list-member handler.
                case ReplyType.replyType_GetAllAbsentMessage:
                    m_CBGetListMember.GetAllAbsentMessage_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetAllFwdDnd:
                    m_CBGetListMember.GetAllFwdDnd_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetAllWakeup:
                    m_CBGetListMember.GetAllWakeup_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetAllCallLockLog:
                    m_CBGetListMember.GetAllCallLockLog_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetAllRemoteLock:
                    m_CBGetListMember.GetAllRemoteLock_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                // The COS system-data reply goes to PBX control, while the COS setting list reply
                // below goes to the list-member handler.
                case ReplyType.replyType_GetSystemDataInfoCOS:
                    m_CBPBXControl.GetSystemDataInfoCOS_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetConfGroupList:
                    m_CBGetListMember.GetConfGroupList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetConfGroupMemberList:
                    m_CBGetListMember.GetConfGroupMemberList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetConfGroupAttendeeList:
                    m_CBGetListMember.GetConfGroupAttendeeList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetCOSSettingList:
                    m_CBGetListMember.GetCOSSettingList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetCentralizedVM:
                    m_CBGetListMember.GetCentralizedVMList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetPbxNumber:
                    m_CBGetListMember.GetPbxNumber_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetCAServerLicenseInfomation:
                    m_CBServerInfor.GetCAServerLicenseInfo_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                // Both SXDP master replies are handled by PBX control.
                case ReplyType.replyType_GetAllSxdpMaster:
                    m_CBPBXControl.GetAllSxdpMaster_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetSystemDataSxdpMaster:
                    m_CBPBXControl.GetSystemDataSxdpMaster_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetUMGroupList:
                    m_CBGetListMember.GetUMGroupList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetUMGroupMember:
                    m_CBGetListMember.GetUMGroupMember_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetDeviceLocation:
                    m_CBPBXControl.GetDeviceLocation_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                case ReplyType.replyType_GetNetworkInterfaceDeviceList:
                    m_CBGetListMember.GetNetworkInterfaceDeviceList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
                // These three reply types are deliberately matched and ignored: they are logged
                // above but reach no handler.
                case ReplyType.replyType_GetWPDownloadBroadcastStatus:
                case ReplyType.replyType_GetCicsVersion:
                case ReplyType.replyType_GetNetworkVersion:
                    break;
                // The combined schedule reply is passed to the server-information handler's
                // GetExchangeScheduleKeywordResult.
                case ReplyType.replyType_GetCAServerCombineSchedule:
                    m_CBServerInfor.GetExchangeScheduleKeywordResult(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsReply);
                    break;
            }
        }

        /// <summary>
        /// Logs the result type and request id, then dispatches on resultType. Unlike linked
        /// replies, the status passed on varies: most cases use RequestComplete, SetPacketPriority
        /// passes RequestComplete to the general handler, EventNotify passes RequestFail, and
        /// SetPacketPriorityTCP, GetNetworkServerId and NEW_GetCAServerVersion pass LinkResult.
        /// Result types not listed are only logged.
        /// </summary>
        private void Result_CallBackEvent(int requestID, ResultType resultType, CClsAbstractResult clsAbsResult)
        {
            System.Console.Write("[CClientEngineMain]Result_CallBackEvent --> " + resultType.ToString() + "[" + requestID + "]");
            LoggerIF.CEngineLog.writeInfo("[CClientEngineMain]Result_CallBackEvent --> " + resultType.ToString() + "[" + requestID + "]" );

            switch (resultType)
            {
                // Login is the only result whose request id is checked before dispatch.
                case ResultType.resultType_Login:

                    // CRequestIdController.GetFunctionName maps the id back to the API function it
                    // was issued for. APIFunctonList.Error means the id is not known, and then the
                    // result is only logged and LogIn_CallBack is not called.
                    if (CRequestIdController.GetFunctionName(requestID) == DataStructure.CDataStrucMain.APIFunctonList.Error)
                    {
                        LoggerIF.CEngineLog.writeInfo("[CClientEngineMain]Result_CallBackEvent --> Log In Reuqest ID does not exist");
                    }
                    else
                    {
                        // A login result for a known id is forwarded to PBX control with
                        // RequestComplete.
                        m_CBPBXControl.LogIn_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    }
                    break;
                // The call-control results below all pass RequestComplete. Each one maps the
                // library's result type onto the handler's own name for the operation, for example
                // SupervisionCall to ListenIn_CallBack and BargeIn to BusyOverride_CallBack.
                case ResultType.resultType_MakeCall:
                    m_CBCallControl.MakeCall_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                case ResultType.resultType_SetMessageWaiting:
                    m_CBCallControl.LeaveMessageWaiting_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                case ResultType.resultType_EstablishCallBack:
                    m_CBCallControl.CallBack_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                case ResultType.resultType_SupervisionCall:
                    m_CBCallControl.ListenIn_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                case ResultType.resultType_BargeIn:
                    m_CBCallControl.BusyOverride_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                case ResultType.resultType_TakeOver:
                    m_CBCallControl.TakeOver_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                case ResultType.resultType_PrepareTransfer:
                    m_CBCallControl.PrepareTransfer_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                case ResultType.resultType_TransferCall:
                    m_CBCallControl.TransferCall_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                case ResultType.resultType_PrepareConference:
                    m_CBCallControl.PrepareConference_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                case ResultType.resultType_ConferenceCall:
                    m_CBCallControl.ConferenceCall_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                case ResultType.resultType_TransferToVM:
                    m_CBCallControl.TransferToVM_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                case ResultType.resultType_GetCAIPAddress:
                    m_CBPBXControl.GetCAIPAddress_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                case ResultType.resultType_GetCAEnabledICDGroupList:
                    m_CBICDGroup.GetCAEnabledICDGroupList_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                // The supervisory report and the tenant speed dial results both go to PBX control
                // with RequestComplete.
                case ResultType.resultType_GetSystemDataChgInfoGetSupervisoyRpt:
                    m_CBPBXControl.GetSupervisorReport_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                case ResultType.resultType_GetAllTSDMulti:
                    m_CBPBXControl.GetAllTenantSpeedDialRevision_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                case ResultType.resultType_SetCAServerCOSManagerSetting:
                    m_CBServerInfor.CAServerCOSManagerSetting_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                // These three results all go to the general handler's RequestResult and differ
                // only in the status passed: SetPacketPriority gives RequestComplete, EventNotify
                // gives RequestFail and SetPacketPriorityTCP gives LinkResult.
                case ResultType.resultType_SetPacketPriority:
                    m_CBGeneral.RequestResult(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                case ResultType.resultType_EventNotify:
                    m_CBGeneral.RequestResult(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestFail, clsAbsResult);
                    break;
                case ResultType.resultType_SetPacketPriorityTCP:
                    m_CBGeneral.RequestResult(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsResult);
                    break;
                case ResultType.resultType_GetConfGroupCallMode:
                    m_CBPBXControl.GetConfGroupCallMode_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.RequestComplete, clsAbsResult);
                    break;
                // Unlike most results, the network server ID result is passed with LinkResult.
                case ResultType.resultType_GetNetworkServerId:
                    m_CBServerInfor.GetNetworkServerID_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsResult);
                    break;
                // The plain CA server version result is matched and ignored; only the
                // NEW_GetCAServerVersion result below reaches the handler, with LinkResult.
                case ResultType.resultType_GetCAServerVersion:
                    break;
                case ResultType.resultType_NEW_GetCAServerVersion:
                    m_CBServerInfor.GetCAServerVersion_CallBack(requestID, DataStructure.CDataStrucMain.RequestCommonResult.LinkResult, clsAbsResult);
                    break;
            }
        }

        /// <summary>
        /// Logs the event type and dispatches on it. The whole dispatch sits in a try block, so an
        /// exception thrown by any handler is written to the error log and does not propagate back
        /// into the library's callback. Unknown event types reach the default branch and are only
        /// logged.
        /// </summary>
        private void Event_CallBackEvent(EventType eventType, CClsAbstractEvent clsAbsEvent)
        {
            try
            {
                System.Console.WriteLine("[CClientEngineMain]Event_CallBackEvent --> " + eventType.ToString());
                LoggerIF.CEngineLog.writeInfo("[CClientEngineMain]Event_CallBackEvent --> " + eventType.ToString());

                // Events carry no request id, so each handler gets just the event object.
                switch (eventType)
                {
                    // The CA logout event is the only event handled by PBX control.
                    case EventType.eventType_CALogoutEvent:
                        m_CBPBXControl.CALogoutEvent_Event(clsAbsEvent);
                        break;
                    case EventType.eventType_SystemDataChangedEvent:
                        m_CBPBXEvent.SystemDataChangedEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_MessageWaitingEvent:
                        m_CBPBXEvent.MessageWaitingEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_DeviceLineStatusEvent:
                        m_CBPBXEvent.DeviceLineStatusEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_LocalAlarmEvent:
                        // While m_BIsAcquisitionState is true, this event is logged with an "ACQ
                        // State Filter" message and dropped instead of being forwarded. The same
                        // check guards the CallStatusChanged, RingStatus and ButtonPress events
                        // below.
                        if (!m_BIsAcquisitionState)       // if it is not acq state --> do call back
                        {
                            m_CBPBXEvent.LocalAlarmEvent(clsAbsEvent);
                        }
                        else
                        {
                            System.Console.WriteLine("[CClientEngineMain]Event_CallBackEvent --> ACQ State Filter " + eventType.ToString());
                            LoggerIF.CEngineLog.writeInfo("[CClientEngineMain]Event_CallBackEvent -->ACQ State Filter " + eventType.ToString());
                        }
                        break;
                    case EventType.eventType_CallStatusChangedEvent:
                        if (!m_BIsAcquisitionState)       // if it is not acq state --> do call back
                        {
                            // Call status changes go to the general handler rather than the event
                            // handler, but only outside the acquisition state.
                            m_CBGeneral.CallStatusChangedEventHandle(clsAbsEvent);
                        }
                        else
                        {
                            System.Console.WriteLine("[CClientEngineMain]Event_CallBackEvent --> ACQ State Filter " + eventType.ToString());
                            LoggerIF.CEngineLog.writeInfo("[CClientEngineMain]Event_CallBackEvent -->ACQ State Filter " + eventType.ToString());
                        }
                        break;
                    case EventType.eventType_AgentLoginStatusEvent:
                        m_CBPBXEvent.AgentLoginStatusEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_ICDGroupMonitorEvent:
                        m_CBPBXEvent.ICDGroupMonitorEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_ICDGroupReportEvent:
                        m_CBPBXEvent.ICDGroupReportEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_AllAgentLoginStatusEvent:
                        m_CBPBXEvent.AllAgentLoginStatusEvent(clsAbsEvent);
                        break;
                    // The event handler processes the disconnect and returns an id. The general
                    // handler then clears all pending API requests tied to that id. The order
                    // matters, because the id comes from the first call.
                    case EventType.eventType_LANDisconnectedEvent:
                        int ascId = m_CBPBXEvent.LANDisconnectedEvent(clsAbsEvent);
                        m_CBGeneral.ClearAllAPIRequestConnect(ascId);
                        break;
                    case EventType.eventType_RingStatusEvent:
                        // Ring status is filtered by the acquisition flag in the same way as local
                        // alarms.
                        if (!m_BIsAcquisitionState)       // if it is not acq state --> do call back
                        {
                            m_CBPBXEvent.RingStatusEvent(clsAbsEvent);
                        }
                        else
                        {
                            System.Console.WriteLine("[CClientEngineMain]Event_CallBackEvent --> ACQ State Filter " + eventType.ToString());
                            LoggerIF.CEngineLog.writeInfo("[CClientEngineMain]Event_CallBackEvent -->ACQ State Filter " + eventType.ToString());
                        }
                        break;
                    case EventType.eventType_CALoginStateEvent:
                        m_CBPBXEvent.CALoginStateEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_ButtonPressEvent:
                        // Button presses are likewise dropped while the acquisition flag is set.
                        if (!m_BIsAcquisitionState)       // if it is not acq state --> do call back
                        {
                            m_CBPBXEvent.ButtonPressEvent(clsAbsEvent);
                        }
                        else
                        {
                            System.Console.WriteLine("[CClientEngineMain]Event_CallBackEvent --> ACQ State Filter " + eventType.ToString());
                            LoggerIF.CEngineLog.writeInfo("[CClientEngineMain]Event_CallBackEvent -->ACQ State Filter " + eventType.ToString());
                        }
                        break;
                    // Library info events go to the general handler's APIErrorInfoEvent.
                    case EventType.eventType_InfoEvent:
                        m_CBGeneral.APIErrorInfoEvent(clsAbsEvent);
                        break;
                    // Server data change, contact availability, callback notification and schedule
                    // list events go to the server-information handler; the other events here go
                    // to the event handler.
                    case EventType.eventType_CAServerDataChangedEvent:
                        m_CBServerInfor.CAServerDataChangedEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_CAServerContactAvailabilityEvent:
                        m_CBServerInfor.CAServerContactAvailabilityEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_CallBackNotification:
                        m_CBServerInfor.CallBackNotificationEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_DeviceCallStatusChangeEvent:
                        m_CBPBXEvent.DeviceCallStatusEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_ScheduleList:
                        m_CBServerInfor.GetScheduleListEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_BackInServiceEvent:
                        m_CBPBXEvent.BackInServiceEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_OutOfServiceEvent:
                        m_CBPBXEvent.OutOfServiceEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_PBXConnectedEvent:
                        m_CBPBXEvent.PBXConnectedEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_PBXDisconnectedEvent:
                        m_CBPBXEvent.PBXDisconnectedEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_DeviceServiceStatusEvent:
                        m_CBPBXEvent.DeviceServiceStatusEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_ServiceCompletionFailureEvent:
                        m_CBPBXEvent.ServiceCompletionFailureEvent(clsAbsEvent);
                        break;
                    // eventType_CARestartEvent is handled by CAServerRestartEvent.
                    case EventType.eventType_CARestartEvent:
                        m_CBPBXEvent.CAServerRestartEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_CallBackMessageEvent:
                        m_CBPBXEvent.CallBackMessageEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_AbsentMessageEvent:
                        m_CBPBXEvent.AbsentMessageEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_CallInformationEvent:
                        m_CBPBXEvent.CallInformationEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_ConfGroupStatusEvent:
                        m_CBPBXEvent.ConfGroupStatusEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_ConfGroupFlowEvent:
                        m_CBPBXEvent.ConfGroupFlowStatusEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_LocationStatusEvent:
                        m_CBPBXEvent.LocationStatusEvent(clsAbsEvent);
                        break;
                    case EventType.eventType_SendChatDataReqEvent:
                        m_CBPBXEvent.SendChatDataReq_Event(clsAbsEvent);
                        break;
                    // Event types not listed are ignored after the log line at the top.
                    default:
                        break;
                }
            }
            catch  (System.Exception ex)
            {
                // Only the exception's Data property is formatted into the error log entry; the
                // event is not retried.
                LoggerIF.CErrorLog.writeError(string.Format("[Event_CallBackEvent] {0}",ex.Data.ToString()));
            }
        }

        /// <summary>
        /// Static entry point that forwards the id and result to the shared general handler. It can
        /// only be called after at least one CClientEngineMain has been constructed; before that
        /// m_CBGeneral is null and the call throws a NullReferenceException.
        /// </summary>
        public static void GenerateRLREEvent(int ascId, bool result)
        {
            m_CBGeneral.GenerateRLREEvent(ascId, result);
        }
    }
}
