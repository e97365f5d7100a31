/*
 * Handles several parts of the main screen: the ICD group link and its menu, the copy of a server
 * user profile into the global buffer, drag and drop on the contact grid, and the setup of the
 * search and dial boxes, list view and status text. Menu clicks create the ICD_Group or
 * ICD_Group_Compact window on demand, and that window reports its login state back through
 * updateICDGroupDisplay. The drag handlers share bIndgvContactList, bClear and selectedRow:
 * DragEnter decides the effect, DragOver highlights the row under the pointer and sets bClear, and
 * DragLeave or DragDrop then clears or keeps that selection. GiveFeedback reads bIndgvContactList
 * to pick the cursor.
 */
using Components.CContactList;
using Components.CForm;
using Components.CCustomItems;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using System.Security.Permissions;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Resources;
using System.Data;
using System.Data.OleDb;
using System.Reflection.Emit;
using System.Collections.Concurrent;
using System.Threading.Tasks;


using ClientEngine;
using ClientEngine.DataStructure;



using CA.DataBase;

using System.Net.NetworkInformation;
using CA.ICDGroup;
using CA.Login;


using GlobalData;
using CEnum = CA.Main.CEnum;
using CConstant = CA.Main.CConstant;
using CDataStructure = GlobalData.DataStructure;
using LdapCommunicationsHelper;

using CLdap = LdapCommunicationsHelper.Ldap;


using Exception = System.Exception;
using static CA.Main.SpeedDial.DialComboBox;


namespace CA.Main
{
    internal partial class CScreen : CPanelForm
    {
        #region ICD Group

        // Only implement event label left click       


        // [Main Menu] - ICD Group - GUI Interface (Function) 
        #region ICD Group - Task
        // [lnkLabel_LinkClicked] - ICD Group - GUI Interface (Function) 
        private void lnkICDGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only a left click opens the menu; other buttons leave it closed.
            if (e.Button == MouseButtons.Left)
            {
                int offsetY = 0;
                // The menu's vertical offset is panel7's height minus one and a half link heights.
                // For a panel 40 high and a link 16 high this is 40 - 16 - 8 = 16.
                offsetY = this.panel7.Height - this.lnkICDGroup.Height - (this.lnkICDGroup.Height / 2);

                int offsetX = 0;
                // The Graphics object is disposed by the using block once the text width has been
                // measured.
                using (Graphics g = this.CreateGraphics())
                {
                    // The width comes from the link's text as drawn in its own font, not from the
                    // link control's width, so the menu lines up with the end of the visible text.
                    offsetX = (int)g.MeasureString(this.lnkICDGroup.Text, this.lnkICDGroup.Font).Width;
                }   //using (Graphics g = this.CreateGraphics()) 
                // X is the form width minus the link width plus the text width. Y is panel7's top
                // plus the offset. For a form 300 wide, a link 60 wide and text 45 wide, X = 300 -
                // 60 + 45 = 285.
                this.MenuStripICDGroup.Show(this, this.Width - this.lnkICDGroup.Width + offsetX, this.panel7.Location.Y + offsetY);
            }   // if (e.Button == MouseButtons.Left) 

        }   // private void lnkICDGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)

        #endregion  // [Menu Strip] - ICD Group - GUI Interface (Function) 


        // [Menu Strip] - ICD Group - GUI Interface (Function) 
        #region ICD Group - Sub Task

