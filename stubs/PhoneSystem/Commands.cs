// Stand-in phone system (stands in for the PBX and its CA-server side): the commands with which a person or a
// test plays the far party and the phone system's own side, one a line, answered "ok ..." or "error ...":
//   call <from> <to>          <from> (a far number, or an extension's own handset) calls <to>; answers the call id
//   answer <device> [callid]  <device> answers its ringing call (an ICD agent: a call waiting at its group)
//   hangup <device> [callid]  <device> leaves its call
//   mw <ext> on|off [from]    message-waiting lamp of <ext>, left by <from>
//   mode <ext> <mode>         licence mode (pro, console, ...) the next login of <ext> is granted
//   drop <ext>                closes the links of <ext>, as when its network goes
//   callback timeout <ext>    the call-back prompts <ext> did not take up time out
//   calls                     lists the calls
using System;
using System.Linq;

namespace PhoneSystem
{
    static class Commands
    {
        public static string Run(Pbx pbx, string line)
        {
            string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0)
                return "error empty command";
            string Arg(int i) => i < w.Length ? w[i] : null;
            lock (pbx.Sync)
            {
                try
                {
                    string error;
                    switch (w[0].ToLowerInvariant())
                    {
                        case "call":
                            if (Arg(2) == null)
                                return "error call <from> <to>";
                            Call call = pbx.Calls.Make(w[1], w[2], pbx.IsExtension(w[1]));
                            return "ok " + call.Id;
                        case "answer":
                            if (Arg(1) == null)
                                return "error answer <device> [callid]";
                            Call ringing = Arg(2) != null ? pbx.Calls.Find(w[2]) : pbx.Calls.FindOf(w[1], ConnState.Alerting);
                            // An agent of an ICD group takes a call waiting in the group's queue.
                            error = ringing == null || ringing.Of(w[1]) == null ? pbx.TakeIcdCall(w[1], ringing) : pbx.Calls.Answer(w[1], ringing);
                            return error == null ? "ok" : "error " + error;
                        case "hangup":
                            if (Arg(1) == null)
                                return "error hangup <device> [callid]";
                            error = pbx.Calls.Clear(w[1], Arg(2) != null ? pbx.Calls.Find(w[2]) : pbx.Calls.FindOf(w[1]));
                            return error == null ? "ok" : "error " + error;
                        case "mw":
                            if (Arg(2) == null || !pbx.IsExtension(w[1]))
                                return "error mw <ext> on|off [from]";
                            pbx.SetMessageWaiting(w[1], Arg(3) ?? "", w[2] == "on");
                            return "ok";
                        case "mode":
                            if (Arg(2) == null || !pbx.IsExtension(w[1]))
                                return "error mode <ext> <mode>";
                            pbx.Grant(w[1], w[2]);
                            return "ok";
                        case "drop":
                            if (Arg(1) == null)
                                return "error drop <ext>";
                            return "ok " + pbx.Drop(w[1]);
                        case "callback":
                            if (Arg(1) != "timeout" || Arg(2) == null)
                                return "error callback timeout <ext>";
                            return "ok " + pbx.TimeOutCallBacks(w[2]);
                        case "calls":
                            return "ok " + string.Join(" | ", pbx.Calls.All.Select(c => c.Id + ": " + string.Join(", ", c.Conns.Select(n => n.Device + " " + n.State))));
                        default:
                            return "error unknown command " + w[0];
                    }
                }
                catch (Exception ex)
                {
                    return "error " + ex.Message;
                }
                finally
                {
                    // The changes go out to the monitoring clients.
                    pbx.Flush();
                }
            }
        }
    }
}
