/*
 * Connects over TCP to a CRM process on the local machine and exchanges fixed-size binary messages
 * with it: this side sends its version and incoming calls, and the CRM asks this side to dial
 * numbers. The constructor reads the port from the registry and calls Connect, and ConnectCallBack
 * then sends the version request and starts the read chain. In that chain, ReadCallBack splits the
 * byte stream into whole messages and ProcessIncomingMessage dispatches each one by its id byte.
 * Outgoing messages are built by filling the explicit-layout structs, turning them into bytes with
 * StructureTobyteArray and writing them through SendMessage. A connection failure closes the
 * client through Dispose and reports to parent through its dispose delegate. readBuffer and
 * readCount are state shared along the read chain, which keeps one read outstanding at a time.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Permissions;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Reflection;
using System.Text.RegularExpressions;
using CA.Main;
using Components.CDialog;

namespace CA.CRM
{
    /// <summary>
    /// Holds a single TcpClient and the partial-receive state for it, and is created with the CMain
    /// that receives the dial and dispose notifications produced by the socket callbacks.
    /// </summary>
    class CThirdPartyCRM
    {
        #region - Field -
        private const int BufferSize = 256;

        /// <summary>
        /// Owner that receives notifications; its m_DelThirdPartyCRM_Dispose and
        /// m_DelThirdPartyCRM_MakeCall delegates are checked for null and run through
        /// parent.BeginInvoke, never called directly from here.
        /// </summary>
        private CMain parent;
        /// <summary>
        /// Created lazily by Connect and set back to null by Dispose; SendMessage and ReadCallBack
        /// test it for null and Connected before using the stream, which is how a disposed
        /// connection stops further reads and drops further writes.
        /// </summary>
        private TcpClient tcpClient;

        //[Connection]
        private readonly string REGISTRY_CRMLISTENINGPORT_SubKey = "SOFTWARE\\ilink\\CRM Extensions";
        /// <summary>
        /// Named value under the HKLM subkey above that holds the TCP port the CRM listens on; the
        /// constructor parses it as an int.
        /// </summary>
        private readonly string REGISTRY_CRMLISTENINGPORT_Value = "CRMListenPort";

        /// <summary>
        /// The CRM is reached only on the loopback address, so the port from the registry is the
        /// one connection setting that varies.
        /// </summary>
        private readonly string LOCAL_IP = "127.0.0.1";

        //Validate numbers only.
        private readonly string DIAL_VALID_INPUT = @"^[P0-9#*]*$";

        //CA Version Number
        private string productVersion = string.Empty;

        /// <summary>
        /// Fixed 256-byte receive area shared by ConnectCallBack and ReadCallBack; its size caps
        /// any message ReadCallBack will frame, since a length field above 256 is treated as
        /// invalid.
        /// </summary>
        public byte[] readBuffer = new byte[256];
        /// <summary>
        /// Bytes in readBuffer not yet handled (the start of a message still arriving).
        /// </summary>
        private int readCount = 0;

        /// <summary>
        /// Value of byte 2 in every message. Ids 0 and 2 are only sent from here, and 1 and 3 are
        /// their replies; 4 arrives from the CRM and 5 is the answer sent back.
        /// ProcessIncomingMessage accepts only 1, 3 and 4 and logs any other id as invalid.
        /// </summary>
        public enum MessageId : byte
        {
            VersionInfoRequest_MSG_ID = 0x0,
            VersionInfoReply_MSG_ID = 0x1,
            IncomingCallRequest_MSG_ID = 0x2,
            IncomingCallReply_MSG_ID = 0x3,
            MakingCallRequest_MSG_ID = 0x4,
            MakingCallReply_MSG_ID = 0x5,
        }

        //[7byte]
        [StructLayout(LayoutKind.Explicit, Size = 7)]
        public struct VersionInfoRequest
        {
            /// <summary>
            /// Every message starts with a 2-byte length in machine byte order, giving the whole
            /// struct size (7 here), and then a 1-byte id, so the payload always begins at offset
            /// 3.
            /// </summary>
            [FieldOffset(0)] public UInt16 length;
            [FieldOffset(2)] public byte mid;
            [FieldOffset(3)] public CAVersionNum CAVersionNum;
        }

        /// <summary>
        /// Four single-byte version parts; SendVersionInfoRequest fills them from a dotted string,
        /// so each part is limited to 0-255.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 4)]
        public struct CAVersionNum
        {
            [FieldOffset(0)] public byte CAVersionNum0;
            [FieldOffset(1)] public byte CAVersionNum1;
            [FieldOffset(2)] public byte CAVersionNum2;
            [FieldOffset(3)] public byte CAVersionNum3;
        }

        //[77byte]
        [StructLayout(LayoutKind.Explicit, Size = 77)]
        public struct VersionInfoReply
        {
            /// <summary>
            /// 77 bytes in all: the 3-byte header, 8 bytes of version at offset 3, then a 66-byte
            /// name at offset 11 (3 + 8).
            /// </summary>
            [FieldOffset(0)] public UInt16 length;
            [FieldOffset(2)] public byte mid;
            [FieldOffset(3)] public MWVersionNum MWVersionNum;
            [FieldOffset(11)] public CRMapName CRMapName;
        }

        /// <summary>
        /// Four 16-bit parts, which ReceiveVersionInfoReply joins with dots, for example 1.2.0.15.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct MWVersionNum
        {
            [FieldOffset(0)] public UInt16 MWVersionNum0;
            [FieldOffset(2)] public UInt16 MWVersionNum1;
            [FieldOffset(4)] public UInt16 MWVersionNum2;
            [FieldOffset(6)] public UInt16 MWVersionNum3;
        }

        /// <summary>
        /// 33 UTF-16 code units at 2-byte steps (33 x 2 = 66 bytes); a shorter name is ended by a 0
        /// unit, where StringFromByteArray stops.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 66, CharSet = CharSet.Unicode)]
        public struct CRMapName
        {
            [FieldOffset(0)] public char CRMapName0;
            [FieldOffset(2)] public char CRMapName1;
            [FieldOffset(4)] public char CRMapName2;
            [FieldOffset(6)] public char CRMapName3;
            [FieldOffset(8)] public char CRMapName4;
            [FieldOffset(10)] public char CRMapName5;
            [FieldOffset(12)] public char CRMapName6;
            [FieldOffset(14)] public char CRMapName7;
            [FieldOffset(16)] public char CRMapName8;
            [FieldOffset(18)] public char CRMapName9;
            [FieldOffset(20)] public char CRMapName10;
            [FieldOffset(22)] public char CRMapName11;
            [FieldOffset(24)] public char CRMapName12;
            [FieldOffset(26)] public char CRMapName13;
            [FieldOffset(28)] public char CRMapName14;
            [FieldOffset(30)] public char CRMapName15;
            [FieldOffset(32)] public char CRMapName16;
            [FieldOffset(34)] public char CRMapName17;
            [FieldOffset(36)] public char CRMapName18;
            [FieldOffset(38)] public char CRMapName19;
            [FieldOffset(40)] public char CRMapName20;
            [FieldOffset(42)] public char CRMapName21;
            [FieldOffset(44)] public char CRMapName22;
            [FieldOffset(46)] public char CRMapName23;
            [FieldOffset(48)] public char CRMapName24;
            [FieldOffset(50)] public char CRMapName25;
            [FieldOffset(52)] public char CRMapName26;
            [FieldOffset(54)] public char CRMapName27;
            [FieldOffset(56)] public char CRMapName28;
            [FieldOffset(58)] public char CRMapName29;
            [FieldOffset(60)] public char CRMapName30;
            [FieldOffset(62)] public char CRMapName31;
            [FieldOffset(64)] public char CRMapName32;
        }

        //[102byte]
        [StructLayout(LayoutKind.Explicit, Size = 102)]
        public struct IncomingCallRequest
        {
            /// <summary>
            /// 102 bytes in all: the 3-byte header, a 33-byte ASCII number at offset 3 and a
            /// 66-byte UTF-16 name at offset 36 (3 + 33).
            /// </summary>
            [FieldOffset(0)] public UInt16 length;
            [FieldOffset(2)] public byte mid;
            [FieldOffset(3)] public IncomingNumber IncomingNumber;
            [FieldOffset(36)] public IncomingName IncomingName;
        }

        /// <summary>
        /// 33 ASCII bytes, one per field, filled by SendIncomingCallRequest from a NUL-padded
        /// string.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 33)]
        public struct IncomingNumber
        {
            [FieldOffset(0)] public byte IncomingNumber0;
            [FieldOffset(1)] public byte IncomingNumber1;
            [FieldOffset(2)] public byte IncomingNumber2;
            [FieldOffset(3)] public byte IncomingNumber3;
            [FieldOffset(4)] public byte IncomingNumber4;
            [FieldOffset(5)] public byte IncomingNumber5;
            [FieldOffset(6)] public byte IncomingNumber6;
            [FieldOffset(7)] public byte IncomingNumber7;
            [FieldOffset(8)] public byte IncomingNumber8;
            [FieldOffset(9)] public byte IncomingNumber9;
            [FieldOffset(10)] public byte IncomingNumber10;
            [FieldOffset(11)] public byte IncomingNumber11;
            [FieldOffset(12)] public byte IncomingNumber12;
            [FieldOffset(13)] public byte IncomingNumber13;
            [FieldOffset(14)] public byte IncomingNumber14;
            [FieldOffset(15)] public byte IncomingNumber15;
            [FieldOffset(16)] public byte IncomingNumber16;
            [FieldOffset(17)] public byte IncomingNumber17;
            [FieldOffset(18)] public byte IncomingNumber18;
            [FieldOffset(19)] public byte IncomingNumber19;
            [FieldOffset(20)] public byte IncomingNumber20;
            [FieldOffset(21)] public byte IncomingNumber21;
            [FieldOffset(22)] public byte IncomingNumber22;
            [FieldOffset(23)] public byte IncomingNumber23;
            [FieldOffset(24)] public byte IncomingNumber24;
            [FieldOffset(25)] public byte IncomingNumber25;
            [FieldOffset(26)] public byte IncomingNumber26;
            [FieldOffset(27)] public byte IncomingNumber27;
            [FieldOffset(28)] public byte IncomingNumber28;
            [FieldOffset(29)] public byte IncomingNumber29;
            [FieldOffset(30)] public byte IncomingNumber30;
            [FieldOffset(31)] public byte IncomingNumber31;
            [FieldOffset(32)] public byte IncomingNumber32;
        }

        /// <summary>
        /// Same 33-unit UTF-16 layout as CRMapName; SendIncomingCallRequest keeps only the first 33
        /// characters of the name.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 66, CharSet = CharSet.Unicode)]
        public struct IncomingName
        {
            [FieldOffset(0)] public char IncomingName0;
            [FieldOffset(2)] public char IncomingName1;
            [FieldOffset(4)] public char IncomingName2;
            [FieldOffset(6)] public char IncomingName3;
            [FieldOffset(8)] public char IncomingName4;
            [FieldOffset(10)] public char IncomingName5;
            [FieldOffset(12)] public char IncomingName6;
            [FieldOffset(14)] public char IncomingName7;
            [FieldOffset(16)] public char IncomingName8;
            [FieldOffset(18)] public char IncomingName9;
            [FieldOffset(20)] public char IncomingName10;
            [FieldOffset(22)] public char IncomingName11;
            [FieldOffset(24)] public char IncomingName12;
            [FieldOffset(26)] public char IncomingName13;
            [FieldOffset(28)] public char IncomingName14;
            [FieldOffset(30)] public char IncomingName15;
            [FieldOffset(32)] public char IncomingName16;
            [FieldOffset(34)] public char IncomingName17;
            [FieldOffset(36)] public char IncomingName18;
            [FieldOffset(38)] public char IncomingName19;
            [FieldOffset(40)] public char IncomingName20;
            [FieldOffset(42)] public char IncomingName21;
            [FieldOffset(44)] public char IncomingName22;
            [FieldOffset(46)] public char IncomingName23;
            [FieldOffset(48)] public char IncomingName24;
            [FieldOffset(50)] public char IncomingName25;
            [FieldOffset(52)] public char IncomingName26;
            [FieldOffset(54)] public char IncomingName27;
            [FieldOffset(56)] public char IncomingName28;
            [FieldOffset(58)] public char IncomingName29;
            [FieldOffset(60)] public char IncomingName30;
            [FieldOffset(62)] public char IncomingName31;
            [FieldOffset(64)] public char IncomingName32;
        }

        /// <summary>
        /// 4-byte reply made of the header plus one Result byte; ReceiveIncomingCallReply treats
        /// any byte other than OK as NG.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 4)]
        public struct IncomingCallReply
        {
            [FieldOffset(0)] public UInt16 length;
            [FieldOffset(2)] public byte mid;
            [FieldOffset(3)] public byte Result;
        }

        /// <summary>
        /// Result byte carried in IncomingCallReply and MakingCallReply, where 0 means OK and 1
        /// means NG.
        /// </summary>
        public enum Result : byte
        {
            OK = 0x0,
            NG = 0x1,
        }

        /// <summary>
        /// Same 102-byte layout as IncomingCallRequest, but received from the CRM with id 4;
        /// CheckingMakeCall requires its length field to equal 102 before it dials.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 102)]
        public struct MakingCallRequest
        {
            [FieldOffset(0)] public UInt16 length;
            [FieldOffset(2)] public byte mid;
            [FieldOffset(3)] public OutgoingNumber OutgoingNumber;
            [FieldOffset(36)] public OutgoingName OutgoingName;
        }

        /// <summary>
        /// 33 ASCII bytes holding the number to dial; decoding stops at the first 0 byte.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 33)]
        public struct OutgoingNumber
        {
            [FieldOffset(0)] public byte OutgoingNumber0;
            [FieldOffset(1)] public byte OutgoingNumber1;
            [FieldOffset(2)] public byte OutgoingNumber2;
            [FieldOffset(3)] public byte OutgoingNumber3;
            [FieldOffset(4)] public byte OutgoingNumber4;
            [FieldOffset(5)] public byte OutgoingNumber5;
            [FieldOffset(6)] public byte OutgoingNumber6;
            [FieldOffset(7)] public byte OutgoingNumber7;
            [FieldOffset(8)] public byte OutgoingNumber8;
            [FieldOffset(9)] public byte OutgoingNumber9;
            [FieldOffset(10)] public byte OutgoingNumber10;
            [FieldOffset(11)] public byte OutgoingNumber11;
            [FieldOffset(12)] public byte OutgoingNumber12;
            [FieldOffset(13)] public byte OutgoingNumber13;
            [FieldOffset(14)] public byte OutgoingNumber14;
            [FieldOffset(15)] public byte OutgoingNumber15;
            [FieldOffset(16)] public byte OutgoingNumber16;
            [FieldOffset(17)] public byte OutgoingNumber17;
            [FieldOffset(18)] public byte OutgoingNumber18;
            [FieldOffset(19)] public byte OutgoingNumber19;
            [FieldOffset(20)] public byte OutgoingNumber20;
            [FieldOffset(21)] public byte OutgoingNumber21;
            [FieldOffset(22)] public byte OutgoingNumber22;
            [FieldOffset(23)] public byte OutgoingNumber23;
            [FieldOffset(24)] public byte OutgoingNumber24;
            [FieldOffset(25)] public byte OutgoingNumber25;
            [FieldOffset(26)] public byte OutgoingNumber26;
            [FieldOffset(27)] public byte OutgoingNumber27;
            [FieldOffset(28)] public byte OutgoingNumber28;
            [FieldOffset(29)] public byte OutgoingNumber29;
            [FieldOffset(30)] public byte OutgoingNumber30;
            [FieldOffset(31)] public byte OutgoingNumber31;
            [FieldOffset(32)] public byte OutgoingNumber32;
        }

        /// <summary>
        /// 33 UTF-16 units holding the remote party name; ReceiveMakeCallRequest only logs it.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 66, CharSet = CharSet.Unicode)]
        public struct OutgoingName
        {
            [FieldOffset(0)] public char OutgoingName0;
            [FieldOffset(2)] public char OutgoingName1;
            [FieldOffset(4)] public char OutgoingName2;
            [FieldOffset(6)] public char OutgoingName3;
            [FieldOffset(8)] public char OutgoingName4;
            [FieldOffset(10)] public char OutgoingName5;
            [FieldOffset(12)] public char OutgoingName6;
            [FieldOffset(14)] public char OutgoingName7;
            [FieldOffset(16)] public char OutgoingName8;
            [FieldOffset(18)] public char OutgoingName9;
            [FieldOffset(20)] public char OutgoingName10;
            [FieldOffset(22)] public char OutgoingName11;
            [FieldOffset(24)] public char OutgoingName12;
            [FieldOffset(26)] public char OutgoingName13;
            [FieldOffset(28)] public char OutgoingName14;
            [FieldOffset(30)] public char OutgoingName15;
            [FieldOffset(32)] public char OutgoingName16;
            [FieldOffset(34)] public char OutgoingName17;
            [FieldOffset(36)] public char OutgoingName18;
            [FieldOffset(38)] public char OutgoingName19;
            [FieldOffset(40)] public char OutgoingName20;
            [FieldOffset(42)] public char OutgoingName21;
            [FieldOffset(44)] public char OutgoingName22;
            [FieldOffset(46)] public char OutgoingName23;
            [FieldOffset(48)] public char OutgoingName24;
            [FieldOffset(50)] public char OutgoingName25;
            [FieldOffset(52)] public char OutgoingName26;
            [FieldOffset(54)] public char OutgoingName27;
            [FieldOffset(56)] public char OutgoingName28;
            [FieldOffset(58)] public char OutgoingName29;
            [FieldOffset(60)] public char OutgoingName30;
            [FieldOffset(62)] public char OutgoingName31;
            [FieldOffset(64)] public char OutgoingName32;
        }

        /// <summary>
        /// 4-byte reply built by SendMakeCallReply to answer each MakingCallRequest with OK or NG.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 4)]
        public struct MakingCallReply
        {
            [FieldOffset(0)] public UInt16 length;
            [FieldOffset(2)] public byte mid;
            [FieldOffset(3)] public byte Result;
        }

        #endregion

        #region - Constructor -

        /// <summary>
        /// Stores the owner and version string, then starts an asynchronous connection if the CRM
        /// registry key exists. When the key is missing, or on any exception such as a non-numeric
        /// port value, it asks parent to dispose this object with a null argument. The constructor
        /// returns before the connection completes, and the outcome arrives in ConnectCallBack.
        /// </summary>
        internal CThirdPartyCRM(CMain cmain, string strProductVersion)
        {
            try
            {
                // Default passed to Registry.GetValue, so a key without the port value yields port
                // 0, and Connect is still called with it.
                int _CRMListeningPort = 0;
                parent = cmain;

                //set product version
                productVersion = strProductVersion;

                //Create CRM connection object
                RegistryKey regKey = Registry.LocalMachine;
                // OpenSubKey returns null when the key does not exist, which leads to the
                // not-installed branch below.
                regKey = regKey.OpenSubKey(REGISTRY_CRMLISTENINGPORT_SubKey);

                if (regKey != null)
                {
                    // regKey.ToString() gives the full key name starting with HKEY_LOCAL_MACHINE,
                    // which Registry.GetValue needs. The value is turned into text and parsed, so
                    // a stored DWORD 5000 or the string "5000" both give 5000, while other text
                    // throws into the catch.
                    _CRMListeningPort = int.Parse(Registry.GetValue(regKey.ToString(), REGISTRY_CRMLISTENINGPORT_Value, _CRMListeningPort).ToString());
                    IPAddress ipAddress = IPAddress.Parse(LOCAL_IP);
                    Connect(ipAddress, _CRMListeningPort);
                }
                else
                {
                    // A missing key is treated as the CRM not being installed and is logged at
                    // info level, not as an error.
                    LoggerIF.CDebugLog.writeInfo("[CThirdPartyCRM] CThirdPartyCRM is not installed. ");
                    if (parent.m_DelThirdPartyCRM_Dispose != null)
                    {
                        // The delegate gets a null argument here, unlike the connection errors,
                        // which pass an ErrorMessage.
                        parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, new object[] { null });
                    }
                }
            }
            catch (Exception ex)
            {
                // parent is assigned before anything that can throw, so it is already set when
                // this catch uses it.
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, new object[] { null });
                }
            }
        }

        #endregion

        #region - Connect_Dispose -

        /// <summary>
        /// Starts a non-blocking connect and returns; ConnectCallBack receives tcpClient as its
        /// state and finishes the work. A client that is already connected is left alone, so
        /// repeated calls do not open a second connection.
        /// </summary>
        internal void Connect(IPAddress ipAddress, int iPortValue)
        {
            try
            {
                //Initialize the object of the tcpClient
                if (tcpClient == null) tcpClient = new TcpClient();

                if (!tcpClient.Connected)
                {
                    tcpClient.BeginConnect(ipAddress, iPortValue, new AsyncCallback(ConnectCallBack), tcpClient);
                }
            }

            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
                // A synchronous failure from BeginConnect closes the client and reports the
                // connection-failure message to parent.
                this.Dispose();

                ErrorMessage errorMessageToSend = new ErrorMessage();
                errorMessageToSend.strMessage = CConstant.GetInstance.MBX_ILINKCONNFAIL;
                errorMessageToSend.iButtonType = CMessageBox.buttontype.OKOnly;
                errorMessageToSend.strTitle = CConstant.GetInstance.CA_APPNAME;
                errorMessageToSend.dialogIcon = CMessageBox.iconType.Error;
                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    // The ErrorMessage is passed as the single delegate argument and describes an
                    // OK-only error box with the connection-failure text and the application
                    // title.
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, errorMessageToSend);
                }
            }
        }

        /// <summary>
        /// Closes and forgets the client; a second call finds tcpClient null and only returns.
        /// Setting it to null also lets a later Connect build a fresh client.
        /// </summary>
        internal void Dispose()
        {
            try
            {
                if (tcpClient != null)
                {
                    tcpClient.Close();
                    tcpClient = null;
                    LoggerIF.CDebugLog.writeInfo("[CThirdPartyCRM] Disconnected. ");
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        #endregion

        #region - Function -
        /// <summary>
        /// Entry point that sends the version request; ConnectCallBack calls it right after
        /// connecting, passing productVersion.
        /// </summary>
        [EnvironmentPermissionAttribute(SecurityAction.Demand, Unrestricted = true)]
        internal void NotifyCAVersion(string strCAversion)
        {
            //Send Version Info Request to CRM
            SendVersionInfoRequest(strCAversion);
        }

        /// <summary>
        /// Sends an IncomingCallRequest with the given number and name; if the client is not
        /// connected, SendMessage logs the bytes and drops them.
        /// </summary>
        [EnvironmentPermissionAttribute(SecurityAction.Demand, Unrestricted = true)]
        internal void NotifyIncomingCall(string extNum, string extName)
        {
            //Send Incoming Call Request to CRM
            SendIncomingCallRequest(extNum, extName);
        }

        /// <summary>
        /// Decides whether a MakingCallRequest from the CRM is acted on: the number must match
        /// DIAL_VALID_INPUT and the length field must equal the 102-byte struct size. On success it
        /// replies OK and then hands the number to parent's make-call delegate; otherwise it
        /// replies NG and dials nothing. For example, length 102 with number "0312345678" is
        /// dialed, while "03-1234" or "12p3" (lower-case p) gets NG.
        /// </summary>
        [EnvironmentPermissionAttribute(SecurityAction.Demand, Unrestricted = true)]
        internal void CheckingMakeCall(MakingCallRequest mkCallReq)
        {
            //Convert to array of byte and then convert it to destination number
            byte[] _outgoingNumber = new byte[Marshal.SizeOf(mkCallReq.OutgoingNumber)];
            // The number struct is marshaled back to its 33 bytes and decoded as ASCII up to the
            // first 0 byte, giving the digits without padding.
            _outgoingNumber = StructureTobyteArray(mkCallReq.OutgoingNumber);
            String _destinationNumber = StringFromByteArray(_outgoingNumber, 0, Marshal.SizeOf(mkCallReq.OutgoingNumber), Encoding.ASCII.GetDecoder());

            //Convert to int of length to check
            int iCheck = 0;
            // The length field is compared below with Marshal.SizeOf(mkCallReq), which is 102; a
            // request whose length field holds any other value fails that check.
            int.TryParse(mkCallReq.length.ToString(), out iCheck);

            //Validate destination number from CRM are valid input as number
            bool isValid = false;
            // The pattern allows only digits, '#', '*' and upper-case 'P' across the whole string.
            // An invalid number is logged here and also fails the success test below.
            isValid = Regex.IsMatch(_destinationNumber, DIAL_VALID_INPUT);

            if (!isValid)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] " + "Only numeric, *, # and P chars are allowed.", MethodBase.GetCurrentMethod().Name));
            }

            //Success Call
            if (iCheck.Equals(Marshal.SizeOf(mkCallReq)) & isValid)
            {
                // The OK reply write is started before the make-call delegate is posted, so the
                // CRM is answered first.
                SendMakeCallReply(Result.OK);
                if (parent.m_DelThirdPartyCRM_MakeCall != null)
                {
                    // The decoded number string, not the raw struct, is passed to the delegate.
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_MakeCall, _destinationNumber);
                }
            }
            else
            {
                // A length mismatch and an invalid number both end here with the same NG reply.
                SendMakeCallReply(Result.NG);
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] " + "Result = {1}", MethodBase.GetCurrentMethod().Name, Result.NG.ToString()));
            }
        }

        #endregion

        #region - Callback -

        //[ConnectCallback]
        private void ConnectCallBack(IAsyncResult ar)
        {
            // Runs when BeginConnect completes. EndConnect raises any connection error into the
            // catch below, which disposes the client and reports the connection-failure message.
            // On success it sends the version request and then starts the read chain that
            // ReadCallBack continues.
            try
            {
                ((TcpClient)ar.AsyncState).EndConnect(ar);
                // The else branch treats a completed but unconnected client the same way as a
                // failure.
                if (((TcpClient)ar.AsyncState).Connected)
                {
                    LoggerIF.CDebugLog.writeInfo("[CThirdPartyCRM] Connected. ");

                    //Version Check
                    NotifyCAVersion(productVersion);

                    //Get Stream of the socket and begin reading from
                    NetworkStream nStream = ((TcpClient)ar.AsyncState).GetStream();
                    if (nStream.CanRead)
                    {
                        // One read at a time fills readBuffer; ReadCallBack takes each whole
                        // message out of it.
                        // Zeroing first leaves unused bytes as 0, and the 0 bytes end the
                        // decoded strings.
                        Array.Clear(readBuffer, 0, readBuffer.Length);
                        // The first read always starts at offset 0 with the whole buffer free;
                        // later reads in ReadCallBack start at readCount.
                        nStream.BeginRead(readBuffer, 0, readBuffer.Length, new AsyncCallback(ReadCallBack), nStream);
                    }
                }

                else
                {
                    LoggerIF.CDebugLog.writeInfo("[CThirdPartyCRM] Fail to Connect. ");
                    // Closing here sets tcpClient to null, so a later Connect call creates a new
                    // client.
                    this.Dispose();

                    ErrorMessage errorMessageToSend = new ErrorMessage();
                    errorMessageToSend.strMessage = CConstant.GetInstance.MBX_ILINKCONNFAIL;
                    errorMessageToSend.iButtonType = CMessageBox.buttontype.OKOnly;
                    errorMessageToSend.strTitle = CConstant.GetInstance.CA_APPNAME;
                    errorMessageToSend.dialogIcon = CMessageBox.iconType.Error;
                    if (parent.m_DelThirdPartyCRM_Dispose != null)
                    {
                        parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, errorMessageToSend);
                    }
                }
            }

            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] {1} ", MethodBase.GetCurrentMethod().Name, ex.Message));
                this.Dispose();

                ErrorMessage errorMessageToSend = new ErrorMessage();
                errorMessageToSend.strMessage = CConstant.GetInstance.MBX_ILINKCONNFAIL;
                errorMessageToSend.iButtonType = CMessageBox.buttontype.OKOnly;
                errorMessageToSend.strTitle = CConstant.GetInstance.CA_APPNAME;
                errorMessageToSend.dialogIcon = CMessageBox.iconType.Error;
                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, errorMessageToSend);
                }
            }
        }

        //[ReadCallback]
        private void ReadCallBack(IAsyncResult ar)
        {
            // Completes one read, adds the new bytes to those already held, and takes out every
            // whole message before starting the next read into the space left after them.
            try
            {
                int iRead = ((NetworkStream)ar.AsyncState).EndRead(ar);
                // Nothing read means the CRM closed the connection.
                if (iRead == 0) throw new System.IO.IOException("Connection closed by the CRM.");
                // readCount now counts the bytes held from offset 0: earlier leftovers plus this
                // read, which was written straight after them.
                readCount += iRead;

                LoggerIF.CDebugLog.writeInfo("[CThirdPartyCRM] ReadCallBack. ");

                //Receive byte array: each whole message (its size in the first 2 bytes) on its own,
                //at offset 0 of a zeroed buffer; a part of a message waits for the rest.
                while (readCount >= 2)
                {
                    // The first two held bytes are the message length in machine byte order; on a
                    // little-endian machine the bytes 0x66 0x00 read as 102, the size of an
                    // IncomingCallRequest or MakingCallRequest.
                    int iLength = BitConverter.ToUInt16(readBuffer, 0);
                    // A length below 3 cannot hold the header, and one above 256 cannot fit the
                    // buffer, so all held bytes are taken as one message. This empties the buffer
                    // and lets framing start over with the next read. For example, 10 held bytes
                    // beginning 0x01 0x00 are handed on together as one message.
                    if (iLength < 3 || iLength > readBuffer.Length) iLength = readCount;
                    // A valid length larger than what is held leaves the partial message at offset
                    // 0 and waits for more. Any accepted length is at most 256, so leaving here
                    // means readCount is below 256, and the next read always has room for at least
                    // one byte.
                    if (iLength > readCount) break;
                    // Each message gets its own 256-byte array, zero past iLength, so the Receive
                    // methods can marshal their full struct size (up to 102 bytes) and read the id
                    // at index 2 even when a message is shorter.
                    byte[] message = new byte[readBuffer.Length];
                    Array.Copy(readBuffer, message, iLength);
                    // Example: with 106 bytes held and a 102-byte request first, readCount becomes
                    // 4, those 4 bytes move to offset 0, and the loop then frames them as a 4-byte
                    // reply if their length field says 4.
                    readCount -= iLength;
                    Array.Copy(readBuffer, iLength, readBuffer, 0, readCount);
                    // Clearing the vacated tail keeps every byte past readCount at 0, the same
                    // state that ConnectCallBack's Array.Clear gave the empty buffer.
                    Array.Clear(readBuffer, readCount, readBuffer.Length - readCount);
                    // Messages are processed on this callback's thread inside the loop, so a
                    // message that sends a reply starts its write before the next message is
                    // framed.
                    ProcessIncomingMessage(message);
                }

                //Read again
                if (tcpClient != null && tcpClient.Connected)
                {
                    // The next read starts only while tcpClient is still set and connected, so the
                    // chain ends after Dispose; it reads into the free space after the held bytes,
                    // up to the end of the buffer.
                    if (((NetworkStream)ar.AsyncState).CanRead)
                    {
                        ((NetworkStream)ar.AsyncState).BeginRead(readBuffer, readCount, readBuffer.Length - readCount, new AsyncCallback(ReadCallBack), (NetworkStream)ar.AsyncState);
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                // An IOException, including the one thrown above for a zero-byte read, is reported
                // as a lost connection; other exceptions dispose the client and notify parent with
                // a null argument instead.
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] {1} ", MethodBase.GetCurrentMethod().Name, ex.Message));
                this.Dispose();

                ErrorMessage errorMessageToSend = new ErrorMessage();
                errorMessageToSend.strMessage = CConstant.GetInstance.MBX_ILINKCONNLOST;
                errorMessageToSend.iButtonType = CMessageBox.buttontype.OKOnly;
                errorMessageToSend.strTitle = CConstant.GetInstance.CA_APPNAME;
                errorMessageToSend.dialogIcon = CMessageBox.iconType.Error;
                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, errorMessageToSend);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] {1} ", MethodBase.GetCurrentMethod().Name, ex.Message));
                this.Dispose();
                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, new object[] { null });
                }
            }
        }

        //[WriteCallback]
        private void WriteCallback(IAsyncResult ar)
        {
            // Only completes the write, since SendMessage has already logged the bytes. An
            // IOException here is handled as a lost connection, the same way as in ReadCallBack.
            try
            {
                ((NetworkStream)ar.AsyncState).EndWrite(ar);
                LoggerIF.CDebugLog.writeInfo("[CThirdPartyCRM] WriteCallback. ");
            }

            catch (System.IO.IOException ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] {1} ", MethodBase.GetCurrentMethod().Name, ex.Message));
                this.Dispose();

                ErrorMessage errorMessageToSend = new ErrorMessage();
                errorMessageToSend.strMessage = CConstant.GetInstance.MBX_ILINKCONNLOST;
                errorMessageToSend.iButtonType = CMessageBox.buttontype.OKOnly;
                errorMessageToSend.strTitle = CConstant.GetInstance.CA_APPNAME;
                errorMessageToSend.dialogIcon = CMessageBox.iconType.Error;
                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, errorMessageToSend);
                }
            }

            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] {1} ", MethodBase.GetCurrentMethod().Name, ex.Message));
                this.Dispose();
                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, new object[] { null });
                }
            }
        }

        #endregion

        #region  - Implementation -

        //[Ver.CRM]
        private void SendVersionInfoRequest(string strCAversion)
        {
            // Builds the 7-byte VersionInfoRequest: length 7, id 0, and up to four version parts
            // taken from the dotted string.
            try
            {
                //Initialize
                VersionInfoRequest versionInfoRequest = new VersionInfoRequest();
                // Marshal.SizeOf gives the struct's declared size, 7, and the TryParse round trip
                // stores it in the UInt16 length field.
                UInt16.TryParse(Marshal.SizeOf(versionInfoRequest).ToString(), out versionInfoRequest.length);
                versionInfoRequest.mid = (byte)MessageId.VersionInfoRequest_MSG_ID;

                //Split version
                string[] sver = strCAversion.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                int count = 0;

                CAVersionNum caver = new CAVersionNum();
                foreach (string val in sver)
                {
                    if (count.Equals(0))
                    {
                        byte.TryParse(val, out caver.CAVersionNum0);
                    }
                    else if (count.Equals(1))
                    {
                        byte.TryParse(val, out caver.CAVersionNum1);
                    }
                    else if (count.Equals(2))
                    {
                        byte.TryParse(val, out caver.CAVersionNum2);
                    }
                    else if (count.Equals(3))
                    {
                        byte.TryParse(val, out caver.CAVersionNum3);
                    }
                    count++;
                }

                // The struct is a value type, so caver is copied into the request here, after all
                // its parts are set.
                versionInfoRequest.CAVersionNum = caver;

                //Convert structure to array of bytes
                byte[] buffer = StructureTobyteArray(versionInfoRequest);

                LoggerIF.CDebugLog.writeInfo(String.Format("[CThirdPartyCRM] [{0}] " + "CAVersionNum = {1} ", MethodBase.GetCurrentMethod().Name, strCAversion));

                //Send Version Info Request to CRM
                SendMessage(buffer, 0, buffer.Length);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] {1} ", MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Unpacks a VersionInfoReply from the first 77 bytes of a 256-byte message and logs its
        /// version and name; the caller does not read the returned struct. A length field other
        /// than 77 is logged but does not stop decoding. If an exception occurs, the returned
        /// struct holds whatever had been assigned up to that point.
        /// </summary>
        private VersionInfoReply ReceiveVersionInfoReply(byte[] buffer)
        {
            VersionInfoReply versionInfoReply = new VersionInfoReply();

            try
            {
                //Convert array of bytes into structure
                int _structSize = Marshal.SizeOf(versionInfoReply);
                // The bytes go through unmanaged memory because PtrToStructure needs a pointer,
                // and that memory is freed right after the struct is read.
                IntPtr i = Marshal.AllocHGlobal(_structSize);
                Marshal.Copy(buffer, 0, i, _structSize);
                versionInfoReply = (VersionInfoReply)Marshal.PtrToStructure(i, typeof(VersionInfoReply));
                Marshal.FreeHGlobal(i);

                //Convert to int
                int iCheck = 0;
                int.TryParse(versionInfoReply.length.ToString(), out iCheck);

                //Debug about length
                if (!iCheck.Equals(_structSize))
                {
                    LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] " + "Incorrect length of receiving bytes {1} ", MethodBase.GetCurrentMethod().Name, iCheck.ToString()));
                }

                // The parts are printed as plain decimals joined by dots, so 1, 2, 0, 15 log as
                // 1.2.0.15.
                StringBuilder sbMWVer = new StringBuilder();
                sbMWVer.Append(versionInfoReply.MWVersionNum.MWVersionNum0.ToString());
                sbMWVer.Append(".");
                sbMWVer.Append(versionInfoReply.MWVersionNum.MWVersionNum1.ToString());
                sbMWVer.Append(".");
                sbMWVer.Append(versionInfoReply.MWVersionNum.MWVersionNum2.ToString());
                sbMWVer.Append(".");
                sbMWVer.Append(versionInfoReply.MWVersionNum.MWVersionNum3.ToString());

                LoggerIF.CDebugLog.writeInfo(String.Format("[CThirdPartyCRM] [{0}] " + "MWVersionNum = {1} ", MethodBase.GetCurrentMethod().Name, sbMWVer.ToString()));
                sbMWVer = null;


                //Convert to array of byte and then convert it to CRMap name
                byte[] _crMapName = new byte[Marshal.SizeOf(versionInfoReply.CRMapName)];
                // The name struct is marshaled back to its 66 bytes so it can be decoded as
                // UTF-16, which yields 33 characters with everything from the first 0 on dropped.
                _crMapName = StructureTobyteArray(versionInfoReply.CRMapName);

                Encoding encode = Encoding.Unicode;
                Decoder dec = encode.GetDecoder();

                StringBuilder sbCRM = new StringBuilder();
                sbCRM.Append(StringFromByteArray(_crMapName, 0, Marshal.SizeOf(versionInfoReply.CRMapName), dec));

                LoggerIF.CDebugLog.writeInfo(String.Format("[CThirdPartyCRM] [{0}] " + "CRMapName = {1} ", MethodBase.GetCurrentMethod().Name, sbCRM.ToString()));

                sbCRM = null;

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] {1} ", MethodBase.GetCurrentMethod().Name, ex.Message));
            }

            return versionInfoReply;
        }

        //[IncomingCall]
        private void SendIncomingCallRequest(string extNum, string extName)
        {
            // Builds the 102-byte IncomingCallRequest from a number and a name and sends it. A
            // null argument throws in PadRight and is only logged, so nothing is sent.
            try
            {
                IncomingCallRequest incomingCallRequest = new IncomingCallRequest();
                UInt16.TryParse(Marshal.SizeOf(incomingCallRequest).ToString(), out incomingCallRequest.length);
                incomingCallRequest.mid = (byte)MessageId.IncomingCallRequest_MSG_ID;

                //PadRight() sets characters in the first string argument to \0 (NULL) to ensure that the same length as the array of bytes
                byte[] _inCallNum = new byte[Marshal.SizeOf(incomingCallRequest.IncomingNumber)];
                // Padding to 33 characters makes GetBytes return at least the 33 bytes that
                // Marshal.Copy reads below. For example, "201" becomes 3 digit bytes then 30
                // zeros, and a number longer than 33 characters is cut to its first 33 bytes.
                // Characters outside ASCII are encoded as '?'.
                _inCallNum = Encoding.ASCII.GetBytes(extNum.PadRight(Marshal.SizeOf(incomingCallRequest.IncomingNumber), '\0'));

                byte[] _inCallName = new byte[Marshal.SizeOf(incomingCallRequest.IncomingName)];
                // Padding counts characters, not bytes: the name is padded to 66 characters,
                // giving 132 UTF-16 bytes, and only the first 66 bytes (33 characters) are copied.
                // A name of 33 or more characters therefore keeps its first 33 characters with no
                // closing 0.
                _inCallName = Encoding.Unicode.GetBytes(extName.PadRight(Marshal.SizeOf(incomingCallRequest.IncomingName), '\0'));

                IncomingNumber tempIncomingNumber = new IncomingNumber();
                int _structSize = Marshal.SizeOf(tempIncomingNumber);
                IntPtr i = Marshal.AllocHGlobal(_structSize);
                // Copies exactly the struct size from the start of the byte array into unmanaged
                // memory, then reads it back as the nested struct.
                Marshal.Copy(_inCallNum, 0, i, _structSize);
                tempIncomingNumber = (IncomingNumber)Marshal.PtrToStructure(i, typeof(IncomingNumber));
                Marshal.FreeHGlobal(i);
                incomingCallRequest.IncomingNumber = tempIncomingNumber;

                IncomingName tempIncomingName = new IncomingName();
                _structSize = Marshal.SizeOf(tempIncomingName);
                i = Marshal.AllocHGlobal(_structSize);
                Marshal.Copy(_inCallName, 0, i, _structSize);
                tempIncomingName = (IncomingName)Marshal.PtrToStructure(i, typeof(IncomingName));
                Marshal.FreeHGlobal(i);
                incomingCallRequest.IncomingName = tempIncomingName;

                //Convert structure to array of bytes
                byte[] buffer = StructureTobyteArray(incomingCallRequest);

                LoggerIF.CDebugLog.writeInfo(String.Format("[CThirdPartyCRM] [{0}] " + "IncomingNumber = {1} ", MethodBase.GetCurrentMethod().Name, extNum));
                LoggerIF.CDebugLog.writeInfo(String.Format("[CThirdPartyCRM] [{0}] " + "IncomingName = {1} ", MethodBase.GetCurrentMethod().Name, extName));

                //Send Incoming Call Request to CRM
                SendMessage(buffer, 0, buffer.Length);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] {1} ", MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Unpacks the 4-byte IncomingCallReply and only logs it: a length other than 4 and a
        /// Result other than OK go to the error log, and the caller ignores the returned struct.
        /// </summary>
        private IncomingCallReply ReceiveIncomingCallReply(byte[] buffer)
        {
            IncomingCallReply incomingCallReply = new IncomingCallReply();

            try
            {
                //Convert array of bytes into structure
                int _structSize = Marshal.SizeOf(incomingCallReply);
                IntPtr i = Marshal.AllocHGlobal(_structSize);
                Marshal.Copy(buffer, 0, i, _structSize);
                incomingCallReply = (IncomingCallReply)Marshal.PtrToStructure(i, typeof(IncomingCallReply));
                Marshal.FreeHGlobal(i);

                //Convert to int
                int iCheck = 0;
                int.TryParse(incomingCallReply.length.ToString(), out iCheck);

                //Debug about length
                if (!iCheck.Equals(_structSize))
                {
                    LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] " + "Incorrect length of receiving bytes {1} ", MethodBase.GetCurrentMethod().Name, iCheck.ToString()));
                }

                //Receive result
                if (incomingCallReply.Result.Equals((byte)Result.OK))
                {
                    LoggerIF.CDebugLog.writeInfo(String.Format("[CThirdPartyCRM] [{0}] " + "Result = {1} ", MethodBase.GetCurrentMethod().Name, Result.OK.ToString()));
                }
                else
                {
                    // Any Result byte other than 0, not just 1, is logged as NG.
                    LoggerIF.CDebugLog.writeInfo(String.Format("[CThirdPartyCRM] [{0}] " + "Result = {1} ", MethodBase.GetCurrentMethod().Name, Result.NG.ToString()));
                    LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] " + "Result = {1} ", MethodBase.GetCurrentMethod().Name, Result.NG.ToString()));
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] {1} ", MethodBase.GetCurrentMethod().Name, ex.Message));
            }

            return incomingCallReply;
        }

        //[MakeCall]
        private void SendMakeCallReply(Result result)
        {
            // Builds the 4-byte MakingCallReply with id 5 and the given result byte and queues it
            // through SendMessage; CheckingMakeCall calls it once per request.
            try
            {
                //Initialize
                MakingCallReply makingCallReply = new MakingCallReply();
                UInt16.TryParse(Marshal.SizeOf(makingCallReply).ToString(), out makingCallReply.length);
                makingCallReply.mid = (byte)MessageId.MakingCallReply_MSG_ID;
                makingCallReply.Result = (byte)result;

                //Convert structure to array of bytes
                byte[] buffer = StructureTobyteArray(makingCallReply);

                LoggerIF.CDebugLog.writeInfo(String.Format("[CThirdPartyCRM] [{0}] " + "Result = {1} ", MethodBase.GetCurrentMethod().Name, result.ToString()));

                //Sending Make Call Reply
                SendMessage(buffer, 0, buffer.Length);
            }
            catch(Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] {1} ", MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Unpacks a MakingCallRequest from the first 102 bytes of the message and logs the decoded
        /// number and name. The struct is returned even when its length is wrong, because
        /// CheckingMakeCall makes the accept decision. If an exception occurs before the struct is
        /// read, it stays all zero, so its length of 0 leads CheckingMakeCall to reply NG.
        /// </summary>
        private MakingCallRequest ReceiveMakeCallRequest(byte[] buffer)
        {
            MakingCallRequest makingCallRequest = new MakingCallRequest();

            try
            {
                //Convert array of bytes into structure
                int _structSize = Marshal.SizeOf(makingCallRequest);
                IntPtr i = Marshal.AllocHGlobal(_structSize);
                Marshal.Copy(buffer, 0, i, _structSize);
                makingCallRequest = (MakingCallRequest)Marshal.PtrToStructure(i, typeof(MakingCallRequest));
                Marshal.FreeHGlobal(i);

                //Convert to array of byte and then convert it to destination number
                byte[] _outgoingNumber = new byte[Marshal.SizeOf(makingCallRequest.OutgoingNumber)];
                _outgoingNumber = StructureTobyteArray(makingCallRequest.OutgoingNumber);
                Decoder decoder = Encoding.ASCII.GetDecoder();
                // A new decoder is taken for each field, ASCII for the number and Unicode for the
                // name, so no decoding state carries over from one field to the other.
                String _destinationNumber = StringFromByteArray(_outgoingNumber, 0, Marshal.SizeOf(makingCallRequest.OutgoingNumber), decoder);

                //Convert to array of byte and then convert it to display name of remote party
                byte[] _outgoingName = new byte[Marshal.SizeOf(makingCallRequest.OutgoingName)];
                _outgoingName = StructureTobyteArray(makingCallRequest.OutgoingName);
                decoder = Encoding.Unicode.GetDecoder();
                String _remotePartyDisplayName = StringFromByteArray(_outgoingName, 0, Marshal.SizeOf(makingCallRequest.OutgoingName), decoder);

                //Convert to int
                int iCheck = 0;
                int.TryParse(makingCallRequest.length.ToString(), out iCheck);

                //Debug about length
                if (!iCheck.Equals(_structSize))
                {
                    LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] " + "Incorrect length of receiving bytes {1} ", MethodBase.GetCurrentMethod().Name, iCheck.ToString()));
                }

                LoggerIF.CDebugLog.writeInfo(String.Format("[CThirdPartyCRM] [{0}] " + "OutgoingNumber = {1} ", MethodBase.GetCurrentMethod().Name, _destinationNumber));
                LoggerIF.CDebugLog.writeInfo(String.Format("[CThirdPartyCRM] [{0}] " + "OutgoingName = {1} ", MethodBase.GetCurrentMethod().Name, _remotePartyDisplayName));
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] {1} ", MethodBase.GetCurrentMethod().Name, ex.Message));
            }

            return makingCallRequest;
        }

        //[Send_Receive]
        private void SendMessage(Byte[] buffer, int offset, int size)
        {
            // Logs the bytes as hex, then starts an asynchronous write if the client exists, is
            // connected and its stream can write; otherwise the message is dropped without an
            // error. WriteCallback completes the write.
            try
            {
                StringBuilder sb = new StringBuilder();
                // Example: on a little-endian machine the 4-byte OK reply logs as 04000500 (length
                // 4, id 5, result 0).
                foreach (byte b in buffer)
                {
                    sb.Append(b.ToString("X2"));
                }

                LoggerIF.CDebugLog.writeInfo(String.Format("[CThirdPartyCRM] [{0}] {1} ", MethodBase.GetCurrentMethod().Name, sb.ToString()));
                sb = null;

                if (tcpClient != null)
                {
                    if (tcpClient.Connected)
                    {
                        NetworkStream nStream = tcpClient.GetStream();
                        if (nStream.CanWrite)
                        {
                            nStream.BeginWrite(buffer, offset, size, new AsyncCallback(WriteCallback), nStream);
                        }
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] {1} ", MethodBase.GetCurrentMethod().Name, ex.Message));
                this.Dispose();

                ErrorMessage errorMessageToSend = new ErrorMessage();
                errorMessageToSend.strMessage = CConstant.GetInstance.MBX_ILINKCONNLOST;
                errorMessageToSend.iButtonType = CMessageBox.buttontype.OKOnly;
                errorMessageToSend.strTitle = CConstant.GetInstance.CA_APPNAME;
                errorMessageToSend.dialogIcon = CMessageBox.iconType.Error;
                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, errorMessageToSend);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] {1} ", MethodBase.GetCurrentMethod().Name, ex.Message));
                this.Dispose();
                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, new object[] { null });
                }
            }
        }

        /// <summary>
        /// Logs the whole 256-byte message as hex, zero padding included, then dispatches on the id
        /// byte at index 2. Only a MakingCallRequest leads to further action; the two replies are
        /// decoded for logging only.
        /// </summary>
        [EnvironmentPermissionAttribute(SecurityAction.Demand, Unrestricted = true)]
        private void ProcessIncomingMessage(byte[] buffer)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in buffer)
            {
                sb.Append(b.ToString("X2"));
            }

            LoggerIF.CDebugLog.writeInfo(String.Format("[CThirdPartyCRM] [{0}] {1} ", MethodBase.GetCurrentMethod().Name, sb.ToString()));
            sb = null;

            //Process received bytes     
            switch (buffer[2])
            {
                case (byte)MessageId.VersionInfoReply_MSG_ID:
                    VersionInfoReply versionInfoReply = ReceiveVersionInfoReply(buffer);
                    break;

                case (byte)MessageId.IncomingCallReply_MSG_ID:
                    IncomingCallReply incomingCallReply = ReceiveIncomingCallReply(buffer);
                    break;

                // A request from the CRM is decoded and then checked, and CheckingMakeCall sends
                // the OK or NG reply itself.
                case (byte)MessageId.MakingCallRequest_MSG_ID:
                    MakingCallRequest makingCallRequest = ReceiveMakeCallRequest(buffer);
                    CheckingMakeCall(makingCallRequest);
                    break;

                // Ids 0, 2 and 5 are ones this side sends, so receiving one of them is only
                // logged, the same as any unknown id.
                default:
                    LoggerIF.CErrorLog.writeError(String.Format("[CThirdPartyCRM] [{0}] " + "Invalid message id.", MethodBase.GetCurrentMethod().Name));
                    break;
            }
        }

        //[Convert_structure_to_Byte/Byte_to_string]
        internal byte[] StructureTobyteArray(object obj)
        {
            // Takes a boxed struct, lays it out in unmanaged memory with Marshal.StructureToPtr
            // and copies those bytes out; a null argument gives an empty array.
            if (obj == null) return new byte[0];
            // The size is the declared explicit-layout size, for example 102 for
            // IncomingCallRequest, not a sum over the fields.
            int i = Marshal.SizeOf(obj);
            Byte[] buffer = new Byte[i];
            IntPtr iP = Marshal.AllocHGlobal(i);
            // Passing false skips freeing old contents of the new allocation, which holds nothing
            // to free.
            Marshal.StructureToPtr(obj, iP, false);
            Marshal.Copy(iP, buffer, 0, i);
            Marshal.FreeHGlobal(iP);
            return buffer;
        }

        /// <summary>
        /// Decodes len bytes from offset with the given decoder and returns the characters before
        /// the first NUL, or all of them when there is none. For example, the ASCII bytes 0x31 0x32
        /// 0x33 0x00 0x39 give "123". A zero length, an empty array or a null decoder gives an
        /// empty string.
        /// </summary>
        internal String StringFromByteArray(byte[] arr, int offset, int len, Decoder dec)
        {
            if (len == 0 || arr.Length == 0)
                return String.Empty;
            if (dec == null)
                return String.Empty;

            // The capacity is only a starting size, counted in bytes; the result never holds more
            // characters than the decoder returns.
            StringBuilder tStr = new StringBuilder(len);

            // GetCharCount sizes the array for exactly this range: 66 UTF-16 bytes give 33
            // characters, and 33 ASCII bytes give 33.
            int i = dec.GetCharCount(arr, offset, len);
            char[] chars = new char[i];

            dec.GetChars(arr, offset, len, chars, 0);

            char c;
            for (int j = 0; j < i; j++)
            {
                c = chars[j];
                // The first NUL ends the string even if non-zero characters follow it, so the
                // padding and anything after it are dropped.
                if (c != '\0')
                    tStr.Append(c);
                else
                    return tStr.ToString();
            }
            return tStr.ToString();
        }

        #endregion

    }
}
