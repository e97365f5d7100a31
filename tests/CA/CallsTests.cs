/*
 * Drives CA's call features end to end against the phone system. Each test sends commands through
 * m_Ca.Pbx, presses CA's buttons and menu items by reflection on the UI thread through m_Ca.Ui,
 * and polls with m_Ca.Wait until two views agree: the phone system's "calls" listing and CA's own
 * state (the engine's dtblActiveCall and dtblIncomingCall tables, CMain.htActiveCalls and the
 * history table). Helpers build on each other: Talk uses Dial, the Pbx listing, State and then
 * Window. Steps must come in order, because a window or a row is looked for only after the event
 * that creates it. One CA instance serves every test in the collection, so Dispose hangs up all
 * four extensions and resets CA's static call state before the next test.
 */
extern alias CAProgram;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CAProgram::CA.CallControl;
using CAProgram::CA.Main;
using Xunit;

/// <summary>
/// The call jobs of CA through the call engine and the call windows as CMain opens them:
/// CA logged in as 101 to the stand-in phone system, the far parties (102..104) played through its
/// control port.
/// </summary>
[Collection("CA")]
public class CallsTests : IDisposable
{
    /// <summary>
    /// Static and non-public flags are included so reflection reaches private handlers, fields and
    /// static tables inside CA's assembly.
    /// </summary>
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    readonly ConferenceCa m_Ca;
    readonly Form m_Screen;

    public CallsTests(ConferenceCa ca)
    {
        m_Ca = ca;
        // The main form's myCA field holds the screen whose dial box, buttons and menus the tests
        // drive.
        m_Screen = (Form)ConferenceCa.Field(ca.Main, "myCA");
    }

    /// <summary>Every test leaves the phone system and CA without calls.</summary>
    public void Dispose()
    {
        // Each extension is hung up one call at a time until the listing shows it no more. The
        // trailing space in the match keeps an extension from matching a longer number that starts
        // with it.
        foreach (string ext in new[] { "101", "102", "103", "104" })
        {
            while (Pbx("calls").Contains(ext + " "))
            {
                try
                {
                    m_Ca.Pbx.Command("hangup " + ext);
                }
                catch (Exception)
                {
                    // A failing hangup ends the loop for that extension, so a command error cannot
                    // make the loop spin forever.
                    break;
                }
            }
        }
        // Gives CA up to 10 seconds to process the hangup events and empty both engine tables, and
        // fails with the message otherwise.
        m_Ca.Wait(() => m_Ca.Ui(() => Calls("dtblActiveCall").Rows.Count == 0 && Calls("dtblIncomingCall").Rows.Count == 0), 10, "calls left in CA");
        m_Ca.Ui(() =>
        {
            // ToList takes a snapshot of the open forms first, because closing a form changes
            // Application.OpenForms while it is being enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is CCallControl || f is CParkCall || f is CSendDTMF || f is VMTransfer).ToList())
                f.Close();
            // The static window table and call mode survive between tests, so they are reset here
            // even if a window's own close left them set.
            CMain.htActiveCalls.Clear();
            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
        });
    }

    /// <summary>
    /// Returns the phone system's reply text. For "calls" that is a listing the tests search for
    /// pairs such as "102 Alerting" or "101 Held, 102 Connected".
    /// </summary>
    string Pbx(string command)
    {
        return m_Ca.Pbx.Command(command);
    }

    /// <summary>The number typed in the dial box and the off-hook button pressed.</summary>
    void Dial(string number)
    {
        m_Ca.Ui(() =>
        {
            ((Control)ConferenceCa.Field(m_Screen, "cbDialBox")).Text = number;
            // The private click handler is invoked directly, with the screen as sender, just as a
            // press of the off-hook button would call it.
            m_Screen.GetType().GetMethod("btnOffHook_Click", All).Invoke(m_Screen, new object[] { m_Screen, EventArgs.Empty });
        });
    }

    /// <summary>The call window showing the call with ext.</summary>
    CCallControl Window(string ext)
    {
        CCallControl win = null;
        // win is assigned inside the predicate, so the window found on the last poll is the one
        // returned. Only visible, undisposed windows whose extension label equals ext count, which
        // skips windows left over from ended calls.
        m_Ca.Wait(() => (win = m_Ca.Ui(() => CMain.htActiveCalls.Values.Cast<CCallControl>()
            .FirstOrDefault(w => !w.IsDisposed && w.Visible && Text(w, "lblCallExtension") == ext))) != null, 15, "no call window for " + ext);
        return win;
    }

    static string Text(Control c, string label)
    {
        // Looks up the named child control by its field name and returns its current text.
        return ((Control)ConferenceCa.Field(c, label)).Text;
    }

    void Press(Form win, string item)
    {
        // PerformClick runs on the UI thread and fires the item's Click handlers exactly as a
        // mouse press would.
        m_Ca.Ui(() => ((ToolStripItem)ConferenceCa.Field(win, item)).PerformClick());
    }

    string State(string ext)
    {
        // Returns the first row's state for ext, or null when CA has no row for it; tests use the
        // null to see that a call has ended.
        return m_Ca.Ui(() => Calls("dtblActiveCall").Rows.Cast<DataRow>()
            .Where(r => r["dcCallExtension"].ToString() == ext).Select(r => r["dcCallState"].ToString()).FirstOrDefault());
    }

