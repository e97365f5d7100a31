/*
 * Answers questions about the other servers in a networked setup by reading the shared server list
 * CDataBuffer.g_lstOtherCAServersInfoList and the per-server caches from
 * CBaseNetworkDataInfo.m_Singleton.Get, which are keyed by AscId and a CstaAPICallType. Contact
 * lookups fetch a server's CommonContactList DataTable and search it by primary key while holding
 * a lock on that table. Group-member lookups wrap a server's ExtensionGroupMember list in
 * clsExtensionGroupMembers and match a device number, with or without that server's access-code
 * prefix. Most other methods find one server entry by AscId, server ID, or address and port, then
 * read or overwrite one of its fields. The entry whose AscId equals CDataBuffer.OwnServerAscId
 * stands for the local server and is skipped or handled apart in most lookups, and a status change
 * raises updateOptionNetworkServer.
 */
using System;
using System.Data;
using System.Collections.Generic;

using LoggerIF;
using CA.Main;
using CA.DataStructure;
using CA.NetworkDataStorage;
using ClientEngine.DataStructure;

namespace CA.DataAccess
{
    /// <summary>
    /// 2009/9/17
    /// For Solidify Networking
    /// </summary>
    internal class clsNetworkOperationData
    {
        #region prop

        /// <summary>
        /// Shared instance, created on the first read and reused after that. The constructor is
        /// public, so separately built instances can also exist, but all of them read the same
        /// static CDataBuffer data.
        /// </summary>
        public static clsNetworkOperationData m_singleton
        {
            get
            {
                if (m_this == null)
                {
                    m_this = new clsNetworkOperationData();
                }
                return clsNetworkOperationData.m_this;
            }
        }

        #region Public

