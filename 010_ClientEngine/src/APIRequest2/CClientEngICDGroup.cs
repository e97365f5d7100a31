using ClientEngine.Controller;
using ClientEngine.DataStructure;
using System;
using static ClientEngine.DataStructure.CDataStrucMain;

namespace ClientEngine.APIRequest2
{
    /// <summary>
    /// Every method follows the same order. It registers a request ID, passes that ID into the
    /// KXCstaAPI call, logs the outcome, and unregisters the ID only if the call fails.
    /// Registration has to come first because the ID is an argument to the library call.
    /// </summary>
    class CClientEngICDGroup
    {
        /// <summary>
        /// 此 Function 將要求 KX CSTA server 傳回目前 Agent 是否已 login, 回傳 true/ false
        /// </summary>
        /// <param name="orgCallNumber">Agent Number</param>
        public bool GetAgentLoginStatus(String orgCallNumber)
        {
            //註冊 GetAgentLoginStatus 的 Function 至 Request 暫存區
            int reqID = CRequestIdController.RegisterFunctionID(APIFunctonList.GetAgentLoginStatus);

            //呼叫 API Function
            KXCstaAPI.ErrorCode RetValue = KXCstaAPI.KXCstaAPILibrary.GetAgentLoginStatus(orgCallNumber, reqID);

            //將 Function 的執行過程寫入 log file
            CClientEngineLogFileController.APIRequestLog("GetAgentLoginStatus", reqID.ToString(), RetValue.ToString(), orgCallNumber);

            //若 Function 呼叫成功 (回傳值為 0), 則不將 Function ID 作註銷, 反之註銷 Function
            if (RetValue == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // True only means the library accepted the request. It does not say whether the
                // agent is logged in. The ID stays registered, so the answer is not in this return
                // value.
                return true;
            }
            else
            {
                //註銷 Function ID
                CRequestIdController.RemoveFunctionID(reqID);
                // On failure the ID is removed so the registry keeps no entry for a request that
                // was never sent. Skipping this would leave a stale entry for each failed call.
                return false;
            }
        }

        /// <summary>
        /// 此 Function 控制 ACD agent 登入 ICD group
        /// </summary>
        /// <param name="orgCallNumber">Agent Number</param>
        /// <param name="icdGroupDialNumber">ICD Group Number</param>
        public bool ICDGroupLogin(String orgCallNumber, String icdGroupDialNumber)
        {
            //註冊 ICDGroupLogin 的 Function 至 Request 暫存區
            int reqID = CRequestIdController.RegisterFunctionID(APIFunctonList.ICDGroupLogin);

            //呼叫 API Function
            KXCstaAPI.ErrorCode RetValue = KXCstaAPI.KXCstaAPILibrary.ICDGroupLogin(orgCallNumber, icdGroupDialNumber, reqID);

            //將 Function 的執行過程寫入 log file
            CClientEngineLogFileController.APIRequestLog("ICDGroupLogin", reqID.ToString(), RetValue.ToString(), orgCallNumber, icdGroupDialNumber);

            //若 Function 呼叫成功 (回傳值為 0), 則不將 Function ID 作註銷, 反之註銷 Function
            if (RetValue == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // True means the login request was accepted, not that the agent has joined the
                // group. The request ID stays registered.
                return true;
            }
            else
            {
                //註銷 Function ID
                CRequestIdController.RemoveFunctionID(reqID);
                // A rejected login request releases its ID. The log line above has already
                // recorded the error code, because logging runs before the branch for both
                // outcomes.
                return false;
            }
        }

        /// <summary>
        /// 此 Function 控制 ACD agent 登出 ICD group
        /// </summary>
        /// <param name="orgCallNumber">Agent Number</param>
        /// <param name="icdGroupDialNumber">ICD Group Number</param>
        public bool ICDGroupLogout(String orgCallNumber, String icdGroupDialNumber)
        {
            //註冊 ICDGroupLogout 的 Function 至 Request 暫存區
            int reqID = CRequestIdController.RegisterFunctionID(APIFunctonList.ICDGroupLogout);

            //呼叫 API Function
            KXCstaAPI.ErrorCode RetValue = KXCstaAPI.KXCstaAPILibrary.ICDGroupLogout(orgCallNumber, icdGroupDialNumber, reqID);

            //將 Function 的執行過程寫入 log file
            CClientEngineLogFileController.APIRequestLog("ICDGroupLogout", reqID.ToString(), RetValue.ToString(), orgCallNumber, icdGroupDialNumber);

            //若 Function 呼叫成功 (回傳值為 0), 則不將 Function ID 作註銷, 反之註銷 Function
            if (RetValue == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // True means the logout request was accepted. The request ID stays registered.
                return true;
            }
            else
            {
                //註銷 Function ID
                CRequestIdController.RemoveFunctionID(reqID);
                // A rejected logout request releases its ID so it does not stay in the registry.
                return false;
            }
        }

