namespace KXCstaAPI
{
    /// <summary>
    /// Return value of every request: CSTA_OK when the request was handed to the phone system,
    /// CSTA_FAIL when it could not be sent (no link). The answer itself comes later through the
    /// registered callbacks.
    /// </summary>
    public enum ErrorCode
    {
        CSTA_OK = 0,
        CSTA_FAIL = 1
    }

    /// <summary>
    /// Kind of a linked reply (list data answering a Get request); passed to LINKEDREPLYCALLBACK.
    /// </summary>
    public enum ReplyType
    {
        replyType_GetCallInfo,
        replyType_GetICDGroupStatus,
        replyType_GetSystemInformation,
        replyType_GetAbsentMessage,
        replyType_GetForwardDN,
        replyType_GetMessageWaiting,
        replyType_GetSystemSpeedDial,
        replyType_GetCALoginState,
        replyType_GetFeatureList,
        replyType_GetTrunkGroupList,
        replyType_GetTrunkGroupMember,
        replyType_GetExtensionGroupList,
        replyType_GetExtensionGroupMember,
        replyType_GetIncomingGroupList,
        replyType_GetIncomingGroupMember,
        replyType_GetVMGroupList,
        replyType_GetVMGroupMember,
        replyType_GetBroadcastGroupList,
        replyType_GetBroadcastGroupMember,
        replyType_GetDoorphoneList,
        replyType_GetExternalSensorList,
        replyType_GetSVMList,
        replyType_GetPackDevice,
        replyType_GetICDGroupLoginLogout,
        replyType_GetExtDevData,
        replyType_GetSystemID,
        replyType_GetTimeService,
        replyType_getExternalPager,
        replyType_getPagingGroup,
        replyType_GetCAServerComContactList,
        replyType_GetCAServerFunctionList,
        replyType_GetCAServerVMInfo,
        replyType_GetCAServerDialModification,
        replyType_GetCAServerUserProfile,
        replyType_GetCAServerNetworkDepartment,
        replyType_GetCAServerScheduleList,
        replyType_GetSystemDataInfoWakeUp,
        replyType_GetSystemDataInfoCallLockLog,
        replyType_GetSystemDataInfoRemoteLock,
        replyType_GetCAServerMissedCall,
        replyType_GetCAServerOtherCAServersInfo,
        replyType_GetCAServerFunctionName,
        replyType_GetCAServerLDAPInfo,
        replyType_GetAllAbsentMessage,
        replyType_GetAllFwdDnd,
        replyType_GetAllWakeup,
        replyType_GetAllCallLockLog,
        replyType_GetAllRemoteLock,
        replyType_GetSystemDataInfoCOS,
        replyType_GetConfGroupList,
        replyType_GetConfGroupMemberList,
        replyType_GetConfGroupAttendeeList,
        replyType_GetCOSSettingList,
        replyType_GetCentralizedVM,
        replyType_GetPbxNumber,
        replyType_GetCAServerLicenseInfomation,
        replyType_GetAllSxdpMaster,
        replyType_GetSystemDataSxdpMaster,
        replyType_GetUMGroupList,
        replyType_GetUMGroupMember,
        replyType_GetDeviceLocation,
        replyType_GetNetworkInterfaceDeviceList,
        replyType_GetWPDownloadBroadcastStatus,
        replyType_GetCicsVersion,
        replyType_GetNetworkVersion,
        replyType_GetCAServerCombineSchedule
    }

    /// <summary>
    /// Kind of a result; passed to RESULTCALLBACK. resultType_SetPacketPriority acknowledges a request, resultType_EventNotify reports its failure (UniversalFailure) and resultType_SetPacketPriorityTCP ends it.
    /// </summary>
    public enum ResultType
    {
        resultType_Login,
        resultType_MakeCall,
        resultType_SetMessageWaiting,
        resultType_EstablishCallBack,
        resultType_SupervisionCall,
        resultType_BargeIn,
        resultType_TakeOver,
        resultType_PrepareTransfer,
        resultType_TransferCall,
        resultType_PrepareConference,
        resultType_ConferenceCall,
        resultType_TransferToVM,
        resultType_GetCAIPAddress,
        resultType_GetCAEnabledICDGroupList,
        resultType_GetSystemDataChgInfoGetSupervisoyRpt,
        resultType_GetAllTSDMulti,
        resultType_SetCAServerCOSManagerSetting,
        resultType_SetPacketPriority,
        resultType_EventNotify,
        resultType_SetPacketPriorityTCP,
        resultType_GetConfGroupCallMode,
        resultType_GetNetworkServerId,
        resultType_GetCAServerVersion,
        resultType_NEW_GetCAServerVersion
    }

