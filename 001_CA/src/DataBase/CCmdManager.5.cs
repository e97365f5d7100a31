/*
 * Moves table data between the shared DataSet CDB_SETTING.DS_COMMON and the SQLite app-info and
 * user databases, and reads tables back out of them. UpdateTable picks the write path by database
 * number, and falls back to upgrading the database and recreating defaults when that path reports
 * failure. Both private Update overloads reload the table from disk through GetDataTableValues and
 * ask Difference whether the in-memory table has changes before they write; after a write they
 * refresh CDataBuffer. GetDataTableValues builds the SELECT from QuerySelection plus per-table
 * filters, bound parameters, ordering and a limit. No read or write happens unless the shared
 * connection is reported on by CWrapManager.IsConnectionOn.
 */
using CA.Main;
using System;
using System.Collections.Generic;
using System.Data;

namespace CA.DataBase
{
    partial class CCmdManager
    {
        #region Update Database
        /// <summary>
        /// update database using data table name
        /// </summary>
        /// <param name="strTableNo"></param>
        /// <param name="strDbTableName"></param>
        /// <param name="strDatabaseNo"></param>
        /// <returns></returns>
        public static bool UpdateTable(CEnum.DBTBL_INTEGER strTableNo, string strDbTableName, CEnum.DB_INTEGER strDatabaseNo)
        {
            // Stays false when the database number matches neither case, so an unknown database
            // counts as a failure and goes to the upgrade branch below.
            bool boDataBaseFound = false;
            try
            {
                System.IO.DirectoryInfo Dir = new System.IO.DirectoryInfo(CDB_SETTING.m_defaultPath);
                // For DB_APPINFO the single-argument overload chooses the table name from the
                // table number, so strDbTableName is not passed on; DB_USER uses the caller's
                // name.
                switch (strDatabaseNo)
                {
                    case CEnum.DB_INTEGER.DB_APPINFO:
                        boDataBaseFound = Update(strTableNo);
                        break;
                    case CEnum.DB_INTEGER.DB_USER:
                        boDataBaseFound = Update(strTableNo, strDbTableName);
                        break;
                }
                // The app overload returns false only when it caught an exception. The user
                // overload returns false only when it caught one and could not reopen the user
                // database. Any other outcome, including no write at all, skips this recovery.
                if (!boDataBaseFound)
                {
                    switch (strDatabaseNo)
                    {
                        case CEnum.DB_INTEGER.DB_APPINFO:
                            // Runs UpGradeDataTable on the app database file, and only on success
                            // runs InitialAppInfo.
                            boDataBaseFound = UpGradeDataTable(CEnum.DB_INTEGER.DB_APPINFO, m_AppDBpath);
                            if (boDataBaseFound)
                            {
                                InitialAppInfo();
                            }
                            break;
                        case CEnum.DB_INTEGER.DB_USER:
                            // Same recovery for the user database file;
                            // CreateDefaultDataTable(false) runs only if the upgrade succeeded.
                            boDataBaseFound = UpGradeDataTable(CEnum.DB_INTEGER.DB_USER, m_UserDBPath);
                            if (boDataBaseFound)
                            {
                                //register it into database
                                CreateDefaultDataTable(false);
                            }
                            break;
                    }
                }
            }
            catch (Exception eBException)
            {
                // Catches failures from both the write and the recovery steps. The log gets the
                // table name and the full exception text, and the result is forced to false.
                LoggerIF.CErrorLog.writeError("[CCmdManager- UpdateTable- commit failed]" + strDbTableName + eBException.ToString());
                boDataBaseFound = false;
            }
            return boDataBaseFound;
        }
        /// <summary>
        /// for app databse
        /// </summary>
        /// <param name="intDatatableNo"></param>
        /// <param name="strDataTableName"></param>
        public static void APIListUpdate(CEnum.DBTBL_INTEGER intDatatableNo, string strDataTableName)
        {
            // Writes DS_COMMON's copy of an app table to the app database on its own connection,
            // under one transaction. Errors are logged and not returned.
            string qry = string.Empty;
            DataTable dtAPP = null;
            System.Data.SQLite.SQLiteDataAdapter objqUpdatesq = null;
            System.Data.SQLite.SQLiteTransaction objTransaction = null;
            System.Data.SQLite.SQLiteConnection objConnection = null;
            System.Data.SQLite.SQLiteCommandBuilder cmd;
            try
            {
                // The shared APP_SQCONN only gates the write. The data goes through the private
                // connection opened below on the same file, m_AppDBpath.
                if (CWrapManager.IsConnectionOn(CDB_SETTING.APP_SQCONN))
                {
                    string commandConnection = "Data Source=" + m_AppDBpath + ";Version=3;New=False;Compress=False;Compatibility=old-date-format;";
                    objConnection = new System.Data.SQLite.SQLiteConnection(commandConnection);
                    // The password has to be set before Open, or the connection cannot read the
                    // file.
                    objConnection.SetPassword("DB_PASSWORD_PLACEHOLDER");
                    objConnection.Open();
                    // The command builder derives its INSERT, UPDATE and DELETE statements from
                    // this SELECT, so the select for the table must return its key columns.
                    qry = CCmdManager.QuerySelection(intDatatableNo) + strDataTableName;
                    objqUpdatesq = new System.Data.SQLite.SQLiteDataAdapter(qry, objConnection);
                    cmd = new System.Data.SQLite.SQLiteCommandBuilder(objqUpdatesq);
                    // The table is looked up by name in DS_COMMON. If no table has that name the
                    // result is null and nothing is written.
                    dtAPP = CDB_SETTING.DS_COMMON.Tables[strDataTableName];
                    if (dtAPP != null)
                    {
                        // Only the delete command is assigned here; the builder attached to the
                        // adapter produces the insert and update commands when Update needs them.
                        objqUpdatesq.DeleteCommand = cmd.GetDeleteCommand();
                        using (objTransaction = objConnection.BeginTransaction())
                        {
                            // Writes every added, modified and deleted row of dtAPP and accepts
                            // those changes in memory. If Update throws, the transaction is
                            // disposed without Commit and SQLite rolls the writes back.
                            objqUpdatesq.Update(dtAPP);
                            objTransaction.Commit();
                            cmd.Dispose();
                            objqUpdatesq.Dispose();
                        }
                        // The private connection is closed only in this branch, after the
                        // transaction has been committed.
                        objConnection.Close();
                    }
                }
            }
            catch (Exception eAPPupdate)
            {
                // Only the exception message is logged; callers get no result and cannot tell
                // whether the write happened.
                LoggerIF.CErrorLog.writeError("[CCmdManager- APIListUpdate]" + strDataTableName + eAPPupdate.Message.ToString());
            }
        }
        /// <summary>
        /// for USER
        /// </summary>
        /// <param name="intDatatableNo"></param>
        /// <param name="strDataTableName"></param>
        /// <returns></returns>
        private static bool Update(CEnum.DBTBL_INTEGER intDatatableNo, string strDataTableName)
        {
            // Becomes true whenever the try block finishes. That includes a closed connection or
            // no detected change, so true means "did not fail", not "rows were written".
            bool boDataBaseFound = false;
            string qry = string.Empty;
            DataTable dtUser = null;
            System.Data.SQLite.SQLiteDataAdapter objqUpdatesq = null;
            System.Data.SQLite.SQLiteTransaction objTransaction = null;
            System.Data.SQLite.SQLiteCommandBuilder cmd;
            try
            {
                System.IO.DirectoryInfo Dir = new System.IO.DirectoryInfo(CDB_SETTING.m_defaultPath);
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN))
                {
                    // Unlike APIListUpdate, this overload uses the shared USER_SQCONN directly and
                    // opens no connection of its own.
                    qry = CCmdManager.QuerySelection(intDatatableNo) + strDataTableName;
                    objqUpdatesq = new System.Data.SQLite.SQLiteDataAdapter(qry, CDB_SETTING.USER_SQCONN);
                    cmd = new System.Data.SQLite.SQLiteCommandBuilder(objqUpdatesq);
                    dtUser = CDB_SETTING.DS_COMMON.Tables[strDataTableName];
                    // Rereads the whole table from disk (no field list, no where, limit -1) to
                    // compare against. The reread still gets the table-specific filters
                    // GetDataTableValues adds, such as Status = 'N'. If the read fails it returns
                    // null, Difference then returns false, and nothing is written.
                    DataTable dtRowCopy = CCmdManager.GetDataTableValues(CCmdManager.GetEnumNo(strDataTableName), strDataTableName, null, null, null, null, -1);
                    bool differ = CCmdManager.Difference(dtUser, dtRowCopy);
                    // Writes only when DS_COMMON holds the table and Difference found a change,
                    // which avoids an empty transaction on unchanged data.
                    if (dtUser != null & differ)
                    {
                        // All three commands are taken from the builder up front, so deleted,
                        // modified and added rows are all written.
                        objqUpdatesq.UpdateCommand = cmd.GetUpdateCommand();
                        objqUpdatesq.InsertCommand = cmd.GetInsertCommand();
                        objqUpdatesq.DeleteCommand = cmd.GetDeleteCommand();
                        // Update and Commit run inside the transaction on the shared connection.
                        // CDataBuffer.UpdateDataBuffer runs only after the commit has succeeded.
                        using (objTransaction = CDB_SETTING.USER_SQCONN.BeginTransaction())
                        {
                            objqUpdatesq.Update(dtUser);
                            objTransaction.Commit();
                            cmd.Dispose();
                            objqUpdatesq.Dispose();
                            CDataBuffer.UpdateDataBuffer(intDatatableNo, strDataTableName);
                        }
                    }
                }
                boDataBaseFound = true;
            }
            catch (Exception eATBLupdate)
            {
                // Recovery after any failure: close the connections and reopen both databases
                // through Database. The app result is overwritten at once, so only the user
                // database's result decides what happens next.
                LoggerIF.CErrorLog.writeError("[CCmdManager- UpdateTable]" + strDataTableName + eATBLupdate.Message.ToString());
                CWrapManager.CloseConn();
                boDataBaseFound = Database("DatabaseApp", CEnum.DB_INTEGER.DB_APPINFO);
                boDataBaseFound = Database("DatabaseUser", CEnum.DB_INTEGER.DB_USER);
                // When the user database reopens, it is upgraded and its defaults created, and the
                // buffer is refreshed. The method then returns true whatever the upgrade returned.
                // The failed changes are not written again here.
                if (boDataBaseFound)
                {
                    boDataBaseFound = UpGradeDataTable(CEnum.DB_INTEGER.DB_USER, m_UserDBPath);
                    if (boDataBaseFound)
                    {
                        //register it into database
                        CreateDefaultDataTable(false);
                    }
                    CDataBuffer.UpdateDataBuffer(intDatatableNo, strDataTableName);
                    return true;
                }
            }
            return boDataBaseFound;
        }

        /// <summary>
        /// Writer for the app database. Only db_appInfo and db_extensionHistory are written. Every
        /// other table number returns true straight away without writing.
        /// </summary>
        private static bool Update(CEnum.DBTBL_INTEGER intDatatableNo)
        {
            bool boDataBaseFound = false;
            DataTable dtUser = null;
            System.Data.SQLite.SQLiteDataAdapter objqUpdatesq = null;
            
            string strDataTableName = "";
            try
            {
                System.IO.DirectoryInfo Dir = new System.IO.DirectoryInfo(CDB_SETTING.m_defaultPath);
                if (CWrapManager.IsConnectionOn(CDB_SETTING.APP_SQCONN))
                {
                    // Maps the table number to its fixed table name. The default case returns from
                    // inside the try, so it counts as success.
                    switch (intDatatableNo)
                    {
                        case CEnum.DBTBL_INTEGER.db_appInfo:
                            strDataTableName = "cadb_appInfo";
                            break;
                        case CEnum.DBTBL_INTEGER.db_extensionHistory:
                            strDataTableName = "cadb_ExtensionHistory";
                            break;
                        default:
                            return true;
                    }
                    var qry = CCmdManager.QuerySelection(intDatatableNo) + strDataTableName;
                    // Uses the shared APP_SQCONN with no transaction, so each row update is
                    // committed on its own.
                    objqUpdatesq = new System.Data.SQLite.SQLiteDataAdapter(qry, CDB_SETTING.APP_SQCONN);
                    System.Data.SQLite.SQLiteCommandBuilder cmd = new System.Data.SQLite.SQLiteCommandBuilder(objqUpdatesq);
                    dtUser = CDB_SETTING.DS_COMMON.Tables[strDataTableName];
                    // Reloads the table from the app database so Difference can tell whether the
                    // in-memory copy has diverged.
                    DataTable dtRowCopy = CCmdManager.GetDataTableValues(CCmdManager.GetEnumNo(strDataTableName), strDataTableName, null, null, null, null, -1);
                    bool differ = CCmdManager.Difference(dtUser, dtRowCopy);
                    if (dtUser != null & differ)
                    {
                        // Only modified rows and then added rows are passed to the adapter, and
                        // the builder supplies UPDATE and INSERT for them. Deleted rows are never
                        // sent and keep their Deleted state in DS_COMMON.
                        objqUpdatesq.Update(dtUser.Select(null, null, DataViewRowState.ModifiedCurrent));
                        objqUpdatesq.Update(dtUser.Select(null, null, DataViewRowState.Added));
                        CDataBuffer.UpdateDataBuffer(intDatatableNo, strDataTableName);
                    }
                }

                // Reached when there was no change, the connection was off, or the write finished;
                // all of these return true.
                boDataBaseFound = true;
            }
            catch (Exception eATBLupdate)
            {
                // Unlike the user overload, there is no reconnect here. The false result makes
                // UpdateTable run the app database upgrade.
                LoggerIF.CErrorLog.writeError("[CCmdManager- UpdateTable]" + strDataTableName + eATBLupdate.Message.ToString());
            }
            return boDataBaseFound;
        }

        #endregion
        #region Miscellaneous methods
        /// <summary>
        /// difference between data tables
        /// </summary>
        /// <param name="First"></param>
        /// <param name="Second"></param>
        /// <returns></returns>
        public static bool Difference(DataTable First, DataTable Second)
        {
            // Stays false when either table is null, so a missing table or a failed read is
            // reported as "no difference".
            bool isDif = false;

            try
            {
                if (First != null && Second != null)
                {
                    // Collects the rows of First that have no exact match in Second. Any row
                    // collected here means the tables differ.
                    DataTable table = new DataTable("Difference");
                    using (DataSet ds = new DataSet())
                    {
                        // Copies are compared because a DataTable can belong to only one DataSet.
                        // Copy keeps each row's RowState, which the loop below relies on.
                        ds.Tables.AddRange(new DataTable[] { First.Copy(), Second.Copy() });

                        // Every column is used as a relation key and columns are paired by
                        // position. The two tables must therefore have the same column count and
                        // compatible types, otherwise the relation throws and the catch reports a
                        // difference.
                        DataColumn[] parentcolumns = new DataColumn[ds.Tables[0].Columns.Count];
                        for (int i = 0; i < parentcolumns.Length; i++)
                            parentcolumns[i] = ds.Tables[0].Columns[i];

                        DataColumn[] childcolumns = new DataColumn[ds.Tables[1].Columns.Count];
                        for (int i = 0; i < childcolumns.Length; i++)
                            childcolumns[i] = ds.Tables[1].Columns[i];

                        // A table with 33 or more columns is never compared. It always counts as
                        // different, so its caller always writes it.
                        if (parentcolumns.Length < 33)
                        {

                            // The relation is built without constraints; it is used only to find
                            // the matching rows in Second.
                            DataRelation r = new DataRelation(string.Empty, parentcolumns, childcolumns, false);
                            ds.Relations.Add(r);
                            for (int i = 0; i < First.Columns.Count; i++)
                            {
                                table.Columns.Add(First.Columns[i].ColumnName, First.Columns[i].DataType);
                            }
                            table.BeginLoadData();
                            bool boChanged = false;
                            // The first Deleted or Modified row in First ends the loop with a
                            // difference. Any other row that has no child row in Second, meaning
                            // no row with equal values in every column, is copied into table.
                            foreach (DataRow parentrow in ds.Tables[0].Rows)
                            {
                                if (parentrow.RowState == DataRowState.Deleted || parentrow.RowState == DataRowState.Modified)
                                {
                                    isDif = true;
                                    boChanged = true;
                                    break;
                                }
                                else
                                {
                                    // Example: First holds three unchanged rows, and Second,
                                    // reread from disk, holds only two of them. One parent row
                                    // then has no children, table ends with one row, and the
                                    // result is true.
                                    DataRow[] childrows = parentrow.GetChildRows(r);
                                    if (childrows == null || childrows.Length == 0)
                                        table.LoadDataRow(parentrow.ItemArray, true);
                                }
                            }
                            // EndLoadData runs only when the loop was not cut short by a changed
                            // row.
                            if (!boChanged)
                            {
                                table.EndLoadData();
                                if (table.Rows.Count > 0)
                                {
                                    isDif = true;
                                }
                            }
                        }
                        else
                        {
                            isDif = true;
                        }
                    }
                    // The working table is disposed here; the DataSet holding the copies is
                    // disposed by its using block.
                    table.Dispose();
                }
            }
            catch (Exception expn)
            {
                // Any exception counts as a difference, so the callers go ahead and write.
                isDif = true;
                LoggerIF.CErrorLog.writeError("[CCmdManager- Difference]" + expn.ToString());
                
            }
            return isDif;
        }
        #endregion
        #region Get Table values
        /// <summary>
        /// get data table values.
        /// </summary>
        /// <param name="strTableNo"></param>
        /// <param name="strTable"></param>
        /// <param name="strFields1"></param>
        /// <param name="strFields2"></param>
        /// <param name="strWhere1"></param>
        /// <param name="strWhere2"></param>
        /// <param name="strLimit"></param>
        /// <returns></returns>
        public static DataTable GetDataTableValues(CEnum.DBTBL_INTEGER strTableNo, string strTable, string strFields1, string strFields2, string strWhere1, string strWhere2, int strLimit)
        {
            // Builds a parameterised SELECT for one table and fills it from the app or the user
            // connection. It returns a detached copy, or null on error.
            LoggerIF.CDebugLog.writeInfo("[CCmdManager- GetDataTableValues]: Get Database Table :" + strTableNo);
            string strqry = "";
            DataTable dtUser = new DataTable();
            DataTable dtUserCopy = null;
            List<System.Data.SQLite.SQLiteParameter> lstParameters = new List<System.Data.SQLite.SQLiteParameter>();
            try
            {
                // strFields1 alone selects that field list, and both fields are joined with a
                // comma. When strFields1 is null the full select from QuerySelection is used and
                // any strFields2 is ignored.
                if (strFields1 != null && strFields2 == null)
                {
                    strqry = @"SELECT " + strFields1 + @" FROM " + strTable;
                }
                else if (strFields1 != null && strFields2 != null)
                {
                    strqry = @"SELECT " + strFields1 + "," + strFields2 + @" FROM " + strTable;
                }
                else
                {
                    strqry = CCmdManager.QuerySelection(strTableNo) + strTable;
                }
                {
                    // These tables always return only rows with Status 'N'. When the caller passes
                    // strWhere2 without strWhere1, no WHERE clause is added for them.
                    if (strTable.Equals(CEnum.DBTBL_NAME.TBL_CONTACT) || strTable.Equals("cadb_functionlist") ||
                        strTable.Equals("cadb_history") || strTable.Equals("cadb_SpeedDial") || strTable.Equals("cadb_AbsentMsgIconLink"))
                    {
                        if (strWhere1 == null && strWhere2 == null)
                        {
                            // Example with no caller filters: "<select> cadb_history WHERE Status
                            // = 'N' ". The later history clauses then append AND and ORDER BY to
                            // this text.
                            strqry = strqry + @" WHERE Status = 'N' ";
                        }
                        else if (strWhere1 != null && strWhere2 == null)
                        {
                            strqry = strqry + " WHERE " + strWhere1 + " AND Status = 'N' ";
                        }
                        else if (strWhere1 != null && strWhere2 != null)
                        {
                            strqry = strqry + " WHERE " + strWhere1 + " AND " + strWhere2 + " AND Status = 'N' ";
                        }
                    }
                    else
                    {
                        // Other tables get a WHERE only from the caller's conditions, and
                        // strWhere2 is ignored when strWhere1 is null.
                        if (strWhere1 != null && strWhere2 == null)
                        {
                            strqry = strqry + " WHERE " + strWhere1 + "";
                        }
                        else if (strWhere1 != null && strWhere2 != null)
                        {
                            strqry = strqry + " WHERE " + strWhere1 + " AND " + strWhere2 + "";
                        }
                    }

                    // cadb_AbsentMsgIconLink is in the Status list above and always has a WHERE by
                    // now, so the extension filter is joined with AND. The extension is bound as a
                    // parameter, and a null CDataBuffer.strExt is bound as an empty string.
                    if(strTable.Equals("cadb_AbsentMsgIconLink"))
                    {
                        strqry = strqry + " AND ExtNo=@ExtNo";
                        lstParameters.Add(new System.Data.SQLite.SQLiteParameter("@ExtNo", CDataBuffer.strExt ?? string.Empty));
                    }
                    // cadb_AbsentMessageIcon is not in the Status list, so the extension filter
                    // starts the WHERE clause.
                    if (strTable.Equals("cadb_AbsentMessageIcon"))
                    {
                        strqry = strqry + " WHERE ExtNo=@ExtNo";
                        lstParameters.Add(new System.Data.SQLite.SQLiteParameter("@ExtNo", CDataBuffer.strExt ?? string.Empty));
                    }
                }
                if (strTable.Equals("cadb_history"))
                {
                    // cadb_history already carries a WHERE from the Status branch. The mode
                    // condition is chosen by CDataBuffer.CurrentCAMode: BASIC in basic mode,
                    // NONBASIC in every other mode.
                    if (CDataBuffer.CurrentCAMode == CEnum.CAMode.basic)
                    {
                        strqry += " AND " + CDB_SETTING.QUERY_CA_MODE.BASIC + "";
                    }
                    else
                    {
                        strqry += " AND " + CDB_SETTING.QUERY_CA_MODE.NONBASIC + "";
                    }
                }
                if (strTable.Equals("cadb_keymapping_v2info"))
                {
                    // Filters key-mapping info rows to the version string in
                    // clsKeyMappingData.m_Version, bound as a parameter.
                    strqry += " WHERE DBVersion = @DBVersion";
                    lstParameters.Add(new System.Data.SQLite.SQLiteParameter("@DBVersion", GlobalData.DataAccess.clsKeyMappingData.m_Version.ToString()));
                }
                if (strTable.Equals("cadb_usersettings"))
                {
                    // Filters user settings to the current extension; as above, a null extension
                    // is bound as an empty string.
                    strqry += " WHERE Ext = @Ext";
                    lstParameters.Add(new System.Data.SQLite.SQLiteParameter("@Ext", CDataBuffer.strExt ?? string.Empty));
                }

                // Ordering is appended only after every WHERE part, because ORDER BY must follow
                // the filters in SQL.
                if (strTable.Equals("cadb_history"))
                {
                    strqry += " ORDER BY End_Time DESC";
                }
                if (strTable.Equals("cadb_Contact_Group_List"))
                {
                    strqry += " ORDER BY Sequence ASC";
                }
                if (strTable.Equals("cadb_fwdexternalhistory") || strTable.Equals("cadb_fwdInternalhistory")
                    || strTable.Equals("cadb_directcall") || strTable.Equals("cadb_dialhistory")
                    || strTable.Equals("cadb_followme") || strTable.Equals("cadb_MyUsingPhone")
                    || strTable.Equals("cadb_ExtensionHistory"))
                {
                    strqry += " ORDER BY Date DESC";
                }
                if (strTable.Equals("cadb_AccountCodeHistory"))
                {
                    strqry += " ORDER BY Date DESC";
                }

                // -1 means no limit. LIMIT goes last because SQLite requires it after ORDER BY.
                if (strLimit != -1)
                {
                    strqry = strqry + " LIMIT " + strLimit;
                }

                // The two app-database tables read from APP_SQCONN when it is on. Every other
                // table, and these two when the app connection is off, read from USER_SQCONN.
                if ((strTableNo.Equals(CEnum.DBTBL_INTEGER.db_appInfo) || strTableNo.Equals(CEnum.DBTBL_INTEGER.db_extensionHistory))
                    && CWrapManager.IsConnectionOn(CDB_SETTING.APP_SQCONN))
                {
                    System.Data.SQLite.SQLiteDataAdapter invoice_objqSearchsq = new System.Data.SQLite.SQLiteDataAdapter(strqry, CDB_SETTING.APP_SQCONN);
                    // Only the parameters collected above are bound; the caller's where text is
                    // inserted into the query as given.
                    invoice_objqSearchsq.SelectCommand.Parameters.AddRange(lstParameters.ToArray());
                    invoice_objqSearchsq.Fill(dtUser);
                }
                else if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN))
                {
                    System.Data.SQLite.SQLiteDataAdapter invoice_objqSearchsq = new System.Data.SQLite.SQLiteDataAdapter(strqry, CDB_SETTING.USER_SQCONN);
                    invoice_objqSearchsq.SelectCommand.Parameters.AddRange(lstParameters.ToArray());
                    invoice_objqSearchsq.Fill(dtUser);
                }
                // A copy is returned and the filled table is disposed. If neither connection is
                // on, the copy is an empty table with no columns, not null.
                dtUserCopy = dtUser.Copy();
                dtUser.Dispose();
            }
            catch (Exception exception)
            {
                dtUser = null;
                // dtUserCopy is still null here, so the method returns null and the error is
                // raised through EventDatabaseError.
                EventDatabaseError(string.Format("[CCmdManager- GetDataTableValues] - Table {0} Exception :", strTable), exception);
            }
            return dtUserCopy;
        }

        #endregion
        #region create database
        /// <summary>
        /// select query based on data table
        /// </summary>
        /// <param name="strTableNo"></param>
        /// <returns></returns>
        private static string QuerySelection(CEnum.DBTBL_INTEGER strTableNo)
        {
            // Maps a table number to its select-all text, and the caller appends the table name.
            // An unlisted number returns an empty string, so the caller's query becomes just the
            // table name.
            string qry = string.Empty;
            switch (strTableNo)
            {
                case CEnum.DBTBL_INTEGER.db_functionlist:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_FUNCTIONLIST;
                    break;
                case CEnum.DBTBL_INTEGER.db_option:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_OPTION;
                    break;
                case CEnum.DBTBL_INTEGER.db_loginInfo:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_LOGIN;
                    break;
                case CEnum.DBTBL_INTEGER.db_history:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_HISTORY;
                    break;
                case CEnum.DBTBL_INTEGER.db_dialhistory:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_DIALHISTORY;
                    break;
                case CEnum.DBTBL_INTEGER.db_contactlist:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_CONTACT;
                    break;
                case CEnum.DBTBL_INTEGER.db_keymapping:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_KEYMAPPING;
                    break;
                case CEnum.DBTBL_INTEGER.db_dialmodification:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_DIALMODIFY;
                    break;
                case CEnum.DBTBL_INTEGER.db_gridviewsetting:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_GRIDSETTING;
                    break;
                case CEnum.DBTBL_INTEGER.db_appInfo:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_APPINFO;
                    break;
                case CEnum.DBTBL_INTEGER.db_direct:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_REDIRECT;
                    break;
                case CEnum.DBTBL_INTEGER.db_icdsp:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_ICDSUPERVISORS;
                    break;
                case CEnum.DBTBL_INTEGER.db_fwdinhistory:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_FWDINHISTORY;
                    break;
                case CEnum.DBTBL_INTEGER.db_fwdexhistory:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_FWDEXHISTORY;
                    break;
                case CEnum.DBTBL_INTEGER.db_trunkgroupmember:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_APITRUNKGROUPMEMBER;
                    break;
                case CEnum.DBTBL_INTEGER.db_extgrouplist:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_APIEXTGROUPLIST;
                    break;
                case CEnum.DBTBL_INTEGER.db_extgroupmember:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_APIEXTGROUPMEMBER;
                    break;
                case CEnum.DBTBL_INTEGER.db_icdgrouplist:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_APIINCOMINGGROUPLIST;
                    break;
                case CEnum.DBTBL_INTEGER.db_icdgroupmember:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_APIINCOMINGGROUPMEMBER;
                    break;
                case CEnum.DBTBL_INTEGER.db_vmgrouplist:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_APIVMGROUPLIST;
                    break;
                case CEnum.DBTBL_INTEGER.db_vmgroupmember:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_APIVMGROUPMEMBER;
                    break;
                case CEnum.DBTBL_INTEGER.db_broadcastgrouplist:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_APIBROADCASTLIST;
                    break;
                case CEnum.DBTBL_INTEGER.db_broadcastgroupmember:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_APIBROADCASTMEMBER;
                    break;
                case CEnum.DBTBL_INTEGER.db_speeddial:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_APISPEEDDIAL;
                    break;
                case CEnum.DBTBL_INTEGER.db_trunkgrouplist:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_APITRUNKGROUPLIST;
                    break;
                case CEnum.DBTBL_INTEGER.db_featurelist:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_APIFEATURELIST;
                    break;
                case CEnum.DBTBL_INTEGER.db_LDAP_Server_List:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_LDAP_SERVER_LIST;
                    break;
                case CEnum.DBTBL_INTEGER.db_LDAP_Name_List:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_LDAP_NAME_LIST;
                    break;
                case CEnum.DBTBL_INTEGER.db_Contact_Group_List:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_CONTACT_GROUP_LIST;

                    break;
                case CEnum.DBTBL_INTEGER.db_CommonContact:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_COMMONCONTACT;
                    break;
                case CEnum.DBTBL_INTEGER.db_ServerGroupList:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_SEVERGROUPLIST;
                    break;
                case CEnum.DBTBL_INTEGER.db_ServerInfo:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_SERVERINFO;
                    break;
                case CEnum.DBTBL_INTEGER.db_ServerVMList:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_SERVERVMLIST;
                    break;
                case CEnum.DBTBL_INTEGER.db_message:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_MESSAGE;
                    break;
                case CEnum.DBTBL_INTEGER.db_functionKey:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_FUNCTIONKEY;
                    break;
                case CEnum.DBTBL_INTEGER.db_absentMessageIcon:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_ABSENTMESSAGEICON;
                    break;
                case CEnum.DBTBL_INTEGER.db_absentMsgIconLink:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_ABSENTMSGICONLINK;
                    break;
                case CEnum.DBTBL_INTEGER.db_externalSensor:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_EXTERNALSENSOR;
                    break;
                case CEnum.DBTBL_INTEGER.db_PagingGroup:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_PAGINGGROUP;
                    break;
                // All eight tenant speed-dial numbers share the speed-dial select; the table name
                // the caller appends picks the actual table.
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant1:
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant2:
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant3:
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant4:
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant5:
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant6:
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant7:
                case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant8:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_APISPEEDDIAL;
                    break;
                case CEnum.DBTBL_INTEGER.db_DefTransFunctList:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_DEFTRANSFUNCTLIST;
                    break;
                case CEnum.DBTBL_INTEGER.db_extensionHistory:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_LOGINEXTENSIONHISTORY;
                    break;
                case CEnum.DBTBL_INTEGER.db_accountCodeHistory:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_ACCOUNTCODEHISTORY;
                    break;
                case CEnum.DBTBL_INTEGER.db_centralizedVM:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_CENTRALIZEDVM;
                    break;
                case CEnum.DBTBL_INTEGER.db_keymapping_v2:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_KEYMAPPING_V2;
                    break;
                case CEnum.DBTBL_INTEGER.db_keymapping_v2Info:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_KEYMAPPING_V2INFO;
                    break;
                case CEnum.DBTBL_INTEGER.db_conferencegroup:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_CONFGROUP;
                    break;
                case CEnum.DBTBL_INTEGER.db_conferencegroupmember:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_CONFGROUPMEMBER;
                    break;
                case CEnum.DBTBL_INTEGER.db_usersettings:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_USERSETTINGS;
                    break;
                case CEnum.DBTBL_INTEGER.db_NetworkServer:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_NETWORKSERVER;
                    break;
                case CEnum.DBTBL_INTEGER.db_myList:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_MYLIST;
                    break;
                case CEnum.DBTBL_INTEGER.db_myListContactGroup:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_MYLISTCONTACTGROUP;
                    break;
                case CEnum.DBTBL_INTEGER.db_myListTab:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_MYLISTTAB;
                    break;
                case CEnum.DBTBL_INTEGER.db_FollowMe:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_FOLLOWME;
                    break;
                case CEnum.DBTBL_INTEGER.db_MyUsingPhone:
                    qry = CDB_SETTING.QUERY_SELECTALL.STR_MYUSINGPHONE;
                    break;
            }
            // Returns the select text for the table number, or the empty string when no case
            // matched.
            return qry;
        }


        #endregion

    }
}
