using System;
using System.Collections.Generic;
using System.Data;

using ClientEngine.DataStructure;

namespace CA.Outside_Line_Setting
{
    /// <summary>
    /// Data of the Outside Line (trunk) group screen: the trunk groups of the PBX and, per group,
    /// a table (named by the group number) with one row per outside line: its device number,
    /// CO number, name, line state and service state. The line state comes from the phone
    /// system's line status events (the whole list at start, single lines later); a line that
    /// goes out of or back into service is reported by its device number.
    /// </summary>
    public class COutsideLineGroupDataManager
    {
        public const string COL_DEVICE = "DeviceNo";
        public const string COL_CONO = "CONo";
        public const string COL_NAME = "Name";
        public const string COL_GROUP = "GroupNo";
        public const string COL_LINESTATUS = "LineStatus";
        public const string COL_INSERVICE = "InService";

        private static COutsideLineGroupDataManager m_Instance = null;
        private static readonly object m_InstanceLock = new object();

        /// <summary>
        /// True while the screen loads or is open, so the main window passes replies on to it.
        /// </summary>
        public bool IsOutsideLineAcqData = false;

        private List<CDataStructGetListMember.TrunkGroupList> m_OutsideLineGroupList = new List<CDataStructGetListMember.TrunkGroupList>();
        private List<CDataStructGetListMember.TrunkGroupMember> m_OutsideLineGroupMember = new List<CDataStructGetListMember.TrunkGroupMember>();
        private List<CDataStrucPBXEvent.LineStatusEventMember> m_OutsideLineGroupMemberStatus = null;
        private List<int> m_lstOutOfService = new List<int>();
        private int m_OutsideLineGroupMemberInService = -1;
        private int m_OutsideLineGroupMemberOutService = -1;
        private DataSet m_DtSetOutsideLineGroup = new DataSet("OutsideLine");
        private int m_LastSelectedGroup = 1;
        private readonly object m_Locker = new object();

        public static COutsideLineGroupDataManager GetInstance
        {
            get
            {
                lock (m_InstanceLock)
                {
                    if (m_Instance == null)
                    {
                        m_Instance = new COutsideLineGroupDataManager();
                    }
                    return m_Instance;
                }
            }
        }

        /// <summary>
        /// Trunk groups; the first one is selected when the selected group is not among them.
        /// </summary>
        public List<CDataStructGetListMember.TrunkGroupList> OutsideLineGroupList
        {
            get { return m_OutsideLineGroupList; }
            set
            {
                m_OutsideLineGroupList = value ?? new List<CDataStructGetListMember.TrunkGroupList>();
                if (m_OutsideLineGroupList.Count > 0 && !m_OutsideLineGroupList.Exists(g => g.trunkGroupNo == m_LastSelectedGroup))
                {
                    m_LastSelectedGroup = m_OutsideLineGroupList[0].trunkGroupNo;
                }
            }
        }

        /// <summary>
        /// Lines of the selected group; setting it builds the group's table afresh.
        /// </summary>
        public List<CDataStructGetListMember.TrunkGroupMember> OutsideLineGroupMember
        {
            get { return m_OutsideLineGroupMember; }
            set
            {
                m_OutsideLineGroupMember = value ?? new List<CDataStructGetListMember.TrunkGroupMember>();
                lock (m_Locker)
                {
                    string strTable = m_LastSelectedGroup.ToString();
                    if (m_DtSetOutsideLineGroup.Tables.Contains(strTable))
                    {
                        m_DtSetOutsideLineGroup.Tables.Remove(strTable);
                    }
                    DataTable dtbl = CreateGroupTable(strTable);
                    foreach (CDataStructGetListMember.TrunkGroupMember member in m_OutsideLineGroupMember)
                    {
                        if (dtbl.Rows.Find(member.deviceNumber) != null)
                        {
                            continue;
                        }
                        DataRow row = dtbl.NewRow();
                        row[COL_DEVICE] = member.deviceNumber;
                        row[COL_CONO] = member.coNo;
                        row[COL_NAME] = member.memberName;
                        row[COL_GROUP] = member.trunkGroupNo;
                        dtbl.Rows.Add(row);
                    }
                    m_DtSetOutsideLineGroup.Tables.Add(dtbl);
                }
            }
        }

        public List<CDataStrucPBXEvent.LineStatusEventMember> OutsideLineGroupMemberStatus
        {
            get { return m_OutsideLineGroupMemberStatus; }
            set { m_OutsideLineGroupMemberStatus = value; }
        }

        /// <summary>
        /// Device number of the line that came back into service last.
        /// </summary>
        public int OutsideLineGroupMemberInService
        {
            get { return m_OutsideLineGroupMemberInService; }
            set
            {
                m_OutsideLineGroupMemberInService = value;
                m_lstOutOfService.Remove(value);
            }
        }

        /// <summary>
        /// Device number of the line that went out of service last.
        /// </summary>
        public int OutsideLineGroupMemberOutService
        {
            get { return m_OutsideLineGroupMemberOutService; }
            set
            {
                m_OutsideLineGroupMemberOutService = value;
                if (!m_lstOutOfService.Contains(value))
                {
                    m_lstOutOfService.Add(value);
                }
            }
        }

        public DataSet DtSetOutsideLineGroup
        {
            get { return m_DtSetOutsideLineGroup; }
        }