        /// <summary>
        /// IsNetworkCommonContact
        /// </summary>
        /// <param name="strExt"></param>
        /// <param name="pbxId"></param>
        /// <returns></returns>
        public bool IsNetworkCommonContact(string strExt, int pbxId)
        {
            // An empty extension or a missing server list gives false at once. The list check
            // applies even when pbxId is the local server, whose contacts come from a separate
            // table.
            if (string.IsNullOrEmpty(strExt) || (CDataBuffer.g_lstOtherCAServersInfoList == null)) return false;

            // The local server keeps its common contacts in CDataBuffer.g_dtServerComContactList.
            // Every other server's contacts come from the network cache for that pbxId.
            if (pbxId == CDataBuffer.OwnServerAscId)
            {
                // Rows.Find searches by the table's primary key, so strExt must equal a key value
                // exactly. A missing table counts as not found.
                if (CDataBuffer.g_dtServerComContactList != null && (CDataBuffer.g_dtServerComContactList.Rows.Find(strExt) != null))
                    return true;

            }
            else
            {
                // The cache returns a plain object. Null means nothing is stored for this server
                // yet, and that is reported as not a common contact.
                DataTable m_dt = (DataTable)CBaseNetworkDataInfo.m_Singleton.Get(pbxId, CstaAPICallType.CommonContactList);
                if (m_dt == null)
                    return false;

                // The lock is taken on the cached table instance itself, so this search is
                // serialized with any other code that locks the same table.
                lock (m_dt)
                {
                    // Returning from inside the lock block releases the lock as the method exits.
                    if (m_dt.Rows.Find(strExt) != null)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 1. CLR - Self assigned
        /// 1.1 Figure out the member name
        /// CA will try to find the member name according to the device no. 
        /// It will try to remove the PBX code and compare the device no.
        /// 1.2 return bMatched = false;
        /// 2. CEG Provided
        /// 2.1 Figure out the member name
        ///  - Check if found GetGroupMember of the same device no.
        ///    - Return the found device no
        ///  - Check if the not found device with the PBX code
        ///    - Return the found device no (without the PBX Code)
        ///    
        /// 2.2 return bMatched = true;
        /// </summary>
        /// <param name="pbxEnum"></param>
        /// <param name="DeviceNo"></param>
        /// <param name="ascId"></param>
        /// <param name="strExtName"></param>
        /// <returns></returns>
        public bool GetExtensionGroupMemberInfoByDeviceNo(PbxEnum pbxEnum, string DeviceNo, int ascId, ref string strExtName)
        {
            // Walks every remote server's cached group-member list and reports whether DeviceNo
            // matched in any of them. The local server's own data is never searched here.
            bool bFound = false;

            // A null or empty DeviceNo, or no known remote servers, gives false and leaves
            // strExtName untouched.
            if (string.IsNullOrEmpty(DeviceNo) || (CDataBuffer.g_lstOtherCAServersInfoList == null) || (CDataBuffer.g_lstOtherCAServersInfoList.Count <= 0))
                return false;

            // One scratch member record is reused for every server. GetInfoByDeviceNo fills it
            // when it reports a match.
            CDataStructGetListMember.ExtensionGroupMember ExtGroupMemberTmp = new CDataStructGetListMember.ExtensionGroupMember();
            try
            {
                foreach (CDataStrucServerInfor.OtherCAServersInfo OtherCAServersItem in CDataBuffer.g_lstOtherCAServersInfoList)
                {
                    // The local server's entry is skipped because its members are not kept in the
                    // network cache.
                    if (OtherCAServersItem.AscId == CDataBuffer.OwnServerAscId)
                        continue;

                    // The member list is fetched using the id of the server in the loop.
                    List<CDataStructGetListMember.ExtensionGroupMember> m_ExtGroupMemberList = CBaseNetworkDataInfo.m_Singleton.Get(OtherCAServersItem.AscId, CstaAPICallType.ExtensionGroupMember) as List<CDataStructGetListMember.ExtensionGroupMember>;
                    // Servers whose member list has not been cached are skipped, and the search
                    // goes on with the next one.
                    if (m_ExtGroupMemberList == null)
                    {
                        continue;
                    }

                    clsExtensionGroupMembers m_ExtGroupMember = new clsExtensionGroupMembers(m_ExtGroupMemberList);
                    // pbxEnum decides whether DeviceNo is matched using this server's access code
                    // (CAServerFeatureNo) or an empty prefix.
                    switch (pbxEnum)
                    {
                        case PbxEnum.WithPBXCode:
                            {
                                // With WithPBXCode, a server with no access code set
                                // (bCAServerFeatureNo false) is never matched. Only this branch
                                // copies memberName into strExtName.
                                if (OtherCAServersItem.bCAServerFeatureNo && m_ExtGroupMember.GetInfoByDeviceNo(DeviceNo, OtherCAServersItem.CAServerFeatureNo, ExtGroupMemberTmp))
                                {
                                    strExtName = ExtGroupMemberTmp.memberName;
                                    bFound = true;
                                    m_ExtGroupMember = null;
                                    // This break leaves only the switch, not the foreach. The loop
                                    // therefore goes on to later servers, and a later match
                                    // overwrites strExtName again.
                                    break;
                                }
                                break;
                            }
                        case PbxEnum.NoPBXCode:
                            {
                                // The NoPBXCode branch sets bFound but leaves strExtName as the
                                // caller passed it.
                                if (m_ExtGroupMember.GetInfoByDeviceNo(DeviceNo, string.Empty, ExtGroupMemberTmp))
                                {
                                    bFound = true;
                                    m_ExtGroupMember = null;
                                }
                                break;
                            }
                    }

                    m_ExtGroupMemberList = null;
                    m_ExtGroupMember = null;
                }

                // True if at least one remote server matched. After several matches, strExtName
                // holds the name from the last server that set it.
                return bFound;
            }
            finally
            {
                ExtGroupMemberTmp = null;
            }
        }

        /// <summary>
        /// 1. CLR - Self assigned
        /// 1.1 Figure out the member name
        /// CA will try to find the member name according to the device no. 
        /// It will try to remove the PBX code and compare the device no.
        /// 1.2 return bMatched = false;
        /// 2. CEG Provided
        /// 2.1 Figure out the member name
        ///  - Check if found GetGroupMember of the same device no.
        ///    - Return the found device no
        ///  - Check if the not found device with the PBX code
        ///    - Return the found device no (without the PBX Code)
        ///    
        /// 2.2 return bMatched = true;
        /// </summary>
        /// <param name="DeviceNo"></param>
        /// <param name="strExtName"></param>
        /// <returns></returns>
        public bool GetNetworkExtensionGroupMemberName(string DeviceNo, ref string strExtName)
        {
            // Searches each connected remote server's cached group members for DeviceNo and
            // returns the member name through strExtName.
            bool bFound = false;

            if (string.IsNullOrEmpty(DeviceNo) || (CDataBuffer.g_lstOtherCAServersInfoList == null) || (CDataBuffer.g_lstOtherCAServersInfoList.Count <= 0))
                return false;

            CDataStructGetListMember.ExtensionGroupMember ExtGroupMemberTmp = new CDataStructGetListMember.ExtensionGroupMember();
            try
            {
                foreach (CDataStrucServerInfor.OtherCAServersInfo OtherCAServersItem in CDataBuffer.g_lstOtherCAServersInfoList)
                {
                    // Unlike GetExtensionGroupMemberInfoByDeviceNo, this skips servers that are
                    // not Connected, as well as the local one.
                    if ((OtherCAServersItem.AscId == CDataBuffer.OwnServerAscId) || (OtherCAServersItem.Status != CDataStrucServerInfor.NetworkStatus.Connected))
                        continue;

                    // This is a direct cast, so a cached object of another type throws instead of
                    // being treated as missing. A null result still just skips the server.
                    List<CDataStructGetListMember.ExtensionGroupMember> m_ExtGroupMemberList = (List<CDataStructGetListMember.ExtensionGroupMember>)CBaseNetworkDataInfo.m_Singleton.Get(OtherCAServersItem.AscId, CstaAPICallType.ExtensionGroupMember);
                    if (m_ExtGroupMemberList == null)
                    {
                        continue;
                    }

                    clsExtensionGroupMembers m_ExtGroupMember = new clsExtensionGroupMembers(m_ExtGroupMemberList);
                    // The prefix follows each server's own setting: its access code when
                    // bCAServerFeatureNo is set, otherwise an empty prefix. Each server is
                    // therefore tried in exactly one way.
                    if ((OtherCAServersItem.bCAServerFeatureNo && m_ExtGroupMember.GetInfoByDeviceNo(DeviceNo, OtherCAServersItem.CAServerFeatureNo, ExtGroupMemberTmp)) ||
                        (!OtherCAServersItem.bCAServerFeatureNo && m_ExtGroupMember.GetInfoByDeviceNo(DeviceNo, string.Empty, ExtGroupMemberTmp)))
                    {
                        bFound = true;
                        // A null or empty member name is stored as an empty string. The loop does
                        // not stop, so when several servers match, the last match's name is the
                        // one returned.
                        strExtName = string.IsNullOrEmpty(ExtGroupMemberTmp.memberName) ? string.Empty : ExtGroupMemberTmp.memberName;
                    }

                    m_ExtGroupMember = null;
                    m_ExtGroupMemberList = null;
                }

                return bFound;
            }
            finally
            {
                ExtGroupMemberTmp = null;
            }
        }

        /// <summary>
        /// IsNetworkExtensionGroupMember
        /// </summary>
        /// <param name="DeviceNo"></param>
        /// <returns></returns>
        public bool IsNetworkExtensionGroupMember(string DeviceNo)
        {
            // Uses the same server filter and prefix rule as GetNetworkExtensionGroupMemberName.
            // It only answers whether any connected remote server lists DeviceNo, and it stops at
            // the first match.
            bool bFound = false;

            if (string.IsNullOrEmpty(DeviceNo) || (CDataBuffer.g_lstOtherCAServersInfoList == null) || (CDataBuffer.g_lstOtherCAServersInfoList.Count <= 0))
                return false;

            CDataStructGetListMember.ExtensionGroupMember ExtGrpByDeviceTmp = new CDataStructGetListMember.ExtensionGroupMember();
            try
            {
                foreach (CDataStrucServerInfor.OtherCAServersInfo OtherCAServersItem in CDataBuffer.g_lstOtherCAServersInfoList)
                {
                    if ((OtherCAServersItem.AscId == CDataBuffer.OwnServerAscId) || (OtherCAServersItem.Status != CDataStrucServerInfor.NetworkStatus.Connected))
                        continue;

                    List<CDataStructGetListMember.ExtensionGroupMember> m_ExtGroupMemberList = (List<CDataStructGetListMember.ExtensionGroupMember>)CBaseNetworkDataInfo.m_Singleton.Get(OtherCAServersItem.AscId, CstaAPICallType.ExtensionGroupMember);
                    if (m_ExtGroupMemberList == null)
                    {
                        continue;
                    }

                    clsExtensionGroupMembers m_ExtGroupMember = new clsExtensionGroupMembers(m_ExtGroupMemberList);
                    if (OtherCAServersItem.bCAServerFeatureNo && m_ExtGroupMember.GetInfoByDeviceNo(DeviceNo, OtherCAServersItem.CAServerFeatureNo, ExtGrpByDeviceTmp))
                    {
                        bFound = true;
                        // This break is inside an if, not a switch, so it ends the foreach.
                        break;
                    }
                    else if (!OtherCAServersItem.bCAServerFeatureNo && m_ExtGroupMember.GetInfoByDeviceNo(DeviceNo, string.Empty, ExtGrpByDeviceTmp))
                    {
                        bFound = true;
                        break;
                    }

                    m_ExtGroupMember = null;
                    m_ExtGroupMemberList = null;
                }

                return bFound;
            }
            finally
            {
                ExtGrpByDeviceTmp = null;
            }
        }

        /// <summary>
        /// IsNetworkLogin
        /// </summary>
        public bool IsNetworkLogin
        {
            // True as soon as one remote entry is Connected. The local server's entry never
            // counts, and a null or empty list gives false.
            get
            {
                if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                    return false;

                foreach (CDataStrucServerInfor.OtherCAServersInfo OtherCAServersInfoItem in CDataBuffer.g_lstOtherCAServersInfoList)
                {
                    if ((OtherCAServersInfoItem.AscId != CDataBuffer.OwnServerAscId) && (OtherCAServersInfoItem.Status == CDataStrucServerInfor.NetworkStatus.Connected))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// GetContactExtensionByPBXCode
        /// </summary>
        /// <param name="DeviceNo"></param>
        /// <param name="OriExtensionNo"></param>
        /// <param name="iPBXAscID"></param>
        /// <returns></returns>
        public bool GetContactExtensionByPBXCode(string DeviceNo, ref string OriExtensionNo, ref int iPBXAscID)
        {
            // Resolves a dialed number to a remote contact row, then returns that row's
            // phoneOffice column as the extension stored on that server.
            DataRow m_dr = null;
            if (GetContactDataRowByExtensionNoFilteredWithPBXCode(DeviceNo, ref m_dr, ref iPBXAscID))
            {
                // Example: if a remote server's access code is "8" and DeviceNo is "8123", the row
                // found under key "123" supplies phoneOffice, and iPBXAscID names that server.
                OriExtensionNo = m_dr["phoneOffice"].ToString();

                #region debug
                m_dr.CancelEdit();
                CDebugLog.writeInfo(string.Format("[clsNetworkOperationData-GetContactExtensionByPBXCode] Network Ext = {0}", OriExtensionNo));
                #endregion

                return true;
            }

            return false;
        }

        /// <summary>
        /// GetContactDataRowByExtensionNoFilteredWithPBXCode
        /// </summary>
        /// <param name="ExtensionNo"></param>
        /// <param name="m_currentContact"></param>
        /// <param name="iPBXAscID"></param>
        /// <returns></returns>
        public bool GetContactDataRowByExtensionNoFilteredWithPBXCode(string ExtensionNo, ref DataRow m_currentContact, ref int iPBXAscID)
        {
            // Tries each remote server in list order and returns the first contact row whose key
            // matches. iPBXAscID tells the caller which server owns that row.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return false;

            foreach (CDataStrucServerInfor.OtherCAServersInfo owners in CDataBuffer.g_lstOtherCAServersInfoList)
            {
                if (owners.AscId == CDataBuffer.OwnServerAscId)
                    continue;

                string strContactNor = ExtensionNo;
                // When a server has an access code, ExtensionNo must start with it (both sides
                // trimmed), and the code is cut off before the lookup. Servers without a code are
                // searched with the number unchanged.
                if (owners.bCAServerFeatureNo)
                {
                    if (!ExtensionNo.Trim().StartsWith(owners.CAServerFeatureNo.Trim()))
                    {
                        continue;
                    }
                    // Example: access code " 8 " trims to "8", so "8123" passes the StartsWith
                    // test, and Substring(1) gives "123" as the key to find.
                    strContactNor = ExtensionNo.Substring(owners.CAServerFeatureNo.Trim().Length);
                }

                DataTable m_dt = (DataTable)CBaseNetworkDataInfo.m_Singleton.Get(owners.AscId, CstaAPICallType.CommonContactList);
                if (m_dt == null)
                {
                    continue;
                }

                // The lock on the cached table is held while Find runs, as in the other contact
                // lookups.
                lock (m_dt)
                {
                    DataRow m_dr = m_dt.Rows.Find(strContactNor);
                    if (m_dr != null)
                    {
                        // The DataRow handed back belongs to the cached table, so a caller reads
                        // and edits that shared cache through it.
                        m_currentContact = m_dr;
                        iPBXAscID = owners.AscId;

                        #region debug
                        // Logs the matched server's address and access code for diagnosis.
                        CDebugLog.writeInfo(string.Format("[clsNetworkOperationData-GetContactDataRowByExtensionNoFilteredWithPBXCode] IP Address = {0}", owners.CAServerIPAddress));
                        CDebugLog.writeInfo(string.Format("[clsNetworkOperationData-GetContactDataRowByExtensionNoFilteredWithPBXCode] PBX Access Code = {0}", owners.CAServerFeatureNo));
                        #endregion

                        return true;
                    }
                }
            }

            // No remote server held a matching row, or the list was null. The ref arguments keep
            // whatever values the caller passed.
            return false;
        }

        /// <summary>
        /// GetContactDataTableByExtensionNoFilteredWithPBXCode
        /// </summary>
        /// <param name="ExtensionNo"></param>
        /// <param name="m_dt"></param>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetContactDataTableByExtensionNoFilteredWithPBXCode(ref string ExtensionNo, ref DataTable m_dt, ref int ascId)
        {
            // Finds the first connected remote server whose access code prefixes ExtensionNo, and
            // hands back that server's cached contact table and AscId.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return false;

            bool found = false;

            foreach (CDataStrucServerInfor.OtherCAServersInfo m_owner in CDataBuffer.g_lstOtherCAServersInfoList)
            {
                // Only servers that are remote, have an access code, and are Connected take part.
                // A server without an access code can never be chosen here.
                if ((m_owner.AscId != CDataBuffer.OwnServerAscId) &&
                    (m_owner.bCAServerFeatureNo) &&
                    (m_owner.Status == CDataStrucServerInfor.NetworkStatus.Connected))
                {
                    if (!ExtensionNo.Trim().StartsWith(m_owner.CAServerFeatureNo.Trim()))
                    {
                        continue;
                    }

                    // ExtensionNo is a ref parameter, so the caller's string loses its prefix.
                    // With access code "8", "8123" becomes "123", ready for a key lookup in m_dt.
                    ExtensionNo = ExtensionNo.Substring(m_owner.CAServerFeatureNo.Trim().Length);

                    // found is set to true even when the cache holds no table for this server, and
                    // in that case m_dt comes back null. The table is returned without taking its
                    // lock.
                    m_dt = (DataTable)CBaseNetworkDataInfo.m_Singleton.Get(m_owner.AscId, CstaAPICallType.CommonContactList);
                    ascId = m_owner.AscId;
                    found = true;

                    // Only the first qualifying server is used, so list order decides between
                    // servers whose codes both prefix the number.
                    break;
                }
            }

            return found;
        }

        /// <summary>
        /// GetServerIPAddress
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public string GetServerIPAddress(int ascId)
        {
            // Both the local server and an unknown AscId give an empty address.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || ascId == CDataBuffer.OwnServerAscId)
                return string.Empty;

            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
            if (sev != null)
                return sev.CAServerIPAddress;

            return string.Empty;
        }

        /// <summary>
        /// GetServerPort
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public int GetServerPort(int ascId)
        {
            // Returns -1 when the list is null or no entry has this AscId. Unlike the address
            // lookups, it does not exclude the local server's AscId.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return -1;

            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
            if (sev != null)
                return sev.CAServerPortNo;

            return -1;
        }

        /// <summary>
        /// GetServerIPAddress
        /// </summary>
        /// <param name="ascId"></param>
        /// <param name="iportNo"></param>
        /// <returns></returns>
        public string GetServerIPAddress(int ascId, ref int iportNo)
        {
            // Follows the same rules as the one-argument address lookup. iportNo is written only
            // when a remote entry is found; otherwise the caller's value is kept.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || ascId == CDataBuffer.OwnServerAscId)
                return string.Empty;

            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
            if (sev != null)
            {
                iportNo = sev.CAServerPortNo;
                return sev.CAServerIPAddress;
            }

            return string.Empty;
        }

        /// <summary>
        /// GetPBXAccessCode
        /// </summary>
        /// <param name="serverIP"></param>
        /// <param name="serverPortNo"></param>
        /// <returns></returns>
        public string GetPBXAccessCode(string serverIP, int serverPortNo)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return string.Empty;

            // Servers are identified here by exact address and port. The access code is returned
            // only if bCAServerFeatureNo says the server has one; otherwise the result is empty.
            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.CAServerIPAddress == serverIP && s.CAServerPortNo == serverPortNo));
            if (sev != null && sev.bCAServerFeatureNo)
            {
                return sev.CAServerFeatureNo;
            }

            return string.Empty;
        }

        /// <summary>
        /// GetPBXAscId
        /// </summary>
        /// <param name="serverIP"></param>
        /// <param name="serverport"></param>
        /// <returns></returns>
        public int GetPBXAscId(string serverIP, int serverport)
        {
            // Falls back to the local server's AscId whenever the list is null, serverIP is empty,
            // or no entry matches the address and port.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return CDataBuffer.OwnServerAscId;
            else
            {
                // An empty address is taken to mean the local server.
                if (string.Empty.Equals(serverIP))
                    return CDataBuffer.OwnServerAscId;

                CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.CAServerIPAddress == serverIP && s.CAServerPortNo == serverport));
                if (sev != null)
                {
                    return sev.AscId;
                }
            }

            return CDataBuffer.OwnServerAscId;
        }


        /// <summary>
        /// GetPBXName
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public string GetPBXName(int ascId)
        {
            // Returns the name for any AscId present in the list, with no exclusion of the local
            // AscId. The result is empty when nothing matches.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return string.Empty;

            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
            if (sev != null)
            {
                return sev.CAServerName;
            }

            return string.Empty;
        }

        /// <summary>
        /// GetPBXAccessCode
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public string GetPBXAccessCode(int ascId)
        {
            // Gives empty for the local AscId. A remote server returns its code only when
            // bCAServerFeatureNo is set.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || CDataBuffer.OwnServerAscId == ascId)
                return string.Empty;

            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
            if (sev != null && sev.bCAServerFeatureNo)
            {
                return sev.CAServerFeatureNo;
            }

            return string.Empty;
        }

        /// <summary>
        /// GetPBXAccessCode
        /// </summary>
        /// <param name="ascId"></param>
        /// <param name="bIsOwnServer"></param>
        /// <returns></returns>
        public string GetPBXAccessCode(int ascId, bool bIsOwnServer)
        {
            // With bIsOwnServer true, the list is searched without excluding the local AscId, so a
            // local entry's code can be returned. With false, the call goes to
            // GetPBXAccessCode(int), which gives empty for the local AscId.
            if (bIsOwnServer)
            {
                if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                    return string.Empty;

                CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
                if (sev != null && sev.bCAServerFeatureNo)
                {
                    return sev.CAServerFeatureNo;
                }

                return string.Empty;
            }
            else
            {
                return GetPBXAccessCode(ascId);
            }
        }

        /// <summary>
        /// GetNetworkServer
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public CDataStrucServerInfor.OtherCAServersInfo GetNetworkServer(int ascId)
        {
            // Returns the entry found in the shared list. Null means the list is missing, the
            // AscId is local, or the AscId is unknown.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || CDataBuffer.OwnServerAscId == ascId)
                return null;

            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
            if (sev != null)
            {
                return sev;
            }

            return null;
        }

        /// <summary>
        /// UpdateNetworkStatus
        /// </summary>
        /// <param name="ascId"></param>
        /// <param name="status"></param>
        public void UpdateNetworkStatus(int ascId, CDataStrucServerInfor.NetworkStatus status)
        {
            // Sets the entry's status and, only when an entry was found, raises
            // updateOptionNetworkServer with empty EventArgs. Any exception, including one thrown
            // by a handler, is logged and not rethrown.
            try
            {
                if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                    return;

                CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
                if (sev != null)
                {
                    sev.Status = status;
                    // Raising is skipped when no handler is subscribed.
                    if (updateOptionNetworkServer != null)
                    {
                        updateOptionNetworkServer(this, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[clsNetworkOperationData-UpdateNetworkStatus]{0}", ex.Message.ToString()));
            }
        }

        /// <summary>
        /// bIsServerConnected
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool bIsServerConnected(int ascId)
        {
            // True only for an entry with this AscId whose Status is Connected. The local AscId is
            // not excluded, so the answer for it depends on whether the list holds such an entry.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return false;

            bool bConn = false;
            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
            if (sev != null && sev.Status == CDataStrucServerInfor.NetworkStatus.Connected)
            {
                bConn = true;
            }

            return bConn;
        }

        /// <summary>
        /// ServerBooleanUpdate
        /// </summary>
        /// <param name="ascId"></param>
        /// <param name="value"></param>
        public void ServerBooleanUpdate(int ascId, bool value)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return;

            // Stores value in the entry's bIsChkboxChecked flag. Unknown AscIds are ignored.
            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
            if (sev != null)
            {
                sev.bIsChkboxChecked = value;
            }
        }

        /// <summary>
        /// GetNetworkContactNameByAscId
        /// </summary>
        /// <param name="ExtensionNo"></param>
        /// <param name="ascId"></param>
        /// <param name="m_contact"></param>
        /// <returns></returns>
        public bool GetNetworkContactNameByAscId(string ExtensionNo, int ascId, ref DataRow m_contact)
        {
            // Uses ExtensionNo directly as the key in one remote server's cached contact table,
            // without stripping any access code, and searches under a lock on that table.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || ascId == CDataBuffer.OwnServerAscId)
                return false;

            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
            if (sev != null)
            {
                DataTable m_dt = (DataTable)CBaseNetworkDataInfo.m_Singleton.Get(sev.AscId, CstaAPICallType.CommonContactList);
                if (m_dt == null)
                    return false;

                lock (m_dt)
                {
                    DataRow m_dr = m_dt.Rows.Find(ExtensionNo);
                    if (m_dr != null)
                    {
                        // The row is handed back from the cached table itself.
                        m_contact = m_dr;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// GetNetworkContactGroup
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public string GetNetworkContactGroup(int ascId)
        {
            // Returns null, not an empty string, when the list is missing or the AscId is local or
            // unknown. A found entry's strContactListGroup may itself be null.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || CDataBuffer.OwnServerAscId == ascId)
                return null;

            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
            if (sev != null)
            {
                return sev.strContactListGroup;
            }

            return null;
        }

        /// <summary>
        /// UpdateNetworkContactGroup
        /// </summary>
        /// <param name="ascId"></param>
        /// <param name="strGroupName"></param>
        public void UpdateNetworkContactGroup(int ascId, string strGroupName)
        {
            // Ignores the local AscId and unknown AscIds. The group name is stored exactly as
            // given, null included.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || CDataBuffer.OwnServerAscId == ascId)
                return;

            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
            if (sev != null)
            {
                sev.strContactListGroup = strGroupName;
            }
        }

        /// <summary>
        /// UpdateNetworkServerID
        /// </summary>
        /// <param name="ascId"></param>
        /// <param name="NetworkID"></param>
        public void UpdateNetworkServerID(int ascId, string NetworkID)
        {
            // Stores the server ID on the entry. GetNetworkServerID, GetNetworkAscId and
            // GetImportedNetworkAscId read or search this value.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || CDataBuffer.OwnServerAscId == ascId)
                return;

            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
            if (sev != null)
            {
                sev.ServerID = NetworkID;
            }
        }

        /// <summary>
        /// GetNetworkServerID
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public string GetNetworkServerID(int ascId)
        {
            // The local AscId maps to CDataBuffer.OwnServerId, but only after the list null check.
            // A null list therefore gives empty even for the local server.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return string.Empty;

            if (ascId == CDataBuffer.OwnServerAscId)
            {
                return CDataBuffer.OwnServerId;
            }

            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
            if (sev != null)
            {
                return sev.ServerID;
            }

            return string.Empty;
        }

        /// <summary>
        /// GetNetworkAscId
        /// </summary>
        /// <param name="strServerID"></param>
        /// <returns></returns>
        public int GetNetworkAscId(string strServerID)
        {
            // Works as the inverse of GetNetworkServerID. The local server ID gives the local
            // AscId, and a listed ID gives that entry's AscId. A null list, an empty ID, or no
            // match gives 0, and Status is not checked.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || string.IsNullOrEmpty(strServerID))
                return 0;

            if (strServerID.Equals(CDataBuffer.OwnServerId))
            {
                return CDataBuffer.OwnServerAscId;
            }

            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.ServerID == strServerID));
            if (sev != null)
            {
                return sev.AscId;
            }

            return 0;
        }

        /// <summary>
        /// GetImportedNetworkAscId
        /// </summary>
        /// <param name="strServerID"></param>
        /// <returns></returns>
        public int GetImportedNetworkAscId(string strServerID)
        {
            // A null list or an empty ID falls back to the local AscId. An ID that matches no
            // Connected entry gives 0, so disconnected servers are not resolved here.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || string.IsNullOrEmpty(strServerID))
                return CDataBuffer.OwnServerAscId;

            if (strServerID.Equals(CDataBuffer.OwnServerId))
            {
                return CDataBuffer.OwnServerAscId;
            }

            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.ServerID == strServerID && s.Status == CDataStrucServerInfor.NetworkStatus.Connected));
            if (sev != null)
            {
                return sev.AscId;
            }

            return 0;
        }

        /// <summary>
        /// IsExceedsDMMinDigit
        /// </summary>
        /// <param name="strExt"></param>
        /// <returns></returns>
        public bool IsExceedsDMMinDigit(string strExt)
        {
            // A null or empty extension counts as meeting the minimum. Otherwise the length is
            // compared with a minimum digit count from the server dial modification settings in
            // server mode, or from the option table otherwise.
            if (string.IsNullOrEmpty(strExt))
                return true;

            if (CDataBuffer.boIsServerMode)
            {
                // In server mode with no dial modification settings, the result is false. Example:
                // minimumDigits 4 makes "1234" true and "123" false.
                if (CDataBuffer.g_ServerDialModification != null && strExt.Length >= CDataBuffer.g_ServerDialModification.minimumDigits)
                {
                    return true;
                }
            }
            else
            {
                // Reads DM_Min_Digit from the option table's first row and casts it straight to
                // int.
                if (strExt.Length >= (int)CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"])
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// GetNetworkEnhancedFeature
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetNetworkEnhancedFeature(int ascId)
        {
            // The local server answers from CDataBuffer.IsEnhancedFeatureAvailable. A remote
            // server answers from its entry's flag, and an unknown AscId gives false.
            if (ascId.Equals(CDataBuffer.OwnServerAscId))
            {
                return CDataBuffer.IsEnhancedFeatureAvailable;
            }

            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
            if (sev != null)
            {
                return sev.bIsEnhancedFeatureAvailable;
            }

            return false;
        }

        /// <summary>
        /// UpdateNetworkLicenseInfo
        /// </summary>
        /// <param name="ascId"></param>
        /// <param name="bEnhancedFeatureAvailable"></param>
        public void UpdateNetworkLicenseInfo(int ascId, bool bEnhancedFeatureAvailable)
        {
            // Writes the flag that GetNetworkEnhancedFeature reads for remote servers. Unknown
            // AscIds are ignored.
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return;

            CDataStrucServerInfor.OtherCAServersInfo sev = CDataBuffer.g_lstOtherCAServersInfoList.Find((s => s.AscId == ascId));
            if (sev != null)
            {
                sev.bIsEnhancedFeatureAvailable = bEnhancedFeatureAvailable;
            }
        }

        #endregion Public

        /// <summary>
        /// Raised by UpdateNetworkStatus after a server's status changes. Handlers run
        /// synchronously on the caller's thread, inside that method's try block.
        /// </summary>
        public event EventHandler updateOptionNetworkServer = null;
        
        #endregion prop

        #region Constructor
        /// <summary>
        /// Nothing to set up, because all data lives in CDataBuffer and the network cache.
        /// </summary>
        public clsNetworkOperationData()
        {
        }
        #endregion Constructor

        #region Variable
        #region private

        /// <summary>
        /// Tells GetExtensionGroupMemberInfoByDeviceNo how to match a device number: with each
        /// server's access code as a prefix, or with no prefix.
        /// </summary>
        public enum PbxEnum
        {
            WithPBXCode,
            NoPBXCode
        };

        /// <summary>
        /// Backing field for m_singleton. It stays null until the first read of that property.
        /// </summary>
        static clsNetworkOperationData m_this = null;

        #endregion private
        #endregion Variable
    }
}
