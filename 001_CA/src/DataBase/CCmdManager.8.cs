/*
 * Seeds and repairs the in-memory settings tables held in CDB_SETTING and CDataBuffer, and calls
 * UpdateTable after each change to write that table to the application or user SQLite database.
 * CreateDefaultDataTable runs the seeding methods in a fixed order. Most Initial methods add
 * default rows only when their table is empty. The app-info, option and login methods also fill
 * DBNull columns on an existing first row and refresh CA_Version. SetFirstSettings then rewrites
 * dial-modification rows 6 to 9 and some option and app-info values from the first app-info row,
 * so it relies on InitialDialModification having created ten rows. CloseConnection and
 * MessageWaitingLimitation handle shutting a connection and trimming the message log.
 */
using System;
using System.Data;
using System.Data.SQLite;

using CA.Common;
using CA.Main;
using static CA.Main.CEnum;
namespace CA.DataBase {
    internal partial class CCmdManager
    {
        /// <summary>
        /// Closes and disposes the connection only when its state prints as "Open"; a null or
        /// already closed connection is left untouched. Executing and Fetching states are only
        /// logged, and the close still goes ahead.
        /// </summary>
        public static void CloseConnection(SQLiteConnection sConn) {
            try {
                if (sConn != null && sConn.State.ToString().Equals("Open")) {
                    if (sConn.State == ConnectionState.Executing) {
                        LoggerIF.CErrorLog.writeError("[CCmdManager- CloseConnection] - Database is executing.");
                    } else if (sConn.State == ConnectionState.Fetching) {
                        LoggerIF.CErrorLog.writeError("[CCmdManager- CloseConnection] - Database is Fetching.");
                    }
                    sConn.Close();
                    sConn.Dispose();
                }
            } catch (Exception ex) {
                // On any failure while closing, both shared connection references are cleared
                // before logging, so later code sees no connection rather than one in an unknown
                // state.
                CDB_SETTING.APP_SQCONN = null;
                CDB_SETTING.USER_SQCONN = null;

                EventDatabaseError("[CCmdManager- CloseConnection]", ex);
            }
        }

        /// <summary>
        /// Appends the exception message directly after the caller's tag with no separator, giving
        /// lines such as "[CCmdManager- CloseConnection]database is locked".
        /// </summary>
        static void EventDatabaseError(string strClass, Exception ex) {
            LoggerIF.CErrorLog.writeError(strClass + ex.Message.ToString());
        }

        /// <summary>
        /// The order matters: InitialDialModification must run before SetFirstSettings, which
        /// indexes dial-modification rows 6 to 9. InitialOption runs first so that the option row
        /// exists when SetFirstSettings looks it up. The absent-message methods use the current
        /// extension in CDataBuffer.strExt, so they seed rows per extension. InitialAppInfo is not
        /// called here, but SetFirstSettings reads app-info row 0, so that row must already be
        /// loaded.
        /// </summary>
        public static void CreateDefaultDataTable(bool bIsUpgrade) {
            InitialOption(bIsUpgrade);
            InitialFunctionList();
            InitialKeyMapping();
            InitialLoginInfo();
            InitialDialModification();
            InitialOptionSupervisor();
            InitialContactGroupList();
            InitialFunctionKeyInfo();
            InitialLdapServerList();
            InitialLdapNameList();
            InitialAbsentMessageIcon(CA.Main.CDataBuffer.strExt);
            InitialAbsentMsgIconLink(CA.Main.CDataBuffer.strExt);
            InitialDefTranslatedFunctList(bIsUpgrade);
            SetFirstSettings(bIsUpgrade);
            InitialMYListTabGroup();
        }

