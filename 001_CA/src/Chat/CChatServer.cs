/*
 * Runs a UDP chat listener. EstablishChatServer binds the first free port in a ten-port range and
 * starts a background thread. That thread receives datagrams, decrypts them with
 * CChatTextDecodeEncoder.DecryptMessage, reads them as UTF-16 text and hands each one, with the
 * sender's address and port, to the owning controller's incoming-message delegate. CloseChatServer
 * ends this by closing the socket and then aborting the thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using System.Text;

namespace CA.Chat
{
	class CChatServer
	{
        /// <summary>
        /// Set only by a successful bind in InitialiseChatListener and then read by the listening
        /// thread.
        /// </summary>
        UdpClient m_ChatUDPListener;
		IPEndPoint m_RemoteIpEndPoint;
		Thread m_ListeningThread;

		CCAChatController m_Owner;

		public CChatServer(CCAChatController parent)
		{
			m_Owner = parent;
		}
        
		/// <summary>
		/// This method is used to setup server on certain port number.
		/// It will try to connect to selecte port. If the selected port is ocupied, it will search for next possbile port.
		/// </summary>
		/// <param name="currIP"></param>
		/// <param name="defaultChatPort"></param>
		/// <returns>Selected port number; -1 -if unsucceed</returns>
		public int EstablishChatServer(IPAddress currIP, int defaultChatPort)
		{
			IPEndPoint localEndPoint = new IPEndPoint(currIP, defaultChatPort);

			// Tries at most ten consecutive ports. With a default of 5000 already taken, the loop
			// binds and returns 5001; if 5000 to 5009 all fail, it returns -1 and starts no
			// thread.
			for(int i = 0; i < 10; i ++)
			{
				localEndPoint.Port = defaultChatPort + i;

				if(InitialiseChatListener(localEndPoint))
				{
					// Wildcard endpoint that Receive overwrites by reference with each datagram's
					// sender.
					m_RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, 0);

					m_ListeningThread	=	new	Thread(new ThreadStart(StartListeningIncomingMessage));
					m_ListeningThread.Start();

					return localEndPoint.Port;
				}
			}

			return -1;
		}

		/// <summary>
		/// This method is used to bind server with certain port number.
		/// </summary>
		/// <param name="localEndPoint"></param>
		private bool InitialiseChatListener(IPEndPoint localEndPoint)
		{
			bool succeed = true;
			try
			{
				// Constructing the client binds at once, so an occupied port throws here and the
				// method returns false, letting the caller try the next port.
				m_ChatUDPListener = new UdpClient(localEndPoint);
				LoggerIF.CDebugLog.writeInfo("[CChatServer][InitialiseChatListener]Bind With the port: "+localEndPoint.Port);
			}
			catch(Exception ex)
			{
				succeed = false;
				Console.WriteLine("Fail to connect to selected port: " + localEndPoint.Port + " " + ex.Message);
				LoggerIF.CErrorLog.writeError("[CChatServer][InitialiseChatListener]Fail to connect to selected port: " + localEndPoint.Port+" "+ex.Message);
			}

			return succeed;
		}

		/// <summary>
		/// This method is used to keep lisebing any incoming message.
		/// It listens the incoming message sent directly from remote. Based on source IP address, it distincts the information incoming from different client.
		/// </summary>
		private void StartListeningIncomingMessage()
		{
			Console.WriteLine("Start Listening Any incoming message");
            LoggerIF.CDebugLog.writeInfo("[CChatServer][StartListeningIncomingMessage]Start Listening Any incoming message");

			// Never exits on its own: other exceptions, such as a datagram that fails to decrypt,
			// are logged and the next Receive follows.
			while(true)
			{
				try
				{
					byte[] receiveBytes = m_ChatUDPListener.Receive(ref m_RemoteIpEndPoint);

					// The sender must encrypt UTF-16 bytes, since the decrypted payload is read
					// with Encoding.Unicode.
					string recMsg = Encoding.Unicode.GetString(CChatTextDecodeEncoder.DecryptMessage(receiveBytes));

					Console.WriteLine("This is the message you received " + recMsg.ToString());
                    LoggerIF.CDebugLog.writeInfo("[CChatServer][StartListeningIncomingMessage] "+recMsg.ToString());
                    Console.WriteLine("This message was sent from " + m_RemoteIpEndPoint.Address.ToString() + " on their port number " + m_RemoteIpEndPoint.Port.ToString());
                    LoggerIF.CDebugLog.writeInfo("[CChatServer][StartListeningIncomingMessage] "+ m_RemoteIpEndPoint.Address.ToString() + " " + m_RemoteIpEndPoint.Port.ToString());

					// Without an owner or a subscribed delegate, the message is only logged.
					if(m_Owner != null && m_Owner.m_DelIncomingMessageEvent != null)
					{
						//Trigger the Invoke event;
						m_Owner.BeginInvoke(m_Owner.m_DelIncomingMessageEvent,new object[] {recMsg, m_RemoteIpEndPoint.Address.ToString(), m_RemoteIpEndPoint.Port});
					}
				}
				catch(ThreadAbortException tex)
				{
                    // The Abort from CloseChatServer lands here, and the runtime re-raises
                    // ThreadAbortException after this block, which is what ends the loop.
                    LoggerIF.CDebugLog.writeInfo("[CChatServer][StartListeningIncomingMessage] Chat is close: "+tex.Message);
				}
				catch(Exception ex)
				{
					Console.WriteLine("UCPChatTry: " + ex.Message);
                    LoggerIF.CErrorLog.writeError("[CChatServer][StartListeningIncomingMessage] " + ex.Message);
				}
			}
		}

		/// <summary>
		/// Close the connection if the chat window is closed
		/// </summary>
		public void CloseChatServer()
		{
			try
			{

				if(m_ChatUDPListener != null)
				{
					// Closing makes a pending Receive throw, and the Abort below then stops the
					// loop.
					m_ChatUDPListener.Close();
				}

				if(m_ListeningThread != null)
				{
					m_ListeningThread.Abort();
				}
			}
			catch(ThreadAbortException tex)
			{
				LoggerIF.CDebugLog.writeInfo("[CChatServer][CloseChatServer] Chat is close: "+tex.Message);
			}
			catch(Exception ex)
			{
				Console.WriteLine("Error[Close Chat Server Connection]: " + ex.Message);
                LoggerIF.CErrorLog.writeError("[CChatServer][CloseChatServer] " + ex.Message);
			}
		}
	}
}
