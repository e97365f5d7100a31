/*
 * Runs one extension's side of a peer-to-peer chat protocol. It keeps a session per remote
 * extension and negotiates each session with a ConnectionRequest/ConectionOk exchange. Outgoing
 * text is held until that exchange finishes, and finished packets go to a Dispatcher that tracks
 * responses and retransmissions. Inbound bytes arrive through ServerSocketCallback, are decoded by
 * ChatParser and are routed by packet type to handlers that check the sender against the session
 * tables before raising MessageRecieveEvent. Sessions live in a main-PBX dictionary keyed by
 * extension and a CA-server dictionary keyed by "extension;serverIP", while mTotalList remembers
 * peers that completed a handshake. InitializeChatController must succeed before the public send
 * and prepare calls act, and mChatListObject guards the dictionaries and pending-text queues.
 */
using System;
using System.Net;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace TALVINIX.Shared.ChatEngine
{
    /// <summary>
    /// The Dispatcher is constructed with this instance. TimeOutCallback and StopTranmissionPacket
    /// are public so that timeout handling from outside the class can reach the session state kept
    /// here.
    /// </summary>
    public class ChatController : IRetranmissionTimeOut
    {
        /// <summary>
        /// Signature of MessageRecieveEvent. inOtherServer is true for CA-server peers.
        /// inServerPort is -1 for every event except incoming Text_V2 messages, where it carries
        /// the server port the sender put in its packet. For events from validated inbound packets
        /// on main-PBX sessions, inIPAddress is empty.
        /// </summary>
        public delegate void MessageRecieve(MessageType inMessageType, string inExtensionNumber, string inMessage, Boolean inOtherServer, String inExtensionName, String inIPAddress, int inServerPort);

        /// <summary>
        /// Result codes of the public calls. Most calls start from ChatControllerNotInitialised or
        /// ChatSessionNotExists and move to Suceed only once every check and the dispatch pass, so
        /// a caller sees the first condition that failed.
        /// </summary>
        public enum ChatControllerErrorCode
        {
            Suceed,
            ChatSessionExists,
            ChatSessionNotExists,
            ReachMaximumChatLimit,
            FailToStartChatController,
            FailStartChatSession,
            ChatControllerNotInitialised,
            CAServerChatNotSupported,
            Error,
            Unknown
        };

        /// <summary>
        /// Kinds of events raised through MessageRecieveEvent. The message argument's meaning
        /// depends on the kind: the peer's version text for StartChatSessionSuceed, the undelivered
        /// text for MessageFailtoDeliver, the access code for ReplyForPBXAccessCode, or the port
        /// text for ConferencePortResponse.
        /// </summary>
        public enum MessageType
        {
            StartChatSessionSuceed,
            FailStartChatSession,
            UserDoNotSupportOtherPBXChat,
            UserReachMaximumChatLimit,
            IncomingChatSession,
            IncomingMessage,
            MessageFailtoDeliver,
            UserLogout,
            UserCloseConnection,
            ConnectionIsNotInitialize,
            Unknown,
            /// <summary>
            /// TypingMessageProcessing casts the incoming ChatPacketType straight to this enum, so
            /// TypingMessage and TypingMessageClear are tied by numeric value to their
            /// ChatPacketType counterparts. Inserting or reordering members above them changes what
            /// the application receives.
            /// </summary>
            TypingMessage,
            TypingMessageClear,
            ChatServerDisconnected,
            UserChatControllerShutDown,
            ReplyForPBXAccessCode,
            ConferencePortResponse
        };

        /// <summary>
        /// Per-peer session state, stored as the value in a session dictionary. After a handshake
        /// the same object is also added to mTotalList, so a change made through one collection is
        /// seen through the other.
        /// </summary>
        private class ChatConnectionSessionInfo
        {
            /// <summary>
            /// Peer's listening port. Every packet built for this session is addressed to it, and
            /// it is refreshed whenever the peer sends a new ConnectionRequest.
            /// </summary>
            public int mPortNumber;
            /// <summary>
            /// Set once the first SendMessage has tried a ConnectionRequest, so later messages only
            /// queue. Timeouts, refusals, close notices and ConnectionNotInitialize set it back to
            /// false, so the next SendMessage tries again.
            /// </summary>
            public bool mConnectionInit;
            /// <summary>
            /// Stops UserLogout from being reported twice for one session. It is set when the first
            /// Logout is reported and cleared by every new handshake.
            /// </summary>
            public bool mLogout;
            public bool mConnectionRequested;
            /// <summary>
            /// True when the peer's version is below CHAT_VERSION. Such peers get plain Text with
            /// no acknowledgement and no typing packets. On unprepare they are removed at once
            /// instead of being sent CloseConnection.
            /// </summary>
            public bool mLegacyMode;
            /// <summary>
            /// Source port the peer's packets come from. Zero means not yet known; in that case
            /// ValidChatExtensionCheck compares listening ports instead. Close processing sets it
            /// back to zero.
            /// </summary>
            public int mSendingPortNumber;
            /// <summary>
            /// Transaction ID of the last accepted ID-carrying packet, used to recognise
            /// retransmitted copies. It is -1 until the first one arrives. ValidChatExtensionCheck
            /// swaps it with each incoming ID.
            /// </summary>
            public int mLastRecieveTransactionID = -1;
            /// <summary>
            /// Transaction ID of this side's outstanding CloseConnection, written through a ref
            /// argument by SendCloseConnectionRequest. An Acknowledgement carrying the same ID
            /// removes the session.
            /// </summary>
            public int mCloseConnectionTransactionID = -1;

            /// <summary>
            /// True until the handshake completes. While it is true, SendMessage queues text
            /// instead of sending it, and typing and close requests are not sent.
            /// </summary>
            public bool mInitialConnection = true;
            /// <summary>
            /// Selects which dictionary the entry belongs to. TextProcessing and the shutdown
            /// broadcasts rely on it because they work from mTotalList, where no key is available.
            /// </summary>
            public bool mMainConnection = true;
            public String mExtensionNumber = string.Empty;
            public String mIPAddress = string.Empty;
            /// <summary>
            /// CA server IP that forms the second half of the CA dictionary key.
            /// ValidChatExtensionCheck returns it so handlers can rebuild that key.
            /// </summary>
            public String mServerIPAddress = string.Empty;
        };

        /// <summary>
        /// Limit on the combined size of both session dictionaries. It is checked when a session is
        /// prepared locally or requested by a peer, and InitializeChatController replaces it.
        /// </summary>
        private int mMaxChatSession = 4; // default
        private string mLocalDeviceIP = string.Empty;
        /// <summary>
        /// Local listening port. After initialisation it holds the port the chat server actually
        /// bound, or -1 if binding failed.
        /// </summary>
        private int mPortNumber = 42525; // defauit
        private string mOwnExtensionName = string.Empty;
        private string mOwnExtensionNumber = string.Empty;
        private bool mCAServerSupport;
        private string mServerIPAddress = string.Empty;
        private string mPBXAccessCode = string.Empty;
        /// <summary>
        /// Chat server port, -1 until InitializeChatController sets it. It goes into
        /// ConnectionRequest and Text_V2 packets, and in TLS mode the parser uses it instead of the
        /// listening port.
        /// </summary>
        private int mServerPortNo = -1;
        /// <summary>
        /// Gate for the public API. It is set only after the server and the dispatcher both start,
        /// and cleared first in teardown, so calls made during teardown return
        /// ChatControllerNotInitialised.
        /// </summary>
        private bool mInitialize;
        /// <summary>
        /// The limit and the timer are read only when StartInitializeChatController initialises the
        /// dispatcher. Changing them through the properties therefore affects the next
        /// initialisation, not sessions already running.
        /// </summary>
        private int mRetranmisionLimit = 4; // default
        private int mRetranmisionTimer = 6; // default
        /// <summary>
        /// Value returned as text to peers that send ConferencePortRequest. It stays 0 unless the
        /// initialisation overload that takes a conference port is used.
        /// </summary>
        private int mConferencePort;
        private ChatServer mChatServer;
        private Dispatcher mDispatcher;
        private ChatParser mParser;

        /// <summary>
        /// Version sent in ConnectionRequest and ConectionOk packets. A peer reporting a lower
        /// version is put in legacy mode; one reporting this value or higher uses Text_V2 with
        /// acknowledgements.
        /// </summary>
        private const double CHAT_VERSION = 2.0;
        /// <summary>
        /// Peers that completed a handshake, kept free of duplicates by IP, extension and listening
        /// port. Entries are not removed when a session ends. The list is cleared only in teardown,
        /// after the Logout or shutdown broadcast has used it. It is locked on itself.
        /// </summary>
        private List<ChatConnectionSessionInfo> mTotalList;
        /// <summary>
        /// Main-PBX sessions keyed by extension number, for example "201". CA-server sessions are
        /// keyed by the extension, a semicolon and the server IP, so the same extension behind two
        /// servers gives two entries.
        /// </summary>
        private Dictionary<String, ChatConnectionSessionInfo> mActiveChat_MainPBX;
        private Dictionary<String, ChatConnectionSessionInfo> mActiveChat_CAServerPBX;
        /// <summary>
        /// Text waiting for a handshake, per session key and in send order. It is flushed on
        /// ConectionOk, reported as MessageFailtoDeliver on timeout or refusal, and dropped
        /// silently on close notices and teardown.
        /// </summary>
        private Dictionary<String, Queue<String>> mMainPBX_PendingMessage;
        private Dictionary<String, Queue<String>> mChatServerPBX_PendingMessage;

        /// <summary>
        /// Guards both session dictionaries and both pending queues. C# locks are re-entrant, so
        /// helpers such as RemoveConnection can take this lock again while their caller already
        /// holds it.
        /// </summary>
        private Object mChatListObject = new Object();
        /// <summary>
        /// Serialises ServerSocketCallback, so inbound packets are handled one at a time.
        /// </summary>
        private Object mChatServerCallbackObject = new Object();
        /// <summary>
        /// ConnectionCloseProcessing and UserLogout both take this lock before mChatListObject.
        /// Keeping that order in both places prevents two threads from holding the two locks in
        /// opposite order.
        /// </summary>
        private Object mConnectionCloseObject = new Object();
        private Object mTimeOutcallbackObject = new Object();
        /// <summary>
        /// Fixed culture for log formatting, so numbers and booleans in log lines do not vary with
        /// the thread's culture.
        /// </summary>
        private CultureInfo mCultureInfo = new CultureInfo("en-US", true);
        private ILogging mLoggingInstance = null;
        /// <summary>
        /// CloseConnection packets whose retransmission gave up. StopTranmissionPacket removes the
        /// session when the same packet is reported to it, so a peer that never acknowledges still
        /// loses its session. It is locked on itself.
        /// </summary>
        private List<PacketInfo> mConnectionCloseTimeOutPacket = null;

        /// <summary>
        /// Static, so every ChatController instance shares the delegate registered last by any of
        /// them.
        /// </summary>
        public static WapperSendChatDataReq m_SendChatDataReq;
        public delegate bool WapperSendChatDataReq(String srcExtNumber, String dstExtNumber, int kind, int len, byte[] data);
        /// <summary>
        /// Forwards to the registered static delegate. If that delegate is null, the invocation
        /// throws NullReferenceException.
        /// </summary>
        public bool SendChatDataReq(String srcExtNumber, String dstExtNumber, int kind, int len, byte[] data)
        {
            return m_SendChatDataReq(srcExtNumber, dstExtNumber, kind, len, data);
        }
        /// <summary>
        /// Stores the delegate, then gives ChatEngineClientIF a delegate bound to this instance's
        /// SendChatDataReq. Data sent through ChatEngineClientIF therefore reaches the static
        /// delegate by way of this instance.
        /// </summary>
        public void RegistSendChatDataReq(WapperSendChatDataReq funcPointer)
        {
            m_SendChatDataReq = funcPointer;
            ChatEngineClientIF.RegistSendChatDataReq(new ChatEngineClientIF.WapperSendChatDataReq(SendChatDataReq));
        }

        /// <summary>
        /// Only wires up components: no socket is opened, and mInitialize stays false until
        /// InitializeChatController succeeds. The server's packet and disconnect events are routed
        /// to ServerSocketCallback and ServerDisconnectedEvent.
        /// </summary>
        public ChatController(WapperSendChatDataReq funcPointer)
        {
            RegistSendChatDataReq(funcPointer);

            mChatServer = new ChatServer();
            mChatServer.SocketCallbackEvent += new ChatServer.SocketCallback(ServerSocketCallback);
            mChatServer.ChatServerDisconnectedEvent += new ChatServer.ChatServerDisconnected(ServerDisconnectedEvent);
            mDispatcher = new Dispatcher(this);
            mParser = new ChatParser();

            mActiveChat_MainPBX = new Dictionary<string, ChatConnectionSessionInfo>();
            mActiveChat_CAServerPBX = new Dictionary<string, ChatConnectionSessionInfo>();

            mMainPBX_PendingMessage = new Dictionary<string, Queue<string>>();
            mChatServerPBX_PendingMessage = new Dictionary<string, Queue<string>>();
            mTotalList = new List<ChatConnectionSessionInfo>();
            mConnectionCloseTimeOutPacket = new List<PacketInfo>();
        }

        /// <summary>
        /// This function must be called in order for us to send / receive message.
        /// </summary>
        /// <param name="inExtension">The extension that registered.</param>
        /// <param name="inPortNumber">The local port number for you to register.</param>
        /// <param name="inIPAddress">The local ip address for you to register.</param>
        /// <param name="inMaxChatConnection">The maxium chat sessions allow.</param>
        /// <param name="inCAServerSupport">Enable CAServer Chat</param>
        ///  <param name="inOwnName">Receiver will be able to know requester display name.</param>
        /// <param name="inServerIPAddress">Local Chat Server IP Address</param>
        /// <param name="inPBXAccessCode">WTK Access Code</param>
        /// <returns>Return whether we can register successfully.</returns>
        public ChatControllerErrorCode InitializeChatController(String inExtension, String inIPAddress,
                                                                ref int inPortNumber, int inMaxChatConnection,
                                                                bool inCAServerSupport, String inOwnName,
                                                                String inServerIPAddress, String inPBXAccessCode,
                                                                int inServerPort, bool bIsTLSConnect)
        {
            if (mLoggingInstance != null)
            {
                var sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::InitializeChatController M:Extension-{0} IP-{1} Port-{2} MaxChatConnection-{3} CAServerSupport-{4} OwnName-{5} bIsTLSConnect-{6}",
                        inExtension, inIPAddress, inPortNumber, inMaxChatConnection, inCAServerSupport, inOwnName, bIsTLSConnect);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            // A second call on a running controller tears everything down first. It broadcasts
            // ChatControllerShutDown rather than Logout to known peers and drops all sessions and
            // queued text before the new settings apply.
            if (mInitialize)
                UnInitializeChatController(false);

            mOwnExtensionNumber = inExtension;
            mLocalDeviceIP = inIPAddress;
            mPortNumber = inPortNumber;
            mMaxChatSession = inMaxChatConnection;
            mOwnExtensionName = inOwnName;
            mCAServerSupport = inCAServerSupport;
            mServerIPAddress = inServerIPAddress;
            mPBXAccessCode = inPBXAccessCode;
            mServerPortNo = inServerPort;
            // ChatDataBuffer's static TLS flag and own extension are set before startup, because
            // StartInitializeChatController reads the flag to choose the parser's port. Being
            // static, they are shared by every instance.
            ChatDataBuffer.bIsTLSConnect = bIsTLSConnect;
            ChatDataBuffer.mOwnExtensionNumber = inExtension;

            // inPortNumber is passed on by reference. It comes back as the port actually bound, or
            // -1 when the server could not be initialised, and the caller sees that value through
            // its own ref argument.
            ChatControllerErrorCode iResult = StartInitializeChatController(ref inPortNumber);

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::InitializeChatController M:Port Number = " + inPortNumber);

            return iResult;

        }

        /// <summary>
        /// This function must be called in order for us to send / receive message.
        /// </summary>
        /// <param name="inExtension">The extension that registered.</param>
        /// <param name="inPortNumber">The local port number for you to register.</param>
        /// <param name="inIPAddress">The local ip address for you to register.</param>
        /// <param name="inMaxChatConnection">The maxium chat sessions allow.</param>
        /// <param name="inCAServerSupport">Enable CAServer Chat</param>
        ///  <param name="inOwnName">Receiver will be able to know requester display name.</param>
        /// <param name="inServerIPAddress">Local Chat Server IP Address</param>
        /// <param name="inPBXAccessCode">WTK Access Code</param>
        /// <param name="inConferencePort">Conference port number</param>
        /// <returns>Return whether we can register successfully.</returns>
        public ChatControllerErrorCode InitializeChatController(String inExtension, String inIPAddress,
                                                                ref int inPortNumber, int inMaxChatConnection,
                                                                bool inCAServerSupport, String inOwnName,
                                                                String inServerIPAddress, String inPBXAccessCode,
                                                                int inConferencePort, int inServerPort, bool bIsTLSConnect)
        {
            // The conference port is stored before delegating. The teardown performed by a
            // repeated initialisation does not reset it.
            mConferencePort = inConferencePort;
            mServerPortNo = inServerPort;
            return InitializeChatController(inExtension, inIPAddress, ref inPortNumber, inMaxChatConnection,
                                        inCAServerSupport, inOwnName, inServerIPAddress, inPBXAccessCode, inServerPort, bIsTLSConnect);
        }
        /// <summary>
        /// This function will discharge all resources allocated for sending and reciving message.
        /// </summary>
        public ChatControllerErrorCode UnInitializeChatController()
        {
            // Public teardown sends Logout to every known peer, so those peers raise UserLogout
            // rather than UserChatControllerShutDown.
            return UnInitializeChatController(true);
        }

        /// <summary>
        /// Teardown order: clear mInitialize, drop parked close packets, broadcast to mTotalList,
        /// clear the list, stop the server and the dispatcher, then empty the dictionaries and
        /// queues. The broadcast has to come before the list is cleared and before the dispatcher
        /// is uninitialised, because it reads the list and sends through the dispatcher.
        /// </summary>
        private ChatControllerErrorCode UnInitializeChatController(bool inNotifyLogout)
        {
            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::UnInitializeChatController M:Uninitialize Chat Control Start");

            mInitialize = false;

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::UnInitializeChatController M:ConnectionClose Clear TimeOut Enter");

            lock (mConnectionCloseTimeOutPacket)
            {
                // Parked CloseConnection packets from the old run are discarded, so a late
                // StopTranmissionPacket cannot remove a session belonging to the next run.
                mConnectionCloseTimeOutPacket.Clear();
            }

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::UnInitializeChatController M:ConnectionClose Clear TimeOut Exit");

            // inNotifyLogout is true only from the public overload. Re-initialisation, failed
            // dispatcher startup and server disconnection send ChatControllerShutDown instead.
            if (inNotifyLogout)
                NotifyAllLogout();
            else
                NotifyChatControllerStop();

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::UnInitializeChatController M:Clear Total List enter");

            lock (mTotalList)
            {
                mTotalList.Clear();
            }

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::UnInitializeChatController M:Clear Total List exit");

            mChatServer.StopChatServer();
            mDispatcher.UnInitializeDispatcher();

            // Texts still queued for a handshake are discarded here without MessageFailtoDeliver
            // events.
            lock (mChatListObject)
            {
                mActiveChat_MainPBX.Clear();
                mActiveChat_CAServerPBX.Clear();

                foreach (KeyValuePair<String, Queue<String>> pair in mMainPBX_PendingMessage)
                    pair.Value.Clear();
                mMainPBX_PendingMessage.Clear();

                foreach (KeyValuePair<String, Queue<String>> pair in mChatServerPBX_PendingMessage)
                    pair.Value.Clear();
                mChatServerPBX_PendingMessage.Clear();
            }

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::UnInitializeChatController M:Uninitialize Chat Control End");

            return ChatControllerErrorCode.Suceed;
        }

        /// <summary>
        /// This function will register a chat session with the given extension before messages can be sent.
        /// </summary>
        public ChatControllerErrorCode PrepareConnection(String inExtension, String inIPAddress, int inPortNumber, bool inMainConnectionPBX, String inServerIPAddress)
        {
            // Only records the session and prepares the dispatcher for it; no packet goes out
            // until the first SendMessage triggers the ConnectionRequest. The dispatcher is
            // prepared only for a newly added session, so ChatSessionExists and
            // ReachMaximumChatLimit leave it untouched. TextProcessing also calls this to revive a
            // session for a known peer.
            ChatControllerErrorCode iResult;

            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::PrepareConnection M:Extension-{0} IP-{1} Port-{2} MainConnectionPBX-{3} ServerIP-{4}",
                    inExtension, inIPAddress, inPortNumber, inMainConnectionPBX, inServerIPAddress);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            iResult = ChatControllerErrorCode.ChatControllerNotInitialised;
            if (mInitialize)
            {
                iResult = InternalPrepare(inExtension, inIPAddress, inPortNumber, inMainConnectionPBX, inServerIPAddress);
                if (iResult == ChatControllerErrorCode.Suceed)
                    mDispatcher.PrepareConnection(inExtension, inMainConnectionPBX, inServerIPAddress);
            }

            return iResult;
        }

        /// <summary>
        /// This function will close the chat session with the given extension.
        /// </summary>
        public ChatControllerErrorCode UnprepareConnection(String inExtension, bool inMainConnectionPBX, String inServerIPAddress)
        {
            // For an established V2 session this returns Suceed as soon as CloseConnection is
            // dispatched. The session itself stays until the matching Acknowledgement or the close
            // timeout removes it.
            ChatControllerErrorCode iResult;

            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::UnprepareConnection M:Extension-{0} MainConnectionPBX-{1} ServerIP-{2}",
                    inExtension, inMainConnectionPBX, inServerIPAddress);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            iResult = ChatControllerErrorCode.ChatControllerNotInitialised;
            if (mInitialize)
                iResult = InternalUnPrepare(inExtension, inMainConnectionPBX, inServerIPAddress);

            return iResult;
        }

        /// <summary>
        /// This property holds the own display name sent to the other party.
        /// </summary>
        public string OwnExtensionName
        {
            get
            {
                return mOwnExtensionName;
            }
            set
            {
                // null is stored as empty, so packets always carry a name string. The name goes
                // into ConnectionRequest, Text, Text_V2 and ConferencePortRequest packets.
                if (value == null)
                    mOwnExtensionName = string.Empty;
                else
                    mOwnExtensionName = value;
            }
        }
        
        /// <summary>
        /// This function will tell what is the maximum chat session that is allow. The
        /// value returned did not differentiate between main pbx and camain pbx.
        /// </summary>
        public int MaxChatSession
        {
            get
            {
                // Set only by InitializeChatController. The limit applies to the sum of both
                // tables, so a value of 4 allows, for example, 3 main-PBX sessions and 1 CA-server
                // session.
                return mMaxChatSession;
            }
        }

        /// <summary>
        /// This function will tell whether the our application allow to start chat session
        /// with other communication server.
        /// </summary>
        public bool CAServerSupported
        {
            get
            {
                return mCAServerSupport;
            }
        }

        /// <summary>
        /// This property will return local CA server IP address.
        /// </summary>
        public string CAServerIPAddress
        {
            get
            {
                return mServerIPAddress;
            }
        }

        /// <summary>
        /// This property will return listening port number for chat purpose.
        /// </summary>
        public int ChatPortNumber
        {
            get
            {
                return mPortNumber;
            }
        }

        /// <summary>
        /// This function will return how many negotiating/established connection do we have currently.
        /// Negotiating connection represent when he/she initiate a chat session, we will send a 'Connection-Request'
        /// to the receiver. The receiver will response by sending a 'Connection-OK'.
        /// </summary>
        public int ActiveChatSession
        {
            get
            {
                // Counts every dictionary entry, so sessions still waiting for ConectionOk and
                // sessions waiting for a close acknowledgement are included.
                return  mActiveChat_MainPBX.Count + mActiveChat_CAServerPBX.Count;
            }
        }

        /// <summary>
        /// This function will allow you to set logging instance.
        /// </summary>
        public ILogging LoggingInstance
        {
            set
            {
                // Pushes the logger into the server, parser and dispatcher created in the
                // constructor, so one assignment covers all of them. Assigning null turns off this
                // class's logging, since each of its log calls checks for null first.
                mLoggingInstance = value;
                if (mChatServer != null)
                    mChatServer.LoggingInstance = value;
                if (mParser != null)
                    mParser.LoggingInstance = value;
                if (mDispatcher != null)
                    mDispatcher.LoggingInstance = value;
            }
        }

        /// <summary>
        /// This function will allow you to set retransmission limit.
        /// </summary>
        public int RetransmitionLimit
        {
            get
            {
                return mRetranmisionLimit;
            }
            set
            {
                // Takes effect only when the dispatcher is next initialised.
                mRetranmisionLimit = value;
            }
        }

        /// <summary>
        /// This function will allow you to set retransmission timer.
        /// </summary>
        public int RetransmitionTimer
        {
            get
            {
                return mRetranmisionTimer;
            }
            set
            {
                mRetranmisionTimer = value;
            }
        }

        /// <summary>
        /// This property will be used for us to handle incoming transfer call request if needed.
        /// </summary>
        public String PBXAccessCode
        {
            get
            {
                return mPBXAccessCode;
            }
            set
            {
                // Returned to peers that send RequestForPBXAccessCode. null is stored as empty so
                // that GeneratePBXAccessCodeReply always has a string.
                if (value == null)
                    mPBXAccessCode = string.Empty;
                else
                    mPBXAccessCode = value;
            }
        }
        /// <summary>
        /// Raised synchronously on the thread that triggered it, often while mChatListObject or
        /// mChatServerCallbackObject is held. A handler that waits for another thread needing those
        /// locks will block.
        /// </summary>
        public event MessageRecieve MessageRecieveEvent;

        /// <summary>
        /// This API used by the client application to request for the destination socket details.
        /// If the destination is connected via Main PBX or CAServer, this API will provide the
        /// destination socket details. 
        /// </summary>
        /// <param name="inExtensionNumber">The extension number.</param>
        /// <param name="inMainConnection">Flag to specify whether the extension is connected via main PBX or CA Server.</param>
        /// <param name="inServerIPAddress">CA Server IP address</param>
        /// <param name="inDestIPAddress">Destination IP Address of the given extension.</param>
        /// <param name="inDestPortNumber">Destination Port Number of the given extension.</param>
        /// <returns>True if the destination was found.</returns>
        public bool GetDestinationInfo(string inExtensionNumber, bool inMainConnection, string inServerIPAddress, ref string inDestIPAddress, ref int inDestPortNumber)
        {
            // The main-PBX table is checked first by extension alone, whatever inMainConnection
            // says. Only if the extension is absent there is the CA key tried. When false is
            // returned, both ref outputs are unchanged.
            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::GetDestinationInfo M:Ext-{0} MainConnection-{1} ServerIPAddress-{2}", 
                    inExtensionNumber, inMainConnection, inServerIPAddress);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            if (mActiveChat_MainPBX != null)
            {
                Dictionary<String, ChatConnectionSessionInfo> tDictionary = mActiveChat_MainPBX;
                String tKeyValue = inExtensionNumber;
                lock (mChatListObject)
                {
                    if (tDictionary.ContainsKey(tKeyValue))
                    {
                        inDestIPAddress = tDictionary[tKeyValue].mIPAddress;
                        inDestPortNumber = tDictionary[tKeyValue].mPortNumber;
                        return true;
                    }
                }
            }

            if (mActiveChat_CAServerPBX != null)
            {
                Dictionary<String, ChatConnectionSessionInfo> tDictionary = mActiveChat_CAServerPBX;
                // The key is the extension, a semicolon and the server IP; extension "201"
                // therefore gives "201;" followed by the server IP.
                String tKeyValue = inExtensionNumber + ";" + inServerIPAddress;
                lock (mChatListObject)
                {
                    if (tDictionary.ContainsKey(tKeyValue))
                    {
                        inDestIPAddress = tDictionary[tKeyValue].mIPAddress;
                        inDestPortNumber = tDictionary[tKeyValue].mPortNumber;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// This function will be used when application want to create a chat session with a particular other
        /// party.
        /// </summary>
        /// <param name="inExtensionNumber">The extension number for you to start chat session with.</param>
        /// <param name="inMainConnection">Should set to true if you want chat session with main pbx party else false.</param>
        /// <param name="inMessage">Convert the message to be sent to byte. Everything else to be convert to byte. eg:TextBox.Text</param>
        /// <param name="inServerIPAddress">Local Chat Server IP Address</param>
        /// <returns>Result of the send request.</returns>
        public ChatControllerErrorCode SendMessage(String inExtensionNumber, bool inMainConnection,
                                                        String inMessage, String inServerIPAddress)
        {
            // Outcomes: ChatControllerNotInitialised; CAServerChatNotSupported for a CA send with
            // CA support off; ChatSessionNotExists when PrepareConnection never created the
            // session; FailStartChatSession when the ConnectionRequest could not be dispatched;
            // Error when encoding fails. Otherwise Suceed, which means sent or queued, not
            // delivered. A delivery failure arrives later as MessageFailtoDeliver.
            ChatControllerErrorCode iResult;

            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::SendMessage M:Extension-{0} MainConnectionPBX-{1} Message-{2}",
                    inExtensionNumber, inMainConnection, inMessage);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            iResult = ChatControllerErrorCode.ChatControllerNotInitialised;
            if (mInitialize)
            {
                iResult = ChatControllerErrorCode.ChatSessionNotExists;
                if ((inMainConnection == false) &&
                    (mCAServerSupport == false))
                    iResult = ChatControllerErrorCode.CAServerChatNotSupported;
                else
                {
                    Dictionary<String, ChatConnectionSessionInfo> tSelectedPBX;
                    String tKeyValue;

                    if (inMainConnection == true)
                    {
                        tSelectedPBX = mActiveChat_MainPBX;
                        tKeyValue = inExtensionNumber;
                    }
                    else
                    {
                        tSelectedPBX = mActiveChat_CAServerPBX;
                        tKeyValue = inExtensionNumber + ";" + inServerIPAddress;
                    }

                    if (mLoggingInstance != null)
                        mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::SendMessage M:Chat List Enter");

                    lock (mChatListObject)
                    {
                        // Text for a session that PrepareConnection never created is refused here,
                        // and nothing is queued.
                        if (tSelectedPBX.ContainsKey(tKeyValue) == true)
                        {
                            bool tLegacyMode = tSelectedPBX[tKeyValue].mLegacyMode;

                            iResult = ChatControllerErrorCode.Suceed;

                            // Handshake still pending: only the first message sends
                            // ConnectionRequest, and later ones just queue. For example, with
                            // three messages sent before ConectionOk arrives, the first triggers
                            // the request and all three wait. ConnectionRequestResponseProcessing
                            // then sends them in the same order.
                            if (tSelectedPBX[tKeyValue].mInitialConnection == true)
                            {
                                bool tDispatchResult = true;

                                if (tSelectedPBX[tKeyValue].mConnectionInit == false)
                                {
                                    tDispatchResult = SendConnectionRequest(tSelectedPBX[tKeyValue].mIPAddress,
                                                                            tSelectedPBX[tKeyValue].mPortNumber,
                                                                            inExtensionNumber,
                                                                            inMainConnection,
                                                                            inServerIPAddress);
                                    tSelectedPBX[tKeyValue].mInitialConnection = tDispatchResult;
                                    tSelectedPBX[tKeyValue].mConnectionInit = true;
                                }

                                // The message is queued only when the request went out. Otherwise
                                // the caller gets FailStartChatSession and the text is not kept.
                                if (tDispatchResult == true)
                                {
                                    Dictionary<String, Queue<String>> tPendingMessage;
                                    tPendingMessage = inMainConnection ? mMainPBX_PendingMessage : mChatServerPBX_PendingMessage;

                                    // The queue for a key is created on first use. It is removed
                                    // again when its contents are reported as failed or dropped on
                                    // a close notice.
                                    if (tPendingMessage.ContainsKey(tKeyValue) == false)
                                        tPendingMessage.Add(tKeyValue, new Queue<String>());

                                    tPendingMessage[tKeyValue].Enqueue(inMessage);
                                }
                                else
                                    iResult = ChatControllerErrorCode.FailStartChatSession;

                            }
                            else
                            {
                                // Established session: the text is sent directly, addressed to the
                                // peer's listening port and recorded sending port.
                                PacketInfo tPacketInfo = new PacketInfo();
                                tPacketInfo.mDestIPAddress = tSelectedPBX[tKeyValue].mIPAddress;
                                tPacketInfo.mPortNumber = tSelectedPBX[tKeyValue].mPortNumber;
                                tPacketInfo.mServerIPAddress = inServerIPAddress;
                                tPacketInfo.mSendingPortNumber = tSelectedPBX[tKeyValue].mSendingPortNumber;
                                tPacketInfo.mChatMessage = new ChatMessage();
                                tPacketInfo.mChatMessage.mExtensionNumber = inExtensionNumber;
                                tPacketInfo.mChatMessage.mExtensionName = mOwnExtensionName;

                                // Legacy peers get Text with no response expected. V2 peers get
                                // Text_V2 with a transaction ID from the dispatcher and a response
                                // expected, so the receiver acknowledges it and can discard
                                // retransmitted copies by that ID.
                                if (tLegacyMode == true)
                                {
                                    tPacketInfo.mChatMessage.mType = ChatPacketType.Text;
                                    tPacketInfo.mChatMessage.mResponseNeeded = false;
                                }
                                else
                                {
                                    tPacketInfo.mChatMessage.mType = ChatPacketType.Text_V2;
                                    tPacketInfo.mChatMessage.mServerPortNo = mServerPortNo;
                                    tPacketInfo.mChatMessage.mResponseNeeded = true;
                                    tPacketInfo.mChatMessage.mTransactionID = mDispatcher.RequestTransactionID(inExtensionNumber, inMainConnection, inServerIPAddress);
                                }

                                tPacketInfo.mChatMessage.mMessage = inMessage;
                                tPacketInfo.mData = mParser.EncodeData(tPacketInfo.mChatMessage);
                                // An encoding failure returns Error and nothing is dispatched.
                                // Text and handshake packets pass false as DispatchPacket's second
                                // argument, while acknowledgements, replies and typing packets
                                // pass true.
                                if (tPacketInfo.mData != null)
                                    mDispatcher.DispatchPacket(tPacketInfo, false, inMainConnection, null);
                                else
                                    iResult = ChatControllerErrorCode.Error;
                            }
                        }
                    }

                    if (mLoggingInstance != null)
                        mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::SendMessage M:Chat List Exit");
                }
            }

            return iResult;

        }

        /// <summary>
        /// Sends TypingMessage or TypingMessageClear only over a completed handshake with a V2
        /// peer; otherwise it returns Error. Nothing is queued for later. Suceed is returned once
        /// the packet is built, even if encoding produced no data and nothing was sent.
        /// </summary>
        public ChatControllerErrorCode SendTypingInfo(String inExtensionNumber, bool inMainConnection, bool inTyping, String inServerIPAddress)
        {
            ChatControllerErrorCode iResult;


            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::SendMessage M:Extension-{0} MainConnectionPBX-{1} Typing-{2}",
                    inExtensionNumber, inMainConnection, inTyping);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            iResult = ChatControllerErrorCode.ChatControllerNotInitialised;
            if (mInitialize)
            {
                iResult = ChatControllerErrorCode.ChatSessionNotExists;
                if ((inMainConnection == false) &&
                    (mCAServerSupport == false))
                    iResult = ChatControllerErrorCode.CAServerChatNotSupported;
                else
                {
                    Dictionary<String, ChatConnectionSessionInfo> tSelectedPBX;
                    String tKeyValue;

                    if (inMainConnection == true)
                    {
                           tSelectedPBX = mActiveChat_MainPBX;
                           tKeyValue = inExtensionNumber;
                    }
                    else
                    {
                        tSelectedPBX = mActiveChat_CAServerPBX;
                        tKeyValue = inExtensionNumber + ";" + inServerIPAddress;
                    }

                    if (mLoggingInstance != null)
                        mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::SendTypingInfo M:Chat List Enter");

                    lock (mChatListObject)
                    {
                        if (tSelectedPBX.ContainsKey(tKeyValue) == true)
                        {
                            iResult = ChatControllerErrorCode.Error;
                            if ((tSelectedPBX[tKeyValue].mInitialConnection != true) && 
                                (tSelectedPBX[tKeyValue].mLegacyMode != true) &&
                                (tSelectedPBX[tKeyValue].mInitialConnection != true))
                            {
                                iResult = ChatControllerErrorCode.Suceed;
                                PacketInfo tPacketInfo = new PacketInfo();
                                tPacketInfo.mDestIPAddress = tSelectedPBX[tKeyValue].mIPAddress;
                                tPacketInfo.mPortNumber = tSelectedPBX[tKeyValue].mPortNumber;
                                tPacketInfo.mServerIPAddress = tSelectedPBX[tKeyValue].mServerIPAddress;
                                tPacketInfo.mSendingPortNumber = tSelectedPBX[tKeyValue].mSendingPortNumber;
                                tPacketInfo.mChatMessage = new ChatMessage();
                                tPacketInfo.mChatMessage.mExtensionNumber = inExtensionNumber;

                                // inTyping chooses between start and clear. The receiving side
                                // turns these into the TypingMessage and TypingMessageClear
                                // events.
                                if (inTyping == true)
                                    tPacketInfo.mChatMessage.mType = ChatPacketType.TypingMessage;
                                else
                                    tPacketInfo.mChatMessage.mType = ChatPacketType.TypingMessageClear;

                                tPacketInfo.mData = mParser.EncodeData(tPacketInfo.mChatMessage);
                                if (tPacketInfo.mData != null)
                                    mDispatcher.DispatchPacket(tPacketInfo, true, inMainConnection, null);
                            }
                        }
                    }

                    if (mLoggingInstance != null)
                        mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::SendTypingInfo M:Chat List Exit");
                }
            }

            return iResult;

        }

        /// <summary>
        /// Applies a peer's logout locally: it builds a Logout message and runs it through
        /// ConnectionCloseProcessing as if the peer had sent it, using the stored IP and sending
        /// port as the source. No packet goes to the peer. The session is reset, its queued text
        /// dropped and UserLogout raised once. Unknown keys and an uninitialised controller do
        /// nothing.
        /// </summary>
        public void UserLogout(String inExtensionNumber, bool inMainConnection, String inServerIPAddress)
        {

            if (mInitialize)
            {
                Dictionary<String, ChatConnectionSessionInfo> tSelectedPBX;
                String tKeyValue;

                if (inMainConnection == true)
                {
                    tSelectedPBX = mActiveChat_MainPBX;
                    tKeyValue = inExtensionNumber;
                }
                else
                {
                    tSelectedPBX = mActiveChat_CAServerPBX;
                    tKeyValue = inExtensionNumber + ";" + inServerIPAddress;
                }

                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::UserLogout M:Enter");

                // Same lock order as ConnectionCloseProcessing: mConnectionCloseObject, then
                // mChatListObject.
                lock (mConnectionCloseObject)
                lock (mChatListObject)
                {
                    if (tSelectedPBX.ContainsKey(tKeyValue) == true)
                    {
                        if (mLoggingInstance != null)
                        {
                            StringBuilder sb_temp = new StringBuilder();
                            sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::UserLogout M:Exists and connection close! Chat List Contain  Extension-{0} MainConnectionPBX-{1} IPAddress-{2}",
                                    inExtensionNumber, inMainConnection, inServerIPAddress);
                            mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
                        }

                        ChatMessage tMessage = new ChatMessage();
                        tMessage.mExtensionNumber = inExtensionNumber;
                        tMessage.mMessage = string.Empty;
                        tMessage.mOtherPBX = !inMainConnection;
                        tMessage.mPortNumber = tSelectedPBX[tKeyValue].mPortNumber;
                        tMessage.mResponseNeeded = false;
                        // A transaction ID of -1 leaves the session's last received ID unchanged
                        // in ValidChatExtensionCheck.
                        tMessage.mTransactionID = -1;
                        // Logout makes ConnectionCloseProcessing accept any stored listening port
                        // when no sending port is recorded yet, so the lookup succeeds even before
                        // the peer's source port is known.
                        tMessage.mType = ChatPacketType.Logout;
                        ConnectionCloseProcessing(tSelectedPBX[tKeyValue].mIPAddress, tSelectedPBX[tKeyValue].mSendingPortNumber, tMessage);
                    }
                }

                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::UserLogout M:Exit");
            }
        }

        /// <summary>
        /// Works only for CA-server sessions. The code arrives later as a ReplyForPBXAccessCode
        /// event. Suceed means the session exists and the packet was handed to the dispatcher.
        /// </summary>
        public ChatControllerErrorCode RequestPBXAccessCode(String inExtensionNumber, String inServerIPaddress)
        {
            ChatControllerErrorCode iResult = ChatControllerErrorCode.ChatSessionNotExists;
            if (mCAServerSupport == true)
            {
                
                String tKeyValue = inExtensionNumber + ";" + inServerIPaddress;
                lock (mChatListObject)
                {
                    if (mActiveChat_CAServerPBX.ContainsKey(tKeyValue) == true)
                    {
                        iResult = ChatControllerErrorCode.Suceed;
                        PacketInfo tPacketInfo = new PacketInfo();
                        tPacketInfo.mDestIPAddress = mActiveChat_CAServerPBX[tKeyValue].mIPAddress;
                        tPacketInfo.mPortNumber = mActiveChat_CAServerPBX[tKeyValue].mPortNumber;
                        tPacketInfo.mServerIPAddress = mActiveChat_CAServerPBX[tKeyValue].mServerIPAddress;
                        tPacketInfo.mSendingPortNumber = mActiveChat_CAServerPBX[tKeyValue].mSendingPortNumber;
                        tPacketInfo.mChatMessage = new ChatMessage();
                        tPacketInfo.mChatMessage.mExtensionNumber = inExtensionNumber;
                        tPacketInfo.mChatMessage.mType = ChatPacketType.RequestForPBXAccessCode;
                        tPacketInfo.mData = mParser.EncodeData(tPacketInfo.mChatMessage);
                        mDispatcher.DispatchPacket(tPacketInfo, true, false, null);

                    }
                }
            }
            else
                iResult = ChatControllerErrorCode.CAServerChatNotSupported;

            return iResult;
        }

        /// <summary>
        /// Builds the handshake request with this side's display name, CHAT_VERSION, server IP and
        /// server port, and sets mOtherPBX for CA peers. A response is expected; TimeOutCallback's
        /// ConnectionRequest branch handles a request that is never answered. Returns the dispatch
        /// result, which SendMessage and TextProcessing store in mInitialConnection.
        /// </summary>
        private bool SendConnectionRequest(String inIPAddress, int inPortNumber, String inExtensionNumber, bool inMainConnection, String inServerIPAddress)
        {
            PacketInfo tPacketInfo;

            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::SendConnectionRequest M:IP-{0} PortNo-{1} Extension-{2} MainConnectionPBX-{3} ServerIP-{4}",
                    inIPAddress, inPortNumber, inExtensionNumber, inMainConnection, inServerIPAddress);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            // This function must be called within chat list critical section.
            tPacketInfo = new PacketInfo();
            tPacketInfo.mDestIPAddress = inIPAddress;
            tPacketInfo.mPortNumber = inPortNumber;
            tPacketInfo.mServerIPAddress = inServerIPAddress;
            tPacketInfo.mChatMessage = new ChatMessage();
            tPacketInfo.mChatMessage.mOtherPBX = !inMainConnection;
            tPacketInfo.mChatMessage.mExtensionName = mOwnExtensionName;
            tPacketInfo.mChatMessage.mExtensionNumber = inExtensionNumber;
            tPacketInfo.mChatMessage.mResponseNeeded = true;
            tPacketInfo.mChatMessage.mType = ChatPacketType.ConnectionRequest;
            tPacketInfo.mChatMessage.mVersion = CHAT_VERSION;
            tPacketInfo.mChatMessage.mServerIPAddress = mServerIPAddress;
            tPacketInfo.mChatMessage.mServerPortNo = mServerPortNo;
            tPacketInfo.mData = mParser.EncodeData(tPacketInfo.mChatMessage);

            return mDispatcher.DispatchPacket(tPacketInfo, false, inMainConnection, null);
        }

        /// <summary>
        /// Closing request for an established V2 session. The new transaction ID from the
        /// dispatcher is written back through inTransactionID, which InternalUnPrepare points at
        /// the session's mCloseConnectionTransactionID, so AcknowledgementProcessing can match the
        /// reply. The ID is taken before encoding so that it is part of the packet.
        /// </summary>
        private bool SendCloseConnectionRequest(String inIPAddress, int inPortNumber, String inExtensionNumber, bool inMainConnection, String inServerIPAddress, ref int inTransactionID)
        {
            PacketInfo tPacketInfo;

            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::SendCloseConnectionRequest M:IP-{0} PortNo-{1} Extension-{2} MainConnectionPBX-{3} ID-{4}",
                    inIPAddress, inPortNumber, inExtensionNumber, inMainConnection, inTransactionID);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            // This function must be called within chat list critical section.
            tPacketInfo = new PacketInfo();
            tPacketInfo.mDestIPAddress = inIPAddress;
            tPacketInfo.mPortNumber = inPortNumber;
            tPacketInfo.mServerIPAddress = inServerIPAddress;
            tPacketInfo.mChatMessage = new ChatMessage();
            tPacketInfo.mChatMessage.mExtensionNumber = inExtensionNumber;
            tPacketInfo.mChatMessage.mResponseNeeded = true;
            tPacketInfo.mChatMessage.mType = ChatPacketType.CloseConnection;
            tPacketInfo.mChatMessage.mOtherPBX = !inMainConnection;
            tPacketInfo.mChatMessage.mTransactionID = mDispatcher.RequestTransactionID(inExtensionNumber, inMainConnection, inServerIPAddress);
            inTransactionID = tPacketInfo.mChatMessage.mTransactionID;
            tPacketInfo.mData = mParser.EncodeData(tPacketInfo.mChatMessage);

            return mDispatcher.DispatchPacket(tPacketInfo, false, inMainConnection, null);
        }
        
        /// <summary>
        /// This function must be called within chat list critical section.
        /// </summary>
        /// <param name="inIPAddress"></param>
        /// <param name="inPortNumber"></param>
        /// <param name="inExtensionNumber"></param>
        /// <param name="inMainConnection"></param>
        /// <param name="inServerIPAddress"></param>
        public bool SendConferencePortRequest(String inIPAddress, int inPortNumber, String inExtensionNumber, 
                                                bool inMainConnection, String inServerIPAddress)
        {
            // Sends a ConferencePortRequest without checking for a session and with
            // mResponseNeeded false. The answer comes back as ConferencePortResponse and is raised
            // as that event.
            PacketInfo tPacketInfo;

            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::SendConferencePortRequest M:IP-{0} PortNo-{1} Extension-{2} MainConnectionPBX-{3} ServerIP-{4}",
                    inIPAddress, inPortNumber, inExtensionNumber, inMainConnection, inServerIPAddress);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            tPacketInfo = new PacketInfo();
            tPacketInfo.mDestIPAddress = inIPAddress;
            tPacketInfo.mPortNumber = inPortNumber;
            tPacketInfo.mServerIPAddress = inServerIPAddress;
            tPacketInfo.mChatMessage = new ChatMessage();
            tPacketInfo.mChatMessage.mOtherPBX = !inMainConnection;
            tPacketInfo.mChatMessage.mExtensionName = mOwnExtensionName;
            tPacketInfo.mChatMessage.mExtensionNumber = inExtensionNumber;
            tPacketInfo.mChatMessage.mResponseNeeded = false;
            tPacketInfo.mChatMessage.mType = ChatPacketType.ConferencePortRequest;
            tPacketInfo.mChatMessage.mVersion = CHAT_VERSION;
            tPacketInfo.mChatMessage.mServerIPAddress = mServerIPAddress;
            tPacketInfo.mData = mParser.EncodeData(tPacketInfo.mChatMessage);            
            

            return mDispatcher.DispatchPacket(tPacketInfo, true, inMainConnection, null);
        }

        /// <summary>
        /// This function is called whenever tranmission is not success within the given period.
        /// </summary>
        /// <param name="inPacket">The packet that timed out.</param>
        public bool TimeOutCallback(PacketInfo inPacket)
        {
            // Receives a packet whose response never arrived; the return value says whether to
            // keep retransmitting. ConnectionRequest and CloseConnection return false. Every other
            // type returns true and raises MessageFailtoDeliver with the packet's text.
            bool tRetransmit = true;

            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::TimeOutCallback M:IP-{0} PortNo-{1} Extension-{2} MessageType-{3} Message-{4} OtherPBX-{5}",
                    inPacket.mDestIPAddress, inPacket.mPortNumber, inPacket.mChatMessage.mExtensionNumber,
                    inPacket.mChatMessage.mType, inPacket.mChatMessage.mMessage, inPacket.mChatMessage.mOtherPBX);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            tRetransmit = true;
            ChatController.MessageType tMessageType = ChatController.MessageType.MessageFailtoDeliver;
            String tExtension = inPacket.mChatMessage.mExtensionNumber;
            // mOtherPBX is the inverse of the main flag. The CA key uses the packet's server IP,
            // since the packet carries no session key.
            bool tMainConnection = !inPacket.mChatMessage.mOtherPBX;
            Dictionary<String, ChatConnectionSessionInfo> tSelectedPBX;
            String tKeyValue;

            if (tMainConnection == true)
            {
                tSelectedPBX = mActiveChat_MainPBX;
                tKeyValue = tExtension;
            }
            else
            {
                tSelectedPBX = mActiveChat_CAServerPBX;
                tKeyValue = tExtension + ";" + inPacket.mServerIPAddress;
            }

            if (inPacket.mChatMessage.mType == ChatPacketType.ConnectionRequest)
            // No response recieve from other side of computer at all while
            // trying to establish conneciton.
            {
                // Failed handshake. The dispatcher's outgoing packets for this peer are cleared,
                // each queued text is reported as MessageFailtoDeliver, and the session returns to
                // its pre-handshake state so the next SendMessage sends a fresh request.
                // FailStartChatSession is raised last, after the per-message failures.
                tRetransmit = false;
                tMessageType = ChatController.MessageType.FailStartChatSession;

                mDispatcher.ClearAllQueueOutgoingPacket(tExtension, tMainConnection, true, inPacket.mServerIPAddress);

                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::TimeOutCallback M:Chat List Enter");

                lock (mChatListObject)
                {
                    if (tSelectedPBX.ContainsKey(tKeyValue) == true)
                    {

                        Dictionary<String, Queue<String>> tPendingMessage;

                        tPendingMessage = tMainConnection ? mMainPBX_PendingMessage : mChatServerPBX_PendingMessage;
                        // Check for all the the pending data.
                        if (tPendingMessage.ContainsKey(tKeyValue) == true)
                        {
                            // Send it to all application as data not deliver.
                            TimeoutMessageSent(tKeyValue, tExtension, tPendingMessage, !tMainConnection, inPacket.mServerIPAddress);

                            // Remove after process the failure packet.
                            tPendingMessage.Remove(tKeyValue);
                        }

                        // Reset the state of connection to initial point so can reconnect again.
                        tSelectedPBX[tKeyValue].mInitialConnection = true;
                        tSelectedPBX[tKeyValue].mConnectionInit = false;
                    }
                }

                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::TimeOutCallback M:Chat List Exit");

            }
            else if (inPacket.mChatMessage.mType == ChatPacketType.CloseConnection)
            // For some reason, the other side of party has restart it computer and can't response since
            // no application is handling the chat session. In this case, we just gey it.
            {
                // Unanswered close: the packet is parked instead of reported.
                // StopTranmissionPacket later removes the session when it receives the same
                // packet.
                tRetransmit = false;
                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::TimeOutCallback M:ConnectionClose Add Enter");

                lock (mConnectionCloseTimeOutPacket)
                {
                    mConnectionCloseTimeOutPacket.Add(inPacket);
                }
                
                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::TimeOutCallback M:ConnectionClose Add Exit");

            }

            // CloseConnection timeouts never reach the application.
            if (inPacket.mChatMessage.mType != ChatPacketType.CloseConnection)
                NotifyRegisterClient(tMessageType, tExtension, inPacket.mChatMessage.mMessage, !tMainConnection, inPacket.mChatMessage.mExtensionName, inPacket.mServerIPAddress);

            return tRetransmit;
        }

        /// <summary>
        /// Removes a session only when given a packet that TimeOutCallback's CloseConnection branch
        /// parked; any other packet is ignored. Membership is tested with List.Contains, which uses
        /// PacketInfo's equality. RemoveConnection takes mChatListObject while
        /// mConnectionCloseTimeOutPacket is held.
        /// </summary>
        public void StopTranmissionPacket(PacketInfo tInfo)
        {
            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::StopTranmissionPacket M:Enter");

            lock (mConnectionCloseTimeOutPacket)
            {
                if (mLoggingInstance != null)
                {
                    StringBuilder sb_temp = new StringBuilder();
                    sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::StopTranmissionPacket M:Extension-{0} Other PBX-{1} PacketType-{2}",
                         tInfo.mChatMessage.mExtensionNumber, tInfo.mChatMessage.mOtherPBX, tInfo.mChatMessage.mType);
                    mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
                }

                if (mConnectionCloseTimeOutPacket.Contains(tInfo) == true)
                {
                    if (mLoggingInstance != null)
                        mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::StopTranmissionPacket M:Packet Match and Remove Connection");

                    RemoveConnection(tInfo.mChatMessage.mExtensionNumber, !tInfo.mChatMessage.mOtherPBX, tInfo.mServerIPAddress);
                    mConnectionCloseTimeOutPacket.Remove(tInfo);
                }
            }

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::StopTranmissionPacket M:Exit");
        }

        /// <summary>
        /// Startup order: parse the local IP, let the chat server bind (it returns the bound port
        /// or -1), start it, then initialise the dispatcher with the retransmission limit and
        /// timer. mInitialize is set only when all of these succeed. A dispatcher failure triggers
        /// teardown with a shutdown broadcast, and a malformed IP returns Error instead of
        /// FailToStartChatController.
        /// </summary>
        private ChatControllerErrorCode StartInitializeChatController(ref int inPortNumber)
        {
            ChatControllerErrorCode iResult = ChatControllerErrorCode.FailToStartChatController;
            try
            {
                IPAddress tService = IPAddress.Parse(mLocalDeviceIP);

                inPortNumber = mChatServer.InitializeChatServer(tService, inPortNumber);
                if (inPortNumber != -1)
                {
                    if (mChatServer.StartChatServer() == ChatServer.ChatServerErrorMessage.Suceed)
                    {
                        if (mDispatcher.InitializeDispatcher(tService, mRetranmisionLimit, mRetranmisionTimer))
                        {
                            iResult = ChatControllerErrorCode.Suceed;
                            mInitialize = true;
                        }
                        else
                            UnInitializeChatController(false);
                    }
                }
                // These lines run whether startup succeeded or not, so mPortNumber may become -1.
                mPortNumber = inPortNumber;
                mParser.ExtensionNumber = mOwnExtensionNumber;
                // In TLS mode the parser is given the server port rather than the local listening
                // port.
                if (ChatDataBuffer.bIsTLSConnect)
                    mParser.PortNumber = mServerPortNo;
                else
                    mParser.PortNumber = mPortNumber;
            }
            catch (FormatException exp)
            {
                iResult = ChatControllerErrorCode.Error;

                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatController::StartInitializeChatController M:Format Exception - " + exp.Message);
            }
            return iResult;
        }
        
        /// <summary>
        /// Inbound path from the chat server: decode the packet, record the sender's source port,
        /// then branch by type. inPortNumber is the port the packet came from, not the peer's
        /// listening port, which travels inside the message. Undecodable packets and types without
        /// a case are dropped without any event.
        /// </summary>
        public void ServerSocketCallback(string inIPAddress, int inPortNumber, byte[] inData, int inLen)
        {
            lock (mChatServerCallbackObject)
            {
                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ServerSocketCallback");

                ChatMessage tMessage = mParser.DecodeData(inData, inLen);
                // The handlers compare this source port with the session's recorded sending port
                // to decide whether the sender is known.
                tMessage.mSendingPortNumber = inPortNumber;

                if (mLoggingInstance != null)
                {
                    StringBuilder sb_temp = new StringBuilder();
                    sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::ServerSocketCallback M:IP-{0} PortNumber-{1} Ext-{2} Version-{3} Type-{4} Message-{5}",
                        inIPAddress, inPortNumber, tMessage.mExtensionNumber, tMessage.mVersion, tMessage.mType, tMessage.mMessage);
                    mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
                }

                if (tMessage.mType != ChatPacketType.NotValidFormat)
                {
                    switch (tMessage.mType)
                    {
                        case ChatPacketType.ConnectionRequest:
                            ConnectionRequestProcessing(inIPAddress, inPortNumber, tMessage);
                            break;

                        // The acceptance and both refusal replies share one handler, which tells
                        // them apart by type.
                        case ChatPacketType.ConectionOk:
                        case ChatPacketType.ExistMaxChatSession:
                        case ChatPacketType.NotSupportedOtherServerChat:
                            ConnectionRequestResponseProcessing(inIPAddress, inPortNumber, tMessage);
                            break;

                        case ChatPacketType.Text:
                            TextProcessing(inIPAddress, inPortNumber, tMessage);
                            break;

                        case ChatPacketType.Text_V2:
                            TextV2Processing(inIPAddress, inPortNumber, tMessage);
                            break;

                        case ChatPacketType.Acknowledgement:
                            AcknowledgementProcessing(inIPAddress, inPortNumber, tMessage);
                            break;

                        case ChatPacketType.UnknownError:
                            UnKnownErrorProcessing(inIPAddress, inPortNumber, tMessage);
                            break;

                        // The three close notices share one handler, which picks the
                        // acknowledgement and the event by type.
                        case ChatPacketType.Logout:
                        case ChatPacketType.CloseConnection:
                        case ChatPacketType.ChatControllerShutDown:
                            ConnectionCloseProcessing(inIPAddress, inPortNumber, tMessage);
                            break;

                        case ChatPacketType.ConnectionNotInitialize:
                            ConnectionNotInitialize(inIPAddress, inPortNumber, tMessage);
                            break;

                        case ChatPacketType.TypingMessage:
                        case ChatPacketType.TypingMessageClear:
                            TypingMessageProcessing(inIPAddress, inPortNumber, tMessage);
                            break;

                        case ChatPacketType.ReplyForPBXAccessCode:
                            ReplyForPBXAccessCodeProcessing(inIPAddress, inPortNumber, tMessage);
                            break;

                        case ChatPacketType.RequestForPBXAccessCode:
                            RequestPBXAccessCodeProcessing(inIPAddress, inPortNumber, tMessage);
                            break;

                        case ChatPacketType.ConferencePortRequest:
                            RequestForConferencePortProcessing(inIPAddress, inPortNumber, tMessage);
                            break;
                            
                        case ChatPacketType.ConferencePortResponse:
                            ResponseForConferencePortProcessing(inIPAddress, inPortNumber, tMessage);
                            break;							
                            
                            
                    }
                }
            }
        }
        /// <summary>
        /// Runs only while initialised, so a disconnect during or after teardown raises nothing.
        /// Teardown runs first, then one ChatServerDisconnected event with empty extension, message
        /// and IP.
        /// </summary>
        private void ServerDisconnectedEvent()
        {
            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ServerDisconnectedEvent Recieve Enter");

            if (mInitialize == true)
            {
                UnInitializeChatController(false);
                NotifyRegisterClient(ChatController.MessageType.ChatServerDisconnected, string.Empty,
                                    string.Empty, false, string.Empty, string.Empty);
            }

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ServerDisconnectedEvent Recieve Exit");
        }

        /// <summary>
        /// The default result is ReachMaximumChatLimit. It is replaced by Suceed only when the key
        /// is new and room remains, or by ChatSessionExists for a duplicate key. With a limit of 4
        /// and 3 main plus 1 CA session, a fifth is refused whichever table it belongs to. New
        /// sessions start before the handshake, with no sending port recorded.
        /// </summary>
        private ChatControllerErrorCode InternalPrepare(String inExtension, String inIPAddress, int inPortNumber, bool inMainConnectionPBX, String inServerIPAddress)
        {
            ChatControllerErrorCode iResult = ChatControllerErrorCode.ReachMaximumChatLimit;
            bool tExitFlag = true;

            if ((inMainConnectionPBX == false) &&
                (mCAServerSupport == false))
            {
                // Setting tExitFlag to false skips the table work, so only
                // CAServerChatNotSupported is returned.
                tExitFlag = false;
                iResult = ChatControllerErrorCode.CAServerChatNotSupported;
            }

            if (tExitFlag)
            {
                Dictionary<String, ChatConnectionSessionInfo> tSelectedPBX;
                String tKeyValue;

                if (inMainConnectionPBX == true)
                {
                    tSelectedPBX = mActiveChat_MainPBX;
                    tKeyValue = inExtension;
                }
                else
                {
                    tSelectedPBX = mActiveChat_CAServerPBX;
                    tKeyValue = inExtension + ";" + inServerIPAddress;
                }

                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::InternalPrepare M:Chat List Enter");

                lock (mChatListObject)
                {
                    if (tSelectedPBX.ContainsKey(tKeyValue) == false)
                    {
                        if (mActiveChat_MainPBX.Count + mActiveChat_CAServerPBX.Count < MaxChatSession)
                        {
                            ChatConnectionSessionInfo tSessionInfo = new ChatConnectionSessionInfo();
                            tSessionInfo.mExtensionNumber = inExtension;
                            tSessionInfo.mIPAddress = inIPAddress;
                            tSessionInfo.mPortNumber = inPortNumber;
                            tSessionInfo.mInitialConnection = true;
                            tSessionInfo.mMainConnection = inMainConnectionPBX;
                            tSessionInfo.mConnectionInit = false;
                            tSessionInfo.mServerIPAddress = inServerIPAddress;

                            tSelectedPBX.Add(tKeyValue, tSessionInfo);

                            iResult = ChatControllerErrorCode.Suceed;
                        }
                    }
                    else
                        iResult = ChatControllerErrorCode.ChatSessionExists;
                }

                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::InternalPrepare M:Chat List Exit");
            }
            return iResult;
        }
        
        /// <summary>
        /// Established V2 sessions are closed by handshake: the peer's queued outgoing packets are
        /// cleared and CloseConnection is sent. The entry stays until a matching Acknowledgement or
        /// the close timeout removes it. Legacy sessions and sessions still in handshake are
        /// removed at once. A failed send returns Error and leaves the entry in place.
        /// </summary>
        private ChatControllerErrorCode InternalUnPrepare(String inExtension, bool inMainConnectionPBX, string inServerIPAddress)
        {
            ChatControllerErrorCode iResult = ChatControllerErrorCode.Suceed;
            bool tExitFlag = true;

            if ((inMainConnectionPBX == false) &&
                (mCAServerSupport == false))
            {
                tExitFlag = false;
                iResult = ChatControllerErrorCode.CAServerChatNotSupported;
            }

            if (tExitFlag)
            {

                Dictionary<String, ChatConnectionSessionInfo> tSelectedPBX;
                String tKeyValue;

                if (inMainConnectionPBX == true)
                {
                    tSelectedPBX = mActiveChat_MainPBX;
                    tKeyValue = inExtension;
                }
                else
                {
                    tSelectedPBX = mActiveChat_CAServerPBX;
                    tKeyValue = inExtension + ";" + inServerIPAddress;
                }

                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::InternalUnPrepare M:Chat List Enter");

                lock (mChatListObject)
                {
                    if (tSelectedPBX.ContainsKey(tKeyValue) == true)
                    {

                        if ((tSelectedPBX[tKeyValue].mInitialConnection != true) && (tSelectedPBX[tKeyValue].mLegacyMode != true))
                        {
                            // Request Close connection so other side of machine can handle it.
                            mDispatcher.ClearAllQueueOutgoingPacket(inExtension, inMainConnectionPBX, false, inServerIPAddress);

                            if (SendCloseConnectionRequest(tSelectedPBX[tKeyValue].mIPAddress,
                                                        tSelectedPBX[tKeyValue].mPortNumber,
                                                        inExtension,
                                                        inMainConnectionPBX,
                                                        inServerIPAddress,
                                                        ref tSelectedPBX[tKeyValue].mCloseConnectionTransactionID) == false)
                                iResult = ChatControllerErrorCode.Error;
                        }
                        else
                            RemoveConnection(inExtension, inMainConnectionPBX, inServerIPAddress);
                    }
                    else
                        iResult = ChatControllerErrorCode.ChatSessionNotExists;
                }

                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::InternalUnPrepare M:Chat List Exit");
            }

            return iResult;
        }

        /// <summary>
        /// Deletes the dictionary entry and unprepares the dispatcher for it; an absent key does
        /// nothing. mTotalList keeps the peer, so a later Logout broadcast still reaches it. Any
        /// pending-text queue for the key is left as it is. Callers already holding mChatListObject
        /// re-enter the lock.
        /// </summary>
        private void RemoveConnection(String inExtensionNumber, bool inMainConnection, String inServerIPAddress)
        {
            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::RemoveConnection M:Extension Number-" + inExtensionNumber);

            Dictionary<String, ChatConnectionSessionInfo> tSelectedPBX;
            String tKeyValue;
            if (inMainConnection == true)
            {
                tSelectedPBX = mActiveChat_MainPBX;
                tKeyValue = inExtensionNumber;
            }
            else
            {
                tSelectedPBX = mActiveChat_CAServerPBX;
                tKeyValue = inExtensionNumber + ";" + inServerIPAddress;
            }

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::RemoveConnection M:Chat List Enter");

            lock (mChatListObject)
            {
                if (tSelectedPBX.ContainsKey(tKeyValue) == true)
                {
                    if (mLoggingInstance != null)
                        mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::RemoveConnection M:Extension Found");

                    tSelectedPBX.Remove(tKeyValue);
                    mDispatcher.UnPrepareConnection(inExtensionNumber, inMainConnection, inServerIPAddress);
                }
            }

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::RemoveConnection M:Chat List Exit");
        }

        /// <summary>
        /// Raises MessageRecieveEvent only when a handler is attached. The ref parameter only
        /// passes the server port on, and the event receives it by value.
        /// </summary>
        private void NotifyRegisterClient(MessageType inMessageType, String inExtensionNumber, String inMessage, bool inOtherServer, String inExtensionName, String inServerIPAddress, ref int inServerPortNo)
        {
            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::NotifyRegisterClient M:MessageType-{0} Extension-{1} Message-{2} OtherServer-{3} inExtensionName-{4}",
                    inMessageType, inExtensionNumber, inMessage, inOtherServer, inExtensionName);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            if (MessageRecieveEvent != null)
                MessageRecieveEvent(inMessageType, inExtensionNumber, inMessage, inOtherServer, inExtensionName, inServerIPAddress, inServerPortNo);
        }

        /// <summary>
        /// The server port is -1 for every event raised through this overload.
        /// </summary>
        private void NotifyRegisterClient(MessageType inMessageType, String inExtensionNumber, String inMessage, bool inOtherServer, String inExtensionName, String inServerIPAddress)
        {
            int tServerPortNo = -1;
            NotifyRegisterClient(inMessageType, inExtensionNumber, inMessage, inOtherServer, inExtensionName, inServerIPAddress, ref tServerPortNo);
        }

        /// <summary>
        /// Checks whether the sender matches an active chat session and retrieves its details.
        /// </summary>
        /// <param name="inIPAddress"></param>
        /// <param name="inPortNumber"></param>
        /// <param name="inExtension"></param>
        /// <param name="inCAServerConnection"></param>
        /// <param name="inCheckTransactionID"></param>
        /// <param name="inTransactionID"></param>
        /// <param name="inServerIPAddress"></param>
        /// <param name="inListeningPort">Will be populated with recorded value if passed in value is -1.</param>
        /// <returns>True if the session is valid.</returns>
        private bool ValidChatExtensionCheck(String inIPAddress, int inPortNumber, String inExtension, ref bool inCAServerConnection, bool inCheckTransactionID, ref int inTransactionID, ref String inServerIPAddress, ref int inListeningPort)
        {
            // Decides whether a packet comes from a known session and returns its details through
            // the ref arguments. inCAServerConnection starts true and becomes false only on a
            // main-PBX match, so after a false result its value carries no meaning.
            inCAServerConnection = true;
            bool tResult = false;

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ValidChatExtensionCheck M:Chat List Enter");

            lock (mChatListObject)
            {
                // A main-PBX match needs the extension as a key and the IP equal to the stored
                // one. If no sending port is recorded (0), an inListeningPort of -1 matches
                // anything; any other value must equal the stored listening port. Once a sending
                // port is recorded, the packet's source port must equal it. For example, a stored
                // sending port of 5000 accepts a packet from port 5000 and rejects one from 5001
                // on the same IP.
                if ((mActiveChat_MainPBX.ContainsKey(inExtension) == true))
                {
                    if (mActiveChat_MainPBX[inExtension].mIPAddress == inIPAddress)
                    {
                        ChatConnectionSessionInfo tInfo = mActiveChat_MainPBX[inExtension];
                        if (tInfo.mSendingPortNumber == 0)
                        {
                            // Callers that pass 0 here, such as the text, typing and access-code
                            // handlers, therefore match only sessions whose sending port is
                            // already recorded, unless the stored listening port is itself 0.
                            if (inListeningPort == -1)
                            {
                                tResult = true;
                            }
                            else if (tInfo.mPortNumber == inListeningPort)
                            {
                                tResult = true;
                            }
                        }
                        else if (tInfo.mSendingPortNumber == inPortNumber)
                        {
                            tResult = true;
                        }

                        if (tResult == true)
                        {
                            inCAServerConnection = false;
                            // On a match the stored listening port is handed back so that replies
                            // go to it.
                            inListeningPort = mActiveChat_MainPBX[inExtension].mPortNumber;

                            // With inCheckTransactionID, the session's close transaction ID is
                            // returned for acknowledgement matching and nothing is stored.
                            // Otherwise the previous last-received ID is returned and the incoming
                            // one stored, unless the incoming one is -1. For example, stored 7 and
                            // incoming 8: 7 is returned and 8 stored, so the caller sees a new
                            // message; a retransmitted 8 then returns 8 and counts as a duplicate.
                            if (inCheckTransactionID == true)
                                inTransactionID = mActiveChat_MainPBX[inExtension].mCloseConnectionTransactionID;
                            else
                            {
                                int tTransactionValue = inTransactionID;
                                inTransactionID = mActiveChat_MainPBX[inExtension].mLastRecieveTransactionID;
                                mActiveChat_MainPBX[inExtension].mLastRecieveTransactionID = tTransactionValue == -1 ? inTransactionID : tTransactionValue;
                            }
                        }
                    }
                }

                // CA sessions are scanned by value, because this lookup has no server IP with
                // which to build the key. It runs only when CA support is on and no main-PBX match
                // was found. The first entry matching extension, IP and the port rule wins, and
                // its server IP is returned so the caller can rebuild the key.
                if ((inCAServerConnection == true) &&
                    (mCAServerSupport == true) &&
                    (tResult == false))
                {
                    foreach (var pair in mActiveChat_CAServerPBX)
                    {
                        ChatConnectionSessionInfo tInfo = pair.Value;

                        if (tInfo != null && tInfo.mExtensionNumber == inExtension && tInfo.mIPAddress == inIPAddress)
                        {
                            if (tInfo.mSendingPortNumber == 0)
                            {
                                if (inListeningPort == -1)
                                {
                                    tResult = true;
                                }
                                else if (tInfo.mPortNumber == inListeningPort)
                                {
                                    tResult = true;
                                }
                            }
                            else if (tInfo.mSendingPortNumber == inPortNumber)
                            {
                                tResult = true;
                            }

                            if (tResult == true)
                            {
                                
                                // inCAServerConnection stays true on a CA match.
                                inListeningPort = tInfo.mPortNumber;
                                inServerIPAddress = tInfo.mServerIPAddress;

                                if (inCheckTransactionID == true)
                                    inTransactionID = tInfo.mCloseConnectionTransactionID;
                                else
                                {
                                    int tTransactionValue = inTransactionID;
                                    inTransactionID = tInfo.mLastRecieveTransactionID;
                                    tInfo.mLastRecieveTransactionID = tTransactionValue == -1 ? inTransactionID : tTransactionValue;
                                }
                                break;
                            }
                        }
                    }
                }
            }

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ValidChatExtensionCheck M:Chat List Exit");

            return tResult;
        }

        /// <summary>
        /// Builds an Acknowledgement that echoes the transaction ID being confirmed, with the
        /// extension the caller passes, which is this side's own. Callers check mData for null
        /// before dispatching. inServerPort is -1 from TextV2Processing and the peer's server port
        /// from close processing.
        /// </summary>
        private PacketInfo GenerateAcknowledgement(String inIPAddress, int inPortNumber, int inTransactionID, String inExtensionNumber, String inServerIPAddress,
                                                            int inSendingPort, int inServerPort)
        {
            PacketInfo tPacketInfo = new PacketInfo();
            tPacketInfo.mDestIPAddress = inIPAddress;
            tPacketInfo.mPortNumber = inPortNumber;
            tPacketInfo.mServerIPAddress = inServerIPAddress;
            tPacketInfo.mSendingPortNumber = inSendingPort;
            tPacketInfo.mChatMessage = new ChatMessage();
            tPacketInfo.mChatMessage.mTransactionID = inTransactionID;
            tPacketInfo.mChatMessage.mExtensionNumber = inExtensionNumber;
            tPacketInfo.mChatMessage.mType = ChatPacketType.Acknowledgement;
            tPacketInfo.mChatMessage.mServerPortNo = inServerPort;
            tPacketInfo.mData = mParser.EncodeData(tPacketInfo.mChatMessage);

            return tPacketInfo;
        }

        private PacketInfo GenerateConnectionNotInitialise(String inIPAddress, int inPortNumber, String inExtensionNumber)
        {
            PacketInfo tPacketInfo = new PacketInfo();
            tPacketInfo.mDestIPAddress = inIPAddress;
            tPacketInfo.mPortNumber = inPortNumber;
            tPacketInfo.mChatMessage = new ChatMessage();
            tPacketInfo.mChatMessage.mExtensionNumber = inExtensionNumber;
            tPacketInfo.mChatMessage.mType = ChatPacketType.ConnectionNotInitialize;
            tPacketInfo.mData = mParser.EncodeData(tPacketInfo.mChatMessage);

            return tPacketInfo;
        }

        /// <summary>
        /// A null access code is sent as an empty string, and the length field is set explicitly
        /// from that string.
        /// </summary>
        private PacketInfo GeneratePBXAccessCodeReply(String inIPAddress, int inPortNumber, String inExtensionNumber, String inPBXAccessCode)
        {
            PacketInfo tPacketInfo = new PacketInfo();
            tPacketInfo.mDestIPAddress = inIPAddress;
            tPacketInfo.mPortNumber = inPortNumber;
            tPacketInfo.mChatMessage = new ChatMessage();
            tPacketInfo.mChatMessage.mExtensionNumber = inExtensionNumber;
            tPacketInfo.mChatMessage.mType = ChatPacketType.ReplyForPBXAccessCode;

            if (inPBXAccessCode == null)
                inPBXAccessCode = string.Empty;

            tPacketInfo.mChatMessage.mMessage = inPBXAccessCode;
            tPacketInfo.mChatMessage.mMessageLength = inPBXAccessCode.Length;
            tPacketInfo.mData = mParser.EncodeData(tPacketInfo.mChatMessage);

            return tPacketInfo;
        }

        /// <summary>
        /// Responder side of the handshake. A reply always goes out, to the sender's IP and the
        /// listening port the request announced, so the requester learns whether it was accepted or
        /// refused. A V2 request from a CA-server peer is refused with NotSupportedOtherServerChat
        /// when CA support is off; legacy requests skip that check. Otherwise the reply is
        /// ConectionOk, or ExistMaxChatSession when the tables are full.
        /// </summary>
        private void ConnectionRequestProcessing(String inIPAddress, int inPortNumber, ChatMessage inMessage)
        {
            PacketInfo tPacketInfo;
            bool inIsValidConnect;
            bool inLegacyConnect;
            bool tMainConnection;

            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::ConnectionRequestProcessing M:IP-{0} PortNumber-{1} Ext-{2} Version-{3} ListeningPort-{4} OtherPBX-{5}",
                    inIPAddress, inPortNumber, inMessage.mExtensionNumber, inMessage.mVersion, inMessage.mPortNumber, inMessage.mOtherPBX);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            tPacketInfo = new PacketInfo();
            tPacketInfo.mDestIPAddress = inIPAddress;
            tPacketInfo.mPortNumber = inMessage.mPortNumber;
            tPacketInfo.mSendingPortNumber = inPortNumber;
            tPacketInfo.mServerIPAddress = inMessage.mServerIPAddress;
            tPacketInfo.mSendingPortNumber = inMessage.mServerPortNo;
            tPacketInfo.mChatMessage = new ChatMessage();
            tPacketInfo.mChatMessage.mExtensionNumber = inMessage.mExtensionNumber;

            inIsValidConnect = true;
            // For example, a request with version 1.0 against CHAT_VERSION 2.0 is legacy. The
            // session is then marked legacy, and the dispatcher's retransmission mode for it is
            // set to false.
            inLegacyConnect = inMessage.mVersion < CHAT_VERSION;
            tMainConnection = !inMessage.mOtherPBX;

            if (inLegacyConnect == false)
            {
                if (inMessage.mOtherPBX == true)
                {
                    if (mCAServerSupport == false)
                    {
                        inIsValidConnect = false;
                        tPacketInfo.mChatMessage.mType = ChatPacketType.NotSupportedOtherServerChat;
                    }
                }
            }

            if (inIsValidConnect == true)
            {
                Dictionary<String, ChatConnectionSessionInfo> tSelectedPBX;
                int tTotalChatConnection = mActiveChat_CAServerPBX.Count + mActiveChat_MainPBX.Count;
                String tKeyValue;

                if (inMessage.mOtherPBX == false)
                {
                    tSelectedPBX = mActiveChat_MainPBX;
                    tKeyValue = inMessage.mExtensionNumber;
                }
                else
                {
                    tSelectedPBX = mActiveChat_CAServerPBX;
                    tKeyValue = inMessage.mExtensionNumber + ";" + inMessage.mServerIPAddress;
                }

                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ConnectionRequestProcessing M:Chat List Enter");

                lock (mChatListObject)
                {
                    tPacketInfo.mChatMessage.mVersion = CHAT_VERSION;
                    tPacketInfo.mChatMessage.mType = ChatPacketType.ConectionOk;

                    if (tSelectedPBX.ContainsKey(tKeyValue) == false)
                    {

                        // New peer: the entry starts out established, because this side needs no
                        // further step. The peer is added to mTotalList if not already there, and
                        // the dispatcher is prepared with retransmission on for V2 peers and off
                        // for legacy ones.
                        if (tTotalChatConnection < MaxChatSession)
                        {
                            ChatConnectionSessionInfo tConnectionInfo = new ChatConnectionSessionInfo();

                            tConnectionInfo.mExtensionNumber = inMessage.mExtensionNumber;
                            tConnectionInfo.mIPAddress = inIPAddress;
                            tConnectionInfo.mPortNumber = inMessage.mPortNumber;
                            tConnectionInfo.mInitialConnection = false;
                            tConnectionInfo.mLegacyMode = inLegacyConnect;
                            tConnectionInfo.mMainConnection = !inMessage.mOtherPBX;
                            tConnectionInfo.mServerIPAddress = inMessage.mServerIPAddress;
                            tConnectionInfo.mSendingPortNumber = inMessage.mSendingPortNumber;

                            tSelectedPBX.Add(tKeyValue, tConnectionInfo);

                            if (CheckChatSessionExits(tConnectionInfo.mIPAddress, tConnectionInfo.mExtensionNumber,
                                                        tConnectionInfo.mPortNumber, tConnectionInfo.mServerIPAddress) == false)
                                mTotalList.Add(tConnectionInfo);

                            mDispatcher.PrepareConnection(inMessage.mExtensionNumber, !inMessage.mOtherPBX, inMessage.mServerIPAddress);
                            mDispatcher.SetRetransmissionMode(inMessage.mExtensionNumber, !inLegacyConnect, !inMessage.mOtherPBX, inMessage.mServerIPAddress);
                        }
                        else
                            tPacketInfo.mChatMessage.mType = ChatPacketType.ExistMaxChatSession;
                    }
                    else
                    {
                        // Known key, for example after the peer restarted: the entry is refreshed
                        // with the new addresses and marked established again. Its logout flag and
                        // duplicate tracking are reset, and it does not count against the limit a
                        // second time.
                        tSelectedPBX[tKeyValue].mLogout = false;
                        tSelectedPBX[tKeyValue].mSendingPortNumber = inMessage.mSendingPortNumber;
                        tSelectedPBX[tKeyValue].mInitialConnection = false;
                        tSelectedPBX[tKeyValue].mLastRecieveTransactionID = -1;
                        tSelectedPBX[tKeyValue].mIPAddress = inIPAddress;
                        tSelectedPBX[tKeyValue].mPortNumber = inMessage.mPortNumber;

                    }

                }
                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ConnectionRequestProcessing M:Chat List Exit");
            }
            // The reply is encoded after the lock is released. It is dropped only if encoding
            // yields no data.
            tPacketInfo.mData = mParser.EncodeData(tPacketInfo.mChatMessage);

            if (tPacketInfo.mData != null)
            {
                mDispatcher.DispatchPacket(tPacketInfo, true, tMainConnection, null);
            }
        }

        /// <summary>
        /// Requester side of the handshake. The announced listening port is used as the match port,
        /// because the session has no sending port recorded yet; the source port is then recorded
        /// so that later packets match by it. Legacy mode and the dispatcher's retransmission mode
        /// follow the peer's version, and the response goes to mDispatcher.ResponseRecieve.
        /// </summary>
        private void ConnectionRequestResponseProcessing(String inIPAddress, int inPortNumber, ChatMessage inMessage)
        {

            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::ConnectionRequestResponseProcessing M:IP-{0} PortNumber-{1} Ext-{2} Type-{3} Version-{4}",
                    inIPAddress, inPortNumber, inMessage.mExtensionNumber, inMessage.mType, inMessage.mVersion);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            String tExtension = inMessage.mExtensionNumber;
            bool tCAServerConnection = true;
            int tTransactionID = 0;
            int tListeningPort = inMessage.mPortNumber;
            String tServerIPAddress = string.Empty;

            if (ValidChatExtensionCheck(inIPAddress, inPortNumber, tExtension, ref tCAServerConnection, false, ref tTransactionID, ref tServerIPAddress, ref tListeningPort) == true)
            {
                Dictionary<String, ChatConnectionSessionInfo> tSelectedPBX;
                String tKeyValue;

                if (tCAServerConnection == false)
                {
                    tSelectedPBX = mActiveChat_MainPBX;
                    tKeyValue = tExtension;
                }
                else
                {
                    tSelectedPBX = mActiveChat_CAServerPBX;
                    tKeyValue = tExtension + ";" + tServerIPAddress;
                }

                PacketInfo tPacketInfo = new PacketInfo();
                tPacketInfo.mDestIPAddress = inIPAddress;
                tPacketInfo.mPortNumber = tListeningPort;
                tPacketInfo.mServerIPAddress = tServerIPAddress;
                tPacketInfo.mChatMessage = new ChatMessage();
                tPacketInfo.mChatMessage.mType = inMessage.mType;
                tPacketInfo.mChatMessage.mExtensionNumber = inMessage.mExtensionNumber;

                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ConnectionRequestResponseProcessing M:Chat List Enter");

                lock (mChatListObject)
                {
                    tSelectedPBX[tKeyValue].mSendingPortNumber = inPortNumber;
                    if (inMessage.mVersion < CHAT_VERSION)
                    {
                        mDispatcher.SetRetransmissionMode(tExtension, false, !tCAServerConnection, tServerIPAddress);
                        tSelectedPBX[tKeyValue].mLegacyMode = true;
                    }
                    else
                    {
                        mDispatcher.SetRetransmissionMode(tExtension, true, !tCAServerConnection, tServerIPAddress);
                        tSelectedPBX[tKeyValue].mLegacyMode = false;
                    }

                    mDispatcher.ResponseRecieve(tPacketInfo, !tCAServerConnection);

                    ChatController.MessageType tMessageType = ChatController.MessageType.StartChatSessionSuceed;
                    // The event text is the peer's version formatted with the current culture; 2.0
                    // becomes "2".
                    String tMessage = inMessage.mVersion.ToString();
                    bool tValidMessage = true;

                    if (inMessage.mType == ChatPacketType.ExistMaxChatSession)
                    {
                        tMessageType = ChatController.MessageType.UserReachMaximumChatLimit;
                        tValidMessage = false;
                    }
                    else if (inMessage.mType == ChatPacketType.NotSupportedOtherServerChat)
                    {
                        tMessageType = ChatController.MessageType.UserDoNotSupportOtherPBXChat;
                        tValidMessage = false;
                    }

                    tSelectedPBX[tKeyValue].mLogout = false;
                    // Refusal: queued texts are reported as failed, and the entry returns to its
                    // pre-handshake state so a later send can retry. UserReachMaximumChatLimit or
                    // UserDoNotSupportOtherPBXChat is raised.
                    if (tValidMessage == false)
                    {
                        Dictionary<String, Queue<String>> tPendingMessage;

                        tPendingMessage = !tCAServerConnection ? mMainPBX_PendingMessage : mChatServerPBX_PendingMessage;
                        // Check for all the the pending data.
                        if (tPendingMessage.ContainsKey(tKeyValue) == true)
                        {
                            // Send it to all application as data not deliver.
                            TimeoutMessageSent(tKeyValue, tExtension, tPendingMessage, tCAServerConnection, tServerIPAddress);

                            // Remove after process the failure packet.
                            tPendingMessage.Remove(tKeyValue);
                        }

                        // Reset the state of connection to initial point so can reconnect again.
                        tSelectedPBX[tKeyValue].mInitialConnection = true;
                        tSelectedPBX[tKeyValue].mConnectionInit = false;
                    }
                    else
                    {
                        // Acceptance: the peer joins mTotalList once and the session becomes
                        // established. Queued texts then go out in order, using the mode just
                        // chosen, and StartChatSessionSuceed is raised after this flush.
                        if (CheckChatSessionExits(tSelectedPBX[tKeyValue].mIPAddress, tSelectedPBX[tKeyValue].mExtensionNumber,
                                                    tSelectedPBX[tKeyValue].mPortNumber, tSelectedPBX[tKeyValue].mServerIPAddress) == false)
                        {
                            if (mLoggingInstance != null)
                                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ConnectionRequestResponseProcessing M:Add Total List Enter");

                            lock(mTotalList)
                            {
                                mTotalList.Add(tSelectedPBX[tKeyValue]);
                            }

                            if (mLoggingInstance != null)
                                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ConnectionRequestResponseProcessing M:Add Total List Exit");

                        }

                        tSelectedPBX[tKeyValue].mInitialConnection = false;

                        Dictionary<String, Queue<String>> tPendingMessage;
                        tPendingMessage = !tCAServerConnection ? mMainPBX_PendingMessage : mChatServerPBX_PendingMessage;

                        if (tPendingMessage.ContainsKey(tKeyValue) == true)
                        {
                            String tMessageValue;
                            // Each flushed V2 text gets its own transaction ID. The queue is
                            // emptied, but its key stays in the dictionary.
                            while (tPendingMessage[tKeyValue].Count != 0)
                            {
                                tMessageValue = tPendingMessage[tKeyValue].Dequeue();

                                PacketInfo tPendingPacketInfo = new PacketInfo();
                                tPendingPacketInfo.mDestIPAddress = tSelectedPBX[tKeyValue].mIPAddress;
                                tPendingPacketInfo.mPortNumber = tSelectedPBX[tKeyValue].mPortNumber;
                                tPendingPacketInfo.mServerIPAddress = tServerIPAddress;
                                tPendingPacketInfo.mSendingPortNumber = inPortNumber;
                                tPendingPacketInfo.mChatMessage = new ChatMessage();
                                tPendingPacketInfo.mChatMessage.mExtensionNumber = tExtension;
                                tPendingPacketInfo.mChatMessage.mMessage = tMessageValue;
                                tPendingPacketInfo.mChatMessage.mServerPortNo = mServerPortNo;
                                tPendingPacketInfo.mChatMessage.mExtensionName = mOwnExtensionName;

                                if (tSelectedPBX[tKeyValue].mLegacyMode == true)
                                {
                                    tPendingPacketInfo.mChatMessage.mType = ChatPacketType.Text;
                                    tPendingPacketInfo.mChatMessage.mResponseNeeded = false;
                                }
                                else
                                {
                                    tPendingPacketInfo.mChatMessage.mType = ChatPacketType.Text_V2;
                                    tPendingPacketInfo.mChatMessage.mResponseNeeded = true;
                                    tPendingPacketInfo.mChatMessage.mTransactionID = mDispatcher.RequestTransactionID(tExtension, !tCAServerConnection, tSelectedPBX[tKeyValue].mServerIPAddress);
                                }

                                tPendingPacketInfo.mData = mParser.EncodeData(tPendingPacketInfo.mChatMessage);
                                if (tPendingPacketInfo.mData != null)
                                    mDispatcher.DispatchPacket(tPendingPacketInfo, false, !tCAServerConnection, null);
                            }
                        }
                    }

                    // The event is raised while mChatListObject is still held.
                    NotifyRegisterClient(tMessageType, inMessage.mExtensionNumber, tMessage, tCAServerConnection, inMessage.mExtensionName, tServerIPAddress);
                }
                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ConnectionRequestResponseProcessing M:Chat List Exit");
            }
        }

        /// <summary>
        /// Legacy text. From a known session it becomes IncomingMessage, with no acknowledgement
        /// and no duplicate check. Otherwise, if the sender's IP and extension appear in
        /// mTotalList, that entry is prepared again. When the revived entry is found, a
        /// ConnectionRequest is sent and IncomingChatSession, with version text "2", is raised
        /// before IncomingMessage. If preparing fails, for example at the session limit, the text
        /// is dropped without an event.
        /// </summary>
        private void TextProcessing(String inIPAddress, int inPortNumber, ChatMessage inMessage)
        {
            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::TextProcessing M:IP-{0} PortNumber-{1} Ext-{2} Text-{3}",
                    inIPAddress, inPortNumber, inMessage.mExtensionNumber, inMessage.mMessage);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            String tExtension = inMessage.mExtensionNumber;
            bool tCAServerConnection = true;
            int tTransactionID = -1;
            int tListeningPort = 0;
            String tServerIPAddress = string.Empty;

            if (ValidChatExtensionCheck(inIPAddress, inPortNumber, tExtension, ref tCAServerConnection, false, ref tTransactionID, ref tServerIPAddress, ref tListeningPort) == true)
            {
                NotifyRegisterClient(ChatController.MessageType.IncomingMessage, tExtension, inMessage.mMessage, tCAServerConnection, inMessage.mExtensionName, tServerIPAddress);
            }
            else
            {
                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::TextProcessing M:Iterate Total List enter");

                lock (mTotalList)
                {
                    // Only the first entry matching IP and extension is tried; both breaks end the
                    // loop. Senders unknown to both the tables and the list are ignored.
                    foreach (ChatConnectionSessionInfo tInfo in mTotalList)
                    {
                        if ((tInfo.mIPAddress == inIPAddress) &&
                            (tInfo.mExtensionNumber == tExtension))
                        {
                            if (PrepareConnection(tInfo.mExtensionNumber, tInfo.mIPAddress, tInfo.mPortNumber,
                                                     tInfo.mMainConnection, tInfo.mServerIPAddress) == ChatControllerErrorCode.Suceed)
                            {
                                Dictionary<String, ChatConnectionSessionInfo> tSelectedPBX;
                                String tKeyValue;

                                if (tInfo.mMainConnection == true)
                                {
                                    tSelectedPBX = mActiveChat_MainPBX;
                                    tKeyValue = tInfo.mExtensionNumber;
                                }
                                else
                                {
                                    tSelectedPBX = mActiveChat_CAServerPBX;
                                    tKeyValue = tInfo.mExtensionNumber + ";" + inIPAddress;
                                }

                                if (tSelectedPBX.ContainsKey(tKeyValue))
                                {

                                    bool tDispatchResult = SendConnectionRequest(tInfo.mIPAddress,
                                                                            tInfo.mPortNumber,
                                                                            tInfo.mExtensionNumber,
                                                                            tInfo.mMainConnection,
                                                                            tInfo.mServerIPAddress);

                                    tSelectedPBX[tKeyValue].mInitialConnection = tDispatchResult;
                                    tSelectedPBX[tKeyValue].mConnectionInit = true;
                                    NotifyRegisterClient(ChatController.MessageType.IncomingChatSession, tExtension,
                                      2.0.ToString(), !tInfo.mMainConnection, string.Empty, tInfo.mServerIPAddress);
                                    NotifyRegisterClient(ChatController.MessageType.IncomingMessage, tExtension, inMessage.mMessage,
                                        !tInfo.mMainConnection, inMessage.mExtensionName, tInfo.mServerIPAddress);
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }

                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::TextProcessing M:Iterate Total List Exit");
            }
        }

        /// <summary>
        /// Every valid copy is acknowledged to the sender's listening port, duplicates included.
        /// IncomingMessage is raised only when the transaction ID differs from the last recorded
        /// one. For example, if the acknowledgement for ID 12 is lost and 12 arrives again, it is
        /// acknowledged again but not reported twice. The sender's server port is passed through to
        /// the event.
        /// </summary>
        private void TextV2Processing(String inIPAddress, int inPortNumber, ChatMessage inMessage)
        {
            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::TextV2Processing M:IP-{0} PortNumber-{1} Ext-{2} TID-{3} Text-{4}",
                    inIPAddress, inPortNumber, inMessage.mExtensionNumber, inMessage.mTransactionID, inMessage.mMessage);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            String tExtension = inMessage.mExtensionNumber;
            bool tCAServerConnection = true;
            String tServerIPAddress = string.Empty;
            int tListeningPort = 0;
            int tTransactionID = inMessage.mTransactionID;

            if (ValidChatExtensionCheck(inIPAddress, inPortNumber, tExtension, ref tCAServerConnection, false, ref tTransactionID, ref tServerIPAddress, ref tListeningPort) == true)
            {
                PacketInfo tPacketInfo = GenerateAcknowledgement(inIPAddress, tListeningPort,
                                         inMessage.mTransactionID, mOwnExtensionNumber, tServerIPAddress, inPortNumber, -1);
                if (tPacketInfo.mData != null)
                    mDispatcher.DispatchPacket(tPacketInfo, true, !tCAServerConnection, tExtension);

                if (inMessage.mTransactionID != tTransactionID)
                    NotifyRegisterClient(ChatController.MessageType.IncomingMessage, tExtension, 
                        inMessage.mMessage, tCAServerConnection, inMessage.mExtensionName, 
                        tServerIPAddress, ref inMessage.mServerPortNo);
            }
        }

        /// <summary>
        /// Looks up the session in transaction-check mode, so the close transaction ID comes back
        /// and duplicate tracking is untouched. Every acknowledgement goes to
        /// mDispatcher.ResponseRecieve. If its ID equals the recorded close ID, the close handshake
        /// is done and the session is removed. For example, after a close sent with ID 30, an
        /// acknowledgement for 30 removes the session, while one for text 29 only reaches the
        /// dispatcher.
        /// </summary>
        private void AcknowledgementProcessing(String inIPAddress, int inPortNumber, ChatMessage inMessage)
        {
            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::AcknowledgementProcessing M:IP-{0} PortNumber-{1} Ext-{2} TID-{3}",
                    inIPAddress, inPortNumber, inMessage.mExtensionNumber, inMessage.mTransactionID);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            String tExtension = inMessage.mExtensionNumber;
            bool tCAServerConnection = true;
            String tServerIPAddress = string.Empty;
            // Passed in as 0, so a match needs a recorded sending port, or a stored listening port
            // of 0. It comes back holding the listening port, which fills both port fields below.
            int tSendingPortNumber = 0;
            int tTransactionID = 0;
            
            if (ValidChatExtensionCheck(inIPAddress, inPortNumber, tExtension, ref tCAServerConnection, true, ref tTransactionID, ref tServerIPAddress, ref tSendingPortNumber) == true)
            {
                PacketInfo tPacketInfo = new PacketInfo();
                tPacketInfo.mDestIPAddress = inIPAddress;
                tPacketInfo.mPortNumber = tSendingPortNumber;
                tPacketInfo.mServerIPAddress = tServerIPAddress;
                tPacketInfo.mSendingPortNumber = tSendingPortNumber;
                tPacketInfo.mChatMessage = new ChatMessage();
                tPacketInfo.mDestIPAddress = inIPAddress;
                tPacketInfo.mChatMessage.mTransactionID = inMessage.mTransactionID;
                tPacketInfo.mChatMessage.mExtensionNumber = tExtension;
                tPacketInfo.mChatMessage.mType = ChatPacketType.Acknowledgement;

                mDispatcher.ResponseRecieve(tPacketInfo, !tCAServerConnection);

                if (tTransactionID == inMessage.mTransactionID)
                    RemoveConnection(tExtension, !tCAServerConnection, tServerIPAddress);
            }
        }

        /// <summary>
        /// Forwards an UnknownError packet from a known session as the Unknown event. The -1
        /// transaction leaves duplicate tracking alone.
        /// </summary>
        private void UnKnownErrorProcessing(String inIPAddress, int inPortNumber, ChatMessage inMessage)
        {
            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::UnKnownErrorProcessing M:IP-{0} PortNumber-{1} Ext-{2}",
                    inIPAddress, inPortNumber, inMessage.mExtensionNumber);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            String tExtension = inMessage.mExtensionNumber;
            bool tCAServerConnection = true;
            String tServerIPAddress = string.Empty;
            int tSendingPortNumber = 0;
            int tTransactionID = -1;

            if (ValidChatExtensionCheck(inIPAddress, inPortNumber, tExtension, ref tCAServerConnection, false, ref tTransactionID, ref tServerIPAddress, ref tSendingPortNumber) == true)
                NotifyRegisterClient(MessageType.Unknown, tExtension, inMessage.mMessage, tCAServerConnection, inMessage.mExtensionName, tServerIPAddress);
        }

        /// <summary>
        /// Handles CloseConnection, Logout and ChatControllerShutDown from a peer, as well as a
        /// local UserLogout. After validation a CloseConnection is acknowledged, the entry returns
        /// to its pre-handshake state with no sending port, and queued text is discarded without
        /// failure events. The entry is kept, so the application can send again and start a new
        /// handshake.
        /// </summary>
        private void ConnectionCloseProcessing(String inIPAddress, int inPortNumber, ChatMessage inMessage)
        {
            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ConnectionCloseProcessing M:Enter");

            lock (mConnectionCloseObject)
            {
                if (mLoggingInstance != null)
                {
                    StringBuilder sb_temp = new StringBuilder();
                    sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::ConnectionCloseProcessing M:IP-{0} PortNumber-{1} TID-{2} Ext-{3}",
                        inIPAddress, inPortNumber, inMessage.mTransactionID, inMessage.mExtensionNumber);
                    mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
                }

                String tExtension = inMessage.mExtensionNumber;
                bool tCAServerConnection = true;
                String tServerIPAddress = string.Empty;
                int tSendingPortNumber = 0;

                // If message is logout, set the listening port to -1 so that any recorded
                // listening port of the sender is accepted.
                if (inMessage.mType == ChatPacketType.Logout)
                    tSendingPortNumber = -1;
                int tTransaction = inMessage.mTransactionID;

                // For CloseConnection the transaction swap doubles as duplicate detection. A first
                // close with ID 5, after a last ID of 4, is reported; a retransmitted 5 is
                // acknowledged again but not reported.
                if (ValidChatExtensionCheck(inIPAddress, inPortNumber, tExtension, ref tCAServerConnection, false, ref tTransaction, ref tServerIPAddress, ref tSendingPortNumber) == true)
                {
                    if (inMessage.mType == ChatPacketType.CloseConnection)
                    {
                        PacketInfo tPacketInfo = GenerateAcknowledgement(inIPAddress, tSendingPortNumber, inMessage.mTransactionID,
                                                    mOwnExtensionNumber, tServerIPAddress, inPortNumber, inMessage.mServerPortNo);
                        if (tPacketInfo.mData != null)
                            mDispatcher.DispatchPacket(tPacketInfo, true, !tCAServerConnection, tExtension);
                    }

                    Dictionary<String, ChatConnectionSessionInfo> tSelectedPBX;
                    String tKeyValue;
                    if (tCAServerConnection == false)
                    {
                        tSelectedPBX = mActiveChat_MainPBX;
                        tKeyValue = tExtension;
                    }
                    else
                    {
                        tSelectedPBX = mActiveChat_CAServerPBX;
                        tKeyValue = tExtension + ";" + tServerIPAddress;
                    }

                    if (mLoggingInstance != null)
                        mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ConnectionCloseProcessing M:Chat List Enter");

                    lock (mChatListObject)
                    {

                        if (tSelectedPBX.ContainsKey(tKeyValue) == true)
                        {
                            // With the sending port back at 0, later packets from the peer match
                            // only by the listening-port rules until a new handshake records a
                            // sending port.
                            tSelectedPBX[tKeyValue].mInitialConnection = true;
                            tSelectedPBX[tKeyValue].mConnectionInit = false;
                            tSelectedPBX[tKeyValue].mSendingPortNumber = 0;
                        }

                        Dictionary<String, Queue<String>> tPendingMessage;
                        tPendingMessage = !tCAServerConnection ? mMainPBX_PendingMessage : mChatServerPBX_PendingMessage;

                        // Release pending message.	
                        if (tPendingMessage.ContainsKey(tKeyValue) == true)
                        {
                            tPendingMessage[tKeyValue].Clear();
                            tPendingMessage.Remove(tKeyValue);
                        }
                        // Send message to inform application connection is close, 
                        // if transaction ID did not match, we exit by not sending it to application.

                        ChatController.MessageType tMessageType = ChatController.MessageType.UserCloseConnection;

                        if (inMessage.mType != ChatPacketType.CloseConnection)
                        {

                            if (inMessage.mType == ChatPacketType.Logout)
                                tMessageType = ChatController.MessageType.UserLogout;
                            else if (inMessage.mType == ChatPacketType.ChatControllerShutDown)
                                tMessageType = ChatController.MessageType.UserChatControllerShutDown;

                        }
                        // Event choice: CloseConnection raises UserCloseConnection only for a new
                        // transaction ID. Logout raises UserLogout once per session because of
                        // mLogout. ChatControllerShutDown always raises
                        // UserChatControllerShutDown.
                        if ((inMessage.mTransactionID != tTransaction) && (tMessageType == ChatController.MessageType.UserCloseConnection))
                        {
                            NotifyRegisterClient(tMessageType, tExtension, inMessage.mMessage, tCAServerConnection, inMessage.mExtensionName, tServerIPAddress);
                        }
                        else if (tMessageType == ChatController.MessageType.UserLogout)
                        {
                            if (tSelectedPBX.ContainsKey(tKeyValue) == true)
                            {
                                if (tSelectedPBX[tKeyValue].mLogout == false)
                                {
                                    tSelectedPBX[tKeyValue].mLogout = true;
                                    NotifyRegisterClient(tMessageType, tExtension, inMessage.mMessage, tCAServerConnection, inMessage.mExtensionName, tServerIPAddress);
                                }
                            }

                        }
                        else if (tMessageType == ChatController.MessageType.UserChatControllerShutDown)
                        {
                            NotifyRegisterClient(tMessageType, tExtension, inMessage.mMessage, tCAServerConnection, inMessage.mExtensionName, tServerIPAddress);
                        }
                    }
                    if (mLoggingInstance != null)
                        mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ConnectionCloseProcessing M:Chat List Exit");
                }
            }
            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ConnectionCloseProcessing M:Exit");
        }

        /// <summary>
        /// The peer reports that it has no session for this side. The entry returns to its
        /// pre-handshake state, the dispatcher's queued outgoing packets for the peer are cleared,
        /// and ConnectionIsNotInitialize is raised. The next SendMessage starts a new handshake.
        /// </summary>
        private void ConnectionNotInitialize(String inIPAddress, int inPortNumber, ChatMessage inMessage)
        {
            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::ConnectionNotInitialize M:IP-{0} PortNumber-{1} Ext-{2}",
                    inIPAddress, inPortNumber, inMessage.mExtensionNumber);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            String tExtension = inMessage.mExtensionNumber;
            bool tCAServerConnection = true;
            String tServerIPAddress = string.Empty;
            int tSendingPortNumber = 0;
            int tTransaction = -1;

            if (ValidChatExtensionCheck(inIPAddress, inPortNumber, tExtension, ref tCAServerConnection,
                false, ref tTransaction, ref tServerIPAddress, ref tSendingPortNumber) == true)
            {

                Dictionary<String, ChatConnectionSessionInfo> tSelectedPBX;
                String tKeyValue;

                if (tCAServerConnection == false)
                {
                    tSelectedPBX = mActiveChat_MainPBX;
                    tKeyValue = tExtension;
                }
                else
                {
                    tSelectedPBX = mActiveChat_CAServerPBX;
                    tKeyValue = tExtension + ";" + tServerIPAddress;
                }

                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ConnectionNotInitialize M:Chat List Enter");

                lock (mChatListObject)
                {

                    if (tSelectedPBX.ContainsKey(tKeyValue) == true)
                    {
                        tSelectedPBX[tKeyValue].mInitialConnection = true;
                        tSelectedPBX[tKeyValue].mConnectionInit = false;
                        mDispatcher.ClearAllQueueOutgoingPacket(tExtension, !tCAServerConnection, true, tServerIPAddress);
                        NotifyRegisterClient(MessageType.ConnectionIsNotInitialize, tExtension, inMessage.mMessage, tCAServerConnection, inMessage.mExtensionName, tServerIPAddress);
                    }
                }
                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ConnectionNotInitialize M:Chat List Exit");
            }
        }

        /// <summary>
        /// Raises the typing event for a known session by casting the packet type to MessageType.
        /// Nothing is sent back.
        /// </summary>
        private void TypingMessageProcessing(String inIPAddress, int inPortNumber, ChatMessage inMessage)
        {
            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::TypingMessageProcessing M:IP-{0} PortNumber-{1} Ext-{2} TypingType-{3}",
                    inIPAddress, inPortNumber, inMessage.mExtensionNumber, inMessage.mType);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            String tExtension = inMessage.mExtensionNumber;
            bool tCAServerConnection = true;
            String tServerIPAddress = string.Empty;
            int tSendingPortNumber = 0;
            int tTransaction = -1;


            if (ValidChatExtensionCheck(inIPAddress, inPortNumber, tExtension, ref tCAServerConnection, 
                false, ref tTransaction, ref tServerIPAddress, ref tSendingPortNumber) == true)
            {

                Dictionary<String, ChatConnectionSessionInfo> tSelectedPBX;
                String tKeyValue;

                if (tCAServerConnection == false)
                {
                    tSelectedPBX = mActiveChat_MainPBX;
                    tKeyValue = tExtension;
                }
                else
                {
                    tSelectedPBX = mActiveChat_CAServerPBX;
                    tKeyValue = tExtension + ";" + tServerIPAddress;
                }
                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::TypingMessageProcessing M:Chat List Enter");

                lock (mChatListObject)
                {

                    if (tSelectedPBX.ContainsKey(tKeyValue) == true)
                    {
                        NotifyRegisterClient((ChatController.MessageType)inMessage.mType, tExtension, inMessage.mMessage, tCAServerConnection, inMessage.mExtensionName, tServerIPAddress);
                    }
                }
                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::TypingMessageProcessing M:Chat List Exit");
            }
        }

        /// <summary>
        /// Reports the peer's access code, carried as the message text, as ReplyForPBXAccessCode,
        /// but only while the session entry is still present.
        /// </summary>
        private void ReplyForPBXAccessCodeProcessing(String inIPAddress, int inPortNumber, ChatMessage inMessage)
        {
            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::ReplyForPBXAccessCodeProcessing M:IP-{0} PortNumber-{1} Ext-{2} AccessCodeLength-{3} AccessCode-{4}",
                    inIPAddress, inPortNumber, inMessage.mExtensionNumber, inMessage.mMessageLength, inMessage.mMessage);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            String tExtension = inMessage.mExtensionNumber;
            bool tCAServerConnection = true;
            String tServerIPAddress = string.Empty;
            int tSendingPortNumber = 0;
            int tTransaction = -1;

            if (ValidChatExtensionCheck(inIPAddress, inPortNumber, tExtension, ref tCAServerConnection, false, ref tTransaction, ref tServerIPAddress, ref tSendingPortNumber) == true)
            {
                Dictionary<String, ChatConnectionSessionInfo> tSelectedPBX;
                String tKeyValue;

                if (tCAServerConnection == false)
                {
                    tSelectedPBX = mActiveChat_MainPBX;
                    tKeyValue = tExtension;
                }
                else
                {
                    tSelectedPBX = mActiveChat_CAServerPBX;
                    tKeyValue = tExtension + ";" + tServerIPAddress;
                }

                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ReplyForPBXAccessCodeProcessing M:Chat List Enter");

                lock (mChatListObject)
                {
                    if (tSelectedPBX.ContainsKey(tKeyValue) == true)
                    {
                        NotifyRegisterClient(ChatController.MessageType.ReplyForPBXAccessCode,
                            tExtension, inMessage.mMessage, tCAServerConnection, inMessage.mExtensionName, tServerIPAddress);
                    }
                }

                if (mLoggingInstance != null)
                    mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ReplyForPBXAccessCodeProcessing M:Chat List Exit");
            }
        }

        /// <summary>
        /// Answers a known peer, main-PBX or CA-server, with this side's access code. The reply
        /// goes to the peer's listening port as returned by the lookup.
        /// </summary>
        private void RequestPBXAccessCodeProcessing(String inIPAddress, int inPortNumber, ChatMessage inMessage)
        {
            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::ReplyForPBXAccessCodeProcessing M:IP-{0} PortNumber-{1} Ext-{2} AccessCodeLength-{3} AccessCode-{4}",
                    inIPAddress, inPortNumber, inMessage.mExtensionNumber, inMessage.mMessageLength, inMessage.mMessage);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }

            String tExtension = inMessage.mExtensionNumber;
            bool tCAServerConnection = true;
            String tServerIPAddress = string.Empty;
            int tSendingPortNumber = 0;
            int tTransaction = -1;

            if (ValidChatExtensionCheck(inIPAddress, inPortNumber, tExtension, ref tCAServerConnection, 
                false, ref tTransaction, ref tServerIPAddress, ref tSendingPortNumber) == true)
            {
                PacketInfo tPacketInfo = GeneratePBXAccessCodeReply(inIPAddress, tSendingPortNumber, mOwnExtensionNumber, mPBXAccessCode);
                if (tPacketInfo.mData != null)
                    mDispatcher.DispatchPacket(tPacketInfo, true, !tCAServerConnection, tExtension);
            }
        }
        /// <summary>
        /// Reports the port text from any sender without a session check. The event marks it as
        /// main-PBX, with empty name and server IP.
        /// </summary>
        private void ResponseForConferencePortProcessing(String inIPAddress, int inPortNumber, ChatMessage inMessage)
        {
            if (mLoggingInstance != null)
            {
                StringBuilder sb_temp = new StringBuilder();
                sb_temp.AppendFormat(mCultureInfo, "[ChatEngine] F:ChatController::ResponseForConferencePortProcessing M:IP-{0} PortNumber-{1} Ext-{2} ConferencePort-{3}",
                    inIPAddress, inPortNumber, inMessage.mExtensionNumber, inMessage.mMessage);
                mLoggingInstance.Logging(LogLevel.DEBUG, sb_temp.ToString());
            }
            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ResponseForConferencePortProcessing M:Chat List Enter");

            lock (mChatListObject)
            {                
                NotifyRegisterClient(ChatController.MessageType.ConferencePortResponse, inMessage.mExtensionNumber, inMessage.mMessage, 
                    false, string.Empty, string.Empty);
            }

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::ResponseForConferencePortProcessing M:Chat List Exit");
        }
        
        /// <summary>
        /// Replies to any sender, with or without a session, at the listening port the request
        /// announced. The answer is mConferencePort as decimal text, which is "0" unless the
        /// conference-port overload of InitializeChatController was used.
        /// </summary>
        private void RequestForConferencePortProcessing(String inIPAddress, int inPortNumber, ChatMessage inMessage)
        {
            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::RequestForConferencePortProcessing M:Enter");

            PacketInfo tPacketInfo = new PacketInfo();
            tPacketInfo.mDestIPAddress = inIPAddress;
            tPacketInfo.mPortNumber = inMessage.mPortNumber;
            tPacketInfo.mSendingPortNumber = inPortNumber;
            tPacketInfo.mChatMessage = new ChatMessage();
            tPacketInfo.mChatMessage.mExtensionNumber = inMessage.mExtensionNumber;
            tPacketInfo.mChatMessage.mType = ChatPacketType.ConferencePortResponse;
            tPacketInfo.mChatMessage.mMessage = mConferencePort.ToString();
            tPacketInfo.mData = mParser.EncodeData(tPacketInfo.mChatMessage);
            if (tPacketInfo.mData != null)
                mDispatcher.DispatchPacket(tPacketInfo, true, !inMessage.mOtherPBX, null);
        }

        /// <summary>
        /// Drains the queue for the key in send order, raising one MessageFailtoDeliver per text
        /// with an empty display name. The queue empties as it is reported, so each text is
        /// reported once; callers remove the emptied key afterwards.
        /// </summary>
        private void TimeoutMessageSent(String inKeyValue, String inExtension,
                                            Dictionary<String, Queue<String>> inPendingMessageList,
                                            bool inOtherServer, String inServerIPAddress)
        {
            if (inPendingMessageList.ContainsKey(inKeyValue) == true)
            {
                while (inPendingMessageList[inKeyValue].Count > 0)
                {
                    String tMessage = inPendingMessageList[inKeyValue].Dequeue();
                    NotifyRegisterClient(MessageType.MessageFailtoDeliver, inExtension, tMessage, inOtherServer, string.Empty, inServerIPAddress);
                }
            }
        }

        /// <summary>
        /// Sends Logout to every peer in mTotalList, including peers whose session was already
        /// removed, with the peer's extension as DispatchPacket's last argument. It runs during
        /// teardown, before the list is cleared, and peers raise UserLogout for it once per
        /// session.
        /// </summary>
        private void NotifyAllLogout()
        {
            PacketInfo tPacketInfo = new PacketInfo();
            ChatMessage tMessage = new ChatMessage();
            tMessage.mType = ChatPacketType.Logout;

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::NotifyAllLogout M:Iterate Total List enter");

            lock (mTotalList)
            {

                foreach (ChatConnectionSessionInfo tInfo in mTotalList)
                {
                    tPacketInfo.mDestIPAddress = tInfo.mIPAddress;
                    tPacketInfo.mPortNumber = tInfo.mPortNumber;
                    tPacketInfo.mChatMessage = tMessage;
                    tPacketInfo.mData = mParser.EncodeData(tMessage);
                    mDispatcher.DispatchPacket(tPacketInfo, true, tInfo.mMainConnection, tInfo.mExtensionNumber);
                }
            }

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::NotifyAllLogout M:Iterate Total List exit");
        }

        /// <summary>
        /// Same broadcast as NotifyAllLogout, but with ChatControllerShutDown. It is used on
        /// re-initialisation, failed startup and server disconnection, and receiving peers raise
        /// UserChatControllerShutDown every time.
        /// </summary>
        private void NotifyChatControllerStop()
        {
            PacketInfo tPacketInfo = new PacketInfo();
            ChatMessage tMessage = new ChatMessage();
            tMessage.mType = ChatPacketType.ChatControllerShutDown;
            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::NotifyChatControllerStop M:Iterate Total List enter");

            lock (mTotalList)
            {

                foreach (ChatConnectionSessionInfo tInfo in mTotalList)
                {
                    tPacketInfo.mDestIPAddress = tInfo.mIPAddress;
                    tPacketInfo.mPortNumber = tInfo.mPortNumber;
                    tPacketInfo.mChatMessage = tMessage;
                    tPacketInfo.mData = mParser.EncodeData(tMessage);
                    mDispatcher.DispatchPacket(tPacketInfo, true, tInfo.mMainConnection, tInfo.mExtensionNumber);
                }
            }
            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::NotifyChatControllerStop M:Iterate Total List enter");
        }

        /// <summary>
        /// Keeps mTotalList free of duplicates by IP, extension and listening port. A peer that
        /// comes back on a new listening port gets a second entry, so the list can hold several
        /// entries for one extension.
        /// </summary>
        private bool CheckChatSessionExits(String inIPAddress, String inExtension, int inPortNumber, String inServerIPAddress)
        {
            bool tFlagFound = false;

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::CheckChatSessionExits M:Enter");

            lock (mTotalList)
            {
                foreach (ChatConnectionSessionInfo tInfo in mTotalList)
                {
                    if ((tInfo.mIPAddress == inIPAddress) &&
                        (tInfo.mExtensionNumber == inExtension) &&
                        (tInfo.mPortNumber == inPortNumber))
                    {
                        tFlagFound = true;
                        break;
                    }
                }
            }

            if (mLoggingInstance != null)
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatController::CheckChatSessionExits M:Exit");

            return tFlagFound;
        }
    }
}
