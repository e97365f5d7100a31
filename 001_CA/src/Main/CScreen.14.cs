/*
 * Handles the main screen's contact-list interaction, keyboard shortcut dispatch, adding contacts
 * to a conference, network-server status changes and the "My List" tab strip. Key and function-key
 * input arrives through ProcessCmdKey or the KeyMapping methods, which route each action string
 * either to this form's own operations or to the active call's controller. Mouse and keyboard
 * handlers on dgvContactList keep mouseDownRowIndex, mouseUpRowIndex and mTotalSelectCells
 * current, and the mouse-up handler then picks a context menu or the contact popup.
 * RetrieveCurrentContact turns a grid row into a contact DataRow, which the conference code checks
 * and turns into a member before raising an add event. Network success and failure callbacks
 * update the shared network status, the MYList table and its lookup index, and the tab strip that
 * InitMyListTab builds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using CA.CallControl;
using CA.Common;
using CA.Contact;
using CA.DataAccess;
using CA.DataBase;
using CA.DataStructure;
using CA.NetworkDataStorage;
using CA.Network_Reconnection;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using Components.CCustomTextBox;
using Components.CDialog;
using Components.CForm;
using LoggerIF;

namespace CA.Main
{
    internal partial class CScreen : Components.CForm.CPanelForm
    {
        /// <summary>
        /// Intercepts Tab and Shift+Tab only while the left window is hidden in console or
        /// console-trial mode; returning true stops the default focus move, and every other key
        /// goes to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Tab:
                    // Plain Tab is redirected whatever control has focus, as long as the left
                    // window is hidden and the mode is console or console trial.
                    if (m_bIsHideLeftWindow && (CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        OnFocusEventMain(null,new EventArgs<string>("{TAB}"));
                        return true;
                    }
                    break;
                case Keys.Shift | Keys.Tab:
                    // Shift+Tab is redirected only when the function list has focus; from any
                    // other control the normal reverse tab order applies.
                    if (m_bIsHideLeftWindow && this.msFunctionList.Focused && (CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        OnFocusEventMain(null, new EventArgs<string>("+{TAB}"));
                        return true;
                    }
                    break;
                default:
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Brings this form to the front and gives it focus before sending the key text, because
        /// SendKeys delivers keystrokes to whichever window is active. "{TAB}" and "+{TAB}" are the
        /// SendKeys forms for Tab and Shift+Tab.
        /// </summary>
        public void OnFocusEvent(object sender, EventArgs<string> e)
        {
            this.Activate();
            this.Focus();
            SendKeys.Send(e.Value1);
        }

        #region "Method"
        /// <summary>
        /// When the grid gains focus with rows but no selection, the first row's Contact cell is
        /// selected and made current, so keyboard navigation has a start point. An empty grid is
        /// left as it is.
        /// </summary>
        private void dgvContactList_GotFocus(object sender, EventArgs e)
        {
            // SelectedCells is checked for null as well as for zero entries; both count as
            // "nothing selected".
            if ((this.dgvContactList.SelectedCells == null || this.dgvContactList.SelectedCells.Count == 0) && this.dgvContactList.Rows.Count > 0)
            {
                this.dgvContactList.Rows[0].Cells["Contact"].Selected = true;
                this.dgvContactList.CurrentCell = this.dgvContactList.Rows[0].Cells["Contact"];
            }
        }

        //For removing dependency between Search textbox and Dialpad
        public bool IsSearchBoxFocus 
        {
            // True when either the search text box or the dial combo box has focus, and false only
            // when neither does.
            get 
            {
                if (!tbSearchBox.Focused && !cbDialBox.Focused) return false;
                else return true;
            }
        
        }

        /// <summary>
        /// Maps a function-key action name to a screen operation and returns true only when an
        /// operation actually ran. Unknown names and actions whose preconditions fail return false,
        /// so the caller can tell whether the key was consumed.
        /// </summary>
        public bool KeyMapping_Function(string keyData)
        {
            bool retVal = false;
            switch (keyData)
            {
                case "Speed Dial":
                    // Speed Dial is skipped while speed dial is restricted.
                    if (!CDataBuffer.boIsSpeedDialRestrict)
                    {
                        this.DropDownItemsClicked("speedDialToolStripMenuItem"); retVal = true;
                    }
                    break;
                case "Pick Up":
                    // Pick Up runs only when this client's call state string is "Idle" and the
                    // current contact's extension status is Ringing. The status is read from
                    // currentContact, so a contact must already be selected.
                    if ((CDataBuffer.strCallState == "Idle") && (CDataStrucMain.LineStatus)this.currentContact[CSchema.ExtStatus] == CDataStrucMain.LineStatus.Ringing)
                    {
                        this.ExecuteOperation((int)CConstInfo.CONTEXTMENU.PICKUP); retVal = true;
                    }
                    break;
                case "Start Chat":
                    // Chat is gated on a different menu item depending on the mode: the normal
                    // chat button outside supervisor mode, the supervisor start-chat item inside
                    // it. Either enabled item is enough.
                    bool isChatEnable = (this.btnChatToolStripMenuItem.Enabled && CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor);
                    bool isSupervisorStartChatEnable = (this.startChatToolStripMenuItem.Enabled && CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor);
                    if (isChatEnable || isSupervisorStartChatEnable)
                    {
                        this.ExecuteOperation((int)CConstInfo.CONTEXTMENU.CHAT); retVal = true;
                    }
                    break;
                case "Forward/Do Not Disturb":
                    // Forward/Do Not Disturb, Account and Group Conference have no precondition
                    // here, so they always report true.
                    this.FwdDNDPopup(this.currentFwdDNDInfo); retVal = true;
                    break;
                case "Redial":
                    // Redial needs a non-empty last dialed number; with none stored the key is not
                    // consumed.
                    if (!string.IsNullOrEmpty(CDataBuffer.strLastDialedNum))
                    {
                        MakeCall(CDataBuffer.strLastDialedNum); retVal = true;
                    }
                    break;
                case "Account":
                    CA.Function_Key.CFunctionKeyActions.AccountCode(); retVal = true;
                    break;
                case "Group Conference":
                    this.ExecuteOperation((int)CConstInfo.CONTEXTMENU.ADDTOCONFERENCE); retVal = true;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Dispatches a call-control action to the call controller stored in CMain.htActiveCalls
        /// under activeID, or handles it on this form. Returns true when the action was handled.
        /// Any exception is logged and false is returned.
        /// </summary>
        public bool KeyMapping_CallControlFunction(string keyData, string activeID, string incomingID)
        {
            bool retVal = false;
            try
            {
                switch (keyData)
                {                   
                    case "Send Tone (DTMF)":
                    case "Transfer to Voice Mail":
                    case "Record to Voice Mail":
                    case "Write Memo":
                    case "Message":
                    case "Set Call Back":
                    case "Call waiting tone":
                    case "Send Flash (EFA)":
                    case "Transfer":
                    case "Automatic Unscreened Transfer for Operator Console":
                    case "Hold":
                    case "Conference":
                    case "Auto Park":
                    case "Manual Park":
                    case "Split":
                    case "Release":
                        // The Hashtable indexer yields null for an unknown activeID, so calling
                        // KeyMapping_Function on it throws; the catch below logs this and the
                        // method returns false.
                        retVal = ((CCallControl)CMain.htActiveCalls[activeID]).KeyMapping_Function(keyData);
                        break;
                    case "Listen in":
                    case "Override(Conference)":                  
                    case "Take Over":
                        //ignore this CallControl method for supervisor in ICD
                        if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
                        { 
                            // Outside supervisor mode these three actions go to the call
                            // controller like the other call-control keys.
                            retVal = ((CCallControl)CMain.htActiveCalls[activeID]).KeyMapping_Function(keyData); 
                        }
                        else if (this.btnSendEmailToolStripMenuItem.Enabled)//only allow in ICD supervisor, and the current ICD group is selected
                        {
                            // In supervisor mode each name maps to its own ICD operation code:
                            // "Listen in" to 11, "Override(Conference)" to 12, and "Take Over" to
                            // 13. When the e-mail button is disabled nothing runs and false is
                            // returned.
                            if (keyData == "Listen in")
                            {
                                ExecuteICDOperation(11);
                            }
                            else if (keyData == "Override(Conference)")
                            {
                                ExecuteICDOperation(12);
                            }
                            else
                            {
                                ExecuteICDOperation(13);
                            }
                            retVal = true;  
                        }
                        break;
                    case "Answer":
                        {
                            // Answer always reports true once AnswerCall returns without throwing.
                            AnswerCall(); retVal = true;
                            break;
                        }
                    case "Redirect":
                        {
                            // A temporary button is created only so the shared function-key click
                            // handler, which dispatches on the sender's Name, takes its redirect
                            // branch. The incoming call ID and the "Incoming" tag travel in the
                            // event args, and the button is disposed once the handler returns.
                            ToolStripButton tsBtn = new ToolStripButton();
                            tsBtn.Name = "tsRedirectCall";
                            this.functionkey_buttonClicked_Event(tsBtn, new EventArgs<string, string>(incomingID, "Incoming")); retVal = true;
                            tsBtn.Dispose();
                            break;
                        }
                    case "Start Chat":
                        {
                            ToolStripButton tsBtn = new ToolStripButton();
                            // Finding activeID in the active-call table decides the branch: a
                            // found row means chat from an established call ("tsStartChat", empty
                            // tag), otherwise the ID is treated as an incoming call
                            // ("tsIncomingStartChat", "Incoming" tag).
                            DataRow drow = CClsCallControl.dtblActiveCall.Rows.Find(activeID);
                            // CancelEdit ends any edit left open on the found row, so the lookup
                            // makes no change to the active-call table.
                            if (drow != null) { tsBtn.Name = "tsStartChat"; this.functionkey_buttonClicked_Event(tsBtn, new EventArgs<string, string>(activeID, "")); drow.CancelEdit(); }
                            else { tsBtn.Name = "tsIncomingStartChat"; this.functionkey_buttonClicked_Event(tsBtn, new EventArgs<string, string>(activeID, "Incoming")); }
                            tsBtn.Dispose(); retVal = true;
                            break;
                        }
                }
            }
            catch (Exception ex)
            { CErrorLog.writeError("[CScreen- KeyMapping_CallControlFunction]" + ex.Message); }
            return retVal;
        }
        #endregion


        #region "Callback"
        /// <summary>
        /// Closing the function list's drop-down is all the Escape key does here.
        /// </summary>
        private void func01ToolStripMenuItem_EscapeButton_Press(object sender, EventArgs e)
        {
            this.dmFunctionList.DropDown.Close();

        }
        #endregion

        /// <summary>
        /// Counts whole selected rows, not cells, despite the local variable's name.
        /// </summary>
        public int GetSelectedRowsCount()
        {
            int iSelectedCellCnt;
            iSelectedCellCnt = this.dgvContactList.SelectedRows.Count;
            return iSelectedCellCnt;
        }
        //sort list before return
        public ArrayList GetSelectedCell()
        {
            // Holds the selected DataGridViewRow objects, sorted by CSortSelection, not in the
            // order the grid reports them.
            ArrayList rows = new ArrayList();
            rows.AddRange(dgvContactList.SelectedRows);
            rows.Sort(new CSortSelection());
            return rows;
        }

        /// <summary>
        /// Returns true if at least one selected row has the given contact type. The loop keeps
        /// running after a match, so the result only depends on whether any row matched.
        /// </summary>
        private bool ContactTypeExistedInSelection(CEnum.CAContactType contactType)
        {
            bool bExisted = false;
            ArrayList item = GetSelectedCell();
            foreach (DataGridViewRow row in item)
            {
                // Equals on the boxed cell value compares against a boxed int, so it matches only
                // when the cell holds an int with the enum's numeric value.
                if (row.Cells[CSchema.ContactType].Value.Equals((int)contactType)) { bExisted = true; }
                else { continue;  }
            }
            item = null;
            return bExisted;
        }

        /// <summary>
        /// Records the row under the pointer at press time; -1 marks a press outside any data row.
        /// MouseUp compares it with the release row.
        /// </summary>
        private void dgvContactList_MouseDown(object sender, MouseEventArgs e)
        { mouseDownRowIndex = dgvContactList.GetRowColIndex(e.X, e.Y, Components.CContactList.CCAContactList.RowColIndex.Row); }

        private void dgvContactList_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The row index at release is compared with the press row, so a drag between rows
                // does not count as a click on one contact.
                mouseUpRowIndex = dgvContactList.GetRowColIndex(e.X, e.Y, Components.CContactList.CCAContactList.RowColIndex.Row);

                int mouseUpColumnIndex = dgvContactList.GetRowColIndex(e.X, e.Y, Components.CContactList.CCAContactList.RowColIndex.Col);
                // The column's model index is replaced by its DisplayIndex, so the Contact-column
                // test below follows the visual order after the user reorders columns. A negative
                // index (no column) stays as it is.
                if (mouseUpColumnIndex >= 0) mouseUpColumnIndex = dgvContactList.Columns[mouseUpColumnIndex].DisplayIndex; // position on screen
                // The selection count is refreshed here, not only on key-up, so the menu choice
                // below sees the selection the click produced.
                mTotalSelectCells = GetSelectedRowsCount();

                // Right-click chooses a menu from the selection and position. The space menu
                // appears only with no selection and only when m_ContactRightMenuOnSpace is set.
                // Contact menus need the press to start on a row and the release to be at or right
                // of the Contact column as shown.
                if (e.Button == MouseButtons.Right)
                {
                    // An empty selection shows the space menu only when that option is on; if it
                    // is off nothing is shown in this branch.
                    if ((mTotalSelectCells == 0) && m_ContactRightMenuOnSpace)
                    {
                        //Show menu on space
                        ContactRightMenuOnSpace.Show(Control.MousePosition);
                    }
                    else if ((mTotalSelectCells >= 1) && (mouseDownRowIndex >= 0) && (mouseUpColumnIndex >= dgvContactList.Columns[CSchema.Contact].DisplayIndex))
                    {
                        //Load different Right click menu for tranferring
                        if (dgvContactList.Rows[dgvContactList.SelectedCells[0].RowIndex].Cells[CSchema.ContactType].Value.Equals((int)CEnum.CAContactType.SpeedDial) && (mTotalSelectCells == 1))
                        { SpeedDialRightMenu.Show(Control.MousePosition); }
                        else { ContactRightMenu.Show(Control.MousePosition); }
                    }
                    else { /*Ignore cases*/}
                    // This header test is separate from the branch above: when both press and
                    // release are outside data rows, at or right of the Contact column, the header
                    // menu for toggling columns is also shown.
                    if (mouseUpRowIndex == -1 && mouseDownRowIndex == -1 && mouseUpColumnIndex >= dgvContactList.Columns[CSchema.Contact].DisplayIndex)
                    { HeaderRightMenu.Show(Control.MousePosition); }
                }
                else if (e.Button == MouseButtons.Left && mouseDownRowIndex >= 0 && mouseUpRowIndex == mouseDownRowIndex && mTotalSelectCells == 1)
                { ShowContactPopup(); }
            }
            catch (Exception ex)
            { CErrorLog.writeError("[CScreen - dgvContactList_MouseUp]" + ex.Message); }
        }
        /// <summary>
        /// Keeps mTotalSelectCells in step with selection changes made by keyboard, which the
        /// mouse-up handler would otherwise miss.
        /// </summary>
        private void dgvContactList_KeyUp(object sender, KeyEventArgs e)
        {
            mTotalSelectCells = this.GetSelectedRowsCount();
        }

        /// <summary>
        /// Builds the contact DataRow for a grid row, or for a data row when no grid row is given.
        /// Both null returns null. The grid row wins when present: its bound row replaces drRow.
        /// The contact type decides which source holds the full contact data, and any exception is
        /// logged, leaving whatever drOutput held at that point.
        /// </summary>
        private DataRow RetrieveCurrentContact(DataGridViewRow dgvRow, DataRow drRow)
        {
            DataRow drOutput = null;//return val is a copy of datarow , can be used to run any operation
            if (dgvRow == null && drRow == null)
            { return null; }
            else
            {
                if (dgvRow != null) { drRow = ((DataRowView)dgvRow.DataBoundItem).Row; }
                try
                {
                    int contactID = -1;
                    // Only SpeedDial, Personal, Common, Network and MYList are handled; any other
                    // type returns null.
                    switch ((CEnum.CAContactType)drRow[CSchema.ContactType])
                    {
                        case CEnum.CAContactType.SpeedDial:
                            drOutput = ParseSpeedDialContact(dgvRow);
                            break;
                        case CEnum.CAContactType.Personal:
                            {
                                if (CDataBuffer.dtblContactList != null)
                                {
                                    // The contact table is locked while the row is looked up by
                                    // contactID and copied, so the copy is read under one lock.
                                    lock (CDataBuffer.dtblContactList)
                                    {
                                        contactID = (int)drRow[CSchema.contactID];
                                        drOutput = CDataBuffer.dtblContactList.Rows.Find(contactID);
                                        if (drOutput != null)
                                        {
                                            // The row from CDtblSchema.CurrentContactStructure
                                            // receives the found contact's values through
                                            // ItemArray, and its status columns are then
                                            // overwritten, so the result combines stored contact
                                            // data with live status.
                                            DataRow CurrentContactDataRow = CDtblSchema.CurrentContactStructure;
                                            CurrentContactDataRow.ItemArray = drOutput.ItemArray;
                                            // In basic mode the live statuses come from
                                            // ContactStatusCtrl, keyed by the office phone. In
                                            // other modes they are copied from the grid's row,
                                            // which also supplies the ICD login and ICD group
                                            // flags that basic mode does not set.
                                            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.basic)
                                            {
                                                CurrentContactDataRow[CSchema.ExtStatus] = ContactStatusCtrl.m_singleton.GetPhoneStatus(CurrentContactDataRow[CSchema.Phone_Office].ToString());
                                                CurrentContactDataRow[CSchema.CAStatus] = ContactStatusCtrl.m_singleton.GetCALoginStatus(CurrentContactDataRow[CSchema.Phone_Office].ToString());
                                                CurrentContactDataRow[CSchema.AbsentMsg] = ContactStatusCtrl.m_singleton.GetAbsentMessage(CurrentContactDataRow[CSchema.Phone_Office].ToString());
                                                CurrentContactDataRow[CSchema.FwdDND] = ContactStatusCtrl.m_singleton.GetFwdDNDStatus(CurrentContactDataRow[CSchema.Phone_Office].ToString());
                                            }
                                            else
                                            {
                                                CurrentContactDataRow[CSchema.ExtStatus] = drRow[CSchema.ExtStatus];
                                                CurrentContactDataRow[CSchema.CAStatus] = drRow[CSchema.CAStatus];
                                                CurrentContactDataRow[CSchema.AbsentMsg] = drRow[CSchema.AbsentMsg];
                                                CurrentContactDataRow[CSchema.FwdDND] = drRow[CSchema.FwdDND];
                                                CurrentContactDataRow[CSchema.IsICDLogin] = drRow[CSchema.ICDStatus];
                                                CurrentContactDataRow[CSchema.IsICDGroup] = drRow[CSchema.IsICDGroup];
                                            }
                                            CurrentContactDataRow[CSchema.Voice_Mail] = drRow[CSchema.VoiceMail];//Update VoiceMail flag
                                            CurrentContactDataRow[CSchema.IsCentralizedVM] = drRow[CSchema.IsCentralizedVM];//Update IsCentralizedVM flag
                                            CurrentContactDataRow[CSchema.IsManualKeyInVM] = drRow[CSchema.IsManualKeyInVM];//Update IsVMKeyEnable flag
                                            drOutput = CurrentContactDataRow;
                                        }
                                    }
                                }
                            }
                            break;
                        case CEnum.CAContactType.Common:
                        case CEnum.CAContactType.Network:
                            {
                                // Common and Network contacts are looked up again by office phone
                                // and PBX association ID. Only a found row is parsed and given the
                                // grid row's states through TakeRowStates; if none is found, null
                                // is returned.
                                string phoneOffice = drRow[CSchema.PhoneOffice].ToString();
                                int pbxAssocID = (int)drRow[CSchema.PBXAssocId];
                                drOutput = SelectOwnOrNetworkComContact(phoneOffice, pbxAssocID);
                                if (drOutput != null)
                                {
                                    drOutput = ParseComContact(drOutput, pbxAssocID);
                                    TakeRowStates(drOutput, drRow);
                                }
                                break;
                            }
                        case CEnum.CAContactType.MYList:
                            {
                                contactID = (int)drRow[CSchema.contactID];
                                drOutput = ParseMyListContact(contactID, drRow);
                                break;
                            }
                    }
                }
                catch (Exception ex)
                { CErrorLog.writeError("[CScreen - RetrieveCurrentContact]" + ex.Message); }
                return drOutput;
            }
        }
        
        /// <summary>
        /// Shows or hides a contact-list column to match the clicked header menu item's Checked
        /// value. Item names not listed leave every column unchanged.
        /// </summary>
        private void HeaderRightMenu_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            switch (menuItem.Name)
            {
                case "HdrOfficeToolStripMenuItem":
                    dgvContactList.Columns["PhoneOffice"].Visible = menuItem.Checked;
                    break;
                case "HdrPBXCodeToolStripMenuItem":
                    dgvContactList.Columns[CSchema.Location].Visible = menuItem.Checked;
                    break;
                case "HdrMobileToolStripMenuItem":
                    dgvContactList.Columns["PhoneMobile"].Visible = menuItem.Checked;
                    break;
                case "HdrHomeToolStripMenuItem":
                    dgvContactList.Columns["PhoneHome"].Visible = menuItem.Checked;
                    break;
                case "HdrSecretaryToolStripMenuItem":
                    dgvContactList.Columns["PhoneSecretary"].Visible = menuItem.Checked;
                    break;
                case "HdrEmailToolStripMenuItem":
                    dgvContactList.Columns["Email"].Visible = menuItem.Checked;
                    break;
                case "HdrEmailToSMSToolStripMenuItem":
                    dgvContactList.Columns["EmailToSMS"].Visible = menuItem.Checked;
                    break;
            }
        }
       
        /// <summary>
        /// Looks the column up by name; the name must match an existing column in dgvContactList.
        /// </summary>
        internal bool GetContactListColVisible(string pstrColumnName)
        {
            return dgvContactList.Columns[pstrColumnName].Visible;
        }

        internal int GetContactListColWidth(string pstrColumnName)
        {
            return dgvContactList.Columns[pstrColumnName].Width;
        }

        #region "Add member to conference"
