/*
 * Builds, when the type loads, the CREATE TABLE statements for the two local SQLite databases. It
 * also holds the state the rest of the program shares: the connections, the DataSet and the
 * DataTable slots that tables are loaded into. User-table statements merge CDtblSchema column
 * layouts with m_UserExtraColumns and take their key from m_KeyColumns. Application-table
 * statements get their columns by reflection over the public fields of ClientEngine list records.
 * GetTableName and GetDatabase map a table number to its table name and its database through
 * m_AppTableNumbers, with m_UserTables as the fallback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Reflection;
using System.Text;
using CA.Main;
using ClientEngine.DataStructure;

namespace CA.DataBase
{
    /// <summary>
    /// The settings of the two local databases: the connections, the in-memory tables, the
    /// statements that create the tables (application database: the PBX-list caches; user
    /// database: options, history, contacts...) and the default key mappings. The user tables'
    /// columns come from CDtblSchema plus the columns the CCmdManager statements name; the PBX
    /// list caches take the fields of the ClientEngine list records as columns. ID columns are
    /// INT so the code reads them as int.
    /// </summary>
    internal static partial class CDB_SETTING
    {
        /// <summary>
        /// Connection to the application database (the PBX-list caches); it starts null and nothing
        /// in this class opens it.
        /// </summary>
        public static SQLiteConnection APP_SQCONN = null;
        /// <summary>
        /// Connection to the user database; it starts null, like APP_SQCONN, and is assigned
        /// elsewhere.
        /// </summary>
        public static SQLiteConnection USER_SQCONN = null;

        /// <summary>
        /// All loaded tables of both databases, by table name.
        /// </summary>
        public static DataSet DS_COMMON = new DataSet("CA_COMMON");

        /// <summary>
        /// Tables read out of a database while it is being upgraded.
        /// </summary>
        public static DataSet DS_TEMP = new DataSet("CA_TEMP");

        public static string m_defaultPath = string.Empty;
        /// <summary>Most contacts the contact list takes.</summary>
        public static int m_MaxLimit = 1000;
        /// <summary>Most call-history rows kept.</summary>
        public static int m_MaxLimitHistory = 1000;
        /// <summary>The history filter of the current mode (QUERY_CA_MODE).</summary>
        public static string m_Filter = string.Empty;
        public static int m_mode = 0;

        /// <summary>
        /// Lists every table of the connected database except SQLite's own internal tables, whose
        /// names start with "sqlite_" (for example sqlite_sequence).
        /// </summary>
        public const string STR_GETALLTABLES = "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'";

        #region Tables in memory

        /// <summary>
        /// Slots for the loaded tables; each stays null until a loader assigns it, so readers must
        /// expect null before loading.
        /// </summary>
        public static class CA_DTBL
        {
            // application database
            public static DataTable DTBL_APPINFO;
            public static DataTable DTBL_TRUNKGROUPMEMBER;
            public static DataTable DTBL_EXTGROUPLIST;
            public static DataTable DTBL_EXTGROUPMEMBER;
            public static DataTable DTBL_INCOMINGGROUPLIST;
            public static DataTable DTBL_INCOMINGGROUPMEMBER;
            public static DataTable DTBL_VMGROUPLIST;
            public static DataTable DTBL_VMGROUPMEMBER;
            public static DataTable DTBL_BROADCASTLIST;
            public static DataTable DTBL_BROADCASTMEMBER;
            public static DataTable DTBL_SPEEDDIAL;
            public static DataTable DTBL_TRUNKGROUPLIST;
            public static DataTable DTBL_FEATURELIST;
            public static DataTable DTBL_EXTERNALSENSORLIST;
            public static DataTable DTBL_PAGINGGROUP;
            /// <summary>
            /// One speed-dial slot per tenant, matching the eight cadb_SpeedDial_TenantN
            /// application tables that BuildAppSQL creates from the SystemSpeedDial record.
            /// </summary>
            public static DataTable DTBL_SPEEDDIAL_TENANT1;
            public static DataTable DTBL_SPEEDDIAL_TENANT2;
            public static DataTable DTBL_SPEEDDIAL_TENANT3;
            public static DataTable DTBL_SPEEDDIAL_TENANT4;
            public static DataTable DTBL_SPEEDDIAL_TENANT5;
            public static DataTable DTBL_SPEEDDIAL_TENANT6;
            public static DataTable DTBL_SPEEDDIAL_TENANT7;
            public static DataTable DTBL_SPEEDDIAL_TENANT8;
            public static DataTable DTBL_EXTENSIONLOGIN;

            // user database
            public static DataTable DTBL_FUNCTIONLIST;
            public static DataTable DTBL_OPTION;
            public static DataTable DTBL_LOGIN;
            public static DataTable DTBL_HISTORY;
            public static DataTable DTBL_DIALHISTORY;
            public static DataTable DTBL_CONTACT;
            public static DataTable DTBL_KEYMAPPING;
            public static DataTable DTBL_DIALMODIFY;
            public static DataTable DTBL_GRIDSETTING;
            public static DataTable DTBL_DIRECTCALL;
            public static DataTable DTBL_ICDSP;
            public static DataTable DTBL_FWDINHISTORY;
            public static DataTable DTBL_FWDEXHISTORY;
            public static DataTable DTBL_LDAPSERVERLIST;
            public static DataTable DTBL_LDAPNAMELIST;
            public static DataTable DTBL_MESSAGE;
            public static DataTable DTBL_FUNCTIONKEY;
            public static DataTable DTBL_ABSENTMESSAGE;
            public static DataTable DTBL_ABSENTMSGICONLINK;
            public static DataTable DTBL_DEFTRANSLATEDFUNCTLIST;
            public static DataTable DTBL_ACCOUNTHISTORY;
            public static DataTable DTBL_CENTRALIZEDVM;
            public static DataTable DTBL_KEYMAPPING_V2;
            public static DataTable DTBL_KEYMAPPING_V2INFO;
            public static DataTable DTBL_CONFGROUP;
            public static DataTable DTBL_CONFGROUPMEMBER;
            public static DataTable DTBL_USERSETTINGS;
            public static DataTable DTBL_FOLLOWME;
            public static DataTable DTBL_MYUSINGPHONE;
        }

        #endregion

        #region Queries

        /// <summary>
        /// Every entry equals "SELECT * FROM ", so a caller must always append the table name (and
        /// any clause); the names differ only so call sites read per table.
        /// </summary>
        public static class QUERY_SELECTALL
        {
            public const string STR_SELECTALL = "SELECT * FROM ";
            public const string STR_FUNCTIONLIST = STR_SELECTALL;
            public const string STR_OPTION = STR_SELECTALL;
            public const string STR_LOGIN = STR_SELECTALL;
            public const string STR_HISTORY = STR_SELECTALL;
            public const string STR_DIALHISTORY = STR_SELECTALL;
            public const string STR_CONTACT = STR_SELECTALL;
            public const string STR_KEYMAPPING = STR_SELECTALL;
            public const string STR_KEYMAPPING_V2 = STR_SELECTALL;
            public const string STR_KEYMAPPING_V2INFO = STR_SELECTALL;
            public const string STR_DIALMODIFY = STR_SELECTALL;
            public const string STR_GRIDSETTING = STR_SELECTALL;
            public const string STR_APPINFO = STR_SELECTALL;
            public const string STR_REDIRECT = STR_SELECTALL;
            public const string STR_ICDSUPERVISORS = STR_SELECTALL;
            public const string STR_FWDINHISTORY = STR_SELECTALL;
            public const string STR_FWDEXHISTORY = STR_SELECTALL;
            public const string STR_APITRUNKGROUPMEMBER = STR_SELECTALL;
            public const string STR_APITRUNKGROUPLIST = STR_SELECTALL;
            public const string STR_APIEXTGROUPLIST = STR_SELECTALL;
            public const string STR_APIEXTGROUPMEMBER = STR_SELECTALL;
            public const string STR_APIINCOMINGGROUPLIST = STR_SELECTALL;
            public const string STR_APIINCOMINGGROUPMEMBER = STR_SELECTALL;
            public const string STR_APIVMGROUPLIST = STR_SELECTALL;
            public const string STR_APIVMGROUPMEMBER = STR_SELECTALL;
            public const string STR_APIBROADCASTLIST = STR_SELECTALL;
            public const string STR_APIBROADCASTMEMBER = STR_SELECTALL;
            public const string STR_APISPEEDDIAL = STR_SELECTALL;
            public const string STR_APIFEATURELIST = STR_SELECTALL;
            public const string STR_LDAP_SERVER_LIST = STR_SELECTALL;
            public const string STR_LDAP_NAME_LIST = STR_SELECTALL;
            public const string STR_CONTACT_GROUP_LIST = STR_SELECTALL;
            public const string STR_COMMONCONTACT = STR_SELECTALL;
            public const string STR_SEVERGROUPLIST = STR_SELECTALL;
            public const string STR_SERVERINFO = STR_SELECTALL;
            public const string STR_SERVERVMLIST = STR_SELECTALL;
            public const string STR_MESSAGE = STR_SELECTALL;
            public const string STR_FUNCTIONKEY = STR_SELECTALL;
            public const string STR_ABSENTMESSAGEICON = STR_SELECTALL;
            public const string STR_ABSENTMSGICONLINK = STR_SELECTALL;
            public const string STR_EXTERNALSENSOR = STR_SELECTALL;
            public const string STR_PAGINGGROUP = STR_SELECTALL;
            public const string STR_DEFTRANSFUNCTLIST = STR_SELECTALL;
            public const string STR_LOGINEXTENSIONHISTORY = STR_SELECTALL;
            public const string STR_ACCOUNTCODEHISTORY = STR_SELECTALL;
            public const string STR_CENTRALIZEDVM = STR_SELECTALL;
            public const string STR_CONFGROUP = STR_SELECTALL;
            public const string STR_CONFGROUPMEMBER = STR_SELECTALL;
            public const string STR_USERSETTINGS = STR_SELECTALL;
            public const string STR_NETWORKSERVER = STR_SELECTALL;
            public const string STR_MYLIST = STR_SELECTALL;
            public const string STR_MYLISTCONTACTGROUP = STR_SELECTALL;
            public const string STR_MYLISTTAB = STR_SELECTALL;
            public const string STR_FOLLOWME = STR_SELECTALL;
            public const string STR_MYUSINGPHONE = STR_SELECTALL;
        }

        /// <summary>
        /// Only a DELETE prefix; without a WHERE clause appended, the statement empties the whole
        /// table.
        /// </summary>
        public static class QUERY_USER
        {
            /// <summary>Followed by a table name (and a WHERE clause).</summary>
            public const string STR_CLEARCONTACTS = "DELETE FROM ";
        }

        /// <summary>
        /// History filters per mode: each history row has a Basic and an NBasic flag (0 on new
        /// rows); a mode lists the rows whose own flag is still 0.
        /// </summary>
        public static class QUERY_CA_MODE
        {
            /// <summary>
            /// Filter for the Basic mode: keeps history rows whose Basic column is 0; it is meant
            /// to be placed after WHERE, with m_Filter holding the active one.
            /// </summary>
            public const string BASIC = "Basic = 0";
            /// <summary>
            /// Filter for the other mode, tested on the separate NBasic column so that each mode's
            /// rows are tracked independently.
            /// </summary>
            public const string NONBASIC = "NBasic = 0";
        }

        #endregion

        #region Table layouts

        /// <summary>
        /// The user database tables in CCmdManager.SetupDBUser order (index = DBTBL_INTEGER).
        /// </summary>
        private static readonly string[] m_UserTables =
        {
            "cadb_functionlist", "cadb_option", "cadb_login", "cadb_history", "cadb_SpeedDial",
            "cadb_dialhistory", CEnum.DBTBL_NAME.TBL_CONTACT, "cadb_keymapping", "cadb_dialmodification",
            "cadb_gridviewsetting", "cadb_directcall", "cadb_supervisor", "cadb_fwdInternalhistory",
            "cadb_fwdexternalhistory", "cadb_LDAP_Server_List", "cadb_LDAP_Name_List",
            "cadb_Contact_Group_List", "cadb_message", "cadb_functionKey", "cadb_AbsentMessageIcon",
            "cadb_AbsentMsgIconLink", "cadb_DefTransFunctList", "cadb_AccountCodeHistory",
            "cadb_CentralizedVM", "cadb_keymapping_v2", "cadb_keymapping_v2info", "cadb_ConferenceGroup",
            "cadb_ConferenceGroupMember", "cadb_usersettings", "cadb_myListContact", "cadb_MyListTab",
            "cadb_NetworkConnection", "cadb_MYListContactGroup", "cadb_followme", "cadb_MyUsingPhone"
        };

        /// <summary>
        /// The application database tables in CCmdManager.SetupDBApplication order.
        /// </summary>
        private static readonly string[] m_AppTables =
        {
            "cadb_appInfo", "cadb_TrunkMember", "cadb_ExtensionGroupList", "cadb_ExtensionGroupMember",
            "cadb_IncomingGroupList", "cadb_IncomingGroupMember", "cadb_VMGroupList", "cadb_VMGroupMember",
            "cadb_BroadCastGroupList", "cadb_BroadcastMember", "cadb_SpeedDial", "cadb_TrunkList",
            "cadb_FeatureList", "cadb_ExternalSensor", "cadb_PagingGroup",
            "cadb_SpeedDial_Tenant1", "cadb_SpeedDial_Tenant2", "cadb_SpeedDial_Tenant3", "cadb_SpeedDial_Tenant4",
            "cadb_SpeedDial_Tenant5", "cadb_SpeedDial_Tenant6", "cadb_SpeedDial_Tenant7", "cadb_SpeedDial_Tenant8",
            "cadb_ExtensionHistory"
        };

        /// <summary>
        /// The ClientEngine record whose fields are the columns of each PBX-list cache.
        /// </summary>
        private static readonly Type[] m_AppRecordTypes =
        {
            null,
            typeof(CDataStructGetListMember.TrunkGroupMember),
            typeof(CDataStructGetListMember.ExtensionGroupList),
            typeof(CDataStructGetListMember.ExtensionGroupMember),
            typeof(CDataStructGetListMember.IncomingGroupList),
            typeof(CDataStructGetListMember.IncomingGroupMember),
            typeof(CDataStructGetListMember.VMGroupList),
            typeof(CDataStructGetListMember.VMGroupMember),
            typeof(CDataStructGetListMember.BroadcastGroupList),
            typeof(CDataStructGetListMember.BroadcastGroupMember),
            typeof(CDataStructGetListMember.SystemSpeedDial),
            typeof(CDataStructGetListMember.TrunkGroupList),
            typeof(CDataStructGetListMember.FeatureList),
            typeof(CDataStructGetListMember.ExternalSensorList),
            typeof(CDataStructGetListMember.PagingGroup),
            typeof(CDataStructGetListMember.SystemSpeedDial),
            typeof(CDataStructGetListMember.SystemSpeedDial),
            typeof(CDataStructGetListMember.SystemSpeedDial),
            typeof(CDataStructGetListMember.SystemSpeedDial),
            typeof(CDataStructGetListMember.SystemSpeedDial),
            typeof(CDataStructGetListMember.SystemSpeedDial),
            typeof(CDataStructGetListMember.SystemSpeedDial),
            typeof(CDataStructGetListMember.SystemSpeedDial),
            null
        };

        /// <summary>
        /// The user tables' columns beyond CDtblSchema (or all of them where CDtblSchema has no
        /// layout), as "name type" pairs.
        /// </summary>
        private static readonly Dictionary<string, string[]> m_UserExtraColumns = new Dictionary<string, string[]>
        {
            { "cadb_functionlist", new[] { "STATUS TEXT", "UM_Mode BOOLEAN", "UM_Number INT" } },
            { "cadb_option", new[] { "VM_IsOwnVM BOOLEAN" } },
            { "cadb_login", new[] { "CB_ContactGroupIndex INT", "LDAP_X_Location INT", "LDAP_Y_Location INT", "SpeedDialXLocation INT", "SpeedDialYLocation INT", "Tab_Index INT", "Tab_Type INT", "Tab_ServerID TEXT" } },
            { "cadb_history", new[] { "STATUS TEXT", "Basic INT", "NBasic INT" } },
            { "cadb_SpeedDial", new[] { "STATUS TEXT" } },
            { "cadb_keymapping", new[] { "Keyname TEXT", "AssignedKey TEXT", "KeyID TEXT" } },
            { "cadb_dialmodification", new[] { "LeadNo_Remove TEXT", "No_Added TEXT", "Access_Code TEXT", "Access_Area TEXT", "Server_Name TEXT", "Language TEXT" } },
            { "cadb_gridviewsetting", new[] { "GridName TEXT", "ICDMode BOOLEAN" } },
            { "cadb_directcall", new[] { "Phone_No TEXT", "Date DATETIME" } },
            { "cadb_LDAP_Server_List", new[] { "Server_Name TEXT" } },
            { "cadb_LDAP_Name_List", new[] { "Name_List TEXT" } },
            { "cadb_Contact_Group_List", new[] { "Sequence INT" } },
            { "cadb_functionKey", new[] { "Type INT", "Label TEXT", "Parameter TEXT", "Position INT", "STATUS TEXT" } },
            { "cadb_AbsentMessageIcon", new[] { "ExtNo TEXT", "IconNo INT", "FuncId INT", "ImagePath TEXT", "STATUS TEXT" } },
            { "cadb_AbsentMsgIconLink", new[] { "ExtNo TEXT", "FuncId INT", "IconNo INT", "AbsentMsgName TEXT", "STATUS TEXT" } },
            { "cadb_DefTransFunctList", new[] { "FN_LANG TEXT", "FN_EN_TXT TEXT", "FN_OTH_TXT TEXT", "STATUS TEXT" } },
            { "cadb_AccountCodeHistory", new[] { "Phone_No TEXT", "Date DATETIME" } },
            { "cadb_CentralizedVM", new[] { "PID INT", "VMNo TEXT", "VMName TEXT" } },
            { "cadb_keymapping_v2", new[] { "Keyname TEXT", "AssignedKey TEXT", "KeyID TEXT" } },
            { "cadb_keymapping_v2info", new[] { "ID INT", "DBVersion TEXT" } },
            { "cadb_ConferenceGroup", new[] { "ExtNo TEXT", "GroupName TEXT", "PIN TEXT", "AllowJoin BOOLEAN" } },
            { "cadb_ConferenceGroupMember", new[] { "GroupID INT", "ExtNo TEXT", "OfficePhone TEXT", "MobilePhone TEXT", "HomePhone TEXT", "ExternalPhone TEXT", "ExternalPhoneName TEXT", "SelectedIndex INT", "ExtensionFlag INT", "SERVERTYPE INT", "CAContactType INT", "ContactIndex INT", "PBXCode TEXT", "ServerID TEXT" } },
            { "cadb_myListContact", new[] { "Tab_Group INT", "ServerID TEXT", "BIsReqRequired BOOLEAN" } },
            { "cadb_MyListTab", new[] { "Group_Name TEXT", "Sequence INT", "ContactListGroup INT" } },
            { "cadb_NetworkConnection", new[] { "IP_Address TEXT", "PortNo INT", "PbxName TEXT", "BIsConnected BOOLEAN", "Tab_Group INT", "ContactListGroup TEXT" } },
            { "cadb_MYListContactGroup", new[] { "Group_Name TEXT", "Sequence INT", "ContactListGroup INT" } },
        };

        /// <summary>
        /// Tables keyed by a column other than ID.
        /// </summary>
        private static readonly Dictionary<string, string> m_KeyColumns = new Dictionary<string, string>
        {
            { CEnum.DBTBL_NAME.TBL_CONTACT_BASIC, "ContactID" },
            { CEnum.DBTBL_NAME.TBL_CONTACT_NONBASIC, "ContactID" },
            { "cadb_keymapping_v2info", "PID" },
            { "cadb_usersettings", "Ext" },
            { "cadb_ConferenceGroupMember", null },
        };

        /// <summary>
        /// Maps a CLR column or field type to the SQLite type name written into CREATE TABLE; any
        /// type not listed (string, char, byte[] and so on) falls through to TEXT.
        /// </summary>
        private static string SqlType(Type type)
        {
            // Enums are tested with IsEnum, so every enum field becomes INT whatever its
            // underlying type; short, int and long all share INT as well.
            if (type == typeof(int) || type == typeof(short) || type == typeof(long) || type.IsEnum) return "INT";
            if (type == typeof(bool)) return "BOOLEAN";
            if (type == typeof(DateTime)) return "DATETIME";
            // float, double and decimal all become REAL, for example a decimal price column gives
            // "Price REAL".
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal)) return "REAL";
            return "TEXT";
        }

        /// <summary>
        /// CREATE TABLE for one table from its key and columns (duplicates kept once).
        /// </summary>
        private static string CreateTable(string strTable, string strKey, IEnumerable<string> columns)
        {
            // Holds the lower-cased names already written, so duplicates are found
            // case-insensitively, the same way SQLite compares column names.
            List<string> names = new List<string>();
            StringBuilder sql = new StringBuilder("CREATE TABLE IF NOT EXISTS " + strTable + " (");
            // A named key gives "<key> INT PRIMARY KEY", which in SQLite is not a rowid alias;
            // only the exact spelling "INTEGER PRIMARY KEY" in the null branch is auto-numbered
            // when an insert leaves it out.
            if (strKey != null)
            {
                sql.Append(strKey + " INT PRIMARY KEY");
                names.Add(strKey.ToLowerInvariant());
            }
            else
            {
                sql.Append("ID INTEGER PRIMARY KEY");
                names.Add("id");
            }
            foreach (string column in columns)
            {
                // The column name is the first word of the "name type" pair, for example "STATUS
                // TEXT" gives "STATUS".
                string name = column.Split(' ')[0];
                if (names.Contains(name.ToLowerInvariant()))
                {
                    // The first occurrence wins, so a column in both the schema and the extras
                    // keeps the schema's type, and a column named like the key is never written
                    // twice.
                    continue;
                }
                names.Add(name.ToLowerInvariant());
                sql.Append(", " + column);
            }
            sql.Append(")");
            return sql.ToString();
        }

        /// <summary>
        /// Runs during static initialization through strSQL's initializer, so m_UserTables,
        /// m_UserExtraColumns and m_KeyColumns must stay declared above that initializer in this
        /// part. The 35 names give 36 statements because the contact list yields two, so statements
        /// after the contact entry sit one place later than their table number.
        /// </summary>
        private static string[] BuildUserSQL()
        {
            List<string> statements = new List<string>();
            for (int i = 0; i < m_UserTables.Length; i++)
            {
                string strTable = m_UserTables[i];
                List<string> columns = new List<string>();
                // My List rows are contacts (the caller-name search filters them by Contact_Type and phone), without the
                // personal list's ContactID and STATUS, which My List's export (RemoveExtraColumn) does not take out.
                DataTable schema = CDtblSchema.Schema(i == (int)CEnum.DBTBL_INTEGER.db_myList ? CEnum.DBTBL_INTEGER.db_contactlist : (CEnum.DBTBL_INTEGER)i, i != (int)CEnum.DBTBL_INTEGER.db_myList);
                // Where CDtblSchema returns null, the table's columns come only from
                // m_UserExtraColumns, plus the key.
                if (schema != null)
                {
                    foreach (DataColumn column in schema.Columns)
                    {
                        // My List's PBXAssocId and Ext_Flag live in memory only (CCmdManager adds them, with the status columns, when the table lacks PBXAssocId).
                        if (i == (int)CEnum.DBTBL_INTEGER.db_myList && column.ColumnName == "Ext_Flag") continue;
                        // Each schema column becomes a pair, for example an int column Sequence
                        // gives "Sequence INT".
                        columns.Add(column.ColumnName + " " + SqlType(column.DataType));
                    }
                    // The schema table is needed only for its column list, so it is disposed as
                    // soon as that list is read.
                    schema.Dispose();
                }
                string[] extra;
                if (m_UserExtraColumns.TryGetValue(strTable, out extra))
                {
                    // Extras go after the schema columns, so CreateTable's keep-the-first rule
                    // resolves any overlap in the schema's favour.
                    columns.AddRange(extra);
                }
                string strKey;
                // Tables not in m_KeyColumns get "ID INT PRIMARY KEY". cadb_ConferenceGroupMember
                // is found there with a null value, so it reaches CreateTable with a null key and
                // gets the auto-numbered "ID INTEGER PRIMARY KEY".
                if (!m_KeyColumns.TryGetValue(strTable, out strKey))
                {
                    strKey = "ID";
                }
                // Builds the table with a null key, then rewrites the prefix, for example "(ID
                // INTEGER PRIMARY KEY, Ext TEXT, ..." becomes "(ID INT, Ext TEXT PRIMARY KEY,
                // ...". The rewrite only matches if Ext is the first column after ID and has type
                // TEXT; otherwise the text is left unchanged.
                if (strTable == "cadb_usersettings")
                {
                    // keyed by extension, as text
                    statements.Add(CreateTable(strTable, null, columns).Replace("ID INTEGER PRIMARY KEY, Ext TEXT", "ID INT, Ext TEXT PRIMARY KEY"));
                    continue;
                }
                // The contact list's own name gets no table; instead the Basic and NonBasic tables
                // get identical columns and the key found for that name.
                if (i == (int)CEnum.DBTBL_INTEGER.db_contactlist)
                {
                    // one contact table per mode
                    statements.Add(CreateTable(CEnum.DBTBL_NAME.TBL_CONTACT_BASIC, strKey, columns));
                    statements.Add(CreateTable(CEnum.DBTBL_NAME.TBL_CONTACT_NONBASIC, strKey, columns));
                    continue;
                }
                // Every other user table: key plus merged columns, one statement each.
                statements.Add(CreateTable(strTable, strKey, columns));
            }
            return statements.ToArray();
        }

        /// <summary>
        /// Unlike BuildUserSQL, this yields exactly one statement per m_AppTables entry, all keyed
        /// "ID INT PRIMARY KEY", so strAPISQL stays index-aligned with m_AppTables and
        /// m_AppRecordTypes.
        /// </summary>
        private static string[] BuildAppSQL()
        {
            List<string> statements = new List<string>();
            for (int i = 0; i < m_AppTables.Length; i++)
            {
                List<string> columns = new List<string>();
                // Only cadb_appInfo (position 0) takes its layout from CDtblSchema; L_Login_Port
                // is appended afterwards and dropped by CreateTable if the schema already has it.
                if (i == 0)
                {
                    DataTable schema = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_appInfo, true);
                    foreach (DataColumn column in schema.Columns)
                    {
                        columns.Add(column.ColumnName + " " + SqlType(column.DataType));
                    }
                    schema.Dispose();
                    columns.Add("L_Login_Port INT");
                }
                else if (m_AppRecordTypes[i] != null)
                {
                    // Only public instance fields become columns; properties, static fields and
                    // non-public fields of the record are ignored.
                    foreach (FieldInfo field in m_AppRecordTypes[i].GetFields(BindingFlags.Public | BindingFlags.Instance))
                    {
                        // For example, a string field Name gives "Name TEXT" and an enum field
                        // gives INT; a field called ID merges into the key.
                        columns.Add(field.Name + " " + SqlType(field.FieldType));
                    }
                }
                else
                {
                    // login extension history
                    columns.Add("Phone_No TEXT");
                    columns.Add("Date DATETIME");
                }
                // Every application table is keyed by "ID INT PRIMARY KEY", which is not
                // auto-numbered, so inserts must supply ID.
                statements.Add(CreateTable(m_AppTables[i], "ID", columns));
            }
            return statements.ToArray();
        }

        /// <summary>
        /// The fields of the ClientEngine record cached in an application-database table (null
        /// for tables that cache no record).
        /// </summary>
        public static Type GetAppRecordType(string strTable)
        {
            // Array.IndexOf on strings matches exactly and case-sensitively, so "cadb_speeddial"
            // finds nothing and yields null. cadb_appInfo and cadb_ExtensionHistory also yield
            // null, while cadb_SpeedDial and all eight tenant tables yield SystemSpeedDial.
            int index = Array.IndexOf(m_AppTables, strTable);
            return index < 0 ? null : m_AppRecordTypes[index];
        }

        /// <summary>
        /// Fills an array with count copies of text; count 0 gives an empty array and a negative
        /// count throws. The counts passed, 35 and 24, are literals equal to m_UserTables.Length
        /// and m_AppTables.Length, so adding a table means updating them.
        /// </summary>
        private static string[] Repeat(string text, int count)
        {
            string[] result = new string[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = text;
            }
            return result;
        }

        /// <summary>CREATE statements of the user database.</summary>
        public static string[] strSQL = BuildUserSQL();
        /// <summary>CREATE statements of the application database.</summary>
        public static string[] strAPISQL = BuildAppSQL();
        /// <summary>SELECT prefix per user table (index = DBTBL_INTEGER).</summary>
        public static string[] strSQLSelect = Repeat(QUERY_SELECTALL.STR_SELECTALL, 35);
        /// <summary>SELECT prefix per application table (index = table position = DBTBL_FORMAT).</summary>
        public static string[] strAPISQLSelect = Repeat(QUERY_SELECTALL.STR_SELECTALL, 24);

        #endregion

        #region Default key mappings

        /// <summary>
        /// The order here fixes the order of the default mapping triples; 34 names give 102
        /// strings.
        /// </summary>
        private static readonly string[] m_KeyNames =
        {
            "Answer", "Release", "Transfer", "Automatic Unscreened Transfer for Operator Console", "Hold",
            "Conference", "Auto Park", "Manual Park", "Transfer to Voice Mail", "Record to Voice Mail",
            "Write Memo", "Send Tone (DTMF)", "Send Flash (EFA)", "Split", "Set Call Back", "Listen in",
            "Override(Conference)", "Take Over", "Redirect", "Move Call focus(up)", "Move Call focus(down)",
            "Move to Dial Box", "Start Chat", "Account", "Door", "Forward/Do Not Disturb", "Group Page",
            "Park Retrieve", "Pick Up", "Redial", "Speed Dial", "Message", "Call waiting tone", "Group Conference"
        };

        /// <summary>
        /// Triples of key name, assigned key and key id: every function, no key assigned.
        /// </summary>
        private static string[] DefaultKeyMapping()
        {
            // Function n occupies positions 3n, 3n+1 and 3n+2, for example "Hold" (n = 4) fills 12
            // with its name and leaves 13 and 14 empty.
            List<string> values = new List<string>();
            foreach (string name in m_KeyNames)
            {
                values.Add(name);
                values.Add(string.Empty);
                values.Add(string.Empty);
            }
            return values.ToArray();
        }

        /// <summary>
        /// Each field calls DefaultKeyMapping separately, so KM_Value and KM_Value_V2 are distinct
        /// arrays, and writing into one never changes the other.
        /// </summary>
        public static string[] KM_Value = DefaultKeyMapping();
        public static string[] KM_Value_V2 = DefaultKeyMapping();

        #endregion
    }
}

namespace CA.DataBase
{
    internal static partial class CDB_SETTING
    {
        /// <summary>
        /// Membership in this map decides that a table number belongs to the application database,
        /// and gives its name, spelled as in m_AppTables. This map is in a separate partial
        /// declaration, so its initializer's order relative to the first part's is unspecified, but
        /// none of those initializers read it.
        /// </summary>
        private static readonly Dictionary<CEnum.DBTBL_INTEGER, string> m_AppTableNumbers = new Dictionary<CEnum.DBTBL_INTEGER, string>
        {
            { CEnum.DBTBL_INTEGER.db_appInfo, "cadb_appInfo" },
            { CEnum.DBTBL_INTEGER.db_trunkgroupmember, "cadb_TrunkMember" },
            { CEnum.DBTBL_INTEGER.db_extgrouplist, "cadb_ExtensionGroupList" },
            { CEnum.DBTBL_INTEGER.db_extgroupmember, "cadb_ExtensionGroupMember" },
            { CEnum.DBTBL_INTEGER.db_icdgrouplist, "cadb_IncomingGroupList" },
            { CEnum.DBTBL_INTEGER.db_icdgroupmember, "cadb_IncomingGroupMember" },
            { CEnum.DBTBL_INTEGER.db_vmgrouplist, "cadb_VMGroupList" },
            { CEnum.DBTBL_INTEGER.db_vmgroupmember, "cadb_VMGroupMember" },
            { CEnum.DBTBL_INTEGER.db_broadcastgrouplist, "cadb_BroadCastGroupList" },
            { CEnum.DBTBL_INTEGER.db_broadcastgroupmember, "cadb_BroadcastMember" },
            { CEnum.DBTBL_INTEGER.db_speeddial, "cadb_SpeedDial" },
            { CEnum.DBTBL_INTEGER.db_trunkgrouplist, "cadb_TrunkList" },
            { CEnum.DBTBL_INTEGER.db_featurelist, "cadb_FeatureList" },
            { CEnum.DBTBL_INTEGER.db_externalSensor, "cadb_ExternalSensor" },
            { CEnum.DBTBL_INTEGER.db_PagingGroup, "cadb_PagingGroup" },
            { CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant1, "cadb_SpeedDial_Tenant1" },
            { CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant2, "cadb_SpeedDial_Tenant2" },
            { CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant3, "cadb_SpeedDial_Tenant3" },
            { CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant4, "cadb_SpeedDial_Tenant4" },
            { CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant5, "cadb_SpeedDial_Tenant5" },
            { CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant6, "cadb_SpeedDial_Tenant6" },
            { CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant7, "cadb_SpeedDial_Tenant7" },
            { CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant8, "cadb_SpeedDial_Tenant8" },
            { CEnum.DBTBL_INTEGER.db_extensionHistory, "cadb_ExtensionHistory" },
        };

        /// <summary>
        /// The table name of a table number. The speed dial in memory is the system speed dial of
        /// the application database (SetupDBUser loads no speed-dial table).
        /// </summary>
        public static string GetTableName(CEnum.DBTBL_INTEGER tableNo)
        {
            // Application numbers are checked first, so a number in this map never falls through
            // to the by-value lookup in m_UserTables.
            string strName;
            if (m_AppTableNumbers.TryGetValue(tableNo, out strName))
            {
                return strName;
            }
            // Returns TBL_CONTACT itself, not the Basic or NonBasic table names that BuildUserSQL
            // creates.
            if (tableNo == CEnum.DBTBL_INTEGER.db_contactlist)
            {
                return CEnum.DBTBL_NAME.TBL_CONTACT;
            }
            // Fallback by numeric value: the number is used as an index into m_UserTables, for
            // example 3 gives "cadb_history". A negative or too-large value gives null.
            int index = (int)tableNo;
            return (index >= 0 && index < m_UserTables.Length) ? m_UserTables[index] : null;
        }

        /// <summary>
        /// The database holding a table number.
        /// </summary>
        public static CEnum.DB_INTEGER GetDatabase(CEnum.DBTBL_INTEGER tableNo)
        {
            // Any number not in m_AppTableNumbers, including one with no table at all, is reported
            // as the user database.
            return m_AppTableNumbers.ContainsKey(tableNo)
                ? CEnum.DB_INTEGER.DB_APPINFO : CEnum.DB_INTEGER.DB_USER;
        }
    }
}
