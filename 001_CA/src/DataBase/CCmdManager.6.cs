/*
 * Handles table bookkeeping for the user SQLite database and the in-memory DataTables that mirror
 * it. GetEnumNo turns a table name string into a DBTBL_INTEGER value, and any name it does not
 * know becomes the contact list. RollBack reverts the pending row changes of one DataTable.
 * ClearTable and DeleteMessage first change rows in the database through
 * CA.DataBase.CDB_SETTING.USER_SQCONN, then bring the cached tables in line and call
 * CA.Main.CDataBuffer.UpdateDataBuffer. Exceptions from RollBack, ClearTable and DeleteMessage are
 * written to the error log and not rethrown, so callers cannot tell that the call failed.
 */
using System;
using System.Collections.Generic;

using System.Data.SQLite;
using System.Data.OleDb;
using System.Data;

namespace CA.DataBase
{
    partial class CCmdManager
    {
        /// <summary>
        /// Matches exact strings, with case, so a table name must be spelled as in its case label.
        /// Any unmatched string, including null, falls to the default branch and gives
        /// db_contactlist. For example, "cadb_Speeddial" matches no label and returns
        /// db_contactlist.
        /// </summary>
        static CA.Main.CEnum.DBTBL_INTEGER GetEnumNo(string strTable)
        {
            // Every branch of the switch overwrites this starting 0, so it is never returned as
            // is.
            CA.Main.CEnum.DBTBL_INTEGER tbl = 0;

            switch (strTable)
            {
                case "cadb_functionlist":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_functionlist;
                    break;
                case "cadb_dialmodification":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_dialmodification;
                    break;
                case "cadb_option":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_option;
                    break;
                case "cadb_login":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_loginInfo;
                    break;
                case "cadb_history":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_history;
                    break;
                // This is the only table that accepts two spellings, "cadb_SpeedDial" and
                // "cadb_speeddial".
                case "cadb_SpeedDial":
                case "cadb_speeddial":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_speeddial;
                    break;
                case "cadb_dialhistory":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_dialhistory;
                    break;
                case "cadb_appInfo":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_appInfo;
                    break;
                case "cadb_keymapping":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_keymapping;
                    break;
                case "cadb_gridviewsetting":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_gridviewsetting;
                    break;
                case "cadb_directcall":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_direct;
                    break;
                case "cadb_supervisor":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_icdsp;
                    break;
                // Casing differs from the external label below ("Internal" vs "external"), and
                // each must be passed exactly as written.
                case "cadb_fwdInternalhistory":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_fwdinhistory;
                    break;
                case "cadb_fwdexternalhistory":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_fwdexhistory;
                    break;
                case "cadb_BroadCastGroupList":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_broadcastgrouplist;
                    break;
                case "cadb_BroadcastMember":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_broadcastgroupmember;
                    break;
                case "cadb_ExtensionGroupList":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_extgrouplist;
                    break;
                case "cadb_ExtensionGroupMember":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_extgroupmember;
                    break;
                case "cadb_FeatureList":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_featurelist;
                    break;
                case "cadb_IncomingGroupList":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_icdgrouplist;
                    break;
                case "cadb_IncomingGroupMember":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_icdgroupmember;
                    break;
                case "cadb_TrunkList":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_trunkgrouplist;
                    break;
                case "cadb_TrunkMember":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_trunkgroupmember;
                    break;
                case "cadb_VMGroupList":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_vmgrouplist;
                    break;
                case "cadb_VMGroupMember":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_vmgroupmember;
                    break;
                case "cadb_Contact_Group_List":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_Contact_Group_List;
                    break;
                case "cadb_LDAP_Server_List":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_LDAP_Server_List;
                    break;
                case "cadb_LDAP_Name_List":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_LDAP_Name_List;
                    break;
                case "cadb_message":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_message;
                    break;
                case "cadb_functionKey":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_functionKey;
                    break;
                case "cadb_AbsentMessageIcon":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_absentMessageIcon;
                    break;
                case "cadb_AbsentMsgIconLink":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_absentMsgIconLink;
                    break;
                case "cadb_SpeedDial_Tenant1":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant1;
                    break;
                case "cadb_SpeedDial_Tenant2":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant2;
                    break;
                case "cadb_SpeedDial_Tenant3":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant3;
                    break;
                case "cadb_SpeedDial_Tenant4":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant4;
                    break;
                case "cadb_SpeedDial_Tenant5":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant5;
                    break;
                case "cadb_SpeedDial_Tenant6":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant6;
                    break;
                case "cadb_SpeedDial_Tenant7":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant7;
                    break;
                case "cadb_SpeedDial_Tenant8":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant8;
                    break;
                case "cadb_ExternalSensor":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_externalSensor;
                    break;
                // cb_PagingGroupList ->cb_PagingGroup, external db -> COMMON DB
				case "cadb_PagingGroup":
					tbl = CA.Main.CEnum.DBTBL_INTEGER.db_PagingGroup;
					break;
				case "cadb_DefTransFunctList":
					tbl = CA.Main.CEnum.DBTBL_INTEGER.db_DefTransFunctList;
					break;
                case "cadb_ExtensionHistory":
					tbl = CA.Main.CEnum.DBTBL_INTEGER.db_extensionHistory;
                    break;
                case "cadb_AccountCodeHistory":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_accountCodeHistory;
                    break;
                case "cadb_CentralizedVM":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_centralizedVM;
                    break;
                // Keymapping V2
                case "cadb_keymapping_v2":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_keymapping_v2;
                    break;
                case "cadb_keymapping_v2info":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_keymapping_v2Info;
                    break;
                // Conference
                case "cadb_ConferenceGroup":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_conferencegroup;
                    break;
                case "cadb_ConferenceGroupMember":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_conferencegroupmember;
                    break;
                case "cadb_usersettings":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_usersettings;
                    break;
                case "cadb_myListContact":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_myList;
                    break;
                // The upper-case "MY" is part of the key, so "cadb_MyListContactGroup" would fall
                // to the default.
                case "cadb_MYListContactGroup":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_myListContactGroup;
                    break;
                case "cadb_MyListTab":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_myListTab;
                    break;
                case "cadb_NetworkConnection":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_NetworkServer;
                    break;
                case "cadb_followme":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_FollowMe;
                    break;
                // Hoteling
                case "cadb_MyUsingPhone":
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_MyUsingPhone;
                    break;
                // The contact list is the fallback, so an unknown or misspelled name leads callers
                // to act on the contact table.
                default:
                    tbl = CA.Main.CEnum.DBTBL_INTEGER.db_contactlist;
                    break;
            }

            return tbl;
        }

