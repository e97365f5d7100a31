/*
 * Keeps the Extension Setting data as one shared instance: the group list, the raw member list,
 * and a DataSet with one table per group, named by its group number. Setting ExtensionGroupList
 * picks LastSelectedGroup. Setting ExtensionGroupMember then rebuilds that group's table, keyed by
 * extension. The Update methods then write cells in place under m_Locker. They find the
 * extension's rows in every table, so the members must be set before a state update has any rows
 * to change. The two Clear methods reset this state after a failed member load or when the
 * screen's data is dropped.
 */
using System;
using System.Collections.Generic;
using System.Data;

using CA.Main;
using ClientEngine.DataStructure;

namespace CA.ExtensionSetting
{
    /// <summary>
    /// Data of the Extension Setting screen: the extension groups of the PBX, and per group a
    /// table (named by the group number) with one row per member extension and its forward/DND,
    /// absent message, message waiting, display lock, dial lock and wake-up state. The loads of
    /// CExtensionSettingIF and the live events of the phone system write here; the screen draws
    /// the table of LastSelectedGroup.
    /// </summary>
    public class CExtensionSettingDataManager
    {
        /// <summary>
        /// Column names of every group table. The screen reads cells by these names and the Update
        /// methods write them, so renaming one changes both sides.
        /// </summary>
        public const string COL_EXT = "Ext";
        public const string COL_NAME = "Name";
        public const string COL_INTTYPE = "IntType";
        public const string COL_INTSTATUS = "IntFwdStatus";
        public const string COL_INTNO = "IntFwdNo";
        public const string COL_EXTTYPE = "ExtType";
        public const string COL_EXTSTATUS = "ExtFwdStatus";
        public const string COL_EXTNO = "ExtFwdNo";
        public const string COL_ABSENT = "AbsentMessage";
        public const string COL_UMPRESENCE = "UMPresenceNo";
        public const string COL_MW = "MessageWaiting";
        public const string COL_DISPLAYLOCK = "DisplayLock";
        public const string COL_DIALLOCK = "DialLock";
        public const string COL_WAKEUP = "WakeUp";
        public const string COL_WAKEUPHOUR = "WakeUpHour";
        public const string COL_WAKEUPMINUTE = "WakeUpMinute";
        public const string COL_WAKEUPSCHEDULE = "WakeUpSchedule";

        /// <summary>
        /// Created on first use by GetInstance and never replaced, so every caller shares the same
        /// tables.
        /// </summary>
        private static CExtensionSettingDataManager m_Instance = null;
        private static readonly object m_InstanceLock = new object();

        /// <summary>
        /// True while the Extension Setting screen is loading or open, so the main window passes
        /// the phone system's replies and events on to it.
        /// </summary>
        public bool IsExtSettingAcqData = false;
        /// <summary>
        /// True once the screen shows its data: member lists then only rename rows.
        /// </summary>
        public bool m_UpdateData = false;

        private List<CDataStructGetListMember.ExtensionGroupList> m_ExtensionGroupList = new List<CDataStructGetListMember.ExtensionGroupList>();
        private List<CDataStructGetListMember.ExtensionGroupMember> m_ExtensionGroupMember = new List<CDataStructGetListMember.ExtensionGroupMember>();
        /// <summary>
        /// Table names are group numbers as text: group 3 is the table "3", and before any group is
        /// chosen the table is "-1".
        /// </summary>
        private DataSet m_DtSetExtGroup = new DataSet("ExtensionSetting");
        /// <summary>
        /// Stays -1 until a non-empty group list arrives. While it is -1, setting the members
        /// builds the table "-1" from only those members whose extGroupNo is -1.
        /// </summary>
        private int m_LastSelectedGroup = -1;
        /// <summary>
        /// Serializes the table rebuild, the clears and the cell updates, which can come from a
        /// load reply and a live event at once. The group list setter and the getters do not take
        /// it.
        /// </summary>
        private readonly object m_Locker = new object();

