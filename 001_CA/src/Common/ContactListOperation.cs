/*
 * Looks up contact data for an extension on either the own PBX or a networked one. Questions about
 * the own server go to the in-memory indexes and tables in CDataBuffer and to the
 * ContactStatusCtrl caches. Other servers are answered from the per-server data that
 * CBaseNetworkDataInfo caches under a CstaAPICallType key. The voice-mail helpers share one
 * display form, "number : name": GetNetworkServerVMIndex searches for it, FilterVM cuts it back to
 * the number, and IsCentralizedVM and IsVMFromPBX classify it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ClientEngine.DataStructure;
using System.Data;
using CA.Main;
using CA.DataAccess;
using CA.NetworkDataStorage;
using GlobalData;

namespace CA.Common
{
    /// <summary>
    /// Reached through the lazily created m_singleton; it keeps no instance state of its own.
    /// </summary>
    class clsContactListOperation
    {
        private static clsContactListOperation m_this = null;
        public static clsContactListOperation m_singleton
        {
            get
            {
                if (m_this == null)
                {
                    m_this = new clsContactListOperation();
                }
                return m_this;
            }
        }

        /// <summary>
        /// get all data row from indexer by pbxasskey and extexist
        /// </summary>
        /// <param name="strExt"></param>
        /// <returns></returns>
        public ArrayList FindAllRowsContactList(int pbxAscId, string strExt)
        {
            ArrayList drList = new ArrayList();
            //search in MylistPhone office
            if (CDataBuffer.MyListPhoneOfficeIndex != null &&
                CDataBuffer.MyListPhoneOfficeIndex.ContactAscKey(pbxAscId))
            {
                drList.AddRange(CDataBuffer.MyListPhoneOfficeIndex.FindAllRows(pbxAscId, strExt));
            }
            //search in ContactList table 
            if (CDataBuffer.ContactListTableIndexer != null
                && pbxAscId == CDataBuffer.OwnServerAscId)
            {
                drList.AddRange(CDataBuffer.ContactListTableIndexer.FindAllRows(CDataBuffer.OwnServerAscId, strExt));
            }

            return drList;

        }

        /// <summary>
        /// get PersonalType of contactlist datarow from fucntion
        /// return null if no row was found
        /// Near duplicate code - FindPersonalRowContactList + GetPersonalContactDataGridView
        /// </summary>
        /// <param name="strExt"></param>
        /// <returns></returns>
        public DataRow GetPersonalContactDataRow(string strExt)
        {
            DataRow dr = null;
            //search in ContactList table 
            if (CDataBuffer.ContactListTableIndexer != null)
            {
                DataRow[] drs = CDataBuffer.ContactListTableIndexer.FindAllRows(CDataBuffer.OwnServerAscId, strExt);

                if (drs.Length > 0)
                {
                    foreach (DataRow drLoop in drs)
                    {
                        //get type PersonalType
                        if ((CEnum.CAContactType)drLoop["ContactType"] == CEnum.CAContactType.Personal)
                        {
                            int intId = (int)drLoop["contactID"];

                            dr = CDataBuffer.dtblContactList.Rows.Find(intId);
                            break;
                        }
                    }
                }

                drs = null;
            }
            return dr;
        }

        /// <summary>
        /// Return row in extension : PersonalType from dgvContactList
        /// Return null if sth wrong or not found
        /// Near duplicate code - GetPersonalContactDataRow
        /// </summary>
        /// <param name="id"></param>
        /// <param name="strExt"></param>
        /// <returns></returns>
        public DataRow GetPersonalContactDataGridView(int id, string strExt,CEnum.CAContactType contactType)
        {
            DataRow drResult = null;

            // ContactListTableIndexer is used without a null check here, so it has to exist before
            // this is called.
            DataRow[] DataRows = CDataBuffer.ContactListTableIndexer.FindAllRows(CDataBuffer.OwnServerAscId, strExt);

            if (DataRows.Length > 0)
            {
                foreach (DataRow drLoop in DataRows)
                {
                    if (contactType == (CEnum.CAContactType) drLoop["ContactType"])
                    {
                        if (id == (int)drLoop["contactID"])
                        {
                            drResult = drLoop;
                            break;
                        }
                    }
                }
            }

            DataRows = null;
            return drResult;
        }

        /// <summary>
        /// get row personnal phonetype = empty from dataview dgvContactList
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataRow GetPersonalEmptyPhoneNumberDataGridView(int id)
        {
            DataRow drResult = null;

            string strFilter = string.Format("ContactID = {0} AND {1}={2}", id,
                                                                        "ContactType",
                                                                        (int)CEnum.CAContactType.Personal);


            DataRow[] DataRows = CDataBuffer.g_dsContactListInfo.Tables["Main"].Select(strFilter);

            if (DataRows.Length > 0)
            {
                drResult = DataRows[0];
            }

            DataRows = null;
            return drResult;
        }

        /// <summary>
        /// add new data row to indexer
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="strExt"></param>
        /// <param name="contacType"></param>
        public void AddDataRowToDataTableIndexer(DataRow dr, string strExt, CEnum.CAContactType contacType)
        {
            // Rows of any type other than Personal or MYList are ignored, MYList rows too while there is no My List
            // index (Basic-Express, whose acquisition builds none).
            if (dr == null) return;

            // Personal rows always go to ContactListTableIndexer, so that index must exist
            // whenever a Personal row is added.
            if (contacType == CEnum.CAContactType.Personal)
            {
                CDataBuffer.ContactListTableIndexer.OnTableNewRow(strExt, dr);
            }
            else if (contacType == CEnum.CAContactType.MYList && CDataBuffer.MyListPhoneOfficeIndex != null)
            {
                CDataBuffer.MyListPhoneOfficeIndex.OnTableNewRow(strExt, dr);
            }
        }

        /// <summary>
        /// Get ExtensionStatus, LineStatus, AbsentMessage from ContactStatusCtrl class
        /// lock for thead safe when operating with ContactStatusCtrl
        /// </summary>
        /// <param name="pbxAscId"></param>
        /// <param name="strExt"></param>
        /// <returns></returns>
        public NetworkStatus GetAllContactStatus(int pbxAscId, string strExt)
        {
            NetworkStatus nkStt = null;

            try
            {
                // Data for the own server comes from the four ContactStatusCtrl caches, each read
                // under its own lock.
                if (pbxAscId == CDataBuffer.OwnServerAscId)
                {
                    nkStt = new NetworkStatus();

                    nkStt.Phonestatus = ContactStatusCtrl.m_singleton.GetPhoneStatus(strExt);

                    nkStt.CALoginStatus = ContactStatusCtrl.m_singleton.GetCALoginStatus(strExt);

                    nkStt.AbsentMessage = ContactStatusCtrl.m_singleton.GetAbsentMessage(strExt);

                    nkStt.FwdDND = ContactStatusCtrl.m_singleton.GetFwdDNDStatus(strExt);
                }
                else if (pbxAscId > 1 && clsNetworkOperationData.m_singleton.bIsServerConnected(pbxAscId))
                {
                    // The cached remote contact table is searched by its primary key, so
                    // Rows.Find(strExt) finds the extension's row directly.
                    DataTable dt = (DataTable)CBaseNetworkDataInfo.m_Singleton.Get(pbxAscId, CstaAPICallType.CommonContactList);
                    if (dt != null)
                    {
                        DataRow drt = dt.Rows.Find(strExt);

                        if (drt != null)
                        {
                            nkStt = new NetworkStatus();

                            nkStt.AbsentMessage = drt["AbsentMsg"].ToString();

                            // CAStatus and ExtStatus are cast only when they hold a boxed int; any
                            // other value, such as DBNull, leaves the NetworkStatus defaults of
                            // logout and the default LineStatus.
                            if (drt["CAStatus"].GetType() == typeof(int))
                            {
                                nkStt.CALoginStatus = (CDataStrucMain.ExtensionStatus)drt["CAStatus"];
                            }

                            if (drt["ExtStatus"].GetType() == typeof(int))
                            {
                                nkStt.Phonestatus = (CDataStrucMain.LineStatus)drt["ExtStatus"];
                            }
                            nkStt.FwdDND = drt["FwdDND"].ToString();
                        }

                        drt = null;
                    }
                    dt = null;
                }

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format(
                    "[clsContactListOperation -GetAllContactStatus] Exception: {0} for Network server {1}", ex.Message, pbxAscId));
            }

            return nkStt;

        }


        /// <summary>
        /// Gives logout for the own server without consulting ContactStatusCtrl; for a remote
        /// server it reads CAStatus from the cached contact row, and gives logout when the table or
        /// row is missing.
        /// </summary>
        public CDataStrucMain.ExtensionStatus GetNetworkCAStatus(int pbxAscId, string strExt)
        {
            CDataStrucMain.ExtensionStatus caStatus = CDataStrucMain.ExtensionStatus.logout;
            if (pbxAscId == CDataBuffer.OwnServerAscId) return caStatus;
            //get network data
            DataTable dt = (DataTable)CBaseNetworkDataInfo.m_Singleton.Get(pbxAscId, CstaAPICallType.CommonContactList);
            //if data is avaiable
            if (dt != null)
            {
                //get data row
                DataRow drt = dt.Rows.Find(strExt);
                //if row is avaiable
                if (drt != null)
                {
                    caStatus = (CDataStrucMain.ExtensionStatus)drt["CAStatus"];
                }
                //release
                drt = null;
            }
            //release
            dt = null;
            return caStatus;
        }

        /// <summary>
        /// search absent msg in network data
        /// </summary>
        /// <param name="pbxAscId"></param>
        /// <param name="strExt"></param>
        /// <returns></returns>
        public string GetNetworkAbsentMsg(int pbxAscId, string strExt)
        {
            if (pbxAscId == CDataBuffer.OwnServerAscId) return String.Empty;

            string strAbsentMsg = string.Empty;
            //get network data
            DataTable dt = (DataTable)CBaseNetworkDataInfo.m_Singleton.Get(pbxAscId, CstaAPICallType.CommonContactList);
            //if data is avaiable
            if (dt != null)
            {
                //get data row
                DataRow drt = dt.Rows.Find(strExt);
                //if row is avaiable
                if (drt != null)
                {
                    strAbsentMsg = drt["AbsentMsg"].ToString();
                }
                //release
                drt = null;
            }
            //release
            dt = null;

            return strAbsentMsg;
        }


        /// <summary>
        /// Returns vmNo only when the contact row has blvmNo set, and an empty string otherwise;
        /// the own server always gives an empty string.
        /// </summary>
        public string GetNetworkVMNo(int pbxAscId, string strExt)
        {
            string strVmNumber = string.Empty;

            if (pbxAscId == CDataBuffer.OwnServerAscId)
                return strVmNumber;

            DataRow drvm = CScreen.SelectOwnOrNetworkComContact(strExt, pbxAscId);
            if (drvm != null)
            {
                if ((bool)drvm["blvmNo"])
                    strVmNumber = drvm["vmNo"].ToString();

                // CancelEdit discards any pending edit on the row returned by
                // SelectOwnOrNetworkComContact, leaving its values as they were before BeginEdit.
                drvm.CancelEdit();
            }

            return strVmNumber;
        }

        /// <summary>
        /// Both ids must match: asscID is compared as text with OwnServerAscId.ToString(), so "3"
        /// matches server 3 while "03" does not, and extNo must equal CDataBuffer.strExt exactly.
        /// </summary>
        public bool IsOwnExtension(string asscID, string extNo)
        {
            //this the own extension
            if (asscID == CDataBuffer.OwnServerAscId.ToString())
            {
                if (extNo == CDataBuffer.strExt)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Get feature number from network data
        /// </summary>
        /// <param name="asscId"></param>
        /// <param name="featureNo"></param>
        /// <returns></returns>
        public string GetNetworkFeatureNumber(int asscId, int featureNo)
        {
            Dictionary<int, CDataStructGetListMember.FeatureList> dicFeatureList = CBaseNetworkDataInfo.m_Singleton.Get(asscId, CstaAPICallType.FeatureList) as Dictionary<int, CDataStructGetListMember.FeatureList>;

            if (dicFeatureList != null)
            {
                if (dicFeatureList.ContainsKey(featureNo))
                {
                    return dicFeatureList[featureNo].featureDigits;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Get NetworkServerVMInfo from network data
        /// </summary>
        /// <param name="asscId"></param>
        /// <param name="vmIndex"></param>
        /// <returns></returns>
        public CDataStrucServerInfor.ServerVMInfo GetNetworkServerVMInfo(int asscId, int vmIndex)
        {
            if (asscId == CDataBuffer.OwnServerAscId)
            {
                if (vmIndex < CDataBuffer.lstServerVMInforList.Count)
                    return CDataBuffer.lstServerVMInforList[vmIndex];
            }
            else
            {
                List<CDataStrucServerInfor.ServerVMInfo> serverVMList = CBaseNetworkDataInfo.m_Singleton.Get(asscId, CstaAPICallType.CAServerVMList) as List<CDataStrucServerInfor.ServerVMInfo>;
                if (serverVMList != null)
                {
                    if (vmIndex < serverVMList.Count)
                    {
                        return serverVMList[vmIndex];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Inverse of GetNetworkServerVMInfo: returns the position whose "vmNumber : vmName" text
        /// equals vm exactly, e.g. "701 : Sales" for number 701 and name Sales. A null or empty vm,
        /// no cached list or no match gives -1.
        /// </summary>
        public int GetNetworkServerVMIndex(int asscId, string vm)
        {
            if (String.IsNullOrEmpty(vm))
                return -1;
            if (asscId == CDataBuffer.OwnServerAscId)
            {
                for (int i = 0; i < CDataBuffer.lstServerVMInforList.Count; i++)
                {
                    if (vm.Equals(String.Format("{0} : {1}", CDataBuffer.lstServerVMInforList[i].vmNumber, CDataBuffer.lstServerVMInforList[i].vmName)))
                        return i;
                }
            }
            else
            {
                List<CDataStrucServerInfor.ServerVMInfo> serverVMList = CBaseNetworkDataInfo.m_Singleton.Get(asscId, CstaAPICallType.CAServerVMList) as List<CDataStrucServerInfor.ServerVMInfo>;
                if (serverVMList != null)
                {
                    for (int i = 0; i < serverVMList.Count; i++)
                    {
                        if (vm.Equals(string.Format("{0} : {1}", serverVMList[i].vmNumber, serverVMList[i].vmName)))
                            return i;
                    }
                }
            }

            return -1;
        }


        /// <summary>
        /// A null or empty leading number never matches, so a missing feature number can't make
        /// every dial string count as prefixed; strDial itself must not be null.
        /// </summary>
        public bool IsLeadingFeatureNo(string strDial, string strLeadingNo)
        {
            if (!String.IsNullOrEmpty(strLeadingNo))
            {
                if (strDial.StartsWith(strLeadingNo))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// vm must not be null, since it is trimmed first. Feature number 4 from
        /// CGlobalDialModifier is the prefix tested in both modes.
        /// </summary>
        public bool IsCentralizedVM(int asscId, string vm)
        {
            bool isCentralizedVM = false;

            if (String.IsNullOrEmpty(vm.Trim()))
                return isCentralizedVM;

            bool hasFeatureNo = IsLeadingFeatureNo(vm, CGlobalDialModifier.GetInstance().GetFeatureNum(4));

            // In server mode, index 8 or 9 counts as centralized whatever the prefix, and a vm not
            // in the list counts only if it starts with the prefix. For example, index 3 gives
            // false, index 9 gives true, and -1 with the prefix gives true.
            if (CDataBuffer.boIsServerMode)
            {
                int index = GetNetworkServerVMIndex(asscId, vm);
                //(!HasPrefixFeatureNo & Index < 0) - HasPrefixFeatureNo shud be true
                // 8 - 9 is home mailbox
                if ((index < 0 && hasFeatureNo) || (index >= 8 && index < 10))
                {
                    isCentralizedVM = true;
                }
            }
            else
            {
                // Client mode first matches the "device : vmName" entries of
                // lstGetCentralizedVMList, then falls back to the prefix test.
                foreach (CDataStructGetListMember.CentralizedVMList lst in CDataBuffer.lstGetCentralizedVMList)
                {
                    if (vm.Equals(String.Format("{0} : {1}", lst.device, lst.vmName)))
                    {
                        isCentralizedVM = true;
                        break;
                    }
                }
                //it might be less than 8 (yealink), so use prefix
                if (!isCentralizedVM && hasFeatureNo)
                    isCentralizedVM = true;
            }

            return isCentralizedVM;
        }

        ///  <summary>
        /// If the given VM belongs to a PBX
        /// Split the VM from PBX if Yes. 
        ///  </summary>
        ///  <param name="vm">Number or PBX VM</param>
        /// <returns>True if belongs to PBX. Else otherwise.</returns>
        public bool IsVMFromPBX(ref string vm)
        {
            if (string.IsNullOrEmpty(vm))
                return false;

            string filteredVM = FilterVM(vm);
            VoiceMailController vmc = new VoiceMailController();
            // This new VoiceMailGroup is replaced by the out argument, so its initial value is
            // never read.
            VoiceMailGroup group = new VoiceMailGroup();
            if (vmc.TryGetVoiceMailGroup(filteredVM, out group))
            {
                vm = VoiceMailController.Format(group);
                return true;
            }
            else
                return false;
        }

        ///  <summary>
        /// Get the selected item from the list of voicemail including the ones from PBX
        /// </summary>
        /// <returns>["+ New":String.Empty], [VM:"NUMBER : NUMBER"], [8:"8 : 8"], [PBX:"NUMBER : PBXName"]</returns>
        public string GetVMFromOption()
        {
            VoiceMailController vmc = new VoiceMailController();
            VoiceMailGroup vmg = new VoiceMailGroup();
            if (vmc.TryGetSelectedVmOption(out vmg))
            {
                if (vmg.Type == VoiceMailController.VoiceMailType.ManualInput)
                {
                    return vmg.DialingNumber;
                }
                else
                {
                    if (!string.IsNullOrEmpty(vmg.MemberName))
                    {
                        return VoiceMailController.Format(vmg);
                    }
                    else
                    {
                        return string.Format("{0} :", vmg.DialingNumber);
                    }
                }
            }
            else
                return string.Empty;
        }
        
        /// <summary>
        /// Blank text gives an empty string; otherwise the text before the first colon is returned
        /// trimmed, so "701 : Sales" gives "701", and text with no colon comes back whole and
        /// trimmed. A null vm throws at Trim.
        /// </summary>
        public string FilterVM(string vm)
        {
            string strVMSplit = vm.Trim();

            if (String.IsNullOrEmpty(strVMSplit))
                return String.Empty;

            string[] features = vm.Split(':');
            strVMSplit = features[0];
            strVMSplit = strVMSplit.Trim();
            return strVMSplit;
        }

    }

    //useful to server extension status, phone status, absent message status
    public class NetworkStatus
    {
        /// <summary>
        /// These defaults remain whenever the remote CAStatus or ExtStatus isn't an int, because
        /// GetAllContactStatus then leaves the fields untouched.
        /// </summary>
        public CDataStrucMain.ExtensionStatus CALoginStatus = CDataStrucMain.ExtensionStatus.logout;

        public CDataStrucMain.LineStatus Phonestatus = default(CDataStrucMain.LineStatus);

        public string AbsentMessage = String.Empty;

        public String FwdDND = String.Empty;
    }
}
