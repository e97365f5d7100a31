using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The CA from its start, as Program.Main joins it (the log folder, then CMain run as the
/// application's form), against the stand-in phone system: first-run settings, login, the PBX
/// acquisition, the main screen, a refused password, exit saving the window state. Each CA runs
/// in its own AppDomain (it keeps its state in statics) with its settings and databases in a
/// fresh folder; the screens are driven through their own controls.
/// </summary>
[Collection("GUI")]
public class StartTests : CAStartFolder
{
    public StartTests() : base("ca-start-")
    {
    }

    /// <summary>Starts a CA whose first-run settings are already saved (server = the stand-in).</summary>
    CAHandle StartSetUp()
    {
        CAHandle ca = CAHandle.Start();
        Assert.Equal("FirstSetting", ca.Run.Screen());
        ca.Run.SaveFirstSetting("127.0.0.1", m_Pbx.Port, "101");
        return ca;
    }

    [Fact]
    public void FirstRunSettingsThenLoginScreen()
    {
        using (CAHandle h = CAHandle.Start())
        {
            CARun ca = h.Run;
            Assert.Equal("FirstSetting", ca.Screen());
            ca.SaveFirstSetting("127.0.0.1", m_Pbx.Port, "101");
            Assert.Equal("Login", ca.Screen());
            Assert.Equal("101|127.0.0.1|" + m_Pbx.Port, ca.LoginFields());
            Assert.True(ca.Exit(), "the CA did not end");
        }
        // The mark of the first run is kept: the next start opens the login screen.
        using (CAHandle h = CAHandle.Start())
        {
            CARun ca = h.Run;
            Assert.Equal("Login", ca.Screen());
            Assert.Equal("101|127.0.0.1|" + m_Pbx.Port, ca.LoginFields());
            Assert.True(ca.Exit(), "the CA did not end");
        }
    }

    [Fact]
    public void WrongPasswordIsRefused()
    {
        using (CAHandle h = StartSetUp())
        {
            CARun ca = h.Run;
            ca.Login("101", "9999");
            Assert.NotNull(ca.AnswerMessageBox(DialogResult.OK, 20000));
            Assert.Equal("Login", ca.Screen());
            Assert.Equal("The password is wrong.", ca.LoginMessage());
            Assert.False(ca.AcquisitionDone());
            Assert.True(ca.Exit(), "the CA did not end");
        }
    }

    [Fact]
    public void LoginAcquiresEveryStepAndShowsTheOwnExtension()
    {
        using (CAHandle h = StartSetUp())
        {
            CARun ca = h.Run;
            ca.Login("101", "1234");
            Assert.True(ca.WaitMainScreen(40000), "the main screen did not come");
            Assert.Equal("Main", ca.Screen());
            // The progress window ran its steps in order up to the time service, whose answer
            // ends the acquisition through CMain.
            Assert.Equal("GetTimeService", ca.AcquisitionStep());
            Assert.StartsWith("101", ca.SelfExtension());
            Assert.Contains("Basic-Express", ca.Title());
            Assert.True(ca.Exit(), "the CA did not end");
        }
    }

    const string TrialKey = "SOFTWARE\\Lorvolin\\Communication Assistant\\Trial";

    [Fact]
    public void TrialShowsItsDates()
    {
        // 103 has a Pro trial in the stand-in's file; no trial was run before on this machine.
        Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(TrialKey, false);
        try
        {
            using (CAHandle h = StartSetUp())
            {
                CARun ca = h.Run;
                ca.Login("103", "1234");
                string message = ca.AnswerDialog("CLoginMessageForm", DialogResult.OK, 30000);
                Assert.NotNull(message);
                Assert.Contains(DateTime.Now.ToString("d"), message);
                Assert.Contains(DateTime.Now.AddDays(60).ToString("d"), message);
                Assert.True(ca.WaitMainScreen(40000), "the main screen did not come");
                Assert.Equal("Communication Assistant Pro", ca.Title());
                Assert.True(ca.Exit(), "the CA did not end");
            }
        }
        finally
        {
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(TrialKey, false);
        }
    }

    [Fact]
    public void ExpiredTrialGivesBasicExpress()
    {
        Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(TrialKey, false);
        try
        {
            using (CAHandle h = StartSetUp())
            {
                CARun ca = h.Run;
                // The trial started 61 days ago (the record the CA keeps beside its databases).
                File.WriteAllLines(Path.Combine(m_Config, "Lorvolin", "Communication Assistant", "$TRIAL$"), new[]
                {
                    DateTime.Now.AddDays(-61).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture),
                    DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture),
                });
                ca.Login("103", "1234");
                Assert.NotNull(ca.AnswerDialog("CLoginMessageForm", DialogResult.OK, 30000));
                Assert.True(ca.WaitMainScreen(40000), "the main screen did not come");
                Assert.Equal("Communication Assistant Basic-Express", ca.Title());
                Assert.True(ca.Exit(), "the CA did not end");
            }
        }
        finally
        {
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(TrialKey, false);
        }
    }

    [Fact]
    public void LinkDownThenReconnects()
    {
        using (CAHandle h = StartSetUp())
        {
            CARun ca = h.Run;
            ca.Login("101", "1234");
            Assert.True(ca.WaitMainScreen(40000), "the main screen did not come");
            Assert.True(ca.AddContact("Ivy Drop", "0308882"), "the contact was not added");
            m_Pbx.Command("drop 101");
            Assert.True(ca.WaitReconnecting(true, 15000), "the lost link was not seen");
            Assert.True(ca.WaitNoConnection(true, 5000), "the screen does not show the lost link");
            // The CA retries every ReconnectionInterval (config.xml, 15 s) and logs in again.
            Assert.True(ca.WaitReconnecting(false, 60000), "no reconnection");
            Assert.True(ca.WaitMainScreen(30000), "the main screen did not come back");
            // The user database was opened again, not rebuilt empty.
            Assert.Equal("0308882", ca.ContactPhone("Ivy Drop"));
            Assert.True(ca.WaitNoConnection(false, 30000), "the screen still shows the link lost");
            Assert.True(ca.Exit(), "the CA did not end");
        }
    }

    /// <summary>Cuts 101's link; waits for the CA to see it, to log in again and to end the new session's acquisition.</summary>
    void DropAndLogInAgain(CARun ca)
    {
        m_Pbx.Command("drop 101");
        Assert.True(ca.WaitReconnecting(true, 15000), "the lost link was not seen");
        Assert.True(ca.WaitReconnecting(false, 30000), "no reconnection");
        // The new session's screen is set up when its acquisition ends.
        DateTime end = DateTime.UtcNow.AddSeconds(30);
        while (!ca.Loaded() && DateTime.UtcNow < end) Thread.Sleep(200);
        Assert.True(ca.Loaded(), "the acquisition did not end");
    }

    /// <summary>Reconnection tries (two unless given) a second apart (config.xml as the CA writes it, read at its start).</summary>
    void QuickReconnection(int tries = 2)
    {
        string dir = Path.Combine(m_Config, "Lorvolin", "Communication Assistant");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "config.xml"), "<config><DebugLog>0</DebugLog><ChatPort>42525</ChatPort><MemoCount>20</MemoCount><CommonContactMode>1</CommonContactMode><MaxMyListGroup>5</MaxMyListGroup><MaxMyListContact>128</MaxMyListContact><ReconnectionInterval>1</ReconnectionInterval><ReconnectionRetry>" + tries + "</ReconnectionRetry><ContactNameUpdateTimeInterval>5</ContactNameUpdateTimeInterval></config>");
    }

    [Fact]
    public void SupervisorLinkDownThenLogsInAgainInItsLayout()
    {
        m_Pbx.Command("mode 101 supervisor");
        QuickReconnection();
        using (CAHandle h = StartSetUp())
        {
            CARun ca = h.Run;
            ca.Login("101", "1234");
            Assert.True(ca.WaitMainScreen(40000), "the main screen did not come");
            Assert.Equal("1100x800", ca.SizeTo(1100, 800));
            const string counted = "601 0 0 0 2 0 Reset Report Refresh Report";
            Assert.Equal(counted, ca.SupervisorWindow(counted, 10000));
            DropAndLogInAgain(ca);
            Assert.Equal("Main", ca.Screen());
            Assert.Equal("1100x800", ca.SizeTo(-1, -1));
            Assert.Equal("Communication Assistant Supervisor", ca.Title());
            Assert.Equal("", ca.Menus());
            // The supervisor window works again and counts the agents as before the drop.
            Assert.Equal(counted, ca.SupervisorWindow(counted, 10000));
            // The link goes again as soon as the next re-login has logged in: its acquisition fails,
            // and a login by hand from the login screen brings the same screen back.
            Func<int> logins = () => { lock (m_Pbx.Output) return m_Pbx.Output.Count(l => l.EndsWith("login 101: ok")); };
            int before = logins();
            m_Pbx.Command("drop 101");
            DateTime end = DateTime.UtcNow.AddSeconds(30);
            while (logins() == before && DateTime.UtcNow < end) Thread.Sleep(20);
            m_Pbx.Command("drop 101");
            while (ca.Screen() != "Login" && DateTime.UtcNow < end) Thread.Sleep(200);
            Assert.Equal("Login", ca.Screen());
            Func<int> monitors = () => { lock (m_Pbx.Output) return m_Pbx.Output.Count(l => l.Contains(" StartMonitorICDGroup ")); };
            int monitored = monitors();
            m_Pbx.Command("call 0312345678 601");
            ca.Login("101", "1234");
            Assert.True(ca.WaitMainScreen(40000), "no login from the login screen");
            Assert.Equal("1100x800", ca.SizeTo(-1, -1));
            Assert.Equal("", ca.Menus());
            // The supervisor window made at this login supervises its group as at the first login: its agents and the call waiting.
            const string waiting = "601 0 0 0 2 1 Reset Report Refresh Report";
            Assert.Equal(waiting, ca.SupervisorWindow(waiting, 10000));
            Assert.True(monitors() > monitored, "the group's monitor was not asked for");
            Assert.True(ca.Exit(), "the CA did not end");
        }
    }

    [Fact]
    public void ReconnectionGivenUpShowsTheLoginScreenAgain()
    {
        // A supervisor's login, then one in another mode (Basic-Express on the other phone system), then a supervisor's again on a third.
        m_Pbx.Command("mode 101 supervisor");
        QuickReconnection();
        using (CAHandle h = StartSetUp())
        {
            CARun ca = h.Run;
            string loginSize = ca.SizeTo(-1, -1);
            ca.Login("101", "1234");
            Assert.True(ca.WaitMainScreen(40000), "the main screen did not come");
            Assert.Equal("340x800", ca.SizeTo(340, 800));
            m_Pbx.Dispose();
            Assert.True(ca.WaitReconnecting(true, 15000), "the lost link was not seen");
            DateTime end = DateTime.UtcNow.AddSeconds(30);
            while (ca.Screen() != "Login" && DateTime.UtcNow < end) Thread.Sleep(200);
            Assert.Equal("Login", ca.Screen());
            Assert.Equal(loginSize, ca.SizeTo(-1, -1));
            // The phone system is back (on another port): a login from that screen.
            using (PhoneSystemProcess pbx = new PhoneSystemProcess())
            {
                ca.Login("101", "1234", false, pbx.Port);
                Assert.True(ca.WaitMainScreen(40000), "no login from the login screen");
                Assert.Equal("340x800", ca.SizeTo(-1, -1));
                Assert.Equal("goTo history dial", ca.Menus());
            }
            end = DateTime.UtcNow.AddSeconds(30);
            while (ca.Screen() != "Login" && DateTime.UtcNow < end) Thread.Sleep(200);
            Assert.Equal("Login", ca.Screen());
            // A supervisor's login after the one in Basic-Express: its window counts the group's agents as at the first login.
            using (PhoneSystemProcess pbx = new PhoneSystemProcess())
            {
                pbx.Command("mode 101 supervisor");
                pbx.Command("call 0312345678 601");
                ca.Login("101", "1234", false, pbx.Port);
                Assert.True(ca.WaitMainScreen(40000), "no supervisor login from the login screen");
                const string waiting = "601 0 0 0 2 1 Reset Report Refresh Report";
                Assert.Equal(waiting, ca.SupervisorWindow(waiting, 10000));
                Assert.True(ca.Exit(), "the CA did not end");
            }
        }
    }

    [Fact]
    public void ReconnectionKeepsTheChosenGroupAndGivesFunctionKeysBack()
    {
        m_Pbx.Command("mode 101 pro");
        QuickReconnection();
        using (CAHandle h = StartSetUp())
        {
            CARun ca = h.Run;
            ca.Login("101", "1234");
            Assert.True(ca.WaitMainScreen(40000), "the main screen did not come");
            Assert.Equal("OwnPBX", ca.Tab("OwnPBX"));
            Assert.Equal("Private", ca.ContactGroup("Private"));
            DropAndLogInAgain(ca);
            Assert.Equal("Private", ca.ContactGroup(null));
            // The lost link disabled Go to -> Function Keys; the new session enables it again.
            Assert.True(ca.OpenFunctionKeys(), "Function Keys opened no bar after the re-login");
            Assert.True(ca.Exit(), "the CA did not end");
        }
    }

    const string ThemeKey = "SOFTWARE\\Lorvolin\\THEMESETTING";

    [Theory]
    [InlineData("btnOptionsOK")]
    [InlineData("btnOptionsCancel")]
    public void ThemeIsKeptOverARestart(string button)
    {
        Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(ThemeKey, false);
        try
        {
            using (CAHandle h = StartSetUp())
            {
                h.Run.Login("101", "1234");
                Assert.True(h.Run.WaitMainScreen(40000), "the main screen did not come");
                Assert.True(h.Run.SaveTheme(true, button), "the options did not save");
                // Mono writes the registry out within seconds of the change, or when the process
                // ends; the test's CA ends with its AppDomain, so the test waits for the write first.
                DateTime end = DateTime.UtcNow.AddSeconds(20);
                while (!Equals(1, Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\" + ThemeKey, "THEMESETTING", null)) && DateTime.UtcNow < end) Thread.Sleep(200);
                Assert.True(h.Run.Exit(), "the CA did not end");
            }
            // The next start makes its windows in the saved theme.
            using (CAHandle h = CAHandle.Start())
            {
                Assert.Equal("White", h.Run.Theme());
                Assert.True(h.Run.Exit(), "the CA did not end");
            }
        }
        finally
        {
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(ThemeKey, false);
        }
    }

    [Fact]
    public void ContactsSurviveARestart()
    {
        using (CAHandle h = StartSetUp())
        {
            h.Run.Login("101", "1234");
            Assert.True(h.Run.WaitMainScreen(40000), "the main screen did not come");
            Assert.True(h.Run.AddContact("Ivy Restart", "0308881"), "the contact was not added");
            Assert.True(h.Run.Exit(), "the CA did not end");
        }
        using (CAHandle h = CAHandle.Start())
        {
            h.Run.Login("101", "1234");
            Assert.True(h.Run.WaitMainScreen(40000), "the main screen did not come");
            Assert.Equal("0308881", h.Run.ContactPhone("Ivy Restart"));
            Assert.True(h.Run.Exit(), "the CA did not end");
        }
    }

    [Fact]
    public void LastTabIsKeptOverARestart()
    {
        // The tabs are a CA-server feature of the paid modes.
        m_Pbx.Command("mode 101 pro");
        using (CAHandle h = StartSetUp())
        {
            h.Run.Login("101", "1234");
            Assert.True(h.Run.WaitMainScreen(40000), "the main screen did not come");
            Assert.Equal("MyList", h.Run.Tab("MyList"));
            Assert.True(h.Run.Exit(), "the CA did not end");
        }
        using (CAHandle h = CAHandle.Start())
        {
            h.Run.Login("101", "1234");
            Assert.True(h.Run.WaitMainScreen(40000), "the main screen did not come");
            Assert.Equal("MyList", h.Run.Tab(null));
            Assert.True(h.Run.Exit(), "the CA did not end");
        }
    }

    [Fact]
    public void ExitSavesTheWindowState()
    {
        using (CAHandle h = StartSetUp())
        {
            CARun ca = h.Run;
            ca.Login("101", "1234");
            Assert.True(ca.WaitMainScreen(40000), "the main screen did not come");
            Assert.Equal("57,43 57,43 Normal", ca.MoveTo(57, 43));
            Assert.True(ca.Exit(), "the CA did not end");
        }
        using (CAHandle h = CAHandle.Start())
        {
            CARun ca = h.Run;
            // The saved place is where the next start puts the window; the login screen keeps
            // the last extension and server.
            Assert.Equal("Login", ca.Screen());
            Assert.Equal("57,43", ca.SavedLocation());
            Assert.Equal("101|127.0.0.1|" + m_Pbx.Port, ca.LoginFields());
            Assert.True(ca.Exit(), "the CA did not end");
        }
    }

    [Fact]
    public void WindowSizeIsKeptOverARestart()
    {
        using (CAHandle h = StartSetUp())
        {
            h.Run.Login("101", "1234");
            Assert.True(h.Run.WaitMainScreen(40000), "the main screen did not come");
            Assert.Equal("420x800", h.Run.SizeTo(420, 800));
            Assert.True(h.Run.Exit(), "the CA did not end");
        }
        // A CA started after others in this process can find the thread pool, which completes the tries'
        // connects, busy with their threads for some seconds (seen: 15 s under load): more tries.
        QuickReconnection(10);
        using (CAHandle h = CAHandle.Start())
        {
            h.Run.Login("101", "1234");
            Assert.True(h.Run.WaitMainScreen(40000), "the main screen did not come");
            Assert.Equal("420x800", h.Run.SizeTo(-1, -1));
            // Narrowed below the width it logged in at: a re-login after a lost link keeps the user's last width.
            Assert.Equal("340x800", h.Run.SizeTo(340, 800));
            DropAndLogInAgain(h.Run);
            Assert.Equal("340x800", h.Run.SizeTo(-1, -1));
            Assert.True(h.Run.Exit(), "the CA did not end");
        }
    }

    [Fact]
    public void AutomaticLoginKeepsTheSavedSizeAndOptionsOnTheScreen()
    {
        using (CAHandle h = StartSetUp())
        {
            h.Run.Login("101", "1234", true);
            Assert.True(h.Run.WaitMainScreen(40000), "the main screen did not come");
            Assert.Equal("420x800", h.Run.SizeTo(420, 800));
            Assert.True(h.Run.Exit(), "the CA did not end");
        }
        // Twice: the automatic login stays on.
        for (int i = 0; i < 2; i++)
        {
            using (CAHandle h = CAHandle.Start())
            {
                Assert.True(h.Run.WaitMainScreen(40000), "no automatic login");
                Assert.Equal("420x800", h.Run.SizeTo(-1, -1));
                Assert.Equal("on screen", h.Run.OptionsPlace());
                Assert.True(h.Run.Exit(), "the CA did not end");
            }
        }
    }

    [Fact]
    public void CallWindowPlaceIsKeptOverARestart()
    {
        using (CAHandle h = StartSetUp())
        {
            CARun ca = h.Run;
            ca.Login("101", "1234");
            Assert.True(ca.WaitMainScreen(40000), "the main screen did not come");
            m_Pbx.Command("call 101 102");
            Assert.Equal("150,120", ca.CallWindowPlace(150, 120, 15000));
            m_Pbx.Command("hangup 101");
            Assert.True(ca.Exit(), "the CA did not end");
        }
        using (CAHandle h = CAHandle.Start())
        {
            CARun ca = h.Run;
            ca.Login("101", "1234");
            Assert.True(ca.WaitMainScreen(40000), "the main screen did not come");
            m_Pbx.Command("call 101 103");
            Assert.Equal("150,120", ca.CallWindowPlace(-1, -1, 15000));
            m_Pbx.Command("hangup 101");
            Assert.True(ca.Exit(), "the CA did not end");
        }
    }
}

/// <summary>
/// A fresh folder for the user's application data of the CAs a test starts (the CA keeps config.xml, the logs and its
/// databases there) and the stand-in phone system they log in to.
/// </summary>
public abstract class CAStartFolder : IDisposable
{
    protected readonly string m_Config;
    readonly string m_OldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    protected readonly PhoneSystemProcess m_Pbx = new PhoneSystemProcess();

    protected CAStartFolder(string prefix)
    {
        m_Config = Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(m_Config);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_Config);
    }

    public virtual void Dispose()
    {
        m_Pbx.Dispose();
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_OldConfig);
        try
        {
            Directory.Delete(m_Config, true);
        }
        catch (IOException)
        {
        }
        catch (UnauthorizedAccessException)
        {
        }
    }
}

