// Stand-in phone system (stands in for the PBX and its CA-server side): one client link. It reads the adapter's
// request lines {"fn","req","args"} and writes answer lines {"kind","req","type","data"}, data carrying its
// KXCstaAPI class in "$type" (see stubs/CSTA_APIAdapter).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;

namespace PhoneSystem
{
    class Session
    {
        public const int KindEvent = 0, KindReply = 1, KindResult = 2;
        public static readonly JsonSerializerSettings Json = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };
        static int s_LastId;

        readonly TcpClient m_Client;
        readonly StreamWriter m_Writer;
        public readonly StreamReader Reader;
        public readonly int Id = ++s_LastId;
        /// <summary>The extension logged in on this link (null before a login succeeds).</summary>
        public string Ext;
        /// <summary>Association id the client gave at login (a PBX login gives none: the own server's, 1).</summary>
        public int AscId;
        public bool CAServer;
        public readonly HashSet<string> Monitored = new HashSet<string>();
        public readonly HashSet<string> MonitoredGroups = new HashSet<string>();
        /// <summary>The client monitors the conference groups (StartConfGroupMonitorReq).</summary>
        public bool ConfMonitor;

        public Session(TcpClient client)
        {
            m_Client = client;
            m_Writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
            Reader = new StreamReader(client.GetStream(), Encoding.UTF8);
        }

        public void Send(int kind, int req, int type, object data)
        {
            Blank(data, 3);
            string line = JsonConvert.SerializeObject(new Answer { kind = kind, req = req, type = type, data = data }, Json);
            lock (m_Writer)
            {
                try
                {
                    m_Writer.WriteLine(line);
                }
                catch (Exception)
                {
                }
            }
        }

        public void Event(object type, object data)
        {
            Assoc(data);
            Send(KindEvent, -1, Convert.ToInt32(type), data);
        }

        public void Reply(int req, object type, object data)
        {
            Send(KindReply, req, Convert.ToInt32(type), data);
        }

        public void Result(int req, object type, object data)
        {
            Assoc(data);
            Send(KindResult, req, Convert.ToInt32(type), data);
        }

        /// <summary>A link's events and results carry the association id the client logged in with.</summary>
        void Assoc(object data)
        {
            var assoc = data == null ? null : data.GetType().GetField("asscID");
            if (assoc != null && assoc.FieldType == typeof(int))
                assoc.SetValue(data, AscId);
        }

        /// <summary>A phone system sends no missing texts: null strings (also in nested data and lists) go out empty.</summary>
        static void Blank(object obj, int depth)
        {
            if (obj == null || depth == 0 || obj is string || obj.GetType().IsPrimitive || obj is Array)
                return;
            if (obj is System.Collections.IList)
            {
                foreach (object item in (System.Collections.IList)obj)
                    Blank(item, depth - 1);
                return;
            }
            foreach (var f in obj.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                if (f.FieldType == typeof(string))
                {
                    if (f.GetValue(obj) == null)
                        f.SetValue(obj, "");
                }
                else if (!f.FieldType.IsValueType)
                    Blank(f.GetValue(obj), depth - 1);
            }
        }

        public void Close()
        {
            m_Client.Close();
        }

        public override string ToString()
        {
            return "link " + Id + (Ext == null ? "" : " (" + Ext + ")");
        }

        class Answer
        {
            public int kind;
            public int req;
            public int type;
            public object data;
        }
    }
}
