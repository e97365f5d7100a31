// Stand-in phone system (stands in for the PBX and its CA-server side): the answer to each request of the
// KXCstaAPI library, built from its own classes. A Get is answered with its linked reply (an empty list when there is
// nothing), a request with a result of its own kind gets that result, any other request the plain acknowledgement
// (resultType_SetPacketPriority) or, when refused, resultType_EventNotify with a UniversalFailure.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using KXCstaAPI;

namespace PhoneSystem
{
    partial class Pbx
    {
        // ClientEngine's values carried as ints (CALoginError, ExtensionStatus, AgentLoginStatus).
        const int LoginOk = 0, LoginExtensionError = 1, LoginPasswordError = 2;
        const int CaLogin = 1, CaLogout = 2;
        const int AgentLogin = 0, AgentNotReady = 1, AgentLogout = 3;

        /// <summary>Objects the CA server keeps per extension (profile, function list, schedules, LDAP, keywords).</summary>
        readonly Dictionary<string, object> m_Stored = new Dictionary<string, object>();
        readonly Dictionary<int, int> m_TimeService = new Dictionary<int, int>();
        int m_SpeedDialRevision = 0;

        /// <summary>The speed dials' revision: the data's, raised by each change a client makes.</summary>
        int SpeedDialRevision
        {
            get { return Data.Revision + m_SpeedDialRevision; }
        }

