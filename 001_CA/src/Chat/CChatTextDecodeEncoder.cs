/*
 * Builds and parses the chat wire format and encrypts or decrypts its bytes. A chat message is a
 * five-digit zero-padded extension, a three-digit message type and free text. Connection
 * information travels as that text in the form port, comma, version. The decoders read fixed
 * offsets and return UnknownError, an empty string or 0 instead of throwing on short or
 * non-numeric input. Encryption and decryption use the default symmetric algorithm with Key and IV
 * taken from the same constant, so both ends must hold it.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace CA.Chat
{
	class CChatTextDecodeEncoder
	{
		private const string STR_EXT_FORMAT = "{0:00000}";
		private const string STR_MSGTYPE_FORMAT = "{0:000}";

		private const int INT_MESSSAGE_START = 0;

		private const int INT_EXT_LENGTH = 5;
		private const int INT_MSGTYPE_LENGTH = 3;

		/// <summary>
		/// Equals INT_EXT_LENGTH plus INT_MSGTYPE_LENGTH, the offset where the text begins.
		/// </summary>
		private const int  INT_Text_START = 8;
		private const string FULL_KEY_1 = "KEY_PLACEHOLDER1";
		private const string FULL_KEY_2 = "KEY_PLACEHOLDER2";

		private const char CHAR_CONINFOR_SEPERATOR = ',';

		public static string EncodeChatMessage(string extensionNumber, CChatConstantEnum.ChatSendTextMessageType msgType, string text)
		{
			string returnMsg = null;
			// Extension "42", type value 1 and text "hi" give "00042001hi". A non-numeric
			// extension makes int.Parse throw, and the fixed decode offsets hold only for
			// extensions up to 99999.
			returnMsg = string.Format(STR_EXT_FORMAT, int.Parse(extensionNumber)) + string.Format(STR_MSGTYPE_FORMAT, (int)msgType) + text;
			return returnMsg;
		}

		public static string EncodeConnectionInfor(string port, string verNumber)
		{
			string returnMsg = null;
			// Port "5001" and version "1.2" give "5001,1.2", which DecodeIncomingPortNumber and
			// ChatVersionNumber read back.
			returnMsg = port + CHAR_CONINFOR_SEPERATOR + verNumber;
			return returnMsg;
		}

		public static CChatConstantEnum.ChatSendTextMessageType DecodeIncomingMessageType(string recMsg)
		{
			try
			{
				string msgType = recMsg.Substring(INT_EXT_LENGTH, INT_MSGTYPE_LENGTH);
				int msgIntType = int.Parse(msgType);
				return (CChatConstantEnum.ChatSendTextMessageType)msgIntType;
			}
			catch(Exception e)
			{
				Console.WriteLine("Error[DecodeIncomingMessageType]: " + e.Message);

				return CChatConstantEnum.ChatSendTextMessageType.UnknownError;
			}
		}

		public static string DecodeIncomingExtensionNumber(string recMsg)
		{
			string extensionNumber = string.Empty;
			try
			{
			// Parsing drops the padding, so "00042" becomes "42".
			extensionNumber = int.Parse(recMsg.Substring(INT_MESSSAGE_START, INT_EXT_LENGTH)).ToString();;
			}
			catch(Exception e)
			{
				Console.WriteLine("Error[DecodeIncomingExtensionNumber]: " + e.Message);

			}

			return extensionNumber;

		}

		public static string DecodeIncomingTextMessage(string recMsg)
		{
			string msgToDisplay = string.Empty;
			try
			{
				msgToDisplay = recMsg.Substring(INT_Text_START);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error[DecodeIncomingTextMessage]: " + e.Message);
			}

			return msgToDisplay;
		}

		public static int DecodeIncomingPortNumber(string recMsg)
		{
			int portNumber = 0;
			try
			{
				// For "00042001" followed by "5001,1.2", the text part splits at the comma and
				// yields 5001.
				portNumber = int.Parse(DecodeIncomingTextMessage(recMsg).Split(CHAR_CONINFOR_SEPERATOR)[0]);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error[DecodeIncomingPortNumber]: " + e.Message);
			}

			return portNumber;
		}

		public static string ChatVersionNumber(string recMsg)
		{
			string verNumber = string.Empty;
			try
			{
				// Text without a comma makes index 1 throw, so the empty version is returned.
				verNumber = DecodeIncomingTextMessage(recMsg).Split(CHAR_CONINFOR_SEPERATOR)[1];
			}
			catch(Exception e)
			{
				Console.WriteLine("Error[DecodeIncomingPortNumber]: " + e.Message);
			}

			return verNumber;
		}

		#region Encryption/Decryption Function

		/// <summary>
		/// This method is used to encrypt the outgoing chat message with the default symmetric algorithm.
		/// </summary>
		/// <param name="encodedMessage"></param>
		/// <returns>encrypted message</returns>
		public static byte[] EncryptMessage(byte[] encodedMessage)
		{
			MemoryStream encrypted = new MemoryStream();
			SymmetricAlgorithm cryptic = SymmetricAlgorithm.Create();
			cryptic.IV = Encoding.ASCII.GetBytes(FULL_KEY_1);
			// A Key or IV whose byte length the algorithm does not accept throws when assigned.
			cryptic.Key = Encoding.ASCII.GetBytes(FULL_KEY_1);

			CryptoStream stream  = new CryptoStream(encrypted, cryptic.CreateEncryptor(), CryptoStreamMode.Write);
			stream.Write(encodedMessage, 0, encodedMessage.Length);
			// Closing the crypto stream writes the final padded block, so ToArray must come after
			// it.
			stream.Close();
			byte[] returnByteArray = encrypted.ToArray();
			encrypted.Close();

			return returnByteArray;

		}


		/// <summary>
		/// This method is used to decrypt the incoming chat message with the default symmetric algorithm.
		/// </summary>
		/// <param name="encryptedMessage"></param>
		/// <returns>decrypted message</returns>
		public static byte[] DecryptMessage(byte[] encryptedMessage)
		{
			MemoryStream decrypted = new MemoryStream();
			SymmetricAlgorithm cryptic = SymmetricAlgorithm.Create();

			cryptic.IV = Encoding.ASCII.GetBytes(FULL_KEY_1);
			cryptic.Key = Encoding.ASCII.GetBytes(FULL_KEY_1);


			CryptoStream stream  = new CryptoStream(decrypted, cryptic.CreateDecryptor(), CryptoStreamMode.Write);
			stream.Write(encryptedMessage, 0, encryptedMessage.Length);
			// A wrong key or corrupted data throws a CryptographicException here, which the
			// CChatServer listening loop logs before moving to the next datagram.
			stream.Close();
			byte[] returnByteArray = decrypted.ToArray();
			decrypted.Close();

			return returnByteArray;

		}

		#endregion
	}
}