        //Initialize cadb_appinfo table
        public static void InitialAppInfo() {
            DataRow row = null;
            // Uses the full bounds of the primary screen, not its working area, as the basis for
            // centring the main window.
            System.Drawing.Rectangle rcWorkingArea = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            // A main form is constructed only so its default Bounds can be read for the centring
            // maths below.
            Components.CForm.CMainForm callerMainForm = new Components.CForm.CMainForm();
            System.Drawing.Rectangle frmMainSize = callerMainForm.Bounds;

            // An existing row keeps all user values. Only the version is refreshed and columns
            // that are DBNull, typically ones added to the schema later, get defaults.
            if (CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows.Count != 0) {
                row = CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows[0];

                row["CA_Version"] = System.Windows.Forms.Application.ProductVersion;

                if (row["Y_Height"] == DBNull.Value) {
                    row["Y_Height"] = 0;
                }

                if (row["L_Login_Port_2nd"] == DBNull.Value) {
                    row["L_Login_Port_2nd"] = 33334;
                }

                if (row["Before_Connect"] == DBNull.Value) {
                    row["Before_Connect"] = 1;
                }

                if (row["Before_Is_TLS"] == DBNull.Value) {
                    row["Before_Is_TLS"] = 1;
                }
            } else {
                row = CDB_SETTING.CA_DTBL.DTBL_APPINFO.NewRow();

                row["L_Login_Port"] = 33334;

                row["L_Login_Port_2nd"] = 33334;

                row["CA_Version"] = System.Windows.Forms.Application.ProductVersion;

                // Centres the window. With a 1920x1080 screen and an 800x600 form, X =
                // (1920-800)/2 = 560 and Y = (1080-600)/2 = 240. A form larger than the screen
                // gives a negative location.
                row["X_Location"] = (rcWorkingArea.Width - frmMainSize.Width) / 2;
                row["Y_Location"] = (rcWorkingArea.Height - frmMainSize.Height) / 2;

                row["UserMode"] = 1;
                row["Softphone"] = 0;
                row["Auto_Login"] = 0;
                row["First_Login"] = 0;
                row["Network_ChkBox"] = false;
                row["Y_Height"] = 0;

                row["Before_Connect"] = 1;
                row["Before_Is_TLS"] = 1;

                row["Language"] = "EN_UK";
                row["Access_Code"] = "00";

                CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows.Add(row);
            }

            // Runs in both branches, so the version stamp and any filled defaults are saved on
            // every call.
            UpdateTable(DBTBL_INTEGER.db_appInfo, "cadb_appInfo", DB_INTEGER.DB_APPINFO);
        } //InitialAppInfo()

        //Initialize cadb_Contact_Group table
        public static void InitialContactGroupList() {
            DataRow row = null;

            // Seeds only an empty table, so user-edited groups are never overwritten. The write
            // happens only when seeding.
            if (CDataBuffer.dtblContactGroupList.Rows.Count == 0) {
                row = CDataBuffer.dtblContactGroupList.NewRow();
                row["Group_Name"] = "Business";
                row["Sequence"] = 1;

                CDataBuffer.dtblContactGroupList.Rows.Add(row);

                row = CDataBuffer.dtblContactGroupList.NewRow();
                row["Group_Name"] = "Private";
                row["Sequence"] = 2;

                CDataBuffer.dtblContactGroupList.Rows.Add(row);

                UpdateTable(DBTBL_INTEGER.db_Contact_Group_List, "cadb_Contact_Group_List", DB_INTEGER.DB_USER);
            }
        } //InitialContactGroupList()

        /// <summary>
        /// Handles two cases. If no My List tab table is buffered, the method loads it from the
        /// user database, seeds it if empty, and then throws the temporary table away. If a
        /// buffered table exists but has no rows, the default row is added to it directly.
        /// </summary>
        public static void InitialMYListTabGroup() {
            DataRow row = null;
            if (CDataBuffer.dtblMYListTab == null) {
                // The SELECT text comes from a prefix constant with the table name appended, and
                // it runs on the user database connection.
                string strCmd = CDB_SETTING.QUERY_SELECTALL.STR_MYLISTTAB + "cadb_MyListTab";
                SQLiteDataAdapter sda = new SQLiteDataAdapter(strCmd, CDB_SETTING.USER_SQCONN);
                // A new table is added to DS_COMMON and stored in the buffer only when DS_COMMON
                // has no table of that name yet.
                if (!CDB_SETTING.DS_COMMON.Tables.Contains("cadb_MyListTab")) {
                    CDataBuffer.dtblMYListTab = CDB_SETTING.DS_COMMON.Tables.Add("cadb_MyListTab");
                }
                sda.Fill(CDataBuffer.dtblMYListTab);
                if (CA.Main.CDataBuffer.dtblMYListTab.Rows.Count == 0) {
                    row = CDataBuffer.dtblMYListTab.NewRow();
                    // The row seeded from the database path gets an explicit ID of 1. The row
                    // seeded into an existing buffer below does not set ID.
                    row["ID"] = 1;
                    row["Group_Name"] = "My List";
                    row["Sequence"] = 1;

                    CDataBuffer.dtblMYListTab.Rows.Add(row);

                    UpdateTable(DBTBL_INTEGER.db_myListTab, "cadb_MyListTab", DB_INTEGER.DB_USER);
                }
                // Clears, disposes, detaches from DS_COMMON and nulls the temporary table once the
                // database holds the default row, so later code finds the buffer null again and
                // reloads it from the database.
                CDataBuffer.dtblMYListTab.Rows.Clear();
                CDataBuffer.dtblMYListTab.Dispose();
                CDB_SETTING.DS_COMMON.Tables.Remove("cadb_MyListTab");
                CDataBuffer.dtblMYListTab = null;
                sda.Dispose();
                sda = null;
            } else if (CDataBuffer.dtblMYListTab != null && CDataBuffer.dtblMYListTab.Rows.Count == 0) {
                row = CDataBuffer.dtblMYListTab.NewRow();
                row["Group_Name"] = "My List";
                row["Sequence"] = 1;

                CDataBuffer.dtblMYListTab.Rows.Add(row);

                UpdateTable(DBTBL_INTEGER.db_myListTab, "cadb_MyListTab", DB_INTEGER.DB_USER);
            }
        }