        public static CExtensionSettingDataManager GetInstance
        {
            get
            {
                // Locking around the null check means that threads calling it first together still
                // get a single instance.
                lock (m_InstanceLock)
                {
                    if (m_Instance == null)
                    {
                        m_Instance = new CExtensionSettingDataManager();
                    }
                    return m_Instance;
                }
            }
        }

        /// <summary>
        /// Groups of the PBX; the first group is selected when none was selected before.
        /// </summary>
        public List<CDataStructGetListMember.ExtensionGroupList> ExtensionGroupList
        {
            get { return m_ExtensionGroupList; }
            set
            {
                m_ExtensionGroupList = value ?? new List<CDataStructGetListMember.ExtensionGroupList>();
                // Example: with group 5 selected and a new list of groups 1 and 2, 5 is missing,
                // so 1 becomes selected. An empty list keeps the old selection, and the initial -1
                // always falls to the first group.
                if (m_ExtensionGroupList.Count > 0 && !m_ExtensionGroupList.Exists(g => g.extGroupNo == m_LastSelectedGroup))
                {
                    m_LastSelectedGroup = m_ExtensionGroupList[0].extGroupNo;
                }
            }
        }

        /// <summary>
        /// Members of the selected group; setting it builds the group's table afresh.
        /// </summary>
        public List<CDataStructGetListMember.ExtensionGroupMember> ExtensionGroupMember
        {
            get { return m_ExtensionGroupMember; }
            set
            {
                // A null list is stored as an empty one, so the selected group still gets a fresh
                // table with no rows.
                m_ExtensionGroupMember = value ?? new List<CDataStructGetListMember.ExtensionGroupMember>();
                lock (m_Locker)
                {
                    // Asked with -1 the PBX answers the members of every group (as the login needs
                    // them); the table holds only those of the last selected group.
                    string strTable = m_LastSelectedGroup.ToString();
                    // The old table must go first, because the DataSet rejects a second table with
                    // the same name. The rebuilt rows start at default states, so earlier forward,
                    // lock and wake-up values are lost until updates write them again.
                    if (m_DtSetExtGroup.Tables.Contains(strTable))
                    {
                        m_DtSetExtGroup.Tables.Remove(strTable);
                    }
                    DataTable dtbl = CreateGroupTable(strTable);
                    // Only the selected group's members become rows. A deviceNumber that appears
                    // twice in that group breaks the primary key on Ext, and adding its second row
                    // throws.
                    foreach (CDataStructGetListMember.ExtensionGroupMember member in m_ExtensionGroupMember.FindAll(m => m.extGroupNo == m_LastSelectedGroup))
                    {
                        DataRow row = dtbl.NewRow();
                        row[COL_EXT] = member.deviceNumber;
                        row[COL_NAME] = member.memberName;
                        dtbl.Rows.Add(row);
                    }
                    m_DtSetExtGroup.Tables.Add(dtbl);
                }
            }
        }

        /// <summary>
        /// Returns the live DataSet itself, so a caller holding a row sees later updates, and a
        /// rebuild replaces the table it may still hold.
        /// </summary>
        public DataSet DtSetExtGroup
        {
            get { return m_DtSetExtGroup; }
        }

        public int LastSelectedGroup
        {
            get { return m_LastSelectedGroup; }
            // Setting this builds no table. CurrentGroupTable stays null for a newly chosen group
            // until ExtensionGroupMember is set again.
            set { m_LastSelectedGroup = value; }
        }

        /// <summary>
        /// Table of the selected group, or null before its members arrived.
        /// </summary>
        public DataTable CurrentGroupTable
        {
            get
            {
                string strTable = m_LastSelectedGroup.ToString();
                // Example: with LastSelectedGroup 4 it returns table "4" if the members of group 4
                // were loaded, otherwise null.
                return m_DtSetExtGroup.Tables.Contains(strTable) ? m_DtSetExtGroup.Tables[strTable] : null;
            }
        }