        // [MenuStrip1] Mouse Click event 
        private void ICDGroupMenuItemSelect(object sender, ToolStripItemClickedEventArgs e)
        {
            // Verify the ICD remember group instancing or not
            if (this.ICDGroup == null || this.ICDGroup.IsDisposed)
            {
                // Create a new instance.
                this.ICDGroup = new ICD_Group();
                // This handler and the compact-mode callback are attached only when a new instance
                // is made, so reusing an instance never subscribes them twice. LogIn and LogOut
                // need this instance even though it is not shown here.
                this.ICDGroup.updateIcdDisplayStatus +=
                    new EventHandler<EventArgs<CEnum.ICDGroupLoginState>>(this.updateICDGroupDisplay);
                // The callback lets the full window ask this screen to switch to compact mode.
                this.ICDGroup.Register_CallCompactMode(
                    new ICD_Group.CallCompactMode_Event(SetICDCompactMode));
            }   // if (this.ICDGroup == null || this.ICDGroup.IsDisposed)

            // Item ICDGroup selected
            switch (e.ClickedItem.Name)
            {
                // The case labels must match the Name of the menu items, which
                // updateICDGroupDisplay also looks up as "LogIn" and "LogOut".
                case "LogIn":
                    // The flag passed to setAllLogin picks the direction: true logs in and false
                    // logs out.
                    this.ICDGroup.setAllLogin(sender, e, true);
                    break;

                case "LogOut":
                    this.ICDGroup.setAllLogin(sender, e, false);
                    break;

                // "More" opens a window: the compact one if the stored setting says so, otherwise
                // the full one.
                case "More":
                    LoggerIF.CDebugLog.writeInfo("[MAIN] ICD Group");

                    // ICD More Button Action: ICD compact mode status UI Display 1/0
                    bool icdCompactModeOn = false;
                    // The function keys are registered on the full window even when the compact
                    // window is the one about to open.
                    if (this.ICDGroup != null)
                    {
                        this.ICDGroup.Register_FunctionKey(this.m_FunctionKey);
                    }   // if (this.ICDGroup != null) 

                    // Find locates the ICD_Group record in the grid-view settings, and Get then
                    // reads its ICDMode value, so Find must come first. If there is no record or
                    // the value is DBNull, the full window stays the default.
                    if (CWrapManager.Find("ICD_Group", CEnum.DBTBL_INTEGER.db_gridviewsetting) == true
                        && CWrapManager.Get("ICDMode") != DBNull.Value)
                    {
                        icdCompactModeOn = (bool)CWrapManager.Get("ICDMode");
                    }   // if (CWrapManager.Find("ICD_Group", CEnum.DBTBL_INTEGER.db_gridviewsetting)==true 

                    if (icdCompactModeOn)
                    {                        
                        // Verification the ICD COMPACT MODE STATUS mode. instancing or not
                        if (this.ICDGroupCompact == null || this.ICDGroupCompact.IsDisposed)
                        {
                            // Create a new compact instance.
                            this.ICDGroupCompact = new ICD_Group_Compact();
                            // Function keys and the full-screen callback are registered before
                            // Show, so the new compact window can use them from the moment it
                            // appears.
                            this.ICDGroupCompact.Register_FunctionKey(this.m_FunctionKey);
                            // callback function (CAMainCompact include button method) : button UI status

                            this.ICDGroupCompact.Register_CallFullScreenMode(
                                new ICD_Group_Compact.CallFullScreenMode_Event(SetICDFullScreenMode));

                            // Call open form
                            this.ICDGroupCompact.Show();
                        }
                        else
                        {
                            // Show alone does not restore a minimized form, so the window state is
                            // set back to Normal first.
                            if (this.ICDGroupCompact.WindowState == FormWindowState.Minimized)
                            {
                                this.ICDGroupCompact.WindowState = FormWindowState.Normal;
                            }   //  if (this.ICDGroupCompact.WindowState == FormWindowState.Minimized) 

                            // Register button function
                            this.ICDGroupCompact.Register_FunctionKey(this.m_FunctionKey);

                            // Call open form
                            this.ICDGroupCompact.Show();
                            // Activate brings a window that was already open to the front, since
                            // Show does not do that for a form that is already visible.
                            this.ICDGroupCompact.Activate();
                        }   // if (this.ICDGroupCompact == null || this.ICDGroupCompact.IsDisposed)
                    }
                    else
                    {
                        // Verify the ICD remember group instancing or not
                        if (this.ICDGroup == null || this.ICDGroup.IsDisposed)
                        {
                            // Create a new instance.
                            this.ICDGroup = new ICD_Group();
                            this.ICDGroup.Register_FunctionKey(this.m_FunctionKey);
                            this.ICDGroup.updateIcdDisplayStatus +=
                                new EventHandler<EventArgs<CEnum.ICDGroupLoginState>>
                                    (this.updateICDGroupDisplay);
                            this.ICDGroup.Register_CallCompactMode(
                                new ICD_Group.CallCompactMode_Event(SetICDCompactMode));

                            // Call open form
                            this.ICDGroup.Show();
                        }
                        else
                        {
                            // A minimized full window is restored before it is shown and
                            // activated, in the same way as the compact window above.
                            if (this.ICDGroup.WindowState == FormWindowState.Minimized)
                            {
                                this.ICDGroup.WindowState = FormWindowState.Normal;
                            }   // if (this.ICDGroup.WindowState == FormWindowState.Minimized) 

                            // Register button function
                            this.ICDGroup.Register_FunctionKey(this.m_FunctionKey);

                            // Call open form
                            this.ICDGroup.Show();
                            // As with the compact window, Activate brings the already-open window
                            // to the front.
                            this.ICDGroup.Activate();
                        }   // if (this.ICDGroup == null || this.ICDGroup.IsDisposed)
                    }
                    break;
                // Any other menu item is ignored.
                default:
                    break;
            }   // switch(e.ClickedItem.Name)

        }   // private void ICDGroupMenuItemSelect(object sender, ToolStripItemClickedEventArgs e)

        //	[void updateICDGroupDisplay] 
        private void updateICDGroupDisplay(object sender, EventArgs<CEnum.ICDGroupLoginState> e)
        {
            // The state is read before the thread check, but the call that is posted re-reads it
            // from the same event args.
            CEnum.ICDGroupLoginState state = e.Value1;

            // CALL if InvokeRequired
            if (this.InvokeRequired)
            {
                // When the event is raised off the UI thread, BeginInvoke posts the same call to
                // the UI thread without waiting, and this call returns at once. On the second call
                // InvokeRequired is false, so the controls are updated there.
                this.BeginInvoke(new updateICDGroupDisplayDelegate(updateICDGroupDisplay),
                                 new object[] { sender, e });
                return;
            }   // if (this.InvokeRequired) 

            switch (state)
            {
                // When every group is logged in, only the LogOut item is shown.
                case CEnum.ICDGroupLoginState.AllLogin:
                    // The link takes the btn_Login text, so it shows the current state, not the
                    // action.
                    lnkICDGroup.Text = CConstant.GetInstance.btn_Login;
                    lblICDGroup.Text = CConstant.GetInstance.ICD_INCOMING_GROUP;
                    this.MenuStripICDGroup.Items["LogIn"].Visible = false;
                    this.MenuStripICDGroup.Items["LogOut"].Visible = true;
                    MenuStripICDGroup.AutoSize = false;
                    // AutoSize is turned off and the height is fixed to the preferred height plus
                    // one pixel, so the menu fits its single visible item.
                    MenuStripICDGroup.Height = MenuStripICDGroup.PreferredSize.Height + 1;
                    break;
                // When every group is logged out, the link shows the logout text and only the
                // LogIn item is offered.
                case CEnum.ICDGroupLoginState.AllLogout:
                    lnkICDGroup.Text = CConstant.GetInstance.btn_Logout;
                    lblICDGroup.Text = CConstant.GetInstance.ICD_INCOMING_GROUP;
                    this.MenuStripICDGroup.Items["LogIn"].Visible = true;
                    this.MenuStripICDGroup.Items["LogOut"].Visible = false;
                    MenuStripICDGroup.AutoSize = false;
                    MenuStripICDGroup.Height = MenuStripICDGroup.PreferredSize.Height + 1;
                    break;
                // In a mixed state, and for any other value, both items are shown, the link text
                // is left unchanged, and AutoSize lets the menu grow to fit both.
                case CEnum.ICDGroupLoginState.LogIn_Out:
                default:
                    this.MenuStripICDGroup.Items["LogIn"].Visible = true;
                    this.MenuStripICDGroup.Items["LogOut"].Visible = true;
                    lblICDGroup.Text = CConstant.GetInstance.ICD_INCOMING_GROUP;
                    MenuStripICDGroup.AutoSize = true;
                    break;
            }
            return;

        }   // private void updateICDGroupDisplay(object sender, EventArgs<CEnum.ICDGroupLoginState> e)

        #endregion  // [Menu Strip] - ICD Group - GUI Interface (Sub function) 


        #endregion  // ICD Group


