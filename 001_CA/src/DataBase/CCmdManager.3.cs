/*
 * Upgrades an SQLite database file to the current schema while keeping its data. DeleteAllTables
 * copies each existing table into DS_TEMP, drops it and records its name in m_AllTablesName.
 * RecreateDatabase then rebuilds the file and reloads the schema into DS_COMMON through the setup
 * methods. UpGradeDataTable copies the saved rows into the new DS_COMMON tables column by column,
 * applies per-table fix-ups and writes each table back. All three share the static
 * m_AllTablesName, DS_TEMP and DS_COMMON, so they must run in that order; GetSystemMode separately
 * reads the stored user mode and login extension and sets the contact table name and record
 * limits.
 */
using LoggerIF;
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using CA.Main;
using static CA.Main.CEnum;


namespace CA.DataBase
{
    partial class CCmdManager
    {

        /// <summary>
        /// Update your user table if needed 
        /// </summary>
        /// <returns>true if the tables created sucessfully otherwise false</returns>
           private static bool UpGradeDataTable(DB_INTEGER strDatabaseNo, string m_path)
        {
            // Stays false unless every table is processed without an exception; any exception is
            // logged and reported as false.
            bool Success = false;


            try
            {
                // With boRecreate false, this backs up and drops the old tables into DS_TEMP and
                // fills m_AllTablesName before the schema is rebuilt; the loop below depends on
                // both.
                if (!RecreateDatabase(strDatabaseNo, m_path, false))
                {
                    return false;
                }


                // m_AllTablesName lists only the tables found in the old file, so tables that
                // exist only in the new schema get no copied rows.
                for (int i = 0; i < m_AllTablesName.Rows.Count; i++)
                {
                    string tableName = m_AllTablesName.Rows[i][0].ToString();
                    DataTable tableTemp = (DataTable)CDB_SETTING.DS_TEMP.Tables[tableName];
                    DataTable tableCommon = (DataTable)CDB_SETTING.DS_COMMON.Tables[tableName];


                    // A table missing from either set, such as one no longer in the new schema, is
                    // skipped entirely, including the fix-ups and the write-back below.
                    if (tableTemp != null && tableCommon != null)
                    {

                        for (int j = 0; j < tableTemp.Rows.Count; j++)
                        {
                            DataRow rows = tableCommon.NewRow();

                            // Only columns present in both tables are copied; new columns keep the
                            // defaults of the new row, and columns missing from the new schema are
                            // dropped.
                            for (int k = 0; k < tableTemp.Columns.Count; k++)
                            {
                                String columnName = tableTemp.Columns[k].ColumnName.ToString();

                                if (tableCommon.Columns.Contains(columnName))
                                {
                                   

                                    // Old files may store booleans as text: "1", or "true" in any
                                    // letter case, becomes true, and any other text, including "0"
                                    // or empty, becomes false. A non-string source is assigned as
                                    // it is.
                                    if (tableCommon.Columns[tableCommon.Columns.IndexOf(columnName)].DataType == typeof(bool))
                                    {
                                        if (tableTemp.Columns[k].DataType == typeof(String))
                                        {
                                            if (tableTemp.Rows[j][k].ToString() == "1" || String.Compare(tableTemp.Rows[j][k].ToString(), "TRUE", true) == 0)
                                            {
                                                rows[columnName] = true;
                                            }
                                            else
                                            {
                                                rows[columnName] = false;
                                            }
                                        }
                                        else
                                        {
                                            rows[columnName] = tableTemp.Rows[j][k];
                                        }
                                    }
                                    else
                                    {
                                        rows[columnName] = tableTemp.Rows[j][k];
                                    }

                                }

                            }
                            // Added rows are appended after any rows the setup step already loaded
                            // into tableCommon.
                            tableCommon.Rows.Add(rows);
                        }


                        // For files whose version string starts with "1.0", each FD_Mode and
                        // FN_Mode is rewritten from its text form through ToggleFunction.
                        if (tableName.Equals("cadb_functionlist"))
                        {
                            if (strDBVersionInfor.StartsWith("1.0"))
                            {
                                foreach (DataRow row in tableCommon.Rows)
                                {
                                    row["FD_Mode"] = ToggleFunction(row["FD_Mode"].ToString());
                                    row["FN_Mode"] = ToggleFunction(row["FN_Mode"].ToString());
                                }
                            }
                        }


                        // TBL_CONTACT is set by GetSystemMode, so only the contact table of the
                        // current mode gets this default: an empty or null group becomes group 1.
                        if (tableName.Equals(DBTBL_NAME.TBL_CONTACT))
                        {
                            if (tableCommon.Columns.Contains("Contact_Group"))
                            {
                                for (int j = 0; j < tableCommon.Rows.Count; j++)
                                {
                                    string strGroup = tableCommon.Rows[j]["Contact_Group"].ToString();

                                    if (string.IsNullOrEmpty(strGroup))
                                    {
                                        tableCommon.Rows[j]["Contact_Group"] = 1;
                                    }

                                }
                            }
                        }


                        // Empty extension numbers in these two tables are filled with the current
                        // extension from CDataBuffer.strExt.
                        if (tableName.Equals("cadb_AbsentMessageIcon") || tableName.Equals("cadb_AbsentMsgIconLink"))
                        {
                            if (tableCommon.Columns.Contains("ExtNo"))
                            {
                                for (int j = 0; j < tableCommon.Rows.Count; j++)
                                {
                                    string strExt = tableCommon.Rows[j]["ExtNo"].ToString();

                                    if (string.IsNullOrEmpty(strExt))
                                    {
                                        tableCommon.Rows[j]["ExtNo"] = CA.Main.CDataBuffer.strExt;
                                    }

                                }
                            }
                        }

                        // When the database number casts to 0, every table except cadb_appInfo
                        // goes to APIListUpdate, and cadb_appInfo falls to the else branch and
                        // goes to UpdateTable. For any other number, every table except
                        // cadb_speeddial goes to UpdateTable.
                        if ((int)strDatabaseNo == 0 && tableName!="cadb_appInfo" )
                        {                          
                            APIListUpdate(GetEnumNo(tableName), tableName);                                                                                
                        }
                        else if(tableName != "cadb_speeddial")
                        {
                            UpdateTable(GetEnumNo(tableName),tableName,strDatabaseNo);
                        }
                    }
                }


                // Clearing DS_TEMP lets a later DeleteAllTables add tables with the same names
                // again without a duplicate-name error; this step is skipped if an exception
                // occurs above.
                CDB_SETTING.DS_TEMP.Tables.Clear();
                CDB_SETTING.DS_TEMP.Dispose();
                Success = true;

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CCmdManager-UpGradeDataTable]" + ex.Message.ToString());
                Success = false;
            }

