/*
 * Builds in-memory DataTable layouts for the client's local tables, plus one blank contact row
 * that carries extra runtime columns. CurrentContactStructure reads the shared
 * CDataBuffer.dtblContactList, clones its columns, appends status and presence columns with
 * defaults, and hands back a new row. Schema switches on a DBTBL_INTEGER id, adds a fixed set of
 * typed columns to a temporary table, and returns a copy of it. For every id except
 * db_contactlist, that copy gets one empty row, so the caller receives a single-record table to
 * fill. No state is kept between calls, and each call builds fresh tables.
 */
using System;
using System.Collections.Generic;
using ClientEngine;
using ClientEngine.DataStructure;
using System.Data;
using CA.Main;
using static CA.Main.CEnum;

namespace CA.DataBase
{
    /// <summary>
    /// Static helper with no fields; both members rebuild their structures on every call, so
    /// callers never share a table or row instance through this class.
    /// </summary>
    class CDtblSchema
    {
        /// <summary>
        /// Row Structure For List Table
        /// </summary>
        public static DataRow CurrentContactStructure
        {
            // Each read of the property builds and throws away a whole table, so two reads give
            // two distinct rows; cache the result if it is read in a loop.
            get
            {
                // Clone copies the columns and constraints of the buffered contact list but none
                // of its rows, so the new row has every contact list column followed by the ones
                // added below. If dtblContactList is null this throws a NullReferenceException. If
                // it already holds a column named like one added here, Columns.Add throws a
                // DuplicateNameException.
                DataTable dtlTableStructure = CDataBuffer.dtblContactList.Clone();
                // The column is typed with the CAContactType enum itself, so values read back from
                // the row can be cast straight to CAContactType without parsing.
                dtlTableStructure.Columns.Add("ContactType", typeof(CAContactType));
                dtlTableStructure.Columns["ContactType"].DefaultValue = CAContactType.Personal;

                // The default of 1 is written into the new row by NewRow, so PBXAssocId is never
                // DBNull in the returned row unless a caller clears it.
                dtlTableStructure.Columns.Add("PBXAssocId", typeof(int));
                dtlTableStructure.Columns["PBXAssocId"].DefaultValue = 1;

                // AbsentMsg and FwdDND default to empty strings rather than DBNull, so string
                // reads and comparisons on them in a fresh row need no null check.
                dtlTableStructure.Columns.Add("AbsentMsg", typeof(string));
                dtlTableStructure.Columns["AbsentMsg"].DefaultValue = string.Empty;

                dtlTableStructure.Columns.Add("FwdDND", typeof(string));
                dtlTableStructure.Columns["FwdDND"].DefaultValue = string.Empty;

                // A new row starts as Offline with an Idle line; these two enum columns hold the
                // presence and line state until some other code writes updated values into the
                // row.
                dtlTableStructure.Columns.Add("CAStatus", typeof(CDataStrucMain.ExtensionStatus));
                dtlTableStructure.Columns["CAStatus"].DefaultValue = CDataStrucMain.ExtensionStatus.Offline;

                dtlTableStructure.Columns.Add("ExtStatus", typeof(CDataStrucMain.LineStatus));
                dtlTableStructure.Columns["ExtStatus"].DefaultValue = CDataStrucMain.LineStatus.Idle;

                // IsICDGroup is a bool defaulting to false, while the IsICDLogin column below
                // holds an AgentLoginStatus value, not a bool, starting at NotInit.
                dtlTableStructure.Columns.Add("IsICDGroup", typeof(bool));
                dtlTableStructure.Columns["IsICDGroup"].DefaultValue = false;

                dtlTableStructure.Columns.Add("IsICDLogin", typeof(CDataStrucMain.AgentLoginStatus));
                dtlTableStructure.Columns["IsICDLogin"].DefaultValue = CDataStrucMain.AgentLoginStatus.NotInit;

                // BIsReqRequired and Tab_Group get defaults (false and 0), so every added column
                // up to this point has a value in the new row.
                dtlTableStructure.Columns.Add("BIsReqRequired", typeof(bool));
                dtlTableStructure.Columns["BIsReqRequired"].DefaultValue = false;

                dtlTableStructure.Columns.Add("Tab_Group", typeof(int));
                dtlTableStructure.Columns["Tab_Group"].DefaultValue = 0;

                // ServerID and VmNo have no DefaultValue, so they are DBNull.Value in the returned
                // row. Check for DBNull before casting them to string.
                dtlTableStructure.Columns.Add("ServerID", typeof(string));
                dtlTableStructure.Columns.Add("VmNo", typeof(string));

                // NewRow applies every DefaultValue set above but does not add the row to Rows.
                // The row stays detached, and its RowState is Detached until it is added to a
                // table.
                DataRow row = dtlTableStructure.NewRow();

                // Disposing here does not clear the row's values; the row still reports the column
                // set built above through its Table property.
                dtlTableStructure.Dispose();

                return row;
            }
        }



