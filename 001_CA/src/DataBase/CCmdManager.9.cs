/*
 * Reads and writes per-user data over the SQLite connection CDB_SETTING.USER_SQCONN: the user
 * settings row for the current extension, the v1 and v2 key-mapping tables, and conference groups
 * with their members. Most database methods first check CWrapManager.IsConnectionOn and skip their
 * work when it reports false. GetKeyMapping is the key-mapping entry point. It merges the flat
 * default lists KM_Value and KM_Value_V2 (Keyname, AssignedKey, KeyID triplets) into the in-memory
 * tables, persists them through UpdateTable, blanks clashing assigned keys in the database, and
 * then fills a DataTable. UpdateKeyMapping writes back changed entries. Conference groups are
 * scoped by ID and by the current extension CDataBuffer.strExt, and members are saved by deleting
 * and then re-inserting them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

using CA.Main;
using CA.DataStructure;

using CA.DataAccess;
using GlobalData.DataAccess;
using GlobalData.DataStructure;

namespace CA.DataBase
{
    partial class CCmdManager
    {
        /// <summary>
        /// Ensures the current extension has a settings row. It filters DTBL_USERSETTINGS by Ext.
        /// Only when nothing matches does it add a row with empty ExtPIN and DisaNo and call
        /// UpdateTable for cadb_usersettings. An existing row is left untouched and nothing is
        /// written.
        /// </summary>
        public static void  InitialUserSettings()
        {
            DataRow     dr = null;
            // Builds a DataTable.Select filter expression; for extension 201 the result is Ext =
            // '201'. The extension text is placed between the quotes as is.
            string      strFliter = "Ext = '";
            strFliter += CA.Main.CDataBuffer.strExt;
            strFliter += "'";

            // Select runs against the in-memory table, not the database, so the check depends on
            // DTBL_USERSETTINGS already being loaded.
            DataRow[]   drs = CDB_SETTING.CA_DTBL.DTBL_USERSETTINGS.Select(strFliter);

            if (drs.Length == 0)
            {
                // The new row carries only the extension plus empty PIN and DISA values; any other
                // columns keep their DataTable defaults.
                dr  = CDB_SETTING.CA_DTBL.DTBL_USERSETTINGS.NewRow();
                dr["Ext"]    = CA.Main.CDataBuffer.strExt;
                dr["ExtPIN"] = string.Empty;
                dr["DisaNo"] = string.Empty;
                CDB_SETTING.CA_DTBL.DTBL_USERSETTINGS.Rows.Add(dr);

               // Reached only after a row was added, so UpdateTable runs at most once per call.
               UpdateTable(CEnum.DBTBL_INTEGER.db_usersettings, "cadb_usersettings", CEnum.DB_INTEGER.DB_USER);
            }
        }

        /// <summary>
        /// Pass-through to the static CDB_SETTING.m_mode, so a value set here is seen by every
        /// other reader of that field.
        /// </summary>
        public static int   Mode
        {
            get
            {
                return CDB_SETTING.m_mode ;
            }

            set
            {
                CDB_SETTING.m_mode  =   value ; 
            }
        }

        /// <summary>
        /// Stores the value in the static field m_ExtensionNumber without checks. The queries in
        /// this file filter on CDataBuffer.strExt instead.
        /// </summary>
        public static string ExtensionNumber
        {
            get
            {
                return m_ExtensionNumber;
            }

            set
            {
                m_ExtensionNumber = value;
            }
        }
        #region KeyMapping
        /// <summary>
        /// Merges the default v2 key list KM_Value_V2 into DTBL_KEYMAPPING_V2. Every three strings
        /// form one entry (Keyname, AssignedKey, KeyID), so a 12-element array yields 4 entries. A
        /// key name already stored keeps its row, apart from the "Space, Alt" case; a missing one
        /// is appended with its default key. Any exception is logged and swallowed, so the caller
        /// continues with whatever was merged.
        /// </summary>
        private static void  InitialKeyMapping_v2()
        {
            try
            {
                int                 index   =   0;
                // Lookups go against a copy with Keyname as its primary key, so Rows.Find by name
                // works without changing the key of the shared table.
                DataTable           dtTmp = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.Copy();

                dtTmp.PrimaryKey = new DataColumn[] { dtTmp.Columns["Keyname"] };

                // Integer division drops a trailing partial triplet. index grows by three per pass
                // and stays equal to i * 3.
                for (int i = 0; i < CDB_SETTING.KM_Value_V2.Length / 3; i++)
                {
                    string keyName = CDB_SETTING.KM_Value_V2[index++];
                    string assignKey = CDB_SETTING.KM_Value_V2[index++];
                    string keyId = CDB_SETTING.KM_Value_V2[index++];
                    DataRow dr = dtTmp.Rows.Find(keyName);

                    if (dr != null)
                    {
                        // A stored row whose KeyID is exactly "Space, Alt" has its AssignedKey and
                        // KeyID blanked in the live table. That row is located with Rows.Find on
                        // its ID, which requires the live table to have a primary key.
                        if (dr["KeyID"].ToString().Equals("Space, Alt"))
                        {
                            DataRow drTmp =CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.Rows.Find(Convert.ToString(dr["ID"]));

                            if (drTmp != null)
                            {
                                drTmp["AssignedKey"] = "";
                                drTmp["KeyID"] = "";
                            }

                            drTmp       =   null;
                        }

                        dr.CancelEdit();
                    }
                    else
                    {
                        DataRow     drNew = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.NewRow();
                        // The new ID is the live row count plus one; with 20 existing rows the new
                        // entry gets 21. This gives the next free ID only while the existing IDs
                        // run 1..N.
                        drNew["ID"]             = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.Rows.Count + 1;
                        drNew["Keyname"]        = keyName;
                        drNew["AssignedKey"]    = assignKey;
                        drNew["KeyID"]             = keyId; 
                        CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.Rows.Add(drNew);
                    }
                }

                // Called once, after all entries are merged. The copy is then cleared and
                // disposed, since it served only for lookups.
                UpdateTable(CEnum.DBTBL_INTEGER.db_keymapping_v2, "cadb_keymapping_v2", CEnum.DB_INTEGER.DB_USER);
                dtTmp.Rows.Clear();
                dtTmp.Dispose();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCmdManager - UpgradeKeyMapping_v2]" + ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the cadb_keymapping_v2info rows for the current clsKeyMappingData.m_Version. It
        /// deletes that version's rows, then inserts one row per Keyname in KM_Value_V2 linking the
        /// matching cadb_keymapping_v2 ID to the version. It must run after the v2 rows are
        /// persisted, or the INSERT ... SELECT finds no matching Keyname. Nothing happens when the
        /// connection is off, and exceptions are not caught here.
        /// </summary>
        private static void  InitialKeyMapping_v2Info()
        {
            if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN))
            {
                using (SQLiteCommand        CMD = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                {
                    CMD.CommandType         = CommandType.Text;
                    CMD.CommandText         = "DELETE FROM cadb_keymapping_v2info " +
                                              "WHERE DBVersion = @Version";
                    // The version is compared as text, the same form used by the inserts below and
                    // by the v2 query in GetKeyMapping.
                    CMD.Parameters.AddWithValue("@Version", clsKeyMappingData.m_Version.ToString());
                    CMD.ExecuteNonQuery();

                    int     nIndex          =   0;
                    for (int i = 0; i < CDB_SETTING.KM_Value_V2.Length / 3; i++)
                    {
                        // The first column is computed inside the statement as the info table's
                        // current row count plus one; with 5 rows the next insert gets 6. A
                        // Keyname with no row in cadb_keymapping_v2 inserts nothing.
                        CMD.CommandText = "INSERT INTO cadb_keymapping_v2info " +
                                          "SELECT (SELECT COUNT(*) FROM cadb_keymapping_v2info) + 1, ID, @Version " +
                                          "FROM cadb_keymapping_v2 " +
                                          "WHERE Keyname = @Keyname";
                        // The command object is reused across passes, so its parameters are
                        // cleared and the version is added again each time.
                        CMD.Parameters.Clear();
                        CMD.Parameters.AddWithValue("@Version", clsKeyMappingData.m_Version.ToString());
                        // Only the Keyname of each triplet is needed. nIndex then skips
                        // AssignedKey and KeyID by adding 2, so it advances 3 per pass, like the
                        // loop in InitialKeyMapping_v2.
                        CMD.Parameters.AddWithValue("@Keyname", CDB_SETTING.KM_Value_V2[nIndex++]);
                        CMD.ExecuteNonQuery();

                        nIndex      +=  2;
                    }
                }
            }
        }

        /// <summary>
        /// Persists user edits from GlobalData.CData.KeyMappingData, v1 first and then v2. Each
        /// entry with IsChanged set updates its AssignedKey and KeyID by Keyname, with all three
        /// values trimmed. Returns true only if at least one UPDATE ran and no exception followed.
        /// Returns false when nothing changed, when the connection is off, or on any error.
        /// </summary>
        public static bool   UpdateKeyMapping()
        {
            bool                    bRet    =   false;

            try
            {
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN))
                {
                    using (SQLiteCommand CMD = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                    {
                        CMD.CommandType = CommandType.Text;

                        // Both lists come from the shared KeyMappingData. The same command object
                        // is reused for every UPDATE, with its parameters cleared each time.
                        clsKeyMappings  allKMV1     =   GlobalData.CData.KeyMappingData.GetKeyMappingV1();

                        foreach (clsKeyMapping m in allKMV1)
                        {
                            if (m.IsChanged == true)
                            {
                                CMD.CommandText = "UPDATE cadb_keymapping SET AssignedKey = @AssignedKey, KeyID = @KeyID WHERE Keyname = @Keyname";
                                CMD.Parameters.Clear();
                                CMD.Parameters.AddWithValue("@AssignedKey", m.AssignKey.Trim());
                                CMD.Parameters.AddWithValue("@KeyID", m.KeyID.Trim());
                                CMD.Parameters.AddWithValue("@Keyname", m.KeyName.Trim());
                                CMD.ExecuteNonQuery();

                                bRet    =   true;
                            }
                        }

                        clsKeyMappings  allKMV2 =   GlobalData.CData.KeyMappingData.GetKeyMappingV2();

                        foreach (clsKeyMapping m in allKMV2)
                        {
                            if (m.IsChanged == true)
                            {
                                CMD.CommandText = "UPDATE cadb_keymapping_v2 SET AssignedKey = @AssignedKey, KeyID = @KeyID WHERE Keyname = @Keyname";
                                CMD.Parameters.Clear();
                                CMD.Parameters.AddWithValue("@AssignedKey", m.AssignKey.Trim());
                                CMD.Parameters.AddWithValue("@KeyID", m.KeyID.Trim());
                                CMD.Parameters.AddWithValue("@Keyname", m.KeyName.Trim());
                                CMD.ExecuteNonQuery();

                                bRet    =   true;
                            }
                        }

                        // Reached only when both loops finish without an exception; an error skips
                        // ResetKeyMapping.
                        GlobalData.CData.KeyMappingData.ResetKeyMapping();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure reports false, even if some UPDATEs had already been executed before
                // the exception.
                bRet = false;
                LoggerIF.CErrorLog.writeError("[CCmdManager- UpdateKeyMapping] - " + ex.Message);
            }

            return bRet;
        }

        /// <summary>
        /// Returns key mappings as a DataTable. When bHasVersion is false it reads v1 from
        /// cadb_keymapping; when true it reads v2 rows joined to cadb_keymapping_v2info for the
        /// current version. Before reading, it merges in the defaults and blanks duplicate assigned
        /// keys in the database, so the returned table holds the cleaned data. Returns null when
        /// the connection is off. On an exception it logs and returns dtRet as it stands, which may
        /// be an unfilled table.
        /// </summary>
        public static DataTable GetKeyMapping(bool bHasVersion)
        {
            DataTable           dtRet   =   null;

            try
            {
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN) == true)
                {
                    string      sCmdText    =   string.Empty;

                    if (bHasVersion == false)
                    {
                        dtRet       =   new DataTable("cadb_keymapping");
                        sCmdText    =   "SELECT ID, Keyname, AssignedKey, KeyID FROM cadb_keymapping";

                        // When the in-memory row count differs from the number of default
                        // triplets, InitialKeyMapping seeds or upgrades the table. When the counts
                        // match, UpgradeKeyMapping still runs and rebuilds the rows from the
                        // defaults, keeping stored assignments.
                        if ((CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Rows.Count == CDB_SETTING.KM_Value.Length / 3) == false)
                        {
                            InitialKeyMapping();
                        }
                        else
                        {
                            UpgradeKeyMapping();
                        }

                        // Every v1 row is loaded into a clsKeyMappings so clashes can be checked.
                        // KeyID is not read into these objects.
                        clsKeyMappings      allKM   =   new clsKeyMappings();

                        using (SQLiteCommand CMD = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                        {
                            CMD.CommandType = CommandType.Text;
                            CMD.CommandText = sCmdText.Trim();

                            using (SQLiteDataReader m = CMD.ExecuteReader())
                            {
                                while (m.Read())
                                {
                                    clsKeyMapping   info    =   new clsKeyMapping();
                                    info.ID                 =   Convert.ToInt32(m["ID"]);
                                    info.KeyName            =   m["Keyname"].ToString();
                                    info.AssignKey          =   m["AssignedKey"].ToString();

                                    allKM.Add(info);
                                }

                                m.Close();
                            }
                        }

                        foreach (clsKeyMapping m in allKM)
                        {
                            // A mapping that IsAssignKeyExist reports as a clash has its
                            // AssignedKey and KeyID blanked in the database by ID. What counts as
                            // a clash is decided by IsAssignKeyExist.
                            if (allKM.IsAssignKeyExist(m, true) == true)
                            {
                                using (SQLiteCommand MCMD = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                                {
                                    MCMD.CommandType = CommandType.Text;
                                    // The ID is an integer from the database and is concatenated
                                    // into the statement; no parameter is used.
                                    MCMD.CommandText = "UPDATE cadb_keymapping SET AssignedKey = '', KeyID = '' WHERE ID = " + m.ID.ToString();

                                    MCMD.ExecuteNonQuery();
                                }

                                // m is the same object held in allKM, so later IsAssignKeyExist
                                // calls in this loop see the cleared key.
                                m.AssignKey         =   "";
                            }
                        }
                    }
                    else
                    {
                        // Order matters: the v2 rows are merged and persisted first, so the info
                        // rows can be built from their IDs.
                        InitialKeyMapping_v2();
                        InitialKeyMapping_v2Info();

                        dtRet       =   new DataTable("cadb_keymapping_v2");
                        // Only v2 rows registered for the current m_Version in the info table are
                        // returned.
                        sCmdText    =   "SELECT T1.ID, T1.Keyname, T1.AssignedKey, T1.KeyID FROM cadb_keymapping_v2 T1 " +
                                        "INNER JOIN cadb_keymapping_v2info T2 " +
                                        "ON T1.ID = T2.ID WHERE T2.DBVersion = @Version";

                        clsKeyMappings      allAssignedKMV2     =   new clsKeyMappings();
                        clsKeyMappings      allRejRecordKMV2    =   new clsKeyMappings();

                        using (SQLiteCommand CMD = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                        {
                            CMD.CommandType = CommandType.Text;
                            CMD.CommandText = sCmdText.Trim();
                            CMD.Parameters.AddWithValue("@Version", clsKeyMappingData.m_Version.ToString());

                            using (SQLiteDataReader m = CMD.ExecuteReader())
                            {
                                while (m.Read())
                                {
                                    clsKeyMapping   info    =   new clsKeyMapping();
                                    info.ID                 =   Convert.ToInt32(m["ID"]);
                                    info.KeyName            =   m["Keyname"].ToString();
                                    info.AssignKey          =   m["AssignedKey"].ToString();

                                    // First come, first kept. Rows are checked in read order
                                    // against those already kept; a row reported as a clash goes
                                    // to allRejRecordKMV2, and the rest go to allAssignedKMV2.
                                    if (allAssignedKMV2.IsAssignKeyExist(info, true) == true)
                                    {
                                        allRejRecordKMV2.Add(info);
                                    }
                                    else
                                        allAssignedKMV2.Add(info);
                                }
                            }
                        }

                        // Rejected rows are blanked in the database in a separate pass, after the
                        // reader's using block has ended.
                        foreach (clsKeyMapping m in allRejRecordKMV2)
                        {
                            using (SQLiteCommand MCMD = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                            {
                                MCMD.CommandType = CommandType.Text;
                                MCMD.CommandText = "UPDATE cadb_keymapping_v2 SET AssignedKey = '', KeyID = '' WHERE ID = " + m.ID.ToString();

                                MCMD.ExecuteNonQuery();
                            }
                        }

                        // Kept v2 rows are also checked against the v1 mappings, with the false
                        // flag. A clash blanks the v2 row both in the database and in memory, so
                        // the v1 assignment wins.
                        clsKeyMappings  allKMV1 =   GlobalData.CData.KeyMappingData.GetKeyMappingV1();

                        foreach (clsKeyMapping mco in allAssignedKMV2)
                        {
                            if (allKMV1.IsAssignKeyExist(mco, false) == true)
                            {
                                using (SQLiteCommand MCMD = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                                {
                                    MCMD.CommandType = CommandType.Text;
                                    MCMD.CommandText = "UPDATE cadb_keymapping_v2 SET AssignedKey = '', KeyID = '' WHERE ID = " + mco.ID.ToString();

                                    MCMD.ExecuteNonQuery();
                                }

                                mco.AssignKey   =   "";
                            }
                        }
                    }

                    // The returned table is filled with the same SQL text after all cleanup, so
                    // cleared keys come back empty. The adapter builds its own command, so
                    // @Version has to be added again for the v2 query.
                    using (SQLiteDataAdapter da = new SQLiteDataAdapter(sCmdText, CDB_SETTING.USER_SQCONN))
                    {
                        if (bHasVersion == true)
                            da.SelectCommand.Parameters.AddWithValue("@Version", clsKeyMappingData.m_Version.ToString());

                        da.Fill(dtRet);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCmdManager- GetKeyMapping] - " + ex.Message);
            }

            return dtRet;
        }

        /// <summary>
        /// Seeds cadb_keymapping from the KM_Value triplets when the in-memory table is empty,
        /// without setting ID, and then calls UpdateTable. If the table has rows but their count
        /// differs from the triplet count, it hands off to UpgradeKeyMapping. When the counts match
        /// it does nothing.
        /// </summary>
        private static void InitialKeyMapping()
        {
            int         index   =   0;
            DataRow     dr      =   null;

            if (CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Rows.Count == 0)
            {
                for(int i=0;i<CDB_SETTING.KM_Value.Length/3;i++)
                {
                    dr = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.NewRow();            
                    dr["Keyname"]     = CDB_SETTING.KM_Value[index++] ;
                    dr["AssignedKey"] = CDB_SETTING.KM_Value[index++];
                    dr["KeyID"]       = CDB_SETTING.KM_Value[index++];

                    // Each row is added in default-list order, three array slots per row.
                    CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Rows.Add(dr) ;          
                }

              // UpdateTable is called once, after all default rows are added.
              UpdateTable(CEnum.DBTBL_INTEGER.db_keymapping, "cadb_keymapping", CEnum.DB_INTEGER.DB_USER);
            }
            else if ((CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Rows.Count == CDB_SETTING.KM_Value.Length / 3) == false)
            {
                UpgradeKeyMapping() ;
            }
        }

        /// <summary>
        /// Rebuilds the v1 key mappings from the default list while keeping stored assignments. It
        /// snapshots the current table into a copy keyed by Keyname, calls ClearTable for
        /// cadb_keymapping, and then adds one row per default triplet. Exceptions are logged and
        /// swallowed, and UpdateTable is then not reached.
        /// </summary>
        private static void UpgradeKeyMapping()
        {
            try
            {
                int         index   =   0;
                // The snapshot is taken before ClearTable runs, so the lookups below read the
                // assignments as they were beforehand.
                DataTable   dtTmp   =   CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Copy();
                
                dtTmp.PrimaryKey = new DataColumn[] { dtTmp.Columns["Keyname"] };

                ClearTable(CEnum.DBTBL_INTEGER.db_keymapping, "cadb_keymapping", 0);
                
                for (int i = 0; i < CDB_SETTING.KM_Value.Length/3; i++)
                {
                    string keyName      =   CDB_SETTING.KM_Value[index++];
                    string assignKey    =   CDB_SETTING.KM_Value[index++];
                    string keyId        =   CDB_SETTING.KM_Value[index++];

                    DataRow     dr      =   dtTmp.Rows.Find(keyName);

                    // A key name found in the snapshot takes its stored AssignedKey and KeyID in
                    // place of the defaults. If the stored KeyID is exactly "Space,Alt", both
                    // become empty. A key name not in the snapshot keeps the default values from
                    // the triplet.
                    if (dr != null)
                    {
                        if (dr["KeyID"].ToString().Equals("Space,Alt"))
                        {
                                assignKey   = "";
                                keyId       = "";
                        }
                        else
                        {
                                assignKey   = dr["AssignedKey"].ToString();
                                keyId       = dr["KeyID"].ToString();
                        }

                        dr.CancelEdit();
                    }

                        DataRow     drNew   =   CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.NewRow();
                        // The ID is the live table's row count plus one at the moment each row is
                        // added.
                        drNew["ID"] = CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Rows.Count + 1;
                        drNew["Keyname"] = keyName;
                        drNew["AssignedKey"] = assignKey ;
                        drNew["KeyID"] = keyId;
                        CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Rows.Add(drNew);
                }

               UpdateTable(CEnum.DBTBL_INTEGER.db_keymapping, "cadb_keymapping", CEnum.DB_INTEGER.DB_USER);
               dtTmp.Rows.Clear();
                dtTmp.Dispose();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCmdManager - UpgradeKeyMapping]" + ex.Message);
            }
        }
        #endregion KeyMapping

        #region ConferenceGroup
        /// <summary>
        /// Fills infos with the current extension's conference groups and deletes any group with no
        /// member rows for that extension. A deletion sets isDirty, and the whole read then
        /// repeats, so on a normal return infos holds only groups that have members. Returns true
        /// once a read has completed, even if a later step throws. Returns false when the
        /// connection is off or the first read fails.
        /// </summary>
        public static bool  GetAllConferenceGroup(List<clsDBConferenceGroup> infos)
        {
            bool                ret     =   false;

            try
            {
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN) == true)
                {
                    bool                isDirty =   false;

                    do
                    {
                        // Each pass starts from an empty list, so a group deleted in the previous
                        // pass is not returned.
                        infos.Clear();

                        using (SQLiteCommand CMD = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                        {
                            CMD.CommandType = CommandType.Text;
                            CMD.CommandText = "SELECT ID, GroupName, PIN, AllowJoin FROM cadb_ConferenceGroup WHERE ExtNo = @Ext";
                            CMD.Parameters.AddWithValue("@Ext", CDataBuffer.strExt.Trim());

                            using (SQLiteDataReader m = CMD.ExecuteReader())
                            {
                                while (m.Read())
                                {
                                    clsDBConferenceGroup info   =   new clsDBConferenceGroup();
                                    info.ID                     =   Convert.ToInt32(m["ID"].ToString());
                                    info.Name                   =   m["GroupName"].ToString();
                                    info.PIN                    =   m["PIN"].ToString();
                                    // An empty AllowJoin value defaults to true; any other value
                                    // is parsed as text with Convert.ToBoolean.
                                    info.IsAllowJoin            =   string.IsNullOrEmpty(m["AllowJoin"].ToString()) ? true : Convert.ToBoolean(m["AllowJoin"].ToString());

                                    infos.Add(info);
                                }

                                m.Close();

                                ret = true;
                            }
                        }

                        // Reset before the membership check, so only deletions made in this pass
                        // cause another loop.
                        isDirty =   false;

                        using (SQLiteCommand CMD = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                        {
                            foreach (clsDBConferenceGroup m in infos)
                            {
                                CMD.CommandType = CommandType.Text;
                                // The query only tests whether any member row exists for the group
                                // under this extension.
                                CMD.CommandText = "SELECT GroupID FROM cadb_ConferenceGroupMember " +
                                                  "WHERE GroupID = " + m.ID.ToString() + " " +
                                                  "AND ExtNo = @Ext";
                                CMD.Parameters.Clear();
                                CMD.Parameters.AddWithValue("@Ext", CDataBuffer.strExt.Trim());

                                using (SQLiteDataReader lm = CMD.ExecuteReader())
                                {
                                    // A group without members is deleted by ID and extension while
                                    // the reader is still open. It stays in infos until the next
                                    // pass clears and re-reads the list.
                                    if (lm.HasRows == false)
                                    {
                                        isDirty = true;

                                        using (SQLiteCommand mCMD = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                                        {
                                            mCMD.CommandText = "DELETE FROM cadb_ConferenceGroup " +
                                                               "WHERE ID = " + m.ID.ToString() + " " +
                                                               "AND ExtNo = @Ext";
                                            mCMD.Parameters.AddWithValue("@Ext", CDataBuffer.strExt.Trim());
                                            mCMD.ExecuteNonQuery();
                                        }
                                    }

                                    lm.Close();
                                }
                            }
                        }
                    } while (isDirty == true);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCmdManager- GetAllConferenceGroup] - " + ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// Adds one clsConferenceUser to info.Members for each member row of the group under the
        /// current extension; existing members are not cleared first. Returns true when the read
        /// finishes, and false when the connection is off or an error is logged.
        /// </summary>
        public static bool  GetConferenceGroupMember(clsDBConferenceGroup info)
        {
            bool                ret     =   false;

            try
            {
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN) == true)
                {
                    using (SQLiteCommand CMD = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                    {
                        CMD.CommandText = "SELECT * FROM cadb_ConferenceGroupMember " +
                                          "WHERE GroupID = " + info.ID.ToString() + " AND ExtNo = @Ext";
                        CMD.CommandType = CommandType.Text;
                        CMD.Parameters.AddWithValue("@Ext", CDataBuffer.strExt.Trim());

                        using (SQLiteDataReader m = CMD.ExecuteReader())
                        {
                            while (m.Read())
                            {
                                clsConferenceUser cInfo     =   new clsConferenceUser();

                                cInfo.OfficePhone           =   m["OfficePhone"].ToString();
                                cInfo.MobilePhone           =   m["MobilePhone"].ToString();
                                cInfo.HomePhone             =   m["HomePhone"].ToString();
                                cInfo.ExternalPhone         =   m["ExternalPhone"].ToString();

                                // DisplayName is taken from ExternalPhoneName only when the
                                // external number is non-blank; otherwise it keeps its default.
                                if (cInfo.ExternalPhone.Trim().Length != 0)   cInfo.DisplayName = m["ExternalPhoneName"].ToString();

                                cInfo.SetSelectedExt(Convert.ToInt32(m["SelectedIndex"].ToString()));
                                cInfo.ExtensionFlag         =   (clsUser.EXTFLAG)Convert.ToInt32(m["ExtensionFlag"].ToString());
                                cInfo.ServerType            =   Convert.ToInt32(m["SERVERTYPE"].ToString());
                                // An empty CAContactType defaults to 1 and an empty ContactIndex
                                // to 0. SelectedIndex, ExtensionFlag and SERVERTYPE must hold
                                // integers, or the conversion throws and the method returns false,
                                // keeping the members added so far.
                                cInfo.CAContactType         =   (CEnum.CAContactType)Convert.ToInt32(string.IsNullOrEmpty(m["CAContactType"].ToString()) ? "1" : m["CAContactType"].ToString());
                                cInfo.ContactIndex          =   Convert.ToInt32(string.IsNullOrEmpty(m["ContactIndex"].ToString()) ? "0" : m["ContactIndex"].ToString());

                                cInfo.PBXAccessCode         =   string.IsNullOrEmpty(m["PBXCode"].ToString()) ? string.Empty : m["PBXCode"].ToString();
                                cInfo.ServerID              =   string.IsNullOrEmpty(m["ServerID"].ToString()) ? string.Empty : m["ServerID"].ToString();

                                int                 negAscId=   clsNetworkOperationData.m_singleton.GetNetworkAscId(cInfo.ServerID);

                                // For network-server members, the PBX access code is prefixed to
                                // each non-empty phone number; code "9" and office number "1234"
                                // give "91234". AddConferenceGroup and UpdateConferenceGroup strip
                                // the prefix again before saving.
                                if (cInfo.ServerType == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.networkServer)
                                {
                                    if (string.IsNullOrEmpty(cInfo.OfficePhone) == false)   cInfo.OfficePhone   = cInfo.PBXAccessCode + cInfo.OfficePhone;
                                    if (string.IsNullOrEmpty(cInfo.MobilePhone) == false)   cInfo.MobilePhone   = cInfo.PBXAccessCode + cInfo.MobilePhone;
                                    if (string.IsNullOrEmpty(cInfo.HomePhone) == false)     cInfo.HomePhone     = cInfo.PBXAccessCode + cInfo.HomePhone;
                                }

                                info.Members.Add(cInfo);
                            }

                            m.Close();

                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCmdManager- GetAllConferenceGroup] - " + ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// Inserts a new group and its members. The ID is the highest ID in cadb_ConferenceGroup
        /// across all extensions plus one (a highest of 7 gives 8), or 1 for an empty table, and it
        /// is written back to info.ID. Returns true even when the connection is off, because only
        /// an exception returns false.
        /// </summary>
        public static bool  AddConferenceGroup(clsDBConferenceGroup info)
        {
            try
            {
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN) == true)
                {
                    using (SQLiteCommand CMD = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                    {
                        CMD.CommandText = "SELECT ID FROM cadb_ConferenceGroup ORDER BY ID DESC LIMIT 1";

                        using (SQLiteDataReader m = CMD.ExecuteReader())
                        {
                            if (m.HasRows == false)
                            {
                                info.ID = 1;
                            }
                            else
                            {
                                // Only the first row is read; ORDER BY ID DESC LIMIT 1 makes it
                                // the current maximum.
                                while (m.Read())
                                {
                                    info.ID = Convert.ToInt32(m["ID"].ToString());
                                    info.ID++;

                                    break;
                                }
                            }

                            m.Close();
                        }

                        // AllowJoin is stored as 1 or 0 and concatenated into the SQL, while the
                        // text values go through parameters.
                        int     nAllowJoinFlag  =   (info.IsAllowJoin == true) ? 1 : 0;
                        CMD.CommandText = "INSERT INTO cadb_ConferenceGroup " +
                                          "(ID, ExtNo, GroupName, PIN, AllowJoin) VALUES (" + info.ID.ToString() + ", @Ext, @GroupName, @PIN, " + nAllowJoinFlag.ToString() +")";
                        CMD.Parameters.Clear();
                        CMD.Parameters.AddWithValue("@Ext", CDataBuffer.strExt);
                        CMD.Parameters.AddWithValue("@GroupName", info.Name);
                        CMD.Parameters.AddWithValue("@PIN", info.PIN);

                        CMD.ExecuteNonQuery();

                        // Deletes any member rows already stored under the new ID for this
                        // extension, so the stored members match info.Members exactly.
                        CMD.CommandText = "DELETE FROM cadb_ConferenceGroupMember " +
                                          "WHERE GroupID = " + info.ID.ToString() + " AND ExtNo = @Ext";
                        CMD.Parameters.Clear();
                        CMD.Parameters.AddWithValue("@Ext", CDataBuffer.strExt.Trim());
                        CMD.ExecuteNonQuery();

                        foreach (clsConferenceUser m in info.Members)
                        {
                            // Removes the access-code prefix added on read; "91234" with code "9"
                            // becomes "1234". An empty PBXAccessCode matches every number and
                            // leaves it unchanged. A null code or null number throws, and the
                            // method then returns false.
                            string              strOfficePhone  =   (m.OfficePhone.StartsWith(m.PBXAccessCode) == true) ? m.OfficePhone.Substring(m.PBXAccessCode.Length) : m.OfficePhone;
                            string              strMobilePhone  =   (m.MobilePhone.StartsWith(m.PBXAccessCode) == true) ? m.MobilePhone.Substring(m.PBXAccessCode.Length) : m.MobilePhone;
                            string              strHomePhone    =   (m.HomePhone.StartsWith(m.PBXAccessCode) == true) ? m.HomePhone.Substring(m.PBXAccessCode.Length) : m.HomePhone;
                            // The external name is saved only when an external number is present,
                            // matching how GetConferenceGroupMember reads it back.
                            string              strExtName      =   (m.ExternalPhone.Trim().Length != 0) ? m.DisplayName : string.Empty;
                            // Numeric fields are concatenated as numbers. ExtensionFlag and
                            // CAContactType are cast to int, which the integer casts in
                            // GetConferenceGroupMember reverse on read.
                            CMD.CommandText     =   "INSERT INTO cadb_ConferenceGroupMember " +
                                                    "(GroupID,ExtNo, OfficePhone,MobilePhone,HomePhone,ExternalPhone,ExternalPhoneName,SelectedIndex,ExtensionFlag,SERVERTYPE,CAContactType,ContactIndex,PBXCode,ServerID) " +
                                                    "VALUES (" + 
                                                    info.ID.ToString() + ", " +
                                                    "@Ext," +
                                                    "@OfficePhone," +
                                                    "@MobilePhone," +
                                                    "@HomePhone," +
                                                    "@ExternalPhone," + 
                                                    "@ExternalPhoneName," + 
                                                    m.SelectedIndex + "," +
                                                    (int)m.ExtensionFlag + "," +
                                                    m.ServerType + "," +
                                                    (int)m.CAContactType + "," +
                                                    m.ContactIndex + "," +
                                                    "@PBXCode," +
                                                    "@ServerID)";
                            CMD.Parameters.Clear();
                            CMD.Parameters.AddWithValue("@Ext", CDataBuffer.strExt.Trim());
                            CMD.Parameters.AddWithValue("@OfficePhone", strOfficePhone);
                            CMD.Parameters.AddWithValue("@MobilePhone", strMobilePhone);
                            CMD.Parameters.AddWithValue("@HomePhone", strHomePhone);
                            CMD.Parameters.AddWithValue("@ExternalPhone", m.ExternalPhone);
                            CMD.Parameters.AddWithValue("@ExternalPhoneName", strExtName);
                            CMD.Parameters.AddWithValue("@PBXCode", m.PBXAccessCode);
                            CMD.Parameters.AddWithValue("@ServerID", m.ServerID);
                            CMD.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCmdManager- AddConferenceGroup] - " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Overwrites the name, PIN and AllowJoin of the group matching info.ID and the current
        /// extension. It then replaces the members by deleting every member row and re-inserting
        /// info.Members, stripping access codes as AddConferenceGroup does. If no group row
        /// matches, the UPDATE changes nothing but the members are still written. Returns false
        /// only on an exception.
        /// </summary>
        public static bool  UpdateConferenceGroup(clsDBConferenceGroup info)
        {
            try
            {
                if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN) == true)
                {
                    using (SQLiteCommand CMD = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
                    {
                        int     nAllowJoinFlag  =   (info.IsAllowJoin == true) ? 1 : 0;
                        CMD.CommandText = "UPDATE cadb_ConferenceGroup " +
                                          "SET GroupName = @GroupName, PIN = @PIN, AllowJoin = " + nAllowJoinFlag.ToString() +
                                          " WHERE ID = " + info.ID.ToString() + " AND ExtNo = @Ext";
                        CMD.Parameters.AddWithValue("@GroupName", info.Name);
                        CMD.Parameters.AddWithValue("@PIN", info.PIN);
                        CMD.Parameters.AddWithValue("@Ext", CDataBuffer.strExt.Trim());
                        CMD.ExecuteNonQuery();

                        // Delete then insert: an exception partway through leaves only the members
                        // inserted before it.
                        CMD.CommandText = "DELETE FROM cadb_ConferenceGroupMember " +
                                          "WHERE GroupID = " + info.ID.ToString() + " AND ExtNo = @Ext";
                        CMD.Parameters.Clear();
                        CMD.Parameters.AddWithValue("@Ext", CDataBuffer.strExt.Trim());
                        CMD.ExecuteNonQuery();

                        foreach (clsConferenceUser m in info.Members)
                        {
                            string              strOfficePhone  =   (m.OfficePhone.StartsWith(m.PBXAccessCode) == true) ? m.OfficePhone.Substring(m.PBXAccessCode.Length) : m.OfficePhone;
                            string              strMobilePhone  =   (m.MobilePhone.StartsWith(m.PBXAccessCode) == true) ? m.MobilePhone.Substring(m.PBXAccessCode.Length) : m.MobilePhone;
                            string              strHomePhone    =   (m.HomePhone.StartsWith(m.PBXAccessCode) == true) ? m.HomePhone.Substring(m.PBXAccessCode.Length) : m.HomePhone;
                            string              strExtName      =   (m.ExternalPhone.Trim().Length != 0) ? m.DisplayName : string.Empty;

                            CMD.CommandText     =   "INSERT INTO cadb_ConferenceGroupMember " +
                                                    "(GroupID,ExtNo, OfficePhone,MobilePhone,HomePhone,ExternalPhone,ExternalPhoneName,SelectedIndex,ExtensionFlag,SERVERTYPE,CAContactType,ContactIndex,PBXCode,ServerID) " +
                                                    "VALUES (" +
                                                    info.ID.ToString() + ", " +
                                                    "@Ext," +
                                                    "@OfficePhone," +
                                                    "@MobilePhone," +
                                                    "@HomePhone," +
                                                    "@ExternalPhone," + 
                                                    "@ExternalPhoneName," +
                                                    m.SelectedIndex + "," +
                                                    (int)m.ExtensionFlag + "," +
                                                    m.ServerType + "," +
                                                    (int)m.CAContactType + "," +
                                                    m.ContactIndex + "," +
                                                    "@PBXCode," +
                                                    "@ServerID)";
                            CMD.Parameters.Clear();
                            CMD.Parameters.AddWithValue("@Ext", CDataBuffer.strExt.Trim());
                            CMD.Parameters.AddWithValue("@OfficePhone", strOfficePhone);
                            CMD.Parameters.AddWithValue("@MobilePhone", strMobilePhone);
                            CMD.Parameters.AddWithValue("@HomePhone", strHomePhone);
                            CMD.Parameters.AddWithValue("@ExternalPhone", m.ExternalPhone);
                            CMD.Parameters.AddWithValue("@ExternalPhoneName", strExtName);
                            CMD.Parameters.AddWithValue("@PBXCode", m.PBXAccessCode);
                            CMD.Parameters.AddWithValue("@ServerID", m.ServerID);

                            CMD.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCmdManager- UpdateConferenceGroup] - " + ex.Message);
                return false;
            }

            return true;
        }
        #endregion ConferenceGroup
    }
}
