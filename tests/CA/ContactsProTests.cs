extern alias CAProgram;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CAProgram::CA.Main;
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
/// (Basic-Express keeps only its own row of it): the rows with their names and state and More's copy of the PBX list
/// (issue 23), the extensions' presence the mail-client add-in gets (issue 28).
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

    [Fact]
    public void OwnPbxTabListsTheExtensionsWithTheirState()
    {
        MiscTests.ShowTab(m_Ca, Components.CCustomTabControl.TabCategorize.OwnPBX);
        string[] names = m_Ca.Ui(() => GridRows().Where(r => r["PhoneOffice"].ToString().StartsWith("10")).Select(r => r["PhoneOffice"] + " " + r["DisplayName"]).ToArray());
        Assert.Subset(names.ToHashSet(), new[] { "102 Bob", "103 Carol", "104 Dave", "105 Eve" }.ToHashSet());
        m_Ca.Pbx.Command("call 104 105");
        try
        {
            m_Ca.Wait(() => m_Ca.Ui(() => GridRows().Any(r => r["PhoneOffice"].ToString() == "105" && !Equals(r["ExtStatus"], ClientEngine.DataStructure.CDataStrucMain.LineStatus.Idle))), 10, "105's ringing not shown");
        }
        finally
        {
            m_Ca.Pbx.Command("hangup 104");
        }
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
