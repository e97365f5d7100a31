/*
 * Keeps the main screen's contact grid in step with presence events, contact edits and the system
 * speed-dial list. SetupContactStatus moves itself onto the UI thread and gathers every bound row
 * for one extension. It rewrites that row's status columns from clsContactListOperation, refreshes
 * the popup and the selected contact, repaints the visible affected rows, and raises the static
 * PresenceStatusChanged event. SetupContactList applies Delete, New or Modify to the bound
 * DataTables while holding a lock on the table it edits, and uses UpdateGridViewlContact to copy a
 * source contact row into a grid row. Both paths set bIsUpdateRowState before the list is
 * refreshed.
 */
using CA.Function_Key;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CA.Common;
using CA.Contact;
using CA.Contact_List;
using CA.DataAccess;

using Components.CCustomCheckBox;
using Components.CCustomItems;
using Components.CContactList;
using Components.CImageComboBox;
using System.Data;
using ClientEngine.DataStructure;


namespace CA.Main
{
    partial class CScreen
    {
        #region "Contact List Setting"
        /// <summary>
        /// Updates every displayed row of one extension after a presence change, then notifies
        /// listeners; presenceStatus selects which columns are rewritten.
        /// </summary>
        private void SetupContactStatus(string strExt, int pbxAssocId, CEnum.PresenceStatus presenceStatus)
        {
            // The grid's DataTable is touched only on the UI thread: Invoke reruns this method
            // there with the same arguments and blocks the caller until it has finished.
            if (InvokeRequired)
            {
                Invoke(new SetupContactStatusGenericEventHandler(SetupContactStatus), new object[] { strExt, pbxAssocId, presenceStatus });
            }
            else
            {
                // With no extension there is nothing to look up, so the method returns without
                // setting bIsUpdateRowState or refreshing the filtered view.
                if (string.IsNullOrEmpty(strExt))
                    return;

                // When the grid is not bound to a DataTable, currentTable is null and only the ICD
                // button step and the view refresh below run.
                DataTable currentTable = dgvContactList.DataSource as DataTable;
                // Collects the rows to update: at most one row from the Network table plus the
                // rows clsContactListOperation finds in the other lists, because one extension can
                // appear in several lists.
                ArrayList listPersonalRow = new ArrayList();
                try
                {
                    if (currentTable != null)
                    {
                        // Here the active tab index is compared directly with the PBX association
                        // id. For example, pbxAssocId 3 with tab 3 active and the grid bound to
                        // the Network table makes the Network row, found by its primary key
                        // strExt, a candidate.
                        if (pbxAssocId > 1 && bIsNetworkTab && tab_MyList.ActiveTab.Index == pbxAssocId)
                        {
                            if (currentTable.TableName == CEnum.CCTableType.Network.ToString())
                            {
                                DataRow row = currentTable.Rows.Find(strExt);
                                if (row != null)
                                    listPersonalRow.Add(row);
                            }
                        }
                        // Rows from the personal, common and other lists come from
                        // FindAllRowsContactList and are appended after any Network row.
                        listPersonalRow.AddRange(clsContactListOperation.m_singleton.FindAllRowsContactList(pbxAssocId, strExt));
                        List<PresenceServiceEvtArgs> lstData = null;
                        DataRow replacementRow = null;

                        // listPersonalRow is created above and is never null here, so only an
                        // empty result skips the update, repaint and event.
                        if (listPersonalRow != null && listPersonalRow.Count > 0)
                        {
                            // Contact ids of the updated rows, used after the loop to decide which
                            // visible grid rows to repaint.
                            List<string> m_listContactID = new List<string>();
                            // Holds the status of the last row handled, which is what the
                            // PresenceStatusChanged event reports.
                            NetworkStatus ContactOutlookPresence = null;
                            foreach (DataRow rowtoupdate in listPersonalRow)
                            {
                                NetworkStatus presenceStatusToUpdate = null;
                                // PhoneStatus and LoginLogout rewrite CAStatus and ExtStatus (plus
                                // ICDStatus in supervisor mode). AbsentMessage and ForwardDND
                                // rewrite AbsentMsg and FwdDND. All rewrites all four without
                                // taking the lock. Any other value leaves the row as it is, but
                                // its id is still collected below.
                                switch (presenceStatus)
                                {
                                    case CEnum.PresenceStatus.PhoneStatus:
                                    case CEnum.PresenceStatus.LoginLogout:
                                        lock (currentTable)
                                        {
                                            // The status is fetched again for every row with the
                                            // same pbxAssocId and extension, so each row of this
                                            // extension receives the values read at that moment.
                                            presenceStatusToUpdate = clsContactListOperation.m_singleton.GetAllContactStatus(pbxAssocId, strExt);
                                            rowtoupdate["CAStatus"] = presenceStatusToUpdate.CALoginStatus;
                                            rowtoupdate["ExtStatus"] = presenceStatusToUpdate.Phonestatus;
                                            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                                            {
                                                rowtoupdate["ICDStatus"] = ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(strExt);
                                            }
                                            // AcceptChanges commits the new values, so the row
                                            // goes back to Unchanged rather than staying Modified
                                            // in the table.
                                            rowtoupdate.AcceptChanges();
                                        }
                                        break;
                                    case CEnum.PresenceStatus.AbsentMessage:
                                    case CEnum.PresenceStatus.ForwardDND:
                                        lock (currentTable)
                                        {
                                            presenceStatusToUpdate = clsContactListOperation.m_singleton.GetAllContactStatus(pbxAssocId, strExt);
                                            rowtoupdate["AbsentMsg"] = presenceStatusToUpdate.AbsentMessage;
                                            rowtoupdate["FwdDND"] = presenceStatusToUpdate.FwdDND;
                                            rowtoupdate.AcceptChanges();
                                        }
                                        break;
                                    case CEnum.PresenceStatus.All:
                                        presenceStatusToUpdate = clsContactListOperation.m_singleton.GetAllContactStatus(pbxAssocId, strExt);
                                        rowtoupdate["AbsentMsg"] = presenceStatusToUpdate.AbsentMessage;
                                        rowtoupdate["FwdDND"] = presenceStatusToUpdate.FwdDND;
                                        rowtoupdate["CAStatus"] = presenceStatusToUpdate.CALoginStatus;
                                        rowtoupdate["ExtStatus"] = presenceStatusToUpdate.Phonestatus;
                                        rowtoupdate.AcceptChanges();
                                        break;
                                }

                                // A presenceStatus outside the switch cases leaves this null, and
                                // the event then carries a null status.
                                ContactOutlookPresence = presenceStatusToUpdate;
                                presenceStatusToUpdate = null;

                                // The id is stored as a string because the repaint loop compares
                                // it with grid cell values converted by ToString.
                                m_listContactID.Add(rowtoupdate["contactID"].ToString());
                                // If the open popup shows this contact, it is rebuilt from the
                                // fresh row. If the extension is the user's own, the popup's
                                // voicemail, auto-transfer and phone menu items are recomputed. If
                                // a supervisor popup for this extension and PBX sees the phone
                                // become Available, its hotline display is updated.
                                if (cContactListPopup != null && cContactListPopup.StrScreen.Equals((Int32)rowtoupdate["contactID"]))
                                {
                                    replacementRow = RetrieveCurrentContact(null, rowtoupdate);
                                    UpdatePopUpScreen(strExt, replacementRow);
                                }
                                else if (strExt == CDataBuffer.strExt && CurrentContactPopupData != null && cContactListPopup != null)
                                {
                                    cContactListPopup.updateMenuItem(CEnum.CAMenuItemOperation.CL_LEAVEVM, null, CurrentContactPopupData);
                                    cContactListPopup.GetResultOfAutoTransfer();
                                    cContactListPopup.updateMenuItem(CEnum.CAMenuItemOperation.CL_PHONEOFFICE, null, CurrentContactPopupData);
                                    cContactListPopup.updateMenuItem(CEnum.CAMenuItemOperation.CL_PHONEMOBILE, null, CurrentContactPopupData);
                                    cContactListPopup.updateMenuItem(CEnum.CAMenuItemOperation.CL_PHONEHOME, null, CurrentContactPopupData);
                                    cContactListPopup.updateMenuItem(CEnum.CAMenuItemOperation.CL_PHONESECRETARY, null, CurrentContactPopupData);
                                }
                                else if (cContactListPopup != null && CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor &&
                                    cContactListPopup.PopupExt == strExt &&
                                    cContactListPopup.PopupPBXAscId == pbxAssocId &&
                                    presenceStatus == CEnum.PresenceStatus.PhoneStatus &&
                                    clsContactListOperation.m_singleton.GetAllContactStatus(pbxAssocId, strExt).Phonestatus == CDataStrucMain.LineStatus.Available)
                                {
                                    // operation on change hotline button
                                    cContactListPopup.UpdateScreenServerMode(chkbox_ICDDisplay.Checked, cContactListPopup.PopupExt, cContactListPopup.PopupPBXAscId);
                                }
                                // The selected contact is matched on both contact id and PBX
                                // association id, because the same contact id may exist under
                                // another PBX. A match is replaced by a fresh copy and the
                                // operation buttons are re-evaluated.
                                if (currentContact != null && currentContact["ContactID"].ToString().Equals(rowtoupdate["contactID"].ToString()) && (Int32)currentContact["PBXAssocId"] == pbxAssocId)
                                {
                                    replacementRow = RetrieveCurrentContact(null, rowtoupdate);
                                    currentContact = replacementRow;
                                    UpdateOperationButton();
                                }
                                replacementRow = null;
                            }

                            // A negative index, or an empty grid (Mono gives index 0 there), means
                            // no row is displayed, and then no repaint is attempted.
                            int dispRowIndex = dgvContactList.FirstDisplayedScrollingRowIndex;
                            if (dispRowIndex >= 0 && dgvContactList.RowCount > 0)
                            {
                                // Estimates the last visible row from the grid height and the
                                // height of row 0, plus one partly shown row. Example: height 200,
                                // row height 22 and first displayed row 5 give 200/22 = 9, +1 +5 =
                                // 15, so rows 5 to 14 are checked. The i < RowCount test stops at
                                // the end of the grid.
                                int maxDispRows = dgvContactList.ContactGridView.Height / dgvContactList.ContactGridView.Rows[0].Height + 1 +
                                   dispRowIndex;
                                for (int i = dispRowIndex; i < maxDispRows; i++)
                                {
                                    // Only visible rows whose contact id was updated are redrawn;
                                    // off-screen rows pick up the new values when they scroll into
                                    // view.
                                    if (i < dgvContactList.RowCount && m_listContactID.Contains(dgvContactList.Rows[i].Cells["contactID"].Value.ToString()))
                                    {
                                        dgvContactList.InvalidateRow(i);
                                        dgvContactList.ResumeIconViewLayout(i, string.Empty);
                                    }
                                }
                            }

                            // The event is static, so a single one-element list is raised to every
                            // subscriber, whichever screen instance they subscribed through.
                            if (PresenceStatusChanged != null)
                            {
                                lstData = new List<PresenceServiceEvtArgs>();
                                PresenceServiceEvtArgs changedData = GetContactPresenceStatus(strExt, pbxAssocId, presenceStatus, ContactOutlookPresence);
                                lstData.Add(changedData);
                                PresenceStatusChanged(this, new EventArgs<List<PresenceServiceEvtArgs>>(lstData));
                                lstData = null;
                                changedData = null;
                            }

                            ContactOutlookPresence = null;
                        }
                    }

                    // In supervisor mode with the ICD display on, the ICD buttons for the selected
                    // contact are refreshed even if no row of this extension was found.
                    if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor && chkbox_ICDDisplay.Checked && currentContact != null)
                    {
                        UpdateICDOperationButton(false);
                    }

                    // The flag is set before the filtered view is rebuilt, and it is also set in
                    // the catch block, so a failed update still leaves it true for the next
                    // refresh.
                    bIsUpdateRowState = true;
                    UpdateFilteredContactListView();
                }
                catch(Exception e)
                {
                    bIsUpdateRowState = true;
                    // Errors are logged and swallowed, so a failed presence update never reaches
                    // the caller or the Invoke that marshalled it.
                    LoggerIF.CErrorLog.writeError("[CScreen-SetupContactStatus]" + e.ToString());
                }
            }
        }

