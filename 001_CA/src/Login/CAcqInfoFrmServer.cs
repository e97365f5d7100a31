/*
 * Fetches the client's server-side settings at startup as a chain of asynchronous requests, sent
 * one at a time. Each answer arrives through ProcessCAServerAcquisitionCallBack. That method
 * stores the payload in the shared static CDataBuffer through AssignServerDataToDataBuffer, then
 * lets NextServerAcqInforAPICall send the request that follows the API just answered. Flags in
 * CDataBuffer skip steps: extension settings, license support, basic versus advanced mode and
 * network use. Each step, skipped ones included, reports progress to the CAcqInfoFrmPBX instance,
 * and the chain ends by handing a StartMonitor completion back to it.
 */
using System;
using System.Collections.Generic;
using CA.Main;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using LoggerIF;
using System.Data;


namespace CA.Login
{
    /// <summary>
    /// The class is for acquiring all server information required by client.
    /// </summary>
    class CAcqInfoFrmServer
    {
        /// <summary>
        /// Holds the instance handed out by GetInstance; it stays null until the first access.
        /// </summary>
        private static CAcqInfoFrmServer m_this;

        #region Call Back API Results
        /// <summary>
        /// Callback function for Server API result
        /// </summary>
        ///<param name="currAPI">API name</param>
        ///<param name="acqResult">Else (Fail) or Success (2), no Notify (0), previous notify failure(1)</param>
        ///<param name="objReturnDataStruct">Returned Object structure</param>
        public bool ProcessCAServerAcquisitionCallBack(CAServerAcqInfoAPIList currAPI, CDataStrucMain.RequestCommonResult acqResult, object objReturnDataStruct = null)
        {
            // Stays true for any result other than the three handled below, so such a result
            // neither advances the chain nor reports failure.
            bool iRetValue = true;

            // Once the PBX acquisition has been told to stop, late answers are dropped without
            // storing their data and false is returned, so no further request is sent.
            if (CAcqInfoFrmPBX.boStopAcqPBXInfo)
                return false;

            // LinkResult carries the answer's data, which is stored before the chain advances so
            // that later steps find it in CDataBuffer.
            if (acqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                AssignServerDataToDataBuffer(currAPI, objReturnDataStruct);

                iRetValue = NextServerAcqInforAPICall(currAPI);
            }
            else if (acqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                //If the COSManager API gives no notify, ignore it and proceed to the other APIs
                //instead of disconnecting.
                if (currAPI == CAServerAcqInfoAPIList.GetCAServerCOSManagerSetting)
                {
                    // Only the COS manager step may finish without data and still advance; a
                    // RequestComplete for any other API leaves the chain where it is and still
                    // returns true.
                    iRetValue = NextServerAcqInforAPICall(currAPI);
                }

            }
            else if (acqResult == CDataStrucMain.RequestCommonResult.RequestFail)
            {
                // A failed request stops the chain here: nothing further is requested and the
                // caller receives false.
                iRetValue = false;
            }
            return iRetValue;
        }
        #endregion