    /// <summary>
    /// Kind of an unsolicited event; passed to EVENTCALLBACK.
    /// </summary>
    public enum EventType
    {
        eventType_CALogoutEvent,
        eventType_SystemDataChangedEvent,
        eventType_MessageWaitingEvent,
        eventType_DeviceLineStatusEvent,
        eventType_LocalAlarmEvent,
        eventType_CallStatusChangedEvent,
        eventType_AgentLoginStatusEvent,
        eventType_ICDGroupMonitorEvent,
        eventType_ICDGroupReportEvent,
        eventType_AllAgentLoginStatusEvent,
        eventType_LANDisconnectedEvent,
        eventType_RingStatusEvent,
        eventType_CALoginStateEvent,
        eventType_ButtonPressEvent,
        eventType_InfoEvent,
        eventType_CAServerDataChangedEvent,
        eventType_CAServerContactAvailabilityEvent,
        eventType_CallBackNotification,
        eventType_DeviceCallStatusChangeEvent,
        eventType_ScheduleList,
        eventType_BackInServiceEvent,
        eventType_OutOfServiceEvent,
        eventType_PBXConnectedEvent,
        eventType_PBXDisconnectedEvent,
        eventType_DeviceServiceStatusEvent,
        eventType_ServiceCompletionFailureEvent,
        eventType_CARestartEvent,
        eventType_CallBackMessageEvent,
        eventType_AbsentMessageEvent,
        eventType_CallInformationEvent,
        eventType_ConfGroupStatusEvent,
        eventType_ConfGroupFlowEvent,
        eventType_LocationStatusEvent,
        eventType_SendChatDataReqEvent
    }

    /// <summary>
    /// Kind of line a call came in on (missed-call memo).
    /// </summary>
    public enum CallType
    {
        CALLTYPE_NONE,
        CALLTYPE_H323
    }
}

namespace KXCstaAPI.CDataStrucMain
{
    /// <summary>
    /// Application logging in. The values match ClientEngine's CDataStrucMain.AppTitle.
    /// </summary>
    public enum AppTitle
    {
        CA,
        CA_Network
    }

    /// <summary>
    /// Kind of connection to the phone system.
    /// </summary>
    public enum ConKind
    {
        Normal,
        TLS
    }

    /// <summary>
    /// Character set of a text sent to the phone system.
    /// </summary>
    public enum CharacterType
    {
        Ascii,
        Unicode
    }

    /// <summary>
    /// Internal forward / do-not-disturb setting. The values match ClientEngine's CDataStrucMain.IntFwdDNDType.
    /// </summary>
    public enum IntFwdDNDType
    {
        None,
        FwdAll,
        FwdBusy,
        FwdNoAns,
        ToBusyAndNoAnswer,
        DNDAll,
        FwdCallDelaySec
    }

    /// <summary>
    /// External forward / do-not-disturb setting. The values match ClientEngine's CDataStrucMain.ExtFwdDNDType.
    /// </summary>
    public enum ExtFwdDNDType
    {
        None,
        FwdExternalAll,
        FwdBusy,
        FwdNoAns,
        ToBusyAndNoAnswer,
        DNDExternalAll,
        FwdCallDelaySec
    }

    /// <summary>
    /// Time service mode of a tenant.
    /// </summary>
    public enum TimeServiceMode
    {
        Day,
        Lunch,
        Break,
        Night
    }

    /// <summary>
    /// Kind of a conference group entry.
    /// </summary>
    public enum ConfGroupType
    {
        Group,
        Conference
    }

    /// <summary>
    /// Whether a COS manager setting request reached the phone system's maintenance port.
    /// </summary>
    public enum PCMCIF_COSMANAGER_RESULT
    {
        PCMCIF_SUCCESS,
        PCMCIF_FAILURE
    }
}
