using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Web.UI;
using CA.Main;
using CA.Common;
using CA.TextMemo;
using GlobalData;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using LoggerIF;

namespace CA.CallControl
{
    /// <summary>
    /// One party of a conference as the call control lists it. CreateCollection fills the fields
    /// by name through reflection, so they must stay public fields with these names.
    /// </summary>
    public class ConferenceList
    {
        public string diallingNo;
        public string deviceNo;
        public string ddiName;
        public string callDirection;
        public string callFor;
        public string networkName;
    }

    /// <summary>
    /// The call engine: one instance for the program, reached through GetCallControlInstance. It
    /// keeps the call tables, turns the phone system's call events into rows and sends the call
    /// requests of the call windows.
    /// </summary>
    internal partial class CClsCallControl
    {
        #region Singleton and call tables
        private static CClsCallControl m_CallControlInstance = null;
        private static readonly object m_InstanceLock = new object();

        /// <summary>Calls this extension is in (keyed by call id).</summary>
        public static DataTable dtblActiveCall = new DataTable("dtblActiveCall");
        /// <summary>Calls ringing at this extension (keyed by call id).</summary>
        public static DataTable dtblIncomingCall = new DataTable("dtblIncomingCall");
        /// <summary>The conference being built or held; its state lives in row 0.</summary>
        public static DataTable dtblConferenceCall = new DataTable("dtblConferenceCall");
        /// <summary>Parties of a broadcast call (keyed by called number).</summary>
        public static DataTable dtblBroadCast = new DataTable("dtblBroadCast");
        /// <summary>Web pop-ups opened for calls: call id to the process of the browser.</summary>
        public static Hashtable htWeb = new Hashtable();

        /// <summary>
        /// The call engine. The first call builds the call tables' columns.
        /// </summary>
        public static CClsCallControl GetCallControlInstance()
        {
            lock (m_InstanceLock)
            {
                if (m_CallControlInstance == null)
                {
                    CClsCallControl instance = new CClsCallControl();
                    instance.CreateActiveCallDT();
                    m_CallControlInstance = instance;
                }
                return m_CallControlInstance;
            }
        }
        #endregion

        #region Fields
        /// <summary>Parties of the current conference (see CreateCollection).</summary>
        public List<ConferenceList> listConferenceList = new List<ConferenceList>();
        /// <summary>The toolbar the call windows show: icons or list.</summary>
        public CEnum.CAContactLstDisp CallControlDisplay = CEnum.CAContactLstDisp.OP_LIST_VIEW;
        /// <summary>Writes the CRM call-status file while one is configured.</summary>
        public CACallLog CACallLog = null;
        /// <summary>Holds back the clearing of failed UT-phone calls until the user hangs up.</summary>
        public CUTPhoneDelayHandler UTPhoneDelayHandler = new CUTPhoneDelayHandler();

        private VMTransfer vmTransfer = null;
        private CSendDTMF sendDTMF = null;
        private CManualPark manualPark = null;
        /// <summary>History rows of conference parties, written together when the conference ends.</summary>
        private DataTable m_dtblConfHistory = null;
        /// <summary>The last incoming call written to history, to skip repeats of the same call.</summary>
        private string strMCallID = string.Empty;
        private string strMCallExt = string.Empty;
        private string strMCallFor = string.Empty;
        /// <summary>The call, extension and trunk device the DTMF dialog sends its tones to.</summary>
        private string strTempCallID = string.Empty;
        private string strCalleeExtNum = string.Empty;
        private int iTrunkDeviceNum = 0;
        /// <summary>QSIG call transfer: pairs of (private call id, extension) kept across the two legs.</summary>
        private List<Pair> lstQSIGCT = new List<Pair>();
        /// <summary>The call id of the last incoming call that reached an incoming (ICD) group; null when none.</summary>
        private static string bICDIncomingCall = null;
        /// <summary>The number whose name is still to be looked up in the address book, and whether that is needed.</summary>
        private static string _outlookCheckExt = string.Empty;
        private static bool _outlookCheckNeeded = false;
        /// <summary>Device number the phone system reports for a DISA party.</summary>
        private const int DISA_DEVICE_NO = 15500;
        #endregion

        #region Events
        /// <summary>Asks the main window to come to the front.</summary>
        public event EventHandler MainScreen;
        /// <summary>A ringing call ended unanswered.</summary>
        public event EventHandler UpdateMissCall;
        /// <summary>A call started ringing at this extension; the value is the caller's number.</summary>
        public event EventHandler<EventArgs<string>> IncomingCallNotificationEvent;
        /// <summary>A call was answered; the value is the other party's number.</summary>
        public event EventHandler<EventArgs<string>> ConnectedCallNotificationEvent;
        /// <summary>A call was written to the call history.</summary>
        public event EventHandler UpdateHistory;
        /// <summary>A call window's chat button was pressed; the value is the party's number.</summary>
        public event EventHandler<EventArgs<string>> startchatevent;
        #endregion

        #region Call status events not handled in the other pieces
        /// <summary>
        /// The extension went off hook (a call it places, or a line seized): the call is added
        /// with the event's state and no party yet.
        /// </summary>
        public void CallStatusServiceInitiated_Result(CDataStrucCallStatusEvent.ServiceInitiatedEvent result)
        {
            try
            {
                int confGroupNo = GetConfGroupNo(result.confGroupNo, result.broadcastGroupNo);
                UpdateCallList(result.initiatedConnectCallID, result.callStatus.ToString(), "", "OUT", "", "", "", "Phone", "",
                    true, false, "", "", confGroupNo, string.Empty, 0, string.Empty, result.eventCause.ToString());
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - CallStatusServiceInitiated_Result] " + ex.Message);
            }
        }

