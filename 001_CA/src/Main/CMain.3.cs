/*
 * Continues the main form's login flow: once the extension and device data has arrived, it makes
 * sure a password exists, loads the user database, saves the login settings to the app-info table
 * and starts fetching PBX information. The auto-login handler later reads those saved keys back to
 * reconnect to the primary or secondary server. The other handlers close the application, open
 * chat sessions and start the TapiSrv Windows service. They share the form's fields, such as myCA,
 * bIsload and bRestart.
 */
namespace CA.Main
{
	using System;
	using System.Diagnostics;
	using AxWMPLib;
	using CA.Chat;
	using CA.Common;
	using CA.DataAccess;
	using CA.DataBase;
	using CA.Login;
	using CA.Logout;
	using ClientEngine;
	using ClientEngine.Controller;
	using LdapCommunicationsHelper;
	using LoggerIF;
	using Microsoft.Win32;
	using System.Net.NetworkInformation;
	using System.Windows.Forms;

	/// <summary>
	///  the extended form inherited from CABaseForm in CA_Components.
	/// </summary>
	public partial class CMain : Components.CForm.CABaseForm
	{
		/// <summary>
		/// Set up the process DeviceRecievedPresence Data
		/// </summary>
		public void ProceedAfterGetExtDevData()
		{
			string strPasswd = CALogin.getCAUserPassword();
			string strExtNo = CALogin.getCAExtNumber();
			string strIPAddr1 = CALogin.getCAIPAddress_1st();
			string strIPAddr2 = CALogin.getCAIPAddress_2nd();
			string strFQDNAddr1 = CALogin.getCAFQDNAddress_1st();
			string strFQDNAddr2 = CALogin.getCAFQDNAddress_2nd();
			int intAutoLoginStatus = CALogin.getAutoLoginStatus();
			// An empty stored password forces the user to enter one in a modal dialog. Choosing
			// logout there closes the application with CAClose(true), the same argument the logout
			// handler passes.
			if (strPasswd == string.Empty)
			{
				CDebugLog.writeInfo("[Login] Prompt user to change password.");
				CALogin.PasswordEntryDialog = new ForcedPasswordEntry();
				CALogin.PasswordEntryDialog.ShowDialog();
				CALogin.PasswordEntryDialog.Region = this.Region;
				if (CALogin.PasswordEntryDialog.Logout)
				{
					CAClose(true);
					return;
				}
				strPasswd = CALogin.PasswordEntryDialog.getPassword();
				// The entered password is kept both in the form's newPassword field and in the
				// temporary login data.
				newPassword = strPasswd;
				CDataBuffer.Temp_loginData.temp_password = strPasswd;
				// Both branches must load the user database for CDataBuffer.strExt. On failure the
				// application closes before the language is initialised or any settings are saved.
				if (!myCA.LoadUserDatabase(CDataBuffer.strExt))
				{
					CAClose(true);
					return;
				}
			}
			else
			{
				if (!myCA.LoadUserDatabase(CDataBuffer.strExt))
				{
					CAClose(true);
					return;
				}
			}
			CLanguageHandler.InitLanguage();
			// The settings are saved only when app-info record 1 exists and both the extension and
			// the first IP are non-empty. These keys are exactly the ones CALogin_autoLoginEvent
			// reads back to log in again.
			if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
			{
				if ((!string.IsNullOrEmpty(strExtNo)) && (!string.IsNullOrEmpty(strIPAddr1)))
				{
					CWrapManager.Set("L_Login_Ext", strExtNo);
					CWrapManager.Set("L_Login_IP", CALogin.getCAIPAddress_1st());
					CWrapManager.Set("L_Login_IP_2nd", CALogin.getCAIPAddress_2nd());
					CWrapManager.Set("L_Login_FQDN", CALogin.getCAFQDNAddress_1st());
					CWrapManager.Set("L_Login_FQDN_2nd", CALogin.getCAFQDNAddress_2nd());
					CWrapManager.Set("L_Login_Password", CALogin.getCAUserPassword());
					CWrapManager.Set("Auto_Login", intAutoLoginStatus);
					CWrapManager.Set("L_Login_Port", CALogin.PortNo_1st);
					CWrapManager.Set("L_Login_Port_2nd", CALogin.PortNo_2nd);
					CWrapManager.Set("Before_Connect", (int)CALogin.getLogintoFlg());
					CWrapManager.Set("Before_Is_TLS", CLogin.GetRegConKind());
					CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
					CWrapManager.ExtensionHistoryUpdate(strExtNo);
				}
			}
			// The acquisition flags are set before Acquisition_PBX_Info is called.
			boAcquisitionPBXInfo = true;
			myCA.IsAcq = true;
			CLogout.setCALogoutNonDispose();
			CAcqInfoFrmPBX.GetInstance.Acquisition_PBX_Info();
			// Only the console and console-trial modes set up the new extension and outside-line
			// interface.
			if (CLogin.CAUserMode == CEnum.CAMode.console ||
				CLogin.CAUserMode == CEnum.CAMode.consoletrial)
			{
				myCA.NewExtSetAndOutsideLineIF();
			}
			if (CDataBuffer.boIsUseNetwork == true)
			{
				CDebugLog.writeInfo("[Login] Use Network Feature");
			}
			CDebugLog.writeInfo("[Login] Login End");
		}


