/*
 * Prepares the server's common-contact table for the main screen, keeps it and the user's own list
 * in step with server events, and relays extension-setting and outside-line results to their
 * screens. FilterServerComContact, AddServerComContactInfo and ParseServerComContact each take a
 * contact DataTable, edit its rows in place and return the same table. Between them they blank
 * fields whose publish flags are off, drop extensions already in CDataBuffer.dtblContactList, and
 * tag each row with an Ext_Flag. UpdateCommonContactInfo and UpdateComContactAvailability apply
 * change events to rows in CDataBuffer tables, then refresh the grid, popup and function-key
 * views. The extension-setting and outside-line methods forward only while the interface objects
 * created by NewExtSetAndOutsideLineIF exist, and most of them also wait for their data manager's
 * acquisition flag. Exceptions in the table-processing methods are logged and swallowed, so
 * callers get the data in whatever state it had reached.
 */
using CA.History;
using CA.Function_Key;
using static ClientEngine.DataStructure.CDataStrucServerInfor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using System.Resources;

using Components;

using CA.CallControl;
using CA.ExtensionSetting;
using CA.Outside_Line_Setting;
using CA.Contact;
using CA.Conference;
using CA.Chat;

using ClientEngine;
using ClientEngine.DataStructure;

namespace CA.Main
{
    /// <summary>
    /// 主画面
    /// </summary>
    internal partial class CScreen : Components.CForm.CPanelForm
    {
        #region Functions

        #region 連絡先一覧

