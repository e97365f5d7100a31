/*
 * Handles server and PBX responses and events for the main form. Most acquisition-related handlers
 * follow one pattern: while boAcquisitionPBXInfo is set, they pass the result to an acquisition
 * tracker (CAcqInfoFrmServer, CAcqInfoFrmNetwork or CAProgressingBar) and call
 * CAProgressingBar_acquiredFail when the tracker returns false. Then, on a LinkResult, they update
 * shared state in CDataBuffer and refresh the UI through myCA or myConsole. Device call status
 * events are pushed onto m_CallEventQueue rather than handled at once. Callback notification forms
 * are kept in htCallBack, keyed by callback ID, so later events can find and update them.
 */
using CA.Functionlist;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CA.CallControl;
using CA.Common;
using CA.Contact;
using CA.Login;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CDialog;
using Components.CForm;
using LoggerIF;

namespace CA.Main
{
    public partial class CMain : CABaseForm
    {
        #region API Response Events
        #region CA Services
        /// <summary>
        /// The response for the API of CA Server Setting
        /// 1. GetCAServerFunctionList
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetCAServerFunctionName(CDataStrucServerInfor.GetCAServerFunctionName result)
        {
            // Progress is reported only during the initial acquisition. A false return from the
            // tracker marks the acquisition as failed, but the function name data below is still
            // applied either way.
            if (boAcquisitionPBXInfo == true)
            {
                bool boResultFlag = false;
                boResultFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerFunctionName, result.reqResult, result);
                if (boResultFlag == false)
                {
                    CAProgressingBar_acquiredFail();
                }
            }

