/*
 * Handles the main screen's menu, button and search-box events. Each handler either opens a
 * secondary window (history, speed dial, function keys, LDAP search, extension setting, outside
 * line group) or brings an existing one back to the front. Windows are kept in fields so they can
 * be reused while they are not disposed. The child windows are wired back to this screen through
 * event subscriptions and registered callbacks. The file also recomputes which menu items and chat
 * commands are enabled from connection state, call tables and the selected row. Static helpers
 * decide from contact DataRows whether an extension counts as logged out and whether a contact
 * method is shown.
 */
using CA.SpeedDial;
using CA.History;
using CA.Function_Key;
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Data.SQLite;

using Microsoft.Win32;
using Microsoft.VisualBasic;

using Components.CForm;
using Components.CCustomItems;
using Components.CDialog;

using LdapCommunicationsHelper;

using CA.Contact_List;
using CA.DataBase;
using CA.Ldap;
using CA.CallControl;
using CA.ExtensionSetting;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using System.Text.RegularExpressions;
using CA.DataAccess;
using CA.ICDGroup;

namespace CA.Main
{
	internal partial class CScreen : CPanelForm
	{
		/// <summary>
		/// Maps a history menu item name to a view mode index: all calls 0, incoming missed 1,
		/// incoming received 2, outgoing unanswered 3, outgoing answered 4. For example,
		/// "incomingMissedCallsToolStripMenuItem" gives mode 1. If the history window is missing or
		/// disposed, a new CHistory is built with that mode. Otherwise the existing window is
		/// reused and only switched to the new mode. A name that matches none of the five leaves an
		/// absent window uncreated and an existing one focused but in its current mode.
		/// </summary>
		internal void HistoryItemsClicked(string p)
		{
			// Opens history window.
			if (null == this.History || this.History.IsDisposed)
			{
				if (p == "allCallsToolStripMenuItem")
				{
					LoggerIF.CDebugLog.writeInfo("[MAIN] View all history");
					// Every branch subscribes the same two handlers, so dial requests and
					// contact-list updates raised from history reach this screen whatever the
					// starting mode. m_FunctionKey is passed as it stands when the window is
					// created.
					this.History = new CHistory(0, m_FunctionKey);
					this.History.AutoCallFunction += new EventHandler<EventArgs<string>>(History_AutoCallFunction);
					this.History.UpdateToContactList += new EventHandler<EventArgs<ContactListMode, int>>(OneLookSearchDlg_UpdateToContactList);
				}
				else if (p == "incomingMissedCallsToolStripMenuItem")
				{
					LoggerIF.CDebugLog.writeInfo("[MAIN] View incoming missed history");
					this.History = new CHistory(1, m_FunctionKey);
					this.History.AutoCallFunction += new EventHandler<EventArgs<string>>(History_AutoCallFunction);
					this.History.UpdateToContactList += new EventHandler<EventArgs<ContactListMode, int>>(OneLookSearchDlg_UpdateToContactList);
				}
				else if (p == "incomingReceivedCallsToolStripMenuItem")
				{
					LoggerIF.CDebugLog.writeInfo("[MAIN] View incoming received history");
					this.History = new CHistory(2, m_FunctionKey);
					this.History.AutoCallFunction += new EventHandler<EventArgs<string>>(History_AutoCallFunction);
					this.History.UpdateToContactList += new EventHandler<EventArgs<ContactListMode, int>>(OneLookSearchDlg_UpdateToContactList);
				}
				else if (p == "outgoingUnansweredCallsToolStripMenuItem")
				{
					LoggerIF.CDebugLog.writeInfo("[MAIN] View outgoing unanswered history");
					this.History = new CHistory(3, m_FunctionKey);
					this.History.AutoCallFunction += new EventHandler<EventArgs<string>>(History_AutoCallFunction);
					this.History.UpdateToContactList += new EventHandler<EventArgs<ContactListMode, int>>(OneLookSearchDlg_UpdateToContactList);
				}
				else if (p == "outgoingAnsweredCallsToolStripMenuItem")
				{
					LoggerIF.CDebugLog.writeInfo("[MAIN] View outgoing answered history");
					this.History = new CHistory(4, m_FunctionKey);
					this.History.AutoCallFunction += new EventHandler<EventArgs<string>>(History_AutoCallFunction);
					this.History.UpdateToContactList += new EventHandler<EventArgs<ContactListMode, int>>(OneLookSearchDlg_UpdateToContactList);
				}
			}
			else
			{
				LoggerIF.CDebugLog.writeInfo("[MAIN] Bring history screen to front");
				this.History.Focus();

				// Focus alone does not restore a minimized form, so the state is reset to Normal
				// before the view mode is changed.
				if (this.History.WindowState == FormWindowState.Minimized)
				{
					this.History.WindowState = FormWindowState.Normal;
				}

				if (p == "allCallsToolStripMenuItem")
				{
					LoggerIF.CDebugLog.writeInfo("[MAIN] View all history");
					this.History.ShowModeSelectionChanged(0);
				}
				else if (p == "incomingMissedCallsToolStripMenuItem")
				{
					LoggerIF.CDebugLog.writeInfo("[MAIN] View incoming missed history");
					this.History.ShowModeSelectionChanged(1);
				}
				else if (p == "incomingReceivedCallsToolStripMenuItem")
				{
					LoggerIF.CDebugLog.writeInfo("[MAIN] View incoming received history");
					this.History.ShowModeSelectionChanged(2);
				}
				else if (p == "outgoingUnansweredCallsToolStripMenuItem")
				{
					LoggerIF.CDebugLog.writeInfo("[MAIN] View outgoing unanswered history");
					this.History.ShowModeSelectionChanged(3);
				}
				else if (p == "outgoingAnsweredCallsToolStripMenuItem")
				{
					LoggerIF.CDebugLog.writeInfo("[MAIN] View outgoing answered history");
					this.History.ShowModeSelectionChanged(4);
				}
			}
		}

