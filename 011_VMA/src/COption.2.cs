/*
 * Moves mailbox option values between the settings structure m_StructMBTI and the option form's
 * controls. The Load methods copy stored bytes into radio buttons, text boxes, combo boxes and
 * time frames, and the Save methods read the controls back into the same structure. Device
 * settings, the notification schedule and the email schedule each have one panel that is moved
 * onto whichever tab is selected. The fields m_iSelectedDeviceIndex and m_iSelectedDayIndex decide
 * which entries are read or written, and the byte 0xFF marks an empty or unused value in both
 * directions. On closing, SaveMailboxSettings first gathers the pages into the structure; then
 * changed client and server settings are saved, either directly after OK or after a Yes/No/Cancel
 * prompt.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace VMA
{
    public partial class COption : Form
    {
        /// <summary>
        /// Loads the device settings.
        /// </summary>
        private void LoadDeviceSettings()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // Holds the stored use mode after it has been widened to an int, so the switch below
            // can match it against 0, 1 and 2.
            int ivalue = 0;

            //Keep Current Tab Index

            m_iSelectedDeviceIndex = tabDevice.SelectedIndex;

            // All device tabs share the single pnlDevice panel. Adding it to the selected tab's
            // Controls moves it off the tab it was on, so the same text boxes and combo boxes
            // serve whichever device is selected.
            if (!tabDevice.SelectedTab.Controls.Contains(pnlDevice))
            {
                //Change Tab
                tabDevice.SelectedTab.Controls.Add(pnlDevice);
            }

            //Set Error If Error Occurs

            switch (m_ErrInfo.memLoc)
            {
                // The error is set or cleared only when the error location is one of these four
                // device locations. For any other location the current error display is left as it
                // is.
                case (short)EnmMemLoc.MPNI1A:
                case (short)EnmMemLoc.MPNI1B:
                case (short)EnmMemLoc.MPNI2A:
                case (short)EnmMemLoc.MPNI2B:
                    // mainLoc is compared with the device tab index, so the error shows only on
                    // the tab of the device it refers to.
                    if (m_ErrInfo.mainLoc == tabDevice.SelectedIndex)
                    {
                        //Set Error Message
                        SetError();
                    }
                    else
                    {
                        //Clear Error Message
                        ClearError();
                    }
                    break;
            }

            // byUseMode selects one of the three radio buttons. A value other than 0, 1 or 2
            // matches no case and leaves the radio buttons as they were.
            ivalue = Convert.ToInt16(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byUseMode);

            //Select Device Sub Setting
            switch (ivalue)
            {
                //Not Use
                case 0:
                    rdNotUse.Checked = true;
                    break;
                //Continuously
                case 1:
                    rdContinuously.Checked = true;
                    break;
                //Scheduled
                case 2:
                    rdScheduled.Checked = true;
                    break;
            }

            // Don't Save Notification Schedule Setting
            bSaveNotificationScheduleSettings = false;

            // Each device remembers its own last day tab in m_LastDayIndex, which
            // SaveDeviceSettings records. Switching devices therefore reopens the day that was
            // last shown for that device.
            tabSchedule.SelectedIndex = m_LastDayIndex[m_iSelectedDeviceIndex];

            LoadNotificationScheduleSettings();

            // Save Notification Schedule Settings
            bSaveNotificationScheduleSettings = true;

            // The stored bytes are used as combo box positions. SaveDeviceSettings writes
            // SelectedIndex back into the same fields.
            SetSelectedIndex(cmbNotificationType, m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byNtfTyp);
            SetSelectedIndex(cmbDeviceType, m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byPhnMode);

            // The stored phone number bytes are turned into text here. SaveDeviceSettings pads the
            // text to 32 characters before converting it back with GetPhoneNumberByte.
            txtDialNo.Text = GetPhoneNumber(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byPhnNum);
            // A stored 0xFF is shown as an empty box. In the other direction, SaveDeviceSettings
            // turns an empty box into 0xFF, so an unset value survives a load followed by a save.
            txtRetries.Text = m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byRtryCnt == 0xFF ? string.Empty : Convert.ToInt16(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byRtryCnt).ToString();
            txtBusyDelay.Text = m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byBusyDlyTm == 0xFF ? string.Empty : Convert.ToInt16(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byBusyDlyTm).ToString();
            txtNoAnswerDelay.Text = m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byNoAnsDlyTm == 0xFF ? string.Empty : Convert.ToInt16(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byNoAnsDlyTm).ToString();

            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Loads the notification schedule settings.
        /// </summary>
        private void LoadNotificationScheduleSettings()
        {
            // Each day has two schedule slots: mtsArg[day] holds the first time range and
            // mtsArg[day + 7] the second. A start hour of 0xFF in a slot means that range is
            // unused.
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // m_iSelectedDayIndex is shared with the email schedule loader, so it is reset here
            // from the notification day tabs before any slot is read.
            m_iSelectedDayIndex = tabSchedule.SelectedIndex;

            // pnlSchedule is shared by all day tabs and moved onto the selected one, just as
            // pnlDevice is for devices.
            if (!tabSchedule.SelectedTab.Controls.Contains(pnlSchedule))
            {
                tabSchedule.SelectedTab.Controls.Add(pnlSchedule);
            }

            // The second slot is tested first. If it is unused, the first slot decides between
            // None and One; if it is in use, the day is shown as Both, whatever the first slot
            // holds.
            if ((m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex + 7].byNtfSHh == 0xFF))
            {
                if (m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex].byNtfSHh == 0xFF)
                {
                    //None
                    rdNone.Checked = true;

                    // With no range in use, the time frame is reset to its defaults and no stored
                    // times are shown.
                    tfNotification.SetDefaultTime();
                }
                else
                {
                    //One
                    rdOne.Checked = true;

                    //set default time
                    tfNotification.SetTime(dtEnd1, MAX_TIME_HOUR, 59);	//set default time dtEnd1
                    //set actual time
                    tfNotification.SetTime(dtStart1, Convert.ToInt16(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex].byNtfSHh), Convert.ToInt16(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex].byNtfSMm));
                    // dtEnd1 is first set to MAX_TIME_HOUR:59 and then overwritten by the stored
                    // end. The end controls are always set after their start in this method.
                    tfNotification.SetTime(dtEnd1, Convert.ToInt16(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex].byNtfEHh), Convert.ToInt16(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex].byNtfEMm));
                }
            }
            else
            {
                //Both
                rdBoth.Checked = true;

                //set default time
                tfNotification.SetTime(dtEnd2, MAX_TIME_HOUR, 59);	//set default time dtEnd2
                // The first range's controls are reset to 00:00 before the stored values are
                // applied. This way, setting the second range does not meet a leftover first
                // range.
                tfNotification.SetTime(dtStart1, 0, 0);				//set default time dtStart1
                tfNotification.SetTime(dtEnd1, 0, 0);				//set default time dtEnd1

                //set actual time
                tfNotification.SetTime(dtStart2, Convert.ToInt16(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex + 7].byNtfSHh), Convert.ToInt16(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex + 7].byNtfSMm));
                // The second range is loaded before the first, so its start is already known when
                // the first range is set.
                tfNotification.SetTime(dtEnd2, Convert.ToInt16(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex + 7].byNtfEHh), Convert.ToInt16(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex + 7].byNtfEMm));
                // dtEnd1 is moved to the second range's start before dtStart1 changes. Its final
                // value is the stored first-range end, set right after dtStart1.
                tfNotification.SetTime(dtEnd1, dtStart2.Hour, dtStart2.Minute);
                tfNotification.SetTime(dtStart1, Convert.ToInt16(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex].byNtfSHh), Convert.ToInt16(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex].byNtfSMm));
                tfNotification.SetTime(dtEnd1, Convert.ToInt16(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex].byNtfEHh), Convert.ToInt16(m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex].byNtfEMm));
            }

            // In every branch exactly one of rdNone, rdOne and rdBoth is checked, and
            // SaveNotificationScheduleSettings reads these radio buttons to decide which slots to
            // write.
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Loads the email schedule settings.
        /// </summary>
        private void LoadEmailScheduleSettings()
        {
            // The email schedule has one entry per day tab, Emails[day], and a parallel per-day
            // reversal flag in m_Reversal.
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // This shares m_iSelectedDayIndex with the notification schedule. SaveMailboxSettings
            // therefore resets it from tabEmailSchedule before saving the email schedule.
            m_iSelectedDayIndex = tabEmailSchedule.SelectedIndex;

            if (!tabEmailSchedule.SelectedTab.Controls.Contains(pnlEmailSchedule))
            {
                tabEmailSchedule.SelectedTab.Controls.Add(pnlEmailSchedule);
            }

            // Only a stored 1 checks the box; any other byte leaves it unchecked.
            chkDelete.Checked = m_StructMBTI.emopinf.byAtcVfildels[m_iSelectedDayIndex] == 1 ? true : false;
            // m_Reversal holds the strings split from the client reversal flag in
            // LoadClientSettings. Only "1" counts as set.
            chkReversal.Checked = m_Reversal[m_iSelectedDayIndex] == "1" ? true : false;

            // The start-hour byte also carries the mode: 0xF0 means all day, 0xFF means not used,
            // and any other value is a real start hour.
            switch (m_StructMBTI.emopinf.Emails[m_iSelectedDayIndex].byNtfSHh)
            {
                // All day
                case 0xF0:
                    rdEmailAllDay.Checked = true;
                    tfEmail.SetDefaultTime();
                    // In the all-day and not-used cases the stored minutes are ignored. The time
                    // frame is reset and redrawn in the matching mode.
                    tfEmail.DrawTimeFrame(CTimeFrame.UseMode.AllDay);
                    break;
                // Not using
                case 0xFF:
                    rdEmailNotUse.Checked = true;
                    tfEmail.SetDefaultTime();
                    tfEmail.DrawTimeFrame(CTimeFrame.UseMode.NotUse);
                    break;
                // Scheduled
                default:
                    rdEmailScheduled.Checked = true;
                    // dtEnd starts at MAX_TIME_HOUR:59, and the stored times are applied after it.
                    tfEmail.SetTime(dtEnd, MAX_TIME_HOUR, 59);	//set default time dtEnd

                    //set actual time
                    if (IsReversal() == true)
                    {
                        // When IsReversal() is true, the stored range is shown the other way
                        // round. For example, a stored start of 22:00 and end of 06:00 appears
                        // with dtStart at 06:00 and dtEnd at 22:00. In this branch the checkbox is
                        // also set again from IsReversal, overriding the value read from
                        // m_Reversal above.
                        chkReversal.Checked = true;
                        tfEmail.SetTime(dtStart, Convert.ToInt16(m_StructMBTI.emopinf.Emails[m_iSelectedDayIndex].byNtfEHh), Convert.ToInt16(m_StructMBTI.emopinf.Emails[m_iSelectedDayIndex].byNtfEMm));
                        tfEmail.SetTime(dtEnd, Convert.ToInt16(m_StructMBTI.emopinf.Emails[m_iSelectedDayIndex].byNtfSHh), Convert.ToInt16(m_StructMBTI.emopinf.Emails[m_iSelectedDayIndex].byNtfSMm));
                    }
                    else
                    {
                        chkReversal.Checked = false;
                        tfEmail.SetTime(dtStart, Convert.ToInt16(m_StructMBTI.emopinf.Emails[m_iSelectedDayIndex].byNtfSHh), Convert.ToInt16(m_StructMBTI.emopinf.Emails[m_iSelectedDayIndex].byNtfSMm));
                        tfEmail.SetTime(dtEnd, Convert.ToInt16(m_StructMBTI.emopinf.Emails[m_iSelectedDayIndex].byNtfEHh), Convert.ToInt16(m_StructMBTI.emopinf.Emails[m_iSelectedDayIndex].byNtfEMm));
                    }
                    break;
            }

            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Loads the key assignment.
        /// </summary>
        private void LoadKeyAssignment()
        {
            // Each key owns four bytes of byKeyArg, starting at 4 × index. Key 2, for example,
            // uses bytes 8 to 11.
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            int ibyteLen = 4;

            // m_CmbKeyOpe and m_CmbKeyArg are indexed in step. One pass handles each key, and only
            // operations that take an argument write the argument combo.
            for (int index = 0; index < m_CmbKeyOpe.Length; index++)
            {
                //Select Operation
                switch (m_StructMBTI.pcussrv.byKeyOpe[index])
                {
                    //Do nothing
                    case (byte)EnmKeyOp.NoOption:
                        // The combo positions do not follow the enum order. Each case below sets
                        // its own fixed SelectedIndex, from 0 to 9.
                        m_CmbKeyOpe[index].SelectedIndex = 0;
                        break;
                    //Call extension
                    case (byte)EnmKeyOp.CallExtension:
                        m_CmbKeyOpe[index].SelectedIndex = 1;
                        // The four argument bytes of this key are shown as text produced by
                        // CCommon.GetHex.
                        m_CmbKeyArg[index].Text = CCommon.GetHex(m_StructMBTI.pcussrv.byKeyArg, ibyteLen * index, ibyteLen);
                        break;
                    //Transfer to hunting group
                    case (byte)EnmKeyOp.TransferToHuntingGroup:
                        m_CmbKeyOpe[index].SelectedIndex = 2;
                        m_CmbKeyArg[index].Text = CCommon.GetHex(m_StructMBTI.pcussrv.byKeyArg, ibyteLen * index, ibyteLen);
                        break;
                    //Repeat mesage
                    case (byte)EnmKeyOp.RepeatMessage:
                        m_CmbKeyOpe[index].SelectedIndex = 6;
                        break;
                    //Operator directory
                    case (byte)EnmKeyOp.OperatorDirectory:
                        m_CmbKeyOpe[index].SelectedIndex = 5;
                        // Only the first argument byte is used, and it is shown one higher than
                        // stored. A stored 0 appears as "1".
                        m_CmbKeyArg[index].Text = Convert.ToString(Convert.ToInt16(m_StructMBTI.pcussrv.byKeyArg[ibyteLen * index]) + 1);
                        break;
                    //Go to mailbox menu
                    case (byte)EnmKeyOp.GoToMailboxMenu:
                        m_CmbKeyOpe[index].SelectedIndex = 3;
                        break;
                    //Disconnect line(hang up)
                    case (byte)EnmKeyOp.DisconnectLine:
                        m_CmbKeyOpe[index].SelectedIndex = 4;
                        break;
                    //Custom service
                    case (byte)EnmKeyOp.CustomService:
                        m_CmbKeyOpe[index].SelectedIndex = 7;
                        // The first argument byte is used directly as the argument combo's
                        // position.
                        m_CmbKeyArg[index].SelectedIndex = Convert.ToInt16(m_StructMBTI.pcussrv.byKeyArg[ibyteLen * index]);
                        break;
                    //Answer For Hunting
                    case (byte)EnmKeyOp.AnswerForHunting:
                        m_CmbKeyOpe[index].SelectedIndex = 9;
                        break;
                    //Call HCI
                    case (byte)EnmKeyOp.CallHCI:
                        m_CmbKeyOpe[index].SelectedIndex = 8;
                        break;
                    //Any Invalid Values
                    default:
                        // An operation byte that matches no case is shown like NoOption, as
                        // position 0.
                        m_CmbKeyOpe[index].SelectedIndex = 0;
                        break;
                }
            }

            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Loads the client settings.
        /// </summary>
        private void LoadClientSettings()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // The checkbox is ticked only when the login mode is Automatic.
            chkAutoLogin.Checked = (CCommon.GetInstance.GetLoginMode() == CDefine.loginMode.Automatic);

            // load LogoutTimer
            int iLogoutTimer = CCommon.GetInstance.GetLogoutTimer();
            // The stored logout timer is a combo position. A value below 0, or not below
            // Items.Count, falls back to position 0. For example, with 5 items a stored 7 becomes
            // 0.
            if ((iLogoutTimer < 0) || (iLogoutTimer >= cmbLogoutTimer.Items.Count))
            {
                iLogoutTimer = 0;
            }
            cmbLogoutTimer.SelectedIndex = iLogoutTimer;

            // load Reversal Flag
            string sReversalFlag = CCommon.GetInstance.GetReversalFlag();
            // Splits a comma-separated string. Copying uses the shorter length, so extra entries
            // are dropped, and entries past the end of the string keep their earlier values in
            // m_Reversal.
            string[] sArray = sReversalFlag.Split(new char[] { ',' });
            // For example, "1,0" copied into a seven-slot m_Reversal fills only slots 0 and 1.
            Array.Copy(sArray, m_Reversal,
                        (sArray.Length < m_Reversal.Length)
                       ? sArray.Length : m_Reversal.Length);

            // set original settings
            m_OriginalSettings = new string[] { 
                                                    chkAutoLogin.Checked ? "1" : "0", 
                                                    "", 
                                                    "", 
                                                    "",
                                                    cmbLogoutTimer.SelectedIndex.ToString(), 
                                                    string.Join(",", m_Reversal),
                                                    };

            // m_OriginalSettings records the loaded client values in six slots: auto login as "1"
            // or "0", three empty strings, the logout timer position, and the reversal flags
            // joined again with commas.
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Sets the first focus.
        /// </summary>
        private void SetFirstFocus()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // Focus goes to the first control of the page whose tree node is selected. A node name
            // that matches no case leaves ActiveControl unchanged.
            switch (tvOptions.SelectedNode.Name)
            {
                case "Logon_and_Security":
                    ActiveControl = txtNewPassword;
                    break;
                case "Incomplete_Call_Handling":
                    ActiveControl = chkLeaveMessageA;
                    break;
                case "Notification_Parameters":
                    // For a radio pair, focus goes to the checked button. If the first is not
                    // checked, it goes to the second, even if neither is checked.
                    ActiveControl = rdEnable.Checked ? (Control)rdEnable : rdDisable;
                    break;
                case "Notification_Schedule":
                    // Three radio buttons are tried in order: rdNotUse, then rdContinuously,
                    // otherwise rdScheduled.
                    ActiveControl = rdNotUse.Checked ? (Control)rdNotUse : rdContinuously.Checked ? (Control)rdContinuously : rdScheduled;
                    break;
                case "Auto_Forwarding":
                    ActiveControl = rdActiveYes.Checked ? (Control)rdActiveYes : rdActiveNo;
                    break;
                case "E-mail_Options":
                    ActiveControl = rdEmailEnable.Checked ? (Control)rdEmailEnable : rdEmailDisable;
                    break;
                case "Personal_Custom_Service":
                    ActiveControl = cmbOpKey3;
                    break;
            }

            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Handles the FormClosing event of the Option control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        private void Option_FormClosing(object sender, FormClosingEventArgs e)
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            // The wait cursor stays up while the settings are checked and saved, and is set back
            // to Default after the decision.
            Cursor = Cursors.WaitCursor;

            // Without an owner, or after an idle timeout, the form closes with nothing gathered,
            // compared or saved.
            if ((Owner == null) || m_bIdleTimeOut)
            {
                CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
                return;
            }

            // The controls are copied into m_StructMBTI before the change checks, so the server
            // comparison sees the edits the user made on every page.
            SaveMailboxSettings();

            // Both checks run before any save, so each result reflects the state before saving
            // began.
            bool bIsClientChanged = IsClientSettingsChanged();
            bool bIsServerChanged = IsServerSettingsChanged();

            //************************************************************ import: operate OK Button

            if ((!bIsClientChanged) && (!bIsServerChanged))
            {
                e.Cancel = false;
            }
            else
            {
                // After OK, changes are saved without asking. Client settings are saved first, and
                // server settings are saved only if the client save succeeded.
                if (m_bIsOk)
                {
                    if (bIsClientChanged)
                    {
                        // A failed save sets Cancel, which keeps the form open.
                        e.Cancel = !SaveClientSettings();
                    }
                    if (!e.Cancel)
                    {
                        if (bIsServerChanged)
                        {
                            e.Cancel = !SaveServerSettings();
                        }
                    }
                }
                else
                {
                    // Without OK, the user is asked with message W000003. Yes saves in the same
                    // order as OK, No closes without saving, and Cancel keeps the form open.
                    switch (CErrorHandler.Instance.ShowGUIMsg("W000003", MessageBoxButtons.YesNoCancel))
                    {
                        case DialogResult.Yes:
                            if (bIsClientChanged)
                            {
                                e.Cancel = !SaveClientSettings();
                            }
                            if (!e.Cancel)
                            {
                                if (bIsServerChanged)
                                {
                                    e.Cancel = !SaveServerSettings();
                                }
                            }
                            break;
                        case DialogResult.No:
                            e.Cancel = false;
                            break;
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            break;
                    }
                }
            }

            //************************************************************ export: operate OK Button

            if (e.Cancel)
            {
                // When closing is cancelled, m_bIsOk is cleared. A later close attempt then
                // prompts instead of saving silently.
                m_bIsOk = false;
            }
            else
            {
                ((CVMA)Owner).OptionPage = tvOptions.SelectedNode.Name;
            }

            // On the successful path, the selected node's name has already been handed to the
            // owner, which is cast to CVMA, as OptionPage.
            Cursor = Cursors.Default;

            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Saves the mailbox settings.
        /// </summary>
        private void SaveMailboxSettings()
        {
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // Each flag byte below is built from eight bools. Element 0 becomes bit 0, and
            // CCommon.GetByte packs the BitArray into the byte.
            BitArray bitArray = null;
            byte[] bByte;

            //************************************************************ import: Incomplete Call Handling

            // byNoAnsIhFlg
            bitArray = new BitArray(new bool[]{
                                                        chkLeaveMessageA.Checked,
                                                        chkTransferExtA.Checked,
                                                        chkPageOwnerA.Checked,
                                                        chkNotifyOwnerA.Checked,
                                                        chkTransferOperatorA.Checked,
                                                        chkReturnTopA.Checked,
                                                        CCommon.GetBit(m_StructMBTI.icptNA, 6),
                                                        chkTransferCustomA.Checked
                                                    });

            // Bit 6 is copied from the current icptNA, so only the seven checkbox bits can change.
            // The field is written only when the packed byte differs.
            if (!m_StructMBTI.icptNA.Equals(CCommon.GetByte(bitArray)))
            {
                m_StructMBTI.icptNA = CCommon.GetByte(bitArray);
            }

            // byNoAnsIhTrsCstmNo
            if (chkTransferCustomA.Checked)
            {
                // The custom service number is stored one lower than typed. For example, "3" is
                // stored as 2, while an empty box or a value below 1 stores emihcNone. Text that
                // is not a number makes Convert.ToInt16 throw.
                m_StructMBTI.byIhTrsCstmNo[(int)EnmIhTrsCstmNo.emihcTranNat] =
                    (txtServiceNoA.TextLength == 0) || Convert.ToInt16(txtServiceNoA.Text) < 1 ? (byte)EnmIhCstm.emihcNone : Convert.ToByte(Convert.ToInt16(txtServiceNoA.Text) - 1);
            }

            // byBsyIhFlg
            bitArray = new BitArray(new bool[]{
                                                        chkLeaveMessageB.Checked,
                                                        chkTransferExtB.Checked,
                                                        chkPageOwnerB.Checked,
                                                        chkNotifyOwnerB.Checked,
                                                        chkTransferOperatorB.Checked,
                                                        chkReturnTopB.Checked,
                                                        CCommon.GetBit(m_StructMBTI.icptBsy, 6),
                                                        chkTransferCustomB.Checked
                                                   });

            // Same packing as for the no-answer flags, with bit 6 of icptBsy kept as it is.
            if (!m_StructMBTI.icptBsy.Equals(CCommon.GetByte(bitArray)))
            {
                m_StructMBTI.icptBsy = CCommon.GetByte(bitArray);
            }

            // byBsyIhTrsCstmNo
            if (chkTransferCustomB.Checked)
            {
                // Stored only when the busy custom transfer is checked; otherwise the earlier byte
                // stays.
                m_StructMBTI.byIhTrsCstmNo[(int)EnmIhTrsCstmNo.emihcTranBusy] =
                    (txtServiceNoB.TextLength == 0) || Convert.ToInt16(txtServiceNoB.Text) < 1 ? (byte)EnmIhCstm.emihcNone : Convert.ToByte(Convert.ToInt16(txtServiceNoB.Text) - 1);
            }

            //************************************************************ export: Incomplete Call Handling

            //************************************************************ import: Notification Parameters

            // byNtflg
            bool[] bit = new bool[] {
                                        rdEnable.Checked,
                                        CCommon.GetBit(m_StructMBTI.mwns.ntflg, (int)EnmNtFlg.notifyOwner),
                                        rdYes.Checked,
                                        CCommon.GetBit(m_StructMBTI.mwns.ntflg, (int)EnmNtFlg.advancedNotification),
                                        CCommon.GetBit(m_StructMBTI.mwns.ntflg, (int)EnmNtFlg.ntfSpsnCtl),
                                        CCommon.GetBit(m_StructMBTI.mwns.ntflg, (int)EnmNtFlg.ntfBRstCtl),
                                        CCommon.GetBit(m_StructMBTI.mwns.ntflg, (int)EnmNtFlg.ntfDevCtl),
                                        CCommon.GetBit(m_StructMBTI.mwns.ntflg, (int)EnmNtFlg.ntfWNSCtl)
                                    };
            // Only bit 0 (rdEnable) and bit 2 (rdYes) come from the form. The other six bits are
            // read back from the current ntflg, so they keep their values.
            bitArray = new BitArray(bit);
            // The callback mode's combo position is stored as the byte value on the next line.
            m_StructMBTI.mwns.ntflg = CCommon.GetByte(bitArray);

            // byPagCallNo
            m_StructMBTI.mwns.byPagCallNo = Convert.ToByte(cmbCallbackMode.SelectedIndex);

            // byDevNtfTimer
            m_StructMBTI.mwns.byDevNtfTimer[0] = (txtStartDelay.TextLength == 0) ? (byte)0xFF : Convert.ToByte(txtStartDelay.Text);
            // The four timer boxes fill slots 0 to 3. An empty box stores 0xFF, and a number above
            // 255 makes Convert.ToByte throw.
            m_StructMBTI.mwns.byDevNtfTimer[1] = (txtInterval1.TextLength == 0) ? (byte)0xFF : Convert.ToByte(txtInterval1.Text);
            m_StructMBTI.mwns.byDevNtfTimer[2] = (txtInterval2.TextLength == 0) ? (byte)0xFF : Convert.ToByte(txtInterval2.Text);
            m_StructMBTI.mwns.byDevNtfTimer[3] = (txtInterval3.TextLength == 0) ? (byte)0xFF : Convert.ToByte(txtInterval3.Text);

            // m_iSelectedDayIndex may still hold an email day index, so it is reset from the
            // notification day tab before SaveDeviceSettings indexes the schedule slots with it.
            m_iSelectedDayIndex = tabSchedule.SelectedIndex;
            // Only the currently selected device and day are written here.
            SaveDeviceSettings();

            //************************************************************ export: Notification Parameters

            //************************************************************ import: Auto-Forwarding

            // byAFwdFlg
            m_StructMBTI.atfw.byAFwdFlg = Convert.ToByte(rdActiveNo.Checked ? (byte)EnmAFwdFlg.Inactive : (byte)EnmAFwdFlg.Active);

            // byAFwdMbxAdr
            if (!CCommon.GetHex(m_StructMBTI.atfw.byAFwdMbxAdr).Equals(txtAFMbxNo.Text))
            {
                // The mailbox number is rewritten as 4 BCD bytes only when its hex text differs
                // from the box.
                m_StructMBTI.atfw.byAFwdMbxAdr = CCommon.GetBCD(txtAFMbxNo.Text, 4);
            }

            //wAFwdDlyTm
            m_StructMBTI.atfw.wAFwdDlyTm = Convert.ToUInt16(tudDelay.GetTime());

            // byAFwdMdFlg
            m_StructMBTI.atfw.byAFwdMdFlg = Convert.ToByte(rdMove.Checked ? (byte)EnmAFwdMdFlg.moveMode : (byte)EnmAFwdMdFlg.copyMode);

            //************************************************************ export: Auto-Forwarding

            //************************************************************ import: E-mail Options

            // btSendAtcVFil
            bit = new bool[]{
                                rdEmailEnable.Checked,
                                rdVoiceEnable.Checked,
                                CCommon.GetBit(m_StructMBTI.emopinf.btSendAtcVFil, 2),
                                CCommon.GetBit(m_StructMBTI.emopinf.btSendAtcVFil, 3),
                                CCommon.GetBit(m_StructMBTI.emopinf.btSendAtcVFil, 4), 
                                CCommon.GetBit(m_StructMBTI.emopinf.btSendAtcVFil, 5),
                                CCommon.GetBit(m_StructMBTI.emopinf.btSendAtcVFil, 6),
                                CCommon.GetBit(m_StructMBTI.emopinf.btSendAtcVFil, 7)
                            };
            // Bits 0 and 1 come from the email and voice radio buttons. Bits 2 to 7 are kept from
            // the current btSendAtcVFil.
            bitArray = new BitArray(bit);
            m_StructMBTI.emopinf.btSendAtcVFil = CCommon.GetByte(bitArray);

            // byUname64
            if (!CCommon.GetString(m_StructMBTI.emopinf.byUname).Equals(txtUsername.Text))
            {
                // The name is re-encoded into a fixed 64-byte ASCII field only when it changed;
                // the address below uses 128 bytes.
                m_StructMBTI.emopinf.byUname = CCommon.GetASCII(txtUsername.Text, 64);
            }

            // byEmailadr
            if (!CCommon.GetString(m_StructMBTI.emopinf.byEmailadr).Equals(txtEmailAdd.Text))
            {
                m_StructMBTI.emopinf.byEmailadr = CCommon.GetASCII(txtEmailAdd.Text, 128);
            }

            // Save E-mail Schedule Settings
            m_iSelectedDayIndex = tabEmailSchedule.SelectedIndex;
            // The day tab fields are reset so the email schedule is stored for the currently
            // selected day.
            SaveEmailScheduleSettings();

            //************************************************************ export: E-mail Options

            //************************************************************ import: Operator Assignment

            // byToutOpe
            m_StructMBTI.pcussrv.byToutOpe = Convert.ToByte(cmbNoInput.SelectedIndex);

            // byKeyOpe
            // byKeyArg
            // Save Key Assignment
            SaveKeyAssignment();

            //************************************************************ export: Operator Assignment

            //************************************************************ import: Operator Directory

            //byPCSOutDial
            bByte = CCommon.GetBCD(SignToHex(txtOutNo1.Text), 16);
            // The four outside numbers each take a 16-byte BCD block in byPCSOutDial, at offsets
            // 0, 16, 32 and 48.
            Array.Copy(bByte, 0x00, m_StructMBTI.pcussrv.byPCSOutDial, 0x00, 16);

            bByte = CCommon.GetBCD(SignToHex(txtOutNo2.Text), 16);
            Array.Copy(bByte, 0x00, m_StructMBTI.pcussrv.byPCSOutDial, 16, 16);

            bByte = CCommon.GetBCD(SignToHex(txtOutNo3.Text), 16);
            Array.Copy(bByte, 0x00, m_StructMBTI.pcussrv.byPCSOutDial, 16 * 2, 16);

            bByte = CCommon.GetBCD(SignToHex(txtOutNo4.Text), 16);
            Array.Copy(bByte, 0x00, m_StructMBTI.pcussrv.byPCSOutDial, 16 * 3, 16);

            //************************************************************ export: Operator Directory

            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Saves the device settings.
        /// </summary>
        private void SaveDeviceSettings()
        {
            // Only the device at m_iSelectedDeviceIndex and the day at m_iSelectedDayIndex are
            // written.
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // Not Use stores mode 0 and marks both of the current day's slots unused, leaving the
            // device's other fields untouched.
            if (rdNotUse.Checked)
            {
                // The slots are marked unused only for the current day, mtsArg[day] and mtsArg[day
                // + 7]; the other days keep their ranges.
                m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byUseMode = Convert.ToByte(0);
                m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex].byNtfSHh = 0xFF;
                m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex + 7].byNtfSHh = 0xFF;
            }
            else
            {
                m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byNtfTyp = Convert.ToByte(cmbNotificationType.SelectedIndex);
                m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byPhnMode = Convert.ToByte(cmbDeviceType.SelectedIndex);
                // The number is padded with spaces to 32 characters before GetPhoneNumberByte
                // converts it.
                m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byPhnNum = GetPhoneNumberByte(txtDialNo.Text.PadRight(32, ' '));
                // Empty boxes store 0xFF, which LoadDeviceSettings shows as empty again. Values
                // above 255 make Convert.ToByte throw.
                m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byRtryCnt = txtRetries.TextLength == 0 ? (byte)0xFF : Convert.ToByte(txtRetries.Text);
                m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byBusyDlyTm = txtBusyDelay.TextLength == 0 ? (byte)0xFF : Convert.ToByte(txtBusyDelay.Text);
                m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byNoAnsDlyTm = txtNoAnswerDelay.TextLength == 0 ? (byte)0xFF : Convert.ToByte(txtNoAnswerDelay.Text);

                // Continuously stores mode 1 and leaves the schedule slots as they are. Only
                // Scheduled also writes the day's time ranges.
                if (rdContinuously.Checked)
                {
                    m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byUseMode = Convert.ToByte(1);
                }
                else if (rdScheduled.Checked)
                {
                    m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].byUseMode = Convert.ToByte(2);
                    // The time ranges are written only in Scheduled mode, for the selected day.
                    SaveNotificationScheduleSettings();
                }
            }

            // The current day tab is remembered for this device, so LoadDeviceSettings can reopen
            // it.
            m_LastDayIndex[m_iSelectedDeviceIndex] = tabSchedule.SelectedIndex;

            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Saves the notification schedule settings.
        /// </summary>
        private void SaveNotificationScheduleSettings()
        {
            // Writes the current day's two slots from the radio buttons: None clears both, One
            // fills the first and clears the second, and Both fills both.
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // None marks both slots unused by setting their start hour to 0xFF. The minute bytes
            // are left as they were.
            if (rdNone.Checked)
            {
                m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex].byNtfSHh = 0xFF;
                m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex + 7].byNtfSHh = 0xFF;
            }
            else
            {
                int ihour = 0;

                // When Both is not checked and dtEnd1.Value(true) is 1440, the end hour is stored
                // as 24 instead of the control's hour. The minute is still taken from
                // dtEnd1.Minute.
                if (!(rdBoth.Checked) && dtEnd1.Value(true) == 1440)		//23h59m
                {
                    ihour = 24;
                }
                else
                {
                    // With Both, the first range's end hour is always taken from dtEnd1.Hour.
                    ihour = dtEnd1.Hour;
                }
                // The first slot is written the same way for One and Both.
                m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex].byNtfSHh = Convert.ToByte(dtStart1.Hour);
                m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex].byNtfSMm = Convert.ToByte(dtStart1.Minute);
                m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex].byNtfEHh = Convert.ToByte(ihour);
                m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex].byNtfEMm = Convert.ToByte(dtEnd1.Minute);

                // One clears the second slot's start hour, which is the test
                // LoadNotificationScheduleSettings uses to show One.
                if (rdOne.Checked)
                {
                    m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex + 7].byNtfSHh = 0xFF;
                }
                else if (rdBoth.Checked)
                {
                    ihour = 0;
                    // The same 1440 check is applied to the second range's end, so it too can be
                    // stored with hour 24.
                    if (dtEnd2.Value(true) == 1440)		//23h59m
                    {
                        ihour = 24;
                    }
                    else
                    {
                        ihour = dtEnd2.Hour;
                    }
                    // The second range goes into mtsArg[day + 7], which
                    // LoadNotificationScheduleSettings reads to show Both.
                    m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex + 7].byNtfSHh = Convert.ToByte(dtStart2.Hour);
                    m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex + 7].byNtfSMm = Convert.ToByte(dtStart2.Minute);
                    m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex + 7].byNtfEHh = Convert.ToByte(ihour);
                    m_StructMBTI.mwns.mpniArg[m_iSelectedDeviceIndex].mtsArg[m_iSelectedDayIndex + 7].byNtfEMm = Convert.ToByte(dtEnd2.Minute);
                }
            }

            // The ranges are taken as shown; no start is compared with its end before writing.
            CTracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }
    }
}
