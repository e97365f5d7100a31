/*
 * Defines the steps that load one network server's data, each step a subclass of
 * IBasePBXAcqAPICall tied to that server by assocId. Each step shows a progress label and log
 * line, makes a request id from its API function and assocId, and sends one CClientEngineClientIF
 * request. It then turns the reply into CSTA_OK or CSTA_NG. The login accepts only a connected
 * result. The server-id step flags a server whose id equals the own server's. The list steps store
 * what they get in CBaseNetworkDataInfo.m_Singleton under the same assocId and a call type. A
 * reply of the wrong type gives CSTA_NG in every step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using CA.Main;
using CA.NetworkDataStorage;
using LoggerIF;

namespace CA.IBaseNetworkAcqAPI
{
    /// <summary>
    /// Logs in to the network server with the password the own server gave for it.
    /// </summary>
    public class NetworkCAServerLogin : IBasePBXAcqAPICall
    {
        /// <summary>
        /// Supplies the password, address, port and name for this one login.
        /// </summary>
        private CDataStrucServerInfor.OtherCAServersInfo serverInfo;

        public NetworkCAServerLogin(int assocId, CDataStrucServerInfor.OtherCAServersInfo serverInfo, Dictionary<int, IBasePBXAcqAPICall> activeReq) : base(assocId, activeReq)
        {
            this.serverInfo = serverInfo;
        }

        protected override void UpdateLabel()
        {
            // The label names the server, and the log adds its address, port and association.
            CA.Login.CAcqInfoFrmPBX.GetInstance.updateLabel("Connecting Network Server " + serverInfo.CAServerName);
            CDebugLog.writeInfo(String.Format("[MulPBXAcq] NetworkCAServerLogin called - {0}:{1}, AssocId:{2}", serverInfo.CAServerIPAddress, serverInfo.CAServerPortNo, assocId));
        }

        protected override int GenerateReqId()
        {
            // Every step here builds its id the same way, from its own API function and assocId.
            return CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.CALogin, assocId);
        }

        protected override bool APIRequest()
        {
            // Logs in as the network application with the password held for this server, and sends
            // the running application's version.
            return CClientEngineClientIF.CAServerLogin(serverInfo.CAServerLoginPassword, CDataStrucMain.AppTitle.CA_Network,
                serverInfo.CAServerIPAddress, serverInfo.CAServerPortNo, System.Windows.Forms.Application.ProductVersion, assocId, reqId);
        }

        public override ResultType PBXDataReply(object rtnData)
        {
            CDataStrucPBXControl.CALogin cLogin = rtnData as CDataStrucPBXControl.CALogin;
            // Only a PBXConnected result counts as success. Any other login result, or a reply
            // that is not a CALogin, gives CSTA_NG.
            return (cLogin != null && cLogin.enumLoginResult == CDataStrucMain.CALoginError.PBXConnected) ? ResultType.CSTA_OK : ResultType.CSTA_NG;
        }
    }

    /// <summary>
    /// The network server's unique id; the same id as the own server's means the own server was
    /// configured as a network server too (a conflict).
    /// </summary>
    public class NetworkServerID : IBasePBXAcqAPICall
    {
        /// <summary>
        /// Public so a caller can tell a conflict NG from a bad reply, which leaves this false.
        /// </summary>
        public bool bIsConflict = false;

        public NetworkServerID(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq) : base(assocId, activeReq)
        {
        }

        protected override void UpdateLabel()
        {
            CA.Login.CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network Server ID");
            CDebugLog.writeInfo(String.Format("[MulPBXAcq] NetworkServerID called - AssocId:{0}", assocId));
        }

        protected override int GenerateReqId()
        {
            return CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.GetNetworkServerID, assocId);
        }

        protected override bool APIRequest()
        {
            return CClientEngineClientIF.GetGenericNetworkServerID(reqId, assocId);
        }

        public override ResultType PBXDataReply(object rtnData)
        {
            CDataStrucServerInfor.GetCAServerIDResult cServerID = rtnData as CDataStrucServerInfor.GetCAServerIDResult;
            if (cServerID == null)
            {
                return ResultType.CSTA_NG;
            }
            // A null or empty id never counts as a conflict. Otherwise the id must match
            // CDataBuffer.OwnServerId exactly.
            bIsConflict = !string.IsNullOrEmpty(cServerID.uniqueCAServerID) && cServerID.uniqueCAServerID.Equals(CDataBuffer.OwnServerId);
            // The id is recorded for this assocId before the conflict decides the result, so a
            // conflicting id is stored too.
            CA.DataAccess.clsNetworkOperationData.m_singleton.UpdateNetworkServerID(assocId, cServerID.uniqueCAServerID);
            return bIsConflict ? ResultType.CSTA_NG : ResultType.CSTA_OK;
        }
    }

    /// <summary>
    /// The network server's common contacts: they fill its tab.
    /// </summary>
    public class NetworkComContactList : IBasePBXAcqAPICall
    {
        public NetworkComContactList(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq) : base(assocId, activeReq)
        {
        }

        protected override void UpdateLabel()
        {
            CA.Login.CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network Common Contact List");
            CDebugLog.writeInfo(String.Format("[MulPBXAcq] NetworkComContactList called - AssocId:{0}", assocId));
        }

        protected override int GenerateReqId()
        {
            return CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.GetCAServerComContactList, assocId);
        }

        protected override bool APIRequest()
        {
            return CClientEngineClientIF.GetCAServerComContactList(assocId, reqId);
        }

        public override ResultType PBXDataReply(object rtnData)
        {
            CDataStrucServerInfor.GetCAServerComContactList cContacts = rtnData as CDataStrucServerInfor.GetCAServerComContactList;
            // Without a table there is nothing to store, so the step fails.
            if (cContacts == null || cContacts.dtTable == null)
            {
                return ResultType.CSTA_NG;
            }
            // The tab and the presence updates read each contact's display name and states from this table, as
            // from the screen's own contact tables.
            cContacts.dtTable.Columns.Add("DisplayName", typeof(string));
            // The columns are added to the reply's own table, which then is the stored table. A
            // reply table that already had one of these column names would make the add throw.
            cContacts.dtTable.Columns.Add(CSchema.ExtStatus, typeof(CDataStrucMain.LineStatus));
            cContacts.dtTable.Columns.Add(CSchema.CAStatus, typeof(CDataStrucMain.ExtensionStatus));
            cContacts.dtTable.Columns.Add(CSchema.AbsentMsg, typeof(string));
            cContacts.dtTable.Columns.Add(CSchema.FwdDND, typeof(string));
            foreach (DataRow row in cContacts.dtTable.Rows)
            {
                // Only the display name is filled now. The status, absent and forward columns stay
                // DBNull until later updates write them.
                row["DisplayName"] = CScreen.GetDisplayName(row, CEnum.CAContactType.Network);
            }
            // The table is kept for this assocId as its common contact list.
            CBaseNetworkDataInfo.m_Singleton.Add(assocId, cContacts.dtTable, CstaAPICallType.CommonContactList);
            return ResultType.CSTA_OK;
        }
    }

    /// <summary>
    /// The network server's departments.
    /// </summary>
    public class NetworkDepartmentList : IBasePBXAcqAPICall
    {
        public NetworkDepartmentList(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq) : base(assocId, activeReq)
        {
        }

        protected override void UpdateLabel()
        {
            CA.Login.CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network Department List");
            CDebugLog.writeInfo(String.Format("[MulPBXAcq] NetworkDepartmentList called - AssocId:{0}", assocId));
        }

        protected override int GenerateReqId()
        {
            return CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.GetCAServerNetworkDepartment, assocId);
        }

        protected override bool APIRequest()
        {
            return CClientEngineClientIF.GetCAServerNetworkDepartment(assocId, reqId);
        }

        public override ResultType PBXDataReply(object rtnData)
        {
            CDataStrucServerInfor.GetCAServerNetworkDepartment cDepartments = rtnData as CDataStrucServerInfor.GetCAServerNetworkDepartment;
            if (cDepartments == null)
            {
                return ResultType.CSTA_NG;
            }
            // The department list is stored as the reply gives it, without a copy or checks.
            CBaseNetworkDataInfo.m_Singleton.Add(assocId, cDepartments.serverDepartmentList, CstaAPICallType.NetworkDepartmentList);
            return ResultType.CSTA_OK;
        }
    }

    /// <summary>
    /// The network server's voice-mail groups.
    /// </summary>
    public class NetworkVMInfo : IBasePBXAcqAPICall
    {
        public NetworkVMInfo(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq) : base(assocId, activeReq)
        {
        }

        protected override void UpdateLabel()
        {
            CA.Login.CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network VM Info");
            CDebugLog.writeInfo(String.Format("[MulPBXAcq] NetworkVMInfo called - AssocId:{0}", assocId));
        }

        protected override int GenerateReqId()
        {
            return CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.GetCAServerVMInfo, assocId);
        }

        protected override bool APIRequest()
        {
            return CClientEngineClientIF.GetCAServerVMInfo(assocId, reqId);
        }

        public override ResultType PBXDataReply(object rtnData)
        {
            CDataStrucServerInfor.GetCAServerVMInfo cVMInfo = rtnData as CDataStrucServerInfor.GetCAServerVMInfo;
            if (cVMInfo == null)
            {
                return ResultType.CSTA_NG;
            }
            // The voice-mail list is stored under CAServerVMList for this assocId.
            CBaseNetworkDataInfo.m_Singleton.Add(assocId, cVMInfo.listServerVMInfo, CstaAPICallType.CAServerVMList);
            return ResultType.CSTA_OK;
        }
    }

    /// <summary>
    /// The network PBX's feature numbers, kept by feature number.
    /// </summary>
    public class NetworkFeatureList : IBasePBXAcqAPICall
    {
        public NetworkFeatureList(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq) : base(assocId, activeReq)
        {
        }

        protected override void UpdateLabel()
        {
            CA.Login.CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network Feature List");
            CDebugLog.writeInfo(String.Format("[MulPBXAcq] NetworkFeatureList called - AssocId:{0}", assocId));
        }

        protected override int GenerateReqId()
        {
            return CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.GetFeatureList, assocId);
        }

        protected override bool APIRequest()
        {
            return CClientEngineClientIF.GetFeatureList(assocId, reqId);
        }

        public override ResultType PBXDataReply(object rtnData)
        {
            CDataStructGetListMember.GetFeatureList cFeatures = rtnData as CDataStructGetListMember.GetFeatureList;
            if (cFeatures == null)
            {
                return ResultType.CSTA_NG;
            }
            // The features are keyed by featureNo. If a number repeats, the later entry replaces
            // the earlier one.
            Dictionary<int, CDataStructGetListMember.FeatureList> dicFeatureList = new Dictionary<int, CDataStructGetListMember.FeatureList>();
            foreach (CDataStructGetListMember.FeatureList feature in cFeatures.listFeatureList)
            {
                dicFeatureList[feature.featureNo] = feature;
            }
            // The stored value is the dictionary, not the reply's list, so readers look features
            // up by number.
            CBaseNetworkDataInfo.m_Singleton.Add(assocId, dicFeatureList, CstaAPICallType.FeatureList);
            return ResultType.CSTA_OK;
        }
    }
}