		/// <summary>
		/// Dispatches the tool-strip drop-down items by name. Each case opens its window or reuses
		/// and reactivates an existing one. Names with no case fall through to default and do
		/// nothing.
		/// </summary>
		internal void DropDownItemsClicked(string p)
		{
			switch (p)
			{
				case "tsmOptions": // Opens option window.
					LoggerIF.CDebugLog.writeInfo("[MAIN] Open option screen");
					// In server mode the profile is fetched from the server first.
					// isOpRespondFinish is cleared so the response handling can stop processing
					// any remaining results. When the LAN is connected but an earlier request has
					// not finished (isOpRespondFinish false), neither branch runs and nothing
					// happens.
					if (CDataBuffer.boIsServerMode)
					{
						if (bIsLANConnected && isOpRespondFinish)
						{
							isOpRespondFinish = false; // set to false to allow stop processing remaining result
							CClientEngineClientIF.GetCAServerUserProfile(CDataBuffer.strExt, CDataStrucServerInfor.extAreaType.CA_PROFILE_ALL);
						}

						// With no LAN connection no request is sent, and Respond_OptionMyContact
						// is called directly with null to open the options without server data.
						if (!bIsLANConnected)
						{
							isOpRespondFinish = false;
							Respond_OptionMyContact(null);
						}
					}
					else
					{
						isOpRespondFinish = false;
						Respond_OptionMyContact(null);
					}

					break;

                case "speedDialToolStripMenuItem": // Opens speed dial window.
                    LoggerIF.CDebugLog.writeInfo("[MAIN] Open speed dial screen");
                    // The speed dial form is reused until it is disposed. The SDMakeCall
                    // subscription is made only when the form is built, so it is never added twice
                    // to the same instance.
                    if ((null == sd) || (sd.IsDisposed))
                    {
                        sd = new CSpeedDial(m_FunctionKey);
                        sd.SDMakeCall += new EventHandler<EventArgs<string>>(sd_SDMakeCall);
                    }

                    sd.Focus();
                    if (sd.WindowState == FormWindowState.Minimized)
                        sd.WindowState = FormWindowState.Normal;

                    sd.Show();
                    sd.Activate();
                    break;

				case "functionKeysToolStripMenuItem": // Opens function key window.
					LoggerIF.CDebugLog.writeInfo("[MAIN] Open function key screen");
                    // The menu item is disabled while the function key window is open so it cannot
                    // be opened a second time. The FormClosing handler re-enables it, saves the
                    // function key table back to the database and clears m_IsFunctionKeyOpen.
                    if (null != m_refFunctionKeyToolStripItem)
                    {
                        m_refFunctionKeyToolStripItem.Enabled = false;
                        m_FunctionKey = new CFunctionKey(this.imgContactStatus, m_ContactGroup, this, this.dgvContactList.SortOrder);

                        m_FunctionKey.FormClosing += (object sender, FormClosingEventArgs e) =>
                                                            {
                                                                    CWrapManager.UpdateTable(CDataBuffer.dtblFunctionKey, CEnum.DBTBL_INTEGER.db_functionKey);
                                                                    m_refFunctionKeyToolStripItem.Enabled = true;
                                                                    m_IsFunctionKeyOpen = false;
                                                                };

                        m_FunctionKey.CAActivate += new EventHandler(m_FunctionKey_CAActivate);
                        // These registrations give the function key window callbacks into this
                        // screen for extension calls, group page calls, hang-up, dial box updates,
                        // ICD group calls and answering.
                        m_FunctionKey.Register_ExtCall(this.ExtensionCall);
                        m_FunctionKey.Register_MakeCall(this.GroupPageMakeCall);
                        m_FunctionKey.Register_HangUpCall(this.TRSHangUpCall);
                        m_FunctionKey.Register_UpdateDialBox(this.UpdateDialBox);
                        m_FunctionKey.Register_ICDGroupCall(this.ICDGroupMakeCall);
                        m_FunctionKey.Register_AnswerCall(this.AnswerCall);
                        m_FunctionKey.buttonClicked_Event += new EventHandler<EventArgs<string, string>>(functionkey_buttonClicked_Event);
                        m_FunctionKey.Show();

                        // The contact grid's sort and cell-change events are forwarded so the
                        // function key window follows the main list's sort order and refreshes
                        // when cell values change.
                        dgvContactList.Sorted += new EventHandler(m_FunctionKey.OnChangeExtensionListSortOrder);
                        dgvContactList.CellValueChanged += new DataGridViewCellEventHandler(m_FunctionKey.OnParentRefresh);

                        m_IsFunctionKeyOpen = true;
                    }

					break;

				case "lDAPLinkToolStripMenuItem": // Opens Ldap window.
                    bool bOpenSearchDlg = false;

                    // The LDAP search can only start once the server list has at least one named
                    // server. In server mode with an empty list, the server details are requested
                    // first and the search dialog is opened later. An already open dialog is
                    // reused directly.
                    if (null == OneLookSearchDlg || OneLookSearchDlg.IsDisposed)
					{
						// check if self contact details are available
                        if (IsLdapServerListNonEmpty() == false && CDataBuffer.boIsServerMode == true)
						{
                            LoggerIF.CDebugLog.writeInfo("GetCAServerLdapInfo start");
                            // A visible progress bar means a request is already pending. The break
                            // leaves the switch so a second request and a second timer are not
                            // started.
                            if (LdapCAServerAcqProgBar.Visible)
                            {
                                break;
                            }
                            // A new 11000 ms timer is created for each request. If it fires,
                            // LdapCAServerAcqProgBarTimer_Tick reports the failure and opens the
                            // search anyway.
                            LdapCAServerAcqProgBarTimer = new System.Windows.Forms.Timer();
                            LdapCAServerAcqProgBarTimer.Interval = 11000;
                            LdapCAServerAcqProgBarTimer.Tick += new EventHandler(LdapCAServerAcqProgBarTimer_Tick);

                            LdapCAServerAcqProgBar.Show();
                            LdapCAServerAcqProgBar.UpdateLabel(CConstant.GetInstance.MB_CALDAPACQUIRINGINFO);
                            LdapCAServerAcqProgBarTimer.Start();
                            CClientEngineClientIF.GetCAServerLdapInfo(CDataBuffer.strExt);
                        }
                        else
                        {
                            bOpenSearchDlg = true;
                        }
                    }
                    else
                    {
                        bOpenSearchDlg = true;
                    }

                    if (bOpenSearchDlg == true)
                    {
                        StartSearchAll();
                    }
					break;

				case "copyDialToolStripMenuItem": // Copies from clipboard and tries to call it.
					LoggerIF.CDebugLog.writeInfo("[MAIN] Copy and Call");
                    // Only text on the clipboard is dialed, passed through the same
                    // AutoTransferOrConfByOffhook path as other dialing with all three flags
                    // false. Anything else just logs a failure.
                    if (Clipboard.ContainsText() == true)
                    {
                        string strClipboard = Clipboard.GetText().ToString();

                        AutoTransferOrConfByOffhook(strClipboard, false, false, false);
					}
					else
					{
						LoggerIF.CDebugLog.writeInfo("[MAIN] Copy and Call fail");
					}
					break;

				case "extensionSettingToolStripMenuItem": // Opens extension setting window.
					LoggerIF.CDebugLog.writeInfo("[MAIN] Extension Setting");
					// The screen is rebuilt and its data fetched again when it has never been
					// created or the last data fetch did not succeed. SuccessGetData is reset to
					// false before the open so it reflects only the new attempt.
					if (null == m_ExtensionSettingIF.m_ExtSettingScreen || m_ExtensionSettingIF.SuccessGetData == false)
					{
						m_ExtensionSettingIF.SuccessGetData = false;
						m_ExtensionSettingIF.FunctionKey(m_FunctionKey);
						m_ExtensionSettingIF.OpenExtensionSetting();
					}
					else
					{
						if (!m_ExtensionSettingIF.m_ExtSettingScreen.Visible)
						{
							m_ExtensionSettingIF.m_ExtSettingScreen.Show();
						}
						else
						{
							m_ExtensionSettingIF.m_ExtSettingScreen.Focus();
						}

						// Minimized and maximized windows are both put back to Normal. Otherwise
						// the window is raised with BringToFront.
						if ((m_ExtensionSettingIF.m_ExtSettingScreen.WindowState == FormWindowState.Minimized) ||
							(m_ExtensionSettingIF.m_ExtSettingScreen.WindowState == FormWindowState.Maximized))
						{
							m_ExtensionSettingIF.m_ExtSettingScreen.Show();
							m_ExtensionSettingIF.m_ExtSettingScreen.WindowState = FormWindowState.Normal;
						}
						else
						{
							m_ExtensionSettingIF.m_ExtSettingScreen.BringToFront();
							m_ExtensionSettingIF.m_ExtSettingScreen.Show();
						}
					}

					break;

				case "outsideLineToolStripMenuItem": // Opens outside line group window.
					LoggerIF.CDebugLog.writeInfo("[MAIN] Outside Line Group");
					// Follows the same rule as the extension setting case: rebuild when the screen
					// is missing or its data fetch failed, otherwise restore or focus the existing
					// window.
					if (null == m_OutsideLineIF.m_OutsideLineGroupScreen || m_OutsideLineIF.SuccessGetData == false)
					{
						m_OutsideLineIF.SuccessGetData = false;
						m_OutsideLineIF.FunctionKey(m_FunctionKey);
						m_OutsideLineIF.OpenOutsideLineGroup();
					}
					else
					{
						if ((m_OutsideLineIF.m_OutsideLineGroupScreen.WindowState == FormWindowState.Minimized) ||
							(m_OutsideLineIF.m_OutsideLineGroupScreen.WindowState == FormWindowState.Maximized))
						{
							m_OutsideLineIF.m_OutsideLineGroupScreen.Show();
							m_OutsideLineIF.m_OutsideLineGroupScreen.WindowState = FormWindowState.Normal;
						}
						else
						{
							if (!m_OutsideLineIF.m_OutsideLineGroupScreen.Visible)
							{
								m_OutsideLineIF.m_OutsideLineGroupScreen.Show();
							}
							else
							{
								m_OutsideLineIF.m_OutsideLineGroupScreen.Focus();
							}
						}
					}
					break;

				case "conferenceToolStripMenuItem":
                    // When AddMonitor accepts the conference-management monitor, group monitoring
                    // is started on the server for the own extension. When it is refused and the
                    // PBX is already monitoring, a conference group request is queued with -1
                    // instead.
                    if (CDataBuffer.m_ConferenceData.ConferenceMonitorData.AddMonitor(CA.DataAccess.clsConferenceGroupMonitorData.MonitorFrom.ConferenceManagement, string.Empty))
                    {
                        CClientEngineClientIF.StartConfGroupMonitor(CDataBuffer.strExt);
                    }
                    else
                    {
                        if (CDataBuffer.m_ConferenceData.ConferenceMonitorData.IsPBXMonitoring)
                        {
                            CDataBuffer.m_RequestManagerData.AddConfGroupRequest(-1);
                        }
                    }
					break;
				default:
					break;
			}
		}

