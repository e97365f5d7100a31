/*
 * Static front end between client code and the engine, covering both directions. Outbound, most
 * methods forward a request under the shared locker to one of six engine objects held in static
 * fields, so calls from different threads are issued one at a time. Overloads come in families:
 * the shortest uses serverType.ownServer, another takes ascId, and some also take a
 * caller-supplied reqId; the shorter forms often register a request id with CRequestIdController
 * first. Inbound, each result or event has a public static delegate field that its registration
 * method overwrites. ClearConnection keeps strRequestCallID to hold back a repeat for the same
 * call id.
 */
using System.Collections.Generic;
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;

namespace ClientEngine.Controller
{
    #region CClientEngineInitialize class
    /// <summary>
    /// Every member is static and no instance state exists, so all callers in the process share the
    /// same handlers, engine objects and lock.
    /// </summary>
    public class CClientEngineClientIF
    {
        #region Call Back Function Declaration

        /// <summary>
        /// These top fields use delegate types declared further down, which C# allows for nested
        /// types. Each one's setter has a name that does not follow the field, so
        /// GetAllSxdpMaster_Result is what fills this one.
        /// </summary>
        public static GetAllSxdpMasterExtension_Return m_GetAllSxdpMasterReturn = null;
        /// <summary>
        /// Filled by GetSystemDataInfoSxdpMaster_Result; the request method of that name sends with
        /// serverType.ownServer.
        /// </summary>
        public static GetSystemDataInfoSxdpMaster_Return m_GetSystemDataInfoSxdpMaster_Result = null;

        /// <summary>
        /// Filled by GetExchangeScheduleKeywordList_Result, whose name differs from both this field
        /// and its delegate type.
        /// </summary>
        public static GetExchangeScheduleKeywordResult_Return m_GetExchangeScheduleKeyword_Result = null;
        /// <summary>
        /// Filled by SetExchangeScheduleKeywordList_Result; the handler receives a
        /// SetExchangeScheduleKeywordResult.
        /// </summary>
        public static SetExchangeScheduleKeywordList_Return m_SetExchangeScheduleKeywordList_Result = null;

        /// <summary>
        /// Filled by GetGenericServerVersion_Result; the same handler type serves both
        /// GetGenericServerVersion and GetGenericNetworkServerVersion.
        /// </summary>
        public static GetGenericServerVersion_Return m_GetGenericServerVersion = null;

        /// <summary>
        /// Filled by GetUMGroupList_Result in the member-UI region near the end of the class.
        /// </summary>
        public static GetUMGroupList_Return m_GetUMGroupListReturn = null;
        /// <summary>
        /// Filled by GetUMGroupMember_Result, next to GetUMGroupList_Result.
        /// </summary>
        public static GetUMGroupMember_Return m_GetUMGroupMemberReturn = null;

        /// <summary>
        /// Filled by GetDeviceLocation_Result; the handler receives a
        /// CDataStrucPBXControl.GetDeviceLocation.
        /// </summary>
        public static GetDeviceLocation_Return m_GetDeviceLocation = null;

        /// <summary>
        /// Filled by GetNetworkInterfaceDeviceList_Result; the matching request method also uses
        /// serverType.ownServer.
        /// </summary>
        public static GetNetworkInterfaceDeviceList_Return m_GetNetworkInterfaceDeviceList = null;
        /// <summary>
        /// Filled by LocationStatusEvent_Event; the handler receives a
        /// CDataStrucPBXEvent.LocationStatusEvent.
        /// </summary>
        public static LocationStatus_Event m_LocationStatusEvent = null;
        /// <summary>
        /// Filled by SendChatDataReqResult_Result; the handler takes a
        /// CDataStrucPBXControl.SendChatDataReqResult.
        /// </summary>
        public static SendChatDataReq_Result m_SendChatDataReqResult = null;
        /// <summary>
        /// Filled by SendChatDataReqEvent_Event; unlike the field above, this one takes a
        /// CDataStrucPBXEvent.SendChatDataReq.
        /// </summary>
        public static SendChatDataReq_Event m_SendChatDataReqEvent = null;

        /// <summary>
        /// The new CClientEngineMain is not stored anywhere, so any effect of this call comes from
        /// that constructor alone. Calling it again builds another instance each time.
        /// </summary>
        public static void initCallBack()
        {
            CClientEngineMain cum = new CClientEngineMain();
        }

