extern alias CAProgram;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The CA's main screen (CScreen) as CMain joins it: made after the data buffers and the user's
/// database are loaded, not top-level, set up by LoadModule; its layout, status and menu jobs run
/// through its own handlers. (The jobs that need the phone system run from the login tests.)
/// </summary>
[Collection("GUI")]
public class ScreenTests : IDisposable
{
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    static readonly Assembly Ca = typeof(CAProgram::CA.Function_Key.CFunctionKey).Assembly;
    readonly Form m_Screen;
    readonly List<string> m_Events = new List<string>();

    static Type T(string name) { return Ca.GetType(name, true); }

    public ScreenTests()
    {
        Type buffer = T("CA.Main.CDataBuffer");
        Assert.True((bool)MiscTests.Invoke(buffer, "InitDataBuffer"));
        buffer.GetField("strExt", All).SetValue(null, "101");
        Assert.True((bool)MiscTests.Invoke(T("CA.DataBase.CWrapManager"), "ApplicationInfo"));
        Assert.True((bool)MiscTests.Invoke(T("CA.DataBase.CWrapManager"), "UserInfo"));

        m_Screen = (Form)Activator.CreateInstance(T("CA.Main.CScreen"), true);
        m_Screen.TopLevel = true;   // CMain puts it in its panel; here it is its own window
        foreach (string name in new[] { "NormalModeEvent", "CompactModeEvent", "m_HideLeftWindowEvent" })
        {
            EventInfo ev = m_Screen.GetType().GetEvent(name, All);
            string kind = name;
            ev.GetAddMethod(true).Invoke(m_Screen, new object[] { (EventHandler<Components.CCustomItems.EventArgs<int>>)((s, e) => m_Events.Add(kind + ":" + e.Value1)) });
        }
        EventInfo minimize = m_Screen.GetType().GetEvent("SetAutoMinimizeEvent", All);
        minimize.GetAddMethod(true).Invoke(m_Screen, new object[] { (EventHandler<Components.CCustomItems.EventArgs<int, bool, int>>)((s, e) => m_Events.Add("minimize")) });
        m_Screen.Show();
        MiscTests.Invoke(m_Screen, "LoadModule", Enum.Parse(T("CA.Main.CEnum+CAMode"), "basic"));
        Application.DoEvents();
    }

    public void Dispose()
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != m_Screen && f.GetType().Assembly == Ca).ToList()) f.Close();
        m_Screen.Close();
        m_Screen.Dispose();
    }

    [Fact]
    public void CompactAndNormalLayouts()
    {
        // The mode button switches to compact mode and, still shown there, back.
        Control grid = (Control)MiscTests.Member(m_Screen, "dgvContactList");
        Button mode = (Button)MiscTests.Member(m_Screen, "btnCAMode");
        // Its image and tooltip (the next layout), as the screen's other image buttons have.
        ToolTip tip = (ToolTip)MiscTests.Member(typeof(Components.CCustomItems.CCustomToolTip), "newtoolTip");
        Func<string, object> text = name => MiscTests.Member(MiscTests.Member(T("CA.Main.CConstant"), "GetInstance"), name);
        Assert.NotNull(mode.BackgroundImage);
        Assert.Equal(text("CA_COMPACT"), tip.GetToolTip(mode));
        mode.PerformClick();
        Assert.Contains(m_Events, e => e.StartsWith("CompactModeEvent:"));
        Assert.False(grid.Visible);
        Assert.Equal(text("CA_FULL"), tip.GetToolTip(mode));
        mode.PerformClick();
        Assert.Contains(m_Events, e => e.StartsWith("NormalModeEvent:"));
        Assert.True(grid.Visible);
    }

    [Fact]
    public void LargeAndSmallButtons()
    {
        // The button-size button switches the operation buttons; the exit saves bIsLargeMode as Button_Mode.
        Control strip = (Control)MiscTests.Member(m_Screen, "tblpChangeButton");
        Assert.True((bool)MiscTests.Member(m_Screen, "bIsLargeMode"));
        int large = strip.Height;
        MiscTests.Invoke(m_Screen, "ChangeModeButton_Click", m_Screen, EventArgs.Empty);
        Assert.False((bool)MiscTests.Member(m_Screen, "bIsLargeMode"));
        Assert.True(strip.Height < large, "the small buttons are lower");
        MiscTests.Invoke(m_Screen, "ChangeModeButton_Click", m_Screen, EventArgs.Empty);
        Assert.True((bool)MiscTests.Member(m_Screen, "bIsLargeMode"));
        Assert.Equal(large, strip.Height);
    }

    [Fact]
    public void LeftPaneHidesAndComesBack()
    {
        // CMain keeps the pane state (m_bIsHideLeftWindow) from the sizes the screen asks for.
        MiscTests.Invoke(m_Screen, "btnHideLeftWindow_Click", m_Screen, EventArgs.Empty);
        m_Screen.GetType().GetProperty("m_bIsHideLeftWindow", All).SetValue(m_Screen, true, null);
        MiscTests.Invoke(m_Screen, "btnHideLeftWindow_Click", m_Screen, EventArgs.Empty);
        int[] sizes = m_Events.Where(e => e.StartsWith("m_HideLeftWindowEvent:")).Select(e => int.Parse(e.Split(':')[1])).ToArray();
        Assert.Equal(2, sizes.Length);
        Assert.True(sizes[0] > sizes[1], "the full screen is taller than the hidden-pane one");
    }

    [Fact]
    public void MissedCallBadgeCountsAndClears()
    {
        Button badge = (Button)MiscTests.Member(m_Screen, "btnMissedCalls");
        MiscTests.Invoke(m_Screen, "UpdateMissedCall", 2);
        MiscTests.Invoke(m_Screen, "UpdateMissedCall", 1);
        Assert.Equal("3", badge.Tag);
        Assert.True(badge.Visible);
        MiscTests.Invoke(m_Screen, "UpdateMissedCall", 0);
        Assert.False(badge.Visible);
    }

    [Fact]
    public void DisconnectedDisplay()
    {
        MiscTests.Invoke(m_Screen, "LANDisconnectedEvent", false);
        Label calls = (Label)MiscTests.Member(m_Screen, "lblExternalCalls");
        Assert.Equal(MiscTests.Member(MiscTests.Member(T("CA.Main.CConstant"), "GetInstance"), "CA_NOCONNECTION"), calls.Text);
        Assert.False(((Control)MiscTests.Member(m_Screen, "lblSelfExtension")).Visible);
    }
}