        void Handle(Session s, string fn, int req, Args a)
        {
            Log(s + " " + fn + " [" + req + "] " + a);
            switch (fn)
            {
                #region Login and monitor
                case "CALogin":
                    Login(s, req, a.S(0), a.S(1), 1);
                    break;
                case "CAServerLogin":
                    s.CAServer = true;
                    Login(s, req, a.S(0), a.S(1), a.I(8));
                    break;
                case "CAServerVerifyLogin":
                    Ack(s, req);
                    break;
                case "CALogout":
                    Ack(s, req);
                    // Logging out of another CA server of the network leaves this server's login.
                    if (NetworkData(a.I(0)) == null)
                        Logout(s);
                    break;
                case "CAAbort":
                    Logout(s);
                    break;
                case "ChangeLoginPassword":
                    {
                        var ext = Extension(a.S(0));
                        if (ext == null || ext["password"] != a.S(1))
                            Fail(s, req, 1);
                        else
                        {
                            ext["password"] = a.S(2);
                            Ack(s, req);
                        }
                        break;
                    }
                case "GetCALoginState":
                    {
                        var reply = new GetCALoginStateResult();
                        foreach (var ext in Data.Section("ExtensionGroupMember").Where(r => a.S(0) == "" || r["deviceNumber"] == a.S(0)))
                            reply.listCALoginState.Add(new CALoginState { extNumber = ext["deviceNumber"], caType = SessionsOf(ext["deviceNumber"]).Any() ? CaLogin : CaLogout });
                        s.Reply(req, ReplyType.replyType_GetCALoginState, reply);
                        break;
                    }
                case "StartCAMonitor":
                case "StartMonitor":
                    if (!IsExtension(a.S(0)))
                    {
                        Fail(s, req);
                        break;
                    }
                    s.Monitored.Add(a.S(0));
                    Ack(s, req);
                    SendLineStatus(s);
                    break;
                case "StopMonitor":
                    s.Monitored.Clear();
                    Ack(s, req);
                    break;
                case "SetCAIPAddress":
                    Data.Put("GetCAIPAddressResult", "targetCallNo", a.S(0), null, "ipAddress", a.S(1), "port", a.I(2).ToString());
                    Ack(s, req);
                    break;
                case "GetCAIPAddress":
                    {
                        var row = Data.Find("GetCAIPAddressResult", "targetCallNo", a.S(0));
                        if (row == null || !SessionsOf(a.S(0)).Any())
                            Fail(s, req);
                        else
                            s.Result(req, ResultType.resultType_GetCAIPAddress, PbxData.Fill<GetCAIPAddressResult>(row));
                        break;
                    }
                case "SendChatDataReq":
                    {
                        var peers = SessionsOf(a.S(1)).ToList();
                        if (peers.Count == 0)
                        {
                            Fail(s, req);
                            break;
                        }
                        Ack(s, req);
                        var chat = new SendChatDataReqEvent { srcExtNumber = a.S(0), dstExtNumber = a.S(1), kind = a.I(2), len = a.I(3), data = a.O<byte[]>(4) };
                        foreach (Session peer in peers)
                            peer.Event(EventType.eventType_SendChatDataReqEvent, chat);
                        break;
                    }
                case "SetExtraTimeOut":
                case "CancelSetConfGroupFunctionList":
                case "SentLoginCompleteGenericEvent":
                case "CAServerMissedCallDelReq":
                    break;
                #endregion

                #region Call control
                case "MakeCall":
                case "SetMakeCall":
                    {
                        string origin = a.S(0), dest = fn == "MakeCall" ? a.S(1) : a.S(2);
                        if (!IsExtension(origin) || dest == "")
                        {
                            Fail(s, req);
                            break;
                        }
                        string error;
                        Call call = DialConference(origin, dest, out error) ?? (error == null ? Calls.Make(origin, dest, true) : null);
                        if (call == null)
                        {
                            Done(s, req, error);
                            break;
                        }
                        s.Result(req, ResultType.resultType_MakeCall, new CallIDResult { callID = call.Id, deviceNumber = origin });
                        break;
                    }
                case "AnswerCall":
                    Done(s, req, Calls.Answer(a.S(0), CallOf(a.S(1), a.S(0), ConnState.Alerting)));
                    break;
                case "ClearConnection":
                    Done(s, req, Calls.Clear(a.S(0), CallOf(a.S(2), a.S(0), null)));
                    break;
                case "HoldCall":
                    {
                        string error = Calls.Hold(a.S(0), CallOf(a.S(1), a.S(0), ConnState.Connected));
                        Done(s, req, error);
                        // The holding phone is left off-hook with dial tone, a new call the client may clear or dial on.
                        if (error == null)
                            Calls.OffHook(a.S(0));
                        break;
                    }
                case "RetrieveCall":
                    Done(s, req, Calls.Retrieve(a.S(0), CallOf(a.S(1), a.S(0), ConnState.Held)));
                    break;
                case "PrepareTransfer":
                case "PrepareConference":
                    {
                        string error = Calls.Hold(a.S(0), CallOf(a.S(1), a.S(0), ConnState.Connected), true);
                        if (error != null)
                        {
                            Done(s, req, error);
                            break;
                        }
                        // Without a number the phone is left off-hook with dial tone; the number follows by DialDigits.
                        Call consult = a.S(2) == "" ? Calls.OffHook(a.S(0)) : Calls.Make(a.S(0), a.S(2), true);
                        s.Result(req, fn == "PrepareTransfer" ? ResultType.resultType_PrepareTransfer : ResultType.resultType_PrepareConference,
                            new CallIDResult { callID = consult.Id, deviceNumber = a.S(2) });
                        break;
                    }
                case "TransferCall":
                case "ConferenceCall":
                    {
                        Call joined;
                        string error = fn == "TransferCall"
                            ? Calls.Transfer(a.S(0), Calls.Find(a.S(1)), Calls.Find(a.S(3)), out joined)
                            : Calls.Conference(a.S(0), Calls.Find(a.S(1)), Calls.Find(a.S(3)), out joined);
                        if (error != null)
                            Done(s, req, error);
                        else
                            s.Result(req, fn == "TransferCall" ? ResultType.resultType_TransferCall : ResultType.resultType_ConferenceCall, new CallIDResult { callID = joined.Id });
                        break;
                    }
                case "SplitCall":
                    {
                        Call held = Calls.Find(a.S(1)), active = Calls.Find(a.S(3));
                        // The call left is held for consultation, as the one it swaps with was: the parties can be swapped back.
                        string error = Calls.Hold(a.S(2), active, true) ?? Calls.Retrieve(a.S(0), held);
                        Done(s, req, error);
                        break;
                    }
                case "TransferToVM":
                    {
                        Call call = CallOf(a.S(1), a.S(0), null);
                        string error = Calls.Divert(a.S(0), call, a.S(2), ConnState.Connected, "EC_DIVERTED");
                        if (error != null)
                            Done(s, req, error);
                        else
                            s.Result(req, ResultType.resultType_TransferToVM, new CallIDResult { callID = call.Id, deviceNumber = a.S(2) });
                        break;
                    }
                case "ParkCall":
                    Done(s, req, Calls.Divert(a.S(0), CallOf(a.S(1), a.S(0), null), ParkDevice(a.I(2)), ConnState.Held, "Park"));
                    break;
                case "ParkRetrieve":
                    {
                        string park = ParkDevice(a.I(0));
                        Done(s, req, Calls.Divert(park, Calls.Find(a.S(1)) ?? Calls.FindOf(park), a.S(2), ConnState.Connected, "Park"));
                        break;
                    }
                case "CallPickup":
                    Done(s, req, Calls.Divert(a.S(0), CallOf(a.S(1), a.S(0), ConnState.Alerting), a.S(2), ConnState.Connected, "EC_CALL_PICKUP"));
                    break;
                case "RedirectCall":
                    Done(s, req, Calls.Divert(a.S(0), CallOf(a.S(3), a.S(0), ConnState.Alerting), a.S(1), ConnState.Alerting, "EC_DIVERTED"));
                    break;
                case "DialDigits" when Calls.DialOut(a.S(0), Calls.Find(a.S(1)), a.S(2)) == null:
                    Ack(s, req);
                    break;
                case "DialDigits":
                case "SendDTMF":
                    // The far party hears the digits: they are shown on the stand-in's console.
                    Log("dtmf " + a.S(0) + " call " + (fn == "SendDTMF" ? a.S(2) : a.S(1)) + ": " + (fn == "SendDTMF" ? a.S(3) : a.S(2)));
                    Ack(s, req);
                    break;
                case "CallBack" when SetCallBack(a.S(0), CallOf(a.S(1), a.S(0), null)) != null:
                    Fail(s, req);
                    break;
                case "CallBack":
                    s.Result(req, ResultType.resultType_EstablishCallBack, new CallIDResult { callID = a.S(1) });
                    break;
                case "ListenIn":
                case "BusyOverride":
                case "TakeOver":
                    {
                        Call call = Calls.FindOf(a.S(2), ConnState.Connected);
                        if (call == null)
                        {
                            Fail(s, req);
                            break;
                        }
                        call.Conns.Add(new Conn { Device = a.S(0), State = ConnState.Connected });
                        Calls.Report("Established", call, a.S(0));
                        s.Result(req, fn == "ListenIn" ? ResultType.resultType_SupervisionCall : fn == "BusyOverride" ? ResultType.resultType_BargeIn : ResultType.resultType_TakeOver,
                            new CallIDResult { callID = call.Id, deviceNumber = a.S(2) });
                        break;
                    }
                case "LeaveMessageWaiting":
                    {
                        Call call = CallOf(a.S(1), a.S(0), null);
                        string target = call == null ? null : call.Others(a.S(0)).FirstOrDefault(IsExtension);
                        if (target == null)
                        {
                            Fail(s, req);
                            break;
                        }
                        s.Result(req, ResultType.resultType_SetMessageWaiting, new SetMessageWaitingResult { targetCallNo = target });
                        SetMessageWaiting(target, a.S(0), true);
                        break;
                    }
                case "DeleteMessageWaiting":
                    Ack(s, req);
                    SetMessageWaiting(a.S(1), a.S(0), false);
                    break;
                case "GetCallInfo":
                    {
                        var reply = new GetCallInfoResult();
                        foreach (Call call in Calls.All.Where(c => c.Of(a.S(0)) != null))
                            reply.listCallInfo.Add(new CallInfo { CallID = call.Id, deviceCallNo = a.S(0), localCallState = LocalState(call.Of(a.S(0))) });
                        s.Reply(req, ReplyType.replyType_GetCallInfo, reply);
                        break;
                    }
                case "CallWaiting":
                case "DNDOverride":
                    // The busy (call waiting) or do-not-disturb (override) extension rings after all.
                    Done(s, req, Calls.Ring(a.S(0), CallOf(a.S(1), a.S(0), null)));
                    break;
                case "TwoWayRec":
                    Done(s, req, TwoWayRec(a.S(0), CallOf(a.S(1), a.S(0), null), a.S(2)));
                    break;
                case "CallBackInvoke":
                case "SendFlash":
                case "DoorOpen":
                case "TollChange":
                case "ButtonPress":
                    Ack(s, req);
                    break;
                #endregion

                #region Lists
                case "GetFeatureList": ReplyList<GetFeatureListResult>(s, req, ReplyType.replyType_GetFeatureList); break;
                case "GetTrunkGroupList": ReplyList<GetTrunkGroupListResult>(s, req, ReplyType.replyType_GetTrunkGroupList); break;
                case "GetTrunkGroupMember": ReplyList<GetTrunkGroupMemberResult>(s, req, ReplyType.replyType_GetTrunkGroupMember, a.I(0) < 0 ? null : "trunkGroupNo", a.I(0)); break;
                case "GetExtensionGroupList": ReplyList<GetExtensionGroupListResult>(s, req, ReplyType.replyType_GetExtensionGroupList); break;
                case "GetExtensionGroupMember": ReplyList<GetExtensionGroupMemberResult>(s, req, ReplyType.replyType_GetExtensionGroupMember, a.I(0) < 0 ? null : "extGroupNo", a.I(0)); break;
                case "GetIncomingGroupList": ReplyList<GetIncomingGroupListResult>(s, req, ReplyType.replyType_GetIncomingGroupList); break;
                case "GetIncomingGroupMember": ReplyList<GetIncomingGroupMemberResult>(s, req, ReplyType.replyType_GetIncomingGroupMember, "groupDeviceNumber", Data.Find("IncomingGroupList", "groupDeviceNumber", a.S(0))?["extNumber"]); break;
                case "GetVMGroupList": ReplyList<GetVMGroupListResult>(s, req, ReplyType.replyType_GetVMGroupList); break;
                case "GetVMGroupMember": ReplyList<GetVMGroupMemberResult>(s, req, ReplyType.replyType_GetVMGroupMember, "grpDiallingNumber", a.S(0)); break;
                case "GetUMGroupList": ReplyList<GetUMGroupListResult>(s, req, ReplyType.replyType_GetUMGroupList); break;
                case "GetUMGroupMember": ReplyList<GetUMGroupMemberResult>(s, req, ReplyType.replyType_GetUMGroupMember, "grpDiallingNumber", a.S(0)); break;
                case "GetBroadcastGroupList": ReplyList<GetBroadcastGroupListResult>(s, req, ReplyType.replyType_GetBroadcastGroupList); break;
                case "GetBroadcastGroupMember": ReplyList<GetBroadcastGroupMemberResult>(s, req, ReplyType.replyType_GetBroadcastGroupMember, "groupNo", a.I(0)); break;
                case "GetDoorphoneList": ReplyList<GetDoorphoneListResult>(s, req, ReplyType.replyType_GetDoorphoneList); break;
                case "GetExternalSensorList": ReplyList<GetExternalSensorListResult>(s, req, ReplyType.replyType_GetExternalSensorList); break;
                case "GetSVMList": ReplyList<GetSVMListResult>(s, req, ReplyType.replyType_GetSVMList); break;
                case "GetPagingGroup": ReplyList<GetPagingGroupResult>(s, req, ReplyType.replyType_getPagingGroup); break;
                case "GetExternalPager": ReplyList<GetExternalPagerResult>(s, req, ReplyType.replyType_getExternalPager); break;
                case "GetParkDevice": ReplyList<GetParkDeviceResult>(s, req, ReplyType.replyType_GetPackDevice); break;
                case "GetNetworkInterfaceDeviceList": ReplyList<GetNetworkInterfaceDeviceListResult>(s, req, ReplyType.replyType_GetNetworkInterfaceDeviceList); break;
                case "GetSystemDataInfoCOSSetting": ReplyList<GetCOSSettingListResult>(s, req, ReplyType.replyType_GetCOSSettingList); break;
                case "GetSystemDataInfoCentralizedVM": ReplyList<GetCentralizedVMListResult>(s, req, ReplyType.replyType_GetCentralizedVM); break;
                case "GetConfGroupReq": ReplyList<GetConfGroupListResult>(s, req, ReplyType.replyType_GetConfGroupList, a.I(0) <= 0 ? null : "GroupNo", a.I(0)); break;
                case "GetConfGroupMembersReq": ReplyList<GetConfGroupMemberListResult>(s, req, ReplyType.replyType_GetConfGroupMemberList, "GroupNo", a.I(0)); break;
                case "GetConfGroupAttendeesReq": s.Reply(req, ReplyType.replyType_GetConfGroupAttendeeList, Attendees(a.I(0))); break;
                case "GetSystemSpeedDial":
                case "GetSystemSpeedDialWithTenantNo":
                    {
                        int start = a.I(0), count = a.I(1);
                        string tenant = fn == "GetSystemSpeedDial" ? "1" : a.I(2).ToString();
                        var reply = new GetSystemSpeedDialResult();
                        reply.listSystemSpeedDial.AddRange(Data.Rows<SystemSpeedDial>(null, "tenant", tenant)
                            .Where(d => d.serialNumber >= start && d.serialNumber < start + count).OrderBy(d => d.serialNumber));
                        s.Reply(req, ReplyType.replyType_GetSystemSpeedDial, reply);
                        break;
                    }
                case "GetMessageWaiting":
                    {
                        var reply = new GetMessageWaitingResult();
                        reply.listMessageWaiting.AddRange(Data.Rows<MessageWaiting>(null, "extension", a.S(0)));
                        s.Reply(req, ReplyType.replyType_GetMessageWaiting, reply);
                        break;
                    }
                case "GetExtDevData":
                    {
                        var ext = Extension(a.S(0));
                        if (ext == null)
                        {
                            Fail(s, req);
                            break;
                        }
                        var group = Data.Find("ExtensionGroupList", "extGroupNo", ext["extGroupNo"]);
                        var reply = new GetExtDevDataResult { absentMessage = AbsentOf(a.S(0)).absentMessage, ExtensionGroup = group == null ? "" : group["extGroupName"], FwdDnd = FwdDndOf(a.S(0)),
                            PhoneProperty = Data.Rows<PhoneProperty>().FirstOrDefault() ?? new PhoneProperty() };
                        reply.listAssocIncomGroup.AddRange(IcdGroupsOf(a.S(0)).Select(g => new AssocIncomGroup { assocIncomGroup = g }));
                        reply.listMessageWaiting.AddRange(Data.Rows<MessageWaiting>(null, "extension", a.S(0)));
                        s.Reply(req, ReplyType.replyType_GetExtDevData, reply);
                        break;
                    }
                #endregion

                #region PBX data
                case "GetSystemID":
                    s.Reply(req, ReplyType.replyType_GetSystemID, new GetSystemIDResult { systemID = Data.Value("System", "systemId", "1") });
                    break;
                case "GetSystemInformation":
                    {
                        DateTime now = DateTime.Now;
                        var reply = new GetSystemInformationResult { pbxType = Data.IntValue("System", "pbxType"), softwareVersion = Data.Value("System", "softwareVersion"), ctiVersion = Data.Value("System", "softwareVersion") };
                        // One revision for each list kind the client keeps (feature list ... broadcast members; 11 the system speed dials).
                        reply.revision.AddRange(Enumerable.Repeat(Data.Revision, 14));
                        reply.revision[11] = SpeedDialRevision;
                        reply.timeInfo = new TimeInfo { year = now.Year, month = now.Month, day = now.Day, hour = now.Hour, minute = now.Minute, second = now.Second };
                        s.Reply(req, ReplyType.replyType_GetSystemInformation, reply);
                        break;
                    }
                case "GetTimeService":
                    {
                        int mode;
                        m_TimeService.TryGetValue(a.I(0), out mode);
                        // The request is accepted first (the client's acquisition goes on from the acceptance), then answered.
                        Ack(s, req);
                        s.Reply(req, ReplyType.replyType_GetTimeService, new GetTimeServiceResult { tenantNo = a.I(0), mode = (KXCstaAPI.CDataStrucMain.TimeServiceMode)mode });
                        break;
                    }
                case "SetTimeService":
                    m_TimeService[a.I(0)] = a.I(1);
                    Ack(s, req);
                    break;
                case "GetSystemDataInfoPBXNumber":
                    s.Reply(req, ReplyType.replyType_GetPbxNumber, new GetPBXNumberResult { pbxNumber = Data.Value("System", "pbxNumber", "1") });
                    break;
                case "GetSystemDataInfoCOS":
                    {
                        var ext = Extension(a.S(0));
                        int cos;
                        int.TryParse(ext == null ? "" : ext["cos"], out cos);
                        s.Reply(req, ReplyType.replyType_GetSystemDataInfoCOS, new GetSystemDataInfoCOSResult { iCOSLevel = cos });
                        break;
                    }
                case "GetAllSxdpMaster":
                    s.Reply(req, ReplyType.replyType_GetAllSxdpMaster, new GetAllSxdpMasterResult());
                    break;
                case "GetSystemDataInfoSxdpMaster":
                    s.Reply(req, ReplyType.replyType_GetSystemDataSxdpMaster, new GetSystemDataSxdpMasterResult { extNumber = a.S(0) });
                    break;
                case "GetDeviceLocation":
                    s.Reply(req, ReplyType.replyType_GetDeviceLocation, new GetDeviceLocationResult { extensionNo = a.S(0), locationID = 1 });
                    break;
                case "GetAllTenantSpeedDialRevision":
                    {
                        var result = new GetAllTSDMultiResult();
                        result.revision.AddRange(Enumerable.Repeat(SpeedDialRevision, 8));
                        s.Result(req, ResultType.resultType_GetAllTSDMulti, result);
                        break;
                    }
                case "GetCOSInfo":
                case "GetCOSManagerSetting":
                    s.Result(req, ResultType.resultType_SetCAServerCOSManagerSetting, new GetCOSResult { cosEnabled = true, cosSettingID = fn == "GetCOSInfo" ? a.I(0) : a.I(3) });
                    break;
                #endregion

                #region Station settings
                case "GetAbsentMessage":
                    s.Reply(req, ReplyType.replyType_GetAbsentMessage, AbsentOf(a.S(0)));
                    break;
                case "SetAbsentMessage":
                    {
                        var absent = new GetAbsentMessageResult { extNumber = a.S(0), absentMessage = a.S(2), umPresenceNo = a.I(3) };
                        Data.Put("GetAbsentMessageResult", "extNumber", absent.extNumber, absent);
                        Ack(s, req);
                        var e = new AbsentMessageEvent { extNumber = absent.extNumber, absentMessage = absent.absentMessage, umPresenceNo = absent.umPresenceNo };
                        foreach (Session other in Sessions.Where(o => o.Ext != null))
                            other.Event(EventType.eventType_AbsentMessageEvent, e);
                        break;
                    }
                case "GetAllAbsentMessage":
                    {
                        var reply = new GetAbsentMessageListResult();
                        reply.AbsentMsgList.AddRange(Data.Rows<GetAbsentMessageResult>());
                        s.Reply(req, ReplyType.replyType_GetAllAbsentMessage, reply);
                        break;
                    }
                case "GetFwdDnd":
                    s.Reply(req, ReplyType.replyType_GetForwardDN, FwdDndOf(a.S(0)));
                    break;
                case "SetFwdDnd":
                    Data.Put("GetFwdDndResult", "extNumber", a.S(0), null, "intType", a.I(1).ToString(), "intFwdDiallingNo", a.S(2), "intFwdStatus", a.B(3).ToString(),
                        "extType", a.I(4).ToString(), "extFwdDiallingNo", a.S(5), "extFwdStatus", a.B(6).ToString());
                    Ack(s, req);
                    // The monitoring clients hear that the extension's forward / DND changed (device data 5, ForwardDND) and read it again.
                    foreach (Session other in Sessions.Where(o => o.Ext != null))
                        other.Event(EventType.eventType_SystemDataChangedEvent, new SystemDataChangedEvent { changedType = 1, deviceData = 5, dialingNumber = a.S(0), asscID = other.AscId });
                    break;
                case "GetAllFwdDND":
                    {
                        var reply = new GetFwdDNDListResult();
                        reply.FwdDNDList.AddRange(Data.Rows<GetFwdDndResult>());
                        s.Reply(req, ReplyType.replyType_GetAllFwdDnd, reply);
                        break;
                    }
                case "SetSystemSpeedDial":
                    Data.Put("SystemSpeedDial", "serialNumber", a.I(1).ToString(), null, "tenant", "1", "registeredDigits", a.S(2), "speedDialName", a.S(4));
                    m_SpeedDialRevision++;
                    Ack(s, req);
                    break;
                case "GetSystemDataInfoWakeup":
                    s.Reply(req, ReplyType.replyType_GetSystemDataInfoWakeUp, RowOf<GetSystemDataInfoWakeUp>(a.S(0)));
                    break;
                case "SetSystemDataInfoWakeUp":
                    Data.Put("GetSystemDataInfoWakeUp", "extNumber", a.S(0), a.O<GetSystemDataInfoWakeUp>(1));
                    Ack(s, req);
                    // As for a forward: the monitoring clients hear of the change (device data 10, WakeUp) and read it again.
                    foreach (Session other in Sessions.Where(o => o.Ext != null))
                        other.Event(EventType.eventType_SystemDataChangedEvent, new SystemDataChangedEvent { changedType = 1, deviceData = 10, dialingNumber = a.S(0), asscID = other.AscId });
                    break;
                case "GetAllWakeup":
                    {
                        var reply = new GetWakeUpListResult();
                        reply.WakeUpList.AddRange(Data.Rows<GetSystemDataInfoWakeUp>());
                        s.Reply(req, ReplyType.replyType_GetAllWakeup, reply);
                        break;
                    }
                case "GetSystemDataInfoCallLockLog":
                    s.Reply(req, ReplyType.replyType_GetSystemDataInfoCallLockLog, RowOf<GetSystemDataInfoCallLockLog>(a.S(0), "iLock", "1"));
                    break;
                case "GetAllCallLockLog":
                    {
                        var reply = new GetCallLogLockListResult();
                        reply.CallLogLockList.AddRange(Data.Rows<GetSystemDataInfoCallLockLog>());
                        s.Reply(req, ReplyType.replyType_GetAllCallLockLog, reply);
                        break;
                    }
                case "GetSystemDataInfoRemoteLock":
                    s.Reply(req, ReplyType.replyType_GetSystemDataInfoRemoteLock, RowOf<GetSystemDataInfoRemoteLock>(a.S(0), "iLock", "1"));
                    break;
                case "SetSystemDataInfoRemoteLock":
                    Data.Put("GetSystemDataInfoRemoteLock", "extNumber", a.S(0), null, "iLock", a.I(1).ToString());
                    Ack(s, req);
                    // Device data 8, RemoteLock.
                    foreach (Session other in Sessions.Where(o => o.Ext != null))
                        other.Event(EventType.eventType_SystemDataChangedEvent, new SystemDataChangedEvent { changedType = 1, deviceData = 8, dialingNumber = a.S(0), asscID = other.AscId });
                    break;
                case "GetAllRemoteLock":
                    {
                        var reply = new GetRemoteLockListResult();
                        reply.RemoteLockList.AddRange(Data.Rows<GetSystemDataInfoRemoteLock>());
                        s.Reply(req, ReplyType.replyType_GetAllRemoteLock, reply);
                        break;
                    }
                case "SetSystemDataPasswordClear":
                case "SetSystemDataPasswordClearList":
                    Ack(s, req);
                    break;
                #endregion

                #region ICD groups
                case "GetCAEnabledICDGroupList":
                    {
                        var result = new GetCAEnabledICDGroupListResult();
                        result.enableICDGroupList.AddRange(IcdGroupsOf(a.S(0)));
                        s.Result(req, ResultType.resultType_GetCAEnabledICDGroupList, result);
                        break;
                    }
                case "GetAgentLoginStatus":
                    {
                        var reply = new GetAgentLoginStatusResult();
                        foreach (string group in IcdGroupsOf(a.S(0)))
                            reply.listAgentLoginStatus.Add(new AgentLoginStatus { icdGroupDialNumber = group, status = AgentStateOf(a.S(0), group) });
                        s.Reply(req, ReplyType.replyType_GetICDGroupStatus, reply);
                        break;
                    }
                case "GetICDGroupLoginLogoutState":
                    {
                        var reply = new GetICDGroupLoginLogoutStateResult();
                        foreach (string ext in IcdMembersOf(a.S(0)))
                            reply.listICDGroupLoginLogoutState.Add(new ICDGroupLoginLogoutState { extNumber = ext, loginState = AgentStateOf(ext, a.S(0)) == AgentLogout ? 0 : 1 });
                        s.Reply(req, ReplyType.replyType_GetICDGroupLoginLogout, reply);
                        break;
                    }
                case "ICDGroupLogin":
                case "ICDGroupLogout":
                case "SetWrapUp":
                case "CancelWrapUp":
                    if (!IcdMembersOf(a.S(1)).Contains(a.S(0)))
                    {
                        Fail(s, req);
                        break;
                    }
                    Ack(s, req);
                    SetAgentState(a.S(0), a.S(1), fn == "ICDGroupLogout" ? AgentLogout : fn == "SetWrapUp" ? AgentNotReady : AgentLogin);
                    if (fn == "SetWrapUp" || fn == "CancelWrapUp")
                        SendAllAgentStates(a.S(0), fn == "SetWrapUp");
                    break;
                case "StartMonitorICDGroup":
                    s.MonitoredGroups.Add(a.S(0));
                    Ack(s, req);
                    SendIcdMonitor(a.S(0));
                    break;
                case "StopMonitorICDGroup":
                    s.MonitoredGroups.Remove(a.S(0));
                    Ack(s, req);
                    break;
                case "ResetReportICDGroup":
                    // The counts start anew; the report itself is sent when asked (GetSupervisorReport).
                    Ack(s, req);
                    m_Icd[a.S(0)] = new IcdGroup(Icd(a.S(0)).Queue);
                    break;
                case "GetSupervisorReport":
                    // The request is accepted; the report itself follows as the group's report event.
                    s.Result(req, ResultType.resultType_GetSystemDataChgInfoGetSupervisoyRpt, null);
                    SendIcdReport(s, a.S(0));
                    break;
                #endregion

                #region Conference groups
                case "GetConfGroupCallModeReq":
                    s.Result(req, ResultType.resultType_GetConfGroupCallMode, new GetConfGroupCallModeResult());
                    break;
                case "StartConfGroupMonitorReq":
                case "StopConfGroupMonitorReq":
                    s.ConfMonitor = fn == "StartConfGroupMonitorReq";
                    Ack(s, req);
                    break;
                case "SetConfGroupFunctionList":
                    SetConfGroupMembers(s, req, a.O<List<ConfGroupFunction>>(1) ?? new List<ConfGroupFunction>());
                    break;
                case "SetConfGroupFlowStatus":
                    SetConfFlow(s, req, a.I(0), a.S(1), a.I(2));
                    break;
                #endregion

                #region CA server
                case "GetCAServerComContactList": ReplyList<GetCAServerCommContactListResult>(s, req, ReplyType.replyType_GetCAServerComContactList); break;
                case "GetCAServerFunctionName": ReplyList<GetCAServerFunctionNameResult>(s, req, ReplyType.replyType_GetCAServerFunctionName); break;
                case "GetCAServerVMInfo": ReplyList<GetCAServerVMInfoResult>(s, req, ReplyType.replyType_GetCAServerVMInfo); break;
                case "GetCAServerNetworkDept": ReplyList<GetCAServerNwtDepartmentResult>(s, req, ReplyType.replyType_GetCAServerNetworkDepartment); break;
                case "GetCAServerOtherCAServersInfo": ReplyList<GetCAServerOtherCAServersInfoResult>(s, req, ReplyType.replyType_GetCAServerOtherCAServersInfo); break;
                case "GetCAServerMissedCall": ReplyList<GetCAServerMissedCallResult>(s, req, ReplyType.replyType_GetCAServerMissedCall, "extension", a.S(0)); break;
                case "GetCAServerDialModification":
                    {
                        var reply = new GetCAServerDialModResult();
                        reply.DialMod.dialModTable.AddRange(Data.Rows<StDialModTable>());
                        s.Reply(req, ReplyType.replyType_GetCAServerDialModification, reply);
                        break;
                    }
                case "SetCAServerFunctionName":
                    if (Data.Find("ServerFunctionName", "functionName", a.S(1)) == null)
                        Data.Put("ServerFunctionName", "functionName", a.S(1), null, "Location", a.I(2).ToString());
                    Ack(s, req);
                    break;
                case "GetCAServerFunctionList":
                    s.Reply(req, ReplyType.replyType_GetCAServerFunctionList, Stored(a.S(0), () => new GetCAServerFunctionListResult()));
                    break;
                case "SetCAServerFunctionList":
                    {
                        var list = new GetCAServerFunctionListResult();
                        list.functionList.AddRange(a.O<List<CAFunction>>(1) ?? new List<CAFunction>());
                        Store(a.S(0), list);
                        Ack(s, req);
                        break;
                    }
                case "GetCAServerScheduleList":
                    s.Reply(req, ReplyType.replyType_GetCAServerScheduleList, Stored(a.S(0), () => new GetCAServerScheduleListResult()));
                    break;
                case "SetCAServerScheduleList":
                    {
                        var list = new GetCAServerScheduleListResult { blendFunction = a.B(2), endFunctionName = a.S(3) };
                        list.ScheduleList.AddRange(a.O<List<ServerScheduleList>>(1) ?? new List<ServerScheduleList>());
                        Store(a.S(0), list);
                        Ack(s, req);
                        break;
                    }
                case "getCAServerLdapInfo":
                    s.Reply(req, ReplyType.replyType_GetCAServerLDAPInfo, Stored(a.S(0), () => new LdapInfoListResult()));
                    break;
                case "setCAServerLdapInfoList":
                    {
                        var list = new LdapInfoListResult();
                        list.ldapInfoList.AddRange(a.O<List<LdapInfo>>(1) ?? new List<LdapInfo>());
                        Store(a.S(0), list);
                        Ack(s, req);
                        break;
                    }
                case "GetExchangeScheduleKeywordResult":
                    s.Reply(req, ReplyType.replyType_GetCAServerCombineSchedule, Stored(a.S(0), () => new GetExchangeScheduleKeywordListResult()));
                    break;
                case "SetExchangeScheduleKeyword":
                    {
                        var list = new GetExchangeScheduleKeywordListResult();
                        list.listScheduleKeyword.AddRange(a.O<List<SetExchangeScheduleKeyword>>(1) ?? new List<SetExchangeScheduleKeyword>());
                        Store(a.S(0), list);
                        Ack(s, req);
                        break;
                    }
                case "GetCAServerUserProfile":
                    s.Reply(req, ReplyType.replyType_GetCAServerUserProfile, Stored(a.S(0), () => Profile(a.S(0))));
                    break;
                case "SetCAServerUserProfile":
                    {
                        // The licence mode is the phone system's to give, not the client's to set.
                        GetCAServerUserProfileResult own = Profile(a.S(0));
                        var profile = a.O<GetCAServerUserProfileResult>(1) ?? own;
                        profile.caMode = own.caMode;
                        profile.blcaMode = own.blcaMode;
                        Store(a.S(0), profile);
                        Ack(s, req);
                        break;
                    }
                case "GetCAServerLicenseInfo":
                    s.Reply(req, ReplyType.replyType_GetCAServerLicenseInfomation, new GetCAServerLicenseInfoListResult { enhancedFeatureAvailable = s.Ext != null && IsPaid(ModeOf(s.Ext)) });
                    break;
                case "GetCAServerID":
                    s.Result(req, ResultType.resultType_GetNetworkServerId, new GetCAServerIDResult { uniqueCAServerID = Data.Value("System", "caServerId") });
                    break;
                case "GetCAServerVersion":
                    s.Result(req, ResultType.resultType_NEW_GetCAServerVersion, new GetCAServerVersionResult { CAServerVersion = Data.Value("System", "caServerVersion") });
                    break;
                case "GetCAServerDataRevision":
                case "GetCAServerSystemAlarm":
                case "SetCAServerWebLogonSecurity":
                    Ack(s, req);
                    break;
                #endregion

                default:
                    // A request this stand-in does not know still ends, so no queue waits on it.
                    Log("no answer of its own for " + fn + ": acknowledged");
                    Ack(s, req);
                    break;
            }
            Flush();
        }

