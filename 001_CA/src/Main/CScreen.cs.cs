/*
 * Turns contact rows into the status, absent-message and ICD icons shown in the contact grid,
 * drawing live state from ContactStatusCtrl for own-server contacts and from
 * CBaseNetworkDataInfo's cached tables for network servers (PBXAssocId above 1). It moves missed
 * calls sent by the CA server into a trimmed history table, then clears the shared CDataBuffer
 * list. It also reacts to a network server dropping its LAN link: every cached and displayed row
 * for that server is reset, presence listeners get one batched event, and a reconnect is queued.
 * The rest are UI helpers for the contact context menu, the left-window toggle and the ICD group
 * link.
 */
using CA.Functionlist;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using CA.DataAccess;
using CA.Common;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using StartCall = CA.CallControl.CClsCallControl;
using CA.DataBase;
using CA.ICDGroup;
using System.Collections;
using System.Linq;
using LoggerIF;
using Components.CCustomItems;
using CA.NetworkDataStorage;
using GlobalData;

namespace CA.Main
{
    partial class CScreen
    {
        /// <summary>
        /// Builds the phone-status icon from the row's own ExtStatus, CAStatus and AbsentMsg
        /// columns, with no lookup elsewhere. Trial mode with ExtFlag 0 and ExtFlag 1 rows are
        /// settled first by fixed icon indexes. Any later trial-mode row returns the transparent
        /// image.
        /// </summary>
        public Image GetPCPhoneStatus(DataRow drContactInfo)
        {
            CDataStrucMain.LineStatus linestatus;
            CDataStrucMain.ExtensionStatus loggedStatus;
            string absentMessage;
            int NumValue = 0;
            // In trial mode this check wins before ExtFlag 1 is tested. So a trial row that
            // reaches the final else has an ExtFlag other than 0 or 1.
            if (((int)CDataBuffer.CurrentCAMode == (int)CEnum.CAMode.trial) && ((int)drContactInfo["ExtFlag"]).Equals(0))
            {
                return ImageForStatus(18, ThemeSettingIsWhite);
            }
            else if (((int)drContactInfo["ExtFlag"]).Equals(1))
            {
                if (((int)drContactInfo["PhoneType"]).Equals(1))
                {
                    return ImageForStatus(20, ThemeSettingIsWhite);
                }
                else if (((int)drContactInfo["PhoneType"]).Equals(2))
                {
                    return ImageForStatus(21, ThemeSettingIsWhite);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // DBNull columns fall back to Idle and uninit. With those defaults a blank row
                // scores 0 + 2 = 2 further down.
                linestatus = CDataStrucMain.LineStatus.Idle;
                if (drContactInfo["ExtStatus"] != DBNull.Value)
                {
                    linestatus = (CDataStrucMain.LineStatus)drContactInfo["ExtStatus"];
                }
                loggedStatus = CDataStrucMain.ExtensionStatus.uninit;
                if (drContactInfo["CAStatus"] != DBNull.Value)
                {
                    loggedStatus = (CDataStrucMain.ExtensionStatus)drContactInfo["CAStatus"];
                }

                absentMessage = drContactInfo["AbsentMsg"].ToString();
                // The wrap-up icon is returned only when the ICD display checkbox is ticked.
                // Otherwise an Unknown line in supervisor mode falls through to the normal
                // scoring, where Unknown adds nothing.
                if ((CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor) && linestatus.Equals(CDataStrucMain.LineStatus.Unknown))
                {
                    if (chkbox_ICDDisplay.Checked)
                    {
                        return (CData.ThemeSetting == CData.Theme.White) ? Properties.Resources.icon_wrapup_32__white : Properties.Resources.icon_wrapup_32__Black;
                    }
                }
                int pbxAssocId = (int)drContactInfo["PBXAssocId"];
                // On the My List tab, a personal contact (PBXAssocId 0) gets its own icon before
                // any status scoring, in every mode.
                if ((bIsMyListTab) && pbxAssocId == 0) return ImageForStatus(22, ThemeSettingIsWhite);
                if (CDataBuffer.CurrentCAMode != CEnum.CAMode.trial)
                {
                    // The icon index is the sum of three parts: line state adds 6 for Busy or 12
                    // for Ringing, an uninit or unlisted login state adds 2, and a marked absent
                    // message adds 4. Example: Ringing and uninit give 14, and Busy with an
                    // available login and a marked message gives 10.
                    switch (linestatus)
                    {
                        case CDataStrucMain.LineStatus.Busy:
                            NumValue += 6;
                            break;
                        case CDataStrucMain.LineStatus.Ringing:
                            NumValue += 12;
                            break;
                        default:
                            NumValue = NumValue;
                            break;
                    }

                    switch (loggedStatus)
                    {
                        case CDataStrucMain.ExtensionStatus.available:
                        case CDataStrucMain.ExtensionStatus.absence:
                        case CDataStrucMain.ExtensionStatus.dndbusy:
                        case CDataStrucMain.ExtensionStatus.fwdbusy:
                        case CDataStrucMain.ExtensionStatus.fwdterm:
                        case CDataStrucMain.ExtensionStatus.fwdterm_na:
                        case CDataStrucMain.ExtensionStatus.na:
                        case CDataStrucMain.ExtensionStatus.specialwrapup:
                        case CDataStrucMain.ExtensionStatus.callCenter:
                            NumValue = NumValue;
                            break;
                        case CDataStrucMain.ExtensionStatus.uninit:
                        default:
                            NumValue += 2;
                            break;
                    }
                    // A message counts as marked only when it is exactly 16 characters, ends with
                    // '*' and the login state is not uninit. So uninit can only add 2 here, never
                    // 6.
                    if (absentMessage.Length == 16)
                    {
                        if (absentMessage.EndsWith("*") && loggedStatus != CDataStrucMain.ExtensionStatus.uninit)
                        {
                            NumValue += 4;
                        }
                    }

                    return ImageForStatus(NumValue, ThemeSettingIsWhite);
                }
                // Only trial mode reaches this point.
                return Properties.Resources.transparent;
            }
        }

        /// <summary>
        /// Works like the row-only overload but reads status from live sources, and the ref
        /// arguments are both input and output. For PBXAssocId 0, or a network contact missing from
        /// the cache, the caller's values are scored unchanged. A null row returns null.
        /// </summary>
        public Image GetPCPhoneStatus(DataRow drContactInfo, ref CDataStrucMain.ExtensionStatus loginLogoutStatus, ref CDataStrucMain.LineStatus lineStatus)
        {
            if (drContactInfo == null)
                return null;
            if (((int)CDataBuffer.CurrentCAMode == (int)CEnum.CAMode.trial) && ((int)drContactInfo["ExtFlag"]).Equals(0))
            {
                return ImageForStatus(18, ThemeSettingIsWhite);
            }
            else if (((int)drContactInfo["ExtFlag"]).Equals(1))
            {
                if (((int)drContactInfo["PhoneType"]).Equals(1))
                {
                    return ImageForStatus(20, ThemeSettingIsWhite);
                }
                else if (((int)drContactInfo["PhoneType"]).Equals(2))
                {
                    return ImageForStatus(21, ThemeSettingIsWhite);
                }
                else
                {
                    return Properties.Resources.transparent;
                }
            }
            else
            {
                string extension = drContactInfo["PhoneOffice"].ToString();
                int pbxAssocId = (int)drContactInfo["PBXAssocId"];
                string absentMessage = string.Empty;
                // PBXAssocId 1 is an own-server common contact, so status is read live by
                // extension.
                if (pbxAssocId == 1)
                {
                    lineStatus = ContactStatusCtrl.m_singleton.GetPhoneStatus(extension);
                    loginLogoutStatus = ContactStatusCtrl.m_singleton.GetCALoginStatus(extension);
                    absentMessage = ContactStatusCtrl.m_singleton.GetAbsentMessage(extension);
                }
                else if (pbxAssocId > 1)
                {
                    // Network contacts are matched by extension in that server's cached common
                    // list, and the ref values are overwritten from the cached row.
                    DataRow drModified = SelectOwnOrNetworkComContact(extension, pbxAssocId);
                    if (drModified != null)
                    {
                        lineStatus = (CDataStrucMain.LineStatus)drModified["ExtStatus"];
                        loginLogoutStatus = (CDataStrucMain.ExtensionStatus)drModified["CAStatus"];
                        absentMessage = drModified["AbsentMsg"].ToString();
                    }
                }

                // Unlike the row-only overload, the wrap-up image here is returned without
                // checking the ICD display checkbox.
                if ((CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor) && lineStatus.Equals(CDataStrucMain.LineStatus.Unknown))
                {
                    return Properties.Resources.imgSp_WrapUpSmall;
                }

                // Uses the same 6/12 + 2 + 4 scoring as the row-only overload, applied to the
                // resolved ref values.
                if (CDataBuffer.CurrentCAMode != CEnum.CAMode.trial)
                {
                    int NumValue = 0;
                    switch (lineStatus)
                    {
                        case CDataStrucMain.LineStatus.Busy:
                            NumValue += 6;
                            break;
                        case CDataStrucMain.LineStatus.Ringing:
                            NumValue += 12;
                            break;
                        default:
                            NumValue = NumValue;
                            break;
                    }

                    switch (loginLogoutStatus)
                    {
                        case CDataStrucMain.ExtensionStatus.available:
                        case CDataStrucMain.ExtensionStatus.absence:
                        case CDataStrucMain.ExtensionStatus.dndbusy:
                        case CDataStrucMain.ExtensionStatus.fwdbusy:
                        case CDataStrucMain.ExtensionStatus.fwdterm:
                        case CDataStrucMain.ExtensionStatus.fwdterm_na:
                        case CDataStrucMain.ExtensionStatus.na:
                        case CDataStrucMain.ExtensionStatus.specialwrapup:
                        case CDataStrucMain.ExtensionStatus.callCenter:
                            NumValue = NumValue;
                            break;
                        case CDataStrucMain.ExtensionStatus.uninit:
                        default:
                            NumValue += 2;
                            break;
                    }
                    if (absentMessage.Length == 16)
                    {
                        if (absentMessage.EndsWith("*") && loginLogoutStatus != CDataStrucMain.ExtensionStatus.uninit)
                        {
                            NumValue += 4;
                        }
                    }

                    return ImageForStatus(NumValue, ThemeSettingIsWhite);
                }
                return Properties.Resources.transparent;
            }
        }

        /// <summary>
        /// Unwraps the grid row to its bound DataRow. A row that is not bound to a DataRowView
        /// leaves drv null, and the next line would throw.
        /// </summary>
        public Image GetAbsentMsgIcon(DataGridViewRow dgvrContactInfo)
        {
            if (dgvrContactInfo == null)
                return null;
            DataRowView drv = dgvrContactInfo.DataBoundItem as DataRowView;
            return GetAbsentMsgIcon(drv.Row);
        }

        /// <summary>
        /// Passes the row's own AbsentMsg and FwdDND columns straight to the icon builder, with no
        /// live or network lookup.
        /// </summary>
        public Image GetAbsentMsgIcon(DataRow drContactInfo)
        {
            string strAbsentMsg, strFwdDND;
            strAbsentMsg = strFwdDND = string.Empty;
            string extension = drContactInfo["PhoneOffice"].ToString();
            strFwdDND = drContactInfo["FwdDND"].ToString();
            strAbsentMsg = drContactInfo["AbsentMsg"].ToString();
            return AbsentMessageIcon.GetInstance.GetAbsentMsgIconContact(extension, strAbsentMsg, strFwdDND);
        }

        /// <summary>
        /// Resolves the absent message and forward/DND text for the contact, returns them through
        /// the ref arguments, and builds the icon from them. Personal and own-server common
        /// contacts are read from ContactStatusCtrl by extension. Network contacts come from the
        /// cached server table. When neither source applies, the strings passed in are used as they
        /// are.
        /// </summary>
        public Image GetAbsentMsgIcon(DataRow drContactInfo, ref string strAbsentMsg, ref string strFwdDND)
        {
            if (drContactInfo == null)
                return null;
            string extension = drContactInfo["PhoneOffice"].ToString();
            bool flag = IsPersonalOrOwnComContact(drContactInfo);
            int pbxAssocId = (int)drContactInfo["PBXAssocId"];
            if (flag)
            {
                strAbsentMsg = ContactStatusCtrl.m_singleton.GetAbsentMessage(extension);
                strFwdDND = ContactStatusCtrl.m_singleton.GetFwdDNDStatus(extension);
            }
            else
            {
                if (pbxAssocId > 1)
                {
                    DataRow drModified = SelectOwnOrNetworkComContact(extension, pbxAssocId);
                    if (drModified != null)
                    {
                        strAbsentMsg = drModified["AbsentMsg"].ToString();
                        strFwdDND = drModified["FwdDND"].ToString();
                        // Cancels any pending edit on the cached network row after it is read, so
                        // no edit stays open from this lookup.
                        drModified.CancelEdit();
                        drModified = null;
                    }
                }
            }
            return AbsentMessageIcon.GetInstance.GetAbsentMsgIconContact(extension, strAbsentMsg, strFwdDND);
        }

        /// <summary>
        /// ICD icons are shown only in supervisor mode. In every other mode, and for a null grid
        /// row, this returns null.
        /// </summary>
        public Image GetICDIcon(DataGridViewRow dgvrContactInfo)
        {
            if (dgvrContactInfo == null)
                return null;

            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
                return null;

            DataRowView drv = dgvrContactInfo.DataBoundItem as DataRowView;
            return GetICDIcon(drv.Row);
        }

        /// <summary>
        /// Maps ICDStatus to a login or logout icon in the current theme. Unknown shows the logout
        /// icon only while the LAN is disconnected, and gives no icon while it is connected. A
        /// DBNull ICDStatus cannot be cast and throws.
        /// </summary>
        public Image GetICDIcon(DataRow drContactInfo)
        {
            if (drContactInfo == null)
                return null;

            CDataStrucMain.AgentLoginStatus iStatus = (CDataStrucMain.AgentLoginStatus)drContactInfo["ICDStatus"];

            if (iStatus == CDataStrucMain.AgentLoginStatus.Login)
                return (ThemeSettingIsWhite) ? Properties.Resources.login_white1 : Properties.Resources.login_Black1;
            else if (iStatus == CDataStrucMain.AgentLoginStatus.Logout)
                return (ThemeSettingIsWhite) ? Properties.Resources.logout_white1 : Properties.Resources.logout_Black1;
            else if (iStatus == CDataStrucMain.AgentLoginStatus.Unknown && !bIsLANConnected)
                return ((ThemeSettingIsWhite) ? Properties.Resources.logout_white1 : Properties.Resources.logout_Black1);
            else
                return null;
        }

        public void LoadNetwork(bool bIsSuccess, bool bLoginPrevious)
        {
        }

        /// <summary>
        /// Requires both the network feature flag and at least one other CA server in the shared
        /// list. A null or empty list gives false.
        /// </summary>
        public bool IsShownServerList()
        {
            if (CDataBuffer.boIsUseNetwork && CDataBuffer.g_lstOtherCAServersInfoList != null && CDataBuffer.g_lstOtherCAServersInfoList.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ids 0 and 1 are never network servers. A higher id counts only while the network cache
        /// holds a common-contact DataTable for it, so a server whose data was cleared reports
        /// false.
        /// </summary>
        public static bool IsNetworkServer(int PBXAssocId)
        {
            bool bIs = false;
            // Check whether current network server has contacts
            if (PBXAssocId > 1)
            {
                if ((CBaseNetworkDataInfo.m_Singleton.Get(PBXAssocId, CstaAPICallType.CommonContactList) as DataTable) != null)
                    return true;
            }
            return bIs;
        }

        /// <summary>
        /// Maps the id text to a contact type: "0" gives Personal, "1" gives Common, and any other
        /// number, negatives included, gives Network. Null or empty text defaults to Personal, and
        /// non-numeric text makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public static CEnum.CAContactType GetContactTypeByPBXAssocId(string pbxAssocId)
        {
            CEnum.CAContactType contactType = CEnum.CAContactType.Personal;
            if (!string.IsNullOrEmpty(pbxAssocId))
            {
                if (Convert.ToInt32(pbxAssocId) == 0)
                {
                    contactType = CEnum.CAContactType.Personal;
                }
                else if (Convert.ToInt32(pbxAssocId) == 1)
                {
                    contactType = CEnum.CAContactType.Common;
                }
                else
                {
                    contactType = CEnum.CAContactType.Network;
                }
            }
            return contactType;
        }

        /// <summary>
        /// Search contact which is not modify
        /// It contains general contact list and network contact
        /// </summary>
        /// <param name="strExt"></param>
        /// <param name="pbxAssocId"></param>
        /// <returns>Result of checking condition of finding row</returns>
        public static DataRow SelectOwnOrNetworkComContact(string strExt, int pbxAssocId)
        {
            DataRow drContactInfo = null;

            // Ids 0 and 1 both search the own-server common list, so a personal id still gets a
            // match if its extension is in that table. Rows.Find searches by primary key and
            // returns null when there is no match. It throws if the table has no primary key
            // defined.
            switch (pbxAssocId)
            {
                case 0:
                case 1:
                    if (CDataBuffer.g_dtServerComContactList != null)
                    {
                        drContactInfo = CDataBuffer.g_dtServerComContactList.Rows.Find(strExt);
                    }

                    break;

                default:
                    {
                        DataTable dt = CBaseNetworkDataInfo.m_Singleton.Get(pbxAssocId, CstaAPICallType.CommonContactList) as DataTable;
                        if (dt != null)
                        {
                            drContactInfo = dt.Rows.Find(strExt);
                        }

                        break;
                    }
            }

            return drContactInfo;
        }

        /// <summary>
        /// Get index of row in General contact or Network contact
        /// </summary>
        /// <param name="dr"> Row need to found</param>
        /// <param name="pbxAssocId"></param>
        /// <param name="index">Index of row need to found</param>
        /// <returns>Result of checking condition of finding row</returns>
        public bool GetIndexNetworkContactRow(DataRow dr, int pbxAssocId, ref int index)
        {
            // Only the network cache is searched, even for id 0 or 1. false means there is no
            // cached table or the row is not in it. In that second case index has already been set
            // to -1.
            DataTable dt = CBaseNetworkDataInfo.m_Singleton.Get(pbxAssocId, CstaAPICallType.CommonContactList) as DataTable;
            if (dt == null)
                return false;

            index = dt.Rows.IndexOf(dr);
            if (index == -1)
                return false;
            return true;
        }

        /// <summary>
        /// Reads the P_ICD_History option from option row 1. A missing row or a DBNull value counts
        /// as false, so missed ICD group calls are dropped from history by default.
        /// </summary>
        private bool SaveICDGroupMissedCall()
        {
            bool isOK = CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option);
            if (!isOK || CWrapManager.Get("P_ICD_History") == DBNull.Value)
            {
                return false;
            }
            else
            {
                return (bool)CWrapManager.Get("P_ICD_History");
            }
        }

        /// <summary>
        /// Converts the server's pending missed calls into history rows and keeps only the newest
        /// CDB_SETTING.m_MaxLimitHistory of them. It hands them to CWrapManager.History, then
        /// clears and nulls the shared list. Returns the number of rows kept, or 0 when the list is
        /// null or empty or when anything throws. On an exception the shared list is left as it
        /// was.
        /// </summary>
        public int AddMissedCallItem()
        {
            try
            {
                if (CDataBuffer.g_lstCAServerMissedCallList == null || CDataBuffer.g_lstCAServerMissedCallList.Count < 1)
                {
                    return 0;
                }
                // A fresh schema table is built on each call, so rows from earlier calls never
                // carry over.
                dtblAddHistoryForCAServer = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_history, false);
                dtblAddHistoryForCAServer.Rows.Clear();
                DataRow drNewMissedCallItem = null;
                foreach (CDataStrucServerInfor.ServerMissedCall missedCall in CDataBuffer.g_lstCAServerMissedCallList)
                {
                    // Calls addressed to an incoming ICD group are skipped unless the ICD history
                    // option is on.
                    if (CAcqInfo.IncomingGroupDictionary.ContainsKey(missedCall.callFor))
                    {
                        if (!SaveICDGroupMissedCall())
                        {
                            continue;
                        }
                    }
                    drNewMissedCallItem = dtblAddHistoryForCAServer.NewRow();
                    //0:MissedCall
                    drNewMissedCallItem["Type"] = 0;
                    // Server times are converted to local DateTime. An invalid time stamp becomes
                    // the current time instead of failing the whole batch.
                    drNewMissedCallItem["Start_Time"] = ConnectionDateTime(missedCall.connectionStart);
                    drNewMissedCallItem["End_Time"] = ConnectionDateTime(missedCall.connectionEnd);
                    //condition  of missed
                    drNewMissedCallItem["Call_Con"] = MissedCallCondition(missedCall.callCondition);
                    drNewMissedCallItem["Memo"] = string.Empty;
                    if (missedCall.blcallerNumber == true)
                    {
                        drNewMissedCallItem["Phone_No"] = missedCall.callerNumber;
                    }
                    if (missedCall.blcallerName == true)
                    {
                        drNewMissedCallItem["Name"] = missedCall.callerName;
                    }
                    if (missedCall.blconnectionDuration == true)
                    {
                        // Durations arrive as whole seconds, so the text is formatted as hh:mm:ss.
                        // Example: 75 seconds gives "00:01:15".
                        TimeSpan tsDuration = new TimeSpan(0, 0, missedCall.connectionDuration);
                        drNewMissedCallItem["Duration"] = tsDuration.ToString();
                    }
                    if (missedCall.blringingTime == true)
                    {
                        TimeSpan tsRinging = new TimeSpan(0, 0, missedCall.ringingTime);
                        drNewMissedCallItem["Ring"] = tsRinging.ToString();
                    }
                    if (missedCall.blmemo == true)
                    {
                        // Memo data is the only source of the network flag, the contact type, the
                        // looked-up caller name and the trunk group. Without it only the basic
                        // fields are filled.
                        drNewMissedCallItem["NetworkCall"] = missedCall.memo.additionalData.blnetworkCallFlag;
                        drNewMissedCallItem["Contact_Type"] = missedCall.memo.additionalData.CallType;
                        if (missedCall.blcallerNumber)
                        {
                            // SetOutlookChecking runs before the name lookup, and
                            // StartCall.OutlookCheckNeeded is read after it and stored in
                            // SearchOutlook.
                            StartCall.SetOutlookChecking(missedCall.callerNumber);
                            string tempCallerName = string.Empty;
                            string callerSearchNumber = string.Empty;

                            // CA, Enum and LDAP contacts are looked up by the memo's device
                            // number. Unknown and Outlook calls use the raw caller number, and
                            // their type is forced to Unkonwn, so the lookup and the stored
                            // Contact_Type both carry that value.
                            switch (missedCall.memo.additionalData.CallType)
                            {
                                case CDataStrucServerInfor.ContactType.CA:
                                case CDataStrucServerInfor.ContactType.Enum:
                                case CDataStrucServerInfor.ContactType.LdapInformation:
                                    callerSearchNumber = missedCall.memo.additionalData.callerDeviceNumber.ToString();
                                    break;
                                case CDataStrucServerInfor.ContactType.Unkonwn:
                                case CDataStrucServerInfor.ContactType.Outlook:
                                    callerSearchNumber = missedCall.callerNumber;
                                    missedCall.memo.additionalData.CallType = CDataStrucServerInfor.ContactType.Unkonwn;
                                    break;
                                default:
                                    break;
                            }
                            // A name found by the lookup replaces the server-sent caller name. An
                            // empty result keeps the server name.
                            tempCallerName = StartCall.GetCallerName(callerSearchNumber, missedCall.memo.additionalData.CallType.ToString(), null);
                            if (!string.IsNullOrEmpty(tempCallerName))
                            {
                                drNewMissedCallItem["Name"] = tempCallerName;
                            }
                            drNewMissedCallItem["SearchOutlook"] = StartCall.OutlookCheckNeeded;

                        }
                        if (missedCall.blcallFor)
                        {
                            string callForStr = StartCall.GetCallForInfo(missedCall.callFor, null, "IN");
                            if (!string.IsNullOrEmpty(callForStr))
                            {
                                drNewMissedCallItem["Call_for"] = callForStr;
                            }
                        }
                        // A trunk group is stored only when it is flagged present and is greater
                        // than zero.
                        if (missedCall.memo.additionalData.bltrunkGroupMember && missedCall.memo.additionalData.trunkGroupMember > 0)
                        {
                            drNewMissedCallItem["Trunk_Group"] = missedCall.memo.additionalData.trunkGroupMember;
                        }
                    }
                    dtblAddHistoryForCAServer.Rows.Add(drNewMissedCallItem);
                }
                // The delete request is sent after every pending call has been turned into a row,
                // and before trimming.
                CClientEngineClientIF.DeleteMissedCallReq();

                // Sorting the default view newest first, then copying it with ToTable, gives a
                // table in End_Time order.
                dtblAddHistoryForCAServer.DefaultView.Sort = "End_Time DESC";
                DataTable myTable = dtblAddHistoryForCAServer.DefaultView.ToTable();
                // When there are more rows than the limit, only the first m_MaxLimitHistory rows
                // of the sorted copy are imported. Example: 120 missed calls with a limit of 100
                // keep the 100 newest.
                if (dtblAddHistoryForCAServer.DefaultView.Table.Rows.Count > CDB_SETTING.m_MaxLimitHistory)
                {
                    myTable = dtblAddHistoryForCAServer.DefaultView.ToTable().Clone();

                    for (int index = 0; index < CDB_SETTING.m_MaxLimitHistory; index++)
                    {
                        myTable.ImportRow(dtblAddHistoryForCAServer.DefaultView.ToTable().Rows[index]);
                    }
                }
                CWrapManager.History(myTable, -1, true);
                // Nulling the list makes later calls return 0 at once until the list is filled
                // again.
                CDataBuffer.g_lstCAServerMissedCallList.Clear();
                CDataBuffer.g_lstCAServerMissedCallList = null;

                return myTable.Rows.Count;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeInfo("[CScreen][AddMissedCallItem] " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Builds a DateTime from the server's time fields and converts it to local time when the
        /// utc field is nonzero. Out-of-range fields, such as month 0, throw inside the
        /// constructor. That is logged, and DateTime.Now is returned instead.
        /// </summary>
        private DateTime ConnectionDateTime(CDataStrucMain.CATimeInfo ConnectionTime)
        {
            DateTime connectiontime = DateTime.Now;
            try
            {
                DateTime temTime = new DateTime((int)ConnectionTime.year, (int)ConnectionTime.month, (int)ConnectionTime.day,
                    (int)ConnectionTime.hour, (int)ConnectionTime.minute, (int)ConnectionTime.second);
                if (Convert.ToBoolean(ConnectionTime.utc))
                {
                    connectiontime = temTime.ToLocalTime();
                }
                else
                {
                    connectiontime = temTime;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeInfo("[CScreen][ConnectionDateTime] " + ex.Message.ToString() + " " + ex.StackTrace.ToString());
            }
            return connectiontime;
        }

        /// <summary>
        /// Gives 1 only for kind 0–3 with call condition 4. Every other kind or condition gives 0.
        /// </summary>
        private int MissedCallType(CDataStrucServerInfor.ServerMissedCall missedCall)
        {
            int MissedCallKind = 0;
            switch (missedCall.kind)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    switch (missedCall.callCondition)
                    {
                        case 1:
                        case 3:
                            MissedCallKind = 0;
                            break;
                        case 4:
                            MissedCallKind = 1;
                            break;
                    }
                    break;
            }
            return MissedCallKind;
        }

        /// <summary>
        /// Translates the server call condition into the history Call_Con code: 0 gives 1, 1 gives
        /// 3, 2 gives 2, and any other value gives 1.
        /// </summary>
        private int MissedCallCondition(int Condition)
        {
            int tmpCondition = 1;
            switch (Condition)
            {
                case 0:
                    break;
                case 1:
                    tmpCondition = 3;
                    break;
                case 2:
                    tmpCondition = 2;
                    break;
                default:
                    tmpCondition = 1;
                    break;
            }
            return tmpCondition;
        }

        /// <summary>
        /// Sets which context-menu items can be used when the contact list is right-clicked on
        /// empty space.
        /// </summary>
        private void ContactRightMenuOnSpace_Opening(object sender, CancelEventArgs e)
        {
            // While the server is auto-updating contact names, only these four items are disabled.
            // The export/import dropdown is not refreshed in this branch.
            if (CDataBuffer.bIsContactNameAutoUpdate)
            {
                //Disabled copy, delete and paste when CAServer is updating general contact list
                addNewContactToolStripMenuItem2.Enabled = false;
                addContactListFromPBXToolStripMenuItem.Enabled = false;
                copyContactListFromCSVFileToolStripMenuItem.Enabled = false;
                saveContactListToCSVFileToolStripMenuItem1.Enabled = false;
            }
            else
            {
                // Saving to CSV needs at least one grid row. The else branch below can still turn
                // it off again.
                if (dgvContactList.Rows.Count > 0)
                {//add incidence 182 - Backup Contact List &Favourite contacts
                    saveContactListToCSVFileToolStripMenuItem1.Enabled = true;
                }
                else
                {
                    saveContactListToCSVFileToolStripMenuItem1.Enabled = false;
                }
                
                if (!bIsNetworkTab && bIsLANConnected)
                {
                    // Enable "Add Contacts from Call Accounting/IP-PCX"
                    if (!CDataBuffer.boIsServerMode)
                    {
                        // In server mode this item keeps whatever enabled state it already had.
                        addContactListFromPBXToolStripMenuItem.Enabled = m_bAddContactListFromPBX;
                    }
                    addNewContactToolStripMenuItem2.Enabled = true;
                    copyContactListFromCSVFileToolStripMenuItem.Enabled = true;

                }// end if
                else
                {
                    // On a network tab, or when the LAN is down, every add, import and export item
                    // is disabled, while Add New Contact stays visible.
                    addNewContactToolStripMenuItem2.Visible = true;
                    addNewContactToolStripMenuItem2.Enabled = false;
                    addContactListFromPBXToolStripMenuItem.Enabled = false;
                    copyContactListFromCSVFileToolStripMenuItem.Enabled = false;
                    saveContactListToCSVFileToolStripMenuItem1.Enabled = false;
                }
                setDropDownExportImport(CEnum.ContactMenuStrip.RCMOnSpace);
            }
        }

        /// <summary>
        /// Get result of Auto Transfer feature
        /// </summary>
        private void GetResultOfAutoTransfer()
        {
            // m_bAutoTransfer is changed only when option row 1 is found. A DBNull value counts as
            // false, and a missing row keeps the previous value.
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                if (CWrapManager.Get("P_Auto_Transfer") != System.DBNull.Value && (bool)CWrapManager.Get("P_Auto_Transfer"))
                {
                    m_bAutoTransfer = true;
                }
                else
                {
                    m_bAutoTransfer = false;
                }
            }
        }

        /// <summary>
        /// Handles a network server losing its LAN link. It disables that server's tab, marks it
        /// Offline and resets the status columns of its cached contacts. Its My List rows are reset
        /// too, listeners are told once with a batched list, and the cached data is cleared, a
        /// reconnect is queued, or both, depending on bIsEnQueue.
        /// </summary>
        public void NetworkServer_LanDisconnectedEvent(int ascId, bool bIsEnQueue)
        {
            try
            {
                tab_MyList.EnableOrDisableTab(Components.CCustomTabControl.TabCategorize.NetworkPBX, ascId, false);
                DataAccess.clsNetworkOperationData.m_singleton.UpdateNetworkStatus(ascId, CDataStrucServerInfor.NetworkStatus.Offline);
                // Cached network rows are reset to idle, uninit and empty text. AcceptChanges
                // keeps these resets from appearing as pending row changes.
                DataTable dtNetwork = CBaseNetworkDataInfo.m_Singleton.Get(ascId, CstaAPICallType.CommonContactList) as DataTable;
                if (dtNetwork != null)
                {
                    foreach (DataRow drNew in dtNetwork.Rows)
                    {
                        drNew["AbsentMsg"] = string.Empty;
                        drNew["CAStatus"] = CDataStrucMain.ExtensionStatus.uninit;
                        drNew["ExtStatus"] = CDataStrucMain.LineStatus.Idle;
                        drNew["FwdDND"] = string.Empty;
                        drNew.AcceptChanges();
                    }
                }
                dtNetwork = null;
                // Only My List rows of this server are touched. With none, no presence event is
                // raised.
                ArrayList arrLst = CDataBuffer.MyListPhoneOfficeIndex.FindAllRowsByAscId(ascId);
                if (arrLst.Count > 0)
                {
                    List<PresenceServiceEvtArgs> lstEvt = new List<PresenceServiceEvtArgs>();

                    NetworkStatus iniNetStatus = new NetworkStatus();
                    iniNetStatus.AbsentMessage = string.Empty;
                    iniNetStatus.CALoginStatus = CDataStrucMain.ExtensionStatus.uninit;
                    iniNetStatus.FwdDND = string.Empty;
                    iniNetStatus.Phonestatus = CDataStrucMain.LineStatus.Idle;

                    foreach (DataRow dr in arrLst)
                    {
                        // Status is reset and a presence entry queued only for ExtFlag 0 rows.
                        // Every row, whatever its ExtFlag, still gets the selection check and the
                        // CheckCAStatusList call below.
                        if ((int)dr["ExtFlag"] == 0)
                        {
                            dr["ExtStatus"] = CDataStrucMain.LineStatus.Idle;
                            dr["FwdDND"] = string.Empty;
                            dr["ICDStatus"] = CDataStrucMain.AgentLoginStatus.Logout;
                            dr["CAStatus"] = CDataStrucMain.ExtensionStatus.uninit;
                            dr["AbsentMsg"] = string.Empty;
                            dr.AcceptChanges();

                            if (PresenceStatusChanged != null)
                            {
                                // All entries are built from the one shared idle/uninit
                                // NetworkStatus, so every contact is reported with the same reset
                                // status.
                                PresenceServiceEvtArgs obj = GetContactPresenceStatus(dr["PhoneOffice"].ToString(), ascId, CEnum.PresenceStatus.All, iniNetStatus);
                  
                                lstEvt.Add(obj);
                                obj = null;
                            }
                        }

                        // The operation buttons are refreshed when the selected contact matches
                        // this row by extension and server id.
                        if (currentContact != null && dgvContactList.SelectedRows != null)
                        {
                            if (dr["PhoneOffice"].ToString() == currentContact["Phone_Office"].ToString() && (int)currentContact["PBXAssocId"] == ascId)
                            {
                                UpdateOperationButton();
                            }
                        }
                        StartCall.GetCallControlInstance().CheckCAStatusList((dr["PhoneOffice"].ToString()), ascId);
                    }
                    iniNetStatus = null;

                    // One event carries every queued entry, instead of one event per contact.
                    if (PresenceStatusChanged != null)
                    {
                        PresenceStatusChanged(this, new EventArgs<List<PresenceServiceEvtArgs>>(lstEvt));
                        lstEvt = null;
                    }
                }

                dgvContactList.Refresh();
                arrLst = null;

                // A connected server is queued for Reconnect with its cache kept. An unconnected
                // one has its cache cleared and is queued for FailRetry. Without enqueueing, the
                // cache is only cleared. In each clearing case IsNetworkServer reports false for
                // this id afterwards.
                if (bIsEnQueue)
                {
                    if (CA.DataAccess.clsNetworkOperationData.m_singleton.bIsServerConnected(ascId))
                    {
                        // add reconnect
                        CA.Network_Reconnection.NetworkReconnection.m_singleton.Enqueue(ascId, CA.DataAccess.clsNetworkOperationData.m_singleton.GetNetworkServer(ascId), CA.IBaseNetworkAcqAPI.Cmd.Reconnect);
                    }
                    else
                    {
                        // clear data
                        CA.NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Clear(ascId);
                        // add reconnect
                        CA.Network_Reconnection.NetworkReconnection.m_singleton.Enqueue(ascId, CA.DataAccess.clsNetworkOperationData.m_singleton.GetNetworkServer(ascId), CA.IBaseNetworkAcqAPI.Cmd.FailRetry);
                    }
                }
                else
                {
                    // clear data
                    CA.NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Clear(ascId);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen- NetworkServer_LanDisconnectedEvent]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Public wrapper around the HideLeftWindow field.
        /// </summary>
        public bool m_bIsHideLeftWindow
        {
            get
            {
                return HideLeftWindow;
            }
            set
            {
                HideLeftWindow = value;
            }
        }


        /// <summary>
        /// Works out the height to report for the left window and flips the toggle button image. It
        /// does nothing past the state request when no m_HideLeftWindowEvent handler is attached.
        /// </summary>
        public void btnHideLeftWindow_Click(object sender, EventArgs e)
        {
            try
            {
                int newSize = 0;
                // m_GetMainWindowState is raised before m_bIsHideLeftWindow is read, so anything
                // its handlers set is seen in the branch below.
                if (m_GetMainWindowState != null)
                {
                    m_GetMainWindowState(this, new EventArgs());
                }
                if (m_HideLeftWindowEvent != null)
                {
                    // When the flag is set, only the main screen panel's height is reported.
                    // Otherwise the screen, info and call/search panels are added together.
                    if (m_bIsHideLeftWindow)
                    {
                        newSize = tblpCScreen.Height;
                        btnHideLeftWindow.BackgroundImage = (CData.ThemeSetting == CData.Theme.White) ? Properties.Resources.Previous_Page_white : Properties.Resources.Previous_Page_Black;

                    }
                    else
                    {
                        newSize = tblpCScreen.Height + tblpInfoPanel.Height + tblpCallandSearch.Height;
                        btnHideLeftWindow.BackgroundImage = (CData.ThemeSetting == CData.Theme.White) ? Properties.Resources.Next_page_white : Properties.Resources.Next_page_Black;
                        // A compact layout is switched back to normal mode before the size is
                        // sent.
                        if (!bNormalMode)
                        {
                            LoadMode(CEnum.CAMainUI.normal);
                        }
                    }
                    m_HideLeftWindowEvent(this, new EventArgs<int>(newSize));
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(" [CScreen -btnHideLeftWindow_Click] " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// The left-window toggle button is shown only in console, console-trial and supervisor
        /// modes.
        /// </summary>
        public void ShowCompactButton()
        {
           if(CDataBuffer.CurrentCAMode==CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial 
                || CDataBuffer.CurrentCAMode==CEnum.CAMode.supervisor )
            {
               btnHideLeftWindow.Visible = true;
            }
            else
            {
                btnHideLeftWindow.Visible = false;
            }
        }


        /// <summary>
        /// Hides the ICD link when no agent login statuses are known. It then either creates and
        /// wires a new ICD_Group form, or refreshes a live one, and in both cases pushes the
        /// overall login state to the display.
        /// </summary>
        public void initICDGroupDisplay()
        {
            if (CDataBuffer.lstAgentLoginStatus == null || CDataBuffer.lstAgentLoginStatus.Count == 0)
            {
                isIcdGroupUsed(false);
            }

            // A new form is made only while the link is visible and no undisposed form exists. Its
            // compact-mode callback and status event are wired before the first display update.
            if (lnkICDGroup.Visible && (this.ICDGroup == null || this.ICDGroup.IsDisposed))
            {
                this.ICDGroup = new CA.ICDGroup.ICD_Group();
                this.ICDGroup.Register_CallCompactMode(new ICD_Group.CallCompactMode_Event(SetICDCompactMode));
                //Register update status in show info panel
                this.ICDGroup.updateIcdDisplayStatus += updateICDGroupDisplay;
                this.updateICDGroupDisplay(this, new Components.CCustomItems.EventArgs<CEnum.ICDGroupLoginState>(this.ICDGroup.getAllLoginStatus()));

            }
            else if (this.ICDGroup != null && !this.ICDGroup.IsDisposed)
            {
                // This branch also runs when the link was just hidden, so a live form is refreshed
                // even with an empty status list. The static listAgentStatus is set before
                // InitializeForm.
                CA.ICDGroup.ICD_Group.listAgentStatus = CDataBuffer.lstAgentLoginStatus;
                this.ICDGroup.InitializeForm();
                this.updateICDGroupDisplay(this, new Components.CCustomItems.EventArgs<CEnum.ICDGroupLoginState>(this.ICDGroup.getAllLoginStatus()));

            }
        }

        /// <summary>
        /// Both ICD controls are hidden first and shown again only when useIcdGroup is true, so the
        /// link and its label always share one visibility.
        /// </summary>
        public void isIcdGroupUsed(bool useIcdGroup)
        {
            lnkICDGroup.Visible = false;
            lblICDGroup.Visible = false;
            if (useIcdGroup)
            {
                lnkICDGroup.Visible = true;
                lblICDGroup.Visible = true;
            }

        }
    }

}
