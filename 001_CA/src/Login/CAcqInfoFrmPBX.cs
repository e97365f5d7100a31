using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using CA.Login.AcqStruc;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CForm;
using LoggerIF;

namespace CA.Login
{
    /// <summary>
    /// The progress screen shown after login and the driver of the PBX data acquisition. The
    /// acquisition is a fixed list of steps (the head requests of the driver itself, then the
    /// AcqStruc steps in order). Each step sends its request; CMain's reply handlers report every
    /// reply with AcquisitionResultHandle, which moves the list on. A false return from
    /// AcquisitionResultHandle tells CMain that the acquisition failed.
    /// </summary>
    public partial class CAcqInfoFrmPBX : CABaseForm
    {
        #region Types

        /// <summary>What a step's request gave: sent (wait for its reply), failed, or nothing to wait for.</summary>
        public enum AcqAPIReqCase
        {
            CSTA_OK,
            CSTA_NG,
            NextAPI
        }

        /// <summary>The requests whose replies CMain reports under their own name.</summary>
        public enum CAPBXAcqInfoAPIList
        {
            GetSystemInformation,
            GetSystemID,
            GetAlltenantSpeedDialRevision,
            GetAllTenantSystemSpeedDial,
            GetSystemSpeedDial,
            GetIncomingGroupMember,
            GetVMGroupMember,
            GetBroadcastGroupMember,
            GetUMGroupMember,
            GetCOSSettingList,
            GetCOSNo,
            GetCentralizedVMList,
            GetPbxNumber,
            GetDeviceLocation,
            GetNetworkInterfaceDeviceList,
            StartMonitor
        }

        /// <summary>
        /// Keeps the speed-dial tenants fetched in the running acquisition, so that the tenant step
        /// asks for each tenant once; a speed-dial change during the acquisition starts them over.
        /// </summary>
        public class CAcqHelper
        {
            internal readonly List<int> m_FetchedTenants = new List<int>();

            public void ReInitialiseSpeedDial()
            {
                lock (m_FetchedTenants)
                {
                    m_FetchedTenants.Clear();
                }
                CDataBuffer.SpeedDialRevision = null;
                CDebugLog.writeInfo("[Acq] Speed dial changed during acquisition: every tenant is read again.");
            }
        }

        #endregion

        #region Static state

        private static CAcqInfoFrmPBX m_Instance = null;

        /// <summary>Set by the Cancel button (and by a failed step); the reply handlers then end the acquisition.</summary>
        public static bool boStopAcqPBXInfo = false;

        /// <summary>The latest revisions of the PBX lists (from GetSystemInformation).</summary>
        public static string[] strTemp = null;
        public static string[] tempCurrRevision = null;
        /// <summary>The latest speed-dial revision of each tenant (from GetAllTenantSpeedDialRevision).</summary>
        public static string[] TempSpeedDialRevision = null;

        public static CAcqHelper m_AcqHelper = null;

        public static CAcqInfoFrmPBX GetInstance
        {
            get { return m_Instance; }
        }

        #endregion

        #region Instance state

        public event EventHandler acquiredSuccess;
        public event EventHandler logoutEvent;

        private readonly List<IBaseAcqAPICall> m_Steps = new List<IBaseAcqAPICall>();
        private int m_CurrentStep = -1;
        private int m_MemberReplies = 0;
        private bool m_Running = false;

        #endregion

        public CAcqInfoFrmPBX()
        {
            InitializeComponent();
            m_Instance = this;
            InitLanguage();
        }

        public override void InitLanguage()
        {
            btnCancel.Text = "Cancel";
        }

        #region Progress display

        /// <summary>Clears the screen for a new login: empty bar, "Connecting", Cancel enabled.</summary>
        public void InitAcqFrm()
        {
            boStopAcqPBXInfo = false;
            m_Running = false;
            m_CurrentStep = -1;
            pbAcquisition.Minimum = 0;
            pbAcquisition.Maximum = 100;
            pbAcquisition.Value = 0;
            lblStatus.Text = "Connecting";
            btnCancel.Enabled = true;
        }

