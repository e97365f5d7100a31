using System;
using ClientEngine.DataStructure;
using CA.Network;
using LoggerIF;

namespace CA.Login
{
    /// <summary>
    /// Receives the replies of a network (other CA) server's acquisition from the main window and
    /// hands each one, by its request id, to the step of NetworkAcqCtrl that asked for it.
    /// </summary>
    class CAcqInfoFrmNetwork
    {
        private static CAcqInfoFrmNetwork m_this;

        /// <summary>
        /// Network server APIs whose replies come back through here.
        /// </summary>
        public enum CANetworkAcqInfoAPIList : int
        {
            CAServerLogin = 0,
            GetCAServerID,
            GetCAServerLicenseInfo,
            GetExtensionGroupList,
            GetExtensionGroupMember,
            GetCAServerComContactList,
            GetCAServerNetworkDepartment,
            GetCAServerVMInfo,
            GetFeatureList,
            GetDoorPhoneList,
            GetExternalSensorList,
            GetSVMList,
            GetAbsentMessage,
            GetFwdDnd
        }

        public static CAcqInfoFrmNetwork GetInstance
        {
            get
            {
                if (m_this == null)
                {
                    m_this = new CAcqInfoFrmNetwork();
                }
                return m_this;
            }
        }

        /// <summary>
        /// True when a step of the network acquisition took the reply.
        /// </summary>
        public bool ProcessCANetworkAcquisitionCallBack(CANetworkAcqInfoAPIList currAPI, CDataStrucMain.RequestCommonResult acqResult, object objReturnDataStruct)
        {
            CDataStrucMain.CommonReturn reply = objReturnDataStruct as CDataStrucMain.CommonReturn;
            if (reply == null)
            {
                CErrorLog.writeError("[CAcqInfoFrmNetwork][ProcessCANetworkAcquisitionCallBack] No reply data: " + currAPI.ToString());
                return false;
            }
            bool bTaken = NetworkAcqCtrl.m_singleton.PBXDataReply(reply.reqId, acqResult, objReturnDataStruct);
            if (!bTaken)
            {
                CDebugLog.writeInfo(String.Format("[CAcqInfoFrmNetwork] {0} reply {1} is not awaited.", currAPI, reply.reqId));
            }
            return bTaken;
        }

        public void AcquisitionFail()
        {
            NetworkAcqCtrl.m_singleton.AcquisitionFail();
        }
    }
}