        /// <summary>
        /// Set-only pass-through to CClientEngineMain.IsAcquisitionState; this class gives no way
        /// to read the value back.
        /// </summary>
        public static bool IsAcquisitionState
        {
            set
            {
                CClientEngineMain.IsAcquisitionState = value;
            }
        }
        /// <summary>
        /// Reads and writes go straight to CClientEngineMain.IsNetworkAcquisitionState; no copy is
        /// kept here, so a read returns whatever that class holds at that moment.
        /// </summary>
        public static bool IsNetworkAcquisitionState
        {
            get
            {
                return CClientEngineMain.IsNetworkAcquisitionState;
            }
            set
            {
                CClientEngineMain.IsNetworkAcquisitionState = value;
            }
        }
        /// <summary>
        /// Clear le0qfy PBX "P¤A
        /// </summary>
        public static void ClearAllPendingAPIRequest()
        {
            // Empties the CAPIReqController singleton's queue without taking locker;
            // strRequestCallID and the registered handlers are left as they are.
            CAPIReqController.GetInstance.ClearAPIQueue();
        }
        /// <summary>
        /// AnswerCall IwI
        /// </summary>
        public static CClientEngineClientIF.AnswerCall_Return m_AnswerCallReturn = null;
        /// <summary>
        /// Handler signature for answer results; the argument is a
        /// CDataStructCallControl.AnswerCall.
        /// </summary>
        public delegate void AnswerCall_Return(CDataStructCallControl.AnswerCall result);
        /// <summary>
        /// Plain assignment, so a later registration replaces the earlier handler and passing null
        /// removes it; handlers do not stack as with +=.
        /// </summary>
        public static void AnswerCall_Result(CClientEngineClientIF.AnswerCall_Return funcPointer)
        {
            m_AnswerCallReturn = funcPointer;
        }
        /// <summary>
        /// CALogin IwI
        /// </summary>
        public delegate void CALogin_Return(CDataStrucPBXControl.CALogin loginResult);
        public static CClientEngineClientIF.CALogin_Return m_CALoginReturn = null;
        /// <summary>
        /// Installs the CALogin result handler in m_CALoginReturn; only the most recent
        /// registration is kept.
        /// </summary>
        public static void CALogin_Result(CClientEngineClientIF.CALogin_Return funcPointer)
        {
            m_CALoginReturn = funcPointer;
        }
        /// <summary>
        /// ClearConnection IwI
        /// </summary>
        public static CClientEngineClientIF.ClearConnection_Return m_ClearConnectionReturn = null;
        public delegate void ClearConnection_Return(CDataStructCallControl.ClearConnection result);
        /// <summary>
        /// Installs the handler for CDataStructCallControl.ClearConnection results, replacing any
        /// previous one.
        /// </summary>
        public static void ClearConnection_Result(CClientEngineClientIF.ClearConnection_Return funcPointer)
        {
            m_ClearConnectionReturn = funcPointer;
        }
        /// <summary>
        /// DialDigits IwI
        /// </summary>
        public static CClientEngineClientIF.DialDigits_Return m_DialDigitsReturn = null;
        public delegate void DialDigits_Return(CDataStructCallControl.DialDigits result);
        /// <summary>
        /// Stores the DialDigits result handler; assigning null leaves no handler for that result.
        /// </summary>
        public static void DialDigits_Result(CClientEngineClientIF.DialDigits_Return funcPointer)
        {
            m_DialDigitsReturn = funcPointer;
        }
        /// <summary>
        /// GetCALoginState IwI
        /// </summary>
        public static CClientEngineClientIF.GetCALoginState_Return m_GetCALoginStateReturn = null;
        public delegate void GetCALoginState_Return(CDataStrucPBXControl.GetCALoginState result);
        /// <summary>
        /// Stores the handler for CDataStrucPBXControl.GetCALoginState, shared by all three
        /// GetCALoginState overloads' replies.
        /// </summary>
        public static void GetCALoginState_Result(CClientEngineClientIF.GetCALoginState_Return funcPointer)
        {
            m_GetCALoginStateReturn = funcPointer;
        }
        /// <summary>
        /// GetSystemID IwI
        /// </summary>
        public static CClientEngineClientIF.GetSystemID_Return m_GetSystemIDReturn = null;
        public delegate void GetSystemID_Return(CDataStrucPBXControl.GetSystemID reqResult);
        /// <summary>
        /// Replaces the GetSystemID handler; the delegate's parameter is named reqResult but is a
        /// CDataStrucPBXControl.GetSystemID.
        /// </summary>
        public static void GetSystemID_Result(CClientEngineClientIF.GetSystemID_Return funcPointer)
        {
            m_GetSystemIDReturn = funcPointer;
        }
        /// <summary>
        /// GetSystemInformation IwI
        /// </summary>
        public static CClientEngineClientIF.GetSystemInformation_Return m_GetSystemInformationReturn = null;
        public delegate void GetSystemInformation_Return(CDataStrucPBXControl.GetSystemInformation result);
        /// <summary>
        /// Replaces the handler for GetSystemInformation results, which come as
        /// CDataStrucPBXControl.GetSystemInformation.
        /// </summary>
        public static void GetSystemInformation_Result(CClientEngineClientIF.GetSystemInformation_Return funcPointer)
        {
            m_GetSystemInformationReturn = funcPointer;
        }
        /// <summary>
        /// GetTimeService IwI
        /// </summary>
        public static CClientEngineClientIF.GetTimeService_Return m_GetTimeServiceReturn = null;
        public delegate void GetTimeService_Return(CDataStrucPBXControl.GetTimeService reqResult);
        /// <summary>
        /// Replaces the GetTimeService handler; its argument is a
        /// CDataStrucPBXControl.GetTimeService.
        /// </summary>
        public static void GetTimeService_Result(CClientEngineClientIF.GetTimeService_Return funcPointer)
        {
            m_GetTimeServiceReturn = funcPointer;
        }
        /// <summary>
        /// MakeCall IwI
        /// </summary>
        public static CClientEngineClientIF.MakeCall_Return m_MakeCallReturn = null;
        public delegate void MakeCall_Return(CDataStructCallControl.MakeCall result);
        /// <summary>
        /// One handler covers results of every MakeCall overload, since all three forward to the
        /// same engine method name.
        /// </summary>
        public static void MakeCall_Result(CClientEngineClientIF.MakeCall_Return funcPointer)
        {
            m_MakeCallReturn = funcPointer;
        }
        /// <summary>
        /// StartCAMonitor IwI
        /// </summary>
        public static CClientEngineClientIF.StartCAMonitor_Return m_StartCAMonitorReturn = null;
        public delegate void StartCAMonitor_Return(CDataStrucPBXControl.StartCAMonitor result);
        /// <summary>
        /// Stores the StartCAMonitor result handler, overwriting any earlier one.
        /// </summary>
        public static void StartCAMonitor_Result(CClientEngineClientIF.StartCAMonitor_Return funcPointer)
        {
            m_StartCAMonitorReturn = funcPointer;
        }
        /// <summary>
        /// StartMonitor IwI
        /// </summary>
        public static CClientEngineClientIF.StartMonitor_Return m_StartMonitorReturn = null;
        public delegate void StartMonitor_Return(CDataStrucPBXControl.StartMonitor result);
        /// <summary>
        /// Stores the StartMonitor result handler, which takes a CDataStrucPBXControl.StartMonitor.
        /// </summary>
        public static void StartMonitor_Result(CClientEngineClientIF.StartMonitor_Return funcPointer)
        {
            m_StartMonitorReturn = funcPointer;
        }
        /// <summary>
        /// StopMonitor IwI
        /// </summary>
        public static CClientEngineClientIF.StopMonitor_Return m_StopMonitorReturn = null;
        public delegate void StopMonitor_Return(CDataStrucPBXControl.StopMonitor result);
        /// <summary>
        /// Stores the StopMonitor result handler, which takes a CDataStrucPBXControl.StopMonitor.
        /// </summary>
        public static void StopMonitor_Result(CClientEngineClientIF.StopMonitor_Return funcPointer)
        {
            m_StopMonitorReturn = funcPointer;
        }
        /// <summary>
        /// CALogout IwI
        /// </summary>
        public static CClientEngineClientIF.CALogout_Return m_CALogoutReturn = null;
        public delegate void CALogout_Return(CDataStrucPBXControl.CALogout result);
        /// <summary>
        /// Result handler for CALogout, separate from m_CALogoutEvent, which uses a CALogoutEvent
        /// payload.
        /// </summary>
        public static void CALogout_Result(CClientEngineClientIF.CALogout_Return funcPointer)
        {
            m_CALogoutReturn = funcPointer;
        }
        /// <summary>
        /// CallWaiting IwI
        /// </summary>
        public static CClientEngineClientIF.CallWaiting_Return m_CallWaitingReturn = null;
        public delegate void CallWaiting_Return(CDataStructCallControl.CallWaiting result);
        /// <summary>
        /// Stores the CallWaiting handler; the request wrapper forwards to an engine method spelled
        /// CallWating.
        /// </summary>
        public static void CallWaiting_Result(CClientEngineClientIF.CallWaiting_Return funcPointer)
        {
            m_CallWaitingReturn = funcPointer;
        }
        /// <summary>
        /// DNDOverride IwI
        /// </summary>
        public static CClientEngineClientIF.DNDOverride_Return m_DNDOverrideReturn = null;
        public delegate void DNDOverride_Return(CDataStructCallControl.DNDOverride result);
        /// <summary>
        /// Stores the DNDOverride result handler, replacing any earlier one.
        /// </summary>
        public static void DNDOverride_Result(CClientEngineClientIF.DNDOverride_Return funcPointer)
        {
            m_DNDOverrideReturn = funcPointer;
        }
        /// <summary>
        /// CallBack IwI
        /// </summary>
        public static CClientEngineClientIF.CallBack_Return m_CallBackReturn = null;
        public delegate void CallBack_Return(CDataStructCallControl.CallBack result);
        /// <summary>
        /// Stores the CallBack result handler; CallBackInvoke and CallBackNotification have their
        /// own fields.
        /// </summary>
        public static void CallBack_Result(CClientEngineClientIF.CallBack_Return funcPointer)
        {
            m_CallBackReturn = funcPointer;
        }
        /// <summary>
        /// GetFeatureList IwI
        /// </summary>
        public static CClientEngineClientIF.GetFeatureList_Return m_GetFeatureListReturn = null;
        public delegate void GetFeatureList_Return(CDataStructGetListMember.GetFeatureList result);
        /// <summary>
        /// Stores the handler for CDataStructGetListMember.GetFeatureList results.
        /// </summary>
        public static void GetFeatureList_Result(CClientEngineClientIF.GetFeatureList_Return funcPointer)
        {
            m_GetFeatureListReturn = funcPointer;
        }
        /// <summary>
        /// GetTrunkGroupList IwI
        /// </summary>
        public static CClientEngineClientIF.GetTrunkGroupList_Return m_GetTrunkGroupListReturn = null;
        public delegate void GetTrunkGroupList_Return(CDataStructGetListMember.GetTrunkGroupList result);
        /// <summary>
        /// Stores the handler for trunk group list results; the list-member results from here on
        /// use CDataStructGetListMember types.
        /// </summary>
        public static void GetTrunkGroupList_Result(CClientEngineClientIF.GetTrunkGroupList_Return funcPointer)
        {
            m_GetTrunkGroupListReturn = funcPointer;
        }
        /// <summary>
        /// GetTrunkGroupMember IwI
        /// </summary>
        public static CClientEngineClientIF.GetTrunkGroupMember_Return m_GetTrunkGroupMemberReturn = null;
        public delegate void GetTrunkGroupMember_Return(CDataStructGetListMember.GetTrunkGroupMember result);
        /// <summary>
        /// Stores the trunk group member handler, which takes a
        /// CDataStructGetListMember.GetTrunkGroupMember.
        /// </summary>
        public static void GetTrunkGroupMember_Result(CClientEngineClientIF.GetTrunkGroupMember_Return funcPointer)
        {
            m_GetTrunkGroupMemberReturn = funcPointer;
        }
        /// <summary>
        /// GetExtensionGroupList IwI
        /// </summary>
        public static CClientEngineClientIF.GetExtensionGroupList_Return m_GetExtensionGroupListReturn = null;
        public delegate void GetExtensionGroupList_Return(CDataStructGetListMember.GetExtensionGroupList result);
        /// <summary>
        /// Stores the extension group list handler; the request wrapper is spelled
        /// GetExtensionGropList.
        /// </summary>
        public static void GetExtensionGroupList_Result(CClientEngineClientIF.GetExtensionGroupList_Return funcPointer)
        {
            m_GetExtensionGroupListReturn = funcPointer;
        }
        /// <summary>
        /// GetExtensionGroupMember IwI
        /// </summary>
        public static CClientEngineClientIF.GetExtensionGroupMember_Return m_GetExtensionGroupMemberReturn = null;
        public delegate void GetExtensionGroupMember_Return(CDataStructGetListMember.GetExtensionGroupMember result);
        /// <summary>
        /// Stores the extension group member handler, the same one for all three
        /// GetExtensionGroupMember overloads.
        /// </summary>
        public static void GetExtensionGroupMember_Result(CClientEngineClientIF.GetExtensionGroupMember_Return funcPointer)
        {
            m_GetExtensionGroupMemberReturn = funcPointer;
        }
        /// <summary>
        /// GetIncomingGroupList IwI
        /// </summary>
        public static CClientEngineClientIF.GetIncomingGroupList_Return m_GetIncomingGroupListReturn = null;
        public delegate void GetIncomingGroupList_Return(CDataStructGetListMember.GetIncomingGroupList result);
        /// <summary>
        /// Stores the incoming group list handler, replacing any previous one.
        /// </summary>
        public static void GetIncomingGroupList_Result(CClientEngineClientIF.GetIncomingGroupList_Return funcPointer)
        {
            m_GetIncomingGroupListReturn = funcPointer;
        }
        /// <summary>
        /// GetIncomingGroupMember IwI
        /// </summary>
        public static CClientEngineClientIF.GetIncomingGroupMember_Return m_GetIncomingGroupmemberReturn = null;
        public delegate void GetIncomingGroupMember_Return(CDataStructGetListMember.GetIncomingGroupMember result);
        /// <summary>
        /// Writes m_GetIncomingGroupmemberReturn, whose lower-case "m" in "member" differs from
        /// this method's name; any code that reads it must use that spelling.
        /// </summary>
        public static void GetIncomingGroupMember_Result(CClientEngineClientIF.GetIncomingGroupMember_Return funcPointer)
        {
            m_GetIncomingGroupmemberReturn = funcPointer;
        }
        /// <summary>
        /// GetVMGroupList IwI
        /// </summary>
        public static CClientEngineClientIF.GetVMGroupList_Return m_GetVMGroupListReturn = null;
        public delegate void GetVMGroupList_Return(CDataStructGetListMember.GetVMGroupList result);
        /// <summary>
        /// Stores the VM group list handler, which takes a CDataStructGetListMember.GetVMGroupList.
        /// </summary>
        public static void GetVMGroupList_Result(CClientEngineClientIF.GetVMGroupList_Return funcPointer)
        {
            m_GetVMGroupListReturn = funcPointer;
        }
        /// <summary>
        /// GetVMGroupMember IwI
        /// </summary>
        public static CClientEngineClientIF.GetVMGroupMember_Return m_GetVMGroupMemberReturn = null;
        public delegate void GetVMGroupMember_Return(CDataStructGetListMember.GetVMGroupMember result);
        /// <summary>
        /// Stores the VM group member handler, which takes a
        /// CDataStructGetListMember.GetVMGroupMember.
        /// </summary>
        public static void GetVMGroupMember_Result(CClientEngineClientIF.GetVMGroupMember_Return funcPointer)
        {
            m_GetVMGroupMemberReturn = funcPointer;
        }
        /// <summary>
        /// GetDoorphoneList IwI
        /// </summary>
        public static CClientEngineClientIF.GetDoorphoneList_Return m_GetDoorphoneListReturn = null;
        public delegate void GetDoorphoneList_Return(CDataStructGetListMember.GetDoorphoneList result);
        /// <summary>
        /// Stores the door-phone list handler; the request side registers its id under
        /// APIFunctonList.GetDoorphoneGroupList.
        /// </summary>
        public static void GetDoorphoneList_Result(CClientEngineClientIF.GetDoorphoneList_Return funcPointer)
        {
            m_GetDoorphoneListReturn = funcPointer;
        }
        /// <summary>
        /// GetExternalSensorList IwI
        /// </summary>
        public static CClientEngineClientIF.GetExternalSensorList_Return m_GetExternalSensorListReturn = null;
        public delegate void GetExternalSensorList_Return(CDataStructGetListMember.GetExternalSensorList result);
        /// <summary>
        /// Stores the external sensor list handler, replacing any earlier one.
        /// </summary>
        public static void GetExternalSensorList_Result(CClientEngineClientIF.GetExternalSensorList_Return funcPointer)
        {
            m_GetExternalSensorListReturn = funcPointer;
        }
        /// <summary>
        /// GetSVMList IwI
        /// </summary>
        public static CClientEngineClientIF.GetSVMList_Return m_GetSVMListReturn = null;
        public delegate void GetSVMList_Return(CDataStructGetListMember.GetSVMList result);
        /// <summary>
        /// Stores the SVM list handler, which takes a CDataStructGetListMember.GetSVMList.
        /// </summary>
        public static void GetSVMList_Result(CClientEngineClientIF.GetSVMList_Return funcPointer)
        {
            m_GetSVMListReturn = funcPointer;
        }
        /// <summary>
        /// GetAbsentMessage IwI
        /// </summary>
        public static CClientEngineClientIF.GetAbsentMessage_Return m_GetAbsentMessageReturn = null;
        public delegate void GetAbsentMessage_Return(CDataStructGetListMember.GetAbsentMessage result);
        /// <summary>
        /// Stores the handler for single-device absent message results.
        /// </summary>
        public static void GetAbsentMessage_Result(CClientEngineClientIF.GetAbsentMessage_Return funcPointer)
        {
            m_GetAbsentMessageReturn = funcPointer;
        }
        /// <summary>
        /// GetAllAbsentMessage IwI
        /// </summary>
        public static CClientEngineClientIF.GetAllAbsentMessage_Return m_GetAllAbsentMessageReturn = null;
        public delegate void GetAllAbsentMessage_Return(CDataStructGetListMember.GetAllAbsentMessage result);
        /// <summary>
        /// Stores the handler for the all-devices absent message result, separate from the
        /// single-device one above.
        /// </summary>
        public static void GetAllAbsentMessage_Result(CClientEngineClientIF.GetAllAbsentMessage_Return funcPointer)
        {
            m_GetAllAbsentMessageReturn = funcPointer;
        }
        /// <summary>
        /// GetSxdpMasterExtension IwI
        /// </summary>
        public delegate void GetAllSxdpMasterExtension_Return(CDataStructGetListMember.GetAllSxdpMaster result);
        /// <summary>
        /// Writes m_GetAllSxdpMasterReturn, declared at the top of the class; the delegate type
        /// carries the word Extension, which the method and field names leave out.
        /// </summary>
        public static void GetAllSxdpMaster_Result(CClientEngineClientIF.GetAllSxdpMasterExtension_Return funcPointer)
        {
            m_GetAllSxdpMasterReturn = funcPointer;
        }
        /// <summary>
        /// GetFwdDnd IwI
        /// </summary>
        public static CClientEngineClientIF.GetFwdDnd_Return m_GetFwdDndReturn = null;
        public delegate void GetFwdDnd_Return(CDataStructGetListMember.GetFwdDnd result);
        /// <summary>
        /// Stores the handler for one device's forward and DND result.
        /// </summary>
        public static void GetFwdDnd_Result(CClientEngineClientIF.GetFwdDnd_Return funcPointer)
        {
            m_GetFwdDndReturn = funcPointer;
        }
        /// <summary>
        /// GetAllFwdDnd IwI
        /// </summary>
        public static CClientEngineClientIF.GetAllFwdDnd_Return m_GetAllFwdDndReturn = null;
        public delegate void GetAllFwdDnd_Return(CDataStructGetListMember.GetAllFwdDnd result);
        /// <summary>
        /// Stores the handler for the all-devices forward and DND result.
        /// </summary>
        public static void GetAllFwdDnd_Result(CClientEngineClientIF.GetAllFwdDnd_Return funcPointer)
        {
            m_GetAllFwdDndReturn = funcPointer;
        }
        /// <summary>
        /// GetSystemSpeedDial IwI
        /// </summary>
        public static CClientEngineClientIF.GetSystemSpeedDial_Return m_GetSystemSpeedDialReturn = null;
        public delegate void GetSystemSpeedDial_Return(CDataStructGetListMember.GetSystemSpeedDial result);
        /// <summary>
        /// Stores the system speed dial handler; the list-form all-tenant results use a separate
        /// delegate that takes a List.
        /// </summary>
        public static void GetSystemSpeedDial_Result(CClientEngineClientIF.GetSystemSpeedDial_Return funcPointer)
        {
            m_GetSystemSpeedDialReturn = funcPointer;
        }
        /// <summary>
        /// SetCAIPAddress IwI
        /// </summary>
        public static CClientEngineClientIF.SetCAIPAddress_Return m_SetCAIPAddressReturn = null;
        public delegate void SetCAIPAddress_Return(CDataStrucPBXControl.SetCAIPAddress result);
        /// <summary>
        /// Stores the SetCAIPAddress result handler, which takes a
        /// CDataStrucPBXControl.SetCAIPAddress.
        /// </summary>
        public static void SetCAIPAddress_Result(CClientEngineClientIF.SetCAIPAddress_Return funcPointer)
        {
            m_SetCAIPAddressReturn = funcPointer;
        }
        /// <summary>
        /// GetBroadcastGroupList IwI
        /// </summary>
        public static CClientEngineClientIF.GetBroadcastGroupList_Return m_GetBroadcastGroupListReturn = null;
        public delegate void GetBroadcastGroupList_Return(CDataStructGetListMember.GetBroadcastGroupList result);
        /// <summary>
        /// Stores the broadcast group list handler, replacing any previous one.
        /// </summary>
        public static void GetBroadcastGroupList_Result(CClientEngineClientIF.GetBroadcastGroupList_Return funcPointer)
        {
            m_GetBroadcastGroupListReturn = funcPointer;
        }
        /// <summary>
        /// GetBroadcastGroupMember IwI
        /// </summary>
        public static CClientEngineClientIF.GetBroadcastGroupMember_Return m_GetBroadcastGroupMemberReturn = null;
        public delegate void GetBroadcastGroupMember_Return(CDataStructGetListMember.GetBroadcastGroupMember result);
        /// <summary>
        /// Stores the broadcast group member handler, replacing any previous one.
        /// </summary>
        public static void GetBroadcastGroupMember_Result(CClientEngineClientIF.GetBroadcastGroupMember_Return funcPointer)
        {
            m_GetBroadcastGroupMemberReturn = funcPointer;
        }
        /// <summary>
        /// GetMessageWaiting IwI
        /// </summary>
        public static CClientEngineClientIF.GetMessageWaiting_Return m_GetMessageWaitingReturn = null;
        public delegate void GetMessageWaiting_Return(CDataStructGetListMember.GetMessageWaiting result);
        /// <summary>
        /// Stores the message-waiting query handler, separate from the MessageWaiting event handler
        /// further down.
        /// </summary>
        public static void GetMessageWaiting_Result(CClientEngineClientIF.GetMessageWaiting_Return funcPointer)
        {
            m_GetMessageWaitingReturn = funcPointer;
        }
        /// <summary>
        /// GetICDGroupLoginLogoutState IwI
        /// </summary>
        public static CClientEngineClientIF.GetICDGroupLoginLogoutState_Return m_GetICDGroupLoginLogoutStateReturn = null;
        public delegate void GetICDGroupLoginLogoutState_Return(CDataStructGetListMember.GetICDGroupLoginLogoutState result);
        /// <summary>
        /// Stores the handler for ICD group login and logout state results.
        /// </summary>
        public static void GetICDGroupLoginLogoutState_Result(CClientEngineClientIF.GetICDGroupLoginLogoutState_Return funcPointer)
        {
            m_GetICDGroupLoginLogoutStateReturn = funcPointer;
        }
        /// <summary>
        /// GetSupervisorReport IwI
        /// </summary>
        public static CClientEngineClientIF.GetSupervisorReport_Return m_GetSupervisorReportReturn = null;
        public delegate void GetSupervisorReport_Return(CDataStrucPBXControl.GetSupervisorReport result);
        /// <summary>
        /// Stores the supervisor report handler; its payload is a PBX-control type, not a
        /// list-member one.
        /// </summary>
        public static void GetSupervisorReport_Result(CClientEngineClientIF.GetSupervisorReport_Return funcPointer)
        {
            m_GetSupervisorReportReturn = funcPointer;
        }
        /// <summary>
        /// GetExtDevData IwI
        /// </summary>
        public static CClientEngineClientIF.GetExtDevData_Return m_GetExtDevDataReturn = null;
        public delegate void GetExtDevData_Return(CDataStructGetListMember.GetExtDevData result);
        /// <summary>
        /// Stores the handler for external device data results.
        /// </summary>
        public static void GetExtDevData_Result(CClientEngineClientIF.GetExtDevData_Return funcPointer)
        {
            m_GetExtDevDataReturn = funcPointer;
        }
        /// <summary>
        /// GetParkDevice IwI
        /// </summary>
        public static CClientEngineClientIF.GetParkDevice_Return m_GetParkDeviceReturn = null;
        public delegate void GetParkDevice_Return(CDataStructGetListMember.GetParkDevice result);
        /// <summary>
        /// Stores the handler for park device results.
        /// </summary>
        public static void GetParkDevice_Result(CClientEngineClientIF.GetParkDevice_Return funcPointer)
        {
            m_GetParkDeviceReturn = funcPointer;
        }
        /// <summary>
        /// ChangeLoginPassword IwI
        /// </summary>
        public static CClientEngineClientIF.ChangeLoginPassword_Return m_ChangeLoginPasswordReturn = null;
        public delegate void ChangeLoginPassword_Return(CDataStrucPBXControl.ChangeLoginPassword result);
        /// <summary>
        /// Stores the ChangeLoginPassword result handler, replacing any earlier one.
        /// </summary>
        public static void ChangeLoginPassword_Result(CClientEngineClientIF.ChangeLoginPassword_Return funcPointer)
        {
            m_ChangeLoginPasswordReturn = funcPointer;
        }
        /// <summary>
        /// SetAbsentMessage IwI
        /// </summary>
        public static CClientEngineClientIF.SetAbsentMessage_Return m_SetAbsentMessageReturn = null;
        public delegate void SetAbsentMessage_Return(CDataStrucPBXControl.SetAbsentMessage result);
        /// <summary>
        /// Stores the SetAbsentMessage result handler; the request wrappers themselves return an
        /// int, not a bool.
        /// </summary>
        public static void SetAbsentMessage_Result(CClientEngineClientIF.SetAbsentMessage_Return funcPointer)
        {
            m_SetAbsentMessageReturn = funcPointer;
        }
        /// <summary>
        /// SetFwdDnd IwI
        /// </summary>
        public static CClientEngineClientIF.SetFwdDnd_Return m_SetFwdDndReturn = null;
        public delegate void SetFwdDnd_Return(CDataStrucPBXControl.SetFwdDnd result);
        /// <summary>
        /// Stores the SetFwdDnd result handler; both SetFwdDnd overloads send to the same engine
        /// method.
        /// </summary>
        public static void SetFwdDnd_Result(CClientEngineClientIF.SetFwdDnd_Return funcPointer)
        {
            m_SetFwdDndReturn = funcPointer;
        }
        /// <summary>
        /// SetSystemSpeedDial IwI
        /// </summary>
        public static CClientEngineClientIF.SetSystemSpeedDial_Return m_SetSystemSpeedDialReturn = null;
        public delegate void SetSystemSpeedDial_Return(CDataStrucPBXControl.SetSystemSpeedDial result);
        /// <summary>
        /// Stores the SetSystemSpeedDial result handler.
        /// </summary>
        public static void SetSystemSpeedDial_Result(CClientEngineClientIF.SetSystemSpeedDial_Return funcPointer)
        {
            m_SetSystemSpeedDialReturn = funcPointer;
        }
        /// <summary>
        /// LeaveMessageWaiting IwI
        /// </summary>
        public static CClientEngineClientIF.LeaveMessageWaiting_Return m_LeaveMessageWaitingReturn = null;
        public delegate void LeaveMessageWaiting_Return(CDataStructCallControl.LeaveMessageWaiting result);
        /// <summary>
        /// Stores the LeaveMessageWaiting result handler, a CDataStructCallControl type.
        /// </summary>
        public static void LeaveMessageWaiting_Result(CClientEngineClientIF.LeaveMessageWaiting_Return funcPointer)
        {
            m_LeaveMessageWaitingReturn = funcPointer;
        }
        /// <summary>
        /// CallPickup IwI
        /// </summary>
        public static CClientEngineClientIF.CallPickup_Return m_CallPickupReturn = null;
        public delegate void CallPickup_Return(CDataStructCallControl.CallPickup result);
        /// <summary>
        /// Stores the CallPickup result handler, replacing any previous one.
        /// </summary>
        public static void CallPickup_Result(CClientEngineClientIF.CallPickup_Return funcPointer)
        {
            m_CallPickupReturn = funcPointer;
        }
        /// <summary>
        /// GetCallInfo IwI
        /// </summary>
        public static CClientEngineClientIF.GetCallInfo_Return m_GetCallInfoReturn = null;
        public delegate void GetCallInfo_Return(CDataStructCallControl.GetCallInfo result);
        /// <summary>
        /// Stores the GetCallInfo result handler, shared by both GetCallInfo overloads.
        /// </summary>
        public static void GetCallInfo_Result(CClientEngineClientIF.GetCallInfo_Return funcPointer)
        {
            m_GetCallInfoReturn = funcPointer;
        }
        /// <summary>
        /// PrepareTransfer IwI
        /// </summary>
        public static CClientEngineClientIF.PrepareTransfer_Return m_PrepareTransferReturn = null;
        public delegate void PrepareTransfer_Return(CDataStructCallControl.PrepareTransfer result);
        /// <summary>
        /// Stores the PrepareTransfer result handler.
        /// </summary>
        public static void PrepareTransfer_Result(CClientEngineClientIF.PrepareTransfer_Return funcPointer)
        {
            m_PrepareTransferReturn = funcPointer;
        }
        /// <summary>
        /// TransferCall IwI
        /// </summary>
        public static CClientEngineClientIF.TransferCall_Return m_TransferCallReturn = null;
        public delegate void TransferCall_Return(CDataStructCallControl.TransferCall result);
        /// <summary>
        /// Stores the TransferCall result handler.
        /// </summary>
        public static void TransferCall_Result(CClientEngineClientIF.TransferCall_Return funcPointer)
        {
            m_TransferCallReturn = funcPointer;
        }
        /// <summary>
        /// HoldCall IwI
        /// </summary>
        public static CClientEngineClientIF.HoldCall_Return m_HoldCallReturn = null;
        public delegate void HoldCall_Return(CDataStructCallControl.HoldCall result);
        /// <summary>
        /// Stores the HoldCall handler, shared by the overload with an out request id and the one
        /// without.
        /// </summary>
        public static void HoldCall_Result(CClientEngineClientIF.HoldCall_Return funcPointer)
        {
            m_HoldCallReturn = funcPointer;
        }
        /// <summary>
        /// PrepareConference IwI
        /// </summary>
        public static CClientEngineClientIF.PrepareConference_Return m_PrepareConferenceReturn = null;
        public delegate void PrepareConference_Return(CDataStructCallControl.PrepareConference result);
        /// <summary>
        /// Stores the PrepareConference result handler.
        /// </summary>
        public static void PrepareConference_Result(CClientEngineClientIF.PrepareConference_Return funcPointer)
        {
            m_PrepareConferenceReturn = funcPointer;
        }
        /// <summary>
        /// ConferenceCall IwI
        /// </summary>
        public static CClientEngineClientIF.ConferenceCall_Return m_ConferenceCallReturn = null;
        public delegate void ConferenceCall_Return(CDataStructCallControl.ConferenceCall result);
        /// <summary>
        /// Stores the ConferenceCall result handler.
        /// </summary>
        public static void ConferenceCall_Result(CClientEngineClientIF.ConferenceCall_Return funcPointer)
        {
            m_ConferenceCallReturn = funcPointer;
        }
        /// <summary>
        /// ParkCall IwI
        /// </summary>
        public static CClientEngineClientIF.ParkCall_Return m_ParkCallReturn = null;
        public delegate void ParkCall_Return(CDataStructCallControl.ParkCall result);
        /// <summary>
        /// Stores the ParkCall result handler.
        /// </summary>
        public static void ParkCall_Result(CClientEngineClientIF.ParkCall_Return funcPointer)
        {
            m_ParkCallReturn = funcPointer;
        }
        /// <summary>
        /// TransferToVM IwI
        /// </summary>
        public static CClientEngineClientIF.TransferToVM_Return m_TransferToVMReturn = null;
        public delegate void TransferToVM_Return(CDataStructCallControl.TransferToVM result);
        /// <summary>
        /// Stores the TransferToVM result handler.
        /// </summary>
        public static void TransferToVM_Result(CClientEngineClientIF.TransferToVM_Return funcPointer)
        {
            m_TransferToVMReturn = funcPointer;
        }
        /// <summary>
        /// TwoWayRec IwI
        /// </summary>
        public static CClientEngineClientIF.TwoWayRec_Return m_TwoWayRecReturn = null;
        public delegate void TwoWayRec_Return(CDataStructCallControl.TwoWayRec result);
        /// <summary>
        /// Stores the TwoWayRec result handler.
        /// </summary>
        public static void TwoWayRec_Result(CClientEngineClientIF.TwoWayRec_Return funcPointer)
        {
            m_TwoWayRecReturn = funcPointer;
        }
        /// <summary>
        /// SendDTMF IwI
        /// </summary>
        public static CClientEngineClientIF.SendDTMF_Return m_SendDTMFReturn = null;
        public delegate void SendDTMF_Return(CDataStructCallControl.SendDTMF result);
        /// <summary>
        /// Stores the SendDTMF result handler, shared by both SendDTMF overloads.
        /// </summary>
        public static void SendDTMF_Result(CClientEngineClientIF.SendDTMF_Return funcPointer)
        {
            m_SendDTMFReturn = funcPointer;
        }
        /// <summary>
        /// SendFlash IwI
        /// </summary>
        public static CClientEngineClientIF.SendFlash_Return m_SendFlashReturn = null;
        public delegate void SendFlash_Return(CDataStructCallControl.SendFlash result);
        /// <summary>
        /// Stores the SendFlash result handler.
        /// </summary>
        public static void SendFlash_Result(CClientEngineClientIF.SendFlash_Return funcPointer)
        {
            m_SendFlashReturn = funcPointer;
        }
        /// <summary>
        /// SplitCall IwI
        /// </summary>
        public static CClientEngineClientIF.SplitCall_Return m_SplitCallReturn = null;
        public delegate void SplitCall_Return(CDataStructCallControl.SplitCall result);
        /// <summary>
        /// Stores the SplitCall result handler.
        /// </summary>
        public static void SplitCall_Result(CClientEngineClientIF.SplitCall_Return funcPointer)
        {
            m_SplitCallReturn = funcPointer;
        }
        /// <summary>
        /// RetrieveCall IwI
        /// </summary>
        public static CClientEngineClientIF.RetrieveCall_Return m_RetrieveCallReturn = null;
        public delegate void RetrieveCall_Return(CDataStructCallControl.RetrieveCall result);
        /// <summary>
        /// Stores the RetrieveCall result handler.
        /// </summary>
        public static void RetrieveCall_Result(CClientEngineClientIF.RetrieveCall_Return funcPointer)
        {
            m_RetrieveCallReturn = funcPointer;
        }
        /// <summary>
        /// ParkRetrieve IwI
        /// </summary>
        public static CClientEngineClientIF.ParkRetrieve_Return m_ParkRetrieveReturn = null;
        public delegate void ParkRetrieve_Return(CDataStructCallControl.ParkRetrieve result);
        /// <summary>
        /// Stores the ParkRetrieve result handler, which is separate from the ParkCall one.
        /// </summary>
        public static void ParkRetrieve_Result(CClientEngineClientIF.ParkRetrieve_Return funcPointer)
        {
            m_ParkRetrieveReturn = funcPointer;
        }
        /// <summary>
        /// DoorOpen IwI
        /// </summary>
        public static CClientEngineClientIF.DoorOpen_Return m_DoorOpenReturn = null;
        public delegate void DoorOpen_Return(CDataStructCallControl.DoorOpen result);
        /// <summary>
        /// Stores the DoorOpen result handler.
        /// </summary>
        public static void DoorOpen_Result(CClientEngineClientIF.DoorOpen_Return funcPointer)
        {
            m_DoorOpenReturn = funcPointer;
        }
        /// <summary>
        /// TollChange IwI
        /// </summary>
        public static CClientEngineClientIF.TollChange_Return m_TollChangeReturn = null;
        public delegate void TollChange_Return(CDataStructCallControl.TollChange result);
        /// <summary>
        /// Stores the TollChange result handler.
        /// </summary>
        public static void TollChange_Result(CClientEngineClientIF.TollChange_Return funcPointer)
        {
            m_TollChangeReturn = funcPointer;
        }
        /// <summary>
        /// SetTimeService IwI
        /// </summary>
        public static CClientEngineClientIF.SetTimeService_Return m_SetTimeServiceReturn = null;
        public delegate void SetTimeService_Return(CDataStrucPBXControl.SetTimeService result);
        /// <summary>
        /// Stores the SetTimeService result handler, a PBX-control type.
        /// </summary>
        public static void SetTimeService_Result(CClientEngineClientIF.SetTimeService_Return funcPointer)
        {
            m_SetTimeServiceReturn = funcPointer;
        }
        /// <summary>
        /// GetCAIPAddress IwI
        /// </summary>
        public static CClientEngineClientIF.GetCAIPAddress_Return m_GetCAIPAddressReturn = null;
        public delegate void GetCAIPAddress_Return(CDataStrucPBXControl.GetCAIPAddress result);
        /// <summary>
        /// Stores the GetCAIPAddress result handler, shared by both GetCAIPAddress overloads.
        /// </summary>
        public static void GetCAIPAddress_Result(CClientEngineClientIF.GetCAIPAddress_Return funcPointer)
        {
            m_GetCAIPAddressReturn = funcPointer;
        }
        /// <summary>
        /// GetSystemDataInfoCOS IwI
        /// </summary>
        public static CClientEngineClientIF.GetSystemDataInfoCOS_Return m_GetSystemDataInfoCOSReturn = null;
        /// <summary>
        /// The payload type ends in Result, unlike most delegates in this class that take the bare
        /// request-named type.
        /// </summary>
        public delegate void GetSystemDataInfoCOS_Return(CDataStrucPBXControl.GetSystemDataInfoCOSResult result);
        /// <summary>
        /// Stores the COS system data handler, replacing any earlier one.
        /// </summary>
        public static void GetSystemDataInfoCOS_Result(CClientEngineClientIF.GetSystemDataInfoCOS_Return funcPointer)
        {
            m_GetSystemDataInfoCOSReturn = funcPointer;
        }
        /// <summary>
        /// GetAllTenantSystemSpeedDialRevision IwI
        /// </summary>
        public static CClientEngineClientIF.GetAllTenantSystemSpeedDialRevision_Return m_GetAllTenantSystemSpeedDialRevisionReturn = null;
        /// <summary>
        /// Takes a GetAllTenantSpeedDialRevisionResult; the type name drops "System" that the
        /// delegate name carries.
        /// </summary>
        public delegate void GetAllTenantSystemSpeedDialRevision_Return(CDataStrucPBXControl.GetAllTenantSpeedDialRevisionResult result);
        /// <summary>
        /// Stores the speed dial revision handler, replacing any earlier one.
        /// </summary>
        public static void GetAllTenantSystemSpeedDialRevision_Result(CClientEngineClientIF.GetAllTenantSystemSpeedDialRevision_Return funcPointer)
        {
            m_GetAllTenantSystemSpeedDialRevisionReturn = funcPointer;
        }
        /// <summary>
        /// DeleteMessageWaiting IwI
        /// </summary>
        public static CClientEngineClientIF.DeleteMessageWaiting_Return m_DeleteMessageWaitingReturn = null;
        public delegate void DeleteMessageWaiting_Return(CDataStructCallControl.DeleteMessageWaiting result);
        /// <summary>
        /// Stores the DeleteMessageWaiting result handler.
        /// </summary>
        public static void DeleteMessageWaiting_Result(CClientEngineClientIF.DeleteMessageWaiting_Return funcPointer)
        {
            m_DeleteMessageWaitingReturn = funcPointer;
        }
        /// <summary>
        /// RedirectCall IwI
        /// </summary>
        public static CClientEngineClientIF.RedirectCall_Return m_RedirectCallReturn = null;
        public delegate void RedirectCall_Return(CDataStructCallControl.RedirectCall result);
        /// <summary>
        /// Stores the RedirectCall result handler.
        /// </summary>
        public static void RedirectCall_Result(CClientEngineClientIF.RedirectCall_Return funcPointer)
        {
            m_RedirectCallReturn = funcPointer;
        }
        /// <summary>
        /// ListenIn IwI
        /// </summary>
        public static CClientEngineClientIF.ListenIn_Return m_ListenInReturn = null;
        public delegate void ListenIn_Return(CDataStructCallControl.ListenIn result);
        /// <summary>
        /// Stores the ListenIn result handler.
        /// </summary>
        public static void ListenIn_Result(CClientEngineClientIF.ListenIn_Return funcPointer)
        {
            m_ListenInReturn = funcPointer;
        }
        /// <summary>
        /// BusyOverride IwI
        /// </summary>
        public static CClientEngineClientIF.BusyOverride_Return m_BusyOverrideReturn = null;
        public delegate void BusyOverride_Return(CDataStructCallControl.BusyOverride result);
        /// <summary>
        /// Stores the BusyOverride result handler.
        /// </summary>
        public static void BusyOverride_Result(CClientEngineClientIF.BusyOverride_Return funcPointer)
        {
            m_BusyOverrideReturn = funcPointer;
        }
        /// <summary>
        /// TakeOver IwI
        /// </summary>
        public static CClientEngineClientIF.TakeOver_Return m_TakeOverReturn = null;
        public delegate void TakeOver_Return(CDataStructCallControl.TakeOver result);
        /// <summary>
        /// Stores the TakeOver result handler.
        /// </summary>
        public static void TakeOver_Result(CClientEngineClientIF.TakeOver_Return funcPointer)
        {
            m_TakeOverReturn = funcPointer;
        }
        /// <summary>
        /// GetAgentLoginStatus
        /// </summary>
        public static CClientEngineClientIF.GetAgentLoginStatus_Return m_GetAgentLoginStatusReturn = null;
        public delegate void GetAgentLoginStatus_Return(CDataStrucICDGroup.GetAgentLoginStatus result);
        /// <summary>
        /// Stores the agent login status handler; ICD group results from here use
        /// CDataStrucICDGroup types.
        /// </summary>
        public static void GetAgentLoginStatus_Result(CClientEngineClientIF.GetAgentLoginStatus_Return funcPointer)
        {
            m_GetAgentLoginStatusReturn = funcPointer;
        }
        /// <summary>
        /// ICDGroupLogin IwI
        /// </summary>
        public static CClientEngineClientIF.ICDGroupLogin_Return m_ICDGroupLoginReturn = null;
        public delegate void ICDGroupLogin_Return(CDataStrucICDGroup.ICDGroupLogin result);
        /// <summary>
        /// Stores the ICDGroupLogin result handler.
        /// </summary>
        public static void ICDGroupLogin_Result(CClientEngineClientIF.ICDGroupLogin_Return funcPointer)
        {
            m_ICDGroupLoginReturn = funcPointer;
        }
        /// <summary>
        /// ICDGroupLogout IwI
        /// </summary>
        public static CClientEngineClientIF.ICDGroupLogout_Return m_ICDGroupLogoutReturn = null;
        public delegate void ICDGroupLogout_Return(CDataStrucICDGroup.ICDGroupLogout result);
        /// <summary>
        /// Stores the ICDGroupLogout result handler.
        /// </summary>
        public static void ICDGroupLogout_Result(CClientEngineClientIF.ICDGroupLogout_Return funcPointer)
        {
            m_ICDGroupLogoutReturn = funcPointer;
        }
        /// <summary>
        /// GetCAEnabledICDGroupList IwI
        /// </summary>
        public static CClientEngineClientIF.GetCAEnabledICDGroupList_Return m_GetCAEnabledICDGroupListReturn = null;
        public delegate void GetCAEnabledICDGroupList_Return(CDataStrucICDGroup.GetCAEnabledICDGroupList result);
        /// <summary>
        /// Stores the handler for the CA-enabled ICD group list.
        /// </summary>
        public static void GetCAEnabledICDGroupList_Result(CClientEngineClientIF.GetCAEnabledICDGroupList_Return funcPointer)
        {
            m_GetCAEnabledICDGroupListReturn = funcPointer;
        }
        /// <summary>
        /// StartMonitorICDGroup IwI
        /// </summary>
        public static CClientEngineClientIF.StartMonitorICDGroup_Return m_StartMonitorICDGroupReturn = null;
        public delegate void StartMonitorICDGroup_Return(CDataStrucICDGroup.StartMonitorICDGroup result);
        /// <summary>
        /// Stores the StartMonitorICDGroup result handler.
        /// </summary>
        public static void StartMonitorICDGroup_Result(CClientEngineClientIF.StartMonitorICDGroup_Return funcPointer)
        {
            m_StartMonitorICDGroupReturn = funcPointer;
        }
        /// <summary>
        /// StopMonitorICDGroup IwI
        /// </summary>
        public static CClientEngineClientIF.StopMonitorICDGroup_Return m_StopMonitorICDGroupReturn = null;
        public delegate void StopMonitorICDGroup_Return(CDataStrucICDGroup.StopMonitorICDGroup result);
        /// <summary>
        /// Stores the StopMonitorICDGroup result handler.
        /// </summary>
        public static void StopMonitorICDGroup_Result(CClientEngineClientIF.StopMonitorICDGroup_Return funcPointer)
        {
            m_StopMonitorICDGroupReturn = funcPointer;
        }
        /// <summary>
        /// Reset_ReportICDGroup IwI
        /// </summary>
        public static CClientEngineClientIF.ResetReportICDGroup_Return m_ResetReportICDGroupReturn = null;
        public delegate void ResetReportICDGroup_Return(CDataStrucICDGroup.ResetReportICDGroup result);
        /// <summary>
        /// Stores the ResetReportICDGroup result handler.
        /// </summary>
        public static void ResetReportICDGroup_Result(CClientEngineClientIF.ResetReportICDGroup_Return funcPointer)
        {
            m_ResetReportICDGroupReturn = funcPointer;
        }
        /// <summary>
        /// AgentLoginStatusEvent IwI
        /// </summary>
        public static CClientEngineClientIF.AgentLoginStatusEvent_Return m_AgentLoginStatusEventReturn = null;
        /// <summary>
        /// Despite the _Return suffix, this type carries a CDataStrucPBXEvent payload, as do the
        /// next few up to the LAN disconnect one.
        /// </summary>
        public delegate void AgentLoginStatusEvent_Return(CDataStrucPBXEvent.AgentLoginStatusEvent result);
        /// <summary>
        /// Stores the agent login status event handler; the setter name ends in _Result although
        /// the payload is an event type.
        /// </summary>
        public static void AgentLoginStatusEvent_Result(CClientEngineClientIF.AgentLoginStatusEvent_Return funcPointer)
        {
            m_AgentLoginStatusEventReturn = funcPointer;
        }
        /// <summary>
        /// ICDGroupMonitorEvent IwI
        /// </summary>
        public static CClientEngineClientIF.ICDGroupMonitorEvent_Return m_ICDGroupMonitorEventReturn = null;
        public delegate void ICDGroupMonitorEvent_Return(CDataStrucPBXEvent.ICDGroupMonitorEvent result);
        /// <summary>
        /// Stores the ICD group monitor event handler.
        /// </summary>
        public static void ICDGroupMonitorEvent_Result(CClientEngineClientIF.ICDGroupMonitorEvent_Return funcPointer)
        {
            m_ICDGroupMonitorEventReturn = funcPointer;
        }
        /// <summary>
        /// ICDGroupReportEvent IwI
        /// </summary>
        public static CClientEngineClientIF.ICDGroupReportEvent_Return m_ICDGroupReportEventReturn = null;
        public delegate void ICDGroupReportEvent_Return(CDataStrucPBXEvent.ICDGroupReportEvent result);
        /// <summary>
        /// Stores the ICD group report event handler.
        /// </summary>
        public static void ICDGroupReportEvent_Result(CClientEngineClientIF.ICDGroupReportEvent_Return funcPointer)
        {
            m_ICDGroupReportEventReturn = funcPointer;
        }
        /// <summary>
        /// AllAgentLoginStatusEvent IwI
        /// </summary>
        public static CClientEngineClientIF.AllAgentLoginStatusEvent_Return m_AllAgentLoginStatusEventReturn = null;
        public delegate void AllAgentLoginStatusEvent_Return(CDataStrucPBXEvent.AllAgentLoginStatusEvent result);
        /// <summary>
        /// Stores the all-agents login status event handler, separate from the single-agent one.
        /// </summary>
        public static void AllAgentLoginStatusEvent_Result(CClientEngineClientIF.AllAgentLoginStatusEvent_Return funcPointer)
        {
            m_AllAgentLoginStatusEventReturn = funcPointer;
        }
        /// <summary>
        /// LANDisconnectedEvent IwI
        /// </summary>
        public static CClientEngineClientIF.LANDisconnectedEvent_Return m_LANDisconnectedEventReturn = null;
        public delegate void LANDisconnectedEvent_Return(CDataStrucPBXEvent.LANDisconnectedEvent result);
        /// <summary>
        /// Stores the LAN disconnected event handler, replacing any earlier one.
        /// </summary>
        public static void LANDisconnectedEvent_Result(CClientEngineClientIF.LANDisconnectedEvent_Return funcPointer)
        {
            m_LANDisconnectedEventReturn = funcPointer;
        }
        /// <summary>
        /// GetPagingGroup IwI
        /// </summary>
        public static CClientEngineClientIF.GetPagingGroup_Return m_GetPagingGroupReturn = null;
        public delegate void GetPagingGroup_Return(CDataStructGetListMember.GetPagingGroup result);
        /// <summary>
        /// Stores the paging group result handler, shared by both GetPagingGroup overloads.
        /// </summary>
        public static void GetPagingGroup_Result(CClientEngineClientIF.GetPagingGroup_Return funcPointer)
        {
            m_GetPagingGroupReturn = funcPointer;
        }
        /// <summary>
        /// GetExternalPager IwI
        /// </summary>
        public static CClientEngineClientIF.GetExternalPager_Return m_GetExternalPagerReturn = null;
        public delegate void GetExternalPager_Return(CDataStructGetListMember.GetExternalPager result);
        /// <summary>
        /// Stores the external pager result handler.
        /// </summary>
        public static void GetExternalPager_Result(CClientEngineClientIF.GetExternalPager_Return funcPointer)
        {
            m_GetExternalPagerReturn = funcPointer;
        }
        /// <summary>
        /// SetWrapUp IwI
        /// </summary>
        public static CClientEngineClientIF.SetWrapUp_Return m_SetWrapUpReturn = null;
        public delegate void SetWrapUp_Return(CDataStrucICDGroup.SetWrapUp result);
        /// <summary>
        /// Stores the SetWrapUp result handler.
        /// </summary>
        public static void SetWrapUp_Result(CClientEngineClientIF.SetWrapUp_Return funcPointer)
        {
            m_SetWrapUpReturn = funcPointer;
        }
        /// <summary>
        /// Cancel_WrapUp IwI
        /// </summary>
        public static CClientEngineClientIF.CancelWrapUp_Return m_CancelWrapUpReturn = null;
        public delegate void CancelWrapUp_Return(CDataStrucICDGroup.CancelWrapUp result);
        /// <summary>
        /// Stores the CancelWrapUp result handler.
        /// </summary>
        public static void CancelWrapUp_Result(CClientEngineClientIF.CancelWrapUp_Return funcPointer)
        {
            m_CancelWrapUpReturn = funcPointer;
        }
        /// <summary>
        /// GetCAServerComContactList IwI
        /// </summary>
        public static CClientEngineClientIF.GetCAServerComContactList_Return m_GetCAServerComContactListReturn = null;
        /// <summary>
        /// Server information results from here use CDataStrucServerInfor payload types.
        /// </summary>
        public delegate void GetCAServerComContactList_Return(CDataStrucServerInfor.GetCAServerComContactList result);
        /// <summary>
        /// Stores the common contact list handler, shared by the three GetCAServerComContactList
        /// overloads.
        /// </summary>
        public static void GetCAServerComContactList_Result(CClientEngineClientIF.GetCAServerComContactList_Return funcPointer)
        {
            m_GetCAServerComContactListReturn = funcPointer;
        }
        /// <summary>
        /// SetCAServerComContactList IwI
        /// </summary>
        public static CClientEngineClientIF.SetCAServerComContactList_Return m_SetCAServerComContactListReturn = null;
        public delegate void SetCAServerComContactList_Return(CDataStrucServerInfor.SetCAServerComContactList result);
        /// <summary>
        /// Stores the handler for SetCAServerComContactList results; no request wrapper of that
        /// name is in this class.
        /// </summary>
        public static void SetCAServerComContactList_Result(CClientEngineClientIF.SetCAServerComContactList_Return funcPointer)
        {
            m_SetCAServerComContactListReturn = funcPointer;
        }
        /// <summary>
        /// GetCAServerFunctionList IwI
        /// </summary>
        public static CClientEngineClientIF.GetCAServerFunctionList_Return m_GetCAServerFunctionListReturn = null;
        public delegate void GetCAServerFunctionList_Return(CDataStrucServerInfor.GetCAServerFunctionList result);
        /// <summary>
        /// Stores the function list handler, shared by both GetCAServerFunctionList overloads.
        /// </summary>
        public static void GetCAServerFunctionList_Result(CClientEngineClientIF.GetCAServerFunctionList_Return funcPointer)
        {
            m_GetCAServerFunctionListReturn = funcPointer;
        }
        /// <summary>
        /// SetCAServerFunctionList IwI
        /// </summary>
        public static CClientEngineClientIF.SetCAServerFunctionList_Return m_SetCAServerFunctionListReturn = null;
        public delegate void SetCAServerFunctionList_Return(CDataStrucServerInfor.SetCAServerFunctionList result);
        /// <summary>
        /// Stores the SetCAServerFunctionList result handler.
        /// </summary>
        public static void SetCAServerFunctionList_Result(CClientEngineClientIF.SetCAServerFunctionList_Return funcPointer)
        {
            m_SetCAServerFunctionListReturn = funcPointer;
        }
        /// <summary>
        /// SetCAServerLdapInfoList IwI
        /// </summary>
        public static CClientEngineClientIF.SetCAServerLdapInfoList_Return m_SetCAServerLdapInfoListReturn = null;
        public delegate void SetCAServerLdapInfoList_Return(CDataStrucServerInfor.SetCAServerLdapInfoList result);
        /// <summary>
        /// Stores the SetCAServerLdapInfoList result handler.
        /// </summary>
        public static void SetCAServerLdapInfoList_Result(CClientEngineClientIF.SetCAServerLdapInfoList_Return funcPointer)
        {
            m_SetCAServerLdapInfoListReturn = funcPointer;
        }
        /// <summary>
        /// SetCAServerScheduleList IwI
        /// </summary>
        public static CClientEngineClientIF.SetCAServerScheduleList_Return m_SetCAServerScheduleListReturn = null;
        public delegate void SetCAServerScheduleList_Return(CDataStrucServerInfor.SetCAServerScheduleList result);
        /// <summary>
        /// Stores the SetCAServerScheduleList result handler.
        /// </summary>
        public static void SetCAServerScheduleList_Result(CClientEngineClientIF.SetCAServerScheduleList_Return funcPointer)
        {
            m_SetCAServerScheduleListReturn = funcPointer;
        }
        /// <summary>
        /// GetCAServerDataRevision IwI
        /// </summary>
        public static CClientEngineClientIF.GetCAServerDataRevision_Return m_GetCAServerDataRevisionReturn = null;
        public delegate void GetCAServerDataRevision_Return(CDataStrucServerInfor.GetCAServerDataRevision result);
        /// <summary>
        /// Stores the data revision handler, shared by both GetCAServerDataRevision overloads.
        /// </summary>
        public static void GetCAServerDataRevision_Result(CClientEngineClientIF.GetCAServerDataRevision_Return funcPointer)
        {
            m_GetCAServerDataRevisionReturn = funcPointer;
        }
        /// <summary>
        /// GetCAServerSystemAlarm IwI
        /// </summary>
        public static CClientEngineClientIF.GetCAServerSystemAlarm_Return m_GetCAServerSystemAlarmReturn = null;
        public delegate void GetCAServerSystemAlarm_Return(CDataStrucServerInfor.GetCAServerSystemAlarm result);
        /// <summary>
        /// Stores the system alarm handler.
        /// </summary>
        public static void GetCAServerSystemAlarm_Result(CClientEngineClientIF.GetCAServerSystemAlarm_Return funcPointer)
        {
            m_GetCAServerSystemAlarmReturn = funcPointer;
        }
        /// <summary>
        /// GetCAServerVMInfo IwI
        /// </summary>
        public static CClientEngineClientIF.GetCAServerVMInfo_Return m_GetCAServerVMInfoReturn = null;
        public delegate void GetCAServerVMInfo_Return(CDataStrucServerInfor.GetCAServerVMInfo result);
        /// <summary>
        /// Stores the VM info handler.
        /// </summary>
        public static void GetCAServerVMInfo_Result(CClientEngineClientIF.GetCAServerVMInfo_Return funcPointer)
        {
            m_GetCAServerVMInfoReturn = funcPointer;
        }
        /// <summary>
        /// GetCAServerDialModification IwI
        /// </summary>
        public static CClientEngineClientIF.GetCAServerDialModification_Return m_GetCAServerDialModificationReturn = null;
        public delegate void GetCAServerDialModification_Return(CDataStrucServerInfor.GetCAServerDialModification result);
        /// <summary>
        /// Stores the dial modification handler.
        /// </summary>
        public static void GetCAServerDialModification_Result(CClientEngineClientIF.GetCAServerDialModification_Return funcPointer)
        {
            m_GetCAServerDialModificationReturn = funcPointer;
        }
        /// <summary>
        /// SetCAServerWebLogonSecurity IwI
        /// </summary>
        public static CClientEngineClientIF.SetCAServerWebLogonSecurity_Return m_SetCAServerWebLogonSecurityReturn = null;
        public delegate void SetCAServerWebLogonSecurity_Return(CDataStrucServerInfor.SetCAServerWebLogonSecurity result);
        /// <summary>
        /// Stores the web logon security result handler.
        /// </summary>
        public static void SetCAServerWebLogonSecurity_Result(CClientEngineClientIF.SetCAServerWebLogonSecurity_Return funcPointer)
        {
            m_SetCAServerWebLogonSecurityReturn = funcPointer;
        }
        /// <summary>
        /// CAServerVerifyLogin IwI
        /// </summary>
        public static CClientEngineClientIF.CAServerVerifyLogin_Return m_CAServerVerifyLoginReturn = null;
        public delegate void CAServerVerifyLogin_Return(CDataStrucServerInfor.CAServerVerifyLogin result);
        /// <summary>
        /// Stores the CAServerVerifyLogin result handler.
        /// </summary>
        public static void CAServerVerifyLogin_Result(CClientEngineClientIF.CAServerVerifyLogin_Return funcPointer)
        {
            m_CAServerVerifyLoginReturn = funcPointer;
        }
        /// <summary>
        /// CAServerCOSManagerSetting IwI
        /// </summary>
        public static CClientEngineClientIF.CAServerCOSManagerSetting_Return m_CAServerCOSManagerSettingReturn = null;
        public delegate void CAServerCOSManagerSetting_Return(CDataStrucServerInfor.CAServerCOSManagerSetting result);
        /// <summary>
        /// Stores the COS manager setting result handler; GetCOSManagerSetting returns its result
        /// directly and does not use a handler.
        /// </summary>
        public static void CAServerCOSManagerSetting_Result(CClientEngineClientIF.CAServerCOSManagerSetting_Return funcPointer)
        {
            m_CAServerCOSManagerSettingReturn = funcPointer;
        }
        /// <summary>
        /// SetCAServerUserProfile IwI
        /// </summary>
        public static CClientEngineClientIF.SetCAServerUserProfile_Return m_SetCAServerUserProfileReturn = null;
        public delegate void SetCAServerUserProfile_Return(CDataStrucServerInfor.SetCAServerUserProfile result);
        /// <summary>
        /// Stores the SetCAServerUserProfile result handler.
        /// </summary>
        public static void SetCAServerUserProfile_Result(CClientEngineClientIF.SetCAServerUserProfile_Return funcPointer)
        {
            m_SetCAServerUserProfileReturn = funcPointer;
        }
        /// <summary>
        /// GetCAServerUserProfile IwI
        /// </summary>
        public static CClientEngineClientIF.GetCAServerUserProfile_Return m_GetCAServerUserProfileReturn = null;
        public delegate void GetCAServerUserProfile_Return(CDataStrucServerInfor.GetCAServerUserProfile result);
        /// <summary>
        /// Stores the user profile handler; the same GetCAServerUserProfile type is also the
        /// argument that SetCAServerUserProfile sends.
        /// </summary>
        public static void GetCAServerUserProfile_Result(CClientEngineClientIF.GetCAServerUserProfile_Return funcPointer)
        {
            m_GetCAServerUserProfileReturn = funcPointer;
        }
        /// <summary>
        /// GetCAServerNetworkDepartment IwI
        /// </summary>
        public static CClientEngineClientIF.GetCAServerNetworkDepartment_Return m_GetCAServerNetworkDepartmentReturn = null;
        public delegate void GetCAServerNetworkDepartment_Return(CDataStrucServerInfor.GetCAServerNetworkDepartment result);
        /// <summary>
        /// Stores the network department handler.
        /// </summary>
        public static void GetCAServerNetworkDepartment_Result(CClientEngineClientIF.GetCAServerNetworkDepartment_Return funcPointer)
        {
            m_GetCAServerNetworkDepartmentReturn = funcPointer;
        }
        /// <summary>
        /// GetCAServerScheduleList IwI
        /// </summary>
        public static CClientEngineClientIF.GetCAServerScheduleList_Return m_GetCAServerScheduleListReturn = null;
        public delegate void GetCAServerScheduleList_Return(CDataStrucServerInfor.GetCAServerScheduleList result);
        /// <summary>
        /// Stores the schedule list handler.
        /// </summary>
        public static void GetCAServerScheduleList_Result(CClientEngineClientIF.GetCAServerScheduleList_Return funcPointer)
        {
            m_GetCAServerScheduleListReturn = funcPointer;
        }
        /// <summary>
        /// GetCAServerFunctionName IwI
        /// </summary>
        public static CClientEngineClientIF.GetCAServerFunctionName_Return m_GetCAServerFunctionNameReturn = null;
        public delegate void GetCAServerFunctionName_Return(CDataStrucServerInfor.GetCAServerFunctionName result);
        /// <summary>
        /// Stores the function name handler.
        /// </summary>
        public static void GetCAServerFunctionName_Result(CClientEngineClientIF.GetCAServerFunctionName_Return funcPointer)
        {
            m_GetCAServerFunctionNameReturn = funcPointer;
        }
        /// <summary>
        /// CAServerGetLdapInfo IwI
        /// </summary>
        public static CClientEngineClientIF.GetCAServerLdapInfo_Return m_GetCAServerLdapInfoReturn = null;
        /// <summary>
        /// Takes an LdapInfoListResult, although the delegate is named after a single get.
        /// </summary>
        public delegate void GetCAServerLdapInfo_Return(CDataStrucServerInfor.LdapInfoListResult result);
        /// <summary>
        /// Stores the LDAP info handler, replacing any earlier one.
        /// </summary>
        public static void GetCAServerLdapInfo_Result(CClientEngineClientIF.GetCAServerLdapInfo_Return funcPointer)
        {
            m_GetCAServerLdapInfoReturn = funcPointer;
        }

