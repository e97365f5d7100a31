using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using LoggerIF;
namespace Components.CSVParser
{
    /// <summary>
    /// Parsing state lives in instance fields shared by the helper methods, and m_table fills as
    /// rows are read.
    /// </summary>
    public class CSVReader
    {
        #region Constant

        /// <summary>
        /// Name of the default column which contains row index (this will not be counted into discrepancy)
        /// </summary>
        private const string ROW_INDEX = "Excel Row Index";

        #endregion

        #region Global Variable
        private DataTable m_table = new DataTable();

        private TextReader m_stream;
        private string[] m_row;

        //We use a buffer to prevent many calls to the stream.
        char[] m_buffer = new char[3000000];

        private bool m_EndOfSentence;
        private bool m_EndOfLine;

        //Position and length of the buffer
        private int m_position;
        private int m_length;

        /// <summary>
        /// start at 1 as row 1 = header
        /// </summary>
        int rowIndex = 1; 

        #endregion
        public DataTable ReadParser(String path)
        {
            DataTable myDataTable = null;
            FileInfo CSVFile = new FileInfo(path);
            if (!CSVFile.Exists)
            {
                return null;
            }
            // FileShare.None keeps other processes from opening the file while it is read.
            FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None);
            StreamReader sReader = new StreamReader(fileStream, Encoding.UTF8);
            try
            {
                if (CSVFile.Exists)
                {
                    //instead of openning with StreamReader(path), we read the content first to make sure UTF8 is used as encoding
                    String x = sReader.ReadToEnd().ToString();
                    // The whole text is held in memory, and GetNextChar pulls it from this reader
                    // in blocks of up to 3,000,000 characters.
                    m_stream = new StringReader(x);
                    
                    //Add field in header to DataColumn
                    m_row = GetCSVNextRow(true);                   
                }
                else
                {
                    myDataTable = null;
                }
                if (m_row == null)
                {
                    myDataTable = null;
                }
                else
                {


                    // Header positions that got no column; their values are left out of each row.
                    ArrayList dropped = new ArrayList();
                    foreach (string s in m_row)
                    {
                        //Avoid duplicate columns (if there are duplicates, only the first appearance is added, and other taken into account as defect)
                        if (s != null && s.Length > 0 && !m_table.Columns.Contains(s))
                        {
                            m_table.Columns.Add(s, typeof(string));
                        }
                        else
                        {
                            dropped.Add(m_table.Columns.Count + dropped.Count);
                        }
                    }

                    //add a column which contains row index read from the excel.
                    //This column is not counted in the discrepancy validation
                    m_table.Columns.Add(new DataColumn(ROW_INDEX, typeof(string)));                    
                    // Reading the header moved rowIndex to 2, and GetCSVNextRow increments before
                    // use, so resetting to 1 gives the first data row index 2, its line in the
                    // file.
                    rowIndex = 1; //reload index to 1 (skip header)

                    //Add row to DataTable
                    //The columns must be defined before the first row is filled!
                    m_row = GetCSVNextRow(false);

                    bool bEmptyRow = true;

                    while (m_row != null)
                    {
                        // The trailing row index is never taken out, even from a short row.
                        ArrayList values = new ArrayList(m_row);
                        for (int i = dropped.Count - 1; i >= 0; i--)
                        {
                            if ((int)dropped[i] < values.Count - 1) values.RemoveAt((int)dropped[i]);
                        }
                        m_row = (string[])values.ToArray(typeof(string));

                        // The last column is the row index column, so it is not tested for
                        // content.
                        for (int i = 0; i < m_table.Columns.Count - 1; i++)
                        {
                            if (string.IsNullOrEmpty(m_row[i].ToString()))
                            {
                                //do nothing
                            }
                            else
                            {
                                //If row contains in the data, it should not be empty in DataFile
                                bEmptyRow = false;
                                break;
                            }
                        }

                        if (bEmptyRow == false)
                        {
                            // Values fill columns by position, so the appended index lands in
                            // ROW_INDEX only when the row has as many fields as the header has.
                            m_table.Rows.Add(m_row);
                        }

                        m_row = GetCSVNextRow(false);
                        bEmptyRow = true;
                    }
                    myDataTable = m_table;
                }

                fileStream.Close();
                sReader.Close();
                m_stream.Close();
            }
            catch (Exception e)
            {
                // Any failure is logged and the whole read returns null.
                CErrorLog.writeError("[CSVReader-ReadParser]" + e.Message.ToString());
                myDataTable = null;
                fileStream.Close();
                sReader.Close();
            }
            return myDataTable;
        }


