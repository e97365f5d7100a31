/*
 * Handles call-control work for the user's own extension (CDataBuffer.strExt): it reacts to
 * client-engine results for clearing and conferencing calls, places calls and sends digits,
 * decides what the hang-up action does, and drives transfer, split and conference steps. It also
 * opens the park, voicemail-transfer and DTMF dialogs. The methods share the static active-call
 * table dtblActiveCall, the conference table dtblConferenceCall (only its row 0 is used),
 * listConferenceList and the mode in CDataBuffer.iCallMode. Each method reads these to pick a call
 * by its dcCallState or dcExtraInfo and then sends one request through CClientEngineClientIF.
 * Successful dials are recorded in CDataBuffer.dtblDialHistory through CWrapManager.DialHistory.
 */
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using CA.DataAccess;
using CA.DataBase;
using CA.DataStructure;
using Components.CCustomItems;
using Components.CDialog;
using CA.Main;
using GlobalData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using LoggerIF;

namespace CA.CallControl
{
    internal partial class CClsCallControl
    {
        /// <summary>
        /// Only a failed clear request is handled here; a completed one does nothing. On failure
        /// the user is warned, and unless the call is in consultation hold, its id goes into
        /// CDataBuffer.ClearedCallID and call info is requested again for the own extension.
        /// </summary>
        public void ClearConnectionResult(ClientEngine.DataStructure.CDataStructCallControl.ClearConnection result)
        {
            if (result.reqResult != CDataStrucMain.RequestCommonResult.RequestComplete)
            {                                  
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FAILHANGUPCALL, CMessageBox.buttontype.OKOnly,
                                                    CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Warning);                
                // Calls held for consultation are left out, so neither ClearedCallID nor a new
                // call-info request is issued for them.
                if (!IsConsultationHold(result.CallID))
                {
                    CDataBuffer.ClearedCallID = result.CallID;                    
                    CClientEngineClientIF.GetCallInfo(CDataBuffer.strExt);
                }
            }            
        }

