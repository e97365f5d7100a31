/*
 * Handles the client engine's response callbacks for the main form. In these handlers, data is
 * read from LinkResult responses, while RequestComplete and the other reqResult values report the
 * outcome of a request as a whole. Each handler then updates CDataBuffer, the main view myCA, the
 * call-control singleton, or the CRM and supervisor windows. During the startup PBX acquisition
 * (boAcquisitionPBXInfo), several handlers report their outcome to
 * CAProgressingBar.AcquisitionResultHandle and call CAProgressingBar_acquiredFail when it returns
 * false, while the time service and ICD group handlers move the sequence on through
 * IsNetworkServerRequired. System speed dials arrive in pages of 50, driven by m_speedDialCounter,
 * which persists across responses.
 */
using CA.Functionlist;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;

using CA.Login;
using CA.Logout;
using CA.Common;
using CA.CallControl;
using CA.Ldap;
using CA.DataBase;
using Components.CDialog;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using LoggerIF;

// for supervisor 

// for crm
using CA.CRM;

namespace CA.Main
{
    /// <summary>
    /// 主要為將用戶操作的畫面
    /// </summary>
    public partial class CMain : Components.CForm.CABaseForm
    {
        #region Response Methods for CSTA Cal Back
        /// <summary>
        /// Response after get get system speed dial
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetSystemSpeedDial(CDataStructGetListMember.GetSystemSpeedDial result)
        {
            try
            {
                // Only LinkResult responses carry a page of speed dials. Every other reqResult is
                // the status of the request as a whole and is handled in this first branch, which
                // always returns before the paging code below.
                if (result.reqResult != CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    if (boAcquisitionPBXInfo)
                    {
                        bool boIsAPIUnSuccessful = false;
                        // During PBX acquisition the status goes to AcquisitionResultHandle
                        // together with the whole result. A false return aborts the acquisition
                        // through CAProgressingBar_acquiredFail. In either case the method returns
                        // without touching m_speedDialCounter.
                        boIsAPIUnSuccessful = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemSpeedDial, result.reqResult, result);
                        if (!boIsAPIUnSuccessful)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                        return;
                    }
                    else
                    {
                        // Outside acquisition, RequestComplete is only logged. Any other status
                        // marks progress step 16 as not successful and writes an error.
                        if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
                        {
                            CDebugLog.writeInfo("GetSystemSpeedDial API called.");
                            return;
                        }
                        else
                        {
                            CAcqInfoFrmPBX.updateProgressBar(16, false);
                            CErrorLog.writeError("[CMain : Response_GetSystemSpeedDial - API request fail ");
                            return;
                        }
                    }
                }
                else
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        
                        // -1 is treated as the not-started value. The first page resets it to 0,
                        // and the increment below makes it 1, so the counter equals the number of
                        // pages received so far.
                        if (m_speedDialCounter == -1)
                        {
                            m_speedDialCounter = 0;
                        }
                        m_speedDialCounter++;
                        // A null or empty page adds nothing but still counts as a page, so paging
                        // goes on past it until the counter limit.
                        if ((result.listSystemSpeedDial != null) && (result.listSystemSpeedDial.Count != 0))
                        {
                            // Tenant 0 pages are merged into lstSystemSpeedDial. IsSpeedDialExist
                            // overwrites the digits and name of an entry with the same serial
                            // number in place, and only unseen serial numbers are appended, so a
                            // repeated page does not add duplicates.
                            if (result.tenantNo == 0)
                            {
                                foreach (CDataStructGetListMember.SystemSpeedDial SDdata in result.listSystemSpeedDial)
                                {
                                    if (!IsSpeedDialExist(SDdata.serialNumber, SDdata.registeredDigits, SDdata.speedDialName))
                                    {
                                        CDataBuffer.lstSystemSpeedDial.Add(SDdata);
                                    }


                                }
                            }

                        }

                        // UpdateSpeedDial is raised only for tenant 0, only when someone is
                        // subscribed, and only when the counter equals exactly 20 or 40.
                        // Subscribers are therefore not notified page by page.
                        if ((m_speedDialCounter == 20 || m_speedDialCounter == 40) && UpdateSpeedDial != null && result.tenantNo==0)
                        {
                            UpdateSpeedDial(this, new EventArgs());
                        }

                        // For Speed Dial Tenant
                        if (result.tenantNo == 0)
                        {
                            // Requests the next page while fewer than 20 pages have arrived. The
                            // offset is pages-so-far times 50: after the third page the counter is
                            // 3, so the request asks for 50 entries starting at index 150. At 20
                            // pages (up to 1000 entries) no request is sent, and control falls
                            // through to the acquisition handling at the end of the method.
                            if (m_speedDialCounter < 20)
                            {
                                CClientEngineClientIF.GetSystemSpeedDial(m_speedDialCounter * 50, 50);
                                return;
                            }
                        }
                        else
                        {
                            // Pages for tenants 1 to 8 go to separate lists in CDataBuffer, each
                            // created on first use. Entries are appended with AddRange, without
                            // the serial-number merge used for tenant 0, and other tenant numbers
                            // are ignored. A null page skips the switch, but paging still
                            // continues.
                            if (result.listSystemSpeedDial != null)
                            switch (result.tenantNo)
                            {
                                case 1:
                                    if (CDataBuffer.lstSpeedDialTenant1 == null)
                                    {
                                        CDataBuffer.lstSpeedDialTenant1 = new List<CDataStructGetListMember.SystemSpeedDial>();
                                    }
                                    CDataBuffer.lstSpeedDialTenant1.AddRange(result.listSystemSpeedDial);
                                    break;
                                case 2:
                                    if (CDataBuffer.lstSpeedDialTenant2 == null)
                                    {
                                        CDataBuffer.lstSpeedDialTenant2 = new List<CDataStructGetListMember.SystemSpeedDial>();
                                    }
                                    CDataBuffer.lstSpeedDialTenant2.AddRange(result.listSystemSpeedDial);
                                    break;
                                case 3:
                                    if (CDataBuffer.lstSpeedDialTenant3 == null)
                                    {
                                        CDataBuffer.lstSpeedDialTenant3 = new List<CDataStructGetListMember.SystemSpeedDial>();
                                    }
                                    CDataBuffer.lstSpeedDialTenant3.AddRange(result.listSystemSpeedDial);
                                    break;
                                case 4:
                                    if (CDataBuffer.lstSpeedDialTenant4 == null)
                                    {
                                        CDataBuffer.lstSpeedDialTenant4 = new List<CDataStructGetListMember.SystemSpeedDial>();
                                    }
                                    CDataBuffer.lstSpeedDialTenant4.AddRange(result.listSystemSpeedDial);
                                    break;
                                case 5:
                                    if (CDataBuffer.lstSpeedDialTenant5 == null)
                                    {
                                        CDataBuffer.lstSpeedDialTenant5 = new List<CDataStructGetListMember.SystemSpeedDial>();
                                    }
                                    CDataBuffer.lstSpeedDialTenant5.AddRange(result.listSystemSpeedDial);
                                    break;
                                case 6:
                                    if (CDataBuffer.lstSpeedDialTenant6 == null)
                                    {
                                        CDataBuffer.lstSpeedDialTenant6 = new List<CDataStructGetListMember.SystemSpeedDial>();
                                    }
                                    CDataBuffer.lstSpeedDialTenant6.AddRange(result.listSystemSpeedDial);
                                    break;
                                case 7:
                                    if (CDataBuffer.lstSpeedDialTenant7 == null)
                                    {
                                        CDataBuffer.lstSpeedDialTenant7 = new List<CDataStructGetListMember.SystemSpeedDial>();
                                    }
                                    CDataBuffer.lstSpeedDialTenant7.AddRange(result.listSystemSpeedDial);
                                    break;
                                case 8:
                                    if (CDataBuffer.lstSpeedDialTenant8 == null)
                                    {
                                        CDataBuffer.lstSpeedDialTenant8 = new List<CDataStructGetListMember.SystemSpeedDial>();
                                    }
                                    CDataBuffer.lstSpeedDialTenant8.AddRange(result.listSystemSpeedDial);
                                    break;
                            }
                            // Same paging rule as tenant 0, with the tenant number passed along so
                            // the next page comes from the same tenant. m_speedDialCounter is one
                            // field shared by every tenant.
                            if (m_speedDialCounter < 20)
                            {
                                CClientEngineClientIF.GetSystemSpeedDial(m_speedDialCounter * 50, 50, result.tenantNo);
                                return;
                            }
                        }
                       


                    }
                }

