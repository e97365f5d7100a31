/*
 * Handles PBX and server responses and events for the main form. Acquisition responses store their
 * values in CDataBuffer or form fields only on a LinkResult, then report the step to the progress
 * bar or to the server or network acquisition objects while boAcquisitionPBXInfo is set.
 * Call-status, conference-group flow and connection-cleared events are pushed onto
 * m_CallEventQueue by one method. A separate On... method applies each event to the incoming and
 * active call tables, the call windows held in htActiveCalls and the console. The network
 * interface device list and the device location response fill outsideLineLocationDic and
 * ownExtLocationID, which location login events later read.
 */
using System;
using System.Data;
using System.Web;
using System.Collections;
using System.Windows.Forms;
using System.Data.Common;
using System.Collections.Generic;
using CA.Login;
using CA.DataAccess;
using CA.CallControl;
using CA.DataBase;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using Components.CForm;
using LdapCommunicationsHelper;
using LoggerIF;
using GlobalData;

namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        /// <summary>
        /// The outcome is reduced to a single success flag for the conference management window.
        /// </summary>
        public void Response_SetConfGroupFunctionList(PBXEventArgs result)
        {
            // The window's callback takes a success flag (ConferenceManagement dials the room on
            // true), so a completed request passes true and every other result passes false.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                OnConfManagementWindowGroupFunctionListResult(true);
            }
            else
            {
                OnConfManagementWindowGroupFunctionListResult(false);
            }
        }

        /// <summary>
        /// Stores the COS setting list and copies four feature flags from the entry whose cosNo
        /// equals the own extension's COS number. If no entry matches, those flags keep whatever
        /// values they already had, but the whole list is still stored.
        /// </summary>
        public void Response_GetSystemDataInfoCOSSetting(CDataStructGetListMember.GetCOSSettingListResult result)
        {
            try
            {
                // Only a LinkResult carries data; any other result skips storage but is still
                // reported to the progress bar below.
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    foreach (CDataStructGetListMember.COSSettingList oCosInfo in result.cosSettingList)
                    {
                        // The first matching entry wins, because the loop breaks on it.
                        if (oCosInfo.cosNo == CDataBuffer.OwnExtCOSNo)
                        {
                            CDataBuffer.IsExtSettingFeatureExist = oCosInfo.managerEnabled;
                            CDataBuffer.IsICDGroupFeatureExist = oCosInfo.CAICDGroupLogOutEnabled;
                            CDataBuffer.IsConfGroupCOSSettingEnabled = oCosInfo.broadCastingOperationEnabled;
                            // The buffer holds the inverse of the COS flag: chatEnabled true gives
                            // IsChatDisable false.
                            CDataBuffer.IsChatDisable = oCosInfo.chatEnabled ? false : true; //TASK#15653_Chat cos setting:
                            break;
                        }
                    }
                    CDataBuffer.lstGetCOSSettingList = result.cosSettingList;
                }
                // While acquisition runs, AcquisitionResultHandle judges this step's result; a
                // false return aborts acquisition through CAProgressingBar_acquiredFail.
                if (boAcquisitionPBXInfo)
                {
                    bool boResult = false;
                    boResult = CAProgressingBar.AcquisitionResultHandle(Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetCOSSettingList, result.reqResult);
                    if (!boResult)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception reports acquisition failure whether or not an acquisition is
                // running.
                CErrorLog.writeError("[CMain-Response_GetSystemDataInfoCOSSetting]" + ex.Message);
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// Stores the centralized VM list on a LinkResult and reports the step to the progress bar
        /// like the other acquisition responses.
        /// </summary>
        public void Response_GetSystemDataInfoCentralizedVM(CDataStructGetListMember.GetCentralizedVMListResult result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    CDataBuffer.lstGetCentralizedVMList = result.centralizedVMList;
                }
                if (boAcquisitionPBXInfo)
                {
                    bool boResult = false;
                    boResult = CAProgressingBar.AcquisitionResultHandle(Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetCentralizedVMList, result.reqResult);
                    if (!boResult)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain-Response_GetSystemDataInfoCentralizedVM]" + ex.Message);
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// Stores the PBX number on a LinkResult and reports the GetPbxNumber step to the progress
        /// bar during acquisition.
        /// </summary>
        public void Response_GetSystemDataInfoPbxNumber(CDataStructGetListMember.GetPbxNumberResult result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    CDataBuffer.PbxNumber = result.pbxNumber;
                }
                if (boAcquisitionPBXInfo)
                {
                    bool boResult = false;
                    boResult = CAProgressingBar.AcquisitionResultHandle(Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetPbxNumber, result.reqResult);
                    if (!boResult)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain-Response_GetSystemDataInfoPbxNumber]" + ex.Message);
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// The network acquisition gets the result first; when it returns true, the response
        /// belonged to a network server's acquisition and nothing else here runs. Otherwise the
        /// license flag is stored and the step goes to the CA server acquisition rather than to the
        /// progress bar.
        /// </summary>
        public void Response_GetCAServerLicenseInfo(CDataStrucServerInfor.GetCAServerLicenseInfo result)
        {
            if (CA.Login.CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CA.Login.CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetCAServerLicenseInfo, result.reqResult, result)) return; // a network server's step
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    // Task #16271 - OI service issue
                    CDataBuffer.IsEnhancedFeatureAvailable = result.enhancedFeatureAvailable;
                }
                if (boAcquisitionPBXInfo)
                {
                    bool boResult = false;
                    // Unlike the PBX steps, this step is reported to CAcqInfoFrmServer, which
                    // receives the whole result and not only its status.
                    boResult = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerLicenseInfo, result.reqResult, result);
                    if (!boResult)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain-Response_GetCAServerLicenseInfo]" + ex.Message);
                CAProgressingBar_acquiredFail();
            }
        }

        public void Response_SetConfGroupFlowStatus(PBXEventArgs result)
        {
        }

        /// <summary>
        /// Task #26653 
        /// Update to Queue
        /// </summary>
        public void ConfGroupFlowStatusEvent_Event(CDataStrucPBXEvent.ConfGroupFlowStatusEvent result)
        {

            // The event is only queued here; the queue entry carries no call-status value, and
            // OnConfGroupFlowStatusEvent_Event holds the handling logic.
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.ConfGroupFlowEvent, null, result));

        }

        /// <summary>
        /// Finds the call matching the event's group number and call id, first among incoming calls
        /// and then among active calls, and updates the console and, for active calls, the call
        /// window. The conference room and conference management views are updated whether or not
        /// any row matched.
        /// </summary>
        public void OnConfGroupFlowStatusEvent_Event(CDataStrucPBXEvent.ConfGroupFlowStatusEvent result)
        {
            try
            {
                if (CClsCallControl.dtblIncomingCall != null)
                {
                    foreach (DataRow data in CClsCallControl.dtblIncomingCall.Rows)
                    {
                        // The row's group number is trimmed and compared as text with
                        // groupNo.ToString(), so a row value " 3" matches group 3. The row id is
                        // compared untrimmed against the trimmed event call id.
                        if (data["dcConfGroupNo"].ToString().Trim().Equals(result.groupNo.ToString()) &&
                            data["id"].ToString().Equals(result.callID.Trim()))
                        {
                            if (myConsole != null)
                            {
                                myConsole.UpdateConfGroupFlowStatus(result.callID, result.flowStatus);
                            }
                            // Only the first matching row per table is updated. A call present in
                            // both tables updates the console twice.
                            break;
                        }
                    }
                }

                if (CClsCallControl.dtblActiveCall != null)
                {
                    foreach (DataRow data in CClsCallControl.dtblActiveCall.Rows)
                    {
                        if (data["dcConfGroupNo"].ToString().Trim().Equals(result.groupNo.ToString()) &&
                            data["id"].ToString().Equals(result.callID.Trim()))
                        {
                            // Task #26653
                            if (htActiveCalls.ContainsKey(result.callID))
                            {
                                (htActiveCalls[result.callID] as CCallControl).UpdateConfGroupFlowStatus(result.flowStatus);
                            }
                            if (myConsole != null)
                            {
                                myConsole.UpdateConfGroupFlowStatus(result.callID, result.flowStatus);
                            }
                            break;
                        }
                    }
                }

                // These two run even when neither table exists or no row matched.
                UpdateConferenceRoomConfGroupFlowStatus(result);
                UpdateConfManagementConfGroupFlowStatus(result);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain][ConfGroupFlowStatusEvent_Event] - " + ex.Message);
            }
        }

        /// <summary>
        /// Applies each attendee's conference flow status to the matching active call's window and
        /// console, then to the conference room and management views.
        /// </summary>
        public void Response_GetConfGroupAttendeeList(CDataStructGetListMember.GetConfGroupAttendeeListResult result)
        {
            // Every result except RequestComplete drops the current attendee request and starts
            // the next queued one, so a LinkResult also advances the request queue.
            if (result.reqResult != CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                CDataBuffer.m_RequestManagerData.RemoveConfGroupAttendeeRequest();
                CDataBuffer.m_RequestManagerData.ProcessNextConfGroupAttendeeRequest();
            }

            // Only a LinkResult with a non-empty list is applied; a null or empty list changes
            // nothing.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult && result.ConfGroupAttendeeList != null)
            {
                if (result.ConfGroupAttendeeList.Count != 0)
                {
                    if (CClsCallControl.dtblActiveCall != null)
                    {
                        foreach (CDataStructGetListMember.ConfGroupAttendee attendee in result.ConfGroupAttendeeList)
                        {
                            // Attendees whose trimmed call id is "0000" are not matched against
                            // calls, but they stay in the result passed to the room and management
                            // updates below.
                            if (attendee.CallID.Trim().Equals("0000"))
                            {
                                continue;
                            }
                            foreach (DataRow data in CClsCallControl.dtblActiveCall.Rows)
                            {
                                // Matching uses the same rules as
                                // OnConfGroupFlowStatusEvent_Event: trimmed group number as text,
                                // untrimmed row id against the trimmed attendee call id.
                                if (data["dcConfGroupNo"].ToString().Trim().Equals(attendee.GroupNo.ToString()) &&
                                    data["id"].ToString().Equals(attendee.CallID.Trim()))
                                {
                                    if (htActiveCalls.ContainsKey(attendee.CallID))
                                    {
                                        (htActiveCalls[attendee.CallID] as CCallControl).UpdateConfGroupFlowStatus(attendee.confFlowStatus);
                                    }
                                    if (myConsole != null)
                                    {
                                        myConsole.UpdateConfGroupFlowStatus(attendee.CallID, attendee.confFlowStatus);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // Reached even when dtblActiveCall is null, as long as the list is non-empty.
                    UpdateConferenceRoomConfGroupFlowStatus(result);
                    UpdateConfManagementConfGroupFlowStatus(result);
                }
            }
        }

        /// <summary>
        /// Follows the same network-first hand-off as Response_GetCAServerLicenseInfo; the server
        /// ID is not stored here but passed to the server acquisition along with the result.
        /// </summary>
        public void Response_GetGenericNetworkServerID(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerIDResult result)
        {
            if (CA.Login.CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CA.Login.CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetCAServerID, result.reqResult, result)) return; // a network server's step
            if (boAcquisitionPBXInfo)
            {
                bool boResult = false;
                boResult = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerID, result.reqResult, result);
                if (!boResult)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        /// <summary>
        /// Records the own extension's location id, which Event_LocationStatusEvent compares
        /// against login events. A null result is ignored entirely, so no acquisition step is
        /// reported for it.
        /// </summary>
        public void Response_GetDeviceLocation(ClientEngine.DataStructure.CDataStrucPBXControl.GetDeviceLocation result)
        {
            if (result != null)
            {
                try
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        ownExtLocationID = result.locationID;

                    }
                    if (boAcquisitionPBXInfo)
                    {
                        bool boResult = false;
                        boResult = CAProgressingBar.AcquisitionResultHandle(Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetDeviceLocation, result.reqResult);
                        if (!boResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }

                }
                catch (Exception ex)
                {
                    CErrorLog.writeError(string.Format("[CMain:Response_GetDeviceLocation - ] {0}", ex.Message));
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        /// <summary>
        /// Rebuilds the map from location id to outside line device numbers and sends every
        /// device's service state to the CA console. On a LinkResult with a null list, the old map
        /// is kept.
        /// </summary>
        public void Response_GetNetworkInterfaceDeviceList(ClientEngine.DataStructure.CDataStructGetListMember.GetNetworkInterfaceDeviceList result)
        {

            if (result != null)
            {
                try
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        if (result.listNetworkInterfaceDevice != null)
                        {
                            // The map is replaced, not merged, so locations missing from the new
                            // list lose their entries. For example, devices (location 1, 101),
                            // (location 1, 102) and (location 2, 201) give {1: [101, 102], 2:
                            // [201]}.
                            outsideLineLocationDic = new Dictionary<int, List<int>>();
                            List<CDataStrucPBXEvent.LineStatusEventMember> arrNwIF = new List<CDataStrucPBXEvent.LineStatusEventMember>();
                            foreach (CDataStructGetListMember.NetworkInterfaceDevice nwDevice in result.listNetworkInterfaceDevice)
                            {
                                int loc = nwDevice.locationID;
                                if (!outsideLineLocationDic.ContainsKey(loc))
                                {
                                    outsideLineLocationDic.Add(loc, new List<int>());
                                }
                                outsideLineLocationDic[loc].Add(nwDevice.deviceNumber);

                                //for CA console AcqInfo
                                CDataStrucPBXEvent.LineStatusEventMember newLine = new CDataStrucPBXEvent.LineStatusEventMember();
                                newLine.deviceID = nwDevice.deviceNumber;
                                newLine.extNumber = nwDevice.coNo;
                                // Any nonzero device status counts as in service; zero counts as
                                // out of service.
                                newLine.lineStatusInfo = nwDevice.status != 0 ? CDataStrucMain.LineStatus.LINESTATUS_INSERVICE : CDataStrucMain.LineStatus.LINESTATUS_OUTOFSERVICE;
                                arrNwIF.Add(newLine);
                            }
                            // The whole list goes to the console in one call after the loop, with
                            // the second argument true.
                            myCA.OutsideLineStatus(arrNwIF, true);
                        }
                    }

                    if (boAcquisitionPBXInfo)
                    {
                        bool boResult = false;
                        boResult = CAProgressingBar.AcquisitionResultHandle(Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetNetworkInterfaceDeviceList, result.reqResult);
                        if (!boResult)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError(string.Format("[CMain : Response_GetNetworkInterfaceDeviceList - ] {0}", ex.Message));
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        /// <summary>
        /// Only login status events are handled: the outside lines at that location are refreshed,
        /// and the own extension's device data is reloaded if the location is its own.
        /// </summary>
        public void Event_LocationStatusEvent(CDataStrucPBXEvent.LocationStatusEvent result)
        {
            //32521
            if (result != null)
            {
                if (result.status == (int)CDataStrucMain.LocationStatus.LOCATIONSTATUS_LOGIN)
                {
                    UpdateOutsideLineStatus(result);  //32521
                    // During acquisition the reload is deferred by setting bUpdateDevInfo;
                    // otherwise the extension's device data is requested at once.
                    if (ownExtLocationID == result.locationID)
                    {
                        if (boAcquisitionPBXInfo)
                        {
                            CDataBuffer.bUpdateDevInfo = true;
                        }
                        else
                        {
                            CClientEngineClientIF.GetExtDevData(CDataBuffer.strExt);
                        }
                    }
                    else if (ownExtLocationID == -1)
                    {
                        if (checkLocationID == null)
                        {
                            checkLocationID = new List<int>();
                        }
                        if (!checkLocationID.Contains(result.locationID))
                        {
                            checkLocationID.Add(result.locationID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 32521
        /// </summary> 
        /// <param name="result"></param>
        private void UpdateOutsideLineStatus(CDataStrucPBXEvent.LocationStatusEvent result)
        {
            // Acts only in console mode. For a login at a known location, it calls
            // OutsideLineOutServiceStatus for every device number recorded there by
            // Response_GetNetworkInterfaceDeviceList, whatever status that device had when listed.
            if (CLogin.CAUserMode == CEnum.CAMode.console)
            {
                if (result.status == (int)CDataStrucMain.LocationStatus.LOCATIONSTATUS_LOGIN)
                {
                    if ((outsideLineLocationDic != null) && outsideLineLocationDic.ContainsKey(result.locationID))
                    {
                        List<int> lsLineOutOfService = outsideLineLocationDic[result.locationID];
                        if ((lsLineOutOfService != null) && (lsLineOutOfService.Count > 0))
                        {
                            foreach (int outsideNumber in lsLineOutOfService)
                            {
                                myCA.OutsideLineOutServiceStatus(outsideNumber);
                            }
                        }
                    }
                }
            }
        }

        //Task #25535
        //Task#25559
        public void SendChatDataReq_Result(CDataStrucPBXControl.SendChatDataReqResult result)
        {
        }

        public void SendChatDataReq_Event(CDataStrucPBXEvent.SendChatDataReq result)
        {
            // Chat data reaches the console's socket callback only while bIsTLSConnect is set;
            // otherwise the event is dropped.
            if (CDataBuffer.bIsTLSConnect)
            {
                myCA.ServerSocketCallback(result.srcExtNumber, result.dstExtNumber, result.kind, result.data, result.len);
            }
        }

        #region CallStatusConferenced_Event
        public void CallStatusConferenced_Event(CDataStrucCallStatusEvent.ConferencedEvent result)
        {
            // Only queued here; OnCallStatusConferenced_Event holds the handling logic.
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.Conferenced, result));
        }

        /// <summary>
        /// Applies a conferenced event. Diverted events for unknown calls and listen-in conferences
        /// from VM stop early. A VM joining the own extension's non-VM call stops two-way
        /// recording, then processing continues. Everything else updates the call tables, windows
        /// and console unless two-way recording is active.
        /// </summary>
        public void OnCallStatusConferenced_Event(CDataStrucCallStatusEvent.ConferencedEvent result)
        {
            bool bActiveCallAdded = false;
            bool bRefreshPair = false;

            // Rows.Find looks up the active call table by its primary key, here a call id. A
            // diverted event whose primary old call is not active only records the conference id
            // in ignoreListenInID.
            if ((result.eventCause == CDataStrucCallStatusEvent.EventCause.EC_DIVERTED) && (CClsCallControl.dtblActiveCall.Rows.Find(result.primaryOldCallID) == null))
            {
                ignoreListenInID = result.ConferenceCallID;
                return;
            }

            // The own extension conferenced, the first new connection is the own extension, and
            // the third comes from VM.
            if ((result.conferencingDevice == CDataBuffer.strExt) && (result.conferenceConnections.newConnectionDiallingNo1 == CDataBuffer.strExt) &&
                CClsCallControl.GetCallControlInstance().IsFromVM(result.conferenceConnections.newConnectionDiallingNo3))
            {
                DataRow dr_CurrentCall = null;

                dr_CurrentCall = CClsCallControl.dtblActiveCall.Rows.Find(result.ConferenceCallID);
                if (dr_CurrentCall != null)
                {
                    // Recording is stopped only when the existing call is not itself a VM call.
                    // There is no return, so the general handling below still runs.
                    if (!CClsCallControl.GetCallControlInstance().IsFromVM(dr_CurrentCall["dcCallExtension"].ToString()))  //Task #26653 
                    {
                        if (htActiveCalls.Contains(result.ConferenceCallID))
                        {
                            (htActiveCalls[result.ConferenceCallID] as CCallControl).StartOrStopVMRecording(false);
                        }
                        if (myConsole != null)
                        {
                            myConsole.UpdateTwoWayRecord(result.ConferenceCallID, false);
                        }
                        CClsCallControl.GetCallControlInstance().CreateCollection(result);
                    }
                }
            }               //Task #26653
            else if (CClsCallControl.GetCallControlInstance().IsFromVM(result.conferenceConnections.newConnectionDiallingNo3) &&
                        !CClsCallControl.GetCallControlInstance().FindSelectedCallState(result.ConferenceCallID).Equals("Idle") &&
                            result.eventCause != CDataStrucCallStatusEvent.EventCause.EC_OPMONITOR)
            {
                CDataBuffer.pIsListenIn.First = true;
                CDataBuffer.StIsListenInParam stListenIn = new CDataBuffer.StIsListenInParam();
                // The monitoring device is "R" plus the VM dialling number, so "5001" becomes
                // "R5001".
                stListenIn.strMonitoringDevice = string.Format("{0}{1}", "R", result.conferenceConnections.newConnectionDiallingNo3);  //Task #26653
                stListenIn.strCallId = result.ConferenceCallID;
                CDataBuffer.pIsListenIn.Second = stListenIn;
                return;
            }

            // While two-way recording is flagged, the rest of the handling is skipped.
            if (CDataBuffer.b2WayRec == false)
            {
                CDebugLog.writeInfo("[Start] CallStatusConferenced_Event called.");
                CDebugLog.writeInfo("[Conferenced] ConferenceID: " + result.ConferenceCallID);
                CDebugLog.writeInfo("[Conferenced] Conference ConnectionInfo: " + result.conferenceConnections.newConnectionDiallingNo1 + "," +
                    result.conferenceConnections.newConnectionDiallingNo2 + "," + result.conferenceConnections.newConnectionDiallingNo3);
                CDebugLog.writeInfo("[Conferenced] Conference ConnectionDevice: " + result.conferenceConnections.newConnectionDeviceNo1 + "," +
                    result.conferenceConnections.newConnectionDeviceNo2 + "," + result.conferenceConnections.newConnectionDeviceNo3);
                
                string strKey = "";
                strKey = result.ConferenceCallID.ToString();

                CDataBuffer.strCallState = result.callStatus.ToString();
    
                // The own extension counts as initiator only when it did the conferencing and the
                // cause is neither diverted nor other. That also sets bActiveCallAdded, which
                // CallStatusConferencedResult receives.
                if ((result.conferencingDevice == CDataBuffer.strExt) &&
                    (result.eventCause != CDataStrucCallStatusEvent.EventCause.EC_DIVERTED) &&
                    (result.eventCause != CDataStrucCallStatusEvent.EventCause.EC_OTHER))
                {
                    bActiveCallAdded = true;
                    CData.strInitiator = CDataBuffer.strExt;
                }
                else
                {
                    CData.strInitiator = null;
                }
                // CallStatusConferencedResult applies the event to the call tables and returns
                // whether the console's pair name needs refreshing.
                bRefreshPair = CClsCallControl.GetCallControlInstance().CallStatusConferencedResult(result, bActiveCallAdded);
                // The old calls' rows are gone into the conference: their windows close.
                UpdateCallControlInfo(result.primaryOldCallID, false);
                UpdateCallControlInfo(result.secondaryOldCallID, false);

                // When the own extension added the call and conference rows exist, the conference
                // call's window is refreshed too.
                if (((CClsCallControl.dtblConferenceCall != null) && (CClsCallControl.dtblConferenceCall.Rows.Count > 0)) && bActiveCallAdded)
                {
                    UpdateCallControlInfo(strKey, false);
                }

                // If the conference call has no active row, nothing below runs and the call mode
                // stays unchanged.
                DataRow dtRow = CClsCallControl.dtblActiveCall.Rows.Find(strKey);
                if (dtRow != null)
                {
                    if (htActiveCalls.ContainsKey(strKey))
                    {
                        // With an open window, the window itself shows the conference. Without
                        // one, UpdateCallControlInfo and the console's initiator update stand in
                        // for it. Both branches switch the call mode to conference.
                        ConferenceWindowUpdate(dtRow, result);
                        if (bRefreshPair)
                        {
                            UpdateConsoleCallerName(dtRow);
                        }
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_CONFERENCE;
                    }
                    else
                    {
                        UpdateCallControlInfo(result.ConferenceCallID, false);
                        if (myConsole != null)
                        {
                            myConsole.UpdateConfInitiator(strKey, CData.strInitiator);
                        }
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_CONFERENCE;
                    }
                }

                CDebugLog.writeInfo("[End] CallStatusConferenced_Event called.");
                
            }//CDataBuffer.b2WayRec
        }

        /// <summary>
        /// Update Conference PairName on Console
        /// Task: 11468
        /// </summary>
        /// <param name="dr_CurrentCall"></param>
        private void UpdateConsoleCallerName(DataRow dr_CurrentCall)
        {
            // Picks a display name for the call and sends it to the console. For external trunks
            // it uses VM call info, then the extension, then the outside caller name. For internal
            // calls it uses the VM group number, unless that is empty or starts with "Z", then the
            // extension. The consulted device name is tried last.
            string strCallerName = "";
            string strConsultedDeviceName;

            //Get 2nd Caller Info
            if (dr_CurrentCall["dcCallTrunkUsed"].ToString() == "External")
            {
                string vmCallInfo = dr_CurrentCall["dcVMCallInfo"].ToString();
                if (!string.IsNullOrEmpty(vmCallInfo))
                {
                    strCallerName = CClsCallControl.GetCallerName(vmCallInfo, dr_CurrentCall["dcCallType"].ToString(), dr_CurrentCall["id"].ToString());
                }
                else
                {
                    strCallerName = CClsCallControl.GetCallerName(dr_CurrentCall["dcCallExtension"].ToString(),
                        dr_CurrentCall["dcCallType"].ToString(), dr_CurrentCall["id"].ToString());
                    // This fallback applies only when the name came from the extension, not from
                    // VM call info.
                    if (strCallerName == "")
                    {
                        strCallerName = dr_CurrentCall["dcOutsideCallerName"].ToString();
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(dr_CurrentCall["dcVMGroupNo"].ToString()) && !dr_CurrentCall["dcVMGroupNo"].ToString().StartsWith("Z"))       //TASK#16672
                {
                    strCallerName = CClsCallControl.GetCallerName(dr_CurrentCall["dcVMGroupNo"].ToString(), dr_CurrentCall["dcCallType"].ToString(), dr_CurrentCall["id"].ToString());
                }
                else
                {
                    strCallerName = CClsCallControl.GetCallerName(dr_CurrentCall["dcCallExtension"].ToString(),
                        dr_CurrentCall["dcCallType"].ToString(), dr_CurrentCall["id"].ToString());
                }
            }

            //Get 1st Caller Info
            strConsultedDeviceName = dr_CurrentCall["dcConsultedDeviceName"].ToString();

            // The consulted device is used only when every earlier lookup gave an empty name.
            if (string.IsNullOrEmpty(strCallerName) && !string.IsNullOrEmpty(strConsultedDeviceName))
            {
                strCallerName = CClsCallControl.IsConsultedDevice(strConsultedDeviceName, dr_CurrentCall["dcCallExtension"].ToString());
            }

            if (myConsole != null)
            {
                myConsole.UpdateCallName(dr_CurrentCall["id"].ToString(), strCallerName);
            }
        }
        #endregion 

        #region CallStatusConnectionCleared_Event
        /// <summary>
        /// Update Queue.
        /// </summary>
        /// <param name="result"></param>
        public void CallStatusConnectionCleared_Event(CDataStrucCallStatusEvent.ConnectionClearedEvent result)
        {
            // Updates the conference sequence check for the dropped call, then queues the event. A
            // call the UT phone delay handler wants delayed returns before either happens.
            LoggerIF.CDebugLog.writeInfo("[CMain][CallStatusConnectionCleared_Event]");
            if (CClsCallControl.GetCallControlInstance().UTPhoneDelayHandler.UTCallNeedToDelay(result.dropCallID))
            {
                return;
            }

            //Task #25535 
            bool bCallTransferSeq = false;
            // Filled through ref by RemoveSequenceInfo and read only when that call returns true.
            clsConferenceCallData.SequenceInfo stSeqInfo = new clsConferenceCallData.SequenceInfo();

            // Removing the dropped call's sequence entry and finding it was a transfer restarts
            // the conference sequence check.
            if (CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveSequenceInfo(result.dropCallID, ref stSeqInfo))
            {
                if (stSeqInfo.EventType == CDataStrucCallStatusEvent.CallStatusEvent.TransferringCall)   //Transfer Call 
                {
                    StartConfSequenceCheck();
                    bCallTransferSeq = true;
                }
            }

            // For any other drop during an active conference, the check stops as failed when no
            // sequence entries remain; otherwise it is reset.
            if (bCallTransferSeq == false)  //Task 25535
            {
                if (CDataBuffer.m_ConferenceData.IsConfCallStart)
                {
                    if (CDataBuffer.m_ConferenceData.ConferenceCallData.IsSequenceInfoEmpty())
                    {
                        StopConfSequenceCheckOnFail();
                    }
                    else
                    {
                        ResetConfSequenceCheck();
                    }
                }
            }
            
            // Queued in every case that passed the delay check, including after a transfer
            // sequence.
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.ConnectionCleared, result));
        }
    #endregion //CallStatusConnectionCleared_Event
    }
}
