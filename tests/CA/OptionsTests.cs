/*
 * Drives the Options dialog end to end through the running main screen. Each test opens the dialog
 * with Open, which clicks the menu item on the UI thread and waits for the COption form. The test
 * then reads and changes the dialog's controls by member name inside m_Ca.Ui, and closes it with
 * Close or ClickAndAnswer. Every wait polls with a limit of 10 and fails with its own message.
 * Settings saved here stay in the shared "CA" fixture, so later tests see whatever an earlier one
 * saved.
 */
extern alias CAProgram;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CAProgram::CA.Main;
using CAProgram::CA.Options;
using Components.CDialog;
using GlobalData;
using GlobalData.DataStructure;
using Xunit;

/// <summary>
/// The Options dialog as the main screen opens it from its menu (the options item asks
/// the own profile from the phone system and shows the dialog with ShowDialog; the test acts on
/// it through the UI thread's queue and closes it), with CA logged in as 101 to the stand-in.
/// </summary>
[Collection("CA")]
public class OptionsTests
{
    /// <summary>
    /// Collection fixture shared by every test of the "CA" collection, so state one test saves is
    /// seen by the next.
    /// </summary>
    readonly ConferenceCa m_Ca;
    /// <summary>
    /// Main screen form, taken from the myCA member of the fixture's main object; its menu opens
    /// the dialog, and its search box and key handler are checked after saving.
    /// </summary>
    readonly Form m_Screen;

    /// <summary>
    /// xUnit passes the collection fixture in and builds a new instance of this class for each
    /// test, so the screen is read again per test.
    /// </summary>
    public OptionsTests(ConferenceCa ca)
    {
        m_Ca = ca;
        m_Screen = (Form)ConferenceCa.Field(ca.Main, "myCA");
    }

    /// <summary>
    /// Reads a dialog member by name and casts it to T; the tests call it only inside m_Ca.Ui when
    /// the control itself is touched.
    /// </summary>
    static T Control<T>(COption op, string name)
    {
        return (T)ConferenceCa.Field(op, name);
    }

    /// <summary>The options item of the main screen's menu; the dialog it shows.</summary>
    COption Open()
    {
        // BeginInvoke rather than Invoke: the click shows the dialog modally, so a blocking call
        // would not return until the dialog closed. The test instead waits for the form through
        // OpenForm with a limit of 20.
        m_Ca.Main.BeginInvoke(new Action(() => ((ToolStripItem)ConferenceCa.Field(m_Screen, "tsmOptions")).PerformClick()));
        return m_Ca.OpenForm<COption>(20);
    }

    /// <summary>Clicks a button of the dialog (on its page) and answers the message box it shows; its text.</summary>
    string ClickAndAnswer(Form form, string button, DialogResult answer)
    {
        // The button is fetched on the UI thread and clicked through the fixture; its handler then
        // shows a modal CMessageBox, which the next wait polls for.
        m_Ca.Click(m_Ca.Ui(() => (Control)ConferenceCa.Field(form, button)));
        // Filled inside the polled lambda, the only place that sees the box before it closes.
        string text = null;
        m_Ca.Wait(() => m_Ca.Ui(() =>
        {
            // Only a visible modal box counts, so a hidden or non-modal CMessageBox still in
            // OpenForms is never answered by mistake.
            CMessageBox box = Application.OpenForms.OfType<CMessageBox>().FirstOrDefault(f => f.Visible && f.Modal);
            if (box == null)
                return false;
            text = ((Label)ConferenceCa.Field(box, "lblMessage")).Text;
            // Setting DialogResult on a modal form ends its modal loop with that answer.
            box.DialogResult = answer;
            return true;
        }), 10, "no message box after " + button);
        // The button's handler goes on once its box has closed (it may reset the page's fields).
        m_Ca.Wait(() => m_Ca.Ui(() => !Application.OpenForms.OfType<CMessageBox>().Any(f => f.Visible && f.Modal)), 10, "the message box did not close");
        return text;
    }

    void Close(COption op, bool save)
    {
        // OK keeps the pages' changes, Cancel drops them; either way the dialog must hide before
        // the test goes on.
        m_Ca.Click(m_Ca.Ui(() => (Control)ConferenceCa.Field(op, save ? "btnOptionsOK" : "btnOptionsCancel")));
        m_Ca.Wait(() => m_Ca.Ui(() => !op.Visible), 10, "Options did not close");
        // Short pause after the dialog hides, before the next step reads the settings or opens the
        // dialog again.
        Thread.Sleep(300);
    }

