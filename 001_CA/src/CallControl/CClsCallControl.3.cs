using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using CA.DataAccess;
using GlobalData;
using CA.Common;
using CA.DataBase;
using Components.CDialog;
using System.Text.RegularExpressions;
using ClientEngine.DataStructure;
using CA.Main;
using System.Media;
using System.ComponentModel;
using CA.NetworkDataStorage;
using Microsoft.VisualBasic;

namespace CA.CallControl
{
    internal partial class CClsCallControl 
    {
        /************************************************************************/
        /*CClsCallControl - Find Specific LocalCallID From Active Call Control Datatable
        /* Input  : Call Control Error Code / Extension Number
        /* Return : CallID
        /************************************************************************/
        public static string FindSpecificCallID(string strExtNum)
        {
            // An empty string is the not-found result, both when no row matches and when an
            // exception is caught and logged, so callers must test for "" rather than null.
            string strCallID = "";

            try
            {
                // Linear scan in row order that stops at the first hit, so if two active calls
                // share one extension, the call ID of the earlier row is returned.
                for (int i = 0; i < dtblActiveCall.Rows.Count; i++)
                {
                    if (dtblActiveCall.Rows[i]["dcCallExtension"].ToString() == strExtNum)
                    {
                        // Column 0 is read as the call ID; FindSelectedCallState matches on the
                        // same column index, so the two methods rely on the same column layout.
                        strCallID = dtblActiveCall.Rows[i][0].ToString();
                        break;
                    }
                }
            }
            catch (Exception Ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - FindSpecificCallID]" + Ex.Message);
            }

            return strCallID;
        }

        /************************************************************************/
        /*CClsCallControl - Find Specific LocalCallID From Incoming Call Control Datatable
        /* Input  : Call Control Error Code / Extension Number
        /* Return : CallID
        /************************************************************************/
        public static string FindSpecificIncomingCallID(string strExtNum)
        {
            // Same contract as FindSpecificCallID: "" means no incoming call for this extension,
            // or that the lookup threw.
            string strCallID = "";
            try
            {
                // First matching incoming row wins; the loop breaks as soon as the extension
                // column equals the given extension.
                for (int i = 0; i < dtblIncomingCall.Rows.Count; i++)
                {
                    if (dtblIncomingCall.Rows[i]["dcCallExtension"].ToString() == strExtNum)
                    {
                        strCallID = dtblIncomingCall.Rows[i][0].ToString();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - FindSpecificIncomingCallID]" + ex.Message);
            }
            return strCallID;
        }

        /************************************************************************/
        /*CClsCallControl - Find Specific State For Call ID
        /* Input  : Call Control Call ID
        /* Return : Dialing.Consulted.Connected.Idle
        /************************************************************************/
        public string FindSelectedCallState(string strCurrentCallID)
        {
            int intCounter;
            // "Idle" is what comes back when the ID is in neither table, and also when the lookup
            // throws and the exception is logged.
            string strCallState = "Idle";

            try
            {
                // The active table is searched before the incoming table, so an ID present in both
                // reports its stored active state rather than "Ringing".
                for (intCounter = 0; intCounter < dtblActiveCall.Rows.Count; intCounter++)
                {
                    if (dtblActiveCall.Rows[intCounter][0].ToString() == strCurrentCallID)
                    {
                        strCallState = dtblActiveCall.Rows[intCounter]["dcCallState"].ToString();
                        return strCallState;
                    }
                }
                // when agent put other agent to transfer
                foreach (DataRow dr in dtblIncomingCall.Rows)
                {
                    // The incoming table is matched through the column named "id", while the
                    // active table is matched through column index 0.
                    if (dr["id"].ToString() == strCurrentCallID)
                    {
                        // Any incoming match reports "Ringing" as a fixed string, whatever else
                        // that row holds.
                        return "Ringing";
                    }
                }
            }
            catch (Exception Ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - FindSelectedCallState]" + Ex.Message);
            }
            return strCallState;
            
        }

