/*
 * Converts the answers to ICD group requests into CDataStrucICDGroup records and hands each one to
 * the matching CClientEngineClientIF delegate. Every callback follows the same order. It builds a
 * fresh record and passes the method name, request id and outcome to
 * CCommonHelper.SetCommonReturn. It then copies any payload, releases the id in
 * CRequestIdController when the request is over, and only then raises the delegate. The
 * agent-status query is the only one that takes a CClsAbstractReply, which can arrive more than
 * once for one request. Every other callback takes one CClsAbstractResult per request.
 */
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using KXCstaAPI;
using LoggerIF;

namespace ClientEngine.APICallBack
{
    /// <summary>
    /// Turns the answers to the ICD group requests into CDataStrucICDGroup records and raises
    /// the client's delegates.
    /// </summary>
    class CCallBackICDGroup
    {
        /// <summary>
        /// Copies the ICD groups of an extension with its agent state in each. The id is
        /// released on the reply that ends the request or on a failure.
        /// </summary>
        public void GetAgentLoginStatus_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStrucICDGroup.GetAgentLoginStatus resultInfo = new CDataStrucICDGroup.GetAgentLoginStatus();
            // Replies carry no result object, so null goes to SetCommonReturn here; the payload is
            // read from clsAbsReply below instead.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetAgentLoginStatus_CallBack", reqID, reqResult, null);

            // A null reply still reaches the client, as a record to which no status entries were
            // added.
            if (clsAbsReply != null)
            {
                // The reply is cast without a type test, so this callback must only ever receive
                // GetAgentLoginStatusResult replies.
                foreach (AgentLoginStatus agentStatus in ((GetAgentLoginStatusResult)clsAbsReply).listAgentLoginStatus)
                {
                    CDataStrucICDGroup.AgentLoginStatusInfo tmpAgentStatus = new CDataStrucICDGroup.AgentLoginStatusInfo();
                    tmpAgentStatus.icdGroupDialNumber = agentStatus.icdGroupDialNumber;
                    // The status converts by its numeric value, so a number with no named member
                    // in CDataStrucMain.AgentLoginStatus passes through unchanged and the log
                    // shows the bare number.
                    tmpAgentStatus.status = (CDataStrucMain.AgentLoginStatus)agentStatus.status;
                    CEngineLog.writeInfo("[APIResponse][GetAgentLoginStatus_CallBack] icdGroupDialNumber: " + agentStatus.icdGroupDialNumber + " status: " + tmpAgentStatus.status.ToString());
                    resultInfo.listAgentLoginStatus.Add(tmpAgentStatus);
                }
            }

            // An intermediate reply keeps the id registered so later replies for the same request
            // can still be matched; the delegate below fires on every reply, not just the last.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetAgentLoginStatusReturn(resultInfo);
        }

        public void GetCAEnabledICDGroupList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucICDGroup.GetCAEnabledICDGroupList resultInfo = new CDataStrucICDGroup.GetCAEnabledICDGroupList();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetCAEnabledICDGroupList_CallBack", reqID, reqResult, absResult);

            // The type test keeps a failure or any other result object from being cast; in that
            // case no groups are added and the record is still sent.
            if (absResult is GetCAEnabledICDGroupListResult)
            {
                resultInfo.enableICDGroupList.AddRange(((GetCAEnabledICDGroupListResult)absResult).enableICDGroupList);
                // Logs the copied groups joined by commas, so groups 601 and 602 appear as
                // "601,602"; an empty list logs nothing after the label.
                CEngineLog.writeInfo("[APIResponse][GetCAEnabledICDGroupList_CallBack] enableICDGroupList: " + string.Join(",", resultInfo.enableICDGroupList.ToArray()));
            }

            // A single-result request ends with this answer whatever its outcome, so the id is
            // released unconditionally and before the client is told.
            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_GetCAEnabledICDGroupListReturn(resultInfo);
        }

        public void ICDGroupLogin_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucICDGroup.ICDGroupLogin resultInfo = new CDataStrucICDGroup.ICDGroupLogin();
            // Login carries no payload of its own; nothing is copied beyond the SetCommonReturn
            // call.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "ICDGroupLogin_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_ICDGroupLoginReturn(resultInfo);
        }

        public void ICDGroupLogout_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucICDGroup.ICDGroupLogout resultInfo = new CDataStrucICDGroup.ICDGroupLogout();
            // Logout follows the login pattern exactly: common fields, release, then the delegate.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "ICDGroupLogout_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_ICDGroupLogoutReturn(resultInfo);
        }

        public void StartMonitorICDGroup_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucICDGroup.StartMonitorICDGroup resultInfo = new CDataStrucICDGroup.StartMonitorICDGroup();
            // The start and stop monitor answers carry no payload either.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "StartMonitorICDGroup_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_StartMonitorICDGroupReturn(resultInfo);
        }

        public void StopMonitorICDGroup_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucICDGroup.StopMonitorICDGroup resultInfo = new CDataStrucICDGroup.StopMonitorICDGroup();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "StopMonitorICDGroup_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_StopMonitorICDGroupReturn(resultInfo);
        }

        public void ResetReportICDGroup_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucICDGroup.ResetReportICDGroup resultInfo = new CDataStrucICDGroup.ResetReportICDGroup();
            // The reset answer has no payload; only its outcome reaches the client.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "ResetReportICDGroup_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_ResetReportICDGroupReturn(resultInfo);
        }

        public void SetWrapUp_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucICDGroup.SetWrapUp resultInfo = new CDataStrucICDGroup.SetWrapUp();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "SetWrapUp_CallBack", reqID, reqResult, absResult);

            // The wrap-up set and cancel answers release the id before notifying, as all
            // single-result callbacks here do.
            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetWrapUpReturn(resultInfo);
        }

        public void CancelWrapUp_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucICDGroup.CancelWrapUp resultInfo = new CDataStrucICDGroup.CancelWrapUp();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "CancelWrapUp_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_CancelWrapUpReturn(resultInfo);
        }
    }
}
