// Stand-in phone system (stands in for the PBX's conference groups). A group's conference starts when an extension
// dials the conference feature (feature 74), the group number, then the PIN and '#' ("*#": no one may join). The phone
// system calls the group's members (as SetConfGroupFunctionList set them, else the file's) for that extension, each on
// a call of its own carrying the group number, the first on the extension's own call; a later caller dialling the same
// PIN joins. The conference is over, and the group idle again, once none of its calls is left.
using System;
using System.Collections.Generic;
using System.Linq;
using KXCstaAPI;

namespace PhoneSystem
{
    partial class Pbx
    {
        // ClientEngine's values carried as ints (ConfGroupStatus, ConfAttendeeMemberType).
        const int GroupIdle = 1, GroupConference = 2;
        const int AttendeeMember = 0, AttendeeGuest = 1;
        const int ConferenceFeature = 74;

        class Conference
        {
            public int Group;
            public string Initiator;
            /// <summary>The PIN a joining caller dials; null when no one may join.</summary>
            public string Pin;
            /// <summary>Flow status (ClientEngine's ConfFlowStatus) of each member's call.</summary>
            public readonly Dictionary<string, int> Flow = new Dictionary<string, int>();
        }

        readonly Dictionary<int, Conference> m_Conferences = new Dictionary<int, Conference>();

        /// <summary>The [ConfGroupList] row of group, or null.</summary>
        Dictionary<string, string> ConfGroup(int group)
        {
            return Data.Find("ConfGroupList", "GroupNo", group.ToString());
        }

        IEnumerable<Dictionary<string, string>> ConfMembers(int group)
        {
            return Data.Section("ConfGroupMemberList").Where(r => r["GroupNo"] == group.ToString()).OrderBy(r => int.Parse(r["Location"]));
        }

        /// <summary>origin dialled dest. When dest is the conference feature, starts or joins the group's conference and
        /// returns origin's call (null with error set when refused); null for any other number.</summary>
        Call DialConference(string origin, string dest, out string error)
        {
            error = null;
            var feature = Data.Find("FeatureList", "featureNo", ConferenceFeature.ToString());
            string digits = feature == null ? "" : feature["featureDigits"];
            if (digits == "" || !dest.StartsWith(digits))
                return null;
            // The group number is the shortest run of leading digits that names a group (some phone systems take two).
            string rest = dest.Substring(digits.Length);
            Dictionary<string, string> row = null;
            int group = 0, length = 0;
            while (row == null && ++length <= Math.Min(2, rest.Length))
                if (int.TryParse(rest.Substring(0, length), out group))
                    row = ConfGroup(group);
            string pin = row == null ? "" : rest.Substring(length);
            if (row == null || !pin.EndsWith("#"))
            {
                error = "no conference group in " + dest;
                return null;
            }
            pin = pin == "*#" ? null : pin.TrimEnd('#');

            Conference conf;
            if (m_Conferences.TryGetValue(group, out conf))
            {
                if (pin == null || conf.Pin != pin || origin == conf.Initiator)
                {
                    error = "conference " + group + " does not let " + origin + " join";
                    return null;
                }
                // The caller is put through to the conference at once.
                Call join = Calls.Make(origin, conf.Initiator, true, group);
                Calls.Answer(conf.Initiator, join);
                return join;
            }

            conf = m_Conferences[group] = new Conference { Group = group, Initiator = origin, Pin = pin };
            row["Status"] = GroupConference.ToString();
            row["Originator"] = "1";
            row["DialingNumber"] = origin;
            SendConfGroupStatus(conf, GroupConference);
            // The extension's own call reaches the first member; the others are called on calls of their own.
            var members = ConfMembers(group).Select(r => r["DialingNumber"]).Where(m => m != origin).ToList();
            Call call = members.Count == 0 ? Calls.Dial(origin, dest, group) : Calls.Make(origin, members[0], true, group);
            foreach (string member in members.Skip(1))
                Calls.Make(origin, member, true, group, false);
            return call;
        }

