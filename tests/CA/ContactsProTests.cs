extern alias CAProgram;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CAProgram::CA.Contact;
using CAProgram::CA.Contact_List;
using CAProgram::CA.Main;
using GlobalData;
using GlobalData.DataStructure;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using Xunit;

/// <summary>CA logged in as 101 after the test's own stand-in call grants it the Pro mode.</summary>
public sealed class ProCa : ConferenceCa
{
    public ProCa() : base("mode 101 pro")
    {
    }
}

/// <summary>
/// The jobs that rest on the own PBX's extension rows, which the CA server's common list brings in a paid mode
/// (Basic-Express keeps only its own row of it): the rows with their names and state and More's copy of the PBX list,
/// the extensions' presence the mail-client add-in gets, their cards and pick-up.
/// </summary>
public class ContactsProTests : IClassFixture<ProCa>
{
    readonly ProCa m_Ca;
    readonly Form m_Screen;

    public ContactsProTests(ProCa ca)
    {
        m_Ca = ca;
        m_Screen = (Form)ConferenceCa.Field(ca.Main, "myCA");
    }

    DataRow[] GridRows()
    {
        return ((DataGridView)MiscTests.Member(MiscTests.Member(m_Screen, "dgvContactList"), "dgvGrid")).Rows.Cast<DataGridViewRow>()
            .Where(r => r.DataBoundItem != null).Select(r => ((DataRowView)r.DataBoundItem).Row).ToArray();
    }

    /// <summary>A click on the extension's name on the own PBX's tab, as the mouse gives it to the list.</summary>
    void ClickRow(string ext, MouseButtons button)
    {
        MiscTests.ShowTab(m_Ca, Components.CCustomTabControl.TabCategorize.OwnPBX);
        DataGridView grid = (DataGridView)MiscTests.Member(MiscTests.Member(m_Screen, "dgvContactList"), "dgvGrid");
        Rectangle cell = m_Ca.Ui(() => grid.GetCellDisplayRectangle(grid.Columns["Contact"].Index, grid.Rows.Cast<DataGridViewRow>()
            .First(r => r.DataBoundItem != null && ((DataRowView)r.DataBoundItem).Row["PhoneOffice"].ToString() == ext).Index, false));
        if (button == MouseButtons.Left)
            ScreenCallTests.MouseClick(m_Ca, grid, new Point(cell.X + 5, cell.Y + 5));
        else
            m_Ca.Ui(() => ContactsTests.MousePress(grid, button, cell.X + 5, cell.Y + 5));
    }

    /// <summary>A row of ext (the one named name, when given) reads state.</summary>
    void WaitForExtState(string ext, ClientEngine.DataStructure.CDataStrucMain.LineStatus state, string name = null)
    {
        m_Ca.Wait(() => m_Ca.Ui(() => GridRows().Any(r => r["PhoneOffice"].ToString() == ext && (name == null || r["DisplayName"].ToString() == name)
            && Equals(r["ExtStatus"], (int)state))), 10, (name ?? ext) + " not " + state);
    }

    /// <summary>caller calls ext, whose row (the one named name, when given) reads Ringing; then caller hangs up.</summary>
    void RingsOnItsRow(string caller, string ext, string name = null)
    {
        m_Ca.Pbx.Command("call " + caller + " " + ext);
        try
        {
            WaitForExtState(ext, ClientEngine.DataStructure.CDataStrucMain.LineStatus.Ringing, name);
        }
        finally
        {
            m_Ca.Pbx.Command("hangup " + caller);
        }
    }

    [Fact]
    public void ExtensionCardFollowsItsCallState()
    {
        ClickRow("103", MouseButtons.Left);
        CContactListPopup card = m_Ca.OpenForm<CContactListPopup>(5);
        Func<string> state = () => m_Ca.Ui(() => ((Control)MiscTests.Member(card, "lblStatus")).Text);
        Assert.Equal(CConstant.GetInstance.PP_LOGOUT, state());
        m_Ca.Pbx.Command("call 102 103");
        try
        {
            m_Ca.Wait(() => state() == CConstant.GetInstance.CL_RINGING, 10, "the open card did not follow 103's ringing");
            m_Ca.Ui(() => card.Hide());
            ClickRow("103", MouseButtons.Left);
            card = m_Ca.OpenForm<CContactListPopup>(5);
            Assert.Equal(CConstant.GetInstance.CL_RINGING, state());
        }
        finally
        {
            m_Ca.Pbx.Command("hangup 102");
        }
        m_Ca.Wait(() => state() == CConstant.GetInstance.PP_LOGOUT, 10, "the open card did not follow the end of the call");
        m_Ca.Ui(() => card.Hide());
    }