        /// <summary>
        /// 此 Function 要求 CSTA 回傳派發到哪些 ICD group 是被 CA 所支援
        /// </summary>
        /// <param name="orgCallNumber">Agent Number</param>
        /// <returns></returns>
        public bool GetCAEnabledICDGroupList(string orgCallNumber)
        {
            //註冊 GetCAEnabledICDGroupList 的 Function 至 Request 暫存區
            int reqID = CRequestIdController.RegisterFunctionID(APIFunctonList.GetCAEnabledICDGroupList);

            //呼叫 API Function
            KXCstaAPI.ErrorCode RetValue = KXCstaAPI.KXCstaAPILibrary.GetCAEnabledICDGroupList(orgCallNumber, reqID);

            //將 Function 的執行過程寫入 log file
            CClientEngineLogFileController.APIRequestLog("GetCAEnabledICDGroupList", reqID.ToString(), RetValue.ToString(), orgCallNumber);

            //若 Function 呼叫成功 (回傳值為 0), 則不將 Function ID 作註銷, 反之註銷 Function
            if (RetValue == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // True means the request was accepted. No group list is returned here, so callers
                // must not read this bool as "groups exist". The request ID stays registered.
                return true;
            }
            else
            {
                //註銷 Function ID
                CRequestIdController.RemoveFunctionID(reqID);
                // A rejected list request releases its ID so it does not stay in the registry.
                return false;
            }
        }

        /// <summary>
        /// 此 Function 開啟 ICD Group 監控
        /// </summary>
        /// <param name="icdGroupDialNumber">ICD Group Number</param>
        /// <returns></returns>
        public bool StartMonitorICDGroup(string icdGroupDialNumber)
        {
            //註冊 StartMonitorICDGroup 的 Function 至 Request 暫存區
            int reqID = CRequestIdController.RegisterFunctionID(APIFunctonList.StartMonitorICDGroup);

            //呼叫 API Function
            KXCstaAPI.ErrorCode RetValue = KXCstaAPI.KXCstaAPILibrary.StartMonitorICDGroup(icdGroupDialNumber, reqID);

            //將 Function 的執行過程寫入 log file
            CClientEngineLogFileController.APIRequestLog("StartMonitorICDGroup", reqID.ToString(), RetValue.ToString(), icdGroupDialNumber);

            //若 Function 呼叫成功 (回傳值為 0), 則不將 Function ID 作註銷, 反之註銷 Function
            if (RetValue == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // True means the start-monitoring request was accepted. The request ID stays
                // registered.
                return true;
            }
            else
            {
                //註銷 Function ID
                CRequestIdController.RemoveFunctionID(reqID);
                // A rejected start request releases its ID. Nothing here records whether the group
                // is being monitored.
                return false;
            }
        }

        /// <summary>
        /// 此 Function 關閉 ICD Group 監控
        /// </summary>
        /// <param name="icdGroupDialNumber">ICD Group Number</param>
        /// <returns></returns>
        public bool StopMonitorICDGroup(string icdGroupDialNumber)
        {
            //註冊 StopMonitorICDGroup 的 Function 至 Request 暫存區
            int reqID = CRequestIdController.RegisterFunctionID(APIFunctonList.StopMonitorICDGroup);

            //呼叫 API Function
            KXCstaAPI.ErrorCode RetValue = KXCstaAPI.KXCstaAPILibrary.StopMonitorICDGroup(icdGroupDialNumber, reqID);

            //將 Function 的執行過程寫入 log file
            CClientEngineLogFileController.APIRequestLog("StopMonitorICDGroup", reqID.ToString(), RetValue.ToString(), icdGroupDialNumber);

            //若 Function 呼叫成功 (回傳值為 0), 則不將 Function ID 作註銷, 反之註銷 Function
            if (RetValue == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // True means the stop-monitoring request was accepted. The request ID stays
                // registered.
                return true;
            }
            else
            {
                //註銷 Function ID
                CRequestIdController.RemoveFunctionID(reqID);
                // A rejected stop request releases its ID. No local monitoring state is changed
                // either way.
                return false;
            }
        }