        /// <summary>
        /// Packs the change into event arguments; presence is stored as given and may be null.
        /// </summary>
        public static PresenceServiceEvtArgs GetContactPresenceStatus(string strExt, int pbxAssocId, CEnum.PresenceStatus presenceStatus, NetworkStatus presence)
        {
            PresenceServiceEvtArgs changedData = new PresenceServiceEvtArgs();

            changedData.extensionNumber = strExt;
            changedData.pbxAssocId = pbxAssocId;
            changedData.presenceType = presenceStatus;
            changedData.presenceStatus = presence;

            return changedData;
        }

        /// <summary>
        /// Static event raised by SetupContactStatus with a one-element list for each extension
        /// change.
        /// </summary>
        internal static event EventHandler<EventArgs<List<PresenceServiceEvtArgs>>> PresenceStatusChanged;
        internal static event EventHandler<EventArgs<string, Image>> GetPresenceStatusResponse;
        #endregion

        #region "Contact List SetupOperation"

        /// <summary>
        /// The operation argument is not read: clearing the group combo box Tag and calling the
        /// group timer handler directly rebuilds the whole list for the current group.
        /// </summary>
        private void SetupContactList(CEnum.CAContactOperation CAContactOperation)
        {
            cb_ContactListGroup.Tag = null;
            ContactGroupTimer_tick(null, new EventArgs());
        }

