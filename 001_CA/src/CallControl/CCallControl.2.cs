/*
 * Drives one call's panel in the call-control window. UpdateCallControlWin takes a row of the
 * active-call table and hands it to UpdateGUI. UpdateGUI copies its columns into fields such as
 * strTrunkUsed, strCallingNum and CallOption, and picks the status image and label text.
 * FilterDisplay then hides any caller-info label left empty. A duration timer rereads the row's
 * start time from CClsCallControl.dtblActiveCall on each tick and shows it as hh:mm:ss, and a
 * blink timer toggles the status picture. After each GUI update the toolbar items become a
 * CallControlInfo with per-button properties, raised through the static CallStatusChanged event
 * for Outlook-integration listeners.
 */
using System;
using System.Data;
using System.Windows.Forms;
using GlobalData;
using LoggerIF;
using System.Collections.Generic;
using Components.CToolStrip;
using CA.Main;
using CA.DataAccess;
using System.Drawing;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using Components.CCustomItems;
using ClientEngine.DataStructure;


namespace CA.CallControl
{
    #region CCallControl

    /// <summary>
    /// Call control user control.
    /// </summary>
    public partial class CCallControl : CBaseCallControl
    {
        #region Public member
        /// <summary>
        /// Static, so it is shared by every instance: each duration tick of any call control
        /// overwrites it with that control's latest hh:mm:ss text.
        /// </summary>
        public static string CallDuration;
        #endregion

        #region Private method
        /// <summary>
        /// Checks presence before a chat. For an Internal call whose type is not Other, the calling
        /// number is checked on the own server. For an External call whose type is not Other, the
        /// PBX code is first mapped to a shared extension and server id, and only a match is
        /// checked. Other-type calls and any other trunk value do nothing.
        /// </summary>
        private void CheckStartChatCondition()
        {
            if (this.strTrunkUsed == "Internal" && this.strCallType != "Other")
            {
                CClsCallControl.GetCallControlInstance().CheckCAStatusList(strCallingNum, CDataStrucServerInfor.serverType.ownServer);
            }
            else if (this.strTrunkUsed == "External" && this.strCallType != "Other")
            {
                string shareNum = string.Empty;
                // Starts as the own server's id; GetContactExtensionByPBXCode may replace it by
                // reference with the id of the server that holds the matched extension.
                int asesid = CDataBuffer.OwnServerAscId;
                if (clsNetworkOperationData.m_singleton.GetContactExtensionByPBXCode(strCallingNum, ref shareNum, ref asesid))
                {
                    CClsCallControl.GetCallControlInstance().CheckCAStatusList(shareNum, asesid);
                }
                else
                {
                    // Without a match there is no extension to check, so the attempt is only
                    // logged.
                    CDebugLog.writeInfo(" [CCallControl - CheckStartChatCondition2] No match is found.");
                }
            }
        }
        #endregion

