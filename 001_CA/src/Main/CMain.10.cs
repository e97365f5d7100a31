/*
 * Handles the results that come back for call control, PBX control, ICD group and server data
 * requests, one public Response_ method per request type. Each handler branches on
 * result.reqResult, where LinkResult carries returned data, RequestComplete means success and
 * RequestFail means failure, and then changes shared static state in CDataBuffer, refreshes the
 * main window through myCA, or shows the common "operation failed" message box. Several handlers
 * depend on flags that other code sets before the request is sent, such as the pending pickup
 * flag, the first-state flag after a basic PBX login, the transfer-ongoing flag and the
 * acquisition flag boAcquisitionPBXInfo. The function list handlers keep copies of the edited
 * tables as rollback points, so a failed save can restore the last accepted version.
 */
using CA.Functionlist;
using CA.Function_Key;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Components.CDialog;
using CA.Common;
using CA.Main;
using CA.Login;
using CA.CallControl;
using CA.ICDGroup;
using CA.DataAccess;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using CAOIServiceHost.CAOIFacade;


namespace CA.Main
{
    public partial class CMain
    {
        // Response Call Back Function
        public void Response_OnGetCallInfo(CDataStructCallControl.GetCallInfo result)
        {
            #region RequestCommonResult.LinkResult
            // Only LinkResult (call list returned) and RequestFail are acted on; any other result
            // value passes both branches and changes nothing.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                // A pickup is pending, so use the first call ringing at the contact (Receive) as
                // the pickup target. Other calls are ignored.
                if (CDataBuffer.bIsPickUpCall)
                {
                    // If no listed call is in the Receive state, the loop ends without returning
                    // and the pending pickup flag is cleared further down, so the pickup is
                    // dropped without a message.
                    for (int i = 0; i < result.listCallInfo.Count; i++)
                    {
                        if (result.listCallInfo[i].localCallState == CDataStrucMain.LocalConnectionState.Receive)
                        {
                            // The feature number is looked up for the ascId of the ringing call's
                            // server. An empty result on its own is enough to send the pickup down
                            // the plain CallPickup path below.
                            string featureNum = clsContactListOperation.m_singleton.GetNetworkFeatureNumber(result.ascId, 15);

                            // The pickup is made by dialling a composed number only when every
                            // condition holds: the call's ascId is greater than this client's own
                            // server ascId, the two capability flags are set, a feature number
                            // exists and the network reports the enhanced feature for that ascId.
                            // If any one fails, the engine's CallPickup request is used instead.
                            if (result.ascId > CDataBuffer.OwnServerAscId 
                                && CDataBuffer.IsNewMPR4_1
                                && CDataBuffer.IsEnhancedFeatureAvailable == true 
                                && !string.IsNullOrEmpty(featureNum) 
                                && clsNetworkOperationData.m_singleton.GetNetworkEnhancedFeature(result.ascId))
                            {
                                // The composed number is built around the ringing device's number,
                                // which is appended unchanged at the end in both branches below.
                                string targetNo = result.listCallInfo[i].deviceCallNo; 

                                string genPickupSn = CDialModifier.GetInstance().GetFeatureNum(4);

                                string pbxAccessCode = CDialModifier.GetInstance().GetPBXAccessCode(result.ascId);

                                if (string.IsNullOrEmpty(CDataBuffer.PbxNumber))
                                {
                                    // Without a PBX number, the last digit is dropped from the
                                    // front part. For example, target "2001" and feature "55" give
                                    // "200" + "*" + "55" + "2001" = "200*552001". targetNo must
                                    // not be empty here, since Substring(0, -1) throws.
                                    targetNo = targetNo.Substring(0, (targetNo.Length - 1)) + "*" + featureNum + targetNo;
                                }
                                else
                                {
                                    // With a PBX number, the parts are simply joined. For example,
                                    // the hypothetical values "7", "9", "55" and "2001" give
                                    // "79552001".
                                    targetNo = genPickupSn + pbxAccessCode + featureNum + targetNo; //genPickupSn + pbxAccessCode + featureNum + targetNo
                                }

                                // The conference check is run on the composed number before the
                                // call is placed, and the call is then dialled as an ordinary
                                // MakeCall from the own extension.
                                CDataBuffer.m_ConferenceData.CheckInitiatorMakeConfCall(targetNo);
                                CDataBuffer.MakeCall(CDataStrucMain.RequestType.MakeCall, CDataBuffer.strExt, targetNo);
                            }
                            else
                            {
                                // The plain pickup names the ringing device's number and call id,
                                // with the own extension as the picking party.
                                CClientEngineClientIF.CallPickup(result.listCallInfo[i].deviceCallNo, result.listCallInfo[i].CallID, CDataBuffer.strExt);
                            }
                            // Clearing the flag and returning here means only the first ringing
                            // call is ever picked up, even when several are in Receive.
                            CDataBuffer.bIsPickUpCall = false;
                            return;
                        }
                    }
                }
                else
                {
                    // The first call list received after a basic PBX login in stand-alone client
                    // mode sets the login call state. Because the flag is cleared below whatever
                    // the list contains, this branch runs once, and later lists take the else
                    // branch.
                    if (CDataBuffer.boBasicPBXModeFirstState 
                        && (CDataBuffer.CurrentCAMode == CEnum.CAMode.stand_alone) 
                        && !CDataBuffer.boIsServerMode)
                    {
                        if (result.listCallInfo.Count > 0)
                        {
                            // The busy call ids are collected once before the loop and handed to
                            // every close check, so each check compares against the same list.
                            List<string> busyCallIDs = GetBusyCallIDs();

                            foreach (CDataStructCallControl.CallInfo data in result.listCallInfo)
                            {
                                // Only calls on the own extension count. When several match, the
                                // last one in the list decides strLoginCallState. When none match,
                                // the previous value is kept.
                                if (data.deviceCallNo == CDataBuffer.strExt)
                                {
                                    CloseTalkingCallControlWindow(data.CallID, data.localCallState, busyCallIDs);

                                    if (data.localCallState != CDataStrucMain.LocalConnectionState.Idle)
                                    {
                                        CDataBuffer.strLoginCallState = "Busy"; //Loaded Call from Server. Will change to busy(CAPhone 6.0.0.25 bugfix 00019199)
                                    }
                                    else
                                    {
                                        CDataBuffer.strLoginCallState = "Idle"; //Loaded Call from Server. Will change to Idle(CAPhone 6.0.0.25 bugfix 00019199)
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An empty list means no call exists, so leftover talking windows are
                            // closed and the login state becomes Idle.
                            CloseClearedTalkingCallControlWindow();
                            CDataBuffer.strLoginCallState = "Idle";//Loaded Call from Server. Will change to Idle(CAPhone 6.0.0.25 bugfix 00019199)
                        }
                        // Cleared even when the list was empty, so the first-state handling never
                        // repeats.
                        CDataBuffer.boBasicPBXModeFirstState = false;
                    }
                    else //when the user logged IN/OUT CA, will update the postion(Docking) of Talking Window same as other device in same device in same extension.
                    {
                        if (result.listCallInfo.Count > 0)
                        {
                            List<String> busyCallIDs = GetBusyCallIDs();
                            // The first call's state seeds the summary. For example, states
                            // [Receive, Receive] give Receive, while [Receive, Idle] give
                            // MultipleState.
                            CDataStrucMain.LocalConnectionState SinglePhoneStatus = result.listCallInfo[0].localCallState;
                            foreach (CDataStructCallControl.CallInfo data in result.listCallInfo)
                            {
                                if (data.deviceCallNo == CDataBuffer.strExt)
                                {
                                    CloseTalkingCallControlWindow(data.CallID, data.localCallState, busyCallIDs);
                                }

                                // Once two states differ, the summary becomes MultipleState and
                                // cannot change back. The scan continues so later calls are still
                                // checked for window closing.
                                if (SinglePhoneStatus != data.localCallState)
                                {
                                    SinglePhoneStatus = CDataStrucMain.LocalConnectionState.MultipleState;
                                }
                            }
                            // The summary covers every call in the list, not only calls on the own
                            // extension, while window closing above is limited to the own
                            // extension.
                            myCA.singlePhoneStatus(SinglePhoneStatus);
                        }
                        else
                        {
                            // No calls at all are reported as Idle before the cleared windows are
                            // closed.
                            myCA.singlePhoneStatus(CDataStrucMain.LocalConnectionState.Idle);
                            CloseClearedTalkingCallControlWindow();
                        }
                    }
                }
                // Reached when no pickup was pending, or when a pending pickup found no ringing
                // call. In both cases the pickup request ends here.
                CDataBuffer.bIsPickUpCall = false;               
            }                       
            #endregion
            #region RequestCommonResult.RequestFail
            else if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
            {
                // A failure while a pickup is pending changes nothing, and bIsPickUpCall stays set
                // because this branch never clears it.
                if (!CDataBuffer.bIsPickUpCall)
                {
                    if (CDataBuffer.boBasicPBXModeFirstState 
                        && (CDataBuffer.CurrentCAMode == CEnum.CAMode.stand_alone) 
                        && !CDataBuffer.boIsServerMode)
                    {                     
                        // On a failed first load only the first-state flag is cleared.
                        // strLoginCallState keeps whatever value it had.
                        CDataBuffer.boBasicPBXModeFirstState = false;
                    }
                    else
                    {
                        // Any later failure is shown as an idle phone.
                        myCA.singlePhoneStatus(CDataStrucMain.LocalConnectionState.Idle);
                    }  
                }
                
            }           
            #endregion
        }

        //PrepareTransferCall API
        public void Response_PrepareTransfer(CDataStructCallControl.PrepareTransfer result)
        {
            // Results other than RequestComplete and RequestFail are ignored.
            switch (result.reqResult)
            {
                case CDataStrucMain.RequestCommonResult.RequestComplete:
                    {
                        // Marks the call as held by the client for a transfer, so later hold
                        // handling can tell it apart from a normal or conference hold.
                        SetUTHoldType(result.CallID, CEnum.UTHoldType.TransferHoldByCA);
                        break;
                    }

                case CDataStrucMain.RequestCommonResult.RequestFail:
                    {
                        // Failure resets the call mode, the transfer-ongoing flag and the
                        // unscreened call id together, so the next transfer starts from a clean
                        // state before the error is shown.
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                        CDataBuffer.bTrasferOnGoing = false;
                        CDataBuffer.strUnscreenedCallID = string.Empty;
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                        break;
                    }
            }
        }


        //Transfer API
        public void Response_TransferCall(CDataStructCallControl.TransferCall result)
        {
            // The ongoing flag is cleared for every result, success or not, before the failure
            // check.
            CDataBuffer.bTrasferOnGoing = false;
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
            { 
                // On failure, the transfer call is hung up through the call control instance. No
                // message is shown.
                CClsCallControl.GetCallControlInstance().HangUpTransferCall();               
            }            
        }

        //Hold api
        public void Response_HoldCall(CDataStructCallControl.HoldCall result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                // On success, the hold flag, the hold type for this call id and the hold timer are
                // set together.
                CDataBuffer.bIsHold = true;
                SetUTHoldType(result.CallID, CEnum.UTHoldType.NormalHoldByCA);
                TimerHold_Start();
            }
            else if (result.reqId == CCallControl.iGenericReqID)// hold failed. To solve generic issue when holding 
            {
                // A failed hold shows a message only for the generic request id. Other failed hold
                // requests end silently.
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
        }

        //Conference API
        public void Response_PrepareConference(CDataStructCallControl.PrepareConference result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                // Success enters the initial-conference mode and marks the call as held by the
                // client for the conference.
                CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_INTIALCONFERENCE;
                SetUTHoldType(result.CallID, CEnum.UTHoldType.ConferenceHoldByCA);
            }
            else if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
            {
                // On failure, the held rows are searched for a consultation hold whose previous
                // state was Conferenced, which means a conference already existed, and the mode
                // goes back to CALLMODE_CONFERENCE. A null result sets CALLMODE_NONE. Rows with no
                // such match leave iCallMode unchanged.
                DataRow[] rows = CClsCallControl.SearchForRow(CEnum.DataTableType.ActiveCallData, "dcCallState", "Hold");
                if (rows != null)
                {
                    foreach (DataRow row in rows)
                    {
                        if ((row["dcExtraInfo"].ToString().Equals(CEnum.HoldType.Consultation.ToString())) && (row["dcPrevCallState"].ToString().Equals("Conferenced")))
                        {
                            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_CONFERENCE;
                            break;
                        }
                    }
                }
                else
                {
                    CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                }
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }

        }

        public void Response_ConferenceCall(CDataStructCallControl.ConferenceCall result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                // Successful results are handed to the call control instance in full.
                CClsCallControl.GetCallControlInstance().ConferenceCallResult(result);
            }
            else if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
            {
                // On failure, the conference data of every held row is cleared by its "id" column,
                // with a log line for each row that succeeded.
                DataRow[] rows = CClsCallControl.SearchForRow(CEnum.DataTableType.ActiveCallData, "dcCallState", "Hold");
                if (rows != null)
                {
                    foreach (DataRow row in rows)
                    {
                        if (CClsCallControl.ClearConferenceData(row["id"].ToString()))
                        {
                            LoggerIF.CDebugLog.writeInfo("[CMain - Response_ConferenceCall] Success clear conference data");
                        }
                    }
                }
                // The error is shown whether or not any held rows were found.
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
        }

        //ParkCall API
        public void Response_ParkCall(CDataStructCallControl.ParkCall result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                // Only RequestComplete closes the manual park window. Every other result,
                // including LinkResult, shows the error.
                CClsCallControl.GetCallControlInstance().CloseManualParkWin();
            }
            else
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
        }