        #region Answers
        void Ack(Session s, int req)
        {
            s.Result(req, ResultType.resultType_SetPacketPriority, null);
        }

        void Fail(Session s, int req, int operationErrorType = 0)
        {
            s.Result(req, ResultType.resultType_EventNotify, new UniversalFailure { OperationErrorType = operationErrorType });
        }

        /// <summary>Acknowledges a call-control request, or refuses it with the model's reason.</summary>
        void Done(Session s, int req, string error)
        {
            if (error == null)
                Ack(s, req);
            else
            {
                Log("refused: " + error);
                Fail(s, req);
            }
        }

        /// <summary>Answers with reply R, its list filled from the data file's section named after the list's element
        /// class, rows selected by column key = value.</summary>
        void ReplyList<R>(Session s, int req, ReplyType type, string key = null, object value = null) where R : CClsAbstractReply, new()
        {
            var reply = new R();
            FieldInfo field = typeof(R).GetFields().First(f => f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>));
            Type item = field.FieldType.GetGenericArguments()[0];
            var list = (IList)field.GetValue(reply);
            foreach (var row in Data.Section(item.Name))
            {
                string v;
                if (key == null || (row.TryGetValue(key, out v) && v == Convert.ToString(value)))
                    list.Add(PbxData.Fill(item, row));
            }
            s.Reply(req, type, reply);
        }