        /// <summary>
        /// CallBackInvoke IwI
        /// </summary>
        public static CClientEngineClientIF.CallBackInvoke_Return m_CallBackInvokeReturn = null;
        public delegate void CallBackInvoke_Return(CDataStructCallControl.CallBackInvoke result);
        /// <summary>
        /// Stores the CallBackInvoke result handler.
        /// </summary>
        public static void CallBackInvoke_Result(CClientEngineClientIF.CallBackInvoke_Return funcPointer)
        {
            m_CallBackInvokeReturn = funcPointer;
        }

        /// <summary>
        /// ButtonPress IwI
        /// </summary>
        public static CClientEngineClientIF.ButtonPress_Return m_ButtonPressReturn = null;
        public delegate void ButtonPress_Return(CDataStructCallControl.ButtonPress result);
        /// <summary>
        /// Stores the ButtonPress result handler, separate from m_ButtonPressEvent below.
        /// </summary>
        public static void ButtonPress_Result(CClientEngineClientIF.ButtonPress_Return funcPointer)
        {
            m_ButtonPressReturn = funcPointer;
        }

        /// <summary>
        /// GetSystemDataInfoWakeUp IwI
        /// </summary>
        public static CClientEngineClientIF.GetSystemDataInfoWakeUp_Return m_GetSystemDataInfoWakeUpReturn = null;
        public delegate void GetSystemDataInfoWakeUp_Return(CDataStrucServerInfor.GetSystemDataInfoWakeUp result);
        /// <summary>
        /// Stores the wake-up data handler; SetSystemDataInfoWakeUp later sends this same type back
        /// as its input.
        /// </summary>
        public static void GetSystemDataInfoWakeUp_Result(CClientEngineClientIF.GetSystemDataInfoWakeUp_Return funcPointer)
        {
            m_GetSystemDataInfoWakeUpReturn = funcPointer;
        }

