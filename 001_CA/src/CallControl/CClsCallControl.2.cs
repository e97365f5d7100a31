/*
 * Keeps the client's in-memory call tables in step with call-state events. UpdateCallList is the
 * entry point for a state change. It filters the called number, then adds, edits or removes the
 * dtblActiveCall row keyed by call ID. Removal may first pass the row to SetupHistory and raise
 * UpdateMissCall. CreateActiveCallDT must run before any of this, because it builds the columns
 * and primary keys that Rows.Find and Select rely on. CreateCollection fills listConferenceList
 * from a conference event using the same active-call rows, and the static helpers query those
 * tables and the listen-in pair shared through CDataBuffer.
 */
using System;
using System.Data;
using CA.Main;
using CA.DataBase;
using CA.DataAccess;
using GlobalData;

namespace CA.CallControl
{
    partial class CClsCallControl
    {
        /// <summary>
        /// Adds each party of a conference event to listConferenceList, skipping this client's own
        /// extension, empty slots and parties already listed, so a repeated event adds no
        /// duplicates. Each new entry takes its DDI name, direction, call-for and caller name from
        /// the first active-call row whose extension matches the party's number.
        /// </summary>
        public void CreateCollection(ClientEngine.DataStructure.CDataStrucCallStatusEvent.ConferencedEvent result)
        {
            // The event carries up to three connections as separate fields. Packing them into
            // parallel arrays lets one loop handle every slot, with index i pairing a dialling
            // number with its device number.
            string[] arrDiallingNo = new string[3] { result.conferenceConnections.newConnectionDiallingNo1, result.conferenceConnections.newConnectionDiallingNo2, result.conferenceConnections.newConnectionDiallingNo3 };
            int[] arrDeviceNo = new int[3] { result.conferenceConnections.associatedNIDDeviceDeviceNo1, result.conferenceConnections.associatedNIDDeviceDeviceNo2, result.conferenceConnections.associatedNIDDeviceDeviceNo3 };

            // Checked once per event. A long-distance entry keyed by the primary old call ID means
            // a party's number may carry an extra leading 1, which is stripped before matching.
            bool isLongDistance = CMain.htLongDistanceCall.ContainsKey(result.primaryOldCallID);

            for (int i = 0; i < arrDiallingNo.Length; i++)
            {
                // The client's own extension is never listed as a conference party.
                if (arrDiallingNo[i] == CDataBuffer.strExt) continue;
                // A slot with an empty number and device 0 is treated as unused and skipped.
                if (arrDiallingNo[i] == "" && arrDeviceNo[i] == 0) continue;

                bool needAdd = true;

                // Example: if the stored long-distance number is 5551234 and the slot reports
                // 15551234, the slot equals "1" plus the stored value and becomes 5551234. It then
                // compares equal to active-call rows and list entries that hold the number without
                // the 1.
                if (isLongDistance && arrDiallingNo[i] == "1" + CMain.htLongDistanceCall[result.primaryOldCallID].ToString())
                {
                    arrDiallingNo[i] = arrDiallingNo[i].Remove(0, 1);
                }

                if (listConferenceList.Count != 0)
                {
                    foreach (ConferenceList item in listConferenceList)
                    {
                        // Entries whose device number is "0" have no device to compare, so they
                        // are matched on dialling number. Entries with a real device are matched
                        // on device number alone, even if their dialling number differs.
                        if ((item.deviceNo == "0") && (item.diallingNo == arrDiallingNo[i]))
                        {
                            needAdd = false;
                            break;
                        }

                        if (item.deviceNo != "0" && item.deviceNo == arrDeviceNo[i].ToString())
                        {
                            needAdd = false;
                            break;
                        }
                    }
                }

                if (needAdd)
                {
                    ConferenceList cl = null;
                    cl = new ConferenceList();

                    // The fields are located by name through reflection. If diallingNo, deviceNo,
                    // ddiName, callDirection, callFor or networkName is renamed in ConferenceList,
                    // GetField returns null and the matching SetValue call below throws.
                    Type tp = cl.GetType();
                    System.Reflection.FieldInfo optDiallingNo = tp.GetField("diallingNo");
                    System.Reflection.FieldInfo optDeviceNo = tp.GetField("deviceNo");
                    System.Reflection.FieldInfo optDDIName = tp.GetField("ddiName");
                    System.Reflection.FieldInfo optCallDirection = tp.GetField("callDirection");
                    System.Reflection.FieldInfo optCallFor = tp.GetField("callFor");
                    System.Reflection.FieldInfo optNetworkName = tp.GetField("networkName");

                    string strDDIName = string.Empty;
                    // These are the values kept when no active-call row matches the party:
                    // direction "OUT" and an empty DDI name, call-for and caller name.
                    string strIncomingCallType = "OUT";
                    string strCallFor = string.Empty;
                    string strCallerName = string.Empty;

                    for (int j = 0; j < dtblActiveCall.Rows.Count; j++)
                    {
                        // The cell is compared as an object with Equals, so it matches only when
                        // the stored extension is a string equal to the number. The break keeps
                        // the first matching row.
                        if (dtblActiveCall.Rows[j]["dcCallExtension"].Equals(arrDiallingNo[i]))
                        {
                            strDDIName = dtblActiveCall.Rows[j]["dcDDIName"].ToString();
                            strIncomingCallType = dtblActiveCall.Rows[j]["dcCallDirection"].ToString();
                            strCallFor = dtblActiveCall.Rows[j]["dcCallfor"].ToString();
                            strCallerName = dtblActiveCall.Rows[j]["dcOutsideCallerName"].ToString();
                            break;
                        }
                    }

                    optDiallingNo.SetValue(cl, arrDiallingNo[i]);
                    // Device numbers are stored as strings, so device 0 becomes "0", the value the
                    // duplicate check above treats as having no device.
                    optDeviceNo.SetValue(cl, arrDeviceNo[i].ToString());
                    optDDIName.SetValue(cl, strDDIName);
                    optCallDirection.SetValue(cl, strIncomingCallType);
                    optCallFor.SetValue(cl, strCallFor);
                    optNetworkName.SetValue(cl, strCallerName);

                    // Entries added here are compared against the later slots of this same event
                    // and against later events, because this method never clears the list.
                    listConferenceList.Add(cl);

                }
            }
        }

