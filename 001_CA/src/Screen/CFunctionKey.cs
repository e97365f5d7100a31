using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using Components.CForm;
using CA.CallControl;
using CA.Main;
using LoggerIF;

namespace CA.Function_Key
{
    /// <summary>
    /// The function key bar: twelve keys kept in the function key table (cadb_functionKey). Row 0
    /// holds the bar itself (Parameter: open at start, Label: docked at the top or bottom of the
    /// screen); rows 1..12 are the keys with their kind (Type), number (Parameter) and caption
    /// (Label). An extension key shows the extension's phone status. A key is set from its menu
    /// (right click): its kind, then its number and label.
    /// </summary>
    public class CFunctionKey : CABaseForm
    {
        /// <summary>Kinds of key (column Type).</summary>
        public enum FunctionKeyType
        {
            Bar = 0,
            Extension = 1,
            OneTouchDial = 2,
            DialBox = 3,
            ParkRetrieve = 4,
            GroupPage = 5,
            AccountCode = 6,
            Door = 7,
            ICDGroup = 8,
            Answer = 9,
            Release = 10,
            Hold = 11,
            Transfer = 12,
            Conference = 13,
            Redial = 14,
            None = 15
        }

        public delegate void ExtCall_Event(string strExtNum, int ascId);
        public delegate void MakeCall_Event(string strNumber);
        public delegate void HangUpCall_Event();
        public delegate void UpdateDialBox_Event(string strNumber);
        public delegate void ICDGroupCall_Event(string strICDGroupExtNumber);
        public delegate void AnswerCall_Event();

        private ExtCall_Event m_ExtCall;
        private MakeCall_Event m_MakeCall;
        private HangUpCall_Event m_HangUpCall;
        private UpdateDialBox_Event m_UpdateDialBox;
        private ICDGroupCall_Event m_ICDGroupCall;
        private AnswerCall_Event m_AnswerCall;

        /// <summary>The bar wants the main window in front.</summary>
        public event EventHandler CAActivate;
        /// <summary>A call key was pressed: the call window button (sender) for call e.Value1.</summary>
        public event EventHandler<EventArgs<string, string>> buttonClicked_Event;

        private const int KEY_COUNT = 12;
        private readonly Button[] m_Keys = new Button[KEY_COUNT];
        private FlowLayoutPanel pnlKeys;
        private Button btnClose;
        private ImageList m_ImageList;
        private CScreen m_Screen;
        private int m_ContactGroup;
        private SortOrder m_SortOrder;
        private bool m_bDoorphone = true;

        internal CFunctionKey(ImageList imageList, int iContactGroup, CScreen screen, SortOrder sortOrder)
        {
            m_ImageList = imageList;
            m_ContactGroup = iContactGroup;
            m_Screen = screen;
            m_SortOrder = sortOrder;
            InitializeComponent();
            PlaceBar();
            LoadKeys();
        }

        #region Registration
        public void Register_ExtCall(ExtCall_Event funcPointer) { m_ExtCall = funcPointer; }
        public void Register_MakeCall(MakeCall_Event funcPointer) { m_MakeCall = funcPointer; }
        public void Register_HangUpCall(HangUpCall_Event funcPointer) { m_HangUpCall = funcPointer; }
        public void Register_UpdateDialBox(UpdateDialBox_Event funcPointer) { m_UpdateDialBox = funcPointer; }
        public void Register_ICDGroupCall(ICDGroupCall_Event funcPointer) { m_ICDGroupCall = funcPointer; }
        public void Register_AnswerCall(AnswerCall_Event funcPointer) { m_AnswerCall = funcPointer; }
        #endregion

        private static DataTable KeyTable
        {
            get { return CDataBuffer.dtblFunctionKey; }
        }

        private bool IsAtBottom
        {
            get { return KeyTable != null && KeyTable.Rows.Count > 0 && KeyTable.Rows[0]["Label"].ToString() == "Bottom"; }
        }