        // 진행 중인 작업을 다시 되돌리기
        /// <param name="strDataTable">진행되고 있던 datatable</param>
        public static void RollBack(DataTable strDataTable)
        {
            try
            {
                // A null table does nothing and logs nothing.
                if (strDataTable != null)
                {
                    int iCount = 0;
                    // GetChanges returns null when the table has no pending changes. Here its row
                    // count is used only to size the array below.
                    DataTable dtb = strDataTable.GetChanges();
                    if (dtb != null)
                    {
                        // For example, two modified rows and one added row give GetChanges three
                        // rows, so the array holds three entries.
                        DataRow[] pRow = new DataRow[dtb.Rows.Count];
                        // Rows are gathered first and reverted in a second loop because
                        // RejectChanges on an Added row removes it from Rows, which would break
                        // this foreach enumeration.
                        foreach (DataRow row in strDataTable.Rows)
                        {
                            if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Modified)
                            {
                                pRow[iCount++] = row;
                            }
                        }
                        for (int i = 0; i < iCount; i++)
                        {
                            // Added rows leave the table, while Deleted and Modified rows get
                            // their original values back and return to Unchanged.
                            pRow[i].RejectChanges();
                        }
                    }
                }
            }
            catch (System.Exception Exception)
            {
                LoggerIF.CErrorLog.writeError("[CCmdManager- RollBack]" + Exception.Message.ToString());
            }
        }