        /// <summary>
        /// Overload for callers without an event cause. It forwards every argument and supplies "0"
        /// as the event cause.
        /// </summary>
        public void UpdateCallList(
            String strCallID, String strCallState, String strCalledNum, String sCallDirection,
            String strAssociatedDevice, String strDDIName, String strHoldType, String strCallType,
            String strLastRedirection, Boolean bIsShow, Boolean bIsRecall, String strVMGroupNo, String strConsultedDeviceName,
            int confGroupNo, string confGroupName, int featureNo, string vmCallInfo)
        {
            UpdateCallList(strCallID, strCallState, strCalledNum, sCallDirection,
            strAssociatedDevice, strDDIName, strHoldType, strCallType,
            strLastRedirection, bIsShow, bIsRecall, strVMGroupNo, strConsultedDeviceName,
            confGroupNo, confGroupName, featureNo, vmCallInfo, "0");
        }

        //4206
        public void UpdateCallList(
            String strCallID, String strCallState, String strCalledNum, String sCallDirection,
            String strAssociatedDevice, String strDDIName, String strHoldType, String strCallType,
            String strLastRedirection, Boolean bIsShow, Boolean bIsRecall, String strVMGroupNo, String strConsultedDeviceName,
            int confGroupNo, string confGroupName, int featureNo, string vmCallInfo, string eventCause)
        {
            // Stays 0 for any state not listed below, including unknown strings. No case in the
            // second switch matches 0, so such events change nothing.
            int intOption = 0;

            //4096
            strCalledNum = GetSxdpMasterExtension(FilterVMCallerID(strCalledNum));

            // Idle removes the call. Every other listed state edits the row if one with this ID
            // already exists and creates it otherwise, so the first non-idle event for a call adds
            // it and later ones update it.
            switch (strCallState)
            {
                case "Idle":
                    intOption = CConstant.GetInstance.REMOVE_ACTIVECALLS;
                    break;
                case "OffHook":
                case "Hold":
                case "Busy":
                case "DND":
                case "Ringing":
                case "Talking":
                case "Conferenced":
                case "NotValid":
                case "COBusy":
                    // Find uses the primary key on the id column set up in CreateActiveCallDT. It
                    // looks only in dtblActiveCall, not in dtblIncomingCall.
                    DataRow dr = dtblActiveCall.Rows.Find(strCallID);
                    if (dr != null)
                        intOption = CConstant.GetInstance.EDIT_ACTIVECALLS;
                    else
                        intOption = CConstant.GetInstance.ADD_ACTIVECALLS;
                    break;
            }

            // The cases are the literal values 1, 2 and 3, which lead to add, edit and remove in
            // that order. intOption holds whichever CConstant value was chosen above, or 0.
            switch (intOption)
            {
                case 1:
                    //4206
                    AddActiveCallItem(strCallID, strCallState, strCalledNum, sCallDirection,
                    strAssociatedDevice, strDDIName, strHoldType, strCallType,
                    strLastRedirection, bIsShow, strConsultedDeviceName, confGroupNo,
                    confGroupName, featureNo, vmCallInfo, eventCause);

                    break;
                case 2:
                    //4206
                    EditActiveCallItem(strCallID, strCallState, strCalledNum, sCallDirection,
                    strAssociatedDevice, strDDIName, strHoldType, strCallType,
                    strLastRedirection, bIsShow, bIsRecall, strVMGroupNo,
                    strConsultedDeviceName, featureNo, vmCallInfo, eventCause);

                    break;
                case 3:
                    // Passing false leaves this call's long-distance record in place.
                    RemoveActiveCallItem(strCallID, false);
                    break;
            }
        }