        //Transfer to voice mail API
        public void Response_TransferToVM(CDataStructCallControl.TransferToVM result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                // The call id is stored in strVMTransfer only after the voice mail transfer window
                // has been closed, and only on success.
                CClsCallControl.GetCallControlInstance().CloseVMTransferWin();               
                 CDataBuffer.strVMTransfer = result.CallID;
            }
            else
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
        }

        //Two Way Rec
        public void Response_TwoWayRec(CDataStructCallControl.TwoWayRec result)
        {
            if (result.reqResult != CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
        }

        //Sent Dtmf
        public void Response_SendDTMF(CDataStructCallControl.SendDTMF result)
        {
            // Both conditions must hold. A failed result that comes through this callback with
            // another request type shows nothing.
            if ((result.reqResult != CDataStrucMain.RequestCommonResult.RequestComplete) && (result.requestType == CDataStrucMain.RequestType.SendDTMF))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
        }

        //Send Flash
        public void Response_SendFlash(CDataStructCallControl.SendFlash result)
        {
            if (result.reqResult != CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
        }

        //Split Call
        public void Response_SplitCall(CDataStructCallControl.SplitCall result)
        {
            if (result.reqResult != CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);               
            }
        }

        //RetrieveCall
        public void Response_RetrieveCall(CDataStructCallControl.RetrieveCall result)
        {

        }

        //Park/Retrieve
        public void Response_ParkRetrieve(CDataStructCallControl.ParkRetrieve result)
        {
            // The flag is set only after the validation call returns, and stays false for every
            // non-complete result.
            bool isParkSuccess = false;
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                Park_Retrieve.ParkRetrieve_Validation();
                isParkSuccess = true;
            }
            else
            {
                isParkSuccess = false;
            }
            // myCA is checked here, but the result goes to the static function key handler, which
            // receives success or failure either way.
            if (myCA != null)
            { 
                CFunctionKeyActions.ParkRetrieveResult(isParkSuccess);
            }
        }
        //Door Open API
        public void Response_DoorOpen(CDataStructCallControl.DoorOpen result)
        {
            // A failed door open request takes no action.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
            {
            }
        }