        /// <param name="dtblTable">Table 이름</param>
        /// <param name="strTableName">유저 DB or 공통 DB</param>
        /// <param name="iTabIndex">My List 에 해당 하는 Tab Group 값 넘겨주기 </param>
        public static void ClearTable(CA.Main.CEnum.DBTBL_INTEGER dtblTable, string strTableName, int iTabIndex)
        {
            try
            {
                // My List is not wiped here. Its rows are removed per tab in the db_myList case
                // below.
                if (dtblTable != CA.Main.CEnum.DBTBL_INTEGER.db_myList)
                {
                    // Appends the table name to the clear-statement prefix and runs it on the user
                    // SQLite connection. No WHERE clause is added, so the statement acts on the
                    // whole table.
                    string strSql = CA.DataBase.CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + strTableName;
                    SQLiteCommand dbCMD = new SQLiteCommand(strSql, CA.DataBase.CDB_SETTING.USER_SQCONN);
                    dbCMD.ExecuteNonQuery();
                    // Rows.Clear drops the cached rows without marking them Deleted, so no pending
                    // deletes are left for a later update. If DS_COMMON has no table of this name,
                    // the resulting exception is caught and logged below.
                    CA.DataBase.CDB_SETTING.DS_COMMON.Tables[strTableName].Rows.Clear();
                }
                switch (dtblTable)
                {
                    case CA.Main.CEnum.DBTBL_INTEGER.db_contactlist:
                        // Resetting the seed to 1 makes new rows added to the emptied table number
                        // from 1 again.
                        CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_CONTACT.Columns["ContactID"].AutoIncrementSeed = 1;
                        // Rows added later without a STATUS value get 'N'.
                        CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_CONTACT.Columns["STATUS"].DefaultValue = 'N';
                        break;

                    case CA.Main.CEnum.DBTBL_INTEGER.db_functionlist:
                        CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Columns["ID"].AutoIncrementSeed = 1;
                        CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Columns["STATUS"].DefaultValue = 'N';
                        break;

                    case CA.Main.CEnum.DBTBL_INTEGER.db_keymapping:
                        CA.DataBase.CDB_SETTING.DS_COMMON.Tables[strTableName].Rows.Clear();
                        CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Columns["ID"].AutoIncrementSeed = 1;
                        break;

                    case CA.Main.CEnum.DBTBL_INTEGER.db_keymapping_v2:
                        CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.Columns["ID"].AutoIncrementSeed = 1;
                        break;

                    case CA.Main.CEnum.DBTBL_INTEGER.db_NetworkServer:
                        // Sets the ID column as the key again on the server buffer table. No rows
                        // are touched in this case.
                        CA.Main.CDataBuffer.dtblServer.PrimaryKey = new DataColumn[] { CA.Main.CDataBuffer.dtblServer.Columns["ID"] };
                        break;
                    // My List Clear
                    case CA.Main.CEnum.DBTBL_INTEGER.db_myList:
                        // Only rows whose Tab_Group equals iTabIndex are deleted, so other tabs
                        // keep their entries. The cast needs Tab_Group to hold an int, or the
                        // exception is logged and the rest is skipped.
                        for (int i = 0; i < CA.Main.CDataBuffer.dtblMyList.Rows.Count; i++)
                        {
                            if ((int)CA.Main.CDataBuffer.dtblMyList.Rows[i]["Tab_Group"] == iTabIndex)
                            {
                                // A row loaded from the database is only marked Deleted here,
                                // which lets UpdateTable send the delete to the user database
                                // next.
                                CA.Main.CDataBuffer.dtblMyList.Rows[i].Delete();
                            }
                        }

                        // Writes the pending My List deletes to the user database before the ID
                        // counter is worked out again from the remaining rows.
                        UpdateTable(CA.Main.CEnum.DBTBL_INTEGER.db_myList, strTableName, CA.Main.CEnum.DB_INTEGER.DB_USER);

                        CA.Main.CDataBuffer.dtblMyList.PrimaryKey = new DataColumn[] { CA.Main.CDataBuffer.dtblMyList.Columns["ID"] };
                        CA.Main.CDataBuffer.dtblMyList.Columns["ID"].AutoIncrement = true;
                        // Seed 1 is kept only when no rows remain.
                        CA.Main.CDataBuffer.dtblMyList.Columns["ID"].AutoIncrementSeed = 1;

                        if (CA.Main.CDataBuffer.dtblMyList.Rows.Count != 0)
                        {
                            // Continues numbering after the last row in the table. For example,
                            // remaining IDs 1, 2 and 5 with 5 last give seed 6. The last row is
                            // used, not the largest ID.
                            CA.Main.CDataBuffer.dtblMyList.Columns["ID"].AutoIncrementSeed =
                            (int)CA.Main.CDataBuffer.dtblMyList.Rows[CA.Main.CDataBuffer.dtblMyList.Rows.Count - 1]["ID"] + 1;
                        }
                        break;
                }
                // Runs for every table value, including ones with no case above, so the data
                // buffer is refreshed after each clear.
                CA.Main.CDataBuffer.UpdateDataBuffer(dtblTable, strTableName);
            }
            catch (System.Exception clrException)
            {
                // Only the message is logged. Steps done before the failure, such as the SQL
                // delete, stay in effect.
                LoggerIF.CErrorLog.writeError("[CCmdManager - ClearTable]" + clrException.Message);
            }
        }