        /// <summary>
        /// GetSystemDataInfoCallLockLog IwI
        /// </summary>
        public static CClientEngineClientIF.GetSystemDataInfoCallLockLog_Return m_GetSystemDataInfoCallLockLogReturn = null;
        public delegate void GetSystemDataInfoCallLockLog_Return(CDataStrucServerInfor.GetSystemDataInfoCallLockLog result);
        /// <summary>
        /// Stores the call lock log data handler.
        /// </summary>
        public static void GetSystemDataInfoCallLockLog_Result(CClientEngineClientIF.GetSystemDataInfoCallLockLog_Return funcPointer)
        {
            m_GetSystemDataInfoCallLockLogReturn = funcPointer;
        }

        /// <summary>
        /// GetSystemDataInfoRemoteLock IwI
        /// </summary>
        public static CClientEngineClientIF.GetSystemDataInfoRemoteLock_Return m_GetSystemDataInfoRemoteLockReturn = null;
        public delegate void GetSystemDataInfoRemoteLock_Return(CDataStrucServerInfor.GetSystemDataInfoRemoteLock result);
        /// <summary>
        /// Stores the remote lock data handler.
        /// </summary>
        public static void GetSystemDataInfoRemoteLock_Result(CClientEngineClientIF.GetSystemDataInfoRemoteLock_Return funcPointer)
        {
            m_GetSystemDataInfoRemoteLockReturn = funcPointer;
        }

        /// <summary>
        /// SetSystemDataInfoWakeUp IwI
        /// </summary>
        public static CClientEngineClientIF.SetSystemDataInfoWakeUp_Return m_SetSystemDataInfoWakeUpReturn = null;
        public delegate void SetSystemDataInfoWakeUp_Return(CDataStrucServerInfor.SetSystemDataInfoWakeUp result);
        /// <summary>
        /// Stores the handler for results of setting wake-up data.
        /// </summary>
        public static void SetSystemDataInfoWakeUp_Result(CClientEngineClientIF.SetSystemDataInfoWakeUp_Return funcPointer)
        {
            m_SetSystemDataInfoWakeUpReturn = funcPointer;
        }

        /// <summary>
        /// SetSystemDataInfoRemoteLock IwI
        /// </summary>
        public static CClientEngineClientIF.SetSystemDataInfoRemoteLock_Return m_SetSystemDataInfoRemoteLockReturn = null;
        public delegate void SetSystemDataInfoRemoteLock_Return(CDataStrucServerInfor.SetSystemDataInfoRemoteLock result);
        /// <summary>
        /// Stores the handler for results of setting remote lock data.
        /// </summary>
        public static void SetSystemDataInfoRemoteLock_Result(CClientEngineClientIF.SetSystemDataInfoRemoteLock_Return funcPointer)
        {
            m_SetSystemDataInfoRemoteLockReturn = funcPointer;
        }

        /// <summary>
        /// SetSystemDataPasswordClear IwI
        /// </summary>
        public static CClientEngineClientIF.SetSystemDataPasswordClear_Return m_SetSystemDataPasswordClearReturn = null;
        public delegate void SetSystemDataPasswordClear_Return(CDataStrucServerInfor.SetSystemDataPasswordClear result);
        /// <summary>
        /// Stores the password clear result handler.
        /// </summary>
        public static void SetSystemDataPasswordClear_Result(CClientEngineClientIF.SetSystemDataPasswordClear_Return funcPointer)
        {
            m_SetSystemDataPasswordClearReturn = funcPointer;
        }

        /// <summary>
        /// GetCAServerMissedCall IwI
        /// </summary>
        public static CClientEngineClientIF.GetCAServerMissedCall_Return m_GetCAServerMissedCallReturn = null;
        public delegate void GetCAServerMissedCall_Return(CDataStrucServerInfor.GetCAServerMissedCall result);
        /// <summary>
        /// Stores the missed call handler.
        /// </summary>
        public static void GetCAServerMissedCall_Result(CClientEngineClientIF.GetCAServerMissedCall_Return funcPointer)
        {
            m_GetCAServerMissedCallReturn = funcPointer;
        }

        /// <summary>
        /// GetCAServerOtherCAServersInfo IwI
        /// </summary>
        public static CClientEngineClientIF.GetCAServerOtherCAServersInfo_Return m_GetCAServerOtherCAServersInfoReturn = null;
        public delegate void GetCAServerOtherCAServersInfo_Return(CDataStrucServerInfor.GetCAServerOtherCAServersInfo result);
        /// <summary>
        /// Stores the handler for other CA servers' info.
        /// </summary>
        public static void GetCAServerOtherCAServersInfo_Result(CClientEngineClientIF.GetCAServerOtherCAServersInfo_Return funcPointer)
        {
            m_GetCAServerOtherCAServersInfoReturn = funcPointer;
        }

        /// <summary>
        /// SetCAServerFunctionName IwI
        /// </summary>
        public static CClientEngineClientIF.SetCAServerFunctionName_Return m_SetCAServerFunctionNameReturn = null;
        public delegate void SetCAServerFunctionName_Return(CDataStrucServerInfor.SetCAServerFunctionName result);
        /// <summary>
        /// Stores the SetCAServerFunctionName result handler.
        /// </summary>
        public static void SetCAServerFunctionName_Result(CClientEngineClientIF.SetCAServerFunctionName_Return funcPointer)
        {
            m_SetCAServerFunctionNameReturn = funcPointer;
        }
        /// <summary>
        /// GetCAServerLicenseInfo IwI
        /// </summary>
        public static CClientEngineClientIF.GetCAServerLicenseInfo_Return m_GetCAServerLicenseInfoReturn = null;
        public delegate void GetCAServerLicenseInfo_Return(CDataStrucServerInfor.GetCAServerLicenseInfo result);
        /// <summary>
        /// Stores the license info handler, which GetCAServerLicenseInfo requests through the
        /// PBX-control engine object.
        /// </summary>
        public static void GetCAServerLicenseInfo_Result(CClientEngineClientIF.GetCAServerLicenseInfo_Return funcPointer)
        {
            m_GetCAServerLicenseInfoReturn = funcPointer;
        }
        /// <summary>
        /// CAServerContactAvailabilityEvent IwI
        /// </summary>
        public static CClientEngineClientIF.CAServerContactAvailability_Event m_CAServerContactAvailabilityEvent = null;
        public delegate void CAServerContactAvailability_Event(CDataStrucServerInfor.CAServerContactAvailabilityEvent result);
        /// <summary>
        /// Event setters from here use the _Event suffix; this one writes
        /// m_CAServerContactAvailabilityEvent.
        /// </summary>
        public static void CAServerContactAvailabilityEvent_Event(CClientEngineClientIF.CAServerContactAvailability_Event funcPointer)
        {
            m_CAServerContactAvailabilityEvent = funcPointer;
        }
        /// <summary>
        /// CAServerDataChangedEvent IwI
        /// </summary>
        public static CClientEngineClientIF.CAServerDataChanged_Event m_CAServerDataChangedEvent = null;
        public delegate void CAServerDataChanged_Event(CDataStrucServerInfor.CAServerDataChangedEvent result);
        /// <summary>
        /// Stores the server data changed event handler.
        /// </summary>
        public static void CAServerDataChangedEvent_Event(CClientEngineClientIF.CAServerDataChanged_Event funcPointer)
        {
            m_CAServerDataChangedEvent = funcPointer;
        }
        /// <summary>
        /// CallBackNotificationEvent IwI
        /// </summary>
        public static CClientEngineClientIF.CallBackNotification_Event m_CallBackNotificationEvent = null;
        public delegate void CallBackNotification_Event(CDataStrucServerInfor.CallBackNotificationEvent result);
        /// <summary>
        /// Stores the callback notification event handler.
        /// </summary>
        public static void CallBackNotificationEvent_Event(CClientEngineClientIF.CallBackNotification_Event funcPointer)
        {
            m_CallBackNotificationEvent = funcPointer;
        }
        /// <summary>
        /// GetScheduleListEvent IwI
        /// </summary>
        public static CClientEngineClientIF.GetScheduleList_Event m_GetScheduleListEvent = null;
        /// <summary>
        /// The handler takes no arguments, so it signals only that the event occurred; data must be
        /// fetched with a request such as GetCAServerScheduleList.
        /// </summary>
        public delegate void GetScheduleList_Event();
        /// <summary>
        /// Stores the no-argument schedule list event handler, replacing any earlier one.
        /// </summary>
        public static void GetScheduleListEvent_Event(CClientEngineClientIF.GetScheduleList_Event funcPointer)
        {
            m_GetScheduleListEvent = funcPointer;
        }

        /// <summary>
        /// GetAllTenantSystemSpeedDial IwI
        /// </summary>
        public static CClientEngineClientIF.GetAllTenantSystemSpeedDial_Return m_GetAllTenantSystemSpeedDialReturn = null;
        /// <summary>
        /// The handler gets a bare List of SystemSpeedDial rather than a result wrapper, so any
        /// status must come from the list itself.
        /// </summary>
        public delegate void GetAllTenantSystemSpeedDial_Return(List<CDataStructGetListMember.SystemSpeedDial> result);
        /// <summary>
        /// Stores the all-tenant speed dial handler, which GetAllTenantSystemSpeedDial's own doc
        /// points to for its results.
        /// </summary>
        public static void GetAllTenantSystemSpeedDial_Result(CClientEngineClientIF.GetAllTenantSystemSpeedDial_Return funcPointer)
        {
            m_GetAllTenantSystemSpeedDialReturn = funcPointer;
        }

        /// <summary>
        /// StartConfGroupMonitor IwI
        /// </summary>
        public static PBXEventHandler m_StartConfGroupMonitorReturn = null;
        /// <summary>
        /// Uses the shared PBXEventHandler type, declared outside this class, instead of a delegate
        /// of its own.
        /// </summary>
        public static void StartConfGroupMonitor_Result(PBXEventHandler funcPointer)
        {
            m_StartConfGroupMonitorReturn = funcPointer;
        }
        /// <summary>
        /// StopConfGroupMonitor IwI
        /// </summary>
        public static PBXEventHandler m_StopConfGroupMonitorReturn = null;
        /// <summary>
        /// Also a PBXEventHandler; start and stop monitor handlers are kept in separate fields.
        /// </summary>
        public static void StopConfGroupMonitor_Result(PBXEventHandler funcPointer)
        {
            m_StopConfGroupMonitorReturn = funcPointer;
        }
        /// <summary>
        /// GetConfGroupCallMode IwI
        /// </summary>
        public static CClientEngineClientIF.GetConfGroupCallMode_Return m_GetConfGroupCallModeReturn = null;
        public delegate void GetConfGroupCallMode_Return(CDataStrucPBXControl.GetConfGroupCallModeResult result);
        /// <summary>
        /// Stores the conference group call mode handler.
        /// </summary>
        public static void GetConfGroupCallMode_Result(CClientEngineClientIF.GetConfGroupCallMode_Return funcPointer)
        {
            m_GetConfGroupCallModeReturn = funcPointer;
        }
        /// <summary>
        /// GetConfGroupList IwI
        /// </summary>
        public static CClientEngineClientIF.GetConfGroupList_Return m_GetConfGroupListReturn = null;
        public delegate void GetConfGroupList_Return(CDataStructGetListMember.GetConfGroupListResult result);
        /// <summary>
        /// Stores the conference group list handler.
        /// </summary>
        public static void GetConfGroupList_Result(CClientEngineClientIF.GetConfGroupList_Return funcPointer)
        {
            m_GetConfGroupListReturn = funcPointer;
        }

        /// <summary>
        /// GetConfGroupMemberList IwI
        /// </summary>
        public static CClientEngineClientIF.GetConfGroupMemberList_Return m_GetConfGroupMemberListReturn = null;
        public delegate void GetConfGroupMemberList_Return(CDataStructGetListMember.GetConfGroupMemberListResult result);
        /// <summary>
        /// Stores the conference group member list handler.
        /// </summary>
        public static void GetConfGroupMemberList_Result(CClientEngineClientIF.GetConfGroupMemberList_Return funcPointer)
        {
            m_GetConfGroupMemberListReturn = funcPointer;
        }

        /// <summary>
        /// SetConfGroupFunctionList IwI
        /// </summary>
        public static PBXEventHandler m_SetConfGroupFunctionListReturn = null;
        /// <summary>
        /// PBXEventHandler setter for SetConfGroupFunctionList results;
        /// CancelSetConfGroupFunctionList does not touch it.
        /// </summary>
        public static void SetConfGroupFunctionList_Result(PBXEventHandler funcPointer)
        {
            m_SetConfGroupFunctionListReturn = funcPointer;
        }

        /// <summary>
        /// GetCOSSettingList IwI
        /// </summary>
        public static CClientEngineClientIF.GetCOSSettingList_Return m_GetCOSSettingListReturn = null;
        public delegate void GetCOSSettingList_Return(CDataStructGetListMember.GetCOSSettingListResult result);
        /// <summary>
        /// Stores the COS setting list handler.
        /// </summary>
        public static void GetCOSSettingList_Result(CClientEngineClientIF.GetCOSSettingList_Return funcPointer)
        {
            m_GetCOSSettingListReturn = funcPointer;
        }

        /// <summary>
        /// GetCentralizedVMList IwI
        /// </summary>
        public static CClientEngineClientIF.GetCentralizedVMList_Return m_GetCentralizedVMListReturn = null;
        public delegate void GetCentralizedVMList_Return(CDataStructGetListMember.GetCentralizedVMListResult result);
        /// <summary>
        /// Stores the centralized VM list handler.
        /// </summary>
        public static void GetCentralizedVMList_Result(CClientEngineClientIF.GetCentralizedVMList_Return funcPointer)
        {
            m_GetCentralizedVMListReturn = funcPointer;
        }

        /// <summary>
        /// GetPbxNumber IwI
        /// </summary>
        public static CClientEngineClientIF.GetPbxNumber_Return m_GetPbxNumberReturn = null;
        public delegate void GetPbxNumber_Return(CDataStructGetListMember.GetPbxNumberResult result);
        /// <summary>
        /// Stores the PBX number handler.
        /// </summary>
        public static void GetPbxNumber_Result(CClientEngineClientIF.GetPbxNumber_Return funcPointer)
        {
            m_GetPbxNumberReturn = funcPointer;
        }

        /// <summary>
        /// GetConfGroupAttendeeList IwI
        /// </summary>
        public static CClientEngineClientIF.GetConfGroupAttendeeList_Return m_GetConfGroupAttendeeListReturn = null;
        public delegate void GetConfGroupAttendeeList_Return(CDataStructGetListMember.GetConfGroupAttendeeListResult result);
        /// <summary>
        /// Stores the conference group attendee list handler.
        /// </summary>
        public static void GetConfGroupAttendeeList_Result(CClientEngineClientIF.GetConfGroupAttendeeList_Return funcPointer)
        {
            m_GetConfGroupAttendeeListReturn = funcPointer;
        }

        /// <summary>
        /// SetConfGroupFlowStatus IwI
        /// </summary>
        public static PBXEventHandler m_SetConfGroupFlowStatusReturn = null;
        /// <summary>
        /// PBXEventHandler setter for SetConfGroupFlowStatus results.
        /// </summary>
        public static void SetConfGroupFlowStatus_Result(PBXEventHandler funcPointer)
        {
            m_SetConfGroupFlowStatusReturn = funcPointer;
        }