                // Reached only from a LinkResult response once paging has stopped. During
                // acquisition it reports that final page to the result handler and fails the
                // acquisition on a false return.
                if (boAcquisitionPBXInfo)
                {
                    bool boIsMSWSuccessful = false;
                    boIsMSWSuccessful = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemSpeedDial, result.reqResult, result);
                    if (!boIsMSWSuccessful)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
              
            }
            catch (Exception e)
            {
                // Any exception, including one raised while merging or requesting the next page,
                // is logged and fails the acquisition, whether or not an acquisition is running.
                CErrorLog.writeError("[CMain-GetSystemSpeedDial]" + e.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// Return true/false
        /// </summary>
        /// <param name="intSerialNo"></param>
        /// <param name="strPhoneNo"></param>
        /// <param name="strSDName"></param>
        private bool IsSpeedDialExist(int intSerialNo, string strPhoneNo, string strSDName)
        {
            // Searches lstSystemSpeedDial linearly by serial number only; the phone number and
            // name take no part in the match. On a match it also refreshes that entry's digits and
            // name from the arguments, so a true result means the existing entry has already been
            // updated and must not be added again.
            bool boRet = false;
            try
            {
                // With an empty list there is nothing to update, so false is returned and the
                // caller appends the entry.
                if (CDataBuffer.lstSystemSpeedDial.Count == 0)
                {
                    return boRet;
                }
                for (int i = 0; i < CDataBuffer.lstSystemSpeedDial.Count; i++)
                  {
                      // The first match wins. If a serial number appears more than once, only the
                      // earliest entry is updated.
                      if (CDataBuffer.lstSystemSpeedDial[i].serialNumber.Equals(intSerialNo))
                      {
                          CDataBuffer.lstSystemSpeedDial[i].registeredDigits = strPhoneNo;
                          CDataBuffer.lstSystemSpeedDial[i].speedDialName = strSDName;
                          return true;
                      }
                  }
             }
             catch (Exception ex)
             {
                 // On an exception the error is logged and false is returned, which makes
                 // Response_GetSystemSpeedDial append the entry.
                 CErrorLog.writeError("[CMain - IsSpeedDialExist]" + ex.Message.ToString());
             }
             return boRet;
          }



        /// <summary>
        /// Response from CLAN manager: TimeService
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetTimeService(CDataStrucPBXControl.GetTimeService result)
        {
            try
            {
                // A LinkResult carries the time service mode, stored as text in
                // CDataBuffer.TimeServiceMode. Any other result concludes the request and drives
                // the acquisition.
                if (result.reqResult != CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
                    {
                        CAProgressingBar.updateLabel("Retrieving System Time service");//Switch Acquire Message (if not will get last message value)
                        CDebugLog.writeInfo("GetTimeService API called.");

                        // A cancel by the user, recorded in CAcqInfoFrmPBX.boStopAcqPBXInfo, fails
                        // the acquisition before any further step is started.
                        if (CAcqInfoFrmPBX.boStopAcqPBXInfo == true)
                        {
                            CErrorLog.writeError("[CMain : Response_GetTimeService - user click cancel ");
                            CAProgressingBar_acquiredFail();
                            return;
                        }

                        // In supervisor mode the method only marks step 21 as successful and
                        // returns. In every other mode the sequence continues with
                        // IsNetworkServerRequired. Outside acquisition nothing more happens after
                        // the log line.
                        if (boAcquisitionPBXInfo)
                        {
                            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                            {
                                CAcqInfoFrmPBX.updateProgressBar(21, true);
                                return;
                            }
                            else
                            {
                                IsNetworkServerRequired();
                            }
                        }
                    }
                    else
                    {
                        // Any status other than RequestComplete fails the acquisition, even when
                        // none is running.
                        CErrorLog.writeError("[CMain : Response_GetTimeService - API request fail ");
                        CAProgressingBar_acquiredFail();
                        return;
                    }
                }
                else
                {
                    // The mode is kept through ToString, so readers of TimeServiceMode work with
                    // its text form.
                    CDataBuffer.TimeServiceMode = result.mode.ToString();
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[CMain-GetTimeService]" + e.StackTrace);
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// Response from CLAN manager: ICDGroup
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetCAEnabledICDGroupList(CDataStrucICDGroup.GetCAEnabledICDGroupList result)
        {
            try
            {
                // Here only RequestComplete carries the list, unlike the speed dial and absence
                // handlers, which read data from LinkResult.
                if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
                {
                    CAProgressingBar.updateLabel("Retrieving CA ICD Group List");
                    CDebugLog.writeInfo("GetCAEnabledICDGroupList API called.");
                    // A null list throws at Count and is caught below, where it is treated as an
                    // acquisition failure.
                    CDataBuffer.lstICDGroupEnabledList = result.enableICDGroupList;
                    // If user does not have access to any contact group, system will close CA
                    if (CDataBuffer.lstICDGroupEnabledList.Count == 0)
                    {
                        CDebugLog.writeInfo("[CMain - GetCAEnabledICDGroupList] - ICD Group is empty, CA will close");
                        CAClose(true);
                        return;
                    }
                    // With at least one group, the acquisition continues through the same
                    // IsNetworkServerRequired step used by Response_GetTimeService.
                    IsNetworkServerRequired();
                }
                else
                {
                    CErrorLog.writeError("[CMain : Response_GetCAEnabledICDGroupList - API request fail ");
                    CAProgressingBar_acquiredFail();
                    return;
                }

            }
            catch (Exception e)
            {
                CErrorLog.writeError("[CMain-GetCAEnabledICDGroupList]" + e.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// Response from CLAN manager: Contact Status
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetICDGroupLoginLogoutState(CDataStructGetListMember.GetICDGroupLoginLogoutState result)
        {
            try
            {
                if (result.reqResult != CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
                    {
                    }
                }
                else
                {
                    // Each LinkResult stores the login/logout states in the ContactStatusCtrl
                    // singleton before the Main and MYList contact tables and the filtered list
                    // view are refreshed. Supervisor counters are updated from
                    // myCA.SupervisorCounterTable only while a supervisor window exists.
                    ContactStatusCtrl.m_singleton.SetLoginLogoutStatus(result.listICDGroupLoginLogoutState);
                    myCA.UpdateContactMasterTableICDGroup("Main");
                    myCA.UpdateContactMasterTableICDGroup("MYList");
                    myCA.UpdateFilteredContactListView();
                    if (mySupervisor != null)
                    {
                        mySupervisor.ContactStatusCounter(myCA.SupervisorCounterTable);
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike Response_GetSupervisorReport, an exception here also fails the
                // acquisition.
                CErrorLog.writeError("[CMain-GetICDGroupLoginLogoutState]" + e.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// Response for GetSupervisorReport.
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetSupervisorReport(CDataStrucPBXControl.GetSupervisorReport result)
        {
            try
            {
                // Only a completed report is forwarded, and only when a supervisor window exists.
                // Failures are neither shown nor counted, and exceptions are only logged, so this
                // handler never fails the acquisition.
                if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
                {
                    if (mySupervisor != null)
                    {
                        mySupervisor.UpdateSupervisorReport(result);
                    }
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[CMain-GetSupervisorReport]" + e.Message.ToString());
            }
        }

        /// <summary>
        /// Response from CLAN manager: MakeCall
        /// </summary>
        /// <param name="result"></param>
        public void Response_MakeCall(CDataStructCallControl.MakeCall result)
        {
            // An error box is shown only for failed calls started by the system (FROM_SYSTEM).
            // Failed requests of other types get no box here and are left to the handlers below.
            if (result.reqResult != CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                if (result.requestType == CDataStrucMain.RequestType.FROM_SYSTEM)
                {
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                }
            }

            OnConfManagementWindowMakeCallResult(result);//If call is triggered from ConfManagementWindow, not call from CA so we need make this call separately

           
            /*-------------------------------------------------------- CRM -------------------------------------------------------*/
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                // The CRM link, when present, always gets an answer: the new CallID on success and
                // an empty string on failure.
                if (m_CATspCRM != null)
                {
                    m_CATspCRM.MakeCallResult(result.CallID);
                }
            }
            else
            {
                if (m_CATspCRM != null)
                {
                    m_CATspCRM.MakeCallResult(string.Empty);
                }
            }
            /*------------------------------------------------------ CRM End ------------------------------------------------------*/
            if(result.reqResult != CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                // A failed call clears the conference initiator state in
                // CDataBuffer.m_ConferenceData before call control receives the result.
                CDataBuffer.m_ConferenceData.ResetInitiatorMakeConfCall();
            }
            /*- Ensure CACallControl does not handle ConferenceManagement MakeCall-*/
            if (!IsMakeCallFromConfManagement())
                CClsCallControl.GetCallControlInstance().MakeCallResult(result);
            

            // On success the operation tool strip is refreshed with false. On failure the LDAP
            // component is told with an empty number and false.
            if (result.reqResult.Equals(CDataStrucMain.RequestCommonResult.RequestComplete))
            {
                myCA.UpdateOperationToolStrip(false);
            }
            else
            {
                CLdap.GetInstance().MakeCallResult(string.Empty, false);
            }

        }

        /// <summary>
        /// Response from CLAN manager:CALogout
        /// </summary>
        /// <param name="result"></param>
        public void Response_CALogout(CDataStrucPBXControl.CALogout result)
        {
            if (result.ascId != CDataBuffer.OwnServerAscId)//If result for CA Logout is not for own server, NO reconnection needed
            {//Checking for logoutNetwork flag: If value false - CA will close. If True - Restart CA and open login screen
                if (CLogin.logoutNetwork)
                {//For Login failure special case: Since the failure return CONFLICT, it is not pass through the normal logout process. Therefore manually set Hide frm here.
                    if (CALogin != null && !CALogin.IsDisposed)
                        CALogin.Hide();
                    
                    // CALogin_loginSuccess is called with this form as sender to run the
                    // login-success path again. In both branches the method returns without
                    // touching any own-server state.
                    CALogin_loginSuccess(this, new EventArgs());
                }
                return;
            }

            if (bRecoverFromSuspend)//If LAN Logout cause by resume from suspend/hiberate,Reconnection action needed - Trigger Reconnection by sending dummy LANDisconnectedEvent
            {//LanDisconnect will not cause resume from laptop suspend bug
                // NetworkLogoutType is reset to None and the suspend flag is cleared before the
                // synthetic event is sent, so the flag is used up by this one reconnection.
                myCA.NetworkLogoutType = CEnum.NetworkLogoutType.None;
                bRecoverFromSuspend = false;

                LoggerIF.CDebugLog.writeInfo("[Main - PBT_APMRESUMESUSPEND] Dummy Reconnection started.");
                // The synthetic LANDisconnectedEvent carries AbortType.SafeLog and the own
                // server's ascId, and is passed directly to LANDisconnectedEvent_Event.
                CDataStrucPBXEvent.LANDisconnectedEvent reconnectEvent = new CDataStrucPBXEvent.LANDisconnectedEvent();
                reconnectEvent.abortType = CDataStrucMain.AbortType.SafeLog;
                reconnectEvent.ascId = CDataBuffer.OwnServerAscId;
                LANDisconnectedEvent_Event(reconnectEvent);
            }
            
            // The close decision still runs after a possible dummy reconnection: unless CLogout
            // reports a non-dispose logout, the application closes.
            if (!(CLogout.getCALogoutNonDispose()))//Normal CA Logout-> CA will close
            {
                CAClose(true);
            }
            else//Received when Normal CA LogoutOnSwitch (rebuild tspCRM logic, if current CRM is not active yet), thus no close
            {
                if (BIsWaitCALogoutNonDispose)//Login screen will not be shown if the event is not triggered from CLogout
                {
                    BIsWaitCALogoutNonDispose = false;
                    DisplayLoginScreen();
                }
                // Called for every non-dispose logout, after the optional login screen.
                CLogout.setCALogoutNonDispose();
            }
        }

        /// <summary>
        /// Response from CLAN manager: CallWaiting
        /// </summary>
        /// <param name="result"></param>
        public void Response_CallWaiting(CDataStructCallControl.CallWaiting result)
        {
            // Focus is taken before the result reaches the call-control singleton. The
            // CallWaiting, DNDOverride, CallBack and LeaveMessageWaiting handlers all follow this
            // same two-step pattern.
            Focus();
            CClsCallControl.GetCallControlInstance().CallWaitingResult(result);
        }

        /// <summary>
        /// Response from CLAN manager: DNDOverride
        /// </summary>
        /// <param name="result"></param>
        public void Response_DNDOverride(CDataStructCallControl.DNDOverride result)
        {
            // Same focus-then-delegate pattern as Response_CallWaiting.
            Focus();
            CClsCallControl.GetCallControlInstance().DNDOverrideResult(result);
        }

        /// <summary>
        /// Response from CLAN manager: CallBack
        /// </summary>
        /// <param name="result"></param>
        public void Response_CallBack(CDataStructCallControl.CallBack result)
        {
            // Same focus-then-delegate pattern as Response_CallWaiting.
            Focus();
            CClsCallControl.GetCallControlInstance().CallBackResult(result);
        }

        /// <summary>
        /// Response from CLAN manager: GetAbsentMessage
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetAbsentMessage(CDataStructGetListMember.GetAbsentMessage result)
        {
            // Only LinkResult responses carry a message; all other results are ignored.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                // The display copy passes through FilterPercentage. The Work Setting sync below
                // receives the unfiltered result.absentMessage, and only for extensions on the own
                // server, where ascId equals OwnServerAscId.
                string absenceMessageToSet = AbsentMessageIcon.GetInstance.FilterPercentage(result.absentMessage);
                myCA.AbsentMessage(result.extensionNumber, absenceMessageToSet, result.ascId, result.umPresenceNo); // inform the absent message change

                // Sync Absence Message to Work Setting
                if (result.ascId == CDataBuffer.OwnServerAscId)
                {
                    myCA.ExtSettingUpdateAbsentMessageInfor(result.extensionNumber, result.absentMessage, result.umPresenceNo);
                }
                // The function key panel may be null. When it exists, it refreshes that one
                // extension's data.
                if (myCA.m_FunctionKey != null)
                {
                    myCA.m_FunctionKey.UpdateExtensionDataInfo(result.extensionNumber);
                }
            }
        }

        /// <summary>
        /// Response from CLAN manager: GetAllAbsentMessage
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetAllAbsentMessage(CDataStructGetListMember.GetAllAbsentMessage result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                // During acquisition, each entry goes through the same per-extension path as
                // Response_GetAbsentMessage, using the list's ascId for every entry and skipping
                // the Work Setting sync. Outside acquisition, the whole list goes to the Work
                // Setting in one call.
                if (boAcquisitionPBXInfo)
                {
                    foreach (CDataStructGetListMember.GetAbsentMessage message in result.listAbsentMessage)
                    {
                        myCA.AbsentMessage(message.extensionNumber, CA.Functionlist.AbsentMessageIcon.GetInstance.FilterPercentage(message.absentMessage), result.ascId, message.umPresenceNo); // inform the absent message change
                        if (myCA.m_FunctionKey != null)
                        {
                            myCA.m_FunctionKey.UpdateExtensionDataInfo(message.extensionNumber);
                        }
                    }
                }
                else
                {//To update absence message when list is refreshed via callback due to certain event
                    myCA.ExtSettingUpdateAbsentMessageInfor(result.listAbsentMessage);
                }

                
                // When boUpdateAbsent is set, myCA is asked to continue its network acquisition
                // chain after the GetAbsentMessage step.
                if (CDataBuffer.boUpdateAbsent)
                    myCA.NextAPICall(CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetAbsentMessage);
            }
            else if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
            {
                // Only RequestFail outside acquisition is reported to the Work Setting. Other
                // non-Link results fall straight through to the acquisition check.
                if (!boAcquisitionPBXInfo)
                {
                    myCA.AcquisitionFailForExtSetting(); // requirement#78409 - rebind the listview items      
                }
            }

            // During acquisition every response, whatever its result, is reported under the
            // GetSystemInformation key with no payload. A false return fails the acquisition.
            if (boAcquisitionPBXInfo)
            {
                bool boIsMSWSuccessful = false;
                boIsMSWSuccessful = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult, null);
                if (!boIsMSWSuccessful)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        /// <summary>
        /// Response from CLAN manager: GetFwdDnd
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetFwdDnd(CDataStructGetListMember.GetFwdDnd result)
        {
            // Each LinkResult updates the forward display with the whole result. It then syncs the
            // int* and ext* type, status and dialling number fields to the Work Setting for every
            // server, unlike the absence sync, which is limited to the own server.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                myCA.ForwardSetting(result, result.ascId);

                // Sync Forward DND to Work Setting
               myCA.ExtSettingUpdateFwdDNDInfor(result.extensionNumber,
                                                result.intType,
                                                result.intFwdStatus,
                                                result.intFwdDiallingNo, 
                                                result.extType,
                                                result.extFwdStatus, 
                                                result.extFwdDiallingNo);

               // The function key panel, when present, refreshes the extension named in the
               // result.
               if (myCA.m_FunctionKey != null)
               {
                   myCA.m_FunctionKey.UpdateExtensionDataInfo(result.extensionNumber);
               }

            }
        }

        /// <summary>
        /// Response from CLAN manager: GetAllFwdDnd
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetAllFwdDnd(CDataStructGetListMember.GetAllFwdDnd result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                // Mirrors Response_GetAllAbsentMessage: per-entry updates with the list's ascId
                // during acquisition, and one bulk Work Setting sync otherwise.
                if (boAcquisitionPBXInfo)
                {
                    foreach (CDataStructGetListMember.GetFwdDnd message in result.listFwdDnd)
                    {
                        myCA.ForwardSetting(message, result.ascId);
                        if (myCA.m_FunctionKey != null)
                        {
                            myCA.m_FunctionKey.UpdateExtensionDataInfo(message.extensionNumber);
                        }

                    }
                }
                else
                {//To update Fwd DND when list is refreshed via callback due to certain event
                    myCA.ExtSettingUpdateFwdDNDInfor(result.listFwdDnd);// Sync Forward DND to Work Setting
                }

                // The same boUpdateAbsent flag used by the absence handler gates the next call,
                // here continuing after the GetFwdDnd step.
                if (CDataBuffer.boUpdateAbsent)
                    myCA.NextAPICall(CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetFwdDnd);
            }
            else if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
            {
                // A failed refresh outside acquisition lets the Work Setting rebind, exactly as
                // for absence messages.
                if (!boAcquisitionPBXInfo)
                {
                    myCA.AcquisitionFailForExtSetting(); // requirement#78409 - rebind the listview items      
                }
            }

            // Reported under GetSystemInformation with no payload, like the other
            // system-information responses, whatever the result.
            if (boAcquisitionPBXInfo)
            {
                bool boIsMSWSuccessful = false;
                boIsMSWSuccessful = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult, null);
                if (!boIsMSWSuccessful)
                {
                    CAProgressingBar_acquiredFail();
                }
            }            
        }

        /// <summary>
        /// Response from CLAN manager: SetCAIPAddress
        /// </summary>
        /// <param name="result"></param>
        public void Response_SetCAIPAddress(CDataStrucPBXControl.SetCAIPAddress result)
        {
        }

        /// <summary>
        /// Response from CLAN manager: GetMessageWaiting
        /// </summary>
        /// <param name="result"></param>
        #region //Method Response_GetMessageWaiting(CDataStructGetListMember.GetMessageWaiting result)
        public void Response_GetMessageWaiting(CDataStructGetListMember.GetMessageWaiting result)
        {
            // A LinkResult replaces the whole lstMessageWaiting buffer with the received list
            // rather than merging into it. The message waiting icon is then redrawn when the main
            // view exists.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CDebugLog.writeInfo("[Response_GetMessageWaiting] Count of listMessageWaiting: " + result.listMessageWaiting.Count);
                CDataBuffer.lstMessageWaiting = result.listMessageWaiting;

                if (myCA != null)
                {
                    myCA.UpdateMSWIcon();
                }
            }
            // During acquisition the outcome is reported under GetSystemInformation, whether or
            // not data arrived.
            if (boAcquisitionPBXInfo)
            {
                bool boIsMSWSuccessful = false;
                boIsMSWSuccessful = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult, null);
                if (!boIsMSWSuccessful)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }
        #endregion

        /// <summary>
        /// Response from CLAN manager: LeaveMessageWaiting
        /// </summary>
        /// <param name="result"></param>
        public void Response_LeaveMessageWaiting(CDataStructCallControl.LeaveMessageWaiting result)
        {
            // Same focus-then-delegate pattern as Response_CallWaiting.
            Focus();
            CClsCallControl.GetCallControlInstance().LeaveMessageWaitingResult(result);
        }

        /// <summary>
        /// Response from CLAN manager: ChangeLoginPassword
        /// </summary>
        /// <param name="result"></param>
        public void Response_ChangeLoginPassword(CDataStrucPBXControl.ChangeLoginPassword result)
        {//<--Receive caller: API_ChangeLoginPassword
            // The stored password is read from CDataBuffer.strNewPwd, not from the result.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {//Outcome: Changing password successful

                // The password is written under key L_Login_Password only when record 1 is found
                // in the appInfo table. The table is then persisted with UpdateTable before the
                // login form's copy is updated and the confirmation is shown. Without that record,
                // the change is neither stored nor announced here.
                if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
                {
                    CWrapManager.Set("L_Login_Password"/*key name*/, CDataBuffer.strNewPwd);
                    CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
          
                    CALogin.setCAUserPassword(CDataBuffer.strNewPwd);

                    DialogResult rslt = CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PASSWORDCHANGED, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                }
                
            }
            else if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
            {//Outcome: API fail
            }
            
            // The login form and the main view both receive every result, success or failure,
            // after the local storage step.
            CALogin.Response_ChangeLoginPassword(result);
            myCA.Response_ChangeLoginPassword(result);//For successful change pw, need to Update password in field Main in table appInfo


        }

        /// <summary>
        /// Response from CLAN manager: SetAbsentMessage
        /// </summary>
        /// <param name="result"></param>
        public void Response_SetAbsentMessage(CDataStrucPBXControl.SetAbsentMessage result)
        {//<--Receive caller: API_SetAbsentMessage            
            // bIsIdleAbsentMessageClear is cleared on every response, successful or not.
            CDataBuffer.bIsIdleAbsentMessageClear = false;

            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {//Outcome: Change Absence Message Successful
                // On success, a local AbsentMessageEvent is built and passed to
                // Event_AbsentMessageEvent, so the new message is applied through the event
                // handler. The event targets the own server and uses UMPresenceNo -1.
                CDataStrucPBXEvent.AbsentMessageEvent absentMessageEvent = new CDataStrucPBXEvent.AbsentMessageEvent();
                absentMessageEvent.AbsentMessage = result.AbsentMessage;
                absentMessageEvent.ExtensionNumber = result.ExtensionNumber;
                absentMessageEvent.ascId = CDataBuffer.OwnServerAscId;
                absentMessageEvent.UMPresenceNo = -1;
                                
                Event_AbsentMessageEvent(absentMessageEvent);
            }

            // Only user-initiated requests reach the Work Setting, and only when that feature
            // exists. bIsload is passed along unchanged.
            if (CDataBuffer.IsExtSettingFeatureExist)
            {
                if (result.requestType == CDataStrucMain.RequestType.FROM_USER)
                {
                    myCA.SetExtensionDataResult(result, bIsload);
                }
            }
           
        }

        /// <summary>
        /// Response from CLAN manager: SetFwdDnd
        /// </summary>
        /// <param name="result"></param>
        public void Response_SetFwdDnd(CDataStrucPBXControl.SetFwdDnd result)
        {//<--Receive caller: API_SetFwdDnd
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {//Outcome: SetFwdDND successful
            }
            // Same forwarding rule as Response_SetAbsentMessage. A success triggers no local
            // update here.
            if (CDataBuffer.IsExtSettingFeatureExist)
            {
                if (result.requestType == CDataStrucMain.RequestType.FROM_USER)
                {
                    myCA.SetExtensionDataResult(result, bIsload);
                }
            }
            
        }

        /// <summary>
        /// Response from CLAN manager: SetSystemSpeedDial
        /// </summary>
        /// <param name="result"></param>
        public void Response_SetSystemSpeedDial(CDataStrucPBXControl.SetSystemSpeedDial result)
        {
            // Hands the whole result to myCA regardless of its outcome.
            myCA.Response_SystemSpeedDial(result);
        }
       
        /// <summary>
        /// Response from CLAN manager: CallPickup
        /// </summary>
        /// <param name="result"></param>
        public void Response_CallPickup(CDataStructCallControl.CallPickup result)
        {
            // Every result other than RequestComplete, from any request type, shows the generic
            // operation-failed box. A success needs no action here.
            if (result.reqResult != CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
            }
        }

        /// <summary>
        ///  Response from CSTA handler
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetCallInfo(ClientEngine.DataStructure.CDataStructCallControl.GetCallInfo result)
        {
            /*---- Post data to stack queue for process ------*/
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.Response_GetCallInfo, null, result));
        }

        #endregion

    }// End public partial class CMain : Components.CForm.CABaseForm
}//End namespace CA.Main