        /// <summary>
        /// Forwards the function key window's activation to this screen's own CAActivate event. Any
        /// exception thrown by a subscriber is logged instead of propagating back into the function
        /// key window.
        /// </summary>
        private void m_FunctionKey_CAActivate(object sender, EventArgs e)
        {
            try
            {
                if (CAActivate != null)
                {
                    CAActivate(sender, e);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen] - m_FunctionKey_CAActivate " + ex.Message.ToString());
            }
        }

		private void OnCloseFunctionKey()
		{
			m_refFunctionKeyToolStripItem.Enabled = true;
		}

		/// <summary>
		/// Runs only when no answer to GetCAServerLdapInfo arrives within the timer interval. The
		/// timer is stopped first so the failure message is shown just once. The search is then
		/// started with whatever server data is present.
		/// </summary>
		private void LdapCAServerAcqProgBarTimer_Tick(object sender, EventArgs e)
		{
			LdapCAServerAcqProgBarTimer.Stop();

			LoggerIF.CDebugLog.writeInfo("[CScreen] - Failed to acquire LDAP server data from CA Server!");
			CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CALDAPFAILACQUISITION, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);

			StartSearchAll();
		}

        /// <summary>
        /// Places the call first, then reports a failed call back to the LDAP component in two
        /// cases. One is a trimmed number equal to the own extension: own extension "101" and input
        /// " 101 " gives a failure. The other is a number the dial modifier turns into an empty
        /// string.
        /// </summary>
        private void OnMakeCalltoLdapContact(string phoneNumber)
        {
            AutoTransferOrConfByOffhook(phoneNumber, false, false, false);

            if (phoneNumber.Trim().Equals(CDataBuffer.strExt) || string.IsNullOrEmpty(CDialModifier.GetInstance().ModifyPhoneNumber(phoneNumber.Trim(), string.Empty , false)))
            {
                CLdap.GetInstance().MakeCallResult(string.Empty, false);
            }
        }

