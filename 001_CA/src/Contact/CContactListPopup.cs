/*
 * Shows one contact in a popup: name, office number, company, department and section, a presence
 * status text with an icon, and a row of action buttons plus a "More" menu. UpdateScreen takes a
 * contact DataRow, fills the labels, computes the status text, colour and icon index, and enables
 * or disables each button through updateMenuItem and UpdatePickUpCallMenu. Button and menu clicks
 * are not carried out here; they are turned into CEnum.ToolStripItem codes and raised through
 * OpBtnClickEvent and the other events, so the owner must subscribe before the popup is used. In
 * server mode UpdateScreenServerMode requests a user profile and sets isPopupRespond, and respond
 * later consumes that flag once to fill the company fields. In supervisor mode a busy extension
 * triggers a presence request; UpdateTalkingInfo then shows the other party and a running duration
 * that blinkDurationTimer advances through GetTime.
 */
using CA.Functionlist;
using System;
using CA.Functionlist;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace CA.Contact
{
    using CA.Common;
    using Components.CForm;
    using Components.CDialog;
    using CA.DataAccess;
    using CA.DataBase;
    using CA.CallControl;
    using CA.Main;
    using GlobalData;
    using LoggerIF;
    using ClientEngine.Controller;
    using ClientEngine.DataStructure;
    using static ClientEngine.DataStructure.CDataStrucMain;
    using CCustomItems = Components.CCustomItems;

    public partial class CContactListPopup : CABaseForm
    {
        #region "Variable"      

        /// <summary>
        /// Static, so it is shared by every popup instance. It becomes true once UpdateTalkingInfo
        /// has received a duration, which stops UpdateScreen from requesting the presence profile
        /// again. It is reset by the constructor, by a non-busy update, by a non-presence reply and
        /// when the popup is hidden.
        /// </summary>
        public static bool boIsGetDuration = false;
        /// <summary>
        /// Holds the ICD group flag last passed to UpdateScreenServerMode.
        /// </summary>
        private bool chkbox_ICDDisplay_Checked = false;
        /// <summary>
        /// The status colour from the first UpdateScreen call, kept so that the Load handler can
        /// reapply it after it rebuilds lblStatus's font.
        /// </summary>
        private Color AbsentMessageColor;
        /// <summary>
        /// 0 means no colour has been captured yet, 1 means UpdateScreen stored AbsentMessageColor,
        /// and 2 means Load has run its non-DND branch. UpdateScreen captures a colour only while
        /// the value is 0.
        /// </summary>
        private int AbsentMessageSet = 0;
        #endregion

        #region "Media Player"

        /// <summary>
        /// Cleared on closing and on deactivation. Callers read and set it through BIsShown.
        /// </summary>
        private bool bIsShown = false;
        /// <summary>
        /// Starts at -1. It is only read and written through StrScreen.
        /// </summary>
        private int strScreen = -1;
        /// <summary>
        /// The talking duration. UpdateTalkingInfo seeds it from the presence reply in whole
        /// seconds, and each GetTime call adds one second before formatting it.
        /// </summary>
        private TimeSpan tsDuration = new TimeSpan(0, 0, 0);
        #endregion

        #region Public
        /// <summary>
        /// Exposes strScreen without any validation.
        /// </summary>
        internal int StrScreen
        {

            get
            {
                return strScreen;
            }
            set
            {
                strScreen = value;
            }
        }

        #endregion

        #region Listen Mode
        /// <summary>
        /// The office number of the contact now shown. UpdateScreen overwrites it, and
        /// UpdateTalkingInfo compares it with result.phoneOffice to drop replies meant for another
        /// contact.
        /// </summary>
        internal string PopupExt
        {
            get { return currentExt; }
            set { currentExt = value; }
        }
        /// <summary>
        /// The PBX association id that UpdateTalkingInfo passes to GetAllContactStatus. It defaults
        /// to the own server's id.
        /// </summary>
        internal int PopupPBXAscId
        {
            get { return pbxAscId; }
            set { pbxAscId = value; }
        }
        /// <summary>
        /// Wraps bIsShown. FormClosing and Deactivate also clear the flag directly.
        /// </summary>
        internal bool BIsShown
        {
            get
            {
                return bIsShown;
            }
            set
            {
                bIsShown = value;
            }
        }
        #endregion

        #region private
        /// <summary>
        /// Empty until the first UpdateScreen call.
        /// </summary>
        private string currentExt = "";
        /// <summary>
        /// The line status seen by the last UpdateScreen call. UpdateTalkingInfo checks it by its
        /// string name "Busy".
        /// </summary>
        private LineStatus currentStatus = LineStatus.Idle;
        /// <summary>
        /// Taken from CDataBuffer.OwnServerAscId when the instance is created, not when the value
        /// is read.
        /// </summary>
        private int pbxAscId = CDataBuffer.OwnServerAscId;
        #endregion

        #region Enum
        private enum ApplicationStatus
        {
            CALogin = 0,
            CALogout = 2,
            CAIdle = 4,
        }

        private enum Availability
        {
            Available = 0,
            NotAvailable = 1,
        }

        /// <summary>
        /// Base offsets for the status icon index built in UpdateScreen: idle 0, ringing 6, busy
        /// 12. The value 19 matches the wrap-up image slot in ImageForStatus.
        /// </summary>
        private enum ExtensionStatus
        {
            phoneIdle = 0,
            phoneRinging = 6,
            phoneBusy = 12,
            phoneWrapup = 19
        }
        #endregion

        #region Construct
        /// <summary>
        /// The order matters: InitLanguage writes into controls that only exist after
        /// InitializeComponent.
        /// </summary>
        public CContactListPopup()
        {


            InitializeComponent();

            InitLanguage();

            // Resets the shared duration flag, because it may still be true from an earlier popup.
            boIsGetDuration = false;

            // Gives the main layout 35 extra pixels of height beyond the designer size.
            tableLayoutPanel2.Height += 35;

        }
        #endregion

        #region "Delegate"
        /// <summary>
        /// Has the same signature as updateMenuItem, so the method can re-post itself to the UI
        /// thread through BeginInvoke.
        /// </summary>
        private delegate void UpdateMenuItemHandler(CEnum.CAMenuItemOperation menuItemOperation,
                                                 System.Data.DataRow m_currentContact,
                                                 System.Data.DataRow dr);
        #endregion

        #region "Contructor"
        #region Initialize language
        /// <summary>
        /// Applies localized texts. Menu items are looked up by their string name; if a designer
        /// item is renamed, the indexer finds nothing and the .Text assignment throws.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();

            #region Operation
            // Only buttons 4, 6, 7 and 8 get fixed tooltips here. Buttons 1, 2, 3, 5 and 9 get
            // theirs in updateMenuItem, where the number is appended.
            toolStripButton4.ToolTipText = CConstant.GetInstance.OB_LEAVEVOICEMESSAGE;
            toolStripButton6.ToolTipText = CConstant.GetInstance.RCM_ACCESSWEB;
            toolStripButton7.ToolTipText = CConstant.GetInstance.RCM_STARTCHAT;
            toolStripButton8.ToolTipText = CConstant.GetInstance.OB_MORE;
            // more op menu
            MoreMenu.Items["pickToolStripMenuItem"].Text = CConstant.GetInstance.RCM_PICKUPCALL;
            MoreMenu.Items["viewAndModifyContactToolStripMenuItem"].Text = CConstant.GetInstance.RCM_VIEWANDMODIFY;
            MoreMenu.Items["addNewContactToolStripMenuItem"].Text = CConstant.GetInstance.RCM_ADDNEWCONATCT;
            MoreMenu.Items["deleteContactToolStripMenuItem"].Text = CConstant.GetInstance.RCM_DELETECONATCT;
            MoreMenu.Items["copyContactListFromPBToolStripMenuItem"].Text = CConstant.GetInstance.RCM_COPYFROMPBXEXTLIST;
            MoreMenu.Items["xExtensionListToolStripMenuItem"].Text = CConstant.GetInstance.RCM_TRANSFERCONTACTFROMCSV;
            MoreMenu.Items["saveContactToCSVFileToolStripMenuItem"].Text = CConstant.GetInstance.RCM_SAVECONTACTTOCSV;
            // Send SMS
            MoreMenu.Items["sendSMSMoreToolStripMenuItem"].Text = CConstant.GetInstance.RCM_SENDSMS;
            // Add Member to conference
            MoreMenu.Items["addMemberToConferenceToolStripMenuItem"].Text = CConstant.GetInstance.DG_ADDMEMBERTOCONF;
            //Add to My List
            MoreMenu.Items["AddtoMyListMenuItem"].Text = CConstant.GetInstance.RCM_ADDTOMYLIST;
            
            #endregion

        }

        #endregion
       
        /// <summary>
        /// A user close is turned into a hide, so the same instance can be shown again. An
        /// application exit call is left to the default handling. Any other reason disposes the
        /// form and its menu explicitly. Every path then clears bIsShown and stops the duration
        /// timer.
        /// </summary>
        private void CContactListPopup_FormClosing(object sender, FormClosingEventArgs e)
        {
            CDebugLog.writeInfo("[CContactListPopup][CContactListPopup_FormClosing] Close Reason:" + e.CloseReason.ToString());
            // Setting Cancel keeps the form alive. Without it, a user close would dispose the
            // popup and the owner's later calls would hit a disposed control.
            if ((e.CloseReason == CloseReason.UserClosing))
            {
                this.Hide();
                MoreMenu.Hide();
                e.Cancel = true;
            }
            else if (e.CloseReason == CloseReason.ApplicationExitCall)
            {
            }
            else
            {
                // Guards against disposing twice when closing runs again during disposal.
                if (!IsDisposed)
                {
                    this.Dispose();
                }
                // MoreMenu is checked separately because a context menu strip can outlive the form
                // that uses it.
                if (MoreMenu != null && !MoreMenu.IsDisposed)
                {
                    MoreMenu.Dispose();
                }
            }
            // Runs for every close reason, including the cancelled user close, so a hidden popup
            // never keeps ticking.
            bIsShown = false;
            this.blinkDurationTimer.Stop();
        }
        #endregion

        #region Operation tool trip function
        /// <summary>
        /// Only has an effect in client (non-server) mode. In server mode the copy-from-PBX item is
        /// left as it is.
        /// </summary>
        public void UpdateOperationToolStrip(bool boflag)
        {
            if (!CDataBuffer.boIsServerMode)
                copyContactListFromPBToolStripMenuItem.Enabled = boflag;
        }
        #endregion

        #region Auto Transfer

        /// <summary>
        /// Reads the auto-transfer option from option row 1. If the row is not found,
        /// m_bAutoTransfer keeps its previous value. The DBNull test runs before the bool cast, so
        /// a null option counts as false.
        /// </summary>
        public void GetResultOfAutoTransfer()
        {
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                if (CWrapManager.Get("P_Auto_Transfer") != DBNull.Value && (bool)CWrapManager.Get("P_Auto_Transfer"))
                    m_bAutoTransfer = true;
                else
                    m_bAutoTransfer = false;
            }
        }

        /// <summary>
        /// Refreshed by GetResultOfAutoTransfer at the start of each UpdateScreen, then read by
        /// updateMenuItem through DisplayPhoneCallType.
        /// </summary>
        private bool m_bAutoTransfer = false;

        /// <summary>
        /// Returns the tooltip prefix for a phone button, and callers append the number. Transfer
        /// wording is used only when a row is given, its ExtStatus is Idle, call control allows
        /// transfer to a phone, and bAutoTransfer is true; in every other case call wording is
        /// used. Example: "Phone_Mobile" with an Idle extension, transfer allowed and auto transfer
        /// on gives RCM_TRANSFER_TO_PHONEMOBILE; the same call with a Busy extension gives
        /// RCM_CALLPHONEMOBILE. An unknown phoneType returns an empty string.
        /// </summary>
        public string DisplayPhoneCallType(string phoneType, bool bAutoTransfer, System.Data.DataRow currentContact)
        {
            string strHint = String.Empty;

            if (currentContact != null)
            {
                // The && operators run left to right, so IsAllowTransferToPhone is called only for
                // an idle extension, and bAutoTransfer is checked last.
                if (((LineStatus)currentContact["ExtStatus"] == LineStatus.Idle && CClsCallControl.GetCallControlInstance().IsAllowTransferToPhone()) && bAutoTransfer)
                {
                    switch (phoneType)
                    {
                        case "Phone_Home":
                            strHint = CConstant.GetInstance.RCM_TRANSFER_TO_PHONEHOME;
                            break;
                        case "Phone_Mobile":
                            strHint = CConstant.GetInstance.RCM_TRANSFER_TO_PHONEMOBILE;
                            break;
                        case "Phone_Office":
                            strHint = CConstant.GetInstance.RCM_TRANSFER_TO_PHONEOFFICE;
                            break;
                        case "Phone_Scrty":
                            strHint = CConstant.GetInstance.RCM_TRANSFER_TO_SECRETARY;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (phoneType)
                    {
                        case "Phone_Home":
                            strHint = CConstant.GetInstance.RCM_CALLPHONEHOME;
                            break;
                        case "Phone_Mobile":
                            strHint = CConstant.GetInstance.RCM_CALLPHONEMOBILE;
                            break;
                        case "Phone_Office":
                            strHint = CConstant.GetInstance.RCM_CALLPHONEOFFICE;
                            break;
                        case "Phone_Scrty":
                            strHint = CConstant.GetInstance.RCM_CALLPHONESECRETARY;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // A null row can never produce transfer wording, because nothing shows whether the
                // extension is idle.
                switch (phoneType)
                {
                    case "Phone_Home":
                        strHint = CConstant.GetInstance.RCM_CALLPHONEHOME;
                        break;
                    case "Phone_Mobile":
                        strHint = CConstant.GetInstance.RCM_CALLPHONEMOBILE;
                        break;
                    case "Phone_Office":
                        strHint = CConstant.GetInstance.RCM_CALLPHONEOFFICE;
                        break;
                    case "Phone_Scrty":
                        strHint = CConstant.GetInstance.RCM_CALLPHONESECRETARY;
                        break;
                    default:
                        break;
                }
            }

            return strHint;
        }

        /// <summary>
        /// Works like DisplayPhoneCallType but uses the non-RCM constant set and adds one check
        /// before the others. In basic mode in a client app, if the contact's office number equals
        /// the own extension, call wording is always returned, because a transfer to oneself is not
        /// offered.
        /// </summary>
        public string DisplayPhoneCallTypeOnRightClickMenu(string phoneType, bool bAutoTransfer, System.Data.DataRow currentContact)
        {
            string strHint = string.Empty;

            if (currentContact != null)
            {
                // This check comes before the transfer check, so the own extension is never
                // offered transfer wording even when it is idle and auto transfer is on.
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.basic
                    && !CDataBuffer.boIsServerMode
                    && currentContact["Phone_Office"].ToString() == CDataBuffer.strExt)
                {
                    switch (phoneType)
                    {
                        case "Phone_Home":
                            strHint = CConstant.GetInstance.CALLPHONEHOME;
                            break;
                        case "Phone_Mobile":
                            strHint = CConstant.GetInstance.CALLPHONEMOBILE;
                            break;
                        case "Phone_Office":
                            strHint = CConstant.GetInstance.CALLPHONEOFFICE;
                            break;
                        case "Phone_Scrty":
                            strHint = CConstant.GetInstance.CALLPHONESECRETARY;
                            break;
                        default:
                            break;
                    }
                }
                else if (((LineStatus)currentContact["ExtStatus"] == LineStatus.Idle && CClsCallControl.GetCallControlInstance().IsAllowTransferToPhone()) && bAutoTransfer)
                {
                    switch (phoneType)
                    {
                        case "Phone_Home":
                            strHint = CConstant.GetInstance.TRANSFER_TO_PHONEHOME;
                            break;
                        case "Phone_Mobile":
                            strHint = CConstant.GetInstance.TRANSFER_TO_PHONEMOBILE;
                            break;
                        case "Phone_Office":
                            strHint = CConstant.GetInstance.TRANSFER_TO_PHONEOFFICE;
                            break;
                        case "Phone_Scrty":
                            strHint = CConstant.GetInstance.TRANSFER_TO_SECRETARY;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (phoneType)
                    {
                        case "Phone_Home":
                            strHint = CConstant.GetInstance.CALLPHONEHOME;
                            break;
                        case "Phone_Mobile":
                            strHint = CConstant.GetInstance.CALLPHONEMOBILE;
                            break;
                        case "Phone_Office":
                            strHint = CConstant.GetInstance.CALLPHONEOFFICE;
                            break;
                        case "Phone_Scrty":
                            strHint = CConstant.GetInstance.CALLPHONESECRETARY;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                switch (phoneType)
                {
                    case "Phone_Home":
                        strHint = CConstant.GetInstance.CALLPHONEHOME;
                        break;
                    case "Phone_Mobile":
                        strHint = CConstant.GetInstance.CALLPHONEMOBILE;
                        break;
                    case "Phone_Office":
                        strHint = CConstant.GetInstance.CALLPHONEOFFICE;
                        break;
                    case "Phone_Scrty":
                        strHint = CConstant.GetInstance.CALLPHONESECRETARY;
                        break;
                    default:
                        break;
                }
            }

            return strHint;
        }

        #endregion

        #region Server connect
        /// <summary>
        /// Decides whether the contact's node counts as reachable. A client app always returns
        /// true. A server app on a network asks the network data for the node. A server app with no
        /// network treats any non-zero node as connected. Example: PBXAssocId 0 in a server app
        /// without a network gives false.
        /// </summary>
        private bool bServerConnected(DataRow dr)
        {
            int iNodeNumber = CDataBuffer.OwnServerAscId;
            // The cast needs a non-null integer PBXAssocId column; a DBNull value throws here.
            iNodeNumber = (int)dr["PBXAssocId"];

            bool boFlag = false;
            if (CDataBuffer.boIsServerMode)
            {//server app
                if (CDataBuffer.boIsUseNetwork)
                {
                    boFlag = clsNetworkOperationData.m_singleton.bIsServerConnected(iNodeNumber);
                }
                else
                {
                    if (!iNodeNumber.Equals(0))
                        boFlag = true;
                }
            }
            else
            {
                boFlag = true;
            }
            return boFlag;
        }
        #endregion

        #region Server, Pbx App event

        #region Update screen when receive Extension status without Server list
        /// <summary>
        /// Redraws the popup for one contact row. It sets menu states by contact type, refreshes
        /// every action button, works out the status text, colour and icon, and may start a
        /// presence request. The whole body sits in one try block, so a bad column leaves the popup
        /// partly updated and only logs the message.
        /// </summary>
        internal void UpdateScreen(bool ICDGroup, System.Data.DataRow dr)
        {
            try
            {
                int iNodeNumber = 0;
                bool bflag = false;
                iNodeNumber = (int)dr["PBXAssocId"];

                // The conference item is shown when the feature is allowed at all, but it is
                // clickable only while the conference room edit window is open.
                bool bNetworkAddMemberToConfFlag = CDataBuffer.IsAllowEnableConferenceFeature();
                bflag = CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened;

                addMemberToConferenceToolStripMenuItem.Visible = bNetworkAddMemberToConfFlag;
                addMemberToConferenceToolStripMenuItem.Enabled = bflag;
                
                // Enabled on every update here; UpdateContactNameAutoUpdateMenu may disable it
                // again further down.
                viewAndModifyContactToolStripMenuItem.Enabled = true;

                // Refreshes m_bAutoTransfer before the updateMenuItem calls read it for the
                // tooltip wording.
                GetResultOfAutoTransfer();
                System.Data.DataRow m_currentContact = null;
                // The matching row from the own or network common contact list. It is only passed
                // to the availability checks in updateMenuItem and is released with CancelEdit at
                // the end.
                m_currentContact = CScreen.SelectOwnOrNetworkComContact(dr["Phone_Office"].ToString(), iNodeNumber);
                String contactName = CScreen.GetDisplayName(dr, CEnum.CAContactType.Personal);
                this.UpdateDisplayName(contactName);
                lblPhone.Text = dr["Phone_Office"].ToString();
                // The full number is set as a tooltip only when the measured text is wider than
                // the label, which is when the label shows an ellipsis.
                if (!lblPhone.Text.Equals(string.Empty))
                {
                    if (IsEllipsisAppeared(lblPhone))
                    {
                        toolTip2.SetToolTip(lblPhone, lblPhone.Text);
                    }
                }

                // Server mode ignores a value that is a single space; the PBX variant writes any
                // non-empty value.
                if (CDataBuffer.boIsServerMode)
                {
                    textInfoUpdateServer(dr);
                }
                else
                {
                    textInfoUpdatePbx(dr);
                }
                
                // Personal and My List contacts allow every edit. Common contacts can be viewed
                // and added to but not deleted or copied. Network contacts allow none of the list
                // operations. Any other type leaves the items as the previous contact set them.
                switch ((CEnum.CAContactType)dr["ContactType"])
                {
                    case CEnum.CAContactType.Personal:
                    case CEnum.CAContactType.MYList:
                        addNewContactToolStripMenuItem.Enabled = true;
                        deleteContactToolStripMenuItem.Enabled = true;

                        // Copy from the PBX extension list is offered only when there are no
                        // active or incoming calls and the app is not in server mode.
                        if (CClsCallControl.dtblActiveCall.Rows.Count == 0 && CClsCallControl.dtblIncomingCall.Rows.Count == 0 && !CDataBuffer.boIsServerMode)
                            copyContactListFromPBToolStripMenuItem.Enabled = true;
                        else
                            copyContactListFromPBToolStripMenuItem.Enabled = false;

                        xExtensionListToolStripMenuItem.Enabled = true;
                        saveContactToCSVFileToolStripMenuItem.Enabled = true;
                        viewAndModifyContactToolStripMenuItem.Text = CConstant.GetInstance.RCM_VIEWANDMODIFY;
                        break;

                    case CEnum.CAContactType.Common:
                        viewAndModifyContactToolStripMenuItem.Text = CConstant.GetInstance.RCM_VIEWTHISCONTACT;

                        addNewContactToolStripMenuItem.Enabled = true;
                        deleteContactToolStripMenuItem.Enabled = false;

                        copyContactListFromPBToolStripMenuItem.Enabled = false;

                        xExtensionListToolStripMenuItem.Enabled = true;
                        saveContactToCSVFileToolStripMenuItem.Enabled = true;
                        break;

                    case CEnum.CAContactType.Network:
                        viewAndModifyContactToolStripMenuItem.Text = CConstant.GetInstance.RCM_VIEWTHISCONTACT;

                        addNewContactToolStripMenuItem.Enabled = false;
                        deleteContactToolStripMenuItem.Enabled = false;
                        copyContactListFromPBToolStripMenuItem.Enabled = false;
                        xExtensionListToolStripMenuItem.Enabled = false;
                        saveContactToCSVFileToolStripMenuItem.Enabled = false;
                        break;

                    default:
                        break;
                }
                // Must run after the contact-type switch: when contact names update automatically,
                // it overrides the enables set above and turns every edit item off.
                UpdateContactNameAutoUpdateMenu();
                // Each call refreshes one button or menu item, so the order of these calls does
                // not matter.
                updateMenuItem(CEnum.CAMenuItemOperation.CL_PHONEOFFICE, m_currentContact, dr);
                updateMenuItem(CEnum.CAMenuItemOperation.CL_PHONEMOBILE, m_currentContact, dr);
                updateMenuItem(CEnum.CAMenuItemOperation.CL_PHONEHOME, m_currentContact, dr);
                updateMenuItem(CEnum.CAMenuItemOperation.CL_PHONESECRETARY, m_currentContact, dr);

                updateMenuItem(CEnum.CAMenuItemOperation.CL_LEAVEVM, m_currentContact, dr);

                updateMenuItem(CEnum.CAMenuItemOperation.CL_SENDEMAIL, m_currentContact, dr);
                updateMenuItem(CEnum.CAMenuItemOperation.CL_EMAILTOSMS, m_currentContact, dr);

                updateMenuItem(CEnum.CAMenuItemOperation.CL_STARTCHAT, m_currentContact, dr);
                updateMenuItem(CEnum.CAMenuItemOperation.CL_ACCESSWEB, m_currentContact, dr);

                // The More button stays enabled for every contact, so the menu can always be
                // opened.
                toolStripButton8.Enabled = true;

                LineStatus SelectedPhoneStatus = LineStatus.Idle;
                SelectedPhoneStatus = (LineStatus)dr["ExtStatus"];

                // The pick-up state depends only on dr, not on the looked-up common row.
                UpdatePickUpCallMenu(dr, ICDGroup);

                // Status text priority: absent message, then Do Not Disturb, then busy, ringing,
                // any other forward text, and last logged in or logged out. Example: an empty
                // AbsentMsg with FwdDND "Forward" gives CL_FORWARD; FwdDND "201" gives CL_FORWARD
                // + ": 201", unless the line is busy or ringing, which win first.
                CDataStrucMain.ExtensionStatus status = (CDataStrucMain.ExtensionStatus)dr["CAStatus"];
                String lbl_txtStatus = "";
                if (!dr["AbsentMsg"].ToString().Equals(""))
                {
                    lbl_txtStatus += dr["AbsentMsg"].ToString();
                }
                else if (dr["FwdDND"].ToString() == "Do Not Disturb")
                {
                    lbl_txtStatus += CConstant.GetInstance.FS_DONOTDISTURB;
                }
                else if (SelectedPhoneStatus == LineStatus.Busy)
                {
                    lbl_txtStatus += CConstant.GetInstance.CL_ONTHEPHONE;
                }
                else if (SelectedPhoneStatus == LineStatus.Ringing)
                {
                    lbl_txtStatus += CConstant.GetInstance.CL_RINGING;
                }
                else if (!dr["FwdDND"].ToString().Equals(""))
                {
                    String funcList = dr["FwdDND"].ToString();
                    if (funcList.Equals("Forward"))
                    {
                        funcList = CConstant.GetInstance.CL_FORWARD;
                    }
                    else if (!funcList.Equals("Do Not Disturb"))
                    {
                        funcList = CConstant.GetInstance.CL_FORWARD + ": " + funcList;
                    }
                    lbl_txtStatus += funcList;
                }
                else if (status != CDataStrucMain.ExtensionStatus.logout)
                {
                    lbl_txtStatus += CConstant.GetInstance.PP_LOGIN;
                }
                else
                {
                    lbl_txtStatus += CConstant.GetInstance.PP_LOGOUT;
                }


                // Theme default for the status colour: black under the Black theme, white
                // otherwise.
                Color forceColor = (CData.ThemeSetting== CData.Theme.Black)? Color.FromArgb(0, 0, 0):Color.FromArgb(255, 255, 255);
                try
                {
                    int index = 0;
                    // Maps the status text to a function list slot. Only slots other than -1,
                    // below 20 and flagged available change the colour. Any exception from the
                    // lookup keeps the theme default.
                    index = CScreen.GetFunctionListname(lbl_txtStatus);

                    if (index != -1 && index < 20 && CDataBuffer.absentForeColor_Available[index])
                    {
                        forceColor = CDataBuffer.absentForeColor_Load[index];
                    }
                }
                catch (System.Exception)
                {
                }
                // Captures only the first computed colour. Load uses it because it rebuilds the
                // label font after this call may already have run.
                if (AbsentMessageSet == 0)
                {
                    AbsentMessageColor = forceColor;
                    AbsentMessageSet = 1;
                }

                lblStatus.Text = lbl_txtStatus;
                lblStatus.ForeColor = forceColor;

                // Builds the icon index. The base is 0 when idle, 6 when ringing and 12 when busy;
                // 2 is added when logged out, and 4 more for a wrap-up absent message when logged
                // in. Example: busy, logged in and in wrap-up gives 12+4=16; ringing and logged
                // out gives 6+2=8. The possible results are the even numbers 0 to 16.
                int ExtStatus = 0;//phoneIdle = 0,  phoneRinging = 6,  phoneBusy = 12,  phoneWrapup = 19
                string absentMsg = dr["AbsentMsg"].ToString();
                string fwddnd = dr["FwdDND"].ToString();
                switch (SelectedPhoneStatus)
                {
                    case LineStatus.Ringing:
                        ExtStatus += (int)ExtensionStatus.phoneRinging;
                        break;
                    case LineStatus.Busy:
                        ExtStatus += (int)ExtensionStatus.phoneBusy;
                        break;
                    case LineStatus.Idle:
                    default:
                        ExtStatus = ExtStatus;
                        break;
                }

                switch (status)
                {
                    case CDataStrucMain.ExtensionStatus.login:
                    case CDataStrucMain.ExtensionStatus.available:
                    case CDataStrucMain.ExtensionStatus.Busy:
                    case CDataStrucMain.ExtensionStatus.Meeting:
                    case CDataStrucMain.ExtensionStatus.Break:
                    case CDataStrucMain.ExtensionStatus.Lunch:
                    case CDataStrucMain.ExtensionStatus.Away:
                    case CDataStrucMain.ExtensionStatus.WrapUp:
                    case CDataStrucMain.ExtensionStatus.NotReady:
                        ExtStatus = ExtStatus;
                        break;
                    case CDataStrucMain.ExtensionStatus.logout:
                    default:
                        ExtStatus += 2;
                        break;
                }

                // icon wrap-up
                if (absentMsg.Length == (int)16 && absentMsg.EndsWith("*"))
                {
                    if (status != CDataStrucMain.ExtensionStatus.logout)
                    {
                        ExtStatus += 4;
                    }
                }

                Image img = null;
                img = AbsentMessageIcon.GetInstance.GetAbsentMsgIconContact(dr["Phone_Office"].ToString(), absentMsg, fwddnd);

                img = null;
                // In supervisor mode a line status of None overrides both the icon and the text
                // computed above with the wrap-up picture and the NotReady text.
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor && SelectedPhoneStatus == LineStatus.None)
                {
                    if (CData.ThemeSetting == CData.Theme.Black)
                    {
                        img = CA.Properties.Resources.icon_wrapup_32__white;
                    }
                    else
                    {
                        img = CA.Properties.Resources.icon_wrapup_32__Black;
                    }
                    lblStatus.Text = CConstant.GetInstance.txtWrapUpStatus_NotReady;
                }
                else if (iNodeNumber == 0)
                {
                    img = ImageForStatus(20, (CData.ThemeSetting == CData.Theme.Black));
                }
                else
                {//white/black
                    img = ImageForStatus(ExtStatus, (CData.ThemeSetting == CData.Theme.Black));
                }
                pbStatus.BackgroundImage = img;

                // Kept for UpdateTalkingInfo, which matches presence replies against this number
                // and checks the stored status.
                currentExt = dr["Phone_Office"].ToString();
                currentStatus = SelectedPhoneStatus;

                CDebugLog.writeInfo("[CContactListPopup-UpdateScreen] Ext : " + currentExt + "; ExtStatus :" + SelectedPhoneStatus.ToString() + "; GetDuration :" + boIsGetDuration.ToString() + "; CAMode :" + CDataBuffer.CurrentCAMode.ToString());

                // Supervisor mode asks for the presence profile of a busy extension once, until a
                // duration arrives. Nodes up to the own server id use the overload without an id;
                // higher nodes pass the node id.
                if (CEnum.CAMode.supervisor.Equals(CDataBuffer.CurrentCAMode) && "Busy".Equals(SelectedPhoneStatus.ToString())
                    && !boIsGetDuration)
                {
                    if (iNodeNumber <= CDataBuffer.OwnServerAscId)
                    {
                        CClientEngineClientIF.GetCAServerUserProfile(currentExt, CDataStrucServerInfor.extAreaType.presence);
                    }
                    else
                    {
                        CClientEngineClientIF.GetCAServerUserProfile(currentExt, CDataStrucServerInfor.extAreaType.presence, iNodeNumber);
                    }
                }
                else if (!(LineStatus.Busy.Equals((object)SelectedPhoneStatus)))
                {
                    boIsGetDuration = false;
                    tableLayoutPanel3.Visible = false;
                }

                // Calls CancelEdit on the looked-up row before the reference is dropped.
                if (m_currentContact != null) m_currentContact.CancelEdit();
                m_currentContact = null;
                img = null;
            }
            catch (System.Exception exp)
            {
                CErrorLog.writeError("[CContactListPopup-UpdateScreen] " + exp.Message);
            }
        }
        #endregion

        #region Update PickUpCall Menu
        /// <summary>
        /// Enables "Pick up" only when every condition holds: the port is not DPNSS, the contact is
        /// not the own extension, the own call state is Idle or Talking, the contact's server is
        /// connected, no conference is running, and the contact is ringing. A ringing extension on
        /// a remote node must also pass the enhanced-network checks below.
        /// </summary>
        public void UpdatePickUpCallMenu(System.Data.DataRow dr, bool ICDGroup)
        {
            try
            {
                #region Update PickUpCall Menu
                if (CDataBuffer.Port_Type != PortType.DPNSSPORT
                    && !clsContactListOperation.m_singleton.IsOwnExtension(dr["PBXAssocId"].ToString(), dr["Phone_Office"].ToString())
                    && (CDataBuffer.strCallState == "Idle" || CDataBuffer.strCallState == "Talking"))
                {
                    if (bServerConnected(dr))
                    {
                        // Don't pick up calls during a conference
                        if ((!CClsCallControl.GetCallControlInstance().IsOnGoingConference()) && (LineStatus)dr["ExtStatus"] == LineStatus.Ringing)
                        {
                            // Cast straight from the row, so a DBNull PBXAssocId throws and ends
                            // in the catch, with the item left as it was.
                            int lASCIdOfRingingExt = (int)dr["PBXAssocId"];
                            // A node id greater than the own id is remote. A remote ringing
                            // extension can be picked up only if the new MPR4_1 flag is set, the
                            // enhanced feature number for that node is not empty, enhanced
                            // features are available, and the network reports the enhanced feature
                            // for that node. Failing any one of these disables the item; local
                            // nodes skip these checks.
                            if (lASCIdOfRingingExt > CDataBuffer.OwnServerAscId   // we are not on the same node
                                && ((!CDataBuffer.IsNewMPR4_1
                                    || string.IsNullOrEmpty(clsContactListOperation.m_singleton.GetNetworkFeatureNumber(lASCIdOfRingingExt, (int)CEnum.CAFeatureType.EnahancedVX1))
                                    || !CDataBuffer.IsEnhancedFeatureAvailable)
                                || !clsNetworkOperationData.m_singleton.GetNetworkEnhancedFeature(lASCIdOfRingingExt)))
                            {
                                pickToolStripMenuItem.Enabled = false;
                            }
                            else
                            {
                                pickToolStripMenuItem.Enabled = true;
                            }
                        }
                        else
                        {
                            pickToolStripMenuItem.Enabled = false;
                        }
                    }
                    else
                    {
                        pickToolStripMenuItem.Enabled = false;
                    }
                }
                else
                {
                    pickToolStripMenuItem.Enabled = false;
                }
                #endregion
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CContactListPopup-UpdatePickUpCallMenu] " + ex.Message);
            }
        }
        #endregion

        #region Update Menu Item Enable/Disable state
        /// <summary>
        /// Enables one action control and sets its tooltip for the given operation. Off the UI
        /// thread it re-posts itself with BeginInvoke and returns at once, so the caller cannot
        /// count on the update being done when the call returns. Phone tooltips are the
        /// DisplayPhoneCallType prefix followed by the number.
        /// </summary>
        public void updateMenuItem(CEnum.CAMenuItemOperation menuItemOperation,
                                                 System.Data.DataRow m_currentContact,
                                                 System.Data.DataRow dr)
        {
            if (this.InvokeRequired)
            {
                base.BeginInvoke(new UpdateMenuItemHandler(updateMenuItem),
                                                new object[] { menuItemOperation, m_currentContact, dr });
            }
            else
            {
                string szHint = "";
                int iNodeNumber = 0;
                
                iNodeNumber = (int)dr["PBXAssocId"];

                switch (menuItemOperation)
                {
                    case CEnum.CAMenuItemOperation.CL_PHONEOFFICE:
                        // The office button needs a number, a positive availability check and no
                        // running conference. Its tooltip is set even when the button is disabled.
                        if (dr["Phone_Office"].ToString().Length > 0)
                        {
                            if (CScreen.CheckAvailability(dr, m_currentContact, CEnum.CAContactAvailability.Office)
                                && !CClsCallControl.GetCallControlInstance().IsOnGoingConference())
                            {
                                toolStripButton1.Enabled = true;
                            }
                            else
                            {
                                toolStripButton1.Enabled = false;
                            }
                        }
                        else
                        {
                            toolStripButton1.Enabled = false;
                        }

                        szHint = DisplayPhoneCallType("Phone_Office", m_bAutoTransfer, dr);
                        szHint = szHint + dr["Phone_Office"].ToString();

                        toolStripButton1.ToolTipText = szHint;
                        break;
                    case CEnum.CAMenuItemOperation.CL_PHONEMOBILE:
                        if (dr["Phone_Mobile"].ToString().Length > 0)
                        {
                            if (CScreen.CheckAvailability(dr, m_currentContact, CEnum.CAContactAvailability.Mobile)
                                && !CClsCallControl.GetCallControlInstance().IsOnGoingConference())
                            {
                                toolStripButton2.Enabled = true;
                            }
                            else
                            {
                                toolStripButton2.Enabled = false;
                            }
                        }
                        else
                        {
                            toolStripButton2.Enabled = false;
                        }

                        szHint = DisplayPhoneCallType("Phone_Mobile", m_bAutoTransfer, dr);
                        szHint = szHint + dr["Phone_Mobile"].ToString();
                        toolStripButton2.ToolTipText = szHint;
                        break;
                    case CEnum.CAMenuItemOperation.CL_PHONEHOME:
                        if (dr["Phone_Home"].ToString().Length > 0)
                        {
                            if (CScreen.CheckAvailability(dr, m_currentContact, CEnum.CAContactAvailability.Home)
                                && !CClsCallControl.GetCallControlInstance().IsOnGoingConference())
                            {
                                toolStripButton3.Enabled = true;
                            }
                            else
                            {
                                toolStripButton3.Enabled = false;
                            }
                        }
                        else
                        {
                            toolStripButton3.Enabled = false;
                        }

                        szHint = DisplayPhoneCallType("Phone_Home", m_bAutoTransfer, dr);
                        szHint = szHint + dr["Phone_Home"].ToString();

                        toolStripButton3.ToolTipText = szHint;
                        break;
                    case CEnum.CAMenuItemOperation.CL_PHONESECRETARY:
                        if (dr["Phone_Scrty"].ToString().Length > 0)
                        {
                            if (CScreen.CheckAvailability(dr, m_currentContact, CEnum.CAContactAvailability.Secretary)
                                && !CClsCallControl.GetCallControlInstance().IsOnGoingConference())
                            {
                                toolStripButton9.Enabled = true;
                            }
                            else
                            {
                                toolStripButton9.Enabled = false;
                            }
                        }
                        else
                        {
                            toolStripButton9.Enabled = false;
                        }

                        szHint = DisplayPhoneCallType("Phone_Scrty", m_bAutoTransfer, dr);
                        szHint = szHint + dr["Phone_Scrty"].ToString();
                        toolStripButton9.ToolTipText = szHint;
                        break;

                    case CEnum.CAMenuItemOperation.CL_LEAVEVM:
                        {
                            // Leave voice message needs a filtered voice mail number, an Ext_Flag
                            // of 0 and an idle own line. It is then enabled for a non-centralized
                            // box on the own node, or whenever no PBX number is set. Follow-me
                            // behaviour disables it in all cases.
                            String phoneVM = clsContactListOperation.m_singleton.FilterVM(dr["Voice_Mail"].ToString());
                            bool isCentralizeVm = false;
                            // TryParse leaves isCentralizeVm false when the column is empty or not
                            // "True"/"False".
                            bool.TryParse(dr["IsCentralizedVM"].ToString(), out isCentralizeVm);
                            if (!string.IsNullOrEmpty(phoneVM)
                                && (int)(dr["Ext_Flag"]) == 0
                                && CDataBuffer.strCallStatus == LineStatus.Idle)
                            {
                                if ((iNodeNumber == CDataBuffer.OwnServerAscId && !isCentralizeVm) || String.IsNullOrEmpty(CDataBuffer.PbxNumber))
                                {
                                    toolStripButton4.Enabled = true;
                                }
                                else
                                    toolStripButton4.Enabled = false;

                                if (CDataBuffer.IsEnableOfFollowMeBehavior())
                                {
                                    toolStripButton4.Enabled = false;
                                }
                            }
                            else
                            {
                                toolStripButton4.Enabled = false;
                            }

                            break;
                        }

                    // The email button is enabled only when an address is present; the tooltip is
                    // RCM_SENDEMAIL plus the address, which may be empty.
                    case CEnum.CAMenuItemOperation.CL_SENDEMAIL:
                        if (dr["Email"].ToString().Length > 0)
                        {
                            toolStripButton5.Enabled = true;
                        }
                        else
                        {
                            toolStripButton5.Enabled = false;
                        }
                        szHint = CConstant.GetInstance.RCM_SENDEMAIL;
                        szHint = szHint + dr["Email"].ToString();

                        toolStripButton5.ToolTipText = szHint;
                        break;
                    // The SMS menu text shows the target address when there is one; without it the
                    // item falls back to the bare caption and is disabled.
                    case CEnum.CAMenuItemOperation.CL_EMAILTOSMS:
                        if (dr["Email_To_SMS"].ToString().Length > 0)
                        {
                            StringBuilder SendSMSStr = new StringBuilder(CConstant.GetInstance.RCM_SENDSMS);
                            SendSMSStr.Append(dr["Email_To_SMS"].ToString());
                            sendSMSMoreToolStripMenuItem.Text = SendSMSStr.ToString();
                            sendSMSMoreToolStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            sendSMSMoreToolStripMenuItem.Text = CConstant.GetInstance.RCM_SENDSMS;
                            sendSMSMoreToolStripMenuItem.Enabled = false;
                        }
                        break;
                    // Show or hide button Chat in Contact Panel
                    case CEnum.CAMenuItemOperation.CL_STARTCHAT:
                        // When chat is disabled globally, the chat button is hidden and button 10,
                        // which the designer sets up disabled and gray, takes its place.
                        if (CDataBuffer.IsChatDisable)
                        {
                            toolStripButton7.Visible = false;
                            toolStripButton10.Visible = true;
                        }
                        else
                        {
                            toolStripButton7.ToolTipText = CConstant.GetInstance.RCM_STARTCHAT;
                            // Resets the tag so that toolStripButton_Click raises Chat rather than
                            // ChatCallBack.
                            toolStripButton7.Tag = "Chat";

                            // The DBNull test comes before the int cast, so a missing Ext_Flag
                            // disables chat instead of throwing.
                            if (dr["Ext_Flag"] != DBNull.Value
                                && (int)(dr["Ext_Flag"]) == 0
                                && bServerConnected(dr))
                            {
                                // Basic mode enables chat without any availability check. Other
                                // modes need availability and an extension that is neither logged
                                // out nor idle.
                                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.basic)
                                { toolStripButton7.Enabled = true; }
                                else
                                {

                                    if (CScreen.CheckAvailability(dr, m_currentContact, CEnum.CAContactAvailability.Chat))
                                    {
                                        if (CScreen.IsExtensionLogoutOrIdle(dr))
                                            toolStripButton7.Enabled = false;
                                        else
                                            toolStripButton7.Enabled = true;
                                    }
                                    else
                                    {
                                        toolStripButton7.Enabled = false;
                                    }
                                }
                            }
                            else
                            {
                                toolStripButton7.Enabled = false;
                            }
                        }
                        break;

                    case CEnum.CAMenuItemOperation.CL_ACCESSWEB:
                        // The Network, Personal, Common and My List types each need a non-empty
                        // th_URL. Any other contact type leaves accessWeb false.
                        bool accessWeb = false;

                        switch ((CEnum.CAContactType)dr["ContactType"])
                        {
                            case CEnum.CAContactType.Network:
                                if (dr["th_URL"].ToString().Length > 0)
                                {
                                    accessWeb = true;
                                }
                                break;

                            case CEnum.CAContactType.Personal:
                            case CEnum.CAContactType.Common:
                                if (dr["th_URL"].ToString().Length > 0)
                                {
                                    accessWeb = true;
                                }
                                break;

                            case CEnum.CAContactType.MYList:
                                if (dr["th_URL"].ToString().Length > 0)
                                {
                                    accessWeb = true;
                                }
                                break;
                        }
                        toolStripButton6.Enabled = accessWeb;
                        break;
                }
            }
        }
        #endregion
        #region update PresenceWindow
        /// <summary>
        /// Handles a user profile reply. Replies for a different extension are ignored. In
        /// supervisor mode, while the stored status is busy and the reply has no extension data and
        /// the popup is visible, the request is sent again and the method returns, so it keeps
        /// polling. A presence reply with extension data shows the talking party and starts the
        /// per-second duration count. Any other reply resets the duration state and hides the
        /// panel.
        /// </summary>
        public void UpdateTalkingInfo(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerUserProfile result)
        {
            try
            {
                if (this.currentExt == result.phoneOffice)
                {
                    if (CEnum.CAMode.supervisor.Equals(CDataBuffer.CurrentCAMode) && "Busy".Equals(currentStatus.ToString())
                        && !result.extensionArea.presenceWindow.blextension && this.Visible)
                    {
                        CDebugLog.writeInfo("[CContactListPopup - UpdateTalkingInfo] Get presence window again");
                        if (result.ascId <= CDataBuffer.OwnServerAscId)
                        {
                            ClientEngine.Controller.CClientEngineClientIF.GetCAServerUserProfile(currentExt, ClientEngine.DataStructure.CDataStrucServerInfor.extAreaType.presence);
                        }
                        else
                        {
                            ClientEngine.Controller.CClientEngineClientIF.GetCAServerUserProfile(currentExt, ClientEngine.DataStructure.CDataStrucServerInfor.extAreaType.presence, result.ascId);
                        }
                        return;
                    }

                    // The reply must be of the presence area type and carry extension data before
                    // its duration is used.
                    if (CEnum.CAMode.supervisor.Equals(CDataBuffer.CurrentCAMode) && result.extensionArea.type == (int)ClientEngine.DataStructure.CDataStrucServerInfor.extAreaType.presence
                        && result.extensionArea.presenceWindow.blextension)
                    {
                        CDebugLog.writeInfo("[Presence Window - UpdateTalkingInfo] Ext : " + currentExt + " Talking : " + result.extensionArea.presenceWindow.extensionNo + " Duration : " + result.extensionArea.presenceWindow.duration.ToString());
                        boIsGetDuration = true;

                        CA.Common.NetworkStatus networkData = clsContactListOperation.m_singleton.GetAllContactStatus(this.PopupPBXAscId, currentExt);

                        // Re-checks the live network status before showing the panel, because the
                        // extension may have hung up while the reply was on its way.
                        if (networkData.Phonestatus == LineStatus.Busy)
                        {
                            this.blinkDurationTimer.Enabled = true;

                            tableLayoutPanel3.Visible = true;
                            lblTalkingDuration.Text = CConstant.GetInstance.LBL_DURATION;
                            // lblStatus stops auto-sizing while the talking panel shares its row;
                            // the reset branches turn auto-sizing back on.
                            lblStatus.AutoSize = false;
                            SetTalkingNameExt(result.extensionArea.presenceWindow.extensionNo, result.extensionArea.presenceWindow.contactType, result.ascId);
                            // The duration is parsed as whole seconds. A value that is not an
                            // integer throws and is logged, and the panel stays shown without a
                            // running count.
                            tsDuration = new TimeSpan(0, 0, 0, int.Parse(result.extensionArea.presenceWindow.duration.ToString()));
                            // Replaces the designer's 500 ms interval, so each tick and each
                            // one-second GetTime step line up.
                            blinkDurationTimer.Interval = 1000;
                            blinkDurationTimer.Start();
                        }
                    }
                    else
                    {
                        boIsGetDuration = false;
                        lblStatus.AutoSize = true;
                        this.tableLayoutPanel3.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CContactListPopup-UpdateTalkingInfo] " + ex.Message);
            }
        }

        /// <summary>
        /// Fills the talking name and number labels for the other party of a call. Door phones and
        /// sensors get zero-padded numbers and names from a network lookup or a local device list.
        /// Voice mail on a remote node uses a network lookup. Other calls look up the caller name
        /// by number, after rewriting the number's access code for remote nodes. Any exception
        /// leaves both labels unchanged.
        /// </summary>
        private void SetTalkingNameExt(string extNo, ClientEngine.DataStructure.CDataStrucServerInfor.ContactType callType, int ascId)
        {

            try
            {
                string strName = "";
                string strNo = "";
                List<String> networkInfo;
                switch (callType)
                {
                    case ClientEngine.DataStructure.CDataStrucServerInfor.ContactType.DOORPHONE:

                        switch (CDataBuffer.PBX_Type)
                        {
                            case CDataStrucMain.PBXType.OMNI3XX:
                            case CDataStrucMain.PBXType.OMNI4XX:
                            case CDataStrucMain.PBXType.OMNI5XX:
                            case CDataStrucMain.PBXType.OMNI5XX_VIRTUAL:
                                // OMNI 3xx, 4xx and 5xx models pad to three digits and every other
                                // model pads to two. Example: "7" becomes "007" or "07". A
                                // non-numeric number throws and is caught below.
                                strNo = String.Format("{0:000}", int.Parse(extNo));
                                break;

                            default:
                                strNo = String.Format("{0:00}", int.Parse(extNo));
                                break;
                        }

                        // The flag is set by VisibleChanged. When it is true the name comes from
                        // element 1 of the network lookup result; otherwise the local door phone
                        // list is searched.
                        if (CDataBuffer.boContactListPopUp == true)
                        {
                            networkInfo = CClsCallControl.GetCallControlInstance().GetNetworkDoorphoneName(extNo, ascId);
                            strName = networkInfo[1];
                        }
                        else
                        {
                            // The whole list is scanned without stopping, so if several entries
                            // match the last one gives the name.
                            foreach (CDataStructGetListMember.DoorphoneList doorPhoneInfo in CDataBuffer.lstDoorphoneList)
                            {
                                if (doorPhoneInfo.doorPhoneNo == extNo)
                                {
                                    strName = CClsCallControl.GetCallerName(doorPhoneInfo.deviceNumber.ToString(), "Doorphone", null);

                                }
                            }
                        }

                        break;
                    case ClientEngine.DataStructure.CDataStrucServerInfor.ContactType.EXTERNALSENSOR:

                        switch (CDataBuffer.PBX_Type)
                        {
                            case CDataStrucMain.PBXType.OMNI3XX:
                            case CDataStrucMain.PBXType.OMNI4XX:
                            case CDataStrucMain.PBXType.OMNI5XX:
                            case CDataStrucMain.PBXType.OMNI5XX_VIRTUAL:
                                // Same padding rules as door phones, with the localized sensor
                                // label in front.
                                strNo = CConstant.GetInstance.LB_SENSOR + " " + String.Format("{0:000}", int.Parse(extNo));
                                break;

                            default:
                                strNo = CConstant.GetInstance.LB_SENSOR + " " + String.Format("{0:00}", int.Parse(extNo));
                                break;
                        }

                        if (CDataBuffer.boContactListPopUp == true)
                        {
                            networkInfo = CClsCallControl.GetCallControlInstance().GetNetworkSensorName(extNo, ascId);
                            strName = networkInfo[1];
                        }
                        else
                        {
                            foreach (CDataStructGetListMember.ExternalSensorList sensorInfo in CDataBuffer.lstExternalSensorList)
                            {
                                if (sensorInfo.sensorNo == extNo)
                                {
                                    strName = CClsCallControl.GetCallerName(sensorInfo.deviceNumber.ToString(), "Sensor", null);
                                }
                            }
                        }
                        break;
                    case ClientEngine.DataStructure.CDataStrucServerInfor.ContactType.VOICEMAIL:
                        strNo = extNo;
                        if (ascId > CDataBuffer.OwnServerAscId)
                        {
                            networkInfo = CClsCallControl.GetCallControlInstance().GetNetworkSVMName(extNo, ascId);
                            strName = networkInfo[1];
                        }
                        else
                        {
                            strName = CClsCallControl.GetCallerName(extNo, "SVM", null);
                        }
                        break;
                    default:
                        strNo = extNo;

                        // Only remote nodes rewrite the number. If it already starts with the own
                        // access code, that prefix is removed; otherwise the remote node's access
                        // code is put in front. Example: own code "8" and number "8201" look up
                        // "201"; number "201" with remote code "9" looks up "9201". The displayed
                        // number strNo keeps the original value.
                        if (ascId > CDataBuffer.OwnServerAscId)
                        {
                            String pbxAccessStr = clsNetworkOperationData.m_singleton.GetPBXAccessCode(CDataBuffer.OwnServerAscId, true);
                            if (extNo.Trim().StartsWith(pbxAccessStr.Trim()))
                            {
                                extNo = extNo.Substring(pbxAccessStr.Trim().Length);
                            }
                            else
                            {
                                extNo = String.Format("{0}{1}", clsNetworkOperationData.m_singleton.GetPBXAccessCode(ascId), extNo);
                            }
                        }

                        strName = CClsCallControl.GetCallerName(extNo, "Phone", null);

                        break;
                }

                this.lblTalkingName.Text = strName;
                this.lblTalkingNo.Text = strNo;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CContactListPopup-SetTalkingNameExt] " + ex.Message);
            }
        }

        #endregion

        #region Button event function
        /// <summary>
        /// Shared Click handler for the action buttons. The type test is exact, so a subclass of
        /// ToolStripButton is ignored. The button name picks the CEnum.ToolStripItem code raised
        /// through OpBtnClickEvent, and button 8 opens the More menu at the mouse pointer. Button
        /// 10 has no case, so clicking it does nothing. An exception, including one from an
        /// unsubscribed event, is logged.
        /// </summary>
        private void toolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // only handle when it's button
                if (sender.GetType().Equals(typeof(ToolStripButton)))
                {
                    ToolStripButton tempBtn = (ToolStripButton)sender;
                    switch (tempBtn.Name)
                    {
                        case "toolStripButton1":

                            OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.Office));
                            break;
                        case "toolStripButton2":
                            OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.Mobile));
                            break;
                        case "toolStripButton3":
                            OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.Home));
                            break;
                        case "toolStripButton4":
                            OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.Vm));
                            break;
                        case "toolStripButton5":
                            OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.Email));
                            break;
                        case "toolStripButton6":
                            OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.Web));
                            break;
                        case "toolStripButton7":
                            {
                                // The tag decides between a chat callback and a new chat;
                                // updateMenuItem sets it to "Chat".
                                if (tempBtn.Tag != null &&
                                    tempBtn.Tag.ToString().Equals("Chat call back"))
                                {
                                    OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.ChatCallBack));
                                }
                                else
                                {
                                    OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.Chat));
                                }
                                break;
                            }
                        case "toolStripButton9":
                            OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.Secretary));
                            break;
                        case "toolStripButton8":
                            MoreMenu.Show(Control.MousePosition);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CContactListPopup-toolStripButton_Click] " + ex.Message);
            }
        }

        #region Auto update Contact Name menu
        /// <summary>
        /// auto update contact name feature
        /// <para></para>disable update information
        /// </summary>
        private void UpdateContactNameAutoUpdateMenu()
        {
            // Called after the contact-type switch in UpdateScreen, so when automatic name updates
            // are on, every list-editing item ends up disabled whatever the contact type allowed.
            if (CDataBuffer.bIsContactNameAutoUpdate)
            {
                viewAndModifyContactToolStripMenuItem.Enabled = false;
                addNewContactToolStripMenuItem.Enabled = false;
                deleteContactToolStripMenuItem.Enabled = false;
                copyContactListFromPBToolStripMenuItem.Enabled = false;
                xExtensionListToolStripMenuItem.Enabled = false;
                saveContactToCSVFileToolStripMenuItem.Enabled = false;
            }
            return;
        }
        #endregion
        /// <summary>
        /// Losing focus hides the popup like a light-dismiss window and clears the organisation
        /// labels, so the next contact does not show stale company text.
        /// </summary>
        private void CContactListPopup_Deactivate(object sender, EventArgs e)
        {
            cleartextInfo();
            this.Hide();
            MoreMenu.Hide();
            bIsShown = false;
        }

        /// <summary>
        /// Adds one second to tsDuration and returns it as hh:mm:ss, with hours including whole
        /// days, so the count does not wrap at 24 hours. Example: 1 day 02:03:59 becomes 1 day
        /// 02:04:00 and is shown as "26:04:00". Values below 10 get a leading zero by hand; 100
        /// hours or more print as three digits.
        /// </summary>
        public string GetTime()
        {
            tsDuration = tsDuration.Add(TimeSpan.FromSeconds(1));

            String Result = "";
            int iDays = tsDuration.Days;
            int iHour = tsDuration.Hours;
            int iMinute = tsDuration.Minutes;
            int iSecond = tsDuration.Seconds;

            if (iDays > 0)
            {
                iHour = tsDuration.Hours + iDays * 24;
            }

            Result = (iHour < 10 ? "0" + iHour.ToString() : iHour.ToString());
            Result += ":" + (iMinute < 10 ? "0" + iMinute.ToString() : iMinute.ToString());
            Result += ":" + (iSecond < 10 ? "0" + iSecond.ToString() : iSecond.ToString());

            return Result;
        }

        /// <summary>
        /// Writes the label from scratch on each tick, so the duration text does not pile up.
        /// </summary>
        private void blinkDurationTimer_Tick(object sender, EventArgs e)
        {
            lblTalkingDuration.Text = CConstant.GetInstance.LBL_DURATION;
            lblTalkingDuration.Text += GetTime();
        }
        #endregion

        #region Server event
        /// <summary>
        /// True from UpdateScreenServerMode until respond consumes it, which makes respond act once
        /// for each request.
        /// </summary>
        private bool isPopupRespond = false;
        /// <summary>
        /// Arms respond, then asks for the presence profile. Network servers are addressed by their
        /// association id; any other id uses the own server overload. The flag is set to true at
        /// the start, so the method always returns true.
        /// </summary>
        internal bool UpdateScreenServerMode( bool blICDgroup, String ext, int PBXAssocId)
        {
            isPopupRespond = true;
            chkbox_ICDDisplay_Checked = blICDgroup;

            if (CScreen.IsNetworkServer(PBXAssocId))
            {
                ClientEngine.Controller.CClientEngineClientIF.GetCAServerUserProfile(ext,
                    ClientEngine.DataStructure.CDataStrucServerInfor.extAreaType.presence, PBXAssocId);
            }
            else
            {
                ClientEngine.Controller.CClientEngineClientIF.GetCAServerUserProfile(ext,
                    ClientEngine.DataStructure.CDataStrucServerInfor.extAreaType.presence);
            }

            return isPopupRespond;
        }

        /// <summary>
        /// Only the organisation labels are cleared; name, number and status stay until the next
        /// UpdateScreen.
        /// </summary>
        private void cleartextInfo()
        {
            lblCompany.Text = "";
            lblDepartment.Text = "";
            lblSection.Text = "";
        }
        /// <summary>
        /// Server-mode variant. An empty value, or one that is a single space, leaves the previous
        /// text and visibility in place; any other value is written and the label is shown.
        /// </summary>
        private void textInfoUpdateServer(System.Data.DataRow dr)
        {
            try
            {
                //company
                string strCerTxt = dr["Company_Name"].ToString();
                if (strCerTxt == "")
                {
                    if (lblCompany.Text == null)
                    {
                        lblCompany.Visible = false;
                    }
                }
                else
                {
                    if (strCerTxt != " ")
                    {
                        this.lblCompany.Text = strCerTxt;
                        lblCompany.Visible = true;
                    }
                }

                //department
                string strDepTxt = dr["Department"].ToString();
                if (strDepTxt == "")
                {
                    if (lblDepartment.Text == null)
                    {
                        lblDepartment.Visible = false;
                    }
                }
                else
                {
                    if (strDepTxt != " ")
                    {
                        this.lblDepartment.Text = strDepTxt;
                        lblDepartment.Visible = true;
                    }
                }

                //section
                string strSecTxt = dr["Section"].ToString();
                if (strSecTxt == "")
                {
                    if (lblSection.Text == null)
                    {
                        lblSection.Visible = false;
                    }
                }
                else
                {
                    if (strSecTxt != " ")
                    {
                        this.lblSection.Text = strSecTxt;
                        lblSection.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CContactListPopup - textInfoUpdateServer] - " + ex.Message);
            }
        }

        /// <summary>
        /// PBX variant. It differs from the server variant only in that a single-space value is
        /// written like any other non-empty value.
        /// </summary>
        private void textInfoUpdatePbx(System.Data.DataRow dr)
        {
            try
            {
                //company
                string strCerTxt = dr["Company_Name"].ToString();
                if (strCerTxt == "")
                {
                    if (lblCompany.Text == null)
                    {
                        lblCompany.Visible = false;
                    }
                }
                else
                {
                    this.lblCompany.Text = strCerTxt;
                    lblCompany.Visible = true;
                }

                //department
                string strDepTxt = dr["Department"].ToString();
                if (strDepTxt == "")
                {
                    if (lblDepartment.Text == null)
                    {
                        lblDepartment.Visible = false;
                    }
                }
                else
                {
                    this.lblDepartment.Text = strDepTxt;
                    lblDepartment.Visible = true;
                }

                //section
                string strSecTxt = dr["Section"].ToString();
                if (strSecTxt == "")
                {
                    if (lblSection.Text == null)
                    {
                        lblSection.Visible = false;
                    }
                }
                else
                {
                    this.lblSection.Text = strSecTxt;
                    lblSection.Visible = true;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CContactListPopup - textInfoUpdatePbx] - " + ex.Message);
            }
        }

        /// <summary>
        /// Consumes a pending server-mode request once. With a result, it rebuilds the contact row
        /// from the common contact list for that node and overrides the company, department and
        /// section fields with the profile values. Without a result, the caller's row is used as it
        /// is. The fields are displayed, then CancelEdit is called on both rows. The flag has
        /// already been cleared before the try block, so the method returns false on both paths.
        /// </summary>
        public bool respond(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerUserProfile result, System.Data.DataRow m_currentContact)
        {
            if (isPopupRespond)
            {
                isPopupRespond = false;
                try
                {
                    System.Data.DataRow dr;
                    if (result != null)
                    {
                        // The passed-in row is replaced here, so with a non-null result the
                        // caller's row is ignored.
                        m_currentContact = CScreen.SelectOwnOrNetworkComContact(result.phoneOffice, result.ascId);
                        dr = CScreen.ParseComContact(m_currentContact, result.ascId);

                        if (dr != null)
                        {
                            dr["Company_Name"] = result.companyName;
                            dr["Department"] = result.department;
                            dr["Section"] = result.section;
                        }
                    }
                    else
                    {
                        dr = m_currentContact;
                    }
                    if (dr != null)
                    {
                        textInfoUpdateServer(dr);
                        dr.CancelEdit();
                    }

                    if (m_currentContact != null) m_currentContact.CancelEdit();
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[CContactListPopup - respond] - " + ex.Message);
                }

            }
            return isPopupRespond;
        }

        /// <summary>
        /// Lets the owner arm or clear the pending respond flag directly.
        /// </summary>
        public bool bIsRespond
        {
            get { return isPopupRespond; }
            set { isPopupRespond = value; }
        }
        #endregion

        /// <summary>
        /// When shown in supervisor mode without a network login, sets the global popup flag and
        /// caches the own PBX access code; in every other case clears both. SetTalkingNameExt reads
        /// the flag to choose network name lookups. Hiding also resets the duration state and the
        /// talking panel.
        /// </summary>
        private void CContactListPopup_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible && !clsNetworkOperationData.m_singleton.IsNetworkLogin
                && CEnum.CAMode.supervisor.Equals(CDataBuffer.CurrentCAMode))
            {
                CDataBuffer.boContactListPopUp = true;
                CDataBuffer.pbxAccessCode = clsNetworkOperationData.m_singleton.GetPBXAccessCode(CDataBuffer.OwnServerAscId);
            }
            else
            {
                CDataBuffer.boContactListPopUp = false;
                CDataBuffer.pbxAccessCode = string.Empty;
            }

            if (!Visible)
            {
                CContactListPopup.boIsGetDuration = false;
                lblStatus.AutoSize = true;
                this.tableLayoutPanel3.Visible = false;
            }
        }

        /// <summary>
        /// The label counts as truncated when the measured text is wider than its client area; the
        /// callers then show the full text as a tooltip.
        /// </summary>
        public bool IsEllipsisAppeared(Label label)
        {

            if (GetLabelSize(label).Width > label.ClientSize.Width)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Measures with GDI+ or GDI to match the label's own rendering mode, so the width compares
        /// like for like with what is drawn.
        /// </summary>
        private SizeF GetLabelSize(Label label)
        {
            SizeF size;
            if (label.UseCompatibleTextRendering)
            {
                size = label.CreateGraphics().MeasureString(label.Text, label.Font);
            }
            else
            {
                size = TextRenderer.MeasureText(label.Text, label.Font);
            }
            return size;
        }

        /// <summary>
        /// Shared by the import and save sub-menus. Each sub-item's Tag must hold a ContactListOp
        /// value; a value not listed raises no event.
        /// </summary>
        private void exportImportContactListToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch ((CEnum.ContactListOp)e.ClickedItem.Tag)
            {
                case CEnum.ContactListOp.TOCSV:
                    OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.ExportToCSV));
                    break;
                case CEnum.ContactListOp.FRMCSV:
                    OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.ImportFromCSV));
                    break;
                case CEnum.ContactListOp.TOXML:
                    OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.ExportToXML));
                    break;
                case CEnum.ContactListOp.FRMXML:
                    OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.ImportFromXML));
                    break;
            }
        }

        /// <summary>
        /// These events start as null and the handlers invoke them without a null check, so the
        /// owner has to subscribe before the popup is shown or clicked.
        /// </summary>
        internal event EventHandler<CCustomItems.EventArgs<int>> OpBtnClickEvent = null;
        internal event EventHandler<CCustomItems.EventArgs<ToolStripMenuItem, ToolStripMenuItem, ToolStripMenuItem>> OpMenuStripClickEvent = null;
        internal event EventHandler<CCustomItems.EventArgs<ToolStripMenuItem, ToolStripMenuItem, ToolStripMenuItem>> OpMenuCloseEvent = null;
        internal event EventHandler<CCustomItems.EventArgs<int>> OpAddtoMyListEvent = null;

        /// <summary>
        /// Passes the save-to-CSV, import and Add to My List items to the subscriber before the
        /// menu appears.
        /// </summary>
        private void MoreMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OpMenuStripClickEvent(this, new CCustomItems.EventArgs<ToolStripMenuItem, ToolStripMenuItem, ToolStripMenuItem>(saveContactToCSVFileToolStripMenuItem, xExtensionListToolStripMenuItem, AddtoMyListMenuItem));
        }

        /// <summary>
        /// Passes the same three items to the subscriber when the menu closes.
        /// </summary>
        private void MoreMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {   
            OpMenuCloseEvent(this, new CCustomItems.EventArgs<ToolStripMenuItem, ToolStripMenuItem, ToolStripMenuItem>(saveContactToCSVFileToolStripMenuItem, xExtensionListToolStripMenuItem, AddtoMyListMenuItem));
        }

        /// <summary>
        /// The clicked sub-item's Tag must hold an int, which is forwarded unchanged as the
        /// operation code.
        /// </summary>
        private void AddtoMyListMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            int iOperation = (int)e.ClickedItem.Tag;
            OpAddtoMyListEvent(this, new CCustomItems.EventArgs<int>(iOperation));
        }

        #endregion

        /// <summary>
        /// Handles clicks anywhere in the More menu by item name. The import and save items have no
        /// case, because their sub-items are handled by the DropDownItemClicked handler. A click on
        /// the Add to My List parent item itself raises its own code.
        /// </summary>
        private void ToolStripMenuItem_Click(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                switch (e.ClickedItem.Name)
                {
                    case "pickToolStripMenuItem":
                        OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.PickCallUp));
                        break;
                    case "viewAndModifyContactToolStripMenuItem":
                        OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.ViewAndModify));
                        break;
                    case "addNewContactToolStripMenuItem":
                        OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.AddNewContact));
                        break;
                    case "deleteContactToolStripMenuItem":
                        OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.DeleteContact));
                        break;
                    case "copyContactListFromPBToolStripMenuItem":
                        OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.CopyContactFromPBXExt));
                        break;
                    case "sendSMSMoreToolStripMenuItem":
                        OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.Sms));
                        break;
                    case "addMemberToConferenceToolStripMenuItem":
                        OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.AddMemberToConference));
                        break;
                    case "AddtoMyListMenuItem":
                        OpBtnClickEvent(this, new CCustomItems.EventArgs<int>((int)CEnum.ToolStripItem.AddtoMyListMenuItem));
                        break;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CContactListPopup-ToolStripMenuItem_Click] " + ex.Message);
            }
        }

        /// <summary>
        /// Swaps in theme icons, then calls the EnabledChanged handler so that each button's image
        /// matches its enabled state from the start. It also sets 10 pt fonts and re-decides the
        /// status colour: Do Not Disturb gets yellow, otherwise the colour captured by UpdateScreen
        /// if there is one, else the theme default.
        /// </summary>
        private void CContactListPopup_Load(object sender, EventArgs e)
        {
            //update BG
            if (CData.ThemeSetting == CData.Theme.Black)
            {
                toolStripButton1.Image = CA.Properties.Resources.ca_office_white;
                toolStripButton2.Image = CA.Properties.Resources.ca_mobile_white;
                toolStripButton3.Image = CA.Properties.Resources.ca_house_white;
                toolStripButton4.Image = CA.Properties.Resources.ca_voicemessage_white;
                toolStripButton5.Image = CA.Properties.Resources.ca_email_white;
                toolStripButton6.Image = CA.Properties.Resources.ca_web_white;
                toolStripButton7.Image = CA.Properties.Resources.ca_chat_white1;
                toolStripButton8.Image = CA.Properties.Resources.ca_more_white;
                toolStripButton9.Image = CA.Properties.Resources.img_secretary_white;
            }
            else
            {
                toolStripButton1.Image = CA.Properties.Resources.ca_office_Black;
                toolStripButton2.Image = CA.Properties.Resources.ca_mobile_Black;
                toolStripButton3.Image = CA.Properties.Resources.ca_house_Black;
                toolStripButton4.Image = CA.Properties.Resources.ca_voicemessage_Black;
                toolStripButton5.Image = CA.Properties.Resources.ca_email_Black;
                toolStripButton6.Image = CA.Properties.Resources.ca_web_Black;
                toolStripButton7.Image = CA.Properties.Resources.ca_chat_Black1;
                toolStripButton8.Image = CA.Properties.Resources.ca_more_Black;
                toolStripButton9.Image = CA.Properties.Resources.img_secretary_Black;
            }
            toolStripButton1_EnabledChanged(this, e);
            // Replacing the Font resets nothing else on the label, but the colour is saved and
            // restored around the status label change just below.
            lblName.Font = new System.Drawing.Font(lblName.Font.FontFamily, 10, System.Drawing.FontStyle.Bold);
            lblPhone.Font = new System.Drawing.Font(lblName.Font.FontFamily, 10);
            Color forceColor = lblStatus.ForeColor;
            lblStatus.Font = new System.Drawing.Font(lblName.Font.FontFamily, 10, System.Drawing.FontStyle.Bold);
            lblStatus.ForeColor = forceColor;
            // This check compares localized text, so it only matches when UpdateScreen chose the
            // Do Not Disturb wording before Load ran.
            if (lblStatus.Text == CConstant.GetInstance.FS_DONOTDISTURB)
            {
                lblStatus.ForeColor = (CData.ThemeSetting == CData.Theme.Black)? Color.FromArgb(255, 255, 0):Color.FromArgb(240, 240, 0);
            }
            else
            {
                if (AbsentMessageSet == 1)
                {
                    lblStatus.ForeColor = AbsentMessageColor;
                }
                else
                {
                    lblStatus.ForeColor = (CData.ThemeSetting == CData.Theme.Black) ? Color.FromArgb(0, 0, 0) : Color.FromArgb(255, 255, 255);
                }
                // Set to 2 so that later UpdateScreen calls no longer overwrite
                // AbsentMessageColor. The Do Not Disturb branch leaves the value unchanged.
                AbsentMessageSet = 2;
            }
        }

        /// <summary>
        /// Sets the name and adds the full name as a tooltip only when it overflows the label
        /// width.
        /// </summary>
        internal void UpdateDisplayName(string updatedName)
        {
                    lblName.Text = updatedName;
                    if (!lblName.Text.Equals(string.Empty))
                    {
                        if (IsEllipsisAppeared(lblName))
                        {
                            toolTip1.SetToolTip(lblName, lblName.Text);
                        }
                    }            
        }

        /// <summary>
        /// Chooses a status picture. isThemeWhite is true when the caller's theme is Black, which
        /// selects the white-drawn pictures. Even slots 0 to 18 and slots 19 and 20 come from
        /// resources, and 20 reuses the slot-18 picture. Any other index falls back to the matching
        /// image list, which throws when the index is out of range. UpdateScreen only passes even
        /// values 0 to 16 or 20.
        /// </summary>
        private Image ImageForStatus(int index, bool isThemeWhite)
        {
            Image img = null;
            if (isThemeWhite) 
            {
                switch(index)
                {
                    case 0:
                        img = CA.Properties.Resources.ContactStatus_0_white;
                        break;
                    case 2:
                        img = CA.Properties.Resources.ContactStatus_2_white;
                        break;
                    case 4:
                        img = CA.Properties.Resources.ContactStatus_4_white;
                        break;
                    case 6:
                        img = CA.Properties.Resources.ContactStatus_6_white;
                        break;
                    case 8:
                        img = CA.Properties.Resources.ContactStatus_8_white;
                        break;
                    case 10:
                        img = CA.Properties.Resources.ContactStatus_10_white;
                        break;
                    case 12:
                        img = CA.Properties.Resources.ContactStatus_12_white;
                        break;
                    case 14:
                        img = CA.Properties.Resources.ContactStatus_14_white;
                        break;
                    case 16:
                        img = CA.Properties.Resources.ContactStatus_16_white;
                        break;
                    case 18:
                        img = CA.Properties.Resources.ContactStatus_18_white;
                        break;
                    case 19:
                        img = CA.Properties.Resources.icon_wrapup_32__white;
                        break;
                    case 20:
                        img = CA.Properties.Resources.ContactStatus_18_white;
                        break;
                    default:
                        img = imgContactStatusWhite.Images[index];
                        break;
                }
            }
            else
            {
                switch(index)
                {
                    case 0:
                        img = CA.Properties.Resources.ContactStatus_0_black;
                        break;
                    case 2:
                        img = CA.Properties.Resources.ContactStatus_2_black;
                        break;
                    case 4:
                        img = CA.Properties.Resources.ContactStatus_4_black;
                        break;
                    case 6:
                        img = CA.Properties.Resources.ContactStatus_6_black;
                        break;
                    case 8:
                        img = CA.Properties.Resources.ContactStatus_8_black;
                        break;
                    case 10:
                        img = CA.Properties.Resources.ContactStatus_10_black;
                        break;
                    case 12:
                        img = CA.Properties.Resources.ContactStatus_12_black;
                        break;
                    case 14:
                        img = CA.Properties.Resources.ContactStatus_14_black;
                        break;
                    case 16:
                        img = CA.Properties.Resources.ContactStatus_16_black;
                        break;
                    case 18:
                        img = CA.Properties.Resources.ContactStatus_18_black;
                        break;
                    case 19:
                        img = CA.Properties.Resources.icon_wrapup_32__Black;
                        break;
                    case 20:
                        img = CA.Properties.Resources.ContactStatus_18_black;
                        break;
                    default:
                        img = imgContactStatusBlack.Images[index];
                        break;
                }
            }	
            return img;
        }

        /// <summary>
        /// Wired to the EnabledChanged event of buttons 1 to 9 and also called from Load. It
        /// refreshes all nine images at once, whichever button changed. Under the Black theme the
        /// white picture is used in both states. Other themes switch to a separate disabled
        /// picture.
        /// </summary>
        private void toolStripButton1_EnabledChanged(object sender, EventArgs e)
        {
            if (!toolStripButton1.Enabled)
            {
                toolStripButton1.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.ca_office_white : CA.Properties.Resources.ca_office_Black_black;
            }
            else
            {
                toolStripButton1.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.ca_office_white : CA.Properties.Resources.ca_office_Black;
            }
            if (!toolStripButton2.Enabled)
            {
                toolStripButton2.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.ca_mobile_white : CA.Properties.Resources.ca_mobile_Black_black;
            }
            else
            {
                toolStripButton2.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.ca_mobile_white : CA.Properties.Resources.ca_mobile_Black;
            }
            if (!toolStripButton3.Enabled)
            {
                toolStripButton3.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.ca_house_white : CA.Properties.Resources.ca_house_Black_disable;
            }
            else
            {
                toolStripButton3.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.ca_house_white : CA.Properties.Resources.ca_house_Black;
            }
            if (!toolStripButton4.Enabled)
            {
                toolStripButton4.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.ca_voicemessage_white : CA.Properties.Resources.ca_voicemessage_Black_disable;
            }
            else
            {
                toolStripButton4.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.ca_voicemessage_white : CA.Properties.Resources.ca_voicemessage_Black;
            }
            if (!toolStripButton5.Enabled)
            {
                toolStripButton5.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.ca_email_white : CA.Properties.Resources.ca_email_Black_disable;
            }
            else
            {
                toolStripButton5.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.ca_email_white : CA.Properties.Resources.ca_email_Black;
            }
            if (!toolStripButton6.Enabled)
            {
                toolStripButton6.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.ca_web_white : CA.Properties.Resources.ca_web_Black_black;
            }
            else
            {
                toolStripButton6.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.ca_web_white : CA.Properties.Resources.ca_web_Black;
            }
            if (!toolStripButton7.Enabled)
            {
                toolStripButton7.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.ca_chat_white1 : CA.Properties.Resources.ca_chat_Black1_disable;
            }
            else
            {
                toolStripButton7.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.ca_chat_white1 : CA.Properties.Resources.ca_chat_Black1;
            }
            if (!toolStripButton8.Enabled)
            {
                toolStripButton8.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.ca_more_white : CA.Properties.Resources.ca_more_Black_black;
            }
            else
            {
                toolStripButton8.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.ca_more_white : CA.Properties.Resources.ca_more_Black;
            }
            if (!toolStripButton9.Enabled)
            {
                toolStripButton9.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.img_secretary_white : CA.Properties.Resources.img_secretary_Black_black;
            }
            else
            {
                toolStripButton9.Image = (CData.ThemeSetting == CData.Theme.Black) ? CA.Properties.Resources.img_secretary_white : CA.Properties.Resources.img_secretary_Black;
            }
        }
    }
}