        //Initialize cadb_option table
        public static void InitialOption(bool bIsUpgrade) {
            DataRow row = null;

            // A fresh install gets a full default row. An existing row gets only its DBNull
            // columns filled, with a few choices depending on bIsUpgrade.
            if (CDB_SETTING.CA_DTBL.DTBL_OPTION.Rows.Count == 0) {
                row = CDB_SETTING.CA_DTBL.DTBL_OPTION.NewRow();

                row["SELECTED_LANG"] = 0;
                row["PRE_LANG"] = "";

                row["Min_App"] = 0;
                row["Call_PopUp"] = 0;
                row["Outlook_PopUp"] = 0;
                row["P_Auto_Transfer"] = true;
                row["P_ICD_History"] = false;

                row["S_Outside_Chkbox"] = false;
                row["S_Intercom_ChkBox"] = false;
                row["S_Doorphone_Chkbox"] = true;
                // The default doorphone sound is a path under the application's startup folder,
                // for example <startup>\sound\DoorPhone.wav.
                row["S_Doorphone"] = CLanguageHandler.GetAppStartUpPath() + "\\sound\\DoorPhone.wav";
                row["S_Sensor_ChkBox"] = false;

                row["VM_Auto"] = false;
                row["VMA_Use"] = true;
                row["PBX_Chkbox"] = false;
                row["DM_Min_Digit"] = 7;
                row["DM_Remove_Zero"] = true;

                row["AutoMin"] = false;
                row["IconDisplay"] = 0;

                row["Option_SearchDial"] = (Int32)1;
                row["CC_DiplayMode"] = 0;

                // Server mode starts on option sheet 8, other modes on sheet 0.
                if (CA.Main.CDataBuffer.boIsServerMode)
                    row["Option_Sheet"] = 8;
                else
                    row["Option_Sheet"] = 0;

                row["Auto_Idle"] = 1;
                row["Auto_Idle_Minute"] = 5;
                row["Auto_Idle_Second"] = 0;

                row["Assign_On_Close"] = 1;
                row["Clear_On_Start"] = 1;

                row["Assign_On_Close_Funct_Name"] = "";
                row["Clear_On_Start_Funct_Name"] = "";
                row["Assign_On_Close_Server_Funct_Name"] = "";
                row["Clear_On_Start_Server_Funct_Name"] = "";

                row["ContactNameAutoUpdate"] = false;
                row["RemoveFirstDigit"] = true;
                row["iLink"] = false;
                row["IsUMSelected"] = false;
                row["UM_IPAddress"] = "";
                row["UM_Mailbox"] = "";
                row["UM_Pwd"] = "";
                row["UM_TimerIndex"] = 0;
                row["UM_WebmcURL"] = "";

                row["CallCtrl_PopUp"] = true;
                // OUTLOOK_PRESENCEWIDTH is a constant from the enclosing class and is also used
                // below for rows that lack this value.
                row["Outlook_PresenceWidth"] = OUTLOOK_PRESENCEWIDTH;
                row["P_Unscreened_Transfer"] = false;

                CDB_SETTING.CA_DTBL.DTBL_OPTION.Rows.Add(row);

                UpdateTable(DBTBL_INTEGER.db_option, "cadb_option", DB_INTEGER.DB_USER);
            } else {
                row = CDB_SETTING.CA_DTBL.DTBL_OPTION.Rows[0];

                if (row["CC_DiplayMode"] == DBNull.Value) {
                    row["CC_DiplayMode"] = 0;
                }

                if (row["VMA_Use"] == DBNull.Value) {
                    row["VMA_Use"] = true;
                }

                if (row["Option_SearchDial"] == DBNull.Value) {
                    // A missing search-dial option becomes 0 when upgrading and 1 otherwise. A new
                    // row always gets 1.
                    if (bIsUpgrade) {
                        row["Option_SearchDial"] = 0;
                    } else {
                        row["Option_SearchDial"] = 1;
                    }
                }

                // On a non-upgrade run, an empty doorphone path is restored to the bundled sound
                // file.
                if (row["S_Doorphone"] == DBNull.Value && bIsUpgrade == false) {
                    row["S_Doorphone"] = CLanguageHandler.GetAppStartUpPath() + "\\sound\\DoorPhone.wav";
                }

                // On a non-upgrade run, the doorphone checkbox is turned on even when the user had
                // switched it off. On an upgrade, the stored value, including DBNull, is kept.
                if ((row["S_Doorphone_Chkbox"] == DBNull.Value || (bool)row["S_Doorphone_Chkbox"] == false) && bIsUpgrade == false) {
                    row["S_Doorphone_Chkbox"] = true;
                }

                if (row["P_Unscreened_Transfer"] == DBNull.Value) {
                    row["P_Unscreened_Transfer"] = false;
                }

                if (row["RemoveFirstDigit"] == DBNull.Value) {
                    row["RemoveFirstDigit"] = true;
                }

                if (row["iLink"] == DBNull.Value) {
                    row["iLink"] = false;
                }

                row = CDB_SETTING.CA_DTBL.DTBL_OPTION.Rows[0];
                // All six unified-messaging columns are reset together, but only when IsUMSelected
                // is DBNull. The other UM columns are not checked on their own.
                if (row["IsUMSelected"] == DBNull.Value) {
                    row["IsUMSelected"] = false;
                    row["UM_IPAddress"] = "";
                    row["UM_Mailbox"] = "";
                    row["UM_Pwd"] = "";
                    row["UM_TimerIndex"] = 0;
                    row["UM_WebmcURL"] = "";
                }

                if (row["CallCtrl_PopUp"] == DBNull.Value) {
                    row["CallCtrl_PopUp"] = true;
                }

                if (row["Outlook_PresenceWidth"] == DBNull.Value) {
                    row["Outlook_PresenceWidth"] = OUTLOOK_PRESENCEWIDTH;
                }

                UpdateTable(DBTBL_INTEGER.db_option, "cadb_option", DB_INTEGER.DB_USER);
            }
        } //InitialOption()

