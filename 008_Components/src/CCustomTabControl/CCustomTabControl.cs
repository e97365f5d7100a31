/*
 * Draws a horizontal strip of fixed-width tabs from a list of tab descriptors, and scrolls the
 * strip when the tabs are wider than the space left of the arrow and function buttons. Callers add
 * descriptors with AddTab and then call UpdateControls, which creates the overlay pictures and
 * timers, matches the SubTabControl list to the descriptors by position, sets MAX and lays
 * everything out. The scroll state is m_ScrollBarLocation, normally between 0 and MAX, which
 * TabsLocation turns into a pixel shift. The arrow buttons, the drag timers and CalTabLocation
 * change that value and then call TabsLocation. Selection goes through button_Click, which shrinks
 * the old tab, enlarges the new one, moves the highlight, raises Tab_Clicked and scrolls the new
 * tab into view.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using LoggerIF;
using System.Collections;
using System.Threading;
using System.Resources;
using Timer = System.Windows.Forms.Timer;
using Components.CCustomItems;
using Components.CCustomButton;
using Components.CPanelLine;

namespace Components.CCustomTabControl
{
    public partial class CCustomTabControl : UserControl
    {
        #region Variables
        private const int MARGIN = 1;
        /// <summary>
        /// Lower bound of the scroll position. It is also the left-edge x below which button_Click
        /// treats the selected tab as scrolled off to the left.
        /// </summary>
        private const int MIN = 0;
        /// <summary>
        /// Width in pixels given to every tab when it is created and on each large or small mode
        /// switch, so all tabs are equally wide.
        /// </summary>
        private const int SIZE_WIDTH = 80;

        /// <summary>
        /// Transparent picture that LocationOfAllScrollBarAndButton places at the same point as
        /// SpecialFunctionButton. InitComponent creates it 42 pixels wide, the width of the table's
        /// last column.
        /// </summary>
        private PictureBox BehindSpecialFunctionButton = null;
        /// <summary>
        /// Upper bound of the scroll position, set by UpdateControls to ten units per pixel of tab
        /// strip. While it is zero, TabsLocation leaves every tab where it is, which also keeps its
        /// division by MAX from dividing by zero.
        /// </summary>
        private int MAX;
        /// <summary>
        /// Origin added to every tab's x and y in TabsLocation; its y is also kept for a tab
        /// resized in SetToLargeMode or SetToSmallMode.
        /// </summary>
        private int m_xLoc;
        private int m_yLoc;
        /// <summary>
        /// Scroll position in MAX-based units rather than pixels; TabsLocation scales it to the
        /// pixel shift of the strip.
        /// </summary>
        private int m_ScrollBarLocation;
        /// <summary>
        /// Position of the selected tab in both TabControl and TabPropertiesList. Every reader uses
        /// it as a list index, so it must stay below the tab count.
        /// </summary>
        public int iCurrentTabIndex = 0;
        /// <summary>
        /// Set by a left press on the next arrow, or by a drag entering it, and cleared on release
        /// or drag leave. While it is set, each mouse move or drag-over event scrolls one more
        /// step.
        /// </summary>
        private bool bMoveNext = false;
        private bool bMovePrevious = false;
        /// <summary>
        /// Grey bar shown and hidden together with the arrow buttons. It is created with a height
        /// of this.Height minus 20, which is 12 pixels for the designer height of 32.
        /// </summary>
        private PictureBox HiddenBar = null;
        /// <summary>
        /// Three-pixel strip along the bottom of panel1. TabsLocation stretches it to the control
        /// width; this class creates it hidden and never sets it visible.
        /// </summary>
        private PictureBox UnderLine = null;
        /// <summary>
        /// Marker under the selected tab, resized and moved whenever the selection or the layout
        /// changes.
        /// </summary>
        private PictureBox HightLight = null;

        /// <summary>
        /// Position of the tab that a text drag is hovering over, or -1 when no hover switch is
        /// pending.
        /// </summary>
        int iMouseHoverTabIndex = -1;
        /// <summary>
        /// One-shot timer that switches to the hovered tab after its 1000 ms interval.
        /// </summary>
        Timer mHoverTimer = null;
        /// <summary>
        /// One-shot timer that jumps to the first scroll position when a drag stays over its button
        /// for 1000 ms.
        /// </summary>
        private Timer ToFirstTabScrollButton_Timer = null;
        /// <summary>
        /// Matching one-shot timer that jumps to MAX when a drag stays over the last-tab button for
        /// 1000 ms.
        /// </summary>
        private Timer ToLastTabScrollButton_Timer = null;
        /// <summary>
        /// Tooltip for the tab under the mouse. Only one exists at a time: it is disposed on leave
        /// and replaced on enter.
        /// </summary>
        private ToolTip newToolTip = null;
        /// <summary>
        /// Marker searched for in dragged text. A drag whose text contains it can scroll the strip
        /// through the arrow buttons and trigger the hover switch on a tab.
        /// </summary>
        private const string LDAP_DRAG_AND_DROP_DELIMITER = "<Lorvolin-Ldap-D-And-D>";//string of ldap drag and drop delimiter
        /// <summary>
        /// Second accepted marker, checked everywhere alongside the first.
        /// </summary>
        private const string CALLID_DRAG_AND_DROP_DELIMITER = "<Lorvolin-CallID-D-And-D>";//string of calLid drag and drop delimiter
        /// <summary>
        /// Backing field for PreviousTab, written through that property by button_Click.
        /// </summary>
        private TabProperties _preTabType;
        /// <summary>
        /// Tab descriptors in display order. After UpdateControls, entry i describes TabControl[i],
        /// and each tab's Tag holds that same i.
        /// </summary>
        List<TabProperties> TabPropertiesList = new List<TabProperties>();
        /// <summary>
        /// Placeholder that ActiveTab returns when iCurrentTabIndex is out of range, so ActiveTab
        /// never returns null.
        /// </summary>
        private TabProperties m_Tab = new TabProperties();
        #endregion

        #region Variables (public)

        /// <summary>
        /// Visible tab buttons in display order. Outside code can reach the list because it is
        /// public, but only UpdateControls keeps it matched to TabPropertiesList.
        /// </summary>
        public List<SubTabControl> TabControl = new List<SubTabControl>();
        #endregion

        #region Event
        /// <summary>
        /// Raised after a selection. button_Click passes this control as sender, while
        /// InitializeTabControl(true) passes the boxed selected index and null args, so handlers
        /// should not rely on the sender type.
        /// </summary>
        [Category("CustomTabControl")]
        public event EventHandler Tab_Clicked = null;
        /// <summary>
        /// Raised when the function button is clicked; the buttons are laid out again only when a
        /// handler is attached.
        /// </summary>
        [Category("SpecialFunctionButton")]
        public event EventHandler SpecialFunctionButton_Clicked = null;
        /// <summary>
        /// Drop forwarded from any tab, with the tab as sender, so the host decides what the drop
        /// does.
        /// </summary>
        [Category("DragDropButton")]
        public event DragEventHandler Tab_DragDropEvent;
        #endregion

        #region Propertise
        /// <summary>
        /// Raw access to the scroll position. The setter does no clamping, so callers must keep the
        /// value within 0..MAX themselves.
        /// </summary>
        public int iScrollBarLocation
        {
            get
            {
                return m_ScrollBarLocation;
            }
            set
            {
                m_ScrollBarLocation = value;
            }
        }
        #endregion

        #region Member functions
        /// <summary>
        /// Builds only the designer layout. Overlays, timers and tabs are created later by
        /// UpdateControls through InitComponent, so layout work on HiddenBar or HightLight runs
        /// only once tabs exist.
        /// </summary>
        public CCustomTabControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialize Components
        /// </summary>
        private void InitComponent()
        {
            // Used only for the HiddenBar height, which is this.Height minus this value.
            int iControllButtonWidth = 20;

            try
            {
                this.SuspendLayout();

                // Each overlay and timer is created only while its field is null. Repeated
                // UpdateControls calls therefore reuse them, and after Clear sets them to null the
                // next call builds them again.
                if (HiddenBar == null)
                {
                    this.HiddenBar = new PictureBox();
                    this.HiddenBar.Name = "HiddenBar";
                    this.HiddenBar.Size = new System.Drawing.Size(56, this.Height - iControllButtonWidth);
                    this.HiddenBar.BackColor = Color.FromArgb(235, 235, 235);
                    this.HiddenBar.Visible = false;

                    this.Controls.Add(HiddenBar);
                    HiddenBar.Visible = false;
                }

                if (BehindSpecialFunctionButton == null)
                {
                    BehindSpecialFunctionButton = new PictureBox();
                    BehindSpecialFunctionButton.Name = "BehindSpecialFunctionButton";
                    BehindSpecialFunctionButton.Size = new System.Drawing.Size(42, this.Height);
                    BehindSpecialFunctionButton.BackColor = Color.Transparent;

                    this.Controls.Add(BehindSpecialFunctionButton);
                }

                // HightLight and UnderLine go into panel1 with the tabs, while HiddenBar and
                // BehindSpecialFunctionButton are added to the control itself.
                if (HightLight == null)
                {
                    this.HightLight = new PictureBox();
                    this.HightLight.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                    this.HightLight.BackgroundImage = global::Components.Properties.Resources.img_hiddenBar;
                    this.HightLight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                    this.panel1.Controls.Add(HightLight);
                    HightLight.Visible = false;
                }

                if (UnderLine == null)
                {
                    this.UnderLine = new PictureBox();
                    this.UnderLine.Size = new System.Drawing.Size(20, 3);
                    this.UnderLine.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                    // Bottom-aligned: y = Height - 3, which is 29 for a height of 32.
                    this.UnderLine.Location = new System.Drawing.Point(0, this.Height - this.UnderLine.Size.Height);
                    this.UnderLine.BackgroundImage = global::Components.Properties.Resources.img_underLine;
                    this.UnderLine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                    this.panel1.Controls.Add(UnderLine);
                    UnderLine.Visible = false;
                }

                // Both jump timers tick once after 1000 ms. Their tick handlers stop them before
                // acting, so each drag entry gives at most one jump.
                if (ToFirstTabScrollButton_Timer == null)
                {
                    this.ToFirstTabScrollButton_Timer = new System.Windows.Forms.Timer();
                    this.ToFirstTabScrollButton_Timer.Interval = 1000;
                    this.ToFirstTabScrollButton_Timer.Tick += new System.EventHandler(ToFirstTabScrollButton_Timer_Tick);
                }

                if (ToLastTabScrollButton_Timer == null)
                {
                    this.ToLastTabScrollButton_Timer = new System.Windows.Forms.Timer();
                    this.ToLastTabScrollButton_Timer.Interval = 1000;
                    this.ToLastTabScrollButton_Timer.Tick += new System.EventHandler(ToLastTabScrollButton_Timer_Tick);
                }

                //Add for drag&drop
                if (this.mHoverTimer == null)
                {
                    // Created stopped. Tab_DragEnter starts it, and Tab_DragLeave or its own tick
                    // stops it.
                    this.mHoverTimer = new System.Windows.Forms.Timer();
                    this.mHoverTimer.Tick += new System.EventHandler(this.mHoverTimer_Tick);
                    this.mHoverTimer.Interval = 1000;
                }

                // ResumeLayout(false) does not force the pending layout now; it waits for the next
                // layout pass.
                this.ResumeLayout(false);
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - InitComponent]" + err.Message);
            }
        }

        /// <summary>
        /// Tab control initialization
        /// </summary>
        public void InitializeTabControl(bool bSelectTab)
        {
            try
            {
                int iSpecialFunctionButtonWidth = CalSpecialFunctionButtonWidth();
                // With no tabs nothing is laid out. This is also what happens when Load runs
                // before UpdateControls has created any tab.
                if (this.TabControl != null && TabControl.Count > 0)
                {
                    LocationOfAllScrollBarAndButton();

                    // Scroll buttons are needed when the tabs are wider than the control minus the
                    // function button. Example: five 80-pixel tabs count 5 × 79 = 395 pixels, more
                    // than 315 − 32 = 283, so the buttons are shown.
                    if (this.Size.Width - iSpecialFunctionButtonWidth < TotalLengthOfTabs())
                    {
                        VisibleAllScrollBarAndButton(true, 0);
                    }
                    else
                    {
                        // When every tab fits, the strip is reset to its start so that no tab
                        // stays shifted off the left edge.
                        InvisibleAllScrollBarAndButton();
                        m_ScrollBarLocation = 0;
                    }

                    TabsLocation();
                    // A negative index is reset to the first tab before it is used as a list
                    // index.
                    if (iCurrentTabIndex < 0)
                    {
                        iCurrentTabIndex = 0;
                    }
                    // The selection is applied only when the index is inside the list; an index
                    // past the end leaves the selection untouched.
                    if (TabControl.Count > iCurrentTabIndex)
                    {
                        TabControl[iCurrentTabIndex].Select();
                        // Passing false, as UpdateControls does, repositions and selects the tab
                        // without raising Tab_Clicked.
                        if (bSelectTab && Tab_Clicked != null)
                        {
                            Tab_Clicked(iCurrentTabIndex, null);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - InitializeTabControl]" + err.Message);
            }
        }

        /// <summary>
        /// Clear all components
        /// </summary>
        public void Clear()
        {
            try
            {
                // Does nothing when there are no tabs, so overlays and timers created by
                // InitComponent survive a Clear on an empty strip.
                if (TabControl.Count > 0)
                {
                    // Only the tab buttons and visual parts are cleared here; TabPropertiesList
                    // keeps its descriptors until ClearList is called.
                    TabControl.Clear();

                    if (HiddenBar != null)
                    {
                        // Each picture's background image is disposed before the control itself,
                        // and every field is set to null so later null checks treat the part as
                        // gone.
                        if (HiddenBar.BackgroundImage != null)
                        {
                            HiddenBar.BackgroundImage.Dispose();
                            HiddenBar.BackgroundImage = null;
                        }
                        HiddenBar.Dispose();
                        HiddenBar = null;
                    }

                    if (SpecialFunctionButton != null)
                    {
                        SpecialFunctionButton.Dispose();
                        SpecialFunctionButton = null;
                    }
                    if (BehindSpecialFunctionButton != null)
                    {
                        BehindSpecialFunctionButton.Dispose();
                        BehindSpecialFunctionButton = null;
                    }
                    if (HightLight != null)
                    {
                        if (HightLight.BackgroundImage != null)
                        {
                            HightLight.BackgroundImage.Dispose();
                            HightLight.BackgroundImage = null;
                        }
                        HightLight.Dispose();
                        HightLight = null;
                    }

                    if (ToNextButton != null)
                    {
                        if (ToNextButton.BackgroundImage != null)
                        {
                            ToNextButton.BackgroundImage.Dispose();
                            ToNextButton.BackgroundImage = null;
                        }
                        ToNextButton.Dispose();
                        ToNextButton = null;
                    }
                    if (ToPreviousButton != null)
                    {
                        if (ToPreviousButton.BackgroundImage != null)
                        {
                            ToPreviousButton.BackgroundImage.Dispose();
                            ToPreviousButton.BackgroundImage = null;
                        }
                        ToPreviousButton.Dispose();
                        ToPreviousButton = null;
                    }
                    if (ToLastTabScrollButton != null)
                    {
                        if (ToLastTabScrollButton.BackgroundImage != null)
                        {
                            ToLastTabScrollButton.BackgroundImage.Dispose();
                            ToLastTabScrollButton.BackgroundImage = null;
                        }
                        ToLastTabScrollButton.Dispose();
                        ToLastTabScrollButton = null;
                    }
                    if (ToFirstTabScrollButton != null)
                    {
                        if (ToFirstTabScrollButton.BackgroundImage != null)
                        {
                            ToFirstTabScrollButton.BackgroundImage.Dispose();
                            ToFirstTabScrollButton.BackgroundImage = null;
                        }

                        ToFirstTabScrollButton.Dispose();
                        ToFirstTabScrollButton = null;
                    }

                    if (UnderLine != null)
                    {
                        if (UnderLine.BackgroundImage != null)
                        {
                            UnderLine.BackgroundImage.Dispose();
                            UnderLine.BackgroundImage = null;
                        }

                        UnderLine.Dispose();
                        UnderLine = null;
                    }

                    // The timers are disposed and set to null; InitComponent creates new ones on
                    // the next UpdateControls.
                    if (ToFirstTabScrollButton_Timer != null)
                    {
                        ToFirstTabScrollButton_Timer.Dispose();
                        ToFirstTabScrollButton_Timer = null;
                    }

                    if (ToLastTabScrollButton_Timer != null)
                    {
                        ToLastTabScrollButton_Timer.Dispose();
                        ToLastTabScrollButton_Timer = null;
                    }

                    //Add for drag&drop
                    if (mHoverTimer != null)
                    {
                        mHoverTimer.Dispose();
                        mHoverTimer = null;
                    }

                    // Removes every child of this control, including tableLayoutPanel1 with its
                    // buttons.
                    this.Controls.Clear();
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - Clear]" + err.Message);
            }
        }

        /// <summary>
        /// Tabs' locations
        /// </summary>
        private void TabsLocation()
        {
            int iStartingPoint = 0;
            int iLocationOffset = 0;
            int iSpecialFunctionButtonWidth = CalSpecialFunctionButtonWidth();
            try
            {
                // Layout waits until UpdateControls has set MAX; the same guard keeps the division
                // below from dividing by zero.
                if (MAX != 0)
                {
                    this.SuspendLayout();

                    // Maps the scroll position to a pixel shift. The factor is the overflow,
                    // meaning the strip width minus the room left by the control, the arrows and
                    // the function button. Example: five 80-pixel tabs, width 315, visible arrows
                    // 68, button 32 give 395 + 1 − 315 + 68 + 32 = 181; with MAX = 3950 and
                    // position 1975 the shift is 1975 × 181 / 3950 = 90. Multiplying before
                    // dividing keeps the integer result from collapsing to zero.
                    iStartingPoint = iScrollBarLocation * (TotalLengthOfTabs() + 1 - this.Width + CalScrollBarWidth() + iSpecialFunctionButtonWidth) / MAX;

                    // Tabs are placed left to right, each at its running offset minus the shift.
                    // The selected tab is also resized to SIZE_WIDTH × Height and gets the
                    // highlight under it.
                    foreach (SubTabControl item in TabControl)
                    {
                        // Tag holds the tab's position as set by UpdateControls, so this
                        // comparison identifies the selected tab.
                        if (int.Parse(item.Tag.ToString()) == iCurrentTabIndex)
                        {
                            item.Size = new Size(SIZE_WIDTH, this.Height);
                            item.Location = new Point(m_xLoc - iStartingPoint + iLocationOffset, m_yLoc);

                            // The highlight is 4 pixels narrower than the tab, inset by 2, with
                            // its top 4 pixels above the bottom edge. For example, a tab at x = 79
                            // gets a 76-pixel marker at x = 81.
                            HightLight.Size = new Size(item.Size.Width - 4, 6);
                            HightLight.Location = new Point(item.Location.X + 2, this.Height - 4);
                        }
                        else
                        {
                            // Unselected tabs lose any background image but keep their size.
                            item.BackgroundImage = null;
                            item.Location = new Point(m_xLoc - iStartingPoint + iLocationOffset, m_yLoc);
                        }
                        // Each step is one pixel less than the tab width, so neighbouring tabs
                        // overlap by one pixel. TotalLengthOfTabs uses the same step, so the two
                        // sums agree.
                        iLocationOffset += item.Width - 1;
                    }

                    // Update forces the pending repaint of the moved tabs right away.
                    this.Update();
                    // The underline follows the control width on every layout.
                    UnderLine.Width = this.Width;
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - TabsLocation]" + err.Message);
            }
        }

        /// <summary>
        /// Total length of tabs
        /// </summary>
        /// <returns>Total length of tabs</returns>
        private int TotalLengthOfTabs()
        {
            // Sum of (width − 1) over all tabs, the same step TabsLocation uses; an empty list
            // gives 0. Example: five 80-pixel tabs give 395.
            int iTotalLength = 0;

            try
            {
                if (TabControl != null)
                {
                    foreach (SubTabControl item in TabControl)
                    {
                        iTotalLength += item.Width - 1;
                    }
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - TotalLengthOfTabs]" + err.Message);
            }

            return iTotalLength;
        }

        /// <summary>
        /// Show all scroll bar and buttons
        /// </summary>
        /// <param name="bFirstTimeShowAll">first time show all controls</param>
        /// <param name="bResetSrcollBarImage">scroll bar image to reset</param>
        private void VisibleAllScrollBarAndButton(bool bFirstTimeShowAll, int bResetSrcollBarImage)
        {
            try
            {
                // Only the first-time path changes visibility. With false, as from the arrow and
                // CalTabLocation paths, the buttons keep their current state.
                if (bFirstTimeShowAll)
                {
                    ToFirstTabScrollButton.Visible = true;
                    ToPreviousButton.Visible = true;
                    ToNextButton.Visible = true;
                    ToLastTabScrollButton.Visible = true;
                    HiddenBar.Visible = true;
                    pnlBorderScroll.Visible = true;
                }

                if ((m_ScrollBarLocation != 0) && (m_ScrollBarLocation != MAX))
                {
                    switch (bResetSrcollBarImage)
                    {
                        case 1:
                            break;
                        case 2:
                            break;
                        case 3:
                            break;
                        case 4:
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - VisibleAllScrollBarAndButton]" + err.Message);
            }
        }

        /// <summary>
        /// Invisible all scroll bar and buttons
        /// </summary>
        private void InvisibleAllScrollBarAndButton()
        {
            try
            {
                // Hides the same six parts that VisibleAllScrollBarAndButton(true, ...) shows,
                // after which CalScrollBarWidth counts 0 for the arrows.
                ToFirstTabScrollButton.Visible = false;
                ToPreviousButton.Visible = false;
                ToNextButton.Visible = false;
                ToLastTabScrollButton.Visible = false;
                HiddenBar.Visible = false;
                pnlBorderScroll.Visible = false;
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - InvisibleAllScrollBarAndButton]" + err.Message);
            }
        }

        /// <summary>
        /// Location of all scroll bar and buttons
        /// </summary>
        private void LocationOfAllScrollBarAndButton()
        {
            int iLocationPoint = 0;
            int iLocationWidth = this.Width;

            try
            {
                // Lays out from the right edge leftwards, each part just left of the one before.
                // The block is skipped until HiddenBar exists, that is, until InitComponent has
                // run.
                if (ToLastTabScrollButton != null && ToPreviousButton != null && ToNextButton != null && ToFirstTabScrollButton != null && HiddenBar != null)
                {
                    // Example: with a 315-pixel control and a 32-pixel function button, the x
                    // values are 283 for the function button and its backing picture, then 266,
                    // 249, 232 and 215 for the 17-pixel last, next, previous and first arrows.
                    iLocationWidth = iLocationWidth - CalSpecialFunctionButtonWidth();

                    BehindSpecialFunctionButton.Location = new Point(iLocationWidth, iLocationPoint);

                    SpecialFunctionButton.Location = new Point(iLocationWidth, iLocationPoint);

                    iLocationWidth = iLocationWidth - ToLastTabScrollButton.Width;
                    ToLastTabScrollButton.Location = new Point(iLocationWidth, iLocationPoint);

                    iLocationWidth = iLocationWidth - ToNextButton.Width;
                    ToNextButton.Location = new Point(iLocationWidth, iLocationPoint);

                    iLocationWidth = iLocationWidth - ToPreviousButton.Width;
                    ToPreviousButton.Location = new Point(iLocationWidth, iLocationPoint);

                    iLocationWidth = iLocationWidth - ToFirstTabScrollButton.Width;
                    ToFirstTabScrollButton.Location = new Point(iLocationWidth, iLocationPoint);

                    // HiddenBar sits under the first arrow, at a y equal to the arrow height.
                    HiddenBar.Location = new Point(iLocationWidth, ToPreviousButton.Height);

                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - LocationOfAllScrollBarAndButton]" + err.Message);
            }
        }

        /// <summary>
        ///Calculate special function button's width
        /// </summary>
        /// <returns>special function button's width</returns>
        private int CalSpecialFunctionButtonWidth()
        {
            int iWidth = 0;

            // Returns 0 once Clear has set the button to null, so the width sums that use it still
            // work.
            if (SpecialFunctionButton != null)
            {
                iWidth = SpecialFunctionButton.Width;
            }

            return iWidth;
        }

        /// <summary>
        /// Calculate scroll bars width
        /// </summary>
        /// <returns>scroll bars width</returns>
        private int CalScrollBarWidth()
        {
            int iWidth = 0;
            try
            {
                // Only visible arrows count, giving 4 × 17 = 68 when they are shown and 0 when
                // they are hidden. WinForms reports Visible as false while any parent is hidden,
                // so before the control is shown this can also return 0.
                if (ToPreviousButton != null && ToPreviousButton.Visible)
                {
                    iWidth += ToPreviousButton.Width;
                }

                if (ToNextButton != null && ToNextButton.Visible)
                {
                    iWidth += ToNextButton.Width;
                }

                if (ToFirstTabScrollButton != null && ToFirstTabScrollButton.Visible)
                {
                    iWidth += ToFirstTabScrollButton.Width;
                }

                if (ToLastTabScrollButton != null && ToLastTabScrollButton.Visible)
                {
                    iWidth += ToLastTabScrollButton.Width;
                }

            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - CalScrollBarWidth]" + err.Message);
            }

            return iWidth;
        }

        /// <summary>
        /// Changing tab to large mode
        /// </summary>
        /// <param name="currentTabIndex">current tab control index</param>
        public void SetToLargeMode(int currentTabIndex)
        {
            try
            {
                // The selected tab gets SIZE_WIDTH × Height, keeps its x and takes focus.
                TabControl[currentTabIndex].Size = new System.Drawing.Size(SIZE_WIDTH, this.Height);
                TabControl[currentTabIndex].Location = new Point(TabControl[currentTabIndex].Location.X, m_yLoc);
                TabControl[currentTabIndex].Focus();

                // The highlight follows the tab with the same 4-pixel narrowing and 2-pixel inset
                // used in TabsLocation.
                HightLight.Size = new Size(TabControl[currentTabIndex].Size.Width - 4, 6);
                HightLight.Location = new Point(TabControl[currentTabIndex].Location.X + 2, this.Height - 4);
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - SetToLargeMode]" + err.Message);
            }
        }

        /// <summary>
        /// Changing tab to small mode
        /// </summary>
        /// <param name="currentTabIndex">current tab control index</param>
        public void SetToSmallMode(int currentTabIndex)
        {
            try
            {
                // Same size as in large mode, because all tabs share SIZE_WIDTH. The small state
                // differs only in losing the background image and not taking focus.
                TabControl[currentTabIndex].Size = new System.Drawing.Size(SIZE_WIDTH, this.Height);
                TabControl[currentTabIndex].BackgroundImage = null;
                TabControl[currentTabIndex].Location = new Point(TabControl[currentTabIndex].Location.X, m_yLoc);

                HightLight.Size = new Size(TabControl[currentTabIndex].Size.Width - 4, 6);
                HightLight.Location = new Point(TabControl[currentTabIndex].Location.X + 2, this.Height - 4);
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - SetToSmallMode]" + err.Message);
            }
        }

        /// <summary>
        /// Calculate tab location
        /// </summary>
        /// <param name="edge">left or right edge</param>
        public void CalTabLocation(EDGE edge, int currentTabIndex)
        {
            try
            {
                int iChecker = 0;
                int iLocationOffset = 0;
                int iSpecialFunctionButtonWidth = CalSpecialFunctionButtonWidth();
                // Overflow in pixels, counting all four arrows whether or not they are visible.
                // While the arrows are shown it equals the factor TabsLocation uses. Example: 395
                // + 1 − 315 + 68 + 32 = 181.
                int ExtraOffSet = (this.TotalLengthOfTabs() + 1) - this.Width + ToNextButton.Width + ToPreviousButton.Width + ToFirstTabScrollButton.Width + ToLastTabScrollButton.Width + iSpecialFunctionButtonWidth;

                if (TabControl != null && TabControl.Count > 0)
                {
                    // Sums the steps of all tabs before currentTabIndex, which gives that tab's x
                    // in the unscrolled strip; for index 4 this is 4 × 79 = 316.
                    foreach (SubTabControl item in TabControl)
                    {
                        if (iChecker >= currentTabIndex)
                        {
                            break;
                        }
                        iLocationOffset += item.Width - 1;
                        iChecker++;
                    }

                    // For the right edge, the target is the shift that puts the tab's right side
                    // at the visible limit. Example: 316 − (315 − 100) + 80 = 181, which maps to
                    // MAX, so TabsLocation shifts by 181 and tab 4 spans 135 to 215.
                    if (EDGE.RIGHT_EDGE == edge)
                    {
                        iLocationOffset -= (this.Width - (CalScrollBarWidth() + iSpecialFunctionButtonWidth));
                        iLocationOffset += TabControl[iCurrentTabIndex].Width;
                    }
                    else
                    {
                        // The extra unit offsets the two integer truncations. Example for index 2:
                        // offset 159 gives 3950 × 159 / 181 = 3469, and TabsLocation turns that
                        // back into 3469 × 181 / 3950 = 158, so the tab lands at x = 0. Without
                        // the extra unit the shift would come out as 157.
                        if (iCurrentTabIndex != 0)
                        {
                            iLocationOffset++;
                        }
                    }

                    // A zero overflow would divide by zero, so in that case the strip stays at its
                    // start.
                    if (ExtraOffSet == 0)
                    {
                        iScrollBarLocation = 0;
                    }
                    else
                    {
                        // Scales the pixel offset to MAX units.
                        iScrollBarLocation = MAX * iLocationOffset / ExtraOffSet;
                    }

                    // Clamped to MIN..MAX, because a negative overflow, when the tabs fit, or a
                    // far offset can give a result outside that range.
                    if (this.iScrollBarLocation >= MAX)
                    {
                        m_ScrollBarLocation = MAX;
                    }
                    else if (this.iScrollBarLocation <= MIN)
                    {
                        m_ScrollBarLocation = MIN;
                    }

                    // Callers follow this with TabsLocation, which applies the new position.
                    VisibleAllScrollBarAndButton(false, 0);
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - CalTabLocation]" + err.Message);
            }

        }
        #endregion

        #region Override functions
        #endregion

        #region  EventHander
        void button_Click(object sender, EventArgs e)
        {
            try
            {
                SubTabControl btn = (sender as SubTabControl);
                // A new tab is switched to only when it differs from the current one, unless a
                // restore forces the switch. Clicking the selected tab skips to the
                // scroll-into-view check below.
                if ((btn != null && (int)btn.Tag != iCurrentTabIndex) || bIsRestore)
                {

                    // PreviousTab is cleared first, so it stays null on a restore or when the old
                    // index has no descriptor.
                    PreviousTab = null;
                    if (iCurrentTabIndex < this.TabPropertiesList.Count)
                    {
                        //Make the current small
                        if (!bIsRestore)
                        {
                            PreviousTab = this.TabPropertiesList[iCurrentTabIndex];
                        }
                        // The old tab is shrunk only while its index still has a descriptor, so a
                        // list shortened by UpdateControls is not indexed past its end.
                        SetToSmallMode(iCurrentTabIndex);
                    }
                    // Tag must hold a boxed int, as UpdateControls stores the position there; this
                    // unboxing cast fails for any other type.
                    iCurrentTabIndex = (int)btn.Tag;
                    SetToLargeMode(iCurrentTabIndex);

                    if (Tab_Clicked != null)
                    {
                        Tab_Clicked(this, new EventArgs());
                    }

                    // The buttons are laid out again after the handler, which may have changed the
                    // control.
                    LocationOfAllScrollBarAndButton();
                }

                // Scrolls the selection into view: if its left edge is left of 0, the strip is
                // aligned to that edge; if its right edge is past the room before the arrows and
                // function button, it is aligned to the right.
                if (TabControl[iCurrentTabIndex].Location.X < MIN)
                {
                    // Scrolls left only when the tab lies right of the first tab or is the first
                    // tab itself.
                    if ((TabControl[iCurrentTabIndex].Location.X > TabControl[0].Location.X) || (iCurrentTabIndex == 0))
                    {
                        CalTabLocation(EDGE.LEFT_EDGE, iCurrentTabIndex);
                        TabsLocation();
                    }
                }
                else if (TabControl[iCurrentTabIndex].Location.X + TabControl[iCurrentTabIndex].Width > this.Width - (CalScrollBarWidth() + CalSpecialFunctionButtonWidth()))
                {
                    // Right-edge alignment, then TabsLocation moves all tabs by the new shift.
                    CalTabLocation(EDGE.RIGHT_EDGE, iCurrentTabIndex);
                    TabsLocation();
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - button_Click]" + err.Message);
            }
        }

        void mHoverTimer_Tick(object sender, EventArgs e)
        {
            // Stops itself first, so the timer acts once per hover.
            this.mHoverTimer.Stop();
            if (iMouseHoverTabIndex != -1)
            {
                // Switches through button_Click as if the hovered tab were clicked, which also
                // raises Tab_Clicked.
                button_Click(TabControl[this.iMouseHoverTabIndex], e);

                iMouseHoverTabIndex = -1;
            }
        }

        void Tab_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                SubTabControl btn = (sender as SubTabControl);
                // Copy is allowed only for ArrayList data over a tab other than the active one;
                // everything else gets None, so a drop on the active tab is refused.
                if (e.Data.GetDataPresent(typeof(ArrayList)) && (int)btn.Tag != this.TabPropertiesList.IndexOf(this.ActiveTab))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
                //Add for drag&drop only can effective with phonebook data
                if (e.Data.GetDataPresent(typeof(string)))
                {
                    // Text payloads only switch tabs: dwelling with text that contains either
                    // marker starts the hover timer, and the effect set above stays as it is.
                    string strData = e.Data.GetData(DataFormats.Text).ToString();
                    if (strData.Contains(LDAP_DRAG_AND_DROP_DELIMITER)
                        || strData.Contains(CALLID_DRAG_AND_DROP_DELIMITER))
                    {
                        // A running timer is not restarted, so the first target and its countdown
                        // stay in place.
                        if (!this.mHoverTimer.Enabled)
                        {
                            this.iMouseHoverTabIndex = int.Parse(btn.Tag.ToString());
                            this.mHoverTimer.Start();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError(string.Format("[CCustomTabControl - Tag_DragEnter] {0}", err.Message.ToString()));
            }
        }

        void Tab_DragLeave(object sender, EventArgs e)
        {
            //Add for drag&drop
            if (this.mHoverTimer.Enabled)
            {
                // Leaving the tab cancels the pending switch.
                this.mHoverTimer.Stop();
                this.iMouseHoverTabIndex = -1;
            }
        }

        void Tab_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Only one tooltip exists at a time.
                if (null != newToolTip)
                {
                    newToolTip.Dispose();
                    newToolTip = null;
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - Tab_MouseLeave] " + err.Message.ToString());
            }
        }

        void Tab_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // The old tooltip is disposed before the new one is made, so entering tabs
                // repeatedly does not pile them up.
                if (null != newToolTip)
                {
                    newToolTip.Dispose();
                    newToolTip = null;
                }
                newToolTip = new ToolTip();

                SubTabControl btn = (sender as SubTabControl);
                // The tooltip shows Name, which UpdateControls sets to the full tab text, so text
                // that Tab_Paint cuts short with "..." can still be read in full.
                newToolTip.SetToolTip(btn, btn.Name);
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - Tab_MouseEnter] " + err.Message.ToString());
            }
        }

        private void FunctionButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (null != SpecialFunctionButton_Clicked)
                {
                    SpecialFunctionButton_Clicked(this, new EventArgs());
                    // The buttons are laid out again after the handler, which may have resized or
                    // changed the control.
                    LocationOfAllScrollBarAndButton();
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - FunctionButton_Click]" + err.Message);
            }
        }

        private void CTabControl_Resize(object sender, EventArgs e)
        {
            try
            {
                int iSpecialFunctionButtonWidth = CalSpecialFunctionButtonWidth();

                // Same layout test as InitializeTabControl, but here the selection and Tab_Clicked
                // are left alone.
                if (TabControl.Count > 0)
                {
                    LocationOfAllScrollBarAndButton();

                    if (this.Size.Width - iSpecialFunctionButtonWidth < TotalLengthOfTabs())
                    {
                        VisibleAllScrollBarAndButton(true, 0);
                    }
                    else
                    {
                        // When the tabs fit again, the shift is reset before the arrows are
                        // hidden, so TabsLocation puts the strip back at its start.
                        m_ScrollBarLocation = 0;
                        InvisibleAllScrollBarAndButton();
                    }

                    TabsLocation();
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - CTabControl_Resize]" + err.Message);
            }
        }

        private void CTabControl_Load(object sender, EventArgs e)
        {
            // Lays out and raises Tab_Clicked once, then picks the white or black icon set from
            // the global theme.
            this.InitializeTabControl(true);
            if (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.White)
            {
                SpecialFunctionButton.BackgroundImage = Components.Properties.Resources.add_white;
                ToFirstTabScrollButton.BackgroundImage = Components.Properties.Resources.ToFirstPage_white;
                ToPreviousButton.BackgroundImage = Components.Properties.Resources.ToPreviousPage_white;
                ToNextButton.BackgroundImage = Components.Properties.Resources.ToNextPage_white;
                ToLastTabScrollButton.BackgroundImage = Components.Properties.Resources.ToLastPage_white;
            }
            else
            {
                SpecialFunctionButton.BackgroundImage = Components.Properties.Resources.add_Black;
                ToFirstTabScrollButton.BackgroundImage = Components.Properties.Resources.ToFirstPage_Black;
                ToPreviousButton.BackgroundImage = Components.Properties.Resources.ToPreviousPage_Black;
                ToNextButton.BackgroundImage = Components.Properties.Resources.ToNextPage_Black;
                ToLastTabScrollButton.BackgroundImage = Components.Properties.Resources.ToLastPage_Black;
            }
        }

        private void ToFirstTabScrollButton_MouseLeave(object sender, EventArgs e)
        {
            ToFirstTabScrollButtonMouseLeave();
        }

        private void ToFirstTabScrollButtonMouseLeave()
        {
            int iVal = this.iScrollBarLocation;

        }

        private void ToFirstTabScrollButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    if (sender != null)
                    {
                        ToFirstTabScrollButtonMouseUp(sender);
                    }
                }
                catch (Exception err)
                {
                    CErrorLog.writeError("[CTabControl - ToFirstTabScrollButton_MouseUp]" + err.Message);
                }
            }
        }

        private void ToFirstTabScrollButtonMouseUp(object sender)
        {
            // Jumps to the start; the check skips a relayout when the strip is already there.
            if (m_ScrollBarLocation != 0)
            {
                m_ScrollBarLocation = 0;
                TabsLocation();
            }
        }

        private void ToFirstTabScrollButton_MouseMove(object sender, MouseEventArgs e)
        {
            ToFirstTabScrollButtonMouseMove();
        }

        private void ToFirstTabScrollButtonMouseMove()
        {
            int iVal = this.iScrollBarLocation;
        }

        private void ToFirstTabScrollButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ToFirstTabScrollButtonMouseDown();
            }
        }

        private void ToFirstTabScrollButtonMouseDown()
        {
            int iVal = this.iScrollBarLocation;
        }


        private void ToFirstTabScrollButton_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            ToFirstTabScrollButtonMouseMove();
        }

        private void ToFirstTabScrollButton_DragLeave(object sender, EventArgs e)
        {
            // Leaving the button before the tick cancels the jump.
            if (this.ToFirstTabScrollButton_Timer.Enabled)
            {
                this.ToFirstTabScrollButton_Timer.Stop();
            }
            this.ToFirstTabScrollButtonMouseLeave();
        }

        private void ToFirstTabScrollButton_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // To check incoming item has the tag or not
            if (e.Data.GetDataPresent(typeof(ArrayList)) ||
                Convert.ToString(e.Data.GetData(DataFormats.Text)).Contains(LDAP_DRAG_AND_DROP_DELIMITER) ||
                Convert.ToString(e.Data.GetData(DataFormats.Text)).Contains(CALLID_DRAG_AND_DROP_DELIMITER))
            {
                this.ToFirstTabScrollButtonMouseDown();
                // Matching data starts the one-second jump timer. Convert.ToString above gives an
                // empty string for a missing text payload, so non-text drags fail the check
                // instead of throwing.
                if (!this.ToFirstTabScrollButton_Timer.Enabled)
                {
                    this.ToFirstTabScrollButton_Timer.Start();
                }
            }
        }

        private void ToFirstTabScrollButton_Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped first, so the jump happens once per entry. The sender here
                // is the timer itself, which passes the null check.
                ToFirstTabScrollButton_Timer.Stop();
                if (sender != null)
                {
                    ToFirstTabScrollButtonMouseUp(sender);
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - ToFirstTabScrollButton_Timer_Tick]" + err.Message.ToString());
            }
        }

        private void ToLastTabScrollButton_MouseLeave(object sender, EventArgs e)
        {
            ToLastTabScrollButtonMouseLeave();
        }

        private void ToLastTabScrollButtonMouseLeave()
        {
            int iVal = this.iScrollBarLocation;
            int iValMax = this.MAX;
        }

        private void ToLastTabScrollButton_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left && sender != null)
                {
                    ToLastTabScrollButtonMouseUp(sender);
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - ToLastTabScrollButton_MouseUp]" + err.Message);
            }
        }

        private void ToLastTabScrollButtonMouseUp(object sender)
        {
            // Jumps to the end, where TabsLocation shifts by the full overflow; the check skips a
            // relayout when the strip is already there.
            if (m_ScrollBarLocation != MAX)
            {
                m_ScrollBarLocation = MAX;
                TabsLocation();
            }
        }

        private void ToLastTabScrollButton_MouseMove(object sender, MouseEventArgs e)
        {
            ToLastTabScrollButtonMouseMove();
        }

        private void ToLastTabScrollButtonMouseMove()
        {
            int iVal = this.iScrollBarLocation;
            int iValMax = this.MAX;
        }

        private void ToLastTabScrollButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ToLastTabScrollButtonMouseDown();
            }
        }

        private void ToLastTabScrollButtonMouseDown()
        {
            int iVal = this.iScrollBarLocation;
            int iValMax = this.MAX;
        }


        private void ToLastTabScrollButton_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            ToLastTabScrollButtonMouseMove();
        }

        private void ToLastTabScrollButton_DragLeave(object sender, EventArgs e)
        {
            if (this.ToLastTabScrollButton_Timer.Enabled)
            {
                this.ToLastTabScrollButton_Timer.Stop();
            }
            this.ToLastTabScrollButtonMouseLeave();
        }

        private void ToLastTabScrollButton_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // To check incoming item has the tag or not
            if (e.Data.GetDataPresent(typeof(ArrayList)) ||
                Convert.ToString(e.Data.GetData(DataFormats.Text)).Contains(LDAP_DRAG_AND_DROP_DELIMITER) ||
                Convert.ToString(e.Data.GetData(DataFormats.Text)).Contains(CALLID_DRAG_AND_DROP_DELIMITER))
            {
                this.ToLastTabScrollButtonMouseDown();
                // Matching data starts the one-second jump timer, and a running timer is left as
                // it is.
                if (!this.ToLastTabScrollButton_Timer.Enabled)
                {
                    this.ToLastTabScrollButton_Timer.Start();
                }
            }
        }

        private void ToLastTabScrollButton_Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopped first, so each drag entry gives at most one jump to the end.
                ToLastTabScrollButton_Timer.Stop();
                if (sender != null)
                {
                    ToLastTabScrollButtonMouseUp(sender);
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - ToLastTabScrollButton_Timer_Tick]" + err.Message.ToString());
            }
        }

        private void ToPreviousButton_MouseLeave(object sender, EventArgs e)
        {
            ToPreviousButtonMouseLeave();
        }

        private void ToPreviousButtonMouseLeave()
        {
            int iVal = this.iScrollBarLocation;

        }

        private void ToPreviousButton_MouseUp(object sender, MouseEventArgs e)
        {
            ToPreviousButtonMouseUp();
        }

        private void ToPreviousButtonMouseUp()
        {
            // Releasing ends the continuous scroll.
            bMovePrevious = false;
        }

        private void ToPreviousButton_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        ToPreviousButtonMouseMove(sender, true);
                    }
                    else
                    {
                        ToPreviousButtonMouseMove(sender, false);
                    }
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - ToPreviousButton_MouseMove]" + err.Message);
            }

        }

        private void ToPreviousButtonMouseMove(object sender, bool bMouseButtonsLeft)
        {
            // Steps back another 100 units on each move while the left button stays down after a
            // press on this arrow. With five 80-pixel tabs, 100 units are 100 × 181 / 3950 ≈ 4
            // pixels.
            if ((iScrollBarLocation > 0) && bMovePrevious == true && bMouseButtonsLeft)
            {
                m_ScrollBarLocation -= 100;
                // The position is clamped at 0, so the strip never shifts right of its start.
                if (m_ScrollBarLocation <= 0)
                {
                    m_ScrollBarLocation = 0;
                }
                VisibleAllScrollBarAndButton(false, 1);
                TabsLocation();
            }
        }

        private void ToPreviousButton_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        ToPreviousButtonMouseDown(sender, true);
                    }
                    else
                    {
                        ToPreviousButtonMouseDown(sender, false);
                    }
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - ToPreviousButton_MouseDown]" + err.Message);
            }
        }

        private void ToPreviousButtonMouseDown(object sender, bool bMouseButtonsLeft)
        {
            // A left press starts continuous scrolling and takes the first step at once.
            if ((iScrollBarLocation > 0) & bMouseButtonsLeft)
            {
                bMovePrevious = true;
                m_ScrollBarLocation -= 100;
                if (m_ScrollBarLocation <= 0)
                {
                    m_ScrollBarLocation = 0;
                }
                VisibleAllScrollBarAndButton(false, 1);
                TabsLocation();
            }
        }

        private void ToPreviousButton_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    // Each drag-over event steps again, so a drag held over the arrow scrolls
                    // continuously once DragEnter has set the flag.
                    ToPreviousButtonMouseMove(sender, true);
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - ToPreviousButton_DragOver]" + err.Message.ToString());
            }
        }

        private void ToPreviousButton_DragLeave(object sender, EventArgs e)
        {
            // Leaving with a drag clears the flag, which stops the scroll.
            ToPreviousButtonMouseUp();
            ToPreviousButtonMouseLeave();
        }

        private void ToPreviousButton_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // To check incoming item has the tag or not
            if (e.Data.GetDataPresent(typeof(ArrayList)) ||
                Convert.ToString(e.Data.GetData(DataFormats.Text)).Contains(LDAP_DRAG_AND_DROP_DELIMITER) ||
                Convert.ToString(e.Data.GetData(DataFormats.Text)).Contains(CALLID_DRAG_AND_DROP_DELIMITER))
            {
                try
                {
                    if (sender != null)
                    {
                        // An accepted drag entering the arrow acts like a left press.
                        ToPreviousButtonMouseDown(sender, true);
                    }
                }
                catch (Exception err)
                {
                    CErrorLog.writeError("[CTabControl - ToPreviousButton_DragEnter]" + err.Message.ToString());
                }
            }
        }

        private void ToNextButton_MouseLeave(object sender, EventArgs e)
        {
            ToNextButtonMouseLeave();
        }

        private void ToNextButtonMouseLeave()
        {
            int iVal = this.iScrollBarLocation;
            int iValMax = this.MAX;

        }

        private void ToNextButton_MouseUp(object sender, MouseEventArgs e)
        {
            ToNextButtonMouseUp();
        }

        private void ToNextButtonMouseUp()
        {
            // Releasing ends the continuous scroll to the right.
            bMoveNext = false;
        }

        private void ToNextButton_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        ToNextButtonMouseMove(sender, true);
                    }
                    else
                    {
                        ToNextButtonMouseMove(sender, false);
                    }
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - ToNextButton_MouseMove]" + err.Message);
            }
        }

        private void ToNextButtonMouseMove(object sender, bool bMouseButtonsLeft)
        {
            // Steps forward 100 units on each move while the left button stays down after a press
            // on this arrow.
            if (iScrollBarLocation < MAX & bMoveNext == true && bMouseButtonsLeft)
            {
                m_ScrollBarLocation += 100;

                // Clamped at MAX, where the last tab's right edge meets the arrows.
                if (m_ScrollBarLocation >= MAX)
                {
                    m_ScrollBarLocation = MAX;
                }
                VisibleAllScrollBarAndButton(false, 4);
                TabsLocation();
            }
        }

        private void ToNextButton_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left && sender != null)
                {
                    ToNextButtonMouseDown(sender);
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - ToNextButton_MouseDown]" + err.Message);
            }
        }

        private void ToNextButtonMouseDown(object sender)
        {
            // Any press that reaches here starts continuous scrolling and takes the first step at
            // once; the left-button check is done by the callers.
            if (iScrollBarLocation < MAX)
            {
                bMoveNext = true;
                m_ScrollBarLocation += 100;
                if (m_ScrollBarLocation >= MAX)
                {
                    m_ScrollBarLocation = MAX;
                }
                VisibleAllScrollBarAndButton(false, 4);
                TabsLocation();
            }
        }

        private void ToNextButton_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    // Each drag-over event steps again while the flag set by DragEnter is on.
                    ToNextButtonMouseMove(sender, true);
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - ToNextButton_DragOver]" + err.Message.ToString());
            }
        }

        private void ToNextButton_DragLeave(object sender, EventArgs e)
        {
            // Leaving with a drag clears the flag, which stops the scroll.
            ToNextButtonMouseUp();
            ToNextButtonMouseLeave();
        }

        private void ToNextButton_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // To check incoming item has the tag or not
            if ((e.Data.GetDataPresent(typeof(ArrayList))) ||
                Convert.ToString(e.Data.GetData(DataFormats.Text)).Contains(LDAP_DRAG_AND_DROP_DELIMITER) ||
                Convert.ToString(e.Data.GetData(DataFormats.Text)).Contains(CALLID_DRAG_AND_DROP_DELIMITER))
            {
                try
                {
                    if (sender != null)
                    {
                        // An accepted drag entering the arrow acts like a left press.
                        ToNextButtonMouseDown(sender);
                    }
                }
                catch (Exception err)
                {
                    CErrorLog.writeError("[CTabControl - ToNextButton_DragEnter]" + err.Message.ToString());
                }
            }
        }

        private void Tab_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                string str = string.Empty;
                Rectangle rect;
                SubTabControl SubTab = (sender as SubTabControl);

                if (SubTab != null)
                {
                    rect = SubTab.ClientRectangle;

                    //Image Adjustment Start
                    int iTextAdjust = 0;			//Does Image need room for text?
                    if (SubTab.Image != null)
                    {
                        // A narrow image, at most 18 pixels wide or under a tenth of the tab
                        // width, reserves its width before the text.
                        if (SubTab.Image.Width <= 18 || SubTab.Image.Width < SubTab.ClientRectangle.Width * 0.1f)
                        {
                            iTextAdjust = SubTab.Image.Width;
                        }
                        if (SubTab.Image.Height <= 18 || SubTab.Image.Height < SubTab.ClientRectangle.Height * 0.8f)
                        {
                            int iImageHeight = SubTab.Image.Height;
                        }
                    }
                    //Image Adjustment End
                    rect.Width -= iTextAdjust + 10;

                    // The text gets the client width minus any reserved image width minus 10. For
                    // example, an 80-pixel tab with a 16-pixel image leaves 54 pixels.
                    str = SubTab.Name;
                    SizeF txtSize = e.Graphics.MeasureString(str, SubTab.Font);
                    bool bTextCutted = false;

                    // Drops one character at a time and measures the rest with "..." appended,
                    // until it fits; the first test measures the full name without the ellipsis.
                    while (txtSize.Width > rect.Width)
                    {
                        str = str.Remove(str.Length - 1, 1);
                        txtSize = e.Graphics.MeasureString(str + "...", SubTab.Font);
                        bTextCutted = true;
                    }

                    // Cut text, or text next to an image, is left-aligned 5 pixels after the
                    // reserved image width. Otherwise it is centred; for example, 40-pixel text in
                    // an 80-pixel tab starts at x = 20.
                    if (bTextCutted || iTextAdjust > 0)
                    {
                        rect.X += iTextAdjust + 5;
                    }
                    else
                    {
                        rect.X = rect.X + ((SubTab.ClientRectangle.Width - (int)txtSize.Width) / 2);
                    }
                    // Vertically centred in the client height.
                    rect.Y = rect.Y + ((SubTab.ClientRectangle.Height - (int)txtSize.Height) / 2);

                    Brush textBrush = System.Drawing.Brushes.Black;
                    // Disabled tabs draw their text in the system grey.
                    if (!SubTab.Enabled)
                    {
                        textBrush = SystemBrushes.GrayText;
                    }
                    

                    // Text holds the shown, possibly shortened, string, while Name keeps the full
                    // one.
                    SubTab.Text = str + (bTextCutted ? "..." : "");
                    e.Graphics.DrawString(
                       str + (bTextCutted ? "..." : ""),
                       SubTab.Font, textBrush, rect.Location);

                    // The full name is attached as a tooltip on every paint.
                    CCustomToolTip.AttachToolTips((Control)(SubTab), SubTab.Name);
                    textBrush = null;
                }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CTabControl - Tab_Paint] " + err.Message);
            }
        }

        public void AddTab( string text, int index, TabCategorize tabType, bool bIsEnabled)
        {
            // Only records a descriptor; no tab appears until UpdateControls. Index is the
            // caller's own id, which FindTab looks up together with TabType, not the display
            // position.
            TabProperties tab = new TabProperties();
            tab.Enabled = bIsEnabled;
            tab.Index = index;
            tab.TabType = tabType;
            tab.Text =  text ;
            TabPropertiesList.Add(tab);
            tab = null;
        }

        public void UpdateControls()
        {
            // Creates overlays and timers on first use.
            InitComponent();
            int iTemp;
            // Matches the number of buttons to the descriptors: a surplus removes buttons from the
            // front, and a shortfall adds new ones. Example: 3 buttons and 5 descriptors give −2,
            // so two are added; equal counts add none.
            if ((iTemp = TabControl.Count - TabPropertiesList.Count) > 0)
            {
                RemoveExtraTab(iTemp);
            }
            else
            {
                AddTabIntoControl(-iTemp);
            }

            // Buttons are then rebound by position, so a reused button takes the text, state and
            // drop rule of the descriptor at its new position.
            for (int i = 0; i < TabPropertiesList.Count; i++)
            {
                TabControl[i].Tag = i;
                TabControl[i].Name = TabPropertiesList[i].Text;
                TabControl[i].Enabled = TabPropertiesList[i].Enabled;
                // Only MyList tabs accept drops.
                TabControl[i].AllowDrop = TabPropertiesList[i].TabType == TabCategorize.MyList;
                TabControl[i].Refresh();
            }

            // Ten scroll units per pixel of strip, such as 395 × 10 = 3950 for five 80-pixel tabs.
            // It comes after the loop so that TotalLengthOfTabs sees the final set.
            MAX = TotalLengthOfTabs() * 10;
            // Lays out again without raising Tab_Clicked.
            InitializeTabControl(false);
        }

        /// <summary>
        /// Add tab into Tab control
        /// </summary>
        /// <param name="count">Newly Adding tab control's count</param>
        private void AddTabIntoControl(int count)
        {
            SubTabControl subTab = null;
            for (int i = 0; i < count; i++)
            {
                subTab = new SubTabControl();
                subTab.Visible = true;
                subTab.AllowDrop = true;
                subTab.UseMnemonic = true;
                subTab.AutoEllipsis = true;
                subTab.Size = new Size(SIZE_WIDTH, this.Height);
                subTab.CBorderVisible = false;
                subTab.Margin = new Padding(0);
                this.Padding = new Padding(0);
                // Temporary tag; UpdateControls overwrites it with the final position.
                subTab.Tag = i;

                // Colours follow the global theme, with a light or a dark background and
                // contrasting text.
                subTab.CBackColor = GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.White ? Color.FromArgb(255, 255, 255) : Color.FromArgb(72, 72, 72);
                subTab.CForceColor = GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.White ? Color.FromArgb(0, 0, 0) : Color.FromArgb(255, 255, 255);

                subTab.Click += new EventHandler(button_Click);
                subTab.Paint += new PaintEventHandler(Tab_Paint);
                subTab.DragLeave += new System.EventHandler(this.Tab_DragLeave);
                subTab.MouseEnter += new EventHandler(Tab_MouseEnter);
                subTab.MouseLeave += new EventHandler(Tab_MouseLeave);
                //Add for drag&drop
                subTab.DragDrop += new DragEventHandler(Tab_DragDrop);
                subTab.DragEnter += new System.Windows.Forms.DragEventHandler(Tab_DragEnter);

                // Added to both the list and panel1; TabsLocation positions it through the list,
                // and RemoveExtraTab takes it out of both.
                TabControl.Add(subTab);
                this.panel1.Controls.Add(subTab);
                // The bold font is set once here, with the font the tab inherits: setting it in
                // Tab_Paint invalidates the tab again, so under Mono painting never ends.
                subTab.Font = new Font(subTab.Font.Name, subTab.Font.Size, FontStyle.Bold);
                subTab = null;
            }
        }

        /// <summary>
        /// Add for drag&drop to bubbling event to upper level.
        /// </summary>
        private void Tab_DragDrop(object sender, DragEventArgs e)
        {
            // With no subscriber the drop is ignored.
            if (this.Tab_DragDropEvent != null)
            {
                Tab_DragDropEvent(sender, e);
            }
        }
        #endregion

        #region Override function
        /// <summary>
        /// Enable or Disable tab
        /// </summary>
        /// <param name="tabType">tab control type</param>
        /// <param name="index">tab control index</param>
        /// <param name="enable">is Enabled </param>
        public void EnableOrDisableTab(TabCategorize tabType, int index, bool enable)
        {
            // A position in TabPropertiesList is the same position in TabControl, so the
            // descriptor and its button are updated together.
            TabProperties tab = FindTab(tabType, index);
            if (tab != null)
            {
                int i = TabPropertiesList.IndexOf(tab);
                tab.Enabled = enable;
                TabControl[i].Enabled = enable;
            }

            // Disabling the active tab moves the selection to the OwnPBX tab with Index 1 when one
            // exists; otherwise the selection stays where it is.
            if (!enable)
            {
                if (ActiveTab.TabType == tabType && index == ActiveTab.Index)
                {
                    //Focus back to pbxTab
                    tab = FindTab(TabCategorize.OwnPBX, 1);
                    if (tab != null)
                    {
                        button_Click(TabControl[TabPropertiesList.IndexOf(tab)], null);
                    }
                }
            }
        }



        private TabProperties FindTab(TabCategorize tabType, int index)
        {
            // Returns the first match by type and caller index, or null.
            TabProperties tab = TabPropertiesList.Find(delegate(TabProperties t) { return (t.TabType == tabType && t.Index == index); });
            return tab;
        }


        public void ClearList()
        {
            // Only the descriptors are dropped; the buttons stay until the next UpdateControls
            // removes them.
            if (TabPropertiesList != null)
            {
                TabPropertiesList.Clear();
            }
        }
        /// <summary>
        /// User session change when account logout or when caller call my list logic, in this case will restore the previous selection
        /// </summary>
        ///
        public bool RestorePreviousSelection(int Index, TabCategorize tabType)
        {
            bool bReturn = false;
            int iTabIndex = -1;
            // The last OwnPBX position seen before a match is kept as the fallback. The loop stops
            // at the first enabled descriptor with the given type and Index.
            foreach (TabProperties t in this.TabPropertiesList)
            {
                if (t.TabType == TabCategorize.OwnPBX)
                {
                    iTabIndex = TabPropertiesList.IndexOf(t);
                }
                if (t.Index == Index && t.TabType == tabType && t.Enabled == true)
                {
                    bReturn = true;
                    iTabIndex = TabPropertiesList.IndexOf(t);
                    break;
                }
            }

            // When nothing matches and no OwnPBX tab exists, iTabIndex stays −1 and the list
            // indexer throws ArgumentOutOfRangeException before button_Click runs, so callers must
            // make sure one of the two exists.
            button_Click(TabControl[iTabIndex], null);

            // True only when the requested tab itself was found and enabled; false means the
            // OwnPBX fallback was selected.
            return bReturn;
        }

        /// <summary>
        /// User session change when account logout
        /// </summary>
        ///

        bool bIsRestore = false;
        public void RestorePreviousSelection(TabProperties tab)
        {
            int pos = 0;
            TabProperties t = FindTab(tab.TabType, tab.Index);
            if (t != null)
            {
                pos = TabPropertiesList.IndexOf(t);
            }
            else
            {
                // An unknown tab falls back to the first position.
                pos = 0;
            }
            // bIsRestore forces the switch even to the current tab and keeps PreviousTab null. It
            // is reset afterwards, which always runs because button_Click catches its own
            // exceptions.
            bIsRestore = true;
            button_Click(TabControl[pos], null);
            bIsRestore = false;

        }

        private void RemoveExtraTab(int count)
        {
            // Removes buttons from the front; UpdateControls then re-tags the remaining ones by
            // position.
            for (int i = 0; i < count; i++)
            {
                panel1.Controls.Remove(TabControl[i]);
            }
            TabControl.RemoveRange(0, count);
        }

        public TabProperties ActiveTab
        {
            get
            {
                // Returns the descriptor at the selected position, or the placeholder m_Tab when
                // the index is out of range.
                if (iCurrentTabIndex >= 0 && this.TabPropertiesList.Count > iCurrentTabIndex)
                {
                    return TabPropertiesList[iCurrentTabIndex];
                }
                else
                {
                    return m_Tab;
                }
            }
        }

        public TabProperties PreviousTab
        {
            get
            {
                return _preTabType;
            }
            set
            {
                _preTabType = value;
            }
        }

        public int GetTabIndex(int index)
        {
            // Maps a display position to the caller's Index; a position past the end gives −1.
            if (this.TabPropertiesList.Count > index)
            {
                return this.TabPropertiesList[index].Index;
            }
            return -1;
        }

        public List<TabProperties> TabCollection
        {
            get
            {
                // Returns the live list, not a copy, so changes made through it show up after the
                // next UpdateControls.
                return this.TabPropertiesList;
            }
        }

        public int SelectedIndex
        {
            get
            {
                return iCurrentTabIndex;
            }
            set
            {
                // Out-of-range values are ignored. A valid value goes through button_Click and
                // raises Tab_Clicked when it changes the selection.
                if (value >= 0 && value < this.TabPropertiesList.Count)
                {
                    button_Click
                        (TabControl[value], null);
                }
            }
        }

        /// <summary>
        /// Dispose images, tab controls and custom tooltip
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds the objects the designer owns; base.Dispose then disposes the child
            // controls still attached.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
