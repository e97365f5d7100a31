// Stand-in for the CA's TSP CRM link, the outside library through which the 1st-party telephony service provider
// (TSP) and the CRM programs on top of it ask the CA to make calls. It can't be had here. This one listens on the
// TSP socket the CA keeps in HKCU\SOFTWARE\Lorvolin\KX-TDA CSTA\TSP_SOCKET ("127.0.0.1:33330") and speaks lines:
//   client -> CA : "MAKECALL <number>"      the CA dials the number (its make-call delegate, on the CA's thread)
//   CA -> client : "RESULT <callId>"         the call made; "RESULT" alone when no call was made
// Results go back in request order to the client that asked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace CATspCRM
{
    public class CCATspCRM : IDisposable
    {
        readonly Control m_Owner;
        readonly Delegate m_MakeCall;
        readonly TcpListener m_Listener;
        readonly Queue<StreamWriter> m_Waiting = new Queue<StreamWriter>();
        volatile bool m_bDisposed;

        /// <summary>Listens on endpoint ("ip:port"); makeCall (one string argument, the number) runs on owner's thread.</summary>
        public CCATspCRM(Control owner, Delegate makeCall, string endpoint)
        {
            m_Owner = owner;
            m_MakeCall = makeCall;
            string[] parts = (endpoint ?? "127.0.0.1:33330").Split(':');
            m_Listener = new TcpListener(IPAddress.Parse(parts[0]), parts.Length > 1 ? int.Parse(parts[1]) : 33330);
            m_Listener.Start();
            new Thread(Accept) { IsBackground = true, Name = "CATspCRM" }.Start();
        }

        public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

        void Accept()
        {
            try
            {
                while (!m_bDisposed)
                {
                    TcpClient client = m_Listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) { }
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                try
                {
                    string line;
                    while (!m_bDisposed && (line = reader.ReadLine()) != null)
                    {
                        if (!line.StartsWith("MAKECALL", StringComparison.OrdinalIgnoreCase))
                        {
                            writer.WriteLine("ERROR");
                            continue;
                        }
                        lock (m_Waiting)
                            m_Waiting.Enqueue(writer);
                        string number = line.Substring(8).Trim();
                        if (!m_Owner.IsDisposed)
                            m_Owner.BeginInvoke(m_MakeCall, number);
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>The CA's answer to the oldest waiting request: the call made, or empty for none.</summary>
        public void MakeCallResult(string callId)
        {
            StreamWriter writer = null;
            lock (m_Waiting)
                if (m_Waiting.Count > 0)
                    writer = m_Waiting.Dequeue();
            if (writer == null)
                return;
            try
            {
                writer.WriteLine(string.IsNullOrEmpty(callId) ? "RESULT" : "RESULT " + callId);
            }
            catch (Exception) { }
        }

        public void Dispose()
        {
            m_bDisposed = true;
            m_Listener.Stop();
        }
    }
}