        T RowOf<T>(string ext, params string[] defaults) where T : new()
        {
            var row = Data.Find(typeof(T).Name, "extNumber", ext);
            T obj = row == null ? new T() : PbxData.Fill<T>(row);
            if (row == null)
            {
                PbxData.Set(obj, "extNumber", ext);
                for (int i = 0; i + 1 < defaults.Length; i += 2)
                    PbxData.Set(obj, defaults[i], defaults[i + 1]);
            }
            return obj;
        }

        GetAbsentMessageResult AbsentOf(string ext)
        {
            return RowOf<GetAbsentMessageResult>(ext);
        }

        GetFwdDndResult FwdDndOf(string ext)
        {
            return RowOf<GetFwdDndResult>(ext);
        }

        T Stored<T>(string ext, Func<T> make)
        {
            object obj;
            return m_Stored.TryGetValue(typeof(T).Name + ":" + ext, out obj) ? (T)obj : make();
        }

        void Store(string ext, object obj)
        {
            m_Stored[obj.GetType().Name + ":" + ext] = obj;
        }
        #endregion

        #region Login and licence
        void Login(Session s, int req, string ext, string password, int ascId)
        {
            int result;
            var row = Extension(ext);
            if (ext == "" && s.CAServer)
                result = password == Data.Value("System", "caServerPassword", "1234") ? LoginOk : LoginPasswordError;
            else if (row == null)
                result = LoginExtensionError;
            else
                result = row["password"] == password ? LoginOk : LoginPasswordError;
            s.Result(req, ResultType.resultType_Login, new LoginResult { loginResult = result });
            Log(s + " login " + ext + ": " + (result == LoginOk ? "ok" : "refused"));
            if (result != LoginOk || row == null || s.Ext == ext)
                return;
            s.Ext = ext;
            s.AscId = ascId;
            LoginStateChanged(ext, true, s);
        }

