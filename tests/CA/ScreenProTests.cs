using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The main screen of a CA logged in with the CA server's Pro licence (103's trial in the
/// stand-in), as Program.Main starts it: the server's common contacts join the own PBX's list.
/// </summary>
[Collection("GUI")]
public class ScreenProTests : CAStartFolder
{
    const string TrialKey = "SOFTWARE\\Lorvolin\\Communication Assistant\\Trial";

    public ScreenProTests() : base("ca-pro-")
    {
        Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(TrialKey, false);
    }

    public override void Dispose()
    {
        Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(TrialKey, false);
        base.Dispose();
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
            // The stand-in's common contact "Head office" (its name public, 0312345678) and the PBX's extensions.
            Assert.Equal(new[] { "Head office", "Alice", "Bob", "Carol", "Dave", "Eve" }, ca.ContactNames("Common"));
            Assert.True(ca.Exit(), "the CA did not end");
        }
    }
}
