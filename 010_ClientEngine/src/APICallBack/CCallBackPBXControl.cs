/*
 * Converts the answers to login, monitoring, PBX data queries, station settings and conference
 * group requests into client records and raises the matching CClientEngineClientIF delegate. Most
 * callbacks pass their outcome through CCommonHelper.SetCommonReturn, then copy the payload of the
 * expected reply or result type. Some callbacks echo data kept with the request id in
 * CRequestIdController, such as the originating function name, extension number, saved string,
 * request type or server type. They read it before RemoveFunctionID releases the id.
 * GenerateRLREEvent and CALogoutEvent_Event are not tied to a request id and never touch
 * CRequestIdController. The conference group callbacks build a PBXEventArgs by hand instead of a
 * typed record.
 */
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using KXCstaAPI;
using LoggerIF;

namespace ClientEngine.APICallBack
{
    /// <summary>
    /// Turns the answers to the login, monitor, PBX data, station-setting and conference group
    /// requests into CDataStrucPBXControl records and raises the client's delegates. A result
    /// ends its request; a linked reply ends it when it comes as LinkResult, and a failure ends
    /// it always.
    /// </summary>
    class CCallBackPBXControl
    {
        #region Login and monitor
        /// <summary>
        /// Answer to CALogin and CAServerLogin; a refused login carries no login result and is
        /// reported as ConnectionError.
        /// </summary>
        public void LogIn_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucPBXControl.CALogin resultInfo = new CDataStrucPBXControl.CALogin();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "LogIn_CallBack", reqID, reqResult, absResult);
            // Three cases. A LoginResult gives its code, converted by number into CALoginError. A
            // failure without one becomes ConnectionError. Any other outcome leaves
            // enumLoginResult at the new record's initial value.
            if (absResult is LoginResult)
                resultInfo.enumLoginResult = (CDataStrucMain.CALoginError)((LoginResult)absResult).loginResult;
            else if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
                resultInfo.enumLoginResult = CDataStrucMain.CALoginError.ConnectionError;
            // ascId is logged as it stands after SetCommonReturn; this callback sets nothing else
            // on it.
            CEngineLog.writeInfo("[APIResponse][LogIn_CallBack] enumLoginResult: " + resultInfo.enumLoginResult.ToString() + " ascId: " + resultInfo.ascId.ToString());

