/*
 * Runs a single voice mail player window that logs in to a voice mail server through the Wrapper
 * API, keeps the session alive and plays a message named by another application. The constructor
 * logs in, builds the form, waits for the connection, starts keep-login and the idle timer, then
 * shows the window; a failure at any of these steps sends UMA_Close and exits. Other applications
 * send WM_COPYDATA strings: a filename is parsed into the MKYI key, its details are fetched from
 * the server and copied into m_CurPlayMsg, the buttons are updated and playback starts. A
 * disconnect notice, the idle timeout and closing the window each log out and end the application,
 * first moving onto the UI thread where needed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Wrapper;
using System.Globalization;
using System.Timers;
using System.Security.Permissions;


namespace UMA
{    
    #region CUMA
    /// <summary>
    /// Class definition of the Player
    /// </summary>
    public class CUMA : BaseForm, IMessageFilter
    {
        #region Constants
        /// <summary>
        /// Voice message constant
        /// </summary>
        const string VoiceMessage = "rcvm";
        /// <summary>
        /// Comment message constant
        /// </summary>
        const string CommentMessage = "cmt";
        /// <summary>
        /// Receipt message length constant
        /// </summary>
        const string ReceiptLength = "00:00:000";
        /// <summary>
        /// Type receive
        /// </summary>
        const int TypeReceive = 1;
        /// <summary>
        /// Type transferring
        /// </summary>
        const int TypeTransferred = 2;
        /// <summary>
        /// Type broadcast
        /// </summary>
        const int TypeBroadCast = 3;
        /// <summary>
        /// Type reception info
        /// </summary>
        const int TypeReceptionInfo = 4;
        /// <summary>
        /// Window message used by other applications to pass data
        /// </summary>
        const int WmCopyData = 0x004A;
        #endregion Constants

        #region Private Attributes
        /// <summary>
        /// Exit the UMA application
        /// </summary>
        static internal bool IsExit;
        /// <summary>
        /// Mail key info 
        /// </summary>
        Wrapper.MKYI m_StructMKYI;
        /// <summary>
        /// Message file information struct
        /// </summary>
        Wrapper.PSMFI m_StructPSMFI;
        /// <summary>
        /// Array of Message file information struct
        /// </summary>
        ArrayList m_ArrayPSMFI;
        /// <summary>
        /// Error info information struct
        /// </summary>
        Wrapper.API_errInfo m_ErrInfo;
        /// <summary>
        /// Callback authority enable or disable
        /// </summary>
        bool m_bIsCallback;

        /// <summary>
        /// Idle timer define
        /// </summary>
        System.Timers.Timer m_IdleTimer = new System.Timers.Timer();

        /// <summary>
        /// Idle timer Elapsed time
        /// </summary>
        int m_iElapseTime;

        /// <summary>
        /// Kept from the constructor for WndProc, which drops filename requests while this is
        /// empty.
        /// </summary>
        private string mailBoxNumber;
        #endregion Private Attributes

        /// <summary>
        /// Message file information
        /// </summary>
        MessageFile m_CurPlayMsg;

        /// <summary>
        /// Message file information
        /// </summary>
        public MessageFile CurPlayMsg
        {
            // Returns the same MessageFile object that ConstructMessageFile fills, so callers see
            // its latest values.
            get { return m_CurPlayMsg; }
        }

        /// <summary>
        /// Message status enum
        /// </summary>
        Define.MessageStatus m_CurrentStatus;

        /// <summary>
        /// Message status enum
        /// </summary>
        public Define.MessageStatus CurrentStatus
        {
            // Read by UpdateButtons to choose which buttons to enable; UpdateButtons itself forces
            // Disabled for a zero second message.
            get { return m_CurrentStatus; }
            set { m_CurrentStatus = value; }
        }
        #region Declarations
        /// <summary>
        /// Container for all the GUI Controls
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Private ImageList control for incoming messages
        /// </summary>
        private ImageList imglsMsgList;
        /// <summary>
        /// Private ImageList control for Plus and Minus images
        /// </summary>
        private System.Windows.Forms.ImageList imglsPlusMinus;
        /// <summary>
        /// Panel hosting the player control
        /// </summary>
        private System.Windows.Forms.Panel panelBut;

        /// <summary>
        /// Created in InitializeComponent, which runs only after a successful login, so it does not
        /// exist on the login failure path.
        /// </summary>
        private UMAPlayer cPlayer;
        #endregion Declarations

        #region Constructors
        /// <summary>
        /// Constructor overloaded with parameters
        /// </summary>
        /// <param name="ipAddress">Server IP address</param>
        /// <param name="mailBox">Subscriber mailbox number</param>
        /// <param name="password">Subscriber password</param>
        /// <param name="fileName">Message file name shown as title</param>
        /// <param name="timer">Idle timeout in seconds</param>
        public CUMA(string ipAddress, string mailBox, string password, string fileName, int timer)
        {
            // Log Start
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            
            // Converts the idle timeout from seconds to the milliseconds System.Timers.Timer uses,
            // e.g. 30 becomes 30000; 0 or less leaves the idle timer off in SetIdleTimer.
            m_iElapseTime = timer * 1000;
            // Stored for WndProc, which checks it before looking up any requested message.
            mailBoxNumber = mailBox;
            // Login returns 0 only when the server accepted the session and the number format
            // check passed; the form is built only after that.
            if (this.Login(ipAddress,mailBox,password) == 0)
            {
                // Required for Windows Form Designer support
                InitializeComponent();

                // Sends the UMA_Login notice with this window's handle once the controls exist.
                WindowMessage.SendNotifyMessage("UMA_Login", this.Handle);
                 //Initialization
                m_CurPlayMsg = new MessageFile();
                // Fresh key and info structures; WndProc fills them for each requested message,
                // and m_ErrInfo is shared by most API calls so their failures can be shown from
                // it.
                m_StructMKYI = new Wrapper.MKYI();
                m_StructPSMFI = new Wrapper.PSMFI();
                m_ArrayPSMFI = new ArrayList();
                m_ErrInfo = new Wrapper.API_errInfo();
                // Playback starts as Stopped; UpdateButtons reads this status.
                m_CurrentStatus = Define.MessageStatus.Stopped;
                
                // Load language and tooltip
                LanguageHelper.InitializeLanguage(this);
                LanguageHelper.SetToolTip(this);
                // Links the player control to this form before any message can arrive through
                // WndProc.
                cPlayer.SetParent(this);
                // Connect blocks in a wait dialog until UMANotify reports a connection or the wait
                // runs out; on failure it has already logged out.
                if (Connect())
                {
                    // Keep-login runs only once connected; on failure StartKeepLogin logs out and
                    // shows the error itself.
                    if (StartKeepLogin())
                    {
                        // Registers DisConNotify so that a dropped session logs out and closes
                        // this form.
                        UMANotify notify = new UMANotify();
                        Define.DisconnectNotification dlgDislink = new Define.DisconnectNotification(this.DisConNotify);
                        notify.SetDisConNotify(dlgDislink);
                        // The idle timer is enabled before the message filter is added, so
                        // PreFilterMessage can restart it on each mouse or key message from then
                        // on.
                        SetIdleTimer();
                        // Reads callback authority once per session; UpdateButtons uses the result
                        // for every message.
                        GetCallBackAuthority();
                        // Routes the messages of this thread through PreFilterMessage for idle
                        // tracking.
                        Application.AddMessageFilter(this);
                        // Title from the caller; WndProc replaces it with each requested file
                        // name.
                        this.Text = fileName;
                        this.Show();
                        Activate();
                        // The UMA_Show notice goes out only after the window is shown and
                        // activated.
                        WindowMessage.SendNotifyMessage("UMA_Show", this.Handle);
                        // Called last, after the window is shown and all session state is set.
                        WindowMessage.ReceiveCopyData(this);
                    }
                    else
                    {
                        // Each failure path sends UMA_Close and sets IsExit before ending the
                        // message loop; logout is skipped because the failing step has already
                        // logged out.
                        WindowMessage.SendNotifyMessage("UMA_Close", this.Handle);
                        IsExit = true;
                        Application.ExitThread();
                        Application.Exit();
                    }
                }
                else 
                {
                    // Connect has already logged out, so only the close notice and exit remain.
                    WindowMessage.SendNotifyMessage("UMA_Close", this.Handle);
                    IsExit = true; 
                    Application.ExitThread();
                    Application.Exit();
                }
            }
            else
            {
                // Login failed; any session it opened was already logged out inside Login.
                WindowMessage.SendNotifyMessage("UMA_Close", this.Handle);
                IsExit = true;
                Application.ExitThread();
                Application.Exit();
            }
            // Log End
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
        }
        #endregion Constructors

        /// <summary>
        /// Create thread of session keeping and length for the connection setup to be constant
        /// </summary>
        private bool StartKeepLogin()
        {
            // Log Start
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");

            // The error lands in m_ErrInfo so it can still be shown after the logout below.
            int errorcode = Wrapper.CWrapperClass.VMAPI_KeepLogin(ref m_ErrInfo);
            if (errorcode != 0)
            {
                // A separate error struct for the logout keeps m_ErrInfo holding the keep-login
                // error that ShowAPIMsg displays.
                Wrapper.API_errInfo err = new Wrapper.API_errInfo();
                Wrapper.CWrapperClass.VMAPI_Logout(ref err);
                // Stops the idle timer so AppInactive cannot fire for a session that has ended.
                m_IdleTimer.Stop();
                ErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + UMACommon.GetErrorCode(m_ErrInfo));
                return false;
            }

            // Log End
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
            return true;
        }
        /// <summary>
        /// Call to DLL function VMAPI_Login passing IP Address,subscriber mailbox number and password.
        /// </summary>
        /// <param name="password">String containing user mailbox password</param>
        /// <returns>Returns the Function result output</returns>
        private int Login(string ipAddress, string mailBox, string password)
        {
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            // -1 marks a local validation failure or a refused number format. The caller treats
            // anything but 0 as failure.
            int retVal = -1;
            // Connection info for VMAPI_Login: the address is copied into a fixed 20-char buffer
            // and the port is fixed at 20000.
            Wrapper.API_LanInfo connInfo = new Wrapper.API_LanInfo();
            connInfo.IpAddress = new char[20];
            ipAddress.ToCharArray().CopyTo(connInfo.IpAddress , 0);
            connInfo.PortNo = 20000;
            // Only the trimmed mailbox number is sent to the server.
            string mbxNo = mailBox.Trim();
            byte cbyMsgCorp = 0;
            byte cbyTel_sw = 0;
            byte cbyNo_Format = 0;
            Wrapper.API_errInfo lastError = new Wrapper.API_errInfo();
            // Checks run in the order IP address, mailbox, password; the first failure shows its
            // own GUI message and returns -1 without contacting the server.
            if (!UMACommon.IsValidIPAddress(ipAddress))
            {
                ErrorHandler.Instance.ShowGUIMsg("G003001");
                Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:G003001");
                return retVal;
            }
            if (!UMACommon.IsValidMailboxNumber(mailBox.Trim()))//Check Subscriber mailbox
            {
                ErrorHandler.Instance.ShowGUIMsg("G003002");
                Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:G003002");
                return retVal;
            }

            if (!UMACommon.IsValidPassword(password.Trim()))
            {
                ErrorHandler.Instance.ShowGUIMsg("G003003");
                Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:G003003");
                return retVal;
            }


            // The three out bytes come back from the server; only cbyNo_Format is checked here.
            retVal = Wrapper.CWrapperClass.VMAPI_Login(
                connInfo,
                mbxNo,//Subscriber mailbox number
                password,//subscriber Password
                out cbyMsgCorp,
                out cbyTel_sw,
                out cbyNo_Format,
                ref lastError);

            // The login counts only if the API returned 0 and cbyNo_Format is 0x30; anything else
            // is shown as an API error from lastError.
            if (retVal != 0 || cbyNo_Format != 0x30)
            {
                ErrorHandler.Instance.ShowAPIMsg(lastError);
                Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + UMACommon.GetErrorCode(lastError));
                // The API accepted the login but the format byte was refused: the open session is
                // logged out and -1 returned so the caller, which tests for 0, sees failure.
                if (retVal == 0)
                {
                    Wrapper.API_errInfo err = new Wrapper.API_errInfo();
                    Wrapper.CWrapperClass.VMAPI_Logout(ref err);
                    retVal = -1;
                }
                return retVal;
            }

            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
            return retVal;
        }

        #region Event handlers

        #region PlayerForm Events
        /// <summary>
        /// Overriding function to receive message from other appplications.
        /// </summary>
        /// <param name="m">Window message</param>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // WM_COPYDATA carries a string from another application in the form name:value, e.g.
            // filename:<message file> or language:<code>; it is split on ':' and only the first
            // two parts are read.
            if (m.Msg == WmCopyData)
            {
                Wrapper.CopyDataStruct cds = new Wrapper.CopyDataStruct();
                // Copies the COPYDATASTRUCT that lParam points to into the managed struct.
                cds = (Wrapper.CopyDataStruct)m.GetLParam(cds.GetType());
                string str = cds.lpData;
                string[] message = str.Split(':');
                //Filename
                Define.MessageType iMessageType;
                if (message[0] == "filename")
                {                   
                    // Without a logged in mailbox no message can be looked up, so the request is
                    // dropped; this and the later early returns skip base.WndProc.
                    if (string.IsNullOrEmpty(mailBoxNumber))
                    {
                        Tracer.WriteLine(this.GetType(), string.Format("{0} {1} {2}",System.Reflection.MethodBase.GetCurrentMethod().Name, "Mail box number is empty", ":FAILED:ErrorCode:"));
                        return;
                    }
                    // The title is set before the empty check, so an empty name still blanks the
                    // title.
                    this.Text = message[1];
                    if (string.IsNullOrEmpty(message[1]))
                    {
                        Tracer.WriteLine(this.GetType(), string.Format("{0} {1} {2}", System.Reflection.MethodBase.GetCurrentMethod().Name, "File name is empty", ":FAILED:ErrorCode:"));
                        return;
                    }
                    // The prefix picks the type: rcvm gives a voice message, cmt a comment,
                    // anything else Unknown.
                    iMessageType = GetMessageType(message[1]);

                    // ConstructMKYI fills m_StructMKYI from the name; false means the name could
                    // not be cut up and nothing more happens.
                    if (ConstructMKYI(message[1], iMessageType))
                    {
                        // Asks the server for the info of the message with that key, returned in
                        // m_ArrayPSMFI.
                        int iErrorCode = Wrapper.CWrapperClass.VMAPI_GetMsgListData(0, m_StructMKYI, m_ArrayPSMFI, ref m_ErrInfo);
                        if (iErrorCode != 0)
                        {
                            //Error message display.
                            ErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + UMACommon.GetErrorCode(m_ErrInfo));
                            return;
                        }
                        // Only the first entry is used; with an empty list m_StructPSMFI keeps
                        // whatever it held before.
                        if (m_ArrayPSMFI.Count != 0)
                        {
                            m_StructPSMFI = (Wrapper.PSMFI)m_ArrayPSMFI[0];
                        }

                        // Order matters: ConstructMessageFile sets the length and mode that
                        // UpdateButtons reads, and the buttons are set before playback starts.
                        ConstructMessageFile(iMessageType);                        
                        UpdateButtons();
                        // Starts playback the same way a click on the play button does.
                        cPlayer.PlayNewClick(null, null);
                    }
                }
                else if (message[0] == "language")
                {
                    // Loads the named language, then asks FormCollector to refresh the collected
                    // forms.
                    LanguageController.Load(message[1]);
                    FormCollector.GetInstance.UpdateLanguage();
                }
            }
            // Any message not returned early, WM_COPYDATA included, still goes to the base
            // handler.
            base.WndProc(ref m);
        }
        /// <summary>
        /// Exit the agent
        /// </summary>
        private void ExitUMA()
        {
            // Log Start
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            // Logs out first, then sends the close notice and stops the player's timer before
            // ending the message loop.
            Wrapper.CWrapperClass.VMAPI_Logout(ref m_ErrInfo);
            WindowMessage.SendNotifyMessage("UMA_Close", this.Handle);            
            cPlayer.StopTimer();
            // Static, so the ended session can be seen without this instance, e.g. by CloseWindows
            // callers.
            IsExit = true;
            Application.ExitThread();
            Application.Exit();
             // Log End
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
        }
        /// <summary>
        /// This function return the Callback button enable or disable
        /// </summary>
        /// <param name="bIsCallback">Callback enable or pruning</param>
        /// <param name="bIsSubscriber">Subscriber enable or disable</param>
        /// <param name="psMFI">Proper structure ponter</param>
        /// <returns>True if the callback button is enabled</returns>
        private bool EnableCallBackButton(bool bIsCallback, bool bIsSubscriber, Wrapper.PSMFI psMFI)
        {
            bool bRetVal = false;
            byte wMsgCat = 0;
            byte byRcptKind = 0;
            // The category byte maps as in ConstructMessageFile: 0 received, 1 transferred, 2
            // broadcast, 3 reception info.
            wMsgCat = psMFI.byRcvmKind;
            if (wMsgCat == 3)
            {
                // The receipt kind is read only for reception info; for every other category it
                // stays 0.
                byRcptKind = Wrapper.Data.byRcptKind(psMFI.psmsgi.rcpti);
            }
            // With callback authority every category enables the button, except reception info
            // whose receipt kind is not 0.
            if (bIsCallback)
            {
                if (wMsgCat == 3)
                {
                    if (byRcptKind == 0)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        bRetVal = false;
                    }
                }
                else
                {
                    bRetVal = true;
                }
            }
            else
            {
                // Without authority, a received message needs bIsSubscriber true, reception info
                // needs receipt kind 0, and any other category is enabled; e.g. category 0 with
                // bIsSubscriber false gives false.
                if (wMsgCat == 0)
                {
                    if (bIsSubscriber)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        bRetVal = false;
                    }
                }
                else if (wMsgCat == 3)
                {
                    if (byRcptKind == 0)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        bRetVal = false;
                    }
                }
                else
                {
                    bRetVal = true;
                }

            }
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
            return bRetVal;
        }
        /// <summary>
        /// This function return the User currently logged (subscriber or CC User) in the PC
        /// </summary>
        /// <param name="iMode">Message Type (1 RCVM, 2 TSMM, 3 BCST, 4 Receipt)</param>
        /// <param name="psMFI">Proper structure ponter</param>
        /// <returns>True if the user is a subscriber</returns>
        private bool IsSubscriber(int iMode, Wrapper.PSMFI psMFI)
        {
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");

            // Defaults to true, so a mode outside 1 to 4 returns true unchanged.
            bool bRetVal = true;
            // Each mode reads byte 4 of its own info block; 0xFF there gives false, any other
            // value true.
            switch (iMode)
            {
                case TypeReceive:
                    if (psMFI.psmsgi.rcvmi.bRCVMI[4] == 0xFF)
                    {
                        bRetVal = false;
                    }
                    break;
                case TypeTransferred:
                    if (psMFI.psmsgi.trsmi.bTRSMI[4] == 0xFF)
                    {
                        bRetVal = false;
                    }
                    break;
                case TypeBroadCast:
                    if (psMFI.psmsgi.bcsti.bBCSTI[4] == 0xFF)
                    {
                        bRetVal = false;
                    }
                    break;
                case TypeReceptionInfo:
                    if (psMFI.psmsgi.rcpti.bRCPTI[4] == 0xFF)
                    {
                        bRetVal = false;
                    }
                    break;
            }
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
            return bRetVal;
        }
        /// <summary>
        /// Call to DLL function VMAPI_GetAuthorityInfo gets CallBack Authority .
        /// </summary>
        private void GetCallBackAuthority()
        {
            //Log Start
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");

            uint wCallBackAuthority = 0;
            // Fills wCallBackAuthority with the server's value; only 1 grants callback, any other
            // value denies it.
            int iErrorCode = Wrapper.CWrapperClass.VMAPI_GetAuthorityInfo(ref wCallBackAuthority, ref m_ErrInfo);
            if (iErrorCode == 0)
            {
                if (wCallBackAuthority == 1)
                {
                    m_bIsCallback = true;
                }
                else
                {
                    m_bIsCallback = false;
                }
            }
            else
            {
                //Error message display.
                ErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                // On error m_bIsCallback keeps its value, false unless set earlier, so the
                // callback button follows the no-authority rules in EnableCallBackButton.
                Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + UMACommon.GetErrorCode(m_ErrInfo));
            }
            //Log End
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
          }

        #endregion PlayerForm Events

        #region Consolidate Agent
        /// <summary>
        /// Wait until the connection to the server is established
        /// </summary>
        /// <returns>Boolean with success or failure status</returns>
        private bool Connect()
        {
            //Log Start
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
 
            // ShowWaitDialog polls CheckConnection, bounded by the call timer setting, while
            // showing message I000001; true means the connection came up.
            if (ErrorHandler.Instance.ShowWaitDialog(new Define.CheckCondition(this.CheckConnection), UMACommon.GetInstance.GetCallTimer, "I000001"))
            {
                //Log End
                Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
                return true;
            }
            // The login from the constructor is undone before reporting G000006.
            Wrapper.CWrapperClass.VMAPI_Logout(ref m_ErrInfo);
            ErrorHandler.Instance.ShowGUIMsg("G000006");
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:G000006");
            return false;
        }
        /// <summary>
        /// Used in the Connect wait dialog to poll the connection state.
        /// </summary>
        /// <returns>True if connected</returns>
        private bool CheckConnection()
        {
            // UMANotify.Connected is static and is read again on each poll.
            return UMANotify.Connected;
        }
        /// <summary>
        /// Construct the MKYI structure using Message file name.
        /// </summary>
        /// <param name="filename">Message filename string</param>
        /// <param name="messageType">Message type</param>
        /// <returns>Returns boolean, true if message filename is constructed properly, false otherwise</returns>
        private bool ConstructMKYI(string filename, Define.MessageType messageType)
        {
            //Log Start
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");

            string[] fileNameArray;
            string no, yy, mm, dd, hh, mi, ss, mbxno, msgKind;
            UInt16 msgUint16, mbxNo, No;
            Byte year, month, day, hour, min, sec;
            try
            {
                // The name is cut at '_': part 0 holds the type prefix and mailbox, part 1 the
                // fixed-width fields, e.g. rcvm0123_000A001F followed by twelve digits for year,
                // month, day, hour, minute and second.
                fileNameArray = filename.Split('_');
                // Part 1 by position: 0-3 message kind (hex), 4-7 message number (hex), 8-19 six
                // two-digit decimal fields; a part shorter than 20 chars or a name without '_'
                // throws and the catch returns false.
                no = fileNameArray[1].Substring(4, 4);
                yy = fileNameArray[1].Substring(8, 2);
                mm = fileNameArray[1].Substring(10, 2);
                dd = fileNameArray[1].Substring(12, 2);
                hh = fileNameArray[1].Substring(14, 2);
                mi = fileNameArray[1].Substring(16, 2);
                ss = fileNameArray[1].Substring(18, 2);

                if (messageType == Define.MessageType.VoiceMessage)
                {
                    // The mailbox is the four chars after the prefix: after rcvm (4 chars) for
                    // voice, after cmt (3 chars) for comments; e.g. rcvm0123 gives 0123.
                    mbxno = fileNameArray[0].Substring(4, 4);
                }
                else if (messageType == Define.MessageType.CommentMessage)
                {
                    mbxno = fileNameArray[0].Substring(3, 4);
                }
                else
                {
                    // Unknown types have no mailbox; the empty string fails to parse below and
                    // wMbxNo becomes 0.
                    mbxno = string.Empty;
                }
                msgKind = fileNameArray[1].Substring(0, 4);

                msgUint16 = 0;
                // The message kind is hex, so 000A gives 10; any field in this method that fails
                // to parse becomes 0 instead of failing the whole key.
                if (UInt16.TryParse(msgKind, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out msgUint16))
                {
                    m_StructMKYI.wMsgKind = msgUint16;
                }
                else
                {
                    m_StructMKYI.wMsgKind = 0;
                }

                mbxNo = 0;
                // The mailbox is parsed as decimal: 0123 gives 123.
                if (UInt16.TryParse(mbxno, out mbxNo))
                {
                    m_StructMKYI.wMbxNo = mbxNo;
                }
                else
                {
                    m_StructMKYI.wMbxNo = 0;
                }


                No = 0;
                // The message number is hex like the kind: 001F gives 31.
                if (UInt16.TryParse(no, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out No))
                {
                    m_StructMKYI.wNo = No;
                }
                else
                {
                    m_StructMKYI.wNo = 0;
                }


                year = 0;
                // Date and time parts are two decimal digits each, e.g. 09 gives 9; their ranges
                // are not checked here.
                if (Byte.TryParse(yy, out year))
                {
                    m_StructMKYI.byYY = year;
                }
                else
                {
                    m_StructMKYI.byYY = 0;
                }
                month = 0;
                if (Byte.TryParse(mm, out month))
                {
                    m_StructMKYI.byMM = month;
                }
                else
                {
                    m_StructMKYI.byMM = 0;
                }
                day = 0;
                if (Byte.TryParse(dd, out day))
                {
                    m_StructMKYI.byDD = day;
                }
                else
                {
                    m_StructMKYI.byDD = 0;
                }
                hour = 0;
                if (Byte.TryParse(hh, out hour))
                {
                    m_StructMKYI.byHh = hour;
                }
                else
                {
                    m_StructMKYI.byHh = 0;
                }
                min = 0;
                if (Byte.TryParse(mi, out min))
                {
                    m_StructMKYI.byMm = min;
                }
                else
                {
                    m_StructMKYI.byMm = 0;
                }
                sec = 0;
                if (Byte.TryParse(ss, out sec))
                {
                    m_StructMKYI.bySec = sec;
                }
                else
                {
                    m_StructMKYI.bySec = 0;
                }
                Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
                return true;
            }
            catch (Exception exp)
            {
                // A Substring or array index exception from a short name ends up here; returning
                // false makes WndProc skip the server lookup.
                Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:::" + exp.Message);
                return false;
            }
        }
        /// <summary>
        /// This function update the message file structure with the message information
        /// </summary>
        /// <param name="messageType">Message type</param>
        private void ConstructMessageFile(Define.MessageType messageType)
        {
            //Log Start
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            try
            {
                // Defaults kept when the switch sets nothing: receive mode and the zero length
                // 00:00:000.
                int iMode = TypeReceive;
                string strTime = ReceiptLength;
                string strCommnetTime = ReceiptLength;
                // Maps the server's category byte to a mode and reads the recorded lengths: 0
                // received, 1 transferred with both message and comment lengths, 2 broadcast, 3
                // reception info with no length; any other value keeps the defaults.
                switch (m_StructPSMFI.byRcvmKind)
                {
                    case 0x00:
                        iMode = TypeReceive;
                        strTime = UMACommon.GetTime(Wrapper.Data.dwMsgRecTm(m_StructPSMFI.psmsgi.rcvmi));
                        break;
                    case 0x01:
                        iMode = TypeTransferred;
                        strTime = UMACommon.GetTime(Wrapper.Data.dwMsgRecTm(m_StructPSMFI.psmsgi.trsmi));
                        strCommnetTime = UMACommon.GetTime(Wrapper.Data.dwCmtRecTm(m_StructPSMFI.psmsgi.trsmi));
                        break;
                    case 0x02:
                        iMode = TypeBroadCast;
                        strTime = UMACommon.GetTime(Wrapper.Data.dwMsgRecTm(m_StructPSMFI.psmsgi.bcsti));
                        break;
                    case 0x03:
                        iMode = TypeReceptionInfo;
                        break;
                }
                // MsgId gets the key built by ConstructMKYI, so ConstructMKYI must run first; the
                // property returns m_CurPlayMsg itself.
                CurPlayMsg.MsgId = m_StructMKYI;
                m_CurPlayMsg.Mode = iMode;
                m_CurPlayMsg.MsgType = messageType;
                // A comment message shows the comment length, which only category 1 sets; for
                // every other category it stays 00:00:000.
                if (m_CurPlayMsg.MsgType == Define.MessageType.CommentMessage)
                {
                    m_CurPlayMsg.Length = strCommnetTime;
                }
                else
                {
                    m_CurPlayMsg.Length = strTime;
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ex.ToString());
                // Any exception while filling the message ends the whole application.
                ExitUMA();
            }
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
        }
        /// <summary>
        /// Get the type of the message
        /// </summary>
        /// <param name="fileName">Message file name</param>
        /// <returns>Message type</returns>
        private Define.MessageType GetMessageType(string fileName)
        {
            // Null or empty names and unknown prefixes give Unknown; the prefix check is
            // case-sensitive, so RCVM does not match.
            Define.MessageType messageType = Define.MessageType.Unknown;

            if (!string.IsNullOrEmpty(fileName))
            {
                if (fileName.StartsWith(VoiceMessage))
                {
                    messageType = Define.MessageType.VoiceMessage;
                }
                else if (fileName.StartsWith(CommentMessage))
                {
                    messageType = Define.MessageType.CommentMessage;
                }
                else
                {
                    Tracer.WriteLine(this.GetType(), string.Format("{0} {1} {2}", System.Reflection.MethodBase.GetCurrentMethod().Name, "Unknown message type", ":FAILED:ErrorCode:"));
                }
            }
            return messageType;
        }

        /// <summary>
        /// This function check the message length.
        /// </summary>
        /// <param name="messageLength">Message length</param>
        /// <returns>boolean true or false</returns>
        private bool Is0SecMessageExist(string messageLength)
        {
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            bool bRetVal = false;
            // An empty length or exactly 00:00:000 counts as a zero second message; e.g. 00:00:001
            // does not.
            if (string.IsNullOrEmpty(messageLength))
            {
                bRetVal = true;
            }
            else if (messageLength == ReceiptLength)
            {
                bRetVal = true;
            }
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
            return bRetVal;
        }
        /// <summary>
        /// Reset Symbols when the Socket disconnects
        /// </summary>
        /// <param name="lparam">Disconnect reason</param>
        private void DisConNotify(int lparam)
        {
            // Log Start
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");

            // When the notice arrives on another thread, the call is repeated on this form's UI
            // thread.
            if (this.InvokeRequired)
            {
                SetDisConnect setDisConnect = new SetDisConnect(this.DisConNotify);
                object[] paramArr = new object[] { lparam };
                this.Invoke(setDisConnect, paramArr);
            }
            else if ((ErrorHandler.MessageDlg != null) && (ErrorHandler.MessageDlg.InvokeRequired))
            {
                // When an ErrorHandler dialog runs on another thread, the call is repeated on that
                // dialog's thread instead.
                SetDisConnect setDisConnect = new SetDisConnect(this.DisConNotify);
                object[] paramArr = new object[] { lparam };
                ErrorHandler.MessageDlg.Invoke(setDisConnect, paramArr);
            }
            else
            {
                // On the right thread: log out and stop both timers so nothing fires during
                // shutdown, then show the reason.
                Wrapper.CWrapperClass.VMAPI_Logout(ref m_ErrInfo);
                m_IdleTimer.Stop();
                cPlayer.StopTimer();
                // Reason 1 shows G000009, 2 shows G000008; 0 and any other value close without a
                // message.
                switch (lparam)
                {
                    case 1:
                        ErrorHandler.Instance.ShowGUIMsg("G000009");
                        break;
                    case 2:
                        ErrorHandler.Instance.ShowGUIMsg("G000008");
                        break;
                    case 0:
                        break;
                }
                // IsExit is set before closing; CloseForm raises FormClosing, whose handler runs
                // ExitUMA.
                IsExit = true;                
                CloseForm();
                Application.ExitThread();                
            }

            // Log End
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
        }
        #endregion Consolidate Parent Agent

        #region Player Helpers
        /// <summary> 
        /// This function update the buttons according to the CUrrent message and status of message.
        /// </summary>
        public void UpdateButtons()
        {
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");

            //If Zero second message , Disable the buttons
            if (Is0SecMessageExist(m_CurPlayMsg.Length))
            {
                // A zero second message, such as every reception info message whose length stays
                // 00:00:000, is forced to Disabled before the player updates its buttons.
                m_CurrentStatus = Define.MessageStatus.Disabled;
            }

            // The player sets its own buttons from the status first; callback and transfer are
            // then overridden below.
            cPlayer.UpdatePlayerButtons();
            if (m_CurPlayMsg.MsgType == Define.MessageType.CommentMessage)
            {
                // Comment messages never allow callback or transfer, whatever the status.
                cPlayer.CallbackButtonEnable = false;
                cPlayer.TransferToMailboxButtonEnable = false;
            }
            else
            {
                // Stopped, paused and disabled messages allow transfer and decide callback from
                // authority and sender; a running message blocks both; any other status leaves
                // them as the player set them.
                switch (m_CurrentStatus)
                {                   
                    case Define.MessageStatus.Stopped:
                    case Define.MessageStatus.Paused:
                    case Define.MessageStatus.Disabled:
                        bool bIsSubscriber = false;
                        bIsSubscriber = this.IsSubscriber(m_CurPlayMsg.Mode, this.m_StructPSMFI);
                        if (this.EnableCallBackButton(m_bIsCallback, bIsSubscriber, this.m_StructPSMFI))
                        {
                            cPlayer.CallbackButtonEnable = true;
                        }
                        else
                        {
                            cPlayer.CallbackButtonEnable = false;
                        }
                        cPlayer.TransferToMailboxButtonEnable = true;
                        break;
                    case Define.MessageStatus.Running:
                        cPlayer.CallbackButtonEnable = false;
                        cPlayer.TransferToMailboxButtonEnable = false;
                        break;
                }
            }
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
        }
        /// <summary>
        /// This function updates the language for all controls dynamically.
        /// </summary>
        public override void UpdateLanguage()
        {
            LanguageHelper.InitializeLanguage(this);
            LanguageHelper.SetToolTip(this);
            // The player control is refreshed separately after the form's texts and tooltips.
            cPlayer.UpdateLanguage();
        }
        /// <summary>
        /// Get Current message of the Player
        /// </summary>
        public string GetCurMsgDuration
        {
            get
            {
                Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");

                String sLen = ReceiptLength;
                // Returns the length text ConstructMessageFile stored, 00:00:000 when no length
                // was read.
                sLen = m_CurPlayMsg.Length;

                Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
                return sLen;
            }
        }
        /// <summary>
        /// This function play or pause the message
        /// </summary>
        private void PlayMessage()
        {
            // Toggles by CurPlayMsg.Status: pause when running, otherwise the same action as the
            // play button.
            if (CurPlayMsg.Status == Define.MessageStatus.Running)
            {
                cPlayer.PauseClick(null, null);
            }
            else
            {
                cPlayer.PlayNewClick(null, null);
            }
        }
        /// <summary>
        /// Close the UMA form.
        /// </summary>
        private void CloseForm()
        {
            // Close must run on the UI thread, so a call from a timer or notify thread is repeated
            // through Invoke.
            if (this.InvokeRequired)
            {
                SetFormClose setFormClose = new SetFormClose(this.CloseForm);
                this.Invoke(setFormClose);
            }
            else
            {
                this.Close();
            }
        }
        /// <summary>
        /// Closes the enabled windows once the session has ended (IsExit) with a dialog open. Mono ignores the close
        /// of a window a dialog disables, and Application.ExitThread would end only the dialog's loop, so the caller
        /// of each dialog calls this again once the dialog is over (UMAPlayer.TransferToMailboxClick,
        /// ErrorHandler.DisplayMessage): this window closes last and ends UMA (UMAFormClosing).
        /// </summary>
        internal static void CloseWindows()
        {
            // Works on a snapshot of the list, so a change to the list while forms close does not
            // disturb the loop; disabled forms are skipped.
            foreach (BaseForm form in FormCollector.lstBaseForm.ToArray())
            {
                if (form.Enabled)
                {
                    form.Close();
                }
            }
        }
        #endregion Player Helpers

        #region Player Events
        /// <summary>
        /// Close event of main UMA GUI.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void UMAFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Log Start
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");

            // Every close of the main window, by the user or through CloseForm, logs out and exits
            // through ExitUMA.
            ExitUMA();

            // Log End
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
        }
        /// <summary>
        /// KeyDown event of main UMA GUI.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Key event arguments</param>
        private void UMAKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Modifiers must be exactly Alt, so Alt with Shift or Ctrl does nothing; KeyPreview
            // lets the form see these keys before the focused control.
            if ((e.Modifiers == Keys.Alt) && (e.KeyCode == Keys.P))
            {
                PlayMessage();
                // Keeps the key press from reaching the focused control after playback was
                // toggled.
                e.SuppressKeyPress = true;
            }
            else if ((e.Modifiers == Keys.Alt) && (e.KeyCode == Keys.S))
            {
                // Alt+S, B, F, C and T pass 1 to 5, in that order, to cPlayer.ActivateKeys.
                cPlayer.ActivateKeys(1);
            }
            else if ((e.Modifiers == Keys.Alt) && (e.KeyCode == Keys.B))
            {
                cPlayer.ActivateKeys(2);
            }
            else if ((e.Modifiers == Keys.Alt) && (e.KeyCode == Keys.F))
            {
                cPlayer.ActivateKeys(3);
            }
            else if ((e.Modifiers == Keys.Alt) && (e.KeyCode == Keys.C))
            {
                cPlayer.ActivateKeys(4);
            }
            else if ((e.Modifiers == Keys.Alt) && (e.KeyCode == Keys.T))
            {
                cPlayer.ActivateKeys(5);
            }

        }
        #endregion Player Events
        #endregion Event Handlers
        /// <summary>
        /// This function receive all messages from OS
        /// </summary>
        /// <param name="m">Window message</param>
        /// <returns>Always false, the message is not filtered out</returns>
        public bool PreFilterMessage(ref System.Windows.Forms.Message m)
        {  
            //Get single button mouse and Key board message
            bool bIsMouseMsg = (m.Msg >= 0x0200 && m.Msg <= 0x020D ||
                                m.Msg >= 0x00A0 && m.Msg <= 0x00AD) ? true : false;
            // 0x0200-0x020D and 0x00A0-0x00AD are the client and non-client mouse messages,
            // 0x0100-0x0109 the keyboard messages.
            bool bIsKeyMsg = (m.Msg >= 0x0100 && m.Msg <= 0x0109) ? true : false;

            if (bIsMouseMsg || bIsKeyMsg)
            {
                // Stop then Start restarts the countdown from the full interval; a timer paused by
                // PauseTimer is left paused.
                if (m_IdleTimer.Enabled)
                {
                    m_IdleTimer.Stop();
                    m_IdleTimer.Start();
                }
            }
            // Returning false lets every message go on to its window.
            return false;
        }
        /// <summary>
        /// Set Idle Timer
        /// </summary>
        public void SetIdleTimer()
        {
            //Log Start
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            // Disabling and unhooking first means repeated calls never attach AppInactive twice.
            m_IdleTimer.Enabled = false;
            m_IdleTimer.Elapsed -= this.AppInactive;

            // A timeout of 0 or less leaves the timer off and unhooked.
            if (m_iElapseTime > 0)
            {
                m_IdleTimer.Interval = m_iElapseTime;
                // AutoReset false makes it fire once; PreFilterMessage restarts it on user input.
                m_IdleTimer.AutoReset = false;
                m_IdleTimer.Enabled = true;

                // Register for idle events
                m_IdleTimer.Elapsed += this.AppInactive;
            }
            //Log End
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");

        }
        /// <summary>
        /// Fire Idle timer occurred
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void AppInactive(Object sender, EventArgs e)
        {
            // Log Start
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");

            // Elapsed is raised on a thread pool thread, so the handler repeats itself on the UI
            // thread, or on an open error dialog's thread.
            if (this.InvokeRequired)
            {
                SetIdleTimeout setIdleTimeout = new SetIdleTimeout(this.AppInactive);
                object[] paramArr = new object[] { sender,e };
                this.Invoke(setIdleTimeout, paramArr);
            }
            else if ((ErrorHandler.MessageDlg != null) && (ErrorHandler.MessageDlg.InvokeRequired))
            {
                SetIdleTimeout setIdleTimeout = new SetIdleTimeout(this.AppInactive);
                object[] paramArr = new object[] { sender, e };
                ErrorHandler.MessageDlg.Invoke(setIdleTimeout, paramArr);
            }
            else
            {
                // Disables the timer, logs out and stops the player before closing anything.
                m_IdleTimer.Enabled = false;
                Wrapper.CWrapperClass.VMAPI_Logout(ref m_ErrInfo);
                cPlayer.StopTimer();
                IsExit = true;
                // With the window enabled it closes directly and this thread's message loop ends.
                if (Enabled)
                {
                    CloseForm();
                    Application.ExitThread();
                }
                else
                {
                    // A dialog is open: it closes, and this window once the dialog's loop is over.
                    CloseWindows();
                }
            }

            // Log End
            Tracer.WriteLine(this.GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
        }
        /// <summary>
        /// Pause the idle timer
        /// </summary>
        public void PauseTimer()
        {
            // While disabled, PreFilterMessage also skips its restarts until ResumeTimer.
            m_IdleTimer.Enabled = false;
        }
        /// <summary>
        /// Resume the idle timer
        /// </summary>
        public void ResumeTimer()
        {
            // Starts a new countdown with the Interval set last.
            m_IdleTimer.Enabled = true;
        }
        /// <summary>
        /// Set form close delegate function in the CUMA form
        /// </summary>
        delegate void SetFormClose();
        /// <summary>
        /// Set disconnect session delegate function in the CUMA form
        /// </summary>
        /// <param name="lparam">Disconnect reason</param>
        delegate void SetDisConnect(int lparam);
        /// <summary>
        /// Set idle timeout delegate function in the CUMA form
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        delegate void SetIdleTimeout(Object sender, EventArgs e);

        #region Handle Form components
        /// <summary>
        /// Method for disposing all resources used
        /// </summary>
        /// <param name="disposing">True to release managed resources</param>
        protected override void Dispose( bool disposing )
        {
            // Components are released only when disposing is true; the base form handles the rest.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Method for Initializing form components
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CUMA));
            this.imglsMsgList = new System.Windows.Forms.ImageList(this.components);
            this.imglsPlusMinus = new System.Windows.Forms.ImageList(this.components);
            this.panelBut = new System.Windows.Forms.Panel();
            this.cPlayer = new UMAPlayer();
            this.panelBut.SuspendLayout();
            this.SuspendLayout();
            // 
            // imglsMsgList
            // 
            this.imglsMsgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsMsgList.ImageStream")));
            this.imglsMsgList.TransparentColor = System.Drawing.Color.White;
            this.imglsMsgList.Images.SetKeyName(0, "");
            this.imglsMsgList.Images.SetKeyName(1, "");
            this.imglsMsgList.Images.SetKeyName(2, "");
            this.imglsMsgList.Images.SetKeyName(3, "");
            this.imglsMsgList.Images.SetKeyName(4, "");
            this.imglsMsgList.Images.SetKeyName(5, "");
            this.imglsMsgList.Images.SetKeyName(6, "");
            this.imglsMsgList.Images.SetKeyName(7, "");
            this.imglsMsgList.Images.SetKeyName(8, "");
            this.imglsMsgList.Images.SetKeyName(9, "");
            this.imglsMsgList.Images.SetKeyName(10, "");
            this.imglsMsgList.Images.SetKeyName(11, "");
            this.imglsMsgList.Images.SetKeyName(12, "");
            this.imglsMsgList.Images.SetKeyName(13, "");
            this.imglsMsgList.Images.SetKeyName(14, "");
            this.imglsMsgList.Images.SetKeyName(15, "");
            this.imglsMsgList.Images.SetKeyName(16, "");
            // 
            // imglsPlusMinus
            // 
            this.imglsPlusMinus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsPlusMinus.ImageStream")));
            this.imglsPlusMinus.TransparentColor = System.Drawing.Color.Transparent;
            this.imglsPlusMinus.Images.SetKeyName(0, "");
            this.imglsPlusMinus.Images.SetKeyName(1, "");
            // 
            // panelBut
            // 
            this.panelBut.Controls.Add(this.cPlayer);
            this.panelBut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBut.Location = new System.Drawing.Point(0, 0);
            this.panelBut.Name = "panelBut";
            this.panelBut.Size = new System.Drawing.Size(356, 138);
            this.panelBut.TabIndex = 0;
            // 
            // cPlayer
            // 
            this.cPlayer.BackColor = System.Drawing.Color.Transparent;
            this.cPlayer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cPlayer.BackgroundImage")));
            this.cPlayer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cPlayer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPlayer.Location = new System.Drawing.Point(5, 5);
            this.cPlayer.Name = "cPlayer";
            this.cPlayer.Size = new System.Drawing.Size(346, 129);
            this.cPlayer.TabIndex = 0;
            // 
            // CUMA
            // 
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(356, 138);
            this.Controls.Add(this.panelBut);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(364, 172);
            this.MinimumSize = new System.Drawing.Size(364, 172);
            this.Name = "CUMA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Voice Mail Assistant";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UMAFormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UMAKeyDown);
            this.panelBut.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
    #endregion
}
