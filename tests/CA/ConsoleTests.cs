/*
 * Tests CA's operator console mode. The ConsoleCa fixture starts CA with the console mode granted,
 * and the tests open the console screens through the main screen's menu items, find each form by
 * its type name with Open, and read grids as plain strings through Rows, Row and Members. Menu
 * clicks are posted so that a window opened by the click cannot block the test thread. Each test
 * then changes the phone system's state and polls until the grid text matches.
 */
extern alias CAProgram;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CAProgram::CA.Main;
using Xunit;

/// <summary>CA logged in as 101 after the test's own stand-in call grants it the operator console mode.</summary>
public sealed class ConsoleCa : ConferenceCa
{
    /// <summary>
    /// The string handed to the base fixture is the phone-system command that grants 101 console
    /// mode before CA logs in.
    /// </summary>
    public ConsoleCa() : base("mode 101 console")
    {
    }
}

/// <summary>
/// The operator console jobs of CA: the console window with the calls, the Extension Setting screen and
/// the Outside Line (trunk) screen, following the phone system's events.
/// </summary>
public class ConsoleTests : IClassFixture<ConsoleCa>
{
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    readonly ConsoleCa m_Ca;
    readonly Form m_Screen;

    public ConsoleTests(ConsoleCa ca)
    {
        m_Ca = ca;
        // The myCA field of the main form holds the screen that carries the menus.
        m_Screen = (Form)ConferenceCa.Field(ca.Main, "myCA");
    }

