extern alias CAProgram;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CAProgram::CA.Main;
using Xunit;

/// <summary>
/// CA's chat to a party whose CA is still logged in but whose chat no longer answers:
/// the engine resends a packet RetransmitionLimit (4) times RetransmitionTimer (6 s) apart, so the
/// failure comes after about 30 s. Its own process (tests/run): the wait is long for MiscTests.
/// </summary>
[Collection("CA")]
public class ChatFailureTests
{
    readonly ConferenceCa m_Ca;
    readonly Form m_Screen;

    public ChatFailureTests(ConferenceCa ca)
    {
        m_Ca = ca;
        m_Screen = (Form)ConferenceCa.Field(ca.Main, "myCA");
    }

    string Content(Form chat)
    {
        return m_Ca.Ui(() => (string)MiscTests.Member(chat, "ChatContent"));
    }

    [Fact]
    public void ChatToAPartyGoneWhileItsPhoneLinkStaysShowsTheFailure()
    {
        // CA's chat engine afresh on a free port (another CA on this machine may hold the configured one).
        m_Ca.Ui(() =>
        {
            MiscTests.Invoke(m_Screen, "DisposeChatController");
            CDataBuffer.iChatPort = MiscTests.FreeUdpPort();
            MiscTests.Invoke(m_Screen, "StartChatEngine");
        });
        // 102's CA is logged in and gave its chat address, but nothing answers there any more.
        using (new MiscTests.PeerLink(m_Ca.Pbx.Port, "102", MiscTests.FreeUdpPort()))
        {
            Thread.Sleep(500);
            m_Ca.Main.BeginInvoke(new Action(() => MiscTests.Invoke(m_Screen, "OpenChatSession", "102", false, CDataBuffer.OwnServerAscId)));
            Form chat = null;
            m_Ca.Wait(() => (chat = m_Ca.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "CCAChatFm" && f.Visible && f.Text.Contains("102")))) != null, 15, "no chat window");
            m_Ca.Ui(() => ((Control)MiscTests.Member(chat, "txtMessage")).Text = "anyone there?");
            m_Ca.Ui(() => MiscTests.Invoke(chat, "SendTypedMessage"));
            m_Ca.Wait(() => Content(chat).Contains("could not be delivered: anyone there?"), 40, "the failure was not shown");
            m_Ca.Answer(DialogResult.OK);   // "could not connect to the party"
            m_Ca.Ui(() => chat.Close());
        }
    }
}