    [Fact]
    public void RingingExtensionIsPickedUpFromItsRowMenuAndByTheKey()
    {
        ContextMenuStrip menu = (ContextMenuStrip)MiscTests.Member(m_Screen, "ContactRightMenu");
        ClickRow("103", MouseButtons.Right);
        m_Ca.Wait(() => m_Ca.Ui(() => menu.Visible), 10, "the row menu did not open");
        Assert.False(m_Ca.Ui(() => menu.Items["pickUpTheIncomingCallToolStripMenuItem"].Available), "pick-up offered on an idle extension");
        m_Ca.Ui(() => menu.Close());
        clsKeyMapping pickUp = CData.KeyMappingData.GetKeyMappings().First(m => m.KeyName.Trim() == "Pick Up");
        string kept = pickUp.KeyID;
        pickUp.KeyID = "F8";
        try
        {
            foreach (bool byKey in new[] { false, true })
            {
                // The menu picks up while 101 talks with 104: that talk is held first, at the same click (the key is
                // taken only while 101 is idle).
                if (!byKey)
                {
                    m_Ca.Pbx.Command("call 101 104");
                    m_Ca.Pbx.Command("answer 104");
                    m_Ca.Wait(() => m_Ca.Ui(() => CDataBuffer.strCallState) == "Talking", 10, "101 does not talk with 104");
                }
                m_Ca.Pbx.Command("call 102 103");
                WaitForExtState("103", ClientEngine.DataStructure.CDataStrucMain.LineStatus.Ringing);
                ClickRow("103", byKey ? MouseButtons.Left : MouseButtons.Right);
                if (byKey)
                {
                    m_Ca.OpenForm<CContactListPopup>(5);
                    m_Ca.Ui(() => MiscTests.Invoke(m_Screen, "OnKeyDown", new KeyEventArgs(Keys.F8)));
                }
                else
                {
                    m_Ca.Wait(() => m_Ca.Ui(() => menu.Visible), 10, "the row menu did not open");
                    ScreenCallTests.ClickItem(m_Ca, menu, "pickUpTheIncomingCallToolStripMenuItem");
                }
                m_Ca.Wait(() => m_Ca.Pbx.Command("calls").Contains("102 Initiated, 101 Connected") && !m_Ca.Pbx.Command("calls").Contains("103")
                    && (byKey || m_Ca.Pbx.Command("calls").Contains("101 Held, 104 Connected")), 15, (byKey ? "the key" : "the menu") + " did not pick up 103's call");
                m_Ca.Pbx.Command("hangup 102");
                if (!byKey) m_Ca.Pbx.Command("hangup 104");
                m_Ca.Wait(() => !m_Ca.Pbx.Command("calls").Contains("102") && m_Ca.Ui(() => CMain.htActiveCalls.Count) == 0, 15, "the call did not end");
            }
        }
        finally
        {
            pickUp.KeyID = kept;
            foreach (string ext in new[] { "102", "104" })
                if (m_Ca.Pbx.Command("calls").Contains(ext)) m_Ca.Pbx.Command("hangup " + ext);
        }
    }

    /// <summary>
    /// Add New Contact (the menu of the space under the rows) on the own PBX's tab with 103's number and on My List with
    /// 104's: each new row follows its extension's state at once.
    /// </summary>
    [Fact]
    public void ContactsAddedOnAnExtensionsNumberFollowItsState()
    {
        DataGridView grid = (DataGridView)MiscTests.Member(MiscTests.Member(m_Screen, "dgvContactList"), "dgvGrid");
        ContextMenuStrip menu = (ContextMenuStrip)MiscTests.Member(m_Screen, "ContactRightMenuOnSpace");
        foreach (var added in new[] { Tuple.Create(Components.CCustomTabControl.TabCategorize.OwnPBX, "Pia Home", "103"), Tuple.Create(Components.CCustomTabControl.TabCategorize.MyList, "Cy Head", "104") })
        {
            MiscTests.ShowTab(m_Ca, added.Item1);
            ContactsTests.RightClickUnderTheRows(m_Ca, grid, menu);
            ScreenCallTests.ClickItem(m_Ca, menu, "addNewContactToolStripMenuItem2", true);
            CContactList editor = m_Ca.OpenForm<CContactList>(10);
            m_Ca.Ui(() => ((Control)MiscTests.Member(editor, "Contact_Name")).Text = added.Item2);
            m_Ca.Ui(() => ((Control)MiscTests.Member(editor, "Phone_Office")).Text = added.Item3);
            editor.BeginInvoke(new Action(() => ((Button)MiscTests.Member(editor, "but_OK")).PerformClick()));
            WaitForExtState(added.Item3, ClientEngine.DataStructure.CDataStrucMain.LineStatus.Idle, added.Item2);
            RingsOnItsRow("102", added.Item3, added.Item2);
        }
    }

    [Fact]
    public void OwnPbxTabListsTheExtensionsWithTheirState()
    {
        MiscTests.ShowTab(m_Ca, Components.CCustomTabControl.TabCategorize.OwnPBX);
        string[] names = m_Ca.Ui(() => GridRows().Where(r => r["PhoneOffice"].ToString().StartsWith("10")).Select(r => r["PhoneOffice"] + " " + r["DisplayName"]).ToArray());
        Assert.Subset(names.ToHashSet(), new[] { "102 Bob", "103 Carol", "104 Dave", "105 Eve" }.ToHashSet());
        RingsOnItsRow("104", "105");
    }

