using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Reflection;
using System.Windows.Forms;
using CA.Main;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using LoggerIF;

namespace CA.DataBase
{
    /// <summary>
    /// The screens' access to the local databases, over CCmdManager and the tables held in
    /// CDB_SETTING.DS_COMMON. Find selects a row of a table, Get and Set read and write its
    /// columns, UpdateTable writes the table back to its database.
    /// </summary>
    internal static class CWrapManager
    {
        /// <summary>The database file of the application data (login, window, PBX lists).</summary>
        public const string APP_DATABASE = "DatabaseApp";
        /// <summary>The database file of the user data (options, contacts, history...).</summary>
        public const string USER_DATABASE = "DatabaseUser";

        private static DataRow m_CurrentRow = null;
        private static readonly object m_Lock = new object();

        /// <summary>
        /// Raised when personal contacts are added, changed or deleted through this class.
        /// </summary>
        public static event EventHandler<EventArgs<DataRowAction, DataTable>> ContactChanged;

        #region Connections

        public static bool IsConnectionOn(SQLiteConnection conn)
        {
            return conn != null && conn.State == ConnectionState.Open;
        }

        public static void CloseConn()
        {
            CCmdManager.CloseConnection(CDB_SETTING.APP_SQCONN);
            CCmdManager.CloseConnection(CDB_SETTING.USER_SQCONN);
        }

        /// <summary>
        /// Opens the application database, creating and seeding it on first run, and loads its
        /// tables.
        /// </summary>
        public static bool ApplicationInfo()
        {
            lock (m_Lock)
            {
                if (IsConnectionOn(CDB_SETTING.APP_SQCONN) && CDB_SETTING.CA_DTBL.DTBL_APPINFO != null)
                {
                    return true;
                }
                return CCmdManager.Database(APP_DATABASE, CEnum.DB_INTEGER.DB_APPINFO);
            }
        }

        /// <summary>
        /// Opens the user database, creating and seeding it on first run, and loads its tables
        /// into the buffers.
        /// </summary>
        public static bool UserInfo()
        {
            lock (m_Lock)
            {
                return CCmdManager.Database(USER_DATABASE, CEnum.DB_INTEGER.DB_USER);
            }
        }

        #endregion

        #region Row cursor

        private static DataTable GetTable(CEnum.DBTBL_INTEGER tableNo)
        {
            string strName = CDB_SETTING.GetTableName(tableNo);
            if (strName == null || !CDB_SETTING.DS_COMMON.Tables.Contains(strName))
            {
                return null;
            }
            return CDB_SETTING.DS_COMMON.Tables[strName];
        }

