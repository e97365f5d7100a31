extern alias CAProgram;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CAProgram::CA.Conference;
using CAProgram::CA.DataStructure;
using CAProgram::CA.Main;
using ClientEngine.DataStructure;
using Components.CDialog;
using Xunit;

/// <summary>One logged-in CA for every test class that needs one: the CA keeps its state in statics, so a
/// second CMain in this process would not start clean.</summary>
[CollectionDefinition("CA", DisableParallelization = true)]
public class CaCollection : ICollectionFixture<ConferenceCa>
{
}

/// <summary>
/// The Communication Assistant (CMain, as Program.Main makes it) on its own UI thread, logged in as
/// extension 101 to the stand-in phone system, for the conference tests.
/// </summary>
public class ConferenceCa : IDisposable
{
    static string s_Home = null;
    public readonly PhoneSystemProcess Pbx;
    public Form Main;
    readonly Thread m_UiThread;

    public ConferenceCa() : this(null)
    {
    }

    /// <summary>grant: a control command to the stand-in before the login (e.g. "mode 101 console").</summary>
    protected ConferenceCa(string grant)
    {
        // CA keeps its databases and logs under the user's application data: a fresh folder per
        // test run, kept for every CA of the run (CA's database paths are fixed at its first start).
        if (s_Home == null)
        {
            s_Home = Path.Combine(Path.GetTempPath(), "conf-test-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", s_Home);
        }
        // A CA that ran before in this test process has closed its databases: the program opens
        // them again only when their shared connections are gone, as at a fresh start.
        Type settings = typeof(CMain).Assembly.GetType("CA.DataBase.CDB_SETTING");
        settings.GetField("APP_SQCONN").SetValue(null, null);
        settings.GetField("USER_SQCONN").SetValue(null, null);
        Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lorvolin", "Communication Assistant", "LOG"));

        LoggerIF.CDebugLog.bIsDebugLogOn = true;
        Pbx = new PhoneSystemProcess();
        if (grant != null)
            Pbx.Command(grant);

        m_UiThread = new Thread(() =>
        {
            ConstructorInfo ctor = typeof(CMain).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(string) }, null);
            Main = (Form)ctor.Invoke(new object[] { "Microsoft Sans Serif" });
            // As Program.Main: the constructor closes the form itself when the start-up fails.
            if (!Main.IsDisposed)
                Application.Run(Main);
        });
        m_UiThread.SetApartmentState(ApartmentState.STA);
        m_UiThread.IsBackground = true;
        m_UiThread.Start();
        Wait(() => Main != null && Main.IsHandleCreated, 30, "CA did not start");
        // The join service listens on a free port (CMain's start sets the default), apart from any
        // other CA on this machine.
        CDataBuffer.iConfAckPort = FreePort();

        Ui(() => ((CAProgram::CA.Login.CLogin)Field(Main, "CALogin")).clickedLogin("127.0.0.1", "101", Pbx.Port, "1234"));
        Wait(() => Ui(() => (bool)Field(Main, "bIsAcqSuccess")), 90, "CA did not log in");
        // The own PBX's list, as the user picks its tab (after login the first tab, My List, shows).
        Ui(() => ((Components.CCustomTabControl.CCustomTabControl)Field(Field(Main, "myCA"), "tab_MyList")).RestorePreviousSelection(CDataBuffer.OwnServerAscId, Components.CCustomTabControl.TabCategorize.OwnPBX));
    }

    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>Where control c lies in its ancestor's client area.</summary>
    public static System.Drawing.Rectangle Within(Control c, Control ancestor)
    {
        System.Drawing.Rectangle r = c.Bounds;
        for (Control p = c.Parent; p != ancestor; p = p.Parent)
            r.Offset(p.Location);
        return r;
    }

    /// <summary>Whether control c is shown whole: inside the client area of each of its parents up to top.</summary>
    public static bool ShownWhole(Control c, Control top)
    {
        for (Control p = c.Parent; p.ClientRectangle.Contains(Within(c, p)); p = p.Parent)
        {
            if (p == top)
                return true;
        }
        return false;
    }

    public static object Field(object o, string name)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            if (f != null)
                return f.GetValue(o);
        }
        throw new MissingFieldException(o.GetType().Name, name);
    }

    public void Ui(Action a)
    {
        Main.Invoke(a);
    }

    public T Ui<T>(Func<T> f)
    {
        return (T)Main.Invoke(f);
    }

    /// <summary>Posts a click, so a modal dialog it opens does not hold up the test thread.</summary>
    public void Click(Control c)
    {
        Main.BeginInvoke(new Action(() => ((Button)c).PerformClick()));
    }

    public void Wait(Func<bool> condition, int seconds, string message)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (DateTime.Now < end)
        {
            if (condition())
                return;
            Thread.Sleep(200);
        }
        Assert.True(condition(), message);
    }

    public T OpenForm<T>(int seconds) where T : Form
    {
        T form = null;
        Wait(() => (form = Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible))) != null, seconds, typeof(T).Name + " did not open");
        return form;
    }

    /// <summary>Answers the next message box with result.</summary>
    public void Answer(DialogResult result)
    {
        Answer(null, result);
    }

    /// <summary>Answers the message box showing message (any, when null) with result.</summary>
    public void Answer(string message, DialogResult result)
    {
        Wait(() => Ui(() =>
        {
            CMessageBox box = Application.OpenForms.OfType<CMessageBox>().FirstOrDefault(f => f.Visible && f.Modal && (message == null || ((Label)Field(f, "lblMessage")).Text == message));
            if (box == null)
                return false;
            box.DialogResult = result;
            return true;
        }), 10, "no message box");
    }

    public void Dispose()
    {
        try
        {
            // The program's own exit without its prompt (logout, event thread, services), then
            // the end of the message loop.
            Main.BeginInvoke(new Action(() =>
            {
                try
                {
                    typeof(CMain).GetMethod("CAClose", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { true });
                }
                finally
                {
                    Application.ExitThread();
                }
            }));
            m_UiThread.Join(10000);
        }
        catch (Exception)
        {
        }
        Pbx.Dispose();
    }
}

