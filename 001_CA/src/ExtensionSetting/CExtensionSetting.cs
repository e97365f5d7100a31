/*
 * Drives the extension setting screen. A load starts with a group-list request, then a member
 * request, and for a non-empty group five bulk requests that ContAPICallReturn issues one after
 * another until the fifth return shows the screen. Each request the client engine accepts is
 * followed by a modal progress dialog, which CloseProgressBar dismisses once the screen opens or
 * FailLoadingExtSettingScreen reports a failure. UpdateData splits two phases: false while
 * loading, and true once the screen is shown, when single-extension updates only patch rows and
 * keep the user's selected rows. Separately, SetExtensionSettingRequest keeps a FIFO queue of
 * write requests such as SetFwdDnd and SetWakeUpCall, and SetExtensionDataResult advances it by
 * one step for each server result it is given.
 */
using CA.Function_Key;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using CA.Main;
namespace CA.ExtensionSetting
{
    /// <summary>
    /// Class that take care of Extension SettingScreen Operation
    /// </summary>
    class CExtensionSettingIF
    {
        /// <summary>
        /// Set the Ext Setting Screen
        /// </summary>
        public CExtensionSetting m_ExtSettingScreen = null;
        /// <summary>
        /// Shows the Progress Bar 
        /// </summary>
        public UpdateProgress ShowProgressBar = null;
        /// <summary>
        /// declared m_TotalContAPICall
        /// </summary>
        public int m_TotalContAPICall = 0;
        /// <summary>
        /// declared m_TotalAPIReturn
        /// </summary>
        public int m_TotalAPIReturn = 0;
        /// <summary>
        /// this property's to set DataUpdate  .
        /// </summary>
        public bool UpdateData
        {
            get
            {
                // Plain backing-field access, with no side effects; callers that need the data
                // manager to agree also copy the value to its m_UpdateData themselves.
                return m_bUpdateData;
            }
            set
            {
                m_bUpdateData = value;
            }
        }
        /// <summary>
        /// this property's to set SucessUpdate  .
        /// </summary>
        public bool SuccessGetData
        {
            get
            {
                return m_bSuccessGetData;
            }
            set
            {
                m_bSuccessGetData = value;
            }
        }
        /// <summary>
        /// OpenExtensionSettingScreen sets this true. The combo-box handler, a fresh member list
        /// and FailLoadingExtSettingScreen (when nothing was loaded) set it false. Only some of
        /// these writes are copied to the data manager's m_UpdateData.
        /// </summary>
        private bool m_bUpdateData = false;
        /// <summary>
        /// Becomes true only in OpenExtensionSettingScreen. While true, SetExtensionDataResult
        /// processes write results, and a failure keeps the screen's current contents instead of
        /// falling back.
        /// </summary>
        private bool m_bSuccessGetData = false;
        /// <summary>
        /// True once a group list has arrived in the current load. FailLoadingExtSettingScreen uses
        /// it to choose between showing a screen without members and clearing every buffer.
        /// </summary>
        private bool m_bSucessGetExtList = false;
        /// <summary>
        /// Latch so that a failing load shows the error box once. It is reset at the start of each
        /// load, in OpenExtensionSetting and on a group change.
        /// </summary>
        private bool m_bFailGetData = false;
        /// <summary>
        /// Passed to the screen's constructor only when the screen is first created. FunctionKey
        /// must therefore be called before the first OpenExtensionSetting for the screen to receive
        /// it.
        /// </summary>
        private CFunctionKey m_FunctionKey = null;
        /// <summary>
        /// Guards the remember-update-restore sequence in the live update methods, so two updates
        /// cannot interleave one screen's selection save and restore.
        /// </summary>
        private object locker = new object();


