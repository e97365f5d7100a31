/*
 * Runs the UMA program's Main on a dedicated STA thread for each test, against a per-test copy of
 * the mailbox file whose path reaches VMAPI through the VMAPI_MAILBOXES variable. A background
 * thread polls ErrorHandler.MessageDlg, records each visible dialog's text into m_Shown and closes
 * it, so a test can assert which messages appeared without ever blocking on one. Tests drive UMA
 * by sending launcher strings, by calling private key and slider handlers through reflection on
 * the UI thread, and by reading labels through Invoke. The constructor resets static state an
 * earlier test left behind. Dispose closes the window if it is still open, waits for the UI thread
 * and deletes the mailbox copy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using UMA;
using Xunit;

/// <summary>
/// UMA's jobs from CProgram.Main, with the voice-mail stand-in (stubs/VMAPI) on a copy of its mailbox file.
/// Message dialogs are read and closed as they appear; the message and the language are handed to UMA's window as the
/// launcher (examples/UmaLauncher) hands them.
/// </summary>
[Collection("UMA")]
public class UmaTests : IDisposable
{
    /// <summary>
    /// Message file names in the mailbox copy; Open hands them to UMA after the "filename:" prefix.
    /// </summary>
    const string Message2 = "rcvm0101_00000002250302101500";   // 4.2 s, mailbox 101
    const string Message1 = "rcvm0101_00000001250301093000";   // 12.5 s, caller 0312345678
    /// <summary>
    /// Folder where UMA keeps UMA.dat, UMA.ini and its log; it is shared by all tests, so a file
    /// written here stays for the tests that follow.
    /// </summary>
    static readonly string Settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
        "Lorvolin", "Communication Assistant", "UM Playback Control");
    /// <summary>
    /// A new Guid per instance gives each test its own copy, so a test that deletes or appends to
    /// it touches no other test's data.
    /// </summary>
    readonly string m_Mailboxes = Path.Combine(Path.GetTempPath(), "uma-mailboxes-" + Guid.NewGuid() + ".txt");
    /// <summary>
    /// The watcher thread adds and the test thread reads, so every access locks the list itself.
    /// </summary>
    readonly List<string> m_Shown = new List<string>();
    /// <summary>
    /// Set by Start and joined by Ended; Dispose joins it unconditionally, so every test in this
    /// class must call Start.
    /// </summary>
    Thread m_Ui;
    /// <summary>
    /// Volatile so the watcher loop sees Dispose's write without a cached value.
    /// </summary>
    volatile bool m_Done;

    public UmaTests()
    {
        // Copied so tests that delete or add messages never change the file beside the test
        // binaries.
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mailboxes.txt"), m_Mailboxes);
        // Must be set before Main runs, since that is when VMAPI is first called with the mailbox
        // file.
        Environment.SetEnvironmentVariable("VMAPI_MAILBOXES", m_Mailboxes);
        // IsExit is a private static of CUMA; an earlier run that exited leaves it true, and it is
        // set back to false here.
        typeof(CUMA).GetField("IsExit", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        UMANotify.Connected = false;
        ErrorHandler.MessageDlg = null;   // of an earlier run's thread, as are forms it left unclosed
        FormCollector.lstBaseForm.Clear();
        GC.Collect();   // with the single-instance mutex of an earlier run
        // Finalizers run between the two collections, so objects they release are reclaimed by the
        // second one.
        GC.WaitForPendingFinalizers();
        GC.Collect();
        // The language files are where the program's data folder is, not beside the test runner.
        object languages = typeof(UMA.LanguageController).GetProperty("Instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        // The singleton comes from the private Instance property and gets its private mDirecory
        // field changed before any test or form loads a text through LanguageHelper.
        typeof(UMA.LanguageController).GetField("mDirecory", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(languages, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
        // One watcher per test instance; as a background thread it never keeps the process alive,
        // and it stops once Dispose sets m_Done.
        new Thread(WatchDialogs) { IsBackground = true }.Start();
    }

    public void Dispose()
    {
        CUMA uma = Uma();
        // Ended(0) tests without waiting; BeginInvoke is used so Dispose does not block if the
        // window is inside a modal loop.
        if (uma != null && !Ended(0)) uma.BeginInvoke(new Action(uma.Close));
        m_Done = true;
        // Asserting here makes a UI thread that hangs fail the test instead of leaking into the
        // next one.
        Assert.True(Ended(10000), "UMA did not end");
        // Deleted only after the UI thread has ended; File.Delete does not throw when
        // LosingTheServer has already removed the file.
        File.Delete(m_Mailboxes);
    }

    void WatchDialogs()
    {
        while (!m_Done)
        {
            // Read once into a local so a concurrent change of MessageDlg cannot alter the dialog
            // between the check and the Invoke.
            MessageDialog dlg = ErrorHandler.MessageDlg;
            try
            {
                // Recording and closing run on the dialog's own thread. The two caught exceptions
                // arise when the dialog or its handle disappears between the check and the Invoke,
                // and the loop simply tries again 100 ms later.
                if (dlg != null && dlg.Visible)
                    dlg.Invoke(new Action(() => { lock (m_Shown) m_Shown.Add(dlg.Message); dlg.Close(); }));
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
            Thread.Sleep(100);
        }
    }

    /// <summary>
    /// Copied under the lock so the caller can enumerate while the watcher keeps adding.
    /// </summary>
    string[] Shown() { lock (m_Shown) return m_Shown.ToArray(); }

    /// <summary>
    /// Message texts hold line breaks as the literal two characters backslash and n; replacing them
    /// makes the result comparable with what a dialog showed.
    /// </summary>
    static string Text(string code) { return LanguageHelper.GetMessage(code).Replace("\\n", Environment.NewLine); }

    /// <summary>Runs the program's Main with these start options on a UI thread of its own, which ends with Main and
    /// with it the single-instance mutex, as the program's process would. Mono posts the quit message of a message
    /// loop to the window of the first UI thread; that window is handed to this thread's queue first.</summary>
    void Start(params string[] args)
    {
        Thread ui = new Thread(() =>
        {
            // These are internal types of Mono's System.Windows.Forms, reached only through
            // reflection.
            Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            Type hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
            IntPtr foster = (IntPtr)x11.GetField("FosterParent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // FosterParent stays zero until some UI thread has created it, and then there is no
            // window to hand over.
            if (foster != IntPtr.Zero)
                hwnd.GetProperty("Queue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(
                    hwnd.GetMethod("ObjectFromHandle", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, new object[] { foster }),
                    x11.GetMethod("ThreadQueue", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(x11.GetMethod("GetInstance", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, null), new object[] { Thread.CurrentThread }));
            // CProgram and its Main are not public, so both are reached by reflection; args goes
            // in as the single element, and an exception from Main surfaces wrapped in
            // TargetInvocationException on this thread.
            typeof(CUMA).Assembly.GetType("UMA.CProgram").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
        });
        // Windows Forms expects its UI threads to run in a single-threaded apartment.
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        m_Ui = ui;
    }

    /// <summary>
    /// Join returns true once Main has returned; with 0 it only checks.
    /// </summary>
    bool Ended(int ms) { return m_Ui.Join(ms); }

    /// <summary>
    /// ToArray takes a snapshot because the UI thread may change the list during enumeration.
    /// </summary>
    static CUMA Uma() { return FormCollector.lstBaseForm.ToArray().OfType<CUMA>().FirstOrDefault(); }

    /// <summary>
    /// Polls up to 100 times, about 10 s in all. Each wait is the Join itself, so if UMA ends
    /// first, for example after a login error, the test fails at once and reports the dialogs
    /// shown.
    /// </summary>
    CUMA Shows()
    {
        for (int i = 0; i < 100; i++)
        {
            CUMA uma = Uma();
            if (uma != null && uma.IsHandleCreated && uma.Visible) return uma;
            Assert.False(Ended(100), "UMA ended: " + string.Join(" | ", Shown()));
        }
        throw new TimeoutException("UMA did not show");
    }

    static void Until(Func<bool> condition, int ms, string what)
    {
        // Checks every 50 ms for at most ms/50 rounds, so 5000 gives 100 rounds; the final check
        // after the loop lets a condition that came true during the last sleep pass.
        for (int i = 0; i < ms / 50 && !condition(); i++) Thread.Sleep(50);
        Assert.True(condition(), what);
    }

    /// <summary>Hands UMA's window a string as the launcher does (examples/UmaLauncher, here from this process).</summary>
    static void Launcher(string text)
    {
        // Sent from a pool thread and bounded to 10 s, so a window that never answers fails the
        // test instead of hanging it.
        Task<bool> sent = Task.Run(() => UmaLauncher.Program.Send(Process.GetCurrentProcess(), text));
        Assert.True(sent.Wait(10000) && sent.Result, "UMA takes nothing from the launcher");
    }

    /// <summary>Names the message to UMA as the launcher does; UMA plays it at once.</summary>
    static void Open(CUMA uma, string name)
    {
        Launcher("filename:" + name);
        // Returns only once CurrentStatus is Running, so callers can send player keys immediately.
        Until(() => Status(uma) == Define.MessageStatus.Running, 5000, "the message does not play");
    }

    static void Key(CUMA uma, Keys key)
    {
        // UMAKeyDown is private and runs on the UI thread with Alt added to the key, as the player
        // shortcuts are Alt combinations.
        uma.Invoke(new Action(() => typeof(CUMA).GetMethod("UMAKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(uma, new object[] { uma, new KeyEventArgs(Keys.Alt | key) })));
    }

    /// <summary>
    /// Invoke returns object, so the status read on the UI thread is cast back.
    /// </summary>
    static Define.MessageStatus Status(CUMA uma) { return (Define.MessageStatus)uma.Invoke(new Func<Define.MessageStatus>(() => uma.CurrentStatus)); }

    /// <summary>
    /// Find searches all child levels; indexing [0] throws if no control has that name.
    /// </summary>
    static string Label(CUMA uma, string name) { return (string)uma.Invoke(new Func<string>(() => uma.Controls.Find(name, true)[0].Text)); }

    [Fact]
    public void StartWithoutOptionsShowsTheEnglishG000013AndEnds()
    {
        Start();
        Assert.True(Ended(10000));
        // Comparing with a one-element array also asserts that no other dialog appeared.
        Assert.Equal(new[] { Text("G000013") }, Shown());
    }

    [Theory]
    [InlineData("999.1.1.1", "101", "1234", "G003001")]
    [InlineData("127.0.0.1", "1", "1234", "G003002")]
    [InlineData("127.0.0.1", "101", "12345678901234567", "G003003")]
    [InlineData("127.0.0.1", "101", "9999", "E003003")]
    public void LoginRefusesBadAddressMailboxPasswordAndTheWrongPassword(string ip, string mailbox, string password, string code)
    {
        // Each case breaks one start option: the address, the mailbox number, the password length
        // or the password itself.
        Start(ip, mailbox, password, "300", "Message", "EnglishUS", "0");
        Assert.True(Ended(10000));
        Assert.Equal(new[] { Text(code) }, Shown());
    }

    [Fact]
    public void LoginWithoutAPhoneToConnectGivesUpWithG000006()
    {
        // Mailbox 103 with no password logs in, but ends once no phone connects; the 15 s bound
        // leaves room for that wait.
        Start("127.0.0.1", "103", "<empty>", "300", "Message", "EnglishUS", "0");
        Assert.True(Ended(15000));
        Assert.Equal(new[] { Text("G000006") }, Shown());
    }

    [Fact]
    public void AnOpenedMessagePlaysAtOnceAndStopsAtItsPlayEnd()
    {
        Start("127.0.0.1", "101", "1234", "300", "Message", "EnglishUS", "0");
        CUMA uma = Shows();
        Open(uma, Message2);
        // The window title becomes the message name.
        Assert.Equal(Message2, (string)uma.Invoke(new Func<string>(() => uma.Text)));
        // The 4.2 s length shows as whole seconds, 00:04.
        Assert.Equal("/  00:04", Label(uma, "lblDuration"));
        // 8 s is about twice the message's 4.2 s, long enough for playback to reach its end.
        Until(() => Status(uma) == Define.MessageStatus.Stopped, 8000, "no play end");
        Assert.Empty(Shown());
    }

    [Fact]
    public void PlayerKeysPauseResumeForwardRewindStopAndTheSliderSeeks()
    {
        Start("127.0.0.1", "101", "1234", "300", "Message", "EnglishUS", "0");
        CUMA uma = Shows();
        Open(uma, Message1);
        // Forward moves from 00:00 to 00:04 and Back returns to 00:00; each 300 ms sleep gives the
        // label time to update.
        Key(uma, Keys.F);
        Thread.Sleep(300);
        Assert.Equal("00:04", Label(uma, "lblPosition"));
        Key(uma, Keys.B);
        Thread.Sleep(300);
        Assert.Equal("00:00", Label(uma, "lblPosition"));
        Key(uma, Keys.P);
        Assert.Equal(Define.MessageStatus.Paused, Status(uma));
        Key(uma, Keys.P);
        Assert.Equal(Define.MessageStatus.Running, Status(uma));
        Key(uma, Keys.S);
        Assert.Equal(Define.MessageStatus.Stopped, Status(uma));
        UMAPlayer player = (UMAPlayer)uma.Controls.Find("cPlayer", true)[0];
        Control slider = uma.Controls.Find("trkPosition", true)[0];
        uma.Invoke(new Action(() =>
        {
            // Half the slider's width on the 12.5 s message lands near 6 s. Substring(3) takes the
            // seconds from mm:ss, and the range of 5 to 7 allows for slider margins and the 300 ms
            // of play; the seek also restarts playback from Stopped.
            MouseEventArgs half = new MouseEventArgs(MouseButtons.Left, 1, slider.Width / 2, 5, 0);
            typeof(UMAPlayer).GetMethod("TrkPositionMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(player, new object[] { slider, half });
            typeof(UMAPlayer).GetMethod("TrkPositionMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(player, new object[] { slider, half });
        }));
        Assert.Equal(Define.MessageStatus.Running, Status(uma));
        Thread.Sleep(300);
        Assert.InRange(int.Parse(Label(uma, "lblPosition").Substring(3)), 5, 7);
        Assert.Empty(Shown());
    }

    [Fact]
    public void TheSliderSeeksWhileTheMessagePlays()
    {
        Start("127.0.0.1", "101", "1234", "300", "Message", "EnglishUS", "0");
        CUMA uma = Shows();
        Open(uma, Message1);
        Control slider = uma.Controls.Find("trkPosition", true)[0];
        uma.Invoke(new Action(() =>
        {
            MouseEventArgs half = new MouseEventArgs(MouseButtons.Left, 1, slider.Width / 2, 5, 0);
            // Here the slider's own mouse methods run, so UMAPlayer's handlers are reached through
            // their event subscriptions, as with a real mouse.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(slider, new object[] { half });
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(slider, new object[] { half });
        }));
        // About 6 s after the seek plus 2.3 s of play gives 8 to 9 s.
        Thread.Sleep(2300);
        Assert.Equal(Define.MessageStatus.Running, Status(uma));
        Assert.InRange(int.Parse(Label(uma, "lblPosition").Substring(3)), 8, 9);
        Assert.Empty(Shown());
    }

    [Fact]
    public void CallBackConnectsThePhoneToTheCaller()
    {
        StringWriter server = new StringWriter();
        TextWriter error = Console.Error;
        // The server side writes its call lines to standard error, which is captured here and
        // restored in finally so later tests write to the real stream.
        Console.SetError(server);
        try
        {
            Start("127.0.0.1", "101", "1234", "300", "Message", "EnglishUS", "0");
            CUMA uma = Shows();
            Open(uma, Message1);
            Key(uma, Keys.S);
            Key(uma, Keys.C);
            Assert.Contains("extension 201 calls back 0312345678", server.ToString());
            Assert.Empty(Shown());
        }
        finally
        {
            Console.SetError(error);
        }
    }

    [Fact]
    public void TransferSendsTheMessageToEachMailboxAndKeepsTheDialHistory()
    {
        Start("127.0.0.1", "101", "1234", "300", "Message", "EnglishUS", "0");
        CUMA uma = Shows();
        Open(uma, Message1);
        Key(uma, Keys.S);
        // BeginInvoke because T opens a modal dialog, and an Invoke would not return until that
        // dialog closed.
        uma.BeginInvoke(new Action(() => Key(uma, Keys.T)));
        TransferMailbox dialog = null;
        // dialog is assigned inside the lambda, so the form found is still held once Until
        // returns.
        Until(() => (dialog = FormCollector.lstBaseForm.ToArray().OfType<TransferMailbox>().FirstOrDefault()) != null && dialog.Visible, 5000, "no transfer dialog");
        dialog.Invoke(new Action(() =>
        {
            // A comma-separated list sends the message to each mailbox when OK is clicked.
            dialog.Controls.Find("cboMailboxes", true)[0].Text = "102, 103";
            ((Button)dialog.Controls.Find("btnOK", true)[0]).PerformClick();
        }));
        Until(() => !dialog.Visible, 5000, "transfer dialog stays");
        string[] lines = File.ReadAllLines(m_Mailboxes);
        // Each target mailbox gets its own message line in the copy; 12500 is the 12.5 s length in
        // milliseconds.
        Assert.Contains(lines, l => l.StartsWith("message 102 1 ") && l.Contains(" 12500 0 0 101 0312345678 Dan Black"));
        Assert.Contains(lines, l => l.StartsWith("message 103 1 1 "));
        Queue<string> history;
        UMACommon.GetInstance.ReadDialHistory(out history);
        // Skip keeps only the last two entries, the ones this transfer added to a history that
        // earlier runs may have filled.
        Assert.Equal(new[] { "102", "103" }, history.Skip(history.Count - 2));
        Assert.True(File.Exists(Path.Combine(Settings, "UMA.dat")));
        Assert.Empty(Shown());
    }

    [Fact]
    public void ALanguageMessageReloadsTheTextsOfEveryForm()
    {
        Start("127.0.0.1", "101", "1234", "300", "Message", "EnglishUS", "0");
        CUMA uma = Shows();
        Control play = uma.Controls.Find("btnPlay", true)[0];
        // The tooltip is changed first, so only a reload can bring back the original text.
        uma.Invoke(new Action(() => LanguageHelper.ToolTipInstance.SetToolTip(play, "changed")));
        Launcher("language:EnglishUS");
        Until(() => "Play (Alt+P)" == (string)uma.Invoke(new Func<string>(() => LanguageHelper.ToolTipInstance.GetToolTip(play))), 5000, "texts not reloaded");
    }

    [Fact]
    public void IdleTimeLogsOutAndEnds()
    {
        // Idle time 2 instead of 300, so UMA should log out and end within 8 s without any dialog.
        Start("127.0.0.1", "101", "1234", "2", "Message", "EnglishUS", "0");
        Shows();
        Assert.True(Ended(8000));
        Assert.Empty(Shown());
    }

    [Fact]
    public void IdleTimeWithTheTransferDialogOpenLogsOutAndEnds()
    {
        Start("127.0.0.1", "101", "1234", "2", "Message", "EnglishUS", "0");
        CUMA uma = Shows();
        Open(uma, Message1);
        // Paused first, then the modal transfer dialog is opened through BeginInvoke; the idle
        // logout must end UMA even with that dialog open.
        uma.Invoke(new Action(((Button)uma.Controls.Find("btnPause", true)[0]).PerformClick));
        uma.BeginInvoke(new Action(((Button)uma.Controls.Find("btnTransferToMailbox", true)[0]).PerformClick));
        Until(() => FormCollector.lstBaseForm.ToArray().OfType<TransferMailbox>().Any(d => d.Visible), 1500, "no transfer dialog");
        Assert.True(Ended(8000));
        Assert.Empty(Shown());
    }

    [Fact]
    public void LosingTheServerShowsG000009AndEnds()
    {
        Start("127.0.0.1", "101", "1234", "300", "Message", "EnglishUS", "0");
        Shows();
        // Removing the mailbox file while logged in makes UMA lose its session and show G000009.
        File.Delete(m_Mailboxes);
        Assert.True(Ended(8000));
        Assert.Equal(new[] { Text("G000009") }, Shown());
    }

    [Fact]
    public void TraceLogRecordsTheLoginWhenEnabled()
    {
        string ini = Path.Combine(Settings, "UMA.ini");
        string log = Path.Combine(Settings, "Log", "UMGUI_Log.txt");
        Directory.CreateDirectory(Settings);
        // Written before Start, since UMA reads it at startup; the log path is relative to the
        // settings folder. The file stays in place, so tests that run after this one also log.
        File.WriteAllText(ini, "[Debug]\nLOGEN=True;\nLOGPATH=Log\\;\nLOGNUM=5;\nLOGSIZE(KB)=1024;\n\n[Timer]\nCALLCONNECTION(S)=5;\n");
        // Deleted so any line found below comes from this run.
        File.Delete(log);
        Start("127.0.0.1", "101", "1234", "300", "Message", "EnglishUS", "0");
        Shows();
        // Shows returns only after login, and by then the login end is already in the log.
        Assert.Contains(File.ReadAllLines(log), l => l.Contains("UMA.CUMA.Login:END"));
    }
}
