/*
 * Tests the custom Windows Forms components, the language controller and the CSV and XML contact
 * readers and writers. The static Gui helper runs the message loop on the test thread. Host docks
 * a control on a form and paints it. Pump calls DoEvents for a set time and rethrows the first
 * exception the loop caught. WhenShown polls for the next visible form of a type and runs an
 * action on it inside that form's own loop, so it must be registered before the call that opens a
 * modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Components;
using Components.CContactList;
using Components.CCustomButton;
using Components.CCustomCheckBox;
using Components.CCustomGroupBox;
using Components.CCustomTabControl;
using Components.CCustomTextBox;
using Components.CDataGridView;
using Components.CDialog;
using Components.CForm;
using Components.CImageComboBox;
using Components.CIPTextBox;
using Components.CNumericUpDownBox;
using Components.CPanelLine;
using Components.CPasswordTextBox;
using Components.CSVParser;
using Components.CToolStrip;
using Components.XMLParser;
using LanguageController;
using Xunit;

/// <summary>
/// Runs Windows Forms work on the test thread and fails on any exception that the message loop
/// swallowed. GUI tests share one collection so that they never run side by side.
/// </summary>
static class Gui
{
    /// <summary>
    /// Shared by every test; the ThreadException handler adds to it and only Pump empties it, both
    /// under the same lock.
    /// </summary>
    static readonly List<Exception> errors = new List<Exception>();

    static Gui()
    {
        // CatchException sends exceptions thrown by event handlers during DoEvents to
        // Application.ThreadException instead of a crash dialog, so they land in errors; the
        // static constructor sets this before Gui shows any form.
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
        Application.ThreadException += (s, e) => { lock (errors) errors.Add(e.Exception); };
    }

    /// <summary>
    /// Pumps messages for a while, then rethrows what the loop caught. A message loop that never
    /// empties (a control repainting itself forever) is aborted after 20 s.
    /// </summary>
    public static void Pump(int ms = 200)
    {
        // Pump(200) with the 10 ms sleep below gives roughly twenty DoEvents passes.
        var end = DateTime.Now.AddMilliseconds(ms);
        var ui = Thread.CurrentThread;
        // The timer fires on a pool thread after 20000 ms and aborts the test thread; disposing it
        // when the loop ends in time cancels it.
        using (new System.Threading.Timer(_ => ui.Abort(), null, 20000, Timeout.Infinite))
        {
            // ResetAbort cancels the abort so the test thread survives and reports a
            // TimeoutException instead.
            try { while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); } }
            catch (ThreadAbortException) { Thread.ResetAbort(); throw new TimeoutException("message loop never emptied"); }
        }
        lock (errors)
        {
            // Only the first caught exception is rethrown, as the inner exception; Clear drops the
            // rest so the next Pump starts empty.
            if (errors.Count > 0) { var e = errors[0]; errors.Clear(); throw new Exception("in message loop", e); }
        }
    }

    /// <summary>Once a form of type T is open, runs the action on it (within its modal loop).</summary>
    public static void WhenShown<T>(Action<T> action) where T : Form
    {
        // A Forms timer ticks on the UI thread inside whatever message loop is running, including
        // a ShowDialog loop, so the action can act on a dialog the caller is blocked on.
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        var stop = DateTime.Now.AddSeconds(10);
        timer.Tick += (s, e) =>
        {
            var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            // Keeps polling every 100 ms until a visible form appears or the 10 s deadline passes.
            if (form == null && DateTime.Now < stop) return;
            timer.Stop();
            timer.Dispose();
            // After the deadline with no visible form, any hidden forms of that type are closed so
            // a blocked caller can return.
            if (form != null) action(form); else Application.OpenForms.OfType<T>().ToList().ForEach(f => f.Close());
        };
        timer.Start();
    }

    /// <summary>Shows the control on a form, pumps its messages and paints it into a bitmap.</summary>
    public static Form Host(Control control, int width = 300, int height = 200)
    {
        var form = new Form { ClientSize = new Size(width, height), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
        control.Dock = DockStyle.Fill;
        form.Controls.Add(control);
        form.Show();
        Pump(100);
        control.Refresh();
        // DrawToBitmap makes the control paint off-screen at least once; the bitmap is thrown
        // away, and errors raised in the loop surface in the following Pump.
        using (var bmp = new Bitmap(width, height)) control.DrawToBitmap(bmp, new Rectangle(0, 0, width, height));
        Pump(100);
        return form;
    }

    /// <summary>
    /// Find searches all children; Single throws if the name is missing or repeated, and the cast
    /// requires a Button.
    /// </summary>
    public static void Click(Control parent, string name)
    {
        ((Button)parent.Controls.Find(name, true).Single()).PerformClick();
    }
}

/// <summary>
/// xunit runs collections in parallel by default; every test marked GUI runs one at a time.
/// </summary>
[CollectionDefinition("GUI", DisableParallelization = true)]
public class GuiCollection { }

[Collection("GUI")]
public class ComponentsDialogTests
{
    [Fact]
    public void MessageBoxReturnsTheButtonPressed()
    {
        // Registered before showMsg, which blocks in its modal loop until the timer clicks btnTwo;
        // for YesNo that button is expected to give No.
        Gui.WhenShown<CMessageBox>(box => Gui.Click(box, "btnTwo"));
        var result = CMessageBox.GetInstances().showMsg("Delete?", CMessageBox.buttontype.YesNo, "Title", CMessageBox.iconType.Question);
        Assert.Equal(DialogResult.No, result);

        Gui.WhenShown<CMessageBox>(box => Gui.Click(box, "btnOne"));
        // A box shown with only a message is expected to answer OK through btnOne.
        Assert.Equal(DialogResult.OK, CMessageBox.GetInstances().showMsg("Saved"));
        // Lets the closed box finish its pending messages before the next test.
        Gui.Pump(50);
    }

    [Fact]
    public void MessageBoxEscapeAnswersItsLastButton()
    {
        // Escape is the user's No to a question, its key handed to the box as the message loop
        // does; a box still open after 10 s is closed unanswered.
        Gui.WhenShown<CMessageBox>(box =>
        {
            // 0x100 is WM_KEYDOWN; PreProcessMessage sends it down the same key-handling path the
            // message loop uses, starting from the focused control.
            Message key = Message.Create(box.Handle, 0x100, (IntPtr)Keys.Escape, IntPtr.Zero);
            (box.ActiveControl ?? box).PreProcessMessage(ref key);
        });
        var guard = new System.Windows.Forms.Timer { Interval = 10000 };
        // If the box is still open, setting DialogResult to Abort ends its modal loop, so the
        // assert fails instead of the test hanging.
        guard.Tick += (s, e) => { guard.Stop(); Application.OpenForms.OfType<CMessageBox>().ToList().ForEach(f => f.DialogResult = DialogResult.Abort); };
        guard.Start();
        Assert.Equal(DialogResult.No, CMessageBox.GetInstances().showMsg("Delete?", CMessageBox.buttontype.YesNo, "Title", CMessageBox.iconType.Question));
        guard.Dispose();
        Gui.Pump(50);
    }

    [Fact]
    public void PleaseWaitClosesQuietlyAfterItsCallerClosedIt()
    {
        // After Close the shown form is disposed; CloseInstances must then finish without error,
        // and anything raised in the loop surfaces in the following Pump.
        var wait = CPleaseWait.GetInstances();
        wait.Show();
        Gui.Pump(100);
        wait.Close();
        Assert.True(wait.IsDisposed);
        CPleaseWait.CloseInstances();
        Gui.Pump(50);
    }
}

[Collection("GUI")]
public class ComponentsControlTests
{
    [Fact]
    public void PublicControlsUsedByTheProgramBuildAndPaint()
    {
        // Each control is hosted and painted in turn; disposing the returned form disposes the
        // hosted control with it.
        Control[] controls =
        {
            new CustomButton { Text = "OK" }, new CTextBox(), new CPasswordTextBox(), new CIPTextBox(), new CGroupBox(),
            new CustomPanelLine(), new CCheckBox { Text = "Allow", Checked = true }, new CDividerCombox { Items = { "a", "b" } },
            new CCustomDataGridView(), new CCAContactList(), new CustomToolStrip(), new CTabControl { TabPages = { "x" } },
        };
        foreach (var control in controls)
            Gui.Host(control).Dispose();

        // Each form is expected to join FormCollector.lstCABaseForm when shown and to leave it
        // when disposed.
        foreach (var form in new Form[] { new CPanelForm(), new CPleaseWait(), new CABaseForm { CShowHideTitleBar = true, CTitleText = "T" } })
        {
            form.Show();
            Gui.Pump(100);
            Assert.Contains(form, FormCollector.lstCABaseForm);
            form.Dispose();
            Assert.DoesNotContain(form, FormCollector.lstCABaseForm);
        }
    }

    [Fact]
    public void GroupComboSplitsItsSectionsAndRefusesADisabledItem()
    {
        var combo = new CDividerCombox();
        using (Gui.Host(combo, 200, 25))
        {
            // DrawLine is called with item counts 1, 3 and 5 of the list All, Dept A, Dept B,
            // Business, Private, Customize, and the last item, Customize, is disabled.
            combo.ResetDrawLine();
            combo.Items.Add("All");
            combo.DrawLine(1);
            combo.Items.AddRange(new object[] { "Dept A", "Dept B" });
            combo.DrawLine(combo.Items.Count);
            combo.Items.AddRange(new object[] { "Business", "Private" });
            combo.DrawLine(combo.Items.Count);
            combo.Items.Add("Customize");
            combo.DisabledItems(combo.Items.Count - 1);
            Assert.Equal(3, combo.LastLineIndex);

            // Index 4 is Private, which becomes the committed item.
            combo.SelectedIndex = 4;
            Assert.Equal(4, combo.CommitedIndex);
            Assert.Equal("Private", combo.CommitedText);
            // Index 5 is the disabled Customize, so the selection falls back to 4 and the
            // committed index stays unchanged.
            combo.SelectedIndex = 5;
            Assert.Equal(4, combo.SelectedIndex);
            Assert.Equal(4, combo.CommitedIndex);
        }
    }

    [Fact]
    public void IpBoxRefusesAnOutOfRangeFieldWithItsWarning()
    {
        var ip = new CIPTextBox();
        using (Gui.Host(ip))
        {
            ip.Text = "10.1.2.3";
            // Setting the field text directly skips key filtering; the check afterwards must warn,
            // return false and clamp the first field to 223.
            ip.Controls.Find("txtField1", true).Single().Text = "300";
            string warning = null;
            // Registered before the check, which opens the warning box modally; the handler reads
            // its text and then closes it.
            Gui.WhenShown<CMessageBox>(box => { warning = box.Controls.Find("lblMessage", true).Single().Text; Gui.Click(box, "btnOne"); });
            Assert.False(ip.CheckValidIPTextBoxValue());
            Assert.Equal("Please specify a value between 1 and 223", warning);
            Assert.Equal("223.1.2.3", ip.Text);
        }
    }

    [Fact]
    public void IpBoxClampsAFirstFieldLeftHoldingLetters()
    {
        var ip = new CIPTextBox();
        using (Gui.Host(ip))
        {
            ip.Text = "10.1.2.3";
            Control field1 = ip.Controls.Find("txtField1", true).Single();
            field1.Focus();
            // Letters left in the first field are accepted as typed; moving focus to the second
            // field triggers the warning and the clamp to 223.
            field1.Text = "ab";
            Assert.Equal("ab.1.2.3", ip.Text);
            string warning = null;
            Gui.WhenShown<CMessageBox>(box => { warning = box.Controls.Find("lblMessage", true).Single().Text; Gui.Click(box, "btnOne"); });
            ip.Controls.Find("txtField2", true).Single().Focus();
            // Gives the focus change and the modal box time to run.
            Gui.Pump(100);
            Assert.Equal("Please specify a value between 1 and 223", warning);
            Assert.Equal("223.1.2.3", ip.Text);
        }
    }

    [Fact]
    public void NumberBoxTakesATwoDigitNumber()
    {
        var box = new CNumericUpDown { Maximum = 59 };
        using (Gui.Host(box, 100, 25))
        {
            // Two assignments mimic typing one digit at a time; with Maximum 59 the result must
            // stay 12.
            box.Text = "1";
            box.Text = "12";
            Gui.Pump(50);
            Assert.Equal("12", box.Text);
        }
    }

    [Fact]
    public void TextBoxTakesBackItsColourWhenMadeEditableAgain()
    {
        var box = new CTextBox { CBackColor = Color.FromArgb(60, 60, 60) };
        using (Gui.Host(box, 200, 25))
        {
            // While read-only the background is expected to be CDisableBorderColor, and after that
            // the CBackColor of (60, 60, 60) must come back.
            box.ReadOnly = true;
            box.Refresh();
            Gui.Pump(100);
            Assert.Equal(box.CDisableBorderColor, box.BackColor);
            box.ReadOnly = false;
            box.Refresh();
            Gui.Pump(100);
            Assert.Equal(Color.FromArgb(60, 60, 60), box.BackColor);
        }
    }

    [Fact]
    public void ImageComboLightsItsButtonUnderThePointerTillThePointerLeaves()
    {
        var combo = new ImageCombo { Items = { "one" } };
        using (Gui.Host(combo, 150, 24))
        {
            // Width - 9 puts the pointer over the drop-down button at the right edge; the Pump
            // then delivers the mouse messages.
            Cursor.Position = combo.PointToScreen(new Point(combo.Width - 9, combo.Height / 2));
            Gui.Pump(200);
            Assert.True(combo.GetHover);
            Assert.True(combo.GetMoveMouse);
            // (400, 300) lies outside the 150 × 24 control, so the hover flags must clear.
            Cursor.Position = combo.PointToScreen(new Point(400, 300));
            Gui.Pump(200);
            Assert.False(combo.GetHover);
            Assert.False(combo.GetMoveMouse);
        }
    }

    [Fact]
    public void DropDownButtonShortensItsCaptionAnewWhenResized()
    {
        // The caption is set while the form is 60 wide, then the form widens to 300; the repaint
        // must match, pixel for pixel, a caption set again at 300.
        var button = new CDropDownButton { AutoEllipsis = true };
        using (var form = Gui.Host(button, 60, 30))
        {
            button.Text = "A rather long caption";
            form.ClientSize = new Size(300, 30);
            Gui.Pump(100);
            Func<Bitmap> paint = () => { var bmp = new Bitmap(300, 30); button.DrawToBitmap(bmp, new Rectangle(0, 0, 300, 30)); return bmp; };
            using (Bitmap resized = paint())
            {
                // Reassigning the same text gives the reference painting at the new width.
                button.Text = button.Text;
                using (Bitmap set = paint())
                    Assert.True(Enumerable.Range(0, 300 * 30).All(i => resized.GetPixel(i % 300, i / 300) == set.GetPixel(i % 300, i / 300)), "caption differs from one set at this size");
            }
        }
    }

    [Fact]
    public void TabStripAddsSelectsAndRestoresTabsAndRaisesItsEvents()
    {
        var tabs = new CCustomTabControl();
        tabs.AddTab("Own", 1, TabCategorize.OwnPBX, true);
        tabs.AddTab("My list", 2, TabCategorize.MyList, true);
        tabs.AddTab("Network", 3, TabCategorize.NetworkPBX, true);
        int clicks = 0, special = 0;
        tabs.Tab_Clicked += (s, e) => clicks++;
        tabs.SpecialFunctionButton_Clicked += (s, e) => special++;
        using (Gui.Host(tabs, 400, 30))
        {
            tabs.UpdateControls();
            Gui.Pump(300);
            Assert.Equal(3, tabs.TabControl.Count);

            // Selecting index 1 makes MyList active and remembers OwnPBX as the previous tab.
            tabs.SelectedIndex = 1;
            Assert.Equal(TabCategorize.MyList, tabs.ActiveTab.TabType);
            Assert.Equal(TabCategorize.OwnPBX, tabs.PreviousTab.TabType);

            tabs.RestorePreviousSelection(tabs.PreviousTab);
            Assert.Equal(TabCategorize.OwnPBX, tabs.ActiveTab.TabType);
            // Restoring with 3 and NetworkPBX must succeed and select index 2.
            Assert.True(tabs.RestorePreviousSelection(3, TabCategorize.NetworkPBX));
            Assert.Equal(2, tabs.SelectedIndex);
            // Three selection changes happen above, so at least three Tab_Clicked events are
            // expected.
            Assert.True(clicks >= 3);

            tabs.SpecialFunctionButton.PerformClick();
            Assert.Equal(1, special);
            Gui.Pump(300);
        }
    }

    [Fact]
    public void ContactGridSwitchesToIconViewAndReportsTheSelection()
    {
        var table = new DataTable();
        table.Columns.Add("Contact");
        table.Columns.Add("PhoneOffice");
        // Phone numbers come from name length: Anna 104, Ben 103, Cleo 104.
        foreach (var name in new[] { "Anna", "Ben", "Cleo" }) table.Rows.Add(name, "10" + name.Length);
        var list = new CCAContactList();
        using (Gui.Host(list, 400, 300))
        {
            list.DataSource = table;
            Gui.Pump(100);
            int viewChanged = 0, images = 0;
            DataGridViewRow reported = null;
            list.ContactListViewChanged += (s, e) => viewChanged++;
            list.GetIconViewImage += (type, row) => { images++; return new Bitmap(16, 16); };
            list.ContactSelectionChanged += (s, e) => reported = e.Value1;

            list.ContactView = CCAContactList.View.Icon;
            Gui.Pump(200);
            Assert.Equal(1, viewChanged);
            // Two image requests per row are expected, six for the three rows.
            Assert.Equal(6, images);
            var tiles = list.Controls.OfType<ListView>().Single();
            Assert.True(tiles.Visible);
            Assert.Equal(new[] { "Anna", "Ben", "Cleo" }, tiles.Items.Cast<ListViewItem>().Select(i => i.Text));

            // Selecting the second tile must select grid row 1 and report it through
            // ContactSelectionChanged.
            tiles.Items[1].Selected = true;
            Gui.Pump(100);
            Assert.Equal(1, reported.Index);
            Assert.True(list.Rows[1].Selected);
            Assert.Equal(1, list.CurrentSelectedRow.Index);
            var tile = tiles.Items[1].Bounds;
            // The tile's centre point must map back to row index 1.
            Assert.Equal(1, list.GetRowColIndex(tile.X + tile.Width / 2, tile.Y + tile.Height / 2, CCAContactList.RowColIndex.RowIndex));
        }
    }
}

[Collection("GUI")]
public class ComponentsLanguageTests
{
    [Fact]
    public void LanguageFileTranslatesAndMissingTextsStayEnglish()
    {
        // A fresh directory per run; ES.lang has one item without a category and one in Chat.
        string dir = Path.Combine(Path.GetTempPath(), "language-" + Guid.NewGuid());
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "ES.lang"),
            "<Language><Item><Text>Aceptar</Text><English>OK</English></Item>" +
            "<Item Category=\"Chat\"><Text>Hola</Text><English>Hello</English></Item></Language>");
        var language = LanguageControllerMain.GetInstance;
        language.SetLanguageFolderPath(dir);
        try
        {
            language.InitPreLanguage(language.ConvertSelectedLanguage(LanguageDataManager.AvailableLanguage.ES));
            Assert.Equal("Aceptar", language.GetText("OK"));
            // Hello is translated only in its Chat category; without a category it stays English,
            // as does Cancel, which the file lacks.
            Assert.Equal("Hola", language.GetText("Hello", LanguageDataManager.AvailableCategory.Chat));
            Assert.Equal("Hello", language.GetText("Hello"));
            Assert.Equal("Cancel", language.GetText("Cancel"));
            var rows = language.GetPreTranslatedText(dir, "ES");
            // Each row holds the translated text first and the English text second.
            Assert.Equal(new[] { "Aceptar", "OK" }, new[] { rows[0][0], rows[0][1] });
        }
        finally
        {
            // The controller is one shared instance, so the language is reset to English even when
            // an assert fails.
            language.InitPreLanguage("");
        }
        Assert.Equal("OK", language.GetText("OK"));
    }
}

public class ComponentsFileTests
{
    [Fact]
    public void CsvAndXmlContactExportAndImportRoundTripATable()
    {
        var table = new DataTable("Contact");
        table.Columns.Add("Name");
        table.Columns.Add("Phone");
        // The comma and quotes test CSV quoting, Müller tests non-ASCII text and the empty phone
        // tests an empty field.
        table.Rows.Add("Smith, \"Jo\"", "+44 20");
        table.Rows.Add("Müller", "");
        string dir = Path.Combine(Path.GetTempPath(), "contacts-" + Guid.NewGuid());
        Directory.CreateDirectory(dir);

        Assert.True(CSVWriter.WriteToCSV(Path.Combine(dir, "c.csv"), table, true));
        DataTable csv = new CSVReader().ReadParser(Path.Combine(dir, "c.csv"));
        Assert.True(XMLWriter.WriteToXML(Path.Combine(dir, "c.xml"), table));
        DataTable xml = XMLReader.Import(Path.Combine(dir, "c.xml"));

        foreach (var read in new[] { csv, xml })
        {
            // Both readers are expected to add an Excel Row Index column after the data columns.
            Assert.Equal(new[] { "Name", "Phone", "Excel Row Index" }, read.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(2, read.Rows.Count);
            for (int r = 0; r < 2; r++)
                for (int c = 0; c < 2; c++)
                    Assert.Equal(table.Rows[r][c], read.Rows[r][c]);
        }
        // A missing file is expected to give null, not an exception.
        Assert.Null(XMLReader.Import(Path.Combine(dir, "missing.xml")));
        Assert.Null(new CSVReader().ReadParser(Path.Combine(dir, "missing.csv")));
    }

    [Fact]
    public void CsvReadKeepsTheFirstOfTwoColumnsWithOneName()
    {
        string path = Path.Combine(Path.GetTempPath(), "contacts-" + Guid.NewGuid() + ".csv");
        // The header names Phone twice; only the first Phone column is kept, and Excel Row Index
        // counts file lines from the header, so the first data row is 2.
        File.WriteAllText(path, "Name,Phone,Phone\r\nAnn,101,102\r\nBen,201,202\r\n");
        DataTable read = new CSVReader().ReadParser(path);
        Assert.NotNull(read);
        Assert.Equal(new[] { "Name", "Phone", "Excel Row Index" }, read.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        Assert.Equal(new object[] { "Ann", "101", "2" }, read.Rows[0].ItemArray);
        Assert.Equal(new object[] { "Ben", "201", "3" }, read.Rows[1].ItemArray);
    }
}