        /// <summary>Sets the progress bar's step count (the network acquisition sets its own).</summary>
        public void InitProgressBarStep(int iStepCount)
        {
            RunOnUI(delegate
            {
                pbAcquisition.Minimum = 0;
                pbAcquisition.Maximum = Math.Max(1, iStepCount);
                pbAcquisition.Value = 0;
            });
        }

        /// <summary>Moves the bar one step on (the CA-server chain reports each of its steps).</summary>
        public void NotifyAcqProgress()
        {
            RunOnUI(delegate
            {
                if (pbAcquisition.Value < pbAcquisition.Maximum)
                {
                    pbAcquisition.Value++;
                }
            });
        }

        public void updateLabel(string strText)
        {
            CDebugLog.writeInfo("[Acq] " + strText);
            RunOnUI(delegate { lblStatus.Text = strText; });
        }

        /// <summary>
        /// The PBX part is done (bAll false: the network servers may follow) or everything is
        /// (bAll true: the bar is full and the acquisition is over).
        /// </summary>
        public void NotifySuccess(bool bAll)
        {
            RunOnUI(delegate
            {
                if (bAll)
                {
                    m_Running = false;
                    pbAcquisition.Value = pbAcquisition.Maximum;
                    lblStatus.Text = "Completed";
                    btnCancel.Enabled = false;
                }
                else
                {
                    lblStatus.Text = "PBX information acquired";
                }
            });
        }

        /// <summary>
        /// A step CMain handles itself (extension data, time service, speed dial paging) reports
        /// here. The bar is moved to at least iStep of the acquisition's steps; a failure marks the
        /// acquisition stopped. The time service step, whose reply CMain does not hand to
        /// AcquisitionResultHandle, moves on to the next step on success.
        /// </summary>
        public static void updateProgressBar(int iStep, bool bSuccess)
        {
            CAcqInfoFrmPBX frm = m_Instance;
            if (frm == null)
            {
                return;
            }
            frm.RunOnUI(delegate
            {
                int value = Math.Min(Math.Max(iStep, frm.pbAcquisition.Value), frm.pbAcquisition.Maximum);
                frm.pbAcquisition.Value = value;
                if (!bSuccess)
                {
                    frm.lblStatus.Text = "Acquisition failed";
                }
            });
            if (!bSuccess)
            {
                frm.m_Running = false;
                return;
            }
            if (frm.m_Running && frm.CurrentStep is GetTimeService)
            {
                if (!frm.RunNextStep())
                {
                    CErrorLog.writeError("[Acq] the step after the time service failed");
                }
            }
        }

        private void RunOnUI(MethodInvoker action)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The replies still on their way end the acquisition (CMain checks this flag); a step
            // sent afterwards is not sent.
            boStopAcqPBXInfo = true;
            btnCancel.Enabled = false;
            lblStatus.Text = "Cancelling";
            CDebugLog.writeInfo("[Acq] Cancel clicked");
        }

        #endregion

        #region Acquisition driver

        private IBaseAcqAPICall CurrentStep
        {
            get
            {
                return (m_CurrentStep >= 0 && m_CurrentStep < m_Steps.Count) ? m_Steps[m_CurrentStep] : null;
            }
        }

