/*
 * Main window of the application. The constructor prepares per-user registry entries and then
 * reads an XML settings file from the roaming application data folder, repairing it where needed.
 * It then initializes the shared data buffer, builds the embedded login, progress and main
 * screens, and wires their events to this form. Values parsed from the file go into static fields
 * on CDataBuffer and CData. When any value is missing, unknown or out of range, the whole file is
 * rewritten from those in-memory values. Later handlers restore or raise the window, rebuild the
 * first-setting form, and put the window back into the fixed login layout.
 */
using CA.Functionlist;
using CA.History;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CA.CallControl;
using CA.Common;
using CA.DataBase;
using CA.DataStructure;
using ClientEngine.DataStructure;
using System.Xml;
using System.Drawing;
using CA.Properties;
using Microsoft.VisualBasic;
using System.Linq;
using Microsoft.Win32;
using System.Diagnostics.CodeAnalysis;
using Components.CForm;
using Components.CCustomItems;
using CA.Main;
using CA.Conference;
using GlobalData;

namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        #region "Unmanage code for notification from Outlook Addin"
        /// <summary>
        /// WM_Addin2CA and WM_CA2Addin stay 0 until the constructor fills them from
        /// RegisterWindowMessage. That call also returns 0 on failure, so a 0 here means no message
        /// id is available for add-in traffic.
        /// </summary>
        int WM_Addin2CA = 0;
        int WM_CA2Addin = 0;
        /// <summary>
        /// WM_SYSCOMMAND, SC_MINIMIZE, WM_QUERYENDSESSION, WM_POWERBROADCAST, PBT_APMRESUMESUSPEND
        /// and PBT_APMSUSPEND hold the standard Win32 values for those messages and codes.
        /// </summary>
        int WM_SYSCOMMAND = 0x0112;
        int SC_MINIMIZE = 0xF020;
        int WM_QUERYENDSESSION = 0x0011;
        int WM_POWERBROADCAST = 0x0218;
        int PBT_APMRESUMESUSPEND = 0x0007;
        int PBT_APMSUSPEND = 0x0004;
        int OPX_PHONE_CODE = 0x0E000002;
        #endregion

        #region "Other Variables"
        bool boAcquisitionPBXInfo = false;
        bool boCallBackFail = false;
        bool bCloseByForce = false;
        int callBackCount = 0;
        private object m_lockConfRoom = new object();
        private object m_lockConferenceManagement = new object();
        private object m_lockJoinInviteInfo = new object();
        private object m_lockConfIPList = new object();
        private object m_lockConfRoomEdit = new object();
        private object m_lockConfStartSequenceCheck = new object();

        /// <summary>
        /// The conference windows and the acknowledgement controller start as null; nothing in the
        /// constructor creates them.
        /// </summary>
        ConferenceManagement m_ConfManagement = null;
        ConferenceRoom m_ConfRoom = null;
        ConferenceRoomEdit m_ConfRoomEdit = null;
        clsConferenceAckController m_ConfAckController = null;

        bool m_IsRequestCALoginStateFromConf = false;
        bool m_IsRequestCAIPAddressFromConf = false;

        List<JoinInviteInfo> m_JoinInviteInfo = new List<JoinInviteInfo>();
        List<ConfIPInfo> m_ConfIPList = new List<ConfIPInfo>();
        bool m_ShouldCallEventThreadRun = true;
        Thread m_CallEventThread = null;

        GlobalData.DataStructure.WaitFreeQueue<CallEvent> m_CallEventQueue = new GlobalData.DataStructure.WaitFreeQueue<CallEvent>();

        /// <summary>
        /// Both AutoResetEvents start unsignaled, so the first WaitOne on either blocks until some
        /// code calls Set, and each Set releases only one waiter.
        /// </summary>
        System.Threading.AutoResetEvent m_AutoResetConfPosIdentification = new System.Threading.AutoResetEvent(false);
        System.Threading.AutoResetEvent m_AutoResetConfIdentification = new System.Threading.AutoResetEvent(false);
        int m_ConfCount = 0;
        System.Timers.Timer m_ConfStartSequenceTimer = new System.Timers.Timer();
        System.ComponentModel.BackgroundWorker m_ConfManagementWindowConfCallEventResultWorker = null;
        System.Timers.Timer m_GarbageCollectorTimer = null;
        List<DataStructure.GarbageCollectorEventArgs.CollectType> m_CollectorInfo = null;

        string strShow = null;
        System.Windows.Forms.Timer ReconTimer20s = new System.Windows.Forms.Timer();
        System.Windows.Forms.Timer timerHold1s = new System.Windows.Forms.Timer();
        public bool bTimerHold1s = false;
        public string strNetworkCallingName = "";
        public string status = "";
        NotifyIcon newNotifyIcon = new NotifyIcon();
        bool bMinimizetoSysTray = false;
        bool bAutoMinimize = false;
        bool bDisable = false;
        int iClientHeight = 0;
        int iClientWidth = 0;
        /// <summary>
        /// fixedSize is the outer size that CALogin_changeSize applies for the login layout, after
        /// clamping it to the screen height. fixedSizeForConsole is a wider size kept beside it.
        /// </summary>
        Size fixedSizeForConsole = new Size(1008, 736);
        Size fixedSize = new Size(321, 736);
        Size resizeSize = default(Size);
        System.Drawing.Point ptLastPosition = default(System.Drawing.Point);
        Size ptLastSize = default(Size);
        /// <summary>
        /// A value of -1 marks that no previous height or width has been recorded.
        /// CALogin_changeSize puts both iLastHeight and m_iLastClientWidth back to -1 so later
        /// layout code starts fresh.
        /// </summary>
        int iLastHeight = -1;
        int iReqID = 0;
        /// <summary>
        /// Default, upper and lower bound for the contact name update interval. The config reader
        /// clamps a file value into the 1 to 99 range and keeps 5 when the element is absent.
        /// </summary>
        double _ContNameAutoUpdateDefaultInterval = 5d;
        double _ContNameAutoUpdateMaxInterval = 99d;
        double _ContNameAutoUpdateMinInterval = 1d;
        int MinimumWidth = 0;
        int MainMinimumWidth = 0;
        int m_iLastClientWidth = -1;
        FormWindowState m_PreWindowState = FormWindowState.Normal;
        CEnum.CAMainUI m_CACurrDisplayMode = CEnum.CAMainUI.initial;
        string ignoreListenInID = "";
        Size compactSize = default(Size);
        bool bIsFirstCompact = true;
        bool bIsCAClosed = false;
        bool bIsChangeMode = false;
        bool m_bSaveClientSize = true;
        FormWindowState m_windowState = FormWindowState.Normal;
        bool bIsLANReconnectionStarted = false;
        bool bRecoverFromSuspend = false;
        bool m_bMoveWindow = false;
        int m_windowTopLoc = 0;
        int m_windowLeftLoc = 0;
        bool BIsWaitCALogoutNonDispose = false;
        bool BIsLanConnected = true;
        System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// The theme the options saved (COption) is read before the first window is made, so that
        /// every window of this start is drawn in it.
        /// </summary>
        static CMain()
        {
            // OpenSubKey opens the key read-only. When the key does not exist it returns null, and
            // CData.ThemeSetting keeps whatever value it already had.
            RegistryKey rKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Lorvolin\THEMESETTING\");
            if (rKey != null)
            {
                // Only a stored 1 selects the white theme. A stored 0, a missing value (read here
                // as 0) or any other number gives black.
                CData.ThemeSetting = Convert.ToInt32(rKey.GetValue("THEMESETTING", 0)) == 1 ? CData.Theme.White : CData.Theme.Black;
                rKey.Close();
            }
        }

        internal CMain(string Font)
        {
            this.InitializeComponent();
            CDataBuffer.FontType = Font;
            CABaseForm.FontType = Font;
            // CreateHandle makes the native window now instead of at the first Show, so the form
            // has a handle during the rest of this setup.
            this.CreateHandle();
            
            pnl_ICD.Visible = false;
            panelMenu.Visible = false;
            // iClientWidth and iClientHeight record the designer sizes before any login layout
            // changes them.
            iClientWidth = pnl_top.Width;
            iClientHeight = ClientSize.Height;

            CTitleText = CConstant.GetInstance.CA_APPNAME;

            string strTSPLog = "";
            // The config and LOG paths sit under the current user's roaming application data
            // folder. The TSP log folder below moves to the local folder when the OS major version
            // is above 5.
            string strConfigPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Lorvolin\\Communication Assistant\\" + CConstant.GetInstance.FILE_CONFIGINI;
            string strLogPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Lorvolin\\Communication Assistant\\LOG\\";

            if (System.Environment.OSVersion.Version.Major > 5)
            {
                //Vista or above
                strTSPLog = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Lorvolin\\Communication Assistant\\TSP\\";
            }
            else
            {
                //Xp
                strTSPLog = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Lorvolin\\Communication Assistant\\TSP\\";
            }
            // CreateSubKey opens the key or creates it, so the TSP log path is written on every
            // start and replaces any value stored earlier.
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Lorvolin\\KX-TDA 1st Party TSP\\GlobalParams");
            regKey.SetValue("Log", strTSPLog);
            regKey.Close();

            RegistryKey CSTA = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Lorvolin\\KX-TDA CSTA");

            // V6.0.0.1 Add New Setting in CA_TSP GUI - Add IP & Port Field
            if (CSTA.GetValue("TSP_SOCKET") == null)
            {
                // The default socket setting is written only when no TSP_SOCKET value exists, so a
                // value already set is kept.
                string strTSPConnectionSettings = "127.0.0.1:33330";
                CSTA.SetValue("TSP_SOCKET", strTSPConnectionSettings);
            }
            CSTA.Close();

            // A missing settings file is first written from the embedded default resource, so the
            // reader below has a file to open unless that write fails.
            if (!File.Exists(strConfigPath))
            {
                string strXMLConfig = Properties.Resources.config.ToString();
                File.WriteAllText(strConfigPath, strXMLConfig);
            }

            XmlTextReader _readerConfig = new XmlTextReader(strConfigPath);
            // Setting XmlResolver to null stops the reader from resolving external resources named
            // in the file.
            _readerConfig.XmlResolver = null;
            string _elementName = "";
            // Defaults are applied before parsing: debug off, chat port 42525, ack port 42526,
            // memo count 20 and the default name interval. Any element absent from the file leaves
            // its default in effect.
            CDataBuffer.iDebugLevel = 0;
            LoggerIF.CDebugLog.bIsDebugLogOn = false;
            LoggerIF.CEngineLog.bIsEngineLogOn = false;
            CDataBuffer.iChatPort = 42525;
            CDataBuffer.iConfAckPort = 42526;
            CDataBuffer.iMessageLog = 20;
            CDataBuffer.ContactNameAutoUpdateInterval = _ContNameAutoUpdateDefaultInterval;
            // count counts each recognised text value among nine keys, DebugLog through
            // ContactNameUpdateTimeInterval. Fewer than nine triggers the rewrite below so missing
            // keys are added. A repeated element is counted every time it appears.
            int count = 0;      //Initial config read
            // md5flag records that a positive UpdateLanguageWaitTimeMS was read, and decides
            // whether the rewrite keeps that element.
            bool md5flag = false;
            bool bForceWriteNewSetting = false; // new setting to force write (due to meet out of range value)

            try
            {
                // Streaming read: an Element node stores its name, the Text node after it is
                // matched against that name, and an EndElement clears it. Text that follows a
                // closed element therefore reaches the default branch with an empty name.
                while (_readerConfig.Read())
                {
                    switch (_readerConfig.NodeType)
                    {
                        case XmlNodeType.Element:
                            _elementName = _readerConfig.Name;
                            break;

                        case XmlNodeType.Text:
                            switch (_elementName)
                            {
                                case "DebugLog":
                                    // TryParse writes straight into CDataBuffer.iDebugLevel. On
                                    // failure it leaves 0 there, and the else branch sets 0 again
                                    // and turns logging off.
                                    if (int.TryParse(_readerConfig.Value, out CDataBuffer.iDebugLevel))
                                    {
                                        switch (CDataBuffer.iDebugLevel)
                                        {
                                            case (int)GlobalData.Logging.CDataLogging.enDataLogLevel.LOG_OFF:
                                                LoggerIF.CDebugLog.bIsDebugLogOn = false;
                                                LoggerIF.CEngineLog.bIsEngineLogOn = false;
                                                // CSTALogSetup receives the LOG folder only at the
                                                // CSTA level; the off and on levels pass false and
                                                // an empty path.
                                                CSTALogSetup(false, "");
                                                break;

                                            case (int)GlobalData.Logging.CDataLogging.enDataLogLevel.LOG_ON:
                                                LoggerIF.CDebugLog.bIsDebugLogOn = true;
                                                LoggerIF.CEngineLog.bIsEngineLogOn = true;
                                                CSTALogSetup(false, "");
                                                break;

                                            case (int)GlobalData.Logging.CDataLogging.enDataLogLevel.LOG_CSTA:
                                                LoggerIF.CDebugLog.bIsDebugLogOn = true;
                                                LoggerIF.CEngineLog.bIsEngineLogOn = true;
                                                CSTALogSetup(true, strLogPath);
                                                break;

                                            // A number that matches no level is replaced. Anything
                                            // above LOG_CSTA becomes LOG_CSTA with full logging,
                                            // and anything else becomes LOG_OFF. The forced
                                            // rewrite then stores the corrected level.
                                            default:
                                                bForceWriteNewSetting = true;
                                                if (CDataBuffer.iDebugLevel > (int)GlobalData.Logging.CDataLogging.enDataLogLevel.LOG_CSTA)
                                                {
                                                    CDataBuffer.iDebugLevel = (int)GlobalData.Logging.CDataLogging.enDataLogLevel.LOG_CSTA;
                                                    LoggerIF.CDebugLog.bIsDebugLogOn = true;
                                                    LoggerIF.CEngineLog.bIsEngineLogOn = true;
                                                    CSTALogSetup(true, strLogPath);
                                                }
                                                else
                                                {
                                                    CDataBuffer.iDebugLevel = (int)GlobalData.Logging.CDataLogging.enDataLogLevel.LOG_OFF;
                                                    LoggerIF.CDebugLog.bIsDebugLogOn = false;
                                                    LoggerIF.CEngineLog.bIsEngineLogOn = false;
                                                    CSTALogSetup(false, "");
                                                }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        bForceWriteNewSetting = true;
                                        CDataBuffer.iDebugLevel = 0;
                                        LoggerIF.CDebugLog.bIsDebugLogOn = false;
                                        LoggerIF.CEngineLog.bIsEngineLogOn = false;
                                        CSTALogSetup(false, "");
                                    }
                                    count++;
                                    break;

                                // PBXPort always forces a rewrite and never adds to count. The
                                // rewrite leaves it out, so a valid port is moved into the
                                // db_appInfo table as L_Login_Port and the element disappears from
                                // the file. An invalid or unparsable value is dropped the same way
                                // without being stored.
                                case "PBXPort":
                                    int iCurPBXPort = 0;
                                    bForceWriteNewSetting = true;
                                    if (Int32.TryParse(_readerConfig.Value, out iCurPBXPort))
                                    {
                                        // Only ports 1 to 65535 are stored, and only when
                                        // CWrapManager.Find locates row 1 of db_appInfo.
                                        if (iCurPBXPort > 0 && iCurPBXPort <= 65535)
                                        {
                                            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
                                            {
                                                CWrapManager.Set("L_Login_Port", iCurPBXPort);
                                                CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
                                            }
                                        }
                                    }
                                    break;

                                case "ChatPort":
                                    int iChatPort = 0;
                                    if (Int32.TryParse(_readerConfig.Value, out iChatPort))
                                    {
                                        // The chat port accepts 0 to 65535. Out-of-range numbers
                                        // clamp to the nearer end, for example 70000 becomes 65535
                                        // and -5 becomes 0, while unparsable text falls back to
                                        // 42525.
                                        if (iChatPort >= 0 && iChatPort <= 65535)
                                        {
                                            CDataBuffer.iChatPort = iChatPort;
                                        }
                                        else
                                        {
                                            bForceWriteNewSetting = true;

                                            if (iChatPort < 0)
                                                CDataBuffer.iChatPort = 0;
                                            else
                                                CDataBuffer.iChatPort = 65535;

                                            LoggerIF.CErrorLog.writeError(String.Format("Fail to read Chat port from INI file. Default to {0}.", CDataBuffer.iChatPort.ToString()));
                                        }
                                    }
                                    else
                                    {
                                        bForceWriteNewSetting = true;
                                        CDataBuffer.iChatPort = 42525;
                                        LoggerIF.CErrorLog.writeError("Fail to read Chat port from INI file. Default to 42525.");
                                    }
                                    count++;
                                    break;

                                case "MemoCount":
                                    int iNoOfSavedMemoDays = 0;
                                    if (Int32.TryParse(_readerConfig.Value, out iNoOfSavedMemoDays))
                                    {
                                        // Zero and positive memo counts are taken as given, a
                                        // negative count is stored as 0, and unparsable text
                                        // restores 20.
                                        if (iNoOfSavedMemoDays >= 0)
                                        {
                                            CDataBuffer.iMessageLog = iNoOfSavedMemoDays;
                                        }
                                        else
                                        {
                                            bForceWriteNewSetting = true;
                                            CDataBuffer.iMessageLog = 0;
                                            LoggerIF.CErrorLog.writeError("Invalid Memo count assigned in INI file. Default to 20.");
                                        }
                                    }
                                    else
                                    {
                                        bForceWriteNewSetting = true;
                                        CDataBuffer.iMessageLog = 20;
                                        LoggerIF.CErrorLog.writeError("Fail to read Memo count from INI file. Default to 20.");
                                    }
                                    count++;
                                    break;

                                case "CommonContactMode":
                                    // The initial 1 is overwritten by TryParse, which yields 0 on
                                    // failure, so the else branch sets Bracket explicitly.
                                    int iComContactMode = 1;  // Default to include bracket
                                    if (Int32.TryParse(_readerConfig.Value, out iComContactMode))
                                    {
                                        switch (iComContactMode)
                                        {
                                            case (int)CEnum.CommonContactDisplayMode.None:
                                                CDataBuffer.eComContactDispMode = CEnum.CommonContactDisplayMode.None;
                                                break;
                                            case (int)CEnum.CommonContactDisplayMode.Bracket:
                                                CDataBuffer.eComContactDispMode = CEnum.CommonContactDisplayMode.Bracket;
                                                break;
                                            // A value that is neither known mode clamps by
                                            // comparison: above Bracket becomes Bracket, and
                                            // anything below becomes None.
                                            default:
                                                bForceWriteNewSetting = true;
                                                if (iComContactMode > (int)CEnum.CommonContactDisplayMode.Bracket)
                                                {
                                                    CDataBuffer.eComContactDispMode = CEnum.CommonContactDisplayMode.Bracket;
                                                }
                                                else
                                                {
                                                    CDataBuffer.eComContactDispMode = CEnum.CommonContactDisplayMode.None;
                                                }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        bForceWriteNewSetting = true;
                                        CDataBuffer.eComContactDispMode = CEnum.CommonContactDisplayMode.Bracket;
                                    }
                                    count++;
                                    break;

                                case "MaxMyListGroup":
                                    int iMyListGroupLimit = 5;
                                    // The group limit accepts 1 to 10, so 0 becomes 1 and 15
                                    // becomes 10. Unparsable text only forces a rewrite and leaves
                                    // CData.MYLISTTABLIMIT at its earlier value, which the rewrite
                                    // then stores.
                                    if (Int32.TryParse(_readerConfig.Value, out iMyListGroupLimit))
                                    {
                                        if (iMyListGroupLimit > 0 && iMyListGroupLimit <= 10)
                                        {
                                            CData.MYLISTTABLIMIT = iMyListGroupLimit;
                                        }
                                        else
                                        {
                                            bForceWriteNewSetting = true;
                                            if (iMyListGroupLimit <= 0)
                                            {
                                                CData.MYLISTTABLIMIT = 1;
                                            }
                                            else
                                            {
                                                CData.MYLISTTABLIMIT = 10;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        bForceWriteNewSetting = true;
                                    }
                                    count++;
                                    break;
                                case "MaxMyListContact":
                                    int iMyListContactLimit = 128;
                                    // Same pattern with a range of 1 to 128: 200 becomes 128 and
                                    // -3 becomes 1.
                                    if (Int32.TryParse(_readerConfig.Value, out iMyListContactLimit))
                                    {
                                        if (iMyListContactLimit > 0 && iMyListContactLimit <= 128)
                                        {
                                            CData.MYLISTCONTACTLIMIT = iMyListContactLimit;
                                        }
                                        else
                                        {
                                            bForceWriteNewSetting = true;
                                            if (iMyListContactLimit <= 0)
                                            {
                                                CData.MYLISTCONTACTLIMIT = 1;
                                            }
                                            else
                                            {
                                                CData.MYLISTCONTACTLIMIT = 128;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        bForceWriteNewSetting = true;
                                    }
                                    count++;
                                    break;

                                case "ReconnectionInterval":
                                    int iConnectInterval = 15;
                                    // The reconnection interval range is 1 to 30 (0 becomes 1, 45
                                    // becomes 30). Unparsable text leaves
                                    // CDataBuffer.ReconnectionInterval unchanged and forces a
                                    // rewrite.
                                    if (Int32.TryParse(_readerConfig.Value, out iConnectInterval))
                                    {
                                        if (iConnectInterval > 0 && iConnectInterval <= 30)
                                        {
                                            CDataBuffer.ReconnectionInterval = iConnectInterval;
                                        }
                                        else
                                        {
                                            bForceWriteNewSetting = true;
                                            if (iConnectInterval <= 0)
                                            {
                                                CDataBuffer.ReconnectionInterval = 1;
                                            }
                                            else
                                            {
                                                CDataBuffer.ReconnectionInterval = 30;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        bForceWriteNewSetting = true;
                                    }
                                    count++;
                                    break;

                                case "ReconnectionRetry":
                                    int iConnectRetry = 50;
                                    // The retry count range is 0 to 99, so -1 becomes 0 and 120
                                    // becomes 99. Unparsable text leaves the current value and
                                    // forces a rewrite.
                                    if (Int32.TryParse(_readerConfig.Value, out iConnectRetry))
                                    {
                                        if (iConnectRetry >= 0 && iConnectRetry <= 99)
                                        {
                                            CDataBuffer.ReconnectionRetry = iConnectRetry;
                                        }
                                        else
                                        {
                                            bForceWriteNewSetting = true;
                                            if (iConnectRetry < 0)
                                            {
                                                CDataBuffer.ReconnectionRetry = 0;
                                            }
                                            else
                                            {
                                                CDataBuffer.ReconnectionRetry = 99;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        bForceWriteNewSetting = true;
                                    }
                                    count++;
                                    break;

                                case "ContactNameUpdateTimeInterval":

                                    Double dContNameUpdateInterval = _ContNameAutoUpdateDefaultInterval;

                                    if (Double.TryParse(_readerConfig.Value, out dContNameUpdateInterval))
                                    {
                                        // The clamp is Max(min, Min(max, value)). 150 gives
                                        // Min(99,150)=99, then Max(1,99)=99; 0.5 gives 0.5, then
                                        // 1. The raw value is checked afterwards, so only a value
                                        // that needed clamping forces a rewrite.
                                        CDataBuffer.ContactNameAutoUpdateInterval = Math.Max(_ContNameAutoUpdateMinInterval, Math.Min(_ContNameAutoUpdateMaxInterval, dContNameUpdateInterval));

                                        if (dContNameUpdateInterval < _ContNameAutoUpdateMinInterval || dContNameUpdateInterval > _ContNameAutoUpdateMaxInterval)
                                            bForceWriteNewSetting = true;
                                    }
                                    else
                                    {
                                        bForceWriteNewSetting = true;
                                    }
                                    count++;
                                    break;
                                // This key does not add to count, and a missing or non-positive
                                // value does not force a rewrite. Positive values are capped at
                                // 600000, so 700000 becomes 600000, and they set md5flag so the
                                // rewrite keeps the element.
                                case "UpdateLanguageWaitTimeMS":
                                    int ilanguagewait = 0;

                                    if (Int32.TryParse(_readerConfig.Value, out ilanguagewait))
                                    {
                                        if (ilanguagewait > 0) // should be positive
                                        {
                                            if (ilanguagewait > 600000)
                                            {
                                                CDataBuffer.UpdateLanguageWaitTimeMS = 600000; // set value to max allowed
                                            }
                                            else
                                            {
                                                CDataBuffer.UpdateLanguageWaitTimeMS = ilanguagewait;
                                            }
                                            md5flag = true;
                                        }
                                    }
                                    else
                                    {
                                        bForceWriteNewSetting = true;
                                    }
                                    break;
                                // Any other element name forces a rewrite. The writer emits only
                                // the known keys, so unknown elements are removed from the file.
                                default:
                                    bForceWriteNewSetting = true;
                                    break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            _elementName = "";
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any parse error, such as malformed XML, replaces the file with the embedded
                // default. Values read before the error stay in memory, and the rewrite below may
                // then overwrite the default file with them.
                try
                {
                    LoggerIF.CErrorLog.writeError("[CMain]" + ex.Message.ToString());
                    if (_readerConfig.ReadState != ReadState.Closed)
                    {
                        _readerConfig.Close();
                    }

                    if (File.Exists(strConfigPath))
                    {
                        File.Delete(strConfigPath);
                    }

                    string strXMLConfig = Properties.Resources.config.ToString();
                    File.WriteAllText(strConfigPath, strXMLConfig);
                }
                catch (Exception e)
                {
                    LoggerIF.CErrorLog.writeError("[CMain]" + e.Message.ToString());
                }
            }

            // Closes the reader on the normal path. On the error path it was already closed, which
            // ReadState shows, so it is not closed twice.
            if (_readerConfig.ReadState != ReadState.Closed)
            {
                _readerConfig.Close();
            }

            // If the data buffer cannot be initialized the application closes and the constructor
            // returns. Engine setup, child forms, position restore and message registration then
            // never run.
            if (!CDataBuffer.InitDataBuffer())
            {
                CAClose(true);
                return;
            }

            // The file is rewritten after any forced correction or when fewer than nine known
            // elements were counted. For example, a file lacking ReconnectionRetry ends with count
            // 8 and gains that element at its current value.
            if (bForceWriteNewSetting || count < 9)
            {
                // Write current settings to an Xml file.
                try
                {
                    // The file is recreated from scratch, so element order and the four-space
                    // indentation come from here rather than from the old file. A failure is only
                    // logged, and startup continues with the in-memory values.
                    XmlTextWriter _writer = new XmlTextWriter(strConfigPath, System.Text.Encoding.UTF8);
                    _writer.Formatting = System.Xml.Formatting.Indented;
                    _writer.Indentation = 4;
                    _writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
                    _writer.WriteStartElement("config");
                    _writer.WriteStartElement("DebugLog");
                    _writer.WriteString(CDataBuffer.iDebugLevel.ToString());
                    _writer.WriteEndElement();
                    _writer.WriteStartElement("ChatPort");
                    _writer.WriteString(CDataBuffer.iChatPort.ToString());
                    _writer.WriteEndElement();
                    _writer.WriteStartElement("MemoCount");
                    _writer.WriteString(CDataBuffer.iMessageLog.ToString());
                    _writer.WriteEndElement();
                    _writer.WriteStartElement("CommonContactMode");
                    _writer.WriteString(((int)CDataBuffer.eComContactDispMode).ToString());
                    _writer.WriteEndElement();
                    _writer.WriteStartElement("MaxMyListGroup");
                    _writer.WriteString(CData.MYLISTTABLIMIT.ToString());
                    _writer.WriteEndElement();
                    _writer.WriteStartElement("MaxMyListContact");
                    _writer.WriteString(CData.MYLISTCONTACTLIMIT.ToString());
                    _writer.WriteEndElement();
                    _writer.WriteStartElement("ReconnectionInterval");
                    _writer.WriteString(CDataBuffer.ReconnectionInterval.ToString());
                    _writer.WriteEndElement();
                    _writer.WriteStartElement("ReconnectionRetry");
                    _writer.WriteString(CDataBuffer.ReconnectionRetry.ToString());
                    _writer.WriteEndElement();
                    _writer.WriteStartElement("ContactNameUpdateTimeInterval");
                    // The double is written with the current culture's number format, and
                    // Double.TryParse above reads it back with that same culture.
                    _writer.WriteString(CDataBuffer.ContactNameAutoUpdateInterval.ToString());
                    _writer.WriteEndElement();

                    if (md5flag)
                    {
                        _writer.WriteStartElement("UpdateLanguageWaitTimeMS");
                        _writer.WriteString(CDataBuffer.UpdateLanguageWaitTimeMS.ToString());
                        _writer.WriteEndElement();
                    }
                    _writer.WriteEndElement();
                    _writer.Close();
                }
                catch (Exception ex)
                {
                    LoggerIF.CErrorLog.writeError("[CMain-WriteXML]" + ex.Message);
                }
            }

            SetupClientEngine();
            newNotifyIcon.Icon = Properties.Resources.CALogoNewV5;
            newNotifyIcon.Text = "Communication Assistant";
            newNotifyIcon.ContextMenuStrip = SysTrayMenu;
            newNotifyIcon.DoubleClick += new EventHandler(newNotifyIcon_DoubleClick);

            // The tray icon redraw timer ticks every 300000 ms, which is five minutes, once it is
            // enabled; here it is only created and wired.
            timerRedrawNotIcon = new System.Windows.Forms.Timer();
            timerRedrawNotIcon.Interval = 300000;
            timerRedrawNotIcon.Tick += new EventHandler(timerRedrawNotIcon_Tick);

            // The child forms are made non-top-level so they can be added to pnl_top as controls.
            // Login, progress and main screen are all docked to fill that same panel.
            CALogin = new CA.Login.CLogin();
            CALogin.TopLevel = false;
            CALogin.closeEvent += new EventHandler(CA_closeEvent);
            CALogin.logoutEvent += new EventHandler(CALogin_logoutEvent);
            CALogin.loginSuccess += new EventHandler(CALogin_loginSuccess);
            CALogin.retFSetting += new EventHandler(CALogin_prevScreen);
            CALogin.retLogin += new EventHandler(CALogin_disLogin);
            CALogin.logoutFlag += new EventHandler(CALogin_logoutFlag);
            CALogin.autoLoginEvent += new EventHandler(CALogin_autoLoginEvent);
            CALogin.changeSize += new EventHandler(CALogin_changeSize);
            // CLogin gets CHidePanelMenu so the login screen can hide this form's menu panel
            // itself.
            CALogin.Register_HidePanelMenu(CHidePanelMenu);

            CAProgressingBar = new CA.Login.CAcqInfoFrmPBX();
            CAProgressingBar.TopLevel = false;
            CAProgressingBar.acquiredSuccess += new EventHandler(CAProgressingBar_acquiredSuccess);
            CAProgressingBar.logoutEvent += new EventHandler(CALogin_logoutEvent);

            // RegisterEventHandler(true) runs after both login forms exist and before the main
            // screen is created.
            RegisterEventHandler(true);

            myCA = new CScreen();
            myCA.TopLevel = false;
            
            myCA.NormalModeEvent += new EventHandler<EventArgs<int>>(myCA_NormalModeEvent);
            myCA.CompactModeEvent += new EventHandler<EventArgs<int>>(myCA_CompactModeEvent);
            myCA.SetAutoMinimizeEvent += new EventHandler<EventArgs<int, bool, int>>(myCA_SetAutoMinimizeEvent);
            myCA.CAActivate += new EventHandler(myCA_CAActivate);
            myCA.OnFocusEventMain += new EventHandler<EventArgs<string>>(CAOnFocusEvent);

            
            // The function key menu item read from myCA is handed back to myCA's own setter. The
            // dial and go-to menus share DropDownItemClicked.
            myCA.SetFunctionKeyToolStripMenuItem(myCA.GetFunctionKeysToolStripMenuItem);
            myCA.dialToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(DropDownItemClicked);
            myCA.dialToolStripMenuItem.DropDownOpening += new EventHandler(dialToolStripMenuItem_DropDownOpening);
            myCA.historyToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(HistoryItemClicked);
            myCA.goToToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(DropDownItemClicked);
            myCA.OnConferencePortResult += new EventHandler<EventArgs<string, int>>(JoinConferenceRoom_GetCAConferenePortResult);
            
            //Register main's event
            CHistory.UpdateMainScreen += new EventHandler<EventArgs<int>>(UpdateContactListMissedCall_Event);
            // Absent-message and call-control notifications are routed to handlers on this form,
            // which update the function list, contact list and missed-call display.
            AbsentMessageIcon.updateFunctionListEvent += new EventHandler<EventArgs<List<string>, bool>>(UpdateFunctionList_Event);
            AbsentMessageIcon.updateActiveAbsentMsgICon += new EventHandler(UpdateActiveAbsentMsgIcon_Event);
            AbsentMessageIcon.updateContactAbsentMsgEvent += new EventHandler<EventArgs<List<string>, bool>>(UpdateContactAbsentMsg_Event);
            CClsCallControl.GetCallControlInstance().MainScreen += new EventHandler(MainScreen_Event);
            CClsCallControl.GetCallControlInstance().UpdateMissCall += new EventHandler(UpdateMissCall_Event);
            CClsCallControl.GetCallControlInstance().startchatevent += new EventHandler<EventArgs<string>>(CACallControl_startchatevent);
            CClsCallControl.GetCallControlInstance().UTPhoneDelayHandler.ConnectionClearedEventHandler += new EventHandler<EventArgs<ClientEngine.DataStructure.CDataStrucCallStatusEvent.ConnectionClearedEvent>>(CClsCallControl_ConnectionClearedEventHandler);
            myCA.m_HideLeftWindowEvent += new EventHandler<EventArgs<int>>(HideLeftWindowChanged_Event);
            myCA.m_GetMainWindowState += new EventHandler(GetWindowState_Event);
            // SystemEvents.DisplaySettingsChanged is a static event, so it keeps myCA referenced
            // until the handler is removed. Display changes go straight to myCA rather than
            // through this form.
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new EventHandler(myCA.SystemEvents_DisplaySettingsChanged);

            pnl_top.Controls.Add(CALogin);
            pnl_top.Controls.Add(CAProgressingBar);
            pnl_top.Controls.Add(myCA);

            myCA.Dock = DockStyle.Fill;
            CALogin.Dock = DockStyle.Fill;
            CAProgressingBar.Dock = DockStyle.Fill;
            
            createVersionLog();

            // The saved position comes from row 1 of db_appInfo. Each axis is reset to 0 on its
            // own when it would push the form past the primary screen. For example, X 1700 on a
            // 1920-wide screen with a 321-wide form exceeds 1599 and becomes 0.
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                int iX = (int)CWrapManager.Get("X_Location");
                int iY = (int)CWrapManager.Get("Y_Location");
                if (iX < 0 || iX > (Screen.PrimaryScreen.Bounds.Width - this.Width))
                {
                    // startUP out of screen range, slide left
                    iX = 0;
                }

                if (iY < 0 || iY > (Screen.PrimaryScreen.Bounds.Height - this.Height))
                {
                    // startUP out of screen range, pull up
                    iY = 0;
                }

                Location = new System.Drawing.Point(iX, iY);
            }

            // RegisterWindowMessage returns the same id for the same string in every process, so
            // the add-in and this form agree on message numbers. A 0 result means failure, and is
            // only logged.
            WM_Addin2CA = RegisterWindowMessage("WM_ADDIN2COMMUNICATIONASSISTANT");

            if (WM_Addin2CA == 0)
            {
                //Fail to register message, do nothing.
                LoggerIF.CErrorLog.writeError("[OutlookAddin] Register WM_ADDIN2COMMUNICATIONASSISTANT fail");
            }

            WM_CA2Addin = RegisterWindowMessage("WM_COMMUNICATIONASSISTANT2ADDIN");

            if (WM_CA2Addin == 0)
            {
                //Fail to register message, do nothing.
                LoggerIF.CErrorLog.writeError("[OutlookAddin] Register WM_COMMUNICATIONASSISTANT2ADDIN fail");
            }

            // The restore message is registered the same way, and a failure is likewise only
            // logged.
            WM_CARESTORE = RegisterWindowMessage("WM_COMMUNICATIONASSISTANT2RESTORE");

            if (WM_CARESTORE == 0)
            {
                LoggerIF.CErrorLog.writeError("[CMain] Register WM_COMMUNICATIONASSISTANT2RESTORE fail");
            }

            //Init language support
            CLanguageHandler.InitLanguage();

            // Execute additional method
            ExecuteCA();

            LoggerIF.CDebugLog.writeInfo("[CMain] Maximum Size: " + MaximumSize + " Minimum Size: " + MinimumSize + " Window Size: " + this.Size);
        }

        /// <summary>
        /// Moves the form vertically to the saved Y only, and only while it sits at Y 0. The bounds
        /// test uses the client height: a saved Y of 400 with screen height 1080 and client height
        /// 700 exceeds 380, so nothing moves.
        /// </summary>
        private void SetToLastRememberedPosition()
        {
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                int iY = (int)CWrapManager.Get("Y_Location");
                if (iY < 0 || iY > (Screen.PrimaryScreen.Bounds.Height - this.ClientSize.Height))
                {
                    // startUP out of screen range, skip moving
                    return;
                }

                // If not defaultly placed at 0, move to last remembered position
                if (this.Location.Y == 0)
                    this.Location = new System.Drawing.Point(this.Location.X, iY);
            }
        }

        /// <summary>
        /// Handles an activation request from the main screen. A visible minimized form is restored
        /// and a visible normal one is brought to front. A hidden form is restored from the tray
        /// only while the tray icon is shown. Exceptions are logged, not rethrown.
        /// </summary>
        void myCA_CAActivate(object sender, EventArgs e)
        {
            try
            {
                if (this.Visible)
                {
                    if (this.WindowState == FormWindowState.Minimized)
                    {
                        RestoreWindowState();
                    }
                    else
                    {
                        this.BringToFront();
                    }
                }
                else
                {
                    if (newNotifyIcon.Visible)
                    {
                        restoreFromSysTray();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain] - myCA_CAActivate " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Passes the point to the function key window when one exists, which may adjust it through
        /// the ref parameter. Otherwise location comes back unchanged.
        /// </summary>
        public void AdjustPositionForFunctionKey(ref System.Drawing.Point location, Size sz)
        {
            if (this.myCA.m_FunctionKey != null)
            {
                myCA.m_FunctionKey.AdjustPositionForFunctionKey(ref location, sz);
            }
        }

        /// <summary>
        /// Keeps only one first-setting form in pnl_top. An existing one is unhooked, closed,
        /// disposed and removed before a fresh one is created and docked. Removing with new
        /// delegates works because delegate equality compares target and method.
        /// </summary>
        void CreateFirstSettingInstance()
        {
            if (CAFirstSetting != null)
            {
                CAFirstSetting.closeEvent -= new EventHandler(CA_closeEvent);
                CAFirstSetting.saveSuccess -= new EventHandler(CAFirstSetting_saveSuccess);
                CAFirstSetting.Close();
                CAFirstSetting.Dispose();
                pnl_top.Controls.Remove(CAFirstSetting);
                CAFirstSetting = null;
            }


            CAFirstSetting = new CA.Login.CLoginSetting();
            CAFirstSetting.TopLevel = false;
            CAFirstSetting.closeEvent += new EventHandler(CA_closeEvent);
            CAFirstSetting.saveSuccess += new EventHandler(CAFirstSetting_saveSuccess);

            pnl_top.Controls.Add(CAFirstSetting);
            CAFirstSetting.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Puts the window back into the login layout whenever the login screen asks for it.
        /// </summary>
        void CALogin_changeSize(object sender, EventArgs e)
        {
            // The window is set to Normal first, so the size settings below apply to a restored
            // window rather than a minimized or maximized one.
            if (this.WindowState != FormWindowState.Normal)
            {
                this.WindowState = FormWindowState.Normal;
            }

            // Clears the acquisition-success flag so that a new login passes through acquisition
            // again.
            bIsAcqSuccess = false;

            // The -1 values and the initial display mode mark that there is no previous layout, so
            // later mode switches recompute the size instead of reusing an old one.
            m_bMoveWindow = false;
            m_iLastClientWidth = -1;
            iLastHeight = -1;
            m_CACurrDisplayMode = CEnum.CAMainUI.initial;

            // The ICD panel is hidden only in supervisor, console and console trial modes; other
            // modes leave its visibility unchanged.
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor || CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
            {
                pnl_ICD.Visible = false;
            }

            panelMenu.Visible = false;
            // The main screen's modes set the panel's own minimum (normal mode: height 0); the login's is the layout's.
            pnl_top.MinimumSize = new Size(m_ProDefaultWidth, 685);

            // The form grows and shrinks with its content, has no border, and cannot be resized
            // while in the login layout.
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ResizeAble = false;

            // The fixed height is capped at the primary screen height times the scaling factor.
            // For example, 736 on a 720-pixel screen with factor 1.0 becomes 720, while taller
            // screens keep 736.
            Size newSize = this.fixedSize;

            GetScaling _scaling = new GetScaling();
            if (newSize.Height > Screen.PrimaryScreen.Bounds.Height * _scaling.getScalingFactor())
            {
                newSize.Height = (int)(Screen.PrimaryScreen.Bounds.Height * _scaling.getScalingFactor());
            }

            // MinimumSize is set before Size so the new size is not held back by an older, larger
            // minimum left over from the main screen layout.
            this.MinimumSize = newSize;
            this.Size = newSize;

            LoggerIF.CDebugLog.writeInfo("[CALogin_changeSize] Maximum Size: " + MaximumSize + " Minimum Size: " + MinimumSize + " Window Size: " + this.Size);
        }
    }
}
