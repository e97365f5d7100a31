/*
 * Handles the main screen's forward/do-not-disturb menu, its function-list drop-down, first-show
 * setup of auto idle, and mapped shortcut keys. ExecuteFwdDndFunction copies currentFwdDNDInfo
 * into tempFwdDND. It then picks which side to change (internal, external or both) from the
 * bExtLinkClicked and bIntLinkClicked flags, applies the clicked action and sends the result
 * through FunctionExecution.SetForwardDND. Before the menu is shown, UpdateFwdDndMenu relabels and
 * enables its items. In standalone mode it reads the user's own contact row; in server mode it
 * only requests the profile, and UpdateFwdDndMenuBasedOnContactAvailability labels the phone items
 * from the buffered profile. CScreen_KeyDown looks up the pressed key's mapping, drops key names
 * the current call state does not allow, and runs the matching call-control action.
 */
using CA.Functionlist;
using CA.SpeedDial;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;
using System.Linq;
using GlobalData;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using LoggerIF;
using CA.CallControl;
using Components.CCustomItems;
using Components.CForm;
using CA.CRM;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace CA.Main
{
    #region Container from server
    internal partial class CScreen : CPanelForm
    {

        /// <summary>
        /// Applies one forward/DND menu action. The cases read iIndex as 0 clear, 1 voicemail
        /// group, 2 mobile, 3 home, 4 secretary, 5 DND and 6 the advanced popup. Any exception is
        /// logged and swallowed, so nothing is sent if a step fails part way.
        /// </summary>
        private void ExecuteFwdDndFunction(int iIndex)
        {
            try
            {
                // RowIndex picks the side to change: 1 both, 2 external only, 3 internal only. It
                // stays 0 when neither link flag is set. Then no case branch matches, and
                // tempFwdDND is sent as copied, with any inactive side cleared.
                int? RowIndex = 0;
                string vmGroup = "";
                // Starting from a full copy of the current state means the side that is not
                // targeted is sent again unchanged rather than reset.
                tempFwdDND.intType = currentFwdDNDInfo.intType;
                tempFwdDND.extType = currentFwdDNDInfo.extType;
                tempFwdDND.intFwdStatus = currentFwdDNDInfo.intFwdStatus;
                tempFwdDND.extFwdStatus = currentFwdDNDInfo.extFwdStatus;
                tempFwdDND.intDialNumber = currentFwdDNDInfo.intDialNumber;
                tempFwdDND.extDialNumber = currentFwdDNDInfo.extDialNumber;

                // An inactive side is normalised to None with an empty number, so sending it
                // cannot switch on a stale type or destination left over in the current info.
                if (!currentFwdDNDInfo.intFwdStatus)
                {
                    tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.None;
                    tempFwdDND.intDialNumber = "";
                }
                if (!currentFwdDNDInfo.extFwdStatus)
                {
                    tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.None;
                    tempFwdDND.extDialNumber = "";
                }

                // Supplies the mobile, home and secretary numbers that cases 2 to 4 use as forward
                // targets.
                CDataStrucServerInfor.GetCAServerUserProfile getRecord = CDataBuffer.g_CaServerUserProfile;
                // Read once here and used as the destination for the voicemail action in case 1.
                vmGroup = CClsCallControl.GetCallControlInstance().GetVMGroup();

                // Without server mode, the numbers come from the user's own row in the contact
                // list, found by own server id and extension. If no row matches, the profile
                // values are used as they are.
                if (CDataBuffer.boIsServerMode == false)
                {
                    DataRow drRows = CDataBuffer.ContactListTableIndexer.FindFirstRow(CDataBuffer.OwnServerAscId, CDataBuffer.strExt);
                    if (drRows != null)
                    {
                        getRecord.phoneMobile = drRows["PhoneMobile"].ToString();
                        getRecord.phoneHome = drRows["PhoneHome"].ToString();
                        getRecord.phoneSecretary = drRows["PhoneSecretary"].ToString();
                    }
                }

                // The external link path decides whether the external change should carry the
                // internal side with it. RowIndex becomes 1 in four cases: both sides are DND,
                // both are inactive, both forward all to the same number, or both hold the same
                // NoAns, CallDelaySec or Busy type with the same number. Otherwise it becomes 2.
                // Example: internal FwdAll to 200 and external FwdExternalAll to 300 have
                // different numbers, so only the external side changes.
                if (bExtLinkClicked == true)     //if External is linked
                {
                    // Cleared at once so the flag only applies to this one action; it is cleared
                    // again at the end.
                    bExtLinkClicked = false;

                    if (((((currentFwdDNDInfo.intType == CDataStrucMain.IntFwdDNDType.DNDAll) &&     //Bottom is linked
                        (currentFwdDNDInfo.extType == CDataStrucMain.ExtFwdDNDType.DNDExternalAll))) ||
                        (!currentFwdDNDInfo.intFwdStatus && !currentFwdDNDInfo.extFwdStatus)))    //Both side Not linked
                    {
                        RowIndex = 1;
                    }
                    else if ((currentFwdDNDInfo.intType == CDataStrucMain.IntFwdDNDType.FwdAll) && (currentFwdDNDInfo.extType == CDataStrucMain.ExtFwdDNDType.FwdExternalAll) &&
                            (currentFwdDNDInfo.extFwdStatus && currentFwdDNDInfo.intFwdStatus && currentFwdDNDInfo.intDialNumber == currentFwdDNDInfo.extDialNumber)) //FwdAll : Bottom is linked
                    {
                        RowIndex = 1;
                    }
                    else if (((((currentFwdDNDInfo.intType == CDataStrucMain.IntFwdDNDType.FwdNoAns) &&      //FwdNoAns : Bottom is linked
                            (currentFwdDNDInfo.extType == CDataStrucMain.ExtFwdDNDType.FwdNoAns))) ||
                            ((currentFwdDNDInfo.intType == CDataStrucMain.IntFwdDNDType.FwdCallDelaySec) && (currentFwdDNDInfo.extType == CDataStrucMain.ExtFwdDNDType.FwdCallDelaySec)) ||      //FwdCallDelaySec : Bottom is linked
                            ((currentFwdDNDInfo.intType == CDataStrucMain.IntFwdDNDType.FwdBusy) && (currentFwdDNDInfo.extType == CDataStrucMain.ExtFwdDNDType.FwdBusy))) &&     //FwdBusy : Bottom is linked
                            (currentFwdDNDInfo.intDialNumber == currentFwdDNDInfo.extDialNumber))
                    {
                        RowIndex = 1;
                    }
                    else
                    {
                        RowIndex = 2;
                    }
                }
                else if (bIntLinkClicked == true)  //if Internal is linked
                {
                    bIntLinkClicked = false;
                    RowIndex = 3;
                }

                // The targeted sides are marked active before the switch, so every setting action
                // below sends them as enabled. Case 0 turns them off again, and case 6 sends
                // nothing.
                if (RowIndex == 1)
                {
                    tempFwdDND.intFwdStatus = true;
                    tempFwdDND.extFwdStatus = true;
                }
                else if (RowIndex == 2)
                {
                    tempFwdDND.extFwdStatus = true;
                }
                else if (RowIndex == 3)
                {
                    tempFwdDND.intFwdStatus = true;
                }


                switch (iIndex)//index of click toolStripMenu
                {
                    case 0: //CLR FWD
                        // Clearing resets type, status and number on the targeted sides only; an
                        // untargeted side keeps its copied state.
                        if (RowIndex == 1)
                        {
                            tempFwdDND.extFwdStatus = false;
                            tempFwdDND.intFwdStatus = false;
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.None;
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.None;
                            tempFwdDND.extDialNumber = "";
                            tempFwdDND.intDialNumber = "";
                        }
                        else if (RowIndex == 2)
                        {
                            tempFwdDND.extFwdStatus = false;
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.None;
                            tempFwdDND.extDialNumber = "";
                        }
                        else if (RowIndex == 3)
                        {
                            tempFwdDND.intFwdStatus = false;
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.None;
                            tempFwdDND.intDialNumber = "";
                        }
                        break;
                    case 1: //VM FWD
                        // Voicemail forwarding uses the unconditional forward types on each
                        // targeted side, with the voicemail group as destination.
                        if (RowIndex == 1)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.FwdExternalAll;
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.FwdAll;
                            tempFwdDND.extDialNumber = vmGroup;
                            tempFwdDND.intDialNumber = vmGroup;
                        }
                        else if (RowIndex == 2)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.FwdExternalAll;
                            tempFwdDND.extDialNumber = vmGroup;
                        }
                        else if (RowIndex == 3)
                        {
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.FwdAll;
                            tempFwdDND.intDialNumber = vmGroup;
                        }
                        break;
                    case 2: //FWD Phone Mobile
                        if (RowIndex == 1)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.FwdExternalAll;
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.FwdAll;
                            // The stored number passes through CDialModifier before becoming the
                            // destination, so the same raw number gives the same dial string on
                            // both sides.
                            tempFwdDND.extDialNumber = CDialModifier.GetInstance().ModifyPhoneNumber(getRecord.phoneMobile, "", false);
                            tempFwdDND.intDialNumber = CDialModifier.GetInstance().ModifyPhoneNumber(getRecord.phoneMobile, "", false);
                        }
                        else if (RowIndex == 2)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.FwdExternalAll;
                            tempFwdDND.extDialNumber = CDialModifier.GetInstance().ModifyPhoneNumber(getRecord.phoneMobile, "", false);
                        }
                        else if (RowIndex == 3)
                        {
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.FwdAll;
                            tempFwdDND.intDialNumber = CDialModifier.GetInstance().ModifyPhoneNumber(getRecord.phoneMobile, "", false);
                        }
                        break;
                    case 3: //FWD Phone Home
                        if (RowIndex == 1)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.FwdExternalAll;
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.FwdAll;
                            tempFwdDND.extDialNumber = CDialModifier.GetInstance().ModifyPhoneNumber(getRecord.phoneHome, "", false);
                            tempFwdDND.intDialNumber = CDialModifier.GetInstance().ModifyPhoneNumber(getRecord.phoneHome, "", false);
                        }
                        else if (RowIndex == 2)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.FwdExternalAll;
                            tempFwdDND.extDialNumber = CDialModifier.GetInstance().ModifyPhoneNumber(getRecord.phoneHome, "", false);
                        }
                        else if (RowIndex == 3)
                        {
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.FwdAll;
                            tempFwdDND.intDialNumber = CDialModifier.GetInstance().ModifyPhoneNumber(getRecord.phoneHome, "", false);
                        }
                        break;
                    case 4://FWD Phone Secretary
                        if (RowIndex == 1)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.FwdExternalAll;
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.FwdAll;
                            tempFwdDND.extDialNumber = CDialModifier.GetInstance().ModifyPhoneNumber(getRecord.phoneSecretary, "", false);
                            tempFwdDND.intDialNumber = CDialModifier.GetInstance().ModifyPhoneNumber(getRecord.phoneSecretary, "", false);
                        }
                        else if (RowIndex == 2)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.FwdExternalAll;
                            tempFwdDND.extDialNumber = CDialModifier.GetInstance().ModifyPhoneNumber(getRecord.phoneSecretary, "", false);
                        }
                        else if (RowIndex == 3)
                        {
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.FwdAll;
                            tempFwdDND.intDialNumber = CDialModifier.GetInstance().ModifyPhoneNumber(getRecord.phoneSecretary, "", false);
                        }
                        break;
                    case 5: //DND
                        // DND carries no destination, so the number on each targeted side is
                        // emptied.
                        if (RowIndex == 1)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.DNDExternalAll;
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.DNDAll;
                            tempFwdDND.extDialNumber = "";
                            tempFwdDND.intDialNumber = "";
                        }
                        else if (RowIndex == 2)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.DNDExternalAll;
                            tempFwdDND.extDialNumber = "";
                        }
                        else if (RowIndex == 3)
                        {
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.DNDAll;
                            tempFwdDND.intDialNumber = "";
                        }
                        break;
                    case 6: //Advance
                        // The advanced popup works from the current state; tempFwdDND is not sent
                        // for this index.
                        FwdDNDPopup(currentFwdDNDInfo);
                        break;
                    default: break;
                }

                // Index 6 and above skip the send, so only cases 0 to 5 reach the server.
                if (iIndex < 6)
                {
                    CA.Functionlist.FunctionExecution.SetForwardDND(tempFwdDND.intType, tempFwdDND.intDialNumber, tempFwdDND.extType, tempFwdDND.extDialNumber);
                }

                // Resetting both flags means the next menu action starts unlinked unless a link is
                // clicked again.
                RowIndex = null;
                bIntLinkClicked = false;
                bExtLinkClicked = false;

            }
            catch (Exception ex)
            {
                CErrorLog.writeError(String.Format("[Cscreen - ExecuteFwdDndFunction] {0}", ex.Message));
            }
        }

        /// <summary>
        /// Rebuilds the forward/DND menu before it is shown. Each label is reset to its base text
        /// first, so number suffixes added later do not pile up over repeated calls. Exceptions are
        /// logged and swallowed.
        /// </summary>
        public void UpdateFwdDndMenu()
        {
            try
            {
                // Puts the clear item first. It is removed again just below when the linked side
                // has nothing to clear.
                fwdDndMenu.Items.Insert(0, this.clearForwardDoNotDisturbToolStripMenuItem);
                this.clearForwardDoNotDisturbToolStripMenuItem.Text = CConstant.GetInstance.FS_CLRFWDDND;
                this.forwardPhoneMobileToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDPHONEMOBILE;
                this.forwardPhoneHomeToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDPHONEHOME;
                this.forwardPhoneSecretaryToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDPHONESECRETARY;
                this.forwardVMToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDVM;

                // External link on an inactive external side: the first item, the clear item just
                // inserted, is removed because there is no forwarding to clear.
                if (!currentFwdDNDInfo.extFwdStatus && bExtLinkClicked == true)
                {
                    fwdDndMenu.Items.RemoveAt(0);
                }
                if (!currentFwdDNDInfo.intFwdStatus && bIntLinkClicked == true)
                {
                    fwdDndMenu.Items.RemoveAt(0);
                }

                // In server mode the profile is requested by extension, and the phone items are
                // left for UpdateFwdDndMenuBasedOnContactAvailability. The standalone branch fills
                // them in directly here.
                if (CDataBuffer.boIsServerMode)
                {
                    CClientEngineClientIF.GetCAServerUserProfile(CDataBuffer.strExt);
                }
                else
                {
                    DataRow drRows = CDataBuffer.ContactListTableIndexer.FindFirstRow(CDataBuffer.OwnServerAscId, CDataBuffer.strExt);

                    // All four targets start disabled and are enabled only when a destination
                    // exists. An item whose number is missing can never be picked.
                    forwardPhoneHomeToolStripMenuItem.Enabled = false;
                    forwardPhoneMobileToolStripMenuItem.Enabled = false;
                    forwardPhoneSecretaryToolStripMenuItem.Enabled = false;
                    forwardVMToolStripMenuItem.Enabled = false;
                    // The group is fetched twice, once for the check and once for the label.
                    // Example: group 500 gives the base voicemail text plus " 500".
                    if (!string.IsNullOrEmpty(CClsCallControl.GetCallControlInstance().GetVMGroup()))
                    {
                        forwardVMToolStripMenuItem.Text = forwardVMToolStripMenuItem.Text + " " + CClsCallControl.GetCallControlInstance().GetVMGroup();
                        forwardVMToolStripMenuItem.Enabled = true;
                    }

                    // Each non-empty number is appended to its label and enables that item.
                    // Example: PhoneHome 2001 gives the base home text plus " 2001", enabled. An
                    // empty field leaves the item disabled with its base text.
                    if (drRows != null)
                    {
                        if (!string.IsNullOrEmpty(drRows["PhoneHome"].ToString()))
                        {
                            this.forwardPhoneHomeToolStripMenuItem.Text += " " + drRows["PhoneHome"];
                            forwardPhoneHomeToolStripMenuItem.Enabled = true;
                        }
                        if (!string.IsNullOrEmpty(drRows["PhoneMobile"].ToString()))
                        {
                            this.forwardPhoneMobileToolStripMenuItem.Text += " " + drRows["PhoneMobile"];
                            forwardPhoneMobileToolStripMenuItem.Enabled = true;
                        }
                        if (!string.IsNullOrEmpty(drRows["PhoneSecretary"].ToString()))
                        {
                            this.forwardPhoneSecretaryToolStripMenuItem.Text += " " + drRows["PhoneSecretary"];
                            forwardPhoneSecretaryToolStripMenuItem.Enabled = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[Cscreen - UpdateFwdDndMenu] " + ex.Message);
            }
        }

        /// <summary>
        /// Labels and enables the phone forward items from the buffered server profile. An item is
        /// enabled only when its number is non-empty and its availability flag is true. Example:
        /// mobile 0912 with pMobileAvail false is shown with the number but disabled. A missing
        /// number leaves its item disabled whatever the flag says.
        /// </summary>
        public void UpdateFwdDndMenuBasedOnContactAvailability(bool pHomeAvail, bool pMobileAvail, bool pSecretaryAvail)
        {
            // Labels are reset to base text first, so a repeat call does not append the numbers
            // twice.
            this.forwardPhoneMobileToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDPHONEMOBILE;
            this.forwardPhoneHomeToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDPHONEHOME;
            this.forwardPhoneSecretaryToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDPHONESECRETARY;
            this.forwardVMToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDVM;

            forwardPhoneHomeToolStripMenuItem.Enabled = false;
            forwardPhoneMobileToolStripMenuItem.Enabled = false;
            forwardPhoneSecretaryToolStripMenuItem.Enabled = false;
            forwardVMToolStripMenuItem.Enabled = false;

            CDataStrucServerInfor.GetCAServerUserProfile getRecord = CDataBuffer.g_CaServerUserProfile;

            if (!string.IsNullOrEmpty(getRecord.phoneHome))
            {
                this.forwardPhoneHomeToolStripMenuItem.Text += " " + getRecord.phoneHome;
                if (pHomeAvail)
                    forwardPhoneHomeToolStripMenuItem.Enabled = true;
                else
                    forwardPhoneHomeToolStripMenuItem.Enabled = false;
            }

            if (!string.IsNullOrEmpty(getRecord.phoneMobile))
            {
                this.forwardPhoneMobileToolStripMenuItem.Text += " " + getRecord.phoneMobile;
                if (pMobileAvail)
                    forwardPhoneMobileToolStripMenuItem.Enabled = true;
                else
                    forwardPhoneMobileToolStripMenuItem.Enabled = false;
            }

            if (!string.IsNullOrEmpty(getRecord.phoneSecretary))
            {
                this.forwardPhoneSecretaryToolStripMenuItem.Text += " " + getRecord.phoneSecretary;
                if (pSecretaryAvail)
                    forwardPhoneSecretaryToolStripMenuItem.Enabled = true;
                else
                    forwardPhoneSecretaryToolStripMenuItem.Enabled = false;
            }

            // Unlike UpdateFwdDndMenu, this check trims first, so a group of only spaces leaves
            // the voicemail item disabled.
            string vmGroup = CClsCallControl.GetCallControlInstance().GetVMGroup();
            if (null != vmGroup && !string.IsNullOrEmpty(vmGroup.Trim()))
            {
                forwardVMToolStripMenuItem.Text = forwardVMToolStripMenuItem.Text + " " + vmGroup;
                forwardVMToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// The clicked item's Tag picks the action. Negative tags open the built-in dialogs; any
        /// other tag is a function list row ID that is run and shown in the absent message icon.
        /// </summary>
        internal void dmFunctionList_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu closes before a dialog opens (under Mono it closes after the click only while the pointer is over it).
            dmFunctionList.DropDown.Close();
            switch (e.ClickedItem.Tag.ToString())
            {
                case "-1"://absent message switch
                    // Each dialog is created new, shown modally, and disposed after it closes. The
                    // refresh steps after ShowDialog therefore see the settings the user just
                    // saved.
                    functionPresetOption = new FunctionPresetOption();
                    CDebugLog.writeInfo("[Main] Open absent message option.");
                    functionPresetOption.ShowDialog();
                    CDebugLog.writeInfo("[Main] Close absent message option.");
                    // The option dialog may change the idle settings, so the interval and timer
                    // state are reapplied. An Auto_Idle value of 0 means auto idle is on.
                    UpdateIdleTimerInterval();
                    if ((int)CDataBuffer.dtblOption.Rows[0]["Auto_Idle"] == 0)
                    {
                        IdleTimer.Enabled = true;
                        bIsAutoIdleDisabled = false;
                    }
                    else
                    {
                        IdleTimer.Enabled = false;
                        bIsAutoIdleDisabled = true;
                    }

                    if (functionPresetOption != null)
                    {
                        functionPresetOption.Dispose();
                        functionPresetOption = null;
                    }
                    break;
                case "-2": //Function List Manager
                    functionPresetManager = new FunctionPresetManager();
                    CDebugLog.writeInfo("[Main] Open function preset manager.");
                    functionPresetManager.ShowDialog();
                    CDebugLog.writeInfo("[Main] Close function preset manager.");
                    // The preset manager can change functions and contacts, so both lists are
                    // rebuilt after it closes.
                    updateFunctionList();
                    updateContactList();
                    if (functionPresetManager != null)
                    {
                        functionPresetManager.Dispose();
                        functionPresetManager = null;
                    }
                    break;
                case "-3": //Function List Table setting
                    functionPresetPopup = new FunctionPresetPopup(popupDialogType.NewFunctionListType);
                    CDebugLog.writeInfo("[Main] Open new function list setting.");
                    functionPresetPopup.ShowDialog();
                    CDebugLog.writeInfo("[Main] Close new function list setting.");
                    updateFunctionList();
                    if (functionPresetPopup != null)
                    {
                        functionPresetPopup.Dispose();
                        functionPresetPopup = null;
                    }
                    break;
                case "-4":
                    // Tag -4 does nothing beyond closing the menu.
                    return;
                case "-5": //Schedule Display Message
                    // The schedule display is shown modally, but unlike the other dialogs it is
                    // not disposed or cleared here.
                    cScheduleDisplay = new CScheduleDisplay();
                    CDebugLog.writeInfo("[Main] Open Schedule Display.");
                    cScheduleDisplay.ShowDialog();
                    CDebugLog.writeInfo("[Main] Close Schedule Display.");
                    break;
                default:
                    // Builds a DataTable filter such as ID = '7' from the tag. The tag must match
                    // a row, because the first match is taken without a check.
                    string keyType = "ID = '";

                    keyType += e.ClickedItem.Tag;
                    keyType += "'";
                    DataRow dr = CDataBuffer.dtblFunctionList.Select(keyType)[0];

                    CA.Functionlist.FunctionExecution.ExecuteFunctionList(dr);
                    // In server mode the chosen function's name and sequence are also reported for
                    // this extension.
                    if (CDataBuffer.boIsServerMode)
                    {
                        CClientEngineClientIF.SetCAServerFunctionName(CDataBuffer.strExt, dr["FN_Name"].ToString(), (int)dr["Sequence"]);
                    }

                    // The icon's list holds the function name first, then an optional preset line
                    // chosen by AM_Mode. Customized messages repeat the function name, input
                    // presets use AM_Message, and no-ring uses the drop-down's text. Any other
                    // mode keeps the AM_Message value set just above.
                    List<string> tempAbsentMessageList = new List<string>();
                    tempAbsentMessageList.Add(dr["FN_Name"].ToString());

                    string preset = dr["AM_Message"].ToString();

                    switch ((int)dr["AM_Mode"])
                    {
                        case (int)popupDialogType.CustomizedMessageType:
                            preset = dr["FN_Name"].ToString();
                            break;
                        case (int)popupDialogType.InputPresetType:
                            preset = dr["AM_Message"].ToString();
                            break;
                        case (int)popupDialogType.NoRingType:
                            preset = dmFunctionList.Text.ToString();
                            break;
                    }

                    // An empty preset adds no second line, so the icon shows only the function
                    // name.
                    if (!string.IsNullOrEmpty(preset))
                    {
                        tempAbsentMessageList.Add(preset);
                    }
                    AbsentMessageIcon.GetInstance.UpdateFunctionList(tempAbsentMessageList, false);
                    dr = null;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Runs once the form is first shown. It selects the first contact, then sets up auto idle
        /// through a registered window message and an installed hook. Auto idle starts only when
        /// the hook installs and the Auto_Idle option is 0; otherwise bIsAutoIdleDisabled is set.
        /// </summary>
        private void CScreen_Shown(object sender, EventArgs e)
        {
            // Selecting row 0 and setting its Contact cell as current gives keyboard actions a
            // contact to work on. An empty list is skipped.
            if (dgvContactList.Rows.Count > 0)
            {
                dgvContactList.Rows[0].Selected = true;
                dgvContactList.CurrentCell = dgvContactList.Rows[0].Cells["Contact"];
            }
            WM_AUTOIDLE = RegisterWindowMessage("WM_PHONE_ASSISTANT_TO_IDLE_TRACKER");
            // RegisterWindowMessage returns 0 on failure. That is only logged here, and hook setup
            // still goes ahead.
            if (WM_AUTOIDLE == 0)
            {
                CErrorLog.writeError("[Auto Idle] Register WM_PHONE_ASSISTANT_TO_IDLE_TRACKER fail");
            }
            // A failed hook disables auto idle whatever the option says, so the timer is never
            // started without it.
            if (InstallHook(Handle, false))
            {
                if ((int)CDataBuffer.dtblOption.Rows[0]["Auto_Idle"] == 0)
                {
                    UpdateIdleTimerInterval();
                    IdleTimer.Enabled = true;
                    bIsAutoIdleDisabled = false;
                }
                else
                {
                    bIsAutoIdleDisabled = true;
                }
            }
            else
            {
                bIsAutoIdleDisabled = true;
                CErrorLog.writeError("Fail to Install hook for auto idle.");
            }


        }
        #region Web Function

        public void ContactGetFocus()
        {
            this.dgvContactList.Focus();
        }

        /// <summary>
        /// Brings the form back into selection when Windows Forms allows it.
        /// </summary>
        public void Console_RemoveCallRow(string callId)
        {
            if (CanSelect)
            {
                Select();
            }
        }

        #endregion

        /// <summary>
        /// Runs mapped shortcut keys. Nothing happens unless the LAN is connected and a key mapping
        /// exists; otherwise the key is only logged. The mapping is looked up by the KeyData
        /// string. The first switch drops key names not allowed in the current call state. The
        /// second switch runs the action, mostly only when neither the search box nor the dial box
        /// has focus.
        /// </summary>
        private void CScreen_KeyDown(object sender, KeyEventArgs e)
        {
            if (bIsLANConnected && GlobalData.CData.KeyMappingData.IsKeyMappingExist())
            {
                string phoneState = CClsCallControl.FindSpecificCallType(CDataBuffer.strCallState);
                GlobalData.DataStructure.clsKeyMapping KeyMappingItem = new GlobalData.DataStructure.clsKeyMapping();

                if (GlobalData.CData.KeyMappingData.GetKeyMappingByKeyID(e.KeyData.ToString(), KeyMappingItem))
                {
                    // Each state lists the key names it allows, and any other name returns at
                    // once. A state with no case, such as an unlisted one, lets every key through.
                    // Example: Group Page while Talking returns without action.
                    switch (CDataBuffer.strCallState.ToString())
                    {
                        // While ringing, Answer and Door are allowed but Pick Up is not.
                        case "Ringing":
                            switch (KeyMappingItem.KeyName.Trim())
                            {
                                case "Answer":
                                case "Release":
                                case "Door":
                                case "Park Retrieve":
                                case "Group Page":
                                case "Redial":
                                case "Speed Dial":
                                case "Forward/Do Not Disturb":
                                case "Account":
                                    break;
                                default:
                                    return;
                            }
                            break;
                        case "Busy":
                            switch (KeyMappingItem.KeyName.Trim())
                            {
                                case "Release":
                                case "Park Retrieve":
                                case "Group Page":
                                case "Redial":
                                case "Speed Dial":
                                case "Forward/Do Not Disturb":
                                case "Account":
                                    break;
                                default:
                                    return;
                            }
                            break;
                        case "Disconnected":
                        case "NotValid":
                        case "OffHook":
                        case "DND":
                            switch (KeyMappingItem.KeyName.Trim())
                            {
                                case "Release":
                                case "Park Retrieve":
                                case "Group Page":
                                case "Redial":
                                case "Speed Dial":
                                case "Forward/Do Not Disturb":
                                case "Account":
                                    break;
                                default:
                                    return;
                            }
                            break;
                        // Talking allows Door but not Group Page. Conferenced allows neither.
                        case "Talking":
                            switch (KeyMappingItem.KeyName.Trim())
                            {
                                case "Release":
                                case "Park Retrieve":
                                case "Redial":
                                case "Speed Dial":
                                case "Forward/Do Not Disturb":
                                case "Account":
                                case "Door":
                                    break;
                                default:
                                    return;
                            }
                            break;
                        case "Conferenced":
                            switch (KeyMappingItem.KeyName.Trim())
                            {
                                case "Release":
                                case "Park Retrieve":
                                case "Redial":
                                case "Speed Dial":
                                case "Forward/Do Not Disturb":
                                case "Account":
                                    break;
                                default:
                                    return;
                            }
                            break;
                        // An empty state counts as Idle. Idle is the only state that allows Pick
                        // Up, and it does not allow Release.
                        case "":
                        case "Idle":
                            switch (KeyMappingItem.KeyName.Trim())
                            {
                                case "Park Retrieve":
                                case "Group Page":
                                case "Redial":
                                case "Pick Up":
                                case "Speed Dial":
                                case "Forward/Do Not Disturb":
                                case "Account":
                                    break;
                                default:
                                    return;
                            }
                            break;
                        // During a broadcast only Release gets through.
                        case "Broadcasting":
                            switch (KeyMappingItem.KeyName.Trim())
                            {
                                case "Release":
                                    break;
                                default:
                                    return;
                            }
                            break;
                    }

                    // Most actions are skipped while the search box or dial box has focus, so keys
                    // typed there do not also trigger a call action. Answer is the exception and
                    // also marks the key handled.
                    switch (KeyMappingItem.KeyName.Trim())
                    {
                        case "Answer":
                            // The ringing call is answered whichever box has the focus. The key is
                            // taken here: Mono's combo box hands an untaken key on to its text box,
                            // whose preview would reach this handler and answer a second time.
                            CDebugLog.writeInfo("[CScreen_KeyDown] KeyAnswer");
                            KeyMapping_CallControlFunction(KeyMappingItem.KeyName.Trim(), string.Empty, string.Empty);
                            e.Handled = true;
                            break;

                        case "Release":
                            if (!tbSearchBox.Focused && !cbDialBox.Focused)
                            {
                                CDebugLog.writeInfo("[CScreen_KeyDown] KeyRelease");
                                CClsCallControl.GetCallControlInstance().HangUpOrDropCall();
                            }
                            break;

                        case "Park Retrieve":
                            if (!tbSearchBox.Focused && !cbDialBox.Focused && bIsLANConnected)
                            {
                                CDebugLog.writeInfo("[CScreen_KeyDown] KeyParkRetrieve");
                                CA.Function_Key.CFunctionKeyActions.ParkRetrieve();
                            }
                            break;

                        case "Group Page":
                            if (!tbSearchBox.Focused && !cbDialBox.Focused && bIsLANConnected)
                            {
                                CDebugLog.writeInfo("[CScreen_KeyDown] KeyGroupPage");
                                CA.Function_Key.CFunctionKeyActions.Paging(0);
                            }
                            break;

                        // Redial also needs a non-empty last dialed number, so nothing is dialled
                        // before a first call.
                        case "Redial":
                            if (!tbSearchBox.Focused && !cbDialBox.Focused)
                            {
                                if (!CDataBuffer.strLastDialedNum.Equals("") && bIsLANConnected)
                                {
                                    CDebugLog.writeInfo("[CScreen_KeyDown] KeyRedial");
                                    MakeCall(CDataBuffer.strLastDialedNum);
                                }
                            }
                            break;

                        case "Pick Up":
                            if (!tbSearchBox.Focused && !cbDialBox.Focused)
                            {
                                // Pick Up works only on the selected contact, and only when that
                                // contact's line is ringing.
                                if ((CDataStrucMain.LineStatus)(currentContact["ExtStatus"]) == CDataStrucMain.LineStatus.Ringing)
                                {
                                    CDebugLog.writeInfo("[CScreen_KeyDown] KeyPickup");
                                    ExecuteOperation(3);                                    
                                }
                            }
                            break;

                        case "Speed Dial":
                            // The speed dial window is created only when missing or disposed, and
                            // its call event is hooked only at creation. Reopening it does not add
                            // a second handler. A minimized window is restored before being shown
                            // and activated.
                            if (!tbSearchBox.Focused && !cbDialBox.Focused && bIsLANConnected && !CDataBuffer.boIsSpeedDialRestrict)
                            {
                                if (sd == null || sd.IsDisposed)
                                {
                                    CDebugLog.writeInfo("[CScreen_KeyDown] KeySpeedDial");
                                    sd = new CSpeedDial(m_FunctionKey);
                                    sd.SDMakeCall += new EventHandler<EventArgs<string>>(sd_SDMakeCall);
                                }
                                sd.Focus();
                                if (sd.WindowState == FormWindowState.Minimized)
                                {
                                    sd.WindowState = FormWindowState.Normal;
                                }
                                sd.Show();
                                sd.Activate();
                            }
                            break;
                        case "Forward/Do Not Disturb":
                            if (!tbSearchBox.Focused && !cbDialBox.Focused && bIsLANConnected)
                            {
                                CDebugLog.writeInfo("[CScreen_KeyDown] KeyFwdDnd");
                                FwdDNDPopup(currentFwdDNDInfo);
                            }
                            break;

                        case "Account":
                            if (!tbSearchBox.Focused && !cbDialBox.Focused && bIsLANConnected)
                            {
                                CDebugLog.writeInfo("[CScreen_KeyDown] KeyAccountCode");
                                CA.Function_Key.CFunctionKeyActions.AccountCode();                                
                            }
                            break;

                        case "Door":
                            if (!tbSearchBox.Focused && !cbDialBox.Focused && bIsLANConnected)
                            {
                                CDebugLog.writeInfo("[CScreen_KeyDown] KeyDoor");
                                // Constructing the Door object is the only call made for this key.
                                CA.Function_Key.Door DoorThread = new CA.Function_Key.Door();
                            }
                            break;
                    }
                }
            }
            else
            {
                CDebugLog.writeInfo("LANDisconnectedEvent received. Shortcut triggers at CScreen disabled.");
            }
        }
    }
}
