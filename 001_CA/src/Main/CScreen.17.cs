/*
 * Handles part of the contact list screen: confirming and deleting one or several contacts,
 * keeping the search box and add-to-MyList menus in step, applying PBX line status to cached
 * network contacts, and refreshing the enabled state and text of menus and buttons. A delete first
 * asks for a Yes/No confirmation. It then removes the contact from the database and from the
 * shared tables in CDataBuffer, and raises ContactChanged with a detached copy of the removed
 * rows. Finally it calls SupervisorCount, UpdateOperationButton and the function key panel so the
 * screen matches the data again. UpdateOperationButton reads the shared selection fields
 * (selectedRow, currentContact, mouseUpRowIndex) to decide which items to enable.
 */
namespace CA.Main
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Windows.Forms;
    using AxWMPLib;
    using ClientEngine;
    using ClientEngine.DataStructure;
    using LdapCommunicationsHelper;
    using System.Xml.Serialization;
    using CA.Contact_List;
    using CA.NetworkDataStorage;

    internal partial class CScreen : Components.CForm.CPanelForm
    {
        /// <summary>
        /// True only when network use is switched on and the active tab is the NetworkPBX tab;
        /// without network use the tab is not looked at at all.
        /// </summary>
        public bool bIsNetworkTab
        {
            get
            {
                if (CDataBuffer.boIsUseNetwork)
                {
                    return this.tab_MyList.ActiveTab.TabType == Components.CCustomTabControl.TabCategorize.NetworkPBX;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// True only in server mode with a MyList tab active; outside server mode it is always
        /// false, whatever tab is shown.
        /// </summary>
        private bool bIsMyListTab
        {
            get
            {
                if (CDataBuffer.boIsServerMode)
                {
                    return this.tab_MyList.ActiveTab.TabType == Components.CCustomTabControl.TabCategorize.MyList;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Deletes a single contact after the user confirms. A null row returns before any prompt.
        /// Personal contacts are deleted through CWrapManager and the list is rebuilt. MyList
        /// contacts are removed from dtblMyList and from the MYList table in g_dsContactListInfo.
        /// For any other contact type the prompt still appears but the switch does nothing; only
        /// the selection reset at the end runs.
        /// </summary>
        private void DeleteContactOperation(DataRow dr, bool bIsContactPopup)
        {
            if (dr == null)
                return;

            // The name for the prompt is always built as a Personal contact, whatever type the row
            // has.
            string displayName = GetDisplayName(dr, CEnum.CAContactType.Personal);

            DialogResult dialogResult = Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CONTACTDELETE1 + displayName + CConstant.GetInstance.MBX_CONTACTDELETE2, Components.CDialog.CMessageBox.buttontype.YesNo, CConstant.GetInstance.CA_APPNAME, Components.CDialog.CMessageBox.iconType.Question);

            if (dialogResult == DialogResult.Yes)
            {
                // ContactID is the key used by Rows.Find on both MyList tables, so it must be the
                // primary key there and hold an int.
                int contactIndex = (int)dr["ContactID"];
                CEnum.CAContactType contactType = (CEnum.CAContactType)dr["ContactType"];

                switch (contactType)
                {
                    case CEnum.CAContactType.Personal:
                        if (CA.DataBase.CWrapManager.Delete(contactIndex, CEnum.DBTBL_INTEGER.db_contactlist))
                        {
                            // The row index passed differs by caller: the popup's current index
                            // when deleting from the contact popup, otherwise the grid's
                            // selectedRow.
                            if (bIsContactPopup)
                                SetupContactList(CEnum.CAContactOperation.Delete, iCurrentSelectedPopup, "", contactType, CDataBuffer.OwnServerAscId);
                            else
                                SetupContactList(CEnum.CAContactOperation.Delete, selectedRow, "", contactType, CDataBuffer.OwnServerAscId);
                        }
                        break;

                    case CEnum.CAContactType.MYList:
                        DataRow drow = CDataBuffer.dtblMyList.Rows.Find(contactIndex);

                        if (drow != null)
                        {
                            if (ContactChanged != null)
                            {
                                // Clone copies only the schema, and ImportRow adds a copy of the
                                // row. Subscribers therefore get a one-row table that keeps its
                                // values after drow.Delete below marks the original row.
                                DataTable dtbl = CDataBuffer.dtblMyList.Clone();
                                dtbl.ImportRow(drow);
                                ContactChanged((Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.MyContacts),
                                                new Components.CCustomItems.EventArgs<DataRowAction, DataTable>(DataRowAction.Delete, dtbl));
                                dtbl = null;
                            }

                            // Delete only marks the row; AcceptChanges afterwards removes it for
                            // good. UpdateTable is therefore called while the row is still in the
                            // Deleted state.
                            drow.Delete();
                            CA.DataBase.CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);
                            CDataBuffer.dtblMyList.AcceptChanges();

                            // The MYList table in g_dsContactListInfo is a separate table, so the
                            // same contact is looked up and removed there too. Rows.Remove drops
                            // the row at once instead of marking it.
                            drow = CDataBuffer.g_dsContactListInfo.Tables["MYList"].Rows.Find(contactIndex);
                            if (drow != null)
                            {
                                CDataBuffer.g_dsContactListInfo.Tables["MYList"].Rows.Remove(drow);
                            }
                            CDataBuffer.g_dsContactListInfo.Tables["MYList"].AcceptChanges();

                        }
                        drow = null;

                        // These refreshes run even when no MyList row matched the ID, so counts
                        // and menus are recomputed anyway.
                        SupervisorCount();
                        UpdateOperationButton();
                        if (m_FunctionKey != null)
                        {
                            m_FunctionKey.OnChangeContactListDetails(null, null);
                        }
                        break;
                }

                // Setting selectedRow to -1 makes UpdateOperationButton treat the list as having
                // no current contact.
                dgvContactList.ClearSelection();
                selectedRow = -1;
            }
        }

        /// <summary>
        /// Deletes every selected grid row after one confirmation; with nothing selected it returns
        /// without prompting. On a MyList tab, each row is removed from dtblMyList and from the
        /// grid, with one ContactChanged event per row and a single UpdateTable at the end. On
        /// other tabs, only rows whose ContactType cell is 0 are deleted, and they are reported in
        /// one batched event. All paths finish with the same refresh as the single delete.
        /// </summary>
        private void DeleteMultipleContactOperation()
        {
            if (dgvContactList.SelectedRows == null || dgvContactList.SelectedRows.Count < 1) return;

            DialogResult dialogResult = Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CONTACTDELETE3 + CConstant.GetInstance.MBX_CONTACTDELETE2, Components.CDialog.CMessageBox.buttontype.YesNo, CConstant.GetInstance.CA_APPNAME, Components.CDialog.CMessageBox.iconType.Question);
            if (dialogResult == DialogResult.Yes)
            {
                if (bIsMyListTab)
                {
                    foreach (DataGridViewRow dr in dgvContactList.SelectedRows)
                    {
                        // The grid column here is named contactID and must hold an int, because it
                        // is cast and used as the MyList primary key.
                        DataRow drow = CDataBuffer.dtblMyList.Rows.Find((int)dr.Cells["contactID"].Value);
                        if (drow != null)
                        {
                            if (ContactChanged != null)
                            {
                                DataTable dtbl = CDataBuffer.dtblMyList.Clone();
                                dtbl.ImportRow(drow);
                                ContactChanged((Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.MyContacts),
                                                new Components.CCustomItems.EventArgs<DataRowAction, DataTable>(DataRowAction.Delete, dtbl));
                                dtbl = null;
                            }
                            // The row is marked deleted in the table and also taken out of the
                            // grid; the one UpdateTable after the loop handles every marked row
                            // together.
                            drow.Delete();
                            dgvContactList.Rows.Remove(dr);
                        }
                    }
                    
                    CA.DataBase.CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);
                    CDataBuffer.dtblMyList.AcceptChanges();
                    CDataBuffer.g_dsContactListInfo.Tables["MYList"].AcceptChanges();
                }
                else
                {
                    // Common contacts cannot be deleted here; the user is told, but the remaining
                    // eligible rows are still deleted.
                    if (ContactTypeExistedInSelection(CEnum.CAContactType.Common))
                    {
                        Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CONTACTDELETENOTICE, Components.CDialog.CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, Components.CDialog.CMessageBox.iconType.Information);
                    }

                    ArrayList deleteLst = new ArrayList();

                    // An empty clone with the contact list schema collects every row being
                    // deleted, so subscribers get one event for the whole batch.
                    DataTable dtbl = CDataBuffer.dtblContactList.Clone();

                    foreach (DataGridViewRow dr in dgvContactList.SelectedRows)
                    {
                        // Equals(0) is true only when the cell holds a boxed int 0; rows of any
                        // other type are skipped and stay in the list.
                        if (dr.Cells["ContactType"].Value.Equals(0))
                        {
                            deleteLst.Add(dr);

                            DataRow drow = CDataBuffer.dtblContactList.Rows.Find((int)dr.Cells["contactID"].Value);
                            if (drow != null)
                            {
                                dtbl.ImportRow(drow);
                                drow = null;
                            }
                        }
                    }

                    if (ContactChanged != null)
                    {
                        ContactChanged((Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.LocalAddressBook),
                                        new Components.CCustomItems.EventArgs<DataRowAction, DataTable>(DataRowAction.Delete, dtbl));
                    }
                    dtbl = null;

                    // The history delete gets the grid rows themselves, before their bound
                    // DataRowViews are deleted below.
                    CA.DataBase.CWrapManager.DeleteHistory(deleteLst, CEnum.DBTBL_INTEGER.db_contactlist);

                    // Deleting through the bound DataRowView marks the underlying table row; the
                    // AcceptChanges on the grid's DataSource below commits it.
                    foreach (DataGridViewRow dr in deleteLst)
                    {
                        ((DataRowView)dr.DataBoundItem).Delete();
                    }
                    deleteLst = null;
                }

                (dgvContactList.DataSource as DataTable).AcceptChanges();
                // The selection is reset in the same way as after a single delete, so
                // UpdateOperationButton sees no current contact.
                dgvContactList.ClearSelection();
                selectedRow = -1;

				// Counts and menus are recomputed after both the MyList and the regular delete
				// path.
				SupervisorCount();
				UpdateOperationButton();
				
                if (m_FunctionKey != null)
                {
                    m_FunctionKey.OnChangeContactListDetails(null, null);
                }
            }
        }

        #region Supervisor Method

        /// <summary>
        /// Returns a new table each call: a Copy of Main, so callers can change it without touching
        /// the shared dataset. Rows from MYList are merged in when that table exists.
        /// MissingSchemaAction.Ignore drops any MYList column that Main lacks. With preserveChanges
        /// false, a MYList row whose primary key matches a Main row overwrites it when Main has a
        /// primary key.
        /// </summary>
        public DataTable SupervisorCounterTable
        {
            get
            {
                DataTable dtblcommon = CDataBuffer.g_dsContactListInfo.Tables["Main"].Copy();

                if (CDataBuffer.g_dsContactListInfo.Tables.Contains("MYList"))
                {
                    dtblcommon.Merge(CDataBuffer.g_dsContactListInfo.Tables["MYList"],false,MissingSchemaAction.Ignore);
                }
                return dtblcommon;
            }
        }
        #endregion

        #region LAN Communication Method
        /// <summary>
        /// Writes each event's line status into the ExtStatus column of the cached common contact
        /// list for the given PBX. Rows are found by extNumber, which must be that table's primary
        /// key. Extensions not in the table are skipped. If the cache holds no DataTable for that
        /// PBX, nothing happens.
        /// </summary>
        private void UpdateNetworkStatus(List<CDataStrucPBXEvent.LineStatusEventMember> lstDeviceLineStatus, int pbxAssocId)
        {
            if (CA.NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get(pbxAssocId, CA.NetworkDataStorage.CstaAPICallType.CommonContactList) is DataTable dsLAN)
            {
                foreach (CDataStrucPBXEvent.LineStatusEventMember lineStatusEventMember in lstDeviceLineStatus)
                {
                    DataRow row = dsLAN.Rows.Find(lineStatusEventMember.extNumber);

                    if (row == null)
                        continue;

                    row["ExtStatus"] = lineStatusEventMember.lineStatusInfo;
                }
            }
        }
        #endregion

        /// <summary>
        /// Reacts to the one-look search dialog changing a contact list. In PersonalContact mode
        /// the personal list is refreshed from history. In any other mode it only acts when a
        /// MyList tab is active and its Index equals e.Value2. In that case it refocuses the grid
        /// on its current row.
        /// </summary>
        private void OneLookSearchDlg_UpdateToContactList(object sender, Components.CCustomItems.EventArgs<CA.Contact_List.ContactListMode, int> e)
        {
            if (e.Value1 == CA.Contact_List.ContactListMode.PersonalContact)
            {
                //Bug 150. check can't call not others contact list
                bool isActiveContactList = (!bIsMyListTab & !bIsNetworkTab);

                // The flag is true only when neither a MyList tab nor a network tab is active, so
                // the refresh knows whether the personal list is the one on screen.
                UpdateContactListFromHistory(isActiveContactList);
            }
            else if (bIsMyListTab)
            {
                if (this.tab_MyList.ActiveTab.Index == e.Value2)
                {
                    // The grid is reselected only when FocusValidation accepts the add-new ID.
                    if (FocusValidation(CA.Contact_List.CContactList.AddNewID))
                    {
                        dgvContactList.ClearSelection();
                        // CurrentSelectedRow is read after ClearSelection; setting CurrentCell to
                        // its Contact cell selects it again so the grid's sorting takes effect.
                        DataGridViewRow dr = dgvContactList.CurrentSelectedRow;
                        // Reselect for sorting purpose
                        dgvContactList.CurrentCell = dr.Cells["Contact"];
                        dgvContactList.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// iSearchDial chooses which control is the search field: 0 means the text search box, and
        /// any other value means the dial combo box. The getter and the setter follow the same
        /// rule.
        /// </summary>
        private string SearchText
        {
            get
            {
                if (CDataBuffer.iSearchDial.Equals(0))
                    return tbSearchBox.Text;
                else
                    return cbDialBox.Text;
            }
            set
            {
                if (CDataBuffer.iSearchDial.Equals(0))
                    tbSearchBox.Text = value;
                else
                    cbDialBox.Text = value;
            }
        }

        public COneLookSearch SearchAllDlg
        {
            get { return OneLookSearchDlg; }
        }

        /// <summary>
        /// Recomputes enabled state, visibility and text for the contact menus and communication
        /// buttons from the current selection. Multi-select, empty-list and single-contact cases
        /// each take their own path, and the first two return early. Exceptions are logged and not
        /// rethrown.
        /// </summary>
        private void UpdateOperationButton()
        {
            // When called off the UI thread, the method posts itself with BeginInvoke and returns
            // at once; the real update runs later on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new GenericEventHandler(UpdateOperationButton));
                return;
            }

            DataRow dr = null;
            bool bIsEmptyContactList = false;
            bool isMultipleSelect = false;

            int iRowsCount = GetSelectedRowsCount();
            int iTotalRowsCnt = dgvContactList.Rows.Count;
            // m_SearchCount is updated before the bIsUpdateRowState check, so it stays current
            // even when the rest of the refresh is skipped.
            m_SearchCount = iTotalRowsCnt;

            try
            {
                if (!bIsUpdateRowState)
                {
                    return;
                }

                // The list counts as empty when it has no rows, or there is no current contact or
                // selected row, or nothing is selected and no row was under the last mouse-up.
                // Example: 5 rows with selectedRow 2, no selected rows and mouseUpRowIndex -1 is
                // still treated as empty.
                if (iTotalRowsCnt == 0 || (currentContact == null || selectedRow == -1) || (iRowsCount == 0 && mouseUpRowIndex == -1))
                {
                    bIsEmptyContactList = true;
                }

                if (dgvContactList.SelectedRows != null && iRowsCount > 1)
                {
                    isMultipleSelect = true;
                }

                UpdateConferenceOperationButton(bIsEmptyContactList, isMultipleSelect);

                // With more than one row selected, the per-contact menu logic below does not
                // apply, so the method returns right after setting the multi-contact menus.
                if (isMultipleSelect)                                                   // RCM and More menu for multiple selected contact
                {
                    SetOperationButton(CEnum.CAOperationButtonOperation.CL_COMMUNICATION_BTN, false);    // Disable comm button
                    setRightClickMenuForMultipleContact(false);
                    setMoreMenuButtonForMultipleContact(false);
                    return;
                }
                else
                {
                    setRightClickMenu(true);
                    setMoreMenuButton(true);
                }



                // Without a LAN connection the modify items and the communication buttons are
                // turned off. The enabled branch does not turn the buttons back on.
                if (bIsLANConnected)
                {
                    modifyContactToolStripMenuItem.Enabled = true;
                    viewAndModifyContactToolStripMenuItem.Enabled = true;
                }
                else
                {
                    modifyContactToolStripMenuItem.Enabled = false;
                    viewAndModifyContactToolStripMenuItem.Enabled = false;

                    SetOperationButton(CEnum.CAOperationButtonOperation.CL_COMMUNICATION_BTN, false);

                }

                UpdateNetworkOperationButton();

                if (!bIsEmptyContactList)
                {
                    // This branch runs only when the list is not empty, and that already rules out
                    // a null currentContact, so the cast here is safe.
                    CEnum.CAContactType contactType = (CEnum.CAContactType)currentContact["ContactType"];

                    if (currentContact != null)
                    {
                        // dr is the own or network common contact matching this contact's office
                        // phone and PBX. Every menu item update below uses it, and it is released
                        // with CancelEdit at the end.
                        dr = SelectOwnOrNetworkComContact(currentContact["Phone_Office"].ToString(), (int)currentContact["PBXAssocId"]);
                    }

                    // Common and Network contacts are shown as view-only, and both delete items
                    // are disabled. The other branch changes only the text and leaves the delete
                    // items as they were.
                    if (currentContact != null && (contactType == CEnum.CAContactType.Common ||
                                                    contactType == CEnum.CAContactType.Network))
                    {
                        viewAndModifyContactToolStripMenuItem.Text = CConstant.GetInstance.RCM_VIEWTHISCONTACT;
                        modifyContactToolStripMenuItem.Text = CConstant.GetInstance.RCM_VIEWTHISCONTACT;
                        deleteContactToolStripMenuItem.Enabled = false;
                        deleteContactToolStripMenuItem1.Enabled = false;
                    }
                    else
                    {
                        modifyContactToolStripMenuItem.Text = CConstant.GetInstance.RCM_VIEWANDMODIFY;
                        viewAndModifyContactToolStripMenuItem.Text = CConstant.GetInstance.RCM_VIEWANDMODIFY;
                    }

                    UpdateContactNameAutoUpdateMenu();
                }
                else
                {
                    // In the empty case the pickup items are hidden, and every right-click,
                    // More-menu and communication item is disabled before returning. The secretary
                    // item text is still set from currentContact, which may be null here.
                    pickUpTheIncomingCallToolStripMenuItem.Visible = false;
                    toolStripSeparator2.Visible = false;
                    pickToolStripMenuItem.Visible = false;
                    toolStripSeparator4.Visible = false;

                    callPhoneSecretaryMoreButtonToolStripMenuItem.Text = cContactListPopup.DisplayPhoneCallTypeOnRightClickMenu("Phone_Scrty", m_bAutoTransfer, currentContact);
                    callPhoneSecretaryToolStripMenuItem.Text = cContactListPopup.DisplayPhoneCallTypeOnRightClickMenu("Phone_Scrty", m_bAutoTransfer, currentContact);
                    SetOperationButton(CEnum.CAOperationButtonOperation.CL_DISABLEALL_RCM, false);
                    SetOperationButton(CEnum.CAOperationButtonOperation.CL_COMMUNICATION_BTN, false);

                    UpdateMoreMenu();
                    UpdateContactNameAutoUpdateMenu();
                    // return to here no need to update right button
                    return;
                }

                if (currentContact == null)
                {
                    return;
                }

                GetResultOfAutoTransfer();

                // Each communication menu item is updated in turn against the same matched row dr
                // and the same empty flag.
                UpdateMenuItem(CEnum.CAMenuItemOperation.CL_PHONEOFFICE, dr, bIsEmptyContactList);
                UpdateMenuItem(CEnum.CAMenuItemOperation.CL_PHONESECRETARY, dr, bIsEmptyContactList);
                UpdateMenuItem(CEnum.CAMenuItemOperation.CL_DOORPHONE, dr, bIsEmptyContactList);
                UpdateMenuItem(CEnum.CAMenuItemOperation.CL_EMAILTOSMS, dr, bIsEmptyContactList);
                UpdateMenuItem(CEnum.CAMenuItemOperation.CL_PHONEMOBILE, dr, bIsEmptyContactList);
                UpdateMenuItem(CEnum.CAMenuItemOperation.CL_PHONEHOME, dr, bIsEmptyContactList);
                UpdateMenuItem(CEnum.CAMenuItemOperation.CL_SENDEMAIL, dr, bIsEmptyContactList);
                UpdateMenuItem(CEnum.CAMenuItemOperation.CL_LEAVEVM, dr, bIsEmptyContactList);
                UpdateMenuItem(CEnum.CAMenuItemOperation.CL_ACCESSWEB, dr, bIsEmptyContactList);
                UpdateMenuItem(CEnum.CAMenuItemOperation.CL_STARTCHAT, dr, bIsEmptyContactList);

                // ICD buttons are refreshed only in supervisor mode.
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                {
                    UpdateICDOperationButton(bIsEmptyContactList);
                }

                UpdatePickUpCallMenu();
            }
            catch (Exception ex)
            {
                // Errors are logged only, so a failure partway through can leave some menu items
                // in their previous state.
                LoggerIF.CErrorLog.writeError("[CScreen-UpdateOperationButton]" + ex.Message.ToString());
            }

            // Every early return above happens while dr is still null. So this CancelEdit, which
            // discards uncommitted edits on the matched row, runs only after a completed or failed
            // single-contact update.
            if (dr != null)
            {
                dr.CancelEdit();
                dr = null;
            }
        }

        /// <summary>
        /// Chooses the add-to-MyList item of either the right-click menu or the More menu. Any
        /// other menu value leaves it null, and setAddtoMyListItems then does nothing.
        /// </summary>
        private void setRightClickAddMyList(CEnum.ContactMenuStrip contactMenuStrip)
        {
            ToolStripMenuItem tsmAddMyList = null;

            try
            {
                switch (contactMenuStrip)
                {
                    case CEnum.ContactMenuStrip.RCM:
                        tsmAddMyList = this.addtoMyListMenuItem;
                        break;

                    case CEnum.ContactMenuStrip.CommunicationMore:
                        tsmAddMyList = this.addtoMyListMoreMenuItem;
                        break;
                }

                setAddtoMyListItems(tsmAddMyList, null);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[CScreen-setRightClickAddMyList] {0}", ex.Message.ToString()));
            }
        }

        /// <summary>
        /// Rebuilds the add-to-MyList item and its submenu. It runs only when the sender is the
        /// contact popup or the grid has a selection. Outside server mode the item ends up hidden.
        /// In server mode, one MyList group gives a plain item, disabled when a MyList tab is
        /// active. Several groups give one subitem per group in Sequence order. No groups, or no
        /// group table, gives a visible but disabled item.
        /// </summary>
        private void setAddtoMyListItems(ToolStripMenuItem tsmAddMyList, object objSender)
        {
            if (tsmAddMyList == null)
                return;


            // The old submenu is always cleared first, so groups from a previous build do not stay
            // when the group count drops to one or zero.
            tsmAddMyList.DropDownItems.Clear();

            bool bVisible = false;
            bool bEnabled = true;

            if (objSender == cContactListPopup ||dgvContactList.SelectedRows.Count > 0)
            {
                try
                {
                    if (CDataBuffer.boIsServerMode)
                    {
                        if (CDataBuffer.dtblMYListTab != null)
                        {
                            // The sort is set on the shared table's DefaultView, so the foreach
                            // below lists the groups in Sequence order.
                            CDataBuffer.dtblMYListTab.DefaultView.Sort = "Sequence ASC ";

                            if (CDataBuffer.dtblMYListTab.Rows.Count == 1)
                            {
                                bVisible = true;
                                if (tab_MyList.ActiveTab.TabType == Components.CCustomTabControl.TabCategorize.MyList) // If Current MyList
                                {
                                    bEnabled = false;
                                }
                            }
                            else if (CDataBuffer.dtblMYListTab.Rows.Count > 1)
                            {
                                int iIndx = 0;
                                int iID = 0;

                                bVisible = true;
                                tsmAddMyList.DropDownItems.Clear();                               

                                iIndx = tab_MyList.ActiveTab.Index;
                                foreach (DataRowView drv in CDataBuffer.dtblMYListTab.DefaultView)
                                {
                                    iID = (int)drv["ID"];
                                    ToolStripMenuItem tsmName = new ToolStripMenuItem();
                                    tsmName.Name = "MyList" + iID;
                                    // Each subitem carries the group ID in Tag, which is the value
                                    // a click on that subitem has to go on.
                                    tsmName.Tag = iID;
                                    tsmName.Text = drv["Group_Name"].ToString();
                                    tsmAddMyList.DropDownItems.Add(tsmName);

                                    if (tab_MyList.ActiveTab.TabType == Components.CCustomTabControl.TabCategorize.MyList)
                                    {
                                        // The active tab's Index is compared with the group ID, so
                                        // the two are taken to share one numbering. Only the group
                                        // of the MyList tab currently shown is disabled.
                                        if (iID.Equals(iIndx)) // If Current MyList
                                        {
                                            tsmName.Enabled = false;
                                        }
                                    }
                                }
                            }
                            else if (CDataBuffer.dtblMYListTab.Rows.Count == 0)
                            {
                                bVisible = true;
                                bEnabled = false;
                            }
                        }
                        else
                        {
                            bVisible = true;
                            bEnabled = false;
                        }
                    }

                    tsmAddMyList.Visible = bVisible;
                    tsmAddMyList.Enabled = bEnabled;
                }
                catch (Exception ex)
                {
                    LoggerIF.CErrorLog.writeError("[CScreen-setRightClickAddMyList]" + ex.Message.ToString());
                }
            }
            else
            {
                // With no popup sender and nothing selected, the item is disabled; outside server
                // mode it is also hidden, and in server mode its visibility is left unchanged.
                if (dgvContactList.SelectedRows.Count == 0)
                {
                    tsmAddMyList.Enabled = false;

                    // If not Server Mode, disable add to my list operation.
                    if (!CDataBuffer.boIsServerMode)
                        tsmAddMyList.Visible = bVisible;
                }
            }
        }

        /// <summary>
        /// Enables or disables one group of controls. CL_CONTACTLISTOP covers the list-level
        /// actions such as CSV import and export and adding contacts. CL_COMMUNICATION_BTN covers
        /// the communication buttons. CL_DISABLEALL_RCM covers the whole right-click and More
        /// menus. Any other value changes nothing.
        /// </summary>
        private void SetOperationButton(CEnum.CAOperationButtonOperation contactOperation, bool bFlag)
        {
            switch (contactOperation)
            {
                case CEnum.CAOperationButtonOperation.CL_CONTACTLISTOP:

                    this.saveContactToCSVFileToolStripMenuItem.Enabled = this.saveContactListToCSVFileToolStripMenuItem.Enabled = bFlag;
                    this.addNewContactToolStripMenuItem.Enabled = this.addNewContactToolStripMenuItem1.Enabled = bFlag;
                    this.transferContactListFromCSVTitleToolStripMenuItem.Enabled = this.xExtensionListToolStripMenuItem.Enabled = bFlag;

                    break;

                case CEnum.CAOperationButtonOperation.CL_COMMUNICATION_BTN:

                    this.btnPhoneOfficeToolStripMenuItem.Enabled = bFlag;
                    this.btnPhoneMobileToolStripMenuItem.Enabled = bFlag;
                    this.btnPhoneHomeToolStripMenuItem.Enabled = bFlag;
                    this.btnSendEmailToolStripMenuItem.Enabled = bFlag;
                    this.btnWebAccessToolStripMenuItem.Enabled = bFlag;
                    this.btnChatToolStripMenuItem.Enabled = bFlag;

                    // When the follow-me behavior is enabled, the voice message button stays
                    // disabled even if bFlag is true.
                    if (!CDataBuffer.IsEnableOfFollowMeBehavior())
                    {
                        this.btnVoiceMsgToolStripMenuItem.Enabled = bFlag;
                    }
                    else
                    {
                        this.btnVoiceMsgToolStripMenuItem.Enabled = false;//Bug #1252
                    }
                    break;

                case CEnum.CAOperationButtonOperation.CL_DISABLEALL_RCM:

                    EnablingRightClickMenu(bFlag);
                    EnablingMoreMenu(bFlag);

                    break;
            }
        }

        /// <summary>
        /// Reports whether the current contact's PBX can be reached. currentContact must not be
        /// null, because its PBXAssocId is read first. With server and network modes on, the answer
        /// comes from the network operation data for that PBX. In server mode alone, any non-zero
        /// PBXAssocId counts as connected. Outside server mode it is always true.
        /// </summary>
        private bool bServerConnected()
        {
            bool bIsConnected = false;
            int pbxAssocId = 0;
            pbxAssocId = (int)(currentContact["PBXAssocId"]);

            if (CDataBuffer.boIsServerMode && CDataBuffer.boIsUseNetwork)
            {
                bIsConnected = CA.DataAccess.clsNetworkOperationData.m_singleton.bIsServerConnected(pbxAssocId);
            }
            else if (CDataBuffer.boIsServerMode && !CDataBuffer.boIsUseNetwork)
            {
                if (!pbxAssocId.Equals(0))
                {
                    bIsConnected = true;
                }
            }
            else
            {
                bIsConnected = true;
            }

            return bIsConnected;
        }
    }
}
