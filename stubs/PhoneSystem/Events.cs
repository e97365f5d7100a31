// Stand-in phone system (stands in for the PBX's event reports): turns the call model's changes into the library's
// call-status events (one copy for each monitored device of the call, with that device's own connection state), ring
// events for a ringing extension, and the packed line status of all extensions for every logged-in link.
using System;
using System.Collections.Generic;
using System.Linq;
using KXCstaAPI;

namespace PhoneSystem
{
    partial class Pbx
    {
        /// <summary>First device id of line-status segment Wired1.</summary>
        const int Wired1 = 17891328;
        // ClientEngine's values carried as ints (CDataStrucMain.LocalConnectionState, CDataStrucCallStatusEvent.CallStatus).
        const int LocalIdle = 0, LocalHold = 1, LocalBusy = 2, LocalTalking = 3, LocalReceive = 4, LocalCleared = 6;
        const int StatusNull = 0, StatusIdle = 1, StatusTalking = 2, StatusBusy = 3, StatusConferenced = 10, StatusCleared = 11,
            StatusRinging = 12, StatusHold = 13, StatusOffHook = 14, StatusDND = 15;
        static readonly string[] Causes = { "EC_ResourceAvailable", "NewCall", "NoAnswer", "EC_CALL_PICKUP", "EC_DIVERTED", "EC_OPMONITOR", "EC_OTHER", "EC_OVERFLOW", "ECBUSY" };

        readonly List<CallEvent> m_Pending = new List<CallEvent>();
        byte[] m_LineStatus;

        void OnCallChanged(CallEvent e)
        {
            Log("call " + e.CallId + " " + e.Kind + " " + e.Device + (e.Other == null ? "" : " -> " + e.Other));
            m_Pending.Add(e);
            IcdCallChanged(e);
            // A call put into a park area, or taken out of it (retrieved, or its party gone): the clients show the
            // park areas.
            if (e.Kind == "Diverted" && Data.Find("ParkDevice", "parkDevID", e.Other) != null)
                SendParkStatus(e.Other, e, true);
            else if ((e.Kind == "Diverted" || e.Kind == "ConnectionCleared") && Data.Find("ParkDevice", "parkDevID", e.Device) != null)
                SendParkStatus(e.Device, e, false);
        }

        void SendParkStatus(string park, CallEvent e, bool parked)
        {
            string party = e.Parties.FirstOrDefault(p => p != park && p != e.Other) ?? "";
            var status = new DeviceCallStatus { action = parked ? 0 : 1, statusType = 0, parkArea = int.Parse(Data.Find("ParkDevice", "parkDevID", park)["areaNumber"]),
                parkCallID = e.CallId, deviceIDType = IsExtension(party) ? 0 : 1, deviceNumber = party == "" ? 0 : DevNo(party), dialingNumber = party };
            var change = new DeviceCallStatusChangeEvent();
            change.listDeviceCallStatus.Add(status);
            foreach (Session s in Sessions.Where(o => o.Ext != null))
                s.Event(EventType.eventType_DeviceCallStatusChangeEvent, change);
        }

        /// <summary>Sends the changes of the last request or command, after its own answer.</summary>
        public void Flush()
        {
            List<Conference> ended = EndConferences();
            var pending = m_Pending.ToList();
            m_Pending.Clear();
            foreach (CallEvent e in pending)
                foreach (Session s in Sessions)
                    foreach (string device in s.Monitored.Where(e.Notify.Contains))
                    {
                        s.Event(EventType.eventType_CallStatusChangedEvent, Build(e, device));
                        if (e.Kind == "Delivered" && e.Device == device)
                            s.Event(EventType.eventType_RingStatusEvent, new RingStatusEvent { callID = e.CallId, devCallNo = device });
                    }
            foreach (Conference conf in ended)
                SendConfGroupStatus(conf, GroupIdle);
            PromptCallBacks();
            if (pending.Count == 0)
                return;
            SendTrunkStatus();
            byte[] status = LineStatus();
            if (m_LineStatus != null && status.SequenceEqual(m_LineStatus))
                return;
            m_LineStatus = status;
            foreach (Session s in Sessions.Where(o => o.Ext != null))
                SendLineStatus(s);
        }