            // Only a LinkResult carries usable data. Failed or other results leave the active
            // function and currentFunctionSeq unchanged.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                if (result.functionNameList != null)
                {
                    if (result.functionNameList.Count > 0)
                    {
                        DataTable dtbl = CDataBuffer.dtblFunctionList;
                        if (dtbl != null)
                        {
                            // Only the first entry's Location is used, as a Sequence value; any
                            // further entries are ignored. For example, a Location of 5 builds the
                            // filter "Sequence = 5".
                            int iSeq = result.functionNameList[0].Location;
                            string END_OF_SELECT = "Sequence = ";
                            END_OF_SELECT += iSeq;

                            // DataTable.Select returns an array that may be empty when no row in
                            // the function list has that Sequence.
                            DataRow[] drw = dtbl.Select(END_OF_SELECT ?? "");
                            if ((drw != null) && (drw.Length > 0))
                            {
                                // Only the first matching row is used. The casts require Sequence
                                // to hold an int and the three ChkBox columns to hold bools; a
                                // DBNull in any of them throws InvalidCastException.
                                FunctionExecution.SetActiveFunction((int)drw[0]["Sequence"]);
                                CDataBuffer.currentFunctionSeq = (int)drw[0]["Sequence"];
                                bool boPhoneHomeAvailable = (bool)drw[0]["ChkBox_P_Home"];
                                bool boPhoneMobileAvailable = (bool)drw[0]["ChkBox_P_Mobile"];
                                bool boPhoneSecretaryAvailable = (bool)drw[0]["ChkBox_P_Sctry"];

                                // The own-extension contact row is set by
                                // Response_GetCAServerComContactList. If this response arrives
                                // before that row exists, the availability flags are not stored on
                                // it, although the menu below is still updated.
                                if (CDataBuffer.ownExtCommonContactDr != null)
                                {
                                    CDataBuffer.ownExtCommonContactDr["blPHomeAvailable"] = boPhoneHomeAvailable;
                                    CDataBuffer.ownExtCommonContactDr["blPMobileAvailable"] = boPhoneMobileAvailable;
                                    CDataBuffer.ownExtCommonContactDr["blPSecretaryAvailable"] = boPhoneSecretaryAvailable;
                                }

                                // The forward/DND menu is refreshed from the function row's flags
                                // whether or not an own contact row exists.
                                myCA.UpdateFwdDndMenuBasedOnContactAvailability(boPhoneHomeAvailable, boPhoneMobileAvailable, boPhoneSecretaryAvailable);
                            }
                            else
                            {
                                // An unknown sequence resets currentFunctionSeq to 0, but the
                                // active function previously set through FunctionExecution is left
                                // as it was.
                                CDataBuffer.currentFunctionSeq = 0;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// receives the common contact list from server
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetCAServerComContactList(CDataStrucServerInfor.GetCAServerComContactList result)
        {
            // The network tracker gets the first look. When it returns true, the result belonged
            // to a network acquisition step and nothing else in this handler runs.
            if (CA.Login.CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CA.Login.CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetCAServerComContactList, result.reqResult, result)) return; // a network server's step
            // Network server results outside basic mode go only to the network tracker. Basic
            // mode, or a result from the CA server itself, takes the else branch that builds the
            // local contact list.
            if (result.ascId == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.networkServer && !(CDataBuffer.CurrentCAMode.Equals(CEnum.CAMode.basic)))
            {
                CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetCAServerComContactList, result.reqResult, result);
            }
            else
            {
                if (boAcquisitionPBXInfo == true)
                {
                    bool boResultFlag = false;
                    boResultFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerComContactList, result.reqResult, result);
                    if (boResultFlag == false)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    if (CDataBuffer.g_dtServerComContactList != null)
                    {
                        // The search runs on a Copy, so the row stored as ownExtCommonContactDr
                        // belongs to that copy and not to g_dtServerComContactList. Later writes
                        // to it, such as the availability flags, do not change the shared list.
                        DataTable tempList = CDataBuffer.g_dtServerComContactList.Copy();

                        // Builds a filter on the office phone column. For own extension 1001, the
                        // filter is phoneOffice = '1001'.
                        string queryString = "phoneOffice = '";
                        queryString += CDataBuffer.strExt;
                        queryString += "'";

                        DataRow[] customRow = tempList.Select(queryString);
                        // When no contact has the own extension as office phone,
                        // ownExtCommonContactDr keeps whatever value it already had.
                        if (customRow.Length > 0)
                        {
                            CDataBuffer.ownExtCommonContactDr = customRow[0];
                        }

                        // Basic mode needs only the own contact row, so the full list is dropped
                        // and the handler returns early. This also skips the PBX copy step further
                        // down.
                        if (CDataBuffer.CurrentCAMode.Equals(CEnum.CAMode.basic))
                        {
                            CDataBuffer.g_dtServerComContactList = null;
                            return;
                        }
                    }

                    // A null list ends the handler here, which skips the PBX copy step as well.
                    if (CDataBuffer.g_dtServerComContactList == null)
                        return;

                    // During acquisition the list is filtered, then extended with extra info, then
                    // parsed. Each step takes the previous step's output, so this order is kept.
                    if (this.boAcquisitionPBXInfo)
                    {
                        CDataBuffer.g_dtServerComContactList = myCA.FilterServerComContact(CDataBuffer.g_dtServerComContactList);
                        CDataBuffer.g_dtServerComContactList = myCA.AddServerComContactInfo(CDataBuffer.g_dtServerComContactList);
                        CDataBuffer.g_dtServerComContactList = myCA.ParseServerComContact(CDataBuffer.g_dtServerComContactList);
                    }
                }
                // Runs after the list processing, and also when reqResult was not LinkResult, as
                // long as the list was not null or cleared above.
                if (CCpyPBXList.GetInstance().m_CopyPBX == true)
                {
                    myCA.AddContactFromPBXExtensionServerMode(result);
                }
            }
        }
        /// <summary>
        /// receives ca voice message settings from server
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetCAServerVMInfo(CDataStrucServerInfor.GetCAServerVMInfo result)
        {
            // Voice message settings are not stored by this handler. The result is consumed only
            // through the network tracker, or through the server tracker during acquisition.
            if (CA.Login.CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CA.Login.CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetCAServerVMInfo, result.reqResult, result)) return; // a network server's step
            if (boAcquisitionPBXInfo == true)
            {
                bool boResultFlag = false;
                boResultFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerVMInfo, result.reqResult, result);
                if (boResultFlag == false)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }
        /// <summary>
        /// receives auto dial digit modification from server
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetCAServerDialModification(CDataStrucServerInfor.GetCAServerDialModification result)
        {
            // Dial modification data is passed whole to the server tracker; outside acquisition
            // this response is ignored.
            if (boAcquisitionPBXInfo == true)
            {
                bool boResultFlag = false;
                boResultFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerDialModification, result.reqResult, result);
                if (boResultFlag == false)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }
        /// <summary>
        /// receives the network department tree from server
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetCAServerNetworkDepartment(CDataStrucServerInfor.GetCAServerNetworkDepartment result)
        {
            // A network-step result returns at once. Otherwise, a result from a network server is
            // sent to the network tracker a second time below, and that return value is ignored.
            if (CA.Login.CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CA.Login.CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetCAServerNetworkDepartment, result.reqResult, result)) return; // a network server's step
            if (result.ascId == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.networkServer)
            {
                CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetCAServerNetworkDepartment, result.reqResult, result);
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    // Network server data is filtered into the temporary department and contact
                    // buffers. CA server data goes into the main buffers further down.
                    CDataBuffer.lstTempServerDepartment = myCA.FilterServerComContactGroup(CDataBuffer.lstTempServerDepartment, CDataBuffer.g_dtTempServerComContactList);
                }
            }
            else
            {
                if (boAcquisitionPBXInfo == true)
                {
                    bool boResultFlag = false;
                    boResultFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerNetworkDepartment, result.reqResult, result);
                    if (boResultFlag == false)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }

                // Departments are filtered against the main common contact list, so the result
                // depends on that list having been received and processed first.
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    CDataBuffer.lstServerDepartment = myCA.FilterServerComContactGroup(CDataBuffer.lstServerDepartment, CDataBuffer.g_dtServerComContactList);
                }
            }
        }
        /// <summary>
        /// receives other ca server info from server
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetCAServerOtherCAServersInfo(CDataStrucServerInfor.GetCAServerOtherCAServersInfo result)
        {
            // Information on other CA servers is used only by the server tracker during
            // acquisition.
            if (boAcquisitionPBXInfo == true)
            {
                bool boResultFlag = false;
                boResultFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerOtherCAServers, result.reqResult, result);
                if (boResultFlag == false)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }
        /// <summary>
        /// Receives CA Server LDAP configuration
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetCAServerLdapInfo(CDataStrucServerInfor.LdapInfoListResult result)
        {
            // Only LinkResult and RequestFail are acted on; any other result is ignored.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult || result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
                {
                    CDebugLog.writeInfo("[CMain] - GetCAServerLdapServerInfo API request failed!");
                    // A failed request is logged and reported to the user, but the code then still
                    // stores the returned list and starts the search.
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CALDAPFAILACQUISITION, CMessageBox.buttontype.OKOnly,
                                    CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                }

                CDebugLog.writeInfo("GetCAServerLdapInfo end");
                // The stored LDAP list must be in place before StartSearchAll runs, which is why
                // it is assigned first.
                CDataBuffer.g_lstCAServerLDAPInfor = result.ldapInfoList;

                myCA.StartSearchAll();
            }
        }
        /// <summary>
        /// Wake-up data is used only in console and console trial modes. Hour and minute are padded
        /// to two digits, so 7 becomes "07".
        /// </summary>
        public void Response_GetSystemDataInfoWakeUp(CDataStrucServerInfor.GetSystemDataInfoWakeUp result)
        {
            // In other modes the response is dropped, including a failure.
            if (CLogin.CAUserMode == CEnum.CAMode.console || CLogin.CAUserMode == CEnum.CAMode.consoletrial)
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    myCA.ExtSettingUpdateWakeUpStatus(result.extNumber, result.bltime, result.hour.ToString("00"), result.minute.ToString("00"), result.schedule);
                }
                else if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
                {
                    myCA.AcquisitionFailForExtSetting();
                }
            }
        }
        /// <summary>
        /// Display lock status for an extension is applied in console modes only. A failure goes to
        /// the same shared acquisition-failure handler used by the other extension settings.
        /// </summary>
        public void Response_GetSystemDataInfoCallLockLog(CDataStrucServerInfor.GetSystemDataInfoCallLockLog result)
        {
            if (CLogin.CAUserMode == CEnum.CAMode.console || CLogin.CAUserMode == CEnum.CAMode.consoletrial)
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    myCA.ExtSettingUpdateDisplayLock(result.extNumber, result.bLock);
                }
                else if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
                {
                    myCA.AcquisitionFailForExtSetting();
                }
            }
        }
        /// <summary>
        /// Dial (remote) lock status is handled the same way as display lock. The same bLock field
        /// drives a different setting.
        /// </summary>
        public void Response_GetSystemDataInfoRemoteLock(CDataStrucServerInfor.GetSystemDataInfoRemoteLock result)
        {
            if (CLogin.CAUserMode == CEnum.CAMode.console || CLogin.CAUserMode == CEnum.CAMode.consoletrial)
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    myCA.ExtSettingUpdateDialLock(result.extNumber, result.bLock);
                }
                else if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
                {
                    myCA.AcquisitionFailForExtSetting();
                }
            }
        }
        /// <summary>
        /// Set results, together with the current bIsload flag, are forwarded only when the
        /// extension setting feature exists; otherwise they are discarded.
        /// </summary>
        public void Response_SetSystemDataInfoWakeUp(CDataStrucServerInfor.SetSystemDataInfoWakeUp result)
        {
            if (CDataBuffer.IsExtSettingFeatureExist)
            {
                myCA.SetExtensionDataResult(result, bIsload);
            }
        }
        /// <summary>
        /// Same forwarding as the wake-up set result, but for remote lock.
        /// </summary>
        public void Response_SetSystemDataInfoRemoteLock(CDataStrucServerInfor.SetSystemDataInfoRemoteLock result)
        {
            if (CDataBuffer.IsExtSettingFeatureExist)
            {
                myCA.SetExtensionDataResult(result, bIsload);
            }
        }
        /// <summary>
        /// Same forwarding, but for the password clear result.
        /// </summary>
        public void Response_SetSystemDataPasswordClear(CDataStrucServerInfor.SetSystemDataPasswordClear result)
        {
            if (CDataBuffer.IsExtSettingFeatureExist)
            {
                myCA.SetExtensionDataResult(result, bIsload);
            }
        }
        /// <summary>
        /// dial the outside call by receiving other side replacement
        /// </summary>
        /// <param name="dialingNumber"></param>
        public void OutsideLineGroupCall(string dialingNumber)
        {
            // The number is displayed first. Then a minimized window is restored, so the focus
            // calls that follow apply to a visible form.
            myCA.OutsideLineGroupCallDisplay(dialingNumber);
            if (this.WindowState == FormWindowState.Minimized)
            {
                RestoreWindowState();
            }
            // Focus moves to the CA view and then to the dial box text.
            myCA.Focus();
            myCA.FocusAfterDialBoxText();
        }

        /// <summary>
        /// Receives set cs ldap information   
        /// </summary>
        /// <param name="result"></param>
        public void Response_SetCAServerLdapInfoList(CDataStrucServerInfor.SetCAServerLdapInfoList result)
        {

        }

        /// <summary>
        /// A null list skips the merge, but progress is still reported below.
        /// </summary>
        public void Response_GetAllTenantSystemSpeedDial(List<CDataStructGetListMember.SystemSpeedDial> result)
        {
            if (result != null)
            {
                // The combined speed dial list is appended to only if it already exists; this
                // handler never creates it.
                if (CDataBuffer.g_lstAllTenantSpeedDial != null)
                    CDataBuffer.g_lstAllTenantSpeedDial.AddRange(result);

                // Speed dials are sorted into per-tenant lists only during acquisition.
                if (boAcquisitionPBXInfo == true)
                    foreach (CDataStructGetListMember.SystemSpeedDial speedDial in result)
                        AssignTenantNumber(speedDial);
            }

            // Progress is always reported as RequestComplete, because this response carries no
            // result code of its own.
            if (boAcquisitionPBXInfo == true)
            {
                bool boResultFlag = false;
                boResultFlag = this.CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetAllTenantSystemSpeedDial, CDataStrucMain.RequestCommonResult.RequestComplete, null);
                if (boResultFlag == false)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        /// <summary>
        /// receives information about master group change
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetSystemDataInfoSxdpMaster(CDataStrucPBXControl.GetSystemDataInfoSxdpMaster result)
        {
            // Sxdp master mapping updates are applied only on a LinkResult.
            if (result != null)
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult && result != null)
                {
                    // Maps the slave extension in ExtNumber to its master extension in
                    // SxdpMasterExtNumber.
                    CClsCallControl.UpdateMasterExtToSlaveExt(result.SxdpMasterExtNumber, result.ExtNumber);
                }//End if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult && result != null)
            }
        }
        /// <summary>
        /// receives response for getting all additional master extension on PBX that the current extension might belong to
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetAllSxdpMasterExtension(CDataStructGetListMember.GetAllSxdpMaster result)
        {
            // A null result skips both the mapping and the progress report.
            if (result != null)
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    // Each master/slave pair in the list is registered in turn.
                    foreach (CDataStructGetListMember.GetSxdpMaster masterExt in result.listSxdpMaster)
                    {
                        CClsCallControl.UpdateMasterExtToSlaveExt(masterExt.sxdpMasterExtension, masterExt.extensionNumber);
                    }
                }

                if (boAcquisitionPBXInfo == true)
                {
                    bool boResultFlag = false;
                    // Progress is reported under the GetSystemInformation entry, and the result's
                    // own reqResult is passed through.
                    boResultFlag = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult, null);
                    if (boResultFlag == false)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
        }
        /// <summary>
        /// generic response event handler for Exchange Keyword Schedule Response
        /// </summary>
        public void Response_GetExchangeScheduleKeywordList(CDataStrucServerInfor.GetExchangeScheduleKeywordList result)
        {

            // Acquisition progress is reported before the keyword list is applied.
            if (boAcquisitionPBXInfo == true)
            {
                bool boResultFlag = false;
                boResultFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetExchangeScheduleKeywordList, result.reqResult, result);
                if (boResultFlag == false)
                {
                    CAProgressingBar_acquiredFail();
                }
            }

            if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                if (result != null)
                {
                    // Builds the keyword function list from the received schedule keyword list.
                    MsExchangeKeywordFunctionList.GetInstance().SetupMsExchangeKeywordFunctionList(result);
                }
            }
        }
        /// <summary>
        /// generic response event handler for set keyword function list result
        /// </summary>
        public void Response_SetExchangeScheduleKeywordList(CDataStrucServerInfor.SetExchangeScheduleKeywordResult result)
        {
            // A failed set rolls the keyword table back to its backup. A result of None commits
            // the current table as the new backup. Any other result leaves both unchanged.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail) {
                MsExchangeKeywordFunctionList.GetInstance().rollBackDataTable();
            } else if (result.reqResult == CDataStrucMain.RequestCommonResult.None) {
                MsExchangeKeywordFunctionList.GetInstance().updateBackUpList();
            }
        }
        /// <summary>
        /// Assigns each speed dial to their own tenant number
        /// </summary>
        /// <param name="speedDial"></param>
        private void AssignTenantNumber(CDataStructGetListMember.SystemSpeedDial speedDial)
        {
            // Tenant numbers 1 to 8 each have their own list, created on first use. A speed dial
            // with any other tenant number is dropped.
            switch (speedDial.tenantNo)
            {
                case 1:
                    if (CDataBuffer.lstSpeedDialTenant1 == null)
                        CDataBuffer.lstSpeedDialTenant1 = new List<CDataStructGetListMember.SystemSpeedDial>();
                    CDataBuffer.lstSpeedDialTenant1.Add(speedDial);
                    break;
                case 2:
                    if (CDataBuffer.lstSpeedDialTenant2 == null)
                        CDataBuffer.lstSpeedDialTenant2 = new List<CDataStructGetListMember.SystemSpeedDial>();
                    CDataBuffer.lstSpeedDialTenant2.Add(speedDial);
                    break;
                case 3:
                    if (CDataBuffer.lstSpeedDialTenant3 == null)
                        CDataBuffer.lstSpeedDialTenant3 = new List<CDataStructGetListMember.SystemSpeedDial>();
                    CDataBuffer.lstSpeedDialTenant3.Add(speedDial);
                    break;
                case 4:
                    if (CDataBuffer.lstSpeedDialTenant4 == null)
                        CDataBuffer.lstSpeedDialTenant4 = new List<CDataStructGetListMember.SystemSpeedDial>();
                    CDataBuffer.lstSpeedDialTenant4.Add(speedDial);
                    break;
                case 5:
                    if (CDataBuffer.lstSpeedDialTenant5 == null)
                        CDataBuffer.lstSpeedDialTenant5 = new List<CDataStructGetListMember.SystemSpeedDial>();
                    CDataBuffer.lstSpeedDialTenant5.Add(speedDial);
                    break;
                case 6:
                    if (CDataBuffer.lstSpeedDialTenant6 == null)
                        CDataBuffer.lstSpeedDialTenant6 = new List<CDataStructGetListMember.SystemSpeedDial>();
                    CDataBuffer.lstSpeedDialTenant6.Add(speedDial);
                    break;
                case 7:
                    if (CDataBuffer.lstSpeedDialTenant7 == null)
                        CDataBuffer.lstSpeedDialTenant7 = new List<CDataStructGetListMember.SystemSpeedDial>();
                    CDataBuffer.lstSpeedDialTenant7.Add(speedDial);
                    break;
                case 8:
                    if (CDataBuffer.lstSpeedDialTenant8 == null)
                        CDataBuffer.lstSpeedDialTenant8 = new List<CDataStructGetListMember.SystemSpeedDial>();
                    CDataBuffer.lstSpeedDialTenant8.Add(speedDial);
                    break;
            }
        }
        #endregion //CA Services

        #region CA Server Event
        /// <summary>
        /// Event for CA Server's Contact Availability Event
        /// </summary>
        /// <param name="result"></param>
        public void Event_CAServerContactAvailabilityEvent(CDataStrucServerInfor.CAServerContactAvailabilityEvent result)
        {
            // Availability events that arrive while myCA is null are ignored.
            if (myCA != null)
                myCA.UpdateComContactAvailability(result);
        }//End of Event_CAServerContactAvailabilityEvent
        #endregion CA Server Event

        #region CS CTI Server Event
        /// <summary>
        /// A prompted event opens or replaces the callback window for an ID. A non-prompted event
        /// only switches an existing window to its timeout mode.
        /// </summary>
        public void Event_CallBackNotificationEvent(CDataStrucServerInfor.CallBackNotificationEvent result)
        {
            Point st_CallBackPosition = new Point();
            if (result.prompted == true)
            {
                // A window already open for the same ID is closed, disposed and removed, and its
                // balloon is closed, before a new one is built. This keeps the htCallBack.Add
                // below from meeting a duplicate key.
                if (htCallBack.ContainsKey(result.ID))
                {

                    if (htCallBack[result.ID] != null)
                    {
                        ((Form)htCallBack[result.ID]).Close();
                        ((Component)htCallBack[result.ID]).Dispose();
                    }
                    htCallBack.Remove(result.ID);

                    CWindowsMediaPlayer.GetPlayerInstance().CloseBalloon(result.ID.ToString());

                }

                // The callback form is given the function key panel.
                CCallControl_CallBack st_CallBack = new CCallControl_CallBack(myCA.m_FunctionKey);
                st_CallBack.ID = result.ID;

                // An extension (DN) callback gets a caller name and contact image. Trunk and
                // undefined devices instead get CO line info looked up from deviceNumber.
                if (result.deviceIDType == (int)ConstantAPI.CSTADeviceIDType.DN)
                {
                    st_CallBack.StrCallBackNumber = result.dialingNumber;
                    string keyName = "Phone";
                    st_CallBack.StrCallBackName = CClsCallControl.GetCallerName(result.dialingNumber, keyName, null);
                    DataRow drw = CClsCallControl.GetContactRow(result.dialingNumber, keyName);
                    if (drw != null)
                    {
                        st_CallBack.StrImagepath = drw["Image_URL"].ToString(); // image_URl
                        // CancelEdit discards any pending BeginEdit changes on the returned
                        // contact row.
                        drw.CancelEdit();
                    }
                    st_CallBack.CurrentUIMode = CEnum.CallbackUIMode.EXT_Callback;
                }
                else if (result.deviceIDType == (int)ConstantAPI.CSTADeviceIDType.Trunk)
                {
                    st_CallBack.StrCallBackNumber = result.dialingNumber;
                    st_CallBack.StrCOInfo = CClsCallControl.GetCOLineInfo(result.deviceNumber.ToString(), true);
                    st_CallBack.CurrentUIMode = CEnum.CallbackUIMode.CO_Callback;
                }
                else if (result.deviceIDType == (int)ConstantAPI.CSTADeviceIDType.Undefined)
                {
                    st_CallBack.StrCallBackNumber = result.dialingNumber;
                    st_CallBack.StrCOInfo = CClsCallControl.GetCOLineInfo(result.deviceNumber.ToString(), true);
                    st_CallBack.CurrentUIMode = CEnum.CallbackUIMode.CO_Callback;
                }
                else
                {
                    // An unknown device type is only logged. The form is still stored and shown
                    // without a number or mode.
                    CErrorLog.writeError("[CMAIN-CALLBACK] Unknown device call back.");
                }

                // The form is stored before it is shown, so a later timeout event for this ID can
                // find it.
                htCallBack.Add(result.ID, st_CallBack);
                // Gets the form's position without the function key adjustment; that adjustment is
                // applied just below only when the function key panel exists.
                st_CallBackPosition = GetWindowPosition(false);

                if (myCA.m_FunctionKey != null)
                {
                    // Size is a struct, so js is a copy. Its height is set to 668 only for the
                    // position calculation, and the form's own size is not changed.
                    Size js = st_CallBack.Size;
                    js.Height = 668;
                    myCA.m_FunctionKey.AdjustPositionForFunctionKey(ref st_CallBackPosition, js);
                }
                st_CallBack.Location = st_CallBackPosition;

                // The pop-up mode is read from the first row of the option table. In balloon mode
                // the form is handed to the balloon and strLastCallID is not updated.
                if ((int)CDataBuffer.dtblOption.Rows[0]["Call_PopUp"] == (int)ConstantAPI.CO_PopUpMode.Balloon)
                {
                    CWindowsMediaPlayer.GetPlayerInstance().PopUpBalloon(st_CallBack);
                }
                else
                {
                    CDataBuffer.strLastCallID = result.ID.ToString();
                    st_CallBack.Show();
                    st_CallBack.Activate();
                }
            }
            else
            {
                // A timeout for an ID with no stored form is ignored. The form stays in htCallBack
                // after being reshown.
                if (htCallBack.ContainsKey(result.ID))
                {
                    if (result.deviceIDType == (int)ConstantAPI.CSTADeviceIDType.DN)
                    {
                        ((CCallControl_CallBack)htCallBack[result.ID]).CurrentUIMode = CEnum.CallbackUIMode.EXT_Timeout;
                    }
                    else if (result.deviceIDType == (int)ConstantAPI.CSTADeviceIDType.Trunk)
                    {
                        ((CCallControl_CallBack)htCallBack[result.ID]).CurrentUIMode = CEnum.CallbackUIMode.CO_TimeOut;
                    }
                    else if (result.deviceIDType == (int)ConstantAPI.CSTADeviceIDType.Undefined)
                    {
                        ((CCallControl_CallBack)htCallBack[result.ID]).CurrentUIMode = CEnum.CallbackUIMode.CO_TimeOut;
                    }
                    else
                    {
                        CErrorLog.writeError("[CMAIN-CALLBACK] Unknown device call back.");
                    }

                    // The reshown timeout form follows the same pop-up mode rule as a new
                    // callback.
                    if ((int)CDataBuffer.dtblOption.Rows[0]["Call_PopUp"] == (int)ConstantAPI.CO_PopUpMode.Balloon)
                    {
                        CWindowsMediaPlayer.GetPlayerInstance().PopUpBalloon(((CCallControl_CallBack)htCallBack[result.ID]));
                    }
                    else
                    {
                        ((CCallControl_CallBack)htCallBack[result.ID]).Show();
                        ((CCallControl_CallBack)htCallBack[result.ID]).Activate();
                        // In window mode strLastCallID is set here too, so it tracks the most
                        // recent callback shown as a window.
                        CDataBuffer.strLastCallID = result.ID.ToString();
                    }
                }
            }

        }

        /// <summary>
        /// Data change events lead to a refetch only for the user's own extension. The other data
        /// types listed are received and ignored.
        /// </summary>
        public void Event_CAServerDataChangedEvent(CDataStrucServerInfor.CAServerDataChangedEvent result)
        {
            switch (result.userDataType)
            {
                case CDataStrucServerInfor.CAServerDataChanged_UserDataType.OtherSoftwareSettings:
                    if (result.diallingNumber == CDataBuffer.strExt)
                    {
                        // Asks the server again for the function list of the own extension.
                        CClientEngineClientIF.GetCAServerFunctionList(CDataBuffer.strExt);
                    }
                    break;
                case CDataStrucServerInfor.CAServerDataChanged_UserDataType.ICallLog:
                    break;
                case CDataStrucServerInfor.CAServerDataChanged_UserDataType.CommonContact:
                    break;
                case CDataStrucServerInfor.CAServerDataChanged_UserDataType.MassageInfo:
                    break;
                case CDataStrucServerInfor.CAServerDataChanged_UserDataType.UserProfile:  //ignore other user's data change event
                    if (result.diallingNumber == CDataBuffer.strExt)
                    {
                        // Asks the server again for the user profile of the own extension.
                        CClientEngineClientIF.GetCAServerUserProfile(CDataBuffer.strExt);
                    }
                    break;
            }
        }

        public void Event_ServiceCompletionFailureEvent(CDataStrucPBXEvent.ServiceCompletionFailureEvent result)
        {
            // Failures on other parties' connections are ignored. For the own extension, a warning
            // that the feature is unavailable is shown.
            if (result.connectionDialingNumber == CDataBuffer.strExt)
            {                
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FEATURENOTAVAILABLE, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Warning);
            }
        }
        public void Event_DeviceCallStatusEvent(CDataStrucPBXEvent.DeviceCallStatusEventResult result)
        {
            // The status event is queued as a CallEvent instead of being handled here. The table
            // and console updates are in OnEvent_DeviceCallStatusEvent, which takes the same
            // result type.
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.DeviceCallStatusEvent, null, result));
        }
        public void OnEvent_DeviceCallStatusEvent(CDataStrucPBXEvent.DeviceCallStatusEventResult result)
        {
            // First pass, in every mode: each UNPARKED event removes the matching rows from the
            // parked call table.
            foreach (CDataStrucPBXEvent.DeviceCallStatusEvent iter in result.ListDeviceCallStatusEvent)
            {
                if (iter.statusType == CDataStrucMain.DeviceCallStatusType.PARKED)
                {
                    if (iter.action == CDataStrucMain.DeviceCallStatusAction.UNPARKED)
                    {
                        if (CDataBuffer.dtblParkedCall != null && CDataBuffer.dtblParkedCall.Rows.Count > 0)
                        {
                            // Walking from the last row down means a row that is removed outright
                            // never makes the loop skip the row after it.
                            for (int rows = CDataBuffer.dtblParkedCall.Rows.Count - 1; rows >= 0; rows--)
                            {
                                // Rows already marked Deleted are skipped, because reading a field
                                // of a deleted row throws DeletedRowInaccessibleException. Column
                                // 1 is compared as text with the device number.
                                if (CDataBuffer.dtblParkedCall.Rows[rows].RowState != DataRowState.Deleted && CDataBuffer.dtblParkedCall.Rows[rows][1].ToString() == iter.deviceNumber.ToString())
                                {
                                    // Delete on a row that was Added removes it from the
                                    // collection at once, shifting only later rows, which were
                                    // already visited; rows loaded or accepted earlier are only
                                    // marked Deleted and stay in place.
                                    CDataBuffer.dtblParkedCall.Rows[rows].Delete();
                                }
                            }
                        }
                    }
                }
            }

            // Second pass, only when a console exists and the mode is console or console trial. It
            // mirrors park and unpark actions into the console's park slots.
            if (myConsole != null)
            {
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                {
                    foreach (CDataStrucPBXEvent.DeviceCallStatusEvent iter in result.ListDeviceCallStatusEvent)
                    {
                        if (iter.statusType == CDataStrucMain.DeviceCallStatusType.PARKED)
                        {
                            if (iter.action == CDataStrucMain.DeviceCallStatusAction.PARKED)
                            {
                                string strDeviceNumber = string.Empty;
                                string strCallerName = string.Empty;
                                // Caller name and number are filled only for extensions. Other
                                // parked devices are added with both as empty strings.
                                if (iter.deviceIDType == CDataStrucMain.DeviceIDType.Extension)
                                {
                                    strDeviceNumber = iter.dialingNumber;                                   
                                    strCallerName = CClsCallControl.GetCallerName(strDeviceNumber,"Phone",null);
                                }
                                // parkArea is 1-based and console slots are 0-based, so park area
                                // 1 maps to slot 0.
                                myConsole.AddParkCall(iter.parkArea - 1, strCallerName, strDeviceNumber, iter.parkCallID);

                            }
                            else if (iter.action == CDataStrucMain.DeviceCallStatusAction.UNPARKED)
                            {
                                // Unparking clears the slot by area only; the call ID is not
                                // checked.
                                myConsole.RemoveParkCall(iter.parkArea - 1);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event_ButtonPressEvent
        /// </summary>
        /// <param name="result"></param>
        public void Event_ButtonPressEvent(CDataStrucPBXEvent.ButtonPressEvent result)
        {
            // The conference size is read before the extension check, from the shared call control
            // instance.
            int sizeOfConference = CClsCallControl.GetCallControlInstance().listConferenceList.Count;

            // Handle PF key event for own extension only.
            if (result.extensionNo.Equals(CDataBuffer.strExt))
            {
                switch (result.button)
                {
                    // The hardware Conference key puts the call mode into initial conference.
                    case (int)ConstantAPI.HW_PFKey.Conference: // Conference
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_INTIALCONFERENCE;
                        break;

                    case (int)ConstantAPI.HW_PFKey.Transfer: // Transfer
                        // Do not allow to transfer call if there are already 3 parties in a conference call.
                        if (sizeOfConference < 3)
                            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_TRANSFER;
                        // When the transfer is refused, the call mode keeps its previous value.
                        break;
                }
            }
        }

        /// <summary>
        /// The schedule list event carries no data, and no action is taken on it.
        /// </summary>
        public void Event_GetScheduleListEvent()
        {
        }
        #endregion //CS CTI Server Event
        #endregion //API Response Events
    }
}
