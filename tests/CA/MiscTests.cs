/*
 * Drives a running CA through reflection to test its chat, mail-client add-in, e-mail, directory
 * search, CRM link and CA-server numbering. The shared ConferenceCa fixture holds CA logged in as
 * 101 to a scripted PBX server that tests command through m_Ca.Pbx. The helpers Invoke and Member
 * reach CA's non-public methods, fields and properties by name, and every touch of a form goes
 * through m_Ca.Ui so it runs on CA's UI thread. Each test plays the other side itself: PeerLink
 * logs another extension in to the PBX, ChatPeer runs 006's chat engine, the add-in runs
 * in-process, and a TcpListener acts as the CRM. Tests restore any process-wide state they change
 * (environment, working folder, registry, CA fields) in finally blocks.
 */
extern alias CAProgram;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CAProgram::CA.Main;
using ClientEngine.DataStructure;
using Lorvolin.CA.OutlookIntegrationCommon.Connection;
using Lorvolin.CA.OutlookIntegrationCommon.Contact;
using Lorvolin.CA.OutlookIntegrationCommon.Interface;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using Lorvolin.CA.OutlookIntegrationServiceContracts;
using MailClientAddIn;
using Microsoft.Win32;
using TALVINIX.Shared.ChatEngine;
using Xunit;
using MessageType = TALVINIX.Shared.ChatEngine.ChatController.MessageType;

/// <summary>
/// CA's chat, mail-client add-in, e-mail, directory, CRM link and CA-server numbering,
/// with CA logged in as 101 to the stand-in (the CMain start of the conference tests). A second
/// CA is played by another link to the stand-in and 006's chat engine, the CRM by a local listener.
/// </summary>
[Collection("CA")]
public class MiscTests
{
    /// <summary>
    /// Covers every member regardless of visibility or static-ness, so private CA members can be
    /// reached by name.
    /// </summary>
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    static readonly Assembly Ca = typeof(CMain).Assembly;
    /// <summary>
    /// The fixture is shared by the whole "CA" collection, so CA's state carries over between tests
    /// and each test cleans up what it changes.
    /// </summary>
    readonly ConferenceCa m_Ca;
    readonly Form m_Screen;

    public MiscTests(ConferenceCa ca)
    {
        m_Ca = ca;
        m_Screen = (Form)ConferenceCa.Field(ca.Main, "myCA");
    }

