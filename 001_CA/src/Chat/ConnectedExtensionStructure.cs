/*
 * Records a connected extension's IP address, port and chat form.
 */
namespace CA.Chat
{
	class ConnectedExtensionStructure
	{
		public string extensionNumber;
		public string IPAddress;
		public CCAChatFm caChatFm;

		public int portNumber;
	}
}
