/*
 * Drives the call-centre features of CA through its forms, running as extension 101 in supervisor
 * mode against a phone system that the tests script with text commands. Forms and controls are
 * read by name through ConferenceCa.Field and MiscTests.Member, and UI work is done through
 * m_Ca.Ui. Every check polls with m_Ca.Wait until the expected state appears. All tests share one
 * SupervisorCa fixture, so each test hangs up its calls, hides the windows it opened and unticks
 * the ICD display before it ends, leaving the shared state as it found it.
 */
extern alias CAProgram;
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CAProgram::CA.Main;
using Xunit;

/// <summary>CA logged in as 101, an agent of ICD group 601, after the test's own stand-in call grants it the
/// supervisor mode.</summary>
public sealed class SupervisorCa : ConferenceCa
{
    /// <summary>
    /// The base constructor receives the whole setup, which is this one command string.
    /// </summary>
    public SupervisorCa() : base("mode 101 supervisor")
    {
    }
}

/// <summary>
/// The call-centre jobs of CA in supervisor mode: the ICD group panel (full and compact), the agent's
/// login, logout and wrap-up, and the supervisor's window and actions on an agent.
/// </summary>
public class CallCentreTests : IClassFixture<SupervisorCa>
{
    /// <summary>
    /// Covers instance and static members at any access level. This lets the reflection call in
    /// Agent reach the non-public currentContact property.
    /// </summary>
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    readonly SupervisorCa m_Ca;
    readonly Form m_Screen;

    public CallCentreTests(SupervisorCa ca)
    {
        m_Ca = ca;
        // The main screen form, read from the Main object's myCA field. All of the named screen
        // controls below are looked up on it.
        m_Screen = (Form)ConferenceCa.Field(ca.Main, "myCA");
    }

    Control ScreenControl(string name)
    {
        return (Control)ConferenceCa.Field(m_Screen, name);
    }

    /// <summary>The ICD link's menu item, as a click on it runs.</summary>
    void IcdMenu(string item)
    {
        m_Ca.Ui(() =>
        {
            var menu = (ContextMenuStrip)ConferenceCa.Field(m_Screen, "MenuStripICDGroup");
            // Calls the menu's click handler directly, passing an event whose item is picked by
            // its key. A name missing from the menu gives a null item.
            MiscTests.Invoke(m_Screen, "ICDGroupMenuItemSelect", menu, new ToolStripItemClickedEventArgs(menu.Items[item]));
        });
    }