        void Logout(Session s)
        {
            string ext = s.Ext;
            s.Ext = null;
            s.Monitored.Clear();
            s.ConfMonitor = false;
            if (ext != null && !SessionsOf(ext).Any())
                LoginStateChanged(ext, false, s);
        }

        /// <summary>The other logged-in links see ext's CA log in or out.</summary>
        void LoginStateChanged(string ext, bool login, Session except)
        {
            var e = new CALoginStateEvent { extensionNo = ext, caType = login ? CaLogin : CaLogout };
            foreach (Session other in Sessions.Where(o => o != except && o.Ext != null))
                other.Event(EventType.eventType_CALoginStateEvent, e);
        }

        /// <summary>Licence mode of ext: a mode a control command granted, else the file's (basic or a trial).</summary>
        string ModeOf(string ext)
        {
            string mode;
            if (m_GrantedMode.TryGetValue(ext, out mode))
                return mode;
            var row = Extension(ext);
            mode = row == null || !row.ContainsKey("mode") ? "basic" : row["mode"];
            // The file grants no paid mode: only basic or a trial.
            return mode == "protrial" || mode == "consoletrial" ? mode : "basic";
        }

        static bool IsPaid(string mode)
        {
            return mode == "pro" || mode == "console" || mode == "supervisor";
        }

