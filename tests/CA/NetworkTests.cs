using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The other CA servers of the network, from the CA's start: the stand-in's second CA
/// server (network2.txt, AscId 2) chosen on the options' network server page, then, at the next
/// login with "Use network", connected and its common contacts shown in its network tab. Each CA
/// runs in its own AppDomain as in StartTests.
/// </summary>
[Collection("GUI")]
public class NetworkTests : CAStartFolder
{
    public NetworkTests() : base("ca-network-")
    {
    }

    static NetworkDriver Driver(CAHandle h)
    {
        var domain = (AppDomain)typeof(CAHandle).GetField("m_Domain", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(h);
        return (NetworkDriver)domain.CreateInstanceAndUnwrap(typeof(NetworkDriver).Assembly.FullName, typeof(NetworkDriver).FullName);
    }

    [Fact]
    public void ChosenNetworkServerShowsItsContactsInItsTab()
    {
        // The network is a feature of the paid modes.
        m_Pbx.Command("mode 101 pro");
        using (CAHandle h = CAHandle.Start())
        {
            h.Run.SaveFirstSetting("127.0.0.1", m_Pbx.Port, "101");
            NetworkDriver ca = Driver(h);
            Assert.False(ca.Login("1234", true), "Use network was on");
            Assert.True(h.Run.WaitMainScreen(40000), "the main screen did not come");
            Assert.Equal("Branch office:False", ca.ChooseNetworkServer());
            Assert.True(h.Run.Exit(), "the CA did not end");
        }
        using (CAHandle h = CAHandle.Start())
        {
            NetworkDriver ca = Driver(h);
            // The login screen keeps "Use network"; the chosen server is connected after the login.
            Assert.True(ca.Login("1234", null), "Use network was not kept");
            Assert.True(h.Run.WaitMainScreen(40000), "the main screen did not come");
            string contacts = null;
            DateTime end = DateTime.UtcNow.AddSeconds(20);
            while (DateTime.UtcNow < end && (contacts = ca.NetworkTabContacts()) == null)
                Thread.Sleep(300);
            Assert.NotNull(contacts);
            Assert.Contains("Branch reception", contacts);
            Assert.Contains("Branch manager", contacts);
            Assert.DoesNotContain("Head office", contacts);
            Assert.True(h.Run.Exit(), "the CA did not end");
        }
    }

    [Fact]
    public void UseNetworkLoginOffersChatOnAnOwnExtensionsCard()
    {
        m_Pbx.Command("mode 101 pro");
        using (CAHandle h = CAHandle.Start())
        {
            h.Run.SaveFirstSetting("127.0.0.1", m_Pbx.Port, "101");
            NetworkDriver ca = Driver(h);
            ca.Login("1234", true);
            Assert.True(h.Run.WaitMainScreen(40000), "the main screen did not come");
            Assert.Equal("Start Chat:True", ca.CardChat("102"));
            Assert.True(h.Run.Exit(), "the CA did not end");
        }
    }
}

/// <summary>Acts on the CA's windows in its AppDomain, on their thread.</summary>
public sealed class NetworkDriver : MarshalByRefObject
{
    public override object InitializeLifetimeService()
    {
        return null;
    }

    static Form Main
    {
        get { return Application.OpenForms.Cast<Form>().First(f => f.GetType().Name == "CMain"); }
    }

    static T UI<T>(Func<T> f)
    {
        return (T)Main.Invoke(f);
    }

    /// <summary>Logs in the saved extension from the login screen, its "Use network" set to network (null: as kept); whether it was on.</summary>
    public bool Login(string password, bool? network)
    {
        return UI(() =>
        {
            object login = MiscTests.Member(Main, "CALogin");
            var chk = (CheckBox)MiscTests.Member(login, "chkNetwork");
            bool kept = chk.Checked;
            chk.Checked = network ?? kept;
            ((Control)MiscTests.Member(login, "txtPassword")).Text = password;
            ((Button)MiscTests.Member(login, "btnLogin")).PerformClick();
            return kept;
        });
    }

