using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace CA.Main
{
    /// <summary>
    /// An index over the rows of a DataTable by two column values (for example PBX association
    /// id and phone number), so the contact screens find rows without scanning the table.
    /// </summary>
    public class DataTableIndexer<TRow, TKey1, TKey2> where TRow : DataRow
    {
        private readonly string m_strKey1Column;
        private readonly string m_strKey2Column;
        private readonly Dictionary<TKey1, Dictionary<TKey2, List<TRow>>> m_Index = new Dictionary<TKey1, Dictionary<TKey2, List<TRow>>>();
        private readonly object m_Lock = new object();
        private readonly DataTable m_Table;

        public DataTableIndexer(DataTable table, string strKey1Column, string strKey2Column)
        {
            m_strKey1Column = strKey1Column;
            m_strKey2Column = strKey2Column;
            m_Table = table;
            if (table == null)
            {
                return;
            }
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
                {
                    continue;
                }
                IndexRow(row);
            }
            // Rows the table gains later (Add New Contact, the copy to My List, a new acquisition)
            // are indexed as they are added.
            table.RowChanged += Table_RowChanged;
        }

        /// <summary>
        /// Stops following the table, when a new index over it takes this one's place.
        /// </summary>
        public void Release()
        {
            if (m_Table != null)
            {
                m_Table.RowChanged -= Table_RowChanged;
            }
        }

        private void Table_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                IndexRow(e.Row);
            }
        }

        private void IndexRow(DataRow row)
        {
            TKey1 key1;
            TKey2 key2;
            if (TryGetKey(row[m_strKey1Column], out key1) && TryGetKey(row[m_strKey2Column], out key2))
            {
                Add(key1, key2, (TRow)row);
            }
        }

        private static bool TryGetKey<TKey>(object value, out TKey key)
        {
            key = default(TKey);
            if (value == null || value == DBNull.Value)
            {
                return false;
            }
            try
            {
                key = (TKey)Convert.ChangeType(value, typeof(TKey));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void Add(TKey1 key1, TKey2 key2, TRow row)
        {
            lock (m_Lock)
            {
                Dictionary<TKey2, List<TRow>> byKey2;
                if (!m_Index.TryGetValue(key1, out byKey2))
                {
                    byKey2 = new Dictionary<TKey2, List<TRow>>();
                    m_Index.Add(key1, byKey2);
                }
                List<TRow> rows;
                if (!byKey2.TryGetValue(key2, out rows))
                {
                    rows = new List<TRow>();
                    byKey2.Add(key2, rows);
                }
                if (!rows.Contains(row))
                {
                    rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Moves a row whose second key changed from the given old second key to the one it holds
        /// now; the first key and the new second key are read from the row.
        /// </summary>
        public void OnTableNewRow(TKey2 key2, DataRow row)
        {
            TKey1 key1;
            TKey2 newKey2;
            Dictionary<TKey2, List<TRow>> byKey2;
            List<TRow> rows;
            if (row != null && TryGetKey(row[m_strKey1Column], out key1))
            {
                lock (m_Lock)
                {
                    if (m_Index.TryGetValue(key1, out byKey2) && byKey2.TryGetValue(key2, out rows))
                    {
                        rows.Remove((TRow)row);
                    }
                }
                if (TryGetKey(row[m_strKey2Column], out newKey2))
                {
                    Add(key1, newKey2, (TRow)row);
                }
            }
        }

        public bool ContactAscKey(TKey1 key1)
        {
            lock (m_Lock)
            {
                return m_Index.ContainsKey(key1);
            }
        }

        /// <summary>
        /// The live rows under both keys (rows deleted from the table meanwhile are left out).
        /// </summary>
        public TRow[] FindAllRows(TKey1 key1, TKey2 key2)
        {
            lock (m_Lock)
            {
                Dictionary<TKey2, List<TRow>> byKey2;
                List<TRow> rows;
                if (key2 == null || !m_Index.TryGetValue(key1, out byKey2) || !byKey2.TryGetValue(key2, out rows))
                {
                    return new TRow[0];
                }
                rows.RemoveAll(r => r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Detached);
                return rows.ToArray();
            }
        }

        public TRow FindFirstRow(TKey1 key1, TKey2 key2)
        {
            TRow[] rows = FindAllRows(key1, key2);
            return rows.Length > 0 ? rows[0] : null;
        }

        public ArrayList FindAllRowsByAscId(TKey1 key1)
        {
            ArrayList list = new ArrayList();
            lock (m_Lock)
            {
                Dictionary<TKey2, List<TRow>> byKey2;
                if (m_Index.TryGetValue(key1, out byKey2))
                {
                    foreach (List<TRow> rows in byKey2.Values)
                    {
                        foreach (TRow row in rows)
                        {
                            if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                            {
                                list.Add(row);
                            }
                        }
                    }
                }
            }
            return list;
        }
    }
}
