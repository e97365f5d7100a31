/*
 * Drives the outside-line group screen by sending client-engine requests and handling their
 * responses in a fixed chain. OpenOutsideLineGroup creates or reuses the form, clears the data
 * manager's buffers and requests the group list. The list response stores the groups and requests
 * the members of LastSelectedGroup, and the member response fills the shared data manager
 * singleton and shows the form. Status callbacks patch the cached data and refresh the grid only
 * once the form and member table exist. Three flags record how far loading got, so
 * FailLoadingOutsideLineScreen knows what to clear and warns only once per attempt.
 */
using CA.Function_Key;

using Components.CCustomItems;
using Components.CDialog;

using ClientEngine.DataStructure;
using ClientEngine.Controller;

using CA.Main;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CA.Outside_Line_Setting
{
    class COutsideLineGroupIF
    {
        #region Private
        /// <summary>
        /// Private variable
        /// </summary>
        private bool m_bSuccessGetData = false;
        /// <summary>
        /// Becomes true only in OpenOutsideLineScreen after the form is shown, and is reset on a
        /// combo change; the failure handler clears pending requests only while it is false.
        /// </summary>
        public bool SuccessGetData
        {
            get { return m_bSuccessGetData; }
            set { m_bSuccessGetData = value; }
        }
        /// <summary>
        /// Set when the group list response arrives, which lets the failure handler tell a
        /// member-only failure apart from a failure on the list itself.
        /// </summary>
        private bool m_bSuccessGetOutsideLineData = false;
        /// <summary>
        /// Keeps the warning box to one per load attempt; reset by OpenOutsideLineGroup and by a
        /// combo change.
        /// </summary>
        private bool m_bFailGetData = false;
        #endregion

        #region Public
        /// <summary>
        /// Public variables
        /// </summary>
        public COutsideLineGroup m_OutsideLineGroupScreen = null;

        /// <summary>
        /// Passed to the form only when it is first created, so FunctionKey must be called before
        /// the first OpenOutsideLineGroup for the form to receive it.
        /// </summary>
        private CFunctionKey m_FunctionKey = null;
        #endregion

        public void OpenOutsideLineGroup()
        {
            // Buffers are cleared before the list request is sent, so the responses fill empty
            // buffers.
            NewOutsideLineGroupScreen();

            COutsideLineGroupDataManager.GetInstance.IsOutsideLineAcqData = true;

            m_bFailGetData = false;
            GetCurrentGroupDetail();
        }

        public void FunctionKey(CFunctionKey m_FunctionKey)
        {
            this.m_FunctionKey = m_FunctionKey;
        }

        public void GetOutsideLineGroupListResponse(List<CDataStructGetListMember.TrunkGroupList> outsideLineGroupList)
        {
            COutsideLineGroupDataManager.GetInstance.OutsideLineGroupList = outsideLineGroupList;

            m_bSuccessGetOutsideLineData = true;
            // With an empty list no member request is sent, so the success path never shows the
            // form.
            if (outsideLineGroupList.Count > 0)
            {
                CClientEngineClientIF.GetTrunkGroupMember(COutsideLineGroupDataManager.GetInstance.LastSelectedGroup);
            }
        }

        /// <summary>
        /// Any exception is logged and swallowed; if it occurs before OpenOutsideLineScreen, the
        /// form stays hidden.
        /// </summary>
        public void GetOutsideLineGroupMemberResponse(List<CDataStructGetListMember.TrunkGroupMember> outsideLineGroupMember)
        {
            try{
                COutsideLineGroupDataManager.GetInstance.OutsideLineGroupMember = outsideLineGroupMember;
                COutsideLineGroupDataManager.GetInstance.UpdateServiceStatusForOutsideLine();
                COutsideLineGroupDataManager.GetInstance.UpdateCallStatusForOutsideLine();

                OpenOutsideLineScreen();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[COutsideLineGroupIF][GetOutsideLineGroupMemberResponse]] " + ex.Message);
            }
        }

        public void GetOutsideLineStatusResponse(List<CDataStrucPBXEvent.LineStatusEventMember> member, bool bIsInit)
        {
            // An initial event, or no cached list yet, replaces the whole cache with this event
            // list.
            if (bIsInit || COutsideLineGroupDataManager.GetInstance.OutsideLineGroupMemberStatus == null)
            {
                COutsideLineGroupDataManager.GetInstance.OutsideLineGroupMemberStatus = member;
            }
            else
            {
                foreach (CDataStrucPBXEvent.LineStatusEventMember line in member)
                {
                    // Only these four statuses are merged into the cache; any other status in an
                    // update leaves the cached entry unchanged.
                    switch (line.lineStatusInfo)
                    {
                        case CDataStrucMain.LineStatus.Waiting:
                        case CDataStrucMain.LineStatus.Active:
                        case CDataStrucMain.LineStatus.Hold:
                        case CDataStrucMain.LineStatus.Down:
                            {
                                int index = COutsideLineGroupDataManager.GetInstance.OutsideLineGroupMemberStatus.FindIndex(
                                    result => result.deviceID == line.deviceID);
                                // Devices not in the cache give -1 and are skipped. For example,
                                // an event with Hold for the device at index 3 sets entry 3 to
                                // Hold.
                                if (!(index == -1))
                                {
                                    COutsideLineGroupDataManager.GetInstance.OutsideLineGroupMemberStatus[index].lineStatusInfo = line.lineStatusInfo;
                                }
                            }
                            break;
                        default: break;
                    }
                }
            }

                // Runs after both replacement and merge, and passes the raw event list rather than
                // the merged cache.
                if (m_OutsideLineGroupScreen != null && COutsideLineGroupDataManager.GetInstance.DtOutsideLineGroupMember != null)
                {
                    COutsideLineGroupDataManager.GetInstance.UpdateCallStatusForOutsideLine(member);
                    m_OutsideLineGroupScreen.UpdateDataGridView();
                }
        }

        public void GetOutsideLineInServiceStatusResponse(int member)
        {
            // The count is stored even when the form is not open yet; the table is updated only
            // when the form and member table exist.
            COutsideLineGroupDataManager.GetInstance.OutsideLineGroupMemberInService = member;

            if (m_OutsideLineGroupScreen != null && COutsideLineGroupDataManager.GetInstance.DtOutsideLineGroupMember != null)
            {
                COutsideLineGroupDataManager.GetInstance.UpdateInServiceStatusForOutsideLine(member);
                m_OutsideLineGroupScreen.UpdateDataGridView();
            }
        }

        public void GetOutsideLineOutServiceStatusResponse(int member)
        {
            // Mirrors the in-service handler, using the out-of-service value.
            COutsideLineGroupDataManager.GetInstance.OutsideLineGroupMemberOutService = member;

            if (m_OutsideLineGroupScreen != null && COutsideLineGroupDataManager.GetInstance.DtOutsideLineGroupMember != null)
            {
                COutsideLineGroupDataManager.GetInstance.UpdateOutServiceStatusForOutsideLine(member);
                m_OutsideLineGroupScreen.UpdateDataGridView();
            }
        }

        #region private Method Called

        private void GetCurrentGroupDetail()
        {
            m_bSuccessGetOutsideLineData = false;
            CClientEngineClientIF.GetTrunkGroupList();
        }

        private void NewOutsideLineGroupScreen()
        {
            // The form and its combo-box subscription are created once, so the handler is never
            // attached twice.
            if (m_OutsideLineGroupScreen == null)
            {
                m_OutsideLineGroupScreen = new COutsideLineGroup(m_FunctionKey);
                m_OutsideLineGroupScreen.LoadFormSizeAndLocation();
                m_OutsideLineGroupScreen.m_OutsideLineComboBoxValueChange += new EventHandler<Components.CCustomItems.EventArgs<int>>(ComboBoxSelectedIndexChanged_Event);
            }
            COutsideLineGroupDataManager.GetInstance.ClearAllDataBuffer();
        }

        /// <summary>
        /// Clears the flags so a failure for the newly chosen group shows a warning again, drops
        /// only the member data, and re-requests members of LastSelectedGroup.
        /// </summary>
        private void ComboBoxSelectedIndexChanged_Event(object sender, Components.CCustomItems.EventArgs<int> e)
        {
            SuccessGetData = false;
            m_bFailGetData = false;
            COutsideLineGroupDataManager.GetInstance.ClearOutsideLineGroupMember();
            CClientEngineClientIF.GetTrunkGroupMember(COutsideLineGroupDataManager.GetInstance.LastSelectedGroup);
        }

        private void OpenOutsideLineScreen()
        {
            if (m_OutsideLineGroupScreen != null)
            {
                m_OutsideLineGroupScreen.UpdateComboBoxValue();
                m_OutsideLineGroupScreen.UpdateDataGridView();
                m_OutsideLineGroupScreen.Show();
                m_OutsideLineGroupScreen.Activate();
                // Set only after the form is shown, so a later failure does not discard data that
                // is already displayed.
                SuccessGetData = true;
                m_OutsideLineGroupScreen.bCanProceed = true;
            }
        }

        public void FailLoadingOutsideLineScreen()
        {
            if (!m_bFailGetData)
            {
                m_bFailGetData = true;
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SD_ILLEGALREQ, CMessageBox.buttontype.OKOnly,
                    CConstant.GetInstance.ErrMsg_APiFailureTitle, CMessageBox.iconType.Warning);

                // If the form already loaded successfully, only the warning is shown and the data
                // is kept.
                if (!SuccessGetData)
                {
                    CClientEngineClientIF.ClearAllPendingAPIRequest();

                    // The list arrived but members failed: the form is shown with the groups, and
                    // the table named after the group number is removed, so group 5 removes table
                    // "5".
                    if (m_bSuccessGetOutsideLineData) // Only FAIL on Outside Line Member (still can get Outside Line List)
                    {
                        COutsideLineGroupDataManager.GetInstance.ClearSomeDataBuffer();
                        m_OutsideLineGroupScreen.UpdateDataGridView();
                        m_OutsideLineGroupScreen.LoadFormSizeAndLocation();
                        m_OutsideLineGroupScreen.Show();
                        m_OutsideLineGroupScreen.Activate();
                        COutsideLineGroupDataManager.GetInstance.DtSetOutsideLineGroup.Tables.Remove(COutsideLineGroupDataManager.GetInstance.LastSelectedGroup.ToString());
                    }
                    else // Fail on First Time Call for Outside Line List or Outside Line Member
                    {
                        // Nothing usable arrived, so every buffer is cleared and the form is not
                        // shown.
                        COutsideLineGroupDataManager.GetInstance.ClearAllDataBuffer();
                    }
                }
                // Set on every first failure of an attempt, whichever branch ran.
                m_OutsideLineGroupScreen.bCanProceed = true;
            }
        }
        #endregion
    }
}
