/*
 * Drives the CA main screen that a logged-in CMain holds in its myCA field and checks its calls,
 * menus, status and forward/DND work against the phone system reached through the fixture's Pbx
 * commands and output. Helpers read screen members by name, invoke handlers through reflection,
 * and replay mouse and key input so that menus, focus and key mapping act as they would for real
 * input. Every screen access goes through the fixture's Ui or BeginInvoke so it runs on the form's
 * thread. All tests share one ConferenceCa in the "CA" collection, so added data rows, the
 * remapped key and forward/DND settings are put back before a test ends.
 */
extern alias CAProgram;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CAProgram::CA.Main;
using GlobalData;
using GlobalData.DataStructure;
using Xunit;

/// <summary>
/// The main screen's jobs with the phone system: CA logged in as 101 to the stand-in (the same
/// CMain start as the conference tests); the far parties are played through its control port.
/// </summary>
[Collection("CA")]
public class ScreenCallTests
{
    /// <summary>
    /// Non-public and static members are included because the screen's handlers, fields and events
    /// are looked up by name whatever their access.
    /// </summary>
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    readonly ConferenceCa m_Ca;
    readonly Form m_Screen;

    public ScreenCallTests(ConferenceCa ca)
    {
        m_Ca = ca;
        // The form comes from CMain's myCA field of the shared fixture, so each test works on the
        // one screen left by the tests before it.
        m_Screen = (Form)ConferenceCa.Field(ca.Main, "myCA");
    }

    /// <summary>
    /// Reads a field or property of the screen by name. Unlike Call, it does not go through Ui, so
    /// callers that need the UI thread wrap it themselves.
    /// </summary>
    object Get(string name)
    {
        return MiscTests.Member(m_Screen, name);
    }

    /// <summary>
    /// The method is picked by name together with the runtime types of the arguments. For
    /// btnOnHook_Click these are the form's type and EventArgs. Every argument must be non-null,
    /// since GetType is called on each.
    /// </summary>
    void Call(string name, params object[] args)
    {
        m_Ca.Ui(() => { m_Screen.GetType().GetMethod(name, All, null, Array.ConvertAll(args, a => a.GetType()), null).Invoke(m_Screen, args); });
    }