        /// <summary>
        /// CALogoutEvent IwI
        /// </summary>
        public static CClientEngineClientIF.CALogout_Event m_CALogoutEvent = null;
        /// <summary>
        /// The payload is a CDataStrucPBXControl type, while the other events nearby use
        /// CDataStrucPBXEvent.
        /// </summary>
        public delegate void CALogout_Event(CDataStrucPBXControl.CALogoutEvent result);
        /// <summary>
        /// Stores the CA logout event handler, distinct from the CALogout result handler.
        /// </summary>
        public static void CALogoutEvent_Event(CClientEngineClientIF.CALogout_Event funcPointer)
        {
            m_CALogoutEvent = funcPointer;
        }
        /// <summary>
        /// SystemDataChangedEvent IwI
        /// </summary>
        public static CClientEngineClientIF.SystemDataChanged_Event m_SystemDataChangedEvent = null;
        public delegate void SystemDataChanged_Event(CDataStrucPBXEvent.SystemDataChangedEvent result);
        /// <summary>
        /// Stores the system data changed event handler.
        /// </summary>
        public static void SystemDataChangedEvent_Event(CClientEngineClientIF.SystemDataChanged_Event funcPointer)
        {
            m_SystemDataChangedEvent = funcPointer;
        }
        /// <summary>
        /// DeviceLineStatusEvent IwI
        /// </summary>
        public static CClientEngineClientIF.DeviceLineStatus_Event m_DeviceLineStatusEvent = null;
        public delegate void DeviceLineStatus_Event(CDataStrucPBXEvent.DeviceLineStatusEvent result);
        /// <summary>
        /// Stores the device line status event handler.
        /// </summary>
        public static void DeviceLineStatusEvent_Event(CClientEngineClientIF.DeviceLineStatus_Event funcPointer)
        {
            m_DeviceLineStatusEvent = funcPointer;
        }
        /// <summary>
        /// MessageWaitingEvent IwI
        /// </summary>
        public static CClientEngineClientIF.MessageWaiting_Event m_MessageWaitingEvent = null;
        public delegate void MessageWaiting_Event(CDataStrucPBXEvent.MessageWaitingEvent result);
        /// <summary>
        /// Stores the message waiting event handler.
        /// </summary>
        public static void MessageWaitingEvent_Event(CClientEngineClientIF.MessageWaiting_Event funcPointer)
        {
            m_MessageWaitingEvent = funcPointer;
        }
        /// <summary>
        /// LocalAlarmEvent IwI
        /// </summary>
        public static CClientEngineClientIF.LocalAlarm_Event m_LocalAlarmEvent = null;
        public delegate void LocalAlarm_Event(CDataStrucPBXEvent.LocalAlarmEvent result);
        /// <summary>
        /// Stores the local alarm event handler.
        /// </summary>
        public static void LocalAlarmEvent_Event(CClientEngineClientIF.LocalAlarm_Event funcPointer)
        {
            m_LocalAlarmEvent = funcPointer;
        }
        /// <summary>
        /// RingStatusEvent IwI
        /// </summary>
        public static CClientEngineClientIF.RingStatus_Event m_RingStatusEvent = null;
        public delegate void RingStatus_Event(CDataStrucPBXEvent.RingStatusEvent result);
        /// <summary>
        /// Stores the ring status event handler.
        /// </summary>
        public static void RingStatusEvent_Event(CClientEngineClientIF.RingStatus_Event funcPointer)
        {
            m_RingStatusEvent = funcPointer;
        }
        /// <summary>
        /// CALoginStateEvent IwI
        /// </summary>
        public static CClientEngineClientIF.CALoginState_Event m_CALoginStateEvent = null;
        public delegate void CALoginState_Event(CDataStrucPBXEvent.CALoginStateEvent result);
        /// <summary>
        /// Stores the CA login state event handler.
        /// </summary>
        public static void CALoginStateEvent_Event(CClientEngineClientIF.CALoginState_Event funcPointer)
        {
            m_CALoginStateEvent = funcPointer;
        }
        /// <summary>
        /// DeviceCallStatusEvent IwI
        /// </summary>
        public static CClientEngineClientIF.DeviceCallStatus_Event m_DeviceCallStatusEvent = null;
        /// <summary>
        /// Takes DeviceCallStatusEventResult, the one event payload here whose name ends in Result.
        /// </summary>
        public delegate void DeviceCallStatus_Event(CDataStrucPBXEvent.DeviceCallStatusEventResult result);
        /// <summary>
        /// Stores the device call status event handler.
        /// </summary>
        public static void DeviceCallStatusEvent_Event(CClientEngineClientIF.DeviceCallStatus_Event funcPointer)
        {
            m_DeviceCallStatusEvent = funcPointer;
        }
        /// <summary>
        /// ServiceCompletionFailureEvent IwI
        /// </summary>
        public static CClientEngineClientIF.ServiceCompletionFailure_Event m_ServiceCompletionFailureEvent = null;
        public delegate void ServiceCompletionFailure_Event(CDataStrucPBXEvent.ServiceCompletionFailureEvent result);
        /// <summary>
        /// Stores the service completion failure event handler.
        /// </summary>
        public static void ServiceCompletionFailureEvent_Event(CClientEngineClientIF.ServiceCompletionFailure_Event funcPointer)
        {
            m_ServiceCompletionFailureEvent = funcPointer;
        }
        /// <summary>
        /// ButtonPressEvent IwI
        /// </summary>
        public static CClientEngineClientIF.ButtonPress_Event m_ButtonPressEvent = null;
        public delegate void ButtonPress_Event(CDataStrucPBXEvent.ButtonPressEvent result);
        /// <summary>
        /// Stores the button press event handler.
        /// </summary>
        public static void ButtonPressEvent_Event(CClientEngineClientIF.ButtonPress_Event funcPointer)
        {
            m_ButtonPressEvent = funcPointer;
        }
        /// <summary>
        /// BackInServiceEvent IwI
        /// </summary>
        public static CClientEngineClientIF.BackInService_Event m_BackInServiceEvent = null;
        public delegate void BackInService_Event(CDataStrucPBXEvent.BackInServiceEvent result);
        /// <summary>
        /// Stores the back-in-service event handler.
        /// </summary>
        public static void BackInServiceEvent_Event(CClientEngineClientIF.BackInService_Event funcPointer)
        {
            m_BackInServiceEvent = funcPointer;
        }
        /// <summary>
        /// OutOfServiceEvent IwI
        /// </summary>
        public static CClientEngineClientIF.OutOfService_Event m_OutOfServiceEvent = null;
        public delegate void OutOfService_Event(CDataStrucPBXEvent.OutOfServiceEvent result);
        /// <summary>
        /// Stores the out-of-service event handler.
        /// </summary>
        public static void OutOfServiceEvent_Event(CClientEngineClientIF.OutOfService_Event funcPointer)
        {
            m_OutOfServiceEvent = funcPointer;
        }
        /// <summary>
        /// DeviceServiceStatusEvent IwI
        /// </summary>
        public static CClientEngineClientIF.DeviceServiceStatus_Event m_DeviceServiceStatusEvent = null;
        public delegate void DeviceServiceStatus_Event(CDataStrucPBXEvent.DeviceServiceStatusEvent result);
        /// <summary>
        /// Stores the device service status event handler.
        /// </summary>
        public static void DeviceServiceStatusEvent_Event(CClientEngineClientIF.DeviceServiceStatus_Event funcPointer)
        {
            m_DeviceServiceStatusEvent = funcPointer;
        }
        /// <summary>
        /// APIErrorEvent IwI
        /// </summary>
        public static CClientEngineClientIF.APIError_Event m_APIErrorEvent = null;
        public delegate void APIError_Event(CDataStrucPBXEvent.APIError result);
        /// <summary>
        /// Stores the handler that InvokeAPIErrorEvent calls; until one is set, those calls do
        /// nothing.
        /// </summary>
        public static void APIErrorEvent_Event(CClientEngineClientIF.APIError_Event funcPointer)
        {
            m_APIErrorEvent = funcPointer;
        }
        /// <summary>
        /// API ID DkQwNdJtVmBsCyDgVwIwGtNuIBij
        /// </summary>
        public static void InvokeAPIErrorEvent(int reqID)
        {
            // A new APIError is built for each call and only reqID is filled in; its other members
            // keep whatever the type initialises them to.
            CDataStrucPBXEvent.APIError funcData = new CDataStrucPBXEvent.APIError();
            funcData.reqID = reqID;
            // Invoked on the field only when an APIError handler is registered.
            m_APIErrorEvent?.Invoke(funcData);
        }
        /// <summary>
        /// SpeedDialChangeEvent IwI
        /// </summary>
        public static CClientEngineClientIF.SpeedDialChange_Event m_SpeedDialChangeEvent = null;
        /// <summary>
        /// No-argument handler: it reports only that speed dial data changed, and a request such as
        /// GetSystemSpeedDial must follow to read it.
        /// </summary>
        public delegate void SpeedDialChange_Event();
        /// <summary>
        /// Stores the speed dial change event handler.
        /// </summary>
        public static void SpeedDialChangeEvent_Event(CClientEngineClientIF.SpeedDialChange_Event funcPointer)
        {
            m_SpeedDialChangeEvent = funcPointer;
        }
        /// <summary>
        /// CAServerRestart IwI
        /// </summary>
        public static CClientEngineClientIF.CAServerRestart_Event m_CAServerRestartEvent = null;
        public delegate void CAServerRestart_Event(CDataStrucPBXEvent.CAServerRestartEvent result);
        /// <summary>
        /// Stores the server restart event handler.
        /// </summary>
        public static void CAServerRestartEvent_Event(CClientEngineClientIF.CAServerRestart_Event funcPointer)
        {
            m_CAServerRestartEvent = funcPointer;
        }
        /// <summary>
        /// PBXConnectedEvent IwI
        /// </summary>
        public static CClientEngineClientIF.PBXConnected_Event m_PBXConnectedEvent = null;
        /// <summary>
        /// Connect and disconnect share the CAServerPBXConnectEvent payload type but have separate
        /// fields, so one handler can serve both if given to each setter.
        /// </summary>
        public delegate void PBXConnected_Event(CDataStrucPBXEvent.CAServerPBXConnectEvent result);
        /// <summary>
        /// Stores the PBX connected event handler.
        /// </summary>
        public static void PBXConnectedEvent_Event(CClientEngineClientIF.PBXConnected_Event funcPointer)
        {
            m_PBXConnectedEvent = funcPointer;
        }
        /// <summary>
        /// PBXDisconnectedEvent IwI
        /// </summary>
        public static CClientEngineClientIF.PBXDisconnected_Event m_PBXDisconnectedEvent = null;
        public delegate void PBXDisconnected_Event(CDataStrucPBXEvent.CAServerPBXConnectEvent result);
        /// <summary>
        /// Stores the PBX disconnected event handler.
        /// </summary>
        public static void PBXDisconnectedEvent_Event(CClientEngineClientIF.PBXDisconnected_Event funcPointer)
        {
            m_PBXDisconnectedEvent = funcPointer;
        }
        /// <summary>
        /// GetAllWakeup IwI
        /// </summary>
        public static CClientEngineClientIF.GetAllWakeup_Return m_GetAllWakeupReturn = null;
        public delegate void GetAllWakeup_Return(CDataStructGetListMember.GetAllWakeUpListResult result);
        /// <summary>
        /// Stores the handler for all wake-up results, separate from the per-device wake-up data
        /// handler.
        /// </summary>
        public static void GetAllWakeup_Result(CClientEngineClientIF.GetAllWakeup_Return funcPointer)
        {
            m_GetAllWakeupReturn = funcPointer;
        }
        /// <summary>
        /// GetAllCallLockLog IwI
        /// </summary>
        public static CClientEngineClientIF.GetAllCallLockLog_Return m_GetAllCallLockLogReturn = null;
        public delegate void GetAllCallLockLog_Return(CDataStructGetListMember.GetAllCallLockLogResult result);
        /// <summary>
        /// Stores the handler for all call lock log results.
        /// </summary>
        public static void GetAllCallLockLog_Result(CClientEngineClientIF.GetAllCallLockLog_Return funcPointer)
        {
            m_GetAllCallLockLogReturn = funcPointer;
        }
        /// <summary>
        /// GetSystemDataInfoSxdpMaster IwI
        /// </summary>
        public delegate void GetSystemDataInfoSxdpMaster_Return(CDataStrucPBXControl.GetSystemDataInfoSxdpMaster result);
        /// <summary>
        /// Writes m_GetSystemDataInfoSxdpMaster_Result, declared at the top of the class.
        /// </summary>
        public static void GetSystemDataInfoSxdpMaster_Result(GetSystemDataInfoSxdpMaster_Return funcPointer)
        {
            m_GetSystemDataInfoSxdpMaster_Result = funcPointer;
        }

        /// <summary>
        /// GetExchangeScheduleKeywordList IwI
        /// </summary>
        public delegate void GetExchangeScheduleKeywordResult_Return(CDataStrucServerInfor.GetExchangeScheduleKeywordList result);
        /// <summary>
        /// Writes m_GetExchangeScheduleKeyword_Result; the delegate is named
        /// GetExchangeScheduleKeywordResult_Return.
        /// </summary>
        public static void GetExchangeScheduleKeywordList_Result(GetExchangeScheduleKeywordResult_Return funcPointer)
        {
            m_GetExchangeScheduleKeyword_Result = funcPointer;
        }

        /// <summary>
        /// SetExchangeScheduleKeywordList IwI
        /// </summary>
        public delegate void SetExchangeScheduleKeywordList_Return(CDataStrucServerInfor.SetExchangeScheduleKeywordResult result);
        /// <summary>
        /// Writes m_SetExchangeScheduleKeywordList_Result, declared at the top of the class.
        /// </summary>
        public static void SetExchangeScheduleKeywordList_Result(SetExchangeScheduleKeywordList_Return funcPointer)
        {
            m_SetExchangeScheduleKeywordList_Result = funcPointer;
        }

        /// <summary>
        /// GetAllRemoteLock IwI
        /// </summary>
        public static CClientEngineClientIF.GetAllRemoteLock_Return m_GetAllRemoteLockReturn = null;
        public delegate void GetAllRemoteLock_Return(CDataStructGetListMember.GetAllRemoteLockResult result);
        /// <summary>
        /// Stores the handler for all remote lock results.
        /// </summary>
        public static void GetAllRemoteLock_Result(CClientEngineClientIF.GetAllRemoteLock_Return funcPointer)
        {
            m_GetAllRemoteLockReturn = funcPointer;
        }
        /// <summary>
        /// CallBackMessageEvent IwI
        /// </summary>
        public static CClientEngineClientIF.CallBackMessage_Event m_CallBackMessageEvent = null;
        public delegate void CallBackMessage_Event(CDataStrucPBXEvent.CallBackMessageEvent result);
        /// <summary>
        /// Stores the callback message event handler.
        /// </summary>
        public static void CallBackMessageEvent_Event(CClientEngineClientIF.CallBackMessage_Event funcPointer)
        {
            m_CallBackMessageEvent = funcPointer;
        }
        /// <summary>
        /// AbsentMessageEvent IwI
        /// </summary>
        public static CClientEngineClientIF.AbsentMessage_Event m_AbsentMessageEvent = null;
        public delegate void AbsentMessage_Event(CDataStrucPBXEvent.AbsentMessageEvent result);
        /// <summary>
        /// Stores the absent message event handler.
        /// </summary>
        public static void AbsentMessageEvent_Event(CClientEngineClientIF.AbsentMessage_Event funcPointer)
        {
            m_AbsentMessageEvent = funcPointer;
        }
        /// <summary>
        /// ConfGroupStatusEvent IwI
        /// </summary>
        public static CClientEngineClientIF.ConfGroupStatus_Event m_ConfGroupStatusEvent = null;
        public delegate void ConfGroupStatus_Event(CDataStrucPBXEvent.ConfGroupStatusEvent result);
        /// <summary>
        /// Stores the conference group status event handler.
        /// </summary>
        public static void ConfGroupStatusEvent_Event(CClientEngineClientIF.ConfGroupStatus_Event funcPointer)
        {
            m_ConfGroupStatusEvent = funcPointer;
        }
        /// <summary>
        /// ConfGroupFlowStatusEvent IwI
        /// </summary>
        public static CClientEngineClientIF.ConfGroupFlowStatus_Event m_ConfGroupFlowStatusEvent = null;
        public delegate void ConfGroupFlowStatus_Event(CDataStrucPBXEvent.ConfGroupFlowStatusEvent result);
        /// <summary>
        /// Stores the conference group flow status event handler.
        /// </summary>
        public static void ConfGroupFlowStatusEvent_Event(CClientEngineClientIF.ConfGroupFlowStatus_Event funcPointer)
        {
            m_ConfGroupFlowStatusEvent = funcPointer;
        }
        /// <summary>
        /// CallInformationEvent IwI
        /// </summary>
        public static CClientEngineClientIF.CallInformation_Event m_CallInformationEvent = null;
        public delegate void CallInformation_Event(CDataStrucPBXEvent.CallInformationEvent result);
        /// <summary>
        /// Stores the call information event handler.
        /// </summary>
        public static void CallInformationEvent_Event(CClientEngineClientIF.CallInformation_Event funcPointer)
        {
            m_CallInformationEvent = funcPointer;
        }
        #endregion

        #region protected data member
        /// <summary>
        /// The engine objects are built once by static initializers and shared by every caller;
        /// each request method below only forwards to one of them.
        /// </summary>
        private static CClientEngPBXControl m_EngPBXControl = new CClientEngPBXControl();
        private static CClientEngCallControl m_EngCallControl = new CClientEngCallControl();
        /// <summary>
        /// All list-member requests go through this single instance, including the UM group, paging
        /// and network interface lists.
        /// </summary>
        private static CClientEngGetListMember m_EngGetListMember = new CClientEngGetListMember();
        /// <summary>
        /// Used by the agent login status, ICD group, and wrap-up requests.
        /// </summary>
        private static CClientEngICDGroup m_EngICDGroup = new CClientEngICDGroup();
        /// <summary>
        /// Used by the server login, profile, schedule, system data and generic server requests.
        /// </summary>
        private static CClientEngServerInfor m_EngServerInfor = new CClientEngServerInfor();
        /// <summary>
        /// Only GetCOSManagerSetting uses this instance.
        /// </summary>
        private static CClientEngPCMCAPI m_EngPCMCAPI = new CClientEngPCMCAPI();
        /// <summary>
        /// Nearly every request method holds this lock around its engine call. Monitor locks in C#
        /// are re-entrant, so a wrapper that calls another wrapper on the same thread, as SetFwdDnd
        /// does, does not block itself.
        /// </summary>
        private static object locker = new object();
        /// <summary>
        /// Call id of the last ClearConnection that was actually sent, until CA takes in the
        /// clearing of its own leg of that call. It is shared by both ClearConnection overloads.
        /// </summary>
        public static string strRequestCallID = null;

        #endregion

        #region Core API function controller

        #region Call Control
        public static bool AnswerCall(string orgCallNumber, string callID)
        {
            lock (locker)
            {
                // Forwards under locker and returns the engine's bool unchanged.
                return m_EngCallControl.AnswerCall(orgCallNumber, callID);
            }
        }

        public static bool CALogin(string orgCallNumber, string password, CDataStrucMain.AppTitle aptitle, string ipAddress, int port, int iConKind)
        {
            lock (locker)
            {
                // The server type is fixed to serverType.ownServer here; the other arguments pass
                // through in order, with iConKind last.
                return m_EngPBXControl.LogIn(orgCallNumber, password, aptitle, ipAddress, port, CDataStrucServerInfor.serverType.ownServer, iConKind);
            }
        }
        public static bool ClearConnection(string clrCallNumber, int clrDeviceID, string callID)
        {
            lock (locker)
            {
                // A second ClearConnection for the same call id as the previous one is not sent
                // again until CA has taken in the clearing of its own leg of that call. For example,
                // clearing "A" then "A" sends once, while clearing "A", "B", "A" sends three times.
                if (string.IsNullOrEmpty(strRequestCallID) || callID != strRequestCallID)
                {
                    // strRequestCallID changes only on a successful send. If the engine returns
                    // false for "A", a retry with "A" is tried again instead of being held back.
                    bool sent = m_EngCallControl.ClearConnection(clrCallNumber, clrDeviceID, callID);
                    if (sent)
                    {
                        // A successful send with a null or empty callID also lands here, which
                        // leaves the guard empty, so the next ClearConnection is sent whatever its
                        // call id.
                        strRequestCallID = callID;
                    }
                    return sent;
                }
                // A skipped duplicate reports success, as the request for that call id was sent.
                return true;
            }
        }

        public static bool ClearConnection(string clrCallNumber, int clrDeviceID, string callID, out int RequestID)
        {
            lock (locker)
            {
                // The out parameter must be assigned on every path, so it starts at -1. A
                // held-back duplicate returns true with RequestID still -1, and no new request id
                // exists for it.
                RequestID = -1;
                // Same duplicate test as the overload without RequestID, against the same field,
                // so a call through one overload can hold back a repeat through the other.
                if (string.IsNullOrEmpty(strRequestCallID) || callID != strRequestCallID)
                {
                    // Here the engine fills RequestID; on failure the value is whatever the engine
                    // left, and strRequestCallID is not updated.
                    bool sent = m_EngCallControl.ClearConnection(clrCallNumber, clrDeviceID, callID, out RequestID);
                    if (sent)
                    {
                        strRequestCallID = callID;
                    }
                    return sent;
                }
                return true;
            }
        }

        public static bool DialDigits(string orgCallNumber, string callID, string dialNumber)
        {
            lock (locker)
            {
                // Passes the dial string through unchanged; any check on its digits happens in the
                // engine, not here.
                return m_EngCallControl.DialDigits(orgCallNumber, callID, dialNumber);
            }
        }
        #endregion

        #region PBX Control
        public static bool GetCALoginState(string orgCallNumber)
        {
            lock (locker)
            {
                // A new request id is registered for GetCALoginState on ownServer before the send,
                // so each call consumes a fresh id even if the send then fails.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetCALoginState, CDataStrucServerInfor.serverType.ownServer);
                return m_EngPBXControl.GetCALoginState(orgCallNumber, CDataStrucServerInfor.serverType.ownServer, reqId);
            }
        }

        public static bool GetCALoginState(string orgCallNumber, int ascId)
        {
            lock (locker)
            {
                // Same as the one-argument form, but the id is registered against the given ascId.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetCALoginState, ascId);
                return m_EngPBXControl.GetCALoginState(orgCallNumber, ascId, reqId);
            }
        }

        /// <summary>
        /// For callers that already own a request id, e.g. from GenerateReqID, so nothing is
        /// registered here.
        /// </summary>
        public static bool GetCALoginState(string orgCallNumber, int ascId, int reqId)
        {
            lock (locker)
            {
                return m_EngPBXControl.GetCALoginState(orgCallNumber, ascId, reqId);
            }
        }