        /// <summary>The conferences none of whose calls is left, now over and their groups idle.</summary>
        List<Conference> EndConferences()
        {
            var ended = new List<Conference>();
            foreach (Conference conf in m_Conferences.Values.ToList())
            {
                if (Calls.All.Any(c => c.ConfGroupNo == conf.Group))
                    continue;
                m_Conferences.Remove(conf.Group);
                var row = ConfGroup(conf.Group);
                row["Status"] = GroupIdle.ToString();
                row["Originator"] = "0";
                row["DialingNumber"] = "";
                ended.Add(conf);
            }
            return ended;
        }

        /// <summary>The conference-group monitors and the initiator's monitors see the group's status.</summary>
        void SendConfGroupStatus(Conference conf, int status)
        {
            var e = new ConfGroupStatusEvent { GroupNo = conf.Group, Status = status };
            foreach (Session s in Sessions.Where(o => o.ConfMonitor || o.Monitored.Contains(conf.Initiator)))
                s.Event(EventType.eventType_ConfGroupStatusEvent, e);
        }

        /// <summary>SetConfGroupFunctionList: the members each listed group calls, in their order (LocationNo -1 is the
        /// group's own entry). A group in conference is not changed.</summary>
        void SetConfGroupMembers(Session s, int req, List<ConfGroupFunction> list)
        {
            var groups = list.Select(f => f.GroupNo).Distinct().ToList();
            if (groups.Count == 0 || groups.Any(g => ConfGroup(g) == null || m_Conferences.ContainsKey(g)))
            {
                Fail(s, req);
                return;
            }
            Data.Section("ConfGroupMemberList").RemoveAll(r => groups.Contains(int.Parse(r["GroupNo"])));
            foreach (ConfGroupFunction f in list.Where(f => f.LocationNo >= 0 && !string.IsNullOrEmpty(f.DialingNumber)))
                Data.Put("ConfGroupMemberList", "key", f.GroupNo + ":" + f.LocationNo, null, "GroupNo", f.GroupNo.ToString(), "Location", f.LocationNo.ToString(), "DialingNumber", f.DialingNumber.Trim());
            Ack(s, req);
        }

        /// <summary>SetConfGroupFlowStatus: a member's call in the conference is held, muted or back to normal.</summary>
        void SetConfFlow(Session s, int req, int group, string callId, int flow)
        {
            Conference conf;
            Call leg = Calls.Find(callId);
            if (!m_Conferences.TryGetValue(group, out conf) || leg == null || leg.ConfGroupNo != group || !leg.Others(conf.Initiator).Any())
            {
                Fail(s, req);
                return;
            }
            conf.Flow[leg.Id] = flow;
            Ack(s, req);
            var e = new ConfGroupFlowEvent { groupNo = group, callID = leg.Id, deviceNumber = leg.Others(conf.Initiator).FirstOrDefault() ?? "", flowStatus = flow };
            foreach (Session other in Sessions.Where(o => o.ConfMonitor || leg.Conns.Any(c => o.Monitored.Contains(c.Device))))
                other.Event(EventType.eventType_ConfGroupFlowEvent, e);
        }

        /// <summary>The parties talking in group's conference, with their flow status.</summary>
        GetConfGroupAttendeeListResult Attendees(int group)
        {
            var reply = new GetConfGroupAttendeeListResult();
            Conference conf;
            if (!m_Conferences.TryGetValue(group, out conf))
                return reply;
            var members = ConfMembers(group).Select(r => r["DialingNumber"]).ToList();
            foreach (Call leg in Calls.All.Where(c => c.ConfGroupNo == group))
            {
                string device = leg.Others(conf.Initiator).FirstOrDefault();
                if (device == null || leg.Of(device).State != ConnState.Connected)
                    continue;
                int flow;
                conf.Flow.TryGetValue(leg.Id, out flow);
                bool member = members.Contains(device);
                reply.listConfGroupAttendeeList.Add(new ConfGroupAttendeeList { GroupNo = group, DialingNumber = device, CallID = leg.Id, groupFlowStatus = flow, blMember = member, memberType = member ? AttendeeMember : AttendeeGuest });
            }
            return reply;
        }
    }
}