        //4206
        public void EditActiveCallItem(
            string strCallID, string strCallState, string strCalledNum, string sCallDirection,
            string strAssociatedDevice, string strDDIName, string strHoldType, string strCallType,
            string strLastRedirection, bool bIsShown, bool bIsRecall, string strVMGroupNo, string strConsultedDeviceName,
            int featureNo, string vmCallInfo, string eventCause)
        {
            //4096
            DataRow dr;
            // Updates the existing row for strCallID in place, and UpdateCallList calls it only
            // after Find has returned a row. If no row has this ID, reading from the null row
            // throws. That exception, like any other, is caught and logged, and the steps after
            // the failing one are skipped.
            string strPrevCallState = "";
            try
            {
                dr = dtblActiveCall.Rows.Find(strCallID);
                // The old state is read before it is overwritten. It is saved as dcPrevCallState
                // and also drives the DDI-name and DTMF decisions further down.
                strPrevCallState = dr["dcCallState"].ToString();

                /* record for previous calls*/
                //4096
                dr["dcPrevCallState"] = strPrevCallState;

                dr["dcCallState"] = strCallState;
                // Every edit writes CCallControl.CallDuration into the end-time column.
                // RemoveActiveCallItem later overwrites it with the current time.
                dr["dcCallEndTime"] = CCallControl.CallDuration;

                string strIsShow = dr["dcIsShow"].ToString();
                if (bIsRecall)
                {
                    // A recall event clears the stored transfer info for this call.
                    dr["dcTransfer"] = string.Empty;
                }
                // Untyped columns hold strings, so the bool written on add reads back as "True" or
                // "False" and is parsed here. The show flag is replaced only while it is currently
                // true, so once it has been set false no later edit turns it back on.
                if (!string.IsNullOrEmpty(strIsShow) && Boolean.Parse(strIsShow))
                {
                    dr["dcIsShow"] = bIsShown;
                }

                // An empty associated device leaves both the stored device and the trunk type
                // unchanged, instead of resetting the trunk type to Internal.
                if (!string.IsNullOrEmpty(strAssociatedDevice))
                {
                    dr["dcCallTrunkUsed"] = GetTrunkUsed(strAssociatedDevice);
                    dr["dcAssociatedDevice"] = strAssociatedDevice;
                }
                //update ddi name only when it was set or when call doesn't happen from a ddi number
                if ((strPrevCallState.Equals("Hold") || strCallState.Equals("Hold")) && string.IsNullOrEmpty(strDDIName)) { }
                else
                {
                    // Reached unless a change into or out of Hold arrives with an empty DDI name.
                    // Outside that case an empty name does overwrite the stored one.
                    dr["dcDDIName"] = strDDIName;
                }

                //4096
                if (strCallState != "Hold" && dr["dcIsHeld"].ToString() == Boolean.TrueString)
                {
                    // dcIsHeld is a string column, hence the comparison with Boolean.TrueString.
                    // Any state other than Hold clears the held mark.
                    dr["dcIsHeld"] = Boolean.FalseString;
                }

                // The hold type is written on every edit, so an event carrying an empty value
                // clears it.
                dr["dcExtraInfo"] = strHoldType;

                //4096
                if (!String.IsNullOrEmpty(strCalledNum))
                {
                    //sxdp
                    String sxdpMaster = GetSxdpMasterExtension(strCalledNum);
                    // The Outlook flag and name are kept when the new number equals the stored
                    // extension, or when its SXDP master equals it. Only a different party clears
                    // them. Example: with 201 stored, a new 201 keeps the Outlook name, while a
                    // new number whose master is not 201 clears it before the extension is
                    // replaced.
                    if (!dr["dcCallExtension"].ToString().Equals(strCalledNum) && sxdpMaster != dr["dcCallExtension"].ToString())
                    {
                        dr["dcOutLookFlag"] = false;
                        dr["dcOutLookName"] = "";
                    }
                    dr["dcCallExtension"] = strCalledNum;
                }

                if (!String.IsNullOrEmpty(sCallDirection))
                {
                    dr["dcCallDirection"] = sCallDirection;
                }

                //4096
                if (String.IsNullOrEmpty(dr["dcCallType"].ToString()) || (strCallType.Equals("Phone") && dr["dcCallType"].Equals("Other")))
                {
                    // The call type is set once while empty. After that it is only upgraded from
                    // Other to Phone, and any other new type leaves the stored value alone.
                    dr["dcCallType"] = strCallType;
                }

                if (!String.IsNullOrEmpty(strLastRedirection))
                {
                    // The redirection, VM group and consulted device follow the same rule: an
                    // empty argument keeps the stored value.
                    dr["dcCallfor"] = strLastRedirection;
                }

                if (!string.IsNullOrEmpty(strVMGroupNo))
                {
                    dr["dcVMGroupNo"] = strVMGroupNo;
                }

                //Consulted device name in case transfer or hold event
                if (!String.IsNullOrEmpty(strConsultedDeviceName))
                {
                    dr["dcConsultedDeviceName"] = strConsultedDeviceName;
                }

                //Store feature number
                dr["dcFeatureNumber"] = featureNo;

                //Store vmCallInfo
                dr["dcVMCallInfo"] = vmCallInfo;

                //hold type reset to default
                if (strCallState != "Hold")
                {
                    // Leaving Hold resets the hold type to Unknown, the same default
                    // AddActiveCallItem writes.
                    dr["dcUTHoldType"] = CEnum.UTHoldType.Unknown;
                }
                //4206
                dr["dcEventCause"] = eventCause;

                // AcceptChanges commits the edits so the row reads as unchanged afterwards.
                dr.AcceptChanges();

                // Moving out of Talking closes, disposes and nulls the shared sendDTMF object, so
                // the next code that checks it finds null.
                if ((strPrevCallState == "Talking") && ("Talking" != strCallState))
                {
                    if (sendDTMF != null)
                    {
                        sendDTMF.Close();
                        sendDTMF.Dispose();
                        sendDTMF = null;
                    }
                }

                LoggerIF.CDebugLog.writeInfo("[CClsCallControl][EditActiveCallItem] CallID: " + strCallID);
            }
            catch (Exception ex)
            {
                // The error is only logged, so the caller of UpdateCallList sees no failure.
                LoggerIF.CErrorLog.writeError("[CClsCallControl - EditActiveCallItem] " + ex.Message);
            }

        }