    /// <summary>A left click at a point of the control, as the mouse gives it to the control (posted: a dialog it opens does not hold up the test).</summary>
    internal static void MouseClick(ConferenceCa ca, Control c, Point at, bool post = false)
    {
        // One set of event arguments is reused for move, down and up: left button, one click,
        // wheel delta 0.
        var e = new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0);
        // The move comes first, so a control that follows the pointer sees it over the point
        // before the press and release.
        Action click = () => { foreach (string step in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" }) MiscTests.Invoke(c, step, e); };
        // When posting, BeginInvoke queues the click and returns at once, so a modal dialog the
        // click opens does not hold this thread. Otherwise the click runs through Ui.
        if (post) ca.Main.BeginInvoke(click); else ca.Ui(click);
    }

    /// <summary>Clicks the link label's text (or the menu row's first item), then the item of the menu it opens.</summary>
    internal static void ClickLinkAndItem(ConferenceCa ca, Form screen, string link, ToolStripDropDown menu, string item, bool post = false)
    {
        var label = ca.Ui(() => (Control)MiscTests.Member(screen, link));
        // The click lands 2 pixels in from the left, at half the label's height, on the start of
        // its text. For a 20-pixel-high label the point is (2, 10).
        MouseClick(ca, label, new Point(2, ca.Ui(() => label.Height) / 2));
        // The item is clicked only once the menu shows. Otherwise its bounds would not yet be laid
        // out.
        ca.Wait(() => ca.Ui(() => menu.Visible), 10, "the menu of " + link + " did not open");
        // Only the item click can be posted, because the item's handler is what may open a modal
        // dialog.
        ClickItem(ca, menu, item, post);
    }

    /// <summary>Clicks the middle of the menu's item, as the mouse gives it to the menu.</summary>
    internal static void ClickItem(ConferenceCa ca, ToolStripDropDown menu, string item, bool post = false)
    {
        // The item is found by its Name. Its Bounds are in the menu's own coordinates, which is
        // what MouseClick needs for the menu. For bounds (0, 22, 120, 22) the click lands at (60,
        // 33).
        Rectangle r = ca.Ui(() => menu.Items[item].Bounds);
        MouseClick(ca, menu, new Point(r.X + r.Width / 2, r.Y + r.Height / 2), post);
    }

    void ClickLinkAndItem(string link, ToolStripDropDown menu, string item, bool post = false)
    {
        ClickLinkAndItem(m_Ca, m_Screen, link, menu, item, post);
    }

    [Fact]
    public void MenuRowAndOwnExtensionShowUnderTheWindowTitle()
    {
        // The main window's title is the only one: nothing of the screen's own lies over its menu row or info panel.
        m_Ca.Ui(() =>
        {
            foreach (string name in new[] { "msMainMenu", "lblSelfExtension" })
            {
                var c = (Control)Get(name);
                // The middle of each control is taken to screen coordinates and back into the
                // form's client area. This is the point GetChildAtPoint needs.
                Point middle = m_Screen.PointToClient(c.PointToScreen(new Point(c.Width / 2, c.Height / 2)));
                // GetChildAtPoint returns only direct children of the form, so the layout panel
                // must be the topmost visible child at both points.
                Assert.Same(Get("tblpCScreen"), m_Screen.GetChildAtPoint(middle, GetChildAtPointSkip.Invisible));
            }
        });
    }

    [Fact]
    public void DialGoAndHistoryMenuItemsOpenTheirWindows()
    {
        // Each pair holds a menu item's name and the screen member that should hold the window it
        // opens.
        foreach (var pick in new[] { new[] { "speedDialToolStripMenuItem", "sd" }, new[] { "functionKeysToolStripMenuItem", "m_FunctionKey" }, new[] { "allCallsToolStripMenuItem", "History" } })
        {
            m_Ca.Ui(() => ((ToolStripItem)Get(pick[0])).PerformClick());
            Form window = null;
            // The window is assigned inside the condition, so the Close below has it. It must both
            // exist and show.
            m_Ca.Wait(() => (window = m_Ca.Ui(() => (Form)Get(pick[1]))) != null && m_Ca.Ui(() => window.Visible), 10, pick[0] + " opened nothing");
            // Each window is closed before the next item, so the next check finds its own window
            // showing.
            m_Ca.Ui(() => window.Close());
        }
    }

    [Fact]
    public void AFunctionKeySetFromItsMenuDialsAndTheBarCloses()
    {
        m_Ca.Ui(() => ((ToolStripItem)Get("functionKeysToolStripMenuItem")).PerformClick());
        // The function key bar opens from the menu item. OpenForm waits for it.
        Form bar = m_Ca.OpenForm<CAProgram::CA.Function_Key.CFunctionKey>(10);
        // Find searches nested controls. Indexing [0] throws if the bar has no such key.
        Button key = m_Ca.Ui(() => (Button)bar.Controls.Find("btnKey12", true)[0]);
        ContextMenuStrip menu = m_Ca.Ui(() => key.ContextMenuStrip);
        // The key's menu (right click): a one-touch dial, its number and label asked for.
        m_Ca.Ui(() => menu.Show(key, new Point(5, 5)));
        // Posted, because the item asks for its values in modal input boxes. The loop below
        // answers them.
        m_Ca.Main.BeginInvoke(new Action(() => menu.Items["OneTouchDial"].PerformClick()));
        // The boxes come in this order, number then label. Each must close before the next is
        // looked for, so the two answers are not given to the same box.
        foreach (string value in new[] { "103", "Carol" })
        {
            Form box = m_Ca.OpenForm<CInputBox>(10);
            m_Ca.Ui(() => { ((Control)MiscTests.Member(box, "tbValue")).Text = value; ((Button)MiscTests.Member(box, "btnOK")).PerformClick(); });
            m_Ca.Wait(() => m_Ca.Ui(() => !box.Visible), 10, "the input did not close");
        }
        // The label typed into the second box becomes the key's text.
        Assert.Equal("Carol", m_Ca.Ui(() => key.Text));
        try
        {
            m_Ca.Ui(() => key.PerformClick());
            // The far party must be alerting, which shows that the key dialled the number set from
            // its menu.
            m_Ca.Wait(() => m_Ca.Pbx.Command("calls").Contains("103 Alerting"), 15, "the key did not call 103");
        }
        finally
        {
            // The call is hung up in finally so that, even when the check fails, the shared phone
            // system is left without the call for later tests.
            m_Ca.Pbx.Command("hangup 103");
            m_Ca.Wait(() => !m_Ca.Pbx.Command("calls").Contains("103"), 15, "the call did not end");
        }
        m_Ca.Ui(() => ((Button)MiscTests.Member(bar, "btnClose")).PerformClick());
        // The close button must dispose the bar, and the menu item that opens it must be enabled
        // afterwards.
        Assert.True(m_Ca.Ui(() => bar.IsDisposed && ((ToolStripItem)Get("functionKeysToolStripMenuItem")).Enabled), "the bar did not close");
    }

    [Fact]
    public void HistorysMissedCallsItemListsTheMissedCalls()
    {
        // DTBL_HISTORY is a static table on the nested type CA_DTBL. The "+" in the reflection
        // name marks the nesting.
        DataTable history = (DataTable)MiscTests.Member(typeof(CMain).Assembly.GetType("CA.DataBase.CDB_SETTING+CA_DTBL"), "DTBL_HISTORY");
        // The row is added on the UI thread because the screen's history views read this table.
        // Type 0 is the kind the missed-calls view is checked for below.
        DataRow missed = m_Ca.Ui(() => { DataRow r = history.NewRow(); r["Type"] = 0; r["Phone_No"] = "0312345678"; r["Start_Time"] = DateTime.Now; history.Rows.Add(r); return r; });
        m_Ca.Ui(() => ((ToolStripItem)Get("incomingMissedCallsToolStripMenuItem")).PerformClick());
        Form window = null;
        m_Ca.Wait(() => (window = m_Ca.Ui(() => (Form)Get("History"))) != null && m_Ca.Ui(() => window.Visible), 10, "the history did not open");
        DataGridViewRow[] rows = m_Ca.Ui(() => ((DataGridView)MiscTests.Member(window, "dgvHistory")).Rows.Cast<DataGridViewRow>().ToArray());
        // The added number must be among the shown rows.
        Assert.Contains(rows, r => "0312345678".Equals(r.Cells["Phone_No"].Value));
        // Every shown row must have Type 0, so the view lists only that kind.
        Assert.All(rows, r => Assert.Equal(0, Convert.ToInt32(r.Cells["Type"].Value)));
        // The row is removed again so the shared history is left as it was.
        m_Ca.Ui(() => { history.Rows.Remove(missed); window.Close(); });
    }

    [Fact]
    public void IcdLinkLogsTheAgentInAndOutOfItsGroup()
    {
        // 101 is an agent of group 601: the link shows its state, its menu logs it in and out at the phone system.
        var menu = m_Ca.Ui(() => (ContextMenuStrip)Get("MenuStripICDGroup"));
        foreach (string item in new[] { "LogIn", "LogOut" })
        {
            ClickLinkAndItem("lnkICDGroup", menu, item);
            // The link's text after each step is compared with the constants for logged in and
            // logged out. Ending with LogOut leaves the agent out of the group.
            string state = item == "LogIn" ? CConstant.GetInstance.btn_Login : CConstant.GetInstance.btn_Logout;
            m_Ca.Wait(() => m_Ca.Ui(() => ((Control)Get("lnkICDGroup")).Text) == state, 15, item + " was not shown on the link");
        }
    }

    /// <summary>A key press as the message loop hands it to the window with the focus (which may be a control's inner box): pre-processed, then to its window.</summary>
    void PressKey(Keys key)
    {
        // Asks the Windows Forms implementation's internal XplatUI.GetFocus for the native focused
        // window and maps it back to a control. FromHandle gives null when no control owns the
        // handle, hence the wait below.
        Func<Control> focused = () => Control.FromHandle((IntPtr)typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("GetFocus", All).Invoke(null, null));
        m_Ca.Wait(() => m_Ca.Ui(focused) != null, 10, "no control has the focus");
        m_Ca.Ui(() =>
        {
            Control c = focused();
            // The key message is addressed to the focused handle, with the key code as its wParam.
            Message m = Message.Create(c.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            // As the message loop does, pre-processing runs first, so a form-level key handling
            // such as the key mapping can take the key. Only a message left unprocessed reaches
            // the control's own window.
            if (c.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                c.WindowTarget.OnMessage(ref m);
        });
    }

    [Fact]
    public void AKeyMappedToAnswerAnswersOnceFromTheClickedRowAndFromTheDialBox()
    {
        // A click on a row gives the focus to the contact's card; the dial box hands a key on to its text box.
        clsKeyMapping answer = CData.KeyMappingData.GetKeyMappings().First(m => m.KeyName.Trim() == "Answer");
        // The Answer mapping is found by key name. Its KeyID is kept and restored in finally,
        // because the mapping list is shared with later tests.
        string kept = answer.KeyID;
        answer.KeyID = "F9";
        var grid = m_Ca.Ui(() => (DataGridView)MiscTests.Member(Get("dgvContactList"), "dgvGrid"));
        // Counts the phone system's AnswerCall lines. Output is read under its lock, as every read
        // of it here is.
        Func<int> answers = () => { lock (m_Ca.Pbx.Output) return m_Ca.Pbx.Output.Count(l => l.Contains(" AnswerCall ")); };
        int before = answers();
        try
        {
            // Two rounds, one per way of placing the focus: a click on the middle of the first
            // contact row, then the dial box, which must both accept Focus and contain the focus.
            foreach (Action focus in new Action[] {
                () => MouseClick(m_Ca, grid, m_Ca.Ui(() => { Rectangle r = grid.GetRowDisplayRectangle(0, true); return new Point(r.X + r.Width / 2, r.Y + r.Height / 2); })),
                () => m_Ca.Wait(() => m_Ca.Ui(() => ((Control)Get("cbDialBox")).Focus() && ((Control)Get("cbDialBox")).ContainsFocus), 10, "the dial box took no focus") })
            {
                m_Ca.Pbx.Command("call 102 101");
                // The key is pressed only once the screen shows the call ringing, so there is a
                // call to answer.
                m_Ca.Wait(() => m_Ca.Ui(() => CDataBuffer.strCallState) == "Ringing", 15, "101 did not ring");
                focus();
                PressKey(Keys.F9);
                m_Ca.Wait(() => m_Ca.Pbx.Command("calls").Contains("101 Connected"), 15, "the key did not answer the call");
                m_Ca.Pbx.Command("hangup 102");
                // Both the phone system's call and the screen's active-call table must be gone, so
                // the second round starts from an idle screen.
                m_Ca.Wait(() => !m_Ca.Pbx.Command("calls").Contains("102") && m_Ca.Ui(() => CMain.htActiveCalls.Count) == 0, 15, "the call did not end");
            }
            // The stand-in's console lines come apart from its control answers: the second answer's line may come last.
            m_Ca.Wait(() => answers() >= before + 2, 15, "the key did not answer");
            // After the wait, the count must be exactly two, one answer per round. A key acted on
            // twice would give more.
            Assert.Equal(before + 2, answers());
        }
        finally
        {
            answer.KeyID = kept;
            if (m_Ca.Pbx.Command("calls").Contains("102")) m_Ca.Pbx.Command("hangup 102");
        }
    }

    [Fact]
    public void ContactTabsAreSetUpAtLogin()
    {
        // My List's tabs, then the own PBX's (the fixture picked it): the tab strip the screen set up after login.
        var tabs = m_Ca.Ui(() => (Components.CCustomTabControl.CCustomTabControl)Get("tab_MyList"));
        Assert.Equal(new[] { Components.CCustomTabControl.TabCategorize.MyList, Components.CCustomTabControl.TabCategorize.OwnPBX },
            m_Ca.Ui(() => ((System.Collections.Generic.List<Components.CCustomTabControl.TabProperties>)ConferenceCa.Field(tabs, "TabPropertiesList")).Select(t => t.TabType).Distinct().ToArray()));
        // The own PBX's tab must be the active one.
        Assert.Equal(Components.CCustomTabControl.TabCategorize.OwnPBX, m_Ca.Ui(() => tabs.ActiveTab.TabType));
    }

    [Fact]
    public void DialTypedNumberAndHangUp()
    {
        Assert.True(m_Ca.Ui(() => m_Screen.Visible), "the screen shows after login");
        m_Ca.Ui(() => { ((Control)Get("cbDialBox")).Text = "102"; });
        // The dial box's key press handler is invoked directly with Enter ('\r'), which dials the
        // typed text.
        m_Ca.Ui(() => m_Screen.GetType().GetMethod("cbDialBox_KeyPress", All).Invoke(m_Screen, new object[] { Get("cbDialBox"), new KeyPressEventArgs('\r') }));
        m_Ca.Wait(() => m_Ca.Pbx.Command("calls").Contains("102"), 15, "the typed number was not dialled");
        // The far party answers, which brings the screen's call state to Talking.
        m_Ca.Pbx.Command("answer 102");
        m_Ca.Wait(() => m_Ca.Ui(() => CDataBuffer.strCallState) == "Talking", 15, "the call was not answered");
        Call("btnOnHook_Click", m_Screen, EventArgs.Empty);
        m_Ca.Wait(() => !m_Ca.Pbx.Command("calls").Contains("102"), 15, "the call was not hung up");
    }

    [Fact]
    public void VoiceMailButtonStartsVma()
    {
        // VMA's single-instance lock sits in TMPDIR, which it takes from CA: one apart from other runs.
        string oldTmp = Environment.GetEnvironmentVariable("TMPDIR");
        // A fresh directory named from a GUID in "N" form, 32 hex digits, keeps this run's lock
        // apart. The old TMPDIR is put back in finally.
        Environment.SetEnvironmentVariable("TMPDIR", System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "vma-" + Guid.NewGuid().ToString("N"))).FullName);
        System.Diagnostics.Process vma = null;
        try
        {
            // Posted, since starting the program may open a message box. The handler gets a null
            // sender and a new item whose only set value is the voice mail item's name.
            m_Ca.Main.BeginInvoke(new Action(() => m_Screen.GetType().GetMethod("ToolStrip_ItemClicked", All).Invoke(m_Screen,
                new object[] { null, new ToolStripItemClickedEventArgs(new ToolStripMenuItem { Name = "callVoiceMailToolStripMenuItem" }) })));
            // Waits until the screen holds the process in procVMA and the process has its
            // arguments.
            m_Ca.Wait(() => (vma = m_Ca.Ui(() => (System.Diagnostics.Process)Get("procVMA"))) != null && vma.StartInfo.Arguments.Length > 0, 10, "VMA was not started");
            // Voice mail server 1's address, the extension, the language, CA's window, the region.
            Assert.Matches(@"^127\.0\.0\.1 101 English-US \d+ \S+$", vma.StartInfo.Arguments);
            System.Threading.Thread.Sleep(3000);
            // After three seconds the program must still be running, so it did not end at start.
            Assert.False(vma.HasExited, "VMA ended at once");
        }
        finally
        {
            Environment.SetEnvironmentVariable("TMPDIR", oldTmp);
            // The process is killed only if it is still running.
            if (vma != null && !vma.HasExited) vma.Kill();
            // Setting DialogResult closes a modal message box. The list is copied first because
            // closing changes OpenForms.
            m_Ca.Ui(() => { foreach (var box in Application.OpenForms.OfType<Components.CDialog.CMessageBox>().ToList()) box.DialogResult = DialogResult.OK; });
        }
    }

    [Fact]
    public void DoNotDisturbIsSetAndClearedThroughTheFwdDndLink()
    {
        string dnd = CConstant.GetInstance.FS_DONOTDISTURB;
        var menu = m_Ca.Ui(() => (ContextMenuStrip)Get("fwdDndMenu"));
        foreach (string item in new[] { "doNotDisturbToolStripMenuItem", "clearForwardDoNotDisturbToolStripMenuItem" })
        {
            // Each item is picked from the link's menu. Setting DND comes first, then clearing it.
            ClickLinkAndItem("lblExternalFwdDND", menu, item);
            bool set = item == "doNotDisturbToolStripMenuItem";
            // The link's text must contain the DND name after setting, and must not contain it
            // after clearing.
            m_Ca.Wait(() => m_Ca.Ui(() => ((Control)Get("lblExternalFwdDND")).Text).Contains(dnd) == set, 15, item + " was not read back");
        }
    }

    [Fact]
    public void AdvancedFwdDndListsTheKindsByNameAndTheLinkShowsTheNumberApart()
    {
        var menu = m_Ca.Ui(() => (ContextMenuStrip)Get("fwdDndMenu"));
        var link = m_Ca.Ui(() => (Control)Get("lblExternalFwdDND"));
        // Posted, because the advanced item opens a modal dialog.
        ClickLinkAndItem("lblExternalFwdDND", menu, "advancedSettingToolStripMenuItem", true);
        var dialog = m_Ca.OpenForm<CAProgram::CA.Functionlist.FwdDNDPopup>(10);
        // The pointer leaves the menu for the dialog; the menu is closed all the same, as after any other item.
        m_Ca.Ui(() => MiscTests.Invoke(menu, "OnMouseLeave", EventArgs.Empty));
        m_Ca.Ui(() =>
        {
            foreach (string side in new[] { "Internal", "External" })
            {
                var kind = (ComboBox)MiscTests.Member(dialog, "cb" + side);
                // Each side's kinds must be these seven names, in this order.
                Assert.Equal(new object[] { CConstant.GetInstance.FS_NOFWDDND, CConstant.GetInstance.FS_FWDALL, CConstant.GetInstance.FS_FWDBUSY,
                    CConstant.GetInstance.FS_FWDNOANSWER, CConstant.GetInstance.FS_FWDBUSYNOANSWER, CConstant.GetInstance.FS_DONOTDISTURB, CConstant.GetInstance.FS_FWDCALLDELAY }, kind.Items.Cast<object>().ToArray());
                // Index 1 is the forward-all kind, the second name in the list, with 500 as its
                // number.
                kind.SelectedIndex = 1;
                ((Control)MiscTests.Member(dialog, "tb" + side)).Text = "500";
            }
        });
        m_Ca.Click((Control)MiscTests.Member(dialog, "btnOK"));
        // The link shows the kind name, a space, then the number, e.g. the forward-all name
        // followed by " 500".
        m_Ca.Wait(() => m_Ca.Ui(() => link.Text) == CConstant.GetInstance.FS_FWDALL + " 500", 15, "the forward was not shown with its number");
        Assert.False(m_Ca.Ui(() => menu.Visible), "the FWD/DND menu stayed open after its dialog");
        // Clearing puts the forward back to none for later tests.
        ClickLinkAndItem("lblExternalFwdDND", menu, "clearForwardDoNotDisturbToolStripMenuItem");
        m_Ca.Wait(() => m_Ca.Ui(() => link.Text) == CConstant.GetInstance.FS_NOFWDDND, 15, "the forward was not cleared");
    }

    [Fact]
    public void MessageWaitingLampShowsTheVoiceMailButton()
    {
        // Turns 101's message waiting lamp on, then off again once the voice mail button shows.
        m_Ca.Pbx.Command("mw 101 on 102");
        m_Ca.Wait(() => m_Ca.Ui(() => ((Control)Get("btnMSW")).Visible), 15, "the message waiting lamp was not shown");
        m_Ca.Pbx.Command("mw 101 off 102");
    }

    [Fact]
    public void AbsentMessageFromTheFunctionListIsReadBack()
    {
        // The screen's shared function list table. The added row is removed at the end.
        DataTable functions = CDataBuffer.dtblFunctionList;
        DataRow function = m_Ca.Ui(() =>
        {
            DataRow row = functions.NewRow();
            row["FN_Name"] = "In a meeting";
            row["AM_Mode"] = 0;   // the function's name is the absent message
            row["AM_Message"] = string.Empty;
            row["FD_Mode"] = false;
            row["Sequence"] = 20;
            row["Active"] = false;
            functions.Rows.Add(row);
            return row;
        });
        // The row's ID is read after Add, so the table fills it in. The item carries the ID as its
        // Tag, which the handler uses to find the row.
        var item = new ToolStripMenuItem("In a meeting") { Tag = function["ID"].ToString() };
        m_Ca.Ui(() => m_Screen.GetType().GetMethod("dmFunctionList_DropDownItemClicked", All).Invoke(m_Screen, new object[] { Get("dmFunctionList"), new ToolStripItemClickedEventArgs(item) }));
        // The status item's Tag holds the absent message read back.
        m_Ca.Wait(() => "In a meeting".Equals(m_Ca.Ui(() => ((ToolStripItem)Get("dmFunctionList")).Tag)), 15, "the absent message was not read back");
        m_Ca.Ui(() => functions.Rows.Remove(function));
    }

    [Fact]
    public void SearchAndDialBoxStandsInItsRow()
    {
        // The option's default (one box): the dial box fills the Search / dial row beside its
        // label; the separate search box, which would not search, is not shown.
        TableLayoutPanel row = m_Ca.Ui(() => (TableLayoutPanel)Get("tableLayoutPanel20"));
        Control dial = m_Ca.Ui(() => (Control)Get("cbDialBox"));
        // Column 1 of row 0 is the cell beside the label, which must hold the dial box.
        Assert.Same(dial, m_Ca.Ui(() => row.GetControlFromPosition(1, 0)));
        Assert.True(m_Ca.Ui(() => dial.Width) > 150, "the dial box has no room to type a number");
        // The separate search box's panel must be hidden.
        Assert.False(m_Ca.Ui(() => ((Control)Get("tableLayoutPanel9")).Visible), "the separate search box shows");
    }

    [Fact]
    public void PresetFromTheStatusListSetsItsName()
    {
        // A default preset of the status drop-down, drawn apart from the list's ground, sends its
        // name as the absent message, which is read back as the status.
        ToolStripMenuItem status = m_Ca.Ui(() => (ToolStripMenuItem)Get("dmFunctionList"));
        ToolStripItem preset = m_Ca.Ui(() => status.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Will Return Soon"));
        // The preset's text color must differ from the drop-down's background, so the preset stays
        // readable.
        Assert.NotEqual(m_Ca.Ui(() => status.DropDown.BackColor.ToArgb()), m_Ca.Ui(() => preset.ForeColor.ToArgb()));
        m_Ca.Ui(() => preset.PerformClick());
        m_Ca.Wait(() => "Will Return Soon".Equals(m_Ca.Ui(() => status.Tag)), 15, "the preset's name was not read back");
        int sent;
        // The output count is taken before Available is picked, so only lines sent after it are
        // searched.
        lock (m_Ca.Pbx.Output) sent = m_Ca.Pbx.Output.Count;
        m_Ca.Ui(() => status.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Available").PerformClick());
        m_Ca.Wait(() => !"Will Return Soon".Equals(m_Ca.Ui(() => status.Tag)), 15, "Available did not clear the message");
        // Its modes of -1 are no forward / DND.
        Func<string> fwd = () => { lock (m_Ca.Pbx.Output) return m_Ca.Pbx.Output.Skip(sent).FirstOrDefault(l => l.Contains(" SetFwdDnd ")); };
        m_Ca.Wait(() => fwd() != null, 15, "Available sent no forward / DND setting");
        // The setting must end with the extension and, for each side, kind 0, an empty number and
        // false.
        Assert.EndsWith("[\"101\",0,\"\",false,0,\"\",false]", fwd());
    }

    [Fact]
    public void PresetMadeWithAForwardSendsItWhenPicked()
    {
        // New setting of the Status menu (posted: its dialog is modal); the menu closes before it.
        ToolStripMenuItem status = m_Ca.Ui(() => (ToolStripMenuItem)Get("dmFunctionList"));
        // Posted, because New setting opens a modal dialog.
        ClickLinkAndItem("msFunctionList", status.DropDown, "newSettingToolStripMenuItem", true);
        var popup = m_Ca.OpenForm<CAProgram::CA.Functionlist.FunctionPresetPopup>(10);
        // The Status menu must already be hidden when the dialog shows.
        Assert.False(m_Ca.Ui(() => status.DropDown.Visible), "the Status menu stayed open over its dialog");
        m_Ca.Ui(() =>
        {
            ((Control)MiscTests.Member(popup, "tbName")).Text = "At 103";
            foreach (string side in new[] { "Internal", "External" })
            {
                ((ComboBox)MiscTests.Member(popup, "cb" + side)).SelectedItem = CConstant.GetInstance.FS_FWDALL;
                ((Control)MiscTests.Member(popup, "tb" + side)).Text = "103";
            }
        });
        m_Ca.Click((Control)MiscTests.Member(popup, "btnOK"));
        // Picked from the Status menu, the preset sends its forward.
        int sent;
        // The count is taken after the dialog's OK, so only what picking the preset sends is
        // searched.
        lock (m_Ca.Pbx.Output) sent = m_Ca.Pbx.Output.Count;
        // The new preset must appear in the Status menu under its name before it can be picked.
        m_Ca.Wait(() => m_Ca.Ui(() => status.DropDownItems.Cast<ToolStripItem>().Any(i => i.Text == "At 103")), 10, "the new preset is not in the Status menu");
        m_Ca.Ui(() => status.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "At 103").PerformClick());
        Func<string> fwd = () => { lock (m_Ca.Pbx.Output) return m_Ca.Pbx.Output.Skip(sent).FirstOrDefault(l => l.Contains(" SetFwdDnd ")); };
        m_Ca.Wait(() => fwd() != null, 15, "the preset sent no forward");
        // Both sides must carry kind 1 with number 103 and true, against 0, empty and false for
        // Available.
        Assert.EndsWith("[\"101\",1,\"103\",true,1,\"103\",true]", fwd());
        m_Ca.Wait(() => m_Ca.Ui(() => ((Control)Get("lblExternalFwdDND")).Text) == CConstant.GetInstance.FS_FWDALL + " 103", 15, "the forward was not shown");
        // Available clears it again.
        m_Ca.Ui(() => status.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Available").PerformClick());
        // Available must put the link back to no forward / DND.
        m_Ca.Wait(() => m_Ca.Ui(() => ((Control)Get("lblExternalFwdDND")).Text) == CConstant.GetInstance.FS_NOFWDDND, 15, "the forward was not cleared");
    }

    [Fact]
    public void ContactGridSearchAndAMissedCallCounts()
    {
        // The own PBX's tab lists the door phones and sensors; the search-and-dial box (the
        // option's default) filters the grid.
        DataGridView grid = m_Ca.Ui(() => (DataGridView)Get("dgvContactList").GetType().GetProperty("ContactGridView").GetValue(Get("dgvContactList"), null));
        // Only visible rows count, as the search is checked through which rows show.
        Func<string[]> shown = () => m_Ca.Ui(() => grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => r.Cells["DisplayName"].Value.ToString()).ToArray());
        m_Ca.Wait(() => shown().Contains("Front door") && shown().Contains("Window sensor"), 15, "the door phone and sensor are not listed");
        // No visible column header may contain an underscore.
        Assert.DoesNotContain(m_Ca.Ui(() => grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).ToArray()), h => h.Contains("_"));
        // The columns fit: the grid is not left scrolled from its narrow start.
        m_Ca.Wait(() => m_Ca.Ui(() => grid.HorizontalScrollingOffset) == 0, 10, "the grid stays scrolled sideways");
        // The number of rows shown before searching, compared with after the search is cleared.
        int all = shown().Length;
        m_Ca.Ui(() => { ((Control)Get("cbDialBox")).Text = "door"; });
        // Typing "door" must leave only the row named "Front door".
        m_Ca.Wait(() => shown().SequenceEqual(new[] { "Front door" }), 10, "the search did not filter the list");
        m_Ca.Ui(() => { ((Control)Get("cbDialBox")).Text = string.Empty; });
        m_Ca.Wait(() => shown().Length == all, 10, "clearing the search did not bring the list back");

        // The missed-call button's Tag holds the count as text. It is parsed before and after the
        // call.
        int before = int.Parse(m_Ca.Ui(() => ((Control)Get("btnMissedCalls")).Tag.ToString()));
        m_Ca.Pbx.Command("call 102 101");
        m_Ca.Wait(() => m_Ca.Ui(() => CDataBuffer.strCallState) == "Ringing", 15, "101 did not ring");
        // The caller hangs up while 101 is still ringing, so the call goes unanswered and the
        // count must grow.
        m_Ca.Pbx.Command("hangup 102");
        m_Ca.Wait(() => int.Parse(m_Ca.Ui(() => ((Control)Get("btnMissedCalls")).Tag.ToString())) > before, 15, "the missed call was not counted");
    }
}