        /// <summary>
        /// Returns true at the first row whose Server_Name is non-empty. An empty table, or one
        /// whose names are all empty or DBNull (DBNull.ToString() is empty), returns false.
        /// </summary>
        private bool IsLdapServerListNonEmpty()
        {
            foreach (DataRow dr in CDataBuffer.dtblLdapServerList.Rows)
            {
                if (!string.IsNullOrEmpty(dr["Server_Name"].ToString()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
		/// Handler for CA ICD Group Call checkbox event.
		/// </summary>
		/// <param name="bCallStatus">Incoming call status.</param>
        public void ICDGroup_CallChecked(bool bCallStatus)
		{
			// Does nothing unless the ICD group feature exists. The ICD_Group instance is created
			// lazily and subscribed once per instance, then given the new outgoing call status.
			try
			{
				if (CDataBuffer.IsICDGroupFeatureExist == true)
				{
                    if (null == ICDGroup || ICDGroup.IsDisposed)
					{
                        ICDGroup = new ICD_Group();
                        ICDGroup.updateIcdDisplayStatus += new EventHandler<EventArgs<CEnum.ICDGroupLoginState>>(updateICDGroupDisplay);
                        ICDGroup.Register_CallCompactMode(new ICD_Group.CallCompactMode_Event(SetICDCompactMode));
                    }
                    ICDGroup.setOutgoingCallStatus(bCallStatus);
				}
			}
			catch (Exception ex)
			{
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen] - ICDGroup_CallChecked {0}", ex.Message));
			}
		}

        /// <summary>
		/// Get the CA ICD Group Call status
		/// </summary>
		/// <returns>Current outgoing call status.</returns>
		public bool getICDGroupCallStatus()
        {
            // Defaults to false, which is returned when the feature is absent or an exception is
            // logged. Creating the instance here means a status can be read before
            // ICDGroup_CallChecked has ever run.
            bool bStatus = false;
			try
			{
				if (CDataBuffer.IsICDGroupFeatureExist == true)
				{
                    if (null == ICDGroup || ICDGroup.IsDisposed)
					{
                        ICDGroup = new ICD_Group();
                        ICDGroup.Register_CallCompactMode(new ICD_Group.CallCompactMode_Event(SetICDCompactMode));
                        ICDGroup.updateIcdDisplayStatus += new EventHandler<EventArgs<CEnum.ICDGroupLoginState>>(updateICDGroupDisplay);
                    }

                    bStatus = ICDGroup.getOutgoingCallStatus();
				}
			}
			catch (Exception ex)
			{
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen] - getICDGroupCallStatus {0}", ex.Message));
			}

            return bStatus;
		}

        private void ICDChkBox_CheckedChanged(object sender, EventArgs e)
        {
			try
			{
				if (chkbox_ICDDisplay.Checked == true)
				{
					dgvContactList.Columns["LoginLogoutList"].Visible = false;
				}
				else
				{
					dgvContactList.Columns["LoginLogoutList"].Visible = false;
				}

				// The filtered list is rebuilt after the display option changes. The search
				// refresh (which clears the selection) runs only when search text is present.
				UpdateFilteredContactListView();

				string tmpSearchtxt = SearchText;
				if (!string.IsNullOrEmpty(tmpSearchtxt))
				{
					this.tbSearchBox_UpdateSearchGridViewMainMenu(sender, e);
				}
			}
			catch (Exception ex)
			{
				LoggerIF.CErrorLog.writeError(string.Format("[CScreen-ICDChkBox_CheckedChanged]{0}", ex.Message.ToString()));
			}
        }

        /// <summary>
        /// Sets the status to offline for ICD group members.
        /// </summary>
        private void UpdateContactStatusForICDGMembers()
        {
            StringBuilder strBuilder = new StringBuilder();

            try
            {
                // Builds a DataTable row filter for ICD group contacts, excluding network contacts
                // by comparing ContactType with the enum's integer value written as a quoted
                // literal.
                strBuilder.Append("IsICDGroup = 'true' AND ContactType <> '"+(int)CEnum.CAContactType.Network+"'");

                // The extension filter is appended only when an ICD extension is set. With none,
                // every ICD group contact that is not a network contact matches.
                if (!string.IsNullOrEmpty(CDataBuffer.strICDExt))
                {
                    strBuilder.Append(ICDGroupExtFilter(CDataBuffer.strICDExt));
                }

                DataRow[] drRows = CDataBuffer.g_dsContactListInfo.Tables["Main"].Select(strBuilder.ToString());

                if (drRows != null)
                {
                    // Each matching contact's office number gets its phone presence status set
                    // under the own server's id.
                    foreach (DataRow dr in drRows)
                    {
                        SetupContactStatus(dr["PhoneOffice"].ToString(), CDataBuffer.OwnServerAscId, CEnum.PresenceStatus.PhoneStatus);
                    }

                    drRows = null;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen-UpdateContactStatusForICDGMembers]{0}", ex.Message.ToString()));
            }
        }

        /// <summary>
        /// Returns whether strExtNo is a member of the ICD Group.
        /// </summary>
        public static bool ICDGroupMemberUpdate(string strExtNo)
        {
            // Membership is a plain key lookup of the extension string. A null dictionary means no
            // member is known and returns false.
            if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null)
            {
                return GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(strExtNo);
            }

            return false;
        }

        private void OperationBtn_Click(object sender, EventArgs e)
        {
            // The sender is cast directly, so this handler must only be attached to Button
            // controls. Large and small variants of each button share a case, so both layouts act
            // the same.
            Button btn = (Button)sender;
            switch (btn.Name)
            {
                // The office phone button always uses ExecuteOperation. The remaining buttons
                // switch to ExecuteICDOperation in supervisor mode.
                case "btnPhoneOfficeSmall":
                case "btnPhoneOffice":
                    {
                        ExecuteOperation((int)CDataField.phoneOffice);
                        break;
                    }
                case "btnPhoneMobileSmall":
                case "btnPhoneMobile":
                    {
                        if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                        {
                            ExecuteICDOperation((int)CDataField.phoneMobile);
                        }
                        else
                        {
                            ExecuteOperation((int)CDataField.phoneMobile);
                        }

                        break;
                    }
                case "btnPhoneHomeSmall":
                case "btnPhoneHome":
                    {
                        if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                        {
                            ExecuteICDOperation((int)CDataField.phoneHome);
                        }
                        else
                        {
                            ExecuteOperation((int)CDataField.phoneHome);
                        }

                        break;
                    }
                case "btnVoiceMsg":
                case "btnVoiceMsgSmall":
                    {
                        if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                        {
                            ExecuteICDOperation((int)CDataField.voiceMsg);
                        }
                        else
                        {
                            ExecuteOperation((int)CDataField.voiceMsg);
                        }

                        break;
                    }
                case "btnSendEmail":
                case "btnSendEmailSmall":
                    {
                        if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                        {
                            ExecuteICDOperation((int)CDataField.sendEmail);
                        }
                        else
                        {
                            ExecuteOperation((int)CDataField.sendEmail);
                        }

                        break;
                    }
                case "btnWebAccess":
                case "btnWebAccessSmall":
                    {
                        if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                        {
                            ExecuteICDOperation((int)CDataField.webAccess);
                        }
                        else
                        {
                            ExecuteOperation((int)CDataField.webAccess);
                        }

                        break;
                    }
                case "btnChatSmall":
                case "btnChat":
                    {
                        if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                        {
                            ExecuteICDOperation((int)CDataField.chat);
                        }
                        else
                        {
                            // Outside supervisor mode the button's Tag chooses between a chat
                            // callback and a normal chat. Only the exact text "Chat Call Back"
                            // selects the callback.
                            if (btn.Tag != null && btn.Tag.ToString() == "Chat Call Back")
                            {
                                ExecuteOperation((int)CDataField.chatcallBack);
                            }
                            else
                            {
                                ExecuteOperation((int)CDataField.chat);
                            }
                        }

                        break;
                    }
                case "btnMore":
                case "btnMoreSmall":
                    {
                        UpdateOperationButton();
                        break;
                    }
            }
        }

        private void btnMSW_Click(object sender, EventArgs e)
        {
            // The voice message items are shown only when the call control reports a non-empty
            // voice mail group.
            if (string.IsNullOrEmpty(CClsCallControl.GetCallControlInstance().GetVMGroup()))
            {
                this.recordMyVoiceMessageToolStripMenuItem.Visible = false;
                this.callVoiceMailToolStripMenuItem.Visible = false;
            }
            else
            {
                this.recordMyVoiceMessageToolStripMenuItem.Visible = true;
                this.callVoiceMailToolStripMenuItem.Visible = true;
            }

            int x = 0;
            int y = 0;

            // The menu opens to the right of the button, halfway down it, offset from panel6's
            // location on this form. For example, panel6 at (10, 200) with an 80×30 button opens
            // it at (90, 215).
            x = btnMSW.Width;
            y = btnMSW.Height / 2;

            MSWMenu.Show(this, this.panel6.Location.X + x, this.panel6.Location.Y + y);
        }

        private void ChangeModeButton_Click(object sender, EventArgs e)
        {
            // UpdateButtonMode receives the mode from before the toggle, and the flag is flipped
            // only afterwards.
            UpdateButtonMode(bLargeMode);
            bLargeMode = !bLargeMode;
        }

        private void tbSearchBox_TextChanged(object sender, EventArgs e)
        {
			// Each text change rebuilds the filtered list, clears the selection and scrolls back
			// to the first row. The scroll is guarded because setting
			// FirstDisplayedScrollingRowIndex on an empty grid would fail.
			UpdateFilteredContactListView();
            this.tbSearchBox_UpdateSearchGridViewMainMenu(sender, e);

            if (dgvContactList.Rows.Count > 0)
            {
                dgvContactList.FirstDisplayedScrollingRowIndex = 0;
            }

            // iSearchDial 0 means the search text comes from the search box and 1 means it comes
            // from the dial box. Only loss of focus on the active source is logged.
            if (!tbSearchBox.Focused && CDataBuffer.iSearchDial.Equals(0))
            {
                LoggerIF.CDebugLog.writeInfo("[Main-Search] Search box lost focused");
            }
            else if (!cbDialBox.Focused && CDataBuffer.iSearchDial.Equals(1))
            {
                LoggerIF.CDebugLog.writeInfo("[Main-Search] Search Dial box lost focused");
            }

            string tmpSearchtxt = SearchText;
            // Starting a search while in compact mode switches to the normal layout so results can
            // be shown. bSearchInCompactMode remembers that the switch was made by the search.
            if (tmpSearchtxt.Length > 0)
            {
                LoggerIF.CDebugLog.writeInfo("[Main-Search] Search activated");
                bSearching = true;
                if (!bNormalMode)
                {
                    bSearchInCompactMode = true;
                    LoadMode(CEnum.CAMainUI.normal);
                }
            }
            else
            {
                LoggerIF.CDebugLog.writeInfo("[Main-Search] Search de-activated");
                bSearching = false;
                // Clearing the search returns to compact only if the search caused the switch.
                // Supervisor and console modes stay normal while their left window is hidden.
                // Modes not listed stay in normal layout.
                if (bSearchInCompactMode)
                {
                    bSearchInCompactMode = false;

                    switch (CDataBuffer.CurrentCAMode)
                    {
                        case CEnum.CAMode.corporate:
                        case CEnum.CAMode.sohoreseller:
                        case CEnum.CAMode.ldap:
                            {
                                LoadMode(CEnum.CAMainUI.compact);
                                break;
                            }
                        case CEnum.CAMode.supervisor:
                        case CEnum.CAMode.console:
                        case CEnum.CAMode.consoletrial:
                            {
                                if (!m_bIsHideLeftWindow)
                                {
                                    LoadMode(CEnum.CAMainUI.compact);
                                }
                                break;
                            }
                    }
                }
            }
			
        }

        /// <summary>
        /// The list is refreshed on every key press. Return or Down moves the selection to the
        /// first row's Contact cell and gives focus to the grid, and marking the key as handled
        /// stops the text box from processing it further.
        /// </summary>
        private void tbSearchBox_KeyDown(object sender, KeyEventArgs e)
        {
			UpdateFilteredContactListView();
            this.tbSearchBox_UpdateSearchGridViewMainMenu(sender, e);

            if (dgvContactList.Rows.Count > 0)
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (dgvContactList.RowCount > 0)
                    {
                        dgvContactList.Rows[0].Selected = true;
                        dgvContactList.CurrentCell = dgvContactList.Rows[0].Cells["Contact"];
                        dgvContactList.Focus();
                    }

                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Down)
                {
                    if (dgvContactList.RowCount > 0)
                    {
                        dgvContactList.Rows[0].Selected = true;
                        dgvContactList.CurrentCell = dgvContactList.Rows[0].Cells["Contact"];
                        dgvContactList.Focus();
                    }

                    e.Handled = true;
                }
            }
        }

        private void tbSearchBox_UpdateSearchGridViewMainMenu(object sender, EventArgs e)
        {
			// Invalidating the Contact column forces it to repaint with the new search text.
			// selectedRow set to -1 marks that nothing is selected, which UpdateOperationButton
			// and UpdateMoreMenu rely on.
			dgvContactList.InvalidateColumn(dgvContactList.Columns["Contact"].Index);
            dgvContactList.ClearSelection();
            selectedRow = -1;

            UpdateOperationButton();
        }

        private void btnCAMode_Click(object sender, EventArgs e)
        {
            // Switching to compact clears the search first. bSearchInCompactMode is reset so the
            // cleared search does not count as a search-driven switch.
            if (bNormalMode)
            {
                bSearchInCompactMode = false;
                SearchText = string.Empty;
                // In supervisor and console modes a hidden left window is shown again through its
                // own click handler before compact mode is loaded.
                if ((CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor || CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial) && m_bIsHideLeftWindow)
                {
                    btnHideLeftWindow_Click(sender, e);
                }

                LoadMode(CEnum.CAMainUI.compact);
            }
            else
            {
                LoadMode(CEnum.CAMainUI.normal);
            }
        }

        private void UpdateMoreMenu()
        {
            // Add-contact and extension-list items are enabled here only with no selected row (or
            // an empty list) and a LAN connection, and never on the network tab. This method does
            // not disable them in other cases.
            if ((selectedRow == -1 || dgvContactList.Rows.Count == 0) && bIsLANConnected == true)
            {
                if (!bIsNetworkTab)
                {
                    addNewContactToolStripMenuItem.Enabled = true;
                    xExtensionListToolStripMenuItem.Enabled = true;
                }

                // The operation items are enabled only when both the active call table and the
                // incoming call table are empty.
                if (CClsCallControl.dtblActiveCall.Rows.Count == 0 && CClsCallControl.dtblIncomingCall.Rows.Count == 0)
                {
                    UpdateOperationToolStrip(true);
                }
                else
                {
                    UpdateOperationToolStrip(false);
                }
            }

            // CSV export needs every one of these: not the network tab, no selected row, at least
            // one row and a LAN connection.
            if (!bIsNetworkTab && selectedRow == -1 && dgvContactList.Rows.Count > 0 && bIsLANConnected == true)
            {
                saveContactToCSVFileToolStripMenuItem.Enabled = true;
            }
            else
            {
                saveContactToCSVFileToolStripMenuItem.Enabled = false;
            }
        }

        private void UpdateChatAvailablityStatus(bool bEnable)
        {

            // Outside supervisor mode the chat button is reset to start-chat text and the "Chat"
            // tag, which OperationBtn_Click reads. It is enabled only when the server is connected
            // and bEnable is true.
            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
            {
                btnChatToolStripMenuItem.Text = CConstant.GetInstance.RCM_STARTCHAT;
                btnChatToolStripMenuItem.Tag = "Chat";
                if (bServerConnected())
                {
                    btnChatToolStripMenuItem.Enabled = bEnable;
                }
                else
                {
                    btnChatToolStripMenuItem.Enabled = false;
                }
            }

            // The context menu always shows the start-chat item and hides the callback item here,
            // the reverse of ShowRightClickChatCallback.
            startChatToolStripMenuItem.Enabled = bEnable;
            startChatToolStripMenuItem.Visible = true;
            chatCallBackToolStripMenuItem.Visible = false;
        }

        private void ShowRightClickChatCallback(bool bChatEnable)
        {
            // In the callback state the chat button itself is disabled and reset to start-chat.
            // The context menu instead offers only the chat callback item, enabled.
            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
            {
                btnChatToolStripMenuItem.Enabled = false;
                btnChatToolStripMenuItem.Text = CConstant.GetInstance.RCM_STARTCHAT;
                btnChatToolStripMenuItem.Tag = "Chat";
            }

            startChatToolStripMenuItem.Visible = false;
            chatCallBackToolStripMenuItem.Visible = true;
            chatCallBackToolStripMenuItem.Enabled = true;
        }

        public static bool IsExtensionLogoutOrIdle(DataRow drSelectedContact)
        {
            bool isLogoutOrIdle = false;

            try
            {
                // CAStatus is cast directly to the extension status enum, so a DBNull or a value
                // of another type throws. That error is logged and false is returned.
                if (((CDataStrucMain.ExtensionStatus)drSelectedContact["CAStatus"]) == CDataStrucMain.ExtensionStatus.ExtensionCommonUnknown)
                {
                    isLogoutOrIdle = true;
                }
                else
                {
                    isLogoutOrIdle = false;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[Cscreen - IsExtensionLogoutOrIdle] {0}", ex.Message));
            }

            return isLogoutOrIdle;
        }

        public static bool CheckAvailability(DataRow contact, DataRow m_currentContact, CEnum.CAContactAvailability item)
        {
            bool bAvail = false;
            bool bShowcontact = false;

            try
            {
                // With no current contact every availability flag counts as false. The flags are
                // parsed with bool.Parse, so any text other than "True" or "False"
                // (case-insensitive) throws, is logged, and makes the method return false.
                if (null != m_currentContact)
                {
                    // An item with no case leaves bAvail false.
                    switch (item)
                    {
                        case CEnum.CAContactAvailability.Office:
                            bAvail = bool.Parse(m_currentContact["blPOfficeAvailable"].ToString());
                            break;
                        case CEnum.CAContactAvailability.Home:
                            bAvail = bool.Parse(m_currentContact["blPHomeAvailable"].ToString());
                            break;
                        case CEnum.CAContactAvailability.Mobile:
                            bAvail = bool.Parse(m_currentContact["blPMobileAvailable"].ToString());
                            break;
                        case CEnum.CAContactAvailability.Secretary:
                            bAvail = bool.Parse(m_currentContact["blPSecretaryAvailable"].ToString());
                            break;
                        case CEnum.CAContactAvailability.Chat:
                            bAvail = bool.Parse(m_currentContact["blChatAvailable"].ToString());
                            break;
                    }
                }
                else
                {
                    bAvail = false;
                }

                // A null contact always gives false. Outside server mode any non-null contact is
                // shown whatever its flags.
                if (null != contact)
                {
                    if (CDataBuffer.boIsServerMode)
                    {
                        if (item == CEnum.CAContactAvailability.Chat)
                        {
                            // In server mode chat is shown when the current contact allows it, or
                            // when there is no current contact at all.
                            bShowcontact = bAvail || m_currentContact == null;

                        }
                        else
                        {
                            // Other items are shown for any contact type except Common and
                            // Network, or for those two when the flag allows it. For example, a
                            // Common contact whose office flag is "False" is hidden. The
                            // non-short-circuit | evaluates both sides.
                            bShowcontact = ((((CEnum.CAContactType)contact["ContactType"] != CEnum.CAContactType.Common) && ((CEnum.CAContactType)contact["ContactType"] != CEnum.CAContactType.Network)) | bAvail);
                        }
                    }
                    else
                    {
                        bShowcontact = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-CheckAvailability]" + ex.ToString());
            }

            return bShowcontact;
        }


    }

}
