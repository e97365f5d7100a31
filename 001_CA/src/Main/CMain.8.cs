/*
 * Handles the replies to PBX list and group-member requests for the main form. Most handlers copy
 * the returned data into CDataBuffer or GlobalData.CAcqInfo when reqResult is LinkResult. While
 * boAcquisitionPBXInfo is set, they also pass the result to
 * CAProgressingBar.AcquisitionResultHandle under an acquisition step key, and call
 * CAProgressingBar_acquiredFail when that returns false or an exception is caught. The incoming,
 * VM and broadcast member handlers share the callBackCount and boCallBackFail fields to count
 * non-LinkResult replies and to log a failure once per batch. The doorphone, external sensor and
 * SVM handlers send replies from the network server to CAcqInfoFrmNetwork instead of this form's
 * buffers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AxWMPLib;


using CA.Login;
using ClientEngine;
using CA;

using System.Web;

using CA.Outside_Line_Setting;
using System.Linq;
using System.Web.Services;
using static CA.Login.CAcqInfoFrmServer;

using Components.CForm;
using static CA.Login.CAcqInfoFrmPBX;
using static CA.Login.CAcqInfoFrmNetwork;
using ClientEngine.DataStructure;

namespace CA.Main
{
	/// <summary>
	/// xu ly chung cho Main
	/// </summary>
	public partial class CMain : CABaseForm
	{
        /// <summary>
        /// event response from API  GetTrunkGroupMember
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetTrunkGroupMember(CDataStructGetListMember.GetTrunkGroupMember result)
        {
            // Works in two modes. Outside PBX acquisition, it serves the outside-line screen and
            // returns early. During acquisition, it fills the shared trunk-member buffer and
            // reports progress.
            try
            {
                if (this.boAcquisitionPBXInfo == false)
                {
                    if (this.myCA.m_OutsideLineIF != null)
                    {
                        if (this.myCA.m_OutsideLineIF.m_OutsideLineGroupScreen != null)
                        {
                            // The group screen gets OutsideLineGroupCall as its delegate on every
                            // reply outside acquisition, before any result is passed on. Both null
                            // checks guard the chain from myCA down to the screen.
                            this.myCA.m_OutsideLineIF.m_OutsideLineGroupScreen.Register_SetOutSideLineGroupNoDelegate(new COutsideLineGroup.SetOutSideLineGroupNo_Event(this.OutsideLineGroupCall));
                        }
                    }
                    // Only LinkResult and RequestFail reach myCA. Any other result still returns
                    // without changing anything.
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        this.myCA.OutsideLineGetOutsideLineGroupMemberResponse(result.listTrunkGroupMember);
                    }
                    else if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
                    {
                        this.myCA.AcquisitionFailForOutsideLine();
                    }
                    // Returning here keeps replies from the outside-line flow out of CDataBuffer
                    // and away from the progress bar.
                    return;
                }

                // A RequestFail sets the shared boCallBackFail flag. The same call logs it and
                // clears it further down.
                if (result.reqResult != CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
                    {
                        this.boCallBackFail = true;
                    }
                }

                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult
                   && result.listTrunkGroupMember != null)
                {

                    foreach (CDataStructGetListMember.TrunkGroupMember delr in result.listTrunkGroupMember)
                    {
                        // Items are appended, not replaced, so lstGetTrunkGroupMember grows across
                        // replies. Nothing in this method clears it.
                        CDataBuffer.lstGetTrunkGroupMember.Add(delr);                
                    }
 
                    LoggerIF.CDebugLog.writeInfo("GetTrunkGroupMember API called.");
                   
                }

                // boCallBackFail is shared with the other member handlers. A flag left set by one
                // of them is also logged and cleared here.
                if (boCallBackFail == true)
                {
                    boCallBackFail = false;
                    LoggerIF.CErrorLog.writeError("[CMain : Response_GetTrunkGroupMember - API Request fail");

                }

                //process acquisition fail
                if (this.boAcquisitionPBXInfo)
                {
                    bool nResult = false;

                    // Trunk members are reported under the GetSystemInformation step, not a step
                    // of their own. A false return means the progress bar has judged the
                    // acquisition failed.
                    nResult = CAProgressingBar.AcquisitionResultHandle(CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);
                    if (nResult == false)
                    {
                        this.CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch also covers the outside-line branch, so an exception there calls
                // CAProgressingBar_acquiredFail even when no acquisition is running.
                LoggerIF.CErrorLog.writeError("[CMain : GetTrunkGroupMember - crash]" + ex.Message.ToString());

                CAProgressingBar_acquiredFail();
                
            }
        }
              
	/// <summary>
	/// event response from API  StartCAMonitor
	/// </summary>
	/// <param name="result"></param>
		public void Response_StartCAMonitor(CDataStrucPBXControl.StartCAMonitor result)
		{
            // Only acts during PBX acquisition, and only for a reply whose ascId matches the own
            // server. Replies for other servers are ignored.
            try
            {
                if (this.boAcquisitionPBXInfo && result.ascId == CDataBuffer.OwnServerAscId)
                {
                    bool nResult = false;
                    CDataStrucMain.RequestCommonResult respondResult = result.reqResult;
                    //  check is registerApi haven't respont
                    if (respondResult == CDataStrucMain.RequestCommonResult.RequestFail)
                    {
                        // A RequestFail is passed on as RequestComplete, so a failed monitor start
                        // counts as a finished step and does not fail the acquisition alone. Other
                        // results pass through unchanged.
                        respondResult = CDataStrucMain.RequestCommonResult.RequestComplete;
                    }

                    // Reported under the GetSystemInformation step, the same step the list
                    // handlers use.
                    nResult = CAProgressingBar.AcquisitionResultHandle(CAPBXAcqInfoAPIList.GetSystemInformation, respondResult);

                    if (nResult == false)
                    {
                        this.CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain : StartCAMonitor -crash]" + ex.Message.ToString());
                this.CAProgressingBar_acquiredFail();
            }
        }
       
        /// <summary>
        /// Follows the same steps as Response_StartCAMonitor, without the ascId filter, and reports
        /// under the StartMonitor step instead.
        /// </summary>
        public void Response_StartMonitor(CDataStrucPBXControl.StartMonitor result)
        {
            try
            {
                if (this.boAcquisitionPBXInfo)
                {
                    bool nResult = false;
                    CDataStrucMain.RequestCommonResult respondResult = result.reqResult;
                    //  check is registerApi haven't respont
                    if (respondResult == CDataStrucMain.RequestCommonResult.RequestFail)
                    {
                        // As with StartCAMonitor, a RequestFail is turned into RequestComplete
                        // before reporting, so it does not stop the acquisition.
                        respondResult = CDataStrucMain.RequestCommonResult.RequestComplete;
                    }

                    nResult = CAProgressingBar.AcquisitionResultHandle(CAPBXAcqInfoAPIList.StartMonitor, respondResult);

                    if (nResult == false)
                    {
                        this.CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain : StartMonitor - crash]" + ex.Message.ToString());
                this.CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// Receives the StopMonitor reply and takes no action on it.
        /// </summary>
        public void Response_StopMonitor(CDataStrucPBXControl.StopMonitor result)
        {

        }

        /// <summary>
        /// event response from API  GetIncomingGroupList
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetIncomingGroupList(CDataStructGetListMember.GetIncomingGroupList result)
		{
            try
            {
                // The dictionary is filled only on LinkResult with a non-null list. Any other
                // result goes straight to the progress report.
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {                    
                    if (result.listIncomingGroupList != null)
                    {
                        // The dictionary is created on first use and kept afterwards, so entries
                        // from earlier replies remain.
                        if (GlobalData.CAcqInfo.IncomingGroupDictionary == null)
                        {
                            GlobalData.CAcqInfo.IncomingGroupDictionary = new Dictionary<string, CDataStructGetListMember.IncomingGroupList>();
                        }

                        foreach (CDataStructGetListMember.IncomingGroupList item in result.listIncomingGroupList)
                        {
                            // Keyed by extNumber, with the last item winning. For example, two
                            // items for extension "200" in one or more replies leave only the
                            // second one stored.
                            GlobalData.CAcqInfo.IncomingGroupDictionary[item.extNumber] = item;
                        }                        
                    }
                }

                // The step is reported for every reply during acquisition, whether or not a list
                // came back.
                if (this.boAcquisitionPBXInfo)
                {
                    bool nResult = false;

                    nResult = CAProgressingBar.AcquisitionResultHandle(CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);
                    if (nResult == false)
                    {
                        this.CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain-Response_GetIncomingGroupList - crash]" + ex.Message.ToString());
                
                this.CAProgressingBar_acquiredFail();
				
            }
        }
		
		/// <summary>
		/// event response from API  GetIncomingGroupMember
		/// </summary>
		/// <param name="result"></param>
		public void Response_GetIncomingGroupMember(CDataStructGetListMember.GetIncomingGroupMember result)
		{
            try
            {
                // Only replies that are not LinkResult increase callBackCount. Data replies never
                // add to the count.
                if (result.reqResult != CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    this.callBackCount++;
                    // A RequestFail is logged at once. The flag keeps the batch marked as failed
                    // until the count check below.
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
                    {
                        this.boCallBackFail = true;

                        LoggerIF.CErrorLog.writeError("[CMain : Response_GetIncomingGroupMember - API return fail");
                    }                    
                }
                
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult
                   && result.listIncomingGroupMember != null)
                {
                    // The progress label is refreshed on each reply that carries member data.
                    CAProgressingBar.updateLabel("Retrieving Incoming Group Member");

                    if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null)
                    {
                        foreach (CDataStructGetListMember.IncomingGroupMember item in result.listIncomingGroupMember)
                        {
                            // Device numbers are grouped per extension as strings. For example,
                            // items (ext "101", device 5) and (ext "101", device 7) give "101" →
                            // ["5", "7"]. Duplicate pairs are not checked, so the same pair twice
                            // adds "5" twice.
                            if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(item.extNumber))
                            {
                                GlobalData.CAcqInfo.IncomingGroupMemberDictionary[item.extNumber].Add(item.groupDeviceNumber.ToString());
                            }
                            else
                            {
                                List<string> list = new List<string>();
                                list.Add(item.groupDeviceNumber.ToString());
                                GlobalData.CAcqInfo.IncomingGroupMemberDictionary.Add(item.extNumber, list);
                                list = null;
                            }
                        }
                    }

                    LoggerIF.CDebugLog.writeInfo("GetIncomingGroupMember API called.");
                }
                // The batch failure is logged only when the number of non-LinkResult replies
                // equals the number of extension keys and a failure was flagged. For example, with
                // 3 keys and 3 such replies, one of them a RequestFail, it logs and resets both
                // fields. callBackCount is reset only here, so without a failure it keeps its
                // value for the other handlers that share it.
                if (callBackCount == GlobalData.CAcqInfo.IncomingGroupMemberDictionary.Count
                    && boCallBackFail == true)
                {
                    this.callBackCount = 0;
                    this.boCallBackFail = false;

                    LoggerIF.CErrorLog.writeError("[CMain : Response_GetIncomingGroupMember - API return fail");
                }

                //process acquisition fail
                if (this.boAcquisitionPBXInfo)
                {
                    bool nResult = false;

                    // Every reply during acquisition is reported under the GetIncomingGroupMember
                    // step, including the LinkResult replies that carry data.
                    nResult = CAProgressingBar.AcquisitionResultHandle(CAPBXAcqInfoAPIList.GetIncomingGroupMember, result.reqResult);
                    if (nResult == false)
                    {
                        this.CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain : Response_GetIncomingGroupMember-crash]" + ex.Message.ToString());

                this.CAProgressingBar_acquiredFail();
            }
		}

		/// <summary>
		/// event response from API  GetVMGroupList
		/// </summary>
		/// <param name="result"></param>
		public void Response_GetVMGroupList(CDataStructGetListMember.GetVMGroupList result)
		{
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    
                    if (result.listVMGroupList != null)
                    {
                        // The buffer list is replaced with the reply's list, not merged. Its Count
                        // is the number of non-LinkResult replies that Response_GetVMGroupMember
                        // checks for.
                        CDataBuffer.lstVMGroupList = result.listVMGroupList;
                    }
                }

                if (this.boAcquisitionPBXInfo)
                {
                    bool nResult = false;

                    nResult = CAProgressingBar.AcquisitionResultHandle(CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);
                    if (nResult == false)
                    {
                        this.CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain : Response_GetVMGroupList- crash]" + ex.Message.ToString());
                this.CAProgressingBar_acquiredFail();
            }
        }

		/// <summary>
		/// event response from API  GetVMGroupMember
		/// </summary>
		/// <param name="result"></param>
		public void Response_GetVMGroupMember(CDataStructGetListMember.GetVMGroupMember result)
		{
            try
            {
                if (result.reqResult != CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    // Counts replies that are not LinkResult toward the batch total, which is
                    // compared with lstVMGroupList.Count below.
                    this.callBackCount++;
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
                    {
                        this.boCallBackFail = true;
                        LoggerIF.CErrorLog.writeError("[CMain : Response_GetVMGroupMember - API return fail");

                        // Unlike the incoming and broadcast member handlers, a RequestFail here
                        // fails the acquisition right away, before the progress bar sees the
                        // result.
                        this.CAProgressingBar_acquiredFail();
                    }
                }

                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult
                   && result.listVMGroupMember != null)
                {

                    foreach (CDataStructGetListMember.VMGroupMember item in result.listVMGroupMember)
                    {
                        // Members are appended to the shared buffer, so lstVMGroupMember grows
                        // across replies.
                        CDataBuffer.lstVMGroupMember.Add(item);
                    }
                    LoggerIF.CDebugLog.writeInfo("GetVMGroupMember API called.");
                }

                // The batch is complete when the count of non-LinkResult replies equals the number
                // of VM groups from Response_GetVMGroupList. For example, 4 groups and 4 such
                // replies with a failure gives one log line and a reset.
                if (callBackCount == CDataBuffer.lstVMGroupList.Count
                    && boCallBackFail == true)
                {
                    this.callBackCount = 0;
                    this.boCallBackFail = false;

                    LoggerIF.CErrorLog.writeError("[CMain : Response_GetVMGroupMember - API return fail");
                }

                if (this.boAcquisitionPBXInfo)
                {
                    bool nResult = false;

                    // Reported under the GetVMGroupMember step, whatever the result.
                    nResult = CAProgressingBar.AcquisitionResultHandle(CAPBXAcqInfoAPIList.GetVMGroupMember, result.reqResult);
                    if (nResult == false)
                    {
                        this.CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain : Response_GetVMGroupMember] " + ex.Message.ToString());
                
                this.CAProgressingBar_acquiredFail();
            }
        }
		
		/// <summary>
		/// event response from API  GetBroadcastGroupList
		/// </summary>
		/// <param name="result"></param>
		public void Response_GetBroadcastGroupList(CDataStructGetListMember.GetBroadcastGroupList result)
		{
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    if (result.listBroadcastGroupList != null)
                    {
                        // Replaces the broadcast group list as a whole. Its Count is the batch
                        // size that Response_GetBroadcastGroupMember checks.
                        CDataBuffer.lstBroadcastGroupList = result.listBroadcastGroupList;
                    }
                }

                //process acquisition fail
                if (this.boAcquisitionPBXInfo)
                {
                    bool nResult = false;

                    // Reported under the GetSystemInformation step during acquisition, for every
                    // result.
                    nResult = CAProgressingBar.AcquisitionResultHandle(CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);
                    if (nResult == false)
                    {
                        this.CAProgressingBar_acquiredFail();
                    }
                }

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain : Response_GetBroadcastGroupList - crash]" + ex.Message.ToString());
                this.CAProgressingBar_acquiredFail();
            }
        }
		
		/// <summary>
		/// event response from API  GetBroadcastGroupMember
		/// </summary>
		/// <param name="result"></param>
		public void Response_GetBroadcastGroupMember(CDataStructGetListMember.GetBroadcastGroupMember result)
		{
            try
            {
                if (result.reqResult != CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    // Non-LinkResult replies add to the shared callBackCount, and a RequestFail
                    // flags the batch as failed.
                    this.callBackCount++;
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
                    {
                        this.boCallBackFail = true;
                        LoggerIF.CErrorLog.writeError("[CMain : Response_GetBroadcastGroupList - user click cancel ");
                    }
                }
                
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult
                   && result.listBroadcastGroupMember != null)
                {

                    foreach (CDataStructGetListMember.BroadcastGroupMember item in result.listBroadcastGroupMember)
                    {
                        // Members are appended to lstBroadcastGroupMember across replies. Nothing
                        // here clears the buffer.
                        CDataBuffer.lstBroadcastGroupMember.Add(item);
                    }
                    LoggerIF.CDebugLog.writeInfo("GetBroadcastGroupMember API called.");
                }

                // Logs the batch failure once the count of non-LinkResult replies equals the
                // number of broadcast groups and a failure was flagged. It then resets both shared
                // fields.
                if (callBackCount == CDataBuffer.lstBroadcastGroupList.Count
                    && boCallBackFail == true)
                {
                    this.callBackCount = 0;
                    this.boCallBackFail = false;
                    LoggerIF.CErrorLog.writeError("[CMain : Response_GetBroadcastGroupList - API return fail ");
                }

                //process acquisition fail
                if (this.boAcquisitionPBXInfo)
                {
                    bool nResult = false;

                    // Reported under the GetBroadcastGroupMember step, so each reply advances or
                    // fails that step.
                    nResult = CAProgressingBar.AcquisitionResultHandle(CAPBXAcqInfoAPIList.GetBroadcastGroupMember, result.reqResult);
                    if (nResult == false)
                    {
                        this.CAProgressingBar_acquiredFail();
                    }
                }

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain : GetBroadcastGroupMember-crash]" + ex.Message.ToString());
                this.CAProgressingBar_acquiredFail();
            }
        }
        /// <summary>
        /// event response from API  GetParkDevice
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetParkDevice(CDataStructGetListMember.GetParkDevice result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    if (result.listParkDevice != null)
                    {
                        // The park device buffer is overwritten as a whole on a LinkResult reply
                        // with a non-null list.
                        CDataBuffer.lstParkDevice = result.listParkDevice;
                    }
                }

                //process acquisition fail
                if (this.boAcquisitionPBXInfo)
                {
                    bool nResult = false;

                    // Like the other list handlers, it reports under the GetSystemInformation step
                    // whatever the result.
                    nResult = CAProgressingBar.AcquisitionResultHandle(CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);
                    if (nResult == false)
                    {
                        this.CAProgressingBar_acquiredFail();
                    }
                }

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain : GetParkDevice -crash]" + ex.Message.ToString());
                this.CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
		/// event response from API  GetPagingGroup
		/// </summary>
		/// <param name="result"></param>
		public void Response_GetPagingGroup(CDataStructGetListMember.GetPagingGroup result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    if (result.listPagingGroup != null)
                    {
                        // The paging group buffer is replaced with the returned list. A null list
                        // leaves the previous value in place.
                        CDataBuffer.lstPagingGroup = result.listPagingGroup;
                    }
                }

                //process acquisition fail
                if (this.boAcquisitionPBXInfo)
                {
                    bool nResult = false;

                    nResult = CAProgressingBar.AcquisitionResultHandle(CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);
                    if (nResult == false)
                    {
                        this.CAProgressingBar_acquiredFail();
                    }
                }

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain-Response_GetPagingGroup]" + ex.Message.ToString());
                this.CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
		/// event response from API  GetExternalPager
		/// </summary>
		/// <param name="result"></param>
		public void Response_GetExternalPager(CDataStructGetListMember.GetExternalPager result)
        {
            try
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    if (result.listPagingGroup != null)
                    {
                        // lstExternalPager is filled from the reply's listPagingGroup field. The
                        // label changes only when that list is non-null.
                        CDataBuffer.lstExternalPager = result.listPagingGroup;
                        CAProgressingBar.updateLabel("Retrieving External Pager");

                    }
                }

                //process acquisition fail
                if (this.boAcquisitionPBXInfo)
                {
                    bool nResult = false;

                    // Reported under the GetSystemInformation step during acquisition.
                    nResult = CAProgressingBar.AcquisitionResultHandle(CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);
                    if (nResult == false)
                    {
                        this.CAProgressingBar_acquiredFail();
                    }
                }

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain-GetExternalPager]" + ex.Message.ToString());
                this.CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// event response from API  GetDoorphoneList
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetDoorphoneList(CDataStructGetListMember.GetDoorphoneList result)
        {
            try
            {
                // Replies from the network server go to the network acquisition form under its
                // GetDoorPhoneList step. They skip this form's buffer and progress bar.
                if (result.ascId == CDataStrucServerInfor.serverType.networkServer)
                {
                    CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CANetworkAcqInfoAPIList.GetDoorPhoneList, result.reqResult, result);
                }
                else
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        if (result.listDoorphoneList != null)
                        {
                            // Only replies from other servers update lstDoorphoneList, and only on
                            // LinkResult with a non-null list.
                            CDataBuffer.lstDoorphoneList = result.listDoorphoneList;
                        }
                    }

                    //process acquisition fail
                    if (this.boAcquisitionPBXInfo)
                    {
                        bool nResult = false;

                        // Reported under the GetSystemInformation step for non-network replies
                        // during acquisition.
                        nResult = CAProgressingBar.AcquisitionResultHandle(CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);
                        if (nResult == false)
                        {
                            this.CAProgressingBar_acquiredFail();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain-GetDoorphoneList]" + ex.Message.ToString());
                this.CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// event response from API  GetExternalSensorList
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetExternalSensorList(CDataStructGetListMember.GetExternalSensorList result)
        {
            try
            {
                if (result.ascId == CDataStrucServerInfor.serverType.networkServer)
                {
                    // A network server reply is passed on in full, with its result, under the
                    // GetExternalSensorList step. Other replies follow the local path.
                    CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CANetworkAcqInfoAPIList.GetExternalSensorList, result.reqResult, result);
                }
                else
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        if (result.listExternalSensorList != null)
                        {
                            // The sensor buffer is replaced only on LinkResult with a non-null
                            // list.
                            CDataBuffer.lstExternalSensorList = result.listExternalSensorList;
                        }
                    }

                    //process acquisition fail
                    if (this.boAcquisitionPBXInfo)
                    {
                        bool nResult = false;

                        // For non-network replies during acquisition, the result counts toward the
                        // GetSystemInformation step.
                        nResult = CAProgressingBar.AcquisitionResultHandle(CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);
                        if (nResult == false)
                        {
                            this.CAProgressingBar_acquiredFail();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain-GetExternalSensorList]" + ex.Message.ToString());
                this.CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// event response from API  GetSVMList
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetSVMList(CDataStructGetListMember.GetSVMList result)
        {

            try
            {
                if (result.ascId == CDataStrucServerInfor.serverType.networkServer)
                {
                    // Network server replies go to CAcqInfoFrmNetwork under the GetSVMList step.
                    // Only other replies touch CDataBuffer and the progress bar.
                    CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CANetworkAcqInfoAPIList.GetSVMList, result.reqResult, result);
                }
                else
                {
                    if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        if (result.listSVMList != null)
                        {
                            CDataBuffer.lstSVMList = result.listSVMList;
                        }

                        // In server mode, a LinkResult during an acquisition that has not been
                        // stopped hands control to the server acquisition form as
                        // FromAcqInforFrmPBX with LinkResult. This happens even if the reply's
                        // list was null.
                        if (!CAcqInfoFrmPBX.boStopAcqPBXInfo && this.boAcquisitionPBXInfo)
                        {
                            if (CDataBuffer.boIsServerMode)
                                {
                                    CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(CAServerAcqInfoAPIList.FromAcqInforFrmPBX, CDataStrucMain.RequestCommonResult.LinkResult);
                                }
                        }
                    }

                    //process acquisition fail
                    if (this.boAcquisitionPBXInfo && CDataBuffer.boIsServerMode == false)
                    {
                        bool nResult = false;

                        // The progress bar gets the result only outside server mode. In server
                        // mode, the server acquisition callback above takes its place on
                        // LinkResult.
                        nResult = CAProgressingBar.AcquisitionResultHandle(CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult);
                        if (nResult == false)
                        {
                            this.CAProgressingBar_acquiredFail();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the network or server acquisition callbacks,
                // is logged and fails the acquisition.
                LoggerIF.CErrorLog.writeError("[CMain-GetSVMList]" + ex.Message.ToString());
                this.CAProgressingBar_acquiredFail();
            }
        }
	}
}