#region "rgn-addmember"

        /// <summary>
        /// Accepts dropped contact-list rows and tries to add each one as a conference member.
        /// Anything that is not an ArrayList is ignored. Entries that are not grid rows become
        /// null, and AddMemberToConference skips null rows.
        /// </summary>
        public void OnConfRoomDrapDropEvent(object item)
        {
            ArrayList rows = item as ArrayList;
            if (rows == null) return;
            DataRow dr = null;
            bool bHasError = false;

            for (int i = 0; i < rows.Count; i++)
            {
                dr = this.RetrieveCurrentContact(rows[i] as DataGridViewRow, null);
                // bHasError is only ever set, never cleared, so one rejected row is enough to show
                // the warning after the loop.
                AddMemberToConference(dr, ref bHasError);
                // CancelEdit ends any edit left open on the retrieved row, so building the member
                // does not keep changes on it.
                if (dr != null) { dr.CancelEdit(); }
            }
            rows = null;
            // One general warning is shown for the whole drop, however many rows were rejected;
            // rows that passed have already been added.
            if (bHasError) //Show Warning message
            {CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_ADDMEMBERGENERALERROR, CMessageBox.buttontype.OKOnly, "Communication Assistant", CMessageBox.iconType.Error); }            
        }
        #endregion
        /// <summary>
        /// Sets visibility and enabled state of both "add member to conference" menu items, which
        /// are always kept equal. Any exception is logged and the items keep their previous state.
        /// </summary>
        private void UpdateConferenceOperationButton(bool bDisableAll, bool bIsMultipleSelect)
        {
            try
            {
                bool isAllowEnableConferenceFeature = CDataBuffer.IsAllowEnableConferenceFeature();
                bool isConfRoomOpened = false;
                isConfRoomOpened = CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened;
                // With no current contact the items are shown when the conference feature is
                // allowed but stay disabled.
                if (currentContact == null)
                {
                    this.addMemberToConferenceToolStripMenuItem1.Visible = this.addMemberToConferenceToolStripMenuItem.Visible = isAllowEnableConferenceFeature;
                    this.addMemberToConferenceToolStripMenuItem1.Enabled = this.addMemberToConferenceToolStripMenuItem.Enabled = false;
                    return;
                }
                //RULE: Only personal contacts are enabled for single selection. Otherwise hidden.
                if (!(bIsMultipleSelect) && (int)currentContact[CSchema.Contact_Type] != (int)CEnum.CAContactType.Personal)
                {
                    this.addMemberToConferenceToolStripMenuItem1.Visible = this.addMemberToConferenceToolStripMenuItem.Visible = false;
                    return;
                }                
                // From here the items are visible whenever the feature is allowed, and enabled
                // only while the conference room edit window is open.
                this.addMemberToConferenceToolStripMenuItem1.Visible = this.addMemberToConferenceToolStripMenuItem.Visible = isAllowEnableConferenceFeature;
                this.addMemberToConferenceToolStripMenuItem1.Enabled = this.addMemberToConferenceToolStripMenuItem.Enabled = isConfRoomOpened;
                // A lost LAN connection disables the items but leaves them visible; bDisableAll is
                // checked only when the LAN is connected, and then it hides and disables them.
                if (!this.bIsLANConnected)
                {
                    this.addMemberToConferenceToolStripMenuItem1.Enabled = this.addMemberToConferenceToolStripMenuItem.Enabled = false;
                }
                else if (bDisableAll)
                {
                    this.addMemberToConferenceToolStripMenuItem1.Visible = this.addMemberToConferenceToolStripMenuItem.Visible = false;
                    this.addMemberToConferenceToolStripMenuItem1.Enabled = this.addMemberToConferenceToolStripMenuItem.Enabled = false;
                }
            }
            catch (Exception ex)
            { CErrorLog.writeError("[CScreen-UpdateConferenceOperationButton]" + ex.Message.ToString()); }
        }
        
        /// <summary>
        /// Turns a contact row into a conference member and raises an add-member event, or sets
        /// bHasError when the contact cannot be added. Only personal contacts qualify, and a null
        /// row is ignored without setting the flag.
        /// </summary>
        private void AddMemberToConference(DataRow dr, ref bool bHasError)
        {
            if (dr == null) { return; }
            if ((int)dr[CSchema.Contact_Type] != (int)CEnum.CAContactType.Personal)
            {
                CDebugLog.writeInfo("[Main-Operation] Add Conference Member - Only allowed contact type is phone");
                bHasError = true;
            }
            else
            {
                //Information for conference members
                clsConferenceUser conferenceUser = new clsConferenceUser();               
                // A contact on another PBX gets that server's access code and IP address and the
                // network server type; a contact on the own server uses this client's server IP.
                if ((int)dr["PBXAssocId"] != CDataBuffer.OwnServerAscId)
                {
                    conferenceUser.ServerType = CDataStrucServerInfor.serverType.networkServer;
                    conferenceUser.PBXAccessCode = clsNetworkOperationData.m_singleton.GetPBXAccessCode((int)dr["PBXAssocId"]);
                    conferenceUser.ServerIP = clsNetworkOperationData.m_singleton.GetServerIPAddress((int)dr["PBXAssocId"]);
                }
                else { conferenceUser.ServerIP = CDataBuffer.strIP; }
                // In server mode the row's ServerID is used, and when it is empty the network data
                // supplies the ID for the contact's PBX association.
                if (CDataBuffer.boIsServerMode)
                {
                    conferenceUser.ServerID = dr["ServerID"].ToString();
                    if (string.IsNullOrEmpty(conferenceUser.ServerID))
                    { conferenceUser.ServerID = clsNetworkOperationData.m_singleton.GetNetworkServerID((int)dr["PBXAssocId"]); }
                }
                conferenceUser.IsOwnServer = ((int)dr["PBXAssocId"] == CDataBuffer.OwnServerAscId ? true : false);
                conferenceUser.OfficePhone = dr[CSchema.Phone_Office].ToString();
                // An external flag of "1" sends the office number through the dial-number modifier
                // and marks the member OTHER. Otherwise the access code is prefixed directly: code
                // "8" and office "2001" give "82001".
                if (dr[CSchema.Ext_Flag].ToString().Trim().Equals("1"))
                {
                    conferenceUser.OfficePhone = ConferencePhoneNumberModifier(conferenceUser.OfficePhone, conferenceUser.PBXAccessCode);
                    conferenceUser.ExtensionFlag = clsUser.EXTFLAG.OTHER;
                }
                else
                    conferenceUser.OfficePhone = conferenceUser.PBXAccessCode.Trim() + conferenceUser.OfficePhone;
                conferenceUser.MobilePhone = ConferencePhoneNumberModifier(dr[CSchema.Phone_Mobile].ToString(), conferenceUser.PBXAccessCode);
                conferenceUser.HomePhone = ConferencePhoneNumberModifier(dr[CSchema.Phone_Home].ToString(), conferenceUser.PBXAccessCode);
                // The checks run in order and the first failure wins: the contact is the local
                // user's own extension, the chosen extension is empty, the member already exists,
                // or the conference already counts 31 members. For example, with 31 members
                // present, a 32nd is refused.
                if (CDataBuffer.strExt.Trim().Equals(conferenceUser.GetSelectedExt(false)))
                {
                    //Host
                    bHasError = true; //Show exception BOX 
                }
                else if (string.IsNullOrEmpty(conferenceUser.GetSelectedExt(false)))
                {
                    bHasError = true; //Show exception message box
                }
                else if (CDataBuffer.m_ConferenceData.ConferenceSettingData.IsMemberExist(conferenceUser))
                {
                    bHasError = true; //Show member already exist message box
                }
                else if (CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() >= 31)
                {
                    //Conf reach max limit!
                    bHasError = true; //Show exception message box
                }
                else
                {
                    conferenceUser.CAContactType = (CEnum.CAContactType)dr[CSchema.ContactType];
                    conferenceUser.ContactIndex = (int)dr[CSchema.Tab_Group];
                    // The display name is "Last First" and is trimmed. When both parts are empty
                    // the result is a single space, which trims to empty, so Contact_Name is used
                    // instead.
                    conferenceUser.DisplayName = dr[CSchema.Last_Name].ToString() + " " + dr[CSchema.First_Name];
                    if (string.IsNullOrEmpty(conferenceUser.DisplayName.Trim()))
                        conferenceUser.DisplayName = dr["Contact_Name"].ToString();
                    conferenceUser.DisplayName = conferenceUser.DisplayName.Trim();
                    //Trigger event
                    ConfSettingStruct triggerSetting = new ConfSettingStruct();
                    // The member is copied into a new settings structure, and the conference
                    // data's event then carries out the actual add.
                    triggerSetting.User.Copy(conferenceUser);
                    CDataBuffer.m_ConferenceData.TriggerOnConfSettingEvents(ConfSettingStruct.EVENTTYPE.ADDMEMBER, triggerSetting);
                }
            }
        }

        /// <summary>
        /// Prepares a phone number for conference dialing. Empty input returns empty. A number at
        /// least as long as the dial modifier's minimum length goes through the dial modifier; a
        /// shorter one only gets the access code in front. For example, with a minimum of 6, "2001"
        /// becomes access code + "2001".
        /// </summary>
        private string ConferencePhoneNumberModifier(string strPhoneNo, string strPBXAccessCode)
        {
            if (string.IsNullOrEmpty(strPhoneNo)) { return string.Empty; }
            if (strPhoneNo.Length >= GlobalData.CGlobalDialModifier.GetInstance().DMMinLength())
            {
                return CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(strPhoneNo, string.Empty, false);
            }
            else
            {
                return strPBXAccessCode.Trim() + strPhoneNo;
            }
        }