        /// <summary>
        /// Create schema for all tables. i.e The structure of the SQLite tables(Add as part of refactoring and to remove the redundant code which are common between "old" and "new" versions)
        /// </summary>
        /// <param name="strTableNo">DBTBL_INTEGER</param>
        /// <param name="flag">false for db_contactlist table. In this case, ContactID is not required, and there are some coulmns do not required</param>
        /// <returns>DataTable</returns>
        public static DataTable Schema(DBTBL_INTEGER strTableNo, bool flag)
        {
            // create a temporary object
            DataTable dtbTableStructure = new DataTable();
            // Stays null when strTableNo matches none of the cases below. In that case the method
            // returns null and the single-row step at the end is skipped.
            DataTable dtbReturnStructure = null;

            // Every case adds columns to the same temporary table and then copies it. Column order
            // in each case is the order of the Add calls, so code that reads by index depends on
            // that order.
            switch (strTableNo)
            {
                // Function list layout: name, absence-message, forwarding and function settings, a
                // Sequence int, an Active flag, and five ChkBox_P_ flags.
                case DBTBL_INTEGER.db_functionlist:
                    dtbTableStructure.Columns.Add("FN_Name", typeof(string));
                    dtbTableStructure.Columns.Add("AM_Mode", typeof(int));
                    dtbTableStructure.Columns.Add("AM_Message", typeof(string));
                    dtbTableStructure.Columns.Add("FD_Mode", typeof(bool));
                    dtbTableStructure.Columns.Add("External_Mode", typeof(int));
                    dtbTableStructure.Columns.Add("External_Number", typeof(string));
                    dtbTableStructure.Columns.Add("Internal_Mode", typeof(int));
                    dtbTableStructure.Columns.Add("Internal_Number", typeof(string));
                    dtbTableStructure.Columns.Add("FN_Mode", typeof(bool));
                    dtbTableStructure.Columns.Add("FN_Number", typeof(string));
                    dtbTableStructure.Columns.Add("Sequence", typeof(int));
                    dtbTableStructure.Columns.Add("Active", typeof(bool));
                    dtbTableStructure.Columns.Add("ChkBox_P_Home", typeof(bool));
                    dtbTableStructure.Columns.Add("ChkBox_P_Mobile", typeof(bool));
                    dtbTableStructure.Columns.Add("ChkBox_P_Office", typeof(bool));
                    dtbTableStructure.Columns.Add("ChkBox_P_Sctry", typeof(bool));
                    dtbTableStructure.Columns.Add("ChkBox_P_Chat", typeof(bool));

                    // Only the bool columns get false as default. In the one row added at the end
                    // these read false, while ints such as AM_Mode and Sequence and strings such
                    // as FN_Name stay DBNull.
                    dtbTableStructure.Columns["FD_Mode"].DefaultValue = false;
                    dtbTableStructure.Columns["FN_Mode"].DefaultValue = false;
                    dtbTableStructure.Columns["Active"].DefaultValue = false;
                    dtbTableStructure.Columns["ChkBox_P_Home"].DefaultValue = false;
                    dtbTableStructure.Columns["ChkBox_P_Mobile"].DefaultValue = false;
                    dtbTableStructure.Columns["ChkBox_P_Office"].DefaultValue = false;
                    dtbTableStructure.Columns["ChkBox_P_Sctry"].DefaultValue = false;
                    dtbTableStructure.Columns["ChkBox_P_Chat"].DefaultValue = false;

                    // Copy takes both the structure and the rows of the temporary table; it has no
                    // rows yet, so the copy is an empty table with the same columns that outlives
                    // the Dispose at the end.
                    dtbReturnStructure = dtbTableStructure.Copy();
                    break;
                // Options layout. No DefaultValue is set anywhere in this case, so every column of
                // the single row added at the end starts as DBNull.
                case DBTBL_INTEGER.db_option:
                    dtbTableStructure.Columns.Add("SELECTED_LANG", typeof(int));

                    dtbTableStructure.Columns.Add("PRE_LANG", typeof(string));
                    dtbTableStructure.Columns.Add("ADD_LANG", typeof(string));

                    // change data type to integer
                    dtbTableStructure.Columns.Add("Min_App", typeof(int));
                    // Call_PopUp and Outlook_PopUp are int columns, like Min_App, so stored values
                    // are read as integers, not bools.
                    dtbTableStructure.Columns.Add("Call_PopUp", typeof(int));
                    dtbTableStructure.Columns.Add("Outlook_PopUp", typeof(int));

                    dtbTableStructure.Columns.Add("P_Auto_Transfer", typeof(bool));
                    dtbTableStructure.Columns.Add("P_Unscreened_Transfer", typeof(bool));
                    dtbTableStructure.Columns.Add("P_ICD_History", typeof(bool));

                    // The ring settings come in pairs: a bool ChkBox column and a string column
                    // for outside, intercom, doorphone and sensor calls, each pair read together.
                    dtbTableStructure.Columns.Add("S_Outside_Chkbox", typeof(bool));
                    dtbTableStructure.Columns.Add("S_Outside", typeof(string));

                    dtbTableStructure.Columns.Add("S_Intercom_ChkBox", typeof(bool));
                    dtbTableStructure.Columns.Add("S_intercom", typeof(string));

                    dtbTableStructure.Columns.Add("S_Doorphone_Chkbox", typeof(bool));
                    dtbTableStructure.Columns.Add("S_Doorphone", typeof(string));

                    //CS-DR-3200
                    dtbTableStructure.Columns.Add("S_Sensor_ChkBox", typeof(bool));
                    dtbTableStructure.Columns.Add("S_Sensor", typeof(string));

                    dtbTableStructure.Columns.Add("VM", typeof(string));

                    dtbTableStructure.Columns.Add("VM_Auto", typeof(bool));

                    dtbTableStructure.Columns.Add("VMA_Use", typeof(bool));

                    // Upgrade Display Manager
                    dtbTableStructure.Columns.Add("DM_Min_Digit", typeof(int));
                    dtbTableStructure.Columns.Add("DM_Remove_Zero", typeof(bool));
                    dtbTableStructure.Columns.Add("DM_Others", typeof(string));

                    // PBX Touch Function
                    dtbTableStructure.Columns.Add("PBX_Chkbox", typeof(bool));
                    dtbTableStructure.Columns.Add("PBX_Email", typeof(string));
                    dtbTableStructure.Columns.Add("PBX_MailTitle", typeof(string));

                    dtbTableStructure.Columns.Add("AutoMin", typeof(bool));

                    // Auto_Idle is an int, with its minute and second parts in two more int
                    // columns.
                    dtbTableStructure.Columns.Add("Auto_Idle", typeof(int));
                    dtbTableStructure.Columns.Add("Auto_Idle_Minute", typeof(int));
                    dtbTableStructure.Columns.Add("Auto_Idle_Second", typeof(int));

                    // Clear_On_Start and Assign_On_Close are ints, each with a local and a server
                    // function-name string column below.
                    dtbTableStructure.Columns.Add("Clear_On_Start", typeof(int));
                    dtbTableStructure.Columns.Add("Assign_On_Close", typeof(int));

                    dtbTableStructure.Columns.Add("Clear_On_Start_Funct_Name", typeof(string));
                    dtbTableStructure.Columns.Add("Assign_On_Close_Funct_Name", typeof(string));

                    dtbTableStructure.Columns.Add("Assign_On_Close_Server_Funct_Name", typeof(string));
                    dtbTableStructure.Columns.Add("Clear_On_Start_Server_Funct_Name", typeof(string));

                    dtbTableStructure.Columns.Add("Option_Sheet", typeof(int));
                    dtbTableStructure.Columns.Add("IconDisplay", typeof(int));

                    // VMG CC with List
                    dtbTableStructure.Columns.Add("CC_DiplayMode", typeof(int));

                    dtbTableStructure.Columns.Add("Option_SearchDial", typeof(int));

                    // VMG Extension
                    dtbTableStructure.Columns.Add("VM_VMGExtension", typeof(string));

                    //06/12/2012 - Auto update the client contact name
                    dtbTableStructure.Columns.Add("ContactNameAutoUpdate", typeof(bool));

                    //16/12/2013 - Core Function - Remove Zero
                    dtbTableStructure.Columns.Add("RemoveFirstDigit", typeof(bool));

                    //23/05/2014 - Core Function - i-Link
                    dtbTableStructure.Columns.Add("iLink", typeof(bool));

                    // Group UM - Start
                    dtbTableStructure.Columns.Add("IsUMSelected", typeof(bool));
                    // The UM_ columns keep address, mailbox, password and URL as plain strings,
                    // plus UM_TimerIndex as an int.
                    dtbTableStructure.Columns.Add("UM_IPAddress", typeof(string));
                    dtbTableStructure.Columns.Add("UM_Mailbox", typeof(string));
                    dtbTableStructure.Columns.Add("UM_Pwd", typeof(string));
                    dtbTableStructure.Columns.Add("UM_TimerIndex", typeof(int));
                    dtbTableStructure.Columns.Add("UM_WebmcURL", typeof(string));
                    // Group UM - End

                    dtbTableStructure.Columns.Add("CallCtrl_PopUp", typeof(bool));

                    // Connect Button
                    dtbTableStructure.Columns.Add("Outlook_PresenceWidth", typeof(int));

                    // The options table ends with Outlook_PresenceWidth; adding a column means
                    // adding it before this Copy, since columns added to the temporary table
                    // afterwards are not in the returned copy.
                    dtbReturnStructure = dtbTableStructure.Copy();
                    break;
                // Speed dial entries keep the SpeedDial key as a string, not an int, alongside
                // name and phone number.
                case DBTBL_INTEGER.db_speeddial:
                    dtbTableStructure.Columns.Add("SDName", typeof(string));
                    dtbTableStructure.Columns.Add("Phone_No", typeof(string));
                    dtbTableStructure.Columns.Add("SpeedDial", typeof(string));

                    dtbReturnStructure = dtbTableStructure.Copy();
                    break;
                // Colours are stored as ints and thresholds as strings. The blink flag for the
                // second group is named LWC_Blink while its colour columns use LWT_.
                case DBTBL_INTEGER.db_icdsp:
                    dtbTableStructure.Columns.Add("CWC_BgColor", typeof(int));
                    dtbTableStructure.Columns.Add("CWC_FontColor", typeof(int));
                    dtbTableStructure.Columns.Add("CWC_Blink", typeof(bool));
                    dtbTableStructure.Columns.Add("Threshold_NoCall", typeof(string));

                    dtbTableStructure.Columns.Add("LWT_BgColor", typeof(int));
                    dtbTableStructure.Columns.Add("LWT_FontColor", typeof(int));
                    dtbTableStructure.Columns.Add("LWC_Blink", typeof(bool));
                    dtbTableStructure.Columns.Add("Threshold_WaitTime", typeof(string));

                    dtbReturnStructure = dtbTableStructure.Copy();
                    break;
                // Login info mixes window locations (int X/Y pairs), mode ints and check-box
                // bools. CA_Version also appears in db_appInfo.
                case DBTBL_INTEGER.db_loginInfo:
                    dtbTableStructure.Columns.Add("CA_Mode", typeof(int));
                    dtbTableStructure.Columns.Add("MissedCall", typeof(int));

                    dtbTableStructure.Columns.Add("CA_Version", typeof(string));
                    dtbTableStructure.Columns.Add("Button_Mode", typeof(int));
                    dtbTableStructure.Columns.Add("Chat_ChkBox", typeof(bool));
                    dtbTableStructure.Columns.Add("CC_X_Location", typeof(int));
                    dtbTableStructure.Columns.Add("CC_Y_Location", typeof(int));
                    dtbTableStructure.Columns.Add("Call_ChkBox", typeof(bool));
                    dtbTableStructure.Columns.Add("CB_ContactGroup", typeof(string));
                    dtbTableStructure.Columns.Add("TMR_X_Location", typeof(int));
                    dtbTableStructure.Columns.Add("TMR_Y_Location", typeof(int));

                    dtbTableStructure.Columns.Add("Chat_Location", typeof(string));
                    dtbTableStructure.Columns.Add("CASorting", typeof(int));
                    dtbTableStructure.Columns.Add("CASortColumn", typeof(string));
                    dtbTableStructure.Columns.Add("Park_Mode", typeof(int));
                    dtbTableStructure.Columns.Add("CC_Mode", typeof(int));
                    dtbTableStructure.Columns.Add("Mute", typeof(bool));

                    // Each grid column of the contact view has a Visible bool and a Width int
                    // pair, in the same order the columns are listed here.
                    dtbTableStructure.Columns.Add("ContactColVisible", typeof(bool));
                    dtbTableStructure.Columns.Add("ContactColWidth", typeof(int));
                    dtbTableStructure.Columns.Add("PhoneOfficeColVisible", typeof(bool));
                    dtbTableStructure.Columns.Add("PhoneOfficeColWidth", typeof(int));
                    dtbTableStructure.Columns.Add("LocationColVisible", typeof(bool));
                    dtbTableStructure.Columns.Add("LocationColWidth", typeof(int));
                    dtbTableStructure.Columns.Add("PhoneMobileColVisible", typeof(bool));
                    dtbTableStructure.Columns.Add("PhoneMobileColWidth", typeof(int));
                    dtbTableStructure.Columns.Add("PhoneHomeColVisible", typeof(bool));
                    dtbTableStructure.Columns.Add("PhoneHomeColWidth", typeof(int));
                    dtbTableStructure.Columns.Add("PhoneSecretaryColVisible", typeof(bool));
                    dtbTableStructure.Columns.Add("PhoneSecretaryColWidth", typeof(int));
                    dtbTableStructure.Columns.Add("EmailColVisible", typeof(bool));
                    dtbTableStructure.Columns.Add("EmailColWidth", typeof(int));

                    dtbTableStructure.Columns.Add("EmailToSMSColVisible", typeof(bool));
                    dtbTableStructure.Columns.Add("EmailToSMSColWidth", typeof(int));

                    dtbReturnStructure = dtbTableStructure.Copy();
                    break;
                // Call history layout; Start_Time and End_Time are DateTime columns, while
                // Duration, Ring and Call_Con are strings.
                case DBTBL_INTEGER.db_history:
                    dtbTableStructure.Columns.Add("Type", typeof(string));
                    dtbTableStructure.Columns.Add("Start_Time", typeof(DateTime));
                    dtbTableStructure.Columns.Add("End_Time", typeof(DateTime));
                    dtbTableStructure.Columns.Add("Phone_No", typeof(string));
                    dtbTableStructure.Columns.Add("Name", typeof(string));

                    // dummy column
                    dtbTableStructure.Columns.Add("Duration", typeof(string));
                    // dummy column
                    dtbTableStructure.Columns.Add("Ring", typeof(string));
                    // dummy column
                    dtbTableStructure.Columns.Add("Call_Con", typeof(string));

                    dtbTableStructure.Columns.Add("Call_for", typeof(string));
                    dtbTableStructure.Columns.Add("Memo", typeof(string));

                    dtbTableStructure.Columns.Add("NetworkCall", typeof(bool));

                    dtbTableStructure.Columns.Add("Contact_Type", typeof(int));
                    dtbTableStructure.Columns.Add("Trunk_Group", typeof(string));
                    dtbTableStructure.Columns.Add("SearchOutlook", typeof(bool));

                    // TimeSpan.FromSeconds(0).ToString() yields "00:00:00", so a new history row
                    // shows a zero duration in that text form rather than DBNull.
                    dtbTableStructure.Columns["Duration"].DefaultValue = TimeSpan.FromSeconds(0).ToString();
                    dtbTableStructure.Columns["NetworkCall"].DefaultValue = false;
                    // SearchOutlook defaults to true, while NetworkCall defaults to false. Every
                    // other history column in the new row starts as DBNull.
                    dtbTableStructure.Columns["SearchOutlook"].DefaultValue = true;

                    dtbReturnStructure = dtbTableStructure.Copy();
                    break;
                // Dial history, incoming-forward history, external-forward history, FollowMe and
                // MyUsingPhone all share this two-column layout of a Phone_No string and a Date.
                case DBTBL_INTEGER.db_dialhistory:
                    dtbTableStructure.Columns.Add("Phone_No", typeof(string));
                    dtbTableStructure.Columns.Add("Date", typeof(DateTime));
                    dtbReturnStructure = dtbTableStructure.Copy();
                    break;
                case DBTBL_INTEGER.db_fwdinhistory:
                    dtbTableStructure.Columns.Add("Phone_No", typeof(string));
                    dtbTableStructure.Columns.Add("Date", typeof(DateTime));
                    dtbReturnStructure = dtbTableStructure.Copy();
                    break;
                case DBTBL_INTEGER.db_fwdexhistory:
                    dtbTableStructure.Columns.Add("Phone_No", typeof(string));
                    dtbTableStructure.Columns.Add("Date", typeof(DateTime));
                    dtbReturnStructure = dtbTableStructure.Copy();
                    break;
                // Application info layout: window position and size, language, access settings,
                // login addresses and extension, plus stored browse paths.
                case DBTBL_INTEGER.db_appInfo:
                    dtbTableStructure.Columns.Add("X_Location", typeof(int));
                    dtbTableStructure.Columns.Add("Y_Location", typeof(int));
                    dtbTableStructure.Columns.Add("Language", typeof(string));

                    dtbTableStructure.Columns.Add("Access_Code", typeof(string));
                    dtbTableStructure.Columns.Add("Access_Area", typeof(string));
                    dtbTableStructure.Columns.Add("UserMode", typeof(int));
                    dtbTableStructure.Columns.Add("LeftMode", typeof(int));
                    dtbTableStructure.Columns.Add("Softphone", typeof(int));
                    dtbTableStructure.Columns.Add("Phone_Ext_Type", typeof(string));
                    dtbTableStructure.Columns.Add("L_Login_IP", typeof(string));
                    dtbTableStructure.Columns.Add("L_Login_IP_2nd", typeof(string));
                    dtbTableStructure.Columns.Add("L_Login_FQDN", typeof(string));
                    
                    dtbTableStructure.Columns.Add("L_Login_FQDN_2nd", typeof(string));
                    dtbTableStructure.Columns.Add("L_Login_Ext", typeof(string));
                    // L_Login_Password is a string column like the other login fields; Auto_Login
                    // and First_Login are ints, not bools.
                    dtbTableStructure.Columns.Add("L_Login_Password", typeof(string));
                    dtbTableStructure.Columns.Add("Auto_Login", typeof(int));
                    dtbTableStructure.Columns.Add("First_Login", typeof(int));
                    dtbTableStructure.Columns.Add("CA_Version", typeof(string));
                    dtbTableStructure.Columns.Add("AddLanguage_Path", typeof(string));

                    // Add Y_Height column
                    dtbTableStructure.Columns.Add("Y_Height", typeof(int));

                    dtbTableStructure.Columns.Add("Revision", typeof(string));

                    // Speed Dial Revision
                    dtbTableStructure.Columns.Add("SpeedDialRevision", typeof(string));
                    // Network_ChkBox is the only bool column in this layout.
                    dtbTableStructure.Columns.Add("Network_ChkBox", typeof(bool));

                    // Width
                    dtbTableStructure.Columns.Add("X_Width", typeof(int));

                    // Save window state
                    dtbTableStructure.Columns.Add("WindowState", typeof(int));

                    // Stored File Path for Option Select
                    dtbTableStructure.Columns.Add("AddModifyContactPopUpImageFile", typeof(string));
                    dtbTableStructure.Columns.Add("AddModifyContactPopUpRingFile", typeof(string));
                    dtbTableStructure.Columns.Add("FunctionListOptionBrowseIcon", typeof(string));
                    dtbTableStructure.Columns.Add("OptionBrowseLanguageFile", typeof(string));
                    dtbTableStructure.Columns.Add("OptionBrowseRingDoorphoneFile", typeof(string));
                    dtbTableStructure.Columns.Add("OptionBrowseRingOutsideFile", typeof(string));
                    dtbTableStructure.Columns.Add("OptionBrowseRingIntercomFile", typeof(string));

                    //CS-DR-3200
                    dtbTableStructure.Columns.Add("OptionBrowseRingSensorFile", typeof(string));

                    // IP Secret Setting
                    dtbTableStructure.Columns.Add("L_Login_Port_2nd", typeof(int));
                    dtbTableStructure.Columns.Add("Before_Connect", typeof(int));
                    dtbTableStructure.Columns.Add("Before_Is_TLS", typeof(int));
                    
                    dtbReturnStructure = dtbTableStructure.Copy();
                    break;
                // With flag false, the layout starts at Ext_Flag and has neither ContactID nor
                // STATUS. With flag true, ContactID is the first column and STATUS the last.
                // Index-based readers must account for this shift by one.
                case DBTBL_INTEGER.db_contactlist:
                    if (flag)
                    {
                        // ContactID is a plain int column with no AutoIncrement or key set here,
                        // so ids must be supplied by whoever fills the rows.
                        dtbTableStructure.Columns.Add("ContactID", typeof(int));
                    }
                    dtbTableStructure.Columns.Add("Ext_Flag", typeof(int));

                    dtbTableStructure.Columns.Add("Contact_Name", typeof(string));
                    dtbTableStructure.Columns.Add("Last_Name", typeof(string));
                    dtbTableStructure.Columns.Add("First_Name", typeof(string));

                    // Contact_Type is an int here, while CurrentContactStructure adds a separate
                    // ContactType column typed with the CAContactType enum.
                    dtbTableStructure.Columns.Add("Contact_Type", typeof(int));

                    dtbTableStructure.Columns.Add("Door_No", typeof(string));

                    //CS-DR-3200
                    dtbTableStructure.Columns.Add("Sensor_No", typeof(string));

                    dtbTableStructure.Columns.Add("Phone_Office", typeof(string));
                    dtbTableStructure.Columns.Add("Phone_Mobile", typeof(string));
                    dtbTableStructure.Columns.Add("Phone_Home", typeof(string));
                    dtbTableStructure.Columns.Add("Phone_Scrty", typeof(string));
                    dtbTableStructure.Columns.Add("Voice_Mail", typeof(string));
                    // IsCentralizedVM and IsManualKeyInVM are bools with no default, so they are
                    // DBNull in any row added without setting them.
                    dtbTableStructure.Columns.Add("IsCentralizedVM", typeof(bool));
                    dtbTableStructure.Columns.Add("IsManualKeyInVM", typeof(bool));
                    dtbTableStructure.Columns.Add("Email", typeof(string));
                    dtbTableStructure.Columns.Add("Email_To_SMS", typeof(string));

                    dtbTableStructure.Columns.Add("Company_Name", typeof(string));
                    dtbTableStructure.Columns.Add("Department", typeof(string));
                    // Contact_Group is an int column; the group name itself is not stored in this
                    // layout.
                    dtbTableStructure.Columns.Add("Contact_Group", typeof(int));

                    dtbTableStructure.Columns.Add("Section", typeof(string));
                    dtbTableStructure.Columns.Add("Address", typeof(string));
                    dtbTableStructure.Columns.Add("PostCode", typeof(string));
                    dtbTableStructure.Columns.Add("FAX", typeof(string));
                    dtbTableStructure.Columns.Add("Image_URL", typeof(string));
                    dtbTableStructure.Columns.Add("Ring_URL", typeof(string));
                    // The st_URL, nd_URL and th_URL columns are plain strings, like Image_URL and
                    // Ring_URL above them.
                    dtbTableStructure.Columns.Add("st_URL", typeof(string));
                    dtbTableStructure.Columns.Add("nd_URL", typeof(string));
                    dtbTableStructure.Columns.Add("th_URL", typeof(string));
                    dtbTableStructure.Columns.Add("Memo", typeof(string));

                    if (flag)
                    {
                        // STATUS is added last, only when flag is true, so it is the final column
                        // of the flag-true layout.
                        dtbTableStructure.Columns.Add("STATUS", typeof(string));
                    }

                    dtbReturnStructure = dtbTableStructure.Copy();
                    break;
                // Contact group list layout: an int ID and a Group_Name string, with no key or
                // uniqueness set on ID.
                case DBTBL_INTEGER.db_Contact_Group_List:
                    dtbTableStructure.Columns.Add("ID", typeof(int));
                    dtbTableStructure.Columns.Add("Group_Name", typeof(string));
                    dtbReturnStructure = dtbTableStructure.Copy();
                    break;
                // Message layout: a phone number, a memo text and a DateTime stamp.
                case DBTBL_INTEGER.db_message:
                    dtbTableStructure.Columns.Add("Phone_No", typeof(string));
                    dtbTableStructure.Columns.Add("Memo", typeof(string));
                    dtbTableStructure.Columns.Add("Date", typeof(DateTime));
                    dtbReturnStructure = dtbTableStructure.Copy();
                    break;
                // User settings keep Ext, ExtPIN and DisaNo all as strings.
                case DBTBL_INTEGER.db_usersettings:
                    dtbTableStructure.Columns.Add("Ext", typeof(string));
                    dtbTableStructure.Columns.Add("ExtPIN", typeof(string));
                    dtbTableStructure.Columns.Add("DisaNo", typeof(string));
                    dtbReturnStructure = dtbTableStructure.Copy();
                    break;

                case DBTBL_INTEGER.db_FollowMe:
                    dtbTableStructure.Columns.Add("Phone_No", typeof(string));
                    dtbTableStructure.Columns.Add("Date", typeof(DateTime));
                    dtbReturnStructure = dtbTableStructure.Copy();
                    break;

                case DBTBL_INTEGER.db_MyUsingPhone:
                    dtbTableStructure.Columns.Add("Phone_No", typeof(string));
                    dtbTableStructure.Columns.Add("Date", typeof(DateTime));
                    dtbReturnStructure = dtbTableStructure.Copy();
                    break;
            }

            // except db_contactlist table, insert only on row
            if (dtbReturnStructure != null && strTableNo != DBTBL_INTEGER.db_contactlist)
            {
                // Adds one row whose values come from the column defaults, or DBNull where none
                // was set. For example, a db_history result has Duration "00:00:00", NetworkCall
                // false and SearchOutlook true in that row. The db_contactlist result is returned
                // with zero rows.
                dtbReturnStructure.Rows.Add();
            }

            // Dispose a temporary table
            dtbTableStructure.Dispose();

            // The caller receives a new table not shared with any other call, or null when
            // strTableNo is not handled above.
            return dtbReturnStructure;
        }
    }
}