        /// <summary>
        /// Applies one contact operation to the bound tables. For Delete, _index is a grid row
        /// index. For New, the new contact is read from dtblContactList under
        /// CContactList.AddNewID. For Modify, _index is the contact id and contactType selects the
        /// source table. bIsFocus controls whether a newly added row takes focus.
        /// </summary>
        private void SetupContactList(CEnum.CAContactOperation _operation, Int32 _index, string strExt, CEnum.CAContactType contactType, Int32 PBXAssocId, Boolean bIsFocus)
        {
            try
            {
                DataRow dr = null;
                LoggerIF.CDebugLog.writeInfo("[MAIN] Setup contact list - " + _operation.ToString() + strExt + " at index " + _index.ToString() + " Start");

                switch (_operation)
                {
                    case CEnum.CAContactOperation.Delete:
                        // An index of -1 means no grid row was chosen, so nothing is deleted and
                        // only the shared post-steps run.
                        if (_index != -1)
                        {
                            if (m_FunctionKey != null)
                            {
                                // The function-key data is keyed by the office phone, so it is
                                // removed while the grid row still exists to read that number.
                                String phone = dgvContactList.Rows[_index].Cells["PhoneOffice"].Value as String;
                                m_FunctionKey.RemoveExtensionDataInfo(phone);
                            }
                            // Removing the grid row also removes the bound table row.
                            // AcceptChanges then drops it for good so it does not stay as a
                            // deleted row.
                            // (Mono's grid removes only its own row: the bound row is deleted, as .NET's RemoveAt does.)
                            ((DataRowView)dgvContactList.Rows[_index].DataBoundItem).Delete();
                            (dgvContactList.DataSource as DataTable).AcceptChanges();
                        }
                        break;

                    case CEnum.CAContactOperation.New:
                        // A new personal contact is read from the buffer under the reserved
                        // AddNewID key and copied into a fresh Main row.
                        dr = CDataBuffer.dtblContactList.Rows.Find(CContactList.AddNewID);
                        if (dr != null)
                        {
                            lock (CDataBuffer.g_dsContactListInfo.Tables["Main"])
                            {
                                DataRow row = CDataBuffer.g_dsContactListInfo.Tables["Main"].NewRow();
                                // New personal contacts always belong to the own server, so
                                // OwnServerAscId is stored as the row's PBX association id.
                                UpdateGridViewlContact(row, dr, CDataBuffer.OwnServerAscId, CEnum.CAContactType.Personal);
                                CDataBuffer.g_dsContactListInfo.Tables["Main"].Rows.Add(row);

                                // Focus moves to the added row only when the caller asked for it
                                // and FocusValidation accepts the new id; the selection is cleared
                                // first so only the current cell marks it.
                                if (bIsFocus && FocusValidation(CContactList.AddNewID))
                                {
                                    DataGridViewRow indexer = dgvContactList.CurrentSelectedRow;
                                    dgvContactList.ClearSelection();
                                    dgvContactList.CurrentCell = indexer.Cells["Contact"];
                                    dgvContactList.Focus();
                                }
                                row = null;
                            }
                            
                        }
                        dr.CancelEdit();
                        dr = null;
                        break;

                    case CEnum.CAContactOperation.Modify:
                        DataRow temp = null;
                        DataGridViewRow focusRow = null;

                        // Common contacts on PBX 1 come from the own server's common list, found
                        // by extension. Contacts of another PBX are updated only while that PBX's
                        // network tab is shown, because that is when the Network table holds them.
                        if (contactType == CEnum.CAContactType.Common)
                        {
                            if (PBXAssocId == 1)
                            {
                                dr = CDataBuffer.g_dtServerComContactList.Rows.Find(strExt);
                                lock (CDataBuffer.g_dsContactListInfo.Tables["Main"])
                                {
                                    // The grid row is located through clsContactListOperation by
                                    // contact index and extension; when none is found, the grid
                                    // row is left untouched but the change event is still raised.
                                    temp = clsContactListOperation.m_singleton.GetPersonalContactDataGridView(_index, strExt, contactType);
                                    if (temp != null)
                                    {
                                        UpdateGridViewlContact(temp, ParseComContact(dr, PBXAssocId), PBXAssocId, CEnum.CAContactType.Common);
                                        temp.AcceptChanges();
                                    }
                                    focusRow = dgvContactList.ModifyRow;
                                }

                                if (ContactChanged != null)
                                {
                                    // Clone copies only the schema and ImportRow adds a copy of
                                    // the row, so handlers receive a one-row table separate from
                                    // the server list.
                                    DataTable temptbl = CDataBuffer.g_dtServerComContactList.Clone();
                                    temptbl.ImportRow(dr);
                                    ContactChanged(Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.Extension, 
                                        new EventArgs<DataRowAction, DataTable>(DataRowAction.Change, temptbl));
                                    temptbl = null;
                                }
                            }
                            else if (bIsNetworkTab && PBXAssocId == tab_MyList.ActiveTab.Index)
                            {
                                lock (CDataBuffer.g_dsContactListInfo.Tables[CEnum.CCTableType.Network.ToString()])
                                {
                                    dr = SelectOwnOrNetworkComContact(strExt, PBXAssocId);
                                    temp = CDataBuffer.g_dsContactListInfo.Tables[CEnum.CCTableType.Network.ToString()].Rows.Find(strExt);
                                    if (temp != null)
                                    {
                                        UpdateGridViewlContact(temp, ParseComContact(dr, PBXAssocId), PBXAssocId, CEnum.CAContactType.Network);
                                        temp.AcceptChanges();
                                    }
                                    focusRow = dgvContactList.ModifyRow;
                                }
                            }
                        }
                        else if (contactType == CEnum.CAContactType.MYList)
                        {
                            // MYList and Personal contacts are found by contact id (_index) in
                            // their source tables, and the grid row is found by the same key.
                            dr = CDataBuffer.dtblMyList.Rows.Find(_index);

                            lock (CDataBuffer.g_dsContactListInfo.Tables[CEnum.CCTableType.MYList.ToString()])
                            {
                                temp = CDataBuffer.g_dsContactListInfo.Tables[CEnum.CCTableType.MYList.ToString()].Rows.Find(_index);
                                if (temp != null)
                                {
                                    Boolean bIsChanged = false;
                                    String oldPhone = String.Empty;

                                    // Detects an office phone change before the copy overwrites
                                    // it. Example: the grid row holds "201" and the source holds
                                    // "305", so the old number "201" is kept for re-keying the
                                    // phone indexer after MyListOperation.
                                    if ((string.IsNullOrEmpty(temp["PhoneOffice"].ToString()) && !string.IsNullOrEmpty(dr["Phone_Office"].ToString())) 
                                        || !dr["Phone_Office"].ToString().Equals(temp["PhoneOffice"].ToString()))
                                    {
                                        bIsChanged = true;
                                        oldPhone = temp["PhoneOffice"].ToString();
                                    }

                                    // The third argument of MyListOperation is passed as false
                                    // here.
                                    MyListOperation(temp, dr, false);

                                    if (bIsChanged)
                                        clsContactListOperation.m_singleton.AddDataRowToDataTableIndexer(temp, oldPhone, CEnum.CAContactType.MYList);
                                    temp.AcceptChanges();
                                }
                                // Committing the whole table, not just this row, leaves no pending
                                // changes in the MYList table after the edit.
                                CDataBuffer.g_dsContactListInfo.Tables[CEnum.CCTableType.MYList.ToString()].AcceptChanges();

                                // When the grid has a ModifyRow, FindBackSelectedIndex is tried to
                                // locate the edited contact's row. If that returns nothing,
                                // ModifyRow itself is refocused, provided its index is not -1.
                                if (dgvContactList.ModifyRow.Index != -1 && !(temp["contactID"] == dgvContactList.ModifyRow.Cells["contactID"].Value))
                                {
                                    focusRow = FindBackSelectedIndex(_index);
                                }
                                if (focusRow == null)
                                    focusRow = dgvContactList.ModifyRow;
                                dgvContactList.ClearSelection();
                                if (focusRow.Index != -1)
                                    dgvContactList.CurrentCell = focusRow.Cells["Contact"];
                            }
                        }
                        else if (contactType == CEnum.CAContactType.Personal)
                        {
                            dr = CDataBuffer.dtblContactList.Rows.Find(_index);

                            if (dr != null)
                            {
                                String PhoneNumber = dr["Phone_Office"].ToString();

                                lock (CDataBuffer.g_dsContactListInfo.Tables["Main"])
                                {
                                    String oldPhone = null;

                                    // The grid row is looked up by contact id and current office
                                    // phone. If none matches, the row with an empty phone number
                                    // for this id is used, and its old phone value is kept so the
                                    // indexer can be re-keyed. oldPhone stays null when the first
                                    // lookup succeeds, and then no re-keying happens.
                                    temp = clsContactListOperation.m_singleton.GetPersonalContactDataGridView(_index, PhoneNumber, CEnum.CAContactType.Personal);
                                    if (temp == null)
                                    {
                                        temp = clsContactListOperation.m_singleton.GetPersonalEmptyPhoneNumberDataGridView(_index);
                                        oldPhone = temp["PhoneOffice"].ToString();
                                    }

                                    if (temp != null)
                                    {
                                        UpdateGridViewlContact(temp, dr, CDataBuffer.OwnServerAscId, CEnum.CAContactType.Personal);
                                        if(oldPhone != null)
                                            clsContactListOperation.m_singleton.AddDataRowToDataTableIndexer(temp, oldPhone, CEnum.CAContactType.Personal);
                                        temp.AcceptChanges();
                                    }
                                    CDataBuffer.g_dsContactListInfo.Tables["Main"].AcceptChanges();

                                    if (dgvContactList.ModifyRow.Index != -1 && !(temp["contactID"] == dgvContactList.ModifyRow.Cells["contactID"].Value))
                                    {
                                        focusRow = FindBackSelectedIndex(_index);
                                    }
                                    if (focusRow == null)
                                        focusRow = dgvContactList.ModifyRow;
                                    dgvContactList.ClearSelection();
                                    if (focusRow.Index != -1)
                                        dgvContactList.CurrentCell = focusRow.Cells["Contact"];
                                }
                            }
                        }

                        // If the edited contact is the selected one, currentContact is rebuilt
                        // from the updated row. It is reselected only when the search box does not
                        // have focus.
                        if (temp != null && dgvContactList.SelectedRows.Count > 0 && currentContact != null && (Int32)currentContact["ContactID"] == _index)
                        {
                            currentContact = RetrieveCurrentContact(null, temp);
                            if (!IsSearchBoxFocus)
                            {
                                focusRow.Selected = true;
                                dgvContactList.CurrentCell = focusRow.Cells["Contact"];
                            }
                        }

                        // While the search box has focus, the grid keeps no selection after any
                        // operation.
                        if (IsSearchBoxFocus) { dgvContactList.ClearSelection(); }

                        dr = null;
                        temp = null;
                        focusRow = null;
                        break;
                }

                // The function-key panel is told about every operation, whether or not a row was
                // changed.
                if (m_FunctionKey != null) { m_FunctionKey.OnChangeContactListDetails(null, null); }

                // Flags the row state for the next list refresh, then updates the supervisor count
                // and the operation buttons for the possibly changed selection.
                bIsUpdateRowState = true;                
                SupervisorCount();
                UpdateOperationButton();

                LoggerIF.CDebugLog.writeInfo("[MAIN] Setup contact list - " + _operation.ToString() + strExt + " at index " + _index.ToString() + " end");
            }
            catch (Exception e)
            {
                // Any failure in an operation is logged and swallowed, and the post-steps above
                // are skipped.
                LoggerIF.CErrorLog.writeError("[MAIN] Setup contact list - " + e.ToString());
            }
        }

