// Stand-in for the phone-system maker's native CSTA adapter, which can't be had here. It carries the requests of
// KXCstaAPI (012) over TCP to the stand-in phone system (stubs/PhoneSystem) as one JSON object a line, and hands
// what the stand-in sends back (events, linked replies, results) to the callback 012 registers.
//   request : {"fn":"AnswerCall","req":12,"args":[...]}
//   answer  : {"kind":0|1|2 (3 = link down, raised here when the link drops),"req":12,"type":<(int) EventType|ReplyType|ResultType>,"data":{"$type":"KXCstaAPI.X, KXCstaAPI",...}}
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace KXCstaAPI
{
    public static class CSTA_APIAdapter
    {
        /// <summary>kind: 0 event, 1 linked reply, 2 result, 3 link down (type 0, data null); type: the enum value;
        /// data: the 012 class of that answer.</summary>
        public delegate void ReceiveCallBack(int kind, int reqId, int type, object data);

        const int CSTA_OK = 0;
        const int CSTA_FAIL = 1;

        static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };
        static readonly object Sync = new object();
        static ReceiveCallBack m_Receive;
        static TcpClient m_Client;
        static StreamWriter m_Writer;
        static string m_Endpoint;

        public static void SetReceiveCallBack(ReceiveCallBack cb)
        {
            m_Receive = cb;
        }

        /// <summary>Opens the link to the phone system at ip:port, keeping an open link to the same place.</summary>
        public static int Connect(string ip, int port)
        {
            lock (Sync)
            {
                string endpoint = ip + ":" + port;
                if (m_Client != null && m_Client.Connected && endpoint == m_Endpoint)
                    return CSTA_OK;
                CloseLink();
                try
                {
                    var client = new TcpClient();
                    client.Connect(ip, port);
                    m_Client = client;
                    m_Endpoint = endpoint;
                    m_Writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
                    var reader = new StreamReader(client.GetStream(), Encoding.UTF8);
                    var thread = new Thread(() => ReadLoop(client, reader)) { IsBackground = true, Name = "CSTA_APIAdapter" };
                    thread.Start();
                    return CSTA_OK;
                }
                catch (Exception)
                {
                    CloseLink();
                    return CSTA_FAIL;
                }
            }
        }

        /// <summary>Sends one request; its answers come later through the receive callback.</summary>
        public static int Request(string function, int reqId, object[] args)
        {
            string line = JsonConvert.SerializeObject(new { fn = function, req = reqId, args = args }, Settings);
            lock (Sync)
            {
                if (m_Writer == null)
                    return CSTA_FAIL;
                try
                {
                    m_Writer.WriteLine(line);
                    return CSTA_OK;
                }
                catch (Exception)
                {
                    CloseLink();
                    return CSTA_FAIL;
                }
            }
        }

        public static int CAServerLogin(string ext, string pwd, int apTitle, byte[] ip, int port, string ver, int session, int reqId, int conKind, int ascId)
        {
            string address = string.Join(".", Array.ConvertAll(ip, b => b.ToString()));
            // The phone system's link also carries its CA server: an open link is kept, not swapped for another.
            bool open;
            lock (Sync)
                open = m_Client != null && m_Client.Connected;
            if (!open && Connect(address, port) != CSTA_OK)
                return CSTA_FAIL;
            return Request("CAServerLogin", reqId, new object[] { ext, pwd, apTitle, address, port, ver, session, conKind, ascId });
        }

        public static void Disconnect()
        {
            lock (Sync)
                CloseLink();
        }

        static void CloseLink()
        {
            if (m_Client != null)
                m_Client.Close();
            m_Client = null;
            m_Writer = null;
            m_Endpoint = null;
        }

        static void ReadLoop(TcpClient client, StreamReader reader)
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    JObject answer = JObject.Parse(line);
                    object data = answer["data"] == null || answer["data"].Type == JTokenType.Null ? null
                        : JsonConvert.DeserializeObject(answer["data"].ToString(), typeof(object), Settings);
                    ReceiveCallBack cb = m_Receive;
                    try
                    {
                        if (cb != null)
                            cb((int)answer["kind"], (int)answer["req"], (int)answer["type"], data);
                    }
                    catch (Exception)
                    {
                        // A failing receiver loses this answer, not the link.
                    }
                }
            }
            catch (Exception)
            {
            }
            bool current;
            lock (Sync)
            {
                current = m_Client == client;
                if (current)
                    CloseLink();
            }
            ReceiveCallBack down = m_Receive;
            if (current && down != null)
                down(3, -1, 0, null);
        }
    }
}