/// <summary>
/// The conference jobs of CA, through the windows as CMain opens them: the management
/// window from the menu, the setting window, the room of a started conference, its member
/// controls, and join requests from another CA.
/// </summary>
[Collection("CA")]
public class ConferenceTests
{
    readonly ConferenceCa m_Ca;

    public ConferenceTests(ConferenceCa ca)
    {
        m_Ca = ca;
    }

    ConferenceManagement OpenManagement()
    {
        // The main screen's conference button, as a user presses it.
        m_Ca.Ui(() => ((Button)ConferenceCa.Field(ConferenceCa.Field(m_Ca.Main, "myCA"), "conferenceButton")).PerformClick());
        return m_Ca.OpenForm<ConferenceManagement>(20);
    }

    static List<ConferenceRoomPanel> Rooms(ConferenceManagement management)
    {
        var table = (TableLayoutPanel)ConferenceCa.Field(management, "tableLayoutPanel");
        return table.Controls.OfType<ConferenceRoomPanel>().ToList();
    }

    /// <summary>Saves a setting named Name with the members' extensions through the setting window.</summary>
    void SaveSetting(ConferenceManagement management, string name, string pin, bool allowJoin, params string[] members)
    {
        m_Ca.Click((Control)ConferenceCa.Field(management, "btnEditSetting"));
        ConferenceRoomEdit edit = m_Ca.OpenForm<ConferenceRoomEdit>(10);
        m_Ca.Ui(() =>
        {
            ((TextBox)ConferenceCa.Field(edit, "txtName")).Text = name;
            ((TextBox)ConferenceCa.Field(edit, "txtPIN")).Text = pin;
            ((CheckBox)ConferenceCa.Field(edit, "cbAllowJoin")).Checked = allowJoin;
            foreach (string ext in members)
            {
                // As the contact list's "add member to conference" does.
                var add = new ConfSettingStruct();
                add.User.OfficePhone = ext;
                add.User.DisplayName = "Member " + ext;
                CDataBuffer.m_ConferenceData.TriggerOnConfSettingEvents(ConfSettingStruct.EVENTTYPE.ADDMEMBER, add);
            }
        });
        m_Ca.Wait(() => m_Ca.Ui(() => CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() == members.Length), 10, "members not added");
        m_Ca.Click((Control)ConferenceCa.Field(edit, "btnSave"));
        m_Ca.Wait(() => m_Ca.Ui(() => SavedSetting(name) != null), 10, "setting not saved");
        m_Ca.Ui(() => edit.Close());
        m_Ca.Wait(() => m_Ca.Ui(() => edit.IsDisposed), 10, "setting window did not close");
    }

