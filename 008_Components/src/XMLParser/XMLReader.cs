using System;
using System.Data;
using System.IO;
using LoggerIF;

namespace Components.XMLParser
{
    /// <summary>
    /// The XML twin of CSVReader: reads a contact file written by XMLWriter (or any XML that a
    /// DataSet can read) into a table of string columns, plus the "Excel Row Index" column that
    /// numbers the records from 1 for validation messages.
    /// </summary>
    public class XMLReader
    {
        private const string ROW_INDEX = "Excel Row Index";

        /// <summary>
        /// The first table of the file, or null when the file is missing, unreadable or holds no
        /// table.
        /// </summary>
        public static DataTable Import(string path)
        {
            try
            {
                if (!File.Exists(path))
                {
                    return null;
                }
                DataSet dsFile = new DataSet();
                dsFile.ReadXml(path);
                if (dsFile.Tables.Count == 0)
                {
                    return null;
                }

                DataTable dtFile = dsFile.Tables[0];
                DataTable dtImport = new DataTable(dtFile.TableName);
                foreach (DataColumn column in dtFile.Columns)
                {
                    dtImport.Columns.Add(column.ColumnName, typeof(string));
                }
                dtImport.Columns.Add(new DataColumn(ROW_INDEX, typeof(string)));

                int rowIndex = 0;
                foreach (DataRow row in dtFile.Rows)
                {
                    DataRow newRow = dtImport.NewRow();
                    for (int i = 0; i < dtFile.Columns.Count; i++)
                    {
                        newRow[i] = row[i] == DBNull.Value ? string.Empty : row[i].ToString();
                    }
                    newRow[ROW_INDEX] = (++rowIndex).ToString();
                    dtImport.Rows.Add(newRow);
                }
                return dtImport;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[XMLReader-Import]" + ex.Message);
                return null;
            }
        }
    }
}
