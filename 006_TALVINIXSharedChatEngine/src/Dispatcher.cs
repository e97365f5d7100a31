/*
 * Routes outgoing chat packets either straight out or through a per-peer Transmitter, and routes
 * received replies back to that Transmitter. Two Hashtables hold the Transmitters: the main table
 * is keyed by extension number, and the additional table by extension plus ";" plus an IP address.
 * Every per-key method picks its table and key the same way from inMainConnection.
 * InitializeDispatcher must run first, because PrepareConnection, DispatchPacket and most per-key
 * calls do nothing while mInitialize is false. All Transmitters share the one ChatSocket, and
 * their timeout and stop events go to the IRetranmissionTimeOut instance given to the constructor.
 */
using System.Net;
using System.Collections;
using System.Globalization;
using System.Text;

namespace TALVINIX.Shared.ChatEngine
{
    /* 
     * Class Name: Dispatcher 
     *
     * Summary:
     * This class directly calls functions of ChatSocket class (SendMessage) and Transmitter Class (Transmit) to send the packet out.
     * Transmitter class manage outgoing packets to ensure it does not sent out until the queue is occupied.
    */    
    class Dispatcher
    {
        /// <summary>
        /// The single UDP socket used for bypass sends and handed to every Transmitter this class
        /// creates.
        /// </summary>
        private ChatSocket mChatSocket;
        /// <summary>
        /// True only after the socket bound successfully. The tables hold entries only while this
        /// is true: PrepareConnection adds only then, and both initialize and uninitialize clear
        /// them.
        /// </summary>
        private bool mInitialize;
        /// <summary>
        /// Main-connection Transmitters keyed by the bare extension number, such as "201".
        /// </summary>
        private Hashtable mTransmitterCollection;
        private object mTranmitterLock;
        /// <summary>
        /// Additional-connection Transmitters keyed by extension and IP joined with ";", so one
        /// extension can have one Transmitter per address.
        /// </summary>
        private Hashtable mAdditionalTransmitterCollection;
        /// <summary>
        /// Receives every Transmitter's TimeOutEvent and StopTranmissionEvent; subscribed in
        /// PrepareConnection and removed before each Dispose.
        /// </summary>
        private IRetranmissionTimeOut mRetransmissionTimeoutInstance;        
        private ILogging mLoggingInstance;        

        public ILogging LoggingInstance
        {
            // Also forwards the logger to the socket. Transmitters get a logger only when they are
            // created, so ones created before this is set stay without one.
            set
            {
                mLoggingInstance = value;
                if (mChatSocket != null)
                {
                    mChatSocket.LoggingInstance = value;
                }
            }
        }

        /// <summary>
        /// Retry count and timer given to each new Transmitter; values from the last
        /// InitializeDispatcher call.
        /// </summary>
        int mRetranmisionLimit;
        int mRetranmisionTimer;

        /// <summary>
        /// Culture passed to every AppendFormat in this class when it builds log text.
        /// </summary>
        CultureInfo mCultureInfo = new CultureInfo("en-US", true);

        /*
         *  Name  : Dispatcher
         *  Para : None
         *  Return : None        
         *  Summary : 
         *  Constructor of Dispatcher class
        */
        public Dispatcher(IRetranmissionTimeOut inInstance)
        {
            // Created once here and reused across re-initialisations; only its bound UdpClient is
            // replaced.
            mChatSocket = new ChatSocket();
            mInitialize = false;
            mTransmitterCollection = new Hashtable();
            mAdditionalTransmitterCollection = new Hashtable();
            mTranmitterLock = new object();            
            mRetransmissionTimeoutInstance = inInstance;
        }

        /*
         * Name          : InitializeDispatcher
         * Summary       : 
         *      Initialize the socket
         *      Initiate Transmitter class
         * Parameter     : inLocalIPAddress - Own PC IP Address, inRetransmitionLimit - Limited retransmission count.
         *                  inRetranmitionTime - The timer value for the retransmission.
         * Return        : bool - success or false
         * Exception     : None
        */
        public bool InitializeDispatcher(IPAddress inLocalIPAddress, int inRetransmitionLimit, int inRetranmitionTime)
        {            
            // Tears down first, so calling this again disposes every existing Transmitter and
            // closes the old socket before rebinding.
            UnInitializeDispatcher();            
            // ChatSocket binds to the given address with port 0, so the OS chooses the port. The
            // flag stays false if that bind throws.
            mInitialize = mChatSocket.InitializeChatSocket(inLocalIPAddress);            
            // Stored even when the bind fails. They only affect Transmitters that
            // PrepareConnection creates afterwards, because all earlier ones were disposed above.
            mRetranmisionLimit = inRetransmitionLimit;
            mRetranmisionTimer = inRetranmitionTime;   

            return mInitialize;            
        }