    [Fact]
    public void ContactGridShowsTheContactNamesWholeWithTheFillColumnLast()
    {
        DataGridView grid = (DataGridView)MiscTests.Member(MiscTests.Member(m_Screen, "dgvContactList"), "dgvGrid");
        m_Ca.Ui(() => m_Ca.Main.Size = new System.Drawing.Size(325, 701)); // the default width
        foreach (var tab in new[] { Components.CCustomTabControl.TabCategorize.MyList, Components.CCustomTabControl.TabCategorize.OwnPBX })
        {
            MiscTests.ShowTab(m_Ca, tab);
            // The fill column takes the space right of the real columns; the contact column is as wide as its header and names.
            m_Ca.Wait(() => m_Ca.Ui(() => grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Last().Name == "Dummy"), 10, tab + ": the fill column is not last");
            DataGridViewColumn contact = m_Ca.Ui(() => grid.Columns["Contact"]);
            Assert.True(m_Ca.Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[contact.Index]).Concat(new[] { contact.HeaderCell }).All(c => c.PreferredSize.Width <= contact.Width)), tab + ": the contact names are cut off");
            // Message stands after the phone columns; Status, Contact Name and Phone (Office) are in view whole from the left edge.
            Assert.True(m_Ca.Ui(() => new[] { "PhoneOffice", "PhoneMobile", "PhoneHome", "PhoneSecretary" }.All(n => grid.Columns[n].DisplayIndex < grid.Columns["MessageName"].DisplayIndex)), tab + ": Message is before a phone column");
            Assert.Equal(new[] { "0 60", "60 " + contact.Width, 60 + contact.Width + " " + m_Ca.Ui(() => grid.Columns["PhoneOffice"].Width) },
                m_Ca.Ui(() => new[] { "Status", "Contact", "PhoneOffice" }.Select(n => grid.GetColumnDisplayRectangle(grid.Columns[n].Index, true)).Select(r => r.X + " " + r.Width).ToArray()));
        }
    }

    [Fact]
    public void MoreCopiesThePbxExtensionListThroughTheServer()
    {
        // 105's row is gone from the server's list in memory (as after the list was filtered); the copy brings it back.
        DataTable server = CDataBuffer.g_dtServerComContactList;
        m_Ca.Ui(() => server.Rows.Remove(server.Rows.Find("105")));
        // Nothing selected: the empty list's right-click copy is offered too.
        m_Ca.Ui(() => ((DataGridView)MiscTests.Member(MiscTests.Member(m_Screen, "dgvContactList"), "dgvGrid")).ClearSelection());
        Assert.True(m_Ca.Ui(() => ((ToolStripItem)MiscTests.Member(m_Screen, "copyContactListFromPBXExtensionListToolStripMenuItem")).Enabled));
        m_Ca.Ui(() => ((ToolStripItem)MiscTests.Member(m_Screen, "xExtensionListToolStripMenuItem")).PerformClick());
        m_Ca.Wait(() => m_Ca.Ui(() => server.Rows.Find("105") != null), 15, "105 was not copied");
        m_Ca.Wait(() => m_Ca.Ui(() => CDataBuffer.g_dsContactListInfo.Tables["Main"].Select("PhoneOffice = '105' AND ContactType = " + (int)CEnum.CAContactType.Common).Length == 1), 15, "105 not in the list");
        // The copied row follows its extension's calls.
        MiscTests.ShowTab(m_Ca, Components.CCustomTabControl.TabCategorize.OwnPBX);
        RingsOnItsRow("104", "105");
    }

    [Fact]
    public void CaSendsTheAddInItsOwnAndItsContactsPresence()
    {
        MiscTests.WithAddIn(m_Ca, (addIn, pushes) =>
        {
            // On connecting, the add-in gets every extension's presence; then each change, on
            // whatever tab CA shows (the My List tab, shown after login, may list none).
            MiscTests.Pushed(pushes, "ContactPresenceDataListUpdatedEvent", a => ((List<ContactPresenceData>)a[0]).Any(p => p.PhoneOffice == "102" && p.PhoneStatus == PhoneStatus.Idle));
            MiscTests.ShowTab(m_Ca, Components.CCustomTabControl.TabCategorize.MyList);
            m_Ca.Pbx.Command("call 102 103");
            MiscTests.Pushed(pushes, "ContactPresenceDataListUpdatedEvent", a => ((List<ContactPresenceData>)a[0]).Any(p => p.PhoneOffice == "102" && p.PhoneStatus == PhoneStatus.Busy));
            m_Ca.Pbx.Command("hangup 102");
            MiscTests.ShowTab(m_Ca, Components.CCustomTabControl.TabCategorize.OwnPBX);

            // The own presence, as the user picks it from the function list and CA shows it.
            ToolStripDropDownItem functions = (ToolStripDropDownItem)MiscTests.Member(m_Screen, "dmFunctionList");
            m_Ca.Ui(() => functions.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "In a Meeting").PerformClick());
            PresenceStatus own = (PresenceStatus)MiscTests.Pushed(pushes, "PresenceStatusUpdatedEvent", a => true)[0];
            Assert.Equal(m_Ca.Ui(() => functions.Text), own.Text);
        });
    }
}