        /// <summary>
        /// Same as the full overload with bIsFocus set to true.
        /// </summary>
        private void SetupContactList(CEnum.CAContactOperation _operation, Int32 _index, string strExt, CEnum.CAContactType contactType, Int32 PBXAssocId)
        {
            SetupContactList(_operation, _index, strExt, contactType, PBXAssocId, true);
        }

        /// <summary>
        /// Copies a source contact row (columns such as Phone_Office and Phone_Scrty) into a grid
        /// row (PhoneOffice, PhoneSecretary). Nothing happens if either row is null. The display
        /// name is always built as a Personal contact, whatever contactType is stored. Contact,
        /// Email, EmailToSMS and Location are wrapped in CCSSortableItem for sorting.
        /// </summary>
        private void UpdateGridViewlContact(DataRow dRow, DataRow dr, Int32 PBXAssocId, CEnum.CAContactType contactType)
        {
            if (dRow != null && dr != null)
            {
                dRow["DisplayName"] = GetDisplayName(dr, CEnum.CAContactType.Personal);
                dRow["Contact"] = new CCSSortableItem(dRow["DisplayName"].ToString());
                dRow["ContactGroup"] = dr["Contact_Group"];
                dRow["VoiceMail"] = dr["Voice_Mail"];
                dRow["IsCentralizedVM"] = dr["IsCentralizedVM"];
                dRow["IsManualKeyInVM"] = dr["IsManualKeyInVM"];
                dRow["ContactType"] = contactType;
                dRow["contactID"] = dr["ContactID"];
                dRow["ExtFlag"] = dr["Ext_Flag"];
                dRow["PhoneOffice"] = dr["Phone_Office"];
                dRow["PhoneMobile"] = dr["Phone_Mobile"];
                dRow["PhoneHome"] = dr["Phone_Home"];
                dRow["PhoneSecretary"] = dr["Phone_Scrty"];
                dRow["Email"] = new CCSSortableItem(dr["Email"]);

                dRow["EmailToSMS"] = new CCSSortableItem(dr["Email_To_SMS"]);

                dRow["Door"] = dr["Door_No"];
                dRow["Sensor"] = dr["Sensor_No"];

                dRow["PhoneType"] = dr["Contact_Type"];
                dRow["PBXAssocId"] = PBXAssocId;
                dRow["Location"] = new CCSSortableItem(clsNetworkOperationData.m_singleton.GetPBXName(PBXAssocId));


                // ExtFlag 0 marks a real extension whose status is filled in. Any other value
                // blanks the absent message, forward/DND and ICD columns and sets the ICD status
                // to Invisible. CAStatus and ExtStatus are not touched in that case. The cast
                // needs ExtFlag to hold an Int32.
                if ((Int32)dRow["ExtFlag"] == 0)
                {
                    String extNumber = dRow["PhoneOffice"].ToString();
                    NetworkStatus statusTemp;

                    // Supervisor mode on PBX 1 reads status and ICD group data from
                    // ContactStatusCtrl. On other PBXs it reads GetAllContactStatus and leaves the
                    // ICD columns unchanged. Basic mode fills no status. Every other mode fills
                    // status like supervisor mode but without ICD data.
                    switch (CDataBuffer.CurrentCAMode)
                    {
                        case CEnum.CAMode.supervisor:
                            if (PBXAssocId == 1)
                            {
                                dRow["ICDStatus"] = ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(extNumber);
                                dRow["IsICDGroup"] = ICDGroupMemberUpdate(extNumber);
                                dRow["ICDGroupExt"] = GetICDGroupExtension(extNumber);
                                dRow["CAStatus"] = ContactStatusCtrl.m_singleton.GetCALoginStatus(extNumber);
                                dRow["ExtStatus"] = ContactStatusCtrl.m_singleton.GetPhoneStatus(extNumber);
                                dRow["AbsentMsg"] = ContactStatusCtrl.m_singleton.GetAbsentMessage(extNumber);
                                dRow["FwdDND"] = ContactStatusCtrl.m_singleton.GetFwdDNDStatus(extNumber);
                            }
                            else
                            {
                                statusTemp = clsContactListOperation.m_singleton.GetAllContactStatus(PBXAssocId, extNumber);
                                // A null status from another PBX leaves the four status columns
                                // with whatever they held before.
                                if (statusTemp != null)
                                {
                                    dRow["CAStatus"] = statusTemp.CALoginStatus;
                                    dRow["ExtStatus"] = statusTemp.Phonestatus;
                                    dRow["AbsentMsg"] = statusTemp.AbsentMessage;
                                    dRow["FwdDND"] = statusTemp.FwdDND;
                                }
                                statusTemp = null;
                            }
                            break;
                        case CEnum.CAMode.basic:
                            break;

                        default:
                            if (PBXAssocId == 1)
                            {
                                dRow["CAStatus"] = ContactStatusCtrl.m_singleton.GetCALoginStatus(extNumber);
                                dRow["ExtStatus"] = ContactStatusCtrl.m_singleton.GetPhoneStatus(extNumber);
                                dRow["AbsentMsg"] = ContactStatusCtrl.m_singleton.GetAbsentMessage(extNumber);
                                dRow["FwdDND"] = ContactStatusCtrl.m_singleton.GetFwdDNDStatus(extNumber);
                            }
                            else
                            {
                                statusTemp = clsContactListOperation.m_singleton.GetAllContactStatus(PBXAssocId, extNumber);
                                if (statusTemp != null)
                                {
                                    dRow["CAStatus"] = statusTemp.CALoginStatus;
                                    dRow["ExtStatus"] = statusTemp.Phonestatus;
                                    dRow["AbsentMsg"] = statusTemp.AbsentMessage;
                                    dRow["FwdDND"] = statusTemp.FwdDND;
                                }
                                statusTemp = null;
                            }
                            break;
                    }
                }
                else
                {
                    dRow["AbsentMsg"] = string.Empty;
                    dRow["FwdDND"] = string.Empty;
                    dRow["IsICDGroup"] = false;
                    dRow["ICDGroupExt"] = string.Empty;
                    dRow["ICDStatus"] = CDataStrucMain.AgentLoginStatus.Invisible;
                }
            }
        }