		public void autoLoginEvent()
		{
			return;
		}

		private void CA_closeEvent(object sender, EventArgs e)
		{
			// Clears the loaded flag, then closes with false. The logout handler below passes true
			// instead.
			CMain.bIsload = false;
			CAClose(false);
		}

		private void CALogin_logoutEvent(object sender, EventArgs e)
		{
			CMain.bIsload = false;
			CAClose(true);
		}

		private void CACallControl_startchatevent(object sender, Components.CCustomItems.EventArgs<string> e)
		{
			string extension = e.Value1;
			try
			{
				// An extension found in the local group dictionary opens a chat on the own
				// server's ASC id. Under a network login, the value is treated as a PBX code and
				// resolved to an extension and ASC id, with the ASC id starting as the own
				// server's. If that lookup returns false, no session opens and no message is
				// shown.
				if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(extension))
				{
					this.myCA.OpenChatSession(extension, false, CDataBuffer.OwnServerAscId);
				}
				else if (CA.DataAccess.clsNetworkOperationData.m_singleton.IsNetworkLogin)
				{
					int ascid = CDataBuffer.OwnServerAscId;
					string extensionnumber = string.Empty;
					if (CA.DataAccess.clsNetworkOperationData.m_singleton.GetContactExtensionByPBXCode(
						extension, ref extensionnumber, ref ascid))
					{
						this.myCA.OpenChatSession(extensionnumber, false, ascid);
					}
				}
				else
				{
					Components.CDialog.CMessageBox.GetInstances().showMsg(
						CConstant.GetInstance.MBX_CHAT_FAILESTABLISHCHAT);
				}
			}
			catch (Exception exp)
			{
				Components.CDialog.CMessageBox.GetInstances().showMsg(
					CConstant.GetInstance.MBX_CHAT_FAILESTABLISHCHAT);
				CDebugLog.writeError("[CMain -CACallControl_startchatevent]" + exp);
			}
		}

		private void CAFirstSetting_closeEvent(object sender, EventArgs e)
		{
			CMain.bIsload = false;
			CAClose(false);
		}

