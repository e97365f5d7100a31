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
    public SupervisorCa() : base("mode 101 supervisor")
    {
    }
}

/// <summary>
/// The call-centre jobs of CA (issue 16) in supervisor mode: the ICD group panel (full and compact), the agent's
/// login, logout and wrap-up, and the supervisor's window and actions on an agent.
/// </summary>
public class CallCentreTests : IClassFixture<SupervisorCa>
{
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    readonly SupervisorCa m_Ca;
    readonly Form m_Screen;

    public CallCentreTests(SupervisorCa ca)
    {
        m_Ca = ca;
        m_Screen = (Form)ConferenceCa.Field(ca.Main, "myCA");
    }

    object Invoke(object o, string name, params object[] args)
    {
        return o.GetType().GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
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
            Invoke(m_Screen, "ICDGroupMenuItemSelect", menu, new ToolStripItemClickedEventArgs(menu.Items[item]));
        });
    }

    Form Open(string type)
    {
        Form form = null;
        m_Ca.Wait(() => (form = m_Ca.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type && f.Visible))) != null, 10, type + " did not open");
        return form;
    }

    static string Status(Form icd)
    {
        var grid = (DataGridView)ConferenceCa.Field(icd, "dgvICDGroup");
        return grid.Rows.Count == 1 ? grid.Rows[0].Cells[0].Value + " " + grid.Rows[0].Tag : grid.Rows.Count + " rows";
    }

    [Fact]
    public void IcdGroupPanelOpensFullAndCompact()
    {
        Assert.Equal(CEnum.CAMode.supervisor, CAProgram::CA.Login.CLogin.CAUserMode);
        Assert.True(m_Ca.Ui(() => ScreenControl("lnkICDGroup").Visible));

        IcdMenu("More");
        Form full = Open("ICD_Group");
        Assert.StartsWith("601 ", m_Ca.Ui(() => Status(full)));

        m_Ca.Click((Control)ConferenceCa.Field(full, "btnCompact"));
        Form compact = Open("ICD_Group_Compact");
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
        m_Ca.Wait(() => m_Ca.Ui(() => (bool)((Control)ConferenceCa.Field(icd, "btnWrapUp")).Tag), 10, "wrap-up did not start");
        Assert.Equal(CEnum.ICDStatus.Not__Ready, CDataBuffer.CurrentStatus);
        m_Ca.Click((Control)ConferenceCa.Field(icd, "btnWrapUp"));
        m_Ca.Wait(() => m_Ca.Ui(() => !(bool)((Control)ConferenceCa.Field(icd, "btnWrapUp")).Tag), 10, "wrap-up did not end");

        m_Ca.Click((Control)ConferenceCa.Field(icd, "btnLogout"));
        m_Ca.Wait(() => m_Ca.Ui(() => Status(icd)) == "601 Logout", 10, "the agent did not log out");
        Assert.Equal(CConstant.GetInstance.btn_Logout, m_Ca.Ui(() => ScreenControl("lnkICDGroup").Text));
        m_Ca.Ui(() => icd.Hide());
    }
}
