using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using Components.CForm;
using GlobalData;
using LoggerIF;
using CA.CallControl;
using CA.Common;
using CA.DataBase;
using CA.Functionlist;
using Lorvolin.CA.OutlookIntegrationDataContracts;

namespace CA.Main
{
    /// <summary>
    /// The constructor and the members of the main screen that its pieces and CMain call.
    /// </summary>
    internal partial class CScreen : CPanelForm
    {
        public CScreen()
        {
            InitializeComponent();
            _controlForeColor = lblExternalCalls.ForeColor;
            dgvContactList.GetIconViewImage += new Components.CContactList.CCAContactList.GetIconViewImageEventHandler(dgvContactList_GetIconViewImage);
            dgvContactList.GetStatusMessage += new Components.CContactList.CCAContactList.GetStatusMessageEventHandler(dgvContactList_GetStatusMessage);
            dgvContactList.ContactGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(ContactGridView_CellFormatting);
            dgvContactList.ContactGridView.DataError += (s, e) => { e.ThrowException = false; };
            // The grid shows the own-PBX list until a tab is chosen.
            CDataBuffer.AddLocation("Main");
            dgvContactList.DataSource = CDataBuffer.g_dsContactListInfo.Tables["Main"];
            try
            {
                // The contact card shown over a contact.
                NewContactPopup();
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen] " + ex.Message);
            }
        }

