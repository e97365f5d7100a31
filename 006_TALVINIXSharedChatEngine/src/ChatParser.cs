/*
 * Converts chat messages to and from an encrypted wire format. DecodeData decrypts the received
 * bytes into a UTF-16 string and reads a fixed eight-character header: a five-digit extension,
 * then a three-digit packet type. It then passes the rest to a per-type parser, which fills a
 * ChatMessage. EncodeData goes the other way: a per-type generator builds the string and it is
 * then encrypted. Bad input ends as ChatPacketType.NotValidFormat instead of an exception, except
 * for the exception types IsCriticalExp picks out. Outgoing headers use the extension and port
 * stored on the ChatParser instance, so ExtensionNumber and PortNumber should be set before
 * encoding.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace TALVINIX.Shared.ChatEngine
{
    /// <summary>
    /// <para>
    /// Represent a base member type for all the chat packet types.
    /// </para></summary>
    internal abstract class ChatPacket
	{
    /// <summary>
    /// Gets or sets the packet type.
    /// </summary>
    /// <value>
    /// The packet type.
    /// </value>
		public abstract ChatPacketType PacketType
		{
			// Implementations decide whether an assigned value is kept; NotValidPacket discards
			// every assignment, ValidPacket stores it.
			get; set;
		}

    /// <summary>
    /// Gets or sets the data for holding the response.
    /// </summary>
    /// <value>
    /// The data for holding the response.
    /// </value>
		public abstract string Data
		{
			get; set;
		}

    /// <summary>
    /// Gets or sets the port number.
    /// </summary>
    /// <value>
    /// The port number.
    /// </value>
		public abstract int PortNumber
		{
			get; set;
		}
	}

    /// <summary>
    /// <para>
    /// Represents a not valid packet.
    /// </para>
    /// </summary>
    /// <seealso cref="TALVINIX.Shared.ChatEngine.ChatPacket" />
    internal class NotValidPacket : ChatPacket
	{
    /// <summary>
    /// Gets or sets the packet type.
    /// </summary>
    /// <value>
    /// The packet type.
    /// </value>
		public override ChatPacketType PacketType 
		{
			// The getter returns NotValidFormat regardless of any earlier assignment, so a
			// NotValidPacket always reports itself as invalid.
			get 
			{
				return ChatPacketType.NotValidFormat;
			}
			// Empty setter: assignments made through a ChatPacket reference to this type have no
			// effect.
			set 
			{
			}
		}

    /// <summary>
    /// Gets or sets the data for holding the response.
    /// </summary>
    /// <value>
    /// The data for holding the response.
    /// </value>
		public override string Data 
		{
			get 
			{
				// Fixed text returned in place of any assigned data.
				return "Not Valid Data";
			}
			set 
			{
			}
		}

    /// <summary>
    /// Gets or sets the port number.
    /// </summary>
    /// <value>
    /// The port number.
    /// </value>
		public override int PortNumber 
		{
			get 
			{
				// A fixed -1 port; the setter below ignores assignments.
				return -1;
			}
			set 
			{
			}
		}
	}

    /// <summary>
    /// Represents a valid packet.
    /// </summary>
    /// <seealso cref="TALVINIX.Shared.ChatEngine.ChatPacket" />
    internal class ValidPacket : ChatPacket
	{
        /// <summary>
        /// Backing field that starts as NotValidFormat until a caller sets PacketType.
        /// </summary>
        private ChatPacketType mPacketType;
        private string mData;
        private int mPortNumber;

    /// <summary>
    /// Initializes a new instance of the <see cref="ValidPacket"/> class.
    /// </summary>
        public ValidPacket()
		{
			// These defaults match NotValidPacket's type and port, so an unfilled ValidPacket
			// reads as invalid with port -1; Data starts as an empty string rather than fixed
			// text.
			mPacketType = ChatPacketType.NotValidFormat;
			mData = "";
			mPortNumber = -1;
		}

    /// <summary>
    /// Gets or sets the packet type.
    /// </summary>
    /// <value>
    /// The packet type.
    /// </value>
		public override ChatPacketType PacketType
		{
			get
			{
				return mPacketType;
			}
			set 
			{
				mPacketType = value;
			}
		}

    /// <summary>
    /// Gets or sets the data for holding the response.
    /// </summary>
    /// <value>
    /// The data for holding the response.
    /// </value>
		public override string Data
		{
			get
			{
				return mData;
			}
			set 
			{
				mData = value;
			}
		}

    /// <summary>
    /// Gets or sets the port number.
    /// </summary>
    /// <value>
    /// The port number.
    /// </value>
		public override int PortNumber
		{
			get
			{
				return mPortNumber;
			}
			set 
			{
				mPortNumber = value;
			}
		}
	}
	
    /// <summary>Class for c h at  p a r s e r.</summary>
    internal class ChatParser
	{
        /// <summary>Specifies the MI n_ PAC k e t_ leng th for ChatParser.</summary>
		private const int MIN_PACKET_LENGTH = 16;
        /// <summary>Specifies the HEADE r_ leng th for ChatParser.</summary>
        private const int HEADER_LENGTH = 8;
        /// <summary>Specifies the FUL l_ ke y_1 for ChatParser.</summary>
        private const string FULL_KEY_1 = "KEY1_PLACEHOLDER";
        /// <summary>Specifies the FUL l_ ke y_2 for ChatParser.</summary>
        private const string FULL_KEY_2 = "KEY2_PLACEHOLDER";
		//To parse the incoming connection request data
        /// <summary>Specifies the MI n_ REQUES t_ leng th for ChatParser.</summary>
        private const int MIN_REQUEST_LENGTH = 13;
        /// <summary>Specifies the CHA t_ VERSIO n_1 for ChatParser.</summary>
		private const double CHAT_VERSION_1 = 1.0;
        /// <summary>Specifies the CHA t_ VERSIO n_2 for ChatParser.</summary>
        private const double CHAT_VERSION_2 = 2.0;

        /// <summary>Specifies the EX t_ POSITION for ChatParser.</summary>
        private const int EXT_POSITION = 0;
        /// <summary>Specifies the EX t_ LENGTH for ChatParser.</summary>
        private const int EXT_LENGTH = 5;
        /// <summary>Specifies the MSGTYP e_ POSITION for ChatParser.</summary>
        private const int MSGTYPE_POSITION = 5;
        /// <summary>Specifies the MSGTYP e_ LENGTH for ChatParser.</summary>
        private const int MSGTYPE_LENGTH = 3;
        /// <summary>Specifies the PORTNUMBE r_ POSITION for ChatParser.</summary>
        private const int PORTNUMBER_POSITION = 8;
        /// <summary>Specifies the PORTNUMBE r_ LENGTH for ChatParser.</summary>
        private const int PORTNUMBER_LENGTH = 6;
        /// <summary>Specifies the MAXPOR t_ LENGTH for ChatParser.</summary>
        private const int MAXPORT_LENGTH = 5;
        /// <summary>Specifies the VERSIO n_ POSITION for ChatParser.</summary>
        private const int VERSION_POSITION = 14;
        /// <summary>Specifies the VERSIO n_ LENGTH for ChatParser.</summary>
        private const int VERSION_LENGTH = 3;
        /// <summary>Specifies the VERSIO n2_ MI n_ leng th for ChatParser.</summary>
        private const int VERSION2_MIN_LENGTH = VERSION_POSITION;

        /// <summary>Specifies the OTHE r_ PB x_ POSITION for ChatParser.</summary>
		private const int OTHER_PBX_POSITION = VERSION_POSITION + VERSION_LENGTH;		
        /// <summary>Specifies the OHTE r_ PB x_ LENGTH for ChatParser.</summary>
        private const int OHTER_PBX_LENGTH = 1;
        /// <summary>Specifies the EX t_ SIZ e_ POSITION for ChatParser.</summary>
        private const int EXT_SIZE_POSITION = OTHER_PBX_POSITION + OHTER_PBX_LENGTH;
        /// <summary>Specifies the EX t_ SIZ e_ LENGTH for ChatParser.</summary>
        private const int EXT_SIZE_LENGTH = 2;

        /// <summary>Specifies the EX t_ NAM e_ POSITION for ChatParser.</summary>
        private const int EXT_NAME_POSITION = EXT_SIZE_POSITION + EXT_SIZE_LENGTH;
        /// <summary>Specifies the EX t_ NAM e_ LENGTH for ChatParser.</summary>
        private const int EXT_NAME_LENGTH = 20;

        /// <summary>Specifies the SERVERI p_ SIZ e_ LENGTH for ChatParser.</summary>
        private const int SERVERIP_SIZE_LENGTH = 2;
        /// <summary>Specifies the SERVERI p_ LENGTH for ChatParser.</summary>
        private const int SERVERIP_LENGTH = 15;
        /// <summary>Specifies the SERVERI p_ MI n_ leng th for ChatParser.</summary>
        private const int SERVERIP_MIN_LENGTH = 7;
        //For Text chat packet type

        /// <summary>Specifies the TEX t_ POSITION for ChatParser.</summary>
        private const int TEXT_POSITION = 8;
        /// <summary>Specifies the TEX t_ MAXLENGTH for ChatParser.</summary>
        private const int TEXT_MAXLENGTH = 255;
        //To parse the delimited transaction id

        /// <summary>Specifies the TRANSACTIO n_ I d_ POSITON for ChatParser.</summary>
        private const int TRANSACTION_ID_POSITON = 8;
        /// <summary>Specifies the TRANSACTIO n_ I d_ LENGTH for ChatParser.</summary>
        private const int TRANSACTION_ID_LENGTH = 4;
        /// <summary>Specifies the TEX t_ LENGT h_ POSITION for ChatParser.</summary>
        private const int TEXT_LENGTH_POSITION = 12;
        /// <summary>Specifies the TEX t_ LENGT h_ SIZE for ChatParser.</summary>
        private const int TEXT_LENGTH_SIZE = 3;

        /// <summary>Specifies the TEX t_ V 2_ POSITION for ChatParser.</summary>
        private const int TEXT_V2_POSITION = 15;
        /// <summary>Specifies the TEX t_ V 2_ MI n_ SIZE for ChatParser.</summary>
        private const int TEXT_V2_MIN_SIZE = 15;

        /// <summary>Specifies the RESPONS e_ POSITION for ChatParser.</summary>
        private const int RESPONSE_POSITION = 8;
        /// <summary>Specifies the RESPONS e_ LENGTH for ChatParser.</summary>
        private const int RESPONSE_LENGTH = 1;
        /// <summary>Specifies the PBXACCES s_ LENGTH for ChatParser.</summary>
        private const int PBXACCESS_LENGTH = 1;

        /// <summary>Specifies the CONFERENCEPOR t_ LENGTH for ChatParser.</summary>
        private const int CONFERENCEPORT_LENGTH = 5;

        /// <summary>The m string builder</summary>
		StringBuilder mStringBuilder;
        /// <summary>The m own extension number</summary>
		int mOwnExtensionNumber;
        /// <summary>The m port number</summary>
		int mPortNumber;

        /// <summary>The m culture information</summary>
		private CultureInfo mCultureInfo = new CultureInfo("en-US", true);
        /// <summary>The m logging instance</summary>
		private ILogging mLoggingInstance;

    /// <summary>
    /// Gets or sets the port number.
    /// </summary>
    /// <value>
    /// The port number.
    /// </value>
		public int PortNumber
		{
			// Local port written into outgoing connection requests and conference port requests;
			// decoding never changes it.
			get{return mPortNumber;}
			set{mPortNumber = value;}
		}

    /// <summary>
    /// Gets or sets the extension number.
    /// </summary>
    /// <value>
    /// The extension number.
    /// </value>
		public string ExtensionNumber
		{
			// The getter returns the parsed integer, so leading zeros are lost: setting "00123"
			// reads back as "123". Five-digit padding is applied again only when packets are
			// generated.
			get{return mOwnExtensionNumber.ToString();}
			// Int32.Parse throws on null, non-numeric or out-of-range text, and the previous
			// extension then stays in place.
			set{mOwnExtensionNumber = Int32.Parse(value);}
		}
		
    /// <summary>
    /// Sets the logging instance.
    /// </summary>
    /// <value>
    /// The logging instance.
    /// </value>
		public ILogging LoggingInstance
		{
			// Optional. Every logging call in this class checks for null first, so a parser
			// without a logger runs without logging.
			set{mLoggingInstance = value;}
		}
        /// <summary>Initializes a new instance of the <see cref="ChatParser"/> class.</summary>
		public ChatParser()
		{
            
            //Constructor logic. Create the object for the utility class.
			mStringBuilder = new StringBuilder();
		}

        /// <summary>Decodes the data.</summary>
        ///
        /// <param name="inData">          The in data.</param>
        /// <param name="inDataLength">    Length of the in data.</param>
        ///
        /// <returns>  A ChatMessage.</returns>
		public ChatMessage DecodeData(byte[] inData,int inDataLength)
		{
			// Decoding pipeline: check the byte count, decrypt, then parse the header and the body
			// for the packet type.
			if (mLoggingInstance != null)   
			{
				mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatParser::DecodeData Start");
			}
			// The result starts as NotValidFormat. It keeps that type when the input is under 16
			// bytes, or when decryption fails or returns an empty string, so callers always get a
			// message object back and check mType.
			ChatMessage chatPacket= new ChatMessage();
			chatPacket.mType = ChatPacketType.NotValidFormat;

			// Only the raw byte count is checked here; each parser checks string lengths itself,
			// and the catch in ParseIncomingData absorbs what they miss.
			if ( inData.Length >= MIN_PACKET_LENGTH )
			{
				// Returns string.Empty on any non-critical decryption failure, and that skips
				// parsing.
				string strMessage = DecryptIncomingMessage(inData);
				if (strMessage != string.Empty)
				{
					// Passed by ref so the parsers can fill fields and reset mType on the same
					// message that is returned.
					ParseIncomingData(ref chatPacket, strMessage);
				}
			}
			if (mLoggingInstance != null) 
			{
				mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatParser::DecodeData End");
			}
			return chatPacket;
		}
		
    /// <summary>Encode data.</summary>
    ///
    /// <param name="inMessage">   The in message.</param>
    ///
    /// <returns>  A byte[].</returns>
		public byte[] EncodeData(ChatMessage inMessage)
		{
			// GenerateFromCommand returns string.Empty for types it has no generator for, such as
			// NotValidFormat. EncodeData then returns null, as it also does when encryption fails.
			string strMessage = GenerateFromCommand(inMessage);
			byte[] outData = null;
 
			if (strMessage != string.Empty)
			{
				outData = EncryptOutgoingMessage(strMessage);
			}
			
			return outData;
		}

    /// <summary>Parse incoming data.</summary>
    ///
    /// <param name="inChatMessage">   [in,out] Message describing the in chat.</param>
    /// <param name="inMessage">       Message describing the in.</param>
		private void ParseIncomingData(ref ChatMessage inChatMessage, string inMessage)
		{
			if (mLoggingInstance != null)   
			{
				mLoggingInstance.Logging(LogLevel.DEBUG,"[ChatEngine] F:ChatParser::ParseIncomingData Message-" + inMessage);
			}

			//cause next statement fails when we catch exception
			inChatMessage.mType = ChatPacketType.NotValidFormat;
			
			try
			{
				// Characters 0–4 hold the sender's extension. Leading zeros are trimmed, so
				// "00123" becomes "123" and an all-zero field becomes an empty string.
				inChatMessage.mExtensionNumber = inMessage.Substring(EXT_POSITION, EXT_LENGTH);
				inChatMessage.mExtensionNumber = inChatMessage.mExtensionNumber.TrimStart(new char[] {'0'});
				// Characters 5–7 hold the packet type. Non-digits make Int32.Parse throw, and the
				// catch below turns that into NotValidFormat. The cast accepts any integer, and a
				// number with no matching case passes through ProcessChatPacketType untouched
				// while keeping that value as mType.
				int messageType = Int32.Parse(inMessage.Substring(MSGTYPE_POSITION, MSGTYPE_LENGTH));
				inChatMessage.mType = (ChatPacketType)messageType;

				if (mLoggingInstance != null)
				{
					mLoggingInstance.Logging(LogLevel.DEBUG,"[ChatEngine] F:ChatParser::ParseIncomingData MessageType-" + messageType);
				}

				// The header is parsed at this point; the body parser may still reset mType to
				// NotValidFormat.
				ProcessChatPacketType(ref inChatMessage, inMessage);
			}
			catch(Exception exception)
			{
				if (mLoggingInstance != null)   
				{
					mLoggingInstance.Logging(LogLevel.WARN,"[ChatEngine] F:ChatParser::ParseIncomingData M:Exception -" + exception.Message);
				}
				// Lands here on header failures and on exceptions the type parsers do not catch
				// themselves, such as a Substring past the end in ParsePBXAccessCodeReply.
				inChatMessage.mType = ChatPacketType.NotValidFormat;
				// Critical runtime failures are rethrown after logging; everything else is
				// absorbed.
				if (IsCriticalExp(exception))
				{
					throw;
				}
			}
		}

    /// <summary>Process the chat packet type.</summary>
    ///
    /// <param name="inChatMessage">   [in,out] Message describing the in chat.</param>
    /// <param name="inMessage">       Message describing the in.</param>
		private void ProcessChatPacketType(ref ChatMessage inChatMessage, string inMessage)
		{
			// Sets mResponseNeeded for each known type and calls its body parser. NotValidFormat
			// and undefined type numbers leave mResponseNeeded as it already was.
			switch(inChatMessage.mType)
			{
				case ChatPacketType.NotValidFormat: 
					break;
				case ChatPacketType.ConnectionRequest:
					inChatMessage.mResponseNeeded = false;
					ParseConnectionRequest(ref inChatMessage, inMessage);
					break;

				case ChatPacketType.ConectionOk:
				case ChatPacketType.ExistMaxChatSession:
				case ChatPacketType.NotSupportedOtherServerChat:
					inChatMessage.mResponseNeeded = false;
					ParseConnectionReply(ref inChatMessage, inMessage);
					break;

				case ChatPacketType.Text:
					inChatMessage.mResponseNeeded = true;
					ParseText(ref inChatMessage, inMessage);
					break;

				case ChatPacketType.Text_V2:
					inChatMessage.mResponseNeeded = true;
					ParseText_V2(ref inChatMessage, inMessage);
					break;

				case ChatPacketType.CloseConnection:
					// For CloseConnection, a response is requested only when the transaction ID
					// was parsed.
					inChatMessage.mResponseNeeded = ParseTransactionID(ref inChatMessage, inMessage);
					break;

				case ChatPacketType.Acknowledgement:
					inChatMessage.mResponseNeeded = false;
					// The return value is ignored, so an Acknowledgement never requests a
					// response, even when its ID parses.
					ParseTransactionID(ref inChatMessage, inMessage);
					break;

				case ChatPacketType.ReplyForPBXAccessCode:
					inChatMessage.mResponseNeeded = false;
					ParsePBXAccessCodeReply(ref inChatMessage, inMessage);
					break;

				case ChatPacketType.Logout:
				case ChatPacketType.UnknownError:
				case ChatPacketType.ConnectionNotInitialize:
				case ChatPacketType.TypingMessage:
				case ChatPacketType.TypingMessageClear:
				case ChatPacketType.ChatControllerShutDown:
				case ChatPacketType.RequestForPBXAccessCode:
					// These types carry nothing after the header, so only the flag is set.
					inChatMessage.mResponseNeeded = false;
					break;

				case ChatPacketType.ConferencePortRequest:
					inChatMessage.mResponseNeeded = false;
					ParseConferencePortRequest(ref inChatMessage, inMessage);
					break;

				case ChatPacketType.ConferencePortResponse:
					inChatMessage.mResponseNeeded = false;
					ParseConferencePortResponse(ref inChatMessage, inMessage);
					break;
			}
		}

    /// <summary>Parse connection request.</summary>
    ///
    /// <param name="inChatMessage">   [in,out] Message describing the in chat.</param>
    /// <param name="inMessage">       Message describing the in.</param>
		private void ParseConnectionRequest(ref ChatMessage inChatMessage, string inMessage)
		{
			try
			{
				if (mLoggingInstance != null)
				{
					mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatParser::ParseConnectionRequest M:Enter");
				}
				
				// Reset first: only branches that reach a complete request set ConnectionRequest
				// again, so any early exit or failed check leaves the message invalid.
				inChatMessage.mType = ChatPacketType.NotValidFormat;
				int inMessageLength = inMessage.Length;
				if (inMessageLength >= MIN_REQUEST_LENGTH)
				{
					// After the header comes the local port in any number of digits, a comma, then
					// a three-character version. Splitting on ',' and dropping the first 8
					// characters of the first piece isolates the port. For "00123TTT5000,2.00"
					// (TTT being the type digits), portNoString is "5000".
					string[] messages = inMessage.Split(',');
				
					string portNoString = messages[0];
					portNoString = portNoString.Remove(0, 8);
									
					inChatMessage.mPortNumber = Int32.Parse(portNoString);
					
					int subLength = portNoString.Length;
					// In that example processLength = 8 + 4 + 1 = 13, the index just past the
					// comma where the version starts.
					int processLength = PORTNUMBER_POSITION + subLength + 1;
					string versionString = inMessage.Substring(processLength, VERSION_LENGTH);
					
					// Parsed with the en-US culture so "2.0" reads as 2.0 whatever the machine's
					// decimal separator is.
					double versionNumber = Double.Parse(versionString, NumberStyles.Number, mCultureInfo);

					if (mLoggingInstance != null)   
					{
						mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatParser::ParseConnectionRequest M:Version-" + versionNumber);
					}
					
					inChatMessage.mVersion = versionNumber;
					
					// A version of exactly 1.0 completes the request with no other-PBX data.
					// Versions between 1.0 and 2.0, such as 1.5, match neither branch and stay
					// NotValidFormat.
					if(versionNumber == CHAT_VERSION_1)
					{
						inChatMessage.mType = ChatPacketType.ConnectionRequest;
						inChatMessage.mOtherPBX = false;
					}
					else if(versionNumber >= CHAT_VERSION_2 && inMessageLength >= VERSION2_MIN_LENGTH)
					{
						// Move past the version to the one-digit other-PBX flag, at index 16 in
						// the example. Any digit other than 1 means false; a non-digit throws and
						// is caught below.
						processLength += VERSION_LENGTH;

						versionString = inMessage.Substring(processLength, 1);
						int otherPBXValue = Int32.Parse(versionString);
						bool otherPBX = false;
						if(otherPBXValue == 1)
							otherPBX = true;
						inChatMessage.mOtherPBX = otherPBX;

						// With the flag set, four more fields follow: a two-digit name length, the
						// name, a two-digit IP length and the IP, then an optional five-digit
						// port. Each field is read only after a length check against what remains.
						if(otherPBX)
						{
							processLength += OHTER_PBX_LENGTH;
							// minLength is the index just past the two-digit name length, where
							// the name itself begins.
							int minLength =processLength+EXT_SIZE_LENGTH;

							if (inMessageLength >= minLength)
							{
								versionString = inMessage.Substring(processLength, EXT_SIZE_LENGTH);
								int extSize = Int32.Parse(versionString);

								if (inMessageLength >= (minLength + extSize))
								{
									inChatMessage.mExtensionName = inMessage.Substring(minLength, extSize);
									int curPosition = minLength+extSize;
									// When fewer than two characters remain at curPosition, the
									// Substring below throws ArgumentOutOfRangeException and the
									// outer catch marks the message NotValidFormat.
									if (inMessageLength >= curPosition)
									{
										versionString = inMessage.Substring(curPosition, SERVERIP_SIZE_LENGTH);
										int serverIPSize = Int32.Parse(versionString);

										// The stated IP length must be between 7 and 15
										// characters; outside that range the message stays
										// NotValidFormat.
										if(serverIPSize>=SERVERIP_MIN_LENGTH && serverIPSize <=SERVERIP_LENGTH)
										{
											int startPosition = curPosition + SERVERIP_SIZE_LENGTH;
											if(inMessage.Length >= (startPosition+serverIPSize))
											{
												versionString = inMessage.Substring(startPosition, serverIPSize);
												// Validate ServerIP Address
												try
												{
													// IPAddress.Parse throws FormatException on invalid
													// text. The inner catch logs it and leaves mType as
													// NotValidFormat, so only a parseable address
													// completes an other-PBX request.
													IPAddress.Parse(versionString);
													inChatMessage.mServerIPAddress = versionString;
													inChatMessage.mType = ChatPacketType.ConnectionRequest;
												}
												catch (Exception excep)
												{
													if (mLoggingInstance != null)
													{
														mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseConnectionRequest M:Invalid ServerIP Address -" + excep.Message);
													}
												}
											}

											// The server port after the IP is optional. It is read
											// only when all five characters are present, and
											// TryParse leaves 0 in mServerPortNo when they are not
											// all digits.
											int processLen = startPosition + serverIPSize;
											if(inMessage.Length>=(processLen+MAXPORT_LENGTH))
											{
												versionString = inMessage.Substring(processLen, MAXPORT_LENGTH);
												Int32.TryParse(versionString, out inChatMessage.mServerPortNo);
											}
										}
									}
								}
							}
						}
						else
						{
							// A version 2 request with the flag off needs nothing after the flag.
							inChatMessage.mType = ChatPacketType.ConnectionRequest;
						}
					}
				}

			}
			catch(FormatException formatExcep)
			{
				if (mLoggingInstance != null)   
				{
					mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseConnectionRequest M:FormatException -" + formatExcep.Message);
				}
				inChatMessage.mType = ChatPacketType.NotValidFormat;
			}
			catch(OverflowException overflowExcep)
			{
				if (mLoggingInstance != null)   
				{
					mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseConnectionRequest M:OverflowException -" + overflowExcep.Message);
				}
				inChatMessage.mType = ChatPacketType.NotValidFormat;
			}
			catch(ArgumentOutOfRangeException argExcep)
			{
				if (mLoggingInstance != null)
				{
					mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseConnectionRequest M:ArgumentOutOfRangeException -" + argExcep.Message);
				}
				inChatMessage.mType = ChatPacketType.NotValidFormat;
			}
		}

    /// <summary>Parse connection reply.</summary>
    ///
    /// <param name="inChatMessage">   [in,out] Message describing the in chat.</param>
    /// <param name="inMessage">       Message describing the in.</param>
		private void ParseConnectionReply(ref ChatMessage inChatMessage, string inMessage)
		{
			// Defaults kept when the reply has no version 2 data: version 1.0 and port -1. mType
			// is not changed on success and keeps the reply type set by ParseIncomingData.
			inChatMessage.mVersion = 1.0;
			inChatMessage.mPortNumber = -1;
			try
			{
				// The version sits at index 8. For 2.0 or later, the port is everything after the
				// version, read only when at least five characters follow it.
				if(inMessage.Length >= (HEADER_LENGTH+VERSION_LENGTH))
				{
					string strVersion = inMessage.Substring(HEADER_LENGTH, VERSION_LENGTH);
					double versionNumber =Double.Parse(strVersion, NumberStyles.Number, mCultureInfo);

					if (versionNumber >= CHAT_VERSION_2)
					{
						inChatMessage.mVersion = versionNumber;
						int processLength=HEADER_LENGTH+VERSION_LENGTH;
						if(inMessage.Length>=(processLength+MAXPORT_LENGTH))
						{
							int length = inMessage.Length - processLength;
							strVersion = inMessage.Substring(processLength, length);
							// Any non-digit in the remaining text throws FormatException and marks
							// the reply NotValidFormat.
							inChatMessage.mPortNumber = Int32.Parse(strVersion);
						}
					}
				}
			}
			catch(FormatException formatExcep)
			{
				if (mLoggingInstance != null)   
				{
					mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseConnectionReply M:FormatException -" + formatExcep.Message);
				}
				inChatMessage.mType = ChatPacketType.NotValidFormat;
			}
			catch(OverflowException overflowExcep)
			{
				if (mLoggingInstance != null)   
				{
					mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseConnectionReply M:OverflowException -" + overflowExcep.Message);
				}
				inChatMessage.mType = ChatPacketType.NotValidFormat;
			}
		}

    /// <summary>Parse text.</summary>
    ///
    /// <param name="inChatMessage">   [in,out] Message describing the in chat.</param>
    /// <param name="inMessage">       Message describing the in.</param>
		private void ParseText(ref ChatMessage inChatMessage, string inMessage)
		{
			// get the message field size
			int trueMessSize = inMessage.Length - HEADER_LENGTH;

			try
			{
				// trueMessSize counts the characters after the eight-character header. Zero or
				// less means there is no text, and mMessage is left untouched.
				if(trueMessSize > 0)
				{
					int messSize = trueMessSize;
					// Longer text is cut to 255 characters. A 300-character packet gives
					// trueMessSize 292 and copies indices 8 to 262.
					if (trueMessSize > TEXT_MAXLENGTH)
					{
						messSize = TEXT_MAXLENGTH;
					}
					inChatMessage.mMessage = inMessage.Substring(TEXT_POSITION,messSize);
				}
			}
			catch(Exception exception)
			{
				if (mLoggingInstance != null)   
				{
					mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseText M:Exception -" + exception.Message);
				}

				// Every other exception is logged and absorbed without changing mType, so a Text
				// packet stays Text even when its body could not be read.
				if (IsCriticalExp(exception))
				{
					throw;
				}
			}
		}

    /// <summary>Parse text v 2.</summary>
    ///
    /// <param name="inChatMessage">   [in,out] Message describing the in chat.</param>
    /// <param name="inMessage">       Message describing the in.</param>
		private void ParseText_V2(ref ChatMessage inChatMessage, string inMessage)
		{
			// get the message field size
			int inMessageLength = inMessage.Length;
			// Packets shorter than 15 characters cannot hold the header, the transaction ID and
			// the length field, so they are rejected outright.
			if(inMessageLength >= TEXT_V2_MIN_SIZE)
			{
				try
				{
					string tempString;
					
					// Layout: four-digit transaction ID at 8–11, three-digit text length at 12–14,
					// the text from 15, then optional port, name length and name.
					// "00123TTT0007005hello0050005alice" gives ID 7, length 5, "hello", port 500
					// and name "alice".
					tempString = inMessage.Substring(TRANSACTION_ID_POSITON,TRANSACTION_ID_LENGTH);
					inChatMessage.mTransactionID = Int32.Parse(tempString);

					tempString = inMessage.Substring(TEXT_LENGTH_POSITION,TEXT_LENGTH_SIZE);
					int lengthMsg = Int32.Parse(tempString);

					inChatMessage.mMessageLength = lengthMsg;
					// mMessageLength is capped at 255 for callers; the Substring below still uses
					// lengthMsg as parsed.
					if(lengthMsg > TEXT_MAXLENGTH)
					{
						inChatMessage.mMessageLength = TEXT_MAXLENGTH;
					}
					if(lengthMsg>0)
					{						
						inChatMessage.mMessage =  inMessage.Substring(TEXT_V2_POSITION,lengthMsg);
					}
					else
					{
						// A zero length records 0 and leaves mMessage as it was.
						inChatMessage.mMessageLength = 0;
					}
					// Trailing fields are optional, and each is read only when enough characters
					// remain. The position moves past the five port characters whether or not they
					// were read, so the name length is always expected at text end plus 5, index
					// 25 in the example.
					int currentposition = TEXT_V2_POSITION + lengthMsg;
					if (inMessageLength >= (currentposition+MAXPORT_LENGTH))
					{
						tempString = inMessage.Substring(currentposition,MAXPORT_LENGTH);
						Int32.TryParse(tempString, out inChatMessage.mServerPortNo);
					}

					currentposition +=MAXPORT_LENGTH;
					int minLength = currentposition+EXT_SIZE_LENGTH;
					if (inMessageLength >= minLength)
					{
						tempString = inMessage.Substring(currentposition, EXT_SIZE_LENGTH);
						// A non-numeric name length throws FormatException here and turns the
						// whole packet into NotValidFormat, even though the text was already read.
						int extSize = Int32.Parse(tempString);

						if (inMessageLength >= (minLength+extSize))
						{
							inChatMessage.mExtensionName = inMessage.Substring(minLength, extSize);
						}
					}
				}
				catch(FormatException formatExcep)
				{
					if (mLoggingInstance != null)   
					{
						mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseText_V2 M:FormatException -" + formatExcep.Message);
					}
					inChatMessage.mType = ChatPacketType.NotValidFormat;
				}
				catch(OverflowException overflowExcep)
				{
					if (mLoggingInstance != null)   
					{
						mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseText_V2 M:OverflowException -" + overflowExcep.Message);
					}
					inChatMessage.mType = ChatPacketType.NotValidFormat;
				}
				catch(ArgumentOutOfRangeException argExcep)
				{
					if (mLoggingInstance != null)   
					{
						mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseText_V2 M:ArgumentOutOfRangeException -" + argExcep.Message);
					}
					inChatMessage.mType = ChatPacketType.NotValidFormat;
				}
			}
			else
			{
				inChatMessage.mType = ChatPacketType.NotValidFormat;
			}
		}

    /// <summary>Parse response needed.</summary>
    ///
    /// <param name="inChatMessage">   [in,out] Message describing the in chat.</param>
    /// <param name="inMessage">       Message describing the in.</param>
		private void ParseResponseNeeded(ref ChatMessage inChatMessage, string inMessage)
		{
			// Defaults to no response. Only a '1' at index 8 turns it on, and a packet under 16
			// characters is never examined.
			inChatMessage.mResponseNeeded = false;

			if(inMessage.Length >= MIN_PACKET_LENGTH)
			{
				try
				{
					if(Int32.Parse(inMessage.Substring(RESPONSE_POSITION, RESPONSE_LENGTH)) == 1)
					{
						inChatMessage.mResponseNeeded = true;
					}
				}
				catch(FormatException formatExcep)
				{
					if (mLoggingInstance != null)   
					{
						mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseResponseNeeded M:FormatException -" + formatExcep.Message);
					}
					inChatMessage.mType = ChatPacketType.NotValidFormat;
				}
				catch(OverflowException overflowExcep)
				{
					if (mLoggingInstance != null)   
					{
						mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseResponseNeeded M:OverflowException -" + overflowExcep.Message);
					}
					inChatMessage.mType = ChatPacketType.NotValidFormat;
				}
				catch(ArgumentOutOfRangeException argExcep)
				{
					if (mLoggingInstance != null)
					{
						mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseResponseNeeded M:ArgumentOutOfRangeException -" + argExcep.Message);
					}
					inChatMessage.mType = ChatPacketType.NotValidFormat;
				}
			}
		}

    /// <summary>Parse transaction i d.</summary>
    ///
    /// <param name="inChatMessage">   [in,out] Message describing the in chat.</param>
    /// <param name="inMessage">       Message describing the in.</param>
    ///
    /// <returns>  Is response needed.</returns>
		private bool ParseTransactionID(ref ChatMessage inChatMessage, string inMessage)
		{
			bool retVal = false;

			// Needs at least 12 characters, the header plus four ID digits at 8–11. Shorter input
			// returns false and leaves mTransactionID unchanged. "00123TTT0042" gives ID 42.
			if(inMessage.Length >= TEXT_LENGTH_POSITION)
			{
				try
				{
					string strMessage;
					strMessage = inMessage.Substring(TRANSACTION_ID_POSITON, TRANSACTION_ID_LENGTH);
					inChatMessage.mTransactionID = Int32.Parse(strMessage);
					// Set only after the ID parses; CloseConnection uses this value as its
					// response flag.
					retVal = true;
				}
				catch(FormatException formatExcep)
				{
					if (mLoggingInstance != null)   
					{
						mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseTransactionID M:FormatException -" + formatExcep.Message);
					}
					inChatMessage.mType = ChatPacketType.NotValidFormat;
				}
				catch(OverflowException overflowExcep)
				{
					if (mLoggingInstance != null)   
					{
						mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseTransactionID M:OverflowException -" + overflowExcep.Message);
					}
					inChatMessage.mType = ChatPacketType.NotValidFormat;
				}
				catch(ArgumentOutOfRangeException argExcep)
				{
					if (mLoggingInstance != null)
					{
						mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseTransactionID M:ArgumentOutOfRangeException -" + argExcep.Message);
					}
					inChatMessage.mType = ChatPacketType.NotValidFormat;
				}
			}

			return retVal;
		}

    /// <summary>Parse pbx access code reply.</summary>
    ///
    /// <param name="inChatMessage">   [in,out] Message describing the in chat.</param>
    /// <param name="inMessage">       Message describing the in.</param>
		private void ParsePBXAccessCodeReply(ref ChatMessage inChatMessage, string inMessage)
		{
			// Layout: header, then one digit at index 8 giving the code length, then the code from
			// index 9.
			if (inMessage.Length >= (HEADER_LENGTH+PBXACCESS_LENGTH)) //ext+msgType+pbxlen
			{
				try
				{
					int pbxAccessCodeSize = Int32.Parse(inMessage.Substring(HEADER_LENGTH,PBXACCESS_LENGTH));
					int minLength = HEADER_LENGTH+PBXACCESS_LENGTH;//ext+msgtype+pbxlen
					// Proceeds only when the string is no longer than 9 plus the stated size;
					// otherwise the fields are left unset and mType unchanged. "00123TTT3901"
					// gives size 3 and code "901". A string shorter than stated makes the
					// Substring throw, and ParseIncomingData's catch marks it NotValidFormat.
					if(inMessage.Length <= (minLength+pbxAccessCodeSize))
					{
						inChatMessage.mMessageLength = pbxAccessCodeSize;
						// A size of 0 records length 0 and leaves mMessage untouched.
						if(pbxAccessCodeSize != 0)
						{
							inChatMessage.mMessage = inMessage.Substring(
								HEADER_LENGTH+PBXACCESS_LENGTH,pbxAccessCodeSize);
						}
					}
				}
				catch(FormatException formatExcep)
				{
					if (mLoggingInstance != null)   
					{
						mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParsePBXAccessCodeReply M:FormatException -" + formatExcep.Message);
					}
					inChatMessage.mType = ChatPacketType.NotValidFormat;
				}
				catch(OverflowException overflowExcep)
				{
					if (mLoggingInstance != null)   
					{
						mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParsePBXAccessCodeReply M:OverflowException -" + overflowExcep.Message);
					}
					inChatMessage.mType = ChatPacketType.NotValidFormat;
				}
			}
		}

    /// <summary>Parse conference port request.</summary>
    ///
    /// <param name="inChatMessage">   [in,out] Message describing the in chat.</param>
    /// <param name="inMessage">       Message describing the in.</param>
		private void ParseConferencePortRequest(ref ChatMessage inChatMessage, string inMessage)
		{
			try
			{
				if (mLoggingInstance != null)
				{
					mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatParser::ParseConferencePortRequest M:Enter");
				}
				
				// Reset first, so only a successful parse sets the type back to
				// ConferencePortRequest.
				inChatMessage.mType = ChatPacketType.NotValidFormat;
				if (inMessage.Length > 8)
				{
					string strMessage = inMessage.Substring(8);
					// Everything after index 8 must be a single integer; "00123TTT5001" gives port
					// 5001. Trailing non-digits throw FormatException and the type stays
					// NotValidFormat.
					inChatMessage.mPortNumber = Int32.Parse(strMessage);
					inChatMessage.mType = ChatPacketType.ConferencePortRequest;
				}
			}
			catch(FormatException formatExcep)
			{
				if (mLoggingInstance != null)   
				{
					mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseConferencePortRequest M:FormatException -" + formatExcep.Message);
				}
				inChatMessage.mType = ChatPacketType.NotValidFormat;
			}
			catch(OverflowException overflowExcep)
			{
				if (mLoggingInstance != null)   
				{
					mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseConferencePortRequest M:OverflowException -" + overflowExcep.Message);
				}
				inChatMessage.mType = ChatPacketType.NotValidFormat;
			}
			catch(ArgumentOutOfRangeException argExcep)
			{
				if (mLoggingInstance != null)
				{
					mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseConferencePortRequest M:ArgumentOutOfRangeException -" + argExcep.Message);
				}
				inChatMessage.mType = ChatPacketType.NotValidFormat;
			}
		}

    /// <summary>Parse conference port response.</summary>
    ///
    /// <param name="inChatMessage">   [in,out] Message describing the in chat.</param>
    /// <param name="inMessage">       Message describing the in.</param>
		private void ParseConferencePortResponse(ref ChatMessage inChatMessage, string inMessage)
		{
			// Everything after index 8 is stored as-is. A packet with nothing after the header
			// leaves mMessage unchanged, and mType keeps the response type either way.
			if (inMessage.Length > 8)
			{
				try
				{
					string strMessage = inMessage.Substring(8);
					inChatMessage.mMessage = strMessage;
				}
				catch(FormatException formatExcep)
				{
					if (mLoggingInstance != null)   
					{
						mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseConferencePortResponse M:FormatException -" + formatExcep.Message);
					}
					inChatMessage.mType = ChatPacketType.NotValidFormat;
				}
				catch(OverflowException overflowExcep)
				{
					if (mLoggingInstance != null)   
					{
						mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::ParseConferencePortResponse M:OverflowException -" + overflowExcep.Message);
					}
					inChatMessage.mType = ChatPacketType.NotValidFormat;
				}
			}
		}
		
    /// <summary>Generates the d from command.</summary>
    ///
    /// <param name="inMessage">   The in message.</param>
    ///
    /// <returns>  A string.</returns>
		private string GenerateFromCommand(ChatMessage inMessage)
		{
			// Stays empty for NotValidFormat and any type without a case, and EncodeData treats
			// that as nothing to send.
			string dataString = string.Empty;

			switch(inMessage.mType)
			{
				case ChatPacketType.ConnectionRequest:
					GenerateConnectionRequest(ref dataString, inMessage);
					break;

				case ChatPacketType.ConectionOk:
				case ChatPacketType.ExistMaxChatSession:
				case ChatPacketType.NotSupportedOtherServerChat:
					GenerateConnectionRequestReply(ref dataString, inMessage);
					break;

				case ChatPacketType.Text:
					GenerateText(ref dataString, inMessage);
					break;

				case ChatPacketType.Text_V2:
					GenerateText_V2(ref dataString, inMessage);
					break;

				case ChatPacketType.CloseConnection:
				case ChatPacketType.Acknowledgement:
					GenerateIDPacket(ref dataString, inMessage);
					break;

				case ChatPacketType.ReplyForPBXAccessCode:
					GeneratePBXAccessCodeReply(ref dataString, inMessage);
					break;

				case ChatPacketType.Logout:
				case ChatPacketType.UnknownError:
				case ChatPacketType.ConnectionNotInitialize:
				case ChatPacketType.TypingMessage:
				case ChatPacketType.TypingMessageClear:
				case ChatPacketType.ChatControllerShutDown:
				case ChatPacketType.RequestForPBXAccessCode:
					GenerateGeneralPacket(ref dataString, inMessage);
					break;

				case ChatPacketType.ConferencePortRequest:
					GenerateConferencePortRequest(ref dataString, inMessage);
					break;

				case ChatPacketType.ConferencePortResponse:
					GenerateConferencePortResponse(ref dataString, inMessage);
					break;
			}

			return dataString;
		}

    /// <summary>Generates the connection request.</summary>
    ///
    /// <param name="inResult">    [in,out] The in result.</param>
    /// <param name="inMessage">   Message describing the in.</param>
		private void GenerateConnectionRequest(ref string inResult, ChatMessage inMessage)
		{
			// The builder is shared by all generators, so each one clears it first to keep output
			// from the previous encode out of this one.
			mStringBuilder.Length = 0;
		
			int otherPBXValue=0;
			if(inMessage.mOtherPBX)
			{
				otherPBXValue=1;
				mStringBuilder.AppendFormat(mCultureInfo, "{0:00000}{1:000}{2},{3:0.0}{4}{5:00}{6}{7:00}{8}{9:00000}",
					mOwnExtensionNumber,
					(int)inMessage.mType,
					mPortNumber,
					inMessage.mVersion,
					otherPBXValue,
					inMessage.mExtensionName.Length,
					inMessage.mExtensionName,
					inMessage.mServerIPAddress.Length,
					inMessage.mServerIPAddress,
					inMessage.mServerPortNo);
			}
			else
			{
				// Without other-PBX data the packet ends at flag 0, and the parser's flag-0 branch
				// reads nothing further.
				mStringBuilder.AppendFormat(mCultureInfo, "{0:00000}{1:000}{2},{3:0.0}{4}",
					mOwnExtensionNumber,
					(int)inMessage.mType,
					mPortNumber,
					inMessage.mVersion,
					otherPBXValue);
			}

			inResult = mStringBuilder.ToString();

			if (mLoggingInstance != null)
			{
				mLoggingInstance.Logging(LogLevel.DEBUG,"[ChatEngine] F:ChatParser::GenerateConnectionRequest M:" + inResult);
			}
		}

    /// <summary>Generates the connection request reply.</summary>
    ///
    /// <param name="inResult">    [in,out] The in result.</param>
    /// <param name="inMessage">   Message describing the in.</param>
		private void GenerateConnectionRequestReply(ref string inResult, ChatMessage inMessage)
		{
			mStringBuilder.Length = 0;
			// Header, version with one decimal, then the port unpadded. ParseConnectionReply reads
			// the port only when it adds at least five characters, so "00123TTT2.080" for port 80
			// is read back as port -1, while port 5000 survives.
			mStringBuilder.AppendFormat(mCultureInfo, "{0:00000}{1:000}{2:0.0}{3}", mOwnExtensionNumber, (int)inMessage.mType, inMessage.mVersion, inMessage.mPortNumber);

			inResult = mStringBuilder.ToString();

			if (mLoggingInstance != null)   
			{
				mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatParser::GenerateConnectionOK M:" + inResult);
			}
		}

    /// <summary>Generates the text.</summary>
    ///
    /// <param name="inResult">    [in,out] The in result.</param>
    /// <param name="inMessage">   Message describing the in.</param>
		private void GenerateText(ref string inResult, ChatMessage inMessage)
		{
			mStringBuilder.Length = 0;

			// Text over 255 characters is cut to its first 255, the same limit ParseText applies.
			// The cut is made on inMessage.mMessage itself before formatting.
			if (inMessage.mMessage.Length > TEXT_MAXLENGTH)
			{
				int N = inMessage.mMessage.Length - TEXT_MAXLENGTH;
				inMessage.mMessage = inMessage.mMessage.Remove(TEXT_MAXLENGTH, N);
			}

			// No length field: the text follows the header directly, and the receiver takes
			// everything after index 8.
			mStringBuilder.AppendFormat(mCultureInfo, "{0:00000}{1:000}{2}", mOwnExtensionNumber, (int)inMessage.mType,inMessage.mMessage);

			inResult = mStringBuilder.ToString();

			if (mLoggingInstance != null)   
			{
				mLoggingInstance.Logging(LogLevel.DEBUG,"[ChatEngine] F:ChatParser::GenerateText M:" + inResult);
			}
		}

    /// <summary>Generates the text v 2.</summary>
    ///
    /// <param name="inResult">    [in,out] The in result.</param>
    /// <param name="inMessage">   Message describing the in.</param>
		private void GenerateText_V2(ref string inResult, ChatMessage inMessage)
		{
			mStringBuilder.Length = 0;

			if (inMessage.mMessage.Length > TEXT_MAXLENGTH)
			{
				int N = inMessage.mMessage.Length - TEXT_MAXLENGTH;
				inMessage.mMessage = inMessage.mMessage.Remove(TEXT_MAXLENGTH, N);
			}

			// Matches the layout ParseText_V2 reads. Transaction ID 7, "hello", server port 500
			// and name "alice" give "00123TTT0007005hello0050005alice". The length field is taken
			// after truncation, so it never exceeds 255.
			mStringBuilder.AppendFormat(mCultureInfo, "{0:00000}{1:000}{2:0000}{3:000}{4}{5:00000}{6:00}{7}", 
				mOwnExtensionNumber,
				(int)inMessage.mType,
				inMessage.mTransactionID,
				inMessage.mMessage.Length,
				inMessage.mMessage,
				inMessage.mServerPortNo,
				inMessage.mExtensionName.Length,
				inMessage.mExtensionName);

			inResult = mStringBuilder.ToString();

			if (mLoggingInstance != null)   
			{
				mLoggingInstance.Logging(LogLevel.DEBUG,"[ChatEngine] F:ChatParser::GenerateText_V2 M:" + inResult);
			}
		}

    /// <summary>Generates the i d packet.</summary>
    ///
    /// <param name="inResult">    [in,out] The in result.</param>
    /// <param name="inMessage">   Message describing the in.</param>
		private void GenerateIDPacket(ref string inResult, ChatMessage inMessage)
		{
			mStringBuilder.Length = 0;

			// Transaction ID padded to four digits to match ParseTransactionID's four-character
			// read; IDs above 9999 are written with more digits.
			mStringBuilder.AppendFormat(mCultureInfo, "{0:00000}{1:000}{2:0000}", mOwnExtensionNumber, (int)inMessage.mType, inMessage.mTransactionID);

			inResult = mStringBuilder.ToString();

			if (mLoggingInstance != null)   
			{
				mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatParser::GenerateIDPacket M:" + inResult);
			}
		}

    /// <summary>Generates the pbx access code reply.</summary>
    ///
    /// <param name="inResult">    [in,out] The in result.</param>
    /// <param name="inMessage">   Message describing the in.</param>
		private void GeneratePBXAccessCodeReply(ref string inResult, ChatMessage inMessage)
		{
			mStringBuilder.Length = 0;
			// The code length is written unpadded. Lengths 0–9 give the single digit
			// ParsePBXAccessCodeReply reads at index 8; 10 or more gives two digits.
			mStringBuilder.AppendFormat(mCultureInfo, "{0:00000}{1:000}{2}{3}", mOwnExtensionNumber,(int)inMessage.mType,inMessage.mMessageLength, inMessage.mMessage);

			inResult = mStringBuilder.ToString();

			if (mLoggingInstance != null)   
			{
				mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatParser::GeneratePBXAccessCodeReply M:" + inResult);
			}
		}

    /// <summary>Generates the general packet.</summary>
    ///
    /// <param name="inResult">    [in,out] The in result.</param>
    /// <param name="inMessage">   Message describing the in.</param>
		private void GenerateGeneralPacket(ref string inResult, ChatMessage inMessage)
		{
			mStringBuilder.Length = 0;

			// Header only, matching the types ProcessChatPacketType does not parse further.
			mStringBuilder.AppendFormat(mCultureInfo, "{0:00000}{1:000}", mOwnExtensionNumber, (int)inMessage.mType);

			inResult = mStringBuilder.ToString();

			if (mLoggingInstance != null)   
			{
				mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatParser::GenerateGeneralPacket M:" + inResult);
			}
		}

    /// <summary>Generates the conference port request.</summary>
    ///
    /// <param name="inResult">    [in,out] The in result.</param>
    /// <param name="inMessage">   Message describing the in.</param>
		private void GenerateConferencePortRequest(ref string inResult, ChatMessage inMessage)
		{
			mStringBuilder.Length = 0;

			// Uses this parser's own mPortNumber, not a port from inMessage; the receiver parses
			// everything after index 8 as the port.
			mStringBuilder.AppendFormat(mCultureInfo, "{0:00000}{1:000}{2}", mOwnExtensionNumber, (int)inMessage.mType, mPortNumber);

			inResult = mStringBuilder.ToString();

			if (mLoggingInstance != null)   
			{
				mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatParser::GenerateConferencePortRequest M:" + inResult);
			}
		}

    /// <summary>Generates the conference port response.</summary>
    ///
    /// <param name="inResult">    [in,out] The in result.</param>
    /// <param name="inMessage">   Message describing the in.</param>
		private void GenerateConferencePortResponse(ref string inResult, ChatMessage inMessage)
		{
			mStringBuilder.Length = 0;

			// mMessage is written verbatim after the header, and ParseConferencePortResponse
			// stores that text back into mMessage.
			mStringBuilder.AppendFormat(mCultureInfo, "{0:00000}{1:000}{2}", mOwnExtensionNumber, (int)inMessage.mType, inMessage.mMessage);

			inResult = mStringBuilder.ToString();

			if (mLoggingInstance != null)   
			{
				mLoggingInstance.Logging(LogLevel.DEBUG, "[ChatEngine] F:ChatParser::GenerateConferencePortResponse M:" + inResult);
			}
		}

    /// <summary>Decrypt incoming message.</summary>
    ///
    /// <param name="inData">  Information describing the in.</param>
    ///
    /// <returns>  A string.</returns>
		private string DecryptIncomingMessage(byte[] inData)
		{
			string decodedMessage = string.Empty;
			
			try
			{
				// Decrypts by writing the ciphertext through a decrypting CryptoStream into a
				// MemoryStream.
				MemoryStream memoryStream = new MemoryStream();
				// SymmetricAlgorithm.Create() returns the platform's default symmetric algorithm.
				// Key and IV both take the ASCII bytes of FULL_KEY_1, the same settings
				// EncryptOutgoingMessage uses, so only peers set up the same way can read each
				// other. A key length the algorithm rejects throws, and the catch returns empty.
				var aria = SymmetricAlgorithm.Create();
				aria.IV = Encoding.ASCII.GetBytes(FULL_KEY_1);
				aria.Key = Encoding.ASCII.GetBytes(FULL_KEY_1);
				CryptoStream cryptoStream = new CryptoStream(memoryStream, aria.CreateDecryptor(), CryptoStreamMode.Write);

				cryptoStream.Write(inData, 0, inData.Length);
				// Closing the CryptoStream flushes the final block and its padding. ToArray must
				// come after this, or the last block would be missing.
				cryptoStream.Close();

				// The plaintext is UTF-16 little-endian, two bytes per character, matching
				// Encoding.Unicode in EncryptOutgoingMessage.
				byte[] decryptedText = memoryStream.ToArray();
				memoryStream.Close();

				// Convert the clear byte[] to string
				decodedMessage = Encoding.Unicode.GetString(decryptedText, 0, decryptedText.Length);//plain text
			}
			catch(Exception exception)
			{
				if (mLoggingInstance != null)
				{
					mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::DecryptIncomingMessage M:Exception -" + exception.Message);
				}
				// Bad padding, for example from corrupted or foreign data, throws
				// CryptographicException. The empty result makes DecodeData skip parsing and
				// return NotValidFormat.
				decodedMessage = string.Empty;
				if (IsCriticalExp(exception))
				{
					throw;
				}
			}

			return decodedMessage;
		}

    /// <summary>Encrypt outgoing message.</summary>
    ///
    /// <param name="inEncodedMessage">    Message describing the in encoded.</param>
    ///
    /// <returns>  An array of byte.</returns>
		private byte[] EncryptOutgoingMessage(string inEncodedMessage)
		{
			byte[] encryptedText = null;

			try
			{
				// Need to specify unicode encoding to deal with UTF-16 characters
				byte[] decryptedText = Encoding.Unicode.GetBytes(inEncodedMessage);

				// Mirrors DecryptIncomingMessage with an encryptor: the UTF-16 bytes of the
				// message go through a CryptoStream into a MemoryStream.
				MemoryStream memoryStream = new MemoryStream();
				var aria = SymmetricAlgorithm.Create();
				aria.IV = Encoding.ASCII.GetBytes(FULL_KEY_1);
				aria.Key = Encoding.ASCII.GetBytes(FULL_KEY_1);
				CryptoStream cryptoStream = new CryptoStream(memoryStream, aria.CreateEncryptor(), CryptoStreamMode.Write);

				cryptoStream.Write(decryptedText, 0, decryptedText.Length);
				// Close writes the final padded block, so the array read below holds the complete
				// ciphertext.
				cryptoStream.Close();

				encryptedText = memoryStream.ToArray();
				memoryStream.Close();
			}
			catch(Exception exception)
			{
				if (mLoggingInstance != null)
				{
					mLoggingInstance.Logging(LogLevel.WARN, "[ChatEngine] F:ChatParser::EncryptOutgoingMessage M:Exception -" + exception.Message);
				}

				// null on failure; EncodeData passes it straight back to its caller.
				encryptedText = null;
				if (IsCriticalExp(exception))
				{
					throw;
				}
			}

			return encryptedText;
		}

    /// <summary>Query if 'ex' is critical expedient.</summary>
    ///
    /// <param name="ex">  The ex.</param>
    ///
    /// <returns>  True if critical expedient, false if not.</returns>
		private bool IsCriticalExp(Exception ex)
		{
			// Only these six types count as critical. Every catch in this class that calls this
			// method rethrows them, and logs and absorbs all other exceptions.
			if (ex is OutOfMemoryException ||
				ex is AppDomainUnloadedException ||
				ex is BadImageFormatException ||
				ex is CannotUnloadAppDomainException ||
				ex is InvalidProgramException ||
				ex is ThreadAbortException)
			{
				return true;
			}
			else
				return false;
		}
	}
}