    static clsDBConferenceGroup SavedSetting(string name)
    {
        var groups = new List<clsDBConferenceGroup>();
        CDataBuffer.m_ConferenceData.GetAllDBConferenceGroups(groups);
        clsDBConferenceGroup g = groups.FirstOrDefault(e => e.Name == name);
        if (g != null)
            CDataBuffer.m_ConferenceData.GetDBConferenceGroupMember(g);
        return g;
    }

    ConferenceRoom StartRoom(ConferenceManagement management, int room, string setting)
    {
        ConferenceRoomPanel panel = m_Ca.Ui(() => Rooms(management).First(p => p.GroupNo == room));
        m_Ca.Ui(() => ((ComboBox)ConferenceCa.Field(panel, "cbSetting")).SelectedItem = setting);
        m_Ca.Click((Control)ConferenceCa.Field(panel, "btnRoom"));
        return m_Ca.OpenForm<ConferenceRoom>(30);
    }

    static ConferenceMemberPanel Slot(ConferenceRoom room, string ext)
    {
        var table = (TableLayoutPanel)ConferenceCa.Field(room, "tblLPParticipant");
        return table.Controls.OfType<ConferenceMemberPanel>().FirstOrDefault(p => p.CurrentPanel != ConferenceMemberPanel.PANEL.EMPTYSLOT && p.Member.GetSelectedExt(true) == ext);
    }

    void EndRoom(ConferenceRoom room)
    {
        m_Ca.Click((Control)ConferenceCa.Field(room, "btnEndConference"));
        m_Ca.Wait(() => m_Ca.Ui(() => room.IsDisposed), 20, "room did not close");
        m_Ca.Wait(() => !m_Ca.Pbx.Command("calls").Contains("101"), 20, "conference calls left");
    }

    [Fact]
    public void Management_ListsTheRoomsOfThePhoneSystem()
    {
        ConferenceManagement management = OpenManagement();

        List<ConferenceRoomPanel> rooms = m_Ca.Ui(() => Rooms(management));
        Assert.Equal(CDataBuffer.m_ConferenceData.MaxGroup, rooms.Count);
        m_Ca.Wait(() => m_Ca.Ui(() => ((Label)ConferenceCa.Field(rooms[0], "lblRoomName")).Text == "Morning meeting"), 10, "room 1 not listed");
        Assert.Equal("Project room", m_Ca.Ui(() => ((Label)ConferenceCa.Field(rooms[1], "lblRoomName")).Text));
        Assert.Equal(CConstant.GetInstance.CONF_CMW_STATUSIDLE, m_Ca.Ui(() => ((Label)ConferenceCa.Field(rooms[0], "lblRoomStatus")).Text));

        m_Ca.Ui(() => management.Close());
    }