        /// <summary>
        /// 此 Function 要求 CSTA 重設 ICD Group 的報表資訊
        /// </summary>
        /// <param name="icdGroupDialNumber">ICD Group Number</param>
        public bool ResetReportICDGroup(string icdGroupDialNumber)
        {
            //註冊 ResetReportICDGroup 的 Function 至 Request 暫存區
            int reqID = CRequestIdController.RegisterFunctionID(APIFunctonList.ResetReportICDGroup);

            //呼叫 API Function
            KXCstaAPI.ErrorCode RetValue = KXCstaAPI.KXCstaAPILibrary.ResetReportICDGroup(icdGroupDialNumber, reqID);

            //將 Function 的執行過程寫入 log file
            CClientEngineLogFileController.APIRequestLog("ResetReportICDGroup", reqID.ToString(), RetValue.ToString(), icdGroupDialNumber);

            //若 Function 呼叫成功 (回傳值為 0), 則不將 Function ID 作註銷, 反之註銷 Function
            if (RetValue == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // True means the reset request was accepted, not that the report data has been
                // cleared. The request ID stays registered.
                return true;
            }
            else
            {
                //註銷 Function ID
                CRequestIdController.RemoveFunctionID(reqID);
                // A rejected reset request releases its ID so it does not stay in the registry.
                return false;
            }
        }

        /// <summary>
        /// 此 Funcion 控制 agent 進入 WrapUp 狀態
        /// </summary>
        /// <param name="orgCallNumber">Agent Number</param>
        /// <param name="icdGroupDialNumber">ICD Group Number</param>
        /// <returns></returns>
        public bool SetWrapUp(string orgCallNumber, string icdGroupDialNumber)
        {
            //註冊 SetWrapUp 的 Function 至 Request 暫存區
            int reqID = CRequestIdController.RegisterFunctionID(APIFunctonList.SetWrapUp);

            //呼叫 API Function
            KXCstaAPI.ErrorCode RetValue = KXCstaAPI.KXCstaAPILibrary.SetWrapUp(orgCallNumber, icdGroupDialNumber, reqID);

            //將 Function 的執行過程寫入 log file
            CClientEngineLogFileController.APIRequestLog("SetWrapUp", reqID.ToString(), RetValue.ToString(), orgCallNumber, icdGroupDialNumber);

            //若 Function 呼叫成功 (回傳值為 0), 則不將 Function ID 作註銷, 反之註銷 Function
            if (RetValue == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // True means the wrap-up request was accepted. The request ID stays registered.
                return true;
            }
            else
            {
                //註銷 Function ID
                CRequestIdController.RemoveFunctionID(reqID);
                // A rejected wrap-up request releases its ID so it does not stay in the registry.
                return false;
            }
        }

        /// <summary>
        /// 此 Function 要求 CSTA 取消其 ACD agent 的 WrapUp 狀態
        /// </summary>
        /// <param name="orgCallNumber">Agent Number</param>
        /// <param name="icdGroupDialNumber">ICD Group Number</param>
        /// <returns></returns>
        public bool CancelWrapUp(string orgCallNumber, string icdGroupDialNumber)
        {
            //註冊 CancelWrapUp 的 Function 至 Request 暫存區
            int reqID = CRequestIdController.RegisterFunctionID(APIFunctonList.CancelWrapUp);

            //呼叫 API Function
            KXCstaAPI.ErrorCode RetValue = KXCstaAPI.KXCstaAPILibrary.CancelWrapUp(orgCallNumber, icdGroupDialNumber, reqID);

            //將 Function 的執行過程寫入 log file
            CClientEngineLogFileController.APIRequestLog("CancelWrapUp", reqID.ToString(), RetValue.ToString(), orgCallNumber, icdGroupDialNumber);

            //若 Function 呼叫成功 (回傳值為 0), 則不將 Function ID 作註銷, 反之註銷 Function
            if (RetValue == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // True means the cancel request was accepted. The request ID stays registered.
                return true;
            }
            else
            {
                //註銷 Function ID
                CRequestIdController.RemoveFunctionID(reqID);
                // A rejected cancel request releases its ID. Only the exact value ErrorCode.CSTA_OK
                // counts as success, and every other code takes this branch.
                return false;
            }
        }
    }
}
