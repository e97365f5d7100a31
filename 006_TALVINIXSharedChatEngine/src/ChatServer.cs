using System.Threading;
using System.Net;
using System.Net.Sockets;

namespace TALVINIX.Shared.ChatEngine
{
    /* 
     * Class Name: ChatServer
     *
     * Summary:
     * Receives messages from the remote clients through the socket that stays in listening mode.
     * Provide the message to ChatClient which registered callback function
    */
    class ChatServer
    {
        private UdpClient mListeningSocket;
        private IPEndPoint mRemoteIpEndPoint;
        private Thread mListeningThread;
        /// <summary>
        /// Only the listening thread clears this flag on its own; after a receive failure it reads
        /// false while mThreadIsActive may still be true.
        /// </summary>
        private bool mIsLocalConfigure;
        private bool mServerStarted;
        private bool mThreadIsActive;
        /// <summary>
        /// Reset by the listening thread when its loop begins and set when the loop ends, so
        /// StopChatServer can block until the thread has left Receive.
        /// </summary>
        private ManualResetEvent mSocketThreadResetEvent;
        private ILogging mLoggingInstance;

        public ILogging LoggingInstance
        {
            set { mLoggingInstance = value; }
        }

        /*
         *  Name  : ChatServerErrorMessage
         *  Para : None
         *  Return : None        
         *  Summary : 
         *  Description cases of error message.
        */
        public enum ChatServerErrorMessage
        {
            Suceed,
            ChatServerNotInitialize,
            FailToStartChatServer,
            ChatServerNotStarted,
            FailToStopChatServer
        };

        /*
         *  Name  : ChatServerDisconnected
         *  Para : None
         *  Return : None        
         *  Summary : 
         *  event to notify ChatClient that the Server is disconnected.
        */
        public delegate void ChatServerDisconnected();
        public event ChatServerDisconnected ChatServerDisconnectedEvent;

        /*
         *  Name  : SocketCallback
         *  Para : None
         *  Return : None        
         *  Summary : 
         *  Delegate for callback function. 
        */
        public delegate void SocketCallback(string inIPAddress, int inPortNumber, byte[] inData, int inLen);
        public event SocketCallback SocketCallbackEvent;

        /*
         *  Name  : ChatServer
         *  Para : None
         *  Return : None        
         *  Summary : 
         *  Constructor of ChatServer class
        */
        public ChatServer()
        {
            // The server cannot be started until InitializeChatServer has bound a socket and set
            // this flag.
            mIsLocalConfigure = false;
            mServerStarted = false;
            mThreadIsActive = false;           
            mSocketThreadResetEvent = new ManualResetEvent(false);
        }

        /*
         *  Name  : InitializeChatServer
         *  Para : inLocalIPAddress - The local IP Address
         *             inPortNumber - The chat Port number.  
         *  Return : int - The port number which is actually in use.
         *                      It is acceptible portnumber but is different to the original portnumber.        
         *
         *  Summary : 
         *  Configure Server socket.
         *  First this will try to bind the original port.
         *  If that is failed, try to bind with the alternative port number.
         *  If both failed, return port number -1.
         *  All other exceptions, the return value is also -1. 
         * 
        */
        public int InitializeChatServer(IPAddress inLocalIPAddress, int inPortNumber)
        {
            // Holds the requested port until a bind succeeds, then the port actually bound, or -1
            // when nothing could be bound.
            int lPortNumber = inPortNumber;
            try
            {              
                // A running server is stopped first because binding closes and replaces the socket
                // its thread is reading from.
                if (mServerStarted)
                {
                    StopChatServer();
                }
            
                IPEndPoint lLocalIpEndPoint = new IPEndPoint(inLocalIPAddress, inPortNumber);
                bool lConfigured = ConfigureListenerSocket(lLocalIpEndPoint);
                
                if (!lConfigured)
                {
                    // Port 0 asks the OS for any free port, so a second attempt can still succeed
                    // when the requested port is taken.
                    lLocalIpEndPoint.Port = 0;
                    lConfigured = ConfigureListenerSocket(lLocalIpEndPoint);
                }

                if (!lConfigured)
                {
                    lPortNumber = -1;
                    mIsLocalConfigure = false;
                }
                else
                {
                    // The bound port is read back from the socket, so after the port-0 fallback
                    // the caller learns the real port to tell peers (for example 5060 requested,
                    // 51234 returned).
                    lPortNumber = ((IPEndPoint)mListeningSocket.Client.LocalEndPoint).Port;
                    mIsLocalConfigure = true;
                }
            }
            catch (System.ArgumentOutOfRangeException AOREx)
            {
                if (mLoggingInstance != null)
                {
                    mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatServer::InitializeChatServer M:ArgumentOutOfRangeException -" + AOREx.Message);
                }
                lPortNumber = -1;
                mIsLocalConfigure = false;
            }
            return lPortNumber;
        }

