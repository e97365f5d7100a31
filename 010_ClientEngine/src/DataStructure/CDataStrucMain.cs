namespace ClientEngine.DataStructure
{
    /// <summary>
    /// The engine's common enums and small records, used by every other data structure family.
    /// </summary>
    public class CDataStrucMain
    {
        /// <summary>
        /// The request a request id was registered for (CRequestIdController); Error for an id that is not registered.
        /// </summary>
        public enum APIFunctonList
        {
            Error,
            GetSystemSpeedDial,
            GetAllTenantSystemSpeedDial,
            SendFlash,
            TransferToVM,
            TwoWayRec,
            ParkCall,
            DialDigit,
            ButtonPress,
            ClearConnection,
            MakeCall,
            SendDTMF,
            HoldCall,
            CallWaiting,
            DNDOverride,
            CallBack,
            LeaveMessageWaiting,
            CallPickup,
            AnswerCall,
            GetCallInfo,
            PrepareTransfer,
            ConferenceCall,
            TransferCall,
            PrepareConference,
            SplitCall,
            RetrieveCall,
            ParkRetrieve,
            DoorOpen,
            TollChange,
            DeleteMessageWaiting,
            RedirectCall,
            ListenIn,
            BusyOverride,
            TakeOver,
            CallBackInvoke,
            GetAllRemoteLock,
            GetUMGroupList,
            GetUMGroupMember,
            GetNetworkInterfaceDeviceList,
            GetExtensionGroupList,
            GetIncomingGroupList,
            GetIncomingGroupMember,
            GetVMGroupList,
            GetVMGroupMember,
            GetAbsentMessage,
            GetFwdDnd,
            GetBroadcastGroupList,
            GetBroadcastGroupMember,
            GetMessageWaiting,
            GetICDGroupLoginLogoutState,
            GetExtDevData,
            GetTrunkGroupList,
            GetParkDevice,
            GetPagingGroup,
            GetExternalPager,
            GetTrunkGroupMember,
            GetAllWakeup,
            GetAllCallLockLog,
            GetCAEnabledICDGroupList,
            StartMonitorICDGroup,
            StopMonitorICDGroup,
            ResetReportICDGroup,
            GetAgentLoginStatus,
            SetWrapUp,
            CancelWrapUp,
            ICDGroupLogin,
            ICDGroupLogout,
            GetSystemDataInfoCOSSetting,
            GetSystemDataInfoCentralizedVM,
            GetSystemID,
            GetSystemDataInfoPbxNumber,
            SetConfGroupFlowStatus,
            GetConfGroupAttendeeList,
            GetSystemDataInfoSxdpMaster,
            GetAllSxdpMasterExtension,
            GetDeviceLocation,
            SendChatDataReq,
            GetCALoginStateForBasicModeChat,
            GetSystemInformation,
            GetTimeService,
            StartMonitor,
            CALogin,
            StopMonitor,
            CALogout,
            SetCAIPAddress,
            GetSupervisorReport,
            ChangeLoginPassword,
            SetAbsentMessage,
            SetFwdDnd,
            SetSystemSpeedDial,
            SetTimeService,
            GetCAIPAddress,
            GetAllTenantSpeedDialRevision,
            GetSystemDataInfoCOS,
            StartConfGroupMonitor,
            StopConfGroupMonitor,
            GetConfGroupCallMode,
            GetConfGroupList,
            GetConfGroupMemberList,
            SetConfGroupFunctionList,
            GetCOSManagerSetting,
            GetCAServerDataRevision,
            GetCAServerSystemAlarm,
            GetCAServerDialModification,
            SetCAServerWebLogonSecurity,
            CAServerVerifyLogin,
            SetCAServerUserProfile,
            GetCAServerUserProfile,
            GetCAServerScheduleList,
            GetSystemDataInfoWakeUp,
            GetSystemDataInfoCallLockLog,
            GetCAServerFunctionList,
            GetSystemDataInfoRemoteLock,
            SetSystemDataInfoWakeUp,
            SetSystemDataInfoRemoteLock,
            SetSystemDataPasswordClear,
            SetSystemDataPasswordClearList,
            GetCAServerMissedCall,
            GetCAServerOtherCAServersInfo,
            SetCAServerFunctionName,
            GetCAServerFunctionName,
            SetCAServerScheduleList,
            SetCAServerFunctionList,
            GetCAServerLdapInfo,
            SetCAServerLdapInfoList,
            CAServerCOSManagerSetting,
            GetExchangeScheduleKeywordResult,
            SetExchangeScheduleKeywordResult,
            GetCAServerVMInfo,
            GetCAServerNetworkDepartment,
            GetCAServerComContactList,
            GetDoorphoneGroupList,
            GetExtensionGroupMember,
            GetExternalSensorList,
            GetFeatureList,
            GetSVMList,
            StartCAMonitor,
            GetCALoginState,
            GetAllAbsentMessage,
            GetAllFwdDnd,
            GetCAServerLicenseInfo,
            GetNetworkServerID,
            GetCAServerVersion,
            NetworkGetCAServerLicenseInfo,
            /// <summary>The chat's single-party login check (F03): the request GetCALoginStateForBasicModeChat registers.</summary>
            GetF03SpecificCALoginState = GetCALoginStateForBasicModeChat
        }

        /// <summary>
        /// Outcome the engine hands with every answer: RequestComplete for a result or a part of an answer still going on, RequestFail when the phone system refused the request, LinkResult for the reply that ends a request.
        /// </summary>
        public enum RequestCommonResult
        {
            RequestComplete,
            RequestFail,
            LinkResult,
            // Outcomes the CA tests for that the engine itself does not report.
            TIMEOUT,
            Released,
            None,
            NoNotify,
            APINotSupport
        }

        /// <summary>
        /// Who asked for a request; kept with its id and handed back with the answer.
        /// </summary>
        public enum RequestType
        {
            Normal,
            MakeCall,
            SendDTMF,
            UpdateIndividual,
            FROM_SYSTEM,
            FROM_USER,
            RQ_Outbound
        }

        /// <summary>
        /// Why the phone system refused a request.
        /// </summary>
        public enum UniversalFailureType
        {
            NotUse,
            PbxserviceNotSupported,
            COMMON_ERROR,
            NET_ERROR
        }

        /// <summary>
        /// Application logging in; the values match KXCstaAPI.CDataStrucMain.AppTitle.
        /// </summary>
        public enum AppTitle
        {
            CA,
            CA_Network
        }

        /// <summary>
        /// Outcome of a login; PBXConnected when it succeeded.
        /// </summary>
        public enum CALoginError
        {
            PBXConnected,
            ExtensionError,
            PasswordError,
            ConnectionError
        }

        /// <summary>
        /// Character set of a text sent to the phone system; the values match KXCstaAPI.CDataStrucMain.CharacterType.
        /// </summary>
        public enum CharacterType
        {
            Ascii,
            Unicode
        }

        /// <summary>
        /// Internal forward / do-not-disturb setting; the values match KXCstaAPI.CDataStrucMain.IntFwdDNDType.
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
        /// External forward / do-not-disturb setting; the values match KXCstaAPI.CDataStrucMain.ExtFwdDNDType.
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
        /// Time service mode of a tenant; the values match KXCstaAPI.CDataStrucMain.TimeServiceMode.
        /// </summary>
        public enum TimeServiceMode
        {
            Day,
            Lunch,
            Break,
            Night
        }

        /// <summary>
        /// Kind of a conference group entry; the values match KXCstaAPI.CDataStrucMain.ConfGroupType.
        /// </summary>
        public enum ConfGroupType
        {
            Group,
            Conference
        }

        /// <summary>
        /// Whether a COS manager setting request reached the phone system; the values match KXCstaAPI.CDataStrucMain.PCMCIF_COSMANAGER_RESULT.
        /// </summary>
        public enum PCMCIF_COSMANAGER_RESULT
        {
            PCMCIF_SUCCESS,
            PCMCIF_FAILURE
        }

        /// <summary>
        /// Block of 768 device numbers a line-status or agent-state buffer describes.
        /// </summary>
        public enum SegmentType
        {
            Wired1,
            Wired2,
            Wireless,
            Wired3,
            Wired4,
            Wired5,
            Wired6,
            Wired7,
            Wired8,
            Wired9,
            External,
            External2,
            User1,
            User2,
            User3,
            User4,
            User5,
            User6,
            User7,
            User8,
            Line,
            OriginalSegment
        }

        /// <summary>
        /// State of a line. The phone system reports the first four (two bits a device: 0 idle, 1 held, 2 ringing, 3 in a call); the others are states the client shows.
        /// </summary>
        public enum LineStatus
        {
            Idle,
            Hold,
            Ringing,
            Busy,
            Waiting,
            Available,
            Unavailable,
            Unknown,
            CA_Not_Defined,
            OFFHOOK,
            DND,
            Down,
            AWAKE,
            LINESTATUS_INSERVICE,
            LINESTATUS_OUTOFSERVICE,
            LINE_CALLING,
            LINE_CALLEND,
            LINE_ERROR,
            Mydn_Busy,
            None,
            /// <summary>
            /// An outside line in use (the outside-line group screen tells it from Waiting, Hold and Down).
            /// </summary>
            Active
        }

        /// <summary>
        /// CA login / presence state of an extension.
        /// </summary>
        public enum ExtensionStatus
        {
            uninit,
            login,
            logout,
            available,
            absence,
            na,
            dndbusy,
            fwdbusy,
            fwdterm,
            fwdterm_na,
            callCenter,
            specialwrapup,
            notRegistered,
            Offline,
            APPEND_NUMBER,
            ExtensionCommonUnknown,
            NoCTILogIn,
            Away,
            Break,
            Busy,
            Lunch,
            Meeting,
            NotReady,
            WrapUp
        }

        /// <summary>
        /// State of an ICD group agent; the phone system reports 0 (logged in, ready) and 1 (not ready).
        /// </summary>
        public enum AgentLoginStatus
        {
            Login,
            NotReady,
            Error,
            Logout,
            Talking,
            Invisible,
            NotInit,
            Unknown
        }

        /// <summary>
        /// State of an agent in an all-agents report (two bits an extension).
        /// </summary>
        public enum AgentState
        {
            Logout,
            Login,
            NotReady,
            WrapUp
        }

        /// <summary>
        /// Why a link ended: 0 lost, 1 safe logout.
        /// </summary>
        public enum AbortType
        {
            Abort,
            SafeLog,
            Error
        }

        /// <summary>
        /// Ringing of an incoming call: 0 normal, 1 silent.
        /// </summary>
        public enum RingMode
        {
            Normal,
            Silent,
            Error
        }

        /// <summary>
        /// State of the own end of a call.
        /// </summary>
        public enum LocalConnectionState
        {
            Idle,
            Hold,
            Busy,
            Talking,
            Receive,
            WaitingInQueue,
            ConnectionClear,
            MultipleState
        }

        /// <summary>
        /// State of a member in a conference group call.
        /// </summary>
        public enum ConfFlowStatus
        {
            NORMAL_CFSTUS,
            HOLD_CFSTUS,
            MUTE_CFSTUS,
            CF_Join,
            InActive,
            RECEPTION,
            NONRECEPTION,
            connectedMember
        }

        /// <summary>
        /// State of a conference group.
        /// </summary>
        public enum ConfGroupStatus
        {
            GS_NIL,
            Idle,
            Conference
        }

        /// <summary>
        /// How a conference group is called.
        /// </summary>
        public enum GroupCallMode
        {
            AT_Null,
            Normal,
            CONFERENCE,
            SequentialRinging
        }

        /// <summary>
        /// Whether a conference attendee belongs to the group.
        /// </summary>
        public enum ConfAttendeeMemberType
        {
            Member,
            Guest
        }

        /// <summary>
        /// What happened to a call on a device (park).
        /// </summary>
        public enum DeviceCallStatusAction
        {
            PARKED,
            UNPARKED
        }

        /// <summary>
        /// Kind of call status a device reports.
        /// </summary>
        public enum DeviceCallStatusType
        {
            PARKED
        }

        /// <summary>
        /// Kind of device a number belongs to.
        /// </summary>
        public enum DeviceIDType
        {
            Extension,
            Trunk
        }

        /// <summary>
        /// Line state of a device in a call status report.
        /// </summary>
        public enum DeviceLineStatus
        {
            Idle,
            Busy
        }

        /// <summary>
        /// Scope of a system data change.
        /// </summary>
        public enum SystemDataChangedType
        {
            System,
            Device,
            DeviceGroup
        }

        /// <summary>
        /// Device setting a system data change concerns.
        /// </summary>
        public enum DeviceDatatype
        {
            AbsentMessage,
            CallLockLog,
            DoNotDisturb,
            DoorPhoneLock,
            ExternalCallForwarding,
            ForwardDND,
            HotKey,
            InternalCallForwarding,
            RemoteLock,
            SXDPMaster,
            WakeUp
        }

        /// <summary>
        /// System setting a system data change concerns.
        /// </summary>
        public enum SystemDataType
        {
            AbsentMessage,
            AccountCartCode,
            Clock,
            ControlChannel,
            DateMode,
            DevGrp,
            ExtGrp,
            Limitation,
            PLGrp,
            PersonalizedBackground,
            PhoneBookList,
            SystemInformation,
            TANT,
            TrunkGroup,
            TrunkGroupMember,
            UserLevel
        }

        /// <summary>
        /// Phone buttons ButtonPress can press.
        /// </summary>
        public enum Buttons
        {
            Button_SoftButton0,
            Button_Retrieve
        }

        /// <summary>
        /// Where the CA keeps its data.
        /// </summary>
        public enum CAMode
        {
            CALocalMode,
            CAServerMode
        }

        /// <summary>
        /// Kind of a contact.
        /// </summary>
        public enum ContactType
        {
            PersonalContact
        }

        /// <summary>
        /// State of a location (network device).
        /// </summary>
        public enum LocationStatus
        {
            LOCATIONSTATUS_LOGIN
        }

        /// <summary>
        /// Model of the phone system.
        /// </summary>
        public enum PBXType
        {
            ntvstSV3000_1536,
            ntvstSV7000_1536,
            ntvstSV9500_1536,
            ntvstSV7000SAT_1536,
            OAISvr,
            NEServer,
            Aastra800S,
            AvayaExplicitPark,
            ELDERIX_CX_3_LS,
            ELDERIX_CX_3_SE,
            ELDERIX_IBCTX_3_SE,
            ELDERIX_IBCTX_3_LS,
            KX_TDA30,
            KX_TDA100,
            KX_TDA200,
            OTHERPBX,
            S300,
            S500,
            S100,
            S700,
            PBX_GXW_IPLink,
            PBX_GXW_GX150,
            PBX_GXW_IPLink_MPR41,
            PBX_GXW_K2,
            ALCATEL_URD4_TYPE,
            ALCATEL_URD8_TYPE,
            ALCATEL_URD16_TYPE,
            NEC_NEAX2400_IMX2,
            NS700,
            NS700_v2,
            Hybrid_IPPBX,
            OMNI3XX,
            OMNI4XX,
            OMNI5XX,
            OMNI5XX_VIRTUAL,
            AvayaDefinity,
            AvayaIPOffice,
            LorvolinTDA,
            LorvolinNS,
            _UCMBasic,
            _UCMEssential,
            _UCMPro,
            _UCMTenantEnabledPro,
            SML300,
            SML7000,
            SMLHybrid,
            NSV6000,
            NSV1000MN2,
            NSV1000MN,
            NSV1000MA,
            CUCM7,
            CUCM8,
            CUCM9
        }

        /// <summary>
        /// Kind of port (phone) an extension uses.
        /// </summary>
        public enum PortType
        {
            CO,
            SIP_CO,
            UT,
            SIP_UT,
            eCSTA,
            Avaya_CIDOnly,
            Avaya_JTAPI,
            Avaya,
            VIRTUAL,
            COMTAPI,
            Yealink,
            ma_Avaya,
            ComSerial,
            CO_USER,
            DESK_VPHONE,
            HOTDESK_ELOGIN,
            CIC,
            AdHoc,
            Data,
            Cordless,
            ResideOnHybrid1DSS,
            ResideOnHybrid2DSS,
            OPX,
            SIP,
            UCS,
            IC_SLT,
            Unknown,
            UTPhone,
            UTPhoneH,
            Ansible,
            WEBPORT,
            NorthernNT,
            ShortTel_UCP,
            ShortTel_USB,
            NodalPlm,
            MobileNodalPlm,
            BOSS,
            SECRETARY,
            SEC_WITHOUTLIST,
            NONE,
            MiVO_Voice,
            MiVO_Voice_CA,
            monkey_pana_app_min_port,
            monkey_pana_app_max_port,
            SPECIALIZED,
            MODULAR_LINE,
            ETHERNET_LINE,
            DPNSSPORT
        }

        /// <summary>
        /// Fields every request answer carries.
        /// </summary>
        public class CommonReturn
        {
            public RequestCommonResult reqResult;
            public int ascId;
            public int reqId;
            public UniversalFailureType FailureType;
        }

        /// <summary>
        /// A point in time as the phone system reports it.
        /// </summary>
        public class CATimeInfo
        {
            public int year;
            public int month;
            public int day;
            public int hour;
            public int minute;
            public int second;
            public int millisec;
            public int mindiff;
            public bool utc;
        }

        /// <summary>
        /// One entry of a conference group function list.
        /// </summary>
        public class ConfGroupFunction
        {
            public ConfGroupType GroupType;
            public int GroupNo;
            public string GroupName;
            public int LocationNo;
            public string DialingNumber;
        }
    }
}