        /// <summary>
        /// Selects the row with that ID for Get and Set. False (and no row selected) when the
        /// table is not loaded or has no such row.
        /// </summary>
        public static bool Find(int iID, CEnum.DBTBL_INTEGER tableNo)
        {
            lock (m_Lock)
            {
                m_CurrentRow = null;
                DataTable table = GetTable(tableNo);
                if (table == null)
                {
                    return false;
                }
                // A table without an ID column (the contact tables) is found by its key (ContactID).
                string strKey = !table.Columns.Contains("ID") && table.PrimaryKey.Length == 1 ? table.PrimaryKey[0].ColumnName : "ID";
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState != DataRowState.Deleted && row.Table.Columns.Contains(strKey)
                        && row[strKey] != DBNull.Value && Convert.ToInt32(row[strKey]) == iID)
                    {
                        m_CurrentRow = row;
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Selects the row named so (the table's first text column) for Get and Set.
        /// </summary>
        public static bool Find(string strName, CEnum.DBTBL_INTEGER tableNo)
        {
            lock (m_Lock)
            {
                m_CurrentRow = null;
                DataTable table = GetTable(tableNo);
                if (table == null)
                {
                    return false;
                }
                DataColumn nameColumn = null;
                foreach (DataColumn column in table.Columns)
                {
                    if (column.DataType == typeof(string))
                    {
                        nameColumn = column;
                        break;
                    }
                }
                if (nameColumn == null)
                {
                    return false;
                }
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState != DataRowState.Deleted && string.Equals(row[nameColumn].ToString(), strName))
                    {
                        m_CurrentRow = row;
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// A column of the row selected by Find; DBNull when no row is selected.
        /// </summary>
        public static object Get(string strColumn)
        {
            lock (m_Lock)
            {
                if (m_CurrentRow == null || !m_CurrentRow.Table.Columns.Contains(strColumn))
                {
                    CErrorLog.writeError("[CWrapManager - Get] No value for " + strColumn);
                    return DBNull.Value;
                }
                return m_CurrentRow[strColumn];
            }
        }

        /// <summary>
        /// Writes a column of the row selected by Find (in memory; UpdateTable saves it).
        /// </summary>
        public static void Set(string strColumn, object value)
        {
            lock (m_Lock)
            {
                if (m_CurrentRow == null || !m_CurrentRow.Table.Columns.Contains(strColumn))
                {
                    CErrorLog.writeError("[CWrapManager - Set] No row or column for " + strColumn);
                    return;
                }
                m_CurrentRow[strColumn] = value ?? DBNull.Value;
            }
        }

        #endregion

        #region Saving

        /// <summary>
        /// Writes the table (as held in DS_COMMON) to its database.
        /// </summary>
        public static bool UpdateTable(CEnum.DBTBL_INTEGER tableNo)
        {
            string strName = CDB_SETTING.GetTableName(tableNo);
            if (strName == null)
            {
                return false;
            }
            return CCmdManager.UpdateTable(tableNo, strName, CDB_SETTING.GetDatabase(tableNo));
        }

        /// <summary>
        /// Writes a buffered table to its database. A table other than the one held in
        /// DS_COMMON is first copied over it.
        /// </summary>
        public static bool UpdateTable(DataTable dtbl, CEnum.DBTBL_INTEGER tableNo)
        {
            DataTable table = GetTable(tableNo);
            if (table != null && dtbl != null && !object.ReferenceEquals(table, dtbl))
            {
                CopyRows(dtbl, table);
            }
            return UpdateTable(tableNo);
        }

        /// <summary>
        /// Saves the application settings (window, login) after the buffered table changed.
        /// </summary>
        public static bool ApplicationInfo(DataTable dtbl)
        {
            return UpdateTable(dtbl, CEnum.DBTBL_INTEGER.db_appInfo);
        }

        /// <summary>
        /// Saves the login settings of the user (column layout, window positions).
        /// </summary>
        public static bool LoginInfo(DataTable dtbl)
        {
            return UpdateTable(dtbl, CEnum.DBTBL_INTEGER.db_loginInfo);
        }

        /// <summary>
        /// Copies the source rows over the rows of the target with the same key, adding the
        /// others; columns missing from the target are skipped.
        /// </summary>
        private static void CopyRows(DataTable source, DataTable target)
        {
            foreach (DataRow row in source.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                DataRow targetRow = null;
                if (target.PrimaryKey.Length == 1 && source.Columns.Contains(target.PrimaryKey[0].ColumnName)
                    && row[target.PrimaryKey[0].ColumnName] != DBNull.Value)
                {
                    targetRow = target.Rows.Find(row[target.PrimaryKey[0].ColumnName]);
                }
                if (targetRow == null && target.Rows.Count == 1 && source.Rows.Count == 1)
                {
                    targetRow = target.Rows[0];
                }
                bool bNew = targetRow == null;
                if (bNew)
                {
                    targetRow = target.NewRow();
                }
                CopyValues(row, targetRow);
                if (bNew)
                {
                    target.Rows.Add(targetRow);
                }
            }
        }

        private static void CopyValues(DataRow source, DataRow target)
        {
            foreach (DataColumn column in source.Table.Columns)
            {
                DataColumn targetColumn = target.Table.Columns[column.ColumnName];
                if (targetColumn == null || targetColumn.AutoIncrement || target.Table.PrimaryKey.Length == 1 && target.Table.PrimaryKey[0] == targetColumn && target.RowState != DataRowState.Detached)
                {
                    continue;
                }
                object value = source[column];
                if (value != DBNull.Value && targetColumn.DataType != column.DataType)
                {
                    try
                    {
                        value = Convert.ChangeType(value, targetColumn.DataType);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
                target[targetColumn] = value;
            }
        }

        #endregion

        #region History

        /// <summary>
        /// Adds the call-history rows of dtbl (a conference gives several) and saves them; rows
        /// beyond the mode's limit are dropped, oldest first. The ID of the last row added.
        /// </summary>
        public static int History(DataTable dtbl, int iID, bool bIsConference)
        {
            int iInsertID = -1;
            DataTable history = CDB_SETTING.CA_DTBL.DTBL_HISTORY;
            if (dtbl == null || history == null)
            {
                return iInsertID;
            }
            lock (history)
            {
                foreach (DataRow row in dtbl.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    DataRow newRow = (iID >= 0) ? history.Rows.Find(iID) : null;
                    bool bNew = newRow == null;
                    if (bNew)
                    {
                        newRow = history.NewRow();
                    }
                    CopyValues(row, newRow);
                    if (history.Columns.Contains("STATUS") && newRow["STATUS"] == DBNull.Value)
                    {
                        newRow["STATUS"] = "N";
                    }
                    if (bNew)
                    {
                        history.Rows.Add(newRow);
                    }
                    iInsertID = Convert.ToInt32(newRow["ID"]);
                }
                TrimRows(history, CDB_SETTING.m_MaxLimitHistory);
            }
            UpdateTable(CEnum.DBTBL_INTEGER.db_history);
            return iInsertID;
        }

        /// <summary>
        /// Adds a dialled number (iID -1) or updates the row with that ID from drRow, and saves
        /// the dial history.
        /// </summary>
        public static void DialHistory(DataTable dtbl, int iID, DataRow drRow)
        {
            DataTable dial = CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY;
            if (dial == null)
            {
                return;
            }
            lock (dial)
            {
                if (iID == -1)
                {
                    if (dtbl != null && dtbl.Rows.Count > 0)
                    {
                        DataRow newRow = dial.NewRow();
                        CopyValues(dtbl.Rows[0], newRow);
                        dial.Rows.Add(newRow);
                    }
                }
                else
                {
                    DataRow row = dial.Rows.Find(iID);
                    if (row != null && drRow != null && !object.ReferenceEquals(row, drRow))
                    {
                        CopyValues(drRow, row);
                    }
                    else if (row != null)
                    {
                        row.SetModified();
                    }
                }
            }
            UpdateTable(CEnum.DBTBL_INTEGER.db_dialhistory);
        }

        private static void TrimRows(DataTable table, int iMax)
        {
            if (iMax <= 0)
            {
                return;
            }
            List<DataRow> live = new List<DataRow>();
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    live.Add(row);
                }
            }
            if (live.Count <= iMax)
            {
                return;
            }
            live.Sort((a, b) => Convert.ToInt32(a["ID"]).CompareTo(Convert.ToInt32(b["ID"])));
            for (int i = 0; i < live.Count - iMax; i++)
            {
                live[i].Delete();
            }
        }

        /// <summary>
        /// Notes a login extension in the extension history of the login screen (newest date).
        /// </summary>
        public static void ExtensionHistoryUpdate(string strExtNo)
        {
            DataTable table = CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN;
            if (table == null || string.IsNullOrEmpty(strExtNo))
            {
                return;
            }
            lock (table)
            {
                DataRow found = null;
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState != DataRowState.Deleted && row["Phone_No"].ToString() == strExtNo)
                    {
                        found = row;
                        break;
                    }
                }
                if (found == null)
                {
                    found = table.NewRow();
                    found["Phone_No"] = strExtNo;
                    table.Rows.Add(found);
                }
                found["Date"] = DateTime.Now;
            }
            CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_extensionHistory, "cadb_ExtensionHistory", CEnum.DB_INTEGER.DB_APPINFO);
        }

        #endregion

        #region Contacts

        private static void RaiseContactChanged(DataRowAction action, DataTable dtbl)
        {
            EventHandler<EventArgs<DataRowAction, DataTable>> handler = ContactChanged;
            if (handler != null && dtbl != null)
            {
                // Only the personal contact table raises it; listeners read the sender as the contact type.
                handler(Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.MyContacts, new EventArgs<DataRowAction, DataTable>(action, dtbl));
            }
        }

        /// <summary>
        /// Saves personal contacts. iKey -1 adds the rows of dtbl (bSkipExisting: a contact
        /// whose name and office phone are already stored is not added again, as for an
        /// import; bFromPBX: the rows come from the PBX extension list); iKey 0 saves the
        /// buffered contact table as it is; any other key updates that contact from the first
        /// row of dtbl.
        /// </summary>
        public static bool ContactList(DataTable dtbl, int iKey, bool bSkipExisting, bool bFromPBX)
        {
            DataTable contacts = CDB_SETTING.CA_DTBL.DTBL_CONTACT;
            if (contacts == null || dtbl == null)
            {
                return false;
            }
            DataTable changed = dtbl.Clone();
            DataRowAction action = DataRowAction.Change;
            lock (contacts)
            {
                if (iKey == -1)
                {
                    action = DataRowAction.Add;
                    foreach (DataRow row in dtbl.Rows)
                    {
                        if (row.RowState == DataRowState.Deleted)
                        {
                            continue;
                        }
                        if ((bSkipExisting || bFromPBX) && ContactExists(contacts, row))
                        {
                            continue;
                        }
                        if (contacts.Rows.Count >= CDB_SETTING.m_MaxLimit)
                        {
                            CDebugLog.writeInfo("[CWrapManager - ContactList] Contact limit reached: " + CDB_SETTING.m_MaxLimit);
                            break;
                        }
                        DataRow newRow = contacts.NewRow();
                        CopyValues(row, newRow);
                        if (contacts.Columns.Contains("STATUS"))
                        {
                            newRow["STATUS"] = "N";
                        }
                        contacts.Rows.Add(newRow);
                        changed.ImportRow(newRow);
                    }
                }
                else if (iKey != 0)
                {
                    DataRow row = contacts.Rows.Find(iKey);
                    if (row == null || dtbl.Rows.Count == 0)
                    {
                        return false;
                    }
                    CopyValues(dtbl.Rows[0], row);
                    changed.ImportRow(row);
                }
                else
                {
                    if (!object.ReferenceEquals(dtbl, contacts))
                    {
                        CopyRows(dtbl, contacts);
                    }
                    changed = dtbl.Copy();
                }
            }
            bool bResult = UpdateTable(CEnum.DBTBL_INTEGER.db_contactlist);
            if (bResult && changed.Rows.Count > 0)
            {
                RaiseContactChanged(action, changed);
            }
            return bResult;
        }

        private static bool ContactExists(DataTable contacts, DataRow row)
        {
            if (!row.Table.Columns.Contains("Contact_Name") || !row.Table.Columns.Contains("Phone_Office"))
            {
                return false;
            }
            string strName = row["Contact_Name"].ToString();
            string strPhone = row["Phone_Office"].ToString();
            foreach (DataRow existing in contacts.Rows)
            {
                if (existing.RowState != DataRowState.Deleted
                    && existing["Contact_Name"].ToString() == strName
                    && existing["Phone_Office"].ToString() == strPhone)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes one row by its key and saves the table.
        /// </summary>
        public static bool Delete(int iKey, CEnum.DBTBL_INTEGER tableNo)
        {
            DataTable table = GetTable(tableNo);
            if (table == null)
            {
                return false;
            }
            DataTable deleted = table.Clone();
            lock (table)
            {
                DataRow row = table.Rows.Find(iKey);
                if (row == null)
                {
                    return false;
                }
                deleted.ImportRow(row);
                row.Delete();
            }
            bool bResult = UpdateTable(tableNo);
            if (bResult && tableNo == CEnum.DBTBL_INTEGER.db_contactlist)
            {
                RaiseContactChanged(DataRowAction.Delete, deleted);
            }
            return bResult;
        }

        /// <summary>
        /// Deletes the rows selected in a grid (DataGridViewRows whose contactID, or ID, cell is
        /// the key) and saves the table.
        /// </summary>
        public static void DeleteHistory(ArrayList lstRows, CEnum.DBTBL_INTEGER tableNo)
        {
            DataTable table = GetTable(tableNo);
            if (table == null || lstRows == null)
            {
                return;
            }
            lock (table)
            {
                foreach (object item in lstRows)
                {
                    object key = null;
                    DataGridViewRow gridRow = item as DataGridViewRow;
                    if (gridRow != null)
                    {
                        DataGridViewCell cell = gridRow.DataGridView.Columns.Contains("contactID") ? gridRow.Cells["contactID"]
                            : (gridRow.DataGridView.Columns.Contains("ID") ? gridRow.Cells["ID"] : null);
                        key = cell == null ? null : cell.Value;
                    }
                    else if (item is DataRow)
                    {
                        DataRow dataRow = (DataRow)item;
                        key = dataRow.Table.PrimaryKey.Length == 1 ? dataRow[dataRow.Table.PrimaryKey[0]] : null;
                    }
                    if (key == null || key == DBNull.Value)
                    {
                        continue;
                    }
                    DataRow row = table.Rows.Find(key);
                    if (row != null)
                    {
                        row.Delete();
                    }
                }
            }
            UpdateTable(tableNo);
        }

        /// <summary>
        /// Rows of a table read from its database (fields null: all columns; strWhere: a
        /// condition built by the caller).
        /// </summary>
        public static DataTable LoadTable(CEnum.DBTBL_INTEGER tableNo, string strTable, string strFields, string strWhere)
        {
            return CCmdManager.GetDataTableValues(tableNo, strTable, strFields, null, strWhere, null, -1);
        }

        /// <summary>
        /// A text made safe for a DataTable filter between single quotes.
        /// </summary>
        public static string TextValidation(string strText)
        {
            return strText == null ? string.Empty : strText.Replace("'", "''");
        }

        /// <summary>
        /// Adds a contact group at the end of the list and saves it; the ID of the group (the
        /// existing one when the name is taken).
        /// </summary>
        public static int AddContactListGroup(string strGroupName)
        {
            return AddGroup(CDataBuffer.dtblContactGroupList, strGroupName, CEnum.DBTBL_INTEGER.db_Contact_Group_List);
        }

        public static int AddMyListContactListGroup(string strGroupName)
        {
            return AddGroup(CDataBuffer.dtblMyListContactGroup, strGroupName, CEnum.DBTBL_INTEGER.db_myListContactGroup);
        }

        private static int AddGroup(DataTable groups, string strGroupName, CEnum.DBTBL_INTEGER tableNo)
        {
            if (groups == null || strGroupName == null)
            {
                return -1;
            }
            DataRow newRow;
            lock (groups)
            {
                int iSequence = 0;
                foreach (DataRow row in groups.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    if (row["Group_Name"].ToString() == strGroupName)
                    {
                        return Convert.ToInt32(row["ID"]);
                    }
                    if (groups.Columns.Contains("Sequence") && row["Sequence"] != DBNull.Value)
                    {
                        iSequence = Math.Max(iSequence, Convert.ToInt32(row["Sequence"]));
                    }
                }
                newRow = groups.NewRow();
                newRow["Group_Name"] = strGroupName;
                if (groups.Columns.Contains("Sequence"))
                {
                    newRow["Sequence"] = iSequence + 1;
                }
                groups.Rows.Add(newRow);
            }
            UpdateTable(tableNo);
            return Convert.ToInt32(newRow["ID"]);
        }

        #endregion

        #region PBX lists

        /// <summary>
        /// Writes the PBX list buffered for that table into its cache table (one row per record,
        /// a column per record field) and saves it, so the next login can skip the request when
        /// the PBX reports no change.
        /// </summary>
        public static void UpdateAPIListRecord(CEnum.DBTBL_INTEGER tableNo)
        {
            string strTable = CDB_SETTING.GetTableName(tableNo);
            DataTable table = GetTable(tableNo);
            Type recordType = CDB_SETTING.GetAppRecordType(strTable);
            if (table == null || recordType == null)
            {
                return;
            }
            IEnumerable records = GetBufferedList(tableNo);
            if (records == null)
            {
                return;
            }
            lock (table)
            {
                // A copy of the rows: deleting a row added since the last save (the list of an earlier login of this run)
                // takes it out of table.Rows.
                foreach (DataRow row in table.Select())
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        row.Delete();
                    }
                }
                FieldInfo[] fields = recordType.GetFields(BindingFlags.Public | BindingFlags.Instance);
                foreach (object record in records)
                {
                    DataRow row = table.NewRow();
                    foreach (FieldInfo field in fields)
                    {
                        if (table.Columns.Contains(field.Name))
                        {
                            object value = field.GetValue(record);
                            row[field.Name] = value == null ? DBNull.Value : (field.FieldType.IsEnum ? (object)Convert.ToInt32(value) : value);
                        }
                    }
                    table.Rows.Add(row);
                }
            }
            CCmdManager.UpdateTable(tableNo, strTable, CEnum.DB_INTEGER.DB_APPINFO);
        }

        private static IEnumerable GetBufferedList(CEnum.DBTBL_INTEGER tableNo)
        {
            switch (tableNo)
            {
                case CEnum.DBTBL_INTEGER.db_broadcastgrouplist: return CDataBuffer.lstBroadcastGroupList;
                case CEnum.DBTBL_INTEGER.db_broadcastgroupmember: return CDataBuffer.lstBroadcastGroupMember;
                case CEnum.DBTBL_INTEGER.db_extgrouplist: return CDataBuffer.lstGetExtensionGroupList;
                case CEnum.DBTBL_INTEGER.db_extgroupmember:
                    return GlobalData.CAcqInfo.ExtensionGroupMemberDictionary == null ? null : GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.Values;
                case CEnum.DBTBL_INTEGER.db_featurelist: return CDataBuffer.lstFeatureList;
                case CEnum.DBTBL_INTEGER.db_icdgrouplist:
                    return GlobalData.CAcqInfo.IncomingGroupDictionary == null ? null : GlobalData.CAcqInfo.IncomingGroupDictionary.Values;
                case CEnum.DBTBL_INTEGER.db_icdgroupmember: return GetIncomingGroupMembers();
                case CEnum.DBTBL_INTEGER.db_speeddial: return CDataBuffer.lstSystemSpeedDial;
                case CEnum.DBTBL_INTEGER.db_trunkgrouplist: return CDataBuffer.lstTrunkGroupList;
                case CEnum.DBTBL_INTEGER.db_trunkgroupmember: return CDataBuffer.lstGetTrunkGroupMember;
                case CEnum.DBTBL_INTEGER.db_vmgrouplist: return CDataBuffer.lstVMGroupList;
                case CEnum.DBTBL_INTEGER.db_vmgroupmember: return CDataBuffer.lstVMGroupMember;
                case CEnum.DBTBL_INTEGER.db_externalSensor: return CDataBuffer.lstExternalSensorList;
                case CEnum.DBTBL_INTEGER.db_PagingGroup: return CDataBuffer.lstPagingGroup;
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant1: return CDataBuffer.lstSpeedDialTenant1;
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant2: return CDataBuffer.lstSpeedDialTenant2;
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant3: return CDataBuffer.lstSpeedDialTenant3;
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant4: return CDataBuffer.lstSpeedDialTenant4;
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant5: return CDataBuffer.lstSpeedDialTenant5;
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant6: return CDataBuffer.lstSpeedDialTenant6;
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant7: return CDataBuffer.lstSpeedDialTenant7;
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant8: return CDataBuffer.lstSpeedDialTenant8;
            }
            return null;
        }

        /// <summary>
        /// The incoming-group membership (extension → group numbers) as member records.
        /// </summary>
        private static IEnumerable GetIncomingGroupMembers()
        {
            if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary == null)
            {
                return null;
            }
            List<CDataStructGetListMember.IncomingGroupMember> members = new List<CDataStructGetListMember.IncomingGroupMember>();
            foreach (KeyValuePair<string, List<string>> entry in GlobalData.CAcqInfo.IncomingGroupMemberDictionary)
            {
                foreach (string strGroup in entry.Value)
                {
                    int iGroup;
                    if (int.TryParse(strGroup, out iGroup))
                    {
                        CDataStructGetListMember.IncomingGroupMember member = new CDataStructGetListMember.IncomingGroupMember();
                        member.extNumber = entry.Key;
                        member.groupDeviceNumber = iGroup;
                        members.Add(member);
                    }
                }
            }
            return members;
        }

        /// <summary>
        /// The records cached in a PBX-list table (columns named after the record fields).
        /// </summary>
        public static List<T> ReadAPIListRecord<T>(DataTable table) where T : new()
        {
            List<T> records = new List<T>();
            if (table == null)
            {
                return records;
            }
            FieldInfo[] fields = typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance);
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                T record = new T();
                foreach (FieldInfo field in fields)
                {
                    if (table.Columns.Contains(field.Name) && row[field.Name] != DBNull.Value)
                    {
                        object value = row[field.Name];
                        record.GetType().GetField(field.Name).SetValue(record,
                            field.FieldType.IsEnum ? Enum.ToObject(field.FieldType, Convert.ToInt32(value)) : Convert.ChangeType(value, field.FieldType));
                    }
                }
                records.Add(record);
            }
            return records;
        }

        #endregion
    }
}