        /************************************************************************/
        /*CClsCallControl - Get IP Phone type From callingDevice
        /* Input  :
        /* Return : CallType
        /************************************************************************/
        public string GetCallType(string strPhoneNum)
        {
            // "Phone" is the default and is kept for a null or empty number, and also when parsing
            // fails: Int32.Parse throws on text with '*' or '#' and on values above
            // Int32.MaxValue, for example an 11-digit number such as "09012345678", and the catch
            // below leaves "Phone".
            string strCallType = "Phone";
            try
            {
                if (!String.IsNullOrEmpty(strPhoneNum))
                {
                    // The checks run in a fixed order (door phone, sensor, SVM, extension), so a
                    // number that several lookups would accept is classified by the first one that
                    // matches.
                    if (IsDoorPhone(Int32.Parse(strPhoneNum)) != null)
                    {
                        strCallType = "Doorphone";
                    }
                    else if (IsSensor(Int32.Parse(strPhoneNum)) != null)
                    {
                        strCallType = "Sensor";
                    }
                    else if (IsFromSVM(strPhoneNum))
                    {
                        strCallType = "SVM";
                    }
                    else if (IsFromExt(strPhoneNum))
                    {
                        strCallType = "Phone";
                    }
                    else
                    {
                        // A number that matches none of the lookups is classed "Other";
                        // GetCallerName then tries a paging-group name for it.
                        strCallType = "Other";
                    }
                }
            }
            catch (Exception Ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - GetCallType]" + Ex.Message);
            }
            return strCallType;
        }

        /************************************************************************/
        /*CClsCallControl - Get CO Line Information
        /* Input  : CO Info
        /* Return : Co Line Description
        /************************************************************************/
        public static string GetCOLineInfo(string strAssDev, bool boCOLine)
        {
            // Returns null when boCOLine is false and no trunk member matched, and also after a
            // caught exception; when boCOLine is true and nothing matched, it returns "".
            string strCOLineInfor = null;
            string strCO = "";
            string strDsr = "";
            string displayedTGNo = null;
            Int32 iDeviceNumber = 0;

            try
            {
                // An empty device string leaves iDeviceNumber at 0, so in that case a trunk member
                // whose device number is 0 would be the one matched.
                if (strAssDev != "")
                {
                    // Int32.Parse throws on non-numeric input, which jumps to the catch and leaves
                    // the null result.
                    iDeviceNumber = Int32.Parse(strAssDev);
                }
                int trunkCount = CDataBuffer.lstTrunkGroupList.Count;
                if (CDataBuffer.lstTrunkGroupList != null)
                {
                    //92-004: try to check the cache
                    foreach (ClientEngine.DataStructure.CDataStructGetListMember.TrunkGroupMember trk
                        in CDataBuffer.lstGetTrunkGroupMember)
                    {
                        // The first cached trunk-group member whose device number matches wins,
                        // and the loop breaks at once.
                        if (trk.deviceNumber.Equals(iDeviceNumber))
                        {
                            string memberName = trk.memberName;
                            string coNumber = trk.coNo.ToString();
                            displayedTGNo = trk.trunkGroupNo.ToString();

                            // A non-empty member name is appended in parentheses: coNo 5 with
                            // member name "Sales" gives "5 (Sales)"; an empty name gives just "5".
                            if (!memberName.Equals(""))
                            {
                                strDsr = " (" + memberName + ")";
                            }
                            strCO = coNumber + strDsr;
                            break;
                        }
                    }

                }
                // boCOLine picks which of the two collected values is returned: the CO text built
                // above, or the trunk-group number as a string.
                if (boCOLine)
                {
                    // CO
                    strCOLineInfor = strCO;
                }
                else
                {
                    // TG
                    strCOLineInfor = displayedTGNo;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - GetCOLineInfo]" + ex.Message);
            }

            return strCOLineInfor;
        }

        //Defect No.380 (Start)
        private string ModifyCalledNumber(string strCalledNumber)
        {
            // Removes one leading '0' when the number has at least 7 characters and its second
            // character is not '0': "0312345678" becomes "312345678", while "0012345678" and the
            // 6-character "012345" come back unchanged.
            LoggerIF.CDebugLog.writeInfo("[ModifyCalledNumber] Before GetContactRow: " + strCalledNumber);
            // The length test runs first, so indexing characters 0 and 1 never goes past the end
            // of the string.
            if ((strCalledNumber.Length >= 7) && (strCalledNumber[0] == '0') && (strCalledNumber[1] != '0'))
            {
                strCalledNumber = strCalledNumber.Remove(0, 1);
            }
            LoggerIF.CDebugLog.writeInfo("[ModifyCalledNumber] After GetContactRow: " + strCalledNumber);
            return strCalledNumber;
        }
        //Defect No.380 (End)
        /************************************************************************/
        /*CClsCallControl - Get Called Info
        /* Input  : strCallingExt
        /* Return : Called Datarow
        /************************************************************************/
        public static DataRow GetContactRow(string strCallingNum, string strType)
        {
            // Null is returned when the number is empty, the type is not recognised, nothing
            // matches in any source, or an exception is caught.
            DataRow drow = null;
            bool found = false;

            // isFind turns false for any type other than Phone, DISA, Doorphone, Sensor and SVM;
            // the access-code handling below still runs, but no source is searched and null is
            // returned.
            bool isFind = true;
            string filter0 = string.Empty;

            try
            {
                if (!strCallingNum.Equals(string.Empty))
                {
                    //Defect No.380 (Start)
                    strCallingNum = GetCallControlInstance().ModifyCalledNumber(strCallingNum);
                    //Defect No.380 (End)


                    DataRow[] drBuddy = null;
                    // filter names the column to compare; searchKey starts as the number after
                    // ModifyCalledNumber and is replaced below when the access code is added or
                    // removed.
                    string filter = null;
                    string searchKey = strCallingNum;
                    // When filter is "Phone_Office", each contact row is tried against all three
                    // phone columns in this order: office, mobile, home.
                    string[] telType = {"Phone_Office","Phone_Mobile","Phone_Home"};

                    // Builds a DataTable filter expression: Phone, DISA and SVM select
                    // "Contact_Type = 0", Doorphone selects "Contact_Type = 1", and Sensor selects
                    // "Contact_Type = 2".
                    string filter3 = "Contact_Type = ";

                    switch (strType)
                    {
                        case "Phone":
                        case "DISA":
                            filter3 += 0;
                            // "Phone_Office" here means a fuzzy match over the three phone
                            // columns, while "Door_No" and "Sensor_No" are compared exactly
                            // against the calling number.
                            filter = "Phone_Office";
                            break;
                        case "Doorphone":
                            filter3 += 1;
                            filter = "Door_No";
                            break;
                        case "Sensor":
                            filter3 += 2;
                            filter = "Sensor_No";
                            break;
                        case "SVM":
                            filter3 += 0;
                            filter = "Phone_Office";
                            break;
                        default:
                            isFind = false;
                            break;
                    }

                    bool addPrefix = false;
                    bool deletePrefix = false;

                    // Keeps the number as it stood before the access-code change below, so that
                    // the network lookups further down can receive it unaltered.
                    string strCallingNumConsiderContactList = strCallingNum;

                    // With the contact-list pop-up on and an access code set, a "Phone" number
                    // lacking the code gets it prepended: with code "9", "1234567" becomes
                    // "91234567", which the local lists then search for.
                    if (CDataBuffer.boContactListPopUp && !string.IsNullOrEmpty(CDataBuffer.pbxAccessCode) && !strCallingNum.StartsWith(CDataBuffer.pbxAccessCode)
                        && strType.Equals("Phone"))
                    {
                        strCallingNum = strCallingNum.Insert(0, CDataBuffer.pbxAccessCode);
                        searchKey = strCallingNum;

                        addPrefix = true;
                    }
                    else if (CDataBuffer.boContactListPopUp && !string.IsNullOrEmpty(CDataBuffer.pbxAccessCode) && strCallingNum.StartsWith(CDataBuffer.pbxAccessCode) &&
                        strType.Equals("Phone"))
                    {
                        // The reverse case: a "Phone" number that already starts with the code
                        // loses it, so "91234567" becomes "1234567" for the local searches.
                        strCallingNum = strCallingNum.Remove(0, CDataBuffer.pbxAccessCode.Length);
                        searchKey = strCallingNum;
                        deletePrefix = true;
                    }

                    if (isFind)
                    {
                        // The user's own list is searched before anything else, and the first tab
                        // that yields a match ends the whole method.
                        if (CDataBuffer.dtblMyList != null)
                        {
                            //search tab by sequence
                            string tabFilter = null;
                            if (CDataBuffer.dtblMYListTab.Rows.Count > 0)
                            {
                                // Select with a null filter and "Sequence" as the sort returns
                                // every tab row in ascending Sequence order, so a number stored in
                                // two tabs resolves to the earlier tab.
                                DataRow[] tabGroups = CDataBuffer.dtblMYListTab.Select(null, "Sequence");

                                foreach (DataRow dr in tabGroups)
                                {
                                    // For tab ID 3 and a phone call this gives "Contact_Type = 0
                                    // AND Tab_Group = 3".
                                    tabFilter = string.Format("{0} AND {1} = {2}", filter3, "Tab_Group", dr["ID"].ToString());

                                    drBuddy = CDataBuffer.dtblMyList.Select(tabFilter);
                                    if (drBuddy != null && drBuddy.Length > 0)
                                    {
                                        // GetMyListCommonContactName prepends each row's own PBX
                                        // access code to its stored numbers before it compares
                                        // them.
                                        drow = GetMyListCommonContactName(drBuddy, strCallingNum);
                                        // A match in the own list clears the Outlook lookup result
                                        // fields and, when the pending Outlook check is for this
                                        // same number, turns that check off, so the own-list name
                                        // is used instead of an Outlook lookup.
                                        if (drow != null)
                                        {
                                            //Defect No.826
                                            CDataBuffer.OutlookResult = false;
                                            CDataBuffer.OutlookFindName = string.Empty;
                                            CDataBuffer.OutlookFindNumber = string.Empty;
                                            // The comparison is made with the number after the
                                            // access-code change above, so _outlookCheckExt must
                                            // be in that same form to be cancelled.
                                            if (!string.IsNullOrEmpty(_outlookCheckExt) && _outlookCheckExt.Equals(strCallingNum))
                                            {
                                                _outlookCheckNeeded = false;
                                            }
                                            //End Defect No.826
                                            return drow;
                                        }
                                    }
                                }
                            }
                            //end search tab
                        }

                        // The local contact table is reached when the own list is null, has no
                        // tabs, or had no match; it is filtered by contact type only.
                        drBuddy = CDataBuffer.dtblContactList.Select(filter3, null);
                        if (drBuddy != null)
                        {
                            foreach (DataRow row in drBuddy)
                            {
                                // filter is set whenever isFind is true, so it is non-null inside
                                // this block.
                                if (filter.Equals("Phone_Office"))
                                {
                                    for (int i = 0; i < telType.Length; i++)
                                    {
                                        string dbNumber = row[telType[i]].ToString();
                                        // Normalisation shared by all three scanners: drop 'P' and
                                        // '-', then every character other than digits, '*' and
                                        // '#'; "03-1234-5678" becomes "0312345678".
                                        dbNumber = dbNumber.Replace("P", "");
                                        dbNumber = dbNumber.Replace("-", "");
                                        dbNumber = Regex.Replace(dbNumber, "[^0-9*#]", "");
                                        // Three length bands: a number of up to 5 characters is
                                        // compared whole; one of 11 or more characters is compared
                                        // by the last 9 digits on both sides; one of 6 to 10
                                        // characters is compared with the stored number's tail of
                                        // the same length.
                                        if (strCallingNum.Length <= 5)
                                        {
                                            // short numbers are compared unchanged
                                        }
                                        else if (strCallingNum.Length >= 11)
                                        {
                                            if (dbNumber.Length > 9)
                                            {
                                                dbNumber = dbNumber.Substring(dbNumber.Length - 9, 9);
                                            }
                                            // Worked case: the caller "09012345678" gives the key
                                            // "012345678", and the stored "090-1234-5678"
                                            // normalises to "09012345678", whose last nine digits
                                            // "012345678" match.
                                            searchKey = strCallingNum.Substring(strCallingNum.Length - 9, 9);
                                        }
                                        else
                                        {
                                            int searchKeyLen = strCallingNum.Length;
                                            int dbNumberLen = dbNumber.Length;
                                            // Worked case: the caller "1234567" (7 characters) and
                                            // the stored "0311234567" give the tail "1234567",
                                            // which matches; a stored number shorter than the
                                            // caller is compared whole and so differs in length
                                            // and cannot match.
                                            if (searchKeyLen <= dbNumberLen)
                                            {
                                                dbNumber = dbNumber.Substring(dbNumberLen - searchKeyLen, searchKeyLen);
                                            }
                                        }
                                        // The first row and first column that match end the
                                        // search, so office beats mobile and mobile beats home on
                                        // the same contact.
                                        if (dbNumber.Equals(searchKey))
                                        {
                                            drow = row;
                                            found = true;
                                            break;
                                        }

                                    }

                                    if (found)
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    // Door and sensor numbers are compared as stored text against
                                    // the calling number, with no normalisation or tail matching.
                                    if (row[filter].ToString().Equals(strCallingNum))
                                    {
                                        drow = row;
                                        break;
                                    }
                                }
                            }
                            // Only when the local table yielded nothing do the fallbacks run: the
                            // server common contacts, then the network lookup, then every cached
                            // network table.
                            if (drow == null)
                            {
                                string streh = strCallingNum;
                                if (CDataBuffer.g_dtServerComContactList != null)
                                {
                                    // The server common contacts are searched with the
                                    // access-code-adjusted number and tagged with the ownServer
                                    // association value.
                                    drow = GetCommonContactName(CDataBuffer.g_dtServerComContactList, strCallingNum, CDataStrucServerInfor.serverType.ownServer);
                                }

                                // Restores the number as it was before the access-code change, so
                                // the network lookups receive the unaltered form.
                                if (addPrefix || deletePrefix)
                                {
                                    strCallingNum = strCallingNumConsiderContactList;
                                    streh = strCallingNumConsiderContactList;
                                    addPrefix = false;
                                    deletePrefix = false;
                                }
                                if (drow == null)
                                {
                                    DataTable dtblCommonContactList = null;
                                    int iNetworkID = -1;
                                    streh = strCallingNum;
                                    
                                    // All three arguments are passed by ref: the call may rewrite
                                    // streh and fills the table and network ID, and the rewritten
                                    // streh is what GetCommonContactName then matches.
                                    if (clsNetworkOperationData.m_singleton.GetContactDataTableByExtensionNoFilteredWithPBXCode(
                                        ref streh, ref dtblCommonContactList, ref iNetworkID))
                                    {
                                        if (dtblCommonContactList != null)
                                        {
                                            drow = GetCommonContactName(dtblCommonContactList, streh, iNetworkID);
                                        }
                                    }
                                    //not cached data, so try to get from specific PBX
                                    else if (string.IsNullOrEmpty(CDataBuffer.PbxNumber))//joint by lync phone is empty
                                    {
                                        // This branch runs only when the lookup above returned
                                        // false and PbxNumber is empty; it scans each cached
                                        // network common-contact table in the order Keys yields
                                        // and stops at the first match.
                                        foreach (int networkKey in CBaseNetworkDataInfo.m_Singleton.Keys)
                                        {
                                            //direct get from local storage, since it has already been cached
                                            dtblCommonContactList =
                                                (DataTable)CBaseNetworkDataInfo.m_Singleton.Get(networkKey,
                                                    CstaAPICallType.CommonContactList);
                                            if (dtblCommonContactList != null)
                                            {
                                                drow = GetCommonContactName(dtblCommonContactList, streh, networkKey);
                                            }
                                            if (drow != null)
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - GetContactRow] " + Ex.Message);
            }

            return drow;
        }

        private static DataRow GetCommonContactName(DataTable dtblCommonContact, string strCallingNum, int PBXAssocId)
        {
            // Stays null unless a row matches; a match returns early with the parsed row instead.
            DataRow drow = null;
            string searchKey = strCallingNum;
            try
            {
                // Column names of the common-contact schema, which differ from the local list's
                // Phone_Office, Phone_Mobile and Phone_Home.
                string[] telType = { "phoneOffice", "phoneMobile", "phoneHome" };
                string filter = "phoneOffice" + " = '";
                filter += strCallingNum;
                filter += "' OR ";
                filter += "phoneMobile" + " = '";
                filter += strCallingNum;
                filter += "' OR ";
                filter += "phoneHome" + " = '";
                filter += strCallingNum;
                filter += "'";

                foreach (DataRow row in dtblCommonContact.Rows)
                {
                    for (int i = 0; i < telType.Length; i++)
                    {
                        string dbNumber = row[telType[i]].ToString();

                        dbNumber = dbNumber.Replace("P", "");
                        dbNumber = dbNumber.Replace("-", "");
                        dbNumber = Regex.Replace(dbNumber, "[^0-9*#]", "");

                        // Same length bands as GetContactRow: up to 5 characters compared whole,
                        // 11 or more by the last 9 digits, 6 to 10 by the stored number's tail of
                        // the caller's length.
                        if (strCallingNum.Length <= 5)
                        {
                            // short numbers are compared unchanged
                        }
                        else if (strCallingNum.Length >= 11)
                        {
                            if (dbNumber.Length > 9)
                            {
                                dbNumber = dbNumber.Substring(dbNumber.Length - 9, 9);
                            }
                            searchKey = strCallingNum.Substring(strCallingNum.Length - 9, 9);
                        }
                        else
                        {
                            int searchKeyLen = strCallingNum.Length;
                            int dbNumberLen = dbNumber.Length;
                            if (searchKeyLen <= dbNumberLen)
                            {
                                dbNumber = dbNumber.Substring(dbNumberLen - searchKeyLen, searchKeyLen);
                            }
                        }
                        if (dbNumber.Equals(searchKey))
                        {
                            // The caller receives the row produced by CScreen.ParseComContact from
                            // the raw row and the association ID, not the raw table row itself.
                            return CScreen.ParseComContact(row, PBXAssocId);
                        }

                    }
                }
            }
            catch (Exception Ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - GetCommonContactName]" + Ex.Message);
            }

            return drow;
        }

        private static DataRow GetMyListCommonContactName(DataRow[] drMyListContact, string strCallingNum)
        {
            // A null array yields null straight away, before any column is read.
            if (drMyListContact == null)
                return null;

            string searchKey = strCallingNum;
            try
            {
                // Door and sensor columns are included, so an own-list row can match a calling
                // number on any of its five number columns.
                string[] telType = { "Phone_Office", "Phone_Mobile", "Phone_Home", "Door_No", "Sensor_No" };

                foreach (DataRow row in drMyListContact)
                {
                    for (int i = 0; i < telType.Length; i++)
                    {
                        string dbNumber = row[telType[i]].ToString();

                        // A non-empty stored number on a row with a PBX association gets that
                        // PBX's access code prepended before normalising: with code "8", "1234567"
                        // becomes "81234567".
                        if (!string.IsNullOrEmpty(dbNumber) && row["PBXAssocId"] != DBNull.Value)
                        {
                            // The association column value is cast to int, and the code comes from
                            // the global dial modifier for that association.
                            dbNumber = string.Format("{0}{1}", CGlobalDialModifier.GetInstance().GetPBXAccessCode((int)row["PBXAssocId"]), dbNumber);
                        }
                        dbNumber = dbNumber.Replace("P", "");
                        dbNumber = dbNumber.Replace("-", "");
                        dbNumber = Regex.Replace(dbNumber, "[^0-9*#]", "");

                        // Same banding as the other scanners, applied after the access-code
                        // prefix, so the prefix counts toward the stored number's length.
                        if (strCallingNum.Length <= 5)
                        {
                            // short numbers are compared unchanged
                        }
                        else if (strCallingNum.Length >= 11)
                        {
                            if (dbNumber.Length > 9)
                            {
                                dbNumber = dbNumber.Substring(dbNumber.Length - 9, 9);
                            }
                            // Once the calling number has 11 or more characters, searchKey holds
                            // its last nine digits, and those are compared against every remaining
                            // column.
                            searchKey = strCallingNum.Substring(strCallingNum.Length - 9, 9);
                        }
                        else
                        {
                            int searchKeyLen = strCallingNum.Length;
                            int dbNumberLen = dbNumber.Length;
                            if (searchKeyLen <= dbNumberLen)
                            {
                                dbNumber = dbNumber.Substring(dbNumberLen - searchKeyLen, searchKeyLen);
                            }
                        }
                        if (dbNumber.Equals(searchKey))
                        {
                            return row;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - GetMyListCommonContactName]" + Ex.Message);
            }

            // Null means no row matched in any of the five columns, or an exception was caught and
            // logged.
            return null;
        }

        //Defect No.893 (Start)
        /************************************************************************/
        /*CClsCallControl - GetCallNo
        /* Input  : CallingNum, CallType
        /* Return : CallNo
        /************************************************************************/
        private string GetCallNo(string strCallingNum, string strCallType)
        {
            // Returns the first entry of the door-phone or sensor list; for any other call type,
            // or an empty list, it stays null.
            string strCallNo = null;
            System.Collections.Generic.List<string> lstNumbers = null;

            try
            {
                if (strCallType == "Doorphone")
                {
                    // Int32.Parse and a null list from the lookup both throw here; the catch logs
                    // the error and the result stays null.
                    lstNumbers = GetCallControlInstance().IsDoorPhone(Int32.Parse(strCallingNum));
                    strCallNo = lstNumbers.Count > 0 ? lstNumbers[0] : null;
                }
                else if (strCallType == "Sensor")
                {
                    lstNumbers = GetCallControlInstance().IsSensor(Int32.Parse(strCallingNum));
                    strCallNo = (lstNumbers.Count > 0) ? lstNumbers[0] : null;
                }
            }
            catch (Exception Ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - GetCallNo]" + Ex.Message);
            }

            return strCallNo;
        }
        //Defect No.893 (End)

        /************************************************************************/
        /*CClsCallControl - Get Calling Info
        /* Input  : CallingNum, CallType
        /* Return : Calling Info
        /************************************************************************/
        public static string GetCallerName(string strCallingNum, string strCallType, string strCallID)
        {
            // An empty string is returned when no source yields a name.
            string strExtInf = string.Empty;
            string strCosultDeviceName = string.Empty;

            List<string> strDoorList = null;
            List<string> strSensorList = null;
            try
            {
                // With no calling number, only the consulted-device name is read from the
                // active-call row, for use at the end.
                if (string.IsNullOrEmpty(strCallingNum))
                {
                    if (!string.IsNullOrEmpty(strCallID))
                    {
                        //Display internal forward name
                        DataRow drow = CClsCallControl.dtblActiveCall.Rows.Find(strCallID);
                        // Rows.Find looks the call ID up through the table's primary key; a
                        // missing row leaves the consulted name empty.
                        if (drow != null)
                        {
                            strCosultDeviceName = drow["dcConsultedDeviceName"].ToString();
                        }
                        drow = null;
                    }
                }
                else
                {
                    //Defect No.754: return back calling device name, don't enter name again - Start
                    if (!string.IsNullOrEmpty(strCallID))
                    {
                        DataRow drCallRow = CClsCallControl.dtblActiveCall.Rows.Find(strCallID);
                        if (drCallRow != null)
                        {
                            // Direction, Outlook flag, extension and consulted name are all read
                            // from this one active-call row.
                            string diredction = drCallRow["dcCallDirection"].ToString();
                            string outlookFlag = drCallRow["dcOutLookFlag"].ToString();
                            string extensionNo = drCallRow["dcCallExtension"].ToString();
                            strCosultDeviceName = drCallRow["dcConsultedDeviceName"].ToString();

                            // On an outgoing call whose extension equals the number held in
                            // CDataBuffer.outlookInfo, the Outlook name is used.
                            if (diredction == "OUT")
                            {
                                // Both the number and the name in the shared Outlook buffer must
                                // line up with this call before the name is used.
                                if (extensionNo.Equals(CDataBuffer.outlookInfo.strNumber))
                                {
                                    if (!string.IsNullOrEmpty(CDataBuffer.outlookInfo.strName))
                                    {
                                        // The name is saved on the call row with the flag set, and
                                        // the buffer is then cleared, so the buffered name applies
                                        // to one call only.
                                        strExtInf = CDataBuffer.outlookInfo.strName;
                                        //Defect No.1033
                                        drCallRow["dcOutLookFlag"] = true;
                                        drCallRow["dcOutLookName"] = strExtInf;
                                        // AcceptChanges commits the two edited columns, so the row
                                        // does not stay in the modified state.
                                        drCallRow.AcceptChanges();


                                        CDataBuffer.outlookInfo.strName = "";
                                        CDataBuffer.outlookInfo.strNumber = "";
                                        //End
                                        return strExtInf;
                                    }
                                }
                            }

                            // A call flagged earlier returns its saved Outlook name on later
                            // lookups; the stored flag reads "True" when it holds a boolean true.
                            if (!string.IsNullOrEmpty(outlookFlag) && outlookFlag.Equals("True"))
                            {
                                strExtInf = drCallRow["dcOutLookName"].ToString();
                                if (!string.IsNullOrEmpty(strExtInf))
                                {
                                    return strExtInf;
                                }
                            }
                        }
                    }
                    //Defect No.754: return back calling device name, don't enter name again - End
                    if (strCallType == "Doorphone")
                    {
                        // The calling number is replaced by the door number (list entry 0), padded
                        // to three digits on the four listed PBX types and two otherwise: "7"
                        // becomes "007" or "07". GetContactRow then matches Door_No against that
                        // text.
                        strDoorList = GetCallControlInstance().IsDoorPhone(Int32.Parse(strCallingNum));
                        if ((CDataBuffer.PBX_Type == CDataStrucMain.PBXType.ELDERIX_CX_3_LS) ||
                            (CDataBuffer.PBX_Type == CDataStrucMain.PBXType.ELDERIX_CX_3_SE) ||
                            (CDataBuffer.PBX_Type == CDataStrucMain.PBXType.ELDERIX_IBCTX_3_SE) ||
                            (CDataBuffer.PBX_Type == CDataStrucMain.PBXType.ELDERIX_IBCTX_3_LS))
                        {
                            strCallingNum = string.Format("{0:000}", Int32.Parse(strDoorList[0]));
                        }
                        else
                        {
                            strCallingNum = string.Format("{0:00}", Int32.Parse(strDoorList[0]));
                        }
                    }
                    else if (strCallType == "Sensor")
                    {
                        // Same rule for sensors: list entry 0 is padded to three or two digits,
                        // and the result is matched against Sensor_No.
                        strSensorList = GetCallControlInstance().IsSensor(Int32.Parse(strCallingNum));
                        if ((CDataBuffer.PBX_Type == CDataStrucMain.PBXType.ELDERIX_CX_3_LS) ||
                            (CDataBuffer.PBX_Type == CDataStrucMain.PBXType.ELDERIX_CX_3_SE) ||
                            (CDataBuffer.PBX_Type == CDataStrucMain.PBXType.ELDERIX_IBCTX_3_SE) ||
                            (CDataBuffer.PBX_Type == CDataStrucMain.PBXType.ELDERIX_IBCTX_3_LS))
                        {
                            strCallingNum = string.Format("{0:000}", Int32.Parse(strSensorList[0]));
                        }
                        else
                        {
                            strCallingNum = string.Format("{0:00}", Int32.Parse(strSensorList[0]));
                        }
                    }
                    else if (strCallType == "Other")
                    {
                        // For "Other" numbers, a paging-group name ends the search at once when it
                        // is not "".
                        strExtInf = GetCallControlInstance().IsPagingGroup(strCallingNum);
                        if (strExtInf != "")
                        {
                            return strExtInf;
                        }
                    }

                    // The contact search uses the number as reformatted above for door phones and
                    // sensors.
                    DataRow drContact = CClsCallControl.GetContactRow(strCallingNum, strCallType);

                    if (drContact != null)
                    {
                        strExtInf = CScreen.GetDisplayName(drContact, CEnum.CAContactType.Personal);
                        // CancelEdit discards any pending edit on the returned row.
                        drContact.CancelEdit();
                    }
                    if (string.IsNullOrEmpty(strExtInf))
                    {
                        if (strCallType == "Doorphone")
                        {
                            // When no contact name was found, list entry 1 of the door-phone
                            // lookup is the fallback name.
                            strExtInf = strDoorList[1].ToString();
                        }
                        else if (strCallType == "Sensor")
                        {
                            // Sensors use list entry 1 in the same way as door phones.
                            strExtInf = strSensorList[1].ToString();
                        }
                        else if (strCallType == "SVM")
                        {
                            // For SVM calls the name comes from IsSVM.
                            strExtInf = GetCallControlInstance().IsSVM(strCallingNum);
                        }
                        else if (strCallType == "Phone" || strCallType == "DISA")
                        {

                            // The chain for phone and DISA calls runs: incoming-group name, then
                            // voicemail group, then voicemail-group member, then extension-group
                            // member, then the other CA servers.
                            if (CAcqInfo.IncomingGroupDictionary != null)
                            {
                                if (CAcqInfo.IncomingGroupDictionary.ContainsKey(strCallingNum))
                                {
                                    strExtInf = CAcqInfo.IncomingGroupDictionary[strCallingNum].incomingGroupName;
                                }
                            }
                            if (string.IsNullOrEmpty(strExtInf))
                            {
                                VoiceMailController vmImpl = new VoiceMailController();
                                //search from real voicemail group 
                                VoiceMailGroup vmGroup = new VoiceMailGroup();
                                // A real voicemail group supplies its MemberName; only when this
                                // fails is the group-member lookup tried.
                                if (vmImpl.TryGetVoiceMailGroup(strCallingNum, out vmGroup))
                                {
                                    strExtInf = vmGroup.MemberName;
                                }
                                else //search from voicemail group member
                                {
                                    VmGroupMemberController vmgImpl = new VmGroupMemberController();
                                    if (vmgImpl.TryGetVMGFromGroupMember(strCallingNum, out vmGroup))
                                    {
                                        // A member of a centralised voicemail group gives no name
                                        // here.
                                        if (vmGroup.Type != VoiceMailController.VoiceMailType.CentralizeVM)
                                        {
                                            strExtInf = vmGroup.MemberName;
                                        }
                                    }
                                }
                            }
                            if (string.IsNullOrEmpty(strExtInf))
                            {
                                //user group member dictionary
                                if (CAcqInfo.ExtensionGroupMemberDictionary != null
                                    && CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strCallingNum))
                                {
                                    strExtInf = CAcqInfo.ExtensionGroupMemberDictionary[strCallingNum].memberName;
                                }
                                // The network lookup writes the name through its ref argument, so
                                // the empty if-body still leaves the result in strExtInf.
                                if (string.IsNullOrEmpty(strExtInf) && CDataBuffer.g_lstOtherCAServersInfoList != null)
                                {
                                    if (clsNetworkOperationData.m_singleton.GetNetworkExtensionGroupMemberName(strCallingNum, ref strExtInf))
                                    {
                                    }
                                }

                            }
                        }
                    }
                }

                // The consulted-device name is the last fallback for every branch, including the
                // empty-calling-number path above.
                if (string.IsNullOrEmpty(strExtInf) && !string.IsNullOrEmpty(strCosultDeviceName))
                {
                    strExtInf = CClsCallControl.IsConsultedDevice(strCosultDeviceName, strCallingNum);
                }
            }
            catch (Exception Ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - GetCallerName]" + Ex.Message);
            }

            return strExtInf;
        }

        public static string IsConsultedDevice(string strConsultedDeviceName, string strCallingDevice)
        {
            string strReturn = string.Empty;

            try
            {
                // An empty name returns at once, before the substring parsing below.
                if (string.IsNullOrEmpty(strConsultedDeviceName))
                {
                    return string.Empty;
                }

                // Expected form: two leading characters, a number, '>', then a name; "ab1234>Desk"
                // yields the number "1234". Without a '>', IndexOf returns -1, Substring throws,
                // and the catch leaves "".
                string tgNumber = strConsultedDeviceName.Substring(2,
                    strConsultedDeviceName.IndexOf(">") - 2);

                // An 11-character number starting with '1' loses that digit, leaving 10 digits;
                // any other number is left as it is.
                tgNumber = tgNumber.Length == 11 && tgNumber[0] == '1' ? tgNumber.Remove(0, 1) : tgNumber;

                //Defect No.828
                if (tgNumber == strCallingDevice)
                {
                    // Everything after the first '>' is returned, and only when the parsed number
                    // equals the calling device.
                    strReturn = strConsultedDeviceName.Substring(strConsultedDeviceName.IndexOf(">") + 1);
                }
                //End Defect No.828
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl-IsConsultedDevice]" + ex.Message.ToString());
            }

            return strReturn;
        }

        /************************************************************************/
        //CClsCallControl-GetCallForInfo
        /************************************************************************/
        public static string GetCallForInfo(string strLastRedirectDev, string strCallID, string strDirectIn)
        {
            // The result is built in stages, and the voicemail checks below can overwrite or clear
            // what the earlier stages found.
            string strCallForInfo = string.Empty;
            DataRow drow = null;
            CA.Common.VoiceMailController objVmImpl;
            CA.Common.VoiceMailGroup objVmGroup = null;

            //displayed redirect 0
            if (string.IsNullOrEmpty(strLastRedirectDev))
            {
                // An empty redirecting device returns "" before any lookup runs.
                return strCallForInfo;
            }

            try
            {
                // Every lookup below uses the number as returned by FilterVMCallerID.
                strLastRedirectDev = GetCallControlInstance().FilterVMCallerID(strLastRedirectDev);
                //Search local contact list
                drow = CClsCallControl.GetContactRow(strLastRedirectDev, "Phone");
                if (drow != null)
                {
                    strCallForInfo = CScreen.GetDisplayName(drow, CEnum.CAContactType.Personal);
                }
                if (string.IsNullOrEmpty(strCallForInfo))
                {
                    //Get Info of Calling Number
                    if (GlobalData.CAcqInfo.IncomingGroupDictionary != null)
                    {
                        if (GlobalData.CAcqInfo.IncomingGroupDictionary.ContainsKey(strLastRedirectDev))
                        {
                            ClientEngine.DataStructure.CDataStructGetListMember.IncomingGroupList
                                incomingList = GlobalData.CAcqInfo.IncomingGroupDictionary[strLastRedirectDev];

                            // Only inbound calls use the incoming-group label, and they also
                            // record this call ID in bICDIncomingCall.
                            if (strDirectIn.Equals("IN"))
                            {
                                bICDIncomingCall = strCallID;
                                //Defect No.7
                                string strExtension = incomingList.extNumber;
                                if (!string.IsNullOrEmpty(incomingList.incomingGroupName))
                                {
                                    // Name "Sales" with extension "600" gives "Sales (600) ",
                                    // trailing space included; with no name the result is just
                                    // "600".
                                    strExtension = string.Format(" ({0}) ", incomingList.extNumber);
                                }
                                strCallForInfo = incomingList.incomingGroupName + strExtension;
                                //End
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(strCallForInfo))
                    {
                        //user group member dictionary
                        if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary != null
                            && GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strLastRedirectDev))
                        {
                            strCallForInfo = GlobalData.CAcqInfo.ExtensionGroupMemberDictionary[strLastRedirectDev].memberName;
                        }
                    }
                    if (string.IsNullOrEmpty(strCallForInfo) && CDataBuffer.g_lstOtherCAServersInfoList != null)
                    {
                        if (clsNetworkOperationData.m_singleton.GetNetworkExtensionGroupMemberName(strLastRedirectDev, ref strCallForInfo))
                        {
                        }
                    }
                }
                // When no source yields anything, the raw filtered number is shown.
                if (drow == null && string.IsNullOrEmpty(strCallForInfo))
                {
                    strCallForInfo = strLastRedirectDev;
                }

                // The voicemail checks run after the name lookup and take priority: a real
                // voicemail group clears the text, and a group member replaces it with "Name (dial
                // number)", or with the dial number alone when the name is empty.
                objVmImpl = new CA.Common.VoiceMailController();
                objVmGroup = new CA.Common.VoiceMailGroup();
                //search from real voicemail group 
                if (objVmImpl.TryGetVoiceMailGroup(strLastRedirectDev, out objVmGroup))
                {
                    //if real vmg, do not search member
                    strCallForInfo = string.Empty;
                }
                else
                {
                    CA.Common.VmGroupMemberController objVmgImpl = new CA.Common.VmGroupMemberController();
                    //search from vmgroup member
                    if (objVmgImpl.TryGetVMGFromGroupMember(strLastRedirectDev, out objVmGroup))
                    {
                        if (string.IsNullOrEmpty(objVmGroup.MemberName))
                        {
                            strCallForInfo = objVmGroup.DialingNumber;
                        }
                        else
                        {
                            strCallForInfo = string.Format("{0} ({1})",
                                objVmGroup.MemberName, objVmGroup.DialingNumber);
                        }
                    }
                }

                if (drow != null)
                {
                    // Discards any pending edit on the contact row returned by GetContactRow.
                    drow.CancelEdit();
                }

                //for centralized voicemail
                if (string.IsNullOrEmpty(strCallForInfo))
                {
                    // Reached mainly after a real voicemail group cleared the text; a centralised
                    // VM setting name then gives "Name (600)" for device 600.
                    string strCentralizedVMName = GetCentralizedVMSetting(strLastRedirectDev);
                    if (!string.IsNullOrEmpty(strCentralizedVMName))
                    {
                        strCallForInfo = strCentralizedVMName + " (" + strLastRedirectDev + ")";
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - GetCallForInfo]" + ex.Message);
            }
            return strCallForInfo;
        }

        public static int GetParkDeviceNum(int iAreaNum)
        {
            // -1 means the area was not found or the park-device list is empty.
            int DevNum = -1;
            if (CDataBuffer.lstParkDevice.Count != 0)
            {
                // The first device with a matching area number wins.
                foreach (ClientEngine.DataStructure.CDataStructGetListMember.ParkDevice park in CDataBuffer.lstParkDevice)
                {
                    if (park.areaNumber == iAreaNum)
                    {
                        DevNum = park.parkDevID;
                        break;
                    }
                }
            }
            return DevNum;
        }

        public static int GetParkAreaNum(int iParkDeviceNum)
        {
            // -1 means the device was not found or the list is empty; this is the reverse lookup
            // of GetParkDeviceNum.
            int AreaNum = -1;
            if (CDataBuffer.lstParkDevice.Count != 0)
            {
                foreach (ClientEngine.DataStructure.CDataStructGetListMember.ParkDevice park in CDataBuffer.lstParkDevice)
                {
                    if (park.parkDevID == iParkDeviceNum)
                    {
                        AreaNum = park.areaNumber;
                        break;
                    }
                }
            }
            return AreaNum;
        }

        /// <summary>
        /// check whether is ICD group call or not
        /// </summary>
        /// <param name="strCallNumber">call number</param>
        /// <returns>true - ICD Group Call   false - Not ICD Group call </returns>
        public static bool IsICDGroupCall(string strCallNumber)
        {
            // A null incoming-group member dictionary is treated as "not an ICD group call".
            if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null)
            {
                return GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(strCallNumber);
            } 
            return false;
        }

        /// <summary>
        /// Get latest DB memo
        /// </summary>
        /// <param name="strHistoryID">TRANSID</param>
        /// <returns>the matching history row, or null</returns>
        public static DataRow GetLatestMemo(int strHistoryID)
        {
            DataRow objMemo = null;
            try
            {
                DataRow[] results;
                // History ID 5 gives the filter "ID = '5'".
                string filter = "ID = '";
                filter += strHistoryID;
                filter += "'";

                results = CDB_SETTING.CA_DTBL.DTBL_HISTORY.Select(filter);

                // Only the first matching history row is returned; null means no row matched or an
                // exception was logged.
                if (results.Length > 0)
                {
                    objMemo = results[0];
                }
            }
            catch (Exception Ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - GetLatestMemo]" + Ex.Message);
            }
            return objMemo;
        }

        /// <summary>
        /// Route the Message Waiting Result from CallControl 
        /// </summary>
        /// <param name="result">after callback message waiting, response message</param>
        public void LeaveMessageWaitingResult(CDataStructCallControl.LeaveMessageWaiting result)
        {
            // Any result other than RequestComplete shows the generic failure dialog, and no memo
            // is opened.
            if (!result.reqResult.Equals(CDataStrucMain.RequestCommonResult.RequestComplete))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed,
                    CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
            else
            {
                LoggerIF.CDebugLog.writeInfo("[CClsCallControl - LeaveMessageWaiting] Write memo");
                // A memo window is opened only when none is open; otherwise the result produces no
                // further action.
                if (CCallControl.frmTextMemo == null)
                {
                    string memoText = "";
                    if (!string.IsNullOrEmpty(CA.Main.CDataBuffer.strMessagewaiting))
                    {
                        memoText = CA.Main.CDataBuffer.strMessagewaiting;
                        // The pending message-waiting text is taken once and cleared, so a later
                        // memo starts empty.
                        CA.Main.CDataBuffer.strMessagewaiting = null;
                    }
                    // The memo is written for the target call number carried in the result,
                    // prefilled with the consumed text or "".
                    CCallControl.CallWriteMemo(result.tergetCallNo,
                    memoText, true);
                }
            }
        }

        /// <summary>
        /// Route the Call Back Result from CallControl 
        /// </summary>
        /// <param name="result">after callback, response message</param>
        public void CallBackResult(CDataStructCallControl.CallBack result)
        {
            if (!result.reqResult.Equals(CDataStrucMain.RequestCommonResult.RequestComplete))
            {
                // Only failure is acted on: a non-complete result shows the generic error dialog,
                // and success does nothing here.
                DialogResult tmpRes = CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed,
                    CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }

        }

        /// <summary>
        /// Route the Call Waiting Result from CallControl
        /// </summary>
        /// <param name="result">after Call Waiting, response message</param>
        public void CallWaitingResult(CDataStructCallControl.CallWaiting result)
        {
            // Same failure-only handling: the generic error dialog is shown unless the result is
            // RequestComplete.
            if (!result.reqResult.Equals(CDataStrucMain.RequestCommonResult.RequestComplete))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed,
                    CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
        }

        /// <summary>
        /// Route the DND Override Result from CallControl
        /// </summary>
        /// <param name="result">after DNDOverride, response message</param>
        public void DNDOverrideResult(CDataStructCallControl.DNDOverride result)
        {
            // Failure-only handling for DND override results, using the generic operation-failed
            // message.
            if (!result.reqResult.Equals(CDataStrucMain.RequestCommonResult.RequestComplete))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed,
                    CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
        }

        /// <summary>
        /// Route the Make Call Result from CallControl
        /// </summary>
        /// <param name="result">after MakeCall, response message to UI</param>
        public void MakeCallResult(CDataStructCallControl.MakeCall result)
        {
            // Unlike the other handlers, a failed make-call shows its own make-call failure
            // message instead of the generic one.
            if (!result.reqResult.Equals(CDataStrucMain.RequestCommonResult.RequestComplete))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FAILMAKECALL,
                    CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
        }

        /// <summary>
        /// Route the Answer Call Result from CallControl
        /// </summary>
        /// <param name="result">after AnswerCall, response message to UI</param>
        public void AnswerCallResult(CDataStructCallControl.AnswerCall result)
        {
            // Failure-only handling for answer-call results, using the generic operation-failed
            // message.
            if (!result.reqResult.Equals(CDataStrucMain.RequestCommonResult.RequestComplete))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed,
                    CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
        }
    }
}