        #region Next Server Acquisition Information Call
        /// <summary>
        /// Takes the API whose answer has just been handled and sends the request that follows it,
        /// so this switch, not the enum, sets the request order. An optional step is skipped by
        /// calling itself with that step's value, which then sends the next request. Example: with
        /// extension settings and license support both off, FromAcqInforFrmPBX recurses to the COS
        /// manager case, then to the license case, and sends GetCAServerUserProfile. The result is
        /// false only for an unknown value, or when a recursive call or the missed-call request
        /// reports false.
        /// </summary>
        private bool NextServerAcqInforAPICall(CAServerAcqInfoAPIList currentAPI)
        {
            bool iRetValue = true;
            // Runs on every entry, recursive skips included, so progress advances once per step
            // whether or not that step's request is sent.
            CAcqInfoFrmPBX.GetInstance.NotifyAcqProgress();

            switch (currentAPI)
            {
                // Start of the server chain: the own extension's COS manager setting is requested
                // only when extension settings are in use.
                case CAServerAcqInfoAPIList.FromAcqInforFrmPBX:
                    //Use extension settings: update own extension cosNo only.
                    if (CDataBuffer.IsUseExtSetting)
                    {                        
                        CClientEngineClientIF.CAServerCOSManagerSetting(CDataBuffer.OwnExtCOSNo, CDataBuffer.OwnServerAscId);
                        CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerCOSManagerSetting");
                    }
                    else
                    {
                        iRetValue = NextServerAcqInforAPICall(CAServerAcqInfoAPIList.GetCAServerCOSManagerSetting);
                    }                   
                    break;
                // License info is requested only when IsNewMPR4_1 is set; otherwise the chain goes
                // straight on to the user profile.
                case CAServerAcqInfoAPIList.GetCAServerCOSManagerSetting:
                    //Use license settings
                    if (CDataBuffer.IsNewMPR4_1)
                    {
                        CClientEngineClientIF.GetCAServerLicenseInfo(CDataBuffer.OwnServerAscId);
                        CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerLicenseInfo");
                    }
                    else
                    {
                        iRetValue = NextServerAcqInforAPICall(CAServerAcqInfoAPIList.GetCAServerLicenseInfo);
                    }
                    break;
                // The user profile is always requested, for the own extension and the main area,
                // whichever optional steps came before.
                case CAServerAcqInfoAPIList.GetCAServerLicenseInfo:
                    // get and set user profile                
                    CClientEngineClientIF.GetCAServerUserProfile(CDataBuffer.strExt, CDataStrucServerInfor.extAreaType.EXTAREA_INMAIN);
                    CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerUserProfile");
                    break;

                // Reached after the keyword list step, whether it was answered in advanced mode or
                // skipped in basic mode.
                case CAServerAcqInfoAPIList.GetExchangeScheduleKeywordList:
                    // get and set function list
                    CClientEngineClientIF.GetCAServerFunctionList(CDataBuffer.strExt);
                    CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerFunctionList");
                    break;

                // Any mode other than basic requests the exchange schedule keyword list; basic
                // mode skips it and goes on to the function list request.
                case CAServerAcqInfoAPIList.GetCAServerUserProfile:
                    //If mode is advance then call Advance APIs

                    if (CDataBuffer.CurrentCAMode != CEnum.CAMode.basic)
                    {
                        CClientEngineClientIF.GetExchangeScheduleKeywordList(CDataBuffer.strExt);
                        CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetExchangeScheduleKeywordList");
                    }
                    else
                    {
                        iRetValue = NextServerAcqInforAPICall(CAServerAcqInfoAPIList.GetExchangeScheduleKeywordList);
                    }

                    CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetExchangeScheduleKeywordList");
                    break;
                // Advanced modes request the missed-call list and pass its return value on. Basic
                // mode skips it by recursing with GetCAServerMissedCall, which requests the
                // function names.
                case CAServerAcqInfoAPIList.GetCAServerFunctionList:

                    //If mode is advance then call Advance APIs                    
                    if (CDataBuffer.CurrentCAMode != CEnum.CAMode.basic)
                    {                        
                        iRetValue = CClientEngineClientIF.GetCAServerMissedCall(CDataBuffer.strExt);                        
                        CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerMissedCall");                        
                    }
                    else
                    {
                        iRetValue = NextServerAcqInforAPICall(CAServerAcqInfoAPIList.GetCAServerMissedCall);
                    }
                    break;
                // LDAP and schedule answers also lead to the missed-call request, although no case
                // of this switch requests either of them.
                case CAServerAcqInfoAPIList.GetCAServerLdapInfo:
                    //get and set Missed call info
                    CClientEngineClientIF.GetCAServerMissedCall(CDataBuffer.strExt);
                    CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerMissedCall");
                    break;
                case CAServerAcqInfoAPIList.GetCAServerScheduleList:
                    //get and set Missed call info
                    CClientEngineClientIF.GetCAServerMissedCall(CDataBuffer.strExt);
                    CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerMissedCall");
                    break;
                // After the missed-call answer, the chain continues with the function names, then
                // the common contacts, the VM info and the server ID.
                case CAServerAcqInfoAPIList.GetCAServerMissedCall:
                    //get and set function name
                    CClientEngineClientIF.GetCAServerFunctionName(CDataBuffer.strExt);
                    CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerFunctionName");
                    break;
                case CAServerAcqInfoAPIList.GetCAServerFunctionName:
                    //get and set common contact list
                    CClientEngineClientIF.GetCAServerComContactList();
                    CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerComContactList");
                    break;
                case CAServerAcqInfoAPIList.GetCAServerComContactList:
                    //get and set vm info
                    CClientEngineClientIF.GetCAServerVMInfo();
                    CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerVMInfo");
                    break;
                // Requests the network server ID for the own server's AscId; the GetCAServerID
                // case below continues with dial modification.
                case CAServerAcqInfoAPIList.GetCAServerVMInfo:
                    //get and set unique server id
                    CClientEngineClientIF.GetGenericNetworkServerID(CDataBuffer.OwnServerAscId);
                    CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerID");
                    break;
                case CAServerAcqInfoAPIList.GetCAServerID:
                    //get and set call modification
                    CClientEngineClientIF.GetCAServerDialModification();
                    CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerDialModification");
                    break;
                // Basic mode skips the network department step; IsCAServerOtherCAServersRequire
                // then ends the chain, because the mode is basic.
                case CAServerAcqInfoAPIList.GetCAServerDialModification:
                    if (CDataBuffer.CurrentCAMode == CEnum.CAMode.basic)
                    {
                        IsCAServerOtherCAServersRequire();
                    }
                    else
                    {
                        //get and set network department
                        CClientEngineClientIF.GetCAServerNetworkDepartment();
                        CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerNetworkDept");
                    }
                    break;
                case CAServerAcqInfoAPIList.GetCAServerNetworkDepartment:
                    IsCAServerOtherCAServersRequire();
                    break;
                // Final step: the other servers' answer is already stored, so the PBX side is told
                // that its StartMonitor step completed.
                case CAServerAcqInfoAPIList.GetCAServerOtherCAServers:
                    CAcqInfoFrmPBX.GetInstance.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.StartMonitor, CDataStrucMain.RequestCommonResult.RequestComplete, null);
                    break;
                // Every named enum value has a case, so this branch runs only for an integer cast
                // outside the enum; it is logged as an error and reported as failure.
                default:
                    CErrorLog.writeError("[CAcqInfoFrmServer][NextServerAcqInforAPICall] Invalid Switch Case: " + currentAPI.ToString());
                    iRetValue = false;
                    break;
            }
            return iRetValue;
        }
        #endregion

