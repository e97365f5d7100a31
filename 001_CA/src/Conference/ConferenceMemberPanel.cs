/*
 * Shows one conference slot in one of three layouts: an empty placeholder, a pending join request
 * with accept and reject buttons, or a joined member with a status icon, name, extension, optional
 * network details and normal/hold/mute buttons. The owner builds it with a slot index, assigns
 * Member, then calls UpdateUI or the single Update methods, each of which first writes its value
 * into the shared m_User object and then adjusts the controls. The icon, its tooltip and which
 * member buttons are enabled follow the line status and, while busy, the flow status, with images
 * picked by the theme setting. Clicks are not acted on here but raised again as events carrying
 * the slot index and user, or the call ID and the chosen control type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CA.DataStructure;
using LoggerIF;
using System.Drawing.Design;
using GlobalData;

namespace CA.Conference
{
    public partial class ConferenceMemberPanel : UserControl
    {
        /// <summary>
        /// Which of the three child panels is showing; pnlEmptySlot, pnlMember and pnlNewMember
        /// match EMPTYSLOT, MEMBERSLOT and NEWMEMBERSLOT.
        /// </summary>
        public enum PANEL
        {
            EMPTYSLOT=0,
            MEMBERSLOT=1,
            NEWMEMBERSLOT=2,
        }

        /// <summary>
        /// Kept in step with panel visibility by UpdateUI and UpdateRequestStatus, so callers can
        /// read CurrentPanel instead of checking each panel's Visible flag.
        /// </summary>
        PANEL m_CurrentPanel = PANEL.EMPTYSLOT;
        /// <summary>
        /// Stays -1 only until the constructor stores the index passed to it; the close and allow
        /// events send it back so the owner knows which slot was clicked.
        /// </summary>
        int m_Index = -1;
        /// <summary>
        /// Every Update method writes into this object before touching controls, so it always holds
        /// the last values shown. Replacing it through Member does not redraw anything until
        /// UpdateUI is called.
        /// </summary>
        clsConferenceUser m_User = new clsConferenceUser();

        /// <summary>
        /// Raised both by btnClose and by btnNotAllowNewMember, because the designer wires both
        /// Click events to btnClose_Click, so a rejected join request and a disconnect reach the
        /// owner the same way.
        /// </summary>
        public event EventHandler<Components.CCustomItems.EventArgs<int, clsConferenceUser>> OnCloseButtonClicked = null;
        public event EventHandler<Components.CCustomItems.EventArgs<int, clsConferenceUser>> OnAllowMemberJoinButtonClicked = null;
        /// <summary>
        /// Carries the member's call ID and the MEMBERCONTROLTYPE read from the clicked button's
        /// Tag, not the slot index.
        /// </summary>
        public event EventHandler<Components.CCustomItems.EventArgs<string, MEMBERCONTROLTYPE>> OnToolstripButtonClicked = null;

        /// <summary>
        /// Created in the constructor before InitLanguage, which sets tooltips through it;
        /// ReleaseAllResources disposes it and sets it to null.
        /// </summary>
        ToolTip m_ToolTip = null;

        /// <summary>
        /// Values stored in the Tag of tsbNormal, tsbHold and tsbMute, and cast back from the Tag
        /// in ToolStripButton_Click.
        /// </summary>
        public enum MEMBERCONTROLTYPE
        {
            NORMAL,
            HOLD,
            MUTE
        }

        /// <summary>
        /// Starts with the empty slot showing; a member only appears after Member is set and
        /// UpdateUI(true) is called.
        /// </summary>
        public ConferenceMemberPanel(int Index)
        {
            // Must come first, since every later line here uses controls that InitializeComponent
            // creates.
            InitializeComponent();

            // On a new instance the field is still null, so this always creates the tooltip; it
            // has to exist before InitLanguage runs.
            if (m_ToolTip == null)
            {
                m_ToolTip = new ToolTip();
            }

            InitLanguage();

            // All three panels fill the control and overlap, so the Visible flags alone decide
            // which one is seen.
            pnlEmptySlot.Dock = DockStyle.Fill;
            pnlMember.Dock = DockStyle.Fill;
            pnlNewMember.Dock = DockStyle.Fill;

            pnlEmptySlot.Visible = true;
            pnlMember.Visible = false;
            pnlNewMember.Visible = false;

            // Tags are set here rather than in the designer so ToolStripButton_Click can cast them
            // straight to MEMBERCONTROLTYPE; a button without a Tag would make that cast throw.
            m_Index = Index;
            tsbNormal.Tag = MEMBERCONTROLTYPE.NORMAL;
            tsbHold.Tag = MEMBERCONTROLTYPE.HOLD;
            tsbMute.Tag = MEMBERCONTROLTYPE.MUTE;

            // The normal/hold/mute strip is only shown when CDataBuffer.IsNewMPR4_1 is true;
            // otherwise members can only be disconnected.
            if (CA.Main.CDataBuffer.IsNewMPR4_1)
                tsMemberControl.Visible = true;
            else
                tsMemberControl.Visible = false;

            // Frees the previous image before replacing it, the same dispose-then-assign pattern
            // used for every status icon in this class.
            if (picBPhoneStatus2.Image != null)
            {
                picBPhoneStatus2.Image.Dispose();
                picBPhoneStatus2.Image = null;
            }
            picBPhoneStatus2.Image = isThemeWhite ? Properties.Resources.left_02_white : Properties.Resources.left_02_Black;
        }

        /// <summary>
        /// Fills every text and tooltip from CConstant strings; it is public so the owner can call
        /// it again after the language changes, and it needs m_ToolTip to be non-null. The strip
        /// buttons get their text as both Text and ToolTipText, while only their images are
        /// displayed.
        /// </summary>
        public void InitLanguage()
        {
            lblJoinMsg.Text = Main.CConstant.GetInstance.CONF_CMP_JOINMSG;
            lblEmptySlotMsg.Text = Main.CConstant.GetInstance.CONF_CMP_EMPTYSLOT;
            m_ToolTip.SetToolTip(lblEmptySlotMsg, CA.Main.CConstant.GetInstance.CONF_CMP_EMPTYSLOT);
            m_ToolTip.SetToolTip(btnClose, CA.Main.CConstant.GetInstance.CONF_CRP_DISCONNECT);
            m_ToolTip.SetToolTip(btnAllowNewMember, CA.Main.CConstant.GetInstance.CONF_CMP_YES);
            m_ToolTip.SetToolTip(btnNotAllowNewMember, CA.Main.CConstant.GetInstance.CONF_CMP_NO);
            m_ToolTip.SetToolTip(picBPhoneStatus2, CA.Main.CConstant.GetInstance.iconlbl_Idle);
            tsbNormal.ToolTipText = tsbNormal.Text = Main.CConstant.GetInstance.CONF_MEMBERCONTROL_NORMAL;
            tsbHold.ToolTipText = tsbHold.Text = Main.CConstant.GetInstance.DG_KEYHOLD;
            tsbMute.ToolTipText = tsbMute.Text = Main.CConstant.GetInstance.CONF_MEMBERCONTROL_MUTE ;

            lblDisplayOutsideLine.Text = Main.CConstant.GetInstance.LB_OUTSIDELINE;
            lblDisplayDirectIn.Text = Main.CConstant.GetInstance.LB_DIRECTIN;
            lblDisplayCallFor.Text = Main.CConstant.GetInstance.LB_CALLFOR;
        }

        /// <summary>
        /// Fixed at construction; there is no setter.
        /// </summary>
        public int Index
        {
            get
            {
                return m_Index;
            }
        }

        public clsConferenceUser Member
        {
            get
            {
                return m_User;
            }
            set
            {
                m_User = value;
            }
        }

        /// <summary>
        /// Read-only for callers; only UpdateUI and UpdateRequestStatus change it.
        /// </summary>
        public PANEL CurrentPanel
        {
            get
            {
                return m_CurrentPanel;
            }
        }

        /// <summary>
        /// With IsExist false it only switches to the empty slot and leaves m_User as it is. With
        /// true it redraws from m_User in a fixed order: the request status first, because it picks
        /// which panel shows and UpdateDisplayName relies on the same request check to choose
        /// between lblName and lblNewMemberName. Any exception is logged and not rethrown.
        /// </summary>
        public void UpdateUI(bool IsExist)
        {
            try
            {
                if (!IsExist)
                {
                    // Each flag is compared before it is set, so a repeated call with the same
                    // state assigns nothing and causes no extra layout.
                    if (m_CurrentPanel != PANEL.EMPTYSLOT)
                        m_CurrentPanel = PANEL.EMPTYSLOT;

                    if (!pnlEmptySlot.Visible)
                        pnlEmptySlot.Visible = true;

                    if (pnlMember.Visible)
                        pnlMember.Visible = false;

                    if (pnlNewMember.Visible)
                        pnlNewMember.Visible = false;

                    return;
                }

                // Each value passed here is taken from m_User itself, so every update method below
                // writes back the value it already holds and then refreshes its controls.
                UpdateRequestStatus(m_User.RequestType, m_User.RequestOperation);
                UpdateDisplayName(m_User.DisplayName);
                UpdateDirectIn(m_User.DirectIn);
                UpdateCallFor(m_User.CallFor);
                UpdateOutsideLine(m_User.OutsideLine);
                UpdateExtensionStatus(m_User.ExtensionStatus);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[ConferenceMemberPanel][UpdateUI] - " + ex.Message);
            }
        }

        /// <summary>
        /// The trimmed name is stored in m_User before the try block. Label and tooltip change only
        /// when the trimmed text differs; an empty name clears the label but keeps whatever tooltip
        /// was set before.
        /// </summary>
        public void UpdateDisplayName(string DisplayName)
        {
            m_User.DisplayName = DisplayName.Trim();

            try
            {
                // A pending join shows the name in the request panel; every other request state
                // shows it in the member panel.
                if (m_User.RequestType == clsConferenceUser.REQUESTTYPE.JOIN && m_User.RequestOperation == clsConferenceUser.REQUEST_OPER.REQUESTING)
                {
                    if (!lblNewMemberName.Text.Trim().Equals(m_User.DisplayName.Trim()))
                    {
                        lblNewMemberName.Text = m_User.DisplayName.Trim();
                        if (m_User.DisplayName.Trim().Length > 0)
                        {
                            m_ToolTip.SetToolTip(lblNewMemberName, lblNewMemberName.Text.Trim());
                        }
                    }
                }
                else
                {
                    if (!lblName.Text.Trim().Equals(m_User.DisplayName.Trim()))
                    {
                        lblName.Text = m_User.DisplayName.Trim();
                        if (m_User.DisplayName.Trim().Length > 0)
                        {
                            m_ToolTip.SetToolTip(lblName, lblName.Text.Trim());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[ConferenceMemberPanel][UpdateDisplayName] - " + ex.Message);
            }
        }

        /// <summary>
        /// Reads and writes lblName directly and leaves m_User.DisplayName untouched, so a value
        /// set here is overwritten by the next UpdateDisplayName or UpdateUI.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (lblName == null)
                    return string.Empty;
                else
                    return lblName.Text;
            }
            set
            {
                if (lblName != null)
                {
                    lblName.Text = value;
                }
            }
        }

        /// <summary>
        /// Stores the status, throws away the current icon and sets a new one. Idle and error turn
        /// off the strip, the close button and all member buttons; ringing allows disconnect only;
        /// busy hands the icon to UpdateFlowStatus and enables both the strip and close. Any other
        /// status leaves the icon empty.
        /// </summary>
        public void UpdateExtensionStatus(ClientEngine.DataStructure.CDataStrucMain.LineStatus Status)
        {
            m_User.ExtensionStatus = Status;

            try
            {
                // Dispose before replacing so the old bitmap's resources are freed at once instead
                // of waiting for the garbage collector.
                if (picBPhoneStatus.Image != null)
                {
                    picBPhoneStatus.Image.Dispose();
                    picBPhoneStatus.Image = null;
                }

                switch (m_User.ExtensionStatus)
                {
                    case ClientEngine.DataStructure.CDataStrucMain.LineStatus.Idle:
                        picBPhoneStatus.Image = isThemeWhite ? Properties.Resources.left_02_white : Properties.Resources.left_02_Black;
                        
                        if (tsMemberControl.Enabled)
                            tsMemberControl.Enabled = false;
                        m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.iconlbl_Idle);
                        btnClose.Enabled = false;
                        DisableAllMemberControlButtons();
                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.LineStatus.LINE_CALLING:
                        picBPhoneStatus.Image = isThemeWhite ? Properties.Resources.left_01_white : Properties.Resources.left_01_Black;
                        m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.iconlbl_Ringing);

                        if (tsMemberControl.Enabled)
                            tsMemberControl.Enabled = false;

                        btnClose.Enabled = true;
                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.LineStatus.Busy:
                        // For a busy line the icon shows the flow state (normal, hold or mute)
                        // rather than the line state, and UpdateFlowStatus also sets which member
                        // buttons can be pressed.
                        UpdateFlowStatus(m_User.FlowStatus);

                        if (!tsMemberControl.Enabled)
                            tsMemberControl.Enabled = true;

                        btnClose.Enabled = true;
                        break;

                    case ClientEngine.DataStructure.CDataStrucMain.LineStatus.LINE_ERROR:
                        picBPhoneStatus.Image = isThemeWhite ? Properties.Resources.StatusNotValid_white : Properties.Resources.StatusNotValid_black;
                        // On a failed line the member's call ID in the shared conference room data
                        // is cleared to an empty string, so later member-control requests do not
                        // carry the old call.
                        Main.CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallID(m_User, string.Empty);

                        m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.iconlbl_Fail);

                        if (tsMemberControl.Enabled)
                            tsMemberControl.Enabled = false;

                        btnClose.Enabled = false;
                        DisableAllMemberControlButtons();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[ConferenceMemberPanel][UpdateExtensionStatus] - " + ex.Message);
            }
        }

        /// <summary>
        /// Redraws the icon for the status already held in m_User, for example after the theme
        /// setting changes. Each case acts only when an icon is already present, so a panel whose
        /// icon was never set or was released stays blank. The fonts and the empty-slot colour at
        /// the end are set even when the switch throws.
        /// </summary>
        public void RefreshExtensionStatus()
        {
            try
            {
                switch (m_User.ExtensionStatus)
                {
                    case ClientEngine.DataStructure.CDataStrucMain.LineStatus.Idle:
                        if (picBPhoneStatus.Image != null)
                        {
                            picBPhoneStatus.Image.Dispose();
                            picBPhoneStatus.Image = null;
                            picBPhoneStatus.Image = isThemeWhite ? Properties.Resources.left_02_white : Properties.Resources.left_02_Black;

                            if (tsMemberControl.Enabled)
                                tsMemberControl.Enabled = false;
                            m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.iconlbl_Idle);
                            btnClose.Enabled = false;
                            DisableAllMemberControlButtons();
                        }
                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.LineStatus.LINE_CALLING:
                        if (picBPhoneStatus.Image != null)
                        {
                            picBPhoneStatus.Image.Dispose();
                            picBPhoneStatus.Image = null;
                            picBPhoneStatus.Image = isThemeWhite ? Properties.Resources.left_01_white : Properties.Resources.left_01_Black;
                            m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.iconlbl_Ringing);

                            if (tsMemberControl.Enabled)
                                tsMemberControl.Enabled = false;

                            btnClose.Enabled = true;
                        }
                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.LineStatus.Busy:
                        // The strip and close button are enabled only when RefreshFlowStatus
                        // reports that it redrew the icon.
                        if (RefreshFlowStatus())
                        {
                            if (!tsMemberControl.Enabled)
                                tsMemberControl.Enabled = true;

                            btnClose.Enabled = true;
                        }
                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.LineStatus.LINE_ERROR:
                        if (picBPhoneStatus.Image != null)
                        {
                            picBPhoneStatus.Image.Dispose();
                            picBPhoneStatus.Image = null;
                            picBPhoneStatus.Image = isThemeWhite ? Properties.Resources.StatusNotValid_white : Properties.Resources.StatusNotValid_black;
                            Main.CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallID(m_User, string.Empty);

                            m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.iconlbl_Fail);

                            if (tsMemberControl.Enabled)
                                tsMemberControl.Enabled = false;

                            btnClose.Enabled = false;
                            DisableAllMemberControlButtons();
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[ConferenceMemberPanel][RefreshExtensionStatus] - " + ex.Message);
            }

            // Makes the name and the empty-slot message bold with their current face and size, and
            // picks the message colour from the theme.
            lblName.Font = new Font(lblName.Font.Name, lblName.Font.Size, FontStyle.Bold);
            lblEmptySlotMsg.Font = new Font(lblEmptySlotMsg.Font.Name, lblEmptySlotMsg.Font.Size, FontStyle.Bold);
            lblEmptySlotMsg.ForeColor = isThemeWhite ? Color.FromArgb(50, 150, 250) : Color.FromArgb(80, 195, 195);
        }

        /// <summary>
        /// Returns true only when an icon is present and UpdateFlowStatus was called; an unknown
        /// flow status is shown as NORMAL_CFSTUS. Returns false when there is no icon or an
        /// exception is logged.
        /// </summary>
        private bool RefreshFlowStatus()
        {
            try
            {
                switch (m_User.FlowStatus)
                {
                    case ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.NORMAL_CFSTUS:
                        if (picBPhoneStatus.Image != null)
                        {
                            // Passing NORMAL_CFSTUS here also overwrites m_User.FlowStatus, since
                            // UpdateFlowStatus stores its argument first.
                            UpdateFlowStatus(ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.NORMAL_CFSTUS);
                            return true;
                        }
                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.MUTE_CFSTUS:
                        if (picBPhoneStatus.Image != null)
                        {
                            UpdateFlowStatus(ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.MUTE_CFSTUS);
                            return true;
                        }
                        break;

                    case ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.HOLD_CFSTUS:
                        if (picBPhoneStatus.Image != null)
                        {
                            UpdateFlowStatus(ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.HOLD_CFSTUS);
                            return true;
                        }
                        break;

                    default:
                        if (picBPhoneStatus.Image != null)
                        {
                            UpdateFlowStatus(ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.NORMAL_CFSTUS);
                            return true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[ConferenceMemberPanel][RefreshFlowStatus] - " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Sets the icon, its tooltip and the button states for one flow state. In each known state
        /// the button for that state is checked and disabled and the other two are enabled; an
        /// unknown value shows the normal icon but disables all three buttons.
        /// </summary>
        private void UpdateFlowStatus(ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus FlowStatus)
        {
            m_User.FlowStatus = FlowStatus;

            try
            {
                if (picBPhoneStatus.Image != null)
                {
                    picBPhoneStatus.Image.Dispose();
                    picBPhoneStatus.Image = null;
                }
                switch (m_User.FlowStatus)
                {
                    case ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.NORMAL_CFSTUS:
                        // Uses CData.ThemeSetting directly; this gives the same choice as the
                        // isThemeWhite property used elsewhere.
                        if (CData.ThemeSetting == CData.Theme.White)
                        {
                            picBPhoneStatus.Image = Properties.Resources.left_03_white;
                        }
                        else {
                            picBPhoneStatus.Image = Properties.Resources.left_03_Black;
                        }
                        m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.CONF_MEMBERCONTROL_NORMAL);

                        EnableDisableNormalStateMemberButtonOnClicked();
                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.HOLD_CFSTUS:
                        if (CData.ThemeSetting == CData.Theme.White)
                        {
                            picBPhoneStatus.Image = Properties.Resources.ico_onHold_white;
                        }
                        else {
                            picBPhoneStatus.Image = Properties.Resources.ico_onHold_Black;    
                        }
                        m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.DG_KEYHOLD);

                        EnableDisableHoldStateMemberButtonOnClicked();
                        break;
                    case ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.MUTE_CFSTUS:
                        if (CData.ThemeSetting == CData.Theme.White)
                        {
                            picBPhoneStatus.Image = Properties.Resources.voice2_white;
                        }
                        else {
                            picBPhoneStatus.Image = Properties.Resources.voice2_Black;    
                        }
                        m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.CONF_MEMBERCONTROL_MUTE);
                        EnableDisableMuteStateMemberButtonOnClicked();
                        break;

                    default:
                        if (CData.ThemeSetting == CData.Theme.White)
                        {
                            picBPhoneStatus.Image = Properties.Resources.left_03_white;
                        }
                        else {
                            picBPhoneStatus.Image = Properties.Resources.left_03_Black;
                        }
                        m_ToolTip.SetToolTip(picBPhoneStatus, CA.Main.CConstant.GetInstance.CONF_MEMBERCONTROL_NORMAL);

                        DisableAllMemberControlButtons();
                        break;
                }

                // Runs after the switch so it overrides the state methods: with IsDisableUnmute
                // set, tsbNormal stays disabled even in hold or mute.
                if (m_User.IsDisableUnmute == true)
                {
                    tsbNormal.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[ConferenceMemberPanel][UpdateFlowStatus] - " + ex.Message);
            }
        }

        /// <summary>
        /// Unchecks, stops check-on-click and disables all three buttons. Each flag is tested
        /// before it is written, so calling this on buttons already disabled changes nothing.
        /// </summary>
        private void DisableAllMemberControlButtons()
        {
            if ( tsbNormal.Checked )
                tsbNormal.Checked = false;

            if ( tsbNormal.CheckOnClick )
                tsbNormal.CheckOnClick = false;

            if ( tsbNormal.Enabled )
                tsbNormal.Enabled = false;

            if ( tsbHold.Checked )
                tsbHold.Checked = false;

            if ( tsbHold.CheckOnClick)
                tsbHold.CheckOnClick = false;

            if ( tsbHold.Enabled)
                tsbHold.Enabled = false;

            if ( tsbMute.Checked)
                tsbMute.Checked = false;

            if ( tsbMute.CheckOnClick )
                tsbMute.CheckOnClick = false;

            if ( tsbMute.Enabled )
                tsbMute.Enabled = false;
        }

        /// <summary>
        /// Normal is the current state, so its button is shown checked and cannot be pressed again;
        /// hold and mute stay pressable.
        /// </summary>
        private void EnableDisableNormalStateMemberButtonOnClicked()
        {
            tsbNormal.Checked = true;
            tsbNormal.CheckOnClick = true;
            tsbNormal.Enabled = false;

            tsbHold.Checked = false;
            tsbHold.CheckOnClick = false;
            tsbHold.Enabled = true;

            tsbMute.Checked = false;
            tsbMute.CheckOnClick = false;
            tsbMute.Enabled = true;
        }

        /// <summary>
        /// Hold is the current state, so only normal and mute can be pressed.
        /// </summary>
        private void EnableDisableHoldStateMemberButtonOnClicked()
        {
            tsbNormal.Checked = false;
            tsbNormal.CheckOnClick = false;
            tsbNormal.Enabled = true;

            tsbHold.Checked = true;
            tsbHold.CheckOnClick = true;
            tsbHold.Enabled = false;

            tsbMute.Checked = false;
            tsbMute.CheckOnClick = false;
            tsbMute.Enabled = true;
        }

        /// <summary>
        /// Mute is the current state, so only normal and hold can be pressed.
        /// </summary>
        private void EnableDisableMuteStateMemberButtonOnClicked()
        {
            tsbNormal.Checked = false;
            tsbNormal.CheckOnClick = false;
            tsbNormal.Enabled = true;

            tsbHold.Checked = false;
            tsbHold.CheckOnClick = false;
            tsbHold.Enabled = true;

            tsbMute.Checked = true;
            tsbMute.CheckOnClick = true;
            tsbMute.Enabled = false;
        }

        /// <summary>
        /// Row 0 of tblLayoutNetworkInfo holds the direct-in caption and value. A non-empty value
        /// gives the row a fixed 16-pixel height; an empty one hides both labels and sets the row
        /// to AutoSize so it collapses. The value is stored and trimmed before the try block.
        /// </summary>
        public void UpdateDirectIn(string DirectIn)
        {
            m_User.DirectIn = DirectIn.Trim();

            try
            {
                if (string.IsNullOrEmpty(m_User.DirectIn.Trim()))
                {
                    lblDisplayDirectIn.Visible = lblDirectIn.Visible = false;
                    tblLayoutNetworkInfo.RowStyles[0].SizeType = SizeType.AutoSize;
                }
                else
                {
                    lblDisplayDirectIn.Visible = lblDirectIn.Visible = true;
                    tblLayoutNetworkInfo.RowStyles[0].SizeType = SizeType.Absolute;
                    tblLayoutNetworkInfo.RowStyles[0].Height = 16;
                }

                // Label and tooltip are rewritten only when the text changes; an empty value
                // leaves a tooltip with empty text.
                if (!lblDirectIn.Text.Trim().Equals(m_User.DirectIn.Trim()))
                {
                    lblDirectIn.Text = m_User.DirectIn.Trim();
                    m_ToolTip.SetToolTip(lblDirectIn, lblDirectIn.Text.Trim());
                }

                // Decides whether the whole network block shows at all, using the DirectIn,
                // OutsideLine and CallFor values in m_User, so the other two must already hold
                // their current values.
                UpdateTableLayoutNetworkInfo();
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[ConferenceMemberPanel][UpdateDirectIn] - " + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as UpdateDirectIn, applied to row 2, which holds the call-for labels.
        /// </summary>
        public void UpdateCallFor(string CallFor)
        {
            m_User.CallFor = CallFor.Trim();

            try
            {
                if (string.IsNullOrEmpty(m_User.CallFor.Trim()))
                {
                    lblDisplayCallFor.Visible = lblCallFor.Visible = false;
                    tblLayoutNetworkInfo.RowStyles[2].SizeType = SizeType.AutoSize;
                }
                else
                {
                    lblDisplayCallFor.Visible = lblCallFor.Visible = true;
                    tblLayoutNetworkInfo.RowStyles[2].SizeType = SizeType.Absolute;
                    tblLayoutNetworkInfo.RowStyles[2].Height = 16;
                }

                if (!lblCallFor.Text.Trim().Equals(m_User.CallFor.Trim()))
                {
                    lblCallFor.Text = m_User.CallFor.Trim();
                    m_ToolTip.SetToolTip(lblCallFor, lblCallFor.Text.Trim());
                }

                UpdateTableLayoutNetworkInfo();
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[ConferenceMemberPanel][UpdateCallFor] - " + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as UpdateDirectIn, applied to row 1, which holds the outside-line labels.
        /// </summary>
        public void UpdateOutsideLine(string OutsideLine)
        {
            m_User.OutsideLine  = OutsideLine.Trim();

            try
            {
                if (string.IsNullOrEmpty(m_User.OutsideLine.Trim()))
                {
                    lblDisplayOutsideLine.Visible = lblOutsideLine.Visible = false;
                    tblLayoutNetworkInfo.RowStyles[1].SizeType = SizeType.AutoSize;
                }
                else
                {
                    lblDisplayOutsideLine.Visible = lblOutsideLine.Visible = true;
                    tblLayoutNetworkInfo.RowStyles[1].SizeType = SizeType.Absolute;
                    tblLayoutNetworkInfo.RowStyles[1].Height = 16;
                }

                if (!lblOutsideLine.Text.Trim().Equals(m_User.OutsideLine.Trim()))
                {
                    lblOutsideLine.Text = m_User.OutsideLine.Trim();
                    m_ToolTip.SetToolTip(lblOutsideLine, lblOutsideLine.Text.Trim());
                }

                UpdateTableLayoutNetworkInfo();
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[ConferenceMemberPanel][UpdateOutsideLine] - " + ex.Message);
            }
        }

        /// <summary>
        /// Chooses the panel from m_User.RequestType and m_User.RequestOperation: only a JOIN in
        /// REQUESTING shows the request panel, and every other combination shows the member panel.
        /// The extension text comes from m_User.GetSelectedExt(false) in both cases.
        /// </summary>
        public void UpdateRequestStatus(clsConferenceUser.REQUESTTYPE RequestType, clsConferenceUser.REQUEST_OPER RequestOperation)
        {
            if (m_User.RequestType == clsConferenceUser.REQUESTTYPE.JOIN && m_User.RequestOperation == clsConferenceUser.REQUEST_OPER.REQUESTING)
            {
                if (m_CurrentPanel != PANEL.NEWMEMBERSLOT)
                    m_CurrentPanel = PANEL.NEWMEMBERSLOT;

                if (pnlEmptySlot.Visible)
                    pnlEmptySlot.Visible = false;

                if (pnlMember.Visible)
                    pnlMember.Visible = false;

                if (!pnlNewMember.Visible)
                    pnlNewMember.Visible = true;

                // The request-panel label is rewritten only when the extension changes;
                // lblExtension in the other branch is assigned every time.
                if (!lblNewMemberExt.Text.Trim().Equals(m_User.GetSelectedExt(false)))
                {
                    lblNewMemberExt.Text = m_User.GetSelectedExt(false);
                    if (lblNewMemberExt.Text.Trim().Length > 0)
                    {
                        m_ToolTip.SetToolTip(lblNewMemberExt, lblNewMemberExt.Text.Trim());
                    }
                }
            }
            else
            {
                if (m_CurrentPanel != PANEL.MEMBERSLOT)
                    m_CurrentPanel = PANEL.MEMBERSLOT;

                if (pnlEmptySlot.Visible)
                    pnlEmptySlot.Visible = false;

                if (!pnlMember.Visible)
                    pnlMember.Visible = true;

                if (pnlNewMember.Visible)
                    pnlNewMember.Visible = false;

                lblExtension.Text = m_User.GetSelectedExt(false);
                if (lblExtension.Text.Trim().Length > 0)
                {
                    m_ToolTip.SetToolTip(lblExtension, lblExtension.Text.Trim());
                }
            }
        }

        /// <summary>
        /// The block shows when at least one of DirectIn, OutsideLine or CallFor is non-empty after
        /// trimming. For example, DirectIn and OutsideLine empty with CallFor set makes the first
        /// part false and the second true, so it shows; all three empty hides it.
        /// </summary>
        private void UpdateTableLayoutNetworkInfo()
        {
            if ( !(string.IsNullOrEmpty(m_User.DirectIn.Trim()) && string.IsNullOrEmpty(m_User.OutsideLine.Trim())) 
                    || !string.IsNullOrEmpty(m_User.CallFor.Trim()))
            {
                if (!tblLayoutNetworkInfo.Visible)
                    tblLayoutNetworkInfo.Visible = true;

                if (!pnlNetworkInfo.Visible)
                    pnlNetworkInfo.Visible = true;

                // Layout is suspended while the column style changes so tblMemberSlot recalculates
                // only once, at ResumeLayout.
                tblMemberSlot.SuspendLayout();

                tblMemberSlot.ColumnStyles[1].SizeType = SizeType.Percent;
                tblMemberSlot.ColumnStyles[1].Width = 40f;

                tblMemberSlot.ResumeLayout(false);

                // With the network block visible, the name keeps to column 1 so column 2 is free
                // for pnlNetworkInfo.
                tblMemberSlot.SetColumnSpan(lblName, 1);
            }
            else
            {
                if (tblLayoutNetworkInfo.Visible)
                    tblLayoutNetworkInfo.Visible = false;

                if (pnlNetworkInfo.Visible)
                    pnlNetworkInfo.Visible = false;

                tblMemberSlot.SuspendLayout();

                // With the block hidden, column 1 gets a fixed 200 pixels and the name spans into
                // column 2, using the room the hidden block leaves.
                tblMemberSlot.ColumnStyles[1].SizeType = SizeType.Absolute;
                tblMemberSlot.ColumnStyles[1].Width = 200f;

                tblMemberSlot.ResumeLayout(false);
    
                tblMemberSlot.SetColumnSpan(lblName, 2);
            }
        }

        /// <summary>
        /// Disposes the tooltip and every button and status image and sets each to null; it is
        /// meant for when the panel is discarded, because the Update methods use m_ToolTip
        /// afterwards and RefreshExtensionStatus draws nothing once the icon is gone.
        /// </summary>
        public void ReleaseAllResources()
        {

            if (m_ToolTip != null)
            {
                m_ToolTip.RemoveAll();
                m_ToolTip.Dispose();
                m_ToolTip = null;
            }

            if (picBPhoneStatus != null && picBPhoneStatus.Image != null)
            {
                picBPhoneStatus.Image.Dispose();
                picBPhoneStatus.Image = null;
            }

            if (picBPhoneStatus2 != null && picBPhoneStatus2.Image != null)
            {
                picBPhoneStatus2.Image.Dispose();
                picBPhoneStatus2.Image = null;
            }

            if (tsbNormal != null && tsbNormal.Image != null)
            {
                tsbNormal.Image.Dispose();
                tsbNormal.Image = null;
            }

            if (tsbHold != null && tsbHold.Image != null)
            {
                tsbHold.Image.Dispose();
                tsbHold.Image = null;
            }

            if (tsbMute != null && tsbMute.Image != null)
            {
                tsbMute.Image.Dispose();
                tsbMute.Image = null;
            }

            if (btnClose != null && btnClose.Image != null)
            {
                btnClose.Image.Dispose();
                btnClose.Image = null;
            }

            if (btnAllowNewMember != null && btnAllowNewMember.Image != null)
            {
                btnAllowNewMember.Image.Dispose();
                btnAllowNewMember.Image = null;
            }

            if (btnNotAllowNewMember != null && btnNotAllowNewMember.Image != null)
            {
                btnNotAllowNewMember.Image.Dispose();
                btnNotAllowNewMember.Image = null;
            }

            if (this.BackgroundImage != null)
            {
                this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
            }
        }

        /// <summary>
        /// Also handles btnNotAllowNewMember, so rejecting a join request raises
        /// OnCloseButtonClicked with the same index and user.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if(OnCloseButtonClicked != null)
                OnCloseButtonClicked(this, new Components.CCustomItems.EventArgs<int, clsConferenceUser>(m_Index, m_User));
        }

        /// <summary>
        /// Raises the accept event with the slot index and current user; nothing here changes the
        /// panel, which switches only when the owner updates the user's request state and calls
        /// UpdateUI.
        /// </summary>
        private void btnAllowNewMember_Click(object sender, EventArgs e)
        {
            if (OnAllowMemberJoinButtonClicked != null)
                OnAllowMemberJoinButtonClicked(this, new Components.CCustomItems.EventArgs<int, clsConferenceUser>(m_Index, m_User));
        }

        /// <summary>
        /// sender is one of tsbNormal, tsbHold or tsbMute, whose Tag the constructor set to a
        /// MEMBERCONTROLTYPE. The event carries m_User.CallInfo.CallID, which LINE_ERROR handling
        /// elsewhere clears in the shared room data.
        /// </summary>
        private void ToolStripButton_Click(object sender, EventArgs e)
        {
            ToolStripButton CurrentButton = sender as ToolStripButton;

            if (OnToolstripButtonClicked != null)
                OnToolstripButtonClicked(this, new Components.CCustomItems.EventArgs<string, MEMBERCONTROLTYPE>(m_User.CallInfo.CallID, (MEMBERCONTROLTYPE)CurrentButton.Tag));
        }

        /// <summary>
        /// True only when CData.ThemeSetting is the white theme; any other setting picks the black
        /// images.
        /// </summary>
        bool isThemeWhite { get { return CData.ThemeSetting == CData.Theme.White ? true : false;} }

        /// <summary>
        /// Applies the theme images once when the control loads, replacing the images set in
        /// InitializeComponent. The white branch also sets btnAllowNewMember, while the other
        /// branch leaves its designer image.
        /// </summary>
        private void ConferenceMemberPanel_Load(object sender, EventArgs e)
        {
            if (CData.ThemeSetting == CData.Theme.White)
            {
                tsbNormal.Image = Properties.Resources.contact_white;
                tsbHold.Image = Properties.Resources.ring_white;
                tsbMute.Image = Properties.Resources.voice_white;
                btnAllowNewMember.Image = Properties.Resources.select_white;
                btnNotAllowNewMember.Image = Properties.Resources.close_white;
                btnClose.Image = Properties.Resources.close_white;
                // The strip's disabled colour follows the theme: white for the white theme, black
                // otherwise.
                tsMemberControl.TS_ColorDisable = Color.FromArgb(255, 255, 255);
            }
            else
            {
                tsbNormal.Image = Properties.Resources.contact_Black;
                tsbHold.Image = Properties.Resources.ring_Black;
                tsbMute.Image = Properties.Resources.voice_Black;
                btnNotAllowNewMember.Image = Properties.Resources.close_Black;
                btnClose.Image = Properties.Resources.close_Black;
                tsMemberControl.TS_ColorDisable = Color.FromArgb(0, 0, 0);
            }
        }
    }



}