        /*
         * Name          : UnInitializeDispatcher
         * Summary       : 
         *      Close the socket
         * Parameter     : None
         * Return        : None
         * Exception     : None
        */
        public void UnInitializeDispatcher()
        {
            // Locked so no PrepareConnection or UnPrepareConnection on this table can change it
            // while it is enumerated and cleared.
            lock (mTransmitterCollection.SyncRoot)
            {
                foreach (DictionaryEntry lDictionaryEntr in mTransmitterCollection)
                {
                    Transmitter lTransmitter = (Transmitter)lDictionaryEntr.Value;
                    // A fresh delegate over the same target and method compares equal, so this
                    // removes the handler added in PrepareConnection.
                    lTransmitter.TimeOutEvent -= new Transmitter.TimeOutCallback(mRetransmissionTimeoutInstance.TimeOutCallback);
                    lTransmitter.StopTranmissionEvent -= new Transmitter.StopTranmissionPacketCallback(mRetransmissionTimeoutInstance.StopTranmissionPacket);
                    lTransmitter.Dispose();
                }
                // Cleared only after the loop, because removing entries during foreach over a
                // Hashtable throws.
                mTransmitterCollection.Clear();
            }

            lock (mAdditionalTransmitterCollection.SyncRoot)
            {
                foreach (DictionaryEntry lDictionaryEntr in mAdditionalTransmitterCollection)
                {
                    Transmitter lTransmitter = (Transmitter)lDictionaryEntr.Value;
                    lTransmitter.TimeOutEvent -= new Transmitter.TimeOutCallback(mRetransmissionTimeoutInstance.TimeOutCallback);
                    lTransmitter.StopTranmissionEvent -= new Transmitter.StopTranmissionPacketCallback(mRetransmissionTimeoutInstance.StopTranmissionPacket);
                    lTransmitter.Dispose();
                }
                mAdditionalTransmitterCollection.Clear();
            }          

            // Closed after the Transmitters that share it are disposed. It returns false only on a
            // SocketException, which is ignored here.
            mChatSocket.UnInitializeChatSocket();            
            mInitialize = false;
        }

        /*
         * Name          : PrepareConnection
         * Summary       : 
         *      Creat Transmitter class for the extension to match retranmission.
         *     Register callback function (TimeOutCallback) which called when the packet is lost without response.
         * Parameter     : inExtension - The extension number to transact.                     
         * Return        : None
         * Exception     : None
        */
        public void PrepareConnection(string inExtension, bool inMainConnection, string inIPAddress)
        {
            // Without a bound socket no Transmitter is created; the call returns silently.
            if (mInitialize)
            {
                Hashtable mHashtable;
                string lKey;
                if (inMainConnection)
                {
                    mHashtable = mTransmitterCollection;
                    lKey = inExtension;
                }
                else
                {
                    mHashtable = mAdditionalTransmitterCollection;
                    // Example: extension "201" with address A gives key "201;A". DispatchPacket
                    // and ResponseRecieve build the same form from the packet's mServerIPAddress,
                    // so inIPAddress must match that value.
                    lKey = inExtension + ";" + inIPAddress;
                }

                lock (mHashtable.SyncRoot)
                {
                    // A duplicate call for an existing key keeps the old Transmitter, with the
                    // retry settings it was created with.
                    if (!mHashtable.ContainsKey(lKey))
                    {
                        // Each Transmitter gets the shared socket plus the limit and timer stored
                        // by InitializeDispatcher.
                        Transmitter lTransmitter = new Transmitter(mChatSocket, mRetranmisionLimit, mRetranmisionTimer);
                        lTransmitter.TimeOutEvent += new Transmitter.TimeOutCallback(mRetransmissionTimeoutInstance.TimeOutCallback);
                        lTransmitter.StopTranmissionEvent += new Transmitter.StopTranmissionPacketCallback(mRetransmissionTimeoutInstance.StopTranmissionPacket);
                        mHashtable.Add(lKey, lTransmitter);
                        // A logger set after this point never reaches this Transmitter.
                        if (mLoggingInstance != null)
                        {
                            lTransmitter.LoggingInstance = mLoggingInstance;
                        }

                    }
                }
            }
        }

