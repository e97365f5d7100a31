/*
 * Fetches one class-of-service setting from a PBX through the CSTA library, tagging the call with
 * a registered request id and logging it afterwards.
 */
using ClientEngine.DataStructure; 
using ClientEngine.Controller;
using KXCstaAPI;

namespace ClientEngine.APIRequest2
{
    class CClientEngPCMCAPI
    {
         public CDataStrucMain.PCMCIF_COSMANAGER_RESULT GetCOSManagerSetting(string PBXIP, int iPCMCPort, string pcmcPassword, int iCosNumber, CDataStrucMain.PBXType pbxType)
        {
            //Register API Function
            int iRequestId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetCOSManagerSetting);
            
            // The same request id goes to the library and the log, so each call can be matched to
            // its log entry; the library result is cast back to the result type.
            CDataStrucMain.PCMCIF_COSMANAGER_RESULT oResult = (CDataStrucMain.PCMCIF_COSMANAGER_RESULT)KXCstaAPILibrary.GetCOSManagerSetting(PBXIP, iPCMCPort, pcmcPassword, iCosNumber,  (int)pbxType,  iRequestId);

            //Create API Request log
            CClientEngineLogFileController.APIRequestLog("GetCOSManagerSetting", iRequestId.ToString(), oResult.ToString(), PBXIP, iPCMCPort.ToString(), "****", iCosNumber.ToString(), pbxType.ToString());

            return oResult;
        }
    }
}