        /// <summary>
        /// The extension dialled: the called party and its trunk are stored on the call.
        /// </summary>
        public void CallStatusOriginatedResult(CDataStrucCallStatusEvent.OriginatedEvent result)
        {
            try
            {
                string strCalled = result.calledDevice ?? string.Empty;
                string strAssociated = result.associatedCalledDevice.ToString();
                string strCallType = string.IsNullOrEmpty(strCalled) ? "Phone" : GetCallType(strCalled);
                string strVMCallInfo = (IsFromVM(strCalled) || IsFromVMG(strCalled)) ? strCalled : string.Empty;
                int confGroupNo = GetConfGroupNo(result.confGroupNo, result.broadcastGroupNo);
                UpdateCallList(result.originConCallID, result.callStatus.ToString(), strCalled, "OUT", strAssociated, "", "", strCallType, "",
                    confGroupNo == 0 || CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo != confGroupNo, false, "", "",
                    confGroupNo, string.Empty, result.featureNumber, strVMCallInfo, result.eventCause.ToString());
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - CallStatusOriginatedResult] " + ex.Message);
            }
        }

        /// <summary>
        /// A call rings. Returns true when it rings at this extension: the call is then kept in
        /// the incoming table. Otherwise it is a call this extension placed, now ringing at the
        /// far party, and its active row is updated.
        /// </summary>
        public bool CallStatusDeliveredResult(CDataStrucCallStatusEvent.DeliveredEvent result)
        {
            bool bIncoming = false;
            try
            {
                int confGroupNo = GetConfGroupNo(result.confGroupNo, result.broadcastGroupNo);
                if (result.alertingDevice == CDataBuffer.strExt && dtblActiveCall.Rows.Find(result.connectionCallID) == null)
                {
                    // Door phones and sensors are known by their device number.
                    string strCaller = result.callingDevice ?? string.Empty;
                    string strCallType = "Phone";
                    if (IsDoorPhone(result.callingDeviceNumber) != null)
                    {
                        strCaller = result.callingDeviceNumber.ToString();
                        strCallType = "Doorphone";
                    }
                    else if (IsSensor(result.callingDeviceNumber) != null)
                    {
                        strCaller = result.callingDeviceNumber.ToString();
                        strCallType = "Sensor";
                    }
                    else if (!string.IsNullOrEmpty(strCaller))
                    {
                        strCallType = GetCallType(strCaller);
                    }
                    if (IsDISA(result.callingDeviceNumber) == DISA_DEVICE_NO.ToString())
                    {
                        strCallType = "DISA";
                    }
                    strCaller = GetSxdpMasterExtension(FilterVMCallerID(strCaller)) ?? string.Empty;
                    string strAssociated = result.associatedCallingDevice.ToString();
                    string strNow = DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);

                    DataRow dr = dtblIncomingCall.Rows.Find(result.connectionCallID);
                    bool bNew = (dr == null);
                    if (bNew)
                    {
                        dr = dtblIncomingCall.NewRow();
                        dr["id"] = result.connectionCallID;
                        dr["dcCallStartTime"] = strNow;
                        dr["dcHistoryStartTime"] = strNow;
                        dr["dcCallEndTime"] = string.Empty;
                        dr["dcOutLookFlag"] = false;
                        dr["dcOutLookName"] = string.Empty;
                        dr["dcConsultedDeviceName"] = string.Empty;
                        dr["dcTransferDDIInfo"] = string.Empty;
                        dr["dcIsVMTransfer"] = false;
                        dr["dcConfMark"] = string.Empty;
                        dr["dcCallDetail"] = string.Empty;
                    }
                    dr["dcCallExtension"] = strCaller;
                    dr["dcCallTrunkUsed"] = GetTrunkUsed(strAssociated);
                    dr["dcAssociatedDevice"] = strAssociated;
                    dr["dcPrevCallState"] = "Ringing";
                    dr["dcCallfor"] = GetCallForInfo(result.lastRedirectionDevice, result.connectionCallID, "IN") ?? string.Empty;
                    dr["dcLastRedirectDev"] = result.lastRedirectionDevice ?? string.Empty;
                    dr["dcOutsideCallerName"] = result.networkCallingName ?? string.Empty;
                    dr["dcDDIName"] = string.Empty;
                    dr["dcDDINumber"] = string.Empty;
                    dr["dcTrunkGroupNo"] = GetCOLineInfo(strAssociated, false) ?? string.Empty;
                    dr["dcCallType"] = strCallType;
                    dr["dcICDGroupCall"] = (bICDIncomingCall == result.connectionCallID).ToString();
                    dr["dcConfGroupNo"] = confGroupNo.ToString();
                    dr["dcConfGroupName"] = string.Empty;
                    dr["dcFeatureNumber"] = result.featureNumber;
                    dr["dcEventCause"] = result.eventCause.ToString();
                    if (bNew)
                    {
                        dtblIncomingCall.Rows.Add(dr);
                    }
                    dr.AcceptChanges();
                    bIncoming = true;

                    if (IncomingCallNotificationEvent != null)
                    {
                        IncomingCallNotificationEvent(this, new EventArgs<string>(strCaller));
                    }
                }
                else
                {
                    // The far party rings: the called number or, after a redirection, the alerting one.
                    string strCalled = (string.IsNullOrEmpty(result.alertingDevice) || result.alertingDevice == CDataBuffer.strExt ? result.calledDevice : result.alertingDevice) ?? string.Empty;
                    string strCallType = string.IsNullOrEmpty(strCalled) ? "Phone" : GetCallType(strCalled);
                    string strVMCallInfo = (IsFromVM(strCalled) || IsFromVMG(strCalled)) ? strCalled : string.Empty;
                    string strCallFor = (result.lastRedirectionDevice == strCalled ? string.Empty : GetCallForInfo(result.lastRedirectionDevice, result.connectionCallID, "OUT")) ?? string.Empty;
                    UpdateCallList(result.connectionCallID, result.callStatus.ToString(), strCalled, "OUT", result.associatedCalledDevice.ToString(), "", "", strCallType,
                        strCallFor, confGroupNo == 0 || CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo != confGroupNo, false, "", "",
                        confGroupNo, string.Empty, result.featureNumber, strVMCallInfo, result.eventCause.ToString());
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - CallStatusDeliveredResult] " + ex.Message);
            }
            return bIncoming;
        }

        /// <summary>
        /// A call was transferred. The transferring extension ends both of its calls as
        /// transferred; the other parties keep talking on the new call id.
        /// </summary>
        public void CallStatusTransferredResult(CDataStrucCallStatusEvent.TransferredEvent result)
        {
            try
            {
                string strNewCallID1 = result.transferConnections.newConnectCallID1;
                string strNewCallID2 = string.IsNullOrEmpty(result.transferConnections.newConnectCallID2) ? strNewCallID1 : result.transferConnections.newConnectCallID2;

                if (result.transferingDevice == CDataBuffer.strExt && result.transferToDevice != CDataBuffer.strExt)
                {
                    string[] arrOld = new string[] { result.primaryOldCallID, result.secondaryOldCallID };
                    foreach (string strOld in arrOld)
                    {
                        DataRow dr = string.IsNullOrEmpty(strOld) ? null : dtblActiveCall.Rows.Find(strOld);
                        if (dr == null)
                            continue;
                        dr["dcCallDetail"] = CEnum.Call_Condition.Transfer;
                        dr["dcTransfer"] = dr["dcCallDirection"].ToString();
                        dr["dcTransferDest"] = strNewCallID1;
                        dr.AcceptChanges();
                        UpdateCallList(strOld, "Idle", "", "", "", "", "", "", "", true, false, "", "", 0, string.Empty, 0, string.Empty);
                    }
                    CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                }
                else
                {
                    // The party that received the call, or the one that waited on hold, is moved
                    // to the new call id with the party it now talks to.
                    string strNewID = (result.transferToDevice == CDataBuffer.strExt) ? strNewCallID1 : strNewCallID2;
                    string strOldID = dtblActiveCall.Rows.Find(result.primaryOldCallID) != null ? result.primaryOldCallID : result.secondaryOldCallID;
                    DataRow drOld = string.IsNullOrEmpty(strOldID) ? null : dtblActiveCall.Rows.Find(strOldID);
                    if (drOld != null && !string.IsNullOrEmpty(strNewID) && strNewID != strOldID && dtblActiveCall.Rows.Find(strNewID) == null)
                    {
                        DataRow drNew = dtblActiveCall.NewRow();
                        drNew.ItemArray = drOld.ItemArray;
                        drNew["id"] = strNewID;
                        if (result.transferToDevice != CDataBuffer.strExt && !string.IsNullOrEmpty(result.transferToDevice))
                        {
                            drNew["dcCallExtension"] = result.transferToDevice;
                            drNew["dcOutLookFlag"] = false;
                            drNew["dcOutLookName"] = string.Empty;
                            drNew["dcCallType"] = GetCallType(result.transferToDevice);
                        }
                        drNew["dcCallState"] = "Talking";
                        drNew["dcPrevCallState"] = drOld["dcCallState"];
                        drNew["dcExtraInfo"] = string.Empty;
                        drNew["dcIsHeld"] = Boolean.FalseString;
                        dtblActiveCall.Rows.Add(drNew);
                        drNew.AcceptChanges();
                        // The old id was only renamed, so it leaves no history of its own.
                        drOld["dcConfMark"] = "NotValid";
                        drOld.AcceptChanges();
                        RemoveActiveCallItem(strOldID, false);
                    }
                    else if (drOld != null && strNewID == strOldID)
                    {
                        UpdateCallList(strOldID, "Talking", result.transferToDevice != CDataBuffer.strExt ? result.transferToDevice : "", "", "", "", "", "", "",
                            true, false, "", "", 0, string.Empty, 0, string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - CallStatusTransferredResult] " + ex.Message);
            }
        }

        /// <summary>
        /// Calls were joined in a conference. The conference call takes over the details of the
        /// call it came from; the old calls go without history. Returns true when the conference
        /// row was built from an old call, so the shown pair name must be refreshed.
        /// </summary>
        public bool CallStatusConferencedResult(CDataStrucCallStatusEvent.ConferencedEvent result, bool bActiveCallAdded)
        {
            bool bRefreshPair = false;
            try
            {
                string strConfID = result.ConferenceCallID;
                string strPrimary = result.primaryOldCallID;
                string strSecondary = result.secondaryOldCallID;

                CreateCollection(result);

                if (bActiveCallAdded)
                {
                    if (dtblConferenceCall.Rows.Count == 0)
                    {
                        dtblConferenceCall.Rows.Add();
                    }
                    DataRow drConfData = dtblConferenceCall.Rows[0];
                    drConfData[CEnum.DTBL_CALLCOL.CF_INITIATOR] = CDataBuffer.strExt;
                    drConfData[CEnum.DTBL_CALLCOL.CF_PRIMARYID] = strPrimary;
                    drConfData[CEnum.DTBL_CALLCOL.CF_SECONDARYID] = strSecondary;
                    drConfData[CEnum.DTBL_CALLCOL.CF_CONFID] = strConfID;
                    drConfData[CEnum.DTBL_CALLCOL.CF_CONFDEVICE] = result.conferencingDevice;
                    drConfData[CEnum.DTBL_CALLCOL.CF_CONFCOUNT] = listConferenceList.Count;
                }

                if (dtblActiveCall.Rows.Find(strConfID) == null)
                {
                    // The conference has a call id of its own: it starts from the old call this
                    // extension was in, preferring the primary one.
                    string strBase = dtblActiveCall.Rows.Find(strPrimary) != null ? strPrimary
                        : (dtblActiveCall.Rows.Find(strSecondary) != null ? strSecondary : null);
                    string strOther = (strBase == strPrimary) ? strSecondary : strPrimary;
                    AddActiveCallItem(strConfID, "Conferenced", "", "", "", "", "", "Phone", "", true, "", 0, string.Empty, 0, string.Empty, result.eventCause.ToString());
                    if (strBase != null)
                    {
                        ConferenceCallClient(strBase, strOther, strConfID);
                        bRefreshPair = true;
                    }
                }
                else
                {
                    UpdateCallList(strConfID, "Conferenced", "", "", "", "", "", "", "", true, false, "", "", 0, string.Empty, 0, string.Empty, result.eventCause.ToString());
                    foreach (string strOld in new string[] { strPrimary, strSecondary })
                    {
                        if (string.IsNullOrEmpty(strOld) || strOld == strConfID)
                            continue;
                        DataRow drOld = dtblActiveCall.Rows.Find(strOld);
                        if (drOld != null)
                        {
                            drOld["dcConfMark"] = "NotValid";
                            drOld.AcceptChanges();
                            RemoveActiveCallItem(strOld, false);
                            bRefreshPair = true;
                        }
                    }
                }

                DataRow drConf = dtblActiveCall.Rows.Find(strConfID);
                if (drConf != null)
                {
                    drConf["dcCallState"] = "Conferenced";
                    drConf["dcExtraInfo"] = string.Empty;
                    drConf["dcIsHeld"] = Boolean.FalseString;
                    drConf.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - CallStatusConferencedResult] " + ex.Message);
            }
            return bRefreshPair;
        }

        /// <summary>
        /// A held call was taken back: it talks again (or returns to its conference).
        /// </summary>
        public void UnHoldCallEvent(CDataStrucCallStatusEvent.RetrievedEvent result)
        {
            try
            {
                DataRow dr = dtblActiveCall.Rows.Find(result.retrieveConCallID);
                if (dr == null)
                    return;
                string strState = dr["dcPrevCallState"].ToString() == "Conferenced" ? "Conferenced" : "Talking";
                dr["dcExtraInfo"] = CEnum.HoldType.Normal.ToString();
                dr.AcceptChanges();
                UpdateCallList(result.retrieveConCallID, strState, "", "", "", "", "", "", "", true, false, "", "", 0, string.Empty,
                    Convert.ToInt32(string.IsNullOrEmpty(dr["dcFeatureNumber"].ToString()) ? "0" : dr["dcFeatureNumber"].ToString()), dr["dcVMCallInfo"].ToString());
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - UnHoldCallEvent] " + ex.Message);
            }
        }

        /// <summary>
        /// A party left the conference: with fewer than two others left the call talks again
        /// and the conference data is cleared.
        /// </summary>
        public void UnconferencedEvent(CDataStrucCallStatusEvent.UnconferencedEvent result)
        {
            try
            {
                DataRow dr = dtblActiveCall.Rows.Find(result.primaryCallID);
                if (dr != null && dr["dcCallState"].ToString() == "Conferenced")
                {
                    UpdateCallList(result.primaryCallID, "Talking", "", "", "", "", "", "", "", true, false, "", "", 0, string.Empty, 0, dr["dcVMCallInfo"].ToString());
                }
                listConferenceList.Clear();
                dtblConferenceCall.Rows.Clear();
                CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - UnconferencedEvent] " + ex.Message);
            }
        }

        /// <summary>
        /// A call rings that this extension holds (a held call recalling): its active row is
        /// removed, without history, so the call is shown as ringing again. Returns true then.
        /// </summary>
        public bool CheckHeldCallStatus(string strCallID)
        {
            try
            {
                DataRow dr = dtblActiveCall.Rows.Find(strCallID);
                if (dr != null && dr["dcCallState"].ToString() == "Hold")
                {
                    dtblActiveCall.Rows.Remove(dr);
                    return true;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - CheckHeldCallStatus] " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Direction of an answered call: the row's own direction when the call is known,
        /// otherwise IN when this extension answered it.
        /// </summary>
        private string GetCallDirectionSpecialHandle(CDataStrucCallStatusEvent.EstablishedEvent result)
        {
            DataRow dr = dtblActiveCall.Rows.Find(result.establishConnectCallID);
            if (dr != null && !string.IsNullOrEmpty(dr["dcCallDirection"].ToString()))
            {
                return dr["dcCallDirection"].ToString();
            }
            return (result.answeringDevice == CDataBuffer.strExt) ? "IN" : "OUT";
        }

        /// <summary>
        /// Conference or broadcast group of a call: 0 for none or for a group above 8.
        /// </summary>
        private static int GetConfGroupNo(int confGroupNo, int broadcastGroupNo)
        {
            int iGroup = (confGroupNo != 0) ? confGroupNo : broadcastGroupNo;
            return (iGroup > 8) ? 0 : iGroup;
        }
        #endregion

        #region Number predicates
        /// <summary>True for a voice-mail number: a voice-mail group or one of its ports.</summary>
        public bool IsFromVM(string strNumber)
        {
            if (string.IsNullOrEmpty(strNumber))
                return false;
            VoiceMailMember member;
            if (new VmGroupMemberController().TryGetVmGroupMember(strNumber, out member))
                return true;
            return IsFromVMG(strNumber);
        }

        /// <summary>True for the number of a voice-mail group.</summary>
        public bool IsFromVMG(string strNumber)
        {
            if (string.IsNullOrEmpty(strNumber))
                return false;
            VoiceMailGroup group;
            return new VoiceMailController().TryGetVoiceMailGroup(strNumber, out group);
        }

        /// <summary>A voice-mail port is shown as its group's number; any other number is kept.</summary>
        public string FilterVMCallerID(string strNumber)
        {
            if (string.IsNullOrEmpty(strNumber))
                return strNumber;
            VoiceMailGroup group;
            if (!IsFromVMG(strNumber) && new VmGroupMemberController().TryGetVMGFromGroupMember(strNumber, out group) && !string.IsNullOrEmpty(group.DialingNumber))
            {
                return group.DialingNumber;
            }
            return strNumber;
        }

        /// <summary>Name of a simplified voice mail (SVM) number, its number when unnamed; empty when it is none.</summary>
        public string IsSVM(string strNumber)
        {
            if (string.IsNullOrEmpty(strNumber) || CDataBuffer.lstSVMList == null)
                return string.Empty;
            foreach (CDataStructGetListMember.SVMList svm in CDataBuffer.lstSVMList)
            {
                if (svm.dialingNumber == strNumber)
                {
                    return string.IsNullOrEmpty(svm.memberName) ? svm.dialingNumber : svm.memberName;
                }
            }
            return string.Empty;
        }

        public bool IsFromSVM(string strNumber)
        {
            return IsSVM(strNumber) != string.Empty;
        }

        /// <summary>Door phone of a device number as { door number, name }; null when the device is none.</summary>
        public List<string> IsDoorPhone(int iDeviceNumber)
        {
            if (iDeviceNumber == 0 || CDataBuffer.lstDoorphoneList == null)
                return null;
            foreach (CDataStructGetListMember.DoorphoneList door in CDataBuffer.lstDoorphoneList)
            {
                if (door.deviceNumber == iDeviceNumber)
                {
                    return new List<string> { door.doorPhoneNo, door.memberName };
                }
            }
            return null;
        }

        /// <summary>External sensor of a device number as { sensor number, name }; null when the device is none.</summary>
        public List<string> IsSensor(int iDeviceNumber)
        {
            if (iDeviceNumber == 0 || CDataBuffer.lstExternalSensorList == null)
                return null;
            foreach (CDataStructGetListMember.ExternalSensorList sensor in CDataBuffer.lstExternalSensorList)
            {
                if (sensor.deviceNumber == iDeviceNumber)
                {
                    return new List<string> { sensor.sensorNo, sensor.memberName };
                }
            }
            return null;
        }

        /// <summary>Display name of a paging group number; empty when the number is none.</summary>
        public string IsPagingGroup(string strNumber)
        {
            if (string.IsNullOrEmpty(strNumber) || CDataBuffer.lstPagingGroup == null)
                return string.Empty;
            foreach (CDataStructGetListMember.PagingGroup paging in CDataBuffer.lstPagingGroup)
            {
                if (paging.deviceNumber == strNumber)
                {
                    return CConstant.GetInstance.PAGING_GROUP + " " + strNumber;
                }
            }
            return string.Empty;
        }

        /// <summary>"15500" when the device number is the one the phone system reports for a DISA party, else empty.</summary>
        public string IsDISA(int iDeviceNumber)
        {
            return (iDeviceNumber == DISA_DEVICE_NO) ? DISA_DEVICE_NO.ToString() : string.Empty;
        }

        /// <summary>True for this extension and the extensions of the phone system.</summary>
        public bool IsFromExt(string strNumber)
        {
            if (string.IsNullOrEmpty(strNumber))
                return false;
            if (strNumber == CDataBuffer.strExt)
                return true;
            return CAcqInfo.ExtensionGroupMemberDictionary != null && CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strNumber);
        }

        /// <summary>
        /// True when the number is the long-distance form (one digit more in front) of the
        /// number kept for the call in CMain.htLongDistanceCall.
        /// </summary>
        public bool IsLongDistanceCall(string strNumber, string strCallID)
        {
            if (string.IsNullOrEmpty(strNumber) || string.IsNullOrEmpty(strCallID) || strNumber.Length < 2)
                return false;
            if (!CMain.htLongDistanceCall.ContainsKey(strCallID) || CMain.htLongDistanceCall[strCallID] == null)
                return false;
            return strNumber.Substring(1) == CMain.htLongDistanceCall[strCallID].ToString();
        }

        /// <summary>True while a conference is being built or held.</summary>
        public bool IsOnGoingConference()
        {
            return listConferenceList.Count > 0
                || CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_PRECONFERENCE
                || CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_CONFERENCE
                || !string.IsNullOrEmpty(FindSpecificCallType("Conferenced"));
        }

        /// <summary>True when the consultation call to the party joining the conference is set up.</summary>
        private bool IsPreConferenceMode()
        {
            // The consultation leg is up: a call is held for consultation and the other one has
            // been answered (while it still rings the mode stays initial).
            return isExistHoldPending() && dtblActiveCall.Rows.Count > 1
                && (FindSpecificCallType("Talking") != "" || FindSpecificCallType("Conferenced") != "");
        }

        /// <summary>True when the call is the conference the table keeps.</summary>
        private bool IsConferenceMode(string strCallID)
        {
            if (string.IsNullOrEmpty(strCallID) || dtblConferenceCall.Rows.Count == 0)
                return false;
            DataRow dr = dtblActiveCall.Rows.Find(strCallID);
            return dr != null && dr["dcCallState"].ToString() == "Conferenced"
                && dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFID].ToString() == strCallID;
        }

        /// <summary>A call may be handed to a phone while exactly one call is talking and none is held or being set up.</summary>
        public bool IsAllowTransferToPhone()
        {
            return !string.IsNullOrEmpty(FindSpecificCallType("Talking"))
                && string.IsNullOrEmpty(FindSpecificCallType("Hold"))
                && dtblIncomingCall.Rows.Count == 0
                && !isExistHoldPending();
        }
        #endregion

        #region Voice mail, SXDP, account code
        /// <summary>
        /// The voice-mail group calls are transferred or recorded to: the group chosen in the
        /// options, else the first voice-mail group of the phone system; empty when there is none.
        /// </summary>
        public string GetVMGroup()
        {
            VoiceMailGroup group;
            VoiceMailController controller = new VoiceMailController();
            if (controller.TryGetSelectedVmOption(out group) && group != null && !string.IsNullOrEmpty(group.DialingNumber))
            {
                return group.DialingNumber;
            }
            if (CDataBuffer.lstVMGroupList != null && CDataBuffer.lstVMGroupList.Count > 0)
            {
                return CDataBuffer.lstVMGroupList[0].dialingNumber;
            }
            return string.Empty;
        }

        /// <summary>Name of a centralized voice mail device; empty when the device is none.</summary>
        public static string GetCentralizedVMSetting(string strDevice)
        {
            if (string.IsNullOrEmpty(strDevice) || CDataBuffer.lstGetCentralizedVMList == null)
                return string.Empty;
            foreach (CDataStructGetListMember.CentralizedVMList cvm in CDataBuffer.lstGetCentralizedVMList)
            {
                if (cvm.device == strDevice)
                {
                    return cvm.vmName;
                }
            }
            return string.Empty;
        }

        /// <summary>SXDP (several extensions on one number): slave extension to its master extension.</summary>
        private static Dictionary<string, string> m_dicSxdpMaster = new Dictionary<string, string>();

        /// <summary>The master extension of an SXDP slave; any other number is kept.</summary>
        public static string GetSxdpMasterExtension(string strExtension)
        {
            if (string.IsNullOrEmpty(strExtension))
                return strExtension;
            lock (m_dicSxdpMaster)
            {
                string strMaster;
                if (m_dicSxdpMaster.TryGetValue(strExtension, out strMaster) && !string.IsNullOrEmpty(strMaster))
                {
                    return strMaster;
                }
            }
            return strExtension;
        }

        /// <summary>Records the master of a slave extension; an empty master removes the slave's entry.</summary>
        public static void UpdateMasterExtToSlaveExt(string strMasterExt, string strSlaveExt)
        {
            if (string.IsNullOrEmpty(strSlaveExt))
                return;
            lock (m_dicSxdpMaster)
            {
                if (string.IsNullOrEmpty(strMasterExt) || strMasterExt == strSlaveExt)
                {
                    m_dicSxdpMaster.Remove(strSlaveExt);
                }
                else
                {
                    m_dicSxdpMaster[strSlaveExt] = strMasterExt;
                }
            }
        }

        /// <summary>
        /// Puts the account code the user entered for the next call (feature digits and code)
        /// in front of the dialled number; the code is used once.
        /// </summary>
        private string AppendAccountCode(string strDialNum)
        {
            if (string.IsNullOrEmpty(strDialNum) || string.IsNullOrEmpty(CDataBuffer.strAccountCode))
                return strDialNum;
            string strWithCode = CDataBuffer.strAccountCode + strDialNum;
            CDataBuffer.strAccountCode = string.Empty;
            return strWithCode;
        }
        #endregion

        #region Times and lookups
        /// <summary>Time from start to end (both in the program's date format); zero when either is missing.</summary>
        public TimeSpan DateTimeMinus(string strStart, string strEnd)
        {
            DateTime dtStart, dtEnd;
            if (string.IsNullOrEmpty(strStart) || string.IsNullOrEmpty(strEnd)
                || !DateTime.TryParse(strStart, out dtStart) || !DateTime.TryParse(strEnd, out dtEnd))
            {
                return TimeSpan.Zero;
            }
            return dtEnd.Subtract(dtStart);
        }

        /// <summary>Ring time of a call as text (hh:mm:ss).</summary>
        public string GetRingTime(string strStart, string strEnd)
        {
            return DateTimeMinus(strStart, strEnd).ToString();
        }

        /// <summary>
        /// What a history number is: { number, name, kind } with kind Doorphone, Sensor, Paging,
        /// SVM or Other; null for an ordinary phone number.
        /// </summary>
        private List<string> GetCallInformation(string strNumber)
        {
            int iDevice;
            if (int.TryParse(strNumber, out iDevice))
            {
                List<string> lstDoor = IsDoorPhone(iDevice);
                if (lstDoor != null)
                    return new List<string> { lstDoor[0], lstDoor[1], "Doorphone" };
                List<string> lstSensor = IsSensor(iDevice);
                if (lstSensor != null)
                    return new List<string> { lstSensor[0], lstSensor[1], "Sensor" };
            }
            string strName = IsPagingGroup(strNumber);
            if (!string.IsNullOrEmpty(strName))
                return new List<string> { strNumber, strName, "Paging" };
            strName = IsSVM(strNumber);
            if (!string.IsNullOrEmpty(strName))
                return new List<string> { strNumber, strName, "SVM" };
            return null;
        }

        /// <summary>The newest history row with a memo for a caller's number; null when there is none.</summary>
        public static DataRow GetLatestMemo(string strCallExt)
        {
            try
            {
                if (string.IsNullOrEmpty(strCallExt) || CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_HISTORY == null)
                    return null;
                DataRow drLatest = null;
                foreach (DataRow dr in CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_HISTORY.Rows)
                {
                    if (dr.RowState == DataRowState.Deleted || dr["Phone_No"].ToString() != strCallExt || string.IsNullOrEmpty(dr["Memo"].ToString()))
                        continue;
                    if (drLatest == null || Convert.ToDateTime(dr["Start_Time"]) > Convert.ToDateTime(drLatest["Start_Time"]))
                        drLatest = dr;
                }
                return drLatest;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - GetLatestMemo] " + ex.Message);
                return null;
            }
        }

        /// <summary>Caller name of a number when no call id is known (as the three-argument form with none).</summary>
        public static string GetCallerName(string strCallingNum, string strCallType)
        {
            return GetCallerName(strCallingNum, strCallType, null);
        }

        /// <summary>{ number, name } of a door phone of another server of the network.</summary>
        public List<string> GetNetworkDoorphoneName(string strDoorNo, int ascId)
        {
            return new List<string> { strDoorNo, CConstant.GetInstance.LB_DOOR + " " + strDoorNo };
        }

        /// <summary>{ number, name } of a sensor of another server of the network.</summary>
        public List<string> GetNetworkSensorName(string strSensorNo, int ascId)
        {
            return new List<string> { strSensorNo, CConstant.GetInstance.LB_SENSOR + " " + strSensorNo };
        }

        /// <summary>{ number, name } of a voice mail of another server of the network: its PBX name and number.</summary>
        public List<string> GetNetworkSVMName(string strSVMNo, int ascId)
        {
            string strPBXName = DataAccess.clsNetworkOperationData.m_singleton.GetPBXName(ascId);
            return new List<string> { strSVMNo, string.IsNullOrEmpty(strPBXName) ? strSVMNo : strPBXName + " " + strSVMNo };
        }

        /// <summary>Rows of a call table whose column holds the value; null when the table is empty.</summary>
        public static DataRow[] SearchForRow(CEnum.DataTableType tableType, string strColumn, string strValue)
        {
            DataTable dtbl = null;
            switch (tableType)
            {
                case CEnum.DataTableType.ActiveCallData:
                    dtbl = dtblActiveCall;
                    break;
            }
            if (dtbl == null || dtbl.Rows.Count == 0)
                return null;
            List<DataRow> lstRows = new List<DataRow>();
            foreach (DataRow dr in dtbl.Rows)
            {
                if (dr[strColumn].ToString() == strValue)
                    lstRows.Add(dr);
            }
            return lstRows.ToArray();
        }

        /// <summary>The consultation call: the one not on hold while a consultation hold is pending; empty otherwise.</summary>
        public static string FindConsultationCallID()
        {
            if (!isExistHoldPending())
                return string.Empty;
            foreach (DataRow dr in dtblActiveCall.Rows)
            {
                if (dr["dcCallState"].ToString() != "Hold")
                    return dr["id"].ToString();
            }
            return string.Empty;
        }

        /// <summary>Clears the conference data when the call is one of the conference's calls. Returns true then.</summary>
        public static bool ClearConferenceData(string strCallID)
        {
            if (string.IsNullOrEmpty(strCallID) || dtblConferenceCall.Rows.Count == 0)
                return false;
            DataRow dr = dtblConferenceCall.Rows[0];
            if (dr[CEnum.DTBL_CALLCOL.CF_PRIMARYID].ToString() == strCallID
                || dr[CEnum.DTBL_CALLCOL.CF_SECONDARYID].ToString() == strCallID
                || dr[CEnum.DTBL_CALLCOL.CF_CONFID].ToString() == strCallID)
            {
                dtblConferenceCall.Rows.Clear();
                GetCallControlInstance().listConferenceList.Clear();
                CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                return true;
            }
            return false;
        }
        #endregion

        #region UT phone support and hold types
        /// <summary>
        /// UT phones (and the CO ports that act like them) support the voice-mail, split and
        /// message functions only through the phone itself. bCheckAll also rules out SIP UT ports.
        /// </summary>
        public static bool CheckUTSupport(bool bCheckAll = false)
        {
            if (CDataBuffer.Port_Type == CDataStrucMain.PortType.UTPhone || CDataBuffer.Port_Type == CDataStrucMain.PortType.UTPhoneH)
                return false;
            if (bCheckAll && (CDataBuffer.Port_Type == CDataStrucMain.PortType.UT || CDataBuffer.Port_Type == CDataStrucMain.PortType.SIP_UT))
                return false;
            return true;
        }

        /// <summary>The hold type this program set on a call; Unknown when none.</summary>
        public CEnum.UTHoldType GetUTHoldType(string strCallID)
        {
            DataRow dr = string.IsNullOrEmpty(strCallID) ? null : dtblActiveCall.Rows.Find(strCallID);
            if (dr == null || dr["dcUTHoldType"] == DBNull.Value)
                return CEnum.UTHoldType.Unknown;
            return (CEnum.UTHoldType)dr["dcUTHoldType"];
        }

        /// <summary>True when a held call carries the given hold type.</summary>
        public bool CheckUTHoldType(CEnum.UTHoldType holdType)
        {
            foreach (DataRow dr in dtblActiveCall.Rows)
            {
                if (dr["dcCallState"].ToString() == "Hold" && dr["dcUTHoldType"] != DBNull.Value && (CEnum.UTHoldType)dr["dcUTHoldType"] == holdType)
                    return true;
            }
            return false;
        }

        /// <summary>As isExistHoldPending(), also giving the hold type of the consultation-held call.</summary>
        public bool isExistHoldPending(out CEnum.UTHoldType holdType)
        {
            holdType = CEnum.UTHoldType.Unknown;
            foreach (DataRow dr in dtblActiveCall.Rows)
            {
                if (dr["dcExtraInfo"].ToString() == CEnum.HoldType.Consultation.ToString())
                {
                    if (dr["dcUTHoldType"] != DBNull.Value)
                        holdType = (CEnum.UTHoldType)dr["dcUTHoldType"];
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Dial, chat, presence
        /// <summary>
        /// Dials digits on a call already set up (a consultation or the rest of a long number).
        /// bFromDialBox: the number was typed by the user and goes through the dial rules first.
        /// </summary>
        public void PreDialDigits(string strCallID, string strDialNum, bool bFromDialBox)
        {
            if (string.IsNullOrEmpty(strCallID) || string.IsNullOrEmpty(strDialNum))
                return;
            if (bFromDialBox)
            {
                strDialNum = AppendAccountCode(strDialNum);
                if (strDialNum.Length > 32)
                {
                    CDataBuffer.strDialRemain = strDialNum.Remove(0, 32);
                    strDialNum = strDialNum.Substring(0, 32);
                }
            }
            DialDigits(strCallID, strDialNum);
        }

        /// <summary>Asks the main window to open a chat session with the call's party.</summary>
        public void startchat(string strExtNum)
        {
            if (string.IsNullOrEmpty(strExtNum))
                return;
            if (startchatevent != null)
                startchatevent(this, new EventArgs<string>(strExtNum));
        }

        /// <summary>
        /// The call windows of this extension offer chat when it is logged in to a CA, as the login
        /// states kept from the phone system's events say. (Asking the phone system here looped: its
        /// reply comes back through LoginState, which checks this list again.)
        /// </summary>
        public void CheckCAStatusList(string strExtNum, int ascId)
        {
            if (string.IsNullOrEmpty(strExtNum))
                return;
            NetworkStatus network = ascId == CDataBuffer.OwnServerAscId ? null : clsContactListOperation.m_singleton.GetAllContactStatus(ascId, strExtNum);
            CDataStrucMain.ExtensionStatus status = ascId == CDataBuffer.OwnServerAscId ? ContactStatusCtrl.m_singleton.GetCALoginStatus(strExtNum)
                : network == null ? CDataStrucMain.ExtensionStatus.logout : network.CALoginStatus;
            foreach (object window in new ArrayList(CMain.htActiveCalls.Values))
            {
                CCallControl callWindow = window as CCallControl;
                if (callWindow != null && callWindow.strCallingNum == strExtNum)
                    callWindow.UpdateStartChatButton(status != CDataStrucMain.ExtensionStatus.logout);
            }
        }
        #endregion

        #region Web pop-ups
        /// <summary>
        /// Opens the web page of the calling or called party (the first web address of its
        /// contact) when its call starts; the browser process is kept per call.
        /// </summary>
        public void OpenWebPopUp(string strNumber, string strCallType, string strCallID)
        {
            try
            {
                if (string.IsNullOrEmpty(strCallID) || string.IsNullOrEmpty(strNumber) || htWeb.ContainsKey(strCallID))
                    return;
                DataRow drContact = GetContactRow(strNumber, strCallType);
                if (drContact == null)
                    return;
                string strUrl = string.Empty;
                foreach (string strColumn in new string[] { "st_URL", "nd_URL", "th_URL" })
                {
                    if (drContact.Table.Columns.Contains(strColumn) && !string.IsNullOrEmpty(drContact[strColumn].ToString()))
                    {
                        strUrl = drContact[strColumn].ToString();
                        break;
                    }
                }
                drContact.CancelEdit();
                if (string.IsNullOrEmpty(strUrl))
                    return;
                Process process = OpenDefaultBrowser(strUrl);
                if (process != null)
                {
                    htWeb[strCallID] = process;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - OpenWebPopUp] " + ex.Message);
            }
        }

        /// <summary>Closes the web pop-up of a call.</summary>
        public void CloseWebPopUp(string strCallID)
        {
            try
            {
                if (string.IsNullOrEmpty(strCallID) || !htWeb.ContainsKey(strCallID))
                    return;
                Process process = htWeb[strCallID] as Process;
                htWeb.Remove(strCallID);
                if (process != null && !process.HasExited)
                {
                    process.CloseMainWindow();
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - CloseWebPopUp] " + ex.Message);
            }
        }

        /// <summary>Opens a URL in the user's browser; returns its process when one was started.</summary>
        public static Process OpenDefaultBrowser(string strUrl)
        {
            try
            {
                if (string.IsNullOrEmpty(strUrl))
                    return null;
                if (!strUrl.Contains("://"))
                    strUrl = "http://" + strUrl;
                return Process.Start(new ProcessStartInfo(strUrl) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - OpenDefaultBrowser] " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Shows the image kept in the picture box's Tag scaled to fit the box, keeping its
        /// proportions.
        /// </summary>
        public void HandleFitToWindow(PictureBox pictureBox)
        {
            Image image = (pictureBox == null) ? null : pictureBox.Tag as Image;
            if (image == null || pictureBox.Width <= 0 || pictureBox.Height <= 0)
                return;
            double dScale = Math.Min((double)pictureBox.Width / image.Width, (double)pictureBox.Height / image.Height);
            if (dScale > 1)
                dScale = 1;
            int iWidth = Math.Max(1, (int)(image.Width * dScale));
            int iHeight = Math.Max(1, (int)(image.Height * dScale));
            Bitmap bmp = new Bitmap(iWidth, iHeight);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, 0, 0, iWidth, iHeight);
            }
            Image old = pictureBox.Image;
            pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox.Image = bmp;
            if (old != null && !ReferenceEquals(old, image))
                old.Dispose();
        }
        #endregion

        #region Windows the call engine opens
        /// <summary>
        /// Closes every call window and the dialogs of calls. bClearCalls (connection lost) also
        /// forgets the calls, since the phone system will report none of them again.
        /// </summary>
        public void CloseCallControlWin(bool bClearCalls)
        {
            try
            {
                CloseVMTransferWin();
                CloseManualParkWin();
                if (sendDTMF != null)
                {
                    sendDTMF.Close();
                    sendDTMF = null;
                }
                ArrayList lstIDs = new ArrayList(CMain.htActiveCalls.Keys);
                foreach (object id in lstIDs)
                {
                    CCallControl win = CMain.htActiveCalls[id] as CCallControl;
                    if (win != null && !win.IsDisposed)
                    {
                        win.CheckHandle();
                        win.Close();
                        win.Dispose();
                    }
                    CMain.htActiveCalls.Remove(id);
                }
                foreach (string strCallID in new ArrayList(htWeb.Keys))
                {
                    CloseWebPopUp(strCallID);
                }
                if (CCallControl.frmTextMemo != null && !CCallControl.frmTextMemo.IsDisposed)
                {
                    CCallControl.frmTextMemo.Close();
                }
                CCallControl.frmTextMemo = null;
                if (bClearCalls)
                {
                    dtblActiveCall.Rows.Clear();
                    dtblIncomingCall.Rows.Clear();
                    dtblConferenceCall.Rows.Clear();
                    dtblBroadCast.Rows.Clear();
                    listConferenceList.Clear();
                    CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - CloseCallControlWin] " + ex.Message);
            }
        }

        /// <summary>
        /// Closes the memo reminder shown for a caller. bOnlyHidden closes it only while it is not
        /// shown (it waits behind the memo form).
        /// </summary>
        public void CloseTextMemoReminder(string strCallExt, bool bOnlyHidden)
        {
            try
            {
                if (string.IsNullOrEmpty(strCallExt) || CMain.htTxtMemoReminder == null || !CMain.htTxtMemoReminder.ContainsKey(strCallExt))
                    return;
                CTextMemoReminder reminder = CMain.htTxtMemoReminder[strCallExt] as CTextMemoReminder;
                if (reminder != null && bOnlyHidden && reminder.Visible)
                    return;
                CMain.htTxtMemoReminder.Remove(strCallExt);
                if (reminder != null && !reminder.IsDisposed)
                {
                    reminder.Close();
                    reminder.Dispose();
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - CloseTextMemoReminder] " + ex.Message);
            }
        }

        /// <summary>Writes the CRM call-status file again (its settings changed).</summary>
        public void UpdateCallLog()
        {
            if (CACallLog != null)
            {
                CACallLog.updateCallLog();
            }
        }

        /// <summary>Deletes the CRM call-status file; bForget also forgets the calls listed in it.</summary>
        public void DeleteCallLogFile(bool bForget)
        {
            if (CACallLog != null)
            {
                CACallLog.DeleteCallLogFile(bForget);
            }
        }

        /// <summary>Closes the messages the CRM call log shows (write errors).</summary>
        public void CloseCallLogMessages()
        {
            if (CACallLog != null)
            {
                CACallLog.CloseMessages();
            }
        }
        #endregion

        #region Address book look-up flags
        /// <summary>The next caller-name look-up for this number should also try the address book.</summary>
        public static void SetOutlookChecking(string strNumber)
        {
            _outlookCheckExt = strNumber;
            _outlookCheckNeeded = !string.IsNullOrEmpty(strNumber);
        }

        /// <summary>False once the number was found among the contacts.</summary>
        public static bool OutlookCheckNeeded
        {
            get { return _outlookCheckNeeded; }
        }
        #endregion

        #region UT phone delay handler
        /// <summary>
        /// A UT phone keeps a call that failed (busy, no such number ...) until the user hangs
        /// up. Such calls are listed here; the phone system's clearing of them is held back, and
        /// hanging up clears them here instead.
        /// </summary>
        internal class CUTPhoneDelayHandler
        {
            private readonly List<string> m_lstDelayCallIDs = new List<string>();

            /// <summary>Raised with the clearing of a listed call when the user hangs it up.</summary>
            public event EventHandler<EventArgs<CDataStrucCallStatusEvent.ConnectionClearedEvent>> ConnectionClearedEventHandler;

            public void AddDelayItem(string strCallID)
            {
                if (string.IsNullOrEmpty(strCallID))
                    return;
                lock (m_lstDelayCallIDs)
                {
                    if (!m_lstDelayCallIDs.Contains(strCallID))
                        m_lstDelayCallIDs.Add(strCallID);
                }
            }

            /// <summary>True while the call is listed: its clearing by the phone system waits for the user.</summary>
            public bool UTCallNeedToDelay(string strCallID)
            {
                lock (m_lstDelayCallIDs)
                {
                    return !string.IsNullOrEmpty(strCallID) && m_lstDelayCallIDs.Contains(strCallID);
                }
            }

            /// <summary>
            /// Hang-up of a call: a listed call is cleared here (returns true); any other call is
            /// left to the phone system (returns false).
            /// </summary>
            public bool SendHangUpEvent(string strCallID)
            {
                lock (m_lstDelayCallIDs)
                {
                    if (string.IsNullOrEmpty(strCallID) || !m_lstDelayCallIDs.Remove(strCallID))
                        return false;
                }
                CClientEngineClientIF.ClearConnection(CDataBuffer.strExt, 0, strCallID);
                CDataStrucCallStatusEvent.ConnectionClearedEvent cleared = new CDataStrucCallStatusEvent.ConnectionClearedEvent();
                cleared.callStatus = CDataStrucCallStatusEvent.CallStatus.Idle;
                cleared.dropCallID = strCallID;
                cleared.dropDeviceNumber = CDataBuffer.strExt;
                cleared.dropDiallingNumber = CDataBuffer.strExt;
                cleared.releasingDevice = CDataBuffer.strExt;
                if (ConnectionClearedEventHandler != null)
                {
                    ConnectionClearedEventHandler(this, new EventArgs<CDataStrucCallStatusEvent.ConnectionClearedEvent>(cleared));
                }
                return true;
            }
        }
        #endregion
    }
}