/// <summary>The test's side of one CA: its AppDomain, unloaded at the end.</summary>
public sealed class CAHandle : IDisposable
{
    readonly AppDomain m_Domain;
    public readonly CARun Run;

    CAHandle(AppDomain domain, CARun run)
    {
        m_Domain = domain;
        Run = run;
    }

    public static CAHandle Start()
    {
        string dir = Path.GetDirectoryName(new Uri(typeof(CARun).Assembly.CodeBase).LocalPath);
        AppDomain domain = AppDomain.CreateDomain("CA " + Guid.NewGuid().ToString("N"), null, new AppDomainSetup { ApplicationBase = dir });
        var run = (CARun)domain.CreateInstanceAndUnwrap(typeof(CARun).Assembly.FullName, typeof(CARun).FullName);
        var handle = new CAHandle(domain, run);
        string error = run.Start();
        if (error != null)
        {
            handle.Dispose();
            Assert.True(false, "the CA did not start: " + error);
        }
        return handle;
    }

    /// <summary>
    /// Ends the CA if it still runs. The domain is not unloaded: Mono aborts on unloading a domain
    /// whose threads (the engine's reader, the chat listener) are still there.
    /// </summary>
    public void Dispose()
    {
        Run.Stop();
    }
}

/// <summary>One CA in its own AppDomain; the calls run there and act on its forms on their thread.</summary>
public sealed class CARun : MarshalByRefObject
{
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    Thread m_Thread;
    Form m_Main;
    Exception m_Error;