        void SendLineStatus(Session s)
        {
            s.Event(EventType.eventType_DeviceLineStatusEvent, new DeviceLineStatusEvent { segmentType = 0, lineInfo = LineStatus(), asscID = s.AscId });
        }

        byte[] m_TrunkStatus;

        /// <summary>Segment Line (20): the trunks two bits each from CO 1's device id on (19988481), one trunk in a call
        /// (3) for each far party of the calls, sent to every logged-in link when it changes.</summary>
        void SendTrunkStatus()
        {
            var bytes = new byte[192];
            int far = Calls.All.Sum(c => c.Conns.Count(n => !IsExtension(n.Device) && Data.Find("ParkDevice", "parkDevID", n.Device) == null
                && Data.Find("IncomingGroupList", "extNumber", n.Device) == null && Data.Find("VMGroupList", "diallingNumber", n.Device) == null));
            foreach (var trunk in Data.Section("TrunkGroupMember"))
            {
                int index;
                // Trunks are marked busy in [TrunkGroupMember] order, one for each far party, so
                // the marked trunks need not be the ones a call would seize. A PBX's line status
                // shows the trunks its calls actually hold.
                if (far-- > 0 && int.TryParse(trunk["deviceNumber"], out index) && (index -= 19988481) >= 0 && index < 768)
                    bytes[index / 4] |= (byte)(3 << (index % 4 * 2));
            }
            if (m_TrunkStatus != null && bytes.SequenceEqual(m_TrunkStatus))
                return;
            m_TrunkStatus = bytes;
            foreach (Session s in Sessions.Where(o => o.Ext != null))
                s.Event(EventType.eventType_DeviceLineStatusEvent, new DeviceLineStatusEvent { segmentType = 20, lineInfo = bytes, asscID = s.AscId });
        }

        /// <summary>Segment Wired1: four extensions a byte, two bits each (0 idle, 1 held, 2 ringing, 3 in a call).</summary>
        byte[] LineStatus()
        {
            var bytes = new byte[192];
            foreach (var ext in Data.Section("ExtensionGroupMember"))
            {
                int index;
                if (!int.TryParse(ext["deviceNo"], out index) || (index -= Wired1) < 0 || index >= 768)
                    continue;
                ConnState? state = Calls.StateOf(ext["deviceNumber"]);
                int bits = state == null ? 0 : state == ConnState.Held ? 1 : state == ConnState.Alerting ? 2 : 3;
                bytes[index / 4] |= (byte)(bits << (index % 4 * 2));
            }
            return bytes;
        }

        /// <summary>Device id of a device: an extension's, a park area's, else the first trunk's (a far number).</summary>
        int DevNo(string device)
        {
            var ext = Extension(device);
            var park = Data.Find("ParkDevice", "parkDevID", device);
            var trunk = Data.Section("TrunkGroupMember").FirstOrDefault();
            string id = ext != null ? ext["deviceNo"] : park != null ? park["parkDevID"] : trunk != null ? trunk["deviceNumber"] : "0";
            int no;
            return int.TryParse(id, out no) ? no : 0;
        }

        /// <summary>Device number a call event gives for a party known by number (door phone, sensor); 0 for others.</summary>
        int NumberOf(string device)
        {
            var row = Data.Find("DoorphoneList", "deviceNumber", device) ?? Data.Find("ExternalSensorList", "deviceNumber", device);
            int no;
            return row != null && int.TryParse(device, out no) ? no : 0;
        }

        /// <summary>The trunk a far number is reached through (its device id); 0 for an extension.</summary>
        int TrunkOf(string device)
        {
            return string.IsNullOrEmpty(device) || IsExtension(device) || Data.Find("ParkDevice", "parkDevID", device) != null ? 0 : DevNo(device);
        }

