using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Components.CDialog;
using Components.CForm;
using Xunit;

/// <summary>
/// Runs Windows Forms work on the test thread and fails on any exception that the message loop
/// swallowed. GUI tests share one collection so that they never run side by side.
/// </summary>
static class Gui
{
    static readonly List<Exception> errors = new List<Exception>();

    static Gui()
    {
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
        Application.ThreadException += (s, e) => { lock (errors) errors.Add(e.Exception); };
    }

    /// <summary>Pumps messages for a while, then rethrows what the loop caught.</summary>
    public static void Pump(int ms = 200)
    {
        var end = DateTime.Now.AddMilliseconds(ms);
        while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        lock (errors)
        {
            if (errors.Count > 0) { var e = errors[0]; errors.Clear(); throw new Exception("in message loop", e); }
        }
    }

    /// <summary>Once a form of type T is open, runs the action on it (within its modal loop).</summary>
    public static void WhenShown<T>(Action<T> action) where T : Form
    {
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        var stop = DateTime.Now.AddSeconds(10);
        timer.Tick += (s, e) =>
        {
            var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (form == null && DateTime.Now < stop) return;
            timer.Stop();
            timer.Dispose();
            if (form != null) action(form); else Application.OpenForms.OfType<T>().ToList().ForEach(f => f.Close());
        };
        timer.Start();
    }

    public static void Click(Control parent, string name)
    {
        ((Button)parent.Controls.Find(name, true).Single()).PerformClick();
    }
}

[CollectionDefinition("GUI", DisableParallelization = true)]
public class GuiCollection { }

[Collection("GUI")]
public class ComponentsDialogTests
{
    [Fact]
    public void MessageBoxReturnsTheButtonPressed()
    {
        Gui.WhenShown<CMessageBox>(box => Gui.Click(box, "btnTwo"));
        var result = CMessageBox.GetInstances().showMsg("Delete?", CMessageBox.buttontype.YesNo, "Title", CMessageBox.iconType.Question);
        Assert.Equal(DialogResult.No, result);

        Gui.WhenShown<CMessageBox>(box => Gui.Click(box, "btnOne"));
        Assert.Equal(DialogResult.OK, CMessageBox.GetInstances().showMsg("Saved"));
        Gui.Pump(50);
    }
}