    public override object InitializeLifetimeService()
    {
        return null;
    }

    /// <summary>What Program.Main does after its single-instance check, on an STA thread; null or the failure.</summary>
    public string Start()
    {
        Assembly ca = Assembly.Load("CA");
        var ready = new ManualResetEvent(false);
        m_Thread = new Thread(() =>
        {
            try
            {
                string appFolder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lorvolin"), "Communication Assistant");
                Directory.CreateDirectory(Path.Combine(appFolder, "Log"));
                m_Main = (Form)Activator.CreateInstance(ca.GetType("CA.Main.CMain", true), All, null, new object[] { "Microsoft Sans Serif" }, null);
                if (!m_Main.IsDisposed)
                {
                    m_Main.Shown += (s, e) => ready.Set();
                    Application.Run(m_Main);
                }
            }
            catch (Exception ex)
            {
                m_Error = ex;
            }
            finally
            {
                ready.Set();
            }
        });
        m_Thread.SetApartmentState(ApartmentState.STA);
        m_Thread.IsBackground = true;
        m_Thread.Start();
        if (!ready.WaitOne(30000)) return "no window in 30 s";
        if (m_Error != null) return m_Error.ToString();
        if (m_Main == null || m_Main.IsDisposed) return "the window closed at start";
        Thread.Sleep(500);
        return null;
    }