        /// <summary>The device standing for park area (or park device id) area.</summary>
        string ParkDevice(int area)
        {
            // Any other number (the client's automatic park code) takes the first free park area.
            var row = Data.Section("ParkDevice").FirstOrDefault(r => r["areaNumber"] == area.ToString() || r["parkDevID"] == area.ToString())
                ?? Data.Section("ParkDevice").FirstOrDefault(r => Calls.FindOf(r["parkDevID"]) == null);
            return row == null ? area.ToString() : row["parkDevID"];
        }

        /// <summary>The call callId names, or else the newest call of device in the given state.</summary>
        Call CallOf(string callId, string device, ConnState? state)
        {
            return Calls.Find(callId) ?? Calls.FindOf(device, state);
        }

        static int LocalState(Conn conn)
        {
            if (conn == null)
                return LocalIdle;
            switch (conn.State)
            {
                case ConnState.Initiated: return LocalBusy;
                case ConnState.Alerting: return LocalReceive;
                case ConnState.Held: return LocalHold;
                default: return LocalTalking;
            }
        }

        /// <summary>The library's event for change e as the monitor of viewer sees it.</summary>
        CallStatusChangedEvent Build(CallEvent e, string viewer)
        {
            ConnState state;
            int local = e.Kind == "ConnectionCleared" && e.Device == viewer ? LocalCleared
                : e.States.TryGetValue(viewer, out state) ? LocalState(new Conn { State = state }) : LocalIdle;
            string calling = e.Calling ?? "", called = e.Called ?? "", device = e.Device ?? "", other = e.Other ?? "";
            CallStatusChangedEvent data;
            switch (e.Kind)
            {
                case "ServiceInitiated":
                    data = new ServiceInitiatedEvent { initiatedConnectCallID = e.CallId, initiatedDevice = device, confGroupNo = e.ConfGroupNo };
                    break;
                case "Originated":
                    data = new OriginatedEvent { originConCallID = e.CallId, callingDevice = calling, calledDevice = called, associatedCalledDevice = TrunkOf(called), confGroupNo = e.ConfGroupNo };
                    break;
                case "Delivered":
                    data = new DeliveredEvent { connectionCallID = e.CallId, alertingDevice = device, callingDevice = calling, callingDeviceNumber = NumberOf(calling), calledDevice = called, lastRedirectionDevice = e.Cause == "NewCall" ? "" : called, associatedCallingDevice = TrunkOf(calling), associatedCalledDevice = TrunkOf(called), confGroupNo = e.ConfGroupNo };
                    break;
                case "Established":
                    {
                        var established = new EstablishedEvent { establishConnectCallID = e.CallId, establishConnectDeviceNo = DevNo(device), answeringDevice = device, callingDevice = calling, callingDeviceNumber = NumberOf(calling), calledDevice = called, calledDeviceNumber = NumberOf(called), associatedCallingDevice = TrunkOf(calling), associatedCalledDevice = TrunkOf(called), confGroupNo = e.ConfGroupNo };
                        // A far party is a number reached through a trunk.
                        if (!IsExtension(calling))
                        {
                            established.networkCallingDevice = calling;
                            established.networkCallingNumber = calling;
                        }
                        if (!IsExtension(called))
                        {
                            established.networkCalledDevice = called;
                            established.networkCalledNumber = called;
                        }
                        data = established;
                        break;
                    }
                case "Failed":
                    data = new FailedEvent { failedConnectCallID = e.CallId, failedConnectDevNo = DevNo(other), failedConnectDiallingNumber = other, faillingDevice = other, callingDeive = calling, calledDevice = called, calledDeviceNumber = NumberOf(called), associatedCalledDevice = TrunkOf(called) };
                    break;
                case "Held":
                    {
                        int holdType = e.Cause == "Consultation" ? 1 : 0;
                        data = new HeldEvent { heldConnectionCallID = e.CallId, heldConnectionDeviceNumber = DevNo(device), heldConnectionDiallingNumber = device, enumHoldType = holdType, holdType = holdType };
                        break;
                    }
                case "Retrieved":
                    data = new RetrievedEvent { retrieveConCallID = e.CallId, retrieveConDiallingNumber = device, retrievingDevice = device };
                    break;
                case "ConnectionCleared":
                    data = new ConnectionClearedEvent { dropCallID = e.CallId, dropDeviceNo = DevNo(device), dropDeviceNumber = device, dropDiallingNumber = device, releasingDevice = device };
                    break;
                case "Diverted":
                    data = new DivertedEvent { connectCallID = e.CallId, connectDeviceNo = DevNo(other), divertingDevice = device, newDestination = other, callingDevice = calling, calledDevice = called, lastRedirectionDevice = device, parkedDevNo = e.Cause == "Park" ? DevNo(other) : 0 };
                    break;
                case "Transferred":
                    {
                        // Each party is told of the old call it was in as the primary one.
                        string oldCall;
                        bool swap = viewer != device && e.OldCallOf.TryGetValue(viewer, out oldCall) && oldCall == e.SecondaryOldCallId;
                        var transferred = new TransferredEvent { primaryOldCallID = swap ? e.SecondaryOldCallId : e.PrimaryOldCallId, secondaryOldCallID = swap ? e.PrimaryOldCallId : e.SecondaryOldCallId,
                            transferingDevice = device, transferToDevice = other, transferringDeviceNumber = DevNo(device) };
                        transferred.transferConnections.newConnectCallID1 = e.CallId;
                        transferred.transferConnections.newConnectCallID2 = e.CallId;
                        data = transferred;
                        break;
                    }
                case "Conferenced":
                    {
                        var conferenced = new ConferencedEvent { primaryOldCallID = e.PrimaryOldCallId, secondaryOldCallID = e.SecondaryOldCallId, ConferenceCallID = e.CallId, conferencingDevice = device };
                        var parties = e.Parties.Concat(new[] { "", "", "" }).ToList();
                        var c = conferenced.conferenceConnections;
                        c.newConnectionDiallingNo1 = parties[0]; c.newConnectionDeviceNo1 = DevNo(parties[0]);
                        c.newConnectionDiallingNo2 = parties[1]; c.newConnectionDeviceNo2 = DevNo(parties[1]);
                        c.newConnectionDiallingNo3 = parties[2]; c.newConnectionDeviceNo3 = DevNo(parties[2]);
                        data = conferenced;
                        break;
                    }
                default:
                    throw new ArgumentException("unknown call change " + e.Kind);
            }
            int cause = Array.IndexOf(Causes, e.Cause);
            data.eventCause = cause < 0 ? Array.IndexOf(Causes, "EC_OTHER") : cause;
            data.localConnectionInfo = local;
            data.callStatus = CallStatusOf(e, viewer);
            // As the library gives them, texts the change has no value for are empty, not missing.
            foreach (var field in data.GetType().GetFields())
                if (field.FieldType == typeof(string) && field.GetValue(data) == null)
                    field.SetValue(data, "");
            return data;
        }

        /// <summary>State of the viewer's call after change e, as ClientEngine's CallStatus.</summary>
        static int CallStatusOf(CallEvent e, string viewer)
        {
            switch (e.Kind)
            {
                case "ServiceInitiated":
                case "Originated":
                    return StatusOffHook;
                case "Delivered":
                    return StatusRinging;
                case "Established":
                case "Retrieved":
                    return StatusTalking;
                case "Failed":
                    return e.Cause == "DND" ? StatusDND : StatusBusy;
                case "Held":
                    return StatusHold;
                case "ConnectionCleared":
                    return e.Device == viewer ? StatusIdle : StatusNull;
                case "Diverted":
                    return e.Device == viewer ? StatusIdle : e.States.Values.Any(st => st == ConnState.Alerting) ? StatusRinging : StatusTalking;
                case "Transferred":
                    return e.Device == viewer ? StatusNull : StatusTalking;
                case "Conferenced":
                    return StatusConferenced;
                default:
                    return StatusNull;
            }
        }
    }
}
