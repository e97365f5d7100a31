/*
 * Receives the answers to call-control requests as KXCstaAPI result and reply objects and forwards
 * them to the client. Each handler builds a new record of its own type. It fills the shared fields
 * through CCommonHelper's SetCommonReturn, passing the handler's name, reqID, the result code and
 * the result object. It then copies any fields the result carries, releases reqID in
 * CRequestIdController, and invokes the matching m_...Return member of CClientEngineClientIF.
 * Anything read from CRequestIdController for a request, such as the saved request type or
 * extension number, is read before that release.
 */
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using KXCstaAPI;
using LoggerIF;

namespace ClientEngine.APICallBack
{
    /// <summary>
    /// Turns the answers to the call-control requests into CDataStructCallControl records and
    /// raises the client's delegates. These requests get one result each, so the request id is
    /// released once the result is copied; the call itself goes on in the call status events.
    /// </summary>
    class CCallBackCallControl
    {
        /// <summary>
        /// Copies the call list of a device. The id is released on the reply that ends the
        /// request or on a failure; a missing reply still raises the event, with an empty list.
        /// </summary>
        public void GetCallInfo_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            // A new record is made for each reply, so nothing carries over between replies. Each
            // call of this method raises its own event holding only the calls from that reply.
            CDataStructCallControl.GetCallInfo resultInfo = new CDataStructCallControl.GetCallInfo();
            // null is passed for the result object because this request answers with a reply
            // object (clsAbsReply), not a CClsAbstractResult.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "GetCallInfo_CallBack", reqID, reqResult, null);

            if (clsAbsReply != null)
            {
                // The cast assumes any non-null reply is a GetCallInfoResult. Any other reply type
                // throws InvalidCastException before the id is released and before the event is
                // raised.
                foreach (CallInfo callInfo in ((GetCallInfoResult)clsAbsReply).listCallInfo)
                {
                    CDataStructCallControl.CallInfo tmpCallInfo = new CDataStructCallControl.CallInfo();
                    tmpCallInfo.CallID = callInfo.CallID;
                    tmpCallInfo.deviceCallNo = callInfo.deviceCallNo;
                    // A numeric cast between two enums, so the value carries over by number and
                    // both enums must keep the same numbering. A number with no member here stays
                    // an unnamed value, and ToString then prints the number.
                    tmpCallInfo.localCallState = (CDataStrucMain.LocalConnectionState)callInfo.localCallState;
                    // Logged once per call, using the converted state so the log shows this
                    // engine's member names.
                    CEngineLog.writeInfo("[APIResponse][GetCallInfo_CallBack] CallID: " + callInfo.CallID + " deviceCallNo: " + callInfo.deviceCallNo + " localCallState: " + tmpCallInfo.localCallState.ToString());
                    resultInfo.listCallInfo.Add(tmpCallInfo);
                }
            }

            // Any other result code leaves reqID registered, so this method can run several times
            // for one request, once per reply, until one of these two codes arrives.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // When the id has been released, that already happened before the client's handler
            // runs, so an exception thrown by the handler cannot leave it registered.
            CClientEngineClientIF.m_GetCallInfoReturn(resultInfo);
        }