        /// <summary>
        /// The steps in order: the system information, system ID and speed-dial revisions the
        /// steps' cache checks need, then the 32 AcqStruc steps. In server mode the voice-mail
        /// list's reply hands over to the CA-server chain (CAcqInfoFrmServer), whose end reports
        /// StartMonitor and lets the list go on. The time service ends the PBX part (CMain then
        /// checks for network servers), except for a supervisor, whose ICD group list ends it.
        /// </summary>
        private void BuildSteps()
        {
            m_Steps.Clear();
            m_Steps.Add(new HeadGetSystemInformation());
            m_Steps.Add(new HeadGetSystemID());
            m_Steps.Add(new HeadGetSpeedDialRevision());
            m_Steps.Add(new GetTrunkGroupList());
            m_Steps.Add(new GetTrunkGroupMember());
            m_Steps.Add(new GetExtensionGroupList());
            m_Steps.Add(new GetExtensionGroupMember());
            m_Steps.Add(new GetFeatureList());
            m_Steps.Add(new GetIncomingGroupList());
            m_Steps.Add(new GetIncomingGroupMember());
            m_Steps.Add(new GetVMGroupList());
            m_Steps.Add(new GetVMGroupMember());
            m_Steps.Add(new GetBroadcastGroupList());
            m_Steps.Add(new GetBroadcastGroupMember());
            m_Steps.Add(new GetSystemSpeedDial());
            m_Steps.Add(new GetAllTenantSpeedDial());
            m_Steps.Add(new GetParkDevice());
            m_Steps.Add(new GetPagingGroup());
            m_Steps.Add(new GetExternalPager());
            m_Steps.Add(new GetDoorPhoneList());
            m_Steps.Add(new GetExternalSensorList());
            m_Steps.Add(new GetSVMList());
            m_Steps.Add(new GetCentralizedVMList());
            m_Steps.Add(new GetMessageWaiting());
            m_Steps.Add(new GetAgentLoginStatus());
            m_Steps.Add(new GetCALoginState());
            m_Steps.Add(new GetPbxNumber());
            // The own COS number first: the COS settings' reply takes the feature flags of that COS.
            m_Steps.Add(new GetCOSNo());
            m_Steps.Add(new GetCOSSettingList());
            m_Steps.Add(new GetAllAbsentMessage());
            m_Steps.Add(new GetAllSxdpMasterExtension());
            m_Steps.Add(new GetAllFwdDnd());
            m_Steps.Add(new StartCAMonitor());
            m_Steps.Add(new GetTimeService());
            m_Steps.Add(new GetCAEnabledICDGroupList());
        }

        /// <summary>Starts the acquisition with the first step.</summary>
        public void Acquisition_PBX_Info()
        {
            BuildSteps();
            m_AcqHelper = new CAcqHelper();
            m_CurrentStep = -1;
            m_MemberReplies = 0;
            m_Running = true;
            boStopAcqPBXInfo = false;
            CClientEngineClientIF.IsAcquisitionState = true;
            RunOnUI(delegate
            {
                pbAcquisition.Minimum = 0;
                pbAcquisition.Maximum = m_Steps.Count;
                pbAcquisition.Value = 0;
            });
            CDebugLog.writeInfo("[Acq] PBX acquisition started, " + m_Steps.Count + " steps");
            if (!RunNextStep())
            {
                CErrorLog.writeError("[Acq] the first acquisition request failed");
                m_Running = false;
                if (GetCMain() != null && GetCMain().IsHandleCreated)
                {
                    GetCMain().BeginInvoke(new MethodInvoker(FailFromDriver));
                }
            }
        }

        /// <summary>
        /// Sends the following steps until one waits for a reply. False when a request failed or
        /// the acquisition was cancelled.
        /// </summary>
        private bool RunNextStep()
        {
            while (true)
            {
                if (boStopAcqPBXInfo)
                {
                    return false;
                }
                m_CurrentStep++;
                m_MemberReplies = 0;
                IBaseAcqAPICall step = CurrentStep;
                if (step == null)
                {
                    // Every step has answered; the last ones end the acquisition through CMain.
                    m_Running = false;
                    return true;
                }
                NotifyAcqProgress();
                AcqAPIReqCase rtn = step.MakeAcqCSTACall();
                if (rtn == AcqAPIReqCase.CSTA_OK)
                {
                    return true;
                }
                if (rtn == AcqAPIReqCase.CSTA_NG)
                {
                    CErrorLog.writeError("[Acq] request of step " + step.GetType().Name + " failed");
                    m_Running = false;
                    return false;
                }
            }
        }

        public bool AcquisitionResultHandle(CAPBXAcqInfoAPIList api, CDataStrucMain.RequestCommonResult result)
        {
            return AcquisitionResultHandle(api, result, null);
        }

