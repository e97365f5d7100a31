/*
 * Handles the main form's shutdown, its minimize-to-tray and restore cycle, the tracking of window
 * size and state, and the callbacks from the Outlook add-in and the context menus. CMain_Resize,
 * SaveWindowState, MinimizeHandler and restoreFromSysTray share the fields m_windowState,
 * m_bSaveClientSize, bIsChangeMode, iLastHeight and m_iLastClientWidth, which record the last
 * normal-state layout. CMain_FormClosed later writes those values into the CDataBuffer tables
 * before it closes the database connection and logs out. The Outlook handlers act only once myCA
 * exists and bIsload is set, and they pass results back through CDataBuffer fields.
 */
using CA.Softphone;
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;

using Microsoft.Win32;
using Microsoft.VisualBasic.Devices;

using Components.CForm;
using Components.CCustomItems;
using ClientEngine.Controller;
using ClientEngine.DataStructure;

using CA.CallControl;
using CA.DataBase;
using CA.Login;
using CA.Ldap;

using GlobalData;

namespace CA.Main
{
	public partial class CMain : CABaseForm
	{
		/// <summary>
		/// Runs the whole shutdown in one fixed order: save window state, stop the call event
		/// thread, save layout and settings through CWrapManager, release UI, CRM, chat and LDAP
		/// resources, close the database, then log out. Every save comes before
		/// CWrapManager.CloseConn, so a new save step must go above that call.
		/// </summary>
		private void CMain_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			try
			{
				// CreateSubKey opens the key or creates it if missing. The state is read here,
				// before RestoreWindowState below can change it, so a minimized window is stored
				// as 0.
				RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Lorvolin\WINDOWSTATE\");
				if (rk != null)
				{
					if (this.WindowState == FormWindowState.Maximized)
					{
						rk.SetValue("WINDOWSTATE".ToUpper(), 1);
					}
					else
					{
						rk.SetValue("WINDOWSTATE".ToUpper(), 0);
					}
				}
                
                // Unregisters the event handlers first, so no new event reaches this form while it
                // is being torn down.
                RegisterEventHandler(false);

                // Suppress the Call Event Thread
                m_ShouldCallEventThreadRun = false;
                // Clears the run flag and then pushes an Originated call-status event with no
                // data, so a thread waiting on the queue gets an item and can see the cleared
                // flag. Join then blocks until that thread has returned, before the reset events
                // it may use are closed.
                m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.Originated, null));

                // Wait for the Call Event Thread to end
                m_CallEventThread.Join();

                m_AutoResetConfIdentification.Close();
                m_AutoResetConfPosIdentification.Close();

				// From here on, the window is taken out of the minimized or tray state first. The
				// later reads of WindowState, size and location then see the restored Normal or
				// Maximized state and not the minimized one.
				bIsCAClosed = true;
				int iLeft = 0;
				if (this.WindowState == FormWindowState.Minimized)
				{
					RestoreWindowState();
				}
				if (newNotifyIcon.Visible)
				{
					this.Show();
				}

