// Stand-in phone system (stands in for the PBX's call back on busy and its CA-server prompt): an extension that
// asked for a call back on a busy or do-not-disturb party is prompted (CallBackNotificationEvent) once both it and
// that party are free again; it then calls the party itself. A prompt not taken up times out (the command
// "callback timeout <ext>"): the extension is told so (prompted false).
using System.Collections.Generic;
using System.Linq;
using KXCstaAPI;

namespace PhoneSystem
{
    partial class Pbx
    {
        class CallBackRequest
        {
            public int Id;
            public string Ext;
            public string Party;
        }

        readonly List<CallBackRequest> m_CallBacks = new List<CallBackRequest>();
        int m_LastCallBackId;
        readonly List<CallBackRequest> m_Prompted = new List<CallBackRequest>();

        /// <summary>ext asks for a call back on the party of its refused call; null when the call is not one.</summary>
        string SetCallBack(string ext, Call call)
        {
            if (call == null || call.Of(ext) == null || call.Of(call.Called) != null || string.IsNullOrEmpty(call.Called))
                return "no busy call at " + ext;
            m_CallBacks.Add(new CallBackRequest { Id = ++m_LastCallBackId, Ext = ext, Party = call.Called });
            return null;
        }

        /// <summary>Prompts each waiting extension whose party and own phone are both free now.</summary>
        void PromptCallBacks()
        {
            // A prompt is taken up once its extension is on the phone again.
            m_Prompted.RemoveAll(c => Calls.StateOf(c.Ext) != null);
            foreach (CallBackRequest cb in m_CallBacks.Where(c => Calls.StateOf(c.Ext) == null && Calls.StateOf(c.Party) == null).ToList())
            {
                m_CallBacks.Remove(cb);
                m_Prompted.Add(cb);
                Log("call back " + cb.Id + " " + cb.Ext + " -> " + cb.Party);
                Notify(cb, true);
            }
        }

        void Notify(CallBackRequest cb, bool prompted)
        {
            var prompt = new CallBackNotificationEvent { ID = cb.Id, prompted = prompted, dialingNumber = cb.Party, deviceNumber = DevNo(cb.Party),
                deviceIDType = IsExtension(cb.Party) ? 0 : 1 };
            foreach (Session s in SessionsOf(cb.Ext))
                s.Event(EventType.eventType_CallBackNotification, prompt);
        }

        /// <summary>The prompts of ext time out; the number of them.</summary>
        public int TimeOutCallBacks(string ext)
        {
            List<CallBackRequest> due = m_Prompted.Where(c => c.Ext == ext).ToList();
            foreach (CallBackRequest cb in due)
            {
                m_Prompted.Remove(cb);
                Log("call back " + cb.Id + " timed out");
                Notify(cb, false);
            }
            return due.Count;
        }
    }
}