        /// <summary>
        /// Copies a server user profile into the global CDataBuffer.g_CaServerUserProfile, field by
        /// field, but only when it belongs to this client's own extension.
        /// </summary>
        public void UpdateUserprofileInfo(CDataStrucServerInfor.GetCAServerUserProfile result)
        {
            // A profile whose office phone differs from the local extension in CDataBuffer.strExt
            // is ignored, so results for other users do not overwrite this user's profile.
            if (result.phoneOffice == CDataBuffer.strExt)
            {
                try
                {
                    // Each value is copied together with its bl-prefixed companion field. If a
                    // copy throws, the fields already copied stay changed and the error is only
                    // logged.
                    CDataBuffer.g_CaServerUserProfile.address = result.address;
                    CDataBuffer.g_CaServerUserProfile.bladdress = result.bladdress;
                    CDataBuffer.g_CaServerUserProfile.blcaMode = result.blcaMode;
                    CDataBuffer.g_CaServerUserProfile.blcaStatus = result.blcaStatus;
                    CDataBuffer.g_CaServerUserProfile.blchangeProfile = result.blchangeProfile;
                    CDataBuffer.g_CaServerUserProfile.blchangeSpeedial = result.blchangeSpeedial;
                    CDataBuffer.g_CaServerUserProfile.blcompanyName = result.blcompanyName;
                    CDataBuffer.g_CaServerUserProfile.blcontactName = result.blcontactName;
                    CDataBuffer.g_CaServerUserProfile.bldepartment = result.bldepartment;
                    CDataBuffer.g_CaServerUserProfile.blemailAddress = result.blemailAddress;
                    CDataBuffer.g_CaServerUserProfile.blEmailToSMS = result.blEmailToSMS;
                    CDataBuffer.g_CaServerUserProfile.blextensionArea = result.blextensionArea;
                    CDataBuffer.g_CaServerUserProfile.blfax = result.blfax;
                    CDataBuffer.g_CaServerUserProfile.blfirstName = result.blfirstName;
                    CDataBuffer.g_CaServerUserProfile.blimageFileName = result.blimageFileName;
                    CDataBuffer.g_CaServerUserProfile.blimageFileUseFlag = result.blimageFileUseFlag;
                    CDataBuffer.g_CaServerUserProfile.bllastName = result.bllastName;
                    CDataBuffer.g_CaServerUserProfile.blmemo = result.blmemo;
                    CDataBuffer.g_CaServerUserProfile.blnwkDepartmentNo = result.blnwkDepartmentNo;
                    CDataBuffer.g_CaServerUserProfile.blphoneHome = result.blphoneHome;
                    CDataBuffer.g_CaServerUserProfile.blphoneMobile = result.blphoneMobile;
                    CDataBuffer.g_CaServerUserProfile.blphoneSecretary = result.blphoneSecretary;
                    CDataBuffer.g_CaServerUserProfile.blpostalCode = result.blpostalCode;
                    CDataBuffer.g_CaServerUserProfile.blringFileName = result.blringFileName;
                    CDataBuffer.g_CaServerUserProfile.blringFileUseFlag = result.blringFileUseFlag;
                    CDataBuffer.g_CaServerUserProfile.blsection = result.blsection;
                    CDataBuffer.g_CaServerUserProfile.blurl1st = result.blurl1st;
                    CDataBuffer.g_CaServerUserProfile.blurl2nd = result.blurl2nd;
                    CDataBuffer.g_CaServerUserProfile.blurl3rd = result.blurl3rd;
                    CDataBuffer.g_CaServerUserProfile.bluserAdministrator = result.bluserAdministrator;
                    CDataBuffer.g_CaServerUserProfile.blvmNo = result.blvmNo;

                    CDataBuffer.g_CaServerUserProfile.caMode = result.caMode;
                    CDataBuffer.g_CaServerUserProfile.caStatus = result.caStatus;
                    CDataBuffer.g_CaServerUserProfile.changeProfile = result.changeProfile;
                    CDataBuffer.g_CaServerUserProfile.companyName = result.companyName;
                    CDataBuffer.g_CaServerUserProfile.contactName = result.contactName;
                    CDataBuffer.g_CaServerUserProfile.department = result.department;
                    CDataBuffer.g_CaServerUserProfile.emailAddress = result.emailAddress;
                    CDataBuffer.g_CaServerUserProfile.EmailToSMS = result.EmailToSMS;
                    CDataBuffer.g_CaServerUserProfile.extensionArea = result.extensionArea;
                    CDataBuffer.g_CaServerUserProfile.fax = result.fax;
                    CDataBuffer.g_CaServerUserProfile.firstName = result.firstName;
                    CDataBuffer.g_CaServerUserProfile.imageFileName = result.imageFileName;
                    CDataBuffer.g_CaServerUserProfile.imageFileUseFlag = result.imageFileUseFlag;
                    CDataBuffer.g_CaServerUserProfile.lastName = result.lastName;
                    CDataBuffer.g_CaServerUserProfile.memo = result.memo;
                    CDataBuffer.g_CaServerUserProfile.nwkDepartmentNo = result.nwkDepartmentNo;
                    CDataBuffer.g_CaServerUserProfile.password = result.password;
                    CDataBuffer.g_CaServerUserProfile.phoneHome = result.phoneHome;
                    CDataBuffer.g_CaServerUserProfile.phoneMobile = result.phoneMobile;
                    CDataBuffer.g_CaServerUserProfile.phoneOffice = result.phoneOffice;
                    CDataBuffer.g_CaServerUserProfile.phoneSecretary = result.phoneSecretary;
                    CDataBuffer.g_CaServerUserProfile.postalCode = result.postalCode;
                    CDataBuffer.g_CaServerUserProfile.ringFileName = result.ringFileName;
                    CDataBuffer.g_CaServerUserProfile.ringFileUseFlag = result.ringFileUseFlag;
                    CDataBuffer.g_CaServerUserProfile.section = result.section;
                    CDataBuffer.g_CaServerUserProfile.url1st = result.url1st;
                    CDataBuffer.g_CaServerUserProfile.url2nd = result.url2nd;
                    CDataBuffer.g_CaServerUserProfile.url3rd = result.url3rd;
                    CDataBuffer.g_CaServerUserProfile.userAdministrator = result.userAdministrator;
                    CDataBuffer.g_CaServerUserProfile.vmNo = result.vmNo;
                    // The integration flags and the account name are copied last, after the base
                    // profile fields.
                    CDataBuffer.g_CaServerUserProfile.blServerEnableExchangeScheduleIntegration = result.blServerEnableExchangeScheduleIntegration;
                    CDataBuffer.g_CaServerUserProfile.blUserEnableExchangeScheduleIntegration = result.blUserEnableExchangeScheduleIntegration;
                    CDataBuffer.g_CaServerUserProfile.blExchangeUserAccount = result.blExchangeUserAccount;
                    CDataBuffer.g_CaServerUserProfile.strExchangeUserAccount = result.strExchangeUserAccount;
                }
                catch (Exception ex)
                {
                    // The exception message is logged under the method's tag and the exception is
                    // not rethrown.
                    LoggerIF.CErrorLog.writeError(" [CScreen -UpdateUserprofileInfo] " + ex.Message.ToString());
                }
            }
        }