        #region Public method
        /// <summary>
        /// Shows or hides both start-chat buttons. Off the UI thread it re-posts itself through
        /// m_DelUpdateStartChatButton with BeginInvoke, so the call returns before the buttons
        /// change. When chat is disabled globally, both buttons stay hidden whatever bLogin says.
        /// </summary>
        public void UpdateStartChatButton(bool bLogin)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.m_DelUpdateStartChatButton, new object[] { bLogin });
            }
            else
            {
                if (CDataBuffer.IsChatDisable)
                {
                    this.tsStartChat.Visible = false;
                    this.tsb_startChat.Visible = false;
                }
                else
                {
                    // While Talking, the buttons follow bLogin only in iCCMode 1 or icon view. In
                    // every other CallOption they follow bLogin directly.
                    switch (this.CallOption)
                    {
                        case "Talking":
                            // Example: a Talking call with iCCMode 0 and a display other than
                            // OP_ICON_VIEW hides the buttons even when bLogin is true.
                            if (CDataBuffer.iCCMode == 1 || CClsCallControl.GetCallControlInstance().CallControlDisplay == CEnum.CAContactLstDisp.OP_ICON_VIEW)
                            {
                                this.tsStartChat.Visible = bLogin;
                                this.tsb_startChat.Visible = bLogin;
                            }
                            else
                            {
                                this.tsStartChat.Visible = false;
                                this.tsb_startChat.Visible = false;
                            }
                            break;

                        default:
                            this.tsStartChat.Visible = bLogin;
                            this.tsb_startChat.Visible = bLogin;
                            break;
                    }
                }
            }
        }
        #endregion

        #region Public property
        /// <summary>
        /// Read-only view of the status field, which InvokeCallStatusChangedEvent also maps to the
        /// status it reports to listeners.
        /// </summary>
        public string CallStatus
        {
            get { return this.status; }
        }

        #endregion

        #region Event implementation

        private void tsTransferCall_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Pressing the button arms a drag; MouseMove starts it while armed, and MouseUp disarms
        /// it.
        /// </summary>
        private void tsTransferCall_MouseDown(object sender, MouseEventArgs e)
        {
            bIsMouseMove = true;
        }

        private void tsTransferCall_MouseUp(object sender, MouseEventArgs e)
        {
            bIsMouseMove = false;
        }

        private void tsTransferCall_MouseMove(object sender, MouseEventArgs e)
        {
            if (bIsMouseMove == true)
            {
                // The drag payload is the transfer button's own text, offered with the Copy
                // effect; DoDragDrop does not return until the drop operation ends.
                this.tsTransferCall.DoDragDrop(tsTransferCall.Text, DragDropEffects.Copy);
            }

        }

        /// <summary>
        /// Recomputes this call's elapsed time on every tick. It finds the dtblActiveCall row whose
        /// first column equals CallID, subtracts its dcCallStartTime from now, and publishes
        /// hh:mm:ss to CallDuration and TotalCallDuration. Rows of other calls are skipped and an
        /// empty table does nothing. A parse error is logged and the timer keeps ticking.
        /// </summary>
        private void timerCallDuration_tick(object sender, EventArgs e)
        {
            DataTable dt = CClsCallControl.dtblActiveCall;
            try
            {
                if (dt.Rows.Count > 0)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        if (dt.Rows[j][0].ToString() == this.CallID)
                        {
                            string startTime = dt.Rows[j]["dcCallStartTime"].ToString();
                            DateTime StartDateTime = DateTime.Parse(startTime);
                            // The current time goes through ConvertDateTimeToString and
                            // DateTime.Parse. Both sides of the subtraction therefore pass through
                            // the same string format that the stored start time was written with.
                            TimeSpan span = DateTime.Parse(DateTimeFormatConvertor.ConvertDateTimeToString((DateTime.Now))).Subtract(StartDateTime);

                            string strDuration = "";

                            // At 100 hours or more, the stored start time is rewritten to now and
                            // the span to zero. The display restarts at 00:00:00, so the hour part
                            // never needs more than two digits.
                            if (span.TotalHours >= 100)
                            {
                                dt.Rows[j]["dcCallStartTime"] = DateTimeFormatConvertor.ConvertDateTimeToString((DateTime.Now));
                                span = new TimeSpan(0, 0, 0);
                            }

                            int hour = span.Hours;
                            int min = span.Minutes;
                            int sec = span.Seconds;
                            int day = span.Days;

                            // TimeSpan.Hours stops at 23, so whole days are folded back in.
                            // Example: 1 day 2 h 5 min 7 s gives hour 26 and the text 26:05:07.
                            if (day > 0)
                                hour += (day * 24);

                            // Each part is zero-padded to two digits by hand: hour 5, minute 3,
                            // second 9 becomes 05:03:09.
                            strDuration = ((hour < 10) ? ("0" + hour.ToString()) : (hour.ToString()));
                            strDuration += (":" + ((min < 10) ? ("0" + min.ToString()) : (min.ToString())));
                            strDuration += (":" + ((sec < 10) ? ("0" + sec.ToString()) : (sec.ToString())));
                            CallDuration = strDuration.ToString();
                            this.TotalCallDuration = CallDuration; // the timing of duration changes per second.
                        }
                    }

                } // end if

            } // end try
            catch (Exception excp)
            {
                CErrorLog.writeError("[CCallControl - timerCallDuration_tick]" + excp.Message.ToString());
            }
        }

        /// <summary>
        /// Flips the status picture's visibility on each tick, so the image flashes at the timer's
        /// interval. DoubleBuffered is set on every tick so the control paints through an
        /// off-screen buffer.
        /// </summary>
        private void timerBlinking_tick(object sender, EventArgs e)
        {
            this.DoubleBuffered = true;
            if (this.pbCallStatus.Visible == true)
            {
                this.pbCallStatus.Visible = false;
            }
            else
            {
                this.pbCallStatus.Visible = true;
            }
        }

        #endregion

        /// <summary>
        /// Applies one flag to a toolbar item and its tsb_ counterpart. Retrieve is the only case
        /// that changes Enabled. The other listed buttons change Visible, and CompactMode sets
        /// CompactButtonVisibility instead. A value with no case changes nothing but is still
        /// logged.
        /// </summary>
        public void UpdateCallControlButton(CA.Main.CEnum.CallButton ts, bool boflag)
        {
            switch (ts)
            {
                case CA.Main.CEnum.CallButton.Retrieve:
                    this.tsRetrieveCall.Enabled = boflag;
                    this.tsb_retrieveCall.Enabled = boflag;
                    break;


                case CA.Main.CEnum.CallButton.SplitCall:
                    this.tsSplitCall.Visible = boflag;
                    this.tsb_splitCall.Visible = boflag;
                    break;

                case CA.Main.CEnum.CallButton.AutoPark:
                    this.tsParkCallAuto.Visible = boflag;
                    this.tsb_autoParkCall.Visible = boflag;
                    break;
                case CA.Main.CEnum.CallButton.ManualPark:
                    this.tsParkCallManual.Visible = boflag;
                    this.tsb_manualParkCall.Visible = boflag;
                    break;
                case CA.Main.CEnum.CallButton.TransferCall:
                    this.tsTransferCall.Visible = boflag;
                    this.tsb_transferCall.Visible = boflag;
                    break;
                case CA.Main.CEnum.CallButton.HoldCall:
                    this.tsHoldCall.Visible = boflag;
                    this.tsb_holdCall.Visible = boflag;
                    break;
                case CA.Main.CEnum.CallButton.MakeConference:
                    this.tsMakeConference.Visible = boflag;
                    this.tsb_makeConference.Visible = boflag;
                    break;
                case CA.Main.CEnum.CallButton.TransferToVM:
                    this.tsTransferVM.Visible = boflag;
                    this.tsb_transferVM.Visible = boflag;
                    break;
                case CA.Main.CEnum.CallButton.RecToVM:
                    this.tsRecordVM.Visible = boflag;
                    this.tsb_recordVM.Visible = boflag;
                    break;
                case CA.Main.CEnum.CallButton.SendDTMF:
                    this.tsSendDTMF.Visible = boflag;
                    this.tsb_SendDTMF.Visible = boflag;
                    break;
                case CA.Main.CEnum.CallButton.SendEFA:
                    this.tsSendFlash.Visible = boflag;
                    this.tsb_sendFlash.Visible = boflag;
                    break;

                case CA.Main.CEnum.CallButton.WriteMemo:
                    this.tsWriteMemo.Visible = boflag;
                    this.tsb_writeMemo.Visible = boflag;
                    break;
                case CA.Main.CEnum.CallButton.CompactMode:
                    this.CompactButtonVisibility = boflag;
                    break;
            }
            CDebugLog.writeInfo("[CCallControl - UpdateCallControlButton]: " + ts.ToString() + "-Enabled: " + boflag.ToString());
            return;
        }

        #region Public Interface



        /// <summary>
        /// Entry point for a new or changed call row. It stores the row's first column as CallID,
        /// starts the duration timer, redraws through UpdateGUI when asked, and then hides empty
        /// labels. An exception in any step is logged and swallowed, so the panel can be left
        /// partly updated.
        /// </summary>
        public void UpdateCallControlWin(DataRow dr_CurrentCall, bool boUpdatedGUI, bool b2WayRec)
        {
            try
            {
                // CallID must be set before UpdateGUI runs, because UpdateGUI stops media for it,
                // compares it with the pending hold and reports it in the status event. The
                // duration timer also finds its row by this value.
                this.CallID = dr_CurrentCall[0].ToString();
                this.timerCallDuration.Enabled = true;

                if (boUpdatedGUI)
                {

                    UpdateGUI(dr_CurrentCall, b2WayRec);
                }

                // Runs even when boUpdatedGUI is false, so label visibility still follows the
                // row's current state.
                FilterDisplay(GetCurrentState(dr_CurrentCall["dcCallState"].ToString()));
            }

            catch (Exception e)
            {
                CErrorLog.writeError("[CCallControl - UpdateCallControlWin]: " + e.Message);
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Hides each caller-info label, together with its caption where it has one, when its text
        /// is empty. Name and extension are also hidden in the NotValid state. Direct-in, CO line
        /// and call-for depend only on their own text.
        /// </summary>
        private void FilterDisplay(string strCallStatus)
        {
            if (lblContactName.Text.Equals("") || strCallStatus == "NotValid")
            {
                lblContactName.Visible = false;
            }
            else
            {
                lblContactName.Visible = true;
            }


            if (lblCallExtension.Text.Equals("") || strCallStatus == "NotValid")
            {
                lblCallExtension.Visible = false;
            }
            else
            {
                lblCallExtension.Visible = true;
            }


            if (lblDirectIn.Text.Equals(""))
            {
                directIn.Visible = false;
                lblDirectIn.Visible = false;
            }
            else
            {
                directIn.Visible = true;
                lblDirectIn.Visible = true;
            }


            if (lblCOLine.Text.Equals(""))
            {
                lblCOLine.Visible = false;
                outsideLine.Visible = false;
            }
            else
            {
                lblCOLine.Visible = true;
                outsideLine.Visible = true;
            }

            if (lblCallFor.Text.Equals(""))
            {
                lblCallFor.Visible = false;
                callFor.Visible = false;
            }
            else
            {
                lblCallFor.Visible = true;
                callFor.Visible = true;
            }



        }

        /// <summary>
        /// Fills the CO line, direct-in and call-for labels from the row. For an External call the
        /// CO line comes from GetCOLineInfo on the associated device, and the DDI name is shown
        /// only when the direction is IN. Call-for shows the conference group name when
        /// m_ConfGroupID is non-zero, otherwise the row's dcCallfor.
        /// </summary>
        private void UpdateCallerInfo(DataRow dr_CurrentCall)
        {
            try
            {
                string strDDIName = "";
                string strDDINumber = "";
                string callFor = "";
                string strCallExt = dr_CurrentCall["dcCallExtension"].ToString();
                string strAssDevice = dr_CurrentCall["dcAssociatedDevice"].ToString();

                // Both trunk labels are cleared first, so values from an earlier external call do
                // not remain on an internal one.
                lblCOLine.Text = "";
                lblDirectIn.Text = "";

                // connected to an external caller.
                if (this.strTrunkUsed == "External")
                {
                    strDDIName = dr_CurrentCall["dcDDIName"].ToString();
                    strDDINumber = CClsCallControl.GetCOLineInfo(strAssDevice, true);
                    if (this.strCallDirect == "IN")
                    {
                        // incoming call
                        lblDirectIn.Text = strDDIName;
                    }
                    else
                    {
                        // outgoing call
                    }
                }
                // Assigned outside the External branch, so an internal call sets the CO line to
                // the empty string and FilterDisplay later hides it.
                lblCOLine.Text = strDDINumber;

                // Reads strTrunkUsed and strCallDirect above, so it relies on UpdateGUI having
                // stored them from the same row first.
                if (m_ConfGroupID != 0)
                {
                    //conference call
                    callFor = dr_CurrentCall["dcConfGroupName"].ToString();
                    lblCallFor.Text = callFor;
                }
                else
                {
                    callFor = dr_CurrentCall["dcCallfor"].ToString();
                    lblCallFor.Text = callFor;
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[CCallControl - UpdateCallerInfo]: " + e.Message);
            }
        }

        /// <summary>
        /// Redraws the panel from one call row. It stores trunk, direction, number and type in
        /// fields, resolves the caller name, and picks the status image, label and CallOption from
        /// the state. It then rewrites the shown number for doorphones, sensors and paging groups,
        /// resets the start time on some transitions, and raises CallStatusChanged. Later steps
        /// read fields set by earlier ones, so the order matters, and an exception skips everything
        /// after it, including the event.
        /// </summary>
        public void UpdateGUI(DataRow dr_CurrentCall, bool b2WayRec)
        {
            string eventCauseTemp = "0";

            string strCallerName = "";
            string strCallerNum = "";
            string strCallId = "";

            try
            {
                // Check trunk to find the name to be displayed.
                this.strTrunkUsed = dr_CurrentCall["dcCallTrunkUsed"].ToString();
                // Also written to the static CData.strTrunkUsed, which each control overwrites on
                // its own update.
                CData.strTrunkUsed = dr_CurrentCall["dcCallTrunkUsed"].ToString();
                // TryParse leaves featureNo at 0 when the column is not a number.
                int.TryParse(dr_CurrentCall["dcFeatureNumber"].ToString(), out featureNo);
                VMCallInfo = dr_CurrentCall["dcVMCallInfo"].ToString();

                // A non-empty dcVMCallInfo marks a voice-mail call; for an external call, the name
                // lookup below then uses that value instead of the extension.
                if (!string.IsNullOrEmpty(VMCallInfo))
                {
                    IsVMCall = true;
                }
                else
                {
                    IsVMCall = false;
                }

                this.strCallDirect = dr_CurrentCall["dcCallDirection"].ToString();
                strCallerNum = dr_CurrentCall["dcCallExtension"].ToString();
                strCallId = dr_CurrentCall["id"].ToString();
                this.strCallingNum = dr_CurrentCall["dcCallExtension"].ToString();
                this.strCallType = dr_CurrentCall["dcCallType"].ToString();
                if (strTrunkUsed == "External")
                {
                    if (IsVMCall)
                    {
                        strCallerName = CClsCallControl.GetCallerName(VMCallInfo, dr_CurrentCall["dcCallType"].ToString(), strCallId);
                    }
                    else
                    {
                        strCallerName = CClsCallControl.GetCallerName(strCallerNum, dr_CurrentCall["dcCallType"].ToString(), strCallId);

                        // user can search ignoring case if the value matches with that of PBX so its better to check empty value
                        if (string.IsNullOrEmpty(strCallerName))
                        {
                            strCallerName = dr_CurrentCall["dcOutsideCallerName"].ToString();
                        }
                    }
                }
                else
                {
                    // For internal calls, a dcVMGroupNo that is present and does not start with Z
                    // is looked up instead of the extension. An empty value, or one starting with
                    // Z, falls back to the extension.
                    if (!string.IsNullOrEmpty(dr_CurrentCall["dcVMGroupNo"].ToString()) && !dr_CurrentCall["dcVMGroupNo"].ToString().StartsWith("Z"))
                    {
                        strCallerName = CClsCallControl.GetCallerName(dr_CurrentCall["dcVMGroupNo"].ToString(), dr_CurrentCall["dcCallType"].ToString(), strCallId);
                    }
                    else
                    {
                        strCallerName = CClsCallControl.GetCallerName(strCallerNum, dr_CurrentCall["dcCallType"].ToString(), strCallId);
                    }
                }

                this.lblContactName.Text = strCallerName;

                // Kept for the NotValid case, which compares it with the TRUNK_NOT_FREE cause.
                eventCauseTemp = dr_CurrentCall["dcEventCause"].ToString();


                // Figure out the call status and concequently the status image to be displayed.
                switch (GetCurrentState(dr_CurrentCall["dcCallState"].ToString()))
                {
                    case "Ringing":
                        {
                            // States that draw an image call Release_pbCallStatusImage before
                            // assigning the new one.
                            Release_pbCallStatusImage();
                            //Paging Status checking
                            if (strCallType == "Other" && CClsCallControl.GetCallControlInstance().IsPagingGroup(strCallingNum) != "")
                            {
                                // A Black theme selects the _white image and any other theme the
                                // _Black one; every status image below follows the same rule.
                                pbCallStatus.Image = GlobalData.CData.ThemeSetting == CData.Theme.Black ? CA.Properties.Resources.img_Paging_white : CA.Properties.Resources.img_Paging_Black;
                                lblCallStatus.Text = CA.Main.CConstant.GetInstance.LB_PAGINGINPROGRESS;
                                // A paging group in Ringing keeps the duration visible, while an
                                // ordinary ringing call hides it.
                                duration.Visible = true; lblCallDuration.Visible = true;
                            }
                            else
                            {
                                duration.Visible = false;
                                lblCallDuration.Visible = false;
                                pbCallStatus.Image = GlobalData.CData.ThemeSetting == CData.Theme.Black ? CA.Properties.Resources.img_StatusRinging_white : CA.Properties.Resources.img_StatusRinging_Black;
                                lblCallStatus.Text = CA.Main.CConstant.GetInstance.LB_RINGING;
                            }
                            CallOption = "Ringing";
                        }
                        break;
                    case "Talking":
                        {
                            Release_pbCallStatusImage();

                            // The Doorphone branch differs from other Talking calls only in
                            // skipping the two-way recording check and the media stop.
                            if (dr_CurrentCall["dcCallType"].ToString() == "Doorphone")
                            {
                                UpdateCallerInfo(dr_CurrentCall);
                                if (m_ConfGroupID != 0)
                                {
                                    // A conference member draws its image through
                                    // UpdateConfGroupFlowStatus from m_FlowStatus instead of using
                                    // the on-the-phone icon.
                                    UpdateConfGroupFlowStatus(this.m_FlowStatus);
                                }
                                else
                                {
                                    pbCallStatus.Image = GlobalData.CData.ThemeSetting == CData.Theme.Black ? CA.Properties.Resources.img_StatusOnThePhone_white : CA.Properties.Resources.img_StatusOnThePhone_Black;
                                }
                                pbCallStatus.Visible = true;
                                lblCallStatus.Text = CA.Main.CConstant.GetInstance.LB_ONTHEPHONE;
                            }
                            else
                            {
                                UpdateCallerInfo(dr_CurrentCall);
                                if (m_ConfGroupID != 0)
                                {
                                    UpdateConfGroupFlowStatus(this.m_FlowStatus);
                                }
                                else
                                {
                                    pbCallStatus.Image = GlobalData.CData.ThemeSetting == CData.Theme.Black ? CA.Properties.Resources.img_StatusOnThePhone_white : CA.Properties.Resources.img_StatusOnThePhone_Black;
                                }
                                pbCallStatus.Visible = true;
                                lblCallStatus.Text = CA.Main.CConstant.GetInstance.LB_ONTHEPHONE;

                                // Automatic recording starts only when b2WayRec is set and neither
                                // the VM group number nor the extension is a known voice-mail
                                // number.
                                if (b2WayRec)
                                {
                                    // Check whether this call is VM call
                                    if (!CCallControl_IncomingCall.IsVMExist(dr_CurrentCall["dcVMGroupNo"].ToString()) && !CCallControl_IncomingCall.IsVMExist(dr_CurrentCall["dcCallExtension"].ToString()))
                                    {
                                        AutoRecordVM();
                                    }
                                }

                                // Stops any media still being played for this CallID now that the
                                // call is in Talking.
                                CWindowsMediaPlayer.GetPlayerInstance().StopPlayMedia(this.CallID, true);
                            }
                            CallOption = "Talking";
                        }
                        break;
                    case "DND":
                        Release_pbCallStatusImage();

                        pbCallStatus.Image = GlobalData.CData.ThemeSetting == CData.Theme.Black ? CA.Properties.Resources.img_StatusDND_white : CA.Properties.Resources.img_StatusDND_Black;
                        lblCallStatus.Text = CA.Main.CConstant.GetInstance.LB_DONOTDISTURB;
                        CallOption = "DND";
                        break;
                    case "Busy":
                        Release_pbCallStatusImage();
                        if (dr_CurrentCall["dcCallType"].ToString() == "Doorphone")
                        {
                            pbCallStatus.Image = GlobalData.CData.ThemeSetting == CData.Theme.Black ? CA.Properties.Resources.img_StatusOnThePhone_white : CA.Properties.Resources.img_StatusOnThePhone_Black;
                            pbCallStatus.Visible = true;
                            // A doorphone reported Busy uses the on-the-phone icon with the
                            // doorphone-busy text.
                            lblCallStatus.Text = CA.Main.CConstant.GetInstance.LB_DOORPHONEBUSY;
                        }
                        //Paging Status checking
                        else if (strCallType == "Other" && CClsCallControl.GetCallControlInstance().IsPagingGroup(strCallingNum) != "")
                        {
                            pbCallStatus.Image = GlobalData.CData.ThemeSetting == CData.Theme.Black ? CA.Properties.Resources.img_PagingBusy_white : CA.Properties.Resources.img_PagingBusy_Black;
                            lblCallStatus.Text = CA.Main.CConstant.GetInstance.LB_PAGINGBUSY;
                            // Unlike paging in Ringing, paging in Busy hides the duration.
                            duration.Visible = false; lblCallDuration.Visible = false;
                        }
                        else
                        {
                            pbCallStatus.Image = GlobalData.CData.ThemeSetting == CData.Theme.Black ? CA.Properties.Resources.img_StatusOnThePhone_white : CA.Properties.Resources.img_StatusOnThePhone_Black;
                            lblCallStatus.Text = CA.Main.CConstant.GetInstance.LBL_ONPHONE;
                        }
                        CallOption = "Busy";
                        break;
                    case "NotValid":
                        Release_pbCallStatusImage();
                        pbCallStatus.Image = GlobalData.CData.ThemeSetting == CData.Theme.Black ? CA.Properties.Resources.img_StatusOnThePhone_white : CA.Properties.Resources.img_StatusOnThePhone_Black;

                        // The event cause is compared as the enum member's name text. Only
                        // TRUNK_NOT_FREE gives the trunk-busy text; every other cause gives the
                        // dial-incorrect text.
                        if (eventCauseTemp.ToString() == CDataStrucCallStatusEvent.EventCause.TRUNK_NOT_FREE.ToString()) //ECS_TRUNK_NOT_FREE
                        {
                            lblCallStatus.Text = CA.Main.CConstant.GetInstance.CONF_MBX_TRUNKBUSY;
                        }
                        else
                        {
                            lblCallStatus.Text = CA.Main.CConstant.GetInstance.LB_DIALINCORRECT;
                        }
                        CallOption = "NotValid";
                        break;
                    case "Hold":
                        Release_pbCallStatusImage();
                        lblCallStatus.Text = CA.Main.CConstant.GetInstance.LB_ONHOLD;
                        pbCallStatus.Image = GlobalData.CData.ThemeSetting == CData.Theme.Black ? CA.Properties.Resources.ico_onHold_white : CA.Properties.Resources.ico_onHold_Black;
                        if (dr_CurrentCall[4].ToString().Equals("IN"))
                        {
                            // Incoming Call
                        }

                        UpdateCallerInfo(dr_CurrentCall);
                        CallOption = "Hold";
                        break;
                    case "Conferenced":
                        Release_pbCallStatusImage();
                        UpdateCallerInfo(dr_CurrentCall);

                        // when it is conferenced we start the duration but its not always started when connected so we need to start that time here.
                        this.timerCallDuration.Enabled = true;

                        pbCallStatus.Image = GlobalData.CData.ThemeSetting == CData.Theme.Black ? CA.Properties.Resources.left_03_white : CA.Properties.Resources.left_03_Black;
                        pbCallStatus.Visible = true;
                        CallOption = "Conferenced";
                        lblCallStatus.Text = CA.Main.CConstant.GetInstance.LB_ONTHEPHONE;

                        break;
                    // Disconnected leaves image, label and CallOption as they were.
                    case "Disconnected":
                        break;

                    case "COBusy":
                        Release_pbCallStatusImage();
                        pbCallStatus.Image = GlobalData.CData.ThemeSetting == CData.Theme.Black ? CA.Properties.Resources.img_StatusOnThePhone_white : CA.Properties.Resources.img_StatusOnThePhone_Black;
                        lblCallStatus.Text = CA.Main.CConstant.GetInstance.LBL_ONPHONE;
                        CallOption = "COBusy";
                        break;
                    // Idle and OffHook only record CallOption and keep the current image and
                    // label.
                    case "Idle":
                        CallOption = "Idle";
                        break;
                    case "OffHook":
                        CallOption = "OffHook";
                        break;
                }


                // For doorphones and sensors, the shown number becomes the first entry from
                // IsDoorPhone or IsSensor. It is padded to three digits for the listed TDA models
                // and OTHERPBX and to two for any other PBX type, so entry 7 shows as 007 or 07. A
                // non-numeric number throws in int.Parse and ends the update in the catch.
                if (dr_CurrentCall["dcCallType"].ToString() == "Doorphone")
                {
                    List<string> doorphone_info = CClsCallControl.GetCallControlInstance().IsDoorPhone(int.Parse(this.strCallingNum));
                    switch (CA.Main.CDataBuffer.PBX_Type)
                    {
                        case CDataStrucMain.PBXType.KX_TDA30:
                        case CDataStrucMain.PBXType.KX_TDA100:
                        case CDataStrucMain.PBXType.KX_TDA200:
                        case CDataStrucMain.PBXType.OTHERPBX:
                            {
                                this.strCallingNum = string.Format("{0:000}", int.Parse(doorphone_info[0]));
                                break;
                            }
                        default:
                            {
                                this.strCallingNum = string.Format("{0:00}", int.Parse(doorphone_info[0]));
                                break;
                            }
                    }

                }
                else if (dr_CurrentCall["dcCallType"].ToString() == "Sensor")
                {
                    List<string> sensor_info = CClsCallControl.GetCallControlInstance().IsSensor(int.Parse(this.strCallingNum));
                    switch (CA.Main.CDataBuffer.PBX_Type)
                    {
                        case CDataStrucMain.PBXType.KX_TDA30:
                        case CDataStrucMain.PBXType.KX_TDA100:
                        case CDataStrucMain.PBXType.KX_TDA200:
                        case CDataStrucMain.PBXType.OTHERPBX:
                            {
                                this.strCallingNum = string.Format("{0:000}", int.Parse(sensor_info[0]));
                                break;
                            }
                        default:
                            {
                                this.strCallingNum = string.Format("{0:00}", int.Parse(sensor_info[0]));
                                break;
                            }
                    }
                }
                else if (dr_CurrentCall["dcCallType"].ToString() == "Other")
                {
                    // Paging groups show no number.
                    if (CClsCallControl.GetCallControlInstance().IsPagingGroup(strCallingNum) != "")
                    {
                        this.strCallingNum = "";
                    }
                }
                // strCallingNum itself is overwritten, so CheckStartChatCondition and the status
                // event later see the padded or cleared value.
                lblCallExtension.Text = this.strCallingNum;



                // only with "Talking"/"Conferenced" we need to update the start time.
                // update the call start time when the call changed to talking from ringing/Busy/DND.
                if (((this.CallOption == "Talking" || this.CallOption == "Conferenced") && (dr_CurrentCall["dcPrevCallState"].ToString() == "Ringing" || dr_CurrentCall["dcPrevCallState"].ToString() == "Busy" || dr_CurrentCall["dcPrevCallState"].ToString() == "DND"))
                    || ((this.CallOption == "Ringing") && (dr_CurrentCall["dcPrevCallState"].ToString() == "Talking")))// CTI info is not match with views so for timer is not reset so reset it here
                {
                    // The start time is written back into the shared row and AcceptChanges is
                    // called, so the duration timer counts from zero from the next tick. Ringing
                    // to Talking restarts the count, while Hold to Talking keeps counting.
                    dr_CurrentCall["dcCallStartTime"] = DateTimeFormatConvertor.ConvertDateTimeToString((DateTime.Now));
                    dr_CurrentCall.AcceptChanges();
                }

                //if condition added to remove hold pending status when extension not exist anymore
                if (!string.IsNullOrEmpty(CDataBuffer.strLastCHold))
                {
                    if (this.CallID == CDataBuffer.strLastCHold)
                    {
                        // The pending-hold marker is cleared only when it names this call and
                        // IsConsultationHold no longer reports it.
                        if (!CClsCallControl.IsConsultationHold(CDataBuffer.strLastCHold))
                        {
                            CDataBuffer.strLastCHold = string.Empty;
                        }
                    }
                }

                CDebugLog.writeInfo(string.Format("[CallControl] CallID={0}",strCallId));
                CDebugLog.writeInfo(string.Format("[CallControl] CallStatus={0}",CallOption));
                CDebugLog.writeInfo(string.Format("[CallControl] CallerName={0}",lblContactName.Text));
                CDebugLog.writeInfo(string.Format("[CallControl] CallerNum={0}",lblCallExtension.Text));
                CDebugLog.writeInfo(string.Format("[CallControl] DDIName={0}",lblDirectIn.Text));
                CDebugLog.writeInfo(string.Format("[CallControl] COLine={0}",lblCOLine.Text));
                CDebugLog.writeInfo(string.Format("[CallControl] CallFor={0}",lblCallFor.Text));
                // Raised last, so listeners see the finished toolbar and fields.
                InvokeCallStatusChangedEvent(tsOpCallControl.Items);
            }
            catch (Exception e)
            {
                CErrorLog.writeError(string.Format("[CCallControl-UpdateGUI] {0}",e.Message));
            }
        } // end Update Gui

        /// <summary>
        /// Raises CallStatusChanged with ids and status copied from callIdConnection and an empty
        /// button dictionary, so this form carries no button states and no caller number.
        /// </summary>
        public void InvokeCallStatusChangedEvent(CCallControl.CallIDConnection callIdConnection)
        {
            Dictionary<CallControlButtonType, ItemProperty> outlookInteButtons = new Dictionary<CallControlButtonType, ItemProperty>();
            CallControlInfo callControlInfo = new CallControlInfo();

            try
            {
                callControlInfo.CallId = callIdConnection.newCallId;
                callControlInfo.PrimaryCallId = callIdConnection.primaryCallId;
                callControlInfo.SecondaryCallId = callIdConnection.secondaryCallId;
                callControlInfo.CallStatus = callIdConnection.callStatus;
                callControlInfo.CallControlButton = outlookInteButtons;

                // The event is static and shared by all instances; with no subscribers nothing is
                // raised.
                if (CallStatusChanged != null)
                {
                    CallStatusChanged(this, new EventArgs<CallControlInfo>(callControlInfo));
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CCallControl - InvokeCallStatusChangedEvent] {0}", ex.Message));
            }
        }
        /// <summary>
        /// Parameterless form that rebuilds the event from the current toolbar items.
        /// </summary>
        public void InvokeCallStatusChangedEvent()
        {
            InvokeCallStatusChangedEvent(tsOpCallControl.Items);
        }

        /// <summary>
        /// Translates the toolbar into a CallControlInfo. With no items the status is Idle.
        /// Otherwise Ringing becomes OutgoingRinging, Talking becomes Conferenced in a conference
        /// group, and any other status passes through. Buttons are built only for Idle, Talking,
        /// Hold, Conferenced and OutgoingRinging; any other status returns without raising the
        /// event.
        /// </summary>
        private void InvokeCallStatusChangedEvent(ToolStripItemCollection items)
        {
            Dictionary<CallControlButtonType, ItemProperty> outlookInteButtons = new Dictionary<CallControlButtonType, ItemProperty>();
            CallControlInfo callControlInfo = new CallControlInfo();
            DataRow dr = null;

            try
            {

                callControlInfo.CallId = this.CallID;
                callControlInfo.CallerNumber = this.strCallingNum;

                // With an empty toolbar the event is still raised, carrying Idle and no buttons.
                if (items == null || items.Count == 0)
                {
                    callControlInfo.CallStatus = "Idle";
                }
                else
                {

                    switch (this.status)
                    {
                        case "Ringing":
                            callControlInfo.CallStatus = "OutgoingRinging";
                            break;

                        case "Talking":
                            // Example: status Talking with a non-zero m_ConfGroupID such as 5 is
                            // reported as Conferenced.
                            callControlInfo.CallStatus = this.m_ConfGroupID != 0 ? "Conferenced" : this.status;
                            break;

                        default:
                            callControlInfo.CallStatus = this.status;
                            break;
                    }

                    // Rows.Find looks the call up by the table's primary key, using CallID as the
                    // key value; it returns null when no row matches.
                    dr = CClsCallControl.dtblActiveCall.Rows.Find(this.CallID);

                    // A held row, or any reported status other than Talking, clears the connected
                    // button through ClearConnectedButton.
                    if ((dr != null && bool.TrueString.Equals(dr["dcIsHeld"].ToString())) || callControlInfo.CallStatus != "Talking")
                    {
                        //for forcing of clearing connected box when caller is not on hold
                        ClearConnectedButton();
                        dr = null;
                    }
                    switch (callControlInfo.CallStatus)
                    {
                        case "Idle":
                        case "Talking":
                        case "Hold":
                        case "Conferenced":
                        case "OutgoingRinging":
                            break;
                        // Statuses outside the list above return here, so no CallStatusChanged is
                        // raised for them.
                        default:
                            return;
                    }

                    // Each name in CMain.supportedButtons adds at most one entry. Dictionary.Add
                    // throws on a repeated key, which would send control to the catch with no
                    // event raised.
                    foreach (string outlookSupportedButton in CMain.supportedButtons)
                    {
                        ItemProperty itemProperty = new ItemProperty();
                        bool itemVisible = false;


                        // A button missing from the toolbar keeps ItemProperty's default text and
                        // Enabled and starts with itemVisible false, so only the matching control
                        // flag can make it visible.
                        if (items.ContainsKey(outlookSupportedButton))
                        {
                            itemProperty.Text = items[outlookSupportedButton].Text;
                            itemProperty.Enabled = items[outlookSupportedButton].Enabled;
                            // Available is read instead of Visible, because ToolStripItem.Visible
                            // reports false whenever the strip itself is not shown.
                            itemVisible = items[outlookSupportedButton].Available;
                        }

                        switch (outlookSupportedButton)
                        {
                            case "tsHangUp":
                                itemProperty.Visible = itemVisible;
                                outlookInteButtons.Add(CallControlButtonType.HangUp, itemProperty);
                                break;
                            case "tsHoldCall":
                                // For hold, park, record, transfer and memo, a control flag such
                                // as HoldCall or ParkAuto can set Visible even when the toolbar
                                // item is hidden; hang-up and retrieve follow the item alone.
                                itemProperty.Visible = itemVisible || this.HoldCall;
                                outlookInteButtons.Add(CallControlButtonType.HoldCall, itemProperty);
                                break;
                            case "tsParkCallAuto":
                                itemProperty.Visible = itemVisible || this.ParkAuto;
                                outlookInteButtons.Add(CallControlButtonType.ParkAuto, itemProperty);
                                break;
                            case "tsRecordVM":
                                // Start-recording and stop-recording are both derived from the
                                // tsRecordVM item. CDataBuffer.b2WayRec decides which one of the two is
                                // visible.
                                itemProperty.Visible = (itemVisible || this.TwoWayRec) && (!CDataBuffer.b2WayRec);
                                outlookInteButtons.Add(CallControlButtonType.TwoWayRecordStart, itemProperty);
                                break;
                            case "tsStopRecording":
                                // Stop-recording copies tsRecordVM's text and state, overwriting
                                // anything read for its own name. Both entries mirror one toolbar
                                // item, and only b2WayRec tells them apart: with b2WayRec true,
                                // only TwoWayRecordStop can be visible.
                                if (items.ContainsKey("tsRecordVM"))
                                {
                                    itemProperty.Enabled = items["tsRecordVM"].Enabled;
                                    itemProperty.Text = items["tsRecordVM"].Text;
                                    itemVisible = items["tsRecordVM"].Available;
                                }
                                itemProperty.Visible = (itemVisible || this.TwoWayRec) && (CDataBuffer.b2WayRec);
                                outlookInteButtons.Add(CallControlButtonType.TwoWayRecordStop, itemProperty);
                                break;
                            case "tsRetrieveCall":
                                itemProperty.Visible = itemVisible;
                                outlookInteButtons.Add(CallControlButtonType.Retrieve, itemProperty);
                                break;
                            case "tsTransferCall":
                                // Transfer is hidden whenever isExistHoldPending reports a pending
                                // hold, whatever the item or the TransferCall flag say.
                                itemProperty.Visible = (!(CClsCallControl.isExistHoldPending())) && (itemVisible || this.TransferCall);
                                outlookInteButtons.Add(CallControlButtonType.TransferCall, itemProperty);
                                break;
                            case "tsTransferVM":
                                itemProperty.Visible = (itemVisible || this.TransferToVM);
                                outlookInteButtons.Add(CallControlButtonType.TransferVM, itemProperty);
                                break;

                            case "tsWriteMemo":
                                // Memo is shown only while the reported status is Talking or
                                // Conferenced, even when the item or WriteMemo would show it.
                                itemVisible =
                                    ((itemVisible || this.WriteMemo) && (callControlInfo.CallStatus == "Talking" || callControlInfo.CallStatus == "Conferenced"));
                                itemProperty.Visible = itemVisible;
                                outlookInteButtons.Add(CallControlButtonType.WMemo, itemProperty);
                                break;
                        }
                    }
                }

                // Assigned after the loop, so an Idle toolbar, or a status that skipped the loop,
                // sends an empty dictionary.
                callControlInfo.CallControlButton = outlookInteButtons;

                if (CallStatusChanged != null)
                {
                    CallStatusChanged(this, new EventArgs<CallControlInfo>(callControlInfo));
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CCallControl - InvokeCallStatusChangedEvent] {0}",ex.Message));
            }
        }

        /// <summary>
        /// Static, so a single subscription receives status changes from every CCallControl
        /// instance. Handlers run synchronously inside the Invoke methods that raise it, on
        /// whatever thread called them.
        /// </summary>
        internal static event EventHandler<EventArgs<CallControlInfo>> CallStatusChanged;
        #endregion
    }
    #endregion
}