            return Success;
        }

            /// <summary>
            /// Returns true only for "0"; "1" and every other string, including empty, give false.
            /// </summary>
            private static bool ToggleFunction(String str)
            {
                bool Success = false;

                switch (str)
                {
                    case "0":
                        Success = true;
                        break;
                    case "1":
                        Success = false;
                        break;

                    default:
                        break;
                }

                return Success;
            }

            /// <summary>
            /// m_AllTablesName is cleared first and refilled with the table list of the chosen
            /// database, so for any other database number it ends up empty and nothing is dropped.
            /// </summary>
            private static void DeleteAllTables(DB_INTEGER strDatabaseNo)
            {
                // Each row of this query's result is read for a table name in column 0 below.
                string execStr = CDB_SETTING.STR_GETALLTABLES;
                SQLiteDataAdapter m_adapterForTable = null;


                m_AllTablesName.Clear();


                switch (strDatabaseNo)
                {
                    case DB_INTEGER.DB_APPINFO: //App
                        m_adapterForTable = new SQLiteDataAdapter(execStr, CDB_SETTING.APP_SQCONN);
                        m_adapterForTable.Fill(m_AllTablesName);

                        for (int i = 0; i < m_AllTablesName.Rows.Count; i++)
                        {
                            string strtablename = m_AllTablesName.Rows[i][0].ToString();
                            // Wraps the name in double quotes and doubles any embedded quote so it
                            // forms one SQLite identifier; for example, a"b becomes "a""b".
                            string quotedName = "\"" + strtablename.Replace("\"", "\"\"") + "\"";
                            string strCSV = "Select* from " + quotedName;
                            m_adapterForTable = new SQLiteDataAdapter(strCSV, CDB_SETTING.APP_SQCONN);
                            // The DataSet table takes the unquoted name, so UpGradeDataTable can
                            // find it by the same name held in m_AllTablesName.
                            CDB_SETTING.DS_TEMP.Tables.Add(strtablename);
                            m_adapterForTable.Fill(CDB_SETTING.DS_TEMP, strtablename);
                            // The table is dropped only after its rows are in DS_TEMP; if the fill
                            // throws, the table stays in the file.
                            string csvLv0 = "DROP TABLE " + quotedName;
                            SQLiteCommand strQry = new SQLiteCommand(csvLv0, CDB_SETTING.APP_SQCONN);
                            strQry.ExecuteNonQuery();
                        }
                        break;


                    case DB_INTEGER.DB_USER: //User

                        m_adapterForTable = new SQLiteDataAdapter(execStr, CDB_SETTING.USER_SQCONN);
                        m_adapterForTable.Fill(m_AllTablesName);

                        for (int i = 0; i < m_AllTablesName.Rows.Count; i++)
                        {
                            string strtablename = m_AllTablesName.Rows[i][0].ToString();
                            string quotedName = "\"" + strtablename.Replace("\"", "\"\"") + "\"";
                            string strCSV = "Select* from " + quotedName;
                            m_adapterForTable = new SQLiteDataAdapter(strCSV, CDB_SETTING.USER_SQCONN);
                            CDB_SETTING.DS_TEMP.Tables.Add(strtablename);
                            m_adapterForTable.Fill(CDB_SETTING.DS_TEMP, strtablename);
                            string csvLv0 = "DROP TABLE " + quotedName;
                            SQLiteCommand strQry = new SQLiteCommand(csvLv0, CDB_SETTING.USER_SQCONN);
                            strQry.ExecuteNonQuery();
                        }
                        break;


                    default:
                        break;
                }

            }