        /// <summary>
        /// Applies region-based dial rules and first-run values. It reads Language, Access_Area and
        /// Access_Code from app-info row 0, rewrites dial-modification rows 6 to 9 by area code,
        /// then sets language and DM_Others on the option row and the sound browse folders on the
        /// app-info row. Any exception, including a missing row 0 or fewer than ten dial rows, is
        /// caught and logged, so later steps are skipped silently.
        /// </summary>
        private static void SetFirstSettings(bool bIsUpgrade) {
            try {
                // Indexing Rows[0] throws when the app-info table is empty, so the null check
                // below never sees a missing row; the catch at the end handles that case.
                DataRow AppInfoRow = CDB_SETTING.CA_DTBL.DTBL_APPINFO.Rows[0];
                DataTable DialModifyTable = CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY;

                if (AppInfoRow != null) {
                    string strLanguage = Convert.ToString(AppInfoRow["Language"]);
                    // Convert.ToString turns a DBNull column into an empty string, so a missing
                    // area code falls into the default case.
                    string strAreaCode = Convert.ToString(AppInfoRow["Access_Area"]);
                    string strAccessCode = Convert.ToString(AppInfoRow["Access_Code"]);

                    if (DialModifyTable != null) {
                        // Area codes "1" and "7" fill all four rows 6 to 9 with fixed values. Any
                        // other code changes only rows 8 and 9, taking the values from the stored
                        // codes.
                        switch (strAreaCode) {
                            case "1":
                                DialModifyTable.Rows[6]["LeadNo_Remove"] = "0";
                                DialModifyTable.Rows[6]["No_Added"] = "0";
                                DialModifyTable.Rows[7]["LeadNo_Remove"] = "1";
                                DialModifyTable.Rows[7]["No_Added"] = "1";
                                DialModifyTable.Rows[8]["LeadNo_Remove"] = "+1";
                                DialModifyTable.Rows[8]["No_Added"] = "1";
                                DialModifyTable.Rows[9]["LeadNo_Remove"] = "+";
                                DialModifyTable.Rows[9]["No_Added"] = "011";
                                break;
                            case "7":
                                DialModifyTable.Rows[6]["LeadNo_Remove"] = "0";
                                DialModifyTable.Rows[6]["No_Added"] = "0";
                                DialModifyTable.Rows[7]["LeadNo_Remove"] = "8";
                                DialModifyTable.Rows[7]["No_Added"] = "8";
                                DialModifyTable.Rows[8]["LeadNo_Remove"] = "+7";
                                DialModifyTable.Rows[8]["No_Added"] = "8";
                                DialModifyTable.Rows[9]["LeadNo_Remove"] = "+";
                                DialModifyTable.Rows[9]["No_Added"] = "810";
                                break;
                            default:
                                // Worked example: with Access_Area "44" and Access_Code "00", row
                                // 8 removes "+44" and adds "0", and row 9 removes "+" and adds
                                // "00". An international number typed with a leading "+" is
                                // rewritten with the stored access code.
                                DialModifyTable.Rows[8]["LeadNo_Remove"] = "+" + strAreaCode;
                                DialModifyTable.Rows[8]["No_Added"] = "0";
                                DialModifyTable.Rows[9]["LeadNo_Remove"] = "+";
                                DialModifyTable.Rows[9]["No_Added"] = strAccessCode;
                                break;
                        }

                        // Saved through CWrapManager rather than this class's UpdateTable. The
                        // table disposed next is the same shared DTBL_DIALMODIFY instance, not a
                        // copy.
                        CWrapManager.UpdateTable(DialModifyTable, CA.Main.CEnum.DBTBL_INTEGER.db_dialmodification);
                        DialModifyTable.Dispose();
                    }

                    // The option fields are set only when CWrapManager finds the record with key 1
                    // in the option table.
                    if (CWrapManager.Find(1, DBTBL_INTEGER.db_option)) {
                        CWrapManager.Set("PRE_LANG", strLanguage);
                        // The app-info language moves into PRE_LANG, while the selected-language
                        // index is reset to 0 and ADD_LANG is cleared.
                        CWrapManager.Set("SELECTED_LANG", 0);
                        CWrapManager.Set("ADD_LANG", "");

                        // DM_Others follows the same area-code split as the dial rows: "1" for
                        // area 1, "8" for area 7, empty otherwise.
                        switch (strAreaCode) {
                            case "1":
                                CWrapManager.Set("DM_Others", "1");
                                break;
                            case "7":
                                CWrapManager.Set("DM_Others", "8");
                                break;
                            default:
                                CWrapManager.Set("DM_Others", "");
                                break;
                        }

                        CWrapManager.UpdateTable(DBTBL_INTEGER.db_option);
                        LoggerIF.CDebugLog.writeInfo("[End-COption] Set the default settings for first timer");
                    }

                    if (CWrapManager.Find(1, DBTBL_INTEGER.db_appInfo)) {
                        string strPath = string.Empty;

                        // An upgrade points the file-browse dialogs at the process's current
                        // working directory. A fresh setup points them at the bundled sound
                        // folder.
                        if (bIsUpgrade) {
                            strPath = System.Environment.CurrentDirectory;
                        } else {
                            strPath = CLanguageHandler.GetAppStartUpPath() + "\\sound";
                        }

                        CWrapManager.Set("OptionBrowseRingDoorphoneFile", strPath);
                        CWrapManager.Set("OptionBrowseRingOutsideFile", strPath);

                        CWrapManager.Set("OptionBrowseRingIntercomFile", strPath);
                        CWrapManager.Set("OptionBrowseRingSensorFile", strPath);

                        // First_Login is reset to 0 on the app-info record together with the
                        // browse paths.
                        CWrapManager.Set("First_Login", 0);

                        CWrapManager.UpdateTable(DBTBL_INTEGER.db_appInfo);
                    }
                }
            } catch (Exception ex) {
                // The log tag names COptions, not this class, which helps when searching the logs.
                LoggerIF.CErrorLog.writeError("[COptions-SetFirstSettings]" + ex.Message.ToString());
            }
        }