        /// <summary>
        /// フィルタサーバー共通連絡先ユーザー情報
        /// </summary>
        /// <param name="dtbl_CommonContact">共通連絡先一覧</param>
        /// <returns>フィルタサーバー共通連絡先ユーザー情報</returns>
        public DataTable FilterServerComContact(DataTable dtbl_CommonContact)
        {
            // Extensions to drop are collected first and removed in a second pass, because
            // removing rows while the index loop walks Rows would shift later rows under the
            // index.
            List<string> lstRemoveExt = new List<string>();
            // Any exception is logged, and the table is returned with whatever edits were already
            // made. One example is setting the primary key when two rows share a phoneOffice value
            // or one holds null.
            try
            {
                // A null table skips all work, and null is returned.
                if (dtbl_CommonContact != null)
                {
                    //For increase the searching performance
                    dtbl_CommonContact.PrimaryKey = new DataColumn[] { dtbl_CommonContact.Columns["phoneOffice"] };
                    //filter existing server common contact list
                    for (int i = 0; i < dtbl_CommonContact.Rows.Count; i++)
                    {
                        // Unpublished fields are blanked before the existence check, so
                        // IsExistComContact compares the row's phoneOffice as it stands after that
                        // blanking.
                        IsAvailableComContact(dtbl_CommonContact.Rows[i]);
                        // Rows whose office extension already appears as Phone_Office in
                        // CDataBuffer.dtblContactList are marked for removal. Each check scans
                        // that whole table, so the loop costs rows times contacts comparisons.
                        if (IsExistComContact(dtbl_CommonContact.Rows[i]))
                        {
                            lstRemoveExt.Add(dtbl_CommonContact.Rows[i]["phoneOffice"].ToString());
                        }
                    }
                }

                //delete existing server common contact
                if (lstRemoveExt.Count > 0)
                {
                    foreach (string strExt in lstRemoveExt)
                    {
                        // Rows.Find looks the extension up through the phoneOffice primary key set
                        // above; when nothing matches it returns null and the extension is
                        // skipped.
                        DataRow dr = dtbl_CommonContact.Rows.Find(strExt);
                        if (dr != null)
                        {
                            dtbl_CommonContact.Rows.Remove(dr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSreen - FilterServerComContact]" + ex.Message.ToString());
            }
            // The same table instance is returned, so the caller's own reference also sees the
            // blanked fields and removed rows.
            return dtbl_CommonContact;
        }

        /// <summary>
        /// 使用可能な項目ステータスから共通連絡先ユーザー情報を点検する、使用できなければステータスが「off」の場合、「blank」になる
        /// </summary>
        /// <param name="dr">サーバー共通連絡先一覧</param>
        private void IsAvailableComContact(DataRow dr)
        {
            //if blcontactName are false then contact name is "blank"
            if (dr["blcontactName"].ToString().Equals(false.ToString()))
            {
                // Each flag check compares the cell's text with "False", the text a false Boolean
                // produces. Any other text, such as "True", "false" or an empty DBNull cell,
                // leaves the value in place.
                dr["contactName"] = "";
            }


            //if blMail are false then send mail is "blank"
            if (dr["blemailAddress"].ToString().Equals(false.ToString()))
            {
                dr["emailAddress"] = "";
            }

            //if blFirstname are false then first name is "blank"
            if (dr["blfirstName"].ToString().Equals(false.ToString()))
            {
                dr["firstName"] = "";
            }

            //if blLastname are false then last name is "blank"
            if (dr["bllastName"].ToString().Equals(false.ToString()))
            {
                dr["lastName"] = "";
            }

            //if blBelong_NWKnumber are false then network department is "blank"
            if (dr["blnwkDepartmentNo"].ToString().Equals(false.ToString()))
            {
                // Numeric fields (department and voice-mail numbers) are set to 0 instead of an
                // empty string.
                dr["nwkDepartmentNo"] = 0;
            }

            //if blOfficetel are false then office telephon is "blank"
            if (dr["blPOfficeAvailable"].Equals(0))
            {
                // Equals(0) is true only when the cell holds a boxed Int32 zero; a string "0" or a
                // long 0 does not match. The office number depends on this availability value
                // alone.
                dr["phoneOffice"] = "";
            }

            //if blcomHometel and PhomeAvailable are false then home telephone is "blank"
            if (dr["blPHomeAvailable"].Equals(0)
                && dr["blphoneHome"].ToString().Equals(false.ToString()))
            {
                // Home, mobile and secretary numbers are blanked only when the availability value
                // is 0 and the publish flag is "False" together; either condition alone keeps the
                // number.
                dr["phoneHome"] = "";
            }

            //if blcomMobiletel and PMobileAvailable are false then moblie telephone is "blank"
            if (dr["blPMobileAvailable"].Equals(0)
                && dr["blphoneMobile"].ToString().Equals(false.ToString()))
            {
                dr["phoneMobile"] = "";
            }

            //if blSectel and PSecretaryAvailable are false then secretary telephone is "blank"
            if (dr["blPSecretaryAvailable"].Equals(0)
                && dr["blphoneSecretary"].ToString().Equals(false.ToString()))
            {
                dr["phoneSecretary"] = "";
            }

            //if blURL1st are false then URL1st is "Blank"
            if (dr["blurl1st"].ToString().Equals(false.ToString()))
            {
                dr["url1st"] = "";
            }

            //if blURL2nd are false then URL2nd is "Blank"
            if (dr["blurl2nd"].ToString().Equals(false.ToString()))
            {
                dr["url2nd"] = "";
            }

            //if blURL3rd are false then URL3rd is "Blank"
            if (dr["blurl3rd"].ToString().Equals(false.ToString()))
            {
                dr["url3rd"] = "";
            }

            //if blVoiceMail are false then voice mail is "Blank"
            if (dr["blvmNo"].ToString().Equals(false.ToString()))
            {
                dr["vmNo"] = 0;
            }

            //if blNWKDepart are false then network department is "Blank"
            if (dr["blnwkDepartmentNo"].ToString().Equals(false.ToString()))
            {
                dr["nwkDepartmentNo"] = 0;
            }
        }

        /// <summary>
        /// サーバー共通連絡先一覧に内線フラグ（Ext_Flag）列を追加する
        /// </summary>
        /// <param name="dtbl_CommonContact">共通連絡先一覧</param>
        /// <returns>内線フラグを追加した共通連絡先一覧</returns>
        public DataTable AddServerComContactInfo(DataTable dtbl_CommonContact)
        {
            try
            {
                // The Ext_Flag check makes the work run once per table. A second call finds the
                // column and leaves the existing flags alone, even if extension group membership
                // has changed since.
                if (dtbl_CommonContact != null && !dtbl_CommonContact.Columns.Contains("Ext_Flag"))
                {
                    dtbl_CommonContact.Columns.Add("Ext_Flag", typeof(int));
                    for (int i = 0; i < dtbl_CommonContact.Rows.Count; i++)
                    {
                        // Each row is flagged from its office extension: 0 when it is a key in
                        // ExtensionGroupMemberDictionary, 1 otherwise.
                        string strExt = dtbl_CommonContact.Rows[i]["phoneOffice"].ToString();
                        dtbl_CommonContact.Rows[i]["Ext_Flag"] = IsExitsComContactExtension(strExt);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-AddServerComContactInfo]" + ex.Message.ToString());
            }
            // Null input comes back as null; otherwise the same table is returned with Ext_Flag
            // set on every row.
            return dtbl_CommonContact;
        }

        /// <summary>
        /// 公開しない項目をサーバー共通連絡先一覧からクリアする
        /// </summary>
        /// <param name="dtbl_CommonContact">共通連絡先一覧</param>
        /// <returns>公開しない項目をクリアした共通連絡先一覧</returns>
        public DataTable ParseServerComContact(DataTable dtbl_CommonContact)
        {
            try
            {
                if (dtbl_CommonContact != null)
                {
                    // Every "bl" flag column used by ClearHiddenComContactField must hold text
                    // that bool.Parse accepts. An empty or non-True/False flag throws, stops the
                    // loop and leaves later rows uncleaned, while earlier rows keep their changes.
                    for (int i = 0; i < dtbl_CommonContact.Rows.Count; i++)
                    {
                        DataRow dr = dtbl_CommonContact.Rows[i];
                        ClearHiddenComContactField(dr, "firstName", "First name");
                        ClearHiddenComContactField(dr, "lastName", "Last name");
                        ClearHiddenComContactField(dr, "phoneHome", "Phone (Home)");
                        ClearHiddenComContactField(dr, "phoneMobile", "Phone (Mobile)");
                        ClearHiddenComContactField(dr, "phoneSecretary", "Phone (Secretary)");
                        ClearHiddenComContactField(dr, "emailAddress", "Send email");
                        ClearHiddenComContactField(dr, "url1st", "URL1st");
                        ClearHiddenComContactField(dr, "url2nd", "URL2nd");
                        ClearHiddenComContactField(dr, "url3rd", "URL3rd");

                        //ネットワーク部署番号は常に0に戻す
                        if (!bool.Parse(dr["blnwkDepartmentNo"].ToString()))
                        {
                            // Unlike the text fields, the department number is reset and logged
                            // whenever its flag is false, even when it is already 0.
                            dr["nwkDepartmentNo"] = 0;
                            LoggerIF.CDebugLog.writeInfo("[CScreen-ParseServerComContact] network department=" + dr["nwkDepartmentNo"].ToString());
                        }

                        // Image and ring file names follow the same flag rule, so their "bl"
                        // columns must also exist in the table.
                        ClearHiddenComContactField(dr, "imageFileName", "ImageFileName");
                        ClearHiddenComContactField(dr, "ringFileName", "RingFileName");
                        // AcceptChanges commits this row's clearing, so the blanked values become
                        // the row's original state instead of pending modifications.
                        dr.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-ParseServerComContact]" + ex.Message.ToString());
            }
            return dtbl_CommonContact;
        }

        /// <summary>
        /// 公開フラグ（"bl" + 項目名）がfalseで値が入っている項目を空にする
        /// </summary>
        /// <param name="dr">共通連絡先</param>
        /// <param name="strField">項目名</param>
        /// <param name="strLogName">ログ出力名</param>
        private void ClearHiddenComContactField(DataRow dr, string strField, string strLogName)
        {
            // Clears only when the publish flag parses as false and the field has text. For
            // example, blurl1st "False" with url1st holding a link empties url1st; an url1st that
            // is already empty is left alone and nothing is logged.
            if (!bool.Parse(dr["bl" + strField].ToString()) && !string.IsNullOrEmpty(dr[strField].ToString()))
            {
                dr[strField] = string.Empty;
                // The log line records the flag value under the display name, not the value that
                // was cleared.
                LoggerIF.CDebugLog.writeInfo("[CScreen-ParseServerComContact] " + strLogName + "=" + dr["bl" + strField].ToString());
            }
        }

        /// <summary>
        /// 共通連絡先が存在しない、または名前のない部署をサーバー部署一覧から外す
        /// </summary>
        /// <param name="lstServerDepartment">サーバー部署一覧</param>
        /// <param name="ComContactList">共通連絡先一覧</param>
        /// <returns>フィルタしたサーバー部署一覧</returns>
        public List<ServerDepartment> FilterServerComContactGroup(List<ServerDepartment> lstServerDepartment, DataTable ComContactList)
        {
            try
            {
                // Departments are gathered first and removed afterwards, since removing from a
                // List while a foreach walks it throws InvalidOperationException.
                List<ServerDepartment> lstRemoveDepartment = new List<ServerDepartment>();
                if (lstServerDepartment != null && ComContactList != null)
                {
                    foreach (ServerDepartment department in lstServerDepartment)
                    {
                        // The filter is built from the department's iLocation; for example,
                        // iLocation 3 gives "nwkDepartmentNo = 3", matched against the contacts'
                        // nwkDepartmentNo column.
                        string strFilter = "nwkDepartmentNo = " + department.iLocation;
                        DataRow[] drs = ComContactList.Select(strFilter, null);
                        // A department is dropped when no contact carries its number or when its
                        // name is null or empty; only a named department that has contacts is
                        // kept.
                        if (drs == null || drs.Length == 0 || string.IsNullOrEmpty(department.departmentName))
                        {
                            lstRemoveDepartment.Add(department);
                        }
                    }

                    foreach (ServerDepartment department in lstRemoveDepartment)
                    {
                        lstServerDepartment.Remove(department);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen - FilterServerComContactGroup]" + ex.Message.ToString());
            }
            // The passed list is changed in place and returned; a null list or null table returns
            // the input unchanged.
            return lstServerDepartment;
        }

        /// <summary>
        /// サーバー共通連絡先は存在するかどうかをチェックして削除する
        /// </summary>
        /// <param name="drComContact">サーバー共通連絡先一覧</param>
        /// <returns>超えると、削除することtrue、そうでなければfalseを返す</returns>
        private bool IsExistComContact(DataRow drComContact)
        {
            bool IsRemove = false;
            // Linear scan over the contact list; the first exact text match on Phone_Office ends
            // the search.
            foreach (DataRow dr in CDataBuffer.dtblContactList.Rows)
            {
                if (dr["Phone_Office"].ToString().Equals(drComContact["phoneOffice"].ToString()))
                {
                    IsRemove = true;
                    break;
                }
            }
            // true means the server contact duplicates a contact already in the list and should be
            // removed from the server table.
            return IsRemove;
        }

        /// <summary>
        /// ContactListサーバー共通連絡先は分機メンバーに存在するかどうかをチェックする
        /// </summary>
        /// <param name="strExt">共通連絡先（内線番号）</param>
        /// <returns>サーバー共通連絡先は分機メンバーに存在するか、しないか</returns>
        private int IsExitsComContactExtension(string strExt)
        {
            //通常連絡先フラグ:1（分機メンバーに存在しない）
            int iExtFlag = 1;

            //分機メンバーの存在するの判断
            if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strExt))
                iExtFlag = 0;


            // The lookup is by exact key, so the extension text must match the dictionary key
            // character for character; an empty string yields 1.
            return iExtFlag;
        }

        /// <summary>
        /// サーバーに転送されてきた共通連絡先一覧を更新する、
        /// 自サーバー、他サーバーの場合、実行する
        /// </summary>
        /// <param name="strExt">共有連絡作内線番号</param>
        /// <param name="ComContactList">サーバー共通連絡先一覧変更の結果（GetCAServerUserProfileクラス 参照）</param>
        public void UpdateCommonContactInfo(string strExt, GetCAServerUserProfile ComContactList)
        {
            try
            {
                // ascId selects the branch. The own-server branch edits g_dtServerComContactList
                // directly, while a higher ascId that IsNetworkServer accepts is looked up through
                // SelectOwnOrNetworkComContact.
                int iAscType = ComContactList.ascId;
                //・自社サーバーは共通連絡先一覧を更新する
                if (iAscType == serverType.ownServer
                    && CDataBuffer.g_dtServerComContactList != null
                    && (ComContactList.extensionArea == null
                    || ComContactList.extensionArea.type != 1
                    || ComContactList.extensionArea == null))
                {
                    #region 自社サーバー
                    // Rows.Find searches the table's primary key using the extension text.
                    DataRow dr = CDataBuffer.g_dtServerComContactList.Rows.Find(strExt);
                    //変わる
                    if (dr != null
                      && ComContactList != null
                      && m_CommonContactFunc != CEnum.COMCONTACT_FUN.Null)
                    {
                        // A found row with a pending operation gets the new profile values copied
                        // in; the list refresh after it is skipped while CDataBuffer.bIsExporting
                        // is set.
                        AssignCommonContactInfo(dr, ComContactList, iAscType);
                        if (!CDataBuffer.bIsExporting)
                        {
                            // The own-server refresh passes 1 as its last argument, where the
                            // network branch passes the event's ascId.
                            UpdateComContactList(CEnum.CAContactOperation.Modify, ComContactList.phoneOffice, 1);
                        }
                    }
                    else
                    {
                        //削除 （selectedcell）
                        if (dr != null && ComContactList != null && m_CommonContactFunc == CEnum.COMCONTACT_FUN.Delete)
                        {
                            // The confirmation text is the first name plus last name from
                            // CDataBuffer.SetCommonContact, or its office extension when both are
                            // empty.
                            string strMesg = CDataBuffer.SetCommonContact.firstName + CDataBuffer.SetCommonContact.lastName;
                            if (string.IsNullOrEmpty(strMesg))
                            {
                                strMesg = CDataBuffer.SetCommonContact.phoneOffice;
                            }
                            //行削除
                            CDataBuffer.g_dtServerComContactList.Rows.Remove(dr);

                            //削除する前行のindex
                            int iRowNumber = 0;
                            // The selected grid index is read before SetupContactList rebuilds the
                            // grid, so the position is known after the rebuild.
                            if (dgvContactList.SelectedRows.Count > 0)
                            {
                                iRowNumber = dgvContactList.SelectedRows[0].Index;
                            }

                            SetupContactList(CEnum.CAContactOperation.Setup);
                            if (iRowNumber > 0)
                            {
                                // Selection moves to the row above the deleted position; for
                                // example, index 4 selects row 3, and a deletion at index 0
                                // selects nothing.
                                dgvContactList.Rows[iRowNumber - 1].Selected = true;
                            }

                            Components.CDialog.CMessageBox.GetInstances().showMsg(strMesg + CConstant.GetInstance.MBX_CONTACTDELETESUCCESS,
                                                                                  Components.CDialog.CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME,
                                                                                  Components.CDialog.CMessageBox.iconType.NoIcon);
                            // Resetting m_CommonContactFunc to Null ends the pending user
                            // operation, so a later event for the same extension does not enter
                            // this delete path again.
                            m_CommonContactFunc = CEnum.COMCONTACT_FUN.Null;
                        }

                        //削除が取れない時
                        if ((ComContactList == null && m_CommonContactFunc == CEnum.COMCONTACT_FUN.Delete))
                        {
                            // A null profile with a pending delete is reported as a failed delete,
                            // and the operation is cleared.
                            Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_UNABLEDELETEUSERPROFILE,
                                                                                  Components.CDialog.CMessageBox.buttontype.OKOnly,
                                                                                  CConstant.GetInstance.CA_APPNAME,
                                                                                  Components.CDialog.CMessageBox.iconType.NoIcon);
                            m_CommonContactFunc = CEnum.COMCONTACT_FUN.Null;
                        }
                        //作成が取れない時
                        if ((string.IsNullOrEmpty(strExt) && ComContactList == null && m_CommonContactFunc == CEnum.COMCONTACT_FUN.Modify))
                        {
                            // A failed modify is recognized only when the extension is empty and
                            // the profile is null; it shows a warning titled with the contact
                            // caption.
                            Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_UNABLESETUSERPROFILE,
                                                                                  Components.CDialog.CMessageBox.buttontype.OKOnly,
                                                                                  CConstant.GetInstance.TN_CONTACT,
                                                                                  Components.CDialog.CMessageBox.iconType.Warning);
                            m_CommonContactFunc = CEnum.COMCONTACT_FUN.Null;
                        }
                    }
                    #endregion
                }
                else if (iAscType > CDataBuffer.OwnServerAscId
                            && IsNetworkServer(ComContactList.ascId)
                            && ComContactList.extensionArea != null
                            && ComContactList.extensionArea.type != 1)
                {
                    //・他社サーバーの場合、共通連絡先一覧を更新する                    

                    DataRow dr = SelectOwnOrNetworkComContact(strExt, ComContactList.ascId);

                    //他社サーバーの共通連絡先が変更される場合
                    if (dr != null && ComContactList != null
                     && m_CommonContactFunc != CEnum.COMCONTACT_FUN.Null)
                    {
                        // Network-server rows receive the same copy, and their list refresh is
                        // also skipped during export.
                        AssignCommonContactInfo(dr, ComContactList, iAscType);

                        if (!CDataBuffer.bIsExporting)
                        {
                            UpdateComContactList(CEnum.CAContactOperation.Modify, ComContactList.phoneOffice, ComContactList.ascId);
                        }
                    }
                }
                // My-list rows are updated after either branch, or when neither branch matched, as
                // long as the index exists.
                if (CDataBuffer.MyListPhoneOfficeIndex != null)
                {

                    // Finds every my-list entry keyed by the pair of ascId and extension, so one
                    // server contact can feed several my-list rows.
                    DataRow[] ComContacts = CDataBuffer.MyListPhoneOfficeIndex.FindAllRows(iAscType, strExt);
                    if (ComContacts.Length > 0)
                    {
                        DataRow drTmp = null;
                        foreach (DataRow dr in ComContacts)
                        {
                            //new flow my list: update myListComContact with ext+asc key
                            drTmp = CDataBuffer.dtblMyList.Rows.Find((int)dr["contactID"]);
                            // Each index row's contactID locates its dtblMyList row, and
                            // AssignMyListInfo copies the profile data into that row.
                            AssignMyListInfo(drTmp, dr, ComContactList);
                            // CancelEdit discards any edit still open on the index row.
                            dr.CancelEdit();
                        }
                        drTmp = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the rest of the update is dropped; changes already made to
                // the tables stay.
                LoggerIF.CErrorLog.writeError("[CScreen - UpdateCommonContactInfo] " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// サーバー共通連絡先の電話・チャットの使用可否を更新する
        /// </summary>
        /// <param name="result">使用可否変更イベント</param>
        public void UpdateComContactAvailability(CAServerContactAvailabilityEvent result)
        {
            try
            {
                //自内線の共通連絡先
                if (result.diallingNumber == CDataBuffer.strExt)
                {
                    // The cached row for the user's own extension receives the flags as received,
                    // so it matches the server table row updated below.
                    if (CDataBuffer.ownExtCommonContactDr != null)
                    {
                        CDataBuffer.ownExtCommonContactDr["blPOfficeAvailable"] = result.blPOfficeAvailable;
                        CDataBuffer.ownExtCommonContactDr["blPHomeAvailable"] = result.blPHomeAvailable;
                        CDataBuffer.ownExtCommonContactDr["blPMobileAvailable"] = result.blPMobileAvailable;
                        CDataBuffer.ownExtCommonContactDr["blPSecretaryAvailable"] = result.blPSecretaryAvailable;
                        CDataBuffer.ownExtCommonContactDr["blChatAvailable"] = result.blChatAvailable;
                    }
                }

                // The same event also updates the row found by extension and ascId; if no row is
                // found, no view is refreshed.
                DataRow dr = SelectOwnOrNetworkComContact(result.diallingNumber, result.ascId);
                if (dr != null)
                {
                    // Here the flags are stored as text through ToString, and AcceptChanges
                    // commits them so they do not show as pending edits.
                    dr["blPOfficeAvailable"] = result.blPOfficeAvailable.ToString();
                    dr["blPMobileAvailable"] = result.blPMobileAvailable.ToString();
                    dr["blPHomeAvailable"] = result.blPHomeAvailable.ToString();
                    dr["blPSecretaryAvailable"] = result.blPSecretaryAvailable.ToString();
                    dr["blChatAvailable"] = result.blChatAvailable.ToString();
                    dr.AcceptChanges();
                    // Operation buttons are re-evaluated because call and chat availability have
                    // just changed.
                    UpdateOperationButton();

                    //表示中の共通連絡先ポップアップを更新する
                    if (CurrentContactPopupData != null
                        && CurrentContactPopupData["Phone_Office"].ToString().Equals(result.diallingNumber)
                        && (CEnum.CAContactType)CurrentContactPopupData["ContactType"] == CEnum.CAContactType.Common)
                    {
                        // The open popup is redrawn only when it shows this same extension as a
                        // common contact, and it is redrawn from CurrentContactPopupData.
                        cContactListPopup.UpdateScreen(chkbox_ICDDisplay.Checked, CurrentContactPopupData);
                    }

                    if (m_FunctionKey != null && m_FunctionKey.Visible)
                    {
                        // The function-key panel is refreshed only while it exists and is visible.
                        m_FunctionKey.UpdateExtensionDataInfo(result.diallingNumber);
                    }

                    // Last, the call-control status list is rechecked for this extension and
                    // ascId.
                    CClsCallControl.GetCallControlInstance().CheckCAStatusList(result.diallingNumber, result.ascId);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen - UpdateComContactAvailability] " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// 履歴画面の短縮ダイヤルメニューを更新する
        /// </summary>
        public void UpdateHistorySpeedDialRestriction()
        {
            if (this.History != null && !this.History.IsDisposed)
            {
                // Skipped when the history screen is missing or already disposed.
                this.History.UpdateSpeedDialMenuBtn();
            }
        }

        /// <summary>
        /// 連絡先ポップアップの通話情報を更新する
        /// </summary>
        /// <param name="result">サーバーユーザープロフィール</param>
        public void UpdateTalkingInfo(GetCAServerUserProfile result)
        {
            if (cContactListPopup != null && !cContactListPopup.IsDisposed)
            {
                // The profile reaches the popup only while the popup exists and is not disposed.
                cContactListPopup.UpdateTalkingInfo(result);
            }
        }

        /// <summary>
        /// 不在メッセージアイコン列の表示を設定する
        /// </summary>
        /// <param name="isDisabled">無効にするか</param>
        public void DisabledAbsentMsgIconView(bool isDisabled)
        {
            // The column is looked up by name only after the grid has columns.
            if (dgvContactList != null && dgvContactList.Columns.Count > 0)
            {
                if (isDisabled)
                {
                    dgvContactList.Columns["AbsentMsgIcon"].Visible = false;
                }
                else
                {
                    dgvContactList.Columns["AbsentMsgIcon"].Visible = false;
                }
            }
        }

        #endregion

        #region 分機設定

        /// <summary>
        /// Tells the extension-setting screen that loading failed. This happens only while its
        /// interface exists and IsExtSettingAcqData is set; otherwise the notice is dropped.
        /// </summary>
        public void AcquisitionFailForExtSetting()
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.FailLoadingExtSettingScreen();
            }
        }

        /// <summary>
        /// Forwards the result and the LAN state under the same gate.
        /// </summary>
        public void SetExtensionDataResult(ClientEngine.DataStructure.CDataStrucMain.CommonReturn result, bool IsLANConnected)
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.SetExtensionDataResult(result, IsLANConnected);
            }
        }

        internal void NewExtSetAndOutsideLineIF()
        {
            // Fresh extension-setting and outside-line interfaces replace any earlier ones; until
            // this runs, every forwarder in both regions does nothing.
            m_ExtensionSettingIF = new CExtensionSettingIF();
            m_OutsideLineIF = new COutsideLineGroupIF();
        }

        /// <summary>
        /// Every forwarder from here on is gated the same way: a call passes on only when
        /// m_ExtensionSettingIF exists and the data manager is acquiring, so events that arrive
        /// outside that window are lost.
        /// </summary>
        public void ExtSettingGetExtensionGroupListResponse(List<ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupList> extGroupList)
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.GetExtensionGroupListResponse(extGroupList);
            }
        }

        public void ExtSettingGetExtensionGroupMemberResponse(List<ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember> extGroupMember)
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.GetExtensionGroupMemberResponse(extGroupMember);
            }
        }

        /// <summary>
        /// Updates one extension's forwarding/DND, absent message and message-waiting data in a
        /// single call.
        /// </summary>
        public void ExtSettingUpdateExtInfor(string extNumber, ClientEngine.DataStructure.CDataStructGetListMember.GetFwdDnd fwdDnd, string absentMessage, List<ClientEngine.DataStructure.CDataStructGetListMember.MessageWaiting> msgWaiting)
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateExtInfor(extNumber, fwdDnd, absentMessage, msgWaiting);
            }
        }