    [Fact]
    public void OpensFromTheMenuAndCancelAsksNothingWhenNothingChanged()
    {
        COption op = Open();
        m_Ca.Ui(() =>
        {
            TreeView pages = Control<TreeView>(op, "tvOptions");
            Assert.Contains("Key Mapping", pages.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Each node is selected in turn, so every page is shown once. Nothing is edited, so
            // the Cancel below must close without asking anything.
            foreach (TreeNode node in pages.Nodes)
                pages.SelectedNode = node;
        });
        Close(op, false);
        // Any visible CMessageBox here means Cancel asked about changes that were never made.
        Assert.Empty(m_Ca.Ui(() => Application.OpenForms.OfType<CMessageBox>().Where(f => f.Visible).ToList()));
    }

    [Fact]
    public void SettingsOfThePagesAreKeptWhenTheDatabaseIsReadAgain()
    {
        COption op = Open();
        // The theme is flipped from its current value, so the test works whichever theme earlier
        // tests left saved.
        bool white = m_Ca.Ui(() => Control<RadioButton>(op, "optWhite").Checked);
        m_Ca.Ui(() =>
        {
            Control<RadioButton>(op, white ? "optBlack" : "optWhite").Checked = true;
            Control<CheckBox>(op, "chkAutoTransfer").Checked = false;
            Control<CheckBox>(op, "chkSoundsOutside").Checked = true;
            Control<TextBox>(op, "txtSoundsOutside").Text = "/tmp/ring.wav";
            Control<NumericUpDown>(op, "nudMinDigit").Value = 9;
            Control<CheckBox>(op, "chkPBXSysAlarm").Checked = true;
            Control<TextBox>(op, "txtEmailAdd").Text = "alarm@example.com";
            Control<TextBox>(op, "txtPresenceWidth").Text = "350";
        });
        Close(op, true);
        // OK updates CData.ThemeSetting at once, before any reload.
        Assert.Equal(white ? CData.Theme.Black : CData.Theme.White, CData.ThemeSetting);

        // The next login reads the user's database file again.
        Assert.True(m_Ca.Ui(() => (bool)MiscTests.Invoke(m_Screen, "LoadUserDatabase", CDataBuffer.strExt)));
        op = Open();
        m_Ca.Ui(() =>
        {
            // optWhite must now hold the opposite of its starting value, matching the flip above.
            Assert.Equal(!white, Control<RadioButton>(op, "optWhite").Checked);
            Assert.False(Control<CheckBox>(op, "chkAutoTransfer").Checked);
            Assert.True(Control<CheckBox>(op, "chkSoundsOutside").Checked);
            Assert.Equal("/tmp/ring.wav", Control<TextBox>(op, "txtSoundsOutside").Text);
            Assert.Equal(9, Control<NumericUpDown>(op, "nudMinDigit").Value);
            Assert.Equal("alarm@example.com", Control<TextBox>(op, "txtEmailAdd").Text);
            Assert.Equal("350", Control<TextBox>(op, "txtPresenceWidth").Text);
        });
        // Nothing was changed on this opening, so Cancel closes without a question.
        Close(op, false);
    }

    [Fact]
    public void SeparateSearchBoxSearchesWhereTheOptionSetsIt()
    {
        // Both controls are fetched once, before the dialog opens, so later checks read the same
        // instances.
        Control search = m_Ca.Ui(() => (Control)ConferenceCa.Field(m_Screen, "tbSearchBox"));
        DataGridView grid = m_Ca.Ui(() => ((Components.CContactList.CCAContactList)ConferenceCa.Field(m_Screen, "dgvContactList")).ContactGridView);
        COption op = Open();
        // cboSearchDial index 0 shows the separate search box and index 1 hides it, as the asserts
        // after each save show.
        m_Ca.Ui(() => Control<ComboBox>(op, "cboSearchDial").SelectedIndex = 0);
        Close(op, true);
        // Its own row, its text drawn apart from its ground; what is typed filters the list.
        Assert.True(m_Ca.Ui(() => search.Visible), "the separate search box is not shown");
        Assert.NotEqual(m_Ca.Ui(() => search.BackColor.ToArgb()), m_Ca.Ui(() => ((Components.CSearchTextBox.SearchTextBox)search).CForceColor.ToArgb()));
        m_Ca.Ui(() => search.Text = "door");
        // Polls until the visible rows are exactly one, whose DisplayName is "Front door", the
        // only contact in the list matching "door".
        m_Ca.Wait(() => m_Ca.Ui(() => grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => r.Cells["DisplayName"].Value.ToString()).SequenceEqual(new[] { "Front door" })), 10, "the search box did not filter the list");
        // Cleared before switching back, so the contact grid is not left filtered.
        m_Ca.Ui(() => search.Text = string.Empty);
        op = Open();
        m_Ca.Ui(() => Control<ComboBox>(op, "cboSearchDial").SelectedIndex = 1);
        Close(op, true);
        Assert.False(m_Ca.Ui(() => search.Visible), "the search box shows where the dial box searches");
    }