        /*
         * Name         : UnPrepareConnection
         * Summary      : 
         *      Delete Transmitter for the extension to prepare transaction.
         * Parameter    : inExtension - The extension number to delete.                 
         * Return       : None
         * Exception    : None
        */
        public void UnPrepareConnection(string inExtension, bool inMainConnection, string inIPAddress)
        {
            // The Transmitter for this key is found with the same table and key rule as
            // PrepareConnection.
            if (mInitialize)
            {
                Hashtable mHashtable;
                string lKey;
                if (inMainConnection)
                {
                    mHashtable = mTransmitterCollection;
                    lKey = inExtension;
                }
                else
                {
                    mHashtable = mAdditionalTransmitterCollection;
                    lKey = inExtension + ";" + inIPAddress;
                }

                lock (mHashtable.SyncRoot)
                {
                    // An unknown key is ignored, so a repeated call is harmless.
                    if (mHashtable.ContainsKey(lKey))
                    {
                        Transmitter lTransmitter = (Transmitter)mHashtable[lKey];
                        // The handlers are removed before Dispose so the disposed Transmitter no
                        // longer calls into the timeout instance.
                        lTransmitter.TimeOutEvent -= new Transmitter.TimeOutCallback(mRetransmissionTimeoutInstance.TimeOutCallback);
                        lTransmitter.StopTranmissionEvent -= new Transmitter.StopTranmissionPacketCallback(mRetransmissionTimeoutInstance.StopTranmissionPacket);
                        lTransmitter.Dispose();
                        // After removal, DispatchPacket for this key returns false until
                        // PrepareConnection runs again.
                        mHashtable.Remove(lKey);
                    }
                }
            }
        }

        /*
         * Name          : DispatchPacket
         * Summary       : 
         *       Call Transmit function of each transmitter class and deliver to the remote TALVINIX.
         *       If inBypass is true, it means this function called by ChatClient to forward HeartBeat or event message to DataRouter.
         * Parameter     : inPacket - The packet object to send.
         *                 inBypass - flag for HeartBeat and Event packet to reserve queue.
         * Return        : bool - success or false
         * Exception     : None
        */
        public bool DispatchPacket(PacketInfo inPacket, bool inBypass, bool inMainConnection, string dstExtNumber = null)
        {
            bool bIsSucess = false;            
            if (mInitialize)
            {
                if (mLoggingInstance != null)
                {
                    StringBuilder lStringBuilder = new StringBuilder();
                    lStringBuilder.AppendFormat(mCultureInfo, "[ChatEngine] F:Dispatcher::DispatchPacket M: IP-{0} PortNo-{1} Type-{2} ByPass-{3}, MainConnection-{4} TID-{5} ServerIP-{6} SPort-{7}",
                                                                inPacket.mDestIPAddress,
                                                                inPacket.mPortNumber,
                                                                inPacket.mChatMessage.mType,
                                                                inBypass,
                                                                inMainConnection,
                                                                inPacket.mChatMessage.mTransactionID,
                                                                inPacket.mServerIPAddress,
                                                                inPacket.mPortNumber);
                    mLoggingInstance.Logging(LogLevel.DEBUG, lStringBuilder.ToString());
                }

                //Select Message's extension number
                string lExtensionNumber = inPacket.mChatMessage.mExtensionNumber;
                // Bypass packets skip the Transmitter and its retransmission: they are sent once
                // and the send result is returned.
                if (inBypass)
                {
                    // This static flag is shared across the process and decides between the
                    // registered delegate and the UDP socket.
                    if (ChatDataBuffer.bIsTLSConnect)
                    {
                        // A missing destination falls back to the extension carried in the
                        // packet's chat message.
                        if (string.IsNullOrEmpty(dstExtNumber))
                        {
                            dstExtNumber = inPacket.mChatMessage.mExtensionNumber;
                        }

                        // Sends with kind 0 and the full mData length, from the static own
                        // extension number. The result is false when no delegate is registered.
                        bIsSucess = ChatEngineClientIF.SendChatDataReq(ChatDataBuffer.mOwnExtensionNumber, dstExtNumber, 0, inPacket.mData.Length, inPacket.mData);
                    }
                    else
                    {
                        // Sends a datagram straight to mDestIPAddress:mPortNumber. SendMessage
                        // returns false if the socket is closed or the address fails to parse,
                        // because its general catch swallows all but critical exceptions.
                        bIsSucess = mChatSocket.SendMessage(inPacket.mDestIPAddress, inPacket.mPortNumber, inPacket.mData);
                    }

                }
                else
                {
                    // Non-bypass packets are handed to the peer's Transmitter, chosen with the
                    // same key rule as PrepareConnection.
                    Hashtable mHashtable;
                    string lKey;
                    if (inMainConnection)
                    {
                        mHashtable = mTransmitterCollection;
                        lKey = lExtensionNumber;
                    }
                    else
                    {
                        mHashtable = mAdditionalTransmitterCollection;
                        // Uses the packet's mServerIPAddress, not mDestIPAddress, so it matches
                        // the inIPAddress used when the Transmitter was prepared.
                        lKey = lExtensionNumber + ";" + inPacket.mServerIPAddress;
                    }
                    
                    //No bypass
                    lock (mHashtable.SyncRoot)
                    {
                        if (mHashtable.ContainsKey(lKey))
                        {
                            // With no prepared Transmitter for the key the packet is not sent and
                            // false is returned. Otherwise the Transmit result is returned.
                            bIsSucess = ((Transmitter)mHashtable[lKey]).Transmit(inPacket);
                        }
                    }
                }
            }
            // False when the dispatcher is uninitialized, when no Transmitter exists for the key,
            // or when the chosen send fails.
            return bIsSucess;
        }

