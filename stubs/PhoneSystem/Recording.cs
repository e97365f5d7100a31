// Stand-in phone system (stands in for the PBX's two-way recording): the voice mail of the given group joins the
// extension's call and records it (a conference of the extension, its party and the voice mail); asked again, the
// voice mail leaves the call.
using System.Linq;

namespace PhoneSystem
{
    partial class Pbx
    {
        /// <summary>Starts or stops recording call of ext to voice-mail group vm; null when done.</summary>
        string TwoWayRec(string ext, Call call, string vm)
        {
            if (call == null || call.Of(ext) == null || call.Of(ext).State != ConnState.Connected || vm == "")
                return "no talking call at " + ext;
            if (call.Of(vm) != null)
                return Calls.Clear(vm, call);
            call.Conns.Add(new Conn { Device = vm, State = ConnState.Connected });
            // The recording extension is told as the first of the conference's parties, the voice mail as the last.
            CallEvent e = Calls.Report("Conferenced", call, ext, vm, "Conference");
            e.Parties.Remove(ext);
            e.Parties.Insert(0, ext);
            e.PrimaryOldCallId = e.SecondaryOldCallId = call.Id;
            return null;
        }
    }
}