        /// <summary>
        /// The status, absent-message and ICD columns show the images of the row's states; the
        /// message column shows the contact's status text.
        /// </summary>
        private void ContactGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= dgvContactList.Rows.Count) return;
            string strColumn = dgvContactList.Columns[e.ColumnIndex].Name;
            try
            {
                switch (strColumn)
                {
                    case "Status":
                        e.Value = GetPCPhoneStatus(dgvContactList.Rows[e.RowIndex]) ?? Properties.Resources.transparent;
                        e.FormattingApplied = true;
                        break;
                    case "AbsentMsgIcon":
                        if (e.Value == null) e.Value = GetAbsentMsgIcon(dgvContactList.Rows[e.RowIndex]) ?? Properties.Resources.transparent;
                        e.FormattingApplied = true;
                        break;
                    case "LoginLogoutList":
                        e.Value = GetICDIcon(dgvContactList.Rows[e.RowIndex]) ?? Properties.Resources.transparent;
                        e.FormattingApplied = true;
                        break;
                    case "MessageName":
                        e.Value = dgvContactList_GetStatusMessage(e.RowIndex);
                        e.FormattingApplied = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen-ContactGridView_CellFormatting] " + strColumn + " " + ex.Message);
            }
        }

        /// <summary>
        /// The contact list part of the set-up after login: the tabs (My List groups, the own PBX,
        /// the networked servers), the group filter of the chosen tab, the tab and group of the
        /// last session, and the search and dial boxes.
        /// </summary>
        internal void SetupContactListView()
        {
            try
            {
                InitMyListTab();
                InitContactListComboBox();
                RestorePrevSelectedTab();
                setupSearchNDial();
                m_bIsFirstSetUp = false;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen-SetupContactListView] " + ex.Message);
            }
        }

        #region Menu access by name (CMain)
        /// <summary>The item CMain hands back through SetFunctionKeyToolStripMenuItem.</summary>
        internal ToolStripItem GetFunctionKeysToolStripMenuItem
        {
            get { return functionKeysToolStripMenuItem; }
        }

        private ToolStripMenuItem FindMenuItem(string strName)
        {
            foreach (ToolStripMenuItem top in msMainMenu.Items)
            {
                if (top.Name == strName) return top;
                ToolStripItem[] found = top.DropDownItems.Find(strName, true);
                if (found.Length > 0) return found[0] as ToolStripMenuItem;
            }
            return null;
        }

        internal void SetTextForToolStripMenuItem(string strName, string strText)
        {
            ToolStripMenuItem item = FindMenuItem(strName);
            if (item != null) item.Text = strText;
        }

        internal void SetEnableForToolStripMenuItem(string strName, bool bEnable)
        {
            ToolStripMenuItem item = FindMenuItem(strName);
            if (item != null) item.Enabled = bEnable;
        }

        internal void SetVisibleForToolStripMenuItem(string strName, bool bVisible)
        {
            ToolStripMenuItem item = FindMenuItem(strName);
            if (item != null) item.Visible = bVisible;
        }

        internal void SetHideDropDownForToolStripMenuItem(string strName)
        {
            ToolStripMenuItem item = FindMenuItem(strName);
            if (item != null) item.HideDropDown();
        }

        /// <summary>
        /// The buttons beside the menu run the same actions as their menu items.
        /// </summary>
        private void ShortcutButton_Click(object sender, EventArgs e)
        {
            Control btn = (Control)sender;
            switch (btn.Name)
            {
                case "speedDialButton": DropDownItemsClicked("speedDialToolStripMenuItem"); break;
                case "lDAPLinkButton": DropDownItemsClicked("lDAPLinkToolStripMenuItem"); break;
                case "conferenceButton": DropDownItemsClicked("conferenceToolStripMenuItem"); break;
                case "copyDialButton": DropDownItemsClicked("copyDialToolStripMenuItem"); break;
                case "allCallsButton": HistoryItemsClicked("allCallsToolStripMenuItem"); break;
                case "goToButton": goToToolStripMenuItem.DropDown.Show(btn, new Point(0, btn.Height)); break;
            }
        }

        /// <summary>
        /// The operation strip items carry the names of the operation buttons with the
        /// "ToolStripMenuItem" suffix; the click is handed to the button handler under the
        /// button's name so the supervisor and chat call-back rules apply the same way.
        /// </summary>
        private void OperationMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            using (Button btn = new Button())
            {
                btn.Name = e.ClickedItem.Name.Replace("ToolStripMenuItem", "");
                btn.Tag = e.ClickedItem.Tag;
                OperationBtn_Click(btn, e);
            }
        }

        /// <summary>With several My List tabs the contact goes to the tab chosen from the sub menu.</summary>
        private void AddtoMyListMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag == null) return;
            AddContactToMyList((int)e.ClickedItem.Tag, GetSelectedCell(), tab_MyList.ActiveTab.TabType);
        }

        private void cb_ContactListGroup_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ContactGroupTimer.Stop();
            ContactGroupTimer.Start();
        }

        private void ContactGroupTimer_tick(object sender, EventArgs e)
        {
            ContactListGroupFilter();
        }
        #endregion

        #region Language and images
        public override void InitLanguage()
        {
            base.InitLanguage();
            callPhoneOfficeToolStripMenuItem.Text = CConstant.GetInstance.RCM_CALLPHONEOFFICE;
            callPhoneMobileToolStripMenuItem.Text = CConstant.GetInstance.RCM_CALLPHONEMOBILE;
            callPhoneHomeToolStripMenuItem.Text = CConstant.GetInstance.RCM_CALLPHONEHOME;
            callPhoneSecretaryToolStripMenuItem.Text = CConstant.GetInstance.RCM_CALLPHONESECRETARY;
            callPhoneSecretaryMoreButtonToolStripMenuItem.Text = CConstant.GetInstance.RCM_CALLPHONESECRETARY;
            pickUpTheIncomingCallToolStripMenuItem.Text = pickToolStripMenuItem.Text = CConstant.GetInstance.RCM_PICKUPCALL;
            startChatToolStripMenuItem.Text = CConstant.GetInstance.RCM_STARTCHAT;
            accessWEBToolStripMenuItem.Text = CConstant.GetInstance.RCM_ACCESSWEB;
            sendEmailToolStripMenuItem.Text = CConstant.GetInstance.RCM_SENDEMAIL;
            sendSMSToolStripMenuItem.Text = sendSMSMoreButtonToolStripMenuItem.Text = CConstant.GetInstance.RCM_SENDSMS;
            modifyContactToolStripMenuItem.Text = viewAndModifyContactToolStripMenuItem.Text = CConstant.GetInstance.RCM_VIEWANDMODIFY;
            deleteContactToolStripMenuItem.Text = deleteContactToolStripMenuItem1.Text = CConstant.GetInstance.RCM_DELETECONATCT;
            addNewContactToolStripMenuItem.Text = addNewContactToolStripMenuItem1.Text = addNewContactToolStripMenuItem2.Text = CConstant.GetInstance.RCM_ADDNEWCONATCT;
            addtoMyListMenuItem.Text = addtoMyListMoreMenuItem.Text = CConstant.GetInstance.RCM_ADDTOMYLIST;
            copyContactListFromPBXExtensionListToolStripMenuItem.Text = xExtensionListToolStripMenuItem.Text = CConstant.GetInstance.RCM_COPYFROMPBXEXTLIST;
            transferContactListFromCSVTitleToolStripMenuItem.Text = copyContactListFromCSVFileToolStripMenuItem.Text = CConstant.GetInstance.RCM_TRANSFERCONTACTFROMCSV;
            saveContactToCSVFileToolStripMenuItem.Text = saveContactListToCSVFileToolStripMenuItem.Text = saveContactListToCSVFileToolStripMenuItem1.Text = CConstant.GetInstance.RCM_SAVECONTACTTOCSV;
            clearForwardDoNotDisturbToolStripMenuItem.Text = CConstant.GetInstance.FS_CLRFWDDND;
            forwardVMToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDVM;
            forwardPhoneMobileToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDPHONEMOBILE;
            forwardPhoneHomeToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDPHONEHOME;
            forwardPhoneSecretaryToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDPHONESECRETARY;
            doNotDisturbToolStripMenuItem.Text = CConstant.GetInstance.FS_DONOTDISTURB;
            callVoiceMailToolStripMenuItem.Text = CConstant.GetInstance.CA_VOICEMESSAGE;
            displayMessageWaitingListToolStripMenuItem.Text = CConstant.GetInstance.CA_MESSAGEWAITING;
            HdrOfficeToolStripMenuItem.Text = CConstant.GetInstance.CA_HDRPHONEOFFICE;
            HdrPBXCodeToolStripMenuItem.Text = CConstant.GetInstance.CA_HDRLOCATION;
            HdrMobileToolStripMenuItem.Text = CConstant.GetInstance.CA_HDRPHONEMOBILE;
            HdrHomeToolStripMenuItem.Text = CConstant.GetInstance.CA_HDRPHONEHOME;
            HdrSecretaryToolStripMenuItem.Text = CConstant.GetInstance.CA_HDRPHONESECRETARY;
            HdrEmailToolStripMenuItem.Text = CConstant.GetInstance.CA_HDREMAIL;
            HdrEmailToSMSToolStripMenuItem.Text = CConstant.GetInstance.CA_HDREMAILTOSMS;
            // The FWD/DND line's labels read as its state does.
            UpdateSelfFwdDND();
            lbl_ContactGroupName.Text = CConstant.GetInstance.CB_ALL;
        }

        /// <summary>
        /// Sets the theme images of the screen's own buttons.
        /// </summary>
        private void UpdateImage()
        {
            bool bWhite = ThemeSettingIsWhite;
            btnMissedCalls.Image = Properties.Resources.ca_misscall;
            btnMissedCalls.ImageAlign = ContentAlignment.MiddleLeft;
            btnHideLeftWindow.BackgroundImage = bWhite ? Properties.Resources.Previous_Page_white : Properties.Resources.Previous_Page_Black;
            btnCAMode.BackgroundImage = bWhite ? Properties.Resources.compact2b_hide_white : Properties.Resources.compact2b_hide_Black;
            btnMSW.BackgroundImage = bWhite ? Properties.Resources.voice_message_new : Properties.Resources.b_voice_message;
        }

        /// <summary>
        /// Status images of the contact list, by the sums GetPCPhoneStatus builds: even numbers 0
        /// to 18 are the status icons of the theme, 19 the wrap-up icon, 20 and 21 the door phone
        /// and sensor rows (shown with the "not valid" icon), 22 a personal My List contact.
        /// </summary>
        private Image ImageForStatus(int index, bool isThemeWhite)
        {
            switch (index)
            {
                case 0: return isThemeWhite ? Properties.Resources.ContactStatus_0_white : Properties.Resources.ContactStatus_0_black;
                case 2: return isThemeWhite ? Properties.Resources.ContactStatus_2_white : Properties.Resources.ContactStatus_2_black;
                case 4: return isThemeWhite ? Properties.Resources.ContactStatus_4_white : Properties.Resources.ContactStatus_4_black;
                case 6: return isThemeWhite ? Properties.Resources.ContactStatus_6_white : Properties.Resources.ContactStatus_6_black;
                case 8: return isThemeWhite ? Properties.Resources.ContactStatus_8_white : Properties.Resources.ContactStatus_8_black;
                case 10: return isThemeWhite ? Properties.Resources.ContactStatus_10_white : Properties.Resources.ContactStatus_10_black;
                case 12: return isThemeWhite ? Properties.Resources.ContactStatus_12_white : Properties.Resources.ContactStatus_12_black;
                case 14: return isThemeWhite ? Properties.Resources.ContactStatus_14_white : Properties.Resources.ContactStatus_14_black;
                case 16: return isThemeWhite ? Properties.Resources.ContactStatus_16_white : Properties.Resources.ContactStatus_16_black;
                case 18: return isThemeWhite ? Properties.Resources.ContactStatus_18_white : Properties.Resources.ContactStatus_18_black;
                case 19: return isThemeWhite ? Properties.Resources.icon_wrapup_32__white : Properties.Resources.icon_wrapup_32__Black;
                case 20:
                case 21: return isThemeWhite ? Properties.Resources.StatusNotValid_white : Properties.Resources.StatusNotValid_black;
                case 22: return isThemeWhite ? Properties.Resources.Contact_user_white : Properties.Resources.Contact_user_Black;
                default: return Properties.Resources.transparent;
            }
        }

        /// <summary>Width a column needs to show the text in the grid's font, plus margins.</summary>
        private int CalculateText(string strText)
        {
            using (Graphics g = dgvContactList.ContactGridView.CreateGraphics())
            {
                return (int)Math.Ceiling(g.MeasureString(strText, dgvContactList.ContactGridView.Font).Width) + 10;
            }
        }
        #endregion

        #region Contact rows
        /// <summary>
        /// The name shown for a contact: its contact name, or "last first" when it has none.
        /// Personal rows use the local column names, common rows the server's.
        /// </summary>
        public static string GetDisplayName(DataRow dr, CEnum.CAContactType contactType)
        {
            if (dr == null) return string.Empty;
            string name, first, last;
            if (contactType == CEnum.CAContactType.Common || contactType == CEnum.CAContactType.Network)
            {
                name = dr["contactName"].ToString();
                first = dr["firstName"].ToString();
                last = dr["lastName"].ToString();
            }
            else
            {
                name = dr["Contact_Name"].ToString();
                first = dr["First_Name"].ToString();
                last = dr["Last_Name"].ToString();
            }
            if (!string.IsNullOrEmpty(name.Trim())) return name;
            return (last + " " + first).Trim();
        }

        /// <summary>
        /// Copies a common contact of the server (own or networked) into a row of the local
        /// contact structure, so it can be shown and called like a personal contact.
        /// </summary>
        public static DataRow ParseComContact(DataRow drComContact, int pbxAssocId)
        {
            if (drComContact == null) return null;
            DataRow dr = CDtblSchema.CurrentContactStructure;
            // The grid's common and network rows have the office number as contactID.
            dr["ContactID"] = drComContact["phoneOffice"];
            dr["Ext_Flag"] = 0;
            dr["Contact_Type"] = 0;
            dr["Contact_Name"] = GetDisplayName(drComContact, CEnum.CAContactType.Common);
            dr["First_Name"] = drComContact["firstName"];
            dr["Last_Name"] = drComContact["lastName"];
            dr["Phone_Office"] = drComContact["phoneOffice"];
            dr["Phone_Mobile"] = drComContact["phoneMobile"];
            dr["Phone_Home"] = drComContact["phoneHome"];
            dr["Phone_Scrty"] = drComContact["phoneSecretary"];
            dr["Email"] = drComContact["emailAddress"];
            dr["Email_To_SMS"] = drComContact["emailToSMS"];
            dr["st_URL"] = drComContact["url1st"];
            dr["nd_URL"] = drComContact["url2nd"];
            dr["th_URL"] = drComContact["url3rd"];
            dr["Image_URL"] = drComContact["imageFileName"];
            dr["Ring_URL"] = drComContact["ringFileName"];
            dr["Contact_Group"] = 0;
            dr["Door_No"] = string.Empty;
            dr["Sensor_No"] = string.Empty;
            dr["Voice_Mail"] = string.Empty;
            dr["IsCentralizedVM"] = false;
            dr["IsManualKeyInVM"] = false;
            dr["VmNo"] = drComContact["vmNo"].ToString();
            dr["PBXAssocId"] = pbxAssocId;
            dr["ContactType"] = IsNetworkServer(pbxAssocId) ? CEnum.CAContactType.Network : CEnum.CAContactType.Common;
            // An own-PBX extension's ICD membership and agent state, as the grid's rows carry them.
            dr["IsICDGroup"] = !IsNetworkServer(pbxAssocId) && ICDGroupMemberUpdate(dr["Phone_Office"].ToString());
            dr["IsICDLogin"] = ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(dr["Phone_Office"].ToString());
            return dr;
        }

        /// <summary>Copy of a speed dial row of the grid in the local contact structure.</summary>
        private DataRow ParseSpeedDialContact(DataGridViewRow dgvRow)
        {
            if (dgvRow == null) return null;
            DataRow drRow = ((DataRowView)dgvRow.DataBoundItem).Row;
            DataRow dr = CDtblSchema.CurrentContactStructure;
            dr["ContactID"] = drRow["contactID"];
            dr["Ext_Flag"] = drRow["ExtFlag"];
            dr["Contact_Type"] = 0;
            dr["Contact_Name"] = drRow["DisplayName"];
            dr["Phone_Office"] = drRow["PhoneOffice"];
            dr["Phone_Mobile"] = string.Empty;
            dr["Phone_Home"] = string.Empty;
            dr["Phone_Scrty"] = string.Empty;
            dr["Email"] = string.Empty;
            dr["Email_To_SMS"] = string.Empty;
            dr["Contact_Group"] = 0;
            dr["Voice_Mail"] = string.Empty;
            dr["IsCentralizedVM"] = false;
            dr["IsManualKeyInVM"] = false;
            dr["PBXAssocId"] = drRow["PBXAssocId"];
            dr["ContactType"] = CEnum.CAContactType.SpeedDial;
            dr["ExtStatus"] = drRow["ExtStatus"];
            dr["CAStatus"] = drRow["CAStatus"];
            return dr;
        }

        /// <summary>
        /// My List row: a personal entry (PBXAssocId 0) comes from the My List table; an entry
        /// pointing at a server contact comes from that server's common contact list.
        /// </summary>
        private DataRow ParseMyListContact(int contactID, DataRow drRow)
        {
            DataRow drMyList = CDataBuffer.dtblMyList.Rows.Find(contactID);
            if (drMyList == null) return null;
            int pbxAssocId = (int)drRow["PBXAssocId"];
            DataRow dr = null;
            if (pbxAssocId != 0)
            {
                DataRow drCom = SelectOwnOrNetworkComContact(drRow["PhoneOffice"].ToString(), pbxAssocId);
                dr = ParseComContact(drCom, pbxAssocId);
            }
            if (dr == null)
            {
                dr = CDtblSchema.CurrentContactStructure;
                foreach (DataColumn col in CDataBuffer.dtblMyList.Columns)
                {
                    if (dr.Table.Columns.Contains(col.ColumnName)) dr[col.ColumnName] = drMyList[col];
                }
                dr["PBXAssocId"] = pbxAssocId;
            }
            dr["ContactID"] = contactID;
            dr["ContactType"] = CEnum.CAContactType.MYList;
            TakeRowStates(dr, drRow);
            return dr;
        }

        /// <summary>
        /// The phone, login, absent and forward/DND states of a server contact are the ones the
        /// status events wrote on its grid row.
        /// </summary>
        private static void TakeRowStates(DataRow contact, DataRow drRow)
        {
            contact["ExtStatus"] = drRow["ExtStatus"];
            contact["CAStatus"] = drRow["CAStatus"];
            contact["AbsentMsg"] = drRow["AbsentMsg"];
            contact["FwdDND"] = drRow["FwdDND"];
        }

        /// <summary>
        /// Writes the server's data of a common contact into the My List row that points at it
        /// (the index row) and its stored copy.
        /// </summary>
        private void AssignMyListInfo(DataRow drMyList, DataRow drIndex, CDataStrucServerInfor.GetCAServerUserProfile ComContactList)
        {
            if (drIndex == null || ComContactList == null) return;
            string strName = ComContactList.contactName;
            if (string.IsNullOrEmpty(strName)) strName = (ComContactList.lastName + " " + ComContactList.firstName).Trim();
            drIndex["DisplayName"] = strName;
            drIndex["Contact"] = new CCSSortableItem(strName);
            drIndex["PhoneMobile"] = ComContactList.phoneMobile;
            drIndex["PhoneHome"] = ComContactList.phoneHome;
            drIndex["PhoneSecretary"] = ComContactList.phoneSecretary;
            drIndex["Email"] = new CCSSortableItem(ComContactList.emailAddress);
            if (drMyList != null)
            {
                if (drMyList.Table.Columns.Contains("Contact_Name")) drMyList["Contact_Name"] = strName;
                drMyList.AcceptChanges();
            }
        }

        /// <summary>Selects the grid row of the contact with this ID; false when it is not shown.</summary>
        private bool FocusValidation(int contactID)
        {
            DataGridViewRow row = FindBackSelectedIndex(contactID);
            if (row == null) return false;
            dgvContactList.ClearSelection();
            row.Selected = true;
            return true;
        }

        /// <summary>The grid row holding the contact with this ID, or null.</summary>
        private DataGridViewRow FindBackSelectedIndex(int contactID)
        {
            foreach (DataGridViewRow row in dgvContactList.Rows)
            {
                object value = row.Cells["contactID"].Value;
                if (value != null && value != DBNull.Value && Convert.ToInt32(value) == contactID)
                    return row;
            }
            return null;
        }

        /// <summary>
        /// Refreshes the display names of the rows whose contacts were renamed from the PBX list.
        /// </summary>
        internal void UpdateGridViewDisplayName(DataTable updatedContactTable)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<DataTable>(UpdateGridViewDisplayName), updatedContactTable);
                return;
            }
            DataTable dtMain = CDataBuffer.g_dsContactListInfo.Tables["Main"];
            if (dtMain == null) return;
            foreach (DataRow drUpdated in updatedContactTable.Rows)
            {
                foreach (DataRow dr in dtMain.Select("contactID = " + drUpdated["ContactID"].ToString() + " AND ContactType = " + (int)CEnum.CAContactType.Personal))
                {
                    dr["DisplayName"] = GetDisplayName(drUpdated, CEnum.CAContactType.Personal);
                    dr["Contact"] = new CCSSortableItem(dr["DisplayName"].ToString());
                    dr.AcceptChanges();
                }
            }
            dgvContactList.ContactGridView.Invalidate();
        }

        /// <summary>
        /// Maps a contact group between its place in the group combo box and its ID in the group
        /// table: with bToID the combo index (after the fixed entries) gives the group ID, else the
        /// group ID gives its index among the groups. -1 when there is no such group.
        /// </summary>
        private int ContactGroupIndex(CA.Contact.Mode mode, int index, bool bToID)
        {
            DataTable dtGroup = (mode == CA.Contact.Mode.MyListContactGroup || mode == CA.Contact.Mode.MyListTab) ? CDataBuffer.dtblMyListContactGroup : CDataBuffer.dtblContactGroupList;
            if (dtGroup == null) return -1;
            if (bToID)
            {
                int iGroup = index - cb_ContactListGroup.LastLineIndex;
                if (iGroup < 0 || iGroup >= dtGroup.Rows.Count) return -1;
                return (int)dtGroup.Rows[iGroup]["ID"];
            }
            for (int i = 0; i < dtGroup.Rows.Count; i++)
            {
                if ((int)dtGroup.Rows[i]["ID"] == index) return i;
            }
            return -1;
        }

        /// <summary>Reselects the group saved with the login information after the list is rebuilt.</summary>
        private void RestoreContactListGroup()
        {
            if (cb_ContactListGroup.Items.Count == 0) return;
            int index = 0;
            if (CDataBuffer.dtblLoginInfo != null && CDataBuffer.dtblLoginInfo.Rows.Count > 0 && CDataBuffer.dtblLoginInfo.Rows[0]["CB_ContactGroupIndex"] != DBNull.Value)
            {
                index = (int)CDataBuffer.dtblLoginInfo.Rows[0]["CB_ContactGroupIndex"];
            }
            if (index < 0 || index >= cb_ContactListGroup.Items.Count - 1) index = 0;
            cb_ContactListGroup.SelectedIndex = index;
            cb_ContactListGroup.Tag = index;
        }

        /// <summary>Saves the selected group with the login information.</summary>
        private void UpdateContactListGroup()
        {
            if (CDataBuffer.dtblLoginInfo == null || CDataBuffer.dtblLoginInfo.Rows.Count == 0 || cb_ContactListGroup.SelectedIndex < 0) return;
            CDataBuffer.dtblLoginInfo.Rows[0]["CB_ContactGroupIndex"] = cb_ContactListGroup.SelectedIndex;
            CDataBuffer.dtblLoginInfo.Rows[0]["CB_ContactGroup"] = cb_ContactListGroup.Text;
        }

        /// <summary>Sorts the list by the column and direction saved with the login information.</summary>
        private void RestoreDataGridViewSortingFromDB()
        {
            try
            {
                if (CDataBuffer.dtblLoginInfo == null || CDataBuffer.dtblLoginInfo.Rows.Count == 0 || dgvContactList.DataSource == null) return;
                string strColumn = CDataBuffer.dtblLoginInfo.Rows[0]["CASortColumn"].ToString();
                int iOrder = CDataBuffer.dtblLoginInfo.Rows[0]["CASorting"] == DBNull.Value ? 0 : Convert.ToInt32(CDataBuffer.dtblLoginInfo.Rows[0]["CASorting"]);
                if (string.IsNullOrEmpty(strColumn) || !dgvContactList.Columns.Contains(strColumn)) strColumn = "Contact";
                dgvContactList.Sort(dgvContactList.Columns[strColumn], (SortOrder)iOrder == SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen-RestoreDataGridViewSortingFromDB] " + ex.Message);
            }
        }
        #endregion

        #region Menus of a contact
        /// <summary>
        /// Enables one contact operation from the current contact and its server availability
        /// (dr, the server's copy of the contact; null for personal contacts).
        /// </summary>
        private void UpdateMenuItem(CEnum.CAMenuItemOperation menuItemOperation, DataRow dr, bool bIsEmptyContactList)
        {
            DataRow contact = currentContact;
            if (bIsEmptyContactList || contact == null)
            {
                SetOperationButton(CEnum.CAOperationButtonOperation.CL_COMMUNICATION_BTN, false);
                return;
            }
            bool bIdle = !CClsCallControl.GetCallControlInstance().IsOnGoingConference();
            switch (menuItemOperation)
            {
                case CEnum.CAMenuItemOperation.CL_PHONEOFFICE:
                    SetPhoneItem(contact, dr, "Phone_Office", CEnum.CAContactAvailability.Office, bIdle, btnPhoneOfficeToolStripMenuItem, callPhoneOfficeToolStripMenuItem);
                    break;
                case CEnum.CAMenuItemOperation.CL_PHONEMOBILE:
                    SetPhoneItem(contact, dr, "Phone_Mobile", CEnum.CAContactAvailability.Mobile, bIdle, btnPhoneMobileToolStripMenuItem, callPhoneMobileToolStripMenuItem);
                    break;
                case CEnum.CAMenuItemOperation.CL_PHONEHOME:
                    SetPhoneItem(contact, dr, "Phone_Home", CEnum.CAContactAvailability.Home, bIdle, btnPhoneHomeToolStripMenuItem, callPhoneHomeToolStripMenuItem);
                    break;
                case CEnum.CAMenuItemOperation.CL_PHONESECRETARY:
                    SetPhoneItem(contact, dr, "Phone_Scrty", CEnum.CAContactAvailability.Secretary, bIdle, callPhoneSecretaryMoreButtonToolStripMenuItem, callPhoneSecretaryToolStripMenuItem);
                    break;
                case CEnum.CAMenuItemOperation.CL_DOORPHONE:
                    bool bDoor = (int)contact["Ext_Flag"] == 1 && (int)contact["Contact_Type"] == 1;
                    callDoorphoneToolStripMenuItem.Visible = openDoorToolStripMenuItem.Visible = openDoorToolStripMenuItem1.Visible = bDoor;
                    callDoorphoneToolStripMenuItem.Enabled = openDoorToolStripMenuItem.Enabled = openDoorToolStripMenuItem1.Enabled = bDoor && bIsLANConnected;
                    break;
                case CEnum.CAMenuItemOperation.CL_EMAILTOSMS:
                    UpdateSendSMSMenu(contact["Email_To_SMS"].ToString().Length > 0);
                    break;
                case CEnum.CAMenuItemOperation.CL_SENDEMAIL:
                    btnSendEmailToolStripMenuItem.Enabled = sendEmailToolStripMenuItem.Enabled = contact["Email"].ToString().Length > 0;
                    btnSendEmailToolStripMenuItem.ToolTipText = CConstant.GetInstance.RCM_SENDEMAIL + contact["Email"].ToString();
                    break;
                case CEnum.CAMenuItemOperation.CL_LEAVEVM:
                    bool bVM = contact["Voice_Mail"].ToString().Length > 0 && (int)contact["Ext_Flag"] == 0
                        && !CDataBuffer.IsEnableOfFollowMeBehavior() && bIsLANConnected;
                    btnVoiceMsgToolStripMenuItem.Enabled = leaveVoiceMessageToolStripMenuItem.Enabled = bVM;
                    break;
                case CEnum.CAMenuItemOperation.CL_ACCESSWEB:
                    bool bWeb = contact["th_URL"].ToString().Length > 0 || contact["st_URL"].ToString().Length > 0 || contact["nd_URL"].ToString().Length > 0;
                    btnWebAccessToolStripMenuItem.Enabled = accessWEBToolStripMenuItem.Enabled = bWeb;
                    break;
                case CEnum.CAMenuItemOperation.CL_STARTCHAT:
                    bool bChat = !CDataBuffer.IsChatDisable && contact["Ext_Flag"] != DBNull.Value && (int)contact["Ext_Flag"] == 0 && bServerConnected()
                        && (CDataBuffer.CurrentCAMode == CEnum.CAMode.basic
                            || (CheckAvailability(contact, dr, CEnum.CAContactAvailability.Chat) && !IsExtensionLogoutOrIdle(contact)));
                    UpdateChatAvailablityStatus(bChat);
                    break;
            }
        }

        private void SetPhoneItem(DataRow contact, DataRow drAvail, string strColumn, CEnum.CAContactAvailability availability, bool bIdle, ToolStripMenuItem opItem, ToolStripMenuItem rcmItem)
        {
            string strNumber = contact[strColumn].ToString();
            bool bEnable = strNumber.Length > 0 && bIdle && bIsLANConnected && CheckAvailability(contact, drAvail, availability);
            opItem.Enabled = rcmItem.Enabled = bEnable;
            opItem.ToolTipText = strNumber;
        }

        private void setRightClickMenu(bool bEnable)
        {
            foreach (ToolStripItem item in ContactRightMenu.Items) item.Visible = true;
            deletemulcontactstoolStripMenuItem.Visible = false;
            // The ICD actions are the supervisor's (UpdateICDOperationButton runs only in its mode), as its ICD panel is.
            toolStripSeparator3.Visible = redirectToolStripMenuItem.Visible = loginToolStripMenuItem.Visible = logoutToolStripMenuItem.Visible
                = listenInToolStripMenuItem.Visible = overrideToolStripMenuItem.Visible = takeOverToolStripMenuItem.Visible = CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor;
            EnablingRightClickMenu(bEnable);
            setRightClickAddMyList(CEnum.ContactMenuStrip.RCM);
        }

        private void setMoreMenuButton(bool bEnable)
        {
            foreach (ToolStripItem item in btnMoreToolStripMenuItem.DropDownItems) item.Visible = true;
            more_delmulcontactstoolStripMenuItem.Visible = false;
            EnablingMoreMenu(bEnable);
            setRightClickAddMyList(CEnum.ContactMenuStrip.CommunicationMore);
        }

        /// <summary>With several contacts selected only delete-many and conference remain.</summary>
        private void setRightClickMenuForMultipleContact(bool bEnable)
        {
            foreach (ToolStripItem item in ContactRightMenu.Items) item.Visible = false;
            deletemulcontactstoolStripMenuItem.Visible = true;
            deletemulcontactstoolStripMenuItem.Enabled = bIsLANConnected && !bIsNetworkTab;
            addMemberToConferenceToolStripMenuItem.Visible = true;
            addMemberToConferenceToolStripMenuItem.Enabled = bEnable;
        }

        private void setMoreMenuButtonForMultipleContact(bool bEnable)
        {
            foreach (ToolStripItem item in btnMoreToolStripMenuItem.DropDownItems) item.Visible = false;
            more_delmulcontactstoolStripMenuItem.Visible = true;
            more_delmulcontactstoolStripMenuItem.Enabled = bIsLANConnected && !bIsNetworkTab;
            addMemberToConferenceToolStripMenuItem1.Visible = true;
            addMemberToConferenceToolStripMenuItem1.Enabled = bEnable;
        }

        private void EnablingRightClickMenu(bool bEnable)
        {
            foreach (ToolStripItem item in ContactRightMenu.Items)
            {
                if (!(item is ToolStripSeparator)) item.Enabled = bEnable;
            }
        }

        private void EnablingMoreMenu(bool bEnable)
        {
            foreach (ToolStripItem item in btnMoreToolStripMenuItem.DropDownItems)
            {
                if (!(item is ToolStripSeparator)) item.Enabled = bEnable;
            }
        }

        /// <summary>
        /// Contacts of a networked server are read-only: no modify, delete or add there, and no
        /// chat while the server is not connected.
        /// </summary>
        private void UpdateNetworkOperationButton()
        {
            bool bNetwork = bIsNetworkTab;
            deleteContactToolStripMenuItem.Enabled = deleteContactToolStripMenuItem1.Enabled = !bNetwork && bIsLANConnected;
            addNewContactToolStripMenuItem.Enabled = addNewContactToolStripMenuItem1.Enabled = !bNetwork && bIsLANConnected;
            if (bNetwork && currentContact != null && !bServerConnected())
            {
                SetOperationButton(CEnum.CAOperationButtonOperation.CL_COMMUNICATION_BTN, false);
            }
        }

        /// <summary>While the server updates contact names no contact may be changed.</summary>
        private void UpdateContactNameAutoUpdateMenu()
        {
            if (CDataBuffer.bIsContactNameAutoUpdate)
            {
                viewAndModifyContactToolStripMenuItem.Enabled = modifyContactToolStripMenuItem.Enabled = false;
                addNewContactToolStripMenuItem.Enabled = addNewContactToolStripMenuItem1.Enabled = false;
                deleteContactToolStripMenuItem.Enabled = deleteContactToolStripMenuItem1.Enabled = false;
                copyContactListFromPBToolStripMenuItem.Enabled = xExtensionListToolStripMenuItem.Enabled = false;
                saveContactToCSVFileToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>Turns the contact name auto update on or off as set in the options.</summary>
        private void SetContactNameAutoUpdateTimerTimer(bool bEnable)
        {
            CDataBuffer.bIsContactNameAutoUpdate = bEnable;
            UpdateContactNameAutoUpdateMenu();
        }

        /// <summary>
        /// Export and import items of a menu: CSV or XML file, chosen from their sub items.
        /// </summary>
        private void setDropDownExportImport(CEnum.ContactMenuStrip contactMenuStrip)
        {
            ToolStripMenuItem export = contactMenuStrip == CEnum.ContactMenuStrip.RCMOnSpace ? saveContactListToCSVFileToolStripMenuItem1
                : contactMenuStrip == CEnum.ContactMenuStrip.RCM ? saveContactListToCSVFileToolStripMenuItem : saveContactToCSVFileToolStripMenuItem;
            ToolStripMenuItem import = contactMenuStrip == CEnum.ContactMenuStrip.RCMOnSpace ? copyContactListFromCSVFileToolStripMenuItem : transferContactListFromCSVTitleToolStripMenuItem;
            FillExportImport(export, "Export");
            FillExportImport(import, "Import");
        }

        private void FillExportImport(ToolStripMenuItem parent, string strKind)
        {
            if (parent.DropDownItems.Count > 0) return;
            ToolStripMenuItem csv = new ToolStripMenuItem("CSV");
            csv.Name = strKind + "CSV";
            csv.Tag = CEnum.DocumentType.CSV;
            ToolStripMenuItem xml = new ToolStripMenuItem("XML");
            xml.Name = strKind + "XML";
            xml.Tag = CEnum.DocumentType.XML;
            parent.DropDownItems.Add(csv);
            parent.DropDownItems.Add(xml);
            parent.DropDownItemClicked += ExportImport_DropDownItemClicked;
        }

        private void ExportImport_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            CEnum.DocumentType docType = (CEnum.DocumentType)e.ClickedItem.Tag;
            if (e.ClickedItem.Name.StartsWith("Export"))
                InvokeExportToCSVTask(docType);
            else
                InvokeImportToCSVTask(docType);
        }
        #endregion

        #region Calls
        /// <summary>Picks up the call ringing at the contact's office phone.</summary>
        private void PickUpCallOperation(DataRow contact)
        {
            if (contact == null) return;
            string strExt = contact["Phone_Office"].ToString();
            int iAscId = (int)contact["PBXAssocId"];
            if (CDataBuffer.strCallState == "Talking")
            {
                // The own call is being put on hold; the pick-up follows once it is held.
                CDataBuffer.SelectedPickupContact = strExt;
                CDataBuffer.SelectedPickupAsscID = iAscId;
            }
            else
            {
                CClientEngineClientIF.GetCallInfo(strExt, iAscId);
            }
        }

        /// <summary>
        /// Sends again the call request that was held back while a listen-in was cleared.
        /// </summary>
        internal void DispatchSubsequentCallControlRequest(CEnum.RQ_CALL request, string strCallId, string strDialNumber, int iParkDevice, string strVMTransferDest)
        {
            switch (request)
            {
                case CEnum.RQ_CALL.HoldCall:
                    CClientEngineClientIF.HoldCall(CDataBuffer.strExt, strCallId);
                    break;
                case CEnum.RQ_CALL.ParkCall:
                    CClientEngineClientIF.ParkCall(CDataBuffer.strExt, strCallId, iParkDevice);
                    break;
                case CEnum.RQ_CALL.PrepareTransfer:
                    CClsCallControl.GetCallControlInstance().PrepareTransferCall(strCallId, strDialNumber);
                    break;
                case CEnum.RQ_CALL.PrepareConference:
                    CClientEngineClientIF.PrepareConference(CDataBuffer.strExt, strCallId, strDialNumber);
                    break;
                case CEnum.RQ_CALL.TwoWayRec:
                    CClientEngineClientIF.TwoWayRec(CDataBuffer.strExt, strCallId, strDialNumber);
                    break;
            }
        }

        /// <summary>
        /// A function key button stands for a button of a call window: it is clicked on the
        /// window of the call (e.Value1), an incoming one when e.Value2 is "Incoming".
        /// </summary>
        private void functionkey_buttonClicked_Event(object sender, EventArgs<string, string> e)
        {
            if (e.Value2 == "Incoming")
            {
                if (CMain.htIncomingCalls.ContainsKey(e.Value1))
                {
                    (CMain.htIncomingCalls[e.Value1] as CCallControl_IncomingCall).tsArrCallFunction_Click(sender, EventArgs.Empty);
                }
            }
            else if (CMain.htActiveCalls.ContainsKey(e.Value1))
            {
                (CMain.htActiveCalls[e.Value1] as CCallControl).CallFunction_Click(sender, EventArgs.Empty);
            }
        }

        /// <summary>Puts the number an outside line group dials into the dial box.</summary>
        internal void OutsideLineGroupCallDisplay(string strDialingNumber)
        {
            cbDialBox.Text = strDialingNumber;
        }

        internal void FocusAfterDialBoxText()
        {
            cbDialBox.Focus();
            cbDialBox.SelectionStart = cbDialBox.Text.Length;
        }

        internal void ClearDialBox()
        {
            cbDialBox.Text = string.Empty;
        }
        #endregion

        #region Follow me
        /// <summary>
        /// Calls the current contact's office phone with the own call set up on the chosen phone:
        /// the office phone, the own mobile or home phone, or a number typed in.
        /// </summary>
        private void ExecuteFollowMeFunction(CEnum.FollowMeType followMeType)
        {
            string strNumber = string.Empty;
            switch (followMeType)
            {
                case CEnum.FollowMeType.Mobile:
                    strNumber = CDataBuffer.g_CaServerUserProfile != null ? CDataBuffer.g_CaServerUserProfile.phoneMobile : string.Empty;
                    break;
                case CEnum.FollowMeType.Home:
                    strNumber = CDataBuffer.g_CaServerUserProfile != null ? CDataBuffer.g_CaServerUserProfile.phoneHome : string.Empty;
                    break;
                case CEnum.FollowMeType.Custom:
                    string strLast = string.Empty;
                    DataTable dtHistory = CDB_SETTING.CA_DTBL.DTBL_FOLLOWME;
                    if (dtHistory != null && dtHistory.Rows.Count > 0) strLast = dtHistory.Rows[0]["Phone_No"].ToString();
                    using (CInputBox input = new CInputBox("Follow me", "Phone number:", strLast))
                    {
                        if (input.ShowDialog(this) != DialogResult.OK) return;
                        strNumber = input.Value.Trim();
                    }
                    break;
            }
            if (followMeType != CEnum.FollowMeType.Office && string.IsNullOrEmpty(strNumber)) return;

            CDataBuffer.FollowMeType = followMeType;
            CDataBuffer.strFollowMePhoneNumber = strNumber;
            if (!string.IsNullOrEmpty(strNumber)) AddFollowMeHistory(strNumber);
            UpdateFollowMeHistory();

            if (currentContact != null && currentContact["Phone_Office"].ToString().Length > 0)
            {
                CClsCallControl.GetCallControlInstance().CClsCallControl_MakeCallWithFollowMe(currentContact["Phone_Office"].ToString());
            }
        }

        private void AddFollowMeHistory(string strNumber)
        {
            DataTable dtHistory = CDB_SETTING.CA_DTBL.DTBL_FOLLOWME;
            if (dtHistory == null) return;
            foreach (DataRow dr in dtHistory.Select("Phone_No = '" + strNumber.Replace("'", "''") + "'")) dr.Delete();
            DataRow row = dtHistory.NewRow();
            row["Phone_No"] = strNumber;
            row["Date"] = DateTime.Now;
            dtHistory.Rows.InsertAt(row, 0);
            while (dtHistory.Rows.Count > 10) dtHistory.Rows[dtHistory.Rows.Count - 1].Delete();
            CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_FollowMe);
        }

        /// <summary>
        /// Shows the phone the own calls are set up on, and lists the numbers used before under
        /// the custom follow-me item.
        /// </summary>
        private void UpdateFollowMeHistory()
        {
            lblMyUsingPhoneNumber.Text = CDataBuffer.IsEnableOfFollowMeBehavior() ? CDataBuffer.strFollowMePhoneNumber : CDataBuffer.strExt;
            followmePhoneOfficeToolStripMenuItem.Checked = !CDataBuffer.IsEnableOfFollowMeBehavior();
            followmePhoneMobileToolStripMenuItem.Checked = CDataBuffer.IsEnableOfFollowMeBehavior() && CDataBuffer.FollowMeType == CEnum.FollowMeType.Mobile;
            followmePhoneHomeToolStripMenuItem.Checked = CDataBuffer.IsEnableOfFollowMeBehavior() && CDataBuffer.FollowMeType == CEnum.FollowMeType.Home;
            followmeCustomPhoneNumberToolStripMenuItem.Checked = CDataBuffer.IsEnableOfFollowMeBehavior() && CDataBuffer.FollowMeType == CEnum.FollowMeType.Custom;
            followMeToolStripMenuItem.Visible = CDataBuffer.IsVisibleFollowMe();
        }
        #endregion

        #region Search, supervisor, network
        /// <summary>Opens (or brings up) the one-look search over the LDAP directory and the lists.</summary>
        internal void StartSearchAll()
        {
            if (LdapCAServerAcqProgBarTimer != null) LdapCAServerAcqProgBarTimer.Stop();
            if (LdapCAServerAcqProgBar != null && LdapCAServerAcqProgBar.Visible) LdapCAServerAcqProgBar.Hide();
            if (OneLookSearchDlg == null || OneLookSearchDlg.IsDisposed)
            {
                OneLookSearchDlg = new COneLookSearch();
                OneLookSearchDlg.UpdateToContactList += new EventHandler<EventArgs<CA.Contact_List.ContactListMode, int>>(OneLookSearchDlg_UpdateToContactList);
                OneLookSearchDlg.MakeCallEvent += new EventHandler<EventArgs<string>>(History_AutoCallFunction);
            }
            OneLookSearchDlg.Show();
            OneLookSearchDlg.Activate();
        }

        internal void CloseSearchAll()
        {
            if (OneLookSearchDlg != null && !OneLookSearchDlg.IsDisposed)
            {
                OneLookSearchDlg.Close();
                OneLookSearchDlg.Dispose();
            }
            OneLookSearchDlg = null;
        }

        /// <summary>Supervisor mode shows the ICD columns and the ICD group from the start.</summary>
        private void LoadSupervisor()
        {
            chkbox_ICDDisplay.Checked = true;
            dgvContactList.Columns["LoginLogoutList"].Visible = true;
            initICDGroupDisplay();
        }

        /// <summary>
        /// After the LAN dropped every contact loses its presence: the grid rows and the status
        /// store are reset to unknown, so nobody shows as available.
        /// </summary>
        private void LAN_Disconnection_DoWork()
        {
            foreach (string strTable in new string[] { "Main", "MYList", "Network" })
            {
                DataTable dt = CDataBuffer.g_dsContactListInfo.Tables[strTable];
                if (dt == null) continue;
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["ExtFlag"] != DBNull.Value && (int)dr["ExtFlag"] != 0) continue;
                    dr["ExtStatus"] = CDataStrucMain.LineStatus.Unknown;
                    dr["CAStatus"] = CDataStrucMain.ExtensionStatus.notRegistered;
                    dr["AbsentMsg"] = string.Empty;
                    dr["FwdDND"] = string.Empty;
                    dr["ICDStatus"] = CDataStrucMain.AgentLoginStatus.Unknown;
                    dr.AcceptChanges();
                }
            }
            dgvContactList.ContactGridView.Invalidate();
        }

        /// <summary>
        /// The connection to the PBX/server went away, the link lost (bFlag true, CMain then
        /// reconnects) or at a logout (false): the screen shows it and the windows that send
        /// requests stop. The next login's LoadModule shows the connection again.
        /// </summary>
        internal void LANDisconnectedEvent(bool bFlag)
        {
            bIsLANConnected = false;
            CData.bIsDisconnected = true;
            ShowDisconnected(true);
            UpdateContactListAfterDisconnect();
            if (op != null && !op.IsDisposed) op.LANDisconnectedEvent();
            if (m_ChatController != null) m_ChatController.CloseAllOpeningForm();
            UpdateOperationButton();
        }

        /// <summary>Opens the user's own database after login and loads its tables into the buffers.</summary>
        internal bool LoadUserDatabase(string strExt)
        {
            if (string.IsNullOrEmpty(strExt)) return false;
            bool bOk = CWrapManager.UserInfo();
            if (!bOk) CErrorLog.writeError("[CScreen-LoadUserDatabase] cannot open the database of " + strExt);
            else CA.Options.COption.LoadKeyMappingData();
            return bOk;
        }

        /// <summary>Chat data relayed by the PBX (TLS connection) goes to the chat controller.</summary>
        internal void ServerSocketCallback(string srcExtNumber, string dstExtNumber, int kind, byte[] data, int len)
        {
            if (m_ChatController != null)
            {
                m_ChatController.ServerSocketCallback(srcExtNumber, dstExtNumber, kind, data, len);
            }
        }

        /// <summary>Index of a function name (with its "*" marks stripped) in the function list, or -1.</summary>
        public static int GetFunctionListname(string strStatus)
        {
            if (string.IsNullOrEmpty(strStatus) || CDataBuffer.dtblFunctionList == null) return -1;
            string strName = strStatus.TrimEnd('*').Trim();
            for (int i = 0; i < CDataBuffer.dtblFunctionList.Rows.Count; i++)
            {
                if (strName.EndsWith(CDataBuffer.dtblFunctionList.Rows[i]["FN_Name"].ToString()))
                    return (int)CDataBuffer.dtblFunctionList.Rows[i]["Sequence"] - 1;
            }
            return -1;
        }
        #endregion

        #region Mail add-in (the CA Outlook facade)
        /// <summary>The add-in dials a number of a server (asscId).</summary>
        public void CallController_MakeCall(object sender, MakeCallEvtArgs e)
        {
            BeginInvoke(new Action(() => AutoTransferOrConfByOffhook(e.outgoingNumber, false, false, e.phoneType == Lorvolin.CA.OutlookIntegrationDataContracts.PhoneType.Extension, e.asscId)));
        }

        /// <summary>
        /// The add-in works a call; the request is the button of that call's window with the
        /// same name (CMain.supportedButtons).
        /// </summary>
        public void CallController_CallButtonClicked(object sender, CallServiceEvtArgs e)
        {
            string strButton;
            switch (e.service)
            {
                case "AnswerCall": strButton = "tsAnswerCall"; break;
                case "HangUp": strButton = "tsHangUp"; break;
                case "RedirectCall": strButton = "tsRedirectCall"; break;
                case "TransferCall": strButton = "tsTransferCall"; break;
                case "HoldCall": strButton = "tsHoldCall"; break;
                case "ParkCall": strButton = "tsParkCallAuto"; break;
                case "RecordToVM": strButton = "tsRecordVM"; break;
                case "TransferToVM": strButton = "tsTransferVM"; break;
                case "WriteToMemo": strButton = "tsWriteMemo"; break;
                case "RetrieveCall": strButton = "tsRetrieveCall"; break;
                default: return;
            }
            BeginInvoke(new Action(() =>
            {
                using (ToolStripButton tsBtn = new ToolStripButton())
                {
                    tsBtn.Name = strButton;
                    bool bIncoming = !CMain.htActiveCalls.ContainsKey(e.callId) && CMain.htIncomingCalls.ContainsKey(e.callId);
                    functionkey_buttonClicked_Event(tsBtn, new EventArgs<string, string>(e.callId, bIncoming ? "Incoming" : string.Empty));
                }
            }));
        }

        public void CallController_ParkRetrieve(object sender, EventArgs e)
        {
            BeginInvoke(new Action(() => CA.Function_Key.CFunctionKeyActions.ParkRetrieve()));
        }

        public void CallController_ShowCallHistory(object sender, EventArgs e)
        {
            BeginInvoke(new Action(() => HistoryItemsClicked("allCallsToolStripMenuItem")));
        }

        /// <summary>The add-in starts a chat with an extension.</summary>
        public void ContactController_StartChat(object sender, EventArgs<int, ChatType, string> e)
        {
            BeginInvoke(new Action(() => OpenChatSession(e.Value3, false, e.Value1)));
        }

        /// <summary>
        /// The add-in asks which call and chat items its contact menu shows; the answer comes
        /// through GetContactMenuPropertyResponse with the contact's id.
        /// </summary>
        public void ContactController_GetContactMenuProperty(object sender, EventArgs<Lorvolin.CA.OutlookIntegrationDataContracts.Contact> e)
        {
            Lorvolin.CA.OutlookIntegrationDataContracts.Contact contact = e.Value1;
            Dictionary<ContextMenuPropertyType, ItemProperty> properties = new Dictionary<ContextMenuPropertyType, ItemProperty>();
            DataRow dr = string.IsNullOrEmpty(contact.PhoneOffice) ? null : SelectOwnOrNetworkComContact(contact.PhoneOffice, contact.AsscId);
            bool bConnected = bIsLANConnected;
            properties[ContextMenuPropertyType.Call] = new ItemProperty { Text = CConstant.GetInstance.RCM_CALLPHONEOFFICE, Visible = true, Enabled = bConnected && !string.IsNullOrEmpty(contact.PhoneOffice) };
            properties[ContextMenuPropertyType.Chat] = new ItemProperty { Text = CConstant.GetInstance.RCM_STARTCHAT, Visible = dr != null, Enabled = bConnected && dr != null && !CDataBuffer.IsChatDisable };
            if (GetContactMenuPropertyResponse != null)
            {
                GetContactMenuPropertyResponse(this, new EventArgs<string, Dictionary<ContextMenuPropertyType, ItemProperty>>(contact.Id, properties));
            }
        }

        /// <summary>The add-in sets the own presence: the function (preset) with this sequence.</summary>
        public void PresenceController_SetPresenceStatus(object sender, EventArgs<int> e)
        {
            BeginInvoke(new Action(() =>
            {
                DataRow[] rows = CDataBuffer.dtblFunctionList.Select("Sequence = " + e.Value1);
                if (rows.Length > 0) FunctionExecution.ExecuteFunctionList(rows[0]);
            }));
        }

        /// <summary>The add-in asks the presence of an extension (the sender): its absent message and icon answer it.</summary>
        public void PresenceController_GetPresenceStatus(object sender, EventArgs e)
        {
            string strExt = sender as string ?? string.Empty;
            BeginInvoke(new Action(() =>
            {
                if (GetPresenceStatusResponse == null) return;
                string strAbsentMsg = ContactStatusCtrl.m_singleton.GetAbsentMessage(strExt);
                Image img = AbsentMessageIcon.GetInstance.GetAbsentMsgIconContact(strExt, strAbsentMsg, ContactStatusCtrl.m_singleton.GetFwdDNDStatus(strExt));
                GetPresenceStatusResponse(this, new EventArgs<string, Image>(strAbsentMsg, img));
            }));
        }

        /// <summary>Sends the presence of every extension of the contact list to the add-in.</summary>
        internal void UpdateContactPresenceForOutlook()
        {
            if (PresenceStatusChanged == null) return;
            List<PresenceServiceEvtArgs> lstEvt = new List<PresenceServiceEvtArgs>();
            DataTable dt = CDataBuffer.g_dsContactListInfo.Tables["Main"];
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["ExtFlag"] == DBNull.Value || (int)dr["ExtFlag"] != 0) continue;
                    int ascId = (int)dr["PBXAssocId"];
                    string strExt = dr["PhoneOffice"].ToString();
                    lstEvt.Add(GetContactPresenceStatus(strExt, ascId, CEnum.PresenceStatus.All, clsContactListOperation.m_singleton.GetAllContactStatus(ascId, strExt)));
                }
            }
            PresenceStatusChanged(this, new EventArgs<List<PresenceServiceEvtArgs>>(lstEvt));
        }

        /// <summary>Closes the windows the add-in opened for a call that ended.</summary>
        public void CloseWinFormOpenedByOutlook(string strCallId)
        {
            if (cContactListPopup != null && !cContactListPopup.IsDisposed && cContactListPopup.Visible)
            {
                cContactListPopup.Hide();
            }
        }
        #endregion
    }
}