        /// <summary>The CA-server profile of ext, from its [ExtensionGroupMember] row; caMode is the application's
        /// user mode number (0 basic, 1 pro, 2 pro trial, 3 supervisor, 4 console, 5 console trial). The user may
        /// change the speed dials (blchangeSpeedial).</summary>
        GetCAServerUserProfileResult Profile(string ext)
        {
            var row = Extension(ext);
            string name = row == null ? "" : row["memberName"];
            int mode = Array.IndexOf(new[] { "basic", "pro", "protrial", "supervisor", "console", "consoletrial" }, ModeOf(ext));
            return new GetCAServerUserProfileResult { contactName = name, blcontactName = true, firstName = name, phoneOffice = ext, caMode = Math.Max(mode, 0), blcaMode = true, caStatus = CaLogin,
                blchangeSpeedial = true, vmNo = "1", blvmNo = true };
        }

        public void Grant(string ext, string mode)
        {
            m_GrantedMode[ext] = mode;
        }
        #endregion

        #region ICD groups and message waiting
        /// <summary>Dialling numbers of the incoming (ICD) groups ext belongs to.</summary>
        IEnumerable<string> IcdGroupsOf(string ext)
        {
            foreach (var member in Data.Section("IncomingGroupMember").Where(r => r["extNumber"] == ext))
            {
                var group = Data.Find("IncomingGroupList", "extNumber", member["groupDeviceNumber"]);
                if (group != null)
                    yield return group["extNumber"];
            }
        }