                // Close the listas of links 
                DisposeURLProcess();
                // Close chat session
                if (myCA != null)
                {
                    // Tab and group indexes are updated before the chat sessions are closed.
                    myCA.UpdateTabNGroupIndex();
                    myCA.Chat_CloseAllOpeningChatSession();
                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] Chat Session Closed. ");
                }
                // Check about mute to save Audio config file
                if (DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_loginInfo))
                {
                    // Saves the media player's mute state to the login-info table, but only when
                    // CWrapManager.Find locates that entry.
                    DataBase.CWrapManager.Set("Mute", CallControl.CWindowsMediaPlayer.GetPlayerInstance().MuteSound);
                    DataBase.CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_loginInfo);
                }

                // Close Softphone Window
                DataTable dtbl = CDataBuffer.dtblAppInfo;
                // A Softphone value of 1 in the app-info row enables this step; the external
                // process is closed only while it is still running.
                int softphoneOption = (int)dtbl.Rows[0]["Softphone"];
                if (softphoneOption == 1)
                {
                    if (CSoftphoneHandler.proc != null && !CSoftphoneHandler.proc.HasExited)
                    {
                        CSoftphoneHandler.CloseSoftphone();
                        CSoftphoneHandler.proc.Dispose();
                        LoggerIF.CDebugLog.writeInfo("[Main-Exit] Softphone Closed. ");
                    }
                }

                // Remove all active Call Controls
                if (CClsCallControl.dtblActiveCall.Rows.Count != 0)
                {
                    // Each pass reads row 0 and asks RemoveActiveCallItem to drop that call. The
                    // loop ends only when that call removes the row from dtblActiveCall.
                    while (CClsCallControl.dtblActiveCall.Rows.Count != 0)
                    {
                        string idActive = CClsCallControl.dtblActiveCall.Rows[0]["id"].ToString();
                        CClsCallControl.GetCallControlInstance().RemoveActiveCallItem(idActive, false);
                    }
                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] Call controls Closed. ");
                }
				
				// Clearing the Call Log File.
				CClsCallControl.GetCallControlInstance().DeleteCallLogFile(true);

				// For supervisor and console modes in LeftWindow layout, the saved X position adds
				// the ICD panel width. Example: panel 200 and m_windowLeftLoc 100 store X_Location
				// 300. In every other case the stored value is m_windowLeftLoc alone.
				if (CLogin.CAUserMode == CEnum.CAMode.supervisor || CLogin.CAUserMode == CEnum.CAMode.console || CLogin.CAUserMode == CEnum.CAMode.consoletrial)
				{
					if (m_CACurrDisplayMode == CEnum.CAMainUI.LeftWindow)
					{
						iLeft = pnl_ICD.Width + this.m_windowLeftLoc;
					}
					else
					{
						iLeft = this.m_windowLeftLoc;
					}
				}
				else
				{
					iLeft = this.m_windowLeftLoc;
				}

                dtbl.Rows[0]["X_Location"] = iLeft;
				dtbl.Rows[0]["Y_Location"] = this.m_windowTopLoc;
				// First save of the app-info row, with location only. It runs whether or not the
				// full layout block below runs.
				bool retBoo = CWrapManager.ApplicationInfo(dtbl);
                if (myCA != null)
                {
                    myCA.CloseSearchAll();
                }
                
                // Close Ldap Clients
                CLdapInterface.EndLdapClient();

				// Save Speed Dial position and size
                if (myCA != null && myCA.sd != null && !myCA.sd.IsDisposed)
                {
                    // These Speed Dial coordinates go into dtblLoginInfo. Within this handler they
                    // reach CWrapManager.LoginInfo only through the call inside the block below.
                    CDataBuffer.dtblLoginInfo.Rows[0]["SpeedDialXLocation"] = myCA.sd.Location.X;
                    CDataBuffer.dtblLoginInfo.Rows[0]["SpeedDialYLocation"] = myCA.sd.Location.Y;
                }

                // Save ICD Graph location before closed
                if (myCA != null)
                {
                    myCA.ICDGSavePosition();
                }
                
                // The full layout and settings save runs only when myCA is visible and
                // bIsAcqSuccess is set.
                if (myCA != null && myCA.Visible == true & bIsAcqSuccess)
				{
				    int iTemp = 0;

					// LeftMode is stored as 0 for LeftWindow and 1 for any other display mode.
					if (m_CACurrDisplayMode == CEnum.CAMainUI.LeftWindow)
					{
                        iTemp = 0;                       
					}
					else
					{
						iTemp = 1;
					}

                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] CA Left Button Mode: " + iTemp.ToString());
					dtbl.Rows[0]["LeftMode"] = iTemp;

					// iLastHeight stays -1 until CMain_Resize records a normal-state height; in
					// that case the stored Y_Height is left unchanged.
					if (!(iLastHeight == -1))
					{
						dtbl.Rows[0]["Y_Height"] = iLastHeight;
                        LoggerIF.CDebugLog.writeInfo("[Main-Exit] Last Height: " + dtbl.Rows[0]["Y_Height"].ToString());
					}

                    // Save the Client Width
                    dtbl.Rows[0]["X_Width"] = GetCurrentContactWidth();
                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] Last Client Width: " + dtbl.Rows[0]["X_Width"].ToString());

                    // WindowState is read after the restore steps above, so a window closed while
                    // minimized stores the state it had before it was minimized.
                    if (this.WindowState == FormWindowState.Maximized)
					{
						dtbl.Rows[0]["WindowState"] = 1;
					}
					else
					{
						dtbl.Rows[0]["WindowState"] = 0;
					}

                    // Second save of the app-info row, now with the mode, height, width and
                    // window-state values added.
                    retBoo = CWrapManager.ApplicationInfo(dtbl);

					if (myCA.m_ExtensionSettingIF != null)
					{
                        if (myCA.m_ExtensionSettingIF.m_ExtSettingScreen != null && !myCA.m_ExtensionSettingIF.m_ExtSettingScreen.IsDisposed)
						{
							myCA.m_ExtensionSettingIF.m_ExtSettingScreen.GridViewSettingUpdate();
						}
					}
					if (myCA.m_OutsideLineIF != null)
					{
                        if (myCA.m_OutsideLineIF.m_OutsideLineGroupScreen != null && !myCA.m_OutsideLineIF.m_OutsideLineGroupScreen.IsDisposed)
						{
							myCA.m_OutsideLineIF.m_OutsideLineGroupScreen.GridViewSettingUpdate();
						}
					}

                    // From here dtbl refers to the login-info table, so the following fields are
                    // written there and saved with CWrapManager.LoginInfo.
                    dtbl = CDataBuffer.dtblLoginInfo;

					// These flags are stored inverted: CA_Mode is 0 in normal mode and 1
					// otherwise, and Button_Mode is 0 in large mode and 1 otherwise.
					if (myCA.bIsNormalMode)
					{
                        iTemp = 0;
						
					}
					else
					{
                        iTemp = 1;
					}
                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] CA Size Mode: " + iTemp.ToString());
                    // Save last displayed mode
					dtbl.Rows[0]["CA_Mode"] = iTemp;

                    if (myCA.bIsLargeMode)
					{
                        iTemp = 0;
					}
					else
					{
                        iTemp = 1;
					}

                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] CA Button Mode: " + iTemp.ToString());
					dtbl.Rows[0]["Button_Mode"] = iTemp;

                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] Missed Call Number: " + myCA.MissCallCount.ToString());
					dtbl.Rows[0]["MissedCall"] = myCA.MissCallCount;
                    dtbl.Rows[0]["CASorting"] = myCA.m_sortOrder;
                    dtbl.Rows[0]["CASortColumn"] = myCA.SortColumn;
					SaveLastLocation(dtbl.Rows[0]);

					if (myConsole != null)
					{
						dtbl.Rows[0]["Park_Mode"] = myConsole.SaveCallParkMode();
						LoggerIF.CDebugLog.writeInfo("[Main-Exit] Call Park Window Mode: " + myConsole.SaveCallParkMode());
					}
					
                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] CC Button Mode: " + CDataBuffer.iCCMode);
					dtbl.Rows[0]["CC_Mode"] = CDataBuffer.iCCMode;

                    // Stores the visibility and width of each contact list column, one pair per
                    // column name.
                    dtbl.Rows[0]["ContactColVisible"] = myCA.GetContactListColVisible("Contact");
                    dtbl.Rows[0]["ContactColWidth"] = myCA.GetContactListColWidth("Contact");
                    dtbl.Rows[0]["PhoneOfficeColVisible"] = myCA.GetContactListColVisible("PhoneOffice");
                    dtbl.Rows[0]["PhoneOfficeColWidth"] = myCA.GetContactListColWidth("PhoneOffice");
                    dtbl.Rows[0]["LocationColVisible"] = myCA.GetContactListColVisible("Location");
                    dtbl.Rows[0]["LocationColWidth"] = myCA.GetContactListColWidth("Location");
                    dtbl.Rows[0]["PhoneMobileColVisible"] = myCA.GetContactListColVisible("PhoneMobile");
                    dtbl.Rows[0]["PhoneMobileColWidth"] = myCA.GetContactListColWidth("PhoneMobile");
                    dtbl.Rows[0]["PhoneHomeColVisible"] = myCA.GetContactListColVisible("PhoneHome");
                    dtbl.Rows[0]["PhoneHomeColWidth"] = myCA.GetContactListColWidth("PhoneHome");
                    dtbl.Rows[0]["PhoneSecretaryColVisible"] = myCA.GetContactListColVisible("PhoneSecretary");
                    dtbl.Rows[0]["PhoneSecretaryColWidth"] = myCA.GetContactListColWidth("PhoneSecretary");          
                    dtbl.Rows[0]["EmailColVisible"] = myCA.GetContactListColVisible("Email");
                    dtbl.Rows[0]["EmailColWidth"] = myCA.GetContactListColWidth("Email");	
                    dtbl.Rows[0]["EmailToSMSColVisible"] = myCA.GetContactListColVisible("EmailToSMS");
                    dtbl.Rows[0]["EmailToSMSColWidth"] = myCA.GetContactListColWidth("EmailToSMS");

                    CWrapManager.LoginInfo(dtbl);
                    dtbl.Dispose();

					// Disconnects from the network server only inside this block, after both
					// tables have been saved.
					DisconnectNetworkServer(false);
				}

                // Update last run date for trial 
                if (CLogin.CAUserMode == CEnum.CAMode.protrial)
                {
                    // For the pro trial mode, the last run date is saved only when TrialValidation
                    // reports that its first file exists.
                    if (TrialValidation.firstFileExist())
                    {
                        TrialValidation.saveLastRunDate();
                    }
                }

				if (outlookAddin != null)
				{
					// Outlook events are disconnected before the reference is cleared, so no
					// handler below fires on a closing form.
					DisconnectOutlookEvents();
					outlookAddin = null;
					LoggerIF.CDebugLog.writeInfo("[CMain - CMain_FormClosed] Outlook CRM is disconnected.");
				}

                if (CDataBuffer.dtblOption != null && CDataBuffer.dtblOption.Rows.Count > 0)
                {
                    // The on-close function option runs when server mode has a non-empty server
                    // function name, or when Assign_On_Close is 0. All three option values are
                    // passed to ExecuteFunctionOption, which picks among them.
                    bool bNotEmptyServerFunctName = false;
                    if (CDataBuffer.boIsServerMode) // Check for Server 
                    {
                        // Option can be assigned to Function Option dropdown on server mode                            
                        if (!string.IsNullOrEmpty(CDataBuffer.dtblOption.Rows[0]["Assign_On_Close_Server_Funct_Name"].ToString()))
                        {
                            bNotEmptyServerFunctName = true;
                        }
                    }

                    // Execute when Local mode or Newly assigned option for Server mode is None /Not Defined
                    if (bNotEmptyServerFunctName || (int)CDataBuffer.dtblOption.Rows[0]["Assign_On_Close"] == 0)
                    {
                        if (myCA != null)
                        {
                            myCA.ExecuteFunctionOption(CDataBuffer.dtblOption.Rows[0]["Assign_On_Close_Server_Funct_Name"].ToString(), CDataBuffer.dtblOption.Rows[0]["Assign_On_Close_Funct_Name"].ToString(), CDataBuffer.dtblOption.Rows[0]["Assign_On_Close"].ToString());
                        }
                    }
                }

				newNotifyIcon.Visible = false;
				newNotifyIcon.Dispose();
				// The tray redraw timer is stopped and disposed, and the field is set to null so
				// that later null checks skip it.
				if (timerRedrawNotIcon != null)
				{
					if (timerRedrawNotIcon.Enabled)
						timerRedrawNotIcon.Stop();
					timerRedrawNotIcon.Dispose();
					timerRedrawNotIcon = null;
				}

				UninstallHook();
				LoggerIF.CDebugLog.writeInfo("[Main-Exit] Idle Traker Uninstalled. ");

                if (myCA != null)
                {
                    myCA.CloseFunctionKeyBar();
                }
                
                if (m_CATspCRM != null)
                {
                    m_CATspCRM.Dispose();
                    m_CATspCRM = null;

                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] TSP Disconnected. ");
                }

                if (thirdPartyCRM != null)
                {
                    thirdPartyCRM.Dispose();
                    thirdPartyCRM = null;
                }
                
                // Removes this form's handlers from the CRM delegates, but only when the delegates
                // are non-null.
                if (m_DelThirdPartyCRM_Dispose != null)
                {
                    m_DelThirdPartyCRM_Dispose -= ThirdPartyCRM_Dispose;
                }
                
                if (m_DelThirdPartyCRM_MakeCall != null)
                {
                    m_DelThirdPartyCRM_MakeCall -= ThirdPartyCRM_MakeCall;
                }

                CWindowsMediaPlayer.GetPlayerInstance().Close_BalloonHandler();
                CScreen.UnregisterHotKey(Handle, 0x64);

				// The database connection closes here, after every CWrapManager save above. Any
				// save moved below this line would run without the connection.
				CWrapManager.CloseConn();
				LoggerIF.CDebugLog.writeInfo("[Main-Exit] Database Closed. ");
                
                if (myCA != null)
                {
                    myCA.DisposeChatController();
                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] Chat Controller Disconnected. ");
                }                

                // Call to stop ConfAckService
                StopConferenceAckService();

                // Logout to the PBX is the last functional step, after local resources are
                // released.
                CClientEngineClientIF.CALogout(false);
                LoggerIF.CDebugLog.writeInfo("[Main-Exit] Notify Logout to PBX. ");

				LoggerIF.CErrorLog.writeInfo("********** Application Ended **********");
				LoggerIF.CVersionLog.writeInfo("********** Application Ended **********");

                LoggerIF.CDebugLog.writeInfo("[CMain_FormClosed] Maximum Size: " + this.MaximumSize +
                                            " Minimum Size: " + this.MinimumSize +
                                            " Window Size: " + this.Size);
			}
			catch (Exception ex)
			{
				LoggerIF.CErrorLog.writeInfo("[CMain - CMain_FormClosed" + ex.ToString());
			}
		}

        /// <summary>
        /// Call back function when Application is Minimized to System Tray
        /// Restore back the Application 
        /// </summary>
		private void restoreToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Restores the window and stops the tray icon redraw through restoreFromSysTray.
			restoreFromSysTray();
		}

        /// <summary>
        /// Call function to close Application
        /// </summary>
		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Brings the window out of the tray before CAClose runs, so the close path sees a
			// visible, restored form.
			restoreFromSysTray();
			CAClose(false);
		}

        /// <summary>
        /// Call back function when Contact DropdDown selected any menu item
        /// </summary>
		private void DropDownItemClicked(System.Object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			// Forwards only the clicked item's Name; myCA picks the action from that string.
			myCA.DropDownItemsClicked(e.ClickedItem.Name.ToString());
		}

        /// <summary>
        /// Makecall --> Conference option
        /// If Secretary / Tandem mode & OF_FollowMeBehavior_Enable --> Conference Option will be off
        /// </summary>
		private void dialToolStripMenuItem_DropDownOpening(object sender, System.EventArgs e)
		{
			// Conference is enabled only when the feature is allowed and follow-me behaviour is
			// off. The item is set again on every opening, so its state follows the current
			// settings.
			if (CDataBuffer.IsAllowEnableConferenceFeature() && !CDataBuffer.IsEnableOfFollowMeBehavior())
			{
				myCA.SetEnableForToolStripMenuItem("conferenceToolStripMenuItem", true);
			}
			else
			{
				myCA.SetEnableForToolStripMenuItem("conferenceToolStripMenuItem", false);
			}
		}

        /// <summary>
        /// Call back function for call history
        /// </summary>
		private void HistoryItemClicked(System.Object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			// Forwards the history item's Name to myCA, which acts on it.
			myCA.HistoryItemsClicked(e.ClickedItem.Name.ToString());
		}

        /// <summary>
        /// HKS Call back function to get result from Outlook
        /// </summary>
		private void outlookCRM_IncomingNotificationResult(object sender, EventArgs<string, string> e)
		{
			// The contact name is stored before OutlookResult becomes true.
			// CMain_IncomingCallNotificationEvent clears the flag before each lookup, so a true
			// flag goes with the name of the latest result.
			CDataBuffer.OutlookFindName = e.Value1;
			CDataBuffer.OutlookResult = true;
		}

        /// <summary>
        /// HKS Call back function when Outlook's Hang up
        /// </summary>
		private void outlookCRM_HangCallEvent(object sender, EventArgs e)
		{
			if (myCA != null)
			{
				// Hang-up requests from Outlook are ignored until the main UI exists and bIsload
				// is set.
				if (bIsload)
				{
					myCA.btnOnHook_Click(sender, e);
				}
			}
		}

        /// <summary>
        /// HKS Call back function when Outlook's Accept
        /// </summary>
		private void outlookCRM_AnswerCallEvent(object sender, EventArgs e)
		{
			if (myCA != null)
			{
				// Answer requests are handled the same way, going off-hook only after load.
				if (bIsload)
				{
					myCA.btnOffHook_Click(sender, e);
				}
			}
		}
		
        /// <summary>
        /// HKS Call back function when Outlook's make call
        /// </summary>
		private void outlookCRM_MakeCallEvent(object sender, EventArgs e)
		{
			if (myCA != null)
			{
				if (bIsload)
				{
					// Applies the dial modifier to the Outlook number first. A result at least
					// DM_Min_Digit long marks the call as a CO line. Example: a minimum of 5 and a
					// 7-digit number set bIsCOLine. The flag is only ever set here, never cleared.
					string strNumber = CDialModifier.GetInstance().ModifyPhoneNumber(CDataBuffer.outlookInfo.strNumber, string.Empty, false);

                    if(strNumber.Length >= (int)CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"])
					{
						GlobalData.CData.bIsCOLine = true;
					}
					myCA.AutoTransferOrConfByOffhook(strNumber, true, true, false);
				}
			}
		}

        /// <summary>
        /// HKS Call back function to set Schedule
        /// </summary>
		private void outlookCRM_ScheduleListResult(object sender, EventArgs e)
		{
			// Delegates to the static SetScheduleList.
			SetScheduleList();
		}

        /// <summary>
        /// HKS Call back for CRM Oulook Not Ringing, no implementation so far
        /// </summary>
		private void outlookCRM_NotRinging(object sender, EventArgs e)
		{
		}

		internal static void SetScheduleList()
		{
		}

        /// <summary>
        /// Get Function name by ID from DataTable
        /// </summary>
		private static string getFunctionName(int p)
		{
			// p is a 1-based row number from 1 to 20. Example: p = 3 reads Rows[2]. Any p above
			// 20, a null table or a table with fewer than p rows gives an empty string. p of 0 or
			// below reaches Rows[-1] or lower; that exception is logged and an empty string is
			// returned.
			string retStatus = string.Empty;
			if (p > 20)
			{
				retStatus = string.Empty;
			}
			else
			{
				if (CDataBuffer.dtblFunctionList != null)
				{
					if (CDataBuffer.dtblFunctionList.Rows.Count >= p)
					{
						try
						{
							retStatus = CDataBuffer.dtblFunctionList.Rows[p - 1]["FN_Name"].ToString();
						}
						catch (IndexOutOfRangeException)
						{
							LoggerIF.CErrorLog.writeError("[MAIN] IndexOutOfRangeException at getFunctionName(int)");
						}
					}
					else
					{
						retStatus = string.Empty;
					}
				}
				else
				{
					retStatus = string.Empty;
				}
			}
			
			return retStatus;
		}

        /// <summary>
        /// Handle for Incoming Call Notification, perform RequestResponseMessage with OL CRM
        /// </summary>
		private void CMain_IncomingCallNotificationEvent(object sender, EventArgs<string> e)
		{
	            // Clears the previous result before a new lookup. The number is mapped through
	            // GetSxdpMasterExtension before it is sent to the add-in, and the lookup runs on
	            // every incoming call.
	            CDataBuffer.OutlookResult = false;
	            // Fetch number from map list
	            CDataBuffer.OutlookFindNumber = CClsCallControl.GetSxdpMasterExtension(e.Value1);
            if (outlookAddin != null)
            {
                outlookAddin.ContactController.GetOutlookContactName(CDataBuffer.OutlookFindNumber);
            }
		}

        /// <summary>
        /// Handle for Connected Call Notification, perform RequestResponseMessage with OL CRM
        /// </summary>
        private void CMain_ConnectedCallNotificationEvent(object sender, EventArgs<string> e)
        {
            // Unlike the incoming lookup, the connected lookup runs only when Outlook_PopUp is 1,
            // and it does not touch OutlookResult.
            if ((int)CDataBuffer.dtblOption.Rows[0]["Outlook_PopUp"] == 1)
            {
                // Fetch number from map list
                string olkFindNumber = CClsCallControl.GetSxdpMasterExtension(e.Value1);
                if (outlookAddin != null)
                {
                    outlookAddin.ContactController.GetOutlookContactName(olkFindNumber);
                }
            }
        }
			
        /// <summary>
        /// Handle CMain's resize event behaviour for Normal Mode, both small and large mode
        /// </summary>
		private void CMain_Resize(object sender, System.EventArgs e)
		{
            // Layout is recorded only for a visible main UI in normal mode that is not minimized.
            if (myCA != null && myCA.Visible && myCA.bIsNormalMode && this.WindowState != FormWindowState.Minimized)
            {
              // MinimizeHandler sets bIsChangeMode, so the first resize after a minimize only
              // clears the flag and records nothing.
              if (this.bIsChangeMode)
              {
                bIsChangeMode = false;
              }
              else if (bIsAcqSuccess && this.WindowState == FormWindowState.Normal)
              {
                // m_bSaveClientSize is read here, before SaveWindowState at the end of this method
                // updates it, so it reflects the previous resize. After a maximize, the restore
                // and the next resize are not recorded.
                if (m_bSaveClientSize)
                {
                  iLastHeight = this.ClientSize.Height;
                  switch (m_CACurrDisplayMode)
                  {
                    case CEnum.CAMainUI.LeftWindow:
                      // In LeftWindow mode the ICD panel is excluded. Example: a client width of
                      // 900 with a 200-wide panel stores 700.
                      m_iLastClientWidth = this.ClientSize.Width - pnl_ICD.Width;
                      break;

                    case CEnum.CAMainUI.normal:
                      m_iLastClientWidth = this.ClientSize.Width;
                      break;
                  }
                  LoggerIF.CDebugLog.writeInfo("[CMain_Resize] Maximum Size: " + this.MaximumSize +
                                              " Minimum Size: " + this.MinimumSize +
                                              " Window Size: " + this.Size);
                }
              }
            }

			// In a Normal state outside console modes, the floating call control windows are shown
			// again if pop-ups are enabled.
			if (FormWindowState.Normal == WindowState &&
				CEnum.CAMode.console != CDataBuffer.CurrentCAMode &&
				CEnum.CAMode.consoletrial != CDataBuffer.CurrentCAMode)
			{
				if (CDataBuffer.CallCtrlPopUpEnable)
				{
					CCallControl cc;
					foreach (DictionaryEntry entry in htActiveCalls)
					{
						cc = (CCallControl)entry.Value;
						cc.Show();
					}
				}
                
				this.BringToFront();
			}

			// Minimizing hands off to MinimizeHandler. Returning to Normal while the tray icon is
			// still visible runs the tray restore path.
			if (this.WindowState == FormWindowState.Minimized)
			{
				MinimizeHandler();
			}
			else if (this.WindowState == FormWindowState.Normal)
			{
				if (newNotifyIcon.Visible == true)
				{
					restoreFromSysTray();
				}
			}
			SaveWindowState();

            // Records the current outer height in CDataBuffer on every resize, whatever the state.
            CDataBuffer.iCMain_Height = this.Size.Height;

            LoggerIF.CDebugLog.writeInfo("[CMain_Resize*] Maximum Size: " + this.MaximumSize +
                                     " Minimum Size: " + this.MinimumSize +
                                     " Window Size: " + this.Size);
        }

        /// <summary>
        /// CMain's call handler 
        /// Handling ConnectionCleared event
        /// </summary>
		private void CClsCallControl_ConnectionClearedEventHandler(object sender, EventArgs<CDataStrucCallStatusEvent.ConnectionClearedEvent> e)
		{
			// A null event payload is dropped.
			if (e.Value1 != null)
			{
				CallStatusConnectionCleared_Event(e.Value1);
			}
		}

        /// <summary>
        /// Save Maximize, Window Location and Window Size states
        /// </summary>
		private void SaveWindowState()
		{
			// The flag is cleared first and becomes true only when both the previous and the
			// current normal-state calls saw Normal. A minimized state changes neither
			// m_windowState nor the flag's true value, because it stays false.
			m_bSaveClientSize = false;
			if (this.WindowState != FormWindowState.Minimized)
			{
				if (this.WindowState == FormWindowState.Maximized)
				{
					m_windowState = FormWindowState.Maximized;
				}
				else
				{
					if (m_windowState == FormWindowState.Normal)
					{
						m_bSaveClientSize = true;
					}
					else
					{
						m_bSaveClientSize = false;
					}
					m_windowState = FormWindowState.Normal;
				}
			}
		}

        /// <summary>
        /// Restore Location, Size and Maximize Window State
        /// </summary>
        private void RestoreWindowState()
		{
			// Show comes first, so a form hidden in the tray becomes visible before its state is
			// set from m_windowState.
			this.Show();
			if (m_windowState == FormWindowState.Normal)
			{
				this.WindowState = FormWindowState.Normal;

			}
			else
			{
				this.WindowState = FormWindowState.Maximized;

			}
		}

        /// <summary>
        /// CSTA Log Setup
        /// </summary>
		private void CSTALogSetup(bool p, string strLogPath)
		{
			// p maps to CSTA_DEBUG 1 or 0.
			int iCSTALog;
			if (p)
			{
				iCSTALog = 1;
			}
			else
			{
				iCSTALog = 0;
			}

			RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Lorvolin\KX-TDA CSTA");
			// Default levels, flags, count and size are written only when the value is missing, so
			// existing values are kept. CSTA_DEBUG and CSTA_LOGPATH are overwritten on every call.
			if (rk.GetValue("CSTA_DBGLEVEL", null) == null)
				rk.SetValue("CSTA_DBGLEVEL", 2, RegistryValueKind.DWord);
			if (rk.GetValue("CSTA_LOGFLG", null) == null)
				rk.SetValue("CSTA_LOGFLG", 273, RegistryValueKind.DWord);
			if (rk.GetValue("CSTA_LOGNUM", null) == null)
				rk.SetValue("CSTA_LOGNUM", 5, RegistryValueKind.DWord);
			if (rk.GetValue("CSTA_LOGSIZE", null) == null)
				rk.SetValue("CSTA_LOGSIZE", 1048576, RegistryValueKind.DWord);
			rk.SetValue("CSTA_DEBUG", iCSTALog.ToString(), RegistryValueKind.DWord);
			rk.SetValue("CSTA_LOGPATH", strLogPath);
			rk.Close();
		}

		private void PrintAllData()
		{
			// Prints the buffered data, then updates the API database.
			CDataBuffer.PrintAllData();
			UpdateAPIDatabase();
		}

        /// <summary>
        /// Restore window from System Tray
        /// </summary>
		private void restoreFromSysTray()
		{
			// Makes the form visible and restores its remembered state, then hides the tray icon
			// and stops its redraw timer.
			this.BringToFront();
            this.Visible = true;
			RestoreWindowState();
			newNotifyIcon.Visible = false;
			if (timerRedrawNotIcon != null && timerRedrawNotIcon.Enabled)
			{
				LoggerIF.CDebugLog.writeInfo("[CMain] restoreFromSysTray : newNotifyIcon = " + newNotifyIcon.Visible.ToString());
				LoggerIF.CDebugLog.writeInfo("[CMain] restoreFromSysTray : timerRedrawNotIcon.Stop");
				timerRedrawNotIcon.Stop();
			}
			this.Activate();

			// Call control pop-ups are shown again on restore under the same mode and option
			// checks as CMain_Resize, but without the Normal-state test.
			if (CEnum.CAMode.console != CDataBuffer.CurrentCAMode &&
				CEnum.CAMode.consoletrial != CDataBuffer.CurrentCAMode)
			{
				if (CDataBuffer.CallCtrlPopUpEnable)
				{
					CCallControl cc;
					foreach (DictionaryEntry entry in htActiveCalls)
					{
						cc = (CCallControl)entry.Value;
						cc.Show();
					}
				}
			}
		}

        /// <summary>
        /// Handle when Window is minimized
        /// </summary>
		private void MinimizeHandler()
		{
			// Set before anything else, so the next CMain_Resize skips recording the size once.
			bIsChangeMode = true;
			try
			{
				// In tray mode the form is hidden and the icon is shown. The redraw timer is
				// stopped and then started, so it runs again from a fresh interval. Otherwise the
				// form is simply minimized.
				if (bMinimizetoSysTray)
				{
					newNotifyIcon.Text = this.Text;
					this.Visible = false;
					if (newNotifyIcon.Visible == false)
					{
						newNotifyIcon.Visible = true;
					}
					
					if (timerRedrawNotIcon != null)
					{
						if (timerRedrawNotIcon.Enabled)
						{
							timerRedrawNotIcon.Stop();
						}
						LoggerIF.CDebugLog.writeInfo("[CMain] MinimizeHandler : newNotifyIcon = " + newNotifyIcon.Visible.ToString());
						LoggerIF.CDebugLog.writeInfo("[CMain] MinimizeHandler : timerRedrawNotIcon.Start");
						timerRedrawNotIcon.Start();
					}
				}
				else
				{
					this.WindowState = FormWindowState.Minimized;
				}
				// All call control windows are hidden in both branches, whatever the CA mode or
				// pop-up option.
				CCallControl cc;
				foreach (DictionaryEntry entry in htActiveCalls)
				{
					cc = (CCallControl)entry.Value;
                    cc.Hide();
				}
			}
			catch (Exception ex)
			{
				LoggerIF.CErrorLog.writeError("[CMain]- MinimizeHandler" + ex.Message.ToString());
			}
		}

        /// <summary>
        /// Create Version Log
        /// </summary>
		private void createVersionLog()
		{
			// Writes one version-log line each for the product version, OS version, machine name,
			// UI language, total physical memory in bytes and the build label.
			ComputerInfo ci = new ComputerInfo();
		    ComputerInfo ci2 = new ComputerInfo();
		    string version = "CA Version: ";
			version = version + Application.ProductVersion;

			string winVersion = "Windows Version: ";
			winVersion = winVersion + Environment.OSVersion.VersionString;

			string computerName = "Computer Name: ";
			computerName = computerName + Convert.ToString(Environment.MachineName);

			string language = "Windows Language: ";
			language = language + CultureInfo.CurrentUICulture.EnglishName;

			string Physical_Memory = "Physical Memory: ";
			Physical_Memory = Physical_Memory + ci.TotalPhysicalMemory;

			string strBuild = "CA Build: ";
		    strBuild = strBuild + "World Version";

			LoggerIF.CVersionLog.writeInfo(version);
			LoggerIF.CVersionLog.writeInfo(winVersion);
			LoggerIF.CVersionLog.writeInfo(computerName);
			LoggerIF.CVersionLog.writeInfo(language);
			LoggerIF.CVersionLog.writeInfo(Physical_Memory);
            LoggerIF.CVersionLog.writeInfo(strBuild);
        }
    }
}