        //---For Drag and drop

        #region dgvContactList_DragEnter

        /// <summary>
        /// This event will occur when the content (i.e. a phone number) is pushed into the "My List" tab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvContactList_DragEnter(object sender, DragEventArgs e)
        {
            // Text drags are accepted as Copy only when the text contains one of the two
            // drag-and-drop delimiters, the LDAP one or the call-ID one. Any other text gets None.
            if (e.Data.GetDataPresent(typeof(System.String)))
            {
                e.Effect = e.Data.GetData(DataFormats.Text).ToString().Contains(LDAP_DRAG_AND_DROP_DELIMITER) ||
                           e.Data.GetData(DataFormats.Text).ToString().Contains(CALLID_DRAG_AND_DROP_DELIMITER) ?
                           DragDropEffects.Copy : DragDropEffects.None;

                /// This variable is used to decide whether the dgvContactList is implemented.
                if (e.Effect == DragDropEffects.Copy)
                {
                    // bIndgvContactList records that an accepted text drag is over the grid;
                    // GiveFeedback uses it to choose the cursor.
                    bIndgvContactList = true;
                }
                else
                {
                    bIndgvContactList = false;
                }
            }
            else if (e.Data.GetDataPresent(typeof(DataGridViewRow)) && bIsNetworkTab == false)
            {
                // On a My List tab, a row is accepted only if its TabGroupIndex differs from the
                // active tab's index, so a row cannot be dropped back onto its own tab. If the
                // indexes match, Effect is not set here.
                if (bIsMyListTab)
                {
                    DataGridViewRow dr = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
                    if ((int)dr.Cells["TabGroupIndex"].Value != tab_MyList.ActiveTab.Index)
                        e.Effect = DragDropEffects.Copy;
                }
                else
                    e.Effect = DragDropEffects.Copy;
            }
            else
            {
                // Any other data format is refused.
                e.Effect = DragDropEffects.None;
            }
        }

        #endregion

        #region dgvContactList_DragLeave

        /// <summary>
        /// This event will occur when the contect (i.e. a phone number) is dragged onto the "My List" tab. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvContactList_DragLeave(object sender, EventArgs e)
        {
            // Leaving the grid ends the text drag over it, so the flag and the cursor go back to
            // their defaults.
            bIndgvContactList = false;
            this.Cursor = Cursors.Default;

            // bClear is set by DragOver once it has highlighted a row. It is consumed here so that
            // the hover highlight does not stay behind when the pointer leaves without dropping.
            if (bClear)
            {
                bClear = false;

                dgvContactList.ClearSelection();
                selectedRow = -1;
                // selectedRow is reset to -1 and the operation buttons are refreshed to match the
                // empty selection.
                UpdateOperationButton();
            }
        }

        #endregion

        #region dgvContactList_DragOver

        /// <summary>
        /// This event will occur continuously when the content (i.e. a phone number) lies onto the "My List" tab. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvContactList_DragOver(object sender, DragEventArgs e)
        {
            // The header band is the column header height plus a 5-pixel margin; the list-view
            // branch below uses it to handle a pointer near the header.
            int headerRowHeight = dgvContactList.ColumnHeadersHeight + 5;   // 5 : the width of offset up and down.

            // Only text drags highlight rows. Row drags from other grids pass through without any
            // highlight.
            if (!(e.Data.GetDataPresent(typeof(System.String))))
            {
                return;
            }

            try
            {
                string str = e.Data.GetData(DataFormats.Text).ToString();

                // Nothing is highlighted unless DragEnter accepted the drag as Copy and the text
                // carries one of the delimiters.
                if (!(e.Effect == DragDropEffects.Copy &&
                    (str.Contains(CALLID_DRAG_AND_DROP_DELIMITER) || str.Contains(LDAP_DRAG_AND_DROP_DELIMITER))))
                    return;

                // The drag event gives screen coordinates, so they are converted to the grid's
                // client coordinates before the row lookup.
                Point p = dgvContactList.PointToClient(new Point(e.X, e.Y));
                int rowIdx = dgvContactList.GetRowColIndex(p.X, p.Y, CCAContactList.RowColIndex.RowIndex);

                // This branch handles the mode where m_bIsListView is false. There the hit row is
                // corrected by the cell size at the left and right edges.
                if (m_bIsListView == false)
                {
                    /// if the first row, select the first one
                    if (rowIdx == 0)
                        dgvContactList.Rows[rowIdx].Selected = true;

                    /// if the row is from the second to the last one.
                    else if (rowIdx > 0)
                    {
                        // Example of the left-edge rule with a cell size of 100 by 40 and the
                        // grid's Top at 0: a point at (50, 20) gives 50 < 100 and 25 < 40, so the
                        // row index steps back by one.
                        Size contactListViewSize = dgvContactList.GetListViewCellSize();

                        /// It is on the left.
                        if (p.X < contactListViewSize.Width && p.Y + 5 < dgvContactList.Top + contactListViewSize.Height)
                            rowIdx--;
                        /// It is on the right.
                        else if (p.X > dgvContactList.Right - contactListViewSize.Width * 2 &&
                                 p.X < dgvContactList.Right - contactListViewSize.Width &&
                                (dgvContactList.Bottom - (p.Y + contactListViewSize.Height)) <= contactListViewSize.Height)
                            rowIdx++;

                        // After the correction the index may fall outside 0 to Rows.Count - 1, so
                        // it is checked again before a row is selected.
                        if (rowIdx >= 0 && rowIdx <= dgvContactList.Rows.Count - 1 &&
                            dgvContactList.Rows[rowIdx].Selected == false)
                        {
                            dgvContactList.Rows[rowIdx].Selected = true;
                        }
                    }
                    else
                    {
                        // A pointer over no row clears the selection and resets selectedRow, the
                        // same way DragLeave does.
                        dgvContactList.ClearSelection();
                        selectedRow = -1;
                        UpdateOperationButton();
                    }
                }
                else
                {
                    // In list view, exactly one row is highlighted: the selection is cleared
                    // first, then the row under the pointer is selected.
                    if (rowIdx >= 0)
                    {
                        dgvContactList.ClearSelection();

                        // A pointer inside the header band (Top + header height + 5) steps back
                        // one row. From row 0 this goes to -1, so nothing is selected.
                        if (p.Y < dgvContactList.Top + headerRowHeight)
                        {
                            rowIdx--;
                        }

                        if (rowIdx >= 0 && dgvContactList.Rows[rowIdx].Selected == false)
                        {
                            dgvContactList.Rows[rowIdx].Selected = true;
                            // CurrentCell is also moved to the Contact column so that the
                            // highlighted row becomes the current row.
                            dgvContactList.CurrentCell = dgvContactList.Rows[rowIdx].Cells["Contact"];
                        }
                    }
                    else
                    {
                        dgvContactList.ClearSelection();
                        selectedRow = -1;
                        UpdateOperationButton();
                    }
                }

                // Marks that a hover selection exists, which DragLeave clears unless DragDrop
                // resets this flag first.
                bClear = true;
            }
            catch (Exception ex)
            {
                // Errors during hover are logged and the drag continues.
                LoggerIF.CErrorLog.writeError("[CScreen - dgvContactList_DragOver] " + ex.Message.ToString());
            }
        }