    [Fact]
    public void Setting_IsSavedAndDeletedInTheDatabase()
    {
        ConferenceManagement management = OpenManagement();
        SaveSetting(management, "Weekly", "4321", false, "102", "103");

        clsDBConferenceGroup saved = m_Ca.Ui(() => SavedSetting("Weekly"));
        Assert.Equal("4321", saved.PIN);
        Assert.False(saved.IsAllowJoin);
        Assert.Equal(new[] { "102", "103" }, saved.Members.Select(m => m.GetSelectedExt(true)).ToArray());

        // Delete: the setting window with the group chosen, confirmed.
        m_Ca.Click((Control)ConferenceCa.Field(management, "btnEditSetting"));
        ConferenceRoomEdit edit = m_Ca.OpenForm<ConferenceRoomEdit>(10);
        m_Ca.Ui(() => ((ComboBox)ConferenceCa.Field(edit, "cbGroup")).Text = "Weekly");
        m_Ca.Click((Control)ConferenceCa.Field(edit, "btnDelete"));
        m_Ca.Answer("Do you want to delete this conference setting?", DialogResult.Yes);
        m_Ca.Wait(() => m_Ca.Ui(() => SavedSetting("Weekly") == null), 10, "setting not deleted");
        m_Ca.Ui(() => edit.Close());
        m_Ca.Ui(() => management.Close());
    }

    [Fact]
    public void Setting_ShowsTheGroupsNamePinAndJoinBoxesAboveTheMembers()
    {
        ConferenceManagement management = OpenManagement();
        m_Ca.Click((Control)ConferenceCa.Field(management, "btnEditSetting"));
        ConferenceRoomEdit edit = m_Ca.OpenForm<ConferenceRoomEdit>(10);
        m_Ca.Ui(() =>
        {
            int members = ConferenceCa.Within((Control)ConferenceCa.Field(edit, "tblLPParticipant"), edit).Top;
            foreach (string box in new[] { "txtName", "txtPIN", "cbAllowJoin" })
            {
                Control c = (Control)ConferenceCa.Field(edit, box);
                Assert.True(ConferenceCa.ShownWhole(c, edit) && ConferenceCa.Within(c, edit).Bottom <= members, box + " is cut off or under the members");
            }
        });
        m_Ca.Ui(() => edit.Close());
        m_Ca.Ui(() => management.Close());
    }

    [Fact]
    public void Conference_StartsAndMembersFollowTheCallEvents_HoldMuteDisconnect()
    {
        ConferenceManagement management = OpenManagement();
        SaveSetting(management, "Team", "1111", true, "102", "103");

        ConferenceRoom room = StartRoom(management, 1, "Team");
        m_Ca.Wait(() => m_Ca.Ui(() => Slot(room, "102") != null && Slot(room, "103") != null), 20, "members not in the room");
        Assert.Equal(CDataStrucMain.LineStatus.LINE_CALLING, m_Ca.Ui(() => Slot(room, "102").Member.ExtensionStatus));

        m_Ca.Pbx.Command("answer 102");
        m_Ca.Wait(() => m_Ca.Ui(() => Slot(room, "102").Member.ExtensionStatus == CDataStrucMain.LineStatus.Busy), 20, "102 not talking");

        // Hold, mute and back to normal, pressed on the member's strip (shown whole in its slot),
        // go to the phone system; its flow events update the slot.
        Assert.True(m_Ca.Ui(() => ConferenceCa.ShownWhole((Control)ConferenceCa.Field(Slot(room, "102"), "tsMemberControl"), Slot(room, "102"))), "the member's controls are cut off");
        foreach (var control in new[] { "tsbHold", "tsbMute", "tsbNormal" })
        {
            m_Ca.Ui(() => ((ToolStripItem)ConferenceCa.Field(Slot(room, "102"), control)).PerformClick());
            CDataStrucMain.ConfFlowStatus expected = control == "tsbHold" ? CDataStrucMain.ConfFlowStatus.HOLD_CFSTUS :
                control == "tsbMute" ? CDataStrucMain.ConfFlowStatus.MUTE_CFSTUS : CDataStrucMain.ConfFlowStatus.NORMAL_CFSTUS;
            m_Ca.Wait(() => m_Ca.Ui(() => Slot(room, "102").Member.FlowStatus == expected), 20, "102 not " + expected);
        }

        // Disconnect: the member's call ends.
        m_Ca.Ui(() => ((Button)ConferenceCa.Field(Slot(room, "102"), "btnClose")).PerformClick());
        m_Ca.Wait(() => m_Ca.Ui(() => Slot(room, "102").Member.ExtensionStatus == CDataStrucMain.LineStatus.LINE_CALLEND), 20, "102 not disconnected");

        EndRoom(room);
        m_Ca.Ui(() => { if (!management.IsDisposed) management.Close(); });
    }