        private static DataTable CreateGroupTable(string strName)
        {
            // Only Ext and Name get values from the member list. Every state column starts at its
            // default here (None, false, "" or 0) until an Update method writes it.
            DataTable dtbl = new DataTable(strName);
            dtbl.Columns.Add(COL_EXT, typeof(string));
            dtbl.Columns.Add(COL_NAME, typeof(string));
            dtbl.Columns.Add(COL_INTTYPE, typeof(CDataStrucMain.IntFwdDNDType)).DefaultValue = CDataStrucMain.IntFwdDNDType.None;
            dtbl.Columns.Add(COL_INTSTATUS, typeof(bool)).DefaultValue = false;
            dtbl.Columns.Add(COL_INTNO, typeof(string)).DefaultValue = "";
            dtbl.Columns.Add(COL_EXTTYPE, typeof(CDataStrucMain.ExtFwdDNDType)).DefaultValue = CDataStrucMain.ExtFwdDNDType.None;
            dtbl.Columns.Add(COL_EXTSTATUS, typeof(bool)).DefaultValue = false;
            dtbl.Columns.Add(COL_EXTNO, typeof(string)).DefaultValue = "";
            dtbl.Columns.Add(COL_ABSENT, typeof(string)).DefaultValue = "";
            dtbl.Columns.Add(COL_UMPRESENCE, typeof(int)).DefaultValue = 0;
            dtbl.Columns.Add(COL_MW, typeof(bool)).DefaultValue = false;
            dtbl.Columns.Add(COL_DISPLAYLOCK, typeof(bool)).DefaultValue = false;
            dtbl.Columns.Add(COL_DIALLOCK, typeof(bool)).DefaultValue = false;
            dtbl.Columns.Add(COL_WAKEUP, typeof(bool)).DefaultValue = false;
            dtbl.Columns.Add(COL_WAKEUPHOUR, typeof(string)).DefaultValue = "";
            dtbl.Columns.Add(COL_WAKEUPMINUTE, typeof(string)).DefaultValue = "";
            dtbl.Columns.Add(COL_WAKEUPSCHEDULE, typeof(int)).DefaultValue = 0;
            // The key on Ext lets Rows.Find locate an extension directly, and it refuses two rows
            // for one extension in a table.
            dtbl.PrimaryKey = new DataColumn[] { dtbl.Columns[COL_EXT] };
            return dtbl;
        }