        //Initialize cadb_supervisor table
        private static void InitialOptionSupervisor() {
            // Seeds the single supervisor display row only when the table is empty. Colours are
            // stored as ARGB integers, and both thresholds are stored as text: "5" and "05'00".
            DataRow Optionrow = null;
            if (CDB_SETTING.CA_DTBL.DTBL_ICDSP.Rows.Count == 0) {
                Optionrow = CDB_SETTING.CA_DTBL.DTBL_ICDSP.NewRow();
                Optionrow["CWC_BgColor"] = System.Drawing.Color.Red.ToArgb();
                Optionrow["LWT_BgColor"] = System.Drawing.Color.Red.ToArgb();
                Optionrow["CWC_FontColor"] = System.Drawing.Color.Black.ToArgb();
                Optionrow["LWT_FontColor"] = System.Drawing.Color.Black.ToArgb();
                Optionrow["Threshold_NoCall"] = "5";
                Optionrow["Threshold_WaitTime"] = "05'00";
                Optionrow["LWC_Blink"] = true;
                Optionrow["CWC_Blink"] = true;

                CDB_SETTING.CA_DTBL.DTBL_ICDSP.Rows.Add(Optionrow);
                UpdateTable(DBTBL_INTEGER.db_icdsp, "cadb_supervisor", DB_INTEGER.DB_USER);
            }
        }

        //Initialize cadb_functionlist table
        private static void InitialFunctionList() {
            // i1 walks FN_Value two entries per row, so row i takes FN_Value[2i] as its name and
            // FN_Value[2i+1] as its AM mode. The array must therefore hold at least 12 entries.
            int i1 = 0;
            DataRow FuncRow = null;
            if (CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Rows.Count == 0) {
                for (int i = 0; i < 6; i++) {
                    FuncRow = CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.NewRow();
                    FuncRow["FN_Name"] = CConstant.GetInstance.FN_Value[i1++];
                    FuncRow["AM_Mode"] = CConstant.GetInstance.FN_Value[i1++];
                    FuncRow["Sequence"] = i + 1;

                    FuncRow["Active"] = false;

                    // Only the first function row starts active, with FD_Mode on and both external
                    // and internal modes set to -1. The other five rows start inactive and leave
                    // those columns unset.
                    if (i.Equals(0)) {
                        FuncRow["FD_Mode"] = true;
                        FuncRow["External_Mode"] = -1;
                        FuncRow["Internal_Mode"] = -1;
                        FuncRow["FN_Mode"] = false;
                        FuncRow["Active"] = true;
                    }

                    // Maps the row index to a fixed UM number: rows 1 to 5 get 7, 1, 6, 8 and 2,
                    // and row 0 gets 0.
                    switch (i) {
                        case 1:
                            FuncRow["UM_Number"] = 7;
                            break;
                        case 2:
                            FuncRow["UM_Number"] = 1;
                            break;
                        case 3:
                            FuncRow["UM_Number"] = 6;
                            break;
                        case 4:
                            FuncRow["UM_Number"] = 8;
                            break;
                        case 5:
                            FuncRow["UM_Number"] = 2;
                            break;
                        default:
                            FuncRow["UM_Number"] = 0;
                            break;
                    }

                    CDB_SETTING.CA_DTBL.DTBL_FUNCTIONLIST.Rows.Add(FuncRow);
                }

                UpdateTable(DBTBL_INTEGER.db_functionlist, "cadb_functionlist", DB_INTEGER.DB_USER);
            }
        }