        public void MakeCall_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.MakeCall resultInfo = new CDataStructCallControl.MakeCall();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "MakeCall_CallBack", reqID, reqResult, absResult);
            // GetCallID can fall back to data stored under reqID. So it and GetSavedRequestType
            // both run while reqID is still registered, before RemoveFunctionID.
            resultInfo.CallID = GetCallID(reqID, absResult);
            // Copies the request type saved with reqID; MakeCall and SendDTMF are the only
            // handlers here that do this.
            resultInfo.requestType = CRequestIdController.GetSavedRequestType(reqID);

            // Released whatever the result code is, since a call-control request gets exactly one
            // answer, whether it fails or succeeds.
            CRequestIdController.RemoveFunctionID(reqID);

            // Invoked synchronously on the thread that delivered the result, after the release.
            CClientEngineClientIF.m_MakeCallReturn(resultInfo);
        }

        public void AnswerCall_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.AnswerCall resultInfo = new CDataStructCallControl.AnswerCall();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "AnswerCall_CallBack", reqID, reqResult, absResult);
            // When absResult is null or of another type, the call id comes from the extension
            // number saved for reqID.
            resultInfo.CallID = GetCallID(reqID, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_AnswerCallReturn(resultInfo);
        }

        public void ClearConnection_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.ClearConnection resultInfo = new CDataStructCallControl.ClearConnection();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "ClearConnection_CallBack", reqID, reqResult, absResult);
            resultInfo.CallID = GetCallID(reqID, absResult);
            // ClearConnection is the only record here that also carries reqID in a field of its
            // own.
            resultInfo.RequestID = reqID;

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_ClearConnectionReturn(resultInfo);
        }

        public void DialDigits_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.DialDigits resultInfo = new CDataStructCallControl.DialDigits();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "DialDigits_CallBack", reqID, reqResult, absResult);
            // Same order as the other handlers: the call id is read first, the id released second,
            // the client called last.
            resultInfo.CallID = GetCallID(reqID, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_DialDigitsReturn(resultInfo);
        }

        public void HoldCall_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.HoldCall resultInfo = new CDataStructCallControl.HoldCall();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "HoldCall_CallBack", reqID, reqResult, absResult);
            // Hold and Retrieve both fill CallID through the same fallback, so a result without a
            // call id still reports the number the request was registered with.
            resultInfo.CallID = GetCallID(reqID, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_HoldCallReturn(resultInfo);
        }

        public void RetrieveCall_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.RetrieveCall resultInfo = new CDataStructCallControl.RetrieveCall();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "RetrieveCall_CallBack", reqID, reqResult, absResult);
            resultInfo.CallID = GetCallID(reqID, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_RetrieveCallReturn(resultInfo);
        }

        public void PrepareTransfer_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.PrepareTransfer resultInfo = new CDataStructCallControl.PrepareTransfer();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "PrepareTransfer_CallBack", reqID, reqResult, absResult);
            // Only the call id is copied; the transfer target is not part of this record.
            resultInfo.CallID = GetCallID(reqID, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_PrepareTransferReturn(resultInfo);
        }

        public void TransferCall_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.TransferCall resultInfo = new CDataStructCallControl.TransferCall();
            // No CallID is set here, so the record keeps whatever its constructor gives it;
            // SplitCall below does the same.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "TransferCall_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_TransferCallReturn(resultInfo);
        }

        public void PrepareConference_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.PrepareConference resultInfo = new CDataStructCallControl.PrepareConference();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "PrepareConference_CallBack", reqID, reqResult, absResult);
            resultInfo.CallID = GetCallID(reqID, absResult);
            // deviceNumber is copied only from a CallIDResult. For any other result,
            // initiatedCallInfo keeps its default while CallID still falls back to the saved
            // extension number.
            if (absResult is CallIDResult)
                resultInfo.initiatedCallInfo = ((CallIDResult)absResult).deviceNumber;

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_PrepareConferenceReturn(resultInfo);
        }

        public void ConferenceCall_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.ConferenceCall resultInfo = new CDataStructCallControl.ConferenceCall();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "ConferenceCall_CallBack", reqID, reqResult, absResult);
            // Unlike the other handlers, there is no fallback here, so a result of another type
            // (or null) leaves both fields at their defaults.
            if (absResult is CallIDResult)
            {
                // The result's callID goes into conferenceCallID, not CallID, which stays unset.
                resultInfo.conferenceCallID = ((CallIDResult)absResult).callID;
                resultInfo.orgCallNumber = ((CallIDResult)absResult).deviceNumber;
            }

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_ConferenceCallReturn(resultInfo);
        }

        public void SplitCall_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.SplitCall resultInfo = new CDataStructCallControl.SplitCall();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "SplitCall_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SplitCallReturn(resultInfo);
        }

        public void TransferToVM_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.TransferToVM resultInfo = new CDataStructCallControl.TransferToVM();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "TransferToVM_CallBack", reqID, reqResult, absResult);
            // Fills CallID through the same fallback as MakeCall, so a failure still names the
            // call.
            resultInfo.CallID = GetCallID(reqID, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_TransferToVMReturn(resultInfo);
        }

        public void SendDTMF_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.SendDTMF resultInfo = new CDataStructCallControl.SendDTMF();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "SendDTMF_CallBack", reqID, reqResult, absResult);
            // requestType is read before the release, for the same reason as in MakeCall.
            resultInfo.requestType = CRequestIdController.GetSavedRequestType(reqID);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SendDTMFReturn(resultInfo);
        }

        public void SendFlash_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.SendFlash resultInfo = new CDataStructCallControl.SendFlash();
            // From SendFlash to ButtonPress, the handlers copy only the common fields: the result
            // object is handed to SetCommonReturn, and nothing else is read from it.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "SendFlash_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SendFlashReturn(resultInfo);
        }

        public void CallWaiting_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.CallWaiting resultInfo = new CDataStructCallControl.CallWaiting();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "CallWaiting_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_CallWaitingReturn(resultInfo);
        }

        public void DNDOverride_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.DNDOverride resultInfo = new CDataStructCallControl.DNDOverride();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "DNDOverride_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_DNDOverrideReturn(resultInfo);
        }

        public void CallBack_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.CallBack resultInfo = new CDataStructCallControl.CallBack();
            // The request id is released before the client is told, as in every handler of this
            // class.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "CallBack_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_CallBackReturn(resultInfo);
        }

        public void CallBackInvoke_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.CallBackInvoke resultInfo = new CDataStructCallControl.CallBackInvoke();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "CallBackInvoke_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_CallBackInvokeReturn(resultInfo);
        }

        public void LeaveMessageWaiting_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.LeaveMessageWaiting resultInfo = new CDataStructCallControl.LeaveMessageWaiting();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "LeaveMessageWaiting_CallBack", reqID, reqResult, absResult);
            // tergetCallNo receives targetCallNo only for a SetMessageWaitingResult; any other
            // type, or null, leaves it at its default.
            if (absResult is SetMessageWaitingResult)
                resultInfo.tergetCallNo = ((SetMessageWaitingResult)absResult).targetCallNo;

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_LeaveMessageWaitingReturn(resultInfo);
        }

        public void DeleteMessageWaiting_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.DeleteMessageWaiting resultInfo = new CDataStructCallControl.DeleteMessageWaiting();
            // Nothing result-specific is copied; the outcome reaches the client only through the
            // common fields.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "DeleteMessageWaiting_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_DeleteMessageWaitingReturn(resultInfo);
        }

        public void CallPickup_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.CallPickup resultInfo = new CDataStructCallControl.CallPickup();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "CallPickup_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_CallPickupReturn(resultInfo);
        }

        public void ParkCall_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.ParkCall resultInfo = new CDataStructCallControl.ParkCall();
            // Park and ParkRetrieve carry no call id; the client gets only the common fields.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "ParkCall_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_ParkCallReturn(resultInfo);
        }

        public void ParkRetrieve_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.ParkRetrieve resultInfo = new CDataStructCallControl.ParkRetrieve();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "ParkRetrieve_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_ParkRetrieveReturn(resultInfo);
        }

        public void DoorOpen_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.DoorOpen resultInfo = new CDataStructCallControl.DoorOpen();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "DoorOpen_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_DoorOpenReturn(resultInfo);
        }

        public void TollChange_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.TollChange resultInfo = new CDataStructCallControl.TollChange();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "TollChange_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_TollChangeReturn(resultInfo);
        }

        public void RedirectCall_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.RedirectCall resultInfo = new CDataStructCallControl.RedirectCall();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "RedirectCall_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_RedirectCallReturn(resultInfo);
        }

        public void ListenIn_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.ListenIn resultInfo = new CDataStructCallControl.ListenIn();
            // The record reports only whether the request succeeded; no call data is copied.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "ListenIn_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_ListenInReturn(resultInfo);
        }

        public void BusyOverride_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.BusyOverride resultInfo = new CDataStructCallControl.BusyOverride();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "BusyOverride_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_BusyOverrideReturn(resultInfo);
        }

        public void TakeOver_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.TakeOver resultInfo = new CDataStructCallControl.TakeOver();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "TakeOver_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_TakeOverReturn(resultInfo);
        }

        public void TwoWayRec_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.TwoWayRec resultInfo = new CDataStructCallControl.TwoWayRec();
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "TwoWayRec_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_TwoWayRecReturn(resultInfo);
        }

        public void ButtonPress_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult absResult)
        {
            CDataStructCallControl.ButtonPress resultInfo = new CDataStructCallControl.ButtonPress();
            // Last of the one-shot handlers, with the same fill, release and notify order.
            CCommonHelper.GetInstance.SetCommonReturn(resultInfo, "ButtonPress_CallBack", reqID, reqResult, absResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_ButtonPressReturn(resultInfo);
        }

        /// <summary>
        /// The call a result names; without one, the call id the request was registered with.
        /// </summary>
        private static string GetCallID(int reqID, CClsAbstractResult absResult)
        {
            // is is false for null, so a failed request with no result object also takes the
            // fallback. For example, a CallIDResult holding callID "X" returns "X", and anything
            // else returns the number saved for reqID.
            if (absResult is CallIDResult)
            {
                return ((CallIDResult)absResult).callID;
            }
            // Depends on reqID still being registered, which is why every caller reads it before
            // RemoveFunctionID.
            return CRequestIdController.GetExtensionNumber(reqID);
        }
    }
}