        /// <summary>
        /// Function to Open Extension Setting and Get Current Group Detail.
        /// </summary>
        public void OpenExtensionSetting()
        {            
            // Creates the screen on first use and clears the data buffers. This runs before any
            // request, so the responses fill empty buffers.
            NewExtensionSettingScreen();
            // Clearing the latch lets this load show its own error box even if an earlier load
            // failed.
            m_bFailGetData = false;
            CExtensionSettingDataManager.GetInstance.IsExtSettingAcqData = true;
           // If the group-list request is accepted, this call does not return until the progress
           // dialog it shows is closed, because ShowDialog is modal.
           GetCurrentGroupDetail();
        }
        /// <summary>
        /// Getting the Function Key
        /// </summary>
        public void FunctionKey(CFunctionKey m_FunctionKey)
        {
            // Only stored here; it reaches the screen through NewExtensionSettingScreen.
            this.m_FunctionKey = m_FunctionKey;
        }
        /// <summary>
        /// Function to Get Extension Group List Response
        /// </summary>
        public void GetExtensionGroupListResponse(List<CDataStructGetListMember.ExtensionGroupList> extGroupList)
        {
            try
            {
                CExtensionSettingDataManager.GetInstance.ExtensionGroupList = extGroupList;
                // Recorded so that a later failure in this load can still open the screen with the
                // group list.
                m_bSucessGetExtList = true;
                // ShowProgressBar is null after CloseProgressBar, so every progress step in this
                // class is guarded.
                if (ShowProgressBar != null)
                {
                    ShowProgressBar.UpdateProgressBarStep();
                }                
                // If the client engine does not accept the member request, the load ends through
                // the failure path, which closes the progress dialog and shows the error box.
                if (!CClientEngineClientIF.GetExtensionGroupMember(-1))//-1 to get the LastSelectedGroup
                {
                    FailLoadingExtSettingScreen();
                }               
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][GetExtensionGroupListResponse] " + ex.Message);
            }
        }
        /// <summary>
        /// Function to Get Extension Group MemberResponse
        /// </summary>
        public void GetExtensionGroupMemberResponse(List<CDataStructGetListMember.ExtensionGroupMember> extGroupMember)
        {
            try
            {
                // UpdateData is true once the screen has been shown, until another group is
                // picked. Meanwhile a member list is a live change and only renames rows in place,
                // keeping the user's selected rows. While it is false, the list is a fresh load
                // for the selected group.
                if (UpdateData) //To update data received from server
                {
                    lock (locker)
                    {
                        if (m_ExtSettingScreen != null)
                        {
                            //save
                            m_ExtSettingScreen.RememberCurrentSelectedRows(UpdateData, "Name");
                            // Names are written by group number and device number; rows missing
                            // from the list keep their previous names.
                            foreach (CDataStructGetListMember.ExtensionGroupMember item in extGroupMember)
                            {
                                //According to sequence table
                                CExtensionSettingDataManager.GetInstance.UpdateExtNameInfor(item.extGroupNo.ToString(), item.deviceNumber, item.memberName);
                            }
                            //show
                            m_ExtSettingScreen.ShowPreviousSelectedRows(UpdateData);
                        }
                    }
                }
                else
                {
                    // Fresh load: the whole member list replaces the stored one.
                    CExtensionSettingDataManager.GetInstance.ExtensionGroupMember = extGroupMember;
                    UpdateData = false;
                    // Copies the loading state to the data manager so that its own code sees the
                    // same phase.
                    CExtensionSettingDataManager.GetInstance.m_UpdateData = UpdateData;

                    m_TotalContAPICall = 5;//Every time refresh 5 API

                    // An empty group has nothing more to fetch, so the five-request chain is
                    // skipped and the screen opens at once.
                    if (extGroupMember.Count > 0)
                    {
                        if (ShowProgressBar != null)
                        {
                            ShowProgressBar.UpdateProgressBarStep();
                        }                        
                        // First of the five chained requests. Each bulk handler below that calls
                        // ContAPICallReturn moves the chain forward by one.
                        if (!CClientEngineClientIF.GetAllFwdDnd(CDataStrucServerInfor.serverType.ownServer))
                        {
                            FailLoadingExtSettingScreen();
                        }
                    }
                    else
                    {
                        OpenExtensionSettingScreen();
                    }

                } 
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][GetExtensionGroupMemberResponse] " + ex.Message);
            }           
        }
        /// <summary>
        /// Function to Update Extension Infor
        /// </summary>
        public void UpdateExtInfor(string extNumber, CDataStructGetListMember.GetFwdDnd fwdDnd, string absentMessage,List<CDataStructGetListMember.MessageWaiting> msgWaiting)
        {
            // The flag is true only when some entry's diallingNumber equals CDataBuffer.strExt;
            // extNumber only picks the row to update. For example, entries "101" and "102" with
            // strExt "102" give true, while a null or empty list gives false.
            bool MessageWaitStatus = false;
            try
            {
                if (msgWaiting != null) //If Pbx UmVersion == -1 from GetExtensionGroupMemberResponse.msgWaiting is 'null'
                {
                    if (msgWaiting.Count > 0)
                    {
                        foreach (CDataStructGetListMember.MessageWaiting item in msgWaiting)
                        {
                            if (item.diallingNumber == CDataBuffer.strExt)
                            {
                                MessageWaitStatus = true;  //Messages Waiting On
                            }
                        }
                    }
                }
                // This is stored even during loading; no screen refresh happens here.
                CExtensionSettingDataManager.GetInstance.UpdateExtInfor(extNumber, fwdDnd, absentMessage, MessageWaitStatus);
                // During a live refresh this update must not advance the load chain either.
                if (!UpdateData)
                {
                    ContAPICallReturn();
                }
            }
            catch(Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateExtInfor] " + ex.Message);
            }
        }
        /// <summary>
        /// Function to Update extension absent Message Infor
        /// </summary>
        public void UpdateExtAbsentMessageInfor(string extNumber, string absentMessage,int umPresenceNo)
        {
            try
            {
                lock (locker)
                {
                    // Updates that arrive before the screen exists are dropped, and the data
                    // manager is not changed either.
                    if (m_ExtSettingScreen != null)
                    {
                        //save
                        m_ExtSettingScreen.RememberCurrentSelectedRows(UpdateData, "AbsentMessage");
                        // Runs between saving the selection, keyed by the AbsentMessage column,
                        // and restoring it, so the user's selected rows survive the change.
                        CExtensionSettingDataManager.GetInstance.UpdateExtAbsentMessageInfor(extNumber, absentMessage, umPresenceNo);
                        //show
                        m_ExtSettingScreen.ShowPreviousSelectedRows(UpdateData);
                    }

                }              
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateExtAbsentMessageInfor] " + ex.Message);
            }
        }
        /// <summary>
        /// Function to Update Ext FwdDND Infor
        /// </summary>
        public void UpdateExtFwdDNDInfor(string extNumber, CDataStrucMain.IntFwdDNDType intType, bool intFwdStatus, string intFwdDiallingNo, CDataStrucMain.ExtFwdDNDType extType, bool extFwdStatus, string extFwdDiallingNo)
        {
            try
            {
                lock (locker)
                {
                    if (m_ExtSettingScreen != null)
                    {
                        //save
                        m_ExtSettingScreen.RememberCurrentSelectedRows(UpdateData, "IntFwd");//Same column name so use "IntFwd" to cover
                        // Forwarding and DND change together, and one remembered column key covers
                        // both.
                        CExtensionSettingDataManager.GetInstance.UpdateExtFwdDNDInfor(extNumber, intType, intFwdStatus, intFwdDiallingNo, extType, extFwdStatus, extFwdDiallingNo);
                        //show
                        m_ExtSettingScreen.ShowPreviousSelectedRows(UpdateData);
                    }                   
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateExtFwdDNDInfor] " + ex.Message);
            }
        }
        /// <summary>
        /// Function to Update Extension Message Waiting Infor
        /// </summary>
        public void UpdateExtMessageWaitingInfor(string extNumber, List<CDataStructGetListMember.MessageWaiting> msgWaiting)
        {
            try
            {
                // Uses the same rule as UpdateExtInfor: only whether CDataBuffer.strExt appears in
                // the list decides the flag.
                bool MessageWaitStatus = false;
                if (msgWaiting != null)
                {
                    if (msgWaiting.Count > 0)
                    {
                        foreach (CDataStructGetListMember.MessageWaiting item in msgWaiting)
                        {
                            if (item.diallingNumber == CDataBuffer.strExt)
                            {
                                MessageWaitStatus = true;  //Messages Waiting On
                            }

                        }
                    }
                }

                CExtensionSettingDataManager.GetInstance.UpdateExtMessageWaitingInfor(extNumber, MessageWaitStatus);

                // Only the screen that is already shown is refreshed; during loading the value is
                // just stored.
                if (UpdateData)//To update data received from server
                {
                    m_ExtSettingScreen.TranslateDataGridViewLanguage();
                }
            }
            catch(Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateExtMessageWaitingInfor] " + ex.Message);
            }
        }
        /// <summary>
        /// Function to Update Extension Message Waiting boolean Infor
        /// </summary>
        public void UpdateExtMessageWaitingInfor(string extNumber, bool messageWaitingOnFlg)
        {
            try
            {
                // The flag is taken as given, with no list scan.
                CExtensionSettingDataManager.GetInstance.UpdateExtMessageWaitingInfor(extNumber, messageWaitingOnFlg);

                if (UpdateData)//To update data received from server
                {
                    m_ExtSettingScreen.TranslateDataGridViewLanguage();
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateExtMessageWaitingInfor] " + ex.Message);
            }
        }
        /// <summary>
        /// Function to Update Display Lock
        /// </summary>
        public void UpdateDisplayLock(string extNumber, bool bLock)
        {
            try
            {
                lock (locker)
                {
                    if (m_ExtSettingScreen != null)
                    {
                        //save
                        m_ExtSettingScreen.RememberCurrentSelectedRows(UpdateData, "DisplayLock");
                        // Same save/update/restore pattern, keyed by the DisplayLock column.
                        CExtensionSettingDataManager.GetInstance.UpdateDisplayLock(extNumber, bLock);
                        //show
                        m_ExtSettingScreen.ShowPreviousSelectedRows(UpdateData);
                    }
                }
                
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateDisplayLock] " + ex.Message);
            }
        }
        /// <summary>
        /// Function to Update Dial Lock
        /// </summary>
        public void UpdateDialLock(string extNumber, bool bLock)
        {
            try
            {
                lock (locker)
                {
                    if (m_ExtSettingScreen != null)
                    {
                        //save
                        m_ExtSettingScreen.RememberCurrentSelectedRows(UpdateData, "DialLock");
                        CExtensionSettingDataManager.GetInstance.UpdateDialLock(extNumber, bLock);
                        //show
                        m_ExtSettingScreen.ShowPreviousSelectedRows(UpdateData);
                    }
                    // After a dial-lock change on the shown screen, the screen's lock button is
                    // refreshed as well.
                    if (UpdateData) m_ExtSettingScreen.UpdateExtensionLockButton();
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateDialLock] " + ex.Message);
            }
        }
        /// <summary>
        /// Function to Update Wakeup status
        /// </summary>
        public void UpdateWakeUpStatus(string extNumber, bool bTime, string hour, string minute, int schedule)
        {
            try
            {
                lock (locker)
                {
                    if (m_ExtSettingScreen != null)
                    {
                        //save
                        m_ExtSettingScreen.RememberCurrentSelectedRows(UpdateData, "WakeUp");
                        // The wake-up hour, minute and schedule are stored as received, with no
                        // checks here.
                        CExtensionSettingDataManager.GetInstance.UpdateWakeUpStatus(extNumber, bTime, hour, minute, schedule);
                        //show
                        m_ExtSettingScreen.ShowPreviousSelectedRows(UpdateData);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateWakeUpStatus] " + ex.Message);
            }
        }
        /// <summary>
        /// Function  to Update Extension FwdDND Infor
        /// </summary>
        public void UpdateExtFwdDNDInfor(List<CDataStructGetListMember.GetFwdDnd> list)
        {
            try
            {
                // Each item is applied and the progress bar moves one step per item. A 30-entry
                // list therefore adds 30 steps before the single step taken in ContAPICallReturn.
                foreach (CDataStructGetListMember.GetFwdDnd item in list)
                {
                    CExtensionSettingDataManager.GetInstance.UpdateExtFwdDNDInfor(item.extensionNumber, item.intType, item.intFwdStatus, item.intFwdDiallingNo, item.extType, item.extFwdStatus, item.extFwdDiallingNo);
                    if (ShowProgressBar != null)
                    {
                        ShowProgressBar.UpdateProgressBarStep();
                    }
                }
                // The list counts as one of the five chained returns only while loading; once the
                // screen is shown, it only updates data.
                if (!UpdateData)
                {
                    ContAPICallReturn();
                }
              
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateExtFwdDNDInfor] " + ex.Message);
            }
        }
        /// <summary>
        /// Function to UpdateExtAbsentMessageInfor 
        /// </summary>
        public void UpdateExtAbsentMessageInfor(List<CDataStructGetListMember.GetAbsentMessage> list)
        {
            try
            {
                foreach(CDataStructGetListMember.GetAbsentMessage item in list)
                {
                    // Same per-item pattern as the forwarding list, here for absent messages and
                    // UM presence.
                    CExtensionSettingDataManager.GetInstance.UpdateExtAbsentMessageInfor(item.extensionNumber, item.absentMessage, item.umPresenceNo);
                    if (ShowProgressBar != null)
                    {
                        ShowProgressBar.UpdateProgressBarStep();
                    }
                }
                if (!UpdateData)
                {
                    ContAPICallReturn();
                }
            }
            catch(Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateExtAbsentMessageInfor] " + ex.Message);
            }
        }
        /// <summary>
        /// Function to UpdateDisplayLock
        /// </summary>
        public void UpdateDisplayLock(List<CDataStrucServerInfor.GetSystemDataInfoCallLockLog> displayLock)
        {
            try
            {
                foreach(CDataStrucServerInfor.GetSystemDataInfoCallLockLog item in displayLock)
                {
                    CExtensionSettingDataManager.GetInstance.UpdateDisplayLock(item.extNumber, item.bLock);
                    if (ShowProgressBar != null)
                    {
                        ShowProgressBar.UpdateProgressBarStep();
                    }
                }
                // Counts as one chained return while loading, like the other bulk handlers.
                if (!UpdateData)
                {
                    ContAPICallReturn();
                }
            }
            catch(Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateDisplayLock] " + ex.Message);
            }
        }
        /// <summary>
        /// Function to Update Dial Lock
        /// </summary>
        public void UpdateDialLock(List<CDataStrucServerInfor.GetSystemDataInfoRemoteLock> dialLock)
        {
            try
            {
                // Each remote-lock entry is stored through UpdateDialLock.
                foreach (CDataStrucServerInfor.GetSystemDataInfoRemoteLock item in dialLock)
                {
                    CExtensionSettingDataManager.GetInstance.UpdateDialLock(item.extNumber, item.bLock);
                    if (ShowProgressBar != null)
                    {
                        ShowProgressBar.UpdateProgressBarStep();
                    }
                }
                if (!UpdateData)
                {
                    ContAPICallReturn();
                }
            }
            catch(Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateDialLock] " + ex.Message);
            }
        }
        /// <summary>
        /// Function to Update Wakeup status
        /// </summary>
       public void UpdateWakeUpStatus(List<CDataStrucServerInfor.GetSystemDataInfoWakeUp> wakeUpCall)
        {
            try
            {
                // Each wake-up entry is applied with its time and schedule fields.
                foreach(CDataStrucServerInfor.GetSystemDataInfoWakeUp item in wakeUpCall)
                {
                    CExtensionSettingDataManager.GetInstance.UpdateWakeUpStatus(item.extNumber, item.bltime, item.hour, item.minute, item.schedule);
                    if (ShowProgressBar != null)
                    {
                        ShowProgressBar.UpdateProgressBarStep();
                    }
                }               
                if (!UpdateData)
                {
                    ContAPICallReturn();
                }
            }
           catch(Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][UpdateWakeUpStatus] " + ex.Message);
            }
        }
        /// <summary>
        /// Function ContAPICallReturn 
        /// </summary>
        private void ContAPICallReturn()
        {         
            // Every call counts one return and one progress step, whichever handler made it; the
            // count alone picks the next request.
            m_TotalAPIReturn ++;
            if (ShowProgressBar != null)
            {
                ShowProgressBar.UpdateProgressBarStep();
            }
            // With m_TotalContAPICall at 5: return 1 requests absent messages, 2 wake-up data, 3
            // remote locks, 4 the call lock log, and 5 opens the screen. If both counters are 0, a
            // return makes the count 1, which matches none of the cases, so nothing is requested.
            if (m_TotalAPIReturn == m_TotalContAPICall - 4)
            {
                if (!CClientEngineClientIF.GetAllAbsentMessage(CDataStrucServerInfor.serverType.ownServer))
                {
                    FailLoadingExtSettingScreen();
                }
            }
            else if (m_TotalAPIReturn == m_TotalContAPICall - 3)
            {
                if (!CClientEngineClientIF.GetAllWakeup(CDataStrucServerInfor.serverType.ownServer))
                {
                    FailLoadingExtSettingScreen();
                }
            }
            else if (m_TotalAPIReturn == m_TotalContAPICall - 2)
            {
                if (!CClientEngineClientIF.GetAllRemoteLock(CDataStrucServerInfor.serverType.ownServer))
                {
                    FailLoadingExtSettingScreen();
                }
            }
            else if (m_TotalAPIReturn == m_TotalContAPICall - 1)
            {
                if (!CClientEngineClientIF.GetAllCallLockLog(CDataStrucServerInfor.serverType.ownServer))
                {
                    FailLoadingExtSettingScreen();
                }
            }
            else if(m_TotalAPIReturn == m_TotalContAPICall)
            {
                // Both counters go back to zero so the next load starts the chain afresh.
                m_TotalAPIReturn = 0;
                m_TotalContAPICall = 0;
                OpenExtensionSettingScreen();
            }
        }
        /// <summary>
        /// Function Get GetExtension COSGroup from Server.
        /// </summary>
        public void GetExtensionCOSGroup()
        {
            //API
            if (!CClientEngineClientIF.GetSystemDataInfoCOS(CDataBuffer.strExt))
            {
                FailLoadingExtSettingScreen();
            }
            else
            {
                // The progress form is reused unless it was closed (null) or disposed; a reused
                // form is re-initialised through InitFm(false).
                if ((ShowProgressBar == null) || ShowProgressBar.IsDisposed)
                {
                    ShowProgressBar = new UpdateProgress(false);
                }
                else
                {
                    ShowProgressBar.InitFm(false);
                }
                // Modal: this call stays here until CloseProgressBar closes the form.
                ShowProgressBar.ShowDialog();
            }
        }
        /// <summary>
        /// To Create instance to New Extension Setting Screen
        /// </summary>
        private void NewExtensionSettingScreen()
        {
            // The screen is created once and reused, so the combo-box handler is attached only
            // once.
            if (m_ExtSettingScreen == null)
            {
                m_ExtSettingScreen = new CExtensionSetting(this.m_FunctionKey);
                m_ExtSettingScreen.LoadFormSizeAndLocation();
                m_ExtSettingScreen.m_EHComboBoxValueChange += new EventHandler(ComboBoxSelectedIndexChanged_Event);
            }
            // Cleared on every open, including when an existing screen is reopened.
            CExtensionSettingDataManager.GetInstance.ClearAllDataBuffer();

        }
        /// <summary>
        /// To check the Extension Setting Combo box SelectedIndex  and call the OpenExtGroupMember
        /// </summary>
        private void ComboBoxSelectedIndexChanged_Event(object sender, EventArgs e)
        {          
            //For Some Api may get Success when open, but failed when select other
            SuccessGetData = false;
            m_bFailGetData = false;
            // With UpdateData false, the member response takes the fresh-load branch and starts
            // the five-request chain again.
            UpdateData = false;
            OpenExtGroupMember();
        }
        /// <summary>
        /// Method to Open  ExtGroup Members
        /// </summary>
        private void OpenExtGroupMember()
        {
            // Asks for the members of the newly selected group. If the request is not accepted, no
            // progress dialog and no error box appear.
            if (CClientEngineClientIF.GetExtensionGroupMember(CExtensionSettingDataManager.GetInstance.LastSelectedGroup))
            {
                if ((ShowProgressBar == null) || ShowProgressBar.IsDisposed)
                {
                    ShowProgressBar = new UpdateProgress(false);
                }
                else
                {
                    ShowProgressBar.InitFm(false);
                }                
                ShowProgressBar.ShowDialog();
            }
        }
        /// <summary>
        /// Function to Open ExtensionSettingScreen
        /// </summary>
        private void OpenExtensionSettingScreen()
        {
            // Closing the progress dialog ends the modal ShowDialog call that began the load.
            CloseProgressBar();
            if (m_ExtSettingScreen != null)
            {
                // The combo box and the grid are refreshed from the loaded data before the form is
                // shown.
                m_ExtSettingScreen.UpdateComboBoxValue();
                m_ExtSettingScreen.UpdateDataGridView();

                m_ExtSettingScreen.Show();
                
                m_ExtSettingScreen.Activate();

                // From here on, write results are processed and member lists count as live
                // changes.
                SuccessGetData = true;
                UpdateData = true;
                CExtensionSettingDataManager.GetInstance.m_UpdateData = UpdateData;
            }
        } 
        /// <summary>
        /// Function to Show message box when Fail Loading ExtSettingScreen 
        /// </summary>
        public void FailLoadingExtSettingScreen()
        {
            try
            {
                if (!m_bFailGetData)//All the get API returned, all fail
                {
                    // Set before anything else so that failures from later requests in the same
                    // load skip the message.
                    m_bFailGetData = true;
                    //Close Progress Bar
                    CloseProgressBar();
                    //Show Message Box
                    Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SD_ILLEGALREQ, Components.CDialog.CMessageBox.buttontype.OKOnly, CConstant.GetInstance.ErrMsg_APiFailureTitle, Components.CDialog.CMessageBox.iconType.Error);
                    
                    if (!SuccessGetData)//Not able to get data before and this time get fail too
                    {
                        //Open ExtensionSetting Window not showing any ext member
                        ClientEngine.Controller.CClientEngineClientIF.ClearAllPendingAPIRequest();

                        // With a group list in hand, the screen is shown with the groups but with
                        // the member data partly cleared.
                        if (m_bSucessGetExtList)
                        {
                            CExtensionSettingDataManager.GetInstance.ClearSomeDataBuffer();
                            m_ExtSettingScreen.UpdateDataGridView();
                            m_ExtSettingScreen.LoadFormSizeAndLocation();
                            m_ExtSettingScreen.Show();
                            m_ExtSettingScreen.Activate();

                            // Drops the entry named by the last selected group number from
                            // DtSetExtGroup's tables, so that group is fetched again later.
                            CExtensionSettingDataManager.GetInstance.DtSetExtGroup.Tables.Remove(CExtensionSettingDataManager.GetInstance.LastSelectedGroup.ToString());
                            m_ExtSettingScreen.Focus();
                        }
                        else
                        {
                            // Without a group list there is nothing to show, so every buffer is
                            // cleared and the screen is not opened.
                            CExtensionSettingDataManager.GetInstance.ClearAllDataBuffer();
                        }
                        // Counters are reset so a later load starts the chain from zero. If
                        // SuccessGetData was true, none of this block runs and the shown screen
                        // keeps its data.
                        m_TotalAPIReturn = 0;
                        m_TotalContAPICall = 0;

                        UpdateData = false;
                        CExtensionSettingDataManager.GetInstance.m_UpdateData = UpdateData;
                    }                    
                }
            }

            catch(Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSettingIF][FailLoadingExtSettingScreen] " + ex.Message);
            }                               
        }
        /// <summary>
        /// Function to Set Extension DataResult
        /// </summary>
        public void SetExtensionDataResult(CDataStrucMain.CommonReturn result, bool IsLANConnected)
        {
            if (SuccessGetData)//Need to have Updated one first
            {
                if (m_ExtSettingScreen != null && m_ExtSettingScreen.SetExtensionSettingData != null)
                {
                    // The switch dispatches on the state of the screen's write-request queue.
                    switch (m_ExtSettingScreen.SetExtensionSettingData.GetCurrentState)
                    {
                        case State.Start:
                            // Start: the passed result is not examined. The first queued request
                            // is dequeued and executed, and the progress bar steps unless Execute
                            // failed; an empty queue yields End and also steps.
                            if (m_ExtSettingScreen.SetExtensionSettingData.StartExecuteRequest() != State.Fail)
                            {
                                m_ExtSettingScreen.UpdateProgressBarStep();
                            }
                            break;
                        // Idle: nothing is registered, so results are ignored.
                        case State.Idle:
                            break;
                        default:
                            // Any other state hands the reply's association id, request id and
                            // result to the queue.
                            switch (m_ExtSettingScreen.SetExtensionSettingData.ProceedNextRequest(result.ascId, result.reqId, result.reqResult))
                            {
                                case State.Fail:
                                    m_ExtSettingScreen.EndProgressBar();//Close Progress Bar
                                    // No box is shown while the LAN is disconnected, and only
                                    // COMMON_ERROR and NET_ERROR produce one.
                                    if (IsLANConnected)
                                    {
                                        switch (result.FailureType)
                                        {
                                            case CDataStrucMain.UniversalFailureType.COMMON_ERROR:
                                                Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SD_ILLEGALREQ, Components.CDialog.CMessageBox.buttontype.OKOnly, CConstant.GetInstance.ErrMsg_APiFailureTitle, Components.CDialog.CMessageBox.iconType.Error);
                                                break;
                                            case CDataStrucMain.UniversalFailureType.NET_ERROR:
                                                Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ES_ERROR_MSG, Components.CDialog.CMessageBox.buttontype.OKOnly, CConstant.GetInstance.ErrMsg_APiFailureTitle, Components.CDialog.CMessageBox.iconType.Error);
                                                break;
                                        }
                                    }
                                    
                                    break;
                                case State.InProgress:
                                    m_ExtSettingScreen.UpdateProgressBarStep();
                                    // The screen's mismatch timer is started after a step, and
                                    // again while waiting.
                                    m_ExtSettingScreen.StartMismatchTimer();
                                    break;
                                case State.WaitingResponse:
                                    m_ExtSettingScreen.StartMismatchTimer();
                                    break;
                                default:
                                    // End, and any state not listed, closes the progress bar.
                                    m_ExtSettingScreen.EndProgressBar();//Close Progress Bar
                                    break;

                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Function to Get CurrentGroup Detail
        /// </summary>
        public void GetCurrentGroupDetail()
        {
            // Cleared before the request, so a failure before the list arrives takes the
            // clear-everything path.
            m_bSucessGetExtList = false;
            if (CClientEngineClientIF.GetExtensionGropList())
            {
                if ((ShowProgressBar == null) || ShowProgressBar.IsDisposed)
                {
                    ShowProgressBar = new UpdateProgress(false);
                }
                else
                {
                    ShowProgressBar.InitFm(false);
                }
                ShowProgressBar.ShowDialog();
            }
        }
        #region CloseProgressBar 
        /// <summary>
        ///To Close Progress Bar
        /// </summary>
        public void CloseProgressBar()
        {
            // Set to null after Close, so the show code creates a new form for the next load.
            if (ShowProgressBar != null)
            {
                ShowProgressBar.Close();
                ShowProgressBar = null;
            }
        }
        #endregion
    }
    #region SetFwdDnd
    /// <summary>
    /// One queued write of forwarding and DND settings for a single extension.
    /// </summary>
    public class SetFwdDnd : ISetExtensionSettingRequest
    {
        private FwdDndInfo _info = null;
        public SetFwdDnd(int asscId, FwdDndInfo info):base(asscId)
        {
            _info = info;
        }
        public override bool Execute()
        {
            // Sends the stored values as a FROM_USER request and keeps the returned invoke id in
            // the inherited _invokeId.
            _invokeId = CClientEngineClientIF.SetFwdDnd(_info.strExt, CDataStrucMain.RequestType.FROM_USER, _info.intType, _info.intDialNumber, _info.intFwdStatus, _info.extType, _info.extDialNumber, _info.extFwdStatus);

            // A zero or negative id counts as not sent, and ExecuteRequest then sets Fail.
            return (_invokeId > 0);
        }
    }
    #endregion
    #region SetWakeUpCall
    /// <summary>
    /// One queued write of a wake-up call setting for the extension in the stored data.
    /// </summary>
    public class SetWakeUpCall : ISetExtensionSettingRequest
    {        
        private CDataStrucServerInfor.GetSystemDataInfoWakeUp _info = null;
        public SetWakeUpCall(int asscId, CDataStrucServerInfor.GetSystemDataInfoWakeUp info) : base(asscId)
        {
            _info = info;
        }
        public override bool Execute()
        {
            // The same stored record is used for both the extension number and the wake-up data.
            _invokeId = CClientEngineClientIF.SetSystemDataInfoWakeUp(_info.extNumber, _info);

            return (_invokeId > 0);
        }
    }
    #endregion
    #region SetExtensionSettingRequest
    /// <summary>
    /// Runs registered write requests one at a time in FIFO order, waiting for a reply to each
    /// before starting the next.
    /// </summary>
    public class SetExtensionSettingRequest
    {
        private Queue<ISetExtensionSettingRequest> _requests = null;
        private ISetExtensionSettingRequest _currentRequest = null;
        /// <summary>
        /// Idle until something is registered; Start, WaitingResponse, InProgress, Fail and End
        /// follow from execution and replies.
        /// </summary>
        private State _state = State.Idle;

        public SetExtensionSettingRequest()
        {
            _requests = new Queue<ISetExtensionSettingRequest>();
        }
        public void RegisterRequest(ISetExtensionSettingRequest request)
        {
            _requests.Enqueue(request);
            // Every registration sets Start, whatever the state was before, so the next
            // SetExtensionDataResult call starts execution.
            _state = State.Start;
        }
        public State StartExecuteRequest()
        {
            return ExecuteRequest();
        }
        /// <summary>
        /// Execute Current Request
        /// </summary>
        /// <returns>State</returns>
        private State ExecuteRequest()
        {
            if (_requests.Count > 0)
            {
                // Get Current Request
                _currentRequest = _requests.Dequeue();

                // Execute Request
                if (_currentRequest != null)
                {
                    // A successful send waits for the reply; a failed send stops the run in Fail,
                    // and the rest of the queue stays queued.
                    _state = _currentRequest.Execute() ? State.WaitingResponse : State.Fail;
                }
            }
            else
            {
                // End is reached when the queue is empty, including right after the last request's
                // OK reply.
                _state = State.End;
            }

            return _state;
        }
        /// <summary>
        /// Waiting Response from PBX
        /// </summary>
        /// <param name="asscId">Associate Id of Invoked Request</param>
        /// <param name="invokeId">Invoke Id of Invoked Request</param>
        /// <returns>State</returns>
        private State GetPBXReply(int asscId, int invokeId, CDataStrucMain.RequestCommonResult reqResult)
        {
            // With no current request (before the first send, or after NG) the reply is ignored
            // and the state is returned as it is.
            if (_currentRequest != null)
            {
                // 리턴된 결과는 Invoke Id가 OK, NG, MISMATCH 중 하나임
                switch (_currentRequest.PBXReply(asscId, invokeId, reqResult))
                {
                    // OK: this request is done; ProceedNextRequest then sends the next one.
                    case ResultType.OK:
                        _state = State.InProgress;
                        break;
                    case ResultType.NG:
                        _currentRequest = null;
                        _state = State.Fail;
                        break;
                    // Mismatch leaves the current request waiting. A ResultType not listed leaves
                    // the state unchanged.
                    case ResultType.Mismatch:
                        _state = State.WaitingResponse;
                        break;
                }
            }
            return _state;

        }
        /// <summary>
        /// Proceed next request after receive reply from PBX
        /// </summary>
        /// <param name="asscId">Associate Id of Invoked Request</param>
        /// <param name="invokeId">Invoke Id of Invoked Request</param>
        /// <returns>State</returns>
        public State ProceedNextRequest(int asscId, int invokeId, CDataStrucMain.RequestCommonResult reqResult)
        {
            // Example with queue [A, B]: registering sets Start; starting sends A, giving
            // WaitingResponse. An OK for A gives InProgress, so B is sent, giving WaitingResponse.
            // An OK for B gives InProgress, the queue is empty, and the result is End.
            if (GetPBXReply(asscId, invokeId, reqResult) == State.InProgress)
            {
                // Execute Next Request
                return ExecuteRequest();
            }
            else return _state;
        }
        /// <summary>
        /// Clear all Request.
        /// </summary>
        public void ClearRequestList()
        {
            // Resets to Idle, so SetExtensionDataResult ignores results until a new request is
            // registered.
            _requests.Clear();
            _currentRequest = null;
            _state = State.Idle;
        }
        /// <summary>
        /// Get Current State 
        /// </summary>
        public State GetCurrentState
        {
            get
            {
                // Read by SetExtensionDataResult to choose between starting, ignoring and
                // forwarding a reply.
                return _state;
            }
        }

    }
    #endregion
}