        //4206
        public void AddActiveCallItem(String strCallID, String strCallState, String strCalledNum,
            String sCallDirection, String strAssociatedDevice, String strDDIName, String strHoldType,
            String strCallType, String strLastRedirection, Boolean bIsShown, String strConsultedDeviceName, int confGroupNo,
            string confGroupName, int featureNo, string vmCallInfo, string eventCause)
        {
            // Creates a row for a call not yet in dtblActiveCall. Rows.Add throws a constraint
            // error if the ID is already present, which is why UpdateCallList adds only after Find
            // has failed.
            DataRow dr = dtblActiveCall.NewRow();
            dr["id"] = strCallID;
            dr["dcCallState"] = strCallState;
            dr["dcCallExtension"] = strCalledNum;
            // Any device other than empty or "0" gives External. A null device throws inside
            // GetTrunkUsed.
            dr["dcCallTrunkUsed"] = GetTrunkUsed(strAssociatedDevice);
            dr["dcCallDirection"] = sCallDirection;
            // Both start columns take the current time, formatted by DateTimeFormatConvertor. The
            // end time stays empty until an edit or the removal fills it.
            dr["dcCallStartTime"] = DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
            dr["dcHistoryStartTime"] = DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
            dr["dcCallEndTime"] = "";
            // A new call has no earlier state, so the previous state starts equal to the current
            // one until the first edit records the real transition.
            dr["dcPrevCallState"] = strCallState;
            dr["dcAssociatedDevice"] = strAssociatedDevice;
            dr["dcDDIName"] = strDDIName;
            dr["dcExtraInfo"] = strHoldType;
            dr["dcCallType"] = strCallType;
            dr["dcCallfor"] = strLastRedirection;
            // Stored in a string column, so the bool reads back as "True" or "False", the form
            // EditActiveCallItem parses.
            dr["dcIsShow"] = bIsShown;
            dr["dcConsultedDeviceName"] = strConsultedDeviceName;
            dr["dcConfGroupNo"] = confGroupNo.ToString();
            dr["dcConfGroupName"] = confGroupName;
            dr["dcFeatureNumber"] = featureNo;
            dr["dcVMCallInfo"] = vmCallInfo;
            //Default hold type
            dr["dcUTHoldType"] = CEnum.UTHoldType.Unknown;
            //4206
            dr["dcEventCause"] = eventCause;
            dtblActiveCall.Rows.Add(dr);
            LoggerIF.CDebugLog.writeInfo("[CClsCallControl][AddActiveCallItem] CallID: " + strCallID);
        }

        /// <summary>
        /// Ends a call by ID. It looks in dtblActiveCall first and in dtblIncomingCall only when
        /// the active table has no such row, and if neither holds the ID nothing changes.
        /// Exceptions are logged rather than thrown. The finally block updates the long-distance
        /// record whenever bRemoveLongDistance is true, even after a failure or a missing row.
        /// </summary>
        public void RemoveActiveCallItem(String strCallID, Boolean bRemoveLongDistance)
        {
            try
            {
                DataRow dr = dtblActiveCall.Rows.Find(strCallID);
                if (dr == null)
                {
                    dr = dtblIncomingCall.Rows.Find(strCallID);
                    if (dr != null)
                    {
                        // Incoming rows have no dcCallState column, so the previous state is
                        // checked instead. A call that was Ringing and not marked Pickup is set to
                        // NoAnswer and counted as missed, while Ringing with detail Pickup skips
                        // this block.
                        if ((dr["dcPrevCallState"].ToString().Equals("Ringing")) && (!dr["dcCallDetail"].ToString().Equals(CEnum.Call_Condition.Pickup.ToString())))
                        {
                            dr["dcCallDetail"] = CEnum.Call_Condition.NoAnswer; //update call detail to show as no answer when ringing call never answer

                            string isICDGroupCall = dr["dcICDGroupCall"].ToString();
                            // dcICDGroupCall is a string column, so the flag is compared as the
                            // text "True".
                            if (!String.IsNullOrEmpty(isICDGroupCall) && isICDGroupCall.Equals("True")) //Check ICD calls
                            {
                                // For group calls, the missed-call update depends on the
                                // P_ICD_History option. A missing option row, a DBNull value or
                                // false all record nothing.
                                if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option)) //Check existing options
                                {
                                    if (CWrapManager.Get("P_ICD_History") != System.DBNull.Value) //Not equal with system NULL value
                                    {
                                        bool isDisplayMissedCall = (bool)CWrapManager.Get("P_ICD_History");
                                        if (isDisplayMissedCall) //only add to database if user policy is accept (display call)
                                        {
                                            //add to database update missed number
                                            UpdateMissCall(this, new EventArgs());
                                        }
                                        // bICDIncomingCall is cleared only when the option value
                                        // exists. Every other path leaves it as it was.
                                        bICDIncomingCall = null;
                                    }
                                }
                            }
                            else //Normal incoming calls
                            {
                                //add to database update missed number
                                UpdateMissCall(this, new EventArgs());
                            }

                        }
                        dr.AcceptChanges();
                        // A conference mark of NotValid suppresses SetupHistory. An unset mark is
                        // DBNull, which does not equal the string, so such calls do go to history.
                        // The row is removed from the incoming table either way.
                        if (!dr["dcConfMark"].Equals("NotValid"))
                        {
                            SetupHistory(dtblActiveCall, strCallID, dtblIncomingCall);
                        }
                        dtblIncomingCall.Rows.Remove(dr);

                    }
                }
                else
                {
                    // An active call that ends while still Ringing, Busy, DND or COBusy is marked
                    // NoAnswer.
                    if ((dr["dcCallState"].ToString().Equals("Ringing"))
                        || (dr["dcCallState"].ToString().Equals("Busy"))
                        || (dr["dcCallState"].ToString().Equals("DND"))
                        || (dr["dcCallState"].ToString().Equals("COBusy")))
                    {
                        dr["dcCallDetail"] = CEnum.Call_Condition.NoAnswer; //update call detail to show as no answer when ringing call never answer
                    }

                    // The end time is overwritten with the current time, replacing the value
                    // EditActiveCallItem stored.
                    dr["dcCallEndTime"] = DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);

                    dr.AcceptChanges();