    /// <summary>Marks the first other server on the options' network server page and saves; its name and earlier mark.</summary>
    public string ChooseNetworkServer()
    {
        object screen = MiscTests.Member(Main, "myCA");
        Main.BeginInvoke((Action)(() => ((ToolStripItem)MiscTests.Member(screen, "tsmOptions")).PerformClick()));
        Form op = null;
        for (int i = 0; i < 100 && op == null; i++)
        {
            Thread.Sleep(200);
            op = UI(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "COption" && f.Visible));
        }
        if (op == null)
            return "no options";
        string before = UI(() =>
        {
            var tree = (TreeView)MiscTests.Member(op, "tvOptions");
            tree.SelectedNode = ((TreeNode[])MiscTests.Member(op, "m_PageNodes"))[10];
            DataGridViewRow row = ((DataGridView)MiscTests.Member(op, "dgvNetworkServer")).Rows[0];
            string text = row.Cells["dcServerName"].Value + ":" + true.Equals(row.Cells["dcServerConnect"].Value);
            row.Cells["dcServerConnect"].Value = true;
            return text;
        });
        Main.BeginInvoke((Action)(() => ((Button)MiscTests.Member(op, "btnOptionsOK")).PerformClick()));
        for (int i = 0; i < 50 && UI(() => op.Visible); i++)
            Thread.Sleep(200);
        return UI(() => op.Visible) ? "Options did not close" : before;
    }

    /// <summary>The card of the own PBX's extension (its row on the Head office tab clicked): its chat button's text and whether it is enabled.</summary>
    public string CardChat(string ext)
    {
        object screen = MiscTests.Member(Main, "myCA");
        UI(() =>
        {
            object tabs = MiscTests.Member(screen, "tab_MyList");
            MiscTests.Invoke(tabs, "RestorePreviousSelection", 1, Enum.Parse(tabs.GetType().Assembly.GetType("Components.CCustomTabControl.TabCategorize"), "OwnPBX"));
            var list = MiscTests.Member(screen, "dgvContactList");
            var grid = (DataGridView)list.GetType().GetProperty("ContactGridView").GetValue(list, null);
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => ((System.Data.DataRowView)r.DataBoundItem).Row["PhoneOffice"].ToString() == ext);
            grid.ClearSelection();
            grid.CurrentCell = row.Cells["Contact"];
            row.Selected = true;
            return MiscTests.Invoke(screen, "ShowContactPopup");
        });
        Form card = null;
        for (int i = 0; i < 50 && card == null; i++)
        {
            Thread.Sleep(200);
            card = UI(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "CContactListPopup" && f.Visible));
        }
        if (card == null)
            return "no card";
        return UI(() =>
        {
            var chat = (ToolStripItem)MiscTests.Member(card, "toolStripButton7");
            string state = chat.ToolTipText + ":" + chat.Enabled;
            card.Hide();
            return state;
        });
    }

    /// <summary>The contact names the network tab of server 2 shows when clicked; null while it has no enabled tab.</summary>
    public string NetworkTabContacts()
    {
        return UI(() =>
        {
            object screen = MiscTests.Member(Main, "myCA");
            object tabs = MiscTests.Member(screen, "tab_MyList");
            Type category = tabs.GetType().Assembly.GetType("Components.CCustomTabControl.TabCategorize");
            if (!(bool)MiscTests.Invoke(tabs, "RestorePreviousSelection", 2, Enum.Parse(category, "NetworkPBX")))
                return null;
            var list = MiscTests.Member(screen, "dgvContactList");
            var grid = (DataGridView)list.GetType().GetProperty("ContactGridView").GetValue(list, null);
            return string.Join("|", grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Contact"].FormattedValue)));
        });
    }
}
