// Stand-in phone system (stands in for the PBX and its CA-server side): the server. It listens on 127.0.0.1 for
// the CSTA adapter stand-in's links, keeps the extensions' state and the calls, answers each request (Answers.cs)
// and takes the far party's commands (Commands.cs) on standard input and on an optional control port.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace PhoneSystem
{
    partial class Pbx
    {
        /// <summary>One lock for the whole model: requests and commands run one at a time.</summary>
        public readonly object Sync = new object();
        /// <summary>The data requests are answered from: this server's, or another CA server's of the network while
        /// a request for it is answered (NetworkData).</summary>
        public PbxData Data;
        /// <summary>The other CA servers' data, by the AscId the CA numbers them with (their place in
        /// [OtherCAServersInfo], from 1).</summary>
        readonly Dictionary<int, PbxData> m_Network = new Dictionary<int, PbxData>();
        readonly PbxData m_Own;
        public readonly CallModel Calls = new CallModel();
        readonly List<Session> m_Sessions = new List<Session>();
        /// <summary>Licence mode granted to an extension by a control command (a test's own call).</summary>
        readonly Dictionary<string, string> m_GrantedMode = new Dictionary<string, string>();

        public Pbx(PbxData data)
        {
            Data = m_Own = data;
            Calls.Changed = OnCallChanged;
            Calls.Refuses = Refuses;
        }

        /// <summary>An extension set to do-not-disturb, or already in a call, does not ring.</summary>
        string Refuses(string dest)
        {
            if (!IsExtension(dest))
                return null;
            KXCstaAPI.GetFwdDndResult fwdDnd = FwdDndOf(dest);
            if (fwdDnd.intFwdStatus && fwdDnd.intType == KXCstaAPI.CDataStrucMain.IntFwdDNDType.DNDAll)
                return "DND";
            return Calls.StateOf(dest) != null ? "Busy" : null;
        }

        public static void Log(string text)
        {
            Console.WriteLine(text);
        }

        /// <summary>The [ExtensionGroupMember] row of dialling number number, or null.</summary>
        public Dictionary<string, string> Extension(string number)
        {
            return number == null ? null : Data.Find("ExtensionGroupMember", "deviceNumber", number.Trim());
        }

        public bool IsExtension(string number)
        {
            return Extension(number) != null;
        }

        public IEnumerable<Session> Sessions
        {
            get { return m_Sessions.ToList(); }
        }

        public IEnumerable<Session> SessionsOf(string ext)
        {
            return m_Sessions.Where(s => s.Ext == ext).ToList();
        }

        public void Listen(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            // This CA server, the first of the network's, is reached at this port.
            var own = Data.Section("OtherCAServersInfo").FirstOrDefault();
            if (own != null)
                own["CAServerPortNo"] = port.ToString();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    var session = new Session(client);
                    lock (Sync)
                        m_Sessions.Add(session);
                    new Thread(() => Serve(session)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        void Serve(Session session)
        {
            try
            {
                string line;
                while ((line = session.Reader.ReadLine()) != null)
                {
                    JObject request = JObject.Parse(line);
                    string fn = (string)request["fn"];
                    int req = (int)request["req"];
                    var args = request["args"] as JArray ?? new JArray();
                    lock (Sync)
                    {
                        // The CA reaches the other CA servers of the network over this link: a request naming one (the
                        // login's AscId, or the AscId as the only argument; a conference group's number is no AscId) is
                        // answered from that server's data.
                        PbxData own = Data;
                        Data = NetworkData(fn == "CAServerLogin" && args.Count > 8 ? (int?)args[8]
                            : args.Count == 1 && args[0].Type == JTokenType.Integer && !fn.StartsWith("GetConfGroup") ? (int?)args[0] : null) ?? own;
                        try
                        {
                            Handle(session, fn, req, new Args(args));
                        }
                        catch (Exception ex)
                        {
                            // A request that cannot be carried out is refused, so the client does not wait on it.
                            Log("error " + fn + " [" + req + "]: " + ex.Message);
                            Fail(session, req);
                            Flush();
                        }
                        finally
                        {
                            Data = own;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            lock (Sync)
                Dropped(session);
        }

        /// <summary>The data of network server ascId: the file its [OtherCAServersInfo] row names in column dataFile
        /// (beside this server's file); null for this server or one without data.</summary>
        PbxData NetworkData(int? ascId)
        {
            var servers = m_Own.Section("OtherCAServersInfo");
            string file;
            if (ascId == null || ascId < 2 || ascId > servers.Count || !servers[ascId.Value - 1].TryGetValue("dataFile", out file) || file == "")
                return null;
            PbxData data;
            if (!m_Network.TryGetValue(ascId.Value, out data))
                m_Network[ascId.Value] = data = PbxData.Load(Path.Combine(m_Own.Folder, file));
            return data;
        }

        /// <summary>A link is gone: the others see that extension's CA log out.</summary>
        void Dropped(Session session)
        {
            if (!m_Sessions.Remove(session))
                return;
            session.Close();
            Log(session + " closed");
            if (session.Ext != null && !SessionsOf(session.Ext).Any())
                LoginStateChanged(session.Ext, false, session);
        }

        /// <summary>Closes the links of ext (control command "drop"), as when its network goes.</summary>
        public int Drop(string ext)
        {
            var links = SessionsOf(ext).ToList();
            foreach (Session s in links)
                Dropped(s);
            return links.Count;
        }

        /// <summary>Request arguments as the adapter sent them (enums as ints, library objects with "$type").</summary>
        public class Args
        {
            readonly JArray m_Args;
            public Args(JArray args) { m_Args = args; }
            public int Count { get { return m_Args.Count; } }
            JToken At(int i) { return i < m_Args.Count ? m_Args[i] : null; }
            public string S(int i) { JToken t = At(i); return t == null || t.Type == JTokenType.Null ? "" : ((string)t).Trim(); }
            public int I(int i) { JToken t = At(i); return t == null || t.Type == JTokenType.Null ? 0 : (int)t; }
            public bool B(int i) { JToken t = At(i); return t != null && t.Type == JTokenType.Boolean && (bool)t; }
            public T O<T>(int i)
            {
                JToken t = At(i);
                return t == null || t.Type == JTokenType.Null ? default(T) : t.ToObject<T>(Newtonsoft.Json.JsonSerializer.Create(Session.Json));
            }
            public override string ToString() { return m_Args.ToString(Newtonsoft.Json.Formatting.None); }
        }
    }
}
