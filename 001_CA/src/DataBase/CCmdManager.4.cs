using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Imaging;
using System.Security.Permissions;

#region NameSpace
using LoggerIF;
using ClientEngine.DataStructure;
using System.Data.SQLite;
using System.Data.Common;
using System.Windows.Forms;
using CA.Main;
using static CA.Main.CEnum;
using GlobalData.DataAccess;

using System.Xml.XPath;
using System.Linq;
#endregion

namespace CA.DataBase
{
    partial class CCmdManager
    {
        #region SetupDBUser method

        // === Create DBUser if DB file doesn't exist
        // =============================================================================
        // |Function|
        //
        //   Setup user database.
        //   This function is called when the user database is needed.
        //   In which cases, the user database is considered new to the user.
        //   If loading fails, the user database is upgraded and the default tables are created.
        //
        // |Parameters|
        //
        //   bIsCheck - fill default data into tables that are empty
        //
        // |Return|
        //
        //   TRUE if the tables were loaded, or the database was upgraded successfully
        //
        // =============================================================================
        private static bool SetupDBUser(bool bIsCheck)
        {
            // The method returns true only if every table loads without an exception, or if
            // loading fails and the upgrade succeeds.
            bool bResult = false;


            int i = 0;

            try
            {
                GetSystemMode();
                // The position of each name in this array is its table index. The switch below
                // matches on i against DBTBL_INTEGER values, and CDB_SETTING.strSQLSelect is read
                // with the same i. Inserting, removing or reordering an entry shifts every later
                // table onto the wrong case and the wrong SELECT prefix, so all three must change
                // together. The field is reassigned on every call.
                strSQLtable =new String[]{ "cadb_functionlist", //0
                                                    "cadb_option", //1
                                                    "cadb_login", //2
                                                    "cadb_history", //3
                                                    "cadb_SpeedDial", //4
                                                    "cadb_dialhistory", //5
                                                    DBTBL_NAME.TBL_CONTACT, //6
                                                    "cadb_keymapping", //7
                                                    "cadb_dialmodification", //8
                                                    "cadb_gridviewsetting", //9
                                                    "cadb_directcall", //10
                                                    "cadb_supervisor", //11
                                                    "cadb_fwdInternalhistory", //12
                                                    "cadb_fwdexternalhistory", //13
                                                    "cadb_LDAP_Server_List", //14
                                                    "cadb_LDAP_Name_List", //15
                                                    "cadb_Contact_Group_List", //16
                                                    "cadb_message", //17
                                                    "cadb_functionKey", //18
                                                    "cadb_AbsentMessageIcon", //19
                                                    "cadb_AbsentMsgIconLink", //20
                                                    "cadb_DefTransFunctList", //21
                                                    "cadb_AccountCodeHistory", //22
                                                    "cadb_CentralizedVM", //23
                                                    "cadb_keymapping_v2", //24
                                                    "cadb_keymapping_v2info", //25
                                                    "cadb_ConferenceGroup", //26
                                                    "cadb_ConferenceGroupMember", //27
                                                    "cadb_usersettings", //28
                                                    "cadb_myListContact", //29
                                                    "cadb_MyListTab", //30
                                                    "cadb_NetworkConnection" ,//31
                                                    "cadb_MYListContactGroup", //32
                                                    "cadb_followme", //33
                                                    "cadb_MyUsingPhone" //34
                                                  };
                for (i = 0; i <= strSQLtable.Length - 1; i++)
                {
                    string SQLSelect;
                    // The SELECT prefix comes from CDB_SETTING.strSQLSelect at the same index as
                    // the table name. That array must have at least as many entries as
                    // strSQLtable, or the index throws, and the catch below then runs the database
                    // upgrade.
                    SQLSelect = CDB_SETTING.strSQLSelect[i] + strSQLtable[i];

                    // Only key-mapping info rows whose DBVersion equals the current
                    // clsKeyMappingData.m_Version are loaded. Rows stored for other versions stay
                    // out of memory.
                    if (strSQLtable[i] == "cadb_keymapping_v2info")
                        SQLSelect = SQLSelect + " WHERE DBVersion = '" + clsKeyMappingData.m_Version.ToString() + "'";

                    if (strSQLtable[i] == "cadb_MyListTab")
                    {
                        // Only the first MYLISTTABLIMIT tabs by Sequence reach memory. Any rows
                        // beyond the cap stay in the file but are not loaded. This is also why the
                        // seed for this table is computed differently further down.
                        SQLSelect = SQLSelect + " ORDER BY Sequence ASC LIMIT " + GlobalData.CData.MYLISTTABLIMIT;
                    }                    SQLiteDataAdapter DataAdapter = new SQLiteDataAdapter(SQLSelect, CDB_SETTING.USER_SQCONN);

                    switch (i)
                    {
                        case (int)DBTBL_INTEGER.db_functionlist:
                            // The DataTable is added to DS_COMMON only on the first call. A later
                            // call reuses the table that is already there and fills into it. On
                            // that call the key set below is already present, so rows with
                            // matching IDs are refreshed instead of appended.
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST);
                            // AutoIncrement is switched on after Fill, so the IDs read from the
                            // file are kept as loaded. The seed of 1 applies only when the table
                            // turns out to be empty.
                            CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Columns["ID"].AutoIncrementSeed = 1;
                            // New function rows default STATUS to the char 'N', UM_Mode to false
                            // and UM_Number to 0.
                            CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Columns["STATUS"].DefaultValue = 'N';
                            CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Columns["UM_Mode"].DefaultValue = false;
                            CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Columns["UM_Number"].DefaultValue = 0;
                            // Setting the key throws if the loaded rows hold duplicate or null
                            // IDs, which sends control to the upgrade in the catch. Once set, the
                            // key enforces unique IDs for all later additions and lets rows be
                            // found by ID.
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Rows.Count != 0)
                            {
                                // The next ID is the last loaded row's ID plus one. For example,
                                // rows with IDs 1, 2 and 7, in that order, give a seed of 8. This
                                // depends on the last row holding the highest ID; a smaller ID at
                                // the end would make new rows collide with the primary key. The
                                // (int) unbox needs the cell to hold an Int32; any other numeric
                                // type throws InvalidCastException.
                                CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Rows.Count - 1]["ID"] + 1;
                            }
                            else if (bIsCheck)
                            {
                                // DataBase file doesn't exist, then create new one
                                InitialFunctionList();
                            }
                            break;
                        case (int)DBTBL_INTEGER.db_option:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_OPTION = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_OPTION);
                            CDB_SETTING.CA_DTBL.DTBL_OPTION.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_OPTION.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            // Default options are written only when the table is empty and
                            // defaults were requested. Both operands of & are always evaluated.
                            if (bIsCheck & CDB_SETTING.CA_DTBL.DTBL_OPTION.Rows.Count == 0)
                            {
                                InitialOption(false);
                            }
                            break;
                        case (int)DBTBL_INTEGER.db_loginInfo:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_LOGIN = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_LOGIN);
                            CDB_SETTING.CA_DTBL.DTBL_LOGIN.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_LOGIN.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            // Login defaults follow the same rule: written only for an empty table
                            // with bIsCheck set.
                            if (bIsCheck & CDB_SETTING.CA_DTBL.DTBL_LOGIN.Rows.Count == 0)
                            {
                                InitialLoginInfo();
                            }
                            break;
                        case (int)DBTBL_INTEGER.db_history:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_HISTORY = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_HISTORY);
                            CDB_SETTING.CA_DTBL.DTBL_HISTORY.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_HISTORY.Columns["ID"].AutoIncrementSeed = 1;
                            // New history rows start with Basic and NBasic at 0 and STATUS at 'N',
                            // instead of DBNull.
                            CDB_SETTING.CA_DTBL.DTBL_HISTORY.Columns["Basic"].DefaultValue = 0;
                            CDB_SETTING.CA_DTBL.DTBL_HISTORY.Columns["NBasic"].DefaultValue = 0;
                            CDB_SETTING.CA_DTBL.DTBL_HISTORY.Columns["STATUS"].DefaultValue = 'N';
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_HISTORY.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_HISTORY.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_HISTORY.Rows[CDB_SETTING.CA_DTBL.DTBL_HISTORY.Rows.Count - 1]["ID"] + 1;
                            break;
                        case (int)DBTBL_INTEGER.db_speeddial:
                            // No DataTable is created or filled for this index, so nothing for it
                            // is held in DS_COMMON.
                            break;
                        case (int)DBTBL_INTEGER.db_dialhistory:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY);
                            CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Rows[CDB_SETTING.CA_DTBL.DTBL_DIALHISTORY.Rows.Count - 1]["ID"] + 1;
                            break;
                        case (int)DBTBL_INTEGER.db_contactlist:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_CONTACT = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            // Fill alone does not give the exact SQLite column types. The same
                            // SELECT is therefore run again through a data reader, and its schema
                            // table is kept in dtblContactSchema for code that needs the declared
                            // types.
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_CONTACT);
                            //Simulate the DataAdapter.FillSchema.
                            //Retrieve the exact column type from database by executing SQLiteDataReader and view its schema table.
                            SQLiteCommand tblContactCommand = new SQLiteCommand(SQLSelect, CDB_SETTING.USER_SQCONN);
                            SQLiteDataReader tblContactCommandReader = tblContactCommand.ExecuteReader();
                            CA.Main.CDataBuffer.dtblContactSchema = tblContactCommandReader.GetSchemaTable();
                            // The reader must be closed before the connection runs the next
                            // table's query.
                            tblContactCommandReader.Close();
                            CDB_SETTING.CA_DTBL.DTBL_CONTACT.Columns["ContactID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_CONTACT.Columns["ContactID"].AutoIncrementSeed = 1;
                            CDB_SETTING.CA_DTBL.DTBL_CONTACT.Columns["STATUS"].DefaultValue = 'N';
                            // The contact table is keyed on ContactID, not ID, so its seed below
                            // is also taken from ContactID.
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ContactID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_CONTACT.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_CONTACT.Columns["ContactID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_CONTACT.Rows[CDB_SETTING.CA_DTBL.DTBL_CONTACT.Rows.Count - 1]["ContactID"] + 1;
                            break;
                        case (int)DBTBL_INTEGER.db_keymapping:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            // Unlike most tables, this one's seed is never moved past the loaded
                            // rows and stays at 1. No defaults are written when it is empty.
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING);
                            CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            break;
                        case (int)DBTBL_INTEGER.db_dialmodification:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY);
                            CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Rows[CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Rows.Count - 1]["ID"] + 1;
                            break;
                        case (int)DBTBL_INTEGER.db_gridviewsetting:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING);
                            CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Rows[CDB_SETTING.CA_DTBL.DTBL_GRIDSETTING.Rows.Count - 1]["ID"] + 1;
                            break;
                        case (int)DBTBL_INTEGER.db_direct:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL);
                            CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Rows[CDB_SETTING.CA_DTBL.DTBL_DIRECTCALL.Rows.Count - 1]["ID"] + 1;
                            break;
                        case (int)DBTBL_INTEGER.db_icdsp:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_ICDSP = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_ICDSP);
                            CDB_SETTING.CA_DTBL.DTBL_ICDSP.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_ICDSP.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            // Supervisor defaults are written only for an empty table with
                            // bIsCheck set.
                            if (CDB_SETTING.CA_DTBL.DTBL_ICDSP.Rows.Count == 0 & bIsCheck == true)
                                InitialOptionSupervisor();
                            break;
                        case (int)DBTBL_INTEGER.db_fwdinhistory:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY);
                            CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Rows[CDB_SETTING.CA_DTBL.DTBL_FWDINHISTORY.Rows.Count - 1]["ID"] + 1;
                            break;
                        case (int)DBTBL_INTEGER.db_fwdexhistory:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY);
                            CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Rows[CDB_SETTING.CA_DTBL.DTBL_FWDEXHISTORY.Rows.Count - 1]["ID"] + 1;
                            break;
                        case (int)DBTBL_INTEGER.db_LDAP_Server_List:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST);
                            CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows.Count - 1]["ID"] + 1;
                            else if (bIsCheck)
                                InitialLdapServerList();
                            break;
                        case (int)DBTBL_INTEGER.db_LDAP_Name_List:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST);
                            CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Rows[CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Rows.Count - 1]["ID"] + 1;
                            else if (bIsCheck)
                                InitialLdapNameList();
                            break;
                        case (int)DBTBL_INTEGER.db_Contact_Group_List:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                // The contact group list is kept in CDataBuffer rather than
                                // CA_DTBL, but it is still registered in DS_COMMON under its table
                                // name.
                                CA.Main.CDataBuffer.dtblContactGroupList = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CA.Main.CDataBuffer.dtblContactGroupList);
                            CA.Main.CDataBuffer.dtblContactGroupList.Columns["ID"].AutoIncrement = true;
                            CA.Main.CDataBuffer.dtblContactGroupList.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CA.Main.CDataBuffer.dtblContactGroupList.Rows.Count != 0)
                                CA.Main.CDataBuffer.dtblContactGroupList.Columns["ID"].AutoIncrementSeed = (int)CA.Main.CDataBuffer.dtblContactGroupList.Rows[CA.Main.CDataBuffer.dtblContactGroupList.Rows.Count - 1]["ID"] + 1;
                            break;
                        case (int)DBTBL_INTEGER.db_message:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_MESSAGE = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_MESSAGE);
                            CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows[CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Count - 1]["ID"] + 1;
                            // This runs after the seed is set from the full loaded table. For
                            // example, with iMessageLog at 100 and 120 stored messages,
                            // MessageWaitingLimitation is called. With exactly 100 messages it is
                            // not.
                            if (CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Count > CA.Main.CDataBuffer.iMessageLog)
                            {
                                MessageWaitingLimitation();
                            }
                            break;
                        case (int)DBTBL_INTEGER.db_functionKey:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY);
                            CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Rows[CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Rows.Count - 1]["ID"] + 1;
                            else if (bIsCheck)
                                InitialFunctionKeyInfo();
                            break;
                        case (int)DBTBL_INTEGER.db_absentMessageIcon:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE);
                            CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Rows[CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Rows.Count - 1]["ID"] + 1;
                            else if (bIsCheck)
                                InitialAbsentMessageIcon(CDataBuffer.strExt);
                            break;
                        case (int)DBTBL_INTEGER.db_absentMsgIconLink:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK);
                            CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Columns["ID"].AutoIncrementSeed = 1;
                            // New icon-link rows get STATUS 'N' unless the caller sets it.
                            CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Columns["STATUS"].DefaultValue = 'N';
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Rows[CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Rows.Count - 1]["ID"] + 1;
                            else if (bIsCheck)
                                InitialAbsentMsgIconLink(CDataBuffer.strExt);
                            break;
                        case (int)DBTBL_INTEGER.db_DefTransFunctList:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST);
                            CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Columns["STATUS"].DefaultValue = 'N';
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Rows[CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Rows.Count - 1]["ID"] + 1;
                            else if (bIsCheck)
                                InitialDefTranslatedFunctList(false);
                            break;
                        case (int)DBTBL_INTEGER.db_accountCodeHistory:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY);
                            CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Rows[CDB_SETTING.CA_DTBL.DTBL_ACCOUNTHISTORY.Rows.Count - 1]["ID"] + 1;
                            break;
                        case (int)DBTBL_INTEGER.db_centralizedVM:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM);
                            CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Rows[CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Rows.Count - 1]["ID"] + 1;
                            else if (bIsCheck)
                            {
                                // For an empty table with defaults requested, two blank rows are
                                // added. They carry only the column defaults and auto-incremented
                                // IDs. UpdateTable then writes them to the user database at once.
                                CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Rows.Add();
                                CDB_SETTING.CA_DTBL.DTBL_CENTRALIZEDVM.Rows.Add();
                                UpdateTable(DBTBL_INTEGER.db_centralizedVM, "cadb_CentralizedVM", DB_INTEGER.DB_USER);
                            }

                            break;
                        case (int)DBTBL_INTEGER.db_keymapping_v2:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2 = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2);
                            CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            break;
                        case (int)DBTBL_INTEGER.db_keymapping_v2Info:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2INFO = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2INFO);
                            // This table is keyed on PID, and its seed is not advanced from the
                            // loaded rows.
                            CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2INFO.Columns["PID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_KEYMAPPING_V2INFO.Columns["PID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["PID"] };
                            break;
                        case (int)DBTBL_INTEGER.db_conferencegroup:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_CONFGROUP = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_CONFGROUP);
                            CDB_SETTING.CA_DTBL.DTBL_CONFGROUP.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_CONFGROUP.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            if (CDB_SETTING.CA_DTBL.DTBL_CONFGROUP.Rows.Count != 0)
                                CDB_SETTING.CA_DTBL.DTBL_CONFGROUP.Columns["ID"].AutoIncrementSeed = Convert.ToInt32(CDB_SETTING.CA_DTBL.DTBL_CONFGROUP.Rows[CDB_SETTING.CA_DTBL.DTBL_CONFGROUP.Rows.Count - 1]["ID"]) + 1;
                            break;
                        case (int)DBTBL_INTEGER.db_conferencegroupmember:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_CONFGROUPMEMBER = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_CONFGROUPMEMBER);
                            CDB_SETTING.CA_DTBL.DTBL_CONFGROUPMEMBER.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_CONFGROUPMEMBER.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            break;
                        case (int)DBTBL_INTEGER.db_usersettings:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_USERSETTINGS = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_USERSETTINGS);
                            // New user-settings rows get empty strings rather than DBNull in
                            // ExtPIN and DisaNo.
                            CDB_SETTING.CA_DTBL.DTBL_USERSETTINGS.Columns["ExtPIN"].DefaultValue = string.Empty;
                            CDB_SETTING.CA_DTBL.DTBL_USERSETTINGS.Columns["DisaNo"].DefaultValue = string.Empty;
                            // The key is Ext, with no auto-increment. Two rows for the same
                            // extension cannot coexist, and duplicates already in the file make
                            // this line throw.
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["Ext"] };
                            // Unlike the other tables, InitialUserSettings is called whenever
                            // bIsCheck is true, even if rows were loaded.
                            if (bIsCheck)
                                InitialUserSettings();
                            break;
                        case (int)DBTBL_INTEGER.db_myList:
                            // The My List tables are loaded only in server mode when the current
                            // mode is not Local. Otherwise dtblMyList is neither created nor
                            // filled by this method.
                            if (CDataBuffer.boIsServerMode && CDataBuffer.CurrentCAMode != CAMode.Local)
                            {
                                if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                {
                                    CDataBuffer.dtblMyList = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                                }
                                DataAdapter.Fill(CDataBuffer.dtblMyList);
                                CDataBuffer.dtblMyList.Columns["ID"].AutoIncrement = true;
                                CDataBuffer.dtblMyList.Columns["ID"].AutoIncrementSeed = 1;
                                // New My List rows default BIsReqRequired to false instead of
                                // DBNull.
                                CDataBuffer.dtblMyList.Columns["BIsReqRequired"].DefaultValue = false;
                                CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                                if (CDataBuffer.dtblMyList.Rows.Count != 0)
                                {
                                    CDataBuffer.dtblMyList.Columns["ID"].AutoIncrementSeed = (int)CDataBuffer.dtblMyList.Rows[CDataBuffer.dtblMyList.Rows.Count - 1]["ID"] + 1;
                                }
                                // Columns.Add throws on a duplicate name, so the presence of
                                // PBXAssocId guards all six additions together. Ext_Flag is moved
                                // to position 1 right after being added, so code that reads
                                // columns by position sees it second.
                                if (!CDataBuffer.dtblMyList.Columns.Contains("PBXAssocId"))
                                {
                                    CDataBuffer.dtblMyList.Columns.Add("PBXAssocId", typeof(int));
                                    CDataBuffer.dtblMyList.Columns.Add("Ext_Flag", typeof(int));
                                    CDataBuffer.dtblMyList.Columns["Ext_Flag"].SetOrdinal(1);
                                    CDataBuffer.dtblMyList.Columns.Add("CAStatus", typeof(ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus));
                                    CDataBuffer.dtblMyList.Columns.Add("ExtStatus", typeof(ClientEngine.DataStructure.CDataStrucMain.LineStatus));
                                    CDataBuffer.dtblMyList.Columns.Add("AbsentMsg", typeof(string));
                                    CDataBuffer.dtblMyList.Columns.Add("FwdDND", typeof(string));
                                }
                            }
                            break;
                        case (int)DBTBL_INTEGER.db_myListTab:
                            if (CDataBuffer.boIsServerMode && CDataBuffer.CurrentCAMode != CAMode.Local)
                            {
                                if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                {
                                    CDataBuffer.dtblMYListTab = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                                }
                                DataAdapter.Fill(CDataBuffer.dtblMYListTab);
                                CDataBuffer.dtblMYListTab.Columns["ID"].AutoIncrement = true;
                                CDataBuffer.dtblMYListTab.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };

                                // The seed is taken from a separate query rather than from
                                // dtblMYListTab. The filled table is ordered by Sequence and
                                // capped at MYLISTTABLIMIT rows, so its last row need not hold the
                                // largest ID. Seeding from it could reuse an ID that already
                                // exists in the file.
                                DataTable tmpTbl = GetDataTableValues(DBTBL_INTEGER.db_myListTab, "cadb_MyListTab",null, null, null, null,-1);
                                if (tmpTbl.Rows.Count != 0)
                                {
                                    CDataBuffer.dtblMYListTab.Columns["ID"].AutoIncrementSeed = (int)tmpTbl.Rows[tmpTbl.Rows.Count - 1]["ID"] + 1;
                                }
                                // The temporary table is only used for the seed and is disposed at
                                // once; the tab data stays in dtblMYListTab.
                                tmpTbl.Dispose();
                                tmpTbl = null;
                            }
                            break;
                        case (int)DBTBL_INTEGER.db_NetworkServer:
                            // The network connection table is filled only when boIsUseNetwork is
                            // set. It gets a primary key but no auto-increment, so new rows must
                            // supply their own ID.
                            if(CDataBuffer.boIsUseNetwork)
                            {
                                if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                {
                                    CDataBuffer.dtblServer = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                                }
                                DataAdapter.Fill(CDataBuffer.dtblServer);
                                CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            }
                            break;
                        case (int)DBTBL_INTEGER.db_myListContactGroup:
                            // The My List contact groups are under the same server-mode condition
                            // as the other My List tables.
                            if (CDataBuffer.boIsServerMode && CDataBuffer.CurrentCAMode != CAMode.Local)
                            {
                                if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                                {
                                    CDataBuffer.dtblMyListContactGroup = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                                }
                                DataAdapter.Fill(CDataBuffer.dtblMyListContactGroup);
                                CDataBuffer.dtblMyListContactGroup.Columns["ID"].AutoIncrement = true;
                                CDataBuffer.dtblMyListContactGroup.Columns["ID"].AutoIncrementSeed = 1;
                                CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                                if (CDataBuffer.dtblMyListContactGroup.Rows.Count != 0)
                                {
                                    CDataBuffer.dtblMyListContactGroup.Columns["ID"].AutoIncrementSeed = (int)CDataBuffer.dtblMyListContactGroup.Rows[CDataBuffer.dtblMyListContactGroup.Rows.Count - 1]["ID"] + 1;
                                }
                            }
                            break;

                        case (int)DBTBL_INTEGER.db_FollowMe:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_FOLLOWME = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }       
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_FOLLOWME);
                            CDB_SETTING.CA_DTBL.DTBL_FOLLOWME.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_FOLLOWME.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            // No defaults are written for follow-me. An empty table keeps a seed
                            // of 1.
                            if (CDB_SETTING.CA_DTBL.DTBL_FOLLOWME.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_FOLLOWME.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_FOLLOWME.Rows[CDB_SETTING.CA_DTBL.DTBL_FOLLOWME.Rows.Count - 1]["ID"] + 1;
                            }
                            break;

                        case (int)DBTBL_INTEGER.db_MyUsingPhone:
                            if (!CDB_SETTING.DS_COMMON.Tables.Contains(strSQLtable[i]))
                            {
                                CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE = CDB_SETTING.DS_COMMON.Tables.Add(strSQLtable[i]);
                            }
                            DataAdapter.Fill(CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE);
                            CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE.Columns["ID"].AutoIncrement = true;
                            CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE.Columns["ID"].AutoIncrementSeed = 1;
                            CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].PrimaryKey = new DataColumn[] { CDB_SETTING.DS_COMMON.Tables[strSQLtable[i]].Columns["ID"] };
                            // An empty table keeps a seed of 1, and no default rows are created.
                            if (CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE.Rows.Count != 0)
                            {
                                CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE.Columns["ID"].AutoIncrementSeed = (int)CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE.Rows[CDB_SETTING.CA_DTBL.DTBL_MYUSINGPHONE.Rows.Count - 1]["ID"] + 1;
                            }
                            // Any index without a case is skipped silently, so a table name
                            // appended to the array also needs a matching case here.
                            break;
                    }

                    // This is set on every pass, so it means success only once the loop has run to
                    // the end without an exception.
                    bResult = true;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CCmdManager- SetupDBUser]" + ex.Message.ToString());
                // Any exception thrown while loading any table lands here, including a missing
                // column name, a duplicate key or a cast failure. Tables loaded before the failure
                // remain in DS_COMMON. The method's result then depends only on whether the
                // upgrade of the user database at m_UserDBPath succeeds.
                bResult = UpGradeDataTable(DB_INTEGER.DB_USER, m_UserDBPath);

                if (bResult == true)
                {
                    // Defaults are filled only after a successful upgrade. If the upgrade fails,
                    // the method returns false without creating them.
                    CreateDefaultDataTable(false);
                }

            }
            return bResult;
        }
        #endregion

    }
}
