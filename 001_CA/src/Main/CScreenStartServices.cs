/*
 * Applies PBX status events (CA login state, absent messages, forward/DND settings, ICD group
 * agent states and line states) to the contact display of the main screen, and drives the progress
 * bar shown while these statuses are first acquired. Events for the own server (ascId equal to the
 * own server type or OwnServerAscId) are stored through the ContactStatusCtrl singleton. Events
 * for other servers are written into that server's common contact DataTable, fetched from
 * CBaseNetworkDataInfo and looked up by extension number. While bIsAcq is set, several handlers
 * only store the status. Otherwise they also call SetupContactStatus to redraw the contact, and
 * some ask call control to recheck its CA status list. During acquisition NextAPICall chains the
 * requests (absent message, then forward/DND, then login state), and each status arrival steps the
 * progress bar through UpdateProgressBar(true) until the login-state counter runs out and the
 * contact master table is rebuilt.
 */
using CA.Functionlist;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CA.CallControl;
using CA.Common;
using CA.DataBase;
using CA.Login;
using CA.NetworkDataStorage;
using ClientEngine;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CDialog;
using LoggerIF;
using Enum = System.Enum;

namespace CA.Main
{
    partial class CScreen
    {

        /// <summary>
        /// Row of the contact currently being handled. Assigning a new row first calls CancelEdit
        /// on the previous one, so any pending edit on the old row is rolled back instead of
        /// staying open once the reference is replaced. A null previous row is skipped.
        /// </summary>
        private DataRow currentContact
        {
            get { return _currentContact; }
            set
            {
                if (!(_currentContact == null))
                    _currentContact.CancelEdit();
                _currentContact = value;
            }
        }

