/*
 * Keeps the contact-list grid and its contact-group combo box in step with the active tab, and
 * saves and restores that choice through the login-info table. UpdateTabNGroupIndex writes the
 * active tab and chosen group, and RestorePrevSelectedTab reads them back. The combo is rebuilt
 * per tab type with "All" at index 0, then the groups, and a customize entry last. The saving,
 * restoring and filtering code turns combo positions back into data rows by index arithmetic on
 * that layout, so the layout and that arithmetic must change together. ContactListGroupFilter
 * either opens the customize dialog or calls UpdateFilteredContactListView, which builds a
 * DataView RowFilter. The rest adds or edits contacts within limits and fills display rows from
 * MyList rows with location and live status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO.Ports;
using System.Resources;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Text;
using System.Linq;

using Components;
using Components.CCustomItems;
using Components.CDialog;
using Components.CForm;
using Components.CCustomTextBox;
using Components.CDataGridView;
using Components.CCustomButton;
using Components.CCustomCheckBox;
using Components.CCustomTabControl;
using Components.CImageComboBox;
using Components.CContactList;
using LoggerIF;
using CA;
using CA.Common;
using CA.DataAccess;
using CA.DataBase;
using CA.Contact_List;
using CA.Contact;
using LdapCommunicationsHelper;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using CA.NetworkDataStorage;
using static ClientEngine.DataStructure.CDataStrucMain;
using static ClientEngine.DataStructure.CDataStrucServerInfor;

namespace CA.Main
{
    partial class CScreen : CPanelForm
    {
        #region UPDATELISTS
        /// <summary>
        /// Saves the active tab and the combo's group choice into the first login-info row, which
        /// RestorePrevSelectedTab later reads back; any exception is logged and swallowed.
        /// </summary>
        public void UpdateTabNGroupIndex()
        {
            try
            {
                // Nothing is saved before login info is loaded or while the screen is hidden;
                // every Rows[0] access below relies on the table holding a row.
                if (CDataBuffer.dtblLoginInfo == null || !this.Visible)
                    return;

                DataRow drTemp = null;

                int iTab_Index = -1;
                TabCategorize iTab_Type = TabCategorize.OwnPBX;
                string strTabServerID = string.Empty;

                // Outside server mode, or in basic mode, the type stays OwnPBX with index -1 and
                // an empty server ID, so only the own-PBX branch of the switch runs.
                if (CDataBuffer.boIsServerMode && CDataBuffer.CurrentCAMode != CEnum.CAMode.basic)
                {
                    iTab_Type = tab_MyList.ActiveTab.TabType;    //switch between these two 
                    iTab_Index = tab_MyList.ActiveTab.Index; // no of tabs
                }
                // taking it from schema
                int iContactGroupIndex = (int)CDataBuffer.dtblLoginInfo.Rows[0]["CB_ContactGroupIndex"];
                string strContactGroupName = CDataBuffer.dtblLoginInfo.Rows[0]["CB_ContactGroup"].ToString();

                // selected value
                int intCbIndex = cb_ContactListGroup.SelectedIndex;

                switch (iTab_Type)
                {
                    // network server 
                    case TabCategorize.NetworkPBX:
                        // Network tabs keep their group choice in the network data by committed
                        // text, and the server ID is saved so restore can find the tab by server
                        // rather than by position.
                        clsNetworkOperationData.m_singleton.UpdateNetworkContactGroup(iTab_Index, cb_ContactListGroup.CommitedText);
                        strTabServerID = clsNetworkOperationData.m_singleton.GetNetworkServerID(iTab_Index);
                        break;

                    // my list                   
                    case TabCategorize.MyList:
                        // Index 0 is "All" and is stored as 0; MyList groups follow in the
                        // Sequence-sorted view order, so combo index 3 maps to view row 2 and is
                        // replaced by that row's ID.
                        if (intCbIndex > 0)
                        {
                            intCbIndex = (int)CDataBuffer.dtblMyListContactGroup.DefaultView[intCbIndex - 1]["ID"];
                        }

                        // Rows.Find needs a primary key on the MyList tab table; the group ID is
                        // kept on the active tab's row and pushed with that table at the end of
                        // the method.
                        drTemp = CDataBuffer.dtblMYListTab.Rows.Find(tab_MyList.ActiveTab.Index);
                        if (drTemp != null)
                            drTemp["ContactListGroup"] = intCbIndex;

                        drTemp = null;
                        break;

                    // normal                    
                    case TabCategorize.OwnPBX:

                        // Positions at or above LastLineIndex are personal groups: with
                        // LastLineIndex 4, index 5 reads view row 1. Both name and ID come from
                        // the Sequence-sorted default view that built the combo.
                        if (intCbIndex > cb_ContactListGroup.LastLineIndex - 1)
                        {
                            strContactGroupName = (string)CDataBuffer.dtblContactGroupList.DefaultView[intCbIndex - cb_ContactListGroup.LastLineIndex]["Group_Name"];
                            iContactGroupIndex = (int)CDataBuffer.dtblContactGroupList.DefaultView[intCbIndex - cb_ContactListGroup.LastLineIndex]["ID"];
                        }
                        else if (intCbIndex > 0)
                        {
                            // department 
                            if (CDataBuffer.lstServerDepartment != null && CDataBuffer.lstServerDepartment.Count > 0)
                            {
                                // Positions from 1 up to LastLineIndex - 1 are departments, saved
                                // by name with -1 as the index; the own-PBX restore path only
                                // looks up indices above 0, so it shows "All" for this value.
                                strContactGroupName = CDataBuffer.lstServerDepartment[intCbIndex - 1].departmentName;
                                iContactGroupIndex = -1;
                            }
                        }
                        else
                        {
                            // Reached for "All" (index 0) and for no selection (index -1); both
                            // save 0 and an empty name.
                            iContactGroupIndex = 0;
                            strContactGroupName = string.Empty;
                        }

                        break;
                }

                // to store it in general settings table
                if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_loginInfo))
                {
                    // The five values are set only when Find succeeds for record 1 of the
                    // login-info table, and all of them are set before UpdateTable is called for
                    // that table.
                    CWrapManager.Set("Tab_ServerID", strTabServerID);
                    CWrapManager.Set("Tab_Index", iTab_Index);
                    CWrapManager.Set("Tab_Type", (int)iTab_Type);

                    CWrapManager.Set("CB_ContactGroupIndex", iContactGroupIndex);
                    CWrapManager.Set("CB_ContactGroup", strContactGroupName);

                    CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_loginInfo);
                }

                if (CDataBuffer.boIsServerMode && CDataBuffer.CurrentCAMode != CEnum.CAMode.basic)
                {
                    // The MyList tab table holds the per-tab group IDs set above, so it is pushed
                    // only where tabs are in use: server mode outside basic mode.
                    CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myListTab, "cadb_MyListTab", CEnum.DB_INTEGER.DB_USER);
                }
            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen -UpdateTabNGroupIndex] Exception: {0}", ex.Message));
            }
        }
        /// <summary>
        /// Restores the tab and group saved by UpdateTabNGroupIndex. The login-info table must
        /// already hold a row, and exceptions from here reach the caller.
        /// </summary>
        public void RestorePrevSelectedTab()
        {
            int intTabIndex = (int)CDataBuffer.dtblLoginInfo.Rows[0]["Tab_Index"];
            int i_ContactGroupId = (int)CDataBuffer.dtblLoginInfo.Rows[0]["CB_ContactGroupIndex"];
            string strTabServerId = CDataBuffer.dtblLoginInfo.Rows[0]["Tab_ServerID"].ToString();
            DataRow drTemp = null;

            // Without tabs only the personal-group selection is restored.
            if (!CDataBuffer.boIsServerMode || CDataBuffer.CurrentCAMode == CEnum.CAMode.basic)
            {
                if (i_ContactGroupId > 0)
                {
                    // The group is looked up by its primary key ID. When it is found, the position
                    // ContactGroupIndex returns is offset by LastLineIndex, where personal groups
                    // start in the combo.
                    drTemp = CDataBuffer.dtblContactGroupList.Rows.Find(i_ContactGroupId);

                    if (drTemp != null)
                    {
                        cb_ContactListGroup.SelectedIndex = ContactGroupIndex(CA.Contact.Mode.ContactListGroup, i_ContactGroupId, false) + cb_ContactListGroup.LastLineIndex;
                        drTemp.CancelEdit();
                        return;
                    }
                }
                // A saved ID of 0 or -1, or a group that no longer exists, falls back to "All".
                cb_ContactListGroup.SelectedIndex = 0;
            }
            else
            {
                // Tab_Type is stored as an int and cast back to the enum.
                TabCategorize iTab_Type = (TabCategorize)(int)CDataBuffer.dtblLoginInfo.Rows[0]["Tab_Type"];

                if (iTab_Type == TabCategorize.NetworkPBX)
                {
                    // For network tabs the saved position is replaced by what GetNetworkAscId
                    // returns for the saved server ID.
                    intTabIndex = clsNetworkOperationData.m_singleton.GetNetworkAscId(strTabServerId);
                }
                tab_MyList.RestorePreviousSelection(intTabIndex, iTab_Type);
                RestoreContactListGroup();
            }
        }
        #endregion

        #region ContactGroup
        /// <summary>
        /// It will divide contact list group into three categories: MyList ContactList, Personal ContactList and Network ContactList.
        /// Based on different category, different data source and binding will be used.
        /// </summary>
        private void InitContactListComboBox()
        {
            // Builds the combo from scratch: separators are reset, items cleared, "All" put at
            // index 0 and a line drawn after it.
            cb_ContactListGroup.ResetDrawLine();
            cb_ContactListGroup.Items.Clear();
            cb_ContactListGroup.Items.Add(CConstant.GetInstance.CB_ALL);

            cb_ContactListGroup.DrawLine(1);
            switch (tab_MyList.ActiveTab.TabType)
            {
                case TabCategorize.MyList:
                    // default sorting based on the display in setting should be in the order in the original list 
                    DataRow drTemp;
                    // The Sequence sort fixes the view order; UpdateTabNGroupIndex and
                    // UpdateFilteredContactListView map combo index N to view row N - 1, so both
                    // depend on this same sort.
                    CDataBuffer.dtblMyListContactGroup.DefaultView.Sort = "Sequence ASC ";

                    foreach (DataRowView drvGroup in CDataBuffer.dtblMyListContactGroup.DefaultView)
                    {
                        drTemp = drvGroup.Row;
                        cb_ContactListGroup.Items.Add(drTemp["Group_Name"].ToString());
                    }

                    // A line is drawn at the current item count, and the customize entry goes
                    // last. The MyList, network and own-PBX paths all end with it, and
                    // ContactListGroupFilter treats the last index as "customize".
                    cb_ContactListGroup.DrawLine(cb_ContactListGroup.Items.Count);
                    cb_ContactListGroup.Items.Add(CConstant.GetInstance.CB_CUSTOMIZE);
                    break;
                case TabCategorize.NetworkPBX:
                    // The active tab's index is passed on as the association ID for the department
                    // lookup.
                    InitNetworkContactGroupComboBox(tab_MyList.ActiveTab.Index);
                    break;
                case TabCategorize.OwnPBX:
                    InitPersonalContactGroupComboBox();
                    break;
            }
        }

        /// <summary>
        /// Departments inherited from each server will be added to combobox contactgroup. 
        /// </summary>
        private void InitPersonalContactGroupComboBox()
        {
            // display departments if it's the server mode
            if (CDataBuffer.boIsServerMode && CDataBuffer.lstServerDepartment != null && CDataBuffer.lstServerDepartment.Count > 0)
            {
                // Departments take positions 1 to n and a line is drawn after them; with no
                // departments, personal groups start right after "All".
                foreach (ServerDepartment sd in CDataBuffer.lstServerDepartment)
                {
                    cb_ContactListGroup.Items.Add(sd.departmentName.TrimEnd());
                }
                cb_ContactListGroup.DrawLine(cb_ContactListGroup.Items.Count);
            }

            if (CDataBuffer.dtblContactGroupList != null && CDataBuffer.dtblContactGroupList.Rows.Count > 0)
            {
                // Same sort as the MyList path; the own-PBX filter and save code index this view
                // by combo position minus LastLineIndex.
                CDataBuffer.dtblContactGroupList.DefaultView.Sort = "Sequence ASC ";

                foreach (DataRowView drvGroup in CDataBuffer.dtblContactGroupList.DefaultView)
                {
                    string strContactGroup = drvGroup["Group_Name"].ToString();
                    // Customize this two default group
                    if (strContactGroup.Equals(CEnum.Contact_Group.Business) && (int)drvGroup["ID"] == 1)
                        strContactGroup = CConstant.GetInstance.CB_BUSINESS;
                    else if (strContactGroup.Equals(CEnum.Contact_Group.Private) && (int)drvGroup["ID"] == 2)
                        strContactGroup = CConstant.GetInstance.CB_PRIVATE;
                    // The two default groups are shown with their localized labels only when both
                    // the name and the ID match; every other group shows its stored name.
                    cb_ContactListGroup.Items.Add(strContactGroup);
                }
                cb_ContactListGroup.DrawLine(cb_ContactListGroup.Items.Count);
            }
            // The customize entry is added even when there are no groups, keeping the "last item
            // is customize" layout.
            cb_ContactListGroup.Items.Add(CConstant.GetInstance.CB_CUSTOMIZE);
        }

        /// <summary>
        /// Will add the department from the network tab to combobox contactgroup when user click on the network tab.
        /// </summary>
        private void InitNetworkContactGroupComboBox(int ascId)
        {
            // The department list for the association ID is cast to List<ServerDepartment>; a null
            // or empty list leaves only "All" and the customize entry.
            List<ServerDepartment> depList = (List<ServerDepartment>)CBaseNetworkDataInfo.m_Singleton.Get(ascId, CstaAPICallType.NetworkDepartmentList);

            if (depList != null && depList.Count > 0)
            {
                foreach (ServerDepartment dep in depList)
                {
                    // Unnamed departments are skipped, so the filter counts only the named ones
                    // when it maps the combo box index back to the list.
                    if (!string.IsNullOrEmpty(dep.departmentName))
                    {
                        cb_ContactListGroup.Items.Add(dep.departmentName.TrimEnd());
                    }
                }
                cb_ContactListGroup.DrawLine(cb_ContactListGroup.Items.Count);
            }

            cb_ContactListGroup.Items.Add(CConstant.GetInstance.CB_CUSTOMIZE);
            // The customize entry is kept last to preserve the shared layout, but it is disabled
            // on network tabs.
            cb_ContactListGroup.DisabledItems(cb_ContactListGroup.Items.Count - 1);
        }
        #endregion

        #region ContactGroupOperation
        /// <summary>
        /// It will filter the data in datagridview based on the filter value in the combobox
        /// </summary>
        private void ContactListGroupFilter()
        {
            try
            {
                // The timer is stopped before anything else, including the early returns below.
                ContactGroupTimer.Enabled = false;
                ContactGroupTimer.Stop();
                // Nothing happens while bIsAcq is set or while the combo is empty.
                if (bIsAcq || cb_ContactListGroup.Items.Count <= 0)
                    return;
                // Choosing the last item opens the group-customize dialog instead of filtering.
                if (cb_ContactListGroup.SelectedIndex == cb_ContactListGroup.Items.Count - 1)
                {
                    CA.Contact.Mode md = CA.Contact.Mode.ContactListGroup;
                    DialogResult result = DialogResult.None;

                    // MyList tabs edit MyList groups; own-PBX and network tabs use the ordinary
                    // group mode.
                    if (tab_MyList.ActiveTab.TabType == TabCategorize.MyList)
                        md = CA.Contact.Mode.MyListContactGroup;

                    if (Fm_ContactGroupCustomize == null || Fm_ContactGroupCustomize.IsDisposed)
                    {
                        Fm_ContactGroupCustomize = new Contact.CContactListGroup(md);
                    }
                    // Tag must hold an int combo position. The previous item and its mapped index
                    // are taken before the dialog, because an OK result rebuilds the items.
                    int tempIndex = ContactGroupIndex(md, (int)cb_ContactListGroup.Tag, true);
                    var tempItem = cb_ContactListGroup.Items[(int)cb_ContactListGroup.Tag];
                    Fm_ContactGroupCustomize.ShowDialog();

                    result = Fm_ContactGroupCustomize.m_dlgResult;
                    if (result == DialogResult.OK)
                    {
                        // The combo is rebuilt only when the dialog returns OK, so edited or
                        // deleted groups appear.
                        InitContactListComboBox();
                    }
                    // If the previous entry still exists (same text), it is reselected. Otherwise
                    // the saved index is mapped back through ContactGroupIndex, and -1 selects
                    // "All".
                    if (cb_ContactListGroup.Items.Contains(tempItem))
                    {
                        cb_ContactListGroup.SelectedItem = tempItem;
                    }
                    else
                    {
                        tempIndex = ContactGroupIndex(md, tempIndex, false);
                        if (tempIndex == -1)
                            cb_ContactListGroup.SelectedIndex = 0;
                        else
                            cb_ContactListGroup.SelectedIndex = tempIndex + cb_ContactListGroup.LastLineIndex;
                    }
                    if (Fm_ContactGroupCustomize != null)
                    {
                        // The dialog is disposed after each use, so the next customize request
                        // creates a new one.
                        Fm_ContactGroupCustomize.Dispose();
                        Fm_ContactGroupCustomize = null;
                    }
                    tempItem = null;
                }
                else
                {
                    // Any other item applies the filter directly.
                    UpdateFilteredContactListView();
                }

                // After filtering, the first visible row becomes current and selected; the grid
                // must have a column named "Contact".
                if (dgvContactList.Rows.Count > 0)
                {
                    dgvContactList.ClearSelection();
                    dgvContactList.CurrentCell = dgvContactList.Rows[0].Cells["Contact"];
                    dgvContactList.Rows[0].Selected = true;


                }

                // Button states are refreshed for the new selection, whichever path ran.
                UpdateOperationButton();
            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen - ContactListGroupFilter] Exception Message {0}", ex.Message));
            }
        }

        /// <summary>
        /// The filter text that matches the ICD extension as a whole entry of the comma-separated
        /// ICDGroupExt list: the whole value, the first entry, a middle entry or the last entry.
        /// For example, with 12 it matches "12", "12,30", "5,12,30" and "5,12". DataTable.Select
        /// uses '*' as its LIKE wildcard.
        /// </summary>
        private static string ICDGroupExtFilter(string strICDExt)
        {
            // The result starts with " AND ", so it must follow another clause, as after the
            // IsICDGroup clause below. A list written with spaces, such as "5, 12", does not match
            // 12 through the comma patterns.
            return " AND (ICDGroupExt = '" + strICDExt + "' OR ICDGroupExt LIKE '" + strICDExt + ",*' OR ICDGroupExt LIKE '*," + strICDExt + ",*' OR ICDGroupExt LIKE '*," + strICDExt + "')";
        }

        /// <summary>
        /// Update the datasource for the datagridview.
        /// </summary>
        public void UpdateFilteredContactListView()
        {
            // Holds group IDs or department locations taken from the combo position.
            int intIndex;
            try
            {
                // Calls from other threads are re-posted to the UI thread with BeginInvoke and
                // return at once, so the filter changes later, not before this call returns.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new GenericEventHandler(UpdateFilteredContactListView));
                    return;
                }
                // With no selection, or with the customize entry selected, the current RowFilter
                // is left as it is.
                if (cb_ContactListGroup.SelectedIndex < 0 || cb_ContactListGroup.SelectedIndex == cb_ContactListGroup.Items.Count - 1)
                    return;

                string strComparison = SearchText;
                StringBuilder sb = new StringBuilder();


                // to build the filter expression based on the content in searchbox
                if (strComparison.Length > 0)
                {
                    // Escapes the search text for a DataColumn expression: single quotes are
                    // doubled, and [, ", % and * are bracketed so LIKE takes them literally; "50%"
                    // becomes DisplayName LIKE '*50[%]*'.
                    string searchText = strComparison.Replace("'", "''")
                                                  .Replace("[", "[[]")
                                                  .Replace("\"", "[\"]")
                                                  .Replace("%", "[%]")
                                                  .Replace("*", "[*]");

                    // Contains-match on DisplayName; an empty search adds no clause.
                    sb.Append(string.Concat("DisplayName", " LIKE '*" + searchText + "*'"));
                }

                // to filter tab
                if (tab_MyList.ActiveTab.TabType == TabCategorize.MyList)
                {
                    // MyList rows are limited to the active tab through TabGroupIndex, which
                    // MyListOperation copies from Tab_Group.
                    string strMyList = string.Format("TabGroupIndex = '{0}'", tab_MyList.ActiveTab.Index);
                    if (sb.Length > 0 && !(string.IsNullOrEmpty(strMyList)))
                        sb.Append(" AND ");

                    sb.Append(strMyList);
                }

                // to filter content in groups
                string strContactGroupValue = string.Empty;

                // The group part uses CommitedIndex, not SelectedIndex; index 0 ("All") adds no
                // group clause.
                if (cb_ContactListGroup.CommitedIndex == 0)
                {
                    // all
                }
                else
                {
                    intIndex = 0;

                    switch (tab_MyList.ActiveTab.TabType)
                    {
                        // my list
                        case TabCategorize.MyList:
                            // Same N - 1 mapping into the Sequence-sorted MyList group view that
                            // UpdateTabNGroupIndex uses.
                            intIndex = (int)CDataBuffer.dtblMyListContactGroup.DefaultView[cb_ContactListGroup.CommitedIndex - 1]["ID"];
                            strContactGroupValue = string.Format("ContactGroup = '{0}'", intIndex);
                            break;

                        // network
                        case TabCategorize.NetworkPBX:
                            // ElementAt runs over named departments only, matching the combo,
                            // which skipped unnamed ones. An index past the end throws, and the
                            // catch logs it, so no new filter is set.
                            List<ServerDepartment> depList = (List<ServerDepartment>)CBaseNetworkDataInfo.m_Singleton.Get(tab_MyList.ActiveTab.Index, CstaAPICallType.NetworkDepartmentList);

                            if (depList != null)
                            {
                                intIndex = depList.Where(d => !string.IsNullOrEmpty(d.departmentName)).ElementAt(cb_ContactListGroup.CommitedIndex - 1).iLocation;
                                strContactGroupValue = string.Format("ContactGroup = '{0}'", intIndex);
                            }
                          
                            break;

                        // normal
                        case TabCategorize.OwnPBX:
                            // Positions from LastLineIndex on are personal groups. The view row is
                            // checked against the table's row count, and the clause keeps only
                            // Personal contacts of that group ID.
                            if (cb_ContactListGroup.CommitedIndex > cb_ContactListGroup.LastLineIndex - 1)
                            {
                                intIndex = cb_ContactListGroup.CommitedIndex - cb_ContactListGroup.LastLineIndex;
                                if (intIndex < CDataBuffer.dtblContactGroupList.Rows.Count)
                                {
                                    intIndex =  (int)CDataBuffer.dtblContactGroupList.DefaultView[intIndex]["ID"];
                                    strContactGroupValue = string.Format("ContactGroup = '{0}' AND ContactType = '{1}'", intIndex, (int)CEnum.CAContactType.Personal);
                                }
                            }
                            else
                            {
                                // use department from server
                                if (CDataBuffer.lstServerDepartment != null && CDataBuffer.lstServerDepartment.Count > 0)
                                {
                                    // Lower positions are departments: the location of department
                                    // N - 1 becomes the group value, limited to Department
                                    // contacts.
                                    intIndex = CDataBuffer.lstServerDepartment[cb_ContactListGroup.CommitedIndex - 1].iLocation;
                                    strContactGroupValue = string.Format("ContactGroup = '{0}' AND ContactType = '{1}'", intIndex, (int)CEnum.CAContactType.Department);
                                }
                            }
                            break;
                    }
                }
                // " AND " is added only when both sides are non-empty, so an empty group clause
                // adds nothing.
                if (sb.Length > 0 && !string.IsNullOrEmpty(strContactGroupValue))
                    sb.Append(" AND ");

                sb.Append(strContactGroupValue);

                // In supervisor mode, the ICD checkbox keeps rows marked as ICD group members
                // whose ContactType is not '2'. When an ICD extension is set, it keeps only rows
                // whose ICDGroupExt list holds that extension.
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                {
                    StringBuilder sbAssignExt = new StringBuilder();

                    if (chkbox_ICDDisplay.Checked)
                    {
                        sbAssignExt.Append("IsICDGroup = 'true' AND ContactType <> '2'");

                        if (!string.IsNullOrEmpty(CDataBuffer.strICDExt))
                        {
                            sbAssignExt.Append(ICDGroupExtFilter(CDataBuffer.strICDExt));
                        }
                    }

                    // An empty builder clears the RowFilter, so every row shows; an invalid
                    // expression throws on assignment and is logged by the catch below.
                    if (sb.Length > 0 && sbAssignExt.Length > 0)
                        sb.Append(" AND ");

                    sb.Append(sbAssignExt);
                    sbAssignExt = null;
                }

                ((DataTable)dgvContactList.DataSource).DefaultView.RowFilter = sb.ToString();
                sb = null;
            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen - UpdateFilteredContatcListView] {0}", ex.Message));
            }
        }
        #endregion

        #region UpdateContactInfo
        /// <summary>
        /// This function is used to add new contact to database. Before adding contact to database,
        /// it will check the contact limit
        /// </summary>
        private void AddNewContactOperation()
        {
            // Personal contacts are limited by the total row count of the contact table. MyList
            // contacts are limited per tab by counting MyList rows whose Tab_Group is the active
            // tab.
            int iMaximum = CDB_SETTING.m_MaxLimit;

            // MyList
            if (bIsMyListTab)
            {
                iMaximum = GlobalData.CData.MYLISTCONTACTLIMIT;
                int dbCount = 0;

                // Compute returns an object, so Convert.ToInt32 turns the count into an int; for
                // example, 50 rows on tab 2 gives 50.
                dbCount = Convert.ToInt32(CDataBuffer.dtblMyList.Compute("COUNT(ID)", "Tab_Group=" + tab_MyList.ActiveTab.Index));

                if (dbCount < iMaximum)
                {
                    // Add into MyList
                    newContact = new CA.Contact_List.CContactList(-1, CA.Contact_List.ContactListMode.MyList, tab_MyList.ActiveTab.Index);
                    // The MyList dialog result is not checked; focus moves to the new row only
                    // when FocusValidation accepts CContactList.AddNewID.
                    newContact.ShowDialog(this);
                    newContact.Dispose();
                    newContact = null;

                    if (FocusValidation(CA.Contact_List.CContactList.AddNewID))
                    {
                        DataGridViewRow dgvr = dgvContactList.CurrentSelectedRow;
                        dgvContactList.ClearSelection();
                        dgvContactList.CurrentCell = dgvr.Cells["Contact"];
                        dgvContactList.Focus();
                    }
                    return;
                }
            }
            else
            {
                if (CDataBuffer.dtblContactList.Rows.Count < iMaximum)
                {
                    // Normal screen, just add contact
                    newContact = new CA.Contact_List.CContactList(-1, CA.Contact_List.ContactListMode.PersonalContact, -1);

                    // Only an OK result reloads the new contact. isAddOrModifyContact is true only
                    // for the duration of the SetupContactList call.
                    if (newContact.ShowDialog(this) == DialogResult.OK)
                    {
                        int intContactIndex = CA.Contact_List.CContactList.AddNewID;
                        isAddOrModifyContact = true;
                        SetupContactList(CEnum.CAContactOperation.New, intContactIndex, "", CEnum.CAContactType.Personal, CDataBuffer.OwnServerAscId);
                        isAddOrModifyContact = false;
                    }
                    newContact.Dispose();
                    newContact = null;
                    return;
                }
            }

            // Reached only when the limit is reached; the message shows the limit that applied,
            // for example 100.
            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CONTACTREACHLIMIT1 + iMaximum + CConstant.GetInstance.MBX_CONTACTREACHLIMIT2, CMessageBox.buttontype.OKOnly);
        }

        /// <summary>
        /// This function is used to modify contacts which has been stored into database.
        /// </summary>
        private void ModifyContactOperation(DataRow dr)
        {
            // Chooses how to edit a contact by its ContactType; a null row does nothing.
            if (dr == null)
                return;

            int i_PBXAssocId = (int)dr["PBXAssocId"];
            string strPhoneNo = dr["Phone_Office"].ToString();
            int iContactId;

            switch ((CEnum.CAContactType)dr["ContactType"])
            {
                case CEnum.CAContactType.Common:
                    // Common and network contacts are edited from the server profile. A sent
                    // request records Modify in m_CommonContactFunc and returns without opening a
                    // dialog, and a failed one falls through to the error message.
                    if (CClientEngineClientIF.GetCAServerUserProfile(strPhoneNo))
                    {
                        m_CommonContactFunc = CEnum.COMCONTACT_FUN.Modify;
                        //For receiving the result
                        return;
                    }
                    break;
                case CEnum.CAContactType.Network:
                    if (CClientEngineClientIF.GetCAServerUserProfile(strPhoneNo, i_PBXAssocId) > 0)
                    {
                        m_CommonContactFunc = CEnum.COMCONTACT_FUN.Modify;
                        //For receiving the result
                        return;
                    }
                    break;
                // Personal contacts open the local edit dialog, and the contact is reloaded only
                // on OK.
                case CEnum.CAContactType.Personal:
                    iContactId = (int)dr["ContactID"];
                    newContact = new CA.Contact_List.CContactList(iContactId, CA.Contact_List.ContactListMode.PersonalContact, -1);

                    if (newContact.ShowDialog(this) == DialogResult.OK)
                    {
                        isAddOrModifyContact = true;
                        SetupContactList(CEnum.CAContactOperation.Modify, iContactId, "", CEnum.CAContactType.Personal, CDataBuffer.OwnServerAscId);
                        isAddOrModifyContact = false;
                    }

                    newContact.Dispose();
                    newContact = null;
                    return;

                case CEnum.CAContactType.MYList:
                    int iAssocId = (int)dr["PBXAssocId"];

                    // A MyList contact with BIsReqRequired set and a positive association first
                    // requests the server profile. A positive i_MyListId means the request went
                    // out, and the dialog is left to MyListUserProfile, which takes that result
                    // and resets the flag.
                    if ((bool)dr["BIsReqRequired"] && (iAssocId > 0))
                    {
                        i_MyListId = CClientEngineClientIF.GetCAServerUserProfile(strPhoneNo, iAssocId);
                        // use the flag to coordinate retrieve profile progress
                        if (i_MyListId > 0)
                        {
                            return;
                        }
                    }

                    // When no profile request is needed or it fails, the dialog opens with local
                    // data for the row's tab.
                    iContactId = (int)dr["ContactID"];
                    int intGroupId = (int)dr["Tab_Group"];

                    newContact = new CA.Contact_List.CContactList(iContactId, CA.Contact_List.ContactListMode.MyList, intGroupId);

                    if (newContact.ShowDialog(this) == DialogResult.OK)
                    {
                        isAddOrModifyContact = true;
                        SetupContactList(CEnum.CAContactOperation.Modify, iContactId, "", CEnum.CAContactType.MYList, CDataBuffer.OwnServerAscId);
                        isAddOrModifyContact = false;
                    }

                    newContact.Dispose();
                    newContact = null;

                    return;
            }

            // Reached for failed common or network requests and for any contact type not handled
            // above.
            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_UNABLELOADUSERPROFILE, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.Error);
        }

        /// <summary>
        /// Shows the MyList edit dialog once a profile result is available. The i_MyListId flag is
        /// reset first. When no dialog is open, one is built from currentContact, and a null or
        /// empty row returns without showing anything.
        /// </summary>
        private void MyListUserProfile(GetCAServerUserProfile result)
        {
            i_MyListId = -1;
            if (newContact == null || newContact.IsDisposed)
            {
                if (currentContact == null || currentContact.ItemArray.Length == 0)
                {
                    return;
                }
                int iContactId = (int)currentContact["ContactID"];
                int intGroupId = (int)currentContact["Tab_Group"];

                newContact = new CA.Contact_List.CContactList(iContactId, CA.Contact_List.ContactListMode.MyList, intGroupId);
            }

            // A null result still opens the dialog, with local data only.
            if (result != null)
            {
                // MyList Modify
                newContact.ResponseSetUserProfileEventReturn(result);
            }

            if (newContact.ShowDialog(this) == DialogResult.OK)
            {
                isAddOrModifyContact = true;
                // Uses the dialog's m_intKeys as the contact ID, because the dialog may have been
                // built here rather than in ModifyContactOperation.
                SetupContactList(CEnum.CAContactOperation.Modify, newContact.m_intKeys, "", CEnum.CAContactType.MYList, CDataBuffer.OwnServerAscId);
                isAddOrModifyContact = false;
            }
            newContact.Dispose();
            newContact = null;
        }

        /// <summary>
        /// This function fills the display row from the MyList database row and updates the contact status.
        /// </summary>
        private DataRow MyListOperation(DataRow dr, DataRow eRow, bool bSetup)
        {
            // Copies a MyList table row (eRow) into display row dr and decides whether the number
            // belongs to this server. It then sets Location and live status. With bSetup it writes
            // the resolved PBX fields back into eRow, which is changed in place and not saved
            // here.
            try
            {
                string strForward = string.Empty;
                string strAbsentMessage = string.Empty;
                int intPbxId = 0;
                string strPbxName = string.Empty;

                //Default values
                ExtensionStatus exTempCAStatus = ExtensionStatus.notRegistered;
                // These defaults stay for external numbers, for basic mode and when no status is
                // found.
                LineStatus exTempExtStatus = LineStatus.Unknown;

                //display name
                dr["DisplayName"] = GetDisplayName(eRow, CEnum.CAContactType.Personal);
                dr["Contact"] = new CCSSortableItem(dr["DisplayName"]);

                ////////////////////
                //for export usage//
                ////////////////////               
                dr["PhoneSecretary"] = eRow["Phone_Scrty"];
                // ContactGroup here is what the MyList group filter compares against the group ID.
                dr["ContactGroup"] = eRow["Contact_Group"];
                dr["PhoneOffice"] = eRow["Phone_Office"];
                dr["PhoneMobile"] = eRow["Phone_Mobile"];
                dr["VoiceMail"] = eRow["Voice_Mail"];
                dr["IsCentralizedVM"] = eRow["IsCentralizedVM"];
                dr["IsManualKeyInVM"] = eRow["IsManualKeyInVM"];
                dr["EmailToSMS"] = new CCSSortableItem(eRow["Email_To_SMS"]);
                dr["PhoneType"] = eRow["Contact_Type"];
                dr["PhoneHome"] = eRow["Phone_Home"];
                dr["Sensor"] = eRow["Sensor_No"];
                dr["Door"] = eRow["Door_No"];
                dr["Email"] = new CCSSortableItem(eRow["Email"]);

                dr["contactID"] = eRow["ID"];

                dr["TabGroupIndex"] = eRow["Tab_Group"];

                dr["ServerID"] = eRow["ServerID"];

                // Marks the row as MYList so ModifyContactOperation routes its edits down the
                // MyList path.
                dr["ContactType"] = CEnum.CAContactType.MYList;
                // Department Label based on current server only
                bool isDepartment = false;
                string strExt = eRow["Phone_Office"].ToString();

                // A row counts as this server's unless it has a ServerID, an association other
                // than OwnServerAscId (or none), and a Contact_Type of 0 or less. Setup also
                // forces rows whose ServerID is OwnServerId to count. Rows with an empty ServerID,
                // or with Contact_Type 1, always count.
                if (!(!string.IsNullOrEmpty(eRow["ServerID"].ToString())
                    && ((eRow["PBXAssocId"] == DBNull.Value) || (int)eRow["PBXAssocId"] != CDataBuffer.OwnServerAscId)
                    && (eRow["Contact_Type"] == DBNull.Value || (int)eRow["Contact_Type"] <= 0))
                    || (eRow["ServerID"].ToString().Equals(CDataBuffer.OwnServerId) && bSetup))
                {
                    isDepartment = true;
                    // ExtFlag is 0 when the extension is in ExtensionGroupMemberDictionary and 1
                    // otherwise; PBXAssocId is set to 1 and ServerID to this server's ID.
                    dr["ExtFlag"] = GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strExt) ? 0 : 1;
                    dr["PBXAssocId"] = 1;
                    dr["ServerID"] = CDataBuffer.OwnServerId;
                }
                else
                {
                    // Other rows with no association, or one below OwnServerAscId, get 0 for both
                    // fields, so no PBX name is looked up. The rest keep their association and
                    // Ext_Flag, with DBNull read as 0.
                    if (eRow["PBXAssocId"] == DBNull.Value || (int)eRow["PBXAssocId"] < CDataBuffer.OwnServerAscId)
                    {
                        dr["PBXAssocId"] = 0;
                        dr["ExtFlag"] = 0;
                    }
                    else
                    {
                        dr["PBXAssocId"] = eRow["PBXAssocId"];
                        if (eRow["Ext_Flag"] != DBNull.Value)
                            dr["ExtFlag"] = eRow["Ext_Flag"];
                        else
                            dr["ExtFlag"] = 0;
                    }
                }

                // In import mode, a non-department number that passes IsExceedsDMMinDigit with
                // PhoneType "0" is moved to this server with ExtFlag 1.
                if (isImportMode && !isDepartment)
                {
                    //Compare with the maxdigit
                    if (clsNetworkOperationData.m_singleton.IsExceedsDMMinDigit(dr["PhoneOffice"].ToString()) && dr["PhoneType"].ToString() == "0")
                    {
                        dr["ServerID"] = CDataBuffer.OwnServerId;
                        dr["PBXAssocId"] = CDataBuffer.OwnServerAscId;
                        dr["ExtFlag"] = 1;
                    }
                }

                // An association of 0 leaves Location empty.
                intPbxId = (int)dr["PBXAssocId"];

                if (!intPbxId.Equals(0))
                {
                    strPbxName = clsNetworkOperationData.m_singleton.GetPBXName(intPbxId);
                }

                dr["Location"] = new CCSSortableItem(strPbxName);

                //Check for current contact status                     
                if ((int)dr["ExtFlag"] == 0)
                {

                    // ExtFlag 0 rows get live status from the PBX and extension. Basic mode keeps
                    // the defaults, other modes copy forward, login, line and absent status, and
                    // supervisor mode also refreshes the ICD columns of this server's rows.
                    CA.Common.NetworkStatus netStatus = clsContactListOperation.m_singleton.GetAllContactStatus(intPbxId, strExt);
                    if (netStatus != null)
                    {
                        switch (CDataBuffer.CurrentCAMode)
                        {
                            case CEnum.CAMode.basic:
                                //Nothing to update
                                break;
                            case CEnum.CAMode.supervisor:
                                // Set the current forward type for this contact
                                strForward = netStatus.FwdDND;
                                // Set the current CA Login Status for this contact
                                exTempCAStatus = netStatus.CALoginStatus;
                                exTempExtStatus = netStatus.Phonestatus;
                                strAbsentMessage = netStatus.AbsentMessage;

                                if (isDepartment)
                                {
                                    // IsICDGroup will be updated whenever there are contact changes
                                    dr["IsICDGroup"] = ICDGroupMemberUpdate(strExt);
                                    dr["ICDGroupExt"] = GetICDGroupExtension(strExt);
                                    dr["ICDStatus"] = ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(strExt);
                                }
                                break;
                            default:
                                // Set the current forward type for this contact
                                strForward = netStatus.FwdDND;
                                // Set the current CA Login Status for this contact
                                exTempCAStatus = netStatus.CALoginStatus;
                                exTempExtStatus = netStatus.Phonestatus;
                                strAbsentMessage = netStatus.AbsentMessage;
                                break;
                        }
                    }

                    netStatus = null;

                }
                else        // External number
                {
                    // Rows with ExtFlag set get no live status, and their ICD columns are cleared,
                    // so the supervisor ICD filter never shows them.
                    dr["IsICDGroup"] = false;
                    dr["ICDGroupExt"] = string.Empty;
                    dr["ICDStatus"] = AgentLoginStatus.Unknown;
                }

                // Written on every path, so rows without status show the defaults set at the top.
                dr["ExtStatus"] = exTempExtStatus;
                dr["CAStatus"] = exTempCAStatus;
                dr["FwdDND"] = strForward;
                dr["AbsentMsg"] = strAbsentMessage;

                if (bSetup)
                {
                    // Setup stores the resolved association, flag and server back into the source
                    // row, so the next load starts from them.
                    eRow["PBXAssocId"] = dr["PBXAssocId"];
                    eRow["Ext_Flag"] = dr["ExtFlag"];
                    eRow["ServerID"] = dr["ServerID"];
                }
            }
            catch (System.Exception ex)
            {
                // On an exception the partly filled row is still returned.
                CErrorLog.writeError(string.Format("[CScreen -MyListOperation] Exception: {0}", ex.Message));
            }
            return dr;
        }
        #endregion
    }
}