#endregion

        #region Network Operation
        /// <summary>
        /// Call Reconnect network server before CALogin success
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"> value=Ascid</param>
        public void m_singleton_NetworkSuccess(object sender, EventArgs<int> e)
        {
            // Network events may arrive off the UI thread; BeginInvoke queues the same method on
            // the form's thread and returns at once, and the queued call then takes the else
            // branch.
            if (this.InvokeRequired)
            { this.BeginInvoke(new NetworkEventHandler(m_singleton_NetworkSuccess), new object[] { sender, e }); }
            else
            {
                clsNetworkOperationData.m_singleton.UpdateNetworkStatus(e.Value1, CDataStrucServerInfor.NetworkStatus.Connected);
                // Every call marks the server connected; the MyList tab and its rows are updated
                // only when bIsAcq is false.
                if (!bIsAcq)
                {
                    this.tab_MyList.EnableOrDisableTab(Components.CCustomTabControl.TabCategorize.NetworkPBX, e.Value1, true);
                    UpdateMyListNetworkStatus(e.Value1);
                }
            }
        }
        
        /// <summary>
        /// Refreshes MYList rows that belong to the reconnected server by copying live status from
        /// that server's common contact list. It then rebuilds the PBXAssocId/PhoneOffice index
        /// because the association IDs may have changed. Any exception is logged, and rows updated
        /// before it keep their new values.
        /// </summary>
        private void UpdateMyListNetworkStatus(int ascId)
        {
            try
            {
                DataTable dtblNetwork = CBaseNetworkDataInfo.m_Singleton.Get(ascId, CstaAPICallType.CommonContactList) as DataTable;
                string networkServerID = clsNetworkOperationData.m_singleton.GetNetworkServerID(ascId);
                // Single quotes in the server ID are doubled so the ID stays one literal in the
                // DataTable.Select filter; a null ID filters on an empty string.
                string searchFilter = String.Format("{0}='{1}'", CSchema.ServerID, (networkServerID ?? string.Empty).Replace("'", "''"));
                DataRow[] selectedRows = CDataBuffer.g_dsContactListInfo.Tables["MYList"].Select(searchFilter);
                if (selectedRows.Length > 0)
                {
                    string pbxName = clsNetworkOperationData.m_singleton.GetPBXName(ascId);
                    foreach (DataRow dr in selectedRows)
                    {
                        // Rows are matched by office phone through the network table's primary
                        // key. A match clears ExtFlag and copies status, association ID and PBX
                        // name; no match sets ExtFlag to 1.
                        DataRow buddy = dtblNetwork.Rows.Find(dr[CSchema.PhoneOffice].ToString());
                        if (buddy != null)
                        {
                            dr[CSchema.ExtFlag] = 0;
                            dr[CSchema.ExtStatus] = buddy[CSchema.ExtStatus];
                            dr[CSchema.FwdDND] = buddy[CSchema.FwdDND];
                            dr[CSchema.CAStatus] = buddy[CSchema.CAStatus];
                            dr[CSchema.AbsentMsg] = buddy[CSchema.AbsentMsg];
                            dr[CSchema.PBXAssocId] = ascId;
                            dr[CSchema.Location] = new CCSSortableItem(pbxName);
                        }
                        else
                        {
                            dr[CSchema.ExtFlag] = 1;
                        }
                        // AcceptChanges commits each row at once, so these status updates do not
                        // show up as pending changes in the MYList table.
                        dr.AcceptChanges();
                    }
                    // The old index is released before a new one is built, because the PBXAssocId
                    // values it was keyed on have just been rewritten.
                    CDataBuffer.MyListPhoneOfficeIndex?.Release();
                    CDataBuffer.MyListPhoneOfficeIndex = null;
                    CDataBuffer.MyListPhoneOfficeIndex = new DataTableIndexer<DataRow, int, string>(CDataBuffer.g_dsContactListInfo.Tables["MYList"], CSchema.PBXAssocId, CSchema.PhoneOffice);
                }
                // The selected contact gets the same association ID when it belongs to the same
                // server ID, so operations on it target the reconnected PBX.
                if (currentContact != null && currentContact[CSchema.ServerID].ToString() == networkServerID)
                {
                    currentContact[CSchema.PBXAssocId] = ascId;
                    currentContact.AcceptChanges();
                }

                dtblNetwork = null;
                selectedRows = null;
            }
            catch (Exception ex)
            { CErrorLog.writeError(string.Format("[CScreen - UpdateMyListNetworkStatus] {0}", ex.Message)); }
        }

        /// <summary>
        /// On a network failure for the given association ID, logs that server out, clears its
        /// cached data, marks it disconnected and queues a reconnect with the FailRetry command, in
        /// that order.
        /// </summary>
        public void m_singleton_NetworkFail(object sender, EventArgs<int> e)
        {
            CClientEngineClientIF.CALogout(e.Value1, false);
            CBaseNetworkDataInfo.m_Singleton.Clear(e.Value1);
            clsNetworkOperationData.m_singleton.UpdateNetworkStatus(e.Value1, CDataStrucServerInfor.NetworkStatus.DISCONNECTED);
            //Add Reconnect operation 
            NetworkReconnection.m_singleton.Enqueue(e.Value1, clsNetworkOperationData.m_singleton.GetNetworkServer(e.Value1), CA.IBaseNetworkAcqAPI.Cmd.FailRetry);
        }
        #endregion

        #region "Init my list tab"

        /// <summary>
        /// Rebuilds the MyList tab strip from scratch: user groups ordered by Sequence first, then
        /// the own-server tab, then one tab per other server that is shown and is not the own
        /// server. Does nothing when bIsAcq is set.
        /// </summary>
        public void InitMyListTab()
        {
            if (bIsAcq) return;
            this.tab_MyList.ClearList();
            if (CDataBuffer.dtblMYListTab != null)
            {
                //Add Other server tab
                CDataBuffer.dtblMYListTab.DefaultView.Sort = "Sequence ASC ";
                // Setting Sort on the default view orders the group tabs by their Sequence column
                // before they are added.
                foreach (DataRowView viewRow in CDataBuffer.dtblMYListTab.DefaultView)
                { this.tab_MyList.AddTab(viewRow[CSchema.Group_Name].ToString(), (int)viewRow["ID"], Components.CCustomTabControl.TabCategorize.MyList, true); }
            }
            //Add Own Server Tab
            this.tab_MyList.AddTab(CDataBuffer.OwnServerName, CDataBuffer.OwnServerAscId, Components.CCustomTabControl.TabCategorize.OwnPBX, true);

            //Add network tab
            if (CDataBuffer.g_lstOtherCAServersInfoList != null)
            {
                foreach (CDataStrucServerInfor.OtherCAServersInfo detail in CDataBuffer.g_lstOtherCAServersInfoList)
                {
                    if (detail.AscId == CDataBuffer.OwnServerAscId || !detail.bIsShow) { continue; }
                    else
                    {
                        // The last AddTab argument is true only for servers whose status is
                        // Connected, so disconnected servers get a tab that
                        // m_singleton_NetworkSuccess can enable later.
                        bool bIsCurrentTabDisable = (detail.Status == CDataStrucServerInfor.NetworkStatus.Connected ? true : false);
                        this.tab_MyList.AddTab(detail.CAServerName, detail.AscId, Components.CCustomTabControl.TabCategorize.NetworkPBX, bIsCurrentTabDisable);
                    }
                }
            }
            // Called once after every tab is added, so the strip is laid out for its final set of
            // tabs.
            this.tab_MyList.UpdateControls();//redraw to get desire size displayed
           
            this.tab_MyList.SpecialFunctionButton.Enabled = true;
            CCustomToolTip.AttachToolTips(this.tab_MyList.SpecialFunctionButton, CConstant.GetInstance.CB_CUSTOMIZE);
        }

        /// <summary>
        /// Opens the group-customize dialog modally and, on OK, rebuilds the tab strip and restores
        /// the tab that was active before. The dialog is always disposed and the field cleared
        /// afterwards, so the next click creates a fresh one.
        /// </summary>
        private void tab_MyList_SpecialFunctionButton_Clicked(object sender, EventArgs e)
        {
            DialogResult m_dlgResult = DialogResult.None;
            
                // The active tab is saved before the dialog opens because InitMyListTab clears all
                // tabs.
                Components.CCustomTabControl.TabProperties oldTabSelection = this.tab_MyList.ActiveTab;
                if (Fm_ContactGroupCustomize == null || Fm_ContactGroupCustomize.IsDisposed)
                { Fm_ContactGroupCustomize = new CContactListGroup(CA.Contact.Mode.MyListTab); }

                Fm_ContactGroupCustomize.ShowDialog(); m_dlgResult = Fm_ContactGroupCustomize.m_dlgResult;

                if (m_dlgResult == DialogResult.OK)
                {
                    //Need to reinit control with contact data before customize happenned
                    this.InitMyListTab();
                    //Change datatable
                    if (CustomizeGroupCtrl.m_singleton.bIsDelete)
                    {
                        CustomizeGroupCtrl.m_singleton.bIsDelete = false;
                        SetupMyListContactToMasterTable();
                        SupervisorCount();
                    }
                    this.tab_MyList.RestorePreviousSelection(oldTabSelection);
                }
            
            if (Fm_ContactGroupCustomize != null) { Fm_ContactGroupCustomize.Dispose(); Fm_ContactGroupCustomize = null; }
        }
        #endregion
        #region "Save Column config"
        /// <summary>
        /// Copies the current widths of the contact-list columns into the first row of the
        /// login-info table; it expects that row to exist and does nothing when bIsAcq is set.
        /// </summary>
        private void UpdateColumnWidth()
        {
            if (!bIsAcq)
            {
                CDataBuffer.dtblLoginInfo.Rows[0][CSchema.ContactColWidth] = GetContactListColWidth(CSchema.Contact);
                CDataBuffer.dtblLoginInfo.Rows[0][CSchema.PhoneOfficeColWidth] = GetContactListColWidth("PhoneOffice");
                CDataBuffer.dtblLoginInfo.Rows[0][CSchema.LocationColWidth] = GetContactListColWidth(CSchema.Location);
                CDataBuffer.dtblLoginInfo.Rows[0][CSchema.PhoneMobileColWidth] = GetContactListColWidth(CSchema.PhoneMobile);
                CDataBuffer.dtblLoginInfo.Rows[0][CSchema.PhoneHomeColWidth] = GetContactListColWidth(CSchema.PhoneHome);
                CDataBuffer.dtblLoginInfo.Rows[0][CSchema.PhoneSecretaryColWidth] = GetContactListColWidth(CSchema.PhoneSecretary);
                CDataBuffer.dtblLoginInfo.Rows[0][CSchema.EmailColWidth] = GetContactListColWidth(CSchema.Email);
                CDataBuffer.dtblLoginInfo.Rows[0][CSchema.EmailToSMSColWidth] = GetContactListColWidth(CSchema.EmailToSMS);
            }
        }
        #endregion
    }
}