        IEnumerable<string> IcdMembersOf(string groupDialNumber)
        {
            return Data.Section("IncomingGroupMember").Where(r => r["groupDeviceNumber"] == groupDialNumber).Select(r => r["extNumber"]).ToList();
        }

        /// <summary>An ICD group's queue (the calls ringing at the group, by call id, with the time each came) and its
        /// counts since its report was reset.</summary>
        class IcdGroup
        {
            public readonly Dictionary<string, DateTime> Queue;
            public readonly DateTime Since = DateTime.Now;
            public int Total, Lost, Answered;
            public double AnswerSeconds;
            public IcdGroup(Dictionary<string, DateTime> queue = null) { Queue = queue ?? new Dictionary<string, DateTime>(); }
        }

        readonly Dictionary<string, IcdGroup> m_Icd = new Dictionary<string, IcdGroup>();

        IcdGroup Icd(string group)
        {
            IcdGroup icd;
            if (!m_Icd.TryGetValue(group, out icd))
                m_Icd[group] = icd = new IcdGroup();
            return icd;
        }

        /// <summary>A call to an ICD group waits in its queue while it rings at the group. It leaves it answered (at
        /// the group, or taken by an agent), sent on elsewhere, or lost when it ends there (the caller gave up).</summary>
        void IcdCallChanged(CallEvent e)
        {
            if (e.Kind == "Delivered" && Data.Find("IncomingGroupList", "extNumber", e.Device) != null)
            {
                Icd(e.Device).Queue[e.CallId] = DateTime.Now;
                Icd(e.Device).Total++;
                SendIcdMonitor(e.Device);
                return;
            }
            foreach (var group in m_Icd.Where(g => g.Value.Queue.ContainsKey(e.CallId)).ToList())
            {
                IcdGroup icd = group.Value;
                ConnState state;
                if (e.Kind == "ConnectionCleared")
                    icd.Lost++;
                else if (e.Device != group.Key || (e.Kind != "Established" && e.Kind != "Diverted"))
                    continue;
                else if (e.Kind == "Established" || (e.States.TryGetValue(e.Other, out state) && state == ConnState.Connected))
                {
                    icd.Answered++;
                    icd.AnswerSeconds += (DateTime.Now - icd.Queue[e.CallId]).TotalSeconds;
                }
                icd.Queue.Remove(e.CallId);
                SendIcdMonitor(group.Key);
            }
        }

