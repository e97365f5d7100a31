// Stand-in phone system (stands in for the PBX's call back on busy and its CA-server prompt): an extension that
// asked for a call back on a busy or do-not-disturb party is prompted (CallBackNotificationEvent) once both it and
// that party are free again; it then calls the party itself.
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
            foreach (CallBackRequest cb in m_CallBacks.Where(c => Calls.StateOf(c.Ext) == null && Calls.StateOf(c.Party) == null).ToList())
            {
                m_CallBacks.Remove(cb);
                Log("call back " + cb.Id + " " + cb.Ext + " -> " + cb.Party);
                var prompt = new CallBackNotificationEvent { ID = cb.Id, prompted = true, dialingNumber = cb.Party, deviceNumber = DevNo(cb.Party),
                    deviceIDType = IsExtension(cb.Party) ? 0 : 1 };
                foreach (Session s in SessionsOf(cb.Ext))
                    s.Event(EventType.eventType_CallBackNotification, prompt);
            }
        }
    }
}