        /// <summary>
        /// Stores the result of a prepare-conference request in row 0 of dtblConferenceCall, the
        /// initiator and the secondary call id, and puts the call mode into pre-conference.
        /// MakeCall and HangUpOrDropCall later branch on that mode.
        /// </summary>
        public void PrepareConferenceResult(ClientEngine.DataStructure.CDataStructCallControl.PrepareConference result)
        {
            try
            {
                // Row 0 is created if missing because the indexed writes below would otherwise
                // throw, and the exception would only be logged.
                if (dtblConferenceCall.Rows.Count == 0)
                {
                    dtblConferenceCall.Rows.Add();
                }
                dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_INITIATOR] = result.initiatedCallInfo;
                dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_SECONDARYID] = result.CallID;
                // Set iCallMode into PRECONFERENCE mode                
                CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_PRECONFERENCE;                
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl -PrepareConferenceResult]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Records the conference call id and originating number in row 0, but only if an earlier
        /// step created that row. With an empty table the result is dropped without any log entry.
        /// </summary>
        public void ConferenceCallResult(ClientEngine.DataStructure.CDataStructCallControl.ConferenceCall result)
        {
            try
            {
                if (dtblConferenceCall.Rows.Count > 0)
                {
                    dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFID] = result.conferenceCallID;
                    dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFORIGINCALLNO] = result.orgCallNumber;              
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl -ConferenceCallResult]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sends digits on an existing call. For port types other than DESK_VPHONE and
        /// HOTDESK_ELOGIN, dialling the own extension with no pending remainder clears the call and
        /// warns the user. Otherwise the number is sent through CDataBuffer.MakeCall for those two
        /// port types, or through the client engine's DialDigits for the rest. A successful send is
        /// written to the dial history.
        /// </summary>
        public void DialDigits(string strInitID, string strDialNum)
        {
            bool bResult = false;            

            // An empty strDialRemain means no leftover part of an over-long number from MakeCall
            // is waiting to be sent.
            if ((CDataBuffer.Port_Type != CDataStrucMain.PortType.DESK_VPHONE) &&
                (CDataBuffer.Port_Type != CDataStrucMain.PortType.HOTDESK_ELOGIN) &&
                (strDialNum == CDataBuffer.strExt) && (string.IsNullOrEmpty(CDataBuffer.strDialRemain)))
            {
                CClientEngineClientIF.ClearConnection(CDataBuffer.strExt, 0, strInitID);
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_INVALIDPHONENUM, CMessageBox.buttontype.OKOnly,
                                                    CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Warning);
            }
            else
            {
                // Caps the digits at 32 characters. For example, a 40-character number sends its
                // first 32, and unlike in MakeCall the last 8 are dropped rather than kept in
                // strDialRemain.
                strDialNum = (strDialNum.Length > 32) ? strDialNum.Substring(0, 32) : strDialNum;
                if (CDataBuffer.Port_Type == CDataStrucMain.PortType.DESK_VPHONE ||
                    CDataBuffer.Port_Type == CDataStrucMain.PortType.HOTDESK_ELOGIN)
                {
                    bResult = CDataBuffer.MakeCall(CDataBuffer.strExt, strInitID, strDialNum);
                }
                else
                {
                    bResult = CClientEngineClientIF.DialDigits(CDataBuffer.strExt, strInitID, strDialNum);
                }              
                
                // History is updated only on success and only while strDialRemain is empty.
                if (bResult)
                {
                    //add to dialled history
                    if (string.IsNullOrEmpty(CDataBuffer.strDialRemain))
                    {
                        // The pattern accepts only digits, 'P', '#' and '*'. Because '*' also
                        // matches an empty string, emptiness is tested separately.
                        string strValidPattern = @"^[P0-9#*]*$";
                        if (Regex.IsMatch(strDialNum, strValidPattern) && !string.IsNullOrEmpty(strDialNum))
                        {
                            DataTable dtbl = CDataBuffer.dtblDialHistory;
                            // The pattern check above means the number holds no quote character,
                            // so the concatenated filter expression stays well formed. It selects
                            // rows whose Phone_No equals the number exactly.
                            string filterstr = "Phone_No = '";
                            filterstr += strDialNum;
                            filterstr += "'";
                            DataRow[] dr = dtbl.Select(filterstr);
                            if (dr.Length == 0)
                            {
                                //new
                                DataTable dtblSchema = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_dialhistory, false);//get schema
                                // A new entry is built in row 0 of a fresh schema table and passed
                                // with id -1 and no row. The update branch below passes the
                                // existing ID and row instead.
                                DataRow drNew;
                                drNew = dtblSchema.Rows[0];
                                drNew["Phone_No"] = strDialNum;
                                drNew["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                                CWrapManager.DialHistory(dtblSchema, -1, null);
                            }
                            else
                            {
                                //modify
                                int iID = (int)dr[0]["ID"];
                                // For an existing entry, the number and time are refreshed in
                                // place and AcceptChanges commits them in the in-memory table. The
                                // table, the row's ID and the row are then passed to CWrapManager.
                                dr[0]["Phone_No"] = strDialNum;
                                dr[0]["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                                dr[0].AcceptChanges();
                                CWrapManager.DialHistory(dtbl, iID, dr[0]);
                            }//if exited in dialled history
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When follow-me is disabled, this places a plain call with an empty follow-me number.
        /// Otherwise the stored follow-me number is first passed through
        /// CDialModifier.ModifyPhoneNumber. The result is whatever MakeCall returns: 0 on success,
        /// -1 on refusal or failure.
        /// </summary>
        public int CClsCallControl_MakeCallWithFollowMe(string strDialNum)
        {
            int iResult;
            if (!CDataBuffer.IsEnableOfFollowMeBehavior())
            {
                iResult = MakeCall(strDialNum, "");
            }
            else
            {
                string modifyedFollowNumber = CDialModifier.GetInstance().ModifyPhoneNumber(CDataBuffer.strFollowMePhoneNumber, string.Empty, false);
                iResult = MakeCall(strDialNum, modifyedFollowNumber);
            }
            return iResult;
        }

        /// <summary>
        /// Places a call or adds a party to a conference and returns 0 on success. It returns -1
        /// for an empty number, for the own extension, for a follow-me number in a conference path,
        /// or for a failed or skipped request. Any off-hook or disconnected call is hung up first.
        /// After that, one of three paths runs: the initial-conference path, the path for an
        /// existing conferenced call, or a normal call. Each successful path records
        /// strLastDialedNum in the dial history.
        /// </summary>
        public int MakeCall(string strDialNum, string strFollowMeNumber)
        {
            string strCallID = "";
            string strPriID = "";// used for Preconference
            // Captured before the hang-up below. A non-empty id selects the second branch, which
            // adds the new number to that conferenced call.
            string strHoldedCallID = FindSpecificCallType("Conferenced");
            int iResult = 0;
            bool bResult = false;
            if (strDialNum.Length == 0)
                return -1;

            if (strDialNum == CDataBuffer.strExt)
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_INVALIDPHONENUM, CMessageBox.buttontype.OKOnly,
                                                    CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Warning);
                return -1;
            }

            //hangup off hook or disconnected calls first
            strCallID = FindSpecificCallType("OffHook");
            // Only one call is hung up, and an off-hook call takes precedence over a disconnected
            // one.
            if (strCallID == "")
            {
                strCallID = FindSpecificCallType("Disconnected");
            }
            if (strCallID != "")
            {
                HangUp(strCallID);
            }

            // Needs both the initial-conference mode and an existing row 0, since the branch reads
            // the initiator from that row.
            if ((CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_INTIALCONFERENCE) &&
                (dtblConferenceCall != null) && (dtblConferenceCall.Rows.Count > 0))
            {
                // A follow-me number is not accepted when conferencing. The method returns -1
                // without showing the failure message.
                if (strFollowMeNumber.Length != 0)
                    return -1;
                CDataBuffer.strLastDialedNum = strDialNum;

                strPriID = dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_INITIATOR].ToString();
                // With no initiator, the Talking call is used as the primary. When the own
                // extension is the initiator, the stored conference id is used, falling back to
                // the Talking call. Any other initiator sends no request, so bResult stays false
                // and the failure message below appears.
                if (strPriID == "")
                {
                    //query first active ringing call
                    strCallID = FindSpecificCallType("Talking");
                    bResult = PrepareConference(strCallID, strDialNum, false);
                }
                else if (strPriID == CDataBuffer.strExt)
                {
                    //if current already conferenced last conference making
                    strCallID = dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFID].ToString();
                    if (strCallID == "")
                    {
                        //else use normal talking call as the initiator
                        strCallID = FindSpecificCallType("Talking");
                    }
                    // The chosen primary is stored so that later conference steps know which call
                    // the new party joins.
                    dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_PRIMARYID] = strCallID;
                    bResult = PrepareConference(strCallID, strDialNum, false);
                }
            }
            else if (!string.IsNullOrEmpty(strHoldedCallID) && (dtblConferenceCall != null) && (dtblConferenceCall.Rows.Count > 0))
            {
                if (strFollowMeNumber.Length != 0)
                    return -1;
                CDataBuffer.strLastDialedNum = strDialNum;

                strPriID = dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_INITIATOR].ToString();
                // Only the own extension as initiator prepares the conference. In any other case
                // bResult stays false and the method reports failure.
                if (!(string.IsNullOrEmpty(strPriID)) && (strPriID == CDataBuffer.strExt))
                {
                    dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_PRIMARYID] = strHoldedCallID;
                    bResult = PrepareConference(strHoldedCallID, strDialNum, false);
                }
            }
            else
            {
                
                // The account code is appended before the length check, so it counts toward the
                // 32-character limit.
                strDialNum = AppendAccountCode(strDialNum);
                CDataBuffer.strLastDialedNum = strDialNum;
                // For example, a 45-character number sends its first 32 characters, and Remove(0,
                // 32) keeps the last 13 in strDialRemain to be sent later. strLastDialedNum above
                // keeps all 45.
                if (strDialNum.Length > 32)
                {
                    CDataBuffer.strDialRemain = strDialNum.Remove(0, 32);
                    strDialNum = strDialNum.Substring(0, 32);
                }
                // The conference data is told about the truncated number actually being dialled,
                // before the request is sent.
                CDataBuffer.m_ConferenceData.CheckInitiatorMakeConfCall(strDialNum);
                bResult = CClientEngineClientIF.MakeCall(CDataBuffer.strExt, strDialNum, strFollowMeNumber, "");
            }

            // History records strLastDialedNum, the full number with the account code and before
            // truncation. In the conference paths it holds the number as passed in.
            if (bResult)
            {
                //add to dialled history
                string strValidPattern = @"^[P0-9#*]*$";
                // The same pattern as in DialDigits is applied to the stored number. Here an empty
                // string is excluded by the explicit comparison.
                if (CDataBuffer.strLastDialedNum != "" && Regex.IsMatch(CDataBuffer.strLastDialedNum, strValidPattern))
                {
                    // Same lookup as in DialDigits: an exact Phone_No match decides between adding
                    // an entry and updating one.
                    DataTable dtbl = CDataBuffer.dtblDialHistory;
                    string filterstr = "Phone_No = '";
                    filterstr += CDataBuffer.strLastDialedNum;
                    filterstr += "'";
                    DataRow[] dr = dtbl.Select(filterstr);
                    if (dr.Length == 0)
                    {
                        //new
                        DataTable dtblSchema = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_dialhistory, false);//get schema
                        DataRow drNew;
                        drNew = dtblSchema.Rows[0];
                        drNew["Phone_No"] = CDataBuffer.strLastDialedNum;
                        drNew["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                        // After the insert, the temporary schema table is cleared and disposed.
                        CWrapManager.DialHistory(dtblSchema, -1, null);

                        if (dtblSchema != null)
                        {
                            dtblSchema.Clear();
                            dtblSchema.Dispose();
                        }
                    }
                    else
                    {
                        //modify
                        int iID = (int)dr[0]["ID"];
                        dr[0]["Phone_No"] = CDataBuffer.strLastDialedNum;
                        string strLastDialedTime = DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                        dr[0]["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                        dr[0].AcceptChanges();
                        CWrapManager.DialHistory(dtbl, iID, dr[0]);
                    }//if exited in dialled history
                }
            }
            else
            {
                // Reached for any false bResult, including conference branches where no request
                // was sent because of the initiator.
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FAILMAKECALL, CMessageBox.buttontype.OKOnly, 
                                                    CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Warning);
                iResult = -1;
            }
            return iResult;
        }

        /// <summary>
        /// Returns 1 when the client engine accepts the answer request and -1 when it does not.
        /// Nothing else is done on success.
        /// </summary>
        public int AnswerCall(string strCalledNum, string strCallID)
        {
            int iResult = 1;
            bool bResult = true; 

            bResult = CClientEngineClientIF.AnswerCall(strCalledNum, strCallID);
            if (bResult)
            {
            }
            else
            {
                iResult = -1;
            }

            return iResult;
        }

        /// <summary>
        /// Returns true as soon as any active-call row has dcExtraInfo equal to the Consultation
        /// hold type name. An exception while reading, such as a missing column, is logged and the
        /// result is false.
        /// </summary>
        public static bool isExistHoldPending()
        {
            // check if exist consult call && consult hold
            int iNumRow = dtblActiveCall.Rows.Count; 
            try
            {
                // The count is read once before the loop, so the loop relies on the table not
                // changing while it runs.
                for (int i = 0; i < iNumRow; i++)
                {
                    DataRow dr = dtblActiveCall.Rows[i];
                    if (dtblActiveCall.Rows[i]["dcExtraInfo"].ToString() == CEnum.HoldType.Consultation.ToString())
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - isExistHoldPending] - " + ex.Message);
            }
           

            return false;
        }

        /// <summary>
        /// Looks the call up by the table's primary key, so an unknown id gives a null row and
        /// false. Any exception while reading the row is logged and also gives false.
        /// </summary>
        public static bool IsConsultationHold(string strCallID)
        {
            DataRow row = dtblActiveCall.Rows.Find(strCallID);
            try
            {
                if ((row != null) && (row["dcExtraInfo"].ToString().Equals(CEnum.HoldType.Consultation.ToString())))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - IsConsultationHold] - " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Implements the hang-up action. If the conference-room window is open and the conference
        /// has started, it only asks that window to close the conference. Otherwise it picks the
        /// first row that is not on hold, or the last row if all are held, and acts by that row's
        /// state. The outcome is a hang-up, a transfer to the consultation-held party, or a change
        /// of conference mode.
        /// </summary>
        public void HangUpOrDropCall()
        {
            int iNumRow;

            bool blnHasTalking = false;
            string strCallID = "";
            string strCallState = "Idle";
            //return if active calls table is empty
            try
            {
                if (dtblActiveCall.Rows.Count > 0)
                {
                    // This check comes before any row is chosen, so while a started conference is
                    // shown, no call is cleared directly from here.
                    if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened &&
                        CDataBuffer.m_ConferenceData.ConferenceStatus == clsConferenceData.CONFSTATUS.STARTED)
                    {
                        CDataBuffer.m_ConferenceData.TriggerConfRoomUI(ConfRoomStruct1.EVENTTYPE.NORMALCLOSECONF);
                        return;
                    }

                    iNumRow = 0;
                    // Rows are scanned in table order. The first non-Hold row wins even if other
                    // non-Hold rows follow.
                    for (; iNumRow < dtblActiveCall.Rows.Count; iNumRow++)
                    {
                        string strCallType = dtblActiveCall.Rows[iNumRow]["dcCallState"].ToString();
                        if (!strCallType.Equals("Hold"))
                        {
                            strCallID = dtblActiveCall.Rows[iNumRow][0].ToString();
                            strCallState = dtblActiveCall.Rows[iNumRow]["dcCallState"].ToString();
                            blnHasTalking = true;
                            break;
                        }
                        else
                        {
                            string strCallPrevState = dtblActiveCall.Rows[iNumRow]["dcPrevCallState"].ToString();
                            // A held row that was previously Conferenced switches the mode to
                            // pre-conference during the scan. The switch stays even if a later row
                            // is the one chosen.
                            if(strCallPrevState == "Conferenced")
                            {
                                CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_PRECONFERENCE;
                            }                            
                        }
                    }
                    // When every row is on hold, the last row is chosen. Its state is Hold, so the
                    // switch below does nothing apart from any mode change made in the scan.
                    if (!blnHasTalking)
                    {
                        strCallID = dtblActiveCall.Rows[dtblActiveCall.Rows.Count - 1][0].ToString();
                        strCallState = dtblActiveCall.Rows[dtblActiveCall.Rows.Count - 1]["dcCallState"].ToString();
                    }

                    switch (strCallState)
                    {
                        case "OffHook":
                        case "Disconnected":
                            HangUp(strCallID);
                            break;
                        // Ending a conferenced call also empties the conference list and row 0 and
                        // resets the mode, so the next MakeCall takes the normal-call path.
                        case "Conferenced":
                            HangUp(strCallID);
                            listConferenceList.Clear();
                            dtblConferenceCall.Rows.Clear();
                            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                            break;
                        case "Ringing":
                        case "Talking":                            
                            CEnum.UTHoldType utHoldType = CEnum.UTHoldType.Unknown;
                            // A Talking or Ringing call with a consultation hold pending, outside
                            // pre-conference, is transferred to the held party. The exception is
                            // DESK_VPHONE and HOTDESK_ELOGIN ports where the hold type is not
                            // TransferHoldByCA; there the current call is simply hung up.
                            if (CDataBuffer.iCallMode != CEnum.CallMode.CALLMODE_PRECONFERENCE &&  isExistHoldPending(out utHoldType))
                            {
                                if (((CDataBuffer.Port_Type == CDataStrucMain.PortType.DESK_VPHONE)
                                    || (CDataBuffer.Port_Type == CDataStrucMain.PortType.HOTDESK_ELOGIN))
                                      && (!utHoldType.Equals(CEnum.UTHoldType.TransferHoldByCA)))
                                {
                                    HangUp(strCallID);
                                }

                                else
                                {
                                    TransferCall();
                                }
                                return;
                            }
                            else                            
                            {
                                // In pre-conference, more than one listed party means the
                                // conference goes on: the mode becomes CONFERENCE and only the
                                // current leg is dropped. With a pending consultation hold, the
                                // held and current calls are transferred instead. Otherwise the
                                // code falls through to a plain hang-up.
                                if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_PRECONFERENCE)
                                {
                                    if (listConferenceList.Count > 1)
                                    {
                                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_CONFERENCE;
                                        HangUp(strCallID);
                                        return;
                                    }
                                    // For Pre-conference + inbound / outbound call answered case
                                    else if(isExistHoldPending())                                              {
                                        TransferCall();
                                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                                        return;
                                    }
                                }
                                HangUp(strCallID);
                            }
                            break;
                        case "Hold":
                            break;
                        default:
                            HangUp(strCallID);
                            break;
                    }
                } //return if active calls table is empty
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - HangUpOrDropCall] - " + ex.Message);
            }
        }

        /// <summary>
        /// SendHangUpEvent decides who clears the call. Only when it returns false is
        /// ClearConnection sent directly for the own extension.
        /// </summary>
        public void HangUp(string strCallID)
        {
            if (this.UTPhoneDelayHandler.SendHangUpEvent(strCallID))
            {
                // wait from UTPhone
                // UTPhoneClearConnectionCallback
            }
            else
            {
                bool bHangupResult = CClientEngineClientIF.ClearConnection(CDataBuffer.strExt, 0, strCallID);
            }
        }


		/*************************************************************************
		'*	Function:	DispatchConnectionClearedEvent
		'*				
		'*	Inputs:		
		'*	Outputs:	 
		'*	Return:	
		'*************************************************************************/
		public void DispatchConnectionClearedEvent(string callId)
		{
			// Raised only for calls still present in CMain.htActiveCalls and only when there are
			// subscribers. The built event reports the own extension as both the releasing device
			// and the dialling number.
			if (CMain.htActiveCalls.Contains(callId))
			{
				CDataStrucCallStatusEvent.ConnectionClearedEvent connectionCleared = new CDataStrucCallStatusEvent.ConnectionClearedEvent();
				if (ConnectionClearedEventHandler != null)
				{
					connectionCleared.callStatus = CDataStrucCallStatusEvent.CallStatus.CONNECTION_CLEARED;
					connectionCleared.dropCallID = callId;
					connectionCleared.releasingDevice = CDataBuffer.strExt;
					connectionCleared.dropDiallingNumber = CDataBuffer.strExt;
					ConnectionClearedEventHandler(this, new EventArgs<CDataStrucCallStatusEvent.ConnectionClearedEvent>(connectionCleared));
				}
			}
		}	
        /// <summary>
        /// Static, so all instances share one set of subscribers, while the raising instance is
        /// passed as sender.
        /// </summary>
        internal static event EventHandler<EventArgs<ClientEngine.DataStructure.CDataStrucCallStatusEvent.ConnectionClearedEvent>> ConnectionClearedEventHandler;

		/// <summary>
		/// Acts only when a consultation hold is pending. It then hangs up the first row that is
		/// not on hold and resets the call mode. If every row is held, no call is dropped.
		/// </summary>
		public void HangUpTransferCall()
		{
			string strCallID = string.Empty;
			string strCallState;
			bool blnHasTalking = false;

            if (isExistHoldPending())
            {
                for (int iNumRow = 0; iNumRow < CClsCallControl.dtblActiveCall.Rows.Count; iNumRow++)
                {
                    strCallState = dtblActiveCall.Rows[iNumRow]["dcCallState"].ToString();				
				    if (!strCallState.Equals("Hold")) 
				    {
					    strCallID = dtblActiveCall.Rows[iNumRow][0].ToString();
					    blnHasTalking = true;
					    break;
				    }			
                }
                if (blnHasTalking && (!strCallID.Equals(string.Empty)))
                {
                    HangUp(strCallID);
                    CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                }
            }
		}	

		/*************************************************************************
		'*	Function:	ParkCallManual
		'*				
		'*	Inputs:		 
		'*	Outputs:	 
		'*	Return:	
		'*************************************************************************/
		public void ParkCallManual(string strCallID,Form form)
		{
			// The dialog is kept in manualPark so that CloseManualParkWin can close it while
			// ShowDialog blocks. For that reason the field is checked for null again after the
			// dialog returns.
			Form frmOpener = (Form)form;
			manualPark = new CManualPark(strCallID);
			manualPark.ShowDialog(frmOpener);
			if(manualPark != null)
			{
				manualPark.Dispose();
				manualPark = null;
			}
		}	

		/*************************************************************************
		'*	Function:	CloseManualParkWin
		'*				
		'*	Inputs:		 
		'*	Outputs:	 
		'*	Return:	
		'*************************************************************************/
		public void CloseManualParkWin()
		{	
			// Safe to call when no park dialog is open. It closes the dialog, disposes it and
			// clears the field, which ParkCallManual then sees as null.
			if(manualPark != null)
			{
				manualPark.Close();
				manualPark.Dispose();
				manualPark = null;
			}
		}	


        /**************************************************************************
         *	Function:	SplitCall
         *	
         * 
         *	Inputs:		Call ID
         *	Outputs:	
         *	Return:		
         *************************************************************************/
        public void SplitCall(string strCallID)
        {
            // Splits a consultation pair so that strCallID is kept and the consultation-held call
            // is the other leg. The Talking call, or failing that a Conferenced one, must equal
            // strCallID. The split request is sent at the first row where that holds and a
            // consultation-held id has already been found, and the loop then stops.
            string strKeep = string.Empty;
            string strHold = string.Empty;
            int count = dtblActiveCall.Rows.Count;

            try
            {
                for (int i = 0; i < count; i++)
                {
                    DataRow dr = dtblActiveCall.Rows[i];

                    if (dr["dcExtraInfo"].ToString() == (CEnum.HoldType.Consultation.ToString()))
                    {
                        strHold = dr["id"].ToString();
                    }

                    strKeep = FindSpecificCallType("Talking");
                    if (String.IsNullOrEmpty(strKeep))
                    {
                        // Falling back to a Conferenced call switches the mode to pre-conference,
                        // even when the ids later do not match and no split is sent.
                        strKeep = FindSpecificCallType("Conferenced");
                        if (!String.IsNullOrEmpty(strKeep))
                        {
                            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_PRECONFERENCE;
                        }
                    }
                                        
                    if (strKeep == strCallID && !string.IsNullOrEmpty(strKeep) && !string.IsNullOrEmpty(strHold))
                    {
                        // The own extension appears for both legs: the consultation-held call and
                        // the call being kept.
                        CClientEngineClientIF.SplitCall(CDataBuffer.strExt, strHold, CDataBuffer.strExt, strCallID);
                        break;
                    }

                    dr.CancelEdit();
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CClsCallControl - SplitCall] {0}", ex.Message));
            }
           
        }			

		/*************************************************************************
		'*	Function:	ListenIn
		'*				
		'*	Inputs:		 CallID; 
		'*	Outputs:	 
		'*	Return:	
		'*************************************************************************/
		public void ListenIn(string strCallID)
		{
			// Monitors the given call from the own extension, with the flag set and an empty
			// device argument. BusyOverride below uses the same argument pattern, and TakeOver
			// passes the call's extension in that slot.
			CClientEngineClientIF.ListenIn(CDataBuffer.strExt,true,"",strCallID);
		}
	
		/*************************************************************************
		'*	Function:	BusyOverride
		'*				
		'*	Inputs:		 
		'*	Outputs:	 
		'*	Return:	
		'*************************************************************************/
		public void BusyOverride(string strCallID)
		{
			CClientEngineClientIF.BusyOverride(CDataBuffer.strExt,true,"",strCallID);
		}
	
		/*************************************************************************
		'*	Function:	TakeOver
		'*				
		'*	Inputs:		 
		'*	Outputs:	 
		'*	Return:	
		'*************************************************************************/
		public void TakeOver(string strCallID, string strCallExt)
		{
			CClientEngineClientIF.TakeOver(CDataBuffer.strExt,true,strCallExt,strCallID);
		}
	
		/// <summary>
		/// CloseVMTransferWin
		/// </summary>		
		public void CloseVMTransferWin()
		{	
			// Closes and disposes an open voicemail-transfer dialog and clears the field. Calling
			// it with no dialog open does nothing.
			if(vmTransfer != null)
			{
				vmTransfer.Close();
				vmTransfer.Dispose();
				vmTransfer = null;
			}
		}	

		/// <summary>
		/// CloseConsoleVMTransferWin
		/// </summary>	
        public void CloseConsoleVMTransferWin(string strCallID)
		{	
			// Closes the dialog only if it belongs to the given call, so events for other calls
			// leave it open.
			if((vmTransfer != null) && (vmTransfer.strCallID != null) && (vmTransfer.strCallID.Equals(strCallID))) 
			{
				CloseVMTransferWin();
			}
		}	

		/*************************************************************************
		'*	Function:	VMTransfer
		'*				
		'*	Inputs:		 
		'*	Outputs:	 
		'*	Return:	
		'*************************************************************************/
		public void VMTransfer(string strCallID)
		{
			// Shown modally without an owner. The null check afterwards covers the case where
			// CloseVMTransferWin already disposed and cleared the field while the dialog was up.
			vmTransfer = new VMTransfer(strCallID);			
			vmTransfer.ShowDialog();
			if(vmTransfer != null)
			{
				vmTransfer.Dispose();
				vmTransfer = null;
			}
		}		
        

        /*************************************************************************
        '*	Function:	SendDTMF
        '*				
        '*	Inputs:		 
        '*	Outputs:	 
        '*	Return:	
        '*************************************************************************/
        public void SendDTMF(string strCallID, string strExtNum, int iTrunkDevice,Form form) 
        {
            // The call id, extension and trunk number are stored in fields because the
            // setDTMFParam handler reads them while the dialog is open. The using block disposes
            // the dialog once ShowDialog returns.
            Form frmOpener = (Form)form;
            strTempCallID = strCallID;
            strCalleeExtNum = strExtNum;
            iTrunkDeviceNum = iTrunkDevice;

            using (sendDTMF = new CSendDTMF())
            {                
                sendDTMF.setDTMFParam += new EventHandler(sendDTMF_setDTMFParam);    
                sendDTMF.ShowDialog(frmOpener);
            }
        }

         
        
        /// <summary>
        /// Each time the dialog raises setDTMFParam, its current digits are sent as an outbound
        /// request for the stored call and trunk.
        /// </summary>
        void sendDTMF_setDTMFParam(object sender, EventArgs e)
        {
            string strCallID = strTempCallID;
            string strDigitToSent = sendDTMF.strDigitToSent;

            CClientEngineClientIF.SendDTMF(strCalleeExtNum, iTrunkDeviceNum, strCallID, strDigitToSent, CDataStrucMain.RequestType.RQ_Outbound);
        }

        		/*************************************************************************
		'*	Function:	TransferCall
		'*				
		'*	Inputs:		 
		'*	Outputs:	 
		'*	Return:	
		'*************************************************************************/
		public void TransferCall()
		{
            // Looks for the consultation-held call and for a Ringing call, or a Talking one if
            // none is ringing, as the target. It then asks the client engine to transfer between
            // them and resets the call mode only if the request succeeds.
            string holdcallid = string.Empty;
			string talkingcallid = string.Empty;
            try
            {
                // The Ringing/Talking lookup is repeated on each row. Only the held id depends on
                // the row, and the last consultation-held row found wins.
                for (int i = 0; i < dtblActiveCall.Rows.Count; i++)
                {
                    if (dtblActiveCall.Rows[i]["dcExtraInfo"].ToString() == (CEnum.HoldType.Consultation.ToString()))
                    {
                        holdcallid = dtblActiveCall.Rows[i]["id"].ToString();
                    }

                    talkingcallid = FindSpecificCallType("Ringing");
                    if (string.IsNullOrEmpty(talkingcallid))
                    {
                        talkingcallid = FindSpecificCallType("Talking");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - TransferCall] - " + ex.Message);
            }
            if (CClientEngineClientIF.TransferCall(CDataBuffer.strExt, holdcallid, CDataBuffer.strExt, talkingcallid))
            {
				CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
			}             
		}

        /*************************************************************************
        '*	Function:	CallControlConferenceTask
        '*				
        '*	Inputs:		call ID
        '*	Outputs:	 
        '*	Return:	
        '*************************************************************************/
        public void CallControlConferenceTask(string strCurrentCallID)
        {
            // Brings the conference state in line when a call becomes current. The mode is first
            // set from IsPreConferenceMode or IsConferenceMode, then the step for that mode runs:
            // preparing a conference, recording the primary call, or conferencing a held call with
            // the current one. A CONFERENCE mode where another party initiated is moved back to
            // INTIALCONFERENCE.
            try
            {
                if (IsPreConferenceMode())
                {
                    CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_PRECONFERENCE;
                }
                else if (IsConferenceMode(strCurrentCallID))
                {
                    CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_CONFERENCE;
                }

                if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_INTIALCONFERENCE)
                {
                    if (!isExistHoldPending())
                    {
                        // If the current call's two-way recording is stopped here, its id is
                        // stored and the method returns, so no conference is prepared on this
                        // pass.
                        if (CMain.htActiveCalls.Contains(strCurrentCallID) && ((CCallControl)CMain.htActiveCalls[strCurrentCallID]).CheckAndStop2WayRec())
                        {
                            CDataBuffer.str2WayRecCallerID = strCurrentCallID;
                            return;
                        }       

                        PrepareConference(strCurrentCallID, "", true);
                    }
                    else
                    {
                        // With a consultation hold pending, no request is sent; the current call
                        // is only stored as the primary in row 0, which is created if needed.
                        if (dtblConferenceCall.Rows.Count == 0)
                        {
                            dtblConferenceCall.Rows.Add();
                        }
                        dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_PRIMARYID] = strCurrentCallID;
                    }
                }
                else if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_PRECONFERENCE)
                {
                    // Pre-conference needs at least two calls: a held one and the current one.
                    if (dtblActiveCall.Rows.Count > 1)
                    {
                        string strHold = FindSpecificCallType("Hold");
                        if (strHold != "")
                        {
                            // check if it can do preconference by two ways
                            DataRow drHold = dtblActiveCall.Rows.Find(strHold);
                            DataRow drCurrent = dtblActiveCall.Rows.Find(strCurrentCallID);
                            // Only a held call placed on consultation hold qualifies. A current
                            // Conferenced call, or an incoming Talking call whose held partner was
                            // previously conferenced, is prepared into the conference. Any other
                            // pair is joined directly with ConferenceCall.
                            if (drHold != null && drHold["dcExtraInfo"].ToString().Equals(CEnum.HoldType.Consultation.ToString()))
                            {
                                // 1. if current is conference active call or consult in -> prepare the hold one into conference
                                // 2. if holding call is consult in and current call is talking -> prepare current call into conference
                                if ((drCurrent != null && drCurrent["dcCallState"].ToString() == "Conferenced") ||
                                   (drCurrent["dcCallState"].ToString() == "Talking" && drCurrent["dcCallDirection"].ToString() == "IN" && 
                                   drHold["dcPrevCallState"].ToString() == "Conferenced"))
                                {
                                    PrepareConference(strCurrentCallID, "", false);
                                }
                                else
                                {
                                    //IA team feature: last actived call(unhold) call the first call of the MC-VC requirement the call droped
                                    if (!string.IsNullOrEmpty(CDataBuffer.strLastCHold) && dtblActiveCall.Rows.Find(CDataBuffer.strLastCHold) != null)
                                    {
                                        CClientEngineClientIF.ConferenceCall(CDataBuffer.strExt, CDataBuffer.strLastCHold, CDataBuffer.strExt, strCurrentCallID);
                                    }
                                    else
                                    {
                                        CClientEngineClientIF.ConferenceCall(CDataBuffer.strExt, strHold, CDataBuffer.strExt, strCurrentCallID);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_CONFERENCE)
                {
                    if (dtblConferenceCall.Rows.Count != 0)
                    {
                        // Only the own extension as initiator may add the current call. When
                        // another party initiated, the mode drops back to initial conference.
                        string strInitiator = dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_INITIATOR].ToString();
                        if (strInitiator == CDataBuffer.strExt)
                        {
                            PrepareConference(strCurrentCallID, "", true);
                        }
                        else 
                        {
                            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_INTIALCONFERENCE;
                        }
                    }
                    else if ((bool)CDataBuffer.pIsListenIn.First)
                    {
                        // Monitor === > Conference
                        PrepareConference(strCurrentCallID, "", true);
                    }
                }
            }
           catch(Exception ex)
	       {
		      LoggerIF.CErrorLog.writeError("[CClsCallControl - CallControlConferenceTask]" + ex.Message); 
	       }
        }
       

        /// <summary>
        /// When the conference id differs from both leg ids, the conference row takes over the
        /// primary row's display data. It also keeps a memo from any listed party. The primary and
        /// secondary rows are then marked NotValid and removed. For example, legs A and B joined
        /// into conference C leave only C, carrying A's start time, direction and caller names.
        /// </summary>
        public void ConferenceCallClient(string strprimaryID, string strsecondaryID, string strconfID)
        {
            DataRow drPri = null;
            DataRow drSec = null;
            
            try
            {
                if (strconfID != strprimaryID && strconfID != strsecondaryID)
                {

                    drPri = dtblActiveCall.Rows.Find(strprimaryID);
                    string dcCallTrunkUsedInPrimary = drPri["dcCallTrunkUsed"].ToString();
                    if (drPri != null)
                    {
                        string dcCallStartTimePri = drPri["dcCallStartTime"].ToString();
                        string dcRingEndTimePri = drPri["dcRingEndTime"].ToString();
                        string dcCallforPri = drPri["dcCallfor"].ToString();
                        string dcCallExtensionPri = drPri["dcCallExtension"].ToString();
                        string dcCallDirectionPri = drPri["dcCallDirection"].ToString();
                        string dcHistoryStartTimePri = drPri["dcHistoryStartTime"].ToString();
                        string dcOutLookFlagPri = drPri["dcOutLookFlag"].ToString();
                        string dcOutLookNamePri = drPri["dcOutLookName"].ToString();
                        string dcAssociatedDevicePri = drPri["dcAssociatedDevice"].ToString();
                        string dcCallTrunkUsed = drPri["dcCallTrunkUsed"].ToString();
                        string dcOutsideCallerName = drPri["dcOutsideCallerName"].ToString();
                        string dcDDIName = drPri["dcDDIName"].ToString();
                        string dcCallMemoInprimary;

                        if (listConferenceList.Count > 0)
                        {
                            foreach (ConferenceList listCon in listConferenceList)
                            {

                                // Each listed party's row is found by its dialling number. A
                                // non-empty memo overwrites the primary's memo, so the last one
                                // found wins.
                                drSec = dtblActiveCall.Rows.Find(FindSpecificCallID(listCon.diallingNo));

                                if (drSec != null)
                                {
                                    if (!string.IsNullOrEmpty(drSec["dcCallMemo"].ToString()))//keep previous call memo
                                    {
                                        drPri["dcCallMemo"] = drSec["dcCallMemo"].ToString();
                                    }
                                }
                            }
                        }

                        // The merged memo is read now because drPri is pointed at the conference
                        // row next.
                        dcCallMemoInprimary = drPri["dcCallMemo"].ToString();

                        drPri["dcConfMark"] = "NotValid";

                        // From here on drPri refers to the conference call's row, which receives
                        // the values saved above.
                        drPri = dtblActiveCall.Rows.Find(strconfID);

                        // If the copied extension is a voicemail or VMG number, it is also written
                        // to dcVMCallInfo below.
                        drPri["dcCallExtension"] = dcCallExtensionPri;

                        // to check if it's from VM
                        if (IsFromVM(dcCallExtensionPri) || IsFromVMG(dcCallExtensionPri))
                        {
                            // to inform display see dcCallExtension is VM No. and dcVMCallInfo is VM Ext number
                            drPri["dcVMCallInfo"] = dcCallExtensionPri;
                        }

                        drPri["dcCallfor"] = dcCallforPri;

                        drPri["dcRingEndTime"] = dcRingEndTimePri;
                        drPri["dcCallStartTime"] = dcCallStartTimePri;
                        drPri["dcCallDirection"] = dcCallDirectionPri;
                        drPri["dcHistoryStartTime"] = dcHistoryStartTimePri;
                        drPri["dcCallTrunkUsed"] = dcCallTrunkUsedInPrimary;
                        drPri["dcAssociatedDevice"] = dcAssociatedDevicePri;
                        drPri["dcCallTrunkUsed"] = dcCallTrunkUsed;
                        drPri["dcCallMemo"] = dcCallMemoInprimary;
                        drPri["dcOutsideCallerName"] = dcOutsideCallerName;
                        drPri["dcDDIName"] = dcDDIName;
                        drPri["dcOutLookFlag"] = dcOutLookFlagPri;
                        drPri["dcOutLookName"] = dcOutLookNamePri;
                        // Commits the copied values so that the row shows no pending edits before
                        // the primary leg is removed.
                        drPri.AcceptChanges();

                        RemoveActiveCallItem(strprimaryID, false);

                        // The secondary leg is removed only if it is still in the table.
                        drPri = dtblActiveCall.Rows.Find(strsecondaryID);
                        if (drPri != null)
                        {
                            drPri["dcConfMark"] = "NotValid";
                            RemoveActiveCallItem(strsecondaryID, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - ConferenceCallClient] - " + ex.Message);
            }
        }

        /// <summary>
        /// Raises MainScreen with the form name as the sender, if any handler is attached.
        /// </summary>
        public void SetFocusToMain(string strFormName)
        {
            if (MainScreen != null)
            {
                MainScreen(strFormName, new EventArgs());
            }
        }

		/*************************************************************************
		'*	Function:	SetCallBack
		'*				
		'*	Inputs:		 
		'*	Outputs:	 
		'*	Return:	
		'*************************************************************************/
		public static void SetCallBack(string strCallID)
		{  
            // A callback is requested only when the selected call's state is Busy or COBusy; any
            // other state does nothing.
            string strCallState = GetCallControlInstance().FindSelectedCallState(strCallID);
            
            if (strCallState.Equals("Busy") || strCallState.Equals("COBusy"))
            {
                CClientEngineClientIF.CallBack(CDataBuffer.strExt, strCallID);
            }
        }

		public static void CallByOverriden(string strCallID)
		{
            string strCallState = GetCallControlInstance().FindSelectedCallState(strCallID);
            // The DND override is requested whatever the call's state, and the user is told when
            // the client engine rejects it.
            if (!CClientEngineClientIF.DNDOverride(CDataBuffer.strExt, strCallID))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OKOnly,
                                                    CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Warning);
            }
		}		
    }
}