    /// <summary>Talking to ext: dialled from the dial box and answered there.</summary>
    CCallControl Talk(string ext)
    {
        // Dials, waits for the far phone to ring, answers there, and waits for CA to record
        // Talking before it looks for the window. The window's label alone could appear before the
        // connection.
        Dial(ext);
        m_Ca.Wait(() => Pbx("calls").Contains(ext + " Alerting"), 15, ext + " does not ring");
        Pbx("answer " + ext);
        m_Ca.Wait(() => State(ext) == "Talking", 15, "the call to " + ext + " did not connect");
        return Window(ext);
    }

    /// <summary>The call engine (CClsCallControl, internal to CA) and its call tables.</summary>
    static readonly Type CallEngine = typeof(CCallControl).Assembly.GetType("CA.CallControl.CClsCallControl");

    static DataTable Calls(string table)
    {
        // The call tables are static fields of the engine, so they are read with a null target.
        return (DataTable)CallEngine.GetField(table, All).GetValue(null);
    }

    /// <summary>CA has the consultation call waiting for its number (off-hook).</summary>
    void WaitForDialTone()
    {
        // Transfer and conference first hold the talk and then open an OffHook line. Dialling
        // before that row exists would send the number to no consultation call.
        m_Ca.Wait(() => m_Ca.Ui(() => Calls("dtblActiveCall").Rows.Cast<DataRow>().Any(r => r["dcCallState"].ToString() == "OffHook")), 10, "no consultation call in CA");
    }

    static DataTable History()
    {
        // The "+" is reflection's separator for a nested type: CA_DTBL is declared inside
        // CDB_SETTING.
        Type tables = typeof(CMain).Assembly.GetType("CA.DataBase.CDB_SETTING+CA_DTBL");
        return (DataTable)tables.GetField("DTBL_HISTORY", All).GetValue(null);
    }

    /// <summary>
    /// Follows one outgoing call through its whole life, from the ring to the history row written
    /// at its end.
    /// </summary>
    [Fact]
    public void DialBoxCallRingsTalksTimesHangsUpAndIsWrittenToHistory()
    {
        // The newest history row (the table keeps only the mode's last ten).
        Func<DataRow> newest = () => m_Ca.Ui(() => History().Rows.Cast<DataRow>().LastOrDefault());
        // The row is kept by reference: newest() returns the same DataRow object until CA appends
        // a new one, which is what the wait at 147 detects.
        DataRow before = newest();
        Dial("102");
        CCallControl win = Window("102");
        // Straight after dialling, CA's engine shows Ringing while the phone system lists the far
        // side as Alerting.
        Assert.Equal("Ringing", State("102"));
        Assert.Equal("Bob", m_Ca.Ui(() => Text(win, "lblContactName")));

        Pbx("answer 102");
        // The status label has to change on the answer alone, with no action taken in CA.
        m_Ca.Wait(() => m_Ca.Ui(() => Text(win, "lblCallStatus")) == "On the phone", 15, "the window does not show the talk");
        // The timer has to leave 00:00:00 within 5 seconds of the talk.
        m_Ca.Wait(() => m_Ca.Ui(() => Text(win, "duration")) != "00:00:00", 5, "the call timer does not run");

        Press(win, "tsHangUp");
        m_Ca.Wait(() => !Pbx("calls").Contains("102"), 15, "the call was not hung up");
        // Hanging up has to dispose the window, not only hide it.
        m_Ca.Wait(() => m_Ca.Ui(() => win.IsDisposed), 10, "the window stayed open");
        m_Ca.Wait(() => newest() != before, 10, "no history row");
        DataRow row = newest();
        Assert.Equal("102", row["Phone_No"].ToString());
        Assert.Equal("Bob", row["Name"].ToString());
    }

    /// <summary>
    /// Checks the window layout while a call is talking, then hangs up so Dispose finds nothing to
    /// clean.
    /// </summary>
    [Fact]
    public void TheCallWindowsButtonsLieInTheWindowUnderItsTitle()
    {
        CCallControl win = Talk("102");
        m_Ca.Ui(() =>
        {
            var strip = (ToolStrip)ConferenceCa.Field(win, "tsOpCallControl");
            var hangUp = (ToolStripItem)ConferenceCa.Field(win, "tsHangUp");
            // The caller box's position is taken relative to the window and has to start at or
            // below the bottom of the custom title bar.
            Assert.True(ConferenceCa.Within((Control)ConferenceCa.Field(win, "gbCallerInfo"), win).Top >= ((Control)ConferenceCa.Field(win, "pnlTitleBar")).Bottom, "the caller is under the title");
            // The strip has to be fully shown and Hang Up has to sit on the main strip, not in the
            // overflow, within the strip's height.
            Assert.True(ConferenceCa.ShownWhole(strip, win) && hangUp.Placement == ToolStripItemPlacement.Main && hangUp.Bounds.Bottom <= strip.Height, "the buttons lie out of the window");
        });
        Press(win, "tsHangUp");
        m_Ca.Wait(() => !Pbx("calls").Contains("102"), 15, "the call was not hung up");
    }

