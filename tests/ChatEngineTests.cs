/*
 * Runs ChatController instances on loopback UDP ports and checks message delivery through the
 * events each one raises. Each Peer queues its events in a blocking collection. Next takes events
 * from that queue until the wanted type appears, dropping all others, and fails after a 15 s wait
 * with none. The retransmission limit and timer are both set to 1, so a send to a silent port
 * fails quickly. Each test uninitializes its controllers in finally, so their ports are released
 * even when an assert fails.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TALVINIX.Shared.ChatEngine;
using Xunit;
using MessageType = TALVINIX.Shared.ChatEngine.ChatController.MessageType;

public class ChatEngineTests
{
    class Peer
    {
        public readonly ChatController Controller = new ChatController(null);
        /// <summary>
        /// Filled from the controller's event callback and read by the test thread, which blocks on
        /// it in Next.
        /// </summary>
        public readonly BlockingCollection<Tuple<MessageType, string, string>> Events = new BlockingCollection<Tuple<MessageType, string, string>>();
        public int Port;

        public Peer(string ext)
        {
            // Lowest retry settings, so a send that gets no answer gives up after one
            // retransmission.
            Controller.RetransmitionLimit = 1;
            Controller.RetransmitionTimer = 1;
            Controller.MessageRecieveEvent += (type, extension, message, other, name, ip, port) =>
                Events.Add(Tuple.Create(type, extension, message));
            // A free port is found first. InitializeChatController takes it by ref, so Port holds
            // whatever value it leaves there, and that is the port the other peer sends to.
            Port = FreeUdpPort();
            Assert.Equal(ChatController.ChatControllerErrorCode.Suceed,
                Controller.InitializeChatController(ext, "127.0.0.1", ref Port, 4, false, "Name" + ext, "", "", 0, false));
        }

        public Tuple<MessageType, string, string> Next(MessageType wanted)
        {
            Tuple<MessageType, string, string> e;
            // Each TryTake waits at most 15000 ms for the next event; events of other types are
            // discarded, so a later Next never sees them.
            while (Events.TryTake(out e, 15000))
                if (e.Item1 == wanted) return e;
            throw new TimeoutException(wanted.ToString());
        }
    }

    static int FreeUdpPort()
    {
        // Port 0 lets the system choose a free port, which is read back and then released when the
        // client is disposed.
        using (var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            return ((IPEndPoint)u.Client.LocalEndPoint).Port;
    }

    [Fact]
    public void TextMessageIsDeliveredAndAcknowledged()
    {
        var a = new Peer("101");
        var b = new Peer("102");
        try
        {
            // Gives peer a the address and port of b before the send.
            Assert.Equal(ChatController.ChatControllerErrorCode.Suceed, a.Controller.PrepareConnection("102", "127.0.0.1", b.Port, true, ""));
            Assert.Equal(ChatController.ChatControllerErrorCode.Suceed, a.Controller.SendMessage("102", true, "hello there", ""));
            var got = b.Next(MessageType.IncomingMessage);
            Assert.Equal("101", got.Item2);
            Assert.Equal("hello there", got.Item3);
            // Peer a must also report StartChatSessionSuceed for the message to count as
            // acknowledged.
            a.Next(MessageType.StartChatSessionSuceed);
        }
        finally
        {
            a.Controller.UnInitializeChatController();
            b.Controller.UnInitializeChatController();
        }
    }

    [Fact]
    public void MessageToAbsentPeerEndsInDeliveryFailure()
    {
        var a = new Peer("103");
        try
        {
            // A freshly freed port with nothing bound to it, so no reply ever comes back; return
            // codes are not checked here.
            a.Controller.PrepareConnection("104", "127.0.0.1", FreeUdpPort(), true, "");
            a.Controller.SendMessage("104", true, "anyone?", "");
            // With the retry limit of 1, the failure event arrives well within Next's 15 s wait.
            var failed = a.Next(MessageType.FailStartChatSession);
            Assert.Equal("104", failed.Item2);
        }
        finally
        {
            a.Controller.UnInitializeChatController();
        }
    }
}