        /*
         * Name          : RequestTransactionID
         * Summary       : 
         *      Retrieve TransactionID for the extension
         * Parameter     : inExtension - The extension to request TID
         * Return        : int - Transaction ID
         * Exception     : None
        */
        public int RequestTransactionID(string inExtension, bool inMainConnection, string inIPAddress)
        {
            // -1 is returned when the dispatcher is uninitialized or the key has no Transmitter.
            int lReturnVal = -1;
            if (mInitialize)
            {
                Hashtable mHashtable;
                string lKey;
                if (inMainConnection)
                {
                    mHashtable = mTransmitterCollection;
                    lKey = inExtension;
                }
                else
                {
                    mHashtable = mAdditionalTransmitterCollection;
                    lKey = inExtension + ";" + inIPAddress;
                }

                // Read without taking the table lock, unlike PrepareConnection and DispatchPacket.
                if (mHashtable.ContainsKey(lKey))
                {
                    lReturnVal = ((Transmitter)mHashtable[lKey]).TransactionID;
                }
            }
            return lReturnVal;
        }

        /*
         * Name          : SetRetransmissionMode
         * Summary       : 
         *      Set false if the connection is by passing the proxy.
         *      This function will reset timer of Transmitter class
         * Parameter     : inExtension - The extension to set, 
         *                           inActivate - true or false
         * Return        : None
         * Exception     : None
        */
        public void SetRetransmissionMode(string inExtension, bool inActivate, bool inMainConnection, string inIPAddress)
        {
            Hashtable mHashtable;
            string lKey;
            if (mLoggingInstance != null)
            {
                StringBuilder lStringBuilder = new StringBuilder();
                lStringBuilder.AppendFormat(mCultureInfo, "[ChatEngine] F:Dispatcher::SetRetransmissionMode M: Ext-{0} RetransmitMode-{1} MainConnection-{2} IP-{3}", 
                                                            inExtension, 
                                                            inActivate,
                                                            inMainConnection,
                                                            inIPAddress);
                mLoggingInstance.Logging(LogLevel.DEBUG, lStringBuilder.ToString());
            }    

            // This runs without checking mInitialize. While uninitialized, the tables are empty,
            // so the call then changes nothing.
            if (inMainConnection)
            {
                mHashtable = mTransmitterCollection;
                lKey = inExtension;
            }
            else
            {
                mHashtable = mAdditionalTransmitterCollection;
                lKey = inExtension + ";" + inIPAddress;
            }
            // An unknown key is ignored, so the mode can be set only after PrepareConnection.
            lock (mHashtable.SyncRoot)
            {
                if (mHashtable.ContainsKey(lKey))
                {
                    ((Transmitter)mHashtable[lKey]).RestransmitterMode = inActivate;
                }
            }
        }