    [Fact]
    public void AChosenSoundWithoutItsFileIsRefused()
    {
        COption op = Open();
        m_Ca.Ui(() =>
        {
            // The intercom sound is switched on with an empty file name, a combination the OK
            // handler refuses.
            Control<CheckBox>(op, "chkSoundsIntercom").Checked = true;
            Control<TextBox>(op, "txtSoundsIntercom").Text = "";
        });
        // OK shows MBX_ENTERASETTING; answering the box with OK returns to the dialog instead of
        // closing it.
        string message = ClickAndAnswer(op, "btnOptionsOK", DialogResult.OK);
        Assert.Equal(CConstant.GetInstance.MBX_ENTERASETTING, message);
        m_Ca.Ui(() =>
        {
            // The dialog stays open on the page of the refused value, the value marked.
            Assert.True(op.Visible);
            Assert.Equal("Sounds", Control<TreeView>(op, "tvOptions").SelectedNode.Text);
            // The ErrorProvider puts the same text on the file box, marking the field that was
            // refused.
            Assert.Equal(CConstant.GetInstance.MBX_ENTERASETTING, Control<ErrorProvider>(op, "epOptions").GetError(Control<TextBox>(op, "txtSoundsIntercom")));
        });
        // Cancel now has a change to discard and shows a box; after it is answered No, the dialog
        // closes, as the wait checks.
        m_Ca.Click(m_Ca.Ui(() => Control<Control>(op, "btnOptionsCancel")));
        ClickAndAnswerOpen(DialogResult.No);
        m_Ca.Wait(() => m_Ca.Ui(() => !op.Visible), 10, "Options did not close");
    }

    /// <summary>
    /// Passes the answer to the fixture's Answer call; unlike ClickAndAnswer, it neither clicks a
    /// button nor reads the message.
    /// </summary>
    void ClickAndAnswerOpen(DialogResult answer)
    {
        m_Ca.Answer(answer);
    }

    [Fact]
    public void TheLoginPasswordIsChangedAtThePhoneSystemAndAWrongOldOneIsRefused()
    {
        COption op = Open();
        // The page is chosen through ShowPage by its number before the password fields are used.
        m_Ca.Ui(() => MiscTests.Invoke(op, "ShowPage", 4));
        // Waits for empty fields, then fills all three; the new password goes into both the new
        // and verify boxes so they match.
        Action<string, string> enter = (old, pwd) =>
        {
            // After an answer the handler empties the fields, at times only once the box has gone.
            m_Ca.Wait(() => m_Ca.Ui(() => Control<TextBox>(op, "txtCurrentPassword").Text == ""), 10, "the fields were not emptied");
            m_Ca.Ui(() =>
            {
                Control<TextBox>(op, "txtCurrentPassword").Text = old;
                Control<TextBox>(op, "txtNewPassword").Text = pwd;
                Control<TextBox>(op, "txtVerifyPassword").Text = pwd;
            });
        };
        // 9999 is not the current password, so the change is refused with MBX_PASSWORDFAILED and
        // nothing is stored.
        enter("9999", "5829");
        Assert.Equal(CConstant.GetInstance.MBX_PASSWORDFAILED, ClickAndAnswer(op, "btnChangePassword", DialogResult.OK));
        // With the right old password, the same click reports MBX_PASSWORDCHANGED.
        enter("1234", "5829");
        Assert.Equal(CConstant.GetInstance.MBX_PASSWORDCHANGED, ClickAndAnswer(op, "btnChangePassword", DialogResult.OK));
        Close(op, false);
        // The phone system keeps the new one: changing it back needs it as the old password.
        op = Open();
        m_Ca.Ui(() => MiscTests.Invoke(op, "ShowPage", 4));
        // 5829 is accepted as the old password only if the first change was kept after the dialog
        // closed and reopened.
        enter("5829", "2580");
        Assert.Equal(CConstant.GetInstance.MBX_PASSWORDCHANGED, ClickAndAnswer(op, "btnChangePassword", DialogResult.OK));
        Close(op, false);
    }

