using System;
using System.Threading;
using System.Windows.Forms;
using CA.DataBase;
using CA.Logout;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using LoggerIF;

namespace CA.Main
{
    /// <summary>
    /// The end of the login (acquisition done: the main screen), the thread that hands the queued
    /// call events to the UI, and the return to the login screen.
    /// </summary>
    public partial class CMain
    {
        #region Event registration and the call event thread

        /// <summary>
        /// Starts (true) the thread that empties m_CallEventQueue and ties CMain to the conference
        /// data events; false unties them (FormClosed then stops the thread).
        /// </summary>
        private void RegisterEventHandler(bool bRegister)
        {
            if (bRegister)
            {
                if (m_CallEventThread == null)
                {
                    m_ShouldCallEventThreadRun = true;
                    m_CallEventThread = new Thread(OnCallEventThread);
                    m_CallEventThread.IsBackground = true;
                    m_CallEventThread.Name = "CA call events";
                    m_CallEventThread.Start();
                }
            }
            RegisterConferenceEventHandler(bRegister);
        }

        /// <summary>
        /// Takes the call events in the order they came and hands each to its handler on the UI
        /// thread. An event of a conference group whose role is not known yet waits for the role
        /// check first. Ends when m_ShouldCallEventThreadRun is cleared (a dummy event wakes it).
        /// </summary>
        private void OnCallEventThread()
        {
            while (m_ShouldCallEventThreadRun)
            {
                CallEvent info = m_CallEventQueue.Pop();
                if (!m_ShouldCallEventThreadRun)
                {
                    break;
                }
                if (info.Event == null)
                {
                    continue;
                }
                try
                {
                    int confGroupNo = ConfGroupNoOf(info);
                    if (confGroupNo > 0)
                    {
                        WaitForConferenceRoleCheck(confGroupNo);
                    }
                    if (IsDisposed || !IsHandleCreated)
                    {
                        continue;
                    }
                    // BeginInvoke keeps the order of the events (the UI thread's queue is in order)
                    // and never blocks this thread while the UI thread waits for it at close.
                    BeginInvoke(new Delegate_NotifyCallEventToUI(NotifyCallEventToUI), info);
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[CMain][OnCallEventThread] " + info.CstaType + ": " + ex.Message);
                }
            }
            CDebugLog.writeInfo("[CMain][OnCallEventThread] ended");
        }

        private static int ConfGroupNoOf(CallEvent info)
        {
            if (info.CstaType != CallEvent.CSTAType.CallStatusEvent)
            {
                return 0;
            }
            if (info.Event is CDataStrucCallStatusEvent.DeliveredEvent)
                return ((CDataStrucCallStatusEvent.DeliveredEvent)info.Event).confGroupNo;
            if (info.Event is CDataStrucCallStatusEvent.EstablishedEvent)
                return ((CDataStrucCallStatusEvent.EstablishedEvent)info.Event).confGroupNo;
            if (info.Event is CDataStrucCallStatusEvent.OriginatedEvent)
                return ((CDataStrucCallStatusEvent.OriginatedEvent)info.Event).confGroupNo;
            if (info.Event is CDataStrucCallStatusEvent.ServiceInitiatedEvent)
                return ((CDataStrucCallStatusEvent.ServiceInitiatedEvent)info.Event).confGroupNo;
            return 0;
        }

        /// <summary>One queued event to its handler (on the UI thread).</summary>
        private void NotifyCallEventToUI(CallEvent info)
        {
            try
            {
                switch (info.CstaType)
                {
                    case CallEvent.CSTAType.DeviceCallStatusEvent:
                        OnEvent_DeviceCallStatusEvent((CDataStrucPBXEvent.DeviceCallStatusEventResult)info.Event);
                        break;
                    case CallEvent.CSTAType.ConfGroupFlowEvent:
                        OnConfGroupFlowStatusEvent_Event((CDataStrucPBXEvent.ConfGroupFlowStatusEvent)info.Event);
                        break;
                    case CallEvent.CSTAType.Response_GetCallInfo:
                        Response_OnGetCallInfo((CDataStructCallControl.GetCallInfo)info.Event);
                        break;
                    case CallEvent.CSTAType.RingStatusEvent:
                        OnRingStatusEvent_Event((CDataStrucPBXEvent.RingStatusEvent)info.Event);
                        break;
                    case CallEvent.CSTAType.CallStatusEvent:
                        NotifyCallStatusEvent(info.Event);
                        break;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain][NotifyCallEventToUI] " + info.CstaType + ": " + ex.Message);
            }
        }

