// Stand-in phone system (stands in for the PBX's switching): the model of calls between devices (extensions,
// far numbers, park areas). Each change is reported as a CallEvent, which the server turns into the library's
// call-status, ring and line-status events for the links that monitor a device of that call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PhoneSystem
{
    enum ConnState { Initiated, Alerting, Connected, Held }

    class Conn
    {
        public string Device;
        public ConnState State;
    }

    class Call
    {
        public string Id;
        public string Calling;
        public string Called;
        /// <summary>The conference group whose conference this call belongs to (0: none).</summary>
        public int ConfGroupNo;
        public readonly List<Conn> Conns = new List<Conn>();

        public Conn Of(string device)
        {
            return Conns.FirstOrDefault(c => c.Device == device);
        }

        public IEnumerable<string> Others(string device)
        {
            return Conns.Where(c => c.Device != device).Select(c => c.Device);
        }
    }

    /// <summary>One call-status change. Kind is the CSTA event name (Delivered, Established, Held, ...).</summary>
    class CallEvent
    {
        public string Kind;
        public string CallId;
        /// <summary>The device the change is about: the answering, holding, releasing, diverting ... device.</summary>
        public string Device;
        public string Calling;
        public string Called;
        /// <summary>Alerting device (Delivered), new destination (Diverted), transferred-to or conferenced-in party.</summary>
        public string Other;
        /// <summary>Transfer and conference: the held call (primary) and the consultation call (secondary).</summary>
        public string PrimaryOldCallId;
        public string SecondaryOldCallId;
        public string Cause = "NewCall";
        public int ConfGroupNo;
        public List<string> Parties = new List<string>();
        /// <summary>Devices whose monitors are told.</summary>
        public HashSet<string> Notify = new HashSet<string>();
        /// <summary>The state of each party's connection when the change happened (absent: not in the call).</summary>
        public Dictionary<string, ConnState> States = new Dictionary<string, ConnState>();
        /// <summary>Transfer: the old call each party was in.</summary>
        public Dictionary<string, string> OldCallOf = new Dictionary<string, string>();
    }

    class CallModel
    {
        readonly Dictionary<string, Call> m_Calls = new Dictionary<string, Call>();
        int m_LastId;
        /// <summary>Told of each change, in order.</summary>
        public Action<CallEvent> Changed = e => { };
        /// <summary>Why a device cannot ring now ("Busy", "DND"), or null when it can.</summary>
        public Func<string, string> Refuses = d => null;

        public IEnumerable<Call> All { get { return m_Calls.Values; } }

        public Call Find(string callId)
        {
            Call call;
            return callId != null && m_Calls.TryGetValue(callId.Trim(), out call) ? call : null;
        }

        /// <summary>The call of device in the given state (any state when null), newest first.</summary>
        public Call FindOf(string device, ConnState? state = null)
        {
            return m_Calls.Values.Reverse().FirstOrDefault(c => c.Conns.Any(n => n.Device == device && (state == null || n.State == state)));
        }

        /// <summary>The state a device is in: its most active connection, or null when idle.</summary>
        public ConnState? StateOf(string device)
        {
            var conns = m_Calls.Values.SelectMany(c => c.Conns).Where(n => n.Device == device).ToList();
            if (conns.Count == 0)
                return null;
            if (conns.Any(n => n.State == ConnState.Connected || n.State == ConnState.Initiated))
                return ConnState.Connected;
            if (conns.Any(n => n.State == ConnState.Alerting))
                return ConnState.Alerting;
            return ConnState.Held;
        }

        public CallEvent Report(string kind, Call call, string device, string other = null, string cause = "NewCall")
        {
            var e = new CallEvent { Kind = kind, CallId = call.Id, Device = device, Other = other, Calling = call.Calling, Called = call.Called, Cause = cause, ConfGroupNo = call.ConfGroupNo };
            e.Parties.AddRange(call.Conns.Select(c => c.Device));
            foreach (Conn c in call.Conns)
                e.States[c.Device] = c.State;
            foreach (string d in e.Parties)
                e.Notify.Add(d);
            e.Notify.Add(device);
            // The called party is told once it is in the call (Delivered), not of the origination.
            if (other != null && kind != "Originated" && kind != "Failed")
                e.Notify.Add(other);
            Changed(e);
            return e;
        }

        /// <summary>origin calls dest: origin hears the ring-back (initiated), dest rings; the call connects on answer.
        /// A call the phone system places for origin (a conference group's call to a member) is not taken off-hook.</summary>
        public Call Make(string origin, string dest, bool originIsExtension, int confGroupNo = 0, bool offHook = true)
        {
            var call = new Call { Id = (++m_LastId).ToString(), Calling = origin, Called = dest, ConfGroupNo = confGroupNo };
            m_Calls[call.Id] = call;
            call.Conns.Add(new Conn { Device = origin, State = ConnState.Initiated });
            if (originIsExtension)
            {
                if (offHook)
                    Report("ServiceInitiated", call, origin);
                Report("Originated", call, origin, dest);
            }
            // A busy or do-not-disturb extension does not ring: the caller hears busy (a failed call it
            // can hang up, or turn into a call back, a call-waiting tone or a DND override).
            string refusal = Refuses(dest);
            if (refusal != null)
            {
                Report("Failed", call, origin, dest, refusal);
                return call;
            }
            call.Conns.Add(new Conn { Device = dest, State = ConnState.Alerting });
            Report("Delivered", call, dest, dest);
            return call;
        }

        /// <summary>origin's phone goes off-hook for a consultation without a number (the first step of a transfer or
        /// conference from the call window): it hears dial tone until it dials (DialOut).</summary>
        public Call OffHook(string origin)
        {
            var call = new Call { Id = (++m_LastId).ToString(), Calling = origin, Called = "" };
            m_Calls[call.Id] = call;
            call.Conns.Add(new Conn { Device = origin, State = ConnState.Initiated });
            Report("ServiceInitiated", call, origin);
            return call;
        }

        /// <summary>origin dials dest on its off-hook call; null when the call is not one that waits for digits.</summary>
        public string DialOut(string origin, Call call, string dest)
        {
            if (call == null || call.Conns.Count != 1 || call.Of(origin) == null || call.Of(origin).State != ConnState.Initiated || call.Called != "")
                return "no off-hook call at " + origin;
            call.Called = dest;
            Report("Originated", call, origin, dest);
            string refusal = Refuses(dest);
            if (refusal != null)
            {
                Report("Failed", call, origin, dest, refusal);
                return null;
            }
            call.Conns.Add(new Conn { Device = dest, State = ConnState.Alerting });
            Report("Delivered", call, dest, dest);
            return null;
        }

        /// <summary>The called party of a failed call rings after all (call-waiting tone, DND override).</summary>
        public string Ring(string origin, Call call)
        {
            if (call == null || call.Of(origin) == null || call.Of(call.Called) != null)
                return "no failed call at " + origin;
            call.Conns.Add(new Conn { Device = call.Called, State = ConnState.Alerting });
            Report("Delivered", call, call.Called, call.Called);
            return null;
        }

        /// <summary>origin dials a feature of the phone system itself (a conference group): it is connected at once,
        /// no one rings.</summary>
        public Call Dial(string origin, string digits, int confGroupNo)
        {
            var call = new Call { Id = (++m_LastId).ToString(), Calling = origin, Called = digits, ConfGroupNo = confGroupNo };
            m_Calls[call.Id] = call;
            call.Conns.Add(new Conn { Device = origin, State = ConnState.Connected });
            Report("ServiceInitiated", call, origin);
            return call;
        }

        public string Answer(string device, Call call)
        {
            Conn conn = call == null ? null : call.Of(device);
            if (conn == null || conn.State != ConnState.Alerting)
                return "no ringing call at " + device;
            conn.State = ConnState.Connected;
            foreach (Conn waiting in call.Conns.Where(c => c.State == ConnState.Initiated))
                waiting.State = ConnState.Connected;
            Report("Established", call, device);
            return null;
        }

        /// <summary>device holds call; a consultation hold is the first step of a transfer or conference.</summary>
        public string Hold(string device, Call call, bool consultation = false)
        {
            Conn conn = call == null ? null : call.Of(device);
            if (conn == null || (conn.State != ConnState.Connected && conn.State != ConnState.Initiated))
                return "no connected call at " + device;
            conn.State = ConnState.Held;
            Report("Held", call, device, null, consultation ? "Consultation" : "NewCall");
            return null;
        }

        public string Retrieve(string device, Call call)
        {
            Conn conn = call == null ? null : call.Of(device);
            if (conn == null || conn.State != ConnState.Held)
                return "no held call at " + device;
            conn.State = ConnState.Connected;
            Report("Retrieved", call, device);
            return null;
        }

        /// <summary>device leaves the call; a call left with one party ends for it too.</summary>
        public string Clear(string device, Call call, string cause = "NewCall")
        {
            Conn conn = call == null ? null : call.Of(device);
            if (conn == null)
                return "no call at " + device;
            Report("ConnectionCleared", call, device, null, cause);
            call.Conns.Remove(conn);
            if (call.Conns.Count < 2)
            {
                foreach (Conn rest in call.Conns.ToList())
                {
                    Report("ConnectionCleared", call, rest.Device, null, cause);
                    call.Conns.Remove(rest);
                }
                m_Calls.Remove(call.Id);
            }
            return null;
        }

        /// <summary>The parties of held and active, less device, join in one new call (transfer or conference).</summary>
        Call Join(string device, Call held, Call active, bool keepDevice)
        {
            var call = new Call { Id = (++m_LastId).ToString(), Calling = held.Calling, Called = active.Called };
            foreach (Conn c in held.Conns.Concat(active.Conns))
            {
                if ((c.Device == device && (!keepDevice || call.Of(device) != null)))
                    continue;
                ConnState state = c.State == ConnState.Alerting ? ConnState.Alerting : ConnState.Connected;
                call.Conns.Add(new Conn { Device = c.Device, State = state });
            }
            m_Calls.Remove(held.Id);
            m_Calls.Remove(active.Id);
            m_Calls[call.Id] = call;
            return call;
        }

        public string Transfer(string device, Call held, Call active, out Call joined)
        {
            joined = null;
            if (held == null || active == null || held == active || held.Of(device) == null || active.Of(device) == null)
                return "transfer needs a held and an active call at " + device;
            string to = active.Others(device).FirstOrDefault();
            var oldCallOf = new Dictionary<string, string>();
            foreach (Conn c in held.Conns)
                oldCallOf[c.Device] = held.Id;
            foreach (Conn c in active.Conns)
                oldCallOf[c.Device] = active.Id;
            joined = Join(device, held, active, false);
            var e = new CallEvent { Kind = "Transferred", CallId = joined.Id, Device = device, Other = to, Calling = joined.Calling, Called = joined.Called, PrimaryOldCallId = held.Id, SecondaryOldCallId = active.Id, Cause = "Transfer", OldCallOf = oldCallOf };
            e.Parties.AddRange(joined.Conns.Select(c => c.Device));
            foreach (Conn c in joined.Conns)
                e.States[c.Device] = c.State;
            foreach (string d in e.Parties.Concat(new[] { device }))
                e.Notify.Add(d);
            Changed(e);
            var cleared = new CallEvent { Kind = "ConnectionCleared", CallId = active.Id, Device = device, Calling = active.Calling, Called = active.Called, Cause = "Transfer" };
            cleared.Notify.Add(device);
            Changed(cleared);
            return null;
        }

        public string Conference(string device, Call held, Call active, out Call joined)
        {
            joined = null;
            if (held == null || active == null || held == active || held.Of(device) == null || active.Of(device) == null)
                return "conference needs a held and an active call at " + device;
            string added = active.Others(device).FirstOrDefault();
            joined = Join(device, held, active, true);
            var e = new CallEvent { Kind = "Conferenced", CallId = joined.Id, Device = device, Other = added, Calling = joined.Calling, Called = joined.Called, PrimaryOldCallId = held.Id, SecondaryOldCallId = active.Id, Cause = "Conference" };
            e.Parties.AddRange(joined.Conns.Select(c => c.Device));
            foreach (Conn c in joined.Conns)
                e.States[c.Device] = c.State;
            foreach (string d in e.Parties)
                e.Notify.Add(d);
            Changed(e);
            return null;
        }

        /// <summary>The connection of device moves to dest (redirect of a ringing call, park, pick-up).</summary>
        public string Divert(string device, Call call, string dest, ConnState state, string cause)
        {
            Conn conn = call == null ? null : call.Of(device);
            if (conn == null)
                return "no call at " + device;
            bool wasInCall = conn.State != ConnState.Alerting;
            conn.Device = dest;
            conn.State = state;
            if (call.Called == device)
                call.Called = dest;
            var e = Report("Diverted", call, device, dest, cause);
            // A party that was in the call (it parked it, or sent it to voice mail) is cleared from it.
            if (wasInCall)
                Report("ConnectionCleared", call, device);
            if (state == ConnState.Alerting)
                Report("Delivered", call, dest, dest, cause);
            else if (state == ConnState.Connected)
                Report("Established", call, dest, null, cause);
            return null;
        }
    }
}