    T UI<T>(Func<T> f)
    {
        return (T)m_Main.Invoke(f);
    }

    static bool Shown(object form)
    {
        return form is Form && !((Form)form).IsDisposed && ((Form)form).Visible;
    }

    /// <summary>Which of CMain's screens shows: FirstSetting, Login, Progress or Main.</summary>
    public string Screen()
    {
        return UI(() =>
        {
            if (Shown(MiscTests.Member(m_Main, "myCA")) && (bool)MiscTests.Member(m_Main, "bIsAcqSuccess")) return "Main";
            if (Shown(MiscTests.Member(m_Main, "CAProgressingBar"))) return "Progress";
            if (Shown(MiscTests.Member(m_Main, "CALogin"))) return "Login";
            if (Shown(MiscTests.Member(m_Main, "CAFirstSetting"))) return "FirstSetting";
            return "none";
        });
    }

    public void SaveFirstSetting(string ip, int port, string ext)
    {
        UI(() =>
        {
            object fs = MiscTests.Member(m_Main, "CAFirstSetting");
            ((Control)MiscTests.Member(fs, "txtServer")).Text = ip;
            ((Control)MiscTests.Member(fs, "txtPort")).Text = port.ToString();
            ((Control)MiscTests.Member(fs, "txtExtension")).Text = ext;
            ((Button)MiscTests.Member(fs, "btnSave")).PerformClick();
            return 0;
        });
        Application.DoEvents();
    }