		private void CALogin_autoLoginEvent(object sender, EventArgs e)
		{
			CDebugLog.writeInfo("[CMain CALogin_autoLoginEvent] AutoLogin");
			// Before reconnecting, the handler saves the tab and group indexes, closes the chats,
			// stops the conference acknowledgement service, hides message boxes, closes the
			// call-control window and tells the console that the LAN is down.
			if (this.myCA != null)
			{
				this.myCA.UpdateTabNGroupIndex();
				this.myCA.Chat_CloseAllOpeningChatSession();
				this.myCA.DisposeChatController();
			}
			StopConferenceAckService();
			if ((Components.CDialog.CMessageBox.GetInstances() != null) &&
				(Components.CDialog.CMessageBox.GetInstances().IsDisposed == false))
			{
				Components.CDialog.CMessageBox.GetInstances().Hide();
			}
			CA.CallControl.CClsCallControl.GetCallControlInstance().CloseCallControlWin(false);
			if ((myConsole != null) && (myConsole.IsDisposed == false))
			{
				myConsole.LANDisconnected();
			}
			CDataBuffer.bUpdateDevInfo = false;
			// When a restart is pending, the application closes instead of reconnecting.
			if (bRestart)
			{
				CAClose(false);
			}
			else
			{
				DisconnectNetworkServer(true);
				if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
				{
					CClientEngineClientIF.SetExtraTimeOut(false);
					string Login_Ext = CWrapManager.Get("L_Login_Ext").ToString();

					int LoginKind; 
					// If parsing fails, TryParse leaves 0, so the access kind becomes the enum
					// value 0 and the TLS kind becomes 0.
					int.TryParse(CWrapManager.Get("Before_Connect").ToString(), out LoginKind);
					CALogin.setLogintoFlg((CLogin.ACCESS_KIND)LoginKind);
					int Is_TLS;
					int.TryParse(CWrapManager.Get("Before_Is_TLS").ToString(), out Is_TLS);
					CALogin.setConKind(Is_TLS);
					CALogin.setRetryStatus(1);
		
                    string Login_IP = "";
					int PortNo = 0;
					// The primary kind uses the first IP and port. Any other kind falls back to
					// the second IP and port. An unparsable port stays 0.
					switch (CALogin.getLogintoFlg())
					{
						case CA.Login.CLogin.ACCESS_KIND.primary:
							Login_IP = CWrapManager.Get("L_Login_IP").ToString();
							int.TryParse(CWrapManager.Get("L_Login_Port").ToString(), out PortNo);
							break;
						default:
							Login_IP = CWrapManager.Get("L_Login_IP_2nd").ToString();
							int.TryParse(CWrapManager.Get("L_Login_Port_2nd").ToString(), out PortNo);
							break;
					}

					string Login_Password = CWrapManager.Get("L_Login_Password").ToString();

					CLogin.useNetworkChck = false;
					// The handler waits one second on the calling thread before starting the login
					// with the saved values.
					System.Threading.Thread.Sleep(1000);
                    CALogin.clickedLogin(Login_IP, Login_Ext, PortNo, Login_Password);
				}

				// The progress bar is shown disabled and display resizing is turned off, even when
				// the app-info record was not found.
				bIsMainServerLanDisconnected = false;
				CAProgressingBar.InitAcqFrm();
				CAProgressingBar.Enabled = false;
				CAProgressingBar.Show();
				CAProgressingBar.BringToFront();
				SetupDisplayResizeEnable(false);
			}
		}

		private void StartTapiSrvManually()
		{
			// Runs a hidden cmd.exe with redirected input and output. Writing Exit after the sc
			// command lets ReadToEnd return when the shell ends, and the output is logged.
			ProcessStartInfo start = new ProcessStartInfo();
			start.CreateNoWindow = true;
			start.UseShellExecute = false;
			start.FileName = "cmd.exe";
			start.RedirectStandardInput = true;
			start.RedirectStandardOutput = true;
			try
			{
				using (Process process = Process.Start(start))
				{
					process.StandardInput.WriteLine("sc start TapiSrv ");
					process.StandardInput.WriteLine("Exit");
					string result = process.StandardOutput.ReadToEnd();
					process.WaitForExit();
					CDebugLog.writeInfo("[CMain - StartTapiSrvManually] -" + result);
				}
			}
			catch (Exception ex)
			{
				// Any exception, for example from starting the process, is only written to the
				// error log.
				CErrorLog.writeError("[CMain - StartTapiSrvManually] - " + ex.Message.ToString());
			}
		}
	}
}