    Form Open(string type)
    {
        Form form = null;
        // The form found is kept by the assignment inside the condition, so the value returned is
        // the one from the poll that succeeded. Only visible forms count, so a hidden window of
        // the same type is not reused.
        m_Ca.Wait(() => (form = m_Ca.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type && f.Visible))) != null, 10, type + " did not open");
        return form;
    }

    static string Status(Form icd)
    {
        var grid = (DataGridView)ConferenceCa.Field(icd, "dgvICDGroup");
        // With one row, this gives the first cell and the row's Tag, for example "601 Login". Any
        // other count gives, for example, "3 rows", so a test expecting a group number fails with
        // the count in its message.
        return grid.Rows.Count == 1 ? grid.Rows[0].Cells[0].Value + " " + grid.Rows[0].Tag : grid.Rows.Count + " rows";
    }

    [Fact]
    public void OwnRowsLoginAndLogoutShowOnTheIcdLinkAtOnce()
    {
        var grid = (DataGridView)MiscTests.Member(ScreenControl("dgvContactList"), "dgvGrid");
        m_Ca.Ui(() => ((CheckBox)ScreenControl("chkbox_ICDDisplay")).Checked = true);
        // AgentMenu uses First, which throws if no row has this number, so the own row must be
        // listed before the menu is used.
        m_Ca.Wait(() => m_Ca.Ui(() => grid.Rows.Cast<DataGridViewRow>().Any(r => ((DataRowView)r.DataBoundItem).Row["PhoneOffice"].Equals("101"))), 10, "the own row is not listed");
        Press(AgentMenu("loginToolStripMenuItem", "101"));
        m_Ca.Wait(() => m_Ca.Ui(() => ScreenControl("lnkICDGroup").Text) == CConstant.GetInstance.btn_Login, 10, "the ICD link did not show the login");
        Press(AgentMenu("logoutToolStripMenuItem", "101"));
        m_Ca.Wait(() => m_Ca.Ui(() => ScreenControl("lnkICDGroup").Text) == CConstant.GetInstance.btn_Logout, 10, "the ICD link did not show the logout");
        // Unticks the display so the next test in the shared fixture starts with it off.
        m_Ca.Ui(() => ((CheckBox)ScreenControl("chkbox_ICDDisplay")).Checked = false);
    }

    [Fact]
    public void IcdGroupPanelOpensFullAndCompact()
    {
        // The mode set by the fixture's setup; every supervisor feature below depends on it.
        Assert.Equal(CEnum.CAMode.supervisor, CAProgram::CA.Login.CLogin.CAUserMode);
        Assert.True(m_Ca.Ui(() => ScreenControl("lnkICDGroup").Visible));
        Assert.Equal("ICD Group", m_Ca.Ui(() => ScreenControl("lblICDGroup").Text));

        IcdMenu("More");
        Form full = Open("ICD_Group");
        Assert.StartsWith("601 ", m_Ca.Ui(() => Status(full)));

        m_Ca.Click((Control)ConferenceCa.Field(full, "btnCompact"));
        Form compact = Open("ICD_Group_Compact");
        // Opening the compact window must also hide the full one; they swap rather than stack.
        m_Ca.Wait(() => m_Ca.Ui(() => !full.Visible), 10, "the full window stayed");
        m_Ca.Click((Control)ConferenceCa.Field(compact, "btnFull"));
        m_Ca.Wait(() => m_Ca.Ui(() => full.Visible && !compact.Visible), 10, "the compact window did not switch back");
        m_Ca.Ui(() => full.Hide());
    }

    [Fact]
    public void AgentLogsInWrapsUpAndLogsOut()
    {
        IcdMenu("More");
        Form icd = Open("ICD_Group");
        m_Ca.Click((Control)ConferenceCa.Field(icd, "btnLogin"));
        m_Ca.Wait(() => m_Ca.Ui(() => Status(icd)) == "601 Login", 10, "the agent did not log in");
        Assert.Equal(CConstant.GetInstance.btn_Login, m_Ca.Ui(() => ScreenControl("lnkICDGroup").Text));

        m_Ca.Click((Control)ConferenceCa.Field(icd, "btnWrapUp"));
        // The wrap-up button's Tag holds a bool that is true while wrap-up runs; the second click
        // below must turn it back to false.
        m_Ca.Wait(() => m_Ca.Ui(() => (bool)((Control)ConferenceCa.Field(icd, "btnWrapUp")).Tag), 10, "wrap-up did not start");
        // While wrap-up runs, the shared agent status reads as not ready.
        Assert.Equal(CEnum.ICDStatus.Not__Ready, CDataBuffer.CurrentStatus);
        m_Ca.Click((Control)ConferenceCa.Field(icd, "btnWrapUp"));
        m_Ca.Wait(() => m_Ca.Ui(() => !(bool)((Control)ConferenceCa.Field(icd, "btnWrapUp")).Tag), 10, "wrap-up did not end");

        m_Ca.Click((Control)ConferenceCa.Field(icd, "btnLogout"));
        m_Ca.Wait(() => m_Ca.Ui(() => Status(icd)) == "601 Logout", 10, "the agent did not log out");
        Assert.Equal(CConstant.GetInstance.btn_Logout, m_Ca.Ui(() => ScreenControl("lnkICDGroup").Text));
        m_Ca.Ui(() => icd.Hide());
    }

    [Fact]
    public void SupervisorWindowFollowsTheGroupAndItsReport()
    {
        // The supervisor window is created by Main, not opened from a menu, so the test waits only
        // for it to become visible.
        var sp = (Form)ConferenceCa.Field(m_Ca.Main, "mySupervisor");
        m_Ca.Wait(() => m_Ca.Ui(() => sp.Visible), 10, "the supervisor window did not show");
        Assert.Equal("601", CDataBuffer.strICDExt);
        // Reads the control's Text anew on each call, so every Wait sees the current value rather
        // than a snapshot.
        Func<string, string> shown = name => m_Ca.Ui(() => ((Control)ConferenceCa.Field(sp, name)).Text);
        // The phone system's monitor event of the supervised group, and its report as the window asked it.
        m_Ca.Wait(() => shown("lblWaiting") == "0", 10, "no group monitor");
        var report = (Control)ConferenceCa.Field(sp, "btnReport");
        // The report button stays disabled until the window's report request has been answered.
        m_Ca.Wait(() => m_Ca.Ui(() => report.Enabled), 10, "the report request was not answered");
        // "-" is shown until a report has arrived.
        m_Ca.Wait(() => shown("lblTotal") != "-", 10, "no group report");
        // Baselines are taken because the shared fixture and the reset test change the counts.
        // With 5 total and 2 lost, the check at the end expects 7 and 3.
        int total = int.Parse(shown("lblTotal")), lost = int.Parse(shown("lblLost"));

        // A call waits on the group until the agent (101, logged in) takes it; a second one is given up by its caller.
        IcdMenu("More");
        Form icd = Open("ICD_Group");
        m_Ca.Click((Control)ConferenceCa.Field(icd, "btnLogin"));
        m_Ca.Wait(() => m_Ca.Ui(() => Status(icd)) == "601 Login", 10, "the agent did not log in");
        m_Ca.Pbx.Command("call 0301234 601");
        m_Ca.Wait(() => shown("lblWaiting") == "1", 10, "the waiting call was not shown");
        // The call must be answered by 101 while it is logged in; otherwise it would remain
        // waiting.
        Assert.Equal("ok", m_Ca.Pbx.Command("answer 101"));
        m_Ca.Wait(() => shown("lblWaiting") == "0", 10, "the answered call still waits");
        m_Ca.Wait(() => shown("lblTalking") == "1", 10, "the agent on the call is not counted as talking");
        m_Ca.Pbx.Command("hangup 0301234");
        m_Ca.Pbx.Command("call 0307654 601");
        m_Ca.Wait(() => shown("lblWaiting") == "1", 10, "the second waiting call was not shown");
        // Hanging up before anyone answers is what the report later counts as the lost call.
        m_Ca.Pbx.Command("hangup 0307654");
        m_Ca.Wait(() => shown("lblWaiting") == "0", 10, "the given-up call still waits");
        m_Ca.Click((Control)ConferenceCa.Field(icd, "btnLogout"));
        m_Ca.Wait(() => m_Ca.Ui(() => Status(icd)) == "601 Logout", 10, "the agent did not log out");
        m_Ca.Ui(() => icd.Hide());

        m_Ca.Click(report);
        // One answered call and one given-up call add two to the total and one to the lost count.
        m_Ca.Wait(() => shown("lblTotal") == (total + 2).ToString() && shown("lblLost") == (lost + 1).ToString(), 10,
            "the report was not refreshed: " + shown("lblTotal") + " calls, " + shown("lblLost") + " lost");
    }

    [Fact]
    public void SupervisorResetsTheGroupsReport()
    {
        var sp = (Form)ConferenceCa.Field(m_Ca.Main, "mySupervisor");
        Func<string, string> shown = name => m_Ca.Ui(() => ((Control)ConferenceCa.Field(sp, name)).Text);
        // A caller gives up on the group: the report counts a lost call.
        m_Ca.Pbx.Command("call 0305555 601");
        // Hung up without being answered, so the report counts it as lost whatever the counts were
        // before.
        m_Ca.Pbx.Command("hangup 0305555");
        m_Ca.Click((Control)ConferenceCa.Field(sp, "btnReport"));
        // The count must be neither "0" nor the "-" placeholder, which proves a report with the
        // lost call has arrived before the reset.
        m_Ca.Wait(() => shown("lblLost") != "0" && shown("lblLost") != "-", 10, "no lost call in the report");

        m_Ca.Click((Control)ConferenceCa.Field(sp, "btnReset"));
        m_Ca.Wait(() => shown("lblTotal") == "0" && shown("lblLost") == "0", 10, "the report was not shown anew after the reset");
    }

    /// <summary>The grid's current contact: agent 102 of the supervised group.</summary>
    void Agent()
    {
        m_Ca.Ui(() =>
        {
            // A static row template taken from the schema type. Filling it and setting it as
            // currentContact makes agent 102 the contact the screen acts on, without a grid click.
            var row = (DataRow)MiscTests.Member(typeof(CMain).Assembly.GetType("CA.DataBase.CDtblSchema"), "CurrentContactStructure");
            row["Contact_Type"] = 0;
            row["Contact_Name"] = "Bob";
            row["Phone_Office"] = "102";
            row["Phone_Mobile"] = "0901234";
            row["IsICDGroup"] = true;
            // currentContact is found with the All flags because its access level is not fixed
            // here.
            m_Screen.GetType().GetProperty("currentContact", All).SetValue(m_Screen, row, null);
        });
    }

    /// <summary>Selects agent ext's row of the list, as a click does, unless it is selected; the row menu's item then.</summary>
    ToolStripItem AgentMenu(string item, string ext = "102")
    {
        return m_Ca.Ui(() =>
        {
            var grid = (DataGridView)MiscTests.Member(ScreenControl("dgvContactList"), "dgvGrid");
            // Rows are matched by office number, so the extension must already be listed; First
            // throws otherwise.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => ((DataRowView)r.DataBoundItem).Row["PhoneOffice"].Equals(ext));
            // Selection is left alone when the row is already selected, so repeated calls during
            // polling do not keep resetting the grid.
            if (!row.Selected)
            {
                grid.ClearSelection();
                // Clearing first leaves only this row selected. Setting the current cell in the
                // Contact column makes it the row the menu acts on.
                grid.CurrentCell = row.Cells["Contact"];
                row.Selected = true;
            }
            // The screen's menu item field is returned; its Enabled state reflects the selected
            // agent.
            return (ToolStripItem)MiscTests.Member(m_Screen, item);
        });
    }

    /// <summary>Opens the row menu and clicks its item with the mouse (Mono's PerformClick raises no ItemClicked).</summary>
    void Press(ToolStripItem item)
    {
        m_Ca.Ui(() =>
        {
            ((ContextMenuStrip)item.Owner).Show(m_Screen, 0, 0);
            // Move, down and up are sent at 5 pixels inside the item's bounds. An item at (0, 22)
            // receives (5, 27).
            foreach (string mouse in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
                MiscTests.Invoke(item.Owner, mouse, new MouseEventArgs(MouseButtons.Left, 1, item.Bounds.X + 5, item.Bounds.Y + 5, 0));
        });
    }

    [Fact]
    public void TickedListShowsTheGroupsAgentsWhoseRowMenuActsOnThem()
    {
        var grid = (DataGridView)MiscTests.Member(ScreenControl("dgvContactList"), "dgvGrid");
        m_Ca.Ui(() => ((CheckBox)ScreenControl("chkbox_ICDDisplay")).Checked = true);
        // Sorted and joined, the list must be exactly the own row and the group's other agent.
        m_Ca.Wait(() => m_Ca.Ui(() => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row["PhoneOffice"]).OrderBy(n => n))) == "101,102", 10, "the group's agents are not listed");

        // The idle agent: logged in and out from its row menu; nothing to listen in on.
        Assert.False(m_Ca.Ui(() => AgentMenu("listenInToolStripMenuItem").Enabled));
        Press(AgentMenu("loginToolStripMenuItem"));
        m_Ca.Wait(() => m_Ca.Ui(() => AgentMenu("logoutToolStripMenuItem").Enabled), 10, "the agent was not logged in");
        Press(AgentMenu("logoutToolStripMenuItem"));
        m_Ca.Wait(() => m_Ca.Ui(() => AgentMenu("loginToolStripMenuItem").Enabled), 10, "the agent was not logged out");

        // The agent on a call: the supervisor joins it by each item.
        m_Ca.Pbx.Command("call 102 103");
        // Once 103 answers, 102 is on a call, which enables the join items.
        m_Ca.Pbx.Command("answer 103");
        foreach (string item in new[] { "listenInToolStripMenuItem", "overrideToolStripMenuItem", "takeOverToolStripMenuItem" })
        {
            m_Ca.Wait(() => m_Ca.Ui(() => AgentMenu(item).Enabled), 10, item + " is not offered");
            Press(AgentMenu(item));
            // Each join must leave 101 connected on the phone system and exactly one call window
            // open in CA.
            m_Ca.Wait(() => m_Ca.Pbx.Command("calls").Contains("101 Connected") && m_Ca.Ui(() => CMain.htActiveCalls.Count) == 1, 10, item + " did not join the call");
            // Ending the join before the next item keeps the one-call check valid for the next
            // pass.
            m_Ca.Pbx.Command("hangup 101");
            m_Ca.Wait(() => m_Ca.Ui(() => CMain.htActiveCalls.Count) == 0, 10, "the supervisor's call did not end");
        }
        m_Ca.Pbx.Command("hangup 102");
        m_Ca.Ui(() => ((CheckBox)ScreenControl("chkbox_ICDDisplay")).Checked = false);
    }

    [Fact]
    public void SupervisorRedirectsTheGroupsCallToAnAgentsNumber()
    {
        m_Ca.Pbx.Command("call 0301234 601");
        Agent();
        // Posted with BeginInvoke so the test thread goes straight on to Open without waiting for
        // operation 1 to return.
        m_Ca.Main.BeginInvoke(new Action(() => MiscTests.Invoke(m_Screen, "ExecuteICDOperation", 1)));
        Form redirect = Open("CRedirect");
        // Mobile selects the Phone_Mobile value set in Agent, so the call should move to 0901234.
        m_Ca.Ui(() => ((RadioButton)ConferenceCa.Field(redirect, "rdoMobile")).Checked = true);
        m_Ca.Click((Control)ConferenceCa.Field(redirect, "btnOK"));
        m_Ca.Wait(() => m_Ca.Pbx.Command("calls").Contains("0901234"), 10, "the call was not redirected: " + m_Ca.Pbx.Command("calls"));
        m_Ca.Pbx.Command("hangup 0301234");
    }

    [Fact]
    public void SupervisorEndsEachJoinOfTheSameCallByHangUp()
    {
        var grid = (DataGridView)MiscTests.Member(ScreenControl("dgvContactList"), "dgvGrid");
        m_Ca.Ui(() => ((CheckBox)ScreenControl("chkbox_ICDDisplay")).Checked = true);
        // Two rows means both 101 and 102 are listed, which AgentMenu needs.
        m_Ca.Wait(() => m_Ca.Ui(() => grid.Rows.Count) == 2, 10, "the group's agents are not listed");
        m_Ca.Pbx.Command("call 102 103");
        m_Ca.Pbx.Command("answer 103");
        foreach (string item in new[] { "listenInToolStripMenuItem", "overrideToolStripMenuItem" })
        {
            m_Ca.Wait(() => m_Ca.Ui(() => AgentMenu(item).Enabled), 10, item + " is not offered");
            Press(AgentMenu(item));
            m_Ca.Wait(() => m_Ca.Pbx.Command("calls").Contains("101 Connected") && m_Ca.Ui(() => CMain.htActiveCalls.Count) == 1, 10, item + " did not join the call");
            // Single throws unless exactly one call window is open. Its Hang Up item is clicked
            // directly, not through the phone system.
            m_Ca.Ui(() => ((ToolStripItem)ConferenceCa.Field(CMain.htActiveCalls.Values.Cast<Form>().Single(), "tsHangUp")).PerformClick());
            // The trailing space matches any call on 101, so no leg of the join may remain.
            m_Ca.Wait(() => !m_Ca.Pbx.Command("calls").Contains("101 ") && m_Ca.Ui(() => CMain.htActiveCalls.Count) == 0, 10, "Hang Up did not end the " + item);
        }
        // Ends the agent's own call, which this test started, before unticking the display.
        m_Ca.Pbx.Command("hangup 102");
        m_Ca.Ui(() => ((CheckBox)ScreenControl("chkbox_ICDDisplay")).Checked = false);
    }
}