    public string LoginFields()
    {
        return UI(() =>
        {
            object login = MiscTests.Member(m_Main, "CALogin");
            return ((Control)MiscTests.Member(login, "txtExtension")).Text + "|" + ((Control)MiscTests.Member(login, "txtServer")).Text + "|" + ((Control)MiscTests.Member(login, "txtPort")).Text;
        });
    }

    public string LoginMessage()
    {
        return UI(() => ((Control)MiscTests.Member(MiscTests.Member(m_Main, "CALogin"), "lblMessage")).Text);
    }

    public void Login(string ext, string password, bool automatic = false, int port = 0)
    {
        UI(() =>
        {
            object login = MiscTests.Member(m_Main, "CALogin");
            if (port > 0) ((Control)MiscTests.Member(login, "txtPort")).Text = port.ToString();
            ((Control)MiscTests.Member(login, "txtExtension")).Text = ext;
            ((Control)MiscTests.Member(login, "txtPassword")).Text = password;
            ((CheckBox)MiscTests.Member(login, "chkAutoLogin")).Checked = automatic;
            ((Button)MiscTests.Member(login, "btnLogin")).PerformClick();
            return 0;
        });
    }

    /// <summary>Whether the session's acquisition has ended (CMain's bIsload, cleared when the link is lost).</summary>
    public bool Loaded()
    {
        return UI(() => (bool)MiscTests.Member(m_Main, "bIsload"));
    }

