/*
 * Fetches the network server's license information for one association and records whether
 * enhanced features are available. The class overrides the hooks of IBasePBXAcqAPICall: a label
 * update with a log line, a request id built from the license-info API function and assocId, the
 * send call, and reply handling that stores one flag per assocId.
 */
using System;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using LoggerIF;

namespace CA.IBaseNetworkAcqAPI
{
    ///
    /// NetworkLicenseInfo
    /// Get Network Server License Information 
    ///
    public class NetworkLicenseInfo : IBasePBXAcqAPICall
    {
        public NetworkLicenseInfo(int assocId, System.Collections.Generic.Dictionary<int, IBasePBXAcqAPICall> activeReq) : base(assocId, activeReq)
        {
        }

        protected override void UpdateLabel()
        {
            CA.Login.CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network License Info");
            CDebugLog.writeInfo(String.Format("[MulPBXAcq] NetworkLicenseInfo called - serverType: Network Server, AssocId:{0}", assocId));
        }

        protected override int GenerateReqId()
        {
            // The id combines the NetworkGetCAServerLicenseInfo function with assocId, so replies
            // can be matched to this API call for this association.
            return CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.NetworkGetCAServerLicenseInfo, assocId);
        }

       
        protected override bool APIRequest()
        {
            // Returns the client engine's send result; the reply itself is handled later in
            // PBXDataReply.
            return CClientEngineClientIF.GetCAServerLicenseInfo(assocId, reqId);
        }

        
        public override ResultType PBXDataReply(object rtnData)
        {
            // The "as" cast gives null when rtnData is null or of another type, and the result
            // then stays CSTA_NG.
            CDataStrucServerInfor.GetCAServerLicenseInfo cNetworkLicense = rtnData as CDataStrucServerInfor.GetCAServerLicenseInfo;
            ResultType rslt = ResultType.CSTA_NG;

            if (cNetworkLicense != null)
            {
                // Only enhancedFeatureAvailable is taken from the reply and stored under this
                // assocId.
                CA.DataAccess.clsNetworkOperationData.m_singleton.UpdateNetworkLicenseInfo(assocId, cNetworkLicense.enhancedFeatureAvailable);
                rslt = ResultType.CSTA_OK;
            }

            return rslt;

        }

    }
}