        public void Response_TollChange(CDataStructCallControl.TollChange result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
            {
                // Toll change failures use their own TRS change message instead of the generic
                // one.
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_TRSChange, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
        }

        //Set Time Service API
        public void Response_SetTimeService(CDataStrucPBXControl.SetTimeService result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
            {
                // Failure shows the illegal-request message. Any other result, including
                // LinkResult, re-reads the time service from the PBX so the shown setting matches
                // the PBX.
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SD_ILLEGALREQ, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
            else
            {
                CAcqInfoFrmPBX.callGetTimeService();
            }
        }

        //Get previous IP Address in WCF Chat Backup file
        public void Response_GetCAIPAddress(CDataStrucPBXControl.GetCAIPAddress result)
        {
            // The same response serves two callers, and m_IsRequestCAIPAddressFromConf picks the
            // route: chat when false, joining a conference room when true.
            if(m_IsRequestCAIPAddressFromConf == false)
            {                                  
                if (myCA != null)
                {
                    myCA.Chat_GetIPAddressReturn(result);
                }
            }
            else
            {
                JoinConferenceRoom_GetCAIPAddressResult(result);
            }            
        }

        public void Response_DeleteMessageWaiting(CDataStructCallControl.DeleteMessageWaiting result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                // A completed message-waiting delete clears both the callback flag and the stored
                // callback number.
                CDataBuffer.bIsCallBack = false;
                CDataBuffer.strCallBackNumber = "";
            }
        }

        //for supervisor
        public void Response_RedirectCall(CDataStructCallControl.RedirectCall result)
        {
            // Equals on the enum value gives the same test as the != used by the other handlers.
            if (!result.reqResult.Equals(CDataStrucMain.RequestCommonResult.RequestComplete))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
        }

        //for supervisor
        public void Response_ListenIn(CDataStructCallControl.ListenIn result)
        {
            if (result.reqResult != CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                // The main window is focused before the error box is shown.
                this.Focus();
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }

        }

        //for supervisor
        public void Response_BusyOverride(CDataStructCallControl.BusyOverride result)
        {
            if (result.reqResult != CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                this.Focus();
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }

        }

        //for supervisor
        public void Response_TakeOver(CDataStructCallControl.TakeOver result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                // Success records the takeover in IsTakeOver. Failure leaves it unchanged.
                CDataBuffer.IsTakeOver = CEnum.CallMode.CALLMODE_TAKEOVER;
            }
            else
            {
                this.Focus();
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }

        }

