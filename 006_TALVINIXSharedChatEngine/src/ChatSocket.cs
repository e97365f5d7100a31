using System.Net;
using System.Net.Sockets;
using System.Globalization;

namespace TALVINIX.Shared.ChatEngine
{
    /* 
     * Class Name: ChatSocket
     *
     * Summary:
     * This class will open/close socket for client socket.
     * Whenever SendMessage is called, TALVINIX send message with own socket.    
    */
    class ChatSocket : ISocketClass
    {
        /// <summary>
        /// One socket on an OS-chosen port carries all outgoing datagrams; it is locked for each
        /// send so sends do not overlap.
        /// </summary>
        private UdpClient mSocket;
        private ILogging mLoggingInstance;

        CultureInfo mCultureInfo = new CultureInfo("en-US", true);

        public ILogging LoggingInstance
        {
            set
            {
                mLoggingInstance = value;
            }
        }

        /*
         *  Name  : ChatSocket
         *  Para : None
         *  Return : None        
         *  Summary : 
         *  Constructor of ChatSocket class
        */
        public ChatSocket()
        {
        }

        /*
         *  Name  : InitializeChatSocket
         *  Para : inLocalIPAddress - The local IP Address
         *  Return : bool - Success or Fail       
         *  Summary : 
         *  Closes the active mSocket if there is one.
         *  Creat socket and bind with the random port selected from OS.
         *  The port information is retrieved from the caller of this function because it is need to be transferred to other clients.
        */
        public bool InitializeChatSocket(IPAddress inLocalIPAddress)
        {
            bool lReturnVal = false;
            try
            {                
                // A new socket is only created after the old one is closed, so a failed close
                // leaves the method returning false.
                if (UnInitializeChatSocket())
                {
                    // Port 0 lets the OS pick a free local port for sending.
                    IPEndPoint lLocalIpEndPoint = new IPEndPoint(inLocalIPAddress, 0);
                    mSocket = new UdpClient(lLocalIpEndPoint);
                    lReturnVal = true;
                }
            }
            catch (System.Net.Sockets.SocketException SEx)
            {
                if (mLoggingInstance != null)
                {
                    mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatSocet::InitializeChatSocket M:SocketException -" + SEx.Message);
                }
            }
            catch (System.ArgumentNullException ANEx)
            {
                if (mLoggingInstance != null)
                {
                    mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatSocet::InitializeChatSocket M:ArgumentNullException -" + ANEx.Message);
                }
            }
            catch (System.ArgumentOutOfRangeException AOREx)
            {
                if (mLoggingInstance != null)
                {
                    mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatSocet::InitializeChatSocket M:ArgumentOutOfRangeException -" + AOREx.Message);
                }
            }                     
            return lReturnVal;
        }

        /*
         *  Name  : UnInitializeChatSocket
         *  Para : None
         *  Return : bool - Success or Fail       
         *  Summary : 
         *  Closes the active mSocket.
        */
        public bool UnInitializeChatSocket()
        {
            bool lIsSucess = true;
            try
            {
                if (mSocket != null)
                {
                    // Locking the socket waits for any send in progress on it to finish before
                    // closing.
                    lock (mSocket)
                    {
                        mSocket.Close();
                        mSocket = null;
                    }
                }                
            }
            catch (System.Net.Sockets.SocketException SEx)
            {
                if (mLoggingInstance != null)
                {
                    mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatSocet::UnInitializeChatSocket M:SocketException -" + SEx.Message);
                }
                lIsSucess = false;
            }
            return lIsSucess;
        }

        /*
         *  Name  : SendMessage
         *  Para : inRecieverIPAddress - The IP Address of reciever
         *             inRecieverChatPort - The Port number of reciever.
         *             inData - The bytestream data to send
         *  Return : Bool - Success or Fail        
         *  Summary : 
         *  Sends out datagram through UDP mSocket to remote TALVINIX.
        */
        public bool SendMessage(string inRecieverIPAddress, int inRecieverChatPort, byte[] inData)
        {
            bool lIsSucess = false;
            // Sends use a local copy of the field, so a concurrent UnInitialize that sets mSocket
            // to null cannot cause a null dereference partway through a send.
            UdpClient lSocket = mSocket;
            if (lSocket != null)
            {
                lock (lSocket)
                {
                    try
                    {
                        // IPAddress.Parse throws FormatException on a bad address, which the
                        // general handler logs and reports as false.
                        IPEndPoint lRemoteIpEndPoint = new IPEndPoint(IPAddress.Parse(inRecieverIPAddress), inRecieverChatPort);
                        // A null inData throws here; it is logged and the method returns false.
                        lSocket.Send(inData, inData.Length, lRemoteIpEndPoint);
                        lIsSucess = true;
                    }
                    catch (System.Net.Sockets.SocketException SocEx)
                    {
                        if (mLoggingInstance != null)
                        {
                            mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatSocet::SendMessage M:SocketException -" + SocEx.Message);
                        }
                    }                    
                    catch (System.Exception Ex)
                    {
                        if (mLoggingInstance != null)
                        {
                            mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatSocet::SendMessage M:Exception -" + Ex.Message);
                        }
                        if (IsCriticalExp(Ex))
                        {
                            throw;
                        }
                    }
                }
            }

            return lIsSucess;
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
