/*
 * Turns switch call-status events (established, failed, cleared, diverted and held) into updates
 * of two in-memory call tables, dtblIncomingCall for ringing calls and dtblActiveCall for answered
 * or placed calls. Every handler ends up in UpdateCallList, keyed by the connection call ID,
 * together with a call status and, where one can be worked out, the remote party's number.
 * CallStatusEstablishedResult decides whether an established event is "IN" or "OUT" and passes it
 * to CallStatusEstablishedResult_DoWork. That method normalises the party numbers and calls
 * UpdateCallList, and on incoming calls it then moves the ringing row's details onto the active
 * row and deletes the ringing row. The handlers share CDataBuffer.strExt (this client's own
 * extension), the callback and VM-transfer fields of CDataBuffer, the two tables, lstQSIGCT and
 * CACallLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Web.UI;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using AxWMPLib;
using Components.CCustomItems;
using LdapCommunicationsHelper;
using LoggerIF;
using CA.Main;

namespace CA.CallControl
{
    #region CLASS CClsCallControl (Partial Class Definition)
    internal partial class CClsCallControl
    {
        #region METHOD DEFINITION
        #region PUBLIC METHOD 
        #region CallStatusEstablishedResult_DoWork this method is use to handle the event
        /// <summary>
        /// CallStatusEstablishedResult_DoWork
        /// </summary>
        /// <param name="result"></param>
        /// callDirection
        /// <returns></returns>
        public bool CallStatusEstablishedResult_DoWork(CDataStrucCallStatusEvent.EstablishedEvent result, string callDirection)
        {
            // Loop index for the linear scan of dtblIncomingCall on the incoming path.
            int i;
            string strVMGroupNo = string.Empty;
            // Returned to the caller: it becomes true only once the "IN" path finishes, the "OUT"
            // path sets it to false, and an exception leaves whatever value it held when the throw
            // happened.
            bool boolResult = false;    // boolean     
            string strOutSideCallerName = string.Empty;
            // Set when a ringing row with the same call ID is found and merged; if it stays false,
            // the fallback after the scan fills in only the outside caller name.
            bool boolFindIncomingCall = false;

            // Party numbers start as the raw calling and called devices and are overwritten case
            // by case below. strCallDirection is used as is on the outgoing path but forced to
            // "IN" on the incoming path. strCallType starts as "Phone" and is replaced for
            // doorphone, sensor or SVM, or by GetCallType.
            string strCallStatus        = result.callStatus.ToString()          // string
                , strLocalID            = result.callingDevice   
                , strContactID          = result.calledDevice                   // here need to special handling
                , strCallDirection      = GetCallDirectionSpecialHandle(result)     // Get Direction with special area 
                , strConnectCallID      = result.establishConnectCallID
                , strCallDeviceAssociated= result.associatedCalledDevice.ToString()     // store the associated device
                , strCallingDeviceAssociated = result.associatedCallingDevice.ToString()
                , strForwardInfo           = GetCallForInfo(result.lastRedirectionDevice.ToString(), strConnectCallID, strCallDirection) // get call for info
                , strCallType = "Phone";        // set default value for call type
            // Reused for lookups in both tables, so it holds whichever row the latest Find
            // returned.
            DataRow foundrow;
            // A conference group number wins over a broadcast group number. For example,
            // confGroupNo 0 and broadcastGroupNo 3 give 3, while confGroupNo 2 and
            // broadcastGroupNo 5 give 2.
            int confGroupNo = 0;
            if (result.confGroupNo != 0)
                confGroupNo = result.confGroupNo;
            else if (result.broadcastGroupNo != 0)
                confGroupNo = result.broadcastGroupNo;
            // Values above 8 are reset to 0 and treated like "no group". For example, a broadcast
            // group of 12 ends up as 0, so isValid stays true and the outgoing path takes the
            // valid-call branch.
            if (confGroupNo > 8)
                confGroupNo = 0;
            // Filled only when the chosen party number is a VM or VM group number, and passed as
            // the last argument of UpdateCallList.
            string strLastRedirectionDevice = string.Empty;

            // Any exception, including one from a row that the active-call lookups below fail to
            // find, is logged and does not reach the caller.
            try
            {
                // callDirection comes from CallStatusEstablishedResult. Any value other than "IN"
                // or "OUT" falls through to default and returns false without touching the tables.
                switch (callDirection)
                {
                    case "IN":
                        {
                            // At most one of the three numbers is stripped: the first one that
                            // IsLongDistanceCall accepts loses its first character, for example
                            // "0123" becomes "123". The event object itself is changed, so later
                            // reads of these fields in this method see the stripped value.
                            if (IsLongDistanceCall(result.callingDevice, result.establishConnectCallID)) // To remove prefix, if outside number having prefix
                            {
                                result.callingDevice = result.callingDevice.Remove(0, 1);
                                // Only the calling and called device cases carry the stripped
                                // number into the working variables; the network calling number is
                                // changed only on the event.
                                strLocalID = result.callingDevice;
                            }
                            else if (IsLongDistanceCall(result.networkCallingNumber, result.establishConnectCallID)) // LongDistance - To remove prefix, if outside number having prefix as 0
                            {
                                result.networkCallingNumber = result.networkCallingNumber.Remove(0, 1);
                            }
                            else if (IsLongDistanceCall(result.calledDevice, result.establishConnectCallID)) // To remove prefix, if outside number having prefix
                            {
                                result.calledDevice = result.calledDevice.Remove(0, 1);
                                strContactID = result.calledDevice;
                            }

                            // get call device line
                            if ((((strContactID == CDataBuffer.strExt) || (strContactID == result.lastRedirectionDevice))
                                && (result.callingDeviceNumber.ToString() != "0")) || result.eventCause == CDataStrucCallStatusEvent.EventCause.NewCall)
                            {
                                // With no redirection and no new call, the calling number is
                                // checked against doorphone and sensor numbers. If it is neither,
                                // strLocalID keeps the calling device.
                                if (result.lastRedirectionDevice == string.Empty && result.eventCause != CDataStrucCallStatusEvent.EventCause.NewCall)
                                {   // Handle DoorPhone & Sensor
                                    if (IsDoorPhone(result.callingDeviceNumber) != null)
                                    {
                                        strLocalID = result.callingDeviceNumber.ToString();
                                        strCallType = "Doorphone";
                                    }
                                    else if (IsSensor(result.callingDeviceNumber) != null)
                                    {
                                        strLocalID = result.callingDeviceNumber.ToString();
                                        strCallType = "Sensor";
                                    }
                                }
                                else
                                {   // Handle transferred continuous call
                                    // For a transferred call, the party that is not the
                                    // redirecting device becomes the local ID.
                                    if (result.lastRedirectionDevice == result.callingDevice)
                                    {
                                        strLocalID = result.calledDevice;
                                    }
                                    else if (result.lastRedirectionDevice == result.calledDevice)
                                    {
                                        strLocalID = result.callingDevice;
                                        // If the calling device is blank or "0", the numeric
                                        // calling number is used instead when it is non-zero. For
                                        // example, callingDevice "0" with callingDeviceNumber 305
                                        // gives strLocalID "305", and GetCallType("305") sets the
                                        // type.
                                        if (strLocalID == "" || strLocalID == "0")
                                        {
                                            if (result.callingDeviceNumber != 0)
                                            {
                                                strLocalID = result.callingDeviceNumber.ToString();
                                            }
                                            strCallType = GetCallType(strLocalID);
                                        }
                                    }
                                    else
                                    {
                                        // When neither device is the redirecting one, a non-zero
                                        // calling number is preferred, then a calling device that
                                        // is not blank and not "0"; otherwise strLocalID keeps its
                                        // earlier value.
                                        if ((result.callingDeviceNumber.ToString() != "") && (result.callingDeviceNumber.ToString() != "0"))
                                        {
                                            strLocalID = result.callingDeviceNumber.ToString();
                                            strCallType = GetCallType(strLocalID);
                                        }
                                        else if ((result.callingDevice != "") && (result.callingDevice != "0"))
                                        {
                                            strLocalID = result.callingDevice;
                                        }
                                    }
                                }
                            }
                            else if (strLocalID == CDataBuffer.strExt || (result.callingDeviceNumber != 0 && result.calledDevice != CDataBuffer.strExt))
                            {
                                strLocalID = result.calledDevice;
                            }

                            // check if the call is from SVM
                            if (IsSVM(strLocalID) != "")
                                strCallType = "SVM"; // define as VM

                            // If no party number was found and featureNumber is not 5, the
                            // extension stored on the ringing row for this call ID is used.
                            if (string.IsNullOrEmpty(strLocalID) && result.featureNumber != 5)
                            {
                                foundrow = dtblIncomingCall.Rows.Find(result.establishConnectCallID);
                                if (foundrow != null)
                                {
                                    strLocalID = foundrow["dcCallExtension"].ToString();
                                }
                            }

                            // store the call direction into the database 
                            // if the last redirection device is the local device, then we should change the call id to the other party
                            strCallDirection = "IN";
                            // If the chosen local ID is the redirecting device itself, the called
                            // device is used instead, so that the row names the other party.
                            if (!string.IsNullOrEmpty(result.lastRedirectionDevice) && strLocalID == result.lastRedirectionDevice)
                            {
                                strLocalID = result.calledDevice;
                            }
                
                            // A non-empty, non-"0" associated called device replaces the
                            // associated calling device set at declaration.
                            if (!string.IsNullOrEmpty(result.associatedCalledDevice.ToString()) && result.associatedCalledDevice.ToString() != "0")
                            {
                                strCallingDeviceAssociated = result.associatedCalledDevice.ToString();
                            }

                            // if local ID is from VM and the associated device is not empty
                            if (IsFromVM(strLocalID) && !strCallingDeviceAssociated.Equals("") && !strCallingDeviceAssociated.Equals("0"))
                            {
                                strCallingDeviceAssociated = string.Empty;
                            }
                            if (GetTrunkUsed(strCallingDeviceAssociated) == "External")
                                strOutSideCallerName = result.networkCalledName;

                            // A call whose group equals the conference room's current group is
                            // passed as not valid; calls with no group (0) always stay valid.
                            bool isValid = true;
                            if (confGroupNo != 0)
                            {
                                if (CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo == confGroupNo)
                                    isValid = false;
                            }

                            // A VM or VM-group local ID is also recorded as the last redirection
                            // device for UpdateCallList.
                            if (IsFromVM(strLocalID) || IsFromVMG(strLocalID))
                                strLastRedirectionDevice = strLocalID;
                            // Handle call and update in active call database
                            UpdateCallList(strConnectCallID             // call id
                                , strCallStatus                         // call status
                                , strLocalID                            // local id
                                , strCallDirection                      // call direction
                                , strCallingDeviceAssociated            // associated call
                                , strOutSideCallerName                  // out side caller name
                                , ""                                    // ddi name
                                , strCallType                           // call type
                                , strForwardInfo                        // for
                                , isValid                              // valid call
                                , false                                 // update associated sucessful
                                , ""
                                , ""
                                , confGroupNo
                                , string.Empty
                                , result.featureNumber
                                , strLastRedirectionDevice
                            );
                            // Subscribers receive the final local ID once the call list has been
                            // updated.
                            if (this.ConnectedCallNotificationEvent != null)
                            {
                                this.ConnectedCallNotificationEvent(this, new EventArgs<string>(strLocalID));
                            }

                            // The ringing table is matched on column 0 against the call ID. A
                            // match copies the ringing details onto the active row and then
                            // deletes the ringing row.
                            for (i = 0; i < dtblIncomingCall.Rows.Count; i++)
                            {
                                if (dtblIncomingCall.Rows[i][0].ToString() == strConnectCallID)
                                {
                                    // The active row is written to directly; if it is missing, the
                                    // first assignment throws and the catch below logs it.
                                    foundrow = dtblActiveCall.Rows.Find(strConnectCallID);

                                    // The ringing start time becomes dcHistoryStartTime and is the
                                    // base for the ring duration worked out next.
                                    string starttime = dtblIncomingCall.Rows[i]["dcCallStartTime"].ToString();

                                    // When IsDISA returns the value compared here, the extension
                                    // is copied from the ringing row, a stored Outlook name is
                                    // preferred as the caller name, and the call type is forced to
                                    // "DISA".
                                    if (GetCallControlInstance().IsDISA(result.callingDeviceNumber) == "15500")
                                    {
                                        foundrow["dcCallExtension"] = dtblIncomingCall.Rows[i]["dcCallExtension"].ToString();
                                    }
                                    foundrow["dcCallTrunkUsed"] = dtblIncomingCall.Rows[i]["dcCallTrunkUsed"].ToString();
                                    // dcRingEndTime holds, as a string, the result of
                                    // DateTimeMinus between the ringing start time and now.
                                    foundrow["dcRingEndTime"] = DateTimeMinus(starttime, GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now)).ToString();
                                    foundrow["dcCallfor"] = dtblIncomingCall.Rows[i]["dcCallfor"].ToString();
                                    if (GetCallControlInstance().IsDISA(result.callingDeviceNumber) != "15500")
                                    {
                                        // The ringing row's outside caller name is kept only if
                                        // the same extension answered; otherwise the network
                                        // calling name from this event is used.
                                        foundrow["dcOutsideCallerName"] = (strLocalID.Equals(dtblIncomingCall.Rows[i]["dcCallExtension"].ToString())) ? dtblIncomingCall.Rows[i]["dcOutsideCallerName"].ToString() : result.networkCallingName;
                                    }
                                    else
                                    {
                                        if (dtblIncomingCall.Rows[i]["dcOutLookName"].ToString() != null && dtblIncomingCall.Rows[i]["dcOutLookName"].ToString() != "")
                                        {
                                            foundrow["dcOutsideCallerName"] = dtblIncomingCall.Rows[i]["dcOutLookName"].ToString();
                                        }
                                        else
                                        {
                                            foundrow["dcOutsideCallerName"] = (strLocalID.Equals(dtblIncomingCall.Rows[i]["dcCallExtension"].ToString())) ? dtblIncomingCall.Rows[i]["dcOutsideCallerName"].ToString() : result.networkCallingName;
                                        }
                                    }
                                    foundrow["dcDDIName"] = dtblIncomingCall.Rows[i]["dcDDIName"].ToString();
                                    foundrow["dcDDINumber"] = dtblIncomingCall.Rows[i]["dcDDINumber"].ToString();
                                    foundrow["dcTrunkGroupNo"] = dtblIncomingCall.Rows[i]["dcTrunkGroupNo"].ToString();
                                    if (GetCallControlInstance().IsDISA(result.callingDeviceNumber) == "15500")
                                    {
                                        foundrow["dcCallType"] = "DISA";
                                    }
                                    else
                                    {
                                        foundrow["dcCallType"] = dtblIncomingCall.Rows[i]["dcCallType"].ToString();
                                    }
                                    foundrow["dcHistoryStartTime"] = starttime;
                                    foundrow["dcIsVMTransfer"] = dtblIncomingCall.Rows[i]["dcIsVMTransfer"];

                                    //Handling SXDIP to maintain the outlook name for master extn as well
                                    string strMasterExtenNo = GetSxdpMasterExtension(strLocalID);
                                    if (!strLocalID.Equals(dtblIncomingCall.Rows[i]["dcCallExtension"].ToString()) && strMasterExtenNo != dtblIncomingCall.Rows[i]["dcCallExtension"].ToString())
                                    {
                                        foundrow["dcOutLookFlag"] = false;
                                        foundrow["dcOutLookName"] = string.Empty;
                                    }
                                    else
                                    {
                                        foundrow["dcOutLookFlag"] = dtblIncomingCall.Rows[i]["dcOutLookFlag"];
                                        foundrow["dcOutLookName"] = dtblIncomingCall.Rows[i]["dcOutLookName"];
                                    }
                                    foundrow["dcAssociatedDevice"] = dtblIncomingCall.Rows[i]["dcAssociatedDevice"];
                                    foundrow["dcConsultedDeviceName"] = dtblIncomingCall.Rows[i]["dcConsultedDeviceName"];
                                    foundrow["dcTransferDDIInfo"] = dtblIncomingCall.Rows[i]["dcTransferDDIInfo"].ToString();
                                    // The conference direction of a merged incoming call is always
                                    // recorded as "IN".
                                    foundrow["dcConfCallDirection"] = "IN";
                                    foundrow["dcConfGroupNo"] = dtblIncomingCall.Rows[i]["dcConfGroupNo"];
                                    foundrow["dcConfGroupName"] = dtblIncomingCall.Rows[i]["dcConfGroupName"];
                                    // The row is hidden while the conference room UI is open and
                                    // the row's group number equals the initiator's group number.
                                    if (CA.Main.CDataBuffer.m_ConferenceData.IsConfRoomUIOpened && !string.IsNullOrEmpty(foundrow["dcConfGroupNo"].ToString())
                                        && !foundrow["dcConfGroupNo"].ToString().Equals("0") &&
                                        CA.Main.CDataBuffer.m_ConferenceData.InitiatorGroupNo == Convert.ToInt32(foundrow["dcConfGroupNo"].ToString()))
                                        foundrow["dcIsShow"] = false;
                                    // The active row is committed, then the ringing row is deleted
                                    // and its table accepted so the row is really removed. Later
                                    // lookups of this call ID in dtblIncomingCall, such as the one
                                    // in CallStatusEstablishedResult, then find nothing.
                                    foundrow.AcceptChanges();
                                    dtblIncomingCall.Rows[i].Delete();
                                    dtblIncomingCall.AcceptChanges();
                                    boolFindIncomingCall = true;
                                }
                            }
                            // Without a ringing row, only the caller name is set: empty when a
                            // network called device is present and the row has no extension,
                            // otherwise the network calling name.
                            if (!boolFindIncomingCall)
                            {
                                foundrow = dtblActiveCall.Rows.Find(strConnectCallID);
                                foundrow["dcOutsideCallerName"] = !string.IsNullOrEmpty(result.networkCalledDevice) && string.IsNullOrEmpty(foundrow["dcCallExtension"].ToString()) ? string.Empty : result.networkCallingName;
                                foundrow.AcceptChanges();
                            }

                            // Reports that the incoming path completed.
                            boolResult = true;
                        }
                        break;
                    case "OUT":
                        {
                            // Tracks the active row edited on this path; CancelEdit is called on
                            // it before leaving the case.
                            DataRow foundOutRow = null;
                            // The remote party is picked from four cases in order: a numeric
                            // called number, this extension being called, this extension calling,
                            // and a remote-set operational event.
                            strContactID = result.calledDevice;
                            bool boolDISAExternalCall = false;
                            // A non-zero called number wins. If this extension placed the call
                            // with no calling number and that number differs from
                            // establishConnectDeviceNo, the answering device is used. For example,
                            // called 200 with establish device 201 gives the answering device.
                            if (result.calledDeviceNumber != 0)
                            {
                                strContactID = result.calledDeviceNumber.ToString();
                                if (result.callingDeviceNumber == 0 && result.callingDevice == CDataBuffer.strExt)
                                {
                                    if (result.calledDeviceNumber != result.establishConnectDeviceNo)
                                    {
                                        strContactID = result.answeringDevice;
                                    }
                                }

                                strCallType = GetCallType(strContactID);
                            }
                            else if (strContactID == CDataBuffer.strExt)
                            {
                                strContactID = result.answeringDevice;
                                // When the associated called device is empty or "0", the
                                // associated calling device takes its place before the row is
                                // updated.
                                if ((strCallDeviceAssociated.Equals(string.Empty) || strCallDeviceAssociated.Equals("0")) && (!result.associatedCallingDevice.ToString().Equals(string.Empty) || !result.associatedCallingDevice.ToString().Equals("0")))
                                {
                                    strCallDeviceAssociated = result.associatedCallingDevice.ToString();
                                    if ((foundOutRow = dtblActiveCall.Rows.Find(result.establishConnectCallID)) != null)
                                    {

                                        //Handling SXDIP to maintain the outlook name for master extn as well
                                        string strMasterExtenNo = GetSxdpMasterExtension(strContactID);
                                        // The same SXDP master rule as on the incoming path
                                        // decides whether the Outlook caller details survive the
                                        // change of extension.
                                        if (!foundOutRow["dcCallExtension"].ToString().Equals(strContactID) && strMasterExtenNo != foundOutRow["dcCallExtension"].ToString())
                                        {
                                            foundOutRow["dcOutLookFlag"] = false;
                                            foundOutRow["dcOutLookName"] = string.Empty;
                                        }
                                        foundOutRow["dcCallExtension"] = strContactID;
                                        foundOutRow["dcOutsideCallerName"] = result.networkCallingName;
                                        foundOutRow.AcceptChanges();
                                    }

                                }
                            }
                            else if (result.callingDevice == CDataBuffer.strExt)
                            {
                                strContactID = FilterVMCallerID(result.answeringDevice);
                                if (IsFromVM(strContactID) || IsFromVMG(strContactID))
                                    strLastRedirectionDevice = strContactID;
                                // DISA outside call log details
                                if (!string.IsNullOrEmpty(result.networkCalledNumber) && result.featureNumber == 5)  // For DISA external call , The blank log is updated with called number
                                {
                                    strContactID = result.networkCalledNumber;
                        
                                    foundOutRow = dtblActiveCall.Rows.Find(result.establishConnectCallID);
                                    if (foundOutRow != null)
                                    {
                                        foundOutRow["dcCallExtension"] = strContactID;
                                        foundOutRow["dcOutsideCallerName"] = result.networkCalledName;
                                    }

                                    boolDISAExternalCall = true;
                                }
                                // The VM group number is passed on only when the filtered remote
                                // ID is a VM and the last redirection device is a VM group.
                                if (IsFromVM(FilterVMCallerID(strContactID)) && !string.IsNullOrEmpty(result.lastRedirectionDevice.ToString()) && IsFromVMG(result.lastRedirectionDevice.ToString()))
                                {
                                    strVMGroupNo = result.lastRedirectionDevice.ToString();
                                }
                            }
                            else if (result.eventCause == CDataStrucCallStatusEvent.EventCause.RemoteSetOperationalEvent)
                            {
                                foundOutRow = dtblActiveCall.Rows.Find(result.establishConnectCallID);
                                if (foundOutRow != null)
                                {
                                    foundOutRow["dcVMGroupNo"] = string.Empty;
                                    foundOutRow.AcceptChanges();
                                }
                            }

                            // check if the call is from SVM
                            if (GetCallControlInstance().IsSVM(strContactID) != "")
                                strCallType = "SVM"; // define as VM

                            // A VM number is recorded here only if the this-extension-calling
                            // branch did not set one already.
                            if (string.IsNullOrEmpty(strLastRedirectionDevice) && (IsFromVM(strContactID) || IsFromVMG(strContactID)))
                                strLastRedirectionDevice = strContactID;
                            // The two calls differ only in the valid-call flag: false for a call
                            // in a group (1 to 8 after clamping), true otherwise.
                            if (confGroupNo != 0)
                            {
                                UpdateCallList(strConnectCallID             // call id
                                              , strCallStatus               // call status
                                              , strContactID                // Remote ID
                                              , strCallDirection            // call direction
                                              , strCallDeviceAssociated     // associated call
                                              , ""                          // out side caller name
                                              , ""          // ddi name
                                              , strCallType                 // call type
                                              , ""                          // for
                                              , false                       // valid call
                                              , false                       // update associated sucessful
                                              , strVMGroupNo
                                              , ""
                                              , confGroupNo
                                              , string.Empty
                                              , result.featureNumber
                                              , strLastRedirectionDevice);
                            }
                            else
                            {
                                UpdateCallList(strConnectCallID             // call id
                                             , strCallStatus                // call status
                                             , strContactID                 // Remote ID
                                             , strCallDirection             // call direction
                                             , strCallDeviceAssociated      // associated call
                                             , ""                           // out side caller name
                                             , ""           // ddi name
                                             , strCallType                  // call type
                                             , ""                           // for
                                             , true                         // valid call
                                             , false                        // update associated sucessful
                                             , strVMGroupNo
                                             , ""
                                             , confGroupNo
                                             , string.Empty
                                             , result.featureNumber
                                             , strLastRedirectionDevice);
                            }


                            // The ring end time is filled in only if it is still blank, and not
                            // for group calls. For example, confGroupNo 3 with broadcastGroupNo 0
                            // skips it, while confGroupNo 12 computes it because that group number
                            // is above 8.
                            foundrow = dtblActiveCall.Rows.Find(strConnectCallID);
                            if (foundrow["dcRingEndTime"].ToString() == "" || foundrow["dcRingEndTime"].ToString() == null)
                            {
                                if (!((result.confGroupNo != 0 || result.broadcastGroupNo != 0) && (result.confGroupNo <= 8 && result.broadcastGroupNo <= 8)))
                                {
                                    string startTime = foundrow["dcHistoryStartTime"].ToString();
                                    foundrow["dcRingEndTime"] = DateTimeMinus(startTime, GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now)).ToString();
                                    foundrow.AcceptChanges();
                                }
                            }

                            // While a callback is pending, the message-waiting entry is deleted if
                            // the remote ID matches the callback number, either as is or with the
                            // access code for feature number 4 in front. For example, a callback
                            // number "9200" matches contact "200" when the access code is "9".
                            if (CDataBuffer.bIsCallBack)
                            {
                                string callbackAccessCode = CDialModifier.GetInstance().GetFeatureNum(4);
                                if ((CDataBuffer.strCallBackNumber == strContactID || CDataBuffer.strCallBackNumber.Equals(string.Format("{0}{1}", callbackAccessCode, strContactID))) && !IsFromSVM(strContactID))
                                {   // if the remote id is callback number, clear the call back
                                    CClientEngineClientIF.DeleteMessageWaiting(CDataBuffer.strCallBackNumber, CDataBuffer.strExt);
                                }
                                else if (!string.IsNullOrEmpty(result.lastRedirectionDevice.ToString()) && (result.lastRedirectionDevice.Equals(CDataBuffer.strCallBackNumber)
                                    || CDataBuffer.strCallBackNumber.Equals(string.Format("{0}{1}", callbackAccessCode, result.lastRedirectionDevice))) && !IsFromSVM(CDataBuffer.strCallBackNumber))
                                {
                                    CClientEngineClientIF.DeleteMessageWaiting(CDataBuffer.strCallBackNumber, CDataBuffer.strExt);
                                }
                                else if (!IsFromSVM(strContactID))
                                {
                                    if (boolDISAExternalCall && !string.IsNullOrEmpty(result.answeringDevice) &&
                                        (CDataBuffer.strCallBackNumber == result.answeringDevice || CDataBuffer.strCallBackNumber.Equals(string.Format("{0}{1}", callbackAccessCode, result.answeringDevice))))
                                    {
                                        CClientEngineClientIF.DeleteMessageWaiting(CDataBuffer.strCallBackNumber, CDataBuffer.strExt);
                                    }
                                    else
                                    {
                                        LoggerIF.CErrorLog.writeError("[CClsCallControl] Error in DeleteMessageWaiting");
                                    }
                                }
                            }
                            // The outgoing path always reports false to the caller.
                            boolResult = false;
                            if (foundOutRow != null)
                                foundOutRow.CancelEdit();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception er)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - CallStatusEstablishedResult_DoWork] - " + er.Message);
            }
            return boolResult;
        }
        #endregion

        #region CallStatusEstablishedResult this method is use to handle established event
        /// <summary>
        /// this method is use to handle established event
        /// </summary>
        /// <param name="result"></param>
        public bool CallStatusEstablishedResult(CDataStrucCallStatusEvent.EstablishedEvent result)
        {
            // Picks the direction for CallStatusEstablishedResult_DoWork and returns its result.
            bool blnResult = false;
            // When the answering, called and calling devices are all this extension, a Keep event
            // is treated as incoming. Otherwise the call counts as incoming only if a ringing row
            // with the same call ID still exists.
            if (result.answeringDevice == CDataBuffer.strExt && (result.calledDevice == result.callingDevice) && (result.callingDevice == result.answeringDevice))
            {   // when this device in kept, then it must be handled as incoming call and no outgoing call should be created.
                if (result.eventCause == CDataStrucCallStatusEvent.EventCause.Keep)
                {
                    blnResult = CallStatusEstablishedResult_DoWork(result, "IN");
                }
                else
                {
                    DataRow foundrow = null;
                    // The table is searched only when it has rows.
                    if (dtblIncomingCall.Rows.Count > 0)
                    {
                        foundrow = dtblIncomingCall.Rows.Find(result.establishConnectCallID);
                    }
                    if (foundrow != null)
                    {
                        blnResult = CallStatusEstablishedResult_DoWork(result, "IN");
                    }
                    else
                    {
                        blnResult = CallStatusEstablishedResult_DoWork(result, "OUT");
                    }
                }
            }
            else if (result.answeringDevice == CDataBuffer.strExt)
            {
                blnResult = CallStatusEstablishedResult_DoWork(result, "IN");
            }
            else
            {
                blnResult = CallStatusEstablishedResult_DoWork(result, "OUT");
            }
            return blnResult;
        }
        #endregion

        #region CallStatusFailedResult this method is use to handle failed event
        /// <summary>
        /// this method is use to handle failed event
        /// </summary>
        /// <param name="result"></param>
        public void CallStatusFailedResult(CDataStrucCallStatusEvent.FailedEvent result)
        {
            // The local ID is the party that is not this extension. The consulted ID is emptied
            // for a Busy status reported by a device other than this one, and the call type is
            // "Phone" unless a called number gives a type through GetCallType.
            string strCallID = result.failedConnectCallID
                , strCallStatus = result.callStatus.ToString()
                , strLocalID = result.calledDevice.Equals(CDataBuffer.strExt) ? result.callingDeive : result.calledDevice
                , strCallDirection = "OUT"
                , strVMID = result.callingDeive
                , strConsultedID = ((result.faillingDevice != CDataBuffer.strExt) && (result.callStatus == CDataStrucCallStatusEvent.CallStatus.Busy)) ? string.Empty : result.associatedCalledDevice.ToString()
                , strCallType = result.calledDeviceNumber == 0 ? "Phone" : GetCallType(result.calledDeviceNumber.ToString())
                , strLastRedirectionDevice = string.Empty;
            // The event cause is passed as the extra last argument of UpdateCallList.
            string strEventCause = result.eventCause.ToString();
            // On a port that is not CO_USER, with a status other than "COBusy" or "Busy", the
            // failure is recorded without a remote ID or direction. CO_USER ports, and any busy
            // status, take the else branch with the local ID and "OUT". For example, a non-CO_USER
            // port reporting "Busy" takes the else branch.
            if (CDataBuffer.Port_Type != CDataStrucMain.PortType.CO_USER && (strCallStatus != "COBusy" && strCallStatus != "Busy"))
            {
                UpdateCallList(strCallID             // call id
                              , strCallStatus        // call status
                              , ""                   // remote id
                              , ""                   // call direction
                              , strConsultedID       // associated call
                              , ""                   // out side caller name
                              , ""                   // ddi name
                              , strCallType          // call type
                              , ""                   // for
                              , true                 // valid call
                              , false                // update associated sucessful
                              , ""
                              , ""
                              , 0
                              , string.Empty
                              , result.featureNumber
                              , strLastRedirectionDevice
                              , strEventCause);
            }
            else
            {
                // A VM or VM-group local ID is passed on as the last redirection device.
                if (IsFromVMG(strLocalID) || IsFromVM(strLocalID))
                    strLastRedirectionDevice = strLocalID;
                UpdateCallList(strCallID // call id
                              , strCallStatus // call status
                              , strLocalID // remote id
                              , strCallDirection // call direction
                              , strConsultedID // associated call
                              , ""                          // out side caller name
                              , ""          // ddi name
                              , strCallType // call type
                              , ""          // for
                              , true        // valid call
                              , false       // update associated sucessful
                              , ""
                              , ""
                              , 0
                              , string.Empty
                              , result.featureNumber
                              , strLastRedirectionDevice
                              , strEventCause);
            }
        }
        #endregion

        #region CallStatusConnectionClearedResult this method is use to handle clear connection event
        /// <summary>
        /// this method is use to handle clear connection event
        /// </summary>
        /// <param name="result"></param>
        public bool CallStatusConnectionClearedResult(CDataStrucCallStatusEvent.ConnectionClearedEvent result)
        {
            // Returns true only when the cleared call was found in the ringing table, and false if
            // it was found in the active table, found in neither, or an exception occurred.
            bool boolisincomingcall = false;

            try
            {
                string strCallStatus = result.callStatus.ToString();
                string strConnectCallID = result.dropCallID;
                string strDropDeviceNo = result.dropDeviceNumber;
                string strDropDevice = result.dropDeviceNo.ToString();
                DataRow foundrow = null;
                // The active table is searched first, then the ringing table; the matched row gets
                // the current time as its end time.
                if ((foundrow = dtblActiveCall.Rows.Find(strConnectCallID)) != null)
                {
                    foundrow["dcCallEndTime"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                    foundrow.AcceptChanges();
                    boolisincomingcall = false;
                }
                else if ((foundrow = dtblIncomingCall.Rows.Find(strConnectCallID)) != null)
                {
                    //QSIG CT Implementation (we need to keep both connectioncallids for reference intact)
                    if (!String.IsNullOrEmpty(result.kmeAdditionalPrivateDataCallId))
                    {
                        foundrow["dcConfMark"] = "NotValid";
                        Pair entry = null;
                        entry = lstQSIGCT.Find(delegate(Pair p) { return p.First.ToString() == result.kmeAdditionalPrivateDataCallId; });
                        if (entry != null)
                        {
                            entry.Second = foundrow["dcCallExtension"].ToString();
                            entry = null;
                        }
                        else
                        {
                            Pair p = new Pair(result.kmeAdditionalPrivateDataCallId, foundrow["dcCallExtension"].ToString());
                            lstQSIGCT.Add(p);
                            p = null;
                        }
                    }
                    foundrow["dcCallEndTime"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                    foundrow.AcceptChanges();
                    boolisincomingcall = true;
                }
                // A pending VM transfer is cancelled when the dropped call is the one being
                // transferred.
                if (!string.IsNullOrEmpty(CA.Main.CDataBuffer.strVMTransfer) && CA.Main.CDataBuffer.strVMTransfer == result.dropCallID)
                {
                    CA.Main.CDataBuffer.strVMTransfer = string.Empty;
                    CA.Main.CDataBuffer.bIsVMTranfer = false;
                }
                // The call list is updated with the new status whether or not a row was found in
                // either table.
                UpdateCallList(result.dropCallID.ToString(), strCallStatus, "", "", "", "", "", "", "", true, false, "", "", 0, string.Empty, 0, string.Empty);
            }
            catch (Exception er)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - CallStatusConnectionClearedResult] " + er.Message.ToString());
            }
            return boolisincomingcall;
        }
        #endregion

        #region CallStatusDivertedResult this method is use to handle diverted event
        /// <summary>
        /// this method is use to handle diverted evnet
        /// </summary>
        /// <param name="result"></param>
        public void CallStatusDivertedResult(CDataStrucCallStatusEvent.DivertedEvent result)
        {
            try
            {
                string strCallID = result.connectCallID;
                string strCallStatus = result.callStatus.ToString();

                // May be null; the branches below check it before use.
                DataRow foundrow = dtblActiveCall.Rows.Find(strCallID);
                string vmGroupNo = string.Empty
                    , localID = string.Empty
                    , strCallType = "Phone"
                    , strLastRedirectionDevice = string.Empty;

                // A parked device number other than "0" with status "Idle" marks the active row as
                // parked.
                if (result.parkedDevNo.ToString() != "0" && strCallStatus == "Idle")
                {
                    if (foundrow != null)
                    {
                        foundrow["dcCallDetail"] = CA.Main.CEnum.Call_Condition.Park;
                        foundrow.AcceptChanges();
                    }
                }
                else if (result.parkedDevNo.ToString() == "0" && GetParkAreaNum(result.connectDeviceNo) == -1
                    && !IsICDGroupCall(result.divertingDevice) && !IsFromVM(result.divertingDevice) && CDataBuffer.strExt == result.divertingDevice)
                {
                    DataRow targetrow = null;

                    //change of incoming call state, get the cause value to distinct the closing port or no answer
                    if ((targetrow = dtblActiveCall.Rows.Find(strCallID)) != null && strCallStatus == "Talking"
                        && !string.IsNullOrEmpty(result.newDestination))
                    {
                        LoggerIF.CDebugLog.writeInfo("DivertedEvent - Fwd N/A");
                        targetrow["dcCallEndTime"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                        targetrow["dcCallDetail"] = CA.Main.CEnum.Call_Condition.NoAnswer;
                        targetrow.AcceptChanges();

                        // SetupHistory is called while the row still holds the old start time and
                        // the NoAnswer detail; only afterwards are they reset, so the redirected
                        // leg starts a fresh history entry.
                        if (!targetrow["dcCallState"].Equals("Idle")
                                && !targetrow["dcCallState"].Equals("NotValid")
                                && !targetrow["dcCallState"].Equals("OffHook")
                                && !targetrow["dcConfMark"].Equals("NotValid"))
                        {   // here the call status has been changed based on redirection condition (no answer
                            // create a new call history, because after call no answer, the call redirect to another party
                            SetupHistory(dtblActiveCall, strCallID, null);
                            targetrow["dcHistoryStartTime"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                            targetrow["dcCallDetail"] = string.Empty;
                            targetrow.AcceptChanges();
                        }
                    }
                    else if ((targetrow = dtblIncomingCall.Rows.Find(strCallID)) != null && strCallStatus == "Idle")
                    {
                        LoggerIF.CDebugLog.writeInfo("DivertedEvent - Call pickup/redirect");
                        targetrow["dcCallEndTime"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);

                        if (result.eventCause == CDataStrucCallStatusEvent.EventCause.NewCall)
                        {
                            targetrow["dcCallDetail"] = CA.Main.CEnum.Call_Condition.Pickup;
                        }
                        targetrow.AcceptChanges();
                    }
                }

                // Without an active row, a local ID is set only for a parked, talking call, and it
                // is the party other than the diverting device.
                if (foundrow == null)
                {
                    if (result.parkedDevNo.ToString() != "0" && strCallStatus == "Talking")
                    {
                        if (result.divertingDevice.Equals(result.calledDevice))
                            localID = result.callingDevice;
                        else
                            localID = result.calledDevice;
                    }
                }
                else
                {
                    // handle the group number
                    vmGroupNo = foundrow["dcVMGroupNo"].ToString();
                    // Replace removes every "Z", not just a leading one. For example, "Z12"
                    // becomes "12".
                    vmGroupNo = vmGroupNo.StartsWith("Z") ? vmGroupNo.Replace("Z", "") : vmGroupNo;
                }

                if (IsFromVM(localID) || IsFromVMG(localID))
                    strLastRedirectionDevice = localID;

                // For NewCall or NoAnswer causes, the call ID is removed from the call log, and
                // the log is refreshed only if that removal succeeded.
                if (CACallLog != null && (result.eventCause == CDataStrucCallStatusEvent.EventCause.NewCall || result.eventCause == CDataStrucCallStatusEvent.EventCause.NoAnswer))
                {//EventCause == 11(NewCall)- case of pickup
                    //EventCause == 25(No Answer)- case of NoAnswer etc.
                    if (CACallLog.RemoveCallID(strCallID))
                    {
                        CACallLog.updateCallLog();
                    }
                }

                //here need to update the call into the list
                UpdateCallList(strCallID            // call id
                              , strCallStatus       // call status
                              , localID             // remote id
                              , ""                  // call direction
                              , ""                  // associated call
                              , ""                  // out side caller name
                              , ""                  // ddi name
                              , strCallType         // call type
                              , ""                  // for
                              , true                // valid call
                              , false               // update associated sucessful
                              , vmGroupNo
                              , ""
                              , 0
                              , string.Empty
                              , 0
                              , strLastRedirectionDevice);
            }
            catch (Exception er)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - CallStatusDivertedResult] " + er.Message);
            }
        }
        #endregion

        #region CallStatusHeldResult this method is use to handle held event
        /// <summary>
        /// this method is use to handle held event
        /// </summary>
        /// <param name="result"></param>
        public void CallStatusHeldResult(CDataStrucCallStatusEvent.HeldEvent result)
        {
            // Held calls always get status "Hold". The hold type is Consultation for a
            // consultation hold and Normal for every other hold type.
            string strCallID = result.heldConnectionCallID
                , strCallStatus = "Hold"
                , strHoldType = (result.enumHoldType == CDataStrucCallStatusEvent.HoldType.ConsultationHold) ? CEnum.HoldType.Consultation.ToString() : CEnum.HoldType.Normal.ToString();
            // The hold type goes in the DDI-name slot of UpdateCallList, and no remote ID,
            // direction or call type is supplied.
            UpdateCallList(strCallID    // call id
                , strCallStatus         // call status
                , ""                    // remote ID
                , ""                    // call direction
                , ""                    // associated call
                , ""                    // out side caller name
                , strHoldType           // ddi name (hold type)
                , ""                    // call type
                , ""                    // for
                , true                  // valid call
                , false                 // update associated sucessful
                , ""                    // vm group no
                , ""                    // vm group nature no
                , 0
                , string.Empty
                , 0
                , string.Empty);      
        }
        #endregion
        #endregion
        #endregion
    }
    #endregion
}