        //InitialDefTranslatedFunctList
        private static void InitialDefTranslatedFunctList(bool bIsUpgrade) {
            DataRow newRow = null;

            try {
                // The non-short-circuit | evaluates both sides. The list is rebuilt when it is
                // empty or on every upgrade, so an upgrade replaces all stored translations with
                // the current language files.
                if ((CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Rows.Count == 0) | bIsUpgrade) {
                    // Clearing before the rebuild stops an upgrade from duplicating rows for
                    // languages that are already stored.
                    CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Clear();
                    object[] availableLangs = CLanguageHandler.GetAvailableLanguage();

                    if (availableLangs != null && availableLangs.Length != 0) {
                        for (int i = 0; i < availableLangs.Length; i++) {
                            CEnum.LangComboBox langItem = (CEnum.LangComboBox)availableLangs[i];
                            // Each returned row is read by position: column 1 is stored as the
                            // English text and column 0 as the translated text.
                            DataRow[] defTransFuncts = CLanguageHandler.GetDefTransFunctList(langItem.ID);

                            foreach (DataRow defTransFunctItem in defTransFuncts) {
                                newRow = CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.NewRow();

                                newRow["FN_LANG"] = langItem.ID;
                                newRow["FN_EN_TXT"] = defTransFunctItem[1];
                                newRow["FN_OTH_TXT"] = defTransFunctItem[0];

                                CDB_SETTING.CA_DTBL.DTBL_DEFTRANSLATEDFUNCTLIST.Rows.Add(newRow);
                            }
                        }
                    }

                    // Runs even when no language is available, so on an upgrade the cleared table
                    // is written back with no rows.
                    UpdateTable(DBTBL_INTEGER.db_DefTransFunctList, "cadb_DefTransFunctList", DB_INTEGER.DB_USER);
                }
            } catch (Exception ex) {
                // The log tag names SetupDBUser rather than this method.
                LoggerIF.CErrorLog.writeError("[CCmdManager- SetupDBUser]" + ex.Message.ToString());
            }
        }

        //Initialize cadb_dialmodification table
        private static void InitialDialModification() {
            // Creates exactly ten blank rule rows. SetFirstSettings later fills rows 6 to 9, which
            // it can only do if all ten exist.
            DataRow row = null;
            if (CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Rows.Count == 0) {
                for (int i = 0; i < 10; i++) {
                    row = CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.NewRow();

                    row["LeadNo_Remove"] = "";
                    row["No_Added"] = "";

                    CDB_SETTING.CA_DTBL.DTBL_DIALMODIFY.Rows.Add(row);
                }

                UpdateTable(DBTBL_INTEGER.db_dialmodification, "cadb_dialmodification", DB_INTEGER.DB_USER);
            }
        }

        //Initialize cadb_ldaplist table
        private static void InitialLdapServerList() {
            // Seeds ten blank server-name slots on first run. Existing slots are never padded or
            // trimmed.
            DataRow row = null;
            if (CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows.Count == 0) {
                for (int i = 0; i < 10; i++) {
                    row = CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.NewRow();

                    row["Server_Name"] = "";

                    CDB_SETTING.CA_DTBL.DTBL_LDAPSERVERLIST.Rows.Add(row);
                }

                UpdateTable(DBTBL_INTEGER.db_LDAP_Server_List, "cadb_LDAP_Server_List", DB_INTEGER.DB_USER);
            }
        }

        //Initialize cadb_LdapNameList table
        private static void InitialLdapNameList() {
            // Seeds ten blank LDAP name-list slots on first run, in the same way as the server
            // list.
            DataRow row = null;
            if (CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Rows.Count == 0) {
                for (int i = 0; i < 10; i++) {
                    row = CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.NewRow();

                    row["Name_List"] = "";

                    CDB_SETTING.CA_DTBL.DTBL_LDAPNAMELIST.Rows.Add(row);
                }

                UpdateTable(DBTBL_INTEGER.db_LDAP_Name_List, "cadb_LDAP_Name_List", DB_INTEGER.DB_USER);
            }
        }