        /// <summary>A logged-in agent of an ICD group takes a call waiting in the group's queue (the one given, else the
        /// one waiting longest): the group's connection goes over to the agent.</summary>
        public string TakeIcdCall(string agent, Call call)
        {
            foreach (string group in IcdGroupsOf(agent).Where(g => AgentStateOf(agent, g) == AgentLogin))
            {
                var queue = Icd(group).Queue;
                string id = call != null ? call.Id : queue.OrderBy(q => q.Value).Select(q => q.Key).FirstOrDefault();
                if (id != null && queue.ContainsKey(id))
                    return Calls.Divert(group, Calls.Find(id), agent, ConnState.Connected, "EC_CALL_PICKUP");
            }
            return "no ringing call at " + agent;
        }

        /// <summary>The group's waiting calls and the longest wait (seconds), to the links monitoring the group.</summary>
        void SendIcdMonitor(string group)
        {
            var queue = Icd(group).Queue;
            var e = new ICDGroupMonitorEvent { icdGroupDialNumber = group, waitingCalls = queue.Count,
                longestWaitTime = queue.Count == 0 ? 0 : (int)(DateTime.Now - queue.Values.Min()).TotalSeconds };
            foreach (Session other in Sessions.Where(o => o.MonitoredGroups.Contains(group)))
                other.Event(EventType.eventType_ICDGroupMonitorEvent, e);
        }

        /// <summary>The group's report since its reset: calls that came, calls lost, average answer time (seconds).</summary>
        void SendIcdReport(Session s, string group)
        {
            IcdGroup icd = Icd(group);
            DateTime t = icd.Since;
            s.Event(EventType.eventType_ICDGroupReportEvent, new ICDGroupReportEvent { icdGroupDialNumber = group, totalCall = icd.Total, totalLostCalls = icd.Lost,
                averageAnswerTime = icd.Answered == 0 ? 0 : (int)Math.Round(icd.AnswerSeconds / icd.Answered),
                measureStartTime = new TimeInfo { year = t.Year, month = t.Month, day = t.Day, hour = t.Hour, minute = t.Minute, second = t.Second } });
        }

        int AgentStateOf(string ext, string group)
        {
            var row = Data.Find("AgentState", "key", group + ":" + ext);
            return row == null ? AgentLogout : int.Parse(row["status"]);
        }

        /// <summary>The agent ext starts or ends its wrap-up: every client hears all agents' own states (segment Wired1,
        /// two bits an extension: 0 ready, 1 not ready).</summary>
        void SendAllAgentStates(string ext, bool wrapUp)
        {
            Data.Put("AgentWrapUp", "key", ext, null, "status", wrapUp ? "1" : "0");
            var bytes = new byte[192];
            foreach (var row in Data.Section("ExtensionGroupMember"))
            {
                int index;
                var state = Data.Find("AgentWrapUp", "key", row["deviceNumber"]);
                if (state != null && state["status"] == "1" && int.TryParse(row["deviceNo"], out index) && (index -= Wired1) >= 0 && index < 768)
                    bytes[index / 4] |= (byte)(1 << (index % 4 * 2));
            }
            foreach (Session other in Sessions.Where(o => o.Ext != null))
                other.Event(EventType.eventType_AllAgentLoginStatusEvent, new AllAgentLoginStatusEvent { segmentType = 0, agentState = bytes });
        }

        void SetAgentState(string ext, string group, int status)
        {
            Data.Put("AgentState", "key", group + ":" + ext, null, "status", status.ToString());
            var e = new AgentLoginStatusEvent { extensionNo = ext, icdGroupDialNumber = group, status = status };
            foreach (Session other in Sessions.Where(o => o.Monitored.Contains(ext) || o.MonitoredGroups.Contains(group)))
                other.Event(EventType.eventType_AgentLoginStatusEvent, e);
            SendIcdMonitor(group);
        }

        /// <summary>Lights or clears the message-waiting lamp of ext for a message left by from.</summary>
        public void SetMessageWaiting(string ext, string from, bool on)
        {
            var row = Data.Section("MessageWaiting").FirstOrDefault(r => r["extension"] == ext && r["diallingNumber"] == from);
            if (on && row == null)
                Data.Section("MessageWaiting").Add(row = new Dictionary<string, string> { { "extension", ext }, { "diallingNumber", from } });
            if (!on && row != null)
                Data.Remove("MessageWaiting", row);
            var e = new MessageWaitingEvent { messageWaitingOnFlg = on, deviceForMessageCallNo = from, targetCallNo = ext };
            foreach (Session other in Sessions.Where(o => o.Monitored.Contains(ext)))
                other.Event(EventType.eventType_MessageWaitingEvent, e);
        }
        #endregion
    }
}