        private void NotifyCallStatusEvent(object ev)
        {
            if (ev is CDataStrucCallStatusEvent.ServiceInitiatedEvent)
                OnCallStatusServiceInitiated_Event((CDataStrucCallStatusEvent.ServiceInitiatedEvent)ev);
            else if (ev is CDataStrucCallStatusEvent.OriginatedEvent)
                OnCallStatusOriginated_Event((CDataStrucCallStatusEvent.OriginatedEvent)ev);
            else if (ev is CDataStrucCallStatusEvent.DeliveredEvent)
                OnCallStatusDelivered_Event((CDataStrucCallStatusEvent.DeliveredEvent)ev);
            else if (ev is CDataStrucCallStatusEvent.EstablishedEvent)
                OnCallStatusEstablished_Event((CDataStrucCallStatusEvent.EstablishedEvent)ev);
            else if (ev is CDataStrucCallStatusEvent.HeldEvent)
                OnCallStatusHeld_Event((CDataStrucCallStatusEvent.HeldEvent)ev);
            else if (ev is CDataStrucCallStatusEvent.RetrievedEvent)
                OnCallStatusRetrieved_Event((CDataStrucCallStatusEvent.RetrievedEvent)ev);
            else if (ev is CDataStrucCallStatusEvent.ConferencedEvent)
                OnCallStatusConferenced_Event((CDataStrucCallStatusEvent.ConferencedEvent)ev);
            else if (ev is CDataStrucCallStatusEvent.UnconferencedEvent)
                OnCallStatusUnconferenced_Event((CDataStrucCallStatusEvent.UnconferencedEvent)ev);
            else if (ev is CDataStrucCallStatusEvent.TransferredEvent)
                OnCallStatusTransferred_Event((CDataStrucCallStatusEvent.TransferredEvent)ev);
            else if (ev is CDataStrucCallStatusEvent.DivertedEvent)
                OnCallStatusDiverted_Event((CDataStrucCallStatusEvent.DivertedEvent)ev);
            else if (ev is CDataStrucCallStatusEvent.FailedEvent)
                OnCallStatusFailed_Event((CDataStrucCallStatusEvent.FailedEvent)ev);
            else if (ev is CDataStrucCallStatusEvent.ConnectionClearedEvent)
                OnCallStatusConnectionCleared_Event((CDataStrucCallStatusEvent.ConnectionClearedEvent)ev);
        }

        #endregion

        #region End of the acquisition

        /// <summary>
        /// The acquisition has ended well: the revisions and PBX lists are saved, the progress
        /// screen gives way to the main screen (its modules loaded for the login's mode, in the
        /// saved normal or compact layout), the tray icon shows, and the services of a logged-in
        /// CA start (conference join service, the mail-client add-in's events, the iLink CRM).
        /// </summary>
        private void CAProgressingBar_acquiredSuccess(object sender, EventArgs e)
        {
            if (bIsload)
            {
                return;
            }
            CDebugLog.writeInfo("[ACQ] Acquisition Success");
            boAcquisitionPBXInfo = false;
            bIsAcqSuccess = true;
            bIsload = true;
            CClientEngineClientIF.IsAcquisitionState = false;
            CClientEngineClientIF.SetExtraTimeOut(false);

            SaveAcquiredRevisions();
            // The voice-mail groups just acquired become the choices of the voice-mail lookups.
            new CA.Common.VoiceMailController().Initialize();

            CAProgressingBar.Hide();
            CALogin.Hide();
            if (CAFirstSetting != null && !CAFirstSetting.IsDisposed)
            {
                CAFirstSetting.Hide();
            }

            setCATitle();
            // The login screens size the window to their content (CALogin_changeSize); the main
            // screen is sized by its mode (normal or compact) and by the user.
            this.AutoSize = false;
            this.AutoSizeMode = AutoSizeMode.GrowOnly;
            myCA.LoadModule(CDataBuffer.CurrentCAMode);
            myCA.IsAcq = false;
            myCA.SetupContactListView();
            myCA.Show();
            myCA.BringToFront();
            // The own extension's ICD groups (its agent states from the acquisition) decide the
            // ICD link, which shows only with the screen.
            myCA.initICDGroupDisplay();

            // CA_Mode of the login table: 0 normal, 1 compact (the layout saved at the last exit).
            CEnum.CAMainUI layout = CEnum.CAMainUI.normal;
            if (CDataBuffer.dtblLoginInfo != null && CDataBuffer.dtblLoginInfo.Rows.Count > 0
                && CDataBuffer.dtblLoginInfo.Rows[0]["CA_Mode"] != DBNull.Value
                && Convert.ToInt32(CDataBuffer.dtblLoginInfo.Rows[0]["CA_Mode"]) == 1)
            {
                layout = CEnum.CAMainUI.compact;
            }
            myCA.LoadMode(layout);

            newNotifyIcon.Visible = true;
            if (timerRedrawNotIcon != null)
            {
                timerRedrawNotIcon.Start();
            }

            StartConferenceAckService();
            StartOutlookAddin();
            StartThirdPartyCRM();
            StartTspCRM();
            myCA.StartChatEngine();

            SetupDisplayResizeEnable(true);
            myCA.SetEnableForToolStripMenuItem("dialToolStripMenuItem", true);
            // The items a lost link disabled; the mode and class of service decide which show.
            // Function Keys stays disabled while its bar is open (the bar's closing enables it).
            myCA.SetEnableForToolStripMenuItem("functionKeysToolStripMenuItem", myCA.m_FunctionKey == null || !myCA.m_FunctionKey.Visible);
            myCA.SetEnableForToolStripMenuItem("extensionSettingToolStripMenuItem", true);
            myCA.SetEnableForToolStripMenuItem("outsideLineToolStripMenuItem", true);
            // The class of service read during the acquisition decides the extension setting menu.
            UpdateExtSettingToolStripMenu(CDataBuffer.IsExtSettingFeatureExist);
            Activate();
            CDebugLog.writeInfo("[ACQ] Main screen shown for " + CDataBuffer.strExt + " (" + CDataBuffer.CurrentCAMode + ")");
        }

