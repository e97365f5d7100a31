/*
 * Routes context-menu clicks on the contact list to phone, contact, import/export, chat,
 * doorphone, conference, supervisor, forward/do-not-disturb and follow-me actions.
 * ToolStrip_ItemClicked first closes the menu chain, then switches on the clicked item's name and
 * hands an operation index to ExecuteOperation or ExecuteICDOperation, or calls a forward/DND or
 * follow-me helper. Those methods read a contact DataRow (the grid's current contact, or the
 * popup's row when the action came from a contact popup) and then call the client engine, a dialog
 * or the mail/browser helpers. Shared state lives in static CDataBuffer flags set before calls, in
 * bSetTooltip, which is switched off around long contact jobs, and in SearchText, which is cleared
 * after a call when a search is active. The rest of the file re-registers the global hot key,
 * opens the missed-call history window and places the forward/DND menu under its link labels.
 */
using LdapCommunicationsHelper;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Web;
using System.Windows.Forms;
using CA.Common;
using Components.CContactList;
using Components.CCustomItems;
using Components.CCustomTabControl;
using Components.CDialog;
using Components.CForm;
namespace CA.Main
{
    internal partial class CScreen : CPanelForm
    {
        #region execute operation
        /// <summary>
        /// Performs the contact operation numbered iIndex, from 0 to 23 (for example 0 calls the
        /// office phone, 6 deletes, 20 adds conference members); an index with no case does
        /// nothing. Any exception from a case is caught below and logged, so a missing column or a
        /// null row ends the action quietly instead of reaching the menu handler.
        /// </summary>
        private void ExecuteOperation(int iIndex, bool bIsContactPopup)
        {
            try
            {
                // This local shadows the field of the same name; after the popup check it holds
                // whichever row the action targets, and the cases that index "currentContact"
                // without "this." read this local.
                DataRow currentContact = this.currentContact;
                string contactName = string.Empty;
                // The own server's association id is the fallback; it is replaced by the contact's
                // PBXAssocId whenever a contact row is present, so calls go to the server that
                // contact belongs to.
                int idcontactAssocId = CDataBuffer.OwnServerAscId;
                if (bIsContactPopup)
                {
                    currentContact = this.CurrentContactPopupData;
                }
                if (currentContact != null)
                {
                    contactName = GetDisplayName(currentContact, CEnum.CAContactType.Personal);
                    //Contact from LDAP has no id - insufficient data in XML packet for one parameter
                    idcontactAssocId = (int)currentContact["PBXAssocId"];
                }
                // Cases that dial (0, 1, 2, 14) index the row directly, so with no contact
                // selected they throw and the catch logs the failure.
                switch (iIndex)
                {
                    case 0:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Phone Office");
                        // Dials the contact's office number and passes the association id found
                        // above, so the call is routed for that contact's server.
                        AutoTransferOrConfByOffhook(currentContact[(int)CEnum.CAContact.Phone_Office].ToString(), false, false, true, idcontactAssocId);
                        // A call placed while a search filter is active clears the search box so
                        // the full list returns afterwards.
                        if (bSearching)
                            SearchText = String.Empty;
                        break;

                    case 1:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Phone Mobile");
                        AutoTransferOrConfByOffhook(currentContact[(int)CEnum.CAContact.Phone_Mobile].ToString(), false, false, true, idcontactAssocId);
                        if (bSearching)
                            SearchText = String.Empty;
                        break;

                    case 2:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Phone Home");
                        AutoTransferOrConfByOffhook(currentContact[(int)CEnum.CAContact.Phone_Home].ToString(), false, false, true, idcontactAssocId);
                        if (bSearching)
                            SearchText = String.Empty;
                        break;

                    case 3:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Pick up incoming call");
                        // The pick-up flag is raised before the hold and the pick-up request, so
                        // it is already set while those run.
                        CDataBuffer.bIsPickUpCall = true;
                        // If a call is already in the talking state, that call is looked up by its
                        // type and put on hold first, leaving the line free to take the incoming
                        // call.
                        if (CDataBuffer.strCallState == "Talking")
                        {
                            string Id = CA.CallControl.CClsCallControl.FindSpecificCallType("Talking");
                            ClientEngine.Controller.CClientEngineClientIF.HoldCall(CDataBuffer.strExt, Id);
                        }
                        if (bIsContactPopup)
                        {
                            PickUpCallOperation(this.CurrentContactPopupData);
                        }
                        else
                        {
                            PickUpCallOperation(this.currentContact);
                        }
                        break;

                    case 4:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Modify contact Start");
                        // Modify and delete pass the popup row or the grid row explicitly rather
                        // than using the local above, with the same result for the chosen source.
                        DataRow ModifyContactInfo = null;
                        if (bIsContactPopup) ModifyContactInfo = this.CurrentContactPopupData;
                        else ModifyContactInfo = this.currentContact;

                        ModifyContactOperation(ModifyContactInfo);
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Modify contact End");
                        break;

                    case 5:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Add new contact Start");
                        AddNewContactOperation();
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Add new contact End");
                        break;

                    case 6:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Delete contact Start");
                        DataRow DeleteContactInfo = null;
                        if (bIsContactPopup) DeleteContactInfo = CurrentContactPopupData; else DeleteContactInfo = this.currentContact;

                        DeleteContactOperation(DeleteContactInfo, bIsContactPopup);
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Delete contact End");
                        break;

                    case 7:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Import contacts from PBX extension list");
                        // In server mode the contact list is requested from the server; m_CopyPBX
                        // then stays true after a successful request, and while it is true neither
                        // branch runs again until an import resets it.
                        if (CDataBuffer.boIsServerMode == true && CA.Contact.CCpyPBXList.GetInstance().m_CopyPBX == false)
                        {
                            if (ClientEngine.Controller.CClientEngineClientIF.GetCAServerComContactList() == false)
                            {
                                // A failed server request shows an error and leaves m_CopyPBX
                                // false, so the user can retry.
                                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PBXCOPYERR, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.Error);
                            }
                            else
                            {
                                CA.Contact.CCpyPBXList.GetInstance().m_CopyPBX = true;
                            }
                        }
                        else if (CA.Contact.CCpyPBXList.GetInstance().m_CopyPBX == false)
                        {
                            // Tooltips are switched off for the length of the local PBX copy and
                            // restored afterwards; if the copy throws, the catch block restores
                            // them instead.
                            bSetTooltip = false;
                            AddContactFromPBXExtensionPBXMode();
                            bSetTooltip = true;
                        }
                        break;

                    case 8:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Import contacts from CSV file");
                        // Importing resets the PBX-copy flag, which lets a later "copy from PBX"
                        // run again.
                        CA.Contact.CCpyPBXList.GetInstance().m_CopyPBX = false;
                        ImportToCSVTask(CEnum.DocumentType.CSV);
                        break;

                    case 9:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Export contacts to CSV file");
                        ExportToCSVTask(CEnum.DocumentType.CSV);
                        break;

                    case 10:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Leave Voice Message");
                        string strVMG = string.Empty;
                        // The leave-message flag is raised before dialing so the call is treated
                        // as a voice-message call; the target extension and the filtered
                        // voice-mail number come from the contact row.
                        CDataBuffer.bIsLeaveVM = true;
                        DataRow aowData = null;
                        //Softphone tab - Leave Voice Message menu - Start
                        if (bIsContactPopup)
                        {
                            aowData = this.CurrentContactPopupData;
                        }
                        else
                        {
                            aowData = this.currentContact;
                        }
                        if (aowData != null)
                        {
                            CDataBuffer.strLeaveVMExt = aowData["Phone_Office"].ToString();
                            // FilterVM turns the contact's Voice_Mail column into the number to
                            // dial; with no contact strVMG stays empty and MakeCall still runs
                            // with that empty string.
                            strVMG = CA.Common.clsContactListOperation.m_singleton.FilterVM(aowData["Voice_Mail"].ToString());
                            aowData = null;
                        }
                        //Softphone tab - Leave Voice Message menu - End
                        MakeCall(strVMG);
                        LoggerIF.CDebugLog.writeInfo("[Execute-Operation] Leave voice message to strVMG: " + strVMG);
                        break;

                    case 11:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Send email");
                        if (bIsContactPopup)
                        {
                            CA.Common.MailerInterface.GetInstance.StartEmailClient(CurrentContactPopupData["Email"].ToString());
                        }
                        else
                        {
                            CA.Common.MailerInterface.GetInstance.StartEmailClient(currentContact["Email"].ToString());
                        }
                        if (bSearching)
                            SearchText = String.Empty;
                        break;

                    case 12:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Web Access");
                        string url = "";
                        if (bIsContactPopup)
                        {
                            url = CurrentContactPopupData["th_URL"].ToString();
                        }
                        else
                        {
                            url = currentContact["th_URL"].ToString();
                        }
                        //user web page
                        CA.CallControl.CClsCallControl.OpenDefaultBrowser(url);
                        break;

                    case 13:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Start Chat");
                        // The context menu is closed before the chat window opens.
                        this.ContactRightMenu.Close();
                        String sExt = String.Empty;
                        int idcontactAssocId2 = 0;
                        if (bIsContactPopup)
                        {
                            sExt = CurrentContactPopupData[(int)CEnum.CAContact.Phone_Office].ToString();

                            // The association id is read again here from the chosen row so the
                            // chat is opened against the server that contact belongs to.
                            idcontactAssocId2 = (int)CurrentContactPopupData["PBXAssocId"];
                        }
                        else
                        {
                            sExt = currentContact[(int)CEnum.CAContact.Phone_Office].ToString();

                            idcontactAssocId2 = (int)currentContact["PBXAssocId"];
                        }
                        //identify which pbxassocid is currently chatting, if user right click on a contact from other
                        //server, you wont be able to chat with them as you dont know which server does he belongs to
                        //so we have to include the pbxassocid here to identify
                        OpenChatSession(sExt, false, idcontactAssocId2);
                        if (bSearching)
                            SearchText = String.Empty;
                        break;

                    case 14:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Phone Secretary");
                        AutoTransferOrConfByOffhook(currentContact[(int)CEnum.CAContact.Phone_Secretary].ToString(), false, false, true, idcontactAssocId);
                        if (bSearching)
                            SearchText = String.Empty;
                        break;

                    case 15:
                        string strPref = string.Empty;
                        if (bIsContactPopup)
                        {
                            strPref = CurrentContactPopupData[(int)CEnum.CAContact.Phone_Office].ToString();
                        }
                        else
                        {
                            strPref = currentContact[(int)CEnum.CAContact.Phone_Office].ToString();
                        }
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Register Chat call back " + strPref);
                        // The contact's office extension is added to the chat call-back list once;
                        // a second request for the same extension, or a request for the user's own
                        // extension, adds nothing. For example, with own extension "101",
                        // registering "102" twice leaves the list with one "102".
                        if (!CDataBuffer.ChatCallBackExtensionList.Contains(strPref) && !strPref.Equals(CDataBuffer.strExt))
                        {
                            CDataBuffer.ChatCallBackExtensionList.Add(strPref);
                        }
                        if (bSearching)
                            SearchText = String.Empty;
                        break;

                    case 16:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Doorphone");
                        string doorParameters = string.Empty;
                        // The doorphone number is the doorphone feature code followed by the
                        // contact's door number; see GetDoorphoneNo.
                        doorParameters = GetDoorphoneNo();
                        AutoTransferOrConfByOffhook(doorParameters, true, false, false);
                        break;

                    case 17:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Open Door");
                        // Only the first active call whose type is "Doorphone" gets the open-door
                        // command; with no active-call table or no doorphone call nothing is sent.
                        if (CA.CallControl.CClsCallControl.dtblActiveCall != null)
                        {
                            for (int mii = 0; mii < CA.CallControl.CClsCallControl.dtblActiveCall.Rows.Count; mii++)
                            {
                                if (CA.CallControl.CClsCallControl.dtblActiveCall.Rows[mii]["dcCallType"].ToString() == "Doorphone")
                                {
                                    string CallID = CA.CallControl.CClsCallControl.dtblActiveCall.Rows[mii]["id"].ToString();
                                    ClientEngine.Controller.CClientEngineClientIF.DoorOpen(CDataBuffer.strExt, CallID);
                                    break;
                                }
                            }
                        }
                        break;

                    case 18:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Delete Multiple contact-start");
                        // Tooltips are turned off while several contacts are deleted and turned
                        // back on afterwards, in the same way as the PBX copy.
                        bSetTooltip = false;
                        DeleteMultipleContactOperation();
                        bSetTooltip = true;
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Delete Multiple contact-end");
                        break;

                    case 19:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Send email-to-sms");
                        // With more than one selected row the email-to-SMS addresses are merged
                        // into one recipient string; a result longer than 256 characters shows a
                        // warning, and the mail client is still started with the full string (300
                        // characters, for example, gives the warning and then the mail window).
                        if (GetSelectedCell().Count > 1)
                        {
                            string sendtoAddr = mergeEmailToSMSAddress();
                            if (sendtoAddr.Length > 256)
                            {
                                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SMSMAXLIMIT, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Warning);
                            }
                            CA.Common.MailerInterface.GetInstance.StartEmailClient(sendtoAddr);
                        }
                        else
                        {
                            // With one row or none selected, the Email_To_SMS column of the chosen
                            // contact is used as the recipient.
                            if (bIsContactPopup)
                            {
                                CA.Common.MailerInterface.GetInstance.StartEmailClient(CurrentContactPopupData["Email_To_SMS"].ToString());
                            }
                            else
                            {
                                CA.Common.MailerInterface.GetInstance.StartEmailClient(currentContact["Email_To_SMS"].ToString());
                            }
                        }
                        if (bSearching)
                            SearchText = String.Empty;
                        break;

                    case 20:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Add Conference Member");
                        // Members can only be added while the conference room edit window is open;
                        // otherwise the method returns at once and nothing else in this case runs.
                        if (CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened == false)
                        {
                            LoggerIF.CDebugLog.writeInfo("[Main-Operation] Add Conference Member - Conference window no yet opened");
                            return;
                        }

                        DataRow conferenceContact = null;
                        bool errRaised = false;
                        if (bIsContactPopup)
                        {
                            conferenceContact = this.CurrentContactPopupData;
                            // errRaised is passed by reference so every failed addition sets it,
                            // and a single warning is shown at the end rather than one per member.
                            AddMemberToConference(conferenceContact, ref errRaised);
                        }
                        else
                        {
                            ArrayList aList = GetSelectedCell();

                            for (int iList = 0; iList < aList.Count; iList++)
                            {
                                DataGridViewRow dtRow = aList[iList] as DataGridViewRow;
                                // Each selected grid row is turned into a contact DataRow, added
                                // to the conference, and then has its pending edits cancelled so
                                // the retrieval leaves no changes on it.
                                conferenceContact = RetrieveCurrentContact(dtRow, null);
                                AddMemberToConference(conferenceContact, ref errRaised);
                                conferenceContact.CancelEdit();
                                dtRow = null;
                            }
                            aList = null;
                        }

                        if (errRaised)
                        {
                            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_ADDMEMBERGENERALERROR, CMessageBox.buttontype.OKOnly, "Communication Assistant", CMessageBox.iconType.Warning);
                        }
                        break;