    [Fact]
    public void CallsEndedWhileRingingAreFiledMissedAndUnanswered()
    {
        Func<DataRow> newest = () => m_Ca.Ui(() => History().Rows.Cast<DataRow>().LastOrDefault());
        DataRow before = newest();
        Pbx("call 102 101");
        // Waiting for CA's incoming row makes sure the hangup comes after CA saw the ring;
        // otherwise no missed call would be filed.
        m_Ca.Wait(() => m_Ca.Ui(() => Calls("dtblIncomingCall").Rows.Count == 1), 15, "102 does not ring");
        Pbx("hangup 102");
        m_Ca.Wait(() => newest() != before, 10, "no history row for the missed call");
        // The missed incoming call is filed with Type 0.
        Assert.Equal(new object[] { "102", 0 }, m_Ca.Ui(() => new object[] { newest()["Phone_No"].ToString(), Convert.ToInt32(newest()["Type"]) }));

        before = newest();
        Dial("103");
        CCallControl win = Window("103");
        Press(win, "tsHangUp");
        m_Ca.Wait(() => newest() != before, 10, "no history row for the unanswered call");
        // The outgoing call hung up before any answer is filed with Type 2, as the test name's
        // "unanswered".
        Assert.Equal(new object[] { "103", 2 }, m_Ca.Ui(() => new object[] { newest()["Phone_No"].ToString(), Convert.ToInt32(newest()["Type"]) }));
    }