        /// <summary>
        /// Table of the selected group, or null before its lines arrived.
        /// </summary>
        public DataTable DtOutsideLineGroupMember
        {
            get
            {
                string strTable = m_LastSelectedGroup.ToString();
                return m_DtSetOutsideLineGroup.Tables.Contains(strTable) ? m_DtSetOutsideLineGroup.Tables[strTable] : null;
            }
        }

        public int LastSelectedGroup
        {
            get { return m_LastSelectedGroup; }
            set { m_LastSelectedGroup = value; }
        }

        private static DataTable CreateGroupTable(string strName)
        {
            DataTable dtbl = new DataTable(strName);
            dtbl.Columns.Add(COL_DEVICE, typeof(int));
            dtbl.Columns.Add(COL_CONO, typeof(int));
            dtbl.Columns.Add(COL_NAME, typeof(string));
            dtbl.Columns.Add(COL_GROUP, typeof(int));
            dtbl.Columns.Add(COL_LINESTATUS, typeof(CDataStrucMain.LineStatus)).DefaultValue = CDataStrucMain.LineStatus.Idle;
            dtbl.Columns.Add(COL_INSERVICE, typeof(bool)).DefaultValue = true;
            dtbl.PrimaryKey = new DataColumn[] { dtbl.Columns[COL_DEVICE] };
            return dtbl;
        }

        /// <summary>
        /// Applies the in/out-of-service lines known so far to the selected group's table.
        /// </summary>
        public void UpdateServiceStatusForOutsideLine()
        {
            lock (m_Locker)
            {
                DataTable dtbl = DtOutsideLineGroupMember;
                if (dtbl == null)
                {
                    return;
                }
                foreach (DataRow row in dtbl.Rows)
                {
                    row[COL_INSERVICE] = !m_lstOutOfService.Contains((int)row[COL_DEVICE]);
                }
            }
        }

        /// <summary>
        /// Applies the stored line status list to the selected group's table.
        /// </summary>
        public void UpdateCallStatusForOutsideLine()
        {
            if (m_OutsideLineGroupMemberStatus != null)
            {
                UpdateCallStatusForOutsideLine(m_OutsideLineGroupMemberStatus);
            }
        }

        /// <summary>
        /// Applies line states of an event to the selected group's table (lines of other groups
        /// are not in it and are skipped).
        /// </summary>
        public void UpdateCallStatusForOutsideLine(List<CDataStrucPBXEvent.LineStatusEventMember> member)
        {
            if (member == null)
            {
                return;
            }
            lock (m_Locker)
            {
                DataTable dtbl = DtOutsideLineGroupMember;
                if (dtbl == null)
                {
                    return;
                }
                foreach (CDataStrucPBXEvent.LineStatusEventMember line in member)
                {
                    DataRow row = dtbl.Rows.Find(line.deviceID);
                    if (row == null)
                    {
                        continue;
                    }
                    switch (line.lineStatusInfo)
                    {
                        case CDataStrucMain.LineStatus.LINESTATUS_INSERVICE:
                            row[COL_INSERVICE] = true;
                            break;
                        case CDataStrucMain.LineStatus.LINESTATUS_OUTOFSERVICE:
                            row[COL_INSERVICE] = false;
                            break;
                        default:
                            row[COL_LINESTATUS] = line.lineStatusInfo;
                            break;
                    }
                }
            }
        }

        public void UpdateInServiceStatusForOutsideLine(int member)
        {
            SetService(member, true);
        }

        public void UpdateOutServiceStatusForOutsideLine(int member)
        {
            SetService(member, false);
        }

        private void SetService(int member, bool bInService)
        {
            lock (m_Locker)
            {
                DataTable dtbl = DtOutsideLineGroupMember;
                DataRow row = dtbl == null ? null : dtbl.Rows.Find(member);
                if (row != null)
                {
                    row[COL_INSERVICE] = bInService;
                }
            }
        }

        /// <summary>
        /// Drops the lines of the selected group before another group is loaded.
        /// </summary>
        public void ClearOutsideLineGroupMember()
        {
            lock (m_Locker)
            {
                m_OutsideLineGroupMember = new List<CDataStructGetListMember.TrunkGroupMember>();
                string strTable = m_LastSelectedGroup.ToString();
                if (m_DtSetOutsideLineGroup.Tables.Contains(strTable))
                {
                    m_DtSetOutsideLineGroup.Tables.Remove(strTable);
                }
            }
        }

        /// <summary>
        /// Drops the member tables but keeps the group list (a member load failed).
        /// </summary>
        public void ClearSomeDataBuffer()
        {
            lock (m_Locker)
            {
                m_OutsideLineGroupMember = new List<CDataStructGetListMember.TrunkGroupMember>();
                m_DtSetOutsideLineGroup.Tables.Clear();
                m_DtSetOutsideLineGroup.Tables.Add(CreateGroupTable(m_LastSelectedGroup.ToString()));
            }
        }

        /// <summary>
        /// Forgets everything loaded for the screen (the line states stay: they follow events).
        /// </summary>
        public void ClearAllDataBuffer()
        {
            lock (m_Locker)
            {
                m_OutsideLineGroupList = new List<CDataStructGetListMember.TrunkGroupList>();
                m_OutsideLineGroupMember = new List<CDataStructGetListMember.TrunkGroupMember>();
                m_DtSetOutsideLineGroup.Tables.Clear();
            }
        }
    }
}
