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
    public ConsoleCa() : base("mode 101 console")
    {
    }
}

/// <summary>
/// The operator console jobs of CA (issue 16): the console window with the calls, the Extension Setting screen and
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
        m_Screen = (Form)ConferenceCa.Field(ca.Main, "myCA");
    }

    Form Open(string type)
    {
        Form form = null;
        m_Ca.Wait(() => (form = m_Ca.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type && f.Visible))) != null, 10, type + " did not open");
        return form;
    }

    /// <summary>Picks the item of the main screen's Go menu, which console mode offers.</summary>
    void Menu(string item)
    {
        var pick = m_Ca.Ui(() => (ToolStripItem)ConferenceCa.Field(m_Screen, item));
        Assert.True(m_Ca.Ui(() => pick.Available), item + " is not offered");
        m_Ca.Main.BeginInvoke(new Action(() => pick.PerformClick()));
    }

    static string Rows(DataGridView grid)
    {
        return string.Join(" | ", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(";", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))));
    }

    static string Row(DataGridView grid, string first)
    {
        return grid.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells[0].Value) == first)
            .Select(r => string.Join(";", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))).FirstOrDefault();
    }

    [Fact]
    public void ConsoleModeLoginShowsTheConsoleInTheLeftWindowWithTheCalls()
    {
        Assert.Equal(CEnum.CAMode.console, CAProgram::CA.Login.CLogin.CAUserMode);
        Form console = m_Ca.Ui(() => (Form)ConferenceCa.Field(m_Ca.Main, "myConsole"));
        Control left = m_Ca.Ui(() => (Control)ConferenceCa.Field(m_Ca.Main, "pnl_ICD"));
        Assert.Same(left, m_Ca.Ui(() => console.Parent));
        m_Ca.Ui(() => m_Screen.GetType().GetMethod("btnHideLeftWindow_Click", All).Invoke(m_Screen, new object[] { null, EventArgs.Empty }));
        m_Ca.Wait(() => m_Ca.Ui(() => left.Visible && console.Visible), 10, "the console did not show");

        m_Ca.Pbx.Command("call 102 101");
        var calls = (DataGridView)ConferenceCa.Field(console, "dgvCalls");
        m_Ca.Wait(() => m_Ca.Ui(() => calls.Rows.Count) == 1, 10, "the call did not reach the console");
        m_Ca.Pbx.Command("hangup 102");
        m_Ca.Wait(() => m_Ca.Ui(() => calls.Rows.Count) == 0, 10, "the ended call stayed in the console");
    }

    [Fact]
    public void ExtensionSettingShowsTheGroupsMembersAndSetsForwardThroughTheQueue()
    {
        Menu("extensionSettingToolStripMenuItem");
        Form ext = Open("CExtensionSetting");
        var grid = (DataGridView)ConferenceCa.Field(ext, "dgvExtSetting");
        var groups = (ComboBox)ConferenceCa.Field(ext, "cboExtGroup");
        m_Ca.Wait(() => m_Ca.Ui(() => groups.Items.Count == 2 && Row(grid, "102") != null), 10, "no groups or members");
        Assert.StartsWith("102;Bob;Off;", m_Ca.Ui(() => Row(grid, "102")));

        m_Ca.Ui(() =>
        {
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == "102").Selected = true;
            var type = (ComboBox)ConferenceCa.Field(ext, "cboIntFwdType");
            type.SelectedItem = ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.FwdAll;
            ((TextBox)ConferenceCa.Field(ext, "txtIntFwdNo")).Text = "103";
        });
        m_Ca.Click((Control)ConferenceCa.Field(ext, "btnSetFwdDnd"));
        // The phone system's change event: the row is read again and shows the forward.
        m_Ca.Wait(() => !m_Ca.Ui(() => Row(grid, "102")).StartsWith("102;Bob;Off;"), 10, "the forward was not shown: " + m_Ca.Ui(() => Row(grid, "102")));
        Assert.Contains("103", m_Ca.Ui(() => Row(grid, "102")));
        m_Ca.Ui(() => ext.Close());
    }

    [Fact]
    public void OutsideLineScreenFollowsTheTrunksState()
    {
        Menu("outsideLineToolStripMenuItem");
        Form trunk = Open("COutsideLineGroup");
        var grid = (DataGridView)ConferenceCa.Field(trunk, "dgvOutsideLine");
        m_Ca.Wait(() => m_Ca.Ui(() => Row(grid, "1")) == "1;CO 1;Idle;In Service", 10, "no idle trunk: " + m_Ca.Ui(() => Rows(grid)));
        m_Ca.Pbx.Command("call 102 0301234");
        m_Ca.Wait(() => m_Ca.Ui(() => Row(grid, "1")) == "1;CO 1;Busy;In Service", 10, "the trunk in use was not shown: " + m_Ca.Ui(() => Rows(grid)));
        Assert.Equal("2;CO 2;Idle;In Service", m_Ca.Ui(() => Row(grid, "2")));
        m_Ca.Pbx.Command("hangup 102");
        m_Ca.Wait(() => m_Ca.Ui(() => Row(grid, "1")) == "1;CO 1;Idle;In Service", 10, "the freed trunk was not shown");
        m_Ca.Ui(() => trunk.Close());
    }
}
