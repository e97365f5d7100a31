/*
 * Handles the main screen's contact-list grid and the menus and buttons around it. It refreshes
 * ICD group columns in the contact master tables and supplies icons, status text and tooltips for
 * the grid. It drives dial-box keyboard navigation, copies PBX extensions into the contact list in
 * PBX mode or from a server result, and switches the pick-up and SMS menu items on or off. It also
 * starts an external report program whose path is read from the registry. Most shared state sits
 * in static CDataBuffer fields and in form fields such as bSetTooltip, bIsMouseScroll and
 * bBlinking. The PBX copy paths start their background work or request first and then block on the
 * modal ProgressBarDialog.
 */
using GlobalData;
using Components.CDialog;
using Components.CContactList;
using Components.CForm;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using CA.CallControl;
using CA.Common;
using CA.Contact;
using CA.DataAccess;
using CA.DataBase;
using CA.Login;
using CA.Properties;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using LoggerIF;


namespace CA.Main
{
	internal partial class CScreen : CPanelForm
	{

        /// <summary>
        /// Refreshes the ICD columns of the named table in g_dsContactListInfo, but only for rows
        /// whose PBXAssocId equals OwnServerAscId. Rows of other servers are left as they are. A
        /// null or empty name, or a table not in the dataset, makes the whole method do nothing.
        /// </summary>
        public void UpdateContactMasterTableICDGroup(string tableName)
        {
            if (!string.IsNullOrEmpty(tableName) && CDataBuffer.g_dsContactListInfo.Tables.Contains(tableName))
            {
                foreach (DataRow contactMasterRow in CDataBuffer.g_dsContactListInfo.Tables[tableName].Rows)
                {
                    // PBXAssocId must hold a boxed int, because unboxing any other type throws.
                    // This method has no try/catch, so such an exception reaches the caller.
                    if ((int)contactMasterRow["PBXAssocId"] == CDataBuffer.OwnServerAscId)
                    {
                        //flag whether ext is member of Group or not is is not depends on PBXAcsId
                        contactMasterRow["IsICDGroup"] = ICDGroupMemberUpdate(contactMasterRow["PhoneOffice"].ToString());
                        // Only group members get their group extension, ICD status and wrap-up
                        // check refreshed. Non-members keep whatever ICDGroupExt and ICDStatus
                        // values they already had.
                        if (ICDGroupMemberUpdate((contactMasterRow["PhoneOffice"].ToString())))
                        {
                            contactMasterRow["ICDGroupExt"] = GetICDGroupExtension(contactMasterRow["PhoneOffice"].ToString());
                            contactMasterRow["ICDStatus"] = ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(contactMasterRow["PhoneOffice"].ToString());

                            // AgentLoginState is keyed by extension string. Each key that equals
                            // this row's office number gets a wrap-up check with bIsUpdateContact
                            // set to true and the screen's own ICD extension as the group.
                            if (ContactStatusCtrl.m_singleton.AgentLoginState != null)
                            {
                                foreach (KeyValuePair<string, CDataStrucMain.AgentLoginStatus> agentLoginStatus in
                                    ContactStatusCtrl.m_singleton.AgentLoginState)
                                {
                                    if (contactMasterRow["phoneOffice"].ToString().Equals(agentLoginStatus.Key))
                                    {
                                        // update each row which is Agent
                                        ICDWrapUpLogoutValidation(CDataBuffer.strICDExt, agentLoginStatus.Key,
                                            agentLoginStatus.Value, true);
                                    }
                                }
                            }
                        }
                    }
                }
                // The grid repaints only when it is bound to the table that was just changed.
                // Updates to a table that is not on screen cause no redraw.
                if (dgvContactList.DataSource != null && (dgvContactList.DataSource as DataTable).TableName.Equals(tableName))
                {
                    dgvContactList.Refresh();
                }
            }
        }

        /// <summary>
        /// imageType 0 gives the PC/phone status image. imageType 1 gives the absent-message icon,
        /// but only while that column is visible. Any other value returns null.
        /// </summary>
        private Image dgvContactList_GetIconViewImage(int imageType, int rowIndex)
        {
            Image img = null;

            if (imageType == 0)
            {
                img = GetPCPhoneStatus(dgvContactList.Rows[rowIndex]);
            }
            else if (imageType == 1)
            {
                if (dgvContactList.Columns["AbsentMsgIcon"].Visible)
                {
                    img = GetAbsentMsgIcon(dgvContactList.Rows[rowIndex]);
                }
            }

            return img;
        }

        /// <summary>
        /// Returns an empty string while the AbsentMsgIcon column is hidden, so the status message
        /// and the absent icon show or hide together.
        /// </summary>
        private string dgvContactList_GetStatusMessage(int rowIndex)
        {
            var statusMsg = string.Empty;

            if (dgvContactList.Columns["AbsentMsgIcon"].Visible)
            {
                statusMsg = GetContactDisplayStatusText(dgvContactList.Rows[rowIndex]);
            }

            return statusMsg;
        }

