/*
 * Rebuilds the call-control panel's toolbar every time a call state string is assigned to
 * CallOption. The setter repaints two parallel button sets, ts* and tsb_*, for the current theme,
 * hides nearly all of them, and then turns on only the actions that the state, call type, trunk,
 * port type, hold state and console mode allow. StartChatChecking runs inside several states. It
 * asks CheckStartChatAvailability whether the caller can be chatted with, and passes the answer to
 * the console shadow or to the active-call control. CheckStartChatAvailability tries a fixed order
 * of contact sources and stops at the first match.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using LdapCommunicationsHelper;
using System.Security.Cryptography;
using LoggerIF;
using System.Drawing.Imaging;
using CA.Main;
using ClientEngine.DataStructure;

namespace CA.CallControl
{
    public partial class CCallControl : CBaseCallControl
    {
        /// <summary>
        /// Call state of this control. Reading it returns the stored status string; writing it lays
        /// the whole toolbar out again for that state.
        /// </summary>
        public string CallOption
        {
            get
            {
                // Returns whatever status was last set. Until the setter has run, this is the
                // field's initial value.
                return status;
            }
            // Every assignment runs the full pipeline below: theme images, a visibility baseline,
            // per-state rules, an optional conference restructure, then a single layout pass.
            // Assigning the same state twice repeats all of it.
            set
            {
                #region " GUI part - one time only "

                // New Font objects are built from the current font name on every set. The name is
                // kept and only the size and style change: 10pt bold for the name and 10pt regular
                // for the extension.
                lblContactName.Font = new Font(lblContactName.Font.Name, 10, FontStyle.Bold);
                lblCallExtension.Font = new Font(lblCallExtension.Font.Name, 10);

                // Each action has two buttons, one in the ts* set and one in the tsb_* set. Both
                // sets get white icons on the dark theme and black icons otherwise, so a button
                // added to one set needs a matching line in both theme branches.
                if (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.Black)
                {
                    // Fixed dark grey, 37,37,37, behind the option strip and the small-icon strip.
                    // The light branch sets only tsOpCallControl, to white.
                    tsOpCallControl.BackColor = Color.FromArgb(37, 37, 37);
                    tsSmallIcon.BackColor = Color.FromArgb(37, 37, 37);

                    tsSetCallBack.Image = global::CA.Properties.Resources.imgCC_SetCallBack_white;
                    tsWaitSendCallWaiting.Image = global::CA.Properties.Resources.imgCC_SendWaitTone_white;
                    tsLeaveMessageWaiting.Image = global::CA.Properties.Resources.imgCC_LeaveMsgWaiting_white;
                    tsCallByOverride.Image = global::CA.Properties.Resources.imgCC_CallByOverride_white;
                    tsTransferCall.Image = global::CA.Properties.Resources.CC_TransferCall_white;
                    tsHoldCall.Image = global::CA.Properties.Resources.CC_HoldCall_white;
                    tsMakeConference.Image = global::CA.Properties.Resources.imgCC_MakeConference_white;
                    tsParkCallAuto.Image = global::CA.Properties.Resources.CC_AutoPark_white;
                    tsParkCallManual.Image = global::CA.Properties.Resources.S_imgCC_ManualPark_white;
                    tsTransferVM.Image = global::CA.Properties.Resources.CC_VMTransfer_white;
                    tsRecordVM.Image = global::CA.Properties.Resources.CC_StartRecording_white;
                    tsSendDTMF.Image = global::CA.Properties.Resources.CC_SendDTMF_white;
                    tsSendFlash.Image = global::CA.Properties.Resources.CC_SendFlash_white;
                    tsListenIn.Image = global::CA.Properties.Resources.CC_ListenIn_white;
                    tsOverride.Image = global::CA.Properties.Resources.CC_CallByOverride_white;
                    tsTakeOver.Image = global::CA.Properties.Resources.CC_TakeOver_white;
                    tsStartChat.Image = global::CA.Properties.Resources.imgCC_StartChat_white;
                    tsWriteMemo.Image = global::CA.Properties.Resources.CC_WriteMemo_white;
                    tsSplitCall.Image = global::CA.Properties.Resources.CC_SplitCall_white;

                    // pop-up auto door-address
                    tsOpenDoor.Image = global::CA.Properties.Resources.ico_doorOpen_white1;

                    tsHangUp.Image = global::CA.Properties.Resources.CC_HangUp_white;
                    tsRetrieveCall.Image = global::CA.Properties.Resources.CC_RetrieveCall_white;

                    // Same icons as the ts* set above, applied to the tsb_* twins so that both
                    // views look alike.
                    tsb_SetCallBack.Image = global::CA.Properties.Resources.imgCC_SetCallBack_white;
                    tsb_callwaiting.Image = global::CA.Properties.Resources.imgCC_SendWaitTone_white;
                    tsb_leaveMessageWaiting.Image = global::CA.Properties.Resources.imgCC_LeaveMsgWaiting_white;
                    tsb_callbyOverride.Image = global::CA.Properties.Resources.imgCC_CallByOverride_white;
                    tsb_transferCall.Image = global::CA.Properties.Resources.CC_TransferCall_white;
                    tsb_holdCall.Image = global::CA.Properties.Resources.CC_HoldCall_white;
                    tsb_makeConference.Image = global::CA.Properties.Resources.imgCC_MakeConference_white;
                    tsb_autoParkCall.Image = global::CA.Properties.Resources.CC_AutoPark_white;
                    tsb_manualParkCall.Image = global::CA.Properties.Resources.S_imgCC_ManualPark_white;
                    tsb_transferVM.Image = global::CA.Properties.Resources.CC_VMTransfer_white;
                    tsb_recordVM.Image = global::CA.Properties.Resources.CC_StartRecording_white;
                    tsb_SendDTMF.Image = global::CA.Properties.Resources.CC_SendDTMF_white;
                    tsb_sendFlash.Image = global::CA.Properties.Resources.CC_SendFlash_white;
                    tsb_listenIn.Image = global::CA.Properties.Resources.CC_ListenIn_white;
                    tsb_conferenceOverride.Image = global::CA.Properties.Resources.CC_CallByOverride_white;
                    tsb_takeOver.Image = global::CA.Properties.Resources.CC_TakeOver_white;
                    tsb_startChat.Image = global::CA.Properties.Resources.imgCC_StartChat_white;
                    tsb_writeMemo.Image = global::CA.Properties.Resources.CC_WriteMemo_white;
                    tsb_splitCall.Image = global::CA.Properties.Resources.CC_SplitCall_white;

                    // pop-up auto door-address
                    tsb_openDoor.Image = global::CA.Properties.Resources.ico_doorOpen_white1;

                    tsb_hangup.Image = global::CA.Properties.Resources.CC_HangUp_white;
                    tsb_retrieveCall.Image = global::CA.Properties.Resources.CC_RetrieveCall_white;
                }
                else
                {
                    // Only the option strip is recoloured here; tsSmallIcon keeps whatever back
                    // colour it already had.
                    tsOpCallControl.BackColor = Color.FromArgb(255, 255, 255);

                    // Black icons for the light theme, assigned in the same order as the white set
                    // above.
                    tsSetCallBack.Image = global::CA.Properties.Resources.imgCC_SetCallBack_Black;
                    tsWaitSendCallWaiting.Image = global::CA.Properties.Resources.imgCC_SendWaitTone_Black;
                    tsLeaveMessageWaiting.Image = global::CA.Properties.Resources.imgCC_LeaveMsgWaiting_Black;
                    tsCallByOverride.Image = global::CA.Properties.Resources.imgCC_CallByOverride_Black;
                    tsTransferCall.Image = global::CA.Properties.Resources.CC_TransferCall_Black;
                    tsHoldCall.Image = global::CA.Properties.Resources.CC_HoldCall_Black;
                    tsMakeConference.Image = global::CA.Properties.Resources.imgCC_MakeConference_Black;
                    tsParkCallAuto.Image = global::CA.Properties.Resources.CC_AutoPark_Black;
                    tsParkCallManual.Image = global::CA.Properties.Resources.S_imgCC_ManualPark_Black;
                    tsTransferVM.Image = global::CA.Properties.Resources.CC_VMTransfer_Black;
                    tsRecordVM.Image = global::CA.Properties.Resources.CC_StartRecording_Black;
                    tsSendDTMF.Image = global::CA.Properties.Resources.CC_SendDTMF_Black;
                    tsSendFlash.Image = global::CA.Properties.Resources.CC_SendFlash_Black;
                    tsListenIn.Image = global::CA.Properties.Resources.CC_ListenIn_Black;
                    tsOverride.Image = global::CA.Properties.Resources.CC_CallByOverride_Black;
                    tsTakeOver.Image = global::CA.Properties.Resources.CC_TakeOver_Black;
                    tsStartChat.Image = global::CA.Properties.Resources.imgCC_StartChat_Black;
                    tsWriteMemo.Image = global::CA.Properties.Resources.CC_WriteMemo_Black;
                    tsSplitCall.Image = global::CA.Properties.Resources.CC_SplitCall_Black;
                    
                    // pop-up auto door-address
                    tsOpenDoor.Image = global::CA.Properties.Resources.ico_doorOpen_Black;

                    tsHangUp.Image = global::CA.Properties.Resources.CC_HangUp_Black;
                    tsRetrieveCall.Image = global::CA.Properties.Resources.CC_RetrieveCall_Black;

                    tsb_SetCallBack.Image = global::CA.Properties.Resources.imgCC_SetCallBack_Black;
                    tsb_callwaiting.Image = global::CA.Properties.Resources.imgCC_SendWaitTone_Black;
                    tsb_leaveMessageWaiting.Image = global::CA.Properties.Resources.imgCC_LeaveMsgWaiting_Black;
                    tsb_callbyOverride.Image = global::CA.Properties.Resources.imgCC_CallByOverride_Black;
                    tsb_transferCall.Image = global::CA.Properties.Resources.CC_TransferCall_Black;
                    tsb_holdCall.Image = global::CA.Properties.Resources.CC_HoldCall_Black;
                    tsb_makeConference.Image = global::CA.Properties.Resources.imgCC_MakeConference_Black;
                    tsb_autoParkCall.Image = global::CA.Properties.Resources.CC_AutoPark_Black;
                    tsb_manualParkCall.Image = global::CA.Properties.Resources.S_imgCC_ManualPark_Black;
                    tsb_transferVM.Image = global::CA.Properties.Resources.CC_VMTransfer_Black;
                    tsb_recordVM.Image = global::CA.Properties.Resources.CC_StartRecording_Black;
                    tsb_SendDTMF.Image = global::CA.Properties.Resources.CC_SendDTMF_Black;
                    tsb_sendFlash.Image = global::CA.Properties.Resources.CC_SendFlash_Black;
                    tsb_listenIn.Image = global::CA.Properties.Resources.CC_ListenIn_Black;
                    tsb_conferenceOverride.Image = global::CA.Properties.Resources.CC_CallByOverride_Black;
                    tsb_takeOver.Image = global::CA.Properties.Resources.CC_TakeOver_Black;
                    tsb_startChat.Image = global::CA.Properties.Resources.imgCC_StartChat_Black;
                    tsb_writeMemo.Image = global::CA.Properties.Resources.CC_WriteMemo_Black;
                    tsb_splitCall.Image = global::CA.Properties.Resources.CC_SplitCall_Black;

                    // pop-up auto door-address
                    tsb_openDoor.Image = global::CA.Properties.Resources.ico_doorOpen_Black;

                    tsb_hangup.Image = global::CA.Properties.Resources.CC_HangUp_Black;
                    tsb_retrieveCall.Image = global::CA.Properties.Resources.CC_RetrieveCall_Black;
                }

                // control label user name (Long text set Middle)
                this.gbCallerInfo.SuspendLayout();
                // Layout is suspended on the caller-info group, its inner panels, the option
                // strip, tableLayoutPanel3 and the control itself. Dozens of Visible changes then
                // cause one layout pass at the end instead of one pass per change.
                this.pnlCallerInfoContent.SuspendLayout();
                this.tableLayoutPanel2.SuspendLayout();

                // Pop-up Auto Screen resize control (listenin,override,takeOver) button
                this.tsOpCallControl.SuspendLayout();
                this.tableLayoutPanel3.SuspendLayout();
                // Suspended last; it is resumed last as well, after its children, in the block
                // near the end of the setter.
                this.SuspendLayout();

                #endregion
                #region Compact Layout
                // Compact toggling is off by default. Only the non-VM Talking path with no pending
                // hold can turn it back on.
                CompactButtonVisibility = false;
                // The toggle image starts in Expand. It changes to Compact only in the Talking
                // compact branch.
                CompactButtonImage(CallControlMode.Expand);
                // Double buffering is turned on before the buttons below are shown or hidden, so
                // the repaint happens once.
                this.DoubleBuffered = true; // visible update ContactType Image because duplicate with other Icon

                // Stored before the switch and before any StartChatChecking call.
                // CheckStartChatAvailability reads status, so storing it later would make the chat
                // check use the previous state.
                status = value;
                // Baseline for every state: hang-up shows, and every other listed ts* action is
                // hidden. The cases below only turn buttons on, with a few exceptions such as
                // Hold.
                tsHangUp.Visible = true;
                tsTransferCall.Visible = false;
                tsHoldCall.Visible = false;
                tsMakeConference.Visible = false;
                tsParkCallAuto.Visible = false;
                tsParkCallManual.Visible = false;
                tsSendDTMF.Visible = false;
                tsSendFlash.Visible = false;
                tsListenIn.Visible = false;
                tsOverride.Visible = false;
                tsTakeOver.Visible = false;
                tsWriteMemo.Visible = false;
                tsSplitCall.Visible = false;
                tsSetCallBack.Visible = false;
                tsLeaveMessageWaiting.Visible = false;
                tsWaitSendCallWaiting.Visible = false;
                tsCallByOverride.Visible = false;
                tsRetrieveCall.Visible = false;
                tsStartChat.Visible = false;

                // pop-up auto door-address
                tsOpenDoor.Visible = false;
                tsTransferVM.Visible = false;
                tsRecordVM.Visible = false;

                // The same baseline for the tsb_* set. Only tsb_hangup stays visible.
                tsb_autoParkCall.Visible = false;
                tsb_callbyOverride.Visible = false;
                tsb_callwaiting.Visible = false;
                tsb_conferenceOverride.Visible = false;
                tsb_hangup.Visible = true;
                tsb_holdCall.Visible = false;
                tsb_leaveMessageWaiting.Visible = false;
                tsb_listenIn.Visible = false;
                tsb_makeConference.Visible = false;
                tsb_manualParkCall.Visible = false;

                // pop-up auto door-address
                tsb_openDoor.Visible = false;

                tsb_recordVM.Visible = false;
                tsb_retrieveCall.Visible = false;
                tsb_SendDTMF.Visible = false;
                tsb_sendFlash.Visible = false;
                tsb_SetCallBack.Visible = false;
                tsb_splitCall.Visible = false;
                tsb_startChat.Visible = false;
                tsb_takeOver.Visible = false;
                tsb_transferCall.Visible = false;
                tsb_transferVM.Visible = false;
                tsb_writeMemo.Visible = false;

                // Shared row variable. The Talking paths fill it from dtblActiveCall by CallID.
                DataRow dr;
                #endregion

                // Matched as exact, case-sensitive strings. A state not listed, or differently
                // cased, gets no case and keeps the hang-up-only baseline, apart from the
                // conference restructure below.
                switch (status)
                {
                    #region Ringing
                    // Incoming call that is still ringing. The actions depend on who is calling.
                    case "Ringing":                        
                        // Doorphone calls and calls from a VMG, VM or SVM number skip every extra
                        // button. For these, only hang-up shows and the CO line label is cleared.
                        if ((strCallType != "Doorphone") && !CClsCallControl.GetCallControlInstance().IsFromVMG(strCallingNum) 
                            && !CClsCallControl.GetCallControlInstance().IsFromVM(strCallingNum) //1.19.2.0_20150105_MTS4849_Track007 
                            && !CClsCallControl.GetCallControlInstance().IsFromSVM(strCallingNum)) // 1.19.3.0_20150128_MTS4910
                        {
                            //Jira Redmine:#5521 - Last Name Check
                            StartChatChecking();

                            // An internal trunk, or featureNo 5 (a CO port, per the inline note),
                            // qualifies. Other external trunks get no memo or leave-message
                            // button.
                            if (strTrunkUsed == "Internal" || featureNo == 5)// CO port (featureNo == 5) also displays the button LeaveMsgWaiting
                            {
                                // Call type "Other" is excluded even on an internal trunk.
                                if (strCallType != "Other")
                                {
                                    // The true argument is passed only in this Ringing check.
                                    // Leave-message visibility follows the result, while
                                    // write-memo is always shown on this path.
                                    bool leaveMsgStatus = CClsCallControl.CheckUTSupport(true);

                                    this.tsLeaveMessageWaiting.Visible = leaveMsgStatus;
                                    this.tsb_leaveMessageWaiting.Visible = leaveMsgStatus;
                                    this.tsWriteMemo.Visible = true;
                                    this.tsb_writeMemo.Visible = true;
                                }
                            }
                        }
                        // The CO line label is cleared for every ringing call, including the
                        // excluded doorphone and voice-mail callers.
                        lblCOLine.Text = string.Empty;
                        break;
                    #endregion

                    #region Talking
                    // Connected call. The buttons depend on call type, whether the call is a VM
                    // call, conference membership and pending hold.
                    case "Talking":
                        // Cleared so that a row from an earlier branch cannot leak into the
                        // lookups below.
                        dr = null;
                        // A doorphone gets only the open-door buttons next to hang-up. Sensor and
                        // SVM calls add nothing.
                        if (strCallType == "Doorphone")
                        {
                            this.tsOpenDoor.Visible = true;
                            this.tsb_openDoor.Visible = true;

                        }
                        else if (strCallType == "Sensor" || CClsCallControl.GetCallControlInstance().IsFromSVM(strCallingNum))
                        {
                            // do nothing for sensor / SVM call
                        }
                        else
                        {
                            // VM call branch. Memo always shows; DTMF and conference or transfer
                            // are gated by the hold state.
                            if (IsVMCall)
                            {
                                // Turned off again, even though it is already false from the
                                // baseline.
                                CompactButtonVisibility = false;// w626106: disable CompactView during VM
                                this.tsWriteMemo.Visible = true;
                                this.tsb_writeMemo.Visible = true;

                                // The call's row is looked up by its primary key, CallID. If no
                                // row is found, DTMF stays hidden.
                                dr = CClsCallControl.dtblActiveCall.Rows.Find(CallID);
                                if (dr != null)
                                {
                                    // The row's dcIsHeld value is compared as text against "True".
                                    // DTMF is offered only when the call is not held.
                                    if (dr["dcIsHeld"].ToString() != Boolean.TrueString)
                                    {
                                        this.tsSendDTMF.Visible = true;
                                        this.tsb_SendDTMF.Visible = true;
                                    }
                                }
                                // Uses the static hold-pending check. The non-VM path below uses
                                // the instance overload that also reports the hold type.
                                if (CClsCallControl.isExistHoldPending())
                                {
                                    this.tsMakeConference.Visible = true;
                                    this.tsb_makeConference.Visible = true;

                                    // for UT Port
                                    if (CClsCallControl.GetCallControlInstance().listConferenceList.Count == 0)
                                    {
                                        // Transfer is added only when the conference list is
                                        // empty. With one or more conference entries, the VM call
                                        // gets conference but no transfer.
                                        this.tsTransferCall.Visible = true;
                                        this.tsb_transferCall.Visible = true;
                                    }
                                }
                            }
                            else
                            {
                                // Jira Redmine:#5521 - Last Name Check
                                StartChatChecking();

                                // Only calls that are not in a conference group take this path.
                                // Grouped calls keep the baseline here and are reshaped by
                                // RestructureUIForConference after the switch.
                                if (m_ConfGroupID == 0)
                                {
                                    // Starts as Unknown, and is overwritten by the out parameter
                                    // of the call below.
                                    CA.Main.CEnum.UTHoldType holdType = CA.Main.CEnum.UTHoldType.Unknown;
                                    // True when another call is held, pending a transfer or
                                    // conference. In that case the buttons offer ways to join or
                                    // swap the two calls.
                                    if (CClsCallControl.GetCallControlInstance().isExistHoldPending(out holdType))
                                    {
                                        // Split and transfer are considered only when the
                                        // conference list is empty.
                                        if (CClsCallControl.GetCallControlInstance().listConferenceList.Count == 0)
                                        {
                                            // Split-call visibility follows UT support. It is
                                            // independent of port type.
                                            bool ret = CClsCallControl.CheckUTSupport();
                                            this.tsSplitCall.Visible = ret;
                                            this.tsb_splitCall.Visible = ret;

                                            // Transfer is hidden only when the port is CO or
                                            // SIP_CO and the hold was made for a conference. For
                                            // example, a CO port with ConferenceHoldByCA shows no
                                            // transfer, while a UT port with the same hold type
                                            // shows it.
                                            if ((CA.Main.CDataBuffer.Port_Type != CDataStrucMain.PortType.CO && CA.Main.CDataBuffer.Port_Type != CDataStrucMain.PortType.SIP_CO)
                                                || (holdType != CA.Main.CEnum.UTHoldType.ConferenceHoldByCA)
                                                )	// ref CO_FeatureInstanceandBusytone_redmine_v1.1 (14Oct16_CO_Active)
                                            {
                                                this.tsTransferCall.Visible = true;
                                                this.tsb_transferCall.Visible = true;
                                            }
                                        }

                                        // This is the mirror of the transfer rule. A CO or SIP_CO
                                        // port whose hold was made for a transfer gets no
                                        // conference button; every other combination gets one.
                                        if ((CA.Main.CDataBuffer.Port_Type != CDataStrucMain.PortType.CO && CA.Main.CDataBuffer.Port_Type != CDataStrucMain.PortType.SIP_CO) ||
                                            (holdType != CA.Main.CEnum.UTHoldType.TransferHoldByCA)		// ref CO_FeatureInstanceandBusytone_redmine_v1.1 (14Oct16_CO_Active)
                                            )
                                        {
                                            this.tsMakeConference.Visible = true;
                                            this.tsb_makeConference.Visible = true;
                                        }

                                        // While a hold is pending, voice-mail transfer and
                                        // recording are hidden explicitly, and memo stays
                                        // available.
                                        this.tsWriteMemo.Visible = true;
                                        this.tsTransferVM.Visible = false;
                                        this.tsRecordVM.Visible = false;
                                        this.tsb_writeMemo.Visible = true;
                                        this.tsb_transferVM.Visible = false;
                                        this.tsb_recordVM.Visible = false;
                                    }
                                    else
                                    {
                                        //uses _QC1369_CO Feature
                                        if ((CA.Main.CDataBuffer.Port_Type == CDataStrucMain.PortType.CO || CA.Main.CDataBuffer.Port_Type == CDataStrucMain.PortType.SIP_CO)
                                         && CClsCallControl.GetCallControlInstance().CheckUTHoldType(CA.Main.CEnum.UTHoldType.Unknown))
                                        {
                                            // On a CO or SIP_CO port with the Unknown hold type,
                                            // compact view is disabled and iCCMode is forced to 1.
                                            // That forced value sends control into the compact
                                            // branch just below, and it stays in CDataBuffer for
                                            // later calls.
                                            CompactButtonVisibility = false;
                                            // Shared mode flag. Value 1 selects the compact layout
                                            // and 0 selects the field-driven layout handled
                                            // further down.
                                            CA.Main.CDataBuffer.iCCMode = 1;
                                        }
                                        else
                                        {
                                            // Every other case with no pending hold lets the user
                                            // toggle compact view, unless a later branch turns it
                                            // off again.
                                            CompactButtonVisibility = true;
                                        }

                                        // 1.19.3.0_SFR2954 : Compact div case
                                        if (CA.Main.CDataBuffer.iCCMode == 1 || CClsCallControl.GetCallControlInstance().CallControlDisplay == CA.Main.CEnum.CAContactLstDisp.OP_ICON_VIEW)
                                        {
                                            // Compact branch. It is taken when iCCMode is 1 or
                                            // when the contact list display is in icon view.
                                            CompactButtonImage(CallControlMode.Compact);
                                            // Without an active-call row for CallID, no buttons
                                            // are added in this branch, and the toggle image stays
                                            // Compact.
                                            dr = CClsCallControl.dtblActiveCall.Rows.Find(CallID);
                                            if (dr != null)
                                            {
                                                // All call actions are reset first, and write-memo
                                                // is the one action turned on. The held/not-held
                                                // rules below then add buttons back.
                                                this.tsTransferVM.Visible = false;
                                                this.tsRecordVM.Visible = false;
                                                this.tsHoldCall.Visible = false;
                                                this.tsParkCallAuto.Visible = false;
                                                this.tsParkCallManual.Visible = false;
                                                this.tsSendDTMF.Visible = false;
                                                this.tsSendFlash.Visible = false;
                                                this.tsTransferCall.Visible = false;
                                                this.tsMakeConference.Visible = false;
                                                this.tsWriteMemo.Visible = true;
                                                this.tsb_transferVM.Visible = false;
                                                this.tsb_recordVM.Visible = false;
                                                this.tsb_holdCall.Visible = false;
                                                this.tsb_autoParkCall.Visible = false;
                                                this.tsb_manualParkCall.Visible = false;
                                                this.tsb_SendDTMF.Visible = false;
                                                this.tsb_sendFlash.Visible = false;
                                                this.tsb_transferCall.Visible = false;
                                                this.tsb_makeConference.Visible = false;
                                                this.tsb_writeMemo.Visible = true;
                                                // A held call keeps only memo, and the compact
                                                // toggle is switched off.
                                                if (dr["dcIsHeld"].ToString() == Boolean.TrueString)
                                                {
                                                    CompactButtonVisibility = false;// w626106: disable CompactView during VM
                                                }
                                                else
                                                {
                                                    // CheckUTSupport is called twice, once for VM
                                                    // transfer and once for recording. Each result
                                                    // drives its own pair of buttons.
                                                    bool ret = CClsCallControl.CheckUTSupport();
                                                    this.tsTransferVM.Visible = ret;
                                                    this.tsb_transferVM.Visible = ret;

                                                    bool retRecVm = CClsCallControl.CheckUTSupport();
                                                    this.tsRecordVM.Visible = retRecVm;
                                                    this.tsb_recordVM.Visible = retRecVm;

                                                    String vmg = String.Empty;

                                                    // An empty VM group leaves the voice-mail buttons
                                                    // visible but disabled. Any non-empty group enables
                                                    // them.
                                                    vmg = CClsCallControl.GetCallControlInstance().GetVMGroup();
                                                    // Compared against String.Empty. A null group
                                                    // therefore takes the enabled branch here, whereas
                                                    // the iCCMode 0 branch treats null as empty.
                                                    if (vmg == String.Empty)
                                                    {
                                                        this.tsTransferVM.Enabled = false;
                                                        this.tsRecordVM.Enabled = false;
                                                        this.tsb_transferVM.Enabled = false;
                                                        this.tsb_recordVM.Enabled = false;
                                                    }
                                                    else
                                                    {
                                                        this.tsTransferVM.Enabled = true;
                                                        this.tsRecordVM.Enabled = true;
                                                        this.tsb_transferVM.Enabled = true;
                                                        this.tsb_recordVM.Enabled = true;
                                                    }

                                                    // 2013-09-09 Add UT Feature : only conference(edit disable)
                                                    if (CClsCallControl.GetCallControlInstance().CheckUTHoldType(CA.Main.CEnum.UTHoldType.Unknown))
                                                    {  
                                                        CompactButtonVisibility = false;                // w626106: disable CompactView during VM
                                                        // With the Unknown hold type, only conference can
                                                        // come back, and only when the conference list
                                                        // already has entries.
                                                        if (CClsCallControl.GetCallControlInstance().listConferenceList.Count > 0)
                                                        {
                                                            this.tsMakeConference.Visible = true;
                                                            this.tsb_makeConference.Visible = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Any other hold type restores the full set of
                                                        // in-call actions on both toolbars.
                                                        this.tsHoldCall.Visible = true;
                                                        this.tsParkCallAuto.Visible = true;
                                                        this.tsParkCallManual.Visible = true;
                                                        this.tsSendDTMF.Visible = true;
                                                        this.tsSendFlash.Visible = true;
                                                        this.tsTransferCall.Visible = true;
                                                        this.tsMakeConference.Visible = true;
                                                        this.tsb_holdCall.Visible = true;
                                                        this.tsb_autoParkCall.Visible = true;
                                                        this.tsb_manualParkCall.Visible = true;
                                                        this.tsb_SendDTMF.Visible = true;
                                                        this.tsb_sendFlash.Visible = true;
                                                        this.tsb_transferCall.Visible = true;
                                                        this.tsb_makeConference.Visible = true;
                                                    }
                                                }
                                            }
                                        }
                                        // 1.19.3.0_SFR2954 : HG N Memo div case
                                        else if (CA.Main.CDataBuffer.iCCMode == 0)
                                        {
                                            // Mode 0 branch. It records the choices in the
                                            // writeMemo, transferToVM, twoWayRec, holdCall,
                                            // parkAuto and transferCall fields instead of setting
                                            // the buttons' Visible here.
                                            dr = CClsCallControl.dtblActiveCall.Rows.Find(CallID);
                                            if(dr != null)
                                            {
                                                // Memo is recorded for every call that has an active
                                                // row, held or not.
                                                writeMemo = true;
                                                // object.Equals is true only when the cell holds the
                                                // boolean true. A string "True" or DBNull counts as
                                                // not held here, unlike the text comparisons used in
                                                // the other branches.
                                                if (!object.Equals(dr["dcIsHeld"], true))
                                                {
                                                    // Two separate UT-support calls decide the VM
                                                    // transfer and two-way recording flags.
                                                    transferToVM = CClsCallControl.CheckUTSupport();
                                                    twoWayRec = CClsCallControl.CheckUTSupport();

                                                    // Only the ts* voice-mail buttons are enabled or
                                                    // disabled in this branch. They are disabled for a
                                                    // null or empty VM group.
                                                    if (String.IsNullOrEmpty(CClsCallControl.GetCallControlInstance().GetVMGroup()))
                                                    {
                                                        this.tsTransferVM.Enabled = false;
                                                        this.tsRecordVM.Enabled = false;
                                                    }
                                                    else
                                                    {
                                                        this.tsTransferVM.Enabled = true;
                                                        this.tsRecordVM.Enabled = true;
                                                    }
                                                    // With the Unknown hold type, no hold, park or
                                                    // transfer flags are set, so these fields keep their
                                                    // previous values.
                                                    if (CClsCallControl.GetCallControlInstance().CheckUTHoldType(CA.Main.CEnum.UTHoldType.Unknown))
                                                    {
                                                        // do nothing
                                                    }
                                                    else
                                                    {
                                                        // These flags are only ever set to true here. A
                                                        // later Talking update will not clear them in this
                                                        // method.
                                                        holdCall = true;
                                                        parkAuto = true;
                                                        transferCall = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Shown for every Talking path, including doorphone, sensor and VM calls.
                        lblCallDuration.Visible = true;
                        this.duration.Visible = true;
                        break;
                    #endregion

                    // Called party busy, on an internal line or a CO line. Both states share the
                    // same handling, except for take-over.
                    case "Busy":
                    case "COBusy":
                        // If VM Call, Don't show Call duration timer
                        if ((strCallType == "Doorphone") || IsVMCall)
                        {
                            // No duration for doorphone or VM calls. Other busy calls leave the
                            // duration visibility as it was.
                            lblCallDuration.Visible = false;
                            this.duration.Visible = false;
                        }
                        else
                        {
                            // The same qualifying rule as Ringing (internal trunk or featureNo 5),
                            // but with "Other" excluded in the same condition.
                            if ((strTrunkUsed == "Internal" || featureNo == 5) && strCallType != "Other")// CO port (featureNo == 5) also displays the buttons SetCALLBack and SendWaitingCallTone
                            {
                                //Jira Redmine:#5521 - Last Name Check
                                StartChatChecking();

                                // One UT-support result drives callback, call-waiting tone and
                                // leave-message together.
                                bool supportStatus = CClsCallControl.CheckUTSupport();

                                this.tsSetCallBack.Visible = supportStatus;
                                this.tsb_SetCallBack.Visible = supportStatus;

                                this.tsWaitSendCallWaiting.Visible = supportStatus;
                                this.tsb_callwaiting.Visible = supportStatus;

                                this.tsLeaveMessageWaiting.Visible = supportStatus;
                                this.tsb_leaveMessageWaiting.Visible = supportStatus;
                                this.tsWriteMemo.Visible = true;
                                this.tsb_writeMemo.Visible = true;


                                #region Supervisor
                                // Supervisor tools appear only in supervisor mode and on ports
                                // other than CO or SIP_CO.
                                if (CA.Main.CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor &&
                                    CA.Main.CDataBuffer.Port_Type != CDataStrucMain.PortType.CO &&
                                    CA.Main.CDataBuffer.Port_Type != CDataStrucMain.PortType.SIP_CO)
                                {
                                    this.tsListenIn.Visible = true;
                                    this.tsOverride.Visible = true;
                                    this.tsb_listenIn.Visible = true;
                                    this.tsb_conferenceOverride.Visible = true;
                                    // Take-over needs the plain "Busy" state and featureNo other
                                    // than 5. For example, "COBusy" on featureNo 3 shows listen-in
                                    // and override but no take-over.
                                    if (status == "Busy" && featureNo != 5)
                                    {
                                        this.tsTakeOver.Visible = true;
                                        this.tsb_takeOver.Visible = true;
                                    }

                                }
                                #endregion
                            }
                        }
                        break;
                    // Called party in do-not-disturb. Only call-by-override can be added.
                    case "DND":
                        // Unlike Busy, call type "Other" is not excluded here.
                        if (strTrunkUsed == "Internal" || featureNo == 5)
                        {
                            //Jira Redmine:#5521 - Last Name Check
                            StartChatChecking();

                            // Override visibility follows UT support on both toolbars.
                            bool supportStatus = CClsCallControl.CheckUTSupport();

                            this.tsCallByOverride.Visible = supportStatus;
                            this.tsb_callbyOverride.Visible = supportStatus;
                        }
                        break;
                    #region NotValid
                    // Invalid destination. All caller details and the duration are cleared, and
                    // only hang-up remains.
                    case "NotValid":
                        tsStartChat.Visible = false;
                        tsb_startChat.Visible = false;
                        // Both the value labels and their captions are emptied, so no stale caller
                        // data stays on screen.
                        this.lblContactName.Visible = false;
                        this.lblCallExtension.Visible = false;
                        this.lblContactName.Text = "";
                        this.lblCallExtension.Text = "";
                        this.lblCallDuration.Visible = false;
                        this.duration.Visible = false;
                        this.lblCOLine.Text = string.Empty;                                                 //2.0.1.0_20151211_Track_00029
                        this.outsideLine.Text = string.Empty;
                        this.lblDirectIn.Text = string.Empty;                                               //2.0.1.0_20151211_Track_00029
                        this.directIn.Text = string.Empty;
                        this.lblCallFor.Text = string.Empty;                                                //2.0.1.0_20151211_Track_00029
                        this.callFor.Text = string.Empty;
                        break;
                    #endregion

                    #region Disconnected
                    // Keeps the hang-up-only baseline. Note that CheckStartChatAvailability
                    // returns false for this state.
                    case "Disconnected":
                        break;
                    #endregion
                    #region Hold
                    // A held call swaps hang-up for retrieve on both toolbars. The chat check
                    // still runs.
                    case "Hold":
                        StartChatChecking();

                        // This is the case that hides hang-up, replacing it with retrieve.
                        tsRetrieveCall.Visible = true;
                        tsHangUp.Visible = false;
                        tsb_retrieveCall.Visible = true;
                        tsb_hangup.Visible = false;
                        break;
                    #endregion
                    #region Conferenced
                    // Conference call. Memo and duration are shown; voice-mail transfer and
                    // recording are hidden.
                    case "Conferenced":
                        // Conference is offered again only to the initiator whose extension
                        // matches this client, and only when the port is not UT or SIP_UT.
                        if (GlobalData.CData.strInitiator == CA.Main.CDataBuffer.strExt && (CA.Main.CDataBuffer.Port_Type != CDataStrucMain.PortType.UT && CA.Main.CDataBuffer.Port_Type != CDataStrucMain.PortType.SIP_UT))
                        {
                            this.tsMakeConference.Visible = true;
                            this.tsb_makeConference.Visible = true;
                        }

                        // The chat check runs for every conferenced call, whoever initiated it.
                        StartChatChecking();
                        tsWriteMemo.Visible = true;
                        tsTransferVM.Visible = false;
                        tsRecordVM.Visible = false;
                        this.tsb_writeMemo.Visible = true;
                        this.tsb_transferVM.Visible = false;
                        this.tsb_recordVM.Visible = false;
                        // Duration is shown here because the baseline does not hide it for this
                        // state.
                        duration.Visible = true;                    //Track00005
                        lblCallDuration.Visible = true;
                        break;
                    #endregion
                    #region OffHook
                    // Keeps the hang-up-only baseline.
                    case "OffHook":
                        break;
                    #endregion
                }
                // A non-zero conference group overrides the per-state layout for grouped calls,
                // and it runs for any state.
                if (m_ConfGroupID != 0)
                {
                    RestructureUIForConference();
                }

                // Layouts are resumed in the same order they were suspended. Each
                // ResumeLayout(false) is paired with an explicit PerformLayout, so every container
                // is laid out once with its final Visible set.
                this.gbCallerInfo.ResumeLayout(false);
                this.gbCallerInfo.PerformLayout();
                this.pnlCallerInfoContent.ResumeLayout(false);
                this.pnlCallerInfoContent.PerformLayout();
                this.tableLayoutPanel2.ResumeLayout(false);
                this.tableLayoutPanel2.PerformLayout();
                this.tsOpCallControl.ResumeLayout(false);
                this.tsOpCallControl.PerformLayout();
                this.tableLayoutPanel3.ResumeLayout(false);
                this.tableLayoutPanel3.PerformLayout();
                // The control itself is resumed last, after every child container is settled.
                this.ResumeLayout(false);
                this.PerformLayout();

                // Called after layout so that the view setup sees the final button states.
                SetupCallControlView(false);
            }
        }
        // to change Start Chat button when current call is from OtherPBXCode
        private void StartChatChecking()
        {
            // Decides whether Start Chat should be on for the current caller, then pushes the
            // answer either to the console shadow or to the CCallControl registered for the call.
            // callID is found from the calling number.
            bool isConfUserAsHost = false;
            // This is the ID registered for the calling number in htActiveCalls. It may belong to
            // this control or to another one.
            string callID = CClsCallControl.FindSpecificCallID(strCallingNum);

            // Reads status, so it depends on the setter having stored the new state first.
            isConfUserAsHost = CheckStartChatAvailability();

            // When chat is available, who is updated depends on mode. Non-normal mode, or normal
            // mode on a server, goes to CheckStartChatCondition; plain normal mode updates the
            // shadow or the call control directly.
            if (isConfUserAsHost)
            {
                // Equivalent to "mode is not normal, or server mode is on".
                if ((CA.Main.CDataBuffer.CurrentCAMode != CA.Main.CEnum.CAMode.normal) || ((CA.Main.CDataBuffer.CurrentCAMode == CA.Main.CEnum.CAMode.normal) && CA.Main.CDataBuffer.boIsServerMode == true))
                {
                    // Server or special-mode path. The decision is handed over completely to
                    // CheckStartChatCondition.
                    CheckStartChatCondition();
                }
                else    // Normal Mode
                {
                    // If current user is As conf user then update start chat, Else view hanadler object.
                    if (CMain.myConsoleShadow != null)                                                 // if consoleshowdow is exist and we are get back home screen then we set values to conferenceuserform.
                        CA.Main.CMain.myConsoleShadow.UpdateStartChat(callID, true);                   // To update status on Switchingshowdow
                    else
                    {
                        // Without a console shadow, the Start Chat button is turned on only when
                        // the call ID is registered in htActiveCalls. Otherwise nothing is
                        // updated.
                        if (CMain.htActiveCalls.Contains(callID))
                            ((CCallControl)CMain.htActiveCalls[callID]).UpdateStartChatButton(true);
                    }
                }
            }
            else
            {
                // When chat is unavailable and there is no console shadow, nothing is changed
                // here. From the setter, the Start Chat buttons therefore stay hidden as the
                // baseline left them.
                if (CMain.myConsoleShadow != null)                                                     // if consoleshowdow is exist then disable start chat
                    CA.Main.CMain.myConsoleShadow.UpdateStartChat(callID, false);
            }
        }

        /// <summary>
        /// Returns whether the calling number can be chatted with. It tries sources in a fixed
        /// order and returns at the first hit: the server contact list (server and non-normal
        /// mode), the personal contact list, the extension group members, then the network contact
        /// lookup. For NotValid or Disconnected it always returns false.
        /// </summary>
        public bool CheckStartChatAvailability()
        {
            // Holds the row found by whichever lookup succeeded. Every successful internal lookup
            // returns straight away.
            DataRow drContactRowContactList = null;
            String strTime = string.Empty;
            bool isConfUserAsHost = false;

            // Passed by ref to the network lookup, starting as this client's own server ID.
            int serverAsc = CA.Main.CDataBuffer.OwnServerAscId;
            // The first gate is the call state. Ended or invalid calls never get chat.
            if (!status.Equals("NotValid") && !status.Equals("Disconnected"))
            {
                // The three contact sources below are tried only for internal calls. External
                // calls go straight to the network lookup.
                if (strTrunkUsed == "Internal")
                {
                    // The server contact list is consulted only in server mode while the mode is
                    // not normal.
                    if (CA.Main.CDataBuffer.boIsServerMode)
                    {
                        if (CA.Main.CDataBuffer.CurrentCAMode != CEnum.CAMode.normal)
                        {
                            // The contact type must be empty, PrivateList, ListMemberSynchronized
                            // or ListMemberManual, and the server list must be loaded.
                            if (CA.Main.CDataBuffer.g_dtServerComContactList != null && (strCAContactType.Equals(string.Empty) || strCAContactType.Equals(((int)CDataTableBasicInfo.COMContactListSourceType.PrivateList).ToString()) || strCAContactType.Equals(((int)CDataTableBasicInfo.COMContactListSourceType.ListMemberSynchronized).ToString()) || strCAContactType.Equals(((int)CDataTableBasicInfo.COMContactListSourceType.ListMemberManual).ToString())))
                            {
                                // If the server lookup finds no row, control falls through to the
                                // personal contact list.
                                drContactRowContactList = CA.Main.CScreen.SelectOwnOrNetworkComContact(strCallingNum, 1);
                                if (drContactRowContactList != null)
                                {
                                    // Boolean.Parse accepts only the text True or False,
                                    // case-insensitive, with surrounding spaces ignored. Any other
                                    // content, including a DBNull that becomes an empty string,
                                    // throws FormatException.
                                    isConfUserAsHost = Boolean.Parse(drContactRowContactList["blChatAvailable"].ToString());
                                    LoggerIF.CDebugLog.writeInfo("[CCallControl - CheckStartChatAvailability]: [2]Server Mode, IsChatAvailable:" + isConfUserAsHost.ToString() + "CallFromContactList :" + strCAContactType);
                                    return isConfUserAsHost;
                                }
                            }
                        }
                    }

                    // The personal list takes the same contact types, except PrivateList.
                    if (CA.Main.CDataBuffer.dtblContactList != null && (strCAContactType.Equals(string.Empty) || strCAContactType.Equals(((int)CDataTableBasicInfo.COMContactListSourceType.ListMemberSynchronized).ToString()) || strCAContactType.Equals(((int)CDataTableBasicInfo.COMContactListSourceType.ListMemberManual).ToString())))
                    {
                        // Any matching personal contact means chat is available. No
                        // blChatAvailable column is read on this path.
                        drContactRowContactList = Common.clsContactListOperation.m_singleton.GetPersonalContactDataRow(strCallingNum);
                        if (drContactRowContactList != null)
                        {
                            // For example, an internal caller found both here and in the extension
                            // group dictionary returns true at this point, and the dictionary is
                            // never checked.
                            isConfUserAsHost = true;
                            if (String.IsNullOrEmpty((strCAContactType)))
                                LoggerIF.CDebugLog.writeInfo("[CCallControl - CheckStartChatAvailability]: [1]Personal ContactCallFromContactList : NO");
                            else
                                LoggerIF.CDebugLog.writeInfo("[CCallControl - CheckStartChatAvailability]: [1]Personal ContactCallFromContactList :" + strCAContactType);
                            return isConfUserAsHost;
                        }
                    }

                    // Last internal source: being a known extension group member is enough for
                    // chat.
                    if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary != null)
                    {
                        // This is a lookup by exact key with the calling number.
                        if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strCallingNum))
                        {
                            isConfUserAsHost = true;
                            LoggerIF.CDebugLog.writeInfo("[CCallControl - CheckStartChatAvailability]: [4]Valid Extension");
                            return isConfUserAsHost;
                        }
                    }
                }

                // Reached by external calls, and by internal calls that no earlier source matched.
                if (drContactRowContactList == null)
                {
                    // The network lookup fills the row and may update serverAsc through ref. When
                    // it returns false, the answer is no chat.
                    if (DataAccess.clsNetworkOperationData.m_singleton.GetContactDataRowByExtensionNoFilteredWithPBXCode(strCallingNum, ref drContactRowContactList, ref serverAsc))
                    {
                        // The row's blChatAvailable decides the answer, parsed under the same
                        // Boolean.Parse rules as the server path.
                        isConfUserAsHost = Boolean.Parse(drContactRowContactList["blChatAvailable"].ToString());
                        LoggerIF.CDebugLog.writeInfo("[CCallControl - CheckStartChatAvailability]: [3]Network Server, IsChatAvailable:" + isConfUserAsHost.ToString());
                        return isConfUserAsHost;
                    }
                    else
                    {
                        // No network contact matches the calling number, so chat is unavailable.
                        isConfUserAsHost = false;
                        return isConfUserAsHost;
                    }
                }
                else
                {
                    isConfUserAsHost = false;
                    return isConfUserAsHost;
                }
            }
            else
            {
                if (drContactRowContactList != null)
                    drContactRowContactList.CancelEdit();
                // Returns the initial false for NotValid and Disconnected states.
                return isConfUserAsHost;
            }
        }
    }
}
