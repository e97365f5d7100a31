using System;
using System.Data;
using System.IO;
using LoggerIF;

namespace Components.XMLParser
{
    /// <summary>
    /// The XML twin of CSVWriter: writes a table with its schema, so XMLReader gets every column
    /// back, empty ones included.
    /// </summary>
    public class XMLWriter
    {
        /// <summary>
        /// Returns true only when the whole file was written; a read-only file or an error
        /// (logged) gives false.
        /// </summary>
        public static bool WriteToXML(string path, DataTable table)
        {
            try
            {
                FileInfo infofile = new FileInfo(path);
                if (infofile.Exists && infofile.IsReadOnly)
                {
                    return false;
                }

                // A table is written under its name; an unnamed one is written as "Contact".
                DataTable dtWrite = table.Copy();
                if (string.IsNullOrEmpty(dtWrite.TableName))
                {
                    dtWrite.TableName = "Contact";
                }
                dtWrite.WriteXml(path, XmlWriteMode.WriteSchema);
                return true;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[XMLWriter-WriteToXML]" + ex.Message);
                return false;
            }
        }
    }
}