        /*
         *  Name  : ConfigureListenerSocket
         *  Para : inEndPoint - The endpoint to bind the listening socket.
         *  Return : bool - true for success, false for failure.      
         * 
         *  Summary : 
         *  If mListeningSocket is exist close the socket.
         *  Creat new mListeningSocket and bind the endpoint.
         *  SocketException will occur when the socket bind is failed.
        */
        private bool ConfigureListenerSocket(IPEndPoint inEndPoint)
        {
            bool lIsSucess = true;
            if (inEndPoint != null)
            {
              try
              {
                    // The old socket is closed before the new bind, so a second call with the same
                    // endpoint does not fail on the port it already holds.
                    if (mListeningSocket != null)
                    {
                        mListeningSocket.Close();
                    }
                    mListeningSocket = new UdpClient(inEndPoint);
              }
              catch (SocketException SEx)
              {
                  if (mLoggingInstance != null)
                  {
                      mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatServer::ConfigureListenerSocket M:SocketException -" + SEx.Message);
                  }
                  // A failed bind leaves mListeningSocket as it was, which may be a socket already
                  // closed above.
                  lIsSucess = false;
              }                 
            }           
            // A null endpoint returns true without creating a socket.
            return lIsSucess;
        }

        /*
         *  Name  : StartChatServer
         *  Para : None      
         *  Return : ChatServerErrorMessage - Error message when there is an error.  
         *  Summary : 
         *  This function will start listening socket thread and to receive packets from the remote peer.         
         * 
        */
        public ChatServerErrorMessage StartChatServer()
        {
            ChatServerErrorMessage lErrorReturn = ChatServerErrorMessage.ChatServerNotInitialize;
            if (mIsLocalConfigure)
            {
                // A restart stops the current thread first, so two listening threads never read
                // the same socket.
                if (mServerStarted)
                {
                    StopChatServer();
                }
                // Receive fills this endpoint with each sender's address, and the callback reads
                // it straight after, so only the listening thread may touch it.
                mRemoteIpEndPoint = new IPEndPoint(IPAddress.Any, 0);
                bool lReturnVal = false;
                try
                {
                    ThreadStart lThreadStart = new ThreadStart(StartListeningMessage);
                    mListeningThread = new Thread(new System.Threading.ThreadStart(lThreadStart));   
                    // Both flags are set before Start because the new thread's loop tests
                    // mThreadIsActive at once and would otherwise exit right away.
                    mServerStarted = true;
                    mThreadIsActive = true;
                    mListeningThread.Start();                 
                    lReturnVal = true;
                }
                catch (System.OutOfMemoryException OMEx)
                {
                    if (mLoggingInstance != null)
                    {
                        mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatServer::StartChatServer M:OutOfMemoryException -" + OMEx.Message);
                    }
                }
                catch (System.Threading.ThreadStateException TSEx)
                {
                    if (mLoggingInstance != null)
                    {
                        mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatServer::StartChatServer M:ThreadStateException -" + TSEx.Message);
                    }
                }
                catch (System.Exception Ex)
                {
                    if (mLoggingInstance != null)
                    {
                        mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatServer::StartChatServer M:Exception -" + Ex.Message);
                    }
                    if (IsCriticalExp(Ex))
                    {
                        throw;
                    }
                }

                if (lReturnVal)
                {
                    lErrorReturn = ChatServerErrorMessage.Suceed;
                }
                else
                {
                    // Any start failure clears both flags, so a later StopChatServer reports
                    // ChatServerNotStarted.
                    lErrorReturn = ChatServerErrorMessage.FailToStartChatServer;
                    mServerStarted = false;
                    mThreadIsActive = false;
                }
            }
            
            return lErrorReturn;
        }

        /*
         *  Name  : StopChatServer
         *  Para : None      
         *  Return : ChatServerErrorMessage - Error message when there is an error.     
         *  Summary : 
         *  This function will stop listening socket thread and close socket.      
         * 
        */
        public ChatServerErrorMessage StopChatServer()
        {
            ChatServerErrorMessage lErrorReturn = ChatServerErrorMessage.ChatServerNotStarted;
            // If the listening thread already ended after a receive error, mServerStarted is false
            // and this returns ChatServerNotStarted without closing the socket.
            if (mServerStarted)
            {                
                // The flags are cleared before the socket is closed, so the loop sees a stopped
                // server when Receive throws and does not run the callback.
                mServerStarted = false;
                mThreadIsActive = false;
                try
                {
                    if (mListeningSocket != null)
                    {
                        // Closing the socket makes the blocking Receive throw
                        // ObjectDisposedException or SocketException, which is what lets the
                        // listening thread end.
                        mListeningSocket.Close();
                        mListeningSocket = null;
                    }
                    lErrorReturn = ChatServerErrorMessage.Suceed;
                    // Waits for the thread to set the event at its end; if the thread has not yet
                    // reached Reset, the event may still be set from an earlier run and this
                    // returns at once.
                    mSocketThreadResetEvent.WaitOne();                    
                    if (mListeningThread != null)
                    {
                        // Joins a thread still running after the wait, so it finishes raising the
                        // disconnect event and its cleanup before the stop returns.
                        mListeningThread.Join();
                        mListeningThread = null;
                    }   
                }
                catch (SocketException SEx)
                {
                    if (mLoggingInstance != null)
                    {
                        mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatServer::StopChatServer M:SocketException -" + SEx.Message);
                    }
                    lErrorReturn = ChatServerErrorMessage.FailToStopChatServer;
                }
                catch (System.Exception Ex)
                {
                    if (mLoggingInstance != null)
                    {
                        mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatServer::StopChatServer M:Exception -" + Ex.Message);
                    }
                    lErrorReturn = ChatServerErrorMessage.FailToStopChatServer;
                    if (IsCriticalExp(Ex))
                    {
                        throw;
                    }
                }
            }

            return lErrorReturn;
        }

