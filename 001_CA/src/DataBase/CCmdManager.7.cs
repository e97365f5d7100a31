/*
 * Runs a command built from STR_CLEARCONTACTS against one stored table picked by the caller, then
 * reloads that table's in-memory copy so that rows added in memory get IDs after the reloaded
 * ones. ClearAPIList first checks that APP_SQCONN is on. For the chosen table it builds a select
 * text and a command text by appending the table name to a shared prefix, runs the command, and
 * resets the matching DS_COMMON table. It then fills the matching CA_DTBL table from the select
 * and sets up the ID column's auto-increment and primary key. Table kinds outside the handled
 * cases are left alone, and any exception goes to EventDatabaseError instead of to the caller.
 */
using System;
using System.Windows.Forms;
using CA.Main;
using System.Data;
using System.Data.SQLite;

namespace CA.DataBase
{
    /// <summary>
    /// Query Class 
    /// </summary>
    internal partial class CCmdManager
    {
        /// <summary>
        /// API 리스트를 모두 초기화 한다
        /// </summary>
        /// <param name="iTable">해당 테이블</param>
        public static void ClearAPIList(CEnum.DBTBL_INTEGER iTable)
        {
            // Every step of every case runs inside this try, so a SQLite error, a failed cast or a
            // missing table ends the call after EventDatabaseError reports it. Steps that already
            // finished are not undone: once the command has run, its effect on the database stays
            // even if the reload that follows fails, and the DataSet table may then be left reset
            // but not refilled.
            try
            {
                // selQuery and strQuery are rebuilt in each case by joining a fixed prefix and the
                // table name with nothing in between. A prefix must therefore end at a point where
                // a bare table name can follow, because no quoting, space or separator is added
                // here.
                string selQuery;
                string strQuery;
                // DA and cmd are created again in each case and used only once. A single case runs
                // per call, so no adapter or command carries over from one table to another.
                SQLiteDataAdapter DA;
                SQLiteCommand cmd;
                // Only APP_SQCONN is tested. When it is not on, the whole switch is skipped and
                // the method returns without touching the database or the DataSet, and no error is
                // reported, so the caller gets no signal that nothing happened.
                if (CWrapManager.IsConnectionOn(CDB_SETTING.APP_SQCONN))
                    switch (iTable)
                    {
                        //Trunk Group Member 정보
                        case CEnum.DBTBL_INTEGER.db_trunkgroupmember:
                            // Trunk group member case. The select text is taken from
                            // strAPISQLSelect at the TrunkGroupMember format index, cast to short
                            // for the array lookup, with cadb_TrunkMember appended as the table
                            // name.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.TrunkGroupMember]
                                + "cadb_TrunkMember";
                            // The command text uses the same STR_CLEARCONTACTS prefix as every
                            // other case. Only the appended table name decides which stored table
                            // the command acts on.
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_TrunkMember";
                            // The adapter only stores the select text and connection at this
                            // point. It queries the database later, in Fill, after the command
                            // below has run, so the reloaded rows reflect the table as it stands
                            // after that command.
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            // ExecuteNonQuery runs strQuery at once on APP_SQCONN, and its
                            // affected-row count is discarded. It must come before Fill, otherwise
                            // the reload would read the rows as they were before the command.
                            cmd.ExecuteNonQuery();
                            // Reset drops the rows, columns and constraints of the DS_COMMON table
                            // named cadb_TrunkMember, so no old schema or key survives into the
                            // reload. If DS_COMMON has no table by that name, the lookup yields
                            // null, this call throws, and the catch handles it.
                            CDB_SETTING.DS_COMMON.Tables["cadb_TrunkMember"].Reset();
                            // Fill loads the rows returned by selQuery into DTBL_TRUNKGROUPMEMBER.
                            // With the adapter's default settings, it adds columns such as ID from
                            // the result set when the table does not already have them.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER);
                            // Auto-increment is switched on only after the fill, so rows loaded
                            // from the database keep the IDs they were read with. Only rows added
                            // later in memory get generated IDs.
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Columns["ID"].AutoIncrement = true;
                            // The seed is first set to 1. An empty result keeps this value because
                            // the check below is skipped when no rows were loaded.
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                            // The key is assigned after Reset and Fill so that it binds to the ID
                            // column as it exists after the reload, not to a column Reset has
                            // already removed.
                            CDB_SETTING.DS_COMMON.Tables["cadb_TrunkMember"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_TrunkMember"].Columns["ID"] };
                            // The seed continues from the ID of the last row in fill order, which
                            // need not be the largest ID. For example, rows loaded with IDs 1, 2
                            // and 4 give a seed of 4 + 1 = 5. A null ID in that last row makes
                            // Convert.ToInt32 throw, and the catch handles it.
                            if (CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows[CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //Extension Group List 정보
                        case CEnum.DBTBL_INTEGER.db_extgrouplist:
                            // Extension group list case, with the same steps in the same order as
                            // the trunk member case, using the ExtensionGroupList format index and
                            // the cadb_ExtensionGroupList table.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.ExtensionGroupList]
                                + "cadb_ExtensionGroupList";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_ExtensionGroupList";
                            // Adapter and command share APP_SQCONN, so the select that runs in
                            // Fill sees the result of the command on that same connection.
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            // The command runs before the DataSet table is reset and refilled, so
                            // the refill shows the table after the command.
                            cmd.ExecuteNonQuery();
                            // The DS_COMMON lookup is by name. Renaming the stored table means
                            // changing this string, the select and command suffixes, and the key
                            // line below together.
                            CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupList"].Reset();
                            // The reloaded rows go into DTBL_EXTGROUPLIST. Auto-increment and the
                            // seed below are set on this table's ID column.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST);
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupList"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupList"].Columns["ID"] };
                            // With a single reloaded row whose ID is 12, the seed becomes 13. With
                            // no rows it stays at 1, from the line above.
                            if (CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //Extension Group Member 정보
                        case CEnum.DBTBL_INTEGER.db_extgroupmember:
                            // Extension group member case, using the ExtensionGroupMember format
                            // index and the cadb_ExtensionGroupMember table, with the same step
                            // order as the cases above.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.ExtensionGroupMember]
                                + "cadb_ExtensionGroupMember";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_ExtensionGroupMember";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            // The command must come first, for the same reason as in the other
                            // cases: Fill below reads the table only after it has run.
                            cmd.ExecuteNonQuery();
                            // Reset comes before Fill so that the DataSet table drops its old
                            // schema and rows before the new result is read in.
                            CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupMember"].Reset();
                            // Rows for this case land in DTBL_EXTGROUPMEMBER, and its ID column is
                            // the one configured next.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER);
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupMember"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupMember"].Columns["ID"] };
                            // If the last loaded row has ID 40, the next generated ID starts at
                            // 41. Earlier rows with higher IDs do not raise the seed, because only
                            // the last row is read.
                            if (CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows[CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //Incoming Group List 정보
                        case CEnum.DBTBL_INTEGER.db_icdgrouplist:
                            // Incoming group list case, using the IncomingGroupList format index
                            // and the cadb_IncomingGroupList table.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.IncomingGroupList]
                                + "cadb_IncomingGroupList";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_IncomingGroupList";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            // Runs the command on APP_SQCONN before the reload, as the other cases
                            // do.
                            cmd.ExecuteNonQuery();
                            CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupList"].Reset();
                            // The reload for this case fills DTBL_INCOMINGGROUPLIST, which also
                            // receives the auto-increment settings.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST);
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Columns["ID"].AutoIncrementSeed = 1;
                            // The primary key is assigned on the DS_COMMON table looked up by the
                            // same name used in the Reset above.
                            CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupList"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupList"].Columns["ID"] };
                            // Three reloaded rows ending with ID 3 give a seed of 4. An empty
                            // reload leaves the seed at 1.
                            if (CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //Incoming Group Member 정보
                        case CEnum.DBTBL_INTEGER.db_icdgroupmember:
                            // Incoming group member case, using the IncomingGroupMember format
                            // index and the cadb_IncomingGroupMember table.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.IncomingGroupMember]
                                + "cadb_IncomingGroupMember";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_IncomingGroupMember";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            // The command must finish before Fill so that the in-memory copy
                            // matches the database after this call.
                            cmd.ExecuteNonQuery();
                            CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupMember"].Reset();
                            // Fills DTBL_INCOMINGGROUPMEMBER from the select that was built with
                            // the IncomingGroupMember prefix.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER);
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupMember"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupMember"].Columns["ID"] };
                            // The last row's ID is converted with Convert.ToInt32. A value of 9
                            // gives a seed of 10, and a value outside the Int32 range throws into
                            // the catch.
                            if (CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Rows[CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //VM Group List 정보
                        case CEnum.DBTBL_INTEGER.db_vmgrouplist:
                            // VM group list case, using the VMGroupList format index and the
                            // cadb_VMGroupList table.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.VMGroupList]
                                + "cadb_VMGroupList";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_VMGroupList";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            // Executes the command text for cadb_VMGroupList before the DataSet
                            // copy is rebuilt.
                            cmd.ExecuteNonQuery();
                            CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupList"].Reset();
                            // The reload goes into DTBL_VMGROUPLIST. The next three lines then
                            // prepare its ID column for rows added in memory.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST);
                            CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupList"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupList"].Columns["ID"] };
                            // For a reload whose last row has ID 2, the seed becomes 3.
                            if (CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //VM Group Member 정보
                        case CEnum.DBTBL_INTEGER.db_vmgroupmember:
                            // VM group member case, using the VMGroupMember format index and the
                            // cadb_VMGroupMember table.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.VMGroupMember]
                                + "cadb_VMGroupMember";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_VMGroupMember";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            // Runs the command on APP_SQCONN first, so the fill below reads the
                            // table as it is after the command.
                            cmd.ExecuteNonQuery();
                            CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupMember"].Reset();
                            // Fills DTBL_VMGROUPMEMBER, whose ID column receives the
                            // auto-increment settings below.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER);
                            CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupMember"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupMember"].Columns["ID"] };
                            // If the last reloaded row has ID 100, rows added afterwards start at
                            // 101.
                            if (CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows[CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //Broadcast Group List 정보
                        case CEnum.DBTBL_INTEGER.db_broadcastgrouplist:
                            // Broadcast group list case. The select uses the BroadCastGroupList
                            // format index and the cadb_BroadCastGroupList table, while the rows
                            // go into DTBL_BROADCASTLIST, whose name does not follow the table
                            // name.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.BroadCastGroupList]
                                + "cadb_BroadCastGroupList";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_BroadCastGroupList";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            // Executes the command for cadb_BroadCastGroupList before resetting
                            // and refilling the in-memory table.
                            cmd.ExecuteNonQuery();
                            CDB_SETTING.DS_COMMON.Tables["cadb_BroadCastGroupList"].Reset();
                            // The target table here is DTBL_BROADCASTLIST, so its ID column is the
                            // one given auto-increment and seed below.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST);
                            CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_BroadCastGroupList"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_BroadCastGroupList"].Columns["ID"] };
                            // A last row with ID 6 gives a seed of 7. With no rows loaded, the
                            // seed stays 1.
                            if (CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //Broadcast Group Member 정보
                        case CEnum.DBTBL_INTEGER.db_broadcastgroupmember:
                            // Broadcast group member case. It uses the BroadCastGroupMemebr format
                            // index as spelled in the enum, and the cadb_BroadcastMember table.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.BroadCastGroupMemebr]
                                + "cadb_BroadcastMember";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_BroadcastMember";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            // The command runs before Reset and Fill, in the same order as the
                            // other cases.
                            cmd.ExecuteNonQuery();
                            CDB_SETTING.DS_COMMON.Tables["cadb_BroadcastMember"].Reset();
                            // Fills DTBL_BROADCASTMEMBER from the select built for
                            // cadb_BroadcastMember.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER);
                            CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_BroadcastMember"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_BroadcastMember"].Columns["ID"] };
                            // A last row with ID 20 gives a seed of 21.
                            if (CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Rows[CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //Speed Dial 정보
                        case CEnum.DBTBL_INTEGER.db_speeddial:
                            // Speed dial case, using the SpeedDial format index and the
                            // cadb_SpeedDial table. The tenant cases further down reuse this same
                            // select format with other table names.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.SpeedDial]
                                + "cadb_SpeedDial";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_SpeedDial";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            cmd.ExecuteNonQuery();
                            cmd.ExecuteNonQuery();
                            // Resets the DS_COMMON table cadb_SpeedDial so the fill below starts
                            // from an empty schema.
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial"].Reset();
                            // Fills DTBL_SPEEDDIAL, and the following lines set up its ID column.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial"].Columns["ID"] };
                            // A last row with ID 15 gives a seed of 16. An empty reload keeps 1.
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //TRUNK GROUP 정보
                        case CEnum.DBTBL_INTEGER.db_trunkgrouplist:
                            // Trunk group list case, using the TrunkGroupList format index and the
                            // cadb_TrunkList table. The rows go into DTBL_TRUNKGROUPLIST.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.TrunkGroupList]
                                + "cadb_TrunkList";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_TrunkList";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            // Runs the command for cadb_TrunkList before the DataSet copy is
                            // rebuilt.
                            cmd.ExecuteNonQuery();
                            CDB_SETTING.DS_COMMON.Tables["cadb_TrunkList"].Reset();
                            // Fills DTBL_TRUNKGROUPLIST from the select built for cadb_TrunkList.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST);
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_TrunkList"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_TrunkList"].Columns["ID"] };
                            // A last row with ID 8 gives a seed of 9.
                            if (CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //FeatureList 정보
                        case CEnum.DBTBL_INTEGER.db_featurelist:
                            // Feature list case, using the FeatureList format index and the
                            // cadb_FeatureList table.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.FeatureList]
                                + "cadb_FeatureList";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_FeatureList";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            // Executes the command for cadb_FeatureList first, so the reload
                            // matches the database afterwards.
                            cmd.ExecuteNonQuery();
                            CDB_SETTING.DS_COMMON.Tables["cadb_FeatureList"].Reset();
                            // Fills DTBL_FEATURELIST, whose ID column is then configured.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_FEATURELIST);
                            CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_FeatureList"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_FeatureList"].Columns["ID"] };
                            // A last row with ID 31 gives a seed of 32.
                            if (CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows[CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //Message 정보
                        case CEnum.DBTBL_INTEGER.db_message:
                            // Message case. Unlike the other handled cases, it indexes
                            // strSQLSelect by the DBTBL_INTEGER value instead of strAPISQLSelect
                            // by a DBTBL_FORMAT value.
                            selQuery = CDB_SETTING.strSQLSelect[(short)CEnum.DBTBL_INTEGER.db_message]
                                + "cadb_message";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_message";
                            // This case reads and writes through USER_SQCONN rather than
                            // APP_SQCONN, while the check at the top of the method tests
                            // APP_SQCONN only.
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.USER_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.USER_SQCONN);
                            // The command runs on USER_SQCONN, the same connection the adapter
                            // above uses, so Fill sees its result.
                            cmd.ExecuteNonQuery();
                            CDB_SETTING.DS_COMMON.Tables["cadb_message"].Reset();
                            // Fills DTBL_MESSAGE from the message select.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_MESSAGE);
                            CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_message"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_message"].Columns["ID"] };
                            // A last row with ID 50 gives a seed of 51. An empty reload keeps 1.
                            if (CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows[CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //Speed Dial Tenant1 정보
                        case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant1:
                            // Tenant 1 speed dial case. It uses the SpeedDial select format with
                            // cadb_SpeedDial_Tenant1 appended, so the tenant tables are read with
                            // the same column selection as cadb_SpeedDial.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.SpeedDial]
                                + "cadb_SpeedDial_Tenant1";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_SpeedDial_Tenant1";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            cmd.ExecuteNonQuery();
                            cmd.ExecuteNonQuery();
                            // Resets the DS_COMMON table for tenant 1 before the reload.
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant1"].Reset();
                            // Rows for tenant 1 go into DTBL_SPEEDDIAL_TENANT1, and each tenant
                            // has its own target table and seed.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant1"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant1"].Columns["ID"] };
                            // The seed for tenant 1 depends only on its own last row, so a last ID
                            // of 4 here gives 5 no matter what the other tenant tables hold.
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //Speed Dial Tenant2 정보
                        case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant2:
                            // Tenant 2 speed dial case, with the SpeedDial format and the
                            // cadb_SpeedDial_Tenant2 table.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.SpeedDial]
                                + "cadb_SpeedDial_Tenant2";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_SpeedDial_Tenant2";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            cmd.ExecuteNonQuery();
                            cmd.ExecuteNonQuery();
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant2"].Reset();
                            // Fills DTBL_SPEEDDIAL_TENANT2 for tenant 2.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant2"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant2"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //Speed Dial Tenant3 정보
                        case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant3:
                            // Tenant 3 speed dial case, with the SpeedDial format and the
                            // cadb_SpeedDial_Tenant3 table.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.SpeedDial]
                                + "cadb_SpeedDial_Tenant3";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_SpeedDial_Tenant3";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            cmd.ExecuteNonQuery();
                            cmd.ExecuteNonQuery();
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant3"].Reset();
                            // Fills DTBL_SPEEDDIAL_TENANT3 for tenant 3.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant3"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant3"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //Speed Dial Tenant4 정보
                        case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant4:
                            // Tenant 4 speed dial case, with the SpeedDial format and the
                            // cadb_SpeedDial_Tenant4 table.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.SpeedDial]
                                + "cadb_SpeedDial_Tenant4";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_SpeedDial_Tenant4";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            cmd.ExecuteNonQuery();
                            cmd.ExecuteNonQuery();
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant4"].Reset();
                            // Fills DTBL_SPEEDDIAL_TENANT4 for tenant 4.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant4"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant4"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //Speed Dial Tenant5 정보
                        case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant5:
                            // Tenant 5 speed dial case, with the SpeedDial format and the
                            // cadb_SpeedDial_Tenant5 table.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.SpeedDial]
                                + "cadb_SpeedDial_Tenant5";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_SpeedDial_Tenant5";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            cmd.ExecuteNonQuery();
                            cmd.ExecuteNonQuery();
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant5"].Reset();
                            // Fills DTBL_SPEEDDIAL_TENANT5 for tenant 5.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant5"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant5"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //Speed Dial Tenant6 정보
                        case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant6:
                            // Tenant 6 speed dial case, with the SpeedDial format and the
                            // cadb_SpeedDial_Tenant6 table.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.SpeedDial]
                                + "cadb_SpeedDial_Tenant6";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_SpeedDial_Tenant6";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            cmd.ExecuteNonQuery();
                            cmd.ExecuteNonQuery();
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant6"].Reset();
                            // Fills DTBL_SPEEDDIAL_TENANT6 for tenant 6.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant6"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant6"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //Speed Dial Tenant7 정보
                        case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant7:
                            // Tenant 7 speed dial case, with the SpeedDial format and the
                            // cadb_SpeedDial_Tenant7 table.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.SpeedDial]
                                + "cadb_SpeedDial_Tenant7";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_SpeedDial_Tenant7";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            cmd.ExecuteNonQuery();
                            cmd.ExecuteNonQuery();
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant7"].Reset();
                            // Fills DTBL_SPEEDDIAL_TENANT7 for tenant 7.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant7"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant7"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //Speed Dial Tenant8 정보
                        case CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant8:
                            // Tenant 8 speed dial case, with the SpeedDial format and the
                            // cadb_SpeedDial_Tenant8 table.
                            selQuery = CDB_SETTING.strAPISQLSelect[(short)CEnum.DBTBL_FORMAT.SpeedDial]
                                + "cadb_SpeedDial_Tenant8";
                            strQuery = CDB_SETTING.QUERY_USER.STR_CLEARCONTACTS
                                + "cadb_SpeedDial_Tenant8";
                            DA = new SQLiteDataAdapter(selQuery, CDB_SETTING.APP_SQCONN);
                            cmd = new SQLiteCommand(strQuery, CDB_SETTING.APP_SQCONN);
                            cmd.ExecuteNonQuery();
                            cmd.ExecuteNonQuery();
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant8"].Reset();
                            // Fills DTBL_SPEEDDIAL_TENANT8 for tenant 8.
                            DA.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant8"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant8"].Columns["ID"] };
                            // A last row with ID 1 gives a seed of 2 for tenant 8.
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Columns["ID"].AutoIncrementSeed
                                    = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows[CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows.Count - 1]["ID"]) + 1;
                            break;

                        //UPDATE하지 않고 return
                        case CEnum.DBTBL_INTEGER.db_dialhistory:  //Dial History 정보
                        case CEnum.DBTBL_INTEGER.db_contactlist:   //Contact List 정보
                        case CEnum.DBTBL_INTEGER.db_keymapping:  //Key Mapping 정보
                        case CEnum.DBTBL_INTEGER.db_dialmodification:
                        case CEnum.DBTBL_INTEGER.db_gridviewsetting:
                        case CEnum.DBTBL_INTEGER.db_appInfo:
                        case CEnum.DBTBL_INTEGER.db_direct:
                        case CEnum.DBTBL_INTEGER.db_icdsp:
                        case CEnum.DBTBL_INTEGER.db_fwdinhistory:
                        case CEnum.DBTBL_INTEGER.db_fwdexhistory:
                        case CEnum.DBTBL_INTEGER.db_functionKey:
                        case CEnum.DBTBL_INTEGER.db_absentMessageIcon:
                        case CEnum.DBTBL_INTEGER.db_absentMsgIconLink:
                        case CEnum.DBTBL_INTEGER.db_PagingGroup:
                        case CEnum.DBTBL_INTEGER.db_externalSensor:
                            // Each table kind grouped here reaches a bare break, leaving the
                            // database and the DataSet unchanged. The switch has no default, so
                            // any value without a case also does nothing.
                            break;
                    }
            }
            catch (Exception ie)
            {
                // The tag names this method in the report. The exception is not rethrown, so a
                // caller cannot tell from the call alone whether the command or the reload failed.
                EventDatabaseError("[CCmdManager- ClearAPIList]", ie);
            }
        }
    }
}