        #region LoginState
        /// <summary>
        /// Applies a batch of CA login states. For the own server it stores them in
        /// ContactStatusCtrl. For any other server it writes each state into the ExtStatus column
        /// of that server's common contact table. Entries whose extension is not in the table are
        /// skipped, and exceptions are only logged.
        /// </summary>
        internal void LoginState(List<CDataStrucPBXControl.CALoginState> lstLoginState, int ascId)
        {
            try
            {
                // A null list carries nothing to apply, so the method returns without touching any
                // state.
                if (lstLoginState == null) return;
                if (ascId == CDataStrucServerInfor.serverType.ownServer)
                {
                    if (bIsAcq)
                    {
                        // During acquisition the whole list goes to ContactStatusCtrl in one call,
                        // and no contact is redrawn or rechecked by call control here.
                        ContactStatusCtrl.m_singleton.SetCALoginStatus(lstLoginState);
                    }
                    else
                    {
                        foreach (CDataStrucPBXControl.CALoginState var in lstLoginState)
                        {
                            ContactStatusCtrl.m_singleton.SetCALoginStatus(var.kmeExtNumber, var.kmeCaType);
                            // Outside acquisition each entry is stored and redrawn one at a time,
                            // so the display follows every extension in the list.
                            SetupContactStatus(var.kmeExtNumber, ascId, CEnum.PresenceStatus.LoginLogout);

                            // This reduces to "not user mode, or server mode": in supervisor or
                            // other modes the call-control list is always rechecked, and in user
                            // mode only when the client runs in server mode.
                            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.user ||
                                (CDataBuffer.CurrentCAMode == CEnum.CAMode.user && CDataBuffer.boIsServerMode))
                            {
                                CA.CallControl.CClsCallControl.GetCallControlInstance().CheckCAStatusList(var.kmeExtNumber, ascId);
                            }

                        }
                    }
                }
                else
                {
                    // The cached value is cast with "as", so a missing entry or one that is not a
                    // DataTable gives null, and the whole batch is then ignored.
                    DataTable dt = CBaseNetworkDataInfo.m_Singleton.Get(ascId, CstaAPICallType.CommonContactList) as DataTable;

                    DataRow dr = null;
                    if (dt != null)
                    {
                        foreach (CDataStrucPBXControl.CALoginState var in lstLoginState)
                        {
                            // Rows.Find searches the table's primary key, so the table must be
                            // keyed by extension number for the lookup to succeed.
                            dr = dt.Rows.Find(var.kmeExtNumber);
                            if (dr != null)
                            {
                                dr["ExtStatus"] = var.kmeCaType;
                                // AcceptChanges marks the edited row Unchanged, so the status
                                // write does not stay pending as a modification of the cached
                                // table.
                                dr.AcceptChanges();
                                SetupContactStatus(var.kmeExtNumber, ascId, CEnum.PresenceStatus.LoginLogout);
                                if (CDataBuffer.CurrentCAMode != CEnum.CAMode.user ||
                                    (CDataBuffer.CurrentCAMode == CEnum.CAMode.user && CDataBuffer.boIsServerMode))
                                {
                                    CA.CallControl.CClsCallControl.GetCallControlInstance().CheckCAStatusList(var.kmeExtNumber, ascId);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen-LoginState]{0}", ex.Message));
            }
        }
        #endregion

        #region UpdateProgressBar

        /// <summary>
        /// Handles progress during status acquisition. With false, the acquisition is ended:
        /// pending API requests are cleared, the dialog is closed, boUpdateAbsent and the copy-PBX
        /// flag are reset and the dialog is disposed. Because boUpdateAbsent is then false, the
        /// second block is skipped in the same call. With true, the bar is stepped, and the contact
        /// master table is finalised once CounterLoginState has reached zero or below.
        /// </summary>
        internal void UpdateProgressBar(Boolean bIsFail)
        {
            try
            {
                if (bIsFail == false)
                {
                    // Pending requests are dropped first, so no further status replies continue
                    // the acquisition chain after it has been ended.
                    CClientEngineClientIF.ClearAllPendingAPIRequest();
                    if (ProgressBarDialog != null)
                    {
                        ProgressBarDialog.Close();
                    }
                    CDataBuffer.boUpdateAbsent = false;
                    // Both counters get the same value in one chained assignment.
                    CDataBuffer.CounterAbsent = CDataBuffer.CounterLoginState = -123;
                    CA.Contact.CCpyPBXList.GetInstance().m_CopyPBX = false;
                    UpdateProgressBarDipose();
                }
                // This block only runs while an acquisition is marked in progress. For example,
                // after a call with false the flag is already cleared and nothing below happens.
                if (CDataBuffer.boUpdateAbsent)
                {
                    // Finalising happens once the login-state counter is zero or below. Until then
                    // each call only advances the bar.
                    if (CDataBuffer.CounterLoginState <= 0)
                    {
                        if (ProgressBarDialog != null)
                        {
                            ProgressBarDialog.Close();
                        }
                        UpdateProgressBarDipose();
                        // In server mode with a PBX copy requested, the Common rows of the Main
                        // table are replaced by the server's common contact list and the table is
                        // re-indexed. Otherwise the temporary buffer is sent through CWrapManager
                        // and the imported personal and speed-dial rows are cleaned, depending on
                        // the copy flag.
                        if (CDataBuffer.boIsServerMode && CA.Contact.CCpyPBXList.GetInstance().m_CopyPBX)
                        {
                            // The DataTableCollection name indexer returns null for a missing
                            // table. In that case the delete step is skipped, but the rebuild
                            // below still runs.
                            if (CDataBuffer.g_dsContactListInfo.Tables["Main"] != null)
                            {
                                // The filter is built by joining strings; ContactType holds the
                                // enum's number (as the other ContactType filters compare it).
                                DataRow[] DelRows = CDataBuffer.g_dsContactListInfo.Tables["Main"].Select("ContactType = '" + (int)CEnum.CAContactType.Common + "'");
                                // Select returns a separate array, so removing rows from the table
                                // while looping over that array does not disturb the loop.
                                foreach (DataRow row in DelRows)
                                    CDataBuffer.g_dsContactListInfo.Tables["Main"].Rows.Remove(row);
                            }
                            SetupCommonContactToMasterTable(CDataBuffer.g_dtServerComContactList,
                                "Main");
                            IndexContactMasterTable();
                        }
                        else
                        {
                            CWrapManager.ContactList(CDataBuffer.TempBuffer, 0, false, false);

                            CleanMasterTableImportFromPersonalSpeedDial(CA.Contact.CCpyPBXList.GetInstance().m_CopyPBX);
                        }
                        // Only supervisor mode keeps ICD group columns, so both the Main and
                        // MYList tables are recomputed and the supervisor count refreshed after
                        // the rebuild.
                        if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                        {
                            UpdateContactMasterTableICDGroup("Main");
                            UpdateContactMasterTableICDGroup("MYList");
                            SupervisorCount();
                        }

                        // A non-empty search is reapplied so the filtered grid shows rows from the
                        // rebuilt table instead of stale ones.
                        if (!string.IsNullOrEmpty(SearchText))
                        {
                            UpdateFilteredContactListView();
                            tbSearchBox_UpdateSearchGridViewMainMenu(null, null);
                        }                        

                        // Clearing the copy flag keeps a later finalisation from repeating the
                        // common-contact rebuild.
                        CA.Contact.CCpyPBXList.GetInstance().m_CopyPBX = false;
                    }
                    // The step runs whenever the dialog reference is still non-null, including
                    // right after the finalising branch above.
                    if (ProgressBarDialog != null)
                    {
                        ProgressBarDialog.UpdateProgressBarStep();
                        // The bar wraps when it reaches 200. For example, a step that lands on 200
                        // is reset to 0, so the bar keeps cycling however many replies arrive.
                        if (ProgressBarDialog.ProgressBar.Value == 200)
                        {
                            ProgressBarDialog.ProgressBar.Value = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen - UpdateProgressBar] " + ex.Message.ToString());
            }

        }
        #endregion

        #region NextAPICall
        /// <summary>
        /// Advances the acquisition chain after a reply. After the absent-message list it requests
        /// forward/DND for the own server, and after forward/DND it requests the CA login states.
        /// When a request cannot be issued (the call returns false), UpdateProgressBar(false) ends
        /// the acquisition. Other API values do nothing.
        /// </summary>
        internal void NextAPICall(CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList currAPI)
        {
            switch (currAPI)
            {
                case CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetAbsentMessage:
                    {
                        if (!CClientEngineClientIF.GetAllFwdDnd(CDataStrucServerInfor.serverType.ownServer))
                        {
                            UpdateProgressBar(false);
                        }
                    }
                    break;
                case CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetFwdDnd:
                    {
                        if (!CClientEngineClientIF.GetCALoginState(""))
                        {
                            UpdateProgressBar(false);
                        }
                    }
                    break;
            }
        }
        #endregion

        #region AbsentMessage

        /// <summary>
        /// Applies an absent message for an extension. Cross-thread calls are queued to the UI
        /// thread, which reruns this method with the same arguments. For the own server the message
        /// is stored in ContactStatusCtrl, and if it is the user's own extension the function list,
        /// icon, idle timer and UM presence number are updated too. For other servers the AbsentMsg
        /// column of the matching common contact row is set.
        /// </summary>
        internal void AbsentMessage(String strExtNum, String strAbsentMsg, int ascId, int umPresenceNo)
        {
            try
            {
                // This progress update runs only on the UI thread. A cross-thread call skips it
                // here and performs it once after re-entering through BeginInvoke.
                if (CDataBuffer.boUpdateAbsent && !InvokeRequired)
                {
                    UpdateProgressBar(true);
                }

                if (InvokeRequired)
                {
                    // BeginInvoke queues the call and returns at once, so the caller's thread
                    // never waits for the UI work.
                    BeginInvoke(new Delegate_AbsentMessage(AbsentMessage), new object[] { strExtNum, strAbsentMsg, ascId, umPresenceNo });
                }
                else
                {
                    if (ascId == CDataStrucServerInfor.serverType.ownServer)
                    {
                        if (ContactStatusCtrl.m_singleton.SetAbsentMessageStatus(strExtNum, strAbsentMsg)) { }
                        if (strExtNum == CDataBuffer.strExt)
                        {
                            // The automatic-absent flag survives only a 16-character message whose
                            // last character is '*'. Any other message, including the empty one,
                            // clears it.
                            if (bCAsetAutoAbsentMsg)
                            {
                                if (strAbsentMsg.Length == 16 && strAbsentMsg[15] == '*')
                                { }
                                else
                                    bCAsetAutoAbsentMsg = false;
                            }
                            // The raw message, empty or not, is kept in the function list's Tag
                            // and the icon state before any display substitution.
                            dmFunctionList.Tag = strAbsentMsg;

                            AbsentMessageIcon.currAbsentMsg = strAbsentMsg;
                            // This check must run before the empty message is replaced below.
                            // Clearing the message while automatic absence is set restarts the
                            // idle timer.
                            if (bIsAutoAbsentMsgSet && strAbsentMsg == "")
                            {
                                IdleTimer.Start();
                            }
                            // An empty message means no absent text. The icon is given the
                            // localized available text instead, but the stored values above keep
                            // the empty string.
                            if (strAbsentMsg == "") { strAbsentMsg = CConstant.GetInstance.FL_AVAILABLE; }
                            UpdateActiveAbsentMsgIcon(strAbsentMsg);
                            CDataBuffer.UMPresenceNo = umPresenceNo;
                        }
                    }
                    else
                    {
                        // Network contacts keep their absent text in the shared common contact
                        // row. A missing row is skipped.
                        DataRow drComContact = SelectOwnOrNetworkComContact(strExtNum, ascId);
                        if (drComContact != null)
                        {
                            drComContact["AbsentMsg"] = strAbsentMsg;
                            drComContact.AcceptChanges();
                        }
                        drComContact = null;
                    }
                    // The redraw is skipped during acquisition and in user mode, where the stored
                    // value is used later.
                    if (!bIsAcq && CDataBuffer.CurrentCAMode != CEnum.CAMode.user)
                    {
                        SetupContactStatus(strExtNum, ascId, CEnum.PresenceStatus.AbsentMessage);
                    }

                    // Same mode rule as in LoginState: any non-user mode, or user mode in server
                    // mode, triggers the call-control recheck.
                    if (CDataBuffer.CurrentCAMode != CEnum.CAMode.user ||
                            (CDataBuffer.CurrentCAMode == CEnum.CAMode.user && CDataBuffer.boIsServerMode))
                    {
                        CA.CallControl.CClsCallControl.GetCallControlInstance().CheckCAStatusList(strExtNum, ascId);
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen-AbsentMessage] " + ex.Message.ToString());
            }

        }
        #endregion

        #region ForwardSetting

        /// <summary>
        /// Applies a forward/DND setting. For the own server it goes to ContactStatusCtrl, and for
        /// the user's own extension it is also copied into currentFwdDNDInfo. For other servers it
        /// is written to the common contact row. Unlike AbsentMessage, this method does not switch
        /// to the UI thread itself.
        /// </summary>
        internal void ForwardSetting(CDataStructGetListMember.GetFwdDnd fwdDnd, int ascId)
        {
            CDebugLog.writeInfo("[MAIN] Forward DND setting Change.");
            try
            {
                // Each forward/DND reply during acquisition counts as one progress step.
                if (CDataBuffer.boUpdateAbsent)
                {
                    UpdateProgressBar(true);
                }

                if (ascId == CDataStrucServerInfor.serverType.ownServer)
                {
                    if (ContactStatusCtrl.m_singleton.SetFwdDNDStatus(fwdDnd)) { }
                    if (fwdDnd.extensionNumber == CDataBuffer.strExt)
                    {
                        // All six forward/DND fields of the own extension are copied before
                        // UpdateSelfFwdDND, which presents the user's own setting.
                        currentFwdDNDInfo.extDialNumber = fwdDnd.extFwdDiallingNo;
                        currentFwdDNDInfo.extFwdStatus = fwdDnd.extFwdStatus;
                        currentFwdDNDInfo.extType = fwdDnd.extType;
                        currentFwdDNDInfo.intDialNumber = fwdDnd.intFwdDiallingNo;
                        currentFwdDNDInfo.intFwdStatus = fwdDnd.intFwdStatus;
                        currentFwdDNDInfo.intType = fwdDnd.intType;
                        UpdateSelfFwdDND();
                    }
                }
                else
                {
                    DataRow drComContact = SelectOwnOrNetworkComContact(fwdDnd.extensionNumber, ascId);
                    if (drComContact != null)
                    {
                        // The raw structure is not stored. FwdDNDValidation turns it and the
                        // server id into the value the FwdDND column holds.
                        drComContact["FwdDND"] = ContactStatusCtrl.m_singleton.FwdDNDValidation(fwdDnd, ascId);
                        drComContact.AcceptChanges();
                        drComContact = null;
                    }
                }
                if (!bIsAcq && CDataBuffer.CurrentCAMode != CEnum.CAMode.user)
                {
                    SetupContactStatus(fwdDnd.extensionNumber, ascId, CEnum.PresenceStatus.ForwardDND);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen - ForwardSetting] " + ex.Message.ToString());
            }
        }

        #endregion
        #region ICDGroup

        /// <summary>
        /// Shows a modal warning with only an OK button, listing likely causes when the requested
        /// wrap-up state was not reached. The dialog result is not used.
        /// </summary>
        private void FailChangeWrapUpStatus()
        {
            DialogResult r = CMessageBox.GetInstances().showMsg(
            "Wrap up Status cannot be changed\n\rCause is one of followings\n\r"
            + "- Wrap up feature number is not assigned in PBX\n\r"
            + "- Paired telephone is not PT\n\r"
            + "PT is not connected with PBX\n\r",
            CMessageBox.buttontype.OKOnly,
            "Error Change Wrap Up Status",
            CMessageBox.iconType.Warning);
        }

        /// <summary>
        /// Maps the own line status to the ICD agent status. An Available line while in Wrap_Up or
        /// Not__Ready leaves the status unchanged and sends no notification, so going on-hook does
        /// not end those states. Otherwise Available becomes Ready, Ringing becomes Ringing, and
        /// Mydn_Busy becomes Talking unless all-agent status is Not__Ready. Any other line status
        /// keeps the current status, but ICDGroupStatusChanged still runs.
        /// </summary>
        internal void ICDGroupUpdateDevLineStatus(CDataStrucMain.LineStatus status)
        {
            if ((CDataBuffer.CurrentStatus == CEnum.ICDStatus.Wrap_Up || CDataBuffer.CurrentStatus == CEnum.ICDStatus.Not__Ready) && status.Equals(CDataStrucMain.LineStatus.Available))
            {
            }
            else
            {
                if (status.Equals(CDataStrucMain.LineStatus.Available))
                {
                    CDataBuffer.CurrentStatus = CEnum.ICDStatus.Ready;
                }
                else if (status.Equals(CDataStrucMain.LineStatus.Mydn_Busy))
                {
                    if (CDataBuffer.AllAgentStatus != CEnum.ICDStatus.Not__Ready)
                        CDataBuffer.CurrentStatus = CEnum.ICDStatus.Talking;
                }
                else if (status.Equals(CDataStrucMain.LineStatus.Ringing))
                {
                    CDataBuffer.CurrentStatus = CEnum.ICDStatus.Ringing;
                }
                ICDGroupStatusChanged();
            }
        }
        
        /// <summary>
        /// Applies the all-agent status event to the user's own agent state, switching to the UI
        /// thread first if needed. Only the own extension's entry is used. Its value is unboxed as
        /// int: 0 Ready, 1 NotReady, 2 Talking, 3 WorkingAfterCall, and other values change nothing
        /// before the notification.
        /// </summary>
        internal void ICDGroupCheckStatus(CDataStrucPBXEvent.AllAgentLoginStatusEvent result)
        {
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new Delegate_UpdateICDGroupStatus(ICDGroupCheckStatus), new object[] { result });
                }
                else
                {
                    Hashtable htCurLogStatus = result.htAgentState;
                    // The method returns right after handling the own extension, so
                    // ICDGroupStatusChanged runs at most once per event, and not at all if the own
                    // extension is absent.
                    foreach (string k in result.htAgentState.Keys)
                    {
                        if (k == CDataBuffer.strExt)
                        {
                            // A non-empty strDialICDFeatDigits means a state change was just
                            // dialled. Its fourth character gives the requested state ('1' expects
                            // 1, '0' expects 0), and a mismatch shows the failure dialog. A string
                            // shorter than four characters throws here, and the catch logs it.
                            if (strDialICDFeatDigits != "")
                            {
                                if (strDialICDFeatDigits.Substring(3, 1) == "1"
                                    && !((int)htCurLogStatus[k] == 1))
                                {
                                    //Fail 
                                    FailChangeWrapUpStatus();
                                }
                                else if (strDialICDFeatDigits.Substring(3, 1) == "0"
                                    && (int)htCurLogStatus[k] != 0)
                                {
                                    //Fail                                    
                                    FailChangeWrapUpStatus();
                                }
                                // The dialled digits are cleared after one check, so later events
                                // are not compared against an old request.
                                strDialICDFeatDigits = "";
                            }


                            // Talking only overrides Not__Ready and Wrap_Up. Ready or Ringing are
                            // left to the line-status path.
                            if ((int)htCurLogStatus[k] == 2)
                            {
                                //Talking
                                CDataBuffer.AllAgentStatus = CEnum.ICDStatus.Talking;

                                if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Not__Ready || CDataBuffer.CurrentStatus == CEnum.ICDStatus.Wrap_Up)
                                {
                                    CDataBuffer.CurrentStatus = CEnum.ICDStatus.Talking;
                                }
                            }
                            else if ((int)htCurLogStatus[k] == 0)
                            {
                                //Ready
                                CDataBuffer.AllAgentStatus = CEnum.ICDStatus.Ready;

                                // On NodalPlm and MobileNodalPlm ports, Ready always wins. On
                                // other ports, Ready does not override Talking or Ringing.
                                switch (CDataBuffer.Port_Type)
                                {
                                    case CDataStrucMain.PortType.NodalPlm:
                                    case CDataStrucMain.PortType.MobileNodalPlm:
                                        CDataBuffer.CurrentStatus = CEnum.ICDStatus.Ready;
                                        break;
                                    default:
                                        if (CDataBuffer.CurrentStatus != CEnum.ICDStatus.Talking && CDataBuffer.CurrentStatus != CEnum.ICDStatus.Ringing)
                                        {
                                            CDataBuffer.CurrentStatus = CEnum.ICDStatus.Ready;
                                        }
                                        break;
                                }
                            }
                            else if ((int)htCurLogStatus[k] == 1)
                            {
                                //NotReady
                                if (ICDLoginLogoutState != CEnum.ICDGroupLoginState.AllLogout)
                                {
                                    if (CDataBuffer.CurrentStatus != CEnum.ICDStatus.Not__Ready)
                                    {
                                        CDataBuffer.AllAgentStatus = CEnum.ICDStatus.Not__Ready;

                                        CDataBuffer.CurrentStatus = CEnum.ICDStatus.Not__Ready;
                                        AutoDisplayICDGroup();
                                    }
                                }
                            }
                            else if ((int)htCurLogStatus[k] == 3)
                            {
                                //WorkingAfterCall
                                if (ICDLoginLogoutState != CEnum.ICDGroupLoginState.AllLogout)
                                {
                                    // WorkingAfterCall sets the all-agent status to Not__Ready but
                                    // the current status to Wrap_Up, and only on a change while
                                    // not fully logged out.
                                    if (CDataBuffer.CurrentStatus != CEnum.ICDStatus.Wrap_Up)
                                    {
                                        CDataBuffer.AllAgentStatus = CEnum.ICDStatus.Not__Ready;
                                        CDataBuffer.CurrentStatus = CEnum.ICDStatus.Wrap_Up;
                                        AutoDisplayICDGroup();
                                    }
                                }
                            }

                            ICDGroupStatusChanged();
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen] - ICDGroupCheckStatus " + ex.Message.ToString());
            }
        }
        #endregion

        #region ICDGroupCheckStatus
        /// <summary>
        /// Forces Talking when the stored call state string is exactly "Talking". Otherwise the
        /// current status is kept, and the ICD status notification is raised in both cases.
        /// </summary>
        internal void ICDGroupCheckStatus()
        {

            if (CDataBuffer.strCallState.Equals("Talking"))
            {
                CDataBuffer.CurrentStatus = CEnum.ICDStatus.Talking;

            }

            ICDGroupStatusChanged();
        }
        #endregion

        #region ICDGroupExtStatus

        /// <summary>
        /// Applies agent states of all ICD group members. During acquisition they are only stored
        /// through saveICDGStatus. Otherwise each extension goes through ICDSupervisorUpdate, and a
        /// contact is redrawn only when that call reports a stored change.
        /// </summary>
        internal void ICDGroupExtStatus(CDataStrucPBXEvent.AllAgentLoginStatusEvent result)
        {
            try
            {
                if (bIsAcq)
                {
                    CDebugLog.writeInfo("[MAIN] Setup status for AllAgentLoginLogoutStatus while bIsAcq=" + bIsAcq);
                    saveICDGStatus(result.htAgentState);
                }
                else
                {
                    Hashtable htCurESStatus = result.htAgentState;
                    foreach (String extNum in htCurESStatus.Keys)
                    {
                        if (ICDSupervisorUpdate((CEnum.AgentState)htCurESStatus[extNum], extNum))
                        {
                            CDebugLog.writeInfo(string.Format("[CScreen - ICDGroupExtStatus] Extension No : {0} Status : - {1} ", extNum, htCurESStatus[extNum].ToString()));
                            SetupContactStatus(extNum, CDataBuffer.OwnServerAscId, CEnum.PresenceStatus.PhoneStatus);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen - ICDGroupExtStatus] {0}", ex.Message.ToString()));
            }
        }

        /// <summary>
        /// Turns an agent state into a line status for incoming group members only, and returns
        /// true when it wrote one. Example: a member stored as CA_Not_Defined that reports Busy
        /// becomes Mydn_Busy and returns true. The same member stored as Available that reports
        /// Busy is left alone and returns false. States other than the four handled return false.
        /// </summary>
        private Boolean ICDSupervisorUpdate(CEnum.AgentState result, string ext)
        {
            Boolean AllowSetPhoneStatus = false;
            // The stored status decides which transitions are allowed, so it is read before any
            // write.
            CDataStrucMain.LineStatus pretStatus = GetContactStatus(ext);
            switch (result)
            {
                case CEnum.AgentState.NotReady:
                case CEnum.AgentState.WorkingAfterCall:
                    if (!pretStatus.Equals(CDataStrucMain.LineStatus.CA_Not_Defined)
                        &&
                        GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null
                      && GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(ext))
                    {
                        // For another extension, NotReady or WorkingAfterCall clears the line only
                        // while its stored login status is Talking. For the own extension, it is
                        // cleared unless the ICD login state is AllLogout.
                        if (ext != CDataBuffer.strExt
                            && ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(ext) == CDataStrucMain.AgentLoginStatus.Talking)
                        {
                            ContactStatusCtrl.m_singleton.SetPhoneStatus(ext, CDataStrucMain.LineStatus.CA_Not_Defined, false);
                            AllowSetPhoneStatus = true;
                        }
                        else if (ext == CDataBuffer.strExt && ICDLoginLogoutState != CEnum.ICDGroupLoginState.AllLogout)
                        {
                            ContactStatusCtrl.m_singleton.SetPhoneStatus(ext, CDataStrucMain.LineStatus.CA_Not_Defined, false);
                            AllowSetPhoneStatus = true;
                        }
                    }
                    break;

                case CEnum.AgentState.Ready:
                    // Ready becomes Available from CA_Not_Defined, or from Mydn_Busy when the
                    // client's own port is NodalPlm or MobileNodalPlm. The port test uses
                    // CDataBuffer.Port_Type whichever extension is being updated.
                    if ((pretStatus.Equals(CDataStrucMain.LineStatus.CA_Not_Defined)
                                 ||
                                (pretStatus.Equals(CDataStrucMain.LineStatus.Mydn_Busy)
                                    &&
                                    (CDataBuffer.Port_Type == CDataStrucMain.PortType.NodalPlm ||
                                    CDataBuffer.Port_Type == CDataStrucMain.PortType.MobileNodalPlm)))
                           &&
                           GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null
                     && GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(ext))
                    {
                        ContactStatusCtrl.m_singleton.SetPhoneStatus(ext, CDataStrucMain.LineStatus.Available, false);
                        AllowSetPhoneStatus = true;
                    }
                    break;

                case CEnum.AgentState.Busy:
                    if (pretStatus.Equals(CDataStrucMain.LineStatus.CA_Not_Defined)
                                    &&
                                    GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null
                      && GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(ext))
                    {
                        ContactStatusCtrl.m_singleton.SetPhoneStatus(ext, CDataStrucMain.LineStatus.Mydn_Busy, false);
                        AllowSetPhoneStatus = true;
                    }
                    break;
            }
            return AllowSetPhoneStatus;
        }
        #endregion

        #region ICDGroupLoginStatus

        /// <summary>
        /// Applies one agent's ICD login change. The work runs only when the reported status
        /// differs from the stored one, so a repeated identical event changes and redraws nothing.
        /// Storing comes before the wrap-up/logout validation and the redraw.
        /// </summary>
        internal void ICDGroupLoginStatus(CDataStrucPBXEvent.AgentLoginStatusEvent result)
        {
            try
            {
                CDebugLog.writeInfo("[MAIN] ICD Login Status Change.");
                if (ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(result.extensionNo) != result.status)
                {
                    ContactStatusCtrl.m_singleton.SetLoginLogoutStatus(result.icdGroupDialNumber, result.extensionNo, result.status);

                    ICDWrapUpLogoutValidation(result.icdGroupDialNumber, result.extensionNo, result.status, false);
                    SetupContactStatus(result.extensionNo, CDataBuffer.OwnServerAscId, CEnum.PresenceStatus.PhoneStatus);

                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen - ICDGroupLoginStatus]" + ex.Message.ToString());
            }
        }

        #endregion

        #region singlePhoneStatus
        /// <summary>
        /// Maps the local connection state to a line status and applies it to the office number of
        /// the contact in the popup. Busy, Hold and WaitingInQueue give Mydn_Busy, Receive gives
        /// Ringing, and all other states give Available. The contact is redrawn on server id 1 only
        /// when SetPhoneStatus returns true, and nothing happens without popup data.
        /// </summary>
        internal void singlePhoneStatus(CDataStrucMain.LocalConnectionState state)
        {
            try
            {
                CDataStrucMain.LineStatus status = CDataStrucMain.LineStatus.Available;
                switch (state)
                {
                    case CDataStrucMain.LocalConnectionState.Busy:
                    case CDataStrucMain.LocalConnectionState.Hold:
                    case CDataStrucMain.LocalConnectionState.WaitingInQueue:
                        status = CDataStrucMain.LineStatus.Mydn_Busy;
                        break;
                    case CDataStrucMain.LocalConnectionState.Receive:
                        status = CDataStrucMain.LineStatus.Ringing;
                        break;
                    default:
                        status = CDataStrucMain.LineStatus.Available;
                        break;
                }
                if (CurrentContactPopupData != null &&
                    ContactStatusCtrl.m_singleton.SetPhoneStatus(CurrentContactPopupData["Phone_Office"].ToString(), status, true))
                {
                    SetupContactStatus(CurrentContactPopupData["Phone_Office"].ToString(),
                        1, CEnum.PresenceStatus.PhoneStatus);
                }

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen-singlePhoneStatus]" + ex.Message);
            }
        }
        #endregion

        #region saveICDGStatus
        /// <summary>
        /// Stores ICD group agent states without redrawing, for use during acquisition. Extensions
        /// that are not incoming group members are skipped. NotReady and WorkingAfterCall become
        /// CA_Not_Defined, with the in-call-not-set flag passed as true while bIsAcq is set. Ready
        /// becomes Available, Busy becomes Mydn_Busy, and any other state falls back to Available.
        /// </summary>
        internal void saveICDGStatus(Hashtable htICDGStatus)
        {
            CDebugLog.writeInfo("[CScreen] Save ICDG status change");
            try
            {
                foreach (string extNum in htICDGStatus.Keys)
                {
                    Boolean isInCallNotSet = false;
                    if (!GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(extNum))
                        continue;

                    CEnum.AgentState tmpT = (CEnum.AgentState)htICDGStatus[extNum];
                    CDataStrucMain.LineStatus lineStatus = CDataStrucMain.LineStatus.Available;

                    switch (tmpT)
                    {
                        case CEnum.AgentState.NotReady:
                        case CEnum.AgentState.WorkingAfterCall:
                            if (bIsAcq)
                                isInCallNotSet = true;
                            lineStatus = CDataStrucMain.LineStatus.CA_Not_Defined;
                            break;
                        case CEnum.AgentState.Ready:
                            lineStatus = CDataStrucMain.LineStatus.Available;
                            break;
                        case CEnum.AgentState.Busy:
                            lineStatus = CDataStrucMain.LineStatus.Mydn_Busy;
                            break;
                    }

                    ContactStatusCtrl.m_singleton.SetPhoneStatus(extNum, lineStatus, isInCallNotSet);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen-saveICDGStatus]" + ex.Message.ToString());
            }
        }
        #endregion

        #region phoneStatus
        /// <param name="pbxAssocId">1 own/2 corp</param>
        internal void phoneStatus(List<CDataStrucPBXEvent.LineStatusEventMember> lstDeviceLineStatus, int pbxAssocId)
        {
            // During acquisition, own-server line states are stored as one list and other servers
            // go through UpdateNetworkStatus, with no redraw. Otherwise the literal 1 is treated
            // as the own server: each entry is stored and redrawn. Any other id updates ExtStatus
            // rows in that server's common contact table, and entries without a row are skipped.
            try
            {
                if (bIsAcq)
                {
                    CDebugLog.writeInfo(string.Format("[CScreen-phoneStatus] Setup status for DeviceLineStatusChanged while bIsAcq={0}", bIsAcq));
                    if (pbxAssocId == CDataBuffer.OwnServerAscId)
                    {
                        ContactStatusCtrl.m_singleton.SetPhoneStatus(lstDeviceLineStatus);
                    }
                    else
                    {
                        UpdateNetworkStatus(lstDeviceLineStatus, pbxAssocId);
                    }
                }
                else
                {
                    switch (pbxAssocId)
                    {
                        case 1:
                            for (int i = 0; i < lstDeviceLineStatus.Count; i++)
                            {
                                ContactStatusCtrl.m_singleton.SetPhoneStatus(
                                    lstDeviceLineStatus[i].extNumber, lstDeviceLineStatus[i].lineStatusInfo, true);

                                // For the own extension, the status is read back from
                                // ContactStatusCtrl after storing it. That stored value drives
                                // strCallStatus, the operation buttons and the ICD status, so
                                // SetPhoneStatus must come first.
                                if (lstDeviceLineStatus[i].extNumber == CDataBuffer.strExt)
                                {
                                    CDataBuffer.strCallStatus = GetContactStatus(CDataBuffer.strExt);
                                    UpdateOperationButton();
                                    ICDGroupUpdateDevLineStatus(CDataBuffer.strCallStatus);
                                }
                                SetupContactStatus(lstDeviceLineStatus[i].extNumber, pbxAssocId, CEnum.PresenceStatus.PhoneStatus);
                            }
                            break;
                        default:
                            DataTable dt = CBaseNetworkDataInfo.m_Singleton.Get(pbxAssocId, CstaAPICallType.CommonContactList) as DataTable;
                            if (dt != null)
                            {
                                for (int i = 0; i < lstDeviceLineStatus.Count; i++)
                                {
                                    DataRow dr = dt.Rows.Find(lstDeviceLineStatus[i].extNumber);
                                    if (dr != null)
                                    {
                                        dr["ExtStatus"] = lstDeviceLineStatus[i].lineStatusInfo;
                                        dr.AcceptChanges();
                                        SetupContactStatus(lstDeviceLineStatus[i].extNumber, pbxAssocId, CEnum.PresenceStatus.PhoneStatus);
                                    }
                                }
                                dt.Dispose();
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen-phoneStatus]" + ex.Message.ToString());
            }
        }
        #endregion

        #region GetContactStatus
        /// <summary>
        /// Mydn_Busy = Busy, Available =Avai, Ringing = Ring
        /// </summary>
        public static CDataStrucMain.LineStatus GetContactStatus(string strExt)
        {
            // Returns Available when the lookup throws, so callers always get a status and the
            // error only reaches the log.
            CDataStrucMain.LineStatus devStatus = CDataStrucMain.LineStatus.Available;

            try
            {
                devStatus = ContactStatusCtrl.m_singleton.GetPhoneStatus(strExt);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen-GetContactStatus(strExt:{0})]{1}", strExt, ex.Message.ToString()));
            }
            return devStatus;
        }

        /// <summary>
        /// Returns true for a null row or a row whose PBXAssocId is at most the own server id, and
        /// false for higher ids such as network servers. The column value is unboxed as int.
        /// </summary>
        private Boolean IsPersonalOrOwnComContact(DataRow dr)
        {
            Boolean isPersonalOrOwnComContact = true;

            if (dr != null)
            {
                if ((int)dr["PBXAssocId"] > CDataBuffer.OwnServerAscId)
                    isPersonalOrOwnComContact = false;
            }

            return isPersonalOrOwnComContact;
        }

        /// <summary>
        /// Mydn_Busy = Busy, Available =Avai, Ringing = Ring
        /// </summary>
        public static CDataStrucMain.LineStatus GetContactStatus(string strExt, int pbxAssocId)
        {
            // Chooses the status source by the contact type derived from the server id. Speed
            // dials always return Available, personal and common contacts use ContactStatusCtrl,
            // and network contacts with id above 1 read ExtStatus from their common contact row. A
            // missing row, an unmatched type or an exception leaves Available.
            CDataStrucMain.LineStatus devStatus = CDataStrucMain.LineStatus.Available;

            try
            {
                switch (GetContactTypeByPBXAssocId(pbxAssocId.ToString()))
                {                         
                    case CEnum.CAContactType.SpeedDial:
                        return CDataStrucMain.LineStatus.Available;
                    case CEnum.CAContactType.Personal:
                    case CEnum.CAContactType.Common:
                        devStatus = GetContactStatus(strExt);
                        break;

                    case CEnum.CAContactType.Network:
                        // The row's ExtStatus value is cast straight to LineStatus, so it must
                        // hold that enum's value as written by phoneStatus or LoginState.
                        if (pbxAssocId > 1)
                        {
                            DataRow dr = SelectOwnOrNetworkComContact(strExt, pbxAssocId);

                            if (dr != null)
                            {
                                devStatus = (CDataStrucMain.LineStatus)dr["ExtStatus"];
                            }
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen-GetContactStatus(strExt, pbxAssocId)]" + ex.Message.ToString());
            }
            return devStatus;
        }

        #endregion

        #region PhoneStatusComContactUpdate
        public void PhoneStatusComContactUpdate(int ServerType)
        {
        }

        #endregion

        #region updateBufferToDatabase


        /// <summary>
        /// Sends the contact list buffer through CWrapManager.ContactList only when it exists and
        /// has at least one row. An empty or missing buffer writes nothing.
        /// </summary>
        internal void updateBufferToDatabase()
        {
            CDebugLog.writeInfo("[MAIN] Update buffer to database.");
            if (CDataBuffer.dtblContactListBuffer != null)
            {
                if (CDataBuffer.dtblContactListBuffer.Rows.Count > 0)
                {
                    CWrapManager.ContactList(CDataBuffer.dtblContactListBuffer, 0, false, false);
                }
            }
        }
        #endregion

        #region Region UpdateContactConstr
        /// <summary>
        /// Refreshes the localized tooltips of the main screen buttons. The '&amp;' access-key
        /// markers of the menu captions are removed, because a tooltip would show them literally.
        /// The mode button shows the compact caption in normal mode and the full caption otherwise.
        /// </summary>
        private void UpdateToolTips()
        {
            Components.CCustomItems.CCustomToolTip.AttachToolTips(chkbox_ICDDisplay, CConstant.GetInstance.chkbox_ICDGroup);
            Components.CCustomItems.CCustomToolTip.AttachToolTips(speedDialButton, CConstant.GetInstance.MB_SPEEDDIAL.Replace("&", ""));
            Components.CCustomItems.CCustomToolTip.AttachToolTips(lDAPLinkButton, CConstant.GetInstance.MB_LDAPLINK.Replace("&", ""));
            Components.CCustomItems.CCustomToolTip.AttachToolTips(conferenceButton, CConstant.GetInstance.MB_CONFERENCE.Replace("&", ""));
            Components.CCustomItems.CCustomToolTip.AttachToolTips(allCallsButton, CConstant.GetInstance.MB_ALLCALL.Replace("&", ""));
            Components.CCustomItems.CCustomToolTip.AttachToolTips(copyDialButton, CConstant.GetInstance.MB_CALLCLIPBOARD.Replace("&", ""));
            Components.CCustomItems.CCustomToolTip.AttachToolTips(goToButton, CConstant.GetInstance.MB_GOTO.Replace("&", ""));
            Components.CCustomItems.CCustomToolTip.AttachToolTips(btnOnHook1, CConstant.GetInstance.CA_DISCONNECT);
            Components.CCustomItems.CCustomToolTip.AttachToolTips(btnCAMode, bNormalMode ? CConstant.GetInstance.CA_COMPACT : CConstant.GetInstance.CA_FULL);

            //Missed Call Tooltips
            String strMissedCall = CConstant.GetInstance.CA_MISSEDCALLS;
            // The missed-call tooltip is the localized caption followed by the button's Tag text,
            // so Tag must be set before this runs.
            strMissedCall += btnMissedCalls.Tag.ToString();
            Components.CCustomItems.CCustomToolTip.AttachToolTips(btnMissedCalls, strMissedCall);

            //MyList
            if (null != tab_MyList.SpecialFunctionButton)
            {
                Components.CCustomItems.CCustomToolTip.AttachToolTips(tab_MyList.SpecialFunctionButton, CConstant.GetInstance.CB_CUSTOMIZE);
            }
        }
        #endregion

        #region updateCurMessageCount
        private void UpdateButtonMode(Boolean bLargeBtnMode)
        {
            // Large: the operation buttons in their designed row and font; small: a lower row and
            // a smaller font (the layout for low screens).
            tblpChangeButton.RowStyles[0].Height = bLargeBtnMode ? 26F : 20F;
            // The panel height is set to the row height, so the panel neither clips nor pads the
            // operation buttons.
            tblpChangeButton.Height = (int)tblpChangeButton.RowStyles[0].Height;
            // A new Font is built on each call with the same family and style, and only the size
            // changes between 8.25 and 7 points.
            msOperation.Font = new System.Drawing.Font(msOperation.Font.FontFamily, bLargeBtnMode ? 8.25F : 7F, msOperation.Font.Style);
        }
        #endregion

        #region public void UpdateContactListAfterDisconnect()
        /// <summary>
        /// Runs the LAN disconnection work on the calling thread and only logs an exception it
        /// raises.
        /// </summary>
        public void UpdateContactListAfterDisconnect()
        {
            try
            {
                LAN_Disconnection_DoWork();
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen-UpdateContactListAfterDisconnect]" + ex.Message.ToString());
            }
        }
        #endregion
    }
}
