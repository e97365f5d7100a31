/*
 * Handles several jobs for one call-control window: releasing toolbar and status images, turning
 * mapped keys into call-function clicks, waiting for an Outlook contact-name lookup, opening
 * text-memo windows, laying out the icon or list view, and stopping a two-way recording. Key
 * presses go from ProcessCmdKey through the key-mapping table into KeyMapping_Function, which
 * chooses a toolbar button and passes it to CallFunction_Click. SetupCallControlView writes the
 * shared CallControlDisplay value, and KeyMapping_Function, CompactButtonImage and
 * CompactButtonVisibility read it. The m_bIsSpacePress flag links the Release key to
 * btnCompact_Click, and the CDataBuffer Outlook fields link GetOutlookName to whatever code fills
 * them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CA.Main;
using GlobalData;

using ClientEngine.Controller;
using LoggerIF;
using Components.CCustomItems;
using MultipleWindowPrompt;
using CA.Properties;
using System.Data;
using CA.TextMemo;
using GlobalData.DataStructure;


namespace CA.CallControl
{
    public partial class CCallControl : CBaseCallControl
    {
        /// <summary>
        /// Frees the window's graphics resources: both tooltip components and the image on every
        /// button of the list-view strip (ts names) and the icon-view strip (tsb_ names), then the
        /// call-status picture. Each object is disposed and then set to null, so the control no
        /// longer points at a disposed bitmap. A second call skips everything already cleared
        /// because of the null checks. The checks cover only the images, so every button field must
        /// still exist when this runs.
        /// </summary>
        private void GarbageCollect()
        {
            #region Garbage Collection
            // Main
            if (this.toolTipCallControl != null)
            {
                // The tooltip components are released before the button images. Setting the field
                // to null makes a repeat call skip this block.
                this.toolTipCallControl.Dispose();
                this.toolTipCallControl = null;
            }

            if (this.ttips_button != null)
            {
                this.ttips_button.Dispose();
                this.ttips_button = null;
            }

            // From here on the list-view buttons follow one pattern: dispose the image, then
            // detach it so painting never uses a disposed bitmap.
            if (this.tsSetCallBack.Image != null)
            {
                this.tsSetCallBack.Image.Dispose();
                this.tsSetCallBack.Image = null;
            }

            if (this.tsWaitSendCallWaiting.Image != null)
            {
                this.tsWaitSendCallWaiting.Image.Dispose();
                this.tsWaitSendCallWaiting.Image = null;
            }

            if (this.tsLeaveMessageWaiting.Image != null)
            {
                this.tsLeaveMessageWaiting.Image.Dispose();
                this.tsLeaveMessageWaiting.Image = null;
            }

            if (this.tsCallByOverride.Image != null)
            {
                this.tsCallByOverride.Image.Dispose();
                this.tsCallByOverride.Image = null;
            }

            if (this.tsTransferCall.Image != null)
            {
                this.tsTransferCall.Image.Dispose();
                this.tsTransferCall.Image = null;
            }

            if (this.tsHoldCall.Image != null)
            {
                this.tsHoldCall.Image.Dispose();
                this.tsHoldCall.Image = null;
            }

            if (this.tsMakeConference.Image != null)
            {
                this.tsMakeConference.Image.Dispose();
                this.tsMakeConference.Image = null;
            }

            if (this.tsParkCallAuto.Image != null)
            {
                this.tsParkCallAuto.Image.Dispose();
                this.tsParkCallAuto.Image = null;
            }

            if (this.tsParkCallManual.Image != null)
            {
                this.tsParkCallManual.Image.Dispose();
                this.tsParkCallManual.Image = null;
            }

            if (this.tsTransferVM.Image != null)
            {
                this.tsTransferVM.Image.Dispose();
                this.tsTransferVM.Image = null;
            }

            if (this.tsRecordVM.Image != null)
            {
                this.tsRecordVM.Image.Dispose();
                this.tsRecordVM.Image = null;
            }

            if (this.tsSendDTMF.Image != null)
            {
                this.tsSendDTMF.Image.Dispose();
                this.tsSendDTMF.Image = null;
            }

            if (this.tsSendFlash.Image != null)
            {
                this.tsSendFlash.Image.Dispose();
                this.tsSendFlash.Image = null;
            }

            if (this.tsListenIn.Image != null)
            {
                this.tsListenIn.Image.Dispose();
                this.tsListenIn.Image = null;
            }

            if (this.tsOverride.Image != null)
            {
                this.tsOverride.Image.Dispose();
                this.tsOverride.Image = null;
            }

            if (this.tsTakeOver.Image != null)
            {
                this.tsTakeOver.Image.Dispose();
                this.tsTakeOver.Image = null;
            }

            if (this.tsStartChat.Image != null)
            {
                this.tsStartChat.Image.Dispose();
                this.tsStartChat.Image = null;
            }

            if (this.tsWriteMemo.Image != null)
            {
                this.tsWriteMemo.Image.Dispose();
                this.tsWriteMemo.Image = null;
            }

            if (this.tsSplitCall.Image != null)
            {
                this.tsSplitCall.Image.Dispose();
                this.tsSplitCall.Image = null;
            }

            if (this.tsOpenDoor.Image != null)
            {
                this.tsOpenDoor.Image.Dispose();
                this.tsOpenDoor.Image = null;
            }

            if (this.tsHangUp.Image != null)
            {
                this.tsHangUp.Image.Dispose();
                this.tsHangUp.Image = null;
            }

            if (this.tsRetrieveCall.Image != null)
            {
                this.tsRetrieveCall.Image.Dispose();
                this.tsRetrieveCall.Image = null;
            }

            //Console
            if (this.tsb_SetCallBack.Image != null)
            {
                // The icon-view (console) buttons have the same layout as the list-view set above
                // and are released in the same way.
                this.tsb_SetCallBack.Image.Dispose();
                this.tsb_SetCallBack.Image = null;
            }

            if (this.tsb_callwaiting.Image != null)
            {
                this.tsb_callwaiting.Image.Dispose();
                this.tsb_callwaiting.Image = null;
            }

            if (this.tsb_leaveMessageWaiting.Image != null)
            {
                this.tsb_leaveMessageWaiting.Image.Dispose();
                this.tsb_leaveMessageWaiting.Image = null;
            }

            if (this.tsb_callbyOverride.Image != null)
            {
                this.tsb_callbyOverride.Image.Dispose();
                this.tsb_callbyOverride.Image = null;
            }

            if (this.tsb_transferCall.Image != null)
            {
                this.tsb_transferCall.Image.Dispose();
                this.tsb_transferCall.Image = null;
            }

            if (this.tsb_holdCall.Image != null)
            {
                this.tsb_holdCall.Image.Dispose();
                this.tsb_holdCall.Image = null;
            }

            if (this.tsb_makeConference.Image != null)
            {
                this.tsb_makeConference.Image.Dispose();
                this.tsb_makeConference.Image = null;
            }

            if (this.tsb_autoParkCall.Image != null)
            {
                this.tsb_autoParkCall.Image.Dispose();
                this.tsb_autoParkCall.Image = null;
            }

            if (this.tsb_manualParkCall.Image != null)
            {
                this.tsb_manualParkCall.Image.Dispose();
                this.tsb_manualParkCall.Image = null;
            }

            if (this.tsb_transferVM.Image != null)
            {
                this.tsb_transferVM.Image.Dispose();
                this.tsb_transferVM.Image = null;
            }

            if (this.tsb_recordVM.Image != null)
            {
                this.tsb_recordVM.Image.Dispose();
                this.tsb_recordVM.Image = null;
            }

            if (this.tsb_SendDTMF.Image != null)
            {
                this.tsb_SendDTMF.Image.Dispose();
                this.tsb_SendDTMF.Image = null;
            }

            if (this.tsb_sendFlash.Image != null)
            {
                this.tsb_sendFlash.Image.Dispose();
                this.tsb_sendFlash.Image = null;
            }

            if (this.tsb_listenIn.Image != null)
            {
                this.tsb_listenIn.Image.Dispose();
                this.tsb_listenIn.Image = null;
            }

            if (this.tsb_conferenceOverride.Image != null)
            {
                this.tsb_conferenceOverride.Image.Dispose();
                this.tsb_conferenceOverride.Image = null;
            }

            if (this.tsb_takeOver.Image != null)
            {
                this.tsb_takeOver.Image.Dispose();
                this.tsb_takeOver.Image = null;
            }

            if (this.tsb_startChat.Image != null)
            {
                this.tsb_startChat.Image.Dispose();
                this.tsb_startChat.Image = null;
            }

            if (this.tsb_writeMemo.Image != null)
            {
                this.tsb_writeMemo.Image.Dispose();
                this.tsb_writeMemo.Image = null;
            }

            if (this.tsb_splitCall.Image != null)
            {
                this.tsb_splitCall.Image.Dispose();
                this.tsb_splitCall.Image = null;
            }

            if (this.tsb_openDoor.Image != null)
            {
                this.tsb_openDoor.Image.Dispose();
                this.tsb_openDoor.Image = null;
            }

            if (this.tsb_hangup.Image != null)
            {
                this.tsb_hangup.Image.Dispose();
                this.tsb_hangup.Image = null;
            }

            if (this.tsb_retrieveCall.Image != null)
            {
                this.tsb_retrieveCall.Image.Dispose();
                this.tsb_retrieveCall.Image = null;
            }

            // Call Icon
            Release_pbCallStatusImage();
            #endregion
        }

        /// <summary>
        /// Releases only the call-status picture. It is a separate method so the icon can be
        /// cleared without touching the toolbar images, and GarbageCollect calls it as its last
        /// step.
        /// </summary>
        private void Release_pbCallStatusImage()
        {
            if (this.pbCallStatus.Image != null)
            {
                this.pbCallStatus.Image.Dispose();
                this.pbCallStatus.Image = null;
            }
        }

        /// <summary>
        /// Handles command keys before the focused control sees them. Alt+F4 is let through to
        /// close the window. A key whose name appears in the global key-mapping table runs its call
        /// function and is marked as handled. Every other key falls through to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // For the Alt+F4 combination, Keys.ToString gives the text "F4, Alt". The shared close
            // flag is set first, then the key goes to the base class so the normal close still
            // happens.
            if (keyData.ToString().Equals("F4, Alt"))
            {
                CDataBuffer.bCloseCallControl = true;
                return base.ProcessCmdKey(ref msg, keyData);
            }
            // The mapping table is keyed by the Keys enum name, so a combination like Ctrl+H is
            // looked up as "H, Control".
            string KeyValue = keyData.ToString();
            // Keys.Return and Keys.Enter have the same value, and the name that ToString picks for
            // it is forced to "Enter" here so the lookup matches the stored key ID.
            if (keyData == Keys.Return)
            {
                KeyValue = "Enter";
            }
            clsKeyMapping _keymapping = new clsKeyMapping();
            // GetKeyMappingByKeyID fills _keymapping when a match is found and returns whether one
            // was found.
            if (GlobalData.CData.KeyMappingData.GetKeyMappingByKeyID(KeyValue, _keymapping))
            {
                // Returning true only when a function actually ran means the key is swallowed. A
                // mapped key whose button is unavailable still reaches the base class.
                if (KeyMapping_Function(_keymapping.KeyName.Trim()))
                {
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Runs the call function named by a key mapping and returns true if it fired. Each case
        /// fires when the button for the current display is enabled and visible: the icon-view tsb_
        /// button in OP_ICON_VIEW, the ts button in OP_LIST_VIEW. In console or consoletrial mode
        /// it fires whatever the button state. The icon-view button is passed as sender in most
        /// cases. A name that matches no case returns false and is still logged.
        /// </summary>
        public bool KeyMapping_Function(string KeyName)
        {
            // The display mode is read once, from the shared call-control instance that
            // SetupCallControlView updates.
            CEnum.CAContactLstDisp iConsole = CClsCallControl.GetCallControlInstance().CallControlDisplay;
            bool bIsSpacePress = false;
            switch (KeyName)
            {
                case "Release":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_hangup.Enabled && tsb_hangup.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsHangUp.Enabled && tsHangUp.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        CallFunction_Click(tsb_hangup, new System.EventArgs());                       
                        // Only Release sets m_bIsSpacePress. The next btnCompact_Click then clears
                        // the flag and skips its own toggle once.
                        m_bIsSpacePress = true;
                        bIsSpacePress = true;
                    }
                    break;
                case "Transfer":
                // Both mapping names run the same transfer click.
                case "Automatic Unscreened Transfer for Operator Console":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_transferCall.Enabled && tsb_transferCall.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsTransferCall.Enabled && tsTransferCall.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        CallFunction_Click(tsb_transferCall, new System.EventArgs());
                        bIsSpacePress = true;
                    }
                    break;
                case "Hold":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_holdCall.Enabled && tsb_holdCall.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsHoldCall.Enabled && tsHoldCall.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        CallFunction_Click(tsb_holdCall, new System.EventArgs());
                        bIsSpacePress = true;
                    }
                    break;
                case "Conference":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_makeConference.Enabled && tsb_makeConference.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsMakeConference.Enabled && tsMakeConference.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        CallFunction_Click(tsb_makeConference, new System.EventArgs());
                        bIsSpacePress = true;
                    }
                    break;
                case "Auto Park":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_autoParkCall.Enabled && tsb_autoParkCall.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsParkCallAuto.Enabled && tsParkCallAuto.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        CallFunction_Click(tsb_autoParkCall, new System.EventArgs());
                        bIsSpacePress = true;
                    }
                    break;
                case "Manual Park":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_manualParkCall.Enabled && tsb_manualParkCall.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsParkCallManual.Enabled && tsParkCallManual.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        CallFunction_Click(tsb_manualParkCall, new System.EventArgs());
                        bIsSpacePress = true;
                    }
                    break;
                case "Message":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_leaveMessageWaiting.Enabled && tsb_leaveMessageWaiting.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsLeaveMessageWaiting.Enabled && tsLeaveMessageWaiting.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        // The message click runs only when strTrunkUsed is exactly "Internal". The
                        // result is set to true either way, so the key is consumed even when
                        // nothing was sent.
                        if (strTrunkUsed.Equals("Internal"))
                        {
                            CallFunction_Click(tsb_leaveMessageWaiting, new System.EventArgs());
                        }
                        bIsSpacePress = true;
                    }
                    break;
                case "Write Memo":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_writeMemo.Enabled && tsb_writeMemo.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsWriteMemo.Enabled && tsWriteMemo.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        CallFunction_Click(tsb_writeMemo, new System.EventArgs());
                        bIsSpacePress = true;
                    }
                    break;
                case "Transfer to Voice Mail":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_transferVM.Enabled && tsb_transferVM.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsTransferVM.Enabled && tsTransferVM.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        CallFunction_Click(tsb_transferVM, new System.EventArgs());                        
                        bIsSpacePress = true;
                    }
                    break;
                case "Split":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_splitCall.Enabled && tsb_splitCall.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsSplitCall.Enabled && tsSplitCall.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        CallFunction_Click(tsb_splitCall, new System.EventArgs());
                        bIsSpacePress = true;
                    }
                    break;
                case "Record to Voice Mail":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_recordVM.Enabled && tsb_recordVM.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsRecordVM.Enabled && tsRecordVM.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        CallFunction_Click(tsb_recordVM, new System.EventArgs());
                        bIsSpacePress = true;
                    }
                    break;
                case "Send Flash (EFA)":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_sendFlash.Enabled && tsb_sendFlash.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsSendFlash.Enabled && tsSendFlash.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        CallFunction_Click(tsb_sendFlash, new System.EventArgs());
                        bIsSpacePress = true;
                    }
                    break;
                case "Send Tone (DTMF)":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_SendDTMF.Enabled && tsb_SendDTMF.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsSendDTMF.Enabled && tsSendDTMF.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        CallFunction_Click(tsb_SendDTMF, new System.EventArgs());
                        bIsSpacePress = true;
                    }
                    break;
                case "Set Call Back":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_SetCallBack.Enabled && tsb_SetCallBack.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsSetCallBack.Enabled && tsSetCallBack.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        CallFunction_Click(tsb_SetCallBack, new System.EventArgs());
                        bIsSpacePress = true;
                    }
                    break;
                case "Call waiting tone":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_callwaiting.Enabled && tsb_callwaiting.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsWaitSendCallWaiting.Enabled && tsWaitSendCallWaiting.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        CallFunction_Click(tsb_callwaiting, new System.EventArgs());
                        bIsSpacePress = true;
                    }
                    break;
                case "Listen in":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_listenIn.Enabled && tsb_listenIn.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsListenIn.Enabled && tsListenIn.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        CallFunction_Click(tsb_listenIn, new System.EventArgs());
                        bIsSpacePress = true;
                    }
                    break;
                case "Override(Conference)":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_conferenceOverride.Enabled && tsb_conferenceOverride.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsOverride.Enabled && tsOverride.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        CallFunction_Click(tsb_conferenceOverride, new System.EventArgs());
                        bIsSpacePress = true;
                    }
                    break;
                case "Take Over":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_takeOver.Enabled && tsb_takeOver.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsTakeOver.Enabled && tsTakeOver.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        // The condition checks the icon-view Take Over button, but the list-view
                        // tsTakeOver button is the one passed as sender.
                        CallFunction_Click(tsTakeOver, new System.EventArgs());
                        bIsSpacePress = true;
                    }
                    break;
                case "Start Chat":
                    if ((iConsole == CEnum.CAContactLstDisp.OP_ICON_VIEW && tsb_startChat.Enabled && tsb_startChat.Visible)
                        || (iConsole == CEnum.CAContactLstDisp.OP_LIST_VIEW && tsStartChat.Enabled && tsStartChat.Visible) || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                        || (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                    {
                        // Like Take Over, Start Chat passes the list-view button tsStartChat as
                        // sender.
                        CallFunction_Click(tsStartChat, new System.EventArgs());
                        bIsSpacePress = true;
                    }
                    break;
            }
            // Every key name that reaches this method is logged, including names that matched no
            // case.
            CDebugLog.writeInfo("[CCallControl - Key Mapping : Key Apply] : " + KeyName);
            return bIsSpacePress;
        }

        /// <summary>
        /// Polls for the result of an Outlook name lookup through CDataBuffer. While OutlookResult
        /// is false it starts timerGetOutlook, whose Tick calls this method again. Once the result
        /// is true the timer is stopped, whether or not a name was found. The name is applied only
        /// when this window's call row exists and its shown extension equals the number the lookup
        /// was for.
        /// </summary>
        public void GetOutlookName()
        {
            try
            {
                if (CDataBuffer.OutlookResult)
                {
                    if (!string.IsNullOrEmpty(CDataBuffer.OutlookFindName))
                    {
                        // Rows.Find looks the call up by primary key, so dtblActiveCall must have
                        // one. Any exception here lands in the catch below and is logged.
                        DataRow drActiveCall = CClsCallControl.dtblActiveCall.Rows.Find(CallID);
                        if (drActiveCall != null)
                        {
                            if (lblCallExtension.Text.Equals(CDataBuffer.OutlookFindNumber))
                            {
                                // The found name replaces the contact label and makes it visible,
                                // for example a lookup for extension 2001 shows its Outlook name
                                // on the window showing 2001.
                                lblContactName.Text = CDataBuffer.OutlookFindName;
                                lblContactName.Visible = true;
                                CDebugLog.writeInfo("[CallControl] GetOutlookName=" + lblContactName.Text);

                                if (CClsCallControl.dtblActiveCall != null && CClsCallControl.dtblActiveCall.Rows.Count > 0)
                                {
                                    // Storing the flag and name on the call row keeps them with
                                    // the active-call data. AcceptChanges marks the row unchanged
                                    // afterwards.
                                    drActiveCall["dcOutLookFlag"] = true;
                                    drActiveCall["dcOutLookName"] = CDataBuffer.OutlookFindName;
                                    drActiveCall.AcceptChanges();
                                }
                                if (outlookNameObtain != null)
                                {
                                    // Subscribers of outlookNameObtain receive this window's
                                    // CallID with the found name.
                                    outlookNameObtain(this, new EventArgs<string, string>(CallID, CDataBuffer.OutlookFindName));
                                }
                                // The shared lookup fields are cleared only after a match. If the
                                // extension differs, the result is left in place for the next
                                // reader.
                                CDataBuffer.OutlookResult = false;
                                CDataBuffer.OutlookFindName = "";
                                CDataBuffer.OutlookFindNumber = "";
                            }
                            
                        }                        
                    }
                    // The timer stops once a result is available, even if the name was empty or no
                    // row matched.
                    timerGetOutlook.Stop();
                }
                else
                {
                    timerGetOutlook.Start();
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CCallControl - GetOutlookName] - " + ex.Message);
            }
        }

        /// <summary>
        /// Each tick re-checks the shared Outlook result. GetOutlookName stops the timer once a
        /// result arrives.
        /// </summary>
        private void timerGetOutlook_Tick(object sender, EventArgs e)
        {
            GetOutlookName();
        }

        /// <summary>
        /// Opens a text-memo window for a call and stores it in the shared frmTextMemo field. The
        /// window opens at the last memo position unless that position equals P_BuffLocation. In
        /// that case it asks CGetNextLocation for the next spot for a 420 by 185 window and resets
        /// P_BuffLocation to (0,0). Example: last position (100,200) with P_BuffLocation (100,200)
        /// moves the new memo, while P_BuffLocation (0,0) opens it at (100,200). Errors are logged,
        /// not thrown.
        /// </summary>
        public static void CallWriteMemo(string strExtNum, string strCallID, bool bLeaveMsgWaiting)
        {
            try
            {
                Point ptTmrLocation = new Point();
                Size szTmrSize = new System.Drawing.Size();
                // This size is used only to work out the next window location. It is not applied
                // to the memo form itself.
                szTmrSize.Width = 420;
                szTmrSize.Height = 185;

                frmTextMemo = new CTextMemo(strExtNum, strCallID, bLeaveMsgWaiting);
                ptTmrLocation = CDataBuffer.ptTMRLastPos;

                if (ptTmrLocation.X == CDataBuffer.P_BuffLocation.X && ptTmrLocation.Y == CDataBuffer.P_BuffLocation.Y)
                {
                    // Resetting P_BuffLocation after moving means only one memo opened at the same
                    // point is shifted.
                    ptTmrLocation = CGetNextWindowLocation.CGetNextLocation(CDataBuffer.ptTMRLastPos, szTmrSize);
                    CDataBuffer.P_BuffLocation.X = 0;
                    CDataBuffer.P_BuffLocation.Y = 0;
                }

                frmTextMemo.Location = ptTmrLocation;
                frmTextMemo.Show();
                frmTextMemo.BringToFront();

                // Records which call the most recent memo belongs to.
                CDataBuffer.strLastTMRCallerID = strCallID;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CCallControl - CallWriteMemo] - " + ex.Message);
            }
        }

        private void CallFunction_Activate(object sender, EventArgs e)
        {
        }

        #region Init Screen

        private void CCallControl_Activated(object sender, EventArgs e)
        { 
            
        }
        #endregion

        #region Regular Clean up
        private void CCallControl_Deactivate(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Only the window showing the most recently tracked call ID saves its position as the
        /// shared last call position. Other call windows can move without affecting it.
        /// </summary>
        private void CCallControl_LocationChanged(object sender, EventArgs e)
        {
            if (CDataBuffer.strLastCallID == lblCallID.Text)
            {
                CDataBuffer.ptCallLastPos = this.Location;
            }
        }
        #endregion
       
        /// <summary>
        /// Toggles CDataBuffer.iCCMode between 0 and 1, calling ClearConnectedButton when switching
        /// to 1. Any nonzero value goes back to 0. If the Release key has just set m_bIsSpacePress,
        /// this click only clears the flag and changes nothing else.
        /// </summary>
        private void btnCompact_Click(object sender, EventArgs e)
        {
            if (m_bIsSpacePress)
            {
                m_bIsSpacePress = false;
            }
            else
            {
                if (CDataBuffer.iCCMode == 0)
                {
                    CDataBuffer.iCCMode = 1;
                    ClearConnectedButton();
                }
                else
                {
                    CDataBuffer.iCCMode = 0;
                }

                // Only the Talking state is assigned again here. Every other CallOption value is
                // left untouched.
                switch (CallOption)
                {
                    case "Talking":
                        CallOption = "Talking";
                        break;
                }
            }
        }

        /// <summary>
        /// Lays out the window from the CC_DiplayMode column of the first options row, with a null
        /// column read as 0. It sets the shared display mode, and shows either the small-icon strip
        /// or the list toolbar. A mode value matching neither case changes nothing. For a
        /// conference group call it hides every button except chat and hang-up and shows the group
        /// name.
        /// </summary>
        public void SetupCallControlView(bool bModeChange)
        {
            int CC_ViewType = 0;
            // Rows[0] needs at least one options row; an empty table throws here.
            DataRow drOption = CDataBuffer.dtblOption.Rows[0];
            if (drOption != null)
            {
                if (drOption["CC_DiplayMode"] != DBNull.Value)
                    CC_ViewType = (int)drOption["CC_DiplayMode"];

                switch ((CEnum.CAContactLstDisp)CC_ViewType)
                {
                    case CEnum.CAContactLstDisp.OP_ICON_VIEW: //Operator Console Icon view mode
                        CClsCallControl.GetCallControlInstance().CallControlDisplay = CEnum.CAContactLstDisp.OP_ICON_VIEW;
                        tsOpCallControl.Visible = false;
                        btnCompact.Visible = false;
                        // When the mode changes during a Talking call, CallOption is assigned
                        // Talking again after the switch.
                        if (bModeChange && CallOption == "Talking")
                        {
                            CallOption = "Talking";
                        }

                        tsSmallIcon.Visible = true;

                        // A nonzero m_ConfGroupID marks a conference group call. The loop hides
                        // every visible button except start-chat and hang-up, matched by their
                        // control names. The cast in the loop expects every strip item to be a
                        // ToolStripButton.
                        if (m_ConfGroupID != 0)
                        {
                            foreach (ToolStripButton tsI in tsSmallIcon.Items)
                            {
                                if (tsI.Name.Equals("tsb_startChat")
                                    || tsI.Name.Equals("tsb_hangup")) continue;
                                else if (tsI.Visible) tsI.Visible = false;
                            }
                            btnCompact.Visible = false;

                            // The group name comes from the active-call row found by CallID. The
                            // label is shown only when the name is not empty and the label was
                            // hidden.
                            DataRow dr = CClsCallControl.dtblActiveCall.Rows.Find(CallID);
                            lblCallFor.Text = dr["dcConfGroupName"].ToString();
                            if ((!string.IsNullOrEmpty(lblCallFor.Text)) && (lblCallFor.Visible == false))
                            {
                                lblCallFor.Visible = true;
                                callFor.Visible = true;
                            }
                            // CancelEdit discards any pending edit on the row, which was only read
                            // here.
                            dr.CancelEdit();
                            dr = null;
                        }
                        break;
                    // The list view shows the full toolbar, and the compact button keeps its
                    // current visibility except for conference calls.
                    case CEnum.CAContactLstDisp.OP_LIST_VIEW: //Operator Console Normal View mode
                        CClsCallControl.GetCallControlInstance().CallControlDisplay = CEnum.CAContactLstDisp.OP_LIST_VIEW;
                        tsOpCallControl.Visible = true;
                        if (bModeChange && CallOption == "Talking")
                        {
                            CallOption = "Talking";
                        }

                        tsSmallIcon.Visible = false;

                        if (m_ConfGroupID != 0)
                        {
                            foreach (ToolStripButton tsI in tsOpCallControl.Items)
                            {
                                // Same filtering as the icon view, but using the list-view button
                                // names tsStartChat and tsHangUp.
                                if (tsI.Name.Equals("tsStartChat")
                                    || tsI.Name.Equals("tsHangUp")) continue;
                                else if (tsI.Visible) tsI.Visible = false;
                            }
                            btnCompact.Visible = false;

                            DataRow dr = CClsCallControl.dtblActiveCall.Rows.Find(CallID);
                            lblCallFor.Text = dr["dcConfGroupName"].ToString();
                            if ((!string.IsNullOrEmpty(lblCallFor.Text)) && (lblCallFor.Visible == false))
                            {
                                lblCallFor.Visible = true;
                                callFor.Visible = true;
                            }
                            dr.CancelEdit();
                            dr = null;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the compact button image for the given mode, but only in list view; in icon view
        /// the image is left as it is. A Black theme uses the white image so it stays visible, and
        /// any other theme uses the black one.
        /// </summary>
        private void CompactButtonImage(CallControlMode mode)
        {
            if (CClsCallControl.GetCallControlInstance().CallControlDisplay == CEnum.CAContactLstDisp.OP_LIST_VIEW)
            {
                switch (mode)
                {
                    case CallControlMode.Compact:
                        if (CData.ThemeSetting == CData.Theme.Black)
                        {
                            btnCompact.Image = Resources.compact2b_hide_white;
                        }
                        else
                        {
                            btnCompact.Image = Resources.compact2b_hide_Black;
                        }
                        break;
                    case CallControlMode.Expand:
                        if (CData.ThemeSetting == CData.Theme.Black)
                        {
                            btnCompact.Image = Resources.compact2b_expand_white;
                        }
                        else
                        {
                            btnCompact.Image = Resources.compact2b_expand_Black;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Write-only switch: the compact button is shown only when set to true while in list view.
        /// Any other case hides it.
        /// </summary>
        private bool CompactButtonVisibility
        {
            set
            {
                if (value && CClsCallControl.GetCallControlInstance().CallControlDisplay == CEnum.CAContactLstDisp.OP_LIST_VIEW)
                {
                    btnCompact.Visible = value;
                }
                else
                {
                    btnCompact.Visible = false;
                }
            }
        }

        /// <summary>
        /// Toolbar items have no tooltip of their own here, so the tooltip is placed on the whole
        /// tsSmallIcon strip using the hovered button's text. ToolTipText is used when AutoToolTip
        /// is set, otherwise Text. The check is for the exact type, so subclasses of
        /// ToolStripButton are ignored.
        /// </summary>
        private void CallItem_MouseEnter(object sender, EventArgs e)
        {
            if (sender.GetType().Equals(typeof(ToolStripButton)))
            {
                ToolStripButton tSB = (ToolStripButton)sender;
                ttips_button.SetToolTip(tsSmallIcon, (tSB.AutoToolTip) ? tSB.ToolTipText : tSB.Text);
            }
        }

        /// <summary>
        /// Clears every tooltip set through ttips_button when the window gains focus, so an old
        /// button tooltip does not stay on the strip.
        /// </summary>
        private void CCallControl_GotFocus(object sender, EventArgs e)
        {
            ttips_button.RemoveAll();
        }

        /// <summary>
        /// Recording counts as running when either toolbar's record button shows the stop-recording
        /// caption. In that case TwoWayRec is sent for this call with the extension, CallID and
        /// voice-mail group, and the method returns true. It returns false when neither caption
        /// matches or when the call throws, and the error is logged.
        /// </summary>
        public bool CheckAndStop2WayRec()
        {
            try
            {
                if (tsRecordVM.Text == CConstant.GetInstance.TS_STOPRECORDVM
                    || tsb_recordVM.Text == CConstant.GetInstance.TS_STOPRECORDVM)
                {
                    CClientEngineClientIF.TwoWayRec(CDataBuffer.strExt, CallID, GetVMGroupNumber);
                    CDebugLog.writeInfo("[CCallControl-CheckAndStop2WayRec] Stop 2WayRec of call ID=" + CallID);
                    return true;
                }
            }
            catch (Exception Ex)
            {
                CErrorLog.writeError("[CCallControl-CheckAndStop2WayRec]" + Ex.Message.ToString());
            }
            return false;
        }
    }
}