        /// <summary>
        /// Raises UpdateSupervisor only in supervisor mode, and only while bIsLANConnected is true
        /// and a handler is attached.
        /// </summary>
        private void SupervisorCount()
        {
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
            {
                if (UpdateSupervisor != null && bIsLANConnected)
                {
                    UpdateSupervisor(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// The extension is parsed as the contact index for a Common modify, without moving focus.
        /// For example, "1203" gives index 1203. A null, empty or non-numeric extension makes
        /// int.Parse throw, and the error is logged here.
        /// </summary>
        public void UpdateComContactList(CEnum.CAContactOperation iFunc, string strExt, Int32 PBXAssocId)
        {
            try
            {
                if (!String.IsNullOrEmpty(strExt))
                {
                    SetupContactList(iFunc, int.Parse(strExt), strExt, CEnum.CAContactType.Common, PBXAssocId, false);
                }
                else
                    SetupContactList(iFunc, int.Parse(strExt), strExt, CEnum.CAContactType.Common, PBXAssocId, false);
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[MAIN] UpdateComContactList - " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Appends the system speed-dial list to the grid, starting at iRowIndex, and writes the
        /// grid row count before and after to the console.
        /// </summary>
        private void SetupSpeedDialContactList(Int32 iRowIndex)
        {
            Int32 iNumberOfRow = iRowIndex;
            Console.WriteLine("Before SpeedDial contacts setup--> " + dgvContactList.Rows.Count.ToString());

            if(CDataBuffer.lstSystemSpeedDial != null)
            {
                Console.WriteLine("count [tenant0]: " + CDataBuffer.lstSystemSpeedDial.Count.ToString());
                iNumberOfRow = SetupAllTenantSpeedDial(iNumberOfRow, CDataBuffer.lstSystemSpeedDial);
            }

            Console.WriteLine("After SpeedDial contacts setup--> " + dgvContactList.Rows.Count.ToString());
        }

        /// <summary>
        /// Adds one unbound grid row for every speed-dial entry with a name, and returns the next
        /// free row index. Nothing happens while the ICD display is checked. All rows are added
        /// first, then entries with an empty name are skipped and an equal number of rows is
        /// removed from the end.
        /// </summary>
        private Int32 SetupAllTenantSpeedDial(Int32 iRowIndex, List<CDataStructGetListMember.SystemSpeedDial> dbSpeedDial)
        {
            Int32 iNumberOfRow = iRowIndex;
            Int32 iNumberOfInvalidSpeedDial = 0;

            try
            {
                if (!chkbox_ICDDisplay.Checked)
                {
                    if (dbSpeedDial != null && dbSpeedDial.Count > 0)
                    {
                        // Example: 10 existing rows, iRowIndex 10 and 5 entries, 1 of them
                        // unnamed. The grid grows to 15, rows 10 to 13 are filled, the last row is
                        // removed leaving 14, and 14 is returned. The newly added rows are the
                        // ones filled only when iRowIndex equals the row count before the call.
                        dgvContactList.Rows.Add(dbSpeedDial.Count);

                        foreach (CDataStructGetListMember.SystemSpeedDial rRow in dbSpeedDial)
                        {
                            if (!rRow.speedDialName.Equals(string.Empty))
                            {
                                switch (CDataBuffer.PBX_Type)
                                {
                                    case CDataStrucMain.PBXType.NS700:
                                    case CDataStrucMain.PBXType.NS700_v2:
                                    case CDataStrucMain.PBXType.Hybrid_IPPBX:
                                        // The serial is zero-padded to four digits for NS700,
                                        // NS700_v2 and Hybrid_IPPBX, and to three digits
                                        // otherwise. For example, 7 becomes "0007" or "007"; a
                                        // longer serial such as 1234 is not truncated by "000".
                                        dgvContactList.Rows[iNumberOfRow].Cells["contactID"].Value = string.Format("{0:0000}", rRow.serialNumber);
                                        break;
                                    default:
                                        dgvContactList.Rows[iNumberOfRow].Cells["contactID"].Value = string.Format("{0:000}", rRow.serialNumber);
                                        break;
                                }

                                dgvContactList.Rows[iNumberOfRow].Cells["PhoneOffice"].Value = rRow.registeredDigits;
                                // Speed dials have no live status, so each is shown as idle and
                                // logged in, with ExtFlag 1 so UpdateGridViewlContact-style status
                                // handling treats it as a non-extension.
                                dgvContactList.Rows[iNumberOfRow].Cells["ExtStatus"].Value = CDataStrucMain.LineStatus.Idle;
                                dgvContactList.Rows[iNumberOfRow].Cells["CAStatus"].Value = CDataStrucMain.ExtensionStatus.login;
                                dgvContactList.Rows[iNumberOfRow].Cells["ExtFlag"].Value = 1;
                                dgvContactList.Rows[iNumberOfRow].Cells["FwdDND"].Value = "";
                                dgvContactList.Rows[iNumberOfRow].Cells["ContactGroup"].Value = CEnum.CAContactType.SpeedDial.ToString();
                                dgvContactList.Rows[iNumberOfRow].Cells["ContactType"].Value = CEnum.CAContactType.SpeedDial;
                                dgvContactList.Rows[iNumberOfRow].Cells["DisplayName"].Value = rRow.speedDialName;
                                iNumberOfRow++;
                            }
                            else
                            {
                                iNumberOfInvalidSpeedDial++;
                            }
                        }
                    }

                    for (int i = 0; i < iNumberOfInvalidSpeedDial; i++)
                    {
                        dgvContactList.Rows.RemoveAt(dgvContactList.Rows.Count - 1);
                    }
                }
            }
            catch (Exception e)
            {
                // On an error, the rows added so far stay in the grid and the index reached so far
                // is returned.
                LoggerIF.CErrorLog.writeError("[CSreen-SetupAllTenantSpeedDial]" + e.Message);
            }

            return iNumberOfRow;
        }

        /// <summary>
        /// Rebuilds the list only while the group combo box shows All Users or Speed Dial. It
        /// remembers the index of the first selected row, rebuilds and sorts the list, then selects
        /// the row at that same index, which may now hold a different contact.
        /// </summary>
        public void UpdateSpeedDialContactList()
        {
            try
            {
                if (cb_ContactListGroup.SelectedIndex == (int)CEnum.ContactListDifinationIndex.AllUsers || cb_ContactListGroup.SelectedIndex == (int)CEnum.ContactListDifinationIndex.SpeedDial)
                {
                    int iRowIndex = 0;

                    if (dgvContactList.Rows.Count != 0 && dgvContactList.SelectedRows.Count > 0)
                    {
                        iRowIndex = dgvContactList.SelectedRows[0].Index;
                    }

                    cb_ContactListGroup.Tag = null;
                    ContactGroupTimer_tick(null, new EventArgs());

                    sortContactList();
                    // If the rebuilt grid has fewer rows than the remembered index, or no rows at
                    // all, this indexer throws and the error is logged.
                    dgvContactList.Rows[iRowIndex].Selected = true;
                }
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-UpdateSpeedDialContactList]" + e.Message);
            }
        }

        /// <summary>
        /// Decides whether a contact belongs to the selected group. All Users accepts everything.
        /// Otherwise a group name must be set: a Personal contact's group id must exist in
        /// dtblContactGroupList and equal iSelectedID, and a Common contact needs a server
        /// department whose location is intGroupList and whose name is the selected group. Other
        /// types, and any exception, give false. pbxAssocId is not read.
        /// </summary>
        private bool ContactGroupChecking(int intGroupList, CEnum.CAContactType iContactGroup, int pbxAssocId)
        {
            bool bReturn = false;

            try
            {
                if (cb_ContactListGroup.SelectedIndex.Equals((int)CEnum.ContactListDifinationIndex.AllUsers))
                {
                    bReturn = true;
                }
                else if (!string.IsNullOrEmpty(CDataBuffer.strCAContactListGroup))
                {
                    if (iContactGroup == CEnum.CAContactType.Personal)
                    {
                        DataRow dr = CDataBuffer.dtblContactGroupList.Rows.Find(intGroupList);
                        if (dr != null && intGroupList == iSelectedID)
                        {
                            bReturn = true;
                        }
                    }
                    else if (iContactGroup == CEnum.CAContactType.Common)
                    {
                        foreach (CDataStrucServerInfor.ServerDepartment mRow in CDataBuffer.lstServerDepartment)
                        {
                            if (mRow.iLocation == intGroupList && mRow.departmentName.Equals(CDataBuffer.strCAContactListGroup))
                            {
                                bReturn = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[CScreen - ContactGroupChecking]" + e.Message.ToString());
            }

            return bReturn;
        }
        #endregion
    }
}