        /// <summary>
        /// xml Message 를 지우는 기능
        /// </summary>
        /// <param name="iDeletedKey">설정 된 키 값</param>
        /// <param name="iTableID">테이블 ID</param>
        /// <param name="strTableName">테이블 이름</param>
        public static void DeleteMessage(int iDeletedKey, CA.Main.CEnum.DBTBL_INTEGER iTableID, string strTableName)
        {
            try
            {   
                // When the user connection is not on, the call does nothing: no delete, no buffer
                // refresh, no log entry.
                if (CWrapManager.IsConnectionOn(CA.DataBase.CDB_SETTING.USER_SQCONN))
                {
                    // Builds a delete limited to a single ID. For example, key 7 and table
                    // "cadb_message" give the prefix followed by "cadb_message WHERE ID = 7".
                    string strSql = CA.DataBase.CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS + strTableName + " WHERE ID = ";
                    strSql = strSql + iDeletedKey;
                    SQLiteCommand dbCMD = new SQLiteCommand(strSql, CA.DataBase.CDB_SETTING.USER_SQCONN);
                    dbCMD.ExecuteNonQuery();

                    // The buffer is refreshed from the database before the cached table below is
                    // pruned.
                    CA.Main.CDataBuffer.UpdateDataBuffer(iTableID, strTableName);

                    // Only the message and LDAP server tables have cached DataTables pruned here.
                    // Other table IDs get just the database delete and the buffer refresh.
                    switch (iTableID)
                    {
                        case CA.Main.CEnum.DBTBL_INTEGER.db_message:
                            for (int i = 0; i < CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Count; i++)
                            {
                                // IDs are compared as strings, so a row matches when its ID value
                                // prints the same as the key.
                                if (CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows[i]["ID"].ToString() == iDeletedKey.ToString())
                                {
                                    CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows[i].Delete();
                                    // AcceptChanges right after Delete takes the row out of the
                                    // cached table for good, so a later update does not try to
                                    // delete it from the database a second time.
                                    CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows[i].AcceptChanges();
                                }
                            }
                            break;

                        case CA.Main.CEnum.DBTBL_INTEGER.db_LDAP_Server_List:
                            for (int i = 0; i < CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows.Count; i++)
                            {
                                // Same string comparison on ID as for messages, applied to the
                                // cached LDAP server list.
                                if (CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows[i]["ID"].ToString() == iDeletedKey.ToString())
                                {
                                    CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows[i].Delete();
                                    // As with messages, the deleted server row is committed so it
                                    // disappears from the cached table instead of waiting as a
                                    // pending delete.
                                    CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows[i].AcceptChanges();
                                }
                            }
                            break;
                    }
                }
            }
            catch (System.Exception delException)
            {
                // Failures are logged under the DeleteMessage tag and swallowed, so the caller
                // gets no sign that the row may still exist.
                LoggerIF.CErrorLog.writeError("[CCmdManager - DeleteMessage]" + delException.Message);
            }
        }
    }
}
