/*
 * Loads a fixed list of twenty-four application tables from the SQLite connection
 * CDB_SETTING.APP_SQCONN into the shared DataSet CDB_SETTING.DS_COMMON. It also keeps a reference
 * to each loaded DataTable in a matching CDB_SETTING.CA_DTBL field so other code can reach it
 * directly. For each table name, the select prefix at the same index in
 * CDB_SETTING.strAPISQLSelect is joined to the name and run through an SQLiteDataAdapter, and the
 * result gets an auto-incrementing primary key on its ID column. Every table after the first also
 * has its ID seed moved past the ID of its last loaded row, so rows added in memory get new IDs.
 * If any step throws, the error is logged, UpGradeDataTable is called for the application-info
 * database, and InitialAppInfo runs when that call reports success.
 */
using System;
using System.Data;
using CA.Main;
using CA.DataBase;
using System.Windows.Forms;

namespace CA.DataBase
{
    internal partial class CCmdManager
    {
        #region Setup Database
        /// <summary>
        /// Loads the tables in order and returns true when the loop finishes; if anything throws,
        /// the return value comes from the recovery call in the catch block instead. It is static
        /// and keeps no state of its own, so all its results land in the static CDB_SETTING
        /// members.
        /// </summary>
        private static bool SetupDBApplication(bool strflag)
        {
            // Every case sets this true once its table is configured, and the catch block replaces
            // it, so the starting false is never what a completed call returns.
            bool retflag = false;
            // The one index is shared by the name array, the select prefix array and the switch,
            // which is what ties those three lists together by position.
            int i;

            // Order matters: index i picks the name here, the select prefix in
            // CDB_SETTING.strAPISQLSelect[i] and the switch case that stores the table, so
            // inserting or moving a name needs the same change in all three places. Index 0 is the
            // application-info table, 1 to 14 the group, speed-dial, trunk, feature, sensor and
            // paging tables, 15 to 22 the eight tenant speed-dial tables, and 23 the extension
            // history table.
            string[] strDS = {
                                "cadb_appInfo",
                                "cadb_TrunkMember",
                                "cadb_ExtensionGroupList",
                                "cadb_ExtensionGroupMember",
                                "cadb_IncomingGroupList",
                                "cadb_IncomingGroupMember",
                                "cadb_VMGroupList",
                                "cadb_VMGroupMember",
                                "cadb_BroadCastGroupList",
                                "cadb_BroadcastMember",
                                "cadb_SpeedDial",
                                "cadb_TrunkList",
                                "cadb_FeatureList",
                                "cadb_ExternalSensor",
                                "cadb_PagingGroup",

                                "cadb_SpeedDial_Tenant1",
                                "cadb_SpeedDial_Tenant2",
                                "cadb_SpeedDial_Tenant3",
                                "cadb_SpeedDial_Tenant4",
                                "cadb_SpeedDial_Tenant5",
                                "cadb_SpeedDial_Tenant6",
                                "cadb_SpeedDial_Tenant7",
                                "cadb_SpeedDial_Tenant8",

                                "cadb_ExtensionHistory",
                             };

            // The first query through the last seed all run under one try, so a failure at any
            // table stops the loop; tables already added to DS_COMMON stay there and the later
            // ones are not loaded.
            try
            {

                // Runs once per name, 24 times; strAPISQLSelect must hold at least as many
                // entries, or indexing it throws and the catch block runs.
                for (i = 0; i < strDS.Length; i++)
                {
                    // No separator is placed between the prefix and the table name, so the prefix
                    // at index i must end where a table name can follow directly. A new adapter is
                    // built on every pass, and each one uses the shared APP_SQCONN connection.
                    var adp = new System.Data.SQLite.SQLiteDataAdapter(CDB_SETTING.strAPISQLSelect[i] + strDS[i], CDB_SETTING.APP_SQCONN);

                    // Every index from 0 to 23 has a case and there is no default, so a name added
                    // to strDS without a case would create an adapter but load nothing into
                    // DS_COMMON.
                    switch (i)
                    {
                        // Index 0 differs from all the others: its seed is fixed at 1 and is never
                        // derived from the loaded rows.
                        case 0: // cadb_AppInfo
                            // DataTableCollection.Add throws a DuplicateNameException if DS_COMMON
                            // already holds a table with this name. The method therefore expects a
                            // DataSet without these tables, and a second call on the same DataSet
                            // fails here and goes to the catch block.
                            CDB_SETTING.CA_DTBL.DTBL_APPINFO = CDB_SETTING.DS_COMMON.Tables.Add("cadb_appInfo");
                            // Fill builds the columns from the query's result schema and then
                            // loads the rows, so the ID column exists only after this call. A
                            // result without an ID column makes Columns["ID"] null on the next
                            // line, and the NullReferenceException ends in the catch block.
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_APPINFO);
                            // Rows added later without an ID get one generated from the seed. For
                            // this table the seed stays at 1 instead of being moved past the
                            // loaded rows.
                            CDB_SETTING.CA_DTBL.DTBL_APPINFO.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_APPINFO.Columns["ID"].AutoIncrementSeed = 1;
                            // Setting the primary key checks the loaded rows, so duplicate or null
                            // ID values throw here and send control to the catch block. Once set,
                            // it also lets callers use Rows.Find by ID.
                            CDB_SETTING.DS_COMMON.Tables["cadb_appInfo"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_appInfo"].Columns["ID"] };
                            retflag = true;
                            break;
                        // Index 1 is the pattern the remaining cases repeat: add, fill, set up the
                        // ID column, set the key, then move the seed past the last loaded row. The
                        // result is kept in DTBL_TRUNKGROUPMEMBER.
                        case 1: // cadb_TrunkMember
                            // The reference returned by Add is the same object that is later
                            // looked up by name for the primary key, so the field and
                            // DS_COMMON.Tables["cadb_TrunkMember"] are one table.
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER);
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Columns["ID"].AutoIncrement = true;
                            // Seed 1 applies to an empty table; it is raised below when rows were
                            // loaded.
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                            // This name string must match strDS[1], because a lookup of a name
                            // that is not in the DataSet returns null and the Columns access then
                            // throws.
                            CDB_SETTING.DS_COMMON.Tables["cadb_TrunkMember"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_TrunkMember"].Columns["ID"] };
                            // An empty table keeps seed 1. Otherwise the seed becomes the last
                            // row's ID plus one; the last row in fill order is used, so this
                            // equals the largest ID plus one only when the select returns rows in
                            // ascending ID order. Example: rows with IDs 1, 2 and 7 arriving in
                            // that order give seed 8.
                            if (CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows.Count != 0)
                            {
                                // Convert.ToInt32 throws on a DBNull or non-numeric ID, which also
                                // ends the loop in the catch block.
                                CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPMEMBER.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Same sequence as index 1, stored in DTBL_EXTGROUPLIST. Each case reads
                        // its own DataTable field, so a copied case needs the field renamed in
                        // every one of its lines.
                        case 2: // cadb_ExtensionGroupList
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST);
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupList"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupList"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows.Count != 0)
                            {
                                // Example: if the last loaded row has ID 12, the seed becomes 13
                                // and the first group added at runtime receives ID 13.
                                CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Stored in DTBL_EXTGROUPMEMBER. The primary key is ID alone, so member
                        // rows are told apart only by ID and not by any pair of other columns.
                        case 3: // cadb_ExtensionGroupMember
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER);
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupMember"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionGroupMember"].Columns["ID"] };
                            // Zero rows leaves the seed at the 1 set just above, so the first row
                            // added gets ID 1.
                            if (CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Stored in DTBL_INCOMINGGROUPLIST with the same ID handling as the
                        // earlier tables.
                        case 4: // cadb_IncomingGroupList
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST);
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupList"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupList"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows.Count != 0)
                            {
                                // Rows.Count - 1 is the last row index: with 3 rows it reads
                                // Rows[2], and the seed becomes that row's ID plus one.
                                CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPLIST.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Stored in DTBL_INCOMINGGROUPMEMBER.
                        case 5: // cadb_IncomingGroupMember
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER);
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupMember"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_IncomingGroupMember"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Rows.Count != 0)
                            {
                                // The +1 is done in Int32 arithmetic, which is unchecked by
                                // default, so a last ID of 2147483647 would wrap to -2147483648
                                // rather than throw.
                                CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_INCOMINGGROUPMEMBER.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Stored in DTBL_VMGROUPLIST.
                        case 6: // cadb_VMGroupList
                            CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST);
                            CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupList"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupList"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_VMGROUPLIST.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Stored in DTBL_VMGROUPMEMBER.
                        case 7: // cadb_VMGroupMember
                            CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER);
                            CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupMember"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_VMGroupMember"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Stored in DTBL_BROADCASTLIST. The key lookup below uses "BroadCast" with
                        // a capital C, matching strDS[8], while the member table at index 9 is
                        // spelled differently.
                        case 8: // cadb_BroadCastGroupList
                            CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST);
                            CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_BroadCastGroupList"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_BroadCastGroupList"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_BROADCASTLIST.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Stored in DTBL_BROADCASTMEMBER. Its name uses a lowercase c, and the
                        // lookup below uses the same spelling as strDS[9].
                        case 9: // cadb_BroadcastMember
                            CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER);
                            CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_BroadcastMember"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_BroadcastMember"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_BROADCASTMEMBER.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Stored in DTBL_SPEEDDIAL. This table has no tenant suffix and is loaded
                        // separately from the eight tenant tables at indices 15 to 22.
                        case 10: // cadb_SpeedDial
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Stored in DTBL_TRUNKGROUPLIST, although its member table at index 1 was
                        // loaded earlier. Nothing here links the two tables, so the load order
                        // does not change their contents.
                        case 11: // cadb_TrunkList
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST);
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_TrunkList"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_TrunkList"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_TRUNKGROUPLIST.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Stored in DTBL_FEATURELIST.
                        case 12: // cadb_FeatureList
                            CDB_SETTING.CA_DTBL.DTBL_FEATURELIST = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_FEATURELIST);
                            CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_FeatureList"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_FeatureList"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Stored in DTBL_EXTERNALSENSORLIST.
                        case 13: // cadb_ExternalSensor
                            CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST);
                            CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_ExternalSensor"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_ExternalSensor"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_EXTERNALSENSORLIST.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Stored in DTBL_PAGINGGROUP; this is the last table before the tenant
                        // block.
                        case 14: // cadb_PagingGroup
                            CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP);
                            CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_PagingGroup"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_PagingGroup"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;

                        // Indices 15 to 22 load one speed-dial table per tenant number 1 to 8,
                        // each into the DTBL_SPEEDDIAL_TENANT field with the same number. Tenant n
                        // sits at index 14 + n.
                        case 15: // cadb_SpeedDial_Tenant1
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1 = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant1"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant1"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows.Count != 0)
                            {
                                // Example: a tenant 1 table loaded with IDs 1 to 20 in order gives
                                // seed 21.
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Tenant 2 at index 16, stored in DTBL_SPEEDDIAL_TENANT2.
                        case 16: // cadb_SpeedDial_Tenant2
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2 = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant2"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant2"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Tenant 3 at index 17 (14 + 3), stored in DTBL_SPEEDDIAL_TENANT3.
                        case 17: // cadb_SpeedDial_Tenant3
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3 = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant3"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant3"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Tenant 4 at index 18, stored in DTBL_SPEEDDIAL_TENANT4.
                        case 18: // cadb_SpeedDial_Tenant4
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4 = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant4"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant4"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Tenant 5 at index 19, stored in DTBL_SPEEDDIAL_TENANT5.
                        case 19: // cadb_SpeedDial_Tenant5
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5 = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant5"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant5"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Tenant 6 at index 20, stored in DTBL_SPEEDDIAL_TENANT6.
                        case 20: // cadb_SpeedDial_Tenant6
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6 = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant6"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant6"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Tenant 7 at index 21, stored in DTBL_SPEEDDIAL_TENANT7.
                        case 21: // cadb_SpeedDial_Tenant7
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7 = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant7"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant7"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;
                        // Tenant 8 at index 22 closes the tenant block. A ninth tenant would need
                        // a new name, a select prefix at index 23 and a case, which shifts the
                        // extension history entry to index 24.
                        case 22: // cadb_SpeedDial_Tenant8
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8 = CDB_SETTING.DS_COMMON.Tables.Add(strDS[i]);
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8);
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant8"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_SpeedDial_Tenant8"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Rows.Count - 1]["ID"]) + 1;
                            }
                            retflag = true;
                            break;

                        // Index 23, the last entry, is loaded into DTBL_EXTENSIONLOGIN.
                        case 23: // cadb_ExtensionHistory.
                            // This case uses the literal name rather than strDS[i]. The two must
                            // stay equal, because the primary-key line looks up the table by this
                            // same name.
                            CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN = CDB_SETTING.DS_COMMON.Tables.Add("cadb_ExtensionHistory");
                            adp.Fill(CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN);
                            CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionHistory"].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables["cadb_ExtensionHistory"].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Rows.Count != 0)
                            {
                                // Seeding uses the same last-row rule as the other tables.
                                CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Columns["ID"].AutoIncrementSeed =
                                    Convert.ToInt32(
                                        CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Rows[
                                            CDB_SETTING.CA_DTBL.DTBL_EXTENSIONLOGIN.Rows.Count - 1]["ID"]) + 1;
                            }
                            // After this case the loop ends with retflag true.
                            retflag = true;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The log entry holds the class and method tag followed by the exception message
                // only, without the stack trace.
                LoggerIF.CErrorLog.writeError("[CCmdManager-SetupDBApplication]" + ex.Message.ToString());
                // From here on the return value comes only from UpGradeDataTable, called with the
                // DB_APPINFO selector and m_AppDBpath, whichever table caused the exception.
                retflag = UpGradeDataTable(CEnum.DB_INTEGER.DB_APPINFO, m_AppDBpath);
                // InitialAppInfo runs only when that call returns true; when it returns false, the
                // method returns false without calling it.
                if (retflag == true)
                {
                    InitialAppInfo();
                }
            }
            // True when all 24 tables loaded without an exception, otherwise UpGradeDataTable's
            // result.
            return retflag;
        }
        #endregion
    }
}