        /// <summary>The bar spans the working area at its top (or bottom).</summary>
        private void PlaceBar()
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Width = area.Width;
            Location = new Point(area.Left, IsAtBottom ? area.Bottom - Height : area.Top);
        }

        /// <summary>
        /// Moves a window that would lie under the bar out of it (windows are placed by CMain).
        /// </summary>
        public void AdjustPositionForFunctionKey(ref Point ptLocation, Size szWindow)
        {
            if (!Visible || IsDisposed) return;
            Rectangle rcBar = Bounds;
            Rectangle rcWindow = new Rectangle(ptLocation, szWindow);
            if (!rcBar.IntersectsWith(rcWindow)) return;
            ptLocation.Y = IsAtBottom ? rcBar.Top - szWindow.Height : rcBar.Bottom;
        }

        private void LoadKeys()
        {
            for (int i = 0; i < KEY_COUNT; i++)
            {
                DataRow dr = KeyRow(i + 1);
                Button btn = m_Keys[i];
                btn.Tag = dr;
                btn.Text = dr == null ? string.Empty : dr["Label"].ToString();
                if (dr != null && string.IsNullOrEmpty(btn.Text)) btn.Text = (KindText(KeyType(dr)) + " " + dr["Parameter"]).Trim();
                // A key of no kind stays enabled: it is set from its menu.
                btn.Enabled = dr != null && (KeyType(dr) != FunctionKeyType.Door || m_bDoorphone);
                UpdateKeyStatus(btn);
            }
        }

        private static DataRow KeyRow(int iPosition)
        {
            if (KeyTable == null) return null;
            DataRow[] rows = KeyTable.Select("Position = " + iPosition);
            return rows.Length == 0 ? null : rows[0];
        }

        private static FunctionKeyType KeyType(DataRow dr)
        {
            int iType = dr["Type"] == DBNull.Value ? (int)FunctionKeyType.None : Convert.ToInt32(dr["Type"]);
            return Enum.IsDefined(typeof(FunctionKeyType), iType) ? (FunctionKeyType)iType : FunctionKeyType.None;
        }

        /// <summary>The name of a kind of key, shown on a key without a label and in the key menu.</summary>
        private static string KindText(FunctionKeyType type)
        {
            CConstant c = CConstant.GetInstance;
            string[] texts = { string.Empty, c.ES_EXTENSION.Trim(), c.LBL_ONETOUCHDIAL, c.DG_KEYMAKECALL, c.DG_KEYPARKRETRIEVE, c.DG_KEYGROUPPAGE, c.DG_KEYACCOUNT,
                c.DG_KEYDOOR, c.chkbox_ICDGroup, c.DG_KEYANSWER, c.DG_KEYRELEASE, c.DG_KEYHOLD, c.DG_KEYTRANSFER, c.DG_KEYCONFERENCE, c.DG_KEYREDIAL, c.LBL_NONE };
            return texts[(int)type];
        }

