using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The main screen of a CA logged in with the CA server's Pro licence (103's trial in the
/// stand-in), as Program.Main starts it: the server's common contacts join the own PBX's list.
/// </summary>
[Collection("GUI")]
public class ScreenProTests : IDisposable
{
    const string TrialKey = "SOFTWARE\\Lorvolin\\Communication Assistant\\Trial";
    readonly string m_Config = Path.Combine(Path.GetTempPath(), "ca-pro-" + Guid.NewGuid().ToString("N"));
    readonly string m_OldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    readonly PhoneSystemProcess m_Pbx = new PhoneSystemProcess();

    public ScreenProTests()
    {
        Directory.CreateDirectory(m_Config);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_Config);
        Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(TrialKey, false);
    }

    public void Dispose()
    {
        m_Pbx.Dispose();
        Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(TrialKey, false);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_OldConfig);
    }

    [Fact]
    public void ServerCommonContactsJoinTheContactList()
    {
        using (CAHandle h = CAHandle.Start())
        {
            CARun ca = h.Run;
            ca.SaveFirstSetting("127.0.0.1", m_Pbx.Port, "103");
            ca.Login("103", "1234");
            Assert.NotNull(ca.AnswerDialog("CLoginMessageForm", DialogResult.OK, 30000));
            Assert.True(ca.WaitMainScreen(40000), "the main screen did not come");
            // The stand-in's common contact "Head office" (its name public, 0312345678).
            Assert.Equal(new[] { "Head office" }, ca.ContactNames("Common"));
            Assert.True(ca.Exit(), "the CA did not end");
        }
    }
}
