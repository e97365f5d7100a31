/*
 * Declares the chat packet types, the fields of a chat message, the PacketInfo that pairs a
 * message with its encoded bytes and destination, and the internal interfaces for timeout handling
 * and socket sending.
 */
#region UsingDirectives

using System;

#endregion
//*******************************************
namespace TALVINIX.Shared.ChatEngine {
	//*******************************************
	
	internal enum ChatPacketType {
		/// <summary>
		/// Only ConnectionRequest is given a value; the rest take successive values, so inserting
		/// or reordering a member changes the values of all that follow.
		/// </summary>
		ConnectionRequest				= 0,
		ConectionOk,
		Text,
		Logout,
		ExistMaxChatSession,
		UnknownError,
		CloseConnection,
		Text_V2,
		Acknowledgement,
		ConnectionNotInitialize,
		NotSupportedOtherServerChat,
		TypingMessage,
		TypingMessageClear,
		NotValidFormat,
		ChatControllerShutDown,
		RequestForPBXAccessCode,
		ReplyForPBXAccessCode,
		ConferencePortRequest,
		ConferencePortResponse
	};

	public enum ChatDataKind {
		ENCRIPT_DATA					= 0
	};

		internal struct ChatMessage {
		public ChatPacketType			mType;
		/// <summary>
		/// Transmitter matches an Acknowledgement to the queued head by this ID.
		/// </summary>
		public int						mTransactionID;
		public int						mMessageLength;
		public int						mPortNumber;
		public double					mVersion;
		public bool						mOtherPBX;
		public bool						mResponseNeeded;
		public string					mExtensionNumber;
		public string					mMessage;
		public string					mExtensionName;
		public string					mServerIPAddress;
		public int						mSendingPortNumber;
		public int						mServerPortNo;
	}

    public struct PacketInfo {
		internal string					mDestIPAddress;
		/// <summary>
		/// The encoded bytes Transmitter sends; mChatMessage is used only for logging, matching
		/// replies and choosing the TLS recipient.
		/// </summary>
		internal byte[]					mData;
		internal int					mPortNumber;
		internal ChatMessage				mChatMessage;
        internal string mServerIPAddress;
        internal int mSendingPortNumber;
    }

	// Internal Interface
	internal interface IRetranmissionTimeOut {
		bool							TimeOutCallback(PacketInfo inPacket);
		void							StopTranmissionPacket(PacketInfo inPacket);
	}

	internal interface ISocketClass {
		bool							SendMessage(string inRecieverIPAddress, Int32 inRecieverChatPort, byte[] inData);
	}

}