    public bool AcquisitionDone()
    {
        return UI(() => (bool)MiscTests.Member(m_Main, "bIsAcqSuccess"));
    }

    public bool WaitMainScreen(int timeout)
    {
        DateTime end = DateTime.UtcNow.AddMilliseconds(timeout);
        while (DateTime.UtcNow < end)
        {
            if (Screen() == "Main") return true;
            Thread.Sleep(200);
        }
        return false;
    }

    /// <summary>Waits until the CA is (or is no longer) reconnecting after a lost link.</summary>
    public bool WaitReconnecting(bool reconnecting, int timeout)
    {
        DateTime end = DateTime.UtcNow.AddMilliseconds(timeout);
        while (DateTime.UtcNow < end)
        {
            if (UI(() => (bool)MiscTests.Member(m_Main, "bIsLANReconnectionStarted")) == reconnecting) return true;
            Thread.Sleep(200);
        }
        return false;
    }

    /// <summary>Waits until the main screen's status reads (or no longer reads) No connection.</summary>
    public bool WaitNoConnection(bool shown, int timeout)
    {
        object constants = MiscTests.Member(m_Main.GetType().Assembly.GetType("CA.Main.CConstant", true), "GetInstance");
        DateTime end = DateTime.UtcNow.AddMilliseconds(timeout);
        while (DateTime.UtcNow < end)
        {
            if (UI(() => ((Control)MiscTests.Member(MiscTests.Member(m_Main, "myCA"), "lblExternalCalls")).Text == (string)MiscTests.Member(constants, "CA_NOCONNECTION")) == shown) return true;
            Thread.Sleep(200);
        }
        return false;
    }