        //Initialize cadb_login table
        public static void InitialLoginInfo() {
            // Pop-up positions below are centred on the primary screen's full bounds. For example,
            // 1920x1080 gives a location of (960, 540).
            System.Drawing.Rectangle rcWorkingArea = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            DataRow row = null;

            if (CDB_SETTING.CA_DTBL.DTBL_LOGIN.Rows.Count != 0) {
                row = CDB_SETTING.CA_DTBL.DTBL_LOGIN.Rows[0];

                row["CA_Version"] = System.Windows.Forms.Application.ProductVersion;
                if (row["Chat_ChkBox"] == DBNull.Value) {
                    row["Chat_ChkBox"] = true;
                }

                if (row["Call_ChkBox"] == DBNull.Value) {
                    row["Call_ChkBox"] = false;
                }

                // ToString of a DBNull value is an empty string, so a missing or blank
                // contact-group name resets the stored group index to 0.
                if (string.IsNullOrEmpty(row["CB_ContactGroup"].ToString())) {
                    row["CB_ContactGroupIndex"] = 0;
                }

                if (row["CASorting"] == DBNull.Value) {
                    row["CASorting"] = 0;
                }

                if (row["CASortColumn"] == DBNull.Value) {
                    row["CASortColumn"] = "Contact";
                }

                if (row["TMR_X_Location"] == DBNull.Value) {
                    row["TMR_X_Location"] = rcWorkingArea.Width / 2;
                }

                if (row["TMR_Y_Location"] == DBNull.Value) {
                    row["TMR_Y_Location"] = rcWorkingArea.Height / 2;
                }

                if (row["CC_Mode"] == DBNull.Value) {
                    row["CC_Mode"] = 1;
                }

                if (row["Park_Mode"] == DBNull.Value) {
                    row["Park_Mode"] = 1;
                }

                if (row["LDAP_X_Location"] == DBNull.Value) {
                    // -1 is used for the LDAP and speed-dial window positions and the tab index
                    // when no saved value exists.
                    row["LDAP_X_Location"] = -1;
                }

                if (row["LDAP_Y_Location"] == DBNull.Value) {
                    row["LDAP_Y_Location"] = -1;
                }

                if (row["SpeedDialXLocation"] == DBNull.Value) {
                    row["SpeedDialXLocation"] = -1;
                }

                if (row["SpeedDialYLocation"] == DBNull.Value) {
                    row["SpeedDialYLocation"] = -1;
                }
                if (row["Tab_Index"] == DBNull.Value) {
                    row["Tab_Index"] = -1;
                }

                // A missing Tab_Type on an existing row becomes 0, but a brand-new row gets -1
                // below.
                if (row["Tab_Type"] == DBNull.Value) {
                    row["Tab_Type"] = 0;
                }
            } else {
                row = CDB_SETTING.CA_DTBL.DTBL_LOGIN.NewRow();

                row["MissedCall"] = 0;
                row["CC_Mode"] = 1;
                row["Park_Mode"] = 1;
                row["Chat_ChkBox"] = true;
                row["Call_ChkBox"] = false;
                row["CA_Mode"] = 0;

                row["CASortColumn"] = "Contact";
                row["Button_Mode"] = -1;
                row["CB_ContactGroupIndex"] = 0;
                row["CASorting"] = 0;

                row["CA_Version"] = System.Windows.Forms.Application.ProductVersion;

                // The call-control window position is set only for a new row. It is not
                // back-filled on existing rows.
                row["CC_Y_Location"] = rcWorkingArea.Height / 2;
                row["CC_X_Location"] = rcWorkingArea.Width / 2;
                row["TMR_X_Location"] = rcWorkingArea.Width / 2;
                row["TMR_Y_Location"] = rcWorkingArea.Height / 2;
                row["LDAP_X_Location"] = -1;
                row["LDAP_Y_Location"] = -1;

                row["SpeedDialXLocation"] = -1;
                row["SpeedDialYLocation"] = -1;
                row["Tab_Index"] = -1;
                row["Tab_Type"] = -1;

                CDB_SETTING.CA_DTBL.DTBL_LOGIN.Rows.Add(row);
            }

            // Runs in both branches, so the version stamp and any filled defaults are saved every
            // time.
            UpdateTable(DBTBL_INTEGER.db_loginInfo, "cadb_login", DB_INTEGER.DB_USER);
        }