        #region Assign Server Data to Server Data Struct
        /// <summary>
        /// Copies the answer's payload into the matching CDataBuffer field, or the schedule display
        /// list, after casting loginResult to that API's result type; an object of any other type
        /// makes the cast throw. APIs without a case here, such as the COS manager, license and
        /// keyword list steps, are only debug-logged.
        /// </summary>
        private void AssignServerDataToDataBuffer(CAServerAcqInfoAPIList currentAPI, object loginResult)
        {

            switch (currentAPI)
            {
                case CAServerAcqInfoAPIList.GetCAServerUserProfile:
                    CDataBuffer.g_CaServerUserProfile = (CDataStrucServerInfor.GetCAServerUserProfile)loginResult;
                    break;
                case CAServerAcqInfoAPIList.GetCAServerFunctionList:
                    CDataBuffer.g_lstCAServerFunctionList = ((CDataStrucServerInfor.GetCAServerFunctionList)loginResult).serverFunctionList;
                    break;
                case CAServerAcqInfoAPIList.GetCAServerLdapInfo:
                    CDataBuffer.g_lstCAServerLDAPInfor = ((CDataStrucServerInfor.LdapInfoListResult)loginResult).ldapInfoList;
                    break;
                case CAServerAcqInfoAPIList.GetCAServerScheduleList:
                    CA.Functionlist.CScheduleDisplay.ScheduleList = ((CDataStrucServerInfor.GetCAServerScheduleList)loginResult).ScheduleList;
                    break;
                case CAServerAcqInfoAPIList.GetCAServerMissedCall:
                    CDataBuffer.g_lstCAServerMissedCallList = ((CDataStrucServerInfor.GetCAServerMissedCall)loginResult).listMissedCall;
                    break;
                case CAServerAcqInfoAPIList.GetCAServerFunctionName:
                    CDataBuffer.g_lstCAServerFunctionNameList = ((CDataStrucServerInfor.GetCAServerFunctionName)loginResult).functionNameList;
                    break;
                case CAServerAcqInfoAPIList.GetCAServerComContactList:
                    CDataBuffer.g_dtServerComContactList = ((CDataStrucServerInfor.GetCAServerComContactList)loginResult).dtTable;
                    break;
                case CAServerAcqInfoAPIList.GetCAServerVMInfo:
                    CDataBuffer.lstServerVMInforList = ((CDataStrucServerInfor.GetCAServerVMInfo)loginResult).listServerVMInfo;
                    break;
                case CAServerAcqInfoAPIList.GetCAServerDialModification:
                    CDataBuffer.g_ServerDialModification = ((CDataStrucServerInfor.GetCAServerDialModification)loginResult).dialMod;
                    break;
                case CAServerAcqInfoAPIList.GetCAServerNetworkDepartment:
                    CDataBuffer.lstServerDepartment = ((CDataStrucServerInfor.GetCAServerNetworkDepartment)loginResult).serverDepartmentList;
                    break;
                case CAServerAcqInfoAPIList.GetCAServerID:
                    CDataBuffer.OwnServerId = ((CDataStrucServerInfor.GetCAServerIDResult)loginResult).uniqueCAServerID;
                    break;
                // In network mode the full list is kept and merged with the local server table
                // through a thread-pool call. BeginInvoke returns at once, so that merge may still
                // be running when the chain reaches StartMonitor.
                case CAServerAcqInfoAPIList.GetCAServerOtherCAServers:
                    if (CDataBuffer.boIsUseNetwork)
                    {
                        CDataBuffer.g_lstOtherCAServersInfoList = ((CDataStrucServerInfor.GetCAServerOtherCAServersInfo)loginResult).listOtherCAServers;
                        CAOthersCAServerEventHandler CAOtherEventHandler = new CAOthersCAServerEventHandler(CAOthersCAServer);
                        CAOtherEventHandler.BeginInvoke(null,null);
                        CAOtherEventHandler = null;
                    }
                    else
                    {
                        // Without network use, only the first entry is read: its name becomes the
                        // own server name. An empty list leaves the name unchanged.
                        List<CDataStrucServerInfor.OtherCAServersInfo> lstOtherCAServers = ((CDataStrucServerInfor.GetCAServerOtherCAServersInfo)loginResult).listOtherCAServers;
                        if (lstOtherCAServers.Count > 0)
                        {
                            CDataBuffer.OwnServerName = lstOtherCAServers[0].CAServerName;
                        }

                        lstOtherCAServers = null;

                        //Update My List table's index.
                        CDataBuffer.AddLocation("MYList");

                        // The index over the MYList table, keyed by the PBXAssocId and PhoneOffice
                        // columns, is built once and reused later. CAOthersCAServer ends with the
                        // same step, so both branches leave the index built.
                        if (CDataBuffer.MyListPhoneOfficeIndex == null)
                        {
                            CDataBuffer.MyListPhoneOfficeIndex = new DataTableIndexer<DataRow, int, string>(CDataBuffer.g_dsContactListInfo.Tables["MYList"], "PBXAssocId", "PhoneOffice");
                        }
                    }


                    break;
                default:
                    CDebugLog.writeInfo("[CAcqInfoFrmServer][AssignServerDataToDataBuffer] Default Case: " + currentAPI.ToString());
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Requests the other servers' information in advanced mode, otherwise finishes the acquisition.
        /// </summary>
        private void IsCAServerOtherCAServersRequire()
        {
            // Runs after dial modification in basic mode, or after the network department step in
            // the other modes, and picks its branch from the mode again.
            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.basic)
            {
                CClientEngineClientIF.GetCAServerOtherCAServersInfo();
                CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerOtherCAServersInfo");
            }
            else
            {
                // Basic mode has no other-servers step, so the chain finishes here by reporting
                // StartMonitor as complete to the PBX acquisition.
                CAcqInfoFrmPBX.GetInstance.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.StartMonitor, CDataStrucMain.RequestCommonResult.RequestComplete, null);
                CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerOtherCAServersInfo");
            }
        }