        public static bool GetSystemID()
        {
            lock (locker)
            {
                // Unlike GetCALoginState, no request id is registered at this level; the engine
                // gets only the server id.
                return m_EngPBXControl.GetSystemID(CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetSystemID(int ascId)
        {
            lock (locker)
            {
                // Same request with the server chosen by the caller.
                return m_EngPBXControl.GetSystemID(ascId);
            }
        }

        public static bool GetSystemInformation()
        {
            lock (locker)
            {
                // Takes no server id at all, so the engine's own default target applies.
                return m_EngPBXControl.GetSystemInformation();
            }
        }

        public static bool GetTimeService(int tenantNo)
        {
            lock (locker)
            {
                // Sends for the given tenant on ownServer; no request id is registered here.
                return m_EngPBXControl.GetTimeService(tenantNo, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetTimeService(int tenantNo, int ascId)
        {
            lock (locker)
            {
                // Tenant and server both from the caller.
                return m_EngPBXControl.GetTimeService(tenantNo, ascId);
            }
        }

        public static bool MakeCall(string orgCallNumber, string calledNumber, string followMeNumber, string reserve)
        {
            lock (locker)
            {
                // Supplies RequestType.Normal and omits the call id, for callers that do not need
                // either.
                return m_EngCallControl.MakeCall(CDataStrucMain.RequestType.Normal, orgCallNumber, calledNumber, followMeNumber, reserve);
            }
        }

        public static bool MakeCall(CDataStrucMain.RequestType requestType, string orgCallNumber, string calledNumber, string followMeNumber, string reserve)
        {
            lock (locker)
            {
                // Caller chooses the request type; a different value from Normal is the only
                // difference from the previous overload.
                return m_EngCallControl.MakeCall(requestType, orgCallNumber, calledNumber, followMeNumber, reserve);
            }
        }

        /// <summary>
        /// Overload resolution tells this five-string form apart from the RequestType form only by
        /// the first parameter's type; here the second argument is a call id and the type is fixed
        /// to Normal.
        /// </summary>
        public static bool MakeCall(string orgCallNumber, string CallID, string calledNumber, string followMeNumber, string reserve)
        {
            lock (locker)
            {
                return m_EngCallControl.MakeCall(CDataStrucMain.RequestType.Normal, orgCallNumber, CallID, calledNumber, followMeNumber, reserve);
            }
        }

        public static bool StartCAMonitor(string orgCallNumber)
        {
            lock (locker)
            {
                // Registers a StartCAMonitor request id for ownServer, then sends with it.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.StartCAMonitor, CDataStrucServerInfor.serverType.ownServer);
                return m_EngPBXControl.StartCAMonitor(orgCallNumber, CDataStrucServerInfor.serverType.ownServer, reqId);
            }
        }

        /// <summary>
        /// Caller-supplied server and request id; no registration here.
        /// </summary>
        public static bool StartCAMonitor(string orgCallNumber, int ascId, int reqId)
        {
            lock (locker)
            {
                return m_EngPBXControl.StartCAMonitor(orgCallNumber, ascId, reqId);
            }
        }

        public static bool StartMonitor(string orgCallNumber)
        {
            lock (locker)
            {
                // Only the call number is sent; no server id or request id is chosen here.
                return m_EngPBXControl.StartMonitor(orgCallNumber);
            }
        }

        public static bool StopMonitor()
        {
            return m_EngPBXControl.StopMonitor();
        }
        #endregion

        #region Call Control
        /// <summary>
        /// Abort and normal logout take different engine calls. Only the abort path raises the RLRE
        /// event, and it passes the abort's own success flag, so a failed abort still raises it
        /// with false.
        /// </summary>
        public static bool CALogout(bool isAbort)
        {
            lock (locker)
            {
                bool retValue = false;
                if (isAbort)
                {
                    // CAAbort runs before GenerateRLREEvent, so the event reflects the abort's
                    // outcome; swapping them would report before the outcome is known.
                    retValue = m_EngPBXControl.CAAbort(CDataStrucServerInfor.serverType.ownServer);
                    CClientEngineMain.GenerateRLREEvent(CDataStrucServerInfor.serverType.ownServer, retValue);
                }
                else
                {
                    retValue = m_EngPBXControl.CALogout(CDataStrucServerInfor.serverType.ownServer);
                }
                return retValue;
            }
        }

        /// <summary>
        /// Same two paths as above, aimed at the server given by ascId.
        /// </summary>
        public static bool CALogout(int ascId, bool isAbort)
        {
            lock (locker)
            {
                bool retValue = false;
                if (isAbort)
                {
                    retValue = m_EngPBXControl.CAAbort(ascId);
                    CClientEngineMain.GenerateRLREEvent(ascId, retValue);
                }
                else
                {
                    retValue = m_EngPBXControl.CALogout(ascId);
                }
                return retValue;
            }
        }

        public static bool CallWaiting(string orgCallNumber, string callID)
        {
            lock (locker)
            {
                // The engine method name is spelled CallWating; the wrapper keeps the CallWaiting
                // spelling.
                return m_EngCallControl.CallWating(orgCallNumber, callID);
            }
        }

        public static bool DNDOverride(string orgCallNumber, string callID)
        {
            lock (locker)
            {
                // Forwards the call number and call id unchanged.
                return m_EngCallControl.DNDOverride(orgCallNumber, callID);
            }
        }

        public static bool CallBack(string orgCallNumber, string callID)
        {
            lock (locker)
            {
                // Forwards to call control; the result arrives through m_CallBackReturn if one is
                // set.
                return m_EngCallControl.CallBack(orgCallNumber, callID);
            }
        }
        #endregion

        #region GetListMember
        public static bool GetFeatureList()
        {
            lock (locker)
            {
                // Registers a GetFeatureList id for ownServer before asking the list-member
                // engine.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetFeatureList, CDataStrucServerInfor.serverType.ownServer);
                return m_EngGetListMember.GetFeatureList(CDataStrucServerInfor.serverType.ownServer, reqId);
            }
        }

        /// <summary>
        /// Two-int overload: ascId first, reqId second. Swapping them still compiles, so the order
        /// must be kept by hand.
        /// </summary>
        public static bool GetFeatureList(int ascId, int reqId)
        {
            lock (locker)
            {
                return m_EngGetListMember.GetFeatureList(ascId, reqId);
            }
        }

        public static bool GetTrunkGroupList()
        {
            lock (locker)
            {
                // Not all list requests register an id here; this one passes only the server id,
                // leaving any id handling to the engine.
                return m_EngGetListMember.GetTrunkGroupList(CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetTrunkGroupList(int ascId)
        {
            lock (locker)
            {
                // Server chosen by the caller; still no id registration.
                return m_EngGetListMember.GetTrunkGroupList(ascId);
            }
        }

        public static bool GetTrunkGroupMember(int trunkGroupNo)
        {
            lock (locker)
            {
                // Asks for members of one trunk group number on ownServer.
                return m_EngGetListMember.GetTrunkGroupMember(trunkGroupNo, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetTrunkGroupMember(int trunkGroupNo, int ascId)
        {
            lock (locker)
            {
                // Group number first, then the server; both are ints, so their order matters.
                return m_EngGetListMember.GetTrunkGroupMember(trunkGroupNo, ascId);
            }
        }

        public static bool GetExtensionGropList()
        {
            lock (locker)
            {
                // The method keeps the engine's GetExtensionGropList spelling, while the result
                // handler is named GetExtensionGroupList.
                return m_EngGetListMember.GetExtensionGropList(CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetExtensionGropList(int ascId)
        {
            lock (locker)
            {
                // Caller picks the server; no request id involved.
                return m_EngGetListMember.GetExtensionGropList(ascId);
            }
        }

        public static bool GetExtensionGroupMember(int extGroupNo)
        {
            lock (locker)
            {
                // Registers a GetExtensionGroupMember id on ownServer, then sends with it.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetExtensionGroupMember, CDataStrucServerInfor.serverType.ownServer);
                return m_EngGetListMember.GetExtensionGroupMember(extGroupNo, CDataStrucServerInfor.serverType.ownServer, reqId);
            }
        }

        public static bool GetExtensionGroupMember(int extGroupNo, int ascId)
        {
            lock (locker)
            {
                // Same, registering the id against ascId instead.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetExtensionGroupMember, ascId);
                return m_EngGetListMember.GetExtensionGroupMember(extGroupNo, ascId, reqId);
            }
        }

        /// <summary>
        /// Three-int overload with order group number, ascId, reqId; the compiler cannot catch a
        /// mix-up among them.
        /// </summary>
        public static bool GetExtensionGroupMember(int extGroupNo, int ascId, int reqId)
        {
            lock (locker)
            {
                return m_EngGetListMember.GetExtensionGroupMember(extGroupNo, ascId, reqId);
            }
        }

        public static bool GetIncomingGroupList()
        {
            lock (locker)
            {
                // Incoming group list from ownServer, without a registered id.
                return m_EngGetListMember.GetIncomingGroupList(CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetIncomingGroupList(int ascId)
        {
            lock (locker)
            {
                // Same request, server from the caller.
                return m_EngGetListMember.GetIncomingGroupList(ascId);
            }
        }

        public static bool GetIncomingGroupMember(int incomingGroupDevNo)
        {
            lock (locker)
            {
                // The group is chosen by a device number, not a group number.
                return m_EngGetListMember.GetIncomingGroupMember(incomingGroupDevNo, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetIncomingGroupMember(int incomingGroupDevNo, int ascId)
        {
            lock (locker)
            {
                // Device number, then server; both ints.
                return m_EngGetListMember.GetIncomingGroupMember(incomingGroupDevNo, ascId);
            }
        }

        public static bool GetVMGroupList()
        {
            lock (locker)
            {
                // VM group list from ownServer.
                return m_EngGetListMember.GetVMGroupList(CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetVMGroupList(int ascId)
        {
            lock (locker)
            {
                // Same with a caller-chosen server.
                return m_EngGetListMember.GetVMGroupList(ascId);
            }
        }

        public static bool GetVMGroupMember(string vmGroupDialNo)
        {
            lock (locker)
            {
                // The VM group is named by its dial number as a string, unlike the int keys of
                // trunk and broadcast groups.
                return m_EngGetListMember.GetVMGroupMember(vmGroupDialNo, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetVMGroupMember(string vmGroupDialNo, int ascId)
        {
            lock (locker)
            {
                // Dial number with a caller-chosen server.
                return m_EngGetListMember.GetVMGroupMember(vmGroupDialNo, ascId);
            }
        }

        public static bool GetDoorPhoneList()
        {
            lock (locker)
            {
                // Registers the id under APIFunctonList.GetDoorphoneGroupList, and the engine
                // method is GetDoorphoneList with a lower-case "p", unlike this wrapper's name.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetDoorphoneGroupList, CDataStrucServerInfor.serverType.ownServer);
                return m_EngGetListMember.GetDoorphoneList(CDataStrucServerInfor.serverType.ownServer, reqId);
            }
        }

        public static bool GetDoorPhoneList(int ascId)
        {
            lock (locker)
            {
                // Registers against ascId, then sends.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetDoorphoneGroupList, ascId);
                return m_EngGetListMember.GetDoorphoneList(ascId, reqId);
            }
        }

        /// <summary>
        /// Caller-supplied id; no registration here.
        /// </summary>
        public static bool GetDoorPhoneList(int ascId, int reqId)
        {
            lock (locker)
            {
                return m_EngGetListMember.GetDoorphoneList(ascId, reqId);
            }
        }

        public static bool GetExternalSensorList()
        {
            lock (locker)
            {
                // Registers an id for the external sensor list on ownServer.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetExternalSensorList, CDataStrucServerInfor.serverType.ownServer);
                return m_EngGetListMember.GetExternalSensorList(CDataStrucServerInfor.serverType.ownServer, reqId);
            }
        }

        public static bool GetExternalSensorList(int ascId)
        {
            lock (locker)
            {
                // Registers against ascId.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetExternalSensorList, ascId);
                return m_EngGetListMember.GetExternalSensorList(ascId, reqId);
            }
        }

        /// <summary>
        /// Caller-supplied ascId and reqId, in that order.
        /// </summary>
        public static bool GetExternalSensorList(int ascId, int reqId)
        {
            lock (locker)
            {
                return m_EngGetListMember.GetExternalSensorList(ascId, reqId);
            }
        }

        public static bool GetSVMList()
        {
            lock (locker)
            {
                // Registers an id for the SVM list on ownServer.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetSVMList, CDataStrucServerInfor.serverType.ownServer);
                return m_EngGetListMember.GetSVMList(CDataStrucServerInfor.serverType.ownServer, reqId);
            }
        }

        public static bool GetSVMList(int ascId)
        {
            lock (locker)
            {
                // Registers against ascId.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetSVMList, ascId);
                return m_EngGetListMember.GetSVMList(ascId, reqId);
            }
        }

        /// <summary>
        /// Caller-supplied ascId and reqId.
        /// </summary>
        public static bool GetSVMList(int ascId, int reqId)
        {
            lock (locker)
            {
                return m_EngGetListMember.GetSVMList(ascId, reqId);
            }
        }

        public static bool GetAbsentMessage(string devCallNumber)
        {
            lock (locker)
            {
                // Absent message for one device number on ownServer, with no registered id.
                return m_EngGetListMember.GetAbsentMessage(devCallNumber, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetAbsentMessage(string devCallNumber, int ascId)
        {
            lock (locker)
            {
                // Same with a caller-chosen server.
                return m_EngGetListMember.GetAbsentMessage(devCallNumber, ascId);
            }
        }

        /// <summary>
        /// In this pair, the overload taking the caller's reqId comes before the one that registers
        /// its own; the behaviour is the same as elsewhere.
        /// </summary>
        public static bool GetAllAbsentMessage(int ascId, int reqId)
        {
            lock (locker)
            {
                return m_EngGetListMember.GetAllAbsentMessage(ascId, reqId);
            }
        }

        public static bool GetAllAbsentMessage(int ascId)
        {
            lock (locker)
            {
                // Registers a GetAllAbsentMessage id for ascId. There is no ownServer-only form,
                // so callers must always name a server.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetAllAbsentMessage, ascId);
                return m_EngGetListMember.GetAllAbsentMessage(ascId, reqId);
            }
        }

        public static bool GetFwdDnd(string devCallNumber)
        {
            lock (locker)
            {
                // Forward and DND state of one device on ownServer.
                return m_EngGetListMember.GetFwdDnd(devCallNumber, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetFwdDnd(string devCallNumber, int ascId)
        {
            lock (locker)
            {
                // Same with a caller-chosen server.
                return m_EngGetListMember.GetFwdDnd(devCallNumber, ascId);
            }
        }
        public static bool GetAllFwdDnd(int ascId)
        {
            lock (locker)
            {
                // Registers a GetAllFwdDnd id for ascId before sending.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetAllFwdDnd, ascId);
                return m_EngGetListMember.GetAllFwdDnd(ascId, reqId);
            }
        }

        /// <summary>
        /// Caller-supplied id form of GetAllFwdDnd.
        /// </summary>
        public static bool GetAllFwdDnd(int ascId, int reqId)
        {
            lock (locker)
            {
                return m_EngGetListMember.GetAllFwdDnd(ascId, reqId);
            }
        }
        /// <summary>
        /// extension for UI Calling
        /// </summary>
        public static bool GetAllWakeup(int ascId)
        {
            lock (locker)
            {
                // Only the server is passed; unlike GetAllFwdDnd, no request id is registered
                // here.
                return m_EngGetListMember.GetAllWakeup(ascId);
            }
        }
        /// <summary>
        /// extension for UI Calling
        /// </summary>
        public static bool GetAllCallLockLog(int ascId)
        {
            lock (locker)
            {
                // Same pattern as GetAllWakeup: server id only.
                return m_EngGetListMember.GetAllCallLockLog(ascId);
            }
        }

        /// <summary>
        /// extension for UI Calling
        /// </summary>
        public static bool GetAllRemoteLock(int ascId)
        {
            lock (locker)
            {
                // Server id only; results come to m_GetAllRemoteLockReturn if one is set.
                return m_EngGetListMember.GetAllRemoteLock(ascId);
            }
        }

        public static bool GetSystemSpeedDial(int startSerialNo, int getNumber)
        {
            lock (locker)
            {
                // Neither a server nor a tenant is given here; the three-argument overload further
                // down adds tenantNo. getNumber is passed on unchecked, so zero or negative values
                // reach the engine as they are.
                return m_EngGetListMember.GetSystemSpeedDial(startSerialNo, getNumber);
            }
        }

        public static bool SetCAIPAddress(string orgCallNumber, string ipAddress, int port)
        {
            lock (locker)
            {
                // Sends the address and port with the call number; this class does not check their
                // format.
                return m_EngPBXControl.SetCAIPAddress(orgCallNumber, ipAddress, port);
            }
        }

        /// <summary>
        /// extension for UI Calling
        /// </summary>
        public static bool GetBroadcastGroupList()
        {
            lock (locker)
            {
                // Broadcast group list from ownServer.
                return m_EngGetListMember.GetBroadcastGroupList(CDataStrucServerInfor.serverType.ownServer);
            }
        }

        /// <summary>
        /// extension for UI Calling
        /// </summary>
        public static bool GetBroadcastGroupList(int ascId)
        {
            lock (locker)
            {
                // Same with a caller-chosen server.
                return m_EngGetListMember.GetBroadcastGroupList(ascId);
            }
        }

        /// <summary>
        /// extension for UI Calling
        /// </summary>
        public static bool GetBroadcastGroupMember(int broadcastGroupNo)
        {
            lock (locker)
            {
                // Members of one broadcast group number on ownServer.
                return m_EngGetListMember.GetBroadcastGroupMember(broadcastGroupNo, CDataStrucServerInfor.serverType.ownServer);
            }
        }
        /// <summary>
        /// extension for UI Calling
        /// </summary>
        public static bool GetBroadcastGroupMember(int broadcastGroupNo, int ascId)
        {
            lock (locker)
            {
                // Group number, then server; both ints.
                return m_EngGetListMember.GetBroadcastGroupMember(broadcastGroupNo, ascId);
            }
        }
        /// <summary>
        /// extension for UI Calling
        /// </summary>
        public static bool GetMessageWaiting(string orgCallNumber)
        {
            lock (locker)
            {
                // Message waiting state of one call number on ownServer.
                return m_EngGetListMember.GetMessageWaiting(orgCallNumber, CDataStrucServerInfor.serverType.ownServer);
            }
        }
        /// <summary>
        /// extension for UI Calling
        /// </summary>
        public static bool GetMessageWaiting(string orgCallNumber, int ascId)
        {
            lock (locker)
            {
                // Same with a caller-chosen server.
                return m_EngGetListMember.GetMessageWaiting(orgCallNumber, ascId);
            }
        }

        public static bool GetICDGroupLoginLogoutState(string icdGroupDialNumber)
        {
            lock (locker)
            {
                // Takes only the ICD group dial number; no server id is passed.
                return m_EngGetListMember.GetICDGroupLoginLogoutState(icdGroupDialNumber);
            }
        }

        public static bool GetSupervisorReport(string icdGroupDialNumber)
        {
            lock (locker)
            {
                // Goes to the PBX-control object, not the ICD group one, even though it is keyed
                // by an ICD group dial number.
                return m_EngPBXControl.GetSupervisorReport(icdGroupDialNumber);
            }
        }

        public static bool GetExtDevData(string orgCallNumber)
        {
            lock (locker)
            {
                // External device data for one call number on ownServer.
                return m_EngGetListMember.GetExtDevData(orgCallNumber, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetExtDevData(string orgCallNumber, int ascId)
        {
            lock (locker)
            {
                // Same with a caller-chosen server.
                return m_EngGetListMember.GetExtDevData(orgCallNumber, ascId);
            }
        }

        public static bool GetParkDevice()
        {
            lock (locker)
            {
                // Park device list from ownServer.
                return m_EngGetListMember.GetParkDevice(CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetParkDevice(int ascId)
        {
            lock (locker)
            {
                // Same with a caller-chosen server.
                return m_EngGetListMember.GetParkDevice(ascId);
            }
        }
        #endregion

        #region PBX Control

        public static bool ChangeLoginPassword(string orgCallNumber, string oldPassword, string newPassword)
        {
            lock (locker)
            {
                // Old and new passwords go to the engine unchanged; this wrapper does not compare
                // them.
                return m_EngPBXControl.ChangeLoginPassword(orgCallNumber, oldPassword, newPassword);
            }
        }

        public static int SetAbsentMessage(string orgCallNumber, CDataStrucMain.CharacterType characterType, string absentMeesage, int umPresenceNo)
        {
            lock (locker)
            {
                // Returns the engine's int rather than a bool and fixes the request type to
                // Normal.
                return m_EngPBXControl.SetAbsentMessage(orgCallNumber, characterType, CDataStrucMain.RequestType.Normal, absentMeesage, umPresenceNo);
            }
        }

        public static int SetAbsentMessage(string orgCallNumber, CDataStrucMain.CharacterType characterType, CDataStrucMain.RequestType requestType, string absentMeesage, int umPresenceNo)
        {
            lock (locker)
            {
                // Same, with the request type chosen by the caller.
                return m_EngPBXControl.SetAbsentMessage(orgCallNumber, characterType, requestType, absentMeesage, umPresenceNo);
            }
        }

        public static int SetFwdDnd(string orgCallNumber, CDataStrucMain.IntFwdDNDType intFwdType, string intFwdDiallingNumber, bool intActivateFwd, CDataStrucMain.ExtFwdDNDType extFwdType, string extFwdDiallingNumber, bool extActivateFwd)
        {
            lock (locker)
            {
                // Calls the eight-argument overload while already holding locker; the inner lock
                // is taken again on the same thread, which Monitor allows, and RequestType.Normal
                // is inserted as the second argument.
                return SetFwdDnd(orgCallNumber, CDataStrucMain.RequestType.Normal, intFwdType, intFwdDiallingNumber, intActivateFwd, extFwdType, extFwdDiallingNumber, extActivateFwd);
            }
        }

        public static int SetFwdDnd(string orgCallNumber, CDataStrucMain.RequestType requestType, CDataStrucMain.IntFwdDNDType intFwdType, string intFwdDiallingNumber, bool intActivateFwd, CDataStrucMain.ExtFwdDNDType extFwdType, string extFwdDiallingNumber, bool extActivateFwd)
        {
            lock (locker)
            {
                // All eight values reach the engine in order: call number, request type, then the
                // internal and external setting triples.
                return m_EngPBXControl.SetFwdDnd(orgCallNumber, requestType, intFwdType, intFwdDiallingNumber, intActivateFwd, extFwdType, extFwdDiallingNumber, extActivateFwd);
            }
        }

        public static bool SetSystemSpeedDial(string orgCallNumber, int serialNumber, string registeredDigits, CDataStrucMain.CharacterType characterType, string speedDialName)
        {
            lock (locker)
            {
                // Serial number, digits, character type and name are sent as given.
                return m_EngPBXControl.SetSystemSpeedDial(orgCallNumber, serialNumber, registeredDigits, characterType, speedDialName);
            }
        }

        #endregion

        #region Call Control

        public static bool LeaveMessageWaiting(string orgCallNumber, string callID)
        {
            lock (locker)
            {
                // Forwards the call number and call id to call control.
                return m_EngCallControl.LeaveMessageWaiting(orgCallNumber, callID);
            }
        }

        public static bool CallPickup(string pickedUpCallNo, string callID, string requestingCallNo)
        {
            lock (locker)
            {
                // The picked-up call number comes first, then its call id, then the number that is
                // picking it up.
                return m_EngCallControl.CallPickup(pickedUpCallNo, callID, requestingCallNo);
            }
        }
        #endregion

        #region Call Control

        public static bool GetCallInfo(string devCallNumber)
        {
            lock (locker)
            {
                // Passes the literal 1 as the association id, where most one-argument wrappers
                // here pass serverType.ownServer by name.
                return m_EngCallControl.GetCallInfo(devCallNumber, 1);
            }
        }

        public static bool GetCallInfo(string devCallNumber, int asscID)
        {
            lock (locker)
            {
                // Caller-chosen association id.
                return m_EngCallControl.GetCallInfo(devCallNumber, asscID);
            }
        }
        #endregion

        #region Call Control

        public static bool PrepareTransfer(string existingCallNo, string callID, string devCallNumber)
        {
            lock (locker)
            {
                // The existing call and its id come first, then the device the transfer is
                // prepared toward.
                return m_EngCallControl.PrepareTransfer(existingCallNo, callID, devCallNumber);
            }
        }
        #endregion

        #region Call Control
        public static bool TransferCall(string heldCallNo, string heldCallID, string activeCallNo, string activeCallID)
        {
            lock (locker)
            {
                // Held call number and id first, active call number and id second; swapping the
                // pairs still compiles, since all four are strings.
                return m_EngCallControl.TransferCall(heldCallNo, heldCallID, activeCallNo, activeCallID);
            }
        }
        #endregion

        #region Call Control

        public static bool HoldCall(string orgCallNumber, string callID)
        {
            lock (locker)
            {
                // Forwards to call control; no request id comes back to the caller.
                return m_EngCallControl.HoldCall(orgCallNumber, callID);
            }
        }
        public static bool HoldCall(string orgCallNumber, string callID, out int RequestID)
        {
            lock (locker)
            {
                // Same request, but the engine's request id is passed back through RequestID.
                return m_EngCallControl.HoldCall(orgCallNumber, callID, out RequestID);
            }
        }
        #endregion

        #region Call Control
        public static bool PrepareConference(string existingCallNo, string callID, string consultedDevCallNo)
        {
            lock (locker)
            {
                // Same argument shape as PrepareTransfer: existing call, its id, then the
                // consulted device.
                return m_EngCallControl.PrepareConference(existingCallNo, callID, consultedDevCallNo);
            }
        }
        public static bool ConferenceCall(string heldCallNo, string heldCallID, string activeCallNo, string activeCallID)
        {
            lock (locker)
            {
                // Held pair then active pair, as in TransferCall and SplitCall.
                return m_EngCallControl.ConferenceCall(heldCallNo, heldCallID, activeCallNo, activeCallID);
            }
        }
        #endregion

        #region Call Control

        public static bool ParkCall(string parkingCallNo, string parkingCallID, int parkToDeviceNo)
        {
            lock (locker)
            {
                // The park target is an int device number, while the parked call is named by
                // string number and call id.
                return m_EngCallControl.ParkCall(parkingCallNo, parkingCallID, parkToDeviceNo);
            }
        }

        public static bool TransferToVM(string existingCallNo, string callID, string consultedDevCallNo, string MailBoxNo)
        {
            lock (locker)
            {
                // Mailbox number goes last, after the consulted device.
                return m_EngCallControl.TransferToVM(existingCallNo, callID, consultedDevCallNo, MailBoxNo);
            }
        }

        public static bool TwoWayRec(string connectionCallNo, string callID, string vmGroupExtNo)
        {
            lock (locker)
            {
                // The VM group extension number goes last.
                return m_EngCallControl.TwoWayRec(connectionCallNo, callID, vmGroupExtNo);
            }
        }

        public static bool SendDTMF(string connectionCallNo, int connectionDevNo, string callID, string sendCharacter)
        {
            lock (locker)
            {
                // Fixes the request type to Normal. The connection is named by number, device
                // number and call id together.
                return m_EngCallControl.SendDTMF(connectionCallNo, connectionDevNo, callID, sendCharacter, CDataStrucMain.RequestType.Normal);
            }
        }

        public static bool SendDTMF(string connectionCallNo, int connectionDevNo, string callID, string sendCharacter, CDataStrucMain.RequestType requestType)
        {
            lock (locker)
            {
                // Same request, with the request type chosen by the caller.
                return m_EngCallControl.SendDTMF(connectionCallNo, connectionDevNo, callID, sendCharacter, requestType);
            }
        }

        public static bool SendFlash(string connectionCallNo, string callID)
        {
            lock (locker)
            {
                // Forwards connection number and call id to call control.
                return m_EngCallControl.SendFlash(connectionCallNo, callID);
            }
        }

        public static bool SplitCall(string heldCallNo, string heldCallID, string activeCallNo, string activeCallID)
        {
            lock (locker)
            {
                // Held pair then active pair.
                return m_EngCallControl.SplitCall(heldCallNo, heldCallID, activeCallNo, activeCallID);
            }
        }

        public static bool RetrieveCall(string retrieveCallNo, string retrieveCallID)
        {
            lock (locker)
            {
                // Forwards the number and call id of the call to retrieve.
                return m_EngCallControl.RetrieveCall(retrieveCallNo, retrieveCallID);
            }
        }

        public static bool ParkRetrieve(int pickedUpDevNo, string pickedUpCallID, string requestingCallNo)
        {
            lock (locker)
            {
                // The parked call is found by int device number and call id, and the requester by
                // call number.
                return m_EngCallControl.ParkRetrieve(pickedUpDevNo, pickedUpCallID, requestingCallNo);
            }
        }
        #endregion
        #region CallControl
        public static bool DoorOpen(string orgCallNumber, string callID)
        {
            lock (locker)
            {
                // Forwards call number and call id to call control.
                return m_EngCallControl.DoorOpen(orgCallNumber, callID);
            }
        }
        #endregion
        #region CallControl
        public static bool TollChange(string orgCallNumber, string callID, int tolLevel)
        {
            lock (locker)
            {
                // The toll level int goes to the engine unchecked.
                return m_EngCallControl.TollChange(orgCallNumber, callID, tolLevel);
            }
        }
        #endregion
        #region Call Control
        public static bool DeleteMessageWaiting(string orgCallNumber, string targetCallNumber)
        {
            lock (locker)
            {
                // The second argument is a target call number, not a call id.
                return m_EngCallControl.DeleteMessageWaiting(orgCallNumber, targetCallNumber);
            }
        }
        #endregion

        #region PBX Control
        /// <summary>
        /// SetTimeService
        /// </summary>
        public static bool SetTimeService(int tenantNo, CDataStrucMain.TimeServiceMode mode)
        {
            lock (locker)
            {
                // Tenant number and mode go to the PBX-control object; no server id is chosen
                // here.
                return m_EngPBXControl.SetTimeService(tenantNo, mode);
            }
        }
        #endregion

        #region PBX Control
        public static bool GetCAIPAddress(string targetCallNo)
        {
            lock (locker)
            {
                // Address lookup for a target call number on ownServer.
                return m_EngPBXControl.GetCAIPAddress(targetCallNo, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetCAIPAddress(string targetCallNo, int ascId)
        {
            lock (locker)
            {
                // Same with a caller-chosen server.
                return m_EngPBXControl.GetCAIPAddress(targetCallNo, ascId);
            }
        }
        #endregion
        #region Call Control
        public static bool RedirectCall(string divertedCallNo, string destinationNumber, bool flg, string callID)
        {
            lock (locker)
            {
                // The bool flg sits between the destination and the call id; its meaning is left
                // to the engine.
                return m_EngCallControl.RedirectCall(divertedCallNo, destinationNumber, flg, callID);
            }
        }
        public static bool ListenIn(string orgCallNumber, bool flg, string targetCallNumber, string failedCallID)
        {
            lock (locker)
            {
                // Same argument shape as BusyOverride and TakeOver: call number, flag, target
                // number, then failedCallID.
                return m_EngCallControl.ListenIn(orgCallNumber, flg, targetCallNumber, failedCallID);
            }
        }
        public static bool BusyOverride(string orgCallNumber, bool flg, string targetCallNumber, string failedCallID)
        {
            lock (locker)
            {
                // Same shape as ListenIn.
                return m_EngCallControl.BusyOverride(orgCallNumber, flg, targetCallNumber, failedCallID);
            }
        }
        public static bool TakeOver(string orgCallNumber, bool flg, string targetCallNumber, string failedCallID)
        {
            lock (locker)
            {
                // Same shape as ListenIn.
                return m_EngCallControl.TakeOver(orgCallNumber, flg, targetCallNumber, failedCallID);
            }
        }
        #endregion
        #region Call Control
        public static bool GetAgentLoginStatus(string orgCallNumber)
        {
            lock (locker)
            {
                // Goes to the ICD group object even though it sits in a Call Control region.
                return m_EngICDGroup.GetAgentLoginStatus(orgCallNumber);
            }
        }
        #endregion
        #region ICDGroup
        public static bool ICDGroupLogin(string orgCallNumber, string icdGroupDialNumber)
        {
            lock (locker)
            {
                // Agent call number first, then the ICD group dial number.
                return m_EngICDGroup.ICDGroupLogin(orgCallNumber, icdGroupDialNumber);
            }
        }
        public static bool ICDGroupLogout(string orgCallNumber, string icdGroupDialNumber)
        {
            lock (locker)
            {
                // Same argument order as ICDGroupLogin.
                return m_EngICDGroup.ICDGroupLogout(orgCallNumber, icdGroupDialNumber);
            }
        }
        public static bool GetCAEnabledICDGroupList(string orgCallNumber)
        {
            lock (locker)
            {
                // Only the agent's call number is sent.
                return m_EngICDGroup.GetCAEnabledICDGroupList(orgCallNumber);
            }
        }
        public static bool StartMonitorICDGroup(string icdGroupDialNumber)
        {
            lock (locker)
            {
                // Keyed by ICD group dial number; events then go to m_ICDGroupMonitorEventReturn
                // if one is set.
                return m_EngICDGroup.StartMonitorICDGroup(icdGroupDialNumber);
            }
        }
        public static bool StopMonitorICDGroup(string icdGroupDialNumber)
        {
            lock (locker)
            {
                // Keyed by ICD group dial number, matching StartMonitorICDGroup.
                return m_EngICDGroup.StopMonitorICDGroup(icdGroupDialNumber);
            }
        }
        public static bool ResetReportICDGroup(string icdGroupDialNumber)
        {
            lock (locker)
            {
                // Keyed by ICD group dial number.
                return m_EngICDGroup.ResetReportICDGroup(icdGroupDialNumber);
            }
        }
        #endregion
        #region PBX Control
        public static bool GetCALoginStateForBasicModeChat(string orgCallNumber)
        {
            lock (locker)
            {
                // A separate engine method from GetCALoginState; no request id is registered here,
                // unlike GetCALoginState.
                return m_EngPBXControl.GetCALoginStateForBasicModeChat(orgCallNumber, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetCALoginStateForBasicModeChat(string orgCallNumber, int ascId)
        {
            lock (locker)
            {
                // Same with a caller-chosen server.
                return m_EngPBXControl.GetCALoginStateForBasicModeChat(orgCallNumber, ascId);
            }
        }
        #endregion
        #region Call Control
        public static bool GetPagingGroup()
        {
            lock (locker)
            {
                // Paging group list from ownServer.
                return m_EngGetListMember.GetPagingGroup(CDataStrucServerInfor.serverType.ownServer);
            }
        }
        public static bool GetPagingGroup(int ascId)
        {
            lock (locker)
            {
                // Same with a caller-chosen server.
                return m_EngGetListMember.GetPagingGroup(ascId);
            }
        }

        public static bool GetExternalPager()
        {
            lock (locker)
            {
                // External pager list from ownServer.
                return m_EngGetListMember.GetExternalPager(CDataStrucServerInfor.serverType.ownServer);
            }
        }
        public static bool GetExternalPager(int ascId)
        {
            lock (locker)
            {
                // Same with a caller-chosen server.
                return m_EngGetListMember.GetExternalPager(ascId);
            }
        }

        public static bool SetWrapUp(string orgCallNumber, string icdGroupDialNumber)
        {
            lock (locker)
            {
                // Agent call number and ICD group dial number, the same order as ICDGroupLogin.
                return m_EngICDGroup.SetWrapUp(orgCallNumber, icdGroupDialNumber);
            }
        }

        public static bool CancelWrapUp(string orgCallNumber, string icdGroupDialNumber)
        {
            lock (locker)
            {
                // Same argument order as SetWrapUp.
                return m_EngICDGroup.CancelWrapUp(orgCallNumber, icdGroupDialNumber);
            }
        }

        public static bool SendChatDataReq(string srcExtNumber, string dstExtNumber, int kind, int len, byte[] data)
        {
            lock (locker)
            {
                // len is passed separately from data and is not compared with data.Length here;
                // the server is fixed to ownServer.
                return m_EngPBXControl.SendChatDataReq(srcExtNumber, dstExtNumber, kind, len, data, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static void RegisterDeviceExtension(List<CDataStructGetListMember.ExtensionGroupMember> extList, int ascId)
        {
            // Hands the list to the PBXExtensionNumberCollector singleton, tagged with ascId.
            PBXExtensionNumberCollector.GetInstance.RegisterPBXExtension(extList, ascId);
        }
        /// <summary>
        /// Dictionary form of the same registration; the collector receives the dictionary as
        /// given.
        /// </summary>
        public static void RegisterDeviceExtension(Dictionary<string, CDataStructGetListMember.ExtensionGroupMember> extList, int ascId)
        {
            PBXExtensionNumberCollector.GetInstance.RegisterPBXExtension(extList, ascId);
        }
        /// <summary>
        /// Trunk members go through the same collector method name as extensions.
        /// </summary>
        public static void RegisterDeviceExtension(List<CDataStructGetListMember.TrunkGroupMember> trunkList, int ascId)
        {
            PBXExtensionNumberCollector.GetInstance.RegisterPBXExtension(trunkList, ascId);
        }
        #endregion
        #region EngServerInfor
        public static bool SetCAServerFunctionList(string extNumber, List<CDataStrucServerInfor.CAFunction> lstUpdateFuncList)
        {
            lock (locker)
            {
                // Sends the updated function list for one extension; no server id is chosen here.
                return m_EngServerInfor.SetCAServerFunctionList(extNumber, lstUpdateFuncList);
            }
        }

        public static bool SetCAServerScheduleList(string extNumber, List<CDataStrucServerInfor.ServerScheduleList> lstUpdatedScheduleList, bool blendFunctionName, string endFunctionName)
        {
            lock (locker)
            {
                // The two trailing arguments, a bool and a name, are passed through as given.
                return m_EngServerInfor.SetCAServerScheduleList(extNumber, lstUpdatedScheduleList, blendFunctionName, endFunctionName);
            }
        }

        public static bool GetCAServerDataRevision(string extension, int type)
        {
            lock (locker)
            {
                // Revision request of the given type for one extension on ownServer.
                return m_EngServerInfor.GetCAServerDataRevision(extension, type, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetCAServerDataRevision(string extension, int type, int ascId)
        {
            lock (locker)
            {
                // Same with a caller-chosen server.
                return m_EngServerInfor.GetCAServerDataRevision(extension, type, ascId);
            }
        }

        public static bool GetCAServerSystemAlarm()
        {
            lock (locker)
            {
                // System alarm from ownServer.
                return m_EngServerInfor.GetCAServerSystemAlarm(CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetCAServerSystemAlarm(int ascId)
        {
            lock (locker)
            {
                // Same with a caller-chosen server.
                return m_EngServerInfor.GetCAServerSystemAlarm(ascId);
            }
        }

        public static bool SetCAServerWebLogonSecurity(string extensionNo, string oldPassword, string newPassword)
        {
            lock (locker)
            {
                // Old and new passwords reach the engine unchanged.
                return m_EngServerInfor.SetCAServerWebLogonSecurity(extensionNo, oldPassword, newPassword);
            }
        }

        public static bool CAServerLogin(string orgCallNumber, string password, CDataStrucMain.AppTitle appTitle, string ipAddress, int port, string versionNo, int sessionID, int iConKind)
        {
            lock (locker)
            {
                // Registers a CALogin id for ownServer and then logs in with the caller's
                // sessionID.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.CALogin, CDataStrucServerInfor.serverType.ownServer);
                return m_EngServerInfor.CAServerLogin(orgCallNumber, password, appTitle, ipAddress, port, versionNo, sessionID, CDataStrucServerInfor.serverType.ownServer, reqId, iConKind);
            }
        }

        public static bool CAServerLogin(string orgCallNumber, string password, CDataStrucMain.AppTitle appTitle, string ipAddress, int port, string versionNo, int iConKind)
        {
            lock (locker)
            {
                // Starts from ownServer. For example, appTitle CA_Network switches ascId to
                // networkServer, and the id is then registered against that server, while any
                // other title stays on ownServer.
                int ascId = CDataStrucServerInfor.serverType.ownServer;
                if (appTitle == CDataStrucMain.AppTitle.CA_Network)
                {
                    ascId = CDataStrucServerInfor.serverType.networkServer;
                }

                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.CALogin, ascId);
                // The session id is fixed to 0 in this overload.
                return m_EngServerInfor.CAServerLogin(orgCallNumber, password, appTitle, ipAddress, port, versionNo, 0, ascId, reqId, iConKind);
            }
        }

        public static bool CAServerLogin(string password, CDataStrucMain.AppTitle appTitle, string ipAddress, int port, string versionNo, int ascId, int reqId)
        {
            lock (locker)
            {
                // Sends an empty call number, session 0 and connection kind 0, using the caller's
                // ascId and reqId.
                return m_EngServerInfor.CAServerLogin("", password, appTitle, ipAddress, port, versionNo, 0, ascId, reqId, 0);
            }
        }

        public static bool CAServerLogin(string password, CDataStrucMain.AppTitle appTitle, string ipAddress, int port, string versionNo, int ascId)
        {
            lock (locker)
            {
                // Same empty-number login, but a CALogin id is registered for ascId first.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.CALogin, ascId);
                return m_EngServerInfor.CAServerLogin("", password, appTitle, ipAddress, port, versionNo, 0, ascId, reqId, 0);
            }
        }

        public static bool CAServerVerifyLogin(string orgCallNumber, string ipAddress)
        {
            lock (locker)
            {
                // Call number and address go to the server-information object.
                return m_EngServerInfor.CAServerVerifyLogin(orgCallNumber, ipAddress);
            }
        }

        public static bool SetCAServerUserProfile(string orgCallNumber, CDataStrucServerInfor.GetCAServerUserProfile userProfile)
        {
            lock (locker)
            {
                // The profile object is of the GetCAServerUserProfile type, the same type the
                // profile query returns.
                return m_EngServerInfor.SetCAServerUserProfile(orgCallNumber, userProfile);
            }
        }

        public static bool SetCAServerFunctionName(string orgCallNumber, string functionName, int iLocationNo)
        {
            lock (locker)
            {
                // Sets a function name for a location number.
                return m_EngServerInfor.SetCAServerFunctionName(orgCallNumber, functionName, iLocationNo);
            }
        }

        public static bool SetExchangeScheduleKeywordList(string orgCallNumber, List<CDataStrucServerInfor.SetExchangeScheduleKeyword> lstExchangeScheduleKeyword)
        {
            lock (locker)
            {
                // Sends the keyword list for one call number; the outer parentheses do not change
                // the result.
                return (m_EngServerInfor.SetExchangeScheduleKeywordList(orgCallNumber, lstExchangeScheduleKeyword));
            }
        }

        public static bool GetSystemDataInfoSxdpMaster(string strExtNo)
        {
            lock (locker)
            {
                // Queried on ownServer for one extension number.
                return m_EngPBXControl.GetSystemDataInfoSxdpMaster(strExtNo, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetAllSxdpMasterExtension(int ascID)
        {
            lock (locker)
            {
                // Requests all master extensions through the PBX-control object on ownServer.
                return (m_EngPBXControl.GetAllSxdpMasterExtension(CDataStrucServerInfor.serverType.ownServer));
            }
        }

        public static bool CallBackInvoke(string reqDev, string trDev, int cbid)
        {
            lock (locker)
            {
                // The int cbid is passed after the two device strings.
                return m_EngCallControl.CallBackInvoke(reqDev, trDev, cbid);
            }
        }

        public static bool ButtonPress(string buttonPressExtNo, int button)
        {
            lock (locker)
            {
                // The button is an int passed as given.
                return m_EngCallControl.ButtonPress(buttonPressExtNo, button);
            }
        }

        public static bool GetSystemDataInfoWakeUp(string devCallNumber)
        {
            lock (locker)
            {
                // Wake-up data of one device on ownServer.
                return m_EngServerInfor.GetSystemDataInfoWakeUp(devCallNumber, CDataStrucServerInfor.serverType.ownServer);
            }
        }
        public static bool GetSystemDataInfoWakeUp(string devCallNumber, int ascId)
        {
            lock (locker)
            {
                // Same with a caller-chosen server.
                return m_EngServerInfor.GetSystemDataInfoWakeUp(devCallNumber, ascId);
            }
        }

        public static bool GetSystemDataInfoCallLockLog(string devCallNumber)
        {
            lock (locker)
            {
                // Call lock log of one device on ownServer.
                return m_EngServerInfor.GetSystemDataInfoCallLockLog(devCallNumber, CDataStrucServerInfor.serverType.ownServer);
            }
        }
        public static bool GetSystemDataInfoCallLockLog(string devCallNumber, int ascId)
        {
            lock (locker)
            {
                // Same with a caller-chosen server.
                return m_EngServerInfor.GetSystemDataInfoCallLockLog(devCallNumber, ascId);
            }
        }

        public static bool GetSystemDataInfoRemoteLock(string devCallNumber)
        {
            lock (locker)
            {
                // Remote lock data of one device on ownServer.
                return m_EngServerInfor.GetSystemDataInfoRemoteLock(devCallNumber, CDataStrucServerInfor.serverType.ownServer);
            }
        }
        public static bool GetSystemDataInfoRemoteLock(string devCallNumber, int ascId)
        {
            lock (locker)
            {
                // Same with a caller-chosen server.
                return m_EngServerInfor.GetSystemDataInfoRemoteLock(devCallNumber, ascId);
            }
        }

        public static int SetSystemDataInfoWakeUp(string devCallNumber, CDataStrucServerInfor.GetSystemDataInfoWakeUp wakeUpInfo)
        {
            lock (locker)
            {
                // Returns the engine's int rather than a bool; the wake-up argument uses the same
                // type as the wake-up query result.
                return m_EngServerInfor.SetSystemDataInfoWakeUp(devCallNumber, wakeUpInfo);
            }
        }

        public static int SetSystemDataInfoRemoteLock(string devCallNumber, bool bLock)
        {
            lock (locker)
            {
                // Returns an int; bLock picks locking or unlocking.
                return m_EngServerInfor.SetSystemDataInfoRemoteLock(devCallNumber, bLock);
            }
        }

        public static bool SetSystemDataPasswordClear(string devCallNumber)
        {
            lock (locker)
            {
                // Clears for one device and returns a bool.
                return m_EngServerInfor.SetSystemDataPasswordClear(devCallNumber);
            }
        }

        public static int SetSystemDataPasswordClearList(string devCallNumber, List<string> targetDeviceNumber)
        {
            lock (locker)
            {
                // List form returning an int; the target list is passed as given, so an empty or
                // null list reaches the engine unchanged.
                return m_EngServerInfor.SetSystemDataPasswordClearList(devCallNumber, targetDeviceNumber);
            }
        }

        public static bool GetCAServerUserProfile(string extNumber)
        {
            lock (locker)
            {
                // Turns the engine's int into a bool: only values above zero give true, so 0 or a
                // negative value gives false. It asks for the UserProfileWithMsExchangeKeyword
                // area.
                return (m_EngServerInfor.GetCAServerUserProfile(extNumber, CDataStrucServerInfor.extAreaType.UserProfileWithMsExchangeKeyword, CDataStrucServerInfor.serverType.ownServer) > 0) ? true : false;
            }
        }

        public static bool GetCAServerUserProfile(string extNumber, CDataStrucServerInfor.extAreaType extAreaType)
        {
            lock (locker)
            {
                // Same conversion with a caller-chosen area type.
                return (m_EngServerInfor.GetCAServerUserProfile(extNumber, extAreaType, CDataStrucServerInfor.serverType.ownServer) > 0) ? true : false;
            }
        }

        public static bool GetCAServerFunctionList(string extNumber)
        {
            lock (locker)
            {
                // Function list for one extension on ownServer.
                return m_EngServerInfor.GetCAServerFunctionList(extNumber, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetExchangeScheduleKeywordList(string extNumber)
        {
            lock (locker)
            {
                // Calls an engine method named GetExchangeScheduleKeywordResult, not ...List like
                // this wrapper.
                return m_EngServerInfor.GetExchangeScheduleKeywordResult(extNumber, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetCAServerScheduleList(string extNumber)
        {
            lock (locker)
            {
                // Schedule list for one extension on ownServer.
                return m_EngServerInfor.GetCAServerScheduleList(extNumber, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetCAServerMissedCall(string extNumber)
        {
            lock (locker)
            {
                // Missed calls for one extension on ownServer.
                return m_EngServerInfor.GetCAServerMissedCall(extNumber, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetCAServerFunctionName(string extNumber)
        {
            lock (locker)
            {
                // Function name for one extension on ownServer.
                return m_EngServerInfor.GetCAServerFunctionName(extNumber, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetCAServerComContactList()
        {
            lock (locker)
            {
                // Registers a GetCAServerComContactList id for ownServer before sending.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetCAServerComContactList, CDataStrucServerInfor.serverType.ownServer);
                return m_EngServerInfor.GetCAServerComContactList(CDataStrucServerInfor.serverType.ownServer, reqId);
            }
        }

        public static bool GetCAServerVMInfo()
        {
            lock (locker)
            {
                // Registers a GetCAServerVMInfo id for ownServer before sending.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetCAServerVMInfo, CDataStrucServerInfor.serverType.ownServer);
                return m_EngServerInfor.GetCAServerVMInfo(CDataStrucServerInfor.serverType.ownServer, reqId);
            }
        }

        public static bool GetCAServerDialModification()
        {
            lock (locker)
            {
                // No id registration; the server id alone is sent.
                return m_EngServerInfor.GetCAServerDialModification(CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetCAServerNetworkDepartment()
        {
            lock (locker)
            {
                // Registers a GetCAServerNetworkDepartment id for ownServer.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetCAServerNetworkDepartment, CDataStrucServerInfor.serverType.ownServer);
                return m_EngServerInfor.GetCAServerNetworkDepartment(CDataStrucServerInfor.serverType.ownServer, reqId);
            }
        }

        public static bool GetCAServerOtherCAServersInfo()
        {
            lock (locker)
            {
                // Server id only.
                return m_EngServerInfor.GetCAServerOtherCAServersInfo(CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static bool GetCAServerLdapInfo(string extNumber)
        {
            lock (locker)
            {
                // LDAP info for one extension on ownServer.
                return m_EngServerInfor.GetCAServerLdapInfo(extNumber, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static int GetCAServerUserProfile(string extNumber, int ascId)
        {
            lock (locker)
            {
                // Unlike the bool overload with the same first argument, this returns the engine's
                // raw int; the area type is still UserProfileWithMsExchangeKeyword.
                return m_EngServerInfor.GetCAServerUserProfile(extNumber, CDataStrucServerInfor.extAreaType.UserProfileWithMsExchangeKeyword, ascId);
            }
        }

        public static int GetCAServerUserProfile(string extNumber, CDataStrucServerInfor.extAreaType extAreaType, int ascId)
        {
            lock (locker)
            {
                // Raw int with area and server both chosen by the caller.
                return m_EngServerInfor.GetCAServerUserProfile(extNumber, extAreaType, ascId);
            }
        }

        public static bool GetCAServerFunctionList(string extNumber, int ascId)
        {
            lock (locker)
            {
                // Function list with a caller-chosen server.
                return m_EngServerInfor.GetCAServerFunctionList(extNumber, ascId);
            }
        }

        public static bool GetCAServerScheduleList(string extNumber, int ascId)
        {
            lock (locker)
            {
                // Schedule list with a caller-chosen server.
                return m_EngServerInfor.GetCAServerScheduleList(extNumber, ascId);
            }
        }

        public static bool GetCAServerMissedCall(string extNumber, int ascId)
        {
            lock (locker)
            {
                // Missed calls with a caller-chosen server.
                return m_EngServerInfor.GetCAServerMissedCall(extNumber, ascId);
            }
        }

        public static bool GetCAServerFunctionName(string extNumber, int ascId)
        {
            lock (locker)
            {
                // Function name with a caller-chosen server.
                return m_EngServerInfor.GetCAServerFunctionName(extNumber, ascId);
            }
        }

        public static bool GetCAServerComContactList(int ascId)
        {
            lock (locker)
            {
                // Registers against ascId, then sends.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetCAServerComContactList, ascId);
                return m_EngServerInfor.GetCAServerComContactList(ascId, reqId);
            }
        }

        public static bool GetCAServerComContactList(int ascId, int reqId)
        {
            lock (locker)
            {
                // Caller-supplied ascId and reqId.
                return m_EngServerInfor.GetCAServerComContactList(ascId, reqId);
            }
        }

        public static bool GetCAServerVMInfo(int ascId, int reqId)
        {
            lock (locker)
            {
                // There is no ascId-only form of this request; callers give either nothing
                // (ownServer) or both ids.
                return m_EngServerInfor.GetCAServerVMInfo(ascId, reqId);
            }
        }

        public static bool GetCAServerDialModification(int ascId)
        {
            lock (locker)
            {
                // Server id only.
                return m_EngServerInfor.GetCAServerDialModification(ascId);
            }
        }

        public static bool GetCAServerNetworkDepartment(int ascId)
        {
            lock (locker)
            {
                // Registers against ascId.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetCAServerNetworkDepartment, ascId);
                return m_EngServerInfor.GetCAServerNetworkDepartment(ascId, reqId);
            }
        }

        public static bool GetCAServerNetworkDepartment(int ascId, int reqId)
        {
            lock (locker)
            {
                // Caller-supplied ascId and reqId.
                return m_EngServerInfor.GetCAServerNetworkDepartment(ascId, reqId);
            }
        }

        public static bool GetCAServerOtherCAServersInfo(int ascId)
        {
            lock (locker)
            {
                // Server id only.
                return m_EngServerInfor.GetCAServerOtherCAServersInfo(ascId);
            }
        }
        #endregion

        #region Call Control

        public static bool GetSystemSpeedDial(int startSerialNo, int getNumber, int tenantNo)
        {
            lock (locker)
            {
                // Tenant-specific form of the two-argument GetSystemSpeedDial.
                return m_EngGetListMember.GetSystemSpeedDial(startSerialNo, getNumber, tenantNo);
            }
        }

        /// <summary>
        /// CAServerから全テナント分のシステム短縮ダイヤルを取得する。
        /// 受信結果は Return IF ではなくイベントで受信する。
        /// </summary>
        /// <returns>true 操作成功 , false 操作失敗</returns>
        public static bool GetAllTenantSystemSpeedDial()
        {
            lock (locker)
            {
                // No server or tenant is passed.
                return m_EngGetListMember.GetAllTenantSystemSpeedDial();
            }
        }

        /// <summary>
        /// CAServerから指定テナント分のシステム短縮ダイヤルを取得する。
        /// 受信結果は Return IF ではなくイベントで受信する。
        /// </summary>
        /// <param name="strReqTenant">取得対象テナント指定文字列</param>
        /// <returns>true 操作成功 , false 操作失敗
        /// 引数が不正の場合も操作失敗となる</returns>
        public static bool GetAllTenantSystemSpeedDial(string strReqTenant)
        {
            lock (locker)
            {
                // The tenant selector string goes to the engine unchanged.
                return m_EngGetListMember.GetAllTenantSystemSpeedDial(strReqTenant);
            }
        }
        /// <summary>
        /// EngPBXControl
        /// </summary>
        public static bool GetSystemSpeedDialRevision(int ascId)
        {
            lock (locker)
            {
                // Asks the PBX-control object for the speed dial revision of the given server.
                return m_EngPBXControl.GetSystemSpeedDialRevision(ascId);
            }
        }
        /// <summary>
        /// if IsExtraTimeOut is true, sending API_request is double
        /// </summary>
        public static void SetExtraTimeOut(bool bIsExtraTimeOut)
        {
            lock (locker)
            {
                // Passes the flag to the PBX-control object while holding locker.
                m_EngPBXControl.SetExtraTimeOut(bIsExtraTimeOut);
            }
        }
        /// <summary>
        /// EngPBXControl
        /// </summary>

        public static bool GetSystemDataInfoCOS(string extNumber)
        {
            lock (locker)
            {
                // COS system data for one extension on ownServer.
                return m_EngPBXControl.GetSystemDataInfoCOS(extNumber, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public static CDataStrucMain.PCMCIF_COSMANAGER_RESULT GetCOSManagerSetting(string pbxIP, int pcmcPort, string pcmcPassword, int cosNumber, CDataStrucMain.PBXType pbxType)
        {
            lock (locker)
            {
                // The only synchronous query here: the settings come back as the return value, so
                // no handler is involved, and the PCMC password travels as a plain argument.
                return m_EngPCMCAPI.GetCOSManagerSetting(pbxIP, pcmcPort, pcmcPassword, cosNumber, pbxType);
            }
        }

        public static bool CAServerCOSManagerSetting(int iCosSetting, int asscID)
        {
            lock (locker)
            {
                // COS setting value first, association id second.
                return m_EngServerInfor.CAServerCOSManagerSetting(iCosSetting, asscID);
            }
        }

        public static bool StartConfGroupMonitor(string deviceNumber)
        {
            lock (locker)
            {
                // Starts monitoring for one device number.
                return m_EngPBXControl.StartConfGroupMonitor(deviceNumber);
            }
        }

        public static bool StopConfGroupMonitor(string deviceNumber)
        {
            lock (locker)
            {
                // Stops monitoring for one device number.
                return m_EngPBXControl.StopConfGroupMonitor(deviceNumber);
            }
        }

        public static bool GetConfGroupCallMode()
        {
            lock (locker)
            {
                // No arguments; the mode comes back to m_GetConfGroupCallModeReturn if one is set.
                return m_EngPBXControl.GetConfGroupCallMode();
            }
        }

        public static bool GetConfGroupList(int GroupNo)
        {
            lock (locker)
            {
                // One conference group number.
                return m_EngPBXControl.GetConfGroupList(GroupNo);
            }
        }

        public static bool GetConfGroupMemberList(int GroupNo)
        {
            lock (locker)
            {
                // One conference group number.
                return m_EngPBXControl.GetConfGroupMemberList(GroupNo);
            }
        }

        public static bool SetConfGroupFunctionList(string lockDeviceNumber, List<CDataStrucMain.ConfGroupFunction> lstConfGroupFuncList)
        {
            lock (locker)
            {
                // Lock device number and the function list, passed as given.
                return m_EngPBXControl.SetConfGroupFunctionList(lockDeviceNumber, lstConfGroupFuncList);
            }
        }

        public static bool GetConfGroupAttendeeList(int GroupNo)
        {
            lock (locker)
            {
                // One conference group number.
                return m_EngPBXControl.GetConfGroupAttendeeList(GroupNo);
            }
        }

        public static void CancelSetConfGroupFunctionList()
        {
            lock (locker)
            {
                // Returns nothing, so callers cannot tell from the call whether anything was
                // cancelled.
                m_EngPBXControl.CancelSetConfGroupFunctionList();
            }
        }

        /// <summary>
        /// System Data Info-COS Setting (CA Model)
        /// </summary>
        /// <param name="server">Requesting Server (1-OwnServer, 2-NetworkServer)</param>
        public static bool GetSystemDataInfoCOSSetting(int server)
        {
            lock (locker)
            {
                // The server int is passed unchanged.
                return m_EngPBXControl.GetSystemDataInfoCOSSetting(server);
            }
        }

        /// <summary>
        /// Centralized VM Data Info-Centralized VM (CA Model)
        /// </summary>
        /// <param name="server">Requesting Server (1-OwnServer, 2-NetworkServer)</param>
        public static bool GetSystemDataInfoCentralizedVM(int server)
        {
            lock (locker)
            {
                // The server int is passed unchanged.
                return m_EngPBXControl.GetSystemDataInfoCentralizedVM(server);
            }
        }

        /// <summary>
        /// System Data Info-Pbx Number (CA Model)
        /// </summary>
        /// <param name="server">Requesting Server (1-OwnServer, 2-NetworkServer)</param>
        public static bool GetSystemDataInfoPbxNumber(int server)
        {
            lock (locker)
            {
                // The server int is passed unchanged.
                return m_EngPBXControl.GetSystemDataInfoPbxNumber(server);
            }
        }

        /// <summary>
        /// License Information (for Network Server)
        /// </summary>
        /// <param name="server">Requesting Server (1-OwnServer, 2-NetworkServer)</param>
        public static bool GetCAServerLicenseInfo(int server)
        {
            lock (locker)
            {
                // Registers a GetCAServerLicenseInfo id for the given server before asking the
                // PBX-control object.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetCAServerLicenseInfo, server);
                return m_EngPBXControl.GetCAServerLicenseInfo(server, reqId);
            }
        }

        /// <summary>
        /// License Information (for Network Server)
        /// </summary>
        /// <param name="server">Requesting Server (1-OwnServer, 2-NetworkServer)</param>
        public static bool GetCAServerLicenseInfo(int server, int reqId)
        {
            lock (locker)
            {
                // Caller-supplied id; no registration.
                return m_EngPBXControl.GetCAServerLicenseInfo(server, reqId);
            }
        }

        public static bool SetConfGroupFlowStatus(int confGroupNo, string CallID, CDataStrucMain.ConfFlowStatus flowStatus)
        {
            lock (locker)
            {
                // Group number, call id and the flow status, in that order.
                return m_EngPBXControl.SetConfGroupFlowStatus(confGroupNo, CallID, flowStatus);
            }
        }
        /// <summary>
        /// GetUM group member
        /// </summary>
        public static bool GetUMGroupMember(string umGroupDialNo)
        {
            lock (locker)
            {
                // The UM group is named by its dial number, on ownServer.
                return (m_EngGetListMember.GetUMGroupMember(umGroupDialNo, CDataStrucServerInfor.serverType.ownServer));
            }
        }
        /// <summary>
        /// GetUM group list
        /// </summary>
        public static bool GetUMGroupList()
        {
            lock (locker)
            {
                // UM group list from ownServer.
                return (m_EngGetListMember.GetUMGroupList(CDataStrucServerInfor.serverType.ownServer));
            }
        }
        #endregion
        #region PBX Control
        /// <summary>
        /// 掛けた側に接続完了です、と渡す処理に特有のイベントハンドラ
        /// </summary>
        public static CallStatusConferenced_Event m_CallSatusConferencedEvent = null;
        /// <summary>
        /// Call-status handler fields are declared before their delegate types, which C# allows for
        /// nested types. Each has its own setter with no _Event suffix.
        /// </summary>
        public static CallStatusConnectionCleared_Event m_CallStatusConnectionClearedEvent = null;
        public static CallStatusDelivered_Event m_CallStatusDeliveredEvent = null;
        public static CallStatusDiverted_Event m_CallStatusDivertedEvent = null;
        public static CallStatusEstablished_Event m_CallStatusEstablishedEvent = null;
        public static CallStatusFailed_Event m_CallStatusFailedEvent = null;
        public static CallStatusHeld_Event m_CallStatusHeldEvent = null;
        public static CallStatusOriginated_Event m_CallStatusOriginatedEvent = null;
        public static CallStatusRetrieved_Event m_CallStatusRetrievedEvent = null;
        public static CallStatusServiceInitiated_Event m_CallStatusServiceInitiatedEvent = null;
        public static CallStatusTransferred_Event m_CallStatusTransferredEvent = null;
        public static CallStatusUnconferenced_Event m_CallStatusUnconferencedEvent = null;

        /// <summary>
        /// One delegate per call state, each taking its own CDataStrucCallStatusEvent payload type.
        /// </summary>
        public delegate void CallStatusConferenced_Event(CDataStrucCallStatusEvent.ConferencedEvent result);
        public delegate void CallStatusConnectionCleared_Event(CDataStrucCallStatusEvent.ConnectionClearedEvent result);
        public delegate void CallStatusDelivered_Event(CDataStrucCallStatusEvent.DeliveredEvent result);
        public delegate void CallStatusDiverted_Event(CDataStrucCallStatusEvent.DivertedEvent result);
        public delegate void CallStatusEstablished_Event(CDataStrucCallStatusEvent.EstablishedEvent result);
        public delegate void CallStatusFailed_Event(CDataStrucCallStatusEvent.FailedEvent result);
        public delegate void CallStatusHeld_Event(CDataStrucCallStatusEvent.HeldEvent result);
        public delegate void CallStatusOriginated_Event(CDataStrucCallStatusEvent.OriginatedEvent result);
        public delegate void CallStatusRetrieved_Event(CDataStrucCallStatusEvent.RetrievedEvent result);
        public delegate void CallStatusServiceInitiated_Event(CDataStrucCallStatusEvent.ServiceInitiatedEvent result);
        public delegate void CallStatusTransferred_Event(CDataStrucCallStatusEvent.TransferredEvent result);
        public delegate void CallStatusUnconferenced_Event(CDataStrucCallStatusEvent.UnconferencedEvent result);

        /// <summary>
        /// Writes m_CallSatusConferencedEvent, spelled "Satus", which differs from the other
        /// call-status fields.
        /// </summary>
        public static void CallStatusConferencedEvent(CClientEngineClientIF.CallStatusConferenced_Event funcPointer)
        {
            m_CallSatusConferencedEvent = funcPointer;
        }
        /// <summary>
        /// Replaces the connection-cleared handler.
        /// </summary>
        public static void CallStatusConnectionClearedEvent(CClientEngineClientIF.CallStatusConnectionCleared_Event funcPointer)
        {
            m_CallStatusConnectionClearedEvent = funcPointer;
        }
        /// <summary>
        /// Replaces the delivered handler.
        /// </summary>
        public static void CallStatusDeliveredEvent(CClientEngineClientIF.CallStatusDelivered_Event funcPointer)
        {
            m_CallStatusDeliveredEvent = funcPointer;
        }
        /// <summary>
        /// Replaces the diverted handler.
        /// </summary>
        public static void CallStatusDivertedEvent(CClientEngineClientIF.CallStatusDiverted_Event funcPointer)
        {
            m_CallStatusDivertedEvent = funcPointer;
        }
        /// <summary>
        /// Replaces the established handler.
        /// </summary>
        public static void CallStatusEstablishedEvent(CClientEngineClientIF.CallStatusEstablished_Event funcPointer)
        {
            m_CallStatusEstablishedEvent = funcPointer;
        }
        /// <summary>
        /// Replaces the failed handler.
        /// </summary>
        public static void CallStatusFailedEvent(CClientEngineClientIF.CallStatusFailed_Event funcPointer)
        {
            m_CallStatusFailedEvent = funcPointer;
        }
        /// <summary>
        /// Replaces the held handler.
        /// </summary>
        public static void CallStatusHeldEvent(CClientEngineClientIF.CallStatusHeld_Event funcPointer)
        {
            m_CallStatusHeldEvent = funcPointer;
        }
        /// <summary>
        /// Replaces the originated handler.
        /// </summary>
        public static void CallStatusOriginatedEvent(CClientEngineClientIF.CallStatusOriginated_Event funcPointer)
        {
            m_CallStatusOriginatedEvent = funcPointer;
        }
        /// <summary>
        /// Replaces the retrieved handler.
        /// </summary>
        public static void CallStatusRetrievedEvent(CClientEngineClientIF.CallStatusRetrieved_Event funcPointer)
        {
            m_CallStatusRetrievedEvent = funcPointer;
        }
        /// <summary>
        /// Replaces the service-initiated handler.
        /// </summary>
        public static void CallStatusServiceInitiatedEvent(CClientEngineClientIF.CallStatusServiceInitiated_Event funcPointer)
        {
            m_CallStatusServiceInitiatedEvent = funcPointer;
        }
        /// <summary>
        /// Replaces the transferred handler.
        /// </summary>
        public static void CallStatusTransferredEvent(CClientEngineClientIF.CallStatusTransferred_Event funcPointer)
        {
            m_CallStatusTransferredEvent = funcPointer;
        }
        /// <summary>
        /// Replaces the unconferenced handler.
        /// </summary>
        public static void CallStatusUnconferencedEvent(CClientEngineClientIF.CallStatusUnconferenced_Event funcPointer)
        {
            m_CallStatusUnconferencedEvent = funcPointer;
        }
        #endregion

        #region EngServerInfor
        public static bool GetGenericNetworkServerID(int serverID)
        {
            lock (locker)
            {
                // Registers under APIFunctonList.GetNetworkServerID, then calls the engine with
                // reqId before serverID, the reverse of this method's single argument position.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetNetworkServerID, serverID);
                return m_EngServerInfor.GetGenericNetworkServerID(reqId, serverID);
            }
        }
        /// <summary>
        /// Both ints, with reqID first; passing them as (serverID, reqID) would compile and send
        /// the wrong values.
        /// </summary>
        public static bool GetGenericNetworkServerID(int reqID, int serverID)
        {
            lock (locker)
            {
                return m_EngServerInfor.GetGenericNetworkServerID(reqID, serverID);
            }
        }

        //TMTpYQUsQQ We need a public function that can generate reqIDs to use.
        public static int GenerateReqID(CDataStrucMain.APIFunctonList apiID, int serverID)
        {
            // Registers and returns an id under locker so callers can pass it to the overloads
            // that take reqId, without sending anything.
            lock (locker)
            {
                int result = CRequestIdController.RegisterFunctionID(apiID, serverID);
                return result;
            }
        }

        public static GetGenericNetworkServerID_Return m_GetGenericNetworkServerID = null;
        public delegate void GetGenericNetworkServerID_Return(CDataStrucServerInfor.GetCAServerIDResult result);
        /// <summary>
        /// Stores the network server id handler; its payload is a GetCAServerIDResult.
        /// </summary>
        public static void GetGenericNetworkServerID_Result(GetGenericNetworkServerID_Return funcPointer)
        {
            m_GetGenericNetworkServerID = funcPointer;
        }

        #region Generic Server Login Complete
        public static bool SentLoginCompleteGenericEvent(int serverID)
        {
            lock (locker)
            {
                // Forwards the server id to the server-information object's
                // SentGenericEventLoginCompleted.
                return m_EngServerInfor.SentGenericEventLoginCompleted(serverID);
            }
        }
        #endregion
        #endregion

        #region EngServerInfor
        public static bool GetGenericServerVersion()
        {
            lock (locker)
            {
                // Registers under APIFunctonList.GetCAServerVersion for ownServer, then sends with
                // reqId first.
                int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetCAServerVersion, CDataStrucServerInfor.serverType.ownServer);
                return m_EngServerInfor.GetGenericServerVersion(reqId, CDataStrucServerInfor.serverType.ownServer);
            }
        }
        /// <summary>
        /// The network form takes a caller-supplied reqID and serverID, in that order, and
        /// registers nothing.
        /// </summary>
        public static bool GetGenericNetworkServerVersion(int reqID, int serverID)
        {
            lock (locker)
            {
                return m_EngServerInfor.GetGenericServerVersion(reqID, serverID);
            }
        }

        public delegate void GetGenericServerVersion_Return(CDataStrucServerInfor.GetCAServerVersion result);
        /// <summary>
        /// Writes m_GetGenericServerVersion, declared at the top of the class.
        /// </summary>
        public static void GetGenericServerVersion_Result(GetGenericServerVersion_Return funcPointer)
        {
            m_GetGenericServerVersion = funcPointer;
        }
        #endregion

        #region event for member-UI
        public delegate void GetUMGroupList_Return(CDataStructGetListMember.GetUMGroupList result);
        /// <summary>
        /// Writes m_GetUMGroupListReturn from the top of the class.
        /// </summary>
        public static void GetUMGroupList_Result(CClientEngineClientIF.GetUMGroupList_Return funcPointer)
        {
            m_GetUMGroupListReturn = funcPointer;
        }

        public delegate void GetUMGroupMember_Return(CDataStructGetListMember.GetUMGroupMember result);
        /// <summary>
        /// Writes m_GetUMGroupMemberReturn from the top of the class.
        /// </summary>
        public static void GetUMGroupMember_Result(CClientEngineClientIF.GetUMGroupMember_Return funcPointer)
        {
            m_GetUMGroupMemberReturn = funcPointer;
        }

        #endregion

        #region  deictic Location Requirement
        public static bool GetDeviceLocation(string strExtensionNo)
        {
            lock (locker)
            {
                // Location of one extension on ownServer.
                return m_EngPBXControl.GetDeviceLocation(strExtensionNo, CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public delegate void GetDeviceLocation_Return(CDataStrucPBXControl.GetDeviceLocation result);
        public static void GetDeviceLocation_Result(GetDeviceLocation_Return funcPointer)
        {
            // Writes m_GetDeviceLocation from the top of the class.
            m_GetDeviceLocation = funcPointer;
        }
        #endregion

        #region async NetworkInterface
        public static bool GetNetworkInterfaceDeviceList()
        {
            lock (locker)
            {
                // Device list from ownServer through the list-member object.
                return m_EngGetListMember.GetNetworkInterfaceDeviceList(CDataStrucServerInfor.serverType.ownServer);
            }
        }

        public delegate void GetNetworkInterfaceDeviceList_Return(CDataStructGetListMember.GetNetworkInterfaceDeviceList result);
        public static void GetNetworkInterfaceDeviceList_Result(GetNetworkInterfaceDeviceList_Return funcPointer)
        {
            // Writes m_GetNetworkInterfaceDeviceList from the top of the class.
            m_GetNetworkInterfaceDeviceList = funcPointer;
        }
        #endregion

        #region most recent deictic Location information notify
        public delegate void LocationStatus_Event(CDataStrucPBXEvent.LocationStatusEvent result);
        public static void LocationStatusEvent_Event(CClientEngineClientIF.LocationStatus_Event funcPointer)
        {
            // Writes m_LocationStatusEvent from the top of the class.
            m_LocationStatusEvent = funcPointer;
        }
        #endregion

        #region replace SendChatDataReq
        public static void SendChatDataReqResult_Result(CClientEngineClientIF.SendChatDataReq_Result funcPointer)
        {
            // Writes m_SendChatDataReqResult; this setter's name ends in Result_Result.
            m_SendChatDataReqResult = funcPointer;
        }
        public delegate void SendChatDataReq_Result(CDataStrucPBXControl.SendChatDataReqResult result);

        public static void SendChatDataReqEvent_Event(CClientEngineClientIF.SendChatDataReq_Event funcPointer)
        {
            // Writes m_SendChatDataReqEvent, kept apart from the result handler.
            m_SendChatDataReqEvent = funcPointer;
        }
        public delegate void SendChatDataReq_Event(CDataStrucPBXEvent.SendChatDataReq result);
        #endregion

        #region DelMissedCallReq
        public static bool DeleteMissedCallReq()
        {
            lock (locker)
            {
                // Deletes missed calls on ownServer; no extension or request id is passed.
                return m_EngServerInfor.DelMissedCallReq(CDataStrucServerInfor.serverType.ownServer);
            }
        }
        #endregion
        #endregion
    }
    #endregion
}