    Form Open(string type)
    {
        Form form = null;
        // The form assigned on the last poll is returned. Only a visible form of that type name
        // counts.
        m_Ca.Wait(() => (form = m_Ca.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type && f.Visible))) != null, 10, type + " did not open");
        return form;
    }

    /// <summary>Picks the item of the main screen's Go menu, which console mode offers.</summary>
    void Menu(string item)
    {
        var pick = m_Ca.Ui(() => (ToolStripItem)ConferenceCa.Field(m_Screen, item));
        // The item has to be Available, so a menu that console mode does not offer fails here
        // rather than clicking nothing.
        Assert.True(m_Ca.Ui(() => pick.Available), item + " is not offered");
        // Posted with BeginInvoke, so this returns at once even if the item opens a modal window.
        m_Ca.Main.BeginInvoke(new Action(() => pick.PerformClick()));
    }

    static string Rows(DataGridView grid)
    {
        // Joins each row's cells with ";" and the rows with " | ", for example "1;CO 1;Idle;In
        // Service | 2;...".
        return string.Join(" | ", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(";", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))));
    }

    static string Row(DataGridView grid, string first)
    {
        // The first row whose first cell equals first, joined with ";"; null when there is none.
        return grid.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells[0].Value) == first)
            .Select(r => string.Join(";", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))).FirstOrDefault();
    }

    static string Members(DataGridView grid)
    {
        // Only the first cells, for example "101;102;103".
        return string.Join(";", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
    }

    [Fact]
    public void ConsoleModeLoginShowsTheConsoleInTheLeftWindowWithTheCalls()
    {
        Assert.Equal(CEnum.CAMode.console, CAProgram::CA.Login.CLogin.CAUserMode);
        Form console = m_Ca.Ui(() => (Form)ConferenceCa.Field(m_Ca.Main, "myConsole"));
        Control left = m_Ca.Ui(() => (Control)ConferenceCa.Field(m_Ca.Main, "pnl_ICD"));
        // The console form is parented inside the left panel pnl_ICD.
        Assert.Same(left, m_Ca.Ui(() => console.Parent));
        // The hide-left-window handler is invoked with a null sender, and the wait below requires
        // that the left panel and the console both end up visible.
        m_Ca.Ui(() => m_Screen.GetType().GetMethod("btnHideLeftWindow_Click", All).Invoke(m_Screen, new object[] { null, EventArgs.Empty }));
        m_Ca.Wait(() => m_Ca.Ui(() => left.Visible && console.Visible), 10, "the console did not show");

        m_Ca.Pbx.Command("call 102 101");
        var calls = (DataGridView)ConferenceCa.Field(console, "dgvCalls");
        m_Ca.Wait(() => m_Ca.Ui(() => calls.Rows.Count) == 1, 10, "the call did not reach the console");
        m_Ca.Pbx.Command("hangup 102");
        m_Ca.Wait(() => m_Ca.Ui(() => calls.Rows.Count) == 0, 10, "the ended call stayed in the console");
    }

    [Fact]
    public void ConsoleShowsTheCallsStateInTheCallWindowsTexts()
    {
        var calls = (DataGridView)ConferenceCa.Field(m_Ca.Ui(() => (Form)ConferenceCa.Field(m_Ca.Main, "myConsole")), "dgvCalls");
        // The state cell of the only row, or "" when there are no rows or more than one.
        // StartsWith is used because the text may continue after the state.
        Func<string> state = () => m_Ca.Ui(() => calls.Rows.Count == 1 ? Convert.ToString(calls.Rows[0].Cells["colState"].Value) : "");
        m_Ca.Pbx.Command("call 102 101");
        m_Ca.Wait(() => state().StartsWith(CConstant.GetInstance.LB_RINGING), 10, "the ringing call did not show Ringing");
        m_Ca.Pbx.Command("answer 101");
        m_Ca.Wait(() => state().StartsWith(CConstant.GetInstance.LB_ONTHEPHONE), 10, "the answered call did not show On the phone");
        m_Ca.Pbx.Command("hangup 102");
        m_Ca.Wait(() => m_Ca.Ui(() => calls.Rows.Count) == 0, 10, "the ended call stayed in the console");
    }

    /// <summary>Opens the Extension Setting screen on its first group, 1 : Sales, and selects the row of ext.</summary>
    Form ExtensionSetting(string ext, out DataGridView grid)
    {
        Menu("extensionSettingToolStripMenuItem");
        Form form = Open("CExtensionSetting");
        // The grid is handed out through grid and captured as rows for the lambdas, which cannot
        // use an out parameter.
        var rows = grid = (DataGridView)ConferenceCa.Field(form, "dgvExtSetting");
        m_Ca.Wait(() => m_Ca.Ui(() => Row(rows, ext)) != null, 10, "no member " + ext);
        // Only the group's members: 104 and 105 are in 2 : Support.
        Assert.Equal("101;102;103", m_Ca.Ui(() => Members(rows)));
        m_Ca.Ui(() =>
        {
            rows.ClearSelection();
            // The member's row is the only one selected, because the Set buttons act on the
            // selection.
            rows.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == ext).Selected = true;
        });
        return form;
    }

    /// <summary>Presses a Set button of the Extension Setting screen; its queue ends on the phone system's reply.</summary>
    void Set(Form ext, string button)
    {
        m_Ca.Click((Control)ConferenceCa.Field(ext, button));
        var queue = ConferenceCa.Field(ext, "SetExtensionSettingData");
        // The screen's request queue is read by reflection until its state reads "End", within 8
        // seconds.
        m_Ca.Wait(() => m_Ca.Ui(() => Convert.ToString(queue.GetType().GetProperty("GetCurrentState").GetValue(queue))) == "End", 8, "the setting's reply did not end the queue");
    }

    [Fact]
    public void ExtensionSettingShowsTheGroupsMembersAndSetsForwardThroughTheQueue()
    {
        DataGridView grid;
        Form ext = ExtensionSetting("102", out grid);
        // The columns start with the extension, the name, and forward set to Off.
        Assert.StartsWith("102;Bob;Off;", m_Ca.Ui(() => Row(grid, "102")));

        m_Ca.Ui(() =>
        {
            ((ComboBox)ConferenceCa.Field(ext, "cboIntFwdType")).SelectedItem = CConstant.GetInstance.FS_FWDALL;
            ((TextBox)ConferenceCa.Field(ext, "txtIntFwdNo")).Text = "103";
        });
        Set(ext, "btnSetFwdDnd");
        // The phone system's change event: the row is read again and shows the forward.
        m_Ca.Wait(() => m_Ca.Ui(() => Row(grid, "102")).StartsWith("102;Bob;FWD All Calls 103;Off;"), 10, "the forward was not shown: " + m_Ca.Ui(() => Row(grid, "102")));
        m_Ca.Ui(() => ext.Close());
    }

    [Fact]
    public void ExtensionSettingSetsTheTypedWakeUpTime()
    {
        DataGridView grid;
        Form ext = ExtensionSetting("103", out grid);
        m_Ca.Ui(() =>
        {
            ((CheckBox)ConferenceCa.Field(ext, "chkWakeUp")).Checked = true;
            // The hour typed into its box, then Tab to the minute (no key reaches a window under a bare X server).
            ((Control)ConferenceCa.Field(ext, "nudHour")).Text = "7";
            ((Control)ConferenceCa.Field(ext, "nudMinute")).Focus();
        });
        Set(ext, "btnSetWakeUp");
        // The wake-up time is the last column, shown as 07:00.
        m_Ca.Wait(() => m_Ca.Ui(() => Row(grid, "103")).EndsWith(";07:00"), 10, "the wake-up was not shown: " + m_Ca.Ui(() => Row(grid, "103")));
        m_Ca.Ui(() => ext.Close());
    }

    [Fact]
    public void ExtensionSettingGroupBoxShowsTheChosenGroup()
    {
        DataGridView grid;
        Form ext = ExtensionSetting("101", out grid);
        var groups = (ComboBox)ConferenceCa.Field(ext, "cboExtGroup");
        // Each group index is paired with its expected members. Index 1 first and then 0 leaves
        // the screen back on its first group.
        foreach (var pick in new[] { Tuple.Create(1, "104;105"), Tuple.Create(0, "101;102;103") })
        {
            // Posted: the progress shown while the members load is modal.
            m_Ca.Main.BeginInvoke(new Action(() => groups.SelectedIndex = pick.Item1));
            // The progress window has to be closed as well, so the next selection is not posted
            // while it is still shown.
            m_Ca.Wait(() => m_Ca.Ui(() => Members(grid) == pick.Item2 && !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "UpdateProgress" && f.Visible)), 10, "group " + pick.Item1 + " was not shown: " + m_Ca.Ui(() => Rows(grid)));
        }
        m_Ca.Ui(() => ext.Close());
    }

    [Fact]
    public void OutsideLineScreenFollowsTheTrunksState()
    {
        Menu("outsideLineToolStripMenuItem");
        Form trunk = Open("COutsideLineGroup");
        var grid = (DataGridView)ConferenceCa.Field(trunk, "dgvOutsideLine");
        m_Ca.Wait(() => m_Ca.Ui(() => Row(grid, "1")) == "1;CO 1;Idle;In Service", 10, "no idle trunk: " + m_Ca.Ui(() => Rows(grid)));
        // 102 calls an outside number, which takes trunk 1.
        m_Ca.Pbx.Command("call 102 0301234");
        m_Ca.Wait(() => m_Ca.Ui(() => Row(grid, "1")) == "1;CO 1;Busy;In Service", 10, "the trunk in use was not shown: " + m_Ca.Ui(() => Rows(grid)));
        // Trunk 2 stays idle while trunk 1 is busy.
        Assert.Equal("2;CO 2;Idle;In Service", m_Ca.Ui(() => Row(grid, "2")));
        m_Ca.Pbx.Command("hangup 102");
        m_Ca.Wait(() => m_Ca.Ui(() => Row(grid, "1")) == "1;CO 1;Idle;In Service", 10, "the freed trunk was not shown");
        m_Ca.Ui(() => trunk.Close());
    }
}
