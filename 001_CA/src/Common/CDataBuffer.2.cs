/*
 * Holds the shared client state that the screens read and starts it up. InitDataBuffer runs first:
 * it creates the three contact-grid tables and the parked-call table, then binds dtblAppInfo to
 * the loaded application database. UpdateDataBuffer and RefreshDataBuffer point the dtbl* buffers
 * at whatever tables CDB_SETTING.DS_COMMON holds, so a table must be loaded there before its
 * buffer is bound. The rest keeps lists (parked calls, speed dials, extension-group members),
 * decides which features show, and places calls with the follow-me number attached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CA.CallControl;
using CA.DataBase;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using LoggerIF;

namespace CA.Main
{
    public static partial class CDataBuffer
    {
        /// <summary>
        /// The names of the contact grid's tables in g_dsContactListInfo.
        /// </summary>
        private static readonly string[] m_ContactListTables = { "Main", "MYList", "Network" };

        #region Start

        /// <summary>
        /// Prepares the buffers and opens (creating and seeding on first run) the application
        /// database, whose tables are then read back into the buffers. False when the database
        /// cannot be opened; the caller then closes the program.
        /// </summary>
        public static bool InitDataBuffer()
        {
            // Any exception during startup is logged and turned into false, the same result as a
            // database that cannot be opened.
            try
            {
                CDebugLog.writeInfo("[CDataBuffer - InitDataBuffer] Start");
                // AddLocation only creates a table when it is missing, so running startup again
                // adds no duplicate grid tables.
                foreach (string strTable in m_ContactListTables)
                {
                    AddLocation(strTable);
                }

                // A fresh parked-call table replaces any earlier one, so parked calls noted before
                // this point are dropped.
                dtblParkedCall = new DataTable("ParkedCall");
                dtblParkedCall.Columns.Add("CallID", typeof(string));
                dtblParkedCall.Columns.Add("ParkedDevNo", typeof(string));

                // The loop is bounded by absentForeColor_Load, and absentForeColor_Available is
                // indexed with the same i, so it must be at least as long.
                for (int i = 0; i < absentForeColor_Load.Length; i++)
                {
                    absentForeColor_Available[i] = false;
                    absentForeColor_Load[i] = System.Drawing.Color.Empty;
                }

                // When the database cannot be opened, no table is bound and the caller closes the
                // program.
                if (!CWrapManager.ApplicationInfo())
                {
                    CErrorLog.writeError("[CDataBuffer - InitDataBuffer] The application database could not be opened.");
                    return false;
                }
                UpdateDataBuffer(CEnum.DBTBL_INTEGER.db_appInfo, "cadb_appInfo");
                CDebugLog.writeInfo("[CDataBuffer - InitDataBuffer] End");
                // True whenever dtblAppInfo is set; if cadb_appInfo was not in DS_COMMON,
                // UpdateDataBuffer leaves the buffer unchanged, so a value from an earlier call
                // would still count.
                return dtblAppInfo != null;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CDataBuffer - InitDataBuffer] " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Points the buffer of a database table at the table now held in CDB_SETTING.DS_COMMON,
        /// after the table was loaded, saved or cleared.
        /// </summary>
        public static void UpdateDataBuffer(CEnum.DBTBL_INTEGER tableNo, string strTableName)
        {
            // A missing name, or a table not present in DS_COMMON, returns early and leaves the
            // buffer pointing where it did.
            DataTable table = null;
            if (!string.IsNullOrEmpty(strTableName) && CDB_SETTING.DS_COMMON.Tables.Contains(strTableName))
            {
                table = CDB_SETTING.DS_COMMON.Tables[strTableName];
            }
            if (table == null)
            {
                return;
            }
            // Table numbers without a case here are looked up and then ignored.
            switch (tableNo)
            {
                case CEnum.DBTBL_INTEGER.db_appInfo: dtblAppInfo = table; break;
                case CEnum.DBTBL_INTEGER.db_option: dtblOption = table; break;
                case CEnum.DBTBL_INTEGER.db_loginInfo: dtblLoginInfo = table; break;
                case CEnum.DBTBL_INTEGER.db_contactlist: dtblContactList = table; break;
                case CEnum.DBTBL_INTEGER.db_dialhistory: dtblDialHistory = table; break;
                case CEnum.DBTBL_INTEGER.db_functionlist: dtblFunctionList = table; break;
                case CEnum.DBTBL_INTEGER.db_functionKey: dtblFunctionKey = table; break;
                case CEnum.DBTBL_INTEGER.db_LDAP_Server_List: dtblLdapServerList = table; break;
                case CEnum.DBTBL_INTEGER.db_Contact_Group_List: dtblContactGroupList = table; break;
                case CEnum.DBTBL_INTEGER.db_myList: dtblMyList = table; break;
                case CEnum.DBTBL_INTEGER.db_myListTab: dtblMYListTab = table; break;
                case CEnum.DBTBL_INTEGER.db_myListContactGroup: dtblMyListContactGroup = table; break;
                case CEnum.DBTBL_INTEGER.db_NetworkServer: dtblServer = table; break;
                case CEnum.DBTBL_INTEGER.db_absentMsgIconLink: dtblAbsentMsgIconLink = table; break;
                case CEnum.DBTBL_INTEGER.db_DefTransFunctList: dtblDefTransFunctList = table; break;
            }
        }

        /// <summary>
        /// Points every buffer of a database's tables at the tables just loaded.
        /// </summary>
        public static void RefreshDataBuffer(CEnum.DB_INTEGER databaseNo)
        {
            // The application database holds only the appInfo table, so only that buffer is
            // rebound.
            if (databaseNo == CEnum.DB_INTEGER.DB_APPINFO)
            {
                UpdateDataBuffer(CEnum.DBTBL_INTEGER.db_appInfo, CDB_SETTING.GetTableName(CEnum.DBTBL_INTEGER.db_appInfo));
                return;
            }
            // Each integer from 0 to db_MyUsingPhone is cast to a table number and passed on;
            // numbers with no case in UpdateDataBuffer bind nothing.
            for (int i = 0; i <= (int)CEnum.DBTBL_INTEGER.db_MyUsingPhone; i++)
            {
                CEnum.DBTBL_INTEGER tableNo = (CEnum.DBTBL_INTEGER)i;
                UpdateDataBuffer(tableNo, CDB_SETTING.GetTableName(tableNo));
            }
        }

        /// <summary>
        /// Makes sure the contact grid's table of that name exists and has its Location column.
        /// </summary>
        public static void AddLocation(string strTableName)
        {
            // A null or empty name does nothing.
            if (string.IsNullOrEmpty(strTableName))
            {
                return;
            }
            // Locking the dataset keeps the find-or-create step whole against other code that
            // locks g_dsContactListInfo.
            lock (g_dsContactListInfo)
            {
                // The DataTableCollection indexer gives null for an unknown name, which is what
                // triggers creation.
                DataTable table = g_dsContactListInfo.Tables[strTableName];
                if (table == null)
                {
                    table = CreateContactListTable(strTableName);
                    g_dsContactListInfo.Tables.Add(table);
                }
                // Tables added to the dataset elsewhere without a Location column get one here;
                // new tables already have it from CreateContactListTable.
                if (!table.Columns.Contains(CSchema.Location))
                {
                    table.Columns.Add(CSchema.Location, typeof(object));
                }
            }
        }

        /// <summary>
        /// The columns of the contact grid, one row per contact (personal, common, speed dial,
        /// My List or network).
        /// </summary>
        private static DataTable CreateContactListTable(string strTableName)
        {
            // The column names and types are the schema every grid table shares; code that fills
            // or reads rows relies on them.
            DataTable table = new DataTable(strTableName);
            table.Columns.Add("contactID", typeof(int));
            table.Columns.Add("Contact", typeof(string));
            table.Columns.Add("DisplayName", typeof(string));
            table.Columns.Add("ContactType", typeof(CEnum.CAContactType));
            table.Columns.Add("ContactGroup", typeof(object));
            table.Columns.Add("PhoneType", typeof(int));
            table.Columns.Add("SpeedDialType", typeof(int));
            table.Columns.Add(CSchema.PhoneOffice, typeof(string));
            table.Columns.Add(CSchema.PhoneMobile, typeof(string));
            table.Columns.Add(CSchema.PhoneHome, typeof(string));
            table.Columns.Add(CSchema.PhoneSecretary, typeof(string));
            table.Columns.Add(CSchema.VoiceMail, typeof(string));
            table.Columns.Add(CSchema.IsCentralizedVM, typeof(bool));
            table.Columns.Add(CSchema.IsManualKeyInVM, typeof(bool));
            table.Columns.Add(CSchema.Email, typeof(string));
            table.Columns.Add(CSchema.EmailToSMS, typeof(string));
            table.Columns.Add("Door", typeof(string));
            table.Columns.Add("Sensor", typeof(string));
            table.Columns.Add("Status", typeof(string));
            table.Columns.Add(CSchema.ExtFlag, typeof(int));
            table.Columns.Add(CSchema.Ext_Flag, typeof(int));
            table.Columns.Add(CSchema.ExtStatus, typeof(CDataStrucMain.LineStatus));
            table.Columns.Add(CSchema.CAStatus, typeof(CDataStrucMain.ExtensionStatus));
            table.Columns.Add(CSchema.AbsentMsg, typeof(string));
            table.Columns.Add(CSchema.FwdDND, typeof(string));
            table.Columns.Add(CSchema.IsICDGroup, typeof(bool));
            table.Columns.Add(CSchema.ICDStatus, typeof(object));
            table.Columns.Add("ICDGroupExt", typeof(string));
            table.Columns.Add(CSchema.PBXAssocId, typeof(int));
            table.Columns.Add(CSchema.ServerID, typeof(string));
            table.Columns.Add(CSchema.Tab_Group, typeof(int));
            table.Columns.Add("TabGroupIndex", typeof(int));
            table.Columns.Add(CSchema.Location, typeof(object));
            return table;
        }

        #endregion

        #region Lists

        /// <summary>
        /// Notes a parked call (call id and park area device) for the console's park list.
        /// </summary>
        public static void AddParkCalledItem(string strCallID, string strParkedDevNo)
        {
            // Before InitDataBuffer has created the table, parked calls are silently not recorded.
            if (dtblParkedCall == null)
            {
                return;
            }
            lock (dtblParkedCall)
            {
                // Values go in column order: CallID, then ParkedDevNo.
                dtblParkedCall.Rows.Add(strCallID, strParkedDevNo);
            }
        }

        /// <summary>
        /// Forgets the speed dials of all tenants (before they are acquired again).
        /// </summary>
        public static void ClearAllTenantSpeedDialMemory()
        {
            // The eight per-tenant lists are dropped, but the combined list is emptied in place,
            // so any holder of that list sees it empty.
            lstSpeedDialTenant1 = null;
            lstSpeedDialTenant2 = null;
            lstSpeedDialTenant3 = null;
            lstSpeedDialTenant4 = null;
            lstSpeedDialTenant5 = null;
            lstSpeedDialTenant6 = null;
            lstSpeedDialTenant7 = null;
            lstSpeedDialTenant8 = null;
            if (g_lstAllTenantSpeedDial != null)
            {
                g_lstAllTenantSpeedDial.Clear();
            }
        }

        /// <summary>
        /// Turns the cached extension-group member rows (cadb_ExtensionGroupMember, columns named
        /// after the ExtensionGroupMember fields) into a dictionary by extension number, and
        /// collects the numbers. Null when the rows cannot be converted.
        /// </summary>
        public static Dictionary<string, CDataStructGetListMember.ExtensionGroupMember> ConvertExtensionGroupMemberDataTableToDictionary(DataTable dtblMember, ref ArrayList alExtNumber)
        {
            // Null input gives null and leaves alExtNumber untouched.
            if (dtblMember == null)
            {
                return null;
            }
            try
            {
                Dictionary<string, CDataStructGetListMember.ExtensionGroupMember> members = new Dictionary<string, CDataStructGetListMember.ExtensionGroupMember>();
                // A null list is created and handed back through ref; an existing list is added
                // to, not cleared.
                if (alExtNumber == null)
                {
                    alExtNumber = new ArrayList();
                }
                // Convert.ToInt32 throws on DBNull or non-numeric values; the catch then returns
                // null for the whole table, though numbers already added to alExtNumber stay
                // there.
                foreach (DataRow row in dtblMember.Rows)
                {
                    CDataStructGetListMember.ExtensionGroupMember member = new CDataStructGetListMember.ExtensionGroupMember();
                    member.deviceNo = Convert.ToInt32(row["deviceNo"]);
                    member.deviceNumber = row["deviceNumber"].ToString();
                    member.extGroupNo = Convert.ToInt32(row["extGroupNo"]);
                    member.memberName = row["memberName"].ToString();
                    member.numberOfBch = Convert.ToInt32(row["numberOfBch"]);
                    member.psNo = Convert.ToInt32(row["psNo"]);
                    // The first row for a number wins; for rows "101", "102", "101" the dictionary
                    // holds two members and alExtNumber gets "101", "102".
                    if (!members.ContainsKey(member.deviceNumber))
                    {
                        members.Add(member.deviceNumber, member);
                        alExtNumber.Add(member.deviceNumber);
                    }
                }
                return members;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CDataBuffer - ConvertExtensionGroupMemberDataTableToDictionary] " + ex.Message);
                return null;
            }
        }

        #endregion

        #region Features

        /// <summary>
        /// Conference rooms are offered to every mode but basic, and in server mode only when the
        /// user's class of service allows group calls.
        /// </summary>
        public static bool IsAllowEnableConferenceFeature()
        {
            // Basic mode never offers conference rooms, whatever the class of service.
            if (CurrentCAMode == CEnum.CAMode.basic)
            {
                return false;
            }
            // Outside server mode the result is true; in server mode it is true only when
            // IsConfGroupCOSSettingEnabled is true.
            return !boIsServerMode || IsConfGroupCOSSettingEnabled;
        }

        /// <summary>
        /// Follow me (calls made from another phone) exists for the virtual desk phone and the
        /// hot-desk login ports, which dial through CDataBuffer.MakeCall.
        /// </summary>
        public static bool IsVisibleFollowMe()
        {
            // Every other port type hides follow me.
            return Port_Type == CDataStrucMain.PortType.DESK_VPHONE
                || Port_Type == CDataStrucMain.PortType.HOTDESK_ELOGIN;
        }

        /// <summary>
        /// True while calls are routed to a follow-me phone other than the office phone.
        /// </summary>
        public static bool IsEnableOfFollowMeBehavior()
        {
            // All three must hold: a port type that shows follow me, a follow-me type other than
            // Office, and a stored number.
            return IsVisibleFollowMe()
                && FollowMeType != CEnum.FollowMeType.Office
                && !string.IsNullOrEmpty(strFollowMePhoneNumber);
        }

        /// <summary>
        /// Empty when follow me is inactive; otherwise the stored number after CDialModifier's
        /// dialling changes, called with an empty second argument and false.
        /// </summary>
        private static string GetFollowMeNumber()
        {
            if (!IsEnableOfFollowMeBehavior())
            {
                return string.Empty;
            }
            return CDialModifier.GetInstance().ModifyPhoneNumber(strFollowMePhoneNumber, string.Empty, false);
        }

        /// <summary>
        /// A plain call is placed with the Normal request type.
        /// </summary>
        public static bool MakeCall(string strOrgCallNumber, string strCalledNumber)
        {
            return MakeCall(CDataStrucMain.RequestType.Normal, strOrgCallNumber, strCalledNumber);
        }

        /// <summary>
        /// Every call placed through these overloads carries the follow-me number, so an active
        /// follow-me phone applies to each one; the last argument is always empty.
        /// </summary>
        public static bool MakeCall(CDataStrucMain.RequestType requestType, string strOrgCallNumber, string strCalledNumber)
        {
            return CClientEngineClientIF.MakeCall(requestType, strOrgCallNumber, strCalledNumber, GetFollowMeNumber(), string.Empty);
        }

        /// <summary>
        /// Dials from a call already set up (strCallID), as a consultation.
        /// </summary>
        public static bool MakeCall(string strOrgCallNumber, string strCallID, string strCalledNumber)
        {
            // The consultation dial also carries the follow-me number.
            return CClientEngineClientIF.MakeCall(strOrgCallNumber, strCallID, strCalledNumber, GetFollowMeNumber(), string.Empty);
        }

        #endregion

        /// <summary>
        /// Writes the buffered login and PBX data to the trace log.
        /// </summary>
        public static void PrintAllData()
        {
            // Logs one line of login and PBX identity values for tracing.
            CDebugLog.writeInfo("[CDataBuffer] Ext=" + strExt + " IP=" + strIP + " Port=" + intPBXPort
                + " Mode=" + CurrentCAMode + " ServerMode=" + boIsServerMode
                + " PortType=" + Port_Type + " PBXType=" + PBX_Type
                + " SystemID=" + SystemID + " Software=" + Software_Version + " CTI=" + CTI_Version
                + " Region=" + Region_Code + " PBXNumber=" + PbxNumber);
            // Lists that were never acquired are logged as 0, not skipped.
            CDebugLog.writeInfo("[CDataBuffer] Lists: Trunk=" + Count(lstTrunkGroupList)
                + " TrunkMember=" + Count(lstGetTrunkGroupMember)
                + " ExtGroup=" + Count(lstGetExtensionGroupList)
                + " VMGroup=" + Count(lstVMGroupList)
                + " Broadcast=" + Count(lstBroadcastGroupList)
                + " Feature=" + Count(lstFeatureList)
                + " Doorphone=" + Count(lstDoorphoneList)
                + " Sensor=" + Count(lstExternalSensorList)
                + " Park=" + Count(lstParkDevice)
                + " MessageWaiting=" + Count(lstMessageWaiting)
                + " SpeedDial=" + Count(lstSystemSpeedDial));
        }

        /// <summary>
        /// Null counts as zero, so PrintAllData can run before any list is acquired.
        /// </summary>
        private static int Count(ICollection list)
        {
            return list == null ? 0 : list.Count;
        }
    }
}