        /// <summary>
        /// A reply during the acquisition. A failed reply fails the acquisition (false). The
        /// member steps that send one request per group wait for all their replies; the speed-dial
        /// tenant step asks for the next tenant; the CA-server chain's end (StartMonitor) and every
        /// other reply move on to the next step.
        /// </summary>
        public bool AcquisitionResultHandle(CAPBXAcqInfoAPIList api, CDataStrucMain.RequestCommonResult result, object data)
        {
            if (!m_Running)
            {
                // Late replies after the end (or after a failure) change nothing.
                return !boStopAcqPBXInfo;
            }
            if (boStopAcqPBXInfo)
            {
                m_Running = false;
                return false;
            }
            if (result == CDataStrucMain.RequestCommonResult.RequestFail)
            {
                CErrorLog.writeError("[Acq] " + api + " failed in step " + (CurrentStep == null ? "-" : CurrentStep.GetType().Name));
                m_Running = false;
                return false;
            }

            IBaseAcqAPICall step = CurrentStep;
            if (step is GetIncomingGroupMember)
            {
                AcqAPIReqCase rtn = step.PBXDataReply(result, data);
                if (rtn == AcqAPIReqCase.CSTA_NG)
                {
                    m_Running = false;
                    return false;
                }
                return rtn == AcqAPIReqCase.CSTA_OK ? true : RunNextStep();
            }
            if (step is GetVMGroupMember || step is GetBroadcastGroupMember)
            {
                int groups = step is GetVMGroupMember
                    ? (CDataBuffer.lstVMGroupList == null ? 0 : CDataBuffer.lstVMGroupList.Count)
                    : (CDataBuffer.lstBroadcastGroupList == null ? 0 : CDataBuffer.lstBroadcastGroupList.Count);
                m_MemberReplies++;
                if (m_MemberReplies < groups)
                {
                    return true;
                }
                return RunNextStep();
            }
            if (step is GetAllTenantSpeedDial && api == CAPBXAcqInfoAPIList.GetSystemSpeedDial && !CDataBuffer.boIsServerMode)
            {
                // One tenant has come; the step then asks for the next one or ends.
                CDataStructGetListMember.GetSystemSpeedDial reply = data as CDataStructGetListMember.GetSystemSpeedDial;
                if (reply != null && m_AcqHelper != null)
                {
                    lock (m_AcqHelper.m_FetchedTenants)
                    {
                        if (!m_AcqHelper.m_FetchedTenants.Contains(reply.tenantNo))
                        {
                            m_AcqHelper.m_FetchedTenants.Add(reply.tenantNo);
                        }
                    }
                }
                AcqAPIReqCase rtn = step.MakeAcqCSTACall();
                if (rtn == AcqAPIReqCase.CSTA_NG)
                {
                    m_Running = false;
                    return false;
                }
                return rtn == AcqAPIReqCase.CSTA_OK ? true : RunNextStep();
            }
            if (step is GetSVMList && CDataBuffer.boIsServerMode && api != CAPBXAcqInfoAPIList.StartMonitor)
            {
                // The voice-mail list's reply started the CA-server chain; its end comes as StartMonitor.
                return true;
            }
            return RunNextStep();
        }

        /// <summary>The acquisition could not start: CMain ends it as a failed one.</summary>
        private void FailFromDriver()
        {
            CMain main = GetCMain();
            if (main != null)
            {
                main.CAProgressingBar_acquiredFail();
            }
        }

        private CMain GetCMain()
        {
            return Parent == null ? null : Parent.FindForm() as CMain;
        }

