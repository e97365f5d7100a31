using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VMA;
using Wrapper;
using Xunit;

/// <summary>
/// The jobs of VM Assistant (011), from login to logout, against the voice-mail stand-in.
/// </summary>
[Collection("VoiceMail")]
public class VmaTests
{
    [Fact]
    public void StartArgumentsSecondStartAndBadHandle()
    {
        Vma.Reset();
        string home = Path.Combine(Path.GetTempPath(), "vma-home-" + Guid.NewGuid());
        Func<string, Process> start = args =>
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "VMA.exe " + args) { WorkingDirectory = Vma.Bin, UseShellExecute = false };
            info.EnvironmentVariables["HOME"] = home;
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
            return Process.Start(info);
        };
        // A window handle that is no number ends the program at once.
        Process bad = start("127.0.0.1 101 English-US handle 00");
        Assert.True(bad.WaitForExit(20000));
        Process first = start("127.0.0.1 101 English-US 0 0B");
        try
        {
            // The first start shows the login form with the address and mailbox it was given.
            string ini = Path.Combine(home, ".config", "Lorvolin", "VM Assistant", "setting.lang");
            Assert.True(SpinWait(() => File.Exists(ini), 20000));
            Assert.False(first.WaitForExit(2000));
            // A second start finds the first one and ends.
            Process second = start("127.0.0.1 101 English-US 0 0B");
            Assert.True(second.WaitForExit(20000));
            Assert.False(first.HasExited);
        }
        finally
        {
            first.Kill();
        }
    }

    [Fact]
    public void LoginFormTakesDigitsAndRefusesAWrongPassword()
    {
        Vma.Reset(auto: false);
        int result = 0;
        bool handled = false;
        Vma.Run(() =>
        {
            CLogin login = new CLogin();
            KeyPressEventArgs letter = new KeyPressEventArgs('a');
            Vma.Call(login, "NumberBox_KeyPress", login, letter);
            handled = letter.Handled;
            Vma.Get<TextBox>(login, "txtPwd").Text = "4321";
            bool bCapacity = false;
            result = login.Login(ref bCapacity);
        });
        Assert.True(handled);
        Assert.NotEqual(0, result);
        Assert.Equal(CLanguageHelper.GetMessage("E003003").Replace("\\n", Environment.NewLine), Vma.Shown.Single());
    }

    [Fact]
    public void AutomaticLoginOpensTheMainWindowWithTheSavedPassword()
    {
        Vma.Reset(auto: true);
        bool shown = false;
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            shown = vma.Visible && !CVMA.m_bExit;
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
            all = grid.Rows.Count;
            CDataGridViewRow trans = Vma.Select(vma, 3);
            trans.Expand();
            afterExpand = grid.Rows.Count;
            comment = (string)grid.Rows[trans.PhysicalIndex + 1].Cells[CDefine.COL_CALLERNAME].Value;
            Vma.Call(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(CDefine.COL_CALLERNAME, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            Vma.Call(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(CDefine.COL_CALLERNAME, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            firstByName = (string)grid.Rows[0].Cells[CDefine.COL_CALLERNAME].Value;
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
        Assert.Equal(4, unread);
        Assert.Equal(1, read);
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
            Vma.Select(vma, 2);
            player.PlayNewClick(null, null);
            states.Add(vma.CurrentStatus);
            player.PauseClick(null, null);
            states.Add(vma.CurrentStatus);
            player.PlayNewClick(null, null);
            states.Add(vma.CurrentStatus);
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
    public void PlayingMarksTheMessageRead()
    {
        Vma.Reset();
        int status = 0;
        Vma.Run(() =>
        {
            CVMA vma = Vma.Open();
            CDataGridViewRow row = Vma.Select(vma, 1);
            Vma.Get<CPlayer>(vma, "cPlayer").PlayNewClick(null, null);
            status = ((CDataGridViewImageCell)row.Cells[CDefine.COL_STATUS]).ImageValue;
            vma.Close();
        });
        Assert.Equal(CDefine.STATUS_READ, status);
        Assert.Contains(" 0 1 250301093000 12500 0 1 ", Vma.Lines("message 101 0 1 ").Single());
    }

    static bool SpinWait(Func<bool> condition, int milliseconds)
    {
        return System.Threading.SpinWait.SpinUntil(condition, milliseconds);
    }
}