    [Fact]
    public void HistoryOpensFromItsButtonShowingTheViewsColumns()
    {
        // Adds a history row so the grid has values to measure. The row is removed again at 199.
        DataRow row = m_Ca.Ui(() => { DataRow r = History().NewRow(); r["Type"] = 1; r["Phone_No"] = "102"; r["Start_Time"] = DateTime.Now; History().Rows.Add(r); return r; });
        // The history window opens from the main screen's all-calls button.
        m_Ca.Ui(() => ((Button)ConferenceCa.Field(m_Screen, "allCallsButton")).PerformClick());
        Form history = m_Ca.OpenForm<CAProgram::CA.History.CHistory>(10);
        var grid = (DataGridView)ConferenceCa.Field(history, "dgvHistory");
        DataGridViewColumn[] shown = m_Ca.Ui(() => grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToArray());
        Assert.Equal(new[] { "Start_Time", "Phone_No", "Name", "Duration" }, shown.Select(c => c.Name));
        // Headed by the program's texts, each column as wide as its header and values.
        Assert.Equal(new[] { "Start Time", "Phone No.", "Contact Name", "Duration" }, shown.Select(c => c.HeaderText));
        // Every cell's preferred width, the header cell included, must fit within its column's
        // width.
        Assert.All(shown, c => Assert.True(m_Ca.Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[c.Index]).Concat(new[] { c.HeaderCell }).All(cell => cell.PreferredSize.Width <= c.Width)), c.Name + " is cut off"));
        m_Ca.Ui(() => { history.Close(); History().Rows.Remove(row); });
    }

    [Fact]
    public void ChatStartsFromTheCallWindow()
    {
        // The chat is restarted and a peer for 102 is announced on a free UDP port. The using
        // block ends the link when the test ends.
        MiscTests.RestartChat(m_Ca, m_Screen);
        // 102's CA is logged in and gave its chat address.
        using (new MiscTests.PeerLink(m_Ca.Pbx.Port, "102", MiscTests.FreeUdpPort()))
        {
            CCallControl win = Talk("102");
            // Available is checked because the chat button is offered only once CA knows 102's
            // peer.
            m_Ca.Wait(() => m_Ca.Ui(() => ((ToolStripItem)ConferenceCa.Field(win, "tsStartChat")).Available), 10, "no chat button");
            Press(win, "tsStartChat");
            Form chat = null;
            // The chat form is matched by its type name and has to be visible with 102 in its
            // title.
            m_Ca.Wait(() => (chat = m_Ca.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "CCAChatFm" && f.Visible && f.Text.Contains("102")))) != null, 15, "no chat window");
            m_Ca.Ui(() => chat.Close());
        }
    }

    [Fact]
    public void ContactIsCalledAtItsOfficeNumberAndShownByItsName()
    {
        m_Ca.Ui(() =>
        {
            // A personal contact as the contact editor stores it, and as the list shows it when chosen.
            DataRow stored = CDataBuffer.dtblContactList.NewRow();
            stored["Contact_Name"] = "Carol Contact";
            stored["Contact_Type"] = 0;
            stored["Phone_Office"] = "103";
            CDataBuffer.dtblContactList.Rows.Add(stored);
            // CurrentContactStructure is filled column by column from the stored row, so the
            // chosen contact matches the stored one field for field.
            var shown = (DataRow)MiscTests.Member(typeof(CMain).Assembly.GetType("CA.DataBase.CDtblSchema"), "CurrentContactStructure");
            foreach (DataColumn column in CDataBuffer.dtblContactList.Columns)
                shown[column.ColumnName] = stored[column];
            m_Screen.GetType().GetProperty("currentContact", All).SetValue(m_Screen, shown, null);
            // ExecuteOperation is looked up by its (int, bool) parameter types to select the right
            // overload, and is invoked with 0 and false.
            m_Screen.GetType().GetMethod("ExecuteOperation", All, null, new[] { typeof(int), typeof(bool) }, null).Invoke(m_Screen, new object[] { 0, false });
        });
        CCallControl win = Window("103");
        m_Ca.Wait(() => Pbx("calls").Contains("103 Alerting"), 15, "the contact's number does not ring");
        Assert.Equal("Carol Contact", m_Ca.Ui(() => Text(win, "lblContactName")));
        // Removes the last row of the list, which is the contact added at 228.
        m_Ca.Ui(() => CDataBuffer.dtblContactList.Rows.Remove(CDataBuffer.dtblContactList.Rows.Cast<DataRow>().Last()));
    }

    /// <summary>Options: the incoming call window is brought to the front.</summary>
    void BringIncomingCallsToFront()
    {
        // The click is posted with BeginInvoke because Options opens modally; a blocking Ui call
        // would not return until the dialog closed.
        m_Ca.Main.BeginInvoke(new Action(() => ((ToolStripItem)ConferenceCa.Field(m_Screen, "tsmOptions")).PerformClick()));
        Form options = m_Ca.OpenForm<CAProgram::CA.Options.COption>(20);
        // Selects the option that brings the incoming-call window to the front, so OpenForm can
        // find it visible.
        m_Ca.Ui(() => ((RadioButton)ConferenceCa.Field(options, "rdoCallPopUpFront")).Checked = true);
        m_Ca.Ui(() => ((Button)ConferenceCa.Field(options, "btnOptionsOK")).PerformClick());
        m_Ca.Wait(() => m_Ca.Ui(() => !options.Visible), 10, "Options did not close");
    }

    [Fact]
    public void IncomingCallPopsUpItsWindowAndIsAnsweredThere()
    {
        BringIncomingCallsToFront();
        Pbx("call 102 101");
        CCallControl_IncomingCall popup = m_Ca.OpenForm<CCallControl_IncomingCall>(15);
        Assert.Equal("Bob", m_Ca.Ui(() => Text(popup, "lblContactName")));
        // The status label, taken relative to the popup, has to lie below the popup's title bar.
        Assert.True(m_Ca.Ui(() => ConferenceCa.Within((Control)ConferenceCa.Field(popup, "lblCallStatus"), popup).Top >= ((Control)ConferenceCa.Field(popup, "pnlTitleBar")).Bottom), "the caller is under the title");

        Press(popup, "tsArrAnswer");
        // "101 Connected" appears only once CA's side has answered.
        m_Ca.Wait(() => Pbx("calls").Contains("101 Connected"), 15, "the call was not answered");
        CCallControl win = Window("102");
        Assert.Equal("Talking", State("102"));
        // The popup may be hidden or disposed; either one counts as gone.
        m_Ca.Wait(() => m_Ca.Ui(() => popup.IsDisposed || !popup.Visible), 10, "the incoming window stayed");

        // The far party hangs up: the window goes.
        Pbx("hangup 102");
        m_Ca.Wait(() => m_Ca.Ui(() => win.IsDisposed), 10, "the window stayed after the far party left");
    }

    /// <summary>
    /// A waiting call answered from its window while 101 talks: the talk is held first, then the
    /// answer follows at the same press (on the dial tone the phone gets after the hold).
    /// </summary>
    [Fact]
    public void WaitingCallIsAnsweredFromItsWindowWithTheTalkHeld()
    {
        BringIncomingCallsToFront();
        Talk("102");
        // 103 meets 101 busy and makes it ring with the call-waiting tone.
        string call = Pbx("call 103 101").Split(' ')[1];
        m_Ca.Ui(() => ClientEngine.Controller.CClientEngineClientIF.CallWaiting("103", call));
        CCallControl_IncomingCall popup = m_Ca.OpenForm<CCallControl_IncomingCall>(15);
        Press(popup, "tsArrAnswer");
        // Two listings have to hold at once: 101's new talk with 103 and the old talk with 102,
        // now held.
        m_Ca.Wait(() => Pbx("calls").Contains("103 Connected, 101 Connected") && Pbx("calls").Contains("101 Held, 102 Connected"), 15, "the waiting call was not answered with the talk held");
    }

    [Fact]
    public void HoldAndRetrieveFromTheWindow()
    {
        CCallControl win = Talk("102");
        Press(win, "tsHoldCall");
        m_Ca.Wait(() => Pbx("calls").Contains("101 Held"), 15, "the call was not held");
        m_Ca.Wait(() => State("102") == "Hold" && m_Ca.Ui(() => Text(win, "lblCallStatus")) == "On hold", 10, "the window does not show the hold");

        // While 101 talks with 103 (dialled at the phone once the hold is over), the retrieve holds that talk first.
        m_Ca.Wait(() => !CDataBuffer.bIsHold, 5, "the hold did not end");
        // 101 calls 103 through the phone system, not through CA, and CA then has to pick up that
        // call.
        Pbx("call 101 103");
        Pbx("answer 103");
        m_Ca.Wait(() => State("103") == "Talking", 15, "the call to 103 did not connect");
        Press(win, "tsRetrieveCall");
        // Pressing retrieve while talking to 103 has to hold that talk and resume 102.
        m_Ca.Wait(() => Pbx("calls").Contains("101 Connected, 102 Connected") && Pbx("calls").Contains("101 Held, 103 Connected"), 15, "the call was not retrieved with the talk held");
        m_Ca.Wait(() => State("102") == "Talking", 10, "the call does not talk again");

        // With no call talking, the retrieve is direct.
        Pbx("hangup 102");
        // State returns null once 102's row is gone, which confirms the call ended.
        m_Ca.Wait(() => State("102") == null, 10, "the call with 102 did not end");
        Press(Window("103"), "tsRetrieveCall");
        m_Ca.Wait(() => Pbx("calls").Contains("101 Connected, 103 Connected"), 15, "the call was not retrieved");
    }

    [Fact]
    public void TonesAreSentFromTheToneDialog()
    {
        CCallControl win = Talk("102");
        // The tone dialog is modal: its button is pressed from the UI thread's queue.
        m_Ca.Main.BeginInvoke(new Action(() => ((ToolStripItem)ConferenceCa.Field(win, "tsSendDTMF")).PerformClick()));
        CSendDTMF dialog = m_Ca.OpenForm<CSendDTMF>(10);
        // Key 5 is sent when it is pressed; the typed "12#" is sent when Send is pressed. Both
        // lines are checked below.
        m_Ca.Ui(() => ((Button)ConferenceCa.Field(dialog, "btnKey5")).PerformClick());
        m_Ca.Ui(() => ((Control)ConferenceCa.Field(dialog, "txtDigits")).Text = "12#");
        m_Ca.Ui(() => ((Button)ConferenceCa.Field(dialog, "btnSend")).PerformClick());
        // The output list is filled on another thread, so it is read under its lock. Each tone
        // line starts with "dtmf 102" and ends with ": " and the digits.
        m_Ca.Wait(() => { lock (m_Ca.Pbx.Output) return m_Ca.Pbx.Output.Any(l => l.StartsWith("dtmf 102") && l.EndsWith(": 12#")); }, 10, "the far party heard no tones");
        lock (m_Ca.Pbx.Output)
            Assert.Contains(m_Ca.Pbx.Output, l => l.StartsWith("dtmf 102") && l.EndsWith(": 5"));
        m_Ca.Ui(() => dialog.Close());
        m_Ca.Wait(() => m_Ca.Ui(() => dialog.IsDisposed), 10, "the tone dialog stayed");
    }

    [Fact]
    public void APadKeyIsSentOnceThoughSendIsPressedAfterIt()
    {
        CCallControl win = Talk("102");
        m_Ca.Main.BeginInvoke(new Action(() => ((ToolStripItem)ConferenceCa.Field(win, "tsSendDTMF")).PerformClick()));
        CSendDTMF dialog = m_Ca.OpenForm<CSendDTMF>(10);
        int before;
        // The count taken before the presses limits the check at 341 to lines produced by this
        // test.
        lock (m_Ca.Pbx.Output) before = m_Ca.Pbx.Output.Count;
        foreach (string button in new[] { "btnKey4", "btnSend", "btnKey7" })
            m_Ca.Ui(() => ((Button)ConferenceCa.Field(dialog, button)).PerformClick());
        m_Ca.Wait(() => { lock (m_Ca.Pbx.Output) return m_Ca.Pbx.Output.Any(l => l.StartsWith("dtmf 102") && l.EndsWith(": 7")); }, 10, "the far party heard no 7");
        lock (m_Ca.Pbx.Output)
            Assert.Equal(new[] { ": 4", ": 7" }, m_Ca.Pbx.Output.Skip(before).Where(l => l.StartsWith("dtmf 102")).Select(l => l.Substring(l.LastIndexOf(':'))).ToArray());
        m_Ca.Ui(() => dialog.Close());
    }

    [Fact]
    public void TransferFromTheWindowToANumberFromTheDialBox()
    {
        CCallControl win = Talk("102");
        Press(win, "tsTransferCall");
        // The transfer starts by holding the talk with 102.
        m_Ca.Wait(() => Pbx("calls").Contains("101 Held"), 15, "the call was not held for the transfer");
        WaitForDialTone();
        Dial("103");
        // 102 now rings 103; 101 is out of the call and its windows are closed.
        m_Ca.Wait(() => Pbx("calls").Contains("102 Connected, 103 Alerting") && !Pbx("calls").Contains("101"), 15, "the call was not transferred");
        // After the transfer CA holds neither a window nor an engine row for the call.
        m_Ca.Wait(() => m_Ca.Ui(() => CMain.htActiveCalls.Count == 0 && Calls("dtblActiveCall").Rows.Count == 0), 10, "the transferred call stayed in CA");
    }

    [Fact]
    public void NumberDialledWhileTalkingToAFarCallerTransfersItWithoutAnError()
    {
        // Options' auto transfer (on by default): the number dialled while talking takes the call.
        string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lorvolin", "Communication Assistant", "Log", "Errorlog.txt");
        // The current line count marks where this test's new log lines begin.
        int lines = File.ReadAllLines(log).Length;
        Pbx("call 0312345678 101");
        m_Ca.Wait(() => Pbx("calls").Contains("101 Alerting"), 15, "101 does not ring");
        Pbx("answer 101");
        // The window for the outside caller has to exist before the dial, so the dial happens
        // while talking.
        Window("0312345678");
        Dial("102");
        m_Ca.Wait(() => Pbx("calls").Contains("0312345678 Connected, 102 Alerting") && !Pbx("calls").Contains("101"), 15, "the call was not transferred");
        m_Ca.Wait(() => m_Ca.Ui(() => CMain.htActiveCalls.Count == 0 && Calls("dtblActiveCall").Rows.Count == 0), 10, "the transferred call stayed in CA");
        // None of the lines added since 363 may mention UpdateCallControlInfo.
        Assert.DoesNotContain(File.ReadAllLines(log).Skip(lines), l => l.Contains("UpdateCallControlInfo"));
    }

    [Fact]
    public void ConferenceOfTwoCallsFromTheWindows()
    {
        CCallControl first = Talk("102");
        Press(first, "tsMakeConference");
        m_Ca.Wait(() => Pbx("calls").Contains("101 Held"), 15, "the call was not held for the conference");
        WaitForDialTone();
        Dial("103");
        m_Ca.Wait(() => Pbx("calls").Contains("103 Alerting"), 15, "the third party does not ring");
        Pbx("answer 103");
        CCallControl second = Window("103");
        m_Ca.Wait(() => State("103") == "Talking", 10, "the consultation did not connect");

        Press(second, "tsMakeConference");
        // All three parties connected in one listing means the phone system joined the calls.
        m_Ca.Wait(() => Pbx("calls").Contains("101 Connected, 102 Connected, 103 Connected"), 15, "the calls were not joined");
        // CA has to merge the two calls into a single engine row in the Conferenced state.
        m_Ca.Wait(() => m_Ca.Ui(() => Calls("dtblActiveCall").Rows.Count == 1 && (string)Calls("dtblActiveCall").Rows[0]["dcCallState"] == "Conferenced"), 10, "CA does not keep one conference call");
        // One window remains, and both old windows are disposed.
        m_Ca.Wait(() => m_Ca.Ui(() => CMain.htActiveCalls.Count == 1 && first.IsDisposed && second.IsDisposed), 10, "the old calls' windows stayed");
    }

    [Fact]
    public void ParkedCallWaitsInAParkAreaAndIsTakenBack()
    {
        CCallControl win = Talk("104");
        Press(win, "tsParkCallAuto");
        CParkCall notice = m_Ca.OpenForm<CParkCall>(15);
        // Automatic parking chose area 1.
        Assert.Equal("Park Area: 1", m_Ca.Ui(() => Text(notice, "lblParkArea")));
        // The listing has to contain exactly this held and connected pairing for the parked call.
        Assert.Contains("18284544 Held, 104 Connected", Pbx("calls"));
        m_Ca.Wait(() => m_Ca.Ui(() => win.IsDisposed), 10, "the parked call's window stayed");
        // The notice is confirmed before taking the call back.
        m_Ca.Ui(() => ((Button)ConferenceCa.Field(notice, "btnOK")).PerformClick());

        // Taken back from area 1, as the park-retrieve key asks the phone system.
        int device = m_Ca.Ui(() => (int)CallEngine.GetMethod("GetParkDeviceNum").Invoke(null, new object[] { notice.ParkAreaNo }));
        Assert.True(m_Ca.Ui(() => ClientEngine.Controller.CClientEngineClientIF.ParkRetrieve(device, string.Empty, CDataBuffer.strExt)));
        m_Ca.Wait(() => Pbx("calls").Contains("101 Connected, 104 Connected"), 15, "the parked call was not taken back");
        m_Ca.Wait(() => State("104") == "Talking", 10, "the call taken back does not talk in CA");
    }

    [Fact]
    public void CallIsSentToAVoiceMailBox()
    {
        CCallControl win = Talk("102");
        // The voice-mail dialog is modal: its button is pressed from the UI thread's queue.
        m_Ca.Main.BeginInvoke(new Action(() => ((ToolStripItem)ConferenceCa.Field(win, "tsTransferVM")).PerformClick()));
        VMTransfer dialog = m_Ca.OpenForm<VMTransfer>(10);
        // The voice-mail group box is filled in with 500 before anything is typed.
        Assert.Equal("500", m_Ca.Ui(() => ((Control)ConferenceCa.Field(dialog, "txtVMGroup")).Text));
        m_Ca.Ui(() => ((Control)ConferenceCa.Field(dialog, "txtMailBox")).Text = "102");
        m_Ca.Ui(() => ((Button)ConferenceCa.Field(dialog, "btnTransfer")).PerformClick());
        // The call connected to 500 shows that it reached voice mail.
        m_Ca.Wait(() => Pbx("calls").Contains("500 Connected, 102 Connected"), 15, "the call did not reach voice mail");
        m_Ca.Wait(() => m_Ca.Ui(() => win.IsDisposed && dialog.IsDisposed), 10, "the call's window stayed");
    }

    [Fact]
    public void CompactButtonSwitchesTheTalkingWindowsView()
    {
        CCallControl win = Talk("102");
        Func<bool> parkShown = () => m_Ca.Ui(() => ((ToolStripItem)ConferenceCa.Field(win, "tsParkCallAuto")).Available);
        bool before = parkShown();
        m_Ca.Ui(() => ((Button)ConferenceCa.Field(win, "btnCompact")).PerformClick());
        // Each press of the compact button flips whether the park item is offered, so two presses
        // restore the first view.
        Assert.NotEqual(before, parkShown());
        m_Ca.Ui(() => ((Button)ConferenceCa.Field(win, "btnCompact")).PerformClick());
        Assert.Equal(before, parkShown());
    }

    /// <summary>CA calls ext while ext talks with 104: the call fails busy in its window.</summary>
    CCallControl CallBusy(string ext)
    {
        // 102 first calls 104, which answers, so ext is busy when CA dials it.
        Pbx("call " + ext + " 104");
        Pbx("answer 104");
        Dial(ext);
        CCallControl win = Window(ext);
        // The busy state is awaited in CA's engine, after the window exists.
        m_Ca.Wait(() => State(ext) == "Busy", 15, "the call to " + ext + " is not busy");
        return win;
    }

    /// <summary>A call-back set on busy 102 and the prompt that comes once 102 is free.</summary>
    CCallControl_CallBack CallBackPromptFor102()
    {
        CCallControl win = CallBusy("102");
        // The call-back is set first and the busy call hung up after. Freeing 102 by ending its
        // call with 104 is what makes the prompt appear.
        Press(win, "tsSetCallBack");
        Press(win, "tsHangUp");
        // Matching "101 " checks that 101 has no call left in the listing.
        m_Ca.Wait(() => !Pbx("calls").Contains("101 "), 15, "the busy call was not hung up");
        Pbx("hangup 104");
        return m_Ca.OpenForm<CCallControl_CallBack>(15);
    }

    [Fact]
    public void CallBackOnABusyPartyPromptsWhenItIsFreeAndCallsItBack()
    {
        CCallControl_CallBack prompt = CallBackPromptFor102();
        Assert.Equal("102", m_Ca.Ui(() => Text(prompt, "lblNumber")));
        Assert.Equal("Bob", m_Ca.Ui(() => Text(prompt, "lblName")));
        m_Ca.Ui(() => ((Button)ConferenceCa.Field(prompt, "btnCall")).PerformClick());
        // Initiated for 101 and Alerting for 102 means CA placed a new call to 102.
        m_Ca.Wait(() => Pbx("calls").Contains("101 Initiated, 102 Alerting"), 15, "102 was not called back");
        // Completing the call-back has to close the prompt and empty CA's call-back table.
        m_Ca.Wait(() => m_Ca.Ui(() => prompt.IsDisposed && CMain.htCallBack.Count == 0), 10, "the call-back prompt stayed");
    }

    [Fact]
    public void CallBackPromptNotTakenUpTimesOut()
    {
        CCallControl_CallBack prompt = CallBackPromptFor102();

        // The phone system confirms the time-out command with "ok 1".
        Assert.Equal("ok 1", Pbx("callback timeout 101"));
        // The prompt has to switch to its time-out mode and stay visible.
        m_Ca.Wait(() => m_Ca.Ui(() => prompt.CurrentUIMode == CEnum.CallbackUIMode.EXT_Timeout && prompt.Visible), 10, "the prompt does not show the time-out");
        Assert.Equal("Call back timed out", m_Ca.Ui(() => Text(prompt, "lblStatus")));
        m_Ca.Ui(() => ((Button)ConferenceCa.Field(prompt, "btnClose")).PerformClick());
        m_Ca.Wait(() => m_Ca.Ui(() => prompt.IsDisposed && CMain.htCallBack.Count == 0), 10, "the timed-out prompt stayed");
    }

    [Fact]
    public void CallBackPromptStaysWhileAnOutsideNumberIsCalled()
    {
        CCallControl_CallBack prompt = CallBackPromptFor102();

        Talk("0312345678");
        // A call to another number must not close the call-back prompt.
        Assert.False(m_Ca.Ui(() => prompt.IsDisposed), "the call-back prompt for 102 was closed by the call to 0312345678");
        m_Ca.Ui(() => ((Button)ConferenceCa.Field(prompt, "btnClose")).PerformClick());
        m_Ca.Wait(() => m_Ca.Ui(() => prompt.IsDisposed && CMain.htCallBack.Count == 0), 10, "the prompt stayed");
    }

    [Fact]
    public void CallWaitingToneMakesTheBusyPartyRing()
    {
        CCallControl win = CallBusy("102");
        Press(win, "tsWaitSendCallWaiting");
        // Sending the waiting tone has to turn 102 from busy into ringing.
        m_Ca.Wait(() => Pbx("calls").Contains("101 Initiated, 102 Alerting"), 15, "the busy party does not ring");
        m_Ca.Wait(() => State("102") == "Ringing", 10, "the window does not show the ring");
    }

    [Fact]
    public void DoNotDisturbIsOverriddenFromTheWindow()
    {
        // 102 sets do-not-disturb at its phone.
        Func<bool, int> dnd = on => m_Ca.Ui(() => ClientEngine.Controller.CClientEngineClientIF.SetFwdDnd("102", ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.DNDAll, "", on,
            ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.None, "", false));
        dnd(true);
        try
        {
            Dial("102");
            CCallControl win = Window("102");
            // The call has to reach CA's DND state before the override button is used.
            m_Ca.Wait(() => State("102") == "DND", 15, "the call does not meet do-not-disturb");
            // The override has to make 102 ring despite do-not-disturb.
            Press(win, "tsCallByOverride");
            m_Ca.Wait(() => Pbx("calls").Contains("101 Initiated, 102 Alerting"), 15, "the do-not-disturb party does not ring");
        }
        finally
        {
            dnd(false);
        }
    }

    [Fact]
    public void SplitSwapsBetweenTheHeldCallAndTheConsultation()
    {
        // A consultation for a conference (one for a transfer transfers when answered).
        CCallControl first = Talk("102");
        Press(first, "tsMakeConference");
        WaitForDialTone();
        Dial("103");
        m_Ca.Wait(() => Pbx("calls").Contains("103 Alerting"), 15, "the consultation does not ring");
        Pbx("answer 103");
        CCallControl second = Window("103");
        m_Ca.Wait(() => State("103") == "Talking", 10, "the consultation did not connect");

        Press(second, "tsSplitCall");
        // After the split, 102 talks and 103 is held, the reverse of 533.
        m_Ca.Wait(() => Pbx("calls").Contains("101 Connected, 102 Connected") && Pbx("calls").Contains("101 Held, 103 Connected"), 15, "the calls were not swapped");
        m_Ca.Wait(() => State("102") == "Talking" && State("103") == "Hold", 10, "CA does not show the swap");

        Press(first, "tsSplitCall");
        // Pressing split in the first window swaps the calls back.
        m_Ca.Wait(() => Pbx("calls").Contains("101 Held, 102 Connected") && Pbx("calls").Contains("101 Connected, 103 Connected"), 15, "the calls were not swapped back");
        m_Ca.Wait(() => State("102") == "Hold" && State("103") == "Talking", 10, "CA does not show the swap back");
    }

    [Fact]
    public void TwoWayRecordingStartsAndStopsFromTheWindow()
    {
        CCallControl win = Talk("102");
        Press(win, "tsRecordVM");
        m_Ca.Wait(() => Pbx("calls").Contains("101 Connected, 102 Connected, 500 Connected"), 15, "voice mail does not record the call");
        // Recording sets b2WayRec and changes the button's text to the stop text.
        m_Ca.Wait(() => m_Ca.Ui(() => CDataBuffer.b2WayRec && ((ToolStripItem)ConferenceCa.Field(win, "tsRecordVM")).Text == CConstant.GetInstance.TS_STOPRECORDVM), 10, "the window does not show the recording");

        Press(win, "tsRecordVM");
        // Stopping takes 500 out of the call and leaves 101 and 102 talking.
        m_Ca.Wait(() => Pbx("calls").Contains("101 Connected, 102 Connected") && !Pbx("calls").Contains("500"), 15, "voice mail did not leave the call");
        // The flag is cleared and the button shows the record text again.
        m_Ca.Wait(() => m_Ca.Ui(() => !CDataBuffer.b2WayRec && ((ToolStripItem)ConferenceCa.Field(win, "tsRecordVM")).Text == CConstant.GetInstance.TS_RECORDVM), 10, "the window still shows the recording");
        Assert.Equal("Talking", State("102"));
    }

    [Fact]
    public void TheNextCallWindowOpensWhereTheLastOneWasMoved()
    {
        Dial("102");
        CCallControl win = Window("102");
        // Moves the first window to a point, which the next window is expected to reuse.
        var moved = new System.Drawing.Point(150, 120);
        m_Ca.Ui(() => win.Location = moved);
        Press(win, "tsHangUp");
        m_Ca.Wait(() => m_Ca.Ui(() => win.IsDisposed), 15, "the window stayed open");

        Dial("103");
        CCallControl next = Window("103");
        // The new window has to open at the moved point, not at the default position.
        Assert.Equal(moved, m_Ca.Ui(() => next.Location));
    }

    [Fact]
    public void MemoWrittenDuringACallGoesToHistoryAndRemindsAtTheCallersNextCall()
    {
        CCallControl win = Talk("102");
        Press(win, "tsWriteMemo");
        var memo = m_Ca.OpenForm<CAProgram::CA.TextMemo.CTextMemo>(10);
        m_Ca.Ui(() => ((Control)ConferenceCa.Field(memo, "txtMemo")).Text = "ring back about the order");
        m_Ca.Ui(() => ((Button)ConferenceCa.Field(memo, "btnSave")).PerformClick());
        Press(win, "tsHangUp");
        m_Ca.Wait(() => m_Ca.Ui(() => win.IsDisposed), 15, "the window stayed open");
        // Deleted rows are skipped, because reading a field of a deleted DataRow throws.
        m_Ca.Wait(() => m_Ca.Ui(() => History().Rows.Cast<DataRow>().Any(r => r.RowState != DataRowState.Deleted && r["Phone_No"].ToString() == "102" && r["Memo"].ToString() == "ring back about the order")), 10, "the memo is not in history");

        // 102 calls again: its last memo is shown.
        Pbx("call 102 101");
        // 102's next call has to bring up the reminder with the memo saved before.
        var reminder = m_Ca.OpenForm<CAProgram::CA.TextMemo.CTextMemoReminder>(15);
        Assert.Equal("ring back about the order", m_Ca.Ui(() => ((Control)ConferenceCa.Field(reminder, "txtMemo")).Text));
        Pbx("hangup 102");
        // Ending the call hides or disposes the reminder.
        m_Ca.Wait(() => m_Ca.Ui(() => !reminder.Visible || reminder.IsDisposed), 10, "the reminder stayed after the call");
    }
}
