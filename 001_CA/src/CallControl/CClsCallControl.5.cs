/*
 * Handles the user's call-control requests and records finished calls in history. It covers call
 * waiting, redirect, transfer with a dial-history update, conference setup, and restoring a call
 * after a member drops out of a conference. The conference path works on shared state:
 * listConferenceList, dtblConferenceCall and the dtblActiveCall row. When it moves a remaining
 * member into the row, it saves the former party in dcConfOwnerName and the dcHisConfExt* columns,
 * and SetupHistory later reads those back. SetupHistory builds one history row per call and uses
 * strMCallID, strMCallExt and strMCallFor to skip repeated incoming rows. It holds rows of
 * conferenced calls in m_dtblConfHistory until the next UpdateHistoryToDB call writes them
 * together.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using CA.Main;
using CA.DataBase;
using System.Collections.Generic;
using System.Windows.Forms;
using Components.CDialog;
using GlobalData;
using ClientEngine.DataStructure;
using ClientEngine.Controller;

namespace CA.CallControl
{
    internal partial class CClsCallControl
    {
        /// <summary>
        /// Acts only when the state found for the call is "Busy" or "COBusy"; any other state sends
        /// nothing. The CIC port type dials the digit "1" on the call from the user's extension,
        /// and every other port type uses the engine's call-waiting request.
        /// </summary>
        public static void CallWaitingTone(string strCallID)
        {
            string strTemp;
            // The returned state has Equals called on it directly, so FindSelectedCallState must
            // return a non-null string here.
            strTemp = CClsCallControl.GetCallControlInstance().FindSelectedCallState(strCallID);

            if (strTemp.Equals("Busy") || strTemp.Equals("COBusy"))
            {
                if (CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.CIC)
                {
                    #region "CIC case "
                    CClientEngineClientIF.DialDigits(CDataBuffer.strExt, strCallID, "1");
                    // Only the CIC branch records the call ID. The other branch leaves
                    // strCWaitCallID unchanged.
                    CDataBuffer.strCWaitCallID = strCallID;
                    #endregion
                }
                else //"CLS case "
                    #region
                    CClientEngineClientIF.CallWaiting(CDataBuffer.strExt, strCallID);
                    #endregion CLS Case
            }
        }

        /// <summary>
        /// The number is passed on as given, with no account code and no 32-character limit, unlike
        /// the transfer and conference requests below.
        /// </summary>
        public static void RedirectCall(string strCallID, string strPhoneNum)
        {
            CClientEngineClientIF.RedirectCall(CDataBuffer.strExt, strPhoneNum, true, strCallID);
        }

        /// <summary>
        /// The destination gets the account code and the length limit first. Dial history is
        /// touched only when the engine accepts the transfer request, so a rejected transfer leaves
        /// history as it was.
        /// </summary>
        public void PrepareTransferCall(string strCallID, string strCalledDest)
        {
            strCalledDest = AppendAccountCode(strCalledDest);
            // The limit is applied after AppendAccountCode, so part of an appended code can be
            // cut. For example, a 40-character result keeps only its first 32 characters.
            strCalledDest = strCalledDest.Length > 32 ? strCalledDest.Substring(0, 32) : strCalledDest;

            if (ClientEngine.Controller.CClientEngineClientIF.PrepareTransfer(CDataBuffer.strExt, strCallID, strCalledDest))
            {
                // Only 'P', digits, '#' and '*' pass, so a destination containing letters or
                // spaces is transferred but not added to dial history. The pattern also matches an
                // empty string, which is why emptiness is checked separately.
                string rx = "^[P0-9#*]*$";

                if (System.Text.RegularExpressions.Regex.IsMatch(strCalledDest, rx) && !string.IsNullOrEmpty(strCalledDest))
                {
                    DataTable dtblTemp = CDataBuffer.dtblDialHistory;
                    // The pattern check above rules out quote characters, so the concatenated
                    // filter stays a well-formed DataTable expression.
                    string strFilter = "Phone_No = '";
                    strFilter += strCalledDest;
                    strFilter += "'";

                    // Matches are searched in the cached table. No match adds a new entry;
                    // otherwise the first match is refreshed with the current time.
                    DataRow[] foundrows = dtblTemp.Select(strFilter);
                    if (foundrows.Length == 0)
                    {
                        DataRow nrow;
                        // Schema(..., false) is used as a template whose first row is filled in,
                        // so the returned table must already hold one row.
                        DataTable dtbl = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_dialhistory, false);
                        nrow = dtbl.Rows[0];
                        nrow["Phone_No"] = strCalledDest;
                        nrow["Date"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                        // The new-entry branch passes -1 and no row, while the existing-entry
                        // branch passes the row's ID and the row itself. This argument is what
                        // separates the two cases for DialHistory.
                        CWrapManager.DialHistory(dtbl, -1, null);

                        if (dtbl != null)
                        {
                            // The temporary template table is cleared and disposed once
                            // DialHistory has been given it.
                            dtbl.Clear();
                            dtbl.Dispose();
                        }
                    }
                    else
                    {
                        // The ID column is unboxed straight to int, so it must hold an Int32 value
                        // or an InvalidCastException is thrown.
                        int intTemp = (int)foundrows[0]["ID"];
                        foundrows[0]["Phone_No"] = strCalledDest;
                        foundrows[0]["Date"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                        // AcceptChanges marks the edited cached row as unchanged before it is
                        // handed to DialHistory together with its ID.
                        foundrows[0].AcceptChanges();

                        CWrapManager.DialHistory(dtblTemp, intTemp, foundrows[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Refuses when a CIC or AdHoc port already has two or more conference entries. Otherwise
        /// the number gets the same account-code and 32-character handling as a transfer. The
        /// request then goes either to the call's listen-in handling or to the engine.
        /// </summary>
        public bool PrepareConference(string strCallID, string strDialNum, bool bShowMsg)
        {
            if ((CDataBuffer.Port_Type == CDataStrucMain.PortType.CIC
                 || CDataBuffer.Port_Type == CDataStrucMain.PortType.AdHoc)
                && listConferenceList.Count >= 2)
            {
                // The warning appears only when bShowMsg is set; false is returned either way.
                if (bShowMsg)
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FAILMAKECALL,
                    CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Warning);
                return false;
            }

            // As with transfer, an appended account code can be cut off by the 32-character limit.
            strDialNum = AppendAccountCode(strDialNum);
            strDialNum = strDialNum.Length > 32 ? strDialNum.Substring(0, 32) : strDialNum;

            //Check the activecall to see new ringing is the original monitoring of the current ICD connected call
            if (CMain.htActiveCalls.Contains(strCallID) &&
                ((CCallControl)CMain.htActiveCalls[strCallID]).CheckAndStopListenIn(
                CCallControl.SetPreCondition(CEnum.RQ_CALL.PrepareConference, strCallID, strDialNum, 0, string.Empty)))
            {
                // When the call object reports that it stopped a listen-in, the PrepareConference
                // precondition built by SetPreCondition has been passed to it. True is returned
                // without sending an engine request here.
                return true;
            }

            // The engine's own success flag becomes the return value.
            return CClientEngineClientIF.PrepareConference(CDataBuffer.strExt, strCallID, strDialNum);
        }

        /// <summary>
        /// Runs when a device leaves a conference. It finds the active-call row and acts only if
        /// the call is or was "Conferenced", or if two-way recording is on. It removes the dropped
        /// entry from listConferenceList and, where applicable, rewrites the row to describe the
        /// remaining member. It then decrements the conference count or clears conference state,
        /// and passes the resulting state to UpdateCallList. It returns whether any row or
        /// conference data changed. bCauseByListenIn is set only in the non-initiator branch where
        /// the dropped device is not this call's party.
        /// </summary>
        public bool ConferenceToTalking(string strCallID, string strDropDeviceNo, out bool bCauseByListenIn)
        {
            // "Talking" is the default outcome when neither branch picks another state.
            string strNewCallState = "Talking";
            bool bChanges = false;
            bCauseByListenIn = false;
            string strMemo = string.Empty;
            string strSVMGExtn = string.Empty;
            try
            {
                // Rows.Find searches by primary key, so dtblActiveCall must have a primary key on
                // the call ID.
                if (dtblActiveCall.Rows.Count != 0)
                {
                    DataRow drResult = dtblActiveCall.Rows.Find(strCallID);
                    if (drResult != null)
                    {
                        string strDDIName = drResult["dcDDIName"].ToString();
                        string strCallState = drResult["dcCallState"].ToString();
                        string strPreCallState = drResult["dcPrevCallState"].ToString();
                        string strCallExtension = drResult["dcCallExtension"].ToString();
                        string strMergeICDID = string.Empty;
                        strMemo = drResult["dcExtraInfo"].ToString();
                        string strHisConfExtCallDirection = drResult["dcCallDirection"].ToString();
                        //Check whether the call is in the middle of a conference
                        if (strCallState.Equals("Conferenced") || strPreCallState.Equals("Conferenced") || CDataBuffer.b2WayRec)
                        {
                            // Drop device strings beginning with "N" carry the device number
                            // between the first character and the first '&'. For example,
                            // "N1234&x" gives IndexOf 5 and Substring(1, 4), which is "1234".
                            if (strDropDeviceNo.StartsWith("N"))
                            {
                                strDropDeviceNo = strDropDeviceNo.Substring(1, strDropDeviceNo.IndexOf("&") - 1);
                                strDropDeviceNo = strDropDeviceNo.Trim();
                            }

                            // The first loop finds the device number of the entry whose dialling
                            // number is this call's extension, skipping "0" devices. A drop
                            // reported by device number can then still be matched to this row.
                            if (listConferenceList.Count > 0)
                            {
                                foreach (ConferenceList cl in listConferenceList)
                                {
                                    if (cl.diallingNo == strCallExtension && cl.deviceNo != "0") // save device with out memberXXX.. bcoz listConference device and database info is different
                                    {
                                        strMergeICDID = cl.deviceNo.ToString();
                                        break;
                                    }
                                }
                                /* Although below function was trying to Remove memberXXX.. 
                                 * customer after pressing Drop button, problem is my Current Active Device do not have memberXXX
                                 * So for conference Extension, Remove the Item from Conference List by Extension number.
                                 * If extension is 0 that means this is conference and remove by Device Name.
                                 */
                                foreach (ConferenceList cl in listConferenceList)
                                {
                                    // Only the first entry matching by dialling number or device
                                    // number is removed. The break is required because changing
                                    // the list and then continuing the foreach would throw an
                                    // InvalidOperationException.
                                    if (cl.diallingNo == strDropDeviceNo || cl.deviceNo == strDropDeviceNo)
                                    {
                                        listConferenceList.Remove(cl);
                                        break;
                                    }
                                }
                            }

                            // This branch applies when this extension started the conference, as
                            // shown by the first conference row's initiator column.
                            if (dtblConferenceCall.Rows.Count > 0
                                && dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_INITIATOR].ToString().Equals(CDataBuffer.strExt))
                            {
                                //Set call as talking when dropping an extension from the group call
                                if (strCallExtension.Equals(strDropDeviceNo) || strMergeICDID.Equals(strDropDeviceNo))
                                {
                                    // When entries remain, the row is rewritten to describe the
                                    // first remaining member. The former extension, direction,
                                    // call-for and trunk are saved in dcConfOwnerName and the
                                    // dcHisConfExt* columns, and SetupHistory records those
                                    // instead of the current values.
                                    if (listConferenceList.Count != 0)
                                    {
                                        //Replace the Active Call List with a member extension that remains after dropping off an extension
                                        drResult["dcConfOwnerName"] = drResult["dcCallExtension"].ToString();
                                        drResult["dcHisConfExtCallDirection"] = strHisConfExtCallDirection;
                                        drResult["dcHisConfExtCallFor"] = drResult["dcCallfor"].ToString();
                                        drResult["dcHisConfExtCallTrunkUsed"] = drResult["dcCallTrunkUsed"].ToString();
                                        drResult["dcCallExtension"] = listConferenceList[0].diallingNo;
                                        // A voice-mail or voice-mail-group member is passed to
                                        // UpdateCallList through strSVMGExtn.
                                        if (IsFromVMG(listConferenceList[0].diallingNo) || IsFromVM(listConferenceList[0].diallingNo))
                                        {
                                            strSVMGExtn = listConferenceList[0].diallingNo;
                                        }
                                        drResult["dcFTrunkGroup"] = drResult["dcAssociatedDevice"].ToString();
                                        drResult["dcOutLookFlag"] = false;
                                        // Runs when the remaining member has device "0" or a
                                        // device other than the one the row was associated with.
                                        if (listConferenceList[0].deviceNo == "0" || !listConferenceList[0].deviceNo.Equals(drResult["dcAssociatedDevice"]))
                                        {
                                            string strTemp = drResult["dcOutsideCallerName"].ToString();

                                            //To clean oustide name if the previous transfer device type is no external member.
                                            drResult["dcOutsideCallerName"] = string.Empty;

                                            string strConfOwnerName = drResult["dcConfOwnerName"].ToString();
                                            if (!string.IsNullOrEmpty(strConfOwnerName) && !string.IsNullOrEmpty(strTemp))
                                            {
                                                // Packs the former owner and outside name as
                                                // "A<owner>name". For example, owner "201" and name
                                                // "Caller" give "A<201>Caller", which SetupHistory
                                                // splits back into "201" and "Caller".
                                                drResult["dcConfOwnerName"] = "A" + "<" + strConfOwnerName + ">" + strTemp;
                                            }
                                        }
                                        drResult["dcAssociatedDevice"] = listConferenceList[0].deviceNo;
                                        // The trunk is derived again from the new device, and DDI
                                        // name and direction are taken from the remaining member
                                        // so UpdateCallList shows that member.
                                        drResult["dcCallTrunkUsed"] = GetTrunkUsed(listConferenceList[0].deviceNo);
                                        drResult["dcCallfor"] = listConferenceList[0].callFor;
                                        strDDIName = listConferenceList[0].ddiName;
                                        strHisConfExtCallDirection = listConferenceList[0].callDirection;
                                        drResult["dcOutsideCallerName"] = listConferenceList[0].networkName;
                                        // Commits the edits so the row does not stay in a modified
                                        // state.
                                        drResult.AcceptChanges();
                                        bChanges = true;
                                    }
                                }

                                //Change the active call list back to ConferenceCaching to Talking or Conferenced
                                if (dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFCOUNT].ToString() != "")
                                {
                                    // The stored count is parsed and decremented. A non-numeric
                                    // value throws, and the catch below logs it and returns
                                    // without calling UpdateCallList. For example, 3 becomes 2 and
                                    // the call stays Conferenced, while 2 becomes 1 and the call
                                    // returns to Talking.
                                    int intTemp = int.Parse(dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFCOUNT].ToString());
                                    intTemp--;

                                    dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFCOUNT] = intTemp;

                                    if (intTemp > 1)
                                    {
                                        // The new state is read from the row before the row is
                                        // overwritten with "Conferenced", so UpdateCallList
                                        // receives the earlier value.
                                        strNewCallState = drResult["dcCallState"].ToString();
                                        strMemo = drResult["dcExtraInfo"].ToString();
                                        drResult["dcCallState"] = "Conferenced";
                                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_CONFERENCE;
                                    }
                                    else
                                    {
                                        strNewCallState = "Talking";
                                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                                        // Both conference structures are emptied, so a later
                                        // PrepareConference count check starts from zero.
                                        listConferenceList.Clear();
                                        dtblConferenceCall.Rows.Clear();
                                    }

                                    bChanges = true;
                                }
                            }
                            else
                            {
                                //Set call as talking when dropping an extension from the call
                                if ((strCallExtension.Equals(strDropDeviceNo) || strMergeICDID.Equals(strDropDeviceNo))
                                        && listConferenceList.Count != 0)
                                {
                                    /// To update records correctly when call transfer.
                                    /// Bcoz for transfer incomplete case extensions when select back we need to handle differently from normal drop case.
                                    if (CDataBuffer.IsTakeOver != CEnum.CallMode.CALLMODE_TAKEOVER)
                                    {
                                        // In takeover mode the saved history columns keep their
                                        // earlier values instead of being overwritten with the
                                        // current party.
                                        drResult["dcConfOwnerName"] = drResult["dcCallExtension"].ToString();
                                        drResult["dcHisConfExtCallDirection"] = strHisConfExtCallDirection;
                                        drResult["dcHisConfExtCallFor"] = drResult["dcCallfor"].ToString();
                                        drResult["dcHisConfExtCallTrunkUsed"] = drResult["dcCallTrunkUsed"].ToString();
                                        drResult["dcFTrunkGroup"] = drResult["dcAssociatedDevice"].ToString();
                                    }

                                    /// This code added for 2 way call recording.
                                    /// For 2 way call recording if we check VM document as the other station dialed, if other station drop then
                                    /// we need to stop the recording.
                                    if (CDataBuffer.b2WayRec)
                                    {
                                        // Recording is stopped only when the call object is
                                        // registered in htActiveCalls.
                                        if (CMain.htActiveCalls.Contains(strCallID))
                                        {
                                            ((CCallControl)CMain.htActiveCalls[strCallID]).StartOrStopVMRecording(true);
                                        }
                                    }

                                    // During a listen-in the row keeps its extension; otherwise it
                                    // takes the first remaining member's dialling number.
                                    if (!(bool)CDataBuffer.pIsListenIn.First)
                                    {
                                        string strTemp = listConferenceList[0].diallingNo;
                                        drResult["dcCallExtension"] = strTemp;
                                        if (IsFromVM(strTemp) || IsFromVMG(strTemp))
                                        {
                                            strSVMGExtn = strTemp;
                                        }
                                    }

                                    // Device and trunk always follow the first remaining member.
                                    // Call-for and DDI name are cleared here, unlike the initiator
                                    // branch, which copies them from the member.
                                    drResult["dcCallTrunkUsed"] = GetTrunkUsed(listConferenceList[0].deviceNo);
                                    drResult["dcAssociatedDevice"] = listConferenceList[0].deviceNo;
                                    drResult["dcCallfor"] = string.Empty;
                                    strDDIName = string.Empty;
                                    drResult["dcOutLookFlag"] = false;
                                    drResult.AcceptChanges();
                                    bChanges = true;
                                    // The whole list is emptied after this drop, so the count
                                    // check below sets CALLMODE_NONE.
                                    listConferenceList.Clear();
                                }
                                else if ((!strCallExtension.Equals(strDropDeviceNo) || !strMergeICDID.Equals(strDropDeviceNo)) && listConferenceList.Count != 0)
                                {
                                    // With no conference table and at most one entry left, the
                                    // list is emptied. The caller learns through bCauseByListenIn
                                    // whether the listen-in flag was set.
                                    if (dtblConferenceCall.Rows.Count == 0 && listConferenceList.Count <= 1)
                                    {
                                        listConferenceList.Clear();
                                    }

                                    bCauseByListenIn = (bool)CDataBuffer.pIsListenIn.First;
                                }

                                // More than one remaining entry keeps the call "Conferenced";
                                // otherwise the call mode is reset and the state stays "Talking".
                                if (listConferenceList.Count > 1)
                                {
                                    strNewCallState = "Conferenced";
                                }
                                else
                                {
                                    CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                                }
                                // Every path through this branch resets the listen-in flag and
                                // sets the buffered state to "Talking", including the path that
                                // reports "Conferenced".
                                CDataBuffer.pIsListenIn.First = false;
                                CDataBuffer.strCallState = "Talking";
                            }

                            // Called in both branches whenever the conference condition held, even
                            // when bChanges is still false.
                            UpdateCallList(strCallID, strNewCallState, string.Empty, strHisConfExtCallDirection, string.Empty, strDDIName, strMemo, string.Empty, string.Empty,
                                                true, false, string.Empty, string.Empty, 0, string.Empty, 0, strSVMGExtn);
                        }
                    }
                }
            }
            catch (Exception eee)
            {
                // On any exception the message is logged and bChanges is returned as set up to
                // that point.
                LoggerIF.CErrorLog.writeError("[CClsCallControl - ConferenceToTalking]" + eee.Message);
            }
            return bChanges;
        }

        /// <summary>
        /// A null row leaves the result true. An exception while reading the row gives false, so
        /// the row is treated as new.
        /// </summary>
        private bool MultipleCallHandle(DataRow drTemp)
        {
            // This method is used to determine, the last two incoming calls are same or not. 
            // If the incoming call is the same as the last one, return true, else return false.
            bool result = true;

            try
            {
                // With a null row no field is compared, and SetupHistory takes its duplicate
                // branch.
                if (drTemp != null)
                {
                    if (drTemp["id"].ToString() != strMCallID)
                    {
                        result = false;
                    }
                    else if (drTemp["dcCallfor"].ToString() != strMCallFor)
                    {
                        result = false;
                    }
                    else if (drTemp["dcCallExtension"].ToString() != strMCallExt)
                    {
                        result = false;
                    }
                }
            }
            catch (Exception eee)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - MultipleCallHandle] - " + eee.Message);
                result = false;
            }

            return result;
        }

        //Copy the call information into a history table
        private void SetupHistory(DataTable dtblCallActive, string strCallID, DataTable dtblIncoming)
        {
            // Builds one history row, either from the incoming table (when it is given) or from
            // the active-call table. It sets the call condition, the type, the number, the contact
            // type and the name, then ring time and duration. Finally it buffers the row for a
            // conference or writes it through UpdateHistoryToDB. Nothing is written unless the row
            // has both an end time and a history start time. Any exception is only logged.
            try
            {
                DataRow drTemp = null;
                bool bPass = true;
                string strName = null;
                string strInOut = null;
                // The history template's first row is filled in and written as a whole.
                DataTable dtblHistory = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_history, false);
                string strCallTrans = string.Empty;
                string strCallTransDest = string.Empty;
                string strVMGroupNo = string.Empty;
                string strVMCallInfo = string.Empty;
                bool isConferenced = false;
                // When both tables are given, the incoming table is used and the active table is
                // ignored.
                if (dtblIncoming != null)
                {
                    drTemp = dtblIncoming.Rows.Find(strCallID);
                    // A row identical to the last one seen (same id, call-for and extension) sets
                    // bPass to false, so nothing is written. A new row is recorded as "IN", and
                    // its fields become the comparison values for the next call.
                    if (MultipleCallHandle(drTemp))
                    {
                        bPass = false;
                        strMCallID = drTemp["id"].ToString();
                        strMCallExt = drTemp["dcCallExtension"].ToString();
                        strMCallFor = drTemp["dcCallfor"].ToString();
                    }
                    else
                    {
                        strInOut = "IN";
                        strName = drTemp["dcOutLookName"].ToString();
                        strMCallExt = drTemp["dcCallExtension"].ToString();
                        strMCallFor = drTemp["dcCallfor"].ToString();
                        strMCallID = drTemp["id"].ToString();
                        bPass = true;
                    }
                }
                else if (dtblCallActive != null)
                {
                    // The direction comes from dcCallDirection but is replaced by a non-empty
                    // dcTransfer value.
                    drTemp = dtblCallActive.Rows.Find(strCallID);
                    strInOut = drTemp["dcCallDirection"].ToString();
                    if (!string.IsNullOrEmpty(drTemp["dcTransfer"].ToString()))
                    {
                        strInOut = drTemp["dcTransfer"].ToString();
                    }
                    strName = drTemp["dcOutLookName"].ToString();
                    strVMGroupNo = drTemp["dcVMGroupNo"].ToString();
                    strVMCallInfo = drTemp["dcVMCallInfo"].ToString();
                    bPass = true;
                    // A conference group number that is neither empty nor "0" makes the row
                    // conferenced. Such a row is later buffered instead of written alone.
                    string confGroupNo = drTemp["dcConfGroupNo"].ToString();
                    if (!string.IsNullOrEmpty(confGroupNo) && !confGroupNo.Equals("0"))
                    {
                        isConferenced = true;
                    }
                }

                if (bPass && (drTemp != null))
                {
                    // Only the exact string "5" in dcFeatureNumber marks the call as a network
                    // call.
                    if (drTemp["dcFeatureNumber"].ToString() == "5")
                        dtblHistory.Rows[0][CEnum.DB_HISTORY.NetworkCall] = true;
                    else
                        dtblHistory.Rows[0][CEnum.DB_HISTORY.NetworkCall] = false;
                    //
                    // Convert the string value to an integer and save it to the dtbl
                    //
                    // The column keeps the condition's name: it is read back as the condition, so
                    // that the comparisons below match (null when the call has none).
                    CEnum.Call_Condition condition;
                    // Enum.TryParse also accepts numeric strings. An empty or unknown value gives
                    // null, which equals none of the conditions below, so Call_Con becomes 0 and
                    // the call counts as answered when Type is chosen.
                    CEnum.Call_Condition? Call_Detail = Enum.TryParse(drTemp["dcCallDetail"].ToString(), out condition) ? condition : (CEnum.Call_Condition?)null;
                    if (Call_Detail.Equals(CEnum.Call_Condition.Pickup))
                    {
                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Call_Con] = 4;
                    }
                    else if (Call_Detail.Equals(CEnum.Call_Condition.Transfer))
                    {
                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Call_Con] = 3;

                        #region
                        // For a transfer read from the active table, the transfer destination's
                        // memo replaces this row's memo when that memo is not empty. The
                        // assignment inside the condition also fills strCallTrans.
                        if (dtblCallActive != null && !(strCallTrans = drTemp["dcTransferDest"].ToString()).Equals(string.Empty))
                        {
                            DataRow drRes = null;
                            drRes = dtblCallActive.Rows.Find(strCallTrans);

                            if (drRes != null && !string.IsNullOrEmpty(drRes["dcCallMemo"].ToString()))
                                drTemp["dcCallMemo"] = drRes["dcCallMemo"].ToString();
                        }
                        #endregion

                        if (!string.IsNullOrEmpty(drTemp["dcTransfer"].ToString()))
                            strInOut = drTemp["dcTransfer"].ToString();
                    }
                    else if (Call_Detail.Equals(CEnum.Call_Condition.Park))
                    {
                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Call_Con] = 2;
                    }
                    else if (Call_Detail.Equals(CEnum.Call_Condition.NoAnswer))
                    {
                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Call_Con] = 1;
                    }
                    else
                    {
                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Call_Con] = 0;
                    }

                    //Type 0: RI; 1: AI; 2: RO; 3: AO
                    string strTrunkUsed = drTemp["dcCallTrunkUsed"].ToString();

                    // A row rewritten after a conference drop records the former party's saved
                    // direction and trunk instead of the current ones.
                    if (dtblIncoming == null && drTemp["dcConfOwnerName"].ToString() != string.Empty)
                    {
                        strInOut = drTemp["dcHisConfExtCallDirection"].ToString();
                        strTrunkUsed = drTemp["dcHisConfExtCallTrunkUsed"].ToString();
                    }

                    // The type is chosen from direction and NoAnswer. For example, "IN" with
                    // NoAnswer gives 0, and "OUT" answered gives 3. Any other direction string,
                    // such as a dcTransfer value, also gives 3.
                    if (strInOut.Equals("IN") && Call_Detail.Equals(CEnum.Call_Condition.NoAnswer))
                    {
                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Type] = 0; // RI
                    }
                    else if (strInOut.Equals("IN") && !Call_Detail.Equals(CEnum.Call_Condition.NoAnswer))
                    {
                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Type] = 1; // AI
                    }
                    else if (strInOut.Equals("OUT") && Call_Detail.Equals(CEnum.Call_Condition.NoAnswer))
                    {
                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Type] = 2; // RO
                    }
                    else if (strInOut.Equals("OUT") && !Call_Detail.Equals(CEnum.Call_Condition.NoAnswer))
                    {
                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Type] = 3; // AO
                    }
                    else
                    {
                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Type] = 3; // AO
                    }

                    // The trunk group is set only when GetCOLineInfo returns a positive integer;
                    // the stored value is the result of a second call.
                    if (strTrunkUsed.Equals("External"))
                    {
                        string strTemp = drTemp["dcAssociatedDevice"].ToString();
                        int temp = -1;
                        if (Int32.TryParse(GetCOLineInfo(strTemp, false), out temp) && temp > 0)
                        {
                            dtblHistory.Rows[0][CEnum.DB_HISTORY.Trunk_Group] = GetCOLineInfo(strTemp, false);
                        }
                    }

                    string strCallExtension = null;

                    // For a conference-owner row, the number and call-for come from the saved
                    // owner columns instead of the current member.
                    if (dtblIncoming == null && drTemp["dcConfOwnerName"].ToString() != "")
                    {
                        strCallExtension = drTemp["dcConfOwnerName"].ToString();
                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Call_for] = drTemp["dcHisConfExtCallFor"].ToString();

                        if (strCallExtension.StartsWith("A"))
                        {
                            // For "A<201>Caller", the text after '>' gives "Caller" as the
                            // fallback name, and Substring(2, 5 - 2) gives "201" as the number.
                            strCallTransDest = strCallExtension.Substring(strCallExtension.IndexOf(">") + 1);
                            strCallExtension = strCallExtension.Substring(2, strCallExtension.IndexOf(">") - 2);
                        }

                        if (strTrunkUsed.Equals("External"))
                        {
                            // Here the trunk group comes from the saved dcFTrunkGroup device. A
                            // non-positive or non-numeric result clears it.
                            string strTemp = drTemp["dcFTrunkGroup"].ToString();
                            int temp = -1;
                            if (Int32.TryParse(GetCOLineInfo(strTemp, false), out temp) && temp > 0)
                            {
                                dtblHistory.Rows[0][CEnum.DB_HISTORY.Trunk_Group] = GetCOLineInfo(strTemp, false);
                            }
                            else
                            {
                                dtblHistory.Rows[0][CEnum.DB_HISTORY.Trunk_Group] = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        strCallExtension = drTemp["dcCallExtension"].ToString();
                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Call_for] = drTemp["dcCallfor"].ToString();
                    }

                    string strCallType = drTemp["dcCallType"].ToString();
                    string ContactType = "Phone";
                    // By default the number is the extension and the contact type is 0. These stay
                    // unless GetCallInformation returns a list.
                    dtblHistory.Rows[0][CEnum.DB_HISTORY.Phone_No] = strCallExtension;
                    dtblHistory.Rows[0][CEnum.DB_HISTORY.Contact_Type] = 0;

                    //
                    // Phone_No: Populate phone number based on ContactInfo table
                    // Check if it is a phone number contact else determine type.
                    //
                    if (!string.IsNullOrEmpty(strCallExtension))
                    {
                       
                            //
                            // Check if contact is a door phone using the Call_info field
                            //

                            List<string> strList = GetCallInformation(strCallExtension);
                            if (strList != null)
                            {
                                // The list must hold at least three items, with the number at
                                // index 0 and the contact type at index 2. An unlisted type string
                                // keeps the defaults but is still passed on to GetCallerName.
                                ContactType = strList[2].ToString();

                                switch (ContactType)
                                {
                                    case "Doorphone":
                                        // The listed PBX types pad the number to three digits and
                                        // the others to two. For example, "7" becomes "007" or
                                        // "07". A non-numeric number throws, and the outer catch
                                        // then skips the history row.
                                        if ((CDataBuffer.PBX_Type == CDataStrucMain.PBXType.S300) || (CDataBuffer.PBX_Type == CDataStrucMain.PBXType.S500) || (CDataBuffer.PBX_Type == CDataStrucMain.PBXType.S100) || (CDataBuffer.PBX_Type == CDataStrucMain.PBXType.S700))
                                        {
                                            dtblHistory.Rows[0][CEnum.DB_HISTORY.Phone_No] = String.Format("{0:000}", Int32.Parse(strList[0].ToString()));
                                        }
                                        else
                                        {
                                            dtblHistory.Rows[0][CEnum.DB_HISTORY.Phone_No] = String.Format("{0:00}", Int32.Parse(strList[0].ToString()));
                                        }
                                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Contact_Type] = 1;
                                        ContactType = "Doorphone";
                                        break;
                                    case "Paging":
                                        // Paging stores contact type 4 but passes "Other" as the
                                        // contact type to GetCallerName.
                                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Phone_No] = strList[0].ToString();
                                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Contact_Type] = 4;
                                        ContactType = "Other";
                                        break;
                                    case "Sensor":
                                        if ((CDataBuffer.PBX_Type == CDataStrucMain.PBXType.S300) || (CDataBuffer.PBX_Type == CDataStrucMain.PBXType.S500) || (CDataBuffer.PBX_Type == CDataStrucMain.PBXType.S100) || (CDataBuffer.PBX_Type == CDataStrucMain.PBXType.S700))
                                        {
                                            dtblHistory.Rows[0][CEnum.DB_HISTORY.Phone_No] = String.Format("{0:000}", Int32.Parse(strList[0].ToString()));
                                        }
                                        else
                                        {
                                            dtblHistory.Rows[0][CEnum.DB_HISTORY.Phone_No] = String.Format("{0:00}", Int32.Parse(strList[0].ToString()));
                                        }
                                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Contact_Type] = 2;
                                        ContactType = "Sensor";
                                        break;
                                    case "SVM":
                                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Phone_No] = strList[0].ToString();
                                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Contact_Type] = 3;
                                        ContactType = "SVM";
                                        break;
                                    case "Other":
                                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Phone_No] = strList[0].ToString();
                                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Contact_Type] = 0;
                                        ContactType = "Other";
                                        break;
                                }
                            }
                        
                    }

                    //
                    // ContactType
                    //   0: otherPhone
                    //   1: doorphone
                    //   2: sence
                    //   3: system svm
                    //   4: paging
                    //
                    // Name
                    //

                    if (string.IsNullOrEmpty(strName))
                    {
                        // Without a stored name, the name is looked up from the voice-mail group
                        // number (unless it starts with "Z"), then from voice-mail call info (only
                        // for non-conference rows), then from the extension.
                        if (!string.IsNullOrEmpty(strVMGroupNo) && !strVMGroupNo.StartsWith("Z"))
                        {
                            dtblHistory.Rows[0][CEnum.DB_HISTORY.Name] = GetCallerName(strVMGroupNo, ContactType, strCallID);
                        }
                        else if (!string.IsNullOrEmpty(strVMCallInfo) && string.IsNullOrEmpty(drTemp["dcConfOwnerName"].ToString()))
                        {
                            dtblHistory.Rows[0][CEnum.DB_HISTORY.Name] = GetCallerName(strVMCallInfo, ContactType, strCallID);
                        }
                        else
                        {
                            dtblHistory.Rows[0][CEnum.DB_HISTORY.Name] = GetCallerName(strCallExtension, ContactType, strCallID);
                        }

                        // The outside name split from "A<owner>name" is used when the lookup
                        // returns nothing.
                        if (string.IsNullOrEmpty(dtblHistory.Rows[0][CEnum.DB_HISTORY.Name].ToString()) && !string.IsNullOrEmpty(strCallTransDest))
                        {
                            dtblHistory.Rows[0][CEnum.DB_HISTORY.Name] = strCallTransDest;
                        }
                    }
                    else
                    {
                        dtblHistory.Rows[0][CEnum.DB_HISTORY.Name] = strName;
                    }

                    if (strTrunkUsed == "External")
                    {
                        // For external calls that are not conference-owner rows, the outside
                        // caller name is the last fallback when no name was found.
                        if ((dtblIncoming != null) || (dtblIncoming == null && drTemp["dcConfOwnerName"].ToString() == string.Empty))
                        {
                            if (dtblHistory.Rows[0][CEnum.DB_HISTORY.Name].ToString() == "")
                            {
                                dtblHistory.Rows[0][CEnum.DB_HISTORY.Name] = drTemp["dcOutsideCallerName"].ToString();
                            }
                        }
                    }

                    // History is produced only when both end time and start time are present;
                    // otherwise the method ends without writing.
                    if (!string.IsNullOrEmpty(drTemp["dcCallEndTime"].ToString()))
                    {
                        dtblHistory.Rows[0][CEnum.DB_HISTORY.End_Time] = drTemp["dcCallEndTime"].ToString();

                        if (!string.IsNullOrEmpty(drTemp["dcHistoryStartTime"].ToString()))
                        {
                            dtblHistory.Rows[0][CEnum.DB_HISTORY.Start_Time] = drTemp["dcHistoryStartTime"].ToString();

                            if (dtblIncoming == null)
                            {
                                // Memo and ring time come only from the active table, so ring time
                                // is still empty for incoming rows at this point.
                                dtblHistory.Rows[0][CEnum.DB_HISTORY.Memo] = drTemp["dcCallMemo"].ToString();
                                dtblHistory.Rows[0][CEnum.DB_HISTORY.Ring] = drTemp["dcRingEndTime"].ToString();
                            }

                            string End, Start, Ring;
                            End = drTemp["dcCallEndTime"].ToString();
                            Start = drTemp["dcHistoryStartTime"].ToString();
                            Ring = dtblHistory.Rows[0][CEnum.DB_HISTORY.Ring].ToString();
                            TimeSpan Temp = new TimeSpan(0, 0, 0);

                            // An empty ring time on a call that is neither NoAnswer nor Pickup
                            // becomes "00:00:00". For NoAnswer or Pickup, the whole span from
                            // DateTimeMinus(Start, End) is stored as ring time.
                            if ((dtblHistory.Rows[0][CEnum.DB_HISTORY.Ring]).ToString().Equals("") &&
                                !Call_Detail.Equals(CEnum.Call_Condition.NoAnswer) && !Call_Detail.Equals(CEnum.Call_Condition.Pickup))
                            {
                                Ring = Temp.ToString();
                                dtblHistory.Rows[0][CEnum.DB_HISTORY.Ring] = Temp.ToString();
                            }
                            else if ((Call_Detail.Equals(CEnum.Call_Condition.NoAnswer) || Call_Detail.Equals(CEnum.Call_Condition.Pickup)) &&
                                     (dtblHistory.Rows[0][CEnum.DB_HISTORY.Ring]).ToString().Equals(""))
                            {
                                // The local Ring stays empty in this case, so the else branch
                                // below sets Duration to "00:00:00".
                                dtblHistory.Rows[0][CEnum.DB_HISTORY.Ring] = DateTimeMinus(Start, End);
                            }

                            if (Start != "" && End != "" && Ring != "")
                            {
                                // Duration is the span from DateTimeMinus minus the ring time. A
                                // negative result leaves Duration unset. Ring must be in a format
                                // that TimeSpan.Parse accepts, such as the "00:00:00" stored
                                // above.
                                Temp = DateTimeMinus(Start, End).Subtract(TimeSpan.Parse(Ring));
                                if (Temp.TotalSeconds >= 0)
                                {
                                    dtblHistory.Rows[0][CEnum.DB_HISTORY.Duration] = Temp.ToString();
                                }
                            }
                            else
                            {
                                dtblHistory.Rows[0][CEnum.DB_HISTORY.Duration] = Temp.ToString();
                            }

                            string TempString = dtblHistory.Rows[0][CEnum.DB_HISTORY.Name].ToString();
                            // The name is shortened to 256 bytes by RemoveExtraCharacters, while
                            // the memo is cut to 256 characters.
                            dtblHistory.Rows[0][CEnum.DB_HISTORY.Name] = RemoveExtraCharacters(TempString, 256);

                            TempString = dtblHistory.Rows[0][CEnum.DB_HISTORY.Memo].ToString();
                            if (TempString.Length > 256)
                            {
                                TempString = TempString.Remove(256, TempString.Length - 256);
                                dtblHistory.Rows[0][CEnum.DB_HISTORY.Memo] = TempString;
                            }

                            if (CMain.htLongDistanceCall.Count > 0)
                            {
                                // Adds the prefix "1" when the call ID is a key and the extension
                                // appears among the values; the value check looks across all
                                // entries.
                                if (CMain.htLongDistanceCall.ContainsKey(strCallID) && CMain.htLongDistanceCall.ContainsValue(strCallExtension))
                                    dtblHistory.Rows[0][CEnum.DB_HISTORY.Phone_No] = "1" + dtblHistory.Rows[0][CEnum.DB_HISTORY.Phone_No];
                            }

                            // A conference that was hung up with no member answering matches here
                            // once. The marker is cleared and the method returns without writing
                            // history for that call.
                            if (!string.IsNullOrEmpty(CDataBuffer.m_ConferenceData.ConferenceCallData.HangupCallIDWithNoMemberAnswer))
                            {
                                if (CDataBuffer.m_ConferenceData.ConferenceCallData.HangupCallIDWithNoMemberAnswer.Equals(strCallID.Trim()))
                                {
                                    CDataBuffer.m_ConferenceData.ConferenceCallData.HangupCallIDWithNoMemberAnswer = String.Empty;
                                    return;
                                }
                            }

                            // Check if the call was conferenced before writing history. Add the conference to the call string.
                            if (isConferenced && dtblActiveCall.Rows.Count > 1)
                            {
                                // Conferenced rows are collected here and written together with
                                // the next row passed to UpdateHistoryToDB. Rows.Clear drops the
                                // template row that Schema supplies.
                                if (m_dtblConfHistory == null)
                                {
                                    m_dtblConfHistory = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_history, false);
                                    m_dtblConfHistory.Rows.Clear();
                                }

                                DataRow drTemp1 = dtblHistory.Rows[0];
                                m_dtblConfHistory.ImportRow(drTemp1);

                                drTemp1 = null;
                            }
                            else
                            {
                                // Incoming types 0 and 1 are always written. Outgoing types 2 and
                                // 3 are written only when FollowMeType is Office, and every other
                                // case is dropped.
                                if ((dtblHistory.Rows[0][CEnum.DB_HISTORY.Type].ToString().Equals("0") || dtblHistory.Rows[0][CEnum.DB_HISTORY.Type].ToString().Equals("1"))
                                    || ((dtblHistory.Rows[0][CEnum.DB_HISTORY.Type].ToString().Equals("2") || dtblHistory.Rows[0][CEnum.DB_HISTORY.Type].ToString().Equals("3"))
                                    && CDataBuffer.FollowMeType == CEnum.FollowMeType.Office))
                                {
                                    UpdateHistoryToDB(dtblHistory);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception eee)
            {
                // Every failure in the method ends here, so a history row is skipped silently
                // apart from the log entry.
                LoggerIF.CErrorLog.writeError("[CClsCallControl - SetupHistory]" + eee.Message);
            }
        }

        /// <summary>
        /// When conference rows are buffered, the given row is appended, all rows are written with
        /// the flag true, and the buffer is reset to null. Otherwise the given row is written alone
        /// with false. A null table with an empty buffer writes nothing and raises no event.
        /// </summary>
        public void UpdateHistoryToDB(DataTable m_dtbl)
        {
            bool NeedUpdate = false;
            int InsertRowID = -1;
            if (m_dtblConfHistory != null && m_dtblConfHistory.Rows.Count > 0)
            {
                //Combine all the extension information into the Conference History first then updates to DB together:
                if (m_dtbl != null)
                {
                    DataRow drTemp1 = m_dtbl.Rows[0];
                    m_dtblConfHistory.ImportRow(drTemp1);

                    drTemp1 = null;
                }

                //Add the Conference information to history because only the last call state is captured.
                //Final call state generated by the last extension of the conference.
                InsertRowID = CWrapManager.History(m_dtblConfHistory, -1, true);

                //Conference has been completed. Set back to empty.
                m_dtblConfHistory = null;
                NeedUpdate = true;
            }
            else if (m_dtbl != null)
            {
                InsertRowID = CWrapManager.History(m_dtbl, -1, false);
                NeedUpdate = true;
            }

            if (NeedUpdate)
            {
                if (CCallControl.frmTextMemo != null && !CCallControl.frmTextMemo.IsDisposed)
                {
                    if (CCallControl.frmTextMemo.inthistory == -1)
                    {
                        // The memo form receives the new history row ID only if it does not have
                        // one yet (-1).
                        CCallControl.frmTextMemo.inthistory = InsertRowID;
                    }
                }

                // The UpdateHistory event is skipped while bIsHoldingEnd is set, even though the
                // row was written.
                if (UpdateHistory != null && !CDataBuffer.bIsHoldingEnd)
                    UpdateHistory(this, new EventArgs());
            }
        }

        /// <summary>
        /// Removes characters from the end of the text until its byte length fits within the given length.
        /// </summary>
        private string RemoveExtraCharacters(string strText, int intLength)
        {
            try
            {
                // Characters are removed from the end one at a time until the byte count is within
                // the limit. For example, a 260-byte single-byte text loses 4 characters for a
                // limit of 256.
                int intCur = GetByteLength(strText);
                string strTemp = strText;

                while (intCur > intLength)
                {
                    strTemp = strTemp.Remove(strTemp.Length - 1);
                    intCur = GetByteLength(strTemp);
                }

                strText = strTemp;
            }
            catch (Exception eee)
            {
                // On an exception the original text is returned unchanged.
                LoggerIF.CErrorLog.writeError("[CClsCallControl - RemoveExtraCharacters]" + eee.Message);
            }

            return strText;
        }

        private int GetByteLength(string text)
        {
            // For best result, all new line characters should be removed because
            // in Excel cell, it doesn't count as one space. Instead it is counted as two .
            int byteLength = 0;

            try
            {
                if (!string.IsNullOrEmpty(text))
                {
                    // Line breaks are removed before counting, so "a\r\nb" counts as 2 bytes and
                    // trailing line breaks do not add to the length.
                    text = text.Replace("\n", "").Replace("\r", "");
                    // ASCIIEncoding.Default resolves to Encoding.Default, the process's default
                    // encoding, so a single character can count as more than one byte. Null or
                    // empty text gives 0.
                    byteLength = System.Text.ASCIIEncoding.Default.GetBytes(text).Length;
                }
            }
            catch (Exception eee)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - GetByteLength]" + eee.Message);
            }


            return byteLength;
        }

    }
}