        //for ICDGroup  add response of ICDGroupLogin start here  
        public void Response_ICDGroupLogin(CDataStrucICDGroup.ICDGroupLogin result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                LoggerIF.CDebugLog.writeInfo("ICDGroupLogin API called.");

                // Success passes true to the shared login/logout check, and a failed login takes
                // no action.
                myCA.ICDGroupLoginLogoutValidation(true);
            }
            else
            {
                ;//do nothing 
            }
        }

        //for ICDGroup
        public void Response_ICDGroupLogout(CDataStrucICDGroup.ICDGroupLogout result)
        {
            // Success passes false to the shared login/logout check, the same method the login
            // handler uses.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                LoggerIF.CDebugLog.writeInfo("ICDGroupLogout API called.");
                myCA.ICDGroupLoginLogoutValidation(false);
            }
            else
                if (CA.ICDGroup.ICD_Group.boAllLogoutIsTriggered)
                {
                    // The list of groups left unchanged is created on first use, so it may be null
                    // until the first failure during an all-logout.
                    if (CA.ICDGroup.ICD_Group.listNonChangeIndexSeq == null)
                    {
                        CA.ICDGroup.ICD_Group.listNonChangeIndexSeq = new List<int>();
                    }

                    // The current sequence number marks which group's logout failed. For example,
                    // if IndexSeqNo is 1 when this failure arrives, 1 is added and the counter
                    // then becomes 2.
                    CA.ICDGroup.ICD_Group.listNonChangeIndexSeq.Add(CA.ICDGroup.ICD_Group.IndexSeqNo);

                    myCA.ICDGroupLoginLogoutNonChange(true);
                }
            // Incremented for every response, success or failure, so each response is matched to
            // the next sequence slot in the order the results arrive.
            CA.ICDGroup.ICD_Group.IndexSeqNo++;

        }

        public void Response_StartMonitorICDGroup(CDataStrucICDGroup.StartMonitorICDGroup result)
        {
            // Failing to start group monitoring shows the supervisor-disabled message, then logs
            // out and closes the client.
            if (result.reqResult != CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SUPERVISORDISABLE, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.MBX_HEADER, CMessageBox.iconType.Error);
                //close
                CA.Logout.CLogout.CALogout();
                CAClose(true);
            }

        }
        public void Response_StopMonitorICDGroup(CDataStrucICDGroup.StopMonitorICDGroup result)
        {
            // The supervisor window, when present, is given every result before this method reacts
            // to it.
            if (mySupervisor != null)
            {
                mySupervisor.ResponseStortMonitor(result);
            }
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
            {
                // In supervisor mode bIsload is cleared first, and the login screen is then shown
                // for a forced logout. In any other mode only the login screen is shown.
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                {
                    bIsload = false;
                }
                CALogin.DisplayLoginAfterForceLogout();
            }


            // Logs the result and the window size limits for each stop-monitor response.
            LoggerIF.CDebugLog.writeInfo("[Response_StopMonitorICDGroup] Result = " + result.reqResult.ToString());
            LoggerIF.CDebugLog.writeInfo("[Response_StopMonitorICDGroup] Maximum Size: " + this.MaximumSize + " Minimum Size: " +  this.MinimumSize + " Window Size: " + this.Size);
        }

        public void Response_ResetReportICDGroup(CDataStrucICDGroup.ResetReportICDGroup result)
        {
            // The reset report result is only forwarded to the supervisor window, and nothing
            // happens when that window is null.
            if (mySupervisor != null)
            {
                mySupervisor.ResponseResetReport(result);
            }
        }

        public void Response_SetWrapUp(CDataStrucICDGroup.SetWrapUp result)
        {
            // Neither outcome of setting wrap-up takes any action.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
            }
            else
            {
            }
        }


        public void Response_CancelWrapUp(CDataStrucICDGroup.CancelWrapUp result)
        {
            // Neither outcome of cancelling wrap-up takes any action.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
            }
            else
            {
            }
        }

       

        public void Response_SetCAServerComContactList(CDataStrucServerInfor.SetCAServerComContactList result)
        {

        }

        public void Response_SetCAServerFunctionList(CDataStrucServerInfor.SetCAServerFunctionList result)
        {
            // On success, the edited tables become the new accepted state, and the current* copies
            // taken here are the rollback points that the failure branch restores.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                //if CA sucessfully set MacExchange mapping. will save to db
                if (MsExchangeKeywordFunctionList.bSaveExchangeToServer)
                {
                    // The flag is cleared before saving, so the Exchange mapping is written at
                    // most once for each successful server save.
                    MsExchangeKeywordFunctionList.bSaveExchangeToServer = false;
                    MsExchangeKeywordFunctionList.GetInstance().SaveMsExchangeKeyMapping();
                }

                // Take a fresh snapshot from the edited table, then save the icon sequence from
                // that snapshot.
                CDataBuffer.currentAMLinkList = CDataBuffer.dtblAbsentMsgIconLink.Copy();
                AbsentMessageIcon.GetInstance.UpdateAbsentMessageIconSeqIntoDb(CDataBuffer.currentAMLinkList);
                // boUpdateAbMsgIcon is true only while the function list, the presets and the
                // absent message icons are refreshed, and is reset right after.
                CDataBuffer.boUpdateAbMsgIcon = true;

                myCA.updateFunctionList();
                myCA.UpdateFunctionPresetManager();
                myCA.UpdateActiveAbsentMsgIcon(null);
                CDataBuffer.boUpdateAbMsgIcon = false;

                // The function list snapshot is taken last, after the refresh calls.
                CDataBuffer.currentFunctList = CDataBuffer.dtblFunctionList.Copy();
            }
            else if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
            {
                // On failure, both edited tables are restored from the last accepted copies and
                // the view is refreshed from them. The Exchange mapping is then rolled back with
                // its save flag cleared.
                CDataBuffer.dtblAbsentMsgIconLink = CDataBuffer.currentAMLinkList.Copy();
                CDataBuffer.dtblFunctionList = CDataBuffer.currentFunctList.Copy();
                myCA.updateFunctionList();
                myCA.UpdateFunctionPresetManager();

                MsExchangeKeywordFunctionList.bSaveExchangeToServer = false;
                MsExchangeKeywordFunctionList.GetInstance().rollBackDataTable();
            }
        }

        //GetCAServerDataRevision API
        public void Response_GetCAServerDataRevision(CDataStrucServerInfor.GetCAServerDataRevision result)
        {

        }

        public void Response_GetCAServerSystemAlarm(CDataStrucServerInfor.GetCAServerSystemAlarm result)
        {

        }

        public void Response_SetCAServerWebLogonSecurity(CDataStrucServerInfor.SetCAServerWebLogonSecurity result)
        {

        }

        public void Response_CAServerVerifyLogin(CDataStrucServerInfor.CAServerVerifyLogin result)
        {

        }
        public void Response_SetCAServerUserProfile(CDataStrucServerInfor.SetCAServerUserProfile result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                // A pending contact is applied to the contact info and the user profile, then
                // cleared, so it is applied only once. With no pending contact, nothing happens.
                if (CDataBuffer.SetCommonContact != null)
                {
                    myCA.UpdateCommonContactInfo(CDataBuffer.SetCommonContact.phoneOffice, CDataBuffer.SetCommonContact);
                    myCA.UpdateUserprofileInfo(CDataBuffer.SetCommonContact);
                    CDataBuffer.SetCommonContact = null;
                }
            }
            else
            {
            }
        }

        //Setting CAServerFunctionName from PBX 
        public void Response_SetCAServerFunctionName(CDataStrucServerInfor.SetCAServerFunctionName result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                // After the names are set, they are requested again for the own extension so the
                // client shows what the server holds.
                CClientEngineClientIF.GetCAServerFunctionName(CDataBuffer.strExt);
            }
        }

        //SetCAServerScheduleList API
        public void Response_SetCAServerScheduleList(CDataStrucServerInfor.SetCAServerScheduleList result)
        {

        }

        //GetCAServerUserProfile API
        public void Response_GetCAServerUserProfile(CDataStrucServerInfor.GetCAServerUserProfile result)
        {
            // The own profile asked for at login settles the licence mode of that login.
            if (CALogin != null && CALogin.LoginProfileResult(result))
            {
                return;
            }
            // During acquisition the result goes to the acquisition processor, whose return value
            // tells whether the step failed. Outside acquisition it is treated as a common contact
            // profile.
            if (boAcquisitionPBXInfo)
            {
                bool valid = false;
                valid = CA.Login.CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CA.Login.CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerUserProfile, result.reqResult, result);
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    // Speed dial restrictions are updated only from the own extension's profile,
                    // not from other returned profiles.
                    if (result.phoneOffice == CDataBuffer.strExt)
                    {
                        UpdateSpeedDialRestriction(result);
                    }
                }

                if (!valid)
                {
                    // An invalid step marks the acquisition as failed through the progress bar
                    // handler.
                    CAProgressingBar_acquiredFail();
                }
            }
            else
            {
                Response_GetCommonContactProfile(result);
            }
        }
        

        //GetCAServerFunctionList API
        public void Response_GetCAServerFunctionList(CDataStrucServerInfor.GetCAServerFunctionList result)
        {
            if (boAcquisitionPBXInfo)
            {

                bool valid = false;
                valid = CA.Login.CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CA.Login.CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerFunctionList, result.reqResult, result);
                // The acquisition check runs first, and the LinkResult handling below runs whether
                // or not acquisition is in progress.
                if (!valid)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
            if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                // A returned list is applied, the views are refreshed, and the snapshot is taken
                // as the new rollback point for later function list saves.
                SetCAServerFunctionList(result.serverFunctionList);
                myCA.updateFunctionList();
                myCA.UpdateFunctionPresetManager();
                CDataBuffer.currentFunctList = CDataBuffer.dtblFunctionList.Copy();
            }
        }

        //GetCAServerScheduleList API
        public void Response_GetCAServerScheduleList(CDataStrucServerInfor.GetCAServerScheduleList result)
        {
            // Schedule list results matter only during acquisition and are ignored otherwise.
            if (boAcquisitionPBXInfo)
            {
                bool valid = false;
                valid = CA.Login.CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CA.Login.CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerScheduleList, result.reqResult, result);
                if (!valid)
                {
                    CAProgressingBar_acquiredFail();
                }
            }             
        }

        public void Response_GetCAServerMissedCall(CDataStrucServerInfor.GetCAServerMissedCall result)
        {
            // Missed call results matter only during acquisition, where an invalid step marks the
            // acquisition as failed.
            if (boAcquisitionPBXInfo)
            {
                bool valid = false;
                valid = CA.Login.CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CA.Login.CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerMissedCall, result.reqResult, result);
                if (!valid)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }
    }
}
