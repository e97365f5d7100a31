/*
 * Runs a background TCP listener that reads each incoming connection as exactly two UTF-8 lines
 * and turns them into clsConferenceCommToken events. Outgoing tokens are sent the same way, over a
 * new connection per message. Two dictionaries guarded by m_lockRequest hold the outstanding
 * requests in each direction, keyed by trimmed extension. Each stored token's timer is started
 * only after it is stored, and its timeout handler removes the entry, tells the peer and raises a
 * local NG. Every removal path goes through a locked lookup-and-remove and stops the timer, so an
 * answer, a cancel and a timeout for the same entry are handled only once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using CA.Main;
using Components.CCustomItems;
using LoggerIF;

namespace CA.Conference
{
    /// <summary>
    /// The conference join service between CAs. Each CA listens on its conference ack port
    /// (CDataBuffer.iConfAckPort). A member asks the initiator of a running room to join it
    /// (JoinRequest); the initiator's user allows or refuses it (JoinResponse, with the dial string
    /// of the room when allowed). Each message is one TCP connection carrying a header line (sender
    /// extension, IP, ack port, group number) and the token's EncodeMessage.
    /// Requests waiting for their answer are kept per extension with the token's timer; every
    /// event is raised through OnMessageReceived on the thread that created the controller, with
    /// Requestor set to this side's role (Initiator: asked to accept, Member: asking to join).
    /// </summary>
    public class clsConferenceAckController : IDisposable
    {
        /// <summary>
        /// First header field; any other value makes OnReceived ignore the message.
        /// </summary>
        private const string HEADER = "CACONF";
        /// <summary>
        /// Milliseconds: the connect wait in Send and the read timeout on accepted connections.
        /// </summary>
        private const int CONNECT_TIMEOUT = 3000;

        public event EventHandler<EventArgs<clsConferenceCommToken>> OnMessageReceived = null;

        private readonly object m_lockRequest = new object();
        /// <summary>Requests this CA sent as a member, by initiator extension.</summary>
        private readonly Dictionary<string, clsConferenceCommToken> m_MemberRequests = new Dictionary<string, clsConferenceCommToken>();
        /// <summary>Requests this CA received as initiator, by member extension.</summary>
        private readonly Dictionary<string, clsConferenceCommToken> m_InitiatorRequests = new Dictionary<string, clsConferenceCommToken>();

        /// <summary>
        /// Null when the creator's thread has no synchronization context; Raise then calls handlers
        /// directly on the raising thread.
        /// </summary>
        private readonly SynchronizationContext m_Context;
        private readonly int m_Port;
        private TcpListener m_Listener = null;
        private Thread m_ListenThread = null;
        /// <summary>
        /// Volatile because the listen thread reads it while StopService clears it from another
        /// thread.
        /// </summary>
        private volatile bool m_IsRunning = false;

        public clsConferenceAckController() : this(CDataBuffer.iConfAckPort)
        {
        }

        public clsConferenceAckController(int Port)
        {
            // Must be read here: SynchronizationContext.Current on the listen or timer threads
            // would not be the creator's.
            m_Context = SynchronizationContext.Current;
            m_Port = Port;
            // Listening starts at once; a failure is only logged and returns false, and
            // StartService may be called again.
            StartService();
        }

        /// <summary>Port this controller listens on.</summary>
        public int Port
        {
            get { return m_Port; }
        }

        #region Service
        public bool StartService()
        {
            // Idempotent while the listener runs.
            if (m_IsRunning)
                return true;

            try
            {
                // IPAddress.Any accepts connections on every local interface.
                m_Listener = new TcpListener(IPAddress.Any, m_Port);
                m_Listener.Start();
                // Set before the thread starts, or its loop would end immediately.
                m_IsRunning = true;
                m_ListenThread = new Thread(ListenThread);
                // A background thread does not keep the process alive on exit.
                m_ListenThread.IsBackground = true;
                m_ListenThread.Name = "ConferenceAck";
                m_ListenThread.Start();
                CDebugLog.writeInfo("[clsConferenceAckController][StartService] - Port: " + m_Port.ToString());
                return true;
            }
            catch (Exception ex)
            {
                m_IsRunning = false;
                CErrorLog.writeError("[clsConferenceAckController][StartService] - " + ex.Message);
                return false;
            }
        }

        public void StopService()
        {
            // Cleared first, so the loop does not try another accept after the Stop below.
            m_IsRunning = false;

            try
            {
                if (m_Listener != null)
                {
                    // Stop makes the blocked AcceptTcpClient throw, which ends the listen loop.
                    m_Listener.Stop();
                    m_Listener = null;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[clsConferenceAckController][StopService] - " + ex.Message);
            }

            if (m_ListenThread != null)
            {
                // Waits at most one second for the thread to finish.
                m_ListenThread.Join(1000);
                m_ListenThread = null;
            }
        }

        public void Dispose()
        {
            StopService();

            // Timers are stopped so no timeout handler sends or raises anything after disposal.
            lock (m_lockRequest)
            {
                foreach (clsConferenceCommToken t in m_MemberRequests.Values)
                    t.StopTimer();
                foreach (clsConferenceCommToken t in m_InitiatorRequests.Values)
                    t.StopTimer();
                m_MemberRequests.Clear();
                m_InitiatorRequests.Clear();
            }
        }

        private void ListenThread()
        {
            while (m_IsRunning)
            {
                TcpClient client = null;
                try
                {
                    client = m_Listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // Stop() ends the accept with an exception.
                    break;
                }

                try
                {
                    // One connection carries one message and is closed after it is read.
                    using (client)
                    {
                        // A peer that connects but sends fewer than two lines within 3000 ms makes
                        // ReadLine throw; that is logged and the loop goes on.
                        client.ReceiveTimeout = CONNECT_TIMEOUT;
                        // Used as the reply address when the header's IP field is empty.
                        string remoteIP = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
                        using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
                        {
                            string header = reader.ReadLine();
                            string body = reader.ReadLine();
                            // A connection closed before both lines arrive is dropped without a
                            // message.
                            if (header != null && body != null)
                            {
                                OnReceived(header, body, remoteIP);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[clsConferenceAckController][ListenThread] - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// The address of this PC on the network of the phone system.
        /// </summary>
        public string GetCurrentPCIPAddress()
        {
            try
            {
                IPAddress server;
                // Connecting a UDP socket sends nothing; it only makes the system choose the local
                // address it would route toward the phone system's server.
                if (IPAddress.TryParse(CDataBuffer.strIP, out server))
                {
                    using (Socket s = new Socket(server.AddressFamily, SocketType.Dgram, ProtocolType.Udp))
                    {
                        s.Connect(server, 9);
                        return ((IPEndPoint)s.LocalEndPoint).Address.ToString();
                    }
                }

                // When strIP is not an address, the first non-loopback IPv4 address of the host is
                // used.
                foreach (IPAddress a in Dns.GetHostAddresses(Dns.GetHostName()))
                {
                    if (a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a))
                        return a.ToString();
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[clsConferenceAckController][GetCurrentPCIPAddress] - " + ex.Message);
            }

            // Loopback is the last resort, after an error or when no address was found.
            return IPAddress.Loopback.ToString();
        }
        #endregion

        #region Send
        /// <summary>
        /// Sends Token to ClientIP:ClientPort. A JoinRequest is this CA asking as a member: an OK
        /// request is kept until its answer comes or its timer ends; a second request to the same
        /// initiator, or a failed send, turns the token into NG. A JoinResponse is this CA answering
        /// as initiator: the request it answers is dropped, and an OK answer is also raised here
        /// so the member's slot starts ringing.
        /// </summary>
        public bool SendMessage(clsConferenceCommToken Token)
        {
            if (Token == null)
                return false;

            // The key is the peer's extension: the initiator for a JoinRequest, the member for a
            // JoinResponse.
            string key = Token.TokenExtension.Trim();
            bool bSent = false;

            switch (Token.MessageType)
            {
                case clsConferenceCommToken.CommunicationType.JoinRequest:
                    // Requestor records this side's role in the message, and on any token raised
                    // from it.
                    Token.Requestor = clsConferenceCommToken.RequestorType.Member;
                    if (Token.Result == clsConferenceCommToken.ResultType.OK)
                    {
                        lock (m_lockRequest)
                        {
                            // Only one outstanding request per initiator: a second one is marked
                            // NG with SameRequest, and nothing is sent or raised.
                            if (m_MemberRequests.ContainsKey(key))
                            {
                                Token.Result = clsConferenceCommToken.ResultType.NG;
                                Token.ReasonType = clsConferenceCommToken.ReasonTypeEnum.SameRequest;
                                return false;
                            }
                        }

                        // Sent outside the lock, since a send can block for up to 3000 ms.
                        bSent = Send(Token);
                        if (bSent)
                        {
                            // A new token built from Token is stored, and its timer, not the
                            // caller's token, drives the timeout.
                            clsConferenceCommToken pending = new clsConferenceCommToken(Token);
                            pending.OnTimeout += MemberRequest_OnTimeout;
                            lock (m_lockRequest)
                            {
                                m_MemberRequests[key] = pending;
                            }
                            // The timer starts only after the entry is stored, so a timeout always
                            // finds it.
                            pending.StartTimer();
                        }
                        else
                        {
                            // A failed send changes the caller's token to NG and also raises a
                            // failure event, so listeners learn of it the same way as other
                            // outcomes.
                            Token.Result = clsConferenceCommToken.ResultType.NG;
                            Token.ReasonType = clsConferenceCommToken.ReasonTypeEnum.NoReason;
                            clsConferenceCommToken failed = new clsConferenceCommToken(Token);
                            Raise(failed);
                        }
                    }
                    else
                    {
                        // A JoinRequest that is already NG is a withdrawal: the local entry is
                        // dropped and its timer stopped before the initiator is told.
                        RemoveRequest(m_MemberRequests, key);
                        bSent = Send(Token);
                    }
                    break;

                case clsConferenceCommToken.CommunicationType.JoinResponse:
                    Token.Requestor = clsConferenceCommToken.RequestorType.Initiator;
                    // The wait ends when answering begins: the entry is removed even if the send
                    // below fails.
                    RemoveRequest(m_InitiatorRequests, key);
                    Token.IsReplied = true;
                    bSent = Send(Token);
                    // Only a delivered OK answer is raised locally; a refusal raises nothing here.
                    if (bSent && Token.Result == clsConferenceCommToken.ResultType.OK)
                    {
                        Raise(new clsConferenceCommToken(Token));
                    }
                    break;
            }

            return bSent;
        }

        /// <summary>
        /// Answers the join request of Extension: allowed with the room's dial string, or refused.
        /// False when no request of that extension is waiting.
        /// </summary>
        public bool ReplyJoinRequest(string Extension, bool IsAllow, string MakeCallString, int GroupID, string GroupName)
        {
            clsConferenceCommToken token = null;
            lock (m_lockRequest)
            {
                clsConferenceCommToken pending;
                // The stored request is read under the lock and a new token is built from it, so
                // the reply below is made on that token; SendMessage then removes the entry.
                if (Extension != null && m_InitiatorRequests.TryGetValue(Extension.Trim(), out pending))
                    token = new clsConferenceCommToken(pending);
            }

            if (token == null)
                return false;

            token.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
            token.OwnExtension = CDataBuffer.strExt;
            if (IsAllow)
            {
                token.Result = clsConferenceCommToken.ResultType.OK;
                token.MakeCallString = MakeCallString == null ? string.Empty : MakeCallString;
                token.GroupID = GroupID;
                token.GroupName = GroupName == null ? string.Empty : GroupName;
            }
            else
            {
                token.Result = clsConferenceCommToken.ResultType.NG;
                token.ReasonType = clsConferenceCommToken.ReasonTypeEnum.NotAllowJoin;
            }

            // Example: member 201 waiting and IsAllow true gives a JoinResponse OK with the dial
            // string; entry 201 is removed and the OK is raised locally.
            return SendMessage(token);
        }

        /// <summary>True while a join request of Extension waits for this initiator's answer.</summary>
        public bool IsJoinRequestPending(string Extension)
        {
            lock (m_lockRequest)
            {
                return Extension != null && m_InitiatorRequests.ContainsKey(Extension.Trim());
            }
        }

        private bool Send(clsConferenceCommToken Token)
        {
            try
            {
                // An empty OwnExtension falls back to this CA's extension.
                string own = string.IsNullOrEmpty(Token.OwnExtension) ? CDataBuffer.strExt : Token.OwnExtension;
                // Example header "CACONF|201|ip|5000|3": sender extension, the address and port
                // the receiver should answer to, and the room number; the receiver needs all five
                // fields.
                string header = HEADER + "|" + own.Trim() + "|" + Token.TokenIP.Trim() + "|" + Token.TokenPort.ToString() + "|" + Token.RequestInfo.GroupNo.ToString();
                // Each part ends with a newline so the receiver's two ReadLine calls get exactly
                // header and body; a body containing a newline would be cut short.
                byte[] data = Encoding.UTF8.GetBytes(header + "\n" + Token.EncodeMessage + "\n");

                using (TcpClient client = new TcpClient())
                {
                    IAsyncResult ar = client.BeginConnect(Token.ClientIP.Trim(), Token.ClientPort, null, null);
                    // The connect wait is bounded by CONNECT_TIMEOUT; on timeout the using block
                    // disposes the client, which abandons the attempt.
                    if (!ar.AsyncWaitHandle.WaitOne(CONNECT_TIMEOUT) || !client.Connected)
                    {
                        CErrorLog.writeError("[clsConferenceAckController][Send] - no connection to " + Token.ClientIP + ":" + Token.ClientPort.ToString());
                        return false;
                    }
                    client.EndConnect(ar);
                    NetworkStream ns = client.GetStream();
                    ns.Write(data, 0, data.Length);
                    ns.Flush();
                }

                CDebugLog.writeInfo("[clsConferenceAckController][Send] - " + Token.MessageType.ToString() + " " + Token.Result.ToString() + " to " + Token.TokenExtension);
                return true;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[clsConferenceAckController][Send] - " + ex.Message);
                return false;
            }
        }
        #endregion

        #region Receive
        private void OnReceived(string Header, string Body, string RemoteIP)
        {
            string[] h = Header.Split('|');
            // Fewer than five fields or a different tag means the message is not for this service.
            if (h.Length < 5 || h[0] != HEADER)
                return;

            clsConferenceCommToken token = new clsConferenceCommToken();
            token.EncodeMessage = Body;
            // A body that decodes to an Unknown message type is dropped.
            if (token.MessageType == clsConferenceCommToken.CommunicationType.Unknown)
                return;

            int port = 0;
            int groupNo = 0;
            // An unparsable port or group number stays 0.
            int.TryParse(h[3], out port);
            int.TryParse(h[4], out groupNo);

            string sender = h[1].Trim();
            token.TokenExtension = sender;
            // The header's IP is preferred; the connection's remote address is the fallback.
            token.ClientIP = string.IsNullOrEmpty(h[2].Trim()) ? RemoteIP : h[2].Trim();
            token.ClientPort = port;
            // The token is turned around: Client fields point at the sender and Token/Own fields
            // at this CA, so replying with it reaches the sender.
            token.OwnExtension = CDataBuffer.strExt;
            token.TokenIP = GetCurrentPCIPAddress();
            token.TokenPort = m_Port;
            token.RequestInfo.GroupNo = groupNo;
            token.RequestInfo.Extension = sender;

            switch (token.MessageType)
            {
                case clsConferenceCommToken.CommunicationType.JoinRequest:
                    token.Requestor = clsConferenceCommToken.RequestorType.Initiator;
                    if (token.Result == clsConferenceCommToken.ResultType.OK)
                    {
                        bool bSame;
                        lock (m_lockRequest)
                        {
                            bSame = m_InitiatorRequests.ContainsKey(sender);
                        }

                        // A second OK request from a member already waiting is refused with
                        // SameRequest directly, and nothing is raised locally.
                        if (bSame)
                        {
                            clsConferenceCommToken reply = new clsConferenceCommToken(token);
                            reply.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
                            reply.Result = clsConferenceCommToken.ResultType.NG;
                            reply.ReasonType = clsConferenceCommToken.ReasonTypeEnum.SameRequest;
                            Send(reply);
                            return;
                        }

                        clsConferenceCommToken pending = new clsConferenceCommToken(token);
                        pending.OnTimeout += InitiatorRequest_OnTimeout;
                        lock (m_lockRequest)
                        {
                            m_InitiatorRequests[sender] = pending;
                        }
                        // The timer starts after the entry is stored, as on the member side.
                        pending.StartTimer();
                    }
                    else
                    {
                        // The member withdrew its request.
                        if (!RemoveRequest(m_InitiatorRequests, sender))
                            return;
                    }
                    Raise(token);
                    break;

                case clsConferenceCommToken.CommunicationType.JoinResponse:
                    token.Requestor = clsConferenceCommToken.RequestorType.Member;
                    clsConferenceCommToken request = null;
                    lock (m_lockRequest)
                    {
                        // Taken out under the lock, so a timeout racing with this answer finds
                        // nothing.
                        if (m_MemberRequests.TryGetValue(sender, out request))
                            m_MemberRequests.Remove(sender);
                    }

                    // An answer to no request of ours (cancelled or timed out) is dropped.
                    if (request == null)
                        return;

                    request.StopTimer();
                    // The request details come from what this side sent, not from what the
                    // initiator echoed.
                    token.RequestInfo.Copy(request.RequestInfo);
                    token.IsReplied = true;
                    Raise(token);
                    break;
            }
        }
        #endregion

        #region Cancel
        /// <summary>
        /// Withdraws every waiting request of one side: a member's requests are withdrawn at their
        /// initiators (JoinRequest NG), an initiator's received requests are refused (JoinResponse
        /// NG).
        /// </summary>
        public void CancelRequest(clsConferenceCommToken.RequestorType Requestor)
        {
            List<clsConferenceCommToken> tokens = new List<clsConferenceCommToken>();
            // Example: Member sends every stored request back as JoinRequest NG (a withdrawal);
            // Initiator sends JoinResponse NG (a refusal). Nothing is raised locally.
            Dictionary<string, clsConferenceCommToken> list = Requestor == clsConferenceCommToken.RequestorType.Member ? m_MemberRequests : m_InitiatorRequests;

            lock (m_lockRequest)
            {
                tokens.AddRange(list.Values);
                list.Clear();
            }

            foreach (clsConferenceCommToken t in tokens)
            {
                t.StopTimer();
                t.MessageType = Requestor == clsConferenceCommToken.RequestorType.Member ?
                    clsConferenceCommToken.CommunicationType.JoinRequest : clsConferenceCommToken.CommunicationType.JoinResponse;
                t.Result = clsConferenceCommToken.ResultType.NG;
                t.ReasonType = clsConferenceCommToken.ReasonTypeEnum.NoReason;
                // Sends run after the lock is released; each can block up to 3000 ms, and failures
                // are only logged.
                Send(t);
            }
        }

        /// <summary>
        /// The member of Extension is already on the initiator's room (its call rang): its request
        /// needs no answer any more.
        /// </summary>
        public void CancelRequestByInitiator(string Extension)
        {
            if (Extension == null)
                return;

            // Only the entry and its timer go; nothing is sent or raised.
            RemoveRequest(m_InitiatorRequests, Extension.Trim());
        }

        /// <summary>
        /// Room GroupNo went idle: the member's requests to it are dropped without telling the
        /// initiator, and this side is told the join did not happen.
        /// </summary>
        public void CancelMemberRequestWithoutReply(int GroupNo)
        {
            List<clsConferenceCommToken> tokens = new List<clsConferenceCommToken>();
            lock (m_lockRequest)
            {
                // Walks a copy so entries can be removed from the dictionary during the loop.
                foreach (KeyValuePair<string, clsConferenceCommToken> kv in new List<KeyValuePair<string, clsConferenceCommToken>>(m_MemberRequests))
                {
                    if (kv.Value.RequestInfo.GroupNo == GroupNo)
                    {
                        tokens.Add(kv.Value);
                        m_MemberRequests.Remove(kv.Key);
                    }
                }
            }

            foreach (clsConferenceCommToken t in tokens)
            {
                t.StopTimer();
                // Raised as JoinResponse NG with InconsistentTiming; the initiator is not
                // contacted.
                RaiseLocalAnswer(t, clsConferenceCommToken.ReasonTypeEnum.InconsistentTiming);
            }
        }

        /// <summary>
        /// Extension logged out of CA: its request to this initiator is dropped (its slot is
        /// removed), and a request of this member to it fails.
        /// </summary>
        public void CancelRequestOnCALogout(string Extension)
        {
            if (Extension == null)
                return;

            string key = Extension.Trim();
            clsConferenceCommToken asked = null;
            clsConferenceCommToken asking = null;
            lock (m_lockRequest)
            {
                // The same extension can be in both tables, and both entries are handled.
                if (m_InitiatorRequests.TryGetValue(key, out asked))
                    m_InitiatorRequests.Remove(key);
                if (m_MemberRequests.TryGetValue(key, out asking))
                    m_MemberRequests.Remove(key);
            }

            if (asked != null)
            {
                asked.StopTimer();
                // Raised from the initiator's view as a JoinRequest NG with UserLogout, shaped
                // like a withdrawal.
                clsConferenceCommToken t = new clsConferenceCommToken(asked);
                t.MessageType = clsConferenceCommToken.CommunicationType.JoinRequest;
                t.Requestor = clsConferenceCommToken.RequestorType.Initiator;
                t.Result = clsConferenceCommToken.ResultType.NG;
                t.ReasonType = clsConferenceCommToken.ReasonTypeEnum.UserLogout;
                Raise(t);
            }

            if (asking != null)
            {
                asking.StopTimer();
                RaiseLocalAnswer(asking, clsConferenceCommToken.ReasonTypeEnum.UserLogout);
            }
        }

        private void MemberRequest_OnTimeout(object sender, EventArgs e)
        {
            clsConferenceCommToken t = sender as clsConferenceCommToken;
            // False from RemoveRequest means an answer or cancel already took the entry, so a late
            // timeout does nothing.
            if (t == null || !RemoveRequest(m_MemberRequests, t.TokenExtension.Trim()))
                return;

            // The initiator is told the request is withdrawn, and this side that it failed.
            clsConferenceCommToken withdraw = new clsConferenceCommToken(t);
            withdraw.MessageType = clsConferenceCommToken.CommunicationType.JoinRequest;
            withdraw.Result = clsConferenceCommToken.ResultType.NG;
            withdraw.ReasonType = clsConferenceCommToken.ReasonTypeEnum.TimeOut;
            Send(withdraw);

            RaiseLocalAnswer(t, clsConferenceCommToken.ReasonTypeEnum.TimeOut);
        }

        private void InitiatorRequest_OnTimeout(object sender, EventArgs e)
        {
            clsConferenceCommToken t = sender as clsConferenceCommToken;
            if (t == null || !RemoveRequest(m_InitiatorRequests, t.TokenExtension.Trim()))
                return;

            // Not answered in time: the member is refused and its slot removed here.
            clsConferenceCommToken refuse = new clsConferenceCommToken(t);
            refuse.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
            refuse.Result = clsConferenceCommToken.ResultType.NG;
            refuse.ReasonType = clsConferenceCommToken.ReasonTypeEnum.TimeOut;
            Send(refuse);

            // Shaped like a member withdrawal, so the initiator side handles a timeout the same
            // way.
            clsConferenceCommToken local = new clsConferenceCommToken(t);
            local.MessageType = clsConferenceCommToken.CommunicationType.JoinRequest;
            local.Requestor = clsConferenceCommToken.RequestorType.Initiator;
            local.Result = clsConferenceCommToken.ResultType.NG;
            local.ReasonType = clsConferenceCommToken.ReasonTypeEnum.TimeOut;
            Raise(local);
        }

        /// <summary>
        /// Builds the event a member sees when its join ends without an answer from the initiator.
        /// </summary>
        private void RaiseLocalAnswer(clsConferenceCommToken Request, clsConferenceCommToken.ReasonTypeEnum Reason)
        {
            clsConferenceCommToken t = new clsConferenceCommToken(Request);
            t.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
            t.Requestor = clsConferenceCommToken.RequestorType.Member;
            t.Result = clsConferenceCommToken.ResultType.NG;
            t.ReasonType = Reason;
            Raise(t);
        }

        /// <summary>
        /// Returns true only to the caller that actually removed the entry; the timer is stopped
        /// outside the lock.
        /// </summary>
        private bool RemoveRequest(Dictionary<string, clsConferenceCommToken> List, string Key)
        {
            clsConferenceCommToken t = null;
            lock (m_lockRequest)
            {
                if (List.TryGetValue(Key, out t))
                    List.Remove(Key);
            }

            if (t == null)
                return false;

            t.StopTimer();
            return true;
        }

        private void Raise(clsConferenceCommToken Token)
        {
            // Read once into a local, so an unsubscribe between the null check and the call cannot
            // make it null.
            EventHandler<EventArgs<clsConferenceCommToken>> handler = OnMessageReceived;
            if (handler == null)
                return;

            EventArgs<clsConferenceCommToken> e = new EventArgs<clsConferenceCommToken>(Token);
            // Post is asynchronous: handlers get this same token object after Raise has returned.
            if (m_Context != null)
                m_Context.Post(o => handler(this, e), null);
            else
                handler(this, e);
        }
        #endregion
    }
}