    /// <summary>Picks the theme on the Options' Display page (opened from the main screen's menu) and saves it with OK, or with Cancel and Yes to the save prompt.</summary>
    public bool SaveTheme(bool white, string button)
    {
        object screen = UI(() => MiscTests.Member(m_Main, "myCA"));
        m_Main.BeginInvoke((Action)(() => ((ToolStripItem)MiscTests.Member(screen, "tsmOptions")).PerformClick()));
        Form options = null;
        DateTime end = DateTime.UtcNow.AddSeconds(20);
        while (options == null && DateTime.UtcNow < end)
        {
            Thread.Sleep(200);
            options = UI(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "COption" && f.Visible));
        }
        if (options == null) return false;
        UI(() => { ((RadioButton)MiscTests.Member(options, white ? "optWhite" : "optBlack")).Checked = true; return 0; });
        m_Main.BeginInvoke((Action)(() => ((Button)MiscTests.Member(options, button)).PerformClick()));
        if (button == "btnOptionsCancel" && AnswerMessageBox(DialogResult.Yes, 20000) == null) return false;
        // Done when the screen has disposed of it after its ShowDialog and applied the settings: with an exit
        // posted as soon as it was hidden, the CA at times did not end.
        end = DateTime.UtcNow.AddSeconds(20);
        while (!UI(() => options.IsDisposed) && DateTime.UtcNow < end) Thread.Sleep(200);
        return UI(() => options.IsDisposed);
    }

    /// <summary>The theme the CA's windows are made in.</summary>
    public string Theme()
    {
        return GlobalData.CData.ThemeSetting.ToString();
    }

    /// <summary>The last step the progress window ran.</summary>
    public string AcquisitionStep()
    {
        return UI(() =>
        {
            object acq = MiscTests.Member(m_Main, "CAProgressingBar");
            int step = (int)MiscTests.Member(acq, "m_CurrentStep");
            return ((System.Collections.IList)MiscTests.Member(acq, "m_Steps"))[step].GetType().Name;
        });
    }

    public string SelfExtension()
    {
        return UI(() => ((Control)MiscTests.Member(MiscTests.Member(m_Main, "myCA"), "lblSelfExtension")).Text);
    }

    /// <summary>The display names of one kind of contact (CAContactType name) in the main screen's own-PBX list.</summary>
    public string[] ContactNames(string contactType)
    {
        return UI(() =>
        {
            DataSet lists = (DataSet)MiscTests.Member(m_Main.GetType().Assembly.GetType("CA.Main.CDataBuffer", true), "g_dsContactListInfo");
            return lists.Tables["Main"].Rows.Cast<DataRow>().Where(r => Enum.ToObject(m_Main.GetType().Assembly.GetType("CA.Main.CEnum+CAContactType", true), r["ContactType"]).ToString() == contactType).Select(r => r["DisplayName"].ToString()).ToArray();
        });
    }

    /// <summary>Picks the first tab of this kind (OwnPBX, MyList...) as a click on it does (none: no pick); gives the active tab's kind.</summary>
    public string Tab(string kind)
    {
        return UI(() =>
        {
            var tabs = (Components.CCustomTabControl.CCustomTabControl)MiscTests.Member(MiscTests.Member(m_Main, "myCA"), "tab_MyList");
            Components.CCustomTabControl.TabProperties tab = tabs.TabCollection.FirstOrDefault(t => t.TabType.ToString() == kind);
            if (tab != null) tabs.RestorePreviousSelection(tab.Index, tab.TabType);
            return tabs.ActiveTab.TabType.ToString();
        });
    }

    /// <summary>Picks the group of this name in the box above the tabs as the user does (null: no pick); gives the box's text.</summary>
    public string ContactGroup(string name)
    {
        return UI(() =>
        {
            var box = (ComboBox)MiscTests.Member(MiscTests.Member(m_Main, "myCA"), "cb_ContactListGroup");
            if (name != null)
            {
                box.Focus();
                box.SelectedIndex = box.Items.IndexOf(name);
            }
            return box.Text;
        });
    }

    public string Title()
    {
        return UI(() => m_Main.Text);
    }

    /// <summary>Moves the window; gives where it is then.</summary>
    public string MoveTo(int x, int y)
    {
        UI(() => { m_Main.Location = new System.Drawing.Point(x, y); return 0; });
        Thread.Sleep(500);
        return UI(() => m_Main.Location.X + "," + m_Main.Location.Y + " " + MiscTests.Member(m_Main, "m_windowLeftLoc") + "," + MiscTests.Member(m_Main, "m_windowTopLoc") + " " + m_Main.WindowState);
    }

    /// <summary>Resizes the window as dragging its edge does (w >= 0); gives its size then.</summary>
    public string SizeTo(int w, int h)
    {
        if (w >= 0) UI(() => { m_Main.Size = new System.Drawing.Size(w, h); return 0; });
        Thread.Sleep(500);
        return UI(() => m_Main.Width + "x" + m_Main.Height);
    }

    /// <summary>Which of the main screen's Go to, History and Dial menus show.</summary>
    public string Menus()
    {
        return UI(() => string.Join(" ", new[] { "goTo", "history", "dial" }.Where(m => ((ToolStripItem)MiscTests.Member(MiscTests.Member(m_Main, "myCA"), m + "ToolStripMenuItem")).Available)));
    }

    /// <summary>Clicks Go to -> Function Keys on the main screen; whether its bar shows within 10 s.</summary>
    public bool OpenFunctionKeys()
    {
        UI(() => { ((ToolStripItem)MiscTests.Member(MiscTests.Member(m_Main, "myCA"), "functionKeysToolStripMenuItem")).PerformClick(); return 0; });
        Func<bool> shown = () => UI(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "CFunctionKey" && f.Visible));
        DateTime end = DateTime.UtcNow.AddSeconds(10);
        while (!shown() && DateTime.UtcNow < end) Thread.Sleep(200);
        return shown();
    }

    /// <summary>Waits until the supervisor window reads this (its group, agent counts, waiting calls and report buttons, "-" where disabled); gives what it reads then.</summary>
    public string SupervisorWindow(string expected, int timeout)
    {
        DateTime end = DateTime.UtcNow.AddMilliseconds(timeout);
        string shown;
        while ((shown = UI(() => string.Join(" ", new[] { "cboGroup", "lblLogin", "lblNotReady", "lblTalking", "lblLogout", "lblWaiting", "btnReset", "btnReport" }
            .Select(c => (Control)MiscTests.Member(MiscTests.Member(m_Main, "mySupervisor"), c)).Select(c => c.Enabled ? c.Text : "-")))) != expected && DateTime.UtcNow < end) Thread.Sleep(200);
        return shown;
    }

    /// <summary>Opens Options from the main screen's menu; whether it shows within the screen. It is closed again.</summary>
    public string OptionsPlace()
    {
        object screen = UI(() => MiscTests.Member(m_Main, "myCA"));
        m_Main.BeginInvoke((Action)(() => ((ToolStripItem)MiscTests.Member(screen, "tsmOptions")).PerformClick()));
        DateTime end = DateTime.UtcNow.AddSeconds(20);
        Form op = null;
        string place = "no Options";
        while (place != "on screen" && DateTime.UtcNow < end)
        {
            Thread.Sleep(200);
            op = op ?? UI(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "COption" && f.Visible));
            if (op != null) place = UI(() => System.Windows.Forms.Screen.FromControl(op).WorkingArea.Contains(op.Bounds) ? "on screen" : op.Bounds + " outside the screen");
        }
        if (op != null) UI(() => op.DialogResult = DialogResult.Cancel);
        // Closed before the test goes on: a close of the main screen posted while its modal loop still ran could end in that loop.
        while (op != null && UI(() => op.Visible) && DateTime.UtcNow < end.AddSeconds(10)) Thread.Sleep(100);
        return place;
    }

    /// <summary>Waits for the call window, moves it (x >= 0); gives where it is then.</summary>
    public string CallWindowPlace(int x, int y, int timeout)
    {
        DateTime end = DateTime.UtcNow.AddMilliseconds(timeout);
        Form win = null;
        while (win == null && DateTime.UtcNow < end)
        {
            Thread.Sleep(200);
            win = UI(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "CCallControl" && f.Visible));
        }
        if (win == null) return "no call window";
        if (x >= 0) UI(() => { win.Location = new System.Drawing.Point(x, y); return 0; });
        return UI(() => win.Location.X + "," + win.Location.Y);
    }

    /// <summary>The window place saved in the application database, as the start reads it.</summary>
    public string SavedLocation()
    {
        return UI(() =>
        {
            DataTable app = (DataTable)MiscTests.Member(m_Main.GetType().Assembly.GetType("CA.Main.CDataBuffer", true), "dtblAppInfo");
            return app.Rows[0]["X_Location"] + "," + app.Rows[0]["Y_Location"];
        });
    }

    /// <summary>Waits for one of the CA's message boxes, answers it and gives its text.</summary>
    public string AnswerMessageBox(DialogResult answer, int timeout)
    {
        return AnswerDialog("CMessageBox", answer, timeout);
    }

    static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
    {
        foreach (Control c in parent.Controls)
        {
            yield return c;
            foreach (Control inner in AllControls(c)) yield return inner;
        }
    }

    /// <summary>Waits for a dialog of the CA (by its class name), answers it and gives its labels' text.</summary>
    public string AnswerDialog(string typeName, DialogResult answer, int timeout)
    {
        DateTime end = DateTime.UtcNow.AddMilliseconds(timeout);
        while (DateTime.UtcNow < end && m_Thread.IsAlive)
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
            if (box != null)
            {
                return (string)box.Invoke((Func<string>)(() =>
                {
                    string text = string.Join(" ", AllControls(box).OfType<Label>().Select(l => l.Text).Where(t => !string.IsNullOrEmpty(t)));
                    box.DialogResult = answer;
                    return text;
                }));
            }
            Thread.Sleep(100);
        }
        return null;
    }

    /// <summary>Adds a personal contact as the screen's add does: its editor filled and OK pressed.</summary>
    public bool AddContact(string name, string phone)
    {
        object screen = UI(() => MiscTests.Member(m_Main, "myCA"));
        // On the own PBX's list, as the user picks its tab (after login the first tab, My List, shows).
        UI(() => ((Components.CCustomTabControl.CCustomTabControl)MiscTests.Member(screen, "tab_MyList")).RestorePreviousSelection((int)MiscTests.Member(m_Main.GetType().Assembly.GetType("CA.Main.CDataBuffer", true), "OwnServerAscId"), Components.CCustomTabControl.TabCategorize.OwnPBX));
        m_Main.BeginInvoke((Action)(() => screen.GetType().GetMethod("AddNewContactOperation", All).Invoke(screen, null)));
        DateTime end = DateTime.UtcNow.AddSeconds(10);
        Form editor = null;
        while (editor == null && DateTime.UtcNow < end)
        {
            Thread.Sleep(100);
            editor = UI(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "CContactList" && f.Visible));
        }
        if (editor == null) return false;
        UI(() =>
        {
            ((Control)MiscTests.Member(editor, "Contact_Name")).Text = name;
            ((Control)MiscTests.Member(editor, "Phone_Office")).Text = phone;
            editor.GetType().GetMethod("ButtonOK_Clicked", All).Invoke(editor, new object[] { null, EventArgs.Empty });
            return 0;
        });
        end = DateTime.UtcNow.AddSeconds(10);
        while (ContactPhone(name) != phone && DateTime.UtcNow < end) Thread.Sleep(200);
        return ContactPhone(name) == phone;
    }

    /// <summary>The office phone of the personal contact of this name, from the CA's contact list (null when none).</summary>
    public string ContactPhone(string name)
    {
        return UI(() =>
        {
            DataTable contacts = (DataTable)MiscTests.Member(m_Main.GetType().Assembly.GetType("CA.Main.CDataBuffer", true), "dtblContactList");
            DataRow row = contacts.Select("Contact_Name = '" + name + "'").FirstOrDefault();
            return row == null ? null : row["Phone_Office"].ToString();
        });
    }

    /// <summary>Closes the CA as its close button does, confirming its question; false when it does not end.</summary>
    public bool Exit()
    {
        m_Main.BeginInvoke((Action)(() => m_Main.Close()));
        AnswerMessageBox(DialogResult.Yes, 20000);
        return m_Thread.Join(30000);
    }

    public void Stop()
    {
        if (m_Thread.IsAlive)
        {
            try
            {
                m_Main.BeginInvoke((Action)(() => { m_Main.Dispose(); Application.ExitThread(); }));
            }
            catch (InvalidOperationException)
            {
            }
            m_Thread.Join(10000);
        }
        // What the end of the CA's process would end: the chat listener and the phone-system link,
        // so that no thread of this domain is left blocked when the test process ends.
        try
        {
            object screen = MiscTests.Member(m_Main, "myCA");
            screen.GetType().GetMethod("DisposeChatController", All).Invoke(screen, null);
        }
        catch (Exception)
        {
        }
        KXCstaAPI.CSTA_APIAdapter.Disconnect();
    }
}
