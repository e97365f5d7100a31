/*
 * Tests the contact features of CA's main screen by driving its private members through
 * reflection: controls and fields are read by name, handlers are invoked directly, and every call
 * that opens a modal dialog is posted with BeginInvoke so the test thread can pick the dialog up
 * with m_Ca.OpenForm, fill it and press its buttons. Results are checked against CDataBuffer's
 * tables, the database wrapper's Find and the PBX's "calls" output. All tests share one logged-in
 * instance, so state carries over between them. The helpers therefore reset the selected tab and
 * reuse one named contact, and tests that change global flags restore them in finally blocks.
 */
extern alias CAProgram;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CAProgram::CA.Main;
using CAProgram::CA.Contact;
using CAProgram::CA.Contact_List;
using Components.CDialog;
using Xunit;

/// <summary>
/// The contact jobs of CA on its main screen, CA logged in as 101 to the stand-in (the
/// CMain start of the conference tests): the contact editor opened by the screen's add and modify,
/// delete, the popup card, the My List group customising. Dialogs are posted and answered through their own controls, so none stays open.
/// </summary>
[Collection("CA")]
public class ContactsTests
{
    /// <summary>
    /// Binding flags that reach private and static members alike. They are used wherever a private
    /// field is read or written with GetField.
    /// </summary>
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    /// <summary>
    /// The shared instance handed in by xUnit for the "CA" collection. It is used to run code
    /// through Ui, wait for conditions, answer message boxes and send commands to the PBX.
    /// </summary>
    readonly ConferenceCa m_Ca;
    /// <summary>
    /// The main screen form. Every helper finds its controls and handlers starting from this form.
    /// </summary>
    readonly Form m_Screen;

    public ContactsTests(ConferenceCa ca)
    {
        m_Ca = ca;
        // The form is held in the private "myCA" field of ca.Main. Reading it once here lets each
        // test start from the same screen object.
        m_Screen = (Form)ConferenceCa.Field(ca.Main, "myCA");
    }

    /// <summary>Posts a screen call that opens a modal dialog, so the test thread goes on.</summary>
    void Post(string name, params object[] args)
    {
        // BeginInvoke queues the call on the screen's thread and returns at once. A synchronous
        // call would block the test until the modal dialog closed, and no test code could then
        // reach that dialog.
        m_Screen.BeginInvoke(new Action(() => MiscTests.Invoke(m_Screen, name, args)));
    }

    /// <summary>
    /// Sets the Text of the named control on form f, for example a text box of the editor.
    /// </summary>
    void Text(Form f, string box, string text)
    {
        // The control is looked up by its member name each time, so a renamed field fails here
        // with a cast or lookup error.
        m_Ca.Ui(() => ((Control)MiscTests.Member(f, box)).Text = text);
    }

    /// <summary>
    /// Invokes the named click handler with a null sender and EventArgs.Empty. The call is posted
    /// because OK can close a modal editor or raise a message box, which must not block the test
    /// thread.
    /// </summary>
    void Press(Form f, string handler)
    {
        f.BeginInvoke(new Action(() => MiscTests.Invoke(f, handler, null, EventArgs.Empty)));
    }

    /// <summary>
    /// The true argument makes GetType throw instead of returning null when the type is missing.
    /// CWrapManagerFind relies on getting a real type here.
    /// </summary>
    static readonly Type WrapManager = typeof(CDataBuffer).Assembly.GetType("CA.DataBase.CWrapManager", true);

    /// <summary>
    /// The buffer's table of personal contacts, matched by Contact_Name.
    /// </summary>
    static DataTable Contacts { get { return CDataBuffer.dtblContactList; } }

    /// <summary>
    /// Returns every row whose Contact_Name equals name exactly; the result is empty when there is
    /// none. The name is inserted between single quotes in the filter expression.
    /// </summary>
    DataRow[] Named(string name)
    {
        return m_Ca.Ui(() => Contacts.Select("Contact_Name = '" + name + "'"));
    }

    /// <summary>
    /// The screen's tab control, with the own PBX tab and any My List tabs. It is fetched again on
    /// every access.
    /// </summary>
    Components.CCustomTabControl.CCustomTabControl Tabs { get { return (Components.CCustomTabControl.CCustomTabControl)MiscTests.Member(m_Screen, "tab_MyList"); } }

    /// <summary>
    /// Adds a personal contact through the screen's own editor and returns its new ContactID. It
    /// waits until the contact shows in the Main table, so callers can select its row straight
    /// away.
    /// </summary>
    int AddContact(string name, string phone)
    {
        // The own PBX's tab is clicked first (an earlier test may have left a My List tab active).
        m_Ca.Ui(() => { if (Tabs.TabCollection.Count > 0) Tabs.RestorePreviousSelection(1, Components.CCustomTabControl.TabCategorize.OwnPBX); });
        // The editor is modal, so it is posted and then fetched once it is open.
        Post("AddNewContactOperation");
        CContactList editor = m_Ca.OpenForm<CContactList>(10);
        Text(editor, "Contact_Name", name);
        Text(editor, "Phone_Office", phone);
        Press(editor, "ButtonOK_Clicked");
        // AddNewID is read only after the editor is hidden or disposed, that is, after its OK
        // handler has run.
        m_Ca.Wait(() => m_Ca.Ui(() => editor.IsDisposed || !editor.Visible), 10, "editor did not close");
        int id = CContactList.AddNewID;
        // The screen puts the new contact in its list once the editor's dialog has returned.
        m_Ca.Wait(() => m_Ca.Ui(() => CDataBuffer.g_dsContactListInfo.Tables["Main"].Select("ContactID = " + id + " AND ContactType = " + (int)CEnum.CAContactType.Personal).Length == 1), 10, "contact not in the list");
        return id;
    }

    /// <summary>Selects the contact's row in the main list, as a click does; its current contact row.</summary>
    DataRow Select(int id)
    {
        // A Personal row with the given ID. Both ID and type are checked, because the Main table
        // also holds other contact types.
        return Select(r => r["ContactID"].Equals(id) && (int)r["ContactType"] == (int)CEnum.CAContactType.Personal);
    }

