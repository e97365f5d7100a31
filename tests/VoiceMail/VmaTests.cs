/*
 * Drives VM Assistant end to end, most tests on a UI thread of its own. Each test first calls
 * Vma.Reset for a fresh mailbox file and settings. It then runs its steps through Vma.Run, passing
 * handlers that answer the dialogs the program opens, and saves the values it needs in locals. The
 * assertions run after Run returns, on those locals, on Vma.Shown and on lines of the mailbox
 * file. One test starts VMA.exe as separate mono processes instead. Vma.Shown, CVMA.m_bExit and
 * the wrapper are static and shared between tests, and the xUnit collection keeps these tests from
 * running in parallel.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VMA;
using Wrapper;
using Xunit;

/// <summary>
/// The jobs of VM Assistant (011), from login to logout, against the voice-mail stand-in.
/// </summary>
[Collection("UMA")]
public class VmaTests
{
    /// <summary>
    /// Starts the real program under mono with a private HOME and config folder, so its settings
    /// and log live in a temporary folder of its own.
    /// </summary>
    [Fact]
    public void StartArgumentsSecondStartAndBadHandle()
    {
        // Reset writes the VMClient.ini and VMA.dat that are copied below. It also sets
        // VMAPI_MAILBOXES, which each child process inherits because ProcessStartInfo starts from
        // the current environment.
        Vma.Reset();
        string home = Path.Combine(Path.GetTempPath(), "vma-home-" + Guid.NewGuid());
        string settings = Path.Combine(home, ".config", "Lorvolin", "VM Assistant");
        Directory.CreateDirectory(settings);
        foreach (string file in new[] { "VMClient.ini", "VMA.dat" }) File.Copy(Path.Combine(Vma.Settings, file), Path.Combine(settings, file));
        // Turns logging on with LOGPATH set to home, so the child writes VMGUI_Log1.txt where the
        // wait below looks for it.
        File.WriteAllText(Path.Combine(settings, "VMA.ini"), "[Debug]\nLOGEN=True;\nLOGPATH=" + home + "/;\nLOGNUM=5;\nLOGSIZE(KB)=1024;\n\n[Timer]\nCALLCONNECTION(S)=30;\n");
        Func<string, Process> start = args =>
        {
            // The arguments go after VMA.exe, and the working directory is the test's bin folder,
            // where VMA.exe is found.
            ProcessStartInfo info = new ProcessStartInfo("mono", "VMA.exe " + args) { WorkingDirectory = Vma.Bin, UseShellExecute = false };
            info.EnvironmentVariables["HOME"] = home;
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
            return Process.Start(info);
        };
        // A window handle that is no number ends the program at once.
        Process bad = start("127.0.0.1 101 English-US handle 00");
        // Waits up to 20 s. A process still running is killed before the assert, so a failed run
        // does not leave it behind.
        bool ended = bad.WaitForExit(20000);
        if (!ended) bad.Kill();
        Assert.True(ended);
        // Started as CA starts it, it logs in automatically and opens the main window.
        Process first = start("127.0.0.1 101 English-US 4242 0B");
        try
        {
            // The constructor's END trace line in the log shows that the main window was built.
            // Read returns an empty string while the file is missing or locked, so the wait simply
            // goes on.
            Assert.True(SpinWait(() => Read(Path.Combine(home, "VMGUI_Log1.txt")).Contains("VMA.CVMA.ctor:END"), 20000));
            // A second start finds the first one and ends.
            Process second = start("127.0.0.1 101 English-US 4242 0B");
            // The second process, started with the same arguments, must exit on its own while the
            // first keeps running.
            Assert.True(second.WaitForExit(20000));
            Assert.False(first.HasExited);
        }
        finally
        {
            // Killed in finally so the first instance never outlives the test, whether or not it
            // passed.
            first.Kill();
        }
    }

    [Fact]
    public void LoginFormTakesDigitsAndRefusesAWrongPassword()
    {
        // With AUTO=0 the login form does not log in by itself and waits for a typed password.
        Vma.Reset(auto: false);
        bool handled = false, stays = false;
        Vma.Run(() =>
        {
            CLogin login = new CLogin();
            login.Show();
            // A letter goes to the number box's key handler. Handled is true when the handler
            // refuses it.
            KeyPressEventArgs letter = new KeyPressEventArgs('a');
            Vma.Call(login, "NumberBox_KeyPress", login, letter);
            handled = letter.Handled;
            // 4321 is not mailbox 101's password, which is 1234 in the seed.
            Vma.Get<TextBox>(login, "txtPwd").Text = "4321";
            Vma.Call(login, "btnLogin_Click", login, EventArgs.Empty);
            // Checked inside the body, on the UI thread, while the forms are still open. Run
            // disposes every open form when the body ends.
            stays = login.Visible && Vma.Find<CVMA>() == null;
        });
        Assert.True(handled);
        Assert.True(stays);
        // Exactly one message dialog was shown, and Run's default answer (OK) closed it.
        Assert.Equal(Vma.Message("E003003"), Vma.Shown.Single());
    }

    [Fact]
    public void AutomaticLoginOpensTheMainWindowWithTheSavedPassword()
    {
        // AUTO=1 makes CLogin use the password saved in VMA.dat, with no login form to fill in.
        Vma.Reset(auto: true);
        bool shown = false;
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            shown = vma.Visible && !CVMA.m_bExit;
            // Closing the main window sets CVMA.m_bExit, which is asserted after Run returns.
            vma.Close();
        });
        Assert.True(shown);
        Assert.Empty(Vma.Shown);
        Assert.True(CVMA.m_bExit);
    }

    [Fact]
    public void MessageListShowsFoldersSortsAndCommentRows()
    {
        Vma.Reset();
        int all = 0, unread = 0, read = 0, afterExpand = 0;
        string firstByName = null, comment = null;
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            CDataGridView grid = Vma.Get<CDataGridView>(vma, "dgvMsgList");
            CTabControl tabs = Vma.Get<CTabControl>(vma, "tabMsg");
            // The seed has five messages for mailbox 101, so the list has five rows.
            all = grid.Rows.Count;
            // Message 3 is the transferred message with a comment. Expanding its row adds one
            // child row, so the count goes from 5 to 6.
            CDataGridViewRow trans = Vma.Select(vma, 3);
            trans.Expand();
            afterExpand = grid.Rows.Count;
            // The comment's child row sits directly after its parent, at PhysicalIndex + 1.
            comment = (string)grid.Rows[trans.PhysicalIndex + 1].Cells[CDefine.COL_CALLERNAME].Value;
            // Two clicks on the caller-name header. After the second click the first row holds
            // message 4's caller, as asserted below.
            Vma.Call(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(CDefine.COL_CALLERNAME, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            Vma.Call(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(CDefine.COL_CALLERNAME, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            firstByName = (string)grid.Rows[0].Cells[CDefine.COL_CALLERNAME].Value;
            // Message 1 dragged onto the saved tab is read.
            Vma.Select(vma, 1);
            // The drop point is 5 px inside the screen rectangle of tab 2, and the DataObject
            // carries the selected rows as a drag would.
            Rectangle saved = tabs.RectangleToScreen(tabs.GetTabRect(2));
            Vma.Call(tabs, "OnDragDrop", new DragEventArgs(new DataObject(grid.SelectedRows), 0, saved.X + 5, saved.Y + 5, DragDropEffects.Move, DragDropEffects.Move));
            // The tab counts are read after the drop: 3 rows remain on tab 1 and 2 rows are on tab
            // 2.
            tabs.SelectedIndex = 1;
            unread = grid.Rows.Count;
            tabs.SelectedIndex = 2;
            read = grid.Rows.Count;
            vma.Close();
        });
        Assert.Equal(5, all);
        Assert.Equal(6, afterExpand);
        Assert.Equal("Comment", comment);
        Assert.Equal("Carol White", firstByName);
        Assert.Equal(3, unread);
        Assert.Equal(2, read);
        // In message 1's line, the field after "600000 0" changes from 0 in the seed to 1.
        Assert.Contains(" 0 1 250301093000 600000 0 1 ", Vma.Lines("message 101 0 1 ").Single());
    }

    [Fact]
    public void PlayerPlaysPausesSkipsChangesSpeedAndStopsAtTheEnd()
    {
        Vma.Reset();
        var states = new System.Collections.Generic.List<CDefine.msgStatus>();
        bool ended = false;
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            CPlayer player = Vma.Get<CPlayer>(vma, "cPlayer");
            // Message 2's length field is 1500, which the comment below reads as 1.5 s, so its end
            // comes within the 5 s wait.
            Vma.Select(vma, 2);
            player.PlayNewClick(null, null);
            states.Add(vma.CurrentStatus);
            player.PauseClick(null, null);
            states.Add(vma.CurrentStatus);
            player.PlayNewClick(null, null);
            states.Add(vma.CurrentStatus);
            // Two key actions sent while playing; the playing message must still be RUNNING
            // afterwards.
            player.ActivateKeys(3);
            player.ActivateKeys(4);
            states.Add(vma.CurPlayMsg.Status);
            // The message is 1.5 s long; the stand-in tells its end and the player stops.
            ended = Vma.Pump(() => vma.CurrentStatus == CDefine.msgStatus.STOPPED, 5000);
            vma.Close();
        });
        Assert.Equal("RUNNING PAUSED RUNNING RUNNING", string.Join(" ", states));
        Assert.True(ended);
        Assert.Empty(Vma.Shown);
    }

    [Fact]
    public void ASpeedChangeWhilePlayingGoesOnFromThePosition()
    {
        Vma.Reset();
        string before = null, after = null;
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            Label position = Vma.Get<Label>(Vma.Get<CPlayer>(vma, "cPlayer"), "lblPosition");
            Vma.Select(vma, 1);
            // Alt+P goes through the main window's key handler, the same way the keyboard shortcut
            // does.
            Vma.Call(vma, "OnKeyDown", new KeyEventArgs(Keys.Alt | Keys.P));
            Vma.Pump(() => position.Text == "00:03", 10000);
            before = position.Text;
            Vma.Call(vma, "OnKeyDown", new KeyEventArgs(Keys.Alt | Keys.U));
            Vma.Call(vma, "OnKeyDown", new KeyEventArgs(Keys.Alt | Keys.U));
            // A short pump lets playback go on at the new speed before the position is read.
            Vma.Pump(() => false, 300);
            after = position.Text;
            vma.Close();
        });
        Assert.Equal("00:03", before);
        // Zero-padded mm:ss texts sort in time order, so a string range works as a time range.
        Assert.InRange(after, "00:03", "00:05");
    }

    [Fact]
    public void APressOnThePositionBarWhilePlayingPlaysFromThere()
    {
        Vma.Reset();
        string pressed = null, moved = null, resumed = null;
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            CPlayer player = Vma.Get<CPlayer>(vma, "cPlayer");
            Label position = Vma.Get<Label>(player, "lblPosition");
            CTrackBar bar = Vma.Get<CTrackBar>(player, "trkPosition");
            Vma.Select(vma, 1);
            Vma.Call(vma, "OnKeyDown", new KeyEventArgs(Keys.Alt | Keys.P));
            // A press and release half-way along the 10-minute message.
            MouseEventArgs half = new MouseEventArgs(MouseButtons.Left, 1, bar.Width / 2, 5, 0);
            Vma.Call(bar, "OnMouseDown", half);
            Vma.Call(bar, "OnMouseUp", half);
            // Read at once after the release, the label shows 04:59, as asserted.
            pressed = position.Text;
            Vma.Pump(() => false, 1300);
            moved = position.Text;
            // Paused and played again, the player goes on from the stand-in's position.
            Vma.Call(vma, "OnKeyDown", new KeyEventArgs(Keys.Alt | Keys.P));
            // A second Alt+P right after the first pauses and then plays again.
            Vma.Call(vma, "OnKeyDown", new KeyEventArgs(Keys.Alt | Keys.P));
            Vma.Pump(() => false, 300);
            resumed = position.Text;
            vma.Close();
        });
        Assert.Equal("04:59", pressed);
        Assert.InRange(moved, "05:00", "05:01");
        Assert.InRange(resumed, "05:00", "05:02");
    }

    [Fact]
    public void PlayingMarksTheMessageRead()
    {
        Vma.Reset();
        int status = 0;
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            CDataGridViewRow row = Vma.Select(vma, 1);
            Vma.Get<CPlayer>(vma, "cPlayer").PlayNewClick(null, null);
            // The row's status image is read right after play starts, to see that the row is shown
            // as read.
            status = ((CDataGridViewImageCell)row.Cells[CDefine.COL_STATUS]).ImageValue;
            vma.Close();
        });
        Assert.Equal(CDefine.STATUS_READ, status);
        // Besides the row, the mailbox file records the read state: the same field as in the list
        // test goes from 0 to 1.
        Assert.Contains(" 0 1 250301093000 600000 0 1 ", Vma.Lines("message 101 0 1 ").Single());
    }

    [Fact]
    public void DeleteAsksFirstAndDeleteAllChecksTheManagerPassword()
    {
        Vma.Reset();
        int afterDelete = 0, afterWrongPassword = 0, afterDeleteAll = 0;
        // Builds a handler that takes only the delete-all dialog. It types the given manager
        // password and answers Yes.
        Func<string, Func<Form, Action>> manager = password => form => form.GetType().Name != "CDeleteAllDlg" ? null : (Action)(() =>
        {
            Vma.Get<TextBox>(form, "txtManagerPassword").Text = password;
            form.DialogResult = DialogResult.Yes;
        });
        // Handlers are taken in order and each is used once. The delete confirmation W000002 gets
        // Yes. The first delete-all dialog gets 1111, which is not the manager password 9999, and
        // the second gets 9999.
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            CDataGridView grid = Vma.Get<CDataGridView>(vma, "dgvMsgList");
            Vma.Select(vma, 1);
            Vma.Get<Button>(vma, "btnDelete").PerformClick();
            afterDelete = grid.Rows.Count;
            Vma.Call(vma, "mnuDeleteAll_Click", vma, EventArgs.Empty);
            // After the wrong password the count stays at 4, and message E003030 is shown and
            // answered OK.
            afterWrongPassword = grid.Rows.Count;
            Vma.Call(vma, "mnuDeleteAll_Click", vma, EventArgs.Empty);
            afterDeleteAll = grid.Rows.Count;
            vma.Close();
        }, Vma.Reply("W000002", DialogResult.Yes), manager("1111"), manager("9999"));
        Assert.Equal(4, afterDelete);
        Assert.Equal(4, afterWrongPassword);
        Assert.Equal(CLanguageHelper.GetMessage("W000002") + "|" + CLanguageHelper.GetMessage("E003030"), string.Join("|", Vma.Shown));
        Assert.Equal(0, afterDeleteAll);
        // No message line for any mailbox is left in the file.
        Assert.Empty(Vma.Lines("message "));
    }

    [Fact]
    public void ExportWritesWavFilesAndCancelStopsIt()
    {
        Vma.Reset();
        string folder = Path.Combine(Path.GetTempPath(), "vma-wav-" + Guid.NewGuid());
        Directory.CreateDirectory(folder);
        ArrayList saved = null, cancelled = new ArrayList();
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            Vma.Select(vma, 3);
            // Returns the paths written as an ArrayList. For message 3 there are two files, the
            // message and its comment.
            saved = (ArrayList)Vma.Call(vma, "ExportSelected", folder, true);
            // Cancel is pressed as soon as the progress has moved.
            new System.Threading.Thread(() =>
            {
                CProgressBar progress = null;
                SpinWait(() => (progress = Vma.Find<CProgressBar>()) != null && Vma.Get<ProgressBar>(progress, "progressBar1").Value > 0, 20000);
                // BeginInvoke moves the click onto the progress form's UI thread.
                progress.BeginInvoke((Action)(() => Vma.Get<Button>(progress, "btnCancel").PerformClick()));
            }).Start();
            Vma.Select(vma, 1);
            // A cancelled export returns null.
            cancelled = (ArrayList)Vma.Call(vma, "ExportSelected", folder, true);
            vma.Close();
        });
        Assert.All(saved.Cast<string>(), f => Assert.Equal("RIFF", new string(File.ReadAllText(f).Take(4).ToArray())));
        // Both file names carry message 3's time stamp 250303111000 from the seed.
        Assert.Equal("rcvm0101_00010003250303111000.wav cmt0101_00010003250303111000.wav", string.Join(" ", saved.Cast<string>().Select(Path.GetFileName)));
        Assert.Null(cancelled);
        // Only the first export's two files remain in the folder.
        Assert.Equal(2, Directory.GetFiles(folder).Length);
        Assert.Empty(Vma.Shown);
    }

    [Fact]
    public void EmailSendsTheMessageAndItsCommentAsAttachments()
    {
        Vma.Reset();
        string outbox = Path.Combine(Path.GetTempPath(), "vma-outbox-" + Guid.NewGuid() + ".txt");
        // MAPI_OUTBOX is the file the test reads to see what the e-mail sent.
        Environment.SetEnvironmentVariable("MAPI_OUTBOX", outbox);
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            Vma.Select(vma, 3);
            Vma.Get<Button>(vma, "btnEmail").PerformClick();
            vma.Close();
        });
        // Polled for up to 5 s after Run has returned, until the outbox file exists and is not
        // empty.
        Assert.True(SpinWait(() => File.Exists(outbox) && new FileInfo(outbox).Length > 0, 5000));
        // The outbox line is tab-separated. After its first two fields, each field is an
        // attachment written as path|name.
        string[] attachments = File.ReadAllText(outbox).Trim().Split('\t').Skip(2).ToArray();
        Assert.Equal("rcvm0101_00010003250303111000.wav cmt0101_00010003250303111000.wav", string.Join(" ", attachments.Select(a => a.Split('|')[1])));
        Assert.All(attachments, a => Assert.True(File.Exists(a.Split('|')[0])));
    }

    [Fact]
    public void CallBackCallsTheCaller()
    {
        Vma.Reset();
        StringWriter server = new StringWriter();
        TextWriter error = Console.Error;
        // The server's output goes to Console.Error, so it is captured here and restored in
        // finally.
        Console.SetError(server);
        try
        {
            Vma.Run(() =>
            {
                CVMA vma = Vma.Open();
                Vma.Select(vma, 1);
                Vma.Get<Button>(vma, "btnCallBack").PerformClick();
                vma.Close();
            });
        }
        finally
        {
            Console.SetError(error);
        }
        // 201 is mailbox 101's extension and 0312345678 is message 1's caller number, both from
        // the seed.
        Assert.Contains("extension 201 calls back 0312345678", server.ToString());
        Assert.Empty(Vma.Shown);
    }

    [Fact]
    public void TransferLinkShowsTheRoute()
    {
        Vma.Reset();
        string route = null;
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            CDataGridViewRow row = Vma.Select(vma, 3);
            // A click on the mode cell of message 3's row opens the transfer information form.
            Vma.Call(vma, "dgvMsgList_CellClick", vma, new DataGridViewCellEventArgs(CDefine.COL_MODE, row.PhysicalIndex));
            vma.Close();
        }, form => !(form is CTransferInfo) ? null : (Action)(() =>
        {
            // Each route row is read as its first and second cells joined by a comma, with rows
            // joined by semicolons.
            route = string.Join(";", Vma.Get<DataGridView>(form, "dgvTransInfo").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "," + r.Cells[1].Value));
            form.Close();
        }));
        // Message 3 came through mailbox 102, Bob Green, extension 202.
        Assert.Equal("Bob Green,202", route);
    }

    [Fact]
    public void OptionsAreWrittenToTheServerReadBackAndARangeErrorShowsItsPlace()
    {
        Vma.Reset();
        string loaded = null, marked = null, refused = null;
        MBTI saved = new MBTI();
        Func<Form, string> page = form => Vma.Get<TreeView>(form, "tvOptions").SelectedNode.Name;
        // Three option pages are opened in turn. Each page handler takes the options form only
        // while that page is selected, and W000003 is answered No.
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            ContextMenuStrip menu = Vma.Get<ContextMenuStrip>(vma, "cmnuAction");
            // The menu item passed as sender decides which options page opens.
            Vma.Call(vma, "mnuOption_Click", menu.Items[CLanguageHelper.AUTO_FORWARDING], EventArgs.Empty);
            saved = vma.StructMBTI;
            Vma.Call(vma, "mnuOption_Click", menu.Items[CLanguageHelper.NOTIFICATION_SCHEDULE], EventArgs.Empty);
            // Nothing changed: closing asks nothing.
            Vma.Call(vma, "mnuOption_Click", menu.Items[CLanguageHelper.LOGON_AND_SECURITY], EventArgs.Empty);
            vma.Close();
        }, form => !(form is COption) || page(form) != CLanguageHelper.AUTO_FORWARDING ? null : (Action)(() =>
        {
            // Auto forwarding on after 1:30: the server refuses mailbox 109 and takes 102.
            Vma.Get<RadioButton>(form, "rdActiveYes").Checked = true;
            Vma.Get<TextBox>(form, "txtAFMbxNo").Text = "109";
            // 1 hour 30 minutes is stored as wAFwdDlyTm = 90.
            Vma.Get<CTimeUpDown>(form, "tudDelay").SetValue(1, 30);
            // Index 5 of the logout timer list is written as TIMER=5 in VMClient.ini.
            Vma.Get<ComboBox>(form, "cmbLogoutTimer").SelectedIndex = 5;
            Vma.Get<Button>(form, "btnOK").PerformClick();
            // After the refused OK the form stays open, the group's text ends in " *", and the
            // tree stays on the auto-forwarding page.
            refused = Vma.Get<GroupBox>(form, "grpMbxNo").Text + "|" + page(form);
            Vma.Get<TextBox>(form, "txtAFMbxNo").Text = "102";
            // Mailbox 102 exists in the seed, so this second OK is accepted and the form closes.
            Vma.Get<Button>(form, "btnOK").PerformClick();
        }), form => !(form is COption) || page(form) != CLanguageHelper.NOTIFICATION_SCHEDULE ? null : (Action)(() =>
        {
            // Opened again: what was saved is shown; a no-answer delay past the limit is refused.
            loaded = Vma.Get<RadioButton>(form, "rdActiveYes").Checked + " " + Vma.Get<TextBox>(form, "txtAFMbxNo").Text + " " + Vma.Get<CTimeUpDown>(form, "tudDelay").GetTime();
            Vma.Get<RadioButton>(form, "rdContinuously").Checked = true;
            // 100 is past the allowed no-answer delay, so OK marks that label with " *" and the
            // form stays open.
            Vma.Get<TextBox>(form, "txtNoAnswerDelay").Text = "100";
            Vma.Get<Button>(form, "btnOK").PerformClick();
            marked = Vma.Get<Label>(form, "lblNoAnswerDelay").Text + "|" + page(form);
            // Cancel after a change asks W000003, and the handler answers No. The third page is
            // closed with nothing changed, so no dialog appears.
            Vma.Get<Button>(form, "btnCancel").PerformClick();
        }), Vma.Reply("W000003", DialogResult.No), form => !(form is COption) || page(form) != CLanguageHelper.LOGON_AND_SECURITY ? null : (Action)(() =>
            Vma.Get<Button>(form, "btnCancel").PerformClick()));
        Assert.EndsWith(" *|" + CLanguageHelper.AUTO_FORWARDING, refused);
        Assert.Equal(1, saved.atfw.byAFwdFlg);
        Assert.Equal("102", CCommon.GetHex(saved.atfw.byAFwdMbxAdr));
        Assert.Equal(90, saved.atfw.wAFwdDlyTm);
        // The accepted save adds one setting line for mailbox 101 to the file.
        Assert.Single(Vma.Lines("setting 101 "));
        Assert.Contains("TIMER=5;", File.ReadAllText(Path.Combine(Vma.Settings, "VMClient.ini")));
        Assert.Equal("True 102 90", loaded);
        Assert.EndsWith(" *|" + CLanguageHelper.NOTIFICATION_SCHEDULE, marked);
        // The shown dialogs, in order: E003050 and EA10002 from the first page, then W000003 from
        // the second page's Cancel.
        Assert.Equal(string.Join("|", new[] { "E003050", "EA10002", "W000003" }.Select(Vma.Message)), string.Join("|", Vma.Shown));
    }

    [Fact]
    public void NotificationScheduleIsSavedForItsOwnDayWhileTheEmailTabShowsAnother()
    {
        Vma.Reset();
        MBTI saved = new MBTI();
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            ContextMenuStrip menu = Vma.Get<ContextMenuStrip>(vma, "cmnuAction");
            Vma.Call(vma, "mnuOption_Click", menu.Items[CLanguageHelper.NOTIFICATION_SCHEDULE], EventArgs.Empty);
            saved = vma.StructMBTI;
            vma.Close();
        }, form => !(form is COption) ? null : (Action)(() =>
        {
            // Tuesday is notified from 9:00 to 17:00 while the e-mail schedule shows Thursday.
            Vma.Get<RadioButton>(form, "rdScheduled").Checked = true;
            // Schedule tab 2 gets one slot, 9:00 to 17:00. The e-mail tab is then set to 4 before
            // OK.
            Vma.Get<TabControl>(form, "tabSchedule").SelectedIndex = 2;
            Vma.Get<RadioButton>(form, "rdOne").Checked = true;
            Vma.Get<CTimeUpDown>(form, "dtStart1").SetValue(9, 0);
            Vma.Get<CTimeUpDown>(form, "dtEnd1").SetValue(17, 0);
            Vma.Get<TabControl>(form, "tabEmailSchedule").SelectedIndex = 4;
            Vma.Get<Button>(form, "btnOK").PerformClick();
        }));
        // Joins the start and end hours of the given day from the first notification entry.
        Func<int, string> slot = day => saved.mwns.mpniArg[0].mtsArg[day].byNtfSHh + ":" + saved.mwns.mpniArg[0].mtsArg[day].byNtfEHh;
        Assert.Equal("9:17", slot(2));
        // Day 4, the tab the e-mail schedule showed, must not have received day 2's slot.
        Assert.NotEqual("9:17", slot(4));
    }

    [Fact]
    public void AnEmptyNewPasswordIsRefused()
    {
        Vma.Reset();
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            Vma.Get<ContextMenuStrip>(vma, "cmnuAction").Items[CLanguageHelper.LOGON_AND_SECURITY].PerformClick();
            vma.Close();
        }, form => !(form is COption) ? null : (Action)(() =>
        {
            // Change password with empty fields is refused with G003004. Cancel then asks W000003,
            // answered No.
            Vma.Get<Button>(form, "btnChangePassword").PerformClick();
            Vma.Get<Button>(form, "btnCancel").PerformClick();
        }), Vma.Reply("W000003", DialogResult.No));
        Assert.Equal(Vma.Message("G003004"), Vma.Shown.First());
        // Mailbox 101's password in the file is still 1234.
        Assert.Single(Vma.Lines("mailbox 101 1234 "));
    }

    [Fact]
    public void IdleTimeLogsOut()
    {
        // Started with TIMER=0 in VMClient.ini.
        Vma.Reset(timer: "0");
        bool closed = false;
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            // A 300 ms interval makes the idle logout come within the 5 s wait.
            Vma.Get<System.Timers.Timer>(vma, "m_IdleTimer").Interval = 300;
            closed = Vma.Pump(() => vma.IsDisposed, 5000);
        });
        Assert.True(closed);
        Assert.True(CVMA.m_bExit);
        API_errInfo err = new API_errInfo();
        // After the logout, VMAPI_KeepLogin returns non-zero.
        Assert.NotEqual(0, CWrapperClass.VMAPI_KeepLogin(ref err));
    }

    [Fact]
    public void IdleTimeWithTheOptionsOpenLogsOutAndEnds()
    {
        Vma.Reset(timer: "0");
        bool closed = false, alone = false;
        Form options = null;
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            // The interval is one second, so the options dialog is open before the idle logout
            // fires.
            Vma.Get<System.Timers.Timer>(vma, "m_IdleTimer").Interval = 1000;
            // Closed inside the dialog's message loop, the program's loop would not end (Mono).
            vma.FormClosing += delegate { alone = options != null && options.IsDisposed; };
            // Queued so the body goes on to Pump. The options dialog's loop then runs inside
            // Pump's DoEvents until the idle logout ends it.
            vma.BeginInvoke(new Action(Vma.Get<ContextMenuStrip>(vma, "cmnuAction").Items[CLanguageHelper.LOGON_AND_SECURITY].PerformClick));
            closed = Vma.Pump(() => vma.IsDisposed, 10000);
        }, form => form is COption ? (Action)(() => options = form) : null);
        Assert.True(closed);
        Assert.True(alone);
        Assert.Empty(Vma.Shown);
        Assert.True(CVMA.m_bExit);
        API_errInfo err = new API_errInfo();
        Assert.NotEqual(0, CWrapperClass.VMAPI_KeepLogin(ref err));
    }

    [Fact]
    public void ServerResetEndsTheSession()
    {
        Vma.Reset();
        bool closed = false;
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            // Removes mailbox 101 from the file. The session end is then expected within 5 s.
            File.WriteAllLines(Vma.Mailboxes, File.ReadAllLines(Vma.Mailboxes).Where(l => !l.StartsWith("mailbox 101 ")));
            closed = Vma.Pump(() => vma.IsDisposed, 5000);
        });
        Assert.True(closed);
        // Exactly one dialog, G000008, was shown, answered OK by Run's default.
        Assert.Equal(Vma.Message("G000008"), Vma.Shown.Single());
    }

    [Fact]
    public void SettingsFilesAndTraceAreWritten()
    {
        Vma.Reset(auto: false);
        string log = Path.Combine(Path.GetTempPath(), "vma-log-" + Guid.NewGuid()) + "/";
        // The log goes to a new temporary folder; LOGPATH ends with a slash, and the log file name
        // is appended to it.
        File.WriteAllText(Path.Combine(Vma.Settings, "VMA.ini"), "[Debug]\nLOGEN=True;\nLOGPATH=" + log + ";\nLOGNUM=5;\nLOGSIZE(KB)=1024;\n\n[Timer]\nCALLCONNECTION(S)=30;\n");
        // Reloads the settings without arguments, so the VMA.ini written above takes effect before
        // tracing starts.
        CCommon.GetInstance.InitializeSetting();
        CTracer.InitializeTrace();
        try
        {
            Vma.Run(() =>
            {
                CLogin login = new CLogin();
                login.Show();
                Vma.Get<TextBox>(login, "txtPwd").Text = "1234";
                // Checking the box makes the login write AUTO=1, which the assertion below checks.
                Vma.Get<CheckBox>(login, "chkLogin").Checked = true;
                Vma.Call(login, "btnLogin_Click", login, EventArgs.Empty);
                Vma.Find<CVMA>().Close();
            });
            // On failure the log's current text is the assertion's message.
            Assert.True(SpinWait(() => Read(log + "VMGUI_Log1.txt").Contains("VMA.CLogin.Login:END"), 5000), Read(log + "VMGUI_Log1.txt"));
        }
        finally
        {
            // Tracing is ended in finally, whether or not the wait succeeded.
            CTracer.EndTrace();
        }
        Assert.Contains("AUTO=1;\nIP=127.0.0.1;\nMBX=101;\n", File.ReadAllText(Path.Combine(Vma.Settings, "VMClient.ini")).Replace("\r", ""));
        // The login leaves the bytes in VMA.dat as Reset wrote them.
        Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(Path.Combine(Vma.Settings, "VMA.dat")));
    }

    [Fact]
    public void TimeUpDownReadsMidnightAsTheEndOfTheDayAndStepsRoundTheClock()
    {
        CTimeUpDown time = new CTimeUpDown();
        // 24:00 reads as 0 from Value(false) and 1440 from Value(true).
        time.SetValue(24, 0);
        Assert.Equal("0 1440", time.Value(false) + " " + time.Value(true));
        // One minute back from midnight steps across the day: 23 from AddMinutes(-1, false) and 59
        // from AddMinutes(-1, true).
        Assert.Equal("23:59", time.AddMinutes(-1, false) + ":" + time.AddMinutes(-1, true));
        CTimeUpDown delay = new CTimeUpDown();
        delay.SetMaxTime(99, 59);
        delay.SetTime(6100);
        // 6100 is above the maximum of 99:59, so GetTime returns 99 × 60 + 59 = 5999.
        Assert.Equal(5999, delay.GetTime());
    }

    static string Read(string file)
    {
        try
        {
            // FileShare.ReadWrite lets the file be read while the program still has it open for
            // writing.
            using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return reader.ReadToEnd();
        }
        catch (IOException) { return ""; }
    }

    static bool SpinWait(Func<bool> condition, int milliseconds)
    {
        // Unlike Vma.Pump this does not pump window messages. It is used off the UI thread or for
        // files written by another process, and returns false when the time runs out.
        return System.Threading.SpinWait.SpinUntil(condition, milliseconds);
    }
}