    [Fact]
    public void JoinRequest_IsAcceptedAndRefused()
    {
        ConferenceManagement management = OpenManagement();
        SaveSetting(management, "Open", "2222", true, "102");
        ConferenceRoom room = StartRoom(management, 2, "Open");
        m_Ca.Wait(() => m_Ca.Ui(() => Slot(room, "102") != null), 20, "room not running");

        // Two other CAs (extensions 104 and 105) ask to join through the join service.
        var answers = new Dictionary<string, clsConferenceCommToken>();
        var peers = new List<clsConferenceAckController>();
        try
        {
            foreach (string ext in new[] { "104", "105" })
            {
                int peerPort = ConferenceCa.FreePort();
                var peer = new clsConferenceAckController(peerPort);
                peers.Add(peer);
                string member = ext;
                peer.OnMessageReceived += (s, e) => { lock (answers) answers[member] = e.Value1; };

                var request = new clsConferenceCommToken();
                request.MessageType = clsConferenceCommToken.CommunicationType.JoinRequest;
                request.OwnExtension = ext;
                request.TokenExtension = "101";
                request.ClientIP = "127.0.0.1";
                request.ClientPort = CDataBuffer.iConfAckPort;
                request.TokenIP = "127.0.0.1";
                request.TokenPort = peerPort;
                request.RequestInfo.GroupNo = 2;
                Assert.True(peer.SendMessage(request));
                m_Ca.Wait(() => m_Ca.Ui(() => Slot(room, member) != null && Slot(room, member).CurrentPanel == ConferenceMemberPanel.PANEL.NEWMEMBERSLOT), 20, ext + " not asking in the room");
            }

            // 104 is allowed: it gets the room's dial string; 105 is refused.
            m_Ca.Ui(() => ((Button)ConferenceCa.Field(Slot(room, "104"), "btnAllowNewMember")).PerformClick());
            m_Ca.Ui(() => ((Button)ConferenceCa.Field(Slot(room, "105"), "btnNotAllowNewMember")).PerformClick());
            m_Ca.Wait(() => { lock (answers) return answers.Count == 2; }, 20, "no answers");

            clsConferenceCommToken allowed = answers["104"], refused = answers["105"];
            Assert.Equal(clsConferenceCommToken.CommunicationType.JoinResponse, allowed.MessageType);
            Assert.Equal(clsConferenceCommToken.ResultType.OK, allowed.Result);
            Assert.EndsWith("2222#", allowed.MakeCallString);
            Assert.Equal(2, allowed.GroupID);
            Assert.Equal(clsConferenceCommToken.ResultType.NG, refused.Result);
            Assert.Equal(clsConferenceCommToken.ReasonTypeEnum.NotAllowJoin, refused.ReasonType);
            m_Ca.Wait(() => m_Ca.Ui(() => Slot(room, "105") == null), 10, "105 still in the room");
        }
        finally
        {
            foreach (var peer in peers)
                peer.Dispose();
        }

        EndRoom(room);
        m_Ca.Ui(() => { if (!management.IsDisposed) management.Close(); });
    }
}