        /// <summary>
        /// Reads the glyph of SortedColumn, so a column must already be sorted, since SortedColumn
        /// is null otherwise. Any glyph other than Descending, None included, maps to Ascending.
        /// </summary>
        private ListSortDirection ContactListSortDirection()
        {
            var sortDirection = ListSortDirection.Ascending;

            if (dgvContactList.SortedColumn.HeaderCell.SortGlyphDirection == SortOrder.Descending)
                sortDirection = ListSortDirection.Descending;

            return sortDirection;
        }

        
        /// <summary>
        /// The six menus are hidden in a fixed order. An exception on one stops the hides after it,
        /// and the catch only logs it.
        /// </summary>
        public void HideDropDownMenu()
        {
            try
            {
                MSWMenu.Hide();
                fwdDndMenu.Hide();
                ContactRightMenu.Hide();
                MenuStripICDGroup.Hide();
                SpeedDialRightMenu.Hide();
                ContactRightMenuOnSpace.Hide();
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen - HideDropDownMenu]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Forces small button mode when the primary monitor is at most 1024 wide and at most 768
        /// high, and the user mode is console, consoletrial or supervisor. For example, 1280x720
        /// fails the width test and changes nothing. This handler never switches back to large
        /// mode.
        /// </summary>
        public void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {

            if (SystemInformation.PrimaryMonitorSize.Width <= 1024 && SystemInformation.PrimaryMonitorSize.Height <= 768 && (CLogin.CAUserMode == CEnum.CAMode.console || CLogin.CAUserMode == CEnum.CAMode.consoletrial || CLogin.CAUserMode == CEnum.CAMode.supervisor))
            {
                bLargeMode = false;
                UpdateButtonMode(bLargeMode);
            }
        }

        private void btnMissedCalls_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				// The text area starts to the right of the missed-call icon plus a 5 px gap. With
				// a 16 px icon, X grows by 21 and Width shrinks by 21.
				Rectangle r = btnMissedCalls.ClientRectangle;
				r.X += Resources.ca_misscall.Width + 5;
				r.Width -= (Resources.ca_misscall.Width + 5);
				r.Y += 5;
				// The drawn label uses the full Tag value, while lblNumberMissCall is capped. A
				// Tag of 150 draws "(150)" but the label shows 99.
				string sLabel = "(" + btnMissedCalls.Tag.ToString() + ")";

				if (Convert.ToInt32(btnMissedCalls.Tag) > 99)
				{
					lblNumberMissCall.Text = Convert.ToString(99);
				}
				else
				{
					lblNumberMissCall.Text = btnMissedCalls.Tag.ToString();
				}
				SizeF dim = e.Graphics.MeasureString(sLabel, btnMissedCalls.Font);
				bool truncd = false;
				// Drops one trailing character at a time and measures the rest with "..."
				// appended, until it fits the text area. If even "..." is wider than the area, the
				// string empties, Remove throws, the catch logs it and nothing is drawn.
				while (dim.Width > r.Width)
				{
					sLabel = sLabel.Remove(sLabel.Length - 1, 1);
					dim = e.Graphics.MeasureString(sLabel + "...", btnMissedCalls.Font);
					truncd = true;
				}

				// The ellipsis is added only when at least one character was removed.
				e.Graphics.DrawString(sLabel + (truncd ? "..." : ""), btnMissedCalls.Font, Brushes.Black, r.Location);
			}
			catch (Exception ex)
			{
				CErrorLog.writeError("[CScreen - btnMissedCalls_Paint] " + ex.Message.ToString());
			}
		}

		/// <summary>
		/// Re-sorts by the Contact column in the grid's current direction. An unsorted grid
		/// (SortOrder.None) is sorted ascending.
		/// </summary>
		private void sortContactList()
		{
			SortOrder sortOrder = dgvContactList.SortOrder;
			switch (sortOrder)
			{
				case SortOrder.None:
				case SortOrder.Ascending:
					dgvContactList.Sort(dgvContactList.Columns["Contact"], ListSortDirection.Ascending);
					break;
				case SortOrder.Descending:
					dgvContactList.Sort(dgvContactList.Columns["Contact"], ListSortDirection.Descending);
					break;

			}
		}

		/// <summary>
		/// Each tick flips bBlinking, so the button alternates between no image and the themed
		/// new-voicemail image. The theme is read on every tick, so a theme change shows at the
		/// next "off" phase.
		/// </summary>
		private void BlinkMSWTimer_Tick(object sender, System.EventArgs e)
		{
			if (bBlinking)
			{
				// Turn On
				btnMSW.BackgroundImage = null;
			}
			else
			{
				// Turn Off
				btnMSW.BackgroundImage = ThemeSettingIsWhite == true ? Resources.ca_voicemail_new_white : Resources.ca_voicemail_new_black;
			}
			// The flip comes after the image is set, so the next tick takes the other branch.
			bBlinking = !(bBlinking);
		}

