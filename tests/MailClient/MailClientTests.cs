/*
 * Opens the add-in's real service host on a free loopback TCP port and connects the example add-in
 * over a two-entry in-memory contact list, then checks that requests and events cross both ways
 * between the add-in and the assistant-side managers. MailClientFixture is shared by all
 * MailClientTests, so connect, login and the licence notice happen once, and each test plays the
 * assistant by subscribing handlers on the CommunicationManager's managers. Handlers that record
 * calls are removed after use so later tests do not see them. MailClientRuleTests need no host: a
 * login manager with GeneralLogin replaced, an add-in with no connection, and the phone-number
 * comparer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Lorvolin.CA.OutlookIntegrationCommon.Connection;
using Lorvolin.CA.OutlookIntegrationCommon.Contact;
using Lorvolin.CA.OutlookIntegrationCommon.Interface;
using Lorvolin.CA.OutlookIntegrationCommon.Login;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using Lorvolin.CA.OutlookIntegrationServiceConnection;
using Lorvolin.CA.OutlookIntegrationServiceContracts;
using Lorvolin.CA.OutlookIntegrationServiceHost;
using MailClientAddIn;
using Xunit;

/// <summary>
/// The real service, opened by its host form on a free loopback port, with the example add-in
/// (003's classes over an in-memory address book) connected; the tests play the assistant's side
/// through the service's managers.
/// </summary>
public class MailClientFixture : IDisposable
{
    public readonly CAOIService Service = new CAOIService();
    public readonly CAOIServiceHost Host;
    public readonly AddIn AddIn;
    /// <summary>
    /// Records connect, login-status and licence notices in arrival order;
    /// ConnectAndLoginReachTheAddIn asserts that order.
    /// </summary>
    public readonly List<string> Seen = new List<string>();
    public readonly ManualResetEvent LicenceSeen = new ManualResetEvent(false);

    public MailClientFixture()
    {
        // A listener on port 0 takes a free port from the OS. Its number is written to
        // CAOIServiceAddress before the host is created, and the listener is stopped so the host
        // can bind the port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        CAOIServiceAddress.TcpPort = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Host = new CAOIServiceHost(Service);

        LoginManager login = Service.CommunicationManager.LoginManager;
        login.OnConnect += () => Seen.Add("connected");
        // Once the add-in logs in, the service at once reports call control as signed in.
        login.OnLogin += () => login.CallControlSignedInEvent();

        AddIn = new AddIn(new List<IContactContextMenu>
        {
            new OutlookContactInfo { EntryId = "1", Name = "Alice Example", Email1 = "alice@example.com", PhoneBusiness = "+81 3 1234 5678", CreationTime = DateTime.Today },
            new OutlookContactInfo { EntryId = "2", Name = "Bob Example", Email1 = "bob@example.com", PhoneBusiness = "201", PhoneMobile = "090 1111 2222", CreationTime = DateTime.Today.AddDays(1) },
        });
        AddIn.AccountManager.LoginStatusChanged += status => Seen.Add(status);
        // The licence is the last notice, so setting LicenceSeen here marks the end of startup.
        AddIn.AccountManager.LicenseTypeChanged += license => { Seen.Add(license.ToString()); LicenceSeen.Set(); };
        AddIn.Start();
        // The constructor waits up to 10 s for the licence notice, so tests begin only after
        // connect and login have reached the add-in.
        LicenceSeen.WaitOne(10000);
    }

    public void Dispose()
    {
        // The add-in is stopped before the host is shut down.
        AddIn.Stop();
        Host.Shutdown();
    }
}

public class MailClientTests : IClassFixture<MailClientFixture>
{
    private readonly MailClientFixture f;
    private readonly CommunicationManager ca;
    private readonly ICAOIService service;

    public MailClientTests(MailClientFixture fixture)
    {
        f = fixture;
        ca = f.Service.CommunicationManager;
        // Calls on this service go from the add-in's side through the host to the managers held in
        // ca.
        service = f.AddIn.Controller.Service;
    }

    [Fact]
    public void ConnectAndLoginReachTheAddIn()
    {
        Assert.Equal(new[] { "connected", "Log In", "OutlookLicense" }, f.Seen.ToArray());
        Assert.True(f.AddIn.AccountManager.IsLoggedIn);
    }

    [Fact]
    public void CallRequestsFromTheAddInReachTheAssistantOnTheNumbersServer()
    {
        // An extension whose presence the assistant pushed is called on its server, any other number on the own server.
        var pushed = new ManualResetEvent(false);
        // The push is awaited before dialling so the add-in already knows that 301 belongs to
        // assistant 2 when it routes the call.
        Action<string, object[]> onPush = (name, args) => { if (name == "ContactPresenceDataListUpdatedEvent") pushed.Set(); };
        DataConnectorManager.Instance.LoginConnector.NotifyPushEvent += onPush;
        ca.ContactManager.ContactPresenceDataListUpdatedEvent(new List<ContactPresenceData> { new ContactPresenceData { AsscId = 2, PhoneOffice = "301" } });
        Assert.True(pushed.WaitOne(10000));
        DataConnectorManager.Instance.LoginConnector.NotifyPushEvent -= onPush;
        var made = new BlockingCollection<string>();
        Action<int, PhoneType, string, string> onMakeCall = (asscId, type, number, name) => made.Add(asscId + " " + type + " " + number + " " + name);
        Action<string> onHangUp = callId => made.Add("hang up " + callId);
        ca.CallManager.OnMakeCall += onMakeCall;
        ca.CallManager.OnHangUpCall += onHangUp;

        // The national number matches the first contact's business number by digits, so the
        // request goes to assistant 1 as External with that contact's name. 301 goes to assistant
        // 2 as Extension with an empty name.
        Program.Command(f.AddIn, "call 0312345678");
        Program.Command(f.AddIn, "call 301");
        service.HangUpCall("call-7");

        // Takes three entries in arrival order, waiting up to 10 s for each; a missing one stays
        // null and fails the array comparison.
        string[] seen = Enumerable.Range(0, 3).Select(i => { string s; made.TryTake(out s, 10000); return s; }).ToArray();
        ca.CallManager.OnMakeCall -= onMakeCall;
        ca.CallManager.OnHangUpCall -= onHangUp;
        Assert.Equal(new[] { "1 External 0312345678 Alice Example", "2 Extension 301 ", "hang up call-7" }, seen);
    }

    [Fact]
    public void ACallButtonOfASendersMenuAsksTheAssistantToDial()
    {
        var made = new BlockingCollection<string>();
        Action<int, PhoneType, string, string> onMakeCall = (asscId, type, number, name) => made.Add(asscId + " " + type + " " + number + " " + name);
        ca.CallManager.OnMakeCall += onMakeCall;

        // The address is upper-case and still finds the first contact.
        Program.Command(f.AddIn, "menu Alice <ALICE@example.com>");
        Program.Command(f.AddIn, "menu not-an-address");   // told it is none, the menu shown stays
        Program.Command(f.AddIn, "menu ");   // so with no address
        // Even after the two invalid menu commands, the first button of the first menu dials the
        // first contact's business number through assistant 1.
        Program.Command(f.AddIn, "click button0");

        string call;
        made.TryTake(out call, 10000);
        ca.CallManager.OnMakeCall -= onMakeCall;
        Assert.Equal("1 External +81 3 1234 5678 Alice Example", call);
    }

    [Fact]
    public void CallerNamesAreAnsweredFromTheAddressBook()
    {
        string answer = null;
        Dictionary<string, string> answers = null;
        // One count for each of the two response events, so the wait ends only when both have
        // arrived.
        var done = new CountdownEvent(2);
        ca.ContactManager.OnGetOutlookContactNameResponse += (number, name) => { answer = number + "=" + name; done.Signal(); };
        ca.ContactManager.OnGetOutlookContactNameListResponse += names => { answers = names; done.Signal(); };

        // The dashed number finds the first contact by its digits.
        ca.ContactManager.GetOutlookContactName("03-1234-5678");
        ca.ContactManager.GetOutlookContactNameList(new List<string> { "201", "999" });

        Assert.True(done.Wait(10000));
        Assert.Equal("03-1234-5678=Alice Example", answer);
        Assert.Equal("Bob Example", answers["201"]);
        // A number with no contact is answered with an empty string rather than left out of the
        // dictionary.
        Assert.Equal(string.Empty, answers["999"]);
    }

    [Fact]
    public void ContactDataAndMenuPropertiesComeFromTheAssistant()
    {
        // Both handlers answer inside the request event. Because the service's Get calls return
        // those answers, the request must wait for the response that arrives during it.
        ca.ContactManager.OnGetContactsData += () => ca.ContactManager.GetContactsDataResponse(new List<ContactGroup>
        {
            new ContactGroup { Name = "Sales", Contacts = new List<Contact> { new Contact { Name = "Carol", PhoneOffice = "202", ContactType = ContactType.Extension } } }
        });
        ca.ContactManager.OnGetContactMenuProperty += contact => ca.ContactManager.GetContactMenuPropertyResponse(new Dictionary<ContextMenuPropertyType, ItemProperty>
        {
            { ContextMenuPropertyType.Call, new ItemProperty { Text = "Call " + contact.PhoneOffice, Enabled = true, Visible = true } }
        });

        List<ContactGroup> groups = service.GetContactsData();
        Dictionary<ContextMenuPropertyType, ItemProperty> menu = service.GetContactMenuProperty(groups[0].Contacts[0]);

        Assert.Equal("Carol", groups.Single().Contacts.Single().Name);
        Assert.Equal("Call 202", menu[ContextMenuPropertyType.Call].Text);
        Assert.True(menu[ContextMenuPropertyType.Call].Enabled);
    }

    [Fact]
    public void PresenceListGetAndSetGoThroughTheAssistant()
    {
        var available = new PresenceStatus { Id = 1, Text = "Available", Image = new byte[] { 1, 2 } };
        PresenceStatus set = null;
        var setDone = new ManualResetEvent(false);
        ca.PresenceManager.OnGetPresenceStatusList += () => ca.PresenceManager.GetPresenceStatusListResponse(new List<PresenceStatus> { available, new PresenceStatus { Id = 2, Text = "Away" } });
        // Only 201 has a status; any other extension is answered with null.
        ca.PresenceManager.OnGetPresenceStatus += ext => ca.PresenceManager.GetPresenceStatusResponse(ext == "201" ? available : null);
        ca.PresenceManager.OnSetPresenceStatus += status => { set = status; setDone.Set(); };

        Assert.Equal(new[] { "Available", "Away" }, service.GetPresenceStatusList().Select(s => s.Text).ToArray());
        // The image bytes must arrive unchanged through the service.
        Assert.Equal(new byte[] { 1, 2 }, service.GetPresenceStatus("201").Image);
        // The set is one-way, so the test waits for the manager's event and checks the Id it
        // carried.
        service.SetPresenceStatus("201", new PresenceStatus { Id = 2 });
        Assert.True(setDone.WaitOne(10000));
        Assert.Equal(2, set.Id);
    }

    [Fact]
    public void SettingRequestsAreAnsweredByTheAssistant()
    {
        SettingManager settings = ca.SettingManager;
        settings.OnGetLanguageType += () => settings.GetLanguageTypeResponse("Japanese");
        settings.OnGetCallControlDisplaySetting += () => settings.GetCallControlDisplaySettingResponse(CallControlDisplayType.Default);
        settings.OnGetUmaSetting += () => settings.GetUmaSettingResponse(new UmaSetting { PlaybackWithPhone = true });
        settings.OnGetPresencePanelWidth += () => settings.GetPresencePanelWidthResponse(240);
        settings.OnGetWebMCUrl += () => settings.GetWebMCUrlResponse("http://127.0.0.1/mc");

        // All five settings together must come back within 10 s.
        var watch = System.Diagnostics.Stopwatch.StartNew();
        Assert.Equal("Japanese", service.GetLanguageType());
        Assert.Equal(CallControlDisplayType.Default, service.GetCallControlDisplaySetting());
        Assert.True(service.GetUmaSetting().PlaybackWithPhone);
        Assert.Equal(240, service.GetPresencePanelWidth());
        Assert.Equal("http://127.0.0.1/mc", service.GetWebMCUrl());
        Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), "an answer was waited for past its arrival");
    }

    [Fact]
    public void ChatStartFromTheAddInReachesTheAssistant()
    {
        string chat = null;
        var done = new ManualResetEvent(false);
        ca.ChatManager.OnStartChat += (asscId, type, number) => { chat = asscId + " " + type + " " + number; done.Set(); };

        // The chat request's assistant id, type and number must reach the manager unchanged.
        service.StartChat(1, ChatType.Single, "201");

        Assert.True(done.WaitOne(10000));
        Assert.Equal("1 Single 201", chat);
    }

    [Fact]
    public void ContactMenuIsBuiltAsRibbonXml()
    {
        XmlDocument sender = new XmlDocument();
        // An upper-case sender address still finds the first contact, and its menu is rendered as
        // ribbon XML.
        sender.LoadXml(((RibbonContactMenu)f.AddIn.ContactMenuManager.PopulateContactMenu(new MailAddress("ALICE@example.com", "Alice"))).GetContent());
        XmlDocument unknown = new XmlDocument();
        // An address with no contact, whose display name is the address itself, is labelled with
        // the part before the @.
        unknown.LoadXml(((RibbonContactMenu)f.AddIn.ContactMenuManager.PopulateContactMenu(new MailAddress("dave@example.com", "dave@example.com"))).GetContent());
        // The second contact's mobile number written without spaces finds that contact.
        f.AddIn.ContactMenuManager.PopulateContactMenuForContacts("09011112222");
        XmlDocument byNumber = new XmlDocument();
        byNumber.LoadXml(((RibbonContactMenu)f.AddIn.ContactMenuManager.GetContactMenu()).GetContent());

        var ns = new XmlNamespaceManager(sender.NameTable);
        // The prefix r binds the ribbon customUI namespace that the menu XML is written in, so the
        // XPath queries below match its elements.
        ns.AddNamespace("r", "http://schemas.microsoft.com/office/2006/01/customui");
        // Each contact is a submenu inside the root menu; its buttons are call then email, and the
        // first button's tag is the contact's business number.
        XmlElement alice = (XmlElement)sender.SelectSingleNode("/r:menu/r:menu", ns);
        Assert.Equal("Alice Example", alice.GetAttribute("label"));
        Assert.Equal(new[] { "CallRibbonMenuItemClicked", "EmailRibbonMenuItemClicked" },
            alice.SelectNodes("r:button/@onAction", ns).Cast<XmlNode>().Select(a => a.Value).ToArray());
        Assert.Equal("+81 3 1234 5678", alice.SelectSingleNode("r:button/@tag", ns).Value);
        Assert.Equal("dave", ((XmlElement)unknown.SelectSingleNode("/r:menu/r:menu", ns)).GetAttribute("label"));
        Assert.Equal("Bob Example", ((XmlElement)byNumber.SelectSingleNode("/r:menu/r:menu", ns)).GetAttribute("label"));
    }
}

public class MailClientRuleTests
{
    [Fact]
    public void SignInAndChangePasswordReturnOnTheirResults()
    {
        LoginManager login = new CommunicationManager().LoginManager;
        // GeneralLogin is replaced by a delegate that reports both results at once, so SignIn and
        // ChangePassword return the values they were given.
        login.GeneralLogin = () => { login.SignInResult(true, null, CallControlDisplayType.Default); login.ChangePasswordResult(true); };

        var watch = System.Diagnostics.Stopwatch.StartNew();
        Assert.True(login.SignIn("201", "pw", null, false));
        Assert.True(login.ChangePassword("201", "new", "pw"));
        // The two calls together must return within 5 s, so each returns on its result.
        Assert.True(watch.Elapsed < TimeSpan.FromSeconds(5), "waited " + watch.Elapsed);
    }

    [Fact]
    public void ARefusedSignInAndPasswordChangeAreReportedAsFailed()
    {
        LoginManager login = new CommunicationManager().LoginManager;
        // Both results are reported false, and both calls must then return false.
        login.GeneralLogin = () => { login.SignInResult(false, null, CallControlDisplayType.Default); login.ChangePasswordResult(false); };

        Assert.False(login.SignIn("201", "wrong", null, false));
        Assert.False(login.ChangePassword("201", "new", "wrong"));
    }

    [Fact]
    public void ACallWhileNoAssistantIsConnectedIsReportedUnanswered()
    {
        // The add-in's connector has no channel (no assistant ran when it started): the call is told unanswered.
        System.IO.TextWriter console = Console.Out;
        var output = new System.IO.StringWriter();
        Console.SetOut(output);
        try
        {
            // A new add-in that was never started has no connection, so the call gets no answer.
            Program.Command(new AddIn(new List<IContactContextMenu>()), "call 102");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("The assistant did not answer", output.ToString());
    }

    [Fact]
    public void PhoneNumbersCompareByTheirDigits()
    {
        PhoneResolver r = PhoneResolver.Instance;
        // The country code form and the leading-zero form have the same digits here, so they
        // compare equal; "201" and "0201" are equal as well.
        Assert.True(r.CompareNumber("+81 3-1234-5678", "03 1234 5678"));
        Assert.True(r.CompareNumber("201", "0201"));
        // A longer number ending in the same digits does not match. A null number, or one with no
        // digits, never matches.
        Assert.False(r.CompareNumber("201", "+1 555 555 0201"));
        Assert.False(r.CompareNumber(null, "201"));
        Assert.False(r.CompareNumber("-", "-"));
    }
}