        /// <summary>
        /// Single-extension form that takes separate internal and external forwarding types,
        /// statuses and numbers.
        /// </summary>
        public void ExtSettingUpdateFwdDNDInfor(string extNumber, ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType intType, bool intFwdStatus, string intFwdDiallingNo, ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType extType, bool extFwdStatus, string extFwdDiallingNo)
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateExtFwdDNDInfor(extNumber, intType, intFwdStatus, intFwdDiallingNo, extType, extFwdStatus, extFwdDiallingNo);
            }
        }

        public void ExtSettingUpdateAbsentMessageInfor(string strExtNum, string strAbsentMsg, int umPresenceNo)
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateExtAbsentMessageInfor(strExtNum, strAbsentMsg, umPresenceNo);
            }
        }

        public void ExtSettingUpdateMessageWaitingInfor(string extNumber, List<ClientEngine.DataStructure.CDataStructGetListMember.MessageWaiting> msgWaiting)
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateExtMessageWaitingInfor(extNumber, msgWaiting);
            }
        }

        /// <summary>
        /// Overload that takes a plain on/off flag instead of a message-waiting list.
        /// </summary>
        public void ExtSettingUpdateMessageWaitingInfor(string extNumber, bool messageWaitingOnFlg)
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateExtMessageWaitingInfor(extNumber, messageWaitingOnFlg);
            }
        }

        public void ExtSettingUpdateDisplayLock(string extNumber, bool bLock)
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateDisplayLock(extNumber, bLock);
            }
        }

        public void ExtSettingUpdateDialLock(string extNumber, bool bLock)
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateDialLock(extNumber, bLock);
            }
        }

        public void ExtSettingUpdateWakeUpStatus(string extNumber, bool bTime, string hour, string minute, int schedule)
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateWakeUpStatus(extNumber, bTime, hour, minute, schedule);
            }
        }

        /// <summary>
        /// The list forms from here on pass whole server lists covering many extensions.
        /// </summary>
        public void ExtSettingUpdateFwdDNDInfor(List<ClientEngine.DataStructure.CDataStructGetListMember.GetFwdDnd> list)
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateExtFwdDNDInfor(list);
            }
        }

        public void ExtSettingUpdateAbsentMessageInfor(List<ClientEngine.DataStructure.CDataStructGetListMember.GetAbsentMessage> list)
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateExtAbsentMessageInfor(list);
            }
        }

        public void ExtSettingUpdateDisplayLock(List<GetSystemDataInfoCallLockLog> displayLock)
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateDisplayLock(displayLock);
            }
        }

        public void ExtSettingUpdateDialLock(List<GetSystemDataInfoRemoteLock> dialLcok)
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateDialLock(dialLcok);
            }
        }

        public void ExtSettingUpdateWakeUpStatus(List<GetSystemDataInfoWakeUp> wakeUpCall)
        {
            if (m_ExtensionSettingIF != null && CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData)
            {
                m_ExtensionSettingIF.UpdateWakeUpStatus(wakeUpCall);
            }
        }

        #endregion

        #region 外線設定

        /// <summary>
        /// The outside-line failure notice is gated on m_OutsideLineIF existing and
        /// IsOutsideLineAcqData being set.
        /// </summary>
        public void AcquisitionFailForOutsideLine()
        {
            if (m_OutsideLineIF != null && COutsideLineGroupDataManager.GetInstance.IsOutsideLineAcqData)
            {
                m_OutsideLineIF.FailLoadingOutsideLineScreen();
            }
        }

        /// <summary>
        /// Group list and group member responses use the same two-part gate.
        /// </summary>
        public void OutsideLineGetOutsideLineGroupListResponse(List<ClientEngine.DataStructure.CDataStructGetListMember.TrunkGroupList> trunkGroupList)
        {
            if (m_OutsideLineIF != null && COutsideLineGroupDataManager.GetInstance.IsOutsideLineAcqData)
            {
                m_OutsideLineIF.GetOutsideLineGroupListResponse(trunkGroupList);
            }
        }

        public void OutsideLineGetOutsideLineGroupMemberResponse(List<ClientEngine.DataStructure.CDataStructGetListMember.TrunkGroupMember> trunkGroupMember)
        {
            if (m_OutsideLineIF != null && COutsideLineGroupDataManager.GetInstance.IsOutsideLineAcqData)
            {
                m_OutsideLineIF.GetOutsideLineGroupMemberResponse(trunkGroupMember);
            }
        }

        /// <summary>
        /// Line status events need only the interface to exist, not the acquisition flag, so they
        /// also pass on outside acquisition; bIsInit is handed through unchanged.
        /// </summary>
        public void OutsideLineStatus(List<ClientEngine.DataStructure.CDataStrucPBXEvent.LineStatusEventMember> member, bool bIsInit)
        {
            if (m_OutsideLineIF != null)
            {
                m_OutsideLineIF.GetOutsideLineStatusResponse(member, bIsInit);
            }
        }

        /// <summary>
        /// In-service and out-of-service notices carry an int and follow the same interface-only
        /// gate.
        /// </summary>
        public void OutsideLineInServiceStatus(int member)
        {
            if (m_OutsideLineIF != null)
            {
                m_OutsideLineIF.GetOutsideLineInServiceStatusResponse(member);
            }
        }

        public void OutsideLineOutServiceStatus(int member)
        {
            if (m_OutsideLineIF != null)
            {
                m_OutsideLineIF.GetOutsideLineOutServiceStatusResponse(member);
            }
        }

        #endregion

        #region 連絡先ポップアップ

        /// <summary>
        /// サーバー共通連絡先連絡先の内容を更新する（DataRowを見つける）
        /// </summary>
        /// <param name="strExt">連絡先の内線番号</param>
        /// <param name="dr">DataRow</param>
        private void UpdatePopUpScreen(string strExt, DataRow dr)
        {
            try
            {
                LoggerIF.CDebugLog.writeInfo("[CSreen]UpdatePopUpScreen strExt = " + strExt);
                // Only the popup currently open for strExt is refreshed; events for other
                // extensions are ignored.
                if ((this.strCurrentPopUp == strExt) && (this.cContactListPopup != null) && this.CurrentContactPopupData != null)
                {
                    if (base.InvokeRequired)
                    {
                        // When called off the UI thread, the same method is queued on the form's
                        // thread with the same arguments and this call returns at once. The queued
                        // call checks the conditions again before it touches the popup.
                        base.BeginInvoke(new UpdatePopUpScreenEventHandler(UpdatePopUpScreen), new object[] { strExt, dr });

                        return;
                    }

                    // The popup is redrawn from the passed row, using the current state of the ICD
                    // display checkbox.
                    this.cContactListPopup.UpdateScreen(this.chkbox_ICDDisplay.Checked, dr);

                }


            }
            catch (Exception ex)
            {
                // Failures are logged and the popup keeps its previous content.
                LoggerIF.CErrorLog.writeError("[CScreen - UpdatePopUpScreen] " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// （イベントハンドラ）コンボボックスのプルダウンを引き起こすイベントの処理
        /// 选择过程中没有改变选择项
        /// </summary>
        /// <param name="sender">対象のコンボボックスオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void cb_ServerName_DrowDown(object sender, EventArgs e)
        {
            ((ComboBox)sender).Tag = ((ComboBox)sender).SelectedIndex;
        }

        /// <summary>
        /// （イベントハンドラ）コンボボックスのプルダウンを引き起こすイベントの処理
        /// </summary>
        /// <param name="sender">対象のコンボボックスオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void cb_ServerName_IndexChanged(object sender, EventArgs e)
        {
            // Tag is seeded with the current index only when it is empty. The first change before
            // any drop-down gives Tag a value, and later changes here never overwrite the index
            // stored when the list was opened.
            if (((ComboBox)sender).Tag == null)
            {
                ((ComboBox)sender).Tag = ((ComboBox)sender).SelectedIndex;
            }
        }
        #endregion

        #region 接続状態

        public Image GetPCPhoneStatus(DataGridViewRow dgvrContactInfo)
        {
            // A null grid row yields no image.
            if (dgvrContactInfo == null)
            {
                return null;
            }

            // The bound item is read as a DataRowView, and its DataRow is passed to the DataRow
            // overload of GetPCPhoneStatus.
            DataRowView drvContactInfo = dgvrContactInfo.DataBoundItem as DataRowView;
            return (this.GetPCPhoneStatus(drvContactInfo.Row));
        }
        #endregion
        #endregion
    }
}
