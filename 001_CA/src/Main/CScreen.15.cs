using ClientEngine;
using ClientEngine.DataStructure;
using CA.NetworkDataStorage;
using Components.CContactList;
using Components.CCustomButton;
using Components.CCustomItems;
using Components.CCustomTabControl;
using Components.CDataGridView;
using Components.CDialog;
using Components.CForm;
using CA.DataAccess;
using CA.DataBase;
using CA;
using CA.Common;
using LdapCommunicationsHelper;
using LoggerIF;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;
using AxWMPLib;
using System.Collections;
using System.Linq;
using System.Web.Security;


namespace CA.Main
{
    internal partial class CScreen : CPanelForm
    {
        #region Tab Click Event
        private void tab_MyList_Tab_Clicked(object sender, EventArgs e)
        {
            try
            {
                UpdateColumnWidth();
                dgvContactList.ClearSelection();
                selectedRow = -1;

                TabProperties tabProperty = tab_MyList.ActiveTab;
                System.ComponentModel.ListSortDirection sortDirection = ContactListSortDirection();

                foreach (SubTabControl subTab in tab_MyList.TabControl)
                {
                    // Only the selected sub-tab gets the highlight colors. The others get the
                    // colors of the current theme.
                    if ((int)subTab.Tag == tab_MyList.SelectedIndex)
                    {
                        subTab.CBackColor = ThemeSettingIsWhite ? Color.FromArgb(230, 230, 230) : Color.FromArgb(195, 195, 195);
                        subTab.CForceColor = Color.FromArgb(000, 000, 000);
                    }
                    else
                    {
                        subTab.CBackColor = ThemeSettingIsWhite ? Color.FromArgb(255, 255, 255) : Color.FromArgb(072, 072, 072);
                        subTab.CForceColor = ThemeSettingIsWhite ? Color.FromArgb(000, 000, 000) : Color.FromArgb(255, 255, 255);
                    };
                }

                var sortedColumn = SortColumn;
                // The grid is detached while the shared tables are rebuilt. Binding stays
                // suspended until the new source is set.
                dgvContactList.bIsDataSourceChanged = true;
                CurrencyManager currencyManager = (CurrencyManager)BindingContext[dgvContactList.DataSource];
                currencyManager.SuspendBinding();
                dgvContactList.DataSource = null;
                dgvContactList.ScrollBars = ScrollBars.None;

                UpdateContactListGroup();
                InitContactListComboBox();
                RestoreContactListGroup();

                // The Network table is emptied on every tab switch and refilled only when a
                // network tab is selected.
                if (CDataBuffer.g_dsContactListInfo.Tables.Contains("Network"))
                {
                    CDataBuffer.g_dsContactListInfo.Tables["Network"].Rows.Clear();
                    CDataBuffer.g_dsContactListInfo.Tables["Network"].Dispose();
                }

                DataTable dt = null;
                switch (tabProperty.TabType)
                {
                    case TabCategorize.MyList:
                        dt = CDataBuffer.g_dsContactListInfo.Tables["MYList"];
                        break;
                    case TabCategorize.NetworkPBX:
                        CDataBuffer.AddLocation("Network");
                        // For network tabs, tabProperty.Index is used as the site's association
                        // id.
                        BindNetworkDataTable(tabProperty.Index);
                        dt = CDataBuffer.g_dsContactListInfo.Tables["Network"];
                        break;
                    case TabCategorize.OwnPBX:
                        dt = CDataBuffer.g_dsContactListInfo.Tables["Main"];
                        break;
                }

                GC.Collect();
                dgvContactList.DataSource = dt;
                dgvContactList.Focus();
                // The new source is sorted by the column that was sorted before the switch, in the
                // current direction.
                dgvContactList.Sort(dgvContactList.Columns[sortedColumn], sortDirection);
                dgvContactList.ScrollBars = ScrollBars.Both;
                currencyManager.ResumeBinding();
                currencyManager = null;
                sortedColumn = null;
                dgvContactList.bIsDataSourceChanged = false;
                UpdateFilteredContactListView();

                // The first row is selected when there is one. Otherwise the communication button
                // is turned off.
                if (dgvContactList.Rows.Count > 0)
                {
                    dgvContactList.Rows[0].Selected = true;
                    dgvContactList.CurrentCell = dgvContactList.Rows[0].Cells["Contact"];
                }
                else
                {
                    SetOperationButton(CEnum.CAOperationButtonOperation.CL_COMMUNICATION_BTN, false);
                }
                dt = null;
            }
            catch (Exception exp)
            {
                CErrorLog.writeError(string.Format("[CScreen - tab_MyList_Tab_Clicked] {0}", exp.Message));
            }
        }
        private void tab_MyList_Tab_DragDropEvent(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(typeof(ArrayList)))
                {
                    ArrayList obj = e.Data.GetData(typeof(ArrayList)) as ArrayList;
                    // The Tag of the drop target holds its tab position, which GetTabIndex maps to
                    // the tab group id.
                    int index = (int)(sender as SubTabControl).Tag;
                    AddContactToMyList(tab_MyList.GetTabIndex(index), obj, tab_MyList.ActiveTab.TabType);
                }
            }
            catch (Exception exp)
            {
                CErrorLog.writeError(string.Format("[CScreen - tab_MyList_Tab_DragDropEvent] {0}", exp.Message));
            }
        }
        #endregion

        #region MyList
        private bool AddContactToMyList(int destinationIndex, DataTable item)
        {
            bool bIsSuccess = false;
            try
            {
                if (item == null) return false;
                if (CDataBuffer.dtblMyList == null) return false;
                DataRow drNewRow = null;
                // Empties the display table for personal lists only. Each row added to dtblMyList
                // below is rebuilt into it by dtblMyList_RowChanging, as long as that handler is
                // attached.
                CDataBuffer.g_dsContactListInfo.Tables["MYList"].Clear();
                // Listeners first get a Delete carrying every row already in the destination tab,
                // then an Add with the new set. This makes the whole call a replacement of the
                // tab's contents, not an append.
                if (ContactChanged != null)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Tab_Group = '");
                    sb.Append(destinationIndex + "'");
                    DataRow[] replaceDR = CDataBuffer.dtblMyList.Select(sb.ToString(), null);
                    if (replaceDR != null && replaceDR.Length > 0)
                    {
                        DataTable delContact = CDataBuffer.dtblMyList.Clone();
                        foreach (DataRow dr1 in replaceDR)
                        {
                            delContact.ImportRow(dr1);
                        }
                        ContactChanged.Invoke(Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.MYLIST, new Components.CCustomItems.EventArgs<DataRowAction, DataTable>(DataRowAction.Delete, delContact));
                        delContact = null;
                        replaceDR = null;
                    }
                }

                // Clears the tab's stored contacts before the new rows go in, so the tab ends up
                // holding exactly the rows of item.
                CA.DataBase.CCmdManager.ClearTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", destinationIndex);
                DataTable addContact = CDataBuffer.dtblMyList.Clone();

                foreach (DataRow dr in item.Rows)
                {
                    drNewRow = CDataBuffer.dtblMyList.NewRow();
                    drNewRow.BeginEdit();

                    string strTelephone = dr["Phone_Office"].ToString();


                    drNewRow["Contact_Name"] = dr["Contact_Name"];
                    drNewRow["Last_Name"] = dr["Last_Name"];
                    drNewRow["First_Name"] = dr["First_Name"];
                    drNewRow["Contact_Type"] = dr["Contact_Type"];
                    drNewRow["Door_No"] = dr["Door_No"];
                    drNewRow["Sensor_No"] = dr["Sensor_No"];
                    drNewRow["Phone_Home"] = dr["Phone_Home"];
                    drNewRow["Phone_Mobile"] = dr["Phone_Mobile"];
                    drNewRow["Phone_Office"] = strTelephone;
                    drNewRow["Phone_Scrty"] = dr["Phone_Scrty"];
                    drNewRow["Voice_Mail"] = dr["Voice_Mail"];
                    drNewRow["IsCentralizedVM"] = dr["IsCentralizedVM"];
                    drNewRow["IsManualKeyInVM"] = dr["IsManualKeyInVM"];
                    drNewRow["Email"] = dr["Email"];
                    drNewRow["Email_To_SMS"] = dr["Email_To_SMS"];
                    drNewRow["Company_Name"] = dr["Company_Name"];
                    drNewRow["Department"] = dr["Department"];
                    drNewRow["Section"] = dr["Section"];
                    drNewRow["Address"] = dr["Address"];
                    drNewRow["PostCode"] = dr["PostCode"];
                    drNewRow["FAX"] = dr["FAX"];
                    drNewRow["Image_URL"] = dr["Image_URL"];
                    drNewRow["Ring_URL"] = dr["Ring_URL"];
                    drNewRow["st_URL"] = dr["st_URL"];
                    drNewRow["nd_URL"] = dr["nd_URL"];
                    drNewRow["th_URL"] = dr["th_URL"];
                    drNewRow["Memo"] = dr["Memo"];
                    drNewRow["Tab_Group"] = destinationIndex;

                    // Get contact_type
                    string contactType = dr["Contact_Type"].ToString();
                    string strServerId = dr["ServerID"].ToString();
                    // A blank ServerID, or a foreign one whose office number passes
                    // IsExceedsDMMinDigit while Contact_Type is "0", is stored as this server's
                    // id. Such a contact is then handled as local below and gets this server's
                    // association id.
                    strServerId = (string.IsNullOrEmpty(strServerId) || ((strServerId != CDataBuffer.OwnServerId) && CA.DataAccess.clsNetworkOperationData.m_singleton.IsExceedsDMMinDigit(strTelephone) && contactType == "0"))
                                            ? CDataBuffer.OwnServerId : strServerId;

                    int ascID = clsNetworkOperationData.m_singleton.GetImportedNetworkAscId(strServerId);

                    if (strServerId.Equals(CDataBuffer.OwnServerId))
                    {
                        // A number missing from ExtensionGroupMemberDictionary is flagged Ext_Flag
                        // 1 and gets no live status. Only known extensions get their login,
                        // absent, line and forward/DND state read.
                        if (!GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strTelephone))
                        {
                            drNewRow["Ext_Flag"] = 1;
                        }
                        else
                        {
                            drNewRow["Ext_Flag"] = 0;
                            drNewRow["CAStatus"] = CA.Common.ContactStatusCtrl.m_singleton.GetCALoginStatus(strTelephone);
                            drNewRow["AbsentMsg"] = CA.Common.ContactStatusCtrl.m_singleton.GetAbsentMessage(strTelephone);
                            drNewRow["ExtStatus"] = CA.Common.ContactStatusCtrl.m_singleton.GetPhoneStatus(strTelephone);
                            drNewRow["FwdDND"] = CA.Common.ContactStatusCtrl.m_singleton.GetFwdDNDStatus(strTelephone);
                        }
                        // Every local contact gets the current server's association id, whatever
                        // GetImportedNetworkAscId returned.
                        drNewRow["PBXAssocId"] = CDataBuffer.OwnServerAscId;// Current Server!
                    }
                    else
                    {
                        drNewRow["Ext_Flag"] = 0;
                        drNewRow["PBXAssocId"] = ascID;
                    }

                    drNewRow["ServerID"] = strServerId;

                    // An empty Contact_Group falls back to 0.
                    drNewRow["Contact_Group"] = string.IsNullOrEmpty(dr["Contact_Group"].ToString()) ? 0 : dr["Contact_Group"];
                    drNewRow["BIsReqRequired"] = false;
                    CDataBuffer.dtblMyList.Rows.Add(drNewRow);
                    // ImportRow copies the added row into the table that is handed to listeners,
                    // so later edits to dtblMyList do not reach that table.
                    addContact.ImportRow(drNewRow);
                    drNewRow.EndEdit();
                    drNewRow = null;
                }
                // The return value reports only whether this save succeeded. Any exception earlier
                // leaves it false.
                bIsSuccess = CA.DataBase.CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);

                if (ContactChanged != null)
                {
                    ContactChanged.Invoke(Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.MYLIST, new Components.CCustomItems.EventArgs<DataRowAction, DataTable>(DataRowAction.Add, addContact));
                }
                addContact = null;
            }
            catch (Exception e)
            {
                // Log Error
                CErrorLog.writeError(string.Format("[CScreen -AddContactToMyList] - Exception: {0}", e.Message));
            }
            return bIsSuccess;
        }
        internal static event EventHandler<Components.CCustomItems.EventArgs<DataRowAction, System.Data.DataTable>> ContactChanged;
        private void AddContactToMyList(int destinationIndex, ArrayList item, TabCategorize sourceTabType)
        {
            try
            {
                if (item == null) return;
                isImportMode = false;
                int iTotalRow = 0;
                // Counts the contacts already in the destination tab. Together with
                // MyListLimitChecking, the whole batch is refused when it would not fit. Nothing
                // is added partially.
                iTotalRow = Convert.ToInt32(CDataBuffer.dtblMyList.Compute("COUNT(ID)", "Tab_Group=" + destinationIndex));
                // Example with a limit of 100: 95 stored and 6 dropped leaves room for 5, so all 6
                // are refused. With 95 stored and 5 dropped, all 5 are accepted.
                if ((iTotalRow >= GlobalData.CData.MYLISTCONTACTLIMIT) || (!MyListLimitChecking(item.Count, iTotalRow)))
                {
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_DRAGINCONTACTEXCEEDLIMIT, CMessageBox.buttontype.OKOnly);
                    item = null;
                    return;
                }
                DataRow drNewRow = null;
                DataRow dr = null;

                DataTable addContact = CDataBuffer.dtblMyList.Clone();

                foreach (DataGridViewRow r in item)
                {
                    drNewRow = CDataBuffer.dtblMyList.NewRow();
                    dr = RetrieveCurrentContact(r, null);

                    drNewRow["Contact_Name"] = dr["Contact_Name"];
                    drNewRow["Last_Name"] = dr["Last_Name"];
                    drNewRow["First_Name"] = dr["First_Name"];
                    drNewRow["Contact_Type"] = dr["Contact_Type"];
                    drNewRow["Door_No"] = dr["Door_No"];
                    drNewRow["Sensor_No"] = dr["Sensor_No"];
                    drNewRow["Phone_Home"] = dr["Phone_Home"];
                    drNewRow["Phone_Mobile"] = dr["Phone_Mobile"];
                    drNewRow["Phone_Office"] = dr["Phone_Office"];
                    drNewRow["Phone_Scrty"] = dr["Phone_Scrty"];
                    drNewRow["Voice_Mail"] = dr["Voice_Mail"];
                    drNewRow["IsCentralizedVM"] = dr["IsCentralizedVM"];
                    drNewRow["IsManualKeyInVM"] = dr["IsManualKeyInVM"];
                    drNewRow["Email"] = dr["Email"];
                    drNewRow["Email_To_SMS"] = dr["Email_To_SMS"];
                    drNewRow["Department"] = dr["Department"];
                    drNewRow["Section"] = dr["Section"];
                    drNewRow["Address"] = dr["Address"];
                    drNewRow["PostCode"] = dr["PostCode"];
                    drNewRow["FAX"] = dr["FAX"];
                    drNewRow["Image_URL"] = dr["Image_URL"];
                    drNewRow["Ring_URL"] = dr["Ring_URL"];
                    drNewRow["st_URL"] = dr["st_URL"];
                    drNewRow["nd_URL"] = dr["nd_URL"];
                    drNewRow["th_URL"] = dr["th_URL"];
                    drNewRow["Memo"] = dr["Memo"];
                    drNewRow["Tab_Group"] = destinationIndex;
                    drNewRow["PBXAssocId"] = dr["PBXAssocId"];
                    drNewRow["Ext_Flag"] = dr["Ext_Flag"];
                    drNewRow["AbsentMsg"] = dr["AbsentMsg"];
                    drNewRow["ExtStatus"] = dr["ExtStatus"];
                    drNewRow["FwdDND"] = dr["FwdDND"];
                    drNewRow["CAStatus"] = dr["CAStatus"];
                    drNewRow["Ext_Flag"] = dr["Ext_Flag"];
                    drNewRow["Company_Name"] = dr["Company_Name"];
                    // The copy rules follow the tab that is active when the drop happens, which is
                    // the tab the rows were dragged from.
                    switch (tab_MyList.ActiveTab.TabType)
                    {
                        case TabCategorize.MyList:
                            drNewRow["Contact_Group"] = dr["Contact_Group"];
                            drNewRow["BIsReqRequired"] = dr["BIsReqRequired"];
                            drNewRow["ServerID"] = dr["ServerID"];
                            break;
                        case TabCategorize.OwnPBX:
                            // The grid's ContactType cell picks where the group name is looked up.
                            // Common and Personal use local data, and Network uses the site's
                            // department list.
                            CEnum.CAContactType contactType = (CEnum.CAContactType)r.Cells["ContactType"].Value;
                            // Group lookup for the full directory always passes association id 1.
                            // A group name that cannot be found gives -1.
                            drNewRow["Contact_Group"] = GetMyListContactGroup(contactType, (int)dr["Contact_Group"], 1);
                            if (contactType == CEnum.CAContactType.Common)
                            {
                                // BIsReqRequired is set only for Common contacts. Otherwise it
                                // keeps the new row's default.
                                drNewRow["BIsReqRequired"] = true;
                            }
                            // ServerID stays empty when no other servers are known, and becomes
                            // this server's id otherwise.
                            drNewRow["ServerID"] = CDataBuffer.g_lstOtherCAServersInfoList == null ? string.Empty : CDataBuffer.OwnServerId;
                            break;
                        case TabCategorize.NetworkPBX:
                            contactType = (CEnum.CAContactType)r.Cells["ContactType"].Value;
                            drNewRow["Contact_Group"] = GetMyListContactGroup(contactType, (int)dr["Contact_Group"], (int)dr["PBXAssocId"]);
                            drNewRow["BIsReqRequired"] = true;
                            // Contacts from other sites are never treated as local extensions.
                            drNewRow["Ext_Flag"] = 0;
                            // The stored ServerID is looked up from the row's PBXAssocId, so a
                            // later lookup can find the site again.
                            drNewRow["ServerID"] = CA.DataAccess.clsNetworkOperationData.m_singleton.GetNetworkServerID((int)dr["PBXAssocId"]);
                            break;
                    }
                    CDataBuffer.dtblMyList.Rows.Add(drNewRow);
                    addContact.ImportRow(drNewRow);
                    drNewRow = null;
                    dr = null;
                }
                CA.DataBase.CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);
                if (ContactChanged != null)
                {
                    ContactChanged.Invoke(Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.MYLIST, new Components.CCustomItems.EventArgs<DataRowAction, System.Data.DataTable>(DataRowAction.Add, addContact));
                }
                addContact = null;
            }
            catch (Exception e)
            {
                // Log Error
                CErrorLog.writeError(string.Format("[CScreen -AddContactToMyList] - Exception: {0}", e.Message));
            }
        }

        private void AddContactToMyList(int destinationIndex, System.Data.DataRow dr)
        {
            try
            {
                if (dr == null) return;

                int iTotalRow = 0;
                iTotalRow = Convert.ToInt32(CDataBuffer.dtblMyList.Compute("COUNT(ID)", "Tab_Group=" + destinationIndex));
                // The same limit rule as the batch drop, applied to a single contact.
                if ((iTotalRow >= GlobalData.CData.MYLISTCONTACTLIMIT) ||
                    (!MyListLimitChecking(1, iTotalRow)))
                {
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_DRAGINCONTACTEXCEEDLIMIT, CMessageBox.buttontype.OKOnly);
                    dr = null;
                    return;
                }
                DataRow drNewRow = null;


                drNewRow = CDataBuffer.dtblMyList.NewRow();

                drNewRow["Contact_Name"] = dr["Contact_Name"];
                drNewRow["Last_Name"] = dr["Last_Name"];
                drNewRow["First_Name"] = dr["First_Name"];
                drNewRow["Contact_Type"] = dr["Contact_Type"];
                drNewRow["Door_No"] = dr["Door_No"];
                drNewRow["Sensor_No"] = dr["Sensor_No"];
                drNewRow["Phone_Home"] = dr["Phone_Home"];
                drNewRow["Phone_Mobile"] = dr["Phone_Mobile"];
                drNewRow["Phone_Office"] = dr["Phone_Office"];
                drNewRow["Phone_Scrty"] = dr["Phone_Scrty"];
                drNewRow["Voice_Mail"] = dr["Voice_Mail"];
                drNewRow["IsCentralizedVM"] = dr["IsCentralizedVM"];
                drNewRow["IsManualKeyInVM"] = dr["IsManualKeyInVM"];
                drNewRow["Email"] = dr["Email"];
                drNewRow["Email_To_SMS"] = dr["Email_To_SMS"];
                drNewRow["Department"] = dr["Department"];
                drNewRow["Section"] = dr["Section"];
                drNewRow["Address"] = dr["Address"];
                drNewRow["PostCode"] = dr["PostCode"];
                drNewRow["FAX"] = dr["FAX"];
                drNewRow["Image_URL"] = dr["Image_URL"];
                drNewRow["Ring_URL"] = dr["Ring_URL"];
                drNewRow["st_URL"] = dr["st_URL"];
                drNewRow["nd_URL"] = dr["nd_URL"];
                drNewRow["th_URL"] = dr["th_URL"];
                drNewRow["Memo"] = dr["Memo"];
                drNewRow["Tab_Group"] = destinationIndex;
                drNewRow["PBXAssocId"] = dr["PBXAssocId"];
                drNewRow["Ext_Flag"] = dr["Ext_Flag"];
                drNewRow["AbsentMsg"] = dr["AbsentMsg"];
                drNewRow["ExtStatus"] = dr["ExtStatus"];
                drNewRow["FwdDND"] = dr["FwdDND"];
                drNewRow["CAStatus"] = dr["CAStatus"];
                drNewRow["Ext_Flag"] = dr["Ext_Flag"];

                switch (tab_MyList.ActiveTab.TabType)
                {
                    case TabCategorize.MyList:
                        drNewRow["Contact_Group"] = dr["Contact_Group"];
                        drNewRow["BIsReqRequired"] = dr["BIsReqRequired"];
                        drNewRow["ServerID"] = dr["ServerID"];
                        break;
                    case TabCategorize.OwnPBX:
                        // The source row must carry a ContactType column, because it is read
                        // straight from the row here.
                        CEnum.CAContactType contactType = (CEnum.CAContactType)dr["ContactType"];
                        drNewRow["Contact_Group"] = GetMyListContactGroup(contactType, (int)dr["Contact_Group"], 1);
                        if (contactType == CEnum.CAContactType.Common)
                        {
                            drNewRow["BIsReqRequired"] = true;
                        }
                        // Unlike the batch drop, a directory contact always gets this server's id
                        // here.
                        drNewRow["ServerID"] = CDataBuffer.OwnServerId;
                        break;
                    case TabCategorize.NetworkPBX:
                        contactType = (CEnum.CAContactType)dr["ContactType"];
                        drNewRow["Contact_Group"] = GetMyListContactGroup(contactType, (int)dr["Contact_Group"], (int)dr["PBXAssocId"]);
                        drNewRow["BIsReqRequired"] = true;
                        drNewRow["Ext_Flag"] = 0;
                        drNewRow["ServerID"] = CA.DataAccess.clsNetworkOperationData.m_singleton.GetNetworkServerID((int)dr["PBXAssocId"]);
                        break;
                }
                CDataBuffer.dtblMyList.Rows.Add(drNewRow);

                CA.DataBase.CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);
                if (ContactChanged != null)
                {
                    // The notification table is built only when a listener exists. The save has
                    // already happened by then.
                    DataTable addContact = CDataBuffer.dtblMyList.Clone();
                    addContact.ImportRow(drNewRow);
                    ContactChanged.Invoke(Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.MYLIST, new Components.CCustomItems.EventArgs<DataRowAction, System.Data.DataTable>(DataRowAction.Add, addContact));
                    addContact = null;
                }
                drNewRow = null;

            }
            catch (Exception e)
            {
                // Log Error
                CErrorLog.writeError(string.Format("[CScreen -AddContactToMyList for presentscreen] - Exception: {0}", e.Message));
            }
        }

        /// <summary>
        /// Copies the source group's name into the personal-list groups through
        /// AddMyListContactListGroup and returns the id it gives back. The result is -1 when the
        /// contact type is not handled or the group is not found.
        /// </summary>
        private int GetMyListContactGroup(CEnum.CAContactType contactType, int grpId, int ascId)
        {
            int returnGroupID = -1;
            DataRow dr = null;
            CDataStrucServerInfor.ServerDepartment selectedItem;

            switch (contactType)
            {
                case CEnum.CAContactType.Common:
                    selectedItem = CDataBuffer.lstServerDepartment.Find(dep => dep.iLocation == grpId);
                    if (selectedItem != null)
                    {
                        returnGroupID = CA.DataBase.CWrapManager.AddMyListContactListGroup(selectedItem.departmentName.TrimEnd());
                    }
                    break;
                case CEnum.CAContactType.Network:
                    // ascId chooses the site whose department list is searched.
                    List<CDataStrucServerInfor.ServerDepartment> departinfo = (List<CDataStrucServerInfor.ServerDepartment>)CBaseNetworkDataInfo.m_Singleton.Get(ascId, CstaAPICallType.NetworkDepartmentList);
                    selectedItem = departinfo.Find(dep => dep.iLocation == grpId);
                    if (selectedItem != null)
                    {
                        returnGroupID = CA.DataBase.CWrapManager.AddMyListContactListGroup(selectedItem.departmentName.TrimEnd());
                    }
                    departinfo = null;
                    break;
                case CEnum.CAContactType.Personal:
                    dr = CDataBuffer.dtblContactGroupList.Rows.Find(grpId);
                    if (dr != null)
                    {
                        returnGroupID = CA.DataBase.CWrapManager.AddMyListContactListGroup(dr["Group_Name"].ToString());
                    }
                    dr = null;
                    break;

            }
            selectedItem = null;
            return returnGroupID;
        }

        /// <summary>
        /// True when the remaining space, limit minus iTotalRow, covers addInCount. Example: limit
        /// 50 and 48 stored gives room for 2, so adding 3 returns false.
        /// </summary>
        private bool MyListLimitChecking(int addInCount, int iTotalRow)
        {

            int validLimit = GlobalData.CData.MYLISTCONTACTLIMIT - iTotalRow;

            if (validLimit < addInCount)
                return false;

            return true;
        }

        /// <summary>
        /// Rebuilds the shared Network table from the contact list cached for one site.
        /// </summary>
        private void BindNetworkDataTable(int ascId)
        {
            try
            {
                DataTable dt = (DataTable)CBaseNetworkDataInfo.m_Singleton.Get(ascId, CstaAPICallType.CommonContactList);
                // The table is left untouched when nothing is cached for the site.
                if (dt == null) return;

                // The table is locked while it is rebuilt, because it is shared through
                // CDataBuffer.
                lock (CDataBuffer.g_dsContactListInfo.Tables["Network"])
                {
                    CDataBuffer.g_dsContactListInfo.Tables["Network"].Rows.Clear();
                    // contactID is the key and is filled from phoneOffice. Each office number must
                    // therefore appear only once per site, or Add throws and loading stops at that
                    // row.
                    CDataBuffer.g_dsContactListInfo.Tables["Network"].PrimaryKey = new DataColumn[] { CDataBuffer.g_dsContactListInfo.Tables["Network"].Columns["contactID"] };

                    List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerVMInfo> vmInfo = CBaseNetworkDataInfo.m_Singleton.Get(ascId, CstaAPICallType.CAServerVMList) as List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerVMInfo>;
                    string pbxname = CA.DataAccess.clsNetworkOperationData.m_singleton.GetPBXName(ascId);
                    foreach (DataRow dr in dt.Rows)
                    {
                        DataRow rownew = CDataBuffer.g_dsContactListInfo.Tables["Network"].NewRow();
                        rownew.BeginEdit();
                        rownew["DisplayName"] = dr["DisplayName"];
                        rownew["Contact"] = new CCSSortableItem(rownew["DisplayName"]);
                        rownew["ContactGroup"] = dr["nwkDepartmentNo"];
                        rownew["PhoneOffice"] = dr["phoneOffice"];
                        rownew["contactID"] = dr["phoneOffice"];
                        rownew["ExtFlag"] = 0;
                        rownew["PhoneType"] = 0;
                        rownew["PhoneMobile"] = dr["phoneMobile"];
                        rownew["PhoneHome"] = dr["phoneHome"];
                        rownew["PhoneSecretary"] = dr["phoneSecretary"];
                        if ((bool)dr["blvmNo"])
                        {
                            // vmNo counts from 1 and the VM list from 0. For example, vmNo 9 reads
                            // vmInfo[8].
                            int vmindex = (int)dr["vmNo"] - 1;

                            // The voice mail stays empty when the site sent no VM list or the
                            // number lies past its end.
                            if (vmInfo != null && vmindex < vmInfo.Count)
                            {
                                rownew["VoiceMail"] = string.Format("{0} : {1}", vmInfo[vmindex].vmNumber, vmInfo[vmindex].vmName);
                                // Only index 8 or 9, that is vmNo 9 or 10, is marked as
                                // centralized voice mail.
                                rownew["IsCentralizedVM"] = (vmindex >= 8 && vmindex < 10)?true:false;
                            }
                        }
                        rownew["IsManualKeyInVM"] = true;
                        rownew["Email"] = new CCSSortableItem(dr["emailAddress"]);
                        rownew["EmailToSMS"] = new CCSSortableItem(dr["emailToSMS"]);

                        rownew["Location"] = new CCSSortableItem(pbxname);
                        rownew["PBXAssocId"] = ascId;
                        string fwdDND = dr["FwdDND"].ToString();
                        string absentMsg = dr["AbsentMsg"].ToString();
                        // Status columns that are DBNull fall back to APPEND_NUMBER and
                        // LNSTATUS_UNKNOWN.
                        CDataStrucMain.ExtensionStatus caStatus = CDataStrucMain.ExtensionStatus.APPEND_NUMBER;
                        if (!(dr["CAStatus"] is System.DBNull))
                        {
                            caStatus = (CDataStrucMain.ExtensionStatus)dr["CAStatus"];
                        }

                        CDataStrucMain.LineStatus extStatus = CDataStrucMain.LineStatus.LNSTATUS_UNKNOWN;
                        if (!(dr["ExtStatus"] is System.DBNull))
                        {
                            extStatus = (CDataStrucMain.LineStatus)dr["ExtStatus"];
                        }
                        rownew["FwdDND"] = fwdDND;
                        rownew["AbsentMsg"] = absentMsg;
                        rownew["ExtStatus"] = extStatus;
                        rownew["CAStatus"] = caStatus;
                        rownew["ContactType"] = CEnum.CAContactType.Network;
                        CDataBuffer.g_dsContactListInfo.Tables["Network"].Rows.Add(rownew);
                        rownew.EndEdit();
                    }
                    vmInfo = null;
                    // AcceptChanges marks the rebuilt rows Unchanged, so they do not count as
                    // pending edits.
                    CDataBuffer.g_dsContactListInfo.Tables["Network"].AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen - BindNetworkDataTable] Exception : {0}", ex.Message));
            }
        }
        #endregion

        #region MainForm
        /// <summary>
        /// Rebuilds the personal-list display table from the stored contacts, tab by tab. Contacts
        /// past the size limit are deleted and saved.
        /// </summary>
        public void SetupMyListContactToMasterTable()
        {
            try
            {
                if (CDataBuffer.boIsServerMode)
                {
                    // The handler is detached while loading. Without this, each row would also be
                    // added to the display table by dtblMyList_RowChanging and appear twice.
                    CDataBuffer.dtblMyList.RowChanging -=
                            new DataRowChangeEventHandler(dtblMyList_RowChanging);

                    CDataBuffer.AddLocation("MYList");
                    CDataBuffer.g_dsContactListInfo.Tables["MYList"].Rows.Clear();

                    bool deleteMyList = false;

                    foreach (DataRow dr in CDataBuffer.dtblMYListTab.Rows)
                    {
                        string myListselect = String.Format("{0} ={1}",
                                                            "Tab_Group",
                                                            (int)dr["ID"]);


                        DataRow[] drContact = CDataBuffer.dtblMyList.Select(myListselect);
                        int count = 0;
                        foreach (DataRow drCont in drContact)
                        {
                            // Rows beyond MYLISTCONTACTLIMIT in a tab are deleted instead of
                            // shown. Example: with a limit of 100 and 103 stored, the last 3
                            // selected are removed.
                            if (count < GlobalData.CData.MYLISTCONTACTLIMIT)
                            {
                                DataRow drDisplay =
                                        CDataBuffer.g_dsContactListInfo.Tables["MYList"].NewRow();
                                drDisplay = MyListOperation(drDisplay, drCont, true);
                                CDataBuffer.g_dsContactListInfo.Tables["MYList"].Rows.Add(drDisplay);
                                drDisplay = null;
                            }
                            else
                            {
                                drCont.Delete();
                            }
                            // This is set for every tab that holds at least one contact, so the
                            // save runs whenever any personal contact exists.
                            deleteMyList = true;
                            count++;
                        }
                    }

                    if (deleteMyList)
                    {
                        CA.DataBase.CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);
                    }

                    // AcceptChanges runs after the save, so the deleted rows are committed and
                    // dropped from the table.
                    CDataBuffer.dtblMyList.AcceptChanges();

                    // The handler is attached again, so that rows added later flow into the
                    // display table.
                    CDataBuffer.dtblMyList.RowChanging +=
                            new DataRowChangeEventHandler(dtblMyList_RowChanging);

                    // The display table is keyed by contactID, so two rows with the same contactID
                    // make Add throw.
                    CDataBuffer.g_dsContactListInfo.Tables["MYList"].PrimaryKey = new DataColumn[] { CDataBuffer.g_dsContactListInfo.Tables["MYList"].Columns["contactID"] };
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[CScreen][SetupMyListContactToMasterTable] Error: " + e.Message);
            }

        }

        /// <summary>
        /// This keeps the display table in step with dtblMyList. Only added rows are mirrored here.
        /// </summary>
        private void dtblMyList_RowChanging(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                DataRow drDisplay = CDataBuffer.g_dsContactListInfo.Tables["MYList"].NewRow();
                drDisplay = MyListOperation(drDisplay, e.Row, false);
                CDataBuffer.g_dsContactListInfo.Tables["MYList"].Rows.Add(drDisplay);

                // Function keys are refreshed after each added contact.
                if (m_FunctionKey != null)
                    m_FunctionKey.OnChangeContactListDetails(null, null);

                SupervisorCount();
                UpdateOperationButton();
            }
        }
        #endregion
    }
}