        /// <summary>The menu of a key (right click): the kinds it can be set to.</summary>
        private ContextMenuStrip KindMenu(Button btn)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (FunctionKeyType type in Enum.GetValues(typeof(FunctionKeyType)))
            {
                if (type == FunctionKeyType.Bar) continue;
                ToolStripItem item = menu.Items.Add(KindText(type));
                item.Name = type.ToString();
                item.Click += (s, e) => SetKey(btn, type);
            }
            return menu;
        }

        /// <summary>
        /// A kind was picked in the menu of a key: the key gets it, with the number (for the kinds
        /// that call or show one) and the label asked for; the table is saved when the bar closes.
        /// </summary>
        private void SetKey(Button btn, FunctionKeyType type)
        {
            DataRow dr = btn.Tag as DataRow;
            if (dr == null) return;
            string strTitle = KindText(type);
            string strParameter = string.Empty, strLabel = string.Empty;
            if (type <= FunctionKeyType.DialBox || type == FunctionKeyType.GroupPage || type == FunctionKeyType.ICDGroup)
            {
                strParameter = CFunctionKeyActions.Ask(strTitle, CConstant.GetInstance.CONF_AGM_NUMBER, KeyType(dr) == type ? dr["Parameter"].ToString() : string.Empty);
                if (strParameter == null) return;
            }
            if (type != FunctionKeyType.None)
            {
                strLabel = CFunctionKeyActions.Ask(strTitle, CConstant.GetInstance.CONF_AGM_NAME, KeyType(dr) == type ? dr["Label"].ToString() : string.Empty);
                if (strLabel == null) return;
            }
            dr["Type"] = (int)type;
            dr["Parameter"] = strParameter.Trim();
            dr["Label"] = strLabel.Trim();
            CDebugLog.writeInfo("[CFunctionKey] Key " + dr["Position"] + " set to " + type + " " + dr["Parameter"]);
            LoadKeys();
        }

        /// <summary>An extension key shows the phone status icon of its extension.</summary>
        private void UpdateKeyStatus(Button btn)
        {
            DataRow dr = btn.Tag as DataRow;
            btn.Image = null;
            if (dr == null || KeyType(dr) != FunctionKeyType.Extension || m_Screen == null) return;
            DataRow drContact = CScreen.SelectOwnOrNetworkComContact(dr["Parameter"].ToString(), CDataBuffer.OwnServerAscId);
            DataRow drRow = drContact ?? CDataBuffer.ContactListTableIndexer.FindFirstRow(CDataBuffer.OwnServerAscId, dr["Parameter"].ToString());
            if (drRow != null && drRow.Table.Columns.Contains("ExtStatus"))
            {
                btn.Image = m_Screen.GetPCPhoneStatus(drRow);
                btn.ImageAlign = ContentAlignment.MiddleLeft;
                btn.TextAlign = ContentAlignment.MiddleRight;
            }
        }

        /// <summary>The status of this extension changed.</summary>
        public void UpdateExtensionDataInfo(string strExtNumber)
        {
            if (InvokeRequired) { BeginInvoke(new Action<string>(UpdateExtensionDataInfo), strExtNumber); return; }
            foreach (Button btn in m_Keys)
            {
                DataRow dr = btn.Tag as DataRow;
                if (dr != null && KeyType(dr) == FunctionKeyType.Extension && dr["Parameter"].ToString() == strExtNumber) UpdateKeyStatus(btn);
            }
        }

        /// <summary>The extension left the contact list: its keys lose the status.</summary>
        public void RemoveExtensionDataInfo(string strExtNumber)
        {
            foreach (Button btn in m_Keys)
            {
                DataRow dr = btn.Tag as DataRow;
                if (dr != null && KeyType(dr) == FunctionKeyType.Extension && dr["Parameter"].ToString() == strExtNumber) btn.Image = null;
            }
        }

        public void OnChangeContactListDetails(object sender, EventArgs e)
        {
            if (IsDisposed) return;
            LoadKeys();
        }

        public void OnChangeExtensionListSortOrder(object sender, EventArgs e)
        {
            if (m_Screen != null) m_SortOrder = m_Screen.dgvContactList.SortOrder;
        }

        public void OnParentRefresh(object sender, DataGridViewCellEventArgs e)
        {
            if (IsDisposed) return;
            foreach (Button btn in m_Keys) UpdateKeyStatus(btn);
        }

        /// <summary>The PBX has door phones: the door keys work.</summary>
        public void SetDoorphoneButton()
        {
            m_bDoorphone = true;
            LoadKeys();
        }

        public void UnsetDoorphoneButton()
        {
            m_bDoorphone = false;
            LoadKeys();
        }

        private void Key_Click(object sender, EventArgs e)
        {
            DataRow dr = ((Button)sender).Tag as DataRow;
            if (dr == null) return;
            string strParameter = dr["Parameter"].ToString();
            CDebugLog.writeInfo("[CFunctionKey] Key " + dr["Position"] + " " + KeyType(dr) + " " + strParameter);
            switch (KeyType(dr))
            {
                case FunctionKeyType.Extension:
                case FunctionKeyType.OneTouchDial:
                    if (m_ExtCall != null && strParameter.Length > 0) m_ExtCall(strParameter, CDataBuffer.OwnServerAscId);
                    break;
                case FunctionKeyType.DialBox:
                    if (m_UpdateDialBox != null) m_UpdateDialBox(strParameter);
                    break;
                case FunctionKeyType.GroupPage:
                    if (m_MakeCall != null && strParameter.Length > 0) m_MakeCall(strParameter);
                    else CFunctionKeyActions.Paging(0);
                    break;
                case FunctionKeyType.ICDGroup:
                    if (m_ICDGroupCall != null) m_ICDGroupCall(strParameter);
                    break;
                case FunctionKeyType.Answer:
                    if (m_AnswerCall != null) m_AnswerCall();
                    break;
                case FunctionKeyType.Release:
                    if (m_HangUpCall != null) m_HangUpCall();
                    break;
                case FunctionKeyType.ParkRetrieve:
                    CFunctionKeyActions.ParkRetrieve();
                    break;
                case FunctionKeyType.AccountCode:
                    CFunctionKeyActions.AccountCode();
                    break;
                case FunctionKeyType.Door:
                    new Door();
                    break;
                case FunctionKeyType.Redial:
                    if (m_ExtCall != null && !string.IsNullOrEmpty(CDataBuffer.strLastDialedNum)) m_ExtCall(CDataBuffer.strLastDialedNum, CDataBuffer.OwnServerAscId);
                    break;
                case FunctionKeyType.Hold:
                    RaiseCallButton("tsHoldCall");
                    break;
                case FunctionKeyType.Transfer:
                    RaiseCallButton("tsTransferCall");
                    break;
                case FunctionKeyType.Conference:
                    RaiseCallButton("tsb_makeConference");
                    break;
            }
            if (CAActivate != null) CAActivate(this, EventArgs.Empty);
        }

        /// <summary>A call key works on the talking call through its call window's button.</summary>
        private void RaiseCallButton(string strButtonName)
        {
            string strCallId = CClsCallControl.FindSpecificCallType("Talking");
            if (string.IsNullOrEmpty(strCallId) || buttonClicked_Event == null) return;
            using (ToolStripButton tsBtn = new ToolStripButton())
            {
                tsBtn.Name = strButtonName;
                buttonClicked_Event(tsBtn, new EventArgs<string, string>(strCallId, string.Empty));
            }
        }

        private void InitializeComponent()
        {
            this.pnlKeys = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pnlKeys
            // 
            this.pnlKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlKeys.Name = "pnlKeys";
            this.pnlKeys.Padding = new System.Windows.Forms.Padding(2);
            for (int i = 0; i < KEY_COUNT; i++)
            {
                Button btn = new Button();
                btn.Name = "btnKey" + (i + 1);
                btn.Size = new System.Drawing.Size(96, 26);
                btn.Margin = new System.Windows.Forms.Padding(1);
                btn.Click += new System.EventHandler(this.Key_Click);
                btn.ContextMenuStrip = this.KindMenu(btn);
                this.m_Keys[i] = btn;
                this.pnlKeys.Controls.Add(btn);
            }
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(60, 32);
            this.btnClose.Text = CConstant.GetInstance.MBX_CLOSE;
            this.btnClose.Click += new System.EventHandler((s, e) => this.Close());
            // 
            // CFunctionKey
            // 
            this.ClientSize = new System.Drawing.Size(1200, 32);
            this.Controls.Add(this.pnlKeys);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CFunctionKey";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Function Keys";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Actions of the function keys and of the shortcut keys: park retrieve, group paging,
    /// account code and the time-service check.
    /// </summary>
    public static class CFunctionKeyActions
    {
        private static CInputBox m_OpenDialog = null;

        /// <summary>The connection went away: an open input of a key action is closed.</summary>
        public static void LANDisconnectedEvent()
        {
            if (m_OpenDialog != null && !m_OpenDialog.IsDisposed) m_OpenDialog.Close();
        }

        internal static string Ask(string strTitle, string strPrompt, string strDefault)
        {
            using (m_OpenDialog = new CInputBox(strTitle, strPrompt, strDefault))
            {
                string strResult = m_OpenDialog.ShowDialog() == DialogResult.OK ? m_OpenDialog.Value : null;
                m_OpenDialog = null;
                return strResult;
            }
        }

        /// <summary>The account code is put in front of the next number dialled.</summary>
        public static void AccountCode()
        {
            string strCode = Ask("Account Code", "Account code:", CDataBuffer.strAccountCode);
            if (strCode == null) return;
            CDataBuffer.strAccountCode = strCode.Trim();
            CDebugLog.writeInfo("[CFunctionKeyActions] Account code set");
        }

        /// <summary>Retrieves the call parked at the chosen park area.</summary>
        public static void ParkRetrieve()
        {
            string strDefault = CDataBuffer.lstParkDevice != null && CDataBuffer.lstParkDevice.Count > 0 ? CDataBuffer.lstParkDevice[0].areaNumber.ToString() : string.Empty;
            string strArea = Ask("Park Retrieve", "Park area number:", strDefault);
            int iArea;
            if (strArea == null || !int.TryParse(strArea.Trim(), out iArea)) return;
            int iDevice = iArea;
            if (CDataBuffer.lstParkDevice != null)
            {
                foreach (CDataStructGetListMember.ParkDevice park in CDataBuffer.lstParkDevice)
                {
                    if (park.areaNumber == iArea) { iDevice = park.parkDevID; break; }
                }
            }
            CDebugLog.writeInfo("[CFunctionKeyActions] Park retrieve area " + iArea);
            if (!CClientEngineClientIF.ParkRetrieve(iDevice, string.Empty, CDataBuffer.strExt)) ParkRetrieveResult(false);
        }

        /// <summary>Result of the park retrieve; a failure is shown.</summary>
        public static void ParkRetrieveResult(bool bSuccess)
        {
            if (!bSuccess)
            {
                Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, Components.CDialog.CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, Components.CDialog.CMessageBox.iconType.Error);
            }
        }

        /// <summary>Pages the paging group with this index of the PBX list.</summary>
        public static void Paging(int index)
        {
            if (CDataBuffer.lstPagingGroup == null || index < 0 || index >= CDataBuffer.lstPagingGroup.Count) return;
            string strGroup = CDataBuffer.lstPagingGroup[index].deviceNumber;
            CDebugLog.writeInfo("[CFunctionKeyActions] Paging " + strGroup);
            CDataBuffer.MakeCall(CDataBuffer.strExt, strGroup);
        }

        /// <summary>The PBX clock or time service changed: the time service is read again.</summary>
        public static void SetTimeService_Validation()
        {
            CA.Login.CAcqInfoFrmPBX.callGetTimeService();
        }
    }

    /// <summary>
    /// Opens the door of the door phone the own phone is talking to; made and left, its
    /// construction is the whole action (the request runs on a worker thread).
    /// </summary>
    public class Door
    {
        public Door()
        {
            string strCallId = CClsCallControl.FindSpecificCallType("Talking");
            if (string.IsNullOrEmpty(strCallId))
            {
                CDebugLog.writeInfo("[Door] No talking call to open the door for.");
                return;
            }
            Thread thread = new Thread(() =>
            {
                CDebugLog.writeInfo("[Door] Open door of call " + strCallId);
                CClientEngineClientIF.DoorOpen(CDataBuffer.strExt, strCallId);
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