        /// <summary>
        /// The revisions read at this login become the saved ones, so the next login reads only the
        /// PBX lists that changed; the lists themselves are written to their cache tables.
        /// </summary>
        private void SaveAcquiredRevisions()
        {
            try
            {
                if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
                {
                    if (!string.IsNullOrEmpty(latestRevStr))
                    {
                        CWrapManager.Set("Revision", latestRevStr);
                        CDataBuffer.Revision = latestRevStr.Split(',');
                    }
                    if (!string.IsNullOrEmpty(latestRevSpeedDial))
                    {
                        CWrapManager.Set("SpeedDialRevision", latestRevSpeedDial);
                        CDataBuffer.SpeedDialRevision = latestRevSpeedDial.Split(',');
                    }
                    CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
                }
                UpdateAPIDatabase();
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[ACQ] saving the acquired lists: " + ex.Message);
            }
        }

        /// <summary>The mail-client add-in's service and its events to the main screen.</summary>
        private void StartOutlookAddin()
        {
            if (outlookAddin == null)
            {
                try
                {
                    outlookAddin = new CAOIServiceHost.CAOIFacade.OutlookAddinFacade();
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[CMain] the mail-client add-in service did not start: " + ex.Message);
                    return;
                }
            }
            ConnectOutlookEvents();
        }

        /// <summary>The iLink CRM link, when the option is on.</summary>
        private void StartThirdPartyCRM()
        {
            if (thirdPartyCRM != null || !CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                return;
            }
            bool iLinkOption = false;
            bool.TryParse(CWrapManager.Get("iLink").ToString(), out iLinkOption);
            if (!iLinkOption)
            {
                return;
            }
            m_DelThirdPartyCRM_Dispose += ThirdPartyCRM_Dispose;
            m_DelThirdPartyCRM_MakeCall += ThirdPartyCRM_MakeCall;
            thirdPartyCRM = new CA.CRM.CThirdPartyCRM(this, Application.ProductVersion);
        }

        #endregion

        #region Back to the login screen

        /// <summary>Logs out without closing; the logout's answer shows the login screen.</summary>
        private void CallLogoutNonDispose()
        {
            BIsWaitCALogoutNonDispose = true;
            if (!CLogout.CALogoutNonDispose())
            {
                // No answer will come: the login screen shows now.
                BIsWaitCALogoutNonDispose = false;
                CLogout.setCALogoutNonDispose();
                DisplayLoginScreen();
            }
        }

        /// <summary>The login screen in place of the progress or main screen, ready for a new login.</summary>
        private void DisplayLoginScreen()
        {
            bIsload = false;
            boAcquisitionPBXInfo = false;
            CAProgressingBar.Hide();
            if (myCA != null)
            {
                myCA.Hide();
            }
            CTitleText = CConstant.GetInstance.CA_APPNAME;
            Text = CConstant.GetInstance.CA_APPNAME;
            CALogin.Enabled = true;
            CALogin_changeSize(this, EventArgs.Empty);
            CALogin.Show();
            CALogin.ShowDefault();
            CALogin.BringToFront();
        }

        #endregion
    }
}