        /*
         * Name          : ResponseRecieve
         * Summary       : 
         *      Call recieve function of Tranmitter with the recieved packet.            
         * Parameter     : inPacket - Recieved packet.         
         * Return        : None
         * Exception     : None
        */
        public void ResponseRecieve(PacketInfo inPacket, bool inMainConnection)
        {
            // Responses that arrive while uninitialized are dropped.
            if (mInitialize)
            {
                if (mLoggingInstance != null)
                {
                    StringBuilder lStringBuilder = new StringBuilder();
                    lStringBuilder.AppendFormat(mCultureInfo, "[ChatEngine] F:Dispatcher::ResponseRecieve M: IP-{0} Port-{1} Ext-{2} Type-{3} TID-{4} MainConnection-{5} ServerIP-{6} SPort-{7}",
                                                                inPacket.mDestIPAddress,
                                                                inPacket.mPortNumber,
                                                                inPacket.mChatMessage.mExtensionNumber,
                                                                inPacket.mChatMessage.mType,
                                                                inPacket.mChatMessage.mTransactionID,
                                                                inMainConnection,
                                                                inPacket.mServerIPAddress,
                                                                inPacket.mSendingPortNumber);
                    mLoggingInstance.Logging(LogLevel.DEBUG, lStringBuilder.ToString());
                }

                //Select Message's extension number
                string lExtensionNumber = inPacket.mChatMessage.mExtensionNumber;
                
                Hashtable mHashtable;
                string lKey;
                if (inMainConnection)
                {
                    mHashtable = mTransmitterCollection;
                    lKey = lExtensionNumber;
                }
                else
                {
                    mHashtable = mAdditionalTransmitterCollection;
                    // The key is built from the packet's own extension and mServerIPAddress, so a
                    // reply finds the Transmitter that sent the request.
                    lKey = lExtensionNumber + ";" + inPacket.mServerIPAddress;
                }
                // A reply for a key with no Transmitter is dropped silently.
                if (mHashtable.ContainsKey(lKey))
                {
                    ((Transmitter)mHashtable[lKey]).ResponseRecieve(inPacket);
                }
            }
        }

        /*
         * Name          : ClearAllQueueOutgoingPacket
         * Summary       : 
         *      Clear All the outgoing message
         *      If timeout if true, execute TimeOutAllPacket if false execute ClearAllPendingPacket           
         * Parameter     : inExtensionNumber - Extension to clear, inTimeOut - To switch function
         * Return        : None
         * Exception     : None
        */
        public void ClearAllQueueOutgoingPacket(string inExtensionNumber, bool inMainConnection, bool inTimeOut, string inIPAddress)
        {
            // Does nothing until InitializeDispatcher has bound the socket.
            if (mInitialize)
            {
                Hashtable mHashtable;
                string lKey;
                if (mLoggingInstance != null)
                {
                    StringBuilder lStringBuilder = new StringBuilder();
                    lStringBuilder.AppendFormat(mCultureInfo, "[ChatEngine] F:Dispatcher::ClearAllQueueOutgoingPacket M: Ext-{0} MainConnection-{1} Timeout-{2} IP-{3}", 
                                                                inExtensionNumber, 
                                                                inMainConnection,
                                                                inTimeOut,
                                                                inIPAddress);
                    mLoggingInstance.Logging(LogLevel.DEBUG, lStringBuilder.ToString());
                }    

                if (inMainConnection)
                {
                    mHashtable = mTransmitterCollection;
                    lKey = inExtensionNumber;
                }
                else
                {
                    mHashtable = mAdditionalTransmitterCollection;
                    lKey = inExtensionNumber + ";" + inIPAddress;
                }

                // An unknown key is ignored.
                if (mHashtable.ContainsKey(lKey))
                {
                    Transmitter lTransmitter = (Transmitter)mHashtable[lKey];
                    // With inTimeOut true, the timeout call runs first and the reset second. With
                    // false, only ClearAllPendingPacket runs and the Transmitter is not reset.
                    if (inTimeOut)
                    {                        
                        lTransmitter.TimeOutAllPakcet();
                        lTransmitter.ResetTransmitter();
                    }
                    else
                    {                        
                        // The non-timeout path calls only ClearAllPendingPacket.
                        lTransmitter.ClearAllPendingPacket();
                    }
                }
            }
        }
    }
}