        #endregion

        #region dgvContactList_DragDrop

        /// <summary>
        /// This event will occur when the content (i.e. a phone number) is dragged and dropped onto the "My List" tab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvContactList_DragDrop(object sender, DragEventArgs e)
        {
            // Dropped grid rows go to the OneLookSearch dialog, and only while that dialog is
            // open; otherwise the drop has no effect.
            if (e.Data.GetDataPresent(typeof(DataGridViewRow)))
            {
                DataGridViewRow dr = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
                if (this.OneLookSearchDlg != null && !this.OneLookSearchDlg.IsDisposed)
                {
                    // The tab index stays -1 unless the active tab is a My List tab, so AddContact
                    // gets -1 for any other tab.
                    int myListTabIndex = -1;
                    if (tab_MyList.ActiveTab.TabType == Components.CCustomTabControl.TabCategorize.MyList)
                        myListTabIndex = tab_MyList.ActiveTab.Index;

                    OneLookSearchDlg.AddContact(dr, myListTabIndex);
                }

            }
            else
            {
                string strDragText = e.Data.GetData(DataFormats.Text).ToString();
                // Empty text, or a drag DragEnter did not accept, skips the parsing, but the flag
                // and cursor are still reset below.
                if (e.Effect == DragDropEffects.Copy && !strDragText.Equals(""))
                {
                    if (strDragText.Contains(LDAP_DRAG_AND_DROP_DELIMITER))
                    {
                        // Splitting on the newline characters turns each CRLF into an empty entry
                        // between the '\r' and the '\n'. Those empty entries are skipped by the
                        // check below.
                        string[] strSplitRow = strDragText.Split(Environment.NewLine.ToCharArray());

                        foreach (string row in strSplitRow)
                        {
                            if (!String.IsNullOrEmpty(row))
                            {
                                // Every non-empty row must hold the LDAP delimiter twice: the name
                                // comes before the first, the extension or phone between the two,
                                // and the email after the second.
                                int index1 = row.IndexOf(LDAP_DRAG_AND_DROP_DELIMITER);
                                string LdapContactName = row.Substring(0, index1);

                                int index2 = row.IndexOf(LDAP_DRAG_AND_DROP_DELIMITER, (index1 + 1));
                                // The phone runs from the end of the first delimiter up to the
                                // second. With the first delimiter at index 3, a delimiter length
                                // of 2 and the second delimiter at index 8, it starts at 5 and is
                                // 8 - 5 = 3 characters long.
                                string LdapContactExtPhoneNumber = row.Substring(index1 + LDAP_DRAG_AND_DROP_DELIMITER.Length, index2 - (index1 + LDAP_DRAG_AND_DROP_DELIMITER.Length));

                                string LdapContactEmail = row.Substring(index2 + LDAP_DRAG_AND_DROP_DELIMITER.Length);

                                // Each row is added as a separate contact, so several LDAP entries
                                // can be dropped at once.
                                AddLdapContact(LdapContactName, LdapContactExtPhoneNumber, LdapContactEmail);
                            }
                        }

                    }   // if (strDragText.Contains(LDAP_DRAG_AND_DROP_DELIMITER)) 

                    else if (strDragText.Contains(CALLID_DRAG_AND_DROP_DELIMITER))
                    {
                        // A call-ID drop acts on the row under the pointer at the moment of the
                        // drop.
                        Point pt = dgvContactList.PointToClient(new Point(e.X, e.Y));
                        int rowIdx = dgvContactList.GetRowColIndex(pt.X, pt.Y, CCAContactList.RowColIndex.RowIndex);
                        if (rowIdx >= 0)
                        {
                            // The Contact cell is selected so that the operation below works on
                            // the dropped-on contact.
                            if (dgvContactList.Rows[rowIdx].Cells["Contact"].Selected == false)
                            {
                                dgvContactList.Rows[rowIdx].Cells["Contact"].Selected = true;
                            }
                            // Only rows whose PhoneType cell holds 0 take the call. For those, the
                            // global drop flag is raised before ContactListOperation runs.
                            if (((int)dgvContactList.Rows[rowIdx].Cells["PhoneType"].Value).Equals(0))
                            {
                                CDataBuffer.boDropTransfer = true;
                                ContactListOperation();
                            }
                        }
                    }   // if (strDragText.Contains(CALLID_DRAG_AND_DROP_DELIMITER)) 

                    // Clearing bClear keeps the selection made by the drop, so DragLeave does not
                    // wipe it.
                    bClear = false;

                }   // if ( e.Effect == DragDropEffects.Copy && !strDragText.Equals("")) 

                // The drag state and cursor are reset after every text drop, whether or not it was
                // acted on.
                bIndgvContactList = false;
                this.Cursor = Cursors.Default;

            }   // if (e.Data.GetDataPresent(typeof(DataGridViewRow))) 

        }   // dgvContactList_DragDrop 