        /// <summary>
        /// Rows of the extension in every group table (an extension can be in several groups).
        /// </summary>
        private List<DataRow> FindRows(string strExt)
        {
            List<DataRow> rows = new List<DataRow>();
            // With a null or empty extension the list is empty, so every Update method that relies
            // on it changes nothing.
            if (string.IsNullOrEmpty(strExt))
            {
                return rows;
            }
            // One lookup per table, so an extension in three loaded groups yields three rows, all
            // updated alike.
            foreach (DataTable dtbl in m_DtSetExtGroup.Tables)
            {
                DataRow row = dtbl.Rows.Find(strExt);
                if (row != null)
                {
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// Unlike the other updates, this touches only the named group's table. An unknown group or
        /// extension is ignored.
        /// </summary>
        public void UpdateExtNameInfor(string strGroupNo, string strExt, string strName)
        {
            lock (m_Locker)
            {
                if (m_DtSetExtGroup.Tables.Contains(strGroupNo))
                {
                    DataRow row = m_DtSetExtGroup.Tables[strGroupNo].Rows.Find(strExt);
                    if (row != null)
                    {
                        row[COL_NAME] = strName;
                    }
                }
            }
        }

        public void UpdateExtInfor(string strExt, CDataStructGetListMember.GetFwdDnd fwdDnd, string strAbsentMessage, bool bMessageWaiting)
        {
            // With no forward data the forward columns keep their values, while the absent message
            // and message waiting are still written. The forward update takes the lock on its own,
            // so the two writes are separate locked steps.
            if (fwdDnd != null)
            {
                UpdateExtFwdDNDInfor(strExt, fwdDnd.intType, fwdDnd.intFwdStatus, fwdDnd.intFwdDiallingNo, fwdDnd.extType, fwdDnd.extFwdStatus, fwdDnd.extFwdDiallingNo);
            }
            lock (m_Locker)
            {
                foreach (DataRow row in FindRows(strExt))
                {
                    // A null absent message is stored as "", matching the column default.
                    row[COL_ABSENT] = strAbsentMessage ?? "";
                    row[COL_MW] = bMessageWaiting;
                }
            }
        }

        public void UpdateExtAbsentMessageInfor(string strExt, string strAbsentMessage, int umPresenceNo)
        {
            lock (m_Locker)
            {
                foreach (DataRow row in FindRows(strExt))
                {
                    row[COL_ABSENT] = strAbsentMessage ?? "";
                    row[COL_UMPRESENCE] = umPresenceNo;
                }
            }
        }

        public void UpdateExtFwdDNDInfor(string strExt, CDataStrucMain.IntFwdDNDType intType, bool intFwdStatus, string intFwdDiallingNo, CDataStrucMain.ExtFwdDNDType extType, bool extFwdStatus, string extFwdDiallingNo)
        {
            lock (m_Locker)
            {
                foreach (DataRow row in FindRows(strExt))
                {
                    row[COL_INTTYPE] = intType;
                    row[COL_INTSTATUS] = intFwdStatus;
                    row[COL_INTNO] = intFwdDiallingNo ?? "";
                    row[COL_EXTTYPE] = extType;
                    row[COL_EXTSTATUS] = extFwdStatus;
                    row[COL_EXTNO] = extFwdDiallingNo ?? "";
                }
            }
        }

        public void UpdateExtMessageWaitingInfor(string strExt, bool bMessageWaiting)
        {
            lock (m_Locker)
            {
                foreach (DataRow row in FindRows(strExt))
                {
                    row[COL_MW] = bMessageWaiting;
                }
            }
        }

        public void UpdateDisplayLock(string strExt, bool bLock)
        {
            lock (m_Locker)
            {
                foreach (DataRow row in FindRows(strExt))
                {
                    row[COL_DISPLAYLOCK] = bLock;
                }
            }
        }

        public void UpdateDialLock(string strExt, bool bLock)
        {
            lock (m_Locker)
            {
                foreach (DataRow row in FindRows(strExt))
                {
                    row[COL_DIALLOCK] = bLock;
                }
            }
        }

        public void UpdateWakeUpStatus(string strExt, bool bTime, int hour, int minute, int schedule)
        {
            // Formats with two digits: 7 becomes "07", while 123 stays "123".
            UpdateWakeUpStatus(strExt, bTime, hour.ToString("00"), minute.ToString("00"), schedule);
        }

        /// <summary>
        /// Hour and minute are stored exactly as given, with null turned into "".
        /// </summary>
        public void UpdateWakeUpStatus(string strExt, bool bTime, string hour, string minute, int schedule)
        {
            lock (m_Locker)
            {
                foreach (DataRow row in FindRows(strExt))
                {
                    row[COL_WAKEUP] = bTime;
                    row[COL_WAKEUPHOUR] = hour ?? "";
                    row[COL_WAKEUPMINUTE] = minute ?? "";
                    row[COL_WAKEUPSCHEDULE] = schedule;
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
                m_ExtensionGroupMember = new List<CDataStructGetListMember.ExtensionGroupMember>();
                // Drops the tables of every group, not only the selected one, so later updates
                // find rows only once members are set again.
                m_DtSetExtGroup.Tables.Clear();
                // The selected group keeps an empty table so the screen shows no members.
                m_DtSetExtGroup.Tables.Add(CreateGroupTable(m_LastSelectedGroup.ToString()));
            }
        }

        /// <summary>
        /// Forgets everything loaded for the screen.
        /// </summary>
        public void ClearAllDataBuffer()
        {
            lock (m_Locker)
            {
                // LastSelectedGroup is kept, so the next group list keeps the same selection if it
                // still holds that group.
                m_ExtensionGroupList = new List<CDataStructGetListMember.ExtensionGroupList>();
                m_ExtensionGroupMember = new List<CDataStructGetListMember.ExtensionGroupMember>();
                m_DtSetExtGroup.Tables.Clear();
            }
        }
    }
}