        private string[] GetCSVNextRow(bool GetColumnHeader)
        {
            ArrayList items = new System.Collections.ArrayList();
            // This counts records, not physical lines: skipped blank rows still advance it, and a
            // quoted field spanning lines advances it only once.
            rowIndex++;
            string ss = rowIndex.ToString();
            while (true)
            {
                string s = GetNextword();
                if (s == null)
                {
                    //If it's the first word of the line, we must test if it's really the end of the stream.
                    if (items.Count == 0)
                    {
                        // Null only when the stream ends before any field on the line, so a blank
                        // line still yields one empty field.
                        return null;
                    }

                    if (GetColumnHeader == false)
                    {
                        // Only data rows get the index as an extra trailing value; the header does
                        // not.
                        items.Add(ss);
                    }

                    return (string[])items.ToArray(typeof(string));
                }
                items.Add(s);
            }
        }

        private string GetNextword()
        {
            bool caractère_guillement = false;
            bool car_debut = true;
            bool fin_guil = false;
            StringBuilder txt = new System.Text.StringBuilder();

            // After a line break, the next call returns null once to end the current row.
            if (m_EndOfLine)
            {
                m_EndOfLine = false;
                return null;
            }
            while (true)
            {
                char c = GetNextChar(true);
                // At end of stream, pending text is still returned as the last field.
                if (m_EndOfSentence)
                {
                    if (txt.Length > 0)
                    {
                        return txt.ToString();
                    }
                    else
                    {
                        return null;
                    }
                }
                // A comma ends a field only outside quotes or after the closing quote.
                if (fin_guil || (!caractère_guillement))
                {
                    if (c == ',')
                    {
                        return txt.ToString();
                    }
                }
                // Line breaks inside a quoted field are kept as text.
                if ((car_debut | fin_guil) || (!caractère_guillement))
                {

                    if ((c == '\r' || c == '\n'))
                    {
                        m_EndOfLine = true;
                        // CR followed by LF is consumed as one break; GetNextChar(false) only
                        // peeks.
                        if (c == (char)13 && GetNextChar(false) == (char)10)
                        {
                            GetNextChar(true);
                        }
                        return txt.ToString();
                    }
                }
                // Leading spaces before a field are dropped.
                if (car_debut && (c == ' '))
                    continue;
                // A quote opens a quoted field only as the first non-space character, and the
                // quote itself is not stored.
                if ((car_debut && (c == '\u0022')))
                {
                    caractère_guillement = true;
                    car_debut = false;
                }
                else
                {
                    if (car_debut)
                    {
                        car_debut = false;
                        txt.Append(c);
                        continue;
                    }
                    // Inside quotes a doubled quote yields one quote: "a""b" becomes a"b. A single
                    // quote closes quoting, and later characters up to the comma are still
                    // appended: "ab"c becomes abc.
                    if (((c == '\u0022') & caractère_guillement))
                    {
                        if (GetNextChar(false) == '\u0022')
                        {
                            txt.Append(GetNextChar(true));
                        }
                        else
                        {
                            fin_guil = true;
                        }
                    }
                    else
                    {
                        txt.Append(c);
                    }
                }
            }
        }

        /// <summary>
        /// newWord true consumes the character; false peeks without advancing. When no characters
        /// remain, it sets m_EndOfSentence and returns '\0'.
        /// </summary>
        private char GetNextChar(bool newWord)
        {
            if (m_position >= m_length)
            {
                m_length = m_stream.ReadBlock(m_buffer, 0, m_buffer.Length);
                if (m_length == 0)
                {
                    m_EndOfSentence = true;
                    return '\0';
                }
                m_position = 0;
            }
            if (newWord)
            {
                return m_buffer[m_position++];
            }

            return m_buffer[m_position];
        }
    }
}