        /*
         *  Name  : StartListeningMessage
         *  Para : None      
         *  Return : None     
         *  Summary : 
         *  This function will execute receive function in the loop until the flag mThreadIsActive is true.           
         *  Whenever packets are received send the packets to the ChatClient to be processed in the callback function.       
        */
        void StartListeningMessage()
        {
            if (mLoggingInstance != null)
            {
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatServer::StartListeningMessage");
            }
            // Any exit through an exception marks a disconnect, so the disconnect event fires
            // after StopChatServer as well, because closing the socket throws inside Receive.
            bool lDisconnected = false;
            if (mListeningSocket != null)
            {
                mSocketThreadResetEvent.Reset();
                while (mThreadIsActive)
                {                    
                    try
                    {
                        byte[] lData = mListeningSocket.Receive(ref mRemoteIpEndPoint);
                        // Checked again after Receive returns, so a datagram that arrives during
                        // shutdown is dropped and not passed on.
                        if (mThreadIsActive)
                        {
                            if (SocketCallbackEvent != null)
                            {
                                // The callback runs on the listening thread and blocks further
                                // receives until it returns.
                                SocketCallbackEvent.Invoke(mRemoteIpEndPoint.Address.ToString(), mRemoteIpEndPoint.Port, lData, lData.Length);
                            }
                        }
                    }
                    catch (System.ObjectDisposedException DisEx)
                    {
                        if (mLoggingInstance != null)
                        {
                            mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatServer::StartListeningMessage M:ObjectDisposedException -" + DisEx.Message);
                        }
                        lDisconnected = true;
                        break;
                    }
                    catch (System.Net.Sockets.SocketException SocEx)
                    {
                        if (mLoggingInstance != null)
                        {
                            mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatServer::StartListeningMessage M:SocketException -" + SocEx.Message);
                        }
                        lDisconnected = true;
                        break;
                    }
                    catch (System.Threading.ThreadAbortException ThreadEx)
                    {
                        if (mLoggingInstance != null)
                        {

                            mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatServer::StartListeningMessage M:ThreadAbortException -" + ThreadEx.Message);
                        }
                        lDisconnected = true;
                        break;
                    }
                    catch (System.Exception Ex)
                    {
                        if (mLoggingInstance != null)
                        {
                            mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatServer::StartListeningMessage M:Exception -" + Ex.Message);
                        }
                        lDisconnected = true;
                        if (IsCriticalExp(Ex))
                        {
                            // Critical exceptions are rethrown, and then mServerStarted is not
                            // cleared and the event is not set, so StopChatServer's wait may never
                            // return.
                            throw;
                        }
                        break;
                    }                            
                }
            }
            // Cleared by the thread itself, so a later StartChatServer does not try to stop a
            // server whose thread has already ended.
            mServerStarted = false;
            // Set before the disconnect event is raised, so a handler that calls StopChatServer
            // does not wait on this thread's own signal.
            mSocketThreadResetEvent.Set();

            if (lDisconnected)
            {
                if (ChatServerDisconnectedEvent != null)
                {
                    ChatServerDisconnectedEvent.Invoke();
                }
            }

            if (mLoggingInstance != null)
            {
                mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatServer::StartListeningMessage End");
            }
        }        

        /*
         *  Name  : IsCriticalExp
         *  Para : ex - the exception to check          
         *  Return : bool - true for serious error.        
         * 
         *  Summary : 
         *  If the exception is serious software error raise true.                  
        */
        private bool IsCriticalExp(System.Exception ex)
        {
            if (
                ex is System.OutOfMemoryException ||
                ex is System.AppDomainUnloadedException ||
                ex is System.BadImageFormatException ||
                ex is System.CannotUnloadAppDomainException ||
                ex is System.InvalidProgramException ||
                ex is System.Threading.ThreadAbortException)
                return true;
            return false;
        }  
    }
}
