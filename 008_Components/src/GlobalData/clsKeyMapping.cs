using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using GlobalData.DataStructure;

namespace GlobalData.DataStructure
{
    /// <summary>
    /// One shortcut: the function name (Keyname), the key shown to the user (AssignKey, for
    /// example "Ctrl + C") and the key as the program reads it (KeyID, Keys.ToString(), for
    /// example "C, Control"). IsChanged marks an entry the options changed and the database has
    /// not stored yet.
    /// </summary>
    public class clsKeyMapping
    {
        public int ID = 0;
        public string KeyName = string.Empty;
        public string AssignKey = string.Empty;
        public string KeyID = string.Empty;
        public bool IsChanged = false;

        /// <summary>
        /// Copies the values of this entry into target (callers pass their own object to fill).
        /// </summary>
        public void CopyTo(clsKeyMapping target)
        {
            target.ID = ID;
            target.KeyName = KeyName;
            target.AssignKey = AssignKey;
            target.KeyID = KeyID;
            target.IsChanged = IsChanged;
        }
    }

    /// <summary>
    /// Ordered list of shortcuts.
    /// </summary>
    public class clsKeyMappings : IEnumerable<clsKeyMapping>
    {
        private List<clsKeyMapping> m_lstKeyMapping = new List<clsKeyMapping>();

        public int Count
        {
            get { return m_lstKeyMapping.Count; }
        }

        public clsKeyMapping this[int index]
        {
            get { return m_lstKeyMapping[index]; }
        }

        public void Add(clsKeyMapping info)
        {
            m_lstKeyMapping.Add(info);
        }

        public void AddRange(clsKeyMappings infos)
        {
            m_lstKeyMapping.AddRange(infos.m_lstKeyMapping);
        }

        public void Clear()
        {
            m_lstKeyMapping.Clear();
        }

        /// <summary>
        /// True when another entry already uses the assigned key of info. With bSameTable the
        /// list is the table info comes from, so the entry with the same ID (info itself) is not
        /// counted. An empty key is never in use.
        /// </summary>
        public bool IsAssignKeyExist(clsKeyMapping info, bool bSameTable)
        {
            if (info == null || string.IsNullOrEmpty(info.AssignKey.Trim()))
            {
                return false;
            }
            foreach (clsKeyMapping m in m_lstKeyMapping)
            {
                if (bSameTable && (object.ReferenceEquals(m, info) || m.ID == info.ID))
                {
                    continue;
                }
                if (string.Equals(m.AssignKey.Trim(), info.AssignKey.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the entry that uses the assigned key and copies it into result.
        /// </summary>
        public bool GetByAssignKey(string strAssignKey, clsKeyMapping result)
        {
            if (string.IsNullOrEmpty(strAssignKey))
            {
                return false;
            }
            foreach (clsKeyMapping m in m_lstKeyMapping)
            {
                if (string.Equals(m.AssignKey.Trim(), strAssignKey.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    m.CopyTo(result);
                    return true;
                }
            }
            return false;
        }

        public IEnumerator<clsKeyMapping> GetEnumerator()
        {
            return m_lstKeyMapping.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_lstKeyMapping.GetEnumerator();
        }
    }
}

namespace GlobalData.DataAccess
{
    /// <summary>
    /// The shortcuts in memory: the v1 table (cadb_keymapping) and the v2 table
    /// (cadb_keymapping_v2, rows linked to m_Version). The program loads both from the user
    /// database after login (Load); the options change entries and mark them IsChanged for the
    /// database update; the main screen and call windows look keys up by KeyID.
    /// </summary>
    public class clsKeyMappingData
    {
        /// <summary>
        /// Version of the v2 shortcut set this program uses.
        /// </summary>
        public static int m_Version = 1;

        private clsKeyMappings m_KeyMappingV1 = new clsKeyMappings();
        private clsKeyMappings m_KeyMappingV2 = new clsKeyMappings();
        private readonly object m_Locker = new object();

        /// <summary>
        /// Replaces the shortcuts with the rows of the two tables (columns ID, Keyname,
        /// AssignedKey, KeyID). A null table leaves that part empty.
        /// </summary>
        public void Load(DataTable dtV1, DataTable dtV2)
        {
            lock (m_Locker)
            {
                m_KeyMappingV1 = ReadTable(dtV1);
                m_KeyMappingV2 = new clsKeyMappings();
                // A function already in the v1 table is taken from there, so it is listed once.
                foreach (clsKeyMapping m in ReadTable(dtV2))
                {
                    if (!m_KeyMappingV1.Any(v1 => v1.KeyName.Trim() == m.KeyName.Trim()))
                    {
                        m_KeyMappingV2.Add(m);
                    }
                }
            }
        }

        private static clsKeyMappings ReadTable(DataTable dt)
        {
            clsKeyMappings all = new clsKeyMappings();
            if (dt == null)
            {
                return all;
            }
            foreach (DataRow row in dt.Rows)
            {
                clsKeyMapping info = new clsKeyMapping();
                info.ID = Convert.ToInt32(row["ID"]);
                info.KeyName = Convert.ToString(row["Keyname"]);
                info.AssignKey = row["AssignedKey"] == DBNull.Value ? string.Empty : Convert.ToString(row["AssignedKey"]);
                info.KeyID = row["KeyID"] == DBNull.Value ? string.Empty : Convert.ToString(row["KeyID"]);
                all.Add(info);
            }
            return all;
        }

        public clsKeyMappings GetKeyMappingV1()
        {
            return m_KeyMappingV1;
        }

        public clsKeyMappings GetKeyMappingV2()
        {
            return m_KeyMappingV2;
        }

        /// <summary>
        /// All shortcuts, v1 first then v2; the entries are the stored objects, so a change made
        /// through this list is a change of the data.
        /// </summary>
        public clsKeyMappings GetKeyMappings()
        {
            clsKeyMappings all = new clsKeyMappings();
            lock (m_Locker)
            {
                all.AddRange(m_KeyMappingV1);
                all.AddRange(m_KeyMappingV2);
            }
            return all;
        }

        /// <summary>
        /// Clears the IsChanged marks after the database stored the entries.
        /// </summary>
        public void ResetKeyMapping()
        {
            foreach (clsKeyMapping m in GetKeyMappings())
            {
                m.IsChanged = false;
            }
        }

        public bool IsKeyMappingExist()
        {
            return (m_KeyMappingV1.Count + m_KeyMappingV2.Count) > 0;
        }

        public bool GetKeyMappingByKeyName(string strKeyName, clsKeyMapping result)
        {
            foreach (clsKeyMapping m in GetKeyMappings())
            {
                if (m.KeyName.Trim() == strKeyName.Trim())
                {
                    m.CopyTo(result);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the function whose key is strKeyID (a Keys value as text); an entry with no key
        /// never matches.
        /// </summary>
        public bool GetKeyMappingByKeyID(string strKeyID, clsKeyMapping result)
        {
            if (string.IsNullOrEmpty(strKeyID))
            {
                return false;
            }
            foreach (clsKeyMapping m in GetKeyMappings())
            {
                if (!string.IsNullOrEmpty(m.KeyID) && m.KeyID.Trim() == strKeyID.Trim())
                {
                    m.CopyTo(result);
                    return true;
                }
            }
            return false;
        }
    }
}