        public static void InitialFunctionKeyInfo() {
            DataRow row = null;
            if (CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Rows.Count == 0) {
                // Thirteen keys are created with Position and ID equal to the index. Key 0 is type
                // 0 with Parameter true and label "Top". Keys 1 to 12 get types 4 to 15 (i + 3)
                // with empty parameter and label.
                for (int i = 0; i < 13; i++) {
                    row = CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.NewRow();
                    row["Position"] = i;
                    row["ID"] = i;
                    if (i == 0) {
                        row["Type"] = i;
                        row["Parameter"] = true;
                        row["Label"] = "Top";
                    } else {
                        row["Type"] = i + 3;
                        row["Parameter"] = string.Empty;
                        row["Label"] = string.Empty;
                    }
                    CDB_SETTING.CA_DTBL.DTBL_FUNCTIONKEY.Rows.Add(row);
                }
            }
            // This write is outside the seeding check, so it runs even when the table already had
            // rows.
            UpdateTable(DBTBL_INTEGER.db_functionKey, "cadb_functionKey", DB_INTEGER.DB_USER);
        }

        public static void InitialAbsentMessageIcon(string strExtNo) {
            DataRow row = null;

            // The filter is built by plain concatenation, for example "ExtNo = '101'". An
            // extension containing a quote would change the filter text.
            string strFilter = "ExtNo = '";
            strFilter += strExtNo;
            strFilter += "'";

            DataRow[] rows = CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Select(strFilter);
            // If any icon row already exists for this extension, nothing is added and nothing is
            // written.
            if (rows.Length != 0) {
                return;
            }

            // Creates 21 icon rows numbered 1 to 21 for the extension.
            for (int i = 0; i < 21; i++) {
                row = CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.NewRow();

                row["IconNo"] = i + 1;
                row["ExtNo"] = strExtNo;

                // The condition is true for i 0 to 5, 19 and 20, so icons 1 to 6, 20 and 21 use
                // the "DEFAULT" image. Icons 7 to 19 start with an empty path.
                if (!(i >= 6 && i != 19) || i == 20) {
                    row["ImagePath"] = "DEFAULT";
                } else {
                    row["ImagePath"] = "";
                }
                CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE.Rows.Add(row);
            }

            UpdateTable(DBTBL_INTEGER.db_absentMessageIcon, "cadb_AbsentMessageIcon", DB_INTEGER.DB_USER);
        }

        public static void InitialAbsentMsgIconLink(string strExtNo) {
            DataRow row = null;

            string strFilter = "ExtNo = '";
            strFilter += strExtNo;
            strFilter += "'";
            // Uses the same per-extension filter and the same early return as the icon table.
            DataRow[] rows = CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Select(strFilter);

            if (rows.Length != 0) {
                return;
            }

            for (int i = 0; i < 6; i++) {
                row = CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.NewRow();
                row["ExtNo"] = strExtNo;
                // Links function n to icon n for n = 1 to 6, matching the first six icons, which
                // have default images. Each link starts with an empty message name.
                row["FuncId"] = i + 1;
                row["IconNo"] = i + 1; 
                row["AbsentMsgName"] = "";
                
                CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Rows.Add(row);
            }

            UpdateTable(DBTBL_INTEGER.db_absentMsgIconLink, "cadb_AbsentMsgIconLink", DB_INTEGER.DB_USER);
        }

        /// <summary>
        /// Trims the message log to the newest CDataBuffer.iMessageLog entries. It sorts a copy of
        /// the table by Date, descending, calls ClearAPIList on the message table, and then adds
        /// back the first iMessageLog rows from the sorted copy.
        /// </summary>
        public static void MessageWaitingLimitation() {
            try {
                DataRow[] drs;
                DataTable dtTemp;
                // Works on a copy because the source table is passed to ClearAPIList before the
                // kept rows are read back.
                dtTemp = CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Copy();
                // A null filter selects every row. Sorting newest first means the loop below keeps
                // the most recent messages.
                drs = dtTemp.Select(null, "Date DESC");
                DataRow drTemp = null;

                ClearAPIList(DBTBL_INTEGER.db_message);
                if (drs != null) {
                    for (int i = 0; i < drs.Length; i++) {
                        // Example: with 30 messages and iMessageLog = 20, the 20 newest are
                        // re-added and the loop stops at i = 20. A limit of 0 or below re-adds
                        // none.
                        if (i < CDataBuffer.iMessageLog) {
                            drTemp = CDB_SETTING.CA_DTBL.DTBL_MESSAGE.NewRow();
                            // Only Memo, Phone_No and Date are carried over. Any other columns of
                            // the kept rows are not copied into the new rows.
                            drTemp["Memo"] = drs[i]["Memo"];
                            drTemp["Phone_No"] = drs[i]["Phone_No"];
                            drTemp["Date"] = drs[i]["Date"];

                            CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Rows.Add(drTemp);
                        } else
                            break;
                    }
                    // The trimmed table is saved to the user database even when nothing was
                    // re-added.
                    UpdateTable(DBTBL_INTEGER.db_message, "cadb_message", DB_INTEGER.DB_USER);
                }
            } catch (Exception ex) {
                LoggerIF.CErrorLog.writeError("[CCmdManager.cs-MessageWaitingLimitation]" + ex.Message.ToString());
            }
        }
    }
} // namespace CA.DataBase
