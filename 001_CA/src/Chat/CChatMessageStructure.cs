/*
 * Holds one chat message's extension number, message type and text.
 */
namespace CA.Chat
{
	public struct CChatMessageStructure
	{
		public string extensionNumber;
		public string messageType;
		public string chatMessage;
	}
}