        /// <summary>Raised when the whole acquisition has ended well (the network part included).</summary>
        internal void RaiseAcquiredSuccess()
        {
            if (acquiredSuccess != null)
            {
                acquiredSuccess(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Helpers used by the steps and CMain

        public static AcqAPIReqCase AcqAPIReqCaseConverter(bool boResult)
        {
            return boResult ? AcqAPIReqCase.CSTA_OK : AcqAPIReqCase.CSTA_NG;
        }

        /// <summary>The revisions of a reply as "r0,r1,...".</summary>
        public static string GetRevisionsStr(List<int> revision)
        {
            if (revision == null)
            {
                return string.Empty;
            }
            return string.Join(",", revision.ConvertAll(r => r.ToString()).ToArray());
        }

        /// <summary>
        /// True when the PBX list at this revision index has changed since the revisions saved at
        /// the last acquisition (or nothing was saved), so it must be read from the PBX again.
        /// </summary>
        public static bool IsAcqInforRequire(int index)
        {
            string[] saved = CDataBuffer.Revision;
            string[] latest = strTemp;
            if (saved == null || latest == null || index < 0 || index >= saved.Length || index >= latest.Length)
            {
                return true;
            }
            return saved[index].Trim() != latest[index].Trim();
        }

        public static bool IsAcqInforRequire(string index)
        {
            int i;
            return !int.TryParse(index, out i) || IsAcqInforRequire(i);
        }

        /// <summary>True when speed-dial tenant 1..8 must be read from the PBX in this acquisition.</summary>
        public static bool IsTenantSpeedDialAcqRequire(int tenant)
        {
            if (m_AcqHelper != null)
            {
                lock (m_AcqHelper.m_FetchedTenants)
                {
                    if (m_AcqHelper.m_FetchedTenants.Contains(tenant))
                    {
                        return false;
                    }
                }
            }
            string[] saved = CDataBuffer.SpeedDialRevision;
            string[] latest = TempSpeedDialRevision;
            int i = tenant - 1;
            if (saved == null || latest == null || i < 0 || i >= saved.Length || i >= latest.Length)
            {
                return true;
            }
            return saved[i].Trim() != latest[i].Trim();
        }

        /// <summary>The first tenant from iStart on that must be read, or MAX_NCP_SPEEDDIAL + 1 when none.</summary>
        public static int GetNextSpeedDialNumber(int iStart)
        {
            for (int i = Math.Max(1, iStart); i <= GetAllTenantSpeedDial.MAX_NCP_SPEEDDIAL; i++)
            {
                if (IsTenantSpeedDialAcqRequire(i))
                {
                    return i;
                }
            }
            return GetAllTenantSpeedDial.MAX_NCP_SPEEDDIAL + 1;
        }

        /// <summary>
        /// The rows of a cached PBX list table as the engine's list items: each column fills the
        /// item's field of the same name. Null when the table is empty or a row can't be read (the
        /// steps then ask the PBX).
        /// </summary>
        public static List<T> CopyToCDataBuffer<T>(DataTable table, List<T> list) where T : new()
        {
            if (table == null || table.Rows.Count == 0)
            {
                return null;
            }
            try
            {
                List<T> result = new List<T>();
                foreach (DataRow row in table.Rows)
                {
                    T item = new T();
                    object boxed = item;
                    foreach (DataColumn col in table.Columns)
                    {
                        object value = row[col];
                        if (value == DBNull.Value)
                        {
                            continue;
                        }
                        FieldInfo field = typeof(T).GetField(col.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                        if (field != null)
                        {
                            field.SetValue(boxed, ConvertTo(value, field.FieldType));
                            continue;
                        }
                        PropertyInfo prop = typeof(T).GetProperty(col.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                        if (prop != null && prop.CanWrite)
                        {
                            prop.SetValue(boxed, ConvertTo(value, prop.PropertyType), null);
                        }
                    }
                    result.Add((T)boxed);
                }
                return result;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[Acq][CopyToCDataBuffer] " + table.TableName + ": " + ex.Message);
                return null;
            }
        }

        private static object ConvertTo(object value, Type type)
        {
            if (type.IsEnum)
            {
                return value is string ? Enum.Parse(type, (string)value) : Enum.ToObject(type, Convert.ToInt32(value));
            }
            if (type == typeof(bool) && !(value is bool))
            {
                string s = value.ToString();
                int n;
                return int.TryParse(s, out n) ? n != 0 : bool.Parse(s);
            }
            return Convert.ChangeType(value, type);
        }

        /// <summary>
        /// Marks the PBX extensions of the contact list as complete (their data now comes with
        /// the acquisition).
        /// </summary>
        public static void updateExtFlag()
        {
            DataTable contacts = CDataBuffer.dtblContactList;
            if (contacts == null || !contacts.Columns.Contains("Ext_Flag"))
            {
                return;
            }
            foreach (DataRow row in contacts.Rows)
            {
                if (row.RowState != DataRowState.Deleted && !Equals(row["Ext_Flag"], (int)CEnum.Complete.Complete))
                {
                    row["Ext_Flag"] = (int)CEnum.Complete.Complete;
                }
            }
        }

        /// <summary>
        /// Asks the PBX for the device data (forwarding, absent message, message waiting) of the
        /// given extensions. With no list, the operator console's switchboard asks for every other
        /// extension of the PBX; other modes ask for nothing more.
        /// </summary>
        public static void callGetExtDevData(List<string> lstExt)
        {
            if (lstExt == null)
            {
                lstExt = new List<string>();
                if ((CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                    && GlobalData.CAcqInfo.ExtensionGroupMemberDictionary != null)
                {
                    foreach (string ext in GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.Keys)
                    {
                        if (ext != CDataBuffer.strExt)
                        {
                            lstExt.Add(ext);
                        }
                    }
                }
            }
            foreach (string ext in lstExt)
            {
                if (!CClientEngineClientIF.GetExtDevData(ext))
                {
                    CErrorLog.writeError("[Acq][callGetExtDevData] request failed for " + ext);
                }
            }
        }

        /// <summary>Asks for the time service mode of the own extension's tenant.</summary>
        public static void callGetTimeService()
        {
            int tenant = 1;
            if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary != null
                && GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(CDataBuffer.strExt)
                && CDataBuffer.lstGetExtensionGroupList != null)
            {
                CDataStructGetListMember.ExtensionGroupMember own = GlobalData.CAcqInfo.ExtensionGroupMemberDictionary[CDataBuffer.strExt];
                foreach (var group in CDataBuffer.lstGetExtensionGroupList)
                {
                    if (own != null && group.extGroupNo == own.extGroupNo)
                    {
                        tenant = group.tenantNo;
                    }
                }
            }
            if (!CClientEngineClientIF.GetTimeService(tenant))
            {
                CErrorLog.writeError("[Acq][callGetTimeService] request failed");
            }
        }

        #endregion

        #region Head steps (the driver's own requests)

        /// <summary>System information: PBX type, versions and the list revisions the cache checks use.</summary>
        private class HeadGetSystemInformation : IBaseAcqAPICall
        {
            public AcqAPIReqCase MakeAcqCSTACall()
            {
                GetInstance.updateLabel("Retrieving GetSystemInformation");
                return AcqAPIReqCaseConverter(CClientEngineClientIF.GetSystemInformation());
            }

            public AcqAPIReqCase PBXDataReply(CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
            {
                return AcqAPIReqCase.NextAPI;
            }
        }

        private class HeadGetSystemID : IBaseAcqAPICall
        {
            public AcqAPIReqCase MakeAcqCSTACall()
            {
                GetInstance.updateLabel("Retrieving GetSystemID");
                return AcqAPIReqCaseConverter(CClientEngineClientIF.GetSystemID());
            }

            public AcqAPIReqCase PBXDataReply(CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
            {
                return AcqAPIReqCase.NextAPI;
            }
        }

        /// <summary>The speed-dial revision of every tenant, for the tenant step's cache check.</summary>
        private class HeadGetSpeedDialRevision : IBaseAcqAPICall
        {
            public AcqAPIReqCase MakeAcqCSTACall()
            {
                GetInstance.updateLabel("Retrieving GetAllTenantSpeedDialRevision");
                return AcqAPIReqCaseConverter(CClientEngineClientIF.GetSystemSpeedDialRevision(CDataStrucServerInfor.serverType.ownServer));
            }

            public AcqAPIReqCase PBXDataReply(CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
            {
                return AcqAPIReqCase.NextAPI;
            }
        }

        #endregion
    }
}
