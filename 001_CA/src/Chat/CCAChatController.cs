/*
 * Connects the chat engine to the CA's chat windows. The constructor builds the engine with
 * SendChatDataReq as its outgoing path and subscribes to its reports. RegisterCAIPAddress must run
 * before any window opens, because OpenChatForm reads history through m_ChatHistory, which only
 * that call creates. Windows opened by the user (OpenNewChatSession) and by engine reports
 * (OnEngineMessage) both go through OpenChatForm, which stores one ConnectedExtensionStructure per
 * session key in the shared static table. A closing window calls back into ChatFormClosed to free
 * its entry and save history, and Dispose closes every window before shutting the engine down.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using CA.Common;
using CA.Main;
using ClientEngine.Controller;
using TALVINIX.Shared.ChatEngine;
using MessageType = TALVINIX.Shared.ChatEngine.ChatController.MessageType;
using ChatControllerErrorCode = TALVINIX.Shared.ChatEngine.ChatController.ChatControllerErrorCode;

namespace CA.Chat
{
    /// <summary>
    /// The CA's side of chat: owns the shared chat engine (006 ChatController), registers this
    /// CA's chat address with the phone system so that parties can find it, and keeps one chat
    /// window (CCAChatFm) per party in CChatConstantEnum.m_HTChatSessionForm. The engine reports
    /// on its own threads; every report is passed to the UI thread through this control's handle.
    /// </summary>
    internal class CCAChatController : Control
    {
        /// <summary>
        /// Set through Register_SetDialBoxNumberDelegate and called by CallParty and
        /// OnEngineMessage to fill the dial box. bPBXAccessCode is true and pbxAccessCode is filled
        /// only for a party on another server.
        /// </summary>
        public delegate void SetDialBoxNumber_Event(string dialingNumber, bool bPBXAccessCode, string pbxAccessCode);
        /// <summary>
        /// Set through Register_CheckConferencePortDelegate and called only when a
        /// ConferencePortResponse carries text that parses as an integer.
        /// </summary>
        public delegate void CheckConferencePort_Event(string dialingNumber, int confPort);
        /// <summary>
        /// Raised by the old UDP chat listener (CChatServer) for each message it receives.
        /// </summary>
        public delegate void IncomingMessage_Event(string recMsg, string ipAddress, int portNumber);

        public IncomingMessage_Event m_DelIncomingMessageEvent = null;

        private SetDialBoxNumber_Event m_DelSetDialBoxNumber = null;
        private CheckConferencePort_Event m_DelCheckConferencePort = null;
        /// <summary>
        /// Set to null by Dispose, which also makes a second Dispose skip the shutdown.
        /// </summary>
        private ChatController m_ChatEngine = null;
        /// <summary>
        /// Null until RegisterCAIPAddress runs; ChatFormClosed checks for null, OpenChatForm does
        /// not.
        /// </summary>
        private CChatHistoryHelper m_ChatHistory = null;
        private string m_strOwnIPAddress = string.Empty;

        public CCAChatController()
        {
            // The handle is made now, on the UI thread, so the engine's threads can post to it.
            this.CreateHandle();
            // The table is static and shared, so it is created only when absent, and a second
            // controller sees the first one's entries.
            if (CChatConstantEnum.m_HTChatSessionForm == null)
            {
                CChatConstantEnum.m_HTChatSessionForm = new Hashtable();
            }
            // The wrapped SendChatDataReq is how the engine hands outgoing data to the phone
            // system.
            m_ChatEngine = new ChatController(new ChatController.WapperSendChatDataReq(SendChatDataReq));
            m_ChatEngine.LoggingInstance = new CChatLogging();
            // The engine raises this on its own threads; the handler only posts the report to the
            // UI thread.
            m_ChatEngine.MessageRecieveEvent += new ChatController.MessageRecieve(ChatEngine_MessageRecieveEvent);
        }

        #region Register
        public void Register_SetDialBoxNumberDelegate(SetDialBoxNumber_Event funcPointer)
        {
            m_DelSetDialBoxNumber = funcPointer;
        }

        public void Register_CheckConferencePortDelegate(CheckConferencePort_Event funcPointer)
        {
            m_DelCheckConferencePort = funcPointer;
        }

        /// <summary>
        /// Starts the chat engine on this PC's address (the one that reaches the phone system) and
        /// the configured chat port, then tells the phone system where this CA's chat listens.
        /// </summary>
        public void RegisterCAIPAddress()
        {
            // Falls back to the loopback address when the phone system can't be reached, and the
            // engine is still started on it.
            m_strOwnIPAddress = GetOwnIPAddress();
            m_ChatHistory = new CChatHistoryHelper();

            // Passed by ref, so the engine can write back a different port; the value after the
            // call is both logged and reported to the phone system.
            int iPort = CDataBuffer.iChatPort;
            string strOwnName = CContactName.GetInstance.GetContactNameInPriority(CDataBuffer.strExt, CContactName.PriorityType.Chat, CDataBuffer.strIP, CDataBuffer.intPBXPort);
            ChatControllerErrorCode result = m_ChatEngine.InitializeChatController(CDataBuffer.strExt, m_strOwnIPAddress, ref iPort,
                CChatConstantEnum.intMaxChatSession, DataAccess.clsNetworkOperationData.m_singleton.IsNetworkLogin, strOwnName,
                CDataBuffer.strIP, string.Empty, CDataBuffer.iConfAckPort, CDataBuffer.intPBXPort, CDataBuffer.bIsTLSConnect);

            LoggerIF.CDebugLog.writeInfo(string.Format("[CCAChatController][RegisterCAIPAddress] {0}:{1} {2}", m_strOwnIPAddress, iPort, result));
            // On any other result the phone system is never told the address, and the failure only
            // appears in the debug log.
            if (result == ChatControllerErrorCode.Suceed)
            {
                CClientEngineClientIF.SetCAIPAddress(CDataBuffer.strExt, m_strOwnIPAddress, iPort);
            }
        }

        /// <summary>
        /// The local address of a socket aimed at the phone system; loopback when that fails.
        /// </summary>
        private static string GetOwnIPAddress()
        {
            try
            {
                // Connecting a UDP socket sends nothing; it only makes the OS pick the route and
                // local address toward the phone system, which LocalEndPoint then reports.
                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    // A malformed strIP makes Parse throw; that is caught below and loopback is
                    // returned.
                    socket.Connect(IPAddress.Parse(CDataBuffer.strIP), CDataBuffer.intPBXPort);
                    return ((IPEndPoint)socket.LocalEndPoint).Address.ToString();
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCAChatController][GetOwnIPAddress] " + ex.Message);
                return IPAddress.Loopback.ToString();
            }
        }

        /// <summary>
        /// Sends the engine's data through the phone system (the TLS path).
        /// </summary>
        private bool SendChatDataReq(string srcExtNumber, string dstExtNumber, int kind, int len, byte[] data)
        {
            return CClientEngineClientIF.SendChatDataReq(srcExtNumber, dstExtNumber, kind, len, data);
        }

        /// <summary>
        /// Chat data that came through the phone system (TLS): handed to the engine as if it had
        /// arrived from the party's chat address.
        /// </summary>
        public void ServerSocketCallback(string srcExtNumber, string dstExtNumber, int kind, byte[] data, int len)
        {
            string strIP = string.Empty;
            int iPort = 0;
            // Looks up the address the engine holds for the sender, so relayed data enters the
            // same receive path as data arriving straight from the party.
            m_ChatEngine.GetDestinationInfo(srcExtNumber, true, CDataBuffer.strIP, ref strIP, ref iPort);
            m_ChatEngine.ServerSocketCallback(strIP, iPort, data, len);
        }
        #endregion

        #region Sessions
        private static string SessionKey(string extNumber, bool bIsOwnServer, string strPBXIP)
        {
            // Extension 201 on this server keys as "201"; on another server it keys as "201;" plus
            // that server's IP. The same number on two servers therefore gets two windows, and
            // every lookup must pass the same bIsOwnServer and strPBXIP used when storing.
            return bIsOwnServer ? extNumber : extNumber + ";" + strPBXIP;
        }

        private static ConnectedExtensionStructure FindSession(string extNumber, bool bIsOwnServer, string strPBXIP)
        {
            // The Hashtable indexer yields null for a missing key, so an unknown party gives null
            // rather than an exception.
            return CChatConstantEnum.m_HTChatSessionForm[SessionKey(extNumber, bIsOwnServer, strPBXIP)] as ConnectedExtensionStructure;
        }

        /// <summary>
        /// Returns true only for a live window, and then also shows and activates it. A disposed
        /// window counts as absent.
        /// </summary>
        public bool IsCurrentChatSession(string extNumber, bool bIsOwnServer, string strPBXIP)
        {
            ConnectedExtensionStructure session = FindSession(extNumber, bIsOwnServer, strPBXIP);
            if (session != null && session.caChatFm != null && !session.caChatFm.IsDisposed)
            {
                session.caChatFm.Show();
                session.caChatFm.Activate();
                return true;
            }
            return false;
        }

        public bool IsMaxChatSessionReach()
        {
            // Counts every table entry, whether the window was opened by the user or by an
            // incoming report. With a limit of 5, five entries refuse a sixth.
            return CChatConstantEnum.m_HTChatSessionForm.Count >= CChatConstantEnum.intMaxChatSession;
        }

        /// <summary>
        /// Opens a chat with the party at ipAddress:port (from the phone system). The window opens
        /// at once; the engine connects when the first message is sent.
        /// </summary>
        public void OpenNewChatSession(string extNumber, string ipAddress, int port, bool bIsOwnServer, string strPBXIP, int iPBXPort)
        {
            // The existing-window check comes before the limit check, so reopening a party whose
            // window is already up is never refused at the limit.
            if (IsCurrentChatSession(extNumber, bIsOwnServer, strPBXIP))
            {
                return;
            }
            if (IsMaxChatSessionReach())
            {
                CChatErrorMessageHandle.DisplayChatErrorMessage(ErrorMessageType.OwnExist4ChatSession);
                return;
            }

            ChatControllerErrorCode result = m_ChatEngine.PrepareConnection(extNumber, ipAddress, port, bIsOwnServer, strPBXIP);
            LoggerIF.CDebugLog.writeInfo(string.Format("[CCAChatController][OpenNewChatSession] {0} {1}:{2} {3}", extNumber, ipAddress, port, result));
            // ChatSessionExists is handled like success: the window is shown, and OpenChatForm
            // reuses one that is still alive.
            if (result == ChatControllerErrorCode.Suceed || result == ChatControllerErrorCode.ChatSessionExists)
            {
                OpenChatForm(extNumber, ipAddress, port, bIsOwnServer, strPBXIP, iPBXPort, string.Empty).Show();
            }
            else if (result == ChatControllerErrorCode.ReachMaximumChatLimit)
            {
                CChatErrorMessageHandle.DisplayChatErrorMessage(ErrorMessageType.OwnExist4ChatSession);
            }
            else
            {
                CChatErrorMessageHandle.DisplayChatErrorMessage(ErrorMessageType.FailToConnectParty);
            }
        }

        private CCAChatFm OpenChatForm(string extNumber, string ipAddress, int port, bool bIsOwnServer, string strPBXIP, int iPBXPort, string partyName)
        {
            // A live window is returned as is. A disposed one is replaced by a new entry under the
            // same key.
            ConnectedExtensionStructure session = FindSession(extNumber, bIsOwnServer, strPBXIP);
            if (session != null && session.caChatFm != null && !session.caChatFm.IsDisposed)
            {
                return session.caChatFm;
            }

            // Engine reports supply the party's name; user-opened sessions pass an empty name,
            // which is looked up here.
            if (string.IsNullOrEmpty(partyName))
            {
                partyName = CContactName.GetInstance.GetContactNameInPriority(extNumber, CContactName.PriorityType.Chat, strPBXIP, iPBXPort);
            }
            session = new ConnectedExtensionStructure();
            session.extensionNumber = extNumber;
            session.IPAddress = ipAddress;
            session.portNumber = port;
            session.caChatFm = new CCAChatFm(this, extNumber, partyName, bIsOwnServer, strPBXIP);
            // Needs m_ChatHistory, which exists only after RegisterCAIPAddress.
            session.caChatFm.SetHistory(m_ChatHistory.ReadChatHistory(extNumber, strPBXIP));
            // Assigning through the indexer overwrites any earlier entry under this key.
            CChatConstantEnum.m_HTChatSessionForm[SessionKey(extNumber, bIsOwnServer, strPBXIP)] = session;
            return session.caChatFm;
        }

        /// <summary>
        /// Called by a chat window when it closes: the history is kept and the engine session
        /// ends.
        /// </summary>
        internal void ChatFormClosed(CCAChatFm chatFm, CChatConstantEnum.ChatExitMode exitMode)
        {
            string key = SessionKey(chatFm.PartyExtension, chatFm.IsOwnServer, chatFm.ServerIPAddress);
            // Removed before saving, so FindSession stops returning this window and its slot no
            // longer counts toward the limit.
            CChatConstantEnum.m_HTChatSessionForm.Remove(key);

            if (m_ChatHistory != null && m_ChatHistory.IsSaveChatHistoryRequire(chatFm.ChatContent))
            {
                m_ChatHistory.SaveChatHistory(chatFm.PartyExtension, chatFm.ServerIPAddress, chatFm.ChatContent);
            }
            // Only a normal close ends the engine session for the party. Other modes, such as
            // CAApplicationClose from CloseAllOpeningForm, leave it to the engine's own shutdown.
            if (exitMode == CChatConstantEnum.ChatExitMode.NormalClose)
            {
                m_ChatEngine.UnprepareConnection(chatFm.PartyExtension, chatFm.IsOwnServer, chatFm.ServerIPAddress);
            }
        }

        internal ChatControllerErrorCode SendMessage(CCAChatFm chatFm, string message)
        {
            // The engine's result goes back to the window unchanged, and the window decides how to
            // show a failure.
            return m_ChatEngine.SendMessage(chatFm.PartyExtension, chatFm.IsOwnServer, message, chatFm.ServerIPAddress);
        }

        internal void SendTypingInfo(CCAChatFm chatFm, bool bTyping)
        {
            m_ChatEngine.SendTypingInfo(chatFm.PartyExtension, chatFm.IsOwnServer, bTyping, chatFm.ServerIPAddress);
        }

        /// <summary>
        /// "Call" in a chat window: a party of this server is dialled at once; a party of
        /// another server is dialled after its server's access code is known.
        /// </summary>
        internal void CallParty(CCAChatFm chatFm)
        {
            // For another server's party nothing is dialled here. The access code comes back later
            // as ReplyForPBXAccessCode, and OnEngineMessage then calls the dial delegate with it.
            if (chatFm.IsOwnServer)
            {
                if (m_DelSetDialBoxNumber != null)
                {
                    m_DelSetDialBoxNumber(chatFm.PartyExtension, false, string.Empty);
                }
            }
            else
            {
                m_ChatEngine.RequestPBXAccessCode(chatFm.PartyExtension, chatFm.ServerIPAddress);
            }
        }

        /// <summary>
        /// The phone system reports the party's CA logged out: its window says so and stops
        /// sending.
        /// </summary>
        public void PartyLoginLogoutCA(string extNumber, bool bIsOwnServer, string strPBXIP)
        {
            ConnectedExtensionStructure session = FindSession(extNumber, bIsOwnServer, strPBXIP);
            if (session != null && session.caChatFm != null && !session.caChatFm.IsDisposed)
            {
                // The engine is told of the logout even when no window is open for the party.
                session.caChatFm.ShowPartyLogout();
            }
            m_ChatEngine.UserLogout(extNumber, bIsOwnServer, strPBXIP);
        }

        public void DisableOrEnableSendButton(string extNumber, bool bIsOwnServer, string strPBXIP, bool bEnable)
        {
            ConnectedExtensionStructure session = FindSession(extNumber, bIsOwnServer, strPBXIP);
            if (session != null && session.caChatFm != null && !session.caChatFm.IsDisposed)
            {
                session.caChatFm.EnableSend(bEnable);
            }
        }

        public void SendConferencePortRequest(string extNumber, string ipAddress, int port, bool bIsOwnServer, string strPBXIP)
        {
            // The engine takes the address and port before the extension, unlike this method's own
            // parameter order.
            m_ChatEngine.SendConferencePortRequest(ipAddress, port, extNumber, bIsOwnServer, strPBXIP);
        }

        public void CloseAllOpeningForm()
        {
            // CloseChat can lead back to ChatFormClosed, which removes entries. Looping over a
            // copy keeps the enumeration valid while the table changes.
            ArrayList sessions = new ArrayList(CChatConstantEnum.m_HTChatSessionForm.Values);
            foreach (ConnectedExtensionStructure session in sessions)
            {
                if (session.caChatFm != null && !session.caChatFm.IsDisposed)
                {
                    session.caChatFm.CloseChat(CChatConstantEnum.ChatExitMode.CAApplicationClose);
                }
            }
            // Drops whatever is left, including entries whose windows were already disposed.
            CChatConstantEnum.m_HTChatSessionForm.Clear();
        }
        #endregion

        #region Engine reports
        private void ChatEngine_MessageRecieveEvent(MessageType inMessageType, string inExtensionNumber, string inMessage, bool inOtherServer, string inExtensionName, string inIPAddress, int inServerPort)
        {
            // BeginInvoke needs a live handle, so reports that arrive after Dispose or before the
            // handle exists are dropped.
            if (this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }
            // BeginInvoke returns at once, so the engine thread never waits on the UI. Reports
            // then run on the UI thread in the order they were posted.
            this.BeginInvoke(new ChatController.MessageRecieve(OnEngineMessage),
                new object[] { inMessageType, inExtensionNumber, inMessage, inOtherServer, inExtensionName, inIPAddress, inServerPort });
        }

        private void OnEngineMessage(MessageType inMessageType, string inExtensionNumber, string inMessage, bool inOtherServer, string inExtensionName, string inIPAddress, int inServerPort)
        {
            LoggerIF.CDebugLog.writeInfo(string.Format("[CCAChatController][OnEngineMessage] {0} {1} {2}", inMessageType, inExtensionNumber, inMessage));
            // For a party of this server, the configured PBX address and port are used instead of
            // the reported ones. This keeps the key equal to the one stored when the user opened
            // the chat, e.g. "201" whatever inIPAddress holds.
            bool bIsOwnServer = !inOtherServer;
            string strPBXIP = bIsOwnServer ? CDataBuffer.strIP : inIPAddress;
            int iPBXPort = bIsOwnServer ? CDataBuffer.intPBXPort : inServerPort;
            ConnectedExtensionStructure session = FindSession(inExtensionNumber, bIsOwnServer, strPBXIP);
            // A disposed window counts as missing, so later cases act only on live windows.
            CCAChatFm chatFm = (session != null && session.caChatFm != null && !session.caChatFm.IsDisposed) ? session.caChatFm : null;

            switch (inMessageType)
            {
                case MessageType.IncomingChatSession:
                case MessageType.IncomingMessage:
                    // Both incoming cases open a window when none is live. IncomingChatSession
                    // opens it empty, while IncomingMessage also adds the text.
                    if (chatFm == null)
                    {
                        // Stored with no address and port 0, and titled with the name the report
                        // carried.
                        chatFm = OpenChatForm(inExtensionNumber, string.Empty, 0, bIsOwnServer, strPBXIP, iPBXPort, inExtensionName);
                    }
                    if (inMessageType == MessageType.IncomingMessage)
                    {
                        chatFm.AddIncomingMessage(inMessage);
                    }
                    if (!chatFm.Visible)
                    {
                        chatFm.Show();
                    }
                    break;

                case MessageType.StartChatSessionSuceed:
                    if (chatFm != null) chatFm.EnableSend(true);
                    break;

                // Marks the failure in the window if there is one, and always shows the error
                // dialog.
                case MessageType.FailStartChatSession:
                    if (chatFm != null) chatFm.ShowDeliveryFailure(inMessage);
                    CChatErrorMessageHandle.DisplayChatErrorMessage(ErrorMessageType.FailToConnectParty);
                    break;

                case MessageType.MessageFailtoDeliver:
                    if (chatFm != null) chatFm.ShowDeliveryFailure(inMessage);
                    break;

                case MessageType.UserReachMaximumChatLimit:
                    if (chatFm != null) chatFm.EnableSend(false);
                    CChatErrorMessageHandle.DisplayChatErrorMessage(ErrorMessageType.PartyExist4ChatSession);
                    break;

                case MessageType.UserLogout:
                case MessageType.UserCloseConnection:
                case MessageType.UserChatControllerShutDown:
                    if (chatFm != null) chatFm.ShowPartyLogout();
                    break;

                case MessageType.TypingMessage:
                case MessageType.TypingMessageClear:
                    if (chatFm != null) chatFm.ShowTyping(inMessageType == MessageType.TypingMessage);
                    break;

                case MessageType.ReplyForPBXAccessCode:
                    if (m_DelSetDialBoxNumber != null)
                    {
                        m_DelSetDialBoxNumber(inExtensionNumber, true, inMessage);
                    }
                    break;

                case MessageType.ConferencePortResponse:
                    // The port arrives as text. A value that doesn't parse, or a missing delegate,
                    // drops the reply without notice.
                    int iConfPort = 0;
                    if (m_DelCheckConferencePort != null && int.TryParse(inMessage, out iConfPort))
                    {
                        m_DelCheckConferencePort(inExtensionNumber, iConfPort);
                    }
                    break;

                case MessageType.ChatServerDisconnected:
                    // Windows close in CAApplicationClose mode here, so ChatFormClosed does not
                    // end each party's engine session.
                    CloseAllOpeningForm();
                    break;

                case MessageType.UserDoNotSupportOtherPBXChat:
                case MessageType.ConnectionIsNotInitialize:
                case MessageType.Unknown:
                    if (chatFm != null) chatFm.ShowDeliveryFailure(inMessage);
                    CChatErrorMessageHandle.DisplayChatErrorMessage(ErrorMessageType.Unknown);
                    break;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_ChatEngine != null)
            {
                // Windows are closed first, while the engine still exists. The handler is then
                // detached so no further reports are posted to this disposed control, and only
                // after that is the engine uninitialized.
                CloseAllOpeningForm();
                m_ChatEngine.MessageRecieveEvent -= new ChatController.MessageRecieve(ChatEngine_MessageRecieveEvent);
                m_ChatEngine.UnInitializeChatController();
                m_ChatEngine = null;
            }
            base.Dispose(disposing);
        }
    }
}