    /// <summary>
    /// Waits until a grid row bound to a row matching which exists, then selects it the way a click
    /// would. It returns what the screen holds in currentContact afterwards.
    /// </summary>
    DataRow Select(Func<DataRow, bool> which)
    {
        m_Ca.Wait(() => m_Ca.Ui(() => ((DataGridView)MiscTests.Member(MiscTests.Member(m_Screen, "dgvContactList"), "dgvGrid")).Rows.Cast<DataGridViewRow>()
            .Any(r => which(((DataRowView)r.DataBoundItem).Row))), 10, "contact not in the list");
        return m_Ca.Ui(() =>
        {
            // The grid sits inside the dgvContactList control as its dgvGrid member.
            DataGridView grid = (DataGridView)MiscTests.Member(MiscTests.Member(m_Screen, "dgvContactList"), "dgvGrid");
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => which(((DataRowView)r.DataBoundItem).Row));
            // The selection is cleared first so that only this row is selected afterwards. Setting
            // CurrentCell moves the current row to it.
            grid.ClearSelection();
            grid.CurrentCell = row.Cells["Contact"];
            row.Selected = true;
            return (DataRow)MiscTests.Member(m_Screen, "currentContact");
        });
    }

    /// <summary>
    /// Casts a screen member found by name to T. The cast throws if the member has another type.
    /// </summary>
    T Item<T>(string name) { return (T)MiscTests.Member(m_Screen, name); }

    /// <summary>One personal contact the menu tests share (Basic-Express keeps ten).</summary>
    int Somebody()
    {
        // The lookup runs before the tab switch. Either way the own PBX tab ends up active, and
        // AddContact also switches to it before it adds.
        DataRow[] found = Named("Pia Menu");
        m_Ca.Ui(() => Tabs.RestorePreviousSelection(1, Components.CCustomTabControl.TabCategorize.OwnPBX));
        // Example: on a first run there is no "Pia Menu" row, so it is added with 0302001. Later
        // runs reuse its ID, which keeps the personal list well under its limit.
        return found.Length > 0 ? (int)found[0]["ContactID"] : AddContact("Pia Menu", "0302001");
    }

    [Fact]
    public void RowMenuFollowsTheSelectedContact()
    {
        int id = Somebody();
        // Nothing selected first: no delete; then the personal contact.
        m_Ca.Ui(() => ((DataGridView)MiscTests.Member(MiscTests.Member(m_Screen, "dgvContactList"), "dgvGrid")).ClearSelection());
        Assert.False(m_Ca.Ui(() => Item<ToolStripItem>("deleteContactToolStripMenuItem").Enabled));
        Select(id);
        // All three row actions have to be enabled once a personal contact is selected.
        Assert.True(m_Ca.Ui(() => new[] { "modifyContactToolStripMenuItem", "deleteContactToolStripMenuItem", "callPhoneOfficeToolStripMenuItem" }
            .All(n => Item<ToolStripItem>(n).Enabled)));
    }

    [Fact]
    public void PopupMoreOpensItsMenu()
    {
        Select(Somebody());
        // Called directly rather than posted, because the popup card is not shown modally here.
        m_Ca.Ui(() => MiscTests.Invoke(m_Screen, "ShowContactPopup"));
        CContactListPopup popup = m_Ca.OpenForm<CContactListPopup>(5);
        ContextMenuStrip more = (ContextMenuStrip)MiscTests.Member(popup, "MoreMenu");
        // toolStripButton8 is the popup's button that opens its MoreMenu.
        m_Ca.Ui(() => ((ToolStripItem)MiscTests.Member(popup, "toolStripButton8")).PerformClick());
        m_Ca.Wait(() => m_Ca.Ui(() => more.Visible), 5, "the popup's More menu did not open");
        // The menu is closed and the card hidden so no later test finds them still open.
        m_Ca.Ui(() => { more.Close(); popup.Hide(); });
    }

    [Fact]
    public void MoreAddsTheContactToTheChosenOfTwoMyLists()
    {
        // My List tabs are added until there are at least two. Each gets four random hex digits in
        // its name so no two tabs share a name.
        while (m_Ca.Ui(() => Tabs.TabCollection.Count(t => t.TabType == Components.CCustomTabControl.TabCategorize.MyList)) < 2)
            NewMyListTab("Team " + Guid.NewGuid().ToString("N").Substring(0, 4));
        // The tab's Index, not its position in the collection, is the group number that the
        // drop-down items carry in their Tag.
        int group = m_Ca.Ui(() => Tabs.TabCollection.Last(t => t.TabType == Components.CCustomTabControl.TabCategorize.MyList).Index);
        Select(Somebody());
        ToolStripMenuItem add = Item<ToolStripMenuItem>("addtoMyListMoreMenuItem");
        // Single fails if no drop-down item, or more than one, has this group in its Tag.
        m_Ca.Ui(() => add.DropDownItems.Cast<ToolStripItem>().Single(i => group.Equals(i.Tag)).PerformClick());
        // Exactly one My List row for the contact in that group is expected, so adding it again
        // must not make a duplicate.
        Assert.Single(m_Ca.Ui(() => CDataBuffer.dtblMyList.Select("Contact_Name = 'Pia Menu' AND Tab_Group = " + group)));
    }

    [Fact]
    public void AMyListTabWithoutContactsExportsNone()
    {
        // A contact on a My List tab (More - Add to My List), then a new, empty tab: its export has nothing to write.
        Select(Somebody());
        ToolStripMenuItem add = Item<ToolStripMenuItem>("addtoMyListMoreMenuItem");
        // The first drop-down entry is used, or the menu item itself when there are no entries.
        // Either way some My List holds a contact, so an empty export has to come from the
        // selected tab.
        m_Ca.Ui(() => (add.DropDownItems.Count > 0 ? add.DropDownItems[0] : add).PerformClick());
        NewMyListTab("Team " + Guid.NewGuid().ToString("N").Substring(0, 4));
        int group = m_Ca.Ui(() => Tabs.TabCollection.Last(t => t.TabType == Components.CCustomTabControl.TabCategorize.MyList).Index);
        // The new, empty tab is made the active one before the export table is built.
        m_Ca.Ui(() => Tabs.RestorePreviousSelection(group, Components.CCustomTabControl.TabCategorize.MyList));
        // What the save dialog's OK runs: the table that is written.
        Assert.Empty(m_Ca.Ui(() => ((DataTable)MiscTests.Invoke(m_Screen, "ExportDataTable")).Rows.Cast<DataRow>().Select(r => r["Contact_Name"].ToString()).ToArray()));
    }

    [Fact]
    public void ContactAddedOnAMyListTabIsSelectedAndModifiedThere()
    {
        // A My List tab with a contact on it (More - Add to My List), then Add New Contact there from the menu of the space under the rows.
        Select(Somebody());
        ToolStripMenuItem add = Item<ToolStripMenuItem>("addtoMyListMoreMenuItem");
        m_Ca.Ui(() => (add.DropDownItems.Count > 0 ? add.DropDownItems[0] : add).PerformClick());
        // The group that the first entry put the contact in is read back from the My List table.
        int group = m_Ca.Ui(() => (int)CDataBuffer.dtblMyList.Select("Contact_Name = 'Pia Menu'").First()["Tab_Group"]);
        m_Ca.Ui(() => Tabs.RestorePreviousSelection(group, Components.CCustomTabControl.TabCategorize.MyList));
        // A right-click on the space under the rows, as the mouse gives it to the grid, opens its menu; then its Add New Contact is clicked (posted: the editor is modal).
        DataGridView grid = (DataGridView)MiscTests.Member(MiscTests.Member(m_Screen, "dgvContactList"), "dgvGrid");
        ContextMenuStrip menu = Item<ContextMenuStrip>("ContactRightMenuOnSpace");
        RightClickUnderTheRows(m_Ca, grid, menu);
        ScreenCallTests.ClickItem(m_Ca, menu, "addNewContactToolStripMenuItem2", true);
        CContactList editor = m_Ca.OpenForm<CContactList>(10);
        Text(editor, "Contact_Name", "Sam Mylist");
        Text(editor, "Phone_Office", "0302014");
        Press(editor, "ButtonOK_Clicked");
        // The new contact has to become the selected row on the My List tab where it was added.
        m_Ca.Wait(() => m_Ca.Ui(() => currentName() == "Sam Mylist"), 10, "the new contact is not the selected one");
        Assert.False(m_Ca.Ui(() => menu.Visible), "the menu stayed open after its dialog");

        // Its row menu's View and Modify (a right-click on its name) gives it another office number: the row stays the selected
        // one, and a left-click on it shows the new number on its card.
        menu = Item<ContextMenuStrip>("ContactRightMenu");
        // The selected row's index and the Contact cell's rectangle are kept. The right-press goes
        // 5 pixels inside that cell.
        int row = m_Ca.Ui(() => grid.SelectedRows[0].Index);
        System.Drawing.Rectangle cell = m_Ca.Ui(() => grid.GetCellDisplayRectangle(grid.Columns["Contact"].Index, row, false));
        m_Ca.Ui(() => MousePress(grid, MouseButtons.Right, cell.X + 5, cell.Y + 5));
        m_Ca.Wait(() => m_Ca.Ui(() => menu.Visible), 10, "the row menu did not open");
        ScreenCallTests.ClickItem(m_Ca, menu, "modifyContactToolStripMenuItem", true);
        editor = m_Ca.OpenForm<CContactList>(10);
        Text(editor, "Phone_Office", "0302015");
        Press(editor, "ButtonOK_Clicked");
        // Waiting for disposal, not just for the editor to be hidden, makes sure the modify has
        // finished before the selection is checked.
        m_Ca.Wait(() => m_Ca.Ui(() => editor.IsDisposed), 10, "the editor did not close");
        // After the modify, exactly the same single row is still selected.
        Assert.Equal(new[] { row }, m_Ca.Ui(() => grid.SelectedRows.Cast<DataGridViewRow>().Select(x => x.Index).ToArray()));
        // A left-click on the same spot opens the row's popup card, which must show the new office
        // number.
        ScreenCallTests.MouseClick(m_Ca, grid, new System.Drawing.Point(cell.X + 5, cell.Y + 5));
        CContactListPopup popup = m_Ca.OpenForm<CContactListPopup>(5);
        Assert.Equal("0302015", m_Ca.Ui(() => ((Control)MiscTests.Member(popup, "lblPhone")).Text));
        m_Ca.Ui(() => popup.Hide());
    }

    /// <summary>A right-click on the space under the rows, as the mouse gives it to the grid, opens that space's menu.</summary>
    internal static void RightClickUnderTheRows(ConferenceCa ca, DataGridView grid, ContextMenuStrip menu)
    {
        // Example: with a 23-pixel header and three visible 22-pixel rows, y is 23 + 66 + 5 = 94,
        // just below the last row. x is 5, inside the first column.
        ca.Ui(() => MousePress(grid, MouseButtons.Right, 5, grid.ColumnHeadersHeight + grid.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + 5));
        ca.Wait(() => ca.Ui(() => menu.Visible), 10, "the menu of the space under the rows did not open");
    }

    /// <summary>A press and release of a mouse button at a point of the grid, as the mouse gives them to it.</summary>
    internal static void MousePress(DataGridView grid, MouseButtons button, int x, int y)
    {
        // One click at (x, y) with no wheel delta. The same arguments go to both the down and the
        // up handler, as one press and release.
        var e = new MouseEventArgs(button, 1, x, y, 0);
        // OnMouseDown and OnMouseUp are protected, so they are called by name.
        MiscTests.Invoke(grid, "OnMouseDown", e);
        MiscTests.Invoke(grid, "OnMouseUp", e);
    }

    string currentName()
    {
        // Returns null when the list has no selected row or the row is not bound. Otherwise it
        // returns the bound row's DisplayName.
        DataGridViewRow row = ((Components.CContactList.CCAContactList)MiscTests.Member(m_Screen, "dgvContactList")).CurrentSelectedRow;
        return row == null || row.DataBoundItem == null ? null : ((DataRowView)row.DataBoundItem).Row["DisplayName"].ToString();
    }

    [Fact]
    public void ContactGridIsNotEditedInPlace()
    {
        Select(Somebody());
        DataGridView grid = (DataGridView)MiscTests.Member(MiscTests.Member(m_Screen, "dgvContactList"), "dgvGrid");
        // What a click on the selected cell or a typed key asks of the grid.
        Assert.False(m_Ca.Ui(() => grid.BeginEdit(true)));
        Assert.False(m_Ca.Ui(() => grid.IsCurrentCellInEditMode));
    }

    [Fact]
    public void PersonalSpeedDialIsAddedDialledDeletedAndKept()
    {
        // The speed dial window is then read from the screen's "sd" field.
        m_Ca.Ui(() => Item<Button>("speedDialButton").PerformClick());
        Form sd = Item<Form>("sd");
        DataGridView personal = (DataGridView)MiscTests.Member(sd, "dgvPersonal");
        // Each add first switches to tab index 1, the personal list, because a button may have
        // changed the tab. It then fills name and number and presses Add.
        Action<string, string> add = (name, number) => m_Ca.Ui(() =>
        {
            ((TabControl)MiscTests.Member(sd, "tabKind")).SelectedIndex = 1;
            ((Control)MiscTests.Member(sd, "tbName")).Text = name;
            ((Control)MiscTests.Member(sd, "tbNumber")).Text = number;
            ((Button)MiscTests.Member(sd, "btnAdd")).PerformClick();
        });
        add("Taxi", "0306666");
        add("Pizza", "0307777");
        add("Bakery", "0308888");
        // Only the visible columns are compared, by Name and HeaderText, in display order.
        Assert.Equal(new[] { "SDName Name", "Phone_No Number", "SpeedDial No." }, m_Ca.Ui(() => personal.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name + " " + c.HeaderText).ToArray()));
        // Kept: a new window reads it back from the user database.
        m_Ca.Ui(() => sd.Close());
        m_Ca.Ui(() => Item<Button>("speedDialButton").PerformClick());
        sd = Item<Form>("sd");
        personal = (DataGridView)MiscTests.Member(sd, "dgvPersonal");
        m_Ca.Ui(() =>
        {
            ((TabControl)MiscTests.Member(sd, "tabKind")).SelectedIndex = 1;
            // Pizza's row has to be unique, and it becomes the current row for both Dial and the
            // later Delete.
            personal.CurrentCell = personal.Rows.Cast<DataGridViewRow>().Single(r => "Pizza".Equals(r.Cells["SDName"].Value)).Cells["SDName"];
            ((Button)MiscTests.Member(sd, "btnDial")).PerformClick();
        });
        // The PBX's call list must show the dialled number. 101 is hung up right after, so no call
        // is left for later tests.
        m_Ca.Wait(() => m_Ca.Pbx.Command("calls").Contains("0307777"), 10, "the speed dial was not dialled");
        m_Ca.Pbx.Command("hangup 101");
        // Delete acts on the current row, which is still Pizza.
        m_Ca.Ui(() => ((Button)MiscTests.Member(sd, "btnDelete")).PerformClick());
        Assert.DoesNotContain("Pizza", m_Ca.Ui(() => personal.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["SDName"].Value).ToArray()));
        // Added after the second was deleted, it takes a number no other entry has.
        add("Cab", "0309999");
        string[] numbers = m_Ca.Ui(() => personal.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["SpeedDial"].Value.ToString()).ToArray());
        // The list compared with its Distinct form fails if Cab reused a speed dial number that
        // another entry still has.
        Assert.Equal(numbers.Distinct(), numbers);
        m_Ca.Ui(() => sd.Close());
    }

    [Fact]
    public void HistoryAddsItsCallToThePersonalSpeedDials()
    {
        // A call from 103, not answered, comes into the History.
        m_Ca.Pbx.Command("call 103 101");
        // The call is hung up only after 101 rings, so the History logs an unanswered incoming
        // call.
        m_Ca.Wait(() => m_Ca.Pbx.Command("calls").Contains("101 Alerting"), 10, "101 does not ring");
        m_Ca.Pbx.Command("hangup 103");
        m_Ca.Ui(() => Item<Button>("allCallsButton").PerformClick());
        Form history = m_Ca.OpenForm<CAProgram::CA.History.CHistory>(10);
        DataGridView calls = (DataGridView)MiscTests.Member(history, "dgvHistory");
        // Looks for the first History row whose number is exactly "103". It returns null until
        // such a row shows.
        Func<DataGridViewRow> from103 = () => calls.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => "103".Equals(r.Cells["Phone_No"].Value.ToString()));
        m_Ca.Wait(() => m_Ca.Ui(() => from103() != null), 10, "no call from 103 in the History");
        m_Ca.Ui(() => calls.CurrentCell = from103().Cells["Phone_No"]);
        // Posted, because the speed dial window opens modally from the History.
        history.BeginInvoke(new Action(() => ((Button)MiscTests.Member(history, "btnSpeedDial")).PerformClick()));
        Form sd = null;
        // The visible modal speed dial window is saved in sd from inside the wait's condition, for
        // use afterwards.
        m_Ca.Wait(() => (sd = m_Ca.Ui(() => Application.OpenForms.OfType<CAProgram::CA.SpeedDial.CSpeedDial>().FirstOrDefault(f => f.Visible && f.Modal))) != null, 10, "no speed dial window");
        DataGridView personal = (DataGridView)MiscTests.Member(sd, "dgvPersonal");
        // The highest speed dial number so far, or 0 on an empty list. Example: entries 1, 2 and 4
        // make last 4, so 103 is expected with 5.
        int last = m_Ca.Ui(() => personal.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["SpeedDial"].Value)).DefaultIfEmpty(0).Max());
        // Personal's own Add puts 103 in with the next number.
        m_Ca.Ui(() => ((Button)MiscTests.Member(sd, "btnAdd")).PerformClick());
        Assert.Contains("103 " + (last + 1), m_Ca.Ui(() => personal.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Phone_No"].Value + " " + r.Cells["SpeedDial"].Value).ToArray()));
        m_Ca.Ui(() => sd.Close());
        m_Ca.Wait(() => m_Ca.Ui(() => !sd.Visible), 10, "the speed dial window did not close");
        m_Ca.Ui(() => history.Close());
    }

    [Fact]
    public void PresetsModifyListShowsItsColumnsUnderTheProgramsTexts()
    {
        // Status, then Modify, clicked as the mouse gives them (posted: its dialog is modal); the menu closes before the dialog.
        ToolStripDropDown menu = Item<ToolStripMenuItem>("dmFunctionList").DropDown;
        // The true argument is passed the same way as in the other menu clicks whose dialog is
        // modal.
        ScreenCallTests.ClickLinkAndItem(m_Ca, m_Screen, "msFunctionList", menu, "modifyToolStripMenuItem", true);
        Form manager = m_Ca.OpenForm<CAProgram::CA.Functionlist.FunctionPresetManager>(10);
        Assert.False(m_Ca.Ui(() => menu.Visible), "the Status menu stayed open over its dialog");
        DataGridView grid = (DataGridView)MiscTests.Member(manager, "dgvFunctions");
        // Only the visible columns are compared, by Name and HeaderText, in display order.
        Assert.Equal(new[] { "FN_Name Name", "AM_Message Absent Message", "Sequence No.", "Active Active" }, m_Ca.Ui(() => grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name + " " + c.HeaderText).ToArray()));
        m_Ca.Ui(() => ((Button)MiscTests.Member(manager, "btnClose")).PerformClick());
        // The check waits until the window is hidden, so no test finds it still open.
        m_Ca.Wait(() => m_Ca.Ui(() => !manager.Visible), 10, "the presets' list did not close");
    }

    [Fact]
    public void AddModifyAndDeletePersonalContact()
    {
        int id = AddContact("Carol Test", "0301112");
        // Single also proves that the add made no duplicate row with this name.
        DataRow saved = Named("Carol Test").Single();
        Assert.Equal(id, (int)saved["ContactID"]);
        Assert.Equal("0301112", saved["Phone_Office"]);

        DataRow current = Select(id);
        Assert.Equal("Carol Test", current["Contact_Name"]);
        // The current row returned by Select is passed as the contact to modify.
        Post("ModifyContactOperation", current);
        CContactList editor = m_Ca.OpenForm<CContactList>(10);
        // The editor shows the stored contact.
        Assert.Equal("0301112", m_Ca.Ui(() => ((Control)MiscTests.Member(editor, "Phone_Office")).Text));
        Text(editor, "Contact_Name", "Carol Changed");
        Press(editor, "ButtonOK_Clicked");
        m_Ca.Wait(() => Named("Carol Changed").Length == 1, 10, "modify not saved");
        // Only the name was changed, so the office number has to stay as it was.
        Assert.Equal("0301112", Named("Carol Changed")[0]["Phone_Office"]);

        // Given extension 103's number, its row follows 103's state as the stand-in reports it.
        Post("ModifyContactOperation", Select(id));
        editor = m_Ca.OpenForm<CContactList>(10);
        Text(editor, "Phone_Office", "103");
        Press(editor, "ButtonOK_Clicked");
        // The row is selected again on each call, so every check reads the table's current row for
        // the contact.
        Func<DataRow> row = () => CDataBuffer.g_dsContactListInfo.Tables["Main"].Select("ContactID = " + id + " AND ContactType = " + (int)CEnum.CAContactType.Personal).Single();
        m_Ca.Wait(() => m_Ca.Ui(() => row()["PhoneOffice"].Equals("103")), 10, "the row did not take the new number");
        m_Ca.Pbx.Command("call 102 103");
        try
        {
            // The finally hangs up 102 even when this wait fails, so 103 is not left ringing for
            // later tests.
            m_Ca.Wait(() => m_Ca.Ui(() => row()["ExtStatus"].Equals((int)ClientEngine.DataStructure.CDataStrucMain.LineStatus.Ringing)), 10, "103's ringing not on the contact's row");
        }
        finally
        {
            m_Ca.Pbx.Command("hangup 102");
        }
        // After the hang-up, the contact's status has to return to Idle.
        m_Ca.Wait(() => m_Ca.Ui(() => row()["ExtStatus"].Equals((int)ClientEngine.DataStructure.CDataStrucMain.LineStatus.Idle)), 10, "103's end of call not on the contact's row");

        // Posted, because the delete first asks for confirmation in a modal message box, which is
        // answered Yes.
        Post("DeleteContactOperation", Select(id), false);
        m_Ca.Answer(DialogResult.Yes);
        m_Ca.Wait(() => Named("Carol Changed").Length == 0, 10, "contact not deleted");
        // The database wrapper must no longer find the ID in the contact list table.
        Assert.False(CWrapManagerFind(id));
        // The main list drops the contact's row too.
        Assert.False(m_Ca.Ui(() => ((DataGridView)MiscTests.Member(MiscTests.Member(m_Screen, "dgvContactList"), "dgvGrid")).Rows.Cast<DataGridViewRow>()
            .Any(r => r.DataBoundItem != null && ((DataRowView)r.DataBoundItem).Row["ContactID"].Equals(id)
                && (int)((DataRowView)r.DataBoundItem).Row["ContactType"] == (int)CEnum.CAContactType.Personal)));
    }

    bool CWrapManagerFind(int id)
    {
        // The static Find(int, DBTBL_INTEGER) is called with a null target, and its result is cast
        // to bool.
        return m_Ca.Ui(() => (bool)WrapManager.GetMethod("Find", new[] { typeof(int), typeof(CEnum.DBTBL_INTEGER) }).Invoke(null, new object[] { id, CEnum.DBTBL_INTEGER.db_contactlist }));
    }

    [Fact]
    public void EmptyNameIsRefused()
    {
        // The row count is taken first, so it can show that the refused OK saved nothing.
        int before = m_Ca.Ui(() => Contacts.Rows.Count);
        Post("AddNewContactOperation");
        CContactList editor = m_Ca.OpenForm<CContactList>(10);
        Text(editor, "Phone_Office", "0309999");
        Press(editor, "ButtonOK_Clicked");
        // The message for the missing name is acknowledged. The editor then has to stay open.
        m_Ca.Answer(DialogResult.OK);
        Assert.True(m_Ca.Ui(() => !editor.IsDisposed && editor.Visible));
        // Cancel closes the editor without saving, so later tests do not find it open.
        Press(editor, "ButtonCancel_Clicked");
        m_Ca.Wait(() => m_Ca.Ui(() => editor.IsDisposed || !editor.Visible), 10, "editor did not close");
        Assert.Equal(before, m_Ca.Ui(() => Contacts.Rows.Count));
    }

    [Fact]
    public void PopupCardShowsTheSelectedContact()
    {
        int id = AddContact("Dave Popup", "0302223");
        Select(id);
        m_Ca.Ui(() => MiscTests.Invoke(m_Screen, "ShowContactPopup"));
        CContactListPopup popup = m_Ca.OpenForm<CContactListPopup>(5);
        // The card shows the name and office number of the selected contact.
        Assert.Equal("Dave Popup", m_Ca.Ui(() => ((Control)MiscTests.Member(popup, "lblName")).Text));
        Assert.Equal("0302223", m_Ca.Ui(() => ((Control)MiscTests.Member(popup, "lblPhone")).Text));
        m_Ca.Ui(() => popup.Hide());
    }

    [Fact]
    public void MyListGroupsAreCustomised()
    {
        // Posted, because the group customising dialog is modal.
        m_Screen.BeginInvoke(new Action(() => MiscTests.Invoke(m_Screen, "tab_MyList_SpecialFunctionButton_Clicked", null, EventArgs.Empty)));
        CContactListGroup groups = m_Ca.OpenForm<CContactListGroup>(10);
        NewGroup(groups, "btn_new", "Team T");
        Assert.Contains(GroupNames(), n => n == "Team T");
        // The last grid row is made current. btn_Edit then renames that row's group.
        m_Ca.Ui(() => { DataGridView g = (DataGridView)MiscTests.Member(groups, "dgv_ContactList"); g.CurrentCell = g.Rows[g.Rows.Count - 1].Cells["Group_Name"]; });
        NewGroup(groups, "btn_Edit", "Team R");
        Assert.Contains(GroupNames(), n => n == "Team R");
        m_Ca.Ui(() => { DataGridView g = (DataGridView)MiscTests.Member(groups, "dgv_ContactList"); g.CurrentCell = g.Rows[g.Rows.Count - 1].Cells["Group_Name"]; });
        // btn_Click is one handler for all the buttons and tells them apart by sender, so the
        // delete button is passed in as sender.
        groups.BeginInvoke(new Action(() => MiscTests.Invoke(groups, "btn_Click", MiscTests.Member(groups, "btn_Delete"), EventArgs.Empty)));
        m_Ca.Answer(DialogResult.Yes);
        // The check waits until the deleted group's name is gone from the My List tab table.
        m_Ca.Wait(() => !GroupNames().Contains("Team R"), 10, "group not deleted");
        groups.BeginInvoke(new Action(() => MiscTests.Invoke(groups, "btn_Click", MiscTests.Member(groups, "btn_Close"), EventArgs.Empty)));
        m_Ca.Wait(() => m_Ca.Ui(() => groups.IsDisposed), 10, "group dialog did not close");
    }

    [Fact]
    public void BasicModeKeepsTenPersonalContacts()
    {
        // The fixture's CA logged in straight to the phone system: Basic-Express, whose personal list holds 10.
        // The list is filled up to 10 in memory only (nothing saved), then the screen's add is refused.
        // (Without the CA server's My List tab, an earlier test may have left active, the add is the personal one.)
        Assert.Equal(CEnum.CAMode.basic, CDataBuffer.CurrentCAMode);
        var padding = new System.Collections.Generic.List<DataRow>();
        // The server mode flag is saved here and put back in finally.
        bool serverMode = CDataBuffer.boIsServerMode;
        try
        {
            m_Ca.Ui(() =>
            {
                // The flag is switched off so the add counts against the personal limit.
                CDataBuffer.boIsServerMode = false;
                // The loop runs on the row count, not on i. Example: with 7 rows it adds 90000 to
                // 90002 and stops at 10; with 10 or more rows it adds none.
                for (int i = 0; Contacts.Rows.Count < 10; i++)
                {
                    DataRow row = Contacts.NewRow();
                    row["ContactID"] = 90000 + i;
                    row["Contact_Name"] = "Basic " + i;
                    Contacts.Rows.Add(row);
                    padding.Add(row);
                }
            });
            Post("AddNewContactOperation");
            // The expected message is LIMIT1, then "10", then LIMIT2, joined as strings. It is
            // acknowledged with OK.
            m_Ca.Answer(CConstant.GetInstance.MBX_CONTACTREACHLIMIT1 + 10 + CConstant.GetInstance.MBX_CONTACTREACHLIMIT2, DialogResult.OK);
            Assert.Equal(10, m_Ca.Ui(() => Contacts.Rows.Count));
        }
        finally
        {
            m_Ca.Ui(() =>
            {
                // Any editor still visible is cancelled, in case the add was not refused.
                foreach (CContactList editor in Application.OpenForms.OfType<CContactList>().Where(f => f.Visible).ToArray())
                    MiscTests.Invoke(editor, "ButtonCancel_Clicked", null, EventArgs.Empty);
                foreach (DataRow row in padding)
                    Contacts.Rows.Remove(row);
                CDataBuffer.boIsServerMode = serverMode;
            });
        }
    }

    [Theory]
    [InlineData(CEnum.DocumentType.CSV, "Erin Export", "0305551", false)]
    [InlineData(CEnum.DocumentType.XML, "Xena Export", "0305551", false)]
    // Put on a My List tab (More - Add to My List), exported and imported there.
    [InlineData(CEnum.DocumentType.CSV, "Mira Export", "0305552", true)]
    [InlineData(CEnum.DocumentType.XML, "Milo Export", "0305553", true)]
    public void ContactsAreExportedAndImportedBack(CEnum.DocumentType type, string name, string phone, bool myList)
    {
        // A fresh temporary path ending in csv or xml, from the document type's name in lower
        // case.
        string file = Path.Combine(Path.GetTempPath(), "contacts-" + Guid.NewGuid().ToString("N") + "." + type.ToString().ToLower());
        int id = AddContact(name, phone);
        // By default it checks the personal table by name. For a My List case it is replaced below
        // with a check of the My List table in the contact's group.
        Func<DataRow[]> listed = () => Named(name);
        if (myList)
        {
            Select(id);
            ToolStripMenuItem add = Item<ToolStripMenuItem>("addtoMyListMoreMenuItem");
            m_Ca.Ui(() => (add.DropDownItems.Count > 0 ? add.DropDownItems[0] : add).PerformClick());
            int group = m_Ca.Ui(() => (int)CDataBuffer.dtblMyList.Select("Contact_Name = '" + name + "'").First()["Tab_Group"]);
            m_Ca.Ui(() => Tabs.RestorePreviousSelection(group, Components.CCustomTabControl.TabCategorize.MyList));
            // Example: for "Mira Export" in group 2 it checks Contact_Name = 'Mira Export' AND
            // Tab_Group = 2.
            listed = () => m_Ca.Ui(() => CDataBuffer.dtblMyList.Select("Contact_Name = '" + name + "' AND Tab_Group = " + group));
        }
        try
        {
            // Export: what the save dialog's OK runs (the file name is the dialog's).
            m_Ca.Ui(() =>
            {
                ((SaveFileDialog)MiscTests.Member(m_Screen, "m_saveFileDialog")).FileName = file;
                CDataBuffer.DocumentType = type;
                CDataBuffer.bIsExporting = true;
                // m_contact is private, hence GetField with All. It is filled before
                // ResponseExportDataTable is posted.
                m_Screen.GetType().GetField("m_contact", All).SetValue(m_Screen, MiscTests.Invoke(m_Screen, "ExportDataTable"));
            });
            Post("ResponseExportDataTable", type);
            m_Ca.Answer(CConstant.GetInstance.MBX_CSVEXPORTSUCCESS, DialogResult.OK);
            // The written file has to contain the contact's name.
            Assert.Contains(name, File.ReadAllText(file));

            // On a My List tab the row is matched by DisplayName instead of by ID and type.
            Post("DeleteContactOperation", myList ? Select(r => r["DisplayName"].Equals(name)) : Select(id), false);
            m_Ca.Answer(DialogResult.Yes);
            m_Ca.Wait(() => listed().Length == 0, 10, "contact not deleted");

            // Import: the open dialog gets the file, the confirmation is accepted.
            Post("ImportToCSVTask", type);
            FileDialog open = (FileDialog)MiscTests.Member(m_Screen, "m_openFileDialog");
            // The file dialog's form, name box and open button are read from private fields of
            // CommonDialog and FileDialog.
            Form dialog = (Form)typeof(CommonDialog).GetField("form", All).GetValue(open);
            m_Ca.Wait(() => m_Ca.Ui(() => dialog.Visible), 10, "no file dialog");
            m_Ca.Ui(() =>
            {
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", All).GetValue(open)).Text = file;
                ((Button)typeof(FileDialog).GetField("openSaveButton", All).GetValue(open)).PerformClick();
            });
            m_Ca.Answer(CConstant.GetInstance.MBX_CSVIMPORTCONFIRMATION, DialogResult.OK);
            // After import exactly one row has to be back, and it must keep the exported office
            // number.
            m_Ca.Wait(() => listed().Length == 1, 10, "contact not imported");
            Assert.Equal(phone, listed()[0]["Phone_Office"]);
        }
        finally
        {
            // Runs whether the test passed or failed. File.Delete does not throw when the file was
            // never written.
            File.Delete(file);
        }
    }

    /// <summary>
    /// Each access fetches the singleton through its static GetInstance.
    /// </summary>
    static object CopyPbxList { get { return typeof(CDataBuffer).Assembly.GetType("CA.Contact.CCpyPBXList", true).GetMethod("GetInstance", All).Invoke(null, null); } }

    static void CopyPbx(bool copying)
    {
        // Sets the singleton's private m_CopyPBX flag, which marks that a PBX copy is under way.
        CopyPbxList.GetType().GetField("m_CopyPBX", All).SetValue(CopyPbxList, copying);
    }

    [Fact]
    public void PbxCopyInServerModeReplacesTheCommonContacts()
    {
        // The end of a server-mode PBX copy (the load's progress reaching its end): the Common rows in the list are replaced by the server's common list.
        DataTable main = CDataBuffer.g_dsContactListInfo.Tables["Main"];
        bool serverMode = CDataBuffer.boIsServerMode;
        int counter = CDataBuffer.CounterLoginState;
        try
        {
            m_Ca.Ui(() =>
            {
                DataRow stale = main.NewRow();
                // A Common row with ID and number 990 on the own server. It stands for an entry
                // that the server's common list does not have.
                stale["contactID"] = 990;
                stale["ContactType"] = CEnum.CAContactType.Common;
                stale["PhoneOffice"] = "990";
                stale["PBXAssocId"] = CDataBuffer.OwnServerAscId;
                main.Rows.Add(stale);
                CDataBuffer.boIsServerMode = true;
                CDataBuffer.boUpdateAbsent = true;
                // The login counter is set to 0 and the copy is flagged as running before
                // UpdateProgressBar is called, so it takes the end-of-copy path.
                CDataBuffer.CounterLoginState = 0;
                CopyPbx(true);
                MiscTests.Invoke(m_Screen, "UpdateProgressBar", true);
            });
            // The stale row has to be gone once the copy has finished.
            Assert.Empty(m_Ca.Ui(() => main.Select("PhoneOffice = '990'")));
            // The copy flag has to be cleared by the end of the copy.
            Assert.False((bool)MiscTests.Member(CopyPbxList, "m_CopyPBX"));
        }
        finally
        {
            m_Ca.Ui(() =>
            {
                // The saved mode and login counter are put back, and the update and copy flags are
                // cleared, so later tests see no copy in progress.
                CDataBuffer.boIsServerMode = serverMode;
                CDataBuffer.CounterLoginState = counter;
                CDataBuffer.boUpdateAbsent = false;
                CopyPbx(false);
            });
        }
    }

    [Fact]
    public void SeveralContactsAreDeletedAtOnce()
    {
        int first = AddContact("Fay Many", "0306661");
        int second = AddContact("Gus Many", "0306662");
        // The first contact is selected the normal way. The second row is then also marked
        // Selected without clearing, so both rows are selected.
        Select(first);
        m_Ca.Ui(() =>
        {
            DataGridView grid = (DataGridView)MiscTests.Member(MiscTests.Member(m_Screen, "dgvContactList"), "dgvGrid");
            grid.Rows.Cast<DataGridViewRow>().First(r => ((DataRowView)r.DataBoundItem).Row["ContactID"].Equals(second)
                && (int)((DataRowView)r.DataBoundItem).Row["ContactType"] == (int)CEnum.CAContactType.Personal).Selected = true;
        });
        // The screen's toolbar handler is called with the multi-delete item as if it had been
        // clicked. It is posted because it asks for confirmation.
        Post("ToolStrip_ItemClicked", null, new ToolStripItemClickedEventArgs((ToolStripItem)MiscTests.Member(m_Screen, "deletemulcontactstoolStripMenuItem")));
        m_Ca.Answer("Do you want to delete the selected contacts from the contact list?", DialogResult.Yes);
        m_Ca.Wait(() => Named("Fay Many").Length + Named("Gus Many").Length == 0, 10, "contacts not deleted");
        // Neither ID may be left in the database wrapper.
        Assert.False(CWrapManagerFind(first) || CWrapManagerFind(second));
    }

    [Fact]
    public void ContactsDraggedOntoAMyListTabAreAdded()
    {
        // Only one My List tab is needed, and it is made only when none exists.
        if (!m_Ca.Ui(() => Tabs.TabCollection.Any(t => t.TabType == Components.CCustomTabControl.TabCategorize.MyList)))
            NewMyListTab("Team D");
        int id = AddContact("Hal Drag", "0307771");
        Select(id);
        // tab is the tab's position in the collection, which picks its button. group is the tab's
        // Index, which the My List table stores in Tab_Group.
        int tab = m_Ca.Ui(() => Tabs.TabCollection.FindIndex(t => t.TabType == Components.CCustomTabControl.TabCategorize.MyList));
        int group = m_Ca.Ui(() => Tabs.TabCollection[tab].Index);
        // The drag's payload: the grid's selected rows. It is dropped on the tab's button.
        m_Ca.Ui(() =>
        {
            // The payload is an ArrayList of the grid's selected rows, as a drag from the grid
            // carries them.
            DataObject data = new DataObject(new System.Collections.ArrayList(((DataGridView)MiscTests.Member(MiscTests.Member(m_Screen, "dgvContactList"), "dgvGrid")).SelectedRows));
            // Key state 1 and point (0, 0), with Copy as both the allowed and the chosen effect.
            // The event goes straight to the tab's button.
            MiscTests.Invoke(Tabs.TabControl[tab], "OnDragDrop", new DragEventArgs(data, 1, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        });
        DataRow[] added = m_Ca.Ui(() => CDataBuffer.dtblMyList.Select("Contact_Name = 'Hal Drag'"));
        Assert.Single(added);
        // The dropped contact lands in the dropped-on tab's group, with its office number.
        Assert.Equal(group, (int)added[0]["Tab_Group"]);
        Assert.Equal("0307771", added[0]["Phone_Office"]);
    }

    /// <summary>A My List tab made as the user makes one, from the tabs' customise button.</summary>
    void NewMyListTab(string name)
    {
        // The number of My List tabs beforehand, so the wait below can see that a new one
        // appeared.
        int before = m_Ca.Ui(() => Tabs.TabCollection.Count(t => t.TabType == Components.CCustomTabControl.TabCategorize.MyList));
        m_Screen.BeginInvoke(new Action(() => MiscTests.Invoke(m_Screen, "tab_MyList_SpecialFunctionButton_Clicked", null, EventArgs.Empty)));
        CContactListGroup groups = m_Ca.OpenForm<CContactListGroup>(10);
        NewGroup(groups, "btn_new", name);
        groups.BeginInvoke(new Action(() => MiscTests.Invoke(groups, "btn_Click", MiscTests.Member(groups, "btn_Close"), EventArgs.Empty)));
        // The tabs are rebuilt after the dialog closes, so the check waits for the count to rise
        // rather than for a given name.
        m_Ca.Wait(() => m_Ca.Ui(() => Tabs.TabCollection.Count(t => t.TabType == Components.CCustomTabControl.TabCategorize.MyList)) > before, 10, "no new My List tab");
    }

    [Fact]
    public void PersonalGroupsAreCustomisedFromTheGroupList()
    {
        // The group list's last item ("Customize") opens the personal groups' dialog; a new group is moved up one place.
        ComboBox combo = (ComboBox)MiscTests.Member(m_Screen, "cb_ContactListGroup");
        // Family is added and then moved up, so the combo order checked below shows where the move
        // put it.
        CContactListGroup groups = OpenPersonalGroups(combo);
        NewGroup(groups, "btn_new", "Family");
        groups.BeginInvoke(new Action(() => MiscTests.Invoke(groups, "btn_Click", MiscTests.Member(groups, "btn_MoveUp"), EventArgs.Empty)));
        groups.BeginInvoke(new Action(() => MiscTests.Invoke(groups, "btn_Click", MiscTests.Member(groups, "btn_Close"), EventArgs.Empty)));
        m_Ca.Wait(() => m_Ca.Ui(() => groups.IsDisposed), 10, "group dialog did not close");
        m_Ca.Wait(() => m_Ca.Ui(() => combo.Items.Contains("Family")), 10, "group list not rebuilt");
        // The expected order is All, Business, Family, Private, Customize. Family now comes before
        // Private.
        Assert.Equal(new[] { CConstant.GetInstance.CB_ALL, CConstant.GetInstance.CB_BUSINESS, "Family", CConstant.GetInstance.CB_PRIVATE, CConstant.GetInstance.CB_CUSTOMIZE },
            m_Ca.Ui(() => combo.Items.Cast<object>().Select(o => o.ToString()).ToArray()));

        groups = OpenPersonalGroups(combo);
        groups.BeginInvoke(new Action(() =>
        {
            DataGridView g = (DataGridView)MiscTests.Member(groups, "dgv_ContactList");
            // Row 1 is the place the move gave Family. Selecting and deleting are posted together,
            // because the delete raises a modal confirmation.
            g.CurrentCell = g.Rows[1].Cells["Group_Name"];
            MiscTests.Invoke(groups, "btn_Click", MiscTests.Member(groups, "btn_Delete"), EventArgs.Empty);
        }));
        m_Ca.Answer(CConstant.GetInstance.MBX_CG_CONFIRMATIONMSG, DialogResult.Yes);
        // Close once the delete is done (posted earlier, it would run inside the message box's loop).
        m_Ca.Wait(() => m_Ca.Ui(() => CDataBuffer.dtblContactGroupList.Select("Group_Name = 'Family'").Length == 0), 10, "group not deleted");
        groups.BeginInvoke(new Action(() => MiscTests.Invoke(groups, "btn_Click", MiscTests.Member(groups, "btn_Close"), EventArgs.Empty)));
        m_Ca.Wait(() => m_Ca.Ui(() => groups.IsDisposed), 10, "group dialog did not close");
        // Four items are left: All, Business, Private and Customize.
        m_Ca.Wait(() => m_Ca.Ui(() => !combo.Items.Contains("Family") && combo.Items.Count == 4), 10, "group not deleted");
    }

    CContactListGroup OpenPersonalGroups(ComboBox combo)
    {
        // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the handler is
        // called explicitly with the combo as sender.
        m_Ca.Ui(() => { combo.SelectedIndex = combo.Items.Count - 1; MiscTests.Invoke(m_Screen, "cb_ContactListGroup_SelectionChangeCommitted", combo, EventArgs.Empty); });
        return m_Ca.OpenForm<CContactListGroup>(10);
    }

    string[] GroupNames()
    {
        // Deleted rows are skipped, because reading a field of a deleted DataRow throws.
        return m_Ca.Ui(() => CDataBuffer.dtblMYListTab.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => r["Group_Name"].ToString()).ToArray());
    }

    void NewGroup(Form groups, string button, string name)
    {
        // The button passed in, btn_new or btn_Edit, is the sender. The name dialog opens modally
        // from it.
        groups.BeginInvoke(new Action(() => MiscTests.Invoke(groups, "btn_Click", MiscTests.Member(groups, button), EventArgs.Empty)));
        Form ask = m_Ca.OpenForm<CContact_List_AddNew>(10);
        Text(ask, "txt_GroupName", name);
        // Pressed directly, since OK closes the name dialog and does not open another dialog.
        m_Ca.Ui(() => ((Button)MiscTests.Member(ask, "btn_OK")).PerformClick());
        // Either the name shows up or the dialog is gone. A refused name closes the wait too, and
        // the caller's assertions catch that case.
        m_Ca.Wait(() => GroupNames().Contains(name) || m_Ca.Ui(() => ask.IsDisposed), 10, "name dialog did not close");
    }

    /// <summary>The supervisor's ICD actions are not in a Basic-Express login's row menu, which a right-click on Contact Name
    /// or on Message of another row opens at the default width (Message partly in view), the grid staying where it was; a
    /// left-click there opens the row's popup, the grid staying too.</summary>
    [Fact]
    public void RowMenuOffersNoSupervisorActions()
    {
        var grid = (DataGridView)MiscTests.Member(MiscTests.Member(m_Screen, "dgvContactList"), "dgvGrid");
        System.Drawing.Size size = m_Ca.Ui(() => m_Ca.Main.Size);
        // The main window is narrowed to 325 by 701 for the checks and set back to its saved size
        // at the end.
        m_Ca.Ui(() => m_Ca.Main.Size = new System.Drawing.Size(325, 701));
        MiscTests.ShowTab(m_Ca, Components.CCustomTabControl.TabCategorize.OwnPBX);
        // At least two rows are needed, so there is always a row other than the current one to
        // click.
        m_Ca.Wait(() => m_Ca.Ui(() => grid.Rows.Count) > 1, 10, "the own PBX's list has fewer than two rows");
        var menu = (ContextMenuStrip)MiscTests.Member(m_Screen, "ContactRightMenu");
        // Four clicks in all: right and then left, each on Contact and on MessageName.
        foreach (MouseButtons button in new[] { MouseButtons.Right, MouseButtons.Left })
        foreach (string column in new[] { "Contact", "MessageName" })
        {
            // A click on a row not selected, as the mouse gives it to the list: the grid and the spot stay on the column; a right-click opens the row menu, a left-click the row's popup.
            int offset = m_Ca.Ui(() => grid.HorizontalScrollingOffset);
            string name = null;
            Assert.Equal(column, m_Ca.Ui(() =>
            {
                // Row 1 is clicked when row 0 is current, and row 0 otherwise, so the click always
                // lands on a row that is not the current one.
                DataGridViewRow row = grid.Rows[grid.CurrentCell.RowIndex == 0 ? 1 : 0];
                name = row.Cells["Contact"].Value.ToString();
                System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(row.Cells[column].ColumnIndex, row.Index, false);
                MousePress(grid, button, cell.X + 5, cell.Y + 5);
                // HitTest gives a ColumnIndex below 0 off the cells, reported as "none". Otherwise
                // it returns the name of the column under the clicked point, which has to be the
                // column aimed at.
                return grid.HitTest(cell.X + 5, cell.Y + 5).ColumnIndex < 0 ? "none" : grid.Columns[grid.HitTest(cell.X + 5, cell.Y + 5).ColumnIndex].Name;
            }));
            // The click must not scroll the grid sideways.
            Assert.Equal(offset, m_Ca.Ui(() => grid.HorizontalScrollingOffset));
            if (button == MouseButtons.Left)
            {
                CContactListPopup popup = m_Ca.OpenForm<CContactListPopup>(5);
                Assert.Equal(name, m_Ca.Ui(() => ((Control)MiscTests.Member(popup, "lblName")).Text));
                m_Ca.Ui(() => popup.Hide());
                continue;
            }
            m_Ca.Wait(() => m_Ca.Ui(() => menu.Visible), 10, column + ": the row menu did not open");
            // A supervisor action counts as offered only when it is both Available and Enabled.
            string[] offered = m_Ca.Ui(() => new[] { "redirectToolStripMenuItem", "loginToolStripMenuItem", "logoutToolStripMenuItem", "listenInToolStripMenuItem", "overrideToolStripMenuItem", "takeOverToolStripMenuItem" }
                .Where(n => ((ToolStripItem)MiscTests.Member(m_Screen, n)).Available && ((ToolStripItem)MiscTests.Member(m_Screen, n)).Enabled).ToArray());
            // The menu is closed before the assertion, so a failure does not leave it open for
            // later tests.
            m_Ca.Ui(() => menu.Close());
            Assert.Empty(offered);
        }
        m_Ca.Ui(() => m_Ca.Main.Size = size);
    }
}