    /// <summary>
    /// Runs a method by name; pass a Type to run a static method. It takes the first method whose
    /// name and parameter count match and whose parameters each accept the argument's runtime type.
    /// A null argument matches any parameter, so with same-count overloads the first one listed
    /// wins.
    /// </summary>
    internal static object Invoke(object o, string name, params object[] args)
    {
        Type t = o as Type ?? o.GetType();
        MethodInfo m = t.GetMethods(All).First(x => x.Name == name && x.GetParameters().Length == args.Length
            && x.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok));
        return m.Invoke(o is Type ? null : o, args);
    }

    internal static object Member(object o, string name)
    {
        // Private fields and properties of a base class are not returned by GetField or
        // GetProperty on a derived type, so the loop climbs BaseType itself; at each level a field
        // wins over a property of the same name.
        for (Type t = o as Type ?? o.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, All);
            if (f != null) return f.GetValue(o is Type ? null : o);
            PropertyInfo p = t.GetProperty(name, All);
            if (p != null) return p.GetValue(o is Type ? null : o, null);
        }
        throw new MissingMemberException(name);
    }

    internal static int FreeUdpPort()
    {
        // Binding to port 0 makes the OS pick a free port; the socket is closed on return, so the
        // number is only free at the moment it was read.
        using (var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            return ((IPEndPoint)u.Client.LocalEndPoint).Port;
    }

    /// <summary>Another CA's link to the stand-in: logs in and registers its chat address.</summary>
    internal sealed class PeerLink : IDisposable
    {
        readonly TcpClient m_Client;
        readonly StreamWriter m_Writer;
        /// <summary>
        /// Request numbers start at 9000 and grow by one per message sent.
        /// </summary>
        int m_Req = 9000;

        public PeerLink(int pbxPort, string ext, int chatPort)
        {
            m_Client = new TcpClient("127.0.0.1", pbxPort);
            m_Writer = new StreamWriter(m_Client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
            var reader = new StreamReader(m_Client.GetStream());
            // A background thread reads and discards every reply line until the server closes the
            // stream, so replies never pile up unread on this socket.
            new Thread(() => { try { while (reader.ReadLine() != null) { } } catch (Exception) { } }) { IsBackground = true }.Start();
            // Logging in first and then registering the chat port lets CA learn where this
            // extension's chat engine listens.
            Send("CALogin", "\"" + ext + "\",\"1234\",0,\"127.0.0.1\"," + pbxPort + ",0");
            Send("SetCAIPAddress", "\"" + ext + "\",\"127.0.0.1\"," + chatPort);
        }

        public void Send(string fn, string args)
        {
            // Each call writes one JSON object per line; args is inserted as given, so callers
            // pass already quoted and comma-separated values.
            m_Writer.WriteLine("{\"fn\":\"" + fn + "\",\"req\":" + (m_Req++) + ",\"args\":[" + args + "]}");
        }

        public void Dispose()
        {
            m_Client.Close();
        }
    }

    /// <summary>The other CA's chat engine (006), as CA uses it.</summary>
    sealed class ChatPeer : IDisposable
    {
        public readonly ChatController Engine = new ChatController(null);
        /// <summary>
        /// Every received message is queued with its type, whatever the type; Next picks out the
        /// kind a test waits for.
        /// </summary>
        public readonly BlockingCollection<Tuple<MessageType, string>> Events = new BlockingCollection<Tuple<MessageType, string>>();
        public int Port = FreeUdpPort();

        public ChatPeer(string ext)
        {
            Engine.RetransmitionLimit = 1;
            Engine.RetransmitionTimer = 1;
            Engine.MessageRecieveEvent += (type, extension, message, other, name, ip, port) => Events.Add(Tuple.Create(type, message));
            // Port is passed by reference, so whatever port the engine leaves in it is the one the
            // test then gives to PeerLink.
            Assert.Equal(ChatController.ChatControllerErrorCode.Suceed,
                Engine.InitializeChatController(ext, "127.0.0.1", ref Port, 4, false, "Bob", "", "", 0, false));
        }

        public string Next(MessageType wanted)
        {
            Tuple<MessageType, string> e;
            // Events of other types are taken and dropped; each take waits up to 15 seconds, so a
            // steady stream of other events keeps the wait going.
            while (Events.TryTake(out e, 15000))
                if (e.Item1 == wanted) return e.Item2;
            throw new TimeoutException(wanted.ToString());
        }

        public void Dispose()
        {
            Engine.UnInitializeChatController();
        }
    }

    /// <summary>CA's chat engine afresh on a free port (another CA on this machine may hold the configured one).</summary>
    internal static void RestartChat(ConferenceCa ca, Form screen)
    {
        // The whole restart runs on the UI thread; the new port is set after the old engine is
        // disposed and before the engine starts again.
        ca.Ui(() =>
        {
            Invoke(screen, "DisposeChatController");
            CDataBuffer.iChatPort = FreeUdpPort();
            Invoke(screen, "StartChatEngine");
        });
    }

    Form ChatWindow(string title)
    {
        Form form = null;
        // Polls for up to 15 seconds for a visible form of type CCAChatFm whose title contains the
        // given text, read on the UI thread.
        m_Ca.Wait(() => (form = m_Ca.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "CCAChatFm" && f.Visible && f.Text.Contains(title)))) != null, 15, "no chat window for " + title);
        return form;
    }

    string Content(Form chat)
    {
        return m_Ca.Ui(() => (string)Member(chat, "ChatContent"));
    }

    void Type(Form chat, string text)
    {
        m_Ca.Ui(() => ((Control)Member(chat, "txtMessage")).Text = text);
    }

    [Fact]
    public void ChatWithAnotherCaSendsReceivesKeepsHistoryAndSeesItsLogout()
    {
        RestartChat(m_Ca, m_Screen);
        using (var peer = new ChatPeer("102"))
        using (var link = new PeerLink(m_Ca.Pbx.Port, "102", peer.Port))
        {
            // The pause gives the PBX time to take the peer's login and chat address before CA
            // opens a session to it.
            Thread.Sleep(500);
            // Queued with BeginInvoke, so the test thread is not held while the UI thread opens
            // the session.
            m_Ca.Main.BeginInvoke(new Action(() => Invoke(m_Screen, "OpenChatSession", "102", false, CDataBuffer.OwnServerAscId)));
            Form chat = ChatWindow("102");

            Type(chat, "hello");
            m_Ca.Ui(() => Invoke(chat, "SendTypedMessage"));
            Assert.Equal("hello", peer.Next(MessageType.IncomingMessage));
            Type(chat, "typing");
            // Typing text without sending it is enough for the peer to get a typing notice;
            // clearing the box afterwards leaves nothing pending.
            peer.Next(MessageType.TypingMessage);
            Type(chat, string.Empty);

            Assert.Equal(ChatController.ChatControllerErrorCode.Suceed, peer.Engine.SendTypingInfo("101", true, true, ""));
            m_Ca.Wait(() => m_Ca.Ui(() => (string)Member(chat, "TypingNotice")).Length > 0, 10, "no typing notice");
            peer.Engine.SendMessage("101", true, "hi there", "");
            m_Ca.Wait(() => Content(chat).Contains("hi there"), 10, "the party's message did not arrive");

            // Closed, the conversation is kept; the party's next message opens it again with it.
            m_Ca.Ui(() => chat.Close());
            peer.Engine.SendMessage("101", true, "still there?", "");
            m_Ca.Wait(() => m_Ca.Ui(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "CCAChatFm" && f.Visible)), 10, "no window for the next message");
            chat = ChatWindow("102");
            m_Ca.Wait(() => Content(chat).Contains("still there?"), 10, "the next message did not arrive");
            Assert.Contains("hi there", Content(chat));
            Assert.Contains("hello", Content(chat));

            link.Send("CALogout", "1");
            m_Ca.Wait(() => !m_Ca.Ui(() => (bool)Member(chat, "IsSendEnabled")), 10, "the party's logout was not shown");
            // Exactly one line may mention the logout, so a notice shown twice fails the test.
            Assert.Single(Content(chat).Split('\n').Where(l => l.Contains("logged out")));
            m_Ca.Ui(() => chat.Close());
        }
    }

    [Fact]
    public void ChatToAPartyWhoseCaIsGoneShowsTheFailure()
    {
        RestartChat(m_Ca, m_Screen);
        // 103 logs in to a CA and out again: CA is told the party's CA is gone.
        using (var link = new PeerLink(m_Ca.Pbx.Port, "103", FreeUdpPort()))
        {
            // The pause lets the login reach CA before the logout follows it.
            Thread.Sleep(500);
            link.Send("CALogout", "1");
        }
        // Opened with BeginInvoke so the test thread stays free to answer the message box that CA
        // shows.
        m_Ca.Main.BeginInvoke(new Action(() => Invoke(m_Screen, "OpenChatSession", "103", false, CDataBuffer.OwnServerAscId)));
        m_Ca.Answer(DialogResult.OK);   // "party not logged in"
        Thread.Sleep(500);
        // After the box is dismissed, no visible chat window for 103 may exist.
        Assert.False(m_Ca.Ui(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "CCAChatFm" && f.Visible && f.Text.Contains("103"))));
    }

    /// <summary>
    /// The example's add-in logged in to CA's service, started again on a free port (another CA on
    /// this machine may hold the configured one); body gets it and the pushes it receives.
    /// </summary>
    internal static void WithAddIn(ConferenceCa ca, Action<AddIn, BlockingCollection<Tuple<string, object[]>>> body)
    {
        ca.Ui(() =>
        {
            // The old add-in connection is dropped and its field cleared before the restart, and
            // the same two steps run again in finally, so every caller starts from the same state.
            Invoke(ca.Main, "DisconnectOutlookEvents");
            ca.Main.GetType().GetField("outlookAddin", All).SetValue(ca.Main, null);
            CAOIServiceAddress.TcpPort = ConferenceCa.FreePort();
            Invoke(ca.Main, "StartOutlookAddin");
        });
        var addIn = new AddIn(new List<IContactContextMenu>
        {
            new OutlookContactInfo { EntryId = "2", Name = "Bob Example", Email1 = "bob@example.com", PhoneBusiness = "201", CreationTime = DateTime.Today },
        });
        var pushes = new BlockingCollection<Tuple<string, object[]>>();
        Action<string, object[]> onPush = (name, args) => pushes.Add(Tuple.Create(name, args));
        // The push handler is attached before Start so no push sent during login is missed; it is
        // removed in finally because the connector manager is a process-wide instance.
        DataConnectorManager.Instance.LoginConnector.NotifyPushEvent += onPush;
        var loggedIn = new ManualResetEvent(false);
        // A change of licence type is the sign that login has finished.
        addIn.AccountManager.LicenseTypeChanged += license => loggedIn.Set();
        addIn.Start();
        try
        {
            Assert.True(loggedIn.WaitOne(15000), "the add-in did not log in to CA");
            body(addIn, pushes);
        }
        finally
        {
            addIn.Stop();
            DataConnectorManager.Instance.LoginConnector.NotifyPushEvent -= onPush;
            ca.Ui(() =>
            {
                Invoke(ca.Main, "DisconnectOutlookEvents");
                ca.Main.GetType().GetField("outlookAddin", All).SetValue(ca.Main, null);
            });
        }
    }

    /// <summary>Shows CA's first tab of that kind, as the user picks it.</summary>
    internal static void ShowTab(ConferenceCa ca, Components.CCustomTabControl.TabCategorize type)
    {
        var tabs = (Components.CCustomTabControl.CCustomTabControl)Member(Member(ca.Main, "myCA"), "tab_MyList");
        // Selects the first tab of the given kind by its index, as a user pick would.
        ca.Ui(() => tabs.RestorePreviousSelection(tabs.TabCollection.First(t => t.TabType == type).Index, type));
    }

    /// <summary>The first push of that name whose arguments match.</summary>
    internal static object[] Pushed(BlockingCollection<Tuple<string, object[]>> pushes, string name, Func<object[], bool> match)
    {
        Tuple<string, object[]> push;
        // Pushes with another name or with arguments that do not match are dropped; each take
        // waits up to 15 seconds.
        while (pushes.TryTake(out push, 15000))
            if (push.Item1 == name && match(push.Item2)) return push.Item2;
        throw new TimeoutException("no " + name);
    }

    [Fact]
    public void MailClientAddInLogsInLooksUpACallerMakesACallAndReadsPresence()
    {
        WithAddIn(m_Ca, (addIn, pushes) =>
        {
            // Cleared first so the wait below only succeeds on a name looked up for this call.
            CDataBuffer.OutlookFindName = string.Empty;
            // 201 is the business number of the add-in's only contact, so the lookup for this
            // caller should return "Bob Example".
            m_Ca.Pbx.Command("call 201 101");
            m_Ca.Wait(() => CDataBuffer.OutlookFindName == "Bob Example", 10, "CA did not get the caller's name from the add-in");
            m_Ca.Pbx.Command("hangup 101");

            // On the My List tab (the tab shown after login) too: the add-in asks on the own server.
            ShowTab(m_Ca, Components.CCustomTabControl.TabCategorize.MyList);
            Program.Command(addIn, "call 102");
            // Both extensions must appear in the PBX's call list for the dial to count.
            m_Ca.Wait(() => m_Ca.Pbx.Command("calls").Contains("101") && m_Ca.Pbx.Command("calls").Contains("102"), 10, "CA did not dial for the add-in");
            m_Ca.Pbx.Command("hangup 101");
            ShowTab(m_Ca, Components.CCustomTabControl.TabCategorize.OwnPBX);

            // The presence of the asked extension answers (it used to be left unanswered).
            PresenceStatus presence = addIn.Controller.Service.GetPresenceStatus("102");
            Assert.NotNull(presence);
        });
    }

    [Fact]
    public void EmailToAContactReachesTheMailer()
    {
        // A unique log file per run keeps runs from reading each other's output; the mailer is
        // expected to write its request to the path in CA_MAILER_LOG.
        string log = Path.Combine(Path.GetTempPath(), "misc-mailer-" + Guid.NewGuid().ToString("N") + ".log");
        Environment.SetEnvironmentVariable("CA_MAILER_LOG", log);
        // CA finds the mailer in its working folder, which is its own folder when it is started.
        string cwd = Environment.CurrentDirectory;
        // The test runner's working folder is replaced by the folder of the loaded assemblies and
        // put back in finally.
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        try
        {
            // A contact of the personal list, as the screen selects it (the row RetrieveCurrentContact builds).
            var contact = (DataRow)Member(typeof(CMain).Assembly.GetType("CA.DataBase.CDtblSchema"), "CurrentContactStructure");
            contact["Contact_Type"] = 0;
            contact["Email"] = "carol@example.com";
            contact["PBXAssocId"] = CDataBuffer.OwnServerAscId;
            m_Ca.Ui(() =>
            {
                m_Screen.GetType().GetProperty("currentContact", All).SetValue(m_Screen, contact, null);
                // Setting the contact and running operation 11 happen in one UI call, so nothing
                // can change the selection between them.
                Invoke(m_Screen, "ExecuteOperation", 11, false);
            });
            m_Ca.Wait(() => File.Exists(log) && File.ReadAllText(log).Contains("to=carol@example.com"), 10, "the mailer was not asked");
            // The log must also record open=True for the request.
            Assert.Contains("open=True", File.ReadAllText(log));
        }
        finally
        {
            Environment.SetEnvironmentVariable("CA_MAILER_LOG", null);
            Environment.CurrentDirectory = cwd;
            File.Delete(log);
        }
    }

    [Fact]
    public void EmailFromACaStartedInAnotherFolderReachesTheMailer()
    {
        string log = Path.Combine(Path.GetTempPath(), "misc-mailer-" + Guid.NewGuid().ToString("N") + ".log");
        Environment.SetEnvironmentVariable("CA_MAILER_LOG", log);
        // CA started from another working folder: the mailer is still the one beside CA.
        string cwd = Environment.CurrentDirectory;
        // The working folder is the temporary folder, not the folder that holds CA and the mailer.
        Environment.CurrentDirectory = Path.GetTempPath();
        // Clearing this static field means an instance kept from an earlier test is not reused
        // under the new working folder.
        Ca.GetType("CA.Common.MailerInterface").GetField("m_this", All).SetValue(null, null);
        try
        {
            var contact = (DataRow)Member(Ca.GetType("CA.DataBase.CDtblSchema"), "CurrentContactStructure");
            contact["Contact_Type"] = 0;
            contact["Email"] = "dave@example.com";
            contact["PBXAssocId"] = CDataBuffer.OwnServerAscId;
            m_Ca.Ui(() => m_Screen.GetType().GetProperty("currentContact", All).SetValue(m_Screen, contact, null));
            // Unlike the other e-mail test, the operation is queued with BeginInvoke and the log
            // is polled from the test thread.
            m_Ca.Main.BeginInvoke(new Action(() => Invoke(m_Screen, "ExecuteOperation", 11, false)));
            m_Ca.Wait(() => File.Exists(log) && File.ReadAllText(log).Contains("to=dave@example.com"), 10, "the mailer was not asked");
        }
        finally
        {
            Environment.SetEnvironmentVariable("CA_MAILER_LOG", null);
            Environment.CurrentDirectory = cwd;
            File.Delete(log);
        }
    }

    [Fact]
    public void DirectorySearchFindsAnEntryAndDialsIt()
    {
        Form search = null;
        m_Ca.Ui(() =>
        {
            Invoke(m_Screen, "StartSearchAll");
            search = (Form)Member(m_Screen, "SearchAllDlg");
            ((Control)Member(search, "tbSearch")).Text = "baker";
            Invoke(search, "Search");
        });
        DataTable result = m_Ca.Ui(() => (DataTable)Member(search, "m_Result"));
        // Single fails if the search returns the entry more than once or not at all.
        DataRow bob = result.Rows.Cast<DataRow>().Single(r => r["Name"].ToString() == "Bob Baker");
        Assert.Equal("103", bob["Phone"]);

        m_Ca.Ui(() =>
        {
            var grid = (DataGridView)Member(search, "dgvResult");
            // The grid row is found by the entry's index in the result table, so this relies on
            // the grid showing rows in table order.
            grid.CurrentCell = grid.Rows[result.Rows.IndexOf(bob)].Cells[0];
            Invoke(search, "CallSelected");
        });
        m_Ca.Wait(() => m_Ca.Pbx.Command("calls").Contains("103"), 10, "the entry was not dialled");
        m_Ca.Pbx.Command("hangup 101");
        m_Ca.Ui(() => Invoke(m_Screen, "CloseSearchAll"));
    }

    [Fact]
    public void CrmLinkGetsTheVersionAndIncomingCallsAndDialsForTheCrm()
    {
        // Port 0 lets the OS choose the CRM's port, which is then written to the registry value CA
        // reads.
        var crm = new TcpListener(IPAddress.Loopback, 0);
        crm.Start();
        // Writing under HKEY_LOCAL_MACHINE needs rights to change that hive; the whole key tree is
        // deleted again in finally.
        RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\ilink\\CRM Extensions");
        key.SetValue("CRMListenPort", ((IPEndPoint)crm.LocalEndpoint).Port);
        key.Close();
        try
        {
            m_Ca.Ui(() =>
            {
                Type wrap = Ca.GetType("CA.DataBase.CWrapManager");
                // The CRM link is only started if this database option is found.
                Assert.True((bool)Invoke(wrap, "Find", 1, Ca.GetType("CA.Main.CEnum+DBTBL_INTEGER").GetField("db_option").GetValue(null)));
                Invoke(wrap, "Set", "iLink", (object)true);
                Invoke(m_Ca.Main, "StartThirdPartyCRM");
            });
            // Poll takes microseconds, so CA has 10 seconds to connect.
            Assert.True(crm.Server.Poll(10000000, SelectMode.SelectRead), "CA did not connect to the CRM");
            using (Socket link = crm.AcceptSocket())
            {
                link.ReceiveTimeout = 10000;
                Func<byte[]> read = () =>
                {
                    byte[] head = new byte[2];
                    Assert.Equal(2, link.Receive(head, 2, SocketFlags.None));
                    // The first two bytes give the whole message length, header included, in this
                    // machine's byte order; the loop keeps reading until that many bytes have
                    // arrived.
                    byte[] msg = new byte[BitConverter.ToUInt16(head, 0)];
                    Array.Copy(head, msg, 2);
                    for (int got = 2; got < msg.Length; )
                        got += link.Receive(msg, got, msg.Length - got, SocketFlags.None);
                    return msg;
                };
                // Byte 2 holds the message type; the first message from CA must have type 0.
                Assert.Equal(0, read()[2]);   // the version information

                // The request is 102 bytes: length 102 in the first two bytes, type 4 in byte 2,
                // and the number to dial as ASCII from byte 3, padded with zeros.
                byte[] makeCall = new byte[102];
                makeCall[0] = 102;
                makeCall[2] = 4;
                Encoding.ASCII.GetBytes("103").CopyTo(makeCall, 3);
                link.Send(makeCall);
                byte[] reply = read();
                // CA must reply with type 5, and the PBX must then show a call to 103.
                Assert.Equal(5, reply[2]);
                m_Ca.Wait(() => m_Ca.Pbx.Command("calls").Contains("103"), 10, "CA did not dial for the CRM");
                m_Ca.Pbx.Command("hangup 101");

                // The pause lets the hang-up finish before the next call arrives.
                Thread.Sleep(500);
                m_Ca.Pbx.Command("call 102 101");
                byte[] incoming = read();
                Assert.Equal(2, incoming[2]);
                // The caller's number is 33 ASCII bytes from byte 3 and the name 66 UTF-16 bytes
                // (33 characters) from byte 36, both padded with zeros; 3 + 33 + 66 = 102, the
                // full message.
                Assert.Equal("102", Encoding.ASCII.GetString(incoming, 3, 33).TrimEnd('\0'));
                string name = Encoding.Unicode.GetString(incoming, 36, 66).TrimEnd('\0');
                // The name must hold only printable ASCII characters once the padding is trimmed.
                Assert.Equal(name, new string(name.Where(c => c >= ' ' && c < 0x7f).ToArray()));
                m_Ca.Pbx.Command("hangup 101");
            }
        }
        finally
        {
            m_Ca.Ui(() =>
            {
                // The flag is turned off and the bridge disposed and cleared, so later tests see
                // no CRM link.
                Invoke(Ca.GetType("CA.DataBase.CWrapManager"), "Set", "iLink", (object)false);
                object bridge = ConferenceCa.Field(m_Ca.Main, "thirdPartyCRM");
                if (bridge != null) Invoke(bridge, "Dispose");
                m_Ca.Main.GetType().GetField("thirdPartyCRM", All).SetValue(m_Ca.Main, null);
            });
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\ilink", false);
            crm.Stop();
        }
    }

    [Fact]
    public void OwnServerIsNumberedAsTheCaServerListAndItsEventsAreOwn()
    {
        // The CA-server list numbers servers from 1, the own server first.
        var servers = CDataBuffer.g_lstOtherCAServersInfoList;
        // The list may be null; when it is not, its first entry must be the own server.
        if (servers != null)
            Assert.Equal(CDataBuffer.OwnServerAscId, servers[0].AscId);

        // A party's CA login and logout on the own server reach the own server's states.
        Type states = Ca.GetType("CA.Common.ContactStatusCtrl");
        // CA's status controller is read from its static singleton field and queried on the test
        // thread.
        object ctrl = Member(states, "m_singleton");
        using (var link = new PeerLink(m_Ca.Pbx.Port, "104", FreeUdpPort()))
        {
            // The login of 104 on the own server must show up as a login in the controller within
            // 10 seconds, and the logout that follows as a logout.
            m_Ca.Wait(() => (CDataStrucMain.ExtensionStatus)Invoke(ctrl, "GetCALoginStatus", "104") == CDataStrucMain.ExtensionStatus.login, 10, "the login of 104 was not seen as the own server's");
            link.Send("CALogout", "1");
            m_Ca.Wait(() => (CDataStrucMain.ExtensionStatus)Invoke(ctrl, "GetCALoginStatus", "104") == CDataStrucMain.ExtensionStatus.logout, 10, "the logout of 104 was not seen");
        }
    }
}
