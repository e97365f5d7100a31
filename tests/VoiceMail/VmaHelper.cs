using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VMA;
using Wrapper;

/// <summary>
/// Runs VMA's forms against the voice-mail stand-in: a fresh copy of its mailbox file for each
/// test, the settings files of VM Assistant, and a UI thread of its own whose timer answers the
/// dialogs the program opens.
/// </summary>
static class Vma
{
    public static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(Vma).Assembly.CodeBase).LocalPath);
    public static readonly string Settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lorvolin", "VM Assistant");
    public static string Mailboxes;
    /// <summary>Mailbox 101 (password 1234, manager password 9999, extension 201, may call back) with a
    /// received, a read, a transferred (with comment), a broadcast and a receipt message.</summary>
    const string Seed = "server 127.0.0.1 20000\n" +
        "mailbox 101 1234 9999 201 1 Alice Brown\nmailbox 102 2345 9999 202 0 Bob Green\n" +
        "message 101 0 1 250301093000 600000 0 0 - 0312345678 Dan Black\n" +
        "message 101 0 2 250302101500 1500 0 1 102 - -\n" +
        "message 101 1 3 250303111000 8000 3000 0 102 0398765432 Eve Grey\n" +
        "message 101 2 4 250304120000 6000 0 0 102 - Carol White\n" +
        "message 101 3 5 250305130000 0 0 0 102 - -\n";
    /// <summary>Texts of the message dialogs shown, in order.</summary>
    public static List<string> Shown = new List<string>();
    static CWrapperClass.SetNotificationDelegate m_dNotify;
    static bool m_bStarted;

    /// <summary>Fresh mailbox file and settings (VMClient.ini for mailbox 101 at 127.0.0.1, its password in
    /// VMA.dat when auto), then the program's start-up: settings, language, wrapper and notifications.</summary>
    public static void Reset(bool auto = true, string timer = "6")
    {
        Mailboxes = Path.Combine(Path.GetTempPath(), "vma-mbx-" + Guid.NewGuid() + ".txt");
        File.WriteAllText(Mailboxes, Seed);
        Environment.SetEnvironmentVariable("VMAPI_MAILBOXES", Mailboxes);
        Directory.CreateDirectory(Settings);
        File.WriteAllText(Path.Combine(Settings, "VMClient.ini"), "[Initial]\nAUTO=" + (auto ? 1 : 0) + ";\nIP=127.0.0.1;\nMBX=101;\nTIMER=" + timer + ";\nREVERSAL=0,0,0,0,0,0,0;\n\n[SaveFile]\nSAVEPATH=;\n");
        File.WriteAllBytes(Path.Combine(Settings, "VMA.dat"), new byte[] { 1, 2, 3, 4 });
        CCommon.GetInstance.InitializeSetting("127.0.0.1", "101");
        CVMA.m_bExit = false;
        COption.m_bIdleTimeOut = false;
        CNotify.m_bConnected = false;
        CErrorHandler.m_MsgDlg = null;
        Shown.Clear();
        if (!m_bStarted)
        {
            object language = typeof(VMA.LanguageController).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Set(language, "mDirecory", Path.Combine(Bin, "Data"));
            VMA.LanguageController.Load("English-US");
            CWrapperClass.initialize(0);
            API_errInfo err = new API_errInfo();
            CWrapperClass.VMAPI_Start(ref err);
            m_dNotify = new CNotify().Notify;
            CWrapperClass.VMAPI_SetNotificationMsg(m_dNotify);
            m_bStarted = true;
        }
    }

    /// <summary>The automatic login of CProgram, then the main window.</summary>
    public static CVMA Open()
    {
        CLogin login = new CLogin();
        bool bCapacity = false;
        if (login.Login(ref bCapacity) != 0)
            throw new Exception("login failed: " + string.Join(" | ", Shown));
        login.Close();
        CVMA vma = new CVMA();
        vma.Show();
        Pump(() => vma.CurrentStatus != VMA.CDefine.msgStatus.DISABLED, 3000);
        return vma;
    }

    /// <summary>Runs the body on a new UI thread; meanwhile each open dialog goes to the first handler that
    /// takes it (returns what to do with it, done after the timer's tick), which is then used up. Message
    /// dialogs nobody takes are answered OK.</summary>
    public static void Run(Action body, params Func<Form, Action>[] handlers)
    {
        Exception failure = null;
        Thread thread = new Thread(() =>
        {
            List<Func<Form, Action>> pending = handlers.ToList();
            HashSet<Form> seen = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Visible || !seen.Add(form)) continue;
                    if (form.GetType() == typeof(CMsgDlg)) Shown.Add(MessageOf(form));
                    Action action = null;
                    Func<Form, Action> handler = pending.FirstOrDefault(h => (action = h(form)) != null);
                    if (handler != null) pending.Remove(handler);
                    else if (form.GetType() == typeof(CMsgDlg)) action = () => form.DialogResult = DialogResult.OK;
                    else seen.Remove(form);
                    if (action != null) form.BeginInvoke(action);
                }
            };
            timer.Start();
            try { body(); }
            catch (Exception e) { failure = e; }
            finally
            {
                timer.Stop();
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
            }
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        if (!thread.Join(60000)) throw new TimeoutException("UI thread still running");
        if (failure != null) throw new Exception(failure.Message, failure);
    }

    /// <summary>A handler for the message dialog showing the message of code: it answers with result.</summary>
    public static Func<Form, Action> Reply(string code, DialogResult result)
    {
        return form => (form is CMsgDlg && MessageOf(form) == Message(code)) ? () => form.DialogResult = result : (Action)null;
    }

    /// <summary>The text a message dialog shows for code.</summary>
    public static string Message(string code)
    {
        return CLanguageHelper.GetMessage(code).Replace("\\n", Environment.NewLine);
    }

    /// <summary>The open form of type T, looked up from any thread.</summary>
    public static T Find<T>() where T : Form
    {
        try { return Application.OpenForms.OfType<T>().FirstOrDefault(); }
        catch (InvalidOperationException) { return null; }
    }

    public static string MessageOf(Form dialog)
    {
        return Get<Label>(dialog, "lblMessage").Text;
    }

    /// <summary>Pumps the UI thread's messages until the condition holds or the time is up.</summary>
    public static bool Pump(Func<bool> condition, int milliseconds)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        while (!condition())
        {
            if (DateTime.Now > end) return false;
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return true;
    }

    /// <summary>Lines of the stand-in's mailbox file that start with the words given.</summary>
    public static string[] Lines(string start)
    {
        return File.ReadAllLines(Mailboxes).Where(l => l.StartsWith(start)).ToArray();
    }

    public static T Get<T>(object target, string field)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (f != null) return (T)f.GetValue(target);
        }
        throw new MissingFieldException(field);
    }

    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    public static object Call(object target, string method, params object[] args)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null)
                ?? t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (m != null) return m.Invoke(target, args);
        }
        throw new MissingMethodException(method);
    }

    /// <summary>Makes the row of message number no the current one, as a click on it does.</summary>
    public static CDataGridViewRow Select(CVMA vma, int no)
    {
        CDataGridView grid = Get<CDataGridView>(vma, "dgvMsgList");
        CDataGridViewRow row = grid.Rows.Cast<CDataGridViewRow>().First(r => !r.IsChild && r.MsgID.wNo == no);
        grid.ClearSelection();
        grid.CurrentCell = row.Cells[VMA.CDefine.COL_CALLERNAME];
        row.Selected = true;
        return row;
    }
}