                    case 21:
                        // Adding to My List runs only when exactly one My List tab exists, and
                        // uses that tab's ID; with zero or several tabs this case does nothing.
                        if (CDataBuffer.dtblMYListTab.Rows.Count == 1)
                        {
                            if (bIsContactPopup)
                            {
                                AddContactToMyList((int)CDataBuffer.dtblMYListTab.Rows[0]["ID"], CurrentContactPopupData);
                            }
                            else
                            {
                                ArrayList aList = GetSelectedCell();
                                // From the grid, all selected rows go to the list together, along
                                // with the type of the active My List tab.
                                AddContactToMyList((int)CDataBuffer.dtblMYListTab.Rows[0]["ID"], aList, tab_MyList.ActiveTab.TabType);
                            }
                        }
                        break;

                    case 22:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Export contacts to XML file");
                        ExportToCSVTask(CEnum.DocumentType.XML);
                        break;

                    case 23:
                        LoggerIF.CDebugLog.writeInfo("[Main-Operation] Import contacts from XML file");
                        CA.Contact.CCpyPBXList.GetInstance().m_CopyPBX = false;
                        ImportToCSVTask(CEnum.DocumentType.XML);
                        break;
                }
                currentContact = null;
            }
            catch (Exception e)
            {
                if (!bSetTooltip)
                {
                    //need to set tooltip from other class,otherwise error will take place in client machine where this contact belongs to other server user.
                    //reset tooltip to true
                    bSetTooltip = true;
                }
                // The log line records the index and the popup flag, so a failure can be traced to
                // the menu item that triggered it.
                LoggerIF.CErrorLog.writeError("[CScreen] ExecuteOperation(iIndex: " + iIndex + ", bIsContactPopup: " + bIsContactPopup.ToString() + ") - " + e.Message);
            }
        }

        /// <summary>
        /// Builds the number used to call a doorphone: the doorphone feature code from the dial
        /// modifier followed by the Door_No column of the grid's current contact. For example,
        /// feature code "9" and door number "2" give "92". It always reads the field
        /// this.currentContact, not a popup row.
        /// </summary>
        public string GetDoorphoneNo()
        {
            string strdoorNo = string.Empty;
            string strFeatNo = string.Empty;
            string result = string.Empty;
            strdoorNo = currentContact["Door_No"].ToString();
            strFeatNo = CA.CallControl.CDialModifier.GetInstance().GetFeatureNum((int)CEnum.CAFeature.Doorphone);
            result = strFeatNo + strdoorNo;
            return result;
        }

        /// <summary>
        /// Runs a supervisor action on the ICD group member in the current contact row: 1 redirect,
        /// 2 login, 10 logout, 11 listen-in, 12 override, 13 take-over; other indexes only reset
        /// the two fields below.
        /// </summary>
        private void ExecuteICDOperation(int iIndex)
        {
            // The pending ICD update number and the group-screen flag are cleared on every call;
            // only login or logout of the user's own extension sets the number again.
            CA.ICDGroup.ICD_Group.strUpdateICDNumber = "";
            bIsFromICDGroupScreen = false;
           
            string Ext = null;
            string CallID = string.Empty;
            switch (iIndex)
            {
                #region ICD Group Operations
                //redirect
                case 1:
                    // A new redirect dialog is built from the contact's office, mobile and home
                    // numbers when none exists or the old one is disposed; it is disposed and
                    // cleared after closing, so the next redirect always starts from the current
                    // contact.
                    if (Fm_DirectDialog == null || Fm_DirectDialog.IsDisposed)
                    {
                        Fm_DirectDialog = new CSupervisor.CRedirect(currentContact["Phone_Office"].ToString(), currentContact["Phone_Mobile"].ToString(), currentContact["Phone_Home"].ToString());
                        Fm_DirectDialog.ShowDialog();
                    }
                    else
                    {
                        Fm_DirectDialog.ShowDialog();
                    }
                    Fm_DirectDialog.Dispose();
                    Fm_DirectDialog = null;
                    break;

                //login
                case 2:
                    // An empty office number skips the login request; when the member is the
                    // user's own extension, strUpdateICDNumber records it before the request goes
                    // out with the ICD group extension.
                    Ext = currentContact["Phone_Office"].ToString();
                    if (Ext != null && Ext != "")
                    {
                        if (Ext.Equals(CDataBuffer.strExt))
                        {
                            CA.ICDGroup.ICD_Group.strUpdateICDNumber = Ext;
                        }
                        ClientEngine.Controller.CClientEngineClientIF.ICDGroupLogin(Ext, CDataBuffer.strICDExt);
                    }
                    break;

                //logout
                case 10:
                    // Logout follows the same rule as login: empty extensions are skipped and the
                    // user's own extension is recorded before the request.
                    Ext = currentContact["Phone_Office"].ToString();
                    if (Ext != null && Ext != "")
                    {
                        if (Ext.Equals(CDataBuffer.strExt))
                        {
                            CA.ICDGroup.ICD_Group.strUpdateICDNumber = Ext;
                        }
                        ClientEngine.Controller.CClientEngineClientIF.ICDGroupLogout(Ext, CDataBuffer.strICDExt);
                    }
                    break;
                 
               //Listen-in 
		        case 11:
                    Ext = currentContact["Phone_Office"].ToString();
                    // If the member has an active call, listen-in targets that call by id (true,
                    // no extension); without one it targets the extension instead (false, no call
                    // id).
                    CallID = CA.CallControl.CClsCallControl.FindSpecificCallID(Ext);
                    if (!string.IsNullOrEmpty(CallID))
                    {
                        ClientEngine.Controller.CClientEngineClientIF.ListenIn(CDataBuffer.strExt, true, "", CallID);
                    }
                    else
                    {
                        ClientEngine.Controller.CClientEngineClientIF.ListenIn(CDataBuffer.strExt, false, Ext, "");
                    }
                    break;
               
                //override
                case 12:
                    Ext = currentContact["Phone_Office"].ToString();
                    // Override picks its target the same way as listen-in: the active call id when
                    // one is found, otherwise the extension.
                    CallID = CA.CallControl.CClsCallControl.FindSpecificCallID(Ext);
                    if (!string.IsNullOrEmpty(CallID))
                    {
                        ClientEngine.Controller.CClientEngineClientIF.BusyOverride(CDataBuffer.strExt, true, "", CallID);
                    }
                    else
                    {
                        ClientEngine.Controller.CClientEngineClientIF.BusyOverride(CDataBuffer.strExt, false, Ext, "");
                    }
                    break; 
                    
                //take over
                case 13:
                    Ext = currentContact["Phone_Office"].ToString();
                    // Take-over passes the extension in both branches and adds the call id only
                    // when an active call was found.
                    CallID = CA.CallControl.CClsCallControl.FindSpecificCallID(Ext);
                    if (!string.IsNullOrEmpty(CallID))
                    {
                        ClientEngine.Controller.CClientEngineClientIF.TakeOver(CDataBuffer.strExt, true, Ext, CallID);
                    }
                    else
                    {
                        ClientEngine.Controller.CClientEngineClientIF.TakeOver(CDataBuffer.strExt, false, Ext, "");
                    }
                    break;
                #endregion
            }
        }

        #endregion

        /// <summary>
        /// Runs after a progress dialog ends and clears the state of whichever job was running.
        /// After an absent-status update the flag is cleared and the first contact row is selected
        /// when the list has rows; after an export the exported contact object is dropped, the
        /// export flag cleared and the counter reset to -1. The dialog reference is then set to
        /// null in both cases.
        /// </summary>
        private void UpdateProgressBarDipose()
        {
            try
            {
                if (CDataBuffer.boUpdateAbsent)
                {
                    CDataBuffer.boUpdateAbsent = false;

                    if (dgvContactList.Rows.Count > 0)
                    {
                        dgvContactList.Rows[0].Selected = true;
                    }
                }
                else if (CDataBuffer.bIsExporting)
                {
                    m_contact = null;
                    CDataBuffer.bIsExporting = false;
                    CDataBuffer.iExportCounter = -1;
                }
                if (ProgressBarDialog != null)
                {
                    ProgressBarDialog = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failure here does not disturb the form
                // that called it.
                LoggerIF.CErrorLog.writeError("[CScreen -UpdateContactAbsentMessageDipose]" + ex.Message.ToString());
            }
        }

        #region - Context Menu General function

        /// <summary>
        /// Handles clicks on every context menu of the screen by matching the clicked item's name;
        /// several names map to one operation because the same action appears in more than one
        /// menu. Names with no case, such as submenu parents, fall to the default and do nothing.
        /// </summary>
        private void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string strVMG = "";
            // The item's menu and those it hangs from close before a dialog opens (under Mono a menu closes after the click only while the pointer is over it); an item that opens a submenu leaves them open.
            if ((e.ClickedItem as ToolStripDropDownItem)?.HasDropDownItems != true)
                for (ToolStrip menu = e.ClickedItem.Owner; menu is ToolStripDropDown; menu = ((ToolStripDropDown)menu).OwnerItem?.Owner)
                    ((ToolStripDropDown)menu).Close();
            // The menus are already closed here, so any dialog opened by the operation below is
            // not covered by a menu still on screen.
            switch (e.ClickedItem.Name)
            {
                //"Call Phone - Office "
                case "callPhoneOfficeToolStripMenuItem":
                    ExecuteOperation(0);
                    break;

                ////"Call Phone - Mobile"
                case "callPhoneMobileToolStripMenuItem":
                    ExecuteOperation(1);
                    break;

                ////"Call Phone - Home"
                case "callPhoneHomeToolStripMenuItem":
                    ExecuteOperation(2);
                    break;

                ////"Pick up incoming call"
                case "pickUpTheIncomingCallToolStripMenuItem":
                case "pickToolStripMenuItem":
                    ExecuteOperation(3);
                    break;

                ////"Modify Contact"
                case "modifyContactToolStripMenuItem":
                case "viewAndModifyContactToolStripMenuItem":
                    ExecuteOperation(4);
                    break;

                ////"Add New Contact"
                case "addNewContactToolStripMenuItem1":
                case "addNewContactToolStripMenuItem2":
                case "addNewContactToolStripMenuItem":
                    ExecuteOperation(5);
                    break;

                ////"Delete Contact"
                case "deleteContactToolStripMenuItem1":
                case "deleteContactToolStripMenuItem":
                    ExecuteOperation(6);
                    break;

                ////"Copy contact list from PBX extension list" 
                case "copyContactListFromPBToolStripMenuItem":
                case "addContactListFromPBXToolStripMenuItem":
                case "copyContactListFromPBXExtensionListToolStripMenuItem":
                case "xExtensionListToolStripMenuItem":
                    ExecuteOperation(7);
                    break;
                
                    ////"Leave Voice Message"
                case "leaveVoiceMessageToolStripMenuItem":
                    ExecuteOperation(10);
                    break;

                ////"Start Chat"
                case "startChatToolStripMenuItem":
                    ExecuteOperation(13);
                    break;

                ////"Access WEB"
                case "accessWEBToolStripMenuItem":
                    ExecuteOperation(12);
                    break;

                ////"Send Email"
                case "sendEmailToolStripMenuItem":
                    ExecuteOperation(11);
                    break;

                ////Record My Message
                case "recordMyVoiceMessageToolStripMenuItem":
                    // Recording a personal message needs the voice-mail password dialog; only on
                    // OK is the voice-mail group number fetched, the record flag set and the call
                    // placed, and the dialog is disposed in every case.
                    CVMGPassword pwd = new CVMGPassword();
                    if (pwd.ShowDialog() == DialogResult.OK)
                    {
                        strVMG = CA.CallControl.CClsCallControl.GetCallControlInstance().GetVMGroup();
                        CDataBuffer.bIsRecordVM = true;
                        MakeCall(strVMG);
                    }
                    if (pwd != null)
                    {
                        pwd.Dispose();
                        pwd = null;
                    }
                    break;


                case "callVoiceMailToolStripMenuItem":
                    // strVMG is still empty on this path, since only the record branch assigns it.
                    CallVMOperation(strVMG);
                    break;

                case "displayMessageWaitingListToolStripMenuItem":
                    // The message-waiting window is shown modally; the message-waiting icon is
                    // refreshed after it closes so changes made in it are shown, then the window
                    // is disposed.
                    this.newMSWManager = new CA.Functionlist.MSWManager();
                    LoggerIF.CDebugLog.writeInfo("[Main] Open message waiting");
                    this.newMSWManager.ShowDialog();
                    LoggerIF.CDebugLog.writeInfo("[Main] Close message waiting");
                    UpdateMSWIcon();
                    if (this.newMSWManager != null)
                    {
                        this.newMSWManager.Dispose();
                        this.newMSWManager = null;
                    }
                    break;

                ////"Redirect"
                case "redirectToolStripMenuItem":
                    // ICD items pass their own index to ExecuteICDOperation; the numbers follow
                    // that method's switch, not the contact operation numbers.
                    ExecuteICDOperation(1);
                    break; 
                ////"Login"
                case "loginToolStripMenuItem":
                    ExecuteICDOperation(2);
                    break; 
                ////"Logout"
                case "logoutToolStripMenuItem":
                    ExecuteICDOperation(10);
                    break; 
                ////"Listen-in"
                case "listenInToolStripMenuItem":
                    ExecuteICDOperation(11);
                    break; 
                ////"Override"
                case "overrideToolStripMenuItem":
                    ExecuteICDOperation(12);
                    break; 
                ////"Take Over"
                case "takeOverToolStripMenuItem":
                    ExecuteICDOperation(13);
                    break; 

                #region Softphone tab - Call Secretary menu - start
                ////"Call Secretary"
                case "callPhoneSecretaryMoreButtonToolStripMenuItem":
                case "callPhoneSecretaryToolStripMenuItem":
                    ExecuteOperation(14);
                    break;
                #endregion

                #region Softphone Tab - FWD DND Menu Start
                ////Clear Forward/Do-not-disturb
                case "clearForwardDoNotDisturbToolStripMenuItem":
                        // Forward/DND items pass 0 to 6 to ExecuteFwdDndFunction, in the order
                        // clear, voice mail, mobile, home, secretary, do-not-disturb, advanced
                        // settings.
                        ExecuteFwdDndFunction(0);
                        break;
                    
                ////Forward VM
                case "forwardVMToolStripMenuItem":
                        ExecuteFwdDndFunction(1);
                        break;
                    
                ////Forward to Phone Mobile
                case "forwardPhoneMobileToolStripMenuItem":
                        ExecuteFwdDndFunction(2);
                        break;

                ////Forward to Phone Home
                case "forwardPhoneHomeToolStripMenuItem":
                        ExecuteFwdDndFunction(3);
                        break;
                    
                ////Forward to Phone Secretary
                case "forwardPhoneSecretaryToolStripMenuItem":
                        ExecuteFwdDndFunction(4);
                        break;
                    
                ////Do not disturb
                case "doNotDisturbToolStripMenuItem":
                        ExecuteFwdDndFunction(5);
                        break;
                    
                ////Advanced Setting
                case "advancedSettingToolStripMenuItem":
                        ExecuteFwdDndFunction(6);
                        break;
                #endregion 

                ////Chat Call Back
                case "chatCallBackToolStripMenuItem":
                    ExecuteOperation(15);
                    break;

                ////"Call Doorphone" 
                case "callDoorphoneToolStripMenuItem":
                    ExecuteOperation(16);
                    break;

                ////"Open Door" 
                case "openDoorToolStripMenuItem":
                case "openDoorToolStripMenuItem1":
                    ExecuteOperation(17);
                    break;

                ////Delete multiple contacts
                case "more_delmulcontactstoolStripMenuItem":
                case "deletemulcontactstoolStripMenuItem":
                    ExecuteOperation(18);
                    break;

                /// "Send SMS"
                case "sendSMSToolStripMenuItem":
                case "sendSMSMoreButtonToolStripMenuItem":
                    ExecuteOperation(19);
                    break;

                //// Add Member To Conference
                case "addMemberToConferenceToolStripMenuItem":
                case "addMemberToConferenceToolStripMenuItem1":
                    ExecuteOperation(20);
                    break;

                ////Add to My List
                case "addtoMyListMenuItem":
                case "addtoMyListMoreMenuItem":
                    ExecuteOperation(21);
                    break;
                #region FollowMe Menu start
                ////"Call with Follow me to Office phone"
                case "followmePhoneOfficeToolStripMenuItem":
                    // Follow-me items pass the phone type to ExecuteFollowMeFunction instead of a
                    // number.
                    ExecuteFollowMeFunction(CEnum.FollowMeType.Office);
                    break;

                ////"Call with Follow me to Mobile phone"
                case "followmePhoneMobileToolStripMenuItem":
                    ExecuteFollowMeFunction(CEnum.FollowMeType.Mobile);
                    break;

                ////"Call with Follow me to Home phone"
                case "followmePhoneHomeToolStripMenuItem":
                    ExecuteFollowMeFunction(CEnum.FollowMeType.Home);
                    break;

                ////"Call with Follow me custom phone number"
                case "followmeCustomPhoneNumberToolStripMenuItem":
                    ExecuteFollowMeFunction(CEnum.FollowMeType.Custom);
                    break;
                #endregion FollowMe Menu End
                    
                default:
                    break;
            }
        }

        #endregion - Context Menu General function

        #region LDAP Function
        public void AddLdapContact(string name, string phoneNumber, string emailAddress)
        {

        }
        #endregion LDAP Function

        #region The Event on Opiton changed
        /// <summary>
        /// After options are saved the global hot key with id 100 is unregistered and registered
        /// again, so the new key setting takes effect; this is skipped during a forced logout.
        /// </summary>
        private void options_saveGlobalKey(object sender, System.EventArgs e)
        {
            if (!CDataBuffer.bForceLogout)
            {
                UnregisterHotKey(this.Handle, 100);
                SetGlobalHotKey();
            }
        }

        /// <summary>
        /// While Value1 is true the global hot key with id 100 is unregistered, so the key
        /// combination does not fire it during assignment; false registers it again from the
        /// current setting.
        /// </summary>
        private void op_keyAssign_AssignKeyFocusEvent(object sender, EventArgs<Boolean> e)
        {
            if (e.Value1)
            {
                UnregisterHotKey(this.Handle, 100);
            }
            else
            {
                SetGlobalHotKey();
            }
        }
        #endregion

        #region - Missed call function only 1 instance

        /// <summary>
        /// Opening the missed-call view resets the missed-call count to 0, both in the display and
        /// in the login info row.
        /// </summary>
        private void btnMissedCalls_Click(object sender, EventArgs e)
        {
            UpdateMissedCall(0);
            CDataBuffer.dtblLoginInfo.Rows[0]["MissedCall"] = 0;
            // Only one history window is kept: a new one is created in missed-call mode, with its
            // auto-call event hooked, when none exists or the old one was disposed; otherwise the
            // existing window switches to missed calls and is brought to the front.
            if (this.History == null || this.History.IsDisposed)
            {
                this.History = new CA.History.CHistory(1,m_FunctionKey);
                this.History.AutoCallFunction += new EventHandler<EventArgs<String>>(History_AutoCallFunction);
            }
            else
            {
                this.History.ShowModeSelectionChanged((int)CEnum.ToolBar_ButtonID.BTN_MISSEDCALLS);
                this.History.Show();
                this.History.Activate();
            }
        }

        /// <summary>
        /// A number chosen in the history window is dialed through the same path as other call
        /// requests.
        /// </summary>
        void History_AutoCallFunction(object sender, EventArgs<String> e)
        {
            AutoTransferOrConfByOffhook(e.Value1, true, false, false);
        }

        #endregion

        /// <summary>
        /// On a left click the external flags are set before UpdateFwdDndMenu, so the menu is built
        /// for the external forward/DND setting. The menu opens at the right end of the label's
        /// measured text, at the top of panel7.
        /// </summary>
        private void LinkClickedExt(object sender, LinkLabelLinkClickedEventArgs mea)
        {
            if (mea.Button == MouseButtons.Left)
            {
                this.bIntLinkClicked = false;
                this.bExtLinkClicked = true;
                UpdateFwdDndMenu();
                int textwidth = 0;
                using (Graphics graph = lblExternalFwdDND.CreateGraphics())
                {
                    textwidth = (int)graph.MeasureString(lblExternalFwdDND.Text, lblExternalFwdDND.Font).Width;
                }
                fwdDndMenu.Show(this, new Point(lblExternalFwdDND.Location.X + textwidth, panel7.Location.Y));
            }
        }

        /// <summary>
        /// Mirrors LinkClickedExt for the internal setting; the menu is placed one external-label
        /// height lower than for the external link, so it lines up with the internal label's row.
        /// </summary>
        private void LinkClickedInt(object sender, LinkLabelLinkClickedEventArgs mea)
        {
            if (mea.Button == MouseButtons.Left)
            {
                this.bIntLinkClicked = true;
                this.bExtLinkClicked = false;
                UpdateFwdDndMenu();
                int textwidth = 0, height = 0;
                using (Graphics graph = lblInternalFwdDND.CreateGraphics())
                {
                    textwidth = (int)graph.MeasureString(lblInternalFwdDND.Text, lblInternalFwdDND.Font).Width;
                    height = lblExternalFwdDND.Height;
                }
                fwdDndMenu.Show(this, new Point(lblInternalFwdDND.Location.X + textwidth, panel7.Location.Y + height));
            }
        }
    }
}
