/*
 * Drives the phone-face example window with real pointer clicks sent through XTest to the X
 * server, and reads results from control properties, the LCD character grid and screen pixels.
 * ExampleWindow shows one form on its own STA thread for the whole class. Run queues each scenario
 * to that thread so controls are only touched there, then brings back any exception. Because every
 * test reuses the same form, scenarios first reset what they depend on, such as clearing the LCD
 * or reading the handset state. The helpers pump messages while they wait, so timers and blinking
 * keep running. AnswerDialogs answers modal dialogs from a timer, because the click that opens a
 * dialog does not return until the dialog closes.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ipptext;
using PhoneFace;
using software_ippt;
using Xunit;

namespace Tests.PhoneFace
{
    /// <summary>
    /// The phone-face controls (013) and the extension-type dialog (015) as the example joins them,
    /// driven by real pointer input (XTest) under Xvfb.
    /// All tests use one example window.
    /// </summary>
    public class PhoneFaceTests : IClassFixture<PhoneFaceTests.ExampleWindow>
    {
        readonly ExampleWindow mWindow;

        public PhoneFaceTests(ExampleWindow in_window)
        {
            mWindow = in_window;
        }

        static readonly Color LcdLit = Color.FromArgb(152, 251, 152);     // PaleGreen
        static readonly Color LcdDark = Color.FromArgb(143, 188, 143);    // DarkSeaGreen, backlight off
        static readonly Color LcdInk = Color.FromArgb(36, 57, 36);        // cursor block

        [Fact]
        public void DialKeysWriteTheDialledNumberOnTheLcd()
        {
            mWindow.Run(form =>
            {
                // Cancel clears the LCD text left by earlier tests.
                Pointer.Click(form.NavCancel);
                Pointer.Click(form.DialKeys[0]);
                Pointer.Click(form.DialKeys[1]);
                Pointer.Click(form.DialKeys[11]);
                // Keys 0, 1 and 11 write '1', '2' and '#', and the space after them shows nothing
                // else was written.
                Assert.Equal("12# ", LcdRow(form.Lcd, 0).Substring(0, 4));
            });
        }

        [Fact]
        public void PartialClearnessClearsTheCellsGiven()
        {
            mWindow.Run(form =>
            {
                Pointer.Click(form.NavCancel);
                for (int i = 0; i < 5; i++)
                    Pointer.Click(form.DialKeys[i]);
                // Clears two cells from column 1 of row 0, so "12345" becomes "1  45".
                Assert.True(form.Lcd.PartialClearness(1, 0, 2));
                Assert.Equal("1  45", LcdRow(form.Lcd, 0).Substring(0, 5));

                // "end" at column 20 of row 5 leaves only four cells to the row's end. Clearing
                // ten cells from there still succeeds and blanks the whole 24-column row.
                form.Lcd.SetString("end", 20, 5);
                Assert.True(form.Lcd.PartialClearness(20, 5, 10));
                Assert.Equal(new string(' ', 24), LcdRow(form.Lcd, 5));
            });
        }

        [Fact]
        public void LedKeyStartsAndStopsBlinking()
        {
            mWindow.Run(form =>
            {
                Pointer.Click(form.LedKey);
                Assert.True(form.LedKey.IsBlinking);
                // While blinking, the key alternates red and inactive, and the lamp turns green.
                Assert.True(PumpUntil(() => form.LedKey.LedColor == IBaseControl.ELedColors.LED_RED, 2000));
                Assert.True(PumpUntil(() => form.LedKey.LedColor == IBaseControl.ELedColors.LED_INACTIVE, 2000));
                Assert.True(PumpUntil(() => form.Lamp.LedColor == IBaseControl.ELedColors.LED_GREEN, 2000));

                Pointer.Click(form.LedKey);
                Assert.False(form.LedKey.IsBlinking);
                // After a second click stops the blinking, the key must stay inactive for 1.2 s.
                Assert.False(PumpUntil(() => form.LedKey.LedColor != IBaseControl.ELedColors.LED_INACTIVE, 1200));
            });
        }

        [Fact]
        public void NavigationKeysBlinkTheCursorAndClearTheLcd()
        {
            mWindow.Run(form =>
            {
                if (form.Handset.IsOnHook)
                    Pointer.Click(form.Handset);      // off hook: backlight on, so blinking shows
                Pointer.Click(form.NavCancel);
                Pointer.Click(form.DialKeys[4]);
                // Cells are 10 pixels wide. Key 4 writes "5" at column 0, so the cursor is in
                // column 1, and the point samples that cell's middle at x 15, y 7.
                Point cursor = new Point(1 * 10 + 5, 7);   // the cell after the "5"

                Pointer.Click(form.NavEnter);
                // The first Enter starts cursor blinking: the cell must turn ink-coloured and then
                // lit again.
                Assert.True(PumpUntil(() => Near(ScreenColor(form.Lcd, cursor), LcdInk), 1500));
                Assert.True(PumpUntil(() => Near(ScreenColor(form.Lcd, cursor), LcdLit), 1500));

                Pointer.Click(form.NavEnter);
                // The second Enter stops blinking, and the cell stays lit for 1.2 s.
                Assert.False(PumpUntil(() => !Near(ScreenColor(form.Lcd, cursor), LcdLit), 1200));

                Pointer.Click(form.NavCancel);
                Assert.Equal(new string(' ', 24), LcdRow(form.Lcd, 0));
            });
        }

        [Fact]
        public void HandsetGoesOffAndOnHookAndSwitchesTheBacklight()
        {
            mWindow.Run(form =>
            {
                // Each pass checks the backlight colour before and after toggling the handset. Two
                // passes end in the starting state, whichever state earlier tests left.
                Point cell = new Point(205, 75);
                for (int i = 0; i < 2; i++)
                {
                    bool onHook = form.Handset.IsOnHook;
                    Assert.True(Near(onHook ? LcdDark : LcdLit, ScreenColor(form.Lcd, cell)));
                    Pointer.Click(form.Handset);
                    Assert.Equal(!onHook, form.Handset.IsOnHook);
                    Assert.True(Near(onHook ? LcdLit : LcdDark, ScreenColor(form.Lcd, cell)));
                }
            });
        }

        [Fact]
        public void KeyLabelIsEditedAndDeleted()
        {
            mWindow.Run(form =>
            {
                string updated = null;
                form.KeyTag.LabelUpdated += (id, text) => updated = id + ":" + text;
                // The editable name is the label with a context menu inside the key tag's first
                // child control.
                Label name = form.KeyTag.Controls[0].Controls.OfType<Label>().Single(l => l.ContextMenu != null);

                // Double-click opens the input box; OK takes the new text.
                using (AnswerDialogs(f => f is InputBox, f => { ((InputBox)f).InputText = "Reception"; ((Button)f.AcceptButton).PerformClick(); }))
                    Pointer.Click(name, 2);
                Assert.Equal("0:Reception", updated);
                // Nine characters do not fit, so the label shows the first seven followed by
                // "...".
                Assert.Equal("Recepti...", name.Text);

                // Cancel keeps the label and ends the editing.
                bool? editing = null;
                form.KeyTag.LabelEditing += state => editing = state;
                using (AnswerDialogs(f => f is InputBox, f => ((Button)f.CancelButton).PerformClick()))
                    Pointer.Click(name, 2);
                // Cancelling reports the editing as ended and leaves the label text as it was.
                Assert.False(editing);
                Assert.Equal("Recepti...", name.Text);

                // Delete from the menu asks first; Yes clears the label.
                using (AnswerDialogs(f => f.GetType().Name.Contains("MessageBox"), f => f.DialogResult = DialogResult.Yes))
                    name.ContextMenu.MenuItems[1].PerformClick();
                // Deleting reports label 0 with empty text.
                Assert.Equal("0:", updated);
                Assert.Equal("", name.Text);
            });
        }

        [Fact]
        public void NavigationKeysMoveThePingLevel()
        {
            mWindow.Run(form =>
            {
                // Six Down presses are enough to reach LEVEL_0 from where earlier tests left the
                // level; each later press moves one level.
                for (int i = 0; i < 6; i++)
                    Pointer.Click(form.NavDown);
                Assert.Equal(PingLevel.ELevel.LEVEL_0, form.Ping.CurrentLevel);
                Pointer.Click(form.NavUp);
                Pointer.Click(form.NavUp);
                Assert.Equal(PingLevel.ELevel.LEVEL_2, form.Ping.CurrentLevel);
                Pointer.Click(form.NavDown);
                Assert.Equal(PingLevel.ELevel.LEVEL_1, form.Ping.CurrentLevel);
            });
        }

        [Fact]
        public void ExtensionTypeDialogReturnsTheTypeAndShowAgain()
        {
            mWindow.Run(form =>
            {
                // The dialog's own controls are clicked by name: the IP-extension option, the hide
                // box, then OK.
                using (AnswerDialogs(f => f is ExtTypeSelection, f =>
                {
                    Pointer.Click(f.Controls.Find("rdoIpExt", true)[0]);
                    Pointer.Click(f.Controls.Find("chkHide", true)[0]);
                    Pointer.Click(f.Controls.Find("btnOk", true)[0]);
                }))
                    Pointer.Click(form.ExtTypeButton);
                // The form's title reports the type returned, NSPTYPE_TDA, and show-again False
                // because the hide box was checked.
                Assert.Equal("Phone face - extension type " + define.NSPTYPE_TDA + ", show again False", form.Text);
            });
        }

        [Fact]
        public void LanguageFileLabelsTheDialog()
        {
            // Runs on the window's thread like every other scenario.
            mWindow.Run(form => LabelTheDialog());
        }

        static void LabelTheDialog()
        {
            string file = Path.GetTempFileName();
            try
            {
                // Only keys in the [main_gui] section label the dialog. K2 is under [other], so
                // the Cancel button's text stays empty.
                File.WriteAllLines(file, new[] { "[main_gui]", "P6=Type of extension", "K1=Accept", "[other]", "K2=x" });
                CLangController lang = new CLangController();
                Assert.True(lang.Initialize(file));
                // Initialize reports false for a file that does not exist.
                Assert.False(lang.Initialize(file + ".missing"));
                using (ExtTypeSelection dialog = new ExtTypeSelection())
                {
                    dialog.InitializeLanguageSet(lang);
                    Assert.Equal("Type of extension", dialog.Text);
                    Assert.Equal("Accept", ((Button)dialog.AcceptButton).Text);
                    Assert.Equal("", ((Button)dialog.CancelButton).Text);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        // The example, shown on its own UI thread; Run hands a scenario to that thread.
        public class ExampleWindow : IDisposable
        {
            /// <summary>
            /// Holds the scenarios queued by Run; CompleteAdding in Dispose ends the UI loop.
            /// </summary>
            readonly BlockingCollection<Action> mWork = new BlockingCollection<Action>();
            PhoneFaceForm form;

            public ExampleWindow()
            {
                Thread ui = new Thread(() =>
                {
                    form = new PhoneFaceForm();
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = new Point(0, 0);
                    form.Show();
                    // Pumps for a second so the form is on screen before the first scenario clicks
                    // it.
                    Pump(1000);
                    Action work;
                    while (!mWork.IsCompleted)
                    {
                        // The 20 ms take timeout, followed by DoEvents, keeps the form painting
                        // and its timers running between scenarios.
                        if (mWork.TryTake(out work, 20))
                            work();
                        Application.DoEvents();
                    }
                    form.Close();
                });
                // A background STA thread lets Windows Forms run on it without keeping the test
                // process alive.
                ui.IsBackground = true;
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
            }

            public void Run(Action<PhoneFaceForm> scenario)
            {
                Exception error = null;
                ManualResetEventSlim done = new ManualResetEventSlim();
                // The scenario's exception is caught on the UI thread and stored. After done is
                // set, Run rethrows it on the test thread wrapped in a new exception; a scenario
                // running past 60 s fails the test.
                mWork.Add(() =>
                {
                    try { scenario(form); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                Assert.True(done.Wait(60000), "the scenario did not finish");
                if (error != null)
                    throw new Exception(error.Message, error);
            }

            public void Dispose()
            {
                mWork.CompleteAdding();
            }
        }

        // Answers the modal dialogs that match while the using block runs.
        static IDisposable AnswerDialogs(Func<Form, bool> match, Action<Form> answer)
        {
            // A Windows Forms timer ticks on the UI thread's message loop, and a modal dialog's
            // loop pumps it too, so it can find and answer the dialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // The first visible open form that matches is answered.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (dialog != null)
                {
                    // The timer stops before answering, so each call answers one dialog.
                    timer.Stop();
                    answer(dialog);
                }
            };
            timer.Start();
            // Disposing the returned timer at the end of the using block stops it if no dialog
            // appeared.
            return timer;
        }

        static string LcdRow(LcdMatrix lcd, int row)
        {
            // Reads the row's 24 characters straight from the grid, indexed by column then row.
            char[] text = new char[24];
            for (int x = 0; x < 24; x++)
                text[x] = lcd.mMatrixGrid[x, row];
            return new string(text);
        }

        // Near enough: the backlight-off colour comes out a few steps off DarkSeaGreen.
        static bool Near(Color a, Color b)
        {
            // Each channel may differ by up to 11.
            return Math.Abs(a.R - b.R) < 12 && Math.Abs(a.G - b.G) < 12 && Math.Abs(a.B - b.B) < 12;
        }

        static Color ScreenColor(Control control, Point at)
        {
            // Copies one screen pixel into a 1×1 bitmap; the result is rebuilt from R, G and B
            // with full alpha.
            Point p = control.PointToScreen(at);
            using (Bitmap shot = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(shot))
                    g.CopyFromScreen(p.X, p.Y, 0, 0, new Size(1, 1));
                Color c = shot.GetPixel(0, 0);
                return Color.FromArgb(c.R, c.G, c.B);
            }
        }

        static void Pump(int ms)
        {
            // Waits the full time while still pumping messages.
            PumpUntil(() => false, ms);
        }

        /// <summary>
        /// Checks the condition after each DoEvents and returns true on the first success, or false
        /// once ms milliseconds have passed; it sleeps 10 ms between checks.
        /// </summary>
        static bool PumpUntil(Func<bool> done, int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (done())
                    return true;
                Thread.Sleep(10);
            }
            return false;
        }

        // Real pointer input to the X server the program draws on.
        static class Pointer
        {
            [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
            [DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
            [DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);
            [DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, ulong delay);
            /// <summary>
            /// A null display name makes X11 open the display named by the DISPLAY environment
            /// variable.
            /// </summary>
            static readonly IntPtr Display = XOpenDisplay(IntPtr.Zero);
            static int sNudge;

            // Clicks near the middle, one pixel off the last click's spot, so two keys clicked in
            // a row are not taken for a double click.
            public static void Click(Control control, int times = 1)
            {
                // sNudge++ % 2 alternates the x offset between 0 and 1.
                Point p = control.PointToScreen(new Point(control.Width / 2 + sNudge++ % 2, control.Height / 2));
                // Screen -1 lets XTest move the pointer on the current screen. The pause after the
                // move lets the form handle it before the button goes down.
                XTestFakeMotionEvent(Display, -1, p.X, p.Y, 0);
                XFlush(Display);
                Pump(100);
                for (int i = 0; i < times; i++)
                {
                    // Button 1 is pressed and released times times, so times 2 gives a double
                    // click; the final pause lets the click's handlers run.
                    XTestFakeButtonEvent(Display, 1, true, 0);
                    XFlush(Display);
                    Pump(30);
                    XTestFakeButtonEvent(Display, 1, false, 0);
                    XFlush(Display);
                    Pump(30);
                }
                Pump(150);
            }
        }
    }
}