		private void cbDialBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Dial-box key handling runs only when iSearchDial equals 1. Otherwise the key passes
			// through untouched.
			if (CDataBuffer.iSearchDial.Equals(1))
			{
				// The wheel handler sets bIsMouseScroll, so the next KeyDown skips filtering and
				// arrow navigation.
				this.cbDialBox.MouseWheel += new MouseEventHandler(cbDialBox_MouseWheel);
				//when key arrow down and mouse action
				if (!this.bIsMouseScroll)
				{
					// The filtered list and the search grid are rebuilt before the arrow checks,
					// so the down-arrow jump selects the first row of the new list.
					UpdateFilteredContactListView();

					tbSearchBox_UpdateSearchGridViewMainMenu(sender, e);
					//press alt+down
					if ((ModifierKeys & Keys.Alt) == Keys.Alt && e.KeyCode == Keys.Down) { return; }
					else
					{
						//down-arrow in dial box
						if (e.KeyValue.Equals(40) && this.cbDialBox.DroppedDown == false)
						{
							// Down arrow with the drop-down closed moves the selection and focus
							// to the first row's Contact cell. If the grid is empty it only marks
							// the key handled.
							if (this.dgvContactList.Rows.Count > 0)
							{
								this.dgvContactList.Rows[0].Cells["Contact"].Selected = true;
								this.dgvContactList.CurrentCell = this.dgvContactList.Rows[0].Cells["Contact"];
								this.dgvContactList.Focus();
							}
							// Marking the key handled stops the combo box from stepping to its
							// next item.
							e.Handled = true;
						}
						else
							//press up arrow key, accuire parent form
							if (e.KeyCode == Keys.Up && this.cbDialBox.DroppedDown == false)
							{
								// Up arrow with the drop-down closed is swallowed, so the combo
								// box does not step back through its items.
								e.Handled = true;
							}
					}
				}
				// The flag is cleared after every key press, so one wheel scroll suppresses
				// filtering for exactly one KeyDown.
				this.bIsMouseScroll = false;
			}
		}

		private void cbDialBox_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Setting the flag and then taking focus lets the next key press in the dial box skip
			// filtering.
			this.bIsMouseScroll = true;
			this.cbDialBox.Focus();
		}

        /// <summary>
        /// Re-applies the view setup to every active, incoming and callback call control. One
        /// exception stops the loops partway, and the catch only logs it.
        /// </summary>
        private void CallControlDisplayModeChange()
        {
            try
            {
                foreach (string CCKy in CMain.htActiveCalls.Keys)
                {
                    ((CCallControl)CMain.htActiveCalls[CCKy]).SetupCallControlView(true);
                }

                foreach (string InKy in CMain.htIncomingCalls.Keys)
                {
                    ((CCallControl_IncomingCall)CMain.htIncomingCalls[InKy]).SetupCallControlView();
                }

                // htCallBack keys are enumerated as int, unlike the string keys of the other two
                // tables. A key of another type throws at this cast.
                foreach (int CallBackKy in CMain.htCallBack.Keys)
                {
                    ((CCallControl_CallBack)CMain.htCallBack[CallBackKy]).SetupCallControlDisplayMode();
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen - CallControlDisplayModeChange]" + ex.Message.ToString());
            }
        }

		/// <summary>
		/// Selects the Contact cell of the first row whose ContactID and ContactType text both
		/// match. With no match the current selection stays unchanged.
		/// </summary>
		private void FindSelectedIndex(string LastSelectedContactID, string contactType)
		{
			for (int i = 0; i < dgvContactList.Rows.Count; i++)
			{
				// The null check covers only ContactID. The ContactType cell must hold a value
				// before ToString is called on it.
				if (dgvContactList.Rows[i].Cells["ContactID"].Value != null && LastSelectedContactID == dgvContactList.Rows[i].Cells["ContactID"].Value.ToString() && contactType == dgvContactList.Rows[i].Cells["ContactType"].Value.ToString())
				{
					dgvContactList.Rows[i].Cells["Contact"].Selected = true;
					return;
				}
			}
		}

        private void AddContactFromPBXExtensionPBXMode()
        {
            // The copy runs only while the contact count is below m_MaxLimit. At or above the
            // limit, the user sees a limit message instead.
            if (CDataBuffer.dtblContactList.Rows.Count < CDB_SETTING.m_MaxLimit)
            {
                if (CCpyPBXList.GetInstance().CpyPBXList(false))
                {
                    //for add new contact, need update row status to false to avoid single row update modifyed
                    bIsUpdateRowState = false;
                    SetupContactList(CEnum.CAContactOperation.Setup);
                    if (bSetTooltip == true)
                        bSetTooltip = false;

                    string strInput = this.SearchText;
                    // The filter is re-applied only when search text is present, so newly copied
                    // contacts obey the current search.
                    if (!string.IsNullOrEmpty(strInput))
                    {
                        UpdateFilteredContactListView();
                        tbSearchBox_UpdateSearchGridViewMainMenu(null, null);
                    }
                    //get absent message
                    //if offline mode not get absent message
                    if (CDataBuffer.CurrentCAMode != CEnum.CAMode.consoletrial && CMain.bIsload == true)
                    {
                        CDataBuffer.boUpdateAbsent = true;
                        // The worker starts before the modal dialog, so the work runs while
                        // ShowDialog blocks this handler. RunWorkerAsync throws if the worker is
                        // still busy.
                        BackGroundUpdateWorker.RunWorkerAsync(false);
                        // A disposed or never-created dialog is rebuilt; a live one is only
                        // re-initialised, so one instance is reused across copies.
                        if (ProgressBarDialog == null || ProgressBarDialog.IsDisposed)
                        {
                            ProgressBarDialog = new UpdateProgress(false);
                        }
                        else
                        {
                            ProgressBarDialog.InitFm(false);
                        }

                        ProgressBarDialog.ShowDialog(this);

                    }
                    else
                    {
                        CleanMasterTableImportFromPersonalSpeedDial(true);
                        SupervisorCount();
                    }
                    // Function keys are told the contact details changed after either branch, so
                    // they see the new rows.
                    if (m_FunctionKey != null)
                    {
                        m_FunctionKey.OnChangeContactListDetails(null, null);
                    }
                }
            }
            else
            {
                // The limit message is shown only after the main load has finished. The text is
                // the limit value placed between two constant strings.
                if (CMain.bIsload == true)
                {
                    CMessageBox.GetInstances().showMsg((CConstant.GetInstance.MBX_CONTACTREACHLIMIT1)
                    + CDB_SETTING.m_MaxLimit + (CConstant.GetInstance.MBX_CONTACTREACHLIMIT2), CMessageBox.buttontype.OKOnly);
                }
            }

            // m_CopyPBX is cleared on every path through this method, whether the copy ran, failed
            // or hit the limit.
            CCpyPBXList.GetInstance().m_CopyPBX = false;
        }
        /// <summary>
        /// Handles the server's contact-list reply. LinkResult imports rows not already present
        /// locally. RequestFail clears m_CopyPBX and shows an error. Any other result does nothing.
        /// </summary>
        public void AddContactFromPBXExtensionServerMode(CDataStrucServerInfor.GetCAServerComContactList result)
        {
			//if reqResult OK
			if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
			{
				//copy DB DataTable contact
				DataTable CA_SRV_Table = result.dtTable;
				//clone server table structure
				DataTable CA_SRV_Table_Clone = CA_SRV_Table.Clone();
				//get pbx number from local DB
				CCpyPBXList.GetInstance().GetDBPhoneNumber();
				//check if pbxCA_SRV_Table_Clone compare extension in DB
				foreach (DataRow Rw in CA_SRV_Table.Rows) 
				{
					//if duplicated compare extension not exists in local DB
					if (CCpyPBXList.GetInstance().CheckDBDuplication(Rw["phoneOffice"].ToString()) == false)
					{
						// Clone copied only the schema, so ImportRow brings in each row whose
						// phoneOffice fails the duplication check, with its values. The check runs
						// after GetDBPhoneNumber.
						CA_SRV_Table_Clone.ImportRow(Rw);
					}
				}
				//check row count clone table
				if (CA_SRV_Table_Clone.Rows.Count > 0)
				{
					//add enable-disable column by user query
					CA_SRV_Table_Clone = AddServerComContactInfo(CA_SRV_Table_Clone);
                    //update pbx name and bmp name
                    CA_SRV_Table_Clone = ParseServerComContact(CA_SRV_Table_Clone);
					//dataset copy from CA_SRV_Table_Clone to main contactList table, for draw CPanelContactList
					foreach (DataRow Rw in CA_SRV_Table_Clone.Rows)
					{
						// Rows go into g_dtServerComContactList only after both
						// AddServerComContactInfo and ParseServerComContact have replaced the
						// clone.
						CDataBuffer.g_dtServerComContactList.ImportRow(Rw);
					}
					//get absent message
					CDataBuffer.boUpdateAbsent = true;
					// CounterLoginState and boUpdateAbsent are set before the absent-message
					// request. If GetAllAbsentMessage returns false, UpdateProgressBar(false) runs
					// before the dialog opens.
					CDataBuffer.CounterLoginState = 123;
					//if the request fails, update the progress bar
					if (!CClientEngineClientIF.GetAllAbsentMessage(ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer)) UpdateProgressBar(false);
                    //update UI
                    if (ProgressBarDialog == null || ProgressBarDialog.IsDisposed)
                    {
                        ProgressBarDialog = new UpdateProgress(false);
                    }
                    else
                    {
                        ProgressBarDialog.InitFm(false);
                    }

                    // The dialog is modal, so this method returns only once the dialog closes.
                    // m_CopyPBX is not cleared on this path.
                    ProgressBarDialog.ShowDialog(this);

				}
				else
				{
					//all extension duplicated in local DB
					CCpyPBXList.GetInstance().m_CopyPBX = false;
					// Every server row already existed locally, so nothing is imported and
					// m_CopyPBX is cleared before the notice.
					CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PBXEXTENSIONDUPLICATE,
						CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
				}
			}
			else if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
			{
				// On a failed request the flag is cleared before the error box, so a new copy can
				// start after it closes.
				CCpyPBXList.GetInstance().m_CopyPBX = false;
				CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PBXCOPYERR,
					CMessageBox.buttontype.OKOnly, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.Error);
			}
        }

        /// <summary>
        /// Closes the function-list drop-down and three menus, and collapses both combo boxes.
        /// </summary>
        public void SetdmFunctionList()
        {
            dmFunctionList.DropDown.Close();
            MSWMenu.Close();
            fwdDndMenu.Close();
            MenuStripICDGroup.Close();
            cbDialBox.DroppedDown = false;
            cb_ContactListGroup.DroppedDown = false;
        }

        private void DisposeImage(Image img)
        {
            try
            {
                // A null image is a no-op, and a failed Dispose is only logged to the debug log.
                if (img != null)
                {
                    img.Dispose();
                    img = null;
                }
            }
            catch (Exception Ex)
            {
                CDebugLog.writeError("[CScreen][DisposeImage]Exception: " + Ex.Message);
            }
        }

        public void ClosePresentPopup()
        {
            try
            {
                // Hide keeps the popup instance, so it can be shown again without being rebuilt. A
                // disposed popup is skipped.
                if (cContactListPopup != null && !cContactListPopup.IsDisposed)
                {
                    cContactListPopup.Hide();
                }
            }
            catch (Exception Ex)
            {
                CErrorLog.writeError("[CScreen][ClosePresentPopup]Exception: " + Ex.Message);
            }
        }

        /// <summary>
        /// Common and Network contacts are wrapped in brackets in Bracket display mode, so "Sales"
        /// becomes "[Sales]". Other contact types keep the plain name.
        /// </summary>
        private string GetContactListDisplayName(DataGridViewRow dgvRow)
        {
            var displayName = string.Empty;

            try
            {
                displayName = dgvRow.Cells["DisplayName"].Value.ToString();

                switch ((CEnum.CAContactType)dgvRow.Cells["ContactType"].Value)
                {
                    case CEnum.CAContactType.Common:
                    case CEnum.CAContactType.Network:

                        if (CDataBuffer.eComContactDispMode == CEnum.CommonContactDisplayMode.Bracket)
                        {
                            displayName = string.Format("[{0}]", displayName);
                        }

                        break;
                }
            }
            catch(Exception ex)
            {
                // After an exception, the value returned is whatever displayName held: empty if
                // reading the cell failed, or the unwrapped name if the type cast failed.
                CErrorLog.writeError("[CScreen][GetContactListDisplayName]Exception: " + ex.Message);
            }

            return displayName;
        }

        public void ICDGSavePosition()
        {
            // Only the ICD window that matches boICDGroupCompact saves its position, and only if
            // it exists and is not disposed.
            if (CDataBuffer.boICDGroupCompact == false)
            {
                if (this.ICDGroup != null && !this.ICDGroup.IsDisposed)
                {
                    this.ICDGroup.SavePosition();
                }
            }
            if (CDataBuffer.boICDGroupCompact == true)
            {
                if (ICDGroupCompact != null && !ICDGroupCompact.IsDisposed)
                {
                    ICDGroupCompact.SavePosition();
                }
            }
        }

        private void updateContactList()
        {
            // Runs only when boUpdateContactList is set. The flag is cleared and listAmStr emptied
            // after the update, so the same absent messages are not applied twice.
            if (CDataBuffer.boUpdateContactList)
            {
                UpdateContactAbsentMsg(CDataBuffer.listAmStr, false);
                CDataBuffer.boUpdateContactList = false;
                CDataBuffer.listAmStr.Clear();
            }
        }

        /// <summary>
        /// Sets the two pick-up menu items and their separators. They are hidden when the outer
        /// conditions fail, shown but disabled while the server is disconnected, and for a ringing
        /// contact shown or hidden by the network checks.
        /// </summary>
        public void UpdatePickUpCallMenu()
        {
            try
            {
                if (currentContact == null)
                    return;

                // All conditions must hold: LAN up, not consoletrial, not WEBPORT, Ext_Flag 0, no
                // conference, not the user's own extension, and call state "Idle" or "Talking".
                if ((bIsLANConnected == true) && (CDataBuffer.CurrentCAMode != CEnum.CAMode.consoletrial) &&
                    CDataBuffer.Port_Type != CDataStrucMain.PortType.WEBPORT && (int)currentContact["Ext_Flag"] == 0 &&
                    CClsCallControl.GetCallControlInstance().IsOnGoingConference() == false &&
                    !clsContactListOperation.m_singleton.IsOwnExtension(currentContact["PBXAssocId"].ToString(), currentContact["Phone_Office"].ToString()) &&
                    (CDataBuffer.strCallState == "Idle" || CDataBuffer.strCallState == "Talking"))
                {
                    //if server connected
                    if (bServerConnected())
                    {
                        //current status is 
                        if ((CDataStrucMain.LineStatus)currentContact["ExtStatus"]
                             == 
                             CDataStrucMain.LineStatus.Ringing)
                        {
                            // A contact on a PBXAssocId above OwnServerAscId hides pick-up when
                            // either of two things holds: the
                            // MPR4_1/feature-number/enhanced-feature combination is not fully met,
                            // or GetNetworkEnhancedFeature is false for that PBX. Contacts at or
                            // below the own ID always show it. Example: own ID 1 and contact ID 3
                            // with the network feature off hides the items.
                            int iPBXAssocId = (int)currentContact["PBXAssocId"];
                            //get flag from DB both local and external ext.
                            if (iPBXAssocId > CDataBuffer.OwnServerAscId &&
                                (!(CDataBuffer.IsNewMPR4_1 &&
                                !string.IsNullOrEmpty(clsContactListOperation.m_singleton.GetNetworkFeatureNumber(
                                iPBXAssocId, 15)) &&
                                CDataBuffer.IsEnhancedFeatureAvailable) ||
                                !clsNetworkOperationData.m_singleton.GetNetworkEnhancedFeature(iPBXAssocId)))
                            {
                                this.pickUpTheIncomingCallToolStripMenuItem.Visible = false;
                                this.toolStripSeparator2.Visible = false;
                                this.pickToolStripMenuItem.Visible = false;
                                this.toolStripSeparator4.Visible = false;
                            }
                            else
                            {
                                this.pickUpTheIncomingCallToolStripMenuItem.Visible = true;
                                this.toolStripSeparator2.Visible = true;
                                this.pickUpTheIncomingCallToolStripMenuItem.Enabled = true;

                                this.pickToolStripMenuItem.Visible = true;
                                this.pickToolStripMenuItem.Enabled = true;
                                this.toolStripSeparator4.Visible = true;
                            }

                        }
                        else
                        {
                            this.pickUpTheIncomingCallToolStripMenuItem.Visible = false;
                            this.toolStripSeparator2.Visible = false;
                            this.pickToolStripMenuItem.Visible = false;
                            this.toolStripSeparator4.Visible = false;
                        }
                    }
                    else
                    {
                        // With the server disconnected the items stay visible but disabled, unlike
                        // the other non-ringing cases, where they are hidden.
                        this.pickUpTheIncomingCallToolStripMenuItem.Visible = true;
                        this.pickUpTheIncomingCallToolStripMenuItem.Enabled = false;
                        this.toolStripSeparator2.Visible = true;
                        this.pickToolStripMenuItem.Visible = true;
                        this.toolStripSeparator4.Visible = true;
                        this.pickToolStripMenuItem.Enabled = false;
                    }
                }
                else
                {
                    this.pickUpTheIncomingCallToolStripMenuItem.Visible = false;
                    this.toolStripSeparator2.Visible = false;

                    this.pickToolStripMenuItem.Visible = false;
                    this.pickToolStripMenuItem.Enabled = false;
                    this.toolStripSeparator4.Visible = false;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[Screen -UpdatePickUpCallMenu]" + ex.Message);
            }
        }

        public void SetFocusToDialBox()
        {
            cbDialBox.Focus();
        }
        private void dgvContactList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Tooltips are built only for data rows (index 0 or higher), in icon view, and
                // while bSetTooltip is true.
                if (e.RowIndex >= 0 && dgvContactList.ContactView == CCAContactList.View.Icon && bSetTooltip)
                {

                    StringBuilder sbToolTipName = new StringBuilder();
                    if (dgvContactList.Columns["Contact"].Index == e.ColumnIndex)
                    {
                        // The old tooltip is removed before the hovered contact's text is built,
                        // so the contact tooltip never shows stale lines.
                        dgvContactList.RemoveToolTip();
                        var sName = dgvContactList.Rows[e.RowIndex].Cells["DisplayName"].Value.ToString();
                        var sPhoneOffice = dgvContactList.Rows[e.RowIndex].Cells["PhoneOffice"].Value.ToString();
                        var sPhoneMobile = dgvContactList.Rows[e.RowIndex].Cells["PhoneMobile"].Value.ToString();
                        var sPhoneHome = dgvContactList.Rows[e.RowIndex].Cells["PhoneHome"].Value.ToString();
                        var sPhoneSecretary = dgvContactList.Rows[e.RowIndex].Cells["PhoneSecretary"].Value.ToString();
                        var sEmail = dgvContactList.Rows[e.RowIndex].Cells["Email"].Value.ToString();
                        var sEmailToSMS = dgvContactList.Rows[e.RowIndex].Cells["EmailToSMS"].Value.ToString();
                        // for door phone function
                        var sDoor = dgvContactList.Rows[e.RowIndex].Cells["Door"].Value.ToString();
                        // for env-remote function
                        var sSensor = dgvContactList.Rows[e.RowIndex].Cells["Sensor"].Value.ToString();
                        // PhoneType and ContactType must hold int-compatible values, because the
                        // unboxing casts throw otherwise. The catch then logs the error and no
                        // tooltip is set.
                        int iPhoneType = (int)dgvContactList.Rows[e.RowIndex].Cells["PhoneType"].Value;
                        CEnum.CAContactType iContactType = (CEnum.CAContactType)dgvContactList.Rows[e.RowIndex].Cells["ContactType"].Value;
                        // Phone speed-dial entries show only the name and number. Other phone
                        // contacts list each non-empty field on its own line, for example the
                        // name, then the office number, then the email.
                        if (iPhoneType.Equals((int)CEnum.CAPhoneType.Phone))
                        {
                            if (iContactType.Equals(CEnum.CAContactType.SpeedDial))
                            {
                                sbToolTipName.Append(sName);
                                if (!string.IsNullOrEmpty(sPhoneOffice))
                                    sbToolTipName.Append("\n" + CConstant.GetInstance.CB_PN + ": " + sPhoneOffice);
                            }
                            else
                            {
                                sbToolTipName.Append(sName);
                                if (!string.IsNullOrEmpty(sPhoneOffice))
                                    sbToolTipName.Append("\n" + CConstant.GetInstance.LB_PNOFFICE + " " + sPhoneOffice);
                                if (!string.IsNullOrEmpty(sPhoneMobile))
                                    sbToolTipName.Append("\n" + CConstant.GetInstance.LB_PNMOBILE + " " + sPhoneMobile);
                                if (!string.IsNullOrEmpty(sPhoneHome))
                                    sbToolTipName.Append("\n" + CConstant.GetInstance.LB_PNHOME + " " + sPhoneHome);
                                if (!string.IsNullOrEmpty(sPhoneSecretary))
                                    sbToolTipName.Append("\n" + CConstant.GetInstance.LBL_PHONESECRETARY + " " + sPhoneSecretary);
                                if (!string.IsNullOrEmpty(sEmail))
                                    sbToolTipName.Append("\n" + CConstant.GetInstance.CA_HDREMAIL + ": " + sEmail);
                                if (!string.IsNullOrEmpty(sEmailToSMS))
                                    sbToolTipName.Append("\n" + CConstant.GetInstance.CA_HDREMAILTOSMS + ": " + sEmailToSMS);
                            }
                        }
                        else if (iPhoneType.Equals((int)CEnum.CAPhoneType.DoorPhone))
                        {
                            sbToolTipName.Append(sName);
                            if (!string.IsNullOrEmpty(sDoor))
                                sbToolTipName.Append("\n" + CConstant.GetInstance.LBL_DOOR + " " + sDoor);
                        }
                        else
                        {
                            // Any phone type that is neither Phone nor DoorPhone is shown with the
                            // sensor value.
                            sbToolTipName.Append(sName);
                            if (!string.IsNullOrEmpty(sSensor))
                                sbToolTipName.Append("\n" + CConstant.GetInstance.LBL_SENSOR + " " + sSensor);
                        }
                    }
                    else if (e.ColumnIndex == dgvContactList.Columns["PhoneOffice"].Index || e.ColumnIndex == dgvContactList.Columns["Location"].Index ||
                        e.ColumnIndex == dgvContactList.Columns["PhoneMobile"].Index || e.ColumnIndex == dgvContactList.Columns["PhoneHome"].Index ||
                        e.ColumnIndex == dgvContactList.Columns["PhoneSecretary"].Index || e.ColumnIndex == dgvContactList.Columns["Email"].Index ||
                        e.ColumnIndex == dgvContactList.Columns["EmailToSMS"].Index)
                    {
                        // For a number, location or email column, the tooltip is that cell's own
                        // text.
                        sbToolTipName.Append(dgvContactList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                    }
                    // When nothing was appended, SetToolTip is not called and any current tooltip
                    // is left as it is.
                    if (sbToolTipName.Length > 0)
                    {
                        dgvContactList.SetToolTip((sbToolTipName.ToString()));
                    }
                }
            }
            catch (System.Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSreen] dgvContactList_CellMouseEnter : " + ex.Message);
            }
        }

        private void dgvContactList_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header rows have a negative index and are ignored, matching the guard in
                // CellMouseEnter.
                if (e.RowIndex >= 0)
                {
                    dgvContactList.RemoveToolTip();
                }
            }
            catch (System.Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSreen] dgvContactList_CellMouseLeave : " + ex.Message);
            }
        }
        
        /// <summary>
        /// Does nothing for a Login status. In supervisor mode it may set the extension OFFHOOK and
        /// the ICD status to Ready. In other modes it only sets Ready, when every ICD login is out.
        /// </summary>
        public void ICDWrapUpLogoutValidation(string strICDGroupExt, string strExt,CDataStrucMain.AgentLoginStatus status, bool bIsUpdateContact)
        {
            if (status == CDataStrucMain.AgentLoginStatus.Login)
            {
                return;
            }


            //if extension is not logged in 
            //or state is not changed from login to wrapup logout

            CEnum.CAMode currMode = CDataBuffer.CurrentCAMode;

            switch (currMode)
            {
                case CEnum.CAMode.supervisor:
                    //make sure that status is in ICD group status
                    if (GetContactStatus(strExt).Equals((CDataStrucMain.LineStatus)(-1)))
                    {
                        //if all sub-ext logout or not
                        //if sub-ext logout
                        if (strExt != CDataBuffer.strExt && strICDGroupExt == CDataBuffer.strICDExt)
                        {
                            ContactStatusCtrl.m_singleton.SetPhoneStatus(strExt,
                                CDataStrucMain.LineStatus.OFFHOOK, false);
                        }
                        else
                        {
                            // For the user's own extension or another group, OFFHOOK and Ready are
                            // set only when every ICD login is out.
                            if (ICDLoginLogoutState == CEnum.ICDGroupLoginState.AllLogout)
                            {
                                //offline user can not check icd group
                                ContactStatusCtrl.m_singleton.SetPhoneStatus(strExt,
                                    CDataStrucMain.LineStatus.OFFHOOK, false);

                                CDataBuffer.CurrentStatus = CEnum.ICDStatus.Ready;

                            }

                        }
                        // The contact's phone-status presence is refreshed only when the caller
                        // asks for it; UpdateContactMasterTableICDGroup passes true.
                        if (bIsUpdateContact)
                        {

                            SetupContactStatus(strExt,
                                CDataStrucServerInfor.serverType.ownServer,
                                CEnum.PresenceStatus.PhoneStatus);
                        }
                    }

                    break;
                default:
                    {
                        //except supervisor
                        if (ICDLoginLogoutState == CEnum.ICDGroupLoginState.AllLogout)
                        {
                            //offline user can not check icd
                            CDataBuffer.CurrentStatus = CEnum.ICDStatus.Ready;
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Defaults to AllLogout when the ICD group window is missing or disposed. Each read also
        /// overwrites m_LoginLogoutState.
        /// </summary>
        private CEnum.ICDGroupLoginState ICDLoginLogoutState
        {
            get
            {
                m_LoginLogoutState = CEnum.ICDGroupLoginState.AllLogout;

                if (ICDGroup != null && !ICDGroup.IsDisposed)
                {
                    m_LoginLogoutState = ICDGroup.getAllLoginStatus();
                }
                return m_LoginLogoutState;
            }
        }

        private void cbDialBox_LostFocus(object sender, EventArgs e)
        {
            // CData.bIsDialBoxFocus follows the dial box's focus through this handler and
            // GotFocus.
            CData.bIsDialBoxFocus = false;
        }

        private void cbDialBox_GotFocus(object sender, EventArgs e)
        {
            CData.bIsDialBoxFocus = true;
        }

        private bool IsCCViewExists()
        {
            // True only when the registry holds a non-empty path and a file exists at that path.
            string ccViewPath = RetrieveCCViewPath();
            if (!string.IsNullOrEmpty(ccViewPath) && File.Exists(ccViewPath))
            {
                return true;
            }
            return false;
        }

        private string RetrieveCCViewPath()
        {
            string ccviewPath = string.Empty;
            try
            {
                // Reads ccViewRegKey under HKEY_LOCAL_MACHINE. A missing subkey or value gives an
                // empty or null result, and a non-string value makes the cast throw, which the
                // catch logs before returning the empty default.
                RegistryKey viewKey = Registry.LocalMachine.OpenSubKey(ccViewRegPath);
                if (viewKey != null)
                {
                    ccviewPath = (string)viewKey.GetValue(ccViewRegKey);
                }
                return ccviewPath;
            }
            catch(Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CMain : RetrieveCCViewPath] - {0}", ex.Message));
                return ccviewPath;
            }
        }

        private void SetupACDButton()
        {
            if (IsCCViewExists())
            {
            }
        }

        /// <summary>
        /// The executable is checked for again on each click. One Process object is reused, and
        /// each Start launches a new instance.
        /// </summary>
        void btnACDReport_Clicked(object sender, EventArgs e)
        {
            try
            {
                string ccViewPath = RetrieveCCViewPath();
                if (!string.IsNullOrEmpty(ccViewPath) && File.Exists(ccViewPath))
                {
                    if (appCCView == null)
                    {
                        appCCView = new Process();
                    }
                    appCCView.StartInfo.FileName = ccViewPath;
                    appCCView.Start();
                }
                else
                {
                    LoggerIF.CErrorLog.writeError("[CScreen : btnACDReport_Clicked] - CCView executable file does not exist or no sufficient permissions to read the file.");
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen : btnACDReport_Clicked] - {0}", ex.Message));
                return;
            }
        }
        
        private void UpdateSendSMSMenu(bool bShow)
        {
            {
                // Visibility changes only while the LAN is connected. When disconnected, both
                // items are just disabled and keep their current visibility.
                if (bIsLANConnected)
                {
                    this.sendSMSToolStripMenuItem.Visible = bShow;
                    sendSMSMoreButtonToolStripMenuItem.Visible = bShow;
                    string strTo = mergeEmailToSMSAddress();
                    // Sending is enabled only when at least one selected contact yields an
                    // EmailToSMS address.
                    if (strTo.Length > 0)
                    {
                        sendSMSToolStripMenuItem.Enabled = true;
                        sendSMSMoreButtonToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        sendSMSToolStripMenuItem.Enabled = false;
                        sendSMSMoreButtonToolStripMenuItem.Enabled = false;
                    }
                }
                else
                {
                    sendSMSToolStripMenuItem.Enabled = false;
                    sendSMSMoreButtonToolStripMenuItem.Enabled = false;
                }

                // Text and tooltip are reset on every call, whichever branch ran.
                sendSMSToolStripMenuItem.Text = CConstant.GetInstance.RCM_SENDSMS;
                sendSMSToolStripMenuItem.ToolTipText = String.Empty;
                sendSMSMoreButtonToolStripMenuItem.Text = CConstant.GetInstance.RCM_SENDSMS;
                sendSMSMoreButtonToolStripMenuItem.ToolTipText = String.Empty;
            }

        }

        /// <summary>
        /// Joins the EmailToSMS addresses of the selected rows with semicolons, skipping empty
        /// ones. Two rows holding "a@x" and "b@y" give "a@x;b@y", and no addresses give an empty
        /// string.
        /// </summary>
        private string mergeEmailToSMSAddress()
        {
            StringBuilder sbMerge = new StringBuilder();
            string str = String.Empty;
            char cSplitter = (char)(59);//59 is ASCII code for semicolon(;)
            // get selected row indexes from dataset
            ArrayList selectedRows = GetSelectedCell();
            ArrayList emailAddress = new ArrayList();
            bool bIsConnected = false;
            foreach (DataGridViewRow row in selectedRows)
            {
                // The connection state is looked up for every row, but it matters only in server
                // mode. There, rows whose PBX server is disconnected are left out.
                bIsConnected = clsNetworkOperationData.m_singleton.bIsServerConnected((int)row.Cells["PBXAssocId"].Value);
                //If not Remote Mode or (Remote Mode & Connected)
                if ((!CDataBuffer.boIsServerMode) || (CDataBuffer.boIsServerMode & bIsConnected))
                {
                    str = row.Cells["EmailToSMS"].Value.ToString();
                    if (str.Length > 0)
                    {
                        emailAddress.Add(str);
                    }
                }

            }
            for (int idx = 0; idx < emailAddress.Count; idx++)
            {
                str = (string)emailAddress[idx];
                sbMerge.Append(str);
                // A separator goes between addresses only, never after the last one.
                if (idx < emailAddress.Count - 1)
                {
                    sbMerge.Append(cSplitter);
                }

            }
            return sbMerge.ToString();

        }
    }
}