            // Released before the delegate runs, so by the time the client sees the login answer
            // the id is no longer registered.
            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_CALoginReturn(resultInfo);
        }

        public void CALogout_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucPBXControl.CALogout resultInfo = new CDataStrucPBXControl.CALogout();
            // A logout answer carries no payload; only the common fields reach the client.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "CALogout_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_CALogoutReturn(resultInfo);
        }

        /// <summary>
        /// An aborted link gets no release answer from the phone system, so the engine makes the
        /// logout answer itself, with the outcome of the abort.
        /// </summary>
        public void GenerateRLREEvent(int ascId, bool result)
        {
            // Built without SetCommonReturn: there is no request id, so only ascId and reqResult
            // are set and reqId keeps its initial value.
            CDataStrucPBXControl.CALogout resultInfo = new CDataStrucPBXControl.CALogout();
            resultInfo.ascId = ascId;
            // true maps to RequestComplete and false to RequestFail, so the client can handle this
            // like an ordinary logout answer.
            resultInfo.reqResult = result ? CDataStrucMain.RequestCommonResult.RequestComplete : CDataStrucMain.RequestCommonResult.RequestFail;
            CEngineLog.writeInfo("[APIResponse][GenerateRLREEvent] ascId: " + ascId.ToString() + " reqResult: " + resultInfo.reqResult.ToString());

            // There is no request id to release here, so CRequestIdController is not called.
            CClientEngineClientIF.m_CALogoutReturn(resultInfo);
        }

        public void CALogoutEvent_Event(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucPBXControl.CALogoutEvent resultInfo = new CDataStrucPBXControl.CALogoutEvent();
            // A null event still raises the delegate, with abortType and ascId left at the new
            // record's initial values.
            if (clsAbsEvent != null)
            {
                // Cast without a type test, so only a CALogoutEvent may be passed in.
                CALogoutEvent result = (CALogoutEvent)clsAbsEvent;
                resultInfo.abortType = result.abortType;
                resultInfo.ascId = result.asscID;
                CEngineLog.writeInfo("[APIResponse][CALogoutEvent_Event] abortType: " + result.abortType.ToString() + " ascId: " + result.asscID.ToString());
            }

            CClientEngineClientIF.m_CALogoutEvent(resultInfo);
        }

        /// <summary>
        /// A refused password change names its reason in the failure's operation error type.
        /// </summary>
        public void ChangeLoginPassword_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucPBXControl.ChangeLoginPassword resultInfo = new CDataStrucPBXControl.ChangeLoginPassword();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "ChangeLoginPassword_CallBack", reqID, reqResult, absResult);
            // The failure type is set only when the request failed with a UniversalFailure. It
            // converts by number, so an error code with no named member passes through unchanged.
            // On success it keeps its initial value.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail && absResult is UniversalFailure)
                resultInfo.loginFailureType = (CDataStrucPBXControl.ChangeLoginPasswordFailureType)((UniversalFailure)absResult).OperationErrorType;

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_ChangeLoginPasswordReturn(resultInfo);
        }

        /// <summary>
        /// Login state of extensions. oriAPICall tells which request asked (the general query or
        /// the check before a chat); the reply's state fills both the kme and solbetor fields.
        /// </summary>
        public void GetCALoginState_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStrucPBXControl.GetCALoginState resultInfo = new CDataStrucPBXControl.GetCALoginState();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetCALoginState_CallBack", reqID, reqResult, null);
            // Read before any release below, while the id is still registered, so every reply, the
            // last included, can report which request asked.
            resultInfo.oriAPICall = CRequestIdController.GetFunctionName(reqID);

            if (clsAbsReply != null)
            {
                GetCALoginStateResult reply = (GetCALoginStateResult)clsAbsReply;
                // Each call builds a new record, so a request answered in several replies reaches
                // the client as separate batches, not as one accumulated list.
                foreach (CALoginState loginState in reply.listCALoginState)
                {
                    CDataStrucPBXControl.CALoginState tmpLoginState = new CDataStrucPBXControl.CALoginState();
                    tmpLoginState.kmeExtNumber = loginState.extNumber;
                    tmpLoginState.kmeCaType = (CDataStrucMain.ExtensionStatus)loginState.caType;
                    // The solbetor fields repeat the kme values exactly; both pairs always hold
                    // the same extension number and state.
                    tmpLoginState.solbetorExtNumber = loginState.extNumber;
                    tmpLoginState.solbetorCaType = (CDataStrucMain.ExtensionStatus)loginState.caType;
                    CEngineLog.writeInfo("[APIResponse][GetCALoginState_CallBack] extNumber: " + loginState.extNumber + " caType: " + tmpLoginState.kmeCaType.ToString());
                    resultInfo.listCALoginState.Add(tmpLoginState);
                }
            }

            // Intermediate replies keep the id registered for the replies still to come; only
            // LinkResult or a failure releases it.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetCALoginStateReturn(resultInfo);
        }

        public void StartCAMonitor_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucPBXControl.StartCAMonitor resultInfo = new CDataStrucPBXControl.StartCAMonitor();
            // Monitor starts and stops carry no payload; the client gets only the common fields.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "StartCAMonitor_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_StartCAMonitorReturn(resultInfo);
        }

        public void StartMonitor_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucPBXControl.StartMonitor resultInfo = new CDataStrucPBXControl.StartMonitor();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "StartMonitor_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_StartMonitorReturn(resultInfo);
        }

        public void StopMonitor_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucPBXControl.StopMonitor resultInfo = new CDataStrucPBXControl.StopMonitor();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "StopMonitor_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_StopMonitorReturn(resultInfo);
        }

        public void SetCAIPAddress_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucPBXControl.SetCAIPAddress resultInfo = new CDataStrucPBXControl.SetCAIPAddress();
            // Setting the IP address returns nothing but the outcome.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "SetCAIPAddress_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetCAIPAddressReturn(resultInfo);
        }

        public void GetCAIPAddress_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucPBXControl.GetCAIPAddress resultInfo = new CDataStrucPBXControl.GetCAIPAddress();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetCAIPAddress_CallBack", reqID, reqResult, absResult);
            // Only a GetCAIPAddressResult carries the address; for any other object targetCallNo,
            // ipAddress and port keep their initial values.
            if (absResult is GetCAIPAddressResult)
            {
                GetCAIPAddressResult result = (GetCAIPAddressResult)absResult;
                resultInfo.targetCallNo = result.targetCallNo;
                resultInfo.ipAddress = result.ipAddress;
                resultInfo.port = result.port;
                CEngineLog.writeInfo("[APIResponse][GetCAIPAddress_CallBack] targetCallNo: " + result.targetCallNo + " ipAddress: " + result.ipAddress + " port: " + result.port.ToString());
            }

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_GetCAIPAddressReturn(resultInfo);
        }

        public void SendChatDataReq_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucPBXControl.SendChatDataReqResult resultInfo = new CDataStrucPBXControl.SendChatDataReqResult();
            // The chat send answer has no payload; the delegate here is named ...Result rather
            // than ...Return like the others.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "SendChatDataReq_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SendChatDataReqResult(resultInfo);
        }
        #endregion

        #region PBX data
        public void GetSystemID_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStrucPBXControl.GetSystemID resultInfo = new CDataStrucPBXControl.GetSystemID();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetSystemID_CallBack", reqID, reqResult, null);

            if (clsAbsReply != null)
            {
                // The reply is cast without a type test, so this callback must only receive
                // GetSystemIDResult replies; a null reply leaves systemID unset.
                GetSystemIDResult reply = (GetSystemIDResult)clsAbsReply;
                resultInfo.systemID = reply.systemID;
                CEngineLog.writeInfo("[APIResponse][GetSystemID_CallBack] systemID: " + reply.systemID);
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetSystemIDReturn(resultInfo);
        }

        public void GetSystemInformation_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStrucPBXControl.GetSystemInformation resultInfo = new CDataStrucPBXControl.GetSystemInformation();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetSystemInformation_CallBack", reqID, reqResult, null);

            if (clsAbsReply != null)
            {
                GetSystemInformationResult reply = (GetSystemInformationResult)clsAbsReply;
                // pbxType converts by number into CDataStrucMain.PBXType, so an unknown value
                // passes through as its bare number.
                resultInfo.pbxType = (CDataStrucMain.PBXType)reply.pbxType;
                // AddRange appends to the new record's list, so revisions from earlier replies of
                // the same request are never carried over.
                resultInfo.revision.AddRange(reply.revision);
                resultInfo.softwareVersion = reply.softwareVersion;
                resultInfo.ctiVersion = reply.ctiVersion;
                resultInfo.regionCode = reply.regionCode;
                // The time is copied field by field from timeInfo into timeInfor, millisec,
                // mindiff and utc included, with no conversion or check, so the client gets the
                // values exactly as the reply held them.
                resultInfo.timeInfor.year = reply.timeInfo.year;
                resultInfo.timeInfor.month = reply.timeInfo.month;
                resultInfo.timeInfor.day = reply.timeInfo.day;
                resultInfo.timeInfor.hour = reply.timeInfo.hour;
                resultInfo.timeInfor.minute = reply.timeInfo.minute;
                resultInfo.timeInfor.second = reply.timeInfo.second;
                resultInfo.timeInfor.millisec = reply.timeInfo.millisec;
                resultInfo.timeInfor.mindiff = reply.timeInfo.mindiff;
                resultInfo.timeInfor.utc = reply.timeInfo.utc;
                CEngineLog.writeInfo("[APIResponse][GetSystemInformation_CallBack] pbxType: " + resultInfo.pbxType.ToString() + " softwareVersion: " + reply.softwareVersion + " ctiVersion: " + reply.ctiVersion);
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetSystemInformationReturn(resultInfo);
        }

        public void GetTimeService_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStrucPBXControl.GetTimeService resultInfo = new CDataStrucPBXControl.GetTimeService();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetTimeService_CallBack", reqID, reqResult, null);

            if (clsAbsReply != null)
            {
                GetTimeServiceResult reply = (GetTimeServiceResult)clsAbsReply;
                resultInfo.tenantNo = reply.tenantNo;
                // mode converts by number into CDataStrucMain.TimeServiceMode; tenantNo is copied
                // as is.
                resultInfo.mode = (CDataStrucMain.TimeServiceMode)reply.mode;
                CEngineLog.writeInfo("[APIResponse][GetTimeService_CallBack] tenantNo: " + reply.tenantNo.ToString() + " mode: " + resultInfo.mode.ToString());
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetTimeServiceReturn(resultInfo);
        }

        public void SetTimeService_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucPBXControl.SetTimeService resultInfo = new CDataStrucPBXControl.SetTimeService();
            // Setting the time service returns only its outcome.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "SetTimeService_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetTimeServiceReturn(resultInfo);
        }

        public void GetSupervisorReport_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucPBXControl.GetSupervisorReport resultInfo = new CDataStrucPBXControl.GetSupervisorReport();
            // No report content is copied here; the client gets only the common fields of the
            // answer.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetSupervisorReport_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_GetSupervisorReportReturn(resultInfo);
        }

        public void GetAllTenantSpeedDialRevision_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucPBXControl.GetAllTenantSpeedDialRevisionResult resultInfo = new CDataStrucPBXControl.GetAllTenantSpeedDialRevisionResult();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetAllTenantSpeedDialRevision_CallBack", reqID, reqResult, absResult);
            // Revisions are added only when absResult is a GetAllTSDMultiResult; a failure or any
            // other object leaves the list as created.
            if (absResult is GetAllTSDMultiResult)
                resultInfo.revision.AddRange(((GetAllTSDMultiResult)absResult).revision);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_GetAllTenantSystemSpeedDialRevisionReturn(resultInfo);
        }

        public void GetSystemDataInfoCOS_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStrucPBXControl.GetSystemDataInfoCOSResult resultInfo = new CDataStrucPBXControl.GetSystemDataInfoCOSResult();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetSystemDataInfoCOS_CallBack", reqID, reqResult, null);

            if (clsAbsReply != null)
            {
                GetSystemDataInfoCOSResult reply = (GetSystemDataInfoCOSResult)clsAbsReply;
                resultInfo.iCOSLevel = reply.iCOSLevel;
                CEngineLog.writeInfo("[APIResponse][GetSystemDataInfoCOS_CallBack] iCOSLevel: " + reply.iCOSLevel.ToString());
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetSystemDataInfoCOSReturn(resultInfo);
        }

        public void GetAllSxdpMaster_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            // This record comes from CDataStructGetListMember rather than CDataStrucPBXControl.
            // Each master entry becomes one GetSxdpMaster with an extension and its master
            // extension.
            CDataStructGetListMember.GetAllSxdpMaster resultInfo = new CDataStructGetListMember.GetAllSxdpMaster();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetAllSxdpMaster_CallBack", reqID, reqResult, null);

            if (clsAbsReply != null)
            {
                GetAllSxdpMasterResult reply = (GetAllSxdpMasterResult)clsAbsReply;
                foreach (GetSystemDataSxdpMasterResult master in reply.listSxdpMaster)
                {
                    CDataStructGetListMember.GetSxdpMaster tmpMaster = new CDataStructGetListMember.GetSxdpMaster();
                    // Field names change on the way: extNumber becomes extensionNumber and
                    // sxdpMasterExtNumber becomes sxdpMasterExtension.
                    tmpMaster.extensionNumber = master.extNumber;
                    tmpMaster.sxdpMasterExtension = master.sxdpMasterExtNumber;
                    CEngineLog.writeInfo("[APIResponse][GetAllSxdpMaster_CallBack] extensionNumber: " + master.extNumber + " sxdpMasterExtension: " + master.sxdpMasterExtNumber);
                    resultInfo.listSxdpMaster.Add(tmpMaster);
                }
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetAllSxdpMasterReturn(resultInfo);
        }

        public void GetSystemDataSxdpMaster_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStrucPBXControl.GetSystemDataInfoSxdpMaster resultInfo = new CDataStrucPBXControl.GetSystemDataInfoSxdpMaster();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetSystemDataSxdpMaster_CallBack", reqID, reqResult, null);

            if (clsAbsReply != null)
            {
                GetSystemDataSxdpMasterResult reply = (GetSystemDataSxdpMasterResult)clsAbsReply;
                // One pair per reply here, unlike GetAllSxdpMaster_CallBack, which fills a list
                // from entries of this same result type.
                resultInfo.ExtNumber = reply.extNumber;
                resultInfo.SxdpMasterExtNumber = reply.sxdpMasterExtNumber;
                CEngineLog.writeInfo("[APIResponse][GetSystemDataSxdpMaster_CallBack] ExtNumber: " + reply.extNumber + " SxdpMasterExtNumber: " + reply.sxdpMasterExtNumber);
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetSystemDataInfoSxdpMaster_Result(resultInfo);
        }

        public void GetDeviceLocation_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStrucPBXControl.GetDeviceLocation resultInfo = new CDataStrucPBXControl.GetDeviceLocation();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetDeviceLocation_CallBack", reqID, reqResult, null);

            if (clsAbsReply != null)
            {
                GetDeviceLocationResult reply = (GetDeviceLocationResult)clsAbsReply;
                // A null reply leaves extensionNo and locationID at their initial values while the
                // outcome is still reported.
                resultInfo.extensionNo = reply.extensionNo;
                resultInfo.locationID = reply.locationID;
                CEngineLog.writeInfo("[APIResponse][GetDeviceLocation_CallBack] extensionNo: " + reply.extensionNo + " locationID: " + reply.locationID.ToString());
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetDeviceLocation(resultInfo);
        }
        #endregion

        #region Station settings
        public void SetAbsentMessage_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucPBXControl.SetAbsentMessage resultInfo = new CDataStrucPBXControl.SetAbsentMessage();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "SetAbsentMessage_CallBack", reqID, reqResult, absResult);
            // These values are kept with the id in CRequestIdController and echoed back so the
            // client can match the answer to its extension and message. They must be read before
            // RemoveFunctionID below.
            resultInfo.ExtensionNumber = CRequestIdController.GetExtensionNumber(reqID);
            resultInfo.AbsentMessage = CRequestIdController.GetSavedString(reqID);
            resultInfo.requestType = CRequestIdController.GetSavedRequestType(reqID);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetAbsentMessageReturn(resultInfo);
        }

        public void SetFwdDnd_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucPBXControl.SetFwdDnd resultInfo = new CDataStrucPBXControl.SetFwdDnd();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "SetFwdDnd_CallBack", reqID, reqResult, absResult);
            // Only the saved request type is echoed; the settings themselves are not returned.
            resultInfo.requestType = CRequestIdController.GetSavedRequestType(reqID);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetFwdDndReturn(resultInfo);
        }

        public void SetSystemSpeedDial_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucPBXControl.SetSystemSpeedDial resultInfo = new CDataStrucPBXControl.SetSystemSpeedDial();
            // Setting a system speed dial entry returns only its outcome.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "SetSystemSpeedDial_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetSystemSpeedDialReturn(resultInfo);
        }
        #endregion

        #region Conference groups
        public void GetConfGroupCallMode_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStrucPBXControl.GetConfGroupCallModeResult resultInfo = new CDataStrucPBXControl.GetConfGroupCallModeResult();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetConfGroupCallMode_CallBack", reqID, reqResult, absResult);
            // The mode converts by number into CDataStrucMain.GroupCallMode; on a failure or
            // another result type GroupMode keeps its initial value.
            if (absResult is GetConfGroupCallModeResult)
                resultInfo.GroupMode = (CDataStrucMain.GroupCallMode)((GetConfGroupCallModeResult)absResult).groupCallMode;

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_GetConfGroupCallModeReturn(resultInfo);
        }

        public void StartConfGroupMonitor_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            // No SetCommonReturn here: only reqResult, reqId and ascId are set, and the callback
            // writes its own log line.
            PBXEventArgs resultInfo = new PBXEventArgs();
            resultInfo.reqResult = reqResult;
            resultInfo.reqId = reqID;
            // ascId is filled from what CRequestIdController.GetServerType returns for this id, so
            // it has to be read before the id is released.
            resultInfo.ascId = CRequestIdController.GetServerType(reqID);
            CEngineLog.writeInfo("[APIResponse][StartConfGroupMonitor_CallBack] reqID: " + reqID.ToString() + " reqResult: " + reqResult.ToString());

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_StartConfGroupMonitorReturn(resultInfo);
        }

        public void StopConfGroupMonitor_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            PBXEventArgs resultInfo = new PBXEventArgs();
            resultInfo.reqResult = reqResult;
            resultInfo.reqId = reqID;
            // Same layout as the start callback; the server type is again read before the release
            // below.
            resultInfo.ascId = CRequestIdController.GetServerType(reqID);
            CEngineLog.writeInfo("[APIResponse][StopConfGroupMonitor_CallBack] reqID: " + reqID.ToString() + " reqResult: " + reqResult.ToString());

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_StopConfGroupMonitorReturn(resultInfo);
        }

        public void SetConfGroupFunctionList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            PBXEventArgs resultInfo = new PBXEventArgs();
            resultInfo.reqResult = reqResult;
            resultInfo.reqId = reqID;
            // Same layout as the monitor callbacks; absResult is not read, so only the outcome and
            // ids reach the client.
            resultInfo.ascId = CRequestIdController.GetServerType(reqID);
            CEngineLog.writeInfo("[APIResponse][SetConfGroupFunctionList_CallBack] reqID: " + reqID.ToString() + " reqResult: " + reqResult.ToString());

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetConfGroupFunctionListReturn(resultInfo);
        }

        public void SetConfGroupFlowStatus_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            PBXEventArgs resultInfo = new PBXEventArgs();
            resultInfo.reqResult = reqResult;
            resultInfo.reqId = reqID;
            // Same layout again: outcome, request id and server type, read before the id is
            // released.
            resultInfo.ascId = CRequestIdController.GetServerType(reqID);
            CEngineLog.writeInfo("[APIResponse][SetConfGroupFlowStatus_CallBack] reqID: " + reqID.ToString() + " reqResult: " + reqResult.ToString());

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetConfGroupFlowStatusReturn(resultInfo);
        }
        #endregion
    }
}