        /// <summary>
        /// CA Server API, enum names
        /// </summary>
        public enum CAServerAcqInfoAPIList : int
        {
            /// <summary>
            /// Values start at 0 and follow declaration order; they only name steps, and the
            /// request order is set by NextServerAcqInforAPICall.
            /// </summary>
            GetCAServerUserProfile = 0,
            GetCAServerFunctionList,
            GetCAServerLdapInfo,
            GetCAServerScheduleList,
            GetCAServerMissedCall,
            GetCAServerFunctionName,
            GetCAServerComContactList,
            GetCAServerVMInfo,
            GetCAServerDialModification,
            GetCAServerNetworkDepartment,
            GetCAServerOtherCAServers,
            GetCAServerCOSManagerSetting,
            GetCAServerLicenseInfo,
            GetExchangeScheduleKeywordList,
            GetCAServerID,
            /// <summary>
            /// Not a server API: it marks the hand-over from the PBX acquisition that starts the
            /// server chain.
            /// </summary>
            FromAcqInforFrmPBX
        }

        /// <summary>
        /// Implements a singleton pattern
        /// </summary>
        public static CAcqInfoFrmServer GetInstance
        {
            get
            {
                // The instance is created on first access and then reused by every later call.
                if (m_this == null)
                {
                    m_this = new CAcqInfoFrmServer();
                }
                return m_this;
            }
        }