    [Fact]
    public void AShortcutKeyIsAssignedKeptAndOpensItsFunction()
    {
        COption op = Open();
        m_Ca.Ui(() => MiscTests.Invoke(op, "ShowPage", 5));
        int row = m_Ca.Ui(() =>
        {
            DataGridView grid = Control<DataGridView>(op, "dgvKeyMappings");
            // Every KeyName must be unique, because the row is found here and read back later by
            // name.
            var all = CData.KeyMappingData.GetKeyMappings().ToList();
            Assert.Equal(all.Count, all.Select(m => m.KeyName).Distinct().Count());
            grid.ClearSelection();
            // The first cell holds an index into the GetKeyMappings list, used to find the row
            // whose trimmed KeyName is "Speed Dial".
            DataGridViewRow speedDial = grid.Rows.Cast<DataGridViewRow>().First(r => all[Convert.ToInt32(r.Cells[0].Value)].KeyName.Trim() == "Speed Dial");
            speedDial.Selected = true;
            return speedDial.Index;
        });
        // btnKeyAssign works on the selected row and opens the CKeyAssign form.
        m_Ca.Click(m_Ca.Ui(() => Control<Control>(op, "btnKeyAssign")));
        CKeyAssign assign = m_Ca.OpenForm<CKeyAssign>(10);
        m_Ca.Ui(() =>
        {
            // OnKeyDown is called directly with Ctrl+F8, as a key press would arrive, and the box
            // must show it as "Ctrl + F8".
            MiscTests.Invoke(ConferenceCa.Field(assign, "txtKey"), "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.F8));
            Assert.Equal("Ctrl + F8", ((TextBox)ConferenceCa.Field(assign, "txtKey")).Text);
        });
        m_Ca.Click(m_Ca.Ui(() => (Control)ConferenceCa.Field(assign, "btnOK")));
        m_Ca.Wait(() => m_Ca.Ui(() => !assign.Visible), 10, "Key Assign did not close");
        // Once Key Assign has closed, column 2 of the same grid row shows the new key text.
        Assert.Equal("Ctrl + F8", m_Ca.Ui(() => Convert.ToString(Control<DataGridView>(op, "dgvKeyMappings").Rows[row].Cells[2].Value)));
        Close(op, true);

        // The shortcut data the main screen reads holds it, and the key opens the speed dial window.
        var mapping = new clsKeyMapping();
        Assert.True(CData.KeyMappingData.GetKeyMappingByKeyName("Speed Dial", mapping));
        // KeyID is stored in the Keys enum's ToString form, key first and modifier after ("F8,
        // Control"), unlike the "Ctrl + F8" shown in the grid.
        Assert.Equal("F8, Control", mapping.KeyID);
        // The same keys sent to the main screen's OnKeyDown should open its speed dial form, read
        // back from its sd member.
        m_Ca.Ui(() => MiscTests.Invoke(m_Screen, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.F8)));
        Form speedDial = null;
        // The assignment inside the predicate keeps the form it finds for the Close below.
        m_Ca.Wait(() => (speedDial = m_Ca.Ui(() => (Form)ConferenceCa.Field(m_Screen, "sd"))) != null && m_Ca.Ui(() => speedDial.Visible), 10, "the key did not open the speed dial");
        m_Ca.Ui(() => speedDial.Close());
    }

    [Fact]
    public void AnAddedLanguageTranslatesTheOpenWindows()
    {
        // A unique temp file name, so a run never reads a file left by an earlier one.
        string file = Path.Combine(Path.GetTempPath(), "options-lang-" + Guid.NewGuid().ToString("N") + ".lang");
        // Maps the English "Options" and "Key Mapping" in category Menu to the two texts checked
        // after reopening.
        File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Language>\n"
            + "  <Item Category=\"Menu\"><Text>Optionen</Text><English>Options</English></Item>\n"
            + "  <Item Category=\"Menu\"><Text>Tastenbelegung</Text><English>Key Mapping</English></Item>\n</Language>\n");
        COption op = Open();
        m_Ca.Ui(() =>
        {
            // rdoAddLanguage together with the file path selects the added language when OK is
            // pressed.
            Control<RadioButton>(op, "rdoAddLanguage").Checked = true;
            Control<TextBox>(op, "txtAddLanguage").Text = file;
        });
        Close(op, true);
        // The reopened dialog is built in the new language: both its caption and the Key Mapping
        // page node come translated.
        op = Open();
        Assert.Contains("Tastenbelegung", m_Ca.Ui(() => Control<TreeView>(op, "tvOptions").Nodes.Cast<TreeNode>().Select(n => n.Text).ToList()));
        Assert.Equal("Optionen", m_Ca.Ui(() => op.Text));
        // Back to the preset language.
        m_Ca.Ui(() => Control<RadioButton>(op, "rdoPreLanguage").Checked = true);
        Close(op, true);
        // The screen's FWD/DND line reads as its state (no forward / DND on either side: one line).
        Assert.Equal(CConstant.GetInstance.FS_FWDDND, m_Ca.Ui(() => ((Control)ConferenceCa.Field(m_Screen, "lblExternalCalls")).Text));
    }
}