                    // Any end state other than Idle, NotValid or OffHook goes to history unless
                    // the conference mark is NotValid. NotValid calls reach history only through
                    // the two cases below, and Idle or OffHook calls never do.
                    if (!dr["dcCallState"].Equals("Idle") &&
                        !dr["dcCallState"].Equals("NotValid") &&
                        !dr["dcCallState"].Equals("OffHook") &&
                        !dr["dcConfMark"].Equals("NotValid")
                       )
                    {
                        SetupHistory(dtblActiveCall, strCallID, null);
                    }
                    else if (dr["dcCallState"].Equals("NotValid") &&
                        dr["dcPrevCallState"].Equals("Conferenced") &&
                        ((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strCallId.Equals(strCallID) &&
                        ((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strMonitoringDevice.Equals("L" + CDataBuffer.strExt))
                    {
                        // This case covers a NotValid call that was Conferenced and is the call
                        // this client monitors as "L" plus its own extension, according to the
                        // listen-in data.
                        SetupHistory(dtblActiveCall, strCallID, null);
                    }
                        else if (CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.eCSTA && //CSTA - Sip Phone
                        dr["dcCallState"].Equals("NotValid") &&
                        !dr["dcPrevCallState"].Equals("Idle") &&
                        !dr["dcPrevCallState"].Equals("OffHook") &&
                        !dr["dcPrevCallState"].Equals("NotValid") &&
                        !dr["dcConfMark"].Equals("NotValid")
                        )
                    {
                        // On CSTA ports, a NotValid end after a real earlier state still goes to
                        // history. If that earlier state was Ringing, Busy, DND or COBusy, the
                        // call is first marked NoAnswer, mirroring the check on the current state
                        // above.
                        if ((dr["dcPrevCallState"].ToString().Equals("Ringing"))
                        || (dr["dcPrevCallState"].ToString().Equals("Busy"))
                        || (dr["dcPrevCallState"].ToString().Equals("DND"))
                        || (dr["dcPrevCallState"].ToString().Equals("COBusy")))
                        {
                            dr["dcCallDetail"] = CEnum.Call_Condition.NoAnswer; //update call detail to show as no answer when ringing call never answer
                            // Committed again because this detail changed after the earlier
                            // AcceptChanges.
                            dr.AcceptChanges();
                        }
                        SetupHistory(dtblActiveCall, strCallID, null);
                    }

                    // Any DTMF sender is released whenever an active row is removed, whatever the
                    // history outcome.
                    if (sendDTMF != null)
                    {
                        sendDTMF.Close();
                        sendDTMF.Dispose();
                        sendDTMF = null;
                    }

                    // The row is deleted only after the history step, which is given the table and
                    // this ID.
                    dtblActiveCall.Rows.Remove(dr);

                    LoggerIF.CDebugLog.writeInfo("[CClsCallControl][RemoveActiveCallItem] CallID: " + strCallID);
                }


            }
            catch (Exception ex)
            {

                LoggerIF.CErrorLog.writeError("[CClsCallControl - RemoveActiveCallItem]" + ex.Message);

            }
            finally
            {
                if (bRemoveLongDistance)
                {
                    CMain.UpdateLongDistanceCall(strCallID);
                }
            }


        }

        /// <summary>
        /// Defines the columns and keys of the four shared tables. Columns created without a type
        /// hold strings, so bools and ints written later are stored as text; only dcUTHoldType is
        /// typed. Adding a column whose name already exists throws, so this runs once per table
        /// before any call events are handled.
        /// </summary>
        public void CreateActiveCallDT()
        {
            //Database structure of dtblActiveCall

            //Primary Key
            DataColumn dtblActiveCall_id = new DataColumn("id");
            //Call State
            DataColumn dtblActiveCall_dcCallState = new DataColumn("dcCallState");
            //Calling Number
            DataColumn dtblActiveCall_dcCallExtension = new DataColumn("dcCallExtension");
            //Trunk type
            DataColumn dtblActiveCall_dcCallTrunkUsed = new DataColumn("dcCallTrunkUsed");
            //Call Direction
            DataColumn dtblActiveCall_dcCallDirection = new DataColumn("dcCallDirection");
            //Call Start Time
            DataColumn dtblActiveCall_dcCallStartTime = new DataColumn("dcCallStartTime");
            //Call End Time
            DataColumn dtblActiveCall_dcCallEndTime = new DataColumn("dcCallEndTime");
            //Previous Call State
            DataColumn dtblActiveCall_dcPrevCallState = new DataColumn("dcPrevCallState");
            //Associated Device
            DataColumn dtblActiveCall_dcAssociatedDevice = new DataColumn("dcAssociatedDevice");
            //Call Detail - Normal/No Answer/Busy
            DataColumn dtblActiveCall_dcCallDetail = new DataColumn("dcCallDetail");
            //Call For
            DataColumn dtblActiveCall_dcCallfor = new DataColumn("dcCallfor");
            //Ringing End Time
            DataColumn dtblActiveCall_dcRingEndTime = new DataColumn("dcRingEndTime");
            //Memo for the call
            DataColumn dtblActiveCall_dcCallMemo = new DataColumn("dcCallMemo");
            //DDI Name
            DataColumn dtblActiveCall_dcDDIName = new DataColumn("dcDDIName");
            //DDI Number
            DataColumn dtblActiveCall_dcDDINumber = new DataColumn("dcDDINumber");
            //Trunk group number
            DataColumn dtblActiveCall_dcTrunkGroupNo = new DataColumn("dcTrunkGroupNo");
            //Holding type for the call
            DataColumn dtblActiveCall_dcExtraInfo = new DataColumn("dcExtraInfo");
            //Conference mark for the call
            DataColumn dtblActiveCall_dcConfMark = new DataColumn("dcConfMark");
            //History Start Time
            DataColumn dtblActiveCall_dcHistoryStartTime = new DataColumn("dcHistoryStartTime");
            //OutSide Caller Name
            DataColumn dtblActiveCall_dcOutsideCallerName = new DataColumn("dcOutsideCallerName");
            //Last Redirect Device
            DataColumn dtblActiveCall_dcLastRedirectDev = new DataColumn("dcLastRedirectDev");
            //Call Type
            DataColumn dtblActiveCall_dcCallType = new DataColumn("dcCallType");
            //Outlook Flag
            DataColumn dtblActiveCall_dcOutLookFlag = new DataColumn("dcOutLookFlag");
            //Outlook Name
            DataColumn dtblActiveCall_dcOutLookName = new DataColumn("dcOutLookName");
            //Conference Owner Name
            DataColumn dtblActiveCall_dcConfOwnerName = new DataColumn("dcConfOwnerName");
            //OWN resource state to show call list window or history for the call
            DataColumn dtblActiveCall_dcIsShow = new DataColumn("dcIsShow");
            //Info about transfered resoure
            DataColumn dtblActiveCall_dcTransfer = new DataColumn("dcTransfer");
            //transfer destination
            DataColumn dtblActiveCall_dcTransferDest = new DataColumn("dcTransferDest");
            //First call trunk group
            DataColumn dtblActiveCall_dcFTrunkGroup = new DataColumn("dcFTrunkGroup");
            //Voice mail group number
            DataColumn dtblActiveCall_dcVMGroupNo = new DataColumn("dcVMGroupNo");
            //Consulted device name in event of transfer or hold
            DataColumn dtblActiveCall_dcConsultedDeviceName = new DataColumn("dcConsultedDeviceName");
            //Caller side has been held and resumed
            DataColumn dtblActiveCall_dcIsHeld = new DataColumn("dcIsHeld");
            //Conference External Caller - Call Direction - This the direction of the conference outside caller with the conference owner,
            //it's the fix-value for histort
            DataColumn dtblActiveCall_dcHisConfExtCallDirection = new DataColumn("dcHisConfExtCallDirection");
            //Conference External Caller - Call For
            DataColumn dtblActiveCall_dcHisConfExtCallFor = new DataColumn("dcHisConfExtCallFor");
            //Conference External Caller - Trunk Used
            DataColumn dtblActiveCall_dcHisConfExtCallTrunkUsed = new DataColumn("dcHisConfExtCallTrunkUsed");

            //For the transfer DDI number, in case called party side of a consultative transfer has DDI number.
            DataColumn dtblActiveCall_dcTransferDDIInfo = new DataColumn("dcTransferDDIInfo");

            //For conference call, store the conference group number, to prevent conference to wrong conference group
            DataColumn dtblActiveCall_dcConfGroupNo = new DataColumn("dcConfGroupNo");

            //For conference call, store the conference group name
            DataColumn dtblActiveCall_dcConfGroupName = new DataColumn("dcConfGroupName");

            //For conference call, store the call direction, because the device can be referenced from the deviceNo. enumCallDirect.in or enumCallDirect.out
            //Used when manage longdistance call function
            DataColumn dtblActiveCall_dcConfCallDirection = new DataColumn("dcConfCallDirection");

            //For call via FA Prefix, store the FA Prefix to recall the call
            DataColumn dtblActiveCall_dcFeatureNumber = new DataColumn("dcFeatureNumber");

            //For call via voice mail, store the number of voice mail which user is talking to
            DataColumn dtbtlActiveCall_dcVMCallInfo = new DataColumn("dcVMCallInfo");

            //For Hold event UT, store the hold type: Normal, Serial, Exclusive
            DataColumn dtblActiveCall_dcUTHoldType = new DataColumn("dcUTHoldType", typeof(CEnum.UTHoldType));

            //For indicate VM transfer
            DataColumn dtblActiveCall_dcIsVMTransfer = new DataColumn("dcIsVMTransfer");

            //For Network reported event. Some event in Cisco is sent with the reason. E.g: In connected, id.connect.transfer.near = outgoing transfer (or fwd ?).
            //It will be detail here.
            DataColumn dtblActiveCall_dcEventCause = new DataColumn("dcEventCause");

            //Add into table
            dtblActiveCall.Columns.Add(dtblActiveCall_id);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcCallState);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcCallExtension);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcCallTrunkUsed);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcCallDirection);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcCallStartTime);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcCallEndTime);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcPrevCallState);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcAssociatedDevice);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcCallDetail);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcCallfor);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcRingEndTime);

            dtblActiveCall.Columns.Add(dtblActiveCall_dcCallMemo);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcDDIName);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcDDINumber);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcTrunkGroupNo);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcExtraInfo);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcConfMark);

            // History Information
            dtblActiveCall.Columns.Add(dtblActiveCall_dcOutsideCallerName);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcLastRedirectDev);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcCallType);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcHistoryStartTime);

            // SXDP Information
            dtblActiveCall.Columns.Add(dtblActiveCall_dcOutLookFlag);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcOutLookName);

            //Conference Caller Name
            dtblActiveCall.Columns.Add(dtblActiveCall_dcConfOwnerName);

            dtblActiveCall.Columns.Add(dtblActiveCall_dcIsShow);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcTransfer);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcTransferDest);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcFTrunkGroup);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcVMGroupNo);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcConsultedDeviceName);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcIsHeld);

            dtblActiveCall.Columns.Add(dtblActiveCall_dcHisConfExtCallDirection);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcHisConfExtCallFor);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcHisConfExtCallTrunkUsed);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcTransferDDIInfo);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcConfGroupNo);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcConfGroupName);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcConfCallDirection);

            dtblActiveCall.Columns.Add(dtblActiveCall_dcFeatureNumber);
            dtblActiveCall.Columns.Add(dtbtlActiveCall_dcVMCallInfo);
            // The only typed column. Assigning a value that cannot convert to CEnum.UTHoldType
            // throws.
            dtblActiveCall.Columns.Add(dtblActiveCall_dcUTHoldType);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcIsVMTransfer);
            dtblActiveCall.Columns.Add(dtblActiveCall_dcEventCause);

            // Primary Key is ID
            dtblActiveCall.PrimaryKey = new DataColumn[] { dtblActiveCall_id };

            //Database structure of dtblIncommingCall
            DataColumn dtblIncomingCall_id = new DataColumn("id");
            // The incoming table mirrors a subset of the active columns plus dcICDGroupCall. It
            // has no dcCallState, which is why removal checks dcPrevCallState on incoming rows.
            DataColumn dtblIncomingCall_dcCallExtension = new DataColumn("dcCallExtension");
            DataColumn dtblIncomingCall_dcCallTrunkUsed = new DataColumn("dcCallTrunkUsed");
            DataColumn dtblIncomingCall_dcCallStartTime = new DataColumn("dcCallStartTime");
            DataColumn dtblIncomingCall_dcCallEndTime = new DataColumn("dcCallEndTime");
            DataColumn dtblIncomingCall_dcCallDetail = new DataColumn("dcCallDetail");
            DataColumn dtblIncomingCall_dcCallfor = new DataColumn("dcCallfor");
            DataColumn dtblIncomingCall_dcPrevCallState = new DataColumn("dcPrevCallState");
            DataColumn dtblIncomingCall_dcAssociatedDevice = new DataColumn("dcAssociatedDevice");
            DataColumn dtblIncomingCall_dcTrunkGroupNo = new DataColumn("dcTrunkGroupNo");
            DataColumn dtblIncomingCall_dcOutsideCallerName = new DataColumn("dcOutsideCallerName");
            DataColumn dtblIncomingCall_dcLastRedirectDev = new DataColumn("dcLastRedirectDev");
            DataColumn dtblIncomingCall_dcDDIName = new DataColumn("dcDDIName");
            DataColumn dtblIncomingCall_dcDDINumber = new DataColumn("dcDDINumber");
            DataColumn dtblIncomingCall_dcCallType = new DataColumn("dcCallType");
            DataColumn dtblIncomingCall_dcConfMark = new DataColumn("dcConfMark");
            DataColumn dtblIncomingCall_dcHistoryStartTime = new DataColumn("dcHistoryStartTime");
            DataColumn dtblIncomingCall_dcOutLookFlag = new DataColumn("dcOutLookFlag");
            DataColumn dtblIncomingCall_dcOutLookName = new DataColumn("dcOutLookName");
            DataColumn dtblIncomingCall_dcConsultedDeviceName = new DataColumn("dcConsultedDeviceName");
            DataColumn dtblIncomingCall_dcTransferDDIInfo = new DataColumn("dcTransferDDIInfo");
            DataColumn dtblIncomingCall_dcICDGroupCall = new DataColumn("dcICDGroupCall");
            DataColumn dtblIncomingCall_dcConfGroupNo = new DataColumn("dcConfGroupNo");
            DataColumn dtblIncomingCall_dcConfGroupName = new DataColumn("dcConfGroupName");
            DataColumn dtblIncomingCall_dcFeatureNumber = new DataColumn("dcFeatureNumber");

            //For indicate VM transfer
            DataColumn dtblIncomingCall_dcIsVMTransfer = new DataColumn("dcIsVMTransfer");

            //For Network reported event. Some event in Cisco is sent with the reason. E.g: In connected, id.connect.transfer.near = outgoing transfer (or fwd ?).
            //It will be detail here.
            DataColumn dtblIncomingCall_dcEventCause = new DataColumn("dcEventCause");

            dtblIncomingCall.Columns.Add(dtblIncomingCall_id);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcCallExtension);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcCallTrunkUsed);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcCallStartTime);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcCallEndTime);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcCallDetail);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcCallfor);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcPrevCallState);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcAssociatedDevice);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcTrunkGroupNo);

            // History Information
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcOutsideCallerName);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcLastRedirectDev);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcDDIName);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcDDINumber);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcCallType);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcConfMark);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcHistoryStartTime);

            // SXDP Information
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcOutLookFlag);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcOutLookName);

            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcConsultedDeviceName);

            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcTransferDDIInfo);
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcICDGroupCall);

            //For conference call, store the conference group number, to prevent conference to wrong conference group
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcConfGroupNo);

            //For conference call, store the conference group name
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcConfGroupName);

            //For call via FA Prefix, store the FA Prefix to recall the call
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcFeatureNumber);

            //For indicate VM transfer
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcIsVMTransfer);

            //For Network reported event.
            dtblIncomingCall.Columns.Add(dtblIncomingCall_dcEventCause);

            // Primary Key is ID
            dtblIncomingCall.PrimaryKey = new DataColumn[] { dtblIncomingCall_id };

            //Database structure of dtbl_ConferenceCall
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_CONFCOUNT);
            // Conference and broadcast columns are named by CEnum.DTBL_CALLCOL constants.
            // dtblConferenceCall gets no primary key, so it can hold duplicate rows and cannot be
            // searched with Rows.Find.
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_INITIATOR);
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_PRIMARYID);
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_SECONDARYID);
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_CONFID);
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_PRICALLNO);
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_SECALLNO);
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_CONFDEVICE);
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_CONFORIGINCALLNO);

            //Database structure of dtbl_BroadCast
            dtblBroadCast.Columns.Add(CEnum.DTBL_CALLCOL.BC_CALLID);
            dtblBroadCast.Columns.Add(CEnum.DTBL_CALLCOL.BC_CALLEDNO);
            dtblBroadCast.Columns.Add(CEnum.DTBL_CALLCOL.BC_CALLEDNAME);
            dtblBroadCast.Columns.Add(CEnum.DTBL_CALLCOL.BC_CALLSTATUS);
            dtblBroadCast.Columns.Add(CEnum.DTBL_CALLCOL.BC_CALLDEVICENO);
            // Keyed on the called number, so each number appears at most once in dtblBroadCast and
            // a second row for it is rejected.
            dtblBroadCast.PrimaryKey = new DataColumn[] { dtblBroadCast.Columns[CEnum.DTBL_CALLCOL.BC_CALLEDNO] };

        }

        /// <summary>
        /// Classifies a call by its associated device: empty or "0" means Internal, anything else
        /// means External. For example, "0" gives Internal and "12" gives External. A null argument
        /// throws from the Equals call.
        /// </summary>
        public static string GetTrunkUsed(string strAssociatedDevice)
        {
            if (!strAssociatedDevice.Equals("") && !strAssociatedDevice.Equals("0"))
            {
                return "External";
            }
            else
            {
                return "Internal";
            }
        }

        /// <summary>
        /// Returns "IN" only when the number is this client's own extension, and "OUT" otherwise.
        /// </summary>
        private string GetCallDirectionInfo(string strCalledNum)
        {
            String strCallDirection = "OUT";

            if (strCalledNum == CDataBuffer.strExt)
            {
                strCallDirection = "IN";
            }
            return strCallDirection;
        }

        /// <summary>
        /// While listen-in is active and a Conferenced row exists, returns that call's ID.
        /// Otherwise it returns the Talking call's ID, which is empty when no call is Talking. Both
        /// lookups use FindSpecificCallType, so with several matches the last row wins.
        /// </summary>
        public string GetActiveCallIDForCHold()
        {
            string strCallID = FindSpecificCallType("Conferenced");
            if ((bool)CDataBuffer.pIsListenIn.First == true && !strCallID.Equals(string.Empty))
            {
                return strCallID;
            }
            else
            {
                return FindSpecificCallType("Talking");
            }
        }

        /// <summary>
        /// get monitoring device no(other listen in device)
        /// </summary>
        /// <returns> string empty if there is no monitoring device </returns>
        public static string GetMonitoringDevice()
        {
            // pIsListenIn pairs an active flag in First with its StIsListenInParam data in Second.
            // The data is read only while the flag is true.
            if ((bool)CDataBuffer.pIsListenIn.First == true)
            {
                string monitoringDev = ((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strMonitoringDevice;
                // Drops the first character of the monitoring device. For example, "L201" gives
                // "201", while a one-character or empty value gives an empty string.
                monitoringDev = monitoringDev.Length >= 2 ? monitoringDev.Substring(1, monitoringDev.Length - 1) : string.Empty;
                return monitoringDev;
            }
            return string.Empty;
        }

        public static bool IsBeingListenedIn()
        {
            // True only while listen-in is active and the monitoring device starts with "L" or
            // "N". Any other prefix returns false.
            return (bool)CDataBuffer.pIsListenIn.First == true &&
                (((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strMonitoringDevice.StartsWith("L")
                || ((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strMonitoringDevice.StartsWith("N"));
        }

        /// <summary>
        /// Scans every active row without stopping, so when several rows are in the requested
        /// state, the last one's ID is returned. For example, rows A and B both Talking return B.
        /// No match, or an exception that is logged, gives an empty string or the last ID found
        /// before the failure.
        /// </summary>
        public static string FindSpecificCallType(string strCallType)
        {
            string strSpecificID = "";
            try
            {
                for (int i = 0; i < dtblActiveCall.Rows.Count; i++)
                {
                    if (dtblActiveCall.Rows[i]["dcCallState"].ToString() == strCallType)
                    {
                        strSpecificID = dtblActiveCall.Rows[i]["id"].ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - FindSpecificCallType]" + ex.Message);
            }

            return strSpecificID;
        }

        /// <summary>
        /// Returns the ID of a row whose extension equals the number. It searches dtblIncomingCall
        /// for "IN" and dtblActiveCall for "OUT", and any other call type or no match gives an
        /// empty string.
        /// </summary>
        public static string FindSpecificCallID(string strExtNum, string callType, int servertype)
        {
            string _callID = string.Empty;
            DataRow[] result = null;

            try
            {

                //add the prefix to number
                if (servertype != CDataBuffer.OwnServerAscId)
                {
                    // Rows for another server are matched by number with that server's PBX access
                    // code in front. For example, with code 8 and number 201 the search is for
                    // 8201.
                    string prefix = clsNetworkOperationData.m_singleton.GetPBXAccessCode(servertype);
                    strExtNum = prefix + strExtNum;
                }

                // Select takes a filter expression in which a single quote ends the string
                // literal, so each quote is doubled. A null number becomes an empty string.
                string filterValue = (strExtNum ?? string.Empty).Replace("'", "''");

                switch (callType)
                {
                    case "IN":
                        result = dtblIncomingCall.Select("dcCallExtension = '" + filterValue + "'");
                        break;
                    case "OUT":
                        result = dtblActiveCall.Select("dcCallExtension = '" + filterValue + "'");
                        break;
                }

                if (result != null && result.Length != 0)
                {
                    // Only the first matching row is used, even when several share the extension.
                    _callID = result[0]["id"].ToString();
                }

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CClsCallControl-FindSpecificCallID]{0}", ex.Message.ToString()));
            }

            return _callID;

        }
    }
}