        public CAcqInfoFrmServer()
        {         
        }

        /// <summary>
        /// Signature used to run CAOthersCAServer asynchronously through BeginInvoke.
        /// </summary>
        private delegate void CAOthersCAServerEventHandler();
        /// <summary>
        /// Sets display and connection flags on each entry of the other-servers list from the local
        /// server table, then builds the MYList index. The loop assigns fields of the iteration
        /// variable, which C# allows only for a class, so the changes land on the entries of
        /// CDataBuffer's list.
        /// </summary>
        private void CAOthersCAServer()
        {
            // A null list skips the merge, but the MYList index below is still set up.
            if (CDataBuffer.g_lstOtherCAServersInfoList != null)
            {
                string selectFilter;
                DataRow[] contactRow;
                foreach (CDataStrucServerInfor.OtherCAServersInfo otherCAInfo in CDataBuffer.g_lstOtherCAServersInfoList)
                {
                    // The own server's entry is always shown, checked and marked Connected, and
                    // its name becomes the own server name.
                    if (otherCAInfo.AscId == CDataBuffer.OwnServerAscId)
                    {
                        CDataBuffer.OwnServerName = otherCAInfo.CAServerName;
                        otherCAInfo.bIsShow = true;
                        otherCAInfo.bIsChkboxChecked = true;
                        otherCAInfo.Status = CDataStrucServerInfor.NetworkStatus.Connected;
                    }
                    else
                    {   
                        bool isConnected = false;
                        selectFilter = string.Format("{0} ='{1}' AND {2} ={3}", "IP_Address", otherCAInfo.CAServerIPAddress, "PortNo", otherCAInfo.CAServerPortNo);

                        // With no local server rows, the entry's flags stay as the server sent
                        // them.
                        if (CDataBuffer.dtblServer != null && CDataBuffer.dtblServer.Rows.Count > 0)
                        {

                            // Rows.Find searches the table's primary key using the entry's AscId,
                            // and throws if dtblServer has no primary key.
                            DataRow serverRow = CDataBuffer.dtblServer.Rows.Find(otherCAInfo.AscId);
                            // A row found by AscId is kept only while its IP and port still match.
                            // Otherwise the IP/port select is tried; when it finds nothing,
                            // serverRow keeps the row, if any, that Find returned.
                            if (serverRow != null && serverRow["IP_Address"].ToString().Equals(otherCAInfo.CAServerIPAddress) && serverRow["PortNo"].ToString().Equals(otherCAInfo.CAServerPortNo.ToString()))
                            {

                            }
                            else
                            {

                                contactRow = CDataBuffer.dtblServer.Select(selectFilter);

                                if (contactRow.Length > 0)
                                {
                                    serverRow = contactRow[0];
                                }
                            }

                            // A DBNull connection flag leaves the entry's show flag, checkbox flag
                            // and contact group unchanged; otherwise all three are taken from the
                            // row.
                            if (serverRow != null && !(serverRow["BIsConnected"] is DBNull))
                            {
                                isConnected = (bool)serverRow["BIsConnected"];
                                otherCAInfo.bIsShow = isConnected;
                                otherCAInfo.bIsChkboxChecked = isConnected;
                                otherCAInfo.strContactListGroup = serverRow["ContactListGroup"].ToString();
                            }
                            // CancelEdit discards any edit that was begun on this row but not yet
                            // ended.
                            if (serverRow != null)
                                serverRow.CancelEdit();

                        }
                    }
                }
                contactRow = null;

            }

            //Update My List table's index.
            CDataBuffer.AddLocation("MYList");

            // Same index setup as the non-network branch, built only if no index exists yet.
            if (CDataBuffer.MyListPhoneOfficeIndex == null)
            {
                CDataBuffer.MyListPhoneOfficeIndex = new DataTableIndexer<DataRow, int, string>(CDataBuffer.g_dsContactListInfo.Tables["MYList"], "PBXAssocId", "PhoneOffice");
            }
        }
    }
}