            /// <summary>
            /// boRecreate true deletes the file without saving its data; false backs tables up when
            /// a connection is open. The result comes from the setup step on the keep path, or is
            /// true after a plain delete-and-create.
            /// </summary>
            private static bool RecreateDatabase(DB_INTEGER strDatabaseNo, string m_path,bool boRecreate)
          {
               bool Success = false;

               try
               {
                    //delete old database if the file exist
                    FileInfo _file = new FileInfo(m_path);

                    // With no file on disk, nothing is backed up or deleted and only the reopen
                    // step below runs.
                    if (_file.Exists)
                    {
                        switch (strDatabaseNo)
                        {
                            case DB_INTEGER.DB_APPINFO: //App
                                // The backup path needs a live connection to read the tables;
                                // without one, the file is deleted and its data is lost. Success
                                // stays false here so the reopen step decides the result.
                                if (boRecreate==false && CWrapManager.IsConnectionOn(CDB_SETTING.APP_SQCONN)  )
                                {
                                    DeleteAllTables(CEnum.DB_INTEGER.DB_APPINFO);
                                    CloseConnection(CDB_SETTING.APP_SQCONN);
                                    // CreateUserTable is given m_AppDBpath rather than the m_path
                                    // argument, while OpenConn below uses m_path.
                                    CreateUserTable(m_AppDBpath, DB_INTEGER.DB_APPINFO);                           
                                }
                                else
                                {
                                    // m_AllTablesName is not refilled on this path and keeps any
                                    // names left from an earlier call.
                                    _file.Delete();
                                    CreateUserTable(m_AppDBpath, DB_INTEGER.DB_APPINFO);
                                    Success =true;
                                }

                                break;


                            case DB_INTEGER.DB_USER: //User

                                if (boRecreate == false && CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN))
                                {
                                    DeleteAllTables(DB_INTEGER.DB_USER);
                                    CloseConnection(CDB_SETTING.USER_SQCONN);
                                    CreateUserTable(m_UserDBPath, DB_INTEGER.DB_USER);
                                }
                                else
                                {
                                    _file.Delete();
                                    CreateUserTable(m_UserDBPath, DB_INTEGER.DB_USER);
                                    Success = true;
                                }                        

                                break;


                            default:

                                break;
                        }

                    }

     

                    //recreate the database
                    if (OpenConn(m_path, strDatabaseNo))
                    {
                        switch (strDatabaseNo)
                        {
                            case DB_INTEGER.DB_APPINFO: //App
                                // With boRecreate true neither setup runs. Here DS_COMMON is
                                // cleared completely so SetupDBApplication(true) reloads the new
                                // schema, and its result becomes the result of the whole call.
                                if (boRecreate == false && m_AllTablesName!=null)
                                {                                    
                                    CDB_SETTING.DS_COMMON.Tables.Clear();
                                    Success = SetupDBApplication(true);
                                }                               
                                break;


                            case DB_INTEGER.DB_USER: //User
                                // Only the tables listed from the old file are removed from
                                // DS_COMMON, so SetupDBUser(false) reloads them with the new
                                // schema; cadb_speeddial stays in memory as it is.
                                if (boRecreate == false && m_AllTablesName!=null)
                                {
                                for (int i = 0; i < m_AllTablesName.Rows.Count; i++)
                                {
                                    if (CDB_SETTING.DS_COMMON.Tables.Contains(m_AllTablesName.Rows[i][0].ToString()))
                                        {
                                            if (m_AllTablesName.Rows[i][0].ToString() != "cadb_speeddial")
                                            {
                                                CDB_SETTING.DS_COMMON.Tables.Remove(m_AllTablesName.Rows[i][0].ToString());
                                            }
                                            
                                        
                                    }
                                }                                
                                Success = SetupDBUser(false);                               
                                }
                                break;


                            default:
                                break;
                        }

                    }

               }
               catch (Exception ex)
               {
                    // Any exception, from deleting the file through the setup calls, is logged and
                    // makes the result false.
                    CErrorLog.writeError("[CCmdManager- Database]" + ex.Message.ToString());
                    Success = false;
               }

