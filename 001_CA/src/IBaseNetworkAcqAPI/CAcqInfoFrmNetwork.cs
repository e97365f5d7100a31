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
                return false;
            }
            // False for a reply no network step asked for (the own server's).
            return NetworkAcqCtrl.m_singleton.PBXDataReply(reply.reqId, acqResult, objReturnDataStruct);
        }

        public void AcquisitionFail()
        {
            NetworkAcqCtrl.m_singleton.AcquisitionFail();
        }
    }
}