        #endregion // dgvContactList_DragDrop

        #region Give Feedback

        /// <summary>
        /// This has been created to give feedback for the EUI which is provided in 21.20 version.
        /// </summary>
        /// <param name="strCallID">As a Drag Data type for phone calls</param>
        public void trigger_GiveFeedBack(string strCallID)
        {
            // Starts a drag from the grid that carries the call-ID string with Copy allowed.
            // DoDragDrop blocks until the drop or cancel, and meanwhile the grid's GiveFeedback
            // and QueryContinueDrag handlers run.
            this.dgvContactList.DoDragDrop(strCallID, DragDropEffects.Copy);
        }

        /// <summary>
        /// Give Feedback event originated from "dgvContactList"  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvContactList_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // When no copy is possible, the system cursors are used and the form cursor is reset.
            if (e.Effect != DragDropEffects.Copy)
            {
                e.UseDefaultCursors = true;
                this.Cursor = Cursors.Default;
                return;
            }

            // Over the grid, the cursor depends on the row under the pointer, which is looked up
            // from the current mouse position because this event carries no coordinates.
            if (bIndgvContactList)
            {
                Point submitPt = dgvContactList.PointToClient(Control.MousePosition);
                int idx = dgvContactList.GetRowColIndex(submitPt.X, submitPt.Y, CCAContactList.RowColIndex.RowIndex);

                if (idx >= 0 && idx < dgvContactList.RowCount)
                {
                    // Rows with a PhoneType other than 0 cannot take the drop, so the No cursor is
                    // shown instead of the default copy cursor.
                    if (((int)dgvContactList.Rows[idx].Cells["PhoneType"].Value).Equals(0) == false)
                    {
                        e.UseDefaultCursors = false;
                        this.Cursor = Cursors.No;
                    }
                    else
                    {
                        e.UseDefaultCursors = true;
                    }
                }
                else
                {
                    // A pointer over no row also shows the No cursor.
                    e.UseDefaultCursors = false;
                    this.Cursor = Cursors.No;
                }
            }
            else if (GlobalData.CData.bParkChgCursor)
            {
                // When the global park-cursor flag is set, default cursors are turned off and the
                // cursor is left as other code set it.
                e.UseDefaultCursors = false;
            }
            else
            {
                e.UseDefaultCursors = true;
            }
        }
        #endregion

        #region Query Continue Drag

        /// <summary>
        /// Cancels a drag when both mouse buttons are pressed together.
        /// </summary>
        private void dgvContactList_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // Bit 2 of KeyState is the right mouse button in the standard drag key-state flags.
            int Value = 2; //Use for drop event when mouse pressed left button and right button
            if ((e.KeyState & Value) == Value)
            {
                // The right-button bit alone is not enough: the left button must be down at the
                // same time before the drag is cancelled.
                if (Control.MouseButtons == (MouseButtons.Left | MouseButtons.Right))
                {
                    e.Action = DragAction.Cancel;
                }
            }
        }
        #endregion

        /// <summary>
        /// 21.19 - Received the result of changing login password.
        /// </summary>
        /// <param name="result"></param>
        public void Response_ChangeLoginPassword(CDataStrucPBXControl.ChangeLoginPassword result)
        {
            // The password result goes to op only when op exists; otherwise it is dropped.
            if (op != null)
            {
                op.Response_ChangePasswordResult(result);
            }
        }   // public void Response_ChangeLoginPassword(result) 

        #region dgvContactList_Scroll

        /// <summary>
        /// Only vertical scrolls record the first visible row; horizontal scrolls leave
        /// m_LastSelectedRowForScroll unchanged.
        /// </summary>
        private void dgvContactList_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                m_LastSelectedRowForScroll = dgvContactList.FirstDisplayedScrollingRowIndex;
            }
        }
        #endregion  // dgvContactList_Scroll

        //---End for Drag and drop
        public int m_heightAddedForNormalMode
        {
            // Public access to heightAddedForNormalMode; SetupListViewTabControl sets it through
            // this property.
            get { return heightAddedForNormalMode; }
            set { heightAddedForNormalMode = value; }
        }
        public void setupSearchNDial()
        {
            /// Reset value of SearchBox and Combobox
            tbSearchBox.Text = "";
            // TextChanged does not fire when Text is already empty, so the handler is called by
            // hand to make sure the search filter is refreshed.
            cbDialBox.Text = "";
            tbSearchBox_TextChanged(tbSearchBox, new EventArgs()); /// Invokes the text changed event of search textbox manually

            try
            {
                // The dial box takes the size of the control at column 1, row 0 of
                // tableLayoutPanel10, one pixel narrower, before it is moved; once moved out of
                // that cell, its own size.
                Control ctrlRight = this.tableLayoutPanel10.GetControlFromPosition(1, 0) ?? this.cbDialBox;
                cbDialBox.Size = new System.Drawing.Size(ctrlRight.Size.Width - 1, ctrlRight.Size.Height);

                // When iSearchDial is 1, the dial box moves into tableLayoutPanel20 and takes over
                // searching. Otherwise it goes back to tableLayoutPanel10 next to the search box.
                if (CDataBuffer.iSearchDial == 1)
                {
                    //Utility search number type
                    this.cbDialBox1.Visible = false;
                    // Mono's table layout keeps the cell of a hidden control, so the placeholder
                    // leaves the panel for the dial box to take its cell.
                    this.tableLayoutPanel20.Controls.Remove(this.cbDialBox1);
                    this.cbDialBox.Dock = DockStyle.Top;

                    // The combined box allows 41 characters, while the plain dial box below allows
                    // 32.
                    cbDialBox.MaxLength = 41;

                    // add new
                    this.tableLayoutPanel20.Controls.Add(this.cbDialBox, 1, 0);
                    this.cbDialBox.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
                    this.cbDialBox.Margin = new System.Windows.Forms.Padding(0);

                    this.tableLayoutPanel20.Visible = true;
                    // The dial box searches: the separate search box is not used.
                    this.tableLayoutPanel9.Visible = false;
                }
                else
                {
                    cbDialBox.MaxLength = 32;
                    this.cbDialBox.Dock = DockStyle.Top;
                    // Adding the box at cell (1, 0) moves it out of tableLayoutPanel20 and back
                    // into tableLayoutPanel10.
                    this.tableLayoutPanel10.Controls.Add(this.cbDialBox, 1, 0);
                    // Clearing tableLayoutPanel2 removes every control it holds.
                    this.tableLayoutPanel2.Controls.Clear();
                    this.tableLayoutPanel20.Visible = false;
                    this.tableLayoutPanel9.Visible = true;
                }

                // The mode is reloaded only after the first setup, so a later call re-applies
                // compact or normal layout.
                if (!m_bIsFirstSetUp)
                {
                    //Utility Application mode
                    if (!bNormalMode)
                    {
                        //normal > compact
                        this.LoadMode(CEnum.CAMainUI.compact);
                    }
                    else
                    {
                        // With the left window hidden, normal mode is reloaded only for user modes
                        // other than supervisor, console and consoletrial.
                        if (m_bIsHideLeftWindow)
                        {
                            if (CA.Login.CLogin.CAUserMode != CEnum.CAMode.supervisor
                                && CA.Login.CLogin.CAUserMode != CEnum.CAMode.console
                                && CA.Login.CLogin.CAUserMode != CEnum.CAMode.consoletrial)
                            {
                                this.LoadMode(CEnum.CAMainUI.normal);
                            }
                        }
                        else
                        {
                            this.LoadMode(CEnum.CAMainUI.normal);
                        }
                    }
                }

                // The grid takes focus, and the first row's Contact cell becomes current when the
                // grid has rows; an empty grid is left unselected.
                dgvContactList.Focus();
                if (dgvContactList.RowCount > 0)
                {
                    dgvContactList.CurrentCell = dgvContactList.Rows[0].Cells["Contact"];
                    dgvContactList.Rows[0].Cells["Contact"].Selected = true;
                }
            }
            catch (Exception ex)
            {
                // Any layout error is logged under the SetupSearchAndDialBox tag, and the
                // remaining steps of the try block are skipped.
                LoggerIF.CErrorLog.writeError(" [CScreen -SetupSearchAndDialBox] " + ex.Message.ToString());
            }
        }

        //select current LDAP group in ListView mode
        public void SetupListView()
        {
            ///在List view會需要用到下面的
            if (IsShownServerList())
            {
                // Whether the server list is shown decides the panel visibility passed to
                // SetupListViewTabControl.
                SetupListViewTabControl(true);
            }
            else
            {
                SetupListViewTabControl(false);
            }

            // #10227
            this.dgvContactList.ContactView = Components.CContactList.CCAContactList.View.FavoritesList;
        }

        //Close Progress Bar when timeout
        public void CloseProgressBar()
        {
            //close the progress bar that is displayed while fetching server call history for the user
            if (ProgressBarDialog != null)
            {
                // The dialog is closed and then UpdateProgressBarDipose is called. When no dialog
                // exists, nothing happens.
                ProgressBarDialog.Close();
                UpdateProgressBarDipose();
            }
        }

        #region dgvContactList_ClickedOnEmptySpace

        /// <summary>
        /// Clicking where there is no row drops the current contact and selection and refreshes the
        /// operation buttons.
        /// </summary>
        private void dgvContactList_ClickedOnEmptySpace(object sender, MouseEventArgs e)
        {
            /// #3218
            if (e.Button == MouseButtons.Right)
            {
                // A right click raises m_ContactRightMenuOnSpace, which marks that the click
                // landed on empty space; a left click leaves it unchanged.
                m_ContactRightMenuOnSpace = true;
            }

            // The mouse position is stored in screen coordinates.
            FirstMouseposition = Control.MousePosition;

            dgvContactList.ClearSelection();
            selectedRow = -1;
            currentContact = null;
            UpdateOperationButton();
        }
        #endregion

        /// <summary>
        /// The grid row must be bound to a DataRowView, whose underlying DataRow is checked by the
        /// overload below.
        /// </summary>
        private bool IsMessageFwdDND(DataGridViewRow dgvRowDisplay)
        {
            DataRowView drv = dgvRowDisplay.DataBoundItem as DataRowView;
            return IsMessageFwdDND(drv.Row);
        }

        /// <summary>
        /// For detecting presenc config Absent message specified time
        /// </summary>
        private bool IsMessageFwdDND(DataRow dgvRowDisplay)
        {
            // Checks the same fields, in the same order, as GetContactDisplayStatusText; the first
            // branch that matches decides the result.
            var validationSuccess = false;
            //try detecting Absent message
            try
            {
                // A non-empty absent message settles the result on its own: true only if it
                // matches the time pattern, and false otherwise, even if FwdDND is set.
                if (dgvRowDisplay["AbsentMsg"] != DBNull.Value && !string.IsNullOrEmpty((string)dgvRowDisplay["AbsentMsg"]))
                {
                    // The pattern needs a word, a space, a time such as 12:30 followed by two word
                    // characters, a space, a dash, optional spaces and a final asterisk. "Lunch
                    // 12:30pm - *" matches; "Lunch 12:30pm - back" does not.
                    var regexHourADTime = new System.Text.RegularExpressions.Regex(@"^\w+ \d{2}:\d{2}\w{2} -[ ]*\*$");
                    var absendMsg = regexHourADTime.Match(dgvRowDisplay["AbsentMsg"].ToString());

                    if (absendMsg.Success)
                    {
                        validationSuccess = true;
                    }
                }
                else if (dgvRowDisplay["FwdDND"] != DBNull.Value && (string)dgvRowDisplay["FwdDND"] == "Do Not Disturb")
                {
                    validationSuccess = true;
                }
                else if (dgvRowDisplay["ExtStatus"] != DBNull.Value && (CDataStrucMain.LineStatus)dgvRowDisplay["ExtStatus"] == CDataStrucMain.LineStatus.Busy)
                {
                    // A busy or ringing line gives false, before the forward check below is
                    // reached.
                    validationSuccess = false;
                }
                else if (dgvRowDisplay["ExtStatus"] != DBNull.Value && (CDataStrucMain.LineStatus)dgvRowDisplay["ExtStatus"] == CDataStrucMain.LineStatus.Ringing)
                {
                    validationSuccess = false;
                }
                else if (dgvRowDisplay["FwdDND"] != null && !string.IsNullOrEmpty(dgvRowDisplay["FwdDND"].ToString()))
                {
                    // Any other non-empty FwdDND value counts as forwarded and gives true.
                    validationSuccess = true;
                }
            }
            catch (System.Exception ex)
            {
                // Errors such as a missing column or a failed cast are written to the console, and
                // the method returns false.
                Console.WriteLine("[CScreen.cs][GetContactDisplayStatusText] " + ex.Message);
            }

            return validationSuccess;
        }

        /// <summary>
        /// The grid row must be bound to a DataRowView; its DataRow supplies the fields.
        /// </summary>
        private string GetContactDisplayStatusText(DataGridViewRow dgvRowDisplay)
        {
            DataRowView drv = dgvRowDisplay.DataBoundItem as DataRowView;

            return GetContactDisplayStatusText(drv.Row);
        }

        /// <summary>
        /// For displaying Fwd DND onto the Data Grid View contact list
        /// </summary>
        private string GetContactDisplayStatusText(DataRow dgvRowDisplay)
        {
            // The result is either empty or " - " followed by one status, so callers can append it
            // directly after a contact name.
            StringBuilder resultText = new StringBuilder();
            try
            {
                //try detecting Absent message
                if (dgvRowDisplay["AbsentMsg"] != DBNull.Value && !string.IsNullOrEmpty((string)dgvRowDisplay["AbsentMsg"]))
                {
                    resultText.Append(" - ");
                    // The absent message is shown as stored, without the time-pattern check used
                    // by IsMessageFwdDND.
                    resultText.Append(dgvRowDisplay["AbsentMsg"]);
                }
                else if (dgvRowDisplay["FwdDND"] != DBNull.Value && (string)dgvRowDisplay["FwdDND"] == "Do Not Disturb")
                {
                    resultText.Append(" - ");
                    resultText.Append(CConstant.GetInstance.CL_DND);
                }
                else if (dgvRowDisplay["ExtStatus"] != DBNull.Value && (CDataStrucMain.LineStatus)dgvRowDisplay["ExtStatus"] == CDataStrucMain.LineStatus.Busy)
                {
                    resultText.Append(" - ");
                    resultText.Append(CConstant.GetInstance.CL_ONTHEPHONE);
                }
                else if (dgvRowDisplay["ExtStatus"] != DBNull.Value && (CDataStrucMain.LineStatus)dgvRowDisplay["ExtStatus"] == CDataStrucMain.LineStatus.Ringing)
                {
                    resultText.Append(" - ");
                    resultText.Append(CConstant.GetInstance.CL_RINGING);
                }
                else if (dgvRowDisplay["FwdDND"] != null && !string.IsNullOrEmpty(dgvRowDisplay["FwdDND"].ToString()))
                {
                    var FwdDND = dgvRowDisplay["FwdDND"].ToString();
                    // "Forward" becomes the CL_FORWARD label alone. Any other value is shown as
                    // the label, ": " and the value, so "201" becomes CL_FORWARD + ": 201".
                    if (FwdDND == "Forward")
                    {
                        FwdDND = CConstant.GetInstance.CL_FORWARD;
                    }
                    else if (FwdDND != "Do Not Disturb")
                    {
                        FwdDND = CConstant.GetInstance.CL_FORWARD + ": " + FwdDND;
                    }    
                    
                    resultText.Append(" - ");
                    resultText.Append(FwdDND);
                }
                else
                {
                    // Nothing is appended, so the method returns an empty string.
                    resultText.Append("");
                }
            }
            catch (System.Exception ex)
            {
                // On an error the message goes to the console and the text built so far is
                // returned.
                Console.WriteLine("[CScreen.cs][GetContactDisplayStatusText] " + ex.Message);
                resultText.Append("");
            }

            return resultText.ToString();
        }


        #region SetupListViewTabControl

        /// <summary>
        /// Display the settings according to the configuration of the UI.
        /// </summary>
        /// <param name="visiblePanel"></param>
        private void SetupListViewTabControl(bool visiblePanel)
        {
            try
            {
                bool visibleGroupTab = false;

                // The group label and combo box are shown, and the group tab control is hidden.
                if (tableLayoutPanel8.Visible == false) { tableLayoutPanel8.Visible = true; }
                lbl_ContactGroupName.Visible = true;
                cb_ContactListGroup.Visible = true;
                tab_ContactListGroup.Visible = false;
                {
                    // Set the settings for listview mode.
                    EnabledListViewPanel(visiblePanel);
                }

                ///[Bug #75236] based on the CAOUC-616
                visibleGroupTab = false;

                // m_bIsListView switches dgvContactList_DragOver to its list-view highlighting
                // branch.
                m_bIsListView = true;
                // The compact-mode height and the normal-mode height both start from
                // tableLayoutPanel8's current height.
                heightAddedForCompact = tableLayoutPanel8.Height;
                m_heightAddedForNormalMode = heightAddedForCompact;
                if (visiblePanel & visibleGroupTab)
                {
                    m_heightAddedForNormalMode += tab_ContactListGroup.Height + 10;
                }
                if (!visiblePanel & visibleGroupTab)
                {
                    //Fix ctms 00250151
                    tableLayoutPanel8.Visible = false;
                    heightAddedForCompact = 0;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and any settings applied before the failure are kept.
                LoggerIF.CErrorLog.writeError(" [CScreen -SetupListViewTabControl] " + ex.Message.ToString());
            }
        }
        #endregion
    }
}