            return Success;
            }

            /// <summary>
            /// GetSystemMode
            /// </summary>
            private static void GetSystemMode()
        {
            // Nothing changes unless the first application-info row exists, has a UserMode and has
            // a non-empty L_Login_Ext.
            if (CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows.Count != 0)
            {
                if ((DataRow)CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows[0] != null)
                {
                    if (CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows[0]["UserMode"] != System.DBNull.Value
                            && CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows[0]["L_Login_Ext"].ToString().Equals("")== false)
                    {
                        
                        // The stored UserMode value is unboxed directly as int.
                        Mode = (int)CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows[0]["UserMode"];
                        ExtensionNumber = (String)CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows[0]["L_Login_Ext"].ToString();

                        // The branch follows CDataBuffer.CurrentCAMode, not the Mode value just
                        // read.
                        if (CDataBuffer.CurrentCAMode.Equals(CEnum.CAMode.basic))
                        {
                                DBTBL_NAME.TBL_CONTACT = "cadb_contactbasic";
                                // Index 6 of strSQLtable is kept in step with TBL_CONTACT, so
                                // queries built from that list use the same contact table.
                                strSQLtable[6] = "cadb_contactbasic";
                                CDB_SETTING.m_MaxLimit = 10;
                                CDB_SETTING.m_MaxLimitHistory = 10;
                                CDB_SETTING.m_Filter = CDB_SETTING.QUERY_CA_MODE.BASIC;
                        }
                        else
                        {
                                DBTBL_NAME.TBL_CONTACT = "cadb_contactNbasic";
                                strSQLtable[6] = "cadb_contactNbasic";

                                // PBX types not listed leave m_MaxLimit at its previous value; Pro
                                // and TenantEnabledPro share the limit of 6000.
                                switch (CDataBuffer.PBX_Type)
                                {
                                case ClientEngine.DataStructure.CDataStrucMain.PBXType._UCMBasic: CDB_SETTING.m_MaxLimit = 1000; break;
                                case ClientEngine.DataStructure.CDataStrucMain.PBXType._UCMEssential: CDB_SETTING.m_MaxLimit = 2000; break;
                                case ClientEngine.DataStructure.CDataStrucMain.PBXType._UCMPro:
                                case ClientEngine.DataStructure.CDataStrucMain.PBXType._UCMTenantEnabledPro: CDB_SETTING.m_MaxLimit = 6000; break;
                                }

                                // History is capped at 1000 in every non-basic case, compared with
                                // 10 in basic mode.
                                CDB_SETTING.m_MaxLimitHistory = 1000;
                                CDB_SETTING.m_Filter = CDB_SETTING.QUERY_CA_MODE.NONBASIC;
                        }

                    }
                }
            }

        }

    }

}
